using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinScrollBar;

	#region UltraTimelineViewUIElement

    /// <summary>
    /// <b>UIElement</b> for the entire control.
    /// </summary>
	public class UltraTimelineViewUIElement : ControlUIElementBase
	{
        #region Constructors & Destructor

		/// <summary>
		/// Initializes a new <see cref="UltraTimelineViewUIElement"/> for the specified control.
		/// </summary>
		/// <param name="timeLineView">The owning control.</param>
		public UltraTimelineViewUIElement( UltraTimelineView timeLineView) : base(timeLineView, timeLineView) 
		{

		}
		#endregion	//Constructors & Destructor

		#region Base Class Overrides

			#region DrawImageBackground
		/// <summary>
		/// Does not draw an image background.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion DrawImageBackground

			#region BorderStyle
		/// <summary>
		/// Returns the border style used for the entier control.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return TimelineView.BorderStyle; }
		}
		#endregion BorderStyle

			#region BorderSides
		/// <summary>
		/// Returns a value which determines the sides on which borders should be drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">The sides are mutually exclusive and can by bitwise combined to get the desired effect.</p>
		/// <p class="body">This is a read-only property. Attempts to set the value are ignored.</p>
		/// </remarks>
		public override Border3DSide BorderSides
		{ 
			get
			{	
				return Border3DSide.All;						
			}
		}
		#endregion BorderSides
		#region ChildElementArrayCapacity
		
		/// <summary>
		/// Returns the initial capacity to use for the 'childElements' array.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property will be called by the BuildChildElements method 
		/// to determine what value to use for the 'capacity' parameter of the 
		/// childElements constructor. Valid values must be non-negative, 
		/// although any value less that 1 will be discarded and the default 
		/// capacity will be used.</p>
		/// </remarks>
		protected override int ChildElementArrayCapacity
		{
			get 
			{ 
				// One client area plus up to two scrollbars; the extra room is only spare
				// capacity.
				return 6; 
			}
		}
		#endregion ChildElementArrayCapacity
			
			#region InitAppearance
		/// <summary>
		/// Initialize the appearance, possibly including borderstyles data.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Only the control-level appearance properties are resolved here, and a masked copy is
			// passed; only the flags it resolved are then cleared from the caller's requested flags.
			AppearancePropFlags flags = requestedProps & TimelineControlAppearanceManagerBase.ControlElementProperties;
			TimelineView.AppearanceManager.ResolveControlAppearanceHelper(ref appearance, ref flags); 
			requestedProps = (requestedProps & ~TimelineControlAppearanceManagerBase.ControlElementProperties) | flags;
		}
		#endregion InitAppearance
	
			#region OnPreMouseDown
		/// <summary>
		/// Called for PreMouseDown events.
		/// </summary>
		/// <param name="msgInfo">The mouse message info object.</param>
		/// <returns>True if the mouse message has been handled and no further processing should occur; otherwise false.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo)
		{
			UltraTimelineView view = this.Control as UltraTimelineView;

			// Focus is taken only when the control is enabled and does not already hold focus, so
			// a click on a focused child control keeps its focus.
			if ( view.Enabled && false == view.ContainsFocus )
				ScheduleUtilities.FocusIGControl(view);

			// Returning false lets the mouse down carry on to the child elements after focus is
			// set.
			return false;
		}
		#endregion OnPreMouseDown

			#region CurrentState
		/// <summary>
		/// Returns the bitmask representing the current states of the control.
		///	</summary>
		protected override System.Int64 CurrentState
		{
			get
			{ 
				// Pass up our State related properties
				return (int)TimelineView.CurrentState;
			}
		}		
		#endregion CurrentState
			
			#region KeyActionMappings
		/// <summary>
		/// Used to get a collection of key actions for keystrokes that should cause performing 
		/// specific actions.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.TimelineView.KeyActionMappings; }
		}
		#endregion KeyActionMappings

			#region PerformKeyAction
		/// <summary>
		/// Called when shortcut key was pressed. Derived controls
		/// can override this method to fire their own events and/or perform the specified
		/// action.
		/// </summary>
		/// <param name="actionCode">The action associated with the shortcut.</param>
		/// <param name="shift">True if the shift key is pressed.</param>
		/// <param name="control">True id the control ket is pressed.</param>
		/// <seealso cref="KeyActionMappings"/>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			// The cast requires every action code in the key mappings to be an
			// UltraTimelineViewAction; cancel is not allowed for keyboard actions.
			return this.TimelineView.PerformActionHelper( (UltraTimelineViewAction)actionCode, shift, control,
				Win.UIActionNotification.UIAction.DisallowCancel );
		}
		#endregion PerformKeyAction

		#region IsPrint
		/// <summary>
		/// Gets a value indicating if an element is being drawn during printing.
		/// </summary>
		/// <value>true if the element is drawn during printing, otherwise false.</value>
		public override bool IsPrint
		{
			get	{ return this.TimelineView.IsPrint; }
		}
		#endregion //IsPrint		
	
		#region PrintColorMode
		/// <summary>
		/// Gets the associated <see cref="ColorRenderMode"/> for the element.
		/// </summary>
		/// <value>The associated <see cref="ColorRenderMode"/> for the element.</value>
		/// <remarks>
		/// <p class="body">The PrintColorMode property is used to determine whether colors used for calendars should be modified to look better
		/// in the printed output. Because a lot of calendars include very light colors, printing in full color (even on color printers) can result 
		/// in a washed out look and no matter how good the print preview may look, printing is a separate concern and therefore the UI Elements
		/// will check the control's PrintDocument's PrintColorStyle as applicable.</p>
		/// </remarks>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				// The print document's colour style wins whenever a print document is assigned;
				// otherwise the base element decides.
				if( this.TimelineView.PrintDocument != null )
					return this.TimelineView.PrintDocument.PrintColorStyle;

				return base.PrintColorMode;
			}
		}
		#endregion //PrintColorMode

		#region UIRole
		/// <summary>
		/// Returns the ui role to be used for the borders.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 				
				UltraTimelineViewRole role = this.TimelineView.ComponentRole
					as UltraTimelineViewRole;

				// With no timeline role, null is returned and the borders are drawn without app
				// styling.
				return null != role
					? role.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea)
					: null;; 
			}
		}
		#endregion // UIRole

        #region Override PositionChildElements

        /// <summary>
        /// Positions the client area and the scrollbars.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraTimelineView view = this.TimelineView;
            UIElementsCollection elements = this.ChildElements;
            // Clearing the cached collection before reading ChildElements makes the later Add
            // calls build a fresh list, while the old children stay in the local 'elements' so
            // they can be reused below.
            this.childElementsCollection = null;
            Rectangle rect = this.RectInsideBorders;
            TimelineViewMetrics metrics = view.Metrics;
            TimelineViewScrollManager scrollManager = view.ScrollManager;

            bool displayHScrollBar = view.ColumnScrollBarVisibility != TimelineViewColumnScrollBarVisibility.Hide;
            bool vScrollBarEnabled = false;
            // The vertical bar can be shown yet disabled; the out value is applied to the
            // element's Enabled state further down.
            bool displayVScrollBar = metrics.HasVerticalScrollBar(out vScrollBarEnabled);
            int hScrollBarHeight;
            int vScrollBarWidth;

            // view is dereferenced on the lines above, so the zero sizes set in the else branch
            // never take effect when view is null.
            if (view != null)
            {
                // A null look is passed on when no calendar look is allocated, and the resolver
                // then works out the size from the component role alone.
                ScrollBarLook scrollBarLook = view.HasCalendarLook
                                              ? view.CalendarLook.GetScrollBarLookIfAllocated()
                                              : null;
                hScrollBarHeight = ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollBarLook, view.ComponentRole);
                vScrollBarWidth = ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, view.ComponentRole);
            }
            else
            {
                hScrollBarHeight = 0;
                vScrollBarWidth = 0;
            }

            // create ui element for the data area
            ClientAreaUIElement clientAreaUIElement = ExtractExistingElement(elements, typeof(ClientAreaUIElement), true) as ClientAreaUIElement;
            if (clientAreaUIElement == null)
                clientAreaUIElement = new ClientAreaUIElement(this);

            // The data area rectangle comes from the metrics, not from this method, so it must
            // already leave room for the scrollbars placed here.
            clientAreaUIElement.Rect = metrics.ClientArea;
            this.ChildElements.Add(clientAreaUIElement);

            if (displayHScrollBar)
            {
                ScrollBarInfo horizontalScrollBarInfo = scrollManager.HScrollBarInfo;

                // Both bars share one type, so the first ScrollBarUIElement taken may be the
                // vertical one; it is reused only if its orientation is horizontal, otherwise a
                // new one is made.
                ScrollBarUIElement hScrollBarUIElement = ExtractExistingElement(elements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;
                if (hScrollBarUIElement == null || hScrollBarUIElement.Orientation != Orientation.Horizontal)
                    hScrollBarUIElement = new ScrollBarUIElement(this, horizontalScrollBarInfo);

                Rectangle scrollBarRect = rect;
                scrollBarRect.Height = hScrollBarHeight;
                // For example, with inner bounds of Y=0 and Height=300 and a bar height of 17, the
                // bar is placed at Y=283.
                scrollBarRect.Y = rect.Bottom - hScrollBarHeight;

                // Trimming the width leaves the bottom-right corner free so the two bars do not
                // overlap there.
                if (displayVScrollBar)
                    scrollBarRect.Width -= vScrollBarWidth;

                hScrollBarUIElement.Rect = scrollBarRect;
                this.ChildElements.Add(hScrollBarUIElement);
            }

            if (displayVScrollBar)
            {
                ScrollBarInfo verticalScrollBarInfo = scrollManager.VScrollBarInfo;

                // This takes the next remaining scrollbar element, which may be an old horizontal
                // one; the orientation check stops a horizontal bar from being reused as the
                // vertical one.
                ScrollBarUIElement vScrollBarUIElement = ExtractExistingElement(elements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;
                if (vScrollBarUIElement == null || vScrollBarUIElement.Orientation != Orientation.Vertical)
                    vScrollBarUIElement = new ScrollBarUIElement(this, verticalScrollBarInfo);

                Rectangle scrollBarRect = rect;
                scrollBarRect.Width = vScrollBarWidth;
                // For example, with Right=400 and a width of 17 the bar starts at X=383, flush
                // against the right border.
                scrollBarRect.X = rect.Right - vScrollBarWidth;

                // The height is cut by the horizontal bar's height so the same bottom-right corner
                // stays empty.
                if (displayHScrollBar)
                    scrollBarRect.Height -= hScrollBarHeight;

                vScrollBarUIElement.Rect = scrollBarRect;
                vScrollBarUIElement.Enabled = vScrollBarEnabled;
                this.ChildElements.Add(vScrollBarUIElement);
            }
        }

        #endregion Override PositionChildElements

		#region OnBeforeDisplayToolTip
		/// <summary>
		/// Allows the element to modify the tooltip being displayed on the specified element.
		/// </summary>
		/// <param name="ultraControl">The IUltraControl-implementing control (e.g. UltraGrid) for which the tooltip is displayed</param>
		/// <param name="element">The element with which the tooltip is associated.</param>
		/// <param name="toolTipInfo">The UltraToolTipInfo instance which will be used to initialize and display the tooltip</param>
		/// <param name="trigger">The trigger that caused the tooltip to be displayed</param>
		protected override bool OnBeforeDisplayToolTip(
			IUltraControl												ultraControl, 
			UIElement													element, 
			ref		ToolTipInfo											toolTipInfo, 
			ControlUIElementBase.ToolTipTrigger							trigger)
		{
			return this.TimelineView.DisplayToolTipHelper( element, ref toolTipInfo );
		}
		#endregion // OnBeforeDisplayToolTip	
               
        #region Properties

        /// <summary>
        /// Returns the owning <see cref="UltraTimelineView"/>.
        /// </summary>
        public UltraTimelineView TimelineView { get { return this.Control as UltraTimelineView; } }
				  
		#endregion Properties

		#endregion Base Class Overrides
	}
	#endregion UltraTimelineViewUIElement
}
