namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Kind of failure met when talking to the database.
	/// </summary>
	public enum DBError
	{
		None,
		Unknown,
		Network,
		Simultaneity,
		ExclusiveAccess,
		Corrupt,
		UnrecognizedDbFormat
	}
}
