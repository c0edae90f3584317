/*
 * Serializable root of database settings that creates the e-mail, hyperlink and permission groups
 * with their defaults, enables recurrence and takes its date format from Time.EH.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using Drabetro.TaskMerlin.Utils;

	[Serializable]
	public class TMDBSettings
	{
		public DBEMailSettings EMail = new DBEMailSettings();
		public OutlookSettings Outlook = new OutlookSettings();
		public DBEPermissionSettings Permissions = new DBEPermissionSettings();
		public bool RecurrenceEnabled  = true;
		public string RecurrenceSummaryDateFormat = Time.EH;
	}
}
