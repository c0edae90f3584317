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
		/// Reads the file again when it exists, so a dialog starts from the saved values.
		/// </summary>
		internal void Load()
		{
			if (System.IO.File.Exists(Filename)) Read();
		}

		/// <summary>
		/// Adds the database just used to the recent databases.
		/// </summary>
		internal void HE()
		{
			TMConfig.RecentDatabases.AddRecent(TMConfig.CurrentDatabase.Server, TMConfig.CurrentDatabase.Path);
		}
	}
}
