/*
 * Saves and restores where the explorer was: which pane, which container, which item and which
 * month-view range. SaveSelection writes these into actor.Settings, and RestoreSelection later
 * reads the same fields back and drives the folder tree, filter tree, grid and calendar. The two
 * methods share the pane codes, so a new code must be handled in both. When a stored ID no longer
 * resolves, restoring falls back to the root folder. HistoryEventArgs and HistoryList carry
 * HistoryItem values. FilterViewDesigner is a ViewDesigner bound to the filter layer.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.VisualBasic;
using Drabetro.TaskMerlin.Resources.Program;
using Cpts = Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
  #region HistoryEventArgs

  /// <summary>
  /// Carries one HistoryItem, fixed at construction and exposed read-only through Item.
  /// </summary>
  public class HistoryEventArgs: EventArgs
  {
    #region Declarations 

    private HistoryItem item;

    #endregion Declarations 
    #region Constructors 

    public HistoryEventArgs(HistoryItem item)
    {
      this.item = item;
    }

    #endregion Constructors 
    #region Public Properties 

    public HistoryItem Item
    {
      get { return this.item; }
    }

    #endregion Public Properties 
  }

  #endregion HistoryEventArgs 
  #region HistoryList

  /// <summary>
  /// Adds nothing to List&lt;HistoryItem&gt; but a named type.
  /// </summary>
  public class HistoryList : System.Collections.Generic.List<HistoryItem>
  {
    public HistoryList()
    {
    }
  }

  #endregion HistoryList 
  #region Explorer Helper Class 

  /// <summary>
  /// Selected pane codes: 1 folder, 2 filter, 3 item in its folder, 5 calendar under a filter; any
  /// other value selects the root.
  /// </summary>
  class ExplorerSelectionState
  {
    /// <summary>
    /// Passing allowHomeItem false skips the home item and goes straight to the saved pane. Each
    /// branch ends with some folder or filter node selected; a failed lookup selects icl.Root.
    /// </summary>
    internal static void RestoreSelection(ExplorerController explorer, ActorCpt actor, Boolean allowHomeItem)
    {
      ItemCptTreeView ictv = explorer.FoldersPane.FolderTree;
      ItemCptDataGridEx grid = explorer.ItemGridPane.ItemDataGrid;
      FilterCptLayer fcl = explorer.DBLayers.Filter;
      ItemCptLayer icl = explorer.DBLayers.Item;

      // A home item takes priority over the saved selection; HomeItemType 1 means the ID refers to
      // a filter.
      if (allowHomeItem && actor.Settings.HomeItemID > 0)
      {
        ItemCpt home = icl.FindCptByID(actor.Settings.HomeItemID);

        if (actor.Settings.HomeItemType == 1)
        {
          // Unlike the item branch below, a missing filter home keeps its HomeItemID, so it is
          // looked up again on the next restore.
          FilterCpt home2 = fcl.FindCptByID(actor.Settings.HomeItemID);
          if (home2 == null)
          {
            ictv.SetSelectedCpt(icl.Root);
          }
          else
          {
            explorer.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(home2, 0);
          }
        }
        else
        {
          if (home == null)
          {
            // A missing home item is cleared so it is not looked up again.
            actor.Settings.HomeItemID = 0;
            ictv.SetSelectedCpt(icl.Root);
          }
          else
          {
            if (home.DBRow.Folder)
            {
              ictv.Expand(home);
              ictv.SetSelectedCpt(home);
            }
            else
            {
              // A home that is not a folder is shown by selecting its parent and then the item
              // within it.
              ictv.Expand(home.Parent);
              ictv.SetSelectedCpt(home.Parent);
              explorer.SelectItem(home, true);
            }
          }
        }
        return;
      }

      // Pane 5: the date range is restored only when both ends were saved. An item ID of 0 or a
      // deleted item gives a null itemCpt, which is passed on as is.
      if (actor.Settings.SelectedPane == 5)
      {
        if (actor.Settings.SelectedDayStart != null && actor.Settings.SelectedDayEnd != null)
        {
          explorer.MonthViewPane.SelectDateRange((DateTime)actor.Settings.SelectedDayStart, (DateTime)actor.Settings.SelectedDayEnd);
        }

        ItemCpt itemCpt = icl.FindCptByID(actor.Settings.SelectedItemID);


        // Calendar and grid are each updated only while visible.
        if (explorer.CalendarViewPane.Visible) explorer.CalendarViewPane.CalendarCpt.Select(itemCpt);
        if (explorer.ItemGridPane.Visible) grid.SelectSingleCpt(itemCpt);
      }
      else if (actor.Settings.SelectedPane == 2)
      {
        //Filter
        FilterCpt fc = fcl.FindCptByID(actor.Settings.SelectedContainerID);

        // The folder selection is cleared first so the filter tree takes over the item grid.
        ictv.SetSelectedCpt((ItemCpt)null);
        if (fc == null)
        {
          ictv.SetSelectedCpt(icl.Root);
        }
        else
        {
          // Clearing the node forces the tree to react even when the same filter node was already
          // selected.
          explorer.FiltersPane.FilterCptViewTreeView.TreeView.SelectedNode = null;
          explorer.FiltersPane.FilterCptViewTreeView.SetSelectedCpt(fc, actor.Settings.SelectedContainerIDIndex);
          ItemCpt itemCpt = icl.FindCptByID(actor.Settings.SelectedItemID);
          grid.SelectSingleCpt(itemCpt);
        }
      }
      else if (actor.Settings.SelectedPane == 1)
      {
        //Folder
        ItemCpt home = icl.FindCptByID(actor.Settings.SelectedContainerID);

        // The filter is cleared first so the grid shows folder contents, not a filter's results.
        explorer.ShowFilter((FilterCpt)null);
        if (home == null)
        {
          ictv.SetSelectedCpt(icl.Root);
        }
        else
        {
          // A container that is not a folder is shown through its parent, unless
          // ShowItemsInFolderView lets items stand in the tree themselves.
          if (home.DBRow.Folder || actor.Settings.ShowItemsInFolderView)
          {
            ictv.Expand(home);
            ictv.SetSelectedCpt(home);
            ItemCpt itemCpt = icl.FindCptByID(actor.Settings.SelectedItemID);
            grid.SelectSingleCpt(itemCpt);
          }
          else
          {
            ictv.Expand(home.Parent);
            ictv.SetSelectedCpt(home.Parent);
            ItemCpt itemCpt = icl.FindCptByID(actor.Settings.SelectedItemID);
            grid.SelectSingleCpt(itemCpt);
          }
        }
      }
      else if (actor.Settings.SelectedPane == 3)
      {
        // Pane 3 ignores SelectedContainerID and finds the folder through the item's own parent.
        ItemCpt item = icl.FindCptByID(actor.Settings.SelectedItemID);

        explorer.ShowFilter((FilterCpt)null);
        if (item == null)
        {
          ictv.SetSelectedCpt(icl.Root);
        }
        else
        {
          ictv.Expand(item.Parent);
          ictv.SetSelectedCpt(item.Parent);
          explorer.SelectItem(item, true);
        }
      }
      else
      {
        // Any other code, including 0 from settings never saved, lands on the root.
        ictv.SetSelectedCpt(icl.Root);
      }
    }
    /// <summary>
    /// Pane defaults to 1, becomes 2 or 5 under a filter, and becomes 3 when an item is selected
    /// outside a filter view.
    /// </summary>
    internal static void SaveSelection(ExplorerController explorer, ActorCpt actor)
    {
      DBCpt selectedContainer1 = null;
      // The month-view range is saved in every pane, not only in calendar view.
      actor.Settings.SelectedDayStart = explorer.MonthViewPane.MonthViewControl.MonthView.SelectionStart;
      actor.Settings.SelectedDayEnd = explorer.MonthViewPane.MonthViewControl.MonthView.SelectionEnd;
      actor.Settings.SelectedPane = 1;

      // Inside a filter view, calendar mode is stored as 5 and the grid as 2.
      if (explorer.DBLayers.ViewManager.InFilterView)
      {
        if (explorer.DBLayers.ViewManager.InCalendarView)
        {
          actor.Settings.SelectedPane = 5;
        }
        else
        {
          actor.Settings.SelectedPane = 2;
        }

        selectedContainer1 = explorer.DBLayers.ViewManager.FilterCpt;

        // The index applies only when the filter tree's selection matches the active filter;
        // otherwise it stays 0.
        actor.Settings.SelectedContainerIDIndex = 0;
        if (selectedContainer1 != null)
        {
          // In calendar view the index stays 0, since the filter tree's selection is not read.
          if (!explorer.DBLayers.ViewManager.InCalendarView)
          {
            DBCpt test;
            Int32 index;
            explorer.FiltersPane.FilterCptViewTreeView.GetSelectedCptAndIndex(out test, out index);
            if (test == selectedContainer1)
            {
              actor.Settings.SelectedContainerIDIndex = index;
            }
          }
        }
      }
      else
      {
        // Outside a filter view the container is the folder tree's selection; no selection stores
        // ID 0.
        selectedContainer1 = explorer.FoldersPane.FolderTree.GetSelectedCpt();
      }

      actor.Settings.SelectedContainerID = selectedContainer1 == null ? 0 : selectedContainer1.ID;

      ItemCpt selectedItem;
      // In calendar view the grid's selection wins when the grid pane is selected, otherwise the
      // calendar's.
      if (explorer.DBLayers.ViewManager.InCalendarView)
      {
        if (explorer.ItemGridPane.Selected)
        {
          selectedItem = explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();
        }
        else
        {
          selectedItem = explorer.CalendarViewPane.CalendarCpt.GetSelectedCpt();
        }
      }
      else
      {
        selectedItem = explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();
      }

      if (selectedItem == null)
      {
        actor.Settings.SelectedItemID = 0;
      }
      else
      {
        actor.Settings.SelectedItemID = selectedItem.ID;
        // For example, a folder view with item 42 selected saves pane 3 and item 42, and
        // RestoreSelection then reopens 42's parent. In a filter view the pane stays 2 or 5.
        if (!explorer.DBLayers.ViewManager.InFilterView)
        {
          actor.Settings.SelectedPane = 3;
        }
      }
    }
  }

  #endregion Explorer Helper Class 
}

namespace Drabetro.TaskMerlin.View
{
  /// <summary>
  /// Layer casts the base _Layer, so assigning any layer other than a FilterCptLayer makes the
  /// getter throw InvalidCastException.
  /// </summary>
  public class FilterViewDesigner : ViewDesigner
  {
    internal FilterCptLayer Layer
    {
      get { return (FilterCptLayer)this._Layer; }
    }

    public FilterViewDesigner()
    {
      this.DeleteShortcutsOnly = false;
    }

    protected override void Dispose(Boolean disposing)
    {
      base.Dispose(disposing);
    }

    protected override String ItemKindName
    {
      get { return "Filter"; }
    }

    protected override Boolean HandleManagedItem()
    {
      return true;
    }
  }
}
