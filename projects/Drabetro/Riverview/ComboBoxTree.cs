/*
 * Lets the user pick a node from a tree view hosted in a ToolStripDropDown under the box; the box
 * paints the chosen node's image and text. A left click on a node, or Enter, goes through Choose.
 * Choose refuses a node with children when LeafSelectionOnly is set; otherwise it stores the node
 * and closes the drop-down. Escape closes without a choice, and BeforeCollapse cancels a collapse
 * unless the flags allow it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A drop-down box that shows its selected tree node and drops a tree view down to choose
	/// another. LeafSelectionOnly allows only nodes without children to be chosen; AllowCollapse
	/// and AllowRootNodeCollapse say whether nodes, and root nodes, may be collapsed.
	/// </summary>
	public class ComboBoxTree : DropDownBox
	{
		public TreeView treeView;
		private readonly ToolStripDropDown dropDown = new ToolStripDropDown();
		private TreeNode m_selectedNode;

		public ComboBoxTree()
		{
			treeView = new TreeView();
			treeView.BorderStyle = BorderStyle.None;
			treeView.HideSelection = false;
			treeView.BeforeCollapse += new TreeViewCancelEventHandler(TreeView_BeforeCollapse);
			treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
			treeView.KeyDown += new KeyEventHandler(TreeView_KeyDown);
			ToolStripControlHost host = new ToolStripControlHost(treeView);
			// DropDown sizes the host by hand, so auto-sizing and all spacing are turned off,
			// making the drop-down exactly the size of the tree.
			host.AutoSize = false;
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			dropDown.Padding = Padding.Empty;
			dropDown.Items.Add(host);
		}

		public bool AllowCollapse { get; set; }
		public bool AllowRootNodeCollapse { get; set; }
		public bool LeafSelectionOnly { get; set; }
		public int DropDownWidth { get; set; }

		public ImageList ImageList
		{
			get { return treeView.ImageList; }
			set { treeView.ImageList = value; }
		}

		public TreeNodeCollection Nodes
		{
			get { return treeView.Nodes; }
		}

		public TreeNode SelectedNode
		{
			get { return m_selectedNode; }
			set
			{
				m_selectedNode = value;
				treeView.SelectedNode = value;
				pnlValue.Invalidate();
			}
		}

		protected override void PaintValue(Graphics g)
		{
			if (m_selectedNode == null)
				return;
			int x = 2;
			if (treeView.ImageList != null && m_selectedNode.ImageIndex >= 0 && m_selectedNode.ImageIndex < treeView.ImageList.Images.Count)
			{
				g.DrawImage(treeView.ImageList.Images[m_selectedNode.ImageIndex], x, (pnlValue.ClientSize.Height - 16) / 2, 16, 16);
				// The text starts after the 16-pixel image and a 2-pixel gap, at x = 2 + 18 = 20;
				// a node without a valid image has its text at x = 2.
				x += 18;
			}
			TextRenderer.DrawText(g, m_selectedNode.Text, Font, new Rectangle(x, 0, pnlValue.ClientSize.Width - x, pnlValue.ClientSize.Height),
				Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}

		protected override void DropDown()
		{
			// A DropDownWidth of zero or less uses the box's own width.
			treeView.Size = new Size(DropDownWidth > 0 ? DropDownWidth : Width, DropDownHeight);
			dropDown.Items[0].Size = treeView.Size;
			treeView.SelectedNode = m_selectedNode;
			dropDown.Show(this, new Point(0, Height));
			treeView.Focus();
		}

		private void TreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// Both flags default to false, so by default no node collapses; a root node needs
			// AllowRootNodeCollapse as well as AllowCollapse.
			if (!AllowCollapse || (e.Node.Parent == null && !AllowRootNodeCollapse))
				e.Cancel = true;
		}

		private void Choose(TreeNode node)
		{
			if (node == null || (LeafSelectionOnly && node.Nodes.Count > 0))
				return;
			SelectedNode = node;
			dropDown.Close();
		}

		/// <summary>
		/// Only left clicks from the node's bounds, less 18 pixels for the image when there is an
		/// image list, choose the node. For a label starting at x = 40, clicks from x = 22 onward
		/// choose it.
		/// </summary>
		private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A click on the plus/minus sign only expands or collapses.
			if (e.Button == MouseButtons.Left && e.X >= e.Node.Bounds.Left - (treeView.ImageList != null ? 18 : 0))
				Choose(e.Node);
		}

		private void TreeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				Choose(treeView.SelectedNode);
			else if (e.KeyCode == Keys.Escape)
				dropDown.Close();
		}
	}
}
