/*
 * Binds a WinForms TreeView to a component layer and keeps an editable layout of shortcut nodes.
 * Item nodes carry their DBCpt in Tag, and folder categories and separators are told apart only by
 * ImageIndex. Initialize wires the tree's events and attaches the layer, which builds nodes from
 * the stored TreeSpec string; Terminate undoes both, and most other members dereference TreeView,
 * so they are usable only in between. Each structural edit (add, drag-move, delete, rename)
 * changes the node collections and then raises TreeChanged through CheckUpdate, and SavedTree
 * compares the serialized tree with TreeSpec. Subclasses supply storage and component operations
 * through abstract hooks; DBCptViewTreeView adds renaming and stale-row handling against a
 * DBCptLayer, and the file also holds a properties-editor base and a grid column for
 * CheckBoxNumericUpDown cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.Riverview;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.DB;
using Drabetro.TaskMerlin.Utils;
using String = System.String;

namespace Drabetro.TaskMerlin
{
    public abstract class CptViewTreeView : CptControl
    {
        /// <summary>
        /// Passed as an argument to Control.PopulateTreeView by both population paths (AttachLayer
        /// and PopulateTreeView).
        /// </summary>
        private const int IND_UNDEFINED_MODEL = 1;
        /// <summary>
        /// ImageIndex that marks a folder category. Such a node becomes the insertion parent in
        /// AddNode and MoveNode, is renamed rather than edited in EditItem, and needs confirmation
        /// before it is deleted while it has children.
        /// </summary>
        private const int IND_FOLDER_CAT = 2;
        /// <summary>
        /// ImageIndex that marks a separator node; only AddSeparatorNode sets it, and such nodes
        /// have a null Tag.
        /// </summary>
        private const int IND_FOLDER_SEP = 3;

        /// <summary>
        /// True from AttachLayer until DetachLayer clears _Layer.
        /// </summary>
        internal bool HasLayer
        {
            get { return (Layer != null); }
        }

        #region -- Control Properties -----------------------------

        /// <summary>
        /// Assigned only by AttachLayer and reset by DetachLayer; DBCptViewTreeView reads it back
        /// cast to DBCptLayer.
        /// </summary>
        protected CptLayer _Layer;

        /// <summary>
        /// Null before Initialize and after Terminate; while assigned, its Tag points back to this
        /// controller.
        /// </summary>
        public System.Windows.Forms.TreeView TreeView;

        /// <summary>
        /// The stored tree layout.
        /// </summary>
        protected abstract string TreeSpec { get; set; }

        /// <summary>
        /// Read only by DBCptViewTreeView.OnRenameCpt, where false makes a label edit skip the
        /// database write.
        /// </summary>
        public bool CanManageItem = true;

        public CptLayer Layer
        {
            get { return _Layer; }
        }

        /// <summary>
        /// Returns the cpt held by the node.
        /// If there is no node, returns null.
        /// </summary>
        public DBCpt Cpt(TreeNode node)
        {
            // Category and separator nodes have a null Tag, so they yield null here as well. A Tag
            // of any other type would make the cast throw InvalidCastException.
            if (node != null)
                return (DBCpt)node.Tag;
            return null;
        }

        /// <summary>
        /// Dispatched when changes have been made to the tree.
        /// </summary>
        public EventHandler TreeChanged;

        /// <summary>
        /// Raised with a null sender just before OnManageItemView runs.
        /// </summary>
        public CptLayerEventHandler OpenManageView = null;

        /// <summary>
        /// Raised with a null sender after OnManageItemView returns; it is not raised if the hook
        /// throws, since there is no try/finally.
        /// </summary>
        public CptLayerEventHandler CloseManageView = null;

        /// <summary>
        /// Relayed from ManageItemView_ViewSaved with the original sender and arguments.
        /// </summary>
        public CptLayerEventHandler SavedManageView = null;

        #endregion -------------------------------------------

        #region -- Constructors -----------------------------

        public CptViewTreeView() { }
        protected override void Dispose(bool disposing) { base.Dispose(disposing); }

        #endregion -------------------------------------------

        #region -- Initialization ---------------------------

        /// <summary>
        /// The order matters: TreeView must be assigned before LoadEventHandlers and AttachLayer
        /// use it, and the layer's ImageList is set before population so the image indexes on new
        /// nodes resolve. A second call without Terminate throws from AttachLayer, because a layer
        /// is still present.
        /// </summary>
        public virtual void Initialize(
            TreeView treeView,
            CptLayer layer)
        {
            TreeView = treeView;
            TreeView.Tag = this;

            TreeView.HotTracking = false;
            TreeView.ShowRootLines = true;
            TreeView.AllowDrop = true;

            LoadEventHandlers();

            TreeView.ImageList = layer.ImageList;
            AttachLayer(layer);
        }

        /// <summary>
        /// Undoes Initialize in reverse order; the null check makes repeated calls do nothing.
        /// </summary>
        public virtual void Terminate()
        {
            if (TreeView == null)
                return;

            DetachLayer();

            TreeView.ImageList = null;

            UnloadEventHandlers();

            TreeView.Tag = null;
            TreeView = null;
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnloadEventHandlers. Removing with a
        /// fresh delegate works because delegates compare equal by target and method.
        /// </summary>
        private void LoadEventHandlers()
        {
            TreeView.GotFocus += new EventHandler(TreeView_GotFocus);
            TreeView.BeforeSelect += new TreeViewCancelEventHandler(TreeView_BeforeSelect);
            TreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            TreeView.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
            TreeView.DoubleClick += new System.EventHandler(TreeView_DoubleClick);
            TreeView.MouseDown += new MouseEventHandler(TreeView_MouseDown);
            TreeView.MouseUp += new MouseEventHandler(TreeView_MouseUp);
            TreeView.DragDrop += new DragEventHandler(TreeView_DragDrop);
            TreeView.ItemDrag += new ItemDragEventHandler(TreeView_ItemDrag);
            TreeView.DragOver += new DragEventHandler(TreeView_DragOver);
        }

        private void UnloadEventHandlers()
        {
            TreeView.GotFocus -= new EventHandler(TreeView_GotFocus);
            TreeView.BeforeSelect -= new TreeViewCancelEventHandler(TreeView_BeforeSelect);
            TreeView.AfterSelect -= new TreeViewEventHandler(TreeView_AfterSelect);
            TreeView.AfterLabelEdit -= new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
            TreeView.DoubleClick -= new System.EventHandler(TreeView_DoubleClick);
            TreeView.MouseDown -= new MouseEventHandler(TreeView_MouseDown);
            TreeView.MouseUp -= new MouseEventHandler(TreeView_MouseUp);
            TreeView.DragDrop -= new DragEventHandler(TreeView_DragDrop);
            TreeView.ItemDrag -= new ItemDragEventHandler(TreeView_ItemDrag);
            TreeView.DragOver -= new DragEventHandler(TreeView_DragOver);
        }
        #endregion -------------------------------------------

        #region -- Basic Control Methods --------------------------

        /// <summary>
        /// Call to create a new cpt.  Not necessarily 
        /// added to the list.
        /// </summary>
        public void CreateCptItem()
        {
            OnCreateCpt();
        }

        protected abstract void OnCreateCpt();

        public void EditSelectedItem()
        {
            EditItem(TreeView.SelectedNode);
        }

        /// <summary>
        /// Category nodes enter label editing, items go to the subclass's OnEditCpt, and separators
        /// (not categories, null Tag) are ignored.
        /// </summary>
        public void EditItem(TreeNode node)
        {
            if (node == null) return;

            if (node.ImageIndex == IND_FOLDER_CAT)
                RenameSelectedItem();
            else if (node.Tag != null)
                OnEditCpt(Cpt(node));
        }

        public void EditCpt(Cpt cpt)
        {
            OnEditCpt(cpt);
        }

        protected abstract void OnEditCpt(Cpt cpt);

        public void RenameSelectedItem()
        {
            if (TreeView.SelectedNode == null) return;
            RenameNode(TreeView.SelectedNode);
        }

        /// <summary>
        /// Delete the selected item.
        /// </summary>
        public void DeleteSelectedItem()
        {
            DeleteItem(GetSelectedNode());
        }

        public void DeleteSelectedShortcut()
        {
            DeleteShortcut(GetSelectedNode());
        }

        /// <summary>
        /// Rebuilds the tree from the subclass's default layout after a yes/no prompt. TreeSpec
        /// itself is left unchanged, so SavedTree will usually report false until the layout is
        /// stored again.
        /// </summary>
        public void RestoreDefaultShortcuts()
        {
          
            DialogResult dr = MessageBox.Show(
                "Are you sure you want to replace your current shortcuts with the default shortcuts?",
                "Confirm Restore Default Shortcuts",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
                return;

            string treeDefault = GetDefaultShortcuts();
            ReloadNodes(treeDefault);
            CheckUpdate();
        }

        /// <summary>
        /// The base returns an empty layout, which ReloadNodes wraps as "+()".
        /// </summary>
        protected virtual string GetDefaultShortcuts() { return string.Empty; }

        public void ManageItemList()
        {
            OnManageItemList();
        }
 
        public void ManageItemView(DBCptLayer layer)
        {
            ManageItemView(layer, null, 0);
        }

        /// <summary>
        /// The hook runs between the open and close notifications. selectedCpt and selectedCptIndex
        /// are passed through unchanged; the one-argument overload sends null and 0.
        /// </summary>
        public void ManageItemView(DBCptLayer layer, DBCpt selectedCpt, int selectedCptIndex)
        {
            if (OpenManageView != null) OpenManageView(null, new CptLayerEventArgs(layer));
            OnManageItemView(layer, selectedCpt, selectedCptIndex);
            if (CloseManageView != null) CloseManageView(null, new CptLayerEventArgs(layer));
        }

        /// <summary>
        /// Subclasses can attach this to a manage view's save notification, so that listeners on
        /// SavedManageView hear about it.
        /// </summary>
        protected void ManageItemView_ViewSaved(object sender, CptLayerEventArgs e)
        {
            if (SavedManageView != null) SavedManageView(sender, e);
        }

        protected abstract void OnManageItemView(
            DBCptLayer layer,
            DBCpt selectedCpt,
            int selectedCptIndex);

        protected abstract void OnManageItemList();

        #endregion ---------------------------------------------

        #region -- TreeView Interface -----------------------------

        /// <summary>
        /// Find first node that matches the cpt.
        /// </summary>
        public TreeNode FindNode(
            Cpt cpt)
        {
            // Index 0 returns the first node, in depth-first pre-order, whose Tag is this exact
            // cpt reference.
            return FindNode(cpt, 0);
        }

        /// <summary>
        /// Find the node that matches the cpt and it the index.
        /// </summary>
        public TreeNode FindNode(
            Cpt cpt,
            int cptIndex)
        {
            return FindNode(TreeView.Nodes, cpt, cptIndex);
        }

        public void UpdateNodes()
        {
            Manage.UpdateNodes(TreeView);
        }

        /// <summary>
        /// Reload the tree from the stored tree layout.
        /// </summary>
        public void ReloadNodes()
        {
            ReloadNodes(TreeSpec);
        }

        /// <summary>
        /// PopulateTreeView throws away all nodes, so the selected cpt and the expansion state are
        /// captured first and re-applied afterwards. The layout is wrapped in "+(...)" exactly as
        /// in AttachLayer. Expansion tokens are positional, so if the new layout has a different
        /// shape they fall on different nodes. Selection is restored with index 0, which picks the
        /// first copy of a cpt that appears more than once, or clears the selection when the cpt is
        /// no longer present.
        /// </summary>
        private void ReloadNodes(string tree)
        {
            DBCpt selectedCpt = GetSelectedCpt();
            string expandedTree = GetExpandedNodes();
            PopulateTreeView("+(" + tree + ")");
            ExpandNodes(expandedTree);
            SetSelectedCpt(selectedCpt, 0);
        }

        /// <summary>
        /// A null cpt, or one that is not found, makes FindNode return null, and the selection is
        /// then cleared.
        /// </summary>
        public void SetSelectedCpt(Cpt cpt, int cptIndex)
        {
            TreeNode node = FindNode(cpt, cptIndex);

            TreeView.SelectedNode = node;
        }

        /// <summary>
        /// Serializes the current nodes and compares the result with TreeSpec by string equality;
        /// true means the layout matches what is stored.
        /// </summary>
        public bool SavedTree
        {
            get
            {
                string currentTree = GetCurrentTree();
                bool savedTree = (TreeSpec == currentTree);
                return savedTree;
            }
        }

        public string GetCurrentTree()
        {
            string currentTree = Drabetro.TaskMerlin.Cpts.Control.GetTreeFromTreeView(
                TreeView,
                null);
            return currentTree;
        }

        /// <summary>
        /// LabelEdit is switched on for the whole tree just for this edit; TreeView_AfterLabelEdit
        /// switches it off again.
        /// </summary>
        public void RenameNode(TreeNode node)
        {
            if (node == null)
                return;

            TreeView.LabelEdit = true;
            node.BeginEdit();
        }

        /// <summary>
        /// Add node after currently selected node.
        /// </summary>
        public void AddNode(TreeNode node)
        {
            TreeNode selectedNode = GetSelectedNode();
            if (selectedNode != null
              && selectedNode.ImageIndex == IND_FOLDER_CAT)
            {
                selectedNode.Nodes.Insert(0, node);
            }
            else if (selectedNode != null)
            {
                if (selectedNode.Parent == null)
                    TreeView.Nodes.Insert(selectedNode.Index + 1, node);
                else
                    selectedNode.Parent.Nodes.Insert(selectedNode.Index + 1, node);
            }
            else
            {
                TreeView.Nodes.Add(node);
            }
            TreeView.SelectedNode = node;

            CheckUpdate();
        }

        /// <summary>
        /// The same image is used for the normal and the selected state, so the icon does not
        /// change when the node is selected.
        /// </summary>
        public void AddItemNode(
            DBCpt cpt)
        {
            TreeNode node = new TreeNode(cpt.Name);
            node.Tag = cpt;
            node.ImageIndex = cpt.ImageIndex;
            node.SelectedImageIndex = cpt.ImageIndex;

            AddNode(node);
        }

        /// <summary>
        /// A category has a null Tag, so Cpt() returns null for it. Label editing starts right
        /// away, and TreeView_AfterLabelEdit validates the typed name with
        /// Manage.ValidCategoryName. If a category is selected, the new one is nested inside it.
        /// </summary>
        public void AddCategoryNode()
        {
            TreeNode node = new TreeNode(
                "New Folder Category");
            node.Tag = null;
            node.ImageIndex = IND_FOLDER_CAT;
            node.SelectedImageIndex = IND_FOLDER_CAT;

            AddNode(node);

            RenameNode(node);
        }

        /// <summary>
        /// Separators carry no cpt and are neither renamed nor edited by EditItem.
        /// </summary>
        public void AddSeparatorNode()
        {
            TreeNode node = new TreeNode(
                "____________");
            node.Tag = null;
            node.ImageIndex = IND_FOLDER_SEP;
            node.SelectedImageIndex = IND_FOLDER_SEP;

            AddNode(node);
        }

        #endregion -------------------------------------------

        #region -- Cpt Operations --------------------------------

        /// <summary>
        /// Removes the node only from the layout; no cpt is deleted. Confirmation is asked only for
        /// a category that still has children. Afterwards the selection moves to the next sibling,
        /// or to the previous one if there is none, or is cleared for an only child.
        /// </summary>
        private void DeleteShortcut(TreeNode node)
        {
            if (node == null) return;

            if (node.ImageIndex == IND_FOLDER_CAT
              && node.Nodes.Count > 0)
            {
                DialogResult dr = MessageBox.Show(
                    "Are you sure you want to delete \"" + node.Text + "\"\n" +
                    "and the item shortcuts contained within it?",
                    "Confirm delete",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (dr != DialogResult.Yes)
                    return;
            }

            TreeNode newSelectedNode = node;
            if (newSelectedNode != null)
            {
                if (newSelectedNode.NextNode != null)
                    newSelectedNode = newSelectedNode.NextNode;
                else
                    newSelectedNode =
                        newSelectedNode.PrevNode;
            }

            node.Remove();

            TreeView.SelectedNode = newSelectedNode;
            CheckUpdate();
        }

        /// <summary>
        /// There are two paths. If the selected node holds a cpt, the subclass deletes it with a
        /// prompt and the tree is rebuilt from TreeSpec. Otherwise the node is a category or
        /// separator: every cpt in its subtree is collected, the node is removed, TreeChanged is
        /// raised, and each collected cpt is deleted without a prompt, after which TreeChanged is
        /// raised again. The sibling selection is applied only when there was nothing to delete.
        /// </summary>
        private void DeleteItem(TreeNode node)
        {
            if (node == null) return;

            DBCpt cpt = GetSelectedCpt();
            if (cpt != null)
            {
                OnDeleteCpt(cpt, true);
                ReloadNodes();
                return;
            }

            if (node.ImageIndex == IND_FOLDER_CAT
              && node.Nodes.Count > 0)
            {
                string caption = "Are you sure you want to permanently delete \"" + node.Text + "\"\n" +
                    "and the items contained within it?";

                DialogResult result = MessageBoxImg.Show(caption, "Confirm Filter Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question);

                if (result != DialogResult.Yes)
                    return;
            }

            TreeNode newSelectedNode = node;
            if (newSelectedNode != null)
            {
                if (newSelectedNode.NextNode != null)
                    newSelectedNode = newSelectedNode.NextNode;
                else
                    newSelectedNode =
                        newSelectedNode.PrevNode;
            }

            CptList dCpts = new CptList();
            GetDeletedCpts(dCpts, node);
            // GetDeletedCpts collects in pre-order, so reversing the list deletes later and deeper
            // cpts first. For example, category C holding A and then folder F holding B collects
            // [A, B], which is deleted as B then A.
            dCpts.Reverse();

            node.Remove();
            CheckUpdate();

            if (dCpts.Count > 0)
                foreach (DBCpt deletedCpt in dCpts)
                    OnDeleteCpt(deletedCpt, false);
            else
                TreeView.SelectedNode = newSelectedNode;

            CheckUpdate();
        }

        /// <summary>
        /// Pre-order walk that adds the starting node's own cpt first, when it has one, and then
        /// recurses into each child.
        /// </summary>
        void GetDeletedCpts(CptList dCpts, TreeNode parent)
        {
            DBCpt cpt = Cpt(parent);
            if (cpt != null)
                dCpts.Add(cpt);

            foreach (TreeNode node in parent.Nodes)
                GetDeletedCpts(dCpts, node);
        }

        protected abstract void OnRenameCpt(Cpt cpt, string label);

        protected abstract void OnDeleteCpt(Cpt cpt, bool prompt);

        #endregion -------------------------------------------

        #region -- SelectedNode and Cpt support -------------------

        public TreeNode GetSelectedNode()
        {
            return TreeView.SelectedNode;
        }

        /// <summary>
        /// Returns null when nothing is selected or when the selected node is a category or
        /// separator.
        /// </summary>
        public DBCpt GetSelectedCpt()
        {
            TreeNode node = TreeView.SelectedNode;
            if (node == null) return null;
            if (node.Tag == null) return null;
            DBCpt cpt = (DBCpt)node.Tag;

            return cpt;
        }

        /// <summary>
        /// cptIndex is the occurrence number of node's cpt from GetCptIndex, or -1 when node is
        /// null or not found; FindNode(cpt, cptIndex) maps the pair back to the node.
        /// </summary>
        public void GetCptAndIndex(
            TreeNode node,
            out DBCpt cpt,
            out int cptIndex)
        {
            cpt = Cpt(node);
            cptIndex = GetCptIndex(node);
        }

        public void GetSelectedCptAndIndex(
            out DBCpt cpt,
            out int cptIndex)
        {
            GetCptAndIndex(TreeView.SelectedNode, out cpt, out cptIndex);
        }

        /// <summary>
        /// Get a string token list of the currently expanded nodes.
        /// </summary>
        public string GetExpandedNodes()
        {
            return GetExpandedNodes(TreeView.Nodes);
        }

        /// <summary>
        /// Walks in pre-order and emits "1" or "0" for each node that has children,
        /// comma-separated; leaves produce nothing. For example, expanded root A holding collapsed
        /// B (which has children), followed by leaf root C, yields "1,0".
        /// </summary>
        private string GetExpandedNodes(TreeNodeCollection nodes)
        {
            string treeString = String.Empty;
            string token;

            string nodeString;


            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    token = node.IsExpanded ? "1" : "0";
                    if (treeString.Length > 0)
                        treeString += "," + token;
                    else
                        treeString = token;

                    nodeString = GetExpandedNodes(node.Nodes);

                    if (nodeString.Length > 0)
                        treeString += "," + nodeString;
                }
            }
            return treeString;
        }

        public void ExpandNodes(string tree)
        {
            ExpandNodes(TreeView.Nodes, ref tree);
        }
        /// <summary>
        /// Consumes tokens in the same traversal order that produced them. The string is passed by
        /// ref so nested calls share one read position. "1" expands a node; "0" leaves it as it is
        /// and does not collapse it.
        /// </summary>
        private void ExpandNodes(TreeNodeCollection nodes, ref string tree)
        {
            if (tree.Length == 0)
                return;

            string token;
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    token = TreeParser.GetToken(tree);
                    if (token == "1")
                        node.Expand();
                    tree = TreeParser.StripToken(tree);

                    ExpandNodes(node.Nodes, ref tree);
                }
            }
        }

        /// <summary>
        /// Counts the nodes that come before the target in depth-first pre-order and have the same
        /// Tag reference, which gives the target's occurrence number. For example, with cpt X at
        /// root 0 and again inside the folder at root 1, the second copy gets 1. The Tag comparison
        /// is by reference, so for categories and separators every node with a null Tag is counted.
        /// </summary>
        protected int GetCptIndex(TreeNode node)
        {
            int cptIndex = 0;
            int newCptIndex = GetCptIndex(TreeView.Nodes, node, ref cptIndex);
            return newCptIndex;
        }

        private int GetCptIndex(TreeNodeCollection nodes, TreeNode node, ref int cptIndex)
        {
            if (node == null) return -1;

            int foundCptIndex;
            foreach (TreeNode currentNode in nodes)
            {
                if (currentNode == node)
                    return cptIndex;
                else if (currentNode.Tag == node.Tag)
                    cptIndex += 1;
                foundCptIndex = GetCptIndex(currentNode.Nodes, node, ref cptIndex);
                if (foundCptIndex != -1)
                    return foundCptIndex;
            }
            return -1;
        }

        private TreeNode FindNode(
            TreeNodeCollection parentNodes,
            Cpt cpt,
            int cptIndex)
        {
            int offsetIndex = 0;
            return FindNode(parentNodes, cpt, cptIndex, ref offsetIndex);
        }

        /// <summary>
        /// offsetIndex is shared by ref across the recursion and counts matches already passed. The
        /// node returned is the first match where cptIndex &lt;= offsetIndex. For cptIndex 1, the
        /// first match fails at offset 0 and raises the offset to 1, and the second match is
        /// returned. A negative index gives the first match, and one beyond the number of matches
        /// gives null.
        /// </summary>
        private TreeNode FindNode(
            TreeNodeCollection parentNodes,
            Cpt cpt,
            int cptIndex,
            ref int offsetIndex)
        {
            if (cpt == null) return null;

            TreeNode foundNode;
            foreach (TreeNode currentNode in parentNodes)
            {
                if (currentNode.Tag == cpt)
                {
                    if (cptIndex <= offsetIndex)
                        return currentNode;
                    offsetIndex += 1;
                }

                foundNode =
                    FindNode(currentNode.Nodes, cpt, cptIndex, ref offsetIndex);
                if (foundNode != null)
                    return foundNode;
            }
            return null;
        }

        #endregion -------------------------------------------

        #region -- Layer Support ---------------------------------

        /// <summary>
        /// Nodes are built inside BeginUpdate/EndUpdate, and EndUpdate sits in finally so that a
        /// failure while populating does not leave painting suspended. The first root node is
        /// selected, and the layer's unloading and row-modified events are subscribed. _Layer is
        /// assigned before population because PopulateTreeView reads Layer.
        /// </summary>
        private void AttachLayer(CptLayer layer)
        {
            if (Layer != null)
                throw new Exception("Layer already present");

            _Layer = layer;

            try
            {
                TreeView.BeginUpdate();

                string Tree = "+(" + TreeSpec + ")";
                Drabetro.TaskMerlin.Cpts.Control.PopulateTreeView(
                    Layer,
                    TreeView,
                    Tree,
                    IND_UNDEFINED_MODEL,
                    new CptBoolMethod(IncludeCpt));

                if (TreeView.Nodes.Count > 0)
                    TreeView.SelectedNode = TreeView.Nodes[0];

                Layer.CptUnloading += new CptEventHandler(Layer_CptUnloading);
                Layer.CptRowModified += new CptEventHandler(Layer_CptRowModified);

                TreeView.Focus();
            }
            finally
            {
                TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Filter handed to PopulateTreeView; the base accepts every cpt, and overrides can hide
        /// some.
        /// </summary>
        protected virtual bool IncludeCpt(Cpt cpt)
        {
            return true;
        }

        /// <summary>
        /// Unsubscribes before clearing the nodes. _Layer is reset in finally, so the layer counts
        /// as detached even if clearing throws.
        /// </summary>
        private void DetachLayer()
        {
            if (Layer == null) return;

            try
            {
                Layer.CptUnloading -= new CptEventHandler(Layer_CptUnloading);
                Layer.CptRowModified -= new CptEventHandler(Layer_CptRowModified);

                TreeView.BeginUpdate();

                TreeView.Nodes.Clear();
            }
            finally
            {
                TreeView.EndUpdate();

                _Layer = null;
            }
        }

        /// <summary>
        /// Same population as in AttachLayer, without subscribing to layer events. It selects the
        /// first root node, and ReloadNodes then replaces that selection.
        /// </summary>
        protected void PopulateTreeView(string Tree)
        {
            try
            {
                TreeView.BeginUpdate();

                Drabetro.TaskMerlin.Cpts.Control.PopulateTreeView(
                    Layer,
                    TreeView,
                    Tree,
                    IND_UNDEFINED_MODEL,
                    new CptBoolMethod(IncludeCpt));

                if (TreeView.Nodes.Count > 0)
                    TreeView.SelectedNode = TreeView.Nodes[0];

                TreeView.Focus();
            }
            finally
            {
                TreeView.EndUpdate();
            }
        }

        private void Layer_CptUnloading(object sender, CptEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the label and icon in step with row changes. Both helpers look up with
        /// FindNode(cpt), so only the first node holding the cpt is updated.
        /// </summary>
        private void Layer_CptRowModified(object sender, CptEventArgs e)
        {
            RefreshNodeName(e.Cpt);
            RefreshNodeImageIndex(e.Cpt);
        }

        protected void RefreshNodeName(Cpt cpt)
        {
            TreeNode node = FindNode(cpt);
            if (node != null)
                node.Text = cpt.Name;
        }

        protected void RefreshNodeImageIndex(Cpt cpt)
        {
            TreeNode node = FindNode(cpt);
            if (node != null)
            {
                node.ImageIndex = cpt.ImageIndex;
                node.SelectedImageIndex = cpt.ImageIndex;
            }
        }

        #endregion -------------------------------------------
        #region -- Drag and Drop Support --------------------------

        private TreeNode dragNode = null;
        /// <summary>
        /// Updated on each mouse press: where the last left-button press landed, or None after a
        /// release or for other buttons. The double-click handler reads it.
        /// </summary>
        private TreeViewHitTestLocations lastHitTestLocation =
            TreeViewHitTestLocations.None;

        /// <summary>
        /// Walks up node's Parent chain and returns true if parent is node itself or one of its
        /// ancestors. For a null node and a non-null parent the walk ends false, so a drop on empty
        /// space is allowed.
        /// </summary>
        private bool Parentless(TreeNode node, TreeNode parent)
        {
            if (node == parent)
                return true;

            if (node == null)
                return false;

            return Parentless(node.Parent, parent);
        }

        /// <summary>
        /// Determines whether the first node is visually higher in the tree than the second.
        /// </summary>
        private bool AboveInTree(TreeNode above, TreeNode under)
        {
            int aboveTree = 0;

            FindVisIndex(null, above, ref aboveTree);

            int underTree = 0;

            FindVisIndex(null, under, ref underTree);

            return aboveTree < underTree;
        }

        /// <summary>
        /// Starts from the root collection when parent is null. Every node whose subtree is fully
        /// searched without finding the target increments visNodes, so the count is the number of
        /// nodes earlier in depth-first order that are not ancestors of the target.
        /// </summary>
        private bool FindVisIndex(TreeNode parent, TreeNode node, ref int visNodes)
        {
            if (node == parent)
                return true;

            TreeNodeCollection nodes = parent == null ? TreeView.Nodes : parent.Nodes;
            foreach (TreeNode nextparent in nodes)
            {
                if (FindVisIndex(nextparent, node, ref visNodes))
                    return true;
            }
            visNodes++;
            return false;
        }

        /// <summary>
        /// Refuses a null source, a drop onto itself, or a drop onto one of its own descendants,
        /// and returns false in those cases. The clone is inserted before the source is removed, so
        /// sibling indexes still include the source. For example, moving sibling 1 onto sibling 3
        /// inserts at index 4 and lands after the target once the source is gone, while moving 3
        /// onto 1 inserts at 1 and lands before it. Any exception is shown to the user and the
        /// method returns false.
        /// </summary>
        private bool MoveNode(TreeNode sourceNode, TreeNode targetNode)
        {
            bool retVal = false;
            try
            {
                if (sourceNode == null) return retVal;
                if (targetNode != null && targetNode.Equals(sourceNode)) return retVal;
                if (Parentless(targetNode, sourceNode)) return retVal;

                // determine if the source is higher in visual tree - adjust targetindex
                int adjTargetIndex = AboveInTree(sourceNode, targetNode) ? 1 : 0;

                // clone the node
                TreeNode newNode = (TreeNode)sourceNode.Clone();

                // insert new node at target
                if (targetNode == null)
                {
                    TreeView.Nodes.Add(newNode);
                }
                else if (targetNode.ImageIndex == IND_FOLDER_CAT)
                {
                    targetNode.Nodes.Insert(0, newNode);
                    targetNode.Expand();
                }
                else if (targetNode.Parent == null)
                {
                    TreeView.Nodes.Insert(targetNode.Index + adjTargetIndex, newNode);
                }
                else
                {
                    targetNode.Parent.Nodes.Insert(targetNode.Index + adjTargetIndex, newNode);
                }

                // remove the source
                sourceNode.Remove();

                TreeView.SelectedNode = newNode;

                CheckUpdate();

                retVal = true;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Cannot move node", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return retVal;
        }

        /// <summary>
        /// The target is the node under the pointer, or null over empty space, in which case
        /// MoveNode appends the node at the root.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            // The Data property is a collection containing all of the data being 
            // dragged. If the data being dragged is compatible for the drop target.
            // In this example, the drop target is a TreeView control, 
            // so it is only possible to drag a tree node.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // Get x,y of the treeview where the mouse is
                Point targetPoint = TreeView.PointToClient(new Point(e.X, e.Y));

                TreeNode sourceNode =
                    (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                TreeNode targetNode = TreeView.GetNodeAt(targetPoint);

                // this is for cross treeview support
                // we are really only interested in moves within an individual treeview
                if (sourceNode.TreeView != TreeView)
                    return;

                MoveNode(sourceNode, targetNode);
            }
        }

        /// <summary>
        /// Starts a Move drag with the dragged item as its data; DragOver and DragDrop read that
        /// data back as a TreeNode.
        /// </summary>
        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // get which node we are dragging so we can keep track of its previous location
            this.dragNode = TreeView.SelectedNode;
            // initiate the drag and drop with the event args 
            TreeView.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Raises TreeChanged with this control as the sender. It is called after each structural
        /// change and can also be called from outside.
        /// </summary>
        public void CheckUpdate()
        {
            if (TreeChanged != null)
                TreeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// e.Label is null when an edit ends without a change. An invalid category name cancels the
        /// edit, which keeps the old text. Every other node, separators included, goes to
        /// OnRenameCpt, which for a separator receives a null cpt. LabelEdit is switched off and
        /// TreeChanged is raised even when the edit is cancelled.
        /// </summary>
        private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node.ImageIndex == IND_FOLDER_CAT)
            {
                if (e.Label != null
                  && !Manage.ValidCategoryName(e.Label))
                    e.CancelEdit = true;
            }
            else
            {
                OnRenameCpt(Cpt(e.Node), e.Label);
            }

            TreeView.LabelEdit = false;
            CheckUpdate();
        }
   
        /// <summary>
        /// Acts only when the last left press landed on a label and a non-category node is
        /// selected; categories are left to the TreeView's own double-click behaviour.
        /// </summary>
        private void TreeView_DoubleClick(object sender, System.EventArgs e)
        {
            if (lastHitTestLocation != TreeViewHitTestLocations.Label)
                return;
            if (TreeView.SelectedNode == null)
                return;
            if (TreeView.SelectedNode.ImageIndex == IND_FOLDER_CAT)
                return;
            EditItem(TreeView.SelectedNode);
        }

        /// <summary>
        /// Only left-button presses record a location; any other button leaves it at None.
        /// </summary>
        private void TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            lastHitTestLocation = TreeViewHitTestLocations.None;
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo hti = TreeView.HitTest(e.X, e.Y);
                lastHitTestLocation = hti.Location;
            }
        }

        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                lastHitTestLocation = TreeViewHitTestLocations.None;
        }

        #endregion -------------------------------------------
        #region -- User event methods -----------------------------

        public event CptTreeViewBeforeSelectEventHandler CptBeforeSelect;
        public event CptTreeViewAfterSelectEventHandler CptAfterSelect;

        /// <summary>
        /// cpt is null for categories and separators; handlers can set e.Cancel to block the
        /// selection.
        /// </summary>
        private void TreeView_BeforeSelect(
          object sender,
          TreeViewCancelEventArgs e)
        {
            Cpt cpt = Cpt(e.Node);

            if (CptBeforeSelect != null)
                CptBeforeSelect(this, cpt, e);
        }

        private void TreeView_AfterSelect(
          object sender,
          TreeViewEventArgs e)
        {
            Cpt cpt = Cpt(e.Node);

            if (CptAfterSelect != null)
                CptAfterSelect(this, cpt, e);
        }

        /// <summary>
        /// Uses the current cursor position rather than a position carried by an event.
        /// </summary>
        private TreeNode FindMouseOverNode(TreeView tv)
        {
            System.Drawing.Point pt = tv.PointToClient(Cursor.Position);
            TreeNode node = tv.GetNodeAt(pt);
            return node;
        }

        /// <summary>
        /// Raises CptAfterSelect with TreeViewAction.Unknown when focus arrives while the pointer
        /// is on the selected node, a case where the selection does not change and the TreeView
        /// raises no AfterSelect. If nothing is selected and the pointer is over no node, both
        /// values are null and the event still fires with a null node.
        /// </summary>
        private void TreeView_GotFocus(object sender, EventArgs e)
        {
            TreeNode selected = TreeView.SelectedNode;
            TreeNode mouseOverNode = FindMouseOverNode(TreeView);
            if (selected != mouseOverNode)
                return;

            Cpt selectedCpt = GetSelectedCpt();

            if (CptAfterSelect != null)
            {
                TreeViewEventArgs evt =
                    new TreeViewEventArgs(TreeView.SelectedNode, TreeViewAction.Unknown);
                CptAfterSelect(this, selectedCpt, evt);
            }
        }

        /// <summary>
        /// Tick count of the last automatic scroll; it limits the second-row scrolling in
        /// TreeView_DragOver to once every 250 ms.
        /// </summary>
        private long lastTime = 0;

        /// <summary>
        /// Accepts only TreeNode data from this same tree. It selects the node under the pointer as
        /// drop feedback, so the selection follows the pointer during a drag, and reports a Move
        /// effect. The rest scrolls the view when the pointer nears the top or bottom edge; the
        /// local targetNode changes only what EnsureVisible scrolls to, not the selection.
        /// </summary>
        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            // did we actually select anything to move (see treeview_itemdrag)
            if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                return;

            TreeNode sourceNode =
                (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            // ignore nodes dragged from a different treeview
            if (sourceNode.TreeView != TreeView)
                return;

            // Get x,y of the treeview where the mouse is
            Point targetPoint = TreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = TreeView.GetNodeAt(targetPoint);

            // select the node over which the drop will occur
            TreeView.SelectedNode = targetNode;
            e.Effect = DragDropEffects.Move;

            // we don't have anything selected so nothing to do
            if (targetNode == null)
                return;

            // scrolling function
            TimeSpan since = new TimeSpan(DateTime.Now.Ticks - lastTime);
            // The top row, for example Y 0–15 with 16 px rows, scrolls one node up on every
            // DragOver with no throttle and restarts the 250 ms window.
            if (targetPoint.Y < TreeView.ItemHeight)
            {
                // if at very top then don't drop here but on parent instead
                if (targetNode.PrevVisibleNode != null)
                    targetNode = targetNode.PrevVisibleNode;
                targetNode.EnsureVisible();
                lastTime = DateTime.Now.Ticks;
            }
            else
            {
                // The second row from the top, for example Y 16–31, steps up two visible nodes, at
                // most once every 250 ms since the last scroll in either direction.
                if (targetPoint.Y < (TreeView.ItemHeight * 2) && since.TotalMilliseconds > 250)
                {
                    targetNode = targetNode.PrevVisibleNode;
                    if (targetNode.PrevVisibleNode != null)
                        targetNode = targetNode.PrevVisibleNode;
                    targetNode.EnsureVisible();
                    lastTime = DateTime.Now.Ticks;
                }
            }
            // Pointer within the bottom row: step the target down one visible node and scroll it
            // into view; this check is independent of the upward branch above, so both can run for
            // the same event.
            if (targetPoint.Y > (TreeView.ClientSize.Height - TreeView.ItemHeight))
            {
                if (targetNode.NextVisibleNode != null)
                    targetNode = targetNode.NextVisibleNode;
                targetNode.EnsureVisible();
                lastTime = DateTime.Now.Ticks;
            }
            else
            {
                // Second row from the bottom scrolls down two nodes, but at most once every 250 ms.
                if (targetPoint.Y > (TreeView.ClientSize.Height - TreeView.ItemHeight * 2) && since.TotalMilliseconds > 250)
                {
                    if (targetNode.NextVisibleNode != null)
                        targetNode = targetNode.NextVisibleNode;
                    if (targetNode.NextVisibleNode != null)
                        targetNode = targetNode.NextVisibleNode;
                    targetNode.EnsureVisible();
                    lastTime = DateTime.Now.Ticks;
                }
            }
        }

        #endregion -------------------------------------------
    }

    /// <summary>
    /// Narrows the base to DBCptLayer by hiding Layer and Cpt with new members; the Layer cast
    /// throws if the attached layer is not a DBCptLayer.
    /// </summary>
    public abstract class DBCptViewTreeView : CptViewTreeView
    {
        /// <summary>
        /// Reached through the attached layer, so it is available only while a layer is attached.
        /// </summary>
        protected DBCptLayers DBLayers { get { return Layer.DBLayers; } }

        public DBCptLayer Layer { get { return (DBCptLayer)_Layer; } }

        /// <summary>
        /// Returns the cpt held by the node.
        /// If there is no node, returns null.
        /// </summary>
        public new DBCpt Cpt(TreeNode node)
        {
            return base.Cpt(node);
        }

        public DBCptViewTreeView()
        { }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns without change for a cancelled edit (null label), a null cpt (such as a
        /// separator), or when CanManageItem is false. Otherwise it writes the name into the row
        /// and submits it with ModifyComponentRow. On DBCptRowException it shows the row's error
        /// and calls MakeOK and ResetOperation on that row.
        /// </summary>
        protected override void OnRenameCpt(Cpt cpt, string label)
        {
            if (label == null)
                return;

            DBCpt dbCpt = (DBCpt)cpt;
            if (dbCpt == null) return;

            if (!CanManageItem) return;

            dbCpt.DBRow.Name = label;
            try
            {
                Layer.ModifyComponentRow(dbCpt);
            }
            catch (DBCptRowException x)
            {
                x.Cpt.DBRow.ShowError();
                x.Cpt.DBRow.MakeOK();
                x.Cpt.DBRow.ResetOperation();
            }
        }

        /// <summary>
        /// Function to check if cpt is stale.
        /// Returns the cpt if not stale, null if stale and cpt was deleted, a new cpt if re-loaded.
        /// </summary>
        public DBCpt RefreshCpt(DBCpt cpt)
        {
            if (cpt == null) return null;

            int id;
            try
            {
                cpt.Layer.TestComponentRow(cpt);
                return cpt;
            }
            catch (DBCptRowException)
            {
                if (cpt.DBRow.State == DBRowState.Stale)
                {
                    cpt.Layer.RefreshCptStaleRow(cpt);
                    return cpt;
                }
                else if (cpt.DBRow.State == DBRowState.Deleted)
                {
                    cpt.DBRow.ShowError();
                    id = cpt.ID;
                    DBLayers.Reload(null);
                    cpt = Layer.FindCptByID(id);
                    CheckUpdate();
                    return cpt;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Holds the layer and the PropertiesEditor that subclasses work with. The constructor is
    /// internal, so only this assembly can create instances. Dispose drops both references when
    /// called with disposing true. Initialize and Terminate are empty hooks for subclasses to
    /// override.
    /// </summary>
    public abstract class CptPropertiesEditor : CptControl
    {
        protected CptLayer _Layer;
        internal PropertiesEditor Editor;

        internal CptLayer Layer { get { return _Layer; } }

        internal CptPropertiesEditor(CptLayer layer, PropertiesEditor editor)
        {
            _Layer = layer;
            Editor = editor;
        }

        /// <summary>
        /// Initialize even handlers and do additional initialization.
        /// </summary>
        public virtual void Initialize()
        { }

        /// <summary>
        /// Cleanup and terminate additional initialization.
        /// </summary>
        public virtual void Terminate()
        { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Layer = null;
                Editor = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Grid column hosting CheckBoxNumericUpDown cells.
    /// </summary>
    internal class CheckBoxNumericUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// The template cell is built from the same view and field cpt the column receives.
        /// </summary>
        internal CheckBoxNumericUpDownColumn(
            ItemCptContext view,
            ItemFieldCpt fieldCpt)
            : base(new CheckBoxNumericUpDownCell(view, fieldCpt))
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate; // Remember to return the base class's cell template, not this one.
            }

            // Accepts null, or a cell whose runtime type is CheckBoxNumericUpDownCell or a type it
            // derives from; any other cell throws InvalidCastException.
            set
            {
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CheckBoxNumericUpDownCell)))
                    throw new InvalidCastException("Must be a CheckBoxNumericUpDown");

                base.CellTemplate = value;
            }
        }
    }
}
