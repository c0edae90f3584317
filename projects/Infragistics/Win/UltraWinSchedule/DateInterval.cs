using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DateInterval class

	/// <summary>
	/// Controls the period of dates included in a column of an <see cref="UltraTimelineView"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A DateInterval object is used to specify the interval that dates should fall into within a column of a timeline.
	/// </para>
	/// <para class="body">
	/// DateInterval inherits an <see cref="DateTimeInterval.Interval"/> property from its base class, DateTimeInterval, 
	/// which you use to specify the length (i.e. number of days, months, years) of the interval.
	/// </para>
	/// <para class="body">
	/// The <see cref="IntervalUnits"/> property is used to determine the unit of time specified by the Interval property.
	/// For example, if Interval is set to 1, and IntervalUnits is set to <see cref="DateIntervalUnits.Days"/>, then the
	/// timeline will show the days of the calendar as its columns.  On the other hand, if IntervalUnits is set <see 
	/// cref="DateIntervalUnits.Months"/>, then the timeline will show months as its columns.  You may also set the 
	/// Interval to other values such as 2 or 3 to have bigger chunks of time as the columns. 
	/// </para>
	/// <para class="body">
	/// The Interval can also be negative.  A negative interval is useful mainly for calculating a previous date;  it is rarely
	/// useful to set the Interval to a negative value because its effect would be to reverse the direction of the timeline.
	/// </para>
	/// <para class="body">
	/// To have multiple columns of different intervals side-by-side, such as "Days" and "Hours", you set the <see cref="UltraTimelineView.DateIntervals"/> 
	/// collection to have multiple DateInterval objects.  Typically, you will then also want to set the <see cref="DateInterval.HeaderTextFormatStyle"/> 
	/// property of some of the intervals to either <see cref="TimelineViewHeaderTextFormatStyle.IntervalValueOnly"/> or
	/// <see cref="TimelineViewHeaderTextFormatStyle.RangeEnd"/> in order to avoid showing redundant header text for each nested 
	/// interval column.
	/// </para>
	/// <para class="body">
	/// To have a timeline that shows, for example, two days at a time, you should set the <see cref="DateInterval.Interval"/> to 2 and the <see 
	/// cref="DateIntervalUnits"/> to <see cref="DateIntervalUnits.Days"/>.  But might also want to set the <see cref="SynchronizingDate"/> to determine where the 
	/// chunks of two days will start.  For example, by default the chunks will start at 12:00 AM on Sunday morning.  You can, however, set the 
	/// SynchronizingDate to any other time, such as 8:00 PM on January 15, 2004 in order to cause the chunks to be shifted 8 hours from the default, 
	/// starting at 8:00 PM on Saturday night, etc.
	/// </para>
	/// <seealso cref="TimeInterval"/>
	/// <seealso cref="DateInterval.HeaderTextFormatStyle"/>
	/// </remarks>
    [Serializable]
    [TypeConverter( typeof(DateTimeIntervalTypeConverter) )]
	public class DateInterval : DateTimeInterval, ISerializable, ICloneable
	{
		#region Private Members

		private const DateIntervalUnits		defaultIntervalUnits = DateIntervalUnits.Days;
		private DateIntervalUnits intervalUnits = DateIntervalUnits.Days;
		private Nullable<DateTime> synchronizingDate = null;
		private static readonly DateTime defaultSynchronizingDate = UltraCalendarInfo.minDateDefault;

		#endregion Private Members

    #region Constructors

		/// <summary>
		/// Initializes a new <see cref="DateInterval"/> instance.
		/// </summary>
		public DateInterval()
		{
		}

        /// <summary>
        /// Initializes a new <see cref="DateInterval"/> instance.
        /// </summary>
        /// <param name="interval">
        /// The <see cref="DateTimeInterval.Interval"/> of this interval.
        /// </param>
        /// <param name="intervalUnits">
        /// The <see cref="DateIntervalUnits"/> of this interval, which determines the unit of time used for the <see cref="DateTimeInterval.Interval"/>.
        /// </param>
        public DateInterval( int interval, DateIntervalUnits intervalUnits )
			: base(interval)
		{
			this.intervalUnits = intervalUnits;
		}

    #endregion Constructors

    #region GetDefaultHeaderTextFormat

		/// <summary>
		/// Returns a standard DateTime header text format string based on the time resolution of this date interval.
		/// </summary>
		/// <returns>
		/// A standard header text format string, for example "MMMM" for Months and "MMMM yyyy" for a Year range.
		/// </returns>
        protected override string GetDefaultHeaderTextFormat()
        {
            DateIntervalUnits timeUnits = this.IntervalUnits;
            string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            int intervalValue = this.Interval;

            switch ( timeUnits )
            {
                case DateIntervalUnits.Days:
                    // A single day shows the full short date. Multi-day spans use month/day
                    // because the range text already carries both ends.
                    return ( intervalValue != 1 ) ? CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern : shortDatePattern;
                case DateIntervalUnits.Months:
                    return ( intervalValue != 1 ) ? CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern : "MMMM";
                case DateIntervalUnits.Years:
                    return "yyyy";
			}

            return shortDatePattern;
        }
        #endregion GetDefaultHeaderTextFormat

        #region IntervalUnits

        /// <summary>
        /// Gets or sets the date interval units.
        /// </summary>
        /// <value>A <see cref="DateIntervalUnits"/> that represents the date interval units.</value>
        [LocalizedDescription("LD_DateInterval_IntervalUnits")]
		[LocalizedCategory("LC_DateTimeInterval_Interval")]
		public DateIntervalUnits IntervalUnits
		{
			get { return this.intervalUnits; }
			set 
			{
				if ( value != this.intervalUnits )
				{
					this.intervalUnits = value;

					// The default header format depends on the units, so the cached default must
					// be recomputed when they change.
					this.ResetDefaultHeaderTextFormat();

					this.NotifyPropChange( TimelineViewPropertyIds.IntervalUnits );
				}
			}
		}
		/// <summary>
		/// Returns true if the property has been changed from its original
		/// default value
		/// </summary>
		/// <returns>true if the IntervalUnits  has been changed.</returns>
		protected internal bool ShouldSerializeIntervalUnits()
		{
			return this.intervalUnits != DateIntervalUnits.Days; 
		}

		/// <summary>
		/// Resets the property IntervalUnits to its default value
		/// </summary>
		public void ResetIntervalUnits()
		{
			this.IntervalUnits = DateIntervalUnits.Days;
		}

    #endregion IntervalUnits

				#region NormalSpan

				/// <summary>
		/// Returns the normal (least) span of time represented by this interval based on the <see cref="IntervalUnits"/> and <see cref="DateTimeInterval.Interval"/>.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override TimeSpan NormalSpan
		{
			get
			{
				int baseCount = 0;

				switch ( this.intervalUnits )
				{
					case DateIntervalUnits.Days:
						baseCount = 1;
						break;
					case DateIntervalUnits.Weeks:
						baseCount = 7;
						break;
					case DateIntervalUnits.Months:
						// Months and years use fixed 30- and 365-day approximations, so this is
						// the least span and not the exact length of any particular month or year.
						baseCount = 30;
						break;
					case DateIntervalUnits.Years:
						baseCount = 365;
						break;
					// Units outside the four known values have no span, and zero is returned.
					default:
						return TimeSpan.Zero;
				}

				return TimeSpan.FromDays( baseCount * this.Interval );
			}
		}

        #endregion NormalSpan

        #region SynchronizingDate

        /// <summary>
        /// Returns or sets a date representing the starting value used to align this date interval's increments with those of 
        /// the timeline, and to force the ranges to use a particular date fraction, e.g. hour, minute, second, or millisecond 
        /// in order to ensure that segments of the same duration within a timeline will all contain the same set of dates.
        /// </summary>
        /// <value> 
        /// A DateTime representing the starting value for the ranges of this date interval.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// One standard usage for SynchronizingDate would be to specify a particular time of a day for a time scale that
        /// represents days, weeks, or months.  For example, by default each column in a timeline's time scale contains 24 hours
        /// starting at 12:00 AM and ending at 11:59:59 PM.  By setting this DateInterval's SynchronizingDate to, for example,
        /// January 1, 2004 8:00 PM, you are causing each of the ranges to be 8 hours earlier than they would typically be.  
        /// In other words, each time range displayed within the time scale will span 8:00 PM to 7:59:59 PM instead.
        /// </para>
        /// <para class="body">
        /// The reset value of SynchronizingDate is Jan 1, 1601.
        /// </para>
        /// <para class="body">
        /// If you specify a DateInterval's SynchronizingDate to any date prior to January 1, 1601 then it will also 
        /// revert back to the reset value.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_DateInterval_SynchronizingDate")]
		[LocalizedCategory("LC_Misc")]
		public DateTime SynchronizingDate 
		{
			get 
			{
				// A null field means no explicit sync date. The getter reports the default, but
				// the serializer and the cycle logic still treat the value as unset.
				if ( this.synchronizingDate == null )
					return defaultSynchronizingDate;

				return (DateTime)this.synchronizingDate;
			}
			set   
			{ 
				this.SetSynchronizingDate( value, true );
			}
		}

		/// <summary>
		/// Returns true if the value of the SynchronizingDate has changed from its 
		/// default value.
		/// </summary>
		/// <returns>
		/// True if the SynchronizingDate has changed from its default value, false otherwise.
		/// </returns>
		protected internal bool ShouldSerializeSynchronizingDate()
		{
			return this.synchronizingDate != null;
		}

		/// <summary>
		/// Resets the SynchronizingDate property to its default value.
		/// </summary>
		public void ResetSynchronizingDate()
		{
			this.SetSynchronizingDate( null, true );
		}

		private void SetSynchronizingDate( Nullable<System.DateTime> value, bool notify )					 
		{
			// Null and an equal value compare without throwing through Nullable lifting, so
			// setting the same value, or resetting when already null, raises no notification.
			if ( value != this.synchronizingDate )
			{
				this.synchronizingDate = value;

				if ( notify )
					this.NotifyPropChange( TimelineViewPropertyIds.SynchronizingDate );
			}
		}

		internal DateTime GetResolvedSynchronizingDate( UltraCalendarInfo calendarInfo )
		{
			DateTime minDate = UltraScheduleControlBase.GetMinDate( calendarInfo );

			// An explicit sync date earlier than the calendar's minimum date is ignored, and the
			// date falls back to minDate.
			if ( this.synchronizingDate != null && 
				this.synchronizingDate >= minDate )
			{
				return (DateTime)this.synchronizingDate;
			}

			if (this.intervalUnits == DateIntervalUnits.Weeks && 
				 calendarInfo != null)
			{
				// Move the default sync date forward so it is aligned on a week boundary.
				//
				int minDateDoW = (int)minDate.DayOfWeek;
				int firstDayOfWeek = (int)calendarInfo.FirstDayOfWeekResolved;

				// The first day of the week is lifted into the range at or after minDate's
				// weekday, so the offset is always 0 to 6 days forward and never moves the date
				// before minDate.
				if ( firstDayOfWeek < minDateDoW )
					firstDayOfWeek += 7;

				int offsetInDays = firstDayOfWeek - minDateDoW;

				if ( offsetInDays > 0 )
				{
					minDate = minDate.AddDays( offsetInDays );
				}
			}

			return minDate;
		}

		internal bool HasSynchronizingDate
		{
			get
			{
				return this.synchronizingDate != null;
			}
		}
        #endregion SynchronizingDate

        #region HorizontalScrollRange

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected internal override TimeSpan HorizontalScrollRange
        {
            get
            {
                return TimeSpan.Zero;
            }
        }
        #endregion HorizontalScrollRange

        #region TimeScaleResolution

        /// <summary>
        /// Gets the <see cref="TimeScaleResolution"/> of this DateInterval
        /// </summary>
        protected internal override TimeScaleResolution TimeScaleResolution 
		{
			get
			{
				switch ( this.intervalUnits )
				{
					case DateIntervalUnits.Days:
						return TimeScaleResolution.Day;

					case DateIntervalUnits.Weeks:
						return TimeScaleResolution.Week;

					case DateIntervalUnits.Months:
						return TimeScaleResolution.Month;

					case DateIntervalUnits.Years:
						return TimeScaleResolution.Year;
				}

				return base.TimeScaleResolution;
			}
		}
        #endregion TimeScaleResolution

        #region HasFixedDuration

        protected internal override bool HasFixedDuration
        {
            get
            {
                return this.intervalUnits == DateIntervalUnits.Days ||
                       this.intervalUnits == DateIntervalUnits.Weeks;
            }
        }
        #endregion HasFixedDuration

        #region ColumnHeaderAppStylingRole

        internal override TimelineViewApplicationStylingRole ColumnHeaderAppStylingRole
		{
			get
			{
				switch ( this.intervalUnits ) 
				{
					case DateIntervalUnits.Days:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDays;

					case DateIntervalUnits.Weeks:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderWeeks;

					case DateIntervalUnits.Months:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMonths;

					default:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderYears;
				}
			}
		}
        #endregion ColumnHeaderAppStylingRole

        #region HeaderTextFormatStyleResolved

        /// <summary>
		/// Returns a <see cref="TimelineViewHeaderTextFormatStyle"/> which reflects the display
		/// style that is being applied to the header text of this interval object.
		/// </summary>
		/// <remarks>
		/// <para>This property exist primarily to allow the user to programmatically determine what style of header
		/// should be for the specified <see cref="DateTimeInterval"/> object. This property is checked internally
		/// at runtime to determine the best way to display the text preset for the object. 
		/// </para>
		/// </remarks>
		/// <seealso cref="TimelineViewHeaderTextFormatStyle"/>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override TimelineViewHeaderTextFormatStyle HeaderTextFormatStyleResolved
		{
			get
			{
				TimelineViewHeaderTextFormatStyle headerTextStyle = this.HeaderTextFormatStyle;

				// An explicit style always wins. The control-wide default is consulted only when
				// no custom header format string has been set.
				if ( headerTextStyle != TimelineViewHeaderTextFormatStyle.Default )
					return headerTextStyle;

				if ( this.ShouldSerializeHeaderTextFormat() == false )
				{
					ITimelineControl timelineControl = this.Control as ITimelineControl;

					if ( timelineControl != null )
					{
						TimelineViewHeaderTextFormatStyle? defaultHeaderTextFormatStyle = timelineControl.DefaultHeaderTextFormatStyle;

						if( defaultHeaderTextFormatStyle != null )
							return (TimelineViewHeaderTextFormatStyle)defaultHeaderTextFormatStyle;
					}
				}

				int interval = this.Interval;

				switch ( this.intervalUnits )
				{
					case DateIntervalUnits.Weeks:
						// Week range will always contain at least two dates, so we have to use a full
						// range for the text to make sense.
						//
						return TimelineViewHeaderTextFormatStyle.FullRange;

					default:
						// Intervals of one unit or less, including zero or negative ones, label
						// each column by its start date alone.
						if ( interval <= 1 )
							return TimelineViewHeaderTextFormatStyle.RangeStart;

						return TimelineViewHeaderTextFormatStyle.FullRange;
				}
			}
		}
        #endregion HeaderTextFormatStyleResolved

        #region NormalSpanDay, NormalSpanWeek, NormalSpanMonth, NormalSpanYear

        internal static TimeSpan NormalSpanDay
        {
            get
            {
                return TimeSpan.FromDays(1);
            }
        }

        internal static TimeSpan NormalSpanWeek
        {
            get
            {
                return TimeSpan.FromDays(7);
            }
        }

        internal static TimeSpan NormalSpanMonth
        {
            get
            {
                return TimeSpan.FromDays(30);
            }
        }

        internal static TimeSpan NormalSpanYear
        {
            get
            {
                return TimeSpan.FromDays(365);
            }
        }
        #endregion NormalSpanDay, NormalSpanWeek, NormalSpanMonth, NormalSpanYear

        #region ShortDatePattern

        /// <summary>
        /// Gets the short date pattern based on current culture info.
        /// </summary>
        public static string ShortDatePattern
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
        }
        #endregion ShortDatePattern
        
        #region Floor

        /// <summary>
        /// Gets the begining of the week , month or year for the specified data time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        protected override DateTime Floor( DateTime dateTime, out TimeSpan duration )
        {
			return this.GetBeginningOfCycle(this.CalendarInfo, dateTime, out duration);
        }
        #endregion Floor

        #region GetBeginningOfCycle

        private DateTime GetBeginningOfCycle( UltraCalendarInfo calendarInfo, DateTime dateTime, out TimeSpan duration )
		{
			duration = TimeSpan.Zero;

			int intervalValue = this.Interval;

			DateTime minDate	= UltraScheduleControlBase.GetMinDate( calendarInfo );
			bool hasSyncDate	= this.HasSynchronizingDate;
			
			DateTime syncDate	= this.GetResolvedSynchronizingDate(calendarInfo);

			DateTime cycleStart = dateTime;

			switch ( this.intervalUnits )
			{
				case DateIntervalUnits.Days:
				case DateIntervalUnits.Weeks:
				{
					if (this.intervalUnits == DateIntervalUnits.Days &&
						hasSyncDate == false &&
						intervalValue == 1)
					{
						// With no sync date set and an interval of one day, the cycle is the
						// calendar day itself, which avoids all of the alignment arithmetic below.
						cycleStart = dateTime.Date;

                        // A default date interval has a duration of 24 hours.
                        //
						duration = TimeSpan.FromDays(1);
						duration = duration.Subtract(TimeSpan.FromSeconds(1));

						return cycleStart;
					}

					int normalDurationInDays = this.intervalUnits == DateIntervalUnits.Weeks ? 7 : 1;

					normalDurationInDays = normalDurationInDays * intervalValue;
				
					// Past this point syncDate has been moved back a whole number of cycles so it
					// is at or before dateTime, which keeps span non-negative and the integer
					// division flooring toward the start of the cycle. Example: a 2-day cycle,
					// sync on the 10th and dateTime on the 5th gives 5 days, then 3 cycles, then 6
					// days back, so the sync becomes the 4th and the cycle runs from the 4th to
					// the 6th.
					if ( dateTime < syncDate )
					{
						// If the time passed to us is earlier than the synchronizing date, then we need to
						// back up by n weeks or days to realign the intervals.
						//
						TimeSpan ts = syncDate.Subtract( dateTime );
						// Rounding up means a dateTime only a few hours before syncDate still
						// counts as one whole day, so the adjusted sync date lands at or before
						// dateTime.
						int daysBetween = (int)Math.Ceiling( ts.TotalDays );

                        // make sure there is at least one day
                        daysBetween = Math.Max(daysBetween, 1);

						// Figure out the exact number of intervals between the reference
						// date and 'dateTime' and then multiply this number
						// by the cycle length to calculate the reference date
						// of the cycle.
						int cyclesBetween = (int)Math.Ceiling( daysBetween / (double)normalDurationInDays );

						// Use the the cyclesBetween to calculate the initial first day of
						// the current cycle
						cyclesBetween *= normalDurationInDays;

						syncDate = syncDate.AddDays( cyclesBetween * -1 );
					}

					TimeSpan span = dateTime.Subtract( syncDate );
					// The cast truncates toward zero, so a partial day within the cycle does not
					// push dateTime into the next cycle.
					int numDaysBetween = (int)span.TotalDays;
					// An Interval of zero makes the cycle length zero, and this guard keeps the
					// division from failing; cycleStart then stays at syncDate.
					int cycleCount = normalDurationInDays > 0 ? numDaysBetween / normalDurationInDays : 0;
					int daysToAdd = normalDurationInDays * cycleCount;
					cycleStart = syncDate.Add( TimeSpan.FromDays( daysToAdd ) );

                    // Cycles end one second before the next one starts, so adjacent ranges never
                    // share a boundary instant.
                    duration = TimeSpan.FromDays(normalDurationInDays);
                    duration = duration.Subtract(TimeSpan.FromSeconds(1));
				}
					break;

				case DateIntervalUnits.Months:
				{
					if ( hasSyncDate == false && intervalValue == 1 )
					{
						cycleStart = new DateTime( dateTime.Year, dateTime.Month, 1 );
					}
					else
					{
						// It may be possible to have the synchronizing date be
						// quite a few months earlier than dateTime. To get around
						// this problem lets compute the number of years that the
						// two dates differ by and back up the synchronizing date
						// by that many years
						int dateTimeYear = dateTime.Year;
						// Moving the sync date back at least as many years as the interval spans
						// means the month arithmetic below starts from a point at or before
						// dateTime. Example: an Interval of 18 gives 2 years back.
						int yearsBack = Math.Max( 1, (int)Math.Ceiling( intervalValue / 12d ) );
						// Clamping to year 1 keeps the DateTime constructor from throwing for
						// dates near DateTime.MinValue.
						dateTimeYear = Math.Max( 1, dateTimeYear - yearsBack );

						// Make sure to update the syncDate variable and not syncDate property
						// since that property could compute a new value
						syncDate = new DateTime( dateTimeYear, syncDate.Month, 1 );

						// compute the total number of months based on the synchronizing date
						int totalSyncDateMonths = syncDate.Year * 12 + syncDate.Month;

						// compute the total number of months based on dateTime
						int totalDateTimeMonths = dateTime.Year * 12 + dateTime.Month;

						// compute the interval between the two dates in total months
						int totalDifferenceMonths = totalDateTimeMonths - totalSyncDateMonths;

						// now calculate how many subdivisions would be between the two dates
						int totalDiffSubdivisions = totalDifferenceMonths / intervalValue;

						// calculate the year and month for the synchronizingDate based
						// on the cycle containing dateTime
						int totalCycleStartMonth = totalSyncDateMonths + (totalDiffSubdivisions * intervalValue);

						int intervalMonth = 0;

						// Because the month is 1-based, the remainder is 0 for December. Example:
						// 2024*12+12 = 24300, and DivRem gives 2025 with remainder 0, which the
						// next step turns back into year 2024, month 12.
						int intervalYear = Math.DivRem( totalCycleStartMonth, 12, out intervalMonth );

						// if the reaminder is zero then this is the 12th month of
						// the previous year
						if ( intervalMonth == 0 )
						{
							intervalYear = Math.Max( 1, intervalYear - 1 );
							intervalMonth = 12;
						}
						
						// use the day from the synchronizing date if forced, otherwise use the 1st day of the month
						int intervalDay = hasSyncDate ? this.synchronizingDate.Value.Day : 1;

						// limit the day to the max days in this month
						intervalDay = Math.Min( intervalDay, UltraTimelineView.GetDaysInMonth( intervalYear, intervalMonth ) );

						// set the date for the beginning of the interval
						cycleStart = new DateTime( intervalYear, intervalMonth, intervalDay );

						// verify that this is not after dateTime
						if ( hasSyncDate && cycleStart > dateTime )
						{
							// back up one interval and repeat the creation of cycleStart
							DateTime backupDate = new DateTime( cycleStart.Year, cycleStart.Month, 1 );
							backupDate = backupDate.AddMonths( intervalValue * -1 );
							
							intervalDay = this.synchronizingDate.Value.Day;

							intervalDay = Math.Min( intervalDay, UltraTimelineView.GetDaysInMonth( backupDate ) );

							// set the date for the beginning of the interval
							cycleStart = new DateTime( backupDate.Year, backupDate.Month, intervalDay );
						}

						DateTime nextCycleStart = cycleStart.AddMonths( intervalValue );

						// The duration is the real length of the cycle, which varies with month
						// lengths, so unlike Days and Weeks it has no 1-second trim.
						duration = nextCycleStart.Subtract( cycleStart );
					}
				}
					break;

				case DateIntervalUnits.Years:
				{
					if ( hasSyncDate == false && intervalValue == 1 )
					{
						cycleStart = new DateTime( dateTime.Year, 1, 1 );
					}
					else
					{
						// The sync year is reduced to its phase relative to minDate, keeping the
						// same month and day, so the year difference below stays small. Example:
						// minDate year 1601, sync year 2004, Interval 3 gives 403 % 3 = 1, so the
						// reset year is 1602.
						if ( syncDate > minDate )
						{
							int syncDifference = syncDate.Year - minDate.Year;

							int remainder = 0;

							Math.DivRem( syncDifference, intervalValue, out remainder );

							int resetYear = minDate.Year + remainder;

							int day = syncDate.Day;

							// This clamps February 29 when the reset year is not a leap year.
							day = Math.Min( day, UltraTimelineView.GetDaysInMonth( resetYear, syncDate.Month ) );
						
							syncDate = new DateTime( resetYear, syncDate.Month, day );
						}

						int difference = dateTime.Year - syncDate.Year;

						// Rounding up can overshoot by one cycle past dateTime, and the check that
						// follows steps back one interval to correct for it.
						int numIntervals = (int)Math.Ceiling( (double)difference / intervalValue );

						cycleStart = syncDate.AddYears( numIntervals * intervalValue );

						if ( cycleStart > dateTime )
							cycleStart = cycleStart.AddYears( intervalValue * -1 );

						DateTime nextCycleStart = cycleStart.AddYears( intervalValue );

						duration = nextCycleStart.Subtract( cycleStart );
					}
				}
					break;
			}

			return cycleStart;
		}
        #endregion GetBeginningOfCycle

        #region GetNextDate

        /// <summary>
        /// Returns the next date based on the interval units and resolution.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="forward"></param>
        /// <returns></returns>
        public override DateTime GetNextDate( DateTime date, bool forward )
		{
			int sign = forward ? 1 : -1;

			// floor the incoming date based on our settings.
			date = this.Floor( date );
			
			DateTime nextDate = date;

			switch ( this.intervalUnits )
			{
				case DateIntervalUnits.Months:
				{
					nextDate = date.AddMonths( this.Interval * sign );

					// Make sure the day falls on the proper day
					if ( this.synchronizingDate != null )
					{
						int day = this.synchronizingDate.Value.Day;

						if ( day != nextDate.Day )
						{
							day = Math.Min( day, UltraTimelineView.GetDaysInMonth( nextDate ) );

							// set the date for the beginning of the interval
							nextDate = new DateTime( nextDate.Year, nextDate.Month, day );
						}
					}
				}
					break;

				case DateIntervalUnits.Years:
				{
					nextDate = date.AddYears( this.Interval * sign );

					// Make sure the day falls on the proper day
					if ( this.synchronizingDate != null )
					{
						int day = this.synchronizingDate.Value.Day;
						int month = this.synchronizingDate.Value.Month;

						// AddYears moves Feb 29 to Feb 28 in non-leap years, so the sync month and
						// day are restored and clamped to the month length.
						if ( day != nextDate.Day || month != nextDate.Month )
						{
							day = Math.Min( day, UltraTimelineView.GetDaysInMonth( nextDate.Year, month ) );

							// set the date for the beginning of the interval
							nextDate = new DateTime( nextDate.Year, month, day );
						}
					}
				}
					break;

				default:
				{
					// multiply the interval by 7 for weeks
					int intervalValue = this.intervalUnits == DateIntervalUnits.Days ? this.Interval : this.Interval * 7;

					nextDate = date.AddDays( intervalValue * sign );
				}
					break;
			}

			return nextDate;
		}
        #endregion GetNextDate

        #region ShouldSerialize
        /// <summary>
		/// Returns true if the property has been changed from its 
		/// original default value
		/// </summary>
		/// <returns>true if any interval properties to be persisted</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeIntervalUnits() || this.ShouldSerializeSynchronizingDate();
		}
        #endregion ShouldSerialize

        #region Reset
        /// <summary>
		/// Resets the properties of this item to their default values
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ResetIntervalUnits();
			this.ResetSynchronizingDate();
		}
        #endregion Reset

        #region ToString

        /// <summary>
		/// Returns a string that represents the value of this object.
		/// </summary>
		/// <returns>String defining the type and interval</returns>
		public override string ToString()
		{
			string interval = null;
			string units = null;
			
			if ( this.Interval == 1 )
			{
				switch ( this.IntervalUnits )
				{
					case DateIntervalUnits.Days:	units = "LOC_Day"; break;
					case DateIntervalUnits.Months:	units = "LOC_Month"; break;
					case DateIntervalUnits.Weeks:	units = "LOC_Week"; break;
					case DateIntervalUnits.Years:	units = "LOC_Year"; break;

				}
			}
			else 
			{
				switch ( this.IntervalUnits )
				{
					case DateIntervalUnits.Days:	units = "LOC_Days"; break;
					case DateIntervalUnits.Months:	units = "LOC_Months"; break;
					case DateIntervalUnits.Weeks:	units = "LOC_Weeks"; break;
					case DateIntervalUnits.Years:	units = "LOC_Years"; break;

				}
			}
			interval = string.Format(
				SR.GetString(units), this.Interval );

			return string.Format(
				"{0}: {1}", this.GetType().Name , interval);
		}
        #endregion ToString

        #region TranslateRangeForLogicalDay

        protected internal override void TranslateRangeForLogicalDay( ref DateTime start, ref DateTime end, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration )
        {
            start = start.Add(logicalDayOffset);
            int interval = this.Interval;

            // A single-day interval is rebuilt from the shifted start plus the logical day length.
            // Other spans keep their end, trimmed by however much shorter the logical day is than
            // the default.
            if (this.intervalUnits	== DateIntervalUnits.Days && interval == 1)
            {
				end = start.Add(logicalDayDuration).AddSeconds(-1);
				return;
            }

            end = end.Add(logicalDayOffset);
            TimeSpan diff = UltraCalendarInfo.defaultLogicalDayDuration.Subtract(logicalDayDuration);
            end = end.Subtract(diff);

        }
        #endregion TranslateRangeForLogicalDay

		#region GetSynchronizingDate

		internal override DateTime? GetSynchronizingDate()
		{
			return synchronizingDate;
		}

		#endregion // GetSynchronizingDate

    #region Base class overrieds

        #region DeserializationConstructor

        protected DateInterval( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            foreach ( SerializationEntry entry in info )
                switch ( entry.Name )
                {
                    case "IntervalUnits":
                        this.intervalUnits = (DateIntervalUnits)Utils.DeserializeProperty( entry, typeof( DateIntervalUnits ), DateIntervalUnits.Days );
                        continue;

                    case "SynchronizingDate":
                        // The cast to DateTime fails if the helper returns the null default, so
                        // this relies on the entry holding a value. It exists only when the sync
                        // date was set, since GetObjectData writes it only then.
                        this.synchronizingDate = (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), null );
                        continue;
                }
        }
        #endregion DeserializationConstructor

        #region GetObjectData (ISerializable)
		
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {	
            base.GetObjectData( info, context );
            if ( ShouldSerializeIntervalUnits() )
                Utils.SerializeProperty( info, "IntervalUnits", this.intervalUnits );
            if ( ShouldSerializeSynchronizingDate() )
				Utils.SerializeProperty( info, "SynchronizingDate", this.synchronizingDate );
        }
        #endregion GetObjectData    
    
        #region InitializeFrom

        /// <summary>
		/// this method is used to initialize data from another source object
		/// </summary>
		/// <param name="source">The source</param>
		public void InitializeFrom( DateInterval source )
		{
			this.InitializeFrom( source, false );
			// The fields are assigned directly, not through the properties, so only the single
			// InitializeFrom notification below is raised and not one per property.
			this.intervalUnits = source.intervalUnits;
			this.synchronizingDate = source.synchronizingDate;

            // raise an InitializeFrom notification which will call back into
            // code in the ultra-level property
            this.NotifyPropChange(TimelineViewPropertyIds.DateTimeInterval_InitializeFrom);
        }

        #endregion InitializeFrom

        #region Clone

        /// <summary>
		/// Returns a copy of this DateInterval.
		/// </summary>
		/// <remarks>
		/// This method allows you to create a copy of a DateInterval object.
		/// </remarks>
		public override DateTimeInterval Clone()
		{
			DateInterval clone = new DateInterval();
			clone.InitializeFrom(this);
			return clone;
		}

            #region ICloneable.Clone

        object ICloneable.Clone()
        {
            return this.Clone();
        }
            #endregion ICloneable.Clone

        #endregion Clone
    #endregion Base class overrieds
	}

    #endregion DateInterval class
}
