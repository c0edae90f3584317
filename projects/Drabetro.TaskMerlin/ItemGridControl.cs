/*
 * Builds a grid that fills the control under a toolbar, plus a context menu for the grid, and
 * wires both only once Initialize hands it the explorer. A toolbar button and a menu item for the
 * same command share one handler. Most handlers run their work through Run, which notifies the
 * main form first and turns any exception into a warning. The filter, reminder and link commands
 * only raise this control's events. When the view manager attaches a folder or filter, the row
 * filter, sort and label follow it. Initialize and Terminate must pair, since Terminate removes
 * what Initialize subscribed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides the item grid and its toolbar in the Items pane: new items, the status buttons,
	/// the filter menu, the reminder buttons, item links and the folder or filter in view.
	/// </summary>
	public class ItemGridControl : UserControl
	{
		internal ToolStrip tbGrid;
		/// <summary>The folder or filter in view; clicking it edits that folder or filter.</summary>
		internal ToolStripButton tbGridView;
		/// <summary>
		/// A click on the button part creates an item of the default type; its drop-down offers
		/// item, folder and project, the same handlers as the context menu's New items.
		/// </summary>
		internal ToolStripSplitButton NiiiNewItem;
		internal ToolStripMenuItem NiiiNewItemInGrid;
		internal ToolStripMenuItem NiiiNewFolderInGrid;
		internal ToolStripMenuItem NiiiNewProjectInGrid;
		/// <summary>
		/// Sets the selected items' status to the checked status; EnableStatusType disables it when
		/// no checked status exists.
		/// </summary>
		internal ToolStripButton NmiEventItemLevelOrStatus;
		/// <summary>
		/// Toggles whether checked items are shown, kept in step with NmiShowStatus by
		/// ShowStatus_Click.
		/// </summary>
		internal ToolStripButton NmiItemStatus;
		internal ToolStripDropDownButton tbiFilter;
		/// <summary>
		/// Only its Click is handled here, and that raises SelectedViewChanged.
		/// </summary>
		internal ToolStripSplitButton tbiReminders;
		internal ToolStripMenuItem miCurrentReminders;
		internal ToolStripMenuItem miAllReminders;
		/// <summary>Sets a reminder on the selected items; its menu is the snooze menu.</summary>
		internal ToolStripSplitButton tbiSetReminder;
		/// <summary>
		/// Its button part and mnuLinkItem both raise LinkItemClicked.
		/// </summary>
		internal ToolStripSplitButton btnLinkItem;
		internal ToolStripMenuItem mnuLinkItem;
		internal ToolStripMenuItem mnuUnlinkItem;
		/// <summary>
		/// Cleared whenever a folder or filter is attached outside a search.
		/// </summary>
		internal ToolStripLabel ItemGridLabel;

		internal ContextMenuStrip mnuGrid;
		internal ToolStripMenuItem NmiNewItem;
		internal ToolStripMenuItem NmiNewFolder;
		internal ToolStripMenuItem NmiNewProject;
		internal ToolStripMenuItem NmiItemLevelOrStatus;
		internal ToolStripMenuItem NmiShowStatus;
		internal ToolStripMenuItem miReminders;

		/// <summary>The item grid.</summary>
		internal DataGridEx dgItems;

		/// <summary>
		/// Rebuilt by ResetItemFilterMenu; its items carry Filter_Click, which DestroyFilterMenu
		/// detaches before disposing it.
		/// </summary>
		private ImageContextMenu FilterMenu;
		private ExplorerController Explorer;

		/// <summary>
		/// Reads through Explorer, so it works only between Initialize and Terminate.
		/// </summary>
		private DBCptLayers DBLayers { get { return Explorer.DBLayers; } }

		/// <summary>
		/// Carries the Cpt held in the clicked menu item's Tag; for Manage Filters, whose Tag is
		/// never set, the Cpt is null.
		/// </summary>
		internal event CptEventHandler FilterClicked;
		internal event EventHandler SelectedViewChanged;
		internal event EventHandler LinkItemClicked;
		internal event EventHandler UnlinkItemClicked;
		/// <summary>Raised by the reminder button itself (not its menu).</summary>
		internal event EventHandler SetReminderClicked;

		/// <summary>
		/// Builds the controls only; no handler is attached until Initialize.
		/// </summary>
		public ItemGridControl()
		{
			InitializeComponent();
		}

		private static ToolStripMenuItem MenuItem(string name, string text)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Name = name;
			return item;
		}

		/// <summary>
		/// The grid is added before the tool strip so that, under WinForms docking order, the tool
		/// strip (docked at the top by default) takes its edge first and the filled grid gets the
		/// rest; swapping the two adds would put the grid under the tool strip.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbGridView = new ToolStripButton();
			this.tbGridView.Name = "tbGridView";
			this.NiiiNewItemInGrid = MenuItem("NiiiNewItemInGrid", "New &Item");
			this.NiiiNewFolderInGrid = MenuItem("NiiiNewFolderInGrid", "New &Folder");
			this.NiiiNewProjectInGrid = MenuItem("NiiiNewProjectInGrid", "New &Project");
			this.NiiiNewItem = new ToolStripSplitButton();
			this.NiiiNewItem.Name = "NiiiNewItem";
			this.NiiiNewItem.ToolTipText = "Create a new item in the current folder";
			this.NiiiNewItem.DropDownItems.AddRange(new ToolStripItem[] { this.NiiiNewItemInGrid, this.NiiiNewFolderInGrid, this.NiiiNewProjectInGrid });
			this.NmiEventItemLevelOrStatus = new ToolStripButton();
			this.NmiEventItemLevelOrStatus.Name = "NmiEventItemLevelOrStatus";
			this.NmiEventItemLevelOrStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.NmiItemStatus = new ToolStripButton();
			this.NmiItemStatus.Name = "NmiItemStatus";
			this.NmiItemStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.NmiItemStatus.CheckOnClick = true;
			this.tbiFilter = new ToolStripDropDownButton("Filter");
			this.tbiFilter.Name = "tbiFilter";
			this.tbiFilter.ToolTipText = "Show the items of a filter";
			this.miCurrentReminders = MenuItem("miCurrentReminders", "Current Reminders");
			this.miAllReminders = MenuItem("miAllReminders", "All Reminders");
			this.tbiReminders = new ToolStripSplitButton();
			this.tbiReminders.Name = "tbiReminders";
			this.tbiReminders.ToolTipText = "Show the current reminders";
			this.tbiReminders.DropDownItems.AddRange(new ToolStripItem[] { this.miCurrentReminders, this.miAllReminders });
			this.tbiSetReminder = new ToolStripSplitButton();
			this.tbiSetReminder.Name = "tbiSetReminder";
			this.tbiSetReminder.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbiSetReminder.ToolTipText = "Set a reminder on the selected items";
			this.mnuLinkItem = MenuItem("mnuLinkItem", "&Link Item...");
			this.mnuUnlinkItem = MenuItem("mnuUnlinkItem", "&Unlink Item");
			this.btnLinkItem = new ToolStripSplitButton();
			this.btnLinkItem.Name = "btnLinkItem";
			this.btnLinkItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnLinkItem.ToolTipText = "Link the selected item to another item";
			this.btnLinkItem.DropDownItems.AddRange(new ToolStripItem[] { this.mnuLinkItem, this.mnuUnlinkItem });
			this.ItemGridLabel = new ToolStripLabel();
			this.ItemGridLabel.Name = "ItemGridLabel";
			this.tbGrid = new ToolStrip();
			this.tbGrid.Name = "tbGrid";
			this.tbGrid.GripStyle = ToolStripGripStyle.Hidden;
			this.tbGrid.Items.AddRange(new ToolStripItem[] { this.tbGridView, new ToolStripSeparator(), this.NiiiNewItem, this.NmiEventItemLevelOrStatus, this.NmiItemStatus, this.tbiFilter, new ToolStripSeparator(), this.tbiReminders, this.tbiSetReminder, this.btnLinkItem, this.ItemGridLabel });

			this.NmiNewItem = MenuItem("NmiNewItem", "New &Item");
			this.NmiNewFolder = MenuItem("NmiNewFolder", "New &Folder");
			this.NmiNewProject = MenuItem("NmiNewProject", "New &Project");
			this.NmiItemLevelOrStatus = MenuItem("NmiItemLevelOrStatus", "Set the status of selected items");
			this.NmiShowStatus = MenuItem("NmiShowStatus", "Show items within the grid");
			this.NmiShowStatus.CheckOnClick = true;
			this.miReminders = MenuItem("miReminders", "&Reminders...");
			this.mnuGrid = new ContextMenuStrip();
			this.mnuGrid.Name = "mnuGrid";
			this.mnuGrid.Items.AddRange(new ToolStripItem[] { this.NmiNewItem, this.NmiNewFolder, this.NmiNewProject, new ToolStripSeparator(), this.NmiItemLevelOrStatus, this.NmiShowStatus, new ToolStripSeparator(), this.miReminders });

			this.dgItems = new DataGridEx();
			this.dgItems.Name = "dgItems";
			this.dgItems.Dock = DockStyle.Fill;
			this.dgItems.ContextMenuStrip = this.mnuGrid;
			this.Controls.Add(this.dgItems);
			this.Controls.Add(this.tbGrid);
			this.Name = "ItemGridControl";
		}

		/// <summary>
		/// Mono's tool strips take a menu shortcut whatever has the focus, the folder tree's Copy,
		/// Paste, Edit and Delete among them: the grid's own keys (ItemCommandHandler) stay with the grid.
		/// F2 in a cell editor, whose keys never reach the grid's KeyDown, ends in-place editing.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Focus inside the grid but not on the grid itself means a cell editor has it, so F2
			// toggles inline editing here and the key is consumed.
			if (keyData == Keys.F2 && dgItems.ContainsFocus && !dgItems.Focused)
			{
				Explorer.ItemGridPane.ItemDataGrid.Inline.ToggleEdit();
				return true;
			}
			// Returning false keeps the tool strips from claiming these keys, so Ctrl+C in the
			// grid reaches the grid instead of the folder tree's Copy.
			if (dgItems.ContainsFocus && (keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.V) || keyData == Keys.F2 || keyData == Keys.Delete))
			{
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		internal void Initialize(ExplorerController explorer)
		{
			// Set first, because every DBLayers read below goes through it.
			Explorer = explorer;
			// Items are made through the New menus (ItemGridPane.CreateItem): the grid offers no new row.
			Explorer.ItemGridPane.ItemDataGrid.DataView.AllowNew = false;
			ResetItemFilterMenu();
			EnableItemType();
			EnableStatusType();
			// Both status toggles start from the saved view setting.
			NmiItemStatus.Checked = NmiShowStatus.Checked = DBLayers.ViewManager.ShowCheckedItemsInGrid;
			LoadEventHandlers();
		}

		internal void Terminate()
		{
			// Must run before Explorer is cleared, since unsubscribing from the view manager goes
			// through DBLayers.
			UnloadEventHandlers();
			DestroyFilterMenu();
			Explorer = null;
		}

		private void LoadEventHandlers()
		{
			DBLayers.ViewManager.CptsAttached += new CptViewEventHandler(ViewManager_CptsAttached);
			tbGridView.Click += new EventHandler(View_Click);
			NiiiNewItem.ButtonClick += new EventHandler(NewItem_Click);
			NiiiNewItemInGrid.Click += new EventHandler(NewItem_Click);
			NmiNewItem.Click += new EventHandler(NewItem_Click);
			NiiiNewFolderInGrid.Click += new EventHandler(NewFolder_Click);
			NmiNewFolder.Click += new EventHandler(NewFolder_Click);
			NiiiNewProjectInGrid.Click += new EventHandler(NewProject_Click);
			NmiNewProject.Click += new EventHandler(NewProject_Click);
			NmiEventItemLevelOrStatus.Click += new EventHandler(SetStatus_Click);
			NmiItemLevelOrStatus.Click += new EventHandler(SetStatus_Click);
			NmiItemStatus.Click += new EventHandler(ShowStatus_Click);
			NmiShowStatus.Click += new EventHandler(ShowStatus_Click);
			tbiReminders.Click += new EventHandler(Reminders_Click);
			tbiSetReminder.ButtonClick += new EventHandler(SetReminder_ButtonClick);
			btnLinkItem.ButtonClick += new EventHandler(LinkItem_Click);
			mnuLinkItem.Click += new EventHandler(LinkItem_Click);
			mnuUnlinkItem.Click += new EventHandler(UnlinkItem_Click);
		}

		private void UnloadEventHandlers()
		{
			// A new delegate removes the old one because delegates compare equal by target and
			// method.
			DBLayers.ViewManager.CptsAttached -= new CptViewEventHandler(ViewManager_CptsAttached);
			tbGridView.Click -= new EventHandler(View_Click);
			NiiiNewItem.ButtonClick -= new EventHandler(NewItem_Click);
			NiiiNewItemInGrid.Click -= new EventHandler(NewItem_Click);
			NmiNewItem.Click -= new EventHandler(NewItem_Click);
			NiiiNewFolderInGrid.Click -= new EventHandler(NewFolder_Click);
			NmiNewFolder.Click -= new EventHandler(NewFolder_Click);
			NiiiNewProjectInGrid.Click -= new EventHandler(NewProject_Click);
			NmiNewProject.Click -= new EventHandler(NewProject_Click);
			NmiEventItemLevelOrStatus.Click -= new EventHandler(SetStatus_Click);
			NmiItemLevelOrStatus.Click -= new EventHandler(SetStatus_Click);
			NmiItemStatus.Click -= new EventHandler(ShowStatus_Click);
			NmiShowStatus.Click -= new EventHandler(ShowStatus_Click);
			tbiReminders.Click -= new EventHandler(Reminders_Click);
			tbiSetReminder.ButtonClick -= new EventHandler(SetReminder_ButtonClick);
			btnLinkItem.ButtonClick -= new EventHandler(LinkItem_Click);
			mnuLinkItem.Click -= new EventHandler(LinkItem_Click);
			mnuUnlinkItem.Click -= new EventHandler(UnlinkItem_Click);
		}

		/// <summary>
		/// Only the item grid column of the attribute is drawn from the layer, so a repaint shows
		/// the saved attribute view.
		/// </summary>
		internal void ResetAttributeItemColumn(AttributeCptLayer layer)
		{
			dgItems.Invalidate();
		}

		internal void EnableItemType()
		{
			// NewItem_Click passes the default type, so without one the new-item commands are
			// disabled.
			bool enabled = DBLayers.Attributes.ItemType.DefaultCpt != null;
			NiiiNewItem.Enabled = enabled;
			NmiNewItem.Enabled = enabled;
		}

		internal void EnableStatusType()
		{
			// SetStatus_Click dereferences CheckedCpt.ID, so without a checked status both
			// set-status commands are disabled.
			bool enabled = DBLayers.Attributes.StatusType.CheckedCpt != null;
			NmiEventItemLevelOrStatus.Enabled = enabled;
			NmiItemLevelOrStatus.Enabled = enabled;
		}

		private void DestroyFilterMenu()
		{
			if (FilterMenu != null)
			{
				// Handlers come off the image items before the menu is disposed, so no disposed
				// item keeps a link to this control.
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
			DestroyFilterMenu();
			string tree = DBLayers.Filter.GetFilterViewAndCategorizedTree(false);
			// An empty tree gives a menu holding only the image list, which ends up with just the
			// separator and Manage Filters.
			FilterMenu = tree.Length == 0 ? new ImageContextMenu(DBLayers.Filter.SimpleImageList) : Cpts.Control.CreateNewContextMenu(DBLayers.Filter, null, null, new EventHandler(Filter_Click), tree);
			ToolStripMenuItem manage = new ToolStripMenuItem("&Manage Filters...");
			manage.Click += new EventHandler(Filter_Click);
			FilterMenu.Items.Add(new ToolStripSeparator());
			FilterMenu.Items.Add(manage);
			tbiFilter.DropDown = FilterMenu;
		}

		private void Filter_Click(object sender, EventArgs e)
		{
			if (FilterClicked != null)
			{
				// The as cast yields null for any item whose Tag is not a Cpt, such as Manage
				// Filters.
				FilterClicked(this, new CptEventArgs(((ToolStripItem)sender).Tag as Cpt));
			}
		}

		/// <summary>
		/// The grid shows the rows of the folder or filter in view, a filter in its own sort.
		/// </summary>
		private void ViewManager_CptsAttached(object sender, CptViewEventArgs e)
		{
			ItemCptDataGridEx grid = Explorer.ItemGridPane.ItemDataGrid;
			// In a filter view the filter's own sort is used, otherwise the managed item sort.
			grid.DataView.RowFilter = DBLayers.ViewManager.GridRowFilter;
			if (DBLayers.ViewManager.InFilterView)
			{
				grid.FilterSortItems();
			}
			else
			{
				grid.ManagedSortItems();
			}
			// The grid's tool strip button takes up the newly attached folder or filter as well.
			Explorer.ItemGridPane.GridToolStripButton.AttachCpts();
			if (!DBLayers.ViewManager.InSearch)
			{
				ItemGridLabel.Text = string.Empty;
			}
			// Attaching stopped the columns' editing; a running edit session takes them up again.
			Explorer.ItemGridPane.ItemDataGrid.Inline.SetColumnEdit(true);
		}

		private void Run(Action action)
		{
			try
			{
				// The main form hears of the click before the action runs, even if the action then
				// fails.
				Explorer.Main.OnToolBarClicked();
				action();
			}
			catch (Exception ex)
			{
				// A failing command shows a warning instead of propagating out of the click
				// handler.
				Explorer.MsgHandler.Warning("Item grid button click failed", "", ex);
			}
		}

		private void View_Click(object sender, EventArgs e)
		{
			Run(delegate
			{
				if (DBLayers.ViewManager.InFilterView)
				{
					// The tool strip button names the filter or folder in view, so clicking it
					// edits whichever is active; with neither, nothing happens.
					Explorer.EditFilter(DBLayers.ViewManager.FilterCpt);
				}
				else if (DBLayers.ViewManager.ItemCpt != null)
				{
					Explorer.ItemGridPane.EditItem(DBLayers.ViewManager.ItemCpt);
				}
			});
		}

		/// <summary>
		/// New items go into the folder in view, in a filter view into the inbox.
		/// </summary>
		private void CreateItem(AttributeCpt itemTypeCpt)
		{
			Run(delegate
			{
				ItemCpt parentCpt = Explorer.CurrentItem();
				// CurrentItem can be null, for example in a filter view; the item then goes to the
				// inbox.
				if (parentCpt == null)
				{
					parentCpt = DBLayers.Item.InvariantCpts.InboxCpt;
				}
				Explorer.ItemGridPane.CreateItem(parentCpt, itemTypeCpt);
			});
		}

		private void NewItem_Click(object sender, EventArgs e)
		{
			CreateItem(DBLayers.Attributes.ItemType.DefaultCpt);
		}

		private void NewFolder_Click(object sender, EventArgs e)
		{
			CreateItem(DBLayers.Attributes.ItemType.FolderCpt);
		}

		private void NewProject_Click(object sender, EventArgs e)
		{
			CreateItem(DBLayers.Attributes.ItemType.ProjectCpt);
		}

		private void SetStatus_Click(object sender, EventArgs e)
		{
			// Sets the status field of the selected items to the checked status's ID.
			Run(delegate { CptControls.Explorer.Item.SetItemField(Explorer, DBLayers.Item.Field.FieldCpt(ItemColumn.StatusID), DBLayers.Attributes.StatusType.CheckedCpt.ID); });
		}

		private void ShowStatus_Click(object sender, EventArgs e)
		{
			Run(delegate
			{
				// CheckOnClick has already flipped the clicked item, so its new state is the
				// wanted value; the other item is then set to match, e.g. unchecking the toolbar
				// button also unchecks the menu item.
				bool show = ((ToolStripItem)sender == NmiItemStatus) ? NmiItemStatus.Checked : NmiShowStatus.Checked;
				DBLayers.ViewManager.ShowCheckedItemsInGrid = show;
				NmiItemStatus.Checked = NmiShowStatus.Checked = show;
			});
		}

		private void Reminders_Click(object sender, EventArgs e)
		{
			if (SelectedViewChanged != null)
			{
				SelectedViewChanged(this, e);
			}
		}

		private void SetReminder_ButtonClick(object sender, EventArgs e)
		{
			if (SetReminderClicked != null)
			{
				SetReminderClicked(this, e);
			}
		}

		private void LinkItem_Click(object sender, EventArgs e)
		{
			if (LinkItemClicked != null)
			{
				LinkItemClicked(this, e);
			}
		}

		private void UnlinkItem_Click(object sender, EventArgs e)
		{
			if (UnlinkItemClicked != null)
			{
				UnlinkItemClicked(this, e);
			}
		}
	}
}
