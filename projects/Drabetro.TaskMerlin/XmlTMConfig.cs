namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The configuration file (TMConfig as XML).
	/// </summary>
	public class XmlTMConfig : XmlSerializedFile<TMConfig>
	{
		internal XmlTMConfig(string filename) : base(filename, "configuration file")
		{
		}

		public TMConfig TMConfig { get { return Data; } }

		/// <summary>
		/// A dialog starts from the settings held in memory: the file is read at start-up and written
		/// on Options OK and at the end, so reading it again would lose the session's settings
		/// (the /db: database, auto-login and its key).
		/// </summary>
		internal void Load()
		{
		}

		/// <summary>
		/// Adds the database just used to the recent databases.
		/// </summary>
		internal void AddCurrentToRecent()
		{
			TMConfig.RecentDatabases.AddRecent(TMConfig.CurrentDatabase.Server, TMConfig.CurrentDatabase.Path);
		}
	}
}
