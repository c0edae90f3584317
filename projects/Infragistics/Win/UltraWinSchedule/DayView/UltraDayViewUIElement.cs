#region Using directives

using System;

using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;

using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement that represents the UltraDayView.
	/// </summary>
	public class UltraDayViewUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dayView">Parent element.</param>
		public UltraDayViewUIElement( UltraDayView dayView ) : base( dayView, dayView )
		{
		}

		#region Base class overrides

			#region DrawBackColor

		/// <summary>
		/// Used to trigger the drawing of any background color. 
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Only dotted and dashed borders get the base back color, so the gaps between their
			// dashes are filled. Every other border style leaves the surface unpainted here, and
			// the child elements cover it instead.
			switch (this.BorderStyle)
			{
				case Infragistics.Win.UIElementBorderStyle.Dotted:
				case Infragistics.Win.UIElementBorderStyle.Dashed:
				{
					// Any new border style that needs the background filled in has to be added to
					// these cases, or it will draw over whatever lies beneath.
					base.DrawBackColor(ref drawParams);
					break;
				}
				default:
					break;
			}
		}

			#endregion DrawBackColor
			
			#region DrawImageBackground
		/// <summary>
		/// Used to draw the background image. 
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}
			#endregion DrawImageBackground
		
			#region BorderStyle

		/// <summary>
		/// Returns the border style of the control surface.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraDayView dayView = this.DayView;

				// The border style comes from the control's resolved value, so whatever the
				// control resolves is what this element draws.
				return dayView.BorderStyleResolved;
			}
		}

			#endregion	// BorderStyle

			#region BorderSides

		/// <summary>
		/// Returns the border sides of the UltraDayView that should be painted.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// Border sides are fixed to all four, whatever the border style is.
				return System.Windows.Forms.Border3DSide.All;
			}
		}

			#endregion	// BorderSides

			#region ChildElementArrayCapacity

		/// <summary>
		/// Returns number of UIElements that we will have to store in the array.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Room for the main element and up to two scroll bars, with a few spare slots.
				// Going past it should only cost an array growth, not break anything.
				return 6;
			}
		}

			#endregion // ChildElementArrayCapacity

			#region InitAppearance

		/// <summary>
		/// Resolve the appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView control = this.DayView;

			// Resolves the appearance through the control's role first. Only the properties still
			// requested after this call fall through to the control's own colors below.
			control.ResolveControlAppearanceHelper( ref appearance, ref requestedProps, control.ComponentRole as UltraDayViewRole );

			// We still need to resolve BackColor and ForeColor from
			// the control if they weren't set because the call to
			// ResolveAppearance will result in the backcolor default
			// being returned from the ResolveAppearance method.
			//
			if ( ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// The flag is cleared right after this so that later resolution steps leave the
				// control's back color alone.
				appearance.BackColor = this.Control.BackColor;

				// Clear the requestedProp flag since the backcolor
				// has been resolved
				//
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// The same fallback as for the back color, applied to the fore color.
			if ( ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.Control.ForeColor;

				// Clear the requestedProp flag since the forecolor
				// has been resolved
				//
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

			#endregion // InitAppearance

		#region OnPreMouseDown

		/// <summary>
		/// Processes WM_LBUTTONDOWN, WM_MBUTTONDOWN and WM_RBUTTONDOWN messages. If the method returns true the msg
		/// will not be forwarded to the control for processing. The default implementation
		/// forwards all messages to the Control.
		/// </summary>
		/// <param name="msgInfo">An MouseMessageInfo instance containing information about the mouse message.</param>
		/// <returns>True if the message should NOT be forwarded to the Control for processing. False by default.</returns>		
		protected override bool OnPreMouseDown	  (ref MouseMessageInfo msgInfo)
		{
			UltraDayView dayView = this.DayView;

			// Takes focus on a mouse press only when the control is enabled and does not already
			// hold focus, so a disabled control never grabs focus. Returning false still lets the
			// control process the press.
			if ( dayView.Enabled &&
				false == dayView.ContainsFocus )
			{
				ScheduleUtilities.FocusIGControl( dayView );
			}

			return false;
		}

		#endregion // OnPreMouseDown

		#endregion	// Base class overrides
		#region ControlUIElementBase Member Overrides

		/// <summary>
		/// The current state of the control.
		/// </summary>
		protected override long CurrentState
		{
			// The state enum is cast to int and then widened to long to match the base signature.
			get{ return (int)this.UltraDayView.CurrentState; }
		}

		/// <summary>
		/// The set of action mappings used for this control.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.DayView.KeyActionMappings;
			}
		}

		/// <summary>
		/// Invokes an action code against this control.
		/// </summary>
		/// <param name="actionCode">The action code to execute.</param>
		/// <param name="shift">The state of the Shift key when this code was executed.</param>
		/// <param name="control">The state of the Control key when this code was executed.</param>
		/// <returns>Returns whether the action was performed.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			// The base passes a general Enum. It has to be an UltraDayViewAction, or this cast
			// throws.
			return this.UltraDayView.PerformKeyAction(
				(UltraDayViewAction)actionCode,
				shift, control );
		}

		#endregion // ControlUIElementBase Member Overrides

		#region IPrintUIElement Member Overrides

		/// <summary>
		/// IsPrint implementation
		/// </summary>
		public override bool IsPrint
		{
			get
			{
				return this.UltraDayView.IsPrint;
			}
		}

		/// <summary>
		/// PrintColorMode implementation
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get 
			{
				// Uses the print document's color style when there is one, and otherwise falls
				// back to the base default.
				if (this.UltraDayView.PrintDocument != null)
					return this.UltraDayView.PrintDocument.PrintColorStyle;
				else
					return base.PrintColorMode; // default value
			}
		}

		#endregion // IPrintUIElement Member Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the associated child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;
            //extract the children
            UIElementsCollection oldElements = this.ChildElements; 
            // The existing children are kept in oldElements and the collection is cleared, so
            // elements can be reused and not rebuilt. Anything not extracted below is dropped.
            childElementsCollection = null;

			// Metrics must be verified before any sizes are read, because HeadingAreaHeight and
			// NeedTimeSlotScrollBar come from them.
			dayView.Metrics.Verify();

			// Position/create MainUIElement.
			// 
			MainUIElement mainUIElement = (MainUIElement)UIElement.ExtractExistingElement( oldElements, typeof( MainUIElement ), true );

			if ( mainUIElement == null )
				mainUIElement = new MainUIElement( this );

			System.Drawing.Rectangle rect = this.RectInsideBorders;
			// The main area always gives up one scroll bar width on the right, even when no
			// vertical scroll bar ends up being shown.
			rect.Width -= dayView.ScrollBarWidth;
			mainUIElement.Rect = rect;

			this.ChildElements.Add( mainUIElement );

			// Position/create TimeSlotScrollBar.
			// 
			// Need to hide the scroll bar if there is no scrolling space because 
			// the metrics will make the row areas somewhat big for the day view.
			//
			AllDayEventManager allDayEventMgr = dayView.AllDayEventManager;
			// A heading scroll bar appears only when the heading area has height and the all-day
			// event manager has its own scroll bar.
			int headingAreaHeight = dayView.Metrics.HeadingAreaHeight;
			// determine whether we have a heading area with a scrollbar since
			// it influences the position of the time area scrollbar
			bool headingScrollBarVisible = headingAreaHeight > 0 && allDayEventMgr.HasScrollBar;

			// configure the slot scrollbar to see if it will be visible or not
			dayView.ConfigureTimeSlotScrollBar();

			// This is read only after ConfigureTimeSlotScrollBar, because that call decides
			// whether the time slot scroll bar is needed.
			bool timeSlotScrollBarVisible  = dayView.Metrics.NeedTimeSlotScrollBar;

			ScrollBarUIElement scrollBarUIElement = null;
			// The time slot scroll bar element is also created when only the heading needs
			// scrolling. In that case it is disabled, not hidden, and fills the column under the
			// heading.
			if ( timeSlotScrollBarVisible || headingScrollBarVisible )
			{
				// Takes the first scroll bar element found among the old children. The heading
				// scroll bar below then picks up the next one, if there is one.
				scrollBarUIElement = (ScrollBarUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true );

				if ( scrollBarUIElement == null )
					scrollBarUIElement = new ScrollBarUIElement( this, dayView.TimeSlotScrollBar );

				rect = this.RectInsideBorders;
				rect.X = rect.Right - dayView.ScrollBarWidth;
				rect.Width = dayView.ScrollBarWidth;

				// Room is kept at the bottom for the column group scroll bar, so the two do not
				// overlap.
				rect.Height -= dayView.ColumnGroupScrollBarHeight;

				// If we are also positioning a scroll bar for the heading area,
				// we need to position this below it. Otherwise it will overlap
				// it and will overlap the place where the column groups scroll
				// bar is fully exposed.
				if (headingScrollBarVisible)
				{
					// The heading height is read again from the metrics after
					// ConfigureTimeSlotScrollBar has run.
					headingAreaHeight = dayView.Metrics.HeadingAreaHeight;
					// Example: with a 300-pixel interior, a 40-pixel heading and a 17-pixel column
					// group bar, the bar starts at Y+40 and is 243 pixels tall.
					rect.Y += headingAreaHeight;
					rect.Height -= headingAreaHeight;
				}

				scrollBarUIElement.Rect = rect;
				// Disabled when only the heading scroll bar forced this element into existence.
				scrollBarUIElement.Enabled = timeSlotScrollBarVisible;

				this.ChildElements.Add( scrollBarUIElement );
			}

			// Position the scroll bar for the heading area.
			//
			if (headingScrollBarVisible)
			{
				ScrollBarInfo scrollBar = allDayEventMgr.ScrollManager.ScrollBar;

				// Reuses a second old scroll bar element if one is left. It is replaced when it is
				// not vertical.
				scrollBarUIElement = UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true ) as ScrollBarUIElement;

				if ( scrollBarUIElement == null ||
					scrollBarUIElement.Orientation != System.Windows.Forms.Orientation.Vertical )
					scrollBarUIElement = new ScrollBarUIElement( this, scrollBar );

				rect = this.RectInsideBorders;
				rect.X = rect.Right - dayView.ScrollBarWidth;
				rect.Width = dayView.ScrollBarWidth;

				// Only the heading height, placed at the top right edge above the time slot bar.
				rect.Height = headingAreaHeight;

				scrollBarUIElement.Rect = rect;
				// The enabled state follows the all-day scroll manager's own scroll bar.
				scrollBarUIElement.Enabled = scrollBar.Enabled;

				this.ChildElements.Add( scrollBarUIElement );
			}
		}

		#endregion // PositionChildElements

		#region UltraDayView

		/// <summary>
		/// Returns the associated UltraDayView.
		/// </summary>
		public UltraDayView UltraDayView
		{
			get { return (UltraDayView)this.Control; }
		}
        #endregion //UltraDayView

        #region DayView

        internal UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}
        #endregion //DayView

        #region UIRole

        /// <summary>
        /// Gets a value indicating the role of the element.
        /// </summary>
        /// <value>Returns the role of the control area of the day view.</value>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraDayView dayView = this.DayView;
                if (dayView != null)
                {
                    UltraDayViewRole dayViewRole = dayView.ComponentRole as UltraDayViewRole;
                   // Assumes ComponentRole is an UltraDayViewRole. Any other role makes the cast
                   // yield null, and this line then throws.
                   return dayViewRole.GetRole(DayViewApplicationStylingRole.DayViewControlArea);
                }

                // Returns no role when no control is attached.
                return null;
            }
        }

        #endregion UIRole
    }
}
