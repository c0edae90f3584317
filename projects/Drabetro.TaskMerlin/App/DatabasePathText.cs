using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// A database setting as the user reads it: its path, led by "server|" for a database on a
	/// server (the form DatabasePathParser reads back).
	/// </summary>
	internal class DatabasePathText
	{
		private DatabaseSettings Database;

		internal DatabasePathText(DatabaseSettings database)
		{
			Database = database;
		}

		public override string ToString()
		{
			return DatabasePathParser.GetFullServerName(Database.Server) + Database.Path;
		}
	}
}
