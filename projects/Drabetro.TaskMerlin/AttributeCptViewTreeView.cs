using System; 
using System.IO;
using System.Windows.Forms; 
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin 
{ 
	public class AttributeCptViewTreeView : DBCptViewTreeView 
	{ 
		#region Properties 
  
		private new ActorCpt ActorCpt 
		{ 
			get {return this.Layer.DBLayers.LoginCpt;}
		} 
  
		public new AttributeCptLayer Layer
		{ 
			get { return (AttributeCptLayer) this._Layer; } 
		} 
  
		#endregion Properties 
  
		#region Methods 
  
		public new AttributeCpt Cpt(TreeNode node) 
		{ 
			return (AttributeCpt) base.Cpt(node); 
		} 
		#endregion Methods 
  
		#region Properties 
  
		public new AttributeCpt GetSelectedCpt()  
		{  
			return (AttributeCpt) base.GetSelectedCpt();  
		}  
  
		public void SetSelectedCpt(AttributeCpt cpt, int cptIndex)
		{ 
			base.SetSelectedCpt(cpt, cptIndex); 
		} 

		/// <summary>
		/// The tree's saved layout string lives on the layer's AttributeViewTree.
		/// </summary>
		protected override string TreeSpec { get { return this.Layer.AttributeViewTree; } set { this.Layer.AttributeViewTree = value; } }

		#endregion Properties 
  
		#region Methods 

		public AttributeCptViewTreeView() : base() 

		{ 
		} 

		public override void Initialize(TreeView treeView, CptLayer layer) 
		{ 
			base.Initialize(treeView, layer); 
			 
		} 

		public override void Terminate() 
		{ 
			base.Terminate(); 
		} 
  
		protected override void OnCreateCpt() 
		{ 
			ShowEditAttributeForm(null, true); 
		} 
  
		protected override void OnEditCpt(Cpt cpt) 
		{ 
			// check it is an AttributeCpt
			AttributeCpt oCpt = cpt as Drabetro.TaskMerlin.AttributeCpt;
			if (oCpt == null)
				return; 

			// check that we can manage lists
			if (!this.CanManageItem)
				return; 

			ShowEditAttributeForm(oCpt, false); 
		} 
  
		/// <summary>
		/// Deletion goes through the component manager, which handles the prompt; failures are
		/// shown as a warning rather than raised.
		/// </summary>
		protected override void OnDeleteCpt(Cpt cpt, bool prompt) 
		{ 
			// check it is an AttributeCpt
			AttributeCpt oCpt = cpt as Drabetro.TaskMerlin.AttributeCpt;
			if (oCpt == null)
				return; 
  
			// Delete the cpt
			try 
			{ 
				// create an editor form but pass implicit login credentials
				Drabetro.TaskMerlin.AttributeComponentManager oED = new Drabetro.TaskMerlin.AttributeComponentManager(
					this.TreeView.FindForm(), this.DBLayers, this.Layer);

				// delete the cpt 
				oCpt = oED.Delete(oCpt, prompt);
			} 
			catch (Exception ex)
			{
				this.DBLayers.MsgHandler.Warning("Deletion failed", "", ex);
			} 
		} 
   
		/// <summary>
		/// Opens the editor for a new or existing attribute; the save handler is attached only for
		/// the editor's lifetime so nodes are added while it is open.
		/// </summary>
		private void ShowEditAttributeForm(AttributeCpt cpt, bool addNew) 
		{ 
			// pass implicit login credentials
			if (!this.Layer.HandleAddCustomTypes())
				return;

			AttributeComponentManager oED = new AttributeComponentManager(this.TreeView.FindForm(), 
				this.DBLayers, 
				this.Layer);

			oED.CptSaved += new SavedCptEventHandler(this.Editor_CptSaved); 

			if (addNew) 
			{
				
				ClipAttribute newClip = this.Layer.CreateClip();
				oED.Create(newClip);
			}
			else 
				oED.Edit(cpt);

			oED.CptSaved -= new SavedCptEventHandler(this.Editor_CptSaved); 

			UpdateNodes(); 
			CheckUpdate(); 
		} 
  
		private void Editor_CptSaved(object sender, SavedCptEventArgs e)
		{
			// if we ere adding a new cpt add the node to this TreeView
			if (e.IsNew)
				this.AddItemNode((DBCpt)e.Cpt);

			UpdateNodes();
			CheckUpdate();
		}

		protected override void OnManageItemList() 
		{
			// pass implicit login credentials
			if (!this.Layer.HandleAddCustomTypes())
				return;

			// Remember state for folders in the Tree view so we can reset it when refreshed
			string treeState = "+(" + GetCurrentTree() + ")";

			// Remember state for current item and Refresh/Requery
			DBCpt selected; 
			int nIndex; 
			GetSelectedCptAndIndex(out selected, out nIndex); 
  
			App.ManageAttributeListForm oMD = new App.ManageAttributeListForm(this.DBLayers, this.Layer, (AttributeCpt)selected);
			oMD.ShowDialog(); 
			oMD.Dispose(); 

			// populate the tree with the same folders as last time
			this.PopulateTreeView(treeState);

			// Refresh restored to the last cpt if it is still there
			this.SetSelectedCpt(selected, nIndex); 
		} 
  
		protected override void OnManageItemView(DBCptLayer layer, DBCpt selectedCpt, int selectedCptIndex) 
		{ 
			AttributeCptLayer oClayer = (AttributeCptLayer)layer;
			ManageAttributeViewForm oMD = new ManageAttributeViewForm(this, 
				oClayer.DBLayers, oClayer, (AttributeCpt)selectedCpt, selectedCptIndex); 
			oMD.ViewSaved += new CptLayerEventHandler(this.ManageItemView_ViewSaved); 
			oMD.ShowDialog(); 
			oMD.ViewSaved -= new CptLayerEventHandler(this.ManageItemView_ViewSaved); 

			oMD.Dispose(); 
		} 

		protected override string GetDefaultShortcuts() { return Layer.DefaultAttributeViewTree; } 
		#endregion Methods 
	} 
}
