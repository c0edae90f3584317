/*
 * Hosts a tree of pane nodes on the left and shows the selected node's property pane on the right,
 * as a Windows Forms user control. A tree selection enters through the BeforeSelect handler and
 * goes to DoSelectPane. DoSelectPane raises deactivating and activating events, any of which can
 * cancel the change. It then swaps the visible pane and raises the deactivated and activated
 * events. paneNodeMap links each TreeNode to its PaneNode, and AddPaneNode and RemovePaneNode keep
 * it current. Shared panes get one instance per type, counted by reference, and tabbing out of a
 * pane moves to the neighbouring node in depth-first order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
 using System.Drawing.Design;
 
using Drabetro.Dalvidex.Design;
 
namespace Drabetro.Dalvidex
{

	[
		DefaultEvent("PaneDeactivating"),
		Designer(typeof(PropertyTreeDesigner)),
		DesignTimeVisible(true)
	]
	public class PropertyTree : UserControl, ISupportInitialize
	{
	  /// <summary>
	  /// ResizePane applies this only when both the width and the height differ from 1f, so (1.5f,
	  /// 1f) leaves panes unscaled.
	  /// </summary>
	  public SizeF ScaleFactor = new SizeF(1f, 1f);
		
  
		public delegate void PaneActivatingEventHandler(PropertyTree sender, PaneSelectionEventArgs psea);

		public delegate void PaneActivatedEventHandler(PropertyTree sender, PaneSelectionEventArgs psea);

		public delegate void PaneDeactivatingEventHandler(PropertyTree sender, PaneSelectionEventArgs psea);

		public delegate void PaneDeactivatedEventHandler(PropertyTree sender, PaneSelectionEventArgs psea);

		public System.Windows.Forms.TreeView tvTree;
		public System.Windows.Forms.Panel pnlSelect;
		private PaneHeader paneTitleSelect;
		private System.Windows.Forms.Label lblDivider;
		public System.Windows.Forms.Splitter splitter;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Keys are TreeNode objects and values are their PaneNode. AddPaneNode fills it and
		/// RemovePaneNode empties it one node at a time. Every tree event handler here looks nodes
		/// up through it.
		/// </summary>
		private Hashtable paneNodeMap;
		/// <summary>
		/// Keys are pane Types and values are boxed SharedPaneEntry structs. Because the struct is
		/// copied on read, any change to an entry has to be stored back into the table.
		/// </summary>
		internal Hashtable sharedPaneEntries;
		private PaneDeactivatingEventHandler mOnPaneDeactivating;
		private PaneDeactivatedEventHandler mOnPaneDeactivated;
		private PaneActivatingEventHandler mOnPaneActivating;
		private PaneActivatedEventHandler mOnPaneActivated;
		/// <summary>
		/// Set to true around programmatic changes of tvTree.SelectedNode. SelectedPaneHandler then
		/// lets the change through without running DoSelectPane a second time.
		/// </summary>
		internal bool suppressSelection;
		internal bool hasPendingLayout;
		/// <summary>
		/// Invisible root whose children are the top-level nodes. AddPaneNode checks for it to
		/// insert straight into tvTree.Nodes.
		/// </summary>
		internal PaneNode RootNode;
		private System.Windows.Forms.ImageList ilTree;
		private bool autoNavigate;
		private bool initializing;
		private System.Windows.Forms.Panel pnlPlacement;
		private PaneHeader paneTitleLabel;
		private ArrayList paneNodeList;
		/// <summary>
		/// Records an explicit assignment, which drives ShouldSerializePaneHeaderRightColor and
		/// stops BackColor changes from overwriting the header colour.
		/// </summary>
		private bool paneHeaderRightColorSet;
		private bool paneHeaderLeftColorSet;

		/// <summary>
		/// The lookup tables and the root node are created before the child controls whose event
		/// handlers use them.
		/// </summary>
		public PropertyTree()
		{
			paneNodeMap = new Hashtable(10);
			sharedPaneEntries = new Hashtable(10);
			RootNode = new PaneNode(this);
			paneNodeList = new ArrayList();

			InitializeComponents();
			// This call is required by the Windows.Forms Designer.

		}

		/// <summary>
		/// Content serialization makes the designer write out the items of the existing collection
		/// instead of assigning a new collection.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public PaneNodeCollection PaneNodes
		{
			get
			{
				return RootNode.PaneNodes;
			}
		}

		/// <summary>
		/// Hidden from designer serialization because property panes are added to Controls at run
		/// time by ShowPaneNode.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new Control.ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		// NOTE: The following procedure is required by the Windows.Forms Designer.
		// It can be modified using the Windows.Forms Designer.  
		// Do not modify it using the code editor.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: pnlSelect is docked left and holds the header, the divider and the
		/// tree, then comes the splitter, then pnlPlacement fills the rest under paneTitleLabel.
		/// </summary>
		private void InitializeComponents()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyTree));
			this.ilTree = new System.Windows.Forms.ImageList(this.components);
			this.pnlSelect = new System.Windows.Forms.Panel();
			this.lblDivider = new System.Windows.Forms.Label();
			this.tvTree = new System.Windows.Forms.TreeView();
			this.splitter = new System.Windows.Forms.Splitter();
			this.pnlPlacement = new System.Windows.Forms.Panel();
			this.paneTitleLabel = new Drabetro.Dalvidex.PaneHeader();
			this.paneTitleSelect = new Drabetro.Dalvidex.PaneHeader();
			this.pnlSelect.SuspendLayout();
			this.pnlPlacement.SuspendLayout();
			this.SuspendLayout();
			// 
			// ilTree
			// 
			this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
			this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
			this.ilTree.Images.SetKeyName(0, "");
			this.ilTree.Images.SetKeyName(1, "");
			this.ilTree.Images.SetKeyName(2, "");
			this.ilTree.Images.SetKeyName(3, "");
			// 
			// pnlSelect
			// 
			this.pnlSelect.Controls.Add(this.paneTitleSelect);
			this.pnlSelect.Controls.Add(this.lblDivider);
			this.pnlSelect.Controls.Add(this.tvTree);
			this.pnlSelect.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSelect.Location = new System.Drawing.Point(0, 0);
			this.pnlSelect.Name = "pnlSelect";
			this.pnlSelect.Size = new System.Drawing.Size(144, 248);
			this.pnlSelect.TabIndex = 6;
			// 
			// lblDivider
			// 
			this.lblDivider.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDivider.Location = new System.Drawing.Point(142, 20);
			this.lblDivider.Name = "lblDivider";
			this.lblDivider.Size = new System.Drawing.Size(2, 230);
			this.lblDivider.TabIndex = 7;
			// 
			// tvTree
			// 
			this.tvTree.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tvTree.HideSelection = false;
			this.tvTree.Location = new System.Drawing.Point(0, 24);
			this.tvTree.Name = "tvTree";
			this.tvTree.Size = new System.Drawing.Size(144, 224);
			this.tvTree.TabIndex = 6;
			this.tvTree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.CollapsedNodeHandler);
			// BeforeSelect is used instead of AfterSelect so that setting e.Cancel can veto a
			// selection that DoSelectPane refuses.
			this.tvTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.SelectedPaneHandler);
			this.tvTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.ExpandedNodeHandler);
			// 
			// splitter
			// 
			this.splitter.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.splitter.Location = new System.Drawing.Point(144, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 248);
			this.splitter.TabIndex = 7;
			this.splitter.TabStop = false;
			this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitterMovedHandler);
			// 
			// lblPlacement
			// 
			this.pnlPlacement.Controls.Add(this.paneTitleLabel);
			this.pnlPlacement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPlacement.Location = new System.Drawing.Point(147, 0);
			this.pnlPlacement.Name = "lblPlacement";
			this.pnlPlacement.Size = new System.Drawing.Size(477, 248);
			this.pnlPlacement.TabIndex = 8;
			// 
			// paneTitleLabel
			// 
			this.paneTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paneTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.paneTitleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.paneTitleLabel.LeftColor = System.Drawing.SystemColors.ActiveCaption;
			this.paneTitleLabel.Location = new System.Drawing.Point(0, 0);
			this.paneTitleLabel.Name = "paneTitleLabel";
			this.paneTitleLabel.RightColor = System.Drawing.SystemColors.Control;
			this.paneTitleLabel.Size = new System.Drawing.Size(477, 20);
			this.paneTitleLabel.TabIndex = 4;
			// 
			// paneTitleSelect
			// 
			this.paneTitleSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.paneTitleSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.paneTitleSelect.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.paneTitleSelect.LeftColor = System.Drawing.SystemColors.ActiveCaption;
			this.paneTitleSelect.Location = new System.Drawing.Point(0, 0);
			this.paneTitleSelect.Name = "paneTitleSelect";
			this.paneTitleSelect.RightColor = System.Drawing.SystemColors.ActiveCaption;
			this.paneTitleSelect.Size = new System.Drawing.Size(144, 20);
			this.paneTitleSelect.TabIndex = 8;
			// 
			// PropertyTree
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			// The fill panel is added first and pnlSelect last, so the left-docked panel and the
			// splitter claim their space before pnlPlacement fills what remains.
			this.Controls.Add(this.pnlPlacement);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.pnlSelect);
			this.Name = "PropertyTree";
			this.Size = new System.Drawing.Size(624, 248);
			this.pnlSelect.ResumeLayout(false);
			this.pnlPlacement.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Routes a user's tree selection through DoSelectPane. A true result from DoSelectPane
		/// cancels the tree's own selection change.
		/// </summary>
		private void SelectedPaneHandler(object sender, TreeViewCancelEventArgs e)
		{
			PaneNode newPaneNode = null;
			if (suppressSelection)
			{
				e.Cancel = false;
				return;
			}
			// A node missing from the map yields null, which DoSelectPane treats as selecting no
			// pane.
			newPaneNode = (PaneNode) paneNodeMap[e.Node];
			e.Cancel = DoSelectPane(newPaneNode);
		}

		/// <summary>
		/// Setting SelectedNode raises BeforeSelect. So unless suppressSelection is set, this goes
		/// through SelectedPaneHandler and DoSelectPane.
		/// </summary>
		internal void SelectTreeNode(TreeNode treeNode)
		{
			tvTree.SelectedNode = treeNode;
		}

		[
			Browsable(false)
		]
		public PaneNode SelectedPaneNode
		{
			get
			{
				PaneNode paneNode = null;
				TreeNode treeNode = tvTree.SelectedNode;
				if (treeNode == null)
					return null;

				paneNode = (PaneNode) paneNodeMap[treeNode];
				return paneNode;
			}
			// Runs the full activation sequence first and moves the tree highlight only if nothing
			// cancelled it. The assignment is suppressed so that it does not start DoSelectPane
			// again.
			set
			{
				PaneNode newPaneNode = value;
				bool cancel = DoSelectPane(newPaneNode);
				if (!cancel)
				{
					suppressSelection = true;
					if (value != null)
						tvTree.SelectedNode = value.TreeNode;
					else
						tvTree.SelectedNode = null;
					suppressSelection = false;
				}
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			DefaultValue(-1),
			Description("The default image index for nodes")
		]
		public int ImageIndex
		{
			get
			{
				return tvTree.ImageIndex;
			}
			set
			{
				tvTree.ImageIndex = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			Description("The indentation of child nodes in pixels")
		]
		public int Indent
		{
			get
			{
				return tvTree.Indent;
			}
			set
			{
				tvTree.Indent = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			DefaultValue(0),
			Description("The default image index for selected nodes")
		]
		public int SelectedImageIndex
		{
			get
			{
				return tvTree.SelectedImageIndex;
			}
			set
			{
				tvTree.SelectedImageIndex = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			Description("The ImageList control from which images are taken")
		]
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return tvTree.ImageList;
			}
			set
			{
				tvTree.ImageList = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			Description("Indicates whether lines are displayed between sibling nodes and between parent and child nodes")
		]
		public bool ShowLines
		{
			get
			{
				return tvTree.ShowLines;
			}
			set
			{
				tvTree.ShowLines = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			Description("Indicates whether a plush/minus buttons are shown next to parent nodes")
		]
		public bool ShowPlusMinus
		{
			get
			{
				return tvTree.ShowPlusMinus;
			}
			set
			{
				tvTree.ShowPlusMinus = value;
			}
		}

		[
			Browsable(true),
			Category("Behavior"),
			Description("Indicates whether lines are displayed between root nodes")
		]
		public bool ShowRootLines
		{
			get
			{
				return tvTree.ShowRootLines;
			}
			set
			{
				tvTree.ShowRootLines = value;
			}
		}

		/// <summary>
		/// Returns true when the change is cancelled or redirected, and false once the new pane is
		/// shown. The steps run in this order: deactivating events, activating events, tree
		/// highlight, hiding the old pane, deactivated events, showing the new pane, activated
		/// events.
		/// </summary>
		protected bool DoSelectPane(PaneNode newPaneNode)
		{
			PaneNode currentPaneNode;
			PaneSelectionEventArgs psea;
			bool samePane = false;

			if (autoNavigate)
			{
				if (newPaneNode != null)
				{
					// With AutoNavigate on, selecting a node with children redirects to its first
					// leaf. SelectTreeNode raises BeforeSelect for that leaf, which re-enters this
					// method. Returning true then cancels the original selection. For example,
					// picking A with children A1 and A2 ends with A1 selected.
					if (newPaneNode.TreeNode.Nodes.Count > 0)
					{ // not a leaf node
						newPaneNode = FindFirstLeafPaneNode(newPaneNode.TreeNode);
						SelectTreeNode(newPaneNode.TreeNode);
						return true;
					}
				}
			}
			if (SelectedPaneNode != null)
				currentPaneNode = SelectedPaneNode;
			else
				currentPaneNode = null;
			psea = new PaneSelectionEventArgs(currentPaneNode, newPaneNode);
			// Check whether the same pane is being selected again
			if (currentPaneNode != null && newPaneNode != null)
			{
				// Compares pane object references. When two nodes resolve to one pane object, that
				// pane is neither hidden nor re-shown, but the activation events still fire.
				samePane = ((object) currentPaneNode.PropertyPane == (object) newPaneNode.PropertyPane);
			}
			// The control-level handlers run before the outgoing pane's handler, and both get the
			// same args. Cancel is read only after both have run.
			OnPaneDeactivating(psea);
			if (currentPaneNode != null)
				currentPaneNode.PropertyPane.OnPaneDeactivating(this, psea);
			if (psea.Cancel)
				return true;
			// Reached only if deactivation was not cancelled. Activation can still be vetoed by
			// the control's handlers or by the incoming pane.
			OnPaneActivating(psea);
			if (newPaneNode != null)
				newPaneNode.PropertyPane.OnPaneActivating(this, psea);
			if (psea.Cancel)
				return true;

			// Client hasn't cancelled.  Select the node
			suppressSelection = true;
			if (newPaneNode != null)
				tvTree.SelectedNode = newPaneNode.TreeNode;
			else
				tvTree.SelectedNode = null;
			suppressSelection = false;

			// Hide the old pane and deactivate it
			if (currentPaneNode != null && !samePane)
				currentPaneNode.PropertyPane.Hide();
			OnPaneDeactivated(psea);
			if (currentPaneNode != null)
				currentPaneNode.PropertyPane.OnPaneDeactivated(this, psea);
			// Show the new pane and activate it
			if (newPaneNode != null && !samePane)
				ShowPaneNode(newPaneNode);
			// See if we need to assign a pane instance
			if (newPaneNode != null)
			{
				// A shared pane serves several nodes, so it is told which node it now represents
				// before OnPaneActivated runs.
				if (newPaneNode.IsShared)
				{
					SharedPropertyPane cpp;
					cpp = newPaneNode.PropertyPane as SharedPropertyPane;
					cpp.OnPaneInstanceChanged(newPaneNode);
    			}
				newPaneNode.PropertyPane.OnPaneActivated(this, psea);
				paneTitleLabel.Text = newPaneNode.Text;
			}
			else
			{
				paneTitleLabel.Text = "";
			}
			OnPaneActivated(psea);
			return false;
		}

		/// <summary>
		/// The loop returns on its first pass, so only the first child chain is followed. For
		/// children [B with child B1, C], the result is B1 and C is never visited. A node with no
		/// children returns its own PaneNode.
		/// </summary>
		internal PaneNode FindFirstLeafPaneNode(TreeNode tn)
		{
			PaneNode result;
			foreach (TreeNode child in tn.Nodes)
			{
				if (child.Nodes.Count == 0)
				{
					result = (PaneNode) paneNodeMap[child];
				}
				else
				{
					result = FindFirstLeafPaneNode(child);
				}
				return result;
			}
			result = (PaneNode) paneNodeMap[tn];
			return result;
		}

		/// <summary>
		/// Panes are added to Controls lazily on first show, which runs OnControlAdded to set
		/// OwnerTree and size the pane. BringToFront puts it above pnlPlacement.
		/// </summary>
		protected void ShowPaneNode(PaneNode paneNode)
		{
			if (paneNode != null)
			{
				if (!Controls.Contains(paneNode.PropertyPane))
				{
					Controls.Add(paneNode.PropertyPane);
				}
				paneNode.PropertyPane.Show();
				paneNode.PropertyPane.BringToFront();
			}
		}

		/// <summary>
		/// The four events use explicit accessors backed by the private delegate fields, which the
		/// matching On methods invoke.
		/// </summary>
		[
			Category("Pane Selection"),
			Description("Fired before a pane is activated")
		]
		public event PaneActivatingEventHandler PaneActivating
		{
			add
			{
				this.mOnPaneActivating += value;
			}
			remove
			{
				this.mOnPaneActivating -= value;
			}
		}

		[
			Category("Pane Selection"),
			Description("Fired after a pane is activated")
		]
		public event PaneActivatedEventHandler PaneActivated
		{
			add
			{
				this.mOnPaneActivated += value;
			}
			remove
			{
				this.mOnPaneActivated -= value;
			}
		}

		[
			Category("Pane Selection"),
			Description("Fired before a pane is deactivated")
		]
		public event PaneDeactivatingEventHandler PaneDeactivating
		{
			add
			{
				this.mOnPaneDeactivating += value;
			}
			remove
			{
				this.mOnPaneDeactivating -= value;
			}
		}

		[
			Category("Pane Selection"),
			Description("Fired after a pane is deactivated")
		]
		public event PaneDeactivatedEventHandler PaneDeactivated
		{
			add
			{
				this.mOnPaneDeactivated += value;
			}
			remove
			{
				this.mOnPaneDeactivated -= value;
			}
		}

		/// <summary>
		/// The four On methods are virtual, so a subclass can intercept an event before subscribers
		/// see it. Each one checks for null because the delegate is null while nothing is
		/// subscribed.
		/// </summary>
		protected virtual void OnPaneActivating(PaneSelectionEventArgs psea)
		{
			if (this.mOnPaneActivating != null)
				mOnPaneActivating(this, psea);
		}

		protected virtual void OnPaneActivated(PaneSelectionEventArgs psea)
		{
			if (this.mOnPaneActivated != null)
				mOnPaneActivated(this, psea);
		}

		protected virtual void OnPaneDeactivating(PaneSelectionEventArgs psea)
		{
			if (this.mOnPaneDeactivating != null)
				mOnPaneDeactivating(this, psea);
		}

		protected virtual void OnPaneDeactivated(PaneSelectionEventArgs psea)
		{
			if (this.mOnPaneDeactivated != null)
				mOnPaneDeactivated(this, psea);
		}

		/// <summary>
		/// Keeps PaneNode.IsExpanded in step with the tree when the user expands a node.
		/// </summary>
		private void ExpandedNodeHandler(object sender, TreeViewEventArgs e)
		{
			PaneNode paneNode = paneNodeMap[e.Node] as PaneNode;
			if (paneNode != null)
				paneNode.IsExpanded = true;
		}

		/// <summary>
		/// Mirrors ExpandedNodeHandler and records the collapse on the PaneNode.
		/// </summary>
		private void CollapsedNodeHandler(object sender, TreeViewEventArgs e)
		{
			PaneNode paneNode = paneNodeMap[e.Node] as PaneNode;
			paneNode.IsExpanded = false;
		}

		internal System.Windows.Forms.TreeView TreeView
		{
			get
			{
				return tvTree;
			}
		}

		/// <summary>
		/// Turning this on swaps in the internal ilTree images and hides lines and plus/minus
		/// buttons. Turning it off clears ImageList but leaves ShowLines, ShowPlusMinus and
		/// ShowRootLines as they are.
		/// </summary>
		[
			Category("Behavior"),
			DefaultValue(false),
			Description("Ensure that only leaf nodes can be selected.")
		]
		public bool AutoNavigate
		{
			get
			{
				return autoNavigate;
			}
			set
			{
				autoNavigate = value;
				if (value == false)
				{
					this.ImageList = null;
					InitializeNodes();
				}
				else
				{
					this.ImageList = ilTree;
					InitializeNodes();
					this.ShowLines = false;
					this.ShowPlusMinus = false;
					this.ShowRootLines = false;
				}
			}
		}

		/// <summary>
		/// Does nothing unless AutoNavigate is on. Otherwise it visits every node in pre-order,
		/// calling InitializeNode on each.
		/// </summary>
		internal void InitializeNodes()
		{
			if (autoNavigate == false)
				return;
			foreach (TreeNode node in tvTree.Nodes)
			{
				InitializeNode(node);
				InitializeChildNodes(node);
			}
		}

		internal void InitializeChildNodes(TreeNode treeNode)
		{
			foreach (TreeNode child in treeNode.Nodes)
			{
				InitializeNode(child);
				InitializeChildNodes(child);
			}
		}

		internal void InitializeNode(TreeNode treeNode)
		{
		}

		/// <summary>
		/// Collapses every sibling that has children, at each level from tn up to the root, leaving
		/// only tn's ancestor path open. For A1 under A with root siblings B and C, it collapses
		/// A1's siblings and then B and C.
		/// </summary>
		internal void CollapseSiblings(TreeNode tn)
		{
			TreeNodeCollection coll;
			if (tn.Parent == null)
			{
				coll = tvTree.Nodes;
			}
			else
				coll = tn.Parent.Nodes;
			foreach (TreeNode child in coll)
			{
				if (child != tn)
				{
					if (child.Nodes.Count > 0)
					{
						child.Collapse();
					}
				}
			}
			if (tn.Parent != null)
				CollapseSiblings(tn.Parent);
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);
			UpdateVisiblePane();
		}

		/// <summary>
		/// Places the pane under the header. With the default header height of 20, Bottom is 20, so
		/// the pane sits at Y = 21 and, for a 248-pixel control, has height 248 - 21 = 227.
		/// </summary>
		protected void ResizePane(PropertyPane p)
		{
			// Resize the pane to our Size and Location
			if (ScaleFactor.Width != 1f && ScaleFactor.Height != 1f)
				p.Scale(ScaleFactor);
			Point newLocation = pnlPlacement.Location;
			newLocation.Y += (paneTitleLabel.Bottom+1);
			Size newSize = new Size(0,0);
			newSize.Width = pnlPlacement.Width;
			newSize.Height = this.Height - (paneTitleLabel.Bottom+1);
			p.Location = newLocation;
			p.Size = newSize;
		}

		/// <summary>
		/// Every PropertyPane that enters Controls is linked to this tree and sized immediately,
		/// whether or not it is shown yet.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
			if (e.Control is PropertyPane)
			{
				PropertyPane p = e.Control as PropertyPane;
				p.OwnerTree = this;
				ResizePane(p);
			}
		}

		private void SplitterMovedHandler(object sender, SplitterEventArgs e)
		{
			UpdateVisiblePane();
		}

		/// <summary>
		/// Puts pnlPlacement one pixel right of the splitter; with splitter.Right = 147 and Width =
		/// 624, Left becomes 148 and Width 476. Every pane already in Controls is then resized,
		/// hidden ones included.
		/// </summary>
		private void UpdateVisiblePane()
		{
			pnlPlacement.Left = splitter.Right + 1;
			pnlPlacement.Width = this.Width - splitter.Right - 1;
			foreach (System.Windows.Forms.Control c in Controls)
			{
				if (c is PropertyPane)
				{
					ResizePane(c as PropertyPane);
				}
			}
		}

		/// <summary>
		/// Keeps one instance per type, created through Activator.CreateInstance, so the type needs
		/// a public parameterless constructor and must derive from SharedPropertyPane. Each call
		/// adds one reference. Two nodes of type T share one pane with a count of 2.
		/// </summary>
		internal SharedPropertyPane GetOrCreateSharedPane(Type type)
		{
			SharedPaneEntry pif;

			if (sharedPaneEntries.Contains(type) == false)
			{
				// No pane of this type is instantiated.  Instantiate it and assign it as the
				// current instance
				SharedPropertyPane pane = (SharedPropertyPane) Activator.CreateInstance(type);
				pif = new SharedPaneEntry(pane);
				sharedPaneEntries[type] = pif;
			}
			else
			{
				pif = (SharedPaneEntry) sharedPaneEntries[type];
			}
			// Increment the ref count
			pif.ReferenceCount++;
			// pif is an unboxed copy, so the incremented count is lost unless it is stored back.
			sharedPaneEntries[type] = pif;
			// Return the instance
			return pif.Pane;
		}

		/// <summary>
		/// Throws for a type that was never obtained. When the count reaches zero, the pane leaves
		/// Controls and its entry is dropped, so the next GetOrCreateSharedPane builds a fresh
		/// instance.
		/// </summary>
		internal void ReleaseSharedPane(Type type)
		{
			if (sharedPaneEntries.Contains(type) == false)
				throw new ArgumentException("Cannot free SharedPropertyPane type '"
					+ type.FullName + "' because no instances of it are currently in use.");
			SharedPaneEntry pif = (SharedPaneEntry) sharedPaneEntries[type];
			pif.ReferenceCount--;
			sharedPaneEntries[type] = pif;
			if (pif.ReferenceCount == 0)
			{
				Controls.Remove(pif.Pane);
				sharedPaneEntries.Remove(type);
			}
		}

		/// <summary>
		/// Returns false for a type with no entry instead of throwing.
		/// </summary>
		internal bool IsSharedPaneInUse(Type type)
		{
			if (sharedPaneEntries.Contains(type) == false)
				return false;
			return (((SharedPaneEntry) sharedPaneEntries[type]).ReferenceCount > 0);
		}

		/// <summary>
		/// True between BeginInit and EndInit.
		/// </summary>
		internal bool IsInitializing
		{
			get
			{
				return initializing;
			}
		}

		/// <summary>
		/// An Index of -1 means append, so with three existing siblings the node goes in at
		/// position 3. Both directions are linked, TreeNode to PaneNode through the map and
		/// PaneNode to TreeNode through its property. Only this node is inserted; its child
		/// PaneNodes are not.
		/// </summary>
		internal void AddPaneNode(PaneNode owner, PaneNode paneNode)
		{
			TreeNodeCollection coll = null;
			int idx = paneNode.Index;
			if (owner == RootNode)
			{
				coll = tvTree.Nodes;
			}
			else
			{
				coll = owner.TreeNode.Nodes;
			}
			if (idx == -1)
				idx = coll.Count;
			TreeNode newTreeNode = new TreeNode(paneNode.Text, paneNode.ImageIndex, paneNode.SelectedImageIndex);
			coll.Insert(idx, newTreeNode);
			paneNode.TreeNode = newTreeNode;
			paneNodeMap[paneNode.TreeNode] = paneNode;
			if (paneNode.IsShared)
			{
				paneNode.SharedPaneInstance = GetOrCreateSharedPane(paneNode.SharedPaneType);
			}
			paneNode.PropertyPane.TabOut += new PaneTabOutHandler(this.PaneTabOutHandler);
		}

		/// <summary>
		/// The map entry is removed before TreeNode is cleared because the TreeNode is the key.
		/// Unsubscribing with a new delegate works because delegates compare by target and method.
		/// </summary>
		internal void RemovePaneNode(PaneNode paneNode)
		{
			paneNodeMap.Remove(paneNode.TreeNode);
			if (paneNode.TreeNode.TreeView != null)
			{
				paneNode.TreeNode.Remove();
			}
			paneNode.TreeNode = null;
			paneNode.PropertyPane.TabOut -= new PaneTabOutHandler(this.PaneTabOutHandler);
		}

		/// <summary>
		/// pt is in tvTree client coordinates, as TreeView.GetNodeAt expects. Returns null when the
		/// point hits no node.
		/// </summary>
		public PaneNode GetPaneNodeAt(Point pt)
		{
			PaneNode result;
			TreeNode hitNode;

			hitNode = tvTree.GetNodeAt(pt);
			if (hitNode == null)
				return null;
			else
			{
				result = paneNodeMap[hitNode] as PaneNode;
				return result;
			}
		}

		#region ISupportInitialize Implementation
		/// <summary>
		/// Designer code calls this before setting properties and adding nodes, and calls EndInit
		/// afterwards.
		/// </summary>
		public void BeginInit()
		{
			initializing = true;
		}

		/// <summary>
		/// Builds the tree items only once initialization ends, and only for top-level nodes.
		/// </summary>
		public void EndInit()
		{
			initializing = false;
			InitializeAllNodes();
		}

		private void InitializeAllNodes()
		{
			foreach (PaneNode node in RootNode.PaneNodes)
			{
				AddPaneNode(RootNode, node);
			}
		}
		#endregion

		/// <summary>
		/// Expects sender to be the PaneNode whose pane is being tabbed out of. It selects the
		/// neighbouring node through SelectedPaneNode, so the selection events can veto the move.
		/// e.Success tells the raiser whether focus landed on a control.
		/// </summary>
		private void PaneTabOutHandler(object sender, PaneTabOutEventArgs e)
		{
			PaneNode node = GetNextTabOutNode((PaneNode) sender, e.Forward);
			if (node != null)
			{
				SelectedPaneNode = node;
				node.PropertyPane.Select();
				Control nextControl;
				nextControl = FindNextTabOutControl(node.PropertyPane, e.Forward);
				if (nextControl != null)
				{
					node.PropertyPane.ActiveControl = nextControl;
					e.Success = true;
				}
				else
				{
					e.Success = false;
				}
			}
			else
			{
				e.Success = false;
			}
		}

		/// <summary>
		/// Walks GetNextControl against the tab direction until it runs out and returns the last
		/// control found. Forward tabbing therefore lands on the pane's first control and backward
		/// tabbing on its last. Returns null if the pane has no active control.
		/// </summary>
		private Control FindNextTabOutControl(PropertyPane pane, bool forward)
		{
			Control current = pane.ActiveControl;
			Control next = current;

			while (current != null)
			{
				next = current;
				current = pane.GetNextControl(current, !forward);
			}
			return next;
		}

		/// <summary>
		/// Scans the pre-order list for paneNode. With order [A, A1, B], A1 forward gives B and
		/// backward gives A, while B forward gives null. A node that is not found also yields null.
		/// </summary>
		private PaneNode GetNextTabOutNode(PaneNode paneNode, bool forward)
		{
			PaneNode[] nodes = this.GetOrderedPaneNodes();
			PaneNode previous = null;
			PaneNode current  = null;
			PaneNode next     = null;

			for (int i=0; i<nodes.Length; i++)
			{
				previous = current;
				current  = nodes[i];
				if (i < nodes.Length-1)
				{
					next = nodes[i+1];
				}
				else
				{
					next = null;
				}
				if (current == paneNode)
				{
					if (forward)
						return next;
					else
						return previous;
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first pre-order over all PaneNodes, parent before children. It is virtual so a
		/// subclass can change the tab-out order.
		/// </summary>
		protected virtual PaneNode[] GetOrderedPaneNodes()
		{
			ArrayList list = new ArrayList();

			foreach (PaneNode node in RootNode.PaneNodes)
			{
				WalkPaneNodes(node, list);
			}
			PaneNode[] paneNodes = new PaneNode[list.Count];
			list.CopyTo(paneNodes);
			return paneNodes;
		}

		private void WalkPaneNodes(PaneNode node, ArrayList list)
		{
			list.Add(node);
			foreach (PaneNode childNode in node.PaneNodes)
			{
				WalkPaneNodes(childNode, list);
			}
		}

		/// <summary>
		/// The setter marks the colour as explicit. The ShouldSerialize and Reset methods below are
		/// found by name by the designer's property descriptors.
		/// </summary>
		[Category("Appearance")]
		public System.Drawing.Color PaneHeaderLeftColor 
		{
			get
			{
				return paneTitleLabel.LeftColor;
			}
			set 
			{ 
				paneTitleLabel.LeftColor = value;
				paneHeaderLeftColorSet = true;
			}
		}
		[Category("Appearance")]
		public System.Drawing.Color PaneHeaderRightColor 
		{
			get
			{
				return paneTitleLabel.RightColor;
			}
			set 
			{ 
				paneTitleLabel.RightColor = value;
				paneHeaderRightColorSet = true;
			}
		}

		public bool ShouldSerializePaneHeaderRightColor()
		{
			return paneHeaderRightColorSet;
		}

		public bool ShouldSerializePaneHeaderLeftColor()
		{
			return paneHeaderLeftColorSet;
		}

		/// <summary>
		/// Resetting returns the right colour to following BackColor, which OnBackColorChanged then
		/// keeps in sync.
		/// </summary>
		public void ResetPaneHeaderRightColor()
		{
			paneTitleLabel.RightColor = this.BackColor;
			paneHeaderRightColorSet = false;
		}

		/// <summary>
		/// Resetting restores the ActiveCaption colour set in InitializeComponents.
		/// </summary>
		public void ResetPaneHeaderLeftColor()
		{
			paneTitleLabel.LeftColor = System.Drawing.SystemColors.ActiveCaption;
			paneHeaderLeftColorSet = false;
		}

		/// <summary>
		/// Until PaneHeaderRightColor is set explicitly, the header's right colour tracks the
		/// control's background.
		/// </summary>
		protected override void OnBackColorChanged (System.EventArgs e)
		{
			base.OnBackColorChanged(e);
			if (paneHeaderRightColorSet == false)
				paneTitleLabel.RightColor = this.BackColor;
		}

		[DefaultValue(true), Category("Appearance")]
		public bool PaneHeaderVisible 
		{ 
			get
			{
				return paneTitleLabel.Visible;
			}
			set
			{
				paneTitleLabel.Visible = value;
			}
		}

		/// <summary>
		/// Setting this resizes pnlSelect, moves the splitter and relays out pnlPlacement and the
		/// panes. The getter reads the splitter's position.
		/// </summary>
		[Category("Appearance")]
		public int SplitterLeft
		{
			get
			{
				return splitter.Left;
			}
			set
			{
				pnlSelect.Width = value;
				splitter.Left = value;
				UpdateVisiblePane();
			}
		}

		[Category("Appearance")]
		public System.Drawing.Color SplitterColor
		{
			get
			{
				return splitter.BackColor;
			}
			set
			{
				splitter.BackColor = value;
			}
		}

		/// <summary>
		/// Serialized only when the colour differs from DarkGray, the value ResetSplitterColor
		/// restores.
		/// </summary>
		public bool ShouldSerializeSplitterColor()
		{
			return (splitter.BackColor != System.Drawing.Color.DarkGray);
		}

		public void ResetSplitterColor()
		{
			splitter.BackColor = System.Drawing.Color.DarkGray;
		}

		/// <summary>
		/// A value type, so every read from sharedPaneEntries yields a copy and changes to
		/// ReferenceCount must be stored back. A new entry starts at zero and is incremented by
		/// GetOrCreateSharedPane.
		/// </summary>
		private struct SharedPaneEntry 
		{
			public SharedPropertyPane Pane;
			public int ReferenceCount;

			public SharedPaneEntry(SharedPropertyPane pane) 
			{
				this.Pane = pane;  this.ReferenceCount = 0;
			}
		}
	}
}
