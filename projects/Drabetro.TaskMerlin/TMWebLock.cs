using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The content of a web lock file beside the database: who made the lock, where and when.
	/// </summary>
	[Serializable]
	public class TMWebLock
	{
		public string UserName = string.Empty;
		public string ComputerName = string.Empty;
		public DateTime DateCreated;
	}
}
