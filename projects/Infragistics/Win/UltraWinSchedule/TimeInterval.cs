using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Implements an interval of time such as five days or two hours.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.Design.DateTimeIntervalTypeConverter))]
	public class TimeInterval : DateTimeInterval, ISerializable, ICloneable
	{
		internal const int defaultIntervalActual = 15;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TimeInterval"/>.
		/// </summary>
		public TimeInterval()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="TimeInterval"/>.
		/// </summary>
		/// <param name="interval">Positive integer specifying the length of each increment.</param>
		/// <param name="intervalUnits">Gets/sets how large each time slot is.</param>
		public TimeInterval(int interval, TimeIntervalUnits intervalUnits)
			: base(interval)
		{
			this.intervalUnits = intervalUnits;
		}
		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region DefaultInterval
		/// <summary>
		/// Returns the default value for the Interval property. 
		/// (Default is 1)
		/// </summary>
		protected internal override int DefaultInterval
		{
			get
			{
				// Only Minutes uses 15 as the default interval; Hours uses the base default.
				var units = this.intervalUnits;
				if (units != TimeIntervalUnits.Minutes)
					return base.DefaultInterval;

				return defaultIntervalActual;
			}
		}
		#endregion DefaultInterval

		#region IntervalUnits

		private const TimeIntervalUnits defaultIntervalUnits = TimeIntervalUnits.Minutes;
		private TimeIntervalUnits intervalUnits = TimeIntervalUnits.Minutes;

		/// <summary>
		/// Gets/sets how large each time slot is.
		/// </summary>
		[LocalizedCategory("LC_DateTimeInterval_Interval")]
		[LocalizedDescription("LD_TimeInterval_IntervalUnits")]
		public TimeIntervalUnits IntervalUnits
		{
			get 
			{
				return this.intervalUnits; 
			}
			set        
			{
				if (value != this.intervalUnits)
				{
					this.intervalUnits = value;

					// The default header format depends on the units, so it is rebuilt when they
					// change.
					this.ResetDefaultHeaderTextFormat();

					this.NotifyPropChange(TimelineViewPropertyIds.IntervalUnits);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IntervalUnits"/> property has changed.
		/// </summary>
		/// <returns>True if the <see cref="TimeInterval.IntervalUnits"/> property has changed.</returns>
		protected internal bool ShouldSerializeIntervalUnits()
		{
			return (this.intervalUnits != TimeIntervalUnits.Minutes);
		}

		/// <summary>
		/// Resets the <see cref="IntervalUnits"/> property back to its default value.
		/// </summary>
		public void ResetIntervalUnits()
		{
			this.IntervalUnits = TimeIntervalUnits.Minutes;
		}

		#endregion IntervalUnits

		#region NormalSpan
		/// <summary>
		/// Returns the normal duration of the <see cref="TimeInterval"/>. 
		/// </summary>
		/// <remarks>
		/// <para class="body">It should be noted that this is used merely to specify the normal duration
		/// and does not affect the bounds of any data associated with the <see cref="UltraScheduleControlBase"/>.
		/// If the <see cref="TimeInterval"/> is not the primary interval the duration may actually be influenced,
		/// if necessary, by the primary interval in order to maintain visual continuity of data elements, such
		/// as appointments.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.TimeSpan NormalSpan
		{
			get
			{
				// Hours are converted to minutes, so Interval 2 with Hours gives a 120-minute
				// span.
				int minVal = this.intervalUnits == TimeIntervalUnits.Minutes ? this.Interval : this.Interval * 60;
				return System.TimeSpan.FromMinutes(minVal);
			}
		}
		#endregion // NormalSpan

		#region HorizontalScrollRange
		/// <summary>
		/// Returns the range of the horizontal scroll bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override System.TimeSpan HorizontalScrollRange
		{
			get
			{
				return System.TimeSpan.Zero;
			}
		}
		#endregion // HorizontalScrollRange

		#region TimeScaleResolution

		/// <summary>
		/// Returns the <see cref="TimeScaleResolution"/> that corresponds to this time interval.
		/// </summary>
		protected internal override TimeScaleResolution TimeScaleResolution
		{
			get
			{
				return this.intervalUnits == TimeIntervalUnits.Minutes ? TimeScaleResolution.Minute : TimeScaleResolution.Hour;
			}
		}

		#endregion // TimeScaleResolution

		#region GetTimeSlotAppearanceResolutionContext

		internal override Infragistics.Win.UltraWinSchedule.Timeline.TimeSlotAppearanceResolutionContext GetTimeSlotAppearanceResolutionContext(Owner owner, DateTime startTime, DateTime endTime)
		{
			switch (this.TimeScaleResolution)
			{
				case TimeScaleResolution.Minute:
				case TimeScaleResolution.Hour:
					UltraCalendarInfo calendarInfo = this.Control == null ? null : this.Control.CalendarInfo;
					if (null != calendarInfo)
					{
						bool isWorkingHour = false;
						// A slot crossing midnight is checked per calendar date: from its start to
						// the latest time of the first day, then from midnight to its end. Either
						// part being in working hours marks the whole slot as working.
						if (startTime.Date != endTime.Date)
                        {
                            
							isWorkingHour = calendarInfo.IsInWorkingHours(startTime.Date, startTime.TimeOfDay, UltraCalendarInfo.ForceLatestTimeOfDay(startTime).TimeOfDay, owner);

							if ( !isWorkingHour )
								isWorkingHour = calendarInfo.IsInWorkingHours(endTime.Date, TimeSpan.Zero, endTime.TimeOfDay, owner);
						}

						else
							isWorkingHour = calendarInfo.IsInWorkingHours( startTime.Date, startTime.TimeOfDay, endTime.TimeOfDay, owner );

						if (!isWorkingHour)
							return Infragistics.Win.UltraWinSchedule.Timeline.TimeSlotAppearanceResolutionContext.TimeSlotNonWorkingHour;
						else
							return Infragistics.Win.UltraWinSchedule.Timeline.TimeSlotAppearanceResolutionContext.TimeSlotWorkingHour;
					}
					// Without a calendar info, classification falls through to the base class.
					break;
			}

			return base.GetTimeSlotAppearanceResolutionContext(owner, startTime, endTime);
		}
        #endregion // GetTimeSlotAppearanceResolutionContext

        #region HasFixedDuration
		/// <summary>
		/// Used to indicate whether the duration of the <see cref="DateTimeInterval"/> is fixed.
		/// </summary>
		/// <value>Default is false.</value>
		/// <remarks>
		/// <para class="body">When false the ending of the interval will be adjusted to align with the display beginning of the next 
		/// interval.</para>
		/// </remarks>
		protected internal override bool HasFixedDuration
		{
			get
			{
				return true;
			}
		}
		#endregion // HasFixedDuration

		#region TimeZone

		private TimeZoneInfo timeZoneInfo;
		private string timeZoneInfoStandardName;

		/// <summary>
		/// Gets/sets the time zone to display the interval using Coordinated Universal Time (UTC)  
		/// </summary>
		/// <remarks>
		/// <para class="body">Setting this property to null will cause the interval to be displayed using local time.</para>
		/// <para class="body">Regardless of whether the item spans or begins daylight saving time all appointments will be divided into the same duration of intervals as defined by the <see cref="DateTimeInterval.NormalSpan"/> as though they don't the intervals that would be defined if the time zone didn't span daylight saving time.</para>
		/// </remarks>
		[LocalizedCategory("LC_DateTimeInterval_TimeZone")]
		[LocalizedDescription("LD_TimeInterval_TimeZone")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(TimeZoneInfoTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(TimeZoneStandardNameTypeConverter))]
		public TimeZoneInfo TimeZone
		{
			get
			{
				// If we're new, we won't have deserialized the timezoneinfo object from the standard name
				if (string.IsNullOrEmpty(this.timeZoneInfoStandardName) == false && null == this.timeZoneInfo)
					this.timeZoneInfo = TimeZoneInfo.FromStandardName(this.timeZoneInfoStandardName, false);
				return this.timeZoneInfo;
			}
			set
			{
				if (value != this.timeZoneInfo)
				{
					// The name is kept in step so that designer serialization, which writes only
					// the name, reflects the new zone.
					this.timeZoneInfoStandardName = value != null ? value.StandardName : string.Empty;
					this.timeZoneInfo = value;
					this.NotifyPropChange(TimelineViewPropertyIds.TimeZone);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TimeZone"/> property has changed.
		/// </summary>
		/// <returns>True if the <see cref="TimeInterval.TimeZone"/> property has changed.</returns>
		protected internal bool ShouldSerializeTimeZone()
		{
			return this.TimeZone != null;
		}

		/// <summary>
		/// Resets the <see cref="TimeZone"/> property back to its default value.
		/// </summary>
		public void ResetTimeZone()
		{
			this.TimeZone = null;
		}

		/// <summary>
		/// Internal propery - used for serializing the timezone info.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public string TimeZoneInfoStandardName
		{
			get { return this.timeZoneInfoStandardName; }
			set
			{
				if (value != this.timeZoneInfoStandardName)
				{
					this.timeZoneInfoStandardName = value;
					this.NotifyPropChange(TimelineViewPropertyIds.TimeZone);
				}
			}
		}

		/// <summary>
		/// Returns true if the TimeZoneInfoStandardName property has changed.
		/// </summary>
		/// <returns>True if the <see cref="TimeInterval.TimeZoneInfoStandardName"/> property has changed.</returns>
		protected internal bool ShouldSerializeTimeZoneInfoStandardName()
		{
			return !string.IsNullOrEmpty(this.timeZoneInfoStandardName);
		}


		#endregion // TimeZone

		#endregion Public Properties

		#region Internal Properties

		#region ColumnHeaderAppStylingRole

		internal override TimelineViewApplicationStylingRole ColumnHeaderAppStylingRole
		{
			get
			{
				switch (this.intervalUnits)
				{
					case TimeIntervalUnits.Minutes:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMinutes;
					case TimeIntervalUnits.Hours:
					default:
						return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderHours;
				}
			}
		}

		#endregion // ColumnHeaderAppStylingRole

		#region NormalSpanMinDistance

		internal static TimeSpan NormalSpanMinute
		{
			get { return TimeSpan.FromMinutes(15); }
		}

		internal static TimeSpan NormalSpanHour
		{
			get { return TimeSpan.FromHours(1); }
		}
		#endregion // NormalSpanMinDistance

		#endregion Internal Properties

		#endregion // Properties

		#region Base Class Overrides

		#region GetDefaultHeaderTextFormat

		/// <summary>
		/// Returns the default header text format to use when no formatting is specified.
		/// </summary>
		protected override string GetDefaultHeaderTextFormat()
		{
			var ii = this.IntervalUnits;

			string format = string.Empty;
			switch (ii)
			{
				case TimeIntervalUnits.Hours:
					string pattern = System.Globalization.CultureInfo.CurrentCulture.
						DateTimeFormat.LongTimePattern;

					// Seconds and then minutes are removed from the long time pattern so hour
					// headers show only the hour. ":s" goes first so no separator is left behind.
					pattern = pattern.Replace(":s", string.Empty);
					pattern = pattern.Replace("s", string.Empty);
					pattern = pattern.Replace(":m", string.Empty);
					pattern = pattern.Replace("m", string.Empty);

					format = pattern;

					break;

				default:
					System.Diagnostics.Debug.Assert(ii == TimeIntervalUnits.Minutes, "Invalid interval");

					string pattern2 = System.Globalization.CultureInfo.CurrentCulture.
						DateTimeFormat.LongTimePattern;

					pattern2 = pattern2.Replace(":s", string.Empty);
					pattern2 = pattern2.Replace("s", string.Empty);

					format = pattern2;

					break;
			}

			// A format of just "H" would be read as a standard format specifier rather than a
			// custom hour pattern, so it is widened to "HH".
			if (string.Equals(format, "H", StringComparison.InvariantCulture))
				format = "HH";

			// See if the format is supported and if not, use the long pattern
			try
			{
				// A stripped pattern may no longer be a valid format; on failure the full long
				// time pattern is used.
				DateTime.Today.ToString(format);
			}
			catch
			{
				format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
			}

			return format;
		}

		#endregion GetDefaultHeaderTextFormat

		#region Floor

		/// <summary>
		/// Truncates the specified DateTime to the beginning of the interval. 
		/// </summary>
		/// <param name="dateTime">The DateTime to truncate.</param>
		/// <param name="duration">Returned with the normal duration of the interval where the dateTime falls within.</param>
		/// <returns>A local DateTime that is the beginning of the interval the provided DateTime falls within.</returns>
		protected override DateTime Floor(DateTime dateTime, out TimeSpan duration)
		{
			duration = TimeSpan.Zero;
			// first round off to the day so we don't have to worry about day boundaries
			DateTime startDate = dateTime.Date; // this is in local time

			Timeline.ITimelineControl tc = this.Control as Timeline.ITimelineControl;
			if ( tc != null && this.SupportsLogicalDay )
			{
				DateTime logicalDayStart = startDate,
					logicalDayEnd = dateTime;
				TimeSpan logicalDayOffset = TimeSpan.Zero,
						logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

				// When a logical day applies, slots are counted from its start instead of
				// midnight, so slot boundaries follow the configured working day.
				if (UltraScheduleControlBase.GetLogicalDayExtent(tc.CalendarInfo, tc.PrimaryInterval, startDate, out logicalDayStart, out logicalDayEnd, out logicalDayOffset, out logicalDayDuration))
				{
					// GetLogicalDayExtent is given the midnight date, so the extent may belong to
					// the neighbouring day; this shifts it by a whole day when the date lies
					// outside it.
					VerifyLogicalDay(startDate, ref logicalDayStart, ref logicalDayEnd, logicalDayDuration);
					startDate = logicalDayStart;
				}
			}

			// figure out the starting time based on the number of units
			int diStepInMins = (int)this.NormalSpan.TotalMinutes;

			TimeSpan spanFromMinute = dateTime.Subtract(startDate);
			// Seconds are dropped by the int cast, so 0:14:59 counts as 14 minutes and still
			// floors into the first slot.
			int diFromDateInMins = (int)spanFromMinute.TotalMinutes;
			// A zero step (Interval of 0) would divide by zero, so the quotient falls back to 0
			// and the result is the day or logical-day start. Integer division floors: 37 minutes
			// past start with a 15-minute step gives quotient 2, so the slot begins at 0:30.
			int quotient = diStepInMins > 0 ? diFromDateInMins / diStepInMins : 0;
			DateTime valueToReturn = startDate.Add(System.TimeSpan.FromMinutes(quotient * diStepInMins));

			int iIntervalInSeconds = diStepInMins * 60;
			// The duration is one second short of the slot, so a 15-minute slot yields 14:59 and
			// the slot's end stays inside it rather than landing on the next slot's start.
			duration = System.TimeSpan.FromSeconds(iIntervalInSeconds - 1);

			return valueToReturn;
		}

		#endregion Floor

		#region GetNextDate
		/// <summary>
		/// Gets the next date for the start of the next interval after the specified date
		/// </summary>
		/// <param name="date">Date on the interval at which the next date value is to be retrieved.</param>
		/// <param name="forward">If true the next interval after the date is returned; otherwise, the previous interval value is returned.</param>
		/// <returns>Date on the interval next to the current</returns>
		public override DateTime GetNextDate( System.DateTime date, bool forward )
		{
			TimeSpan normalSpan = this.NormalSpan;
			int intervalInMinutes = (int)normalSpan.TotalMinutes;

			Timeline.ITimelineControl tc = this.Control as Timeline.ITimelineControl;

			DateTime nextDate = date;

			bool doLogicalAdjust = false;
			DateTime logicalDayStart = DateTime.MinValue,
				logicalDayEnd = DateTime.MinValue;
			TimeSpan logicalDayOffset = TimeSpan.Zero,
					logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

			bool isLogicalDay = false;
			
			// tc is dereferenced here without a null check, so SupportsLogicalDay is relied on to
			// be true only when a timeline control is attached.
			if (this.SupportsLogicalDay)
				isLogicalDay = UltraScheduleControlBase.GetLogicalDayExtent(tc.CalendarInfo, tc.PrimaryInterval, nextDate, out logicalDayStart, out logicalDayEnd, out logicalDayOffset, out logicalDayDuration);
			
			bool overrodeDate = false;
			if (isLogicalDay)
			{
				// The logical day may only be a portion of the whole day
				doLogicalAdjust = logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration;
				if (doLogicalAdjust)
					overrodeDate = VerifyForLogicalDay(ref nextDate, logicalDayStart, logicalDayEnd, logicalDayOffset, logicalDayDuration, forward, normalSpan);
				else
					VerifyLogicalDay(nextDate.Date, ref logicalDayStart, ref logicalDayEnd, logicalDayDuration);
			}
			if (overrodeDate)
				return nextDate;


			DateTime dStartWithDate = isLogicalDay ? logicalDayStart : date.Date;

			int Minutes = (int)nextDate.Subtract(dStartWithDate).TotalMinutes;

			int Remainder = 0;
			// A non-zero remainder means the date sits between boundaries. With 15-minute slots
			// and 37 minutes, forward gives 45 and backward gives 30.
			int quotient = System.Math.DivRem( Minutes, intervalInMinutes, out Remainder );
			if ( Remainder > 0 )
			{
				Minutes = quotient * intervalInMinutes;
				if ( forward == true )
					Minutes += intervalInMinutes; 
				normalSpan = System.TimeSpan.FromMinutes( Minutes );
				nextDate = dStartWithDate.Add( normalSpan );
			}
			else
			{
				// We should always use the regular GetNextDate call as it will properly align to 
				// month or year boundaries correctly
				// Otherwise, it is not possible to set up a timeline control so that the include with time filtering
				// begins on the first day of the month.
				nextDate = base.GetNextDate( nextDate, forward );
			}

			// Ensure that we're on a spot within the logical day
			if (doLogicalAdjust)
				VerifyForLogicalDay(ref nextDate, logicalDayStart, logicalDayEnd, logicalDayOffset, logicalDayDuration, forward, normalSpan);

            return nextDate;
		}
		#endregion GetNextDate
		#region VerifyLogicalDay

		internal static void VerifyLogicalDay(DateTime date, ref DateTime logicalStart, ref DateTime logicalEnd, TimeSpan logicalDayDuration)
		{
			// Nothing to do if the logical day is shorter than a full day
			if (logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration)
				return;

			// sign is -1, 0 or 1, so the extent moves by at most one day toward the date.
			int sign = date < logicalStart ? -1 :
						date > logicalEnd ? 1 : 0;

			if (sign != 0)
			{
				logicalStart = logicalStart.AddDays(sign);
				logicalEnd = logicalEnd.AddDays(sign);
			}
		}
		#endregion // VerifyLogicalDay
		#region VerifyForLogicalDay

		internal static bool VerifyForLogicalDay(ref DateTime date, DateTime logicalStart, DateTime logicalEnd, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration, bool forward, TimeSpan intervalSpan)
		{
			DateTime intervalStart = date;
			// The end is taken one second before the slot's close so that a slot ending exactly at
			// the logical end counts as contained.
			DateTime intervalEnd = date.Add(intervalSpan).AddSeconds(-1);

			// Nothing to do if this is entirely contained in the logical day
			if (intervalStart >= logicalStart && intervalEnd <= logicalEnd)
				return false;

			DateTime? overrideResult = null;

			// Only a partial logical day can leave gaps between days; a full-length one is
			// contiguous, so nothing is overridden.
			if (logicalDayDuration < UltraCalendarInfo.defaultLogicalDayDuration)
			{
				DateTime prevLogicalEnd = logicalEnd.AddDays(-1),
						nextLogicalStart = logicalStart.AddDays(1),
						nextLogicalEnd = logicalEnd.AddDays(1);


				if (forward)
				{
					// Moving forward, a slot crossing the logical end restarts at the next logical
					// start; one crossing the previous end starts at the current logical start.
					if (intervalEnd > logicalEnd)
						overrideResult = nextLogicalStart;
					else if (intervalEnd > prevLogicalEnd)
						overrideResult = logicalStart;
				}
				else
				{
					// A negative offset means the logical day begins before midnight, so the slot
					// is tested against the gap before, the gap after, and the region beyond the
					// next logical day.
					if (logicalDayOffset < TimeSpan.Zero)
					{
						if (intervalStart > prevLogicalEnd && intervalEnd < logicalStart)
							overrideResult = prevLogicalEnd.Subtract(intervalSpan);
						else if (intervalStart > logicalEnd && intervalEnd < nextLogicalStart)
							overrideResult = logicalEnd.Subtract(intervalSpan);
						else if (intervalStart > nextLogicalEnd)
							overrideResult = nextLogicalEnd.Subtract(intervalSpan);
					}
					else
					{
						// With a non-negative offset, a slot before the logical start moves back
						// to end at the previous logical end; otherwise it ends at the logical end.
						if (intervalStart < logicalStart)
							overrideResult = prevLogicalEnd.Subtract(intervalSpan);
						else
							if (intervalStart > prevLogicalEnd)
								overrideResult = logicalEnd.Subtract(intervalSpan);
					}
				}
			}

			if (overrideResult.HasValue)
				date = overrideResult.Value;

			return overrideResult.HasValue;
		}
		#endregion // VerifyForLogicalDay

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the interval has changed.
		/// </summary>
		/// <returns>True if a property has changed.</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeIntervalUnits()
				|| this.ShouldSerializeTimeZone();
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all properties to their default value.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ResetIntervalUnits();
			this.ResetTimeZone();
		}

		#endregion // Reset

		#region ToString

		/// <summary>
		/// Returns a string representation of the time interval for use in a property list.
		/// </summary>
		public override string ToString( )
		{
			string szDisplayText = null;
			string locstrIntervalUnit = null;
			if ( this.Interval == 1 )
			{
				switch (this.IntervalUnits)
				{
					case TimeIntervalUnits.Minutes:
						locstrIntervalUnit = "LOC_Minute";
						break;
					case TimeIntervalUnits.Hours:
						locstrIntervalUnit = "LOC_Hour";
						break;
				}
			}
			else
			{
				switch (this.IntervalUnits)
				{
					case TimeIntervalUnits.Minutes:
						locstrIntervalUnit = "LOC_Minutes";
						break;
					case TimeIntervalUnits.Hours:
						locstrIntervalUnit = "LOC_Hours";
						break;
				}
			}
				
        	// locstrIntervalUnit stays null for units other than Minutes or Hours.
        	szDisplayText = string.Format (SR.GetString( locstrIntervalUnit ), this.Interval );
			return string.Format( "{0}: {1}", this.GetType().Name, szDisplayText );
		}
		#endregion ToString

		#region TranslateRangeForTimeZone

		/// <summary>
		/// Transforms the display range to compensate for the time zone.
		/// </summary>
		/// <param name="start">The starting DateTime.</param>
		/// <param name="end">The ending DateTime.</param>
		protected internal override void TranslateRangeForTimeZone(ref DateTime start, ref DateTime end)
		{
			if (this.HasUtcOffset)
			{
				start = this.timeZoneInfo.ToLocalTime(start, DateTimeKind.Utc);
				end = this.timeZoneInfo.ToLocalTime(end, DateTimeKind.Utc);
			}
		}
		#endregion TranslateRangeForTimeZone

		#region HasUtcOffset

		internal override bool HasUtcOffset
		{
			get
			{
				// The time zone only applies to non-primary intervals; the primary interval always
				// displays in local time.
				return false == this.IsPrimaryInterval && null != this.TimeZone;
			}
		}

		#endregion // HasUtcOffset

		#endregion Base Class Overrides

		#region Type-specific

		#region Public Properties

		/// <summary>
		/// Return the short time format for the current culture without seconds
		/// </summary>
		public static string ShortTimePattern
		{
			get
			{
				string pattern = System.Globalization.CultureInfo.CurrentCulture.
						DateTimeFormat.ShortTimePattern;

				pattern = pattern.Replace(":s", string.Empty);
				pattern = pattern.Replace("s", string.Empty);
				return pattern;
			}
		}

		#endregion Public Properties

		#endregion Type-specific

		#region Serialization

		#region Constructor
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected TimeInterval (SerializationInfo info, StreamingContext context) : base (info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "IntervalUnits":
						this.intervalUnits = (TimeIntervalUnits)Utils.DeserializeProperty(
							entry, typeof(TimeIntervalUnits), TimeIntervalUnits.Minutes);
						break;

					case "TimeZone":
						// Only the standard name is stored; the zone is rebuilt from it, and an
						// empty name means local time.
						string strTimeZoneInfoStandardName = (string)Utils.DeserializeProperty(entry
							, typeof(string), string.Empty);
						this.timeZoneInfo = string.IsNullOrEmpty( strTimeZoneInfoStandardName ) ? null : TimeZoneInfo.FromStandardName(strTimeZoneInfoStandardName, false);
						break;
				}
			}
		}

		#endregion // Constructor

		#region GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			
			if (this.ShouldSerializeIntervalUnits())
                Utils.SerializeProperty ( info, "IntervalUnits", this.intervalUnits);

			if (this.ShouldSerializeTimeZone() )
			{
				// Serialize only the string, not the actual object
				string val = this.TimeZone.StandardName;
				Utils.SerializeProperty(info, "TimeZone", val);
			}
		}

		#endregion GetObjectData

		#region InitializeFrom
		
		/// <summary>
		/// Initializes the TimeInterval.
		/// </summary>
		/// <param name="source">A TimeInterval that specifies a period of time.</param>
		public void InitializeFrom( TimeInterval source )
		{
			// call the base class initialize from method
			this.InitializeFrom( source, false );

			// initialize our members
			this.intervalUnits = source.intervalUnits;

			// Initialize the standard name
			this.timeZoneInfoStandardName = source.timeZoneInfo == null ? source.timeZoneInfoStandardName : source.timeZoneInfo.StandardName;
			this.timeZoneInfo = source.timeZoneInfo;

			this.NotifyPropChange( TimelineViewPropertyIds.DateTimeInterval_InitializeFrom );
		}
		#endregion InitializeFrom

		#region Clone
		/// <summary>
		/// Returns a copy of this TimeInterval.
		/// </summary>
		/// <remarks>
		/// <p class="body">The object is cloned to the generic DateTimeInterval type to support serialization
		/// to resource files. It can be cast back to the correct type easily.</p>
		/// </remarks>
		public override DateTimeInterval Clone()
		{
			// Clone goes through InitializeFrom, so any new field must be copied there too.
			TimeInterval interval = new TimeInterval();
			interval.InitializeFrom(this);
			return interval;
		}
		#endregion Clone

		#region ICloneable.Clone

		// Implements ICloneable so that cloned rows can be serialized in binary
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion  // ICloneable.Clone
		#endregion Serialization
	  
	}
}
