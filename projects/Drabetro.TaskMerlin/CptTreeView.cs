/*
 * Binds the Cpt items of a CptLayer to the nodes of a WinForms TreeView and keeps the two in step.
 * Initialize subscribes to tree view events and attaches the layer. Attaching walks down from the
 * layer's root and creates a node for each visible, unbound Cpt, linking the node and the Cpt
 * through each other's Tag; Terminate undoes this in reverse order. While a layer is attached, its
 * load, unload, row-change and move events add, remove or re-insert nodes to match. Selection,
 * double-click and focus events from the tree view are passed on as Cpt-typed events, and
 * SetSelectedCpt can change the selection with those events muted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin.API;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Item specific to a CptTreeView instance that need before selection action
    /// </summary>
    public delegate void CptTreeViewBeforeSelectEventHandler(object sender, Cpt cpt,
        TreeViewCancelEventArgs e);

    /// <summary>
    /// Item specific to a CptTreeView instance that need after selection action
    /// </summary>
    public delegate void CptTreeViewAfterSelectEventHandler(object sender,
        Cpt cpt, TreeViewEventArgs e);

    /// <summary>
    /// Base class for a component that implements a tree viewer using a treeview as its user interface.
    /// It provides additional functionality to facilitate:
    /// (1) Attachment of a layer. Upon the event of layer attachment (and re-attachment), existing Cpts are bound to TreeNodes.
    /// (2) Dynamic update of TreeNodes as a result of changes to the attached layer such as new Cpts, deleted Cpts, etc.
    /// (3) Provision of methods to control the treeview's functions, such as keep track of selected Cpts,
    ///     expand or collapse nodes in the tree, find enclosing Cpt from clicked location, etc.
    ///     
    /// The following events pertain only when the attached layer is modifiable.
    /// (1) CptDoubleClick aka custom double clicking
    /// </summary>
    public abstract class CptTreeView : CptControl
    {
        #region Members



        /// <summary>
        /// The wrapped control; its Tag points back to this instance. The field is set to null in
        /// Dispose, so members that touch it must not be called after disposal.
        /// </summary>
        public System.Windows.Forms.TreeView TreeView;

        /// <summary>
        /// The attached layer, or null when none is attached; AttachLayer refuses to run while it
        /// is set, and DetachLayer clears it.
        /// </summary>
        protected CptLayer _Layer;




        /// <summary>
        /// While true, the BeforeSelect and AfterSelect relays return without raising
        /// CptBeforeSelect or CptAfterSelect. Only SetSelectedCpt sets it, and it resets it to
        /// false in a finally block.
        /// </summary>
        private bool suppress_SelectionEvents;



        /// <summary>
        /// Backing delegates for the custom events below; each is null until a handler is added,
        /// which is why every raise site checks for null first.
        /// </summary>
        private CptTreeViewBeforeSelectEventHandler CptTreeViewBeforeSelectEvent;
        private CptTreeViewAfterSelectEventHandler CptTreeViewAfterSelectEvent;
        private CptControlEventHandler CPTDoubleClickEvent;
        private CptEventHandler InvisibleCptAfterSelectEvent;

        /// <summary>
        /// DateTime ticks (100 ns units) of the last auto-scroll during a drag; TreeView_DragOver
        /// uses it to throttle scrolling in the outer edge bands.
        /// </summary>
        private long LastDragTicks;



        #endregion

        #region Inherited initialization methods

        /// <summary>
        /// Also turns off hot tracking so that nodes are not highlighted as the mouse passes over
        /// them.
        /// </summary>
        internal CptTreeView(TreeView treeView)
        {
            this.TreeView = treeView;
            this.TreeView.Tag = this;
            this.TreeView.HotTracking = false;
        }

        /// <summary>
        /// Perform control initialization.
        /// </summary>
        public virtual void Initialize(CptLayer layer)
        {
            // The handlers must be wired before AttachLayer so that events raised while nodes are
            // built are relayed; Terminate removes the same five handlers.
            this.TreeView.BeforeSelect += new TreeViewCancelEventHandler(TreeView_BeforeSelect);
            this.TreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            this.TreeView.DoubleClick += new EventHandler(TreeView_DoubleClick);
            this.TreeView.GotFocus += new EventHandler(TreeView_GotFocus);
            this.TreeView.DragOver += new DragEventHandler(TreeView_DragOver);

            AttachLayer(layer);

            // Node ImageIndex values set in AttachNode are indexes into this list, so it comes
            // from the same layer that supplies the Cpts.
            this.TreeView.ImageList = layer.ImageList;
        }

        public virtual void Terminate()
        {
            // Runs in the reverse order of Initialize: the image list is released, then the nodes
            // and layer subscriptions, then the tree view handlers.
            this.TreeView.ImageList = null;

            DetachLayer();

            this.TreeView.BeforeSelect -= new TreeViewCancelEventHandler(TreeView_BeforeSelect);
            this.TreeView.AfterSelect -= new TreeViewEventHandler(TreeView_AfterSelect);
            this.TreeView.DoubleClick -= new EventHandler(TreeView_DoubleClick);
            this.TreeView.GotFocus -= new EventHandler(TreeView_GotFocus);
            this.TreeView.DragOver -= new DragEventHandler(TreeView_DragOver);
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the Tag breaks the link from the tree view back to this object, so that the
            // control no longer holds a reference to it.
            if (disposing)
            {
                this.TreeView.Tag = null;
                this.TreeView = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        public CptLayer Layer
        {
            get { return _Layer; }
        }

        #endregion

        #region Public Event Additions

        /// <summary>
        /// Get the Cpt value from a TreeNode object.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public Cpt Cpt(TreeNode node)
        {
            // A null node, such as one returned by GetNodeAt over empty space, yields a null Cpt
            // rather than an exception.
            if (node == null)
                return null;

            // The cast relies on AttachNode having stored the Cpt in the node's Tag.
            return (Cpt)node.Tag;
        }

        /// <summary>
        /// Get the TreeNode object from a Cpt value.
        /// </summary>
        /// <param name="cpt"></param>
        /// <returns></returns>
        public TreeNode TreeNode(Cpt cpt)
        {
            if (cpt == null)
                return null;

            // Returns null for a Cpt that is hidden or not yet bound, because DetachSingleCpt and
            // unbound Cpts leave Tag null.
            return (TreeNode)cpt.Tag;
        }

        public event CptTreeViewBeforeSelectEventHandler CptBeforeSelect
        {
            add { CptTreeViewBeforeSelectEvent += value; }
            remove { CptTreeViewBeforeSelectEvent -= value; }
        }

        public event CptTreeViewAfterSelectEventHandler CptAfterSelect
        {
            add { CptTreeViewAfterSelectEvent += value; }
            remove { CptTreeViewAfterSelectEvent -= value; }
        }

        public event CptControlEventHandler CptDoubleClick
        {
            add { CPTDoubleClickEvent += value; }
            remove { CPTDoubleClickEvent -= value; }
        }



        public event CptEventHandler InvisibleCptAfterSelect
        {
            add { InvisibleCptAfterSelectEvent += value; }
            remove { InvisibleCptAfterSelectEvent -= value; }
        }


        #endregion

        #region Public Specific Methods

        /// <summary>
        /// Returns null both when the layer has no Cpt with this ID and when the Cpt exists but has
        /// no node.
        /// </summary>
        public TreeNode FindNodeByID(int ID)
        {
            Cpt cpt = this.Layer.FindCptByID(ID);

            if (cpt != null)
            {
                return this.TreeNode(cpt);
            }

            return null;
        }

        public Cpt GetCptAtCursor()
        {
            // Cursor.Position is in screen coordinates, so it is converted to the tree view's
            // client coordinates before the hit test.
            Point point = this.TreeView.PointToClient(Cursor.Position);

            TreeNode newNode = this.TreeView.GetNodeAt(point);
            Cpt newCpt = this.Cpt(newNode);

            return newCpt;
        }

        #endregion

        #region Event handlers

        private void TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Relays are skipped while SetSelectedCpt changes the selection with events
            // suppressed.
            if (this.suppress_SelectionEvents)
                return;

            Cpt cpt = this.Cpt(e.Node);

            if (CptTreeViewBeforeSelectEvent != null)
            {
                // The original TreeViewCancelEventArgs is passed through, so a handler can set
                // Cancel to block the selection change.
                CptTreeViewBeforeSelectEvent(this, cpt, e);
            }
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.suppress_SelectionEvents)
                return;

            Cpt cpt = this.Cpt(e.Node);

            if (this.CptTreeViewAfterSelectEvent != null)
                this.CptTreeViewAfterSelectEvent(this, cpt, e);
        }

        private void TreeView_DoubleClick(object sender, EventArgs e)
        {
            // The Cpt passed on may be null when no node is selected.
            Cpt selectedCpt = this.GetSelectedCpt();

            if (this.CPTDoubleClickEvent != null)
            {
                CPTDoubleClickEvent(this, selectedCpt);
            }
        }

        private TreeNode GetTreeNodeAtCursor(TreeView tv)
        {
            // Acquire the mouse location and convert to the coordinates relative to the treebox
            Point point = tv.PointToClient(Cursor.Position);

            // Get the tree node at the acquired point
            TreeNode treeNode = tv.GetNodeAt(point);

            return treeNode;
        }


        private void TreeView_GotFocus(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.TreeView.SelectedNode;

            // If the last selected activity is not the same as the one under the cursor.
            TreeNode actNode = GetTreeNodeAtCursor(this.TreeView);
            // Continues only when a node is selected and that same node is under the mouse, as
            // when focus comes from clicking the node that was already selected.
            if (selectedNode != actNode || selectedNode == null)
            {
                return;
            }

            // GotFocus repeats the CptAfterSelect notification for the current selection.
            // TreeViewAction.Unknown marks it as not coming from a real selection change, and
            // suppress_SelectionEvents is not checked here.
            Cpt selectedCpt = this.GetSelectedCpt();

            if (this.CptTreeViewAfterSelectEvent != null)
            {
                // Fire off this event relating to the selected activity.
                TreeViewEventArgs eCpt = new TreeViewEventArgs(this.TreeView.SelectedNode,
                    System.Windows.Forms.TreeViewAction.Unknown);

                this.CptTreeViewAfterSelectEvent(this, selectedCpt, eCpt);
            }
        }

        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs X and Y are screen coordinates, so they are converted before the hit
            // test; when no node lies under the point, nothing scrolls.
            Point point = this.TreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = this.TreeView.GetNodeAt(point);
            if (targetNode == null) return;
            // Time since the last auto-scroll, built from the stored tick count.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - LastDragTicks);

            // The top and bottom scroll checks compare the drag point with multiples of the row
            // height from each edge.
            if (point.Y < this.TreeView.ItemHeight)
            {
                // Innermost band, one row high: scrolls up one visible node on every DragOver with
                // no delay. For example, with ItemHeight 16, a drag at Y 10 scrolls at once, while
                // one at Y 20 falls in the next band.
                if (targetNode.PrevVisibleNode != null) targetNode = targetNode.PrevVisibleNode;
                targetNode.EnsureVisible();
                LastDragTicks = DateTime.Now.Ticks;
            }
            else if (point.Y < this.TreeView.ItemHeight * 2 && ts.TotalMilliseconds > 250)
            {
                // Second band, from one to two rows from the top: scrolls only if more than 250 ms
                // have passed since the last scroll. Moving two nodes up makes the node above the
                // visible area come into view.
                targetNode = targetNode.PrevVisibleNode;
                if (targetNode.PrevVisibleNode != null) targetNode = targetNode.PrevVisibleNode;
                targetNode.EnsureVisible();
                LastDragTicks = DateTime.Now.Ticks;
            }

            // Bottom checks mirror the top ones. For example, with ClientSize.Height 400 and
            // ItemHeight 16, a Y above 384 scrolls at once, and a Y from 369 to 384 scrolls at
            // most every 250 ms.
            if (point.Y > this.TreeView.ClientSize.Height - this.TreeView.ItemHeight)
            {
                if (targetNode.NextVisibleNode != null) targetNode = targetNode.NextVisibleNode;
                targetNode.EnsureVisible();
                LastDragTicks = DateTime.Now.Ticks;
            }
            else if (point.Y > this.TreeView.ClientSize.Height - this.TreeView.ItemHeight * 2 && ts.TotalMilliseconds > 250)
            {
                if (targetNode.NextVisibleNode != null) targetNode = targetNode.NextVisibleNode;
                if (targetNode.NextVisibleNode != null) targetNode = targetNode.NextVisibleNode;
                targetNode.EnsureVisible();
                LastDragTicks = DateTime.Now.Ticks;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Raises a CptEventHandler with this as sender and only when at least one handler is
        /// attached.
        /// </summary>
        protected void Notify(CptEventHandler handler, Cpt cpt)
        {
            if (handler != null)
                handler(this, new CptEventArgs(cpt));
        }
        /// <summary>
        /// Lets subclasses report selection of a Cpt that has no node, as SetSelectedCpt does.
        /// </summary>
        protected void NotifyInvisibleCptAfterSelect(Cpt cpt)
        {
            Notify(InvisibleCptAfterSelectEvent, cpt);
        }
        #endregion


        #region Public selection methods

        /// <summary>
        /// Null when nothing is selected or when the selected node has no Cpt in its Tag.
        /// </summary>
        public Cpt GetSelectedCpt()
        {
            TreeNode node = this.TreeView.SelectedNode;
            Cpt cpt = this.Cpt(node);
            return cpt;
        }

        public void SetSelectedCpt(Cpt cpt, bool suppressSelectionEvents)
        {
            // Both flags are set before the assignment to SelectedNode so that the BeforeSelect
            // and AfterSelect handlers it triggers can see them.
            this.suppress_SelectionEvents = suppressSelectionEvents;
            this.Selection_Action_Code = true;

            try
            {

                if (cpt == null)
                {
                    // A null Cpt clears the selection.
                    this.TreeView.SelectedNode = null;
                }
                else
                {
                    TreeNode node = TreeNode(cpt);
                    // When the Cpt is hidden or unbound, node is null, so the selection is cleared
                    // and InvisibleCptAfterSelect reports the requested Cpt instead.
                    this.TreeView.SelectedNode = node;

                    if (node == null)
                        this.NotifyInvisibleCptAfterSelect(cpt);
                }

            }
            finally
            {
                // Both flags go back to false, not to the values they had before, even if the
                // assignment throws.
                this.Selection_Action_Code = false;
                this.suppress_SelectionEvents = false;
            }
        }

        /// <summary>
        /// Selects with CptBeforeSelect and CptAfterSelect raised as usual.
        /// </summary>
        public void SetSelectedCpt(Cpt cpt)
        {
            SetSelectedCpt(cpt, false);
        }
        #endregion

        #region Attachment and  re-attachment
        /// <summary>
        /// _Layer is set before the try block, so HasLayer is true while the subscriptions and
        /// nodes are being built.
        /// </summary>
        private void AttachLayer(CptLayer layer)
        {
            if (this.Layer != null)
                throw new Exception("Layer already present");

            this._Layer = layer;

            try
            {
                // BeginUpdate and EndUpdate hold back repainting while many nodes are added.
                this.TreeView.BeginUpdate();

                this.Layer.CptLoaded += new CptEventHandler(CptLayer_CptLoaded);
                this.Layer.CptUnloading += new CptEventHandler(CptLayer_CptUnloading);
                this.Layer.CptRowModified += new CptEventHandler(CptLayer_CptRowModified);
                this.Layer.CptMoving += new CptMoveEventHandler(CptLayer_CptMoving);
                this.Layer.CptMoved += new CptMoveEventHandler(CptLayer_CptMoved);

                // The subclass hook runs after the layer events are subscribed and before any
                // nodes exist.
                this.DoAttachLayer();

                if (this.Layer.Root != null)
                {
                    // Builds the whole visible tree in one pass: the root is attached, then each
                    // child in ChildList order.
                    this.AttachCpt(this.Layer.Root);
                }
            }
            finally
            {
                this.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Override to add setup of your own once the layer is set and before its nodes are built.
        /// </summary>
        protected virtual void DoAttachLayer()
        {
        }


        /// <summary>
        /// Override to release subclass state; it runs after all nodes are detached and before the
        /// layer events are unsubscribed.
        /// </summary>
        protected virtual void DoDetachLayer()
        {
        }

        private void DetachLayer()
        {
            if (this.Layer == null)
                return;

            try
            {
                this.TreeView.BeginUpdate();

                // Nodes are detached first, children before parents, so each Cpt's Tag is cleared.
                if (this.Layer.Root != null)
                {
                    this.DetachCpt(this.Layer.Root);
                }

                this.DoDetachLayer();

                this.Layer.CptLoaded -= new CptEventHandler(CptLayer_CptLoaded);
                this.Layer.CptUnloading -= new CptEventHandler(CptLayer_CptUnloading);
                this.Layer.CptRowModified -= new CptEventHandler(CptLayer_CptRowModified);
                this.Layer.CptMoving -= new CptMoveEventHandler(CptLayer_CptMoving);
                this.Layer.CptMoved -= new CptMoveEventHandler(CptLayer_CptMoved);
            }
            finally
            {
                this.TreeView.EndUpdate();
                // Clearing _Layer in finally leaves the control able to attach a new layer even if
                // detaching threw.
                this._Layer = null;
            }
        }
        internal bool HasLayer
        {
            get { return (this.Layer != null); }
        }
        #endregion

        #region Layer event handlers

        /// <summary>
        /// Only the loaded Cpt gets a node; its children are not walked here.
        /// </summary>
        private void CptLayer_CptLoaded(object sender, CptEventArgs e)
        {
            this.AttachSingleCpt(e.Cpt);
        }

        private void CptLayer_CptUnloading(object sender, CptEventArgs e)
        {
            this.DetachSingleCpt(e.Cpt);
        }

        protected virtual void DoCptRowModified(object sender, CptEventArgs e)
        {
        }

        private void CptLayer_CptRowModified(object sender, CptEventArgs e)
        {
            // A row change may switch the item's visibility. A visible item and its children are
            // bound at its position among visible siblings, which does nothing if they are already
            // bound. A hidden one that has a node is unbound with its children.
            if (e.Cpt.Visible)
            {
                // The insert position counts only visible siblings. For example, a Cpt that is the
                // third visible child gets index 2 and is inserted as its parent node's third
                // child.
                int iCptIndex = e.Cpt.Parent.VisibleChildIndex(e.Cpt);
                this.AttachCpt(e.Cpt, iCptIndex);
            }
            else if (this.TreeNode(e.Cpt) != null)
            {
                this.DetachCpt(e.Cpt);
            }

            // These run whether or not the node was just created or removed; both do nothing when
            // the Cpt has no node.
            this.RefreshNodeName(e.Cpt);
            this.RefreshNodeImageIndex(e.Cpt);

            this.DoCptRowModified(sender, e);
        }

        /// <summary>
        /// Copies the Cpt's current Name into its node's text, if it has a node.
        /// </summary>
        protected void RefreshNodeName(Cpt cpt)
        {
            TreeNode node = this.TreeNode(cpt);

            if (node != null)
            {
                node.Text = cpt.Name;
            }
        }

        protected void RefreshNodeImageIndex(Cpt cpt)
        {
            TreeNode node = this.TreeNode(cpt);

            if (node != null)
            {
                node.ImageIndex = cpt.ImageIndex;
                // The selected image is set to the same index, so a node's icon does not change
                // when it is selected.
                node.SelectedImageIndex = cpt.ImageIndex;
            }
        }
        #endregion
        #region Attachment and detachment of nodes

        private void AttachCpt(Cpt cpt)
        {
            // An index of -1 means add at the end of the parent's nodes.
            AttachCpt(cpt, -1);
        }

        private void AttachCpt(Cpt cpt, int iCptIndex)
        {
            // Either way, the children are then attached in ChildList order, each added at the
            // end.
            if (iCptIndex == -1)
            {
                this.AttachSingleCpt(cpt);
            }
            else
            {
                this.AttachSingleCpt(cpt, iCptIndex);
            }

            // Children are visited even when this Cpt was skipped as hidden. A visible child whose
            // parent has no node is then added at the top level of the tree.
            this.AttachSubCpts(cpt);
        }

        /// <summary>
        /// A Cpt gets a node only if it is visible and not already bound, which makes repeated
        /// attach calls harmless.
        /// </summary>
        private bool IsAttachableCpt(Cpt cpt)
        {
            if (!cpt.Visible)
                return false;

            if (TreeNode(cpt) != null)
                return false;

            return true;
        }

        private void AttachSingleCpt(Cpt cpt)
        {
            if (!IsAttachableCpt(cpt))
                return;

            TreeNode node;

            if (cpt.IsRoot)
            {
                // Attaching the root clears every existing top-level node first, so the root
                // becomes the only top-level node.
                this.TreeView.Nodes.Clear();
                node = this.TreeView.Nodes.Add(cpt.Name);
            }
            else
            {
                TreeNode parentNode = TreeNode(cpt.Parent);

                if (parentNode != null)
                {
                    node = parentNode.Nodes.Add(cpt.Name);
                }
                else
                {
                    // With no parent node, the new node goes to the top level.
                    node = TreeView.Nodes.Add(cpt.Name);
                }
            }

            AttachNode(node, cpt);
        }

        private void AttachSingleCpt(Cpt cpt, int index)
        {
            if (!IsAttachableCpt(cpt))
                return;

            TreeNode node = new TreeNode(cpt.Name);

            if (cpt.IsRoot)
            {
                this.TreeView.Nodes.Clear();
                // An index past the nodes already there inserts at the end (Mono's Insert throws
                // on it, so it is capped here).
                this.TreeView.Nodes.Insert(Math.Min(index, this.TreeView.Nodes.Count), node);
            }
            else
            {
                TreeNode parentNode = TreeNode(cpt.Parent);

                if (parentNode != null)
                {
                    parentNode.Nodes.Insert(Math.Min(index, parentNode.Nodes.Count), node);
                }
                else
                {
                    TreeView.Nodes.Insert(Math.Min(index, TreeView.Nodes.Count), node);
                }
            }

            AttachNode(node, cpt);
        }

        private void AttachNode(TreeNode node, Cpt cpt)
        {
            // Two-way link: Cpt(node) reads node.Tag and TreeNode(cpt) reads cpt.Tag;
            // DetachSingleCpt clears both.
            node.Tag = cpt;
            cpt.Tag = node;
            node.ImageIndex = cpt.ImageIndex;
            node.SelectedImageIndex = cpt.ImageIndex;

            // Subclass hook, called once for each node created, after the link and images are set.
            DoAttachSingleCpt(cpt);
        }

        protected virtual void DoAttachSingleCpt(Cpt cpt)
        {
        }

        private void AttachSubCpts(Cpt cpt)
        {
            // Recursion is depth-first, so a Cpt's whole branch is attached before its next
            // sibling.
            foreach (Cpt subCpt in cpt.ChildList)
            {
                this.AttachCpt(subCpt);
            }
        }

        /// <summary>
        /// Post-order: the deepest nodes are unbound first, then the Cpt itself, so every Tag in
        /// the branch is cleared.
        /// </summary>
        internal void DetachCpt(Cpt cpt)
        {
            this.DetachChildren(cpt);

            this.DetachSingleCpt(cpt);
        }

        private void DetachSingleCpt(Cpt cpt)
        {
            TreeNode node = this.TreeNode(cpt);

            if (node == null)
                return;

            // After Dispose the TreeView field is null, and there is nothing to remove.
            if (this.TreeView == null)
                return;

            if (this.TreeView.SelectedNode == node)   // let it clear the selection when we delete this node first
                this.TreeView.SelectedNode = null;

            cpt.Tag = null;
            node.Tag = null;

            // The root's node holds the whole tree, so clearing the top-level nodes removes it.
            if (cpt.IsRoot)
            {
                this.TreeView.Nodes.Clear();
            }
            else
            {
                node.Remove();
            }

            node = null;
        }

        internal void DetachChildren(Cpt cpt)
        {
            foreach (Cpt subCpt in cpt.ChildList)
            {
                this.DetachCpt(subCpt);
            }
        }
        #endregion

        #region Move processing
        /// <summary>
        /// Does nothing when no layer is attached; otherwise the node is turned into its Cpt and
        /// checked by the private Move.
        /// </summary>
        public void Move(Cpt srcCpt, TreeNode destParentNode)
        {
            if (this.HasLayer)
            {
                Cpt destParentCpt = this.Cpt(destParentNode);
                this.Move(srcCpt, destParentCpt);
            }
        }

        public void Move(TreeNode srcNode, TreeNode destParentNode)
        {
            if (this.HasLayer)
            {
                Cpt srcCpt = this.Cpt(srcNode);
                Cpt destParentCpt = this.Cpt(destParentNode);
                this.Move(srcCpt, destParentCpt);
            }
        }

        private void Move(Cpt srcCpt, Cpt destParentCpt)
        {
            // Checks before handing over to CptAPI.Move: the item cannot be its own target, cannot
            // be moved to the parent it already has, and cannot go under its own descendant.
            if (destParentCpt == srcCpt)
            {
                throw new Exception("Source and destination items must be different");
            }

            if (destParentCpt == srcCpt.Parent)
            {
                throw new Exception("Cannot move item when the destination folder is the same as the source folder");
            }

            if (destParentCpt.HasAncestor(srcCpt))
            {
                throw new Exception("Cannot move item to a destination folder underneath the source folder");
            }

            // The tree is not changed here; nodes are rebuilt by the CptMoving and CptMoved
            // handlers if the layer raises them.
            CptAPI.Move(srcCpt, destParentCpt);
        }

        private void CptLayer_CptMoving(object sender, CptMoveEventArgs e)
        {
            if (!this.HasLayer)
                return;

            // The moving Cpt's whole branch is unbound before the move, while its node is still
            // under the old parent.
            this.DetachCpt(e.Cpt);
        }

        private void CptLayer_CptMoved(object sender, CptMoveEventArgs e)
        {
            if (!this.HasLayer)
                return;

            // After the move the branch gets new nodes at the Cpt's visible position under its new
            // parent; the old node objects are gone.
            int iCptIndex = e.Cpt.Parent.VisibleChildIndex(e.Cpt);
            this.AttachCpt(e.Cpt, iCptIndex);
        }
        #endregion

        #region Expand and collapse methods
        /// <summary>
        /// Expand, ExpandAll, Collapse and CollapseAll do nothing for a Cpt that has no node.
        /// </summary>
        public void Expand(Cpt cpt)
        {
            if (this.TreeNode(cpt) != null)
            {
                this.TreeNode(cpt).Expand();
            }
        }

        public void ExpandAll(Cpt cpt)
        {
            if (this.TreeNode(cpt) != null)
            {
                this.TreeNode(cpt).ExpandAll();
            }
        }



        public void Collapse(Cpt cpt)
        {
            if (this.TreeNode(cpt) != null)
            {
                this.TreeNode(cpt).Collapse();
            }
        }

        public void CollapseAll(Cpt cpt)
        {
            if (this.TreeNode(cpt) != null)
            {
                // Collapse(false) also collapses every child node. InCollapseAll is true only
                // while that call runs, so handlers can tell this case apart.
                this.InCollapseAll = true;
                this.TreeNode(cpt).Collapse(false);
                this.InCollapseAll = false;
            }
        }

        public bool IsExpanded(Cpt cpt)
        {
            return this.TreeNode(cpt) != null && this.TreeNode(cpt).IsExpanded;
        }

        /// <summary>
        /// True only if this Cpt's node and the node of each ancestor up to the root are all
        /// expanded. For example, with the root expanded but the parent collapsed, the result is
        /// false.
        /// </summary>
        public bool IsFullyExpanded(Cpt cpt)
        {
            if (cpt.IsRoot)
                return IsExpanded(cpt);

            if (!IsFullyExpanded(cpt.Parent))
                return false;

            return this.IsExpanded(cpt);
        }



        /// <summary>
        /// Builds a comma-separated list of the IDs of expanded nodes in pre-order. For example,
        /// with root 1 expanded, child 2 collapsed and grandchild 5 expanded, the result is "1,5".
        /// Branches under a Cpt with no node are left out.
        /// </summary>
        public string GetExpandedCpts(Cpt cpt)
        {
            string expandedCpts = string.Empty;

            TreeNode node = this.TreeNode(cpt);

            if (node == null)
                return expandedCpts;

            if (node.IsExpanded)
                expandedCpts = cpt.ID.ToString();

            string children;

            foreach (Cpt childCpt in cpt.ChildList)
            {
                children = this.GetExpandedCpts(childCpt);

                if (children.Length > 0)
                {
                    // Adds the comma only between non-empty parts, so the list has no leading or
                    // trailing comma.
                    if (expandedCpts.Length > 0)
                        expandedCpts += "," + children;
                    else
                        expandedCpts = children;
                }
            }

            return expandedCpts;
        }

        /// <summary>
        /// Reads one token at a time through TreeParser and recurses on the rest until the string
        /// is empty. IDs not found in the layer are skipped, and a token that is not a number makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public void ExpandCpts(string tree)
        {
            if (tree.Length == 0)
                return;

            string nextExpandedCpt = TreeParser.GetToken(tree);

            int cptID = Convert.ToInt32(nextExpandedCpt);

            Cpt cpt = this.Layer.FindCptByID(cptID);

            if (cpt != null)
                this.Expand(cpt);

            tree = TreeParser.StripToken(tree);

            this.ExpandCpts(tree);
        }

        /// <summary>
        /// Cpts whose Level is below the argument are expanded and their children visited. The
        /// first Cpt reached at or above it is collapsed, and its branch is not walked.
        /// </summary>
        public void ExpandCpts(Cpt cpt, int level)
        {
            if (TreeNode(cpt) == null)
                return;

            if (cpt.Level < level)
            {
                this.Expand(cpt);

                foreach (Cpt childCpt in cpt.ChildList)
                {
                    this.ExpandCpts(childCpt, level);
                }
            }
            else
            {
                this.Collapse(cpt);
            }
        }
        #endregion
        #region Public data members
        /// <summary>
        /// True only while SetSelectedCpt is assigning the selection. The new modifier hides a
        /// member of the same name in the base class.
        /// </summary>
        new public bool Selection_Action_Code;
        /// <summary>
        /// True only during the Collapse call in CollapseAll.
        /// </summary>
        public bool InCollapseAll;
        #endregion // Public data members

    }




}
