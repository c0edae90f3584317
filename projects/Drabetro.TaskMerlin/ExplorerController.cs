/*
 * Coordinates the main explorer window: it builds the panes and helper objects around one form and
 * one set of data layers, and drives them through each user session. The data layers' user events
 * drive the life cycle. A user load calls Initialize, which lays out the Krypton workspace,
 * initializes the panes and hooks their events. A user unload calls Terminate, which unhooks the
 * events and saves the layout. Selections in the folder tree, filter tree, item grid, calendar and
 * month view all end in a ViewManager attach call, the shared View item context and a History
 * entry. History replays those entries through the same routes. The four workspace cell fields are
 * set only between ConfigureWorkspace and DeactivateWorkspace, so anything that uses them must run
 * inside that window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;

using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.CptControls.Explorer;
using MessageType = Drabetro.TaskMerlin.Images.Index.MessageType;
using Control = System.Windows.Forms.Control;

namespace Drabetro.TaskMerlin
{
   internal class ExplorerController : IDisposable
   {
      /// <summary>
      /// The data layers for the logged-in session; every handler reads or changes view state
      /// through its ViewManager, Filter and Item members, and Dispose sets it to null.
      /// </summary>
      internal DBCptLayers DBLayers;

      /// <summary>
      /// The single item currently in context; the selection handlers set it with Contextualize
      /// when exactly one item is selected and clear it with Decontextualize otherwise.
      /// </summary>
      internal ItemCptContext View;
      
      /// <summary>
      /// Holds the callback passed in while the options dialog for the login actor is open, so
      /// OnOptionsSaved can forward to it; it is null at all other times.
      /// </summary>
      ActorCptConfigureSavedHandler ActorCptConfigureSavedHandler;
      /// <summary>
      /// True only while OnOptionsSaved is forwarding the save and rebinding the layers; the
      /// finally block there resets it even when the rebind throws.
      /// </summary>
      internal bool OptionsSaving=false;
      
      internal AppOptions Options;
      internal MsgHandler MsgHandler;
      internal MainForm MainForm;
      
      internal FoldersPane			FoldersPane;
      internal FiltersPane		      FiltersPane;
      internal MonthViewPane      MonthViewPane;
      internal CalendarViewPane   CalendarViewPane;
      
      internal ItemGridPane		ItemGridPane;
      internal ItemPreviewPane	ItemPreviewPane;

      /// <summary>
      /// The four cells are looked up from the workspace by page in ConfigureWorkspace and set to
      /// null in DeactivateWorkspace; the navigator and close-button hooks cast these cells, so
      /// they depend on that window.
      /// </summary>
      ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell FolderViewWorkspaceCell;
      ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell FilterViewWorkspaceCell;
      ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell ItemGridWorkspaceCell;
      ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell ItemPreviewWorkspaceCell;

      internal CaptionUpdater Caption;
      internal MainFormMain Main;
      internal PreviewLayoutController PreviewLayout;
      internal RefreshSource ViewState;
      internal ItemCptStatusStrip StatusStrip;
      internal HyperlinkController Tags;
      internal RefreshController Reminders;
      internal QuickNotes QuickNotes;
      internal ItemClipboardHandler Clipboard;
      internal TipOfTheDay TipOfTheDay;
      internal InlineEditTracker InlineEdits;

      /// <summary>
      /// Set when maximizing a cell hides the preview's properties pane, so
      /// ItemPreviewControl_SizeChanged knows to reopen it once nothing is maximized.
      /// </summary>
      bool EditMode=false;

      /// <summary>
      /// Sort and Filter hold the grid DataView's sort and row filter while the user is suspended,
      /// and are put back and emptied on resume.
      /// </summary>
      private string Sort = string.Empty;
      private string Filter = string.Empty;

      /// <summary>
      /// Re-entrancy guard for CalendarViewControl_NoCallBack_Contextualize: while it is true,
      /// nested calls return at once.
      /// </summary>
      private bool CalendarAdjusting = false;

      private LayoutStore StartupManager;
      /// <summary>
      /// Static, so it outlives this instance; when set, DeactivateWorkspace writes an empty layout
      /// instead of saving the current one, and the next ConfigureWorkspace then starts from the
      /// default layout.
      /// </summary>
      static bool Reset = false;

      internal History History;
      private RefreshTimer			    Timer;

      internal FilterCptViewTreeView FilterCptViewTreeView;
      internal AttributeCptViewTreeView AttributeCptViewTreeView;

      internal MainFormHandler MainFormHandler;

      private bool Disposed = false;

      /// <summary>
      /// Hooks the data-layer, pane, tree and history events; Initialize calls it only after every
      /// pane is initialized, and UnloadEventHandlers must remove exactly the same set.
      /// </summary>
      private void LoadEventHandlers()
      {
         DBLayers.Actor.CptConfigure    += new ActorCptConfigureHandler(Actor_CptConfigure);  

         DBLayers.Item.CptRowModified   += new CptEventHandler(Item_CptRowModified);
         DBLayers.Item.CptUnloading     += new CptEventHandler(Item_CptUnloading);
         DBLayers.Item.CptStatusMessage     += new CptStatusMessageEventHandler(Item_CptStatusMessage);
         DBLayers.Item.CptMoving    += new CptMoveEventHandler(Item_CptMoving);
         DBLayers.Item.CptMoved     += new CptMoveEventHandler(Item_CptMoved);
         DBLayers.Filter.CptRowModified   += new CptEventHandler(Filter_CptRowModified);
         // An unloaded filter takes the same path as a modified one, so the filter tree and both
         // filter menus are rebuilt in either case.
         DBLayers.Filter.CptUnloaded      += new CptEventHandler(Filter_CptRowModified);

         DBLayers.ViewManager.CptsAttaching       += new CptViewEventHandler(ViewManager_CptsAttaching);
         DBLayers.ViewManager.CptsAttached        += new CptViewEventHandler(ViewManager_CptsAttached); 
      
         ItemGridPane.ItemDataGrid.CptSelected        += new CptEventHandler(ItemGrid_CptSelected);            // from dataGrid
         ItemGridPane.ItemGridControl.FilterClicked      += new CptEventHandler(ItemGrid_FilterClicked);
         // The grid's DataView reports deletions here, and HandleGridListChanged then drops the
         // item context for a deleted row.
         ItemGridPane.ItemDataGrid.DataView.ListChanged         += new System.ComponentModel.ListChangedEventHandler(HandleGridListChanged);
         
         CalendarViewPane.CalendarViewControl.FilterClicked     += new CptEventHandler(CalendarViewControl_FilterClicked); 
         CalendarViewPane.CalendarCpt.CptSelected      += new CptEventHandler(CptCalendarEx_CptSelected);
         CalendarViewPane.CalendarCpt.CptDoubleClick   += new CptEventHandler(CptCalendarEx_CptDoubleClick);
         ((System.Windows.Forms.Calendar.Calendar)CalendarViewPane.CalendarCpt.Calendar).LoadItems      += new System.Windows.Forms.Calendar.Calendar.CalendarLoadEventHandler(ViewCalendar_LoadItems);
         CalendarViewPane.CalendarCpt.DisplayDateTypesChanged     += new System.EventHandler(CptCalendarEx_DisplayDateTypesChanged);

         ((System.Windows.Forms.Calendar.MonthView)MonthViewPane.MonthViewControl.MonthView).SelectionChanged      += new System.EventHandler(MonthViewControl_SelectionChanged);
         ((System.Windows.Forms.Calendar.MonthView)MonthViewPane.MonthViewControl.MonthView).IsActiveCalendarDay      = new System.Windows.Forms.Calendar.MonthView.IsActiveCalendarDayDelegate(MonthView_IsActiveCalendarDay);

         FoldersPane.FolderTree.CptAfterSelect     += new CptTreeViewAfterSelectEventHandler(FolderView_CptAfterSelect);
         FiltersPane.FilterCptViewTreeView.CptAfterSelect     += new CptTreeViewAfterSelectEventHandler(FilterView_CptAfterSelect);
         FiltersPane.FilterCptViewTreeView.TreeChanged     += new System.EventHandler(FilterView_TreeChanged);
         
         Tags.CptTagHandler        += new CptTagEventHandler(HandleTagSelected);        
         AttributeCptViewTreeView.OpenManageView      += new CptLayerEventHandler(AttributeItemViewTreeView_OpenManageView);
         AttributeCptViewTreeView.CloseManageView     += new CptLayerEventHandler(AttributeItemViewTreeView_CloseManageView);
         AttributeCptViewTreeView.SavedManageView     += new CptLayerEventHandler(AttributeItemViewTreeView_SavedManageView);

         FilterCptViewTreeView.OpenManageView      += new CptLayerEventHandler(FilterView_OpenManageView);
         FilterCptViewTreeView.CloseManageView     += new CptLayerEventHandler(FilterView_CloseManageView);
         FilterCptViewTreeView.SavedManageView     += new CptLayerEventHandler(FilterView_SavedManageView);
         
         History.HistoryChanged     += new HistoryEventHandler(History_HistoryChanged);
         History.ItemSelected       += new HistoryEventHandler(History_ItemSelected);
      }

      /// <summary>
      /// Each removal builds a new delegate; C# delegate equality compares target and method, so it
      /// removes the handler LoadEventHandlers added. Any handler added there must get a matching
      /// line here, or the old controller stays reachable from the data layers.
      /// </summary>
      private void UnloadEventHandlers()
      {
         DBLayers.Actor.CptConfigure   -= new ActorCptConfigureHandler(Actor_CptConfigure);  

         DBLayers.Item.CptRowModified   -= new CptEventHandler(Item_CptRowModified);            
         DBLayers.Item.CptUnloading     -= new CptEventHandler(Item_CptUnloading);            
         DBLayers.Item.CptStatusMessage     -= new CptStatusMessageEventHandler(Item_CptStatusMessage);
         DBLayers.Item.CptMoving    -= new CptMoveEventHandler(Item_CptMoving);
         DBLayers.Item.CptMoved     -= new CptMoveEventHandler(Item_CptMoved);
         DBLayers.Filter.CptRowModified   -= new CptEventHandler(Filter_CptRowModified);
         DBLayers.Filter.CptUnloaded      -= new CptEventHandler(Filter_CptRowModified);

         DBLayers.ViewManager.CptsAttaching        -= new CptViewEventHandler(ViewManager_CptsAttaching);
         DBLayers.ViewManager.CptsAttached         -= new CptViewEventHandler(ViewManager_CptsAttached); 
      
         ItemGridPane.ItemDataGrid.CptSelected        -= new CptEventHandler(ItemGrid_CptSelected);         // from dataGrid
         ItemGridPane.ItemGridControl.FilterClicked   -= new CptEventHandler(ItemGrid_FilterClicked);
         ItemGridPane.ItemDataGrid.DataView.ListChanged      -= new System.ComponentModel.ListChangedEventHandler(HandleGridListChanged);
         
         CalendarViewPane.CalendarViewControl.FilterClicked   -= new CptEventHandler(CalendarViewControl_FilterClicked); 
         CalendarViewPane.CalendarCpt.CptSelected       -= new CptEventHandler(CptCalendarEx_CptSelected);
         CalendarViewPane.CalendarCpt.CptDoubleClick    -= new CptEventHandler(CptCalendarEx_CptDoubleClick);
         ((System.Windows.Forms.Calendar.Calendar)CalendarViewPane.CalendarCpt.Calendar).LoadItems   -= new System.Windows.Forms.Calendar.Calendar.CalendarLoadEventHandler(ViewCalendar_LoadItems);
         CalendarViewPane.CalendarCpt.DisplayDateTypesChanged  -= new System.EventHandler(CptCalendarEx_DisplayDateTypesChanged);

         ((System.Windows.Forms.Calendar.MonthView)MonthViewPane.MonthViewControl.MonthView).SelectionChanged   -= new System.EventHandler(this.MonthViewControl_SelectionChanged);
         ((System.Windows.Forms.Calendar.MonthView)MonthViewPane.MonthViewControl.MonthView).IsActiveCalendarDay  = null;

         FoldersPane.FolderTree.CptAfterSelect  -= new CptTreeViewAfterSelectEventHandler(FolderView_CptAfterSelect);
         FiltersPane.FilterCptViewTreeView.CptAfterSelect  -= new CptTreeViewAfterSelectEventHandler(FilterView_CptAfterSelect);
         FiltersPane.FilterCptViewTreeView.TreeChanged  -= new System.EventHandler(FilterView_TreeChanged);
         
         Tags.CptTagHandler     -= new CptTagEventHandler(HandleTagSelected);
         AttributeCptViewTreeView.OpenManageView   -= new CptLayerEventHandler(AttributeItemViewTreeView_OpenManageView);
         AttributeCptViewTreeView.CloseManageView  -= new CptLayerEventHandler(AttributeItemViewTreeView_CloseManageView);
         AttributeCptViewTreeView.SavedManageView  -= new CptLayerEventHandler(AttributeItemViewTreeView_SavedManageView);

         FilterCptViewTreeView.OpenManageView   -= new CptLayerEventHandler(FilterView_OpenManageView);
         FilterCptViewTreeView.CloseManageView  -= new CptLayerEventHandler(FilterView_CloseManageView);
         FilterCptViewTreeView.SavedManageView  -= new CptLayerEventHandler(FilterView_SavedManageView);

         History.HistoryChanged  -= new HistoryEventHandler(History_HistoryChanged);         
         History.ItemSelected    -= new HistoryEventHandler(History_ItemSelected);
      }

      /// <summary>
      /// When a data reload fails, the app restarts if the database reports it was repaired;
      /// otherwise the failure is shown as a critical error with the exception attached.
      /// </summary>
      private void ReloadDataExceptionHandler(object sender, System.Exception e)
      {
         if (DBLayers.Database.Repaired)
         {
            MsgHandler.Restart();
         }
         else
         {
            MsgHandler.CriticalError("Unable to refresh data", "", e);
         }
      }

      /// <summary>
      /// Event adapter: the untyped context argument is cast to OptionContext, so a caller passing
      /// any other type gets an InvalidCastException here.
      /// </summary>
      private void Actor_CptConfigure(object sender, ActorCpt actorCpt, object m, ActorCptConfigureSavedHandler r)
      {
         this.Actor_CptConfigure(actorCpt, (OptionContext)m, r);
      }

      /// <summary>
      /// Shows the options dialog modally and returns its result. Only for the logged-in actor is
      /// the saved callback hooked up, so saving another actor's options never runs it.
      /// </summary>
      private DialogResult Actor_CptConfigure(ActorCpt actorCpt, OptionContext optionContext, ActorCptConfigureSavedHandler h)
      {
         if (actorCpt != DBLayers.LoginCpt)
         {
            OptionsForm optionsForm = new OptionsForm(Options, DBLayers, actorCpt, optionContext);
            DialogResult result = optionsForm.ShowDialog();
            optionsForm.Dispose();
            optionsForm = null;
            return result;
         }
         else
         {
            // Stored before ShowDialog because OptionsSaved fires while the modal dialog is still
            // open; it is cleared after the dialog closes, so a stale callback is never kept.
            this.ActorCptConfigureSavedHandler = h;
            OptionsForm optionsForm = new OptionsForm(Options, DBLayers, actorCpt, optionContext);
            optionsForm.OptionsSaved += new OptionsRequestHandler(OnOptionsSaved);
            DialogResult result = optionsForm.ShowDialog();
            optionsForm.OptionsSaved -= new OptionsRequestHandler(OnOptionsSaved);
            optionsForm.Dispose();
            optionsForm = null;
            this.ActorCptConfigureSavedHandler = null;
            return result;
         }
      }

      /// <summary>
      /// Runs when the options form saves: it forwards to the stored callback, if any, and then
      /// rebinds most layers of the saved actor's data layers. The sender is cast to Form, so it
      /// must be the options form.
      /// </summary>
      private void OnOptionsSaved(object sender, ActorCpt actorCpt, OptionContext optionContext)
      {
         DBCptLayers dbLayers = actorCpt.Layer.DBLayers;
         this.OptionsSaving = true;
         try
         {
            if (this.ActorCptConfigureSavedHandler != null)
            {
               this.ActorCptConfigureSavedHandler(sender, actorCpt, optionContext);
            }
            dbLayers.Rebind(BindLevel.MostLayers, (Form)sender);
         }
         finally
         {
            this.OptionsSaving = false;
         }
      }

      /// <summary>
      /// After any item row changes, checks whether it is due to recur or repeat. The handlers then
      /// process recurring or repeating items across the whole data layers, not just this one item.
      /// </summary>
      private void Item_CptRowModified(object sender, CptEventArgs e)
      {
         ItemCpt itemCpt = (ItemCpt)e.Cpt;
         if (itemCpt.DueToRecur())
         {
            Cpts.Item.Recurrence.HandleRecurringItems(DBLayers);
         }

         if (itemCpt.DueToRepeat())
         {
            Cpts.Item.Repeat.HandleRepeatingItems(DBLayers);
         }
      }

      /// <summary>
      /// If the item being unloaded is the one in context, the context is dropped first, so View
      /// never points at an unloaded item.
      /// </summary>
      private void Item_CptUnloading(object sender, CptEventArgs e)
      {
         if (View.InContext && View.Cpt == e.Cpt)
         {
            View.Decontextualize();
         }
      }

      private void Item_CptStatusMessage(object sender, CptStatusMessageEventArgs e)
      {
         // Refresh repaints the strip at once, so the message shows even while a long operation
         // keeps the UI thread busy.
         StatusStrip.Show(e.Message, e.MessageType);
         StatusStrip.Refresh();
      }

      /// <summary>
      /// Moving and Moved come as a pair: the wait cursor and the status text set here are undone
      /// in Item_CptMoved. ParentForm returns MainForm, so both handlers touch the same form.
      /// </summary>
      private void Item_CptMoving(object sender, CptMoveEventArgs e)
      {
         ParentForm.Cursor = Cursors.WaitCursor;
         StatusStrip.Show("Moving \"" + e.Cpt.Name + "\"...");
      }
      private void Item_CptMoved(object sender, CptMoveEventArgs e)
      {
         this.MainForm.Cursor = Cursors.Default;
         StatusStrip.Clear();
      }

      /// <summary>
      /// Inline editing stays suspended for as long as the manage dialog is open; the matching
      /// Resume is in AttributeItemViewTreeView_CloseManageView.
      /// </summary>
      private void AttributeItemViewTreeView_OpenManageView(object sender, CptLayerEventArgs e)
      {
         InlineEdits.Suspend();
      }

      /// <summary>
      /// The layer is cast to AttributeCptLayer without a check, so the grid column is always
      /// reset. Item types also rebuild the new-item menus and calendar tips; statuses only
      /// re-enable the status commands.
      /// </summary>
      private void AttributeItemViewTreeView_SavedManageView(object sender, CptLayerEventArgs e)
      {
         this.ItemGridPane.ItemGridControl.ResetAttributeItemColumn((AttributeCptLayer)e.Layer);
         
         if (e.Layer is ItemTypeCptLayer)
         {
            this.FoldersPane.FolderViewControl.RebuildNewItemDropDown();
            this.FoldersPane.FolderViewControl.RebuildNewItemMenu();
            this.ItemGridPane.ItemGridControl.EnableItemType();
            this.CalendarViewPane.CalendarViewControl.EnableCalendarItemType();
            this.CalendarViewPane.CalendarViewControl.SetTipName();
         }
         else if (e.Layer is StatusCptLayer)
         {
            this.ItemGridPane.ItemGridControl.EnableStatusType();
            this.CalendarViewPane.CalendarViewControl.EnableStatusType();
         }
      }

      /// <summary>
      /// Attribute images may have changed in the dialog, so the toolbar and menu icons are
      /// refreshed before inline editing resumes.
      /// </summary>
      private void AttributeItemViewTreeView_CloseManageView(object sender, CptLayerEventArgs e)
      {
         RefreshItemIcons();
         InlineEdits.Resume();
      }

      private void FilterView_OpenManageView(object sender, CptLayerEventArgs e)
      {
         InlineEdits.Suspend();
      }

      /// <summary>
      /// After the filter manager saves, the filter tree nodes and the grid and calendar filter
      /// menus are rebuilt from the stored filters.
      /// </summary>
      private void FilterView_SavedManageView(object sender, CptLayerEventArgs e)
      {
         this.FiltersPane.FilterCptViewTreeView.ReloadNodes();
         this.ItemGridPane.ItemGridControl.ResetItemFilterMenu();
         this.CalendarViewPane.CalendarViewControl.ResetItemFilterMenu();    
      }

      /// <summary>
      /// A filter added, changed or deleted shows in the filters pane and the filter menus at once, whatever the view.
      /// </summary>
      private void Filter_CptRowModified(object sender, CptEventArgs e)
      {
         this.FiltersPane.FilterCptViewTreeView.ReloadNodes();
         this.ItemGridPane.ItemGridControl.ResetItemFilterMenu();
         this.CalendarViewPane.CalendarViewControl.ResetItemFilterMenu();
      }

      /// <summary>
      /// When the tree reports SavedTree, nothing is written back. Otherwise the tree's current
      /// string is stored on the filter layer, and the grid and calendar filter menus are rebuilt
      /// to match it.
      /// </summary>
      private void FilterView_TreeChanged(object sender, System.EventArgs e)
      {
         if (this.FiltersPane.FilterCptViewTreeView.SavedTree)
         {
            return;
         }

         string tree = this.FiltersPane.FilterCptViewTreeView.GetCurrentTree();
         DBLayers.Filter.FilterViewTree = tree;

         this.ItemGridPane.ItemGridControl.ResetItemFilterMenu();
         this.CalendarViewPane.CalendarViewControl.ResetItemFilterMenu();
      }

      private void FilterView_CloseManageView(object sender, CptLayerEventArgs e)
      {
         RefreshItemIcons();
         InlineEdits.Resume();
      }

      /// <summary>
      /// Copies the folder, project, default-item and calendar-item images from the item type
      /// attributes onto the new-item buttons and menus of the folder view, grid and calendar. It
      /// then hands off to ApplyStatusIcons.
      /// </summary>
      private void RefreshItemIcons()
      {
         System.Drawing.Image folderIcon = DBLayers.Attributes.ItemType.FolderCpt.ImageCopy;
         System.Drawing.Image projectIcon = DBLayers.Attributes.ItemType.ProjectCpt.ImageCopy;
         System.Drawing.Image defaultItemIcon = DBLayers.Attributes.ItemType.DefaultCpt.ImageCopy;
         System.Drawing.Image defaultItemCalendarIcon = DBLayers.Attributes.ItemType.DefaultCalendarCpt.ImageCopy;
             
         FolderViewControl fvc = this.MainForm.FolderViewControl;
         
         fvc.NewFolderButton.Image = folderIcon;
         fvc.NewFolderMenuItem.Image = folderIcon;
         
         fvc.NewProjectButton.Image  = projectIcon;
         fvc.NewProjectMenuItem.Image  = projectIcon;
         
         fvc.NewItemSplitButton.Image = defaultItemIcon;
         fvc.NewItemMenuItem.Image = defaultItemIcon;

         // The new-item split button in the folder view is enabled only when the user setting
         // allows items to be shown in the folder view.
         fvc.NewItemSplitButton.Enabled = DBLayers.LoginCpt.Settings.ShowItemsInFolderView;
         

         ItemGridControl gc = this.MainForm.ItemGridControl;
         
         gc.NiiiNewFolderInGrid.Image = folderIcon; 
         gc.NmiNewFolder.Image = folderIcon;
         
         gc.NiiiNewProjectInGrid.Image = projectIcon; 
         gc.NmiNewProject.Image = folderIcon;

         gc.NiiiNewItemInGrid.Image = defaultItemIcon;
         gc.NmiNewItem.Image = defaultItemIcon;

         CalendarViewControl cvc = this.MainForm.CalendarViewControl;
         cvc.NmiCalendarNewItem.Image = defaultItemCalendarIcon;
         cvc.NiiiNewItemInGrid.Image = defaultItemCalendarIcon;

         ApplyStatusIcons();
      }

      /// <summary>
      /// Refreshes the status commands in the grid and calendar. Commands that set a status get the
      /// checked status type's own image; commands that show items of that status get the fixed
      /// green tick image.
      /// </summary>
      internal void ApplyStatusIcons()
      {
         System.Drawing.Image checkedIcon0 = Drabetro.TaskMerlin.Resources.Library.Library.TickGreenCircle; 
         System.Drawing.Image checkedIcon1 = DBLayers.Attributes.StatusType.CheckedCpt.ImageCopy; 

         string itemStatusDesc = DBLayers.Attributes.StatusType.CheckedCpt.Name;

         // An unnamed checked status is shown as "<empty>". A status named "Done" gives "Set the
         // status of selected items to Done"; an unnamed one gives "Set the status of selected
         // items to <empty>".
         if (itemStatusDesc == string.Empty)
         {
            itemStatusDesc = "<empty>";
         }

         string tipa = "Set the status of selected items to " + itemStatusDesc;
         string tipb = "Show " + itemStatusDesc + " items within the grid";
         string tipc = "Show " + itemStatusDesc + " items within the calendar";

         string tipd = "Set the status of selected items";

         ItemGridControl gc = this.MainForm.ItemGridControl;
         gc.NmiEventItemLevelOrStatus.Image = checkedIcon1;
         gc.NmiEventItemLevelOrStatus.ToolTipText = tipa;

         gc.NmiItemLevelOrStatus.Image = checkedIcon1;
         gc.NmiItemLevelOrStatus.Text = tipd;

         gc.NmiItemStatus.Image = checkedIcon0;
         gc.NmiItemStatus.ToolTipText = tipb;
         gc.NmiShowStatus.Image = checkedIcon0;
         gc.NmiShowStatus.Text = tipb;

         CalendarViewControl cvc = this.MainForm.CalendarViewControl;
         cvc.NmiCalendarEventItemLevelOrStatus.Image = checkedIcon1;
         cvc.NmiCalendarEventItemLevelOrStatus.ToolTipText = tipa;

         cvc.NmiCalendarItemLevelOrStatus.Image = checkedIcon1;
         cvc.NmiCalendarItemLevelOrStatus.Text = tipd;

         cvc.NmiCalendarStatus.Image = checkedIcon0;
         cvc.NmiCalendarStatus.ToolTipText = tipc;
         cvc.NmiCalendarViewStatusType.Image = checkedIcon0;
         cvc.NmiCalendarViewStatusType.Text = tipc;
      }

      /// <summary>
      /// Back is enabled when the pointer is past the first entry, and Forward is enabled when it
      /// is before the last. With 3 entries and the pointer at 2, Back is on and Forward is off; at
      /// 0 it is the reverse. With an empty list, Count-1 is -1, so Forward is disabled.
      /// </summary>
      private void History_HistoryChanged(object sender, HistoryEventArgs e)
      {
         if (this.History.HistoryPtr <= 0)   
         {
            this.MainForm.tbMainBack.Enabled = false;
         }
         else
         {
            this.MainForm.tbMainBack.Enabled = true;
         }
         
         if (this.History.HistoryPtr >= this.History.HistoryList.Count-1)
         {
            this.MainForm.tbMainForward.Enabled = false;
         }
         else
         {
            this.MainForm.tbMainForward.Enabled = true;
         }
      }

      /// <summary>
      /// Replays a recorded history entry by its type: it shows that entry's page and then restores
      /// the folder, filter, grid attachment or calendar range and selection it recorded. A null
      /// item is ignored.
      /// </summary>
      private void History_ItemSelected(object sender, HistoryEventArgs e)
      {
         object item = e.Item;

         if (item == null)
         {
            return;
         }

         if (item is FolderViewContext)
         {
            this.ShowPage(this.MainForm.kpFolders);
            FolderViewContext folderViewContext = item as FolderViewContext;  
            // The selection is cleared before the target is set, so the second call always selects
            // from an empty state, even when the same folder was already selected.
            this.FoldersPane.FolderTree.SetSelectedCpt((ItemCpt)null);
            this.FoldersPane.FolderTree.SetSelectedCpt(folderViewContext.Cpt);
         }
         else if (item is FilterViewContext)
         {
            this.ShowPage(this.MainForm.kpFilters);
            FilterViewContext filterViewContext = item as FilterViewContext;
            this.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(null, 0);
            this.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(filterViewContext.Cpt, filterViewContext.CptIndex);
         }
         else if (item is ItemGridContext)
         {
            this.ShowPage(this.MainForm.kpItemGrid);
            
            // A grid entry reattaches whatever it recorded, first the item and then the filter.
            // With neither, it detaches. It then reselects the recorded item without limiting the
            // change to the folder view.
            ItemGridContext itemGridContext = item as ItemGridContext;  
            if (itemGridContext.ItemCpt != null)
            {
               DBLayers.ViewManager.AttachItemCpt(itemGridContext.ItemCpt);
            }
            else if (itemGridContext.FilterCpt != null)
            {
               DBLayers.ViewManager.AttachFilterCpt(itemGridContext.FilterCpt);
            }
            else
            {
               DBLayers.ViewManager.DetachCpts();
            }

            this.SelectItem(itemGridContext.SelectedCpt, false);
         }
         else if (item is CalendarViewContext)
         {
            this.ShowPage(this.MainForm.kpCalendar);
            
            CalendarViewContext calendarViewControl = item as CalendarViewContext;  
            // The calendar's date range is restored first, because the range decides which items
            // the calendar holds. Only after that is its selection cleared and the recorded item
            // selected.
            this.CalendarViewControl_NoCallBack_Contextualize(calendarViewControl.StartDate, calendarViewControl.EndDate);
            this.CalendarViewPane.CalendarCpt.ClearSelection();
            this.CalendarViewPane.CalendarCpt.Select(calendarViewControl.SelectedCpt);
         }
      }
      /// <summary>
      /// Moves through History; the page and selection are restored by History_ItemSelected, and
      /// the toolbar buttons by History_HistoryChanged.
      /// </summary>
      internal void GoBack()
      {
         this.History.Back();
      }

      internal void GoForward()
      {
         History.Forward();
      }     

      /// <summary>
      /// Only deletions matter here: a deleted row drops the grid's item context by passing null to
      /// ItemGrid_NoCallBack_Contextualize.
      /// </summary>
      internal void HandleGridListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
      {
         if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted)
         {
            this.ItemGrid_NoCallBack_Contextualize(null);
         }
      }

      private void ItemGrid_CptSelected(object sender, CptEventArgs e)
      {
         this.ItemGrid_NoCallBack_Contextualize((ItemCpt)e.Cpt);
      }

      private void FolderView_CptAfterSelect(object sender, Cpt cpt, System.Windows.Forms.TreeViewEventArgs e)
      {
         this.FolderView_NoCallBack_Contextualize((ItemCpt)cpt);
      }

      /// <summary>
      /// The filter and its index are read from the tree node and not taken from the cpt argument;
      /// the index goes on to ShowFilter, which stores it in the history entry.
      /// </summary>
      private void FilterView_CptAfterSelect(object sender, Cpt cpt, System.Windows.Forms.TreeViewEventArgs e)
      {
         DBCpt filterCpt;
         int index;
         
         this.FiltersPane.FilterCptViewTreeView.GetCptAndIndex(e.Node, out filterCpt, out index);
         
         this.ShowFilter((FilterCpt)filterCpt, index);
      }

      private void CptCalendarEx_CptSelected(object sender, CptEventArgs e)
      {
         this.CptCalendarEx_NoCallBack_Contextualize((ItemCpt)e.Cpt);
      }

      /// <summary>
      /// A double-click in the calendar opens the item in the editor, while a single selection only
      /// changes the context.
      /// </summary>
      private void CptCalendarEx_CptDoubleClick(object sender, CptEventArgs e)
      {
         this.CalendarViewPane.EditItem((ItemCpt)e.Cpt);
      }

      private void ViewManager_CptsAttaching(object sender, CptViewEventArgs e)
      {
      }

      /// <summary>
      /// Runs after the view manager attaches a folder, filter or item. Outside calendar view it
      /// brings the filters and grid pages forward, but only the visible ones. It also clears the
      /// folder selection outside folder view, and clears the calendar selection unless the
      /// calendar has focus. It then resets View.
      /// </summary>
      private void ViewManager_CptsAttached(object sender, System.EventArgs e)
      {
         if (!DBLayers.ViewManager.InCalendarView)
         {
            if (!this.IsSelected(this.MainForm.kpFilters))
            {
               this.NavigateAndFocusOnPage(this.MainForm.kpFilters);
            }

            if (!this.IsSelected(this.MainForm.kpItemGrid))
            {
               this.NavigateAndFocusOnPage(this.MainForm.kpItemGrid);
            }
         }

         if (!DBLayers.ViewManager.InFolderView)
         {
            this.FoldersPane.FolderTree.SetSelectedCpt((ItemCpt)null);
         }

         if (!this.CalendarViewPane.CalendarCpt.Calendar.Focused)
         {
            this.CalendarViewPane.CalendarCpt.SelectedCpts = null;
            ((System.Windows.Forms.Calendar.Calendar)this.CalendarViewPane.CalendarCpt.Calendar).SetSelectionRange(null, null);
         }

         // In filter view, or with no attached item, View is cleared. Otherwise the attached item
         // is put in context.
         if (DBLayers.ViewManager.InFilterView)
         {
            View.Decontextualize();
         }
         else if (DBLayers.ViewManager.ItemCpt == null)
         {
            View.Decontextualize();
         }
         else
         {
            View.Contextualize(DBLayers.ViewManager.ItemCpt);
         }
      }

      /// <summary>
      /// A click on a grid filter button with no filter opens the filter manager on the filter
      /// currently selected in the tree. Ctrl+click on a filter edits that filter instead of
      /// showing it.
      /// </summary>
      private void ItemGrid_FilterClicked(object sender, CptEventArgs e)
      {
         FilterCpt filterCpt = (FilterCpt)e.Cpt;
         if (filterCpt == null)
         {
            DBCpt cpt;
            int index;
            
            FiltersPane.FilterCptViewTreeView.GetSelectedCptAndIndex(out cpt, out index);
            FilterCptViewTreeView.ManageItemView(DBLayers.Filter, cpt, index);
         }
         else
         {
            if (((Control.ModifierKeys & Keys.Control) == Keys.Control))
            {
               this.EditFilter(filterCpt);
               return;
            }
            // A filter that is in the tree is reselected there, cleared first and then set with
            // index 0. A filter that is not in the tree is shown directly, with the tree selection
            // cleared and the focus put back on the grid.
            TreeNode node = FiltersPane.FilterCptViewTreeView.FindNode(filterCpt);

            if (node != null)
            {
               this.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(null, 0);   
               this.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(filterCpt, 0);   
            }
            else
            {
               this.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(null, 0);    
               this.ShowFilter(filterCpt);
               this.ItemGridPane.ItemDataGrid.DataGrid.Focus();
            }
         }
      }

      /// <summary>
      /// The calendar counterpart of ItemGrid_FilterClicked: the chosen filter becomes the view
      /// manager's secondary filter. The invariant calendar filter is then shown again and the
      /// calendar refreshed, so both filters apply to the calendar items.
      /// </summary>
      private void CalendarViewControl_FilterClicked(object sender, CptEventArgs e)
      {
         FilterCpt filterCpt = (FilterCpt)e.Cpt;
         if (filterCpt == null)
         {
            DBCpt cpt;
            int index;
            
            FiltersPane.FilterCptViewTreeView.GetSelectedCptAndIndex(out cpt, out index);
            FilterCptViewTreeView.ManageItemView(DBLayers.Filter, cpt, index);
         }
         else
         {
            if (((Control.ModifierKeys & Keys.Control) == Keys.Control))
            {
               this.EditFilter(filterCpt);
               return;
            }
            DBLayers.ViewManager.SecondaryFilterCpt = filterCpt;
            this.ShowFilter(DBLayers.Filter.InvariantCpts.CalendarCpt);
            CalendarViewPane.CalendarCpt.Refresh();
         }
      }
	      
      /// <summary>
      /// Before the calendar builds its items, the month view selection is brought in line with the
      /// calendar's visible range.
      /// </summary>
      private void ViewCalendar_LoadItems(object sender, System.Windows.Forms.Calendar.CalendarLoadEventArgs e)
      {
         this.CalendarViewControl_CalendarRefresh(false);
         CalendarViewPane.CalendarCpt.CreateItems();
      }

      /// <summary>
      /// Does nothing outside calendar view. It compares the calendar's visible dates with the
      /// month view selection, date parts only, and copies the calendar range into the month view
      /// quietly when they differ or when skipCheck is set. A calendar showing the 3rd to the 9th
      /// against a month view selection of the 3rd to the 9th changes nothing.
      /// </summary>
      private void CalendarViewControl_CalendarRefresh(bool skipCheck)
      {
         if (!DBLayers.ViewManager.InCalendarView) 
         {
            return; 
         }

         System.DateTime calStart;
         System.DateTime calEnd;
         System.DateTime monthViewSelectStart;
         System.DateTime monthViewSelectEnd;

         calStart = CalendarViewPane.CalendarCpt.Calendar.ViewStart.Date;
         calEnd = CalendarViewPane.CalendarCpt.Calendar.ViewEnd.Date;
         monthViewSelectStart = MonthViewPane.MonthViewControl.MonthView.SelectionStart.Date;
         monthViewSelectEnd = MonthViewPane.MonthViewControl.MonthView.SelectionEnd.Date;

         if ((skipCheck || (calStart != monthViewSelectStart || calEnd != monthViewSelectEnd)))
         {
            MonthViewPane.MonthViewControl.SetSelectionRangeQuietly(calStart, calEnd);
         }
      }

      /// <summary>
      /// A change of displayed date types passes skipCheck true, so the month view range is
      /// rewritten even when the dates already match.
      /// </summary>
      private void CptCalendarEx_DisplayDateTypesChanged(object sender, System.EventArgs e)
      {
         this.CalendarViewControl_CalendarRefresh(true);
      }

      /// <summary>
      /// Decides for each day the month view draws whether the filter layer counts it as an active
      /// calendar day.
      /// </summary>
      private bool MonthView_IsActiveCalendarDay(System.DateTime date)
      {
         return DBLayers.Filter.IsActiveCalendarDay(date);
      }
      
      private void MonthViewControl_SelectionChanged(object sender, System.EventArgs e)
      {
         this.MonthViewControl_NoCallBack_Contextualize();
      }

      private void MonthViewControl_NoCallBack_Contextualize()
      {
         System.Windows.Forms.Calendar.MonthView monthView = MonthViewPane.MonthViewControl.MonthView;
         CalendarViewControl_NoCallBack_Contextualize(monthView.SelectionStart, monthView.SelectionEnd);
      }

      /// <summary>
      /// Sets the calendar filter to the given range and the three display-type flags, then shows
      /// that filter and moves the calendar view to the range. The calendar selection is saved
      /// before these steps and put back after them. Any event raised during these steps that leads
      /// back here returns at once because of CalendarAdjusting.
      /// </summary>
      private void CalendarViewControl_NoCallBack_Contextualize(System.DateTime start, System.DateTime end)
      {
         if (CalendarAdjusting)
         {
            return;
         }

         CalendarAdjusting = true;
         try
         {
            CalendarViewControl cvc = this.MainForm.CalendarViewControl;

            CptList selectedCpts = CalendarViewPane.CalendarCpt.SelectedCpts;

            DBLayers.Filter.SetCalendarCpt(start, end, CalendarViewPane.CalendarCpt.DisplayDateTypes_StartEnd, CalendarViewPane.CalendarCpt.DisplayDateTypes_Due, CalendarViewPane.CalendarCpt.DisplayDateTypes_Notify);
            this.ShowFilter(DBLayers.Filter.InvariantCpts.CalendarCpt);
            cvc.Calendar.SetViewRange(start, end);

            CalendarViewPane.CalendarCpt.SelectedCpts = selectedCpts;
         }
         finally
         {
            CalendarAdjusting = false;
         }
      }

      /// <summary>
      /// Brings the interface up for a loaded user: it initializes, then starts inline editing in
      /// each pane the settings allow, restores selection and focus, and restarts the timer.
      /// Startup extras run only when createNeeded is true. If any step throws, it tries Terminate
      /// and rethrows the error wrapped with the original as inner exception.
      /// </summary>
      private void Actor_CptLoad(object sender, ActorCpt actorCpt, bool createNeeded)
      {
         try
         {
            Initialize(createNeeded);

            if (createNeeded)
            {
               CaretHelper.Attach(this.MainForm);
               UiHelper.BringToFront(this.MainForm);
            }

            if (actorCpt.Settings.FolderEditing)
            {
               FoldersPane.FolderTree.Inline.BeginEdit();
            }

            if (actorCpt.Settings.InlineEditing)
            {
               ItemGridPane.ItemDataGrid.Inline.BeginEdit();
            }

            if (actorCpt.Settings.CalendarEditing)
            {
               CalendarViewPane.CalendarCpt.Inline.BeginEdit();
            }

            if (actorCpt.Settings.PreviewEditing)
            {
               this.ItemPreviewPane.Inline.BeginEdit();
            }

            // The saved selection is restored before the focus follows it: with the home item
            // when the interface is newly created, without it on a reload.
            if (createNeeded)
            {
               ExplorerSelectionState.RestoreSelection(this, actorCpt, true);
            }
            else
            {
               StartupManager.LoadRepeats();
            }

            // Focus goes to the grid if it has a selection; otherwise to the filter tree in filter
            // view, or to the folder tree when the Folders page is visible.
            if (this.ItemGridPane.ItemDataGrid.SelectedCpts.Count > 0)
            {
               this.ItemGridPane.ItemDataGrid.DataGrid.Focus();
            }
            else if (DBLayers.ViewManager.InFilterView)
            {
               this.FiltersPane.FilterCptViewTreeView.TreeView.Focus();
            }
            else if (this.MainForm.kpFolders.Visible)
            {
               this.FoldersPane.FolderTree.TreeView.Focus();
            }
            else
            {
               // With the Folders pane hidden the grid takes the focus, so the Filters pane does
               // not keep it (with its first filter selected) and a click there shows that filter.
               this.ItemGridPane.ItemDataGrid.DataGrid.Focus();
            }

            Resume();

            if (createNeeded)
            {
               this.MsgHandler.StartupEnd();
               this.TipOfTheDay.ShowAtStartup();
               this.QuickNotes.ShowOnLogin();
               this.ItemGridPane.Reminder.ShowDueReminders(true);
            }

            // History is cleared after the selection restore, so the startup selections do not
            // become entries the user can step back to.
            this.History.Clear(true);

            API.ApiCallbacks.HandleEvent(this);
         }
         catch (Exception exception)
         {
            try
            {
               // Errors from Terminate are swallowed so that the exception rethrown below carries
               // the original failure.
               Terminate();
            }
            catch
            {
            }
            throw new Exception("Could not initialize interface", exception);
         }
      }

      /// <summary>
      /// Takes the interface down for an unloading user. On a plain unload the layout store is
      /// saved; on logout it is not. The timer is stopped and open edits ended, and the selection,
      /// expanded folders and grid columns are saved. A failure only raises a warning, and
      /// Terminate runs in every case.
      /// </summary>
      private void Actor_CptUnLoading(object sender, ActorCpt actorCpt, bool logout)
      {
         try
         {
            if (!logout)
            {
               StartupManager.Save();
            }

            Suspend();

            InlineEdits.EndEdit();

            ExplorerSelectionState.SaveSelection(this, actorCpt);

            this.FoldersPane.FolderTree.SaveExpandedFolders();
            this.FiltersPane.FilterCptViewTreeView.SaveExpandedFolders();

            // The column layout is written to the actor only when a quiet ping of the database
            // succeeds for this actor and host.
            bool pinged = DBLayers.Database.PingQuietly(actorCpt.ID, DBLayers.HostCpt.ID);
            if (pinged)
            {
               actorCpt.Columns = this.ItemGridPane.Columns.TableStyleToString(this.ItemGridPane.ItemDataGrid.DataGrid.PrimaryTableStyle);
            }
         }
         catch (Exception exception)
         {   
            this.MsgHandler.Warning("Could not unload interface", "", exception);
         }
         finally
         {
            Terminate();
         }
      }

      /// <summary>
      /// While the user is suspended, the grid's sort and row filter are saved. The filter becomes
      /// "TRUE = FALSE", which matches no row, so the grid shows nothing and sorts nothing.
      /// </summary>
      private void Actor_CptSuspending(object sender, ActorCpt actorCpt)
      {
         this.Sort = this.ItemGridPane.ItemDataGrid.DataView.Sort;
         this.Filter = this.ItemGridPane.ItemDataGrid.DataView.RowFilter;
         this.ItemGridPane.ItemDataGrid.DataView.RowFilter = "TRUE = FALSE";
         this.ItemGridPane.ItemDataGrid.DataView.Sort = "";
      }

      /// <summary>
      /// Restores what Actor_CptSuspending saved and empties the fields again. Without a prior
      /// suspend, the empty strings clear the grid's sort and filter.
      /// </summary>
      private void Actor_CptResumed(object sender, ActorCpt actorCpt)
      {
         this.ItemGridPane.ItemDataGrid.DataView.Sort = this.Sort;
         this.ItemGridPane.ItemDataGrid.DataView.RowFilter = this.Filter;
         this.Sort = string.Empty;
         this.Filter = string.Empty;
      }

      private KryptonWorkspace MainWorkspace
      {
         get
         {
            return this.MainForm.kwMain;
         }
      }

      private void ActivateWorkspace()
      {
         ActivateNavigator();
      }

      private void LeaveWorkspace()
      {
         NotActivateNavigator();
      }

      /// <summary>
      /// Hooks the page-change, maximize and context-menu events of the four cells and the preview
      /// size event. It needs the cell fields set by ConfigureWorkspace, and NotActivateNavigator
      /// must remove the same set.
      /// </summary>
      private void ActivateNavigator()
      {
         ((KryptonNavigator)this.ItemGridWorkspaceCell).SelectedPageChanged += new System.EventHandler(Main_NavigatorSelectedPageChanged);
         ((KryptonNavigator)this.FilterViewWorkspaceCell).SelectedPageChanged += new System.EventHandler(Outlook_NavigatorSelectedPageChanged);
         
         FolderViewWorkspaceCell.MaximizeRestoreClicked  += new System.EventHandler(FolderViewWorkspaceCell_MaximizeRestoreClicked);
         ItemGridWorkspaceCell.MaximizeRestoreClicked    += new System.EventHandler(MainWorkspaceCell_MaximizeRestoreClicked);
         FilterViewWorkspaceCell.MaximizeRestoreClicked  += new System.EventHandler(OutlookWorkspaceCell_MaximizeRestoreClicked);

         ((KryptonNavigator)this.FolderViewWorkspaceCell).ShowContextMenu += new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.FilterViewWorkspaceCell).ShowContextMenu += new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.ItemGridWorkspaceCell).ShowContextMenu += new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.ItemPreviewWorkspaceCell).ShowContextMenu += new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);

         ItemPreviewPane.ItemPreviewControl.SizeChanged += new System.EventHandler(ItemPreviewControl_SizeChanged);
      }

      private void NotActivateNavigator()
      {
         ((KryptonNavigator)this.ItemGridWorkspaceCell).SelectedPageChanged -= new System.EventHandler(Main_NavigatorSelectedPageChanged);
         ((KryptonNavigator)this.FilterViewWorkspaceCell).SelectedPageChanged -= new System.EventHandler(Outlook_NavigatorSelectedPageChanged);
         
         FolderViewWorkspaceCell.MaximizeRestoreClicked -= new System.EventHandler(FolderViewWorkspaceCell_MaximizeRestoreClicked);
         ItemGridWorkspaceCell.MaximizeRestoreClicked -= new System.EventHandler(MainWorkspaceCell_MaximizeRestoreClicked);
         FilterViewWorkspaceCell.MaximizeRestoreClicked -= new System.EventHandler(OutlookWorkspaceCell_MaximizeRestoreClicked);

         ((KryptonNavigator)this.FolderViewWorkspaceCell).ShowContextMenu -= new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.FilterViewWorkspaceCell).ShowContextMenu -= new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.ItemGridWorkspaceCell).ShowContextMenu -= new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);
         ((KryptonNavigator)this.ItemPreviewWorkspaceCell).ShowContextMenu -= new EventHandler<ShowContextMenuArgs>(WorkspaceCell_ShowContextMenu);

         ItemPreviewPane.ItemPreviewControl.SizeChanged -= new System.EventHandler(ItemPreviewControl_SizeChanged);
      }

      /// <summary>
      /// Builds the workspace for this session. It looks up the cell holding each page, and if a
      /// layout was saved, loads it and looks the cells up again. If any of the four pages has no
      /// cell in it, the default layout is loaded instead. It then applies fixed sizes, shortcuts,
      /// fonts, the window position and the close-button hooks, and ends with LoadLayout.
      /// </summary>
      internal void ConfigureWorkspace()
      {
         FolderViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFolders);
         FilterViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFilters);
         ItemGridWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemGrid);
         ItemPreviewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemPreview);

         bool restore = true;   // Initial restore.
         string layout = this.Options.TMConfigHandler.XmlFile.TMConfig.Layout;
         if (layout != string.Empty)
         {
            byte[] data = System.Convert.FromBase64String(layout);

            // The default layout is captured before the saved one is loaded, so there is something
            // to fall back to if the saved layout lacks a page.
            byte[] defaultLayoutData = MainWorkspace.SaveLayoutToArray();

            MainWorkspace.LoadLayoutFromArray(data);
            // Loading a layout can place pages in different cells, so all four references are
            // looked up again after each load.
            FolderViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFolders);
            FilterViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFilters);
            ItemGridWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemGrid);
            ItemPreviewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemPreview);
            
            if ((FolderViewWorkspaceCell == null) || (FilterViewWorkspaceCell == null) || (ItemGridWorkspaceCell == null) || (ItemPreviewWorkspaceCell == null))
            {
               MainWorkspace.LoadLayoutFromArray(defaultLayoutData);
               FolderViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFolders);
               FilterViewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpFilters);
               ItemGridWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemGrid);
               ItemPreviewWorkspaceCell = MainWorkspace.CellForPage(this.MainForm.kpItemPreview);
               restore = false;
            }
         }
         else
         {
            restore = false;
         }

         // Without a usable saved layout, the left and right sequences and the folder cell get
         // fixed star proportions.
         if (!restore)
         {
            this.MainForm.kwsLeft.StarSize = "25*,50*";
            this.MainForm.kwsRight.StarSize = "75*,50*";
            FolderViewWorkspaceCell.StarSize = "50*,100*";
         }

         KryptonManager.AllowFormChrome = Options.TMConfig.AllowFormChrome;
         SetRenderStyle();

         MainWorkspace.ShowMaximizeButton = true;
         MainWorkspace.AllowPageDrag = false;
         // All the workspace's context-menu keyboard shortcuts are switched off.
         MainWorkspace.ContextMenus.ShortcutClose = Keys.None;
         MainWorkspace.ContextMenus.ShortcutCloseAllButThis = Keys.None;
         MainWorkspace.ContextMenus.ShortcutMoveNext = Keys.None;
         MainWorkspace.ContextMenus.ShortcutMovePrevious = Keys.None;
         MainWorkspace.ContextMenus.ShortcutSplitVertical = Keys.None;
         MainWorkspace.ContextMenus.ShortcutSplitHorizontal = Keys.None;
         MainWorkspace.ContextMenus.ShortcutRebalance = Keys.None;
         MainWorkspace.ContextMenus.ShortcutMaximizeRestore = Keys.None;
         // Each cell keeps at least 110 pixels of width, and the form at least 330 by 340.
         FolderViewWorkspaceCell.MinimumSize = new Size(110, 0);
         FilterViewWorkspaceCell.MinimumSize = new Size(110, 0);
         ItemGridWorkspaceCell.MinimumSize = new Size(110, 0);
         ItemPreviewWorkspaceCell.MinimumSize = new Size(110, 0);
         this.MainForm.MinimumSize = new Size(330, 340);

         // The saved position is used only when both coordinates are zero or more and the point
         // lies on a visible screen; otherwise the form keeps its current location.
         if ((this.Options.TMConfig.Location.X >= 0) && (this.Options.TMConfig.Location.Y >= 0) && Utils.MultiScreen.IsLocationVisible(this.Options.TMConfig.Location))
         {
            this.MainForm.Location = this.Options.TMConfig.Location;
         }
         // A stored size with zero width or height is replaced by 1200 by 800.
         if (this.Options.TMConfig.Size.Width > 0 && this.Options.TMConfig.Size.Height > 0)
         {
            this.MainForm.Size = this.Options.TMConfig.Size;
         }
         else
         {
            this.MainForm.Size = new System.Drawing.Size(1200, 800);
         }

         this.MainForm.kpItemGrid.Text = "Items";
         this.MainForm.kpItemPreview.Text = " ";

         // The disabled check-button font and color of the folder cell are read so the tab text
         // can match. The tab font is Segoe UI one point larger, so a size of 8.25 becomes 9.25.
         Font f = ((KryptonNavigator)FolderViewWorkspaceCell).StateNormal.CheckButton.Content.GetContentShortTextFont(PaletteState.Disabled);
         Color p = ((KryptonNavigator)FolderViewWorkspaceCell).StateNormal.CheckButton.Content.GetContentShortTextColor1(PaletteState.Disabled);
         
         Font v1 = new Font("Segoe UI", f.Size + 1, FontStyle.Regular);

         // Applies the same ribbon-tab style to the four cells in turn; index 3 falls to the
         // default case, which is the preview cell.
         for (int i = 0; i < 4; i++)
         {
            KryptonWorkspaceCell c;
            switch (i)
            {
            case 0: 
               c = FolderViewWorkspaceCell;
               break;
            case 1:
               c = FilterViewWorkspaceCell;
               break;
            case 2:
               c = ItemGridWorkspaceCell;
               break;
            default:
               c = ItemPreviewWorkspaceCell;
               break;
            }
            // No context menu, no close button
            c.NavigatorMode = NavigatorMode.BarRibbonTabGroup;
            c.Button.ContextButtonDisplay = ButtonDisplay.Hide;
            c.Button.CloseButtonAction = CloseButtonAction.None;

            c.StateCommon.RibbonGeneral.TextFont = v1;
            c.StateSelected.RibbonTab.TabDraw.TextColor = p;
            // Inherit lets the tab text follow the palette's setting for ampersand hotkey
            // prefixes.
            c.StateCommon.RibbonTab.Content.ShortText.Prefix = PaletteTextHotkeyPrefix.Inherit;
         }

         ((ButtonSpec)((KryptonNavigator)FolderViewWorkspaceCell).Button.CloseButton).Click += new System.EventHandler(Button_Folders_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)FilterViewWorkspaceCell).Button.CloseButton).Click += new System.EventHandler(Button_Outlook_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)ItemGridWorkspaceCell).Button.CloseButton).Click += new System.EventHandler(Button_Main_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)ItemPreviewWorkspaceCell).Button.CloseButton).Click += new System.EventHandler(Button_Object_CloseButton_Click);

         // Finishes by matching the View menu checks and the preview properties pane to the layout
         // just loaded.
         this.LoadLayout(this.Options);
      }

      /// <summary>
      /// Maps the stored render style number to a Krypton palette. Values 1 to 8 pick a style; any
      /// other value, including 0, keeps Office2007Blue, which value 4 also gives. The palette mode
      /// is global, so setting it on a short-lived manager applies it to every Krypton control.
      /// </summary>
      private PaletteModeManager SetRenderStyle()
      {
         PaletteModeManager renderStyle = PaletteModeManager.Office2007Blue;
         switch (Options.TMConfig.RenderStyle)
         {
         case 1:
            renderStyle = PaletteModeManager.Office2010Blue;
            break;
         case 2:
            renderStyle = PaletteModeManager.Office2010Silver;
            break;
         case 3:
            renderStyle = PaletteModeManager.Office2010Black;
            break;
         case 4:
            renderStyle = PaletteModeManager.Office2007Blue;
            break;
         case 5:
            renderStyle = PaletteModeManager.Office2007Silver;
            break;
         case 6:
            renderStyle = PaletteModeManager.Office2007Black;
            break;
         case 7:
            renderStyle = PaletteModeManager.ProfessionalOffice2003;
            break;
         case 8:
            renderStyle = PaletteModeManager.ProfessionalSystem;
            break;
         }

         KryptonManager manager = new KryptonManager();
         manager.GlobalPaletteMode = renderStyle;
         manager.Dispose();

         return renderStyle;
      }

      /// <summary>
      /// Unhooks the close buttons and stores the layout: empty when Reset is set, clearing Reset,
      /// and otherwise the current layout as Base64. It then sets the cell fields to null, so it
      /// has to be the last step that touches them.
      /// </summary>
      private void DeactivateWorkspace()
      {
         ((ButtonSpec)((KryptonNavigator)FolderViewWorkspaceCell).Button.CloseButton).Click  -= new System.EventHandler(Button_Folders_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)FilterViewWorkspaceCell).Button.CloseButton).Click -= new System.EventHandler(Button_Outlook_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)ItemGridWorkspaceCell).Button.CloseButton).Click   -= new System.EventHandler(Button_Main_CloseButton_Click);
         ((ButtonSpec)((KryptonNavigator)ItemPreviewWorkspaceCell).Button.CloseButton).Click -= new System.EventHandler(Button_Object_CloseButton_Click);

         if (Reset)
         {
            Options.TMConfigHandler.XmlFile.TMConfig.Layout = string.Empty;
            Reset = false;
         }
         else
         {
            byte[] data = MainWorkspace.SaveLayoutToArray();
            Options.TMConfigHandler.XmlFile.TMConfig.Layout = System.Convert.ToBase64String(data); 
         }

         FolderViewWorkspaceCell = null;
         FilterViewWorkspaceCell = null;
         ItemGridWorkspaceCell = null;
         ItemPreviewWorkspaceCell = null;
      }

      /// <summary>
      /// Sets each View menu check from its page's visibility, and collapses the preview details
      /// when the properties pane is stored as hidden. A stored properties width of zero becomes
      /// 250, and a zero name column width becomes 130.
      /// </summary>
      private void LoadLayout(AppOptions options)
      {
         this.MainForm.miViewFoldersPane.Checked = this.MainForm.kpFolders.Visible;
         this.MainForm.miViewFiltersPane.Checked = this.MainForm.kpFilters.Visible;
         this.MainForm.miViewMonthViewPane.Checked = this.MainForm.kpMonthView.Visible;
         this.MainForm.miViewItemGridPane.Checked = this.MainForm.kpItemGrid.Visible;
         this.MainForm.miViewCalendarPane.Checked = this.MainForm.kpCalendar.Visible;
         this.MainForm.miViewPreviewPane.Checked = this.MainForm.kpItemPreview.Visible;

         if (!options.TMConfig.PropertiesPane.Visible)
         {
            this.MainForm.ItemPreviewControl.ContentSplitter.Panel2Collapsed = true;
            this.MainForm.ItemPreviewControl.DetailButton.Checked = false;
            this.MainForm.miViewPreviewPaneDetails.Checked = false;
         }
         else
         {
            this.MainForm.ItemPreviewControl.DetailButton.Checked = true;
         }

         if (options.TMConfig.PropertiesPane.Size.Width == 0)
         {
            options.TMConfig.PropertiesPane.Size.Width = 250;
         }
         if (options.TMConfig.PropertiesPaneColumnNameWidth == 0)
         {
            options.TMConfig.PropertiesPaneColumnNameWidth = 130;
         }
      }

      /// <summary>
      /// Each cell's close button hides whatever page that cell has selected; SetPageVisible
      /// refuses to hide the last visible page.
      /// </summary>
      private void Button_Folders_CloseButton_Click(object sender, System.EventArgs e)
      {
         SetPageVisible(((KryptonNavigator)FolderViewWorkspaceCell).SelectedPage, false);
      }

      private void Button_Outlook_CloseButton_Click(object sender, System.EventArgs e)
      {
         SetPageVisible(((KryptonNavigator)FilterViewWorkspaceCell).SelectedPage, false);
      }
      private void Button_Main_CloseButton_Click(object sender, System.EventArgs e)
      {
         SetPageVisible(((KryptonNavigator)ItemGridWorkspaceCell).SelectedPage, false);
      }
      private void Button_Object_CloseButton_Click(object sender, System.EventArgs e)
      {
         SetPageVisible(((KryptonNavigator)ItemPreviewWorkspaceCell).SelectedPage, false);
      }

      /// <summary>
      /// Counts the six pages that are visible and returns true only when more than one is. With
      /// only the grid page visible, the count is 1 and hiding is refused.
      /// </summary>
      private bool ShowPageVisibility()
      {
         int visibleCount = 0;
         if (this.MainForm.kpFolders.Visible)
         {
            visibleCount += 1;
         }
         if (this.MainForm.kpFilters.Visible)
         {
            visibleCount += 1;
         }
         if (this.MainForm.kpMonthView.Visible)
         {
            visibleCount += 1;
         }
         if (this.MainForm.kpItemGrid.Visible)
         {
            visibleCount += 1;
         }
         if (this.MainForm.kpCalendar.Visible)
         {
            visibleCount += 1;
         }
         if (this.MainForm.kpItemPreview.Visible)
         {
            visibleCount += 1;
         }

         return visibleCount > 1;
      }

      /// <summary>
      /// Shows or hides a page. Hiding is skipped when it would leave no visible page, and so is
      /// any page that is in no cell. The cell stays visible if the page is shown or any other page
      /// in it is still visible. A shown page is also selected.
      /// </summary>
      internal void SetPageVisible(KryptonPage p, bool visibility)
      {
         if (!visibility && !ShowPageVisibility())
         {
            return;
         }

         KryptonWorkspaceCell c = MainWorkspace.CellForPage(p);
         if (c == null)
         {
            return;
         }

         p.Visible = visibility;
         bool anyOtherPageVisible = false;

         foreach (KryptonPage j in ((KryptonNavigator)c).Pages)
         {
            if (j != p)
            {
               if (j.Visible)
               {
                  anyOtherPageVisible = true;
               }
            }
         }

         c.Visible = (visibility ? true : anyOtherPageVisible);
         
         if (visibility)
         {
            ((KryptonNavigator)c).SelectedPage = p;
         }
      }

      /// <summary>
      /// Makes the page visible and selects it in its cell, but only when it is not already the
      /// selected page there.
      /// </summary>
      internal void ShowPage(KryptonPage p)
      {
         KryptonWorkspaceCell c = MainWorkspace.CellForPage(p);
         if (((KryptonNavigator)c).SelectedPage != p)
         {
            if (!p.Visible)
            {
               p.Visible = true;
            }
            ((KryptonNavigator)c).SelectedPage = p;
         }
      }

      /// <summary>
      /// The grid cell holds both the item grid and calendar pages. When the calendar is chosen,
      /// the grid selection is kept and the month view is brought up in the filter cell. The
      /// calendar is then synced to the month view and given the kept selection. When the grid is
      /// chosen, it takes over the calendar's selection.
      /// </summary>
      private void Main_NavigatorSelectedPageChanged(object sender, System.EventArgs e)
      {
         if (((KryptonNavigator)ItemGridWorkspaceCell).SelectedPage == MainForm.kpCalendar)
         {
            CptList selectedCpts = ItemGridPane.ItemDataGrid.SelectedCpts;
            if (((KryptonNavigator)FilterViewWorkspaceCell).SelectedPage == MainForm.kpMonthView)
            {
               this.MonthViewControl_NoCallBack_Contextualize();
            }
            else
            {
               // If the month view page is hidden, selecting it has no effect, so the calendar is
               // synced to the month view directly.
               this.NavigateAndFocusOnPage(MainForm.kpMonthView);
               if (((KryptonNavigator)FilterViewWorkspaceCell).SelectedPage != MainForm.kpMonthView)
               {
                  this.MonthViewControl_NoCallBack_Contextualize();
               }
            }
            CalendarViewPane.CalendarCpt.SelectedCpts = selectedCpts;
         }
         else if (((KryptonNavigator)ItemGridWorkspaceCell).SelectedPage == MainForm.kpItemGrid)
         {
            ItemGridPane.ItemDataGrid.SelectedCpts = CalendarViewPane.CalendarCpt.SelectedCpts;
         }
      }

      /// <summary>
      /// Choosing the filters page brings the grid forward and, in a user filter view, reselects
      /// and focuses the current tree filter. Choosing the month view brings the calendar forward
      /// and syncs it. IgnoreSelectedCpts is set while that happens, and the grid selection is
      /// handed to the calendar afterwards.
      /// </summary>
      private void Outlook_NavigatorSelectedPageChanged(object sender, System.EventArgs e)
      {
         if (((KryptonNavigator)FilterViewWorkspaceCell).SelectedPage == MainForm.kpFilters)
         {
            this.NavigateAndFocusOnPage(MainForm.kpItemGrid);

            if ((DBLayers.ViewManager.InFilterView) && (!DBLayers.ViewManager.InSystemFilter))
            {
               DBCpt c;
               int ix;
               FiltersPane.FilterCptViewTreeView.GetSelectedCptAndIndex(out c, out ix);
               if (c != null)
               {
                  FiltersPane.FilterCptViewTreeView.SetSelectedCpt(null, 0);
                  FiltersPane.FilterCptViewTreeView.SetSelectedCpt(c, ix);
                  FiltersPane.FilterCptViewTreeView.TreeView.Focus();
               }
            }
         }
         else if (((KryptonNavigator)FilterViewWorkspaceCell).SelectedPage == MainForm.kpMonthView)
         {
            CptList selectedCpts = ItemGridPane.ItemDataGrid.SelectedCpts;
            try
            {
               CalendarViewPane.CalendarCpt.IgnoreSelectedCpts = true;
               this.NavigateAndFocusOnPage(MainForm.kpCalendar);
               this.MonthViewControl_NoCallBack_Contextualize();
            }
            finally
            {
               CalendarViewPane.CalendarCpt.IgnoreSelectedCpts = false;
            }
            
            CalendarViewPane.CalendarCpt.SelectedCpts = selectedCpts;
         }
      }

      /// <summary>
      /// When a cell has just been maximized with the properties pane open, the pane is closed and
      /// EditMode marks that it should come back.
      /// </summary>
      private void SetPreviewPaneMaximized()
      {
         if ((MainWorkspace.MaximizedCell != null) && (ItemPreviewPane.IsPropertiesPaneOpen))
         {
            EditMode = true;
            PreviewLayout.ToggleProperties(false);
         }
      }

      /// <summary>
      /// After a resize with no cell maximized, a properties pane closed by SetPreviewPaneMaximized
      /// is reopened and EditMode cleared.
      /// </summary>
      private void ItemPreviewControl_SizeChanged(object sender, System.EventArgs e)
      {
         if ((MainWorkspace.MaximizedCell == null) && EditMode)
         {
            EditMode = false;
            PreviewLayout.ToggleProperties(true);
         }
      }

      private void FolderViewWorkspaceCell_MaximizeRestoreClicked(object sender, System.EventArgs e)
      {
         SetPreviewPaneMaximized();
      }
      private void MainWorkspaceCell_MaximizeRestoreClicked(object sender, System.EventArgs e)
      {
         SetPreviewPaneMaximized();
      }
      private void OutlookWorkspaceCell_MaximizeRestoreClicked(object sender, System.EventArgs e)
      {
         SetPreviewPaneMaximized();
      }

      /// <summary>
      /// True when the page is the one currently selected in the cell that holds it.
      /// </summary>
      internal bool IsSelected(KryptonPage kryptonPage)
      {
         KryptonWorkspaceCell c = MainWorkspace.CellForPage(kryptonPage);
         return (((KryptonNavigator)c).SelectedPage == kryptonPage);
      }

      /// <summary>
      /// Selects the page in its cell only when the page is visible; a hidden page leaves the
      /// cell's selection as it was.
      /// </summary>
      private void NavigateAndFocusOnPage(KryptonPage kryptonPage)
      {
         KryptonWorkspaceCell c = MainWorkspace.CellForPage(kryptonPage);
         if (kryptonPage.Visible)
         {
            ((KryptonNavigator)c).SelectedPage = kryptonPage;
         }
      }

      /// <summary>
      /// Hides every entry in the second item group of a cell's context menu before it opens.
      /// </summary>
      private void WorkspaceCell_ShowContextMenu(object sender, ShowContextMenuArgs e)
      {
         KryptonContextMenuItems items = (KryptonContextMenuItems)e.KryptonContextMenu.Items[1];
         foreach (KryptonContextMenuItemBase current in items.Items)
         {
            current.Visible = false;
         }
      }

      /// <summary>
      /// Sets Reset so that the layout is cleared instead of saved when the workspace is
      /// deactivated, then asks the message handler to restart.
      /// </summary>
      internal void RestartApp()
      {
         try
         {
            ExplorerController.Reset = true;
            this.MsgHandler.Restart();
         }
         finally
         {
            ExplorerController.Reset = true;
         }
      }

      internal System.Windows.Forms.Form ParentForm
      {
         get
         {
            return this.MainForm;
         }
      }

      /// <summary>
      /// Called from the finalizer with disposing false, so no handlers are removed and nothing is
      /// disposed; only Disposed is set.
      /// </summary>
      ~ExplorerController()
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

      /// <summary>
      /// Removes the user and render-mix handlers, disposes the helpers and panes, and clears the
      /// references. The Disposed flag makes any later call return at once.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (Disposed)
         {
            return;
         }

         if (disposing)
         {
            DBLayers.UserLoaded -= new ActorCptLoadEventHandler(Actor_CptLoad);
            DBLayers.UserUnloading -= new ActorCptUnloadEventHandler(Actor_CptUnLoading);
            DBLayers.UserSuspending -= new ActorCptEventHandler(Actor_CptSuspending);
            DBLayers.UserResumed -= new ActorCptEventHandler(Actor_CptResumed);

            Drabetro.TaskMerlin.App.LicenseChecker.RenderMixChanged -= new EventHandler(RenderMix_Changed);


            this.FilterCptViewTreeView.Dispose();
            this.FilterCptViewTreeView = null;

            this.AttributeCptViewTreeView.Dispose();
            this.AttributeCptViewTreeView = null;

            History.Dispose();
            History = null;

            Clipboard = null;

            this.QuickNotes.Dispose();
            this.QuickNotes = null;

            TipOfTheDay.Dispose();
            TipOfTheDay = null;

            Reminders.Dispose();
            Reminders = null;

            Timer.Dispose();
            Timer = null;

            StatusStrip.Dispose();
            StatusStrip = null;

            ViewState.Dispose();
            ViewState = null;

            PreviewLayout.Dispose();
            PreviewLayout = null;

            Main.Dispose();
            Main = null;

            Caption.Dispose();
            Caption = null;

            Tags = null;

            StartupManager.Dispose();
            StartupManager = null;

            InlineEdits.Dispose();
            InlineEdits = null;

            MonthViewPane.Dispose();
            MonthViewPane = null;

            CalendarViewPane.Dispose();
            CalendarViewPane = null;

            FiltersPane.Dispose();
            FiltersPane = null;

            FoldersPane.Dispose();
            FoldersPane = null;

            ItemPreviewPane.Dispose();
            ItemPreviewPane = null;

            ItemGridPane.Dispose();
            ItemGridPane = null;

            View.Dispose();
            View = null;

            DBLayers.ReloadException -= new ExceptionHandler(ReloadDataExceptionHandler);
            MainForm = null;
            MsgHandler = null;
            Options = null;
            DBLayers = null;
            MainFormHandler = null;
         }

         Disposed = true;            
      }

      /// <summary>
      /// Builds every pane and helper against the form and data layers, and subscribes to the
      /// reload error and the user life-cycle events. Nothing is laid out or shown until a user
      /// load calls Initialize.
      /// </summary>
      internal ExplorerController(MainFormHandler handler, MainForm mainForm, DBCptLayers dbLayers)
      {
         MainFormHandler = handler;

         Options = handler.App.Options;
         MsgHandler = handler.App.MsgHandler;

         MainForm = mainForm;
         DBLayers = dbLayers;

         DBLayers.ReloadException += new ExceptionHandler(ReloadDataExceptionHandler);
         
         // StrictChecking is turned off on the shared item context before any pane gets it.
         View = new ItemCptContext(dbLayers.Item);
         View.StrictChecking = false;

         ItemGridPane = new ItemGridPane(this, this.MainForm.ItemGridControl, DBLayers, this.MainForm);
         ItemPreviewPane = new ItemPreviewPane(this, this.MainForm.ItemPreviewControl, DBLayers, this.MainForm);
         FoldersPane = new FoldersPane(DBLayers, this.MainForm.FolderViewControl, this.MainForm, this);
         FiltersPane = new FiltersPane(DBLayers, this.MainForm.FilterViewControl, this);
         MonthViewPane = new MonthViewPane(this, mainForm.MonthViewControl, DBLayers);
         CalendarViewPane = new CalendarViewPane(this, this.MainForm.CalendarViewControl, DBLayers, mainForm.CalendarViewControl.Calendar);
         InlineEdits = new InlineEditTracker(this);
         StartupManager = new LayoutStore(this);

         Tags = new HyperlinkController(DBLayers);
         Caption = new CaptionUpdater(Options, DBLayers, this.MainForm);
         Main = new MainFormMain(this);
         PreviewLayout = new PreviewLayoutController(handler, this);
         ViewState = new RefreshSource(this);
         // The status strip takes the grid and calendar from their panes, so those panes must be
         // built first.
         StatusStrip = new ItemCptStatusStrip(this, Options, DBLayers, this.MainForm, ItemGridPane.ItemDataGrid, CalendarViewPane.CalendarCpt);
         Timer = new RefreshTimer(this);
         Reminders = new RefreshController(this);
         this.QuickNotes = new QuickNotes(this);
         TipOfTheDay = new TipOfTheDay(this);
         Clipboard = new ItemClipboardHandler(this);
         History = new History();
         this.FilterCptViewTreeView = new FilterCptViewTreeView();
         this.AttributeCptViewTreeView = new AttributeCptViewTreeView();

         // The user life-cycle events are subscribed last, so a load can only reach Actor_CptLoad
         // once every member exists.
         DBLayers.UserLoaded += new ActorCptLoadEventHandler(Actor_CptLoad);
         DBLayers.UserUnloading += new ActorCptUnloadEventHandler(Actor_CptUnLoading);
         DBLayers.UserSuspending += new ActorCptEventHandler(Actor_CptSuspending);
         DBLayers.UserResumed += new ActorCptEventHandler(Actor_CptResumed);

         Drabetro.TaskMerlin.App.LicenseChecker.RenderMixChanged += new EventHandler(RenderMix_Changed);
      }

      /// <summary>
      /// The workspace is configured first so the cells and pages exist, then the panes and helpers
      /// are initialized. A maximized window is maximized without an explicit Show; otherwise the
      /// form is shown only on a load event. Event hooks, the default month range and the navigator
      /// hooks come last.
      /// </summary>
      internal void Initialize(bool loadEvent)
      {
         this.ConfigureWorkspace();   // load workspace
         
         this.ItemGridPane.Initialize();
         this.ItemPreviewPane.Initialize();
         this.FoldersPane.Initialize();
         this.FiltersPane.Initialize();
         this.CalendarViewPane.Initialize();
         this.MonthViewPane.Initialize();

         Caption.Initialize();
         Main.Initialize();
         PreviewLayout.Initialize();
         ViewState.Initialize();
         
         this.StatusStrip.Initialize();
         Timer.Initialize();
         Reminders.Initialize();
         this.QuickNotes.Initialize();

         TipOfTheDay.Initialize();
         
         if (Options.TMConfig.WindowState == (int)FormWindowState.Maximized) 
         {
            this.MainForm.WindowState = FormWindowState.Maximized;
            this.ItemPreviewPane.RestorePaneLayout();
         }
         else
         {
            this.ItemPreviewPane.RestorePaneLayout(); 
            if (loadEvent) 
            {
               MainForm.Show(); 
            }
         }
           
         this.RefreshItemIcons();

         LoadEventHandlers();
         this.MonthViewPane.SelectDefaultRange();
         this.ActivateWorkspace();
      }

      /// <summary>
      /// Undoes Initialize in roughly reverse order. LeaveWorkspace comes first while the cell
      /// fields are still set, and DeactivateWorkspace comes last because it saves the layout and
      /// clears those fields.
      /// </summary>
      internal void Terminate()
      {
         this.LeaveWorkspace();
         
         UnloadEventHandlers();
         Reminders.Terminate();
         this.QuickNotes.Terminate();
         
         TipOfTheDay.Terminate();

         Timer.Terminate();
         Caption.Terminate();
         Main.Terminate();
         PreviewLayout.Terminate();
         ViewState.Terminate();
         StatusStrip.Terminate();
         FiltersPane.Terminate();
         FoldersPane.Terminate();
         MonthViewPane.Terminate();
         CalendarViewPane.Terminate();
         
         this.ItemGridPane.Terminate();
         this.ItemPreviewPane.Terminate();
         this.DeactivateWorkspace();
      }

      internal void Reload()
      {
         this.Reload(this.MainForm);
      }

      /// <summary>
      /// Reloads the data layers against the main form.
      /// </summary>
      internal void Reload(Form form)
      {
         DBLayers.Reload(MainForm);
      }

      /// <summary>
      /// Suspend and Resume only stop and start the refresh timer; the unload and load paths call
      /// them around their work.
      /// </summary>
      internal void Suspend()
      {
         Timer.Stop();
      }

      internal void Resume()
      {
         Timer.Start();
      }

      #region Main Form
      /// <summary>
      /// When the license changes the render mix, the user is asked to restart; a No leaves the app
      /// running unchanged.
      /// </summary>
      private void RenderMix_Changed(object sender, System.EventArgs e)
      {
         DialogResult reset = MessageBox.Show(@"You must restart TaskMerlin for the new license settings to take effect. Do you wish to restart now?", "Restart TaskMerlin", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

         if (reset == DialogResult.Yes)
         {
            MsgHandler.Restart();
         }
      }

      #endregion

      #region Item Grid Methods         
      /// <summary>
      /// Handles a tag link. For an existing item it selects the item in its folder and restores a
      /// minimized window. For a missing item the argument is read as an item id, so "42" shows
      /// "Item 42 does not exist". An argument that is not a number shows nothing.
      /// </summary>
      internal void HandleTagSelected(object sender, Cpt cpt, object e)
      {
         ItemCpt itemCpt = (ItemCpt)cpt;

         if (itemCpt == null)
         {
            int itemID;
            try
            {
               itemID = Convert.ToInt32((string)e);
               System.Windows.Forms.MessageBox.Show("Item " + itemID.ToString() + " does not exist");
            }
            catch
            {
            }
         }
         else
         {
            SelectItem(itemCpt, true);
            
            if (MainForm.WindowState == FormWindowState.Minimized)
            {
               MainForm.WindowState = FormWindowState.Normal;
            }
         }
      }

      /// <summary>
      /// Selects one item in the grid. Outside filter view, or when asked, it first clears the
      /// filter and selects the item's parent folder. IgnoreHistory keeps those steps out of
      /// History, and the finally block resets it. It ends with focus on the grid and the preview
      /// editor. Open inline edits are flushed first, and a null item is ignored.
      /// </summary>
      internal void SelectItem(ItemCpt itemCpt, bool onlyContextualizeFolderView)
      {
         if (itemCpt == null)
         {
            return;
         }

         InlineEdits.FlushEdit();
         
         if ((onlyContextualizeFolderView == true) || (!DBLayers.ViewManager.InFilterView))
         {
            this.ShowFilter((FilterCpt)null);

            try
            {
               this.History.IgnoreHistory = true;  

               this.FoldersPane.FolderTree.SetSelectedCpt((ItemCpt)null);
               this.FoldersPane.FolderTree.SetSelectedCpt(itemCpt.Parent);
            }
            finally
            {
               this.History.IgnoreHistory = false;
            }
         }

         this.ItemGridPane.ItemDataGrid.SelectSingleCpt(itemCpt);
         
         this.ItemGridPane.ItemDataGrid.DataGrid.Focus();
         this.ItemPreviewPane.Inline.EditFocus();
      }

      /// <summary>
      /// Returns the item in context if there is one; otherwise the grid's current row, but only
      /// while the grid has focus. With SetSelectedItem true and several rows selected, the
      /// selection is narrowed to that row. Otherwise it returns null.
      /// </summary>
      internal ItemCpt GetActiveItem(bool SetSelectedItem)
      {
         if (View.InContext)
         {
            return View.Cpt;
         }

         ItemCpt itemCpt = null;

         if (this.ItemGridPane.ItemDataGrid.DataGrid.Focused)
         {
            itemCpt = this.ItemGridPane.ItemDataGrid.GetCurrentCpt();

            if (SetSelectedItem && this.ItemGridPane.ItemDataGrid.SelectedCpts.Count > 1)
            {
               this.ItemGridPane.ItemDataGrid.SelectSingleCpt(itemCpt);
            }
         }

         return itemCpt;
      }

      internal ItemCpt CurrentItem()
      {
         return DBLayers.ViewManager.ItemCpt;
      }

      /// <summary>
      /// With exactly one grid row selected, that item goes into context and, if the grid page is
      /// showing, into History with the attached item and filter. Any other count clears the
      /// context. Errors only reach the status strip.
      /// </summary>
      private void ItemGrid_NoCallBack_Contextualize(ItemCpt cpt)
      {
         try
         {
            if (this.ItemGridPane.ItemDataGrid.DataGrid.SelectedCount == 1)
            {
               this.View.Contextualize(cpt);
               
               if (IsSelected(this.MainForm.kpItemGrid))
               {
                  ItemGridContext contex = new ItemGridContext(DBLayers.ViewManager.ItemCpt, DBLayers.ViewManager.FilterCpt, cpt);
                  this.History.AddItemToHistory(contex);
               }
            }
            else
            {
               this.View.Decontextualize();
            }
         }
         catch (System.Exception exception)
         {
            StatusStrip.Show("Could not view item: "+exception.Message, MessageType.Critical);
         }
      }

      /// <summary>
      /// Clears the grid selection and attaches the folder's items. It hides the filter tree's
      /// selection and shows the folder tree's. A history entry is added only while the Folders
      /// page is selected. On error it detaches everything and reports on the status strip.
      /// </summary>
      private void FolderView_NoCallBack_Contextualize(ItemCpt itemCpt)
      {
         try
         {
            ItemGridPane.ItemDataGrid.SelectedCpts = null;

            DBLayers.ViewManager.AttachItemCpt(itemCpt);
            FiltersPane.FilterCptViewTreeView.TreeView.HideSelection = true;
            FoldersPane.FolderTree.TreeView.HideSelection = false;
            
            if (IsSelected(this.MainForm.kpFolders))
            {
               FolderViewContext folderViewContext = new FolderViewContext(itemCpt);
               this.History.AddItemToHistory(folderViewContext);
            }
         }
         catch (System.Exception exception)
         {
            DBLayers.ViewManager.DetachCpts();
            StatusStrip.Show("Could not view folder items: " + exception.Message, MessageType.Critical);
         }
      }

      internal void ShowFilter(FilterCpt filterCpt)
      {
         this.ShowFilter(filterCpt, 0);
      }
      /// <summary>
      /// Clears the grid selection and attaches the filter, which is null to remove it. A history
      /// entry with the tree index is added only for a non-null filter while the Filters page is
      /// selected. It then shows the filter tree's selection and hides the folder tree's. On error
      /// it detaches and reports.
      /// </summary>
      private void ShowFilter(FilterCpt filterCpt, int index)
      {
         try
         {
            ItemGridPane.ItemDataGrid.SelectedCpts = null;

            DBLayers.ViewManager.AttachFilterCpt(filterCpt);
            
            if (filterCpt != null)
            {
               if (IsSelected(this.MainForm.kpFilters))
               {
                  FilterViewContext filterViewContext = new FilterViewContext(filterCpt, index);
                  this.History.AddItemToHistory(filterViewContext);
               }
            }

            FoldersPane.FolderTree.TreeView.HideSelection = true;
            FiltersPane.FilterCptViewTreeView.TreeView.HideSelection = false;
         }
         catch (System.Exception exception)
         {
            DBLayers.ViewManager.DetachCpts();
            StatusStrip.Show("Problem with current filter: " + exception.Message, MessageType.Critical);
         }
      }

      /// <summary>
      /// Works only in calendar view. With exactly one calendar item selected, that item goes into
      /// context. If the calendar page is showing, a history entry records the item with the start
      /// and end dates read from the calendar filter's template. Any other count clears the
      /// context.
      /// </summary>
      private void CptCalendarEx_NoCallBack_Contextualize(ItemCpt itemCpt)
      {
         if (!DBLayers.ViewManager.InCalendarView) 
         { 
            return; 
         }

         try
         {
            if (CalendarViewPane.CalendarCpt.SelectedCpts.Count == 1)
            {
               ItemCpt current = (ItemCpt)CalendarViewPane.CalendarCpt.SelectedCpts[0];
               View.Contextualize(current);

               FilterCpt calendarCpt = DBLayers.Filter.InvariantCpts.CalendarCpt;
               DateTime start, end;
               Cpts.Filter.Query.GetCalendarFilterDates(calendarCpt.DBRow.Template, out start, out end);

               if (this.IsSelected(this.MainForm.kpCalendar))
               {
                  CalendarViewContext calendarViewContext = new CalendarViewContext(start, end, current);
                  this.History.AddItemToHistory(calendarViewContext);
               }
            }
            else
            {
               View.Decontextualize();
            }
         }
         catch (System.Exception exception)
         {
            StatusStrip.Show("Could not view calendar item: " + exception.Message, MessageType.Critical);
         }
      }

      /// <summary>
      /// Opens the filter tree's editor on the given filter.
      /// </summary>
      internal void EditFilter(FilterCpt cpt)
      {
         this.FiltersPane.FilterCptViewTreeView.EditCpt(cpt);
      }
      #endregion
   }
}
