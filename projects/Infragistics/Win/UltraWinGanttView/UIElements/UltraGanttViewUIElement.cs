namespace Infragistics.Win.UltraWinGanttView.UIElements
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win.UltraWinSchedule.Timeline;
    using Infragistics.Win.UltraWinScrollBar;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Shared;

    /// <summary>
    /// Represents the root user interface element (UIElement) for the UltraGanttView control.
    /// </summary>
    public class UltraGanttViewUIElement : ControlUIElementBase
    {
        #region Private Members

        private GridAreaUIElement gridAreaElement = null;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraGanttViewUIElement"/>.
        /// </summary>
        /// <param name="timeLineView">The <see cref="Infragistics.Win.UltraWinGanttView.UltraGanttView"/>control.</param>
        public UltraGanttViewUIElement(UltraGanttView timeLineView)
            : base(timeLineView, timeLineView)
        {
        }

        #endregion Constructor

        #region DrawImageBackground

        /// <summary>
        /// Draws the image background.
        /// </summary>
        /// <param name="drawParams">
        /// The <see cref="Infragistics.Win.UIElementDrawParams"/> object that contains information about how the UIElement should be drawn.
        /// </param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // For now we are going to not draw the image background since it currently 
            // isn't supported.
        }

        #endregion DrawImageBackground

        #region BorderStyle

        /// <summary>
        /// Gets the <see cref="Infragistics.Win.UIElementBorderStyle"/> of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get 
            {
                if (this.GanttView.IsPrint)
                    return UIElementBorderStyle.Solid;

                return this.GanttView.BorderStyle; 
            }
        } 

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Gets the visible sides of the borders around this element. It doesn’t change the collection of border elements on this element;
        /// it’s just a way of hiding the one or more sides of the borders.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get { return Border3DSide.All; }
        }

        #endregion BorderSides

        #region ChildElementArrayCapacity

        /// <summary>
        /// Gets the initial capacity of the <see cref="Infragistics.Win.UIElement.childElements"/> array.
        /// </summary>
        protected override int ChildElementArrayCapacity {get { return 6; }}

        #endregion ChildElementArrayCapacity        

        #region InitAppearance

        /// <summary>
        /// Initialize appearance properties.
        /// </summary>
        /// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> object whose properties should be set.</param>
        /// <param name="requestedProps">Flags that indicate the properties requested for initialization.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Resolve appearance.          
            AppearancePropFlags remainingProps = requestedProps & TimelineControlAppearanceManagerBase.ControlElementProperties;

            this.GanttView.AppearanceManager.ResolveControlAppearanceHelper(ref appearance, ref remainingProps);
        }

        #endregion InitAppearance

        #region OnPreMouseDown

        /// <summary>
        /// Called when a mouse down event can not be cancelled.
        /// This gives the UIElement a chance to see a message before it is processed
        /// by its children.
        /// </summary>
        /// <param name="msgInfo">The <see cref="MouseMessageInfo"/> object that contains information about the mouse button event.</param>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            return this.GanttView.Grid.OnPreMouseDown(ref msgInfo);
        }        

        #endregion OnPreMouseDown

        #region ProcessKeyDown

        /// <summary>
        /// Processes a KeyDown event of key that has not been consumed by the control and its editor.
        /// </summary>
        public override void ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            this.GanttView.Grid.ProcessKeyDown(e);
        }

        #endregion ProcessKeyDown        

        #region CurrentState
        /// <summary>
        /// Returns a bit mask representing the current state of this element.  
        /// </summary>
        /// <remarks>
        /// <para><see cref="Infragistics.Win.UIElement.CurrentState"/> should be overriden by UIElement derived classes to include any state-specific 
        /// information which would be crucial in determining how the UIElement should be drawn. </para>
        /// <para>When overriding, make sure to call this base class's implementation as well, so that elements which don't override
        /// it for their own sake will allow base classes to contribute to the flag.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UIElement.CurrentState"/>
        protected override long CurrentState
        {
            get { return this.GanttView.Grid.GetCurrentState(); }
        } 

        #endregion CurrentState

        #region KeyActionMappings

        /// <summary>
        /// Returns the <see cref="KeyActionMappingsBase"/> associated with this element.
        /// </summary>
        protected override KeyActionMappingsBase KeyActionMappings { get { return this.GanttView.Grid.KeyActionMappings; } }

        #endregion KeyActionMappings

        #region PerformKeyAction
        
        /// <summary>
        /// Override this method to perform the action for the specified actionCode.  If you return
        /// true the event will be cancelled.
        /// </summary>
        /// <param name="actionCode">Element specific action code for the interaction that has occurred</param>
        /// <returns>True if the event should be cancelled</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
        {
            return false;
        }	    

        #endregion PerformKeyAction

        #region IsPrint

        /// <summary>
        /// Overridden. Returns true if this element is associated with a print control.
        /// </summary>
        public override bool IsPrint
        {
            get { return this.GanttView.IsPrint; }
        }

        #endregion IsPrint

        #region PrintColorMode

        /// <summary>
        /// Overridden. Returns the drawing mode for color processing for printing.
        /// </summary>
        public override ColorRenderMode PrintColorMode
        {
            get { return (this.GanttView.PrintDocument != null) ? this.GanttView.PrintDocument.PrintColorStyle : base.PrintColorMode; }
        }

        #endregion PrintColorMode

        #region UIRole

        /// <summary>
        /// Returns the UIRole associated with this element
        /// </summary>
        public override UIRole UIRole
        {
            get 
            {
                // Without an UltraGanttViewRole there is no application styling role, and null is
                // returned.
                UltraGanttViewRole role = this.GanttView.ComponentRole as UltraGanttViewRole;
                if (role == null)
                    return null;

                return role.GetRole(GanttViewApplicationStylingRole.GanttViewControlArea);
            }
        } 

        #endregion UIRole

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Root element: lays out the grid area, splitter, timeline area and vertical scroll
            // bar from left to right, each taking a fixed width from the remaining rectangle.
            Rectangle rectInside = this.RectInsideBorders;

            // If the rect inside borders is empty, don't bother positioning the child elements 
            // so we don't create child elements as well.
            // 
            if ( rectInside.IsEmpty )
                return;

            // Cache property values.
            UltraGanttView ganttView = this.GanttView;

            // The current children are taken first, then the collection is cleared; elements that
            // are still wanted are pulled out of this old list and added again, which keeps their
            // state.
            UIElementsCollection childElements = this.ChildElements;

            this.childElementsCollection = null;

            Rectangle remainingRect = rectInside;

            GanttViewMetrics ganttViewMetrics = ganttView.Metrics;
            GanttViewScrollManager ganttViewScrollManager = ganttView.ScrollManager;

            bool horizontalScrollbarVisible = ganttViewMetrics.HasHorizontalScrollBar;

            bool verticalScrollbarVisible;
            ganttViewMetrics.HasVerticalScrollBar( out verticalScrollbarVisible );

            ResizeManager ganttViewResizeManager = ganttView.ResizeManager;

            // Widths come from the ResizeManager rather than the rectangle. For example, a grid
            // width of 300 and a splitter of 5 put the timeline at X + 305.
            int gridAreaWidth = ganttViewResizeManager.GridAreaWidth;
            int splitterWidth = ganttViewResizeManager.SplitterWidth;
            int timelineAreaWidth = ganttViewResizeManager.ChartAreaWidth;
            int scrollbarWidth = ganttViewResizeManager.ScrollBarWidth;

            bool showGridArea, showSplitter, showTimelineArea;
            // Each area is placed only if shown; a hidden area takes no width, and the next area
            // moves left into its place.
            UltraGanttView.GetResolvedDisplayAreas(ganttView.DisplayAreas,
                out showGridArea,
                out showTimelineArea, out showSplitter);

            //---------- position grid element ---------------
            if (showGridArea)
            {
                Rectangle gridAreaRect = remainingRect;
                gridAreaRect.Width = gridAreaWidth;

                // The grid area element is cached in a field instead of extracted from the old
                // children, so the same instance is used on every layout.
                GridAreaUIElement gridElem = this.GridAreaElement;
                gridElem.Rect = gridAreaRect;
                this.ChildElements.Add(gridAreaElement);

                remainingRect.X += gridAreaWidth;
                remainingRect.Width -= gridAreaWidth;
            }


            //----------- position splitter element-----------
            if (showSplitter)
            {
                // The true argument takes the splitter out of the old list, so it can be found
                // only once.
                VerticalSplitterUIElement splitterElement =
                    ExtractExistingElement(childElements,
                    typeof(VerticalSplitterUIElement),
                    true) as VerticalSplitterUIElement;

                if (splitterElement == null)
                {
                    splitterElement = new VerticalSplitterUIElement(this);
                }

                Rectangle splitterRect = remainingRect;
                splitterRect.Width = splitterWidth;
                splitterElement.Rect = splitterRect;
                this.ChildElements.Add(splitterElement);

                remainingRect.X += splitterWidth;
                remainingRect.Width -= splitterWidth;
            }


            //--------------- position timiline element-------
            if (showTimelineArea)
            {
                TimelineAreaUIElement timelineElement =
                    ExtractExistingElement(
                    childElements,
                    typeof(TimelineAreaUIElement),
                    true)
                    as TimelineAreaUIElement;


                if (timelineElement == null)
                {
                    timelineElement = new TimelineAreaUIElement(this);
                }

                Rectangle timelineRect = remainingRect;
                timelineRect.Width = timelineAreaWidth;
                timelineElement.Rect = timelineRect;
                this.ChildElements.Add(timelineElement);

                remainingRect.X += timelineAreaWidth;
                remainingRect.Width -= timelineAreaWidth;
            }

            //----- position vertical scroll bar -----
            if (scrollbarWidth > 0)
            {
                ScrollBarUIElement verticalScrollBarElement =
                    ExtractExistingElement(childElements,
                    typeof(ScrollBarUIElement),
                    true) as ScrollBarUIElement;

                // Don't recreate the ScrollBarUIElements if the scroll bars become visible/hidden. Simply set the 
                // existing elemtents' Enabled properties and reuse them the next time around.
                if (verticalScrollBarElement == null)
                {
                    verticalScrollBarElement = new ScrollBarUIElement(this, ganttViewScrollManager.VScrollBar);
                }


                verticalScrollBarElement.Enabled = ganttViewScrollManager.VScrollEnabled;

                Rectangle scrollbarRect = remainingRect;
                scrollbarRect.Width = scrollbarWidth;

                // The vertical bar is shortened by the height of the horizontal scroll bar so the
                // two do not overlap at the bottom right corner.
                if (ganttViewMetrics.HasHorizontalScrollBar)
                {
                    ScrollBarLook scrollBarLook = (ganttView != null && ganttView.HasCalendarLook) ? ganttView.CalendarLook.GetScrollBarLookIfAllocated() : null;
                    scrollbarRect.Height -= ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollBarLook, GanttView.ComponentRole);
                }

                verticalScrollBarElement.Rect = scrollbarRect;
                this.ChildElements.Add(verticalScrollBarElement);

                remainingRect.X += scrollbarWidth;
                remainingRect.Width -= scrollbarWidth;
            }
        }

        #endregion // PositionChildElements

        #region GanttView

        /// <summary>
        /// Gets the <see cref="UltraGanttView"/> control.
        /// </summary>
        public UltraGanttView GanttView { get { return this.Control as UltraGanttView; } }

        #endregion GanttView

        #region GridAreaElement

        /// <summary>
        /// Created on first use and kept for the life of this element.
        /// </summary>
        internal GridAreaUIElement GridAreaElement
        {
            get
            {
                if (this.gridAreaElement == null)
                    this.gridAreaElement = new GridAreaUIElement(this);

                return this.gridAreaElement;
            }
        } 

        #endregion GridAreaElement

        #region OnBeforeDisplayToolTip

        /// <summary>
        /// Called before a tooltip is going to be displayed for this element.
        /// </summary>
        protected override bool OnBeforeDisplayToolTip(
            IUltraControl ultraControl,
            UIElement element,
            ref ToolTipInfo toolTipInfo, 
            ToolTipTrigger trigger)
        {
            return this.GanttView.DisplayToolTipHelper(element, ref toolTipInfo);            
        }

        #endregion OnBeforeDisplayToolTip
    }
}
