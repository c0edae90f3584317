/*
 * Shows and edits a color stored as a packed ARGB integer in an item's grid cell. On load, Value
 * becomes a Color read from the row's ForeColor or BackColor, chosen by the field ID. The editor
 * is seeded from that Value. On save, the picked color is written back as an ARGB integer and the
 * row's SetColor flag bit is turned on. Painting replaces the default text with a small color
 * swatch.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

using Drabetro.Riverview;

using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
    public class ColorPickerCell : DGV_ItemCell
    {
        /// <summary>
        /// Typed view of the base class's editing control; the as-cast yields null if that control
        /// is not a ColorPickerEditingControl.
        /// </summary>
        protected ColorPickerEditingControl EditingControl
        {
            get
            {
                return _EditingControl as ColorPickerEditingControl;
            }
        }

        public ColorPickerCell(ItemCptContext view, ItemFieldCpt fieldCpt)
            : base(view, fieldCpt)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Without a current item the cell shows black; otherwise only the ForeColor and BackColor
        /// fields are handled, and any other field ID throws.
        /// </summary>
        protected override void OnCptLoaded()
        {
            base.OnCptLoaded();  

            if (CurrentCpt == null)
            {
                Value = Color.Black;
            }
            else
            {
                ItemCellDetails cellDetails = new ItemCellDetails(CurrentCpt, FieldCpt);

                switch (FieldCpt.ID)
                {
                    case ItemColumn.ForeColor:
                        Value = Color.FromArgb(cellDetails.Cpt.DBRow.ForeColor);
                        break;
                    case ItemColumn.BackColor:
                        Value = Color.FromArgb(cellDetails.Cpt.DBRow.BackColor);
                        break;
                    default:
                        throw new Exception("Invalid type");
                }
            }
        }

        protected override void OnCptSave()
        {
            base.OnCptSave();

            // Stored through ToArgb, so the column keeps the same integer form that OnCptLoaded
            // reads back with Color.FromArgb.
            CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = EditingControl.Color.ToArgb();

            string flagsMappingName = FieldCpt.Layer.InvariantCpts.Flags.MappingName;

            // The existing flags are ORed with SetColor so every other bit in the column is kept,
            // and saving again leaves the bit set.
            CurrentCpt.DBRow.DSRow[flagsMappingName] = Convert.ToInt32(CurrentCpt.DBRow.DSRow[flagsMappingName]) | (int)DBItemRow.FlagFields.SetColor;
        }

        protected override bool IsDirty
        {
            get
            {
                // Compares packed ARGB values rather than Color objects, so a named color and an
                // unnamed color with equal channels are not dirty.
                return !((int)CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] == EditingControl.Color.ToArgb());
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            if (CurrentCpt == null)
            {
                return;
            }

            if (Value != null && Value.GetType() == typeof(System.Drawing.Color))
            {
                EditingControl.Color = ((System.Drawing.Color)Value);
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(ColorPickerEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(System.Drawing.Color);
            }
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
           
            // Clearing the formatted value keeps the base paint from drawing the color as text
            // beneath the swatch.
            formattedValue = null;

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            
            Rectangle paintArea = new Rectangle(cellBounds.Location, cellBounds.Size);
            paintArea.Height -= 2;

            // The swatch is 10 pixels wide and inset 3 pixels; for a 22 pixel tall cell, paintArea
            // is 20 high, so the swatch is 14 high.
            Rectangle colorPaintArea = new Rectangle(paintArea.X + 3, paintArea.Y + 3, 10, paintArea.Height - 6);

           
            using (SolidBrush cellBrush = new SolidBrush(Selected == true ? cellStyle.SelectionBackColor : cellStyle.BackColor))
            {
                graphics.FillRectangle(cellBrush, paintArea);
            }

            if (value != null && value.GetType() == typeof(System.Drawing.Color))
            {
                using (SolidBrush paintColorBrush = new SolidBrush((System.Drawing.Color)value))
                {
                    graphics.FillRectangle(paintColorBrush, colorPaintArea);
                }
            }

            // The outline is drawn even when no color is set, so an empty cell still shows an
            // empty box.
            graphics.DrawRectangle(Pens.LightGray, colorPaintArea);
        }
    }
}
