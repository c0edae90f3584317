using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Column containing a date/time picker with a checkbox.
	/// </summary>
	public class ItemGridColumn_DateTimePicker : ItemGridColumn {

		/// <summary>
		/// Set when Escape is released in the picker; while set, OnCellEdited writes nothing. Only
		/// Abort and Commit clear it.
		/// </summary>
		private bool EscapeFlag = false;

		private bool _beingModified;

		internal DGDateTimePicker dateTimeEditor = new DGDateTimePicker();
		
		internal ItemGridColumn_DateTimePicker(ItemFieldCpt fieldCpt) : base(fieldCpt) {
			// Configure the Edit Control, and hook up events in construct method.
			dateTimeEditor.Visible = false;
			dateTimeEditor.ShowCheckBox = true;
			dateTimeEditor.NotifyingKeyUpEvent += new PreProcessKeyHandler(ControlKeyUp);
			dateTimeEditor.Leave += new EventHandler(ControlLeave);
			// Custom format is set here; Edit sets the actual format for the user's date/time
			// setting each time.
			dateTimeEditor.Format = DateTimePickerFormat.Custom;
		}

		#region Events Managment

		/// <summary>
		/// Return ends the edit and at once begins a new one on the current row with _isEditing
		/// set, so the pending value is stored. Returns true only for Return.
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

		private void ControlLeave(object sender,EventArgs e) {
			if(_isEditing) {
				OnCellEdited(_rowNum);
				_isEditing = false;
				Invalidate();
			}
			dateTimeEditor.Hide();
		}

		/// <summary>
		/// Hide the Edit Control if the column switches to Edit Mode.
		/// </summary>
		/// <param name="editMode"></param>
		override protected void OnColumnEditModeChanged(bool editMode) {
			base.OnColumnEditModeChanged (editMode);
			dateTimeEditor.Visible = false;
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
				NotifyBeforeCellEdited (row);

			
				// Checks to see whether or not the check box is checked.
				// If it is, gets the Date from the DateTimePicker.
				// If not, sets the Date to null.
				if(dateTimeEditor.Checked) {
					row[this.FieldCpt.OriginFieldCpt.MappingName] = dateTimeEditor.Value;
				} else {
					row[this.FieldCpt.OriginFieldCpt.MappingName] = System.DBNull.Value;
				}
				// For the completed-date field the item record also keeps the completion date and
				// the folder the item was in when completed; unchecking resets them to
				// Time.MaxDate and -1.
				if(FieldCpt.OriginFieldCpt.ID == ItemColumn.DateCompleted) {
					ItemCpt cpt = Database.Tables.Item.Cpt(row);
					if(cpt != null) {
						if(dateTimeEditor.Checked) {
							cpt.DBRow.Data.Item.DateCompleted = dateTimeEditor.Value;
							cpt.DBRow.Data.Item.CompletedFolderID = cpt.DBRow.ParentID;
						} else {
							cpt.DBRow.Data.Item.DateCompleted = Time.MaxDate;
							cpt.DBRow.Data.Item.CompletedFolderID = -1;
						}
						// The item record is written straight away, separately from the grid row.
						cpt.DBRow.Data.Write();
					}
				}
				
				NotifyAfterCellEdited (row); // Allows customization following the modification of the row
				SelectRow();
			} catch(Exception ex) {
				HandleException(ex, "Could not save changes to DateTimePicker");
			}
		}

		/// <summary>
		/// Invoked when the EscapeKey has been pressed.
		/// </summary>
		/// <param name="rowNum"></param>
		protected override void Abort(int rowNum) {

			_isEditing = false;

			// Only the value handler is removed; checkbox changes are not watched by this column.
			dateTimeEditor.ValueChanged -= new System.EventHandler(DGDateTimePicker_ValueChanged);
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
			if(_beingModified)
				return base.Commit(dataSource, rowNum);

			try{
				_beingModified = true;

				if(!InEditMode) { // if the column is not set to be read-write.
					return base.Commit (dataSource, rowNum);
				}

				// Hides the Edit Control by setting it's
				// bounds to empty.
				dateTimeEditor.Bounds = Rectangle.Empty;
				dateTimeEditor.ValueChanged -= new System.EventHandler(DGDateTimePicker_ValueChanged);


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

			base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			bool trueChecked = true;
			System.Data.DataRow dataGridRow = GetDataGridRow(rowNum);
			// Without a data row there is nothing to edit, and the picker is left hidden.
			if(dataGridRow == null) return;
			
			object val = dataGridRow[this.FieldCpt.OriginFieldCpt.MappingName];
			// Gets the value from the DataSource.
			if(val == System.DBNull.Value) {
				trueChecked=false;
				// An empty cell opens on the field's default instant with the checkbox cleared.
				val = Time.GetInstant(FieldCpt.DBRow.Data.TMField.DateDefault);
			} 

			if (cellIsVisible) { // cell is visible 
				// Sets the position of the Edit Control.
				dateTimeEditor.Bounds = new Rectangle(bounds.X, bounds.Y,
													bounds.Width, bounds.Height);
				dateTimeEditor.Value = (DateTime)val;
				// Checked is set false and then to the real value so the picker always sees a
				// change of state, including when trueChecked is true.
				dateTimeEditor.Checked = false;
				dateTimeEditor.Checked = trueChecked;
				dateTimeEditor.Format = System.Windows.Forms.DateTimePickerFormat.Time;
				Time.SetPickerFormat(dateTimeEditor, DBLayers.LoginCpt.Settings.DateTimeFormat);
				TextBox.Visible = false;
				dateTimeEditor.Visible = true;
				// Setting Checked true and then back after the format change reapplies the
				// checkbox state the same way.
				dateTimeEditor.Checked = true;
				dateTimeEditor.Checked = trueChecked;
				dateTimeEditor.BringToFront();
				dateTimeEditor.Focus();
				// The handler is attached after loading so that setting the value is not taken as
				// an edit.
				dateTimeEditor.ValueChanged += new System.EventHandler(DGDateTimePicker_ValueChanged);
			} else {
				dateTimeEditor.Value = (DateTime)val;
				dateTimeEditor.Checked = trueChecked;
				dateTimeEditor.Visible = false;
				DataGrid.Focus();
			}

			if (dateTimeEditor.Visible) {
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
			
			if (dateTimeEditor.Parent != null) 
				dateTimeEditor.Parent.Controls.Remove (dateTimeEditor);

			if (val != null) 
				val.Controls.Add(dateTimeEditor); 
		}

		private void DGDateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Notify the ColumnStyle a value has been changed.
			_isEditing = true;
			ColumnStartedEditing(dateTimeEditor);
		}
	}
}
