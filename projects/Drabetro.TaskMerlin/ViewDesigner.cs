/*
 * Shows an ordered tree of items, folder categories and separators in a TreeView, edited through a
 * toolbar and a right-click menu. Initialize binds the control to a DBCptLayer and a
 * CptViewTreeView, builds the context menu, sets labels and wires toolbar and layer events, then
 * hands the TreeView to the CptViewTreeView. Terminate undoes these steps in reverse order and
 * clears the layer. Most item work is forwarded to CptViewTreeView, while the toolbar's category,
 * separator, shortcut and move actions change tvMain's nodes directly and then call CheckUpdate.
 * Node kinds are told apart by ImageIndex: 2 is a folder category and 3 is a separator, and item
 * nodes carry their DBCpt in Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.DB;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Abstract base control that subclasses complete with ItemKindName and HandleManagedItem; it
    /// does nothing useful until Initialize has supplied a layer and a CptViewTreeView.
    /// </summary>
    public abstract class ViewDesigner : UserControl
    {
        /// <summary>
        /// Assigned only by Initialize, and every forwarding method dereferences it, so those calls
        /// throw NullReferenceException before Initialize has run.
        /// </summary>
        internal CptViewTreeView CptViewTreeView;
        /// <summary>
        /// A non-null value marks the control as initialized; Dispose checks it to decide whether
        /// Terminate runs, and Terminate sets it back to null so teardown happens only once.
        /// </summary>
        protected DBCptLayer _Layer;

        private System.ComponentModel.IContainer components;
        private ToolStrip tbMain;
        private ToolStripSplitButton miNewNewItemButton;
        private ToolStripMenuItem miNewNewItem;
        private ToolStripSeparator miNewSeparator1;
        private ImageMenuItem miNewShortcut;
        private ToolStripMenuItem miNewCategory;
        private ToolStripMenuItem miNewSeparator;
        private ToolStripButton tbBtnEdit;
        private ToolStripSeparator tbSeparator1;
        private ToolStripButton tbBtnExpandCollapse;
        private ToolStripButton tbBtnUp;
        private ToolStripButton tbBtnDown;
        protected TreeView tvMain;
        private ToolStripButton tbBtnDelete;
        private ToolStripSeparator spBreak;
        private ToolStripSeparator spBreak2;
        private ToolStripSeparator spBreak3;
        private ToolStripSeparator spBreak4;
        private ToolStripSeparator spBreak5;
        
        #region Ure Enforced Appearance

        /// <summary>
        /// Chooses between removing only the shortcut node and deleting the item itself, for the
        /// toolbar button, its label and tooltip, and the context item that owns the Delete key. It
        /// is read when labels and menus are built and again each time the context menu opens.
        /// </summary>
        protected bool DeleteShortcutsOnly = true;
        /// <summary>
        /// Initialize overwrites this from its argument, so the default of true holds only until
        /// then.
        /// </summary>
        protected bool CanManageItem = true;

        #endregion

        #region Ure Setup

        public ViewDesigner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Terminate runs only when Initialize has set the layer. Terminate calls into
        /// CptViewTreeView and Layer, so Initialize must have run before the control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Terminate leaves _Layer null, so a second Dispose call skips it.
                if (_Layer != null)
                    Terminate();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Set Database Layer

        internal DBCptLayer Layer { get { return _Layer; } }
        /// <summary>
        /// Goes through Layer, so it throws NullReferenceException whenever no layer is set.
        /// </summary>
        protected DBCptLayers DBLayers { get { return Layer.DBLayers; } }

        #endregion

        public TreeView TreeView
        {
            get { return tvMain; }
        }
        #region Startup

        /// <summary>
        /// Wraps the layer's AlphabeticTree in "+(" and ")"; for example, an AlphabeticTree of "X"
        /// yields "+(X)". The same filter is passed to both the toolbar and the context shortcut
        /// menus.
        /// </summary>
        private string AlphabeticTreeFilter
        {
            get
            {
                return "+(" + Layer.AlphabeticTree + ")";
            }
        }

        /// <summary>
        /// The fields are set first because the menu and event setup below read Layer and
        /// CanManageItem. The same flag is also passed to the CptViewTreeView so both agree on
        /// whether items can be managed. CheckUpdate runs last, after the CptViewTreeView has
        /// received the tree.
        /// </summary>
        internal void Initialize(DBCptLayer layer, CptViewTreeView cptViewTreeView, bool canManageItem)
        {
            _Layer = layer;
            CptViewTreeView = cptViewTreeView;
            CanManageItem = canManageItem;
            cptViewTreeView.CanManageItem = CanManageItem;

            Riverview.Utils.FixTreeViewScrollBar(tvMain);

            // Both this call and HandleEvents subscribe to Layer.CptRowModified, so one row change
            // rebuilds the context menu and then the toolbar shortcut dropdown, in that order.
            InitializeFormEvents();
            HandleEvents();

            CptViewTreeView.Initialize(TreeView, layer);
            CheckUpdate();
        }

        /// <summary>
        /// Runs in the reverse order of Initialize. The layer is cleared last because
        /// TerminateMainEvents and TerminateContextMenuEvents still unsubscribe through Layer.
        /// </summary>
        internal void Terminate()
        {
            CptViewTreeView.Terminate();
            UnhandleEvents();
            TerminateFormEvents();
            _Layer = null;
        }

        internal bool IsTreeSaved
        {
            get { return CptViewTreeView.SavedTree; }
        }

        internal void CheckUpdate()
        {
            CptViewTreeView.CheckUpdate();
        }

        private void CreateItem()
        {
            CptViewTreeView.CreateCptItem();
        }

        private void EditItem()
        {
            CptViewTreeView.EditSelectedItem();
        }

        private void DeleteItem()
        {
            CptViewTreeView.DeleteSelectedItem();
        }

        private void DeleteShortcut()
        {
            CptViewTreeView.DeleteSelectedShortcut();
        }

        internal void ManageItemList()
        {
            CptViewTreeView.ManageItemList();
        }
        internal string GetCurrentTree()
        {
            return Cpts.Control.GetTreeFromTreeView(tvMain, null);            
        }
        internal DBCpt GetCurrentCpt()
        {
            return GetSelectedCpt();
        }
        /// <summary>
        /// ParentForm is null when the control is not hosted on a form, and that null is what
        /// Reload then receives.
        /// </summary>
        protected void ReloadDatabase()
        {
            DBLayers.Reload(ParentForm);
        }

        /// <summary>
        /// Serves both the Shortcut item itself and every entry of its generated dropdown, because
        /// UpdateNewItemMenuItem passes this handler to CreateNewContextMenu. Entries without a Tag
        /// are ignored.
        /// </summary>
        private void miNewShortcut_Item_Click(object sender, EventArgs e)
        {
            ImageMenuItem menuItem = (ImageMenuItem) sender;
            if (menuItem.Tag == null)
                return;

            DBCpt cpt = (DBCpt) menuItem.Tag;
            AddItemNode(cpt);
        }

        /// <summary>
        /// Only folder categories (ImageIndex 2) are renamed in place; items and separators are
        /// left unchanged. BeginEdit raises BeforeLabelEdit, whose handler also clears the Delete
        /// key on whichever context item holds it.
        /// </summary>
        private void EditCategoryName(TreeNode node)
        {
            if (node == null)
                return;
            if (node.ImageIndex != 2)
                return;

            miDeleteContextMenu.ShortcutKeys = Keys.None;
            tvMain.LabelEdit = true;
            node.BeginEdit();
        }

        /// <summary>
        /// Places the new node by the current selection. A selected folder receives it as its first
        /// child. Any other selected node gets it right after itself among its siblings, so a root
        /// node at index 1 puts the new node at root index 2. With no selection it goes to the end
        /// of the root. The new node is then selected and CheckUpdate runs.
        /// </summary>
        private void AddNode(TreeNode node)
        {
            TreeNode oldNode = GetSelectedNode();
            if (oldNode != null && oldNode.ImageIndex == 2)
            {
                oldNode.Nodes.Insert(0, node);
            }
            else if (oldNode != null)
            {
                if (oldNode.Parent == null)
                {
                    tvMain.Nodes.Insert(oldNode.Index + 1, node);
                }
                else
                {
                    oldNode.Parent.Nodes.Insert(oldNode.Index + 1, node);
                }

            }
            else
            {
                tvMain.Nodes.Add(node);
            }
            tvMain.SelectedNode = node;
            CheckUpdate();
        }

        /// <summary>
        /// The node shows cpt.Name and uses the item's image both when selected and when not
        /// selected. The DBCpt in Tag is what GetSelectedCpt and the edit paths later read back.
        /// </summary>
        protected void AddItemNode(DBCpt cpt)
        {
            TreeNode node = new TreeNode(cpt.Name);
            node.Tag = cpt;
            node.ImageIndex = cpt.ImageIndex;
            node.SelectedImageIndex = cpt.ImageIndex;

            AddNode(node);
        }

        /// <summary>
        /// A null Tag together with ImageIndex 2 is what marks a folder everywhere else in this
        /// control. Label editing opens at once so the placeholder name can be replaced.
        /// </summary>
        private void AddCategoryNode()
        {
            TreeNode node = new TreeNode("New Folder Category");
            node.Tag = null;
            node.ImageIndex = 2;
            node.SelectedImageIndex = 2;

            AddNode(node);
            EditCategoryName(node);
        }

        /// <summary>
        /// A separator has ImageIndex 3 and a null Tag, so GetSelectedCpt returns null for it and
        /// the edit paths ignore it.
        /// </summary>
        private void AddSeparatorNode()
        {
            TreeNode node = new TreeNode("____________");
            node.Tag = null;
            node.ImageIndex = 3;
            node.SelectedImageIndex = 3;

            AddNode(node);
        }

        protected TreeNode GetSelectedNode()
        {
            return tvMain.SelectedNode;
        }

        /// <summary>
        /// Returns null for no selection, and also for folders and separators because their Tag is
        /// null.
        /// </summary>
        protected DBCpt GetSelectedCpt()
        {
            TreeNode node = tvMain.SelectedNode;
            if (node == null)
                return null;
            if (node.Tag == null)
                return null;

            return (DBCpt) node.Tag;
        }

        /// <summary>
        /// Asks for confirmation only for a folder that has children. Empty folders, items and
        /// separators are removed without asking, and answering No keeps the node.
        /// </summary>
        protected void DeleteNode(TreeNode node)
        {
            if (node == null)
                return;
            if (node.ImageIndex == 2 && node.Nodes.Count > 0)
            {
                DialogResult result = MessageBox.Show(@"Are you sure you want to delete """ + node.Text + "\"\nand the items contained within it?", "Confirm delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                    return;
            }

            // Selection moves to the next sibling, or else to the previous one. For example,
            // deleting C from A, B, C selects B, and deleting an only child leaves PrevNode null,
            // which clears the selection.
            TreeNode selectNode = node;
            if (selectNode != null)
            {
                if (selectNode.NextNode != null)
                    selectNode = selectNode.NextNode;
                else
                    selectNode = selectNode.PrevNode;
            }

            node.Remove();
            tvMain.SelectedNode = selectNode;
            CheckUpdate();
        }

        #endregion

        #region Events

        /// <summary>
        /// Replaces the designer texts with ones built from ItemKindName; for example, "Task" gives
        /// "&amp;Task", the tooltip "New Task", "Edit Task Item", and "Delete Task Shortcut" or
        /// "Delete Task Item". When items can't be managed, the new-item entry, its separator and
        /// the Edit button are hidden. Events are subscribed last, after the dropdown exists.
        /// </summary>
        private void HandleEvents()
        {
            miNewNewItem.Text = "&" + ItemKindName;
            miNewShortcut.Text = "&Shortcut";
            miNewShortcut.OverrideImageList = DBLayers.SimpleImageList;
            UpdateNewItemMenuItem();
            miNewCategory.Text = "&Folder Category";
            miNewSeparator.Text = "&Separator";
            tbBtnDelete.Text = DeleteShortcutsOnly ? "Delete Shortcut" : "Delete";
            miNewNewItemButton.ToolTipText = "New " + ItemKindName;
            tbBtnEdit.ToolTipText = "Edit " + ItemKindName + " Item";
            tbBtnDelete.ToolTipText = "Delete " + ItemKindName + " " + (DeleteShortcutsOnly ? "Shortcut" : "Item");
            if (!CanManageItem)
            {
                miNewNewItem.Visible = false;
                miNewSeparator1.Visible = false;
                tbBtnEdit.Visible = false;
            }
            InitializeMainEvents();
        }

        private void UnhandleEvents()
        {
            TerminateMainEvents();
            DisposeNewShortcutDropDown();
        }
        #endregion
        
        #region Initialize GUI

        /// <summary>
        /// Every subscription here has a matching removal in TerminateMainEvents. The two Layer
        /// subscriptions keep this control referenced by the layer until they are removed, so both
        /// lists must be changed together.
        /// </summary>
        private void InitializeMainEvents()
        {
            miNewNewItemButton.ButtonClick += miNewItemButton_ButtonClick;
            miNewNewItem.Click += miNewItem_Click;
            miNewShortcut.Click += miNewShortcut_Item_Click;
            miNewCategory.Click += miNewCagetory_Click;
            miNewSeparator.Click += miNewSeparator_Click;
            tbBtnEdit.Click += tbBtnEdit_Click;
            tbBtnDelete.Click += tbBtnDelete_Click;
            tbBtnExpandCollapse.Click += tbBtnExpandCollapse_Click;
            tbBtnUp.Click += tbBtnUp_Click;
            tbBtnDown.Click += tbBtnDown_Click;
            tvMain.BeforeSelect += tvMain_BeforeSelect;
            Layer.CptRowModified += TaskMerlinForm_CptRowModified;
            Layer.CptUnloaded += TaskMerlinForm_CptUnloaded;
        }

        private void TerminateMainEvents()
        {
            miNewNewItemButton.ButtonClick -= miNewItemButton_ButtonClick;
            miNewNewItem.Click -= miNewItem_Click;
            miNewShortcut.Click -= miNewShortcut_Item_Click;
            miNewCategory.Click -= miNewCagetory_Click;
            miNewSeparator.Click -= miNewSeparator_Click;
            tbBtnEdit.Click -= tbBtnEdit_Click;
            tbBtnDelete.Click -= tbBtnDelete_Click;
            tbBtnExpandCollapse.Click -= tbBtnExpandCollapse_Click;
            tbBtnUp.Click -= tbBtnUp_Click;
            tbBtnDown.Click -= tbBtnDown_Click;
            tvMain.BeforeSelect -= tvMain_BeforeSelect;
            Layer.CptRowModified -= TaskMerlinForm_CptRowModified;
            Layer.CptUnloaded -= TaskMerlinForm_CptUnloaded;
        }

        /// <summary>
        /// A node that left the tree is selected no more. Mono's TreeView, getting the focus with
        /// nothing selected, selects again the node selected before its handle was made (the
        /// dialog's starting selection) though it has left the tree, and AddNode then failed
        /// inserting after it.
        /// </summary>
        private void tvMain_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = e.Node.TreeView == null;
        }

        /// <summary>
        /// Any row change rebuilds the toolbar shortcut dropdown so that names and entries match
        /// the layer.
        /// </summary>
        private void TaskMerlinForm_CptRowModified(object sender, CptEventArgs args)
        {
            UpdateNewItemMenuItem();
        }

        /// <summary>
        /// A deleted item is unloaded: its shortcut nodes leave the tree, and both shortcut menus
        /// are rebuilt without it. The unloads of a reload (AttributeComponentManager.Delete reloads
        /// when items use the deleted value) come after the login is unloaded and are left alone:
        /// the list that reloaded rebuilds the tree afterwards, and until then its nodes hold the
        /// unloaded items, so the tree is checked only when a node left it here.
        /// </summary>
        private void TaskMerlinForm_CptUnloaded(object sender, CptEventArgs args)
        {
            if (DBLayers.LoginCpt == null)
                return;
            // FindNode runs again after each removal, so every node that refers to the unloaded
            // item is removed, not only the first. The loop ends once FindNode returns null.
            TreeNode shown = CptViewTreeView.FindNode(args.Cpt);
            for (TreeNode node = shown; node != null; node = CptViewTreeView.FindNode(args.Cpt))
                node.Remove();
            UpdateNewItemMenuItem();
            CreateContextMenu();
            if (shown != null)
                CheckUpdate();
        }

        /// <summary>
        /// The previous dropdown is disposed before a new one is built, so that repeated row
        /// changes don't keep old menus alive. Each entry gets miNewShortcut_Item_Click as its
        /// click handler.
        /// </summary>
        private void UpdateNewItemMenuItem()
        {
            DisposeNewShortcutDropDown();
            miNewShortcut.DropDown = Cpts.Control.CreateNewContextMenu(Layer, miNewShortcut_Item_Click, AlphabeticTreeFilter);
        }

        private void DisposeNewShortcutDropDown()
        {
            if (miNewShortcut.DropDown != null)
            {
                // Mono's ToolStripDropDownItem.DropDown setter takes no null: the disposed menu stays
                // until UpdateNewItemMenuItem sets the next one.
                miNewShortcut.DropDown.Dispose();
            }
        }

        /// <summary>
        /// A click on the main part of the split button acts as the new-item entry. When the
        /// drop-down arrow is pressed it returns, so only the menu opens. Because miNewItem_Click
        /// checks CanManageItem, the button does nothing when items can't be managed.
        /// </summary>
        private void miNewItemButton_ButtonClick(object sender, EventArgs e)
        {
            if (miNewNewItemButton.DropDownButtonPressed)
                return;

            miNewItem_Click(sender, e);
        }

        /// <summary>
        /// Folders are renamed in place and item nodes open the editor through CptViewTreeView.
        /// Separators have a null Tag and a different image index, so they fall through both
        /// branches and nothing happens.
        /// </summary>
        private void tbBtnEdit_Click(object sender, EventArgs e)
        {
            if (!CanManageItem) return;
            
            if (tvMain.SelectedNode == null)
                return;

            if (tvMain.SelectedNode.ImageIndex == 2)
                EditCategoryName(GetSelectedNode());
            else if (tvMain.SelectedNode.Tag != null )
                EditItem();
        }

        private void tbBtnDelete_Click(object sender, EventArgs e)
        {
            if (DeleteShortcutsOnly)
                DeleteShortcut();
            else
                DeleteItem();
        }

        /// <summary>
        /// Swaps the selected node with its previous sibling, never moving it to another level. The
        /// node must be removed before it is inserted again, because a TreeNode can belong to only
        /// one collection. For example, with A, B, C and C selected, node is B, removing C leaves B
        /// at index 1, and inserting at 1 gives A, C, B.
        /// </summary>
        private void tbBtnUp_Click(object sender, EventArgs e)
        {
            tvMain.Focus();

            if (tvMain.SelectedNode == null)
                return;
            if (tvMain.SelectedNode.PrevNode == null)
                return;

            TreeNode node = tvMain.SelectedNode.PrevNode;
            TreeNode newNode = tvMain.SelectedNode;
            tvMain.SelectedNode.Remove();
            if (node.Parent == null)
            {
                tvMain.Nodes.Insert(node.Index, newNode);
            }
            else
            {
                node.Parent.Nodes.Insert(node.Index, newNode);
            }
            tvMain.SelectedNode = newNode;
            CheckUpdate();
        }

        /// <summary>
        /// Mirrors the move up, but inserts after the next sibling. With A, B, C and A selected,
        /// removing A moves B to index 0, and inserting at 1 gives B, A, C.
        /// </summary>
        private void tbBtnDown_Click(object sender, EventArgs e)
        {
            tvMain.Focus();

            if (tvMain.SelectedNode == null)
                return;
            if (tvMain.SelectedNode.NextNode == null)
                return;

            TreeNode node = tvMain.SelectedNode.NextNode;
            TreeNode newNode = tvMain.SelectedNode;
            tvMain.SelectedNode.Remove();
            if (node.Parent == null)
            {
                tvMain.Nodes.Insert(node.Index + 1, newNode);
            }
            else
            {
                node.Parent.Nodes.Insert(node.Index + 1, newNode);
            }
            tvMain.SelectedNode = newNode;
            CheckUpdate();
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click fires, so Checked already shows the new state:
        /// checked expands everything and unchecked collapses everything. The selection is saved
        /// and assigned again around the bulk change.
        /// </summary>
        private void tbBtnExpandCollapse_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = TreeView.SelectedNode;
            if (tbBtnExpandCollapse.Checked)
            {
                tvMain.ExpandAll();
            }
            else
            {
                tvMain.CollapseAll();
            }
            TreeView.SelectedNode = selectedNode;
        }

        private void miNewItem_Click(object sender, EventArgs e)
        {
            if (!CanManageItem) return;

            CreateItem();
        }
        private void miNewCagetory_Click(object sender, EventArgs e)
        {
            AddCategoryNode();
        }
        private void miNewSeparator_Click(object sender, EventArgs e)
        {
            AddSeparatorNode();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The split button's Name and its resource key use "tbBtnNew", not its field name, so the
        /// image lookup depends on that key staying in the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDesigner));
            this.tbMain = new ToolStrip();
            this.miNewNewItemButton = new ToolStripSplitButton();
            this.miNewNewItem = new ToolStripMenuItem();
            this.miNewSeparator1 = new ToolStripSeparator();
            this.miNewShortcut = new ImageMenuItem();
            this.miNewCategory = new ToolStripMenuItem();
            this.miNewSeparator = new ToolStripMenuItem();
            this.tbBtnEdit = new ToolStripButton();
            this.tbBtnDelete = new ToolStripButton();
            this.tbSeparator1 = new ToolStripSeparator();
            this.tbBtnExpandCollapse = new ToolStripButton();
            this.tbBtnUp = new ToolStripButton();
            this.tbBtnDown = new ToolStripButton();
            this.tvMain = new TreeView();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.Font = new Font("Segoe UI", 9F);
            this.tbMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tbMain.Items.AddRange(new ToolStripItem[] {
                this.miNewNewItemButton,
                this.tbBtnEdit,
                this.tbBtnDelete,
                this.tbSeparator1,
                this.tbBtnExpandCollapse,
                this.tbBtnUp,
                this.tbBtnDown});
            this.tbMain.Location = new Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new Size(307, 25);
            this.tbMain.TabIndex = 1;
            // 
            // miNewNewItemButton
            // 
            this.miNewNewItemButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.miNewNewItem,
                this.miNewSeparator1,
                this.miNewShortcut,
                this.miNewCategory,
                this.miNewSeparator});
            this.miNewNewItemButton.Image = (Image)resources.GetObject("tbBtnNew.Image");
            this.miNewNewItemButton.ImageTransparentColor = Color.Magenta;
            this.miNewNewItemButton.Name = "tbBtnNew";
            this.miNewNewItemButton.Size = new Size(63, 22);
            this.miNewNewItemButton.Text = "New";
            // 
            // miNewNewItem
            // 
            this.miNewNewItem.Name = "miNewNewItem";
            this.miNewNewItem.Size = new Size(125, 22);
            this.miNewNewItem.Text = "&New item";
            // 
            // miNewSeparator1
            // 
            this.miNewSeparator1.Name = "miNewSeparator1";
            this.miNewSeparator1.Size = new Size(122, 6);
            // 
            // miNewShortcut
            // 
            this.miNewShortcut.CanCheck = false;
            this.miNewShortcut.Image = null;
            this.miNewShortcut.ImageOnly = false;
            this.miNewShortcut.ItemHeight = 18;
            this.miNewShortcut.Name = "miNewShortcut";
            this.miNewShortcut.Size = new Size(125, 22);
            this.miNewShortcut.Text = "&Shortcut";
            // 
            // miNewCategory
            // 
            this.miNewCategory.Name = "miNewCategory";
            this.miNewCategory.Size = new Size(125, 22);
            this.miNewCategory.Text = "&Folder Category";
            // 
            // miNewSeparator
            // 
            this.miNewSeparator.Name = "miNewSeparator";
            this.miNewSeparator.Size = new Size(125, 22);
            this.miNewSeparator.Text = "Se&parator";
            // 
            // tbBtnEdit
            // 
            this.tbBtnEdit.Image = (Image)resources.GetObject("tbBtnEdit.Image");
            this.tbBtnEdit.ImageTransparentColor = Color.Magenta;
            this.tbBtnEdit.Name = "tbBtnEdit";
            this.tbBtnEdit.Size = new Size(47, 22);
            this.tbBtnEdit.Text = "Edit";
            // 
            // tbBtnDelete
            // 
            this.tbBtnDelete.Image = (Image)resources.GetObject("tbBtnDelete.Image");
            this.tbBtnDelete.ImageTransparentColor = Color.Magenta;
            this.tbBtnDelete.Name = "tbBtnDelete";
            this.tbBtnDelete.Size = new Size(108, 22);
            this.tbBtnDelete.Text = "Delete Shortcut";
            // 
            // tbSeparator1
            // 
            this.tbSeparator1.Name = "tbSeparator1";
            this.tbSeparator1.Size = new Size(6, 25);
            // 
            // tbBtnExpandCollapse
            // 
            this.tbBtnExpandCollapse.CheckOnClick = true;
            this.tbBtnExpandCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbBtnExpandCollapse.Image = (Image)resources.GetObject("tbBtnExpandCollapse.Image");
            this.tbBtnExpandCollapse.ImageTransparentColor = Color.Magenta;
            this.tbBtnExpandCollapse.Name = "tbBtnExpandCollapse";
            this.tbBtnExpandCollapse.Size = new Size(23, 22);
            this.tbBtnExpandCollapse.Text = "Expand/Collapse";
            // 
            // tbBtnUp
            // 
            this.tbBtnUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbBtnUp.Image = (Image)resources.GetObject("tbBtnUp.Image");
            this.tbBtnUp.ImageTransparentColor = Color.Magenta;
            this.tbBtnUp.Name = "tbBtnUp";
            this.tbBtnUp.Size = new Size(23, 22);
            this.tbBtnUp.Text = "Move Up";
            // 
            // tbBtnDown
            // 
            this.tbBtnDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbBtnDown.Image = (Image)resources.GetObject("tbBtnDown.Image");
            this.tbBtnDown.ImageTransparentColor = Color.Magenta;
            this.tbBtnDown.Name = "tbBtnDown";
            this.tbBtnDown.Size = new Size(23, 22);
            this.tbBtnDown.Text = "Move Down";
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvMain.HideSelection = false;
            this.tvMain.Location = new Point(0, 28);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new Size(304, 82);
            this.tvMain.TabIndex = 2;
            // 
            // ViewDesigner
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.tvMain);
            this.Name = "ViewDesigner";
            this.Size = new Size(307, 113);
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Used to build the menu and toolbar labels when HandleEvents and CreateContextMenu run.
        /// </summary>
        protected abstract string ItemKindName { get; }

        /// <summary>
        /// Asked before a rename or a full paste, and a false result cancels that action.
        /// </summary>
        protected abstract bool HandleManagedItem();

        #region Context Menu

        /// <summary>
        /// Returns the context item that owns the Delete key: the delete-item entry when whole
        /// items are deleted, otherwise the delete-shortcut entry. It is null until
        /// CreateContextMenu has assigned both fields.
        /// </summary>
        private ImageMenuItem miDeleteKeyContextMenu
        {
            get
            {
                if (!DeleteShortcutsOnly)
                    return miDeleteContextMenu;
                else
                    return miDeleteShortcutContextMenu;
            }
        }

        private void InitializeFormEvents()
        {
            CreateContextMenu();
            HandleContextMenuEvents();
        }

        /// <summary>
        /// Unsubscribes before destroying, so that a row change can't rebuild the menu while it is
        /// being torn down.
        /// </summary>
        private void TerminateFormEvents()
        {
            TerminateContextMenuEvents();
            DestroyContextMenu();
        }

        private void HandleContextMenuEvents()
        {
            Layer.CptRowModified += ViewDesigner_CptRowModified;
        }

        private void TerminateContextMenuEvents()
        {
            Layer.CptRowModified -= ViewDesigner_CptRowModified;
        }

        private void ViewDesigner_CptRowModified(object sender, CptEventArgs args)
        {
            CreateContextMenu();
        }

        /// <summary>
        /// Starts by destroying any earlier menu, so it can run on every row change and every
        /// unload and still leave exactly one menu, one set of items and one pair of label-edit
        /// handlers. Every item object is created whether or not it is shown, so ContextMenu_Opened
        /// can set Enabled on them without null checks.
        /// </summary>
        private void CreateContextMenu()
        {
            DestroyContextMenu();

            // Build new context menu
            ContextMenuStrip menu;

            menu = new ImageContextMenu(Layer.SimpleImageList);
            menu.Opened += new EventHandler(ContextMenu_Opened);

            string treeName = AlphabeticTreeFilter;
            const bool showDropDownItems = true;
            const bool forceIconSlots = true;
            const bool overrideImageList = false;
            Utils.DisplayStyle itemDisplayStyle = Utils.DisplayStyle.Name;
            const bool removeImageBorders = true;

            if (miNewShortcutContextMenu != null)
                miNewShortcutContextMenu.Dispose();
            
            // Builds the shortcut submenu from the layer with the same tree filter as the toolbar,
            // and each entry calls Contents_Item_Click.
            miNewShortcutContextMenu = Cpts.Control.PopulateImageContextMenu(Layer, false, (ImageContextMenu)menu, treeName, null, new EventHandler(Contents_Item_Click), showDropDownItems, forceIconSlots, overrideImageList, itemDisplayStyle, removeImageBorders, 0, false);
            miNewShortcutContextMenu.Text = "&Shortcut";

            miNewContextMenu = new ImageMenuItem();
            miNewContextMenu.Text = "&New";

            // Created in every case, but it gets a label and a handler only when items can be
            // managed, and only then is it added to the New submenu.
            miNewItemContextMenu = new ImageMenuItem();
            if (CanManageItem)
            {
                miNewItemContextMenu.Text = "&" + ItemKindName;
                miNewItemContextMenu.Click += new EventHandler(NewItem_Click);
            }

            miNewCategoryContextMenu = new ImageMenuItem();
            miNewCategoryContextMenu.Text = "&Folder Category";
            miNewCategoryContextMenu.Click += new EventHandler(NewCategory_Click);

            miNewSeparatorContextMenu = new ImageMenuItem();
            miNewSeparatorContextMenu.Text = "Se&parator";
            miNewSeparatorContextMenu.Click += new EventHandler(NewSeparator_Click);

            spBreak = new ToolStripSeparator();
            spBreak2 = new ToolStripSeparator();
            spBreak3 = new ToolStripSeparator();
            spBreak4 = new ToolStripSeparator();
            spBreak5 = new ToolStripSeparator();

            miEditContextMenu = new ImageMenuItem();
            if (CanManageItem)
                miEditContextMenu.Text = "&Edit...";
            else
                miEditContextMenu.Text = "&Edit";

            miEditContextMenu.Click += new EventHandler(EditItem_Click);

            miRenameContextMenu = new ImageMenuItem();
            miRenameContextMenu.Text = "&Rename";
            miRenameContextMenu.ShortcutKeys = Keys.F2;
            miRenameContextMenu.Click += new EventHandler(RenameItem_Click);

            miCopyContextMenu = new ImageMenuItem();
            miCopyContextMenu.Text = "&Copy";
            miCopyContextMenu.ShortcutKeys = (Keys.C | Keys.Control);
            miCopyContextMenu.Click += new EventHandler(CopyItem_Click);

            miPasteContextMenu = new ImageMenuItem();
            miPasteContextMenu.Text = "&Paste";
            miPasteContextMenu.ShortcutKeys = (Keys.V | Keys.Control);
            miPasteContextMenu.Click += new EventHandler(PasteItem_Click);

            miPasteShortcutContextMenu = new ImageMenuItem();
            miPasteShortcutContextMenu.Text = "&Paste as a Shortcut";
            miPasteShortcutContextMenu.Click += new EventHandler(PasteAsShortcutItem_Click);

            miDeleteContextMenu = new ImageMenuItem();
            miDeleteContextMenu.Text = "&Delete";
            miDeleteContextMenu.Click += new EventHandler(DeleteItem_Click);

            miDeleteShortcutContextMenu = new ImageMenuItem();
            miDeleteShortcutContextMenu.Text = "&Delete Shortcut";
            miDeleteShortcutContextMenu.Click += new EventHandler(DeleteShortcut_Click);

            // Assigned here because both delete items exist only from this point on. With
            // DeleteShortcutsOnly true, the Delete key goes to "Delete Shortcut".
            miDeleteKeyContextMenu.ShortcutKeys = Keys.Delete;

            miRestoreDefaultShortcutsContextMenu = new ImageMenuItem();
            miRestoreDefaultShortcutsContextMenu.Text = "&Restore Default Shortcuts";
            miRestoreDefaultShortcutsContextMenu.Click += new EventHandler(RestoreDefaultShortcuts_Click);

            miExpandContextMenu = new ImageMenuItem();
            miExpandContextMenu.Text = "&Expand";
            miExpandContextMenu.ShortcutKeys = (Keys.Add | Keys.Control);
            miExpandContextMenu.Click += new EventHandler(Expand_Click);

            miCollapseContextMenu = new ImageMenuItem();
            miCollapseContextMenu.Text = "&Collapse";
            miCollapseContextMenu.ShortcutKeys = (Keys.Subtract | Keys.Control);
            miCollapseContextMenu.Click += new EventHandler(Collapse_Click);

            // When items can't be managed the menu holds New, a separator, Copy, Paste as a
            // Shortcut, a separator, Delete Shortcut, the optional Restore entry, a separator,
            // Expand and Collapse.
            menu.Items.Add(miNewContextMenu);
            menu.Items.Add(spBreak);
            if (CanManageItem)
                menu.Items.Add(miEditContextMenu);
            if (CanManageItem)
                menu.Items.Add(miRenameContextMenu);
            if (CanManageItem)
                menu.Items.Add(spBreak2);
            menu.Items.Add(miCopyContextMenu);
            if (CanManageItem)
                menu.Items.Add(miPasteContextMenu);
            menu.Items.Add(miPasteShortcutContextMenu);
            menu.Items.Add(spBreak3);
            if (CanManageItem)
                menu.Items.Add(miDeleteContextMenu);
            menu.Items.Add(miDeleteShortcutContextMenu); 
            if (ShowRestoreShortcutsMenuItem)
                menu.Items.Add(miRestoreDefaultShortcutsContextMenu);
            menu.Items.Add(spBreak4);
            menu.Items.Add(miExpandContextMenu);
            menu.Items.Add(miCollapseContextMenu);

            if (CanManageItem)
            {
                miNewContextMenu.DropDownItems.Add(miNewItemContextMenu);
                miNewContextMenu.DropDownItems.Add(spBreak5);
                miNewContextMenu.DropDownItems.Add(miNewShortcutContextMenu);
                miNewContextMenu.DropDownItems.Add(miNewCategoryContextMenu);
                miNewContextMenu.DropDownItems.Add(miNewSeparatorContextMenu);
            }
            else
            {
                miNewContextMenu.DropDownItems.Add(miNewShortcutContextMenu);
                miNewContextMenu.DropDownItems.Add(miNewCategoryContextMenu);
                miNewContextMenu.DropDownItems.Add(miNewSeparatorContextMenu);
            }

            // Storing the menu on the TreeView is how DestroyContextMenu later finds it. While a
            // menu exists, the label-edit handlers stay subscribed.
            TreeView.ContextMenuStrip = menu;
            
            TreeView.BeforeLabelEdit += TreeView_BeforeLabelEdit;
            TreeView.AfterLabelEdit += TreeView_AfterLabelEdit;

        }

        /// <summary>
        /// Each field is checked for null, so this can run before any menu exists and twice in a
        /// row. The label-edit handlers are removed only when a menu was found, which matches
        /// CreateContextMenu adding them only together with a menu.
        /// </summary>
        protected void DestroyContextMenu()
        {
            // Deallocate menu
            ContextMenuStrip menu = TreeView.ContextMenuStrip;
            if (menu != null)
            {
                TreeView.BeforeLabelEdit -= TreeView_BeforeLabelEdit;
                TreeView.AfterLabelEdit -= TreeView_AfterLabelEdit;

                menu.Items.Clear();
                // Removing a new delegate instance works because delegates are equal when they
                // share target and method.
                menu.Opened -= new EventHandler(ContextMenu_Opened);
                menu.Dispose();
                TreeView.ContextMenuStrip = null;
            }

            if (miNewShortcutContextMenu != null)
            {
                miNewShortcutContextMenu.Dispose();
                miNewShortcutContextMenu = null;
            }

            if (miNewContextMenu != null)
            {
                miNewContextMenu.DropDownItems.Clear();
                miNewContextMenu.Dispose();
                miNewContextMenu = null;
            }
            
            if (miNewItemContextMenu != null)
            {
                miNewItemContextMenu.Click -= NewItem_Click;
                miNewItemContextMenu.Dispose();
                miNewItemContextMenu = null;
            }

            if (miNewCategoryContextMenu != null)
            {
                miNewCategoryContextMenu.Click -= new EventHandler(NewCategory_Click);
                miNewCategoryContextMenu.Dispose();
                miNewCategoryContextMenu = null;
            }

            if (miNewSeparatorContextMenu != null)
            {
                miNewSeparatorContextMenu.Click -= new EventHandler(NewSeparator_Click);
                miNewSeparatorContextMenu.Dispose();
                miNewSeparatorContextMenu = null;
            }

            if (spBreak != null)
            {
                spBreak.Dispose();
                spBreak = null;
            }

            if (spBreak2 != null)
            {
                spBreak2.Dispose();
                spBreak2 = null;
            }

            if (spBreak3 != null)
            {
                spBreak3.Dispose();
                spBreak3 = null;
            }

            if (spBreak4 != null)
            {
                spBreak4.Dispose();
                spBreak4 = null;
            }

            if (spBreak5 != null)
            {
                spBreak5.Dispose();
                spBreak5 = null;
            }

            if (miEditContextMenu != null)
            {
                miEditContextMenu.Click -= new EventHandler(EditItem_Click);
                miEditContextMenu.Dispose();
                miEditContextMenu = null;
            }

            if (miCopyContextMenu != null)
            {
                miCopyContextMenu.Click -= new EventHandler(CopyItem_Click);
                miCopyContextMenu.Dispose();
                miCopyContextMenu = null;
            }

            if (miPasteContextMenu != null)
            {
                miPasteContextMenu.Click -= new EventHandler(PasteItem_Click);
                miPasteContextMenu.Dispose();
                miPasteContextMenu = null;
            }

            if (miPasteShortcutContextMenu != null)
            {
                miPasteShortcutContextMenu.Click -= new EventHandler(PasteAsShortcutItem_Click);
                miPasteShortcutContextMenu.Dispose();
                miPasteShortcutContextMenu = null;
            }

            if (miDeleteContextMenu != null)
            {
                miDeleteContextMenu.Click -= new EventHandler(DeleteItem_Click);            
                miDeleteContextMenu.Dispose();
                miDeleteContextMenu = null;
            }

            if (miDeleteShortcutContextMenu != null)
            {
                miDeleteShortcutContextMenu.Click -= new EventHandler(DeleteShortcut_Click);
                miDeleteShortcutContextMenu.Dispose();
                miDeleteShortcutContextMenu = null;
            }

            if (miRestoreDefaultShortcutsContextMenu != null)
            {
                miRestoreDefaultShortcutsContextMenu.Click -= new EventHandler(RestoreDefaultShortcuts_Click);
                miRestoreDefaultShortcutsContextMenu.Dispose();
                miRestoreDefaultShortcutsContextMenu = null;
            }
            if (miExpandContextMenu != null)
            {
                miExpandContextMenu.Click -= new EventHandler(Expand_Click);  
                miExpandContextMenu.Dispose();
                miExpandContextMenu = null;
            }

            if (miCollapseContextMenu != null)
            {
                miCollapseContextMenu.Click -= new EventHandler(Collapse_Click);
                miCollapseContextMenu.Dispose();
                miCollapseContextMenu = null;
            }
        }

        /// <summary>
        /// Takes the Delete key off its menu item while a label is edited, so pressing Delete edits
        /// the text instead of deleting the node.
        /// </summary>
        public void TreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            miDeleteKeyContextMenu.ShortcutKeys = Keys.None;
        }

        /// <summary>
        /// Puts the Delete key back once editing ends, on the same item that the rebuild assigned
        /// it to.
        /// </summary>
        public void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            miDeleteKeyContextMenu.ShortcutKeys = Keys.Delete;
        }

        /// <summary>
        /// Converts the cursor's screen position to tree coordinates. GetNodeAt returns null over
        /// empty space.
        /// </summary>
        private TreeNode GetNodeAtCursor()
        {
            Point cursorPosition = TreeView.PointToClient(Cursor.Position);
            return TreeView.GetNodeAt(cursorPosition);
        }

        /// <summary>
        /// Selects the node under the cursor, so a right-click on blank space clears the selection
        /// and disables the entries that need a node. When items can be managed, Edit and Rename
        /// work on folders and items; otherwise they work on folders only. For example, a selected
        /// separator (Tag null, index 3) disables Edit, Rename and Copy but leaves both delete
        /// entries enabled.
        /// </summary>
        internal void ContextMenu_Opened(object sender, EventArgs e)
        {
            TreeNode nodeAtCursor = GetNodeAtCursor();
            TreeView.SelectedNode = nodeAtCursor;

            if (CanManageItem)
            {
                bool folderMenusEnabled = TreeView.SelectedNode != null && (TreeView.SelectedNode.ImageIndex == 2 || TreeView.SelectedNode.Tag != null);
                miEditContextMenu.Enabled = folderMenusEnabled;
                miRenameContextMenu.Enabled = folderMenusEnabled;
            }
            else
            {
                bool folderMenusEnabled = TreeView.SelectedNode != null && TreeView.SelectedNode.ImageIndex == 2;
                miEditContextMenu.Enabled = folderMenusEnabled;
                miRenameContextMenu.Enabled = folderMenusEnabled;
            }
            miCopyContextMenu.Enabled = TreeView.SelectedNode != null && (TreeView.SelectedNode.ImageIndex == 2 || TreeView.SelectedNode.Tag != null);

            miDeleteContextMenu.Enabled = TreeView.SelectedNode != null;
            miDeleteContextMenu.Visible = !DeleteShortcutsOnly;
            miDeleteShortcutContextMenu.Enabled = TreeView.SelectedNode != null;
        }
        ImageMenuItem miNewShortcutContextMenu;
        /// <summary>
        /// Like the other context handlers below, it reports failures as a warning instead of
        /// letting them escape the menu click. New nodes go through CptViewTreeView.AddItemNode,
        /// not through this control's own AddItemNode.
        /// </summary>
        private void Contents_Item_Click(object sender, EventArgs e)
        {
            try
            {
                ImageMenuItem menuItem = (ImageMenuItem) sender;
                if (menuItem.Tag == null)
                    return;

                DBCpt cpt = (DBCpt) menuItem.Tag;
                CptViewTreeView.AddItemNode(cpt);
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to create new shortcut", "", ex);
            }
        }
        ImageMenuItem miNewContextMenu;
        private void NewItem_Click(object sender, EventArgs e)
        {
            try
            {
                CptViewTreeView.CreateCptItem();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to create new item", "", ex);
            }
        }
        ImageMenuItem miNewItemContextMenu;

        private void NewCategory_Click(object sender, EventArgs e)
        {
            try
            {
                CptViewTreeView.AddCategoryNode();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to create new folder category", "", ex);
            }
        }
        ImageMenuItem miNewCategoryContextMenu;

        private void NewSeparator_Click(object sender, EventArgs e)
        {
            try
            {
                CptViewTreeView.AddSeparatorNode();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to create new separator", "", ex);
            }
        }
        ImageMenuItem miNewSeparatorContextMenu;

        /// <summary>
        /// The entry is enabled only with a suitable selection, so the node passed is normally not
        /// null.
        /// </summary>
        private void EditItem_Click(object sender, EventArgs e)
        {
            try
            {
                CptViewTreeView.EditItem(TreeView.SelectedNode);
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to edit item", "", ex);
            }
        }
        ImageMenuItem miEditContextMenu;
        /// <summary>
        /// Requires a selection and then HandleManagedItem before it renames. A failed check
        /// returns without any message.
        /// </summary>
        private void RenameItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (TreeView.SelectedNode == null)
                    return;

                if (!HandleManagedItem())
                    return;

                CptViewTreeView.RenameSelectedItem();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to rename item", "", ex);
            }
        }
        ImageMenuItem miRenameContextMenu;

        /// <summary>
        /// The same name is passed to the copy and to both paste actions.
        /// </summary>
        private string ClipboardName
        {
            get { return "TaskMerlinView"; }
        }

        private void CopyItem_Click(object sender, EventArgs e)
        { 
            try
            {
                Manage.ClipCopyNode(CptViewTreeView.GetSelectedNode(), ClipboardName);
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to copy item to the clipboard", "", ex);
            }
        }
        ImageMenuItem miCopyContextMenu;

        /// <summary>
        /// A full paste passes false and then refreshes through UpdateNodes. The shortcut paste
        /// below passes true and skips both HandleManagedItem and UpdateNodes.
        /// </summary>
        private void PasteItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!HandleManagedItem())
                    return;

                Manage.ClipPasteNode(Layer, ClipboardName, CptViewTreeView.AddNode, false);
                CptViewTreeView.UpdateNodes();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to paste item", "", ex);
            }
        }
        ImageMenuItem miPasteContextMenu;

        private void PasteAsShortcutItem_Click(object sender, EventArgs e)
        {
            try
            {
                Manage.ClipPasteNode(Layer, ClipboardName, CptViewTreeView.AddNode, true);
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to paste shortcut", "", ex);
            }
        }
        ImageMenuItem miPasteShortcutContextMenu;

        private void DeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                CptViewTreeView.DeleteSelectedItem();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to delete item", "", ex);
            }
        }
        ImageMenuItem miDeleteContextMenu;

        private void DeleteShortcut_Click(object sender, EventArgs e)
        { 
            try
            {
                CptViewTreeView.DeleteSelectedShortcut();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to delete item", "", ex);
            }
        }
        ImageMenuItem miDeleteShortcutContextMenu;
        ImageMenuItem miRestoreDefaultShortcutsContextMenu;
        /// <summary>
        /// Read when the menu is built, to decide whether the Restore entry is added, and again
        /// when that entry is clicked.
        /// </summary>
        protected bool ShowRestoreShortcutsMenuItem;

        private void RestoreDefaultShortcuts_Click(object sender, EventArgs e)
        {
            try
            {
                if (ShowRestoreShortcutsMenuItem)
                    CptViewTreeView.RestoreDefaultShortcuts();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to restore default shortcuts", "", ex);
            }
        }

        /// <summary>
        /// Expands the selected node and every node below it through the recursive Expand, while
        /// Collapse_Click calls Collapse on the selected node only.
        /// </summary>
        private void Expand_Click(object sender, EventArgs e)
        {
            try
            {
                if (TreeView.SelectedNode == null)
                    return;
                Expand(TreeView.SelectedNode);
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to expand node", "", ex);
            }
        }
        ImageMenuItem miExpandContextMenu;

        private void Collapse_Click(object sender, EventArgs e)
        {
            try
            {
                if (TreeView.SelectedNode == null)
                    return;
                TreeView.SelectedNode.Collapse();
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Unable to collapse node", "", ex);
            }
        }
        ImageMenuItem miCollapseContextMenu;

        /// <summary>
        /// Recurses once per level, so the stack depth grows with the depth of the subtree. A null
        /// node ends the call at once.
        /// </summary>
        private void Expand(TreeNode node)
        {
            if (node == null)
                return;

            node.Expand();

            foreach (TreeNode subNode in node.Nodes)
            {
                Expand(subNode);
            }

        }

        #endregion
    }
}
