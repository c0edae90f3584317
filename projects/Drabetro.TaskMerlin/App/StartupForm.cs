using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The splash screen shown while TaskMerlin loads or closes: product, version, the license
	/// (or evaluation days left) and what is being done. One is open at a time.
	/// </summary>
	[DoNotObfuscate]
	internal class StartupForm : Form
	{
		private static StartupForm current;
		private AppOptions Options;
		private Label lblProduct = new Label();
		private Label lblInfo = new Label();
		private Label lblMessage = new Label();

		private StartupForm(AppOptions options)
		{
			Options = options;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.White;
			ClientSize = new Size(360, 110);
			lblProduct.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
			lblProduct.Text = Product.Name + " " + Product.DisplayVersion;
			AddLabel(lblProduct, 12);
			AddLabel(lblInfo, 50);
			AddLabel(lblMessage, 80);
		}

		private void AddLabel(Label label, int top)
		{
			label.Location = new Point(12, top);
			label.Size = new Size(336, 26);
			Controls.Add(label);
		}

		internal static void Open(AppOptions options, string msg)
		{
			Shut();
			current = new StartupForm(options);
			SetInfo();
			SetMessage(msg);
			current.Show();
			current.Refresh();
		}

		internal static void SetMessage(string msg)
		{
			if (current == null) return;
			current.lblMessage.Text = msg;
			current.lblMessage.Refresh();
		}

		/// <summary>
		/// Shows the license now in the license file.
		/// </summary>
		internal static void SetInfo()
		{
			if (current == null) return;
			Drabetro.ProductLib.TMReg reg = current.Options.TMReg;
			if (LicenseChecker.aki(reg))
				current.lblInfo.Text = EditionHelper.GetEvaluationStatus(EditionHelper.EditionFromRegistration(reg), reg);
			else
				current.lblInfo.Text = "Licensed to " + reg.Registration.Name + " " + reg.Registration.Organization;
		}

		internal static void Shut()
		{
			if (current == null) return;
			current.Close();
			current.Dispose();
			current = null;
		}
	}
}
