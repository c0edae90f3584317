namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using Infragistics.Shared;

    /// <summary>
    /// Stores layout data for an activity displayed in the all-day event area of the
    /// <see cref="UltraDayView"/> in relation to the days that it spans.
    /// </summary>
	internal class AllDayEvent
	{
        // Either an Appointment or a Holiday.
        //
        private object allDayEvent;

		/// <summary>
		/// Start and end are day indexes, not dates; a new event spans only its originating day
		/// until EndDay is widened.
		/// </summary>
		private int startDay;
		private int endDay;
		
		/// <summary>
		/// -1 means no row has been assigned yet in the all-day area layout.
		/// </summary>
		private int row;
		
		private Int32 height;
        
        internal AllDayEvent (object allDayEvent, int originatingDay)
		{
			this.allDayEvent = allDayEvent;
			this.startDay = originatingDay;
			this.endDay = originatingDay;
			this.row = -1;
			
		}

        internal int StartDay
		{
			get { return this.startDay; }
			set { this.startDay = value; }
		}

        internal int EndDay
		{
			get { return this.endDay; }
			set { this.endDay = value; }
		}

        internal int Row
        {
            get { return this.row; }
            set { this.row = value; }
        }

        internal int Height
		{
			get {return this.height; }
			set {this.height = value; }
		}

		// Returns the total number of days that this event spans.
        internal int TotalDays
		{
			// Both ends are inclusive, so an event that starts and ends on day 3 gives 3 - 3 + 1 =
			// 1.
			get { return this.endDay - this.startDay + 1; }
		}

        internal object EventReference
		{
			get { return this.allDayEvent; }
            set { this.allDayEvent = value; }
		}

		/// <summary>
		/// Returns the starting time of the appointment.
		/// </summary>
		internal System.DateTime StartTime
		{
			get
			{
                if (this.allDayEvent is Appointment)
                {
                    // We need to handle appointments whose logical day does not match it's dates.
                    //
                    Appointment appt = this.allDayEvent as Appointment;
                    // When the logical day is shifted from the calendar day, the raw start is
                    // returned so the logical-day range decides placement instead of the midnight
                    // rounding below.
                    if (null != appt.CalendarInfo && appt.CalendarInfo.IsLogicalDayDifferent)
                        return appt.StartDateTime;

                    if (((Appointment)this.allDayEvent).AllDayEvent)
                        return UltraCalendarInfo.ForceEarliestTimeOfDay(((Appointment)this.allDayEvent).StartDateTime);

                    return ((Appointment)this.allDayEvent).StartDateTime;
                }
                else if (this.allDayEvent is Holiday)
                    return UltraCalendarInfo.ForceEarliestTimeOfDay(((Holiday)this.allDayEvent).StartDate);

                // Only Appointment and Holiday references are supported; any other object throws.
                throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_82"));
			}
		}

		/// <summary>
		/// Returns the ending time of the appointment.
		/// </summary>
		internal System.DateTime EndTime
		{
			get
			{
                if (this.allDayEvent is Appointment)
                {
                    // We need to handle appointments whose logical day does not match it's dates.
                    //
                    Appointment appt = this.allDayEvent as Appointment;
                    if (null != appt.CalendarInfo && appt.CalendarInfo.IsLogicalDayDifferent)
                        return appt.EndDateTime;

                    Appointment a = this.allDayEvent as Appointment;

                    if (a.AllDayEvent)
                    {
                        // If the end time is at midnight and differs from the start time,
                        // use it as is so the event doesn't extend into the following day.
                        //
                        if ( a.EndDateTime == a.EndDateTime.Date && a.StartDateTime != a.EndDateTime )
                            return a.EndDateTime;

                        return UltraCalendarInfo.ForceLatestTimeOfDay(((Appointment)this.allDayEvent).EndDateTime);
                    }

                    return ((Appointment)this.allDayEvent).EndDateTime;
                }
                else if (this.allDayEvent is Holiday)
                    return UltraCalendarInfo.ForceLatestTimeOfDay(((Holiday)this.allDayEvent).EndDate);

                throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_82"));
            }
		}

        /// <summary>
        /// Returns the end time of the event as adjusted for display in the all-day event area.
        /// </summary>
        internal System.DateTime EndTimeAdjusted
        {
            get
            {
                Appointment appt = this.EventReference as Appointment;
                if ( null == appt )
                    return this.EndTime;

                // Both locals are overwritten by the out call below; the start values only satisfy
                // definite assignment.
                DateTime startTime = appt.Start;
                DateTime endTime   = appt.EndDateTime.Subtract( ActivityBase.OneSecond );

                appt.GetAllDayEventTimes( out startTime, out endTime );

                return endTime;
            }
        }

        /// <summary>
        /// Determines whether the specified date falls within the range of the all day event.
        /// </summary>
        /// <param name="date">Date to check</param>
        /// <returns>Whether the date is within the range</returns>
        internal bool IsDateInRange(DateTime date)
        {
            DateTime regStartTime = DateTime.MinValue;
            DateTime regEndTime = DateTime.MinValue;

            // We need to handle appointments whose logical day does not match it's dates.
            //
            #region Logical day handling
            Appointment appt = this.EventReference as Appointment;

            // With a shifted logical day the test compares against the logical extent of the date,
            // such as a day running from 06:00 to 06:00 the next morning, rather than midnight to
            // midnight.
            if (null != appt && null != appt.CalendarInfo && appt.CalendarInfo.IsLogicalDayDifferent)
            {
                DateTime logicalDayStart = date;
                DateTime logicalDayEnd = date;

                appt.CalendarInfo.GetLogicalDayExtent(date, out logicalDayStart, out logicalDayEnd);

                regStartTime = appt.StartDateTime;
                regEndTime = appt.EndDateTime;

                if (appt.AllDayEvent)
                    appt.GetAllDayEventTimes(out regStartTime, out regEndTime);

                return UltraCalendarInfo.DoDateRangesIntersect(logicalDayStart, logicalDayEnd, regStartTime, regEndTime);

            }
            #endregion //Logical day handling

            DateTime startTime2 = this.StartTime;
            DateTime endTime2 = this.EndTimeAdjusted;

            // If we're dealing with an 0 length appointment, then treat it as if it intersects
            // the day it starts on, regardless of the time.
            if (startTime2 == endTime2)
                return date.Date == startTime2.Date;

            // Anything other than a timed appointment ends at the latest time of its last day.
            //
            bool isAllDayEvent = null == appt || appt.AllDayEvent;
            DateTime endTime =  isAllDayEvent ?
                                UltraCalendarInfo.ForceLatestTimeOfDay( this.EndTimeAdjusted ) :
                                this.EndTimeAdjusted;

            // regStartTime is still MinValue here, because every branch that sets it returns
            // early, so the start always comes from StartTime.
            DateTime startTime = regStartTime;
            if (startTime == DateTime.MinValue)
                startTime = this.StartTime;

            return UltraCalendarInfo.DoDateRangesIntersect( startTime, endTime, date.Date, UltraCalendarInfo.ForceLatestTimeOfDay( date ) );
        }

        internal Owner GetOwner( bool isGrouping, Owner unassignedOwner )
        {
            Appointment appt = this.EventReference as Appointment;
            Holiday holiday = appt == null ? this.EventReference as Holiday : null;

            // Holidays and ungrouped views always use the unassigned owner; an appointment with no
            // owner falls back to it too.
            Owner owner = isGrouping && holiday == null ? appt.Owner : unassignedOwner;
            if ( owner == null )
                owner = unassignedOwner;
            
            return owner;
        }
    }
}
