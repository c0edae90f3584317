namespace Drabetro.TaskMerlin.Cpts.Item
{
	/// <summary>
	/// Shows the completion date kept in the item's settings (Time.MaxDate when not completed) in
	/// the DateCompleted column.
	/// </summary>
	internal static class Completion
	{
		internal static void ApplyCompletion(ItemCpt cpt)
		{
			System.DateTime completed = cpt.DBRow.Data.Item.DateCompleted;
			if (Utils.Time.IsMaxDate(completed))
				cpt.DBRow.DateCompleted = null;
			else
				cpt.DBRow.DateCompleted = completed;
		}
	}
}
