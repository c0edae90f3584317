/*
 * Holds the full print extent of a Gantt view and walks the grid of horizontal and vertical page
 * slices one printed page at a time. The constructor resolves which display areas print, captures
 * the visible columns, and picks the timeline range either from the print document or from the
 * visible tasks. The page lists are filled from outside. Setting LogicalPageInfoCalculated to true
 * afterwards checks that a first page exists, which primes HasMorePagesToPrint.
 * AdvanceToNextLogicalPage then moves across the horizontal slices and steps down to the next
 * vertical slice when a row of slices ends.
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
	using Infragistics.Win.UltraWinGanttView.Internal;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule;

	internal class PrintInfo
	{
		#region Private Members

		private List<HorizontalPrintPageInfo> horizontalPrintPageInfos;
		private List<VerticalPrintPageInfo> verticalPrintPageInfos;

		private bool logicalPageInfoCalculated;

		private List<UltraGridColumn> fullVisibleColumns;
		private DateTimeRange fullTimelineRange;

		private bool hasMorePagesToPrint;

		/// <summary>
		/// Both counters are zero-based. The CurrentHorizontalPageNumber and
		/// CurrentVerticalPageNumber properties add one.
		/// </summary>
		private int currentHorizontalPageNumber;
		private int currentVerticalPageNumber;

		private ShowLegend showLegend;
		private bool showGrid;
		private bool showTimeline;
		private bool showSplitter;

		#endregion Private Members

		#region Constructor

		#region Internal

		internal PrintInfo( UltraGanttViewPrintDocument ultraGanttViewPrintDocument, UltraGanttView ganttView )
		{
			this.CalculateOverallPrintRanges( ultraGanttViewPrintDocument, ganttView );
		}

		#endregion //Internal

		#endregion Constructor

		#region Properties

		#region Internal

		internal int CurrentHorizontalPageNumber
		{
			get { return this.currentHorizontalPageNumber + 1; }
		}

		internal int CurrentVerticalPageNumber
		{
			get { return this.currentVerticalPageNumber + 1; }
		}

		#endregion //Internal

		#region Public

		public List<UltraGridColumn> FullVisibleColumns
		{
			get { return this.fullVisibleColumns; }
		}

		public DateTimeRange FullTimelineRange
		{
			get { return this.fullTimelineRange; }
		}

		public bool HasMorePagesToPrint
		{
			get { return this.hasMorePagesToPrint; }
		}

		private int HorizontalPageCount
		{
			get { return this.HorizontalPrintPageInfos.Count; }
		}

		public List<HorizontalPrintPageInfo> HorizontalPrintPageInfos
		{
			get 
			{
				if( this.horizontalPrintPageInfos == null )
					this.horizontalPrintPageInfos = new List<HorizontalPrintPageInfo>();

				return this.horizontalPrintPageInfos; 
			}
			set { this.horizontalPrintPageInfos = value; }
		}

		public bool LogicalPageInfoCalculated
		{
			get { return this.logicalPageInfoCalculated; }
			set
			{
				this.logicalPageInfoCalculated = value;

				// The flag becomes false when either counter is outside its list, including when
				// the lists are empty. Setting the property to false leaves HasMorePagesToPrint
				// unchanged.
				if( this.logicalPageInfoCalculated )
				{
					LogicalPrintPageInfo logicalPrintPageInfo = this.GetCurrentLogicalPrintPageInfo();
					this.hasMorePagesToPrint = logicalPrintPageInfo != null;
				}
			}
		}

		public bool ShowGrid
		{
			get { return this.showGrid; }
		}

		public ShowLegend ShowLegend
		{
			get { return this.showLegend; }
			set { this.showLegend = value; }
		}

		public bool ShowTimeline
		{
			get { return this.showTimeline; }
		}

		public bool ShowSplitter
		{
			get { return this.showSplitter; }
		}

		internal int TotalNumberOfPages
		{
			get
			{
				// With no legend page, 3 horizontal and 2 vertical slices give 6 pages. With a
				// legend page, they give (2 - 1) × 3 + 1 = 4.
				int horizontalPageCount = this.HorizontalPageCount;
				int verticalPageCount = this.VerticalPageCount;

				// Since there are now only two vertical pages, the legend page can be merged into the 
				// first vertical page, resulting in extra horizontal pages appended to the print.
				// 
				if ( ShowLegend.OnTheLegendPage == this.ShowLegend )
				{
					// Exclude the legend page first.
					// 
					verticalPageCount--;

					// Add a page for the legend. The way the code works will ensure that
					// the legend will always be on a horizontal page by itself.
					// 
					return verticalPageCount * horizontalPageCount + 1;
				}

				return verticalPageCount * horizontalPageCount;
			}
		}

		private int VerticalPageCount
		{
			get	{ return this.VerticalPrintPageInfos.Count; }
		}

		public List<VerticalPrintPageInfo> VerticalPrintPageInfos
		{
			get	
			{ 
				if( this.verticalPrintPageInfos == null )
					this.verticalPrintPageInfos = new List<VerticalPrintPageInfo>();

				return this.verticalPrintPageInfos; 
			}
		}

		#endregion //Public

		#endregion //Properties

		#region Methods

		#region Internal

		internal void AdvanceToNextLogicalPage()
		{
			this.AdvanceToNextHorizontalPage();
		}

		#endregion //Internal

		#region Private

		/// <summary>
		/// Reads the horizontalPrintPageInfos and verticalPrintPageInfos fields directly rather
		/// than through the lazy properties, so both lists must exist before advancing. With 2
		/// horizontal and 2 vertical slices and no legend page, the walk goes (0,0), (1,0), (0,1),
		/// (1,1) and then stops. On the legend page, the stop fires as soon as the counter reaches
		/// 1, so only the first horizontal slice of that row prints.
		/// </summary>
		private void AdvanceToNextHorizontalPage()
		{
			this.currentHorizontalPageNumber++;

			// Since there are now only two vertical pages, the legend page can be merged into the 
			// first vertical page, resulting in extra horizontal pages appended to the print.
			// 
			if ( ShowLegend.OnTheLegendPage == this.ShowLegend 
				&& this.currentHorizontalPageNumber == 1
				&& this.currentVerticalPageNumber == this.VerticalPrintPageInfos.Count - 1 )
			{
				this.hasMorePagesToPrint = false;
				return;
			}

			if( this.currentHorizontalPageNumber < this.horizontalPrintPageInfos.Count )
			{
				this.hasMorePagesToPrint = true;
			}
			else
			{
				this.AdvanceToNextVerticalPage();
			}
		}

		/// <summary>
		/// The horizontal counter is reset only while a vertical slice remains. At the end both
		/// counters are left past their lists, so GetCurrentLogicalPrintPageInfo returns null.
		/// </summary>
		private void AdvanceToNextVerticalPage()
		{
			this.currentVerticalPageNumber++;

			if( this.currentVerticalPageNumber < this.verticalPrintPageInfos.Count )
			{
				this.currentHorizontalPageNumber = 0;
				this.hasMorePagesToPrint = true;
			}
			else
			{
				this.hasMorePagesToPrint = false;
			}
		}

		private void CalculateOverallPrintRanges( UltraGanttViewPrintDocument ultraGanttViewPrintDocument, UltraGanttView ganttView )
		{
			UltraGanttView.GetResolvedDisplayAreas( ganttView.DisplayAreas, out this.showGrid, out this.showTimeline, out this.showSplitter );

			// Only include the columns that are visible in the grid.
			// 
			this.fullVisibleColumns = this.showGrid ? ganttView.GetColumnsInVisibleOrder( null, true ) : null;

			// Equal start and end values, including both left at their defaults, are treated as no
			// range given, so the range is derived from the visible tasks instead.
			if( ultraGanttViewPrintDocument.StartDateTime == ultraGanttViewPrintDocument.EndDateTime )
			{
				this.fullTimelineRange = this.CalculateOverallTimelineRange( ganttView );
			}
			else
			{
				this.fullTimelineRange = new DateTimeRange( ultraGanttViewPrintDocument.StartDateTime, ultraGanttViewPrintDocument.EndDateTime );
			}
		}

		/// <summary>
		/// Takes the earliest StartDateTime and the latest EndDateTimeResolved across the visible
		/// tasks. With no visible tasks, both ends fall back to the start of the timeline's visible
		/// range. Both dates are then passed through the primary interval's GetNextDate, with false
		/// for the start and true for the end.
		/// </summary>
		internal DateTimeRange CalculateOverallTimelineRange( UltraGanttView ganttView )
		{
			TaskManager taskManager = ganttView.TaskManager;

			List<Task> visibleTasks = taskManager.VisibleTasks;

			DateTime? minStartDateTime = null;
			DateTime? maxEndDateTime = null; 

			foreach( Task task in visibleTasks )
			{
				if( minStartDateTime == null || task.StartDateTime < minStartDateTime.Value )
				{
					minStartDateTime = task.StartDateTime;
				}

				if( maxEndDateTime == null || task.EndDateTimeResolved > maxEndDateTime.Value )
				{
					maxEndDateTime = task.EndDateTimeResolved;
				}
			}

			if( minStartDateTime == null )
				minStartDateTime = ganttView.TimelineSettings.VisibleDateTimeRange.StartDateTime;

			if( maxEndDateTime == null )
				maxEndDateTime = minStartDateTime;
			
			DateTimeInterval dateTimeInterval = ganttView.TimelineSettings.PrimaryInterval;

			minStartDateTime = dateTimeInterval.GetNextDate( minStartDateTime.Value, false );
			maxEndDateTime = dateTimeInterval.GetNextDate( maxEndDateTime.Value, true );
			
			return new DateTimeRange( minStartDateTime.Value, maxEndDateTime.Value );
		}

		#region GetCurrentHorizontalPageInfo

		private HorizontalPrintPageInfo GetCurrentHorizontalPageInfo()
		{
			// An out-of-range counter gives null rather than an exception. The same holds for the
			// vertical lookup below.
			if( this.currentHorizontalPageNumber < 0 || this.currentHorizontalPageNumber >= this.HorizontalPrintPageInfos.Count )
			{
				return null;
			}

			return this.HorizontalPrintPageInfos[this.currentHorizontalPageNumber];
		}

		#endregion //GetCurrentHorizontalPageInfo

		#region GetCurrentVerticalPageInfo

		private VerticalPrintPageInfo GetCurrentVerticalPageInfo()
		{
			if( this.currentVerticalPageNumber < 0 || this.currentVerticalPageNumber >= this.VerticalPrintPageInfos.Count )
			{
				return null;
			}

			return this.VerticalPrintPageInfos[this.currentVerticalPageNumber];
		}

		#endregion //GetCurrentVerticalPageInfo

		#endregion //Private

		#region Public

		#region GetCurrentLogicalPrintPageInfo

		/// <summary>
		/// Returns a new instance on every call, or null if either counter is out of range.
		/// </summary>
		public LogicalPrintPageInfo GetCurrentLogicalPrintPageInfo()
		{
			HorizontalPrintPageInfo horizontalPrintPageInfo = this.GetCurrentHorizontalPageInfo();

			if( horizontalPrintPageInfo == null )
				return null;

			VerticalPrintPageInfo verticalPrintPageInfo = this.GetCurrentVerticalPageInfo();

			if( verticalPrintPageInfo == null )
				return null;

			LogicalPrintPageInfo logicalPrintPageInfo = new LogicalPrintPageInfo( horizontalPrintPageInfo, verticalPrintPageInfo );

			return logicalPrintPageInfo;
		}

		#endregion //GetCurrentLogicalPrintPageInfo

		#endregion //Public

		#endregion Methods
	}
}
