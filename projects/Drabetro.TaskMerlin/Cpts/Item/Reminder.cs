using System;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	/// <summary>
	/// An item's reminder: one Event row per actor and item; the item's DateReminder column shows
	/// the reminder of the logged-in actor.
	/// </summary>
	internal static class Reminder
	{
		internal static void CalculateReminderForCptOnly(ActorCpt actorCpt, ItemCpt cpt)
		{
			cpt.DBRow.DateReminder = cpt.Layer.DBLayers.Database.Tables.Event.GetEventDate(actorCpt.ID, cpt.ID);
		}

		/// <summary>
		/// Stores the reminder of the actor, refreshes the item's reminder column and tells the
		/// reminder views.
		/// </summary>
		internal static bool SetReminder(ItemCpt cpt, ActorCpt actorCpt, DateTime instant)
		{
			bool saved = cpt.SetReminderEvent(instant, actorCpt);
			CalculateReminderForCptOnly(cpt.Layer.DBLayers.LoginCpt, cpt);
			cpt.Layer.RefreshRemindersChanged();
			return saved;
		}

		internal static bool SetReminder(ItemCpt cpt, DateTime instant)
		{
			return SetReminder(cpt, cpt.Layer.DBLayers.LoginCpt, instant);
		}
	}
}
