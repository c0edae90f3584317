/*
 * Drives in-place editing for an item grid. Begin-edit puts every column of the grid's primary
 * table style into edit mode and turns off row selection. End-edit reverses that, moves the
 * current cell to column 0 and reselects the current item. Initialize subscribes to the view
 * manager's CptsAttaching event, which switches columns out of edit mode, and Terminate removes
 * that subscription, so the two must be paired. Several operations return early when no edit is in
 * progress or the grid has no primary table style.
 */
using System;
using System.Windows.Forms;
namespace Drabetro.TaskMerlin
{
	public class ItemCptDataGridExInplace : CptControlInplace
	{
		private ItemCptDataGridEx cptGrid;
		private DBCptLayers DBLayers
		{
			get {return cptGrid.Layer.DBLayers;}
		}
		private DBCptViewManager ViewManager {get {return DBLayers.ViewManager;}}
		private DataGridEx DataGrid
		{
			get {return cptGrid.DataGrid;}
		}
		private DataGridTableStyle TableStyle 
		{
			get {return DataGrid.PrimaryTableStyle;}
		}
		internal ItemCptDataGridExInplace(ItemCptDataGridEx cptGrid)
		{
			this.cptGrid = cptGrid;
		}
		internal void Initialize()
		{
			LoadEventHandlers();
		}
		internal void Terminate()
		{
			UnloadEventHandlers();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				cptGrid = null;
			}
			base.Dispose (disposing);
		}
		private void LoadEventHandlers()
		{
			ViewManager.CptsAttaching +=new CptViewEventHandler(this.ViewManager_CptsAttaching);
		}
		private void UnloadEventHandlers()
		{
			ViewManager.CptsAttaching -=new CptViewEventHandler(this.ViewManager_CptsAttaching);
		}
		/// <summary>
		/// Through SetColumnEdit this does nothing unless an edit is in progress and a table style
		/// exists.
		/// </summary>
		private void ViewManager_CptsAttaching(object sender, System.EventArgs e)
		{
			SetColumnEdit(false);
		}
		public override void EditFocus()
		{
			if(!IsEditing)return;
			
			// The binding's position, which .NET's CurrentRowIndex returns (-1 for an empty view);
			// Mono's returns 0 there, and editing row 0 of no rows throws.
			int currentRow = DataGrid.BindingContext[DataGrid.DataSource, DataGrid.DataMember].Position;
			if(currentRow != -1)
			{
				// Editing always starts in the Summary column of the current row.
				ItemGridColumn column = cptGrid.Columns.FindColumnStyle(TableStyle, TaskMerlin.Columns.ItemColumn.Summary);
				DataGrid.BeginEdit(column, currentRow);
								
				// The grid's selection is cleared once the cell is in edit.
				DataGrid.SelectedIDs = null;
			}
		}
		protected override void DoBeginEdit()
		{
			if(TableStyle == null)return;

			// The flag is set only after the table-style check, so a grid with no style never
			// enters edit state.
			_IsEditing = true;

			DataGrid.NoSelect = true;
			
			SetAllColumnsEdit(true);

			DataGrid.SelectedIDs = null;
		}
		protected override void DoEndEdit()
		{
			// Unlike DoBeginEdit, the flag is cleared before the table-style check, so editing
			// ends even when there is no style to restore.
			_IsEditing = false;

			if(TableStyle == null)return;
			
			DataGrid.NoSelect = false;

			// After this off, on, off sequence every column's EditMode ends false.
			SetAllColumnsEdit(false);
			SetAllColumnsEdit(true);
			SetAllColumnsEdit(false);

			// The current cell moves to column 0 of the same row, then the current component is
			// selected alone and focus returns to the grid.
			DataGrid.SetCurrentCellQuietly(DataGrid.CurrentCell.RowNumber, 0);
			
			ItemCpt cpt = cptGrid.GetCurrentCpt();
			cptGrid.SelectSingleCpt(cpt);

			DataGrid.Focus();
		}
		internal void SetAllColumnsEdit(bool edit)
		{
			foreach(ItemGridColumn column in TableStyle.GridColumnStyles)
			{
				column.EditMode = edit;
			}
		}
		public override void DoFlushEdit()
		{
			// When no edit is in progress, both calls return at once because SetColumnEdit checks
			// IsEditing.
			SetColumnEdit(false);
			SetColumnEdit(true);
		}
		internal bool FirstColumnEditing
		{
			get
			{
				if(!IsEditing)return false;
				if(TableStyle == null)return false;

				// Only the first column style is read, since the loop returns on its first pass;
				// an empty collection falls through to false.
				foreach(ItemGridColumn column in TableStyle.GridColumnStyles)
				{
					return column.EditMode;
				}
				return false;
			}
		}
		public void SetColumnEdit(bool edit)
		{
			if(!IsEditing) return;

			if(TableStyle == null)return;

			SetAllColumnsEdit(edit);
		}
		public override void UpdateSelection()
		{
			if(!IsEditing) return;

			int numSelected = DataGrid.SelectedCount;
			// An existing selection is left alone, and only an empty one is replaced by the
			// current row; a negative CurrentRowIndex leaves it empty.
			if(numSelected > 0)return;
			
			//Ensure unambigous single selection
			if(DataGrid.CurrentRowIndex >= 0)
			{
				DataGrid.SelectSingleRow(DataGrid.CurrentRowIndex);
			}
		}
	}
}
