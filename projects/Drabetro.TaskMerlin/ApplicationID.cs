namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The program a DBCptApplication stands for.
	/// </summary>
	public enum ApplicationID
	{
		TaskMerlin
	}
}
