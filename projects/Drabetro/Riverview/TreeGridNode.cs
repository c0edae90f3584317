using System;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A row of a TreeGridView with child nodes. Its row is in the grid while all its parents are
	/// expanded; its cells exist from the time it is added.
	/// </summary>
	public class TreeGridNode : DataGridViewRow
	{
		private TreeGridView m_grid;
		private TreeGridNode m_parent;
		private readonly TreeGridNodeCollection m_nodes;
		private bool m_isExpanded;

		public TreeGridNode()
		{
			m_nodes = new TreeGridNodeCollection(this);
			ImageIndex = -1;
		}

		/// <summary>The invisible root of a grid, parent of its top nodes.</summary>
		internal TreeGridNode(TreeGridView grid) : this()
		{
			m_grid = grid;
			m_isExpanded = true;
			Level = -1;
		}

		public TreeGridNodeCollection Nodes
		{
			get { return m_nodes; }
		}

		public new TreeGridView DataGridView
		{
			get { return m_grid; }
		}

		public TreeGridNode Parent
		{
			get { return m_parent; }
		}

		public int ImageIndex { get; set; }

		public int Level { get; private set; }

		public bool IsExpanded
		{
			get { return m_isExpanded; }
		}

		private bool IsRoot
		{
			get { return Level < 0; }
		}

		/// <summary>Whether this node's row is in the grid (the root always counts as shown).</summary>
		private bool IsShown
		{
			get { return IsRoot || base.DataGridView != null; }
		}

		/// <summary>The number of rows this node and its shown descendants take in the grid.</summary>
		private int ShownRowCount
		{
			get
			{
				int count = IsRoot ? 0 : 1;
				if (m_isExpanded)
					foreach (TreeGridNode child in m_nodes)
						count += child.ShownRowCount;
				return count;
			}
		}

		internal void Attach(TreeGridNode node)
		{
			node.m_grid = m_grid;
			node.m_parent = this;
			node.Level = Level + 1;
			node.CreateCells(m_grid);
			if (IsShown && m_isExpanded)
				Show(node);
		}

		internal void Detach()
		{
			Hide();
			m_nodes.Clear();
			m_parent = null;
		}

		/// <summary>Puts the child's row (and those of its shown descendants) under this node's rows.</summary>
		private void Show(TreeGridNode child)
		{
			int index = IsRoot ? 0 : Index + 1;
			foreach (TreeGridNode sibling in m_nodes)
			{
				if (sibling == child)
					break;
				index += sibling.ShownRowCount;
			}
			m_grid.Rows.Insert(index, child);
			if (child.m_isExpanded)
				foreach (TreeGridNode grandChild in child.m_nodes)
					child.Show(grandChild);
		}

		private void Hide()
		{
			foreach (TreeGridNode child in m_nodes)
				child.Hide();
			if (base.DataGridView != null)
				m_grid.Rows.Remove(this);
		}

		public void Expand()
		{
			if (m_isExpanded)
				return;
			m_isExpanded = true;
			if (IsShown)
				foreach (TreeGridNode child in m_nodes)
					Show(child);
		}

		public void Collapse()
		{
			if (!m_isExpanded)
				return;
			foreach (TreeGridNode child in m_nodes)
				child.Hide();
			m_isExpanded = false;
		}
	}
}
