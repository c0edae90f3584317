/*
 * Serializable set of on/off flags for edit tabs, each starting as true.
 */
using System;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class EditTabSettings
	{
		public bool Attributes = true;
		public bool Colors = true;
		public bool Links = true;
		public bool Time = true;
		public bool Date = true;
		public bool People = true;
		public bool Estimates = true;

		public EditTabSettings()
		{
		}

	}
}
