using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinGanttView.Internal;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win;
using Infragistics.Win.UIActionNotification;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.Internal;
using Infragistics.Win.UltraWinGanttView.Dialogs;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinGanttView
{
	internal class GanttViewScrollManager : TimelineScrollManagerBase
	{
		private UltraGanttView control;		


		ScrollBarInfo vScrollBar;

		bool vScrollDirty = true;

		int largestValidVerticalScrollPos = -1;

		private bool isInVerifyFirstRow;

		bool vScrollEnabled = true;

		List<int> rowHeights;

		
		internal GanttViewScrollManager(UltraGanttView control)
			: base(control)
		{
			this.control = control;

			
			// The timeline starts scrolled to today.
			this.SynchronizeHScroll(DateTime.Today, true, false);

		}
	
		internal override void  RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason reason, UIAction uiAction)
		{
			VisibleDateTimeRangeChangedEventArgs e = 
				new VisibleDateTimeRangeChangedEventArgs(
				control.TimelineSettings.VisibleDateTimeRange,
				reason,
				uiAction);

			this.control.EventManager.FireEvent(GanttViewEventIds.TimelineVisibleDateTimeRangeChanged, e);
		}


		/// <summary>
		/// Releases the resources used by the scroll manager.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if (this.vScrollBar != null)
			{
				this.vScrollBar.ValueChanged -= new EventHandler(vScrollBar_ValueChanged);
				this.vScrollBar = null;
			}
		}


		internal override ScrollBarInfo GetScrollBarInfo(Orientation orientation)
		{
			if (orientation == Orientation.Vertical)
				return this.VScrollBar;

			return base.GetScrollBarInfo(orientation);
		}

		/// <summary>
		/// Gets a value indicating whether the vertical scroll bar is enabled.
		/// </summary>
		public bool VScrollEnabled
		{
			get
			{
				this.VerifyVerticalMetrics();
				return this.vScrollEnabled;
			}
		}

		internal ScrollBarInfo VScrollBar
		{
			get
			{
				if (this.vScrollBar == null)
				{
					this.vScrollBar = new ScrollBarInfo(control,
						   Orientation.Vertical,
							control.Appearances);

					vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged);
					vScrollBar.ScrollBarLook = control.CalendarLook.ScrollBarLook;

					this.VerifyVerticalMetrics();
				}

				return this.vScrollBar;
			}
		}

		void vScrollBar_ValueChanged(object sender, EventArgs e)
		{
			ScrollBarInfo si = sender as ScrollBarInfo;
			TaskManager tm = control.TaskManager;
			int vScrollValue = this.vScrollBar.Value;
			List<Task> visibleTasks = tm.VisibleTasks;
			// The scroll value is an index into the visible tasks, not a pixel offset. A value
			// outside the list leaves the grid where it is.
			Task task = vScrollValue >= 0 && vScrollValue < visibleTasks.Count 
				? visibleTasks[vScrollValue]
				: null; // end of list
			if (task != null)
			{
				tm.OnVerticalScroll(si, task.RowNumber - 1);
			}
		}

		

		/// <summary>
		/// Mark the vertical metrics as needing to be re-calculated.
		/// </summary>
		public override void DirtyVerticalMetrics()
		{
			this.vScrollDirty = true;	
		}

		internal override void VerifyVerticalMetrics()
		{
			if (!this.vScrollDirty)
				return;
			
			try
			{
				GanttViewGrid grid = this.control != null ? this.control.Grid : null;
				if (grid != null)
				{
					UltraGridLayout displayLayout = grid.DisplayLayout;
					UltraGridOverride ov = displayLayout.Override;
					UltraGridBand band = displayLayout.Bands[0];
					int fontHeight = grid.Font.Height;
					// The minimum row height is raised to at least the grid font's height before
					// any heights are measured.
					ov.MinRowHeight = Math.Max(band.GetMinRowHeight(), fontHeight);
				}
				int containerHeight = this.control.Metrics.TaskAreaHeight;

				int max;
				int largeChange;

				this.CalcVerticalScrollMetrics(
					containerHeight,
					out max, out largeChange, ref this.largestValidVerticalScrollPos, ref this.rowHeights, ref this.vScrollEnabled);

				ScrollBarInfo vsi = this.VScrollBar;
				vsi.Minimum = 0;
				vsi.Maximum = max;
				vsi.SmallChange = 1;
				vsi.LargeChange = largeChange;

				// The grid's first row is resynchronized after the range changes. Only then is the
				// current value clamped to the new limit.
				grid.VerifyFirstRow();

				this.VerifyVerticalScrollPos();
			}
			finally
			{
				// The dirty flag is cleared in finally, so a throw during calculation does not
				// make every later access retry.
				this.vScrollDirty = false;
			}
		}

		private void VerifyVerticalScrollPos()
		{
			// A limit of -1, set while printing, skips clamping so that exact positions are kept.
			if (this.largestValidVerticalScrollPos >= 0)
			{
				ScrollBarInfo vsi = this.VScrollBar;
				vsi.Value = Math.Min(vsi.Value, this.largestValidVerticalScrollPos);
			}
		}

		/// <summary>
		/// Builds a per-task list of row heights for the task area and works out the scroll range.
		/// If the grid has fewer rows than there are visible tasks, if there are no tasks, or if a
		/// task maps past the grid rows, scrolling is disabled and every output stays 0.
		/// </summary>
		private void CalcVerticalScrollMetrics(int containerHeight, out int max, out int largeChange, ref int largestValidVerticalScrollPos, ref List<int> rowHeights, ref bool enable)
		{
			TaskManager tm = control.TaskManager;
			GanttViewGrid grid = this.control.Grid;
			UltraGridLayout layout = grid.DisplayLayout;
			RowsCollection rows = grid.Rows;
			List<Task> visibleTasks = tm.VisibleTasks;
			UltraGridBand band;
			bool singleLineBand;
			max = largeChange = largestValidVerticalScrollPos = 0;
			enable = true;

			if (rows.Count < visibleTasks.Count)
			{
				enable = false;
				return;
			}

			int numTasks = visibleTasks.Count;

			if (numTasks == 0)
			{
				enable = false;
				return;
			}

			// build a cumulative array of rows heights
			if (rowHeights == null)
				rowHeights = new List<int>(numTasks - 1);
			else
				rowHeights.Clear();

			int totalRowHeight = 0;

			for (int i = 0; i < numTasks; i++)
			{
				Task task = visibleTasks[i];
				// RowNumber is 1-based, while grid row indexes are 0-based.
				int rowIndex = task.RowNumber - 1;

				if (rowIndex >= rows.Count)
				{
					enable = false;
					return;
				}

				band = layout.Bands[0];

				singleLineBand = true;

				// Whether the band holds a multiline column is the same for every task, yet it is
				// recomputed per task. A single multiline column makes the whole band count as
				// multiline for the height calculation.
				foreach (UltraGridColumn column in band.Columns)
				{
					if (column.CellMultiLine == DefaultableBoolean.True)
					{
						singleLineBand = false;
						break;
					}
				}
				int height = this.control.Metrics.GetRowHeight(layout,
					rows[rowIndex],
					task, singleLineBand);

				rowHeights.Add(height);
				totalRowHeight += height;
			}



			// The bar is enabled only when the rows are taller than the task area. When everything
			// fits, top position 0 is the only valid one.
			enable = totalRowHeight > containerHeight;

			if (!enable)
			{
				largestValidVerticalScrollPos = 0;
				return;
			}

			largestValidVerticalScrollPos = rowHeights.Count - 1;

			int currTotalRowHeight = 0;
			// Walks upward from the last task, summing heights until the next row would overflow
			// the container. The row below that one is the highest top row that still fills the
			// area. Example: heights 20,20,20,20 in a 50 px area gives a sum of 40 after tasks 3
			// and 2; task 1 would make 60, so the limit is 2.
			for (int i = rowHeights.Count - 1; i >= 0; i--)
			{
				int rowHeight = rowHeights[i];
				if (currTotalRowHeight + rowHeight > containerHeight)
				{
					largestValidVerticalScrollPos = Math.Min(i + 1, rowHeights.Count - 1);
					break;
				}

				// accumulate height
				currTotalRowHeight += rowHeight;
			}
			max = numTasks - 1;
			// For example, with 10 tasks and a limit of 4, max is 9 and largeChange is 9 - 3 = 6.
			largeChange = max - (largestValidVerticalScrollPos > 0 ? largestValidVerticalScrollPos - 1 : 0);

			// When printing, we are going to ignore the scroll position altogether.
			//
			if (this.control.PrintDocument != null)
				largestValidVerticalScrollPos = -1;
		}

		internal int GetScrollPos(
			Task task, 
			bool firstRow)
		{
			bool isFullyVisible = false;
			return this.GetScrollPos(task, firstRow, out isFullyVisible);
		}

		internal int GetScrollPos(
			Task task, 
			bool firstRow,
			out bool isFullyVisible)
		{
			isFullyVisible = false;

			Project project = this.control.Project;

			// bad task - not part of the project
			if (task.Project != project)
				return -1;

			int currScrollPos = this.VScrollBar.Value;

			// if the vert scroll bar is not enabled
			// then we are showing all the contents
			if (!this.VScrollEnabled)
			{
				isFullyVisible = true;
				return currScrollPos;
			}

			TaskManager tm = this.control.TaskManager;
			List<Task> visibleTasks = tm.VisibleTasks;

			int taskPos = visibleTasks.IndexOf(task);

			// hm... it is not a visible task
			if (taskPos < 0)
				return -1;

			// if the task is already at the top scroll pos, we are done
			if (taskPos == currScrollPos)
			{
				isFullyVisible = true;
				return taskPos;
			}

			// if the task is before the top area
			if (taskPos < currScrollPos || firstRow)
				return Math.Min(this.largestValidVerticalScrollPos, taskPos);


			// otherwise the task is beyond the current scroll area so try to ensure the 
			// entire task is visible
			int containerHeight = this.control.Metrics.TaskAreaHeight;

			// Finds the last row fully visible from the current top. A row that ends exactly at
			// the container's bottom edge still counts as visible.
			int lastVisibleTaskPos = this.rowHeights.Count - 1;
			int currHeight = 0;
			for (int i = currScrollPos, count = this.rowHeights.Count; i < count; i++)
			{
				int rowHeight = this.rowHeights[i];
				int testHeight = currHeight + rowHeight;
				if (testHeight >= containerHeight)
				{
					// when we've reached the height of the container then 
					// use this row's index as the top of the task area
					if (testHeight == containerHeight)
						lastVisibleTaskPos = i;
					else
						// otherwise use the previous row
						lastVisibleTaskPos = i - 1;

					break;
				}

				currHeight = currHeight + rowHeight;
			}

			// if we would be able to see the task in that range
			// then don't change the scroll pos
			if (taskPos >= currScrollPos &&
				taskPos <= lastVisibleTaskPos)
			{
				isFullyVisible = true;
				return currScrollPos;
			}

			// otherwise try to position the task as the top row			
			currHeight = 0;
			int newTopTaskPos = this.largestValidVerticalScrollPos;
			// Walks upward from the task to find the highest top row that keeps the task fully on
			// screen at the bottom. If all rows above it fit, the start value, the largest valid
			// position, is kept.
			for (int i = taskPos; i >= 0; i--)
			{
				int rowHeight = this.rowHeights[i];
				int testHeight = currHeight + rowHeight;

				// if the rows exceed the available height then
				// make this the top row
				if (testHeight >= containerHeight)
				{
					// if the testheight is exactly equal then
					// the first row we were able to fit is the 
					// specified one
					if (testHeight == containerHeight)
						newTopTaskPos = i;
					else
						// otherwise we couldn't fit the current one
						newTopTaskPos = i + 1;

					break;
				}

				currHeight = testHeight;
			}
		
			// Only the final Min against MaximumDragValue takes effect; the Max result is
			// overwritten.
			int normValue = newTopTaskPos;
			normValue = Math.Max(newTopTaskPos, 0);
			normValue = Math.Min(newTopTaskPos, this.VScrollBar.MaximumDragValue);
			return normValue;
		}

		internal override void OnTimelineAreaResize()
		{
			base.OnTimelineAreaResize();
		}

		internal override void ProcessOnMouseWheel(MouseEventArgs e)
		{
			HandledMouseEventArgs hme = e as HandledMouseEventArgs;

			if (null != hme && hme.Handled)
				return;

			// since we don't know the reason we'll have to look it up.
			// use the value defined on the platform
			int wheelDelta = SystemInformation.MouseWheelScrollDelta;
			// A reported delta of 0 would cause a divide by zero. Example: a delta of 240, a unit
			// of 120 and 3 lines per notch gives a factor of 6.
			wheelDelta = Math.Max(wheelDelta, 1);
			int wheelScrollFactor = Math.Abs(e.Delta) / wheelDelta * SystemInformation.MouseWheelScrollLines;

			// get the appropriate direction
			int changeDirection = e.Delta >= 0 ? 1 : -1;

			Orientation orientation = Orientation.Vertical;

			// access the vertical scrollbar so that it is created if necessary
			//
			this.VScrollBar.ToString();

			bool hasHScroll = this.control.Metrics.HasHorizontalScrollBar;

			// check to see if we have a horz scroll bar to update
			if ( hasHScroll )
			{
				UIElement elem = this.control.UIElement.ElementFromPoint(e.Location);
				TimelineAreaUIElement tae = (elem != null ? elem.GetAncestor(typeof(TimelineAreaUIElement)) : null) as TimelineAreaUIElement;
				ScrollBarUIElement tsbe = tae != null ? tae.GetDescendant(typeof(ScrollBarUIElement)) as ScrollBarUIElement : null;
				ColumnHeaderAreaUIElement cae = tsbe == null && elem != null  ? elem.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement: null;
				// The wheel scrolls horizontally only over the timeline's horizontal scroll bar or
				// over the column header area; everywhere else it scrolls vertically.
				if (tsbe != null && tsbe.Orientation == Orientation.Horizontal && tsbe.Rect.Contains(e.Location) || cae != null)
				{
					this.HScrollBarInfo.ToString();
					orientation = Orientation.Horizontal;
				}
			}

			// if the vscroll bar is not displayed, then alway
			// use the hscrollbar if it is displayed
			if (!this.vScrollEnabled)
			{
				this.HScrollBarInfo.ToString();
				orientation = Orientation.Horizontal;
			}

			ScrollEventType ev;

			if ( this.vScrollEnabled || hasHScroll )
			{
				// determine what the direction should be
				if (changeDirection < 0)
					ev = ScrollEventType.SmallIncrement;
				else
					ev = ScrollEventType.SmallDecrement;

				// notify the scroller to perform the handling
				this.Scroll(orientation, ev, UIAction.OnMouseWheel, wheelScrollFactor);
			}
		}

		public List<int> RowHeights
		{
			get 
			{
				this.VerifyVerticalMetrics();
				return this.rowHeights; 
			}
		}

		public bool VerifyFirstRow(UltraGridRow firstRow)
		{
			// Changing the first row (e.g. due to a scroll) calls this method, which adjusts
			// the scroll bar, which scrolls and changes the first row again. This flag
			// prevents that from looping forever.
			if (this.isInVerifyFirstRow)
				return false;
			try
			{
				this.isInVerifyFirstRow = true;

				TaskProxy taskProxy = firstRow != null ? firstRow.ListObject as TaskProxy : null;
				Task task = taskProxy != null ? taskProxy.Task : null;

				// no task, no first row
				if (task == null)
					return false;

				TaskManager tm = this.control.TaskManager;
				List<Task> visibleTasks = tm.VisibleTasks;

				// no tasks... no rows?
				int taskIndex = visibleTasks.IndexOf(task);
				if (taskIndex < 0)
					return false;

				// nativ implementation of the calendar maps the CaptionLines to the RowSizing of the scrollbar
				// which prevents us from getting to the very last row. since we're controlling the 
				// metrics here we're going to just use the minumum max we got when we calculated the 
				// scroll metrics (which doesn't exist as a property anywhere)

				ScrollBarInfo sbi = this.VScrollBar;
				int rangeMaximum = sbi.MaximumDragValue;

				// When printing, we need to scroll to exact positions rather than fake scroll
				// positions that need to be verified and corrected.
				// 
				if (null == this.control.PrintDocument)
					sbi.Value = taskIndex <= rangeMaximum ? taskIndex : rangeMaximum;
				else
					sbi.Value = taskIndex;
				
				this.VerifyVerticalScrollPos();
				this.DirtyView();

				return true;
			}
			finally
			{
				this.isInVerifyFirstRow = false;
			}
		}
	}
}
