/*
 * Shows and edits a numeric item field in a grid cell, with a decimal value type. OnCptLoaded
 * copies the raw column value, which may be DBNull, into Value. InitializeEditingControl turns
 * that into a decimal for the editor, with null or DBNull becoming 0. OnCptSave writes the
 * editor's decimal back and then calls ItemTimeTracker.LinkProgressToTime. The Progress column
 * paints as a bar with a percentage label, and other columns paint the number followed by a
 * percent sign.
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
    public class NumericUpDownCell : DGV_ItemCell
    {
        protected NumericUpDownEditingControl EditingControl
        {
            get
            {
                return _EditingControl as NumericUpDownEditingControl;
            }
        }

        public NumericUpDownCell(ItemCptContext view, ItemFieldCpt fieldCpt)
            : base(view, fieldCpt)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnCptLoaded()
        {
            base.OnCptLoaded();
            if(CurrentCpt == null)
            {
                Value = 0;
            }
            else
            {
                ItemCellDetails cellDetails = new ItemCellDetails(CurrentCpt, FieldCpt);

                Value = cellDetails.Cpt.DBRow.DSRow[FieldCpt.MappingName];
            }
        }

        protected override void OnCptSave()
        {
            base.OnCptSave();

            // Written first, so LinkProgressToTime runs with the row already holding the edited
            // value.
            CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = EditingControl.Value;

            ItemTimeTracker timeTracker = new ItemTimeTracker(CurrentCpt, FieldCpt);

            timeTracker.LinkProgressToTime();
        }

        protected override bool IsDirty
        {
            get
            {
                object storedValue = CurrentCpt.DBRow.DSRow[FieldCpt.MappingName];
                // DBNull counts as 0, so an empty column with the editor at 0 is not dirty; a
                // stored 5 and an editor value of 5.0 are equal, since both are compared as
                // decimals.
                return (storedValue == DBNull.Value ? 0m : Convert.ToDecimal(storedValue)) != EditingControl.Value;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            if(CurrentCpt == null)
            {
                return;
            }

            // Value comes straight from the data row, so DBNull is handled as well as null; either
            // one seeds the editor with 0.
            if(Value != null && Value != DBNull.Value)
            {
                EditingControl.Value = Convert.ToDecimal(Value);
            }
            else
            {
                EditingControl.Value = 0;
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(NumericUpDownEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Decimal);
            }
        }

        private static Color ProgressBarColor = Color.FromArgb(163, 189, 242);

        protected override void Paint(System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, 
            int rowIndex, DataGridViewElementStates elementState, 
            object value, object formattedValue, string errorText, 
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Rectangle paintArea = cellBounds;

            if(FieldCpt.ID == ItemColumn.Progress)
            {
                // A null formatted value stops the base paint from drawing the number as text,
                // leaving the bar and label to this method.
                formattedValue = null;

                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);

                // DBNull counts as 0 percent; a fractional value is rounded to a whole number by
                // Convert.ToInt32.
                int percentage = value == DBNull.Value ? 0 : Convert.ToInt32(value);

                float progressAmount = 1.0f * percentage;
                progressAmount /= 100.0f;

                // The area moves down one pixel and loses one pixel of height; the bar is then
                // inset a further 2 pixels.
                paintArea.Y += 1;
                paintArea.Height -= 1;

                // At 0 percent or below nothing is drawn, not even the label.
                if(progressAmount > 0.0)
                {
                    using(SolidBrush progressBarBrush = new SolidBrush(ProgressBarColor))
                    {
                        // The width is the fraction of the cell width minus 4: at 50 percent in a
                        // 104 pixel cell, that is 0.5 * 104 - 4 = 48 pixels. It is not capped at
                        // 100 percent.
                        graphics.FillRectangle(progressBarBrush, paintArea.X + 2, paintArea.Y + 2,
                            Convert.ToInt32(progressAmount * paintArea.Width - 4), paintArea.Height - 4);
                    }

                    using(SolidBrush showProgressBrush = new SolidBrush((Selected == true 
                        ? cellStyle.SelectionForeColor : cellStyle.ForeColor)))
                    {
                        // The label uses the grid's font, while the other branch uses the cell
                        // style's font.
                        graphics.DrawString(percentage.ToString() + "%",
                            DataGridView.Font, showProgressBrush, paintArea.X + 6, paintArea.Y + 2);
                    }
                }

            } else
            {
                formattedValue = null;

                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);

                // Empty cells keep only what the base paint drew.
                if(value == null || value == DBNull.Value)
                {
                    return;
                }

                string percentageString = String.Empty;
                System.Object percentageObject = value;
                if(percentageObject != System.DBNull.Value)
                {
                    double percentage = Convert.ToDouble(percentageObject);
                
                    // Convert.ToString follows the current culture, so 12.5 shows as "12.5%" or
                    // "12,5%".
                    percentageString = Convert.ToString(percentage) + "%";
                }

                int stringPosX = paintArea.X + 2;
                int stringPosY = paintArea.Y + 2;

                using(SolidBrush percentageTextBrush = new SolidBrush((Selected == true ? cellStyle.SelectionForeColor : cellStyle.ForeColor)))
                {
                    graphics.DrawString(percentageString, cellStyle.Font, percentageTextBrush, stringPosX, stringPosY);
                }
            }
        }
    }
}
