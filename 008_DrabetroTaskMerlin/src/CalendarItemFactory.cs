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
		/// A due date takes the earlier day of the selection; otherwise the earlier day gives the
		/// start and the later one the end, whichever way the selection was dragged.
		/// </summary>
		internal static void BO(ItemCptCalendar calendar, ClipItem clip, DateFlag dateFlag)
		{
			DateTime a = calendar.Calendar.SelectedElementStart.Date, b = calendar.Calendar.SelectedElementEnd.Date;
			DateTime start = a < b ? a : b;
			if (dateFlag == DateFlag.Due)
			{
				clip.DateDue = start;
				return;
			}
			clip.DateStart = start;
			clip.DateEnd = calendar.Calendar.GetEndDateForDateInstant(a < b ? b : a);
		}
	}
}
