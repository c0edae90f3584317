using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

namespace Drabetro.TaskMerlin
{
	internal partial class MainForm
	{
		private System.ComponentModel.IContainer components;

		internal MenuStrip mnuMain;
		internal ToolStripMenuItem miFile;
		internal ToolStripMenuItem miFileNewItem;
		internal ToolStripMenuItem miFileGotoItem;
		internal ToolStripMenuItem miFileImportExport;
		internal ToolStripMenuItem miFileDatabase;
		internal ToolStripMenuItem miFileDatabaseProperties;
		internal ToolStripMenuItem miFileDatabaseSaveAs;
		internal ToolStripMenuItem miFileDatabaseBackup;
		internal ToolStripMenuItem miFileDatabaseCompact;
		internal ToolStripMenuItem miFileExit;
		internal ToolStripMenuItem miEdit;
		internal ToolStripSeparator miEditRefreshSeparator;
		internal ToolStripMenuItem miEditRefresh;
		internal ToolStripMenuItem miView;
		internal ToolStripMenuItem miViewBack;
		internal ToolStripMenuItem miViewForward;
		internal ToolStripMenuItem miViewFoldersPane;
		internal ToolStripMenuItem miViewFiltersPane;
		internal ToolStripMenuItem miViewMonthViewPane;
		internal ToolStripMenuItem miViewItemGridPane;
		internal ToolStripMenuItem miViewCalendarPane;
		internal ToolStripMenuItem miViewPreviewPane;
		internal ToolStripMenuItem miViewPreviewPaneDetails;
		internal ToolStripMenuItem miViewQuickNotes;
		internal ToolStripMenuItem miViewReminderPopup;
		internal ToolStripMenuItem miViewResetLayout;
		internal ToolStripMenuItem miItem;
		internal ToolStripMenuItem miItemRecurrence;
		internal ToolStripMenuItem miItemRepeatDates;
		internal ToolStripMenuItem miItemEMail;
		internal ToolStripMenuItem miItemOutlook;
		internal ToolStripMenuItem miItemColumns;
		internal ToolStripMenuItem miTools;
		internal ToolStripMenuItem miToolsOptions;
		internal ToolStripMenuItem miToolsUsers;
		internal ToolStripMenuItem miHelp;
		internal ToolStripMenuItem miHelpTips;
		internal ToolStripMenuItem miHelpLicense;
		internal ToolStripMenuItem miHelpUpdates;
		internal ToolStripMenuItem miHelpAbout;

		internal ToolStrip tbMain;
		internal ImageList ilMain;
		internal ToolStripButton tbMainBack;
		internal ToolStripButton tbMainForward;
		internal ToolStripButton tbMainRefresh;
		internal ToolStripButton tbMainReminderPopup;
		internal ToolStripButton tbQuickNotes;

		internal ContextMenuStrip mnuNotify;
		internal ToolStripMenuItem miNotifyOpen;
		internal ToolStripMenuItem miNotifyQuickNotes;
		internal ToolStripMenuItem miNotifyReminders;
		internal ToolStripMenuItem miNotifyNewItem;
		internal ToolStripMenuItem miNotifyExit;

		internal StatusStrip ssMain;
		internal ToolStripStatusLabel tsslGeneral;

		internal KryptonWorkspace kwMain;
		internal KryptonWorkspaceSequence kwsLeft;
		internal KryptonWorkspaceSequence kwsRight;
		internal KryptonWorkspaceCell kwcFolders;
		internal KryptonWorkspaceCell kwcFilters;
		internal KryptonWorkspaceCell kwcItems;
		internal KryptonWorkspaceCell kwcPreview;
		internal KryptonPage kpFolders;
		internal KryptonPage kpFilters;
		internal KryptonPage kpMonthView;
		internal KryptonPage kpItemGrid;
		internal KryptonPage kpCalendar;
		internal KryptonPage kpItemPreview;

		internal FolderViewControl FolderViewControl;
		internal FilterViewControl FilterViewControl;
		internal MonthViewControl MonthViewControl;
		internal ItemGridControl ItemGridControl;
		internal CalendarViewControl CalendarViewControl;
		internal ItemPreviewControl ItemPreviewControl;

