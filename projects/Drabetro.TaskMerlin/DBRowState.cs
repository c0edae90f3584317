namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// State of a row compared with the database.
	/// </summary>
	public enum DBRowState
	{
		None,
		Fresh,
		Stale,
		Defunct,
		Deleted,
		Broken,
		Invalid,
		InvalidConcurrencyError,
		NetworkError,
		SimultaneityError
	}
}
