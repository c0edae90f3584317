// Stand-in for the System.Windows.Forms.Calendar control (outside code, not served by any
// registry): the items and event arguments of the calendar.
using System;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.Calendar
{
	/// <summary>A place on the calendar that can be selected: a day or an item.</summary>
	public class CalendarSelectableElement
	{
		public CalendarSelectableElement(DateTime date) { Date = date; }
		public virtual DateTime Date { get; protected set; }
		public Rectangle Bounds { get; internal set; }
	}

	public class CalendarItem : CalendarSelectableElement
	{
		private readonly Calendar _calendar;

		public CalendarItem(Calendar calendar, DateTime startDate, DateTime endDate, string text, Calendar.DateFlag dateType)
			: base(startDate)
		{
			_calendar = calendar;
			StartDate = startDate;
			EndDate = endDate;
			Text = text;
			DateType = dateType;
		}

		public Calendar Calendar { get { return _calendar; } }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public override DateTime Date { get { return StartDate; } }
		public Calendar.DateFlag DateType { get; private set; }
		public string Text { get; set; }
		public object Tag { get; set; }
		public Image Image { get; set; }
		public Color ForeColor { get; set; }
		public Color BackgroundColor { get; set; }
		public bool Selected { get; private set; }
		internal readonly System.Collections.Generic.List<Rectangle> Boxes = new System.Collections.Generic.List<Rectangle>();

		/// <summary>Items of a day or more are drawn on the day top rather than in the time of day.</summary>
		public bool IsOnDayTop { get { return (EndDate - StartDate).TotalDays >= 1; } }

		/// <summary>True when the item covers any part of the given day (an end at midnight ends the day before).</summary>
		public bool OnDay(DateTime day)
		{
			DateTime end = EndDate > StartDate && EndDate.TimeOfDay == TimeSpan.Zero ? EndDate.AddTicks(-1) : EndDate;
			return StartDate.Date <= day.Date && end.Date >= day.Date;
		}

		public void SetSelected(bool selected)
		{
			Selected = selected;
			if (_calendar != null)
				_calendar.Invalidate();
		}
	}

	public class CalendarItemEventArgs : EventArgs
	{
		public CalendarItemEventArgs(CalendarItem item) { Item = item; }
		public CalendarItem Item { get; private set; }
	}

	public class CalendarItemCancelEventArgs : CancelEventArgs
	{
		public CalendarItemCancelEventArgs(CalendarItem item) { Item = item; }
		public CalendarItem Item { get; private set; }
	}

	public class CalendarLoadEventArgs : EventArgs
	{
		public CalendarLoadEventArgs(Calendar calendar, DateTime dateStart, DateTime dateEnd)
		{
			Calendar = calendar;
			DateStart = dateStart;
			DateEnd = dateEnd;
		}
		public Calendar Calendar { get; private set; }
		public DateTime DateStart { get; private set; }
		public DateTime DateEnd { get; private set; }
	}
}
