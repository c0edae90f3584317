namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// stub class for debug taskmerlin code: the written information is discarded.
	/// </summary>
	internal class DebugLogWriter
	{
		/// <summary>
		/// Messages are discarded.
		/// </summary>
		internal void WriteLine(string msg)
		{
		}
	}
}
