/*
 * Builds actor pickers from tree strings: combo box menus that can carry an extra login-user
 * entry, and context menus limited either by a field's SQL filter or by the tree of actors allowed
 * for an assignment field. Each path assembles a tree string and hands it to the shared
 * Cpts.Control population routines; PopulateComboBoxMenu without includeLogin is the one path that
 * instead passes its query and sort straight to DB.Control.
 */
using System;
using System.Windows.Forms;
using Rx = Drabetro.Riverview;
using TM = Drabetro.TaskMerlin;
using DB = Drabetro.TaskMerlin.Cpts.DB;
using Utils = Drabetro.TaskMerlin.Utils;
namespace Drabetro.TaskMerlin.Cpts.Actor
{
	public class Control
	{
		#region Populate

		public static void PopulateComboBoxMenu(
			TM.DBCptLayer layer, Rx.ComboBoxMenu cbMenu,
			bool imagesSupported, bool showImage, bool showVisualBlankImage,
			TM.Utils.DisplayStyle displayStyle,
			bool includeAction, string sqlQuery, string sqlSort, bool includeLogin,
			bool numericID)
		{
			// Without the login entry numericID is ignored. With it, the queried tree is wrapped
			// as "+(*(Login User Name),-,<tree>)", or with "(Login User ID)" when numericID is
			// true; e.g. tree "A" becomes "+(*(Login User Name),-,A)".
			if (!includeLogin)
			{
				DB.Control.PopulateComboBoxMenu(
					layer, cbMenu, imagesSupported, showImage, showVisualBlankImage,
					displayStyle,
					includeAction, sqlQuery, sqlSort);
				return;
			}

			// preselect the tree for the args passed in
			string tree = layer.QueryTree(sqlQuery, sqlSort, false);

			// preinsert the extra tree item
			tree =
				"+(*" +
				(numericID ? "(Login User ID)" : "(Login User Name)") +
				",-," +
				tree +
				")";

			// call the main populate function
			Cpts.Control.PopulateComboBoxMenu(
				layer, cbMenu, imagesSupported, showImage, showVisualBlankImage,
				displayStyle,
				includeAction, tree);

			// manage tree
			int index = 0;
			// Gives the first menu item the actor image.
			if (cbMenu.DropDownMenu.Items.Count >= 0)
			{
				((Rx.ImageMenuItem)cbMenu.DropDownMenu.Items[index]).ImageIndex =
					(int)Images.Index.Actor.Actor;
			}
			// Lets items outside the tagged set be chosen from this menu.
			cbMenu.CanSelectOnlyTaggedItems = false;
		}

		#endregion

		#region Menu
		static public Rx.ImageMenuItem CreateMainMenu(TM.ActorCptLayer layer,
			TM.ItemFieldCpt fieldCpt, Rx.ImageContextMenu contextMenu, EventHandler
			selectHandler, EventHandler clickHandler, string text)
		{
			// The field's SQL filter limits the actors, which are sorted by the ID and short-name
			// columns in Name display style.
			string sqlFilter = fieldCpt.DBRow.Data.TMField.SQLFilter;
			string sqlSort = TM.Utils.Display.GetSort(layer.DBTable.DSTable.ActorIDColumn.ColumnName,
				layer.DBTable.DSTable.ShortNameColumn.ColumnName, TM.Utils.DisplayStyle.Name);
			string tree = layer.QueryTree(sqlFilter, sqlSort, true);

			return CreateMainMenu(layer, contextMenu, tree, selectHandler,
				clickHandler, text);
		}

		static public Rx.ImageMenuItem CreateMainMenuRestricted(TM.ActorCptLayer layer,
			TM.ItemFieldCpt fieldCpt, Rx.ImageContextMenu contextMenu, EventHandler
			selectHandler, EventHandler clickHandler, string text)
		{
			// Only the permission tree matching the field is added, so AssignedTo or AssignedToID
			// gives "+(" + CanAssignToTree + ")"; a field outside the three pairs yields "+()".
			string tree = "+(";
			if (fieldCpt.ID == TM.Columns.ItemColumn.AssignedTo ||
				fieldCpt.ID == TM.Columns.ItemColumn.AssignedToID)
				tree += layer.CanAssignToTree;

			if (fieldCpt.ID == TM.Columns.ItemColumn.OwnedBy ||
				fieldCpt.ID == TM.Columns.ItemColumn.OwnedByID)
				tree += layer.CanOwnByTree;

			if (fieldCpt.ID == TM.Columns.ItemColumn.Contact ||
				fieldCpt.ID == TM.Columns.ItemColumn.ContactID)
				tree += layer.CanContactTree;

			tree += ")";

			return CreateMainMenu(layer, contextMenu, tree, selectHandler,
				clickHandler, text);
		}

		static private Rx.ImageMenuItem CreateMainMenu(TM.ActorCptLayer layer,
			Rx.ImageContextMenu contextMenu, string tree, EventHandler
			selectHandler, EventHandler clickHandler, string text)
		{
			// Fixed options for both public builders: no empty entry, indented tree items shown by
			// name without colours, sorted, each with the actor image and no hyphen.
			bool includeEmpty = false;
			bool indenting = true;
			bool showTreeItems = true;
			bool showColors = false;
			TM.Utils.DisplayStyle displayStyle = TM.Utils.DisplayStyle.Name;
			bool sortData = true;
			int imageIndex = (int)Images.Index.Actor.Actor;
			bool addHyphen = false;

			Rx.ImageMenuItem menuItem = Cpts.Control.PopulateImageContextMenu(
				layer,
				includeEmpty,
				contextMenu,
				tree,
				selectHandler,
				clickHandler,
				indenting,
				showTreeItems,
				showColors,
				displayStyle,
				sortData,
				imageIndex,
				addHyphen);

			// The returned item gets merge index 0 and the caller's text, replacing whatever text
			// the populate routine set.
			menuItem.MergeIndex = 0;
			menuItem.Text = text;

			return menuItem;
		}
		#endregion
	}
}
