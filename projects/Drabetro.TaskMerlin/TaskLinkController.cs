using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Custom event handlers for linking items in Taskmerlin
    /// </summary>
    internal class TaskLinkController : IDisposable
    {
        /// <summary>
        /// Set once by the constructor and cleared only by Dispose(true); every property and
        /// handler below dereferences it, so none may run after disposal.
        /// </summary>
        private ExplorerController Explorer;	// The explorer for which event handlers are being provided
        /// <summary>
        /// Holds the first item between the two clicks of a link; it is cleared when the link
        /// completes or is cancelled, and is left set if the menu check is cleared elsewhere.
        /// </summary>
        private ItemCpt bTaskToLink;		// The first item selected for linking
        private bool Disposed;

        // Private properties
        
        private ItemGridControl ItemGridFormControl
        {
            get
            {
                return this.Explorer.MainForm.ItemGridControl;
            }
        }
        
        private ToolStripSplitButton btnLinkItem
        {
            get 
            {
                return this.ItemGridFormControl.btnLinkItem;
            }
        }
    
        private ToolStripMenuItem mnuLinkItem
        {
            get 
            {
                return this.ItemGridFormControl.mnuLinkItem;
            }
        }
    
        private ToolStripMenuItem mnuUnlinkItem
        {
            get 
            {
                return this.ItemGridFormControl.mnuUnlinkItem;
            }
        }

        private ItemCptDataGridEx TaskGrid
        {
            get
            {
                return this.Explorer.ItemGridPane.ItemDataGrid;
            }
        }
            
        // Constructor

        internal TaskLinkController(ExplorerController explorer)
        {
            this.Explorer = explorer;
        }
        
        /// <summary>
        /// Must be paired with Terminate, which unhooks the same three handlers; calling Initialize
        /// twice attaches each handler twice.
        /// </summary>
        internal void Initialize()
        {
            this.LoadEventHandlers();
        }
            
        /// <summary>
        /// Call before Dispose, because unhooking reads Explorer, which Dispose(true) sets to null.
        /// </summary>
        internal void Terminate()
        {
            this.UnloadEventHandlers();
        }
        
        // Finalizer

        ~TaskLinkController()
        {
            this.Dispose(false);
        }

        // Dispose
        
        public void Dispose()
        {
            // Makes repeated Dispose calls harmless and skips SuppressFinalize on the second call.
            if (this.Disposed) return;
        
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When called from the finalizer (disposing false), only the flag is set, because other
        /// managed objects may already be finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.Disposed) return;
        
            if (disposing)
            {
                this.Explorer = null;
            }

            this.Disposed = true;
        }
        
        // Private Methods

        private void LoadEventHandlers()
        {
            // Form
            this.Explorer.ItemGridPane.ItemGridControl.LinkItemClicked += new EventHandler(this.btnLinkItem_Click);
            this.Explorer.ItemGridPane.ItemGridControl.UnlinkItemClicked += new EventHandler(this.btnUnlinkItem_Click);
            
            // Grid
            System.Windows.Forms.Control grid = this.TaskGrid.DataGrid;
            grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TaskGrid_MouseUp);
        }
        
        private void UnloadEventHandlers()
        {
            // Form
            this.Explorer.ItemGridPane.ItemGridControl.LinkItemClicked -= new EventHandler(this.btnLinkItem_Click);
            this.Explorer.ItemGridPane.ItemGridControl.UnlinkItemClicked -= new EventHandler(this.btnUnlinkItem_Click);
            
            // Grid
            System.Windows.Forms.Control grid = this.TaskGrid.DataGrid;
            // Removing with a new delegate works because delegates to the same method on the same
            // instance compare equal.
            grid.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.TaskGrid_MouseUp);
        }

        #region ' Form '
        
        private void btnLinkItem_Click(object sender, System.EventArgs e)
        {
            this.LinkItem();
        }

        private void btnUnlinkItem_Click(object sender, System.EventArgs e)
        {
            this.UnlinkItem();
        }

        #endregion
    
        #region ' Grid '
        
        private void TaskGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        
            // A mouse-up while in linking mode (menu checked) on a grid cell acts as the second
            // pick, so clicking the dependent row completes or cancels the link without pressing
            // the button again.
            if (this.TaskGrid.DataGrid.CurrentHti.Type == System.Windows.Forms.DataGrid.HitTestType.Cell && this.mnuLinkItem.Checked)
                this.Explorer.ItemGridPane.Link.LinkItem();        
        }

        #endregion

        #region " Linking "
        
        /// <summary>
        /// This is a two-step toggle on mnuLinkItem.Checked. The first call stores the selection
        /// and checks the menu; the second call unchecks it and either cancels (same item) or links
        /// the new item as dependent on the stored one.
        /// </summary>
        private void LinkItem()
        {
            // Check the grid selection and retrieve the current row
            this.Explorer.ItemGridPane.ItemDataGrid.Inline.UpdateSelection();
            ItemCpt item = this.Explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();
            
            // No row selected - end here
            if (item == null)
            {
                // Leaves linking mode so that a pick with no row selected does not leave the menu
                // checked.
                this.mnuLinkItem.Checked = false;
                this.Explorer.StatusStrip.ShowNoTasksError();
                return;
            }
            
            // User wants to start the linking of items
            if (!this.mnuLinkItem.Checked)
            {
                // Save the current selection as our first item
                this.bTaskToLink = item;
            
                // Set our flag
                this.mnuLinkItem.Checked = true;
                                
                // Display message in status bar
                this.Explorer.DBLayers.Item.StatusMessage("Select next link (the dependent item):", Drabetro.TaskMerlin.Images.Index.MessageType.Information);
            }
            
            // User wants to stop the linking (close / cancel)
            else
            {
                // Reset our flag
                this.mnuLinkItem.Checked = false;
            
                // Something has gone wrong
                if (this.bTaskToLink == null)
                {
                    // An unexpected occurrence so don't know why
                    System.Windows.Forms.MessageBox.Show("Error linking item");
                }
                
                // Select same item, so cancel link
                else if (this.bTaskToLink == item)
                {
                    // Reset our first task
                    this.bTaskToLink = null;
                
                    // Display message in status bar
                    this.Explorer.DBLayers.Item.StatusMessage("Item linking cancelled", Drabetro.TaskMerlin.Images.Index.MessageType.Information);
                }
                
                // Add these items to our link collection
                else
                {    
                    // Add the link item
                    Cpts.Item.Link.LinkItem(item, this.bTaskToLink);
                    
                    // Reset our first task
                    this.bTaskToLink = null;
                
                    // Display message in status bar
                    this.Explorer.DBLayers.Item.StatusMessage("Item has been linked", Drabetro.TaskMerlin.Images.Index.MessageType.Information);
                }
            }
        }
        
        private void UnlinkItem()
        {
            // Check the grid selection, reset the linking flag and retrieve the current row
            this.Explorer.ItemGridPane.ItemDataGrid.Inline.UpdateSelection();
            // Any pending link is abandoned, but bTaskToLink is kept until the next first pick
            // overwrites it.
            this.mnuLinkItem.Checked = false;
            ItemCpt item = this.Explorer.ItemGridPane.ItemDataGrid.GetSelectedCpt();
            
            // No row selected - end here
            if (item == null)
            {
                this.Explorer.StatusStrip.ShowNoTasksError();
                return;
            }

            // Check whether the item is linked
            if (item.DBRow.LinkedToItemID != 1)
            {

                // Render the unlink
                Cpts.Item.Link.UnlinkItem(item);                
                                    
                // Status message
                this.Explorer.DBLayers.Item.StatusMessage("Item has been unlinked", Drabetro.TaskMerlin.Images.Index.MessageType.Information);
            }
            else
            {
                // Status message
                this.Explorer.DBLayers.Item.StatusMessage("Item was not linked", Drabetro.TaskMerlin.Images.Index.MessageType.Information);
            }
        }

        #endregion
        
    }
}
