using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A database as the configuration file keeps it: server (empty for a local file), path and
	/// the login remembered for it.
	/// </summary>
	[Serializable()]
	public class DatabaseSettings
	{
		public string Server = string.Empty;
		public string Path = string.Empty;
		public int LastLoginID;
		public bool AutoLogin;
		public string AutoLoginKey = string.Empty;

		public DatabaseSettings() {}

		internal DatabaseSettings(string server, string path)
		{
			Server = server;
			Path = path;
		}
	}
}
