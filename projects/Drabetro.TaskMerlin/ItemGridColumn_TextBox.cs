using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
using ItemRow = Drabetro.TaskMerlin.DB.DSDatabase.ItemRow;

namespace Drabetro.TaskMerlin
{
	public class ItemGridColumn_TextBox : ItemGridColumn
	{
		/// <summary>
		/// Create a column to edit Field values in a grid.
		/// 
		/// </summary>
		internal ItemGridColumn_TextBox ( ItemFieldCpt fieldCpt )
			: base ( fieldCpt )
		{
			TextBox.VisibleChanged += OnTextBoxVisibleChanged;
		}

		internal void OnTextBoxVisibleChanged ( object sender, EventArgs e )
		{
			DoCellEditModeChanged ( TextBox.Visible );
		}

		private bool _committing = false;
		/// <summary>
		/// Called when editing is completed.  Note that editing is NOT done
		/// when the cell selection changes only when :
		///		a) Escape is pressed, or
		///		b) the cell loses focus.
		/// 
		/// In the case of (b), the cell is committed after the editing
		/// TextBox loses focus.
		/// 
		/// In the case of (a), the cell is not committed, and the TextBox
		/// retains focus although it was made invisible.
		/// 
		/// </summary>
		protected override bool Commit ( CurrencyManager dataSource, int rowNum)
		{
			if ( _committing )
				return base.Commit ( dataSource, rowNum );

			try
			{
				_committing = true;

				// it is possible to cancel the edit by clicking the
				// mouse on a locked status cell and moving to another cell.
				// This would cause the edit box to get focus then (since
				// Locked cells are read only), and then after editing the grid
				// would get the leave event first.
				if ( ! InEditMode )
					return base.Commit ( dataSource, rowNum );

				bool commitResult;
			    ItemRow row;
				if ( _isEditing )
				{
					_isEditing = false;
					row = ( ItemRow ) GetDataGridRow ( rowNum );
					commitResult = base.Commit ( dataSource, rowNum );
					OnCellEdited ( row);
				}
				else
					commitResult = base.Commit ( dataSource, rowNum );
				return commitResult;
			}
			finally
			{
				_committing = false;
			}
		}

		protected override void OnCellEdited ( ItemRow row)
		{
			try
			{
				_isEditing = false;
				NotifyBeforeCellEdited ( row );
	
				NotifyAfterCellEdited ( row );
			}
			catch ( Exception e )
			{
				HandleException	 ( e, "Could not save changes to TextBox" );
			}
		}

		protected override void Edit ( System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Rectangle bounds,
			bool readOnly, string instantText, bool cellIsVisible )
		{
			if ( ! InEditMode )
				return;

			if ( SuppressEdit )
				return;
			// Do not edit a 'system' item!
			if ( IsSystemRow ( rowNum ) )
				return;

			SelectRow ();
			_isEditing = true;
			base.Edit ( source, rowNum, bounds, false, instantText, cellIsVisible );
		}
	}
}
