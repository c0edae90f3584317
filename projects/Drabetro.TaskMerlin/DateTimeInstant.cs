namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The time of day a date column fills in when only a day is picked.
	/// </summary>
	public enum DateTimeInstant
	{
		None,
		DayBegin,
		DayEnd
	}
}
