
/*
 * Hosts the folder tree for the explorer by wrapping the main form's folder tree view in an
 * ItemCptTreeView. Initialize binds that tree to the item layer, restores its expanded folders and
 * hands it to the FolderViewControl. Terminate tears these down in the reverse order. Item create,
 * edit and open requests each go through a newly built ItemEditor. Deleting an item moves the tree
 * selection to that item's parent.
 */
namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides supporting methods for the hosting of an ItemCptTreeView.
	/// </summary>
	public class FoldersPane : DBCptPane
	{
		internal ItemCptTreeView FolderTree = null;
		private ExplorerController Explorer = null;

		/// <summary>
		/// Gets the FolderViewControl that hosts the ItemCptTreeView
		/// </summary>
		public FolderViewControl FolderViewControl = null;

		#region properties
		/// <summary>
		/// Gets a value indicating whether the host the ItemTreeView is visible.
		/// </summary>
		public override bool Visible {	get	{ return this.FolderTree.TreeView.Visible;	}	}

		/// <summary>
		/// Gets a value indicating whether pane is selected by the user.
		/// </summary>
		public override bool Selected {	get { return this.Explorer.IsSelected (this.Explorer.MainForm.kpFolders); } }
		#endregion // properties

		#region construction
		internal FoldersPane (DBCptLayers dbLayers, FolderViewControl folderViewControl, MainForm mainForm, ExplorerController explorer) :base (dbLayers)
		{
			this.Explorer = explorer;
			this.FolderViewControl = folderViewControl;
			// The tree is created here but stays unbound until Initialize gives it the item layer.
			this.FolderTree = new ItemCptTreeView (mainForm.FolderViewControl.FoldersTreeView);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// After disposal FolderTree is null, so Visible and the other members that use it
				// must not be called.
				this.FolderTree.Dispose();
				this.FolderTree = null;
			}
			base.Dispose (disposing);
		}
		#endregion // construction

		#region methods
		internal void Initialize ()		
		{			
			this.FolderTree.Initialize (this.DBLayers.Item);
			// BeginUpdate and EndUpdate bracket the restore so the tree view repaints once rather
			// than once for each folder it expands.
			this.FolderTree.TreeView.BeginUpdate();
			this.FolderTree.RestoreExpandedFolders();
			this.FolderTree.TreeView.EndUpdate();
			// The folder view control gets the tree only after the tree is bound and expanded.
			this.FolderViewControl.Initialize (this.Explorer, this.FolderTree );
		}
		internal void Terminate ()		
		{	
			this.FolderViewControl.Terminate();
			this.FolderTree.Terminate();
		}

		/// <summary>
		/// The one-argument overload passes null as the item type.
		/// </summary>
		internal ItemCpt CreateItem (ItemCpt parentCpt) { return this.CreateItem (parentCpt, null); }
		internal ItemCpt CreateItem (ItemCpt parentCpt, AttributeCpt itemTypeCpt)
		{
			// Each request builds its own editor, owned by the explorer's parent form and sharing
			// this pane's layers.
			ItemEditor form = new ItemEditor (this.Explorer, this.Explorer.ParentForm, this.DBLayers);
			return form.Create (parentCpt, itemTypeCpt);			
		}
		internal ItemCpt EditItem (ItemCpt cpt)
		{
			ItemEditor form = new ItemEditor (this.Explorer, this.Explorer.ParentForm, this.DBLayers);
			return form.Edit (cpt);		
		}
		internal ItemCpt OpenItem (ItemCpt cpt) { return this.OpenItem (cpt, null); }
		internal ItemCpt OpenItem (ItemCpt cpt, AttributeCpt attributeCpt)
		{
			ItemEditor form = new ItemEditor (this.Explorer, this.Explorer.ParentForm, this.DBLayers);
			return form.Open (cpt, attributeCpt);		
		}
		internal void ShowMessage (string message) { this.Explorer.StatusStrip.Show (message); }
		internal bool RemoveItem (ExplorerController explorer, ItemCpt cpt)
		{
			if (cpt == null) return false;
			// The parent is read before the delete so the selection can move to it afterwards; if
			// the delete returns false, the selection is left as it was.
			ItemCpt save = cpt.Parent;
			bool b = Drabetro.TaskMerlin.CptControls.Explorer.Item.DeleteItem (explorer, cpt, true);
			if (b) this.FolderTree.SetSelectedCpt (save);
			return b;
		}

		#endregion // methods
	}
}
