/*
 * Keeps the day view's painted elements in step with its data and moves dragged appointments into
 * the all-day event area. A timer repeatedly dirties the main time slot descriptor area so the
 * current time indicator is redrawn, first soon after starting and then once per minute. The
 * invalidation helpers find the main element and walk its children: with grouping they reach into
 * each group's area, without grouping they act on the single direct child. The dirty helpers mark
 * cached slot and height metrics stale so they are rebuilt later. Drag moves start at
 * DragAppointments, which hit-tests the mouse and either hands off to time slot dragging or shifts
 * the selected appointments to the nearest day, firing before and after events and recording
 * progress in the shared appointmentDragData.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinScrollBar;
using GroupsMetricBox = Infragistics.Win.UltraWinSchedule.DayView.GroupsMetricBox;
using GroupsSubMetricBox = Infragistics.Win.UltraWinSchedule.DayView.GroupsSubMetricBox;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraDayView
	/// <summary>
	/// UltraDayView is a control that visually displays a daily schedule for the calendar events.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
        /// <summary>
        /// Creates the indicator timer only when none exists, so repeated visibility checks cannot
        /// add a second handler. The first interval is short so the first tick comes almost at
        /// once; the tick handler then lines up later ticks with the minute.
        /// </summary>
        internal void StartCurrentTimeIndicatorTimer()
        {
            if (this.currentTimeIndicatorTimer == null)
            {
                this.currentTimeIndicatorTimer = Utilities.CreateTimer();
                // 1000 / 20 gives 50, and the tick handler tests for exactly 50 to recognise the
                // first tick, so changing this value means changing that check too.
                this.currentTimeIndicatorTimer.Interval = 1000 / 20;	// 20 FPS
                this.currentTimeIndicatorTimer.Enabled = true;
                this.currentTimeIndicatorTimer.Tick += new EventHandler(this.OnCurrentTimeIndicatorTimerTick);
            }
        }

        /// <summary>
        /// Unhooks the tick handler and drops the reference. A later StartCurrentTimeIndicatorTimer
        /// then builds a fresh timer because it tests for null, and any tick that still arrives
        /// returns early because the handler checks the same field.
        /// </summary>
        internal void StopCurrentTimeIndicatorTimer()
        {
            if (this.currentTimeIndicatorTimer != null)
            {
                this.currentTimeIndicatorTimer.Tick -= new EventHandler(this.OnCurrentTimeIndicatorTimerTick);
				
                // We should null the reference as well so that we can restart as necessary.
                //
                this.currentTimeIndicatorTimer = null;
            }
        }

        /// <summary>
        /// On each tick, finds the main time slot descriptor area and dirties its child elements so
        /// the indicator is redrawn at the current time, then adjusts the interval. It returns
        /// without changing anything when the control is disposed or disposing, when the timer
        /// reference has been dropped, when there is no control element, when the descriptor area
        /// is hidden, or when no container is found.
        /// </summary>
        private void OnCurrentTimeIndicatorTimerTick(object sender, EventArgs e)
        {
            // We should not access the UI if we've been disposed.
            //
            if (this.IsDisposed || this.Disposing || this.currentTimeIndicatorTimer == null)
                return;

            UIElement controlElement = this.UIElement;

            if (null == controlElement)
                return;

            // we cannot display the indicator now 
            if (this.HideTimeSlotDescriptorArea)
                return;

            DayView.TimeSlotDescriptorAreaContainerUIElement element =
                (controlElement.GetDescendant(typeof(DayView.TimeSlotDescriptorAreaContainerUIElement)) as DayView.TimeSlotDescriptorAreaContainerUIElement);

            if (null == element)
                return;

            DayView.TimeSlotDescriptorAreaUIElement timeSlotDescriptorArea = null;

            UIElementsCollection childElements = element.ChildElements;
			// Only the descriptor area flagged as the main one is dirtied. Other descriptor areas
			// in the container are skipped, and the loop stops at the first main one.
			for (int i = 0, count = childElements.Count; i < count; i++) 
			{
				UIElement child = childElements[i];

                timeSlotDescriptorArea = child as DayView.TimeSlotDescriptorAreaUIElement;

                if (null != timeSlotDescriptorArea)
                {
                    if (timeSlotDescriptorArea.IsMainTimeSlotDescriptorAreaElement)
                    {
                        timeSlotDescriptorArea.DirtyChildElements(true);
                        break;
                    }
                }
            }

            // After the first tick, align the timer with the next minute change
            // and from then on only tick once per minute.
            //
            if (this.currentTimeIndicatorTimer.Interval == 50)
            {
                // Worked example: if the first tick fires at 12:30:45, the next interval is (60 -
                // 45) * 1000 = 15000 ms, so the second tick lands on the minute boundary.
                this.currentTimeIndicatorTimer.Interval = (60 - DateTime.Now.Second) * 1000;
            }
            else
            {
                // From the second tick on, the interval is set to 60000 only once; the inequality
                // check avoids reassigning it on every tick.
                if (this.currentTimeIndicatorTimer.Interval != 60000)
                    this.currentTimeIndicatorTimer.Interval = 1000 * 60;
            }
            
        }

        /// <summary>
        /// Runs the timer only while the descriptor area is shown and
        /// CurrentTimeIndicatorVisibleResolved is true, and stops it otherwise. Both start and stop
        /// can be called repeatedly without side effects beyond the first call.
        /// </summary>
        internal void VerifyCurrentTimeIndicatorVisibility()
        {
            if (this.HideTimeSlotDescriptorArea ||
                false == this.CurrentTimeIndicatorVisibleResolved)
            {
                this.StopCurrentTimeIndicatorTimer();
            }
            else
            {
                this.StartCurrentTimeIndicatorTimer();
            }
        }

        internal void InitializeVisibleDays(DateTime[] dates)
        {
            this.ReloadVisibleDays(false, true, dates);
        }

        /// <summary>
        /// Retrieves the index of the TimeSlot containing the specified time using either the Days or LogicalDays collection.
        /// </summary>
        /// <param name="time"></param>
        /// <returns>A zero-based index of the TimeSlot containing the specified time or -1 if the specified time does not fall within any TimeSlot.</returns>
        internal int GetTimeSlotIndexFromTime(DateTime time)
        {
            // When the logical day differs from the calendar day, slots do not start at midnight,
            // so the index cannot be computed arithmetically. Instead each TimeSlot is asked in
            // order whether it contains the hour and minute; the first match wins, -1 means none
            // matched, and seconds are ignored.
            if (CalendarInfo.IsLogicalDayDifferent)
            {
                int hour	= time.Hour;
                int minute	= time.Minute;

                for (int i = 0; i < this.TimeSlots.Count; i++)
                {
                    TimeSlot timeSlot = this.TimeSlots[i];

                    if (timeSlot.ContainsTime(hour, minute))
                        return i;
                }

                return -1;
            }

            // Otherwise slots start at midnight and have equal length. With a 30 minute interval,
            // 10:45 gives 645 / 30 = 21 by integer division. This path never returns -1.
            int interval = (int)this.timeSlotInterval;

            int total    = (int)time.TimeOfDay.TotalMinutes;

            return total / interval;
        }

        /// <summary>
        /// Shorthand that invalidates the day area without dirtying its child elements.
        /// </summary>
        internal void InvalidateDayArea(bool update)
        {
            this.InvalidateDayArea(update, false);
        }

        /// <summary>
        /// Does nothing while initializing or inside an update block. With grouping, the main
        /// element holds group elements that each contain their own day area, so every group's day
        /// area is invalidated. Without grouping, the day area is a direct child and the loop stops
        /// after it. dirtyElements makes the children rebuild before painting, and update paints at
        /// once through Update instead of waiting for the next paint cycle.
        /// </summary>
        internal void InvalidateDayArea(bool update, bool dirtyElements)
        {
            if (this.IsInitializing || this.IsUpdating)
                return;

            DayView.MainUIElement mainElement = (this.ControlUIElement.GetDescendant(typeof(DayView.MainUIElement)) as DayView.MainUIElement);

            if (null == mainElement)
                return;

            UIElementsCollection children = mainElement.ChildElements;

            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];

                if (child is DayView.GroupUIElement)
                {
                    DayView.DayAreaUIElement dayArea = child.GetDescendant(typeof(DayView.DayAreaUIElement)) as DayView.DayAreaUIElement;

                    if (null != dayArea)
                    {
                        if (dirtyElements)
                            dayArea.DirtyChildElements(false);

                        dayArea.Invalidate(false);
                    }
                }
                else if (child is DayView.DayAreaUIElement)
                {
                    if (dirtyElements)
                        child.DirtyChildElements(false);

                    child.Invalidate(false);
                    break;
                }
            }

            if (update)
                this.Update();
        }

        /// <summary>
        /// Shorthand that invalidates the heading area without dirtying its child elements.
        /// </summary>
        internal void InvalidateHeadingArea(bool update)
        {
            this.InvalidateHeadingArea(update, false);
        }
        
        /// <summary>
        /// Same walk as InvalidateDayArea but targeting heading areas: every group's heading area
        /// when grouped, or the single heading area that is a direct child of the main element.
        /// </summary>
        internal void InvalidateHeadingArea(bool update, bool dirtyElements)
        {
            if (this.IsInitializing || this.IsUpdating)
                return;

            DayView.MainUIElement mainElement = (this.ControlUIElement.GetDescendant(typeof(DayView.MainUIElement)) as DayView.MainUIElement);

            if (null == mainElement)
                return;

            UIElementsCollection children = mainElement.ChildElements;

            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];

                if (child is DayView.GroupUIElement)
                {
                    DayView.HeadingAreaUIElement headingArea = child.GetDescendant(typeof(DayView.HeadingAreaUIElement)) as DayView.HeadingAreaUIElement;

                    if (null != headingArea)
                    {
                        if (dirtyElements)
                            headingArea.DirtyChildElements(false);

                        headingArea.Invalidate(false);
                    }
                }
                else if (child is DayView.HeadingAreaUIElement)
                {
                    if (dirtyElements)
                        child.DirtyChildElements(false);

                    child.Invalidate(false);
                    break;
                }
            }

            if (update)
                this.Update();
        }

        /// <summary>
        /// Shorthand that invalidates the all-day event area without dirtying its child elements.
        /// </summary>
        internal void InvalidateAllDayEventArea(bool update)
        {
            this.InvalidateAllDayEventArea(update, false);
        }

        /// <summary>
        /// Same walk for all-day event areas. When grouped, every group's all-day area is handled.
        /// Without grouping, the all-day area is looked up inside the heading area child rather
        /// than among the main element's direct children, and the loop ends there whether or not
        /// one is found.
        /// </summary>
        internal void InvalidateAllDayEventArea(bool update, bool dirtyElements)
        {
            if (this.IsInitializing || this.IsUpdating)
                return;

            DayView.MainUIElement mainElement = (this.ControlUIElement.GetDescendant(typeof(DayView.MainUIElement)) as DayView.MainUIElement);

            if (null == mainElement)
                return;

            UIElementsCollection children = mainElement.ChildElements;

            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];

                if (child is DayView.GroupUIElement)
                {
                    DayView.AllDayEventAreaUIElement allDayEventArea =
                        child.GetDescendant(typeof(DayView.AllDayEventAreaUIElement)) as DayView.AllDayEventAreaUIElement;

                    if (null != allDayEventArea)
                    {
                        if (dirtyElements)
                            allDayEventArea.DirtyChildElements(false);

                        allDayEventArea.Invalidate(false);
                    }
                }
                else if (child is DayView.HeadingAreaUIElement)
                {
                    DayView.AllDayEventAreaUIElement allDayEventArea = child.GetDescendant(typeof(DayView.AllDayEventAreaUIElement)) as DayView.AllDayEventAreaUIElement;

					// If there isn't a all day event area in the heading area (day heading area), then we should
					// not go any further since we sure are that we will not find an all day event area outside
					// of the heading area.
					//
					if ( null == allDayEventArea )
						break;

                    if (dirtyElements)
                        allDayEventArea.DirtyChildElements(false);

                    allDayEventArea.Invalidate(false);
                    break;
                }
            }

            if (update)
                this.Update();
        }

        /// <summary>
        /// Overload that discards the first and last slot lengths and returns only the count.
        /// </summary>
        internal int GetTotalTimeSlots()
        {
            int minutesInFirstSlot = 0;
            int minutesInLastSlot = 0;

            return this.GetTotalTimeSlots(out minutesInFirstSlot, out minutesInLastSlot);
        }

        /// <summary>
        /// Counts the time slots in one logical day. The first and last slots may be partial when
        /// the logical day does not start on an interval boundary. The first slot runs from the
        /// start minute to the next boundary, whole intervals are counted across the duration, and
        /// minutes left over at both ends form the last slot.
        /// </summary>
        internal int GetTotalTimeSlots(out int minutesInFirstSlot, out int minutesInLastSlot)
        {
            UltraCalendarInfo calendarInfo = CalendarInfo;

            // Cache properties values to local variables
            int timeSlotInterval = (int)this.TimeSlotInterval;
            int logicalDayDurationTotalMinutes = ( int ) calendarInfo.LogicalDayDuration.TotalMinutes;
            DateTime dt = DateTime.Today;

            // Only the minute of the adjusted value is used below, so only the minute part of the
            // logical day offset affects slot alignment.
            calendarInfo.ApplyLogicalDayOffset(ref dt);

            int startMinute = dt.Minute;

            // With a 30 minute interval and a start minute of 15, the first slot holds 30 - 15 =
            // 15 minutes. With a start minute of 0, it holds the full 30.
            minutesInFirstSlot = timeSlotInterval - Math.Abs(startMinute % timeSlotInterval);

            int totalTimeSlots = logicalDayDurationTotalMinutes / timeSlotInterval;

            int remainderMinutes = logicalDayDurationTotalMinutes - (totalTimeSlots * timeSlotInterval);

            // The minutes trimmed from the first slot reappear at the end of the day. Worked
            // example: 1440 minutes with interval 30 and start minute 15 gives 48 whole slots and
            // a remainder of 0 + 15 = 15, so the last slot holds 15 minutes and the result is 49.
            // With start minute 0, the remainder is 0 and the result is 48.
            remainderMinutes += (timeSlotInterval - minutesInFirstSlot);

            // A leftover that reaches a whole interval becomes one more full slot. For example,
            // 1460 minutes with interval 30 and start minute 15 gives a remainder of 20 + 15 = 35,
            // so one slot is added and 5 minutes remain, for 50 slots in all.
            if ( remainderMinutes >= timeSlotInterval )
            {
                remainderMinutes = remainderMinutes - timeSlotInterval;

                totalTimeSlots++;
            }

            // A zero remainder means the day ends on a boundary, so the last slot is reported as
            // full length and no extra slot is counted.
            minutesInLastSlot = (remainderMinutes > 0 ? remainderMinutes : timeSlotInterval);

            return totalTimeSlots + (remainderMinutes > 0 ? 1 : 0);
        }

        /// <summary>
        /// Marks the time slot layout stale. The scrollbar metrics and the TimeSlotHeight metric
        /// are always dirtied, and the selected time slot range is always cleared, even when the
        /// collection itself is kept.
        /// </summary>
        private void DirtyTimeSlots(bool recreateTimeSlotsCollection)
        {
            if (null != this.timeSlots)
            {
                if (recreateTimeSlotsCollection)
                {
                    // The change handler is detached before the collection is dropped, so the
                    // discarded collection no longer raises notifications into this control. The
                    // additional time zone slots are dropped along with it, and both are rebuilt
                    // by whatever next reads them.
                    this.timeSlots.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.timeSlots = null;

                    this.timeSlotsAdditionalTimeZone = null;
                }
            }

            this.ResetTimeSlotScrollbarMetrics();
            
            this.Metrics.Dirty(DayViewMetric.TimeSlotHeight);

            this.selectedTimeSlotRange = null;
        }

        /// <summary>
        /// Only sets a flag; the metrics are recalculated later by the code that reads it.
        /// </summary>
        internal void ResetTimeSlotScrollbarMetrics()
        {
            this.timeSlotScrollbarMetricsDirty = true;
        }

        /// <summary>
        /// Overload in which the update flag follows repaint.
        /// </summary>
        internal void ClearSelections(bool repaint, bool clearTimeSlotSelections, bool clearVisibleDaySelections, 
            bool clearAppointmentSelections, bool clearHolidaySelections)
        {
            this.ClearSelections(repaint, clearTimeSlotSelections, clearVisibleDaySelections, clearAppointmentSelections, clearHolidaySelections, repaint);
        }

        /// <summary>
        /// Clears each requested selection kind that is not already empty. Areas are invalidated
        /// only when repaint is true, and changed is set only in that case. As a result, Update
        /// runs only when something was invalidated, update is true and no update block is active.
        /// </summary>
        internal void ClearSelections(bool repaint, bool clearTimeSlotSelections, bool clearVisibleDaySelections, 
            bool clearAppointmentSelections, bool clearHolidaySelections, bool update)
        {
            bool changed = false;

            // clear visible days
            if (clearVisibleDaySelections && this.SelectedVisibleDays.Count > 0)
            {
                SelectedVisibleDays.Clear();

                if (repaint)
                {
                    this.InvalidateHeadingArea(false);
                    changed = true;
                }
            }

            // clear selected appointments
            if (clearAppointmentSelections)
            {
                // Any in-place appointment edit is ended before the appointment selection is
                // cleared. This happens even when no appointment is selected.
                this.InPlaceApptEditManager.EndCurrentEdit( true, true );

                if (CalendarInfo.SelectedAppointments.Count > 0)
                {
                    CalendarInfo.SelectedAppointments.Clear();

                    if (repaint)
                    {
                        this.InvalidateDayArea(false);
                        changed = true;
                    }
                }
            }

            // Time slot and holiday selections cause the day area, not the heading, to be
            // invalidated when cleared.
            if (clearTimeSlotSelections && null != this.selectedTimeSlotRange)
            {
                this.selectedTimeSlotRange = null;

                if (repaint)
                {
                    this.InvalidateDayArea(false);
                    changed = true;
                }
            }

            // clear selected holidays
            if (clearHolidaySelections && CalendarInfo.SelectedHolidays.Count > 0)
            {
                CalendarInfo.SelectedHolidays.Clear();

                if (repaint)
                {
                    this.InvalidateDayArea(false);
                    changed = true;
                }
            }

            if (changed && false == this.IsUpdating && update)
                this.Update();
        }

        /// <summary>
        /// Returns the day element nearest (firstly vertically and then horizontally) from the given point in the ControlUIElement.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private DayView.DayUIElement DayNearestPoint(Point point)
        {
            // Picks the day area through DayAreaNearestPoint, then scans its children comparing
            // only X. A point left of the first child or right of the last child snaps to that
            // edge day; otherwise the day whose span contains X wins. If none matches, the last
            // DayUIElement seen is returned, so a result exists whenever the area holds any day.
            DayView.DayAreaUIElement dayArea = this.DayAreaNearestPoint(point);

            if (null != dayArea)
            {
                DayView.DayUIElement dayElement;
                DayView.DayUIElement lastDayElement = null;

                int count = dayArea.ChildElements.Count;

                for (int i = 0; i < count; i++)
                {
                    dayElement = dayArea.ChildElements[i] as DayView.DayUIElement;

                    if (null != dayElement)
                    {
                        lastDayElement = dayElement;

                        // The edge checks test child positions, so they apply only when the first
                        // or last child is itself a day element.
                        if (i == 0)
                        {
                            if (point.X < dayElement.Rect.Left)
                            {
                                // Debug output is written only when the debugging flag is set.
                                if (debugging) Debug.WriteLine("*DayElement*: " + dayElement.GetContext() + " (Point is to the left)");

                                return dayElement;
                            }
                        }
                        
                        if (i == count - 1)
                        {
                            if (point.X >= dayElement.Rect.Right)
                            {
                                if (debugging) Debug.WriteLine("*DayElement*: " + dayElement.GetContext() + " (Point is to the right)");

                                return dayElement;
                            }
                        }

                        if (dayElement.IsXCoordinateInElement(point.X))
                        {
                            if (debugging) Debug.WriteLine("*DayElement*: " + dayElement.GetContext() + " (Point is inside)");

                            return dayElement;
                        }
                    }
                }

                if (null != lastDayElement)
                {
                    if (debugging) Debug.WriteLine("*DayElement*: " + lastDayElement.GetContext() + " (last Day Element)");

                    return lastDayElement;
                }
            }

            if (debugging) Debug.WriteLine("*DayElement*: null");

            return null;
        }

        /// <summary>
        /// Without grouping, returns the day area that is a direct child of the main element. With
        /// grouping, walks the groups in child order and stops at the first whose right edge is not
        /// left of X, so a point beyond every group yields the last group's day area. For example,
        /// with groups spanning X 0 to 199 and 200 to 399 and X = 450, both are passed and the
        /// second group's area is returned. Returns null without a main element.
        /// </summary>
        private DayView.DayAreaUIElement DayAreaNearestPoint(Point point)
        {
            DayView.MainUIElement mainElement = (this.ControlUIElement.GetDescendant(typeof(DayView.MainUIElement)) as DayView.MainUIElement);

            if (null == mainElement)
                return null;

            DayView.DayAreaUIElement dayArea = null;

            UIElementsCollection children = mainElement.ChildElements;

            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];

                if (child is DayView.GroupUIElement)
                {
                    dayArea = child.GetDescendant(typeof(DayView.DayAreaUIElement)) as DayView.DayAreaUIElement;

                    if (child.Rect.Right < point.X)
                        continue;

                    break;
                }
                else if (child is DayView.DayAreaUIElement)
                {
                    dayArea = child as DayView.DayAreaUIElement;
                    break;
                }
            }

            return dayArea;
        }

        /// <summary>
        /// Invalidates all cached height information. The in-place edit is committed first, then
        /// the day area height metric, the all-day event manager and both scrollbar metric sets are
        /// dirtied, and finally the whole element tree is dirtied recursively. Unlike
        /// DirtyColumnGroupScrollbar, this happens even during initialization or updates.
        /// </summary>
        private void DirtyCachedHeights()
        {
            // Commit the edit if we are dirtying the metrics.
            //
            this.InPlaceApptEditManager.EndCurrentEdit( true, true );

            this.Metrics.Dirty(DayViewMetric.UseDesiredHeightForDayArea);
            this.AllDayEventManager.Dirty();

            this.ResetTimeSlotScrollbarMetrics();
            this.ResetColumnGroupScrollbarMetrics();

            
            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements(true);
        }

        /// <summary>
        /// Resets the column group scrollbar metrics at any time, but dirties child elements only
        /// outside initialization and update blocks.
        /// </summary>
        private void DirtyColumnGroupScrollbar()
        {
            this.ResetColumnGroupScrollbarMetrics();

            if (false == this.IsInitializing && false == this.IsUpdating)
                this.ControlUIElement.DirtyChildElements();
        }

        /// <summary>
        /// Routes each drag move by hit-testing the mouse point. If the element under it has an
        /// AllDayEventAreaUIElement ancestor, the all-day branch runs; every other point, including
        /// one over no element, goes to time slot dragging. The appointment tooltip is hidden first
        /// on every move.
        /// </summary>
        private void DragAppointments(MouseMessageInfo msginfo)
        {
            this.HideAppointmentToolTip();

            bool draggingIntoAllDayEventArea = false;

            UIElement pointedElement = this.ControlUIElement.ElementFromPoint( new Point( msginfo.X, msginfo.Y ) );

            if ( null != pointedElement 
                && null != pointedElement.GetAncestor( typeof(DayView.AllDayEventAreaUIElement) ) )
            {
                draggingIntoAllDayEventArea = true;
            }


            if ( draggingIntoAllDayEventArea )
            {
                this.DragAppointmentsIntoAllDayEventArea( msginfo );
            }
            else
            {
                this.DragAppointmentsToTimeSlot( msginfo );
            }                
        }

        /// <summary>
        /// Moves the selected appointments onto the day nearest the mouse within the all-day event
        /// area. Nothing happens if no day is found, or if the grouping style is not Day and the
        /// day's owner is locked.
        /// </summary>
        private void DragAppointmentsIntoAllDayEventArea(MouseMessageInfo msginfo)
        {
            DayView.DayUIElement dayElement = this.DayNearestPoint(new Point(msginfo.X, msginfo.Y));

            if (null == dayElement)
                return;

            if (this.groupingStyle != DayViewGroupingStyle.Day && null != dayElement.Owner && dayElement.Owner.Locked)
                return;

            // Cleared on every pass through this branch, whichever case below applies.
            appointmentDragData.ReceivedInitialTimeSlotDrag = false;

            Appointment       appointment			= null;

            // When the day under the mouse matches the last day recorded by this branch, dates are
            // left untouched and only ownership can change. LastAllDayEventAreaDragDate is set at
            // the end of the other branch, so repeated moves over one day do not re-apply the date
            // shift.
            if ( this.appointmentDragData.LastAllDayEventAreaDragDate.Date == dayElement.Date )
            {
                if(debugging) Debug.WriteLine("Ignore, as this appt moved within 1 day.");

                // Only allow moving of the ownership if we are in a multi-owner grouping style.
                if (this.groupingStyle != DayViewGroupingStyle.Day)
                {
					// Fire the BeforeAppointmentsMoved so the user can cancel this operation.
					//
					CancelableAppointmentsEventArgs cancelArgs1 = new CancelableAppointmentsEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
					this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, cancelArgs1 );

                    // The event handler may have nulled out the appointmentDragData, so check for that first
                    if (this.appointmentDragData == null)
                        return;

					// The move goes ahead only if no handler set Cancel and
					// FireAppointmentsDraggingHelper returns true. The owner passed to it is the
					// owner under the mouse in multi-owner styles, and the drag's origin owner in
					// Day grouping.
					bool cancelThisDrag = cancelArgs1.Cancel;

					// Fire a virtual event that will allow the user to verify that this drop is allowable.
					//
					if (!cancelThisDrag)
					{
						DateTime newStartDateTime = dayElement.Date.Date;

						cancelThisDrag = !this.FireAppointmentsDraggingHelper( newStartDateTime,
							this.groupingStyle != DayViewGroupingStyle.Day ?
							this.OwnerFromPoint(new Point(msginfo.X, msginfo.Y)) :
							this.appointmentDragData.OriginOwner, true);
					}

					// If we are no longer dragging an appointment then we should
					// NOT re-assign that appointment to the current point's owner.
					//
					if ( !cancelThisDrag && this.IsStateActive(UltraDayViewState.DraggingAppointments) )
					{
						// Only unlocked appointments whose owner differs are reassigned to the
						// day's owner; locked ones keep their owner.
						Object[] selectedAppointments = this.CalendarInfo.SelectedAppointments.All;

						foreach (Object item in selectedAppointments)
						{
						    appointment = item as Appointment;

							if ( false == appointment.LockedResolved && dayElement.Owner != appointment.Owner )
								appointment.Owner = dayElement.Owner;
						}

						// Fire an AfterAppointmentsMoved event to indicate that we have moved the appointment.
						//
						AfterAppointmentsMovedEventArgs afterArgs1 = new AfterAppointmentsMovedEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
						this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, afterArgs1 );
					}
				}
            }
            else
            {
				// Fire the BeforeAppointmentsMoved so the user can cancel this operation
				// before any changes are applied.
				//
				CancelableAppointmentsEventArgs cancelArgsA = new CancelableAppointmentsEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray);
				this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, cancelArgsA );

                // The event handler may have nulled out the appointmentDragData, so check for that first
                if (this.appointmentDragData == null)
                    return;

				// The same two cancellation checks guard the date change in this branch.
				bool cancelThisDragA = cancelArgsA.Cancel;

				// Fire a virtual event that will allow the user to verify that this drop is allowable.
				//
				if (!cancelThisDragA)
				{
					DateTime newStartDateTime = dayElement.Date.Date;
					
					cancelThisDragA = !this.FireAppointmentsDraggingHelper( newStartDateTime,
						this.groupingStyle != DayViewGroupingStyle.Day ?
						this.OwnerFromPoint(new Point(msginfo.X, msginfo.Y)) :
						this.appointmentDragData.OriginOwner, true);
				}

				if ( !cancelThisDragA && this.IsStateActive(UltraDayViewState.DraggingAppointments) )
				{
					if(debugging) Debug.WriteLine("Need to move them around.");

					DateTime draggingToDate		= dayElement.Date;

					// If we are dragging to the original drop location, restore the original
					// dates and owners of the appointments.
					AppointmentInfo appointmentInfo;

					// The drop counts as a return to the origin only when the day equals the
					// origin start, the owner equals the origin owner, and the latest time of that
					// day, as given by ForceLatestTimeOfDay, equals the origin end.
					bool dragToOrigin = draggingToDate == this.appointmentDragData.OriginStartDateTime
						&& dayElement.Owner == this.appointmentDragData.OriginOwner
						&& UltraCalendarInfo.ForceLatestTimeOfDay(draggingToDate) == this.appointmentDragData.OriginEndDateTime;

					// On a return to the origin, every unlocked selected appointment gets back its
					// recorded start, end, all-day flag and owner, and is marked DatesAdjusted.
					if ( dragToOrigin )
					{
						// Reset relavant properties for all selected appointments here...
						foreach (Object obj in this.CalendarInfo.SelectedAppointments.All)
						{
							appointment = obj as Appointment;
							if (false == appointment.LockedResolved)
							{
								appointmentInfo = this.appointmentDragData.GetAppointmentInfo(appointment);

								appointment.StartDateTime	= appointmentInfo.OriginalStartDateTime;
								appointment.EndDateTime		= appointmentInfo.OriginalEndDateTime;
								appointment.AllDayEvent		= appointmentInfo.OriginalAllDayEvent;
								appointment.Owner			= appointmentInfo.OriginalOwner;
								appointmentInfo.DatesAdjusted = true;
							}
						}
					}
					else
					{
						// Now apply the change on all the selected appointments
						foreach( Object obj in this.CalendarInfo.SelectedAppointments.All )
						{
						    appointment = obj as Appointment;
							if(debugging) Debug.WriteLine("appt: " + appointment.DataKey + " owner: " + appointment.Owner.Key);

							if (false == appointment.LockedResolved)
							{
								appointmentInfo = this.appointmentDragData.GetAppointmentInfo(appointment);

								// Only allow moving of the ownership if we are in a multi-owner grouping style.
								if (this.groupingStyle != DayViewGroupingStyle.Day)
								{
									appointment.Owner = dayElement.Owner;
								}

								// Determine the date and positioning we should assign to the appointment
								//
								if (DisplayAppointmentInAllDayEventArea(appointment))
								{
                                    // Appointments shown in the all-day area keep their day
                                    // spacing relative to the dragged one. Their day difference
                                    // from the origin start is subtracted from the target day, and
                                    // the start is shifted by a whole number of days. Example: an
                                    // origin start on day 10 and this appointment on day 8 give a
                                    // two day difference, so dropping on day 15 moves its date to
                                    // day 13.
                                    DateTime originalStartDate = this.appointmentDragData.OriginStartDateTime.Date;
                                    TimeSpan originalDateDifference = originalStartDate.Subtract(appointmentInfo.OriginalStartDateTime.Date);
                                    DateTime adjustedStartDate = dayElement.Date.Subtract(originalDateDifference);
                                    TimeSpan newStartDateTime = adjustedStartDate.Subtract(appointment.StartDateTime.Date);
                                    appointment.OffsetStartTime(newStartDateTime);
								}
								else
								{
								    // Other appointments are placed by day. One that originally
								    // showed in the all-day area regains its original all-day flag
								    // and its original time of day, at its recorded offset from
								    // the primary appointment. Any other becomes an all-day event
								    // starting at the target day minus its day offset from the
								    // origin start.
								    DateTime startDateTime;
								    if (appointmentInfo.OriginalDisplayInAllDayEventArea)
								    {
								        appointment.AllDayEvent = appointmentInfo.OriginalAllDayEvent;
								        DateTime adjustedStartDate = dayElement.Date.Subtract(appointmentInfo.OriginalOffsetFromPrimaryAppointment);
								        startDateTime = adjustedStartDate.Add( appointmentInfo.OriginalStartDateTime.TimeOfDay );
								    }
								    else
								    {
								        appointment.AllDayEvent = true;
								        TimeSpan totalOffset = this.appointmentDragData.OriginStartDateTime.Date.Subtract( appointmentInfo.OriginalStartDateTime.Date );
								        startDateTime = dayElement.Date.Subtract( totalOffset );
								    }
								    appointment.StartDateTime = startDateTime;
								    // The end time should be moved forward by the same number of days that the start time
								    // is moved since we are moving the appointment from the time slots area above to the 
								    // all day event area and vice-versa.
								    // 
								    TimeSpan span = appointmentInfo.OriginalEndDateTime - appointmentInfo.OriginalStartDateTime;
								    appointment.EndDateTime = appointment.StartDateTime.Add(span);
								    
									// This will make sure that we dont extend the appointment out 
									// of the logical day end time.

									if (CalendarInfo.IsLogicalDayDifferent)
										appointment.MoveIntoToLogicalDay();

									appointmentInfo.DatesAdjusted = true;
								}
							}
						}
					}

					// Dirty them all to be safe.  This will get everything that moved around during the last operation.
					//
					this.ControlUIElement.DirtyChildElements(false);
					this.ControlUIElement.Invalidate( true ); 

					// Fire an AfterAppointmentsMoved event to indicate that we have moved the appointment.
					//
					AfterAppointmentsMovedEventArgs afterArgs2 = new AfterAppointmentsMovedEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
					this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, afterArgs2 );

                    // Event handlers may have ended the drag, so the state is checked again before
                    // the day is recorded.
                    if (this.IsStateActive(UltraDayViewState.DraggingAppointments))
                    {
                        // Recording this day sends further moves over the same day to the
                        // ownership-only branch above.
                        this.appointmentDragData.LastAllDayEventAreaDragDate = dayElement.Date;

                        // If the last time slot belongs to a different day, switch to the
                        // time slot with the same index in the current day.
                        //
                        if (this.appointmentDragData.LastTimeSlot != null)
                        {
                            // If the last hovered time slot lies in a different day, it is
                            // replaced by the slot with the same TimeSlotIndex in the new day, so
                            // a later drag back into the time slots continues from the current
                            // day. If no slot matches, the old one is kept.
                            DayView.DayUIElement lastattachedOwner = this.appointmentDragData.LastTimeSlot.GetAncestor(typeof(DayView.DayUIElement)) as DayView.DayUIElement;
                            if (lastattachedOwner != null &&
                             lastattachedOwner.Date != dayElement.Date)
                            {
                                // Get the children on the day UI element, instead of the lastTimeSlot element
                                foreach (object child in dayElement.ChildElements)
                                {
                                    DayView.TimeSlotUIElement timeSlot = child as DayView.TimeSlotUIElement;

                                    if (timeSlot != null && timeSlot.TimeSlotIndex == this.appointmentDragData.LastTimeSlot.TimeSlotIndex)
                                    {
                                        this.appointmentDragData.LastTimeSlot = timeSlot;
                                        break;
                                    }
                                }
                            }

                        }
                    }
				}
			}
        }
    }

    #endregion // UltraDayView
}