		private static ToolStripMenuItem MenuItem(string name, string text, Keys keys)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Name = name;
			item.ShortcutKeys = keys;
			return item;
		}

		private static ToolStripButton Button(string name, string text, int imageIndex)
		{
			ToolStripButton button = new ToolStripButton(text);
			button.Name = name;
			button.DisplayStyle = ToolStripItemDisplayStyle.Image;
			button.ImageIndex = imageIndex;
			button.ToolTipText = text;
			return button;
		}

		private static KryptonPage Page(string name, string text, Control control)
		{
			KryptonPage page = new KryptonPage();
			page.Name = name;
			page.Text = text;
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			return page;
		}

		private static KryptonWorkspaceCell Cell(string name, params KryptonPage[] pages)
		{
			KryptonWorkspaceCell cell = new KryptonWorkspaceCell();
			cell.Name = name;
			foreach (KryptonPage page in pages)
			{
				cell.Pages.Add(page);
			}
			return cell;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			this.miFileNewItem = MenuItem("miFileNewItem", "&New Item...", Keys.Control | Keys.N);
			this.miFileGotoItem = MenuItem("miFileGotoItem", "&Go to Item...", Keys.Control | Keys.G);
			this.miFileImportExport = MenuItem("miFileImportExport", "&Import / Export...", Keys.None);
			this.miFileDatabaseProperties = MenuItem("miFileDatabaseProperties", "&Properties...", Keys.None);
			this.miFileDatabaseSaveAs = MenuItem("miFileDatabaseSaveAs", "Save &As...", Keys.None);
			this.miFileDatabaseBackup = MenuItem("miFileDatabaseBackup", "&Backup...", Keys.None);
			this.miFileDatabaseCompact = MenuItem("miFileDatabaseCompact", "&Compact and Repair", Keys.None);
			this.miFileDatabase = MenuItem("miFileDatabase", "&Database", Keys.None);
			this.miFileDatabase.DropDownItems.AddRange(new ToolStripItem[] { this.miFileDatabaseProperties, this.miFileDatabaseSaveAs, this.miFileDatabaseBackup, this.miFileDatabaseCompact });
			this.miFileExit = MenuItem("miFileExit", "E&xit", Keys.None);
			this.miFile = MenuItem("miFile", "&File", Keys.None);
			this.miFile.DropDownItems.AddRange(new ToolStripItem[] { this.miFileNewItem, this.miFileGotoItem, new ToolStripSeparator(), this.miFileImportExport, this.miFileDatabase, new ToolStripSeparator(), this.miFileExit });

			this.miEditRefreshSeparator = new ToolStripSeparator();
			this.miEditRefresh = MenuItem("miEditRefresh", "&Refresh", Keys.F5);
			this.miEdit = MenuItem("miEdit", "&Edit", Keys.None);
			this.miEdit.DropDownItems.AddRange(new ToolStripItem[] { this.miEditRefreshSeparator, this.miEditRefresh });

			this.miViewBack = MenuItem("miViewBack", "&Back", Keys.Alt | Keys.Left);
			this.miViewForward = MenuItem("miViewForward", "&Forward", Keys.Alt | Keys.Right);
			this.miViewFoldersPane = MenuItem("miViewFoldersPane", "F&olders", Keys.None);
			this.miViewFiltersPane = MenuItem("miViewFiltersPane", "F&ilters", Keys.None);
			this.miViewMonthViewPane = MenuItem("miViewMonthViewPane", "&Month View", Keys.None);
			this.miViewItemGridPane = MenuItem("miViewItemGridPane", "I&tems", Keys.None);
			this.miViewCalendarPane = MenuItem("miViewCalendarPane", "&Calendar", Keys.None);
			this.miViewPreviewPane = MenuItem("miViewPreviewPane", "&Preview", Keys.None);
			this.miViewPreviewPaneDetails = MenuItem("miViewPreviewPaneDetails", "Preview &Details", Keys.None);
			this.miViewPreviewPaneDetails.Checked = true;
			this.miViewQuickNotes = MenuItem("miViewQuickNotes", "&Quick Notes", Keys.Control | Keys.Q);
			this.miViewReminderPopup = MenuItem("miViewReminderPopup", "&Reminders", Keys.None);
			this.miViewResetLayout = MenuItem("miViewResetLayout", "Reset &Layout", Keys.None);
			this.miView = MenuItem("miView", "&View", Keys.None);
			this.miView.DropDownItems.AddRange(new ToolStripItem[] { this.miViewBack, this.miViewForward, new ToolStripSeparator(), this.miViewFoldersPane, this.miViewFiltersPane, this.miViewMonthViewPane, this.miViewItemGridPane, this.miViewCalendarPane, this.miViewPreviewPane, this.miViewPreviewPaneDetails, new ToolStripSeparator(), this.miViewQuickNotes, this.miViewReminderPopup, new ToolStripSeparator(), this.miViewResetLayout });

			this.miItemRecurrence = MenuItem("miItemRecurrence", "&Recurrence...", Keys.None);
			this.miItemRepeatDates = MenuItem("miItemRepeatDates", "Repeat &Dates...", Keys.None);
			this.miItemEMail = MenuItem("miItemEMail", "&E-mail Item...", Keys.None);
			this.miItemOutlook = MenuItem("miItemOutlook", "Send to &Outlook", Keys.None);
			this.miItemColumns = MenuItem("miItemColumns", "Customize &Columns...", Keys.None);
			this.miItem = MenuItem("miItem", "&Item", Keys.None);
			this.miItem.DropDownItems.AddRange(new ToolStripItem[] { this.miItemRecurrence, this.miItemRepeatDates, new ToolStripSeparator(), this.miItemEMail, this.miItemOutlook, new ToolStripSeparator(), this.miItemColumns });

			this.miToolsOptions = MenuItem("miToolsOptions", "&Options...", Keys.None);
			this.miToolsUsers = MenuItem("miToolsUsers", "Manage &Users...", Keys.None);
			this.miTools = MenuItem("miTools", "&Tools", Keys.None);
			this.miTools.DropDownItems.AddRange(new ToolStripItem[] { this.miToolsOptions, this.miToolsUsers });

			this.miHelpTips = MenuItem("miHelpTips", "&Tip of the Day...", Keys.None);
			this.miHelpLicense = MenuItem("miHelpLicense", "Enter &License Key...", Keys.None);
			this.miHelpUpdates = MenuItem("miHelpUpdates", "Check for &Updates...", Keys.None);
			this.miHelpAbout = MenuItem("miHelpAbout", "&About TaskMerlin...", Keys.None);
			this.miHelp = MenuItem("miHelp", "&Help", Keys.None);
			this.miHelp.DropDownItems.AddRange(new ToolStripItem[] { this.miHelpTips, new ToolStripSeparator(), this.miHelpLicense, this.miHelpUpdates, this.miHelpAbout });

			this.mnuMain = new MenuStrip();
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Items.AddRange(new ToolStripItem[] { this.miFile, this.miEdit, this.miView, this.miItem, this.miTools, this.miHelp });

			// Six images: the quick notes button switches between index 4 (no notes) and 5.
			this.ilMain = new ImageList(this.components);
			this.ilMain.ImageSize = new Size(16, 16);
			for (int i = 0; i < 6; i++)
			{
				this.ilMain.Images.Add(Resources.Placeholder.Image());
			}
			this.tbMainBack = Button("tbMainBack", "Back", 0);
			this.tbMainBack.Enabled = false;
			this.tbMainForward = Button("tbMainForward", "Forward", 1);
			this.tbMainForward.Enabled = false;
			this.tbMainRefresh = Button("tbMainRefresh", "Refresh", 2);
			this.tbMainReminderPopup = Button("tbMainReminderPopup", "Reminders", 3);
			this.tbQuickNotes = Button("tbQuickNotes", "Quick Notes", 4);
			this.tbMain = new ToolStrip();
			this.tbMain.Name = "tbMain";
			this.tbMain.GripStyle = ToolStripGripStyle.Hidden;
			this.tbMain.ImageList = this.ilMain;
			this.tbMain.Items.AddRange(new ToolStripItem[] { this.tbMainBack, this.tbMainForward, new ToolStripSeparator(), this.tbMainRefresh, this.tbMainReminderPopup, this.tbQuickNotes });

			this.miNotifyOpen = MenuItem("miNotifyOpen", "&Open TaskMerlin", Keys.None);
			this.miNotifyQuickNotes = MenuItem("miNotifyQuickNotes", "&Quick Notes", Keys.None);
			this.miNotifyReminders = MenuItem("miNotifyReminders", "&Reminders", Keys.None);
			this.miNotifyNewItem = MenuItem("miNotifyNewItem", "&New Item", Keys.None);
			this.miNotifyExit = MenuItem("miNotifyExit", "E&xit", Keys.None);
			this.mnuNotify = new ContextMenuStrip(this.components);
			this.mnuNotify.Name = "mnuNotify";
			this.mnuNotify.Items.AddRange(new ToolStripItem[] { this.miNotifyOpen, new ToolStripSeparator(), this.miNotifyQuickNotes, this.miNotifyReminders, this.miNotifyNewItem, new ToolStripSeparator(), this.miNotifyExit });

			this.tsslGeneral = new ToolStripStatusLabel();
			this.tsslGeneral.Name = "tsslGeneral";
			this.tsslGeneral.Spring = true;
			this.tsslGeneral.TextAlign = ContentAlignment.MiddleLeft;
			this.ssMain = new StatusStrip();
			this.ssMain.Name = "ssMain";
			this.ssMain.Items.Add(this.tsslGeneral);

			this.FolderViewControl = new FolderViewControl();
			this.FilterViewControl = new FilterViewControl();
			this.MonthViewControl = new MonthViewControl();
			this.ItemGridControl = new ItemGridControl();
			this.CalendarViewControl = new CalendarViewControl();
			this.ItemPreviewControl = new ItemPreviewControl();

			this.kpFolders = Page("kpFolders", "Folders", this.FolderViewControl);
			this.kpFilters = Page("kpFilters", "Filters", this.FilterViewControl);
			this.kpMonthView = Page("kpMonthView", "Month View", this.MonthViewControl);
			this.kpItemGrid = Page("kpItemGrid", "Items", this.ItemGridControl);
			this.kpCalendar = Page("kpCalendar", "Calendar", this.CalendarViewControl);
			this.kpItemPreview = Page("kpItemPreview", " ", this.ItemPreviewControl);

			// Left column: folders over filters and month view; right column: item grid and
			// calendar over the preview.
			this.kwcFolders = Cell("kwcFolders", this.kpFolders);
			this.kwcFilters = Cell("kwcFilters", this.kpFilters, this.kpMonthView);
			this.kwcItems = Cell("kwcItems", this.kpItemGrid, this.kpCalendar);
			this.kwcPreview = Cell("kwcPreview", this.kpItemPreview);
			this.kwsLeft = new KryptonWorkspaceSequence(Orientation.Vertical);
			this.kwsLeft.Children.Add(this.kwcFolders);
			this.kwsLeft.Children.Add(this.kwcFilters);
			this.kwsRight = new KryptonWorkspaceSequence(Orientation.Vertical);
			this.kwsRight.Children.Add(this.kwcItems);
			this.kwsRight.Children.Add(this.kwcPreview);
			this.kwMain = new KryptonWorkspace();
			this.kwMain.Name = "kwMain";
			this.kwMain.Dock = DockStyle.Fill;
			this.kwMain.Root.Children.Add(this.kwsLeft);
			this.kwMain.Root.Children.Add(this.kwsRight);

			// Docked controls are laid out from the last added, so the workspace fills what the
			// menu, toolbar and status strip leave.
			this.Controls.Add(this.kwMain);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.ssMain);
			this.MainMenuStrip = this.mnuMain;
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.Text = "TaskMerlin";
			this.StartPosition = FormStartPosition.Manual;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
