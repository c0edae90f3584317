using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using System.Collections.Generic;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.API;
namespace Drabetro.TaskMerlin
{
	//*******************************************************************
	public class ItemCptCalendar : DBCptCalendar
	{
		private DBCptLayers DBLayers;
		public ItemCptCalendarInplace Inline;
		private ToolTip m_ToolTip;
		private System.Windows.Forms.Calendar.Calendar.DateFlag mo_DateFlag;
		private ActorCpt ActorCpt { get { return Layer.DBLayers.LoginCpt; } }
		public Color DefaultForeColor = System.Drawing.Color.Black;
		public Color DefaultBackColor = System.Drawing.Color.White;
		//-------------------------------------------------
		public ItemCptCalendar(RCalendar Calendar) : base(Calendar)
		{
			Inline = new ItemCptCalendarInplace(this);
		}//constructor
		//-------------------------------------------------
		public override void Initialize(ItemCptLayer layer)
		{
			DBLayers = layer.DBLayers;
			//-------------
			m_ToolTip = new ToolTip();
			m_ToolTip.InitialDelay = 500;
			m_ToolTip.AutoPopDelay = 30000;
			//-------------
			base.Initialize(layer);
		}
		//-------------------------------------------------
		public override void Terminate()
		{
			// The base is terminated first, then the tooltip, which is disposed only once because
			// the field is cleared.
			base.Terminate();
			if(m_ToolTip != null)
			{
				m_ToolTip.Dispose();
				m_ToolTip = null;
			}//if
		}//Terminate
		//-------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// If disposing equals true, dispose all managed and unmanaged resources.
				Inline.Dispose();
				Inline = null;
				DBLayers = null;
			}//if
			base.Dispose(disposing);	// Call base class Dispose().
		}//Disposing
		//-------------------------------------------------
		public new ItemCptLayer Layer { get { return (ItemCptLayer) _Layer; } }
		//-------------------------------------------------
		public new ItemCpt Cpt(System.Windows.Forms.Calendar.CalendarItem item)
		{
			return (ItemCpt) base.Cpt(item);
		}//Cpt
		//-------------------------------------------------
		public new ItemCpt GetSelectedCpt()
		{
			return (ItemCpt) base.GetSelectedCpt();
		}//GetSelectedCpt
		//-------------------------------------------------
		public new ItemCpt GetCptAtCursor()
		{
			return (ItemCpt) base.GetCptAtCursor();
		}//GetCptAtCursor
		//-------------------------------------------------
		public override System.Windows.Forms.Calendar.Calendar.DateFlag DisplayDateTypes 
		{
			// The setting is the stored source of truth; the setter also writes the base so
			// equality checks against it stay in step.
			get { return (System.Windows.Forms.Calendar.Calendar.DateFlag) DBLayers.LoginCpt.Settings.Calendar.ShowDateTypes; }
			set
			{
				// Save dates to show with settings object
				DBLayers.LoginCpt.Settings.Calendar.ShowDateTypes = (int) value;
				// Now sync base so we can do equality comparisons
				base.DisplayDateTypes = value;
			}//set
		}//DisplayDateTypes
		//-------------------------------------------------
		public override void Refresh()
		{
			base.Refresh();
		}//Refresh
		//------------------------------------------------------------------------
		protected override void OnAttachLayer()
		{
			Layer.CptLoaded += new CptEventHandler(Layer_CptLoaded);
			Layer.CptUnloading += new CptEventHandler(Layer_CptUnloading);
			Layer.CptMoved += new CptMoveEventHandler(Layer_CptMoved);
			Layer.CptRowModified += new CptEventHandler(Layer_CptRowModified);
			// Every handler added here is removed in OnDetachLayer; keep the two lists identical.
			Calendar.ItemDatesChanged += new System.Windows.Forms.Calendar.Calendar.CalendarItemEventHandler(Calendar_ItemDatesChanged);
			Calendar.ItemMouseHover += new System.Windows.Forms.Calendar.Calendar.CalendarItemEventHandler(Calendar_ItemMouseHover);
			Layer.DBLayers.Attributes.ItemType.CptRowModified += new CptEventHandler(TaskTypeCptItem_CptRowModified);
			Layer.DBLayers.Attributes.StatusType.CptRowModified += new CptEventHandler(StatusType_CptRowModified);
			Layer.DBLayers.Attributes.Context.CptRowModified += new CptEventHandler(Context_CptRowModified);
			Layer.DBLayers.Attributes.Priority.CptRowModified += new CptEventHandler(Priority_CptRowModified);
			Layer.DBLayers.Attributes.Impact.CptRowModified += new CptEventHandler(Impact_CptRowModified);
			Layer.DBLayers.Actor.CptRowModified += new CptEventHandler(Actor_CptRowModified);
			Layer.DBLayers.UserResumed += new ActorCptEventHandler(DBItemLayer_UserResumed);
		}//OnAttachLayer
		//------------------------------------------------------------------------
		protected override void OnDetachLayer()
		{
			Layer.CptLoaded -= new CptEventHandler(Layer_CptLoaded);
			Layer.CptUnloading -= new CptEventHandler(Layer_CptUnloading);
			Layer.CptMoved -= new CptMoveEventHandler(Layer_CptMoved);
			Layer.CptRowModified -= new CptEventHandler(Layer_CptRowModified);
			Calendar.ItemDatesChanged -= new System.Windows.Forms.Calendar.Calendar.CalendarItemEventHandler(Calendar_ItemDatesChanged);
			Calendar.ItemMouseHover -= new System.Windows.Forms.Calendar.Calendar.CalendarItemEventHandler(Calendar_ItemMouseHover);
			Layer.DBLayers.Attributes.ItemType.CptRowModified -= new CptEventHandler(TaskTypeCptItem_CptRowModified);
			Layer.DBLayers.Attributes.StatusType.CptRowModified -= new CptEventHandler(StatusType_CptRowModified);
			Layer.DBLayers.Attributes.Context.CptRowModified -= new CptEventHandler(Context_CptRowModified);
			Layer.DBLayers.Attributes.Priority.CptRowModified -= new CptEventHandler(Priority_CptRowModified);
			Layer.DBLayers.Attributes.Impact.CptRowModified -= new CptEventHandler(Impact_CptRowModified);
			Layer.DBLayers.Actor.CptRowModified -= new CptEventHandler(Actor_CptRowModified);
			Layer.DBLayers.UserResumed -= new ActorCptEventHandler(DBItemLayer_UserResumed);
		}//OnDetachLayer
		//-----------------------------
		private void DBItemLayer_UserResumed(object sender, ActorCpt cpt)
		{
			// Refresh all items for new user
			Refresh();
		}//DBItemLayer_UserResumed
		//-----------------------------
		private void Layer_CptLoaded(System.Object sender, CptEventArgs e)
		{
			// Only persistent items cause a refresh on load.
			ItemCpt Item = (ItemCpt) e.Cpt;
			if(Item.Persistent)
				Refresh();
		}//Layer_CptLoaded
		//------------------------------------
		private void Layer_CptUnloading(System.Object sender, CptEventArgs e)
		{
			Refresh();
		}//Layer_CptUnloading
		//------------------------------------
		private void Layer_CptMoved(System.Object sender, CptMoveEventArgs e)
		{
			// Remove from Calendar (causes all to be refreshed)
			Refresh();
		}//Layer_CptMoved
		//------------------------------------
		private void Layer_CptRowModified(System.Object sender, CptEventArgs e)
		{
			// Remove from Calendar (causes all to be refreshed)
			Refresh((ItemCpt) e.Cpt);
		}//Layer_CptRowModified
		//-----------------------------
		private void TaskTypeCptItem_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//TaskTypeCptItem_CptRowModified
		//-----------------------------
		private void StatusType_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//StatusType_CptRowModified
		//-----------------------------
		private void Context_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//Context_CptRowModified
		//-----------------------------
		private void Priority_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//Priority_CptRowModified
		//-----------------------------
		private void Impact_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//Impact_CptRowModified
		//-----------------------------
		private void Actor_CptRowModified(object sender, CptEventArgs e)
		{
			Refresh();
		}//Actor_CptRowModified
		//-----------------------------
		private void Calendar_ItemDatesChanged(Object sender, CalendarItemEventArgs e)
		{
			// Catch user changes from within the Calendar UI and update DBDataSet
			try
			{
				// Retrieve cpt object
				ItemCpt Item = (ItemCpt) e.Item.Tag;
				// Check which date has changed
				if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateStartEnd)
				{
					// Check if nothing changed
					if(Item.DBRow.DateStart == e.Item.StartDate && Item.DBRow.DateEnd == e.Item.EndDate)
						return;
					// A repeating task keeps its stored dates, so the dragged item is snapped
					// back; Modify still runs and the warning explains the revert.
					if(Item.DBRow.Data.Item.Repeat.IsRepeating)
					{ // No-no - can't rescheduled just one instance of a repeating task
						// Revert to existing dates
						e.Item.StartDate = Item.DBRow.DateStart.Value;
						e.Item.EndDate = Item.DBRow.DateEnd.Value;
					}//if
					else
					{ // Copy new dates
						Item.DBRow.DateStart = e.Item.StartDate;
						Item.DBRow.DateEnd = e.Item.EndDate;
					}//else
					API.Item.Modify(Item);
					if(Item.DBRow.Data.Item.Repeat.IsRepeating)
						Item.Layer.StatusMessage(Item, "Repeating tasks cannot be rescheduled via drag-and-drop. Please open the Edit Item window to reschedule this task.", Images.Index.MessageType.Warning);
				}//if
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateStart)
				{
					// Check if nothing changed
					if(Item.DBRow.DateStart == e.Item.StartDate)
						return;
					// Check if day-start item has been repositioned not by user, but by Calendar.ResolveDateChange
					// If so, restore time at end of day (Calendar.EndOfDayTime)
					if(e.Item.IsOnDayTop)
						Item.DBRow.DateStart = e.Item.StartDate.Date + Calendar.EndOfDayTime;
					else
						Item.DBRow.DateStart = e.Item.StartDate;
					API.Item.Modify(Item);
				}//if
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateEnd)
				{
					// Check if nothing changed
					if(Item.DBRow.DateEnd == e.Item.StartDate)
						return;
					// Check if day-start item has been repositioned not by user, but by Calendar.ResolveDateChange
					// If so, restore time at end of day (Calendar.EndOfDayTime)
					if(e.Item.IsOnDayTop)
						Item.DBRow.DateEnd = e.Item.StartDate.Date + Calendar.EndOfDayTime;
					else
						Item.DBRow.DateEnd = e.Item.StartDate;
					API.Item.Modify(Item);
				}//if
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateDue)
				{
					// Check if nothing changed
					if(Item.DBRow.DateDue == e.Item.StartDate)
						return;
					// Check if day-start item has been repositioned not by user, but by Calendar.ResolveDateChange
					// If so, restore time at end of day (Calendar.EndOfDayTime)
					if(e.Item.IsOnDayTop)
						Item.DBRow.DateDue = e.Item.StartDate.Date + Calendar.EndOfDayTime;
					else
						Item.DBRow.DateDue = e.Item.StartDate;
					API.Item.Modify(Item);
				}//if
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateNotify)
				{
					// Check if nothing changed
					if(Item.DBRow.DateNotify == e.Item.StartDate)
						return;
					// Check if day-start item has been repositioned not by user, but by Calendar.ResolveDateChange
					// If so, restore time at end of day (Calendar.EndOfDayTime)
					if(e.Item.IsOnDayTop)
						Item.DBRow.DateNotify = e.Item.StartDate.Date + Calendar.EndOfDayTime;
					else
						Item.DBRow.DateNotify = e.Item.StartDate;
					API.Item.Modify(Item);
				}//if
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateReminder)
				{
					// Check if nothing changed
					if(Item.DBRow.DateReminder == e.Item.StartDate)
						return;
					// Check if day-start item has been repositioned not by user, but by Calendar.ResolveDateChange
					// If so, restore time at end of day (Calendar.EndOfDayTime)
					if(e.Item.IsOnDayTop)
						Item.DBRow.DateReminder = e.Item.StartDate.Date + Calendar.EndOfDayTime;
					else
						Item.DBRow.DateReminder = e.Item.StartDate;
					API.Item.Modify(Item);
				}//if
			}//try
			catch(Exception Ex) { DBLayers.MsgHandler.Warning("Unable to save changes at this time", "", Ex); } //catch
		}//Calendar_ItemDatesChanged
		//-----------------------------
		private void Calendar_ItemMouseHover(object sender, CalendarItemEventArgs e)
		{
			// A null argument means the host was clicked away from any item.
			if(e == null)
			{
				// If host control is clicked / CalendarItem is null -> Clear tooltip
				if(m_ToolTip.Tag != null)
				{
					m_ToolTip.Tag = null;
					mo_DateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.None;
					m_ToolTip.RemoveAll();
				}//if
				return;
			}//if
			// Get Cpt object
			ItemCpt cpt = (ItemCpt) e.Item.Tag;
			if(cpt == null)
			{
				mo_DateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag.None;
				m_ToolTip.RemoveAll();
				return;
			}//if
			// Update ToolTip if date or cpt have changed
			if(m_ToolTip.Tag != cpt || mo_DateFlag != e.Item.DateType)
			{
				m_ToolTip.Tag = cpt;
				mo_DateFlag = e.Item.DateType;
				string Message = String.Empty;
				if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateStartEnd)
					Message = cpt.DBRow.DateStart.Value.ToShortTimeString() + "-" + cpt.DBRow.DateEnd.Value.ToShortTimeString() + " " + cpt.Name;
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateStart)
					Message = "Start: " + cpt.DBRow.DateStart.Value.ToShortTimeString() + " " + cpt.Name;
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateEnd)
					Message = "End: " + cpt.DBRow.DateEnd.Value.ToShortTimeString() + " " + cpt.Name;
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateDue)
					Message = "Due: " + cpt.DBRow.DateDue.Value.ToShortTimeString() + " " + cpt.Name;
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateNotify)
					Message = "Notify: " + cpt.DBRow.DateNotify.Value.ToShortTimeString() + " " + cpt.Name;
				else if(e.Item.DateType == System.Windows.Forms.Calendar.Calendar.DateFlag.DateReminder)
					Message = "Reminder: " + cpt.DBRow.DateReminder.Value.ToShortTimeString() + " " + cpt.Name;
				// Set ToolTip on Calendar
				m_ToolTip.SetToolTip(Calendar, Message);
			}//if
		}//Calendar_ItemMouseHover
		//-------------------------------------------------
		public void DestroyItems()
		{
		}//DestroyItems
		//-------------------------------------------------
		public void CreateItems()
		{
			// Until the calendar view is active there is no filter to query with.
			if(! DBLayers.ViewManager.InCalendarView)
				return;	// Not yet loaded
			string Filter = DBLayers.ViewManager.CalendarRowFilter;
			string Sort = string.Empty;
			CptList Cpts = DBLayers.Item.QueryCptList(Filter, Sort);
			try
			{
				// Layout is held off while items are added, one pass follows after sorting; the
				// finally restores it if creation throws.
				Calendar.Renderer.DoPerformItemsLayout = false;
				foreach(ItemCpt Cpt in Cpts)
					CreateCalendarItem(Cpt);
			}//try
			finally { Calendar.Renderer.DoPerformItemsLayout = true; }
			// Sort items - earlier times first
			Calendar.Items.Sort(delegate(System.Windows.Forms.Calendar.CalendarItem x, System.Windows.Forms.Calendar.CalendarItem y)
			{ // Sort implementation
				// Earlier starts come first; equal starts fall back to ordinal-by-culture text
				// order so ties are stable between refreshes.
				int Compare = x.StartDate.CompareTo(y.StartDate);
				if(Compare != 0)
					return Compare;
				// Sort alphabetically...
				Compare = x.Text.CompareTo(y.Text);
				return Compare;
			});
			Calendar.Renderer.PerformLayout();
			Calendar.Invalidate();
			// Items were rebuilt, so any earlier selection no longer points at a live item.
			NotifyCptSelected(null);
		}//CreateItems
		//-------------------------------------------------
		private void CreateCalendarItem(ItemCpt Cpt)
		{
			if(DisplayDateTypes_StartEnd)
			{
				if(Cpt.DBRow.DateStart != null && Cpt.DBRow.DateEnd != null)
				{
					DateTime StartDate = Cpt.DBRow.DateStart.Value;
					DateTime EndDate = Cpt.DBRow.DateEnd.Value;
					CreateCalendarItem(Cpt, StartDate, EndDate, System.Windows.Forms.Calendar.Calendar.DateFlag.DateStartEnd);
					// Only create repeating items on start-end dates
					DBRepeatSettings Repeat = Cpt.DBRow.Data.Item.Repeat;
					if(Repeat.IsRepeating)
					{
						// Get Interval
						TimeUnit Interval = Repeat.IntervalUnits;
						// A zero interval would never move the dates, so both loops below would
						// spin forever.
						if (Interval == 0)
							return;	// Must be non-zero (avoids infinite loop)
						// Back up one interval at a time while the previous repeat is still visible
						while(EndDate > Calendar.ViewStart && EndDate > Repeat.StartDate)
						{
							// Set back 1 interval
							switch(Interval)
							{
								case TimeUnit.Day: 
									StartDate = StartDate.AddDays(-1);
									EndDate = EndDate.AddDays(-1);
									break;
								case TimeUnit.Week:
									StartDate = StartDate.AddDays(-7);
									EndDate = EndDate.AddDays(-7);
									break;
								case TimeUnit.Month:
									StartDate = StartDate.AddMonths(-1);
									EndDate = EndDate.AddMonths(-1);
									break;
								case TimeUnit.Year:
									StartDate = StartDate.AddYears(-1);
									EndDate = EndDate.AddYears(-1);
									break;
							}//switch
						}//while
						while(StartDate < Calendar.ViewEnd)
						{
							// A repeat end date stops generation once an instance would start
							// after it; instances starting on or before it are still shown.
							if(Repeat.HasEndDate && StartDate > Repeat.EndDate)
								break;
							if(EndDate > Calendar.ViewStart && EndDate > Repeat.StartDate)
							{
								// Don't create dupe for current time, which was already created above
								if(StartDate != Cpt.DBRow.DateStart.Value && EndDate != Cpt.DBRow.DateEnd.Value)
									CreateCalendarItem(Cpt, StartDate, EndDate, System.Windows.Forms.Calendar.Calendar.DateFlag.DateStartEnd);
							}//if
							// Increment StartDate by interval
							switch(Interval)
							{
								case TimeUnit.Day: 
									StartDate = StartDate.AddDays(1);
									EndDate = EndDate.AddDays(1);
									break;
								case TimeUnit.Week: 
									StartDate = StartDate.AddDays(7);
									EndDate = EndDate.AddDays(7);
									break;
								case TimeUnit.Month:
									StartDate = StartDate.AddMonths(1);
									// AddMonths clamps to the last day of a short month, e.g. 31
									// Jan + 1 month = 28 Feb; this steps forward again so 28 Feb +
									// 1 month gives 31 Mar, not 28 Mar, restoring the original day
									// where the month allows.
									while(StartDate.Day < (Cpt.DBRow.DateStart.Value.Day) && StartDate.Day < DateTime.DaysInMonth(StartDate.Year, StartDate.Month))
										StartDate = StartDate.AddDays(1);
									EndDate = EndDate.AddMonths(1);
									while(EndDate.Day < (Cpt.DBRow.DateEnd.Value.Day) && EndDate.Day < DateTime.DaysInMonth(EndDate.Year, EndDate.Month))
										EndDate = EndDate.AddDays(1);
									break;
								case TimeUnit.Year:
									StartDate = StartDate.AddYears(1);
									EndDate = EndDate.AddYears(1);
									break;
							}//switch
						}//while
					}//if
				}//if
				else
				{ // No StartEnd
					if(Cpt.DBRow.DateStart != null && Cpt.DBRow.DateEnd == null)
					{
						// Create Calendar display for DateStart
						// For now, end items at end of starting day
						DateTime DateStart = Cpt.DBRow.DateStart.Value;
						DateTime DateEnd = Calendar.GetEndDateForDateInstant(DateStart);
						// An end-of-day time would otherwise start the item at the close of the
						// day; it is redrawn from midnight to that time instead.
						if(DateStart.TimeOfDay == Calendar.EndOfDayTime)
						{ // Don't show end of day as begin
							DateEnd = DateStart;
							DateStart = Cpt.DBRow.DateStart.Value.Date;
						}//if
						CreateCalendarItem(Cpt, DateStart, DateEnd, System.Windows.Forms.Calendar.Calendar.DateFlag.DateStart);
					}//if
					else if(Cpt.DBRow.DateStart == null && Cpt.DBRow.DateEnd != null)
					{
						// Create Calendar display for DateEnd
						// For now, end items at end of ending day
						DateTime DateEnd = Cpt.DBRow.DateEnd.Value;
						// Start and end are swapped on the call below, so the item's StartDate
						// holds the end date; the drag handler reads it back from StartDate.
						DateTime DateStart = Calendar.GetEndDateForDateInstant(DateEnd);
						if(DateEnd.TimeOfDay == Calendar.EndOfDayTime)
						{ // Don't show end of day as begin
							DateStart = DateEnd;
							DateEnd = Cpt.DBRow.DateEnd.Value.Date;
						}//if
						CreateCalendarItem(Cpt, DateEnd, DateStart, System.Windows.Forms.Calendar.Calendar.DateFlag.DateEnd);
					}//if
				}//else No StartEnd
			}//if
			if(DisplayDateTypes_Due && Cpt.DBRow.DateDue != null)
			{
				DateTime DateStart = Cpt.DBRow.DateDue.Value;
				DateTime DateEnd = Calendar.GetEndDateForDateInstant(DateStart);
				// Every end-of-day date becomes the same midnight-to-end-of-day span, so items
				// sharing one due day line up together.
				if(DateStart.TimeOfDay == Calendar.EndOfDayTime)
				{ // End-of-day instants should be one moment, so users can drop one time for
					// all items with the same end-of-day due date onto another day.
					DateEnd = DateStart;
					DateStart = Cpt.DBRow.DateDue.Value.Date;
				}//if
				CreateCalendarItem(Cpt, DateStart, DateEnd, System.Windows.Forms.Calendar.Calendar.DateFlag.DateDue);
			}//if
			if(DisplayDateTypes_Notify && Cpt.DBRow.DateNotify != null)
			{
				DateTime DateStart = Cpt.DBRow.DateNotify.Value;
				DateTime DateEnd = Calendar.GetEndDateForDateInstant(DateStart);
				if(DateStart.TimeOfDay == Calendar.EndOfDayTime)
				{ // End-of-day instants should be one moment, so users can drop one time for
					// all items with the same end-of-day due date onto another day.
					DateEnd = DateStart;
					DateStart = Cpt.DBRow.DateNotify.Value.Date;
				}//if
				CreateCalendarItem(Cpt, DateStart, DateEnd, System.Windows.Forms.Calendar.Calendar.DateFlag.DateNotify);
			}//if
			if(DisplayDateTypes_Reminder && Cpt.DBRow.DateReminder != null)
			{
				DateTime DateStart = Cpt.DBRow.DateReminder.Value;
				DateTime DateEnd = Calendar.GetEndDateForDateInstant(DateStart);
				if(DateStart.TimeOfDay == Calendar.EndOfDayTime)
				{ // End-of-day instants should be one moment, so users can drop one time for
					// all items with the same end-of-day due date onto another day.
					DateEnd = DateStart;
					DateStart = Cpt.DBRow.DateReminder.Value.Date;
				}//if
				CreateCalendarItem(Cpt, DateStart, DateEnd, System.Windows.Forms.Calendar.Calendar.DateFlag.DateReminder);
			}//if
		}//CreateCalendarItem
		//-------------------------------------------------
		private CalendarItem CreateCalendarItem(ItemCpt Cpt, DateTime StartDate, DateTime EndDate, System.Windows.Forms.Calendar.Calendar.DateFlag DateFlag)
		{
			CalendarItem Item = null;
			// Items outside the visible range are not created, so the returned value is null for
			// them.
			if(Calendar.ViewIntersects(StartDate, EndDate))
			{
				Item = new CalendarItem(Calendar, StartDate, EndDate, Cpt.Name, DateFlag);
				// Set other colors
				XCalendarItem(Item, Cpt);
				Calendar.Items.Add(Item);
			}//if
			return Item;
		}//CreateCalendarItem
		//-------------------------------------------------
		private bool XCalendarItem(CalendarItem Item, ItemCpt Cpt)
		{
			Item.Tag = Cpt;
			Item.Text = Cpt.Name;
			// Get associated image
			Item.Image = Cpt.ImageCopy;
			ItemCellDetails Details = new ItemCellDetails(Cpt, Cpt.Cells.Summary.FieldCpt);
			if (Details.Highlight)
				Item.ForeColor = Details.HighlightColor;
			else if (DBLayers.LoginCpt.Settings.ShowItemColors)
				Item.ForeColor = Details.ForeColor;
			else
				Item.ForeColor = DefaultForeColor;
			// Background colour follows the acting user's setting, foreground follows the login
			// settings unless highlighted.
			if(ActorCpt.Settings.ShowItemColors)
				Item.BackgroundColor = Details.BackColor;
			else
				Item.BackgroundColor = DefaultBackColor;
			bool Skip = false;
			return Skip;
		}//XCalendarItem
		//-------------------------------------------------
		private void Refresh(ItemCpt cpt)
		{
			// Save selection
			CptList List = SelectedCpts;
			// Refresh rebuilds items and would fire selection events; they are muted and the
			// previous selection is put back afterwards.
			IgnoreCptSelectedEvent = true;
			try { Refresh(); }
			finally { IgnoreCptSelectedEvent = false; }
			// Reselect Cpts
			SelectedCpts = List;
		}//Refresh
	}//ItemCptCalendar
}//namespace
