/*
 * Serializable reminder options, which start with a topmost popup shown and no email sent.
 */
using System;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class ReminderSettings
	{
		public bool SendEMail = false;
		public int MorningStartSeconds = 0;
		public bool ShowPopup = true;
		public bool TopMost = true;
		public string RunProgram = string.Empty;
		public int SnoozePeriod = 30;
		public int SnoozeUnits = 3;

		public ReminderSettings()
		{
		}
	}
}
