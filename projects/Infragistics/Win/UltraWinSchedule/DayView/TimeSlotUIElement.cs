using System;
using System.Collections;
using System.Text;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// DayView UIElement that represents the cells in a particular column.
    /// </summary>
    public class TimeSlotUIElement : UIElement
    {
        #region Private Vars

        private int  timeSlotIndex;
        private bool isFirstTimeSlot;
        private bool inFirstVisibleDay;

        internal static readonly int COLOR_BAR_WIDTH = 6;

        // Keeps track of which mouse button was pressed last so that a double click
        // only invokes the appointment dialog for the left mouse button.
        //
        private System.Windows.Forms.MouseButtons lastMouseDownButton;
        #endregion Private Vars

        #region Constructor/Initialization

        /// <summary>
        /// TimeSlotUIElement Constructor
        /// </summary>
        public TimeSlotUIElement( UIElement parent, int timeSlotIndex, bool isFirstTimeSlot, bool inFirstVisibleDay )
            : base( parent )
        {
            this.Initialize( timeSlotIndex, isFirstTimeSlot, inFirstVisibleDay );
        }

        /// <summary>
        /// Initializes the UIElement to display the specified information.
        /// </summary>
        /// <param name="timeSlotIndex">Index of the time slot within the collection.</param>
        /// <param name="isFirstTimeSlot">If true, indicates that this is the first time slot.</param>
        /// <param name="inFirstVisibleDay">Indicates whether this time slot belongs to the first visible day.</param>
        public void Initialize( int timeSlotIndex, bool isFirstTimeSlot, bool inFirstVisibleDay )
        {
            // Clear the cached accessible object first, because element instances are reused for
            // other slots and the cached name and description would otherwise describe the
            // previous slot.
            this.accessibleInstance = null;

            this.timeSlotIndex    = timeSlotIndex;
            this.isFirstTimeSlot  = isFirstTimeSlot;
            this.inFirstVisibleDay = inFirstVisibleDay;
            // The index must be valid in DayView.TimeSlots; an out-of-range index throws here
            // before the element is usable.
            this.PrimaryContext   = this.DayView.TimeSlots[ timeSlotIndex ];
        }
        #endregion Constructor/Initialization

        #region BorderSides

        /// <summary>
        /// Overridden. Returns BorderSides mask of this element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                if ( this.IsOffice2007 )
                {
                    UltraDayView ctrl = this.DayView;
                    // In Office2007 only a top border is drawn, and the first slot in the day gets
                    // none, so slots stacked vertically share one dividing line.
                    bool showBorder = ! this.IsFirstTimeSlot;

                    Border3DSide retVal = 0;
                    retVal |= (showBorder ? Border3DSide.Top : 0);    

                    return retVal;
                }

                return base.BorderSides;
            }
        }
        #endregion BorderSides

        #region BorderStyle

        /// <summary>
        /// Overriden. Returns the style of the border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if ( this.IsOffice2007 )
                    return UIElementBorderStyle.Solid;

                return base.BorderStyle;
            }
        }

		#endregion BorderStyle
	
		#region Helper Properties / Methods
		#region DayView

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}
		#endregion DayView

		#region TimeSlotIndex
		/// <summary>
		/// Index of the time slot represented by this element.
		/// </summary>
		internal int TimeSlotIndex
		{
			get
			{
				return this.timeSlotIndex;
			}
			set
			{
				// Reassigning the same index is a no-op, so PrimaryContext is only looked up again
				// when the slot really changes.
				if ( value == this.timeSlotIndex )
					return;

				this.timeSlotIndex = value;
				this.PrimaryContext = this.DayView.TimeSlots[ this.timeSlotIndex ];
			}
		}

		#endregion TimeSlotIndex

		#region OverallPosition
		/// <summary>
		/// Returns the overall position (index) of this time slot in all visible days.
		/// </summary>
		internal int OverallPosition
		{
			get
			{
				UltraDayView ctrl = this.DayView;

				int dayIndex = ctrl.VisibleDays.GetIndexOf( this.VisibleDay );

				// The position counts across all visible days: with 48 slots per day, slot 5 of
				// the third visible day (index 2) gives 2 * 48 + 5 = 101. If the day is not found,
				// GetIndexOf's result feeds straight into this sum.
				return dayIndex * ctrl.TotalTimeSlots + this.TimeSlotIndex;
			}
		}
		#endregion OverallPosition

		#region TimeSlot
		/// <summary>
		/// Time slot corresponding to this UI element.
		/// </summary>
		internal TimeSlot TimeSlot
		{
			get
			{
				return this.DayView.TimeSlots[ this.TimeSlotIndex ];
			}
		}
		#endregion TimeSlot

		#region IsFirstTimeSlot
		/// <summary>
		/// Gets/Sets whether this is the first time slot in the day.
		/// </summary>
		internal bool IsFirstTimeSlot
		{
			get
			{
				return this.isFirstTimeSlot;
			}
			set
			{
				this.isFirstTimeSlot = value;
			}
		}
		#endregion IsFirstTimeSlot

		#region InFirstVisibleDay

		internal bool InFirstVisibleDay
		{
			get
			{
				return this.inFirstVisibleDay;
			}
			set
			{
				this.inFirstVisibleDay = value;
			}
		}
		#endregion InFirstVisibleDay

		#region StartDateTime
		/// <summary>
		/// Returns the starting date and time of this time slot.
		/// </summary>
		internal DateTime StartDateTime
		{
			get
			{
				DateTime dayDate = this.DateResolved;

				TimeSlot timeSlot = this.TimeSlot; 

				// Only the time of day is taken from the TimeSlot; the date comes from
				// DateResolved, so the same slot gives different start times on different days.
				return dayDate.Date.Add( timeSlot.StartTime.TimeOfDay );
			}	
		}
		#endregion StartDateTime

		#region EndDateTime
		/// <summary>
		/// Returns the ending date and time of this time slot.
		/// </summary>
		internal DateTime EndDateTime
		{
			get
			{
				DateTime dayDate = this.DateResolved;

				TimeSlot timeSlot = this.TimeSlot; 

				TimeSpan tod = timeSlot.EndTime.TimeOfDay;

				// The seconds are set to at least 59 so that an appointment that's auto-created
				// by clicking fits in the time slot's date range.
				//
				TimeSpan time = new TimeSpan( tod.Hours, tod.Minutes, Math.Max( tod.Seconds, 59 ) );

				return dayDate.Date.Add( time );
			}	
		}
		#endregion EndDateTime

		#region DateResolved
		/// <summary>
		/// Used in conjunction with logical day functionality. DateResolved
		/// indicates the date that should be displayed for this cell.
		/// </summary>
		internal DateTime DateResolved
		{
			get
			{
				// The parent element must carry a DateTime context; a missing context fails on the
				// unboxing cast.
				DateTime date = (DateTime)this.Parent.GetContext( typeof(DateTime) );
				date = date.Date;

				// When logical day is used to offset days, the date of this cell is
				// offset based on the logical day offset and the time slot's offset
				// from the start of the day.
				//
				UltraDayView ctrl = this.DayView;
				UltraCalendarInfo calInfo = ctrl.CalendarInfo;

				TimeSpan logicalDayOffset = calInfo.LogicalDayOffset;

				// With no logical day offset, the column date is used unchanged.
				if ( logicalDayOffset != TimeSpan.Zero )
				{
					// Example: an offset of 6 hours (360 min) plus a slot 20 hours into the day
					// (1200 min) adds 1560 minutes, which lands on the next calendar date after
					// truncation.
					double timeToLogicalDayAdjustment = logicalDayOffset.TotalMinutes + this.TimeSlot.OffsetFromDayStart.TotalMinutes;
					date = date.AddMinutes( timeToLogicalDayAdjustment );
					date = date.Date;
				}

				return date;
			}
		}
		#endregion DateResolved

		#region IsSelected
		internal bool IsSelected
		{
			get
			{
				return this.DayView.IsDateTimeInSelectedTimeSlotRange( this.StartDateTime, this.Owner );
			}
		}
		#endregion IsSelected

		#region VisibleDay
		/// <summary>
		/// Used to determine whether to shade cell if day.IsDateDisabled == true.
		/// </summary>
		internal VisibleDay VisibleDay
		{
			get
			{
				DateTime time = (DateTime)this.Parent.GetContext( typeof( DateTime ) );
				return this.DayView.VisibleDays[time];
			}
		}
		#endregion VisibleDay

		#region Owner
		/// <summary>
		/// This is here for convenience. When appointments have owners, Owner of a time slot
		/// will be set to Owner of the DayUIElement that owns this day element.
		/// </summary>
		public Owner Owner
		{
			get
			{
				// The parent is expected to be a DayUIElement, but any other parent gives a null
				// Owner rather than an exception.
				DayUIElement dayElement = this.Parent as DayUIElement;

				return null == dayElement ? null : dayElement.Owner;
			}
		}
		#endregion Owner

		#region GetPortionOfTimeSlotUsedByAllDayEvents
		internal bool GetPortionOfTimeSlotUsedByAllDayEvents( ref int returnStartPixel, 
			ref int returnEndPixel, out Color barColor )
		{
			barColor = Color.Empty;

			UltraDayView ctrl = this.DayView;
						
			// 99 and -1 are sentinels meaning no overlap found yet; the result is used only if
			// both have been replaced. The sentinel 99 assumes an interval of less than 99
			// minutes.
			int startPortion =  99;
			int endPortion   =  -1;

			int totalPixels  =  ctrl.Metrics.TimeSlotHeight;

			TimeSlot ts = ctrl.TimeSlots[ this.TimeSlotIndex ];
			
			DateTime ctxDateTime = (DateTime)this.Parent.GetContext(  typeof(DateTime) );
			DateTime tsStartTime = ctxDateTime.Date.Add( ts.StartTime.TimeOfDay );
			// One minute is added so that the slot's end, which is stored as the last minute,
			// still counts as inside the slot when intersecting with event ranges.
			DateTime tsEndTime   = ctxDateTime.Date.Add( ts.EndTime.TimeOfDay ).AddMinutes( 1 );

			// Added support for groups, meaning for each group, we need to look at
			// appointments associated with that group.
			// 
			Owner owner = null;
			// Without grouping, owner stays null and events of every owner are considered.
			if ( DayViewGroupingStyle.NoGrouping != ctrl.GroupingStyle )
			{
				DayUIElement dayElem = (DayUIElement)this.GetAncestor( typeof( DayUIElement ) );
				if ( null != dayElem )
					owner = dayElem.Owner;
			}

			foreach ( AllDayEvent evt in ctrl.AllDayEventManager.Events )
			{
				// Only timed appointments that the control shows in the all-day area are drawn in
				// the bar; true all-day appointments are excluded.
				if ( evt.EventReference is Appointment && !((Appointment)evt.EventReference).AllDayEvent 
					&& ctrl.DisplayAppointmentInAllDayEventArea( (Appointment)evt.EventReference ) )
				{
					if ( null == owner
						|| ( (Appointment)evt.EventReference ).IsAssociatedWithOwner( owner ) )
					{
						ActivityBase actEventRef = evt.EventReference as ActivityBase;
						// For activities the intersection test uses the activity's own End, while
						// the pixel portion below uses evt.EndTime.
						DateTime evtEnd = null != actEventRef ? actEventRef.End : evt.EndTime;

						if ( UltraCalendarInfo.DoDateRangesIntersect( evt.StartTime, evtEnd, tsStartTime, tsEndTime ) )
						{
							// ok the purple bar should appear at least once, let's get the color.
							if ( barColor == Color.Empty )
								barColor = ((Appointment)evt.EventReference).BarColor;

							// Across events, startPortion keeps the earliest start and endPortion
							// keeps the latest end, in minutes from the slot start.
							if ( evt.StartTime <= tsStartTime )
								startPortion = 0;
							else
							{
								// Cast to int since it has to be an int.
								//
								TimeSpan diff = evt.StartTime - tsStartTime;
								if ( diff.TotalMinutes < startPortion )
									startPortion = Convert.ToInt32(diff.TotalMinutes);
							}

							if ( evt.EndTime >= tsEndTime )
								endPortion = (int)ctrl.TimeSlotInterval;
							else
							{
								// Cast to int since it has to be an int.
								//
								TimeSpan diff = evt.EndTime - tsStartTime;
								if ( diff.TotalMinutes > endPortion )
									endPortion = Convert.ToInt32(diff.TotalMinutes);
							}
						}
					}
				}

				// no need to loop further if startPortion is 0 and endPortion is the full interval ( full cell ).
				if ( startPortion == 0 && endPortion == (int)ctrl.TimeSlotInterval )
					break;
			}

			if ( startPortion != 99 && endPortion != -1 )
			{
				// convert start and end portion into pixels. 
				float percent = (float)startPortion / (int)ctrl.TimeSlotInterval;
				// Example: 15 minutes into a 30-minute slot of 20 pixels gives 0.5 * 20 = 10
				// pixels.
				returnStartPixel = Convert.ToInt32( percent * totalPixels );

				// We don't want to extend the purple bar beyond 100% (the whole cell).
				//
				percent = Math.Min( 1F, (float)endPortion / (int)ctrl.TimeSlotInterval );

				returnEndPixel = Convert.ToInt32( percent * totalPixels );

				return true;
			}
			else
				return false;
		}
		#endregion GetPortionOfTimeSlotUsedByAllDayEvents

		#region IsXCoordinateInElement

		internal bool IsXCoordinateInElement(int xCoordinate)
		{
			Rectangle rect = this.Rect;

			// Tests only the horizontal extent by pinning Y to the rectangle's own top.
			return rect.Contains(xCoordinate, rect.Top);
		}

		#endregion IsXCoordinateInElement

		#region IsYCoordinateInElement

		internal bool IsYCoordinateInElement(int yCoordinate)
		{
			Rectangle rect = this.Rect;

			// Tests only the vertical extent by pinning X to the rectangle's own left.
			return rect.Contains(rect.Left, yCoordinate);
		}

		#endregion IsYCoordinateInElement

		#endregion Helper Properties / Methods  

		#region Base Class Overrides
			
			#region DrawBorders
		/// <summary>
		/// Overriden. Draws the element's borders using the colors from the 
		/// UIElementDrawParams.Appearance object.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Shouldn't get called for Standard view style
			if ( this.IsOffice2007 )
				base.DrawBorders( ref drawParams );
		}
			#endregion DrawBorders

			#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView ctrl = this.DayView;

			// ResolveTimeSlotAppearance resolves the applicable appearance
			// while taking IsDateDisabled, IsTimeSlotDisabled, non-working hours and ViewStyle into
			// account.
			// 
			ctrl.ResolveTimeSlotAppearance( this.TimeSlot, this.DateResolved, this.Owner, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
			// BorderColor is removed from the request after resolving, so base border resolution
			// does not override it; DrawForeground reads BorderColor only if it was set.
			requestedProps = requestedProps & ( ~AppearancePropFlags.BorderColor );
		}
			#endregion InitAppearance

			#region DrawForeground
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// If in office2007, call the host class' function
			if ( this.IsOffice2007 )
				base.DrawForeground( ref drawParams );
			else
			{
				// The Standard, Office2003 and VisualStudio2005 styles draw their own borders and
				// color bars here instead of using base drawing.
				UltraDayView ctrl = ( drawParams.ControlElement.Control ) as UltraDayView;

				// get the view style from the control
				ViewStyle viewStyle = ctrl.ViewStyleResolved;

				// get the element rect
				Rectangle  rect = this.RectInsideBorders;

				// initialize the pens
				Color  appearanceBorderColor = Color.Empty;
				Pen    appearanceBorderPen   = null;
				Pen    borderPen             = null;

				AppearanceData appearanceData = drawParams.AppearanceData;

				if ( appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearanceBorderColor = appearanceData.BorderColor;
					appearanceBorderPen   = drawParams.GetPen(  DrawCache.PenType.ColorPen, 
						appearanceBorderColor );
				}

				Pen    controlDarkPen        = drawParams.GetPen( DrawCache.PenType.SystemColors_ControlDark, SystemColors.ControlDark );
				Pen    controlDarkDarkPen    = drawParams.GetPen( DrawCache.PenType.SystemColors_ControlDarkDark, SystemColors.ControlDarkDark );

				// set the border color
				if ( appearanceBorderColor != Color.Empty )
					borderPen = appearanceBorderPen;
				else
					borderPen = controlDarkPen;
				
				// draw the top border
				drawParams.Graphics.DrawLine( borderPen,
					new Point(  rect.Left + COLOR_BAR_WIDTH + 1,
					rect.Top - 1 ), 
					new Point(  rect.Right - 1, 
					rect.Top - 1 ) );

				// draw the bottom border
				if ( viewStyle == ViewStyle.Standard )
				{
					drawParams.Graphics.DrawLine( borderPen,
						new Point(  rect.Left + COLOR_BAR_WIDTH + 1,
						rect.Bottom - 1 ), 
						new Point(  rect.Right - 1, 
						rect.Bottom - 1 ) );
				}
				
				// use the window text pen if we are in office 2003
				// and the time slot is not in the first visible day.
				if ( !this.InFirstVisibleDay && viewStyle == ViewStyle.Office2003 )
					controlDarkPen = drawParams.GetPen( DrawCache.PenType.ColorPen, SystemColors.WindowText );

				// paint the time slot container differently if the day is first
				// if an appearance object has set the border color, use that
				if ( this.InFirstVisibleDay )
					borderPen = controlDarkPen;
				else
				{
					if ( appearanceBorderColor != Color.Empty )
						borderPen = appearanceBorderPen;
					else
						borderPen = controlDarkDarkPen;
				}
				// draw the outer left border
				drawParams.Graphics.DrawLine( borderPen,
					new Point(  rect.Left, 
					rect.Top ), 
					new Point(  rect.Left, 
					rect.Bottom ) );

				// in office 2003, use the window text pen
				if ( viewStyle == ViewStyle.Office2003 )
					controlDarkPen = drawParams.GetPen( DrawCache.PenType.ColorPen, SystemColors.WindowText );

				// if an appearance object has set the border color, use that
				if ( appearanceBorderColor != Color.Empty )
					borderPen = appearanceBorderPen;
				else
					borderPen = controlDarkDarkPen;

				// draw the inner left border
				drawParams.Graphics.DrawLine( borderPen,
					new Point(  rect.Left + COLOR_BAR_WIDTH, 
					rect.Top ), 
					new Point(  rect.Left + COLOR_BAR_WIDTH, 
					rect.Bottom ) );

				#region Paint the Idle time bar
				// The bar fills the gap between the outer left line at rect.Left and the inner
				// line at rect.Left + COLOR_BAR_WIDTH, which is 5 pixels wide.
				rect.X += 1;
				rect.Width = COLOR_BAR_WIDTH - 1;

				Brush b = drawParams.CreateSolidBrush( ctrl.IdleTimeBarColor );
				drawParams.Graphics.FillRectangle( b, rect );
				b.Dispose();
				#endregion Paint the Idle time bar

				#region Paint the portion of all day events
				int startPixel	= 0;
				int endPixel	= 0;
				Color barColor;
				if ( this.GetPortionOfTimeSlotUsedByAllDayEvents(
					ref startPixel, 
					ref endPixel, 
					out barColor ) )
				{
					// This reuses the idle bar's X and width, so the event bar overlays the same
					// strip vertically from startPixel to endPixel.
					rect.Y += startPixel;
					// One pixel is added so the filled rectangle includes the end pixel row.
					rect.Height = ( endPixel - startPixel ) + 1;

					if ( barColor == Color.Empty )
						barColor = Color.Blue;

					b = drawParams.CreateSolidBrush( barColor );
					drawParams.Graphics.FillRectangle( b, rect );
					b.Dispose();
				}
				#endregion Paint the portion of all day events
			}
		}
			#endregion DrawForeground

            #region Selectable/Focusable Related

            #region SelectableItem

        /// <summary>
        /// ISelectableItem implementation
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                DayUIElement dayUI = (DayUIElement)this.GetAncestor( typeof( DayUIElement ) );
                VisibleDay vDay = null == dayUI ? null : dayUI.VisibleDay;

                // A new SelectableTimeSlot is built on every call; OverallPosition gives it a
                // position that is unique across visible days.
                return new SelectableTimeSlot( this.DayView, this.StartDateTime, this.EndDateTime,
                    SelectableTimeSlotType.TimeSlotSelection,
                    this.OverallPosition, this.Owner, vDay );
            }
        }

            #endregion // SelectableItem
          
			#region OnDoubleClick
		// Double clicking automatically invokes an Appointment Edit dialog.
		//
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Passing true ensures that mouse double-clicks open the dialog only after a
			// left-button press.
			this.OnDoubleClickHelper( adjustableArea, true );
		}

		internal void OnDoubleClickHelper( bool adjustableArea, bool verifyLastMouseButtonDown )
		{ 
			// The base handler runs first, whether or not a dialog follows.
			base.OnDoubleClick( adjustableArea );

			UltraDayView dayView = this.DayView;

			// Only display the dialog if the last mouse down button was the left mouse
			// button.
			//
			bool isLastMouseButtonLeft = MouseButtons.Left == this.lastMouseDownButton || !verifyLastMouseButtonDown;

			if ( dayView.AutoAppointmentDialog && isLastMouseButtonLeft )
			{
				DayUIElement dayUIElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;

				Owner owner;

				if ( null != dayUIElement )
					owner = dayUIElement.Owner;
				else
					owner = dayView.ActiveOwner;

				// Don't display the appointment dialog for a locked owner.
				if ( null != owner && owner.Locked )
					return;

				// end any in-place edit in progress
				dayView.InPlaceApptEditManager.EndCurrentEdit( false, true );

				// Only pop up the appointment dialog if the user hasn't chosen to cancel the
				// in-place edit operation.
				if ( ! dayView.InPlaceApptEditManager.EditInProgress )
					dayView.DisplayAppointmentDialog( false, this.StartDateTime, owner, this.TimeSlot.TimeSpanned );
			}
		}

			#endregion OnDoubleClick

			#region OnMouseDown

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool retVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Remember the last mouse down button.
			//
			this.lastMouseDownButton = e.Button;

            return retVal;
		}

			#endregion OnMouseDown

            #region IsAccessibleElement

        /// <summary>
        /// Overriden. Gets a value indicating whether this object should be exposed with accessibility.
        /// </summary>
        /// <seealso cref="TimeSlotUIElement.AccessibilityInstance"/>
        public override bool IsAccessibleElement { get { return true; } }

            #endregion // IsAccessibleElement

            #region AccessibilityInstance

        private TimeSlotUIElement.TimeSlotUIElementAccessibleObject accessibleInstance;
        
        /// <summary>
        /// Overriden. Returns the accessibility object instance for this element.
        /// </summary>
        /// <seealso cref="TimeSlotUIElement.IsAccessibleElement"/>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // The name and description are computed once and cached; Initialize clears the
                // cache when the element is reused.
                if ( null == this.accessibleInstance )
                {
                    AccessibleRole controlRole = UltraDayView.DayViewAccessibleObject.AccessibleRole_TimeSlotUIElement;
                    Owner owner = this.Owner;
                    string ownerSuffix = owner != null ? string.Format(" [{0}]", owner.NameResolved) : string.Empty;
                    string namePrefix = SR.GetString("TimeSlotUIElementAccessibleObject_DisplayName");
                    string accessibleName = string.Format("{0} {1}", this.StartDateTime.ToLongDateString(), this.StartDateTime.ToShortTimeString() );
                    string accessibleDescription = string.Format( "{0}: ({1} - {2}){3}", namePrefix, this.StartDateTime.ToShortTimeString(), this.EndDateTime.ToShortTimeString(), ownerSuffix );

                    this.accessibleInstance = new TimeSlotUIElement.TimeSlotUIElementAccessibleObject(this, 
                        controlRole, 
                        accessibleName,
                        accessibleDescription);
                }

                return this.accessibleInstance.AccessibleObject;
            }
        }

            #endregion // AccessibilityInstance

            #region Date

        /// <summary>
        /// The date for this time slot UI Element.
        /// </summary>
        public DateTime Date { get { return DateResolved.Date; } }

            #endregion // Date

		#endregion // Selectable/Focusable Related

		#region OnMouseHover
        /// <summary>
        /// Called when the mouse pointer hovers over this element. Implementation must call base's implementation.
        /// </summary>
        protected override void OnMouseHover( )
        {
            base.OnMouseHover();

            UltraDayView dayView = this.DayView;

            // If there is no activity for this time slot, add the click to add ui element.
            //
            if ( ! this.TimeSlot.HasActivity( this.DateResolved, this.Owner ) )
            {
                Rectangle rect = this.ClickToAddIndicatorRect;
                // The click-to-add element is only added when the slot has no activity for this
                // date and owner.
                UltraScheduleControlBase.AddClickToAddAppointmentUIElement( this, rect, false, false );

                DayUIElement dayUIElem = (DayUIElement)this.GetAncestor( typeof( DayUIElement ) );
                if ( null != dayUIElem )
                    dayUIElem.Invalidate( true );
            }
        }

		#endregion // OnMouseHover
  
		#region WantsMouseHoverNotification
        /// <summary>
        /// Overriden. Returns true if the click to add appointment indicator should be displayed for this time slot.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Overriden. Should return true if the element would like to receive notification when the mouse pointer 
        /// hovers over the element. By default elements don't receive this notification due to efficiency concerns.
        /// </para>
        /// </remarks>
        protected override bool WantsMouseHoverNotification { get { UltraDayView ctrl = this.DayView; return ctrl.ShouldDisplayClickToAddAppointmentUIElement( ctrl.ShowClickToAddIndicatorResolved, this.StartDateTime, this.Owner ); } }
		#endregion // WantsMouseHoverNotification

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves this element. Implementation must call base's implementation.
		/// </summary>
		protected override void OnMouseLeave( )
		{ 
			base.OnMouseLeave( );

			// Always removed on leave, even if hover never added it.
			UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement( this, false );
			
			DayUIElement dayUIElem = (DayUIElement)this.GetAncestor( typeof( DayUIElement ) );
			
			if ( null != dayUIElem )
				dayUIElem.Invalidate( true );
		}
		#endregion // OnMouseLeave

		#region Invalidate
		/// <summary>
		/// Invalidates this and all the parent elements.
		/// </summary>
		/// <param name="update">If true, then update the element will also be called.</param>
		public override void Invalidate( bool update )
		{ 
			UltraDayView dayView = this.DayView;
			// A null DayView falls back to Standard, which goes to the base Invalidate.
			ViewStyle viewStyle = null != dayView ? dayView.ViewStyleResolved : ViewStyle.Standard;

			// The anti-aliased typeface is used for the appointment text. Because
			// of this, when the base Invalidate method is called, there are left over artifacts
			// on the screen, so the invalidated rect is inflated by 1 pixel
			// to compensate for the smoothing.
			//
			if ( viewStyle == ViewStyle.Office2003 ||
							viewStyle == ViewStyle.VisualStudio2005 )
			{
				Rectangle r = this.Rect;
				// The rectangle is grown by one pixel above and below to clear anti-aliasing
				// remnants left by text smoothing.
				r.Inflate( 0, 1 );
				dayView.Invalidate( r );
				// Update is skipped while the control is in a batch update.
				if ( update && ! dayView.IsUpdating )
					dayView.Update( );
			}
			else
				base.Invalidate( update );
		}
		#endregion Invalidate

        #region ClickToAddIndicatorRect
        private Rectangle ClickToAddIndicatorRect
        {
            get
            {
                UltraDayView dayView = this.DayView;
                ViewStyle viewStyle = null != dayView ? dayView.ViewStyleResolved : ViewStyle.Standard;

                // Without a control the result is an empty rectangle, which the Standard branch
                // then shrinks further.
                Rectangle rect = null != dayView ? this.RectInsideBorders : Rectangle.Empty;
                switch ( viewStyle )
                {
                    case ViewStyle.Office2007:
                        rect.Width -= ScheduleDrawUtility.OFFICE2007_DAYVIEW_APPOINTMENT_WIDTH_PADDING;
                        break;
                    default:
                        int w = COLOR_BAR_WIDTH;
                        rect.X += w;
                        // Example: a 100-pixel-wide slot gives X + 6 and a width of 88, which
                        // keeps clear of the color bar on the left and the same amount on the
                        // right.
                        rect.Width -= w * 2;
                        rect.Height -= 1;
                        break;
                }

                return rect;
            }
        }
        #endregion // ClickToAddIndicatorRect

			#region UIRole
		/// <summary>
		/// The UIRole object for this element.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is implemented to return the correct UIRole for this element instance as necessary.  The UIRole will not usually need to be overridden when creating new element types, as the default implementation will return the correct value for the element.</para>
		/// <para class="body">Typically, this property should only be overridden when implementing a new element type that represents a conceptually exceptional UI element or in cases where the element has a State assigned that is unrelated to the element state that the UIRole should be returning (this is much less common case). This is to say that the standard UIRole objects are defined to represent the standard Infragistics user interface elements and any such elements created should use those roles.</para>
		/// <para class="body">The UIRole will also be the source of assigned role-level AppearanceData objects as part of the more comprehensive customization features of the Control Style Architecture. When a custom UIRole is created and assigned to an element instance, that role's AppearanceData assignments will be used when requested by UIElement.InitAppearance.</para></remarks>
		/// <seealso cref="UIElement.InitAppearance"/>
		/// <seealso cref="UIRole"/>
		/// <seealso cref="UIRole.AppearanceData"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
                UltraDayView dayView = this.DayView;
                if ( null != dayView )
                {
					// ComponentRole is assumed to be an UltraDayViewRole; any other type gives
					// null and the following GetRole call throws.
					UltraDayViewRole ctrlRole = dayView.ComponentRole as UltraDayViewRole;
					bool isWorkingHour = dayView.IsTimeSlotInWorkingHour( this.TimeSlot, this.Owner, this.DateResolved );
					if ( ! isWorkingHour )
						return ctrlRole.GetRole( DayViewApplicationStylingRole.DayViewTimeSlotNonWorkingHour );

					return ctrlRole.GetRole( DayViewApplicationStylingRole.DayViewTimeSlotWorkingHour );
				}

				return null;
			}
		}
			#endregion // UIRole

        #endregion Base Class Overrides

        #region IsOffice2007 Helper Property

        private bool IsOffice2007
        {
            get
            {
                return ViewStyle.Office2007 == this.DayView.ViewStyleResolved;
            }
        }
        #endregion // IsOffice2007

        #region TimeSlotUIElement sub-classes

        #region TimeSlotUIElementAccessibleObject Class

        #region TimeSlotUIElementAccessibleObject

        internal class TimeSlotUIElementAccessibleObject : UIElementAccessibleObject
        {
            private TimeSlotUIElement timeSlotElement;

            public TimeSlotUIElementAccessibleObject(TimeSlotUIElement timeSlotElement, AccessibleRole role, string name, string description)
                : base(timeSlotElement, role, name, description)
            {
                if (timeSlotElement == null)
                    throw new ArgumentNullException("timeSlotElement");

                this.timeSlotElement = timeSlotElement;
            }

            #region MethodOverrides

            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            public override int GetChildCount()
            {
                return 0;
            }

            public override AccessibleObject GetFocused()
            {
                // Returns itself only while it holds focus; this object has no children that could
                // be focused.
                if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
                    return null;

                return this.AccessibleObject;
            }

            public override AccessibleObject GetSelected()
            {
                if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
                    return null;

                return this.AccessibleObject;
            }

            #endregion //MethodOverrides

            #region Properties

            #region Parent

            /// <summary>
            /// Returns the accessibility object for the parent control of this element.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    DayUIElement parentElement = this.timeSlotElement.GetAncestor(typeof(DayUIElement)) as DayUIElement;
                    if (parentElement == null || parentElement.AccessibilityInstance == null)
                        return null;

                    return parentElement.AccessibilityInstance;
                }
            }

            #endregion //Parent

            #region State

            /// <summary>
            /// Returns the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    UltraDayView dayView = this.timeSlotElement.DayView;
                    if (dayView == null)
                        return state;

                    DateTime dateResolved = this.timeSlotElement.DateResolved;
                    UltraCalendarInfo calendarInfo = dayView.CalendarInfo;
                    if (!dayView.Enabled || calendarInfo.IsDateDisabled(dateResolved))
                        state |= AccessibleStates.Unavailable;
                    else
                    {
                        // Check if the whole day is invisible.
                        DayOfWeek day = calendarInfo.DaysOfWeek[dateResolved.DayOfWeek];
                        // Disabled dates take precedence, reporting Unavailable rather than
                        // Invisible.
                        if (!dayView.Visible || !day.Visible)
                            state |= AccessibleStates.Invisible;
                        else
                        {
                            state |= AccessibleStates.Selectable | AccessibleStates.Focusable;

                            // Selected
                            bool isSelected = dayView.IsDateTimeInSelectedTimeSlotRange(this.timeSlotElement.StartDateTime, this.timeSlotElement.Owner);
                            SelectableTimeSlot focusedTimeSlot = this.timeSlotElement.DayView.GetFocusableItem(DayViewFocusableItem.SelectableTimeSlot) as SelectableTimeSlot;

                            bool hasFocus = null != focusedTimeSlot && focusedTimeSlot.IsAssociatedWith(this.timeSlotElement);
                            if (isSelected)
                                state |= AccessibleStates.Selected;
                            if (hasFocus)
                                state |= AccessibleStates.Focused;
                        }
                    }

                    // Offscreen is added whatever the other state, whenever the bounds are empty.
                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }

            #endregion //State

            #endregion //Properties

            #region Methods

            #region Navigate

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir"></param>
            /// <returns></returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraDayView dayView = this.timeSlotElement.DayView;
                if (dayView == null || dayView.UIElement == null)
                    return null;

                DateTime date = this.timeSlotElement.DateResolved;

                DayUIElement dayUIElement = this.timeSlotElement.GetAncestor(typeof (DayUIElement)) as DayUIElement;
                ArrayList children = UltraDayView.DayViewAccessibleObject.GetChildUIElements(dayUIElement, typeof (TimeSlotUIElement));

                UIElement targetElement = null;
                int index = -1;
                switch (navdir)
                {
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        bool shouldNavigateHierarchically = (navdir == AccessibleNavigation.Up ||
                            navdir == AccessibleNavigation.Down ||
                            navdir == AccessibleNavigation.Previous ||
                            navdir == AccessibleNavigation.Next);

                        // childIndex is the position within the current day; sideways moves reuse
                        // it as the row in the neighbouring day.
                        int childIndex = children != null ? children.IndexOf(this.timeSlotElement) : -1;

                        // Get new Day if not navigating hierarchically (i.e. from time slot to time slot in the same day).
                        if (!shouldNavigateHierarchically)
                        {
                            Owner owner = this.timeSlotElement.Owner;
                            int curIndex = dayView.GetLogicalColumnIndex(date, owner);
                            curIndex = (navdir == AccessibleNavigation.Left) ? curIndex - 1 : curIndex + 1;
                            int columnCount = dayView.LogicalColumnCount;
                            // Moving sideways past the first or last logical column returns null.
                            if (curIndex < 0 || curIndex >= columnCount)
                                break;

                            Owner ownerAtIndex = dayView.GetOwnerAtLogicalColumn(curIndex);

                            DateTime dateTimeAtIndex = dayView.GetDateAtLogicalColumn(curIndex);
                            // The owner is added to the lookup context only when one exists, so
                            // ungrouped days are found by date alone.
                            object[] context = (null == ownerAtIndex) ?
                                new object[] { dateTimeAtIndex } : new object[] { dateTimeAtIndex, ownerAtIndex };
                            dayUIElement = dayView.UIElement.GetDescendant(typeof(DayUIElement), context) as DayUIElement;
                            children = (null != dayUIElement) ?
                                UltraDayView.DayViewAccessibleObject.GetChildUIElements(dayUIElement, typeof(TimeSlotUIElement)) : null;
                        }
                        else
                            dayUIElement = this.timeSlotElement.GetAncestor(typeof(DayUIElement)) as DayUIElement;

                        if (dayUIElement != null && children != null)
                        {
                            bool moveBackwards = navdir == AccessibleNavigation.Up || navdir == AccessibleNavigation.Previous;
                            bool isVertical = navdir == AccessibleNavigation.Up || navdir == AccessibleNavigation.Down;
                            index = moveBackwards ?
                                childIndex - 1 :
                                (shouldNavigateHierarchically ? childIndex + 1 : childIndex);
                            bool isValid = index >= 0 && index < children.Count;
                            targetElement = isValid ? children[index] as TimeSlotUIElement : null;
                            if (targetElement == null)
                            {
                                // Stepping vertically past either end of the day moves up to the
                                // day element; Next/Previous past the end return null.
                                if (isVertical)
                                    targetElement = dayUIElement;
                            }
                        }
                        break;
                }

                return (targetElement != null) ? targetElement.AccessibilityInstance : null;
            }

            #endregion //Navigate

            #region Select

            /// <summary>
            /// Modifies the selection or moves the keyboard focus of the accessible object.
            /// </summary>
            /// <param name="flags">An element from the AccessibleSelection enumeration indicating the action to be taken.</param>
            public override void Select(AccessibleSelection flags)
            {
                UltraDayView dayView = this.timeSlotElement.DayView;

                if (dayView == null)
                    return;

                ISelectionManager selectionManager = dayView;

                ISelectableItem selectedItem = this.timeSlotElement.SelectableItem;
                UltraDayView.DayViewAccessibleObject.ProcessSelection(selectionManager, selectedItem, flags);
            }

            #endregion //Select

		    #region DefaultAction

		    /// <summary>
		    /// Gets a string that describes the default action of the object. Not all objects have a default action.
		    /// </summary>
		    public override string DefaultAction
		    {
			    get
			    {
				    UltraDayView dayView = this.timeSlotElement.DayView;
				    bool autoAppointmentDialog = dayView != null && dayView.AutoAppointmentDialog;
				    if ( autoAppointmentDialog )
				    {
					    string autoAppointmentDialogDefaultActionMsg = SR.GetString( "WinScheduleAccessibleObject_DefaultAction_DoubleClick" );
					    return autoAppointmentDialogDefaultActionMsg;
				    }

				    return base.DefaultAction;
			    }
		    }

		    #endregion //DefaultAction

		    #region DoDefaultAction

		    /// <summary>
		    /// Performs the default action associated with this accessible object.
		    /// </summary>
		    public override void DoDefaultAction()
		    {
			    UltraDayView dayView = this.timeSlotElement.DayView;
			    bool autoAppointmentDialog = dayView != null && dayView.AutoAppointmentDialog;
			    if ( autoAppointmentDialog )
			    {
				    this.Select( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection );
				    // The button check is skipped because no mouse press precedes an accessibility
				    // action.
				    this.timeSlotElement.OnDoubleClickHelper( false, false );
			    }
		    }

		    #endregion //DoDefaultAction

            #endregion //Methods

        }

        #endregion //TimeSlotUIElementAccessibleObject

        #endregion //TimeSlotUIElementAccessibleObject Class

        #endregion //TimeSlotUIElement sub-classes
    }
}
