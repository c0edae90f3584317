using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Summary description for TaskMerlinReadOnlyTextBoxCell.
	/// </summary>
	internal class ReadOnlyTextBoxCell : DGV_ItemCell
	{
		protected new ReadOnlyTextBoxEditingControl EditingControl {
			get { return _EditingControl as ReadOnlyTextBoxEditingControl; }
		}
 
		internal ReadOnlyTextBoxCell(ItemCptContext view, ItemFieldCpt fieldCpt) : base(view, fieldCpt) {  }

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		/// <summary>
		/// With no item the cell shows an empty string. Otherwise it shows the item's raw field
		/// value.
		/// </summary>
		protected override void OnCptLoaded() {
			base.OnCptLoaded();
			this.Value = (CurrentCpt == null) ? string.Empty : Convert.ToString(CurrentCpt.DBRow.DSRow[this.FieldCpt.MappingName]);
		}

		protected override void OnCptSave() {		
			base.OnCptSave();
		}

		/// <summary>
		/// Always false, so this cell never reports a change to save.
		/// </summary>
		protected override bool IsDirty {
			get { return false; }
		}

		public override void InitializeEditingControl(int rowIndex, 
			object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			if (CurrentCpt == null) {
				return;
			}
			// Only string values are copied to the editor. Any other value leaves the text as the
			// base set it.
			if ((this.Value != null)&&(this.Value.GetType() == typeof(string))) {
				EditingControl.Text = (string)this.Value;
			}
		}

		public override Type EditType {
			get {	return typeof(ReadOnlyTextBoxEditingControl); }
		}

		public override Type ValueType {
			get {	return typeof(string); }
		}

		protected override void Paint(System.Drawing.Graphics graphics, 
			System.Drawing.Rectangle clipBounds,
			System.Drawing.Rectangle cellBounds, 
			int rowIndex, 
			DataGridViewElementStates elementState, 
			object value,
			object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, 
			DataGridViewPaintParts paintParts) { 
			// For the total-time field, only the displayed text is replaced by the total formatted
			// with its time unit; the cell value is untouched.
			if ((CurrentCpt != null)&&(this.FieldCpt.ID == ItemColumn.TotalTime)) {
				double? total = CurrentCpt.DBRow.TotalTime;
				int? units = CurrentCpt.DBRow.TotalTimeUnits;
				if ((total != null)&&(units != null)) {
					formattedValue = Utils.Time.FormatDuration(total, units);
				}
			}
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, 
				elementState, value, 
				formattedValue,errorText, cellStyle, advancedBorderStyle, paintParts);
		} 
	}
}
