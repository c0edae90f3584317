/*
 * Builds a small fixed-size dialog in code that reads and writes a RichTextBoxEx.LinkInfo, whose
 * Tag names the kind of target.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Edits a hyperlink: its text, and where it leads: a web or file address ("Url") or an item
	/// by its ID ("ItemID"). OK writes the values back into the link info.
	/// </summary>
	internal class EditLinkForm : KryptonForm
	{
		private const string UrlType = "Url";
		private const string ItemIDType = "ItemID";

		private RichTextBoxEx.LinkInfo LinkInfo;
		private DBCptLayers DBLayers;
		private TextBox txtText;
		private TextBox txtAddress;
		private RadioButton rbUrl;
		private RadioButton rbItem;

		internal EditLinkForm(DBCptLayers dbLayers, RichTextBoxEx.LinkInfo linkInfo, bool newInsertion)
		{
			DBLayers = dbLayers;
			LinkInfo = linkInfo;
			InitializeComponent();
			Text = newInsertion ? "Insert Hyperlink" : "Edit Hyperlink";
			txtText.Text = linkInfo.Text;
			txtAddress.Text = linkInfo.Url;
			// Any tag other than ItemID, null included, opens with the web page or file option
			// chosen.
			rbItem.Checked = (linkInfo.Tag == ItemIDType);
			rbUrl.Checked = !rbItem.Checked;
		}

		private void InitializeComponent()
		{
			Label lblText = new Label();
			lblText.Text = "&Text:";
			lblText.Location = new Point(12, 15);
			lblText.Size = new Size(70, 20);
			txtText = new TextBox();
			txtText.Location = new Point(90, 12);
			txtText.Size = new Size(300, 20);
			rbUrl = new RadioButton();
			rbUrl.Text = "&Web page or file";
			rbUrl.Location = new Point(90, 40);
			rbUrl.AutoSize = true;
			rbItem = new RadioButton();
			rbItem.Text = "&Item ID";
			rbItem.Location = new Point(240, 40);
			rbItem.AutoSize = true;
			Label lblAddress = new Label();
			lblAddress.Text = "&Address:";
			lblAddress.Location = new Point(12, 71);
			lblAddress.Size = new Size(70, 20);
			txtAddress = new TextBox();
			txtAddress.Location = new Point(90, 68);
			txtAddress.Size = new Size(300, 20);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(234, 100);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(315, 100);
			Controls.AddRange(new Control[] { lblText, txtText, rbUrl, rbItem, lblAddress, txtAddress, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(402, 134);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "EditLinkForm";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string address = txtAddress.Text.Trim();
			if (rbItem.Checked)
			{
				int id;
				// An item address must parse as an integer and name an existing item; "abc" or an
				// unknown ID keeps the dialog open.
				if (!int.TryParse(address, out id) || DBLayers.Item.FindCptByID(id) == null)
				{
					MessageBox.Show(this, "Item " + address + " does not exist", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			LinkInfo.Tag = rbItem.Checked ? ItemIDType : UrlType;
			LinkInfo.Url = address;
			// Empty link text falls back to the address: an item link to 42 with no text shows
			// "42".
			LinkInfo.Text = (txtText.Text == string.Empty) ? address : txtText.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
