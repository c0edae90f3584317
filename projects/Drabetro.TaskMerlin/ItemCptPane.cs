using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Cpts.Item;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Sets, snoozes and dismisses the reminders of the items selected in a pane: its split
	/// button sets the user's default snooze time, its menu is the snooze menu.
	/// </summary>
	internal abstract class ItemCptPane : IDisposable
	{
		protected ExplorerController Explorer;
		private SnoozeMenu SnoozeMenu;
		private bool Disposed;

		protected abstract ToolStripSplitButton SplitButton { get; }
		protected abstract ItemCpt GetSelectedCpt();
		protected abstract ItemCpt SelectFirstCpt();
		protected abstract CptList GetSelectedCpts();
		protected abstract void SetSelectedCpts(CptList cpts);

		private DBCptLayers DBLayers { get { return Explorer.DBLayers; } }

		internal ItemCptPane(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		internal void Initialize()
		{
			SnoozeMenu = new SnoozeMenu(DBLayers);
			SplitButton.DropDown = SnoozeMenu.Menu;
			LoadEventHandlers();
		}

		internal void Terminate()
		{
			UnloadEventHandlers();
			// Mono's ToolStripDropDownItem.DropDown setter takes no null, so the menu stays attached until disposed.
			SnoozeMenu.Dispose();
			SnoozeMenu = null;
		}

		protected virtual void LoadEventHandlers()
		{
			SnoozeMenu.SnoozeChosen += new TimestampChangedHandler(OnSnoozeChosen);
			SnoozeMenu.CustomizeRequested += new EventHandler(OnCustomizeRequested);
			SnoozeMenu.DismissRequested += new EventHandler(OnDismissRequested);
		}

		protected virtual void UnloadEventHandlers()
		{
			SnoozeMenu.SnoozeChosen -= new TimestampChangedHandler(OnSnoozeChosen);
			SnoozeMenu.CustomizeRequested -= new EventHandler(OnCustomizeRequested);
			SnoozeMenu.DismissRequested -= new EventHandler(OnDismissRequested);
		}

		~ItemCptPane()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			if (Disposed)
			{
				return;
			}
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (Disposed)
			{
				return;
			}
			if (disposing)
			{
				Explorer = null;
			}
			Disposed = true;
		}

		/// <summary>
		/// Runs a reminder change on each selected item and keeps the selection, which the change
		/// of the reminder columns can reset.
		/// </summary>
		private void ForSelected(string done, Action<ItemCpt> action)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				CptList cpts = GetSelectedCpts();
				if (cpts == null || cpts.Count == 0)
				{
					Explorer.StatusStrip.ShowNoTasksError();
					return;
				}
				foreach (ItemCpt cpt in cpts)
				{
					action(cpt);
				}
				SetSelectedCpts(cpts);
				Explorer.StatusStrip.Show(done);
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Reminder could not be set", "", ex);
			}
		}

		/// <summary>
		/// The split button sets the default snooze time of the user's reminder options.
		/// </summary>
		protected void OnSetReminderClicked(object sender, EventArgs e)
		{
			DateTime instant = DBLayers.LoginCpt.ReminderSnoozeDefault;
			ForSelected("Reminder set for " + instant.ToString(), delegate(ItemCpt cpt) { Reminder.SetReminder(cpt, instant); });
		}

		private void OnSnoozeChosen(object sender, DateTime instant)
		{
			ForSelected("Reminder set for " + instant.ToString(), delegate(ItemCpt cpt) { Reminder.SetReminder(cpt, instant); });
		}

		private void OnDismissRequested(object sender, EventArgs e)
		{
			ForSelected("Reminder dismissed", delegate(ItemCpt cpt) { cpt.ClearReminderEvent(); cpt.CalculateReminderForCptOnly(); cpt.Layer.RefreshRemindersChanged(); });
		}

		/// <summary>
		/// The custom reminder is set on the first selected item.
		/// </summary>
		private void OnCustomizeRequested(object sender, EventArgs e)
		{
			try
			{
				ItemCpt cpt = SelectFirstCpt();
				if (cpt == null)
				{
					Explorer.StatusStrip.ShowNoTasksError();
					return;
				}
				SnoozeMenu.SetCustomReminder(cpt);
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Reminder could not be set", "", ex);
			}
		}
	}
}
