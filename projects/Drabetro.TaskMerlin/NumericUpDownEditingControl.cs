using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Numeric spinner hosted as a grid editing control; its formatted value is the decimal Value.
	/// </summary>
	public class NumericUpDownEditingControl : NumericUpDownEx, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged = false;
		private int rowIndex;

		public NumericUpDownEditingControl()
		{
		}

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return this.Value; }
			set { this.Value = Convert.ToDecimal(value); }
		}

		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
		}

		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// The spinner keeps the keys that change or edit its value.
			switch (key & Keys.KeyCode)
			{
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

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.Value;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
			// Mono's grid leaves the focus to the editing control (its own text box takes it here);
			// a spinner never focused is never left, and leaving it is what saves the cell.
			Focus();
			if (selectAll) Select(0, Text.Length);
		}

		/// <summary>
		/// Marks the cell dirty so the grid commits the new value.
		/// </summary>
		protected override void OnValueChanged(EventArgs eventargs)
		{
			this.valueChanged = true;
			if (this.dataGridView != null) this.dataGridView.NotifyCurrentCellDirty(true);
			base.OnValueChanged(eventargs);
		}
	}
}
