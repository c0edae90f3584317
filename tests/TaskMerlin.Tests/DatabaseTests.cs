using System;
using System.IO;
using System.Linq;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Attributes;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// A new database is a copy of a template next to the program, opened through SimpleDBPort
	/// and DBCptLayers (stubs/OleDb below them).
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		readonly string file;
		DBCptLayers layers;

		public DatabaseTests()
		{
			Directory.CreateDirectory(dir);
			file = Path.Combine(dir, "test.tmdb");
		}

		public void Dispose()
		{
			if (layers != null)
				layers.Dispose();
			Directory.Delete(dir, true);
		}

		static string Template(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", name);
		}

		/// <summary>
		/// Opens and loads the database as the data API does, logged in as the template's first user.
		/// </summary>
		void Open()
		{
			if (layers != null)
				layers.Dispose();
			SimpleDBPort port = new SimpleDBPort();
			// with the Windows separators the program's own paths carry
			port.Filename = file.Replace(Path.DirectorySeparatorChar, '\\');
			layers = new DBCptLayers(new DefaultApplication(ApplicationID.TaskMerlin, typeof(DBCptLayers).Assembly.GetName().Version),
				port, new SimpleMsgHandler(), new TMImagesHandler(), new DefaultFeatures());
			layers.LoadData(true);
			layers.LoadGlobal();
			layers.LoadUserAndLogin(layers.Actor.FindCptByID(5));
		}

		[Theory]
		[InlineData("New_tmdb.dat")]
		[InlineData("NewExample_tmdb.dat")]
		public void TemplateOpensAtTheProgramVersion(string template)
		{
			File.Copy(Template(template), file);
			Open();

			Assert.Equal(typeof(DBCptLayers).Assembly.GetName().Version, layers.Database.Version);
			ItemInvariantCpts invariants = layers.Item.InvariantCpts;
			Assert.Equal(new[] { (int)ItemType.Desktop, (int)ItemType.Inbox, (int)ItemType.CalendarInbox },
				new[] { invariants.DesktopCpt, invariants.InboxCpt, invariants.CalendarInboxCpt }.Select(cpt => cpt.DBRow.ItemTypeID));
			// COUNT(*) is unboxed as Int32
			Assert.Equal(layers.Item.DBTable.DSTable.Rows.Count, layers.Item.DBTable.GetCount());
		}

		[Fact]
		public void ItemSavedThroughTheLayersIsReadBackAfterAReconnect()
		{
			File.Copy(Template("New_tmdb.dat"), file);
			Open();
			ClipItem clip = layers.Item.CreateClip((int)ItemType.Task, layers.Item.Root);
			clip.Summary = "Plant the roses";
			clip.DateDue = new DateTime(2027, 4, 5, 6, 7, 0);
			clip.Progress = 0.5;
			// the key comes back from the insert handler's SELECT @@IDENTITY: the template holds five items
			Assert.Equal(6, layers.Item.CreateComponent(layers.Item.Root, clip).ID);

			Open();
			DBItemRow read = layers.Item.FindCptByID(6).DBRow;
			Assert.Equal(new object[] { "Plant the roses", clip.DateDue, 0.5 }, new object[] { read.Summary, read.DateDue, read.Progress });
		}

		[Fact]
		public void CompactThroughJroKeepsTheData()
		{
			File.Copy(Template("NewExample_tmdb.dat"), file);
			Open();
			// JRO compacts the renamed original (kept as the backup) back into the database's path
			layers.Database.CompactDatabase();

			Assert.True(File.Exists(Path.Combine(dir, "test.backup1.tmdb")));
			Assert.Equal(10, layers.Item.DBTable.GetCount());
			Assert.Equal(1, layers.Item.DBTable.GetCount("Summary = 'Lay the base' AND DateDue IS NOT NULL"));
		}

		/// <summary>
		/// A reminder set on an item is stamped by the login (Administrator, 5) on this computer.
		/// </summary>
		[Fact]
		public void ReminderIsStampedByTheLoginOnThisComputer()
		{
			File.Copy(Template("NewExample_tmdb.dat"), file);
			Open();
			int itemID = (int)layers.Item.DBTable.DSTable.Select("Summary = 'Lay the base'")[0]["ItemID"];
			layers.Item.FindCptByID(itemID).SetReminderEvent(new DateTime(2027, 4, 5, 6, 7, 0));
			int hostID = layers.HostCpt.ID;

			Open();
			var row = layers.Database.Tables.Event.FindRow(5, itemID);
			Assert.Equal(new[] { 5, hostID }, new[] { row.ActorIDStamp, row.ComputerIDStamp });
		}

		/// <summary>
		/// The example database's progress is on the program's 0..100 scale (Garden shed 25%, Buy timber done).
		/// </summary>
		[Fact]
		public void ExampleProgressIsInPercent()
		{
			File.Copy(Template("NewExample_tmdb.dat"), file);
			Open();
			Assert.Equal(new object[] { 25.0, 100.0 }, new[] { "Garden shed", "Buy timber" }.Select(name => (object)layers.Item.DBTable.DSTable.Select("Summary = '" + name + "'")[0]["Progress"]));
		}
	}
}
