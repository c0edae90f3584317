/*
 * A fixed-size dialog with three labelled text boxes for name, organization and license key, plus
 * OK and Cancel. Cancel closes through its DialogResult. OK has none, so the form stays open until
 * LicenseDialogs.Handler.SubmitLicenseAndClose, which is given all three boxes, handles the entry.
 * On Load the same handler shows the form and puts the focus in the name box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Entry of name, organization and license key (RForm "Enter License Key"). The key is
	/// checked and saved by LicenseDialogs; the form closes with OK only when it was accepted.
	/// </summary>
	[DoNotObfuscate]
	internal class LicenseKeyForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// Kept only to be passed on to the submit handler when OK is clicked.
		/// </summary>
		private AppOptions AppOptions;
		private TextBox txtName = new TextBox();
		private TextBox txtOrganization = new TextBox();
		private TextBox txtLicense = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		internal LicenseKeyForm(AppOptions appOptions)
		{
			AppOptions = appOptions;
			Text = "Enter " + Product.Name + " License Key";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(420, 150);
			AddRow(0, "&Name:", txtName);
			AddRow(1, "&Organization:", txtOrganization);
			AddRow(2, "&License Key:", txtLicense);
			btnOK.Text = "OK";
			btnOK.Location = new Point(250, 112);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(334, 112);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			// Enter runs btnOK_Click, not a plain close, because btnOK has no DialogResult; Escape
			// acts as Cancel.
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Load += new EventHandler(LicenseKeyForm_Load);
		}

		/// <summary>
		/// Rows are 30 pixels apart: row 2 puts its label at y 75 and its box at y 72. The box sits
		/// 3 pixels higher so its text lines up with the label, and the buttons at y 112 fall below
		/// the last row.
		/// </summary>
		private void AddRow(int row, string caption, TextBox textBox)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, 15 + row * 30);
			label.AutoSize = true;
			textBox.Location = new Point(110, 12 + row * 30);
			textBox.Width = 298;
			Controls.Add(label);
			Controls.Add(textBox);
		}

		private void LicenseKeyForm_Load(object sender, EventArgs e)
		{
			LicenseDialogs.Handler.ShowFormAndFocus(this, txtName);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			LicenseDialogs.Handler.SubmitLicenseAndClose(AppOptions, this, txtName, txtOrganization, txtLicense);
		}
	}
}
