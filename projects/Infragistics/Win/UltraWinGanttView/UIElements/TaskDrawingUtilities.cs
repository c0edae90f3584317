/*
 * Computes the geometry of task bars in a timeline: center points, outline paths for indicator
 * shapes, border strokes, and the pixel rectangle of a whole bar. GetTaskElementRect is the main
 * path. It places a bar horizontally from the task's start and end relative to the visible date
 * range. It finds column positioning helpers through ActivityPositioningCalculator.GetHelpers and
 * trims them with GetTaskPositionRects, then sets height and width from the resolved task
 * settings. GetPath builds indicator outlines that DrawBorders can stroke; no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	internal static class TaskDrawingUtilities
	{
		#region Methods public

		#region GetDeadCenter

		/// <summary>
		/// Integer division rounds each half-size down, so a 9x9 rect at (10,20) has its center at
		/// (14,24).
		/// </summary>
		public static Point GetDeadCenter(Rectangle rect)
		{
			Point ptCenter = rect.Location;
			ptCenter.Offset(rect.Width / 2, rect.Height / 2);

			return ptCenter;
		}

		#endregion GetDeadCenter

		#region GetPath

		/// <summary>
		/// Returns null for any element other than the four handled cases, so callers must check
		/// it; the returned GraphicsPath is disposable and belongs to the caller.
		/// </summary>
		public static GraphicsPath GetPath(Rectangle rect, TaskElement element, bool borders)
		{
			GraphicsPath path = null;

			Point ptCenter = GetDeadCenter(rect);

			switch (element)
			{
				case TaskElement.StartIndicator:
				case TaskElement.EndIndicator:
					path = new GraphicsPath();
					// With borders, the right and bottom edges move in by one pixel so a one-pixel
					// pen stroke ends inside the rect.
					int deadSize = borders ? 1 : 0;

					// Traces a five-sided shape: up the left side to the top, across the top, down
					// the right side to mid-height, then to the bottom center and back to
					// mid-left, forming a downward point.
					path.AddLine(rect.X, ptCenter.Y, rect.X, rect.Y);
					path.AddLine(rect.X, rect.Y, rect.Right - deadSize, rect.Y);
					path.AddLine(rect.Right - deadSize, rect.Y, rect.Right - deadSize, ptCenter.Y);
					path.AddLine(rect.Right - deadSize, ptCenter.Y, ptCenter.X, rect.Bottom - deadSize);
					path.AddLine(ptCenter.X, rect.Bottom - deadSize, rect.X, ptCenter.Y);
					break;

				case TaskElement.MilestoneIndicator:
					path = new GraphicsPath();
					deadSize = borders ? 1 : 0;

					// A diamond whose top vertex sits one pixel above rect.Y.
					path.AddLine(rect.X, ptCenter.Y, ptCenter.X, rect.Y - 1);
					path.AddLine(ptCenter.X, rect.Y - 1, rect.Right - deadSize, ptCenter.Y);
					path.AddLine(rect.Right - deadSize, ptCenter.Y, ptCenter.X, rect.Bottom - deadSize);
					path.AddLine(ptCenter.X, rect.Bottom - deadSize, rect.X, ptCenter.Y);
					break;

				case TaskElement.DeadlineIndicator:
					path = new GraphicsPath();

					int borderSize = 0;

					// Upper block is the top half of the rect narrowed by 3 pixels per side; a
					// 12x12 rect at the origin gives a 6x6 block at (3,0).
					Rectangle rectTop = rect;
					rectTop.Height = ptCenter.Y - rect.Y;
					rectTop.Inflate(-3, (0));

					path.AddRectangle(rectTop);

					// Lower triangle runs from the center to the right edge, down to the bottom
					// center, then to the left edge at mid-height.
					path.AddLine(ptCenter.X, ptCenter.Y, rect.Right - (borderSize), ptCenter.Y);
					path.AddLine(rect.Right - borderSize, ptCenter.Y, ptCenter.X, rect.Bottom - borderSize);
					path.AddLine(ptCenter.X, rect.Bottom - borderSize, rect.X, ptCenter.Y);
					break;
			}

			return path;
		}

		#endregion GetPath

		#region DrawBorders

		public static void DrawBorders(Graphics gr, GraphicsPath path, Color borderColor, SmoothingMode smoothingMode)
		{
			// Nothing is drawn for a null graphics or path, or for an empty or fully transparent
			// color.
			if (gr != null && path != null && !borderColor.IsEmpty && borderColor.A > 0)
			{
				using (Pen borderPen = new Pen(borderColor))
				{
					// The caller's smoothing mode is restored in the finally block even if
					// DrawPath throws.
					SmoothingMode smoothingModeSaved = gr.SmoothingMode;

					try
					{
						gr.SmoothingMode = smoothingMode;
						gr.DrawPath(borderPen, path);
					}
					finally
					{
						gr.SmoothingMode = smoothingModeSaved;
					}
				}
			}
		}

		#endregion DrawBorders

		#region GetTaskElementRect

		public static Rectangle GetTaskElementRect(UltraCalendarInfo calendarInfo,
			TimelineTaskPositioning positioning,
			// take milestone width into account.
			int minWidth,
			bool milestone,
			DateTime taskStart,
			DateTime taskEnd,
			DateTime rangeStart,
			DateTime rangeEnd,
			double pixelsPerMinute,
			int columnWidth,
			List<TimelineScrollManagerBase.ColumnPositioningHelper> positioningHelpers,
			Rectangle rowRect,
			Rectangle containerBounds,
			ResolvedTaskSettings resolvedTaskSettings)
		{
			// If day duration is less than 24 hours the column index cannot
			// be calculated from the time span alone.
			bool daysLessthan24hours = calendarInfo != null && calendarInfo.LogicalDayDuration < 
				UltraCalendarInfo.defaultLogicalDayDuration;
			
			// How many pixels before or after the visible range
			int pixelsBeforeRangeStart = 0;


			DateTime taskStart2Position = taskStart;
			DateTime taskEnd2Position = taskEnd;

			Rectangle rectTask = Rectangle.Empty;
			TimeSpan timeSpan = TimeSpan.Zero;

			// The bar top sits 4 pixels below the row top.
			rectTask.Y = rowRect.Top + 4;
			// A task starting before the range is placed left of the container by minutes times
			// pixelsPerMinute; 60 minutes early at 0.5 gives X = Left - 30.
			if (taskStart2Position < rangeStart)
			{
				timeSpan =
					rangeStart.Subtract(taskStart2Position);
				pixelsBeforeRangeStart = (int)timeSpan.TotalMinutes;

				rectTask.X = containerBounds.Left - (int)(pixelsPerMinute * pixelsBeforeRangeStart);
			}
			else if (taskStart2Position > rangeEnd)
			{
				// A task starting after the range end is offset right of the container by the same
				// formula.
				timeSpan =
					taskStart2Position.Subtract(rangeEnd);
				pixelsBeforeRangeStart = (int)timeSpan.TotalMinutes;

				rectTask.X = containerBounds.Right + (int)(pixelsPerMinute * pixelsBeforeRangeStart);
			}

			TimelineScrollManagerBase.ColumnPositioningHelper helperStart = null;
			TimelineScrollManagerBase.ColumnPositioningHelper helperEnd = null;
			Rectangle rectStart = Rectangle.Empty;
			Rectangle rectEnd = Rectangle.Empty;

			// Column helpers are used only when the start or end falls inside the range; a task
			// with both ends outside keeps the X set above.
			if (taskStart2Position >= rangeStart && taskStart2Position <= rangeEnd ||
				taskEnd2Position >= rangeStart && taskEnd2Position <= rangeEnd)
			{
				int index = 0;

				// we cannot use this method if you have something > logicalday.	
				if (!daysLessthan24hours && taskStart2Position >= rangeStart)
				{
					// Gives GetHelpers a column hint; 300 minutes at 0.5 pixels per minute with
					// 50-pixel columns gives position 150, so index 2. With short logical days the
					// index stays 0.
					timeSpan = taskStart2Position.Subtract(rangeStart);
					// Now see how many this equates to with columns
					int position = (int)(timeSpan.TotalMinutes * pixelsPerMinute);

					index = position / columnWidth - 1;
					index = Math.Max(index, 0);
				}

				bool foundStart = false, foundEnd = false;
				Infragistics.Win.UltraWinSchedule.TimelineView.ActivityPositioningCalculator.GetHelpers(taskStart, taskEnd, index, positioningHelpers,
						out helperStart, out helperEnd, out foundStart, out foundEnd);

				// Helpers that were not actually matched are dropped, so later code uses the
				// off-screen fallback edges.
				if (!foundStart)
					helperStart = null;
				if (!foundEnd)
					helperEnd = null;

				GetTaskPositionRects(containerBounds, columnWidth, milestone, rectTask.Y, rectTask.Height,
					positioning, taskStart2Position, taskEnd2Position, pixelsPerMinute,
					helperStart, helperEnd,
					out rectStart, out rectEnd);

				rectTask.X = rectStart.Left;
				rectTask.Width = rectEnd.Right - rectStart.Left;

				// For a milestone, we want to position it at the beginning of the column, not the end.
				if (milestone && taskStart != taskEnd)
					rectTask.X = helperEnd != null ? rectEnd.Right : containerBounds.Right + columnWidth;
			}

			int barHeight = resolvedTaskSettings.BarHeight;
			Size sizeIndicatorSize = resolvedTaskSettings.IndicatorSize;
			bool startIndicatorVisible = resolvedTaskSettings.StartIndicatorVisible;
			bool endIndicatorVisible = resolvedTaskSettings.EndIndicatorVisible;

			int right = 0;

			// The right edge comes from the end helper less one pixel, or lies left of the
			// container for tasks ending before the range, or one column past the container's
			// right side.
			if (helperEnd != null)
				right = rectEnd.Right - 1;
			else if (taskEnd2Position < rangeStart)
			{
				timeSpan =
					rangeStart.Subtract(taskEnd2Position);
				right = containerBounds.Left - (int)(pixelsPerMinute * timeSpan.TotalMinutes);
			}
			else
			{
				right = containerBounds.Right + columnWidth;
			}

			rectTask.Width = right - rectTask.X;


			// Height is the bar height unless an indicator is visible, in which case the taller of
			// the two is used; a bar of 8 with indicators of 12 gives 12.
			rectTask.Height = !startIndicatorVisible && !endIndicatorVisible
				? barHeight
				: rectTask.Height = Math.Max(barHeight, sizeIndicatorSize.Height);

			// make sure the task has a minimum height so they are still clickable
			rectTask.Height = Math.Max(rectTask.Height, 1);

			// Half an indicator is added on each visible side so the indicators straddle the bar
			// ends; a width of 10 on both sides moves X by -5 and widens the bar by 10.
			int indicatorStartWidth = resolvedTaskSettings.StartIndicatorVisible ? sizeIndicatorSize.Width / 2 : 0;
			int indicatorEndWidth = resolvedTaskSettings.EndIndicatorVisible ? sizeIndicatorSize.Width / 2 : 0;

			// milestones are centered at the point in time specified.
			if (milestone)
			{
				// A milestone becomes exactly one indicator wide, centered on its computed X.
				rectTask.X -= sizeIndicatorSize.Width / 2;
				rectTask.Width = sizeIndicatorSize.Width;
			}
			else
			{
				rectTask.X -= indicatorStartWidth;
				rectTask.Width += indicatorStartWidth + indicatorEndWidth;
			}

			// Now make sure we're at least as wide as we want.
			if (rectTask.Width < minWidth)
				rectTask.Width = minWidth;

			return rectTask;
		} 
		
		#endregion GetTaskElementRect
		
		#endregion Methods public
		
		#region Methods internal

		#region GetTaskPositionRects
		
		/// <summary>
		/// Returns false for BothEdges, which leaves whole-column rects; otherwise trims the edges
		/// to the exact times and returns true.
		/// </summary>
		internal static bool GetTaskPositionRects(
			Rectangle containerBounds,
			int columnWidth,
			bool milestone,
			int rowTop, int rowHeight,
			TimelineTaskPositioning positioning,
			DateTime start,
			DateTime end,
			double pixelsPerMinute,
			TimelineScrollManagerBase.ColumnPositioningHelper helperStart,
			TimelineScrollManagerBase.ColumnPositioningHelper helperEnd,
			out Rectangle leftEdge,
			out Rectangle rightEdge)
		{
			if (milestone)
			{
				// a milestone that has a distinct start and end is
				// represented at the end of the day containing its end.
				bool taskStartsAndEnds = start != end;

				// A milestone with a distinct start and end is moved to Ceiling(end), and both
				// helpers then point at the same column.
				if (taskStartsAndEnds)
					start = Infragistics.Win.UltraWinSchedule.ActivityBase.Ceiling(end);

				if (helperStart != null && helperEnd != null)
				{
					if (taskStartsAndEnds)
						helperStart = helperEnd;
					else
						helperEnd = helperStart;
				}
			}

			// A missing helper is replaced by a zero-width rect one column beyond the container on
			// that side.
			leftEdge = helperStart != null
				? helperStart.Rect
				: new Rectangle(containerBounds.Left - columnWidth, rowTop, 0, rowHeight);
			rightEdge = helperEnd != null
				? helperEnd.Rect
				: new Rectangle(containerBounds.Right + columnWidth, rowTop, 0, rowHeight);

			if (positioning == TimelineTaskPositioning.BothEdges)
				return false;

			int nPixelDifference = 0;
			TimeSpan timeSlot = TimeSpan.Zero;
			int minutesDifference = 0;

			// The left edge is trimmed by the time between the column start and the task start; 90
			// minutes at 0.2 pixels per minute moves X by 18 and narrows the width by 18.
			if (helperStart != null)
			{
				timeSlot = start.Subtract(helperStart.Start);
				minutesDifference = (int)timeSlot.TotalMinutes;

				// Zero or negative differences leave the edge unchanged.
				if (minutesDifference > 0)
				{
					nPixelDifference = (int)(double)(minutesDifference * pixelsPerMinute);
					leftEdge.X += nPixelDifference;
					leftEdge.Width -= nPixelDifference;
				}
			}

			// If this isn't processed then the task element rect expands
			// to fill the entire timeline.
			if (helperEnd != null)
			{
				// Only the width shrinks here, by the time between the task end and the end
				// column's end, so the right side pulls in.
				timeSlot = helperEnd.End.Subtract(end);
				minutesDifference = (int)timeSlot.TotalMinutes;

				if (minutesDifference > 0)
				{
					nPixelDifference = (int)(double)(minutesDifference * pixelsPerMinute);
					rightEdge.Width -= nPixelDifference;
				}
			}

			return true;
		} 

		#endregion GetTaskPositionRects
		#endregion Methods internal
	}
}
