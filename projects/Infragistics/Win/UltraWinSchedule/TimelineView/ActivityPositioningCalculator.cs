using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	// MBS 5/28/08 - BR27336
	// Moved this logic out of the TimelineViewActivityArea and also took out code that
	// shouldn't actually be in a calculator... location calculation
	/// <summary>
	/// Calculates the position of activity relative to the timeline.
	/// </summary>
	internal class ActivityPositioningCalculator
	{
		#region CalculateLayout
		/// <summary>
		/// Calculates the positions of the activities.
		/// </summary>
		/// <param name="control">Control associated with the positions being calculated.</param>
		/// <param name="activities">The activities for which the position should be calculated.</param>
		/// <param name="containerBounds">The bounds into which the activities should be positioned.</param>
		/// <param name="activityAreaScrollPosition">The current scroll position offset in rows.</param>
		/// <param name="hasMoreRows">Indicates whether there are more rows that couldn't be displayed</param>
		/// <returns>False if the activity areas don't have enough room to display any activities.</returns>
		public static bool CalculateLayout( UltraTimelineView control, List<ActivityBase> activities, Rectangle containerBounds, ref int activityAreaScrollPosition, out bool hasMoreRows, out Dictionary<ActivityBase, ActivityPositioningHelper> layout)
		{
			int totalRows;
			int rowsPerView;
			// Convenience overload that drops activities which don't fit in the view; the total
			// and per-view row counts are discarded.
			return CalculateLayout(control, activities, containerBounds, ref activityAreaScrollPosition, false, out hasMoreRows, out layout, out totalRows, out rowsPerView);
		}
		#endregion //CalculateLayout

		#region CalculateLayout
		/// <summary>
		/// Calculates the positions of the activities.
		/// </summary>
		/// <param name="control">Control associated with the positions being calculated.</param>
		/// <param name="activities">The activities for which the position should be calculated.</param>
		/// <param name="containerBounds">The bounds into which the activities should be positioned.</param>
		/// <param name="activityAreaScrollPosition">The current scroll position offset in rows.</param>
		/// <param name="includeAllActivities">Indicates whether an activity should be included in the returned layout if there isn't room for it to be displayed. The returned layout will still be scrolled according to the 'rowsPerView' parameter.</param>
		/// <param name="hasMoreRows">Indicates whether there are more rows that couldn't be displayed</param>
		/// <param name="totalRows">Returns the total number of rows for the layout.</param>
		/// <param name="rowsPerView">Returns the number of rows that can be displayed at once according to the ActivityHeight embedded padding (see TimelineMetricsBase)</param>
		/// <returns>False if the activity areas don't have enough room to display any activities.</returns>
		public static bool CalculateLayout( UltraTimelineView control, List<ActivityBase> activities, Rectangle containerBounds, ref int activityAreaScrollPosition, bool includeAllActivities, out bool hasMoreRows, out Dictionary<ActivityBase, ActivityPositioningHelper> layout, out int totalRows, out int rowsPerView)
		{
			totalRows = 0;
			rowsPerView = 0;

			// MBS 5/28/08 - BR33282
			// If the scroll button is exposed, then don't reset this value
			bool showsScrollButtons = control.ActivityScrollButtonVisibility == TimelineViewActivityScrollButtonVisibility.Show;

			// Without visible scroll buttons the user has no way to scroll, so the layout always
			// starts from the first row.
			if (!showsScrollButtons)
				activityAreaScrollPosition = 0;

			hasMoreRows = false;

			layout = new Dictionary<ActivityBase, ActivityPositioningHelper>();
			int activityHeight = control.ActivityHeightResolved;

			// Removed check for AreaWithBorderBounds.Height >= ActivityHeightResolved + border height + activity padding
			// because there may be padding after the last activity
			if (containerBounds.Height < activityHeight)
				return false;

			DateTimeInterval interval = control.PrimaryInterval;
			TimelineViewScrollManager sm = control.ScrollManager;

			// Get the column helpers
			Dictionary<DateTimeInterval, List<TimelineScrollManagerBase.ColumnPositioningHelper>> phs = sm.GetColumnPositioningHelpers(containerBounds);
			if (phs == null || phs.Count == 0)
				return false;

			List<TimelineScrollManagerBase.ColumnPositioningHelper> helpers = phs[control.PrimaryInterval];
			int count = helpers.Count;
			int headerWidth = control.ColumnWidthResolved;
			int headerMinutes = (int)interval.NormalSpan.TotalMinutes;
			// Pixels per minute across one primary-interval column, e.g. a 120 pixel column over a
			// 60 minute interval gives 2.0. A zero-length interval yields 0 and the layout is
			// abandoned just below.
			double minutePixels = headerMinutes > 0 ? (double)headerWidth / headerMinutes : 0;

			if (minutePixels <= 0)
				return false;



			if (null == activities)
				return false;

			#region Variables

			TimelineViewMetrics metrics = control.Metrics;
			int activityPadding = metrics.ActivityPadding;
			int activityHeightWithPadding = activityHeight + activityPadding;
			int containerBottom = containerBounds.Height;
			int containerLeft = containerBounds.Left;
			int containerRight = containerBounds.Right;
			int spaceBetweenActivities = metrics.SpaceBetweenActivities;
			int spaceBetweenActivitiesShort = metrics.SpaceBetweenActivitiesShort;
			bool alignActivityWithPrimaryInterval = control.AlignActivityWithPrimaryIntervalResolved;

			bool lineUpActivitiesToTimeSlots = interval.HasFixedDuration;
			DateTime[] normalizedWorkTime = new DateTime[2];
			bool workTimeIsValid = control.GetLogicalDayExtent(DateTime.Today, out normalizedWorkTime[0], out normalizedWorkTime[1]);

			DateTime visibleStart, visibleEnd;
			DateTimeRange visibleRange = sm.GetVisibleDateTimeRange(out visibleStart, out visibleEnd);
			double visibleMinutes = Math.Ceiling(visibleEnd.Subtract(visibleStart).TotalMinutes);

			// Whole rows only; e.g. a 100 pixel container with 20 pixel activities and 4 pixels of
			// padding gives 100 / 24 = 4 rows.
			rowsPerView = containerBottom / activityHeightWithPadding;

			int availableRows = rowsPerView;

			int headerCount = helpers.Count;
			int maxHeaderIndex = headerCount - 1;

			// MBS 5/28/08 - BR32042
			// Get the total count...we need to compare the scroll position to the total
			// count of rows, not just the ones we have available in this display.
			//
			int activityAreaScrollPositionCount = rowsPerView;

			// Rows scrolled off the top are still allocated so that placement counts against every
			// row up to the bottom of the view, not just the visible ones.
			activityAreaScrollPositionCount += activityAreaScrollPosition;

			// Preallocate the list to avoid multiple resizings
			var resolvedRows = new List<Row>(activityAreaScrollPositionCount);



			int rowTop = containerBounds.Top;

			for (int i = 0; i < activityAreaScrollPositionCount; i++)
			{
				// MBS 5/28/08 - BR32042
				// Use the row index, so that we can skip any rows if the scroll position is greater
				// than one, but the available doesn't exceed...
				//
				int index = i - activityAreaScrollPosition;
				// Rows above the scroll position get negative offsets and so land above the
				// container top; they are filtered out when the layout is copied.
				int top = rowTop + activityHeightWithPadding * index;

				resolvedRows.Add(new Row( i, top));
			}

			#endregion Variables

			#region Calculate Positions

			// Position the activities
			int positioningIterations = activities.Count;

			for (int i = 0; i < positioningIterations; i++)
			{
				ActivityBase activity = activities[i];
				DateTime start = activity.Start;
				DateTime end = activity.End;

				// Skip the ones that are completely outside the visible area
				if (end < visibleStart || start > visibleEnd)
					continue;

				TimelineScrollManagerBase.ColumnPositioningHelper startHelper = null;
				TimelineScrollManagerBase.ColumnPositioningHelper endHelper = null;

				bool startTimeVisible = false, endTimeVisible = false;
				// A valid logical day extent means the column helpers are searched directly;
				// otherwise the start and end columns are estimated from minute offsets into the
				// visible range.
				if (workTimeIsValid)
				{
					GetHelpers(start, end, helpers, out startHelper, out endHelper, out startTimeVisible, out endTimeVisible);
				}
				else
				{
					startTimeVisible = start >= visibleStart;
					TimeSpan span = start.Subtract(visibleRange.StartDateTime);
					int minuteOffset = startTimeVisible ? Math.Max((int)span.TotalMinutes, 0) : 0;

					endTimeVisible = end <= visibleEnd;
					span = end.Subtract(visibleRange.StartDateTime);
					int endMinuteOffset = endTimeVisible ? Math.Max((int)span.TotalMinutes, 0) : 0;

					// Integer division maps the minute offset to a column index, e.g. 150 minutes
					// into 60 minute columns gives column 2.
					int startHeaderIndex = startTimeVisible ? minuteOffset / headerMinutes : 0;
					startHeaderIndex = Math.Max(0, Math.Min(startHeaderIndex, maxHeaderIndex));
					startHelper = helpers[startHeaderIndex];

					int endHeaderIndex = endTimeVisible ? endMinuteOffset / headerMinutes : maxHeaderIndex;
					endHeaderIndex = Math.Min(endHeaderIndex, maxHeaderIndex);
					endHelper = helpers[endHeaderIndex];

					// For intervals without a fixed duration the estimate is only a starting
					// point; the search begins one column earlier in case the start falls partly
					// in the previous slot.
					if ( !lineUpActivitiesToTimeSlots )
					{
						// JJD 6/4/07 - BR23432
						// If we have partial start time of from the previous time slot
						// MBS 6/26/07 BR24123
						// Start searching at the slot before the start header index
						//
						int index = Math.Max(0, startHeaderIndex - 1);
						GetHelpers(start, end, index, helpers, out startHelper, out endHelper, out startTimeVisible, out endTimeVisible);

						// The search may change these flags, so they are reset from the visible
						// range to keep the estimated behaviour.
						startTimeVisible = start >= visibleStart;
						endTimeVisible = end <= visibleEnd;
					}
				}
				
				// We'll need both helpers to proceed
				if (startHelper == null || endHelper == null)
					continue;

				#region Calculate Extent
				// Negative differences are clamped to zero, so an activity starting before its
				// start column gets no inward offset.
				TimeSpan diff = start.Subtract(startHelper.Start);
				int minutesTillStart = Math.Max((int)diff.TotalMinutes, 0);

				diff = endHelper.End.Subtract(end);
				int minutesBeyondEnd = Math.Max((int)diff.TotalMinutes, 0);

				int left = startHelper.Rect.Left;
				int right = endHelper.Rect.Right;

				int startPixelOffset = (int)(minutesTillStart * minutePixels);
				int endPixelOffset = (int)(minutesBeyondEnd * minutePixels);

				// When activities align to the primary interval they fill whole columns; only
				// otherwise are the edges moved in to the exact start and end minutes. The offsets
				// are kept in the helper either way.
				if (!alignActivityWithPrimaryInterval)
				{
					left += (int)(minutesTillStart * minutePixels);
					right -= endPixelOffset;
				}

				left = Math.Max(left, containerLeft);
				right = Math.Min(right, containerRight);

				// Account for any non border space between timeslots
				left += startTimeVisible ? spaceBetweenActivities : spaceBetweenActivitiesShort;
				right -= endTimeVisible ? spaceBetweenActivities : spaceBetweenActivitiesShort;

				// SSP 10/11/06
				// Added an explicit code to make sure some spacing between the start and
				// end is maintained. If the right is less than or equal to left then make
				// sure the right is moved beyond the left. Simply add 8 pixels to the left
				// to calculate right.
				//
				if ( right - left <= 0 )
					right = left + 8;

				#endregion Calculate Extent

				#region Calculate Row Placement

				bool isLayoutResolved = false;
				// First fit: the activity goes into the lowest row whose existing ranges it
				// doesn't touch, so activities are sorted before they reach here.
				foreach ( Row row in resolvedRows )
				{
					bool rowIsValid = true;
					// Verify there are no overlapping ranges on the row
					foreach (Range range in row.Ranges)
					{
						if (range.IntersectsWith(left, right))
						{
							rowIsValid = false;
							break;
						}
					}

					if (rowIsValid)
					{
						// Add the current left/right to the set of resolved ranges
						row.Ranges.Add(new Range(left, right));

						int rectWidth = right - left;
						Rectangle bounds = new Rectangle(left, row.Top + activityPadding, rectWidth, activityHeight);
						ActivityPositioningHelper helper = new ActivityPositioningHelper(bounds, startTimeVisible, endTimeVisible, startPixelOffset, endPixelOffset, row.Index);
						row.Helpers.Add(activity, helper);

						isLayoutResolved = true;
						break;
					}
				}

				// No row among those up to the bottom of the view has room, so the view needs more
				// rows than it shows.
				if ( !isLayoutResolved )
				{
					// If we couldn't find a row for with vacant space, stop layout
					hasMoreRows = true;

					if (includeAllActivities)
					{
						// Placeholder of index -1 and top -1 so that the first added row gets
						// index 0, used only when there are no rows yet.
						Row lastRow = new Row(-1, -1);
						if (resolvedRows.Count > 0)
							lastRow = resolvedRows[resolvedRows.Count - 1];

						// Each overflowing activity gets its own new row below the last one;
						// existing overflow rows are not reused.
						Row newRow = new Row(lastRow.Index + 1, lastRow.Top + activityHeightWithPadding);
						resolvedRows.Add(newRow);

						newRow.Ranges.Add(new Range(left, right));

						int rectWidth = right - left;
						Rectangle bounds = new Rectangle(left, newRow.Top + activityPadding, rectWidth, activityHeight);
						ActivityPositioningHelper helper = new ActivityPositioningHelper(bounds, startTimeVisible, endTimeVisible, startPixelOffset, endPixelOffset, newRow.Index);
						newRow.Helpers.Add(activity, helper);
					}
				}

				#endregion Calculate Row Placement
			}

			// Clamp the scroll position so that the last row holding activities sits at the bottom
			// of the view, e.g. last used row 5 with 4 rows per view gives at most 2; never below
			// 0.
			if (!hasMoreRows && activityAreaScrollPosition > 0)
			{
				// There are no more rows needed, yet, we are scrolling, so
				// make sure that we are at enough scroll offset to fill the area
				// with activities.
				// SSP 2/28/11 - TFS67014
				// 
				int lastRowWithActivitiesIndex = resolvedRows.Count - 1;
				for ( int i = lastRowWithActivitiesIndex; i >= 0; i-- )
				{
					Row currentRow = resolvedRows[i];
					if ( currentRow.Helpers.Count > 0 )
					{
						lastRowWithActivitiesIndex = i;
						break;
					}
				}

				int correctedScrollPosition = lastRowWithActivitiesIndex - availableRows + 1;
				activityAreaScrollPosition = Math.Min(activityAreaScrollPosition, correctedScrollPosition);
				activityAreaScrollPosition = Math.Max(activityAreaScrollPosition, 0);

				AdjustRowTops(resolvedRows, activityAreaScrollPosition, activityHeightWithPadding, containerBounds.Top + activityPadding);
			}

			// Copy the helpers to the output layout collection and make sure that the row tops are in correct scroll
			// positions and that the the row tops are visible in the viewport.
			foreach (Row row in resolvedRows)
			{
				// Only rows at or past the scroll position whose top is inside the container reach
				// the output, so overflow rows are left out even when they were built.
				if (row.Index >= activityAreaScrollPosition && row.Top >= containerBounds.Top)
				{
					foreach (KeyValuePair<ActivityBase, ActivityPositioningHelper> pair in row.Helpers)
					{
						// An activity is stored in only one row, so this guard only protects the
						// first entry if that ever changes.
						if (!layout.ContainsKey(pair.Key))
							layout.Add(pair.Key, pair.Value);
					}
				}
			}

			// MBS 5/28/08 - BR32042
			// Calculate the total rows.
			//
			totalRows = resolvedRows.Count;
			#endregion //Calculate Positions

			return true;
		}
		#endregion //CalculateLayout

		// MBS 5/28/08 - BR33282
		// Took this OUT of the for loop
		#region AdjustRowTops
		private static void AdjustRowTops(List<Row> rows, int activityAreaScrollPosition, int activityHeightWithPadding, int firstTop )
		{
			foreach (Row row in rows)
			{
				if (row.Helpers.Count == 0)
					continue;

				// MBS 5/28/08 - BR32042
				// Rows above the scroll position need no positioning
				if (row.Index < activityAreaScrollPosition )
					continue;

				foreach (KeyValuePair<ActivityBase, ActivityPositioningHelper> pair in new List<KeyValuePair<ActivityBase, ActivityPositioningHelper>>(row.Helpers))
				{
					ActivityPositioningHelper helper = pair.Value;
					Rectangle bounds = helper.Rect;

					int scrollPositionOffset = row.Index - activityAreaScrollPosition;

					// MBS 5/28/08 - BR32042
					// We want to base the Top on the scroll position offset, not the the row index...
					//
					bounds.Y = firstTop + scrollPositionOffset * activityHeightWithPadding;

					helper.Rect = bounds;
					row.Helpers[pair.Key] = helper;
				}
			}	
		}
		#endregion //AdjustRowTops

		#region GetHelpers
		internal static void GetHelpers( DateTime activityStart, DateTime activityEnd, List<TimelineScrollManagerBase.ColumnPositioningHelper> helpers, out TimelineScrollManagerBase.ColumnPositioningHelper startHelper, out TimelineScrollManagerBase.ColumnPositioningHelper endHelper, out bool startTimeVisible, out bool endTimeVisible )
		{
			GetHelpers( activityStart, activityEnd, 0, helpers, out startHelper, out endHelper, out startTimeVisible, out endTimeVisible );
		}

		/// <summary>
		/// Finds the columns holding an activity's start and end, beginning at startIndex. An edge
		/// outside the first or last column takes that column with its visible flag false. helpers
		/// must not be empty.
		/// </summary>
		internal static void GetHelpers( DateTime activityStart, DateTime activityEnd, int startIndex, List<TimelineScrollManagerBase.ColumnPositioningHelper> helpers, out TimelineScrollManagerBase.ColumnPositioningHelper startHelper, out TimelineScrollManagerBase.ColumnPositioningHelper endHelper, out bool startTimeVisible, out bool endTimeVisible )
		{
			startHelper = endHelper = null;
			startTimeVisible = endTimeVisible = false;

			int maxIndex = helpers.Count - 1;

			// Quick check to see if the dates are outside the visible area
			if (activityStart < helpers[0].Start)
				startHelper = helpers[0];

			if (activityEnd > helpers[maxIndex].End)
				endHelper = helpers[maxIndex];

			// JJD 6/4/07 - BR23432
			// Added check for end time ending on the left
			if (activityEnd <= helpers[0].End)
			{
				endHelper = helpers[0];
				endTimeVisible = true;
			}

			if (startHelper != null && endHelper != null)
				return;

			// Search for the header
			for (int i = startIndex; i <= maxIndex; i++)
			{
				TimelineScrollManagerBase.ColumnPositioningHelper current = helpers[i];
				TimelineScrollManagerBase.ColumnPositioningHelper previous = i > 0 ? helpers[i - 1] : null;
				TimelineScrollManagerBase.ColumnPositioningHelper next = i < maxIndex ? helpers[i + 1] : null;

				DateTime previousEnd = i <= 0 ? helpers[i].Start : helpers[i - 1].End;
				DateTime nextStart = i >= maxIndex ? helpers[maxIndex].End : helpers[i + 1].Start;

				if (startHelper == null)
				{
					if (activityStart >= current.Start && activityStart <= current.End)
					{
						startHelper = current;
						startTimeVisible = true;
					}
					else if (previous != null	// JJD 6/4/07 - BR23432
						&& activityStart > previous.End && activityStart < current.Start
						&& activityEnd >= current.Start)
						{
							startHelper = current;
						}
				}

				if (endHelper == null)
				{
					if (activityEnd >= current.Start && activityEnd <= current.End)
					{
						endHelper = current;
						endTimeVisible = true;
					}
					else if (next != null		// JJD 6/4/07 - BR23432
						&& activityEnd > current.End && activityEnd < next.Start)
							endHelper = current;
				}

				if (startHelper != null && endHelper != null)
					return;
			}
		}
		#endregion //GetHelpers

		// MBS 8/7/08 - TFS26340
		// Moved this to the ActivityPositioningCalculator
		#region GetActivities(...)
		internal static List<ActivityBase> GetActivities(UltraTimelineView control, Owner owner, DateTime rangeStart, DateTime rangeEnd, TimelineViewAppointmentVisibility appointmentVisibility, TimelineViewHolidayVisibility holidayVisibility, TimeSpan minimumDuration)
		{
			List<ActivityBase> result = null;
			ActivityPositioningCalculator.GetActivities(control, owner, rangeStart, rangeEnd, appointmentVisibility, holidayVisibility, minimumDuration, ref result);
			
			return result;
		}

		internal static void GetActivities(UltraTimelineView control, Owner owner, DateTime rangeStart, DateTime rangeEnd, TimelineViewAppointmentVisibility appointmentVisibility, TimelineViewHolidayVisibility holidayVisibility, TimeSpan minimumDuration, ref List<ActivityBase> list)
		{
			UltraCalendarInfo calendarInfo = control.CalendarInfo;

			bool hasAppointments = TimelineViewAppointmentVisibility.Hide != appointmentVisibility;
			bool includeAllDayEvents = hasAppointments && appointmentVisibility != TimelineViewAppointmentVisibility.HideAllDayEvents;

			bool showHolidays = TimelineViewHolidayVisibility.ShowForAllOwners == holidayVisibility
				|| (null == owner || owner.IsUnassigned) && TimelineViewHolidayVisibility.ShowForUnassignedOwner == holidayVisibility;

			AppointmentsSubsetCollection appointments = hasAppointments
				? calendarInfo.GetAppointmentsInRange(rangeStart, rangeEnd, owner, true)
				: null;

			HolidaysSubsetCollection holidays = showHolidays
				? calendarInfo.GetHolidaysInRange(rangeStart, rangeEnd)
				: null;

			// Appointments and holidays are merged into one list; a null list is created only when
			// there is something to add, so the caller may still get null.
			int appointmentCount = hasAppointments ? appointments.Count : 0;
			int holidayCount     = showHolidays ? holidays.Count : 0;

			int count = appointmentCount + holidayCount;

			if (0 == count)
				return;

			if ( null == list )
				list = new List<ActivityBase>(appointmentCount + holidayCount);

			// SSP 3/14/08 BR31201
			// 
			bool minDurationGreaterThanZero = minimumDuration > TimeSpan.Zero;

			for (int i = 0; i < appointmentCount; i++)
			{
				Appointment appt = appointments[i];

				if (!appt.VisibleResolved )
					continue;

				// SSP 4/5/07 - UWC223
				// To eliminate repetitive code (that the current file has and the datamanagers have as well)
				// create a sorted snapshot of activities here in this class.
				// Added below code as part of implementing the item above.
				// 
				if (appointmentVisibility != TimelineViewAppointmentVisibility.Hide
					&& (appointmentVisibility != TimelineViewAppointmentVisibility.HideAllDayEvents || !appt.AllDayEvent))
				{
					// SSP 3/14/08 BR31201
					// 
					if ( !minDurationGreaterThanZero || !( appt.Span < minimumDuration ) )
					list.Add(appt);
				}
			}

			for (int i = 0; i < holidayCount; i++)
			{
				ActivityBase holiday = holidays[i];

				if (!holiday.VisibleResolved)
					continue;

				if ( !minDurationGreaterThanZero || !( holiday.Span < minimumDuration ) )
					list.Add( holiday );
			}

			// Sort the activities
			list.Sort(new ActivityBase.SortComparer());
		}
		#endregion //GetActivities
		
		#region Structures

		/// <summary>
		/// A struct whose list and dictionary are references, so copies from the rows list still
		/// share the same ranges and helpers.
		/// </summary>
		internal struct Row
		{
			private int index;
			private int top;
			private List<Range> timeSlotRanges;
			private Dictionary<ActivityBase, ActivityPositioningHelper> helpers;

			public Row(int index, int top )
			{
				this.index = index;
				this.top = top;
				this.timeSlotRanges = new List<Range>(5);
				this.helpers = new Dictionary<ActivityBase, ActivityPositioningHelper>(5);
			}

			public int Index { get { return this.index; } }

			public int Top { get { return this.top; } }

			public List<Range> Ranges { get { return this.timeSlotRanges; } }

			public Dictionary<ActivityBase, ActivityPositioningHelper> Helpers { get { return this.helpers; } }
		}

		internal struct Range
		{
			public int Start;
			public int End;

			public Range( int start, int end )
			{
				this.Start = start;
				this.End = end;
			}

			public override string ToString()
			{
				return string.Format("{0} - {1}", this.Start, this.End );
			}

			/// <summary>
			/// Matches only when one of the new endpoints falls inside this range, including a
			/// shared edge; a new range wider on both sides than this one does not match.
			/// </summary>
			public bool IntersectsWith( int start, int end )
			{
				return (start >= this.Start && start <= this.End) || (end >= this.Start && end <= this.End);
			}
		}

		internal struct ActivityPositioningHelper
		{
			public Rectangle Rect;
			public bool StartTimeVisible;
			public bool EndTimeVisible;
			public int StartPixelOffset;
			public int EndPixelOffset;
			public int RowIndex;

			public ActivityPositioningHelper(Rectangle rect, bool startTimeVisible, bool endTimeVisible, int startPixelOffset, int endPixelOffset, int rowIndex)
			{
				this.Rect = rect;
				this.StartTimeVisible = startTimeVisible;
				this.EndTimeVisible = endTimeVisible;
				this.StartPixelOffset = startPixelOffset;
				this.EndPixelOffset = endPixelOffset;
				this.RowIndex = rowIndex;
			}
		}

		#endregion //Structures
	}
}
