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

		internal void bnf(AppOptions options, Form form)
		{
			Database.RunPendingAction(options, form);
		}
	}
}
