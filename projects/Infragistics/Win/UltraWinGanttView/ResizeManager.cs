/*
 * Splits the control's width among the grid pane, the splitter, the chart pane and the vertical
 * scrollbar, keeping the current split in a ResizeInfo. The constructor computes the first split
 * from the control's grid area width or a grid-to-total ratio, then subscribes to the control's
 * Resize event, which recomputes the widths according to HorizontalResizeMode. Splitter drags
 * arrive through ProcessSplitterResize in Beginning, Moving and Ending phases. Only Ending changes
 * the widths and the ratio, while Beginning can snapshot the widths so that
 * TerminateSplitterResize can restore them on cancel. Dispose removes the Resize subscription.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGanttView.UIElements;
using UIAction = Infragistics.Win.UIActionNotification.UIAction;

namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Manages the horizontal resizing of the grid, chart and splitter.
    /// </summary>
    internal class ResizeManager
    {
		/// <summary>
		/// Snapshot of the four horizontal widths; TotalWidth is their sum and is compared with the
		/// control width in the AnchorChart mode.
		/// </summary>
		internal struct ResizeInfo
		{
			public int GridAreaWidth;
			public int ChartAreaWidth;
			public int SplitterWidth;
			public int ScrollBarWidth;

			internal ResizeInfo( int gridAreaWidth, int chartAreaWidth, int splitterWidth, int scrollBarWidth )
			{
				GridAreaWidth	 = gridAreaWidth;
				ChartAreaWidth	 = chartAreaWidth;
				SplitterWidth	 = splitterWidth;
				ScrollBarWidth	 = scrollBarWidth;
			}

			public int TotalWidth
			{
				get { return this.GridAreaWidth + this.ChartAreaWidth + this.SplitterWidth + this.ScrollBarWidth; }
			}
		}

		private UltraGanttView		control;
		private ResizeInfo			currentSizeInfo;
		/// <summary>
		/// Set only in the Beginning phase when an action is notified and not canceled; cleared
		/// when the drag ends or is terminated.
		/// </summary>
		private ResizeInfo?			beforeDragSizeInfo;		// resize information before starting to drag the splitter
		/// <summary>
		/// Share of the space left after the splitter and scrollbar that goes to the grid. It stays
		/// 0.5 until a splitter drag ends, and is used by the first split and by the Proportional
		/// resize mode.
		/// </summary>
		private float				gridWidthRatio			= 0.5F;

		internal ResizeManager( UltraGanttView control )
        {
			// cache the control
			//
            this.control	= control;
			// Initialize reads control.Metrics, so the control's metrics must exist before this
			// manager is created; the widths are computed before the Resize handler is attached.
			this.Initialize();
            
			// hook into the control's size changed event
			//
			this.control.Resize += new EventHandler( control_Resize );
        }

		private void Initialize()
		{
            GanttViewMetrics metrics	  = this.control.Metrics;
            int              controlWidth = metrics.GetControlSize(false).Width;
			currentSizeInfo = CalculateInitialWidths( controlWidth, this.SplitterWidth, this.ScrollBarWidth,
				this.control.GridAreaWidthResolved, this.MinimumPaneWidth, this.gridWidthRatio );
		}

		/// <summary>
		/// Example: a 1000 wide control with splitter 5, scrollbar 17, no explicit grid width,
		/// minimum 50 and ratio 0.5 leaves 978, split 489 and 489. Each pane is clamped with Min
		/// and then Max, so the minimum wins when space is short.
		/// </summary>
		private static ResizeInfo CalculateInitialWidths( int controlWidth, int splitterWidth,
			int scrollBarWidth, int gridWidthActual, int minPaneWidth, float gridWidthRatio )
		{
			int padding = splitterWidth + scrollBarWidth;
			int totalWidth = controlWidth - padding;

			int gridAreaWidth = gridWidthActual > 0
				? gridWidthActual
				: (int)( totalWidth * gridWidthRatio );
            
            gridAreaWidth = Math.Min(gridAreaWidth, (totalWidth - minPaneWidth));
			gridAreaWidth = Math.Max(gridAreaWidth, minPaneWidth);

			int chartAreaWidth = totalWidth - gridAreaWidth;
            
            chartAreaWidth = Math.Min(chartAreaWidth, (totalWidth - minPaneWidth));
			chartAreaWidth = Math.Max(chartAreaWidth, minPaneWidth);

			//pull the scrollbar and splitter into the equation before setting the chart area width
			int sizeCheck = splitterWidth + scrollBarWidth + gridAreaWidth + chartAreaWidth;
			// When clamping broke the sum, the chart absorbs the difference. For a 100 wide
			// control with minimum 50, both panes clamp to 50 and the sum is 122, so the chart
			// becomes 100 - 72 = 28, below the minimum.
			if ( sizeCheck != controlWidth )
			    chartAreaWidth = controlWidth - ( gridAreaWidth + splitterWidth + scrollBarWidth );

			return new ResizeInfo( gridAreaWidth, chartAreaWidth, splitterWidth, scrollBarWidth );
		}		// CalculateInitialWidths
        
		#region Dispose
		/// <summary>
		/// Frees any resources owned by this instance.
		/// </summary>
        public void Dispose()
        {
			// Removing a new delegate works because delegates compare equal by target and method.
			this.control.Resize -= new EventHandler( control_Resize );
        }
		#endregion // Dispose

		#region control_Resize
		private void control_Resize( object sender, EventArgs e )
		{
			this.ResizeHelper();
		}

		/// <summary>
		/// Recomputes the split for the current control width and stores it, without pushing the
		/// grid width back to the control and without raising notifications.
		/// </summary>
		internal void ResizeHelper()
		{
			int gridAreaWidth = 0;
			GanttViewHorizontalResizeMode resizeMode = this.control.HorizontalResizeMode;
			GanttViewMetrics metrics = this.control.Metrics;
			// A resolved grid width of zero means none was set explicitly, and the previous grid
			// width is kept.
			gridAreaWidth = this.control.GridAreaWidthResolved;
			int controlWidth	 = metrics.GetControlSize( false ).Width;
			int scrollBarWidth	 = this.ScrollBarWidth;
			int splitterWidth	 = this.SplitterWidth;
			int totalWidth       = controlWidth - ( scrollBarWidth + splitterWidth );
			int minPaneWidth     = this.MinimumPaneWidth;

			bool usedPrevWidth = false;

			if ( gridAreaWidth == 0 )
			{
				// If we haven't explicitly set the GridAreaWidth, we want to keep the GridAreaWidth the same, even if
				// we need to adjust how we assign the delta in width to the splitter size or the widths themselves.
				gridAreaWidth = this.currentSizeInfo.GridAreaWidth;
				usedPrevWidth = true; // so we'll keep the grid width and adjust the chart width
			}

			// AnchorGrid uses this split as it is: the grid keeps its width and the chart takes
			// the remainder, which is not clamped to the minimum pane width.
			int chartAreaWidth = totalWidth - gridAreaWidth;

			switch ( resizeMode )
			{
				case GanttViewHorizontalResizeMode.AnchorChart:
				{
					// anchor the chart on the right side of the grid
					int adjustWidthOffset = controlWidth - currentSizeInfo.TotalWidth;		// pick up the grid width or chart width deltas in the total width
					// Example: with a previous total of 1000 and a control now 1100 wide, the grid
					// grows by 100 and the chart keeps its width. The previous total includes the
					// splitter and scrollbar widths stored in currentSizeInfo.
					gridAreaWidth = currentSizeInfo.GridAreaWidth + adjustWidthOffset; 

					chartAreaWidth = currentSizeInfo.ChartAreaWidth;

					break;
				}

				case GanttViewHorizontalResizeMode.Proportional:
				{
					// The ratio is used only when the control has an explicit grid width;
					// otherwise the previous grid width is only clamped, and the chart takes the
					// whole change.
					gridAreaWidth = usedPrevWidth
						? gridAreaWidth // we're using the width from the prev size, since we don't have a grid area width
						: (int)( totalWidth * this.gridWidthRatio ); // calc the grid area width from the ratio

					gridAreaWidth = Math.Min( totalWidth - minPaneWidth, gridAreaWidth );
					gridAreaWidth = Math.Max( gridAreaWidth, minPaneWidth );

					chartAreaWidth = totalWidth - gridAreaWidth;

					break;
				}

				case GanttViewHorizontalResizeMode.AnchorGrid:
				{
					// anchor the gridarea - keep it at the width that it has.
					// if the control is expanded or contracted then the chart (or both widths if they are fixed) is adjusted.
					// this is the default case
					break;
				}
			}

			// applyToControl is false, so only the cached widths change and the control's own grid
			// width is left as it was.
			SetWidths( gridAreaWidth, chartAreaWidth, false, false );
		}
		#endregion // control_Resize

		#region ProcessSplitterResize

		/// <summary>
		/// Handles one phase of a splitter drag and returns false when the drag is canceled or the
		/// control is too narrow. Events fire only when uiAction is not None; notify separately
		/// controls the GridAreaWidth and ChartAreaWidth property change notifications at Ending.
		/// </summary>
		public bool ProcessSplitterResize( int delta, GanttViewSplitterDragPhase phase, UIAction uiAction, bool notify )
		{
			bool notifyAction = UIAction.None != uiAction;

			VerticalSplitterDraggingEventArgs draggingArgs = null;
			VerticalSplitterDraggedEventArgs draggedArgs = null;
            
            GanttViewMetrics metrics;

			switch ( phase )
			{
				case GanttViewSplitterDragPhase.Beginning:
				{
					// Without a notified action no snapshot is taken, so a later cancel has
					// nothing to restore.
					this.beforeDragSizeInfo = null;

					if ( notifyAction )
					{
						draggingArgs = new VerticalSplitterDraggingEventArgs( delta, phase, uiAction );
						this.control.EventManager.FireEvent( GanttViewEventIds.VerticalSplitterDragging, draggingArgs );

						if ( draggingArgs.Cancel )
							return false;

						this.beforeDragSizeInfo = currentSizeInfo;
					}

					break;
				}
				case GanttViewSplitterDragPhase.Moving:
				{
					// Moving only lets listeners cancel; the widths are untouched until Ending,
					// where delta is applied to the widths current at that time.
					if ( notifyAction )
					{
						draggingArgs = new VerticalSplitterDraggingEventArgs( delta, phase, uiAction );
						this.control.EventManager.FireEvent( GanttViewEventIds.VerticalSplitterDragging, draggingArgs );

						if ( draggingArgs.Cancel )
						{
							this.TerminateSplitterResize( true );
							return false;
						}
					}

					break;
				}
				case GanttViewSplitterDragPhase.Ending:
				{
					if ( notifyAction )
					{
						draggingArgs = new VerticalSplitterDraggingEventArgs( delta, phase, uiAction );
						this.control.EventManager.FireEvent( GanttViewEventIds.VerticalSplitterDragging, draggingArgs );

						if ( draggingArgs.Cancel )
						{
							this.TerminateSplitterResize( true );
							return false;
						}
					}

					metrics = this.control.Metrics;
					int controlWidth = metrics.GetControlSize( false ).Width;

					int minPaneWidth	 = this.MinimumPaneWidth;
					int splitterWidth	 = currentSizeInfo.SplitterWidth;
					int scrollBarWidth	 = currentSizeInfo.ScrollBarWidth;
					int gridAreaWidth	 = currentSizeInfo.GridAreaWidth;
					int chartAreaWidth	 = currentSizeInfo.ChartAreaWidth;

					// Too narrow for both minimum panes plus the splitter and scrollbar, so the
					// drag is dropped and the widths and the snapshot stay unchanged.
					if ( controlWidth < ( splitterWidth + scrollBarWidth + minPaneWidth *2 ) )
						return false;

					int totalWidth = gridAreaWidth + chartAreaWidth;

					// Example: grid 489, chart 489, delta +100 and minimum 50 give a total of 978
					// and a new grid of 589, inside 50 to 928; the chart becomes 389.
					int newGridWidth = System.Math.Max( gridAreaWidth + delta, minPaneWidth );
					newGridWidth = Math.Min( newGridWidth, totalWidth - minPaneWidth );

					int totalWidthForRatio = controlWidth - ( splitterWidth + scrollBarWidth );

					// The ratio uses the space after the splitter and scrollbar, the same base as
					// the Proportional mode; for a 1000 wide control that is 589 / 978, about
					// 0.60.
					this.gridWidthRatio = (float)newGridWidth / totalWidthForRatio;
					int newChartWidth = totalWidth - newGridWidth;
					newChartWidth = System.Math.Max( newChartWidth, minPaneWidth );
					newChartWidth = System.Math.Min( newChartWidth, totalWidth - ( minPaneWidth ) );

					// This overload also pushes the grid width to the control, without a
					// notification; the scroll manager and UI elements are refreshed afterwards.
					this.SetWidths( newGridWidth, newChartWidth, false );
					this.control.ScrollManager.OnTimelineAreaResize();					
					this.control.UIElement.DirtyChildElements( true );

					if ( notify )
					{
						control.InternalNotifyPropChange( GanttViewPropertyIds.GridAreaWidth );
						control.InternalNotifyPropChange( GanttViewPropertyIds.ChartAreaWidth );
					}

					if ( notifyAction )
					{
						// Dragged fires after the new widths are applied and before the snapshot
						// is cleared.
						draggedArgs = new VerticalSplitterDraggedEventArgs(
							currentSizeInfo.GridAreaWidth, currentSizeInfo.ChartAreaWidth, uiAction );

						this.control.EventManager.FireEvent( GanttViewEventIds.VerticalSplitterDragged, draggedArgs );
					}

					this.beforeDragSizeInfo = null;
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// On cancel, the pre-drag widths are restored into currentSizeInfo if a snapshot exists.
		/// In every case the snapshot is cleared, mouse capture is released and the child elements
		/// are dirtied.
		/// </summary>
		public void TerminateSplitterResize( bool canceled )
		{
			if ( canceled && this.beforeDragSizeInfo != null )
			{
				// Restore the widths.
				this.currentSizeInfo = (ResizeInfo)(this.beforeDragSizeInfo);
			}

			this.beforeDragSizeInfo = null;

			UltraGanttViewUIElement mainEle = this.control.UIElement;
			mainEle.TerminateCapture();
			mainEle.DirtyChildElements( true );
		}
		#endregion // ProcessSplitterResize
        
		#region SetWidths
		private void SetWidths( int gridWidth, int chartWidth, bool notify )
		{
			SetWidths( gridWidth, chartWidth, notify, true );
		}

		/// <summary>
		/// Updates only the grid and chart entries; the splitter and scrollbar widths in
		/// currentSizeInfo keep the values set by Initialize or by a restored snapshot.
		/// </summary>
		internal void SetWidths( int gridWidth, int chartWidth, bool notify, bool applyToControl )
		{
			currentSizeInfo.GridAreaWidth = gridWidth;
			if ( applyToControl )
				this.control.SetGridAreaWidth( gridWidth, notify );

			currentSizeInfo.ChartAreaWidth = chartWidth;
		}
		#endregion // SetWidths

        #region MinimumPaneWidth
        public int MinimumPaneWidth
        {
            get
            {        
				// return the control's VerticalSplitterMinimumResizeWidthResolved
				//
				return this.control.VerticalSplitterMinimumResizeWidthResolved;
            }
        }
		#endregion // MinimumPaneWidth

		#region SplitterWidth
		public int SplitterWidth
		{
			get
			{
				// return the control's VerticalSplitterWidthResolved
				//
				return this.control.VerticalSplitterWidthResolved;
			}
		}
		#endregion // SplitterWidth

		#region ScrollBarWidth
        /// <summary>
        /// Zero while printing or when there is no vertical scrollbar, as resolved by the metrics.
        /// </summary>
        public int ScrollBarWidth
        {
            get
            {
                return this.control.Metrics.VerticalScrollBarWidth;
            }
        }
        #endregion // ScrollBarWidth
        
		#region GridAreaWidth
		/// <summary>
		/// Cached width, which can differ from the control's GridAreaWidthResolved after
		/// ResizeHelper stored a width without applying it.
		/// </summary>
		public int GridAreaWidth
        {
            get
            {
                return currentSizeInfo.GridAreaWidth;
            }
        }
		#endregion // GridAreaWidth

		#region ChartAreaWidth
		public int ChartAreaWidth
        {
            get
            {
                return currentSizeInfo.ChartAreaWidth;
            }
        }
		#endregion // ChartAreaWidth
    }
}
