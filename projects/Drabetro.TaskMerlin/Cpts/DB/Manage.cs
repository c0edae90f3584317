/*
 * Static helpers for tree views whose node tags hold database components. They refresh node text
 * and icons from the tags, copy a node subtree to the clipboard as serializable data, and paste it
 * back by resolving the stored IDs against a layer. They also check category names.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Drabetro.TaskMerlin.DB;
namespace Drabetro.TaskMerlin.Cpts.DB
{
	public class Manage
	{
		/// <summary>
		/// Walks every root and then all its descendants depth first. Nodes with a null Tag stay
		/// unchanged, and any non-null Tag must be a DBCpt or the cast throws.
		/// </summary>
		public static void UpdateNodes(TreeView treeView)
		{
			foreach (TreeNode node in treeView.Nodes)
			{
				UpdateNodes(node);
			}
		}
		private static void UpdateNodes(TreeNode node)
		{
			UpdateNode(node);
			foreach (TreeNode childNode in node.Nodes)
			{
				UpdateNodes(childNode);
			}
		}
		private static void UpdateNode(TreeNode node)
		{
			if (node.Tag != null)
			{
				DBCpt cpt = (DBCpt)node.Tag;
				node.Text = cpt.Name;
				node.ImageIndex = cpt.ImageIndex;
				node.SelectedImageIndex = cpt.ImageIndex;
			}
		}
		public static void ClipCopyNode(TreeNode node, string clipFormat)
		{
			if (node == null) { return; }
			DBClipNodeData data = CreateNodeData(node);
			DataFormats.Format format = DataFormats.GetFormat(clipFormat);
			// The data is stored under the registered format name, so ClipPasteNode must be given
			// the same clipFormat string to find it.
			DataObject dataObject = new DataObject(format.Name, data);
			Clipboard.SetDataObject(dataObject);
		}
		private static DBClipNodeData CreateNodeData(TreeNode node)
		{
			DBClipNodeData data = new DBClipNodeData();
			data.Text = node.Text;
			data.ImageIndex = node.ImageIndex;
			if (node.Tag != null)
			{
				data.ID = ((DBCpt)node.Tag).ID;
			}
			if (node.Nodes.Count > 0)
			{
				data.Nodes = new ArrayList();
				foreach (TreeNode childNode in node.Nodes)
				{
					data.Nodes.Add(CreateNodeData(childNode));
				}
			}
			return data;
		}
		public delegate void AddNodeMethod(TreeNode node);
		[Serializable]
		[DoNotObfuscateAttribute]
		public class DBClipNodeData
		{
			internal string Text;
			internal int ImageIndex;
			internal int ID;
			internal ArrayList Nodes;
			
			public DBClipNodeData()
			{
				Text = String.Empty;
				ImageIndex = 0;
				ID = 0;
				Nodes = null;
			}
		}
		public static void ClipPasteNode(CptLayer layer, string clipFormat, AddNodeMethod addNodeMethod, bool shortcut)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null) { return; }
			DataFormats.Format format = DataFormats.GetFormat(clipFormat);
			if (dataObject.GetDataPresent(format.Name, false))
			{
				DBClipNodeData data = (DBClipNodeData)dataObject.GetData(format.Name);
				if (data == null) { return; }
				TreeNode node = CreateNode(layer, data, shortcut);
				if (node != null) { addNodeMethod(node); }
			}
		}
		private static TreeNode CreateNode(CptLayer layer, DBClipNodeData data, bool shortcut)
		{
			// An ID of 0, which is what a copied node without a Tag carries, or an ID the layer no
			// longer finds, drops this node and its whole subtree.
			if (data.ID == 0) { return null; }
			Cpt cpt = layer.FindCptByID(data.ID);
			if (cpt == null) { return null; }
			TreeNode node = new TreeNode(data.Text, data.ImageIndex, data.ImageIndex);
			// A shortcut reuses the found component. Otherwise the layer copies it under the
			// original's own parent, so the copied children do not become children of the new
			// copy.
			if (shortcut)
			{
				node.Tag = cpt;
			}
			else
			{
				Cpt newCpt = layer.Copy(cpt, cpt.Parent);
				node.Tag = newCpt;
			}
			if (data.Nodes != null)
			{
				foreach (DBClipNodeData childData in data.Nodes)
				{
					// A child that cannot be resolved yields null and is skipped.
					TreeNode childNode = CreateNode(layer, childData, shortcut);
					if (childNode != null) { node.Nodes.Add(childNode); }
				}
			}
			return node;
		}
		private const string InvalidCategoryChars = "(),+-*'\"";
		public static bool ValidCategoryName(string name)
		{
			// Returns false if the name contains any character from InvalidCategoryChars. A null
			// name throws.
			return name.IndexOfAny(InvalidCategoryChars.ToCharArray()) == -1;
		}		
	}
}
