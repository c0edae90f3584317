using System;
using System.IO;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Opens the help pages (WebHelp beside the program) that the dialogs' Help buttons name.
	/// </summary>
	internal class Help
	{
		/// <summary>
		/// Opens a help page given by its path below the program's folder; a page that is not
		/// installed is reported.
		/// </summary>
		internal static void ShowTopic(string path)
		{
			string file = Path.Combine(Application.StartupPath, path.Replace('\\', Path.DirectorySeparatorChar));
			if (!File.Exists(file))
			{
				MessageBox.Show("The help page \"" + path + "\" is not installed.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			System.Diagnostics.Process.Start(file);
		}

		/// <summary>
		/// The help of an options page (its key in OptionPageKeys) is the options help page.
		/// </summary>
		internal static void ShowHelp(Form form, string optionPageKey)
		{
			ShowTopic(HelpPaths.Options);
		}
	}
}
