/*
 * Builds the form in code and fills the two lists, then either sets defaults or copies the edited
 * user's row into the controls. OK checks the login name, the password pair and whether a password
 * may be set before anything is created, so a rejected entry leaves no new row behind. It then
 * creates the component for a new user and writes every field into its row in one edit, saved
 * through the actor layer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Creates or edits a user: names, e-mail address, account type, permission template,
	/// whether enabled, and the password (left empty, an edited user keeps the old one). Cpt is
	/// the saved user, null when nothing was saved.
	/// </summary>
	internal class EditUserForm : KryptonForm
	{
		private DBCptLayers DBLayers;
		internal ActorCpt Cpt;
		private ActorCpt EditedCpt;

		private TextBox txtShortName;
		private TextBox txtLongName;
		private TextBox txtEMail;
		private TextBox txtPassword;
		private TextBox txtConfirm;
		private ComboBox cbAccountType;
		private ComboBox cbPermission;
		private CheckBox chkEnabled;

		/// <summary>
		/// Pairs a list value, either an account type or a permission component, with its shown
		/// text; ToString gives the combo box that text.
		/// </summary>
		private class ListEntry
		{
			internal object Value;
			internal string Text;
			internal ListEntry(object value, string text) { Value = value; Text = text; }
			public override string ToString() { return Text; }
		}

		internal EditUserForm(DBCptLayers dbLayers) : this(dbLayers, null)
		{
		}

		internal EditUserForm(DBCptLayers dbLayers, ActorCpt actorCpt)
		{
			DBLayers = dbLayers;
			EditedCpt = actorCpt;
			InitializeComponent();
			foreach (ActorAccountType type in new ActorAccountType[] { ActorAccountType.Administrator, ActorAccountType.LimitedLogin, ActorAccountType.NoLogin })
			{
				cbAccountType.Items.Add(new ListEntry(type, ActorAccountTypeClass.Description(type)));
			}
			foreach (PermissionCpt permission in dbLayers.Permission.Root.ChildList)
			{
				cbPermission.Items.Add(new ListEntry(permission, permission.Name));
			}
			if (actorCpt == null)
			{
				Text = "New User";
				chkEnabled.Checked = true;
				Select(cbAccountType, ActorAccountType.LimitedLogin);
				// With no permission templates the list stays unselected, and OK then leaves
				// PermissionID as the row already has it.
				cbPermission.SelectedIndex = (cbPermission.Items.Count > 0) ? 0 : -1;
			}
			else
			{
				Text = "Edit User - " + actorCpt.Name;
				txtShortName.Text = actorCpt.DBRow.ShortName;
				txtLongName.Text = actorCpt.DBRow.LongName;
				txtEMail.Text = actorCpt.DBRow.EMailAddress;
				chkEnabled.Checked = actorCpt.DBRow.Enabled;
				Select(cbAccountType, actorCpt.DBRow.AccountType);
				Select(cbPermission, actorCpt.PermissionCpt);
			}
		}

		private static void Select(ComboBox combo, object value)
		{
			// Nothing is selected when no entry equals the value; the loop does not stop at a
			// match, so with two equal entries the later one is chosen.
			for (int i = 0; i < combo.Items.Count; i++)
			{
				if (((ListEntry)combo.Items[i]).Value.Equals(value))
				{
					combo.SelectedIndex = i;
				}
			}
		}

		private Control Field(string label, Control field, int y)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.Location = new Point(12, y + 3);
			lbl.Size = new Size(110, 20);
			field.Location = new Point(126, y);
			field.Width = 240;
			Controls.Add(lbl);
			Controls.Add(field);
			return field;
		}

		private void InitializeComponent()
		{
			txtShortName = (TextBox)Field("&Login name:", new TextBox(), 12);
			txtLongName = (TextBox)Field("&Full name:", new TextBox(), 40);
			txtEMail = (TextBox)Field("&E-mail address:", new TextBox(), 68);
			cbAccountType = (ComboBox)Field("&Account type:", new ComboBox(), 96);
			cbAccountType.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPermission = (ComboBox)Field("Pe&rmissions:", new ComboBox(), 124);
			cbPermission.DropDownStyle = ComboBoxStyle.DropDownList;
			txtPassword = (TextBox)Field("&Password:", new TextBox(), 152);
			txtPassword.UseSystemPasswordChar = true;
			txtConfirm = (TextBox)Field("&Confirm password:", new TextBox(), 180);
			txtConfirm.UseSystemPasswordChar = true;
			chkEnabled = new CheckBox();
			chkEnabled.Text = "E&nabled";
			chkEnabled.Location = new Point(126, 208);
			chkEnabled.AutoSize = true;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(210, 240);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(291, 240);
			Controls.AddRange(new Control[] { chkEnabled, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(378, 274);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "EditUserForm";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtShortName.Text.Trim() == string.Empty)
			{
				MessageBox.Show(this, "The user needs a login name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (txtPassword.Text != txtConfirm.Text)
			{
				MessageBox.Show(this, "The password and its confirmation differ.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// When the current user may not set a password, HandleSetPassword takes over and the
			// form stays open, before any row is created or changed.
			if (txtPassword.Text != string.Empty && !DBLayers.Actor.CanSetPassword)
			{
				DBLayers.Actor.HandleSetPassword();
				return;
			}
			ActorCptLayer layer = DBLayers.Actor;
			ActorCpt cpt = EditedCpt;
			if (cpt == null)
			{
				ClipActor clip = layer.CreateClip();
				clip.ShortName = txtShortName.Text.Trim();
				// The clip carries only the login name; the lines below fill in the rest.
				cpt = layer.CreateComponent(layer.Root, clip);
			}
			cpt.DBRow.BeginEdit();
			cpt.DBRow.ShortName = txtShortName.Text.Trim();
			cpt.DBRow.LongName = txtLongName.Text;
			cpt.DBRow.EMailAddress = txtEMail.Text.Trim();
			cpt.DBRow.Enabled = chkEnabled.Checked;
			if (cbAccountType.SelectedItem != null)
			{
				cpt.DBRow.AccountType = (ActorAccountType)((ListEntry)cbAccountType.SelectedItem).Value;
			}
			if (cbPermission.SelectedItem != null)
			{
				cpt.DBRow.PermissionID = ((PermissionCpt)((ListEntry)cbPermission.SelectedItem).Value).ID;
			}
			if (txtPassword.Text != string.Empty)
			{
				// The stored value comes from the user's component, not the typed text.
				cpt.DBRow.Password = cpt.GenerateDBPassword(txtPassword.Text);
			}
			Cpt = layer.ModifyComponentRow(cpt);
			DialogResult = DialogResult.OK;
		}
	}
}
