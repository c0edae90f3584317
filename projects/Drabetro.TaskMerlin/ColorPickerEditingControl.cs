/*
 * Lets a grid cell edit a colour through a button whose background shows the current value. The
 * grid reads and writes the value as a Color through the formatted-value members. A click opens a
 * ColorDialog, and only a different colour sets Color, flags the change and tells the grid the
 * cell is dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Colour swatch hosted as a grid editing control: a click or Space opens the colour dialog,
	/// and the chosen Color is the formatted value.
	/// </summary>
	public class ColorPickerEditingControl : Button, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private bool valueChanged = false;
		private int rowIndex;
		private Color color = Color.Empty;

		public ColorPickerEditingControl()
		{
		}

		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				// The swatch is drawn opaque even when the stored colour has transparency; for
				// example, ARGB 0x80FF0000 shows as solid red. An empty colour shows the window
				// background.
				this.BackColor = value.IsEmpty ? SystemColors.Window : Color.FromArgb(255, value);
			}
		}

		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return this.Color; }
			set { if (value is Color) this.Color = (Color)value; }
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
			// Space and Enter stay with the button so it can act on them; other keys reach it only
			// when the grid does not want them.
			switch (key & Keys.KeyCode)
			{
				case Keys.Space:
				case Keys.Enter:
					return true;
				default:
					return !dataGridViewWantsInputKey;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.Color;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = this.Color;
				// Cancelling, or picking a colour with the same ARGB value, returns early and
				// leaves the cell clean.
				if (dialog.ShowDialog(this) != DialogResult.OK || dialog.Color.ToArgb() == this.Color.ToArgb()) return;
				this.Color = dialog.Color;
			}
			// Marks the cell dirty so the grid commits the new colour.
			this.valueChanged = true;
			if (this.dataGridView != null) this.dataGridView.NotifyCurrentCellDirty(true);
		}
	}
}
