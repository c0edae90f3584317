/*
 * Date/time grid cell that binds one field of the current item's data row to a date picker whose
 * check box marks whether a value is present. Loading copies the row value into the cell,
 * InitializeEditingControl maps it onto the picker, and saving writes the picker's value back, or
 * DBNull when the box is unchecked. IsDirty and ParseFormattedValue read the same check box state,
 * so an unchecked picker stands for a null field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Summary description for TaskMerlinDateTimePickerCell.
	/// </summary>
	internal class DateTimePickerCell : DGV_ItemCell
	{
		protected new TaskMerlinDateTimePickerEditingControl EditingControl {
			get { return _EditingControl as TaskMerlinDateTimePickerEditingControl; }
		}

		internal DateTimePickerCell(ItemCptContext view, ItemFieldCpt fieldCpt) : base(view, fieldCpt) {			
			this.Style.Format = DBLayers.LoginCpt.Settings.DateTimeFormat;
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		protected override void OnCptLoaded() {
			base.OnCptLoaded();
			if (CurrentCpt == null) {
				this.Value = DateTime.Now;		// Any arbitrary date to make it non-null?
				return;
			}
			this.Value = CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName];
		}

		protected override void OnCptSave() {		
			base.OnCptSave();

			if (EditingControl.Checked)
				CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName] = EditingControl.Value;
			else
				CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName] = DBNull.Value;
		}

		/// <summary>
		/// Compares the row field with the picker. A null field is dirty only if the picker is
		/// checked, and a set field is dirty if the picker is unchecked; otherwise the two dates
		/// are compared. For example, a stored date with an unchecked picker is dirty, since saving
		/// would write DBNull.
		/// </summary>
		protected override bool IsDirty {
			get {
				if (CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName] == DBNull.Value)
					return EditingControl.Checked;
				else if (EditingControl.Checked == false)
					return true;
				return (DateTime)CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName] != EditingControl.Value;
			}
		}

		public override void InitializeEditingControl(int rowIndex, 
			object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) { 
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			EditingControl.ShowCheckBox = false;
			EditingControl.ShowCheckBox = true;
			Utils.Time.SetPickerFormat(this.EditingControl, DBLayers.LoginCpt.Settings.DateTimeFormat);

			if (CurrentCpt == null) {
				return;
			}
			// A DateTime value checks the picker and shows that date. Anything else, such as
			// DBNull, leaves the picker unchecked with the current time as a placeholder value.
			if ((this.Value != null)&&(this.Value.GetType() == typeof(DateTime))
				&&(this.Value != DBNull.Value)) {
				EditingControl.Checked = true;
				EditingControl.Value = (DateTime)this.Value;
			} else {
				EditingControl.Value = DateTime.Now;
				EditingControl.Checked = false;
			}
		}

		public override Type EditType {
			get { return typeof(TaskMerlinDateTimePickerEditingControl); }
		}

		// Return a type that can support null, to properly report value on column save
		public override Type ValueType {
			get { return typeof(Object); }
		}

		protected override void Paint(System.Drawing.Graphics graphics, 
			System.Drawing.Rectangle clipBounds,
			System.Drawing.Rectangle cellBounds, int rowIndex, 
			DataGridViewElementStates elementState, object value,
			object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, 
			DataGridViewPaintParts paintParts) {
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
				formattedValue, errorText,cellStyle, advancedBorderStyle, paintParts);
		}

		/// <summary>
		/// An unchecked picker yields DBNull whatever text was formatted, so the cell value can be
		/// null; ValueType is Object for this reason.
		/// </summary>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,  TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter) {
			if ((EditingControl != null)&&(EditingControl.Checked == false))
				return DBNull.Value;
			else
				return formattedValue;			
		}
	}
}
