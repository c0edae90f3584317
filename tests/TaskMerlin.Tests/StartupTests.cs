/*
 * Covers start-up: the main window on a template database with automatic login, the main menu
 * dialogs, command-line switches, the configuration file, licence evaluation, compaction and the
 * database wizard. OpenMainWindow is shared with RebindTests. It copies a template into the test
 * folder, points the configuration and registration handlers at files there, sets and loads the
 * database, and stores auto-login settings for actor 5 before building and showing MainForm.
 * Callers must close the form and then call UnloadData on the returned data. Each test instance
 * has its own temporary folder, which Dispose deletes with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;

namespace TaskMerlin.Tests
{
	public class StartupTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public StartupTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The main window on a copy of a template in dir, logged in automatically as the Administrator.
		/// </summary>
		internal static MainForm OpenMainWindow(string dir, string template, out MainData data)
		{
			string db = Path.Combine(dir, "tasks.tmdb");
			// The template path is built from the test binaries' base directory, one level up and
			// into the application project's Templates folder.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", template), db);
			MainApp app = new MainApp();
			// Both handlers are pointed at files in the test folder before any option is set, so
			// settings written in the session land there.
			app.Options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			app.Options.TMRegHandler.Initialize(Path.Combine(dir, "my.reg"));
			DatabaseConnector.SetCurrentDatabase(app.Options, "", db);
			data = new MainData(app);
			data.LoadData();
			ActorCpt admin = data.DBLayers.Actor.FindCptByID(5);
			app.Options.General.LastLoginID = admin.ID;
			app.Options.General.AutoLoginEnabled = true;
			// The key is made from the actor's stored password; together with LastLoginID and
			// AutoLoginEnabled it must be set before MainForm is built for the automatic login to
			// happen.
			app.Options.General.AutoLoginKey = admin.GeneratePCKey(admin.DBRow.Password);
			MainForm form = new MainForm(app, data.DBLayers);
			form.Show();
			return form;
		}

		[Fact]
		public void MainWindowOpensTheNewDatabaseWithItsFolders()
		{
			MainData data;
			using (MainForm form = OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				Assert.True(form.Handler.Screen.IsLoggedIn);
				Assert.Equal("Desktop", form.FolderViewControl.FoldersTreeView.Nodes[0].Text);
				Assert.Contains("tasks.tmdb", form.Text);
				// The form is closed inside the using block, and UnloadData runs only after the
				// form has been disposed.
				form.Close();
			}
			data.UnloadData();
		}

		[Fact]
		public void MainMenuOpensTheDialogOfEachCommand()
		{
			MainData data;
			List<string> opened = new List<string>();
			// The closing splash (StartupForm) of an earlier test's main window is no dialog of a command.
			EventHandler closeDialogs = delegate
			{
				// ToList copies OpenForms first because closing a form while enumerating the live
				// collection would change it. Each dialog type is recorded once, in the order it
				// first showed, and closed so the click that opened it can return.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
					if (!(dialog is MainForm) && !(dialog is TipOfTheDayForm) && !(dialog is StartupForm) && dialog.Visible && !opened.Contains(dialog.GetType().Name)) { opened.Add(dialog.GetType().Name); dialog.Close(); }
			};
			Application.Idle += closeDialogs;
			using (MainForm form = OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				// The expected list at the end follows this click order, because each dialog's
				// name is recorded as it first shows.
				foreach (ToolStripMenuItem item in new[] { form.miFileGotoItem, form.miFileImportExport, form.miFileDatabaseProperties, form.miViewQuickNotes,
					form.miViewReminderPopup, form.miItemRecurrence, form.miItemColumns, form.miToolsOptions, form.miToolsUsers, form.miHelpLicense, form.miHelpAbout, form.CalendarViewControl.miCalendarPrintPreview })
					item.PerformClick();
				// Detached before the main window closes so the handler stops walking forms during
				// shutdown.
				Application.Idle -= closeDialogs;
				form.Close();
			}
			data.UnloadData();
			Assert.Equal(new[] { "GotoItemForm", "ImportExportForm", "ManageDatabaseForm", "EditNotesForm", "ReminderForm", "RecurrenceForm",
				"CustomizeColumnsForm", "OptionsForm", "ManageUsersForm", "LicenseKeyForm", "AboutBoxForm", "PrintPreviewDialog" }, opened);
		}

		[Fact]
		public void OptionsDialogStartsFromTheSettingsInMemory()
		{
			MainData data;
			// Closing any visible Options dialog on idle cancels it, so the test sees the settings
			// as they stood before the dialog opened.
			EventHandler cancel = delegate { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f is OptionsForm && f.Visible) f.Close(); };
			Application.Idle += cancel;
			using (MainForm form = OpenMainWindow(dir, "New_tmdb.dat", out data))
			{
				// my.cfg holds neither the database nor auto-login: both were set in this session only
				form.miToolsOptions.PerformClick();
				Application.Idle -= cancel;
				// Both values still match what OpenMainWindow set in memory, so opening and
				// cancelling the dialog left them in place.
				Assert.Equal(Path.Combine(dir, "tasks.tmdb"), form.Handler.App.Options.General.DatabasePath);
				Assert.True(form.Handler.App.Options.General.AutoLoginEnabled);
				form.Close();
			}
			data.UnloadData();
		}

		[Fact]
		public void SwitchesAreReadFromTheCommandLine()
		{
			// Switch names match without regard to case ("/CFG", "/db"); "/db:srv|tasks.tmdb" is
			// split at the bar into server and path; "/compact:quiet" sets both compact flags; and
			// "stray" does not disturb the other values.
			StartupSettings.Parse(new[] { "/CFG:my.xml", "/reg:\"r.xml\"", "/db:srv|tasks.tmdb", "/compact:quiet", "/edit:#12", "stray" });
			Assert.Equal("my.xml", StartupSettings.ConfigFile);
			Assert.Equal("r.xml", StartupSettings.Ax);
			Assert.Equal("#12", StartupSettings.EditItem);
			Assert.True(StartupSettings.Compact && StartupSettings.CompactQuiet);
			Assert.False(StartupSettings.ShowHelp || StartupSettings.ClearLocks);
			Assert.Equal("srv", Drabetro.TaskMerlin.Utils.DatabasePathParser.GetServer(StartupSettings.Database));
			Assert.Equal("tasks.tmdb", Drabetro.TaskMerlin.Utils.DatabasePathParser.GetPath(StartupSettings.Database));

			// A second Parse clears what the first one set: with no /db the database is empty
			// again, and a bare /compact leaves CompactQuiet false.
			StartupSettings.Parse(new[] { "/?", "/clearlocks", "/compact" });
			Assert.True(StartupSettings.ShowHelp && StartupSettings.ClearLocks && StartupSettings.Compact);
			Assert.False(StartupSettings.CompactQuiet);
			Assert.Equal(string.Empty, StartupSettings.Database);
		}

		[Fact]
		public void ConfigurationFileIsCreatedAndKeepsTheDatabase()
		{
			string cfg = Path.Combine(dir, "my.cfg");
			AppOptions options = new AppOptions();
			// Initialize returns true and creates the file when it is missing.
			Assert.True(options.TMConfigHandler.Initialize(cfg));
			Assert.True(System.IO.File.Exists(cfg));
			DatabaseConnector.SetCurrentDatabase(options, "", "tasks.tmdb");
			options.TMConfigHandler.Write();

			// A second AppOptions reads the file back, proving that Write saved the database path.
			AppOptions next = new AppOptions();
			next.TMConfigHandler.Initialize(cfg);
			next.TMConfigHandler.Read();
			Assert.Equal("tasks.tmdb", next.General.DatabasePath);
			Assert.True(next.General.ShowDatabaseWizard);
		}

		[Fact]
		public void WrongLicenseKeyIsRefusedAndNothingIsSaved()
		{
			AppOptions options = new AppOptions();
			options.TMRegHandler.Initialize(Path.Combine(dir, "my.reg"));
			Assert.False(IR.bjn("1234-5678"));
			Assert.False(IR.bjo(options, "EVAL", "EVAL", "12345678", true));
			Assert.False(IR.bjo(options, "Name", "Org", "Key:QUJDRA==", true));
			// None of the rejected calls may leave a serial number in the registration settings.
			Assert.Equal(string.Empty, options.TMReg.Registration.PSerial);
		}

		[Fact]
		public void NewInstallRunsTheThirtyDayEvaluation()
		{
			AppOptions options = new AppOptions();
			// new.reg does not exist yet, so Check starts from a fresh registration, which is read
			// as the Evaluation edition.
			options.TMRegHandler.Initialize(Path.Combine(dir, "new.reg"));
			Assert.True(Drabetro.TaskMerlin.App.LicenseChecker.Check(options));
			Assert.Equal(Edition.Evaluation, EditionHelper.EditionFromRegistration(options.TMReg));
			Assert.True(Drabetro.TaskMerlin.App.LicenseChecker.aki(options.TMReg));
			Assert.Equal(30, EvaluationPeriod.El(options.TMReg));
			Assert.True(Drabetro.TaskMerlin.App.LicenseChecker.CanUpdate(options.TMReg));
			Assert.False(Drabetro.TaskMerlin.App.LicenseChecker.CanAddCustomTypes);

			// 31 days later the period is over: no new items, and no registration passes unchecked
			options.TMReg.Version.Installed -= 31 * 86400L;
			options.TMReg.Registration.RegChecksum = "0";
			Assert.True(EvaluationPeriod.bil(options.TMReg));
			// Once the period is over, updating is refused.
			Assert.False(Drabetro.TaskMerlin.App.LicenseChecker.CanUpdate(options.TMReg));
			Assert.True(Drabetro.TaskMerlin.App.LicenseChecker.aki(options.TMReg));
		}

		[Fact]
		public void CompactSwitchKeepsABackupAndACompactedDatabase()
		{
			string db = Path.Combine(dir, "tasks.tmdb");
			System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), db);
			// Compacting keeps the old file as tasks.backup1.tmdb beside it, and the compacted
			// file must still open through SimpleDBPort.
			LockManager.CompactDatabase(db, true);
			Assert.True(System.IO.File.Exists(db));
			Assert.True(System.IO.File.Exists(Path.Combine(dir, "tasks.backup1.tmdb")));
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = db;
			// Connect returns true only if the file opens as a database, and the port is
			// disconnected again at once.
			Assert.True(port.Connect());
			port.Disconnect();
		}

		[Fact]
		public void WizardCreatesANewDatabaseFromTheTemplate()
		{
			// The templates ship next to the program (SettingsFacade.GetTemplatePath)
			string templates = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates");
			// The Templates folder under Application.StartupPath lies outside the test folder, so
			// Dispose does not remove it; the copy overwrites any template left there by an
			// earlier run.
			Directory.CreateDirectory(templates);
			System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), Path.Combine(templates, "New_tmdb.dat"), true);
			AppOptions options = new AppOptions();
			options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			string db = Path.Combine(dir, "new.tmdb");
			using (WelcomeForm wizard = new WelcomeForm(options))
			{
				// CreateDatabase returns true on success, and the new file is then opened below to
				// show it is a usable database.
				Assert.True(wizard.CreateDatabase(db, false));
			}
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = db;
			Assert.True(port.Connect());
			port.Disconnect();
		}
	}
}
