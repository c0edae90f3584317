namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// How an item repeats (stored in Item.Repeat).
	/// </summary>
	public enum RepeatType
	{
		None,
		Simple,
		Period
	}
}
