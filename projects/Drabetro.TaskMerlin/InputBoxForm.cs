/*
 * A modal one-line prompt built in code. The static Show builds the form, shows it centred on its
 * parent and disposes it, returning the text on OK and null on Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A small prompt: one line of text under a caption, with OK and Cancel.
	/// </summary>
	internal class InputBoxForm : KryptonForm
	{
		private Label lblPrompt;
		private TextBox txtValue;
		private Button btnOK;
		private Button btnCancel;

		private InputBoxForm(string prompt, string title, string value)
		{
			lblPrompt = new Label();
			lblPrompt.AutoSize = true;
			lblPrompt.Location = new Point(12, 12);
			lblPrompt.Text = prompt;
			txtValue = new TextBox();
			txtValue.Location = new Point(12, 36);
			// A width of 316 leaves 12 pixels on each side in the 340-wide client area.
			txtValue.Width = 316;
			txtValue.Text = value;
			btnOK = new Button();
			btnOK.Location = new Point(172, 68);
			btnOK.Text = "OK";
			// Each button's DialogResult closes the modal form with that result without a click
			// handler; AcceptButton and CancelButton below also map Enter and Escape to the
			// buttons.
			btnOK.DialogResult = DialogResult.OK;
			btnCancel = new Button();
			btnCancel.Location = new Point(253, 68);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(340, 103);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = title;
		}

		/// <summary>
		/// The text entered, or null when the prompt was cancelled.
		/// </summary>
		internal static string Show(string prompt, string title, string value)
		{
			using (InputBoxForm form = new InputBoxForm(prompt, title, value))
			{
				// The text is read here, before the using block disposes the form.
				return form.ShowDialog() == DialogResult.OK ? form.txtValue.Text : null;
			}
		}
	}
}
