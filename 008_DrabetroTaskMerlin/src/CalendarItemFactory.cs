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
		internal static void BO(ItemCptCalendar calendar, ClipItem clip, DateFlag dateFlag)
		{
			DateTime start = calendar.Calendar.SelectedElementStart.Date;
			if (dateFlag == DateFlag.Due)
			{
				clip.DateDue = start;
				return;
			}
			clip.DateStart = start;
			clip.DateEnd = calendar.Calendar.GetEndDateForDateInstant(calendar.Calendar.SelectedElementEnd.Date);
		}
	}
}
