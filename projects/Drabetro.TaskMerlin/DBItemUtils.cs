using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Order helpers of the Item table, the twin of DBFilterUtils.
	/// </summary>
	public class DBItemUtils
	{
		private DBItemTable Table;

		internal DBItemUtils(DBItemTable table)
		{
			Table = table;
		}

		/// <summary>
		/// The highest DefaultOrder among the children of parentID; 0 when it has none.
		/// </summary>
		public int GetMaxItemOrder(int parentID)
		{
			object max = Table.DSTable.Compute("Max(" + Table.DSTable.DefaultOrderColumn.ColumnName + ")",
				Table.DSTable.ParentItemIDColumn.ColumnName + " = " + parentID.ToString());
			return (max == DBNull.Value) ? 0 : Convert.ToInt32(max);
		}

		/// <summary>
		/// The distinct tags the items carry, sorted, for the tag column's suggestions.
		/// </summary>
		public string[] GetTags()
		{
			System.Collections.Generic.SortedSet<string> tags = new System.Collections.Generic.SortedSet<string>();
			foreach (DataRow row in Table.DSTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && row[Table.DSTable.TagColumn] is string && (string)row[Table.DSTable.TagColumn] != string.Empty)
					tags.Add((string)row[Table.DSTable.TagColumn]);
			}
			string[] result = new string[tags.Count];
			tags.CopyTo(result);
			return result;
		}

		/// <summary>
		/// The priority and impact order columns are expressions over the related attribute rows
		/// (DBItemColumnCollection), so the data table keeps them current and no value is set here.
		/// </summary>
		internal void CalculateSortOrders(DBItemRow row)
		{
		}
	}
}
