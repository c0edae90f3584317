/*
 * Hosts a date picker as a DataGridView cell editor. The grid supplies its grid and row, and reads
 * its value as a DateTime or, when the check box is cleared, as DBNull. Each date change marks the
 * grid's current cell dirty.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The date picker a DateTimePickerCell edits in; its check box tells a date from none.
	/// </summary>
	public class TaskMerlinDateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged;
		private int rowIndex;

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			// An unchecked picker gives DBNull.Value, so the cell stores no date rather than the
			// picker's leftover date.
			get { return Checked ? (object)Value : DBNull.Value; }
			set
			{
				// Any value that isn't a DateTime, such as DBNull, leaves the picker's date as it
				// was.
				if (value is DateTime)
				{
					Value = (DateTime)value;
				}
			}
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
			get { return Cursor; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
		}

		/// <summary>
		/// The picker keeps the keys that move within a date.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Masking with KeyCode drops Shift, Ctrl and Alt, so Shift+Left is kept like Left;
			// other keys go to the picker only when the grid doesn't want them.
			switch (key & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				case Keys.Home:
				case Keys.End:
				case Keys.Space:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		/// <summary>
		/// A changed date marks the cell dirty.
		/// </summary>
		protected override void OnValueChanged(EventArgs eventargs)
		{
			valueChanged = true;
			// Null until the grid assigns itself through EditingControlDataGridView.
			if (dataGridView != null)
			{
				dataGridView.NotifyCurrentCellDirty(true);
			}
			base.OnValueChanged(eventargs);
		}
	}
}
