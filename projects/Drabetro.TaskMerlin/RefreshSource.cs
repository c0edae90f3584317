using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Raises the explorer's view requests from the main window: Changed when the user asks for
	/// the shared data to be refreshed (the refresh toolbar button), Show when the tip of the day
	/// is asked for, QuickNotesClicked when the quick notes toolbar button is clicked. Its listeners know it as
	/// TipEventSource as well.
	/// </summary>
	internal class RefreshSource : IDisposable
	{
		private ExplorerController Explorer;

		internal event EventHandler Changed;
		internal event EventHandler Show;
		internal event EventHandler QuickNotesClicked;

		internal RefreshSource(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		internal void Initialize()
		{
			Explorer.MainForm.tbMainRefresh.Click += new EventHandler(Refresh_Click);
			Explorer.MainForm.miHelpTips.Click += new EventHandler(Tips_Click);
			Explorer.MainForm.tbQuickNotes.Click += new EventHandler(QuickNotes_Click);
		}

		internal void Terminate()
		{
			Explorer.MainForm.tbMainRefresh.Click -= new EventHandler(Refresh_Click);
			Explorer.MainForm.miHelpTips.Click -= new EventHandler(Tips_Click);
			Explorer.MainForm.tbQuickNotes.Click -= new EventHandler(QuickNotes_Click);
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		private void Tips_Click(object sender, EventArgs e)
		{
			if (Show != null)
			{
				Show(this, EventArgs.Empty);
			}
		}

		private void QuickNotes_Click(object sender, EventArgs e)
		{
			if (QuickNotesClicked != null)
			{
				QuickNotesClicked(this, EventArgs.Empty);
			}
		}

		public void Dispose()
		{
			Changed = null;
			Show = null;
			QuickNotesClicked = null;
			Explorer = null;
		}
	}
}
