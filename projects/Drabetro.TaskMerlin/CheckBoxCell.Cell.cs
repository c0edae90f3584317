/*
 * Shows and edits a boolean field of the item currently loaded into the grid cell. When an item
 * loads, the cell's Value is read from the item's data row by the field's mapping name. Unloading
 * the item, or having none, resets the value to false. Edits go through a CheckBoxEditingControl,
 * whose Checked state is compared with the row to decide dirtiness and is written back on save.
 * The one exception is the Folder column, which cannot be cleared while the item has children.
 * Painting draws the base cell, then a 16x16 image and, when true, the header name as text.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Drawing;

using IMG = Drabetro.TaskMerlin.Images.Index;
using Col = Drabetro.TaskMerlin.Columns.ItemColumn;

namespace Drabetro.TaskMerlin
{
    public class CheckBoxCell : DGV_ItemCell
    {
        protected CheckBoxEditingControl EditingControl
        {
            get { return _EditingControl as CheckBoxEditingControl; }
        }
        public CheckBoxCell(ItemCptContext view, ItemFieldCpt fieldCpt) : base(view, fieldCpt)
        {
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        // events
        protected override void OnCptLoaded()
        {
            base.OnCptLoaded();

            // With no item loaded the cell shows unchecked instead of keeping a previous item's
            // value.
            if (CurrentCpt == null)
            {
                Value = false;
                return;
            }
            ItemCellDetails cd = new ItemCellDetails(CurrentCpt, FieldCpt);
            // The raw row value is assigned, so it may be DBNull or another non-bool type;
            // InitializeEditingControl and Paint skip such values.
            Value = cd.Cpt.DBRow.DSRow[FieldCpt.MappingName];
        }

        protected override void OnCptUnloaded()
        {
            base.OnCptUnloaded();
            Value = false;
        }

        protected override void OnCptSave()
        {
            base.OnCptSave();

            // In the Folder column, a childless item takes the checkbox state. An item with
            // children keeps its row value, and unchecking only posts a warning: with 3 children
            // and the box cleared, the row stays unchanged.
            if (FieldCpt.ID == Col.Folder)
            {
                if (CurrentCpt.NumberOfChildren == 0)
                {
                    CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = EditingControl.Checked;
                    return;
                }
                else if (!EditingControl.Checked)
                {
                    CurrentCpt.Layer.StatusMessage(CurrentCpt, "Folder column will remain checked because it contains child items", IMG.MessageType.Warning);
                }
            }
            else
            {
                CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = EditingControl.Checked;
            }
        }

        protected override bool IsDirty
        {
            get
            {
                // A DBNull or other non-bool row value never matches the checkbox, so it counts
                // as dirty.
                if (object.Equals(CurrentCpt.DBRow.DSRow[FieldCpt.MappingName], EditingControl.Checked))
                {
                    return false;
                }
                return true;
            }
        }

        // editing
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (FieldCpt.ID == Col.IsOwnerItem)
            {
                // The owner column gets a fixed caption instead of its header name.
                EditingControl.Text = "Is Owner";
            }
            else
            {
                EditingControl.Text = FieldCpt.HeaderName;
            }
            EditingControl.AutoSize = false;
            // AutoSize is turned off first so this fixed 13-pixel height takes effect.
            EditingControl.Height = 13;
            if (CurrentCpt == null)
            {
                return;
            }
            // Only a real bool sets Checked; DBNull or other types leave the control's existing
            // state.
            if ((Value!=null)&&(Value.GetType() == typeof(bool)))
            {
                EditingControl.Checked = (bool)Value;
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(CheckBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(bool);
            }
        }

    #region Painting
        protected override void Paint(Graphics graphics, 
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex, 
            DataGridViewElementStates elementState,
            object value, object formattedValue, 
            string errorText, DataGridViewCellStyle cellStyle, 
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {
            // The base call receives null in place of the formatted value; the text below is drawn
            // from value instead.
            formattedValue = null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Null or non-bool values get only the base painting.
            if (value==null) return;

            if (value.GetType() != typeof(bool)) return;
            bool val = (bool)value;

            string strVal = (val ? FieldCpt.HeaderName : "");
            // False draws image index 0 and an empty string; true uses the field's boolean image
            // and the header name.
            int imgIndex = (val ? Field.BooleanImageIndex : 0);

            // cellBounds is the whole cell, including the margins

            Rectangle adjCellBounds = cellBounds;
            adjCellBounds.Height -= 2; // padding around the images / text
            
            // For a cell at (100, 40), text starts at x 100+2+17 = 119, y 42, right of the
            // 16-pixel image drawn at x 101, y 40.
            int tx = adjCellBounds.X + 2;
            int ty = adjCellBounds.Y + 2;

            tx += 17;

            // text
            using (SolidBrush b = new SolidBrush(Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
            {
                graphics.DrawString(strVal, cellStyle.Font, b, tx, ty);
            }

            // image
            graphics.DrawImage(DBLayers.Image(imgIndex), adjCellBounds.X + 1, adjCellBounds.Y, 16, 16);
        }
    #endregion
    }
}
