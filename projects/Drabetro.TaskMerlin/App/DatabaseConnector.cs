namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Makes a database the current one in the configuration; the next session opens it.
	/// </summary>
	internal class DatabaseConnector
	{
		internal static void SetCurrentDatabase(AppOptions options, string server, string path)
		{
			DatabaseSettings current = options.TMConfig.CurrentDatabase;
			// The login remembered for the current database does not carry over to another one.
			if (current.Server != server || current.Path != path)
				options.TMConfig.CurrentDatabase = new DatabaseSettings(server, path);
		}

		internal static void SetCurrentDatabase(AppOptions options, DatabaseSettings database)
		{
			SetCurrentDatabase(options, database.Server, database.Path);
		}
	}
}
