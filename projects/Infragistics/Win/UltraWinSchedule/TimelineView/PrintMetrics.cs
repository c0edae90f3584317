#region Using directives
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Drawing.Printing;
#endregion //Using directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region PrintMetrics Class
	/// <summary>
	/// Static helpers that split a timeline view into printed pages: column width, time span per
	/// page, owners per page and the date range to print.
	/// </summary>
	internal class PrintMetrics
	{
		#region GetDateTimeRanges

		// A general purpose method to simplify the getting of the ranges
		//
		internal static List<DateTimeRange> GetDateTimeRanges( UltraTimelineView control, DateTimeRange range )
		{
			DateTime sd = range.StartDateTime;
			DateTime ed = range.EndDateTime;

			// get the columns per page and the width of each column
			TimeSpan timelinePerPage;
			int columnsPerPage;
			GetColumnWidth( control, out timelinePerPage, out columnsPerPage );

			List<DateTimeRange> dateTimeRanges = null;

			DateTimeInterval interval = control.PrimaryInterval;

			// Fixed-duration intervals are cut into equal pages of timelinePerPage; variable ones
			// (months, years) are walked by calendar unit because a page cannot be a fixed number
			// of minutes.
			if ( interval.HasFixedDuration )
			{
				TimeSpan durationSpan = ed.Subtract( sd );

				// Whole minutes only; any seconds in the range are dropped before the page count
				// is taken.
				int totalMinutes = (int)durationSpan.TotalMinutes;
				int minutesPerPage = (int)timelinePerPage.TotalMinutes;

				// determine # of pages required
				int pageCount = (int)Math.Ceiling( (double)totalMinutes / minutesPerPage );

				// add a ranges list
				dateTimeRanges = new List<DateTimeRange>( pageCount );

				// get the range for each column
				DateTime dt = sd;

				for (int i=0; i<pageCount; i++)
				{
					// Each page ends one second before the next page starts so adjacent ranges
					// never overlap; the last page ends exactly at ed. Example: 60-minute pages
					// from 08:00 give 08:00-08:59:59, then 09:00-09:59:59.
					DateTime timelineEnd = (i == pageCount - 1) ? ed : dt.Add( timelinePerPage.Subtract( ActivityBase.OneSecond ) );
					DateTimeRange dtr = new DateTimeRange( dt, timelineEnd );
					dateTimeRanges.Add( dtr );
					dt = dt.Add( timelinePerPage );
				}
			}
			else
			{
				dateTimeRanges = new List<DateTimeRange>( );

				// for variable length intervals, we'll base off the calendar intervals
				DateInterval calInterval = interval as DateInterval;

				// Only DateInterval is handled in the variable-length branch; any other interval
				// type yields an empty list.
				if ( null == calInterval )
					return dateTimeRanges;

				DateIntervalUnits unit = calInterval.IntervalUnits;

				// Only month and year units produce ranges here; other calendar units leave the
				// list empty.
				if ( DateIntervalUnits.Months == unit ||
					DateIntervalUnits.Years == unit )
				{
					// try to find the starting month or year in which the timeline range starts
					bool isYear = ( DateIntervalUnits.Years == unit );
					// For years the walk starts at January 1 of the start year, so the first page
					// can begin before sd.
					int monthToUse = isYear ? 1 : sd.Month;

					DateTime month = new DateTime( sd.Year, monthToUse, 1 );

					while ( month <= ed )
					{
						// One page spans columnsPerPage months or years. Example: 3 columns from 1
						// Jan gives a page up to 31 Mar 23:59:59.
						DateTime nextMonth = isYear ? month.AddYears( columnsPerPage ) : month.AddMonths( columnsPerPage );

						// last month may go beyond the range - ensure they don't
						DateTime tlEnd = nextMonth.Subtract( ActivityBase.OneSecond );

						// Clamp the final page so it never runs past the requested end.
						if ( tlEnd > ed )
							tlEnd = ed;

						dateTimeRanges.Add( new DateTimeRange( month, tlEnd ) );

						month = nextMonth;
					}
				}
			}

			return dateTimeRanges;
		}
		#endregion //GetDateTimeRanges

		#region GetColumnWidth
		/// <summary>
		/// Convenience overload for callers that only need the column width and the time per page.
		/// </summary>
		internal static int GetColumnWidth( UltraTimelineView control, out TimeSpan timePerPage )
		{
			int timePerColumn;

			return GetColumnWidth( control, out timePerPage, out timePerColumn );
		}

		/// <summary>
		/// Returns the printed column width in pixels and sets how much time and how many columns
		/// fit on one page; the control's current width stands in for the page width.
		/// </summary>
		internal static int GetColumnWidth( UltraTimelineView control, out TimeSpan timePerPage, out int columnsPerPage )
		{
			Size controlSize = control.Size;
			DateTimeInterval primaryInterval = control.PrimaryInterval;
			TimelineViewMetrics metrics = control.Metrics;

			int printWidth = controlSize.Width;

			timePerPage = TimeSpan.Zero;
			columnsPerPage = 0;

			// prefer to fit the timeline into a single page and preferably based
			// on the primary interval span
			int columnWidth = metrics.ColumnMetrics[primaryInterval].IdealHeaderWidth;

			// if the ideal column width exceeds the width of a page then use
			// that width and the primary interval is the timespan per page
			int timelineWidth = GetTimeSlotAreaWidth( printWidth, metrics );

			// A single column at least as wide as the time slot area fills the page alone, so one
			// page covers one primary interval.
			if ( columnWidth >= timelineWidth )
			{
				timePerPage = primaryInterval.NormalSpan;
				columnsPerPage = 1;
				return timelineWidth;
			}

			// if that width is less than a page then we need to determine how to fit
			// the timeline into the page with the its elements all ending exactly
			// on the right edge of the page 
			int newColumnWidth = columnWidth, spareWidth;

			// Searches widths from the ideal up to just under twice the ideal for one that divides
			// the time slot area exactly, so the last column ends on the right edge. Example: area
			// 500, ideal 120 gives 125 (4 columns). If none is found the ideal width is kept and a
			// few pixels remain.
			for (int i=columnWidth; i<columnWidth * 2; i++)
			{
				spareWidth = 0;
				Math.DivRem( timelineWidth, i, out spareWidth );

				if ( spareWidth == 0 )
				{
					newColumnWidth = i;
					break;
				}
			}

			// newColumnWidth is below timelineWidth here, so this also keeps the later division
			// from going past one column per page.
			int pageWidth = Math.Min( newColumnWidth, timelineWidth );

			// once we've found the right column width, we can based the time per page
			columnsPerPage = timelineWidth / pageWidth;

			// Time per page is columns times the primary interval span, in minutes. Example: 4
			// columns of 60 minutes gives 240 minutes.
			timePerPage = TimeSpan.FromMinutes( columnsPerPage * primaryInterval.NormalSpan.TotalMinutes );
			return pageWidth;
		}

		/// <summary>
		/// The time slot area is the control width less the owner header and the left and right
		/// borders.
		/// </summary>
		private static int GetTimeSlotAreaWidth( int controlWidth, TimelineViewMetrics metrics )
		{
			UIElementBorderWidths widths = new UIElementBorderWidths();
			metrics.GetControlSize( true, out widths );

			int ownerHeaderWidth = metrics.OwnerHeaderHeight;

			// OwnerHeaderHeight is subtracted as a width; the owner header sits to the left of the
			// time slots.
			int timelineWidth = controlWidth - ownerHeaderWidth - (widths.Left + widths.Right);

			return timelineWidth;
		}

		#endregion //GetColumnWidth

		#region GetIdealOwnersInView
		/// <summary>
		/// Calculates the ideal number of owners to represent in view for printing purposes.
		/// </summary>
		/// <param name="pageCount">Indicates the number of pages that will result from this view count</param>
		/// <returns>The ideal number of owners over which to print the timeline owners.</returns>
		public static int GetIdealOwnersInView( UltraTimelineView control, out int pageCount )
		{
			// Default when the configured count already matches the visible owners.
			pageCount = 1;

			int configuredOwnersInView = control.OwnersInView;
			int visibleOwnerCount = control.CalendarInfo.VisibleOwners.Count;

			// if the control setting has already taken care of the number of owners then use it
			if ( configuredOwnersInView == visibleOwnerCount )
				return visibleOwnerCount;

			// find a number of rows to print that evenly divides into the total owners to show
			//	that doesn't hide an owner
			int lowerAdjustment = configuredOwnersInView;
			int upperAdjustment = configuredOwnersInView;
			int remainder = 0;
			// Largest divisor of the visible owner count that is not above the configured count.
			for (int i=configuredOwnersInView; i>=1; i--)
			{
				remainder = 0;
				Math.DivRem( visibleOwnerCount, i, out remainder );
				if ( remainder == 0 )
				{
					lowerAdjustment = i;
					break;
				}
			}

			// find a number of rows to print that evenly divides into the total owners to show
			//	that doesn't hide an owner
			for (int i=configuredOwnersInView; i<=visibleOwnerCount; i++)
			{
				remainder = 0;
				Math.DivRem( visibleOwnerCount, i, out remainder );
				if ( remainder == 0 )
				{
					upperAdjustment = i;
					break;
				}
			}

			// we want to show the number of items per page that will most evenly divide the number of items
			//  among the multiple pages. For example when printing 9 items, a page count of 5 would divide them 
			//  unevenly with only 4 items printing on the last page. However a value of 4 or 3 for the rows to
			//  show would divide them in an even way. The positive and negative adjustments simply provide us
			//  with a hint as to which is preferred.
			int finalOwnersInView = configuredOwnersInView;

			int upperAdjustmentAmount = upperAdjustment - configuredOwnersInView;
			int lowerAdjustmentAmount = configuredOwnersInView - lowerAdjustment;

			// A zero adjustment means the configured count needs no change on that side.
			if ( lowerAdjustmentAmount == 0 || upperAdjustmentAmount == 0 )
			{
				finalOwnersInView = configuredOwnersInView;
			}
			else if ( lowerAdjustment > 1 && lowerAdjustmentAmount <= upperAdjustmentAmount )
			{
				finalOwnersInView = lowerAdjustment;
			}
			else if ( upperAdjustment > 1 && upperAdjustmentAmount < lowerAdjustmentAmount )
			{
				finalOwnersInView = lowerAdjustment;
			}
			else
			{
				finalOwnersInView = 1;
			}

			// Integer division; finalOwnersInView divides visibleOwnerCount whenever it was taken
			// from a divisor search.
			pageCount = visibleOwnerCount / finalOwnersInView;
			return finalOwnersInView;
		}
		#endregion //GetIdealOwnersInView

		#region AdjustColumnWidthForLastPage
		/// <summary>
		/// Widens the columns so a final page whose range is shorter than a full page still fills
		/// the print width.
		/// </summary>
		internal static void AdjustColumnWidthForLastPage( UltraTimelineView control, DateTimeRange range )
		{
			Size controlSize = control.Size;
			DateTimeInterval primaryInterval = control.PrimaryInterval;
			TimelineViewMetrics metrics = control.Metrics;

			// this doesn't account for the printing margins!
			int printWidth = controlSize.Width;

			int timelineWidth = GetTimeSlotAreaWidth( printWidth, metrics );

			// currently we adjust the column width base on the primary interval. however, if the last
			// page range is shorter than that, we'll use a larger column width
			TimeSpan normalInterval = primaryInterval.NormalSpan;
			// Rounded page span is compared to one primary interval; the width is divided by that
			// ratio. Example: area 600, 120-minute last page, 60-minute interval gives ratio 2 and
			// width 300.
			TimeSpan floorSpan = ActivityBase.Ceiling( range.Range );

			int normalIntervalMinutes = (int)normalInterval.TotalMinutes;
			int floorSpanMinutes = (int)floorSpan.TotalMinutes;
			// A zero-minute interval span would make the ratio infinite here.
			double ratio = (double)floorSpanMinutes / normalIntervalMinutes;

			int newWidth = (int)( timelineWidth / ratio );

			control.ColumnWidth = newWidth;
		}
		#endregion //AdjustColumnWidthForLastPage

		#region GetAdjustedPrimaryInterval
		/// <summary>
		/// Picks a coarser primary interval when the print range is long, so fewer columns are
		/// printed. Returns null when the current interval is already coarse enough.
		/// </summary>
		internal static DateTimeInterval GetAdjustedPrimaryInterval( UltraTimelineView control, DateTimeRange range )
		{
			if ( null == control )
				return null;

			DateTime ed = range.EndDateTime;

			DateTimeInterval primaryInterval = control.PrimaryInterval;
			TimeSpan normalSpan = primaryInterval.NormalSpan;

			TimeSpan range1 = range.Range;

			// we'll use the period involved to determine what interval to base it from.
			bool includeMonth = range1.TotalDays > 1;
			bool includeDay = range1.TotalDays > 31;
			bool includeYear = range1.TotalDays > 365;
			bool forceYear = ( ed.Year - range.StartDateTime.Year ) > 10;

			DateTimeInterval intervalToUse = null;

			// Checks run from coarsest to finest so the largest qualifying unit wins.
			if ( forceYear && normalSpan < DateInterval.NormalSpanYear )
			{
				// enforce a yearly view
				DateInterval tgtInterval = new DateInterval();
				// Each new interval copies the current settings, then resets its header format so
				// the text suits the new unit.
				tgtInterval.InitializeFrom( primaryInterval, false );
				tgtInterval.Interval = 0;
				tgtInterval.IntervalUnits = DateIntervalUnits.Years;
				tgtInterval.ResetHeaderTextFormat( ); 
				tgtInterval.ResetHeaderTextFormatStyle( );

				intervalToUse = tgtInterval;
			}
			else if ( includeYear && normalSpan < DateInterval.NormalSpanMonth )
			{
				// enforce a monthly view
				DateInterval tgtInterval = new DateInterval();
				tgtInterval.InitializeFrom( primaryInterval, false );
				tgtInterval.Interval = 0;
				tgtInterval.IntervalUnits = DateIntervalUnits.Months;
				tgtInterval.ResetHeaderTextFormat(); 
				tgtInterval.ResetHeaderTextFormatStyle();

				intervalToUse = tgtInterval;
			}
			else if ( includeDay && normalSpan < DateInterval.NormalSpanDay )
			{
				// enforce a daily view
				DateInterval tgtInterval = new DateInterval();
				tgtInterval.InitializeFrom( primaryInterval, false );
				tgtInterval.Interval = 0;
				tgtInterval.IntervalUnits = DateIntervalUnits.Days;
				tgtInterval.ResetHeaderTextFormat(); 
				tgtInterval.ResetHeaderTextFormatStyle();

				intervalToUse = tgtInterval;
			}
			else if ( includeMonth && normalSpan < TimeInterval.NormalSpanHour )
			{
				// enforce a hourly view
				TimeInterval tgtInterval = new TimeInterval();
				tgtInterval.InitializeFrom( primaryInterval, false );
				tgtInterval.Interval = 0;
				tgtInterval.IntervalUnits = TimeIntervalUnits.Hours;
				tgtInterval.ResetHeaderTextFormat(); 
				tgtInterval.ResetHeaderTextFormatStyle();

				intervalToUse = tgtInterval;
			}

			return intervalToUse;
		}
		#endregion //GetAdjustedPrimaryInterval

		#region GetPrintRange

		/// <summary>
		/// Resolves the print range from the selection or from the document's explicit dates;
		/// returns null without calendar info.
		/// </summary>
		internal static DateTimeRange GetPrintRange( UltraSchedulePrintDocument printDocument, SchedulePrintRange printRange, UltraCalendarInfo calendarInfo  )
		{
			// if we don't have an owning calendar info for the document then
			// we can't resolve the print range
			if ( null == calendarInfo )
				return null;

			Day activeDay = calendarInfo.ActiveDay;
			// Falls back to today when there is no active day.
			DateTime dateToUse = activeDay != null ? activeDay.Date : DateTime.Today;

			// normalize off the date portion
			DateTime start = dateToUse.Date;
			DateTime end = UltraCalendarInfo.ForceLatestTimeOfDay( start );

			switch (printRange)
			{
				// Any unlisted print range is treated like a selection.
				default:
				case SchedulePrintRange.AlternateSelection:
				case SchedulePrintRange.Selection:
					
					// use the selection range of the calendar. this is using the alt ranges
					//	if the AlternateSelectedDateRanges setting is set to true on the control
					SelectedDateRanges selRanges = printRange == SchedulePrintRange.Selection
						? calendarInfo.SelectedDateRanges : calendarInfo.AlternateSelectedDateRanges;

					// Uses the first and last selected ranges, which assumes the ranges are kept
					// in date order; an empty selection prints just the active day.
					start = selRanges.Count > 0 ? selRanges[0].StartDate : dateToUse.Date;
					end = selRanges.Count > 0 ? selRanges[ selRanges.Count - 1 ].EndDate : dateToUse;

					// always make sure the end time is normalized
					end = UltraCalendarInfo.ForceLatestTimeOfDay( end );
					break;
				case SchedulePrintRange.SpecifiedDateRange:

					// DateTime.MinValue means no date was set, so the active day is used.
					start = printDocument.StartDate > DateTime.MinValue
						? printDocument.StartDate
						: dateToUse.Date;

					// Only the date part of each document date is kept; the resolved start and end
					// times are added to it.
					start = start.Date.Add( printDocument.StartTimeResolved );

					end = printDocument.EndDate > DateTime.MinValue
						? printDocument.EndDate
						: dateToUse.Date;

					end = end.Date.Add( printDocument.EndTimeResolved );

					break;
			}

			return new DateTimeRange( start, end );
		}

		#endregion //GetPrintRange
	}
	#endregion //PrintMetrics Class
}
