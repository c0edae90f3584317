/*
 * Provides a column that displays its field but never starts editing, because Edit is overridden
 * with an empty body and OnCellEdited does nothing.
 */
using Drabetro.TaskMerlin.DB;
using ItemRow = Drabetro.TaskMerlin.DB.DSDatabase.ItemRow;

namespace Drabetro.TaskMerlin
{
	public class ItemGridColumn_None : ItemGridColumn
	{
		internal ItemGridColumn_None ( ItemFieldCpt fieldCpt ) :
			base ( fieldCpt )
		{
		}

		protected override void OnCellEdited ( ItemRow row )
		{
		}

        protected override void OnColumnEditModeChanged(bool editMode)
		{
			base.OnColumnEditModeChanged(  editMode );
		}

		protected override void Edit ( System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Rectangle bounds,
			bool readOnly, string instantText, bool cellIsVisible )
		{
		}
	}
}
