using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The program's settings: the configuration file (TMConfig), the license file (TMReg), the
	/// configuration beside the open database (TMDBConfig) and General, the view of them the
	/// start-up and the options use.
	/// </summary>
	public class AppOptions
	{
		internal TMConfigHandler TMConfigHandler = new TMConfigHandler();
		internal TMRegHandler TMRegHandler = new TMRegHandler();
		internal TMDBConfigHandler TMDBConfigHandler = new TMDBConfigHandler();
		internal SettingsFacade General;

		public AppOptions()
		{
			General = new SettingsFacade(this);
		}

		internal TMConfig TMConfig { get { return TMConfigHandler.XmlFile.TMConfig; } }
		internal TMReg TMReg { get { return TMRegHandler.XmlFile.TMReg; } }
		internal TMDBConfig TMDBConfig { get { return TMDBConfigHandler.XmlFile.TMDBConfig; } }
	}
}
