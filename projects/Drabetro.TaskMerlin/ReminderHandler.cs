/*
 * Fits the ItemCptPane base to the calendar: it supplies the calendar's reminder split button, and
 * it reads and writes the selection through the calendar component. Loading wires this class's
 * button click before the base handlers, and unloading removes it in the same order.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The reminder button of the calendar: sets, snoozes and dismisses the reminders of the
	/// calendar's selected items.
	/// </summary>
	internal class ReminderHandler : ItemCptPane
	{
		private ItemCptCalendar Calendar { get { return this.Explorer.CalendarViewPane.CalendarCpt; } }

		protected override ToolStripSplitButton SplitButton { get { return this.Explorer.CalendarViewPane.CalendarViewControl.tbiCalendarReminder; } }

		internal ReminderHandler(ExplorerController explorer)
			: base(explorer)
		{
		}

		protected override void LoadEventHandlers()
		{
			this.SplitButton.ButtonClick += new EventHandler(this.OnSetReminderClicked);
			base.LoadEventHandlers();
		}

		protected override void UnloadEventHandlers()
		{
			this.SplitButton.ButtonClick -= new EventHandler(this.OnSetReminderClicked);
			base.UnloadEventHandlers();
		}

		protected override ItemCpt GetSelectedCpt() { return this.Calendar.GetSelectedCpt(); }

		/// <summary>
		/// Narrows the calendar selection to its first item and returns that item; it returns null
		/// and leaves the selection alone when nothing is selected.
		/// </summary>
		protected override ItemCpt SelectFirstCpt()
		{
			CptList cptList = this.Calendar.SelectedCpts;
			if (cptList == null || cptList.Count <= 0) return null;
			ItemCpt cpt = (ItemCpt)cptList[0];
			CptList single = new CptList();
			single.Add(cpt);
			// The one-item list replaces the selection, so later actions see only this item.
			this.Calendar.SelectedCpts = single;
			return cpt;
		}

		protected override CptList GetSelectedCpts() { return this.Calendar.SelectedCpts; }

		protected override void SetSelectedCpts(CptList cpts) { this.Calendar.SelectedCpts = cpts; }
	}
}
