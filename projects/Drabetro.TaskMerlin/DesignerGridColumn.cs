/*
 * Grid column helpers that write an edited value into the bound row and accept that row's changes
 * straight away. Escape sets EscapeFlag, which drops the next OnCellEdited value once. Return ends
 * the edit, accepts the row and starts editing the current row again.
 */
using System.Windows.Forms;
using System.Data;

namespace Drabetro.TaskMerlin
{
	public class DesignerGridColumn : DataGridColumnEx {
        protected ComboValueChanged _valueChanging;
        protected CurrencyManager _source;
        protected int _rowNum;
        protected bool _isEditing;

        public DesignerGridColumn(ItemFieldCpt fieldCpt, ComboValueChanged valueChanging) : base(fieldCpt) {
            _valueChanging = valueChanging;
        }

        /// <summary>
        /// Only Return marks the key handled and returns true; Escape just sets EscapeFlag and
        /// leaves handled as it was.
        /// </summary>
        protected bool ColumnControl_OnProcessDialogKey(Keys keyData, ref bool handled) {
            bool processed = false;
            switch (keyData) {
                case Keys.Escape:
                    EscapeFlag = true;
                    break;
                case Keys.Return:
                    DataGrid.EndEdit(this, _rowNum, false);
                    ModifyRow();
                    _isEditing = true;
                    DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex);
                    handled = true;
                    processed = true;
                    break;
            }
            return processed;
        }

        protected bool EscapeFlag = false;
        /// <summary>
        /// AcceptChanges marks the row Unchanged, so its edits no longer count as pending changes;
        /// a missing row is skipped.
        /// </summary>
        private void ModifyRow() {
            DataRow dr = GetDataGridRow(_rowNum);
            if (dr != null)
                dr.AcceptChanges();
        }
        protected void OnCellEdited(CurrencyManager dataSource, int rowNum, object val) {
            if (!EscapeFlag) {
                SetColumnValueAtRow(dataSource, rowNum, val);
                ModifyRow();
            }
            // Always cleared here, so one Escape discards at most one edit.
            EscapeFlag = false;

        }
    }

}
