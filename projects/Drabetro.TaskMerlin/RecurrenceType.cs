/*
 * Recurrence patterns: none, fixed period, weekdays, month days, or completion period.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[Flags]
	public enum RecurrenceType
	{
		None = 0,
		Period = 1, 
		WeekDays = 2,
		MonthDays = 3,
		CompletionPeriod = 4
	}
}
