using System;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// UI element representing UltraMonthViewSingle.
	/// </summary>
	public class UltraMonthViewSingleUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="ultraMonthViewSingle">UltraMonthViewSingle instance.</param>
		public UltraMonthViewSingleUIElement( UltraMonthViewSingle ultraMonthViewSingle ) : base( ultraMonthViewSingle, ultraMonthViewSingle )
		{
		}
		#endregion Constructor

		#region Base Overrides

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Indicates whether the element supports vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsVerticalMousePanning

		#region OnMousePanVertical

		/// <summary>
		/// Virtual method invoked when mouse panning is being done vertically.
		/// </summary>
		/// <param name="delta">Vertical delta of the mouse panning</param>
		protected override void OnMousePanVertical( int delta )
		{
			// A zero delta has no direction and is ignored.
			if ( delta == 0 )
				return;

			UltraMonthViewSingle mvs = this.Control as UltraMonthViewSingle;
			// A negative delta scrolls down, using the Decrement scroll types.
			bool down = delta < 0;
			

			// for a 'small' pan distance (<= 200) do a small scroll, otherwise the scroll amount is determined
			// by the pan distance (every 100 of pan distance equals one small scroll change)
			//
			int scrollAmount = mvs.ScrollChangeSmall;

			System.Windows.Forms.ScrollEventType scrollType = System.Windows.Forms.ScrollEventType.SmallIncrement;

			if ( down )
				scrollType = System.Windows.Forms.ScrollEventType.SmallDecrement;
			else
				scrollType = System.Windows.Forms.ScrollEventType.SmallIncrement;

			// Pans up to 200 do a single small change. Beyond that, the amount is
			// ScrollChangeSmall per 100 of pan: a delta of 350 with ScrollChangeSmall 1 gives
			// 1*350/100 = 3 (integer division).
			if ( Math.Abs(delta) > 200 )
			{
				// Multiplication happens before division, so the truncation is applied only to the
				// final result.
				scrollAmount = mvs.ScrollChangeSmall * Math.Abs(delta) / 100;

					// if the scroll amount equals the large change then perform the large scroll
					//
					if ( scrollAmount == mvs.ScrollChangeLarge )
					{
						if ( down )
							scrollType = System.Windows.Forms.ScrollEventType.LargeDecrement;
						else
							scrollType = System.Windows.Forms.ScrollEventType.LargeIncrement;
					}
					else if ( scrollAmount > mvs.ScrollChangeLarge )
						scrollType = System.Windows.Forms.ScrollEventType.ThumbTrack;
			}

			// scroll vertically
			mvs.ScrollControl( scrollAmount, down, scrollType, true );
		}

		#endregion // OnMousePanVertical

		#region BorderStyle

		/// <summary>
		/// Border style for the UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
				return control.BorderStyleResolved;
			}
		}
		#endregion // BorderStyle

		#region CurrentState

		/// <summary>
		/// Current state of the object.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
				// The enum state is cast to int first and then widened to long.
				return (int)control.CurrentState;
			}
		}
		#endregion // CurrentState
		
		#region KeyActionMappings

		/// <summary>
		/// KeyMapping table for this UIElement.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
				return control.KeyActionMappings;
			}
		}
		#endregion // KeyActionMappings
		
		#region PerformKeyAction

		///<summary>
		///	Perform the appropriate action for the given key.
		///</summary>
		///<param name="actionCode">
		///The action code to perform.  This value is returned by GetActionCodeFromKey.
		///</param>
		///<param name="shiftKeyDown">
		///True if the Shift key was held down - meaning that selection is ocurring.
		///</param>
		///<param name="ctlKeyDown">
		///True if the Control key was held down - meaning that part of the UI may expand, if activation is occurring.
		///</param>
		///<returns>Whether or not the action code was successfully executed</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// Get the control.
			//
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			control.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );

			// Always reports the key as handled, whatever the control did with it.
			return true;
		}

		#endregion // PerformKeyAction

		#endregion // Base Overrides	

		#region Public Properties

		#region BorderSides

		/// <summary>
		/// Border sides of the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{ 
			get 
			{ 
				return System.Windows.Forms.Border3DSide.All;
			} 
		}
		#endregion // BorderSides

		#region ChildElementArrayCapacity

		/// <summary>
		/// Initial capacity of the childelements array.
		/// </summary>
		protected override int ChildElementArrayCapacity 
		{ 
			get 
			{ 
				return 10;
			} 
		}
		#endregion // ChildElementArrayCapacity

		#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements() 
		{
			// The old children are detached so that matching elements can be pulled out and reused
			// by ExtractExistingElement instead of recreated.
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			UltraMonthViewSingle monthViewSingle = this.UltraMonthViewSingle;
			int dayOfWeekHeaderHeight = 0;	

			// With no visible weeks or days, nothing is laid out and the old children are dropped.
			if ( monthViewSingle.VisibleWeeks < 1 || monthViewSingle.GetNumberOfVisibleDays() == 0 )
				return;

			// When grouping by owner, the owner area takes over the day-of-week headers and week
			// numbers, so those are skipped here.
			bool hasOwners = monthViewSingle.IsAppointmentGroupingInEffect &&
				monthViewSingle.CalendarInfo.VisibleOwners.Count > 0;

			if ( !hasOwners && monthViewSingle.DayOfWeekHeadersVisible )
			{
				// Only the header height is used below; the week-number column and month area
				// start below it.
				dayOfWeekHeaderHeight = AddDayOfWeekHeaderAreaUIElement( oldElements ).Height;
			}

			// Stays zero-sized when the scroll bar is hidden, so the month area below gets the
			// full width.
			Rectangle verticalScrollBarRect = new Rectangle();

			if ( monthViewSingle.ScrollbarVisible )
				verticalScrollBarRect = this.ConfigureScrollbar();

			int preWeekAreaWidth = 0;
			if ( !hasOwners && monthViewSingle.WeekHeadersVisibleResolved )
			{
				int height = this.RectInsideBorders.Height;
				preWeekAreaWidth = monthViewSingle.GetPreWeekAreaWidth();
				Rectangle preWeekAreaRect = new Rectangle( this.RectInsideBorders.Left, this.RectInsideBorders.Top + dayOfWeekHeaderHeight,
					preWeekAreaWidth, height - dayOfWeekHeaderHeight );				
				
				AddPreWeekAreaUIElement( oldElements, preWeekAreaRect );
			}

			// The month area fills what is left: it sits right of the week-number column and below
			// the headers, and excludes the scroll bar width.
			Rectangle monthAreaRect = new Rectangle( this.RectInsideBorders.Left + preWeekAreaWidth, this.RectInsideBorders.Top + dayOfWeekHeaderHeight,
				this.RectInsideBorders.Width - verticalScrollBarRect.Width - preWeekAreaWidth, this.RectInsideBorders.Height - dayOfWeekHeaderHeight );

			if ( hasOwners )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement ownerArea = this.GetOwnerAreaUIElement( oldElements );
				ownerArea.Rect = monthAreaRect;
				this.ChildElements.Add( ownerArea );
			}
			else
				this.CreateMonthAreaUIElement( oldElements, monthAreaRect );

			// Only create the scrollbar area UIElement if it is visible.
			//
			if ( monthViewSingle.ScrollbarVisible != false )
			{
				if ( monthViewSingle.ShouldDisplayHorizontalScrollBar )
				{
					// Shortened so the vertical bar does not run into the horizontal scroll bar at
					// the bottom.
					verticalScrollBarRect.Height -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
					monthViewSingle.VerifyHorizontalScrollBar();
				}
				// monthAreaRect is reused here to hold the scroll bar rect; the month area was
				// already placed above.
				monthAreaRect = verticalScrollBarRect;
				this.CreateScrollbarUIElement( oldElements, monthAreaRect );
			}
		}
		#endregion // PositionChildElements

		#region Cursor

		/// <summary>
		/// Cursor for the given element.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor 
		{ 
			get
			{
				UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;
				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;
				control.ResolveControlAppearance( ref appearance, ref requestedProps );
				// The control's resolved cursor wins; otherwise the default arrow is used.
				if ( appearance.Cursor != null ) return appearance.Cursor;

				return System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion // Cursor

		#region ClipChildren

		/// <summary>
		/// Specifies whether to clip children
		/// </summary>
		protected override bool ClipChildren 
		{ 
			get 
			{ 
				return true;
			} 
		}
		
		#endregion // ClipChildren

		#region IsPrint

		/// <summary>
		/// Returns true if rendering for printing
		/// </summary>
        public override bool IsPrint { get { return ((UltraScheduleControlBase)this.Control).IsPrint; } }
		#endregion

		#region PrintColorMode
		/// <summary>
		/// Returns the Drawing Mode to use for Borders. Used in Printing.
		/// </summary>
		public override Infragistics.Win.ColorRenderMode PrintColorMode { 
            get 
            { 
                if (((UltraScheduleControlBase)this.Control).PrintDocument != null)
                    return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle; 
                return base.PrintColorMode;
            } 
        }
		#endregion

		#endregion // Public Properties

		#region Private Methods

		#region ConfigureScrollbar

		/// <summary>
		/// Places the vertical scroll bar flush against the right edge inside the borders, at full
		/// height.
		/// </summary>
		private Rectangle ConfigureScrollbar( )
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			Rectangle controlElemRect = this.RectInsideBorders;

			// Now setup the vertical scroll bar element rect.
			//

			int left = controlElemRect.Left +
				( controlElemRect.Width - this.UltraMonthViewSingle.GetScrollbarWidth() );

			int top  = controlElemRect.Top;

			return new Rectangle( left, top, control.GetScrollbarWidth(), controlElemRect.Height );
		}
		#endregion // ConfigureScrollbar

		#region AddDayOfWeekHeaderAreaUIElement

		private Rectangle AddDayOfWeekHeaderAreaUIElement( UIElementsCollection oldElements )
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			// Get the height.
			//
			Rectangle r = this.UltraMonthViewSingle.GetGenericDayOfWeekHeaderRect();

			int height = r.Height;

			// Now get the width that should encompass everything except the
			// vertical scroll bar.
			//
			UIElement thisElement = ControlElement;
			// Headers stop short of the scroll bar so they line up with the columns of the month
			// area.
			int width = thisElement.RectInsideBorders.Width - (control.ScrollbarVisible ? this.UltraMonthViewSingle.GetScrollbarWidth() : 0 );

			Rectangle bounds = RectInsideBorders;

			Rectangle weekHeaderRect = new Rectangle( bounds.Left, bounds.Top, width, height );

			// Now add or reposition the UIElement for the day of week header area, reusing
			// an existing element if there is one.
			//
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement dayOfWeekHeaderAreaElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement ), true );
			if ( null == dayOfWeekHeaderAreaElement )
				dayOfWeekHeaderAreaElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement( this );
			
			dayOfWeekHeaderAreaElement.Rect = weekHeaderRect;

			this.ChildElements.Add( dayOfWeekHeaderAreaElement );
			
			return weekHeaderRect;
		}
		#endregion // AddDayOfWeekHeaderAreaUIElement

		#region AddPreWeekAreaUIElement

		private void AddPreWeekAreaUIElement( UIElementsCollection oldElements, Rectangle rect )
		{
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement preWeekAreaUIElement = 
						(Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement)UIElement.ExtractExistingElement( oldElements,  typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement), true);
			
			if ( null == preWeekAreaUIElement )
				preWeekAreaUIElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement( this );
			
			preWeekAreaUIElement.Rect = rect;

			this.ChildElements.Add( preWeekAreaUIElement );
		}
		#endregion // AddPreWeekAreaUIElement

		#region CreateScrollbarUIElement

		private void CreateScrollbarUIElement( UIElementsCollection oldElements, Rectangle rect )
		{
			ScrollBarUIElement vScrollBarUIElement = (ScrollBarUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ScrollBarUIElement), true );

			if ( null == vScrollBarUIElement )
				vScrollBarUIElement = new ScrollBarUIElement( this, this.UltraMonthViewSingle.VerticalScrollBar );

			vScrollBarUIElement.Rect = rect;

			this.ChildElements.Add( vScrollBarUIElement );
		}
		#endregion // CreateScrollbarUIElement

		#region CreateMonthAreaUIElement

		private void CreateMonthAreaUIElement( UIElementsCollection oldElements, Rectangle rect )
		{
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement monthElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement), true );

			if ( null == monthElement )
				monthElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement( this );

			monthElement.Rect = rect;

			this.ChildElements.Add( monthElement );
		}
		#endregion // CreateMonthAreaUIElement

		#region GetOwnerAreaUIElement

		private Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement GetOwnerAreaUIElement( UIElementsCollection oldElements )
		{
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement ownerArea = UIElement.ExtractExistingElement(
				oldElements, typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement ), true ) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement;

			if ( null == ownerArea )
				ownerArea = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement( this );

			return ownerArea;
		}

		#endregion // GetOwnerAreaUIElement

		#endregion // Private Methods

		#region Properties

		#region UltraMonthViewSingle

		/// <summary>
		/// Returns the UltraMonthViewSingle control associated with this element.
		/// </summary>
		public UltraMonthViewSingle UltraMonthViewSingle
		{
			get { return (UltraMonthViewSingle)this.Control; }
		}
		#endregion // UltraMonthViewSingle

		#endregion // Properties

		#region InitAppearance
		/// <summary>
		/// Method used to initialize the appearance structure passed. Appearance structure 
		/// is passed by reference. Derived UIElement should initialize all the properties defined in 
		/// the AppearancePropFlags enumeration. 
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			control.ResolveControlAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region UIRole
		/// <summary>
		/// Returns the associated UIRole instance. Please override this property in all derived elements.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraMonthViewSingle uiCalendar = this.Control as UltraMonthViewSingle;
				UltraMonthViewSingleRole role = uiCalendar.ComponentRole as UltraMonthViewSingleRole;

				return role.GetRole(Infragistics.Win.UltraWinSchedule.MonthViewSingleApplicationStylingRole.MonthViewSingleControlArea);
			}
		} 
		#endregion //UIRole
	}
}
