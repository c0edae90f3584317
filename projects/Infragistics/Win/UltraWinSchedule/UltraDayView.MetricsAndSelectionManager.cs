using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.ScheduleSharedMethods;
using Infragistics.Win.UltraWinSchedule.DayView;
namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView

	/// <summary>
	/// UltraDayView class.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase,
										IUltraLicensedComponent,
										ISelectionManager
										, ISilentTextBoxOwner
										, IEmbeddableEditorOwner
										, IValidatorClient
	{
		#region Private Vars

		private int firstVisibleColumnIndex = 0;
		private int firstVisibleGroupIndex = 0;
		private ApptDisplayInfo tooltipLayout;
		private DayViewInvertColumnsOption invertDisplayGroups = DayViewInvertColumnsOption.Default;
		private BreakStyleForPrinting breakStyleForPrinting = BreakStyleForPrinting.Default;




		// A given moment in time only allows for 1 drag op. at a time. 
		// so, this shouldnt be an array or anything.

		#endregion Private Vars

		#region Internal Members

		internal int FirstVisibleTimeSlotIndex
		{
			// The backing field is not re-clamped when the slot count or visible count changes, so
			// the getter lowers it lazily. Code that reads the field directly can therefore see a
			// stale value larger than the allowed maximum.
			get 
			{ 
				// The value is checked against the largest allowed index any time it is accessed.
				//
				if (firstVisibleTimeSlotIndex > LargestAllowableFirstVisibleTimeSlotIndex)
					firstVisibleTimeSlotIndex = LargestAllowableFirstVisibleTimeSlotIndex;
				return firstVisibleTimeSlotIndex;
			}
			set
			{
				if (value != firstVisibleTimeSlotIndex)
				{
					// The clamp runs before TimeSlots is indexed, so out-of-range requests such as
					// -5 or 1000 become 0 or the largest allowed index and never index outside the
					// collection.
					int index = 0;
					if (value < 0)
					{
						// We dont want to set it below 0.
						index = 0;
					}
					else if (value > LargestAllowableFirstVisibleTimeSlotIndex)
					{
						// Limit index to largest allowed
						index = LargestAllowableFirstVisibleTimeSlotIndex;
					}
					else
					{
						index = value;
					}

					// Fire the before scroll event
					BeforeDayViewScrollEventArgs beforeScrollEvent = new BeforeDayViewScrollEventArgs(this.TimeSlots[index]);
					
					// We should only fire these events when not initializing.
					if (!initializing)
					{
						this.FireEvent(DayViewEventIds.BeforeScroll, beforeScrollEvent);
					}
					
					// If not cancelled, update the property. Update it anyway
					// if initializing to avoid extra scrolls
					//
					if (false == beforeScrollEvent.Cancel || initializing)
					{
						firstVisibleTimeSlotIndex = index;
						
						// Forces the column scroll buttons to be refreshed.
						this.InViewColumns.ResetShowMoreItemsIndicators();

						this.ControlUIElement.DirtyChildElements(false);
						this.ControlUIElement.Invalidate(true);
						
						if (!initializing)
						{
							// Fire the after scroll event.
							AfterDayViewScrollEventArgs afterScrollEvent = new AfterDayViewScrollEventArgs(this.TimeSlots[this.firstVisibleTimeSlotIndex]);
							this.FireEvent(DayViewEventIds.AfterScroll, afterScrollEvent);
						}

						// If we are editing an appointment and scroll so that it is not visible
						// the edit must be cancelled.
						if (this.InPlaceApptEditManager.EditInProgress)
						{
							// All-day appointments sit in the fixed all-day area and stay visible
							// at any scroll position, so scrolling never ends their edit.
							if (this.DisplayAppointmentInAllDayEventArea(InPlaceApptEditManager.Appointment))
							{
								// If the appt is in the all day area then it will be visible regardless of scrolling - this test is not valid for all day
								// appointment
							}
								// IsAppointmentInView will check for the appt based on the logical day.
								//
							else if (this.IsAppointmentInView(this.InPlaceApptEditManager.Appointment, this.InPlaceApptEditManager.AppointmentDate))
							{
							}
							else
							{
								this.InPlaceApptEditManager.EndCurrentEdit(true, true);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// This uses the raw field rather than the clamped property, so it reflects the stored
		/// value even if FirstVisibleTimeSlotIndex would clamp it on the next read. With first
		/// index 10 and 12 visible slots it returns 21.
		/// </summary>
		internal int LastVisibleTimeSlotIndex 
		{
			get { return this.firstVisibleTimeSlotIndex + this.TotalVisibleTimeSlots - 1; }
		}
		/// <summary>
		/// When scrolling spans all groups, or there is only one group, the range covers every
		/// logical column. Otherwise it is measured per group: with 3 groups of 4 columns and 6
		/// columns in view (2 per group), the largest position is 4 - 2 = 2.
		/// </summary>
		internal int LargestColumnScrollPosition
		{
			get
			{
				int inViewColumnCount	= InViewColumnCount;
				int groupCount			= this.LogicalGroupCount;

				if (ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups ||
					1 == groupCount)
				{
					return this.LogicalColumnCount - inViewColumnCount;
				}
				else
				{
					int inViewGroupCount = InViewGroupCount;
					// Integer division assumes the in-view columns split evenly among the in-view
					// groups; any remainder is dropped. If InViewGroupCount were zero this would
					// divide by zero.
					int columnsPerGroup	= inViewColumnCount / inViewGroupCount;
					int colsPerGrpWhole	= LogicalColumnCount / groupCount;

					return Math.Max (0, colsPerGrpWhole - columnsPerGroup);
				}
			}
		}
		/// <summary>
		/// Group scrolling exists only when columns and groups scroll separately and there are
		/// several groups; otherwise the position is pinned at 0. With 5 groups and 2 in view the
		/// largest position is 3.
		/// </summary>
		internal int LargestGroupScrollPosition
		{
			get
			{
				int groupCount = this.LogicalGroupCount;

				if (ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups ||
					1 == groupCount)
				{
					return 0;
				}
				else
				{
					int inViewGroups = InViewGroupCount;

					return Math.Max (0, groupCount - inViewGroups);
				}
			}
		}
		/// <summary>
		/// The upper bound is the smaller of the last slot index and the index that leaves a full
		/// page of slots visible. With 48 slots and 10 visible this is Min(47, 38) = 38; with 48
		/// slots and 60 visible it is held at 0 rather than -12, so FirstVisibleTimeSlotIndex
		/// never goes below zero when more slots fit than exist.
		/// </summary>
		internal int LargestAllowableFirstVisibleTimeSlotIndex 
		{
			get { return Math.Max(0, Math.Min(this.TotalTimeSlots - 1, this.TotalTimeSlots - this.TotalVisibleTimeSlots)); }
		}
		/// <summary>
		/// A new Font is created on every access and is never cached here. If construction throws,
		/// for example on an unusable font name or size, the control's own Font is returned
		/// instead.
		/// </summary>
		internal System.Drawing.Font TimeSlotDescriptorSmallFont
		{
			get
			{
				System.Drawing.FontStyle style = FontStyle.Regular;
				if (Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_BOLD == DefaultableBoolean.True)
					style |= FontStyle.Bold;
				if (Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_ITALIC == DefaultableBoolean.True)
					style |= FontStyle.Italic;
				if (Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_STRIKEOUT == DefaultableBoolean.True)
					style |= FontStyle.Strikeout;
				if (Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_UNDERLINE == DefaultableBoolean.True)
					style |= FontStyle.Underline;

				System.Drawing.Font font = null;

				try
				{
					font = new Font(Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_NAME, Infragistics.Win.UltraWinSchedule.DayView.TimeSlotDescriptorUIElement.SMALL_FONT_SIZE, style);
				}
				catch
				{
				}

				if ( font == null )
					return this.Font;
				else
					return font;
			}
		}
		internal bool NeedGroupScrollButtons 
		{
			get 
			{ 
				switch (this.ColumnScrollingResolved)
				{
					case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
					case DayViewColumnScrolling.GroupScrollButtonsOnly:
						return InViewGroupCount < this.LogicalGroupCount;
					default:
						return false;
				}
			}
		}
		/// <summary>
		/// ConfigureTimeSlotScrollBar is called first so cachedNeededTimeSlotScrollBar is current.
		/// Width is 0 when no vertical scroll bar is needed, which callers subtract from the client
		/// width.
		/// </summary>
		internal int ScrollBarWidth
		{
			get
			{
				ConfigureTimeSlotScrollBar();

				if (this.timeSlotScrollBar != null && this.cachedNeededTimeSlotScrollBar)
				{
					Infragistics.Win.UltraWinScrollBar.ScrollBarLook sbLook = this.HasCalendarLook ? this.CalendarLook.GetScrollBarLookIfAllocated(): null;
					return Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(sbLook, this.ComponentRole);
				}

				return 0;
			}
		}
		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo TimeSlotScrollBar 
		{
			get 
			{
				ConfigureTimeSlotScrollBar();
				return timeSlotScrollBar; 
			}
		}
		/// <summary>
		/// The bell icon is loaded once from the embedded resource "bell.ico" and converted to a
		/// bitmap. The icon and stream are released right after conversion, and only the bitmap is
		/// kept.
		/// </summary>
		internal System.Drawing.Image ReminderImage 
		{
			get 
			{
				if (this.reminderImage == null)
				{
					Type typeCtl = typeof(UltraDayView);
					Stream sr = typeCtl.Module.Assembly.GetManifestResourceStream(typeCtl, "bell.ico");
					Icon icon = new Icon(sr);
					this.reminderImage = icon.ToBitmap();
					icon.Dispose();
					sr.Close();
				}
				return this.reminderImage;
			}
		}
		
		
		/// <summary>
		/// When the dirty flag is set, the cached image is replaced by a freshly created one and
		/// the old one is disposed only after the replacement exists. This getter does not clear
		/// moreItemsImagesDirty, so while the flag stays set, each read rebuilds the image and
		/// disposes the one returned last time; callers should not hold the returned image across
		/// reads.
		/// </summary>
		internal Image MoreItemsUpImage
		{
			get
			{
				Image oldImage = null;

				if (this.moreItemsUpImage != null && this.moreItemsImagesDirty == true)
				{
					// Cache this so we can dispose it later.
					//
					oldImage = this.moreItemsUpImage;

					this.moreItemsUpImage = null;
				}

				if (this.moreItemsUpImage == null)
					this.moreItemsUpImage = MoreActivityIndicator.GetMoreActivityIndicator(this.ScheduleControlRole, false);

				if (oldImage != null)
					// Dispose the old image
					oldImage.Dispose();

				return this.moreItemsUpImage;
			}
		}

		/// <summary>
		/// This mirrors MoreItemsUpImage with the downward-pointing image. It follows the same
		/// dirty-flag rebuild and dispose rule, and because it checks the same flag, both images
		/// are refreshed together.
		/// </summary>
		internal Image MoreItemsDownImage
		{
			get
			{
				Image oldImage = null;

				if (this.moreItemsDownImage != null && this.moreItemsImagesDirty == true)
				{
					// Cache this so we can dispose it later.
					//
					oldImage = this.moreItemsDownImage;

					this.moreItemsDownImage = null;
				}

				if (this.moreItemsDownImage == null)
					this.moreItemsDownImage = MoreActivityIndicator.GetMoreActivityIndicator(this.ScheduleControlRole, true);

				if (oldImage != null)
					// Dispose the old image
					oldImage.Dispose();

				return this.moreItemsDownImage;
			}
		}
		/// <summary>
		/// HideMoreActivityIndicator overrides the stored flag on read only; the field keeps its
		/// value, so the indicator reappears when hiding is turned off.
		/// </summary>
		internal bool ShowMoreItemsUpIndicator 
		{
			get 
			{ 
				if (this.HideMoreActivityIndicator == true)
					return false;

				return showMoreItemsUpIndicator; 
			}
			set { showMoreItemsUpIndicator = value; } 
		}
		internal bool ShowMoreItemsDownIndicator 
		{ 
			get 
			{ 
				if (this.HideMoreActivityIndicator == true)
					return false;

				return this.showMoreItemsDownIndicator; 
			}
			set { this.showMoreItemsDownIndicator = value; } 
		}
		internal AllDayEventManager AllDayEventManager { get { return this.allDayEventManager; } }

		internal AppointmentResizeData AppointmentResizeData
		{
			get
			{
				if (this.apptResizeData == null)
					this.apptResizeData = new AppointmentResizeData();

				return this.apptResizeData;
			}
		}

		internal AppointmentDragData AppointmentDragData
		{
			get { return this.appointmentDragData; }
			set { this.appointmentDragData = value; }
		}

		internal ToolTip ToolTip
		{
			get 
			{
				if (this.toolTip == null)
					this.toolTip = new ToolTip(this);

				return this.toolTip;
			}
		}

		internal InPlaceApptEditManager InPlaceApptEditManager
		{
			get
			{
				if (this.inPlaceApptEditManager == null)
					this.inPlaceApptEditManager = new InPlaceApptEditManager(this);

				return this.inPlaceApptEditManager;
			}
		}

		/// <summary>
		/// With no span given, the new appointment lasts one time slot interval. For example, a
		/// 30-minute interval starting at 9:00 ends at 9:30.
		/// </summary>
		internal void DisplayAppointmentDialog(bool allDayEvent,System.DateTime startTime, Owner owner)
		{
			this.DisplayAppointmentDialog(allDayEvent, startTime, owner, TimeSpan.Zero);
		}

		internal void DisplayAppointmentDialog(bool allDayEvent,System.DateTime startTime, Owner owner, TimeSpan timeSpanned)
		{
			// A zero span also means one slot interval here. Fractional minutes are truncated, so
			// a span of 90.5 minutes yields a 90-minute appointment.
			int numMinutes = (TimeSpan.Zero == timeSpanned)
				? (int)this.TimeSlotInterval : (int)timeSpanned.TotalMinutes;
			DateTime endTime = startTime.AddMinutes(numMinutes);

			DisplayAppointmentDialog(allDayEvent, startTime, endTime, owner);
		}

		// Overload that takes an endtime instead of a timespanned.
		//
		internal void DisplayAppointmentDialog(bool allDayEvent, System.DateTime startTime, System.DateTime endTime, Owner owner)
		{
			this.CalendarInfo.DisplayAppointmentDialog(startTime, endTime, allDayEvent, owner);
		}
		#endregion Internal members

		#region Private Members
		internal bool UseLargeFontOnHourElement
		{
			get
			{
				return this.TimeSlotsPerDescriptor > 1 && this.TimeSlotDescriptorLabelStyleResolved == TimeSlotDescriptorLabelStyle.HourOnly;
			}
		}
		
		/// <summary>
		/// With DateWithinOwner grouping, each visible owner is a group, with at least 1 when no
		/// owners are visible. With OwnerWithinDate grouping, each visible day is a group, and this
		/// count can be 0 when VisibleDays is empty. With no grouping there is always 1 group.
		/// </summary>
		internal int LogicalGroupCount
		{
			get
			{
				int groupCount = 1;

				if (this.groupingStyle == DayViewGroupingStyle.DateWithinOwner)
					groupCount = Math.Max(1, this.CalendarInfo.VisibleOwners.Count);
				else if (this.groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
					groupCount = this.VisibleDays.Count;

				return groupCount;
			}
		}

		/// <summary>
		/// Unlike LogicalGroupCount, the grouped case here is not raised to 1, so it returns 0 when
		/// no owners are visible.
		/// </summary>
		internal int LogicalOwnerCount
		{
			get
			{
				if (this.groupingStyle == DayViewGroupingStyle.NoGrouping)
					return 1;
				else
					return this.CalendarInfo.VisibleOwners.Count;
			}
		}

		internal bool DoubleClickReceived
		{
			get { return this.doubleClickReceived; }
			set { this.doubleClickReceived = value; }
		}

		// Control caches heights, but PrintTimeSlotFontSize property circumvents cache
		internal float PrintTimeSlotFontSize { get { return this.printTimeSlotFontSize; } set { if(value != printTimeSlotFontSize) { this.printTimeSlotFontSize = value; this.DirtyCachedHeights(); }}}

		/// <summary>
		/// Setting this always dirties the cached heights, even when the value is unchanged,
		/// because the day header changes the layout height.
		/// </summary>
		internal bool ShowDayHeader { get { return this.showDayHeader; } set { this.showDayHeader = value; this.DirtyCachedHeights(); }}
		#endregion Private Members
		#region ISelectionManager Implementation
		/// <summary>
		/// Focus is taken only when the item is not an appointment already in label edit mode.
		/// Focusing then would pull focus from the in-place editor. Returning false leaves
		/// activation itself to the caller.
		/// </summary>
		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			// We need to give the control the focus since we know that 
			// the user is acting on the control.
			bool inLabelEditMode = (item as Appointment) != null && this.EditorInfoProvider.IsActivityInEditMode(item as Appointment);
			
			if ( null != item && false == this.Focused && false == inLabelEditMode )
				ScheduleUtilities.FocusIGControl(this);

			return false;
		}

		void ISelectionManager.ClearInitialSelection()
		{

		}		

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{

		}

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
			// Only one slot is scrolled per timer tick. The top band is one time slot high; any
			// position below it scrolls down, as long as slots remain below the last visible one.
			Point mouseLoc = this.PointToClient(Cursor.Position);
			DayAreaUIElement dayAreaUIElement = this.DayAreaNearestPoint(mouseLoc);
			bool scrolled = false;

			// Determine if we are close to the top or the bottom of the
			// DayAreaUIElement in the Y coordinate
			if (mouseLoc.Y < dayAreaUIElement.Rect.Top + Metrics.TimeSlotHeight)
			{
				if (this.FirstVisibleTimeSlotIndex > 0)
				{
					this.ScrollBy(-1);
                    scrolled = true;
				}
			}
			else if(this.LastVisibleTimeSlotIndex < this.TotalTimeSlots - 1)
			{
				this.ScrollBy(1);
                scrolled = true;
			}

			// We only want to adjust selection if we are in selectingTimeSlots.
            if (scrolled)
            {
                // The selection is extended only when the view really scrolled and no appointment
                // drag is in progress. During a drag, AppointmentDragData tracks position instead.
                if (this.timeSlotPivot != null && this.appointmentDragData == null)
                {
                    if (this.selectingTimeSlots || this.AppointmentResizeData.Resizing)
                    {
                        SelectableTimeSlot newLastSelected = (SelectableTimeSlot)this.TimeSlotNearestPoint(mouseLoc, false).SelectableItem;

                        // Check to make sure
                        if (newLastSelected != null)
                        {
                            // Since we are extending the selection in a given direction we can simply call process keyboard
                            // item since it can simply shrink and grow the selection in a given direction.
                            ISelectionStrategy selectStrategy
                                = new SelectionStrategyContiguous(this);

                            // The new end slot must carry the same type as the current operation:
                            // selection or resize. The contiguous strategy treats the two
                            // differently.
                            if (this.selectingTimeSlots)
                                newLastSelected.Type = SelectableTimeSlotType.TimeSlotSelection;
                            else
                                newLastSelected.Type = SelectableTimeSlotType.AppointmentResizing;

                            // Moving the end as if by keyboard grows or shrinks the contiguous
                            // range from the existing pivot. This avoids treating the slot as a
                            // new click.
                            selectStrategy.ProcessKeyBoardItem(newLastSelected, true, false);
                        }
                    }
                }
            }
		}
		
		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo colGroupScrollBar = this.ColumnGroupScrollBar;
			
			// The point appears to be relative to the virtual origin, not visible in client coords
			Point mouseLoc = this.PointToClient(Control.MousePosition);
			int left, right;

			// Without the scroll area test, the computed direction would default to scrolling
			// right for any mouse position.
			if (!this.IsInHorizontalDragScrollArea(mouseLoc, out left, out right))
				return;

			bool needsLeftScroll = (left > 0);
			bool needsRightScroll = (right > 0);

			// If we dont need a column scrollbar but have group scroll buttons we have to 
			// simply increment or decrement the scroll position.
			if (false == this.Metrics.NeedColumnGroupScrollBar && this.NeedGroupScrollButtons)
			{
				int direction = needsLeftScroll ? -1 : 1;
				// Increment/Decrement appropriately
				this.GroupScrollPosition += direction;
			}
			else
			{
				ScrollEventType scrollType = needsLeftScroll 
					? ScrollEventType.SmallDecrement
					: ScrollEventType.SmallIncrement;
				// Get the current scroll value
				int currentScrollValue = colGroupScrollBar.Value;
				int newScrollValue = needsLeftScroll 
					? currentScrollValue - colGroupScrollBar.SmallChange
					: needsRightScroll 
					? currentScrollValue + colGroupScrollBar.SmallChange
					: currentScrollValue;

				// Don't bother scrolling if there's no need.
				if (newScrollValue != currentScrollValue)
				{
					// Limit to the maximum allowed
					newScrollValue = Math.Min( newScrollValue, colGroupScrollBar.MaximumDragValue );

					// Limit to the minumum allowed
					newScrollValue = Math.Max( newScrollValue, colGroupScrollBar.Minimum );

					// Fire the event
					ScrollEventArgs e = new ScrollEventArgs( scrollType, newScrollValue );
					this.OnColumnGroupScroll(colGroupScrollBar, e);
				}
			}
		}
		
		bool ISelectionManager.DoesDragNeedScrollVertical(Point MouseLoc, ref int nTimerInterval)
		{
			// Vertical auto-scroll applies to time slot selection, appointment drags and resizes.
			// The mouse must be in the one-slot-high band at the top or bottom of the day area.
			if ((this.timeSlotPivot != null && this.selectingTimeSlots || this.appointmentDragData != null || this.AppointmentResizeData.Resizing))
			{
				DayAreaUIElement dayAreaUIElement = this.DayAreaNearestPoint(MouseLoc);
				Rectangle topAreaToCheck = this.ControlUIElement.RectInsideBorders;
				// The scroll bar's width is excluded so hovering over the scroll bar itself does
				// not trigger auto-scroll.
				topAreaToCheck.Width -= ScrollBarWidth;
	
				Rectangle dayAreaRect = dayAreaUIElement.RectInsideBorders;
				topAreaToCheck.Y = dayAreaRect.Y;
				topAreaToCheck.Height = Metrics.TimeSlotHeight;

				Rectangle bottomAreaToCheck = this.ControlUIElement.RectInsideBorders;
				bottomAreaToCheck.Width -= ScrollBarWidth;
				bottomAreaToCheck.Y = dayAreaUIElement.RectInsideBorders.Bottom - Metrics.TimeSlotHeight;
				bottomAreaToCheck.Height = Metrics.TimeSlotHeight;
				
				// Already at the first or last slot, there is nothing to scroll, and returning
				// false stops the drag timer.
				if ((topAreaToCheck.Contains(MouseLoc) && this.FirstVisibleTimeSlotIndex != 0 || 
					bottomAreaToCheck.Contains(MouseLoc) && this.LastVisibleTimeSlotIndex != this.TotalTimeSlots - 1))
				{
					nTimerInterval = 10;
					return true;
				}
			}
			return false;

		}
		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point MouseLoc, ref int nTimerInterval)
		{
			if (this.GroupingStyle == DayViewGroupingStyle.NoGrouping)
				return false;

			// Do not attempt to do drag scrolling if we dont need it.
			if (false == this.Metrics.NeedColumnGroupScrollBar
				&&  false == this.NeedGroupScrollButtons)
				return false;

			int left = 0, right = 0;
			// Only check for drag scroll if appointment data is not null.
			bool inDragScrollArea =  (this.appointmentDragData != null)
									? this.IsInHorizontalDragScrollArea(MouseLoc, out left, out right)
									: false;
			// If we are in the drag area 
			if (inDragScrollArea)
			{
				int delta = (left > 0) ? left : right; // if there's no left delta then it must be the right
				int screenWidth = Utilities.GetPrimaryScreen().WorkingArea.Width;

				// The timer interval is derived from how far into the scroll area the mouse is,
				// within the bounds 50 and 500, and scaled by the primary screen's working width.
				nTimerInterval = Utilities.DragScrollTimerIntervalFromDelta(delta, screenWidth, 50, 500);
			}
			
			return (inDragScrollArea);
		}

		// Helper method to get the left and right deltas for drag area
		private bool IsInHorizontalDragScrollArea(Point cursorPos, out int left, out int right)
		{
			left = 0;
			right = 0;

			Rectangle ctlBounds			= this.UIElement.RectInsideBorders;
			
			// We should ignore the time slot descriptor in our calculations
			int tsdWidth = Metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			ctlBounds.X += tsdWidth;
			ctlBounds.Width -= tsdWidth;

			int cDragScrollAreaWidth	= DRAG_SCROLL_AREA_WIDTH;
			// Only the X coordinate matters; Y is fixed at the vertical middle, so the test covers
			// the full control height.
			Point checkPt				= new Point(cursorPos.X, ctlBounds.Top + ctlBounds.Height / 2);
			Rectangle leftScrollArea	= ctlBounds;

			leftScrollArea.Width = cDragScrollAreaWidth;

			// The left area is checked first, so if the two areas overlap on a narrow control,
			// left wins. A mouse at X=5 with the area ending at X=20 yields left = 15.
			if (checkPt.X < leftScrollArea.Right)
			{
				left = leftScrollArea.Right - checkPt.X;
				return left > 0;
			}

			Rectangle rightScrollArea = ctlBounds;

			rightScrollArea.X = rightScrollArea.Right - cDragScrollAreaWidth;

			if (checkPt.X > rightScrollArea.Left)
			{
				right = checkPt.X - rightScrollArea.Left;
				return right > 0;
			}

			return false;
		}
		
		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
            // Drag selection state is cleared first so the next mouse down starts fresh, even if
            // the commit below throws.
            lastTimeSlotSelectedViaDrag = null;
			this.selectingTimeSlots = false;

            AppointmentResizeData arData = this.AppointmentResizeData;

            // A resize that never moved is ended without raising any event, so a simple click on a
            // resize handle changes nothing.
            if (arData.Resizing && arData.WasMoved)
            {
                try
                {
                    Appointment appointment = arData.Appointment;
                    AppointmentResizeType type = arData.ResizingFromBottom ? AppointmentResizeType.AdjustEndDateTime : AppointmentResizeType.AdjustStartDateTime;
                    DateTime newDateResize = type == AppointmentResizeType.AdjustStartDateTime ? appointment.StartDateTime : appointment.EndDateTime;
                    
                    // Commit the resize, then fire an event so the calling app can persist the
                    // the changes to its data store
                    bool doResizeAppt = FireAppointmentResizingHelper(newDateResize, AppointmentResizePhase.Ending, false);
                    
                    if (doResizeAppt == true)
                    {
                        AppointmentResizedEventArgs resizedEventArgs = new AppointmentResizedEventArgs(appointment, type);
                        this.FireEvent(ControlWithActivityBaseEventIds.AppointmentResized, resizedEventArgs);
                        
                        if (resizedEventArgs.EnterEditMode)
                        {
							this.UIElement.GetDescendant(typeof(AppointmentUIElement), appointment);

							this.EnterEditMode(appointment, typeof(AppointmentUIElement));
                        }
                    }
                    else
                    {
                        this.CancelAppointmentResize();
                    }
                }
                finally
                {
                    // EndResize runs in finally so resize state is cleared even when an event
                    // handler throws. Otherwise the next mouse move would continue a stale resize.
                    arData.EndResize();
                }
            }
			
            if (arData.Resizing && arData.WasMoved == false)
                arData.EndResize();

            
            // Select the Appointment that was clicked.  
            if (this.selectAppointmentReceived == true)
            {
                // In-place editing starts only for a plain click on a single selected appointment.
                // After a drag, or with multiple appointments selected, the click just selects.
                if (this.appointmentsWereDragged == false && this.CalendarInfo.SelectedAppointments.Count == 1)
                {
                    // do an in-place edit on the Appointment we selected on mouse down.
                    Point mouseLoc = new Point(msginfo.X, msginfo.Y);

                    DayUIElement dayUIElement = this.DayNearestPoint(mouseLoc);

                    if (null != dayUIElement)
                    {
                        // Sometimes we may have to scroll the appointment into view.
                        Appointment appt = this.appointmentPivot ?? this.CalendarInfo.SelectedAppointments[0];
                        bool scrolled = this.ScrollAppointmentIntoView(appt, dayUIElement.Date);
                        
						// Use the element to determine if the mouse point is in the body portion of the appt.
						//
						UIElement appointmentUIElement = GetAppointmentUIElementFromPoint(mouseLoc);

                        if (appointmentUIElement != null)
                        {
                            // An element could be all day event or appointment so the cast 
                            // needs to dependent on the type.
                            //
                            if (typeof(AllDayEventUIElement) == appointmentUIElement.GetType())
                            {
                                this.InPlaceApptEditManager.StartEdit(appt, dayUIElement.Date, true);
                            }
                            else if (((DayView.AppointmentUIElement)appointmentUIElement).PointInBodyArea(mouseLoc))
                            {
                                // When the appointment had to be scrolled into view, the edit is
                                // started with the third argument set to true, the same form used
                                // for all-day events. Otherwise it is set to false.
                                if (false == scrolled)
                                {
                                    this.InPlaceApptEditManager.StartEdit(appt, dayUIElement.Date, false);
                                }
                                else
                                {
                                    this.InPlaceApptEditManager.StartEdit(appt, dayUIElement.Date, true);
                                }
                            }
                        }
                    }
                }

                // These flags are reset on every mouse up so one click's state never carries over
                // to the next.
                this.selectAppointmentReceived = false;
            }

            this.appointmentsWereDragged = false;		
		}
		
		System.Windows.Forms.Control ISelectionManager.GetControl()
		{
			return this;
		}
		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )							
		{
			if ( item as SelectableTimeSlot != null )
				return this.timeSlotPivot;
            if (item is VisibleDay)
                return this.visibleDayPivot;
            if (item is Appointment)
                return this.appointmentPivot;
            if (item is Holiday)
                return this.holidayPivot;
            return null;
		}

		/// <summary>
		/// No selection strategy is returned in design mode, so designer clicks never select or
		/// drag items.
		/// </summary>
		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			if (this.DesignMode)
				return null;
			
			// Compare the exact type since the item may be a type from another
			// designer that uses this control.
			// 
			if (item.GetType() == typeof(SelectableTimeSlot))
			{
				SelectableTimeSlot selectableTimeSlot = item as SelectableTimeSlot;

				if (selectableTimeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
				{
					// This flag marks an active time slot selection for drag scrolling and mouse
					// up, which clears it.
					this.selectingTimeSlots = true;
					return new SelectionStrategyContiguous(this);
				}
				else if (selectableTimeSlot.Type == SelectableTimeSlotType.AppointmentResizing)
				{
					return new SelectionStrategyContiguous(this);
				}
			}
			// Handle dragging day headers to make a multi-day Appointment
			else if (item.GetType() == typeof(VisibleDay))
				return new SelectionStrategyContiguous(this);

			if ((null != item as Appointment) || null != item as Holiday)
			{
				switch (this.CalendarInfo.SelectTypeActivity)
				{
					case SelectType.Extended:
						return new SelectionStrategyExtended(this);
					case SelectType.ExtendedAutoDrag:
						return new SelectionStrategyExtendedAutoDrag(this);
					case SelectType.None:
						return new SelectionStrategyNone(this);
					case SelectType.Single:
						return new SelectionStrategySingle(this);
					case SelectType.SingleAutoDrag:
						return new SelectionStrategySingleAutoDrag(this);
				}
			}

			return null;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			// With grouping, only time slots and appointments of the active owner can join the
			// current selection. This stops one selection from spanning several owners.
			if (item is SelectableTimeSlot)
				return ((SelectableTimeSlot)item).Owner == this.activeOwner || groupingStyle == DayViewGroupingStyle.NoGrouping;

			if (item is VisibleDay)
				return true;

			if (item is Appointment)
				return ((Appointment)item).Owner == this.activeOwner || groupingStyle == DayViewGroupingStyle.NoGrouping;

			if (item is Holiday)
				return true;

			return false;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}


		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem lastItem)
		{
			if (null == lastItem)
				return null;

			// Compare the exact type since the item may be a type from another
			// designer that uses this control.
			// 
			if (lastItem.GetType() == typeof(SelectableTimeSlot))
			{
				SelectableTimeSlot lastTS = lastItem as SelectableTimeSlot;

				if (null == lastTS) return null;

				TimeSlotUIElement newLastElement = this.TimeSlotNearestPoint(point, true);

				// When the mouse is off any time slot, the selection keeps its last dragged end,
				// or falls back to the pivot, instead of collapsing.
				if (newLastElement == null)
				{
					if (this.lastTimeSlotSelectedViaDrag != null)
						return this.lastTimeSlotSelectedViaDrag;
					else
						return this.timeSlotPivot;
				}

				SelectableTimeSlot newLastSelectableTS = (SelectableTimeSlot)newLastElement.SelectableItem;

				// Assign the type of the last timeslot onto the new one
				// just found.
				newLastSelectableTS.Type = lastTS.Type;
				this.lastTimeSlotSelectedViaDrag = newLastSelectableTS;

				return newLastSelectableTS;
			}

            if (lastItem.GetType() == typeof(VisibleDay))
			{
                VisibleDay lastItemDay = lastItem as VisibleDay;

                if (lastItemDay == null)
                    return null;
							
			DayAreaUIElement dayAreaUIElement = this.DayAreaNearestPoint(point);

			// With grouping, dragging past the day area's horizontal edges yields no day. Without
			// grouping, it clamps to the first or last visible day.
			if ( this.GroupingStyle != DayViewGroupingStyle.NoGrouping )
			{
				if ( point.X < dayAreaUIElement.Rect.Left || dayAreaUIElement.Rect.Right < point.X )
				{
					return null;
				}
			}
			else
			{
				if ( point.X < dayAreaUIElement.Rect.Left )
				{
					return this.VisibleDays.FirstVisibleDay;
				}
				else if ( dayAreaUIElement.Rect.Right < point.X )
				{
					return this.VisibleDays.LastVisibleDay;
				}
			}

			for (int i = 0; i < dayAreaUIElement.ChildElements.Count; i++)
			{
				DayUIElement dayUIElement = dayAreaUIElement.ChildElements[i] as DayUIElement;

				if (dayUIElement != null && dayUIElement.IsXCoordinateInElement( point.X ))
				{
					// With grouping, only days of the active owner are returned, so a day-header
					// drag stays within one owner.
					if ( this.GroupingStyle == DayViewGroupingStyle.NoGrouping
						|| dayUIElement.Owner == this.ActiveOwner )
					{
						return this.VisibleDays[ dayUIElement.Date ];
					}
				}
			}

			if (this.GroupingStyle != DayViewGroupingStyle.NoGrouping)
				return null;

			return this.VisibleDays.LastVisibleDay;
            }
            return null;
		}
		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			// Dragging is refused when every selected appointment is locked; at least one must be
			// movable.
			if (item as Appointment != null)
			{
				// don't allow drag if none of the selected appointments are draggable
				bool bAnyDraggable = false;
				foreach (Appointment appt in this.CalendarInfo.SelectedAppointments)
				{
					if (appt.LockedResolved == false)
					{
						bAnyDraggable = true;
						break;
					}
				}

				if (bAnyDraggable == false)
					return false;

                VisibleDay visibleDFP = this.GetVisibleDayFromPoint(mousePosition);
                TimeSlot ts1 = this.GetTimeSlotFromPoint( mousePosition );
                TimeSlotUIElement tsuie = this.TimeSlotNearestPoint( mousePosition, false );
                
                DateTime originStartDateTime, originEndDateTime;

                // The origin comes from the time slot under the mouse, or from the whole day when
                // the mouse is over a day outside the time slots. When the logical day differs
                // from midnight to midnight, the logical day extent is used.
                if ( ts1 != null || visibleDFP == null )
                {
                    originStartDateTime = tsuie.StartDateTime;
                    originEndDateTime   = tsuie.EndDateTime;
                }
                else if ( this.CalendarInfo.IsLogicalDayDifferent)
                {
                     this.CalendarInfo.GetLogicalDayExtent(visibleDFP.Date, out originStartDateTime, out originEndDateTime, true);
                }
                else
                {
                    // originStartTime simply represents the start of the day.
                    originStartDateTime = visibleDFP.Date;
                    originEndDateTime = UltraCalendarInfo.ForceLatestTimeOfDay(originStartDateTime);
                }

                Owner originOwner = this.OwnerFromPoint(mousePosition);
                
                this.appointmentDragData = 
                    new AppointmentDragData( this, (Appointment)item, originStartDateTime, originEndDateTime, originOwner );

                // InitialTimeSlot is looked up with true as the second argument, while
                // LastTimeSlot was looked up with false. The two can therefore refer to different
                // slots.
                this.appointmentDragData.LastTimeSlot = tsuie;

                this.appointmentDragData.InitialTimeSlot = TimeSlotNearestPoint( mousePosition, true );

                if (null != visibleDFP )
                    this.AppointmentDragData.LastAllDayEventAreaDragDate = visibleDFP.Date;
				
				SelectedAppointmentsCollection selAppts = this.CalendarInfo.SelectedAppointments;

				AppointmentsDraggingEventArgs de = new AppointmentsDraggingEventArgs(
					AppointmentDragPhase.Beginning, 
					ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection( selAppts ), 
					originStartDateTime,                // AppointmentsDragStartDate 
					originStartDateTime,                // AppointmentsDragEndDate 
					originOwner, // OriginalOwner 
					originOwner, // SourceOwner 
					Control.ModifierKeys );

				this.FireEvent( ControlWithActivityBaseEventIds.AppointmentsDragging, de );

				// A cancelled Beginning phase must still tear down the drag data just created.
				// Otherwise later mouse moves would act on a drag that never started.
				if( de.Cancel )
				{
					// Dragging needs to be reset if we cancel dragging
					this.OnDragOperationEnded( false, true );

					return false;
				}

				// Copy applies only when handlers allow it and Ctrl is held at drag start.
				// Handler-supplied cursors override the defaults.
				bool useCopy = de.AllowCopy 
					&& ((Control.ModifierKeys & Keys.Control) == Keys.Control);

				if (useCopy)
					this.ProcessAppointmentDragControlKey(true, false);
			
				Cursor cursorToUse = null;

				if (useCopy)
                    cursorToUse = (de.CopyCursor == null) ? this.DragPlusCursor : de.CopyCursor;
				else
                    cursorToUse = (de.MoveCursor == null) ? this.DragCursor : de.MoveCursor;

				Cursor.Current = cursorToUse;
				
				return true;
			}

			return false;
		}
		
		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
			if (this.appointmentDragData != null)
			{
				DragAppointments( msginfo );

				this.appointmentsWereDragged = true;
			}
			else
			{
				Debug.Assert(false, "Dragging appointments but don't have AppointmentDragData!");
			}
		}

		void ISelectionManager.OnDragEnd(bool cancelled)
		{
			if (this.appointmentDragData != null)
			{
				if (!cancelled)
				{
					SelectedAppointmentsCollection selectedAppointments = this.CalendarInfo.SelectedAppointments;

					if (selectedAppointments.Count > 0)
					{
						Point mouseLoc = this.PointToClient(Control.MousePosition);
                        // Last time slot could be null if doing a drag to an all day event.
                        DateTime? newStartDateTime = this.appointmentDragData.LastTimeSlot != null
                            ? this.appointmentDragData.LastTimeSlot.StartDateTime
                            : this.appointmentDragData.LastAllDayEventAreaDragDate;
						// If neither a time slot nor an all-day date was recorded, the drop falls
						// back to the origin start, so the appointments stay at their start time.
						DateTime startDateTime = newStartDateTime.HasValue == false ? this.appointmentDragData.OriginStartDateTime : newStartDateTime.Value;
						// We shouldnt always use the origin owner if we are dragging an appointment to the day view.
						//
						Owner newOwner = this.groupingStyle != DayViewGroupingStyle.NoGrouping ? this.OwnerFromPoint(mouseLoc) : this.appointmentDragData.OriginOwner;
						
						ReadOnlyAppointmentsCollection originalAppts = ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection(selectedAppointments);

						// We should do the drag and drop even if there was no activity in the end drag since the drag 
						// may have involved copying the appointment array.
						//
						bool cancelDrag = !FireAppointmentsDraggingHelper(startDateTime, newOwner, this.appointmentDragData.LastTimeSlot == null, AppointmentDragPhase.Ending);
						
						if (false == cancelDrag)
						{
							// The drop counts as a copy exactly when duplicates were made during
							// the drag.
							bool isCopy = appointmentDragData.DuplicatedAppointments.Count > 0;
            
                            ReadOnlyAppointmentsCollection readOnlyDuplicatedAppts = isCopy 
                                ? ReadOnlyAppointmentsCollection.FromList(appointmentDragData.DuplicatedAppointments) 
                                : null;
                            AppointmentsDragDropEventArgs de = new AppointmentsDragDropEventArgs(
                                originalAppts, readOnlyDuplicatedAppts, 
                                this.appointmentDragData.OriginOwner, newOwner, isCopy );
							
							this.FireEvent(ControlWithActivityBaseEventIds.AppointmentsDragDrop, de);
							
									// If we are changing owners then the CalendarInfo will get disconnected from the active owner
									//
							if (newOwner != this.appointmentDragData.OriginOwner)
								this.SetActiveOwner( newOwner, de.ClearSelectedAppointmentsActual );
							else if (DefaultableBoolean.True == de.ClearSelectedAppointmentsActual)
								selectedAppointments.Clear();
						}
						else
						{
							// A drop rejected in the Ending phase is treated as cancelled.
							// OnDragOperationEnded and the complete event then see it as
							// cancelled.
							cancelled = true;
						}
					}
				}

				// Cleanup runs before the complete event, so handlers of AppointmentsDragComplete
				// see a control with no drag in progress.
				this.OnDragOperationEnded(true, cancelled);

				this.FireEvent(DayViewEventIds.AppointmentsDragComplete, new AppointmentsDragCompleteEventArgs(cancelled));
			}
		}

		#endregion ISelectionManager Implementation
	}
	#endregion UltraDayView
}
