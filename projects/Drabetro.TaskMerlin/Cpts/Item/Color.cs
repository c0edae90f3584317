/*
 * Works out item colors down a tree of ItemCpt nodes. An item uses its own colors when
 * Flags_SetColor is on; otherwise it uses the child colors of the nearest ancestor with
 * Flags_SetChildColor, and the given default once the root is reached. PropagateDisplayedColors
 * applies the same rule top-down and writes the Displayed colors of every descendant.
 * RestoreItemColorSettings asks the user, then resets the color fields to black and white with
 * both flags cleared, saves the rows, and passes the resulting cpt to API.Item.Modify.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using T = Drabetro.TaskMerlin;
namespace Drabetro.TaskMerlin.Cpts.Item
{
    public class Color
    {
        /// <summary>
        /// Climbs the parents. Example: D's parent C has no child color, and C's parent B sets
        /// child colors with ChildForeColor red. Then D is checked against C, the call recurses to
        /// C, and B's flag yields red. The root itself always gets defaultColor.
        /// </summary>
        static internal int ResolveInheritedColor(ItemCpt cpt, bool foreground, int defaultColor)
        {
            int color;
            if (cpt.IsRoot) {
                color = defaultColor;
            } else if (cpt.Parent.Cells.Flags_SetChildColor.Value) {
                color = foreground ? cpt.Parent.Cells.ChildForeColor.Value : cpt.Parent.Cells.ChildBackColor.Value;
            } else {
                color = ResolveInheritedColor(cpt.Parent, foreground, defaultColor);
            }
            return color;
        }
        /// <summary>
        /// The item's own flag wins; only when it is off does the ancestor search run.
        /// </summary>
        static internal int ResolveItemColor(ItemCpt cpt, bool foreground, int defaultColor)
        {
            int color;
            if (cpt.Cells.Flags_SetColor.Value) {
                color = foreground ? cpt.Cells.ForeColor.Value : cpt.Cells.BackColor.Value;
            } else {
                color = ResolveInheritedColor(cpt, foreground, defaultColor);
            }
            return color;
        }
        /// <summary>
        /// foreColor and backColor are what cpt's children inherit when cpt sets no child colors.
        /// The node itself is not written. A child with its own colors displays them, yet its
        /// descendants still receive the pair inherited at this level unless that child sets child
        /// colors.
        /// </summary>
        static internal void PropagateDisplayedColors(ItemCpt cpt, int foreColor, int backColor)
        {
            if (cpt.Cells.Flags_SetChildColor.Value) {
                foreColor = cpt.Cells.ChildForeColor.Value;
                backColor = cpt.Cells.ChildBackColor.Value;
            }
            foreach (ItemCpt child in cpt.ChildList) {
                if (child.Cells.Flags_SetColor.Value) {
                    child.Cells.DisplayedForeColor.AdminValue = child.Cells.ForeColor.Value;
                    child.Cells.DisplayedBackColor.AdminValue = child.Cells.BackColor.Value;
                } else {
                    child.Cells.DisplayedForeColor.AdminValue = foreColor;
                    child.Cells.DisplayedBackColor.AdminValue = backColor;
                }
                PropagateDisplayedColors(child, foreColor, backColor);
            }
        }
        /// <summary>
        /// Cancel returns before anything changes. Yes also resets all descendants, and No resets
        /// only this item. Any exception restores the cursor and shows a message whose title
        /// matches the chosen scope.
        /// </summary>
        public static void RestoreItemColorSettings(T.ItemCpt cpt, Form form)
        {
            DialogResult answer;
            answer = MessageBox.Show("About to restore the default color settings for the selected item.\n\nDo you also wish to restore the default color settings for all it's descendent items?", "Restore Default Color Settings", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) {
                return;
            }
            bool includeDescendants;
            includeDescendants = answer == DialogResult.Yes;
            try {
                if (cpt == null) {
                    return;
                }
                form.Cursor = Cursors.WaitCursor;
                RestoreDefaultColors(cpt, includeDescendants);
                form.Cursor = Cursors.Default;
            } catch (Exception ex) {
                form.Cursor = Cursors.Default;
                if (includeDescendants) {
                    MessageBox.Show(ex.Message, "Unable to restore the default color settings for the item and it's descendents", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                } else {
                    MessageBox.Show(ex.Message, "Unable to restore the default color settings for the item", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// The order is: accept pending table changes, edit the rows, save, then call Modify. The
        /// cpt used after saving is the one SaveModifiedRows returns, which can differ from the one
        /// passed in.
        /// </summary>
        static void RestoreDefaultColors(ItemCpt cpt, bool includeDescendants)
        {
            cpt.Layer.StatusMessage("Restoring the default color settings...");
            cpt.Layer.DBTable.AcceptChanges();
            ResetColorSettings(cpt, includeDescendants);
            cpt = SaveModifiedRows(cpt);
            API.Item.Modify(cpt);
            if (includeDescendants) {
                cpt.Layer.StatusMessage(cpt, "The default color settings for the item and it's descendents have been restored.", Images.Index.MessageType.Information);
            } else {
                cpt.Layer.StatusMessage(cpt, "The default color settings for the item have been restored.", Images.Index.MessageType.Information);
            }
        }

        /// <summary>
        /// The flags are cleared so the item inherits colors again. The stored colors become black
        /// foreground and white background as ARGB ints. Descendants are reset recursively only
        /// when asked.
        /// </summary>
        static void ResetColorSettings(ItemCpt cpt, bool includeDescendants)
        {
            int foreColor, backColor;
            foreColor = System.Drawing.Color.Black.ToArgb();
            backColor = System.Drawing.Color.White.ToArgb();
            cpt.DBRow.Flags_SetColor = false;
            cpt.DBRow.ForeColor = foreColor;
            cpt.DBRow.BackColor = backColor;
            cpt.DBRow.Flags_SetChildColor = false;
            cpt.DBRow.ChildForeColor = foreColor;
            cpt.DBRow.ChildBackColor = backColor;
            if (includeDescendants) {
                foreach (ItemCpt child in cpt.ChildList) {
                    ResetColorSettings(child, includeDescendants);
                }
            }
        }

        /// <summary>
        /// A failure flagged RecoverableError becomes an exception, which RestoreItemColorSettings
        /// reports. Any other failure goes to the layer's HandleCptRowException, and the cpt it
        /// returns replaces the original.
        /// </summary>
        static ItemCpt SaveModifiedRows(ItemCpt cpt)
        {
            DBItemRow row;
            row = cpt.Layer.DBTable.ModifyRows(cpt.Layer.DBLayers.SafeLoginCptID, cpt.Layer.DBLayers.SafeHostCptID);
            if (!row.OK) {
                if (row.RecoverableError) {
                    throw new Exception("The database connection has been lost");
                } else {
                    T.ItemCptRowException rowException;
                    rowException = new ItemCptRowException(cpt, "");
                    cpt = cpt.Layer.HandleCptRowException(rowException);
                }
            }
            return cpt;
        }
    }
}
