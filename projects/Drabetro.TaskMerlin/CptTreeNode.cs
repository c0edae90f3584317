/*
 * Pairs a Cpt with its WinForms TreeNode and owning CptTreeView; the fields are only stored here,
 * and disposal just defers to the base.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
	{
	public class CptTreeNode : CptControl
		{
		#region Variables
		internal CptTreeView CptTreeView;
		internal Cpt Cpt;
		internal TreeNode TreeNode;
		#endregion

		internal CptTreeNode(CptTreeView cptTreeView, Cpt cpt, TreeNode treeNode)
			{
			CptTreeView = cptTreeView;
			Cpt = cpt;
			TreeNode = treeNode;
			}

		protected override void Dispose(bool disposing)
			{
			base.Dispose(disposing);
			}
		}
	}
