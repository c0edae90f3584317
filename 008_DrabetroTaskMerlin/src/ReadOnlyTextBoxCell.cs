using System;
using System.Windows.Forms;
using DBLayers.Document;
using Drabetro.TaskMerlin.Columns;
using RI = DBLayers.Document.RI;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Summary description for TaskMerlinReadOnlyTextBoxCell.
	/// </summary>
	internal class ReadOnlyTextBoxCell : DGV_DocumentCell
	{
		protected TaskMerlinTextBoxEditingControl EditingControl {
			get { return _EditingControl as TaskMerlinTextBoxEditingControl; }
		}
 
		internal ReadOnlyTextBoxCell(DocumentField fieldCpt) : base(fieldCpt) {  }

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		/// <summary>
		/// With no source record the cell shows an empty string. Otherwise it shows the record's
		/// raw field value.
		/// </summary>
		protected override void OnCptLoaded() {
			base.OnCptLoaded();
			TaskMerlinFieldValueRetriever retriever = 
				new TaskMerlinFieldValueRetriever( CurrentCpt, this.FieldCpt);
			if (retriever.Cpt == null) {
				this.Value = string.Empty;
				return;
			}
			this.Value = retriever.Cpt.Prototype.FieldValues[this.FieldCpt.FieldName];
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
			get {	return typeof(TaskMerlinTextBoxEditingControl); }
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
			// For the total-time field, only the displayed text is replaced by the estimation
			// formatted with its time unit; the cell value is untouched. If either field is
			// DBNull, the base formatted value is painted.
			if ((CurrentCpt != null)&&(this.FieldCpt.ID == DocumentColumn.TotalTime)) {
				string estimationColumnName = RI.Columns.Estimation.ColumnName;
				string effortUnitTypeColumnName = RI.TimeUnits.TimeRemainingUnitsColumn.ColumnName;
				string formattedTime = string.Empty;
				object val1 = CurrentCpt.Prototype.FieldValues[estimationColumnName];
				object val2 = CurrentCpt.Prototype.FieldValues[effortUnitTypeColumnName];
				if ((val1 != DBNull.Value)&&(val2 != DBNull.Value)) {
					// Convert throws if either stored field is not numeric.
					formattedTime = Utils.Time.Format((double?)Convert.ToDouble(val1), (int?)Convert.ToInt32(val2));
					formattedValue = formattedTime;
				}
			}
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, 
				elementState, value, 
				formattedValue,errorText, cellStyle, advancedBorderStyle, paintParts);
		} 
	}
}
