using System;
using System.IO;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A handler of a settings file in the user's application data (or wherever a command-line
	/// switch names it). A file that does not exist yet is created.
	/// </summary>
	internal abstract class XmlFileHandler<T> : FileOptionHandler where T : Drabetro.ProductLib.XmlFileBase
	{
		T _XmlFile;
		internal T XmlFile { get { return _XmlFile; } }
		private string defaultName;
		private string kind;

		protected XmlFileHandler(string defaultName, string kind)
		{
			this.defaultName = defaultName;
			this.kind = kind;
		}

		/// <summary>
		/// The folder of the settings files when no switch names them.
		/// </summary>
		internal static string SettingsDirectory
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Drabetro"), "TaskMerlin"); }
		}

		protected abstract T Create(string filename);

		public override bool IsInitialized { get { return _XmlFile != null; } }

		/// <summary>
		/// False, after a message, when the file cannot be made.
		/// </summary>
		public override bool Initialize(string filename)
		{
			try
			{
				if (filename == string.Empty)
				{
					Directory.CreateDirectory(SettingsDirectory);
					filename = Path.Combine(SettingsDirectory, defaultName);
				}
				_XmlFile = Create(Path.GetFullPath(filename));
				if (!File.Exists(_XmlFile.Filename)) _XmlFile.Write();
				return true;
			}
			catch (Exception ex)
			{
				_XmlFile = null;
				MessageBox.Show("Unable to initialize the " + kind + " file \"" + filename + "\": " + ex.Message, "TaskMerlin", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		public override void Terminate()
		{
			_XmlFile = null;
		}

		public override void Read()
		{
			if (_XmlFile == null) return;
			if (File.Exists(_XmlFile.Filename)) _XmlFile.Read();
		}

		public override void Write()
		{
			try
			{
				if (_XmlFile == null) return;
				_XmlFile.Write();
			}
			catch (Exception z)
			{
				MessageBox.Show("Unable to write " + kind + " file at this time: " + z.Message);
			}
		}
	}
}
