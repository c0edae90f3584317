namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Unit of a repeat or recurrence interval, stored as its number; the units run in order of size.
	/// </summary>
	public enum TimeUnit
	{
		None,
		Millisecond,
		Second,
		Minute,
		Hour,
		Day,
		Week,
		Month,
		Year,
		Minutes = Minute,
		Hours = Hour,
		Days = Day,
		Weeks = Week,
		Months = Month,
		Years = Year
	}
}
