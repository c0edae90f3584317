/*
 * Connects the main window's menu and toolbar items to the explorer, the database manager and the
 * dialogs, reaching all of them through the ExplorerController it is given. Initialize and
 * Terminate attach and detach the same set of handlers, so they are called in pairs; Terminate has
 * to run before Dispose, because unhooking reaches the form through Explorer. Most handlers go
 * through Run, which first writes a pending inline edit and then turns any exception into a
 * warning named after the command. Item commands take their target from SelectedItem, and the
 * database commands may end in a restart through the database manager.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Handles the main menu and toolbar items of the main window that no pane or controller owns,
	/// leading each to the code that does its job. Initialize attaches the handlers and Terminate
	/// removes them, so they are live only while a user is logged in.
	/// </summary>
	internal class MainFormMain : IDisposable
	{
		/// <summary>
		/// Cleared by Dispose(true); every property below reads through it.
		/// </summary>
		private ExplorerController Explorer;
		/// <summary>
		/// Makes a second Dispose, or a finalizer run after Dispose, do nothing.
		/// </summary>
		private bool Disposed;

		private MainForm MainForm { get { return Explorer.MainForm; } }
		private DBCptLayers DBLayers { get { return Explorer.DBLayers; } }
		/// <summary>
		/// Read again on each use, through the handler's application launcher.
		/// </summary>
		private DatabaseManager DatabaseManager { get { return Explorer.MainFormHandler.App.Launcher.Database; } }

		internal MainFormMain(ExplorerController explorer)
		{
			Explorer = explorer;
		}

		~MainFormMain()
		{
			// Finalizer path: only Disposed is set, and the managed Explorer reference is left
			// alone.
			Dispose(false);
		}

		public void Dispose()
		{
			if (Disposed)
			{
				return;
			}
			Dispose(true);
			// The cleanup is done, so the finalizer is not needed.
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

		internal void Initialize()
		{
			LoadEventHandlers();
		}

		internal void Terminate()
		{
			UnloadEventHandlers();
		}

		/// <summary>
		/// The menu items that show or hide a page, with their pages.
		/// </summary>
		private KryptonPage PageOf(object menuItem)
		{
			if (menuItem == MainForm.miViewFoldersPane) return MainForm.kpFolders;
			if (menuItem == MainForm.miViewFiltersPane) return MainForm.kpFilters;
			if (menuItem == MainForm.miViewMonthViewPane) return MainForm.kpMonthView;
			if (menuItem == MainForm.miViewItemGridPane) return MainForm.kpItemGrid;
			if (menuItem == MainForm.miViewCalendarPane) return MainForm.kpCalendar;
			// Any other sender falls through to the preview page, and miViewPreviewPane relies on
			// that.
			return MainForm.kpItemPreview;
		}

		private ToolStripItem[] PaneMenuItems
		{
			get
			{
				// A new array is built on each read, in the same order as the checks in PageOf;
				// loading, unloading and the View menu all walk it.
				return new ToolStripItem[] { MainForm.miViewFoldersPane, MainForm.miViewFiltersPane, MainForm.miViewMonthViewPane, MainForm.miViewItemGridPane, MainForm.miViewCalendarPane, MainForm.miViewPreviewPane };
			}
		}

		private void LoadEventHandlers()
		{
			foreach (ToolStripItem item in PaneMenuItems)
			{
				// All six items share one handler, which tells them apart by sender through
				// PageOf.
				item.Click += new EventHandler(ViewPane_Click);
			}
			MainForm.miView.DropDownOpening += new EventHandler(View_DropDownOpening);
			MainForm.miViewPreviewPaneDetails.Click += new EventHandler(ViewPreviewPaneDetails_Click);
			MainForm.miViewBack.Click += new EventHandler(Back_Click);
			MainForm.tbMainBack.Click += new EventHandler(Back_Click);
			MainForm.miViewForward.Click += new EventHandler(Forward_Click);
			MainForm.tbMainForward.Click += new EventHandler(Forward_Click);
			MainForm.miViewResetLayout.Click += new EventHandler(ResetLayout_Click);
			MainForm.miNotifyNewItem.Click += new EventHandler(NotifyNewItem_Click);
			// The tray's New Item and File > New Item run the same handler.
			MainForm.miFileNewItem.Click += new EventHandler(NotifyNewItem_Click);
			MainForm.miFileExit.Click += new EventHandler(FileExit_Click);
			MainForm.miFileGotoItem.Click += new EventHandler(GotoItem_Click);
			MainForm.miFileImportExport.Click += new EventHandler(ImportExport_Click);
			MainForm.miFileDatabaseProperties.Click += new EventHandler(DatabaseProperties_Click);
			MainForm.miFileDatabaseSaveAs.Click += new EventHandler(DatabaseSaveAs_Click);
			MainForm.miFileDatabaseBackup.Click += new EventHandler(DatabaseBackup_Click);
			MainForm.miFileDatabaseCompact.Click += new EventHandler(DatabaseCompact_Click);
			MainForm.miItemRecurrence.Click += new EventHandler(ItemRecurrence_Click);
			MainForm.miItemRepeatDates.Click += new EventHandler(ItemRepeatDates_Click);
			MainForm.miItemEMail.Click += new EventHandler(ItemEMail_Click);
			MainForm.miItemOutlook.Click += new EventHandler(ItemOutlook_Click);
			MainForm.miItemColumns.Click += new EventHandler(ItemColumns_Click);
			MainForm.miToolsOptions.Click += new EventHandler(ToolsOptions_Click);
			MainForm.miToolsUsers.Click += new EventHandler(ToolsUsers_Click);
			MainForm.miHelpLicense.Click += new EventHandler(HelpLicense_Click);
			MainForm.miHelpUpdates.Click += new EventHandler(HelpUpdates_Click);
			MainForm.miHelpAbout.Click += new EventHandler(HelpAbout_Click);
		}

		private void UnloadEventHandlers()
		{
			foreach (ToolStripItem item in PaneMenuItems)
			{
				// Removal works because a new delegate to the same method on the same instance
				// compares equal to the one added.
				item.Click -= new EventHandler(ViewPane_Click);
			}
			MainForm.miView.DropDownOpening -= new EventHandler(View_DropDownOpening);
			MainForm.miViewPreviewPaneDetails.Click -= new EventHandler(ViewPreviewPaneDetails_Click);
			MainForm.miViewBack.Click -= new EventHandler(Back_Click);
			MainForm.tbMainBack.Click -= new EventHandler(Back_Click);
			MainForm.miViewForward.Click -= new EventHandler(Forward_Click);
			MainForm.tbMainForward.Click -= new EventHandler(Forward_Click);
			MainForm.miViewResetLayout.Click -= new EventHandler(ResetLayout_Click);
			MainForm.miNotifyNewItem.Click -= new EventHandler(NotifyNewItem_Click);
			MainForm.miFileNewItem.Click -= new EventHandler(NotifyNewItem_Click);
			MainForm.miFileExit.Click -= new EventHandler(FileExit_Click);
			MainForm.miFileGotoItem.Click -= new EventHandler(GotoItem_Click);
			MainForm.miFileImportExport.Click -= new EventHandler(ImportExport_Click);
			MainForm.miFileDatabaseProperties.Click -= new EventHandler(DatabaseProperties_Click);
			MainForm.miFileDatabaseSaveAs.Click -= new EventHandler(DatabaseSaveAs_Click);
			MainForm.miFileDatabaseBackup.Click -= new EventHandler(DatabaseBackup_Click);
			MainForm.miFileDatabaseCompact.Click -= new EventHandler(DatabaseCompact_Click);
			MainForm.miItemRecurrence.Click -= new EventHandler(ItemRecurrence_Click);
			MainForm.miItemRepeatDates.Click -= new EventHandler(ItemRepeatDates_Click);
			MainForm.miItemEMail.Click -= new EventHandler(ItemEMail_Click);
			MainForm.miItemOutlook.Click -= new EventHandler(ItemOutlook_Click);
			MainForm.miItemColumns.Click -= new EventHandler(ItemColumns_Click);
			MainForm.miToolsOptions.Click -= new EventHandler(ToolsOptions_Click);
			MainForm.miToolsUsers.Click -= new EventHandler(ToolsUsers_Click);
			MainForm.miHelpLicense.Click -= new EventHandler(HelpLicense_Click);
			MainForm.miHelpUpdates.Click -= new EventHandler(HelpUpdates_Click);
			MainForm.miHelpAbout.Click -= new EventHandler(HelpAbout_Click);
		}

		/// <summary>
		/// Called first by the pane toolbar buttons: a pending inline edit is written before the
		/// button acts on the selection.
		/// </summary>
		internal void OnToolBarClicked()
		{
			Explorer.InlineEdits.FlushEdit();
		}

		internal ItemCpt CreateItem(ItemCpt parentCpt, AttributeCpt itemTypeCpt)
		{
			// Item creation and editing are handed to the item grid pane, which does the work.
			return Explorer.ItemGridPane.CreateItem(parentCpt, itemTypeCpt);
		}

		internal ItemCpt EditItem(ItemCpt cpt)
		{
			return Explorer.ItemGridPane.EditItem(cpt);
		}

		/// <summary>
		/// Runs a menu command; a failure is shown as a warning, as the pane toolbars do.
		/// </summary>
		private void Run(string command, Action action)
		{
			try
			{
				// The flush sits inside the try, so an edit that cannot be written is reported
				// under this command's name and the action does not run.
				OnToolBarClicked();
				action();
			}
			catch (Exception ex)
			{
				// The title is the command name plus " failed", for example "Back failed".
				Explorer.MsgHandler.Warning(command + " failed", "", ex);
			}
		}

		/// <summary>
		/// The item the item commands act on; the status strip says so when there is none.
		/// </summary>
		private ItemCpt SelectedItem()
		{
			// When this returns null, the caller skips its dialog.
			ItemCpt cpt = Explorer.GetActiveItem(true);
			if (cpt == null)
			{
				Explorer.StatusStrip.ShowNoTasksError();
			}
			return cpt;
		}

		private void View_DropDownOpening(object sender, EventArgs e)
		{
			// A page closed with its cell's close button leaves the menu, so the checks are taken
			// from the pages each time the menu opens.
			foreach (ToolStripMenuItem item in PaneMenuItems)
			{
				// Example: after the calendar page has been closed from its cell, the Calendar
				// item is shown unchecked the next time the menu opens.
				item.Checked = PageOf(item).Visible;
			}
			// The details check follows the preview pane, not the item's earlier state.
			MainForm.miViewPreviewPaneDetails.Checked = Explorer.ItemPreviewPane.IsPropertiesPaneOpen;
		}

		private void ViewPane_Click(object sender, EventArgs e)
		{
			KryptonPage page = PageOf(sender);
			// The check is read back from the page after SetPageVisible, so it shows what actually
			// happened rather than what was asked for.
			Explorer.SetPageVisible(page, !page.Visible);
			((ToolStripMenuItem)sender).Checked = page.Visible;
		}

		private void ViewPreviewPaneDetails_Click(object sender, EventArgs e)
		{
			Run("Preview details", delegate { Explorer.PreviewLayout.ToggleDetails(); });
		}

		private void Back_Click(object sender, EventArgs e)
		{
			Run("Back", delegate { Explorer.GoBack(); });
		}

		private void Forward_Click(object sender, EventArgs e)
		{
			Run("Forward", delegate { Explorer.GoForward(); });
		}

		private void ResetLayout_Click(object sender, EventArgs e)
		{
			// Not wrapped in Run: no edit is flushed and no warning is shown for it.
			Explorer.RestartApp();
		}

		private void NotifyNewItem_Click(object sender, EventArgs e)
		{
			// A new item goes into the inbox with the default item type, whatever is selected.
			Run("New item", delegate { CreateItem(DBLayers.Item.InvariantCpts.InboxCpt, DBLayers.Attributes.ItemType.DefaultCpt); });
		}

		private void FileExit_Click(object sender, EventArgs e)
		{
			// Closing goes through the form handler, outside Run.
			Explorer.MainFormHandler.CloseApp();
		}

		private void GotoItem_Click(object sender, EventArgs e)
		{
			Run("Go to item", delegate
			{
				ItemCpt current = Explorer.GetActiveItem(false);
				// The active item's ID is passed, or 0 when nothing is active.
				GotoItemForm form = new GotoItemForm(DBLayers, current == null ? 0 : current.ID);
				// GotoCpt is checked even after OK, so a dialog accepted without a choice moves
				// nothing.
				if (form.ShowDialog() == DialogResult.OK && form.GotoCpt != null)
				{
					Explorer.SelectItem(form.GotoCpt, true);
				}
				form.Dispose();
			});
		}

		private void ImportExport_Click(object sender, EventArgs e)
		{
			Run("Import / export", delegate
			{
				ItemCpt folder = Explorer.FoldersPane.FolderTree.GetSelectedCpt();
				// The import and export form gets the folder selected in the tree and the item
				// grid's primary table style.
				ImportExportForm form = new ImportExportForm(DBLayers, folder, Explorer.ItemGridPane.ItemDataGrid.DataGrid.PrimaryTableStyle);
				form.ShowDialog();
				form.Dispose();
			});
		}

		private string DatabasePath
		{
			get { return Explorer.Options.General.DatabasePath; }
		}

		private void DatabaseProperties_Click(object sender, EventArgs e)
		{
			Run("Database properties", delegate
			{
				ManageDatabaseForm form = new ManageDatabaseForm(DBLayers, DatabasePath, true);
				form.ShowDialog();
				form.Dispose();
			});
		}

		/// <summary>
		/// Save as, backup and compact are recorded by the database manager and carried out
		/// between two sessions, so the program restarts when one was recorded.
		/// </summary>
		private void RestartForDatabaseManager()
		{
			// Nothing happens unless the manager set Restart during the call before.
			if (DatabaseManager.Restart)
			{
				Explorer.MsgHandler.Restart();
			}
		}

		private string AskDatabaseFile(string title)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = title;
			dialog.Filter = "TaskMerlin Database (*.tmdb)|*.tmdb|All Files (*.*)|*.*";
			// The dialog opens in the folder of the current database.
			dialog.InitialDirectory = System.IO.Path.GetDirectoryName(DatabasePath);
			// Cancelling returns null, and the callers then do nothing.
			string file = (dialog.ShowDialog(MainForm) == DialogResult.OK) ? dialog.FileName : null;
			dialog.Dispose();
			return file;
		}

		private void DatabaseSaveAs_Click(object sender, EventArgs e)
		{
			Run("Save database as", delegate
			{
				string file = AskDatabaseFile("Save Database As");
				if (file != null)
				{
					// The current database is the source, and the chosen file is the target.
					DatabaseManager.SaveAs(MainForm, DatabasePath, file);
					RestartForDatabaseManager();
				}
			});
		}

		private void DatabaseBackup_Click(object sender, EventArgs e)
		{
			Run("Backup database", delegate
			{
				string file = AskDatabaseFile("Backup Database");
				if (file != null)
				{
					DatabaseManager.Backup(MainForm, DatabasePath, file);
					RestartForDatabaseManager();
				}
			});
		}

		private void DatabaseCompact_Click(object sender, EventArgs e)
		{
			Run("Compact database", delegate
			{
				// The open database is compacted between two sessions.
				DatabaseManager.Compact(MainForm, DatabasePath, true);
				// As with save as and backup, a restart follows only when the manager asks for
				// one.
				RestartForDatabaseManager();
			});
		}

		private void ItemRecurrence_Click(object sender, EventArgs e)
		{
			Run("Recurrence", delegate
			{
				// A null item means the status strip has already reported it, so no form opens.
				ItemCpt cpt = SelectedItem();
				if (cpt != null)
				{
					RecurrenceForm form = new RecurrenceForm(cpt);
					form.ShowDialog();
					form.Dispose();
				}
			});
		}

		private void ItemRepeatDates_Click(object sender, EventArgs e)
		{
			Run("Repeat dates", delegate
			{
				ItemCpt cpt = SelectedItem();
				// Dates repeat from the item's start date (RepeatDateForm and Cpts.Item.Repeat read it).
				if (cpt != null && !cpt.DBRow.DateStart.HasValue)
				{
					MessageBox.Show(MainForm, "Give the item a start date before it repeats.", "Repeat Dates", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (cpt != null)
				{
					RepeatDateForm form = new RepeatDateForm(DBLayers, cpt);
					// Only an accepted dialog records who changed the item and when, before the
					// item is written through API.Item.Modify.
					if (form.ShowDialog() == DialogResult.OK)
					{
						cpt.DBRow.ModifiedByID = DBLayers.LoginCpt.ID;
						cpt.DBRow.DateModified = DateTime.Now;
						API.Item.Modify(cpt);
					}
					form.Dispose();
				}
			});
		}

		private void ItemEMail_Click(object sender, EventArgs e)
		{
			// The e-mail command is handed to the explorer's item controls.
			Run("E-mail item", delegate { CptControls.Explorer.Item.EmailSelectedItem(Explorer); });
		}

		private void ItemOutlook_Click(object sender, EventArgs e)
		{
			// In the calendar the item goes to the Outlook calendar, elsewhere to its task list.
			Run("Send to Outlook", delegate { CptControls.Explorer.Item.AddItemToOutlook(Explorer, Explorer.IsSelected(MainForm.kpCalendar)); });
		}

		private void ItemColumns_Click(object sender, EventArgs e)
		{
			// Column setup belongs to the item grid pane.
			Run("Customize columns", delegate { Explorer.ItemGridPane.ManageColumns(); });
		}

		private void ToolsOptions_Click(object sender, EventArgs e)
		{
			// Opens the options of the logged-in user, in the login context.
			Run("Options", delegate { DBLayers.Actor.Configure(DBLayers.LoginCpt, OptionContext.Login); });
		}

		private void ToolsUsers_Click(object sender, EventArgs e)
		{
			// The users dialog is opened through the form's own static method.
			Run("Manage users", delegate { ManageUsersForm.ShowForm(DBLayers); });
		}

		private void HelpLicense_Click(object sender, EventArgs e)
		{
			// The license editor works on the program options, not on the database.
			Run("Enter license key", delegate { App.LicenseChecker.EditLicense(Explorer.Options); });
		}

		private void HelpUpdates_Click(object sender, EventArgs e)
		{
			// Updates are checked from the compact about box.
			Run("Check for updates", delegate { AboutBoxLauncher.ShowAboutBoxCompact(DBLayers.Database, Explorer.Options); });
		}

		private void HelpAbout_Click(object sender, EventArgs e)
		{
			// Shows the full about box, with the same database and options as the update check.
			Run("About", delegate { AboutBoxLauncher.Show(DBLayers.Database, Explorer.Options); });
		}
	}
}
