using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	/// <summary>
	/// A base used by timeline control's scroll bar manager
	/// </summary>
	internal class TimelineScrollManagerBase
	{
		#region Private Memebers

		private ITimelineControl							timelineControl;
		private UltraWinScrollBar.ScrollBarInfo				hScrollBar;
        internal bool isScrollingProgrammatically;
		private bool										hScrollDirty				= true;
		private ulong										valueInMinutes;
		private uint										minutesPerTick;
		private DateTimeRange								visibleDateTimeRange;
		private Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> columnPositioningHelpers;
		private bool										useCachedColumnPositions;

		#region LogicalDayScrollDirectionBias enum
		internal enum LogicalDayScrollDirectionBias
		{
			/// <summary>
			/// Prioritizes the scroll value after the logical day boundary is crossed in a forward direction
			/// </summary>
			Forward,

			/// <summary>
			/// Prioritizes the scroll value before the logical day boundary is crossed in a backward direction
			/// </summary>
			Backward
		}
		#endregion LogicalDayScrollDirectionBias enum

		#endregion Private Memebers

		#region Constructor

		internal TimelineScrollManagerBase(ITimelineControl timelineControl)
		{
			this.timelineControl						= timelineControl;

			// Subscribe to the resize of the timeline area.
			//
			if (this.timelineControl.Control != null)
				this.timelineControl.Control.Resize += new EventHandler(this.OnTimelineAreaResize);
		}

		#endregion Constructor

		#region HScrollBarInfo

		internal UltraWinScrollBar.ScrollBarInfo	HScrollBarInfo
		{
			get
			{
				// The bar is created on first access. Every access also re-verifies the metrics if
				// they are dirty.
				if (null == this.hScrollBar)
				{
					this.hScrollBar						= new UltraWinScrollBar.ScrollBarInfo(this.timelineControl.Control, 
						Orientation.Horizontal, 
						this.timelineControl.Control.Appearances);

					this.hScrollBar.ScrollBarLook		= this.timelineControl.CalendarLook.ScrollBarLook;
					this.hScrollBar.Scroll				+= new ScrollEventHandler(this.OnScroll_Horizontal);
					this.hScrollBar.ValueChanged		+= new EventHandler(this.OnHorizontalScrollValueChanged);
				}

				this.VerifyHorizontalMetrics();

				return this.hScrollBar;
			}
		}
		#endregion HScrollBarInfo

		#region OnScroll_Horizontal
		private void OnScroll_Horizontal(object sender, ScrollEventArgs e)
		{
			this.OnHorizontalScroll(e);

			// Notification is skipped for programmatic scrolls and for EndScroll events.
			if (!isScrollingProgrammatically && e.Type != ScrollEventType.EndScroll)
				this.Notify(Orientation.Horizontal, e.Type, UIAction.ScrollCompleted);
		}
		#endregion OnScroll_Horizontal

		#region Notify
		internal virtual void Notify(Orientation orientation, ScrollEventType scrollEventType, UIAction action)
		{
		}
		#endregion
		
		#region OnHorizontalScroll
		private void OnHorizontalScroll(ScrollEventArgs args)
		{
			UltraScheduleControlBase			scheduleControl					= this.timelineControl.Control;
			bool								changed							= false;
			ScrollEventType						scrollEventType					= args.Type;
			int									arrowChange						= args.NewValue - args.OldValue;
			// The flag is true when the bar's value went down. Further on it selects subtraction
			// from valueInMinutes, and a true value also picks the Backward logical-day bias.
			bool								forward							= arrowChange < 0;
			ulong								change							= (ulong)Math.Abs(arrowChange);

			ulong newValue;
			// Month and Year resolutions with no time-span override step along calendar boundaries
			// and skip the generic minute arithmetic below. For every other case this returns
			// false, and the bar's own change amounts are used instead.
			if (this.GetHorizontalScrollValue(this.valueInMinutes, scrollEventType, out newValue))
			{
				changed = this.valueInMinutes != newValue;
				this.SetValueInMinutes(newValue);
			}
			else
			{
				int									smallChange						= this.HorizontalSmallChange;
				int									largeChange						= this.HorizontalLargeChange;
				int									maxDragValue					= this.HScrollBarInfo.MaximumDragValue;
				int									minValue						= this.hScrollBar.Minimum;
				bool								scrollToMinMax					= false;

				#region Set new value based on scroll event type

				switch (scrollEventType)
				{
					case ScrollEventType.SmallIncrement:
					case ScrollEventType.SmallDecrement:
						change							= (ulong)smallChange;

						// An arrow press that left the bar value unchanged, while the bar sits at
						// its minimum or maximum drag value, means the bar cannot move further.
						// The date position is still stepped, and a synthetic EndScroll is sent at
						// the end so the view gets dirtied.
						if (0 == arrowChange)
						{
							if (args.NewValue >= maxDragValue || args.NewValue <= minValue)
							{
								scrollToMinMax			= true;
							}
						}

						break;

					case ScrollEventType.LargeIncrement:
					case ScrollEventType.LargeDecrement:
						change							= (ulong)largeChange;
						break;

					// Thumb moves do not scroll by the distance dragged. Any non-zero drag becomes
					// a single small change.
					case ScrollEventType.ThumbPosition:
					case ScrollEventType.ThumbTrack:
						if (change > 0)
							change						= (ulong)smallChange;
						break;
					case ScrollEventType.First:
						args.NewValue					= this.HorizontalMin;
						break;
					case ScrollEventType.Last:
						args.NewValue					= this.HorizontalMax;
						break;
					case ScrollEventType.EndScroll:

						this.NotifyHorizontalScroll();

						break;
				}

				// Decrement events always subtract minutes, whatever direction the raw bar values
				// showed.
				switch (scrollEventType)
				{
					case ScrollEventType.SmallDecrement:
					case ScrollEventType.LargeDecrement:
						forward						= true;
						break;
				}

				#endregion Set new value based on scroll event type

                // We are now going to ensure logical day on any scrolling, so the changed flag should just be what the result was
                changed = this.SetValueInMinutes(forward ? this.valueInMinutes - change : this.valueInMinutes + change);

				DateTime scrollPosition = this.FromScrollUnits(this.valueInMinutes);
                DateTime enabledScrollPosition = scrollPosition;

                // If the new position falls on a disabled date, it is replaced by the nearest
                // enabled date that EnabledStateFromDateRange returns.
                if (ElementUtilities.EnabledStateFromDateRange(scheduleControl, scrollPosition, scrollPosition, false, out enabledScrollPosition) == false)
                {
                    bool result = this.SetValueInMinutes(this.ToScrollUnits(enabledScrollPosition));

                    changed = changed || result;
                }

                if (args.Type == ScrollEventType.ThumbPosition)
                    this.VerifyScrollValue(Orientation.Horizontal, args);

                // This runs after the enabled-date adjustment, so the logical-day rule has the
                // last word on the position. When the step subtracted minutes, the Backward bias
                // is used; otherwise the Forward bias is used.
                this.VerifyForLogicalDay(ref this.valueInMinutes, forward
                    ? LogicalDayScrollDirectionBias.Backward
                    : LogicalDayScrollDirectionBias.Forward);

                // Re-entering with an EndScroll event reaches the EndScroll case of the switch
                // below, which calls NotifyHorizontalScroll and dirties the view.
                if (scrollToMinMax)
                {
                    ScrollEventArgs endScrollEventArgs = new ScrollEventArgs(ScrollEventType.EndScroll,
                                                                             args.OldValue, args.NewValue);
                    this.OnHorizontalScroll(endScrollEventArgs);
                }
            }

            if (changed)
				this.RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason.ScrollPosition, UIAction.ScrollCompleted);
		}
		#endregion OnHorizontalScroll

		#region VerifyForLogicalDay

        internal bool VerifyForLogicalDay()
        {
            return this.VerifyForLogicalDay(ref this.valueInMinutes, LogicalDayScrollDirectionBias.Forward);
        }

        private bool VerifyForLogicalDay(ref ulong valueInMinutes, LogicalDayScrollDirectionBias bias)
        {
            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;

            if (!primaryInterval.SupportsLogicalDay)
                return false;

            // Determine actual time being tested in logical day
            //
            DateTime scrollPosition = DateTime.MinValue.AddMinutes(valueInMinutes);

            // To be obtained from logical day APIs
            //
            DateTime logicalDayStart = scrollPosition.Date;
            DateTime logicalDayEnd = scrollPosition.Date;
            TimeSpan logicalDayOffset = TimeSpan.Zero;
            TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

            bool success = UltraScheduleControlBase.GetLogicalDayExtent(
                this.timelineControl.CalendarInfo,
                this.timelineControl.PrimaryInterval, scrollPosition,
                out logicalDayStart,
                out logicalDayEnd,
                out logicalDayOffset,
                out logicalDayDuration);

            // A logical day of default length needs no adjustment, and neither does a failed
            // lookup.
            if (!success || UltraCalendarInfo.defaultLogicalDayDuration == logicalDayDuration)
                return false;

            DateTime originalValue = scrollPosition;
            bool pinned = TimeInterval.VerifyForLogicalDay(ref scrollPosition, logicalDayStart, logicalDayEnd,
                logicalDayOffset, logicalDayDuration, bias == LogicalDayScrollDirectionBias.Forward, primaryInterval.NormalSpan);

            // When TimeInterval.VerifyForLogicalDay does not pin the value, a position outside the
            // logical day is moved to a day boundary chosen by the bias. Forward goes to the next
            // logical day start, and Backward goes to the previous logical day end.
            if (!pinned)
            {
                switch (bias)
                {
                    case LogicalDayScrollDirectionBias.Forward:
                        {
                            if (originalValue > logicalDayEnd)         // Beyond Forward Logical Boundary
                                scrollPosition = logicalDayStart.AddDays(1);
                            else if (originalValue < logicalDayStart)  // Beyond Backward Logical Boundary
                                scrollPosition = logicalDayStart;
                        }
                        break;
                    case LogicalDayScrollDirectionBias.Backward:
                        {
                            if (originalValue > logicalDayEnd)         // Beyond Forward Logical Boundary
                                scrollPosition = logicalDayEnd;
                            else if (originalValue < logicalDayStart)  // Beyond Backward Logical Boundary
                                scrollPosition = logicalDayEnd.AddDays(-1);
                        }
                        break;
                }
            }

            // The return value is true only when the position actually moved.
            if (scrollPosition == originalValue)
                return false;

            // The adjusted position is turned back into whole minutes since DateTime.MinValue, the
            // same unit that ToScrollUnits produces, so that the caller's ref value stays
            // consistent with the rest of the class.
            valueInMinutes = (uint)scrollPosition.Subtract(DateTime.MinValue).TotalMinutes;
            return true;
        }
		#endregion VerifyForLogicalDay

		#region NotifyHorizontalScroll
		private void NotifyHorizontalScroll()
		{
			// explicitly dirty the view
			//
			this.DirtyView();
		}
		#endregion NotifyHorizontalScroll
		
		#region OnVerticalScroll
		internal virtual void OnVerticalScroll(ScrollEventArgs args)
		{
		}
		#endregion OnVerticalScroll
		
		#region HScrollValueInMinutes
		/// <summary>
		/// Returns the horizontal scroll value in minutes
		/// </summary>
		public ulong HScrollValueInMinutes
		{
			get { return this.valueInMinutes; }
		}
		#endregion HScrollValueInMinutes

		#region SynchronizeHScroll
		internal void SynchronizeHScroll(DateTime dateTime, bool centerScrollThumb, bool fireEvent)
		{
			this.SynchronizeHScroll(dateTime, centerScrollThumb, fireEvent, UIAction.None);
		}

		internal void SynchronizeHScroll(DateTime dateTime, bool centerScrollThumb, bool fireEvent, UIAction uiAction)
		{
			// Preserve the old value so we can tell if the valueInMinutes decrease.
			ulong oldValueInMinutes = this.valueInMinutes;

			// update the internal hScrollValue
			bool changed							= this.SetValueInMinutes(this.ToScrollUnits(dateTime));

			// Pass the backward bias if the value decreased
			LogicalDayScrollDirectionBias bias = (this.valueInMinutes < oldValueInMinutes) 
				? LogicalDayScrollDirectionBias.Backward 
				: LogicalDayScrollDirectionBias.Forward;

			// This can move valueInMinutes again after the set above. The changed flag, however,
			// reflects only the first set.
			this.VerifyForLogicalDay(ref this.valueInMinutes, bias);

			// dirty the view
			//
			this.DirtyView();

			// ensure the scroll metrics are up to date
			//
			this.VerifyHorizontalMetrics();

			UltraWinScrollBar.ScrollBarInfo scrollBarInfo	= this.HScrollBarInfo;

			int min = this.HorizontalMin;
			int max = this.HorizontalMax;
			// The centred default is half the bar's range. It is replaced below unless centering
			// was requested.
			int newScrollValue = (max - min) / 2;

			if (false == centerScrollThumb)
			{
				// determine the date associated with the previous scroll position
				DateTime currentValue		= DateTime.MinValue.AddMinutes(oldValueInMinutes);

				int currentScrollValue		= scrollBarInfo.Value;

				// determine the distance between the previous position and the new date
				int newScrollValueDistanceFromStartOfView	= (int)dateTime.Subtract(currentValue).TotalMinutes;

				// determine the corresponding new scroll value
				newScrollValue			= currentScrollValue + newScrollValueDistanceFromStartOfView;
			}

			// ensure new scroll value is within the valid bounds of the scroll info
			newScrollValue			= Math.Max(newScrollValue, min);
			newScrollValue			= Math.Min(newScrollValue, max);

			// set the scroll value
			this.SetScrollValue(scrollBarInfo, newScrollValue);

			if (fireEvent)
			{
				if (changed)
					this.RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason.ScrollPosition, uiAction);
			}
		}
		#endregion SynchronizeHScroll

		#region HorizontalSmallChange
		/// <summary>
		/// Returns the distance between adjacent values in minutes.
		/// </summary>
		public int HorizontalSmallChange
		{
			get
			{
				DateTimeInterval primaryInterval							= this.timelineControl.PrimaryInterval;
				HorizontalScrollSettings scrollSettings						= null;
				bool hasScrollSettings										= this.timelineControl.GetHorizontalScrollSettings(out scrollSettings);

				TimeSpan smallChange										= (hasScrollSettings) ? 
																				  scrollSettings.SmallChange : 
																				  TimeSpan.Zero;
				// A positive SmallChange setting takes priority; otherwise one normal span of the
				// primary interval is used.
				TimeSpan timeSpan											= (smallChange > TimeSpan.Zero) ? 
																				  smallChange : 
																				  primaryInterval.NormalSpan;



				// A tick is at least one minute, so a sub-minute or zero span still gives a usable
				// step. For example, a 30-second span gives 1.
				this.minutesPerTick											= Math.Max((uint)timeSpan.TotalMinutes, 1);
				return (int)this.minutesPerTick;
			}
		}
		#endregion HorizontalSmallChange

		#region GetHorizontalScrollValue
		private bool GetHorizontalScrollValue(ulong currentValue, ScrollEventType scrollEventType, out ulong newValue)
		{
			newValue = currentValue;

			switch(scrollEventType)
			{
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				{
					// 1. Determine if we're going up/down
					// 2. Determine if we're doing a large/small change
					// 3. Calculate new value
					int											upDownScale				= (scrollEventType == ScrollEventType.SmallIncrement || 
																							   scrollEventType == ScrollEventType.LargeIncrement) ? 
																								1 : -1;
					bool										isSmall					= (scrollEventType == ScrollEventType.SmallIncrement || 
																							   scrollEventType == ScrollEventType.SmallDecrement);
					HorizontalScrollSettings					settings				= null;
					bool										hasSettings				= this.timelineControl.GetHorizontalScrollSettings(out settings);
					TimeSpan									timeSpan				= (hasSettings) ?
																									(isSmall) ?
																										settings.SmallChange :
																										settings.LargeChange :
																								  TimeSpan.Zero;
					DateTimeInterval							primaryInterval			= this.timelineControl.PrimaryInterval;
					TimeScaleResolution							resolution				= primaryInterval.TimeScaleResolution;
					int											interval				= primaryInterval.Interval;

					switch (resolution)
					{
						case TimeScaleResolution.Month:
						{
							// determine number of months to move
							//
							int                                 movement				=	(hasSettings) ?
																									(isSmall) ?
																										settings.SmallChangeMonth :
																										settings.LargeChangeMonth :
																								 0;


							// There is a default timeSpan to be used for small/large mon/year scroll change
							// If no month/year value is set, though, and there is a non-zero timeSpan set, 
							// still respect it
							//
							if (0 == movement && timeSpan > TimeSpan.Zero)
								return false;
							if (0 == movement)
								movement					= (isSmall) ? 
																	(interval) :         // small change
																    (6);                // large change

							// determine the current default date along a month interval
							//
							DateTime									currentDateTime			= this.FromScrollUnits(currentValue);

							// The date is snapped to the 1st of its month, so month steps always
							// land on month starts. For example, 17 March stepped by +1 gives 1
							// April.
							currentDateTime				= new DateTime(currentDateTime.Year, 
																		   currentDateTime.Month, 
																		   1);

							// we want to scroll start dates on month-boundaries so
                            // get the Next/Prev start-of-month value
							currentDateTime				= currentDateTime.AddMonths(movement * upDownScale);

							// convert back to scroll units
							//
							newValue					= this.ToScrollUnits(currentDateTime);

							// return indicating new scroll value has been calculated
							return true;
						}
						case TimeScaleResolution.Year:
						{
							// determine number of years to move
							//
							DateTime? defaultDateTime		= primaryInterval.GetSynchronizingDate();
							int                         movement			=	(hasSettings) ?
																					(isSmall) ?
																						settings.SmallChangeYear :
																						settings.LargeChangeYear :
																				0;

							// Copied from month: There is a default timeSpan to be used for small/large mon/year scroll change
							// If no month/year value is set, though, and there is a nonzero timeSpan set, still respect it.
							//
							if (0 == movement && timeSpan > TimeSpan.Zero)
								return false;
							if (0 == movement)
								movement					= (isSmall) ? 
																	(interval) :         // small change
																    (5);                 // large change

							DateTime currentDateTime		= this.FromScrollUnits(currentValue);

							// use a date to force a next/prev along a year interval
							int month						= 1;
							int day							= 1; 
							// The month and day come from the interval's synchronizing date, and
							// the day is clamped to the length of that month in the current year.
							// For example, a day of 29 in February of a non-leap year becomes 28.
							if (defaultDateTime != null)
							{
								month						=  defaultDateTime.Value.Month;
								int daysInMonth				= System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(currentDateTime.Year, month);
								day							= Math.Min(defaultDateTime.Value.Day, daysInMonth);
							}
							
							currentDateTime				= new DateTime(currentDateTime.Year, month, day);
							currentDateTime				= currentDateTime.AddYears(movement * upDownScale);

							// convert back to scroll units
							//
							newValue					= this.ToScrollUnits(currentDateTime);

							// return indicating new scroll value has been calculated
							return true;
						}
					}
					break;
				}
			}

			return false;
		}
		#endregion GetHorizontalScrollValue

		#region HorizontalLargeChange
		/// <summary>
		/// The largest value that can be added to the Value property.
		/// </summary>
		public int HorizontalLargeChange
		{
			get
			{
				HorizontalScrollSettings scrollSettings						= null;
				bool hasScrollSettings										= this.timelineControl.GetHorizontalScrollSettings(out scrollSettings);
					
				TimeSpan largeChange										= (hasScrollSettings) ? 
																				  scrollSettings.LargeChange : 
																				  TimeSpan.Zero;

				// A non-zero LargeChange setting is used directly in minutes.
				if (largeChange != TimeSpan.Zero)
					return (int)largeChange.TotalMinutes;


				// If no change amount is specified, use the number of visible columns.
				// The number of minutes per column might be different for
				// different intervals, so use the one of the current/primary interval.
				int firstColumnOffset;
				int lastColumnRemainder;
				int visibleColumnCount = this.timelineControl.Metrics.GetVisibleColumnCount(TimeSpan.Zero, out firstColumnOffset, out lastColumnRemainder);

				// A partly visible last column is not counted, so a large step never skips past
				// content the user could not fully see. For example, 8 columns with a partial last
				// one at 60 minutes per column gives 7 × 60 = 420.
				if (lastColumnRemainder > 0)
					visibleColumnCount--;

				// At least one column is always stepped, even when no full column fits.
				visibleColumnCount = Math.Max(visibleColumnCount, 1);

				int normalMinutesPreColumn									= (int)this.timelineControl.PrimaryInterval.NormalSpan.TotalMinutes;

				return visibleColumnCount * normalMinutesPreColumn;
			}
		}
		#endregion HorizontalLargeChange

		#region HorizontalMin
		/// <summary>
		/// Returns the smallest value that can be obtained from the Value property.
		/// </summary>
		public int HorizontalMin
		{
			get { return 0; }
		}
		#endregion HorizontalMin

		#region HorizontalMax
		/// <summary>
		/// Returns the largest value that can be obtained from the Value property.
		/// </summary>
		public int HorizontalMax
		{
			get
			{
				DateTimeInterval primaryInterval							= this.timelineControl.PrimaryInterval;
				TimeSpan horizontalScrollRange								= primaryInterval.HorizontalScrollRange;

				if (horizontalScrollRange != TimeSpan.Zero)
				{
					// With an explicit scroll range, the maximum is relative to the current
					// absolute minute value. This means it changes whenever the position changes.
					return (int)this.valueInMinutes + (int)horizontalScrollRange.TotalMinutes;
				}

				DateTime dateTime											= DateTime.MinValue;
				DateTimeRange visibleDateTimeRange							= this.GetVisibleDateTimeRange(out dateTime);
				int maxValue												= (int)visibleDateTimeRange.Range.TotalMinutes;

				// With no explicit scroll range, the bar spans ten screens of visible minutes. For
				// example, 1440 visible minutes gives 14400.
				return maxValue * 10;
			}
		}
		#endregion HorizontalMax

		#region GetVisibleDateTimeRange
		/// <summary>
		/// Returns the currently visible date and time range.
		/// </summary>
		public DateTimeRange GetVisibleDateTimeRange()
		{
			int[] args = new int[3];

			DateTime scrollPos;
			DateTimeRange range = this.GetVisibleDateTimeRange(out scrollPos, out args[0],
				out args[1], out args[2]);

			return range;
		}

		/// <summary>
		/// Returns the currently visible date and time range.
		/// </summary>
		public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos)
		{
			int[] args = new int[3];

			DateTimeRange range = this.GetVisibleDateTimeRange(out scrollPos,
				out args[0],
				out args[1],
				out args[2]);

			return range;
		}

		/// <summary>
		/// Returns the currently visible date and time range.
		/// </summary>
		public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out DateTime lastVisibleDateTime)
		{
			int[] args = new int[3];
			double pixelsPerMinute = 0d;

			DateTimeRange range = this.GetVisibleDateTimeRange(out scrollPos,
				out args[0],
				out args[1],
				out args[2],
				out pixelsPerMinute,
				out lastVisibleDateTime);

			return range;
		}

		/// <summary>
		/// Returns the currently visible date and time range.
		/// </summary>
		public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder)
		{
			double pixelsPerMinute = 0d;
			DateTimeRange range = this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

			return range;
		}

		/// <summary>
		/// Returns the visible time range and other info about the number of fully visible columns, the 
		/// number of pixels the first and last columns are, and the calculated area of each minute in pixels.
		/// </summary>
		/// <param name="firstColumnOffset"><para>In the case that the first column in view is only partially visible, 
		/// the returned value represents how many pixels of the column are missing. If the value is 0 then the first 
		/// column is fully visible.</para></param>
		/// <param name="lastColumnRemainder"><para>In the case that the last column in view is only partially visible, 
		/// the returned value respresents how many pixels it occupies. If the value is 0 then the last visible column 
		/// is fully visible.</para></param>
		public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute)
		{
			DateTime lastVisibleDateTime;
			return this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, 
				out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute, out lastVisibleDateTime);
		}

		/// <summary>
		/// Returns the visible time range and other info about the number of fully visible columns, the 
		/// number of pixels the first and last columns are, and the calculated area of each minute in pixels.
		/// </summary>
		/// <param name="firstColumnOffset"><para>In the case that the first column in view is only partially visible, 
		/// the returned value represents how many pixels of the column are missing. If the value is 0 then the first 
		/// column is fully visible.</para></param>
		/// <param name="lastColumnRemainder"><para>In the case that the last column in view is only partially visible, 
		/// the returned value respresents how many pixels it occupies. If the value is 0 then the last visible column 
		/// is fully visible.</para></param>
		public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute, out DateTime lastVisibleDateTime)
		{
			DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;

			scrollPos			= DateTime.MinValue.AddMinutes(this.valueInMinutes);

			TimeSpan offset		= TimeSpan.Zero;
			TimeSpan otherOffset = TimeSpan.Zero;
			// The visible range starts at the primary interval slot containing the scroll
			// position, not at the exact minute.
			DateTime start		= primaryInterval.Floor(scrollPos, out otherOffset, out offset);
			columnsInView		= this.timelineControl.Metrics.GetVisibleColumnCount(offset, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);
			DateTime end		= this.timelineControl.PrimaryInterval.GetNextDate(start, columnsInView);
			// The end is made inclusive by stepping back one second from the start of the next
			// slot.
			end					= end.AddSeconds(-1);

			// The same DateTimeRange instance is reused and modified in place, so callers holding
			// an earlier result see it change.
			if (this.visibleDateTimeRange == null)
				this.visibleDateTimeRange	= new DateTimeRange(start, end);
			else
				this.visibleDateTimeRange.Modify(start, end, false);

			lastVisibleDateTime	= end;

			// The last visible time is pulled back by the pixels the partial last column is
			// missing, rounded up to whole minutes. For example, 30 px at 0.5 px per minute gives
			// 60 minutes.
			if (lastColumnRemainder > 0)
			{
				TimeSpan lastColumnOffset	= TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelsPerMinute));
				lastVisibleDateTime			= lastVisibleDateTime.Subtract(lastColumnOffset);
			}

			return this.visibleDateTimeRange;
		}
		#endregion GetVisibleDateTimeRange

		#region OnHorizontalScrollValueChanged
		private void OnHorizontalScrollValueChanged(object sender, EventArgs args)
		{
			this.DirtyView();
		}
		#endregion OnHorizontalScrollValueChanged

		#region VerifyScrollValue

		internal void VerifyScrollValue(Orientation orientation)
		{
			this.VerifyScrollValue(orientation, null);
		}

		internal virtual void VerifyScrollValue(Orientation orientation, ScrollEventArgs eventArgs)
		{
			switch (orientation)
			{
				case Orientation.Horizontal:
				{
					if (eventArgs != null)
					{
						UltraWinScrollBar.ScrollBarInfo scrollBarInfo	= this.HScrollBarInfo;

						int largeChange									= this.HorizontalLargeChange;

						int maximum										= scrollBarInfo.MaximumDragValue - largeChange;
						// Thumb positions are kept at least one large change away from both ends
						// of the draggable range.
						int minimum										= scrollBarInfo.Minimum + largeChange; 

						int newScrollValue								= eventArgs.NewValue;

						if (newScrollValue > maximum || newScrollValue < minimum)
						{
							newScrollValue								= Math.Min(newScrollValue, maximum);
							newScrollValue								= Math.Max(newScrollValue, minimum);

							eventArgs.NewValue							= newScrollValue;
						}
					}

					break;
				}
			}
		}

		#endregion VerifyScrollValue

				#region SetValueInMinutes

		internal bool SetValueInMinutes(ulong value)
		{
			// A change is reported only when the minute value differs. No range or logical-day
			// checks happen here.
			bool changed = (value != this.valueInMinutes);

			this.valueInMinutes = value;

			return changed;
		}

		#endregion SetValueInMinutes

		#region DirtyView

		public void DirtyView()
		{
			this.timelineControl.DirtyControlElement(true);
		}

		#endregion DirtyView

		#region DefaultLogicalDayScrollDirectionBias

		public LogicalDayScrollDirectionBias DefaultLogicalDayScrollDirectionBias
		{
			get { return LogicalDayScrollDirectionBias.Forward; }
		}

		#endregion DefaultLogicalDayScrollDirectionBias

		#region GetDragScrollTimerInterval
		internal static int GetDragScrollTimerInterval(Orientation orientation, int container, int distanceFromOrigin)
		{
			// return a faster tick as the pointer gets farther from the origin. To do this we'll
			// use a distanceFactor that reflects the distance from the origin as a percentage
			// of the control.width or control.height divided by an empirically derived 
			// endpoint value for the timer interval.
			//
			int max = 500, min = 5;
			// The interval reaches its fastest rate once the pointer is 40% of the container away
			// from the origin.
			int end = (int)(container * 0.4f);

			// create a timer interval between 5 and 500 milliseconds
			//
			double delta	= (double)Math.Log(max / min);
			double factor	= (double)(distanceFromOrigin / (double)end);
			factor			= Math.Abs(factor * delta);

			int value		= (int)(max / Math.Pow(Math.E, factor));
			return Math.Max(value, 1);
		}
		#endregion GetDragScrollTimerInterval
		
		#region ToScrollUnits
		/// <summary>
		/// Maps a datetime to the scroll range
		/// </summary>
		public ulong ToScrollUnits(DateTime dateTime)
		{
			// Scroll units are whole minutes since DateTime.MinValue, with seconds truncated. For
			// example, 2 January of year 1 at 00:30 gives 1470.
			TimeSpan timeSpan		= dateTime.Subtract(DateTime.MinValue);
			ulong value				= (ulong)timeSpan.TotalMinutes;

			return value;
		}
		#endregion ToScrollUnits
		
		#region FromScrollUnits
		/// <summary>
		/// Returns the date value for the specified scroll units 
		/// </summary>
		public DateTime FromScrollUnits(ulong value)
		{
			return DateTime.MinValue.AddMinutes(value);
		}
		#endregion FromScrollUnits

		#region EnsureDateTimeVisible
		/// <summary>
		/// Scrolls the DateTime so that the specified datetime is visible. Returns a bool indicating 
		/// if the DateTime was visible.
		/// </summary>
		public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
		{
			return this.EnsureDateTimeVisibleHelper(dateTime, firstColumn, true, UIAction.None);
		}

		internal bool EnsureDateTimeVisibleHelper(DateTime value, bool firstColumn, bool alignSlot, UIAction uiAction)
		{
			UltraScheduleControlBase scheduleControl				= this.timelineControl.Control;

			DateTime result											= value;
			// A disabled target date is replaced by the enabled date that
			// EnabledStateFromDateRange returns, before any visibility test is done.
			bool enabled											= ElementUtilities.EnabledStateFromDateRange(scheduleControl, value, value, false, out result);

            if (enabled == false)
                value = result;

			int columnsInView;
			int firstColumnOffset, lastColumnRemainder;
			DateTime scrollPos;
			double pixelPerMinute;
			DateTimeRange visibleDateTimeRange = this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelPerMinute);

            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
			TimeSpan offset											= TimeSpan.Zero;
			DateTime visibleRangeStart								= visibleDateTimeRange.StartDateTime;
			DateTime visibleRangeEnd								= visibleDateTimeRange.EndDateTime;
            int primaryCellWidth = this.timelineControl.ColumnWidthResolved;
			int startRemainder										= (0 < firstColumnOffset) ? primaryCellWidth - firstColumnOffset : 0;

			// The visible bounds are narrowed to fully visible minutes. Partial columns at either
			// edge are trimmed, using pixel widths converted with floor.
			if (0 < lastColumnRemainder)
			{
				offset												= TimeSpan.FromMinutes(Math.Floor(lastColumnRemainder / pixelPerMinute));
				visibleRangeEnd										= visibleRangeEnd.Subtract(offset);
			}

			if (0 < startRemainder)
			{
				offset												= TimeSpan.FromMinutes(Math.Floor(startRemainder / pixelPerMinute));
				visibleRangeStart									= visibleRangeStart.Add(offset);
			}

			if (alignSlot)
			{
				TimeSpan localOffset								= TimeSpan.Zero;
				TimeSpan localOffset2								= TimeSpan.Zero;

				// The target is snapped to the start of its slot. When the target is not meant to
				// be first and the slot ends past the visible range, the slot end is used instead,
				// so that the whole slot becomes visible.
				value												= primaryInterval.Floor(value, out localOffset2, out localOffset);
				DateTime localValue									= value.Add(localOffset2);

				if (!firstColumn && localValue > visibleRangeEnd)
					value											= localValue;
			}

			// return true already
			if (!firstColumn && visibleRangeStart <= value && value <= visibleRangeEnd)
				return true;

			DateTime minDateTime									= scheduleControl.MinDate;
			DateTime maxDateTime									= scheduleControl.MaxDate;

			if (value > maxDateTime)
				value												= maxDateTime;

			// if we're not already in the first column, calculate where the new 
			// position should be.
			if (!firstColumn && value > scrollPos)
			{
				int colCount										= columnsInView - 1;

				if (0 < lastColumnRemainder)
				{
					offset											= TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelPerMinute));
					value											= value.Add(offset);
				}

				if (0 < firstColumnOffset || 0 < startRemainder)
				{
					colCount--;

					offset											= TimeSpan.FromMinutes(Math.Ceiling(startRemainder / pixelPerMinute));
					value											= value.Subtract(offset);
				}

				value												= primaryInterval.GetNextDate(value, colCount * -1);
			}


			// The minimum-date clamp runs after the column back-off, so stepping back can never go
			// before MinDate.
			if (value < minDateTime)
				value												= minDateTime;

			this.SynchronizeHScroll(value, false, true, uiAction);

			return true;
		}
		#endregion EnsureDateTimeVisible

		#region ClearColumnPositionCache
		public void ClearColumnPositionCache()
		{
			this.useCachedColumnPositions = false;
		}
		#endregion ClearColumnPositionCache

		#region GetColumnPositioningHelpers

		public Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> GetColumnPositioningHelpers(Rectangle containerBounds)
		{
			this.CalculateColumnPositions(containerBounds);

			return this.columnPositioningHelpers;
		}

		#endregion GetColumnPositioningHelpers

		#region CalculateColumnPositions

		private void CalculateColumnPositions(Rectangle containerBounds)
		{
			// Results are reused until ClearColumnPositionCache is called. Changes to the bounds
			// alone do not rebuild them.
			if (this.columnPositioningHelpers != null && this.useCachedColumnPositions)
				return;

			this.useCachedColumnPositions = true;

			UltraScheduleControlBase scheduleControl		= this.timelineControl.Control;
			TimelineMetricsBase      metrics					= this.timelineControl.Metrics;
			Rectangle workingBounds							= containerBounds;
			DateTimeIntervalsCollectionBase visibleIntervals = this.timelineControl.VisibleIntervals;

			if (this.columnPositioningHelpers == null)
				this.columnPositioningHelpers				= new Dictionary<DateTimeInterval, List<ColumnPositioningHelper>>(visibleIntervals.Count);
			else
				this.columnPositioningHelpers.Clear();

			// For a zero or negative width the dictionary stays empty, but the cache flag is still
			// set.
			if (containerBounds.Width <= 0)
				return;

			UIElementBorderStyle borderStyle							= this.timelineControl.BorderStyle;

			DateTime visibleDateTimeStart					= DateTime.MinValue;
			DateTimeRange visibleDateTimeRange				= this.GetVisibleDateTimeRange(out visibleDateTimeStart);
			DateTimeInterval primaryInterval				= this.timelineControl.PrimaryInterval;
			int defaultChildWidth							= metrics.GetColumnHeaderWidth(primaryInterval);

			// For the split lines between the day and the other intervals to line up with the logical day, 
			// we need to take it into account for each other interval.
			//
			bool isLogicalDaySet							= primaryInterval.SupportsLogicalDay;
			TimeSpan normalSpan								= primaryInterval.NormalSpan;
			TimeSpan logicalDayOffset						= TimeSpan.Zero;
			TimeSpan logicalDayDuration						= UltraCalendarInfo.defaultLogicalDayDuration;
			bool hasLogicalDayProperties					= isLogicalDaySet
				? this.timelineControl.GetLogicalDayProperties(out logicalDayOffset, out logicalDayDuration)
				: false;

			if (hasLogicalDayProperties && logicalDayOffset < TimeSpan.Zero)
				Debug.Fail("We should not have a negative logical day value");

			TimeSpan primaryIntervalOffset					= TimeSpan.Zero;
			TimeSpan primaryIntervalScrollOffset			= TimeSpan.Zero;

			// ---- each visible interval ---- //

			// anchor alignment
			primaryInterval.Floor(visibleDateTimeStart, out primaryIntervalScrollOffset, out primaryIntervalOffset);

			int firstColumnOffset							= 0;
			int lastColumnRemainder							= 0;
			double pixelsPerMinute							= 0d;
			int columnCount									= metrics.GetVisibleColumnCount(primaryIntervalOffset, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

			List<ColumnPositioningHelper> primaryIntervalHelpers = new List<ColumnPositioningHelper>(columnCount);

			// Initialize the container bounds and inflate by the first column offset
			//
			containerBounds.X										-= firstColumnOffset;
			containerBounds.Width									+= firstColumnOffset;

			DateTime columnStart									= visibleDateTimeRange.StartDateTime;

			for (int c = 0; c < columnCount; c++)
			{
				Rectangle					child						= containerBounds;
				child.Width												= defaultChildWidth;

				int								height						= metrics.ColumnMetrics[primaryInterval].HeaderHeight;
				child.Height											= height;
				child.Y													= containerBounds.Bottom - height;

				// We need to get the next date first so it can be used in the logical day code.
				DateTime next = primaryInterval.GetNextDate(columnStart, true);

				// If the logical day is set, the next date for the end of the range needs to be the column start + the normal span.
				DateTime next_forLogicalDay = (isLogicalDaySet)
					? columnStart.Add(normalSpan)
					: next;

				next_forLogicalDay	= next_forLogicalDay.AddSeconds(-1);

				primaryIntervalHelpers.Add(new ColumnPositioningHelper(child, columnStart, next_forLogicalDay));

				columnStart										= next;

				containerBounds.X										+= defaultChildWidth;
				containerBounds.Width									-= defaultChildWidth;
			}

			// containerBounds is restored to the unshifted bounds before the upper rows are laid
			// out one below another.
			containerBounds											= workingBounds;

			// ---- each additional interval ---- //

			int intervalDepthIterator = -1;

			foreach (DateTimeInterval interval in visibleIntervals)
			{
				intervalDepthIterator++;

				if (interval == primaryInterval)
					continue;

				int height												= metrics.ColumnMetrics[interval].HeaderHeight;
				DateTime endTime										= visibleDateTimeRange.EndDateTime;
				bool hasUTCOffset										= interval.HasUtcOffset;
				DateTime timeZoneAwareStartTime							= visibleDateTimeStart;

				if (hasUTCOffset)
				{
					// Intervals with a UTC offset are laid out in their own time zone, so the
					// visible range is converted before it is floored.
					timeZoneAwareStartTime								= timeZoneAwareStartTime.ToUniversalTime();
					endTime												= endTime.ToUniversalTime();

                    interval.TranslateRangeForTimeZone(ref timeZoneAwareStartTime, ref endTime);
				}

				TimeSpan otherOffset									= TimeSpan.Zero;
				DateTime additionalStart								= interval.Floor(timeZoneAwareStartTime, out otherOffset, out primaryIntervalOffset);
				List<ColumnPositioningHelper> additionalIntervalHelpers	= new List<ColumnPositioningHelper>();

                // If the range has a logical day set, we have to filter the values in the rows above, so it aligns 
                // with the primary row.
                //
                if (hasLogicalDayProperties)
                {
                    // A positive logical-day offset starts the upper row one default day earlier,
                    // so the day that overlaps the first primary column is not missed. A negative
                    // offset extends the end instead.
                    if (logicalDayOffset > TimeSpan.Zero)
                    {
                        additionalStart = additionalStart.Subtract(UltraCalendarInfo.defaultLogicalDayDuration);
                    }
                    else if (logicalDayOffset < TimeSpan.Zero)
                    {
                        endTime = endTime.Add(logicalDayOffset.Duration());
                    }
                }

				while (additionalStart < endTime)
				{
					DateTime additionalNext							= interval.GetNextDate(additionalStart, true);

					// We should subtract a second here because the range end is not 
					// inclusive.
					DateTime additionalEnd							= additionalNext.AddSeconds(-1);

                    Rectangle additionalRectangle = GetAdditionalIntervalRect(
                        workingBounds, containerBounds.Top, height, interval,
                        primaryIntervalHelpers, additionalStart, additionalEnd, pixelsPerMinute,
                        hasLogicalDayProperties, logicalDayOffset, logicalDayDuration, hasUTCOffset);

					// exit out of the loop entirely. we've gone over our visible column count (primary interval)
					//
					if (additionalRectangle.Width < 0)
						break;

					if (additionalRectangle.Width > 0)
					{
						additionalIntervalHelpers.Add(new ColumnPositioningHelper(additionalRectangle, additionalStart, additionalEnd));
					}

					additionalStart								= additionalNext;
				}

				this.columnPositioningHelpers.Add(interval, additionalIntervalHelpers);
				containerBounds.Y									+= height;
				containerBounds.Height								-= height;
			}

			// ---- primary interval ---- //
			this.columnPositioningHelpers.Add(primaryInterval, primaryIntervalHelpers);
		}

		#region GetAdditionalIntervalRect

		private static Rectangle GetAdditionalIntervalRect(
			Rectangle containerBounds, 
			int top, 
			int height, 
			DateTimeInterval interval, 
			List<ColumnPositioningHelper> primaryIntervalHelpers, 
			DateTime startTime, 
			DateTime endTime, 
			double pixelsPerMinute, 
			bool isLogicalDaySet, 
			TimeSpan logicalDayOffset, 
			TimeSpan logicalDayDuration, 
			bool hasUtcOffset)
		{
			Rectangle	containerRectangle	= containerBounds;
			containerRectangle.Y			= top;
			containerRectangle.Height		= height;

			int rowCount					= primaryIntervalHelpers.Count;

			// An empty primary row gives an empty rectangle. The caller then skips it without
			// stopping the loop.
			if (rowCount == 0)
				return Rectangle.Empty;

			DateTime primaryIntervalBegin	= primaryIntervalHelpers[0].Start;
			DateTime primaryIntervalEnd		= primaryIntervalHelpers[rowCount - 1].End;

			// If the logical day is set, we have to translate it so our check below works.
			// 
			if (isLogicalDaySet)
			{
				interval.TranslateRangeForLogicalDay(ref startTime, ref endTime, logicalDayOffset, logicalDayDuration);

				// After logical-day translation, a slot lying entirely outside the primary columns
				// is dropped.
				if (startTime > primaryIntervalEnd || endTime < primaryIntervalBegin)
					return Rectangle.Empty;
			}

			ColumnPositioningHelper	firstHit		= null;
			ColumnPositioningHelper	lastHit			= null;
			DateTime firstDate						= DateTime.MinValue;
			DateTime lastDate						= DateTime.MaxValue;

			for (int i = 0; i < rowCount; i++)
			{
				ColumnPositioningHelper	primaryIntervalHelper	= primaryIntervalHelpers[i];
				DateTime				start					= primaryIntervalHelper.Start;
				DateTime				end						= primaryIntervalHelper.End;

				if (hasUtcOffset)
				{
					start										= start.ToUniversalTime();
					end											= end.ToUniversalTime();

					interval.TranslateRangeForTimeZone(ref start, ref end);

					if (0 == i)
					{
						// For UTC-offset intervals, a slot that ends before the first translated
						// primary column is off-screen to the left.
						if (endTime < start)
						{
							return Rectangle.Empty;
						}
					}
				}

				if (null == firstHit)
				{
					// The search finds the primary columns containing the slot's start and end. A
					// slot edge outside every column leaves the matching side at the full
					// container edge.
					if (startTime >= start && startTime < end)
					{
						firstHit				= primaryIntervalHelper;
						firstDate				= start;
					}
				}

				if (null == lastHit)
				{
					if (endTime <= end && endTime > start)
					{
						lastHit					= primaryIntervalHelper;
						lastDate				= end;
					}
				}

				if (null != firstHit && null != lastHit)
					break;
			}

			if (null != firstHit)
			{
				TimeSpan firstDiff												= startTime.Subtract(firstDate);
				int firstDiffMinutes											= (int)firstDiff.TotalMinutes;

				// The edges are inset by the minutes between the slot edge and the column
				// boundary. For example, a slot starting 90 minutes into a column at 0.5 px per
				// minute starts 45 px to the right of the column's left edge.
				int firstInsetPixels											= (int)(pixelsPerMinute * firstDiffMinutes);
				int newLeft														= firstHit.Rect.Left + firstInsetPixels;
				containerRectangle.X											= newLeft;
			}

			if (null != lastHit)
			{
				TimeSpan lastDiff												= lastDate.Subtract(endTime);
				int lastDiffMinutes												= (int)lastDiff.TotalMinutes;

				int lastInsetPixels												= (int)(pixelsPerMinute * lastDiffMinutes);
				int newRight													= lastHit.Rect.Right - lastInsetPixels;
				containerRectangle.Width										= newRight - containerRectangle.Left;
			}

			// The result is clipped to the container, so slots that start before the view begin at
			// its left edge.
			containerRectangle.X												= Math.Max(containerRectangle.X, containerBounds.Left);
			containerRectangle.Width											= Math.Min(containerRectangle.Width, containerBounds.Right - containerRectangle.X);

			return containerRectangle;
		}
		#endregion GetAdditionalIntervalRect

		#endregion CalculateColumnPositions

		#region IsLastHeader

		internal bool IsLastHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
		{
			if (null == headerElement)
				return false;

			DateTimeInterval dateTimeInterval										= headerElement.DateTimeInterval;
			Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> helpers		= this.GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);

			List<ColumnPositioningHelper> helperList								= null;
			helpers.TryGetValue(dateTimeInterval, out helperList);

			if (null == helperList)
				return false;

			// The check compares the header's visible index with the last helper position for its
			// interval. A header whose interval has no helpers is never last.
			return headerElement.VisibleIndex == helperList.Count - 1;
		}

		#endregion IsLastHeader

		#region IsFirstButtonHeader

		internal bool IsFirstButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
		{
			bool? first																= false;
			bool? last			                                                    = null;
			this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref first, ref last);

			if (first == null)
				return false;

			return first.Value;
		}

		#endregion IsFirstButtonHeader

		#region IsLastButtonHeader

		internal bool IsLastButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
		{
			bool? first																= null;
			bool? last																= false;
			this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref first, ref last);

			if (last == null)
				return false;

			return last.Value;
		}

		#endregion IsLastButtonHeader

		#region IsFirstOrLastButtonHeader

		// This method holds the common logic of the IsFirstButtonHeader and IsLastButtonHeader methods. 
		// A bool out parameter would have been simpler and require less code 
		// but bool? is used for consistency with the checked state out parameters in other elements.
		//
		internal void IsFirstOrLastButtonHeader(
			ColumnHeaderAreaUIElement headerAreaElement, 
			ColumnHeaderUIElement headerElement, 
			ref bool? first, 
			ref bool? last)
		{
			if (null == headerElement)
				return;

			DateTimeInterval dateTimeInterval										= headerElement.DateTimeInterval;
			Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> helpers		= this.GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);

			List<ColumnPositioningHelper> helperList								= null;
			helpers.TryGetValue(dateTimeInterval, out helperList);

			if (null == helperList)
				return;

			int requiredSize														= 
				DateNavigationButtonUIElement.ElementSize.Width + 
				DateNavigationButtonUIElement.ElementPadding.Width * 2;

			// Passing null for first or last skips that side's scan. Both callers use this to
			// compute only the side they need.
			if (first.HasValue)
			{
				first																= false;
				int c																= helperList.Count;

				for (int i = 0; i < c; i++)
				{
					ColumnPositioningHelper positioningHelper						= helperList[i];

					// Columns too narrow to hold a navigation button plus padding on both sides
					// are ignored. The first or last header is therefore the first or last column
					// that can show a button.
					if (positioningHelper.Rect.Width < requiredSize)
						continue;

					first															= headerElement == positioningHelper.Element;
					break;
				}
			}

			if (last.HasValue)
			{
				last																= false;

				for (int i = helperList.Count - 1; i >= 0; i--)
				{
					ColumnPositioningHelper positioningHelper						= helperList[i];

					if (positioningHelper.Rect.Width < requiredSize)
						continue;

					last															= headerElement == positioningHelper.Element;
					return;
				}
			}
		}

		#endregion IsFirstOrLastButtonHeader

		#region ColumnPositioningHelpers

		internal Dictionary<DateTimeInterval, List<ColumnPositioningHelper>> ColumnPositioningHelpers
		{
			get { return this.columnPositioningHelpers; }
		}

		#endregion ColumnPositioningHelpers

		#region ColumnPositioningHelper class

		internal class ColumnPositioningHelper
		{
			public ColumnHeaderUIElement				Element;
			public Rectangle							Rect				= Rectangle.Empty;
			public DateTime								Start				= DateTime.MinValue;
			public DateTime								End					= DateTime.MinValue;

			#region Constructor

			public ColumnPositioningHelper(Rectangle rect, DateTime start, DateTime end)
			{
				this.Rect									= rect;
				this.Start									= start;
				this.End									= end;
			}

			#endregion Constructor

			#region ToString

			public override string ToString()
			{
				return String.Format("{0} {1}", this.Rect, String.Format("{0}-{1}", this.Start.ToString("MM/dd/yy hh:mm"), this.End.ToString("MM/dd/yy hh:mm")));
			}

			#endregion ToString
		}

		#endregion ColumnPositioningHelper class

		#region DirtyHorizontalMetrics
		/// <summary>
		/// Convenience method to dirty the horizontal scroll bar metrics.
		/// </summary>
		public void DirtyHorizontalMetrics()
		{
			this.DirtyHorizontalMetrics(true);
		}

		/// <summary>
		/// Convenience method to dirty the horizontal scroll bar metrics.
		/// </summary>
		public void DirtyHorizontalMetrics(bool dirtyView)
		{
			this.hScrollDirty = true;

			if (dirtyView)
				this.DirtyView();
		}
		#endregion DirtyHorizontalMetrics
		
		#region DirtyVerticalMetrics
		/// <summary>
		/// Convenience method to dirty the vertical scroll bar metrics.
		/// </summary>
		public virtual void DirtyVerticalMetrics()
		{
		}
		#endregion DirtyVerticalMetrics
		
		#region DirtyMetrics
		/// <summary>
		/// Convenience method to dirty the scroll bar metrics.
		/// </summary>
		public void DirtyMetrics()
		{
			this.DirtyHorizontalMetrics();
			this.DirtyVerticalMetrics();
		}
		#endregion DirtyMetrics

		#region VerifyHorizontalMetrics
		internal void VerifyHorizontalMetrics()
		{
			if (this.hScrollDirty)
			{
				// The flag is cleared before HScrollBarInfo is read. That getter calls back into
				// this method, and the cleared flag keeps the call from recursing.
				this.hScrollDirty								= false;

				UltraWinScrollBar.ScrollBarInfo scrollBarInfo	= this.HScrollBarInfo;

				scrollBarInfo.Minimum							= this.HorizontalMin;
				scrollBarInfo.SmallChange						= this.HorizontalSmallChange;
				scrollBarInfo.LargeChange						= this.HorizontalLargeChange;

				int newValue								    = this.HorizontalMax;
				scrollBarInfo.Maximum						    = newValue;

				// The bar's Value is relative while valueInMinutes is absolute, so the thumb is
				// parked in the middle of the range to leave room to scroll both ways. For
				// example, a Maximum of 14400 gives a Value of 7200.
				this.SetScrollValue(scrollBarInfo, newValue / 2);
			}
		}
		#endregion VerifyHorizontalMetrics

		#region ProcessMousePan
		internal void ProcessMousePan(Orientation orientation, int delta)
		{
			this.ProcessTaperedScroll(orientation, delta, UIAction.ScrollByMousePan);
		}
		#endregion ProcessMousePan

		#region ProcessDragScroll
		internal void ProcessDragScroll(Orientation orientation, int delta)
		{
			this.ProcessTaperedScroll(orientation, delta, UIAction.ScrollByDragging);
		}
		#endregion ProcessDragScroll

		#region ProcessTaperedScroll
		internal virtual void ProcessTaperedScroll(Orientation orientation, int delta, UIAction uiAction)
		{
			int upDownScale								= (delta >= 0) ? 1 : -1;

			ScrollEventType scrollEventType				= (upDownScale > 0) ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

			bool canScroll = false;
			switch (orientation)
			{
				case Orientation.Vertical:
					canScroll							= this.timelineControl.Metrics.HasVerticalScrollBar();
					break;
				case Orientation.Horizontal:
					canScroll							= this.timelineControl.Metrics.HasHorizontalScrollBar;
					break;
			}
			
			if (canScroll)
				this.Scroll(orientation, scrollEventType, uiAction);
		}
		#endregion ProcessTaperedScroll
		
		#region ProcessOnMouseWheel
		internal virtual void ProcessOnMouseWheel(MouseEventArgs e)
		{
		}
		#endregion ProcessOnMouseWheel

		#region RaiseVisibleDateTimeRangeChanged
		internal virtual void RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason reason, UIAction uiAction)
		{
		}
		#endregion
		
		#region Scroll
		/// <summary>
		/// Scrolls the element in a specific orientation
		/// </summary>
		internal void Scroll(Orientation orientation, ScrollEventType scrollEventType)
		{
			this.Scroll(orientation, scrollEventType, UIAction.None);
		}

		/// <summary>
		/// Scrolls the element in a specific orientation
		/// </summary>
		internal void Scroll(Orientation orientation, ScrollEventType scrollEventType, UIAction action)
		{
			// Mouse-wheel actions step by the system wheel-lines setting; all other actions step
			// by a single line.
			int lines = action == UIAction.ScrollByMouseWheel ? SystemInformation.MouseWheelScrollLines : 1;
			this.Scroll(orientation, scrollEventType, action, lines);
		}

		#region Scroll method with lines parameter

		/// <summary>
		/// Scrolls the element in a specific orientation
		/// </summary>
		internal void Scroll(Orientation orientation, ScrollEventType scrollEventType, UIAction action, int lines)
		{
			int change									= 0;

			// We can get here through the wheel processing of the MouseWheelRouter.
			// In that case the scroll bar can be null, e.g. we're scrolling the daterow area when there 
			// is only a vertical scroll bar.
			UltraWinScrollBar.ScrollBarInfo scrollBarInfo = this.GetScrollBarInfo(orientation);

			if (scrollBarInfo == null)
				return;

			switch (scrollEventType)
			{
				case ScrollEventType.SmallIncrement:
					// The lines multiplier applies only to small changes. Large changes always
					// move by one LargeChange.
					change						= scrollBarInfo.SmallChange * lines;
					break;
				case ScrollEventType.SmallDecrement:
					change						= scrollBarInfo.SmallChange * (lines * -1);
					break;
				case ScrollEventType.LargeIncrement:
					change						= scrollBarInfo.LargeChange;
					break;
				case ScrollEventType.LargeDecrement:
					change						= scrollBarInfo.LargeChange * -1;
					break;
			}
          
			// The result is clamped to the draggable range, which is smaller than Maximum by the
			// thumb size.
			int newValue						= scrollBarInfo.Value + change;
			newValue							= Math.Min(newValue, scrollBarInfo.MaximumDragValue);
			newValue							= Math.Max(newValue, scrollBarInfo.Minimum);

			try
			{
                // Only calls with no UI action count as programmatic. While this flag is set,
                // OnScroll_Horizontal skips its ScrollCompleted notification. The finally block
                // clears the flag even if scrolling throws.
                this.isScrollingProgrammatically = (action == UIAction.None);

				switch (orientation)
				{
					case Orientation.Vertical:
						scrollBarInfo.Value				= newValue;
						break;
					case Orientation.Horizontal:
					
						ScrollEventArgs scrollArgs			= new ScrollEventArgs(scrollEventType, scrollBarInfo.Value, newValue);
						this.OnHorizontalScroll(scrollArgs);
					
						// The bar's Value is only moved when the new value is strictly inside
						// Minimum and Maximum. At either end, only the minute position changes.
						if (newValue > scrollBarInfo.Minimum && newValue < scrollBarInfo.Maximum)
							this.SetScrollValue(scrollBarInfo, newValue);
						break;
				}

				this.Notify(orientation, scrollEventType, action);
			}
			finally
			{
				this.isScrollingProgrammatically = false;
			}

			if (orientation == Orientation.Horizontal)
				this.NotifyHorizontalScroll();
		}
		#endregion Scroll method with lines parameter

		#region GetScrollBarInfo

		internal virtual UltraWinScrollBar.ScrollBarInfo GetScrollBarInfo(Orientation orientation)
		{
			switch (orientation)
			{
				case Orientation.Vertical:
				{
					return null;
				}
				case Orientation.Horizontal:
				{
					return this.HScrollBarInfo;
				}
			}
			return null;
		}

		#endregion GetScrollBarInfo

		#endregion Scroll

		#region Dispose
		public virtual void Dispose()
		{
			// Unsubscribe from the resize of the timeline area.
			//
			if (this.timelineControl.Control != null)
				this.timelineControl.Control.Resize -= new EventHandler(this.OnTimelineAreaResize);
		}
		#endregion Dispose

		#region OnTimelineAreaResize
		internal virtual void OnTimelineAreaResize()
		{
			// The view is not dirtied here, because VerifyHorizontalMetrics right after recomputes
			// the bar and re-centres its value.
			this.DirtyHorizontalMetrics(false);
			this.VerifyHorizontalMetrics();

			this.DirtyVerticalMetrics();
			this.VerifyVerticalMetrics();
		}
		#endregion //OnTimelineAreaResize	

		#region OnTimelineAreaResize
		private void OnTimelineAreaResize(object sender, EventArgs e)
		{
			this.OnTimelineAreaResize();
		}
		#endregion //OnTimelineAreaResize	

		#region VerifyVerticalMetrics
		internal virtual void VerifyVerticalMetrics()
		{
		}
		#endregion VerifyVerticalMetrics
		
		#region SetScrollValue
		private void SetScrollValue(UltraWinScrollBar.ScrollBarInfo scrollBarInfo, int value)
		{
			try
			{
				scrollBarInfo.Value				= value;
			}
			catch
			{
				// If setting the Value throws, Maximum is raised to the requested value and the
				// thumb is placed at the largest drag value instead.
				DateTime tryDateTime			= this.FromScrollUnits((ulong)value);
				scrollBarInfo.Maximum			= value;
				scrollBarInfo.Value				= scrollBarInfo.MaximumDragValue;
			}
		}
		#endregion SetScrollValue
	}
}
