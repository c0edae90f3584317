using System;
using System.Windows.Forms;

namespace Drabetro.Dalvidex
{
	/// <summary>
	/// The place of a PropertyPane in a PropertyTree: its tree node, its image indexes and the
	/// pane nodes under it. The tree's root node has no pane.
	/// </summary>
	public class PaneNode
	{
		private readonly PropertyPane m_pane;
		private readonly PaneNodeCollection m_paneNodes;
		private TreeNode m_treeNode;

		internal PaneNode(PropertyTree tree)
		{
			Tree = tree;
			IsRoot = true;
			m_paneNodes = new PaneNodeCollection(this);
		}

		internal PaneNode(PropertyPane pane)
		{
			m_pane = pane;
			Index = -1;
			ImageIndex = -1;
			SelectedImageIndex = -1;
			m_paneNodes = new PaneNodeCollection(this);
		}

		internal PropertyTree Tree { get; set; }
		internal PaneNode Parent { get; set; }
		internal bool IsRoot { get; private set; }

		public PaneNodeCollection PaneNodes
		{
			get { return m_paneNodes; }
		}

		public PropertyPane PropertyPane
		{
			get { return IsShared ? SharedPaneInstance : m_pane; }
		}

		public string Text
		{
			get { return m_pane != null ? m_pane.Text : string.Empty; }
		}

		/// <summary>The place asked for among its siblings, -1 for the end.</summary>
		public int Index { get; internal set; }
		public int ImageIndex { get; internal set; }
		public int SelectedImageIndex { get; internal set; }
		public bool IsExpanded { get; set; }

		public bool IsShared
		{
			get { return SharedPaneType != null; }
		}

		public Type SharedPaneType { get; private set; }
		public SharedPropertyPane SharedPaneInstance { get; internal set; }

		/// <summary>Once the node has its tree node, the nodes under it get theirs.</summary>
		public TreeNode TreeNode
		{
			get { return m_treeNode; }
			internal set
			{
				m_treeNode = value;
				if (value != null)
					foreach (PaneNode child in m_paneNodes)
						Tree.AddPaneNode(this, child);
			}
		}

		internal bool IsInTree
		{
			get { return Tree != null && (IsRoot || m_treeNode != null); }
		}
	}
}
