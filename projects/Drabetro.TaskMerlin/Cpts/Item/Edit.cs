using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	/// <summary>
	/// Renaming items in place in the folder tree: a node's label is its item's summary.
	/// </summary>
	internal class Edit
	{
		/// <summary>
		/// Label editing is on while the tree edits in place.
		/// </summary>
		internal static void SyncLabelEdit(ItemCptTreeView tree, ItemCpt cpt)
		{
			tree.TreeView.LabelEdit = tree.Inline.IsEditing;
		}

		/// <summary>
		/// Starts editing the label of the item's node.
		/// </summary>
		internal static void BeginLabelEdit(ItemCptTreeView tree, ItemCpt cpt)
		{
			if (cpt == null) return;
			TreeNode node = tree.TreeNode(cpt);
			if (node == null) return;
			tree.TreeView.LabelEdit = true;
			node.BeginEdit();
		}

		internal static void Rename(ItemCptTreeView tree, ItemCpt cpt)
		{
			BeginLabelEdit(tree, cpt);
		}

		/// <summary>
		/// Ends a label edit: a changed label becomes the item's summary; an empty or cancelled
		/// label keeps it.
		/// </summary>
		internal static void EndLabelEdit(ItemCptTreeView tree, NodeLabelEditEventArgs e)
		{
			tree.TreeView.LabelEdit = tree.Inline.IsEditing;
			if (e.Label == null || e.Label.Trim() == string.Empty)
			{
				e.CancelEdit = true;
				return;
			}
			ItemCpt cpt = tree.Cpt(e.Node);
			if (cpt == null)
			{
				e.CancelEdit = true;
				return;
			}
			cpt.DBRow.BeginEdit();
			cpt.DBRow.Summary = e.Label;
			cpt.DBRow.ModifiedByID = cpt.Layer.DBLayers.LoginCpt.ID;
			cpt.DBRow.DateModified = DateTime.Now;
			API.Item.Modify(cpt);
		}
	}
}
