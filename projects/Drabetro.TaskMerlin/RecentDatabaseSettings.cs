using System;
using System.Collections.Generic;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The databases opened last, newest first.
	/// </summary>
	[Serializable()]
	public class RecentDatabaseSettings : List<DatabaseSettings>
	{
		internal const int MaxCount = 4;

		public RecentDatabaseSettings() {}

		/// <summary>
		/// Puts the database at the top, dropping an older entry for the same file and the
		/// entries beyond MaxCount.
		/// </summary>
		internal void AddRecent(string server, string path)
		{
			if (path == string.Empty) return;
			RemoveAll(delegate(DatabaseSettings d) { return d.Server == server && string.Equals(d.Path, path, StringComparison.OrdinalIgnoreCase); });
			Insert(0, new DatabaseSettings(server, path));
			if (Count > MaxCount) RemoveRange(MaxCount, Count - MaxCount);
		}
	}
}
