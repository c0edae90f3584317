using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Runs the database action (save as, backup, compact, repair) that the last session left
	/// pending for the time between two sessions.
	/// </summary>
	internal class AppLauncher
	{
		internal DatabaseManager Database = new DatabaseManager();

		/// <summary>
		/// MainApp.RunSession calls this once the main window has closed and hands no form; the
		/// action then shows its wait cursor and messages on a hidden form of its own.
		/// </summary>
		internal void RunPendingAction(AppOptions options, Form form)
		{
			using (Form owner = (form == null) ? new Form() : null)
			{
				Database.RunPendingAction(options, form ?? owner);
			}
		}
	}
}
