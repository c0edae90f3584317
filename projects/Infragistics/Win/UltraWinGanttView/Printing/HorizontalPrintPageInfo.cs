/*
 * Tracks what one horizontal slice of a printed page holds: a row selector, grid columns, a
 * splitter and a timeline date range. It also tracks how much of the slice's width is still free.
 * Each add or set method subtracts the item's width from the remaining width and throws
 * InvalidOperationException once that width would drop below zero, so callers must check
 * RemainingPageWidth before adding. The isContent flag passed to the adders marks the slice as
 * having content, and that flag is never cleared. CopyTo replays one slice's row selector, columns
 * and splitter into another slice.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System;
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule;

	using DateTimeRange = Infragistics.Win.UltraWinSchedule.DateTimeRange;

	internal class HorizontalPrintPageInfo
	{
		#region Private Members

		private List<UltraGridColumn> gridColumns;
		private DateTimeRange dateTimeRange;
		private int rowSelectorExtent;

		private int totalAvailablePageWidth;
		private int remainingPageWidth;

		/// <summary>
		/// -1 means not yet computed. The value is cached on the first read of IdealGridAreaWidth,
		/// so columns added later do not change it.
		/// </summary>
		private int idealGridAreaWidth = -1;

		private int splitterWidth;

		private bool hasAnyContent;

		#endregion Private Members

		#region Constructor

		#region Internal

		internal HorizontalPrintPageInfo( int totalAvailablePageWidth )
		{
			this.totalAvailablePageWidth = totalAvailablePageWidth;
			this.remainingPageWidth = totalAvailablePageWidth;
		}

		#endregion //Internal
        
		#endregion Constructor

		#region Properties

		#region Private

		private DateTimeRange DateTimeRange
		{
			get { return this.dateTimeRange; }
			set { this.dateTimeRange = value; }
		}

		private List<UltraGridColumn> GridColumns
		{
			get 
			{
				if( this.gridColumns == null )
					this.gridColumns = new List<UltraGridColumn>();

				return this.gridColumns; 
			}
		}

		private int TotalAvailablePageWidth
		{
			get { return totalAvailablePageWidth; }
		}

		#endregion Private

		#region Public

		public int GridColumnCount
		{
			// Checks HasGridColumns first so that reading the count does not create the column
			// list through the lazy GridColumns getter.
			get { return !this.HasGridColumns ? 0 : GridColumns.Count; }
		}

		public bool HasAnyContent
		{
			get { return hasAnyContent; }
		}

		public bool HasDateTimeRange
		{
			get { return this.dateTimeRange != null; }
		}
		
		public bool HasGridColumns
		{
			get { return this.gridColumns != null && this.gridColumns.Count > 0; }
		}

		public int IdealGridAreaWidth
		{
			get 
			{
				if( this.idealGridAreaWidth == -1 )
				{
					this.idealGridAreaWidth = this.CalculateIdealGridAreaWidth();
				}

				return this.idealGridAreaWidth; 
			}
		}

		public int RemainingPageWidth
		{
			get { return remainingPageWidth; }
		}

		public int RowSelectorExtent
		{
			get { return this.rowSelectorExtent; }
		}

		/// <summary>
		/// Reads the range directly, so it throws NullReferenceException when no range has been
		/// set. Check HasDateTimeRange first.
		/// </summary>
		public DateTime TimelineStartingDate
		{
			get { return this.dateTimeRange.StartDateTime; }
		}

		/// <summary>
		/// For example, a total width of 800 and a remaining width of 300 give 500. After
		/// LockRemainingPageWidth this equals the total width.
		/// </summary>
		public int UsedPageWidth
		{
			get { return this.totalAvailablePageWidth - this.remainingPageWidth; }
		}

		#endregion Public

		#endregion //Properties

		#region Methods

		#region Private

		private int CalculateIdealGridAreaWidth()
		{
			// Row selector extent plus the column widths. For example, a selector of 20 and
			// columns of 100 and 50 give 20 + 99 + 49 = 168.
			int totalWidth = this.RowSelectorExtent;
			totalWidth += this.CalculateTotalColumnWidth();
			return totalWidth;
		}

		private int CalculateTotalColumnWidth()
		{
			return this.CalculateTotalColumnWidth( this.GridColumns );
		}

		private int CalculateTotalColumnWidth( IEnumerable<UltraGridColumn> columns )
		{
			int totalWidth = 0;

			if( columns != null )
			{
				foreach( UltraGridColumn column in columns )
				{
					// Each column counts as one pixel less than its resolved cell width, the same
					// amount AddGridColumn subtracts. Three columns of 100 therefore total 297.
					totalWidth += column.CellSizeResolved.Width - 1;
				}
			}

			return totalWidth;
		}

		private void DecreaseRemainingPageWidth( int difference )
		{
			// The subtraction happens before the check, so when the exception is thrown the field
			// has already been left negative.
			this.remainingPageWidth -= difference;
			if( this.remainingPageWidth < 0 )
				throw new InvalidOperationException( "An attempt was made to add an item to a horizontal page info that will not fit." );
		}

		#region HasContent

		/// <summary>
		/// Can only turn the flag on. Passing false never clears content recorded by an earlier
		/// call.
		/// </summary>
		private void SetHasContent( bool isContent )
		{
			if( isContent )
				this.hasAnyContent = true;
		}

		#endregion //HasContent

		#endregion Private

		#region Public

		public void AddGridColumn( UltraGridColumn column, bool isContent )
		{
			this.GridColumns.Add( column );

			this.DecreaseRemainingPageWidth( column.CellSizeResolved.Width - 1 );
			this.SetHasContent( isContent );
		}

		/// <summary>
		/// Overwrites the stored splitter width, but each call subtracts its width again.
		/// </summary>
		public void AddSplitter( int splitterWidth )
		{
			this.splitterWidth = splitterWidth;
			this.DecreaseRemainingPageWidth( splitterWidth );
		}

		/// <summary>
		/// Sums RemainingPageWidth across the given slices. An empty list gives 0.
		/// </summary>
		public static int CalculateTotalRemainingPageWidth( List<HorizontalPrintPageInfo> gridAndTimeLineHorizontalPrintPageInfos )
		{
			int totalRemainingPageWidth = 0;

			foreach( HorizontalPrintPageInfo horizontalPrintPageInfo in gridAndTimeLineHorizontalPrintPageInfos )
			totalRemainingPageWidth += horizontalPrintPageInfo.RemainingPageWidth;

			return totalRemainingPageWidth;
		}

		/// <summary>
		/// Order matters. The row selector is charged first, then this slice's columns are inserted
		/// at index 0, ahead of any columns the destination already holds, and then the splitter is
		/// added. Any of these steps throws if the destination runs out of width. If this slice is
		/// exactly full, the destination is locked to zero so that nothing more is added to it.
		/// </summary>
		public void CopyTo( HorizontalPrintPageInfo destination, bool isContent )
		{
			destination.SetRowSelectorExtent( this.RowSelectorExtent, isContent );
			destination.InsertGridColumnsRange( 0, this.GridColumns, isContent );
			destination.AddSplitter( this.splitterWidth );

			if( this.RemainingPageWidth == 0 )
				destination.LockRemainingPageWidth();
		}

		/// <summary>
		/// Charges the columns' combined width, computed with the same minus-one rule, after they
		/// have already been inserted into the list.
		/// </summary>
		public void InsertGridColumnsRange( int index, IEnumerable<UltraGridColumn> columns, bool isContent )
		{
			this.GridColumns.InsertRange( index, columns );

			int totalExtent = this.CalculateTotalColumnWidth( columns );
			this.DecreaseRemainingPageWidth( totalExtent );

			this.SetHasContent( isContent );
		}

		/// <summary>
		/// Forces the slice to report no free width, regardless of what it currently holds.
		/// </summary>
		internal void LockRemainingPageWidth()
		{
			this.remainingPageWidth = 0;
		}

		/// <summary>
		/// Each call subtracts totalTimelineColumnWidth. The width charged for a previously set
		/// range is not given back.
		/// </summary>
		public void SetDateTimeRange( DateTimeRange dateTimeRange, int totalTimelineColumnWidth, bool isContent )
		{
			this.dateTimeRange = dateTimeRange;

			this.DecreaseRemainingPageWidth( totalTimelineColumnWidth );

			this.SetHasContent( isContent );
		}

		/// <summary>
		/// Only the change is charged. Going from 20 to 30 subtracts 10, and going from 30 to 20
		/// subtracts -10, which frees 10.
		/// </summary>
		public void SetRowSelectorExtent( int newRowSelectorExtent, bool isContent )
		{
			int difference = newRowSelectorExtent - this.rowSelectorExtent;
			this.DecreaseRemainingPageWidth( difference );

			this.rowSelectorExtent = newRowSelectorExtent;

			this.SetHasContent( isContent );
		}

		/// <summary>
		/// Unhides each column object held by this slice. This changes the columns themselves, not
		/// a copy.
		/// </summary>
		public void ShowGridColumns()
		{
			if( this.HasGridColumns )
			{
				foreach( UltraGridColumn column in this.GridColumns )
				{
					column.Hidden = false;
				}
			}
		}

		#endregion Public

		#endregion Methods

	}

}
