/*
 * Shows and edits a boolean field of the current document as a checkbox cell in a grid. When the
 * document loads, the cell reads its value from dpl.T4 under FieldCpt.dqn through a Qa wrapper,
 * and uses false when that wrapper has no Cpt. On save, the editing control's Checked state is
 * written back to the same slot. The Folder column is an exception: it only takes the new value
 * while CurrentCpt.M9 is zero. IsDirty compares the stored value with the control, and Paint draws
 * its own icon and caption in place of the base text.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.PropertiesTables;
using Drabetro.TaskMerlin.Documents;

namespace Drabetro.TaskMerlin
{
    internal class CheckBoxCell : DGV_DocumentCell
    {
        /// <summary>
        /// Cast with "as", so this is null whenever the hosted control is not a kw.
        /// </summary>
        protected kw EditingControl
        {
            get
            {
                return this._EditingControl as kw;
            }
        }

        internal CheckBoxCell(NL fieldCpt)
            : base(fieldCpt)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnCptLoaded()
        {
            base.OnCptLoaded();
            // The loaded value is read through a Qa built from CurrentCpt and FieldCpt, not from
            // CurrentCpt directly.
            Qa checkedCpt = new Qa(this.CurrentCpt, this.FieldCpt);
            if (checkedCpt.Cpt == null)
            {
                this.Value = false;
            }
            else
            {
                this.Value = checkedCpt.Cpt.dpl.T4[this.FieldCpt.dqn];
            }
        }

        /// <summary>
        /// For the Folder column, the value is written only when M9 is zero. When M9 is nonzero,
        /// unchecking shows a warning through Layer.YV and leaves the stored value as it is.
        /// Checking in that state writes nothing either.
        /// </summary>
        protected override void OnCptSave()
        {
            base.OnCptSave();
            if (this.FieldCpt.ID == Drabetro.TaskMerlin.Columns.DocumentColumn.Folder)
            {
                if (this.CurrentCpt.M9 == 0)
                {
                    this.CurrentCpt.dpl.T4[this.FieldCpt.dqn] = this.EditingControl.Checked;
                    return;
                }
                else if (!this.EditingControl.Checked)
                {
                    this.CurrentCpt.Layer.YV(this.CurrentCpt, "Folder column will remain checked because it contains child documents", Drabetro.TaskMerlin.Images.Index.mu.Warning);
                    return;
                }
            }
            else
            {
                this.CurrentCpt.dpl.T4[this.FieldCpt.dqn] = this.EditingControl.Checked;
            }
        }

        protected override bool IsDirty
        {
            get
            {
                // A DBNull or other non-bool stored value never matches the checkbox, so it counts
                // as dirty.
                return !object.Equals(this.CurrentCpt.dpl.T4[this.FieldCpt.dqn], this.EditingControl.Checked);
            }
        }

        /// <summary>
        /// The caption is "Is Owner" for the IsOwnerDocument column and FieldCpt.dqs for every
        /// other field.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            if (this.FieldCpt.ID == Drabetro.TaskMerlin.Columns.DocumentColumn.IsOwnerDocument)
            {
                this.EditingControl.Text = "Is Owner";
            }
            else
            {
                this.EditingControl.Text = this.FieldCpt.dqs;
            }
            // AutoSize is switched off first; otherwise the checkbox would resize itself and the
            // fixed 13-pixel height would not hold.
            this.EditingControl.AutoSize = false;
            this.EditingControl.Height = 13;

            // With no current document the caption is still set, but Checked keeps whatever state
            // the control already had.
            if (this.CurrentCpt == null)
            {
                return;
            }

            // Only a boxed bool changes Checked; a null or DBNull value leaves the control's
            // previous state.
            if (this.Value != null && this.Value.GetType() == typeof(bool))
            {
                this.EditingControl.Checked = (bool)this.Value;
            }
        }

        /// <summary>
        /// The grid uses EditType to create the hosted editing control, so this must stay in step
        /// with the cast in EditingControl.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(kw);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(bool);
            }
        }

        /// <summary>
        /// Clearing formattedValue makes the base paint only the background and borders, so the
        /// default text does not overlap the icon and caption drawn below.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            formattedValue = null;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // A null or non-bool value gets only the base painting, with no icon and no caption.
            if (value == null || value.GetType() != typeof(bool)) return;
            bool IsChecked = (bool)value;

            // Checked shows the field caption with Field.BooleanImageIndex; unchecked shows no
            // text and image index 0.
            string str = IsChecked ? this.FieldCpt.dqs : "";
            int imageIndex = IsChecked ? Field.BooleanImageIndex : 0;

            System.Drawing.Rectangle paintRect = cellBounds;
            paintRect.Height -= 2;

            // The text starts 19 pixels right of the cell edge, past the 16-pixel icon drawn at
            // X+1. For a cell at X=100, the icon covers 101 to 116 and the text begins at 119.
            int pointX = paintRect.X + 2;
            int pointY = paintRect.Y + 2;
            pointX += 17;

            // The selection fore color is used while the cell is selected, so the text stays
            // readable on the highlight. The brush is disposed after the single draw.
            using (System.Drawing.SolidBrush cellBrush = new System.Drawing.SolidBrush(this.Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
            {
                graphics.DrawString(str, cellStyle.Font, cellBrush, (float)pointX, (float)pointY);
            }

            graphics.DrawImage(DBLayers.Image(imageIndex), paintRect.X + 1, paintRect.Y, 16, 16);
        }

    }

}
