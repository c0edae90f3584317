using System;

namespace Drabetro.TaskMerlin.Data
{
	/// <summary>
	/// Exception which indicates the database needs to be synchronized
	/// </summary>
	public class TaskMerlinDataSyncException: TaskMerlinDataException
	{
		/// <summary>
		/// The message is fixed, so callers tell this case apart by its type.
		/// </summary>
		internal TaskMerlinDataSyncException():base("Database needs to be synchronized")
		{
		}
	}
}
