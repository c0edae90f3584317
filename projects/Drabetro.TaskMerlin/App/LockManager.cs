namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// /compact: compacts or repairs the database while nobody holds it.
	/// </summary>
	internal class LockManager
	{
		internal static void CompactDatabase(string path, bool quiet)
		{
			DatabaseManager.CompactDatabase(path, quiet);
		}
	}
}
