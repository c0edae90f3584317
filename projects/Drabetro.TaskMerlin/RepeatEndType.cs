namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// How repeating ends (stored in Item.Repeat).
	/// </summary>
	public enum RepeatEndType
	{
		None,
		By
	}
}
