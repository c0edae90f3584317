using System;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.DB;
using System.Drawing;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Column containing a color picker.
	/// </summary>
	public class ItemGridColumn_ColorPicker : ItemGridColumn {

		private bool _beingModified;

		internal DGColorPicker ColumnColorPicker = new DGColorPicker();

		internal ItemGridColumn_ColorPicker(ItemFieldCpt fieldCpt) : base(fieldCpt) {
			// Configure the Edit Control, and hook up events in construct method.
			ColumnColorPicker.Visible = false;
			ColumnColorPicker.Panel.BorderStyle = BorderStyle.FixedSingle;
			ColumnColorPicker.Panel.ForeColor = Color.DarkGray;
			ColumnColorPicker.ColorChanged += new System.EventHandler(ColumnColorPicker_ColorChanged);
			// Leaving the picker writes a pending colour before hiding it.
			ColumnColorPicker.Leave += new EventHandler( (s,e) => {
				if(_isEditing) {
					OnCellEdited(_rowNum);
					_isEditing = false;
					Invalidate();
				}
				ColumnColorPicker.Hide();
			} );
		}

		#region Events Managment

		/// <summary>
		/// Picking a colour commits at once: the grid ends the edit with _isEditing still true, so
		/// the colour is stored, then a new edit begins. _isEditing is set again because ending the
		/// edit clears it.
		/// </summary>
		private void ColumnColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			_isEditing = true;
			DataGrid.EndEdit(this, _rowNum, false);
			_isEditing = true;
			DataGrid.BeginEdit(this, DataGrid.CurrentRowIndex);
		}

		/// <summary>
		/// Hide the Edit Control if the column switches to Edit Mode.
		/// </summary>
		/// <param name="editMode"></param>
		override protected void OnColumnEditModeChanged(bool editMode) {
			base.OnColumnEditModeChanged (editMode);
			ColumnColorPicker.Visible = false;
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
				_isEditing = false;
				NotifyBeforeCellEdited (row); // Allows complimentary processing prior to modifying the row

				// Colour is stored as its 32-bit ARGB integer; Edit reads it back with
				// Color.FromArgb.
				row[this.FieldCpt.OriginFieldCpt.MappingName] = ColumnColorPicker.Panel.BackColor.ToArgb(); 
				// Bit 1 of the row's flags is set on every colour save and is never cleared here;
				// the flags value must convert to Int32.
				row[this.FieldCpt.Layer.InvariantCpts.Flags.MappingName] = Convert.ToInt32(row[this.FieldCpt.Layer.InvariantCpts.Flags.MappingName]) | (int)DBItemRow.FlagFields.SetColor;
				
				NotifyAfterCellEdited (row); // Allows customization following the modification of the row
				SelectRow();
			} catch( Exception ex ) {
				HandleException(ex, "Could not save changes to ColorPicker");
			}

		}

		/// <summary>
		/// Invoked when the EscapeKey has been pressed.
		/// </summary>
		/// <param name="rowNum"></param>
		protected override void Abort(int rowNum) {

			_isEditing = false;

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

				// Hides the Edit Control by setting it's bounds to empty.
				ColumnColorPicker.Bounds = Rectangle.Empty;

				if(!_isEditing) {
					SelectRow();
					Invalidate();
					return true;
				}

				_isEditing = false;

				try {
					OnCellEdited(rowNum);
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
		/// Invoked when the DataGridColumn has detected that in needs to go into edit mode. 
		/// </summary>
		/// <param name="source">Instance of the CurrencyManager from the DataGrid. This allows access to the CurrencyManager without having to reference the DataGrid.</param>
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

			// Nullable columns without a value are not edited
			if(Field.IsNullable) {
				DataRow row = this.GetDataGridRow(rowNum);
				if(row == null) return;
				if(row[FieldCpt.OriginFieldCpt.MappingName] == System.DBNull.Value) return;
			}

			base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			// The cast expects the cell to hold an int; non-nullable columns are not checked for
			// DBNull first.
			int val = (int)GetColumnValueAtRow(source, rowNum); // Gets the value from the DataSource.

			if (cellIsVisible) { // cell is visible 
				// Sets the position of the Edit Control.
				ColumnColorPicker.Bounds = new Rectangle(bounds.X, bounds.Y,
														 bounds.Width, bounds.Height);
				// Set the position of the panel no right against the left edge, and set a size
				ColumnColorPicker.Panel.Bounds = new Rectangle(3, 3, 11, bounds.Height-5);

				// Give the control a background color without a border
				ColumnColorPicker.BackColor = DataGridTableStyle.HeaderBackColor;
				ColumnColorPicker.Panel.BackColor = Color.FromArgb(val);

				TextBox.Visible = false;
				ColumnColorPicker.Visible = true;
				ColumnColorPicker.BringToFront();
				ColumnColorPicker.Focus();
			} else {
				// Not visible - hide the control.
				ColumnColorPicker.BackColor = DataGridTableStyle.HeaderBackColor;
				ColumnColorPicker.Panel.BackColor = Color.FromArgb(val);
				ColumnColorPicker.Visible = false;
				DataGrid.Focus();
			}

			// Select row
			SelectRow();

			if (ColumnColorPicker.Visible) {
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
			
			if (ColumnColorPicker.Parent != null) 
				ColumnColorPicker.Parent.Controls.Remove (ColumnColorPicker);

			if (val != null) 
				val.Controls.Add(ColumnColorPicker); 
		}

	}

}
