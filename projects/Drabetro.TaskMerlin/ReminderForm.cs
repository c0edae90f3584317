/*
 * Lists the items whose rows pass the current-reminders row filter, with each list entry's Tag
 * holding its ItemCpt. The buttons act on the selection. Open selects the first item in the
 * explorer and opens it. Snooze shows a SnoozeMenu whose events come back here to set reminders
 * and refresh the list. Dismiss clears each item's reminder event, recalculates its reminder and
 * then notifies the item layer. The constructor subscribes to the menu's events, and FormClosed
 * removes those subscriptions and disposes the menu.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Cpts.Item;
using Drabetro.TaskMerlin.DB;
using Control = System.Windows.Forms.Control;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The reminders popup: the user's current reminders, to open, snooze or dismiss. It stays
	/// open and is refreshed when the reminders change or new ones fall due.
	/// </summary>
	internal class ReminderForm : KryptonForm
	{
		private ExplorerController Explorer;
		private DBCptLayers DBLayers;
		private SnoozeMenu SnoozeMenu;
		private ListView lvReminders;
		private Button btnOpen;
		private Button btnSnooze;
		private Button btnDismiss;
		private Button btnDismissAll;

		/// <summary>
		/// The login actor's reminder settings drive TopMost and auto-close on each refresh.
		/// </summary>
		private ActorCpt ActorCpt { get { return DBLayers.LoginCpt; } }

		internal ReminderForm(ExplorerController explorer, DBCptLayers dbLayers, ItemColumns columns)
		{
			Explorer = explorer;
			DBLayers = dbLayers;
			InitializeComponent();
			SnoozeMenu = new SnoozeMenu(dbLayers);
			SnoozeMenu.SnoozeChosen += new TimestampChangedHandler(OnSnoozeChosen);
			SnoozeMenu.CustomizeRequested += new EventHandler(OnCustomizeRequested);
			// The menu's dismiss reuses the button handler, so it acts on the list selection.
			SnoozeMenu.DismissRequested += new EventHandler(btnDismiss_Click);
			// The first fill uses View, so an empty list does not close the window while it is
			// being built.
			RefreshData(ViewAction.View);
		}

		private void InitializeComponent()
		{
			ClientSize = new Size(444, 256);
			lvReminders = new ListView();
			lvReminders.View = System.Windows.Forms.View.Details;
			lvReminders.FullRowSelect = true;
			lvReminders.HideSelection = false;
			lvReminders.Columns.Add("Subject", 260);
			lvReminders.Columns.Add("Reminder", 140);
			lvReminders.Location = new Point(12, 12);
			lvReminders.Size = new Size(420, 200);
			lvReminders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvReminders.DoubleClick += new EventHandler(btnOpen_Click);
			btnOpen = NewButton("&Open Item", 12, btnOpen_Click);
			btnSnooze = NewButton("&Snooze", 118, btnSnooze_Click);
			btnDismiss = NewButton("&Dismiss", 224, btnDismiss_Click);
			btnDismissAll = NewButton("Dismiss &All", 330, btnDismissAll_Click);
			Controls.AddRange(new Control[] { lvReminders, btnOpen, btnSnooze, btnDismiss, btnDismissAll });
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Reminders";
			Name = "ReminderForm";
			FormClosed += new FormClosedEventHandler(ReminderForm_FormClosed);
		}

		/// <summary>
		/// All buttons sit on the row at y = 222, anchored to the bottom left and spaced 106 pixels
		/// apart (100 wide plus a 6 gap).
		/// </summary>
		private Button NewButton(string text, int x, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Location = new Point(x, 222);
			button.Size = new Size(100, 24);
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			button.Click += click;
			return button;
		}

		/// <summary>
		/// Lists the current reminders, the earliest first; new ones found by the timer bring the
		/// window forward (on top, as the reminder options say).
		/// </summary>
		internal void RefreshData(ViewAction reason)
		{
			lvReminders.BeginUpdate();
			lvReminders.Items.Clear();
			DataView view = new DataView(DBLayers.Item.DBTable.DSTable);
			view.RowFilter = DBLayers.Filter.InvariantCpts.CurrentRemindersCpt.RowFilter;
			foreach (DataRowView rowView in view)
			{
				// Rows that have no component are skipped.
				ItemCpt cpt = DBLayers.Item.DBTable.Cpt((DSDatabase.ItemRow)rowView.Row);
				if (cpt == null)
				{
					continue;
				}
				ListViewItem item = lvReminders.Items.Add(cpt.Name);
				// A null reminder date shows as empty text; otherwise it uses the culture's
				// general short date and time.
				item.SubItems.Add(cpt.DBRow.DateReminder == null ? string.Empty : ((DateTime)cpt.DBRow.DateReminder).ToString("g"));
				item.Tag = cpt;
			}
			view.Dispose();
			lvReminders.EndUpdate();
			TopMost = ActorCpt.Settings.Reminders.TopMost;
			// The window closes only on a Refresh that leaves the list empty, and only when
			// auto-close is on.
			if (ActorCpt.Settings.Reminders.AutoClose && lvReminders.Items.Count == 0 && reason == ViewAction.Refresh)
			{
				Close();
			}
		}

		private CptList SelectedCpts()
		{
			CptList cpts = new CptList();
			foreach (ListViewItem item in lvReminders.SelectedItems)
			{
				cpts.Add((ItemCpt)item.Tag);
			}
			return cpts;
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			CptList cpts = SelectedCpts();
			// Only the first selected item is opened.
			if (cpts.Count > 0)
			{
				Explorer.SelectItem((ItemCpt)cpts[0], true);
				Explorer.ItemGridPane.OpenItem((ItemCpt)cpts[0]);
			}
		}

		private void btnSnooze_Click(object sender, EventArgs e)
		{
			SnoozeMenu.Menu.Show(btnSnooze, new Point(0, btnSnooze.Height));
		}

		/// <summary>
		/// Gives every selected item a reminder at the chosen time, then refreshes, which can
		/// auto-close an emptied window.
		/// </summary>
		private void OnSnoozeChosen(object sender, DateTime instant)
		{
			foreach (ItemCpt cpt in SelectedCpts())
			{
				Reminder.SetReminder(cpt, instant);
			}
			RefreshData(ViewAction.Refresh);
		}

		private void OnCustomizeRequested(object sender, EventArgs e)
		{
			CptList cpts = SelectedCpts();
			// A custom time is set for the first selected item only, and the list is refreshed
			// only if SetCustomReminder returns true.
			if (cpts.Count > 0 && SnoozeMenu.SetCustomReminder((ItemCpt)cpts[0]))
			{
				RefreshData(ViewAction.Refresh);
			}
		}

		private void btnDismiss_Click(object sender, EventArgs e)
		{
			foreach (ItemCpt cpt in SelectedCpts())
			{
				cpt.ClearReminderEvent();
				cpt.CalculateReminderForCptOnly();
			}
			DBLayers.Item.RefreshRemindersChanged();
		}

		private void btnDismissAll_Click(object sender, EventArgs e)
		{
			// Acts on every listed item, whatever is selected.
			foreach (ListViewItem item in lvReminders.Items)
			{
				((ItemCpt)item.Tag).ClearReminderEvent();
				((ItemCpt)item.Tag).CalculateReminderForCptOnly();
			}
			DBLayers.Item.RefreshRemindersChanged();
		}

		private void ReminderForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Removing a new delegate works because delegates with the same target and method
			// compare equal.
			SnoozeMenu.SnoozeChosen -= new TimestampChangedHandler(OnSnoozeChosen);
			SnoozeMenu.CustomizeRequested -= new EventHandler(OnCustomizeRequested);
			SnoozeMenu.DismissRequested -= new EventHandler(btnDismiss_Click);
			SnoozeMenu.Dispose();
		}
	}
}
