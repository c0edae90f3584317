/*
 * Supplies a check-box column for a DataGridView and the CheckBox control the grid hosts while
 * such a cell is edited. The column's template is a CheckBoxCell built from the view context and
 * field it is given. The editing control hands its state to the grid as a bool from
 * GetEditingControlFormattedValue and as "True"/"False" text from EditingControlFormattedValue,
 * and accepts either form back. Each change of Checked marks the control as changed and tells the
 * grid the current cell is dirty, so the grid must be assigned before the check state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TM = Drabetro.TaskMerlin;
using Col = Drabetro.TaskMerlin.Columns;
using Utils = Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Column whose cell template starts as a CheckBoxCell; any later template must pass the type
    /// check in CellTemplate.
    /// </summary>
    class CheckBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// Each column gets its own CheckBoxCell template bound to the given view context and
        /// field.
        /// </summary>
        internal CheckBoxColumn(ItemCptContext view, ItemFieldCpt fieldCpt)
            : base(new CheckBoxCell(view, fieldCpt))
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Null goes to the base unchecked; any other value passes only if its type is
            // CheckBoxCell or one of its base types, otherwise InvalidCastException is thrown and
            // the template stays as it was.
            set
            {
                // Ensure that the cell used for the template is a CheckBoxCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(CheckBoxCell)))
                {
                    throw new InvalidCastException("Must be a CheckBox");
                }
                base.CellTemplate = value;
            }
        }
    }

    public class CheckBoxEditingControl : System.Windows.Forms.CheckBox, IDataGridViewEditingControl
    {
        // Implements the IDataGridViewEditingControl interface.

        private DataGridView dataGridView;
        /// <summary>
        /// Set by OnCheckedChanged; the grid reads and writes it through
        /// EditingControlValueChanged.
        /// </summary>
        private bool valueChanged = false;
        private int rowIndex;

        public CheckBoxEditingControl()
        {
        }

        // Implements the IDataGridViewEditingControl.EditingControlDataGridView property.
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue
        // property.
        public object EditingControlFormattedValue
        {
            get
            {
                // Yields "True" or "False" text, whereas GetEditingControlFormattedValue yields
                // the bool itself.
                return this.Checked.ToString();
            }
            set
            {
                // A bool or the string "True" or "False" (Mono's grid hands back the bool that
                // GetEditingControlFormattedValue gave when editing begins).
                this.Checked = Convert.ToBoolean(value);
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlRowIndex property.
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlValueChanged property.
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingPanelCursor property.
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        // Implements the
        // IDataGridViewEditingControl.RepositionEditingControlOnValueChange property.
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        // Implements the IDataGridViewEditingControl.ApplyCellStyleToEditingControl method.
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font follows the cell style; the style's colours and alignment are not
            // applied.
            this.Font = dataGridViewCellStyle.Font;
        }

        // Implements the IDataGridViewEditingControl.EditingControlWantsInputKey method.
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the CheckBox handle the key
            switch (key & Keys.KeyCode)
            {
                // Arrow, Home, End and page keys are kept by the check box so the grid does not
                // act on them; any other key goes to the control only when the grid does not claim
                // it.
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        // Implements the IDataGridViewEditingControl.GetEditingControlFormattedValue method.
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Checked;
        }

        // Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit method.
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }

        /// <summary>
        /// Marking the cell dirty lets the grid take the new value when the edit ends. This needs
        /// EditingControlDataGridView to be set first; a check change on a control the grid has not
        /// assigned throws NullReferenceException.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs eventargs)
        {
            this.valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnCheckedChanged(eventargs);
        }
    }

}
