/*
 * Static actions that the explorer calls to work on items in the item grid and folder tree:
 * shifting and re-sorting items within a folder, moving items to a folder picked in a dialog,
 * deleting to the bin or permanently, emptying the bin, setting and date-shifting fields,
 * emailing, sending to the calendar or Outlook, and running searches. Most actions read the
 * selection from explorer.ItemGridPane.ItemDataGrid, confirm with the user, call API.Item, then
 * restore the selection and report through the status strip. Most of them catch exceptions and
 * show them in a message box. The static binCpt field links the permanent-delete helpers to
 * DeleteItem_CptUnloading. It is set before that handler is subscribed and cleared in a finally
 * block, so progress messages appear only while a delete runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Drabetro.Riverview;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.API;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.CptControls;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.Item;
using static Drabetro.TaskMerlin.DB.DSDatabase;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.CptControls.Explorer
{
	internal class Item
	{
		/// <summary>
		/// Item whose descendants are being permanently deleted. It is non-null only inside
		/// DeleteItemPermanently or DeleteChildrenPermanently, and DeleteItem_CptUnloading reads it
		/// to report how many items remain.
		/// </summary>
		private static ItemCpt binCpt;

		#region  Shift, Normalize & Sort

		/// <summary>
		/// Moves the selected item one place up (negative offset) or down (positive offset) in its
		/// folder's default order. An offset of zero does nothing. The item is moved to the index
		/// its grid neighbour holds, so the grid must first show rows in default order.
		/// </summary>
		internal static void ShiftItem(
			ExplorerController explorer,
			int offset)
		{
			ItemCpt itemCpt;

			var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;

			try
			{
				itemCptGrid.Inline.UpdateSelection();

				itemCpt = itemCptGrid.GetSelectedCpt();

				if (itemCpt == null)
				{
					explorer.StatusStrip.ShowNoTasksError();
					return;
				}

				// The neighbour is taken from the grid, so swapping by index only matches the
				// stored order when the DataView is sorted by the default-order column.
				if (itemCptGrid.DataView.Sort != explorer.DBLayers.Database.Tables.Item.Columns.BKDefaultOrderColumnName)
				{
					if (!itemCpt.Layer.DBLayers.LoginCpt.Settings.AutoSortOnItemShift)
					{
						var dlgResult = MessageBoxImg.Show(
							"Before the item can be shifted, the items must be sorted by their default order." +
							"\n\nPress OK to sort by default item order.",
							"Shift Item", MessageBoxButtons.OKCancel, MessageBoxImgIcon.Information,
							"Don't show this message again");

						if (dlgResult != DialogResult.OK)
							return;

						// Stores the dialog's checkbox. Once it is checked, later shifts sort
						// silently without asking.
						itemCpt.Layer.DBLayers.LoginCpt.Settings.AutoSortOnItemShift = MessageBoxImg.OptionChecked;
					}

					explorer.ItemGridPane.ItemDataGrid.DefaultSortItems();
				}

				var selectedRowIndex = itemCptGrid.DataGrid.CurrentRowIndex;

				if (selectedRowIndex == -1) // if parent cpt exists but is empty, do nothing
					return;

				if (offset < 0) // move up
				{
					var previousCpt = itemCptGrid.GetPreviousCpt();

					if (previousCpt == null)
						return;

					var defaultOrder = itemCpt.DBRow.DefaultOrder;
					var previousDefaultOrder = previousCpt.DBRow.DefaultOrder;

					// Equal default orders give no index to swap into. The folder is renumbered
					// instead through NormalizeItems, which asks first, and the shift itself is
					// not done. For example, two neighbours that both hold DefaultOrder 5 trigger
					// a renumbering, and the user must shift again afterwards.
					if (defaultOrder == previousDefaultOrder)
					{
						NormalizeItems(explorer);
						return;
					}

					// Moving to the previous item's child index puts this item where that
					// neighbour was, which pushes the neighbour down one place.
					var index = previousCpt.ChildIndex();

					API.Item.Move(itemCpt, itemCpt.Parent, index);

					// The grid cursor follows the item. For example, an item shifted up from row 3
					// ends on row 2, and only that row stays selected.
					itemCptGrid.DataGrid.CurrentRowIndex = selectedRowIndex - 1;
					itemCptGrid.DataGrid.SelectSingleRow(itemCptGrid.DataGrid.CurrentRowIndex, -1);
				}
				else if (offset > 0) // move down
				{
					var nextCpt = itemCptGrid.GetNextCpt();

					if (nextCpt == null)
						return;

					var defaultOrder = itemCpt.DBRow.DefaultOrder;
					var nextDefaultOrder = nextCpt.DBRow.DefaultOrder;

					if (defaultOrder == nextDefaultOrder)
					{
						NormalizeItems(explorer);
						return;
					}

					// Moving to the next item's child index puts this item in the neighbour's
					// place.
					var index = nextCpt.ChildIndex();

					API.Item.Move(itemCpt, itemCpt.Parent, index);

					itemCptGrid.DataGrid.CurrentRowIndex = selectedRowIndex + 1;
					itemCptGrid.DataGrid.SelectSingleRow(itemCptGrid.DataGrid.CurrentRowIndex, -1);
				}
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to shift item: " + ex.Message);
			}
		}

		/// <summary>
		/// Saves the grid's current sort order as the stored default order of the folder shown in
		/// ViewManager.ItemCpt. It asks first, hands DataView.Sort to
		/// Cpts.Item.Move.NormalizeItems, and then re-sorts the grid by default order so the
		/// display matches what was saved.
		/// </summary>
		internal static void NormalizeItems(
			ExplorerController explorer)
		{
			try
			{
				if (explorer.DBLayers.ViewManager.ItemCpt == null)
					return;

				var parentItemCpt = explorer.DBLayers.ViewManager.ItemCpt;

				if (parentItemCpt == null)
					return;

				var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;

				var result = MessageBox.Show(
					"The current order of the items in this folder " +
					"will be saved as the default order.",
					"Save Default Item Order",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

				if (result == DialogResult.Cancel)
					return;

				// The selection is captured before the re-sort and assigned back after it, so the
				// same items stay selected.
				var itemCpts = itemCptGrid.SelectedCpts;

				itemCptGrid.Layer.StatusMessage("Saving default item order for folder \"" + parentItemCpt.Name + "\" ...");

				Drabetro.TaskMerlin.Cpts.Item.Move.NormalizeItems(parentItemCpt, itemCptGrid.DataView.Sort, explorer.MainForm);

				itemCptGrid.Sort(explorer.DBLayers.Database.Tables.Item.Columns.BKDefaultOrderColumnName);

				itemCptGrid.SelectedCpts = itemCpts;
				itemCptGrid.DataGrid.Focus();

				itemCptGrid.Layer.StatusMessage("Saved default item order for folder \"" + parentItemCpt.Name + "\"");
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					"Unable to save the default item order",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Stores summary order as folderCpt's default order. It sorts the grid by the summary
		/// column, passes that sort to the same normalizing routine NormalizeItems uses, and then
		/// shows the result sorted by default order.
		/// </summary>
		internal static void SortBySummary(
			ExplorerController explorer,
			ItemCpt folderCpt)
		{
			try
			{
				var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;

				var result = MessageBox.Show(
					"The items in this folder will be sorted by Summary order.",
					"Sort By Summary", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

				if (result == DialogResult.Cancel)
					return;

				var itemCpts = itemCptGrid.SelectedCpts;

				// Clears any existing sort before the summary sort is applied.
				itemCptGrid.Sort(null);
				itemCptGrid.Sort(explorer.DBLayers.Database.Tables.Item.DSTable.SummaryColumn.ColumnName);

				itemCptGrid.Layer.StatusMessage("Sorting items ...");
				Drabetro.TaskMerlin.Cpts.Item.Move.NormalizeItems(folderCpt, itemCptGrid.DataView.Sort, explorer.MainForm);

				itemCptGrid.Sort(explorer.DBLayers.Database.Tables.Item.Columns.BKDefaultOrderColumnName);

				itemCptGrid.SelectedCpts = itemCpts;
				itemCptGrid.DataGrid.Focus();

				itemCptGrid.Layer.StatusMessage("The items in the selected folder have been sorted");
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					"Unable to sort the items in the selected folder",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		#endregion

		#region MoveItem
		
		/// <summary>
		/// Asks the user for a destination folder and moves one item there. It returns true only
		/// when the dialog ends with OK and the move completes. A null item or a system item
		/// returns false without showing the dialog.
		/// </summary>
		internal static bool MoveItemToFolder(
			ExplorerController explorer,
			ItemCpt itemCpt)
		{
			var result = false;

			try
			{
				if (itemCpt == null)
					return result;

				if (itemCpt.IsSystem)
					return result;

				explorer.ItemGridPane.ItemDataGrid.DataGrid.Invalidate();

				var fromItem = itemCpt.Parent;

				var prompt = "Move '" + itemCpt.Name + "' to the selected folder";
				var caption = "Move";

				// The dialog opens at the item's current parent folder.
				var selectItemForm = new SelectItemForm(
					explorer.FoldersPane.FolderTree,
					explorer.DBLayers, fromItem, prompt, caption);

				var r = selectItemForm.ShowDialog();
				// From here on, fromItem holds the destination chosen in the dialog, not the
				// source folder.
				fromItem = selectItemForm.SelectedCpt;

				if (r != DialogResult.OK)
					return result;

				API.Item.Move(itemCpt, fromItem);

				// Selects the moved item in the folder tree so the view follows it.
				explorer.FoldersPane.FolderTree.SetSelectedCpt(itemCpt);
				
				result = true;
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message,
					"Cannot move item",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Every return inside the try, including the early ones, passes through here. The
				// cursor is reset, the status strip is cleared unless the move succeeded, and the
				// grid is repainted.
				explorer.ParentForm.Cursor = Cursors.Default;

				if (!result)
					explorer.StatusStrip.Clear();

				explorer.ItemGridPane.ItemDataGrid.DataGrid.Refresh();
			}
			return result;
		}

		/// <summary>
		/// Moves every selected grid item to one folder chosen in a dialog. A single system item
		/// anywhere in the selection aborts the whole batch before the dialog opens. It returns
		/// true only after all moves complete.
		/// </summary>
		internal static bool MoveSelectedItems(
			ExplorerController explorer)
		{
			var result = false;

			try
			{
				if (explorer.ItemGridPane.ItemDataGrid.DataGrid.SelectedCount == 0)
					return result;

				explorer.ItemGridPane.ItemDataGrid.DataGrid.Invalidate();

				var itemCpts = explorer.ItemGridPane.ItemDataGrid.SelectedCpts;

				foreach (ItemCpt itemCpt in itemCpts)
				{
					if (itemCpt.IsSystem)
					{
						MessageBox.Show(
							"Cannot move '" + itemCpt.Name + "'", "",
							MessageBoxButtons.OK, MessageBoxIcon.Information);

						return false;
					}
				}

				// The dialog starts at the Inbox unless at least one item is selected, in which
				// case it starts at the first item's parent.
				var fromItem = explorer.FoldersPane.FolderTree.Layer.InvariantCpts.InboxCpt;

				if (itemCpts.Count > 0)
				{
					fromItem = (ItemCpt)itemCpts[0].Parent;
				}

				// The plural wording uses the grid's SelectedCount, while the moves below iterate
				// SelectedCpts.
				var count = explorer.ItemGridPane.ItemDataGrid.DataGrid.SelectedCount;

				var prompt = "Move item" + Drabetro.TaskMerlin.Utils.String.Plural(count) +
					" to the selected folder";

				var caption = "Move";

				var selectItemForm = new SelectItemForm(
					explorer.FoldersPane.FolderTree,
					explorer.DBLayers, fromItem, prompt, caption);

				var r = selectItemForm.ShowDialog();
				// fromItem is reused as the destination folder picked in the dialog.
				fromItem = selectItemForm.SelectedCpt;

				if (r != DialogResult.OK)
					return result;

				explorer.StatusStrip.Show("Moving item" + Drabetro.TaskMerlin.Utils.String.Plural(count) + "...");
				explorer.ParentForm.Cursor = Cursors.WaitCursor;

				foreach (ItemCpt itemCpt in itemCpts)
				{
					if (itemCpt.IsSystem)
					{
						MessageBox.Show(
							"Cannot move '" + itemCpt.Name + "'", "",
							MessageBoxButtons.OK, MessageBoxIcon.Information);

						return false;
					}

					API.Item.Move(itemCpt, fromItem);
				}

				explorer.ParentForm.Cursor = Cursors.Default;
				explorer.StatusStrip.Show("Moved item" + Drabetro.TaskMerlin.Utils.String.Plural(count));

				result = true;
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message,
					"Cannot move items",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				explorer.ParentForm.Cursor = Cursors.Default;

				if (!result)
					explorer.StatusStrip.Clear();

				explorer.ItemGridPane.ItemDataGrid.DataGrid.Refresh();
			}
			return result;
		}
		#endregion

		#region DeleteItem

		/// <summary>
		/// Permanently deletes one item and its contents while reporting progress. The handler is
		/// subscribed to the item's layer only for the duration of the API call. The finally block
		/// unsubscribes it and clears binCpt even if the delete throws, and the exception still
		/// reaches the caller. Unsubscribing with a new delegate instance works because delegates
		/// compare equal by target and method.
		/// </summary>
		internal static void DeleteItemPermanently(
			ItemCpt itemCpt)
		{
			binCpt = itemCpt;

			var layer = itemCpt.Layer;

			layer.CptUnloading += new CptEventHandler(DeleteItem_CptUnloading);

			try
			{
				API.Item.DeletePermanently(itemCpt);
			}
			finally
			{
				layer.CptUnloading -= new CptEventHandler(DeleteItem_CptUnloading);

				binCpt = null;
			}
		}

		/// <summary>
		/// Permanently deletes the item's children but keeps the item itself. EmptyBin uses this
		/// for the bin.
		/// </summary>
		private static void DeleteChildrenPermanently(
			ItemCpt deletedItemCpt)
		{
			binCpt = deletedItemCpt;
			var layer = deletedItemCpt.Layer;
			layer.CptUnloading += new CptEventHandler(DeleteItem_CptUnloading);

			try
			{
				API.Item.DeleteChildrenPermanently(deletedItemCpt);
			}
			finally
			{
				var layer1 = deletedItemCpt.Layer;
				layer1.CptUnloading -= new CptEventHandler(DeleteItem_CptUnloading);

				// Posts a final remaining-count message. It must run before binCpt is cleared on
				// the next line.
				deletedItemCpt.Layer.StatusMessage("Emptying bin (" + binCpt.NumberOfDescendents + " items remaining) ...");

				binCpt = null;

			}
		}

		/// <summary>
		/// Runs for each cpt unloaded during a permanent delete. It does nothing when no delete is
		/// running or when the cpt being unloaded is binCpt itself. Otherwise it reports binCpt's
		/// current descendant count, worded as emptying the bin when binCpt is the layer's bin and
		/// as deleting a folder otherwise.
		/// </summary>
		private static void DeleteItem_CptUnloading(
			object sender,
			CptEventArgs e)
		{
			if (binCpt == null)
				return;

			var layer = binCpt.Layer;

			if (binCpt != e.Cpt)
			{
				var count = binCpt.NumberOfDescendents;

				if (binCpt == layer.InvariantCpts.BinCpt)
				{
					layer.StatusMessage("Emptying bin (" + count + " items remaining) ...");
				}
				else
				{
					layer.StatusMessage(
						"Deleting \"" + binCpt.Name + "\" folder (" +
						count + " items remaining) ...");
				}
			}
		}

		/// <summary>
		/// Deletes one item and returns true on success. It uses the bin unless the row is already
		/// flagged Deleted (the item is in the bin) or Shift is held. A permanent delete requires
		/// the CanPermanentlyDelete permission and otherwise returns false without a message.
		/// System items and null items also return false.
		/// </summary>
		internal static bool DeleteItem(
			ExplorerController explorer,
			ItemCpt itemCpt,
			bool prompt)
		{
			var dBLayers = explorer.DBLayers;
			var result = false;

			if (itemCpt == null)
				return (false);

			try
			{
				if (itemCpt.IsSystem)
					return false;

				var useBin = true;

				if ((itemCpt.DBRow.Deleted) ||
					((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift))
				{
					useBin = false;
				}

				if (!useBin && !dBLayers.LoginCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.CanPermanentlyDelete)
					return false;

				if (prompt)
				{
					string msg;
					DialogResult dialogResult;

					if (useBin)
					{
						if (itemCpt.DBRow.Folder)
						{
							msg = "Are you sure you want to remove the folder '" + itemCpt.Name +
								"' and move all its contents to the Bin?";
						}
						else
						{
							msg = "Are you sure you want to send '" +
								itemCpt.Name + "' to the Bin?";
						}

						// The bin prompt and the permanent-delete prompt differ only in wording
						// and icon. Folder wording warns that the folder's contents go too.
						dialogResult = MessageBoxImg.Show(
							msg,
							"Confirm Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, null);
					}
					else
					{
						if (itemCpt.DBRow.Folder)
						{
							msg = "Are you sure you want to permanently remove the folder '" +
								itemCpt.Name + "' and all its contents?";
						}
						else
						{
							msg = "Are you sure you want to permanently delete '" +
								itemCpt.Name + "'?";
						}

						dialogResult = MessageBoxImg.Show(
							msg,
							"Confirm Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Error, null);
					}

					if (dialogResult != DialogResult.Yes)
						return false;
				}

				var text1 = itemCpt.DBRow.Folder ? "folder" : "item";

				explorer.StatusStrip.Show("Deleting " + text1 + " \"" + itemCpt.Name + "\"...");

				explorer.ParentForm.Cursor = Cursors.WaitCursor;
				// Repaints the form so the wait cursor and status text are visible before a
				// possibly long delete.
				explorer.ParentForm.Refresh();

				if (useBin)
				{
					API.Item.DeleteToBin(itemCpt);
				}
				else
				{
					DeleteItemPermanently(itemCpt);
				}

				explorer.ParentForm.Cursor = Cursors.Default;

				explorer.StatusStrip.Show("Deleted " + text1);

				result = true;
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;

				// When the row reports an error, that error is shown unless the row is already in
				// the Deleted state. A non-recoverable row error reloads the whole explorer. Any
				// other exception becomes a generic warning.
				if (!itemCpt.DBRow.OK)
				{
					if (itemCpt.DBRow.State != DBRowState.Deleted)
					{
						itemCpt.DBRow.ShowError();
					}

					if (!itemCpt.DBRow.RecoverableError)
					{
						explorer.Reload();
					}
				}
				else
				{
					explorer.MsgHandler.Warning("Unable to delete item", "", ex);
				}

				return result;
			}

			return result;
		}

		/// <summary>
		/// Reads the Deleted column of the DataView row at the given position. The position is a
		/// grid row index, as CountDeletedSelected supplies it.
		/// </summary>
		private static bool IsDeleted(ExplorerController explorer, int row)
		{
			var dataRow = (ItemRow)explorer.ItemGridPane.ItemDataGrid.DataView[row].Row;
			return Convert.ToBoolean(dataRow[explorer.DBLayers.Database.Tables.Item.Columns.DeletedColumn]);
		}
		
		/// <summary>
		/// Counts the rows that are both selected in the grid and flagged Deleted, by scanning
		/// every DataView row.
		/// </summary>
		internal static int CountDeletedSelected(ExplorerController explorer)
		{
			var getSelectedCount = 0;
			var rowCount = explorer.ItemGridPane.ItemDataGrid.DataView.Count;

			for (var i = 0; i < rowCount; i++)
			{
				if (explorer.ItemGridPane.ItemDataGrid.DataGrid.IsSelected(i))
				{
					var deleted = IsDeleted(explorer, i);

					if (deleted)
						getSelectedCount++;
				}
			}
			return getSelectedCount;
		}

		/// <summary>
		/// Deletes a list of items. An empty list shows the no-tasks error, and a single item is
		/// passed to DeleteItem. For more items, the bin is used unless Shift is held or every item
		/// is already deleted, the same permission rule applies, and one prompt covers all items.
		/// </summary>
		internal static bool DeleteSelectedItems(
			ExplorerController explorer,
			CptList itemCpts,
			bool prompt)
		{
			var dBLayers = explorer.DBLayers;
			var result = false;
			var count = itemCpts.Count;

			if (count < 1)
			{
				explorer.StatusStrip.ShowNoTasksError();
				return (false);
			}

			if (count == 1)
			{
				var itemCpt = (ItemCpt)itemCpts[0];
				return DeleteItem(explorer, itemCpt, prompt);
			}

			ItemCpt itemCpt3 = null;

			try
			{
				var useBin1 = true;

				if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					useBin1 = false;
				}
				else
				{
					// The deleted-row count comes from the grid selection and is compared with the
					// list count. For example, 3 items with 3 already in the bin are deleted
					// permanently. With only 2 in the bin, the bin path is taken and those 2 are
					// skipped by the Deleted check below.
					var deletedCount = CountDeletedSelected(explorer);

					if (deletedCount == count)
						useBin1 = false;
				}

				if (!useBin1 && !dBLayers.LoginCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.CanPermanentlyDelete)
					return false;

				if (prompt)
				{
					string str;
					DialogResult dialogResult3;

					if (useBin1)
					{
						str = "Are you sure you want to send these " + count + " items to the Bin?";

						dialogResult3 = MessageBoxImg.Show(
							str,
							"Confirm Multiple Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, null);
					}
					else
					{
						str = "Are you sure you want to permanently delete these " + count + " items?";

						dialogResult3 = MessageBoxImg.Show(
							str,
							"Confirm Multiple Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Error, null);
					}

					if (dialogResult3 != DialogResult.Yes)
						return false;
				}

				explorer.StatusStrip.Show("Deleting items...");
				explorer.ParentForm.Cursor = Cursors.WaitCursor;
				explorer.ParentForm.Refresh();

				foreach (ItemCpt itemCpt5 in itemCpts)
				{
					// itemCpt3 keeps the item being processed so the catch block can inspect that
					// item's row error.
					itemCpt3 = itemCpt5;

					if (itemCpt3.DBRow == null)
					{
						// Items without a row are skipped and do not count as failures.
						continue;
					}

					if (itemCpt3.IsSystem)
					{
						MessageBox.Show(
							"Cannot delete '" + itemCpt3.Name + "'",
							"", MessageBoxButtons.OK, MessageBoxIcon.Information);

						// Returning here stops the loop. Items processed before the system item
						// stay deleted.
						return false;
					}

					explorer.StatusStrip.Show("Deleting \"" + itemCpt3.Name + "\"...");
					explorer.StatusStrip.Refresh();

					if (useBin1)
					{
						if (!itemCpt3.DBRow.Deleted)
							API.Item.DeleteToBin(itemCpt3);
					}
					else
					{
						DeleteItemPermanently(itemCpt3);
					}
				}

				explorer.ParentForm.Cursor = Cursors.Default;
				explorer.StatusStrip.Show("Deleted items");

				result = true;
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;

				if ((itemCpt3 != null) && (itemCpt3.DBRow.OK == false))
				{
					if (itemCpt3.DBRow.State != DBRowState.Deleted)
					{
						itemCpt3.DBRow.ShowError();
					}

					if (itemCpt3.DBRow.RecoverableError == false)
					{
						explorer.Reload();
					}
				}
				else
				{
					explorer.MsgHandler.Warning("Cannot delete item", "", ex);
				}

				return result;
			}
			finally
			{
				explorer.ParentForm.Cursor = Cursors.Default;
			}

			return result;
		}

		#endregion

		#region EmptyBin

		/// <summary>
		/// Permanently deletes everything in the bin after a confirmation that states the number of
		/// direct children. In shared mode the explorer reloads first so the count reflects other
		/// users' changes. The local binCpt here hides the static field of the same name.
		/// </summary>
		internal static void EmptyBin(
			ExplorerController explorer)
		{
			try
			{
				var binCpt = explorer.FoldersPane.FolderTree.Layer.InvariantCpts.BinCpt;

				if (binCpt.ChildList.Count == 0)
					return;

				if (explorer.DBLayers.DBPort.IsSharedMode)
				{
					explorer.Reload();
				}

				// binCpt is read again after the possible reload.
				binCpt = explorer.FoldersPane.FolderTree.Layer.InvariantCpts.BinCpt;

				// The bin was not empty before the reload, so an empty bin now means it changed in
				// the meantime.
				if (binCpt.ChildList.Count == 0)
				{
					MessageBox.Show(
						"Bin has been emptied by another user",
						"Bin is Empty", MessageBoxButtons.OK, MessageBoxIcon.Information);

					return;
				}

				var msg = "Are you sure you want to permanently delete these " +
					binCpt.ChildList.Count + " items?";

				var result = MessageBoxImg.Show(
					msg,
					"Confirm Multiple Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Error, null);

				if (result != DialogResult.Yes)
					return;

				explorer.StatusStrip.Show("Emptying bin...");
				explorer.ParentForm.Cursor = Cursors.WaitCursor;

				explorer.ParentForm.Refresh();

				DeleteChildrenPermanently(binCpt);

				explorer.ParentForm.Cursor = Cursors.Default;

				explorer.ItemGridPane.ItemDataGrid.DataGrid.Refresh();

				explorer.StatusStrip.Show("Emptied bin");
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;
				explorer.MsgHandler.Warning("Unable to empty bin", "", ex);
			}
			finally
			{
				explorer.ItemGridPane.ItemDataGrid.DataGrid.Refresh();
			}
		}

		#endregion

		#region ItemProperties

		/// <summary>
		/// Sets or clears the Folder field on the selected items. When converting to items, any
		/// selected item still flagged Folder after the call makes the status say that folders
		/// containing child items were not converted. Otherwise the status reports how many items
		/// were converted.
		/// </summary>
		internal static void ConvertIdentity(
			ExplorerController explorer,
			bool convertToFolder)
		{
			try
			{
				var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;
				itemCptGrid.Inline.UpdateSelection();
				var count = itemCptGrid.DataGrid.SelectedCount;

				if (count <= 0)
				{
					explorer.StatusStrip.ShowNoTasksError();
					return;
				}

				var itemCpts = itemCptGrid.SelectedCpts;

				SetFolderField(explorer,
					explorer.DBLayers.Item.Field.InvariantCpts.Folder, convertToFolder);

				itemCptGrid.SelectedCpts = itemCpts;
				itemCptGrid.DataGrid.Focus();

				var isConvertable = true;

				if (!convertToFolder)
				{
					foreach (ItemCpt itemCpt in itemCpts)
					{
						if (itemCpt.DBRow.Folder)
						{
							isConvertable = false;
							break;
						}
					}
				}

				if (isConvertable)
				{
					if (convertToFolder)
					{
						explorer.StatusStrip.Show(
							"Converted item" + Drabetro.TaskMerlin.Utils.String.Plural(itemCpts.Count));
					}
					else
					{
						explorer.StatusStrip.Show(
							"Converted folder" + Drabetro.TaskMerlin.Utils.String.Plural(itemCpts.Count));
					}
				}
				else
				{
					explorer.StatusStrip.Show(
						"Folders containing child items were not converted");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					"Unable to convert folder identity",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		internal static void SetSearchQuery(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			object value,
			string searchText)
		{
			// Replaces the query of the shared search filter with searchText and shows that
			// filter.
			explorer.DBLayers.Filter.InvariantCpts.SearchCpt.DBRow.Query = searchText;

			explorer.ShowFilter(
				explorer.DBLayers.Filter.InvariantCpts.SearchCpt);
		}
		
		/// <summary>
		/// Sets a plain field value, which the shared routine sends to API.Item.SetField.
		/// </summary>
		internal static void SetItemField(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			object value)
		{
			SetItemField(explorer,
				itemFieldCpt, DBItemRow.FlagFields.None, value, false);
		}

		/// <summary>
		/// Sets one flag bit. A flag other than None sends the shared routine to
		/// API.Item.SetFlagField.
		/// </summary>
		internal static void SetItemFlagField(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			DBItemRow.FlagFields flag,
			bool value)
		{
			SetItemField(explorer,
				itemFieldCpt, flag, value, false);
		}

		/// <summary>
		/// Sets the Folder field. Passing folder as true selects API.Item.SetFolderField ahead of
		/// the flag check.
		/// </summary>
		internal static void SetFolderField(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			bool value)
		{
			SetItemField(explorer,
				itemFieldCpt, DBItemRow.FlagFields.None, value, true);
		}

		/// <summary>
		/// Applies one field change to the selected items, or to them and all their descendants
		/// when Shift is held. Afterwards, recurring and repeating items across all layers are
		/// processed, and the selection is restored. On the folder and flag paths, value is cast to
		/// bool. A value of another type throws, and the error is shown in the catch block.
		/// </summary>
		private static void SetItemField(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			DBItemRow.FlagFields flag,
			object value,
			bool folder)
		{
			var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;

			try
			{
				itemCptGrid.Inline.UpdateSelection();

				var count = itemCptGrid.DataGrid.SelectedCount;

				if (count <= 0)
				{
					explorer.StatusStrip.ShowNoTasksError();
					return;
				}

				var itemCpts = itemCptGrid.SelectedCpts;
				explorer.ParentForm.Cursor = Cursors.WaitCursor;

				explorer.StatusStrip.Show(
					"Setting item" + Drabetro.TaskMerlin.Utils.String.Plural(itemCpts.Count) + "...");

				var itemCpts2 = itemCpts;

				var shiftPressed = ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift);

				if (shiftPressed)
					itemCpts2 = ItemChildCpts(itemCpts2);

				if (folder)
				{
					API.Item.SetFolderField(itemCpts2, itemFieldCpt, (bool)value, explorer.DBLayers.LoginCpt.ID);
				}
				else if (flag != DBItemRow.FlagFields.None)
				{
					API.Item.SetFlagField(itemCpts2, itemFieldCpt, flag, (bool)value, explorer.DBLayers.LoginCpt.ID);
				}
				else
				{
					API.Item.SetField(itemCpts2, itemFieldCpt, value, explorer.DBLayers.LoginCpt.ID);
				}

				Drabetro.TaskMerlin.Cpts.Item.Recurrence.HandleRecurringItems(explorer.DBLayers);
				Drabetro.TaskMerlin.Cpts.Item.Repeat.HandleRepeatingItems(explorer.DBLayers);

				itemCptGrid.SelectedCpts = itemCpts;
				itemCptGrid.DataGrid.Focus();
				explorer.StatusStrip.Show(
					"Set item" + Drabetro.TaskMerlin.Utils.String.Plural(itemCpts.Count));
				explorer.ParentForm.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				explorer.ParentForm.Cursor = Cursors.Default;
				MessageBox.Show(
					ex.Message,
					"Unable to change item field",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Returns each given item followed by the descendants that DepthList collects for it. A
		/// descendant is added only if the list does not already contain it.
		/// </summary>
		private static CptList ItemChildCpts(
			CptList itemCpts)
		{
			var childCpts = new CptList();

			foreach (Cpt cpt in itemCpts)
			{
				childCpts.Add(cpt);

				var expandedChildCpts = new CptList();

				cpt.DepthList(expandedChildCpts);

				foreach (Cpt xCpt in expandedChildCpts)
				{
					if (!childCpts.Contains(xCpt))
						childCpts.Add(xCpt);
				}
			}
			return childCpts;
		}

		/// <summary>
		/// Passes offset unchanged to API.Item.ShiftDateField for every selected item, together
		/// with the login ID. That API decides the unit of the offset.
		/// </summary>
		internal static void ShiftDateField(
			ExplorerController explorer,
			ItemFieldCpt itemFieldCpt,
			int offset)
		{
			try
			{
				var itemCptGrid = explorer.ItemGridPane.ItemDataGrid;
				itemCptGrid.Inline.UpdateSelection();

				var count = itemCptGrid.DataGrid.SelectedCount;

				if (count <= 0)
				{
					explorer.StatusStrip.ShowNoTasksError();
					return;
				}

				var itemCpts = itemCptGrid.SelectedCpts;

				API.Item.ShiftDateField(itemCpts, itemFieldCpt, offset, explorer.DBLayers.LoginCpt.ID);

				itemCptGrid.SelectedCpts = itemCpts;
				itemCptGrid.DataGrid.Focus();

				explorer.StatusStrip.Show(
					"Shift date for item" + Drabetro.TaskMerlin.Utils.String.Plural(itemCpts.Count));
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					"Unable to shift date field",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion

		#region  GoTo event handlers

		/// <summary>
		/// Works only in folder view. It moves the tree selection from the selected folder to its
		/// parent and gives the tree focus.
		/// </summary>
		internal static void SelectParentFolder(
			ExplorerController explorer)
		{
			if (!explorer.DBLayers.ViewManager.InFolderView)
				return;

			var folderCpt = explorer.FoldersPane.FolderTree.GetSelectedCpt();

			if (folderCpt != null)
			{
				explorer.FoldersPane.FolderTree.SetSelectedCpt(folderCpt.Parent);
				explorer.FoldersPane.FolderTree.TreeView.Focus();
			}
		}
		#endregion

		#region  Email & Scheduler event handlers

		internal static void EmailSelectedItem(
			ExplorerController explorer)
		{
			explorer.ItemGridPane.ItemDataGrid.Inline.UpdateSelection();

			// The calendar's selection is used when the calendar has focus, and the grid's
			// selection otherwise.
			var itemCpt =
				(explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) ?
				explorer.CalendarViewPane.CalendarCpt.GetSelectedCpt() :
				explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();

			if (itemCpt == null)
			{
				explorer.StatusStrip.ShowNoTasksError();
				return;
			}

			App.EMail.Show(explorer.Options, explorer.DBLayers, itemCpt);
		}

		internal static void AddItemToCalendar(
			ExplorerController explorer)
		{
			explorer.ItemGridPane.ItemDataGrid.Inline.UpdateSelection();

			var itemCpt =
				(explorer.CalendarViewPane.CalendarCpt.Calendar.Focused) ?
				explorer.CalendarViewPane.CalendarCpt.GetSelectedCpt() :
				explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();

			if (itemCpt == null)
			{
				explorer.StatusStrip.ShowNoTasksError();
				return;
			}

			// The start is today at midnight. The end is today plus the calendar's EndOfDayTime,
			// so an end-of-day time of 17:00 gives today at 17:00. API.Item.Modify then saves the
			// change.
			itemCpt.DBRow.DateStart = DateTime.Today;

			itemCpt.DBRow.DateEnd =
				DateTime.Today.Add(
				explorer.CalendarViewPane.CalendarCpt.Calendar.EndOfDayTime);

			API.Item.Modify(itemCpt);

			explorer.StatusStrip.Show("\"" + itemCpt.Name + "\" has been added to the Calendar at " +
				itemCpt.DBRow.DateStart.Value.ToShortDateString(), Images.Index.MessageType.Information);
		}

		internal static void AddItemToOutlook(
			ExplorerController explorer,
			bool asCalendarEntry)
		{
			var regKeyName = (asCalendarEntry) ? "Calendar" : "To-Do List";
			var outlookVersion = Utils.Database.OutlookVersion;
			var versionInstalled = true;

			// Only an empty string and the versions listed here are rejected. Any other version
			// string, including an unrecognised one, lets the export continue.
			switch (outlookVersion)
			{
				case "":
				case "97":
				case "2000":
				case "2002":
					versionInstalled = false;
					break;
			}

			if (!versionInstalled)
			{
				MessageBox.Show(
					"Microsoft Outlook 2003 or greater must be installed to send items to Outlook.",
					"Add to Outlook " + regKeyName + " Failed",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Unlike email, the source of the item depends on asCalendarEntry and not on focus. A
			// calendar entry comes from the calendar and a task comes from the grid.
			var itemCpt =
				(asCalendarEntry) ?
				explorer.CalendarViewPane.CalendarCpt.GetSelectedCpt() :
				explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();

			if (itemCpt == null)
			{
				explorer.StatusStrip.ShowNoTasksError();
				return;
			}

			var prompt = itemCpt.Layer.DBLayers.DBSettings.Outlook.PromptBeforeAddingItem;

			if (prompt)
			{
				var msg = "\"" + itemCpt.Name + "\" will be added to the Outlook " + regKeyName + ".";

				var dialogResult = MessageBoxImg.Show(
					msg,
					"Add to Outlook " + regKeyName, MessageBoxButtons.OKCancel,
					MessageBoxImgIcon.Information, "Don't show this message again");

				if (dialogResult != DialogResult.OK)
					return;

				// The setting is phrased positively, so checking "Don't show this message again"
				// stores false. By contrast, ShiftItem stores the checkbox value directly.
				itemCpt.Layer.DBLayers.DBSettings.Outlook.PromptBeforeAddingItem =
					!MessageBoxImg.OptionChecked;
			}

			if (asCalendarEntry)
				Outlook.ExportAppointmentToOutlook(itemCpt);
			else
				Outlook.ExportTaskToOutlook(itemCpt);

			explorer.StatusStrip.Show("\"" + itemCpt.Name +
				"\" has been added to the Outlook " + regKeyName, Images.Index.MessageType.Information);
		}
		#endregion

		#region Search event handlers

		/// <summary>
		/// Runs the shared search filter, optionally after editing it in the find dialog. The
		/// grid's current RowFilter is captured first so the search can be limited to it.
		/// </summary>
		internal static void FindItems(
			ExplorerController explorer,
			bool alteredQuery,
			ItemCpt selectedFolder)
		{
			var searchCpt = explorer.DBLayers.Filter.InvariantCpts.SearchCpt;
			var preFindQuery = explorer.ItemGridPane.ItemDataGrid.DataView.RowFilter;
			var folder = (selectedFolder != null) ? selectedFolder : explorer.FoldersPane.FolderTree.GetSelectedCpt();

			if (alteredQuery)
			{
				var findForm = new FilterFindForm(
					explorer.DBLayers, searchCpt,
					preFindQuery, (selectedFolder != null), folder);

				var r = findForm.ShowDialog();

				if (r != DialogResult.OK)
					return;

				explorer.MainForm.ItemGridControl.ItemGridLabel.Text =
					Drabetro.TaskMerlin.Cpts.Filter.Query.QueryCpt(searchCpt.DBRow.Template);
			}

			// With SearchCurrent set, the search is ANDed with the filter the grid showed before
			// the search. With neither flag set, the query is used as it stands.
			if (searchCpt.DBRow.Flags_SearchCurrent)
			{
				searchCpt.DBRow.Query = preFindQuery + " AND (" + searchCpt.DBRow.Query + ")";
			}
			else if (searchCpt.DBRow.Flags_SearchFolder)
			{
				if (folder != null)
				{
					searchCpt.DBRow.Flags_SearchFolder = true;
					searchCpt.DBRow.Query = "(" + searchCpt.DBRow.Query + ") AND (" +
						explorer.DBLayers.Item.DBTable.Columns.SearchColumn.ColumnName + " = true)";

					// Search flags are cleared below the root and then set below the folder. The
					// folder itself is cleared as a descendant of the root, so only its
					// descendants match the Search = true condition.
					SetSelectedState(folder.Layer.Root, false);
					SetSelectedState(folder, true);

					// Marks the Search flag edits as accepted on the layer's table, so they are
					// not held as pending row changes.
					folder.Layer.DBTable.AcceptChanges();
				}
				else
				{
					// With no folder available, the folder search falls back to the same
					// restriction as SearchCurrent.
					searchCpt.DBRow.Query = preFindQuery + " AND (" + searchCpt.DBRow.Query + ")";
				}
			}
			explorer.ShowFilter(searchCpt);

			// Leaves focus alone while an inline edit is active in the grid.
			if (!explorer.ItemGridPane.ItemDataGrid.Inline.IsEditing)
				explorer.ItemGridPane.ItemDataGrid.DataGrid.Focus();
		}

		/// <summary>
		/// Depth-first, sets the Search flag on every descendant of cpt but not on cpt itself.
		/// </summary>
		private static void SetSelectedState(
			ItemCpt cpt,
			bool state)
		{
			foreach (ItemCpt x in cpt.ChildList)
			{
				x.DBRow.Search = state;
				SetSelectedState(x, state);
			}
		}
		#endregion
	}
}
