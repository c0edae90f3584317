using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Check box and spinner laid over a grid cell while an optional number is edited: Checked
	/// says whether there is a value, Value holds it. NotifyingKeyUpEvent hears each key released
	/// in either part.
	/// </summary>
	public class DGCheckBoxNumericUpDown : UserControl
	{
		public CheckBox chkCheckBox = new CheckBox();
		public NumericUpDown udNumericUpDown = new NumericUpDown();

		internal event PreProcessKeyHandler NotifyingKeyUpEvent;

		public DGCheckBoxNumericUpDown()
		{
			chkCheckBox.Dock = DockStyle.Left;
			chkCheckBox.Width = 16;
			udNumericUpDown.Dock = DockStyle.Fill;
			Controls.Add(udNumericUpDown);
			Controls.Add(chkCheckBox);
			chkCheckBox.KeyUp += Part_KeyUp;
			udNumericUpDown.KeyUp += Part_KeyUp;
		}

		public bool Checked
		{
			get { return chkCheckBox.Checked; }
			set { chkCheckBox.Checked = value; }
		}

		public decimal Value
		{
			get { return udNumericUpDown.Value; }
			set { udNumericUpDown.Value = value; }
		}

		private void Part_KeyUp(object sender, KeyEventArgs e)
		{
			if (DialogKey.Process(NotifyingKeyUpEvent, e.KeyCode) != null) e.Handled = true;
		}
	}
}
