/*
 * Keeps a toolbar button in step with the view manager's current item or filter component, showing
 * its name, image and a tooltip. Initialize subscribes to row-modified events of the Item and
 * Filter layers, and Terminate must remove them. Those handlers refresh the button only when the
 * modified component is the one currently in the view. AttachCpts refreshes on demand, and when
 * neither component is present the button is blanked.
 */
using System.Windows.Forms;
using Drabetro.TaskMerlin.Utils;
namespace Drabetro.TaskMerlin
{
	public class ItemCptGridToolStripButton : CptControl
	{
		protected DBCptLayers DBLayers;
		public ItemCptDataGridEx Grid;
		public ToolStripButton Button;
		private DBCptViewManager ViewManager { get {return DBLayers.ViewManager;}}
		public ItemCptGridToolStripButton(DBCptLayers dbLayers, ItemCptDataGridEx grid, ToolStripButton button)
		{
			DBLayers = dbLayers;

			Grid = grid;
			Button = button;
		}
		public void Initialize()
		{
			LoadEventHandlers();
		}
		public void Terminate()
		{
			UnloadEventHandlers();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				DBLayers = null;

				Grid = null;
				Button = null;
			}
			base.Dispose(disposing);
		}

		public void AttachCpts()
		{
			Set();
		}
		#region Event Handlers
			#region Setup
		private void LoadEventHandlers()
		{
			DBLayers.Item.CptRowModified += new CptEventHandler(this.Item_CptRowModified);
			DBLayers.Filter.CptRowModified += new CptEventHandler(this.Filter_CptRowModified);
		}
		private void UnloadEventHandlers()
		{
			DBLayers.Item.CptRowModified -= new CptEventHandler(this.Item_CptRowModified);
			DBLayers.Filter.CptRowModified -= new CptEventHandler(this.Filter_CptRowModified);
		}
		private void Item_CptRowModified(object sender, CptEventArgs e)
		{
			// Changes to components other than the one currently in the view are ignored.
			if(e.Cpt == ViewManager.ItemCpt)
			{
				Set();
			}
		}
		private void Filter_CptRowModified(object sender, CptEventArgs e)
		{
			if(e.Cpt == ViewManager.FilterCpt)
			{
				Set();
			}
		}
			#endregion Setup
		#endregion Event Handlers
		protected void Clear()
		{
			Button.Text = string.Empty;
			// Clear assigns the image at index 0 of the simple image list, but DisplayStyle None
			// hides both image and text.
			Button.Image = DBLayers.SimpleImageList[0];
			Button.DisplayStyle = ToolStripItemDisplayStyle.None;
		}
		protected void Set()
		{
			if(ViewManager.ItemCpt == null && ViewManager.FilterCpt == null)
			{
				Clear();
				return;
			}
			string name = string.Empty;
			bool filter = false;
			bool editable = true;
			// The filter is used only when no item is present; when both exist the item wins, so
			// the two remaining branches give the same name and editable stays true for items.
			if(ViewManager.ItemCpt == null)
			{
				filter = true;
				name = ViewManager.FilterCpt.Name;
				editable = DBLayers.Filter.IsUserEditableCpt(ViewManager.FilterCpt);
			}
			else if(ViewManager.FilterCpt == null)
			{
				name = ViewManager.ItemCpt.Name;
			}
			else
			{
				name = ViewManager.ItemCpt.Name;
			}

			// If reading ImageCopy throws, the button falls back to the image at index 1 of the
			// layers' image list.
			try
			{
				if(ViewManager.ItemCpt == null)
				{
					Button.Image = ViewManager.FilterCpt.ImageCopy;
				}
				else
				{
					Button.Image = ViewManager.ItemCpt.ImageCopy;
				}
			}
			catch{Button.Image = DBLayers.ImageList.Images[1];}

			string filters = ViewManager.GridFilterListWithHeading;

			string tooltip =string.Empty;

			// Example: an editable filter named Late gives the tooltip Edit "Late" Filter, and a
			// non-editable one drops the leading Edit.
			if(editable)
			{
				tooltip = "Edit \"" + name + "\" " + (filter ? "Filter" : "Folder");
			}
			else
			{
				tooltip = "\"" + name + "\" " + (filter ? "Filter" : "Folder");
			}

			string text = name;
			// A non-empty filter list adds " [+filters]" to the text and appends the list after a
			// blank line in the tooltip.
			if(filters != string.Empty)
			{
				text += " [+filters]";
				tooltip += "\n\n" + filters;
			}

			Button.Text = text;
			Button.ToolTipText = tooltip;

			// Setting ImageAndText last undoes the None style that Clear may have left.
			Button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		}
	}
}
