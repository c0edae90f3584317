/*
 * Serializable quick-notes options, starting as not shown on login and topmost.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class QuickNotesSettings
	{
		public bool ShowOnLogin = false;
		public bool TopMost = true;

		public QuickNotesSettings()
		{
		}
	}
}
