namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Operation run on a row.
	/// </summary>
	public enum DBRowOperation
	{
		None,
		Add,
		Modify,
		Delete,
		Test
	}
}
