using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Base of the serializable plain records that carry a cpt's data between layers and the clipboard.
	/// </summary>
	[Serializable]
	[DoNotObfuscate]
	public abstract class Clip
	{
	}
}
