using System;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A grid whose rows form a tree: the rows are TreeGridNodes, shown under their parent while it
	/// is expanded. The first column is a TreeGridColumn, which draws the tree.
	/// </summary>
	public class TreeGridView : DataGridView
	{
		private readonly TreeGridNode m_root;

		public TreeGridView()
		{
			m_root = new TreeGridNode(this);
			ShowLines = true;
		}

		public TreeGridNodeCollection Nodes
		{
			get { return m_root.Nodes; }
		}

		public ImageList ImageList { get; set; }

		public bool ShowLines { get; set; }

		/// <summary>Takes every node and row out of the grid.</summary>
		public void Reset()
		{
			m_root.Nodes.Clear();
			Rows.Clear();
		}
	}
}
