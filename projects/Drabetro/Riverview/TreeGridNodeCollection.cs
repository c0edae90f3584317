using System;
using System.Collections;
using System.Collections.Generic;

namespace Drabetro.Riverview
{
	/// <summary>The child nodes of a TreeGridNode (or the top nodes of a TreeGridView).</summary>
	public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
	{
		private readonly TreeGridNode m_owner;
		private readonly List<TreeGridNode> m_list = new List<TreeGridNode>();

		internal TreeGridNodeCollection(TreeGridNode owner)
		{
			m_owner = owner;
		}

		public int Count
		{
			get { return m_list.Count; }
		}

		public TreeGridNode this[int index]
		{
			get { return m_list[index]; }
		}

		internal int IndexOf(TreeGridNode node)
		{
			return m_list.IndexOf(node);
		}

		/// <summary>Adds a node with the text in its first cell.</summary>
		public TreeGridNode Add(string text)
		{
			TreeGridNode node = new TreeGridNode();
			m_list.Add(node);
			m_owner.Attach(node);
			node.Cells[0].Value = text;
			return node;
		}

		public void Clear()
		{
			foreach (TreeGridNode node in m_list)
				node.Detach();
			m_list.Clear();
		}

		public IEnumerator<TreeGridNode> GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}
	}
}
