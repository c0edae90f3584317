/*
 * Serializable completion rules, with progress-to-100 and progress-time linking on, and
 * assigned-to clearing off, at the start.
 */
using System;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class RuleSettings
	{
		public bool ClearAssignedToOnComplete = false;
		public int MoveToDocumentIDOnComplete = 0;
		public int FolderAction = 3;
		public bool Progress100OnComplete = true;
		public bool LinkProgressAndTime = true;

		public RuleSettings()
		{
		}
	}
}
