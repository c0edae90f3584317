/*
 * Lets a user pick an account and prove the password before a session starts. Ask fills the list
 * from the enabled rows of the Actor table, sorted by short name, and shows the form modally. The
 * OK handler compares the value GenerateDBPassword makes from the typed text with the stored
 * password. It closes the form only on a match, and on a mismatch it offers ResetPassword. Callers
 * read ActorCpt and AutoLogin after Ask returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Asks which user logs in and checks the password; the user can ask to be logged in
	/// automatically on this computer.
	/// </summary>
	internal class LoginForm : KryptonForm
	{
		private ComboBox cbUser;
		private TextBox txtPassword;
		private CheckBox chkAutoLogin;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// Filled only by a successful OK; Ask sets it to null first, so a cancelled dialog leaves
		/// it null.
		/// </summary>
		internal ActorCpt ActorCpt;
		/// <summary>
		/// Copied from the check box only when OK succeeds.
		/// </summary>
		internal bool AutoLogin;

		private DBCptLayers DBLayers;
		private AppOptions Options;

		private class UserItem
		{
			internal ActorCpt Cpt;
			internal UserItem(ActorCpt cpt) { Cpt = cpt; }
			/// <summary>
			/// The combo box shows this text for each entry.
			/// </summary>
			public override string ToString() { return Cpt.Name; }
		}

		internal LoginForm(AppOptions options)
		{
			Options = options;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label lblUser = new Label();
			Label lblPassword = new Label();
			this.cbUser = new ComboBox();
			this.txtPassword = new TextBox();
			this.chkAutoLogin = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			lblUser.Text = "&User:";
			lblUser.Location = new Point(12, 15);
			lblUser.Size = new Size(70, 20);
			this.cbUser.Name = "cbUser";
			this.cbUser.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbUser.Location = new Point(90, 12);
			this.cbUser.Size = new Size(190, 21);
			lblPassword.Text = "&Password:";
			lblPassword.Location = new Point(12, 44);
			lblPassword.Size = new Size(70, 20);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.Location = new Point(90, 41);
			this.txtPassword.Size = new Size(190, 20);
			this.chkAutoLogin.Name = "chkAutoLogin";
			this.chkAutoLogin.Text = "&Log me in automatically on this computer";
			this.chkAutoLogin.Location = new Point(90, 68);
			this.chkAutoLogin.Size = new Size(240, 20);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Location = new Point(124, 98);
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(205, 98);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(340, 132);
			this.Controls.AddRange(new Control[] { lblUser, this.cbUser, lblPassword, this.txtPassword, this.chkAutoLogin, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Login to TaskMerlin";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the enabled users (the built-in accounts have IDs 1 to 3) with the last user
		/// selected, and shows the form modally.
		/// </summary>
		internal DialogResult Ask(DBCptLayers dbLayers, int lastLoginID)
		{
			DBLayers = dbLayers;
			ActorCpt = null;
			cbUser.Items.Clear();
			DataView view = new DataView(dbLayers.Database.DSDatabase.Actor);
			view.RowFilter = "(ActorID > 3) AND (Enabled = TRUE)";
			view.Sort = dbLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName;
			foreach (DataRowView rowView in view)
			{
				ActorCpt cpt = dbLayers.Actor.FindCptByID(((DSDatabase.ActorRow)rowView.Row).ActorID);
				// A row with no matching component is left out of the list.
				if (cpt == null)
				{
					continue;
				}
				int index = cbUser.Items.Add(new UserItem(cpt));
				// The first entry added is always selected, because SelectedIndex is still -1; a
				// later entry whose ID equals lastLoginID takes the selection. If lastLoginID is
				// not listed, the first name in sort order stays selected.
				if (cpt.ID == lastLoginID || cbUser.SelectedIndex < 0)
				{
					cbUser.SelectedIndex = index;
				}
			}
			view.Dispose();
			txtPassword.Text = string.Empty;
			chkAutoLogin.Checked = false;
			return ShowDialog();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			UserItem item = (UserItem)cbUser.SelectedItem;
			if (item == null)
			{
				MessageBox.Show(this, "Select the user to log in.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A user without a password has an empty password field.
			string password = item.Cpt.DBRow.Password;
			// An empty stored password lets any typed text through.
			if (password != string.Empty && item.Cpt.GenerateDBPassword(txtPassword.Text) != password)
			{
				if (MessageBox.Show(this, "The password is not correct.\n\nReset the password with the license key?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					ResetPassword(item.Cpt);
				}
				// The form stays open; after a successful reset the next OK passes with any text.
				txtPassword.SelectAll();
				txtPassword.Focus();
				return;
			}
			ActorCpt = item.Cpt;
			AutoLogin = chkAutoLogin.Checked;
			// Setting DialogResult closes the modal form, and ShowDialog in Ask returns OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// R3Form takes the license key in place of the forgotten password; the user's password is
		/// then cleared.
		/// </summary>
		private void ResetPassword(ActorCpt cpt)
		{
			using (R3Form form = new R3Form(Options))
			{
				// Cancelling R3Form leaves the stored password as it was.
				if (form.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}
			cpt.DBRow.Password = string.Empty;
			// Hands the changed row to the Actor layer.
			DBLayers.Actor.ModifyComponentRow(cpt);
			MessageBox.Show(this, "The password of " + cpt.Name + " has been cleared.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
