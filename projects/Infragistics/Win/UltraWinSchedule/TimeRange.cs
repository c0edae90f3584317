using System;
using System.Security;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Use this object to demarcate start and end times. 
    /// </summary>
    [Serializable]
    public class TimeRange : Shared.SubObjectBase, ISerializable, ICloneable, IComparable<TimeRange>
    {
        #region Private Vars

        private TimeSpan startTime;
        private TimeSpan endTime;

        #endregion //Private Vars

        #region Constants

        /// <summary>
        /// The largest time of day a <see cref="TimeRange"/> may hold (twenty-four hours).
        /// </summary>
        public static readonly TimeSpan MaxValue = TimeSpan.FromHours(24);

        /// <summary>
        /// The smallest time of day a <see cref="TimeRange"/> may hold.
        /// </summary>
        public static readonly TimeSpan MinValue = TimeSpan.Zero;

        #endregion //Constants

        #region Constructors/Destructors

        /// <summary>
        /// Creates an instance of <see cref="TimeRange"/> that represents a period of time from <paramref name="startTime"/> to <paramref name="endTime"/>.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public TimeRange(TimeSpan startTime, TimeSpan endTime)
        {
            // Round both values down to whole minutes.
            startTime = Floor(startTime);
            // Flooring happens before the range check, so a value such as 24:00:30 becomes 24:00
            // and is accepted rather than rejected.
            endTime = Floor(endTime);

            // Valid times run from 00:00 to 24:00 inclusive; 24:00 is allowed so a range can end
            // at the very end of the day.
            if (startTime < TimeRange.MinValue ||
                endTime < TimeRange.MinValue ||
                startTime > TimeRange.MaxValue ||
                endTime > TimeRange.MaxValue)
                throw new Exception("One or more of the specified values was outside the range defined by a twenty-four hour day.");

            // Reversed arguments are swapped rather than rejected, so StartTime is never greater
            // than EndTime after construction.
            if (endTime < startTime)
            {
                TimeSpan temp = startTime;
                startTime = endTime;
                endTime = temp;
            }

            this.startTime = startTime;
            this.endTime = endTime;
        }

        #endregion //Constructors/Destructors

        #region Base Overrides

        #endregion //Base Overrides

        #region Properties

        /// <summary>
        /// Returns the start time.
        /// <seealso cref="EndTime"/>
        /// </summary>
        public TimeSpan StartTime { get { return startTime; } }

        /// <summary>
        /// Returns the end time.
        /// </summary>
        public TimeSpan EndTime { get { return endTime; } }

        #endregion //Properties

        #region Methods

        #region Private\Internal
        /// <summary>
        /// Truncates to whole minutes, e.g. 09:15:59 becomes 09:15. For negative values Math.Floor
        /// rounds away from zero, e.g. -30 seconds becomes -1 minute.
        /// </summary>
        internal static TimeSpan Floor(TimeSpan timeSpan)
        {
            return TimeSpan.FromSeconds(Math.Floor(timeSpan.TotalMinutes) * 60);
        }

        /// <summary>
        /// Builds a whole-minute TimeSpan from a minute count, e.g. 90 becomes 01:30. The
        /// multiplication is int arithmetic, so very large counts overflow before the conversion.
        /// </summary>
        internal static TimeSpan TimeSpanFromMinutes(int minutes)
        {
            return TimeSpan.FromSeconds(Math.Floor((double)(minutes * 60)));
        }

        /// <summary>
        /// Returns true if the specified slot is in range.
        /// Throws an exception if the <paramref name="timeSlot"/> is null.
        /// </summary>
        /// <param name="timeSlot">The timeslot to test.</param>
        /// <returns>true if the specified slot is in range.</returns>
        public bool IsInRange(TimeSlot timeSlot)
        {
            if (null == timeSlot)
                throw new ArgumentNullException("timeSlot");

            TimeSpan start = timeSlot.StartTime.TimeOfDay;
            TimeSpan end = timeSlot.EndTime.TimeOfDay;
            return this.IsInRange(start, end);
        }

        internal bool IsInRange(TimeSpan start, TimeSpan end)
        {
            return TimeRange.IsTimeSpanInRange(start, end, this.startTime, this.endTime);
        }

        /// <summary>
        /// A touch at either the range start or the range end does not count as overlap. For
        /// example, neither slot 08:00-09:00 nor slot 17:00-18:00 is in range against range
        /// 09:00-17:00.
        /// </summary>
        internal static bool IsTimeSpanInRange(TimeSpan start, TimeSpan end, TimeSpan rangeStart, TimeSpan rangeEnd)
        {
            // An end of 00:00 is the midnight that closes the day's last slot, not a touch.
            if (end < rangeStart || (end == rangeStart && end != TimeSpan.Zero))
                return false;

            if (start >= rangeEnd)
                return false;

            return true;
        }

        /// <summary>
        /// Both ends are inclusive here, so ranges that only share an endpoint, such as 08:00-09:00
        /// and 09:00-10:00, count as intersecting and will be merged.
        /// </summary>
        internal static bool DoTimeRangesIntersect(TimeRange timeRange1, TimeRange timeRange2)
        {
            TimeSpan start1 = timeRange1.StartTime;
            TimeSpan end1 = timeRange1.EndTime;
            TimeSpan start2 = timeRange2.StartTime;
            TimeSpan end2 = timeRange2.EndTime;

            if (end1 < start2 ||
                start1 > end2)
                return false;

            return true;
        }

        /// <summary>
        /// Widens existingTimeRange in place to cover both ranges and returns true; when they do
        /// not intersect, neither range changes and it returns false.
        /// </summary>
        internal static bool Merge(TimeRange existingTimeRange, TimeRange newTimeRange)
        {
            if (!DoTimeRangesIntersect(existingTimeRange, newTimeRange))
                return false;

            // because we know the ranges intersect, this is a valid assumption
            if (newTimeRange.startTime < existingTimeRange.startTime)
                existingTimeRange.startTime = newTimeRange.startTime;

            // Changing the start or end here can break the sort order of any collection holding
            // this range, which is why callers mark their list for re-sorting.
            if (newTimeRange.endTime > existingTimeRange.endTime)
                existingTimeRange.endTime = newTimeRange.endTime;

            return true;
        }


        #endregion // Private\Internal

        #region Public

        /// <summary>
        /// Returns a string that represents the start time and end time of a recurring appointment, using the current system short time formats. 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.ToString(false);
        }

        /// <summary>
        /// Returns a string that represents the start time and end time of a recurring appointment, using the current system short time formats. 
        /// </summary>
        /// <param name="adjustEndTime">When appointments occur the same day, the times in the time range should be adjusted</param>
        /// <returns>A string that represents an adjusted start time and end time of a recurring appointment, using the current system short time formats.</returns>
        public string ToString(bool adjustEndTime)
        {
            // With adjustEndTime, one minute is added for display, e.g. an end of 09:59 shows as
            // 10:00. The range itself is left unchanged.
            TimeSpan end = this.endTime;
            if (adjustEndTime)
                end = end.Add(TimeSpan.FromMinutes(1));

            // An end of 24:00 moves onto the next day's date, but only the time is formatted, so
            // it displays as midnight.
            DateTime dtStart = DateTime.Today.Add(this.startTime);
            DateTime dtEnd = DateTime.Today.Add(end);

            // Derive the pattern from the current culture's long time pattern without seconds.
            string shortTimePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;

            // ":s" is removed first so the separator before the seconds goes too, e.g. "h:mm:ss
            // tt" becomes "h:mm tt". The second Replace then clears any remaining "s" characters.
            shortTimePattern = shortTimePattern.Replace(":s", string.Empty);
            shortTimePattern = shortTimePattern.Replace("s", string.Empty);

            return string.Format("{0} - {1}", dtStart.ToString(shortTimePattern), dtEnd.ToString(shortTimePattern));
        }

        /// <summary>
        /// Returns true if the specified instance is the same as this instance.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsSameAs(TimeRange value)
        {
            return value != null
                && value.StartTime.Equals(this.StartTime)
                && value.EndTime.Equals(this.EndTime);
        }

        /// <summary>
        /// Returns a time range that is calculated from the <see cref="TimeSlot"/>.
        /// </summary>
        /// <param name="timeSlot"></param>
        /// <param name="adjustEndTime">When appointments occur the same day, the times in the time range should be adjusted</param>
        /// <returns>A time range that is calculated from a <see cref="TimeSlot"/>.</returns>
        public static TimeRange FromTimeSlot(TimeSlot timeSlot, bool adjustEndTime)
        {
            TimeSpan startTime = timeSlot.StartTime.TimeOfDay;
            // FromTimeSlot does not check for null. An end of 23:59 with the adjustment becomes
            // 24:00, which the constructor still accepts.
            TimeSpan endTime = (!adjustEndTime) ? timeSlot.EndTime.TimeOfDay : timeSlot.EndTime.TimeOfDay.Add(TimeSpan.FromMinutes(1));

            return new TimeRange(startTime, endTime);
        }
        #endregion // Public

        #endregion //Methods

        #region Static Methods
        #endregion //Static Methods

        #region Events
        #endregion //Events

        #region Overide Methods

        #endregion //Overide Methods

        #region Event Handlers
        #endregion //Event Handlers

        #region ISerializable Members

        ///<summary>
        /// Constructor (for deserialization).
        ///</summary>
        ///<param name="info"></param>
        ///<param name="context"></param>
        protected TimeRange(SerializationInfo info, StreamingContext context)
        {
            // Missing entries leave their fields at the TimeSpan defaults rather than at the
            // defaults passed below. This constructor also skips the constructor's bounds check
            // and swap.
            int tempTime = 0;

            SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
            while (SIE.MoveNext())
            {
                entry = SIE.Current;
                switch(entry.Name)
                {
                    case "StartTime":
                        tempTime = (int)Utils.DeserializeProperty(entry, typeof(int), (int)TimeRange.MinValue.TotalMinutes);
                        this.startTime = TimeSpanFromMinutes(tempTime);
                        break;
                    case "EndTime":
                        tempTime = (int)Utils.DeserializeProperty(entry, typeof(int), (int)TimeRange.MaxValue.TotalMinutes);
                        this.endTime = TimeSpanFromMinutes(tempTime);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {		
            // Times are saved as minutes to save space.
            Utils.SerializeProperty(info, "StartTime", (int)this.startTime.TotalMinutes);
            // Truncates to whole minutes, which is lossless because the constructor already floors
            // both values.
            Utils.SerializeProperty(info, "EndTime", (int)this.endTime.TotalMinutes);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        #endregion // ISerializable Members

        #region ICloneable Members

        /// <summary>
        /// Clones this instance of <see cref="TimeRange"/>
        /// </summary>
        /// <returns></returns>
        public TimeRange Clone()
        {
            // Passing the values back through the constructor keeps the invariants, but the Tag is
            // not carried over to the clone.
            return new TimeRange(startTime, endTime);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion // ICloneable Members

        #region IComparable<TimeRange> Members

        /// <summary>
        /// Orders ranges by start time only, and a null other compares equal rather than greater.
        /// </summary>
        int IComparable<TimeRange>.CompareTo(TimeRange other)
        {
            if (other != null)
                return this.StartTime.CompareTo(other.StartTime);

            return 0;
        }

        #endregion
    }
}
