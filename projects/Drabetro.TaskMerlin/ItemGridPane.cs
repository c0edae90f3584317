/*
 * Hosts the item data grid, the toolbar button that manages its columns, and four helper
 * controllers built against the explorer. The constructor wires the grid's untagged-item event and
 * creates the controllers. Initialize builds the column set, binds the grid to the item layer and
 * starts the controllers and the grid control. Terminate stops them and disposes the columns, and
 * Dispose releases the rest. Column changes are made on a cloned table style in a dialog, then
 * written to the actor's Columns setting while the layers are unbound.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Images.Index;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides supporting methods for the hosting of an ItemCptDataGridEx and a pseudo button to manage the columns
	/// of the data grid.
	/// </summary>
	public class ItemGridPane : DBCptPane
	{
		/// <summary>
		/// Null until Initialize and again after Terminate; Terminate uses it as the sign that the
		/// pane was initialized.
		/// </summary>
		internal ItemColumns Columns = null;

		/// <summary>
		/// Gets the ItemGridControl which hosts the ICptDataGridEx that hosts the Item data grid.
		/// </summary>
		public ItemGridControl ItemGridControl = null;

		internal ItemCptDataGridEx ItemDataGrid = null;
		internal ItemCptGridToolStripButton GridToolStripButton = null;

#region controller manufactures
		internal TaskLinkController Link = null;
		internal ReminderManager Reminder = null;
		internal TaskPane SetReminder = null;
		internal ItemCommandHandler ItemCommands = null;
#endregion // controller manufactures

		private ExplorerController Explorer = null;

		#region properties
		/// <summary>
		/// Gets a value indicating whether the pane's visible property is true.
		/// </summary>
		public override bool Visible {	get	{ return this.ItemDataGrid.DataGrid.Visible;	}	}

		/// <summary>
		/// Gets a value indicating whether pane is selected by the user.
		/// </summary>
		public override bool Selected {	get { return this.Explorer.IsSelected (this.Explorer.MainForm.kpItemGrid); } }
		#endregion // properties

		#region construction
		internal ItemGridPane (ExplorerController explorer, ItemGridControl itemGridControl, DBCptLayers dbLayers, MainForm mainForm) :base (dbLayers)
		{
			this.Explorer = explorer;
			this.ItemGridControl = itemGridControl;
			this.DBLayers = dbLayers;
			this.ItemDataGrid = new ItemCptDataGridEx (mainForm.ItemGridControl.dgItems);
			// Dispose detaches this handler with a new but equal delegate, which removes this
			// subscription because delegate equality compares target and method.
			this.ItemDataGrid.UntaggedItemSelected += new CptLayerEventHandler (On_UntaggedItemSelected);

			this.GridToolStripButton = new ItemCptGridToolStripButton (this.DBLayers, this.ItemDataGrid, mainForm.ItemGridControl.tbGridView);

			this.Link = new TaskLinkController (explorer);
			this.Reminder = new ReminderManager (explorer);
			this.SetReminder = new TaskPane (explorer);
			this.ItemCommands = new ItemCommandHandler (explorer);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each controller is disposed and its reference cleared; no null checks are made,
				// so Dispose relies on the constructor having created all of them.
				this.Link.Dispose();
				this.Link = null;
				this.Reminder.Dispose();
				this.Reminder = null;
				this.SetReminder.Dispose();
				this.SetReminder = null;
				this.ItemCommands.Dispose();
				this.ItemCommands = null;
				this.GridToolStripButton.Dispose();
				this.GridToolStripButton = null;
				
				this.ItemDataGrid.UntaggedItemSelected -= new CptLayerEventHandler (On_UntaggedItemSelected);
				this.ItemDataGrid.Dispose();
				this.ItemDataGrid = null;
				// The layers, grid control and explorer were passed in by the caller, so they are
				// only dereferenced here, not disposed.
				this.DBLayers = null;
				this.ItemGridControl = null; 
				this.Explorer = null;
			}
			base.Dispose(disposing);
		}
		#endregion // construction

#region methods
		internal void Initialize ()		
		{			
			// Columns must exist before the grid is initialized, since the grid's Initialize takes
			// it.
			this.Columns = new ItemColumns (this.DBLayers);
			this.ItemDataGrid.Initialize (this.DBLayers.Item, this.Columns);
			this.GridToolStripButton.Initialize ();

			// Manufactured controllers
			this.Link.Initialize();
			this.Reminder.Initialize();
			this.SetReminder.Initialize();
			this.ItemCommands.Initialize();

			// The grid control starts last, once the grid, the button and the controllers are
			// ready.
			this.ItemGridControl.Initialize (Explorer);
		}
		internal void Terminate ()		
		{	
			// A null Columns means Initialize never ran or Terminate already did, so a second call
			// returns at once.
			if (this.Columns == null) return;
			// Shutdown runs roughly opposite to Initialize: grid control first, then controllers,
			// button and grid, and the columns last.
			this.ItemGridControl.Terminate ();

			// Manufactured controllers
			this.Link.Terminate();
			this.Reminder.Terminate();
			this.SetReminder.Terminate();
			this.ItemCommands.Terminate();

			this.GridToolStripButton.Terminate();
			this.ItemDataGrid.Terminate ();
			this.Columns.Dispose ();
			this.Columns = null;
		}

		private void On_UntaggedItemSelected(object sender, CptLayerEventArgs args)
		{
			// The cast throws InvalidCastException if the event carries any other kind of layer.
			AttributeCptLayer acLayer = (AttributeCptLayer) args.Layer;
			this.Explorer.AttributeCptViewTreeView.ManageItemView (acLayer);
			// The grid is redrawn after the attribute tree view adjusts the item view for that
			// layer.
			this.ItemDataGrid.DataGrid.Refresh();
		}
		internal void ManageColumns ()
		{
			try
			{
				// A pending cell edit is committed first, so the cloned style and the saved
				// columns include it.
				this.ItemDataGrid.Inline.FlushEdit ();
				// The dialog works on a clone, so a cancelled dialog leaves the live table style
				// as it was.
				DataGridTableStyle cloneTableStyle = this.Columns.CloneTableStyle (this.ActorCpt, this.ItemDataGrid.DataGrid.PrimaryTableStyle, this.ActorCpt.Settings.DateTimeFormat);
				CustomizeColumnsForm form = new CustomizeColumnsForm (this.DBLayers, cloneTableStyle, this.Columns);
				
				DialogResult diaRes = form.ShowDialog();
				if (diaRes == DialogResult.OK)
				{
					string columnString = this.Columns.TableStyleToString (cloneTableStyle);
					ActorCpt actorCpt = this.ActorCpt;
					// The layers are rebound in finally, so they come back even if setting Columns
					// throws; the actor reference was taken before the unbind.
					this.DBLayers.UnBind (BindLevel.Layer);
					try { actorCpt.Columns = columnString; }
					finally { this.DBLayers.Bind();	}
				}	
			}
			catch (Exception xe)
			{
				// Any failure in this flow, including one inside the dialog, is shown as a warning
				// instead of being propagated.
				Explorer.MsgHandler.Warning ("Manage Columns error", "", xe);
			}
		}
		internal void AttachItem (ItemCpt cpt)
		{
			this.DBLayers.ViewManager.AttachItemCpt (cpt);
		}
		internal void ShowMessage (string message) { this.Explorer.StatusStrip.Show (message);	}
		internal void ShowMessage (string message, MessageType messageType) { this.Explorer.StatusStrip.Show (message, messageType);	}
		internal ItemCpt CreateItem (ItemCpt parentCpt) { return this.CreateItem (parentCpt, null); }
		internal ItemCpt CreateItem (ItemCpt parentCpt, AttributeCpt itemTypeCpt)
		{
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
		internal bool RemoveItem (ExplorerController explorer, ItemCpt cpt)
		{
			if (cpt == null) return false;
			// The grid is invalidated before the delete and refreshed after it, so it repaints
			// whether or not the delete succeeded.
			this.ItemDataGrid.DataGrid.Invalidate ();
			bool b = Drabetro.TaskMerlin.CptControls.Explorer.Item.DeleteItem (explorer, cpt, true);
			this.Explorer.ItemGridPane.ItemDataGrid.DataGrid.Refresh();
			return b;
		}
#endregion // methods
	} // ItemGridPane
}
