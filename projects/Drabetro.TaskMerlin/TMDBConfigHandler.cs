using System;
using System.IO;
using System.Windows.Forms;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
	internal class TMDBConfigHandler : FileOptionHandler
	{
		XmlDBConfig _XmlFile;
		internal XmlDBConfig XmlFile { get { if (_XmlFile == null) { return null; } return _XmlFile; } }

		internal TMDBConfigHandler()
		{
		}

		/// <summary>
		/// The handler counts as initialized from Initialize until Terminate. Read and Write do
		/// nothing outside that window.
		/// </summary>
		public override bool IsInitialized { get { return !(_XmlFile == null); } }

		public override bool Initialize(string filename)
		{
			_XmlFile = new XmlDBConfig(filename);
			return true;
		}
   
		public override void Terminate()
		{
			if (_XmlFile != null)
			{
				_XmlFile = null;
			}
		}
		
		public override void Read()
		{
			if (_XmlFile == null)
			{
				return;
			}

			// A missing file is not an error. The current values stay as they are until the first
			// Write creates the file.
			if (File.Exists(_XmlFile.Filename))
			{
				_XmlFile.Read();
			}
		}
   
		public override void Write()
		{
			try
			{
				if (_XmlFile == null)
				{
					return;
				}

				_XmlFile.Write();
			}
			catch (Exception z)
			{   
				// Write errors are shown to the user and never thrown, so the caller carries on.
				MessageBox.Show("Unable to write database configuration file at this time: " + z.Message);
			}
		}

		internal static new string GetFilename(string dbPath)
		{
			// The suffix is appended to the full path, so "tasks.db" becomes
			// "tasks.db.tmdbconfig". The "new" modifier hides the base class's static GetFilename.
			return dbPath + ".tmdbconfig";
		}
	}
}
