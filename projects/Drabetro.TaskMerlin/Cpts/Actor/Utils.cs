using System;

namespace Drabetro.TaskMerlin.Cpts.Actor
{
	internal class Utils
	{
		/// <summary>
		/// The time stamp the editors insert (Ctrl+D): today's date, with the time and the login
		/// name as the user's options ask, e.g. "13/12/2026 14:05 Ann: ".
		/// </summary>
		internal static string GetTimeStamp(ActorCpt actorCpt)
		{
			DateTime now = DateTime.Now;
			string stamp = now.ToShortDateString();
			if (actorCpt.Settings.IncludeTimeComponentWithTimeStamp)
			{
				stamp += " " + now.ToShortTimeString();
			}
			if (actorCpt.Settings.IncludeLoginNameWithTimeStamp)
			{
				stamp += " " + actorCpt.Name;
			}
			return stamp + ": ";
		}
	}
}
