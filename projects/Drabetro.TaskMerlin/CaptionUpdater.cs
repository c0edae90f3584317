using System;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Keeps the main window caption: the product name, the database (its description, else its
	/// file name) and the logged-in user.
	/// </summary>
	internal class CaptionUpdater : IDisposable
	{
		private AppOptions Options;
		private DBCptLayers DBLayers;
		private MainForm MainForm;

		internal CaptionUpdater(AppOptions options, DBCptLayers dbLayers, MainForm mainForm)
		{
			Options = options;
			DBLayers = dbLayers;
			MainForm = mainForm;
		}

		internal void Initialize()
		{
			string database = DBLayers.Database.Tables.Information.Description;
			if (database == string.Empty)
			{
				database = System.IO.Path.GetFileName(Options.General.DatabasePath);
			}
			MainForm.Text = Product.Name + " - " + database + " [" + DBLayers.LoginCpt.Name + "]";
		}

		internal void Terminate()
		{
			MainForm.Text = Product.Name;
		}

		public void Dispose()
		{
			Options = null;
			DBLayers = null;
			MainForm = null;
		}
	}
}
