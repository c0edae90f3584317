/*
 * Builds actor pickers for menus and combo boxes. CreateMenuItem turns the view's SQL filter into
 * a filter statement over actor ID and short name, builds the item, then sets its merge index and
 * caption. FillComboBoxMenu hands off to DB.Control.aty when the login user is excluded; otherwise
 * it wraps the filter statement so a login-user entry is listed first and gives that entry image
 * 0.
 */
using System;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Cpts.Filter;
using Drabetro.TaskMerlin.Cpts.DB;

namespace Drabetro.TaskMerlin.Cpts.Actor
{
	internal class Control
	{
		static internal ImageMenuItem CreateMenuItem(hi layer, NL view, ImageContextMenu contextMenu, EventHandler clickHandler, EventHandler secondHandler, string caption)
		{
			string sqlFilter = view.dqj.Data.ble.SQLFilter;
			string displayColumn = Display.any(layer.RI.djk.ActorIDColumn.ColumnName, layer.RI.djk.ShortNameColumn.ColumnName, DisplayStyle.Name);
			string filterStatement = layer.vs(sqlFilter, displayColumn, true);
			ImageMenuItem menuItem = Cpts.Control.Tf((o)layer, false, contextMenu, filterStatement, clickHandler, secondHandler, true, true, false, DisplayStyle.Default, true, 0, false);
			menuItem.MergeIndex = 0;
			menuItem.Text = caption;
			return menuItem;		
		}
		
		static internal void FillComboBoxMenu(p component, ComboBoxMenu comboBox, bool deleteButtonEnabled, bool specialItemsEnabled, bool multiselectable, DisplayStyle displayStyle, bool editOnDropDownEnabled, string rowFilter, string displayColumn, bool includeLoginUser, bool useUserID)
		{
			if (includeLoginUser == false)
			{
				DB.Control.aty(component,comboBox,deleteButtonEnabled,specialItemsEnabled,multiselectable,displayStyle,editOnDropDownEnabled,rowFilter,displayColumn);
				return;
			}
			string filterStatement = component.vs(rowFilter, displayColumn, false);
			// With useUserID true and statement S, this yields '+(*(Login User ID),-,S)'.
			filterStatement = "+(*"+(useUserID ? Filter.Utils.ObsoleteUserID : Filter.Utils.ObsoleteUserName)+",-,"+filterStatement+")";
			Cpts.Control.afz((o)component,comboBox,deleteButtonEnabled,specialItemsEnabled,multiselectable, displayStyle,editOnDropDownEnabled,filterStatement);
			int loginUserIndex = 0;
			// An empty menu skips the image step.
			if (comboBox.DropDownMenu.Items.Count>loginUserIndex)
			{
				((ImageMenuItem)comboBox.DropDownMenu.Items[loginUserIndex]).ImageIndex = 0;
			}
			comboBox.CanSelectOnlyTaggedItems = false;
		}
	}
}
