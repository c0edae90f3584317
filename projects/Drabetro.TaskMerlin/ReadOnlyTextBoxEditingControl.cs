/*
 * A read-only TextBox that meets the DataGridView editing-control contract, so a grid cell can
 * host it. The grid reference, row index and value-changed flag are stored exactly as the grid
 * sets them, and the formatted value is the box's text. Navigation keys stay with the control;
 * other keys go to the grid whenever the grid wants them.
 */
using System.Windows.Forms;
using System.Drawing;


namespace Drabetro.TaskMerlin
	{
	public class ReadOnlyTextBoxEditingControl : TextBox, IDataGridViewEditingControl
		{
		private DataGridView DataGridView;
		private bool valueChanged;
		private int RowIndex;

		public ReadOnlyTextBoxEditingControl()
			{
			this.ReadOnly = true;
			}

		public DataGridView EditingControlDataGridView
			{
			get
				{
				return this.DataGridView;
				}
			set
				{
				this.DataGridView = value;
				}
			}
		public object EditingControlFormattedValue
			{
			get
				{
				return this.Text;
				}
			set
				{
				// The value is cast to string, so a value of any other type throws
				// InvalidCastException.
				this.Text = (string)value;
				}
			}
		public int EditingControlRowIndex
			{
			get
				{
				return RowIndex;
				}
			set
				{
				RowIndex = value;
				}
			}
		public bool EditingControlValueChanged
			{
			get
				{
				return this.valueChanged;
				}
			set
				{
				this.valueChanged = value;
				}
			}
		public Cursor EditingPanelCursor
			{
			get
				{
				return this.Cursor;
				}
			}
		public bool RepositionEditingControlOnValueChange
			{
			get
				{
				return false;
				}
			}
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
			{
			this.Font = dataGridViewCellStyle.Font;
			}
		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
			{
			// Masking with KeyCode drops Shift, Ctrl and Alt, so Shift+Left, for example, is still
			// kept by the control.
			switch (key & Keys.KeyCode)
				{
				case Keys.Prior:
				case Keys.Next:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					// Other keys go to the control only when the grid does not claim them.
					return !dataGridViewWantsInputKey;
				}
			}
		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
			{
			return this.Text;
			}
		public void PrepareEditingControlForEdit(bool selectAll)
			{
			}
		}
	}
