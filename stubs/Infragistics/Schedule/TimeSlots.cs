// The day view's time slots, product classes part 004 names but does not hold, written from their callers: the
// logical day of the calendar (its offset and duration) cut into slots of the view's interval; a slot knows its
// index, start and end time of day and whether a time falls in it.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	public class TimeSlot : SubObjectBase
	{
		private int index;
		private DateTime startTime;
		private TimeSpan timeSpanned;
		private TimeSpan offsetFromDayStart;

		internal TimeSlot(int index, DateTime startTime, TimeSpan timeSpanned, TimeSpan offsetFromDayStart)
		{
			this.index = index;
			this.startTime = startTime;
			this.timeSpanned = timeSpanned;
			this.offsetFromDayStart = offsetFromDayStart;
		}

		public int Index { get { return this.index; } }
		public DateTime StartTime { get { return this.startTime; } }
		public DateTime EndTime { get { return this.startTime + this.timeSpanned; } }
		public TimeSpan TimeSpanned { get { return this.timeSpanned; } }
		internal TimeSpan OffsetFromDayStart { get { return this.offsetFromDayStart; } }

		// Whether the time of day hour:minute falls in the slot (its end excluded).
		public bool ContainsTime(int hour, int minute)
		{
			TimeSpan time = new TimeSpan(hour, minute, 0);
			TimeSpan start = this.startTime.TimeOfDay;
			return time >= start && time < start + this.timeSpanned;
		}
	}

	public class TimeSlotsCollection : SubObjectsCollectionBase
	{
		private UltraDayView dayView;
		private TimeSlotInterval timeSlotInterval;

		internal TimeSlotsCollection(UltraDayView dayView, TimeSlotInterval timeSlotInterval) : this(dayView, timeSlotInterval, false)
		{
		}

		internal TimeSlotsCollection(UltraDayView dayView, TimeSlotInterval timeSlotInterval, bool additionalTimeZone)
		{
			this.dayView = dayView;
			this.timeSlotInterval = timeSlotInterval;
			this.CreateTimeSlots();
		}

		public TimeSlotInterval TimeSlotInterval { get { return this.timeSlotInterval; } }

		public TimeSlot this[int index] { get { return (TimeSlot)this.GetItem(index); } }

		private void CreateTimeSlots()
		{
			UltraCalendarInfo calendarInfo = this.dayView.CalendarInfo;
			TimeSpan offset = calendarInfo != null ? calendarInfo.LogicalDayOffset : TimeSpan.Zero;
			TimeSpan duration = calendarInfo != null ? calendarInfo.LogicalDayDuration : TimeSpan.FromDays(1);
			TimeSpan interval = TimeSpan.FromMinutes((int)this.timeSlotInterval);
			DateTime dayStart = DateTime.MinValue.Date.AddDays(1).Add(offset);
			int count = (int)(duration.Ticks / interval.Ticks);
			for (int i = 0; i < count; i++)
				this.InternalAdd(new TimeSlot(i, dayStart.AddTicks(interval.Ticks * i), interval, TimeSpan.FromTicks(interval.Ticks * i)));
		}

		// The slot the time of day falls in, counted from the start of the logical day, or null past its end.
		public TimeSlot GetTimeSlotFromTime(DateTime time)
		{
			if (this.Count == 0)
				return null;
			TimeSpan fromDayStart = time.TimeOfDay - this[0].StartTime.TimeOfDay;
			if (fromDayStart < TimeSpan.Zero)
				fromDayStart += TimeSpan.FromDays(1);
			int index = (int)(fromDayStart.Ticks / this[0].TimeSpanned.Ticks);
			return index < this.Count ? this[index] : null;
		}

		protected override object[] CreateArray()
		{
			return new TimeSlot[this.Count];
		}
	}
}
