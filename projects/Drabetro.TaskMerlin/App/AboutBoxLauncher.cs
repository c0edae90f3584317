/*
 * Opens the about box as a modal dialog, either in full form or with the compact flag set, and
 * disposes the form once the dialog closes.
 */
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin.App
{
	internal class AboutBoxLauncher
	{
		internal static void Show(DocDB db, AppOptions options)
		{
			AboutBoxForm aboutBoxForm = new AboutBoxForm (db, options);
			aboutBoxForm.ShowDialog();
			aboutBoxForm.Dispose();
		}
		internal static void ShowAboutBoxCompact (DocDB db, AppOptions options)
		{
			AboutBoxForm aboutBoxForm = new AboutBoxForm (db, options, true);
			aboutBoxForm.ShowDialog();
			aboutBoxForm.Dispose();
		}
	}
}
