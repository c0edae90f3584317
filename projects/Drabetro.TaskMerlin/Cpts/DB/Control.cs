/*
 * Builds combo-box menus from database-backed layers: the short overload defaults to no action
 * entry and sorts by the layer table's name column, while the full overload asks the layer for a
 * tree string and passes it to the general Cpts Control overload that fills the menu.
 */
using System.Data.SqlClient;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
namespace Drabetro.TaskMerlin.Cpts.DB
{
	public class Control
	{
		public static void PopulateComboBoxMenu(DBCptLayer layer, ComboBoxMenu cbMenu, bool imagesSupported, bool showImage, bool showVisualBlankImage, DisplayStyle displayStyle, string sqlQuery)
		{
			bool includeAction = false;
			// The default sort is the table's name column, so callers without their own order get
			// entries by name.
			string sqlSort = layer.DBTable.NameColumn.ColumnName;
			PopulateComboBoxMenu(layer, cbMenu, imagesSupported, showImage, showVisualBlankImage, displayStyle, includeAction, sqlQuery, sqlSort);
		}
		public static void PopulateComboBoxMenu(DBCptLayer layer, ComboBoxMenu cbMenu, bool imagesSupported, bool showImage, bool showVisualBlankImage, DisplayStyle displayStyle, bool includeAction, string sqlQuery, string sqlSort)
		{
			string tree = layer.QueryTree(sqlQuery, sqlSort, true);
						
			Drabetro.TaskMerlin.Cpts.Control.PopulateComboBoxMenu(layer, cbMenu, imagesSupported, showImage, showVisualBlankImage, displayStyle, includeAction, tree);
		}
	}
}
