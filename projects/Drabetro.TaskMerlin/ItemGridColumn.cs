/*
 * Provides the shared base for item-field grid columns: it binds one field's mapping, width and
 * read-only flag, tracks column and cell edit mode, and paints every cell itself. Paint builds a
 * gradient background and a foreground brush from the row's item details, then hands off to one of
 * three painters: progress bar, color swatch, or text with an optional image. Subclasses decide
 * what an edit does through OnCellEdited and report it with the before/after notify helpers, which
 * turn a row into its ItemCpt. Two static flags are shared by every column instance: one limits
 * the paint error box to a single showing, the other blocks reentrant row selection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Columns;
using ItemRow = Drabetro.TaskMerlin.DB.DSDatabase.ItemRow;

namespace Drabetro.TaskMerlin
{
	public abstract class ItemGridColumn : DataGridColumnEx
	{
		/// <summary>
		/// Setting the flag runs in a fixed order: store the value, run the virtual hook, then
		/// raise ColumnEditModeChanged, so listeners see the state the hook left behind.
		/// </summary>
		internal bool EditMode
		{
			get
			{
				return InEditMode;
			}
			set
			{
				InEditMode = value;
				OnColumnEditModeChanged ( InEditMode );
				if ( ColumnEditModeChanged != null )
					ColumnEditModeChanged ( this, InEditMode );
			}
		}

	    [DoNotObfuscateAttribute]
        protected virtual void OnColumnEditModeChanged ( bool editMode )
		{
		    // The base reaction to any edit-mode change is to hide the editing TextBox; subclasses
		    // that override this should call the base to keep that behaviour.
		    TextBox.Visible = false;
		}

	    [DoNotObfuscateAttribute]
                protected virtual void OnCellEditModeChanged (bool editMode )
		{
		}

		/// <summary>
		/// Runs the virtual hook before raising CellEditModeChanged, in the same order the EditMode
		/// setter uses.
		/// </summary>
		protected void DoCellEditModeChanged ( bool editMode )
		{
			OnCellEditModeChanged ( editMode );
			if ( CellEditModeChanged != null )
				CellEditModeChanged ( this, editMode );
		}

		internal void ShowAndFocusTextBox ()
		{
			TextBox.Visible = true;
			TextBox.BringToFront ();
			TextBox.Focus ();
		}

	    [DoNotObfuscateAttribute]
        protected abstract void OnCellEdited ( ItemRow row );
        internal event EditModeChangedEventHandler ColumnEditModeChanged;
        internal event EditModeChangedEventHandler CellEditModeChanged;

        #region Constructor

        /// <summary>
        /// The header is set by calling the width handler once directly, because WidthChanged fires
        /// only on later changes.
        /// </summary>
        internal ItemGridColumn ( ItemFieldCpt fieldCpt )
			: base ( fieldCpt )
		{
			MappingName = FieldCpt.MappingName;
			Width = Field.DefaultWidth;
			ReadOnly = Field.ReadOnly;
		
			WidthChanged += OnWidthChanged;
			OnWidthChanged ( this, EventArgs.Empty );
		}

		/// <summary>
		/// A column narrower than 24 pixels gets an empty header; a width of 24 or more restores
		/// the field's header name.
		/// </summary>
		private void OnWidthChanged ( object sender, EventArgs e )
		{
			// Erase the text if the column is too narrow to hold it.
			if ( Width < 24 )
			{
				HeaderText = "";
				return;
			}
			
			HeaderText = FieldCpt.HeaderName;
		}

		#endregion

		#region Dynamic Properties

		public TMItemFieldSettings Field
		{
		    get
		    {
		        return FieldCpt.DBRow.Data.TMField;
		    }
		}

	    internal bool InEditMode;

	    /// <summary>
	    /// Casts the base grid, so the column must be hosted in a DataGridEx; any other grid makes
	    /// this cast throw.
	    /// </summary>
	    internal DataGridEx DataGrid { get { return ( DataGridEx ) base.DataGrid; } }

		#endregion
		
		#region Column Edit Events

		internal event CellEditedEventHandler BeforeCellEdited;
		protected void NotifyBeforeCellEdited ( ItemRow row )
		{
			NotifyBeforeCellEdited ( Database.Tables.Item.Cpt ( row ) );
		}
		private void NotifyBeforeCellEdited ( ItemCpt cpt )
		{
			if ( BeforeCellEdited != null )
				BeforeCellEdited ( this, cpt );
		}

		internal event CellEditedEventHandler AfterCellEdited;
		protected void NotifyAfterCellEdited ( ItemRow row )
		{
			NotifyAfterCellEdited ( Database.Tables.Item.Cpt ( row ) );
		}
		private void NotifyAfterCellEdited ( ItemCpt cpt )
		{
			if ( AfterCellEdited != null )
				AfterCellEdited ( this, cpt );
		}

		#endregion

		static bool _showedMsg = false;
		static bool _isSelecting = false;

		#region Cell Selection

		/// <summary>
		/// Replaces any multi-selection with the current row alone. The guard flag is static, so a
		/// selection already running in any column makes the call return at once, and the finally
		/// block resets the flag even if the grid throws.
		/// </summary>
		protected void SelectRow()
		{
			if ( _isSelecting ) 
				return;

			try
			{
				_isSelecting = true;
				DataGrid.SelectedIDs = null;
				if ( DataGrid.CurrentRowIndex >= 0 )
					DataGrid.DoSelect( DataGrid.CurrentRowIndex );
			}
			finally
			{
				_isSelecting = false;
			}
		}

		#endregion

		protected int _rowNum;
		/// <summary>
		/// Overrides the standard 'isEditing' flag for the cell.
		/// </summary>
		protected bool _isEditing;

	    protected CurrencyManager _source;

		internal bool SuppressEdit;

		/// <summary>
		/// Stores the row and source before the base edit starts, so subclasses can find them after
		/// editing begins.
		/// </summary>
		protected override void Edit ( System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Rectangle bounds,
			bool readOnly, string instantText, bool cellIsVisible )
		{
			_rowNum = rowNum;
			_source = source;
			base.Edit ( source, rowNum, bounds, readOnly, instantText, cellIsVisible );
		}

		/// <summary>
		/// Determine if the specified row is tagged as a system row.
		/// </summary>
		protected bool IsSystemRow ( int rowNum)
		{
			var row = ( ItemRow ) GetDataGridRow ( rowNum );
			ItemCpt cpt = Database.Tables.Item.Cpt ( row );
			// A row that has no ItemCpt counts as not a system row.
			return cpt != null && cpt.IsSystem;
		}

		#region Paint

		public static Color ProgressBarColor = Color.FromArgb ( 163, 189, 242 );
		/// <summary>
		/// Moves each channel two thirds of the way toward 255, for example 90 becomes 255 - (165 /
		/// 3) = 200, which gives a paler shade of the same color.
		/// </summary>
		private int bgGradMod ( int val )
		{
			return 255 - ( ( 255 - val ) / 3 );
		}

		/// <summary>
		/// The brushes the grid passes in are ignored; the method builds its own and disposes them
		/// in finally. Any exception is swallowed so painting goes on, and the message box appears
		/// only the first time across all columns.
		/// </summary>
		protected override void Paint ( Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrushUnused, Brush foreBrushUnused, bool alignToRight )
		{
			Brush backBrush = null;
			Brush foreBrush = null;
			try
			{
			    var row = ( ItemRow ) GetDataGridRow ( rowNum );
			    var cpt = Database.Tables.Item.Cpt ( row );

				var cellDetails = new ItemCellDetails ( cpt, FieldCpt ); 
				// Set up colors for gradient backdrop

				Color normColor = DataGrid.BackgroundColor;
				if ( cpt.Layer.DBLayers.LoginCpt.Settings.ShowItemColors )
					normColor = cellDetails.BackColor;
				Color darkColor = Color.FromArgb ( bgGradMod ( normColor.R ), bgGradMod ( normColor.G ), 
					bgGradMod ( normColor.B ) );
				var brushRect = new Rectangle ( bounds.X, bounds.Y,
					bounds.Width, bounds.Height );
				// At a 90 degree angle the gradient runs from the paler color at the top of the
				// cell to the normal color at the bottom.
				backBrush = new LinearGradientBrush ( brushRect, darkColor, normColor, 90 );

				Color foreColor = DataGrid.ForeColor;
				// A highlight color wins over item colors; item colors apply only when the login's
				// settings turn them on.
				if ( cellDetails.Highlight )
					foreColor = cellDetails.HighlightColor;
				else if ( cpt.Layer.DBLayers.LoginCpt.Settings.ShowItemColors )
					foreColor = cellDetails.ForeColor;
				foreBrush = new SolidBrush ( foreColor );

				if ( FieldCpt.ID == ItemColumn.Progress )
					PaintProgress ( cellDetails, g, bounds, source, rowNum, backBrush, foreBrush, alignToRight );
				else if ( Field.IsColor )
					PaintColorBox ( cellDetails, g, bounds, source, rowNum, backBrush, foreBrush, alignToRight );
				else
					PaintAll ( cellDetails, g, bounds, source, rowNum, backBrush, foreBrush, alignToRight );
			}
			catch ( Exception ex)
			{
				if ( ! _showedMsg )
					MessageBox.Show ( @"Internal grid error:" + ex.Message );
			    _showedMsg = true;
			}
			finally
			{
				if ( backBrush != null )
					backBrush.Dispose ();
				if ( foreBrush != null )
					foreBrush.Dispose ();
			}
		}

		/// <summary>
		/// In edit mode only the current row is drawn as selected; otherwise the grid's own
		/// selection decides.
		/// </summary>
		bool IsSelectedRow  ( int rowNum )
		{
			bool show;
			if ( EditMode )
				show = DataGridTableStyle.DataGrid.CurrentRowIndex == rowNum;
			else
				show = DataGridTableStyle.DataGrid.IsSelected ( rowNum );
			
			return show;
		}
		bool HasFocus
		{
			get
			{
				return DataGridTableStyle.DataGrid.ContainsFocus;
			}
		}

		void PaintAll ( ItemCellDetails cellDetails, Graphics g, Rectangle bounds, CurrencyManager source,
			int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight )
		{
			// Text starts 2 pixels in from the left, or 19 when a 16-pixel image is drawn at X+1.
			int margin = bounds.X + 2;

			int start = bounds.Y + 2;
		    bool showImage = Field.SupportsImages && Field.ShowImage;
			if ( showImage )
				margin += 17;
			// Text is forced on when no image is shown, so a cell never ends up with neither.
			bool showText = Field.ShowText || ( ! showImage );

			g.SetClip ( bounds );
			bool isSelRow = IsSelectedRow ( rowNum );
			// A selected row uses the selection colors when the grid has focus; without focus it
			// falls back to the header back color and the normal fore brush.
			if ( isSelRow )
			{
				if ( HasFocus )
				{
					using ( SolidBrush backselBrush = new SolidBrush ( DataGridTableStyle.SelectionBackColor ) )
						g.FillRectangle ( backselBrush, bounds );
					if ( showText )
					{
						using ( SolidBrush foreselBrush = new SolidBrush ( DataGridTableStyle.SelectionForeColor ) )
							g.DrawString ( cellDetails.Text, DataGridTableStyle.DataGrid.Font, foreselBrush, margin, start );
					}
				}
				else
				{
					using ( SolidBrush backselBrush = new SolidBrush ( DataGridTableStyle.HeaderBackColor ) )
						g.FillRectangle ( backselBrush, bounds );
					if ( showText )
					{
						g.DrawString ( cellDetails.Text, DataGridTableStyle.DataGrid.Font, foreBrush, margin, start );
					}
				}
			}
			else
			{
				g.FillRectangle ( backBrush, bounds );
				if ( showText )
				{
					g.DrawString ( cellDetails.Text, DataGridTableStyle.DataGrid.Font, foreBrush, margin, start );
				}
			}
			if ( showImage )
			{
                g.DrawImage ( cellDetails.Image, bounds.X+1, bounds.Y, 16, 16 );
			}
			g.ResetClip ();
		}
		
		/// <summary>
		/// The cell value is read as a whole-number percentage.
		/// </summary>
		void PaintProgress ( ItemCellDetails cellDetails, Graphics g, Rectangle bounds, CurrencyManager source,
			int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight )
		{
			int mappingValue = Convert.ToInt32 ( cellDetails.MappingValue );
			float fract = (float)mappingValue/100f;

			bool isSelRow = IsSelectedRow ( rowNum );
			if ( isSelRow )
			{
				using ( SolidBrush backselBrush = new SolidBrush ( HasFocus ? DataGridTableStyle.SelectionBackColor : DataGridTableStyle.HeaderBackColor ) )
					g.FillRectangle ( backselBrush, bounds );
			}
			else
			{
				g.FillRectangle ( backBrush, bounds );
			}

			// A value of zero or less draws the background only, with no bar and no label.
			if ( fract > 0 )
			{
				using ( SolidBrush barBrush = new SolidBrush ( ProgressBarColor ) )
				{
					// The bar width is the fraction of the cell width minus 4, so 50 in a
					// 100-pixel cell gives a 46-pixel bar.
					g.FillRectangle ( barBrush, bounds.X + 2, bounds.Y + 2,
						Convert.ToInt32 ( fract * bounds.Width - 4 ), bounds.Height - 4 );
				}
				if ( isSelRow )
				{
					using ( SolidBrush foreBrushSel = new SolidBrush ( HasFocus ?
						DataGridTableStyle.SelectionForeColor : DataGridTableStyle.ForeColor ) )
		
					g.DrawString ( mappingValue+"%", DataGridTableStyle.DataGrid.Font, foreBrushSel, 
						bounds.X + 6, bounds.Y + 2 );
				}
				else
					g.DrawString ( mappingValue + "%", DataGridTableStyle.DataGrid.Font, foreBrush, 
						bounds.X + 6, bounds.Y + 2 );
			}
		}

		void PaintColorBox ( ItemCellDetails cellDetails, Graphics g, Rectangle bounds, CurrencyManager source,
			int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight )
		{
			var r1 = new Rectangle ( bounds.X + 3, bounds.Y + 3,
				10, bounds.Height - 6 );
		
			bool isSelRow = IsSelectedRow ( rowNum );
			if ( isSelRow )
			{
				using ( SolidBrush backselBrush = new SolidBrush ( HasFocus ? 
					DataGridTableStyle.SelectionBackColor : DataGridTableStyle.HeaderBackColor) )
					g.FillRectangle ( backselBrush, bounds );
			}
			else
			{
				g.FillRectangle ( backBrush, bounds );
			}
			// The ForeColor field shows the item's foreground color and every other color field
			// shows its background color, inside a 10-pixel-wide box inset 3 pixels.
			using ( SolidBrush colorBrush = new SolidBrush ( FieldCpt.ID == ItemColumn.ForeColor ?
				cellDetails.ForeColor : cellDetails.BackColor ) )
				
				g.FillRectangle ( colorBrush, r1 );
		
			g.DrawRectangle ( Pens.LightGray, r1 );
		}

		#endregion

		#region Exception Handling

		/// <summary>
		/// Sends the exception on to the message handler as a warning, with the summary and an
		/// empty detail string.
		/// </summary>
		protected void HandleException ( Exception ex, string summary )
		{
			DBLayers.MsgHandler.Warning ( summary, string.Empty, ex );
		}

		#endregion
	}
}
