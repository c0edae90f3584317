/*
 * Start-up wizard that either opens an existing database file or creates one by copying a
 * template, which is empty or has examples. btnOK_Click asks for a path with an open or a save
 * dialog, depending on the chosen option. For the two create options it copies the template
 * through CreateDatabase. Only when that succeeds does it store the path, save the show-wizard
 * choice into Options.General and close with OK. Cancelling a file dialog or a failed copy leaves
 * the wizard open and changes nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The database wizard at start-up: open an existing database, or create a new one (empty
	/// or with examples) as a copy of its template (SettingsFacade.GetTemplatePath). Closes with
	/// OK once a database is chosen; SelectedDatabaseServer/Path then name it.
	/// </summary>
	[DoNotObfuscate]
	internal class WelcomeForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private const string FileFilter = "TaskMerlin Databases (*.tmdb)|*.tmdb|All Files (*.*)|*.*";
		private AppOptions Options;
		private RadioButton rbOpen = new RadioButton();
		private RadioButton rbNew = new RadioButton();
		private RadioButton rbExample = new RadioButton();
		private CheckBox chkShowWizard = new CheckBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		internal string SelectedDatabaseServer = string.Empty;
		internal string SelectedDatabasePath = string.Empty;

		internal WelcomeForm(AppOptions options)
		{
			Options = options;
			Text = "Welcome to " + Product.Name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(380, 190);
			Label lblMain = new Label();
			lblMain.Text = "Choose the database to work with:";
			lblMain.Location = new Point(12, 12);
			lblMain.AutoSize = true;
			Controls.Add(lblMain);
			AddOption(rbOpen, "&Open an existing database", 40);
			AddOption(rbNew, "Create a &new database", 66);
			AddOption(rbExample, "Create a new database with &examples", 92);
			// Open is preselected only when the configured database file exists; otherwise New is.
			rbOpen.Checked = File.Exists(Options.General.DatabasePath);
			rbNew.Checked = !rbOpen.Checked;
			chkShowWizard.Text = "&Show this wizard at start-up";
			chkShowWizard.Location = new Point(12, 124);
			chkShowWizard.AutoSize = true;
			chkShowWizard.Checked = Options.General.ShowDatabaseWizard;
			Controls.Add(chkShowWizard);
			btnOK.Text = "OK";
			btnOK.Location = new Point(210, 155);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(294, 155);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void AddOption(RadioButton rb, string text, int top)
		{
			rb.Text = text;
			rb.Location = new Point(24, top);
			rb.AutoSize = true;
			Controls.Add(rb);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Both create options use the save dialog; rbExample only decides which template
			// CreateDatabase copies.
			string path = rbOpen.Checked ? AskOpenPath() : AskNewPath();
			// An empty path means the file dialog was cancelled, so the wizard stays open.
			if (path == string.Empty) return;
			// Opening makes no copy. For a create, a failed copy returns here after its message
			// box and leaves the result fields untouched.
			if (!rbOpen.Checked && !CreateDatabase(path, rbExample.Checked)) return;
			// The chosen database is always a file path here, so the server part is left empty.
			SelectedDatabaseServer = string.Empty;
			SelectedDatabasePath = path;
			// The show-wizard choice is saved only on a successful OK, never on Cancel.
			Options.General.ShowDatabaseWizard = chkShowWizard.Checked;
			DialogResult = DialogResult.OK;
		}

		private string AskOpenPath()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "Open Database";
				dialog.Filter = FileFilter;
				dialog.FileName = Options.General.DatabasePath;
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : string.Empty;
			}
		}

		private string AskNewPath()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = "Create Database";
				dialog.Filter = FileFilter;
				dialog.FileName = "TaskMerlin.tmdb";
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : string.Empty;
			}
		}

		/// <summary>
		/// Copies the template to path (the save dialog has asked before replacing a file).
		/// </summary>
		internal bool CreateDatabase(string path, bool example)
		{
			string template = new SettingsFacade(Options).GetTemplatePath(example);
			try
			{
				File.Copy(template, path, true);
				// Clears attributes such as read-only that File.Copy carries over from the
				// template, so the new database file can be written.
				File.SetAttributes(path, FileAttributes.Normal);
				return true;
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing template or a locked target, is reported with
				// both paths and the exception text. Returning false keeps the wizard open.
				MessageBox.Show(this, "Unable to create the database \"" + path + "\" from \"" + template + "\".\n\n" + ex.Message, "Create Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}
	}
}
