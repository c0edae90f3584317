/*
 * Builds WinForms tree nodes from a Layer hierarchy and loads them into a TreeView or a
 * ComboBoxTree. Both populate paths set the control's image list, build the whole node tree
 * through the recursive CreateTreeNode, then replace the control's nodes with the single root.
 * When a TaskMerlinTreeView is supplied, each node's expanded state is copied from that view's
 * node for the same layer; otherwise only the root is expanded.
 */
using System.Windows.Forms;
using DBLayers.UserCpt;
using DM = DBLayers.Document;

namespace Drabetro.TaskMerlin.Cpts.Document
{	
	/// <summary>
	/// Summary description for Control.
	/// </summary>
	internal class Control
	{
		internal static void PopulateTreeView(TreeView treeView, Layer layer, bool ignoreNodeExpansionState) {
			PopulateTreeView(null, treeView, layer, ignoreNodeExpansionState);
		}

		internal static void PopulateTreeView
			(TaskMerlinTreeView cptTreeView, TreeView treeView, Layer layer, bool ignoreNodeExpansionState) { 
			treeView.ImageList = layer.Layer.ImageList;
			TreeNode node = CreateTreeNode(cptTreeView, layer, ignoreNodeExpansionState, true);
			treeView.Nodes.Clear();
			if (node != null) {
				treeView.Nodes.Add(node);
				if (cptTreeView == null) 
					node.Expand();
			}
		}

		internal static void PopulateComboBoxTree(Riverview.ComboBoxTree cbTree, Layer layer, bool ignoreNodeExpansionState) {
			PopulateComboBoxTree(null, cbTree, layer, ignoreNodeExpansionState);
		}

		internal static void PopulateComboBoxTree
			(TaskMerlinTreeView cptTreeView, Riverview.ComboBoxTree cbTree, Layer layer, bool ignoreNodeExpansionState) {
			cbTree.ImageList = layer.Layer.ImageList;
			TreeNode node = CreateTreeNode(cptTreeView, layer, ignoreNodeExpansionState, true);
			cbTree.Nodes.Clear();
			if (node != null)
				cbTree.Nodes.Add(node);
			// SelectedNode and the collapse flags are set only when a root was added, since an
			// empty combo tree has no node to select.
			if (cbTree.Nodes.Count > 0) {
				cbTree.SelectedNode = cbTree.Nodes[0];
				cbTree.AllowCollapse = true;
				cbTree.AllowRootNodeCollapse = false;
				if (cptTreeView == null)
					cbTree.Nodes[0].Expand();
			}
		}

		/// <summary>
		/// Returns null for a disabled layer, so its whole subtree is left out. Each node keeps its
		/// Layer in Tag. With ignoreNodeExpansionState true, only sub-layers whose prototype is a
		/// folder are walked; with it false, every sub-layer is. isRoot is passed down unchanged,
		/// so with both callers passing true it holds for every node.
		/// </summary>
		internal static TreeNode CreateTreeNode
			(TaskMerlinTreeView cptTreeView, 
			Layer layer, bool ignoreNodeExpansionState, bool isRoot) {
			if (!layer.Enabled)
				return null;
			TreeNode node = new TreeNode(layer.Prototype.Name);
			node.Tag = layer;
			node.ImageIndex = layer.ImageIndex;
			node.SelectedImageIndex = layer.ImageIndex;
			foreach (Layer subLayer in layer.SubLayers) {
				if ((!ignoreNodeExpansionState) || (subLayer.Prototype.Folder)) {
					TreeNode newNode = CreateTreeNode(cptTreeView, subLayer, ignoreNodeExpansionState, isRoot);
					if (newNode != null)
						node.Nodes.Add(newNode);
				}
			}
			if (cptTreeView != null) {
					if (isRoot && (cptTreeView.TreeNode(layer) != null) && (cptTreeView.TreeNode(layer).IsExpanded))
						node.Expand();
			}
			return node;
		}
	}
}
