/*
 * Hosts the filters pane: a tree control and a toolbar whose buttons act through a
 * FilterCptViewTreeView. Initialize stores the explorer and tree view and hooks the clicks;
 * Terminate unhooks them and clears both references. Each click first calls OnToolBarClicked on
 * the main window, then acts, and shows any exception as a warning instead of raising it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Resources.FiltersToolbar;

namespace Drabetro.TaskMerlin
{
	/// <summary>Provides the filter tree and its toolbar in the Filters pane</summary>
	public class FilterViewControl : UserControl
	{
		internal ToolStrip FilterToolStrip;
		internal ToolStripButton NewFilterButton;
		internal ToolStripButton EditFilterButton;
		internal ToolStripButton DeleteFilterButton;
		internal ToolStripButton ManageFiltersButton;

		/// <summary>
		/// The tree control the filters pane's FilterCptViewTreeView manages.
		/// </summary>
		internal TreeView DesignerManager;

		private ExplorerController Explorer;
		private FilterCptViewTreeView CptTreeView;

		public FilterViewControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The button shows only its image, so the tooltip is its only text.
		/// </summary>
		private static ToolStripButton Button(string name, string toolTip, Image image)
		{
			ToolStripButton button = new ToolStripButton();
			button.Name = name;
			button.DisplayStyle = ToolStripItemDisplayStyle.Image;
			button.Image = image;
			button.ToolTipText = toolTip;
			return button;
		}

		/// <summary>
		/// Adding the tree before the toolbar lets the ToolStrip, which docks at the top, be laid
		/// out first, and the fill-docked tree takes the space that is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.NewFilterButton = Button("tbNewFilter", "Create a new filter", FiltersToolbarResources.NewFilterIcon);
			this.EditFilterButton = Button("tbEditFilter", "Edit the selected filter", FiltersToolbarResources.EditWindowIcon);
			this.DeleteFilterButton = Button("tbDeleteFilter", "Delete the selected filter", FiltersToolbarResources.DeleteWindowIcon);
			this.ManageFiltersButton = Button("tbManageFilters", "Organize the filters view", FiltersToolbarResources.FolderWindowIcon);
			this.FilterToolStrip = new ToolStrip();
			this.FilterToolStrip.Name = "tbFilters";
			this.FilterToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.FilterToolStrip.Items.AddRange(new ToolStripItem[] { this.NewFilterButton, this.EditFilterButton, this.DeleteFilterButton, new ToolStripSeparator(), this.ManageFiltersButton });
			this.DesignerManager = new TreeView();
			this.DesignerManager.Name = "FiltersTreeView";
			this.DesignerManager.Dock = DockStyle.Fill;
			this.DesignerManager.HideSelection = false;
			this.Controls.Add(this.DesignerManager);
			this.Controls.Add(this.FilterToolStrip);
			this.Name = "FilterViewControl";
		}

		/// <summary>
		/// Until this runs the buttons have no handlers, so clicks do nothing; the handlers need
		/// both fields stored here.
		/// </summary>
		internal void Initialize(ExplorerController explorer, FilterCptViewTreeView cptTreeView)
		{
			Explorer = explorer;
			CptTreeView = cptTreeView;
			NewFilterButton.Click += new EventHandler(NewFilterButton_Click);
			EditFilterButton.Click += new EventHandler(EditFilterButton_Click);
			DeleteFilterButton.Click += new EventHandler(DeleteFilterButton_Click);
			ManageFiltersButton.Click += new EventHandler(ManageFiltersButton_Click);
		}

		internal void Terminate()
		{
			NewFilterButton.Click -= new EventHandler(NewFilterButton_Click);
			EditFilterButton.Click -= new EventHandler(EditFilterButton_Click);
			DeleteFilterButton.Click -= new EventHandler(DeleteFilterButton_Click);
			ManageFiltersButton.Click -= new EventHandler(ManageFiltersButton_Click);
			CptTreeView = null;
			Explorer = null;
		}

		private void NewFilterButton_Click(object sender, EventArgs e)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				CptTreeView.CreateCptItem();
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Filters button click failed", "", ex);
			}
		}

		private void EditFilterButton_Click(object sender, EventArgs e)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				CptTreeView.EditSelectedItem();
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Filters button click failed", "", ex);
			}
		}

		private void DeleteFilterButton_Click(object sender, EventArgs e)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				CptTreeView.DeleteSelectedItem();
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Filters button click failed", "", ex);
			}
		}

		/// <summary>
		/// The view is managed through the explorer's own filter view tree, whose events suspend
		/// the in-place edits and reload this tree afterwards.
		/// </summary>
		private void ManageFiltersButton_Click(object sender, EventArgs e)
		{
			try
			{
				Explorer.Main.OnToolBarClicked();
				DBCpt cpt;
				int index;
				// The selected filter and its position go to the explorer's own
				// FilterCptViewTreeView, not to CptTreeView, together with the explorer's filter
				// layer.
				CptTreeView.GetSelectedCptAndIndex(out cpt, out index);
				Explorer.FilterCptViewTreeView.ManageItemView(Explorer.DBLayers.Filter, cpt, index);
			}
			catch (Exception ex)
			{
				Explorer.MsgHandler.Warning("Filters button click failed", "", ex);
			}
		}
	}
}
