namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The database configuration file (TMDBConfig as XML).
	/// </summary>
	public class XmlDBConfig : XmlSerializedFile<TMDBConfig>
	{
		internal XmlDBConfig(string filename) : base(filename, "database configuration file")
		{
		}

		public TMDBConfig TMDBConfig { get { return Data; } }
	}
}
