using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// UltraDayView is an activity display control that presents the user with a series of columns that represents a moving window of time in
	/// which appointments are displayed as vertical sections. The time span for each day in the UltraDayView control is divided into slots
	/// of a configurable size. Each visible column represents the currently visible time slots of a particular day.
	/// </summary>
	public partial class UltraDayView
		: ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager
		, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
		/// <summary>
		/// Called when the control's CalendarLook property has been
		/// modified
		/// </summary>
		protected override void OnCalendarLookChanged( CalendarLookChangedEventArgs e )
		{
			base.OnCalendarLookChanged( e );

			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				PropertyIds id = (PropertyIds)e.PropChangeInfo.PropId;

				switch ( id )
				{
						#region Appointment Appearance

					case PropertyIds.AppointmentAppearance:

						// A null Trigger means the whole appearance was replaced, so font-driven
						// heights are recalculated just as for an explicit font size or bold
						// change.
						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.BoldAsDefault ) ||
							null != e.PropChangeInfo.FindPropId( FontDataPropIds.SizeInPoints ) ||
							null != e.PropChangeInfo.FindPropId( AppearancePropIds.FontData ) ||
							e.PropChangeInfo.Trigger == null)
						{
							// Reset the size of the AppointmentsUIElement
							this.Metrics.Dirty( DayViewMetric.TimeSlotHeight );
							this.AllDayEventManager.Dirty();
						}

						this.ControlUIElement.DirtyChildElements( );
						break;

						#endregion //Appointment Appearance

						#region HolidayAppearance

					case PropertyIds.HolidayAppearance:

						// The holiday text is rendered in the all day event area so we
						// need to dirty the row height for that.
						//
						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.BoldAsDefault ) ||
							 null != e.PropChangeInfo.FindPropId( FontDataPropIds.SizeInPoints ) )
						{
							this.AllDayEventManager.Dirty( );
						}

						this.ControlUIElement.DirtyChildElements( );
						break;
						#endregion HolidayAppearance

						#region All Day Event Appearance

					case PropertyIds.AllDayEventAppearance:

						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.BoldAsDefault ) ||
							 null != e.PropChangeInfo.FindPropId( FontDataPropIds.SizeInPoints ) )
						{
							this.AllDayEventManager.Dirty( );
						}

						this.ControlUIElement.DirtyChildElements( );
						break;

						#endregion //All Day Event Appearance

						#region Date Header Appearances

					case PropertyIds.DayHeaderAppearance:
					case PropertyIds.TodayHeaderAppearance:
					case PropertyIds.OwnerHeaderAppearance:
						{
							// Only font changes alter header heights. DirtyCachedHeights handles
							// those, and any other change only needs a repaint of the child
							// elements.
							if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.BoldAsDefault ) ||
								 null != e.PropChangeInfo.FindPropId( FontDataPropIds.SizeInPoints ) )
							{
								this.DirtyCachedHeights( );
							}
							else
							{
								this.ControlUIElement.DirtyChildElements( );
							}
						}
						break;

						#endregion //Date Header Appearances

						#region ScrollbarLook

					case PropertyIds.ScrollBarLook:
						{
							// The scroll bar look is copied only when the whole look object was
							// replaced, shown by a null Trigger. A sub-property change reaches the
							// scroll bar through the shared object.
							if ( null == e.PropChangeInfo.Trigger && null != this.timeSlotScrollBar )
								this.timeSlotScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;

							this.ControlUIElement.DirtyChildElements( );
						}
						break;
						#endregion //ScrollbarLook

					default:
						this.ControlUIElement.DirtyChildElements( );
						break;
				}
			}
			else
			{
				this.ControlUIElement.DirtyChildElements( );
			}
		}

		internal protected override void OnViewStyleChanged( ViewStyle newValue )
		{
			base.OnViewStyleChanged( newValue );

			// The column group scroll bar copies the time slot bar's resolved style, so both bars
			// always match.
			this.TimeSlotScrollBar.ViewStyle = newValue == ViewStyle.Office2007 ? ScrollBarViewStyle.Office2007 : ScrollBarViewStyle.Default;

			ScrollBarInfo csb = this.ColumnGroupScrollBar;
			if ( null != csb )
				csb.ViewStyle = this.TimeSlotScrollBar.ViewStyle;

			this.DirtyCachedHeights( );
			this.VerifyCurrentTimeIndicatorVisibility( );
			this.ControlUIElement.DirtyChildElements( );
		}

		#region Private methods

		protected ScrollEventHandler ScrollHandler
		{
			get
			{
				if (this.scrollHandler == null) {
					this.scrollHandler = new ScrollEventHandler(this.OnScroll);
				}
				return this.scrollHandler;
			}
		}

		// Holds a reference to a cached EventHandler reference.
		//
		protected EventHandler ScrollValueChangedHandler
		{
			get
			{
				if (this.scrollValueChangedHandler == null) {
					this.scrollValueChangedHandler = new EventHandler(this.OnScrollValueChanged);
				}
				return this.scrollValueChangedHandler;
			}
		}

		/// <summary>
		/// for a better event forwarding
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnScrollValueChanged( object sender, System.EventArgs args )
		{
			this.OnScrollValueChanged(  );
		}

		/// <summary>
		/// Called when the value of the time slot scroll bar has changed
		/// </summary>
		protected void OnScrollValueChanged()
		{			
		}

		/// <summary>
		/// Use to forward the manual scrollevents
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnScroll( object sender, System.Windows.Forms.ScrollEventArgs args )
		{
			this.OnScroll( args );
		}

		/// <summary>
		/// TimeslotScrolling
		/// </summary>
		/// <param name="args"></param>
		protected void OnScroll( System.Windows.Forms.ScrollEventArgs args )
		{
			this.FirstVisibleTimeSlotIndex = args.NewValue;
		}

		/// <summary>
		/// Use to forward the manual scrollevents
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnColumnGroupScrollValueChanged( object sender, System.EventArgs args )
		{
			this.OnColumnGroupScrollValueChanged();
		}

		/// <summary>
		/// Called when the value of the column group scroll bar has changed
		/// </summary>
		protected void OnColumnGroupScrollValueChanged()
		{			
		}

		/// <summary>
		/// Use to forward the manual scrollevents
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnColumnGroupScroll( object sender, System.Windows.Forms.ScrollEventArgs args )
		{
			this.OnColumnGroupScroll( args );
		}

		/// <summary>
		/// Column and group scrolling
		/// </summary>
		/// <param name="args"></param>
		protected void OnColumnGroupScroll( System.Windows.Forms.ScrollEventArgs args )
		{
			switch ( this.ColumnScrollingResolved )
			{
				case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
				case DayViewColumnScrolling.ColumnsAcrossGroups:
				case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
				{
					// Keep the current scroll position so that should the scroll metrics change at least we can
					// preserve the distance we've scrolled.
					//
					this.ColumnScrollPosition = args.NewValue;
					break;
				}
				case DayViewColumnScrolling.GroupScrollbarOnly:
				{
					this.GroupScrollPosition = args.NewValue;
					break;
				}
			}
		}
		#endregion //Private methods	
	
		#region Internal methods & properties

		internal int GetLogicalColumnIndex( int groupIndex, int columnIndex )
		{
			int numLogicalOwners = this.LogicalOwnerCount;
			int totalNumberOfVisibleDays = this.VisibleDays.Count;

			switch ( this.groupingStyle )
			{
				case DayViewGroupingStyle.OwnerWithinDate:
					// Flattens a (group, column) pair into one logical index. Example: with 3
					// logical owners and OwnerWithinDate, group 2 column 1 maps to 2*3+1 = 7.
					return groupIndex * numLogicalOwners + columnIndex;

				case DayViewGroupingStyle.DateWithinOwner:
					// Here each group holds one column per visible day, so the stride is the
					// visible day count instead of the owner count.
					return groupIndex * totalNumberOfVisibleDays + columnIndex;

				default:
				case DayViewGroupingStyle.NoGrouping:
					return columnIndex;
			}
		}

		internal int GetTimeSlotPositionInDescriptor( int timeSlotIndex, bool additionalTimeZone )
		{
			TimeSlotsCollection timeSlots = additionalTimeZone ? this.TimeSlotsAdditionalTimeZone : this.TimeSlots;

			// An out-of-range index yields position 0 rather than throwing.
			if ( timeSlotIndex < 0 || timeSlotIndex >= timeSlots.Count )
				return 0;

			int timeSlotInterval = ( int )TimeSlotInterval;

			if ( !additionalTimeZone )
			{
				// Slots within the first hour are positioned by their index.
				//
				int timeSlotsInFirstHour = this.TimeSlotsInFirstHour;
				if ( timeSlotIndex < timeSlotsInFirstHour )
					return timeSlotIndex;


				// Position of the slot inside its hour. Example: a 15 minute interval and a slot
				// starting at 10:45 gives 45/15 = 3.
				return ( timeSlots[timeSlotIndex].StartTime.Minute
					/ timeSlotInterval );
			}
			else
				return ( timeSlots[timeSlotIndex].StartTime.Minute
					/ timeSlotInterval );
		}

		internal int GetColumnWidth( int columnIndex )
		{
			int dayAreaWidth = this.Metrics.DayAreaWidth;
			int visibleColumnCount = this.InViewColumns.Count;

			// A single column, or none, takes the whole day area; this also keeps the divisor
			// below from being zero.
			if ( visibleColumnCount < 2 )
				return dayAreaWidth;

			int evenColumnWidth;
			int resultColumnWidth;

			// Integer division by the cumulative edge rather than by column: each column is the
			// difference of two rounded edges, so widths differ by at most one pixel and always
			// sum exactly to DayAreaWidth. Example: width 100 over 3 columns gives edges 33, 66,
			// 100, so widths 33, 33, 34.
			evenColumnWidth = dayAreaWidth * ( columnIndex + 1 ) / visibleColumnCount;
			if ( columnIndex > 0 )
				evenColumnWidth -= dayAreaWidth * columnIndex / visibleColumnCount;

			resultColumnWidth = evenColumnWidth;

			return resultColumnWidth;
		}

		internal int GetWidthOfPreceedingColumns( int currentColumnIndex )
		{
			if ( currentColumnIndex < 1 )
				return 0;

			int dayAreaWidth = this.Metrics.DayAreaWidth;
			int visibleColumnCount = this.InViewColumns.Count;

			// With fewer than two in-view columns the whole day area width is returned, not zero,
			// for any index above zero.
			if ( visibleColumnCount < 2 )
				return dayAreaWidth;

			// Uses the same rounded edge formula as GetColumnWidth, so this value equals the sum
			// of the widths of columns 0..currentColumnIndex-1. Example: width 100, 3 columns,
			// index 2 gives 200/3 = 66.
			return dayAreaWidth * currentColumnIndex / visibleColumnCount;
		}

		internal void ConfigureTimeSlotScrollBar()
		{
			if ( this.Metrics.NeedTimeSlotScrollBar )
			{
				if ( null == this.timeSlotScrollBar )
				{
					this.timeSlotScrollBar = new ScrollBarInfo(this, Orientation.Vertical, this.Appearances);

					this.timeSlotScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
					this.timeSlotScrollBar.Scroll += this.ScrollHandler;
					this.timeSlotScrollBar.ValueChanged += this.ScrollValueChangedHandler;
					this.timeSlotScrollBar.SmallChange = 1;

					this.ResetTimeSlotScrollbarMetrics();
				}
				else if ( false == this.cachedNeededTimeSlotScrollBar )
				{
					this.cachedNeededTimeSlotScrollBar = true;
					this.ResetTimeSlotScrollbarMetrics();
				}

				if ( this.timeSlotScrollbarMetricsDirty )
				{
					// Setting LargeChange is important so that the scollbar stays in sync with the visible
					// time slots when using transparent grouping style.
					// 
					this.timeSlotScrollBar.LargeChange = this.TotalVisibleTimeSlots;

					this.timeSlotScrollBar.Initialize( 0, 
						this.LargestAllowableFirstVisibleTimeSlotIndex, 
						1, 
						this.timeSlotScrollBar.LargeChange );

					// Clamps the first visible slot after the range shrinks, for example after a
					// resize shows more slots, so the view never scrolls past the last slot.
					if ( this.FirstVisibleTimeSlotIndex > this.LargestAllowableFirstVisibleTimeSlotIndex )
						this.FirstVisibleTimeSlotIndex = this.LargestAllowableFirstVisibleTimeSlotIndex;
					
					// need this in case the FirstVisibleTimeSlotIndex didn't really change
					// and the initialize fires the event - the scrollbar will then show the old, incorrect
					// slot
					this.timeSlotScrollBar.Value = this.FirstVisibleTimeSlotIndex;

					this.timeSlotScrollbarMetricsDirty = false;
				}
			}
			else if ( null != this.timeSlotScrollBar )
			{
				this.cachedNeededTimeSlotScrollBar = false;
			}
		}

		internal void ConfigureColumnGroupScrollBar()
		{
			if ( this.Metrics.NeedColumnGroupScrollBar )
			{
				if ( null == this.columnGroupScrollBar )
				{
					this.columnGroupScrollBar = new ScrollBarInfo(this, Orientation.Horizontal, this.Appearances);

					this.columnGroupScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
					this.columnGroupScrollBar.Scroll += new ScrollEventHandler( this.OnColumnGroupScroll );
					this.columnGroupScrollBar.ValueChanged += new EventHandler( this.OnColumnGroupScrollValueChanged );
					this.columnGroupScrollBar.SmallChange = 1;

					this.ResetColumnGroupScrollbarMetrics();
				}

				if ( this.columnGroupScrollbarMetricsDirty )
				{
					int pageSize = 1;
					int max = 1;
					int currentValue = 0;

					switch ( this.ColumnScrollingResolved )
					{
						case DayViewColumnScrolling.ColumnsAcrossGroups:
							pageSize = this.InViewColumnCount;
							currentValue = this.ColumnScrollPosition;
							// The maximum is the highest first-visible position. Example: 10
							// logical columns with 4 in view allow positions 0 to 6.
							max = this.LogicalColumnCount - pageSize;
							break;

						case DayViewColumnScrolling.GroupScrollbarOnly:
							pageSize = this.InViewGroupCount;
							currentValue = this.GroupScrollPosition;
							max = this.LogicalGroupCount - pageSize;
							break;

						case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
						case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
							// Scrolling here is within one group, so the page and the range are
							// per-group column counts. The zero checks keep an empty layout from
							// dividing by zero.
							pageSize = this.InViewGroupCount > 0
								? this.InViewColumnCount / this.InViewGroupCount
								: 0;

							currentValue = this.ColumnScrollPosition;
							max = this.LogicalGroupCount > 0
								? this.LogicalColumnCount / this.LogicalGroupCount - pageSize
								: 0;
							break;
					}

					// Initialize can raise ValueChanged, so Value is assigned afterward to restore
					// the stored position.
					this.columnGroupScrollBar.Initialize( 0, max, 1, pageSize);

					this.columnGroupScrollBar.Value = currentValue;

					this.columnGroupScrollbarMetricsDirty = false;
				}
			}
			else if ( null != this.columnGroupScrollBar )
			{
				// Handlers are removed before Dispose, so a scroll bar that is no longer needed
				// leaves no subscriptions on this control when it is dropped.
				this.columnGroupScrollBar.Scroll -= new ScrollEventHandler( this.OnColumnGroupScroll );
				this.columnGroupScrollBar.ValueChanged -= new EventHandler( this.OnColumnGroupScrollValueChanged );

				this.columnGroupScrollBar.Dispose();
				this.columnGroupScrollBar = null;
			}
		}

		internal void ResetColumnGroupScrollbarMetrics()
		{
			this.columnGroupScrollbarMetricsDirty = true;
		}

		internal bool IsDateTimeInSelectedTimeSlotRange( DateTime dateTime, Owner owner )
		{
			// When grouping is on, a selection applies only to the active owner's columns. With
			// NoGrouping the owner is ignored.
			if ( DayViewGroupingStyle.NoGrouping != this.groupingStyle
				&& owner != this.activeOwner )
				return false;

			// Both ends are inclusive, so a time equal to the range end counts as selected.
			if ( dateTime < this.SelectedTimeSlotRange.StartDateTime
				|| dateTime > this.SelectedTimeSlotRange.EndDateTime )
				return false;

			return true;
		}

		internal bool DisplayAppointmentInAllDayEventArea( Appointment appointment )
		{
			// Check for the AllowAllDayEvents flag. Note that AllDayEvent property still
			// has priority over everything.
			//
			if ( !this.CalendarInfo.AllowAllDayEvents )
				return false;

			if ( appointment.AllDayEvent )
				return true;

			// If the appointment is being resized in the all-day area.
			//
			if ( null != this.allDayEventResizeInfo && appointment == this.allDayEventResizeInfo.AppointmentBeingResized )
				return true;

			// Strictly more than one day: an appointment lasting exactly 24 hours stays in the
			// time slot area.
			return ( appointment.EndDateTime - appointment.StartDateTime ).TotalDays > 1;
		}

		/// <summary>
		/// Uses a depth first search to locate the UIElement associated with the
		/// given appointment.
		/// </summary>
		/// <param name="appointment">Find the UIElement of this appointment</param>
		/// <param name="date">the date that you are rendering</param>
		/// <returns>The first UIElement that is associated with the given appointment and date</returns>
		internal Infragistics.Win.UIElement GetUIElementFromAppointment( Appointment appointment, System.DateTime date )
		{
			MainUIElement mainDayViewElement =
				this.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
			if ( null == mainDayViewElement )
				return null;

			UIElementsCollection mainElements = mainDayViewElement.ChildElements;

			// Check for the type of element and call the appropriate method.
			int count = mainElements.Count;
			UIElement retValue = null;

			// first the day areas
			for ( int i = 0; i < count; i++ )
			{
				UIElement column = mainElements[ i ];

				if ( column is GroupUIElement )
				{
					// In DateWithinOwner, groups are per owner, so only the active owner's group
					// is searched. In other styles every group is searched.
					if ( this.groupingStyle != DayViewGroupingStyle.DateWithinOwner
						|| ( (GroupUIElement)column ).FirstColumn.Owner == this.ActiveOwner )
					{
						DayAreaUIElement dayAreaElement =
							column.GetDescendant(typeof( DayAreaUIElement )) as DayAreaUIElement;

						if ( null != dayAreaElement )
						{
							retValue = this.GetUIElementFromAppointmentHelper( appointment, date, dayAreaElement );

							if ( null != retValue )
								return retValue;
						}
					}
				}
				else if ( column is DayAreaUIElement )
				{
					retValue = this.GetUIElementFromAppointmentHelper( appointment, date, column as DayAreaUIElement );

					if ( null != retValue )
						return retValue;

					// A bare DayAreaUIElement means the layout is ungrouped, so there is only one
					// day area and the search stops here.
					break;
				}
			}

			AllDayEventAreaUIElement allDayEventAreaElement = null;

			for ( int i = 0; i < count; i++ )
			{
				UIElement column = mainElements[ i ];

				if ( column is GroupUIElement )
				{
					if ( this.groupingStyle == DayViewGroupingStyle.DateWithinOwner &&
						( (GroupUIElement)column ).FirstColumn.Owner != this.ActiveOwner )
						continue;

					allDayEventAreaElement = column.GetDescendant(typeof( AllDayEventAreaUIElement )) as AllDayEventAreaUIElement;

					if ( null == allDayEventAreaElement )
						continue;

					break;
				}
				else if ( column is HeadingAreaUIElement )
				{
					allDayEventAreaElement = column.GetDescendant(typeof( AllDayEventAreaUIElement )) as AllDayEventAreaUIElement;

					break;
				}
			}

			if ( null != allDayEventAreaElement )
			{
				// If we are scrolling to this appointment, then scroll the all day events into view.
				// 
				if ( null != this.clickToAddAppointment && appointment == this.clickToAddAppointment )
					retValue = this.AllDayEventManager.ScrollClickToAddAppointmentIntoView( );

				if ( null == retValue )
					retValue = this.GetUIElementFromAppointmentHelper( appointment, date, allDayEventAreaElement );

				if ( null != retValue )
					return retValue;
			}

			return null;
		}

		private UIElement GetUIElementFromAppointmentHelper( Appointment appointment,
			System.DateTime date,
			DayAreaUIElement dayAreaElement )
		{
			DayUIElement dayElement = null;
			AppointmentUIElement apptElement = null;

			for ( int i = 0; i < dayAreaElement.ChildElements.Count; i++ )
			{
				dayElement = dayAreaElement.ChildElements[ i ] as DayUIElement;

				if ( dayElement != null )
				{
					// Compares only the date part of the element. The caller's date is expected to
					// have no time part, or it never matches.
					if ( dayElement.Date.Date == date )
					{
						for ( int appts = 0; appts < dayElement.ChildElements.Count; appts++ )
						{
							apptElement = dayElement.ChildElements[ appts ] as AppointmentUIElement;
							if ( null != apptElement &&
								apptElement.Appointment.IsSameAppointment( appointment ) )
								return apptElement;
						}
					}
				}
			}

			return null;
		}

		private UIElement GetUIElementFromAppointmentHelper( Appointment appointment,
			System.DateTime date,
			AllDayEventAreaUIElement allDayEventAreaElement )
		{
			if ( appointment == null )
				return null;

			AllDayEventUIElement allDayEventElement = null;

			for ( int i = 0; i < allDayEventAreaElement.ChildElements.Count; i++ )
			{
				allDayEventElement = allDayEventAreaElement.ChildElements[ i ] as AllDayEventUIElement;
				if ( null != allDayEventElement &&
					appointment.IsSameAppointment( allDayEventElement.AllDayEvent as Appointment ) )
					return allDayEventElement;
			}

			return null;
		}

		internal int GetStartingTimeSlotIndexForAppointmentOnDate( Appointment appointment, DateTime date )
		{
			int indexOfStart;
			int indexOfEnd;

			this.GetTimeSlotIndexForAppointmentOnDate( appointment, date, out indexOfStart, out indexOfEnd );
			return indexOfStart;
		}

		internal int GetEndingTimeSlotIndexForAppointmentOnDate( Appointment appointment, DateTime date )
		{
			int indexOfStart;
			int indexOfEnd;

			this.GetTimeSlotIndexForAppointmentOnDate( appointment, date, out indexOfStart, out indexOfEnd );
			return indexOfEnd;
		}

		internal void GetTimeSlotIndexForAppointmentOnDate( Appointment appointment, DateTime date, out int indexOfStart, out int indexOfEnd )
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			TimeSlotsCollection slots = this.TimeSlots;

			System.DateTime effectiveDate = date.Date;
			calendarInfo.ApplyLogicalDayOffset( ref effectiveDate );

			DateTime appointStart = UltraCalendarInfo.RemoveSeconds( appointment.StartDateTime );
			DateTime appointEnd = UltraCalendarInfo.RemoveSeconds( appointment.EndDateTime );

			// Init return value to first item on the date
			indexOfStart = 0;
			// Defaults cover the case where no slot matches: the appointment spans from the first
			// slot to the last slot of the day.
			indexOfEnd = slots.Count - 1;
			bool foundStartSlot = false,
				foundEndSlot = false;

			TimeSpan duration = appointEnd.Subtract( appointStart );

			int count = slots.Count;

			TimeSpan diff1 = appointStart.Subtract( effectiveDate );
			// Appointments that begin before the effective date clamp to 0 minutes so the search
			// starts at the first slot.
			int startMinutes = Math.Max( ( int )diff1.TotalMinutes, 0 );

			int interval = ( int )TimeSlotInterval;

			// start searching at the surrounding time interval
			int startingIndex = Math.Max( startMinutes / interval - 1, 0 );

			bool isOffice2007 = ViewStyleResolved == ViewStyle.Office2007;
			for ( int i = startingIndex; i < count; i++ )
			{
				TimeSlot ts = slots[ i ];

				TimeSpan startTime = ts.OffsetFromDayStart;
				TimeSpan endTime = ts.TimeSpanned; // gets the time relative to the day the slot is on

				DateTime slotStartTime = effectiveDate.Add( startTime );
				DateTime slotEndTime = slotStartTime.Add( endTime );

				// An appointment that is larger than one day must not affect the slots
				// across days. So look for the first slot that is on the same date as
				// the appointment start time and appointment end time lies either in that
				// slot or later.
				//
				if ( isOffice2007 )
				{
					// Starting slot is the one which contains the appointment start time.
					//
					if ( appointStart.Date < slotStartTime.Date )
					{
						// If the appointment starts on a previous day then set the starting slot
						// to the first slot and proceed as if we found it.
						//
						indexOfStart = 0;
						foundStartSlot = true;
					}

					// A slot contains the start when the start is at or after the slot's start and
					// at or before its last whole minute, so an appointment starting exactly at
					// the next slot's start is not matched here.
					if ( slotStartTime <= appointStart && slotEndTime.Subtract( new TimeSpan( 0, 1, 0 ) ) >= appointStart )
					{
						duration = appointEnd.Subtract( appointStart );
						int appDurationMinutes = ( int )duration.TotalMinutes;

						duration = appointStart.Subtract( slotStartTime );
						int minsAhead = ( int )duration.TotalMinutes;

						indexOfStart = i;
						// Office2007 derives the end from the duration instead of searching for
						// it. Example: 45 minutes with 30 minute slots gives count1 = 1, so the
						// end is start+1, or start+2 if the start falls mid-slot.
						int count1 = appDurationMinutes / interval;

						// Despite being on same date because of daylight saving level changes the count can
						// end up being 0. Fix that.
						//
						count1 = Math.Max( count1, 1 );

						// Round off indexOfEnd to the end of the slot.
						//
						indexOfEnd = indexOfStart + count1;

						// Scenario1: +------++-------++-------+
						//                 +++++++
						// If the appointment start time is not right at the beginning of the
						// slot then add an extra slot as in the above picture.
						//
						if ( minsAhead > 0 )
							indexOfEnd = indexOfEnd + 1;

						// Max index should be index of the last slot for the day.
						//
						indexOfEnd = Math.Min( indexOfEnd, slots.Count - 1 );

						foundStartSlot = foundEndSlot = true;

						break;
					}

					if ( foundStartSlot && !foundEndSlot && slotStartTime <= appointEnd && slotEndTime >= appointEnd )
					{
						// The slot that contains the appointment end time is the ending slot.
						indexOfEnd = i;
						foundEndSlot = true;
					}
				}
				else
				{
					// A zero-length appointment that starts exactly on a slot boundary occupies
					// only that slot.
					if ( slotStartTime == appointStart &&
						duration == TimeSpan.Zero )
					{
						indexOfStart = indexOfEnd = i;
						foundStartSlot = foundEndSlot = true;
					}

					if ( !foundStartSlot &&
						slotStartTime <= appointStart &&
						slotEndTime.Subtract( new TimeSpan( 0, 1, 0 ) ) >= appointStart )
					{
						indexOfStart = i;
						foundStartSlot = true;

						if ( TimeSpan.Zero == duration )
						{
							indexOfEnd = i;
							foundEndSlot = true;
						}
					}

					// The end test uses >= on the slot end, so an end that falls exactly on a
					// boundary also matches the earlier slot. Because the loop goes in order, the
					// earlier slot is the one chosen.
					if ( !foundEndSlot &&
						slotStartTime <= appointEnd &&
						slotEndTime >= appointEnd ) // includes entire slot, even partially
											 // contained slot, such as an end time of 10:30 meaning
											 // we need to display a slot starting at 10:00 and going up
											 // to before 10:15 to display the 15 minute increment
					{
						indexOfEnd = i;
						foundEndSlot = true;
					}
				}

				// The loop stops only after both slots are found. Otherwise any index left unset
				// keeps its default of 0 or the last slot.
				if ( foundStartSlot )
				{
					if ( foundEndSlot )
						break; // leave the scope of the for loop
				}
			}
		}

		/// <summary>
		/// This member gets the starting time of an appointment or event for the given physical
		/// date. If an event exists for multiple days then this member will return the start time
		/// of the event only for the given portion of the event.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		internal DateTime GetStartingDateTimeForAppointmentOnDay( Appointment appointment, DateTime date )
		{
			DateTime startingDate;
			DateTime endingDate;

			// Check to see if the start time to compare with is now actually on a different date this should only
			// happen in the AllDayEvent area where an event that occurs across multiple days should be spanned
			// accross columns
			if ( appointment.StartDateTime.Date != date )
			{
				startingDate = date;
				endingDate = date;

				// This handles the situation where the user has adjusted the logical day so that an event that is
				// outside of the logical day displays correctly in the AllDayEvent area
				this.CalendarInfo.GetLogicalDayExtent( date, out startingDate, out endingDate );

				if ( startingDate > appointment.StartDateTime )
					return startingDate;
				// The start date of the appointment is part of the logical day being displayed
				// the start must be the actual start date and time
				return appointment.StartDateTime;
			}
			// The start date of the appointment is the date of the cell
			// the start must be the actual start time
			return appointment.StartDateTime;
		}

		/// <summary>
		/// This method gets the ending DateTime of an appointment for the given physical date. For an
		/// appointment that occurs across multiple days only the portion that falls within the given
		/// date will be returned. This allows an event to be split into X events and then displayed
		/// in each column as though each portion were a standalone with the same duration as the
		/// part of the events duration that falls within the given start and end times.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		internal DateTime GetEndingDateTimeForAppointmentOnDay( Appointment appointment, DateTime date )
		{
			DateTime startingDate;
			DateTime endingDate;

			// Check to see if the end time to compare with is now actually on a different date this should only
			// happen in the AllDayEvent area where an event that occurs across multiple days should be spanned
			// accross columns
			if ( appointment.EndDateTime.Date != date )
			{
				startingDate = date;
				endingDate = date;

				this.CalendarInfo.GetLogicalDayExtent( date, out startingDate, out endingDate, false );

				// Clips the end to the logical day's end when the appointment runs past it.
				if ( endingDate < appointment.EndDateTime )
					return endingDate;
				// The end date of the appointment is part of the logical day being displayed
				// the end must be the actual end date and time
				return appointment.EndDateTime;
			}
			// The end date of the appointment is the date of the cell
			// the end must be the actual end time
			return appointment.EndDateTime;
		}

		/// <summary>
		/// Scrolls the time slots so that the given appointment is in view.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="date"></param>
		/// <returns>True if the time slots were scrolled.</returns>
		internal bool ScrollAppointmentIntoView( Appointment appointment, System.DateTime date )
		{
			if ( this.DisplayAppointmentInAllDayEventArea( appointment ) )
			{
				return false;
			}

			// If the time slot that contains the appointment is not visible then
			// scroll the time slots to make it visible.
			//
			int startingSlotIndex = this.GetStartingTimeSlotIndexForAppointmentOnDate(
				appointment, date );

			// Only the start slot is tested, so a long appointment whose start is visible counts
			// as in view even if its end is not.
			if ( startingSlotIndex < this.firstVisibleTimeSlotIndex ||
				startingSlotIndex > this.LastVisibleTimeSlotIndex )
			{
				// Capped at the largest allowable first index, so scrolling to a late appointment
				// puts it lower in the view rather than past the last slot.
				this.FirstVisibleTimeSlotIndex = Math.Min( this.LargestAllowableFirstVisibleTimeSlotIndex, startingSlotIndex );

				return true;
			}

			return false;
		}

		internal void ScrollBy( int numberOfTimeSlots )
		{
			int oldValue = this.FirstVisibleTimeSlotIndex;
			this.FirstVisibleTimeSlotIndex += numberOfTimeSlots;
			// The scroll bar is reset only when the index really changed, for example not when the
			// setter clamped a scroll at the limit.
			if ( oldValue != this.FirstVisibleTimeSlotIndex )
			{
				this.ResetTimeSlotScrollbarMetrics();
			}
		}

		internal bool IsAppointmentInView( Appointment appointment, System.DateTime date )
		{
			if ( this.DisplayAppointmentInAllDayEventArea( appointment ) )
				return true;

			int index = this.GetStartingTimeSlotIndexForAppointmentOnDate( appointment, date );
			if ( index >= this.firstVisibleTimeSlotIndex &&
				index <= this.LastVisibleTimeSlotIndex )
			{
				return true;
			}

			return false;
		}

		internal void HideAppointmentToolTip()
		{
			if ( this.toolTip != null )
			{
				this.toolTip.Hide();

				// The tooltip is disposed and rebuilt on next use, not hidden and reused, so the
				// ToolTip property has to create a new instance.
				this.toolTip.Dispose();
				this.toolTip = null;
			}
		}

		internal void DisplayAppointmentToolTip( Appointment appointment, Rectangle displayRect )
		{
			// Don't show the tooltip while dragging.
			if ( this.appointmentDragData != null )
				return;

			// If an inplace edit is pending or the InPlaceEditor is in edit
			// mode then do not show the tooltip
			if ( this.InPlaceApptEditManager.EditIsPending ||
				this.InPlaceApptEditManager.EditInProgress )
				return;

			string toolTipText = UltraScheduleControlBase.GetAppointmentToolTipText( appointment );
			this.DisplayAppointmentToolTip( appointment, toolTipText, displayRect );
		}

		internal void DisplayAppointmentToolTip( Appointment appointment,
			String toolTipText,
			Rectangle displayRect )
		{
			BeforeAppointmentToolTipDisplayedEventArgs e =
				new BeforeAppointmentToolTipDisplayedEventArgs( appointment, toolTipText );
			this.FireEvent( DayViewEventIds.BeforeAppointmentToolTipDisplayed, e );
			if ( e.Cancel )
				return;

			// Use the possibly changed value of ToolTipText from the event args.
			//
			toolTipText = e.ToolTipText;

			this.ToolTip.Owner = ScheduleUtilities.FindForm( this );

			// appointment elements must use a certain font
			try
			{
				Font appFont = new System.Drawing.Font(
					DayView.AppointmentUIElement.FONT_NAME,
					DayView.AppointmentUIElement.FONT_SIZE );

				this.ToolTip.Font = appFont;

				// Disposing right after assignment relies on the tooltip keeping its own copy or a
				// derived font. If it keeps the reference, this order must change.
				appFont.Dispose();
			}
			catch
			{
				//nothing to do; As we set the default text  the font from the DeviceContext
				//will be used
			}

			// Use the minimum width that is used for the specific ViewStyle
			//
			int minWidth = this.ViewStyleResolved == ViewStyle.Office2007 ? 0 : UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH;

			this.ShowToolTip( toolTipText, displayRect, minWidth );
		}

		// Displays tool tips when the user moves the mouse over a holiday.
		//
		internal void DisplayHolidayToolTip( Holiday appointment,
			String toolTipText,
			Rectangle displayRect )
		{
			BeforeHolidayToolTipDisplayedEventArgs e =
				new BeforeHolidayToolTipDisplayedEventArgs( appointment, toolTipText );
			this.FireEvent( DayViewEventIds.BeforeHolidayToolTipDisplayed, e );
			if ( e.Cancel )
				return;

			// Use the possibly changed value of ToolTipText from the event args.
			//			
			if ( !e.HasToolTipText )
				return;
			toolTipText = e.ToolTipText;

			this.ToolTip.Owner = ScheduleUtilities.FindForm( this );

			// appointment elements must use a certain font
			try
			{
				Font appFont = new System.Drawing.Font(
					DayView.AppointmentUIElement.FONT_NAME,
					DayView.AppointmentUIElement.FONT_SIZE );

				this.ToolTip.Font = appFont;

				appFont.Dispose();
			}
			catch
			{
				//nothing to do; As we set the default text  the font from the DeviceContext
				//will be used
			}

			// Use the minimum width that is used for the specific ViewStyle
			//
			int minWidth = this.ViewStyleResolved == ViewStyle.Office2007 ? 0 : UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH;

			this.ShowToolTip( toolTipText, displayRect, minWidth );
		}

		internal bool IsStateActive( UltraDayViewState state )
		{
			// Every flag in state must be set. A composite mask is true only when all of its bits
			// are active.
			return ( this.CurrentState & state ) == state;
		}

		internal TimeSlotUIElement TimeSlotNearestPoint( Point point, bool restrictPointToTimeSlotArea )
		{
			if ( restrictPointToTimeSlotArea )
			{
				DayAreaUIElement dayArea = this.DayAreaNearestPoint( point );

				if ( null == dayArea )
					return null;

				Rectangle rect = this.ControlUIElement.RectInsideBorders;
				// The scroll bar strip is excluded so points over the vertical scroll bar do not
				// resolve to a slot.
				rect.Width -= this.ScrollBarWidth;
				rect.Y = dayArea.RectInsideBorders.Y;
				rect.Height = dayArea.RectInsideBorders.Height;

				if ( false == rect.Contains( point ) )
					return null;
			}

			DayUIElement dayElement = this.DayNearestPoint( point );

			if ( null == dayElement )
				return null;

			// Get the day ui element corresponding to the nearest point's date for the active owner.
			//
			if ( point.X < dayElement.Rect.Left || point.X >= dayElement.Rect.Right )
			{
				Owner owner = this.ActiveOwner;

				System.DateTime date;

				if ( this.SelectedVisibleDays.Count > 0 )
					date = this.SelectedVisibleDays[ 0 ].Date;
				else
				{
					if ( this.SelectedTimeSlotRange.HasSelectionDate )
					{
						date = this.SelectedTimeSlotRange.StartDateTime;
						// Seconds are dropped from the selection start before the logical
						// offset is subtracted.
						date = new DateTime( date.Year, date.Month, date.Day, date.Hour, date.Minute, 0 );
					}
					else
						date = this.InViewColumns[ 0 ].Date;

					// Take into account the logical day offset.
					//
					date = date.Subtract( this.CalendarInfo.LogicalDayOffset ).Date;
				}

				if ( dayElement.Date != date )
				{
					object[] args = null != owner
						? new object[] { owner, date }
					: new object[] { date };

					DayUIElement newDayElement = this.UIElement.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.DayView.DayUIElement ), args ) as DayUIElement;

					if ( null != newDayElement )
						dayElement = newDayElement;
				}
			}

			// count numbers only TimeSlotUIElement children, because other child types, such as
			// appointments, are mixed in among them.
			for ( int i = 0, count = -1; i < dayElement.ChildElements.Count; i++ )
			{
				UIElement child = dayElement.ChildElements[ i ];

				// Exact type match, so subclasses of TimeSlotUIElement are skipped.
				if ( child.GetType() == typeof( Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement ) )
				{
					count++;

					// A point above the first time slot or below the last time slot
					// resolves to that time slot.
					//
					bool aboveFirstSlot = count == 0 && point.Y < child.Rect.Top;
					// Points above the first slot or below the last one clamp to that slot, so
					// dragging outside the area still selects the edge slot.
					bool belowLastSlot = count == this.TotalVisibleTimeSlots - 1 && point.Y > child.Rect.Bottom;

					if ( !aboveFirstSlot && !belowLastSlot &&
						( point.Y < child.Rect.Top || point.Y > child.Rect.Bottom ) )
						continue;

					return (TimeSlotUIElement)child;
				}
			}

			return null;
		}

		#endregion //Internal methods & properties

		#region Private methods		

		/// <summary>
		/// Handles the actual opening of the appointment dialog
		/// </summary>
		/// <param name="appointment"></param>
		private void DoAppointmentDoubleClick( Appointment appointment )
		{
			if ( this.AutoAppointmentDialog )
			{
				this.InPlaceApptEditManager.EndCurrentEdit( false, true );

				// Bail if after the event the in-place edit is still in edit mode.
				//
				if ( this.InPlaceApptEditManager.EditInProgress )
					return;

				this.CalendarInfo.DisplayAppointmentDialog( appointment );
			}
		}
		#endregion //Private methods		
	}	
}
