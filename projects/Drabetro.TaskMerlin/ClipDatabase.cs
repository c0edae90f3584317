using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Clip of the database layer's root; it carries no data.
	/// </summary>
	[Serializable]
	[DoNotObfuscate]
	public class ClipDatabase : Clip
	{
	}
}
