/*
 * Helpers for filters that build a filter string from a FilterCptLayer and pass it to the shared
 * Cpts.Control routines for combo trees and new-item context menus. A recursive builder also turns
 * a FilterCpt hierarchy into TreeNodes tagged with their Cpt.
 */
using System;
using System.Windows.Forms;


namespace Drabetro.TaskMerlin.Cpts
	{
	namespace Filter
		{
		#region Control
		public class Control
			{
			public static void PopulateComboBoxTree(FilterCptLayer layer, Riverview.ComboBoxTree cbTree)
				{
				// The view tree expression is wrapped as +( ... ); for example, a FilterViewTree
				// of A becomes +(A).
				string filter = "+("+layer.FilterViewTree+")";
				Cpts.Control.PopulateComboBoxTree(layer, cbTree, filter, 0);
				// Display settings are applied only when something was added: the first root
				// becomes the selection, and root nodes cannot be collapsed.
				if (cbTree.Nodes.Count > 0)
					{
					cbTree.SelectedNode = cbTree.Nodes[0];
					cbTree.treeView.ShowRootLines = true;
					cbTree.AllowCollapse = true;
					cbTree.AllowRootNodeCollapse = false;
					}
				}
			public static TreeNode CreateTreeNodes(FilterCpt cpt, bool foldersOnly, bool expand)
				{
				TreeNode treeNode = new TreeNode(cpt.DBRow.Name);
				treeNode.Tag = cpt;
				treeNode.ImageIndex = cpt.ImageIndex;
				treeNode.SelectedImageIndex = cpt.ImageIndex;

				foreach (FilterCpt child in cpt.ChildList)
					{
					// With foldersOnly set, a non-folder child is skipped together with its whole
					// subtree, so folders below it are not shown either.
					if (foldersOnly && !child.DBRow.Folder) continue;

					TreeNode childTreeNode = CreateTreeNodes(child, foldersOnly, expand);
					if (childTreeNode != null) treeNode.Nodes.Add(childTreeNode);
					}

				return treeNode;
				}
			public static Riverview.ImageContextMenu CreateNewContextMenu(FilterCptLayer layer, EventHandler openedHandler, EventHandler selectHandler, EventHandler clickHandler)
				{
				string filter = layer.GetFilterViewAndCategorizedTree(true);
				return Cpts.Control.CreateNewContextMenu(layer, openedHandler, selectHandler, clickHandler, filter);
				}
			/// <summary>
			/// This click-only overload uses GetCategorizedTree(false), while the one above uses
			/// GetFilterViewAndCategorizedTree(true), so the two menus can list different entries.
			/// </summary>
			public static Riverview.ImageContextMenu CreateNewContextMenu(FilterCptLayer layer, EventHandler clickHandler)
				{
				string filter = layer.GetCategorizedTree(false);

				return Cpts.Control.CreateNewContextMenu(layer, clickHandler, filter);
				}
			}
		#endregion
		}
	}
