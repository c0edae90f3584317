/*
 * How a recurrence ends: no end set, after a number of occurrences, or on a date.
 */
namespace Drabetro.TaskMerlin
{
	public enum RecurrenceEndType
	{
		None = 0,
		Occurrences = 1,
		Date = 2
	}
}
