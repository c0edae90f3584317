using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win;


using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    #region AllDayEventAreaUIElement class

    /// <summary>
    /// The <see cref="UIElement"/> that renders the "All Day Events" area
    /// of the <see cref="UltraDayView"/> control.
    /// </summary>
    /// <seealso cref="SchedulesUIElement"/>
    /// <seealso cref="AllDayEventAreaDayUIElement"/>
    /// <seealso cref="DayViewMetrics.AllDayEventAreaRowHeight"/>
    /// <seealso cref="DayViewMetrics.AllDayEventAreaTotalHeight"/>
    /// <seealso cref="DayViewMetrics.AllDayEventAreaMaxRows"/>
    /// <seealso cref="DayViewAppearanceHolder.AllDayEventArea"/>
    /// <seealso cref="DayViewAppearanceHolder.AllDayEventAreaHeaderDate"/>
    /// <seealso cref="DayViewAppearanceHolder.AllDayEventAreaHeaderDay"/>
    /// <seealso cref="UltraDayView.ShowAllDayEventArea"/>
    /// <seealso cref="UIElement"/>
    /// <seealso cref="UltraDayView"/>
    public class AllDayEventAreaUIElement : UIElement
    {
        /// <summary>
        /// The padding on either side of the all-day event within the day's (and group's) first and/or last columns.
        /// </summary>
        internal static readonly int ALLDAYEVENT_SIDE_PADDING = 4;

        /// <summary>
        /// The padding above each all-day event (below the header area).
        /// </summary>
        internal static readonly int ALLDAYEVENT_VERTICAL_PADDING = AllDayEventManager.ALL_DAY_EVENT_VERTICAL_PADDING;

        /// <summary>
        /// Initializes a new <b>AllDayEventAreaUIElement</b>.
        /// </summary>
        /// <param name="parent">The parent of this element</param>
        public AllDayEventAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #region DrawBorders

        /// <summary>
        /// Performs the actual drawing of the border in the AllDayEventAreaUIElement area.
        /// <para/>NOTE: Within a DayView an AllDayEventAreaUIElement is vertically scrollable as well as horizontally scrollable (i.e. CTRL+Up), this border does NOT move with the area. Thus it is not drawn, because it would just be covered up and waste time.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // We no longer want to draw any borders at all
        }
        #endregion // DrawBorders

        #region InitAppearance

        /// <summary>
        /// Used to set the <see cref="AppearanceData">appearance</see> for the element that uses this appearance.
        /// </summary>
        /// <param name="appearance">Reference to the <see cref="Infragistics.Win.AppearanceData">AppearanceData</see> to be modified</param>
        /// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags">Appearance properties</see> required to be resolved</param>
        /// <seealso cref="AppearanceData"/>
        /// <seealso cref="AppearancePropFlags"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Appearance is resolved through the owning day view, so the area follows the
            // control-level all-day area settings.
            this.DayView.ResolveAllDayEventAreaAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region DrawForeground -  EXPERIMENTAL

        /// <summary>
        /// Internal Method -- It has currently NO EFFECT ON CONTROL RENDERING.
        /// <para/>EXPERIMENTAL
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawForeground

        #region PositionChildElements

        /// <summary>
        /// This method is called on an element when it becomes 'dirty'. An element can become dirty as (1) a result of calling <see cref="UIElement.DirtyChildElements()"/> on its parent, and during the invocation of the element's <see cref="UIElement.PositionChildElements()"/> method, any children that were previously added are not reexamined; or (2) a result of calling <see cref="DirtyChildElements"/> on itself; in this case the element's <see cref="UIElement.PositionChildElements()"/> method will be invoked prior to it being redrawn.
        /// </summary>
        /// <seealso cref="UIElement.DirtyChildElements"/>
        /// <seealso cref="UIElement.DirtyChildElements(bool)"/>
        /// <seealso cref="PositionChildElements()"/>
        protected override void PositionChildElements()
        {
            #region Member Variables

            UltraDayView dayView = this.DayView;
            DayViewMetrics metrics = dayView.Metrics;
            bool isOffice2007 = dayView.ViewStyleResolved == ViewStyle.Office2007;

            Rectangle rect;
            // Capture the existing children before the collection reference is cleared, so that
            // day cells, event bars, scroll buttons and grips from the last layout can be reused
            // instead of created again.
            UIElementsCollection oldElements = this.ChildElements;  // Clear() will clear this var

            // Nulling the field makes the next ChildElements access start an empty collection,
            // while oldElements still holds the previous children for reuse.
            this.childElementsCollection = null;

            Rectangle effectiveRect = this.Rect;
            Rectangle effectiveRectInsideBorders = this.RectInsideBorders;

            #endregion // Member Variables

            #region Design Time Prompt

            // If we're showing a prompt we don't need to calculate anything.
            //
            if (dayView.IsDesignMode && dayView.GroupingStyle == DayViewGroupingStyle.None)
            {
                // At design time with no grouping, only a prompt is shown, and no columns or
                // events are laid out.
                string text = SR.GetString("DayView_DesignTime_Grouping_Prompt");
                TextUIElement emptyElement = new TextUIElement(this, text);

                Rectangle emptyRect = effectiveRectInsideBorders;
                // Shrinking by one pixel on each side keeps the prompt text off the left and right
                // edges.
                emptyRect.Inflate(-1, 0);
                emptyElement.Rect = emptyRect;

                emptyElement.TextVAlign = VAlign.Middle;
                emptyElement.TextHAlign = HAlign.Center;
                this.ChildElements.Add(emptyElement);

                return;
            }

            #endregion // Design Time Prompt

            int totalSpan = 0;
            int count = dayView.InViewColumns.Count;
            InViewColumn startingInViewColumn = null;
            int startingIdx = 0;
            System.DateTime firstDate = DateTime.MinValue;
            Owner firstOwner = null;
            // When this area sits inside a group, layout starts at the group's first in-view
            // column and stops at the first column of another group. Without a group, every
            // in-view column is laid out from index 0.
            GroupUIElement groupElement = this.GetAncestor(typeof(GroupUIElement)) as GroupUIElement;
            if ( null != groupElement )
            {
                firstDate = groupElement.FirstColumnDate;
                firstOwner = groupElement.FirstColumnOwner;

                startingInViewColumn = groupElement.FirstColumn;

                // A group with no first column has nothing to lay out, so no day cells, events or
                // scroll buttons are added.
                if ( null == startingInViewColumn )
                    return;

                startingIdx = startingInViewColumn.Index;
            }

            List<AllDayEventAreaDayUIElement> allDayAreaDayElements = new List<AllDayEventAreaDayUIElement>();

            for ( int i = startingIdx; i < count; i++ )
            {
                InViewColumn inViewColumn = dayView.InViewColumns[i];

                // stop at the first column that belongs to another group
                if ( null != startingInViewColumn && inViewColumn != startingInViewColumn &&
                    !inViewColumn.IsInSameGroup( firstDate, firstOwner ) )
                {
                    break;
                }

                // Reuse pulls one matching element out of oldElements, so each pass gets a
                // different cached day cell. Any cells left over are not re-added and drop out of
                // the new layout.
                AllDayEventAreaDayUIElement allDayAreaDayElement = ( AllDayEventAreaDayUIElement ) UIElement.ExtractExistingElement( oldElements, typeof( AllDayEventAreaDayUIElement ), true );
				
				if ( null == allDayAreaDayElement )
                {
                    // The first and last flags use the column's index among all in-view columns,
                    // not its place within the group. Only the control's outermost columns are
                    // marked first or last.
                    allDayAreaDayElement = new AllDayEventAreaDayUIElement(this
                        , dayView.VisibleDays.IndexOf(inViewColumn.Date), inViewColumn.Owner
                        , i == 0, i == count - 1 );
                }
				else
                {
                    allDayAreaDayElement.Initialize(
                        dayView.VisibleDays.IndexOf(inViewColumn.Date), inViewColumn.Owner
                        , i == 0, i == count - 1);
                }

                rect = effectiveRectInsideBorders;

                // Columns sit side by side from the area's left edge. For example, widths of 100,
                // 120 and 80 put the columns at Left+0, Left+100 and Left+220.
                rect.X = effectiveRect.Left + totalSpan;
                rect.Width = dayView.GetColumnWidth(i);

                totalSpan += rect.Width;

                // Clipping to the inner rectangle keeps a column that runs past the visible area
                // from drawing outside it.
                rect.Intersect(effectiveRectInsideBorders);
                
                allDayAreaDayElement.Rect = rect;

                // Then add it to the collection of child elements
                //
                this.ChildElements.Add( allDayAreaDayElement );

                allDayAreaDayElements.Add(allDayAreaDayElement);
            }

            // Loop over all events in the manager
            AllDayEventAreaScrollManager scrollManager = dayView.AllDayEventManager.ScrollManager;

            AllDayEventRow firstRow;
            List<AllDayEvent> events = dayView.AllDayEventManager.GetEvents(out firstRow);

            // Calculate the top of the scrolling viewport used for all day events
            int TOP_PAD = ALLDAYEVENT_VERTICAL_PADDING;
            int viewportTop = effectiveRectInsideBorders.Top;
            int viewportBottom = viewportTop + metrics.AllDayEventAreaScrollAreaHeight;

            // keep track of the top of the all day event row
            int yPos = 0;

            int eventCount = events.Count;
            // A negative FirstEventIndex on the first visible row means nothing to start from.
            // Starting at eventCount skips the event loop entirely.
            int firstIndex = firstRow.FirstEventIndex >= 0 ? firstRow.FirstEventIndex : eventCount;

            for (int i = firstIndex; i < eventCount; i++)
            {
                AllDayEvent allDayEvent = events[i];

                AllDayEventRow? allDayEventrow = scrollManager.GetRow(allDayEvent);

                // Make sure the row is known
                if ( !allDayEventrow.HasValue )
                    continue;

                // Row tops are measured relative to the first visible row, so scrolling only
                // changes which row is first. For example, a row top of 60 with a first row top of
                // 40 is drawn 20 pixels below the viewport top, plus the padding.
                int relTop = allDayEventrow.Value.Top - firstRow.Top;

                yPos = viewportTop + relTop + TOP_PAD;

                // only display the event if its bottom isn't past the viewport bottom
                if (yPos + allDayEventrow.Value.Height > viewportBottom)
                    continue;

                // keep track of the rect for this event
                Rectangle apptRect = Rectangle.Empty;

                // keep track of the accumulated width for this event
                int adjustedWidth = 0;

                // keep track of the event's height 
                int evtHeight = allDayEvent.Height;

                // loop over each column for this event
                for ( int j = startingIdx; j < count; j++ )
                {
                    // cache the inview column 
                    InViewColumn ivc = dayView.InViewColumns[j];

                    // stop at the first column that belongs to another group
                    if ( null != startingInViewColumn && ivc != startingInViewColumn &&
                        !ivc.IsInSameGroup( firstDate, firstOwner ) )
                    {
                        break;
                    }

                    // determine if the event overlaps the column
                    bool evtSpansColumn = ivc.IsAllDayEventInColumn( allDayEvent );

                    // we are building a rectangle across columns though so if we are building a rect
                    // but this event does not span this column then we are done with this event
                    if ( !apptRect.IsEmpty && !evtSpansColumn )
                    {
                        AddAllDayEventElement( oldElements, allDayEvent, apptRect, groupElement, isOffice2007);
                        apptRect = Rectangle.Empty;
                        break;
                    }

                    int columnWidth = dayView.GetColumnWidth( j );

                    
                    //	If the event does not span this column, adjust
                    //	the X position by the width of the column and go on to the next column
                    //
                    if ( !evtSpansColumn )
                    {
                        adjustedWidth += columnWidth;
                        continue;
                    }
                    

                    // Build the rects
                    if ( apptRect.IsEmpty )
                    {
                        apptRect = effectiveRectInsideBorders;                        
                    
                        apptRect.X += adjustedWidth;
                        apptRect.Width = columnWidth;

                        apptRect.Y = yPos;
                        apptRect.Height = evtHeight;
                    }
                    // this column is just a continuation of the event so increment its width
                    else
                        apptRect.Width += columnWidth;

                    adjustedWidth += columnWidth;
                } 
                // Add a UIElement to correspond with this allDayEvent if we managed to calculate a rect.
                if ( !apptRect.IsEmpty )
                    AddAllDayEventElement( oldElements, allDayEvent, apptRect, groupElement, isOffice2007 );
            }

            // Scroll buttons are added after the event bars, so in child order they come later
            // than any bar in the same cell.
            this.AddScrollButtonElements( oldElements, allDayAreaDayElements, this.ChildElements );
        }
        #endregion //PositionChildElements

        #region DayView

        internal UltraDayView DayView
        {
            get { return (UltraDayView)this.Control; }
        }
        #endregion //DayView

        #region AddScrollButtonElements

        /// <summary>
        /// Adds all of the scrolldown and scrollup button elements as appropriate
        /// </summary>
        /// <param name="oldElements">The collection of old child elements to re-use elements from</param>
        /// <param name="dayElements">Te collection of child elements that represent each of the days in the view </param>
        /// <param name="childElements">The collection of child element to which to add the newly created child elements</param>
        private void AddScrollButtonElements(UIElementsCollection oldElements, IEnumerable<AllDayEventAreaDayUIElement> dayElements, UIElementsCollection childElements )
        {
            UltraDayView dayView = this.DayView;
            AllDayEventManager manager = dayView.AllDayEventManager;

            // Exit early if there are no scroll buttons available
            if (!manager.HasScrollButtons)
                return;

            AllDayEventAreaScrollManager scrollManager = manager.ScrollManager;

            Size size = AllDayEventAreaScrollButtonUIElement.ElementSize;

            Size padding = AllDayEventAreaScrollButtonUIElement.Padding;
            
            int yScrollPos = scrollManager.ScrollPos;

            foreach ( AllDayEventAreaDayUIElement dayElem in dayElements )
            {
                // Calculate the associated owner and date of the day element once
                Owner owner = dayElem.Owner;
                DateTime day = dayElem.Date;

                bool canScrollUp = scrollManager.CanScrollUp(owner, day);

                bool canScrollDown = scrollManager.CanScrollDown(owner, day);

                // A cell may get both buttons, one, or none, depending on whether its owner and
                // date can scroll in each direction.
                if ( canScrollUp )
                    this.AddScrollButtonElement( oldElements, childElements, owner, day, true, size, padding, dayElem );

                if ( canScrollDown )
                    this.AddScrollButtonElement( oldElements, childElements, owner, day, false, size, padding, dayElem );
            }
        }
        #endregion //AddScrollButtonElements

        #region AddScrollButtonElement

        /// <summary>
        /// Adds a scrolldown or a scrollup button element to the collection of child elements
        /// </summary>
        /// <param name="oldElements">The collection of old child elements to re-use elements from</param>
        /// <param name="childElements">The collection of child elements to which to add the newly created child element to</param>
        /// <param name="owner">The owner associated with the button</param>
        /// <param name="date">The date associated with the button</param>
        /// <param name="up">True if this is a scrollup element; false if this is a scrolldown element</param>
        /// <param name="size">The size of the button</param>
        /// <param name="padding">The padding used to position the buttons</param>
        /// <param name="dayElement">The cell daye element to which the elements belong to</param>
        private void AddScrollButtonElement(UIElementsCollection oldElements, UIElementsCollection childElements, Owner owner, DateTime date, bool up, Size size, Size padding, AllDayEventAreaDayUIElement dayElement)
        {
            Rectangle btnRect = dayElement.RectInsideBorders;

            // The button is placed in the day cell's right corner. An up button is padded down
            // from the top and a down button is padded up from the bottom. For example, a cell
            // bottom of 200, a button height of 10 and padding of 2 put a down button's Y at 188.
            btnRect.X = btnRect.Right - size.Width - padding.Width;

            btnRect.Y = up ? btnRect.Top + padding.Height : btnRect.Bottom - size.Height - padding.Height;

            btnRect.Size = size;

            AllDayEventAreaScrollButtonUIElement button =
                UIElement.ExtractExistingElement(oldElements, typeof(AllDayEventAreaScrollButtonUIElement), true) as AllDayEventAreaScrollButtonUIElement;

            if ( null == button )
            {
                button = new AllDayEventAreaScrollButtonUIElement( this, up, owner, date );
            }
            else
                button.Initialize( up, owner, date );

            button.Rect = btnRect;

            childElements.Add( button );
        }
        #endregion // AddScrollButtonElement

        #region AddAllDayEventElement

        private void AddAllDayEventElement(UIElementsCollection oldElements, AllDayEvent allDayEvent, Rectangle rect, GroupUIElement groupElement, bool isOffice2007)
        {
            UltraDayView dayView = this.DayView;

            AllDayEventUIElement adeElement =
                UIElement.ExtractExistingElement(oldElements, typeof(AllDayEventUIElement), true) as AllDayEventUIElement;
            
            if ( null == adeElement )
            {
                adeElement = new AllDayEventUIElement( this, allDayEvent.EventReference, allDayEvent.StartDay, allDayEvent.EndDay );
            }
            else
                adeElement.Initialize( allDayEvent.EventReference, allDayEvent.StartDay, allDayEvent.EndDay );

            // determine if the event is an appointment or holiday
            Appointment apptElement = allDayEvent.EventReference as Appointment;
            // The event reference is treated as either an Appointment or a Holiday; the Holiday
            // dates are read whenever the cast to Appointment fails.
            Holiday holidayElement = apptElement != null ? null : allDayEvent.EventReference as Holiday;
            DateTime appointmentStartDate = apptElement != null ? apptElement.StartDateTime.Date : holidayElement.StartDate;
            DateTime appointmentEndDate = apptElement != null ? apptElement.EndDateTime.Date : holidayElement.EndDate;
            if ( apptElement != null )
            {
                // For appointments, the all-day times replace the raw start and end. The end is
                // then cut to its date, because it can fall on the inclusive last day, for example
                // at 23:59:59 and a fraction, instead of midnight.
                apptElement.GetAllDayEventTimes(out appointmentStartDate, out appointmentEndDate);
                appointmentEndDate = appointmentEndDate.Date; // account for tick on inclusive date.
            }

            // These flags tell whether the event really starts or ends on the first or last
            // visible day it is drawn on. If either end runs past the visible days, that side gets
            // no extra padding and no resize grip.
            bool spansFirstDay = appointmentStartDate == dayView.VisibleDays[allDayEvent.StartDay].Date;
            bool spansLastDay = appointmentEndDate == dayView.VisibleDays[allDayEvent.EndDay].Date;

            // For appointments under owner-within-date grouping, padding depends only on whether
            // the start or end date equals the group's first date. The Office2007 and default
            // rules below are skipped.
            if ( groupElement != null && 
                dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate && apptElement != null)
            {
                DateTime groupFirstDate = groupElement.FirstColumnDate;
                if ( appointmentStartDate == groupFirstDate )
                {
                    rect.X += AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING;
                    rect.Width -= AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING;
                }
                if ( appointmentEndDate == groupFirstDate )
                {
                    rect.Width -= AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING;
                }
            }
            else if ( isOffice2007 )
            {
                // Stop the events from overlapping and pushing the day borders
                rect.X += spansFirstDay ? AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING : 1;
                rect.Width -= spansFirstDay ?  AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING : 1; // Only do one if they begin on the same day
                rect.Width -= spansLastDay ? AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING : 1;
            } 
            else
            {
                // The default style always pads both sides by 4, taking 8 from the width. A true
                // start adds one more pixel on the left and a true end one more on the right.
                rect.X += AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING;
                rect.Width -= 2 * AllDayEventAreaUIElement.ALLDAYEVENT_SIDE_PADDING;
                if (spansFirstDay)
                {
                    // Add padding to your left if your closest to the column's left
                    rect.X += 1;
                    rect.Width -= 1;
                }
                if (spansLastDay)
                {
                    // Make space for the day border by adding padding 
                    rect.Width -= 1;
                }
            }

            // The appointment being added by click is pinned to the bottom of the area, just above
            // the click-to-add indicator height and the inner border, no matter which row it was
            // laid out in.
            if ( apptElement != null && apptElement == dayView.clickToAddAppointment )
            {
                //  Make sure it's within the area, thus before the borders.
                Rectangle effectiveRect = this.RectInsideBorders;
                rect.Y = effectiveRect.Bottom - dayView.Metrics.ClickToAddIndicatorHeight - 1;
            }

            adeElement.Rect = rect;

            //  Add the element to the child elements collection for this element.
            //
            this.ChildElements.Add( adeElement );

            // Create the drag handles on either end of the activity if it is selected in office 2007 mode.
            //
            if (isOffice2007 && apptElement != null && apptElement.Selected && !apptElement.LockedResolved)
            {
                Rectangle handleRect = Rectangle.Empty;
                int HANDLE_SIZE = ScheduleDrawUtility.OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE;
                if (spansFirstDay)
                {
                    AppointmentSelectedUIElement topHandle = UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true) as AppointmentSelectedUIElement;
                    if (topHandle == null)
                        topHandle = new AppointmentSelectedUIElement(this, apptElement);
                    else
                        topHandle.Appointment = apptElement;

                    handleRect = adeElement.Rect;
                    // The grip is centered on the bar's left edge and its vertical middle. For
                    // example, with a size of 6 and a bar at X 100, Y 20, height 16, the grip goes
                    // at X 97, Y 25.
                    handleRect.X -= HANDLE_SIZE / 2;
                    handleRect.Y += handleRect.Height / 2;
                    handleRect.Y -= HANDLE_SIZE / 2;
                    handleRect.Size = new Size(HANDLE_SIZE, HANDLE_SIZE);
                    topHandle.Rect = handleRect;

                    this.ChildElements.Add(topHandle);
                }

                if (spansLastDay)
                {
                    AppointmentSelectedUIElement bottomHandle = UIElement.ExtractExistingElement(oldElements, typeof(AppointmentSelectedUIElement), true) as AppointmentSelectedUIElement;
                    if (bottomHandle == null)
                        bottomHandle = new AppointmentSelectedUIElement(this, apptElement);
                    else
                        bottomHandle.Appointment = apptElement;

                    handleRect = adeElement.Rect;
                    // The right grip is centered on the bar's last pixel column, Right - 1, so it
                    // lines up with the left grip, which is centered on X.
                    handleRect.X = adeElement.Rect.Right - 1 - HANDLE_SIZE / 2;
                    handleRect.Y += handleRect.Height / 2;
                    handleRect.Y -= HANDLE_SIZE / 2;
                    handleRect.Size = new Size(HANDLE_SIZE, HANDLE_SIZE);
                    bottomHandle.Rect = handleRect;

                    this.ChildElements.Add(bottomHandle);
                }
            }
        }
        #endregion // AddAllDayEventElement

        #region UIRole

        /// <summary>
        /// The <see cref="Infragistics.Win.AppStyling.UIRole"/> of the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraDayView dayView = this.DayView;

                if (null != dayView)
                {
                    // The as-cast gives null if the ComponentRole is not an UltraDayViewRole;
                    // GetRole is called on that result without a check.
                    UltraDayViewRole role = dayView.ComponentRole as UltraDayViewRole;
                    return role.GetRole(DayViewApplicationStylingRole.DayViewAllDayEventArea);
                }

                return null;
            }
        }
        #endregion // UIRole
    }
    #endregion // AllDayEventAreaUIElement class
}
