/*
 * Each test copies the new-database template to its own temporary file, then opens it with
 * Database.Connect and, where it needs items, with a session from Login. The tests cover saving,
 * moving and cancelling items, refused logins, deleted items and the system items' guards.
 * Failures come back as TaskMerlinDataException, whose message the tests check. The first test
 * opens the file twice, so what it reads back has to come from the file itself.
 */
using System;
using System.IO;
using System.Linq;
using Drabetro.TaskMerlin.Data;
using Drabetro.TaskMerlin.Data.Cpt;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The data API (Drabetro.TaskMerlinData) on a copy of the new-database template; its first user is the
	/// Administrator with an empty password.
	/// </summary>
	public class DataApiTests : IDisposable
	{
		/// <summary>
		/// A GUID name for each instance; xUnit makes one instance per test, so no two tests share
		/// a database file.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");

		public DataApiTests()
		{
			// The path leads from the test output folder up one level and into the program's
			// Templates folder; File.Copy throws if the template is not found, and the test fails
			// before it connects.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), file);
		}

		public void Dispose()
		{
			File.Delete(file);
		}

		/// <summary>
		/// Logs in as the first login user with an empty password;
		/// OnlyActorsWhoMayLogOnAreLoginUsers expects that list to hold only Administrator.
		/// </summary>
		static LoginSession Login(Database database)
		{
			return database.Login(database.LoginUsers.Cpts[0], "");
		}

		[Fact]
		public void ItemCreatedChangedAndMovedReadsBackFromTheFile()
		{
			// The IDs are taken inside the first connection so the second connection, a fresh read
			// of the file, can find the same rows.
			int folderID, itemID;
			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				ItemCpt folder = session.Items.CreateCpt(session.Items.DesktopCpt);
				folder.Folder = true;
				folder.Save();
				ItemCpt item = session.Items.CreateCpt(session.Items.DesktopCpt);
				// A created item stays unsaved until Save; the first Save stores it, and the
				// second stores the Summary set afterwards.
				Assert.False(item.Saved);
				item.Save();
				item.Summary = "Write the report";
				item.Save();
				item.Move(folder);
				Assert.Same(folder, item.Parent);
				folderID = folder.ItemID;
				itemID = item.ItemID;
			}

			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				// Single throws unless the folder found by its ID holds exactly one child, the
				// item moved into it.
				ItemCpt item = session.Items.DesktopCpt.Cpts.Single(cpt => cpt.ItemID == folderID).Cpts.Single();
				Assert.Equal(itemID, item.ItemID);
				Assert.Equal("Write the report", item.Summary);
				Assert.True(item.Saved);
			}
		}

		[Fact]
		public void ItemCreatedThroughTheApiIsCreatedAndModifiedByTheLogin()
		{
			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				ItemCpt item = session.Items.CreateCpt(session.Items.DesktopCpt);
				item.Save();
				// The creator and modifier stamps must both be 5, the actor ID DatabaseTests logs
				// in with.
				Assert.Equal(new[] { 5, 5 }, new[] { item.Cpt.DBRow.CreatedByID, item.Cpt.DBRow.ModifiedByID });
			}
		}

		[Fact]
		public void CancelKeepsTheUnsavedChangesOfOtherItems()
		{
			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				ItemCpt first = session.Items.CreateCpt(session.Items.DesktopCpt);
				first.Save();
				ItemCpt second = session.Items.CreateCpt(session.Items.DesktopCpt);
				second.Save();
				first.Summary = "Write the report";
				second.Summary = "Call the printer";
				// Cancel brings back only the second item's Summary, the default "New item"; the
				// first item's unsaved Summary stays.
				second.Cancel();
				Assert.Equal("New item", second.Summary);
				Assert.Equal("Write the report", first.Summary);
			}
		}

		[Fact]
		public void OnlyActorsWhoMayLogOnAreLoginUsers()
		{
			using (Database database = Database.Connect(file))
			{
				// System, Blank and Unassigned are NoLogin accounts
				Assert.Equal(new[] { "Administrator" }, database.LoginUsers.Cpts.Select(user => user.ShortName));
			}
		}

		[Fact]
		public void MissingDatabaseDoesNotConnect()
		{
			// Connecting to a file that does not exist throws with the underlying error as
			// InnerException and leaves no file behind.
			TaskMerlinDataException ex = Assert.Throws<TaskMerlinDataException>(() => Database.Connect(file + ".missing"));
			Assert.NotNull(ex.InnerException);
			Assert.False(File.Exists(file + ".missing"));
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			using (Database database = Database.Connect(file))
			{
				TaskMerlinDataException ex = Assert.Throws<TaskMerlinDataException>(() => database.Login(database.LoginUsers.Cpts[0], "wrong"));
				Assert.Equal("Incorrect password", ex.Message);
			}
		}

		[Fact]
		public void NoLoginUserIsRefused()
		{
			using (Database database = Database.Connect(file))
			{
				// A null user is refused with its own message, apart from the wrong-password case.
				TaskMerlinDataException ex = Assert.Throws<TaskMerlinDataException>(() => database.Login(null, ""));
				Assert.Equal("Login user was not found", ex.Message);
			}
		}

		[Fact]
		public void DeletedItemIsUnknownAndAsksForSynchronizing()
		{
			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				ItemCpt item = session.Items.CreateCpt(session.Items.DesktopCpt);
				item.Save();
				item.Delete();
				Assert.DoesNotContain(item, session.Items.DesktopCpt.Cpts);
				// After Delete the object still exists but is gone from Desktop's children, and
				// saving it throws the sync exception.
				Assert.Throws<TaskMerlinDataSyncException>(() => item.Save());
			}
		}

		[Fact]
		public void SystemItemsAreNeitherDeletedNorMoved()
		{
			using (Database database = Database.Connect(file))
			using (LoginSession session = Login(database))
			{
				ItemCpt desktop = session.Items.DesktopCpt;
				Assert.Equal("Delete failed", Assert.Throws<TaskMerlinDataException>(() => desktop.Delete()).Message);
				// Moving the Bin under Archives is refused, and the Bin stays under the same
				// Desktop object.
				Assert.Equal("Move failed", Assert.Throws<TaskMerlinDataException>(() => session.Items.BinCpt.Move(session.Items.ArchivesCpt)).Message);
				Assert.Same(desktop, session.Items.BinCpt.Parent);
			}
		}
	}
}
