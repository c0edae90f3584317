/*
 * Describes one vertical band of printed pages: the grid rows it holds, whether the legend is
 * drawn on it, and a content height that callers set. HasAnyContent is true when the band has rows
 * or shows the legend.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;

	internal class VerticalPrintPageInfo
	{
		#region Private Members

		private List<UltraGridRow> gridRows;
		private bool showLegend;
		private int totalContentHeight;

		#endregion Private Members

		#region Constructor

		#region Internal

		internal VerticalPrintPageInfo()
		{
		}

		#endregion //Internal

		#endregion Constructor

		#region Properties

		#region Public
	
		public List<UltraGridRow> GridRows
		{
			get 
			{
				// The list is created on first read. HasGridRows reads the field directly, so
				// checking for rows does not create it.
				if( this.gridRows == null )
				this.gridRows = new List<UltraGridRow>();

				return this.gridRows; 
			}
		}

		public bool HasAnyContent
		{
			get	{ return this.HasGridRows || this.ShowLegend; }
		}

		public bool HasGridRows
		{
			get	{ return gridRows != null && gridRows.Count > 0; }
		}

		public bool ShowLegend
		{
			get	{ return this.showLegend; }
			set	{ this.showLegend = value; }
		}

		/// <summary>
		/// Stored exactly as set. The class does not derive this height from its rows.
		/// </summary>
		public int TotalContentHeight
		{
			get	{ return this.totalContentHeight; }
			set	{ this.totalContentHeight = value; }
		}

		#endregion Public
		
		#endregion Properties
	}
}
