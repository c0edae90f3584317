/*
 * Typed wrappers over the tree view base class: each hides the base Layer and lookup members with
 * `new` versions that cast the base results, so callers of PermissionCptTreeView get permission
 * types without casting.
 */
using System.Windows.Forms;
using Drabetro.Riverview;
namespace Drabetro.TaskMerlin
{
	public class DBCptTreeView : CptTreeView
	{
		//---------------------------------------------------------
		internal DBCptTreeView(TreeView treeView) : base(treeView) { }
		//-------------------------------------------------
		public new DBCptLayer Layer { get { return (DBCptLayer) _Layer; } }
		//-------------------------------------------------
		public new DBCpt Cpt(TreeNode node)
		{
			// A null from the base stays null; an object of another type makes this cast throw
			// InvalidCastException.
			return (DBCpt) base.Cpt(node);
		}//Cpt
		//-------------------------------------------------
	}//DBCptTreeView
	//************************************************
	public class PermissionCptTreeView : DBCptTreeView
	{
		//---------------------------------------------------
		public PermissionCptTreeView(TreeView treeView) : base(treeView)
		{
		}//constructor
		//---------------------------------------------------
		public new PermissionCptLayer Layer { get { return (PermissionCptLayer) _Layer; } }
		//---------------------------------------------------
		public new PermissionCpt Cpt(TreeNode node)
		{
			// Goes through DBCptTreeView.Cpt first, so the object must pass both casts.
			return (PermissionCpt) base.Cpt(node);
		}//Cpt
		//---------------------------------------------------
		public new PermissionCpt GetSelectedCpt()
		{
			return (PermissionCpt) base.GetSelectedCpt();
		}//GetSelectedCpt
		//-------------------------------------------------
		public void SetSelectedCpt(PermissionCpt cpt)
		{
			// Only the parameter type is narrowed; the base does the selecting.
			base.SetSelectedCpt(cpt);
		}//SetSelectedCpt
		//-------------------------------------------------
	}//class PermissionCptTreeView
}//namespace
