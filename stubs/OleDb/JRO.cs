// Stand-in for JRO (Jet and Replication Objects), whose COM JetEngine compacts a Jet database:
// here it compacts the SQLite file of stubs/OleDb into a new file.
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace JRO
{
	public interface JetEngine
	{
		void CompactDatabase(string SourceConnection, string Destconnection);
	}

	public class JetEngineClass : JetEngine
	{
		/// <summary>
		/// Writes a compacted copy of the source into the destination, which must not exist yet.
		/// </summary>
		public virtual void CompactDatabase(string SourceConnection, string Destconnection)
		{
			string destination = OleDbConnection.FilePath(Destconnection);
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + OleDbConnection.FilePath(SourceConnection) + ";Version=3;FailIfMissing=True"))
			{
				try
				{
					connection.Open();
					using (SqliteCommand command = new SqliteCommand("VACUUM INTO ?", connection))
					{
						command.Parameters.Add(new SqliteParameter { Value = destination });
						command.ExecuteNonQuery();
					}
				}
				catch (SqliteException e)
				{
					throw JetSql.Error(e);
				}
			}
		}
	}
}
