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
		public Drabetro.Riverview.NonTextNumericUpDown udNumericUpDown = new Drabetro.Riverview.NonTextNumericUpDown();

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
			// Mono's spinner raises no KeyUp for its text box; .NET's text box raises none of its own.
			foreach (Control part in udNumericUpDown.Controls) part.KeyUp += Part_KeyUp;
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

		/// <summary>
		/// The keys stay with the check box and the spinner: Mono's grid took a previewed digit for
		/// the start of a new edit of the cell and committed the spinner before the digit reached it.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			return false;
		}

		private void Part_KeyUp(object sender, KeyEventArgs e)
		{
			if (DialogKey.Process(NotifyingKeyUpEvent, e.KeyCode) != null) e.Handled = true;
		}
	}
}
