using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Column containing a checkbox and a spinner for numeric values.
	/// </summary>
	public class ItemGridColumn_CheckBoxNumericUpDown : ItemGridColumn {

		/// <summary>
		/// Set when Escape is released in the editor; while set, OnCellEdited writes nothing. Only
		/// Abort and Commit clear it.
		/// </summary>
		private bool EscapeFlag = false;

		/// <summary>
		/// Guards Commit against re-entry: a nested Commit during this one goes straight to the
		/// base class.
		/// </summary>
		private bool _beingModified;

		internal DGCheckBoxNumericUpDown numericUpDownEditor = new Drabetro.TaskMerlin.DGCheckBoxNumericUpDown();

		internal ItemGridColumn_CheckBoxNumericUpDown(ItemFieldCpt fieldCpt) : base(fieldCpt) {
			// Configure the Edit Control, and hook up events in construct method.
			numericUpDownEditor.Visible = false;
			// The editor reports key releases through this handler, so Return and Escape are seen
			// before the grid handles them.
			numericUpDownEditor.NotifyingKeyUpEvent += new PreProcessKeyHandler(ControlKeyUp);
			numericUpDownEditor.Leave += new EventHandler(ControlLeave);
		}

		#region Events Managment

		/// <summary>
		/// Return ends the edit and at once begins a new one on the current row with _isEditing
		/// set, so the pending value reaches the data source. Returns true only for Return,
		/// together with eventWasHandled.
		/// </summary>
		private bool ControlKeyUp(Keys k, ref bool eventWasHandled) {
			bool result = false;

			switch (k) {
				case Keys.Return:
					DataGrid.EndEdit(this, _rowNum, false);
					DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex); // Signals the CheckBox column that a cell has been edited.
					_isEditing = true;
					eventWasHandled = true;
					result = true;
					break;
				case Keys.Escape:
					EscapeFlag = true; // Tells the OnCellEdit method that this edit has canceled and no update is required
					break;
			}
			return result;
		}

		/// <summary>
		/// Leaving the editor writes a pending edit to the row before hiding it, so a change is
		/// kept even if the grid never calls Commit.
		/// </summary>
		private void ControlLeave(object sender,EventArgs e) {
			if(_isEditing) {
				OnCellEdited(_rowNum);
				_isEditing = false;
				Invalidate();
			}
			numericUpDownEditor.Hide();
		}

		/// <summary>
		/// Hide the Edit Control if the column switches to Edit Mode.
		/// </summary>
		/// <param name="editMode"></param>
		override protected void OnColumnEditModeChanged(bool editMode) {
			base.OnColumnEditModeChanged (editMode);
			numericUpDownEditor.Visible = false;
		}

		/// <summary>
		/// The event to notify after the cell has been edited. 
		/// Updates the datasource and fires the change event.
		/// It is protected because derived classes may want to 
		/// call this function internally.
		/// </summary>
		/// <param name="rowNum">The row the cell was edited.</param>
		protected void OnCellEdited(int rowNum) {
			DSDatabase.ItemRow row = (DSDatabase.ItemRow)GetDataGridRow(rowNum);
			OnCellEdited(row);
		}

		protected override void OnCellEdited(DSDatabase.ItemRow row)
		{
			try {
				if(EscapeFlag) return;

				_isEditing = false;
				NotifyBeforeCellEdited (row); // Allows complimentary processing prior to modifying the row

				if(numericUpDownEditor.Checked) {
					// The spinner holds a decimal; the row column stores a double, so the value is
					// converted on write.
					row[this.FieldCpt.OriginFieldCpt.MappingName] = (double)numericUpDownEditor.Value;
					// A value is given a units setting of 4 only when none is stored; an existing
					// units value is never overwritten.
					if(row[this.FieldCpt.UnitsFieldCpt.MappingName] == System.DBNull.Value) {
						row[this.FieldCpt.UnitsFieldCpt.MappingName] = 4;
					}
				} else {
					// Unchecking the box clears the value but leaves the units column as it is.
					row[this.FieldCpt.OriginFieldCpt.MappingName] = System.DBNull.Value;
				}

				NotifyAfterCellEdited (row); // Allows customization following the modification of the row
				SelectRow();

			} catch(Exception ex) {
				HandleException(ex, "Could not save changes to NumericUpDown");
			}
		}

		/// <summary>
		/// Invoked when the EscapeKey has been pressed.
		/// </summary>
		/// <param name="rowNum"></param>
		protected override void Abort(int rowNum) {

			_isEditing = false;

			// Removing the handlers stops programmatic value changes from marking the column as
			// edited again before the next Edit adds them back.
			numericUpDownEditor.udNumericUpDown.ValueChanged -= new System.EventHandler(DGCheckBoxNumericUpDown_ValueChanged);
			numericUpDownEditor.chkCheckBox.CheckedChanged -= new EventHandler(checkbox_CheckedChanged);
			EscapeFlag = false;

			SelectRow();
			Invalidate();
		}

		/// <summary>
		/// Invoked when the focus is lost. If edit value has changed, 
		/// commit the changes before parent's commit.
		/// </summary>
		/// <param name="rowNum"></param>
		protected override bool Commit(CurrencyManager dataSource,int rowNum)
		{
			// Base commit code can call back into Commit; the flag sends that nested call to the
			// base class only.
			if(_beingModified)
				return base.Commit(dataSource, rowNum);

			try{
				_beingModified = true;
			
				if(!InEditMode) { // if the column is not set to be read-write.
					return base.Commit (dataSource, rowNum);
				}

				// Hides the Edit Control by setting it's
				// bounds to empty.
				numericUpDownEditor.Bounds = Rectangle.Empty;
				numericUpDownEditor.udNumericUpDown.ValueChanged -= new System.EventHandler(DGCheckBoxNumericUpDown_ValueChanged);
				numericUpDownEditor.chkCheckBox.CheckedChanged -= new EventHandler(checkbox_CheckedChanged);

				// Nothing was changed since Edit, so the row is left untouched and the commit
				// succeeds.
				if(!_isEditing) {
					EscapeFlag = false;
					SelectRow();
					Invalidate();
					return true;
				}

				_isEditing = false;

				try {
					OnCellEdited(rowNum);
					EscapeFlag = false;
				} catch {
					// A failed save rolls the column back to the not-editing state and reports
					// failure to the grid.
					Abort(rowNum);
					return false;
				}

				Invalidate();
				return true;
			}
			finally {
				_beingModified = false;
			}
		}

		#endregion Events Managment

		/// <summary>
		/// Invoked when the DataGridColumn has detected that in needs
		/// to go into edit mode. 
		/// </summary>
		/// <param name="source">Instance of the CurrencyManager from the DataGrid.
		/// This allows access to the CurrencyManager without having to reference 
		/// the DataGrid.</param>
		/// <param name="rowNum">The rowNum to position the Edit Control.</param>
		/// <param name="bounds">Instance of Rectangle class.</param>
		/// <param name="readOnly">Indicates whether column can allow edits</param>
		/// <param name="instantText">The text to position in the Edit Control.</param>
		/// <param name="cellIsVisible">Indicates whether the entire cell is visible.</param>
		protected override void Edit (System.Windows.Forms.CurrencyManager source,
									  int rowNum,
									  System.Drawing.Rectangle bounds,
									  bool readOnly,
									  string instantText,
									  bool cellIsVisible) {
			if(!InEditMode) { // if the column is not set to allow editing its not filtered and read-write.
				return;
			}

			if (SuppressEdit)
				return;

			if(IsSystemRow(rowNum)) {
				return;
			}

			SelectRow();


			// The base class receives an empty string rather than null for instantText.
			base.Edit (source, rowNum, bounds, readOnly, instantText==null? string.Empty: instantText, cellIsVisible);

			bool trueChecked = true;
			
			// Gets the value from the DataSource.
			object val = GetColumnValueAtRow(source, rowNum);
			// A null value shows as 0 with the checkbox cleared; Checked is what decides whether a
			// value is written back.
			if(val == System.DBNull.Value) {
				trueChecked=false;
				val = 0;
			} 

			if (cellIsVisible) { // cell is visible 
				// Time-type fields allow 0 to 1,000,000; value fields allow -100,000,000 to
				// 100,000,000. Other fields keep whatever range the spinner last had.
				if(FieldCpt.ID == Columns.ItemColumn.TimeEstimated || FieldCpt.ID == Columns.ItemColumn.TimeSpent || FieldCpt.ID == Columns.ItemColumn.TimeRemaining) {
					numericUpDownEditor.udNumericUpDown.Minimum = 0;
					numericUpDownEditor.udNumericUpDown.Maximum = 1000000;
					numericUpDownEditor.udNumericUpDown.DecimalPlaces = DBLayers.DBSettings.Fields.TimeDecimalPlaces;
					numericUpDownEditor.udNumericUpDown.Increment = (Decimal)DBLayers.DBSettings.Fields.TimeIncrement;
				} else if(Field.IsValue) {
					numericUpDownEditor.udNumericUpDown.Minimum = - 100000000;
					numericUpDownEditor.udNumericUpDown.Maximum = 100000000;
					numericUpDownEditor.udNumericUpDown.DecimalPlaces = DBLayers.DBSettings.Fields.ValueDecimalPlaces;
					numericUpDownEditor.udNumericUpDown.Increment = (Decimal)DBLayers.DBSettings.Fields.ValueIncrement;
				}

				numericUpDownEditor.Bounds = new Rectangle(bounds.X, bounds.Y,
															   bounds.Width, bounds.Height);
				// Range and decimal places are set before this assignment, so the new limits apply
				// to the value.
				numericUpDownEditor.Value = Convert.ToDecimal(val);
				numericUpDownEditor.Value = Convert.ToDecimal(val);
				numericUpDownEditor.Checked = trueChecked;
				TextBox.Visible = false;
				numericUpDownEditor.Visible = true;
				numericUpDownEditor.BringToFront();
				numericUpDownEditor.Focus();
				// Handlers are attached only after the value and checkbox are loaded, so loading
				// does not count as an edit; and once only, as Edit runs more than once per cell:
				// a second pair outlived Commit's detach and stored the cell again on another row.
				numericUpDownEditor.udNumericUpDown.ValueChanged -= new System.EventHandler(DGCheckBoxNumericUpDown_ValueChanged);
				numericUpDownEditor.chkCheckBox.CheckedChanged -= new EventHandler(checkbox_CheckedChanged);
				numericUpDownEditor.udNumericUpDown.ValueChanged += new System.EventHandler(DGCheckBoxNumericUpDown_ValueChanged);
				numericUpDownEditor.chkCheckBox.CheckedChanged += new EventHandler(checkbox_CheckedChanged);

			} else {
				numericUpDownEditor.Value = Convert.ToDecimal(val);
				numericUpDownEditor.Checked = trueChecked;
				numericUpDownEditor.Visible = false;
				DataGrid.Focus();
			}

			if (numericUpDownEditor.Visible) {
				DataGridTableStyle.DataGrid.Invalidate(bounds);
}
		}

		/// <summary>
		/// Set the DataGrid in the Edit Control.
		/// </summary>
		/// <param name="val">Instance of DataGrid class.</param>
		protected override void SetDataGridInColumn (DataGrid val)
		{
			base.SetDataGridInColumn (val);
			
			// The editor moves to the new grid's control collection and is removed from any
			// earlier parent, so it has only one owner.
			if (numericUpDownEditor.Parent != null) 
				numericUpDownEditor.Parent.Controls.Remove (numericUpDownEditor);

			if (val != null) 
				val.Controls.Add(numericUpDownEditor); 
		}

		/// <summary>
		/// Any user change to the spinner marks the cell edited and tells the grid that editing has
		/// started.
		/// </summary>
		private void DGCheckBoxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Notify the ColumnStyle a value has been changed.
			_isEditing = true;
			ColumnStartedEditing(numericUpDownEditor);
		}

		private void checkbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Notify the ColumnStyle a value has been changed.
			_isEditing = true;
			ColumnStartedEditing(numericUpDownEditor);
		}
	}
}
