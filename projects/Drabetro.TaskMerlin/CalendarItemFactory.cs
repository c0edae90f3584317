using System;
using DateFlag = System.Windows.Forms.Calendar.Calendar.DateFlag;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Places an item's clip at the time period selected in the calendar.
	/// </summary>
	internal static class CalendarItemFactory
	{
		/// <summary>
		/// A due date takes the start of the selection; otherwise the selection gives the start
		/// and the end dates.
		/// </summary>
		internal static void SetClipDates(ItemCptCalendar calendar, ClipItem clip, DateFlag dateFlag)
		{
			DateTime start, end;
			SelectedRange(calendar, out start, out end);
			if (dateFlag == DateFlag.Due)
			{
				clip.DateDue = start;
				return;
			}
			clip.DateStart = start;
			clip.DateEnd = end;
		}

		/// <summary>
		/// The earlier day of the calendar selection and the end of its later one, whichever way
		/// it was dragged.
		/// </summary>
		internal static void SelectedRange(ItemCptCalendar calendar, out DateTime start, out DateTime end)
		{
			DateTime a = calendar.Calendar.SelectedElementStart.Date, b = calendar.Calendar.SelectedElementEnd.Date;
			start = a < b ? a : b;
			end = calendar.Calendar.GetEndDateForDateInstant(a < b ? b : a);
		}
	}
}
