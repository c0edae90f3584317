// The day view's time slots, product classes the UltraWinSchedule fragments name but do not hold, written from their callers: the
// logical day of the calendar (its offset and duration) cut into slots of the view's interval; a slot knows its
// index, start and end time of day and whether a time falls in it.
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	public class TimeSlot : SubObjectBase
	{
		private UltraDayView dayView;
		private int index;
		private DateTime startTime;
		private TimeSpan timeSpanned;
		private TimeSpan offsetFromDayStart;
		private Appearance selectedAppearance;
		private Appearance workingHourAppearance;
		private Appearance nonWorkingHourAppearance;

		internal TimeSlot(UltraDayView dayView, int index, DateTime startTime, TimeSpan timeSpanned, TimeSpan offsetFromDayStart)
		{
			this.dayView = dayView;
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

		// Whether the slot is in the day view's visible range.
		public bool IsVisible
		{
			get { return this.index >= this.dayView.FirstVisibleTimeSlotIndex && this.index <= this.dayView.LastVisibleTimeSlotIndex; }
		}

		// Whether an appointment of the owner (of any owner when none is given) that is no all-day event
		// overlaps the slot on the date.
		public bool HasActivity(DateTime date, Owner owner)
		{
			UltraCalendarInfo calendarInfo = this.dayView.CalendarInfo;
			if (calendarInfo == null)
				return false;
			DateTime start = date.Date + (this.startTime - DateTime.MinValue.Date.AddDays(1));
			foreach (Appointment appointment in calendarInfo.GetAppointmentsInRange(start, start + this.timeSpanned, owner))
				if (!appointment.AllDayEvent && appointment.StartDateTime < start + this.timeSpanned && appointment.EndDateTime > start)
					return true;
			return false;
		}

		public bool HasSelectedAppearance { get { return this.selectedAppearance != null; } }
		public bool HasWorkingHourAppearance { get { return this.workingHourAppearance != null; } }
		public bool HasNonWorkingHourAppearance { get { return this.nonWorkingHourAppearance != null; } }
		public AppearanceBase SelectedAppearance { get { return this.GetAppearance(ref this.selectedAppearance); } }
		public AppearanceBase WorkingHourAppearance { get { return this.GetAppearance(ref this.workingHourAppearance); } }
		public AppearanceBase NonWorkingHourAppearance { get { return this.GetAppearance(ref this.nonWorkingHourAppearance); } }

		private AppearanceBase GetAppearance(ref Appearance appearance)
		{
			if (appearance == null)
			{
				appearance = new Appearance();
				appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			return appearance;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(AppearancePropIds.Appearances, propChange);
		}

		// The colours a slot takes when nothing else set them: the system's selection, window and control colours.
		internal static void GetDefaultAppearancePropertyValues(UltraDayView dayView, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool borderColorRequested, bool isSelected, bool isWorkingHour, TimeSlot timeSlot, Owner owner)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = isSelected ? SystemColors.Highlight : isWorkingHour ? SystemColors.Window : SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = isSelected ? SystemColors.HighlightText : SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			if (borderColorRequested && (requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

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
				this.InternalAdd(new TimeSlot(this.dayView, i, dayStart.AddTicks(interval.Ticks * i), interval, TimeSpan.FromTicks(interval.Ticks * i)));
		}

		// The index of the slot the time of day falls in, counted from the start of the logical day, or -1 past its end.
		public int GetTimeSlotFromTime(DateTime time)
		{
			if (this.Count == 0)
				return -1;
			TimeSpan fromDayStart = time.TimeOfDay - this[0].StartTime.TimeOfDay;
			if (fromDayStart < TimeSpan.Zero)
				fromDayStart += TimeSpan.FromDays(1);
			int index = (int)(fromDayStart.Ticks / this[0].TimeSpanned.Ticks);
			return index < this.Count ? index : -1;
		}

		protected override object[] CreateArray()
		{
			return new TimeSlot[this.Count];
		}
	}
}
