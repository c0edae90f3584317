using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule.UIActionNotification;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    /// <summary>
    /// Manages selection and highlighting of selectable items in the timeline view.
    /// </summary>
    internal class SelectionManager
    {
        // Area that the scroll must be moved into to trigger drag-scroll
        private const int DRAG_SCROLL_MAX_LINES = 100;
        /// <summary>
        /// Width in pixels of the edge strips where a drag starts auto-scrolling.
        /// </summary>
        private const int DRAG_SCROLL_AREA_WIDTH = 16;

        private readonly UltraTimelineView control;
        private TimeSlotDescriptor pivotTimeSlot;
        private TimeSlotDescriptor activeTimeSlot;
        private ActivityBase pivotActivity;
        private SelectionStrategyBase selectionStrategyActivity = null;

        internal SelectionManager(UltraTimelineView control)
        {
            this.control = control;
        }

        #region Properties - Internal

        /// <summary>
        /// Swaps in a new strategy object only when SelectTypeActivity has changed to a different
        /// type, so the current strategy and its state survive repeated reads.
        /// </summary>
        internal SelectionStrategyBase SelectionStrategyActivity
        {
            get
            {
                SelectType selType = this.control.CalendarInfo.SelectTypeActivity;
                switch (selType)
                {
                    case SelectType.Extended:
                        if (!(this.selectionStrategyActivity is SelectionStrategyExtended))
                            this.selectionStrategyActivity = new SelectionStrategyExtended(this.control);
                        break;
                    case SelectType.ExtendedAutoDrag:
                        if (!(this.selectionStrategyActivity is SelectionStrategyExtendedAutoDrag))
                            this.selectionStrategyActivity = new SelectionStrategyExtendedAutoDrag(this.control);
                        break;
                    case SelectType.None:
                        if (!(this.selectionStrategyActivity is SelectionStrategyNone))
                            this.selectionStrategyActivity = new SelectionStrategyNone(this.control);
                        break;
                    case SelectType.Single:
                        if (!(this.selectionStrategyActivity is SelectionStrategySingle))
                            this.selectionStrategyActivity = new SelectionStrategySingle(this.control);
                        break;
                    case SelectType.SingleAutoDrag:
                        if (!(this.selectionStrategyActivity is SelectionStrategySingleAutoDrag))
                            this.selectionStrategyActivity = new SelectionStrategySingleAutoDrag(this.control);
                        break;
                }
                return this.selectionStrategyActivity;
            }
        }
        internal TimeSlotDescriptor PivotTimeSlot
        {
            get
            {
                return this.pivotTimeSlot;
            }
            set
            {
                // Setting the pivot also resets the active slot to the pivot. A non-null time slot
                // pivot clears the activity pivot, because only one kind of pivot can exist at a
                // time.
                this.pivotTimeSlot = value;
                this.activeTimeSlot = this.pivotTimeSlot;

                if (value != null)
                    this.pivotActivity = null;
            }
        }
        internal TimeSlotDescriptor ActiveTimeSlot
        {
            get
            {
                return this.activeTimeSlot;
            }
            set
            {
                this.activeTimeSlot = value;
            }
        }
        internal ActivityBase PivotActivity
        {
            get
            {
                return this.pivotActivity;
            }
            set
            {
                // This goes through the PivotTimeSlot setter, so it also clears activeTimeSlot.
                this.PivotTimeSlot = null;
                this.pivotActivity = value;
            }
        }
        internal bool IsPivotItemTimeSlot
        {
            get
            {
                return this.pivotTimeSlot != null;
            }
        }
        internal bool IsPivotItemActivity
        {
            get
            {
                return this.pivotActivity != null;
            }
        }

        #endregion //Properties - Internal	

        #region Internal Methods - Other
        /// <summary>
        /// Decides whether an item can join a range started from the current pivot. With no pivot,
        /// every item is compatible.
        /// </summary>
        internal bool IsItemCompatibleWithPivot(ISelectableItem item)
        {
            bool isTimeSlot = item is TimeSlotDescriptor;

            // If there is no pivot item then all items are compatible.
            if (this.pivotTimeSlot == null && this.pivotActivity == null)
                return true;

            // Time slots are only compatible with other time slots...
            if (isTimeSlot)
            {
                TimeSlotDescriptor candidateTimeSlot = item as TimeSlotDescriptor;
                TimeSlotDescriptor pivot = this.pivotTimeSlot;

                // ...that belong to the same owner.
                return candidateTimeSlot != null && pivot != null &&
                        candidateTimeSlot.Owner == pivot.Owner;
            }
            else if (item is ActivityBase)
            {
                // Activities are only compatible with other activities of the same type...
                bool isPivotAppointment = this.pivotActivity is Appointment;
                // Appointment is checked first, so a holiday pivot is only recognized when the
                // pivot is not an appointment.
                bool isPivotHoliday = !isPivotAppointment && this.pivotActivity is Holiday;
                bool isItemAppointment = item is Appointment;
                bool isItemHoliday = item is Holiday;

                if (isPivotAppointment != isItemAppointment ||
                    isPivotHoliday != isItemHoliday)
                {
                    return false;
                }

                // ...which are both holidays.
                if (isPivotHoliday)
                {
                    if (isItemHoliday)
                        return true;
                }

                // ...or if they are appointments, then they are only compatible with other
                // appointments that belong to the same owner...

                // If the owners are grouped by category and the pivot is an appointment and the
                // item is an appointment, then return true.
                if (this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged)
                {
                    // In the merged style, appointments are compatible across owners. Other
                    // activity types fall through and are rejected here.
                    if (isPivotAppointment)
                        return isItemAppointment;
                    else
                        return false;
                }

                // Otherwise verify that the activity belong to the same owner.
                ActivityBase activity = item as ActivityBase;
                // The owners are compared by reference. A null pivot activity compares against a
                // null owner.
                Owner owner = activity.Owner;
                Owner pivotActivityOwner = this.pivotActivity != null ? this.pivotActivity.Owner : null;
                return owner == pivotActivityOwner;
            }

            return false;
        }
        #endregion //Properties - Private

        #region Public Properties

        /// <summary>
        /// Returns the selected appointments of the associated calendar info.
        /// </summary>
        public SelectedAppointmentsCollection SelectedAppointments
        {
            get
            {
                return this.control.CalendarInfo.SelectedAppointments;
            }
        }

        /// <summary>
        /// Returns true if there is a pivot activity or a pivot time slot.
        /// </summary>
        public bool CanDrag
        {
            get
            {
                return this.pivotActivity != null || this.pivotTimeSlot != null;
            }
        }

        #endregion //Public Properties

        #region Internal Methods - Behavior

        internal bool IsTimeSlotSelected(TimeSlotUIElement timeSlotElement)
        {
            if (timeSlotElement == null)
                return false;

            return this.IsTimeSlotSelected(timeSlotElement.Owner, timeSlotElement.StartTime, timeSlotElement.EndTime);
        }
        internal bool IsTimeSlotSelected(TimeSlotDescriptor timeSlotDescriptor)
        {
            if (timeSlotDescriptor == null)
                return false;

            return this.IsTimeSlotSelected(timeSlotDescriptor.Owner, timeSlotDescriptor.StartTime, timeSlotDescriptor.EndTime);
        }

        /// <summary>
        /// In the separated style, a slot only counts as selected when its owner is the active
        /// owner. A null owner skips that check.
        /// </summary>
        internal bool IsTimeSlotSelected(Owner owner, DateTime startTime, DateTime endTime)
        {
            DateTimeRange selectedDateTimeRange = this.control.SelectedDateTimeRange;
            if (selectedDateTimeRange == null)
                return false;

            // If the owner grouping style is separate and the row the owner does not match
            // the active row then return false since any time selected in those other rows are not considered
            // selected for the active row.
            if (this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate &&
                owner != null && owner != this.control.ActiveOwner)
                return false;

            return selectedDateTimeRange.IntersectsWith(startTime, endTime);
        }
        
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom)
        {
            int timerInterval = 0;
            return this.GetDragScrollBounds(orientation, point, out leftOrTop, out rightOrBottom, ref timerInterval);
        }
        
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom, ref int timerInterval)
        {
            int delta;

            return this.GetDragScrollBounds(orientation, point, out leftOrTop, out rightOrBottom, ref timerInterval, out delta);
        }

        // Overload that also returns the delta.
        internal bool GetDragScrollBounds(Orientation orientation, Point point, out Rectangle leftOrTop, out Rectangle rightOrBottom, ref int timerInterval, out int delta)
        {
            delta = 0;

            UIElement uiManager = this.control.UIElement;
            leftOrTop = Rectangle.Empty;
            rightOrBottom = Rectangle.Empty;

            if (uiManager == null)
                return false;

            int thickness = DRAG_SCROLL_AREA_WIDTH;
            int area = 0;

            // set the size of left, right, top, and bottom scroll rects
            switch (orientation)
            {
                case Orientation.Horizontal:
                    {
                        // We need to initialize the smallest rectangle bounding the scrolling region.
                        // We should encapsulate the values for the owner area, row header, and 
                        // vertical scrollbar and ignore the very top most header.
                        TimelineViewMetrics metrics = this.control.Metrics;
                        Rectangle smallestControl = uiManager.Rect;

                        // OwnerHeaderHeight is used as a horizontal offset here. The owner header
                        // strip on the left is excluded from the horizontal scroll region.
                        int offSetWidth = metrics.OwnerHeaderHeight;
                        bool hasVertScrollbar = metrics.HasVerticalScrollBar();

                        smallestControl.X += offSetWidth;
                        smallestControl.Width -= offSetWidth;
                        smallestControl.Width -= hasVertScrollbar ? metrics.OwnerScrollBarWidth : 0;


                        // Horz orientation assumes the scrolling occurs along the control's width.
                        area = smallestControl.Width;

                        // Left bounds
                        leftOrTop = smallestControl;
                        leftOrTop.Width = thickness;

                        // Right bounds
                        rightOrBottom = smallestControl;
                        rightOrBottom.X = smallestControl.Right - thickness;
                        rightOrBottom.Width = thickness;
                    }
                    break;
                case Orientation.Vertical:
                    {
                        // We need to initialize the smallest rectangle bounding the scrolling region.
                        // We should encapsulate the values for the owner area --and only the owner area.
                        // Use to know where the offset starts.
                        TimelineViewMetrics metrics = this.control.Metrics;
                        Rectangle timelineClientRect = metrics.ClientArea;
                        area = timelineClientRect.Height;
                        int hdrOffset = metrics.ColumnHeaderAreaHeight;

                        // Top bounds
                        leftOrTop = timelineClientRect;
                        leftOrTop.Y += metrics.ColumnHeaderAreaHeight;
                        // The top strip sits just above the first row, in the lower part of the
                        // column header area. It is not inside the rows.
                        leftOrTop.Y -= thickness;
                        leftOrTop.Height = thickness;

                        // Bottom bounds
                        rightOrBottom = timelineClientRect;
                        // The bottom strip starts at the client area's bottom edge, just outside
                        // the rows.
                        rightOrBottom.Y = timelineClientRect.Bottom;
                        rightOrBottom.Height = thickness;
                    }
                    break;
            }

            // see if we have moved into left/top or right/bottom regions
            bool startsScroll = orientation == Orientation.Horizontal ?
                point.X < leftOrTop.Right :
                point.Y < leftOrTop.Bottom;

            // The two regions are checked so that at most one of them is true, with the start edge
            // taking priority.
            bool endsScroll = startsScroll ? false : (orientation == Orientation.Vertical ?
                point.Y > rightOrBottom.Top :
                point.X > rightOrBottom.Left);

            delta = 0;

            // now compute scroll amount, but only if we're in a region
            if (startsScroll)
            {
                // Example: with the left strip's right edge at 116 and the point at X 110, the
                // delta is 6.
                delta = orientation == Orientation.Horizontal ?
                    leftOrTop.Right - point.X :
                    leftOrTop.Bottom - point.Y;
            }
            else if (endsScroll)
            {
                delta = orientation == Orientation.Horizontal ?
                    point.X - rightOrBottom.Left :
                    point.Y - rightOrBottom.Top;
            }

            timerInterval = TimelineScrollManagerBase.GetDragScrollTimerInterval(orientation, area, delta);
            // A point exactly on a strip edge gives a delta of 0 and does not scroll.
            return delta > 0;
        }
        internal ActivityAreaUIElement GetActivityAreaUIElement(Owner owner)
        {
            UIElement mgr = this.control.UIElement;
            if (mgr == null)
                return null;

            ActivityAreaUIElement results = mgr.GetDescendant(typeof(ActivityAreaUIElement), owner) as ActivityAreaUIElement;
            return results;
        }

        // I'll use these to intitiate selections and deselections.
        internal bool Select(TimeSlotDescriptor timeSlotDescriptor, UIAction uiAction)
        {
            // Selecting a slot clears selected activities first and makes the slot the pivot. A
            // null slot counts as success without doing anything.
            if (timeSlotDescriptor != null)
            {                
                    // Clear all selected activities
                    this.ClearAllSelectedActivities();

                    this.PivotTimeSlot = timeSlotDescriptor;
                    return this.control.SelectDateTimeRangeHelper(
                        timeSlotDescriptor.Owner,
                        timeSlotDescriptor.StartTime,
                        timeSlotDescriptor.EndTime,
                        uiAction,
                        false);
            }
            return true;
        }
        internal bool Select(ActivityBase activity, bool clearExisting, UIAction uiAction)
        {
            if (activity != null)
            {
                // If we're adding to the collection and it's already selected, so we don't 
                // need to return false.
                if (!clearExisting && activity.IsSelected)
                    return true;

                // Clear other timeslots that are selected.
                // Setting null,null will clear the timeslot selections.
                this.control.SelectDateTimeRangeHelper(null, DateTime.MinValue, DateTime.MinValue, UIAction.Selection, true);

                UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
                SelectedActivitiesCollectionBase selection = activity.GetSelectionCollection(calendarInfo);

				// If the new activity's owner is not the same as the owner of the first
				// selected item in the collection and the view is configured to show the
				// owners separated, then we need to clear the current selection.
				// Otherwise multiple selected activities in different rows is confusing to the user
				// since only one row will appear as selected
				if (	this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate &&
						!clearExisting	&&
						selection.Count > 0	)
				{
					Appointment apt1 = activity as Appointment;
					Appointment apt2 = selection.GetItem(0) as Appointment;

					if (	apt1 != null	&&
							apt2 != null	&&
							apt1.Owner != apt2.Owner)
						clearExisting = true;
				}

                if (selection != null)
                {
                    selection.AddHelper(new SubObjectBase[] { activity }, clearExisting);
                    return selection.Contains(activity);
                }
            }
            return false;
        }
        
        internal bool SelectRange(ActivityBase activity, UIAction uiAction)
        {
            // A range needs a pivot activity. Without one the call returns false and selects
            // nothing.
            if (activity != null && this.pivotActivity != null)
            {
                // Clear other timeslots that are selected.
                this.control.SelectDateTimeRangeHelper(null, DateTime.MinValue, DateTime.MinValue, UIAction.Selection, true);

                UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
                UltraTimelineView._TabNavigationCache navigationObject = new UltraTimelineView._TabNavigationCache( this.control, false );
                // When the tab navigation order gives no range, the range is rebuilt from the time
                // span covering both the pivot and the target.
                List<ActivityBase> range = navigationObject.GetRange(activity, this.pivotActivity);

                if ( null == range )
                {
                    // If a range could not be estalished, then create a temporary one
                    // from the pivot to the current activity
                    if ( null == activity || null == this.pivotActivity )
                        return false;

                    DateTime start = this.pivotActivity.Start < activity.Start ? this.pivotActivity.Start : activity.Start;
                    DateTime end = activity.End > this.pivotActivity.End ? activity.End : this.pivotActivity.End;

                    ActivityTypeEnum activityType = activity.ActivityType;
                    switch ( activityType )
                    {
                        case ActivityTypeEnum.Appointment:
                            // Appointments are restricted to the pivot's owner. Holidays below are
                            // not filtered by owner.
                            AppointmentsSubsetCollection apts = this.control.CalendarInfo.GetAppointmentsInRange(start, end, this.pivotActivity.Owner, true);
                            if ( null == apts || apts.Count == 0 )
                                return false;
                            
                            range = new List<ActivityBase> ( apts.Count );
                            foreach ( Appointment item in apts )
                            {
                                range.Add( item );
                            }

                            break;
                        case ActivityTypeEnum.Holiday:
                            HolidaysSubsetCollection hols = this.control.CalendarInfo.GetHolidaysInRange( start, end );
                            
                            if (null == hols || hols.Count == 0)
                                return false;

                            range = new List<ActivityBase>( hols.Count );
                            foreach ( Holiday item in hols )
                            {                                
                                range.Add( item );
                            }
                            break;
                    }
                    
                    // Activity types other than appointment and holiday leave the range null, so
                    // the call fails.
                    if ( null == range )
                        return false;
                }


                SelectedActivitiesCollectionBase selection = activity.GetSelectionCollection(calendarInfo);

				if (selection != null)
				{
					// The range replaces the current selection rather than adding to it.
					selection.AddHelper(range.ToArray(), true);
					return selection.Contains(activity);
				}
            }
            return false;
        }

        internal bool Deselect(ActivityBase activity, UIAction uiAction)
        {
            if (activity != null)
            {
                UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
                SelectedActivitiesCollectionBase selection = activity.GetSelectionCollection(calendarInfo);

				if (selection != null)
				{
					selection.RemoveHelper(new SubObjectBase[] { activity });
					return !selection.Contains(activity);
				}
            }
            return false;
        }

        internal bool SelectRange(TimeSlotDescriptor timeSlotDescriptor, UIAction uiAction)
        {
            if (timeSlotDescriptor != null)
            {
                // We should keep track of all the timeslots in a 'range'.
                // Therefore,  we should get the pivot timeslot and see if
                // we have made a range yet.  If not, we can let this request go through.
                TimeSlotDescriptor pivot = this.PivotTimeSlot;

				// Without a pivot slot nothing is selected, and the call still reports true.
				if (pivot != null)
				{
					DateTime pivotStart = pivot.StartTime;
					DateTime pivotEnd = pivot.EndTime;
					DateTime ownerStart = timeSlotDescriptor.StartTime;
					DateTime ownerEnd = timeSlotDescriptor.EndTime;

					// Take the minimum start time
					DateTime start =  pivotStart < ownerStart ? pivotStart : ownerStart;
					// take the maximum end time
					DateTime end =  pivotEnd > ownerEnd ? pivotEnd : ownerEnd;

					if (start > end)
					{
						DateTime temp = start;
						end = start;
						start = temp;
					}

					// Clear all selected activities
					this.ClearAllSelectedActivities();

					// Keep track of the new actuve timeslot.
					//
					this.ActiveTimeSlot = timeSlotDescriptor;

					return this.control.SelectDateTimeRangeHelper(
						timeSlotDescriptor.Owner,
						start,
						end,
						uiAction,
						false);
				}
            }
            return true;
        }
        /// <summary>
        /// Clears all selected activities.
        /// </summary>
        public void ClearAllSelectedActivities()
        {
            // Notes are cleared as well, even though this view only selects appointments and
            // holidays.
            UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
            
			calendarInfo.SelectedAppointments.Clear();
			calendarInfo.SelectedHolidays.Clear();
			calendarInfo.SelectedNotes.Clear();
        }		
        #endregion //Internal Methods - Behavior	
    }
}
