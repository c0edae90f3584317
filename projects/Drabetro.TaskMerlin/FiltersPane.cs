/*
 * Shows the filter tree as a pane of the explorer, joining a filter view tree it creates to a
 * filter view control it is given. The constructor only builds the tree. Initialize binds it to
 * the control's designer manager and the filter layer, restores its expanded folders and hands it
 * to the control. Terminate undoes this, and Dispose releases the tree and drops the references.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin;
using Cpts = Drabetro.TaskMerlin.Cpts;

namespace Drabetro.TaskMerlin
{
  public class FiltersPane: DBCptPane
  {
    #region Declarations

    private ExplorerController Explorer;

    internal FilterCptViewTreeView FilterCptViewTreeView;
    private FilterViewControl FilterViewControl;

    #endregion Declarations 
    #region Public Properties

    /// <summary>
    /// Visibility and selection come from the tree and the Krypton page, not from this pane object.
    /// </summary>
    public override Boolean Visible
    {
      get { return this.FilterCptViewTreeView.TreeView.Visible; }
    }
    public override Boolean Selected
    {
      get { return Explorer.IsSelected(Explorer.MainForm.kpFilters); }
    }

    #endregion Public Properties 
    #region ItemCptPane Members 

    internal FiltersPane(DBCptLayers dbLayers, FilterViewControl filterViewControl, ExplorerController explorer) : base(dbLayers)
    {
      this.Explorer = explorer;

      this.FilterViewControl = filterViewControl;
      // Created empty here; it has no data until Initialize runs.
      this.FilterCptViewTreeView = new FilterCptViewTreeView(); 
    }

    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        // The pane disposes only the tree it built; the control came from the caller, so its
        // reference is only cleared.
        this.FilterCptViewTreeView.Dispose();
        this.FilterCptViewTreeView = null;
        this.FilterViewControl = null;
        this.Explorer = null;
      }

      base.Dispose(disposing);
    }

    #endregion ItemCptPane members 
    #region Interface Members

    /// <summary>
    /// The tree must be initialized before its expanded folders are restored, and both before the
    /// control is given the tree.
    /// </summary>
    internal void Initialize()
    {
      this.FilterCptViewTreeView.Initialize(this.FilterViewControl.DesignerManager, this.DBLayers.Filter);
      // BeginUpdate and EndUpdate suspend redrawing while folders expand, so the tree repaints
      // once.
      this.FilterCptViewTreeView.TreeView.BeginUpdate();
      this.FilterCptViewTreeView.RestoreExpandedFolders();
      this.FilterCptViewTreeView.TreeView.EndUpdate();
      this.FilterViewControl.Initialize(this.Explorer, this.FilterCptViewTreeView);
    }
    internal void Terminate()
    {
      // Reverses the order of Initialize: the control, which was handed the tree last, is
      // terminated before the tree.
      this.FilterViewControl.Terminate();
      this.FilterCptViewTreeView.Terminate();
    }

    #endregion Interface Members
  }
}
