/*
 * Tracks which all-day event row is shown first (scrollPos), driven either by a lazily created
 * vertical ScrollBarInfo or, without one, by writing the field directly from the scroll buttons
 * and mouse wheel. Row heights come from the owning AllDayEventManager's Rows, and the largest
 * usable position is found by summing heights from the last row upward. With a scroll bar,
 * position changes go through ScrollBar.Value, and the ValueChanged handler copies the value back
 * into scrollPos and dirties the area UI elements. Dirty() only sets a flag; the range is rebuilt
 * by ConfigureScrollBar on the next ScrollBar access, with the handler unhooked while values are
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class AllDayEventAreaScrollManager
    {
        #region Member variables

        /// <summary>
        /// Owning manager that supplies the rows, the day view and the area UI elements.
        /// </summary>
        private AllDayEventManager allDayEventManager = null;
        private ScrollBarInfo scrollBar;
        /// <summary>
        /// Index of the first visible row; this field is what ScrollPos returns, and with a scroll
        /// bar it mirrors ScrollBar.Value.
        /// </summary>
        private int scrollPos;

        private EventHandler valueChangedHandler;

        /// <summary>
        /// Starts true so the first ScrollBar access configures the range.
        /// </summary>
        private bool dirty = true;

        #endregion //Member Variables

        #region Constructor
        internal AllDayEventAreaScrollManager(AllDayEventManager allDayEventManager)
        {
            this.allDayEventManager = allDayEventManager;
        }
        #endregion //Constructor

        #region Properties

        private UltraDayView DayView
        {
            get { return this.allDayEventManager.DayView; }
        }

        #region MaxScrollPos
        /// <summary>
        /// Returns the maximum scrollable row
        /// </summary>
        internal int MaxScrollPos
        {
            get 
            {
                // Reserves room for the click-to-add indicator only while
                // DayView.clickToAddAppointment is null.
                return GetMaxScrollPos( this.DayView.clickToAddAppointment == null );
            }        
        }

        /// <summary>
        /// Walks rows from the bottom, adding heights until they fill the area. Example: four rows
        /// of 20 and an area of 50 give 20, 40, then 60 at i=1; 60 is not equal to 50, so the
        /// result is i+1 = 2. Rows 2 and 3 (40) then fit fully. With an area of 40 the sum hits
        /// exactly 40 at i=2, giving 2. If every row fits, the loop never breaks and the result is
        /// 0. With no rows, lastRowIndex is -1, so the result is -1.
        /// </summary>
        internal int GetMaxScrollPos( bool reserveSpaceForClickToAddIndicator )
        {
            DayViewMetrics metrics = this.DayView.Metrics;

            int scrollAreaHeight = metrics.GetAllDayEventAreaScrollAreaHeight(reserveSpaceForClickToAddIndicator);

            AllDayEventRow[] allDayEventRows = this.allDayEventManager.Rows;

            int currentHeight = 0;
            int scrollPos = 0;
            int lastRowIndex = allDayEventRows.Length - 1;

            // Start from the back of the list and add the heights in as
            // you go back until you hit the height of the scroll area.
            for ( int i = lastRowIndex; i >= 0; i-- )
            {
                AllDayEventRow allDayEventRow = allDayEventRows[i];

                currentHeight += allDayEventRow.Height;

                if ( currentHeight >= scrollAreaHeight )
                {
                    scrollPos = currentHeight == scrollAreaHeight ? i : i+1;
                    break;
                }
            }

            // We shouldn't return something more than the last row position
            return Math.Min(scrollPos, lastRowIndex);
        }
        #endregion //MaxScrollPos
        
        #region ScrollPos
        /// <summary>
        /// The first row displayed.
        /// </summary>
        internal int ScrollPos
        {
            get { return this.scrollPos; }
        }

        internal void SetScrollPos(int value)
        {
            value = Math.Max(value, 0);
            // Clamps to 0 first, then to MaxScrollPos.
            value = Math.Min(value, this.MaxScrollPos);

            // With a scroll bar the value is written to ScrollBar.Value and reaches scrollPos
            // through OnScrollBarValueChanged. Reading ScrollBar may also reconfigure it first if
            // it is dirty.
            if (this.allDayEventManager.HasScrollBar)
                this.ScrollBar.Value = value;
            else
                this.scrollPos = value;

            // Area elements are dirtied and then verified at once, so their children are rebuilt
            // from the new first row.
            foreach ( AllDayEventAreaUIElement areaElement in this.DirtyAllDayEventAreaElements() )
                areaElement.VerifyChildElements();
        }
        #endregion ScrollPos

        #region ScrollBar

        internal ScrollBarInfo ScrollBar
        {
            get
            {
                UltraDayView ultraDayView = this.DayView;

                // Need to initialize the scrollbar and configure it
                if (this.scrollBar == null)
                {
                    // Created on first access, hooked once here, and reused until Dispose.
                    this.scrollBar = new ScrollBarInfo(ultraDayView, Orientation.Vertical, ultraDayView.Appearances);
                    this.scrollBar.ScrollBarLook = ultraDayView.CalendarLook.ScrollBarLook;

                    this.HookValueChanged(true);
                }

                // Only rebuild the info if we are currently dirty
                if (this.dirty)
                    this.ConfigureScrollBar(this.scrollBar, this.allDayEventManager.Rows);
                    
                return this.scrollBar;
            }
        }


        #endregion ScrollBar


        #region ValueChangedHandler
        /// <summary>
        /// Cached so hooking and unhooking use one delegate instance.
        /// </summary>
        private EventHandler ValueChangedHandler
        {
            get
            {
                if (this.valueChangedHandler == null)
                    this.valueChangedHandler = new System.EventHandler(this.OnScrollBarValueChanged);

                return this.valueChangedHandler;
            }
        }
        #endregion // ValueChangedHandler

        #endregion //Properties

        #region Methods


        /// <summary>
        /// Moves one row: the up button gives -1 and the down button gives +1. With a scroll bar
        /// the new value goes through ScrollBar.Value; otherwise the field is written and the area
        /// elements are dirtied.
        /// </summary>
        internal void OnScrollButtonClick(AllDayEventAreaScrollButtonUIElement button)
        {
            bool up = button.Up;
            Owner owner = button.Owner;
            DateTime date = button.Date;
            // ScrollBar is only read when HasScrollBar is set, so buttons-only mode never creates
            // a scroll bar.
            ScrollBarInfo scrollBar = this.allDayEventManager.HasScrollBar ? this.ScrollBar : null;

            int increment = up ? -1 : 1;
            int newScrollPos = this.scrollPos + increment;

            if (scrollBar != null)
            {
                scrollBar.Value = newScrollPos;
            }
            else
            {
                this.scrollPos = newScrollPos;
                this.DirtyAllDayEventAreaElements();
            }
        }

        internal void OnScrollButtonMouseLeave(AllDayEventAreaScrollButtonUIElement element)
        {
            ToolTip toolTip = this.DayView.ToolTipComponent;
            if (toolTip != null)
                toolTip.Hide();
        }

        internal void OnScrollButtonMouseHover(AllDayEventAreaScrollButtonUIElement element)
        {
            UltraDayView dayView = this.DayView;

            // Cache the general appearance once. This is only called in a few places and never
            // more than once, so it's ok to do this here.
            //
            AppearanceData appData = new AppearanceData();
            // Requests the font properties except FontName.
            AppearancePropFlags requestedProps = UltraDayView.APPEARANCE_DATA_FONT & ~AppearancePropFlags.FontName;
            dayView.ResolveGeneralAppearance(ref appData, ref requestedProps);

            dayView.ConfigureToolTip();

            // The tooltip may define an offset from the mouse to offset tip placement
            Rectangle rect = new Rectangle(dayView.PointToClient(Control.MousePosition), Size.Empty);
            // Moves the tip below the pointer by the system cursor height.
            rect.Y += SystemInformation.CursorSize.Height;

            String toolTipText = SR.GetString("AllDayEventAreaScrollButton_ToolTip_Text");
            // The helper takes the text, appearance and rectangle and may adjust the appearance
            // and rectangle by ref. The tip is shown only if the text is non-empty.
            dayView.GetToolTipTextHelper( toolTipText, ref appData, ref rect );
            if (!string.IsNullOrEmpty(toolTipText))
                dayView.ShowToolTip(toolTipText, rect);
        }


        /// <summary>
        /// True only when the view is past row 0 and past the first row holding events for this
        /// owner and day. Example: with firstRow 2, scrollPos 3 gives true and scrollPos 2 gives
        /// false. GetFirstAndLastRows returns false when that owner and day has no events.
        /// </summary>
        internal bool CanScrollUp(Owner owner, DateTime date)
        {
            // First check the scroll position since that is basic criteria
            if (this.CanScrollUp() == false)
                return false;

            // The out parameters need to be initialized
            int firstRow = 0; 
            int lastRow = 0;

            bool success = allDayEventManager.GetFirstAndLastRows(owner, date, out firstRow, out lastRow);
            if (!success)
                return false;

            return this.scrollPos > firstRow;
        }

        internal bool CanScrollUp()
        {
            return this.scrollPos > 0;
        }

        /// <summary>
        /// Sums row heights from scrollPos through the owner's last row for this day and reports
        /// true once they exceed the area height. Example: with scrollPos 1, lastRow 3, rows of 20
        /// and a height of 50, the sums are 20, 40, then 60 &gt; 50, so the result is true.
        /// </summary>
        internal bool CanScrollDown(Owner owner, DateTime date)
        {
            // First check the scroll position since that is basic criteria
            if (this.CanScrollDown() == false)
                return false;

            // The out parameters need to be initialized
            int firstRow = 0; 
            int lastRow = 0;
            bool success = allDayEventManager.GetFirstAndLastRows(owner, date, out firstRow, out lastRow);
            // A last row above scrollPos means all of that day's events are already scrolled past.
            if (!success || lastRow < scrollPos)
                return false;

            AllDayEventRow[] rows = allDayEventManager.Rows;

            int sum = 0;
            int maxHeight = this.DayView.Metrics.AllDayEventAreaScrollAreaHeight;
            int lastRowIndex = rows.Length - 1;

            for (int i = scrollPos; i <= lastRow; i++)
            {
                // Stops if lastRow runs beyond the rows array.
                if (i > lastRowIndex)
                    break;

                sum += rows[i].Height;

                if (sum > maxHeight)
                    return true;
            }

            return sum > maxHeight;
        }

        internal bool CanScrollDown()
        {
            return scrollPos < MaxScrollPos;
        }

        /// <summary>
        /// Returns false and leaves the position unchanged at the top; otherwise it steps through
        /// the clamping SetScrollPos.
        /// </summary>
        internal bool ScrollUp()
        {
            if (CanScrollUp() == false)
                return false;

            this.SetScrollPos(this.ScrollPos - 1);
            return true;
        }

        /// <summary>
        /// Returns false at MaxScrollPos; otherwise it steps one row down through SetScrollPos.
        /// </summary>
        internal bool ScrollDown()
        {
            if (this.CanScrollDown() == false)
                return false;

            this.SetScrollPos(this.ScrollPos + 1);
            return true;
        }

        /// <summary>
        /// Determines whether the scrollbar should be enabled. Only the last row's top + height
        /// (plus the area padding) is compared against the container height.
        /// </summary>
        internal bool IsScrollBarEnabled(int containerHeight)
        {
            AllDayEventRow[] rows = this.allDayEventManager.Rows;

            if (rows == null || rows.Length == 0)
                return false;

            AllDayEventRow lastRow = rows[rows.Length - 1];
            // Example: Top 60, Height 20 and padding 2 give 82, which is at least 80, so the bar
            // is enabled. An exact fit also counts as enabled.
            int lastRowBottom = lastRow.Top + lastRow.Height + this.DayView.Metrics.AllDayEventAreaPadding;

            return lastRowBottom >= containerHeight;
        }
        #endregion //Methods

        #region Event Handlers

        #region OnScrollBarValueChanged
        /// <summary>
        /// Copies the bar's value into scrollPos and dirties the elements; it does not verify them.
        /// </summary>
        private void OnScrollBarValueChanged(object sender, EventArgs e)
        {
            this.scrollPos = this.scrollBar.Value;

            this.DirtyAllDayEventAreaElements();
        }
        #endregion //OnScrollBarValueChanged

        #endregion //Event Handlers

        #region Methods

        #region DirtyAllDayEventAreaElements/VerifyAllDayEventAreaElements
        /// <summary>
        /// Returns all of the AllDayEventAreaUIElements and dirties them
        /// </summary>
        /// <returns>A collection of AllDayEventAreaUIElements that make up all-day event area</returns>
        internal IEnumerable<AllDayEventAreaUIElement> DirtyAllDayEventAreaElements()
        {
            // When no MainUIElement exists, this is an empty array and nothing is dirtied.
            IEnumerable<AllDayEventAreaUIElement> areaElements = this.allDayEventManager.UIElements;
            
            foreach (AllDayEventAreaUIElement areaElement in areaElements)
                areaElement.DirtyChildElements();

            // Returns the same sequence so callers can verify it next, as SetScrollPos does.
            return areaElements;
        }

        internal IEnumerable<AllDayEventAreaUIElement> VerifyAllDayEventAreaElements()
        {
            IEnumerable<AllDayEventAreaUIElement> elements = this.allDayEventManager.UIElements;

            foreach (AllDayEventAreaUIElement areaElement in elements)
                areaElement.VerifyChildElements();

            return elements;
        }
        #endregion DirtyAllDayEventAreaElements/VerifyAllDayEventAreaElements


        /// <summary>
        /// Returns null for a null event or a Row outside the array, such as -1. Because
        /// AllDayEventRow is a struct, the result is a copy.
        /// </summary>
        internal AllDayEventRow? GetRow(AllDayEvent allDayEvent)
        {
            AllDayEventRow[] rows = this.allDayEventManager.Rows;

            if (allDayEvent == null ||
                allDayEvent.Row < 0 ||
                allDayEvent.Row >= rows.Length)
                return null;

            return rows[allDayEvent.Row];
        }

        #region HookValueChanged
        /// <summary>
        /// Needs scrollBar to be non-null; callers only reach this after creating it.
        /// </summary>
        private void HookValueChanged(bool hook)
        {
            if (hook)
            {
                this.scrollBar.ValueChanged += this.ValueChangedHandler;
            }
            else
            {
                this.scrollBar.ValueChanged -= this.ValueChangedHandler;
            }
        }
        #endregion //HookValueChanged

        #region Dirty
        /// <summary>
        /// Only flags the range; the rebuild waits for the next ScrollBar access.
        /// </summary>
        internal void Dirty()
        {
            this.dirty = true;
        }
        #endregion //Dirty
        #endregion //Methods

        #region Helper Methods
        #region ConfigureScrollBar

        private void ConfigureScrollBar(ScrollBarInfo scrollBar, AllDayEventRow[] rows)
        {
            if (dirty == false)
                return;

            // The flag is cleared before any work, so the early return below still leaves the
            // manager clean.
            dirty = false;

            // Don't allow ourselves to cause change events when
            // we initialize things
            this.HookValueChanged(false);

            scrollBar.Maximum = 0;
            scrollBar.Minimum = 0;
            scrollBar.Value = 0;
            scrollBar.SmallChange = 1;

            // With no rows, the position is reset to 0 and the range stays at 0.
            if (rows.Length == 0)
            {
                this.scrollPos = 0;
                return;
            }

            UltraDayView ultraDayView = this.DayView;
            int containerHeight = ultraDayView.Metrics.AllDayEventAreaScrollAreaHeight;

            scrollBar.Enabled = this.IsScrollBarEnabled(containerHeight);

            // The range covers row indices, from 0 to the last row.
            scrollBar.Maximum = rows.Length - 1;

            // Estimates the page size from the first row's height. Example: an area of 90 and rows
            // of 20 give 4. With three rows the Maximum is 2, so LargeChange is 2, and it is never
            // below 1.
            int rowsThatFitInSpace = containerHeight / rows[0].Height;

            scrollBar.LargeChange = Math.Max(Math.Min(rowsThatFitInSpace, scrollBar.Maximum), 1);

            // Adjust the scroll pos if necessary
            if (scrollBar.Enabled)
            {
                int maxScrollPos = this.MaxScrollPos;
                // The kept position is clamped to 0..MaxScrollPos; a disabled bar always returns
                // to row 0.
                this.scrollPos = Math.Min(this.scrollPos, maxScrollPos);
                this.scrollPos = Math.Max(this.scrollPos, 0);
            }
            else
            {
                this.scrollPos = 0;
            }

            // Set while unhooked, so scrollPos already holds this value.
            scrollBar.Value = this.scrollPos;

            // Rehook the change event so we can do things like dirty the elements and such
            this.HookValueChanged(true);
        }
        #endregion ConfigureScrollBar

        #region Dispose
        /// <summary>
        /// Unhooks before disposing, then nulls the field so a later ScrollBar access builds a new
        /// bar.
        /// </summary>
        internal void Dispose()
        {
            if (this.scrollBar != null)
            {
                this.HookValueChanged(false);
                this.scrollBar.Dispose();
                this.scrollBar = null;
            }
        }
        #endregion //Dispose

        #endregion //Helper Methods
    }
}
