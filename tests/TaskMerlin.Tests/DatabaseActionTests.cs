/*
 * Tests run against a fresh copy of the New_tmdb.dat template in their own temporary folder, with
 * their own config file that names the copy as the current database; Dispose deletes the whole
 * folder. The Save As and Backup tests check that the target file's bytes match the database and
 * which path the config then names. The upgrade tests open the copy through OpenLayers and call
 * the upgrade step or the template rewrite directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Columns;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// File > Database: Save As and Backup are recorded in the session and run by MainApp.RunSession
	/// through AppLauncher.RunPendingAction once the main window has closed; the upgrade of an older database.
	/// </summary>
	public class DatabaseActionTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly string db;
		readonly AppOptions options = new AppOptions();
		readonly AppLauncher launcher = new AppLauncher();
		/// <summary>
		/// Closes any visible open form, such as a message box an action shows, each time the
		/// application goes idle; the constructor hooks it and Dispose unhooks it.
		/// </summary>
		readonly EventHandler closeMessages = delegate
		{
			foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
				if (box.Visible) box.Close();
		};

		public DatabaseActionTests()
		{
			Directory.CreateDirectory(dir);
			db = Path.Combine(dir, "tasks.tmdb");
			// The template is found next to the test assembly, one directory up, in the program's
			// Templates folder.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), db);
			options.TMConfigHandler.Initialize(Path.Combine(dir, "my.cfg"));
			// Setting the copy as current gives the Save As test a path to see replaced and the
			// Backup test a path to see kept.
			DatabaseConnector.SetCurrentDatabase(options, "", db);
			Application.Idle += closeMessages;
		}

		public void Dispose()
		{
			Application.Idle -= closeMessages;
			Directory.Delete(dir, true);
		}

		[Fact]
		public void SaveAsWritesTheNewFileWhichTheNextSessionOpens()
		{
			string saved = Path.Combine(dir, "saveas.tmdb");
			launcher.Database.SaveAs(null, db, saved);
			// as MainApp.RunSession calls it after the session
			launcher.RunPendingAction(options, null);

			Assert.Equal(File.ReadAllBytes(db), File.ReadAllBytes(saved));
			Assert.Equal(saved, options.TMConfig.CurrentDatabase.Path);
		}

		[Fact]
		public void BackupWritesTheCopyAndKeepsTheDatabase()
		{
			string backup = Path.Combine(dir, "backup1.tmdb");
			launcher.Database.Backup(null, db, backup);
			launcher.RunPendingAction(options, null);

			Assert.Equal(File.ReadAllBytes(db), File.ReadAllBytes(backup));
			Assert.Equal(db, options.TMConfig.CurrentDatabase.Path);
		}

		private DBCptLayers OpenLayers()
		{
			SimpleDBPort port = new SimpleDBPort();
			// Backslash separators are used as in the program's own paths, so the port opens the
			// file the same way on every platform.
			port.Filename = db.Replace(Path.DirectorySeparatorChar, '\\');
			return new DBCptLayers(new DefaultApplication(ApplicationID.TaskMerlin, typeof(DBCptLayers).Assembly.GetName().Version),
				port, new SimpleMsgHandler(), new TMImagesHandler(), new DefaultFeatures());
		}

		[Fact]
		public void DatabaseOfVersion40IsUpgradedAndAddsThisComputer()
		{
			using (DBCptLayers layers = OpenLayers())
			{
				// UpgradeDatabase is private and static, so reflection calls it with the database,
				// the target version (this assembly's) and the version to upgrade from, 4.0.
				typeof(DatabaseVersionChecker).GetMethod("UpgradeDatabase", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { layers.Database, typeof(DBCptLayers).Assembly.GetName().Version, new Version(4, 0, 0, 0) });
				layers.LoadData(true);
				layers.LoadGlobal();

				// the rebuilt table numbers this computer's new row after computer 1
				Assert.Equal(2, layers.HostCpt.ID);
				Assert.Equal(typeof(DBCptLayers).Assembly.GetName().Version, layers.Database.Version);
			}
		}

		/// <summary>
		/// The upgrade from 1.5 turns the column names of a view's sort-by template into column IDs.
		/// </summary>
		[Fact]
		public void UpgradeTurnsTheSortByNamesOfAViewIntoTheirColumns()
		{
			using (DBCptLayers layers = OpenLayers())
			{
				// The column names are written as a query parameter, and the rewrite replaces each
				// one with its ItemColumn number, keeping their order and the trailing separator.
				layers.Database.ExecuteSQL("UPDATE Filter SET SortByTemplate = ? WHERE FilterID = 1", "SortByTemplate", "Linked To Status|Parent Summary|Linked To Summary|");
				DBValidateUtils.RewriteFilterTemplates(layers.Database);

				Assert.Equal((int)ItemColumn.LinkedToStatus + "|" + (int)ItemColumn.ParentSummary + "|" + (int)ItemColumn.LinkedToSummary + "|",
					layers.Database.ExecuteSQLScalar("SELECT SortByTemplate FROM Filter WHERE FilterID = 1"));
			}
		}
	}
}
