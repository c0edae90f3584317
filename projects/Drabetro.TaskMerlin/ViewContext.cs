using System;

namespace Drabetro.TaskMerlin;

/// <summary>
/// Base class for individual history items
/// </summary>
public abstract class HistoryItem
{
    /// <summary>
    /// Overload function for applications to define
    /// when each history item is equal
    /// </summary>
    /// <param name="item">The item is compare to</param>
    /// <returns>True if the history items are equal</returns>
    public abstract bool Equals(HistoryItem item);
}

/// <summary>
/// Folder View Context History Item
/// Remembers the Folder that is currently open in the TreeView
/// </summary>
public class FolderViewContext : HistoryItem
{
    /// <summary>
    /// Item folder being shown in a TreeView
    /// </summary>
    public ItemCpt Cpt;

    /// <summary>
    /// Construct a new folder view context history object
    /// </summary>
    /// <param name="cpt">Item folder being shown in a tree view</param>
    public FolderViewContext(ItemCpt cpt)
    {
        this.Cpt = cpt;
    }

    /// <summary>
    /// Overload function for applications to define
    /// when each history item is equal
    /// </summary>
    /// <param name="item">The item is compare to</param>
    /// <returns>True if the history items are equal</returns>
    public override bool Equals(HistoryItem item)
    {
        // Any other history item type, or null, never matches, so moving between view kinds always
        // counts as a new history entry.
        if (item as FolderViewContext is not { } compare)
            return false;

        // Folders are compared with the == operator, so the result depends on how ItemCpt defines
        // equality; if it does not overload ==, only the same folder object matches.
        return Cpt == compare.Cpt;
    }
}

/// <summary>
/// Filter View Context History Item
/// </summary>
public class FilterViewContext : HistoryItem
{
    /// <summary>
    /// Filter being shown in a Menu Button
    /// </summary>
    public FilterCpt Cpt;

    /// <summary>
    /// Filter Index being shown in a Menu Button
    /// </summary>
    public int CptIndex;

    /// <summary>
    /// Construct a new filter view context history object
    /// </summary>
    /// <param name="cpt">Item filter being shown in a filter button</param>
    /// <param name="cptIndex">Item filter index being shown in a filter button</param>
    public FilterViewContext(FilterCpt cpt, int cptIndex)
    {
        this.Cpt = cpt;
        CptIndex = cptIndex;
    }

    /// <summary>
    /// Overload function for applications to define
    /// when each history item is equal
    /// </summary>
    /// <param name="item">The item is compare to</param>
    /// <returns>True if the history items are equal</returns>
    public override bool Equals(HistoryItem item)
    {
        // Items of another history type, or null, are never equal to a filter context.
        if (item as FilterViewContext is not { } compare)
            return false;

        // Both the filter and its index must match, so the same filter shown at a different index
        // in the menu button counts as a different history entry.
        return Cpt == compare.Cpt && CptIndex == compare.CptIndex;
    }
}

/// <summary>
/// Item Grid View Context History Item
/// </summary>
public class ItemGridContext : HistoryItem
{
    /// <summary>
    /// Selected item folder in the tree view
    /// </summary>
    public ItemCpt ItemCpt;

    /// <summary>
    /// Filter being shown in a Menu Button which is used to filter the Item Grid
    /// </summary>
    public FilterCpt FilterCpt;

    /// <summary>
    /// Selected item in the grid
    /// </summary>
    public ItemCpt SelectedCpt;

    /// <summary>
    /// Construct a new grid view context history object
    /// </summary>
    /// <param name="itemCpt">Selected item folder in the tree view</param>
    /// <param name="filterCpt">Filter being shown in a Menu Button which is used to filter the Item Grid</param>
    /// <param name="selectedCpt">Selected item in the grid</param>
    public ItemGridContext(ItemCpt itemCpt, FilterCpt filterCpt, ItemCpt selectedCpt)
    {
        this.ItemCpt = itemCpt;
        this.FilterCpt = filterCpt;
        SelectedCpt = selectedCpt;
    }

    /// <summary>
    /// Overload function for applications to define
    /// when each history item is equal
    /// </summary>
    /// <param name="item">The item is compare to</param>
    /// <returns>True if the history items are equal</returns>
    public override bool Equals(HistoryItem item)
    {
        // Grid contexts only ever match other grid contexts; null gives false.
        if (item as ItemGridContext is not { } compare)
            return false;

        // All three must match: changing only the selected row in the grid still produces a
        // distinct history entry.
        return ItemCpt == compare.ItemCpt && FilterCpt == compare.FilterCpt &&
            SelectedCpt == compare.SelectedCpt;
    }
}

/// <summary>
/// Calendar View Context History Item
/// </summary>
public class CalendarViewContext : HistoryItem
{
    /// <summary>
    /// Start Date of what is being viewed
    /// </summary>
    public DateTime StartDate;

    /// <summary>
    /// End Date of what is being viewed
    /// </summary>
    public DateTime EndDate;

    /// <summary>
    /// Item selected in the calendar at that period
    /// </summary>
    public ItemCpt SelectedCpt;

    /// <summary>
    /// Construct a new calendar view context history object
    /// </summary>
    /// <param name="startDate">The Start Date of what is being viewed</param>
    /// <param name="endDate">The End Date of what is being viewed</param>
    /// <param name="selectedCpt">The Item selected in the calendar at that period</param>
    public CalendarViewContext(DateTime startDate, DateTime endDate,
                               ItemCpt selectedCpt)
    {
        StartDate = startDate;
        EndDate = endDate;
        SelectedCpt = selectedCpt;
    }

    /// <summary>
    /// Overload function for applications to define
    /// when each history item is equal
    /// </summary>
    /// <param name="item">The item is compare to</param>
    /// <returns>True if the history items are equal</returns>
    public override bool Equals(HistoryItem item)
    {
        // Calendar contexts only ever match other calendar contexts; null gives false.
        if (item as CalendarViewContext is not { } compare)
            return false;

        // DateTime equality compares ticks only, so two dates with the same clock value but a
        // different Kind still count as equal here.
        return StartDate == compare.StartDate && EndDate == compare.EndDate &&
            SelectedCpt == compare.SelectedCpt;
    }
}
