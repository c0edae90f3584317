using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Tip of the day: whether it shows at start-up and which tip comes next.
	/// </summary>
	[Serializable()]
	public class TipSettings
	{
		public bool ShowTips = true;
		public int Tip;
	}
}
