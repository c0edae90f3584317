namespace Drabetro.TaskMerlin.Columns
{
	/// <summary>
	/// The item grid's column set before an actor has chosen one.
	/// </summary>
	public static class ItemColumnUtils
	{
		private static readonly ItemColumn[] DefaultItemColumns = {
			ItemColumn.ItemTypeName, ItemColumn.Summary, ItemColumn.Status, ItemColumn.Priority,
			ItemColumn.DateDue, ItemColumn.AssignedTo, ItemColumn.Progress };

		/// <summary>
		/// The column IDs in grid order, comma-separated like the view trees, e.g. "1,2,...".
		/// </summary>
		public static string GetDefaultItemColumns()
		{
			string[] ids = new string[DefaultItemColumns.Length];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = ((int)DefaultItemColumns[i]).ToString();
			return string.Join(",", ids);
		}
	}
}
