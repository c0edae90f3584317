#region Using directives

using System;
using System.Collections.Generic;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    #region DateTimeRange Class

    /// <summary>
    /// Represents a range of time that is relative to a specific date.
    /// </summary>
    public class DateTimeRange : SubObjectBase
    {
        #region Member Vars

        #region Public Constants

        /// <summary>
        /// Gets the string representation of the start/stop separator used when <b>DateTimeRange</b> instances are converted to strings.
        /// </summary>
        public const string Separator = " - ";

        #endregion // Public Constants

        /// <summary>
        /// Both fields start at DateTime.MinValue, but the constructor always overwrites them
        /// through Modify.
        /// </summary>
        private DateTime startDateTime = DateTime.MinValue;
        private DateTime endDateTime = DateTime.MinValue;

        #endregion // Member Vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeRange"/> class.
        /// </summary>
        /// <param name="startDateTime">The start range.</param>
        /// <param name="endDateTime">The end range</param>
        public DateTimeRange(DateTime startDateTime, DateTime endDateTime)
        {
            // Goes through Modify so reversed arguments are stored in order, with start never
            // after end. No change notification is raised during construction.
            this.Modify(startDateTime, endDateTime, false);
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region ToString

        /// <summary>
        /// Returns a string representation of the <see cref="DateTimeRange"/> instance.
        /// </summary>
        /// <returns>A string representation of the <see cref="DateTimeRange"/> instance.</returns>
        public override string ToString()
        {
            return this.ToString(Separator);
        }

        #endregion // ToString

        #endregion // Base Class Overrides

        #region Properties

        #region Range

        /// <summary>
        /// Gets the <see cref="TimeSpan"/> representing the length of time represented by the instance.
        /// </summary>
        public TimeSpan Range
        {
            get
            {
                // Never negative, because Modify keeps start at or before end. An empty range
                // (start equal to end) gives TimeSpan.Zero.
                return this.EndDateTime.Subtract(this.StartDateTime);
            }
        }

        #endregion // Range

        #region StartDateTime

        /// <summary>
        /// Gets the <see cref="DateTime"/> instance representing the starting <see cref="DateTime"/> of the range.
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }
        }

        #endregion // StartDateTime

        #region EndDateTime

        /// <summary>
        /// Gets the <see cref="DateTime"/> instance representing the ending <see cref="DateTime"/> of the range.
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }
        }

        #endregion // EndDateTime

        #endregion // Properties

        #region Methods

        #region Contains

        #region DateTime

        /// <summary>
        /// Determines whether the specified <see cref="DateTime"/> exist in this range.
        /// </summary>
        /// <param name="dateTime">The <see cref="DateTime"/> to locate in this range.</param>
        /// <returns>Whether the specified <see cref="DateTime"/> exist in this range.</returns>
        public bool Contains(DateTime dateTime)
        {
            // A single point counts as contained when it lies between start and end, inclusive at
            // both ends.
            return this.Contains(dateTime, dateTime);
        }

        #endregion // DateTime

        #region DateTime, DateTime

        /// <summary>
        /// Determines whether a specified range exists in this range.
        /// </summary>
        /// <param name="start">The start of the range to locate.</param>
        /// <param name="end">The end of the range to locate.</param>
        /// <returns>Whether the specified range exists in this range.</returns>
        public bool Contains(DateTime start, DateTime end)
        {
            // Inclusive at both ends. A range equal to this one is contained, and so is a range
            // touching only at an endpoint from inside.
            return this.startDateTime <= start && this.endDateTime >= end;
        }

        #endregion // DateTime, DateTime

        #region DateTimeRange

        /// <summary>
        /// Determines whether the specified <see cref="DateTimeRange"/> exists in this range.
        /// </summary>
        /// <param name="range">The range to locate.</param>
        /// <returns>Whether the specified range exists in this range.</returns>
        public bool Contains(DateTimeRange range)
        {
            if (null == range)
                throw new ArgumentNullException("range");

            return this.Contains(range.StartDateTime, range.EndDateTime);
        }

        #endregion // DateTimeRange

        #endregion // Contains

        #region IntersectsWith

        /// <summary>
        /// Determines whether a <see cref="DateTimeRange"/> overlaps the specified <see cref="DateTimeRange"/>.
        /// </summary>
        /// <param name="range">The range to test.</param>
        /// <returns>Whether the ranges overlap.</returns>
        public bool IntersectsWith(DateTimeRange range)
        {
            // range must not be null; a null argument throws a NullReferenceException here rather
            // than an ArgumentNullException.
            return this.IntersectsWith(range.StartDateTime, range.EndDateTime);
        }

        /// <summary>
        /// Determines whether a <see cref="DateTimeRange"/> overlaps with the specified <see cref="DateTime"/> instances.
        /// </summary>
        /// <param name="start">The start of the range to test.</param>
        /// <param name="end">The end of the range to test.</param>
        /// <returns>Whether the ranges overlap.</returns>
        public bool IntersectsWith(DateTime start, DateTime end)
        {
            return UltraCalendarInfo.DoDateRangesIntersect(this.StartDateTime, this.EndDateTime, start, end);
        }

        #endregion // IntersectsWith

        #region ToString

        /// <summary>
        /// Returns a string representation of the range.
        /// </summary>
        /// <param name="separator">The separator used when outputting the range.</param>
        /// <returns>A string representation of the range.</returns>
        public string ToString(string separator)
        {
            return this.ToString(separator, true);
        }

        /// <summary>
        /// Returns a string representation of the range.
        /// </summary>
        /// <param name="adjustEndDateTime">If true, the end date time will have its seconds stripped off and a minute will be added.</param>
        /// <returns>A string representation of the range.</returns>
        public string ToString(bool adjustEndDateTime)
        {
            return this.ToString(Separator, adjustEndDateTime);
        }

        /// <summary>
        /// Returns a string representation of the range.
        /// </summary>
        /// <param name="separator">The separator used when outputting the range.</param>
        /// <param name="adjustEndDateTime">If true, the end date time will have its seconds stripped off and a minute will be added.</param>
        /// <returns>A string representation of the range.</returns>
        public string ToString(string separator, bool adjustEndDateTime)
        {
            return Format(this.startDateTime, this.endDateTime, separator, adjustEndDateTime);
        }

        /// <summary>
        /// Returns a string representation of two <see cref="DateTime"/>s.
        /// </summary>
        /// <param name="start">The start of the range.</param>
        /// <param name="end">The end of the range.</param>
        /// <param name="separator">The separator to use between the values.</param>
        /// <param name="adjustEndDateTime">If true, the end date time will have its seconds stripped off and a minute will be added.</param>
        /// <returns>A string representation of the range.</returns>
        public static string Format(DateTime start, DateTime end, string separator, bool adjustEndDateTime)
        {
            string datePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            string timePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            // strip seconds from the time pattern so we just show hh:mm
            timePattern = timePattern.Replace(":s", string.Empty);
            timePattern = timePattern.Replace("s", string.Empty);

            // The date and time patterns are joined with one space, e.g. "M/d/yyyy h:mm tt".
            string format = string.Format("{0} {1}", datePattern, timePattern);

            return Format(start, end, format, separator, adjustEndDateTime);
        }

        /// <summary>
        /// Returns a string representation of two <see cref="DateTime"/>s.
        /// </summary>
        /// <param name="start">The start of the DateTime range.</param>
        /// <param name="end">The end of the DateTime range.</param>
        /// <param name="dateFormat">The format of the range.</param>
        /// <param name="separator">The separator to use between the values.</param>
        /// <param name="adjustEndDateTime">If true, the end date time will have its seconds stripped off and a minute will be added.</param>
        /// <returns>A string representation of the range.</returns>
        public static string Format(DateTime start, DateTime end, string dateFormat, string separator, bool adjustEndDateTime)
        {
            DateTime displayEnd = end;

            // Rounds a partial minute up for display, so an end of 10:29:30 shows as 10:30. An end
            // with zero seconds is left as is, even when milliseconds are present, because only
            // Second is checked.
            if (adjustEndDateTime && displayEnd.Second > 0)
            {
                displayEnd = UltraCalendarInfo.RemoveSeconds(displayEnd);
                displayEnd = displayEnd.AddMinutes(1);
            }

            // The start value is never adjusted; only the end is rounded.
            return string.Format("{0}{1}{2}", start.ToString(dateFormat), separator, displayEnd.ToString(dateFormat));
        }

        #endregion // ToString

        #region Internal Methods

        #region Modify

        internal void Modify(DateTime start, DateTime end, bool notify)
        {
            // Orders the pair so start is never after end. Modify(5 PM, 3 PM) stores 3 PM to 5 PM,
            // and equal values give an empty range.
            this.startDateTime = start <= end ? start : end;
            this.endDateTime = end >= start ? end : start;

            // Callers that reuse or build instances pass false, so no property-change notification
            // is raised during creation.
            if (notify)
                this.NotifyPropChange(TimelineViewPropertyIds.DateTimeRange);
        }

        #endregion // Modify

        #region GetDifference

        /// <summary>
        /// Returns the difference between two ranges.
        /// </summary>
        /// <param name="range1">The range that will be compared to range2.</param>
        /// <param name="range2">The range that will be compared to range1.</param>
        /// <param name="adjust">If adjust is true, the values are rounded up to the closest full minute.</param>
        /// <returns>The difference between the ranges.</returns>
        internal static TimeSpan GetDifference(DateTimeRange range1, DateTimeRange range2, bool adjust)
        {
            if (null == range1)
                throw new ArgumentNullException("range1");

            if (null == range2)
                throw new ArgumentNullException("range2");

            // Measures the gap between two ranges that do not overlap. If range2 lies after
            // range1, the gap runs from range1's end to range2's start, and the reverse when
            // range1 lies after range2. Overlapping or touching ranges leave DateTime.MinValue,
            // which is returned as TimeSpan.Zero below. For example, 9:00–10:00 and 10:30–11:00
            // give 30 minutes.
            DateTime greaterStart = range2.StartDateTime > range1.EndDateTime ? range2.StartDateTime : range1.StartDateTime > range2.EndDateTime ? range1.StartDateTime : DateTime.MinValue;
            // Must choose its branch under the same conditions as greaterStart, so the two values
            // come from the same pair of ends.
            DateTime lesserEnd = range2.StartDateTime > range1.EndDateTime ? range1.EndDateTime : range1.StartDateTime > range2.EndDateTime ? range2.EndDateTime : DateTime.MinValue;

            greaterStart = ActivityBase.Ceiling(greaterStart);
            lesserEnd = ActivityBase.Ceiling(lesserEnd);

            // A MinValue in either value means the ranges overlap or touch, so there is no gap.
            if (DateTime.MinValue == lesserEnd ||
                DateTime.MinValue == greaterStart)
                return TimeSpan.Zero;

            TimeSpan toReturn = greaterStart.Subtract(lesserEnd);

            // When adjust is true, the gap itself is also rounded to whole minutes.
            if (adjust)
                toReturn = ActivityBase.Ceiling(toReturn);

            return toReturn;
        }

        #endregion // GetDifference

        #region FromDate

        internal static DateTimeRange FromDate(DateTime date, bool adjust, List<DateTimeRange> recycled)
        {
            DateTime start = date.Date;
            // With adjust, the end is the next midnight, an exclusive bound one full day later.
            // Without it, the end is the latest time of the same day, an inclusive bound. The time
            // of day of date is always dropped.
            DateTime end = adjust ? start.AddDays(1) : UltraCalendarInfo.ForceLatestTimeOfDay(start);

            DateTimeRange toReturn = CreateDateTimeRange(start, end, recycled);

            return toReturn;
        }

        #endregion // FromDate

        #region CreateDateTimeRange

        /// <summary>
        /// Creates a <see cref="DateTimeRange"/> instance, initializing it to the specified values.
        /// </summary>
        /// <param name="start">The start of the range.</param>
        /// <param name="end">The end of the range.</param>
        /// <param name="recycled">A list of instances that may be reused.</param>
        internal static DateTimeRange CreateDateTimeRange(DateTime start, DateTime end, List<DateTimeRange> recycled)
        {
            // Takes the first recycled instance and removes it from the list, so one object is
            // never handed out twice. The caller then owns the returned range. A null or empty
            // list always allocates a new range.
            DateTimeRange toReturn = null;

            if (null != recycled && recycled.Count > 0)
            {
                toReturn = recycled[0];
                recycled.RemoveAt(0);
            }

            if (null == toReturn)
            {
                toReturn = new DateTimeRange(start, end);
            }
            else
            {
                // A reused instance is reset without notification, the same as a new one.
                toReturn.Modify(start, end, false);
            }

            return toReturn;
        }

        #endregion // CreateDateTimeRange

        #region GetRange

        /// <summary>
        /// Returns the amount of time represented by this instance, adjusting the time accordingly.
        /// </summary>
        /// <param name="adjust">If adjust is true, the seconds and milliseconds are rounded up to the nearest minute.</param>
        /// <returns>A <see cref="TimeSpan"/> representing the amount of time in the range.</returns>
        internal TimeSpan GetRange( bool adjust )
        {
            DateTime end = this.EndDateTime;

            // With adjust, a partial minute at the end counts as a full minute. For example, 9:00
            // to 9:59:30 gives one hour.
            if (adjust)
                end = ActivityBase.Ceiling(end);

            return end.Subtract( this.StartDateTime );
        }

        #endregion // GetRange

        #region SumRanges

        /// <summary>
        /// Returns a <see cref="TimeSpan"/> representing the sum of the ranges represented by their difference.
        /// </summary>
        /// <param name="ranges">A list of ranges.</param>
        /// <returns>A <see cref="TimeSpan"/> representing the sum of the ranges in the specified list.</returns>
        internal static TimeSpan SumRanges(List<DateTimeRange> ranges)
        {
            // A null or empty list sums to zero.
            int count = null != ranges ? ranges.Count : 0;
            if (0 == count)
                return TimeSpan.Zero;

            TimeSpan toReturn = TimeSpan.Zero;
            for (int i = 0; i < count; i++)
            {
                DateTimeRange range = ranges[i];

                // Each range is rounded up to the minute before adding, so the sum can exceed the
                // raw total. For example, two ranges of 29:30 each add up to 60 minutes.
                toReturn = toReturn.Add(range.GetRange(true));
            }

            return toReturn;
        }

        #endregion // SumRanges

        #region ClipStart

        /// <summary>
        /// Returns a <see cref="TimeSpan"/> representing the <see cref="StartDateTime"/> up to the specified <see cref="DateTime"/> and sets <see cref="StartDateTime"/> to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="dateTime">The value used to clip the <see cref="StartDateTime"/>.</param>
        /// <returns>The amount of time that was clipped.</returns>
        internal TimeSpan ClipStart(DateTime dateTime)
        {
            // no need to clip start
            DateTime start = this.startDateTime;
            // Only a later value on the same calendar date trims the start. An earlier or equal
            // value, or one on another date, leaves the range unchanged and returns zero.
            if (dateTime <= start)
                return TimeSpan.Zero;

			// We may get called with ranges from two different dates, so only clip
			// when the dates match.
			// 
			if ( dateTime.Date != start.Date )
                return TimeSpan.Zero;
            
            // Calculate the return value before we start modifying the dates.
            // 
            TimeSpan toReturn = dateTime.Subtract(start);

            DateTime end = this.endDateTime;
            // A clip point past the end collapses the range to an empty range at that point. The
            // return value can then exceed the range's former length; for example, 9:00–10:00
            // clipped at 11:00 returns 2 hours.
            if (dateTime > end)
                end = dateTime;

            this.Modify(dateTime, end, false);

            return toReturn;
        }

        #endregion // ClipStart

        #region ClipEnd

        /// <summary>
        /// Returns a <see cref="TimeSpan"/> representing the <see cref="EndDateTime"/> up to the specified <see cref="DateTime"/> and sets <see cref="EndDateTime"/> to the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="dateTime">The value used to clip the <see cref="EndDateTime"/>.</param>
        /// <returns>The amount of time that was clipped.</returns>
        internal TimeSpan ClipEnd(DateTime dateTime)
        {
            // no need to clip end
            DateTime end = this.endDateTime;
            // Mirror of ClipStart. Only an earlier value on the same date as the end trims it;
            // anything else returns zero and changes nothing.
            if (dateTime >= end)
                return TimeSpan.Zero;

			// We may get called with ranges from two different dates, so only clip
			// when the dates match.
			// 
			if (dateTime.Date != end.Date)
                return TimeSpan.Zero;
            
            // Calculate the return value before we start modifying the dates.
            // 
            TimeSpan toReturn = end.Subtract(dateTime);

            DateTime start = this.startDateTime;
            // A clip point before the start collapses the range to an empty range at that point.
            if (dateTime < start)
            {
                start = dateTime;
            }

            this.Modify(start, dateTime, false);

            return toReturn;
        }

        #endregion // ClipEnd

        #region Clip

        /// <summary>
        /// The start is clipped first, so ClipEnd sees the updated start. The amounts clipped are
        /// not returned.
        /// </summary>
        internal void Clip(DateTime start, DateTime end)
        {
            this.ClipStart(start);
            this.ClipEnd(end);
        }

        #endregion // Clip

        #endregion // Internal Methods

        #endregion // Methods
    }

    #endregion // DateTimeRange Class
}
