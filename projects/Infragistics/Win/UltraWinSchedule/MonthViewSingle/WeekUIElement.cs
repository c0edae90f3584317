/*
 * Lays out one week row of a month view: it builds a day cell for each visible day header, then
 * stacks multi-day appointments and holidays as bars across those cells, shrinking each cell's
 * free activity area as rows are used and adding "more activity" indicators where an activity does
 * not fit. PositionChildElements drives the layout. It keeps the previous children as a pool for
 * reuse, rebuilds the day cells through AddDayUIElements, and gets a sorted activity list from
 * GetActivitiesArrayList, which caches it in cachedActivities. It then runs a sweep loop for the
 * weekdays and a separate pass for compressed Saturday/Sunday cells. The week and cachedActivities
 * fields are shared state; InitElement drops them when the first visible day changes, and Week
 * resolves the week again on demand. A nested accessible object exposes the row's screen bounds,
 * including the week number element, along with hit testing and selection.
 */
#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Drawing;

using Infragistics.Win.UltraWinSchedule.DayView;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region WeekUIElement

    /// <summary>
    /// Represents a row in the month of an UltraMonthViewSingle that contains
    /// either 7 or 5 UIElements, one for each day in the week.  
    /// </summary>
    public class WeekUIElement : UIElement
    {
        #region Memebers

        /// <summary>
        /// Anchor date of the row: InitElement compares against it to decide whether caches are
        /// dropped, Week looks the week up from it, and AddDayUIElements starts its date walk from
        /// it.
        /// </summary>
        private DateTime            firstVisibleDayInWeek;
        /// <summary>
        /// Filled lazily by the Week property from CalendarInfo.GetWeek; a null value means the
        /// next read of Week looks it up again.
        /// </summary>
        private Week                week;

        //cache for activities
        private ActivitiesArrayList cachedActivities;

        /// <summary>
        /// Created on the first read of AccessibilityInstance and returned unchanged on every later
        /// read.
        /// </summary>
        private System.Windows.Forms.AccessibleObject accessibleObject;

        /// <summary>
        /// Holds -1 only until the constructor's call to InitElement stores the real position.
        /// </summary>
        private int                 visiblePosition = -1;

        #endregion End Members

        #region Constructor

        /// <summary>
        /// Creates a new instance of the WeekUIElement class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="visiblePosition">The visible position of the week.</param>
        /// <param name="firstVisibleDayInWeek">The first visible day in the week.</param>
        public WeekUIElement(UIElement parent, int visiblePosition, DateTime firstVisibleDayInWeek) : base ( parent )
		{
            // Construction goes through the same InitElement path as later re-initialization; week
            // is still null here, so no cache is dropped.
            this.InitElement( visiblePosition , firstVisibleDayInWeek);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Re-targets the element to a position and first day. When the day changes and a Week was
        /// already resolved, both the Week and the cached activity list are discarded so they are
        /// rebuilt for the new dates; the same day keeps both.
        /// </summary>
        internal void InitElement(int visiblePosition, DateTime firstVisibleDayInWeek)
		{
            // The comparison has to happen before the field is overwritten a few lines below.
            bool isWeekTheSame = this.firstVisibleDayInWeek == firstVisibleDayInWeek;

            if (this.week != null && !isWeekTheSame)
            {
                this.week = null;
                this.cachedActivities = null;
            }

            // Both fields are stored before PrimaryContext is assigned, so the Week lookup below
            // uses the new first day.
            this.visiblePosition = visiblePosition;
            this.firstVisibleDayInWeek = firstVisibleDayInWeek;

            // Reading Week here forces the lazy lookup, so the week field is normally populated
            // once InitElement returns; the week then serves as this element's primary context.
            this.PrimaryContext = 
                this.Week;
        }

        #region AddMoreActivityUIElement

        /// <summary>
        /// Adds an indicator at the lower right of the given day cell unless
        /// HasMoreActivityUIElement already finds one with the same date, and marks the cell as
        /// showing it. The indicator is a child of the week row, not of the day cell.
        /// </summary>
        internal void AddMoreActivityUIElement(DayUIElement dayUIElement)
        {
            if (this.HasMoreActivityUIElement(dayUIElement) == false)
            {
                UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
                // The view style picks the indicator class, its size and its corner padding
                // together, so all three stay consistent.
                bool isOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;
                
                UIElement element = null;
                if (isOffice2007)
                    element = new Office2007MoreActivityIndicatorUIElement(this, dayUIElement.Date); 
                else
                    element = new MoreActivityIndicatorUIElement(this, dayUIElement.Date);

                // The non-Office2007 style uses the image size and, below, no padding at all, so
                // that indicator sits flush in the corner.
                Size size = isOffice2007 ? Office2007MoreItemsIndicatorUIElement.elementSize : MoreActivityIndicator.imageSize;

                // Position MoreItemsIndicatorUIElement so it is on the lower right corner.
                Rectangle dayElementRect = dayUIElement.RectInsideBorders;
                Rectangle imageRect = dayElementRect;
                imageRect.Size = size;
                Size defaultPadding = isOffice2007 ? Office2007MoreItemsIndicatorUIElement.defaultPadding : Size.Empty;
                // Example: inner day rect with Right 200 and Bottom 100, size 16x16, padding 2x2
                // gives X = 200 - 18 = 182 and Y = 100 - 18 = 82.
                imageRect.X = dayElementRect.Right - (size.Width + defaultPadding.Width);
                imageRect.Y = dayElementRect.Bottom - (size.Height + defaultPadding.Height);
                // The rectangle is set before the element joins ChildElements, so it is positioned
                // when the collection first holds it.
                element.Rect = imageRect;
                this.ChildElements.Add(element);
                // Setting the cell's flag ties the indicator to the cell;
                // RemoveMoreActivityUIElement clears the same flag when it takes the indicator
                // away.
                dayUIElement.MoreActivityIndicatorVisible = true;
            }
        }

        #endregion AddMoreActivityUIElement

        #region RemoveMoreActivityUIElement

        /// <summary>
        /// Removes the first MoreActivityIndicatorUIElement whose calendar date equals the cell's
        /// date and clears the cell's flag. It returns right after that match, so at most one
        /// indicator is removed per call.
        /// </summary>
        private void RemoveMoreActivityUIElement(DayUIElement dayUIElement)
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                if (this.ChildElements[i] is MoreActivityIndicatorUIElement)
                {
                    MoreActivityIndicatorUIElement indicatorElement = (MoreActivityIndicatorUIElement)this.ChildElements[i];

                    // RemoveTime strips the time of day on both sides, so an indicator dated 10:00
                    // still matches a cell dated midnight of the same day.
                    if (control.RemoveTime(dayUIElement.Date) == control.RemoveTime(indicatorElement.Date))
                    {
                        this.ChildElements.RemoveAt(i);
                        dayUIElement.MoreActivityIndicatorVisible = false;
                        return;
                    }
                }
            }
        }

        #endregion RemoveMoreActivityUIElement

        #region HasMoreActivityUIElement

        /// <summary>
        /// Linear scan of the row's children; returns true at the first
        /// MoreActivityIndicatorUIElement whose calendar date matches the cell, false when none
        /// match or the row has no children.
        /// </summary>
        private bool HasMoreActivityUIElement(DayUIElement dayUI)
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                if (this.ChildElements[i] is MoreActivityIndicatorUIElement)
                {
                    MoreActivityIndicatorUIElement indicatorElement = (MoreActivityIndicatorUIElement)this.ChildElements[i];

                    if (control.RemoveTime(indicatorElement.Date) == control.RemoveTime(dayUI.Date))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion HasMoreActivityUIElement

        #region ShowMoreActivityIndicatorForDayUIElements

        /// <summary>
        /// Reduces the appointment to whole days and delegates; both end days are included, so an
        /// appointment from 3 March 22:00 to 5 March 00:00 marks 3, 4 and 5 March.
        /// </summary>
        private void ShowMoreActivityIndicatorForDayUIElements(Appointment appointment)
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            DateTime startDate = control.RemoveTime(appointment.StartDateTime);
            DateTime endDate = control.RemoveTime(appointment.EndDateTime);

            this.ShowMoreActivityIndicatorForDayUIElements(startDate, endDate);
        }

        /// <summary>
        /// Same reduction for a holiday: its start and end dates, without time, form an inclusive
        /// day range.
        /// </summary>
        private void ShowMoreActivityIndicatorForDayUIElements(Holiday holiday)
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            DateTime startDate = control.RemoveTime(holiday.StartDate);
            DateTime endDate = control.RemoveTime(holiday.EndDate);

            this.ShowMoreActivityIndicatorForDayUIElements(startDate, endDate);
        }

        /// <summary>
        /// Marks every day cell whose date falls in the inclusive range and gives it an indicator;
        /// nothing happens when the control hides indicators.
        /// </summary>
        private void ShowMoreActivityIndicatorForDayUIElements(DateTime startDate, DateTime endDate)
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            if (control.HideMoreActivityIndicator)
                return;


            // AddMoreActivityUIElement appends to the same collection being iterated; the count is
            // re-read on each pass, and the appended indicators are not DayUIElements, so they are
            // skipped.
            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                if (this.ChildElements[i] is DayUIElement)
                {
                    DayUIElement dayUIElement = (DayUIElement)this.ChildElements[i];

                    if (control.RemoveTime(dayUIElement.Date) >= startDate &&
                        control.RemoveTime(dayUIElement.Date) <= endDate)
                    {
                        // The flag is set even when the cell already has an indicator, in which
                        // case AddMoreActivityUIElement adds nothing.
                        dayUIElement.MoreActivityIndicatorVisible = true;
                        this.AddMoreActivityUIElement(dayUIElement);
                    }
                }
            }
        }

        #endregion ShowMoreActivityIndicatorForDayUIElements

        #region GetEarliestVisibleMultidayActivityInThisWeek

        /// <summary>
        /// Walks the day cells in child order, skipping days with no visible activity, and stops at
        /// the first day covered by a multi-day holiday or a multi-day appointment. Both minimum
        /// dates start at 31 December 9999 as a sentinel. If only an appointment is found, its date
        /// is below the sentinel and it is returned. If both are found on the same day, the dates
        /// are equal, `&lt;` is false and the holiday is returned. The method returns null when no
        /// day matches.
        /// </summary>
        private object GetEarliestVisibleMultidayActivityInThisWeek()
        {
            DateTime minApptDate        = new DateTime(9999, 12, 31);
            DateTime minHolidayDate     = new DateTime(9999, 12, 31);
            Appointment earliestAppt    = null;
            Holiday earliestHoliday     = null;

            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            foreach (UIElement element in this.ChildElements)
            {
                if (element is DayUIElement == false)
                    continue;

                DayUIElement dayElement = (DayUIElement)element;

                if (control.CalendarInfo.DoesDateRangeHaveVisibleActivity(dayElement.Date) == false)
                    continue;

                // First, look for multiday holidays that include this day.
                foreach (Holiday holiday in control.CalendarInfo.Holidays)
                {
                    // Holidays shorter than two days are never candidates here.
                    if ( holiday.NumberOfDays < 2 )
                        continue;

                    if ( control.RemoveTime( dayElement.Date ) >= control.RemoveTime( holiday.StartDate ) &&
                         control.RemoveTime( dayElement.Date ) <= control.RemoveTime( holiday.EndDate ) )
                    {
                        minHolidayDate = dayElement.Date;
                        earliestHoliday = holiday;
                        // Only the first matching holiday in collection order is taken for a day.
                        break;
                    }
                }

                // Now, look for appointments. This information is cached in the Week related to this WeekUIElement, so we can do it quickly all at once.
                AppointmentsSubsetCollection appointments = this.Week.Appointments;
                for (int j = 0; j < appointments.Count; j++)
                {
                    Appointment appt = appointments[j];
                    // Single-day appointments are skipped the same way single-day holidays are.
                    if (appt.IsMultiDay == false)
                        continue;

                    if (control.RemoveTime(dayElement.Date) >= control.RemoveTime(appt.StartDateTime) &&
                        control.RemoveTime(dayElement.Date) <= control.RemoveTime(appt.EndDateTime))
                    {
                        minApptDate = dayElement.Date;
                        earliestAppt = appt;
                        break;
                    }
                }

                // Because it returns on the first day with any match, later days in the row are
                // never examined.
                if (earliestAppt != null || earliestHoliday != null)
                {
                    //Compare to see which one has to be copied.
                    return minApptDate < minHolidayDate ? (object)earliestAppt : (object)earliestHoliday;
                }

            }

            return null;
        }

        #endregion GetEarliestVisibleMultidayActivityInThisWeek

        #region CanMergeAdjacentBorders

        /// <summary>
        /// True only for the Dashed, Dotted and Solid day border styles; every other resolved style
        /// returns false.
        /// </summary>
        internal bool CanMergeAdjacentBorders()
		{
            UltraMonthViewSingle control = (UltraMonthViewSingle) this.Control;

            UIElementBorderStyle borderStyle = control.BorderStyleDayResolved;

            if (borderStyle == UIElementBorderStyle.Dashed || 
                borderStyle == UIElementBorderStyle.Dotted || 
                borderStyle == UIElementBorderStyle.Solid)
            {
                return true;
            }

            return false;
        }

        #endregion CanMergeAdjacentBorders	

        #region InitAppearance

        /// <summary>
        /// Appearance comes entirely from the control's CalendarLook, keyed by the control role,
        /// this week's number and its year number; reading Week may trigger its lazy lookup.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            control.CalendarLook.ResolveWeekAppearance( control.ScheduleControlRole, this.Week.WeekNumber, this.Week.Year.YearNumber, ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region GetActivitiesArrayList

        /// <summary>
        /// Returns the row's sorted activity list, reusing cachedActivities when CanReuse accepts
        /// it for the current calendar info, day cells and owner. Otherwise it builds a new list.
        /// Appointments are queried over logical-day-widened bounds, while holidays and notes use
        /// the dates as passed. The list records the collection versions, logical day settings, day
        /// cells and owner it was built from, and it holds only the kinds enabled in
        /// ActivityDisplayStyle.
        /// </summary>
        private ActivitiesArrayList GetActivitiesArrayList(UltraMonthViewSingle control, DateTime startDate, DateTime endDate, DayUIElement[] dayElements)
        {
            UltraCalendarInfo info = control.CalendarInfo;

            if (this.cachedActivities != null)
            {
                if (this.cachedActivities.CanReuse(info, dayElements, this.Owner) == false)
                    this.cachedActivities = null;
            }

            if (this.cachedActivities == null)
            {
                DateTime inclusiveFirstDate = startDate;
                DateTime exclusiveLastDate = endDate;

                DateTime throwaway = inclusiveFirstDate;

                // GetLogicalDayExtent returns the start and end of the logical day containing a
                // date. The first call keeps only the start of the first day and the second keeps
                // only the end of the last day; throwaway receives the unused half each time.
                info.GetLogicalDayExtent(inclusiveFirstDate, out inclusiveFirstDate, out throwaway);
                info.GetLogicalDayExtent(exclusiveLastDate, out throwaway, out exclusiveLastDate);

                // Cache more info
                AppointmentsSubsetCollection appointmentsInRange = null;
                HolidaysSubsetCollection holidaysInRange = null;
                NotesSubsetCollection notesInRange = null;

                Owner scheduleOwner = this.Owner;

                appointmentsInRange = info.GetAppointmentsInRange(inclusiveFirstDate, exclusiveLastDate, scheduleOwner);

                // Holidays and notes are queried with the raw start and end, not the logical-day
                // extent used for appointments.
                holidaysInRange = info.GetHolidaysInRange(startDate, endDate);

                notesInRange = info.GetNotesInRange(startDate, endDate, scheduleOwner);

                // The capacity counts all three kinds even if the display style excludes some, so
                // it is an upper bound on the list size.
                int arrayListCapacity = appointmentsInRange.Count + holidaysInRange.Count + notesInRange.Count;

                // The new list replaces any rejected one; every later call compares against the
                // values recorded on it below.
                this.cachedActivities = new ActivitiesArrayList(arrayListCapacity, info, startDate, endDate);
                this.cachedActivities.DayUIElements = dayElements;

                // Create and initialize the cached info
                this.cachedActivities.SetActivityVersionNumbers( info.Appointments.Version, info.Notes.Version, info.Holidays.Version );
                this.cachedActivities.SetLogicalDayInfo( info.LogicalDayDuration, info.LogicalDayOffset );
                this.cachedActivities.Owner = scheduleOwner;

                ActivityDisplayStyleEnum activityDisplayStyle = control.ActivityDisplayStyle;

                // Use the cached collections instead of getting them again
                if ((activityDisplayStyle & ActivityDisplayStyleEnum.Appointments) == ActivityDisplayStyleEnum.Appointments)
                    this.cachedActivities.AddAppointments(appointmentsInRange);

                if ((activityDisplayStyle & ActivityDisplayStyleEnum.Holidays) == ActivityDisplayStyleEnum.Holidays)
                    this.cachedActivities.AddHolidays(holidaysInRange);

                if ((activityDisplayStyle & ActivityDisplayStyleEnum.Notes) == ActivityDisplayStyleEnum.Notes)
                    this.cachedActivities.AddNotes(notesInRange);

                // Sorting is skipped for an empty list; the list itself is passed as the comparer.
                if (this.cachedActivities.Count > 0)
                    this.cachedActivities.Sort(cachedActivities);
            }

            return this.cachedActivities;
        }

        #endregion //GetActivitiesArrayList

        #region PositionChildElements

        /// <summary>
        /// Rebuilds every child of the row. Day cells come first; the method returns early when no
        /// activity kind is displayed or the first cell has no width. The main loop then makes
        /// repeated left-to-right sweeps over the cells, each placing bars at one vertical level.
        /// It ends when every activity is in itemsAdded or a sweep adds nothing new. A final pass
        /// stacks activities inside compressed Saturday and Sunday cells.
        /// </summary>
        protected override void PositionChildElements()
		{
            int stopWatchStart = Environment.TickCount;

            UltraMonthViewSingle control = (UltraMonthViewSingle) this.Control;
            UltraCalendarInfo info = control.CalendarInfo;

            // Capturing ChildElements before clearing the backing field keeps the previous
            // children as oldElements, from which day cells and activity bars are extracted for
            // reuse.
            UIElementsCollection oldElements = this.ChildElements;
            bool isOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;
            
            if (this.childElementsCollection != null)
				this.childElementsCollection = null;

            this.AddDayUIElements(oldElements);

            // A display style of zero means no kind of activity is shown, so the row keeps only
            // its day cells.
            if ((int)control.ActivityDisplayStyle == 0)
			{
                return;
            }

            // Read once here; only the last-cell end check further down uses it.
            bool logicalDayIsDifferent = info.IsLogicalDayDifferent;

            // At this point the children are the day cells just added, so both arrays line up with
            // them by index.
            UIElementsCollection oldChildElements = this.ChildElements;
            int elementCount = oldChildElements.Count;
            DayUIElement[] allDayElements = new DayUIElement[elementCount];
            // A slot becomes non-null once its day accepts no more bars: it is full, has nothing
            // left, or is a compressed weekend day. HasNullElement on this array tells the sweep
            // whether any day still has work.
            DayUIElement[] moreActivitiesElements = new DayUIElement[elementCount];

            // The Week bounds are defaults, replaced by the first cell's date at its earliest time
            // and the last cell's date at its latest time; with a single cell only the start is
            // replaced.
            DateTime date = this.Week.FirstDate;
            DateTime endDate = this.Week.LastDate;
            for (int j = 0; j < elementCount; j++)
            {
                DayUIElement dayUIElement = oldChildElements[j] as DayUIElement;

                if (dayUIElement == null)
                    continue;

                if (j == 0)
                {
                    date = UltraCalendarInfo.ForceEarliestTimeOfDay(dayUIElement.Date);
                }
                else if (j == this.ChildElements.Count - 1)
                {
                    endDate = UltraCalendarInfo.ForceLatestTimeOfDay(dayUIElement.Date);
                }

                allDayElements[j] = dayUIElement;
            }

            // When printing, the control may widen or narrow the queried range before activities
            // are fetched.
            if ( control.IsPrint )
                control.AdjustActivityDateRange( ref date, ref endDate );

            ActivitiesArrayList activities = this.GetActivitiesArrayList(control, date, endDate, allDayElements);
            
			// The first cell's width is the unit width of one day in a bar; multi-day bar widths
			// are multiples of it.
			int dayHeaderAreaWidth = this.ChildElements.Count > 0 && this.ChildElements[0] is DayUIElement 
                ? this.ChildElements[0].Rect.Width : 0;

            // A zero width means there are no day cells or they have no size, so nothing is
            // placed.
            if (dayHeaderAreaWidth == 0)
				return ;

            Rectangle weekRect = this.RectInsideBorders;

            // Every bar at one level shares this top, starting from the first cell's multi-day
            // area and moving down one level per sweep.
            int activityRectTop = allDayElements[0].MultiDayActivityArea.Top;

            int maxActivityHeight = 0;
            int numberOfElements = activities.Count;
            // Holds every activity already handled, whether it was drawn, counted as a single-day
            // item or found not to fit. Adding overflowed items too is what lets the outer loop
            // finish.
            ArrayList itemsAdded = new ArrayList(numberOfElements);

            // Cursor date where the sweep looks for the next bar; it jumps past each placed bar
            // and wraps back to the first cell.
            DateTime activityStartDate = allDayElements[0].Date.Date;

            int horzPadding = control.HorizontalActivityPadding;
            int vertPadding = control.VerticalActivityPadding;

            // In compressed mode Saturday and Sunday share one column, so the sweep skips them and
            // the final pass handles them.
            bool displayCompressedWeekend = 
                               (control.WeekendDisplayStyleResolved == WeekendDisplayStyleEnum.Compressed);

            bool showMoreActivityIndicator = control.HideMoreActivityIndicator == false;

            bool addedActivityInIteration = false;
            // Each iteration of this loop is one vertical level of bars across the row.
            while (itemsAdded.Count < numberOfElements)
            {
                int addedActivityCount = itemsAdded.Count;

                // Example: with the tallest activity so far at 18 and vertical padding 2, a level
                // at top 40 is followed by one at top 60. maxActivityHeight is never reset, so the
                // spacing follows the tallest activity seen so far.
                if (addedActivityInIteration)
                {
                    // In Office2007, we need to add the height of activity and the vertical padding, otherwise, we write at the next activity. 
                    // So, we have to add vertical padding all the time.
                    activityRectTop += maxActivityHeight + vertPadding;
                }

                addedActivityInIteration = false;

                // Inner sweep: visits the cells left to right, placing at most one bar starting at
                // each reachable day.
                for (int j = 0; j < allDayElements.GetLength(0); j++)
                {
                    bool isLastElement = (j == allDayElements.Length - 1);

                    DayUIElement dayUIElement = allDayElements[j];

                    // Days already marked as finished take no more bars.
                    if (moreActivitiesElements[j] != null)
                        continue;

                    // Cells before the cursor are covered by a bar placed earlier in this sweep;
                    // otherwise the cursor catches up to this cell.
                    if (dayUIElement.Date.Date < activityStartDate)
                        continue;
                    else
                        activityStartDate = dayUIElement.Date.Date;

                    DateTime localActivityStartDate = activityStartDate.Date;
                    bool isWeekend =
                        (localActivityStartDate.DayOfWeek == System.DayOfWeek.Saturday ||
                         localActivityStartDate.DayOfWeek == System.DayOfWeek.Sunday);

                    // Compressed weekend days are marked finished here and left to the final pass
                    // below.
                    if (displayCompressedWeekend && isWeekend)
                    {
                        moreActivitiesElements[j] = dayUIElement;
                        continue;
                    }

                    bool startsAfterFirstDayUI = !displayCompressedWeekend && j == 0;
                    ArrayList currentActivities = activities.GetActivitiesForDate(localActivityStartDate,
                                                            j > 0, startsAfterFirstDayUI);

                    // A day without activities is finished. The cursor moves to the next cell, or
                    // on the last cell wraps to the first and ends the sweep.
                    if (currentActivities == null)
                    {
                        moreActivitiesElements[j] = dayUIElement;
                        if (j == allDayElements.GetUpperBound(0))
                        {
                            activityStartDate = allDayElements[0].Date.Date;

                            // Done since we want it to keep looping through all the items until all the activities are added
                            break;
                        }
                        else
                            activityStartDate =
                                allDayElements[j + 1].Date.Date;

                        continue;
                    }

                    // Per-day accumulators: the stacked height of single-day items and how many
                    // not-yet-handled items were counted for this day.
                    int activityHeightAccumulation = 0;
                    int itemsCountIncludedInCurrentRow = 0;

                    bool addSingleDayActivity = false;

                    for (int currentActivityIndex = 0; currentActivityIndex < currentActivities.Count; currentActivityIndex++)
                    {
                        // Activities already handled in an earlier sweep, or through a bar that
                        // started on an earlier day, are passed over.
                        if (itemsAdded.Contains(currentActivities[currentActivityIndex]))
                            continue;

                        itemsCountIncludedInCurrentRow++;

                        // Marks the day finished when the counter reaches the list size, which
                        // happens only if none of its items were handled before. Example: three
                        // new items mark the day on the third; if one was handled earlier, the
                        // counter stops at two.
                        if (itemsCountIncludedInCurrentRow == currentActivities.Count)
                        {
                            moreActivitiesElements[j] = dayUIElement;
                        }

                        addSingleDayActivity = true;
                        Appointment appt = currentActivities[currentActivityIndex] as Appointment;
                        Holiday holiday = currentActivities[currentActivityIndex] as Holiday;

                        // The item is recorded before any fit test, so an item that overflows is
                        // not retried in later sweeps.
                        itemsAdded.Add(currentActivities[currentActivityIndex]);

                        bool hasStartDate = activities.IsStartDate(currentActivities[currentActivityIndex], dayUIElement.Date);

                        // The span is counted from the cursor date, so a bar that began before the
                        // row still starts at the first visible day.
                        int numberOfVisibleDays = activities.GetNumberOfVisibleDaysActivitySpans(
                            currentActivities[currentActivityIndex], activityStartDate);

                        int activityHeight = activities.GetActivityHeight(control, currentActivities[currentActivityIndex]);

                        maxActivityHeight = Math.Max(maxActivityHeight, activityHeight);

                        // Overflow: the tallest height so far plus padding no longer fits in this
                        // day's remaining area. The spanned days lose that height, get indicators,
                        // and any with no area left are finished; no bar is drawn.
                        if (maxActivityHeight + vertPadding > dayUIElement.MultiDayActivityArea.Height)
                        {
                            // The control's click-to-add appointment is excluded from reducing the
                            // area, here and in every later reduction.
                            if ((appt == null || appt != control.clickToAddAppointment))
                            {
                                for (int k = j; k < j + numberOfVisibleDays; k++)
                                {
                                    // The span can run past the last cell, so indexes beyond the
                                    // array are skipped.
                                    if (k <= allDayElements.GetUpperBound(0))
                                        allDayElements[k].DecreaseMultiDayActivityAreaHeight(maxActivityHeight + vertPadding);
                                }
                            }

                            if (showMoreActivityIndicator)
                            {
                                for (int k = j; k < j + numberOfVisibleDays; k++)
                                {
                                    if (k <= allDayElements.GetUpperBound(0))
                                        this.AddMoreActivityUIElement(allDayElements[k]);
                                }
                            }

                            for (int k = j; k < j + numberOfVisibleDays; k++)
                            {
                                if (k <= allDayElements.GetUpperBound(0) &&
                                    allDayElements[k].MultiDayActivityArea.Height == 0)
                                {
                                    moreActivitiesElements[k] = allDayElements[k];
                                }
                            }

                            continue;
                        }
                        else if (activities.IsMultiDay(currentActivities[currentActivityIndex]) == false)
                        {
                            // On the day's last item the cursor advances to the next cell, or
                            // wraps to the first on the last cell.
                            if (currentActivityIndex == currentActivities.Count - 1)
                            {
                                if (j == allDayElements.GetUpperBound(0))
                                    activityStartDate = allDayElements[0].Date.Date;
                                else
                                    activityStartDate = allDayElements[j + 1].Date.Date;
                            }

                            activityHeightAccumulation += maxActivityHeight + vertPadding;

                            if (activityHeightAccumulation <= dayUIElement.MultiDayActivityArea.Height)
                                continue;

                            moreActivitiesElements[j] = dayUIElement;
                            break;
                        }
                        else
                        {
                            // Tells whether the bar's last visible day lies within the row range.
                            // A bar that ends in the row gets a width of whole days; one that does
                            // not runs to the row's right edge.
                            bool hasEndDate = (activityStartDate.AddDays(numberOfVisibleDays - 1)).Date <= endDate;

                            // Keep the original state of hasEndDate so we can use it later
                            bool hasEndDate_orig = hasEndDate;

                            Rectangle dayElementRect = dayUIElement.RectInsideBorders;

                            // When Office2007, we remove all padding to the left of the activity except when this is the start of the activity.
                            int activityLeft = !isOffice2007 || hasStartDate ? dayElementRect.Left + horzPadding : dayElementRect.Left;

                            // Example: unit width 100 and a three-day span give 299; with
                            // horizontal padding 3 the next step subtracts 6, leaving 293.
                            int activityWidth = hasEndDate ? 
                                dayHeaderAreaWidth * numberOfVisibleDays - 1 : weekRect.Right - dayElementRect.Left - 1;

                            // Both paddings are subtracted except in Office2007 when the bar
                            // continues past the row, where only one padding is removed.
                            activityWidth -= !isOffice2007 || hasEndDate ? 2 * horzPadding : horzPadding;

                            Rectangle rect = new Rectangle(activityLeft, activityRectTop, activityWidth, activityHeight);

                            bool displaynextElement = false;

                            // Scans right to left for Saturday cells the bar reaches. If
                            // Saturday's area still holds the bar, nothing changes. Otherwise
                            // Saturday loses the height, the bar is cut to end at the previous
                            // cell's right edge minus padding, an indicator is added, and the bar
                            // is treated as not ending here.
                            if (displayCompressedWeekend)
                            {
                                for (int k = allDayElements.Length - 1; k >= 0; k--)
                                {
                                    DayUIElement element = allDayElements[k];
                                    DateTime elementDate = element.Date;

                                    if (elementDate.DayOfWeek == System.DayOfWeek.Saturday)
                                    {
                                        // Exclude the first element because we do not need to modify anything in this case, since the appt is a multiday appt
                                        if (rect.Right <= allDayElements[k].Rect.Left || k <= 0)
                                            continue;

                                        if (allDayElements[k].MultiDayActivityArea.Height >= rect.Height + vertPadding)
                                        {
                                            if (rect.Bottom <= allDayElements[k].MultiDayActivityArea.Bottom)
                                                continue;
                                        }

                                        if ((appt == null || appt != control.clickToAddAppointment))
                                            allDayElements[k].DecreaseMultiDayActivityAreaHeight(rect.Height + vertPadding);
                                        
                                        // Example: previous cell right 500, bar left 203, padding
                                        // 3 gives a new width of 294.
                                        rect = new Rectangle(rect.Left, rect.Top, allDayElements[k - 1].Rect.Right - rect.Left - horzPadding, rect.Height);

                                        if (showMoreActivityIndicator)
                                            this.AddMoreActivityUIElement(allDayElements[k]);

                                        hasEndDate = false;
                                        displaynextElement = true;
                                    }
                                }
                            }

                            // Only a bar on the last cell whose end falls in range gets this
                            // check. When the logical day differs from the calendar day, an
                            // activity ending after the logical day that contains the cursor date
                            // keeps a continuing right edge.
                            if (isLastElement)
                            {
                                if (hasEndDate_orig && !displayCompressedWeekend)
                                {
                                    // Do not let an activity's end edge extend beyond its end date.
                                    if (logicalDayIsDifferent)
                                    {
                                        // The end date comes from the appointment, else from the
                                        // holiday; notes give null and skip the check.
                                        DateTime? logicalActivityEndDate =
                                            appt == null ?
                                            (holiday == null ? null : (DateTime?)holiday.EndDate) :
                                            appt.EndDateTime;

                                        if (logicalActivityEndDate.HasValue)
                                        {
                                            DateTime localDateStart = activityStartDate;
                                            DateTime localDateEnd = activityStartDate;
                                            info.GetLogicalDayExtent(activityStartDate, out localDateStart, out localDateEnd);

                                            if (logicalActivityEndDate.Value > localDateEnd)
                                                hasEndDate = false;
                                        }
                                    }
                                }
                            }

                            // Skipped when compressed weekend clipping already fixed the rect;
                            // otherwise the bar's edges are snapped to the day cells they fall in.
                            if (!displaynextElement)
                            {
                                if (appt != null || holiday != null)
                                    this.AdjustActivityRect(ref rect, horzPadding, isOffice2007, hasStartDate, hasEndDate);
                            }

                            if (appt != null)
                            {
                                // Reuses a bar for this appointment from the old children when one
                                // exists, re-initialized with the current edge flags.
                                MultiDayAppointmentUIElement apptUIElement = this.GetMultiDayAppointmentUIElement(oldElements, appt, hasStartDate, hasEndDate);

                                // The bar records where it starts in this row and how many visible
                                // days it covers.
                                apptUIElement.startDate = activityStartDate;
                                apptUIElement.daysSpanned = numberOfVisibleDays;

                                apptUIElement.Rect = rect;
                                this.ChildElements.Add(apptUIElement);

                                // We need to draw the selection UIElements on top of the appt elements. To do this, we create the selection UIElements
                                // immediately after the appt element is created and added.
                                if (isOffice2007 && !appt.LockedResolved && appt.Selected)
                                {
                                    // One selection element is created for the start edge and
                                    // another for the end edge; GetRect's second argument picks
                                    // which edge. Each one first tries to extract a spare element
                                    // from oldElements.
                                    if (hasStartDate)
                                    {
                                        AppointmentSelectedUIElement selectedAppt =
                                            UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true) as AppointmentSelectedUIElement;

                                        if (selectedAppt == null)
                                            selectedAppt = new AppointmentSelectedUIElement(this, appt);
                                        else
                                            selectedAppt.Initialize(appt);

                                        selectedAppt.Rect = AppointmentSelectedUIElement.GetRect(apptUIElement, true);

                                        this.ChildElements.Add(selectedAppt);
                                    }

                                    if (hasEndDate)
                                    {
                                        AppointmentSelectedUIElement selectedAppt =
                                            UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true) as AppointmentSelectedUIElement;

                                        if (selectedAppt == null)
                                            selectedAppt = new AppointmentSelectedUIElement(this, appt);
                                        else
                                            selectedAppt.Initialize(appt);

                                        selectedAppt.Rect = AppointmentSelectedUIElement.GetRect(apptUIElement, false);

                                        this.ChildElements.Add(selectedAppt);
                                    }
                                }

                                // Marking a placement makes the day's loop stop below and makes
                                // the next sweep move down one level.
                                addedActivityInIteration = true;

                            }
                            else if (holiday != null)
                            {
                                MultiDayHolidayUIElement holidayElement = this.GetMultiDayHolidayUIElement(oldElements, holiday, hasStartDate, hasEndDate);

                                holidayElement.startDate = activityStartDate;
                                holidayElement.daysSpanned = numberOfVisibleDays;

                                holidayElement.Rect = rect;
                                this.ChildElements.Add(holidayElement);
                                addedActivityInIteration = true;
                            }

                            // Every spanned cell loses the level height so later levels and
                            // single-day items start below this bar; in compressed mode Sunday
                            // cells are left out.
                            for (int k = j; k < j + numberOfVisibleDays; k++)
                            {
                                if (k <= allDayElements.GetUpperBound(0))
                                {
                                    if (displayCompressedWeekend)
                                    {
                                        if (allDayElements[k].Date.DayOfWeek == System.DayOfWeek.Sunday)
                                            continue;
                                    }

                                    if ((appt == null || appt != control.clickToAddAppointment))
                                        allDayElements[k].DecreaseMultiDayActivityAreaHeight(maxActivityHeight + vertPadding);
                                }
                            }

                            // Example: cursor Wednesday and a three-day span move the cursor to
                            // Saturday; if the last cell is Friday, the cursor wraps to the first
                            // cell.
                            activityStartDate = activityStartDate.AddDays(numberOfVisibleDays).Date;
                            if (activityStartDate > allDayElements[allDayElements.GetUpperBound(0)].Date.Date)
                                activityStartDate = allDayElements[0].Date.Date;

                            // Stops this day's list after a bar is placed, or when the bar ran off
                            // the row.
                            if (addedActivityInIteration || hasEndDate_orig == false)
                                break;
                        }
                    }

                    // Ends the sweep as soon as every day is finished.
                    if (HasNullElement(moreActivitiesElements) == false)
                        break;

                    // If nothing for this day was handled, the cursor moves to the next cell; if
                    // the cursor has wrapped back to the first cell, the sweep ends.
                    if (addSingleDayActivity == false)
                    {
                        if (j == allDayElements.GetUpperBound(0))
                        {
                            activityStartDate = allDayElements[0].Date.Date;
                        }
                        else
                            activityStartDate =
                                allDayElements[j + 1].Date.Date;
                    }
                    else if (activityStartDate == allDayElements[0].Date.Date)
                        break;
                }

                // The cursor restarts at the first cell for each sweep; a sweep that handled no
                // new item ends the loop, since another sweep would find the same state.
                activityStartDate = allDayElements[0].Date.Date;
                if (itemsAdded.Count == addedActivityCount)
                    break;
            }

            // Compressed weekend pass: each Saturday or Sunday cell stacks its own items from the
            // top of its multi-day area. Only multi-day items become bars here, each one day wide
            // with padding on both sides.
            if (displayCompressedWeekend)
            {
                for (int i = 0; i < allDayElements.GetLength(0); i++)
                {
                    DayUIElement dayUIElement = allDayElements[i];

                    // The top is reset for each cell, since Saturday and Sunday occupy different
                    // halves of the column.
                    activityRectTop = dayUIElement.MultiDayActivityArea.Top;
                    if (dayUIElement.Date.DayOfWeek != System.DayOfWeek.Saturday &&
                            dayUIElement.Date.DayOfWeek != System.DayOfWeek.Sunday)
                        continue;

                    bool isSaturday = dayUIElement.Date.DayOfWeek == System.DayOfWeek.Saturday;

                    // Saturday passes true as the first flag and Sunday as the second, mirroring
                    // the flags used for weekday cells.
                    ArrayList singleDayActivities = activities.GetActivitiesForDate(dayUIElement.Date, isSaturday, dayUIElement.Date.DayOfWeek == System.DayOfWeek.Sunday);
                    if (singleDayActivities != null)
                    {
                        for (int j = 0; j < singleDayActivities.Count; j++)
                        {
                            Appointment appt = singleDayActivities[j] as Appointment;
                            Holiday holiday = singleDayActivities[j] as Holiday;

                            int height = activities.GetActivityHeight(control, singleDayActivities[j]);

                            // When an item no longer fits, the cell is asked for another area. If
                            // that is still too small, the cell's area shrinks, an indicator is
                            // added unless hidden, and the rest of the cell's items are dropped.
                            if (height + vertPadding > dayUIElement.MultiDayActivityArea.Height)
                            {
                                Rectangle rect = dayUIElement.GetNextSingleDayActivityArea(height + vertPadding);

                                if (rect.Height < height + vertPadding)
                                {
                                    if ((appt == null || appt != control.clickToAddAppointment))
                                    {
                                        dayUIElement.DecreaseMultiDayActivityAreaHeight(maxActivityHeight + vertPadding);
                                    }

                                    if (showMoreActivityIndicator == false)
                                        break;

                                    this.AddMoreActivityUIElement(dayUIElement);
                                    break;
                                }

                                activityRectTop = rect.Top;
                            }

                            if (activities.IsMultiDay(singleDayActivities[j]))
                            {
                                DateTime activityStartDateTime = appt != null ? appt.StartDateTime : holiday.StartDate;
                                DateTime activityEndDateTime = appt != null ? appt.EndDateTime : holiday.EndDate;
                                bool apptHasStartDate = activities.IsStartDate(singleDayActivities[j], dayUIElement.Date);
                                bool apptHasEndDate = activities.IsEndDate(singleDayActivities[j], dayUIElement.Date);

                                Rectangle displayRect = dayUIElement.RectInsideBorders;
                                // Example: inner cell left 500 and width 100 with padding 3 give a
                                // bar at x 503 that is 94 wide.
                                Rectangle apptBounds = new Rectangle(displayRect.Left + horzPadding,
                                    activityRectTop, displayRect.Width - horzPadding * 2, height);

                                // The next item in this cell is stacked below this one.
                                activityRectTop += height + vertPadding;

                                addedActivityInIteration = false;
                                if (appt != null)
                                {
                                    MultiDayAppointmentUIElement apptUIElement = this.GetMultiDayAppointmentUIElement(oldElements, appt, apptHasStartDate, apptHasEndDate);

                                    apptUIElement.startDate = dayUIElement.Date;
                                    apptUIElement.daysSpanned = 1;

                                    apptUIElement.Rect = apptBounds;

                                    this.ChildElements.Add(apptUIElement);
                                    addedActivityInIteration = true;
                                }
                                else if (holiday != null)
                                {
                                    MultiDayHolidayUIElement holidayElement = this.GetMultiDayHolidayUIElement(oldElements, holiday, apptHasStartDate, apptHasEndDate);

                                    holidayElement.startDate = dayUIElement.Date;
                                    holidayElement.daysSpanned = 1;

                                    holidayElement.Rect = apptBounds;

                                    this.ChildElements.Add(holidayElement);
                                    addedActivityInIteration = true;
                                }

                                if (addedActivityInIteration == true)
                                {
                                    // The placed bar's height plus padding is taken from the
                                    // cell's area, except for the click-to-add appointment.
                                    if (appt == null || appt != control.clickToAddAppointment)
                                    {
                                        dayUIElement.DecreaseMultiDayActivityAreaHeight(height + vertPadding);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            stopWatchStart = Environment.TickCount - stopWatchStart;
        }

        #endregion //PositionChildElements

        #region HasNullElement

        /// <summary>
        /// True when any slot is still null, meaning some day can take more bars; an empty array
        /// gives false.
        /// </summary>
        private static bool HasNullElement(UIElement[] elements)
        {
            bool hasNull = false;

            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i] == null)
                {
                    hasNull = true;
                    break;
                }
            }

            return hasNull;
        }

        #endregion // HasNullElement

        #region AddDayUIElements

        /// <summary>
        /// Creates a day cell per visible header. GetVisibleHeaderInfo may lower the header count
        /// and give the first and last visible indexes for the week display mode. Width is split
        /// over the visible count only, but the loop runs the original count so the date still
        /// advances through hidden headers. Only visible headers create cells and use up width.
        /// </summary>
        private void AddDayUIElements(UIElementsCollection oldElements)
		{
            UltraMonthViewSingle control = (UltraMonthViewSingle) this.Control;

            int numberOfVisibleHeaders = control.GetNumberOfVisibleHeaders();

            // With no visible headers there are no cells, and the later width division is never
            // reached.
            if (numberOfVisibleHeaders < 1)
                return;

            bool displayCompressedWeekend = control.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed;

            DateTime date = this.firstVisibleDayInWeek;

            Rectangle clipRect = this.RectInsideBorders;

            int height;
            int top = clipRect.Top;
            int left = clipRect.Left;

            Rectangle rect;

            int originalNumberOfVisibleHeaders = numberOfVisibleHeaders;
            int firstVisibleHeaderIndex = 0;
            int lastVisibleHeaderIndex = numberOfVisibleHeaders - 1;
            DayOfWeekHeaderAreaUIElement.GetVisibleHeaderInfo(
                control.WeekDisplayMode, ref numberOfVisibleHeaders, out firstVisibleHeaderIndex, out lastVisibleHeaderIndex);

            int remainingWidth = clipRect.Width;

            // Example: 703 pixels over 7 headers gives width 100 and remainder 3; 3 / 7 is 0, so
            // the width stays 100.
            int width = remainingWidth / numberOfVisibleHeaders;

            int extra = remainingWidth - width * numberOfVisibleHeaders;

            extra /= numberOfVisibleHeaders;
            width += extra;

            for (int i = 0; i < originalNumberOfVisibleHeaders; i++)
            {
                bool isVisibleHeader = i >= firstVisibleHeaderIndex && 
                    i <= lastVisibleHeaderIndex;

                // extend last visible header width to the right of the day area.
                //
                if (i == lastVisibleHeaderIndex)
                    width = remainingWidth;
                
                // A compressed weekend column holds Saturday in its top half and Sunday in its
                // bottom half, both under the same header index, so the date advances twice in one
                // iteration.
                if (displayCompressedWeekend && control.IsWeekendDay(date))
                {
                    height = clipRect.Height / 2;
                    if (date.DayOfWeek == System.DayOfWeek.Saturday)
                    {
                        top = clipRect.Top;

                        if ( isVisibleHeader )
                        {
                            rect = new Rectangle(left, top, width, height);

                            this.CreateDayUIElement(oldElements, rect, i, date);
                        }

                        date = control.GetNextVisibleDay(date);
                    }

                    // After Saturday the date has moved on; if it is now Sunday, Sunday fills the
                    // same column's bottom half. A column whose day is Sunday alone gets only the
                    // bottom half.
                    if (date.DayOfWeek == System.DayOfWeek.Sunday)
                    {
                        top = clipRect.Top + height;

                        // Example: a clip height of 101 gives Saturday 50 and Sunday 51, so the
                        // halves always fill the column.
                        if (height * 2 < clipRect.Height)
                            height = clipRect.Height - height;

                        if ( isVisibleHeader )
                        {
                            rect = new Rectangle(left, top, width, height);

                            this.CreateDayUIElement(oldElements, rect, i, date);
                        }

                        date = control.GetNextVisibleDay(date);
                    }
                }
                else
                {
                    height = clipRect.Height;
                    top = clipRect.Top;

                    if ( isVisibleHeader )
                    {
                        rect = new Rectangle(left, top, width, height);

                        this.CreateDayUIElement(oldElements, rect, i, date);
                    }

                    date = control.GetNextVisibleDay(date);
                }

                // Hidden headers use up no width, so visible cells stay contiguous from the left
                // edge.
                if ( isVisibleHeader )
                {
                    left += width;
                    remainingWidth -= width;
                }
            }
        }

        #endregion // AddDayUIElements 

        #region GetLastDayUIElement

        /// <summary>
        /// Scans the children from the end and returns the first DayUIElement found, or null when
        /// the row has no day cells.
        /// </summary>
        private DayUIElement GetLastDayUIElement()
        {
        	for (int i = this.ChildElements.Count - 1; i >= 0; i--)
        	{
        		if (this.ChildElements[i] is DayUIElement)
        			return (DayUIElement)this.ChildElements[i];
        	}
        
        	return null;
        } 
        #endregion // GetLastDayUIElement

        #region GetFirstDayUIElement

        /// <summary>
        /// Scans the children from the start and returns the first DayUIElement found, or null when
        /// there is none.
        /// </summary>
        private DayUIElement GetFirstDayUIElement()
        {
            for (int i = 0; i < this.ChildElements.Count; i++)
            {
                if (this.ChildElements[i] is DayUIElement)
                    return (DayUIElement)this.ChildElements[i];
            }

            return null;
        } 
        #endregion // GetFirstDayUIElement

        #region CreateDayUIElement

        /// <summary>
        /// Reuses a DayUIElement extracted from oldElements and re-initializes it with the new
        /// position and date; a new cell is created only when none can be extracted.
        /// </summary>
        private void CreateDayUIElement(UIElementsCollection oldElements, Rectangle rect, int visiblePosition, DateTime date)
        {
            DayUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(DayUIElement), true) as DayUIElement;

            if (element == null)
            {
                element = new DayUIElement(this, visiblePosition, date);
            }
            else
                element.InitDate(visiblePosition, date);

            element.Rect = rect;
            this.ChildElements.Add(element);
        }

        #endregion // CreateDayUIElement

        #region GetMultiDayAppointmentUIElement

        /// <summary>
        /// Extraction is matched by type and by the appointment as context, so a bar keeps its
        /// element across layouts; a reused bar gets the current edge flags.
        /// </summary>
        private MultiDayAppointmentUIElement GetMultiDayAppointmentUIElement(UIElementsCollection oldElements, Appointment appointment, bool hasStartDate, bool hasEndDate)
        {
            MultiDayAppointmentUIElement element =
                UIElement.ExtractExistingElement(oldElements, typeof(MultiDayAppointmentUIElement), true, appointment) as MultiDayAppointmentUIElement;

            if (element != null)
            {
                element.Initialize(appointment, hasStartDate, hasEndDate);
                return element;
            }

            MultiDayAppointmentUIElement element1 = new MultiDayAppointmentUIElement(this, appointment, hasStartDate, hasEndDate);
            
            return element1;
        }
        #endregion GetMultiDayAppointmentUIElement

        #region GetMultiDayHolidayUIElement

        /// <summary>
        /// Same reuse rule as for appointments, matched on the holiday.
        /// </summary>
        private MultiDayHolidayUIElement GetMultiDayHolidayUIElement(UIElementsCollection oldElements, Holiday holiday, bool hasStartDate, bool hasEndDate)
        {
            MultiDayHolidayUIElement element =
                UIElement.ExtractExistingElement(oldElements, typeof(MultiDayHolidayUIElement), true, holiday) as MultiDayHolidayUIElement;

            if (element != null)
            {
                element.Initialize(holiday, hasStartDate, hasEndDate);
                return element;
            }
            
            MultiDayHolidayUIElement element1 = new MultiDayHolidayUIElement(this, holiday, hasStartDate, hasEndDate);
            
            return element1;
        }

        #endregion GetMultiDayHolidayUIElement

        #region Owner

        /// <summary>
        /// The owner of the nearest OwnerUIElement ancestor; null when there is none, and that null
        /// is what GetActivitiesArrayList passes to its range queries.
        /// </summary>
        internal Owner Owner
        {
            get
            {
                OwnerUIElement ownerUI = this.GetAncestor( typeof( OwnerUIElement ) ) as OwnerUIElement;

                if ( ownerUI == null )
                    return null;
                else
                    return ownerUI.Owner;
            }
        }

        #endregion Owner

        #region AdjustActivityRect

        /// <summary>
        /// For each day cell whose full rect contains the bar's top-left or top-right corner, moves
        /// the bar's left edge to that cell's inner left plus padding and its right edge to the
        /// inner right minus padding. In Office2007 the padding is dropped at an edge where the
        /// activity continues. Both corners are taken from the rect as it was on entry.
        /// </summary>
        private void AdjustActivityRect(ref Rectangle activityRect, int horzPadding, bool isOffice2007, bool hasStartDate, bool hasEndDate)
        {
            Point activityRectLeftTopPoint = new Point(activityRect.Left, activityRect.Top);
            Point activityRectRightTopPoint = new Point(activityRect.Right, activityRect.Top);

            UIElementsCollection oldChildElments = this.ChildElements;

            for (int i = 0; i < oldChildElments.Count; i++)
            {
                DayUIElement dayUIElement = oldChildElments[i] as DayUIElement;

                if (dayUIElement == null)
                    continue;

                Rectangle elementRect = dayUIElement.Rect;
                // Rectangle.Contains excludes the right and bottom edges, so a corner exactly on a
                // cell's Right falls in the next cell, not this one.
                bool containsLeft = elementRect.Contains(activityRectLeftTopPoint);
                bool containsRight = elementRect.Contains(activityRectRightTopPoint);

                if (containsLeft || containsRight)
                {
                    Rectangle dayRect = dayUIElement.RectInsideBorders;
                    int padding = 0;

                    if (containsLeft)
                    {
                        padding = isOffice2007 && !hasStartDate ? 0 : horzPadding;
                        activityRect = new Rectangle(dayRect.Left + padding, activityRect.Top, activityRect.Width, activityRect.Height);
                    }

                    if (containsRight)
                    {
                        padding = isOffice2007 && !hasEndDate ? 0 : horzPadding;
                        // Example: cell inner right 299, bar left 203, padding 3 give width 93.
                        activityRect = new Rectangle(activityRect.Left, activityRect.Top, dayRect.Right - activityRect.Left - padding, activityRect.Height);
                    }
                }
            }
        }
        #endregion AdjustActivityRect

        #region IsAccessibleElement

        /// <summary>
        /// Week rows are always exposed to accessibility clients.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }

        #endregion IsAccessibleElement

        #region AccessibilityInstance

        /// <summary>
        /// Prefers the month view control's own factory; any other control gets a
        /// WeekAccessibleObject's AccessibleObject. The result is kept for later reads.
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                {
                    UltraMonthViewSingle ultraMonthViewSingle = this.Control as UltraMonthViewSingle;

                    if (ultraMonthViewSingle != null)
                    {
                        this.accessibleObject = ultraMonthViewSingle.CreateAccessibilityInstance(this);
                    }
                    else
                        this.accessibleObject = new WeekAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        #endregion //AccessibilityInstance

        #region GetWeekNumberUIElement

        /// <summary>
        /// Looks for the week number element that has this week as context, under the nearest
        /// OwnerUIElement, else under the control's main element. It reads the week field, which
        /// InitElement fills through the Week property.
        /// </summary>
        private WeekNumberUIElement GetWeekNumberUIElement()
        {
            UIElement ownerOrMonthViewSingleUI = this.GetAncestor(typeof(OwnerUIElement));
            if (ownerOrMonthViewSingleUI == null)
                ownerOrMonthViewSingleUI = this.GetAncestor(typeof(UltraMonthViewSingleUIElement));

            if (ownerOrMonthViewSingleUI == null)
                return null;

            return ownerOrMonthViewSingleUI.GetDescendant(typeof(WeekNumberUIElement), this.week) as WeekNumberUIElement;
        }

        #endregion // GetWeekNumberElement

        #endregion Methods

        #region Properties

        #region VisiblePosition

        /// <summary>
        /// Gets the zero-based visible position of this WeekUIElement.
        /// </summary>
        public int VisiblePosition
        {
            get { return this.visiblePosition; }
        }

        #endregion VisiblePosition

        #region Week

        /// <summary>
        /// Gets the Week that this WeekUIElement represents.
        /// </summary>
        public Week Week
        {
            // Resolved from the first visible day on first read and kept until InitElement clears
            // it for a different day.
            get
            {
                if (this.week == null)
                {
                    UltraMonthViewSingle monthView = (UltraMonthViewSingle)this.Control;
                    this.week = monthView.CalendarInfo.GetWeek(this.firstVisibleDayInWeek);
                }

                return this.week;
            }
        }

        #endregion Week

        #region FirstVisibleDayInWeek

        internal DateTime FirstVisibleDayInWeek
        {
            get { return this.firstVisibleDayInWeek; }
        }

        #endregion FirstVisibleDayInWeek

        #endregion Properties	

        #region WeekViewElementAccessibleObject

        /// <summary>
        /// Accessible object that represents a week row.
        /// </summary>
        /// <remarks>
        /// <br><b>NOTE:</b></br>
        /// This area describes the behavior of the object model with respect to this object.
        /// </remarks>
        public class WeekAccessibleObject : UIElementAccessibleObject
        {
            #region Member variables

            /// <summary>
            /// Back reference to the row; the constructor rejects null, so it is always set.
            /// </summary>
            private WeekUIElement weekUIElement;

            #endregion //Member variables

            #region Constructor
            /// <summary>
            /// Initializes a new <see cref="WeekAccessibleObject"/> instance.
            /// </summary>
            /// <param name="weekUIElement">The week element represented by this object.</param>
            public WeekAccessibleObject(WeekUIElement weekUIElement)
                : base(weekUIElement, System.Windows.Forms.AccessibleRole.Grouping)
            {
                if (weekUIElement == null)
                    throw new ArgumentNullException("weekUIElement");

                this.weekUIElement = weekUIElement;
            }
            #endregion //Constructor

            #region Base overrides

            #region Bounds

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.Bounds"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override Rectangle Bounds
            {
                get
                {
                    // Bounds are empty when there is no control or its handle does not exist yet,
                    // and State then reports Offscreen.
                    System.Windows.Forms.Control ctrl = this.weekUIElement.Control;

                    if (ctrl == null || !ctrl.IsHandleCreated)
                        return Rectangle.Empty;

                    Rectangle elementBounds = ctrl.RectangleToScreen(this.weekUIElement.ClipRect);

                    WeekNumberUIElement weekNumberUIElement = this.weekUIElement.GetWeekNumberUIElement();

                    if (weekNumberUIElement != null)
                    {
                        Rectangle weekNumberUIElementBounds = ctrl.RectangleToScreen(weekNumberUIElement.ClipRect);
                        // The union makes the accessible area cover the week number column as well
                        // as the day cells.
                        elementBounds = Rectangle.Union(elementBounds, weekNumberUIElementBounds);
                    }

                    return elementBounds;
                }
            }

            #endregion //Bounds

            #region DefaultAction

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.DefaultAction"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override string DefaultAction
            {
                // The action name is read from the shared string resources.
                get { return Infragistics.Shared.SR.GetString("DefaultAction_Select"); }
            }

            #endregion //DefaultAction

            #region DoDefaultAction

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.DoDefaultAction"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override void DoDefaultAction()
            {
                // The default action only runs when the week is in the Selectable state.
                if ((System.Windows.Forms.AccessibleStates.Selectable & this.State) != System.Windows.Forms.AccessibleStates.Selectable)
                    return;

                // Selects this row's selectable item through the control's selection manager.
                ISelectionManager selectionManager = this.weekUIElement.Control as ISelectionManager;

                selectionManager.SelectItem(this.weekUIElement.SelectableItem, false);
            }

            #endregion //DoDefaultAction

            #region GetChildCount

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.GetChildCount"/> 
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override int GetChildCount()
            {
                // The child count is the number of visible days of the week, not the number of
                // child UI elements.
                UltraMonthViewSingle ultraMonthViewSingle = this.weekUIElement.Control as UltraMonthViewSingle;

                if (ultraMonthViewSingle == null)
                    return 0;

                return ultraMonthViewSingle.GetVisibleDayOfWeekCount();
            }

            #endregion //GetChildCount

            #region GetFocused

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.GetFocused"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject GetFocused()
            {
                // Focus is reported through the active day's cell when that cell is in this row;
                // otherwise the result is null.
                UltraMonthViewSingle ultraMonthViewSingle = this.weekUIElement.Control as UltraMonthViewSingle;

                if (ultraMonthViewSingle == null)
                    return null;

                Day activeDay = ultraMonthViewSingle.CalendarInfo.ActiveDay;

                DayUIElement dayUIElement = this.weekUIElement.GetDescendant(typeof(DayUIElement), activeDay) as DayUIElement;

                if (dayUIElement != null)
                    return dayUIElement.AccessibilityInstance.GetFocused();

                return null;
            }

            #endregion //GetFocused

            #region GetSelected

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.GetSelected"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject GetSelected()
            {
                // Selection is reported through the active day's cell in the same way as focus,
                // and null when that cell is not in this row.
                UltraMonthViewSingle ultraMonthViewSingle = this.weekUIElement.Control as UltraMonthViewSingle;

                if (ultraMonthViewSingle == null)
                    return null;

                Day activeDay = ultraMonthViewSingle.CalendarInfo.ActiveDay;

                DayUIElement dayUIElement = this.weekUIElement.GetDescendant(typeof(DayUIElement), activeDay) as DayUIElement;

                if (dayUIElement != null)
                    return dayUIElement.AccessibilityInstance.GetSelected();

                return null;
            }

            #endregion //GetSelected

            #region HitTest

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.HitTest"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
            {
                // Hit testing tries the week row first, then its week number element, and finally
                // the base implementation.
                System.Windows.Forms.AccessibleObject accessibleObject = this.weekUIElement.HitTest(x, y);

                if (accessibleObject != null)
                    return accessibleObject;

                WeekNumberUIElement weekNumberUIElement = this.weekUIElement.GetWeekNumberUIElement();

                if (weekNumberUIElement != null)
                    accessibleObject = weekNumberUIElement.HitTest(x, y);

                if (accessibleObject != null)
                    return accessibleObject;

                return base.HitTest(x, y);
            }

            #endregion //HitTest          

            #region Name

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.Name"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override string Name
            {
                get
                {
                    // A name set explicitly wins; otherwise the name is built from the week
                    // number, for example "Week 12".
                    string value = base.Name;

                    if (value != null && value.Length > 0)
                        return value;

                    return "Week " + this.weekUIElement.Week.WeekNumber;
                }
                set { base.Name = value; }
            }

            #endregion //Name

            #region Navigate

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.Navigate"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                // Navigation moves only between WeekUIElement siblings.
                return this.weekUIElement.Navigate(navdir, new Type[] { typeof(WeekUIElement) });
            }

            #endregion //Navigate

            #region Parent

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.Parent"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    // The parent is the row's parent element's accessible object, or null for a
                    // row with no parent.
                    if (this.weekUIElement.parentElement == null)
                        return null;

                    return this.weekUIElement.parentElement.AccessibilityInstance;
                }
            }

            #endregion //Parent

            #region Select

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.Select"/>
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override void Select(System.Windows.Forms.AccessibleSelection flags)
            {
                // Flags are applied in order: remove, take, then add or extend. Example:
                // TakeSelection together with AddSelection selects the item and then selects it
                // again through the control with addToSelection set.
                ISelectionManager selectionManager = this.weekUIElement.Control as ISelectionManager;

                if (selectionManager == null)
                    return;

                bool removeFromSelection = System.Windows.Forms.AccessibleSelection.RemoveSelection == (System.Windows.Forms.AccessibleSelection.RemoveSelection & flags);
                if (removeFromSelection)
                    selectionManager.UnselectItem(this.weekUIElement.SelectableItem, false);

                bool setSelection = System.Windows.Forms.AccessibleSelection.TakeSelection == (System.Windows.Forms.AccessibleSelection.TakeSelection & flags);
                if (setSelection)
                    selectionManager.SelectItem(this.weekUIElement.SelectableItem, false);

                bool addToSelection = System.Windows.Forms.AccessibleSelection.AddSelection == (System.Windows.Forms.AccessibleSelection.AddSelection & flags);
                bool extendSelection = System.Windows.Forms.AccessibleSelection.ExtendSelection == (System.Windows.Forms.AccessibleSelection.ExtendSelection & flags);

                if (addToSelection || extendSelection)
                {
                    UltraMonthViewSingle ultraMonthViewSingle = this.weekUIElement.Control as UltraMonthViewSingle;

                    if (ultraMonthViewSingle == null)
                        return;

                    ultraMonthViewSingle.SelectItem(this.weekUIElement.SelectableItem, extendSelection, addToSelection);
                }
            }

            #endregion //Select

            #region State

            /// <summary>
            /// <see cref="System.Windows.Forms.AccessibleObject.State"/> 
            /// </summary>
            /// <remarks>
            /// <br><b>NOTE:</b></br>
            /// This area describes the behavior of the object model with respect to this object.
            /// </remarks>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {
                    // A disabled control yields Unavailable only and an invisible one Invisible
                    // only; Selectable and Selected come from the row's selectable item only when
                    // the control is enabled and visible. Offscreen is added in every case where
                    // Bounds is empty.
                    System.Windows.Forms.AccessibleStates states = System.Windows.Forms.AccessibleStates.None;

                    UltraMonthViewSingleBase ultraMonthViewSingle = this.weekUIElement.Control as UltraMonthViewSingleBase;

                    if (ultraMonthViewSingle == null)
                        return states;

                    if (ultraMonthViewSingle.Enabled == false)
                        states |= System.Windows.Forms.AccessibleStates.Unavailable;
                    else if (ultraMonthViewSingle.Visible == false)
                        states |= System.Windows.Forms.AccessibleStates.Invisible;
                    else
                    {
                        if (this.weekUIElement.SelectableItem.IsSelectable)
                            states |= System.Windows.Forms.AccessibleStates.Selectable;

                        if (this.weekUIElement.SelectableItem.IsSelected)
                            states |= System.Windows.Forms.AccessibleStates.Selected;
                    }

                    if (this.Bounds.IsEmpty)
                        states |= System.Windows.Forms.AccessibleStates.Offscreen;

                    return states;
                }
            }

            #endregion //State 

            #endregion //Base overrides
        }

        #endregion //WeekViewElementAccessibleObject 

        #region UIRole
        /// <summary>
        /// The style role comes from the control's schedule role, asked for its week role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
                UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;
                ScheduleControlBaseApplicationStylingRole weekRole = ScheduleControlBaseApplicationStylingRole.ScheduleWeek;

                return role.GetRole(weekRole);
            }
        }
        #endregion //UIRole
    }

    #endregion WeekUIElement
}
