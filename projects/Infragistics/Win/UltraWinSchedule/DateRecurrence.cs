using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;



namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Defines the complete recurrence pattern information about a recurring Appointment in a schedule control.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A <b>DateRecurrence</b> instance that is assigned to the <see cref="Appointment.Recurrence"/> property of an 
	/// <see cref="Appointment"/> determines whether the Appointment represents a single (non-recurring) event or an Appointment series.
	/// </para>
	/// </remarks>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Appointment.Recurrence"/>
    [Serializable()]
    public class DateRecurrence : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Member Variables

        internal static readonly int defaultPatternDayOfMonth = 0;
        internal static readonly RecurrencePatternDaysOfWeek defaultPatternDaysOfWeek = RecurrencePatternDaysOfWeek.None;
        internal static readonly RecurrencePatternFrequency defaultPatternFrequency = RecurrencePatternFrequency.Weekly;
        internal static readonly int defaultPatternInterval = 1;
        internal static readonly int defaultPatternMonthOfYear = 0;
        internal static readonly RecurrencePatternOccurrenceOfDayInMonth defaultPatternOccurrenceOfDayInMonth = RecurrencePatternOccurrenceOfDayInMonth.None;
        internal static readonly RecurrencePatternType defaultPatternType = RecurrencePatternType.Explicit;
        internal static readonly int maxPatternDayOfMonth = 31;
        internal static readonly int maxPatternMonthOfYear = 12;
        internal static readonly int maxMaxOccurrences = 999;

		internal static readonly DateTime defaultRangeEndDate = DateTime.MinValue;
		internal static readonly DateTime defaultRangeStartDate = DateTime.MinValue;

		private bool isInVerifyPropertySetting;

		private int patternDayOfMonth = defaultPatternDayOfMonth;
		private RecurrencePatternDaysOfWeek patternDaysOfWeek = defaultPatternDaysOfWeek;
		private RecurrencePatternFrequency patternFrequency = defaultPatternFrequency;
		private int patternInterval = defaultPatternInterval;
		private int patternMonthOfYear = defaultPatternMonthOfYear;
		private RecurrencePatternOccurrenceOfDayInMonth patternOccurrenceOfDayInMonth = defaultPatternOccurrenceOfDayInMonth;
		private RecurrencePatternType patternType = defaultPatternType;
		private DateTime rangeEndDate = defaultRangeEndDate;
		private DateTime rangeStartDate = defaultRangeStartDate;

		#endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DateRecurrence"/> class.
        /// </summary>
        public DateRecurrence()
			: this(defaultRangeStartDate)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="DateRecurrence"/> class using the specified value as the effective start date for the new pattern.
        /// </summary>
        /// <param name="rangeStartDate">A <see cref="DateTime"/> that specifies the effective start date for the new pattern.</param>
        /// <remarks>
        /// <para class="body">
        /// The specified <b>DateTime</b> value becomes the effective start date for <see cref="DateRecurrence"/> that this constructor returns.  
        /// </para>
        /// </remarks>
		public DateRecurrence(DateTime rangeStartDate)
            : this(rangeStartDate, true)
		{
			this.rangeEndDate = UltraCalendarInfo.maxDateDefault;
		}

        /// <summary>
        /// Initializes instance variables
        /// </summary>
        /// <param name="rangeStartDate">Effective start date</param>
        /// <param name="adjustRangeStartDate">indicates whether or not the range start date should be adjusted if it is set to minvalue</param>
        internal DateRecurrence(DateTime rangeStartDate, bool adjustRangeStartDate)
		{
			// The declared defaults will initialize the various
			// properties.
			//
			if (adjustRangeStartDate && rangeStartDate == DateTime.MinValue)
				rangeStartDate = UltraCalendarInfo.minDateDefault;

			this.rangeStartDate = rangeStartDate;
			this.rangeEndDate = UltraCalendarInfo.maxDateDefault;
		}

		#endregion Constructors
	


		#region Internal properties

		internal virtual TimeSpan _OccurrenceDuration
		{
			get { return TimeRange.MaxValue; }
		}

		internal virtual DateTime _OccurrenceStartTime
		{			
			get { return DateTime.MinValue; }
		}
		

		#endregion Internal properties

        #region Protected methods

		//	The CalendarInfoForAppointments property allows
		//	derived DateRecurrence classes to return a
		//	different CalendarInfo object.
		internal virtual UltraCalendarInfo CalendarInfoForAppointments
		{
			get { return null; }
		}


		internal virtual Appointment GetVariance(DateTime occurrenceDate)
		{
			return null;
		}


		internal virtual Appointment GetAppointmentForOccurrence(DateTime occurrenceDate)
		{
			return null;
		}

		internal virtual System.Collections.Generic.List<Appointment> GetVariances(DateTime occurrenceDate)
		{
			return null;
		}

        internal bool GenerateOccurrences( ArrayList list
										, DateTime rangeStartDate
										, DateTime rangeEndDate
										, RecurrenceEngineTaskType task )
        {
			// Generating into a list is pointless without one, so a null list for GetOccurrences
			// reports no activity rather than throwing.
			if ( task == RecurrenceEngineTaskType.GetOccurrences &&
				list == null )
				return false;

			// Seconds are stripped from both bounds so that the date comparisons below agree with
			// occurrence times, which are built from hours and minutes only.
			rangeStartDate	= UltraCalendarInfo.RemoveSeconds( rangeStartDate );
			rangeEndDate	= UltraCalendarInfo.RemoveSeconds( rangeEndDate );

			bool supportsAppointments	= SupportsAppointments;

            // A recurrence that produces appointments cannot produce anything without a root
            // appointment to copy from, so it reports no activity.
            if (supportsAppointments && _RootAppointment == null)
				return false;

			// make sure entered value isn't flipped
			if (rangeStartDate > rangeEndDate)
			{
				DateTime temp = rangeStartDate;
				rangeStartDate = rangeEndDate;
				rangeEndDate = temp;
			}

			UltraCalendarInfo calendarInfo = this.CalendarInfoForAppointments;

            // When a calendar info is available, a range entirely outside its MinDate..MaxDate
            // window cannot contain a displayable occurrence.
            if (calendarInfo != null)
            {
                if (rangeEndDate < calendarInfo.MinDate || rangeStartDate > calendarInfo.MaxDate)
                    return false;
            }

			// calculate the end of the recurrence
			DateTime endOfRecurrence = task == RecurrenceEngineTaskType.CalculateRangeEndDate || task == RecurrenceEngineTaskType.GetNextOccurrence ? DateTime.MaxValue : this.EndOfRecurrence;

			// An occurrence that starts exactly at the end of the recurrence is still accepted
			// when it has no duration; one with any duration would lie wholly after the end.
			if (rangeEndDate < this.RangeStartDate ||
				rangeStartDate > endOfRecurrence ||
				(rangeStartDate == endOfRecurrence && this._OccurrenceDuration > TimeSpan.Zero))
				return false; // the range lies outside the recurrence

			int occurrenceCount = 0;
			// Generation starts from the start of the requested day, then moves back far enough
			// that interval counting stays aligned with the pattern start.
			DateTime dateOfOccurrence = GetExactOccurrenceStartDateTime(rangeStartDate.Date);

			dateOfOccurrence = this.GetFirstOccurrenceDateForDateRange(dateOfOccurrence);

			// when counting occurrences, start counting from the beginning of the recurrence
			if (this._RangeLimit == RecurrenceRangeLimit.LimitByNumberOfOccurrences && task == RecurrenceEngineTaskType.GetOccurrences)
				dateOfOccurrence = this.RangeStartDate.Date;

            // Cache the range limit, it can never change.
            RecurrenceRangeLimit limit          = this._RangeLimit;
			bool atLeastOneOccurrenceInRange	= false;
            int patternInterval                 = this.PatternInterval;
            int _RangeMaxOccurrences            = this._RangeMaxOccurrences;
            RecurrencePatternFrequency patternFrequency = this.PatternFrequency;

			switch (patternFrequency)
			{
				case RecurrencePatternFrequency.Daily:
                    {
                        // The first step is one day so that every candidate is visited until an
                        // occurrence is generated; after that the step can jump by the full
                        // interval, as set further down.
                        int interval        = 1;
                        TimeSpan timeSpan   = new TimeSpan(interval, 0, 0, 0);

                        // Candidates before the recurrence start can never be occurrences, so
                        // generation begins no earlier than RangeStartDate.
                        if (dateOfOccurrence < RangeStartDate)
                            dateOfOccurrence = RangeStartDate;

                        // For appointment-backed recurrences this records the start times already
                        // emitted, so that ShouldSkipOccurrence drops a second candidate that
                        // resolves to the same start time. Its capacity follows the output list
                        // when there is one.
                        Hashtable generatedOccurrences = supportsAppointments
                            ? ( list != null ? new Hashtable( list.Capacity )
                                            : new Hashtable( 32 ) )
                            : null;

                        while (dateOfOccurrence <= rangeEndDate)
                        {
                            // With AllWeekdays, Saturdays and Sundays are passed over without
                            // being counted, so a count limit counts weekdays only.
                            if (this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
                            {
                                if (dateOfOccurrence.DayOfWeek == System.DayOfWeek.Saturday || dateOfOccurrence.DayOfWeek == System.DayOfWeek.Sunday)
                                {
                                    dateOfOccurrence = dateOfOccurrence.Add(timeSpan);
                                    continue;
                                }
                            }

                            DateTime occurrenceStartDate;
                            // The out value is the candidate's date combined with the occurrence
                            // start time; it is both the variance key and the value stored in the
                            // list.
                            bool skipOccurrence             = ShouldSkipOccurrence(dateOfOccurrence, generatedOccurrences, out occurrenceStartDate );

                            bool isOccurrenceInRange        = this.IsOccurrenceInRange(occurrenceStartDate, rangeStartDate, rangeEndDate);

                            if (!skipOccurrence)
                            {
                                occurrenceCount++;

                                // CalculateRangeEndDate stops at the Nth generated occurrence and
                                // stores its date as the end of the range. The method then returns
                                // only whether that last occurrence fell inside the requested
                                // window.
                                if (occurrenceCount == _RangeMaxOccurrences && task == RecurrenceEngineTaskType.CalculateRangeEndDate)
                                {
                                    this.rangeEndDate	= dateOfOccurrence;
                                    return isOccurrenceInRange;
                                }

                                // Because && binds tighter than ||, a date outside the min/max
                                // range ends generation whatever the range limit is; the count and
                                // date tests each apply only to their own limit kind.
                                if ((RecurrenceRangeLimit.LimitByNumberOfOccurrences == limit && occurrenceCount > _RangeMaxOccurrences) ||
                                    (RecurrenceRangeLimit.LimitByDate == limit && dateOfOccurrence > endOfRecurrence || !this.IsDateInMinMaxRange(dateOfOccurrence)))
                                {
                                    break;
                                }

								// Occurrences outside the requested window still advance the count
								// above, which keeps a count limit correct, but they are neither
								// emitted nor looked up as variances.
								if (isOccurrenceInRange)
								{
									Appointment variance = this.GetVariance(occurrenceStartDate);
									bool hasVariance = variance != null;
									bool isVarianceRemoved = hasVariance && variance.IsRemoved;
									
									// This flag is overwritten on each in-range occurrence, so a
									// removed variance on the last one clears a true value left by
									// an earlier one.
									atLeastOneOccurrenceInRange = !isVarianceRemoved;

									// When a variance exists it replaces the generated occurrence,
									// so nothing is emitted here for that date.
									if ( !hasVariance )
									{
										if ( supportsAppointments )
											generatedOccurrences.Add(
												occurrenceStartDate, null );
								
										if ( list != null )
											list.Add( supportsAppointments
												? this.GetAppointmentForOccurrence( occurrenceStartDate )
												: (object)occurrenceStartDate );

										//	Next day of the week to consider...
										if ( interval == 1 &&
											patternInterval > 1 &&
											this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.All )
										{
											interval	= patternInterval;
											timeSpan	= new TimeSpan(interval, 0, 0, 0);
										}
									}

									// For GetNextOccurrence the first live occurrence ends the
									// search. If variances exist for that date, the first one
									// starting at or after the range start replaces whatever was
									// put in the list.
									if (task == RecurrenceEngineTaskType.GetNextOccurrence)
									{
										if (atLeastOneOccurrenceInRange)
										{
											List<Appointment> variances
												= this.GetVariances(occurrenceStartDate);

											if (variances != null && variances.Count > 0)
											{
												foreach (Appointment varianceAppt in variances)
												{
													if (varianceAppt.StartDateTime >= rangeStartDate)
													{
														// The list is cleared first so that the result holds
														// exactly one entry, the variance.
														list.Clear();
														list.Add( supportsAppointments
																? (object)varianceAppt
																: (object)occurrenceStartDate );
														break;
													}
												}
											}
											return true;
										}
									}
									else if (task == RecurrenceEngineTaskType.QueryHasActivity)
									{
										// QueryHasActivity needs only a yes or no, so the first
										// live occurrence answers it.
										if (atLeastOneOccurrenceInRange)
											return true;
									}
								}
							}

                            dateOfOccurrence = dateOfOccurrence.Add(timeSpan);
                        }
					}
					break;

				case RecurrencePatternFrequency.Weekly:
                {
				    // setup the starting date to be the beginning of the first week
				    TimeSpan _7days	= new TimeSpan(7, 0, 0, 0);
				    // Weeks are counted from the calendar's first day of the week, or from Sunday
				    // when no calendar info is available. ShouldSkipOccurrence uses the same rule,
				    // so both agree on which weeks are active.
				    System.DayOfWeek firstDayOfWeekSetting = calendarInfo != null ? (System.DayOfWeek)calendarInfo.FirstDayOfWeekResolved : System.DayOfWeek.Sunday;
				    RecurrencePatternDaysOfWeek firstDay = GetRecurrencePatternDaysOfWeekFromDayOfWeek(
						firstDayOfWeekSetting );
            	
				    // This moves back at most six days to the first day of the week containing the
				    // start date, so each pass of the loop below covers a whole week in display
				    // order.
				    while (dateOfOccurrence.DayOfWeek != (firstDayOfWeekSetting))
					    dateOfOccurrence = dateOfOccurrence.AddDays(-1);

				    while (dateOfOccurrence <= rangeEndDate)
				    {
					    // loop for each mustered-to-appear day in the week
					    int counter = 0;
					    bool exceededLimit = false;
					    // The seven day flags are listed starting at the week's first day.
					    // Position n in the list is therefore the date n days after
					    // dateOfOccurrence.
					    List<RecurrencePatternDaysOfWeek> temp	= GetRecurrencePatternDaysOfWeek(firstDay);

					    foreach (RecurrencePatternDaysOfWeek day in temp)
					    {
						    DateTime nextOccurrence = counter == 0 ? dateOfOccurrence : dateOfOccurrence.AddDays(counter);

						    // Reaching a day past the requested end ends both this week and the
						    // outer loop.
						    if (nextOccurrence > rangeEndDate)
						    {
							    exceededLimit = true;
							    break;
						    }

						    counter++;
						  
                            bool isOccurrenceInRange = this.IsOccurrenceInRange(nextOccurrence, rangeStartDate, rangeEndDate);
						    
                            // This drops every day in a week that is not a multiple of
                            // patternInterval weeks after the pattern's first week.
                            bool skipOccurrence = this.ShouldSkipOccurrence(nextOccurrence);

                            if (!skipOccurrence)
						    {
							    // The end test compares the real start time of the occurrence,
							    // meaning the date plus the occurrence start time, against the end
							    // of the recurrence.
							    DateTime nextOccurrenceLimit = nextOccurrence.Date + this._OccurrenceStartTime.TimeOfDay;

							    if (nextOccurrenceLimit > endOfRecurrence)
								    break;

							    RecurrencePatternDaysOfWeek pattern = day;

							    // The day is counted only when its flag is set in
							    // PatternDaysOfWeek. Days of the start week that fall before
							    // RangeStartDate are not counted, which keeps a count limit from
							    // being used up by dates before the series begins.
							    if ((this.PatternDaysOfWeek & pattern) == (pattern))
							    {
								    if (nextOccurrence.Date >= this.RangeStartDate.Date)
									    occurrenceCount++;
							    }

							    if ( occurrenceCount == _RangeMaxOccurrences && 
								    task == RecurrenceEngineTaskType.CalculateRangeEndDate )
							    {
								    this.rangeEndDate = nextOccurrence;
								    return isOccurrenceInRange;
							    }

							    if (limit == RecurrenceRangeLimit.LimitByNumberOfOccurrences && occurrenceCount > _RangeMaxOccurrences)
							    {
								    exceededLimit = true;
								    break;
							    }
							    else if (limit == RecurrenceRangeLimit.LimitByDate && nextOccurrence.Date > endOfRecurrence)
							    {
								    exceededLimit = true;
								    break;
							    }

                                // A date outside the min/max range still counts toward the limit,
                                // but it is never emitted.
                                if(!IsDateInMinMaxRange(nextOccurrence))
                                {
                                    isOccurrenceInRange = false;
                                }

							    if ((this.PatternDaysOfWeek & pattern) == (pattern))
							    {
								    if ( isOccurrenceInRange )
								    {
									    Appointment variance = this.GetVariance(nextOccurrence);
									    bool hasVariance = variance != null;
									    bool isVarianceRemoved = hasVariance && variance.IsRemoved;
									
									    atLeastOneOccurrenceInRange = !isVarianceRemoved;

									    if (!hasVariance)
									    {								
										    if (list != null)
											    list.Add( supportsAppointments
													    ? this.GetAppointmentForOccurrence( nextOccurrence )
													    : (object)nextOccurrence );

										    // After the first emitted occurrence the outer loop
										    // steps by whole intervals. Example: with interval 2
										    // it steps 14 days, so the skipped weeks are never
										    // visited. Until then it steps 7 days, which lets the
										    // search reach the first active week.
										    _7days = new TimeSpan(patternInterval * 7, 0, 0, 0);
									    }

									    if (task == RecurrenceEngineTaskType.GetNextOccurrence)
									    {
										    if (atLeastOneOccurrenceInRange)
											    return true;
									    }
									    else if (task == RecurrenceEngineTaskType.QueryHasActivity)
									    {
										    if (atLeastOneOccurrenceInRange)
											    return true;
									    }
								    }
							    }	// bitwise if
						    }	// check for end of week
					    }

					    if (exceededLimit)
						    break;

					    dateOfOccurrence = dateOfOccurrence.Add(_7days);
				    }
				}
				break;
				
				case RecurrencePatternFrequency.Monthly:
				case RecurrencePatternFrequency.Yearly:
				{
                    bool isYearly = patternFrequency == RecurrencePatternFrequency.Yearly;
					// Monthly candidates are normalized to the 1st of their month, and yearly
					// candidates to January 1st. The loop then steps one month at a time and tests
					// each month against the pattern.
					dateOfOccurrence					= new DateTime(dateOfOccurrence.Year, isYearly ? 1 : dateOfOccurrence.Month, 1, dateOfOccurrence.Hour, dateOfOccurrence.Minute, 0);

                    // Cache these properties, they never change and actually do a little bit of work.
                    DateTime startDate      = RangeStartDate;
					// Months are numbered on a single running scale, so that distances across year
					// boundaries work. Example: March 2024 gives 2024*12+3 = 24291.
					int startDateMonth = startDate.Year * 12 + startDate.Month;
					int monthOfInitialOccurrence = PatternMonthOfYear;
					// A month of 0, the default, is treated as January.
					monthOfInitialOccurrence			= Math.Max(monthOfInitialOccurrence, 1);
					
					while (dateOfOccurrence <= rangeEndDate)
					{
                        bool matchesPattern = false;

                        if (isYearly)
                            matchesPattern = monthOfInitialOccurrence == dateOfOccurrence.Month;
                        else
                        {
                            int month = dateOfOccurrence.Year * 12 + dateOfOccurrence.Month;
                            int remainder = month - startDateMonth;
                            // A month matches when its distance from the start month is a multiple
                            // of the interval. Example: start 24291 with interval 3 matches 24294
                            // and 24297. Months before the start give negative remainders, and
                            // these also match when divisible.
                            matchesPattern = patternInterval == 1 || 
                                            remainder % patternInterval == 0;
                        }

                        if (!matchesPattern)
						{
							dateOfOccurrence = dateOfOccurrence.AddMonths(1);
							continue;
						}

						DateTime nextOccurrence = dateOfOccurrence;
						int patternDayOfMonth = PatternDayOfMonth;

						// The day of month is clamped into the month. Example: 31 in February 2023
						// gives 28, and the default 0 gives 1.
						patternDayOfMonth = Math.Min(patternDayOfMonth, GetTotalNumberOfDaysInMonth(dateOfOccurrence));
						patternDayOfMonth = Math.Max(patternDayOfMonth, 1);

						if (isYearly)
						{
							nextOccurrence = new DateTime(dateOfOccurrence.Year, monthOfInitialOccurrence, patternDayOfMonth, dateOfOccurrence.Hour, dateOfOccurrence.Minute, 0);
						}
						else
						{
							nextOccurrence = new DateTime(dateOfOccurrence.Year, dateOfOccurrence.Month, patternDayOfMonth, dateOfOccurrence.Hour, dateOfOccurrence.Minute, 0);
						}

						// For a calculated pattern, the weekday and ordinal rule replaces the
						// explicit day. The date returned carries no time of day.
						if (this.PatternType == RecurrencePatternType.Calculated)
						{
							nextOccurrence = GetDateByDayOfWeekAndOccurrenceOfDayInMonth(dateOfOccurrence, PatternDaysOfWeek, PatternOccurrenceOfDayInMonth);
						}

						bool isOccurrenceInRange = IsOccurrenceInRange(nextOccurrence, rangeStartDate, rangeEndDate);

						// As in the weekly branch, every occurrence from the recurrence start on is
						// counted, whether or not it lies inside the requested window.
						if (nextOccurrence.Date >= startDate.Date)
							occurrenceCount++;

						if (occurrenceCount == _RangeMaxOccurrences &&
							task == RecurrenceEngineTaskType.CalculateRangeEndDate)
						{
							this.rangeEndDate = nextOccurrence;
							return isOccurrenceInRange;
						}

						// As in the daily branch, a date outside the min/max range always ends
						// generation, whatever the range limit.
						if ((RecurrenceRangeLimit.LimitByNumberOfOccurrences == limit && occurrenceCount > _RangeMaxOccurrences) ||
						    (RecurrenceRangeLimit.LimitByDate == limit && nextOccurrence > endOfRecurrence || !this.IsDateInMinMaxRange(nextOccurrence)))
						{
							break;
						}
						
						if (isOccurrenceInRange)
						{
							Appointment variance = this.GetVariance(nextOccurrence);
							bool hasVariance = variance != null;
							bool isVarianceRemoved = hasVariance && variance.IsRemoved;
									
							atLeastOneOccurrenceInRange = !isVarianceRemoved;

							if ( !hasVariance && list != null )
								list.Add( supportsAppointments
										? this.GetAppointmentForOccurrence( nextOccurrence )
										: (object)nextOccurrence );

							if (task == RecurrenceEngineTaskType.GetNextOccurrence)
							{
								if (atLeastOneOccurrenceInRange)
									return true;
							}
							else if (task == RecurrenceEngineTaskType.QueryHasActivity)
							{
								if (atLeastOneOccurrenceInRange)
									return true;
							}
						}

						dateOfOccurrence = dateOfOccurrence.AddMonths(1);
					}
				}
				break;
			}

            // When calculating the range end date, make sure it doesn't fall outside
            // the min/max dates. Since there is no way to go back to the calendar info
            // and set the min/max dates, limit the date to the calendar info's min/max date.
            // 
            // Derived classes might not provide a calendar info so be sure to check for null.
            //
            if (task == RecurrenceEngineTaskType.CalculateRangeEndDate && calendarInfo != null)
            {
                if (this.rangeEndDate < calendarInfo.MinDate || this.rangeEndDate > calendarInfo.MaxDate)
                    this.rangeEndDate = calendarInfo.MaxDate;
            }

            return atLeastOneOccurrenceInRange;
		}

		/// <summary>
		/// Lists the seven single-day flags in week order, starting at start and wrapping from
		/// Saturday back to Sunday. Each following flag is twice the previous one. Example:
		/// starting at Monday gives Monday through Saturday, then Sunday.
		/// </summary>
		private static List<RecurrencePatternDaysOfWeek> GetRecurrencePatternDaysOfWeek(RecurrencePatternDaysOfWeek start)
		{
			List<RecurrencePatternDaysOfWeek> list = new List<RecurrencePatternDaysOfWeek>(7);
			RecurrencePatternDaysOfWeek current = start;

			for (int i = 7; i > 0; i--)
			{
				list.Add(current);

				if (current == RecurrencePatternDaysOfWeek.Saturday)
					current = RecurrencePatternDaysOfWeek.Sunday;
				else
					current = (RecurrencePatternDaysOfWeek)((int)current * 2);
			}

			return list;
		}

		/// <summary>
		/// Returns the date from which generation should start for a window beginning at
		/// rangeStart. It steps back one pattern period, or at least a week, so that an occurrence
		/// that began earlier can still be generated, and it never returns a date before
		/// RangeStartDate.
		/// </summary>
		internal DateTime GetFirstOccurrenceDateForDateRange(DateTime rangeStart)
		{
			// Make sure the start range is after the RangeStartDate when looking at occurrences for appointment view.
			//
			DateTime start = this.RangeStartDate;
			TimeSpan delta = rangeStart.Subtract(start);

			// When the window begins less than a week after the recurrence start, generation
			// simply begins at the recurrence start.
			if ((int)delta.TotalDays < 7f)
				return start;

			DateTime returnValue = rangeStart;
			RecurrencePatternFrequency frequency	= PatternFrequency;
			int interval							= PatternInterval;
			double durationInDays					= _OccurrenceDuration.TotalDays;

			switch (frequency)
			{
				case RecurrencePatternFrequency.Daily:
				case RecurrencePatternFrequency.Weekly:

					int anticipatedInterval = frequency == RecurrencePatternFrequency.Weekly ? 7 : 1;

					anticipatedInterval *= interval;

					// The step back is at least seven days and never more than the distance to the
					// recurrence start. Example: weekly with interval 3 and a window 30 days in
					// steps back 21 days.
					int interval2 = Math.Max(anticipatedInterval, 7);

					// We don't have to worry about the end date when back tracking
					// from the range start.
					//
					interval2 = Math.Min(interval2, (int)delta.TotalDays);
					returnValue = rangeStart.AddDays(interval2 * -1);
					break;

				case RecurrencePatternFrequency.Yearly:
					
					// go back a year
					returnValue	= rangeStart.AddYears(-1);
					break;
				
                case RecurrencePatternFrequency.Monthly:
                default:
                    // Monthly patterns step back a full year, the same as yearly ones.
                    returnValue = rangeStart.AddYears( -1 );
                    break;
			}

			if (returnValue < start)
				returnValue = start;

			return returnValue;
		}

        internal virtual bool IsDateInMinMaxRange(DateTime date)
        {
            return true;
        }

		/// <summary>
		/// An occurrence counts as in range when any part of its day overlaps the window, not only
		/// when its start time does. This lets occurrences that span the whole window be found.
		/// </summary>
		internal virtual bool IsOccurrenceInRange(DateTime occurrenceDate, DateTime rangeStart, DateTime rangeEnd)
		{
			// When calculating the date range we need to be sure to consider
			// appointments that span the entire duration as well as appointments
			// that start within the specified range.
			//
			DateTime date = occurrenceDate.Date;
			DateTime endDate = UltraCalendarInfo.ForceLatestTimeOfDay(date);
			
			return UltraCalendarInfo.DoDateRangesIntersect(date, endDate, rangeStart, rangeEnd);
		}

        internal virtual DateTime GetExactOccurrenceStartDateTime(DateTime occurrenceDate)
        {
            return occurrenceDate.Date;
        }

        internal virtual DateTime GetExactOccurrenceEndDateTime(DateTime occurrenceDate)
        {
			return UltraCalendarInfo.ForceLatestTimeOfDay( occurrenceDate );
        }

        internal virtual void VerifyRootAppointmentTimes()
        {
        }

        internal bool ShouldSkipOccurrence(DateTime occurrenceDate)
        {
            DateTime occurrenceStartDate;
            return this.ShouldSkipOccurrence(occurrenceDate, null, out occurrenceStartDate);
        }

		/// <summary>
		/// Returns true when a candidate date falls between active intervals, or repeats an
		/// occurrence already generated. Monthly and yearly patterns, and any interval of 1, never
		/// skip here because their loops handle alignment themselves.
		/// </summary>
		internal bool ShouldSkipOccurrence(DateTime occurrenceDate, Hashtable generatedOccurrences, out DateTime occurrenceStartDate)
		{
			occurrenceDate = occurrenceDate.Date;
			occurrenceStartDate = occurrenceDate;

			RecurrencePatternFrequency patternFrequency = this.PatternFrequency;

			if ( patternFrequency == RecurrencePatternFrequency.Yearly )
				return false;

			if ( patternFrequency == RecurrencePatternFrequency.Monthly )
				return false;

			int patternInterval = this.PatternInterval;

			if ( patternInterval == 1 )
				return false;

			DateTime startOfPattern = this.RangeStartDate.Date;
			bool skipOccurrence = false;

			TimeSpan difference = TimeSpan.Zero;

			switch ( patternFrequency )
			{
				case RecurrencePatternFrequency.Daily:

					occurrenceStartDate = occurrenceDate;
					occurrenceStartDate = occurrenceStartDate.Date + this._OccurrenceStartTime.TimeOfDay;

					//	If the Occurrence Start Time is before the occurrence
					//	date, skip the occurrence when the occurrence
					//	no longer covers the occurrence date.
					if (occurrenceStartDate < occurrenceDate)
					{
						difference	= occurrenceDate.Subtract(occurrenceStartDate);
						if ( difference > this._OccurrenceDuration )
						{
							skipOccurrence	= true;
							break;
						}
					}

					// A start time already present in the table has been emitted before, so it is
					// skipped rather than emitted twice.
					if ( generatedOccurrences != null &&
						generatedOccurrences.ContainsKey(occurrenceStartDate) )
					{
						// We already generated this occurrence
						skipOccurrence	= true;
					}
					else
					{
						// The interval is measured in whole days from the pattern start. Example:
						// start on the 1st with interval 3 keeps the 4th (difference 3) and skips
						// the 5th (difference 4).
						difference	= occurrenceStartDate.Subtract( startOfPattern );
						int totalDifferenceInDays = (int)difference.TotalDays;

						skipOccurrence = (totalDifferenceInDays % patternInterval) != 0;
					}

					break;

				case RecurrencePatternFrequency.Weekly:

					UltraCalendarInfo calendarInfo = this.CalendarInfoForAppointments;
					// get the first day of the week
					System.DayOfWeek weekStart = calendarInfo != null ? (System.DayOfWeek)calendarInfo.FirstDayOfWeekResolved : System.DayOfWeek.Sunday;

					// Week numbers are counted from the first day of the week that contains the
					// pattern start, using the same week start as the weekly generation loop.
					while (startOfPattern.DayOfWeek != weekStart)
						startOfPattern = startOfPattern.AddDays(-1);

					difference = occurrenceDate.Subtract(startOfPattern);
					// Example: pattern start on a Sunday with interval 2. A date 10 days later is
					// in week 1 and is skipped; a date 15 days later is in week 2 and is kept.
					int totalDifferenceInWeeks = difference.Days / 7;
					skipOccurrence = (totalDifferenceInWeeks % patternInterval) != 0;

					break;
			}

			return skipOccurrence;
		}

		internal virtual void VerifyRangeEndDate()
		{
		}

		/// <summary>
		/// Returns a DateTime object representing the next dateOfOccurrence based on the StartDate of the parent Appointment.
		/// </summary>
		/// <param name="startDate">Indicates the date from which the new OccurrenceStartDate will be calculated.  In most cases this should be the Appointment.StartDateTime.</param>
		/// <returns></returns>
		public virtual DateTime? GetDateOfNextOccurrence(DateTime startDate)
		{
			DateTime? returnValue = null;

			ArrayList test = new ArrayList(1);
			this.GenerateOccurrences(test, startDate.Date, this.RangeEndDateResolved, Infragistics.Win.UltraWinSchedule.RecurrenceEngineTaskType.GetNextOccurrence);
			if (test.Count == 1 && test[0] is DateTime)
				returnValue = (DateTime)test[0];

			return returnValue;
		}

		internal virtual bool SupportsAppointments
		{
			get { return false; }
		}

		internal virtual Appointment _RootAppointment
		{
			get { return null; }
		}

		#endregion Protected methods

        #region ISerializable Members

        #region Constructor

        /// <summary>
        /// Protected constructor needed for ISerializable. 
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data. </param>
        /// <param name="context">The destination <see cref="StreamingContext"/> for this serialization.</param>
		protected DateRecurrence(SerializationInfo info, StreamingContext context)
		{
			// Defaults are restored first, so any entry missing from the stream leaves its
			// property at the default value.
			this.Reset();

			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "PatternDayOfMonth":
						this.patternDayOfMonth = (int)Utils.DeserializeProperty(entry, typeof(int), this.PatternDayOfMonth);
						break;

					case "PatternDaysOfWeek":
						this.patternDaysOfWeek = (RecurrencePatternDaysOfWeek)Utils.DeserializeProperty(entry, typeof(RecurrencePatternDaysOfWeek), this.PatternDaysOfWeek);
						break;

					case "PatternFrequency":
						this.patternFrequency = (RecurrencePatternFrequency)Utils.DeserializeProperty(entry, typeof(RecurrencePatternFrequency), this.PatternFrequency);
						break;

					case "PatternInterval":
						this.patternInterval = (int)Utils.DeserializeProperty(entry, typeof(int), this.PatternInterval);
						break;

					case "PatternMonthOfYear":
						this.patternMonthOfYear = (int)Utils.DeserializeProperty(entry, typeof(int), this.PatternMonthOfYear);
						break;

					case "PatternOccurrenceOfDayInMonth":
						this.patternOccurrenceOfDayInMonth = (RecurrencePatternOccurrenceOfDayInMonth)Utils.DeserializeProperty(entry, typeof(RecurrencePatternOccurrenceOfDayInMonth), this.PatternOccurrenceOfDayInMonth);
						break;

					case "PatternType":
						this.patternType = (RecurrencePatternType)Utils.DeserializeProperty(entry, typeof(RecurrencePatternType), this.PatternType);
						break;

					case "RangeEndDate":
						this.rangeEndDate = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.RangeEndDate);
						break;

					case "RangeStartDate":
						this.rangeStartDate = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.RangeStartDate);
						// Changing the start date may require the root appointment's times to be
						// adjusted, the same as the RangeStartDate setter does.
						this.VerifyRootAppointmentTimes();
						break;

					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
        }

        #endregion Constructor
	
        #region GetObjectData

        /// <summary>
        /// Populates the <see cref="SerializationInfo"/> for this instance.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to be populated.</param>
        /// <param name="context">The <see cref="StreamingContext"/> to use when serializing.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectDataHelper(info, context);
        }

        /// <summary>
        /// Only non-default values are written; a reader falls back on the defaults from Reset for
        /// anything missing. Data from derived classes is added last through the protected
        /// GetObjectData.
        /// </summary>
        internal virtual void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
        {
			if (this.ShouldSerializePatternDayOfMonth())
				Utils.SerializeProperty(info, "PatternDayOfMonth", this.PatternDayOfMonth);

			if ( this.ShouldSerializePatternDaysOfWeek() )
				Utils.SerializeProperty( info, "PatternDaysOfWeek", 
					this.PatternDaysOfWeek );

			if (this.ShouldSerializePatternFrequency())
				Utils.SerializeProperty( info, "PatternFrequency", this.PatternFrequency );

			if (this.ShouldSerializePatternInterval())
				Utils.SerializeProperty( info, "PatternInterval", this.PatternInterval );

			if (this.ShouldSerializePatternMonthOfYear())
				Utils.SerializeProperty( info, "PatternMonthOfYear", this.PatternMonthOfYear );

            if (this.ShouldSerializePatternOccurrenceOfDayInMonth())
				Utils.SerializeProperty( info, "PatternOccurrenceOfDayInMonth", this.PatternOccurrenceOfDayInMonth );

			if (this.ShouldSerializePatternType())
				Utils.SerializeProperty( info, "PatternType", this.PatternType );

			if (this.ShouldSerializeRangeEndDate())
				Utils.SerializeProperty( info, "RangeEndDate", this.RangeEndDate );

			if (this.ShouldSerializeRangeStartDate())
				Utils.SerializeProperty( info, "RangeStartDate", this.RangeStartDate );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );

			this.GetObjectData( info, context );
        }

		/// <summary>
		/// Populates the <see cref="SerializationInfo"/> for derived instances.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to be populated.</param>
		/// <param name="context">The <see cref="StreamingContext"/> to use when serializing.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {			
        }

        #endregion GetObjectData

        #region OnDeserialization

        /// <summary>
        /// Dates may need converting once the whole object graph is deserialized. Derived classes
        /// do this in ConvertDeserializedDates.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.ConvertDeserializedDates();
        }

        internal virtual void ConvertDeserializedDates()
        {
        }

        #endregion OnDeserialization

        #endregion ISerializable Members

		#region Set property values (for simpler binding within designer)

		internal void SetPatternDayOfMonth(int value)
 		{
 			this.patternDayOfMonth = value;
 		}

		internal void SetPatternDaysOfWeek(RecurrencePatternDaysOfWeek value)
 		{
 			this.patternDaysOfWeek = value;
 		}

		internal void SetPatternFrequency(RecurrencePatternFrequency value)
 		{
 			this.patternFrequency = value;
 		}

		internal void SetPatternInterval(int value)
 		{
 			this.patternInterval = value;
 		}

		internal void SetPatternMonthOfYear(int value)
 		{
 			this.patternMonthOfYear = value;
 		}

		internal void SetPatternOccurrenceOfDayInMonth(RecurrencePatternOccurrenceOfDayInMonth value)
 		{
 			this.patternOccurrenceOfDayInMonth = value;
 		}

		internal void SetPatternType(RecurrencePatternType value)
 		{
 			this.patternType = value;
 		}

		internal void SetRangeEndDate(DateTime value)
 		{
 			this.rangeEndDate = value;
 		}

		internal void SetRangeStartDate(DateTime value)
 		{
 			this.rangeStartDate = value;
 		}

		#endregion //Set property values (for simpler binding within designer)

		#region Methods

		/// <summary>
		/// Resets all properties to their default setting
		/// </summary>
		public virtual void Reset()
		{
			this.ResetPatternDayOfMonth();
			this.ResetPatternDaysOfWeek();
			this.ResetPatternFrequency();
			this.ResetPatternInterval();
			this.ResetPatternMonthOfYear();
			this.ResetPatternOccurrenceOfDayInMonth();
			this.ResetPatternType();
			this.ResetRangeEndDate();
			this.ResetRangeStartDate();

			this.ResetTag();
		}

		/// <summary>
		/// Indicates if any property is set to a non-default value
		/// </summary>
		/// <returns>Returns true if any property is set to a non-default value</returns>
		public virtual bool ShouldSerialize()
		{
			return	
				this.ShouldSerializePatternDayOfMonth() ||
				this.ShouldSerializePatternDaysOfWeek() ||
				this.ShouldSerializePatternFrequency() ||
				this.ShouldSerializePatternInterval() ||
				this.ShouldSerializePatternMonthOfYear() ||
				this.ShouldSerializePatternOccurrenceOfDayInMonth() ||
				this.ShouldSerializePatternType() ||
				this.ShouldSerializeRangeEndDate() ||
				this.ShouldSerializeRangeStartDate() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Copies the pattern settings of the specified <see cref="DateRecurrence"/> to this instance.
		/// </summary>
		/// <param name="source">The <see cref="DateRecurrence"/> whose settings are copied.</param>
		public virtual void InitializeFrom(DateRecurrence source)
		{
			this.InitializeFromHelper(source, true);
		}

		/// <summary>
		/// Copies the raw values through the Set methods, which skip validation. This way the order
		/// of copying cannot trip a check between two settings that depend on each other, such as
		/// frequency and days of week. Only one change notification is raised, for the recurrence
		/// as a whole.
		/// </summary>
		internal void InitializeFromHelper(DateRecurrence source, bool notify)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			this.SetPatternDayOfMonth(source.PatternDayOfMonth);
			this.SetPatternDaysOfWeek(source.PatternDaysOfWeek);
			this.SetPatternFrequency(source.PatternFrequency);
			this.SetPatternInterval(source.PatternInterval);
			this.SetPatternMonthOfYear(source.PatternMonthOfYear);
			this.SetPatternOccurrenceOfDayInMonth(source.PatternOccurrenceOfDayInMonth);
			this.SetPatternType(source.PatternType);
			this.SetRangeEndDate(source.RangeEndDate);
			this.SetRangeStartDate(source.RangeStartDate);

			if (notify)
				this.NotifyPropChange(PropertyIds.Recurrence);
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string containing the pattern frequency and the range start date.</returns>
		public override string ToString()
		{
			return string.Format("'{0}' ({1})", this.patternFrequency, this.rangeStartDate.ToShortDateString());
		}

		#endregion Methods

		#region Internal Methods

		/// <summary>
		/// Converts a <see cref="RecurrencePatternDaysOfWeek"/> enumeration to its <see cref="System.DayOfWeek"/> equivalent.
		/// </summary>
		/// <param name="daysOfWeek">An instance of the <see cref="RecurrencePatternDaysOfWeek"/> enumeration to convert.</param>
		/// <returns>Returns an instance of the <see cref="System.DayOfWeek" /> enumeration.</returns>
		/// <remarks>
		/// <p class="body">
		/// Some pattern properties are set using the <see cref="System.DayOfWeek"/> enumeration
		/// while others use the <see cref="RecurrencePatternDaysOfWeek"/> enumeration. This
		/// method is provided as a convenience for converting between the two.
		/// </p>
		/// <p class="body">
		/// Note that although these enumerations contain some values with the same name, the
		/// values are not the same. For example, the <see cref="System.DayOfWeek.Monday"/> (1)
		/// enumeration is not the same as the <see cref="RecurrencePatternDaysOfWeek.Monday"/> (2).
		/// </p>
		/// </remarks>
        /// <seealso cref="GetRecurrencePatternDaysOfWeekFromDayOfWeek"/>
        /// <seealso cref="System.DayOfWeek"/>
        /// <seealso cref="RecurrencePatternDaysOfWeek"/>
		internal static System.DayOfWeek GetDayOfWeekFromRecurrencePatternDaysOfWeek(RecurrencePatternDaysOfWeek daysOfWeek)
		{
			// The two enumerations number days differently: a single flag bit on one side and an
			// ordinal on the other. Any combined or empty value maps to Sunday.
			switch (daysOfWeek)
			{
				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Sunday:
					return System.DayOfWeek.Sunday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Monday:
					return System.DayOfWeek.Monday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Tuesday:
					return System.DayOfWeek.Tuesday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Wednesday:
					return System.DayOfWeek.Wednesday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Thursday:
					return System.DayOfWeek.Thursday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Friday:
					return System.DayOfWeek.Friday;

				case Infragistics.Win.UltraWinSchedule.RecurrencePatternDaysOfWeek.Saturday:
					return System.DayOfWeek.Saturday;

				default:
					return System.DayOfWeek.Sunday;

			}
		}

		/// <summary>
		/// Returns a <see cref="RecurrencePatternOccurrenceOfDayInMonth"/> enumeration for the specified date.
		/// </summary>
		/// <param name="date">A <see cref="DateTime"/> instance</param>
		/// <returns>Returns an instance of the <see cref="RecurrencePatternOccurrenceOfDayInMonth" /> enumeration.</returns>
		/// <remarks>
		/// This method is used during recurring appointment generation to convert between
		/// <see cref="DateTime"/> and a <b>RecurrencePatternOccurrenceOfDayInMonth</b>
		/// which is used as a property setting on the <see cref="DateRecurrence"/> object.
		/// </remarks>
        /// <seealso cref="RecurrencePatternOccurrenceOfDayInMonth"/>
        /// <seealso cref="DateTime"/>
        /// <seealso cref="DateRecurrence"/>
        /// <seealso cref="GetDayOfWeekFromRecurrencePatternDaysOfWeek"/>
        /// <seealso cref="GetRecurrencePatternDaysOfWeekFromDayOfWeek"/>
		internal static RecurrencePatternOccurrenceOfDayInMonth GetOccurrenceOfDayInMonth(DateTime date)
		{
			// First, get the monthYear and day
			DateTime firstDateOfMonth = new DateTime(date.Year, date.Month, 1, 0, 0, 0);
			int i;

			// Figure out the first day of week in month
			for (i = 1; i <= 7; i++)
			{
				if (firstDateOfMonth.DayOfWeek == date.DayOfWeek)
					break;

				firstDateOfMonth = firstDateOfMonth.AddDays(1);
			}

            // If the first day of the week in the month is equal to the occurrence date
            // set the return value to first
			if (firstDateOfMonth.Date == date.Date)
				return RecurrencePatternOccurrenceOfDayInMonth.First;

            // From the first day of the week, get a series of 7-day multiples and compare against the occurrence day
            DateTime nextTest = firstDateOfMonth.Date.AddDays(7);

            // If the 7-day multiple for the first day of month spills over, its the last occurrence
            if (nextTest.Month != date.Month)
                return RecurrencePatternOccurrenceOfDayInMonth.Last;

            // if the first 7d multiple works, its the second instance
            if (nextTest == date.Date)
                return RecurrencePatternOccurrenceOfDayInMonth.Second;

            // repeat...
			nextTest = firstDateOfMonth.Date.AddDays(14);

            if (nextTest.Month != date.Month)
                return RecurrencePatternOccurrenceOfDayInMonth.Last;

            if (nextTest == date.Date)
                return RecurrencePatternOccurrenceOfDayInMonth.Third;

            nextTest = firstDateOfMonth.Date.AddDays(21);

            if (nextTest.Month != date.Month)
                return RecurrencePatternOccurrenceOfDayInMonth.Last;

            if (nextTest == date.Date)
                return RecurrencePatternOccurrenceOfDayInMonth.Fourth;

            // for all others...
            return RecurrencePatternOccurrenceOfDayInMonth.Last;
		}

		/// <summary>
		/// Derives the shortest timespan between valid dates in a <see cref="RecurrencePatternDaysOfWeek"/> value.
		/// </summary>
		/// <param name="daysOfWeek">A <see cref="RecurrencePatternDaysOfWeek"/> instance.</param>
		/// <returns>Returns a <see cref="TimeSpan"/>.</returns>
		/// <remarks>
		/// This method is used during recurring appointment generation to calculate
		/// the length of exempt appointment generation in a daysofweek timespan.
		/// <p class="body">
		/// For example, If the daysOfWeek parameter specifies an appointment that
		/// begins on each Thursday thru Sunday, the method would return a timespan
		/// of 1 day. However, if the daysOfWeek parameter specifies an appointment
		/// that begins on every Tuesday and Friday, the method would return a timespan
		/// of 3 days.
		/// </p> 
		/// </remarks>
        /// <seealso cref="TimeSpan"/>
        internal static TimeSpan GetShortestDurationFromDaysOfWeek(RecurrencePatternDaysOfWeek daysOfWeek)
		{
			bool[] days = new bool[14];

			for (int i = 0; i < 14; i++)
				days[i] = false;

			int day;
			int dayVal;

			for (day = 0; day < 7; day++)
			{
				// Day n maps to flag bit 2^n, with Sunday as bit 1.
				dayVal			= (int)Math.Pow(2, day);
				days[day]		= ((int)daysOfWeek & dayVal) == dayVal;
			}

			// copy all enabled days to next week for our searching mechanism to 
			// handle properly
			for (day = 7; day < 14; day++)
				days[day]	= days[day - 7];

			int last		= -1;
			int maxInterval	= 7;

			for (int a = 0; a < 14; a++)
			{
				if (days[a])
				{
					if (days[a] && last == -1)
					{
						last = a;
					}
					else if (days[a] && last >= 0)
					{
						int dayDif = a - last;

						maxInterval	= Math.Min(maxInterval, dayDif);

						last		= a;
					}
				}
			}

			return new TimeSpan(maxInterval, 0, 0, 0);
		}

		internal static RecurrencePatternDaysOfWeek GetRecurrencePatternDaysOfWeekFromDayOfWeek(System.DayOfWeek dayOfWeek)
		{
			int index = (int)dayOfWeek;
			// Converts an ordinal to its flag. Example: Monday is ordinal 1 and becomes 2^1 = 2.
			int daysOfWeek = (int)(Math.Pow(2, index));

			return (RecurrencePatternDaysOfWeek)daysOfWeek;
		}

		/// <summary>
		/// Derives an accurate dateofoccurrence object for a recurrence pattern
		/// </summary>
		/// <param name="initialDate">Indicates the DateTime to use as the initial date for the occurrence.</param>
		/// <param name="daysOfWeek">Indicates the RecurrencePatternDaysOfWeek that will occur.</param>
		/// <param name="occurrence">Indicates the RecurrencePatternOccurrenceOfDayInMonth.</param>
		/// <returns></returns>
		internal static DateTime GetDateByDayOfWeekAndOccurrenceOfDayInMonth(
			System.DateTime initialDate,
			RecurrencePatternDaysOfWeek daysOfWeek, 
			RecurrencePatternOccurrenceOfDayInMonth occurrence)
		{
			int totalDaysInMonth				= GetTotalNumberOfDaysInMonth(initialDate);
			DateTime initialDateOfOccurrence	= new DateTime(initialDate.Year, initialDate.Month, 1);
			int day;

			// For First through Fourth with a single weekday, the month is scanned forward and the
			// first date whose ordinal classification matches is returned.
			if (occurrence != RecurrencePatternOccurrenceOfDayInMonth.Last)
			{
				if (daysOfWeek != RecurrencePatternDaysOfWeek.All &&
					daysOfWeek != RecurrencePatternDaysOfWeek.None &&
					daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays && 
					daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekendDays)
				{
					System.DayOfWeek day1	= DateRecurrence.GetDayOfWeekFromRecurrencePatternDaysOfWeek(daysOfWeek);
				
					for (day = 1; day <= totalDaysInMonth; day++)
					{
						if (initialDateOfOccurrence.DayOfWeek == day1 && DateRecurrence.GetOccurrenceOfDayInMonth(initialDateOfOccurrence) == occurrence)
							return initialDateOfOccurrence;

						initialDateOfOccurrence		= initialDateOfOccurrence.AddDays(1);
					}
				}
				else
				{
					if (daysOfWeek == RecurrencePatternDaysOfWeek.All || daysOfWeek == RecurrencePatternDaysOfWeek.None)
					{
						int startDay = 1;

						switch (occurrence)
						{
							case RecurrencePatternOccurrenceOfDayInMonth.First:
							case RecurrencePatternOccurrenceOfDayInMonth.Second:
							case RecurrencePatternOccurrenceOfDayInMonth.Third:
							case RecurrencePatternOccurrenceOfDayInMonth.Fourth:			
								// With All or None the numeric value of the ordinal is used
								// directly as the day of the month.
								startDay = (int)occurrence;
								break;
						}

						return new DateTime(initialDate.Year, initialDate.Month, startDay);					
					}
					else if(daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays || daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays)
					{
						// the next section will derive the occurrence by the dayend possibility
						int occurrenceToFind	= 0;

						// With AllWeekdays or AllWeekendDays only the qualifying days are counted,
						// and the date where the count reaches the ordinal's numeric value is
						// returned.
						for (day = 1; day <= totalDaysInMonth; day++)
						{
							bool skipDay	= false;
							if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
							{
								if (initialDateOfOccurrence.DayOfWeek == System.DayOfWeek.Saturday || initialDateOfOccurrence.DayOfWeek == System.DayOfWeek.Sunday)
								{
									skipDay = true;
								}
							}

							if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays &&
								initialDateOfOccurrence.DayOfWeek != System.DayOfWeek.Saturday &&
								initialDateOfOccurrence.DayOfWeek != System.DayOfWeek.Sunday)
							{
								skipDay		= true;
							}

							if ( ! skipDay )
								occurrenceToFind++;

							if (occurrenceToFind == (int)occurrence)
								return initialDateOfOccurrence;

							initialDateOfOccurrence		= initialDateOfOccurrence.AddDays(1);
						}
					}
				}
			}
			else
			{
				if (daysOfWeek == RecurrencePatternDaysOfWeek.All)
				{
					return new DateTime(initialDate.Year, initialDate.Month, totalDaysInMonth);
				}
				else if(daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays || daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
				{	
					// Last is found by scanning backwards from the final day of the month, so the
					// first qualifying date met is the last one in the month.
					for (day = totalDaysInMonth; day >= 1; day--)
					{
						initialDateOfOccurrence		= new DateTime(initialDate.Year, initialDate.Month, day);
						if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays)
						{
							if (initialDateOfOccurrence.DayOfWeek == System.DayOfWeek.Saturday || initialDateOfOccurrence.DayOfWeek == System.DayOfWeek.Sunday)
							{
								return initialDateOfOccurrence;
							}
						}
						else if (initialDateOfOccurrence.DayOfWeek != System.DayOfWeek.Saturday && initialDateOfOccurrence.DayOfWeek != System.DayOfWeek.Sunday)
						{
							return initialDateOfOccurrence;
						}
					}
				}
				else
				{
					for (day = totalDaysInMonth; day >= 1; day--)
					{
						initialDateOfOccurrence = new DateTime(initialDate.Year, initialDate.Month, day);
				
						System.DayOfWeek day1	= DateRecurrence.GetDayOfWeekFromRecurrencePatternDaysOfWeek(daysOfWeek);

						if (initialDateOfOccurrence.DayOfWeek == day1)
							return initialDateOfOccurrence;
					}
				}
			}

			return initialDate;
		}

		/// <summary>
		/// Derives an accurate total of days for a specified occurrence.
		/// </summary>
		/// <param name="date">Indicates the DateTime value</param>
		/// <returns></returns>
		internal static int GetTotalNumberOfDaysInMonth(DateTime date)
		{
			// Month lengths come from the Gregorian calendar whatever the current culture is,
			// which keeps occurrence dates independent of regional settings.
			GregorianCalendar calendar = new GregorianCalendar();

			return calendar.GetDaysInMonth(date.Year, date.Month);
		} 

		#endregion

		#region Static Methods

		internal static string[] DaysOfWeek
		{
			get
			{
				return CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
			}
		}

		internal static string[] MonthsOfYear
		{
			get
			{
				// take only the first 12 since .NET includes an empty 13th month ""
				string[] list = new string[12];

				string[] temp = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;

				for (int i = 0; i < 12; i++)
					list[i] = temp[i];

				return list;
			}
		}

		/// <summary>
		/// Describes a span in the largest unit in which it comes out whole, half or quarter.
		/// Months are taken as 30 days. Example: 14 days gives 2 weeks, and 36 hours gives 1.5
		/// days. Zero minutes uses its own text.
		/// </summary>
		internal static string FormatTimeSpan(TimeSpan timeSpan, bool encloseInParentheses)
		{
			double minutes			= timeSpan.TotalMinutes;
			double hours			= Math.Abs(timeSpan.TotalHours);
			double days				= Math.Abs(timeSpan.TotalDays);
			double weeks			= Math.Abs(days / 7);
			double months			= Math.Abs(days / 30);

			if (minutes == 0)
				return string.Format("{0}{1}{2}", encloseInParentheses ? "(" : string.Empty, SR.GetString("LOC_ZeroMinutes"), encloseInParentheses ? ")" : string.Empty);

			string numberFormat		= "f0";
			string returnValue		= string.Empty;

			if (DateRecurrence.IsFormattable(months, out numberFormat))
				returnValue = SR.GetString(months > 1 ? "LOC_Months" : "LOC_Month", months.ToString(numberFormat));
			else if (DateRecurrence.IsFormattable(weeks, out numberFormat))
				returnValue = SR.GetString(weeks > 1 ? "LOC_Weeks" : "LOC_Week", weeks.ToString(numberFormat));
			else if (DateRecurrence.IsFormattable(days, out numberFormat))
				returnValue = SR.GetString(days > 1 ? "LOC_Days" : "LOC_Day", days.ToString(numberFormat));
			else if (DateRecurrence.IsFormattable(hours, out numberFormat))
				returnValue = SR.GetString(hours > 1 ? "LOC_Hours" : "LOC_Hour", hours.ToString(numberFormat));
			else
				returnValue = SR.GetString(minutes > 1 ? "LOC_Minutes" : "LOC_Minute", minutes.ToString(numberFormat));

			if (encloseInParentheses)
			{
				StringBuilder sb = new StringBuilder(10);
				sb.Append("(");
				sb.Append(returnValue);
				sb.Append(")");
				returnValue = sb.ToString();
			}

			return returnValue;

		}

		/// <summary>
		/// A value is formattable when it is at least 1 and a multiple of 0.25. Whole numbers use
		/// no decimals, halves use one and quarters use two. Example: 2 gives "f0", 1.5 gives "f1",
		/// 2.25 gives "f2", and 0.5 gives false.
		/// </summary>
		private static bool IsFormattable(double value, out string formatSpecifier)
		{
			formatSpecifier	= "f0";
			bool isFormattable = false;

			if (value < 1)
				return false;

			if (value % 1 == 0)
			{
				isFormattable			= true;
				formatSpecifier			= "f0";
			}
			else if (value % 0.5 == 0)
			{
				isFormattable			= true;
				formatSpecifier			= "f1";
			}
			else if (value % 0.25 == 0 || value % 0.75 == 0)
			{
				isFormattable			= true;
				formatSpecifier			= "f2";
			}

			return isFormattable;
		}

		/// <summary>
		/// Parses text such as a number followed by a localized unit name. Weeks, months and years
		/// are converted as 7, 30 and 365 days. Returns false when no unit is found or the number
		/// cannot be read.
		/// </summary>
		internal static bool ParseTimeSpan(string value, out TimeSpan timeSpan)
		{
			timeSpan				= TimeSpan.Zero;

			// 'minute', 'hour', 'day', 'week', 'month', 'year'
			string MinuteString		= SR.GetString("LOC_Minute", string.Empty).Trim();
			string MinutesString	= SR.GetString("LOC_Minutes", string.Empty).Trim();
			string HourString		= SR.GetString("LOC_Hour", string.Empty).Trim();
			string HoursString		= SR.GetString("LOC_Hours", string.Empty).Trim();
			string DayString		= SR.GetString("LOC_Day", string.Empty).Trim();
			string DaysString		= SR.GetString("LOC_Days", string.Empty).Trim();
			string WeekString		= SR.GetString("LOC_Week", string.Empty).Trim();
			string WeeksString		= SR.GetString("LOC_Weeks", string.Empty).Trim();
			string MonthString		= SR.GetString("LOC_Month", string.Empty).Trim();
			string MonthsString		= SR.GetString("LOC_Months", string.Empty).Trim();
			string YearString		= SR.GetString("LOC_Year", string.Empty).Trim();
			string YearsString		= SR.GetString("LOC_Years", string.Empty).Trim();

			if (value.IndexOf(MinuteString)	> - 1 || value.IndexOf(HourString)	> - 1 || value.IndexOf(DayString)	> - 1 || value.IndexOf(WeekString)	> - 1 || value.IndexOf(MonthString)	> - 1 || value.IndexOf(YearString)	> - 1)
			{
				string newValue = value;

				bool wasMinutes		= false;
				bool wasHours		= false;
				bool wasDays		= false;
				bool wasWeeks		= false;
				bool wasMonths		= false;
				bool wasYears		= false;

				// Plural names are tested before singular ones because a singular name may be
				// contained in its plural. Removing the singular first would leave stray
				// characters behind.
				if (value.IndexOf(MinutesString) > - 1)
				{
					newValue			= newValue.Replace(MinutesString, string.Empty);
					wasMinutes			= true;
				}
				else if (value.IndexOf(MinuteString)	> - 1)
				{
					newValue			= newValue.Replace(MinuteString, string.Empty);
					wasMinutes			= true;
				}
				else if (value.IndexOf(HoursString) > - 1)
				{
					newValue			= newValue.Replace(HoursString, string.Empty);
					wasHours			= true;
				}
				else if (value.IndexOf(HourString) > - 1)
				{
					newValue			= newValue.Replace(HourString, string.Empty);
					wasHours			= true;
				}
				else if (value.IndexOf(DaysString) > - 1)
				{
					newValue			= newValue.Replace(DaysString, string.Empty);
					wasDays				= true;
				}
				else if (value.IndexOf(DayString) > - 1)
				{
					newValue			= newValue.Replace(DayString, string.Empty);
					wasDays				= true;
				}
				else if (value.IndexOf(WeeksString) > - 1)
				{
					newValue			= newValue.Replace(WeeksString, string.Empty);
					wasWeeks			= true;
				}
				else if (value.IndexOf(WeekString) > - 1)
				{
					newValue			= newValue.Replace(WeekString, string.Empty);
					wasWeeks			= true;
				}
				else if (value.IndexOf(MonthsString) > - 1)
				{
					newValue			= newValue.Replace(MonthsString, string.Empty);
					wasMonths			= true;
				}
				else if (value.IndexOf(MonthString) > - 1)
				{
					newValue			= newValue.Replace(MonthString, string.Empty);
					wasMonths			= true;
				}
				else if (value.IndexOf(YearsString) > - 1)
				{
					newValue			= newValue.Replace(YearsString, string.Empty);
					wasYears			= true;
				}
				else if (value.IndexOf(YearString) > - 1)
				{
					newValue			= newValue.Replace(YearString, string.Empty);
					wasYears			= true;
				}

				try
				{
					// The remaining text is read with the current culture's number format. Any
					// failure to convert is reported as false rather than thrown.
					double timeValue	= Convert.ToDouble(newValue);

					if (wasMinutes)
						timeSpan		= TimeSpan.FromMinutes(timeValue);
					else if (wasHours)
						timeSpan		= TimeSpan.FromHours(timeValue);
					else if (wasDays)
						timeSpan		= TimeSpan.FromDays(timeValue);
					else if (wasWeeks)
						timeSpan		= TimeSpan.FromDays(timeValue * 7);
					else if (wasMonths)
						timeSpan		= TimeSpan.FromDays(timeValue * 30);
					else if (wasYears)
						timeSpan		= TimeSpan.FromDays(timeValue * 365);

					return true;
				}
				catch
				{
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Builds a readable list of the enabled days, such as "Monday, Wednesday and Friday",
		/// using the culture's day names. The combined values get fixed words instead.
		/// </summary>
		internal static string GetRecurrencePatternDaysOfWeekString(RecurrencePatternDaysOfWeek patternDaysOfWeek)
		{
			switch (patternDaysOfWeek)
			{
				case RecurrencePatternDaysOfWeek.None:
					return patternDaysOfWeek.ToString();

				case RecurrencePatternDaysOfWeek.All:
					return "day";

				case RecurrencePatternDaysOfWeek.AllWeekdays:
					return "weekday";

				case RecurrencePatternDaysOfWeek.AllWeekendDays:
					return "weekend day";
			}

			StringBuilder sb = new StringBuilder(string.Empty, 100);

			int daysCount				= 0;
			int lastDayOfWeekInRange	= 0;
			int firstDayOfWeekInRange	= 0;

			// Bits 1 through 64 are the seven days in week order, starting at Sunday. The index
			// into the day names follows the same order.
			for (int i = 1; i <= 64; i *= 2)
			{
				if (((int)patternDaysOfWeek & i) == i)
				{
					daysCount++;
					lastDayOfWeekInRange	= i;

					if (firstDayOfWeekInRange == 0)
						firstDayOfWeekInRange	= i;
				}
			}

			string[] list = DaysOfWeek;
			int index = 0;
			for (int i = 1; i <= 64; i *= 2)
			{
				if (((int)patternDaysOfWeek & i) == i)
				{
					// A comma goes before every day except the first and the last; "and" goes
					// before the last when more than one day is enabled.
					if (i != firstDayOfWeekInRange && i != lastDayOfWeekInRange)
						sb.Append(", ");
					else if (i == lastDayOfWeekInRange && daysCount > 1)
						sb.Append(" and ");

					sb.Append(list[index]);
				}

				index++;
			}

			return sb.ToString();
		}

		#endregion Static Methods

		#region Properties

		#region PatternDayOfMonth

		/// <summary>
		/// Specifies the day of the month that recurring appointment instances will occur on.
		/// </summary>
		/// <remarks>
		/// This property determines the specific day the occurrences will occur and makes
		/// sense as a property setting only when the value for the <see cref="DateRecurrence.PatternType"/> is set to <b>Explicit</b>.
		/// </remarks>
        /// <seealso cref="DateRecurrence.ResetPatternDayOfMonth"/>
        /// <seealso cref="DateRecurrence.PatternType"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PatternDayOfMonth
		{
            get
            {
				return this.patternDayOfMonth;
            }
            set
            {
                if ( value == this.patternDayOfMonth )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternDayOfMonth, value );

				this.patternDayOfMonth	= value;

				this.NotifyPropChange( PropertyIds.PatternDayOfMonth );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternDayOfMonth"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternDayOfMonth</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternDayOfMonth"/>
        protected bool ShouldSerializePatternDayOfMonth()
		{
			return this.PatternDayOfMonth != DateRecurrence.defaultPatternDayOfMonth;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternDayOfMonth"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternDayOfMonth"/>
        /// <seealso cref="ShouldSerializePatternDayOfMonth"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternDayOfMonth()
		{
			if (this.patternDayOfMonth == DateRecurrence.defaultPatternDayOfMonth)
				return;

			this.patternDayOfMonth = DateRecurrence.defaultPatternDayOfMonth;
			this.NotifyPropChange( PropertyIds.PatternDayOfMonth );
		}

		#endregion PatternDayOfMonth
		
		#region PatternDaysOfWeek

		/// <summary>
		/// Specifies the days of the week on which the recurring appointment instances will occur.
		/// </summary>
		/// <remarks>
		/// The semantics of the <b>PatternDaysOfWeek</b> value change
		/// to represent the following:
		/// <ul>
		/// <li>
		/// <p class="body">
		/// Daily: 
		/// </p>
		/// The property setting is only used in recurring Appointments that have a 
		/// <p class="body">
		/// <see cref="Appointment.Recurrence">Recurrence</see> value whose <br />
		/// <see cref="DateRecurrence.PatternFrequency">PatternFrequency</see> setting is set to the <br />
		/// <see cref="RecurrencePatternFrequency.Daily">Daily</see> enumeration.
		/// <br />
		/// <br />
		/// If this setting is set to the <b><see cref="RecurrencePatternDaysOfWeek.All">All</see></b> enumeration,
		/// the recurring <see cref="Appointment"/> instances will occur as specified by the <see cref="DateRecurrence.PatternInterval"/> setting.
		/// <br />
		/// <br />
		/// If this setting is set to the <b><see cref="RecurrencePatternDaysOfWeek.AllWeekdays">AllWeekdays</see></b> enumeration,
		/// instances of the Appointment will occur only on weekdays, but will occur on every weekday.
		/// </p>
		/// </li>
		/// <li>
		/// <p class="body">
		/// Weekly:
		/// </p>
		/// The property setting is only used in recurring Appointments that have a  
		/// <p class="body">
		/// <see cref="Appointment.Recurrence">Recurrence</see> whose <br />
		/// <see cref="DateRecurrence.PatternFrequency">PatternFrequency</see> setting is set to the <br />
		/// <see cref="RecurrencePatternFrequency.Weekly">Weekly</see> enumeration.
		/// </p>
		/// </li>
		/// <li>
		/// <p class="body">
		/// Monthly, Yearly: 
		/// </p>
		/// The property setting is only used in recurring Appointments that have a 
		/// <p class="body">
		/// <see cref="Appointment.Recurrence">Recurrence</see> value whose <br />
		/// <see cref="DateRecurrence.PatternFrequency">PatternFrequency</see> setting is set to the <br />
		/// <see cref="RecurrencePatternFrequency.Monthly">Yearly or Monthly</see> enumeration.
		/// <br />
		/// <br />
		/// If this setting is set to the <b><see cref="RecurrencePatternDaysOfWeek.All">All</see></b> enumeration,
		/// the recurring <see cref="Appointment"/> instances will occur on the day of the month specified by the <see cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/> property setting.
		/// <br />
		/// <br />
		/// If this setting is set to the <b><see cref="RecurrencePatternDaysOfWeek.AllWeekdays">AllWeekdays</see></b> enumeration,
		/// instances of the Appointment will occur on the day of the month specified by the <see cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/> property setting.
		/// <br />
		/// <br />
		/// If this setting instead specifies a single day of the week (such as<b> <see cref="RecurrencePatternDaysOfWeek.Thursday"/></b>)
		/// then recurring <see cref="Appointment"/> instances will only occur on that day of the week
		/// on the specific occurrence specified by the <see cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/> property setting.
		/// </p>
		/// </li>
		/// </ul>
		/// </remarks>
        /// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/>
        /// <seealso cref="DateRecurrence.PatternInterval"/>
        /// <seealso cref="DateRecurrence.ResetPatternDaysOfWeek"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RecurrencePatternDaysOfWeek PatternDaysOfWeek
		{
            get
            {
				return this.patternDaysOfWeek;
            }
            set
            {
                if ( value == this.patternDaysOfWeek )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternDaysOfWeek, value );

				this.patternDaysOfWeek = value;

				this.NotifyPropChange( PropertyIds.PatternDaysOfWeek );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternDaysOfWeek"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternDaysOfWeek</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternDaysOfWeek"/>
        protected bool ShouldSerializePatternDaysOfWeek()
		{
			return this.PatternDaysOfWeek != DateRecurrence.defaultPatternDaysOfWeek;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternDaysOfWeek"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternDaysOfWeek"/>
        /// <seealso cref="ShouldSerializePatternDaysOfWeek"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternDaysOfWeek()
		{
			this.PatternDaysOfWeek = defaultPatternDaysOfWeek;
		}

		#endregion PatternDaysOfWeek

		#region PatternFrequency

		/// <summary>
		/// Specifies the frequency of instances of the recurring <see cref="Appointment"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property must be set to a valid setting to define a DateRecurrence pattern.
		/// This setting determines the semantics of other DateRecurrence properties such as 
		/// <see cref="DateRecurrence.PatternDaysOfWeek"/>, <see cref="DateRecurrence.PatternInterval"/> and others.
		/// </para>
		/// </remarks>
        /// <seealso cref="DateRecurrence.PatternInterval"/>
        /// <seealso cref="DateRecurrence.PatternDaysOfWeek"/>
        /// <seealso cref="DateRecurrence.PatternType"/>
        /// <seealso cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/>
        /// <seealso cref="DateRecurrence.ResetPatternFrequency"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual RecurrencePatternFrequency PatternFrequency
		{
            get
            {
				return this.patternFrequency;
            }
            set
            {
                if ( value == this.patternFrequency )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternFrequency, value );

				this.patternFrequency = value;

				this.NotifyPropChange( PropertyIds.PatternFrequency );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternFrequency"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternFrequency</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternFrequency"/>
        protected bool ShouldSerializePatternFrequency()
		{
			return this.PatternFrequency != DateRecurrence.defaultPatternFrequency;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternFrequency"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="ShouldSerializePatternFrequency"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternFrequency()
		{
			this.PatternFrequency = DateRecurrence.defaultPatternFrequency;
		}

		#endregion PatternFrequency

		#region PatternInterval

		/// <summary>
		/// The number of patternfrequency intervals between each recurrence of the Appointment.
		/// </summary>
		/// <remarks>
		/// This property is used to specify the number of <see cref="PatternFrequency"/> intervals between
		/// each recurrence of the Appointment. For example, if <b>PatternFrequency</b> is set to
		/// <b>Weekly</b> and <b>PatternInterval</b> is set to <b>1</b>, recurrences of the
		/// Appointment will occur every week on the days specified by the <see cref="PatternDaysOfWeek"/>.
		/// <p class="body">
		/// Similarly, if <b>PatternFrequency</b> is set to <b>Monthly</b> and <b>PatternInterval</b>
		/// is set to <b>3</b>, Appointments will occur every third month.
		/// </p> 
		/// </remarks>
		/// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="DateRecurrence.PatternDaysOfWeek"/>
        /// <seealso cref="DateRecurrence.PatternInterval"/>
        /// <seealso cref="DateRecurrence.ResetPatternInterval"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PatternInterval
		{
            get
            {
				return this.patternInterval;
            }
            set
            {
                if ( value == this.patternInterval )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternInterval, value );

				this.patternInterval = value;

				this.NotifyPropChange( PropertyIds.PatternInterval );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternInterval"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternInterval</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternInterval"/>
        protected bool ShouldSerializePatternInterval()
		{
			return this.PatternInterval != DateRecurrence.defaultPatternInterval;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternInterval"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternInterval"/>
        /// <seealso cref="ShouldSerializePatternInterval"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternInterval()
		{
			this.PatternInterval = DateRecurrence.defaultPatternInterval;
		}

		#endregion PatternInterval

		#region PatternMonthOfYear

		/// <summary>
		/// Specifies the month of the year that recurring appointments will occur in.
		/// </summary>
		/// <remarks>
		/// This property determines which month recurring appointments will occur in and
		/// makes sense as a property setting only when the value for <see cref="DateRecurrence.PatternFrequency"/>
		/// is set to <b>Yearly</b>.
		/// </remarks>
		/// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="DateRecurrence.ResetPatternMonthOfYear"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PatternMonthOfYear
		{
            get
            {
				return this.patternMonthOfYear;
            }
            set
            {
                if ( value == this.patternMonthOfYear )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternMonthOfYear, value );

				this.patternMonthOfYear = value;

				this.NotifyPropChange( PropertyIds.PatternMonthOfYear );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternMonthOfYear"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternMonthOfYear</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternMonthOfYear"/>
        protected bool ShouldSerializePatternMonthOfYear()
		{
			return this.PatternMonthOfYear != DateRecurrence.defaultPatternMonthOfYear;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternMonthOfYear"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternMonthOfYear"/>
        /// <seealso cref="ShouldSerializePatternMonthOfYear"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternMonthOfYear()
		{
			if (this.patternMonthOfYear == DateRecurrence.defaultPatternMonthOfYear)
				return;

			this.patternMonthOfYear = DateRecurrence.defaultPatternMonthOfYear;
			this.NotifyPropChange( PropertyIds.PatternMonthOfYear );
		}

		#endregion PatternMonthOfYear

		#region PatternOccurrenceOfDayInMonth

		/// <summary>
		/// Specifies the specific day in regard to a specific month that instances of the recurring appointment will appear.
		/// </summary>
		/// <remarks>
		/// Instances of a recurring <see cref="Appointment"/> can be configured in two formats:
		/// <p class="body">
		/// <see cref="RecurrencePatternType.Explicit">Explicit</see>
		/// lets you specify that occurrences will appear on a specific day every month and is configured by
		/// the <see cref="PatternDayOfMonth"/>
		/// </p>
		/// <p class="body">
		/// <see cref="RecurrencePatternType.Calculated">Calculated</see>
		/// lets an occurrence appear on a specific day of the week within a specific month
		/// </p>
		/// <p class="body">
		/// For example, if you want an recurring appointment to occur on the second Tuesday of every month, use the <see cref="RecurrencePatternType.Calculated"/> setting.
		/// However, if you need an appointment to occur on the 21st day of each month, use the <see cref="RecurrencePatternType.Explicit"/> setting.
		/// </p>
		/// </remarks>
		/// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="DateRecurrence.PatternMonthOfYear"/>
        /// <seealso cref="DateRecurrence.PatternType"/>
        /// <seealso cref="DateRecurrence.ResetPatternOccurrenceOfDayInMonth"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RecurrencePatternOccurrenceOfDayInMonth PatternOccurrenceOfDayInMonth
		{
            get
            {
				return this.patternOccurrenceOfDayInMonth;
            }
            set
            {
                if ( value == this.patternOccurrenceOfDayInMonth )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternOccurrenceOfDayInMonth, value );

				this.patternOccurrenceOfDayInMonth = value;

				this.NotifyPropChange( PropertyIds.PatternOccurrenceOfDayInMonth );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternOccurrenceOfDayInMonth</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/>
        protected bool ShouldSerializePatternOccurrenceOfDayInMonth()
		{
			return this.PatternOccurrenceOfDayInMonth != DateRecurrence.defaultPatternOccurrenceOfDayInMonth;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/>
        /// <seealso cref="ShouldSerializePatternOccurrenceOfDayInMonth"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternOccurrenceOfDayInMonth()
		{
			this.PatternOccurrenceOfDayInMonth = DateRecurrence.defaultPatternOccurrenceOfDayInMonth;
		}

		#endregion PatternOccurrenceOfDayInMonth

		#region PatternType

		/// <summary>
		/// Specifies whether the appointment is an explicit or calculated one.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property determines the pattern that will be used when calculating instances
		/// of the recurring <see cref="Appointment"/>.
		/// </p>
		/// <p class="body">
		/// For example, if you want an recurring appointment to occur on the second Tuesday of every month, use the <see cref="RecurrencePatternType.Calculated"/> setting.
		/// However, if you need an appointment to occur on the 21st day of each month, use the <see cref="RecurrencePatternType.Explicit"/> setting.
		/// </p>
		/// </remarks>
        /// <seealso cref="DateRecurrence.PatternFrequency"/>
        /// <seealso cref="DateRecurrence.PatternDaysOfWeek"/>
        /// <seealso cref="DateRecurrence.PatternDayOfMonth"/>
        /// <seealso cref="DateRecurrence.PatternOccurrenceOfDayInMonth"/>
        /// <seealso cref="DateRecurrence.ResetPatternType"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RecurrencePatternType PatternType
		{
            get
            {
				return this.patternType;
            }
            set
            {
                if ( value == this.patternType )
                    return;

				this.VerifyPropertySetting( PropertyIds.PatternType, value );

				this.patternType = value;

				this.NotifyPropChange( PropertyIds.PatternType );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.PatternType"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>PatternType</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.PatternType"/>
        protected bool ShouldSerializePatternType()
		{
			return this.PatternType != DateRecurrence.defaultPatternType;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.PatternType"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.PatternType"/>
        /// <seealso cref="ShouldSerializePatternType"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPatternType()
		{
			this.PatternType = DateRecurrence.defaultPatternType;
		}

		#endregion PatternType

		#region RangeEndDate

        internal virtual RecurrenceRangeLimit _RangeLimit
        {
            get { return RecurrenceRangeLimit.LimitByDate; }
        }

        internal virtual int _RangeMaxOccurrences
        {
            get { return int.MaxValue; }
        }

        /// <summary>
        /// Specifies the date on which the last instance of the recurring appointment will occur.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The property setting defines the date up to which the recurring appointment occurs.
        /// The date portion of the assigned value is used.
        /// </para>
        /// </remarks>
        /// <seealso cref="DateRecurrence.ResetRangeEndDate"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_AppointmentRecurrence_RangeEndDate")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual DateTime RangeEndDate
		{
            get
            {
				return this.rangeEndDate;
            }
            set
            {
                // The comparison uses the value as assigned, but only the date part is stored.
                // Assigning a time on the stored date therefore still runs validation and raises a
                // notification.
                if ( value == this.rangeEndDate )
                    return;

                DateTime newValue = value.Date;

                this.VerifyPropertySetting(PropertyIds.RangeEndDate, newValue);

                this.rangeEndDate = newValue;

				this.NotifyPropChange( PropertyIds.RangeEndDate );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.RangeEndDate"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>RangeEndDate</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.RangeEndDate"/>
        protected bool ShouldSerializeRangeEndDate()
		{
			// This reads the field directly, so the test is against the raw stored value and not
			// one resolved by a derived class.
			return this.rangeEndDate != defaultRangeEndDate;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.RangeEndDate"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.RangeEndDate"/>
        /// <seealso cref="ShouldSerializeRangeEndDate"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeEndDate()
		{
			this.RangeEndDate = DateRecurrence.defaultRangeEndDate;
		}

        /// <summary>
        /// Indicates the effective RangeEndDate. Returns DateTime.MaxValue if the
        /// RangeEndDate is set to DateTime.MinValue.
        /// </summary>
        internal virtual DateTime RangeEndDateResolved
        {
			// DateTime.MinValue is the marker for having no end date, so it resolves to
			// DateTime.MaxValue.
			get 
			{ 
				DateTime returnValue = this.RangeEndDateRaw;

				if (returnValue == DateTime.MinValue)
					return DateTime.MaxValue;

				return returnValue;
			}
        }

        // In some cases we need to get the original passed in
        // value.
        internal DateTime RangeEndDateRaw
        {
            get { return this.rangeEndDate; }
        }

		#endregion RangeEndDate

		#region RangeStartDate

		/// <summary>
		/// Specifies the date when the first instance of the recurring appointment will occur.
		/// </summary>
		/// <remarks>
		/// This property determines the beginning range of the recurring appointment and is serialized.
		/// The date portion of the assigned value is used.
		/// </remarks>
        /// <seealso cref="DateRecurrence.RangeEndDate"/>
        /// <seealso cref="DateRecurrence.ResetRangeStartDate"/>
        [LocalizedDescription("LD_P_AppointmentRecurrence_RangeStartDate")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual DateTime RangeStartDate
		{
            get
            {
				return this.rangeStartDate;
            }
            set
            {
                if ( value == this.rangeStartDate )
                    return;

                DateTime newValue = value.Date;

                this.VerifyPropertySetting(PropertyIds.RangeStartDate, newValue);

                this.rangeStartDate = newValue;

				// The root appointment's times may depend on the start date, so they are checked
				// before listeners are notified.
				this.VerifyRootAppointmentTimes();
				
				this.NotifyPropChange( PropertyIds.RangeStartDate );
            }
        }

		/// <summary>
		/// Indicates if the <see cref="DateRecurrence.RangeStartDate"/> needs to be serialized
		/// </summary>
		/// <returns>Returns true if <b>RangeStartDate</b> is set to a non-default setting</returns>
        /// <seealso cref="DateRecurrence.RangeStartDate"/>
        protected bool ShouldSerializeRangeStartDate()
		{
			return this.RangeStartDate != defaultRangeStartDate;
		}

		/// <summary>
		/// Resets the <see cref="DateRecurrence.RangeStartDate"/> property to its default setting.
		/// </summary>
        /// <seealso cref="DateRecurrence.RangeStartDate"/>
        /// <seealso cref="ShouldSerializeRangeStartDate"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeStartDate()
		{
			this.RangeStartDate = defaultRangeStartDate;
		}

		#endregion RangeStartDate

		#region Description

		/// <summary>
		/// The text description for the recurrence pattern.
		/// </summary>
		/// <remarks>
		/// This property returns a text string describing the recurrence pattern.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual String Description
        {
            get
            {
				StringBuilder sb1 = new StringBuilder(" ", 50);
				StringBuilder sb2 = new StringBuilder(" ", 50);
				StringBuilder sb3 = new StringBuilder(" ", 50);
				StringBuilder sb5 = new StringBuilder(" ", 50); 

				switch( this.PatternFrequency)
				{
					// Daily Logic
					//
					case RecurrencePatternFrequency.Daily:
                            
						if( this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.All )    
						{
							sb1.Append("every");
							if( this.PatternInterval == 1 )
							{
								sb1.Append(" day");
							}
							else
							{
								sb1.Append(" ");
								sb1.Append(this.PatternInterval.ToString());
								sb1.Append(" days");
							}
						}
						else if( this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays )
						{
							sb1.Append("every weekday");
						}                        
						break;

					// Weekly Logic
					//
					case RecurrencePatternFrequency.Weekly:

						sb1.Append("every");
						if( this.PatternInterval > 1)
						{
							sb1.Append(" ");
							sb1.Append(this.PatternInterval.ToString());
							sb1.Append(" weeks on");
						}
						sb1.Append(" ");
						sb1.Append( GetRecurrencePatternDaysOfWeekString(this.PatternDaysOfWeek) );

						break;

					// Monthly Logic
					//
					case RecurrencePatternFrequency.Monthly:
						if (this.PatternType == RecurrencePatternType.Explicit)
						{
							sb1.Append("day ");
							sb1.Append(this.PatternDayOfMonth.ToString());
						}
						else
						{
							sb1.Append("the ");
							sb1.Append(this.PatternOccurrenceOfDayInMonth.ToString().ToLower());
							sb1.Append(" ");
							sb1.Append(GetRecurrencePatternDaysOfWeekString(this.PatternDaysOfWeek));
						}
						
						// Use the Interval property to say the month
						//
						sb1.Append(" of every");
						if(this.PatternInterval == 1)
						{
							sb1.Append(" month");
						}
						else 
						{
							sb1.Append(" ");
							sb1.Append(this.PatternInterval.ToString());
							sb1.Append(" months");
						}
			
						break;

					// Yearly Logic
					//
					case RecurrencePatternFrequency.Yearly:

						// PatternMonthOfYear is 1-based, while the names array is 0-based.
						// A month of 0, the default, is treated as January.
						string monthOfYear = MonthsOfYear[Math.Max(this.PatternMonthOfYear, 1) - 1];

						if (this.PatternType == RecurrencePatternType.Explicit)
						{
							sb1.Append("every ");
							sb1.Append(monthOfYear);
							sb1.Append(" ");
							sb1.Append(this.PatternDayOfMonth.ToString());
						}
						else
						{
							sb1.Append("the ");
							sb1.Append(this.PatternOccurrenceOfDayInMonth.ToString().ToLower());
							sb1.Append(" ");
							sb1.Append(GetRecurrencePatternDaysOfWeekString(this.PatternDaysOfWeek));
							sb1.Append(" of " );
							sb1.Append(monthOfYear);
						}
						
						break;
				}

				
				sb2.Append("effective ");
				sb2.Append(this.RangeStartDate.ToShortDateString());

				if( this._RangeLimit != RecurrenceRangeLimit.NoLimit )
				{
					// This allows the end date to be brought up to date before it is printed.
					this.VerifyRangeEndDate();
					sb3.Append("until ");
					sb3.Append(this.RangeEndDate.ToShortDateString());
				}
                else
                {
                    sb3.Remove(0, sb3.Length);
                }

                if (this.IncludeTimeSpanInDescription)
                {
                    TimeSpan duration = this._OccurrenceDuration;
                    DateTime startTime = this._OccurrenceStartTime;

                    // A span of exactly one day starting at midnight counts as all-day, and no
                    // time text is added for it.
                    bool isAllDay = duration.TotalDays == 1 && startTime.Hour == 0 && startTime.Minute == 0;

                    if (!isAllDay)
                    {
                        sb5.Append("from ");
                        sb5.Append(startTime.ToShortTimeString());

                        if (duration.TotalDays >= 1)
                        {
                            sb5.Append(" for ");
                            sb5.Append(DateRecurrence.FormatTimeSpan(duration, false));
                        }
                        else
                        {
                            sb5.Append(" to ");
                            sb5.Append(startTime.Add(duration).ToShortTimeString());
                        }
                    }
                    else
                        sb5.Remove(0, sb5.Length);
                }

				StringBuilder sbOutPut = new StringBuilder("Occurs", 200);


				if (sb1.Length > 0)
					sbOutPut.Append(sb1);

				if (sb2.Length > 0)
					sbOutPut.Append(sb2);

				if (sb3.Length > 0)
					sbOutPut.Append(sb3);

                if (sb5.Length > 0)
                    sbOutPut.Append(sb5);

				sbOutPut.Append(".");

				return sbOutPut.ToString();


            }
        }		

		#endregion Description

		#region Misc

		/// <summary>
		/// Called when the object is disposed
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		#endregion Misc

        #region EndOfRecurrence

        internal virtual DateTime EndOfRecurrence
        {
            get 
            {
				DateTime temp = this.RangeEndDateResolved;

				if (temp != DateTime.MaxValue)
					temp = UltraCalendarInfo.ForceLatestTimeOfDay( temp );

				return temp;
            }
        }

        #endregion

        #region MaxPatternInterval

        internal int MaxPatternInterval
        {
            // Intervals may be up to 999 for daily patterns and up to 99 for the others.
            get { return this.PatternFrequency == RecurrencePatternFrequency.Daily ? 999 : 99; }
        }

        #endregion

        #region IncludeTimeSpanInDescription

        internal virtual bool IncludeTimeSpanInDescription 
        {
            get { return false; }
        }
        #endregion

        #endregion //Properties

        #region Base Class Overrides

        #region VerifyPropertySetting

        /// <summary>
        /// Throws when a value is not valid for the current settings. It may also adjust dependent
        /// properties to keep them consistent, such as the days of week when the frequency changes.
        /// </summary>
        internal virtual void VerifyPropertySetting(PropertyIds propId, object propVal)
        {
            // prevent reentrance since we may want to change values to keep them in sync.
            if (this.isInVerifyPropertySetting)
                return;

            try
            {
                this.isInVerifyPropertySetting = true;

                switch (propId)
                {
                    #region PatternDayOfMonth

                    case PropertyIds.PatternDayOfMonth:
                        int patternDayOfMonth = (int)propVal;
                        if ((patternDayOfMonth < 1) || (patternDayOfMonth > DateRecurrence.maxPatternDayOfMonth))
							throw new System.ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternDayOfMonth_OutOfRange",DateRecurrence.maxPatternDayOfMonth));
                        
                        break;

                    #endregion PatternDayOfMonth

                    #region PatternDaysOfWeek

                    case PropertyIds.PatternDaysOfWeek:
                        // 127 is all seven day bits set; anything outside 0..127 cannot be a
                        // combination of days.
                        if ((int)propVal < 0 || (int)propVal > 127)
                            throw new System.ArgumentOutOfRangeException();
                                        
                        RecurrencePatternDaysOfWeek daysOfWeek = (RecurrencePatternDaysOfWeek)propVal;

                        // Daily patterns accept only every day or every weekday.
                        if (this.PatternFrequency == RecurrencePatternFrequency.Daily)
                        {
                            if (daysOfWeek != RecurrencePatternDaysOfWeek.All && daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays)
                                throw new System.Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_Daily"));
                        }
						else if (this.PatternFrequency == RecurrencePatternFrequency.Weekly)
						{
							if (daysOfWeek == RecurrencePatternDaysOfWeek.None)
								throw new System.Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_Weekly"));

							// If the duration of the recurring appointments
							// is greater than the time between the enabled 
							// days of week, we won't be able to display the 
							// the appointment properly since we won't even
							// generate the proper instances.
							//
							TimeSpan shortest	= DateRecurrence.GetShortestDurationFromDaysOfWeek(daysOfWeek);
				
							// An occurrence longer than the shortest gap between enabled days
							// would overlap the next one. Example: Tuesday and Friday allow at
							// most 3 days.
							if (shortest.TotalMinutes < this._OccurrenceDuration.TotalMinutes)
								throw new System.Exception(SR.GetString("LE_AppointmentRecurrence_PatternDaysOfWeek_DurationCannotExceedFrequency"));
						}
						else
						{					
							// Monthly and yearly patterns accept a single weekday or one of the
							// three group values, but not any other combination of days.
							if (daysOfWeek != RecurrencePatternDaysOfWeek.All &&
								daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays &&
								daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekendDays &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Sunday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Monday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Tuesday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Wednesday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Thursday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Friday &&
								daysOfWeek != RecurrencePatternDaysOfWeek.Saturday)
								throw new System.Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_MonthlyYearly"));
						}

						break;

                    #endregion PatternDaysOfWeek

                    #region PatternFrequency

                    case PropertyIds.PatternFrequency:
                        RecurrencePatternFrequency newFrequency = (RecurrencePatternFrequency)propVal;
                        
						if (!System.Enum.IsDefined(typeof(RecurrencePatternFrequency), propVal))
                            throw new System.ArgumentOutOfRangeException();

                        // reset if going back to daily
                        if (newFrequency == RecurrencePatternFrequency.Daily && this.PatternDaysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays)
                            this.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.All;

                        // If switching to weekly frequency from none, then switch to
                        // the current day of the week so we don't end up removing
                        // the appointment.
                        if (newFrequency == RecurrencePatternFrequency.Weekly &&
                            this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.None)
                        {
                            // With a root appointment, the weekly day is taken from the start
                            // date; without one, it is taken from today.
                            if (this._RootAppointment != null)
                                this.PatternDaysOfWeek = DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek(this.RangeStartDate.DayOfWeek);
                            else
                                this.PatternDaysOfWeek = DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek(System.DateTime.Today.DayOfWeek);
                        }

                        break;

                    #endregion PatternFrequency
						  
				    #region PatternInterval

                    case PropertyIds.PatternInterval:
                        int patternInterval = (int)propVal;
						if (patternInterval < 1 || patternInterval > this.MaxPatternInterval)
							throw new System.ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternInterval_OutOfRange", this.MaxPatternInterval));

                        break;

                    #endregion PatternInterval

                    #region PatternMonthOfYear

                    case PropertyIds.PatternMonthOfYear:
                        int patternMonthOfYear = (int)propVal;
                        if (patternMonthOfYear < 1 || patternMonthOfYear > DateRecurrence.maxPatternMonthOfYear)
                            throw new System.ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternMonthOfYear_OutOfRange", DateRecurrence.maxPatternMonthOfYear));
                        
                        break;

                    #endregion PatternMonthOfYear

                    #region PatternOccurrenceOfDayInMonth

                    case PropertyIds.PatternOccurrenceOfDayInMonth:
						if (!System.Enum.IsDefined(typeof(RecurrencePatternOccurrenceOfDayInMonth), propVal))
                            throw new System.ArgumentOutOfRangeException();
                        
                        break;

                    #endregion PatternOccurrenceOfDayInMonth

                    #region PatternType

                    case PropertyIds.PatternType:
                        if (!System.Enum.IsDefined(typeof(RecurrencePatternType), propVal))
                            throw new System.ArgumentOutOfRangeException();
                        
                        break;

                    #endregion PatternType
                }
            }
            finally
            {
                this.isInVerifyPropertySetting = false;
            }
        }

        #endregion VerifyPropertySetting

        #endregion Base Class Overrides

		#region OccurrenceDuration

		/// <summary>
		/// Indicates whether the specified duration is valid for the pattern specified by this recurrence.
		/// </summary>
		/// <param name="value">Duration that needs to be validated.</param>
		/// <param name="longestValidDuration">Longest duration that will currently pass validation for this recurrence object.</param>
		/// <returns>Returns true if the specified value is valid, false otherwise.</returns>
        internal virtual bool IsOccurrenceDurationValid(TimeSpan value, out TimeSpan longestValidDuration)
		{
			// set the longest valid duration to max possible timespan value
			longestValidDuration = TimeRange.MaxValue;

			return true;
		}

		#endregion

        /// <summary>
        /// Tests the whole day, from its start to its latest time, so an occurrence at any time of
        /// that day is found.
        /// </summary>
        internal bool HasOccurrence(DateTime date)
        {
            DateTime dateBase = date.Date;

            // This logic compares dates so we need to use the end
            // time for the check.
            //
			DateTime dateTo = UltraCalendarInfo.ForceLatestTimeOfDay(dateBase);

			return this.DoesDateRangeHaveActivity(dateBase, dateTo);
        }

		internal bool DoesDateRangeHaveActivity( DateTime rangeStartDate, DateTime rangeEndDate )
		{
			return this.DoesDateRangeHaveActivity( rangeStartDate, rangeEndDate, true );
		}

        internal virtual bool DoesDateRangeHaveActivity(DateTime rangeStartDate, DateTime rangeEndDate, bool includeHidden)
		{
			// With no list, generation only answers whether any live occurrence falls in the
			// range.
			bool temp = this.GenerateOccurrences( null, rangeStartDate, rangeEndDate, RecurrenceEngineTaskType.QueryHasActivity );

			return temp;
		}
    }
}
