using System;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	/// <summary>
	/// Reminders belong to a user: the event row of the user and the item holds the reminder
	/// time, and the item's reminder column shows the logged-in user's one.
	/// </summary>
	internal class Reminder
	{
		internal static void CalculateReminderForCptOnly(ActorCpt actorCpt, ItemCpt cpt)
		{
			cpt.DBRow.DateReminder = (actorCpt == null) ? null : cpt.Layer.DBLayers.Database.Tables.Event.GetEventDate(actorCpt.ID, cpt.ID);
		}

		internal static bool SetReminder(ItemCpt cpt, DateTime instant)
		{
			bool result = cpt.SetReminderEvent(instant);
			CalculateReminderForCptOnly(cpt.Layer.DBLayers.LoginCpt, cpt);
			return result;
		}

		internal static bool ClearReminder(ItemCpt cpt)
		{
			bool result = cpt.ClearReminderEvent();
			CalculateReminderForCptOnly(cpt.Layer.DBLayers.LoginCpt, cpt);
			return result;
		}
	}
}
