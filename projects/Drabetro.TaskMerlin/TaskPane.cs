/*
 * Binds the item pane logic to the task grid. Selection queries and changes go to the grid in the
 * explorer's item grid pane. The set reminder button and its click event come from that pane's
 * grid control.
 */
namespace Drabetro.TaskMerlin
{
    internal class TaskPane : ItemCptPane
	{
        /// <summary>
        /// Each of these properties looks up the explorer's current grid pane on every access
        /// instead of caching it.
        /// </summary>
        private ItemGridPane GridPane { get { return this.Explorer.ItemGridPane; } }
		
        private ItemCptDataGridEx TaskGrid { get { return this.GridPane.ItemDataGrid; } }
		
        private ItemGridControl GridControl { get { return this.GridPane.ItemGridControl; } }

        protected override System.Windows.Forms.ToolStripSplitButton SplitButton { get { return this.GridControl.tbiSetReminder; } }

        internal TaskPane(ExplorerController explorer)
            :
            base(explorer)
        {
        }

        protected override void LoadEventHandlers()
        {
			this.GridControl.SetReminderClicked += new System.EventHandler(this.OnSetReminderClicked);
            base.LoadEventHandlers();
        }

        protected override void UnloadEventHandlers()
        {
            // A fresh delegate still unsubscribes, since removal matches on target and method.
            this.GridControl.SetReminderClicked -= new System.EventHandler(this.OnSetReminderClicked);
            base.UnloadEventHandlers();
        }
	
		protected override ItemCpt GetSelectedCpt() { return this.TaskGrid.GetSelectedCpt(); }
		
		/// <summary>
		/// Narrows the selection to its first entry and returns null when nothing is selected; a
		/// first entry that is not an ItemCpt makes the cast throw.
		/// </summary>
		protected override ItemCpt SelectFirstCpt()
        {
            CptList cptList = this.TaskGrid.SelectedCpts;
            if (cptList.Count <= 0) return null;
            ItemCpt cpt = (ItemCpt)cptList[0];
            this.TaskGrid.SelectSingleCpt(cpt);
            return cpt;
        }
		
        protected override CptList GetSelectedCpts() { return this.TaskGrid.SelectedCpts; }
		
		protected override void SetSelectedCpts(CptList e) { this.TaskGrid.SelectedCpts = e; }
		
	}
}
