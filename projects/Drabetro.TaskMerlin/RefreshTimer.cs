using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The explorer's clock: once a minute, while started, it lets the view manager, the reminders
	/// and the shared-data refresh check what is due.
	/// </summary>
	internal class RefreshTimer : IDisposable
	{
		private const int Interval = 60000;

		private ExplorerController Explorer;
		private Timer Timer;

		internal RefreshTimer(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		internal void Initialize()
		{
			Timer = new Timer();
			Timer.Interval = Interval;
			Timer.Tick += new EventHandler(Timer_Tick);
		}

		internal void Terminate()
		{
			Stop();
			Timer.Tick -= new EventHandler(Timer_Tick);
			Timer.Dispose();
			Timer = null;
		}

		internal void Start()
		{
			Timer.Start();
		}

		internal void Stop()
		{
			Timer.Stop();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			Explorer.DBLayers.ViewManager.HandleTimerTick();
			Explorer.ItemGridPane.Reminder.HandleTimerTick();
			Explorer.Reminders.HandleTimerTick();
		}

		public void Dispose()
		{
			if (Timer != null)
			{
				Timer.Dispose();
				Timer = null;
			}
			Explorer = null;
		}
	}
}
