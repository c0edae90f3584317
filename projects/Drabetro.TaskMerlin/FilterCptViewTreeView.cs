using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The tree of the filters pane: filter shortcuts, categories and separators as laid out in
	/// the filter view. Filters are created, edited and deleted through the filter editor.
	/// </summary>
	public class FilterCptViewTreeView : DBCptViewTreeView
	{
		private ActorCpt ActorCpt
		{
			get { return this.DBLayers.LoginCpt; }
		}

		public new FilterCptLayer Layer
		{
			get { return (FilterCptLayer)this._Layer; }
		}

		/// <summary>
		/// The tree's saved layout string lives on the layer's FilterViewTree.
		/// </summary>
		protected override string TreeSpec { get { return this.Layer.FilterViewTree; } set { this.Layer.FilterViewTree = value; } }

		public FilterCptViewTreeView() : base()
		{
		}

		public new FilterCpt GetSelectedCpt()
		{
			return (FilterCpt)base.GetSelectedCpt();
		}

		public void SaveExpandedFolders()
		{
			ActorCpt.Settings.ExpandedFilters = GetExpandedNodes();
		}

		public void RestoreExpandedFolders()
		{
			ExpandNodes(ActorCpt.Settings.ExpandedFilters);
		}

		private FilterEditor Editor()
		{
			FilterEditor editor = new FilterEditor(this.TreeView.FindForm(), this.DBLayers);
			editor.CptSaved += new SavedCptEventHandler(this.Editor_CptSaved);
			return editor;
		}

		protected override void OnCreateCpt()
		{
			Editor().Create(this.Layer.CreateClip());
			UpdateNodes();
			CheckUpdate();
		}

		protected override void OnEditCpt(Cpt cpt)
		{
			FilterCpt filterCpt = cpt as FilterCpt;
			if (filterCpt == null || !this.CanManageItem)
				return;

			Editor().Edit(filterCpt);
			UpdateNodes();
			CheckUpdate();
		}

		/// <summary>
		/// Failures are shown as a warning rather than raised.
		/// </summary>
		protected override void OnDeleteCpt(Cpt cpt, bool prompt)
		{
			FilterCpt filterCpt = cpt as FilterCpt;
			if (filterCpt == null)
				return;

			try
			{
				new FilterEditor(this.TreeView.FindForm(), this.DBLayers).Delete(filterCpt, prompt);
			}
			catch (Exception ex)
			{
				this.DBLayers.MsgHandler.Warning("Deletion failed", "", ex);
			}
		}

		private void Editor_CptSaved(object sender, SavedCptEventArgs e)
		{
			// A new filter gets its node in this tree, after the selected one (in the filters pane the
			// reload on the new filter's row may have put it at the end already).
			if (e.IsNew)
			{
				TreeNode node = this.FindNode(e.Cpt);
				if (node != null) node.Remove();
				this.AddItemNode((DBCpt)e.Cpt);
			}

			UpdateNodes();
			CheckUpdate();
		}

		protected override void OnManageItemList()
		{
			// Remember the tree and the current filter so they are back when the list closes
			string treeState = "+(" + GetCurrentTree() + ")";
			DBCpt selected;
			int nIndex;
			GetSelectedCptAndIndex(out selected, out nIndex);

			App.ManageFilterListForm form = new App.ManageFilterListForm(this.DBLayers, (FilterCpt)selected);
			form.ShowDialog();
			form.Dispose();

			this.PopulateTreeView(treeState);
			this.SetSelectedCpt(selected, nIndex);
		}

		protected override void OnManageItemView(DBCptLayer layer, DBCpt selectedCpt, int selectedCptIndex)
		{
			FilterCptLayer filterLayer = (FilterCptLayer)layer;
			ManageFilterViewForm form = new ManageFilterViewForm(this, filterLayer.DBLayers, filterLayer, (FilterCpt)selectedCpt, selectedCptIndex);
			form.ViewSaved += new CptLayerEventHandler(this.ManageItemView_ViewSaved);
			form.ShowDialog();
			form.ViewSaved -= new CptLayerEventHandler(this.ManageItemView_ViewSaved);
			form.Dispose();
		}
	}
}
