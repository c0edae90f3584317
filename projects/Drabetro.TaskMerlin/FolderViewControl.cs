/*
 * Hosts a toolbar and a folder tree for the folders pane, and ties them to an ExplorerController
 * and an ItemCptTreeView passed in through Initialize. Initialize stores both references, fills
 * the Level and New drop-downs, applies button visibility from the login's settings, builds the
 * context menu and subscribes to tree, drag and inline-edit events. Terminate undoes these steps
 * in reverse and then nulls both references; almost every member reads through them, so the
 * control works only between the two calls. The context menu records the cpt under the cursor when
 * it opens, each click acts on that cpt, and the cpt is cleared afterwards. Drops move tree nodes
 * or dragged item rows into the node under the mouse, or import FileGroupDescriptor data there;
 * the selection from before the drag is restored if the drag leaves. A right-aligned drop-down of
 * check items shows or hides each toolbar button, writes the choice back to FolderViewButtons and
 * recomputes which separators show.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using Drabetro.TaskMerlin.CptControls;
using Drabetro.TaskMerlin.Cpts;
using System.Runtime.InteropServices;
using Drabetro.TaskMerlin.DB;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
    /// <summary>Provides the folder view in the Folders pane</summary>
    public partial class FolderViewControl : System.Windows.Forms.UserControl
	{


		#region Win Form Designer support -------------------------------------------------

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the designer's component container; a call from the
			// finalizer path skips it and goes straight to the base class.
			if (disposing)
			{
				// The null check lets Dispose run when no component container was ever created.
				if ((components != null))
				{
					components.Dispose();
				}
			}
			// Base disposal runs on both paths and comes last, after this control's own container,
			// and UserControl then releases the child controls such as the toolbar and the tree
			// view.
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        internal System.Windows.Forms.ToolStrip FolderToolStrip;
        /// <summary>
        /// Its checked look is set only by SetEditInplaceChecked from the inline-editing events,
        /// because the button has no CheckOnClick.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton EditInplaceButton;
        internal System.Windows.Forms.ToolStripSeparator ToolbarSeparator0;
        /// <summary>
        /// This button has CheckOnClick, so each click flips Checked, and ViewItemsButton_Click
        /// passes that new state to ShowAllItems.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton ViewItemsButton;
        internal System.Windows.Forms.ToolStripButton NewFolderButton;
        /// <summary>
        /// The button part creates an item of the default type, and its drop-down is replaced by
        /// RebuildNewItemDropDown whenever item type rows change.
        /// </summary>
        internal System.Windows.Forms.ToolStripSplitButton NewItemSplitButton;
        /// <summary>
        /// Right-aligned and never moved to the overflow, this drop-down holds one CheckOnClick
        /// item per toolbar button plus two reset items; checking an item shows its button.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton AddRemoveButtonsDropDown;
        internal System.Windows.Forms.ToolStripMenuItem EditInplaceMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ViewItemsMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem NewFolderMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem NewItemMenuItem;
        private System.Windows.Forms.ToolStripSeparator AddRemoveSeparator0;
        /// <summary>
        /// Replaces the stored button settings with a new default object and applies it.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem ResetToolbarMenuItem;
        /// <summary>
        /// Turns every button flag on and applies the result.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem ResetFullToolbarMenuItem;
        /// <summary>
        /// Docked to fill the space under the toolbar; HideSelection false keeps the selected node
        /// highlighted while focus is elsewhere.
        /// </summary>
        internal System.Windows.Forms.TreeView FoldersTreeView;
        /// <summary>
        /// Opens the edit window for the selected cpt rather than editing its label in place.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton tbEdit;
        internal System.Windows.Forms.ToolStripButton DeleteItemButton;
        internal System.Windows.Forms.ToolStripMenuItem EditMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem DeleteItemMenuItem;
        internal System.Windows.Forms.ToolStripButton NewProjectButton;
        internal System.Windows.Forms.ToolStripMenuItem NewProjectMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
        /// <summary>
        /// Its items are not created by the designer; InitializeButtons adds nine numbered levels,
        /// a separator and an All Levels entry.
        /// </summary>
        internal System.Windows.Forms.ToolStripDropDownButton LevelDropDown;
        internal System.Windows.Forms.ToolStripMenuItem LevelMenuItem;
        /// <summary>
        /// The shift-down and shift-up buttons are shown and hidden as a pair by their check items'
        /// handlers.
        /// </summary>
        internal System.Windows.Forms.ToolStripButton ShiftDownButton;
        internal System.Windows.Forms.ToolStripButton ShiftUpButton;
        internal System.Windows.Forms.ToolStripMenuItem ShiftDownMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ShiftUpMenuItem;
        /// <summary>
        /// Separator visibility is not stored anywhere; UpdateSeparators derives it from the
        /// buttons in front of each separator.
        /// </summary>
        internal System.Windows.Forms.ToolStripSeparator ToolbarSeparator1;
        internal System.Windows.Forms.ToolStripButton PrintButton;
        internal System.Windows.Forms.ToolStripSeparator ToolbarSeparator2;
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the toolbar with its buttons in display order, the add or remove drop-down whose
        /// check items parallel the buttons, and the tree docked below the 25 pixel toolbar. Images
        /// are loaded from the control's resources under designer names such as tbEditInplace,
        /// which differ from the field names. The New drop-down and the Level items are left empty
        /// here and are filled at run time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderViewControl));
            this.FolderToolStrip = new System.Windows.Forms.ToolStrip();
            this.EditInplaceButton = new System.Windows.Forms.ToolStripButton();
            this.tbEdit = new System.Windows.Forms.ToolStripButton();
            this.ToolbarSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.NewFolderButton = new System.Windows.Forms.ToolStripButton();
            this.NewProjectButton = new System.Windows.Forms.ToolStripButton();
            this.NewItemSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolbarSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ViewItemsButton = new System.Windows.Forms.ToolStripButton();
            this.ShiftDownButton = new System.Windows.Forms.ToolStripButton();
            this.ShiftUpButton = new System.Windows.Forms.ToolStripButton();
            this.LevelDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolbarSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.PrintButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteItemButton = new System.Windows.Forms.ToolStripButton();
            this.AddRemoveButtonsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.EditInplaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShiftDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShiftUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LevelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddRemoveSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.ResetToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetFullToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FoldersTreeView = new System.Windows.Forms.TreeView();
            this.FolderToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            //tbFolders
            //
            this.FolderToolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FolderToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.FolderToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.EditInplaceButton, this.tbEdit, this.ToolbarSeparator0, this.NewFolderButton, this.NewProjectButton, this.NewItemSplitButton, this.ToolbarSeparator1, this.ViewItemsButton, this.ShiftUpButton, this.ShiftDownButton, this.LevelDropDown, this.ToolbarSeparator2, this.PrintButton, this.DeleteItemButton, this.AddRemoveButtonsDropDown });
            this.FolderToolStrip.Location = new System.Drawing.Point(0, 0);
            this.FolderToolStrip.Name = "tbFolders";
            this.FolderToolStrip.Size = new System.Drawing.Size(407, 25);
            this.FolderToolStrip.TabIndex = 21;
            //
            //tbEditInplace
            //
            this.EditInplaceButton.Image = (System.Drawing.Image)resources.GetObject("tbEditInplace.Image");
            this.EditInplaceButton.Name = "tbEditInplace";
            this.EditInplaceButton.Size = new System.Drawing.Size(23, 22);
            this.EditInplaceButton.ToolTipText = "Edit items within the tree";
            //
            //tbEdit
            //
            this.tbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbEdit.Image = (System.Drawing.Image)resources.GetObject("tbEdit.Image");
            this.tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbEdit.Name = "tbEdit";
            this.tbEdit.Size = new System.Drawing.Size(23, 22);
            this.tbEdit.ToolTipText = "Open window to edit the selected item";
            //
            //tbSeparator0
            //
            this.ToolbarSeparator0.Name = "tbSeparator0";
            this.ToolbarSeparator0.Size = new System.Drawing.Size(6, 25);
            //
            //tbNewFolder
            //
            this.NewFolderButton.Image = (System.Drawing.Image)resources.GetObject("tbNewFolder.Image");
            this.NewFolderButton.Name = "tbNewFolder";
            this.NewFolderButton.Size = new System.Drawing.Size(23, 22);
            this.NewFolderButton.ToolTipText = "Create a new folder";
            //
            //tbNewProject
            //
            this.NewProjectButton.Image = (System.Drawing.Image)resources.GetObject("tbNewProject.Image");
            this.NewProjectButton.Name = "tbNewProject";
            this.NewProjectButton.Size = new System.Drawing.Size(23, 22);
            this.NewProjectButton.ToolTipText = "Create a new project";
            //
            //tbNewItem
            //
            this.NewItemSplitButton.Image = (System.Drawing.Image)resources.GetObject("tbNewItem.Image");
            this.NewItemSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewItemSplitButton.Name = "tbNewItem";
            this.NewItemSplitButton.Size = new System.Drawing.Size(32, 22);
            this.NewItemSplitButton.ToolTipText = "Create a new item";
            //
            //tbSeparator1
            //
            this.ToolbarSeparator1.Name = "tbSeparator1";
            this.ToolbarSeparator1.Size = new System.Drawing.Size(6, 25);
            //
            //tbViewItems
            //
            this.ViewItemsButton.CheckOnClick = true;
            this.ViewItemsButton.Image = (System.Drawing.Image)resources.GetObject("tbViewItems.Image");
            this.ViewItemsButton.Name = "tbViewItems";
            this.ViewItemsButton.Size = new System.Drawing.Size(23, 22);
            this.ViewItemsButton.ToolTipText = "Show non-folder items";
            //
            //tbShiftDown
            //
            this.ShiftDownButton.Image = (System.Drawing.Image)resources.GetObject("tbShiftDown.Image");
            this.ShiftDownButton.Name = "tbShiftDown";
            this.ShiftDownButton.Size = new System.Drawing.Size(23, 22);
            this.ShiftDownButton.ToolTipText = "Shift folder down";
            //
            //tbShiftUp
            //
            this.ShiftUpButton.Image = (System.Drawing.Image)resources.GetObject("tbShiftUp.Image");
            this.ShiftUpButton.Name = "tbShiftUp";
            this.ShiftUpButton.Size = new System.Drawing.Size(23, 22);
            this.ShiftUpButton.ToolTipText = "Shift folder up";
            //
            //tbLevel
            //
            this.LevelDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LevelDropDown.Image = (System.Drawing.Image)resources.GetObject("tbLevel.Image");
            this.LevelDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LevelDropDown.Name = "tbLevel";
            this.LevelDropDown.Size = new System.Drawing.Size(29, 22);
            this.LevelDropDown.ToolTipText = "Expand folders to the specified level";
            //
            //tbSeparator2
            //
            this.ToolbarSeparator2.Name = "tbSeparator2";
            this.ToolbarSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            //tbPrint
            //
            this.PrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintButton.Image = (System.Drawing.Image)resources.GetObject("tbPrint.Image");
            this.PrintButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintButton.Name = "tbPrint";
            this.PrintButton.Size = new System.Drawing.Size(23, 22);
            this.PrintButton.ToolTipText = "Print items in the tree";
            //
            //tbDeleteItem
            //
            this.DeleteItemButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteItemButton.Image = (System.Drawing.Image)resources.GetObject("tbDeleteItem.Image");
            this.DeleteItemButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteItemButton.Name = "tbDeleteItem";
            this.DeleteItemButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteItemButton.ToolTipText = "Delete the selected item";
            //
            //tbAddRemoveButtons
            //
            this.AddRemoveButtonsDropDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.AddRemoveButtonsDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.AddRemoveButtonsDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.EditInplaceMenuItem, this.EditMenuItem, this.NewFolderMenuItem, this.NewProjectMenuItem, this.NewItemMenuItem, this.ViewItemsMenuItem, this.ShiftUpMenuItem, this.ShiftDownMenuItem, this.LevelMenuItem, this.PrintMenuItem, this.DeleteItemMenuItem, this.AddRemoveSeparator0, this.ResetToolbarMenuItem, this.ResetFullToolbarMenuItem });
            this.AddRemoveButtonsDropDown.Image = (System.Drawing.Image)resources.GetObject("tbAddRemoveButtons.Image");
            this.AddRemoveButtonsDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRemoveButtonsDropDown.Name = "tbAddRemoveButtons";
            this.AddRemoveButtonsDropDown.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.AddRemoveButtonsDropDown.Size = new System.Drawing.Size(13, 22);
            this.AddRemoveButtonsDropDown.Text = "Add or Remove Buttons";
            //
            //miAREditInplace
            //
            this.EditInplaceMenuItem.CheckOnClick = true;
            this.EditInplaceMenuItem.Image = (System.Drawing.Image)resources.GetObject("miAREditInplace.Image");
            this.EditInplaceMenuItem.Name = "miAREditInplace";
            this.EditInplaceMenuItem.Size = new System.Drawing.Size(278, 22);
            this.EditInplaceMenuItem.Text = "Edit items within the tree";
            //
            //miAREdit
            //
            this.EditMenuItem.CheckOnClick = true;
            this.EditMenuItem.Image = (System.Drawing.Image)resources.GetObject("miAREdit.Image");
            this.EditMenuItem.Name = "miAREdit";
            this.EditMenuItem.Size = new System.Drawing.Size(278, 22);
            this.EditMenuItem.Text = "Open window to edit the selected item";
            //
            //miARNewFolder
            //
            this.NewFolderMenuItem.CheckOnClick = true;
            this.NewFolderMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARNewFolder.Image");
            this.NewFolderMenuItem.Name = "miARNewFolder";
            this.NewFolderMenuItem.Size = new System.Drawing.Size(278, 22);
            this.NewFolderMenuItem.Text = "Create a new folder";
            //
            //miARNewProject
            //
            this.NewProjectMenuItem.CheckOnClick = true;
            this.NewProjectMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARNewProject.Image");
            this.NewProjectMenuItem.Name = "miARNewProject";
            this.NewProjectMenuItem.Size = new System.Drawing.Size(278, 22);
            this.NewProjectMenuItem.Text = "Create a new project";
            //
            //miARNewItem
            //
            this.NewItemMenuItem.CheckOnClick = true;
            this.NewItemMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARNewItem.Image");
            this.NewItemMenuItem.Name = "miARNewItem";
            this.NewItemMenuItem.Size = new System.Drawing.Size(278, 22);
            this.NewItemMenuItem.Text = "Create a new item";
            //
            //miARViewItems
            //
            this.ViewItemsMenuItem.CheckOnClick = true;
            this.ViewItemsMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARViewItems.Image");
            this.ViewItemsMenuItem.Name = "miARViewItems";
            this.ViewItemsMenuItem.Size = new System.Drawing.Size(278, 22);
            this.ViewItemsMenuItem.Text = "Show non-folder items";
            //
            //miARShiftDown
            //
            this.ShiftDownMenuItem.CheckOnClick = true;
            this.ShiftDownMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARShiftDown.Image");
            this.ShiftDownMenuItem.Name = "miARShiftDown";
            this.ShiftDownMenuItem.Size = new System.Drawing.Size(278, 22);
            this.ShiftDownMenuItem.Text = "Shift folder down";
            //
            //miARShiftUp
            //
            this.ShiftUpMenuItem.CheckOnClick = true;
            this.ShiftUpMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARShiftUp.Image");
            this.ShiftUpMenuItem.Name = "miARShiftUp";
            this.ShiftUpMenuItem.Size = new System.Drawing.Size(278, 22);
            this.ShiftUpMenuItem.Text = "Shift folder up";
            //
            //miARLevel
            //
            this.LevelMenuItem.CheckOnClick = true;
            this.LevelMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARLevel.Image");
            this.LevelMenuItem.Name = "miARLevel";
            this.LevelMenuItem.Size = new System.Drawing.Size(278, 22);
            this.LevelMenuItem.Text = "Expand folders to the specified level";
            //
            //miARPrint
            //
            this.PrintMenuItem.CheckOnClick = true;
            this.PrintMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARPrint.Image");
            this.PrintMenuItem.Name = "miARPrint";
            this.PrintMenuItem.Size = new System.Drawing.Size(278, 22);
            this.PrintMenuItem.Text = "Print items in the tree";
            //
            //miARDeleteItem
            //
            this.DeleteItemMenuItem.CheckOnClick = true;
            this.DeleteItemMenuItem.Image = (System.Drawing.Image)resources.GetObject("miARDeleteItem.Image");
            this.DeleteItemMenuItem.Name = "miARDeleteItem";
            this.DeleteItemMenuItem.Size = new System.Drawing.Size(278, 22);
            this.DeleteItemMenuItem.Text = "Delete item";
            //
            //miARSeparator0
            //
            this.AddRemoveSeparator0.Name = "miARSeparator0";
            this.AddRemoveSeparator0.Size = new System.Drawing.Size(275, 6);
            //
            //miARResetToolbar
            //
            this.ResetToolbarMenuItem.Name = "miARResetToolbar";
            this.ResetToolbarMenuItem.Size = new System.Drawing.Size(278, 22);
            this.ResetToolbarMenuItem.Text = "Add default buttons only";
            //
            //miRResetFullToolbar
            //
            this.ResetFullToolbarMenuItem.Name = "miRResetFullToolbar";
            this.ResetFullToolbarMenuItem.Size = new System.Drawing.Size(278, 22);
            this.ResetFullToolbarMenuItem.Text = "Add all buttons";
            //
            //tvFolders
            //
            this.FoldersTreeView.AllowDrop = true;
            this.FoldersTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FoldersTreeView.HideSelection = false;
            this.FoldersTreeView.HotTracking = true;
            this.FoldersTreeView.Location = new System.Drawing.Point(0, 25);
            this.FoldersTreeView.Name = "tvFolders";
            this.FoldersTreeView.ShowRootLines = false;
            this.FoldersTreeView.Size = new System.Drawing.Size(407, 178);
            this.FoldersTreeView.TabIndex = 22;
            this.FoldersTreeView.TabStop = false;
            //
            //FolderViewControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FoldersTreeView);
            this.Controls.Add(this.FolderToolStrip);
            this.Name = "FolderViewControl";
            this.Size = new System.Drawing.Size(407, 203);
            this.FolderToolStrip.ResumeLayout(false);
            this.FolderToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        /// <summary>True if the specified node can receive a drop</summary>
        internal bool CanDrop(System.Windows.Forms.TreeNode e)
        {
            // Every node is accepted, a null node included, so any cursor position counts as a
            // valid drop target; in TreeView_DragDrop only the separate p != null test turns a
            // node-move drop away.
            return true;
        }

        /// <summary>True if the node under the drag position can receive the drop</summary>
        internal bool CanDrop(System.Windows.Forms.DragEventArgs e)
        {
            // Determine which node is under the mouse
            System.Drawing.Point pt = Explorer.FoldersPane.FolderTree.TreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            // The drag coordinates are screen coordinates, so they are converted to tree client
            // coordinates before hit testing; GetNodeAt gives null over empty space, which CanDrop
            // still accepts.
            System.Windows.Forms.TreeNode p = Explorer.FoldersPane.FolderTree.TreeView.GetNodeAt(pt);
            return CanDrop(p);
        }


        /// <summary>True if all the specified items can be dragged</summary>
        internal bool IsMovable(CptList e)
        {
            // Stops at the first item that cannot be moved; an empty list returns true.
            foreach (ItemCpt i in e)
            {
                if (!IsMovable(i.ID)) { return false; }
            }
            return true;
        }

        /// <summary>True if the specified cpt can be dragged, meaning it is not a system cpt</summary>
        internal bool IsMovable(int CptId)
        {
            // The ID is resolved to the tree node that shows it, so this overload applies the same
            // rule as the node overload below.
            System.Windows.Forms.TreeNode p = Explorer.FoldersPane.FolderTree.FindNodeByID(CptId);
            return IsMovable(p);
        }
        
        /// <summary>True if the specified node can be dragged, meaning its cpt is not a system cpt</summary>
        internal bool IsMovable(System.Windows.Forms.TreeNode node)
        {
            // A node that maps to no cpt counts as movable; only a cpt whose IsSystem is true
            // blocks the drag.
            ItemCpt cpt = Explorer.FoldersPane.FolderTree.Cpt(node);
            if (cpt != null && cpt.IsSystem)
            {
                return false;
            }
            return true;
        }


        /// <summary>True if the treeview can originate the specified drag</summary>
        internal bool IsMovable(System.Windows.Forms.ItemDragEventArgs e)
        {
            // Right-button and middle-button drags are refused before the node is examined, so
            // only left-button drags reach DoDragDrop in TreeView_ItemDrag.
            if (e.Button != System.Windows.Forms.MouseButtons.Left) { return false; }
            return IsMovable((System.Windows.Forms.TreeNode)e.Item);
        }

        /// <summary>True if the drag event is a treenode and is dragable, otherwise true</summary>
        internal bool IsMovable(System.Windows.Forms.DragEventArgs e)
        {
            // The data is looked up under the full type name, which is the format DoDragDrop uses
            // to store a TreeNode. Item rows and FileGroupDescriptor data fall through to true, so
            // only a tree node drag can be refused here.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                System.Windows.Forms.TreeNode p = (System.Windows.Forms.TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                return IsMovable(p);
            }
            
            return true;
        }



        /// <summary>Position in the context menu at which the New menu is inserted</summary>
        internal int NewItemMenuIndex
        {
            get
            {
                // Matches CreateContextMenu, which adds the New item first, so RebuildNewItemMenu
                // puts the rebuilt item back at the top of the menu.
                return 0;
            }
        }


        private void AddContextMenu()
        {
            // Delegates to CreateContextMenu, which destroys any earlier menu first, so calling it
            // twice still leaves one menu.
            CreateContextMenu();
        }

        private void RemoveContextMenu()
        {
            // Delegates to DestroyContextMenu, which checks every field for null and so also copes
            // with a menu that was never built.
            DestroyContextMenu();
        }

        /// <summary>Generate the folder view context menu</summary>
        internal void CreateContextMenu()
        {
            // Tearing down first removes the handlers from items of any earlier build and disposes
            // those items, so a rebuild leaves no duplicate Click subscriptions.
            DestroyContextMenu();


            // The strip is built over the item type attribute's simple image list.
            // RebuildNewItemMenu later casts the tree's ContextMenuStrip back to ImageContextMenu,
            // so the strip must stay that type.
            ImageContextMenu contextmenu = new ImageContextMenu(DBLayers.Attributes.ItemType.SimpleImageList);
            // Each time the menu appears, the Opened handler captures the cpt under the cursor and
            // sets the enabled states; DestroyContextMenu removes this subscription.
            contextmenu.Opened += ContextMenu_Opened;

            // The New submenu is built from the item type tree, with ContextMenu_ClickMenu as its
            // click handler. It is held in its own field because RebuildNewItemMenu replaces this
            // item alone when item types change.
            NewItemContextMenu = NewItemTypeMenuItem(contextmenu);

            // It is added first, at index 0, which NewItemMenuIndex relies on.
            contextmenu.Items.Add(NewItemContextMenu);


            ContextSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator0);


            CopyItemMenu = new ImageMenuItem();
            CopyItemMenu.Text = "&Copy";
            // Shortcut keys work only while their item is enabled, which is why
            // TreeView_BeforeLabelEdit disables the menu items during label editing.
            CopyItemMenu.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            // Every fixed item shares ContextMenu_ClickItem, which finds the clicked item by
            // comparing the sender with these fields, so each field must keep pointing at the item
            // actually added to the menu.
            CopyItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(CopyItemMenu);

            PasteItemMenu = new ImageMenuItem();
            PasteItemMenu.Text = "&Paste";
            PasteItemMenu.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
            PasteItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(PasteItemMenu);



            ContextSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator1);
            MoveItemMenu = new ImageMenuItem();
            MoveItemMenu.Text = "&Move to Folder...";
            MoveItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(MoveItemMenu);
            DeleteItemMenu = new ImageMenuItem();
            DeleteItemMenu.Text = "&Delete";
            // Plain Delete is the menu shortcut, while TreeView_KeyDown handles Shift+Delete with
            // the same RemoveItem call.
            DeleteItemMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            DeleteItemMenu.Image = Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbarImages.BinIcon;
            DeleteItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(DeleteItemMenu);



            EditInplaceContextItem = new ImageMenuItem();
            EditInplaceContextItem.Text = "Edit &In-Place";
            // F2 also toggles editing through TreeView_KeyDown, and both paths end in a ToggleEdit
            // call.
            EditInplaceContextItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            EditInplaceContextItem.Image = Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbarImages.Edit;
            EditInplaceContextItem.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(EditInplaceContextItem);


            ContextSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator2);
            // ContextMenu_Opened enables Sort and Find only when the context cpt has children.
            SortBySummaryMenu = new ImageMenuItem();
            SortBySummaryMenu.Text = "&Sort by Summary";
            SortBySummaryMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(SortBySummaryMenu);
            FindInFolderMenu = new ImageMenuItem();
            FindInFolderMenu.Text = "&Find in Folder...";
            FindInFolderMenu.Image = Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbarImages.FindIcon;
            FindInFolderMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(FindInFolderMenu);

            ContextSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator3);
            ExpandItemMenu = new ImageMenuItem();
            ExpandItemMenu.Text = "&Expand...";
            // Keys.Add and Keys.Subtract are the numeric keypad plus and minus keys, so the
            // shortcuts are Control with those keys.
            ExpandItemMenu.ShortcutKeys = System.Windows.Forms.Keys.Add | System.Windows.Forms.Keys.Control;
            ExpandItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(ExpandItemMenu);
            CollapseItemMenu = new ImageMenuItem();
            CollapseItemMenu.Text = "&Collapse...";
            CollapseItemMenu.ShortcutKeys = System.Windows.Forms.Keys.Subtract | System.Windows.Forms.Keys.Control;
            CollapseItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(CollapseItemMenu);


            ContextSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator4);
            PrintMenu = new ImageMenuItem();
            PrintMenu.Text = "&Print";
            // The Print and Print Preview parent items have no Click handler; only their sub-items
            // act.
            contextmenu.Items.Add(PrintMenu);
            // Each numbered print item pairs with the preview item of the same number, and
            // ContextMenu_ClickItem sends both to the same Print call, differing only in the
            // preview flag.
            OutlinePrintMenu1 = new ImageMenuItem();
            OutlinePrintMenu1.Text = "&Folders and Item Grid...";
            OutlinePrintMenu1.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu1);
            OutlinePrintMenu2 = new ImageMenuItem();
            OutlinePrintMenu2.Text = "Folders and &Items...";
            OutlinePrintMenu2.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu2);
            OutlinePrintMenu3 = new ImageMenuItem();
            OutlinePrintMenu3.Text = "Folder &Outline...";
            OutlinePrintMenu3.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu3);
            OutlinePrintMenu4 = new ImageMenuItem();
            OutlinePrintMenu4.Text = "Item &Grid...";
            OutlinePrintMenu4.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu4);
            OutlinePrintMenu5 = new ImageMenuItem();
            OutlinePrintMenu5.Text = "&Item...";
            OutlinePrintMenu5.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu5);

            PrintSeparator = new System.Windows.Forms.ToolStripSeparator();
            PrintMenu.DropDownItems.Add(PrintSeparator);
            // The HTML entry has no preview counterpart; it calls PrintFolderGrid with preview off
            // and the HTML flag on.
            OutlinePrintMenu6 = new ImageMenuItem();
            OutlinePrintMenu6.Text = "Folders and Item Grid (&HTML)...";
            OutlinePrintMenu6.Click += ContextMenu_ClickItem;
            PrintMenu.DropDownItems.Add(OutlinePrintMenu6);


            PreviewMenu = new ImageMenuItem();
            PreviewMenu.Text = "Print Pre&view";
            contextmenu.Items.Add(PreviewMenu);
            PreviewMenu1 = new ImageMenuItem();
            PreviewMenu1.Text = "&Folders and Item Grid...";
            PreviewMenu1.Click += ContextMenu_ClickItem;
            PreviewMenu.DropDownItems.Add(PreviewMenu1);
            PreviewMenu2 = new ImageMenuItem();
            PreviewMenu2.Text = "Folders and &Items...";
            PreviewMenu2.Click += ContextMenu_ClickItem;
            PreviewMenu.DropDownItems.Add(PreviewMenu2);
            PreviewMenu3 = new ImageMenuItem();
            PreviewMenu3.Text = "Folder &Outline...";
            PreviewMenu3.Click += ContextMenu_ClickItem;
            PreviewMenu.DropDownItems.Add(PreviewMenu3);
            PreviewMenu4 = new ImageMenuItem();
            PreviewMenu4.Text = "Item &Grid...";
            PreviewMenu4.Click += ContextMenu_ClickItem;
            PreviewMenu.DropDownItems.Add(PreviewMenu4);
            PreviewMenu5 = new ImageMenuItem();
            PreviewMenu5.Text = "&Item...";
            PreviewMenu5.Click += ContextMenu_ClickItem;
            PreviewMenu.DropDownItems.Add(PreviewMenu5);



            ContextSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator5);
            ToolsMenu = new ImageMenuItem();
            ToolsMenu.Text = "&Tools";
            contextmenu.Items.Add(ToolsMenu);
            RestoreColorsMenu = new ImageMenuItem();
            RestoreColorsMenu.Text = "&Restore Item Color Settings...";
            RestoreColorsMenu.Click += ContextMenu_ClickItem;
            // The permission is read when the menu is built, and ContextMenu_Opened does not check
            // it again.
            RestoreColorsMenu.Enabled = DBLayers.LoginCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.CanSetColors;
            ToolsMenu.DropDownItems.Add(RestoreColorsMenu);


            ContextSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            contextmenu.Items.Add(ContextSeparator6);


            EditItemMenu = new ImageMenuItem();
            EditItemMenu.Text = "&Edit Item...";
            EditItemMenu.Image = Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbarImages.EditWindowIcon;
            EditItemMenu.Click += ContextMenu_ClickItem;
            contextmenu.Items.Add(EditItemMenu);

            // The "Empty Bin" item is only kept in the menu while the bin is the context item
            EmptyBinMenu = new ImageMenuItem();
            EmptyBinMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            EmptyBinMenu.Text = "&Empty Bin";
            EmptyBinMenu.Click += ContextMenu_ClickItem;
            // As with Restore Colors, CanPermanentlyDelete is read once here and not rechecked
            // when the menu opens.
            EmptyBinMenu.Enabled = DBLayers.LoginCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.Item.CanPermanentlyDelete;
            // It is appended at the end here, but ContextMenu_Opened removes it at each opening
            // that finds a cpt and reinserts it for the bin cpt.
            contextmenu.Items.Add(EmptyBinMenu);
            EmptyBinMenu.Image = Drabetro.TaskMerlin.Resources.FoldersToolbar.FoldersToolbarImages.BinIcon;




            // Attaching the strip to the tree makes right clicks open it, and DestroyContextMenu
            // reads it back from this property to dispose it.
            TreeView.ContextMenuStrip = contextmenu;
        }

        /// <summary>Destroys all the folder  context menu dynamic items</summary>
        private void DestroyNewItemContextMenu()
        {
            if (NewItemContextMenu != null)
            {
                // DestroyImageMenuItems gets the same handler that NewItemTypeMenuItem passed when
                // it filled the submenu, so the generated type items are processed with it before
                // their parent is disposed.
                Cpts.Control.DestroyImageMenuItems(NewItemContextMenu.DropDownItems, ContextMenu_ClickMenu);
                NewItemContextMenu.Dispose();
                // Nulling the field makes a second call skip this block.
                NewItemContextMenu = null;
            }
        }

        /// <summary>Destroys the folder context menu</summary>
        internal void DestroyContextMenu()
        {
            // Here we have to destroy the static items specifically because they are referenced by variables - the dynamic ones are destroyed below
            System.Windows.Forms.ContextMenuStrip contextmenu = TreeView.ContextMenuStrip;
            // Null when the menu was never built or has already been destroyed.
            if (contextmenu != null)
            {
                // The items are cleared before the strip is disposed, so the strip's own disposal
                // does not take the tracked items with it; each tracked item is disposed below
                // with its handler removed.
                contextmenu.Items.Clear();
                contextmenu.Opened -= ContextMenu_Opened;
                contextmenu.Dispose();
                // Until CreateContextMenu runs again, TreeView.ContextMenuStrip stays null, and
                // RebuildNewItemMenu cannot be used in that gap.
                TreeView.ContextMenuStrip = null;
                contextmenu = null;
            }

            // Dynamic items are destroyed here
            DestroyNewItemContextMenu();


            // Each field is disposed only if it is set and is nulled afterwards, so this method
            // can run any number of times.
            if (ContextSeparator0 != null) { ContextSeparator0.Dispose(); ContextSeparator0 = null; }

            if (CopyItemMenu != null) { CopyItemMenu.Click -= ContextMenu_ClickItem; CopyItemMenu.Dispose(); CopyItemMenu = null; }
            if (PasteItemMenu != null) { PasteItemMenu.Click -= ContextMenu_ClickItem; PasteItemMenu.Dispose(); PasteItemMenu = null; }

            if (ContextSeparator1 != null) { ContextSeparator1.Dispose(); ContextSeparator1 = null; }
            if (MoveItemMenu != null) { MoveItemMenu.Click -= ContextMenu_ClickItem; MoveItemMenu.Dispose(); MoveItemMenu = null; }
            if (DeleteItemMenu != null) { DeleteItemMenu.Click -= ContextMenu_ClickItem; DeleteItemMenu.Dispose(); DeleteItemMenu = null; }

            if (EditInplaceContextItem != null) { EditInplaceContextItem.Click -= ContextMenu_ClickItem; EditInplaceContextItem.Dispose(); EditInplaceContextItem = null; }
            
            if (ContextSeparator2 != null) { ContextSeparator2.Dispose(); ContextSeparator2 = null; }
            if (SortBySummaryMenu != null) { SortBySummaryMenu.Click -= ContextMenu_ClickItem; SortBySummaryMenu.Dispose(); SortBySummaryMenu = null; }
            if (FindInFolderMenu != null) { FindInFolderMenu.Click -= ContextMenu_ClickItem; FindInFolderMenu.Dispose(); FindInFolderMenu = null; }

            if (ContextSeparator3 != null) { ContextSeparator3.Dispose(); ContextSeparator3 = null; }
            if (ExpandItemMenu != null) { ExpandItemMenu.Click -= ContextMenu_ClickItem; ExpandItemMenu.Dispose(); ExpandItemMenu = null; }
            if (CollapseItemMenu != null) { CollapseItemMenu.Click -= ContextMenu_ClickItem; CollapseItemMenu.Dispose(); CollapseItemMenu = null; }

            if (ContextSeparator4 != null) { ContextSeparator4.Dispose(); ContextSeparator4 = null; }
            // In C#, removing a Click handler that was never added has no effect. The parent's
            // drop-down list is cleared, so the sub-items below are disposed one by one.
            if (PrintMenu != null) { PrintMenu.Click -= ContextMenu_ClickItem; PrintMenu.DropDownItems.Clear(); PrintMenu.Dispose(); PrintMenu = null; }
            if (OutlinePrintMenu1 != null) { OutlinePrintMenu1.Click -= ContextMenu_ClickItem; OutlinePrintMenu1.Dispose(); OutlinePrintMenu1 = null; }
            if (OutlinePrintMenu2 != null) { OutlinePrintMenu2.Click -= ContextMenu_ClickItem; OutlinePrintMenu2.Dispose(); OutlinePrintMenu2 = null; }
            if (OutlinePrintMenu3 != null) { OutlinePrintMenu3.Click -= ContextMenu_ClickItem; OutlinePrintMenu3.Dispose(); OutlinePrintMenu3 = null; }
            if (OutlinePrintMenu4 != null) { OutlinePrintMenu4.Click -= ContextMenu_ClickItem; OutlinePrintMenu4.Dispose(); OutlinePrintMenu4 = null; }
            if (OutlinePrintMenu5 != null) { OutlinePrintMenu5.Click -= ContextMenu_ClickItem; OutlinePrintMenu5.Dispose(); OutlinePrintMenu5 = null; }
            if (PrintSeparator != null) { PrintSeparator.Dispose(); PrintSeparator = null; }
            if (OutlinePrintMenu6 != null) { OutlinePrintMenu6.Click -= ContextMenu_ClickItem; OutlinePrintMenu6.Dispose(); OutlinePrintMenu6 = null; }

            if (PreviewMenu != null) { PreviewMenu.Click -= ContextMenu_ClickItem; PreviewMenu.DropDownItems.Clear(); PreviewMenu.Dispose(); PreviewMenu = null; }
            if (PreviewMenu1 != null) { PreviewMenu1.Click -= ContextMenu_ClickItem; PreviewMenu1.Dispose(); PreviewMenu1 = null; }
            if (PreviewMenu2 != null) { PreviewMenu2.Click -= ContextMenu_ClickItem; PreviewMenu2.Dispose(); PreviewMenu2 = null; }
            if (PreviewMenu3 != null) { PreviewMenu3.Click -= ContextMenu_ClickItem; PreviewMenu3.Dispose(); PreviewMenu3 = null; }
            if (PreviewMenu4 != null) { PreviewMenu4.Click -= ContextMenu_ClickItem; PreviewMenu4.Dispose(); PreviewMenu4 = null; }
            if (PreviewMenu5 != null) { PreviewMenu5.Click -= ContextMenu_ClickItem; PreviewMenu5.Dispose(); PreviewMenu5 = null; }


            if (ContextSeparator5 != null) { ContextSeparator5.Dispose(); ContextSeparator5 = null; }
            if (ToolsMenu != null) { ToolsMenu.Click -= ContextMenu_ClickItem; ToolsMenu.DropDownItems.Clear(); ToolsMenu.Dispose(); ToolsMenu = null; }
            if (RestoreColorsMenu != null) { RestoreColorsMenu.Click -= ContextMenu_ClickItem; RestoreColorsMenu.Dispose(); RestoreColorsMenu = null; }

            if (ContextSeparator6 != null) { ContextSeparator6.Dispose(); ContextSeparator6 = null; }

            if (EditItemMenu != null) { EditItemMenu.Click -= ContextMenu_ClickItem; EditItemMenu.Dispose(); EditItemMenu = null; }
            if (EmptyBinMenu != null) { EmptyBinMenu.Click -= ContextMenu_ClickItem; EmptyBinMenu.Dispose(); EmptyBinMenu = null; }

        }

        /// <summary>
        /// ContextMenu_Opened sets it and the next click uses it; both click handlers reset it to
        /// null in finally, so it lasts for one menu action only.
        /// </summary>
        private ItemCpt ContextCpt = null;
        /// <summary>
        /// Replaced by RebuildNewItemMenu and disposed through DestroyNewItemContextMenu, apart
        /// from the fixed items.
        /// </summary>
        private Drabetro.Riverview.ImageMenuItem NewItemContextMenu;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator0;
        private Drabetro.Riverview.ImageMenuItem CopyItemMenu;
        private Drabetro.Riverview.ImageMenuItem PasteItemMenu;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator1;
        private Drabetro.Riverview.ImageMenuItem MoveItemMenu;
        private Drabetro.Riverview.ImageMenuItem DeleteItemMenu;

        /// <summary>
        /// Internal, unlike the items around it; TreeView_BeforeLabelEdit enables it again so that
        /// editing can still be ended while the rest of the menu is disabled.
        /// </summary>
        internal Drabetro.Riverview.ImageMenuItem EditInplaceContextItem;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator2;
        private Drabetro.Riverview.ImageMenuItem SortBySummaryMenu;
        private Drabetro.Riverview.ImageMenuItem FindInFolderMenu;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator3;
        private Drabetro.Riverview.ImageMenuItem ExpandItemMenu;
        private Drabetro.Riverview.ImageMenuItem CollapseItemMenu;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator4;
        private Drabetro.Riverview.ImageMenuItem PrintMenu;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu1;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu2;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu3;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu4;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu5;
        private System.Windows.Forms.ToolStripSeparator PrintSeparator;
        private Drabetro.Riverview.ImageMenuItem OutlinePrintMenu6;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu1;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu2;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu3;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu4;
        private Drabetro.Riverview.ImageMenuItem PreviewMenu5;


        private System.Windows.Forms.ToolStripSeparator ContextSeparator5;
        private Drabetro.Riverview.ImageMenuItem ToolsMenu;
        private Drabetro.Riverview.ImageMenuItem RestoreColorsMenu;
        private System.Windows.Forms.ToolStripSeparator ContextSeparator6;
        /// <summary>
        /// Its position in the strip changes at run time, as set by ContextMenu_Opened.
        /// </summary>
        private Drabetro.Riverview.ImageMenuItem EmptyBinMenu;



        private Drabetro.Riverview.ImageMenuItem EditItemMenu;


        /// <summary>
        /// Runs each time the context menu appears, before any item can be clicked, and sets item
        /// states from the cpt under the cursor. On a right click, TreeView_MouseDown has already
        /// selected that same cpt.
        /// </summary>
        private void ContextMenu_Opened(object sender, System.EventArgs e)
        {
            // Determine which ItemCPT the mouse is over
            ContextCpt = CptTreeView.GetCptAtCursor();

            // With nothing under the cursor the method returns before touching any item. The
            // enabled states, the edit text and the Empty Bin position stay as the last opening
            // left them, and ContextCpt stays null for ContextMenu_ClickItem to replace with the
            // selection.
            if (ContextCpt == null) { return; }

            // The system cpts are immovable
            bool IsSystem = ContextCpt.IsSystem;

            // Configure cpt context menu
            CopyItemMenu.Enabled = !IsSystem;

            // Paste is allowed on every cpt except the layer root, system cpts included, while
            // Copy, Move and Delete are refused for system cpts; the root test compares
            // references.
            PasteItemMenu.Enabled = (object)ContextCpt != (object)CptTreeView.Layer.Root;

            MoveItemMenu.Enabled = !IsSystem;
            DeleteItemMenu.Enabled = !IsSystem;

            // A cpt with an empty ChildList has nothing to sort or search, so both items are
            // disabled for it.
            SortBySummaryMenu.Enabled = (ContextCpt.ChildList.Count > 0);
            FindInFolderMenu.Enabled = (ContextCpt.ChildList.Count > 0);

            // One menu entry toggles inline editing, so its text names the action that the next
            // click will perform.
            if (FoldersPane.FolderTree.Inline.IsEditing)
            {
                EditInplaceContextItem.Text = "End Edit &In-Place";
            }
            else
            {
                EditInplaceContextItem.Text = "Edit &In-Place";
            }

            // Removing the item first keeps at most one copy in the strip, however often the menu
            // opens.
            if (CptTreeView.TreeView.ContextMenuStrip.Items.Contains(EmptyBinMenu))
            {
                CptTreeView.TreeView.ContextMenuStrip.Items.Remove(EmptyBinMenu);
            }

            // "Empty Bin" only appears when right clicking on the bin
            if ((object)ContextCpt == (object)CptTreeView.Layer.InvariantCpts.BinCpt)
            {
                // Count minus two places the item in front of the last separator and Edit Item.
                // With all twenty-two items built, removing Empty Bin leaves twenty-one, so it
                // goes in at index 19; the separator moves to 20 and Edit Item to 21.
                CptTreeView.TreeView.ContextMenuStrip.Items.Insert(CptTreeView.TreeView.ContextMenuStrip.Items.Count - 2, EmptyBinMenu);
            }
        }

        /// <summary>
        /// Handles every fixed context item by comparing the sender with each tracked field; the
        /// first match runs, and an item with no branch does nothing.
        /// </summary>
        private void ContextMenu_ClickItem(Object sender, EventArgs e)
        {
            try
            {
                // When no Opened event supplied a cpt, the tree's selection is used instead. That
                // can still be null, and only the print branches test for it.
                if ((ContextCpt == null)) { ContextCpt = CptTreeView.GetSelectedCpt(); }

                ImageMenuItem item = (ImageMenuItem)sender;

                // Call the appropriate module for the item
                if (item.Equals(EditItemMenu))
                {
                    FoldersPane.EditItem(ContextCpt);
                }
                else if (item.Equals(CopyItemMenu))
                {
                    Explorer.Clipboard.CopyItem(ContextCpt, true);
                }
                else if (item.Equals(PasteItemMenu))
                {
                    Explorer.Clipboard.PasteItems(ContextCpt);
                }
                else if (item.Equals(MoveItemMenu))
                {
                    CptControls.Explorer.Item.MoveItemToFolder(Explorer, ContextCpt);
                }
                else if (item.Equals(DeleteItemMenu))
                {
                    // Delete goes through FoldersPane.RemoveItem, the same call as Shift+Delete in
                    // TreeView_KeyDown, not the Item.DeleteItem used by the toolbar Delete button.
                    Explorer.FoldersPane.RemoveItem(Explorer, ContextCpt);
                }
                else if (item.Equals(EditInplaceContextItem))
                {
                    // Toggles through FoldersPane.FolderTree.Inline, the same object
                    // ContextMenu_Opened reads to choose this item's text.
                    FoldersPane.FolderTree.Inline.ToggleEdit();
                }
                else if (item.Equals(SortBySummaryMenu))
                {
                    CptControls.Explorer.Item.SortBySummary(Explorer, ContextCpt);
                }
                else if (item.Equals(FindInFolderMenu))
                {                   
                    CptControls.Explorer.Item.FindItems(Explorer, true, ContextCpt);
                }
                else if (item.Equals(ExpandItemMenu))
                {
                    CptTreeView.ExpandAll(ContextCpt);
                }
                else if (item.Equals(CollapseItemMenu))
                {
                    CptTreeView.CollapseAll(ContextCpt);
                }
                else if (item.Equals(OutlinePrintMenu3))
                {
                    if (!(ContextCpt == null))
                    {
                        // The outline print and its preview differ only in the last argument,
                        // false here and true in the preview branch.
                        CptControls.Explorer.Print.PrintFolderOutline(Explorer, DBLayers.LoginCpt, ContextCpt, false);
                    }
                }
                else if (item.Equals(PreviewMenu3))
                {
                    if (!(ContextCpt == null))
                    {
                        CptControls.Explorer.Print.PrintFolderOutline(Explorer, DBLayers.LoginCpt, ContextCpt, true);
                    }
                }
                else if (item.Equals(OutlinePrintMenu1))
                {
                    if (!(ContextCpt == null))
                    {                        
                        // PrintFolderGrid takes the preview flag and then the HTML flag. This
                        // entry passes false, false; the preview entry passes true, false; the
                        // HTML entry passes false, true.
                        CptControls.Explorer.Print.PrintFolderGrid(Explorer, DBLayers.LoginCpt, ContextCpt, false, false);
                    }
                }
                else if (item.Equals(OutlinePrintMenu6))
                {
                    if (!(ContextCpt == null))
                    {                      
                        CptControls.Explorer.Print.PrintFolderGrid(Explorer, DBLayers.LoginCpt, ContextCpt, false, true);
                    }
                }
                else if (item.Equals(PreviewMenu1))
                {
                    if (!(ContextCpt == null))
                    {                        
                        CptControls.Explorer.Print.PrintFolderGrid(Explorer, DBLayers.LoginCpt, ContextCpt, true, false);
                    }
                }
                else if (item.Equals(OutlinePrintMenu2))
                {
                    if (!(ContextCpt == null))
                    {                        
                        CptControls.Explorer.Print.PrintFoldersAndItems(Explorer, DBLayers.LoginCpt, ContextCpt, false);
                    }
                }
                else if (item.Equals(PreviewMenu2))
                {
                    if (!(ContextCpt == null))
                    {                        
                        CptControls.Explorer.Print.PrintFoldersAndItems(Explorer, DBLayers.LoginCpt, ContextCpt, true);
                    }
                }
                else if (item.Equals(OutlinePrintMenu4))
                {
                    if (!(ContextCpt == null))
                    {                        
                        // The item grid print takes the cpt's Name and ImageCopy rather than the
                        // cpt itself.
                        CptControls.Explorer.Print.PrintItemGrid(Explorer, DBLayers.LoginCpt, ContextCpt.Name, ContextCpt.ImageCopy, false);
                    }
                }
                else if (item.Equals(PreviewMenu4))
                {
                    if (!(ContextCpt == null))
                    {                        
                        CptControls.Explorer.Print.PrintItemGrid(Explorer, DBLayers.LoginCpt, ContextCpt.Name, ContextCpt.ImageCopy, true);
                    }
                }
                else if (item.Equals(OutlinePrintMenu5))
                {
                    if (!(ContextCpt == null))
                    {                        
                        // PrintItem takes the preview flag before the cpt, unlike the other print
                        // calls.
                        CptControls.Explorer.Print.PrintItem(Explorer, false, ContextCpt);
                    }
                }
                else if (item.Equals(PreviewMenu5))
                {
                    if (!(ContextCpt == null))
                    {                        
                        CptControls.Explorer.Print.PrintItem(Explorer, true, ContextCpt);
                    }
                }
                else if (item.Equals(RestoreColorsMenu))
                {
                    // Restores the color settings for the context cpt, with the main form as the
                    // owner window.
                    Drabetro.TaskMerlin.Cpts.Item.Color.RestoreItemColorSettings(ContextCpt, Explorer.MainForm);
                }
                else if (item.Equals(EmptyBinMenu))
                {
                    // This branch does not use ContextCpt and empties the bin through the
                    // explorer.
                    CptControls.Explorer.Item.EmptyBin(Explorer);
                }

            }

            catch (Exception ex)
            {
                // A failure in any menu action is reported as a warning instead of escaping into
                // the menu's event dispatch.
                Explorer.MsgHandler.Warning("Error in Folder context menu", "", ex);
            }
            finally
            {
                // Clearing here means the next click that comes without a new Opened event falls
                // back to the selected cpt.
                ContextCpt = null;
            }
        }

        /// <summary>
        /// Handles clicks in the generated New submenu, where each type entry carries its
        /// AttributeCpt in Tag.
        /// </summary>
        private void ContextMenu_ClickMenu(Object sender, EventArgs e)
        {
            try
            {
                ImageMenuItem item = (ImageMenuItem)sender;

                // An entry with no Tag opens the item type view manager instead of creating
                // anything.
                if (item.Tag == null)
                {
                    Explorer.AttributeCptViewTreeView.ManageItemView(DBLayers.Attributes.ItemType);
                }
                else
                {
                    // For the New menu - create the child using the correct subtype
                    ItemCpt p = CptTreeView.GetSelectedCpt();
                    // The parent is the tree's selection, not ContextCpt; when nothing is
                    // selected, the new item goes under the layer root.
                    if ((p == null))
                    {
                        p = CptTreeView.Layer.Root;
                    }

                    // The Tag is cast directly, so any non-null Tag must be an AttributeCpt, or
                    // the cast throws into the catch below.
                    AttributeCpt CptTypeCpt = (AttributeCpt)item.Tag;
                    FoldersPane.CreateItem(p, CptTypeCpt);
                }

            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Error in Folder New menu", "", ex);
            }
            finally
            {
                // ContextCpt is cleared here as well, although this handler never reads it.
                ContextCpt = null;
            }
        }

        /// <summary>
        /// Reads TreeView.ContextMenuStrip, so it needs the menu built by CreateContextMenu to be
        /// attached. It swaps only the New item, and the fixed items keep their handlers and field
        /// references.
        /// </summary>
        internal void RebuildNewItemMenu()
        {
            // The item is removed from the strip before it is disposed, so the strip no longer
            // holds a disposed item.
            TreeView.ContextMenuStrip.Items.Remove(NewItemContextMenu);
            DestroyNewItemContextMenu();
            // The existing strip is passed in, just as CreateContextMenu passed the new strip when
            // it built the first New item.
            NewItemContextMenu = NewItemTypeMenuItem((ImageContextMenu)TreeView.ContextMenuStrip);
            TreeView.ContextMenuStrip.Items.Insert(NewItemMenuIndex, NewItemContextMenu);
        }

        #region Shared Utils: These properties and methods are used by both the main form and the browser pane ====================

        /// <summary>
        /// These shortcuts resolve through Explorer and CptTreeView on every access, so they work
        /// only between Initialize and Terminate, which sets both to null.
        /// </summary>
        private MsgHandler MsgHandler => Explorer.MsgHandler;

        private FoldersPane FoldersPane => Explorer.FoldersPane;

        private System.Windows.Forms.TreeView TreeView => CptTreeView.TreeView;

        private MainForm MainForm => Explorer.MainForm;

        /// <summary>Provides access to the CptLayers controlling data access</summary>
        private DBCptLayers DBLayers => Explorer.DBLayers;

        /// <summary>The user CPT. This is a Shortcut to Explorer.DBLayers.LoginCpt</summary>
        private ActorCpt ActorCpt => DBLayers.LoginCpt;
        
        #endregion ===========================================================================================================




        #region Instance Variables ==================================================================================

        /// <summary>
        /// Set by Initialize and cleared by Terminate; Terminate treats a null value as a control
        /// that was never initialized.
        /// </summary>
        private ExplorerController Explorer;

        /// <summary>
        /// The tree wrapper that all handlers act on; the drag, mouse, key and label events are
        /// subscribed on its TreeView.
        /// </summary>
        private ItemCptTreeView CptTreeView;

        /// <summary>Set while the code expands a node, so the expand is not cancelled</summary>
        private bool SuppressExpandEvents;

        #endregion Variables ========================================================================================

        #region Constructor and Initialization =======================================================================

        /// <summary>Constructs the folder view</summary>
        public  FolderViewControl()
		{
			// Only the designer layout is built here; nothing reaches Explorer until Initialize,
			// so the control can exist before any data is open.
			InitializeComponent();
		}


        /// <summary>Initializes the folder view control (part of process to open an ItemCpt file)</summary>
        internal void Initialize(ExplorerController explorer, ItemCptTreeView cptTreeView)
        {
            // Both references are stored first because every later step reads through them, either
            // directly or through the shortcut properties.
            Explorer = explorer;
            CptTreeView = cptTreeView;

            // Toolbar buttons and menus
            InitializeEmbeddedControls();

            // Add the context menu
            AddContextMenu();

            // Event Handlers
            EventHandlers_Register();
        }

        /// <summary>Closes this control (part of process to close an ItemCpt file)</summary>
        internal void Terminate()
        {
            if (Explorer == null) { return; }   // Return if never initialized
            
            // Event Handlers
            EventHandlers_Deregister();

            // Destroy the context menu
            RemoveContextMenu();

            // Remove the toolbar event handlers
            TerminateEmbeddedControls();

            // The references are dropped last because the three teardown steps above still read
            // through them.
            CptTreeView = null;
            Explorer = null;
        }

        #endregion Constructor/Initializer/Terminator ================================================================
          
        #region Initialize Embedded Controls ========================================================================

        /// <summary>
        /// Button visibility is applied before the toolbar handlers are registered, so
        /// InitializeButtonVisibility calls the handlers itself.
        /// </summary>
        /// <summary>
        /// The "New" menu item whose submenu lists the item types of the item type view.
        /// </summary>
        private ImageMenuItem NewItemTypeMenuItem(ImageContextMenu contextMenu)
        {
            // Builds the New item from the item type attribute and its view-and-category tree, and
            // wires ContextMenu_ClickMenu to the generated entries; the literal arguments are
            // passed on to PopulateImageContextMenu unchanged.
            ImageMenuItem item = Drabetro.TaskMerlin.Cpts.Control.PopulateImageContextMenu(DBLayers.Attributes.ItemType, false, contextMenu,
                DBLayers.Attributes.ItemType.GetAttributeViewAndCategorizedTree(false, false), null, ContextMenu_ClickMenu,
                true, true, false, Utils.DisplayStyle.Name, true, 0, false);
            // The generated item's text is replaced, so the menu shows New with N as its access
            // key.
            item.Text = "&New";
            return item;
        }

        /// <summary>
        /// The Level items and the New drop-down are created before RegisterToolbarHandlers
        /// attaches their handlers, and the check states are applied while CheckedChanged is not
        /// yet subscribed.
        /// </summary>
        private void InitializeEmbeddedControls()
        {
            // Preferences from the database
            // --------------------------------
            InitializeButtons();

            // New menu is a dynamic menu because the items change depending on the database prefix class maintenance
            RebuildNewItemDropDown();

            // Visible state of the toolbar buttons
            InitializeButtonVisibility();

            // Toolbar event handlers
            RegisterToolbarHandlers();
        }

        private void TerminateEmbeddedControls()
        {
            // Only the handlers need removing; the buttons belong to the designer and are disposed
            // with the control.
            DeregisterToolbarHandlers();
        }

        /// <summary>
        /// Each += here has a matching -= in DeregisterToolbarHandlers; calling this twice without
        /// deregistering would make every handler run twice per event.
        /// </summary>
        private void RegisterToolbarHandlers()
        {
            ViewItemsButton.Click += ViewItemsButton_Click;
            ShiftUpButton.Click += ShiftUpButton_Click;
            ShiftDownButton.Click += ShiftDownButton_Click;
            LevelDropDown.DropDownItemClicked += LevelDropDown_DropDownItemClicked;
            EditInplaceButton.Click += EditInplaceButton_Click;
            tbEdit.Click += tbEdit_Click;
            NewFolderButton.Click += NewFolderButton_Click;
            NewProjectButton.Click += NewProjectButton_Click;
            NewItemSplitButton.Click += NewItemSplitButton_Click;
            PrintButton.Click += PrintButton_Click;
            DeleteItemButton.Click += DeleteItemButton_Click;
            ViewItemsMenuItem.CheckedChanged += ViewItemsMenuItem_CheckedChanged;
            ShiftUpMenuItem.CheckedChanged += ShiftUpMenuItem_CheckedChanged;
            ShiftDownMenuItem.CheckedChanged += ShiftDownMenuItem_CheckedChanged;
            LevelMenuItem.CheckedChanged += LevelMenuItem_CheckedChanged;
            EditInplaceMenuItem.CheckedChanged += EditInplaceMenuItem_CheckedChanged;
            EditMenuItem.CheckedChanged += EditMenuItem_CheckedChanged;
            NewFolderMenuItem.CheckedChanged += NewFolderMenuItem_CheckedChanged;
            NewProjectMenuItem.CheckedChanged += NewProjectMenuItem_CheckedChanged;
            NewItemMenuItem.CheckedChanged += NewItemMenuItem_CheckedChanged;
            PrintMenuItem.CheckedChanged += PrintMenuItem_CheckedChanged;
            DeleteItemMenuItem.CheckedChanged += DeleteItemMenuItem_CheckedChanged;
            ResetToolbarMenuItem.Click += ResetToolbarMenuItem_Click;
            ResetFullToolbarMenuItem.Click += ResetFullToolbarMenuItem_Click;
            // EventHandlers_RegisterContextEventHandlers adds a second handler,
            // ItemType_CptRowModified, to this same event: this one rebuilds the toolbar drop-down
            // and the other rebuilds the context menu's New item.
            DBLayers.Attributes.ItemType.CptRowModified += ItemTypeToolbar_CptRowModified;
        }

        private void DeregisterToolbarHandlers()
        {
            // Removes every subscription made in RegisterToolbarHandlers, the item type event
            // included, although in a different order.
            ViewItemsButton.Click -= ViewItemsButton_Click;
            ShiftUpMenuItem.CheckedChanged -= ShiftUpMenuItem_CheckedChanged;
            ShiftDownMenuItem.CheckedChanged -= ShiftDownMenuItem_CheckedChanged;
            ShiftUpButton.Click -= ShiftUpButton_Click;
            ShiftDownButton.Click -= ShiftDownButton_Click;
            LevelDropDown.DropDownItemClicked -= LevelDropDown_DropDownItemClicked;
            EditInplaceButton.Click -= EditInplaceButton_Click;
            tbEdit.Click -= tbEdit_Click;
            NewFolderButton.Click -= NewFolderButton_Click;
            NewProjectButton.Click -= NewProjectButton_Click;
            NewItemSplitButton.Click -= NewItemSplitButton_Click;
            PrintButton.Click -= PrintButton_Click;
            DeleteItemButton.Click -= DeleteItemButton_Click;
            ViewItemsMenuItem.CheckedChanged -= ViewItemsMenuItem_CheckedChanged;
            LevelMenuItem.CheckedChanged -= LevelMenuItem_CheckedChanged;
            EditInplaceMenuItem.CheckedChanged -= EditInplaceMenuItem_CheckedChanged;
            EditMenuItem.CheckedChanged -= EditMenuItem_CheckedChanged;
            NewFolderMenuItem.CheckedChanged -= NewFolderMenuItem_CheckedChanged;
            NewProjectMenuItem.CheckedChanged -= NewProjectMenuItem_CheckedChanged;
            NewItemMenuItem.CheckedChanged -= NewItemMenuItem_CheckedChanged;
            PrintMenuItem.CheckedChanged -= PrintMenuItem_CheckedChanged;
            DeleteItemMenuItem.CheckedChanged -= DeleteItemMenuItem_CheckedChanged;
            ResetToolbarMenuItem.Click -= ResetToolbarMenuItem_Click;
            ResetFullToolbarMenuItem.Click -= ResetFullToolbarMenuItem_Click;
            DBLayers.Attributes.ItemType.CptRowModified -= ItemTypeToolbar_CptRowModified;
        }

        /// <summary>Rebuilds the toolbar New menu when the attribute cpt list has changed</summary>
        private void ItemTypeToolbar_CptRowModified(object sender, CptEventArgs e)
        {
            // Runs on any item type row change, so the toolbar New drop-down is rebuilt from the
            // current type tree each time.
            RebuildNewItemDropDown();
        }

        private void ViewItemsButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // CheckOnClick has already flipped Checked by the time Click runs, so the new
                // state is what gets passed on.
                CptTreeView.ShowAllItems(ViewItemsButton.Checked, MainForm);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void ShiftUpButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // OnToolBarClicked is signalled before acting, as the other toolbar handlers that
                // work on the selected cpt also do.
                Explorer.Main.OnToolBarClicked();
                ItemCpt cpt = CptTreeView.GetSelectedCpt();
                // With nothing selected, the status strip shows a warning and nothing is shifted.
                if (cpt == null)
                {
                    Explorer.StatusStrip.Show("No folder has been selected", Drabetro.TaskMerlin.Images.Index.MessageType.Warning);
                }
                else
                {
                    // The -1 here and the +1 in ShiftDownButton_Click are the only difference
                    // between the two handlers; the same cpt is selected again afterwards.
                    CptTreeView.ShiftItem(cpt, -1);
                    CptTreeView.SetSelectedCpt(cpt);
                }
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void ShiftDownButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Explorer.Main.OnToolBarClicked();
                ItemCpt cpt = CptTreeView.GetSelectedCpt();
                if (cpt == null)
                {
                    Explorer.StatusStrip.Show("No folder has been selected", Drabetro.TaskMerlin.Images.Index.MessageType.Warning);
                }
                else
                {
                    CptTreeView.ShiftItem(cpt, 1);
                    CptTreeView.SetSelectedCpt(cpt);
                }
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void LevelDropDown_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            try
            {
                ItemCpt desktop = DBLayers.Item.InvariantCpts.DesktopCpt;
                // Level entries carry their number in Tag, as set by InitializeButtons; the All
                // Levels entry has no Tag and expands everything under the desktop cpt.
                if (e.ClickedItem.Tag != null)
                {
                    // For example, clicking Level 3 unboxes 3 and passes it to ExpandCpts for the
                    // desktop cpt.
                    int level = (int)e.ClickedItem.Tag;
                    CptTreeView.ExpandCpts(desktop, level);
                }
                else
                {
                    CptTreeView.ExpandAll(desktop);
                }
                // After expanding, the tree scrolls so that the desktop cpt's node is the first
                // visible row.
                CptTreeView.TreeView.TopNode = CptTreeView.TreeNode(desktop);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void EditInplaceButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The button's check is not toggled here; Inline_BeginEditing and
                // Inline_EndEditing set it through SetEditInplaceChecked.
                CptTreeView.Inline.ToggleEdit();
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void tbEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Explorer.Main.OnToolBarClicked();
                ItemCpt cpt = CptTreeView.GetSelectedCpt();
                // The selection is passed on without a check, so a null cpt reaches EditItem
                // unchanged.
                Explorer.FoldersPane.EditItem(cpt);
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void NewFolderButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The folder and project buttons differ only in the item type passed to
                // CreateItem.
                CreateItem(DBLayers.Attributes.ItemType.FolderCpt);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void NewProjectButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                CreateItem(DBLayers.Attributes.ItemType.ProjectCpt);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void NewItemSplitButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A split button raises Click for both of its parts. Returning when the arrow part
                // was pressed lets that click open the drop-down instead of creating an item of
                // the default type.
                if (NewItemSplitButton.DropDownButtonPressed) { return; }
                CreateItem(DBLayers.Attributes.ItemType.DefaultCpt);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void PrintButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Explorer.Main.OnToolBarClicked();
                ItemCpt cpt = CptTreeView.GetSelectedCpt();
                // The user's PrintButtonPreviews setting chooses between printing and previewing;
                // this button always passes false for the HTML flag.
                CptControls.Explorer.Print.PrintFolderGrid(Explorer, DBLayers.LoginCpt, cpt, ActorCpt.Settings.PrintButtonPreviews, false);
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Item Grid button click failed", "", ex);
            }
        }

        private void DeleteItemButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Explorer.Main.OnToolBarClicked();
                ItemCpt cpt = CptTreeView.GetSelectedCpt();
                // This button deletes through Item.DeleteItem, unlike the context menu Delete,
                // which goes through FoldersPane.RemoveItem.
                CptControls.Explorer.Item.DeleteItem(Explorer, cpt, true);
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folders button click failed", "", ex);
            }
        }

        private void InitializeButtons()
        {
            // Folder Pane toolbar buttons
            ViewItemsButton.Checked = ActorCpt.Settings.ShowItemsInFolderView;

            // Level: add the level to the head of the submenu text
            LevelDropDown.DropDown.Items.Clear();
            // The items are cleared first, so a repeated call does not add the levels twice. Each
            // of the nine entries stores its level as a boxed int in Tag; Level 4, for example,
            // has Tag 4, which LevelDropDown_DropDownItemClicked unboxes.
            for (int level = 1; level <= 9; level++)
            {
                System.Windows.Forms.ToolStripItem menuitem = LevelDropDown.DropDown.Items.Add("Level " + level.ToString());
                menuitem.Tag = level;
            }
            // A "-" text makes the drop-down create a separator, and neither the separator nor All
            // Levels gets a Tag.
            LevelDropDown.DropDown.Items.Add("-");
            LevelDropDown.DropDown.Items.Add("All Levels");

        }

        private void CreateItem(AttributeCpt itemTypeCpt)
        {
            // The selected cpt becomes the parent of the new item and may be null; FoldersPane
            // handles that case.
            ItemCpt ParentCpt = CptTreeView.GetSelectedCpt();

            // If we are editing a label, open the item instead
            if (CptTreeView.Inline.IsEditing)
            {
                FoldersPane.OpenItem(ParentCpt, itemTypeCpt);
            }
            else
            {
                FoldersPane.CreateItem(ParentCpt, itemTypeCpt);
            }
        }

        /// <summary>
        /// RebuildNewItemDropDown passes this to CreateNewContextMenu as a handler argument; its
        /// body is empty, so any event routed here does nothing.
        /// </summary>
        internal void OnNoOp(object sender, System.EventArgs e)
        {
            // Not used            
        }

        /// <summary>
        /// Uses the same Tag convention as ContextMenu_ClickMenu, but creates through CreateItem,
        /// so the selection is the parent and inline editing is taken into account; ContextCpt is
        /// left alone.
        /// </summary>
        private void ToolbarNewMenu_ClickItem(Object sender, System.EventArgs e)
        {
            try
            {
                ImageMenuItem item = (ImageMenuItem)sender;
                if (item.Tag == null)
                {
                    Explorer.AttributeCptViewTreeView.ManageItemView(DBLayers.Attributes.ItemType);
                }
                else
                {
                    // For the New menu - create the child using the correct subtype
                    AttributeCpt CptTypeCpt = (AttributeCpt)item.Tag;
                    CreateItem(CptTypeCpt);
                }
            }
            catch (Exception ex)
            {
                MsgHandler.Warning("Error in Toolbar New menu", "", ex);
            }
        }


        /// <summary>
        /// Called at startup and on every item type row change; ToolbarNewMenu_ClickItem handles
        /// the generated entries and OnNoOp fills the other handler slot.
        /// </summary>
        internal void RebuildNewItemDropDown()
        {
            // Destroy prior menu
            if (NewItemSplitButton.DropDown != null)
            {
                // The previous drop-down is disposed before a new one is assigned, so only one
                // drop-down stays in use after each rebuild.
                NewItemSplitButton.DropDown.Dispose();
            }

            // New Item
            NewItemSplitButton.DropDown = Drabetro.TaskMerlin.Cpts.Control.CreateNewContextMenu(DBLayers.Attributes.ItemType, OnNoOp, null, ToolbarNewMenu_ClickItem, DBLayers.Attributes.ItemType.GetAttributeViewAndCategorizedTree(false, false));
        }

        #endregion Initialize Embedded Controls ======================================================================


        #region Event Handlers =======================================================================================

        /// <summary>At startup, registers event handlers</summary>
        private void EventHandlers_Register()
        {
            EventHandlers_RegisterContextEventHandlers();
        }

        /// <summary>At shutdown, deregisters event handlers</summary>
        private void EventHandlers_Deregister()
        {
            EventHandlers_DeregisterContextEventHandlers();
        }

        private void EventHandlers_RegisterContextEventHandlers()
        {
            // Contextualization events from the explorer view drive the folder highlight in
            // View_CptContextualized.
            Explorer.View.CptContextualized += View_CptContextualized;
            DBLayers.Attributes.ItemType.CptRowModified += ItemType_CptRowModified;

            // Create handlers
            CptTreeView.CptBeforeSelect += CptTreeView_CptBeforeSelect;
            CptTreeView.CptAfterSelect += CptTreeView_CptAfterSelect;
            CptTreeView.CptDoubleClick += CptTreeView_CptDoubleClick;

            // Raw tree events are subscribed on CptTreeView.TreeView, the same tree the handlers
            // hit-test and select on.
            TreeView tv = CptTreeView.TreeView;
            tv.DragEnter += TreeView_DragEnter;
            tv.DragLeave += TreeView_DragLeave;
            tv.DragDrop += TreeView_DragDrop;
            tv.DragOver += TreeView_DragOver;
            tv.BeforeCollapse += TreeView_BeforeCollapse;
            tv.BeforeExpand += TreeView_BeforeExpand;
            tv.BeforeLabelEdit += TreeView_BeforeLabelEdit;
            tv.AfterLabelEdit += TreeView_AfterLabelEdit;
            tv.MouseUp += TreeView_MouseUp;
            tv.MouseDown += TreeView_MouseDown;
            tv.KeyDown += TreeView_KeyDown;
            // ItemDrag starts node drags, and DragEnter, DragOver, DragLeave and DragDrop handle
            // the drop side.
            tv.ItemDrag += TreeView_ItemDrag;

            // Inline editing
            CptTreeView.Inline.BeginEditing += Inline_BeginEditing;
            CptTreeView.Inline.EndEditing += Inline_EndEditing;
        }

        private void EventHandlers_DeregisterContextEventHandlers()
        {
            // Mirrors EventHandlers_RegisterContextEventHandlers, with one -= here for each +=
            // there.
            Explorer.View.CptContextualized -= View_CptContextualized;
            DBLayers.Attributes.ItemType.CptRowModified -= ItemType_CptRowModified;

			// Folder view
            CptTreeView.CptBeforeSelect -= CptTreeView_CptBeforeSelect;
            CptTreeView.CptAfterSelect -= CptTreeView_CptAfterSelect;
            CptTreeView.CptDoubleClick -= CptTreeView_CptDoubleClick;

            TreeView tv = CptTreeView.TreeView;
            tv.DragEnter -= TreeView_DragEnter;
            tv.DragLeave -= TreeView_DragLeave;
            tv.DragDrop -= TreeView_DragDrop;
            tv.DragOver -= TreeView_DragOver;
            tv.BeforeCollapse -= TreeView_BeforeCollapse;
            tv.BeforeExpand -= TreeView_BeforeExpand;
            tv.BeforeLabelEdit -= TreeView_BeforeLabelEdit;
            tv.AfterLabelEdit -= TreeView_AfterLabelEdit;
            tv.MouseUp -= TreeView_MouseUp;
            tv.MouseDown -= TreeView_MouseDown;
            tv.KeyDown -= TreeView_KeyDown;
            tv.ItemDrag -= TreeView_ItemDrag;

            // Inline editing
            CptTreeView.Inline.BeginEditing -= Inline_BeginEditing;
            CptTreeView.Inline.EndEditing -= Inline_EndEditing;
        }

        /// <summary>DB cpt contextualized in Explorer. Highlights the cpt in the folders.</summary>
        private void View_CptContextualized(object sender, CptEventArgs e)
        {
            // The login's HighlightGridItemInFolderView setting is read on every event, so a
            // change takes effect at once; the event's cpt is cast to ItemCpt.
            if (DBLayers.LoginCpt.Settings.HighlightGridItemInFolderView)
            {
                CptTreeView.HighlightCptInFolders((ItemCpt)e.Cpt, false);
            }
        }


        /// <summary>Update the context New menu when attribute cpt list has changed</summary>
        private void ItemType_CptRowModified(object sender, CptEventArgs e)
        {
            // Rebuilds only the context menu's New item; ItemTypeToolbar_CptRowModified rebuilds
            // the toolbar drop-down for the same event.
            RebuildNewItemMenu();
        }

        /// <summary>Cancels selections that were not made by the user or by code</summary>
        private void CptTreeView_CptBeforeSelect(object sender, Cpt cpt, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // TreeViewAction.Unknown marks a selection not made by keyboard or mouse. Such a
            // selection goes through only while CptTreeView.Selection_Action_Code is set; any
            // other action always passes.
            if (e.Action == System.Windows.Forms.TreeViewAction.Unknown && !CptTreeView.Selection_Action_Code)
            {
                e.Cancel = true;
            }

        }

        /// <summary>Expands an item when it is selected by mouse</summary>  
        private void CptTreeView_CptAfterSelect(object sender, Cpt cpt, System.Windows.Forms.TreeViewEventArgs e)
        {
            if ((cpt == null)) { return; }
            // The cpt behind e.Node is compared with the cpt the event reports, and the cpt is
            // expanded only for a mouse selection where both are the same object.
            ItemCpt tcpt = CptTreeView.Cpt(e.Node);

            if ((e != null))
            {
                if (e.Action == System.Windows.Forms.TreeViewAction.ByMouse)
                {
                    if ((object)tcpt == (object)cpt)
                    {
                        CptTreeView.Expand(cpt);
                    }
                }
            }
        }

        /// <summary>Used to track double clicks that occur within treeview label's bounds, as the DoubleClick event doesnt carry this info</summary>
        private int CurrentNodeClicks = 0;

        // For EditItem in double click event
        private System.Windows.Forms.TreeViewHitTestLocations LocationForDoubleClick = System.Windows.Forms.TreeViewHitTestLocations.None;


        /// <summary>
        /// Edits the cpt only when the last left MouseDown hit a label, no inline edit is active
        /// and the login's DoubleClickInFolderViewToEditItem setting is on. Double clicks on the
        /// plus-minus glyph, the icon or a blank part of a row are ignored.
        /// </summary>
        private void CptTreeView_CptDoubleClick(object sender, Cpt cpt)
        {
            // Validations - if it's not a label then return
            if (LocationForDoubleClick != System.Windows.Forms.TreeViewHitTestLocations.Label) { return; }

            // Open it up on a double click in the label
            if (!(CptTreeView.Inline.IsEditing) && DBLayers.LoginCpt.Settings.DoubleClickInFolderViewToEditItem)
            {
                FoldersPane.EditItem((ItemCpt)cpt);
            }
        }

        /// <summary>
        /// Each press records its click count and resets the hit location, so data from an earlier
        /// click cannot pass the label test in CptTreeView_CptDoubleClick.
        /// </summary>
        private void TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Prepare double click info for EditItem in CptTreeView_CptDoubleClick
            // ---------------------------------------------------------------------
            CurrentNodeClicks = e.Clicks;

            // Reset any prior doubleclick information
            LocationForDoubleClick = System.Windows.Forms.TreeViewHitTestLocations.None;

            // Right clicks select the item under the cursor
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right press selects the cpt under the cursor and returns with the location
                // left at None. The selection then matches what ContextMenu_Opened reads, and a
                // right double click never opens the editor.
                ItemCpt tcpt = CptTreeView.GetCptAtCursor();
                CptTreeView.SetSelectedCpt(tcpt);
                return;
            }

            // For the other buttons the hit-test location is kept, for example Label when the
            // press lands on a node's text.
            System.Windows.Forms.TreeViewHitTestInfo info = CptTreeView.TreeView.HitTest(e.X, e.Y);
            LocationForDoubleClick = info.Location;
        }


        private void TreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only left-button releases reset the location and may move the caret into the label.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                LocationForDoubleClick = System.Windows.Forms.TreeViewHitTestLocations.None;
                System.Windows.Forms.TreeViewHitTestInfo info = CptTreeView.TreeView.HitTest(e.X, e.Y);
                if (info.Location == System.Windows.Forms.TreeViewHitTestLocations.Label && CptTreeView.Inline.IsEditing)
                {
                    Drabetro.TaskMerlin.App.CustomWinAPI.DoRenameItem(ParentForm, CptTreeView); //shows the cursor at the end of the label, you dont have to edit the whole label if you click once once on a currently expanded node.
                }
            }
        }


        private void TreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Turn off the shortcut keys so we can type in the label
            Drabetro.TaskMerlin.Utils.UiHelper.SetMenuItemsEnabled(CptTreeView.TreeView.ContextMenuStrip, false);
            // Edit In-Place is enabled again after the blanket disable, so its F2 shortcut and
            // menu entry remain a way to end editing.
            EditInplaceContextItem.Enabled = true;
        }


        /// <summary>
        /// The shortcuts are restored before EndLabelEdit runs, so they are back even if
        /// EndLabelEdit throws.
        /// </summary>
        private void TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Turn on the shortcut keys again now that the treeview label editing has stopped
            Drabetro.TaskMerlin.Utils.UiHelper.SetMenuItemsEnabled(CptTreeView.TreeView.ContextMenuStrip, true);

            // Finish of the label edit
            Drabetro.TaskMerlin.Cpts.Item.Edit.EndLabelEdit(CptTreeView, e);
        }



        // Performed on drop
        private void TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Three payloads are handled in turn: a tree node from TreeView_ItemDrag, item rows in
            // the DragDropItems format, and FileGroupDescriptor data; any other payload is
            // ignored.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                System.Drawing.Point pt = CptTreeView.TreeView.PointToClient(new System.Drawing.Point(e.X, e.Y)); // Determine which node is under the mouse
                // The node is read back under its type's full name, the format DoDragDrop used to
                // store it.
                System.Windows.Forms.TreeNode DraggedNode = (System.Windows.Forms.TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                System.Windows.Forms.TreeNode p = CptTreeView.TreeView.GetNodeAt(pt);

                // Confirm dropping is possible
                if (p != null && CanDrop(p))
                {
                    try
                    {
                        // Move the node
                        ItemCpt tcpt = CptTreeView.Cpt(DraggedNode);
                        // The parent is read before Move runs, so the parent from before the drop
                        // is the one selected afterwards.
                        ItemCpt OldParentCpt = (tcpt == null) ? null : tcpt.Parent;

                        CptTreeView.Move(DraggedNode, p);

                        // Disable events
                        SuppressExpandEvents = true;
                        // SuppressExpandEvents makes TreeView_BeforeExpand return without touching
                        // e.Cancel, so a CurrentNodeClicks value above one cannot cancel this
                        // expand started by code.
                        p.Expand();
                        SuppressExpandEvents = false;

                        // Reselect the parent, so the update status bar works
                        CptTreeView.SetSelectedCpt(OldParentCpt);
                    }
                    catch (Exception ex)
                    {
                        // A failed move is shown in a message box, and the drop ends there.
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Cannot move item",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }

                // For moving nodes to nonexistant parents - move them back if something goes wrong
                else if (MyNodeBeingDragged != null)
                {
                    // Reached with no node or one CanDrop rejects. This restores the selection
                    // remembered when the drag started and clears it, because TreeView_DragOver
                    // changed the selection while hovering.
                    CptTreeView.SetSelectedCpt(MyNodeBeingDragged, true);
                    // Cleared so that TreeView_DragEnter records a fresh selection on the next
                    // drag.
                    MyNodeBeingDragged = null;
                    return;
                }
            }
            else if (e.Data.GetDataPresent("Drabetro.TaskMerlin.DragDropItems", false))
            {
                System.Drawing.Point pt = CptTreeView.TreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
                // Here DraggedNode is the node under the cursor, which is the drop target, not the
                // dragged item.
                System.Windows.Forms.TreeNode DraggedNode = CptTreeView.TreeView.GetNodeAt(pt);

                if (CanDrop(DraggedNode))
                {
                    // The payload lists database rows, and each row is mapped back to its cpt
                    // through the layer's table.
                    DragDropItems dragItems = (DragDropItems)e.Data.GetData("Drabetro.TaskMerlin.DragDropItems");

                    foreach (DB.DSDatabase.ItemRow row in dragItems.Rows)
                    {
                        ItemCpt DraggedCpt = CptTreeView.Layer.DBTable.Cpt(row);

                        ItemCpt OldParentCpt = (DraggedCpt == null) ? null : DraggedCpt.Parent;

                        try
                        {
                            // Each row is moved into the target, the target is expanded with
                            // events suppressed, and the row's old parent is selected; with
                            // several rows, the last row's old parent ends up selected.
                            CptTreeView.Move(DraggedCpt, DraggedNode);

                            // Disable events
                            SuppressExpandEvents = true;
                            DraggedNode.Expand();
                            SuppressExpandEvents = false;

                            CptTreeView.SetSelectedCpt(OldParentCpt, true);
                        }
                        catch
                        {
                            // The first failing row stops the loop without a message; rows before
                            // it stay moved and rows after it are not tried.
                            break;
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent("FileGroupDescriptor", false))
            {
                // FileGroupDescriptor is the shell's virtual file format, and the node under the
                // cursor becomes the parent of the imported items.
                try
                {
                    System.Drawing.Point pt = CptTreeView.TreeView.PointToClient(new System.Drawing.Point(e.X, e.Y)); // Determine which node is under the mouse
                    System.Windows.Forms.TreeNode DraggedNode = CptTreeView.TreeView.GetNodeAt(pt);
                    // DraggedCpt is the target cpt that the imported items are created under.
                    ItemCpt DraggedCpt = CptTreeView.Cpt(DraggedNode);

                    if (!CanDrop(DraggedNode))
                    {
                        return;
                    }

                    // The imported items come back as a CptList; the first is selected in the
                    // explorer, and an empty list leaves the selection unchanged.
                    CptList cptlist = Drabetro.TaskMerlin.Utils.Outlook.ImportSelectedOutlookItems(DBLayers, DraggedCpt);

                    if (cptlist.Count > 0)
                    {
                        Explorer.SelectItem((ItemCpt)cptlist[0], true);
                    }
                }
                catch (Exception ex)
                {
                    // An import failure shows a warning box instead of escaping from the drop.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Cannot copy Outlook item", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }

        }




        /* FOLDER VIEW DRAG AND DROP 
         *
         * The node that was selected when a drag starts is remembered,
         * so it can be reselected if the drag leaves the tree or the drop is not possible.
         */

        // Created to reselect the dragitem node if the item can't be dragged/dropped otherwise
        private ItemCpt MyNodeBeingDragged = null;

        private void TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (IsMovable(e))
            {
                // The selection at drag start is saved, so TreeView_DragLeave or a rejected drop
                // can restore it after TreeView_DragOver has moved the highlight.
                MyNodeBeingDragged = CptTreeView.GetSelectedCpt();  // For moving nodes to nonexistant parents - move them back if the dragdrop fails
                // DoDragDrop runs the whole drag loop and returns only when the drop or cancel is
                // finished; the node is the data, and Move is the only effect allowed.
                this.ParentForm.DoDragDrop(e.Item, System.Windows.Forms.DragDropEffects.Move);
            }
        }

        // Performed before drag and drop
        private void TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // For moving nodes to nonexistant parents - move them back if the dragdrop fails
            if (MyNodeBeingDragged == null)
            {
                // Drags that started outside this tree, such as item rows or FileGroupDescriptor
                // data, have not saved a selection yet, so the current one is saved here.
                MyNodeBeingDragged = CptTreeView.GetSelectedCpt();
            }

            if (IsMovable(e))
            {
                // FileGroupDescriptor data shows Copy, matching the import in TreeView_DragDrop;
                // every other movable payload shows Move.
                bool IsOutlookEmail = e.Data.GetDataPresent("FileGroupDescriptor", false);
                if (IsOutlookEmail)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                }
            }
            else
            {
                // Only a tree node whose cpt is a system cpt reaches this branch, since IsMovable
                // returns true for every other payload.
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }


        // For moving nodes to nonexistant parents - move them back if the dragdrop fails
        private void TreeView_DragLeave(object sender, System.EventArgs e)
        {
            // Restores the selection from before the drag when the cursor leaves the tree, then
            // clears it so a later DragEnter saves a new one.
            if (MyNodeBeingDragged != null)
            {
                CptTreeView.SetSelectedCpt(MyNodeBeingDragged, true);
                MyNodeBeingDragged = null;
            }
        }

        private void TreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The effect is recomputed on every move from CanDrop, which accepts every node, so
            // over the tree the effect is Copy for FileGroupDescriptor data and Move otherwise.
            if (CanDrop(e))
            {
                bool IsOutlookEmail = e.Data.GetDataPresent("FileGroupDescriptor", false);
                if (IsOutlookEmail)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
                }
            }
            else
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }

            // Highlight the node under the mouse
            System.Drawing.Point p2 = CptTreeView.TreeView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            System.Windows.Forms.TreeNode DraggedNode = CptTreeView.TreeView.GetNodeAt(p2);
            // The node under the cursor is selected as a hover highlight; TreeView_DragLeave and
            // the rejected-drop branch put the saved selection back.
            CptTreeView.SetSelectedCpt(CptTreeView.Cpt(DraggedNode), true);
        }

        private bool CanDrag(System.Windows.Forms.TreeNode dragtarget)
        {
            // True only for a node with no children. A null node, or a node with for example two
            // children, gives false, and a node whose Nodes.Count is 0 gives true.
            if ((dragtarget != null) && dragtarget.Nodes.Count == 0) { return true; }
            return false;
        }

        private void TreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData holds the key together with its modifiers, so each branch matches one exact
            // combination; Ctrl+Return, for example, matches none of them.
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                if (CptTreeView.TreeView.SelectedNode != null)
                {
                    // Return toggles expand or collapse only on nodes with children; for a leaf,
                    // CanDrag is true and nothing happens.
                    if (!CanDrag(CptTreeView.TreeView.SelectedNode))
                    {
                        if (CptTreeView.TreeView.SelectedNode.IsExpanded)
                        {
                            CptTreeView.TreeView.SelectedNode.Collapse();
                        }
                        else
                        {
                            CptTreeView.TreeView.SelectedNode.Expand();
                        }
                    }
                }
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.Return | System.Windows.Forms.Keys.Alt))
            {
                // Alt+Return opens the editor for the selected cpt, even when that is null.
                FoldersPane.EditItem(CptTreeView.GetSelectedCpt());
            }     // Edit Folder
            else if (e.KeyData == System.Windows.Forms.Keys.F2)
            {
                CptTreeView.Inline.ToggleEdit();
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.Delete | System.Windows.Forms.Keys.Shift))
            {
                ItemCpt p = CptTreeView.GetSelectedCpt();
                // Shift+Delete removes the cpt through FoldersPane.RemoveItem, as the context menu
                // Delete does.
                Explorer.FoldersPane.RemoveItem(Explorer, p);
            }     // Delete Folder

        }



        private void TreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            ItemCpt cpt = CptTreeView.Cpt(e.Node);

            // The root cannot be collapsed
            if ((object)cpt == (object)CptTreeView.Layer.Root)
            {
                // The root stays expanded even during CollapseAll, because Cancel is set before
                // the InCollapseAll check returns early.
                e.Cancel = true;
            }

            // Enables a node to be collapsed during collapseall
            if (CptTreeView.InCollapseAll)
            {
                // During CollapseAll the double-click test is skipped, and CurrentNodeClicks is
                // not reset.
                return;
            }

            //If you double click to in place edit then the node expand event gets fired along with treeview_afterlabeledit event, preventing
            //you from entering any text into the label. This solves the problem. It means you cant have the expanding or contracting of any nodes
            //when you doubleclick to inplace edit, this shouldn't be a problem to the user. The doubleclick will fail if you dont click off the
            //expand and contract node anyway.
            e.Cancel = e.Cancel || CurrentNodeClicks > 1;
            // The counter is reset after one use, so only the first collapse after a double click
            // is blocked. For example, a MouseDown with Clicks 2 sets it to 2 and that collapse is
            // cancelled; the next collapse sees 0 and proceeds.
            CurrentNodeClicks = 0;
        }

        /// <summary>
        /// Expand has no rule for the root; while SuppressExpandEvents is set, the handler leaves
        /// both Cancel and CurrentNodeClicks unchanged.
        /// </summary>
        private void TreeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Disabled while the code expands a node
            if (SuppressExpandEvents) { return; }

            //If you double click to in place edit then the node expand event gets fired along with treeview_afterlabeledit event, preventing
            //you from entering any text into the label. This solves the problem. It means you cant have the expanding or contracting of any nodes
            //when you doubleclick to inplace edit, this shouldn't be a problem to the user. The doubleclick will fail if you dont click off the
            //expand and contract node anyway.
            e.Cancel = CurrentNodeClicks > 1;
            // This is the same one-shot reset as in TreeView_BeforeCollapse, but here Cancel is
            // assigned outright, so any earlier true value in e.Cancel is overwritten.
            CurrentNodeClicks = 0;
        }

        // Handles inplace editing and menu and toolbar disabled states

        private void Inline_BeginEditing(object sender, System.EventArgs e)
        {
            // The toolbar check comes first, then the main layout's shortcuts are turned off, then
            // SyncLabelEdit runs, and only after that does the label edit start on the selected
            // cpt.
            SetEditInplaceChecked(true);

            // Use main menu permissions
            Explorer.PreviewLayout.SetShortcutItemsEnabled(false);

            // Support specific control changes
            Drabetro.TaskMerlin.Cpts.Item.Edit.SyncLabelEdit(CptTreeView, null);

            // Only a failure in BeginLabelEdit is caught and shown here. Failures in SetEditInplaceChecked, SetShortcutItemsEnabled or SyncLabelEdit
            // reach the caller.
            try
            {
                Drabetro.TaskMerlin.Cpts.Item.Edit.BeginLabelEdit(CptTreeView, CptTreeView.GetSelectedCpt());
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Unable to rename item");
            }
        }

        private void Inline_EndEditing(object sender, System.EventArgs e)
        {
            // Undoes Inline_BeginEditing in the same order but starts no label edit;
            // TreeView_AfterLabelEdit finishes the text.
            SetEditInplaceChecked(false);

            // Use main menu permissions
            Explorer.PreviewLayout.SetShortcutItemsEnabled(true);

            // Support specific control changes
            Drabetro.TaskMerlin.Cpts.Item.Edit.SyncLabelEdit(CptTreeView, null);
        }

        private void SetEditInplaceChecked(bool value)
        {
            // Only the toolbar button's check is set; the context item's text is chosen separately
            // each time the menu opens.
            EditInplaceButton.Checked = value;
        }






       #region Initialize Toolbars ==================================================================================

        /// <summary>Initializes the button menu visible state of each button</summary>
        internal void InitializeButtonVisibility()
        {
            // View checked state of each button
            ViewItemsMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.ViewItems;
            // When this runs later from the reset items, the handlers are already subscribed, so
            // setting Checked fires each handler if the value changed and the direct call runs it
            // a second time with the same result.
            ViewItemsMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            ShiftUpMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.ShiftUp;
            // The two shift handlers copy each other's state, so the ShiftUp setting decides both.
            // With ShiftUp false and ShiftDown true stored, this call sets ShiftDown to false, and
            // the next line reads false back.
            ShiftUpMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            ShiftDownMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.ShiftDown;
            ShiftDownMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            LevelMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.Level;
            LevelMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            EditInplaceMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.EditInplace;
            EditInplaceMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            EditMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.Edit;
            EditMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            NewFolderMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.NewFolder;
            NewFolderMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            NewProjectMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.NewProject;
            NewProjectMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            NewItemMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.NewItem;
            NewItemMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            PrintMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.Print;
            PrintMenuItem_CheckedChanged(this, System.EventArgs.Empty);
            DeleteItemMenuItem.Checked = ActorCpt.Settings.FolderViewButtons.DeleteItem;
            DeleteItemMenuItem_CheckedChanged(this, System.EventArgs.Empty);  // fires the visibility toggle for that button

            // Ensure the separators match the visible buttons
            UpdateSeparators();
        }

         /// <summary>
         /// A separator is shown only when at least one visible item stands between it and the
         /// previous separator or the start of the strip. In the designer order, hiding EditInplace
         /// and Edit hides the first separator, while hiding Print and Delete leaves the third one
         /// showing if any of ViewItems through Level is visible.
         /// </summary>
         private void UpdateSeparators()
        {
            // Each separator's visibility must be true if one of the preceding buttons is visible
            bool sep = false;
            foreach (System.Windows.Forms.ToolStripItem tb in FolderToolStrip.Items)
            {
                if (tb is System.Windows.Forms.ToolStripSeparator)
                {
                    // Resetting sep after each separator judges every group on its own, so of two
                    // separators in a row the second is always hidden.
                    tb.Visible = sep;
                    sep = false;
                }
                else if (tb.Visible)
                {
                    sep = true;
                }
            }
        }


        /// <summary>Resets the visibility of all buttons to their defaults</summary>
        private void ResetToolbarMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new FolderViewButtonSettings replaces the stored one, so its constructor
                // decides the defaults; InitializeButtonVisibility then pushes them into the check
                // items and buttons.
                ActorCpt.Settings.FolderViewButtons = new FolderViewButtonSettings();
                InitializeButtonVisibility();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View reset toolbar button click failed", "", ex);
            }
        }

        /// <summary>Sets the visible state of all buttons so they show to the user</summary>
        private void ResetFullToolbarMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // All eleven flags are set one by one on the existing settings object instead of
                // replacing it.
                ActorCpt.Settings.FolderViewButtons.EditInplace = true;
                ActorCpt.Settings.FolderViewButtons.Edit = true;
                ActorCpt.Settings.FolderViewButtons.NewFolder = true;
                ActorCpt.Settings.FolderViewButtons.NewProject = true;
                ActorCpt.Settings.FolderViewButtons.ViewItems = true;
                ActorCpt.Settings.FolderViewButtons.ShiftUp = true;
                ActorCpt.Settings.FolderViewButtons.ShiftDown = true;
                ActorCpt.Settings.FolderViewButtons.Level = true;
                ActorCpt.Settings.FolderViewButtons.NewItem = true;
                ActorCpt.Settings.FolderViewButtons.Print = true;
                ActorCpt.Settings.FolderViewButtons.DeleteItem = true;

                InitializeButtonVisibility();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View reset toolbar button click failed", "", ex);
            }
        }
       

        private void EditInplaceMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Each check handler copies the check item into the setting, sets the button's
                // Visible from that setting and then recomputes the separators.
                ActorCpt.Settings.FolderViewButtons.EditInplace = EditInplaceMenuItem.Checked;
                EditInplaceButton.Visible = ActorCpt.Settings.FolderViewButtons.EditInplace; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void EditMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.Edit = EditMenuItem.Checked;
                tbEdit.Visible = ActorCpt.Settings.FolderViewButtons.Edit; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void ViewItemsMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.ViewItems = ViewItemsMenuItem.Checked;
                ViewItemsButton.Visible = ActorCpt.Settings.FolderViewButtons.ViewItems; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void ShiftUpMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.ShiftUp = ShiftUpMenuItem.Checked;
                ShiftUpButton.Visible = ActorCpt.Settings.FolderViewButtons.ShiftUp; // sets the toolbar button visibility to true / false
                //Also shift down button will mimic this, that way both will be visible or not
                ShiftDownMenuItem.Checked = ShiftUpMenuItem.Checked;
                // If the shift-down check item actually changed, its own CheckedChanged handler,
                // when subscribed, has already run and set the same values back; an unchanged
                // Checked raises no event, so the pair never loops.
                ActorCpt.Settings.FolderViewButtons.ShiftDown = ShiftDownMenuItem.Checked;
                ShiftDownButton.Visible = ActorCpt.Settings.FolderViewButtons.ShiftDown;
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void ShiftDownMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.ShiftDown = ShiftDownMenuItem.Checked;
                ShiftDownButton.Visible = ActorCpt.Settings.FolderViewButtons.ShiftDown; // sets the toolbar button visibility to true / false
                //Also shift up button will mimic this, that way both will be visible or not
                ShiftUpMenuItem.Checked = ShiftDownMenuItem.Checked;
                // This is ShiftUpMenuItem_CheckedChanged with the two roles swapped, and it
                // likewise stops after one round.
                ActorCpt.Settings.FolderViewButtons.ShiftUp = ShiftUpMenuItem.Checked;
                ShiftUpButton.Visible = ActorCpt.Settings.FolderViewButtons.ShiftUp;
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void LevelMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.Level = LevelMenuItem.Checked;
                // The Level drop-down is shown or hidden as a whole, and its level items are kept.
                LevelDropDown.Visible = ActorCpt.Settings.FolderViewButtons.Level; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void NewFolderMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.NewFolder = NewFolderMenuItem.Checked;
                NewFolderButton.Visible = ActorCpt.Settings.FolderViewButtons.NewFolder; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void NewProjectMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.NewProject = NewProjectMenuItem.Checked;
                NewProjectButton.Visible = ActorCpt.Settings.FolderViewButtons.NewProject; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void NewItemMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.NewItem = NewItemMenuItem.Checked;
                // Hiding the split button hides both the default New action and its type
                // drop-down.
                NewItemSplitButton.Visible = ActorCpt.Settings.FolderViewButtons.NewItem; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void PrintMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.Print = PrintMenuItem.Checked;
                PrintButton.Visible = ActorCpt.Settings.FolderViewButtons.Print; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }

        private void DeleteItemMenuItem_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                ActorCpt.Settings.FolderViewButtons.DeleteItem = DeleteItemMenuItem.Checked;
                DeleteItemButton.Visible = ActorCpt.Settings.FolderViewButtons.DeleteItem; // sets the toolbar button visibility to true / false
                UpdateSeparators();
            }
            catch (Exception ex)
            {
                Explorer.MsgHandler.Warning("Folder View add or remove button click failed", "", ex);
            }
        }


        #endregion Initialize Toolbars ================================================================================

        #endregion Event Handlers ====================================================================================
    }

}
