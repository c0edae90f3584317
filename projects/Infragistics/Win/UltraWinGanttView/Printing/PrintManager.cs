/*
 * Lays out and prints an UltraGanttView's rows, grid columns, timeline and legend across printed
 * pages. BeginPrint builds an offscreen print control and Gantt view held by the nested
 * PrintCache, sizes them to the page body, and measures the legend. It then splits the content
 * into horizontal page slices (grid columns, then timeline date ranges) and vertical page slices
 * (runs of rows). Each PrintPage call configures the offscreen Gantt view for the current logical
 * page and paints it. PrintPageEnd advances the page, and EndPrint or Dispose releases the cache
 * and page state, so BeginPrint must run before any page is printed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView.Internal;

using UltraWinGanttView = Infragistics.Win.UltraWinGanttView;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
	/// <summary>
	/// Utility class for managing the printing of a UltraGanttView control's data.
	/// </summary>
	internal class PrintManager : DisposableObject
	{
		#region Private instance members

		/// <summary>
		/// Owner document, fixed at construction; it supplies page settings, legend settings,
		/// appearances and the placeholder control that is printed.
		/// </summary>
		private UltraGanttViewPrintDocument printDocument;
		/// <summary>
		/// Created lazily through PrintCacheInstance and discarded by FreeState, so each print job
		/// gets fresh controls and fonts.
		/// </summary>
		private PrintCache printCache;

		/// <summary>
		/// Per-job page layout; it is null before BeginPrint and after EndPrint, and the
		/// page-number properties report null in that state.
		/// </summary>
		private PrintInfo printInfo;

		/// <summary>
		/// Paper size in landscape-aware orientation minus margins; BeginPrint uses it as the print
		/// control's size.
		/// </summary>
		private Size availablePageBodySize;

		#endregion // Private instance members

		#region Constructors

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="printDocument">The print document that will own this object.</param>
		internal PrintManager(UltraGanttViewPrintDocument printDocument)
		{
			this.printDocument = printDocument;
		}

		#endregion // Constructors

		#region Public Methods

		#region BeginPrint

		/// <summary>
		/// The order matters here. The control is sized to the page body before VerifyControlSize
		/// copies the placeholder size to the Gantt view. Legend metrics read the sized control's
		/// width, and the page splits read the Gantt view's sized rectangles. The horizontal split
		/// runs first because optimized auto-sizing changes the timeline column width. Returns
		/// false with errorText set when any step fails or no page results.
		/// </summary>
		internal bool BeginPrint(out string errorText)
		{
			UltraGanttView ganttView = this.GanttView;
			UltraGanttViewPrintDocument printDocument = this.PrintDocument;
			this.printInfo = new PrintInfo(printDocument, ganttView);

			// The control is created up front so its UI element tree exists for the sizing and
			// measuring steps that follow.
			if (!this.PrintControl.Created)
				this.PrintControl.CreateControl();

			this.PrintControl.Font = this.printCache.BaseFont;

			// The first dirtying discards elements laid out at any earlier size or font; the
			// second, after sizing and legend measuring, forces a relayout with the final values.
			this.DirtyPrintControlElements();
			this.CalculateAvailablePageBodySize();

			this.PrintControl.Size = this.availablePageBodySize;
			this.VerifyControlSize();

			this.CalculateLegendMetrics();
			this.DirtyPrintControlElements();

			this.CalculateHorizontalPageInfos(out errorText);
			if (!String.IsNullOrEmpty(errorText))
				return false;

			this.CalculateVerticalPageInfo(out errorText);
			if ( !String.IsNullOrEmpty(errorText) )
				return false;

			// Need to cache this value so that we have it when we
			// build the LogicalPrintPageInfo objects.
			this.printInfo.ShowLegend = this.PrintDocument.LegendSettings.ShowLegend;

			// Marks the page layout as complete before the page count is queried below.
			this.printInfo.LogicalPageInfoCalculated = true;

			if ( !this.printInfo.HasMorePagesToPrint )
				errorText = SR.GetString("UltraGantViewPrintDocument_Error_NothingToPrint");

			return this.printInfo.HasMorePagesToPrint;
		}
		#region CalculateAvailablePageBodySize
		/// <summary>
		/// PaperSize is read as width and height and swapped for landscape. For example, 850 x 1100
		/// becomes 1100 x 850. The result passes through the document's CalculateAvailablePageSize,
		/// and then both margins are removed on each axis, so left and right margins of 100 each
		/// leave 900 of that width.
		/// </summary>
		private void CalculateAvailablePageBodySize()
		{
			PaperSize paperSize = this.printDocument.DefaultPageSettings.PaperSize;
			this.availablePageBodySize = new Size(paperSize.Width, paperSize.Height);
            if (this.printDocument!=null && this.printDocument.DefaultPageSettings != null && this.printDocument.DefaultPageSettings.Landscape)
			    this.availablePageBodySize = new Size(paperSize.Height, paperSize.Width);

			this.availablePageBodySize = this.printDocument.CalculateAvailablePageSize(this.availablePageBodySize);

			this.availablePageBodySize.Width -= this.printDocument.DefaultPageSettings.Margins.Right + this.printDocument.DefaultPageSettings.Margins.Left;
			this.availablePageBodySize.Height -= this.printDocument.DefaultPageSettings.Margins.Bottom + this.printDocument.DefaultPageSettings.Margins.Top;
		}
		#endregion // CalculateAvailablePageBodySize

		#endregion // BeginPrint

		#region PrintPageEnd

		/// <summary>
		/// A reprint request keeps the same logical page so the next PrintPage call renders it
		/// again; otherwise the page advances and HasMorePages tells the print loop whether to
		/// continue.
		/// </summary>
		internal void PrintPageEnd(PagePrintedEventArgs e)
		{
			if ( !e.ReprintPage )
				this.printInfo.AdvanceToNextLogicalPage();

			if ( this.printInfo.HasMorePagesToPrint )
				e.HasMorePages = true;
		}

		#endregion // PrintPageEnd

		#region EndPrint

		/// <summary>
		/// Releases the cache and page state so a later BeginPrint rebuilds them.
		/// </summary>
		internal void EndPrint()
		{
			this.FreeState();
		}
		#endregion // EndPrint

		#region GetMeasurementGraphics
		/// <summary>
		/// The graphics come from the printer settings and are cached in PrintCache, so they share
		/// its lifetime and are disposed with it.
		/// </summary>
		internal Graphics GetMeasurementGraphics()
		{
			this.VerifyNotDisposed();
			return this.PrintCacheInstance.MeasurementGraphics;
		}
		#endregion //GetMeasurementGraphics	

		#region PrintPage

		/// <summary>
		/// Reconfigures the offscreen Gantt view for the current logical page before it is painted
		/// into the margin bounds.
		/// </summary>
		internal void PrintPage(PrintPageEventArgs e)
		{
			this.InitializeForPrintPage(e.MarginBounds);
			this.Print(e);
		}
		#endregion // PrintPage

		#region PrintPageStart
		internal void PrintPageStart(PagePrintingEventArgs e)
		{
		}
		#endregion //PrintPageStart

		#region HorizontalPageNumber

		/// <summary>
		/// Nullable so callers can tell "no print job in progress" from a real page number.
		/// </summary>
		internal int? CurrentHorizontalPageNumber
		{
			get
			{
				if (this.printInfo == null)
					return null;

				return this.printInfo.CurrentHorizontalPageNumber;
			}
		}

		#endregion // HorizontalPageNumber

		#region VerticalPageNumber

		internal int? CurrentVerticalPageNumber
		{
			get
			{
				if ( this.printInfo == null )
					return null;

				return this.printInfo.CurrentVerticalPageNumber;
			}
		}

		#endregion // VerticalPageNumber

		#region TotalNumberOfPages

		internal int? TotalNumberOfPages
		{
			get
			{
				if ( this.printInfo == null )
					return null;

				return this.printInfo.TotalNumberOfPages;
			}
		}

		#endregion // TotalNumberOfPages

		#endregion // Public Methods

		#region Private Methods

		#region CalculateVerticalPageInfo

		/// <summary>
		/// Fills VerticalPrintPageInfos with runs of visible grid rows per page. Each page gets the
		/// Gantt view's inner height minus the column header height, and minus the legend height
		/// when the legend is repeated on every page. Rows are added while they fit. A row that
		/// does not fit starts a new page, and a row taller than an empty page aborts with an error
		/// naming its task.
		/// </summary>
		private void CalculateVerticalPageInfo(out string errorText)
		{
			UltraGanttView ganttView = this.GanttView;
			Rectangle contentRect = ganttView.UIElement.RectInsideBorders;
			int availableAreaHeight = contentRect.Height;
			int currentPageExtent;

			int headerHeight = ganttView.Metrics.ColumnHeaderAreaHeight;

			availableAreaHeight -= headerHeight;

			LegendSettings legendSettings = this.PrintDocument.LegendSettings;
			ShowLegend showLegend = legendSettings.ShowLegend;

			LegendMetrics legendMetrics = this.PrintControl.LegendMetrics;
			int legendHeight = legendMetrics.RequiredHeight;

			// Only the every-page legend reserves space up front; a bottom-of-last-page legend is
			// checked against leftover space once the rows run out.
			if ( ShowLegend.OnEveryPage == showLegend )
				availableAreaHeight -= legendHeight;

			bool hasMoreRowsToPrint = true;
			int gridRowIterator = 0;

			RowsCollection gridRows = ganttView.Grid.Rows;

			while ( hasMoreRowsToPrint )
			{
				currentPageExtent = availableAreaHeight;

				VerticalPrintPageInfo info = new VerticalPrintPageInfo();

				// Other ShowLegend values leave the page's flag at its default here; the
				// bottom-of-last-page case may set it below.
				switch ( showLegend )
				{
					case (ShowLegend.OnEveryPage):
						info.ShowLegend = true;
						break;
					case (ShowLegend.Never):
						info.ShowLegend = false;
						break;
				}

				const int firstPageHeaderHeight = 1;
				// To ensure that the gridline below the column headers is printed.
				int runningTotalHeight = headerHeight + firstPageHeaderHeight;
				while ( currentPageExtent > 0 )
				{
					UltraGridRow gridRow = null;
					// Skips hidden rows. A null row ends the loop by the break, before the while
					// condition would read HiddenResolved on it.
					do
					{
						gridRow = (gridRowIterator < gridRows.Count)
							? gridRows[gridRowIterator]
							: null;

						if (gridRow == null)
							break;

						if (gridRow.HiddenResolved)
							gridRowIterator++;

					} while (gridRow.HiddenResolved);

					// Rows are exhausted. If the legend is wanted under the last page and fits in
					// the space left, it goes there; otherwise the mode switches so a separate
					// legend page is added after the loop.
					if (gridRow == null)
					{
						if (showLegend == ShowLegend.OnBottomOfLastVerticalPage)
						{
							if (legendHeight <= currentPageExtent)
								info.ShowLegend = true;
							else
								showLegend = ShowLegend.OnTheLegendPage;
						}

						currentPageExtent = 0;
						hasMoreRowsToPrint = false;
						break;
					}

					const int verticalGridLineWidth = 1;
					// Removes the one-pixel width named by the constant from each row height. For
					// example, with 500 available and rows 40 high (39 after this step), 12 rows
					// use 468, and the 13th (39 > 32) starts the next page.
					int gridRowHeight = gridRow.Height - verticalGridLineWidth;

					// Compared against a full page rather than the space left, since such a row
					// could never be placed on any page.
					if ( gridRowHeight > availableAreaHeight )
					{
						Task task = GanttViewUtilities.GetTaskFromGridRow(gridRow);
						errorText = SR.GetString("UltraGantViewPrintDocument_Error_TaskRowIsTooTall", task.Name);
						return;
					}
					else if (gridRowHeight <= currentPageExtent)
					{
						info.GridRows.Add(gridRow);
						currentPageExtent -= gridRowHeight;
						gridRowIterator++;
						runningTotalHeight += gridRowHeight;
					}
					else
					{
						// The row doesn't fit in what is left, so this page closes and the same
						// row is retried on a fresh page.
						currentPageExtent = 0;
					}
				}

				// A pass that found no visible rows adds no page, which lets the outer loop finish
				// without an empty page.
				if (info.HasGridRows)
				{
					info.TotalContentHeight = runningTotalHeight;
					this.printInfo.VerticalPrintPageInfos.Add(info);
				}
			}

			// The extra legend-only page has no grid rows, so InitializeForPrintPage hides the
			// Gantt view for it; it is only added when at least one row page exists.
			if (ShowLegend.OnTheLegendPage == showLegend
				&& this.printInfo.VerticalPrintPageInfos.Count > 0 )
			{
				VerticalPrintPageInfo legendPageInfo = new VerticalPrintPageInfo();
				legendPageInfo.ShowLegend = true;
				this.printInfo.VerticalPrintPageInfos.Add(legendPageInfo);
			}


			errorText = null;
		}
		#endregion // CalculateVerticalPageInfo

		#region CalculateHorizontalPageInfos

		/// <summary>
		/// Builds the horizontal page slices. When the grid is shown, it first computes the columns
		/// repeated on every page, which must fit on one page. It then splits all visible grid
		/// columns into pages and appends timeline date ranges after them. In Optimized auto-size
		/// mode it widens the timeline columns to use leftover page width without adding pages.
		/// </summary>
		private void CalculateHorizontalPageInfos(out string errorText)
		{
			UltraGanttView ganttView  = this.GanttView;
			List<UltraGridColumn> fullVisibleColumns = this.printInfo.FullVisibleColumns;
			bool showGrid = this.printInfo.ShowGrid;

			HorizontalPrintPageInfo gridRepeatingColumnsPageInfo = null;
			bool printRowSelectorOnEveryPage = false;

			UltraGridBand primaryBand = ganttView.Grid.DisplayLayout.Bands[0];
			// The row selector width is the distance between the band's row-selector origin and
			// its cell-area origin, clamped so a negative difference counts as no selector.
			int rowSelectorExtent = primaryBand.GetExtent(BandOrigin.RowSelector) - primaryBand.GetExtent(BandOrigin.RowCellArea);
			rowSelectorExtent = Math.Max(rowSelectorExtent, 0);

			bool hasRowSelector = rowSelectorExtent > 0;

			if (showGrid)
			{
				UltraGanttViewPrintDocument printDocument = this.PrintDocument;
				int repeatingColumnCount = printDocument.PrintXColumnsOnEveryPage;
				// The row selector occupies one of the PrintXColumnsOnEveryPage slots. With a
				// value of 3 and a row selector, the selector plus the first 2 visible columns
				// repeat; without a selector, the first 3 columns repeat.
				printRowSelectorOnEveryPage = hasRowSelector && repeatingColumnCount > 0;

				int columnIterCount = repeatingColumnCount;
				if ( printRowSelectorOnEveryPage )
					columnIterCount--;

				columnIterCount = Math.Min(columnIterCount, fullVisibleColumns.Count);
				List<UltraGridColumn> repeatingColumns = new List<UltraGridColumn>(columnIterCount);
				for ( int i = 0; i < columnIterCount; i++ )
					repeatingColumns.Add(fullVisibleColumns[i]);


				List<HorizontalPrintPageInfo> repeatingColumnPageInfos =
					this.CalculateGridHorizontalPageInfos(repeatingColumns, rowSelectorExtent, printRowSelectorOnEveryPage, true, null, out errorText);

				if (!String.IsNullOrEmpty(errorText))
					return;

				if (repeatingColumnPageInfos != null)
				{
					// Repeating content split across pages could not appear on every page, so it
					// is reported as an error.
					if (repeatingColumnPageInfos.Count > 1 ) // more than one page!
					{
						errorText = SR.GetString("UltraGantViewPrintDocument_Error_RepeatingColumnsAreTooWide", repeatingColumnCount);
						return;
					}

					if (repeatingColumnPageInfos.Count > 0)
						gridRepeatingColumnsPageInfo = repeatingColumnPageInfos[0];
				}
			}

			List<HorizontalPrintPageInfo> gridHorizontalPrintInfos =
				this.CalculateGridHorizontalPageInfos(
						fullVisibleColumns,
						rowSelectorExtent,
						printRowSelectorOnEveryPage,
						false,
						gridRepeatingColumnsPageInfo,
						out errorText);
			if ( !String.IsNullOrEmpty(errorText) )
				return;

			List<HorizontalPrintPageInfo> timelineHorizontalPrintInfos =
					this.CalculateTimelineHorizontalPageInfos(gridHorizontalPrintInfos, gridRepeatingColumnsPageInfo, out errorText);
			if ( !String.IsNullOrEmpty(errorText) )
				return;

			// Distributes the total unused page width evenly over all timeline columns. For
			// example, 300 px left over across 30 columns adds 10 px to each. The loop then
			// narrows the columns one pixel at a time until the page count is no higher than
			// before and the last page has no room for another whole column.
			if (this.PrintDocument.AutoSizeTimelineColumns == AutoSizeTimelineColumns.Optimized)
			{
				int currentTimelineColumnWidth = ganttView.TimelineSettings.ColumnWidthResolved;
				int initialPageCount = timelineHorizontalPrintInfos.Count;

				HorizontalPageInfoHolder holder = new HorizontalPageInfoHolder(timelineHorizontalPrintInfos);

				int timelineColumnCount = this.CalculateTimelineColumnCount();
				// Integer division, so any remainder of the leftover width stays unused.
				int newTimelineColumnWidth = holder.TotalRemainingPageWidth / timelineColumnCount;

				// This changes the real Gantt view's timeline setting, so every later timeline
				// calculation and the printed output use the widened columns.
				ganttView.TimelineSettings.ColumnWidth = currentTimelineColumnWidth + newTimelineColumnWidth;

				List<HorizontalPrintPageInfo> timelineHorizontalPrintInfos2 =
					this.CalculateTimelineHorizontalPageInfos((gridHorizontalPrintInfos), gridRepeatingColumnsPageInfo, out errorText);
				if ( !String.IsNullOrEmpty(errorText) )
					return;
				
				HorizontalPageInfoHolder holder2 = new HorizontalPageInfoHolder(timelineHorizontalPrintInfos2);

				while (holder2.PageCount > initialPageCount		|| 
					   holder2.LastPage.RemainingPageWidth < ganttView.TimelineSettings.ColumnWidth )
				{
					ganttView.TimelineSettings.ColumnWidth--;

					timelineHorizontalPrintInfos2 =
						this.CalculateTimelineHorizontalPageInfos((gridHorizontalPrintInfos), gridRepeatingColumnsPageInfo, out errorText);
					if ( !String.IsNullOrEmpty(errorText) )
						return;

					holder2 = new HorizontalPageInfoHolder(timelineHorizontalPrintInfos2);
				}
				
				this.printInfo.HorizontalPrintPageInfos = holder2.HorizontalPageInfos;
			}
			else
				this.printInfo.HorizontalPrintPageInfos = timelineHorizontalPrintInfos;
		}

		#region CalculateGridHorizontalPageInfos

		/// <summary>
		/// Splits the given columns into pages of the Gantt view's inner width. In repeating mode
		/// it only lays out the repeated columns (and row selector). Otherwise each page starts
		/// with a copy of the repeating content, or with the row selector on the first page only.
		/// Returns null when the grid is hidden, and returns the pages built so far with errorText
		/// set if one column is wider than an empty page.
		/// </summary>
		private List<HorizontalPrintPageInfo> CalculateGridHorizontalPageInfos(List<UltraGridColumn> fullVisibleColumns, int rowSelectorExtent, bool rowSelectorOnEveryPage, bool isCalculatingRepeatingContent, HorizontalPrintPageInfo repeatingPageInfo, out string errorText)
		{
			UltraGanttView ganttView = this.GanttView;
			Rectangle contentRect = ganttView.UIElement.RectInsideBorders;
			int splitterWidth = ganttView.ResizeManager.SplitterWidth;
			int availableContentWidth = contentRect.Width;
			int currentGridIterator = 0;
			bool showGrid = this.printInfo.ShowGrid;

			if ( !showGrid )
			{
				errorText = null;
				return null;
			}

			List<HorizontalPrintPageInfo> horizontalPrintPageInfos = new List<HorizontalPrintPageInfo>();
			bool isIteratingForPages = true;
			while ( isIteratingForPages )
			{
				HorizontalPrintPageInfo pageInfo = new HorizontalPrintPageInfo(availableContentWidth);


				if (isCalculatingRepeatingContent)
				{
					if ( rowSelectorOnEveryPage && rowSelectorExtent <= pageInfo.RemainingPageWidth)
						pageInfo.SetRowSelectorExtent(rowSelectorExtent, isCalculatingRepeatingContent);
				}
				else
				{
					if ( null != repeatingPageInfo )
					{
						// This information will be used to potentially expand the RepeatingPageInfo object.
						repeatingPageInfo.CopyTo(pageInfo, false);

						// The repeating columns are the first entries of the full column list, so
						// the first page skips past them rather than printing them twice.
						if ( 0 == currentGridIterator )
							currentGridIterator += repeatingPageInfo.GridColumnCount;
					}
					else if ( 0 == horizontalPrintPageInfos.Count && rowSelectorExtent <= pageInfo.RemainingPageWidth)
					{
						pageInfo.SetRowSelectorExtent(rowSelectorExtent, !isCalculatingRepeatingContent);
					}
				}


				while ( pageInfo.RemainingPageWidth > 0 )
				{
					if ( currentGridIterator < fullVisibleColumns.Count )
					{
						bool isLastColumn = ( currentGridIterator == fullVisibleColumns.Count - 1 );

						UltraGridColumn column = fullVisibleColumns[currentGridIterator];
						// One pixel is dropped from each column width, matching the gridline
						// handling used for row heights.
						int columnWidth = column.CellSizeResolved.Width - 1;

						if ( columnWidth <= pageInfo.RemainingPageWidth )
						{
							pageInfo.AddGridColumn(column, true);
							currentGridIterator++;

							if ( isLastColumn )
							{
								// The splitter is placed after the last column only when it fits,
								// and never in the repeating-content calculation.
								if ( splitterWidth <= pageInfo.RemainingPageWidth && false == isCalculatingRepeatingContent )
									pageInfo.AddSplitter(splitterWidth);

								isIteratingForPages = false;
								break;
							}
						}
						else if (false == pageInfo.HasAnyContent)
						{
							errorText = SR.GetString("UltraGantViewPrintDocument_Error_ColumnIsTooWide", column.Header.Caption);
							return horizontalPrintPageInfos;
						}
						else
							break;
					}
					else
					{
						isIteratingForPages = false;
						break;
					}
				}


				if ( pageInfo.HasAnyContent )
					horizontalPrintPageInfos.Add(pageInfo);
			}

			// Attempt to make the GridPageInfos line up nicely with the gridlines

			if (false == isCalculatingRepeatingContent)
			{
				for (int i = horizontalPrintPageInfos.Count - 2; i >= 0; i-- )
					horizontalPrintPageInfos[i].LockRemainingPageWidth();
			}

			errorText = null;
			return horizontalPrintPageInfos;
		}
		#endregion // CalculateGridHorizontalPageInfos

		#region CalculateTimelineHorizontalPageInfos

		/// <summary>
		/// Produces the final horizontal pages. While grid pages remain, each timeline page starts
		/// as a copy of the matching grid page and fills its leftover width. Later pages start with
		/// the repeating content and take the next span of timeline columns. When the timeline is
		/// hidden, the grid pages are returned unchanged.
		/// </summary>
		private List<HorizontalPrintPageInfo> CalculateTimelineHorizontalPageInfos(List<HorizontalPrintPageInfo> gridOnlyHorizontalPrintInfos, HorizontalPrintPageInfo repeatingPageInfo, out string errorText)
		{
			bool showTimeline = this.printInfo.ShowTimeline;

			if ( !showTimeline )
			{
				errorText = null;
				return gridOnlyHorizontalPrintInfos;
			}


			UltraGanttView ganttView = this.GanttView;
			Rectangle contentRect = ganttView.UIElement.RectInsideBorders;
			int availableContentWidth = contentRect.Width;
			DateTimeRange fullTimelineRange = this.printInfo.FullTimelineRange;
			int columnWidth = ganttView.TimelineSettings.ColumnWidthResolved;
			DateTimeInterval primaryInterval = ganttView.TimelineSettings.PrimaryInterval;

			// The visible region
			DateTime dateTimeIterator = fullTimelineRange.StartDateTime;

			List<HorizontalPrintPageInfo> horizontalPrintPageInfos = new List<HorizontalPrintPageInfo>();
			int gridOnlyIterCount = 0;

			bool isIteratingForPages = true;
			while ( isIteratingForPages )
			{
				HorizontalPrintPageInfo pageInfo = new HorizontalPrintPageInfo(availableContentWidth);

				// Grid pages are always consumed, even after the timeline range is exhausted, so
				// no grid columns are lost.
				bool isUsingGridOnlyPageInfo = null != gridOnlyHorizontalPrintInfos && gridOnlyIterCount < gridOnlyHorizontalPrintInfos.Count;
				if ( isUsingGridOnlyPageInfo )
				{
					HorizontalPrintPageInfo gridOnlyPageInfo = gridOnlyHorizontalPrintInfos[gridOnlyIterCount];

					gridOnlyPageInfo.CopyTo(pageInfo, true);
				}
				else if ( null != repeatingPageInfo )
				{
					repeatingPageInfo.CopyTo(pageInfo, false);
				}

				while ( pageInfo.RemainingPageWidth > 0 )
				{
					// The inner loop runs at most once per page; it either assigns one date range
					// and breaks, or ends the paging when the iterator has reached or passed the
					// range end.
					if ( isUsingGridOnlyPageInfo || fullTimelineRange.Contains(dateTimeIterator) && fullTimelineRange.EndDateTime != dateTimeIterator )
					{
						// For example, 530 px left with 50 px columns gives 10 whole columns and a
						// 30 px remainder.
						int remainingNumberOfTimelineColumns = pageInfo.RemainingPageWidth / columnWidth;
						int roundUpPartialColumnWidth = pageInfo.RemainingPageWidth % columnWidth;

						// A page with nothing but timeline that cannot hold even one column would
						// loop forever, so it is an error; grid pages may simply receive zero
						// columns.
						if ( false == isUsingGridOnlyPageInfo && columnWidth > pageInfo.RemainingPageWidth )
						{
							errorText = SR.GetString("UltraGantViewPrintDocument_Error_TimelineColumnsAreTooWide");
							return null;
						}

						DateTime startingDateTime = dateTimeIterator;

						DateTime endingDateTime = dateTimeIterator;
						int timelineColumnWidth = 0;
						for ( int i = 0; i < remainingNumberOfTimelineColumns; i++ )
						{
							endingDateTime = primaryInterval.GetNextDate(endingDateTime, true);

							// Only intervals ending inside the full range add width, so the last
							// page is not widened past the timeline's end.
							if ( fullTimelineRange.Contains(endingDateTime) )
								timelineColumnWidth += columnWidth;
						}

						// With a partial column left over, the next page resumes at this page's
						// end date. With an exact fit, the next page resumes one interval further
						// on.
						if ( roundUpPartialColumnWidth > 0 )
							dateTimeIterator = endingDateTime;
						else
							dateTimeIterator = primaryInterval.GetNextDate(endingDateTime, true);

						DateTimeRange pageRange = new DateTimeRange(startingDateTime, endingDateTime);
						pageInfo.SetDateTimeRange(pageRange, timelineColumnWidth, true);
						break;
					}
					else
					{
						isIteratingForPages = false;
						break;
					}
				}


				if ( pageInfo.HasAnyContent )
					horizontalPrintPageInfos.Add(pageInfo);

				// Advances in step with pages so each grid page is paired with exactly one
				// timeline page.
				gridOnlyIterCount++;
			}


			errorText = null;
			return horizontalPrintPageInfos;
		}
		#endregion // CalculateTimelineHorizontalPageInfos

		#endregion // CalculateHorizontalPageInfos

		#region CalculateLegendMetrics

		/// <summary>
		/// Measures the legend for the current print control. It sets the details area width from
		/// inches and measures every key caption in the resolved key font to get a common text
		/// size, then sets a bar one inch wide. It fits as many key columns as the remaining width
		/// allows and derives the row count from them.
		/// </summary>
		private void CalculateLegendMetrics()
		{
			LegendMetrics legendMetrics = this.PrintControl.LegendMetrics;

			float legendDetailsAreaWidth = this.printDocument.LegendSettings.DetailsAreaWidth;
			legendMetrics.DetailsAreaWidth = DrawUtility.InchesToPixels(legendDetailsAreaWidth, true);
			Font keyTextFont = null;
			Graphics legendGraphics = null;

			try
			{
				AppearanceData legendKeyAppearance = new AppearanceData();
				AppearancePropFlags legendKeyAppearanceFlags = AppearancePropFlags.FontData;

				this.printDocument.ResolveLegendKeyAppearance(ref legendKeyAppearance, ref legendKeyAppearanceFlags );

				Font baseFont = this.PrintControl.Font;
				// The created font is owned here and disposed in the finally block; when no font
				// is created, the control's base font is used for measuring.
				keyTextFont = legendKeyAppearance.CreateFont(baseFont);

				Font keyTextFontResolved = keyTextFont != null ? keyTextFont : baseFont;

				legendGraphics = DrawUtility.GetCachedGraphics(this.PrintControl);
				Size keyTextSize = Size.Empty;
				foreach ( LegendSettings.KeyType keyTextType in LegendSettings.KeyTypes)
				{
					string text = LegendSettings.GetKeyText(keyTextType);
					SizeF measureSize = DrawUtility.MeasureString(legendGraphics, text, keyTextFontResolved);

					// Each dimension keeps the maximum over all captions, rounded up, so every key
					// cell shares one size.
					keyTextSize.Height = (int)Math.Ceiling(Math.Max(keyTextSize.Height, measureSize.Height));
					keyTextSize.Width = (int)Math.Ceiling(Math.Max(keyTextSize.Width, measureSize.Width));
				}


				keyTextSize.Width += 5;

				legendMetrics.KeyTextSize = keyTextSize;
			}
			finally
			{
				if ( null != keyTextFont )
				{
					keyTextFont.Dispose();
					keyTextFont = null;
				}
			}

			int idealBarWidthInPixels = DrawUtility.InchesToPixels(1f, true);
			legendMetrics.KeyBarSize = new Size(idealBarWidthInPixels, legendMetrics.KeyTextSize.Height);

			int keyTypeCount = LegendSettings.KeyTypes.Length;
			int contentRectWidth = this.PrintControl.UIElement.RectInsideBorders.Width;
			int availableAreaWidth = contentRectWidth - legendMetrics.DetailsAreaWidth;
			availableAreaWidth -= KeyAreaSettings.leftRightMargin*2;

			int keyGroupWidth = legendMetrics.KeyTextSize.Width + KeyAreaSettings.leftRightMargin + legendMetrics.KeyBarSize.Width;

			int numberOfKeyColumns = keyTypeCount;
			// Tries the widest layout first. For example, with 5 keys, groups 100 wide, a margin
			// of 10 and 330 available: 5 columns need 540 and 4 need 430, but 3 need 320, which
			// fits.
			while ( numberOfKeyColumns >= 1 )
			{
				int totalWidth = keyGroupWidth * numberOfKeyColumns + (KeyAreaSettings.leftRightMargin * (numberOfKeyColumns-1));
				if ( totalWidth <= availableAreaWidth )
				{
					legendMetrics.KeyColumnCount = numberOfKeyColumns;
					break;
				}

				numberOfKeyColumns--;
			}

			// If no column count fits, the loop leaves the count unset by this pass; the clamp
			// keeps at least one column so the division below cannot divide by zero.
			legendMetrics.KeyColumnCount = Math.Max(1, legendMetrics.KeyColumnCount);

			// Rounds up: 5 keys in 3 columns gives 1 row plus 1 for the remainder of 2, so 2 rows.
			legendMetrics.KeyRowCount = keyTypeCount / legendMetrics.KeyColumnCount;
			if ( keyTypeCount % legendMetrics.KeyColumnCount > 0 )
				legendMetrics.KeyRowCount += 1;

			legendMetrics.HasCalculated = true;
		}
		#endregion // CalculateLegendMetrics

		#region CalculateTimelineColumnCount
		/// <summary>
		/// Counts the primary intervals from the range start until the iterator leaves the range or
		/// lands exactly on its end, matching the stop condition used when paging the timeline.
		/// </summary>
		private int CalculateTimelineColumnCount()
		{
			UltraGanttView ganttView = this.GanttView;
			DateTimeInterval primaryInterval = ganttView.TimelineSettings.PrimaryInterval;
			DateTimeRange fullTimelineRange = this.printInfo.FullTimelineRange;

			// The visible region
			DateTime dateTimeIterator = fullTimelineRange.StartDateTime;

			int timelineColumnCount = 0;
			while ( fullTimelineRange.Contains(dateTimeIterator) && fullTimelineRange.EndDateTime != dateTimeIterator )
			{
				timelineColumnCount++;
				dateTimeIterator = primaryInterval.GetNextDate(dateTimeIterator, true);
			}

			return timelineColumnCount;
		}
		#endregion // CalculateTimelineColumnCount

		#region FreeState

		/// <summary>
		/// Disposing the cache also disposes the offscreen controls, measurement graphics and base
		/// font it owns.
		/// </summary>
		private void FreeState()
		{
			if ( this.printCache != null )
			{
				this.printCache.Dispose();
				this.printCache = null;
			}

			if ( null != this.printInfo )
			{
				this.printInfo = null;
			}
		}

		#endregion // FreeState	
    
		#region DirtyPrintControlElements
		/// <summary>
		/// Checks WasPrintControlCreated instead of reading PrintControl, since reading that
		/// property would create the control just to dirty it.
		/// </summary>
		private void DirtyPrintControlElements()
		{
			if ( this.PrintCacheInstance.WasPrintControlCreated == false )
				return;

			UIElement mainElement = this.PrintControl.MainUIElement;
			if ( null != mainElement )
				mainElement.DirtyChildElements(false);
		}
		#endregion // DirtyPrintControlElements

		#region GetPlaceHolderSize

		/// <summary>
		/// Forces a layout pass first so the placeholder element has a current rectangle; returns
		/// Size.Empty when there is no main element or no placeholder.
		/// </summary>
		private Size GetPlaceHolderSize()
		{
			UIElement uiElement = this.PrintControl.MainUIElement;

			if ( null != uiElement )
			{
				uiElement.VerifyChildElements(true);

				UIElement childElement = GetPlaceHolderElement(uiElement);
				if ( childElement != null )
					return childElement.Rect.Size;
			}

			return Size.Empty;
		}
		#endregion // GetPlaceHolderSize

		#region Print

		/// <summary>
		/// The print control draws its own layout first, then the placeholder control is drawn over
		/// each placeholder rectangle; both are offset by the page margins.
		/// </summary>
		private void Print(PrintPageEventArgs e)
		{
			// Tell the print control to print itself within the specified rect
			this.PrintControlHelper(this.PrintControl, e.MarginBounds, e);

			// Iterate the UI Element tree for GanttViewControlPlaceHolderUIElement
			// nodes. Then tell the print control to print itself within those rectangles.
			this.PrintPlaceHolders(this.PrintControl.MainUIElement, e);
		}
		#endregion // Print

		#region PrintControlHelper

		/// <summary>
		/// Resizes the control to the target rectangle and paints its element tree at that offset.
		/// The translation is undone afterwards so later drawing on the same page is unaffected,
		/// and PageScale is restored if painting changed it.
		/// </summary>
		private void PrintControlHelper(UltraControlBase control, Rectangle rect, PrintPageEventArgs e)
		{
			if (!control.Created)
				control.CreateControl();

			Rectangle bounds = rect;
			float pageScale = e.Graphics.PageScale;

			control.Size = bounds.Size;
			control.Location = Point.Empty;
			UIElement mainUIElement = control.MainUIElement;

			// Need the valid rect for the UI elements.
			mainUIElement.VerifyChildElements(true);

			e.Graphics.TranslateTransform(bounds.X, bounds.Y);
			mainUIElement.Print(e.Graphics, this.printDocument.ClipText);
			e.Graphics.TranslateTransform(-bounds.X, -bounds.Y);

			if ( pageScale != e.Graphics.PageScale )
				e.Graphics.PageScale = pageScale;
		}
		#endregion // PrintControlHelper

		#region PrintPlaceHolders

		/// <summary>
		/// Recurses depth-first, but does not descend into a placeholder element itself.
		/// </summary>
		private void PrintPlaceHolders(UIElement element, PrintPageEventArgs e)
		{
			if (false == element.HasChildElements)
				return;

			foreach( UIElement childElement in element.ChildElements)
			{
				if ( childElement is GanttViewControlPlaceHolderUIElement )
				{
					Rectangle r = childElement.Rect;
					r.Offset(e.MarginBounds.Left, e.MarginBounds.Top);
					this.PrintControlHelper(this.printDocument.GetPlaceHolderControl(), r, e);
				}
				else
					this.PrintPlaceHolders(childElement, e);
			}
			
		}
		#endregion // PrintPlaceHolders

		#region VerifyControlSize
		/// <summary>
		/// Sizes the Gantt view to the placeholder area the print control laid out, so the page
		/// calculations measure the view at its printed size.
		/// </summary>
		private void VerifyControlSize()
		{
			Size requiredSize = this.GetPlaceHolderSize();

			UltraControlBase ganttView = this.GanttView;

			if (ganttView != null)
				ganttView.Size = requiredSize;
		}
		#endregion // VerifyControlSize

		
		#region InitializeForPrintPage
		/// <summary>
		/// Applies the current logical page to the offscreen Gantt view. It chooses the display
		/// areas from the page's content and shows only that page's grid columns and row selector.
		/// It then scrolls the timeline to the page's start date and the rows to the page's first
		/// row. Pages without rows, such as a legend-only page, only hide the view.
		/// </summary>
		private void InitializeForPrintPage(Rectangle pageBodyRect)
		{
			if (!this.printInfo.HasMorePagesToPrint)
				return;

			UltraGanttView ganttView = this.GanttView;

			LogicalPrintPageInfo currentPrintPageInfo = printInfo.GetCurrentLogicalPrintPageInfo();

			UltraGanttViewPrintControl printControl = this.PrintControl;
			printControl.ShowGanttView = currentPrintPageInfo.VerticalPrintPageInfo.GridRows.Count > 0;

			printControl.ShowLegend = currentPrintPageInfo.VerticalPrintPageInfo.ShowLegend;
			printControl.GanttViewHeight = currentPrintPageInfo.VerticalPrintPageInfo.TotalContentHeight;

			if (printControl.ShowGanttView)
			{
				HorizontalPrintPageInfo horizontalPrintPageInfo = currentPrintPageInfo.HorizontalPrintPageInfo;
				bool showGrid = horizontalPrintPageInfo.HasGridColumns || horizontalPrintPageInfo.RowSelectorExtent > 0;
				bool showTime = horizontalPrintPageInfo.HasDateTimeRange;

				if (showGrid && false != showTime)
					ganttView.DisplayAreas = DisplayAreas.GridAndTimeLine;
				else if (showGrid)
					ganttView.DisplayAreas = DisplayAreas.GridOnly;
				else
					ganttView.DisplayAreas = DisplayAreas.TimelineOnly;

				if (showGrid)
				{
					ganttView.GridAreaWidth = currentPrintPageInfo.HorizontalPrintPageInfo.IdealGridAreaWidth;

					bool printsRowSelector = horizontalPrintPageInfo.RowSelectorExtent > 0;
					this.GanttView.Grid.DisplayLayout.Override.RowSelectors = printsRowSelector ? DefaultableBoolean.True : DefaultableBoolean.False;

					// Every visible column is hidden first so that ShowGridColumns leaves exactly
					// this page's columns showing.
					foreach ( UltraGridColumn column in this.printInfo.FullVisibleColumns)
						column.Hidden = true;

					horizontalPrintPageInfo.ShowGridColumns();
				}

				if (showTime)
					ganttView.EnsureDateTimeVisible(currentPrintPageInfo.HorizontalPrintPageInfo.TimelineStartingDate, true);

				// Safe to index because ShowGanttView is true only when the page has rows.
				UltraGridRow firstGridRow = currentPrintPageInfo.VerticalPrintPageInfo.GridRows[0];
				ganttView.ScrollManager.VerifyFirstRow(firstGridRow);
			}

			this.DirtyPrintControlElements();
		}
		#endregion // InitializeForPrintPage


		#endregion // Private Methods

		#region Methods

		#region GetPlaceHolderElement

		/// <summary>
		/// Depth-first search that returns the first placeholder element found, or null when the
		/// tree has none.
		/// </summary>
		private static UIElement GetPlaceHolderElement(UIElement element)
		{
			if (element.HasChildElements)
			{
				foreach (UIElement childElement in element.ChildElements)
				{
					if (childElement is GanttViewControlPlaceHolderUIElement)
						return childElement;

					if (childElement.HasChildElements)
					{
						UIElement returnValue = GetPlaceHolderElement(childElement);
						if (returnValue != null)
							return returnValue;
					}

				}
			}

			return null;
		}
		#endregion // GetPlaceHolderElement

		#region OnControlCreated

		/// <summary>
		/// The print control takes the document's base font, white background and filters; a Gantt
		/// view is passed to the document so its settings can be applied.
		/// </summary>
		private void OnControlCreated(UltraControlBase control)
		{
			control.BeginUpdate();

			if (control is UltraGanttViewPrintControl)
			{
				control.Font = this.printCache.BaseFont;
				control.BackColor = Color.White;
				control.DrawFilter = this.printDocument.DrawFilter;
				control.CreationFilter = this.printDocument.CreationFilter;
			}
			else if (control is UltraGanttView)
			{
				// Allow the user to set any properties they want.
				this.printDocument.OnGanttViewControlCreated((UltraGanttView)control);
			}
		}
		#endregion // OnControlCreated

		#endregion // Methods

		#region Properties

		#region GanttView

		/// <summary>
		/// Reading this creates the cache and, through it, the offscreen Gantt view on first use,
		/// so it is non-null unless the manager is disposed, in which case VerifyNotDisposed runs
		/// first.
		/// </summary>
		internal UltraGanttView GanttView
		{
			get
			{
				this.VerifyNotDisposed();

				if (null != this.PrintCacheInstance)
					return this.printCache.GanttView;

				return null;
			}
		}

		#endregion // GanttView

		#region HasGanttView
		/// <summary>
		/// Checks the document's own Gantt view, not the offscreen copy returned by GanttView.
		/// </summary>
		internal bool HasGanttView
		{
			get
			{
				return null != this.printDocument && null != this.printDocument.GanttView;
			}
		}
		#endregion // HasGanttView

		#region PrintCacheInstance
		internal PrintCache PrintCacheInstance
		{
			get
			{
				this.VerifyNotDisposed();

				if (this.printCache == null)
					this.printCache = new PrintCache(this);

				return this.printCache;
			}
		} 
		#endregion // PrintCacheInstance
		
		#region PrintControl

		internal UltraGanttViewPrintControl PrintControl
		{
			get
			{
				this.VerifyNotDisposed();

				if (this.PrintCacheInstance != null)
					return this.printCache.PrintControl;

				return null;
			}
		}

		#endregion // PrintControl

		#region PrintDocument

		internal UltraGanttViewPrintDocument PrintDocument
		{
			get
			{
				return this.printDocument;
			}
		}

		#endregion // PrintDocument

		#endregion // Properties

		#region OnDispose

		protected override void OnDispose()
		{
			this.FreeState();
		}
		#endregion // OnDispose

		#region PrintCache Class

		/// <summary>
		/// Owns the offscreen print control, Gantt view, measurement graphics and base font for one
		/// print job, creating each lazily. It listens to the document's property changes so an
		/// appearance font change marks the base font for rebuilding.
		/// </summary>
		internal class PrintCache : DisposableObject
		{
			#region Private Members
			private UltraGanttViewPrintControl printControl;
			private UltraGanttViewPrintDocument printDocument;
			private Graphics measurementGraphics;
			private PrintManager printManager;
			private bool isBaseFontDirty = true;
			private Font baseFont;
			private UltraGanttView ganttView;
			#endregion // Private Members

			#region Constructor
			internal PrintCache(PrintManager printManager)
			{
				this.printManager = printManager;
				this.printDocument = printManager.printDocument;
				// This subscription is removed in OnDispose; without that, the document would keep
				// the disposed cache reachable through its event.
				this.printDocument.PropertyChanged += new PropertyChangedEventHandler(OnPrintDocumentChanged);
			}
			#endregion // Constructor

			#region Internal Properties
			internal UltraGanttViewPrintControl PrintControl
			{
				get
				{
					this.VerifyNotDisposed();

					if (this.printControl == null)
					{
						this.printControl = new UltraGanttViewPrintControl(this.printDocument);
						this.printManager.OnControlCreated(this.printControl);
					}

					return this.printControl;
				}
			}

			internal UltraGanttView GanttView
			{
				get
				{
					this.VerifyNotDisposed();

					// The Gantt view is created as a child of the print control, which is itself
					// created on demand if needed.
					if (this.ganttView == null)
					{
						this.ganttView = new UltraGanttView();
						this.OnScheduleControlCreatedHelper(this.ganttView);
					}

					return this.ganttView;
				}
			}

			internal bool WasPrintControlCreated
			{
				get
				{
					return null != this.printControl;
				}
			}

			internal Graphics MeasurementGraphics
			{
				get
				{
					this.VerifyNotDisposed();

					if (this.measurementGraphics == null)
						this.measurementGraphics = this.printDocument.PrinterSettings.CreateMeasurementGraphics();

					return this.measurementGraphics;
				}
			}

			private Font DefaultFont
			{
				get
				{
					return System.Windows.Forms.Control.DefaultFont;
				}
			}

			#region BaseFont

			internal Font BaseFont
			{
				get
				{
					// The font is rebuilt only after a relevant change. The old font is disposed
					// first, and the default control font is returned when the page body
					// appearance has no font data.
					if (this.isBaseFontDirty)
					{
						this.isBaseFontDirty = false;

						this.DisposeFont(ref this.baseFont);

						AppearanceData pageBodyAppearance = new AppearanceData();

						AppearancePropFlags pageBodyMask = AppearancePropFlags.FontData;

						this.printDocument.ResolvePageBodyAppearance(
							ref pageBodyAppearance, ref pageBodyMask);

						if (pageBodyAppearance.HasFontData)
						{
							this.baseFont = pageBodyAppearance.CreateFont(this.DefaultFont);
						}
					}

					return this.baseFont != null ? this.baseFont : this.DefaultFont;
				}
			}

			#endregion // BaseFont

			#endregion // Internal Properties

			#region Private Methods

			#region OnScheduleControlCreatedHelper

			/// <summary>
			/// Adds the control to the print control between BeginInit and EndInit, then runs the
			/// manager's creation hook so the document can adjust it.
			/// </summary>
			private void OnScheduleControlCreatedHelper(UltraScheduleControlBase control)
			{

				((ISupportInitialize)control).BeginInit();

				this.PrintControl.Controls.Add(control);

				((ISupportInitialize)control).EndInit();

				this.printManager.OnControlCreated(control);
			} 
			#endregion // OnScheduleControlCreatedHelper

			#region DisposeFont

			private void DisposeFont(ref Font font)
			{
				if (font != null)
				{
					font.Dispose();
					font = null;
				}
			}
			#endregion // DisposeFont

			#region OnPrintDocumentChanged

			/// <summary>
			/// Only font-related changes matter. Of the document's properties, a page body, header
			/// or footer appearance change marks the base font dirty; Gantt view property IDs are
			/// ignored.
			/// </summary>
			private void OnPrintDocumentChanged(object sender, PropertyChangedEventArgs e)
			{
				if (false == PrintCache.IsFontDataChange(e.ChangeInfo))
					return;

				if ( e.ChangeInfo.PropId is GanttViewPropertyIds )
				{
				}
				else if ( e.ChangeInfo.PropId is UltraPrintDocumentPropertyIds )
				{
					UltraPrintDocumentPropertyIds prop = (UltraPrintDocumentPropertyIds)e.ChangeInfo.PropId;

					switch( prop )
					{
						case (UltraPrintDocumentPropertyIds.PageBodyAppearance):
						case (UltraPrintDocumentPropertyIds.FooterAppearance):
						case (UltraPrintDocumentPropertyIds.HeaderAppearance):
							this.DirtyBaseFont();
							break;
					}
				}
			} 
			#endregion // OnPrintDocumentChanged

			#region IsFontDataChange

			/// <summary>
			/// A change counts as font data when its ID is a font property or an appearance's
			/// FontData or AppearanceData. For a change raised by an appearance, the nested trigger
			/// is examined recursively instead.
			/// </summary>
			private static bool IsFontDataChange(PropChangeInfo propChangeInfo)
			{
				if ( null == propChangeInfo )
					return false;

				if ( propChangeInfo.PropId is FontDataPropIds )
					return true;

				if ( propChangeInfo.Source is AppearanceBase && null != propChangeInfo.Trigger )
					return PrintCache.IsFontDataChange(propChangeInfo.Trigger);

				if ( !( propChangeInfo.PropId is AppearancePropIds ))
					return false;

				AppearancePropIds appearanceProp = (AppearancePropIds)propChangeInfo.PropId;

				if ( appearanceProp == AppearancePropIds.FontData || appearanceProp == AppearancePropIds.AppearanceData )
					return true;

				return false;
			} 
			#endregion // IsFontDataChange

			#region DirtyBaseFont

			private void DirtyBaseFont()
			{
				this.isBaseFontDirty = true;
			}
			#endregion // DirtyBaseFont
			#endregion // Private Methods

			#region OnDispose
			/// <summary>
			/// Unsubscribes before disposing so no late property change reaches a disposed cache.
			/// The Gantt view is disposed before the print control that contains it.
			/// </summary>
			protected override void OnDispose()
			{
				if (this.printDocument != null)
					this.printDocument.PropertyChanged -= new PropertyChangedEventHandler(this.OnPrintDocumentChanged);

				if (this.ganttView != null)
				{
					this.ganttView.Dispose();
					this.ganttView = null;
				}

				if (this.printControl != null)
				{
					this.printControl.Dispose();
					this.printControl = null;
				}

				if (this.measurementGraphics != null)
				{
					this.measurementGraphics.Dispose();
					this.measurementGraphics = null;
				}

				this.DisposeFont(ref this.baseFont);
			} 
			#endregion // OnDispose
		}

		#endregion // PrintCache Class
	}
}
