/*
 * Moves task items between an explorer's item grid or calendar and the system clipboard. Copying
 * builds an ItemClipboard over the grid's current column fields and reports the count in the
 * status strip. Pasting checks the license and resolves a target item. It then takes one of two
 * paths: it imports Outlook items when only FileGroupDescriptor data is present, or it unpacks the
 * application's own clip list. When the calendar has focus and a slot is selected, pasted or
 * imported items take their dates from that slot, and holding Shift swaps start and due dates.
 * Both operations show a wait cursor, and their finally blocks reset it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin {
    internal class ItemClipboardHandler {
        /// <summary>
        /// Owning explorer. Every other member reaches the grid, calendar, status strip and
        /// database layers through it on each access, so it must be set before any call.
        /// </summary>
        private ExplorerController Explorer;

        private DBCptLayers DBLayers {
            get {
                return Explorer.DBLayers;
            }
        }

        private DataGridEx DataGrid {
            get {
                return Explorer.ItemGridPane.ItemDataGrid.DataGrid;
            }
        }

        internal ItemClipboardHandler(ExplorerController explorer) {
            Explorer = explorer;
        }

        /// <summary>
        /// Column styles of the grid's primary table style, in display order. CopyItems copies
        /// exactly the fields of these columns.
        /// </summary>
        internal System.Collections.IEnumerable ColumnStyles {
            get {
                return DataGrid.PrimaryTableStyle.GridColumnStyles;
            }
        }

        /// <summary>
        /// Wraps a single item in a list. A null item gives an empty list, so the copy still runs,
        /// reports "No items copied" and returns the clipboard's count.
        /// </summary>
        internal int CopyItem(ItemCpt item, bool copyDescendents) {
            CptList items = new CptList();

            if (item != null) {
                items.Add(item);
            }

            return CopyItems(items, copyDescendents);
        }

        /// <summary>
        /// Returns the clipboard's reported count. It returns 0 when anything throws before that
        /// count is read, because count is assigned only after Copy completes.
        /// </summary>
        internal int CopyItems(CptList items, bool copyDescendents) {
            int count = 0;

            try {
                Explorer.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                Explorer.StatusStrip.Show("Copying items to the clipboard...");

                CptList fields = new CptList();

                // Each style is cast to ItemGridColumn, so a column of any other type throws and
                // ends in the error message box.
                foreach (ItemGridColumn column in ColumnStyles) {
                    fields.Add(column.FieldCpt);
                }

                ItemClipboard clipboard = new ItemClipboard(DBLayers.Item, fields);

                clipboard.CopyDescendents = copyDescendents;
                clipboard.Copy(items);
                count = clipboard.Count;

                if (count == 0) {
                    Explorer.StatusStrip.Show("No items copied");
                } else {
                    Explorer.StatusStrip.Show("Copied " + count + " item" + Utils.String.Plural(count) + " to the clipboard");
                }

            } catch (System.Exception exc) {
                // The cursor is reset before the modal box so the wait cursor is not shown while
                // the box waits for the user. The finally block resets it again on every path.
                Explorer.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Unable to copy items to the clipboard: " + exc.Message);
            } finally {
                Explorer.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }

            return count;
        }

        /// <summary>
        /// Returns true when the license checker allows updates. Otherwise it shows the license
        /// form and returns false, and callers must then stop.
        /// </summary>
        internal bool CanPaste() {
            if (App.LicenseChecker.CanUpdate(Explorer.Options.TMReg)) {
                return true;
            } else {
                App.LicenseMsgForm.Display(Explorer.Options, "Your evaluation period has ended. Purchasing a license is required to create new items.");
                return false;
            }
        }

        internal void PasteItems(ItemCpt target) {
            if (!CanPaste()) {
                return;
            }

            try {
                // With no explicit target, the paste uses the current item. If there is none, it
                // falls back to the calendar inbox when the calendar has focus, and to the general
                // inbox otherwise.
                if (target == null) {
                    target = Explorer.CurrentItem();

                    if (target == null) {
                        if (Explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) {
                            target = DBLayers.Item.InvariantCpts.CalendarInboxCpt;
                        } else {
                            target = DBLayers.Item.InvariantCpts.InboxCpt;
                        }
                    }
                }

                IDataObject data = Clipboard.GetDataObject();

                if (data == null) {
                    return;
                }

                // The clip list format is looked up by the clipboard's format ID to get the name
                // that is queried below.
                DataFormats.Format format = DataFormats.GetFormat(ItemClipboard.ItemFormatID);

                // When the application's own format is absent, only FileGroupDescriptor data goes
                // on, and it is handled as an Outlook import. Anything else stops here with a
                // status message.
                if (!data.GetDataPresent(format.Name, false)) {
                    if (!data.GetDataPresent("FileGroupDescriptor", false)) {
                        Explorer.StatusStrip.Show("No Item clipboard data present");
                        return;
                    }

                    try {
                        ItemCptCalendar calendar = Explorer.CalendarViewPane.CalendarCpt;

                        // Outside the folder view, the resolved target is dropped, so the import
                        // receives null unless the calendar has focus and supplies the calendar
                        // inbox.
                        if (!DBLayers.ViewManager.InFolderView) {
                            target = null;
                        }

                        DataGrid.PreventIndexError();

                        if (target == null && calendar.Calendar.Focused) {
                            target = DBLayers.Item.InvariantCpts.CalendarInboxCpt;
                        }

                        CptList importedItems = Utils.Outlook.ImportSelectedOutlookItems(DBLayers, target);
                        ItemCpt firstItem = null;

                        if (importedItems.Count > 0) {
                            firstItem = (ItemCpt)importedItems[0];
                        }

                        if (firstItem == null) {
                            Explorer.StatusStrip.Show("No Item clipboard data found");
                            return;
                        }

                        Explorer.StatusStrip.Show("Pasted Outlook item");

                        // Without calendar focus or a fully selected slot, the first imported item
                        // is selected and no dates change.
                        if (!calendar.Calendar.Focused) {
                            Explorer.SelectItem(firstItem, true);
                            return;
                        }

                        if (calendar.Calendar.SelectedElementEnd == null ||
                            calendar.Calendar.SelectedElementStart == null) {
                            Explorer.SelectItem(firstItem, true);
                            return;
                        }

                        // Each imported item gets a clip placed at the selected calendar slot; the
                        // user may then be asked whether to take its dates.
                        if (importedItems.Count > 0) {
                            foreach (ItemCpt importedItem in importedItems) {
                                ClipItem clip = importedItem.Layer.CreateClip(importedItem);

                                // The default date kind comes from the calendar. Shift swaps Start
                                // and Due, and any other kind stays as it is. For example, with
                                // CreateDateType Start and Shift held, the slot is applied as a
                                // due date.
                                System.Windows.Forms.Calendar.Calendar.DateFlag dateFlag = calendar.CreateDateType;

                                if (IsShiftPressed) {
                                    if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Start) {
                                        dateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.Due;
                                    } else
                                    if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Due) {
                                        dateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.Start;
                                    }
                                }

                                CalendarItemFactory.SetClipDates(calendar, clip, dateFlag);

                                // A prompt is built only when the imported item already has dates
                                // of the chosen kind: both start and end for Start, or a due date
                                // for Due. Otherwise answer stays Yes and the slot dates are
                                // applied without asking.
                                string prompt = string.Empty;
                                if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Start) {
                                    if (importedItem.DBRow.DateStart != null && importedItem.DBRow.DateEnd != null) {
                                        prompt = "A new item has been created on the Calendar at " + importedItem.DBRow.DateStart + " to " + importedItem.DBRow.DateEnd + ". Do you wish to move it to the selected time instead?";
                                    }
                                }

                                if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Due) {
                                    if (importedItem.DBRow.DateDue != null) {
                                        prompt = "A new item has been created on the Calendar at " + importedItem.DBRow.DateDue + ". Do you wish to move it to the selected time instead?";
                                    }
                                }

                                DialogResult answer = DialogResult.Yes;

                                // When prompting is turned off in settings, the answer counts as
                                // Yes. Ticking the box in the dialog turns the setting off for
                                // later pastes.
                                if (prompt != string.Empty && DBLayers.DBSettings.Outlook.PromptForPastingAppointments) {
                                    MessageBoxImg.OptionChecked = false;
                                    answer = MessageBoxImg.Show(prompt,
                                        "Move Calendar Item",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxImgIcon.Question,
                                        "Don't prompt to move item");

                                    if (MessageBoxImg.OptionChecked) {
                                        DBLayers.DBSettings.Outlook.PromptForPastingAppointments = false;
                                    }
                                }

                                // All three dates are copied from the clip, not just those of the
                                // chosen kind, and the item is then saved through the API.
                                if (answer == DialogResult.Yes) {
                                    importedItem.DBRow.DateStart = clip.DateStart;
                                    importedItem.DBRow.DateEnd = clip.DateEnd;
                                    importedItem.DBRow.DateDue = clip.DateDue;

                                    API.Item.Modify(importedItem);
                                }
                            }
                        }

                    } catch (System.Exception exc) {
                        // Import failures are shown here and not rethrown, so the outer handler
                        // never sees them. The method then returns without running the clip list
                        // path.
                        System.Windows.Forms.MessageBox.Show(exc.Message + "\n\nRestarting Outlook and TaskMerlin may resolve this error.",
                            "Unable to paste Outlook item",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }

                    return;
                }

                // The cast assumes the stored object is an ItemCptClipList. Any other type throws
                // into the outer handler.
                ItemCptClipList clipList = (ItemCptClipList)data.GetData(format.Name);

                if (clipList == null) {
                    Explorer.StatusStrip.Show("No Item clipboard data");
                    return;
                }

                // Outside the folder view and without calendar focus, the user picks the
                // destination in a dialog, and any result other than OK cancels the paste.
                if (!DBLayers.ViewManager.InFolderView &&
                    !Explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.OK;

                    string message = "Select where to paste the item(s)";
                    string caption = "Paste Items";

                    Drabetro.TaskMerlin.App.SelectItemForm selectForm = new Drabetro.TaskMerlin.App.SelectItemForm(Explorer.FoldersPane.FolderTree, DBLayers, target,
                        message, caption);

                    result = selectForm.ShowDialog();

                    if (result != DialogResult.OK) {
                        return;
                    }

                    target = selectForm.SelectedCpt;
                }

                if (target == null) {
                    return;
                }

                // With the calendar focused, items are pasted with a null target, and their dates
                // are set per clip by OnCptPasting.
                if (Explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) {
                    target = null;
                }

                Explorer.ParentForm.Cursor = Cursors.WaitCursor;
                Explorer.StatusStrip.Show("Pasting items from the clipboard...");

                ItemClipboard clipboard = new ItemClipboard(DBLayers.Item,
                    Explorer.MainForm.tsslGeneral);

                // The handler is attached for this Paste call only. Removing it with a new
                // delegate works because delegates with the same target and method compare equal.
                clipboard.CptPasting += new DepthClipEventHandler(OnCptPasting);

                CptList pasted = clipboard.Paste(target);

                clipboard.CptPasting -= new DepthClipEventHandler(OnCptPasting);

                // The refresh and selection go to whichever view had focus, so the user sees the
                // new items there.
                if (Explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) {
                    Explorer.CalendarViewPane.CalendarCpt.Refresh();
                    Explorer.CalendarViewPane.CalendarCpt.SelectedCpts = pasted;

                } else {
                    Explorer.ItemGridPane.ItemDataGrid.RefreshSort();
                    DataGrid.Focus();

                    DataGrid.PreventIndexError();
                    Explorer.ItemGridPane.ItemDataGrid.SelectedCpts = pasted;

                    // The last pasted item becomes the current row. FindItemIndex returns -1 when
                    // that item is not in the grid's current view, and then the row is left
                    // unchanged.
                    if (pasted.Count > 0) {
                        Cpt lastItem = pasted[pasted.Count - 1];
                        int rowIndex = DBLayers.Item.DBTable.FindItemIndex(Explorer.ItemGridPane.ItemDataGrid.DataView,
                            lastItem.ID);

                        if (rowIndex != -1) {
                            Explorer.ItemGridPane.ItemDataGrid.DataGrid.CurrentRowIndex = rowIndex;
                        }
                    }
                }

                Explorer.StatusStrip.Show("Pasted " + clipboard.Count + " item" + Utils.String.Plural(clipboard.Count) + " from the clipboard");

            } catch (System.Exception exc) {
                Explorer.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Unable to paste clipboard items: " + exc.Message);
            } finally {
                Explorer.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Reads Control.ModifierKeys at the moment of access, so the result reflects the keys held
        /// while the paste runs, not when it was started.
        /// </summary>
        private bool IsShiftPressed {
            get {
                return (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) ==
                       System.Windows.Forms.Keys.Shift;
            }
        }

        /// <summary>
        /// Raised for each clip during Paste. It acts only when the calendar has focus with both
        /// slot ends selected, and only for clips at depth 0, so clips at greater depth keep their
        /// dates. It applies the same Shift swap as the Outlook import path before setting the
        /// clip's dates.
        /// </summary>
        public void OnCptPasting(object sender, DepthClipEventArgs e) {
            ItemCptCalendar calendar = Explorer.CalendarViewPane.CalendarCpt;

            if (!calendar.Calendar.Focused) {
                return;
            }

            if (calendar.Calendar.SelectedElementEnd == null ||
                calendar.Calendar.SelectedElementStart == null) {
                return;
            }

            if (e.Depth > 0) {
                return;
            }

            System.Windows.Forms.Calendar.Calendar.DateFlag dateFlag = calendar.CreateDateType;

            if (IsShiftPressed) {
                if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Start) {
                    dateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.Due;
                } else
                if (dateFlag == System.Windows.Forms.Calendar.Calendar.DateFlag.Due) {
                    dateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.Start;
                }
            }

            CalendarItemFactory.SetClipDates(calendar, (ClipItem)e.Clip, dateFlag);
        }
    }
}
