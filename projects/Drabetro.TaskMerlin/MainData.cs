using System;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The data of one session: the current database (General.DatabasePath) opened through DBCptLayers
	/// over a SimpleDBPort, with the program's message handler, the custom images beside the
	/// database and the license-gated features.
	/// </summary>
	internal class MainData : IDisposable
	{
		private MainApp App;
		internal DBCptLayers DBLayers;

		internal MainData(MainApp app)
		{
			App = app;
		}

		internal void LoadData()
		{
			AppOptions options = App.Options;
			options.TMDBConfigHandler.Initialize(TMDBConfigHandler.GetFilename(options.General.DatabasePath));
			options.TMDBConfigHandler.Read();

			DefaultApplication application = new DefaultApplication(ApplicationID.TaskMerlin, Product.Version);
			application.Edition = (int)EditionHelper.EditionFromRegistration(options.TMReg);
			int.TryParse(options.TMReg.Registration.Count, out application.LicenseCount);
			application.LicenseAcquired = options.TMReg.Registration.Acquired;

			SimpleDBPort port = new SimpleDBPort();
			port.Filename = options.General.DatabasePath;
			port.IsSharedMode = options.TMDBConfig.Shared;

			DBLayers = new DBCptLayers(application, port, App.MsgHandler, new TMImagesHandler(), new Features(options));
			App.MsgHandler.SetDatabase(DBLayers.Database);
			if (!port.IsConnected) return;
			DBLayers.LoadData(true);
			DBLayers.LoadGlobal();
		}

		/// <summary>
		/// Closes the database and saves the database configuration.
		/// </summary>
		internal void UnloadData()
		{
			App.MsgHandler.ClearDatabase();
			if (DBLayers != null && DBLayers.DBPort.IsConnected)
			{
				DBLayers.UnloadGlobal();
				DBLayers.UnloadData(true);
			}
			Dispose();
			App.Options.TMDBConfigHandler.Write();
			App.Options.TMDBConfigHandler.Terminate();
		}

		public void Dispose()
		{
			if (DBLayers == null) return;
			DBLayers.Dispose();
			DBLayers = null;
		}
	}
}
