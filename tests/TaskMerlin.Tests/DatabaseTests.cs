extern alias Program;
using System;
using System.Data;
using System.IO;
using Program::System.Data.OleDb;
using Drabetro.TaskMerlin;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// A new database is a copy of a template next to the program, opened through SimpleDBPort;
	/// the SQL below is the program's own.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		SimpleDBPort port;

		static string Template(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", name);
		}

		SimpleDBPort Open(string filename)
		{
			SimpleDBPort opened = new SimpleDBPort();
			opened.Filename = filename;
			opened.Connect();
			return opened;
		}

		object Scalar(string sql)
		{
			return new OleDbCommand(sql, port.Connection).ExecuteScalar();
		}

		public void Dispose()
		{
			port.Disconnect();
			File.Delete(file);
			File.Delete(file + ".compact");
		}

		[Theory]
		[InlineData("New_tmdb.dat")]
		[InlineData("NewExample_tmdb.dat")]
		public void TemplateOpensAtTheProgramVersionWithEveryTable(string template)
		{
			File.Copy(Template(template), file);
			port = Open(file);

			// DatabaseVersionStore and DatabaseVersionChecker
			Assert.Equal(typeof(SimpleDBPort).Assembly.GetName().Version.ToString(), Scalar("SELECT MAX(Version) FROM Information"));
			// DBTable.GetCount unboxes the count as Int32; the Desktop is the root item
			Assert.Equal(1, (int)Scalar("SELECT COUNT(*) FROM Item WHERE ItemID = 1 AND ItemTypeID = 100014"));
			foreach (string table in new[] { "Actor", "ActorSetting", "Attribute", "Computer", "Event", "Filter", "Information", "Item", "Permission", "Setting" })
			{
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = new OleDbCommand("SELECT * FROM " + table, port.Connection);
				adapter.Fill(new DataTable(table));
			}
		}

		[Fact]
		public void InsertBindsByPositionAndIdentityGivesTheNewKey()
		{
			File.Copy(Template("New_tmdb.dat"), file);
			port = Open(file);
			DataTable computers = new DataTable("Computer");
			OleDbDataAdapter adapter = new OleDbDataAdapter();
			adapter.SelectCommand = new OleDbCommand("SELECT * FROM Computer", port.Connection);
			adapter.Fill(computers);

			// DBComputerTable's insert, and DocDB's identity query run from the RowUpdated handler
			adapter.InsertCommand = new OleDbCommand("INSERT INTO `Computer` (`ParentComputerID`, `Name`, `Address`, `Data`, `Flags`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?, ?, ?)", port.Connection);
			foreach (string column in new[] { "ParentComputerID", "Name", "Address", "Data", "Flags", "ComputerIDStamp", "ActorIDStamp", "DateStamp" })
				adapter.InsertCommand.Parameters.Add(new OleDbParameter(column, column == "DateStamp" ? OleDbType.Date : OleDbType.Integer, 0, column));
			adapter.InsertCommand.Parameters["Name"].OleDbType = OleDbType.Variant;
			adapter.InsertCommand.Parameters["Address"].OleDbType = OleDbType.Variant;
			adapter.InsertCommand.Parameters["Data"].OleDbType = OleDbType.Variant;
			OleDbCommand identity = new OleDbCommand("SELECT @@IDENTITY", port.Connection);
			adapter.RowUpdated += (sender, e) => e.Row["ComputerID"] = (int)identity.ExecuteScalar();

			DateTime stamp = new DateTime(2026, 3, 4, 5, 6, 7);
			DataRow row = computers.Rows.Add(null, 1, "Laptop", "10.0.0.2", "", 0, 1, 1, stamp);
			adapter.Update(new[] { row });

			Assert.Equal(2, row["ComputerID"]);
			computers.Clear();
			adapter.Fill(computers);
			Assert.Equal(new object[] { 2, 1, "Laptop", "10.0.0.2", "", 0, 1, 1, stamp }, computers.Rows[1].ItemArray);
		}

		[Fact]
		public void CompactThroughJroKeepsTheData()
		{
			File.Copy(Template("NewExample_tmdb.dat"), file);
			port = Open(file);
			object items = Scalar("SELECT COUNT(*) FROM Item");
			port.Disconnect();

			// Database.CompactAndRepair
			new JRO.JetEngineClass().CompactDatabase(
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file,
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ".compact;Jet OLEDB:Engine Type=5");

			port = Open(file + ".compact");
			Assert.Equal(items, Scalar("SELECT COUNT(*) FROM Item"));
			Assert.Equal("Lay the base", Scalar("SELECT Summary FROM Item WHERE DateDue IS NOT NULL"));
		}
	}
}
