using System.Collections;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	internal class Move
	{
		/// <summary>
		/// Moves the items shown in the folder back into it at positions 0, 1, 2 and so on, in the
		/// given sort order: that order becomes their default order.
		/// </summary>
		internal static void NormalizeItems(ItemCpt parentCpt, string sorting, Form form)
		{
			if (parentCpt == null) return;
			try
			{
				form.Cursor = Cursors.WaitCursor;

				DataView dv = new DataView();
				dv.Table = parentCpt.Layer.DBTable.DSTable;
				dv.RowFilter = parentCpt.RowFilter;
				dv.Sort = sorting;

				// The items are collected first so that the moves do not change the view while it
				// is being iterated.
				ArrayList items = new ArrayList();
				foreach (DataRowView d in dv)
				{
					items.Add(parentCpt.Layer.DBTable.Cpt((DSDatabase.ItemRow)d.Row));
				}
				dv.Dispose();

				int i = 0;
				foreach (ItemCpt item in items)
				{
					API.Item.Move(item, parentCpt, i);
					i += 1;
				}
			}
			finally
			{
				form.Cursor = Cursors.Default;
			}
		}
	}
}
