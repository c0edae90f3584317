using System;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.Cpts.Item
{
#region Control class (static)
public class Control
{
    // Creates a tree of TreeNode controls from the cpt tree BELOW this cpt.
    //
    public static TreeNode CreateTreeNodes(ItemCptTreeView cptTreeView, ItemCpt cpt,
                                           Boolean foldersOnly, Boolean expand)
    {
        // Returns null for cpts that are not persistent or not accessible, and their whole subtree
        // is then left out.
        if (!cpt.Persistent) return null;           // Don't add new cpts to tree!
        if (!cpt.IsAccessible) return null;         // Remove cpts that shouldn't' be displayed
            
        TreeNode node = new TreeNode(cpt.DBRow.Name);
        node.Tag = cpt;
        node.ImageIndex = cpt.ImageIndex;
        node.SelectedImageIndex = cpt.ImageIndex;

        foreach (ItemCpt child in cpt.ChildList)
        {
            // With foldersOnly set, non-folder children are skipped together with everything
            // beneath them.
            if (foldersOnly && (!child.DBRow.Folder)) continue;

            TreeNode n = CreateTreeNodes(cptTreeView, child, foldersOnly, expand);
            if (n != null) node.Nodes.Add(n);
        }

        // If there's a cptTreeView specified, we check to see if the corresponding
        // requested tree node (at original tree) has been expanded or not, and we
        // set the duplicate node to reflect it.
        //
        if (cptTreeView != null)
        {
            // Expansion is copied from the matching node of the given tree view; a cpt with no
            // node there stays collapsed.
            if (expand && cptTreeView.TreeNode(cpt) != null)
            {
                if (cptTreeView.TreeNode(cpt).IsExpanded) node.Expand();
            }
        }

        return node;
    }

    // This will create a tree/branch rooted at cpt, and will parse that tree
    // to create a tree control.
    //
    public static void PopulateComboBoxTree(ComboBoxTree cbTree, ItemCpt topCpt,
                                            Boolean foldersOnly)
    {
        PopulateComboBoxTree(null, cbTree, topCpt, foldersOnly);
    }

    public static void PopulateComboBoxTree(ItemCptTreeView cptTreeView,
                                            ComboBoxTree cbTree, ItemCpt topCpt,
                                            Boolean foldersOnly)
    {
        cbTree.ImageList = topCpt.Layer.ImageList;
        TreeNode node = CreateTreeNodes(cptTreeView, topCpt, foldersOnly, true);

        cbTree.Nodes.Clear();
        // The node can be null when topCpt is filtered out; it is then not added, as in
        // PopulateTreeView.
        if (node != null) cbTree.Nodes.Add(node);
        if (cbTree.Nodes.Count > 0)
        {
            cbTree.SelectedNode = cbTree.Nodes[0];
            cbTree.AllowCollapse = true;
            cbTree.AllowRootNodeCollapse = false;
            // Without a source tree the root is expanded; with one, expansion follows the copied
            // state.
            if (cptTreeView == null) cbTree.Nodes[0].Expand();
        }
    }

    // PopulateTreeView
    //
    // Creates a tree of TreeNode controls from the cpt tree BELOW this cpt
    // and adds it as a child of the specified tree view.
    //
    public static void PopulateTreeView(TreeView treeView, ItemCpt topCpt, Boolean foldersOnly)
    {
        PopulateTreeView(null, treeView, topCpt, foldersOnly);
    }

    public static void PopulateTreeView(ItemCptTreeView cptTreeView, TreeView treeView, 
                                        ItemCpt topCpt, Boolean foldersOnly)
    {
        treeView.ImageList = topCpt.Layer.ImageList;
        TreeNode node = CreateTreeNodes(cptTreeView, topCpt, foldersOnly, true);

        treeView.Nodes.Clear();
        if (node != null)
        {
            treeView.Nodes.Add(node);
            // The root is expanded only when there is no source tree view whose expansion should
            // be mirrored.
            if (cptTreeView == null) node.Expand();
        }
    }
}
#endregion
}
