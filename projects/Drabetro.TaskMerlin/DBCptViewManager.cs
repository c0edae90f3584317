using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	#region public class DBCptViewManager
	/// <summary>
	/// Class to manage views using <see cref="Cpt" /> methods rather than ones based on Recordsets
	/// </summary>
	public class DBCptViewManager : IDisposable
	{
		#region constructors, destructor

		private DBCptLayers DBLayers = null;
		/// <summary>
		/// Initialize must be called after construction to hook the filter load and unload events,
		/// and Terminate to unhook them.
		/// </summary>
		public DBCptViewManager(DBCptLayers dbLayers)
		{
			DBLayers = dbLayers;
		}

		private DateTime dtTimerTick = DateTime.Now;
		#endregion constructors, destructor

		#region IDisposable members

		private bool _IsDisposed = false;

		public void Dispose()
		{
			if (_IsDisposed)
				return;
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (_IsDisposed)
				return;

			// Only sets the flag. Event handlers are not unhooked here; Terminate does that.
			_IsDisposed = true;
		}
		#endregion IDisposable members

		/// <summary>
		/// Switching on the unloading filter events, etc. Needs to be called separately after the constructor. 
		/// </summary>
		public void Initialize()
		{
			initializeEventHandlers();
		}
		/// <summary>
		/// Unhooks the filter events and sets null the ItemCpt, FilterCpt and SecondaryFilterCpt properties. 
		/// </summary>
		public void Terminate()
		{
			// Handlers are unhooked before the references are cleared, so a late unload event does
			// not find this instance half cleared.
			terminateEventHandlers();
			_ItemCpt = null;
			_FilterCpt = null;
			_SecondaryFilterCpt = null;
			// Clears any pending restore so that a later load cannot revive a secondary filter
			// after Terminate.
			unloadedSecondaryFilterID = 0;
		}
		/// <summary>
		/// We want to remove any columns reference to things that have been unloaded
		/// </summary>
		private void initializeEventHandlers()
		{
			DBLayers.Filter.CptUnloading += new CptEventHandler(doFilterCptUnloading);
			DBLayers.Filter.CptLoaded += new CptEventHandler(doFilterCptLoaded);
		}
		/// <summary>
		/// Unhooks the handlers added in initializeEventHandlers().
		/// </summary>
		private void terminateEventHandlers()
		{
			DBLayers.Filter.CptUnloading -= new CptEventHandler(doFilterCptUnloading);
			DBLayers.Filter.CptLoaded -= new CptEventHandler(doFilterCptLoaded);
		}

		/// <summary>
		/// The logged in actor, whose settings hold the folder and checked item options.
		/// </summary>
		private ActorCpt ActorCpt
		{
			// Every folder and checked-item option reads and writes through the logged-in actor's
			// settings, so LoginCpt must be set before these are used.
			get {return DBLayers.LoginCpt;}
		}

		protected ItemCpt _ItemCpt = null;
		/// <summary>
		/// Optional reference to the ItemCpt of the DBViewManager of which DesktopCpt ot OutlookCpt is an instance. For checking whether the item is checked (for reminders, eg)
		/// </summary>
		public ItemCpt ItemCpt {get {return _ItemCpt;}}

		protected FilterCpt _FilterCpt = null;
		/// <summary>
		/// Reference to FilterCpt in the DBViewFilter. 
		/// </summary>
		public FilterCpt FilterCpt {get {return _FilterCpt;}}

		protected FilterCpt _SecondaryFilterCpt = null;
		/// <summary>
		/// A FilterCpt used if FilterCpt is the Calendar advanced search, to get filtered view on the outlook window, with item selected in AllOutlookItems. 
		/// </summary>
		public FilterCpt SecondaryFilterCpt {get {return _SecondaryFilterCpt;} set {_SecondaryFilterCpt = value;}}


		public CptViewEventHandler CptsAttaching;
		public CptViewEventHandler CptsAttached;
		protected void Notify(CptViewEventHandler handler, ItemCpt itemCpt, FilterCpt filterCpt)
		{
			if (handler != null)
				handler(this, new CptViewEventArgs(itemCpt, filterCpt));
		}

		/// <summary>
		/// Returns true if either is non-nil; false if both the ItemCpt and FilterCpt are nil
		/// </summary>
		public bool InView {get{return (this.ItemCpt != null || this.FilterCpt != null);}}

		/// <summary>
		/// Returns true if the ItemCpt property is non-nil; 
		/// </summary>
		public bool InFolderView{get{return (this.ItemCpt != null);}}

		/// <summary>
		/// Returns true if the ItemCpt is nil but the FilterCpt is not. 
		/// </summary>
		public bool InFilterView{get{return this.ItemCpt == null && this.FilterCpt != null;}}

		/// <summary>
		/// A placehodler, but could be used for searches to deal with invariant filters
		/// </summary>
		public bool InSearch {get {return this.InFilterView && (object)this.FilterCpt == (object)DBLayers.Filter.InvariantCpts.SearchCpt;}}
		
		/// <summary>
		/// A placehodler, but could be used for current reminders to deal with invariant filters
		/// </summary>
		public bool InCurrentReminders {get {return this.InFilterView && (object)this.FilterCpt == (object)DBLayers.Filter.InvariantCpts.CurrentRemindersCpt;}}

		/// <summary>
		/// A placehodler, but could be used for current reminders to deal with invariant filters
		/// </summary>
		public bool InAllReminders {get {return this.InFilterView && (object)this.FilterCpt == (object)DBLayers.Filter.InvariantCpts.AllRemindersCpt;}}
		
		/// <summary>
		/// Broader description of current and all reminders
		/// </summary>
		public bool InReminders {get {return this.InFilterView && (this.InCurrentReminders || this.InAllReminders);}}
		
		/// <summary>
		/// A placehodler, but could be used for calendar view to deal with invariant filters
		/// </summary>
		public bool InCalendarView {get {return this.InFilterView && ((object)this.FilterCpt == (object)DBLayers.Filter.InvariantCpts.CalendarCpt);}}
		
		/// <summary>
		/// A placehodler, but could be used for system invariant filters
		/// </summary>
		public bool InSystemFilter {get {return this.InFilterView && (this.InSearch || this.InReminders || this.InCalendarView);}}
		

		/// <summary>
		/// All attach paths go through here. Subscribers to CptsAttaching see the old ItemCpt and
		/// FilterCpt through the properties; subscribers to CptsAttached see the new ones. A
		/// handler that throws is reported as a status warning. If CptsAttaching throws, the fields
		/// are left unchanged.
		/// </summary>
		private void attachCpts(ItemCpt itemCpt, FilterCpt filterCpt)
		{
			try
			{
				Notify(CptsAttaching, itemCpt, filterCpt);

				_ItemCpt = itemCpt;
				_FilterCpt = filterCpt;
				// Resetting the tick date here means a day change is measured from the last
				// attach, not from construction.
				this.dtTimerTick = System.DateTime.Now;

				Notify(CptsAttached, this.ItemCpt, this.FilterCpt);
			}
			catch (Exception e)
			{
				DBLayers.Item.StatusMessage((Cpt)null, "Unable to attach filter components: " + e.Message, Drabetro.TaskMerlin.Images.Index.MessageType.Warning);
			}
		}
		/// <summary>
		/// Reattaching the same components refreshes dependent views after an option changes,
		/// because CptsAttached fires again.
		/// </summary>
		private void attachCpts()
		{
			attachCpts(this.ItemCpt, this.FilterCpt);
		}

		/// <summary>
		/// Only place this should be called is form the viewmanagers".
		/// </summary>
		public void DetachCpts()
		{
			attachCpts(null, null);
		}
		public void AttachItemCpt(ItemCpt cpt)
		{
			// In a folder view, the current filter is kept only when ApplyFilterToItem is set;
			// otherwise the filter is dropped.
			if (this.ApplyFilterToItem)
			{
				attachCpts(cpt, this.FilterCpt);
			}
			else
			{
				attachCpts(cpt, null);
			}
		}
		public void AttachFilterCpt(FilterCpt cpt)
		{
			attachCpts(null, cpt);
		}

		/// <summary>
		/// Receiving or sending the sumstituting the single custom filter with what is currently the FilterCpt. 
		/// </summary>
		/// <remarks>
		/// Used for the ".checked" items, ref DataGridDBViewManagerWithFilterEditor
		/// </remarks>
		public bool ApplyFilterToItem
		{
			get {return this._ApplyFilterToItem;}
			set
			{
				_ApplyFilterToItem = value;
				// The setter always reattaches, even when the value has not changed.
				this.attachCpts();
			}
		}

		private bool _ApplyFilterToItem = false;
		#region showing folders and checked items

		#region folders shown

		/// <summary>
		/// Whether to show folders in hte main data grid
		/// </summary>
		public bool ShowFoldersInGrid
		{
			get {return this.showShowFoldersOption(true);}
			set {this.setShowFolders(true, value);}
		}
		/// <summary>
		/// Whether to show folders in the mapped calendar. Realy a place holder since the outlook item should always hold the calendar previewer option. 
		/// </summary>
		public bool ShowFoldersInCalendar
		{
			get {return this.showShowFoldersOption(false);}
			set {this.setShowFolders(false, value);}
		}

		private bool showShowFoldersOption(bool forGrid)
		{
			// Folders are always shown in the calendar, so the calendar setter only reattaches and
			// stores nothing.
			if (!forGrid)
				return true;
			return this.ActorCpt.Settings.ShowFoldersInGrid;
		}
		private void setShowFolders(bool forGrid, bool val)
		{
			// can toggle setting on viewerRecord
			if (forGrid)
				this.ActorCpt.Settings.ShowFoldersInGrid = val;
			
			// refresh by reattaching the viewmanager
			attachCpts();
		}
		#endregion  folders shown

		#region checked items shown

		/// <summary>
		/// Whether to include checked items in filters. ViewerRecord is a property on the caller's DBViewManager object (i.e., OutlookCpt or DesktopCpt).
		/// </summary>
		public bool ShowCheckedItemsInGrid
		{
			get {return this.showCheckedItemsOption(true);}
			set {this.setShowCheckedItems(true, value);}
		}
		/// <summary>
		/// Whether to show folders in the mapped calendar. Realy a place holder since the outlook item should always hold the calendar previewer option. 
		/// </summary>
		public bool ShowCheckedItemsInCalendar
		{
			get {return this.showCheckedItemsOption(false);}
			set {this.setShowCheckedItems(false, value);}
		}
		private bool showCheckedItemsOption(bool forGrid) 
		{
			if (!forGrid)
				return this.ActorCpt.Settings.ShowCheckedItemsInCalendar;
			return this.ActorCpt.Settings.ShowCheckedItemsInGrid;
		}
		private void setShowCheckedItems(bool forGrid, bool val)
		{
			// can toggle setting on viewerRecord
			if (forGrid)
				this.ActorCpt.Settings.ShowCheckedItemsInGrid = val;
			else
				this.ActorCpt.Settings.ShowCheckedItemsInCalendar = val;
			
			// refresh by reattaching the viewmanager
			attachCpts();
		}
		#endregion  checked items shown

		private bool shouldDoSecondaryFilter
		{
			get
			{
				// The secondary drill-down applies only while the calendar invariant filter is
				// attached. It needs a non-null secondary filter that is not the main filter
				// itself and has a non-empty query; this stops a calendar filter from drilling
				// into itself.
				if ((object)this.FilterCpt != (object)DBLayers.Filter.InvariantCpts.CalendarCpt)
					return false;
				// we only fire if the filter is not blank
				// but to avoid an infinite loop where default filter is second calendar filter
				// we stop drilling down when same Cpt or the empty, use string.Empty to do so 
				return (this.SecondaryFilterCpt != null && (object)this.SecondaryFilterCpt != (object)this.FilterCpt && this.SecondaryFilterCpt.DBRow.Query != string.Empty);
			}
		}


		private string folderRecordSetFilter(bool forGrid)
		{
			bool show = this.showShowFoldersOption(forGrid);
			string str = string.Empty;
			// An empty string means no condition. It is assumed that JoinQueries leaves the other
			// side unchanged in that case.
			if (!show)
				str = "(Folder = FALSE)";
			return str;
		}
		/// <summary>
		/// Returns check item condition to add to rowquery if necessary. <em>Returns empty string</em> to say "show everything"
		/// </summary>
		/// <returns></returns>
		private string checkItemQueryCondition(bool forGrid)
		{
			bool show = this.showCheckedItemsOption(forGrid);
			string str = string.Empty;
			if (!show)
				str = "(StatusID <> " + DBLayers.Attributes.StatusType.CheckedCpt.ID.ToString() + ")";
			return str;
		}
		#endregion showing folders and checked items

		/// <summary>
		/// Filter for the <em>grid cpt</em> based on those attached to the folder. If nothing is attached, returns a false filter. 
		/// </summary>
		public string GridRowFilter
		{
			get {return filterRow(true);}
		}
		/// <summary>
		/// Filter for the <em>calendar cpt</em> based on those attached to the folder. If nothing is attached, returns a false filter. 
		/// </summary>
		public string CalendarRowFilter
		{
			get 
			{
				return filterRow(false);
			}
		}
		private string filterRow(bool forGrid)
		{
			string str = string.Empty;
			// Precedence: with nothing attached the filter matches no rows; a filter alone uses
			// its own row filter (with repeats for the calendar); an item alone uses the item's
			// filter; with both, the filter is joined only when ApplyFilterToItem is set.
			if (this.ItemCpt == null && this.FilterCpt == null)
				str = "TRUE = FALSE";
			else if (this.ItemCpt == null)
			{
				if (forGrid)
					str = this.FilterCpt.RowFilter;
				else
					str = this.FilterCpt.RowFilterWithRepeats;
			}
			else if (this.FilterCpt == null)
				str = this.ItemCpt.RowFilter;
			else
				if (this.ApplyFilterToItem)
				str = DBLayers.Database.JoinQueries(this.ItemCpt.RowFilter, this.FilterCpt.BasicRowFilter);
			else
				str = this.ItemCpt.RowFilter;

			// drill down option
			if (shouldDoSecondaryFilter)
				str = DBLayers.Database.JoinQueries(str, this.SecondaryFilterCpt.BasicRowFilter);
			
			// first we add folder criteria
			str = DBLayers.Database.JoinQueries(str, folderRecordSetFilter(forGrid));

			// now the checked item criteria
			str = DBLayers.Database.JoinQueries(str, checkItemQueryCondition(forGrid));

			return str;
		}

		#region data checking - will trigger update to whole grid
		public void HandleTimerTick()
		{
			if (shouldAttachCpts())
			{
				this.attachCpts();
			}
		}
		private bool shouldAttachCpts()
		{
			// Only filter views are refreshed. Folder views keep their rows until something else
			// reattaches them.
			if (!this.InFilterView)
				return false;
			bool shouldAttach = false;
			// Comparing DayOfYear alone also triggers on a year change, but it misses the case
			// where a year has passed with the same day number. dtTimerTick is reset on every
			// attach, so this fires once per day change.
			if (this.dtTimerTick.DayOfYear != System.DateTime.Now.DayOfYear)
				shouldAttach = true;
			// Any filter that references the current-date column is reattached on every tick,
			// because its result depends on the time of day as well as the date.
			string str = DBLayers.Item.Field.FieldCpt(Drabetro.TaskMerlin.Columns.ItemColumn.DateCurrent).Name;
			if (this.FilterCpt.RowFilter.Contains(str))
				shouldAttach = true;
			return shouldAttach;
		}

		#endregion data checking

		#region Event handler

		/// <summary>
		/// If the <em>unloaded FilterCpt</em> is the FilterCpt of this instance, the DesktopCpt is attached instead; if it is the secondary cpt, its ID is remembered and the property is cleared.
		/// </summary>
		/// <param name="sender">can (and does) get the main Query cpt in this class</param>
		/// <param name="e">Passes the unloaded cpt.</param>
		private void doFilterCptUnloading(object sender, CptEventArgs e)
		{
			// The main filter is unloading, so the desktop item is attached with no filter.
			// Otherwise the view would keep a reference to an unloaded filter.
			if ((object)this.FilterCpt == (object)e.Cpt)
				this.attachCpts(DBLayers.Item.InvariantCpts.DesktopCpt, null);
			if ((object)this.SecondaryFilterCpt == (object)e.Cpt)
			{
				// Remembering the ID lets doFilterCptLoaded restore the secondary filter when a
				// filter with the same ID is loaded again. Only one such ID is held at a time.
				unloadedSecondaryFilterID = this.SecondaryFilterCpt.ID;
				this.SecondaryFilterCpt = null;
			}
		}
		private int unloadedSecondaryFilterID = 0;
		private void doFilterCptLoaded(object sender, CptEventArgs e)
		{
			// When nothing is pending, unloadedSecondaryFilterID is 0, so this only matches a
			// loaded filter whose ID is 0.
			if (e.Cpt.ID == unloadedSecondaryFilterID)
			{
				this.SecondaryFilterCpt = (FilterCpt)e.Cpt;
				unloadedSecondaryFilterID = 0;
			}
		}
		#endregion Event handler


		#region summary string


		
		/// <summary>
		/// Get row filter function for the grid... 
		/// </summary>
		public string GridFilterListWithHeading {get {return this.filterListWithHeading(true);}}
		/// <summary>
		/// Filter list function with header to say something like "other filters in place..." It's for the grid or calendar filter behavior options
		/// </summary>
		public string CalendarFilterListWithHeading {get {return this.filterListWithHeading(false);}}
		/// <summary>
		/// Value for the grid tooltip or calendar filter string...
		/// </summary>
		/// <param name="forGrid"></param>
		/// <returns></returns>
		private string filterListWithHeading(bool forGrid)
		{
			string filtStr = this.filterListWithHeadingStr(forGrid);
			// The heading is added only when at least one line exists, so callers can test for an
			// empty string.
			if (filtStr != string.Empty)
				filtStr = "Other Active Filters:\n" + filtStr;
			return filtStr;
		}
		/// <summary>
		/// get filter string according to grid or calendar (for previwer window) behavior...
		/// </summary>
		/// <param name="forGrid">Use either the grid or preview filters...</param>
		/// <returns>Constructed filter string for this class, or empty if no other filters are active</returns>
		private string filterListWithHeadingStr(bool forGrid)
		{
			string str = string.Empty;
			if (!showShowFoldersOption(forGrid))
				str += "  Hide folders\n";
			if (!showCheckedItemsOption(forGrid))
				str += "  Hide " + DBLayers.Attributes.StatusType.CheckedCpt.Name + " items\n";
			// The main filter is only listed when it is layered over a folder item. On its own it
			// is the view, not an extra filter.
			if (this.ApplyFilterToItem && this.FilterCpt != null)
				str += "  " + this.FilterCpt.Name + "\n";
			if (this.shouldDoSecondaryFilter)
			{
				str += "  " + this.SecondaryFilterCpt.Name + "\n";
			}
			return str;
		}
		#endregion summary string
	}
	#endregion public class

}
