using System;
using System.IO;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.DB;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// A new database is a copy of a template next to the program, opened through SimpleDBPort
	/// and the program's data layer (stubs/OleDb below it).
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly string file;
		DocDB database;

		public DatabaseTests()
		{
			Directory.CreateDirectory(dir);
			file = Path.Combine(dir, "test.tmdb");
		}

		static string Template(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", name);
		}

		/// <summary>
		/// Connects and loads every table as DatabaseCpt.LoadData does.
		/// </summary>
		void Load(string filename)
		{
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = filename;
			port.Connect();
			database = new DocDB(port, new SimpleMsgHandler());
			database.Initialize();
			database.Tables.AddCalculatedColumns();
			database.Tables.LoadData();
		}

		public void Dispose()
		{
			if (database != null)
				database.Port.Disconnect();
			Directory.Delete(dir, true);
		}

		[Theory]
		[InlineData("New_tmdb.dat")]
		[InlineData("NewExample_tmdb.dat")]
		public void TemplateLoadsAtTheProgramVersion(string template)
		{
			File.Copy(Template(template), file);
			Load(file);

			Assert.Equal(typeof(DocDB).Assembly.GetName().Version, database.Version);
			Assert.Equal((int)ItemType.Desktop, database.Tables.Item.FindRow(1).ItemTypeID);
			// COUNT(*) is unboxed as Int32
			Assert.Equal(database.Tables.Item.DSTable.Rows.Count, database.Tables.Item.GetCount());
		}

		[Fact]
		public void ItemSavedThroughTheDataLayerIsReadBackAfterAReconnect()
		{
			File.Copy(Template("New_tmdb.dat"), file);
			Load(file);
			ClipItem clip = new ClipItem();
			clip.ParentItemID = clip.LinkedToItemID = 1;
			clip.ItemTypeID = (int)ItemType.Task;
			clip.Summary = "Plant the roses";
			clip.Content = clip.ContentText = clip.Tag = clip.Data = string.Empty;
			clip.DateDue = new DateTime(2027, 4, 5, 6, 7, 0);
			clip.Progress = 0.5;
			DBItemRow row = new DBItemRow(database.Tables.Item, database.Tables.Item.NewItemRow(clip));
			row.Add(5, 1);
			Assert.True(row.OK);
			database.Port.Disconnect();

			Load(file);
			// the key the insert handler read back through SELECT @@IDENTITY follows the template's four items
			DSDatabase.ItemRow read = database.Tables.Item.FindRow(5);
			Assert.Equal(new object[] { 5, "Plant the roses", clip.DateDue, 0.5 }, new object[] { row.ID, read.Summary, read.DateDue, read.Progress });
		}

		[Fact]
		public void CompactThroughJroKeepsTheData()
		{
			File.Copy(Template("NewExample_tmdb.dat"), file);
			Load(file);
			// JRO compacts the renamed original (kept as the backup) back into the database's path
			database.CompactDatabase();

			Assert.Equal(2, Directory.GetFiles(dir).Length);
			Assert.Equal(9, database.Tables.Item.GetCount());
			Assert.Equal(1, database.Tables.Item.GetCount("Summary = 'Lay the base' AND DateDue IS NOT NULL"));
		}
	}
}
