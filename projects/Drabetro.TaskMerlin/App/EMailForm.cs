/*
 * Builds the e-mail dialog in code and sends through Cpts.Item.EMail. The constructor fills the
 * fields once from the item and the database's e-mail settings. Send checks the To address and
 * hands all fields to Send along with the logged-in user. The dialog closes with OK only when
 * sending did not throw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// E-mails an item: the subject and message start from the database's default e-mail texts
	/// with the item's fields filled in, and the item can go as an attachment.
	/// </summary>
	internal class EMailForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		private ItemCpt Cpt;
		private TextBox txtTo;
		private TextBox txtCC;
		private TextBox txtSubject;
		private TextBox txtMessage;
		private CheckBox chkAttach;

		internal EMailForm(AppOptions options, DBCptLayers dbLayers, ItemCpt cpt)
		{
			DBLayers = dbLayers;
			Cpt = cpt;
			InitializeComponent();
			Text = "E-mail Item - " + cpt.Name;
			// An item with nobody assigned starts with an empty To box.
			txtTo.Text = cpt.AssignedToCpt == null ? string.Empty : cpt.AssignedToCpt.DBRow.EMailAddress;
			txtSubject.Text = Cpts.Item.EMail.Parse(cpt, dbLayers.DBSettings.EMail.DefaultSubject);
			txtMessage.Text = Cpts.Item.EMail.Parse(cpt, dbLayers.DBSettings.EMail.DefaultMessage);
			chkAttach.Checked = dbLayers.DBSettings.EMail.AttachItem;
		}

		private TextBox Field(string label, int y, int height)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.Location = new Point(12, y + 3);
			lbl.Size = new Size(70, 20);
			TextBox box = new TextBox();
			box.Location = new Point(86, y);
			box.Size = new Size(386, height);
			// Boxes taller than one line, such as the 160-pixel message box, become multiline with
			// a vertical scroll bar; the 20-pixel ones stay single-line.
			box.Multiline = height > 24;
			box.ScrollBars = box.Multiline ? ScrollBars.Vertical : ScrollBars.None;
			box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(lbl);
			Controls.Add(box);
			return box;
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(484, 326);
			txtTo = Field("&To:", 12, 20);
			txtCC = Field("&Cc:", 40, 20);
			txtSubject = Field("&Subject:", 68, 20);
			txtMessage = Field("&Message:", 96, 160);
			txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			chkAttach = new CheckBox();
			chkAttach.Text = "&Attach the item";
			chkAttach.Location = new Point(86, 264);
			chkAttach.AutoSize = true;
			chkAttach.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			Button btnSend = new Button();
			btnSend.Text = "Send";
			btnSend.Location = new Point(316, 292);
			btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnSend.Click += new EventHandler(btnSend_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(397, 292);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { chkAttach, btnSend, btnCancel });
			AcceptButton = btnSend;
			CancelButton = btnCancel;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "EMailForm";
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			// Only the To address is checked here; the Cc text goes to Send trimmed but otherwise
			// as typed.
			if (!Cpts.Item.EMail.IsValidAddress(txtTo.Text.Trim()))
			{
				MessageBox.Show(this, "\"" + txtTo.Text + "\" is not a valid e-mail address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				Cpts.Item.EMail.Send(Cpt, DBLayers.LoginCpt, txtTo.Text.Trim(), txtCC.Text.Trim(), txtSubject.Text, txtMessage.Text, chkAttach.Checked);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// A failed send leaves the dialog open with its texts, so the user can correct
				// them and try again; finally restores the cursor either way.
				MessageBox.Show(this, ex.Message, "Unable to send e-mail", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
	}
}
