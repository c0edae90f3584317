using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Builds the all-day area's layout: collects each visible day's all-day appointments and
    /// holidays into one event per item, stacks them into rows per logical column and sizes the
    /// rows. Results are cached until Dirty is called or the visible owners version changes.
    /// </summary>
    internal class AllDayEventManager
    {
        /// <summary>
        /// Added once to the measured text height for the event itself and again for the gap
        /// between rows, so a row is two of these taller than its event.
        /// </summary>
        internal static readonly int ALL_DAY_EVENT_VERTICAL_PADDING = 2;

        private UltraDayView dayView;

        // cache the events so we don't need to recalc them each paint
        private List<AllDayEvent> events;

        /// <summary>
        /// One helper per logical column, and each helper records which rows are already taken in
        /// that column.
        /// </summary>
        private ArrayList logicalColumnHelpers;
        private int visibleOwnersVersion;
        private int highestRowIndexUsed;
        private AllDayEventAreaScrollManager scrollManager;
        /// <summary>
        /// After a rebuild this holds only rows that have a height, in order, with each Top being
        /// the sum of the heights above it.
        /// </summary>
        private AllDayEventRow[] rows;
        
        private bool dirty = true;

        // We need to know the first and last row a particular item is in since we 
        // will not be showing all of the appointments
        private Dictionary<Owner, Dictionary<DateTime, Tuple<int?, int?>>> activityTable;

        internal AllDayEventManager(UltraDayView dayView)
        {
            this.dayView = dayView;
            this.logicalColumnHelpers = new ArrayList(100);
           
            this.events = new List<AllDayEvent>(10);

            // Starts with an empty array so the rows field is never null, even before the first
            // rebuild.
            this.ResetRows(0);
        }

        internal UltraDayView DayView
        {
            get { return this.dayView; }
        }

        #region All-Day Event Scrolling Related

        /// <summary>
        /// This is the upper bound on the row search in GetNextAvailableAllDayEventRow. An event
        /// that finds no free row below this count gets row -1.
        /// </summary>
        internal int MaxRowCount
        {
            get
            {
                // When scrolling is available the number of rows is limited
                // only by the number of events
                int max = this.events == null ? 0 : this.events.Count;

                // If we don't have a scrollbar or scroll buttons, we need to 
                // return the max rows to make sure the all-day event area is
                // properly sized initially.
                //
                if ( !this.HasScrollBarOrScrollButtons )
                    max = UltraDayView.MAX_ALL_DAY_EVENT_ROWS;

                return max;
            }
        }

        internal int MaxHeight
        {
            get { return this.dayView.AllDayEventAreaPreferredMaxHeight; }
        }

        internal bool HasScrollBar
        {
            get { return (this.dayView.AllDayEventAreaScrolling & AllDayEventAreaScrolling.ScrollBar) == AllDayEventAreaScrolling.ScrollBar; }
        }

        internal bool HasScrollButtons
        {
            get { return (this.dayView.AllDayEventAreaScrolling & AllDayEventAreaScrolling.ScrollButtons) == AllDayEventAreaScrolling.ScrollButtons; }
        }

        internal bool HasScrollBarOrScrollButtons
        {
            get { return this.HasScrollBar || this.HasScrollButtons; }
        }

        internal AllDayEventAreaScrollManager ScrollManager
        {
            get
            {
                // Created lazily, so the scrollbar and its handler are only set up once scrolling
                // is first used.
                if ( this.scrollManager == null )
                    this.scrollManager = new AllDayEventAreaScrollManager( this );

                return this.scrollManager;
            }
        }

        internal int ScrollPos
        {
            get
            {
                // Without scrolling the area always shows from the first row, whatever position
                // the manager last held.
                if ( !this.HasScrollBarOrScrollButtons )
                    return 0;

                return this.ScrollManager.ScrollPos;
            }
        }
        #endregion //All-Day Event Scrolling Related

        internal AllDayEventRow[] Rows
        {
            get
            {
                // Reading Rows or Events can trigger a full rebuild, which replaces the rows array
                // and refills the events list.
                this.RebuildAllDayEventInfo();
                return this.rows;
            }
        }

        internal int AllDayEventAreaHeight
        {
            get { return this.dayView.Metrics.AllDayEventAreaHeight; }
        }

        internal List<AllDayEvent> Events
        {
            get
            {
                this.RebuildAllDayEventInfo();
                return this.events;
            }
        }


        private bool IsDirty { get { return this.dirty; } }
        internal void Dirty()
        {
            this.dirty = true;

            // If we have a manager, dirty it as well
            if (this.scrollManager != null)
                this.scrollManager.Dirty();
        }

        /// <summary>
        /// Returns the height/index of the last row with an item in it.
        /// </summary>
        private int TotalAllDayEventAreaRowsUsed
        {
            get
            {
                this.RebuildAllDayEventInfo();
                // Returns 0 when no event was placed, because the highest index starts at -1.
                return this.highestRowIndexUsed + 1;
            }
        }

        #region UIElements

        /// <summary>
        /// Returns the ui elements that make up the all-day event area.
        /// </summary>
        internal IEnumerable<AllDayEventAreaUIElement> UIElements
        {
            get
            {
                UIElement element = this.dayView.UIElement;
                MainUIElement mainElement = element != null ? element.GetDescendant( typeof( MainUIElement ) ) as MainUIElement : null;

                // If the main element is not there yet, an empty sequence is returned so callers
                // can loop over it without a null check.
                if ( mainElement == null )
                    return new AllDayEventAreaUIElement[0];

                return mainElement.AllDayEventAreaElements;
            }
        }
        #endregion // UIElements

        internal List<AllDayEvent> GetEvents( out AllDayEventRow row )
        {
            row = new AllDayEventRow();

            // ScrollPos is read first and then checked against the current rows. Rows may be
            // rebuilt and shrink, so an out-of-range position leaves the empty default row.
            int scrollPos = this.ScrollPos;

            // Verify that the rows exist since getting them may resize the Events array
            AllDayEventRow[] currentRows = this.Rows;
            if ( currentRows != null &&
                scrollPos >= 0 &&
                scrollPos < currentRows.Length )
                row = currentRows[scrollPos];

            return this.Events;
        }

        internal int GetRowHeight( int row )
        {
            this.RebuildAllDayEventInfo();

            // No bounds check here, so callers must pass an index below the rebuilt Rows length.
            return this.rows[ row ].Height;
        }

        /// <summary>
        /// Rebuilds basic information about the all-day event objects that will be displayed
        /// in the all-day event area. Does not take layout information into account.
        /// </summary>
        private void RebuildAllDayEventInfo()
        {
            // We want to rebuild this info anytime we are dirtied or the visible owners change
            if (false == this.dirty &&
                this.visibleOwnersVersion == this.dayView.CalendarInfo.VisibleOwners.Version)
                return;

            // Phase one collects the events. Phase two gives each one a row in list order, so
            // events that appear earlier in the list take the lower rows.
            UltraDayView dayView = this.DayView;
            UltraCalendarInfo calInfo = dayView.CalendarInfo;
            
            this.visibleOwnersVersion = calInfo.VisibleOwners.Version;
            
            this.highestRowIndexUsed = -1;

            this.events.Clear();
            // Capacity is trimmed back to 10 each time, so a large earlier layout does not keep
            // its buffer.
            this.events.Capacity = 10;

            // Verify the helper array size, create any missing
            // helpers and reset any that exist
            this.ResetAvailableAllDayEventRows();

            Appointment autoAppt = dayView.AutoCreatedAppointment;

            for (int i = 0; i < this.dayView.VisibleDays.Count; i++)
            {
                DateTime date = this.dayView.VisibleDays[ i ].Date;
                Day day = calInfo.GetDay( date, false );

                // The auto-created appointment is handled first so that it will
                // appear first in the list
                if ( autoAppt != null && this.DayView.DisplayAppointmentInAllDayEventArea( autoAppt ) )
                {
                    // The default range is the calendar day. When logical days differ from
                    // calendar days, the logical day's extent replaces it.
                    DateTime start = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
                    DateTime end = UltraCalendarInfo.ForceLatestTimeOfDay( date );

                    if ( calInfo.IsLogicalDayDifferent )
                    {
                        calInfo.GetLogicalDayExtent( date, out start, out end);
                    }

                    // Only add it if it shows in this day
                    if ( start <= autoAppt.EndDateTime && end >= autoAppt.StartDateTime )
                        this.AddEvent( autoAppt, i, date );
                }

                // A day with no Day object has no appointments or holidays, but the auto-created
                // appointment above is still added.
                if ( day != null )
                {
                    AppointmentsSubsetCollection apptCol = day.Appointments;

                    foreach ( Appointment appt in apptCol )
                    {
                        if ( appt.VisibleResolved == false || this.DayView.DisplayAppointmentInAllDayEventArea( appt ) == false )
                            continue;

                        this.AddEvent( appt, i, date );
                    }

                    HolidaysSubsetCollection holidaysSubsetCol = calInfo.GetHolidaysInRange(
                        UltraCalendarInfo.ForceEarliestTimeOfDay( dayView.VisibleDays[ i ].Date ),
                        UltraCalendarInfo.ForceLatestTimeOfDay( dayView.VisibleDays[ i ].Date ) );

                    foreach ( Holiday holiday in holidaysSubsetCol )
                        this.AddEvent( holiday, i, date );

                    // The holiday subset collection is disposed as soon as it has been enumerated.
                    holidaysSubsetCol.Dispose();
                }
            }

            // Use the row arrays for layout info
            // and the event arrays for the events
            int count = this.events.Count;

            // Reset the array of rows
            this.ResetRows(count);

            // Each column gets one row-used flag per event, since the worst case is one event per
            // row.
            foreach (LogicalColumnHelper helper in this.logicalColumnHelpers)
                helper.InitRowsUsed(count);

            // Dirty the scroll bar metrics
            if ( this.HasScrollBarOrScrollButtons )
                this.ScrollManager.Dirty();

            // Rows are handed out in list order, so the order the events were added to the list
            // decides how they stack.
            for ( int i = 0; i < count; i++ )
            {
                AllDayEvent allDayEvent = this.events[ i ];

                allDayEvent.Row = GetNextAvailableAllDayEventRow( allDayEvent, i );

                this.highestRowIndexUsed = Math.Max(this.highestRowIndexUsed, allDayEvent.Row);
            }
            // end row

            int totalHeight = 0;

            // Reset our rows array so we'll only have the actual items
            // we need
            List<AllDayEventRow> sizedRows = new List<AllDayEventRow>(rows.Length);
            // Stops at the first row with no height. Rows are filled from 0 upward with no gaps,
            // so everything after that row is unused.
            for (int i = 0; i < this.rows.Length; i++)
            {
                if (rows[i].Height == 0)
                    break;

                AllDayEventRow row = rows[i];
                row.Top = totalHeight;
                totalHeight += rows[i].Height;

                sizedRows.Add( row );
            }

            this.rows = sizedRows.ToArray();

            // The first/last row table is only kept when scroll buttons are shown. Without them,
            // GetFirstAndLastRows falls back to the full row range.
            if (this.HasScrollButtons)
                this.PopulateActivityTable(dayView, calInfo, this.rows);

            // The all-day area height may have changed, so the time slot scrollbar has to be
            // measured again.
            this.dayView.ResetTimeSlotScrollbarMetrics();

            this.dirty = false;
        }
        /// <summary>
        /// For each owner and visible day, records the first and last row holding an event. The
        /// scroll buttons use this for their column.
        /// </summary>
        private void PopulateActivityTable(UltraDayView dayView, UltraCalendarInfo calendarInfo, AllDayEventRow[] rows)
        {
            Owner unassignedOwner = calendarInfo.Owners.UnassignedOwner;
            VisibleDaysCollection visibleDays = dayView.VisibleDays;
            VisibleOwnersCollection visibleOwners = calendarInfo.VisibleOwners;

            // Events are only separated by owner when there is a grouping
            bool hasVisibleColumns = this.DayView.GroupingStyle != DayViewGroupingStyle.NoGrouping;
            int preferredDictionarySize = hasVisibleColumns ? visibleOwners.Count : 1;

            // Initialize the dictionary
            if (this.activityTable == null)
            {
                this.activityTable = new Dictionary<Owner, Dictionary<DateTime, Tuple<int?, int?>>>(preferredDictionarySize);
            }
            else
            {
                this.activityTable.Clear();
            }
            
            // Initialize the activity table
            foreach (Owner owner in visibleOwners)
            {
                Dictionary<DateTime, Tuple<int?, int?>> ownerTable = new Dictionary<DateTime, Tuple<int?, int?>>(visibleDays.Count);

                foreach (VisibleDay visibleDay in visibleDays)
                    // The table dates are keyed by the date without the time portion
                    ownerTable.Add(visibleDay.Date.Date, new Tuple<int?, int?>(null, null));

                this.activityTable.Add(owner, ownerTable);
            }


            // Walk through the events and update the activity table w/ each row the item is in
            int eventsCount = this.events.Count;
            for (int i = 0; i < eventsCount; i++)
            {
                AllDayEvent item = this.events[i];
                int row = item.Row;
                Owner itemOwner = item.GetOwner(hasVisibleColumns, unassignedOwner);

                // Get the table for this owner
                Dictionary<DateTime, Tuple<int?, int?>> ownerTable = this.activityTable[itemOwner];

                // Now step through each day
                int visibleDaysCount = visibleDays.Count;
                for (int dayIndex = 0; dayIndex < visibleDaysCount; dayIndex++)
                {
                    DateTime date = visibleDays[dayIndex].Date.Date;
                    Tuple<int?, int?> tuple = ownerTable[date];
                    int? valueFirstRow = tuple.Item1;
                    int? valueLastRow = tuple.Item2;

                    if (item.StartDay <= dayIndex && item.EndDay >= dayIndex)
                    {
                        // For example, events on rows 3 and 1 that both cover a day leave that day
                        // at (1, 3).
                        valueFirstRow = valueFirstRow == null ? row : Math.Min(row, (int)valueFirstRow);
                        valueLastRow = valueLastRow == null ? row : Math.Max(row, (int)valueLastRow);

                        // Update the first and last row indices for this appointment- aka it's an 'active' day
                        ownerTable[date] = new Tuple<int?, int?>(valueFirstRow, valueLastRow);
                    }
                }
            }
        }


        /// <summary>
        /// Returns false only when the table holds the day with no events. If the owner or date is
        /// missing, it returns true with the full range 0 to Rows.Length-1.
        /// </summary>
        internal bool GetFirstAndLastRows(Owner owner, DateTime date, out int first, out int last)
        {
            first = 0;
            last = 0;

            Owner unassignedOwner = this.dayView.CalendarInfo.Owners.UnassignedOwner;

            // Default range is every row, which is used when no table entry applies. With zero
            // rows this is -1.
            last = this.rows.Length - 1;

            if (owner == null)
                owner = unassignedOwner;

            if (this.activityTable != null)
            {
                Dictionary<DateTime, Tuple<int?, int?>> ownerTable = null;
                if (this.activityTable.TryGetValue(owner, out ownerTable))
                {
                    Tuple<int?, int?> tuple = null;
                    if (ownerTable.TryGetValue(date, out tuple))
                    {
                        if (tuple.Item1 == null)
                            return false;
                        
                        first = tuple.Item1.Value;
                        last = tuple.Item2.Value;
                    }
                }
            }
            return true;
        }
        #region AddEvent

        /// <summary>
        /// Calls for the same item on later days only extend its EndDay, so a multi-day item stays
        /// one event spanning several days.
        /// </summary>
        private void AddEvent(object eventToAdd, int originatingDay, DateTime date)
        {
            for (int i = 0; i < this.events.Count; i++)
            {
                AllDayEvent allDayEvent = this.events[i];

                // Multi-logical-day appointments must be supported
                if (allDayEvent.EventReference is Appointment && eventToAdd is Appointment)
                {
                    Appointment o = allDayEvent.EventReference as Appointment;
                    Appointment p = eventToAdd as Appointment;

                    // A match by IsSameAppointment rather than by reference lets an occurrence
                    // found again on a later day merge with the earlier entry.
                    if (false == o.IsSameAppointment(p))
                        continue;

                    // In the case of a logical day, we may have to check the actual
                    // date of the day rather than the originating day since
                    // the originating day is actually a logical day counter.
                    if (originatingDay >= this.dayView.VisibleDays.Count)
                    {
                        return;
                    }
                    DateTime originatingDate = this.dayView.VisibleDays[originatingDay].Date;
                    DateTime apptStart = p.StartDateTime;
                    DateTime apptEnd = p.EndDateTime;
                    p.GetAllDayEventTimes(out apptStart, out apptEnd);

                    // EndDay only moves when the appointment's all-day end date falls on this day.
                    // Otherwise the existing entry is kept unchanged.
                    if (apptEnd.Date == originatingDate)
                        allDayEvent.EndDay = originatingDay;

                    return;
                }
                else
                {
                    if (allDayEvent.EventReference.Equals(eventToAdd))
                    {
                        // Extend the EndDay of the existing event
                        allDayEvent.EndDay = originatingDay;
                        return;
                    }
                }
            }

            this.events.Add(new AllDayEvent(eventToAdd, originatingDay));
        }

        #endregion AddEvent

        #region Row

        /// <summary>
        /// Finds the lowest row that is free in every column the event covers, marks it used in
        /// those columns, and sizes the row. Returns -1 if no row below MaxRowCount is free.
        /// </summary>
        private int GetNextAvailableAllDayEventRow(AllDayEvent allDayEvent, int eventIndex)
        {
            bool isOffice2007 = this.dayView.ViewStyleResolved == ViewStyle.Office2007;
          
            // If there are mutliple columns and this is an appointment
            // then if appointment doesn't match the owner then don't use it
            // to determine which row is available. Instead, this appointment
            // will be rendered on a different row. This is an easy way to change the
            // layout manager to show the first owner's events in the first rows,
            // then the second owner's and so on.
            //
            bool applyGroupedLayout = allDayEvent.EventReference is Appointment &&
                                this.dayView.GroupingStyle != DayViewGroupingStyle.NoGrouping &&
                                this.dayView.CalendarInfo.VisibleOwners.Count > 1;

            Owner owner = null;

            // With grouping and more than one owner, only columns of the appointment's own owner
            // are checked. Other owners' items then do not push this one down.
            if ( applyGroupedLayout )
                owner = ((Appointment)allDayEvent.EventReference).Owner;

            // Use the next row possible; scrolling will
            // take care of the rest
            int maxRowCount = this.MaxRowCount;
            for (int row = 0; row < maxRowCount; row++)
            {
                bool isRowAvailable = true;

                for (int i = 0; i < this.logicalColumnHelpers.Count; i++)
                {
                    if ( applyGroupedLayout )
                    {
                        Owner columnOwner = this.DayView.GetOwnerAtLogicalColumn(i);

                        if ( columnOwner != owner )
                            continue;
                    }

                    if ( allDayEvent.IsDateInRange( this.DayView.GetDateAtLogicalColumn( i ) ) &&
                        ((LogicalColumnHelper)this.logicalColumnHelpers[i]).RowsUsed[row])
                    {                      
                        isRowAvailable = false;
                        break;
                    }
                }

                if (isRowAvailable)
                {
                    // Mark the row as used in each column the event covers
                    for (int i = 0; i < this.logicalColumnHelpers.Count; i++)
                    {
                        if ( applyGroupedLayout )
                        {
                            Owner columnOwner = this.DayView.GetOwnerAtLogicalColumn(i);

                            if ( columnOwner != owner )
                                continue;
                        }

                        if ( allDayEvent.IsDateInRange( this.DayView.GetDateAtLogicalColumn( i ) ) )
                            ((LogicalColumnHelper)this.logicalColumnHelpers[i]).RowsUsed[row] = true;
                    }

                    this.SetAllDayEventRowHeight(row, allDayEvent, eventIndex, isOffice2007);

                    return row;
                }
            }

            return -1;
        }

        private void SetAllDayEventRowHeight(int row, AllDayEvent allDayEvent, int eventIndex, bool isOffice2007)
        {
            AppearanceData allDayEventAppearance = new AppearanceData();
            AppearancePropFlags requestedProps = AllDayEventUIElement.VALID_APPEARANCE_PROPERTIES;

            // Resolve the appearance using the cached resolvers.
            this.dayView.ResolveAllDayEventAppearance(allDayEvent.EventReference, ref allDayEventAppearance, ref requestedProps);

            Size measuredSize;

            // Create the font locally to pass into MeasureString since
            // it will use the font if specified otherwise a new Font
            // will be created without being cached or disposed.
            //
            try
            {
                Font font = new Font(allDayEventAppearance.FontData.Name, allDayEventAppearance.FontData.SizeInPoints);
                // "Wy" has both a tall letter and one that drops below the line, so its height
                // covers the font's full line.
                measuredSize = this.dayView.MeasureString(allDayEventAppearance, font, "Wy");
                font.Dispose();
            }
            catch
            {
                // Font data is probably wrong so get a generic font instead
                //
                try
                {
                    Font font = new Font(AllDayEventUIElement.FONT_NAME, AllDayEventUIElement.FONT_SIZE);
                    measuredSize = this.dayView.MeasureString(allDayEventAppearance, font, "Wy");
                    font.Dispose();
                }
                catch
                {
                    // Last ditch effort. Use the control's font
                    //
                    measuredSize = this.dayView.MeasureString(allDayEventAppearance, this.dayView.Font, "Wy");
                }
                

            }

            measuredSize.Height += isOffice2007 
                ? ScheduleDrawUtility.OFFICE2007_DAYVIEW_ALLDAYEVENT_HEIGHT_PADDING
                : ALL_DAY_EVENT_VERTICAL_PADDING;

            // Store this off for use for the scrolling
            allDayEvent.Height = measuredSize.Height;

            measuredSize.Height += ALL_DAY_EVENT_VERTICAL_PADDING;

            // The first event to land in a row fixes FirstEventIndex. Later events only make the
            // row taller.
            if ( this.rows[ row ].Height == 0 )
                // We need to keep track of the index of the first event in each row
                // so we can get the Events from the ScrollPos since our index
                // may not match up 1:1 with the events due to handling possible
                // multi-day events
                this.rows[row].FirstEventIndex = eventIndex;

            if (measuredSize.Height > this.rows[row].Height)
                this.rows[row].Height = measuredSize.Height;
        }

        #endregion Row

        #region ResetAvailableAllDayEventRows

        // Verifies the helper array size, creates any missing
        // helpers and resets any that exist
        private void ResetAvailableAllDayEventRows()
        {
            int i = 0;

            // Existing helpers are cleared before the count is adjusted. New helpers start clear,
            // and removed ones no longer matter.
            for (; i < this.logicalColumnHelpers.Count; i++)
                ((LogicalColumnHelper)this.logicalColumnHelpers[i]).RowsUsed.SetAll(false);

            int logicalColumnCount = this.DayView.LogicalColumnCount;

            if (logicalColumnCount < this.logicalColumnHelpers.Count)
            {
                this.logicalColumnHelpers.RemoveRange(logicalColumnCount, this.logicalColumnHelpers.Count - logicalColumnCount);
            }
            else if (logicalColumnCount > this.logicalColumnHelpers.Count)
            {
                LogicalColumnHelper[] helpers = new LogicalColumnHelper[logicalColumnCount - this.logicalColumnHelpers.Count];

                for (i = 0; i < helpers.Length; i++)
                    helpers[i] = new LogicalColumnHelper();

                this.logicalColumnHelpers.AddRange(helpers);
            }
        }
        #endregion ResetAvailableAllDayEventRows

        #region ResetRows

        private void ResetRows(int count)
        {
            this.rows = new AllDayEventRow[count];
        }
        #endregion ResetRows

        #region DirtyScrollMetrics/DirtyAllDayEventAreaElements
        /// <summary>
        /// Sets the dirty flag on the scroll metrics
        /// </summary>
        /// <remarks><para class="note">Notes:</para>
        /// <list type="bullet">
        /// <item><description>This method is called when the all-day event metrics dirty and the scrolling information needs to be recalced.</description></item>
        /// </list>
        /// </remarks>
        internal void DirtyScrollMetrics()
        {
            if (this.scrollManager != null)
                this.scrollManager.Dirty();
        }

        #endregion //DirtyScrollMetrics/DirtyAllDayEventAreaElements

        #region GetClickToAddAppointmentUIElement
        /// <summary>
        /// Scrolls the all-day event area into view (if necessary) to show the current 'click to add appointment'
        /// </summary>
        /// <returns>The UIElement representing the new appointment</returns>
        internal AllDayEventUIElement ScrollClickToAddAppointmentIntoView()
        {
            // Returns null when no click-to-add appointment is pending.
            Appointment appointment = this.DayView.clickToAddAppointment;

            if (appointment == null)
                return null;

            return ScrollAppointmentIntoView( appointment );            
        }
        #endregion // GetClickToAddAppointmentUIElement

        #region ScrollAppointmentIntoView
        /// <summary>
        ///<para class="CP"><b>Description:</b> Scrolls the all-day event area into view (if necessary) to show the identified appointment</para>
        /// </summary>
        /// <param name="appointment">An object implementing the Appointment class. <b>Note</b> Specify null if you do not wish to scroll to an appointment.</param>
        /// <returns>The UIElement representing the new appointment</returns>
        internal AllDayEventUIElement ScrollAppointmentIntoView(Appointment appointment)
        {
            this.RebuildAllDayEventInfo();

            // Rebuilds first, so the empty checks see the current layout.
            if (this.events == null ||
                this.events.Count == 0 ||
                this.rows == null ||
                this.rows.Length == 0 )
                return null;

            if ( this.HasScrollBarOrScrollButtons )
            {
                // Find the appointment & determine what row it is on (since the events
                // array doesn't match up due to multi-day events)
                int? row = null;
                foreach (AllDayEvent e in this.events)
                {
                    Appointment apptEntry = e.EventReference as Appointment;
                    // Matches by reference, so only the exact instance in the event list counts.
                    if (apptEntry != null && apptEntry == appointment)
                    {
                        int eventRow = e.Row;

                        // Just return null if we could not find the row.
                        if ( eventRow < 0 || eventRow >= this.rows.Length )
                            return null;

                        row = eventRow;
                        break;
                    }
                }

                if (row == null)
                    return null;

                // Makes the appointment's row the top visible row. SetScrollPos clamps it to
                // MaxScrollPos.
                this.ScrollManager.SetScrollPos( row.Value );
            }

            // Find the actual ui element now
            AllDayEventUIElement apptElement = null;

            IEnumerable<AllDayEventAreaUIElement> allDayAreaElements = this.UIElements;

            if (allDayAreaElements == null)
                return null;

            // The areas are inside owner elements so we have to iterate
            // them if applicable
            ScrollManager.VerifyAllDayEventAreaElements();

            Owner unassignedOwner = this.dayView.CalendarInfo.Owners.UnassignedOwner;
            Owner apptOwner = appointment.Owner;

            // If there is no owner, treat it as the unassigned owner
            if (apptOwner == null)
                apptOwner = unassignedOwner;

            foreach (AllDayEventAreaUIElement areaElement in allDayAreaElements)
            {
                Owner ownerContext = areaElement.GetContext(typeof(Owner)) as Owner;

                // Areas with no owner context are matched to the unassigned owner, the same way an
                // appointment without an owner is.
                if (ownerContext == null)
                    ownerContext = unassignedOwner;

                if (ownerContext != apptOwner)
                    continue;

                apptElement = areaElement.GetDescendant(typeof(AllDayEventUIElement), appointment) as AllDayEventUIElement;

                if ( apptElement != null )
                    break;
            }
            

            return apptElement;
        }
        #endregion // ScrollAppointmentIntoView

        #region Event Handlers

        #region OnAfterAppointmentEdited
        /// <summary>
        /// Called when the user has finished editing an appointment
        /// </summary>
        /// <param name="appointment"></param>
        internal void OnAfterAppointmentEdited(Appointment appointment)
        {
            // Verify the metrics so the all-day event area info is rebuilt
            //
            this.dayView.Metrics.Verify();

            if (this.HasScrollBarOrScrollButtons)
                this.ScrollAppointmentIntoView(appointment);
        }
        #endregion // OnAfterAppointmentEdited

        #region OnMouseWheel
        internal void OnMouseWheel(HandledMouseEventArgs e)
        {
            // Only do it if the all-day event area exists
            if (this.dayView.CalendarInfo.AllowAllDayEvents == false)
                return;

            // Only scroll when we have the areas for it
            if (!this.HasScrollBarOrScrollButtons)
                return;

            // Do not support this if there isn't a selected day
            if (this.dayView.SelectedVisibleDays.Count == 0)
                return;

            int scrollAmount = 1;

            // Integer division drops partial notches. For example, a delta of 240 with a step of
            // 120 gives -2, moving up two rows; a delta under one step gives 0.
            int wheelDelta = e.Delta / SystemInformation.MouseWheelScrollDelta * scrollAmount * -1;

            // The increment is in terms of the number of rows
            int scrollPos = this.ScrollPos + wheelDelta;

            this.ScrollManager.SetScrollPos(scrollPos);
            e.Handled = true;
        }

        #endregion //OnMouseWheel

        #region Dispose
        internal void Dispose()
        {
            if (this.scrollManager != null)
            {
                this.scrollManager.Dispose();
                this.scrollManager = null;
            }
        }
        #endregion //Dispose

        #endregion //Event Handlers
    }
}
