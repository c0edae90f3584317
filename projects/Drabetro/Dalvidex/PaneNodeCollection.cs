using System;
using System.Collections;
using System.Collections.Generic;

namespace Drabetro.Dalvidex
{
	/// <summary>
	/// The pane nodes under a pane node. Adding a pane puts its node (and the nodes under it) in
	/// the tree at once when the owner is in the tree and the tree is not being initialized.
	/// </summary>
	public class PaneNodeCollection : IEnumerable
	{
		private readonly PaneNode m_owner;
		private readonly List<PaneNode> m_list = new List<PaneNode>();

		internal PaneNodeCollection(PaneNode owner)
		{
			m_owner = owner;
		}

		public int Count
		{
			get { return m_list.Count; }
		}

		public PaneNode Add(PropertyPane pane)
		{
			return Add(pane, -1, -1, -1);
		}

		public PaneNode Add(PropertyPane pane, int index, int imageIndex, int selectedImageIndex)
		{
			PaneNode node = pane.PaneNode;
			if (node.Parent != null)
				node.Parent.PaneNodes.Remove(node);
			node.Index = index;
			node.ImageIndex = imageIndex;
			node.SelectedImageIndex = selectedImageIndex;
			node.Parent = m_owner;
			node.Tree = m_owner.Tree;
			if (index < 0 || index > m_list.Count)
				m_list.Add(node);
			else
				m_list.Insert(index, node);
			if (m_owner.IsInTree && !m_owner.Tree.IsInitializing)
				m_owner.Tree.AddPaneNode(m_owner, node);
			return node;
		}

		internal void Remove(PaneNode node)
		{
			Detach(node);
			m_list.Remove(node);
			node.Parent = null;
		}

		public void Clear()
		{
			foreach (PaneNode node in m_list)
			{
				Detach(node);
				node.Parent = null;
			}
			m_list.Clear();
		}

		/// <summary>Takes the node and the nodes under it out of the tree.</summary>
		private static void Detach(PaneNode node)
		{
			foreach (PaneNode child in node.PaneNodes)
				Detach(child);
			if (node.TreeNode != null)
				node.Tree.RemovePaneNode(node);
		}

		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}
	}
}
