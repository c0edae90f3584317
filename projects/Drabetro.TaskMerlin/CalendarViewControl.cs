/*
 * Calendar pane control with a toolbar and a context menu over an RCalendar; several commands have
 * a toolbar twin and a menu twin wired to the same handler. Initialize must run before any click,
 * because the handlers reach the layers through Explorer. It builds the filter menu, sets the
 * enabled states and the tooltip from the item-type and status-type defaults, and subscribes the
 * handlers. Terminate removes those handlers again before clearing Explorer and CalendarCpt. Each
 * command runs through Run, and filter picks are passed on through FilterClicked rather than
 * handled here.
 */
using System;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides the calendar and its toolbar in the Calendar pane: new calendar items, the status
	/// buttons and the secondary filter menu.
	/// </summary>
	public class CalendarViewControl : UserControl
	{
		internal ToolStrip tbCalendar;
		internal ToolStripSplitButton NiiiNewItem;
		internal ToolStripMenuItem NiiiNewItemInGrid;
		internal ToolStripButton NmiCalendarEventItemLevelOrStatus;
		internal ToolStripButton NmiCalendarStatus;
		internal ToolStripDropDownButton tbiCalendarFilter;
		/// <summary>Sets a reminder on the selected calendar items; its menu is the snooze menu.</summary>
		internal ToolStripSplitButton tbiCalendarReminder;
		/// <summary>Prints the calendar (CalendarPrinter); its menu has the print preview.</summary>
		internal ToolStripSplitButton tbCalendarPrint;
		internal ToolStripMenuItem miCalendarPrintPreview;

		internal ContextMenuStrip mnuCalendar;
		internal ToolStripMenuItem NmiCalendarNewItem;
		internal ToolStripMenuItem NmiCalendarItemLevelOrStatus;
		internal ToolStripMenuItem NmiCalendarViewStatusType;

		internal RCalendar Calendar;

		private ImageContextMenu FilterMenu;
		private ExplorerController Explorer;
		private ItemCptCalendar CalendarCpt;

		/// <summary>
		/// Valid only between Initialize and Terminate, since Explorer is null outside them.
		/// </summary>
		private DBCptLayers DBLayers { get { return Explorer.DBLayers; } }

		/// <summary>
		/// Raised with the clicked filter's Cpt, or with null for Manage Filters, whose menu item
		/// has no tag.
		/// </summary>
		internal event CptEventHandler FilterClicked;

		public CalendarViewControl()
		{
			InitializeComponent();
		}

		private static ToolStripMenuItem MenuItem(string name, string text)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Name = name;
			return item;
		}

		private void InitializeComponent()
		{
			this.NiiiNewItemInGrid = MenuItem("NiiiNewItemInGrid", "New &Item");
			this.NiiiNewItem = new ToolStripSplitButton("New");
			this.NiiiNewItem.Name = "NiiiNewItem";
			this.NiiiNewItem.DropDownItems.Add(this.NiiiNewItemInGrid);
			this.NmiCalendarEventItemLevelOrStatus = new ToolStripButton();
			this.NmiCalendarEventItemLevelOrStatus.Name = "NmiCalendarEventItemLevelOrStatus";
			this.NmiCalendarEventItemLevelOrStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.NmiCalendarStatus = new ToolStripButton();
			this.NmiCalendarStatus.Name = "NmiCalendarStatus";
			this.NmiCalendarStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.NmiCalendarStatus.CheckOnClick = true;
			this.tbiCalendarFilter = new ToolStripDropDownButton("Filter");
			this.tbiCalendarFilter.Name = "tbiCalendarFilter";
			this.tbiCalendarFilter.ToolTipText = "Show only the calendar items of a filter";
			this.tbiCalendarReminder = new ToolStripSplitButton("Reminder");
			this.tbiCalendarReminder.Name = "tbiCalendarReminder";
			this.tbiCalendarReminder.ToolTipText = "Set a reminder on the selected items";
			this.miCalendarPrintPreview = MenuItem("miCalendarPrintPreview", "Print Pre&view...");
			this.tbCalendarPrint = new ToolStripSplitButton("Print");
			this.tbCalendarPrint.Name = "tbCalendarPrint";
			this.tbCalendarPrint.ToolTipText = "Print the calendar";
			this.tbCalendarPrint.DropDownItems.Add(this.miCalendarPrintPreview);
			this.tbCalendar = new ToolStrip();
			this.tbCalendar.Name = "tbCalendar";
			this.tbCalendar.GripStyle = ToolStripGripStyle.Hidden;
			this.tbCalendar.Items.AddRange(new ToolStripItem[] { this.NiiiNewItem, new ToolStripSeparator(), this.NmiCalendarEventItemLevelOrStatus, this.NmiCalendarStatus, this.tbiCalendarFilter, new ToolStripSeparator(), this.tbiCalendarReminder, new ToolStripSeparator(), this.tbCalendarPrint });
			// Under Mono an item that once overflowed the narrow first layout keeps its overflow place when it
			// comes back, drawn over the first buttons; the items never overflow.
			foreach (ToolStripItem item in this.tbCalendar.Items)
				item.Overflow = ToolStripItemOverflow.Never;

			this.NmiCalendarNewItem = MenuItem("NmiCalendarNewItem", "New &Item");
			this.NmiCalendarItemLevelOrStatus = MenuItem("NmiCalendarItemLevelOrStatus", "Set the status of selected items");
			this.NmiCalendarViewStatusType = MenuItem("NmiCalendarViewStatusType", "Show items within the calendar");
			this.NmiCalendarViewStatusType.CheckOnClick = true;
			this.mnuCalendar = new ContextMenuStrip();
			this.mnuCalendar.Name = "mnuCalendar";
			this.mnuCalendar.Items.AddRange(new ToolStripItem[] { this.NmiCalendarNewItem, new ToolStripSeparator(), this.NmiCalendarItemLevelOrStatus, this.NmiCalendarViewStatusType });

			this.Calendar = new RCalendar();
			this.Calendar.Name = "Calendar";
			this.Calendar.Dock = DockStyle.Fill;
			this.Calendar.ContextMenuStrip = this.mnuCalendar;
			this.Controls.Add(this.Calendar);
			this.Controls.Add(this.tbCalendar);
			this.Name = "CalendarViewControl";
		}

		internal void Initialize(ExplorerController explorer, ItemCptCalendar calendarCpt)
		{
			Explorer = explorer;
			CalendarCpt = calendarCpt;
			ResetItemFilterMenu();
			EnableCalendarItemType();
			EnableStatusType();
			SetTipName();
			// The toolbar button and the menu item mirror the same view-manager setting, so they
			// start equal.
			NmiCalendarStatus.Checked = NmiCalendarViewStatusType.Checked = DBLayers.ViewManager.ShowCheckedItemsInCalendar;
			NiiiNewItem.ButtonClick += new EventHandler(NewItem_Click);
			NiiiNewItemInGrid.Click += new EventHandler(NewItem_Click);
			NmiCalendarNewItem.Click += new EventHandler(NewItem_Click);
			NmiCalendarEventItemLevelOrStatus.Click += new EventHandler(SetStatus_Click);
			NmiCalendarItemLevelOrStatus.Click += new EventHandler(SetStatus_Click);
			NmiCalendarStatus.Click += new EventHandler(ShowStatus_Click);
			NmiCalendarViewStatusType.Click += new EventHandler(ShowStatus_Click);
			tbCalendarPrint.ButtonClick += new EventHandler(Print_Click);
			miCalendarPrintPreview.Click += new EventHandler(PrintPreview_Click);
		}

		/// <summary>
		/// Unsubscribing with new delegates of the same methods removes the ones Initialize added,
		/// because delegate equality compares target and method.
		/// </summary>
		internal void Terminate()
		{
			NiiiNewItem.ButtonClick -= new EventHandler(NewItem_Click);
			NiiiNewItemInGrid.Click -= new EventHandler(NewItem_Click);
			NmiCalendarNewItem.Click -= new EventHandler(NewItem_Click);
			NmiCalendarEventItemLevelOrStatus.Click -= new EventHandler(SetStatus_Click);
			NmiCalendarItemLevelOrStatus.Click -= new EventHandler(SetStatus_Click);
			NmiCalendarStatus.Click -= new EventHandler(ShowStatus_Click);
			NmiCalendarViewStatusType.Click -= new EventHandler(ShowStatus_Click);
			tbCalendarPrint.ButtonClick -= new EventHandler(Print_Click);
			miCalendarPrintPreview.Click -= new EventHandler(PrintPreview_Click);
			DestroyFilterMenu();
			CalendarCpt = null;
			Explorer = null;
		}

		private void Print_Click(object sender, EventArgs e)
		{
			CalendarPrinter printer = new CalendarPrinter(Calendar, DBLayers);
			printer.Print();
			printer.Dispose();
		}

		private void PrintPreview_Click(object sender, EventArgs e)
		{
			CalendarPrinter printer = new CalendarPrinter(Calendar, DBLayers);
			printer.ShowPreview();
			printer.Dispose();
		}

		internal void EnableCalendarItemType()
		{
			// The new-item commands need a default calendar item type; without one both stay
			// disabled.
			bool enabled = DBLayers.Attributes.ItemType.DefaultCalendarCpt != null;
			NiiiNewItem.Enabled = enabled;
			NmiCalendarNewItem.Enabled = enabled;
		}

		internal void EnableStatusType()
		{
			// The status commands mark items with the status type's checked value, so they are off
			// when none is defined.
			bool enabled = DBLayers.Attributes.StatusType.CheckedCpt != null;
			NmiCalendarEventItemLevelOrStatus.Enabled = enabled;
			NmiCalendarItemLevelOrStatus.Enabled = enabled;
		}

		/// <summary>
		/// The new item button is named after the default calendar item type.
		/// </summary>
		internal void SetTipName()
		{
			AttributeCpt typeCpt = DBLayers.Attributes.ItemType.DefaultCalendarCpt;
			// With no default type the tip reads "New Item".
			NiiiNewItem.ToolTipText = "New " + (typeCpt == null ? "Item" : typeCpt.Name);
		}

		/// <summary>
		/// The toolbar and menu are off while a calendar item is edited in place.
		/// </summary>
		internal void EnableEditControls(bool enabled)
		{
			tbCalendar.Enabled = enabled;
			mnuCalendar.Enabled = enabled;
		}

		private void DestroyFilterMenu()
		{
			if (FilterMenu != null)
			{
				Cpts.Control.DestroyImageMenuItems(FilterMenu.Items, new EventHandler(Filter_Click));
				FilterMenu.Dispose();
				FilterMenu = null;
			}
		}

		/// <summary>
		/// Builds the filter menu from the filter view; its last item opens the filter manager.
		/// </summary>
		internal void ResetItemFilterMenu()
		{
			// The old menu's items are unhooked and disposed first, so repeated resets do not pile
			// up handlers.
			DestroyFilterMenu();
			string tree = DBLayers.Filter.GetFilterViewAndCategorizedTree(false);
			// An empty filter tree gives a bare menu with only the filter image list; the
			// separator and Manage Filters item below are still added.
			FilterMenu = tree.Length == 0 ? new ImageContextMenu(DBLayers.Filter.SimpleImageList) : Cpts.Control.CreateNewContextMenu(DBLayers.Filter, null, null, new EventHandler(Filter_Click), tree);
			ToolStripMenuItem manage = new ToolStripMenuItem("&Manage Filters...");
			manage.Click += new EventHandler(Filter_Click);
			FilterMenu.Items.Add(new ToolStripSeparator());
			FilterMenu.Items.Add(manage);
			tbiCalendarFilter.DropDown = FilterMenu;
		}

		private void Filter_Click(object sender, EventArgs e)
		{
			if (FilterClicked != null)
			{
				FilterClicked(this, new CptEventArgs(((ToolStripItem)sender).Tag as Cpt));
			}
		}

		/// <summary>
		/// Wraps every command so that an exception becomes a warning message instead of escaping
		/// the event handler.
		/// </summary>
		private void Run(Action action)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				action();
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Calendar button click failed", "", ex);
			}
		}

		private void NewItem_Click(object sender, EventArgs e)
		{
			Run(delegate { Explorer.CalendarViewPane.CreateItem(DBLayers.Attributes.ItemType.DefaultCalendarCpt); });
		}

		private void SetStatus_Click(object sender, EventArgs e)
		{
			Run(delegate
			{
				CptList cpts = CalendarCpt.SelectedCpts;
				// With no calendar selection the status bar shows an error and no item is changed.
				if (cpts == null || cpts.Count == 0)
				{
					Explorer.StatusStrip.ShowNoTasksError();
					return;
				}
				API.Item.Check(cpts, DBLayers.Attributes.StatusType.CheckedCpt, DBLayers.LoginCpt.ID);
			});
		}

		private void ShowStatus_Click(object sender, EventArgs e)
		{
			Run(delegate
			{
				// Takes the state from whichever twin was clicked, which CheckOnClick has already
				// toggled, then copies it to the other so both stay in step.
				bool show = ((ToolStripItem)sender == NmiCalendarStatus) ? NmiCalendarStatus.Checked : NmiCalendarViewStatusType.Checked;
				DBLayers.ViewManager.ShowCheckedItemsInCalendar = show;
				NmiCalendarStatus.Checked = NmiCalendarViewStatusType.Checked = show;
			});
		}
	}
}
