/*
 * Draws and manages one day cell in a multi-month calendar view and exposes it to accessibility
 * clients. Reset gives the element its date and visible-week index. From those it derives its
 * text, its enabled state and its partial border sides, using the owning control's calendar info
 * and month size info, and it fetches the matching Day object lazily. Appearance comes from a
 * per-element cache that is refilled with the current active, selected, activity, trailing and
 * alternate flags on every request; the border, image, text and layout overrides all read it. The
 * nested accessible object handles navigation across days, weeks and the grid of visible months,
 * keeping the month collection and row count from Navigate in fields that its vertical search
 * reuses.
 */
#region Using directives

using System;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;

using System.Collections;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region DayUIElement Class
	/// <summary>
	/// UIElement for a non-leading or non-trailing day (a day that is a member of the
	/// current month).
	/// </summary>
	public class DayUIElement : TextUIElement
	{
        /// <summary>
        /// Shared default appearance built once by the static constructor: transparent back color
        /// with text aligned right and vertically centred.
        /// </summary>
        internal static AppearanceData    defaultAppData;


		#region Member variables

        /// <summary>
        /// Day object for the date, fetched on first use by the Day property and cleared by Reset
        /// so a recycled element never keeps the Day of an earlier date.
        /// </summary>
        private Day             day;
        /// <summary>
        /// Zero-based index of the week row inside its month; CalculateBorderSides uses 0 and 1 to
        /// decide which top and left edges are drawn.
        /// </summary>
        private int             visibleWeek;
        /// <summary>
        /// Owning control, taken from the control element in the constructor; almost every member
        /// reads calendar info, sizing and display options from it, so it is assumed non-null after
        /// construction.
        /// </summary>
        private UltraMonthViewMultiBase    monthViewMulti;
        /// <summary>
        /// Partial border sides computed by Reset; PositionChildElements recomputes them instead of
        /// reading this copy.
        /// </summary>
        private System.Windows.Forms.Border3DSide borderSides;
        /// <summary>
        /// Accessible object created on first request by AccessibilityInstance and reused after
        /// that.
        /// </summary>
        private AccessibleObject accessibleObject;
        #endregion Member variables

        #region Static constructors

        /// <summary>
        /// Runs once per type, before any DayUIElement is created, so defaultAppData is always
        /// filled before use.
        /// </summary>
        static DayUIElement()
        {
            defaultAppData = new AppearanceData();

            defaultAppData.BackColor = Color.Transparent;
            defaultAppData.TextHAlign = Infragistics.Win.HAlign.Right;
            defaultAppData.TextVAlign = Infragistics.Win.VAlign.Middle;
        }

        #endregion Static constructors	
	
		#region Constructor

        /// <summary>
        /// Starts as today only so the field has a value; the constructor's call to Reset replaces
        /// it with the real date before anything reads it.
        /// </summary>
        System.DateTime date = DateTime.Today;        

        ///<summary> 
        ///Constructor
        ///</summary> 
        public DayUIElement( UIElement parent, System.DateTime date, int visibleWeek )
            : base( parent, date.Day.ToString() )
        {
            // The owner is cast to the base multi-month type, so the element only works under a
            // control derived from it; the cast has to come before Reset because Reset reads
            // calendar info through it.
            this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

            Reset( date, visibleWeek );	
        }

        /// <summary>
        /// Re-targets an existing element at another date and week without building a new one. It
        /// clears the cached Day and updates the context, text, border sides and enabled flag
        /// together so they stay consistent. With no calendar info the day is treated as enabled.
        /// </summary>
        internal void Reset( System.DateTime date, int visibleWeek )
        {
            this.date = date;
            this.visibleWeek = visibleWeek;
            this.day = null;
            // The date becomes the primary context, so searches that match elements by context can
            // find this cell by its DateTime.
            this.PrimaryContext = this.date;
            this.Text = this.date.Day.ToString();

            this.borderSides = this.CalculateBorderSides( );

            UltraCalendarInfo calInfo = this.monthViewMulti.CalendarInfo;
            this.Enabled = calInfo != null ? calInfo.IsDateEnabled( this.date ) : true;
        }


        /// <summary>
        /// Computes the five flags that key the appearance cache. Every flag is false when there is
        /// no visible month or it has no Month. isTrailing is true for any date whose month differs
        /// from the displayed month, whether it falls before or after it. isAlternate also requires
        /// the control's alternate-month option to be on.
        /// </summary>
        private void GetStateInfo( out bool isActive, out bool isSelected, out bool hasActivity, out bool isTrailing, out bool isAlternate )
        {
            UltraCalendarInfo calInfo = this.monthViewMulti.CalendarInfo;
            VisibleMonth visibleMonth = this.VisibleMonth;

            isActive = isSelected = hasActivity = isTrailing = isAlternate = false;

            if ( visibleMonth == null || visibleMonth.Month == null )
                return;

            Day activeDay = calInfo.ActiveDay;
            isActive = ( activeDay != null && activeDay.Date == date );
            isSelected = this.monthViewMulti.IsDateSelected( date );

            // The offset and duration of the logical days are taken into account
            // when determining if the day has activity.
            bool isUsingLogicalDays = calInfo.LogicalDayOffset != TimeSpan.Zero ||
                UltraCalendarInfo.defaultLogicalDayDuration != calInfo.LogicalDayDuration;

            hasActivity = calInfo.DoesDayHaveActivityHelper( this.date, false, this.monthViewMulti.FilteredByOwners, isUsingLogicalDays );
            isTrailing = visibleMonth != null &&
                !( this.date.Month == visibleMonth.Month.MonthNumber );

            isAlternate = Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth.IsMonthAlternate( date.Month ) && this.monthViewMulti.UseAlternateMonthAppearances;
        }


        /// <summary>
        /// Decides which sides of the border a day draws when the month uses partial day borders,
        /// so neighbouring cells share lines instead of doubling them. Without partial borders
        /// every side is drawn. Otherwise the right side is always included, and top, left and
        /// bottom are added by position.
        /// </summary>
        System.Windows.Forms.Border3DSide CalculateBorderSides( )
        {
            if ( !this.monthViewMulti.MonthSizeInfo.IsPartialDayBorder )
                return Border3DSide.All;

            // Right is the starting side, so every day draws the line it shares with its
            // right-hand neighbour.
            Border3DSide result = Border3DSide.Right;

            VisibleMonth visibleMonth = this.VisibleMonth;

            // In the first week row, the top edge is drawn only when no day-of-week header sits
            // above to supply that line.
            if ( this.visibleWeek == 0 &&
                 !visibleMonth.HasDayOfWeekHeader )
            {
                result |= Border3DSide.Top;
            }

            // The first column draws its own left edge unless week numbers are shown to its left.
            if ( !this.monthViewMulti.WeekNumbersVisible &&
                this.date.DayOfWeek == this.monthViewMulti.MonthSizeInfo.FirstVisibleDayOfWeek )
            {
                result |= Border3DSide.Left;
            }

            // When leading days and placeholders are both hidden, the first row has empty cells
            // before day 1. Day 1 then needs its own left edge unless it already sits in the first
            // column, and week 1 needs a top edge where those empty cells leave a gap above it.
            if ( !visibleMonth.ShowsLeadingDays &&
                  !this.monthViewMulti.PlaceHoldersVisible  )
            {
                if (  this.visibleWeek == 0 )
                {
                    if  ( this.date.Day == 1 &&
                          this.date.DayOfWeek != this.monthViewMulti.MonthSizeInfo.FirstVisibleDayOfWeek  )
                    {
                        result |= Border3DSide.Left;
                    }

                    // First-row days return here without a bottom edge. Example: partial borders,
                    // no week numbers, a header present, leading days and placeholders hidden, and
                    // day 1 falling on the third visible column: the result is Right | Left.
                    return result;
                }

                if  ( this.visibleWeek == 1 )
                    result |= Border3DSide.Top;
            }

            // All remaining rows draw a bottom edge, so each horizontal line between rows is drawn
            // by the row above it.
            result |= Border3DSide.Bottom;

            return  result;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the date that the element represents.
        /// </summary>
        public System.DateTime Date
        {
            // Returns the stored DateTime unchanged; callers that need only the calendar day
            // compare Date.Date, as ContinueDescendantSearch does.
            get
            {
                return this.date;
            }
        }

        /// <summary>
        /// Lazily asks the calendar info for the Day of this date, passing true to GetDay, and
        /// caches it until the next Reset.
        /// </summary>
        public Day Day
        {
            get
            {
                if ( this.day == null )
                    this.day = this.monthViewMulti.CalendarInfo.GetDay( this.date, true );

                return this.day;
            }
        }

        /// <summary>
        /// True only when the date lies before the first day of the displayed month. It is false
        /// when the month is unknown or the date falls inside it.
        /// </summary>
        public bool IsLeading
        {
            get
            {
                VisibleMonth visibleMonth = this.VisibleMonth;

                if ( visibleMonth == null || visibleMonth.Month == null )
                    return false;

                // A date inside the displayed month can be neither leading nor trailing, so the
                // date comparison below runs only for dates outside it.
                if (  visibleMonth.Month.MonthNumber == date.Month )
                    return false;

                DateTime firstDayOfMonth;
                
                firstDayOfMonth = new DateTime( visibleMonth.Month.Year.YearNumber,
                                                visibleMonth.Month.MonthNumber,
                                                1 );

                // Compares full DateTime values, so a date before midnight of the month's first
                // day counts as leading.
                return this.date < firstDayOfMonth;
            }
        }

        /// <summary>
        /// True only when the date lies after the last day of the displayed month, built from the
        /// month's DaysInMonth; false when the month is unknown or the date falls inside it.
        /// </summary>
        public bool IsTrailing
        {
            get
            {
                VisibleMonth visibleMonth = this.VisibleMonth;

                if ( visibleMonth == null || visibleMonth.Month == null )
                    return false;

                if (  visibleMonth.Month.MonthNumber == date.Month )
                    return false;

                DateTime lastDayOfMonth;

                lastDayOfMonth = new DateTime( visibleMonth.Month.Year.YearNumber,
                                               visibleMonth.Month.MonthNumber,
                                               visibleMonth.Month.DaysInMonth );

                // The last day is built at midnight, so any time later on that same last day would
                // also compare as greater here.
                return lastDayOfMonth < date;
            }
        }

        /// <summary>
        /// Finds the month this cell belongs to by searching this element and its parents for a
        /// VisibleMonth context; it returns null when none is found.
        /// </summary>
        VisibleMonth VisibleMonth
        {
            get
            {
                return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth;
            }
        }

        /// <summary>
        /// One cache per element, created on the first appearance request and reused after that.
        /// </summary>
        DayUIElementAppearanceCache    dayUIElementAppearanceCache;
        /// <summary>
        /// Recomputes the state flags on every access and either creates the cache or reinitializes
        /// it with them. The cache can then tell from its own state whether the stored appearance
        /// still matches.
        /// </summary>
        DayUIElementAppearanceCache DayUIElementAppearanceCache
        {
            get
            {
                bool isActive;
                bool isSelected;
                bool hasActivity;
                bool isTrailing;
                bool isAlternate;

                this.GetStateInfo( out isActive, out isSelected, out hasActivity, out isTrailing, out isAlternate );

                if ( this.dayUIElementAppearanceCache == null )
                {
                    this.dayUIElementAppearanceCache = new DayUIElementAppearanceCache( this.monthViewMulti, this.date, isActive, isSelected, hasActivity, isTrailing, isAlternate );
                }
                else
                {
                    this.dayUIElementAppearanceCache.Initialize( this.date, isActive, isSelected, hasActivity, isTrailing, isAlternate );
                }

                return dayUIElementAppearanceCache;
            }
        }

        #endregion Properties

        #region InitAppearance
        /// <summary>
        /// Resolves the day's full appearance only when the cache reports it dirty, always asking
        /// for every render and cursor property so the stored data serves any later request. It
        /// then merges just the requested properties into the caller's appearance.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            VisibleMonth visibleMonth = this.VisibleMonth;
            DayUIElementAppearanceCache appearanceCache = this.DayUIElementAppearanceCache;

            if ( appearanceCache.IsDirty )
            {
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

                // The final false argument and the visible month go straight to the control's
                // day-appearance resolution; the result replaces the cache's stored data.
                this.monthViewMulti.ResolveDayAppearance( this.date, visibleMonth, ref appData, ref flags, false );
                appearanceCache.AppearanceData = appData;
            }

            appearanceCache.MergeAppearance( ref appearance, ref requestedProps );
        }
        #endregion InitAppearance

        #region BorderStyle
        /// <summary>
        /// The day border style comes from the control's resolved setting. In the three named view
        /// styles today's cell is the exception: it gets a solid border when the day border style
        /// is left at Default.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                ViewStyle viewStyle = this.monthViewMulti.ViewStyleResolved;


                // for these view styles, default the border style to a solid border
                // for today's date
                //
                if ( viewStyle == ViewStyle.Office2003 ||
                     viewStyle == ViewStyle.VisualStudio2005 ||
                     viewStyle == ViewStyle.Office2007 )
                {
                    // Date.Date drops any time part, so today's cell matches no matter what time
                    // its date carries.
                    if ( ( this.Date.Date == DateTime.Today ) && 
                         ( this.monthViewMulti.BorderStyleDay == UIElementBorderStyle.Default ) )
                        return   UIElementBorderStyle.Solid;
                }
                

                return this.monthViewMulti.BorderStyleDayResolved;
            }
        }
        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Specifies which sides of the border that should be drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {

            get
            {
                // When both this day and the previous sibling draw visible dotted or dashed
                // borders, the left side is left to the neighbour's right side so the two patterns
                // are not drawn over each other.
                if ( this.DisplaysSpecialBorders() && this.PreviousDayDisplaysSpecialBorders() )
                    return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
                
                return Border3DSide.All;
            }
        }
        #endregion BorderSides

        #region ContinueDescendantSearch

        /// <summary>
        /// Checks the type and value of the context to determine if the
        /// descendant search should continue or if a match has been found.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="contexts"></param>
        /// <returns></returns>
        protected override bool ContinueDescendantSearch( System.Type type, object[] contexts )
        {
            // With no contexts to compare, the search goes on into this element.
            if ( contexts == null )
                return true;

            // Only the first DateTime or Day in the array decides the result; other context types
            // are skipped, and if none match the search continues.
            for ( int i = 0; i < contexts.Length; i++ )
            {
                object obj = contexts[i];

                // Compares only the calendar day, so a DateTime with any time of day finds this
                // cell.
                if ( obj is System.DateTime )
                    return this.date.Date == ( (DateTime)obj ).Date;

                if ( obj is Day )
                {
                    // When the Day is already cached, only the same Day instance matches;
                    // otherwise the Day's date is compared, which avoids creating the Day just to
                    // answer the search.
                    if ( this.day != null)
                        return this.day == obj;

                    return ( ( Day )obj ).Date == this.date.Date;
                }
            }

            return true;
        }
        #endregion ContinueDescendantSearch

        #region DrawsBackColor
        /// <summary>
        ///  Specifies whether this element's draw logic should use its backcolor property when drawing.
        /// </summary>
        protected override bool DrawsBackColor
        {
            get
            {
                // True makes the base drawing fill the cell with the resolved back color,
                // including the transparent default.
                return true;
            }
        }
        #endregion DrawsBackColor

        #region DrawImage
        /// <summary>
        /// In AppearanceData display mode the base drawing is used so the text draws over the
        /// image. In the other modes the image is aligned and clipped to the area inside the
        /// borders, and a greyed copy is drawn when the day is disabled.
        /// </summary>
        protected override void DrawImage( ref UIElementDrawParams drawParams )
        {
            // If the DayDisplayStyle is AppearanceData, text should overlay any image that it draws.
            if ( this.monthViewMulti.DayDisplayStyle == DayDisplayStyle.AppearanceData )
            {
                base.DrawImage( ref drawParams );
                return;
            }
            
            Image img = drawParams.AppearanceData.Image as Image;

            if ( img == null )
                return;

            GraphicsUnit units = GraphicsUnit.Pixel;
            // GetBounds reports the image size in pixels; Ceiling rounds it up to whole pixels
            // before alignment.
            Rectangle imgRect = Rectangle.Ceiling( img.GetBounds( ref units ) );
            Rectangle dayRectInsideBorders = this.RectInsideBorders;

            // If the day is not big enough to support the entire image, clip off what we don't
            // want to show.
            Region clip = null;

            // A clip is needed only when the borders take up space, i.e. the inner rectangle is
            // smaller than the full element; the previous clip is saved first so it can be put
            // back.
            if( dayRectInsideBorders.Width < this.Rect.Width ||
                dayRectInsideBorders.Height < this.Rect.Height )
            {
                clip = drawParams.Graphics.Clip;
                Region newClip = new Region( dayRectInsideBorders );
                // The Graphics keeps its own region once Clip is set, so the temporary region can
                // be disposed straight away.
                drawParams.Graphics.Clip = newClip;
                newClip.Dispose( );
            }

            // Alignment moves only the image rectangle's position inside the inner area, following
            // the appearance's image alignment.
            DrawUtility.AdjustHAlign( drawParams.AppearanceData.ImageHAlign, ref imgRect, dayRectInsideBorders );
            DrawUtility.AdjustVAlign( drawParams.AppearanceData.ImageVAlign, ref imgRect, dayRectInsideBorders );

            if ( this.Enabled )
                drawParams.DrawImage( img, imgRect, new Rectangle( Point.Empty, img.Size ), null );
            else
            {
                // The disabled image is created for this one draw and disposed right after, so
                // each draw of a disabled day makes a new greyed copy.
                Image disabledImage = DrawUtility.CreateDisabledImage( img, Color.Transparent );
                drawParams.DrawImage( disabledImage, imgRect, new Rectangle( Point.Empty, disabledImage.Size ), null );
                disabledImage.Dispose();
            }

            // Restores the saved clip so drawing after the image is not confined to this cell;
            // clip stays null when no clip change was made.
            if ( clip != null )
            {
                drawParams.Graphics.Clip = clip;
                clip.Dispose();
            }
        }
        #endregion DrawImage

        #region DrawForeground
        /// <summary>
        /// In Image display mode, a day that has an image skips the text entirely, because the
        /// image stands for the date. Font overrides are applied to the draw appearance just before
        /// the base draws the text.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            DayDisplayStyle dayDisplayStyle = this.monthViewMulti.DayDisplayStyle;

            if ( dayDisplayStyle == DayDisplayStyle.Image )
            {

                if ( drawParams.AppearanceData.Image is Image )
                    return;
            }

            if ( this.monthViewMulti.OverrideFontSettings )
                this.monthViewMulti.InitializeFontOverride( ref drawParams.AppearanceData );

            base.DrawForeground( ref drawParams );
        }
        #endregion DrawForeground

        #region GetContext

        /// <summary>
        /// Retrieves the context of the specified type, if there is one.
        /// </summary>
        /// <param name="type">Type of object for which to find an returned context.</param>
        /// <param name="checkParentElementContexts">If true, checks the ParentElement for the requested context if not found here.</param>
        /// <returns>A context of the specifed type.</returns>
        public override object GetContext( Type type, bool checkParentElementContexts )
        {
            // Day and DateTime are answered from this element. Asking for Day creates and caches
            // the Day through the Day property if it is not cached yet.
            if ( type == typeof( Day ) )
                return this.Day;

            if ( type == typeof( System.DateTime ) )
                return this.date;

            // Any other type is looked up on the parent only when the caller allows it; otherwise,
            // or with no parent, the result is null.
            if ( this.Parent != null )
            {
                if ( checkParentElementContexts )
                    return this.Parent.GetContext( type );
            }

            return null;
        }
        #endregion GetContext

        #region SelectableItem

        /// <summary>
        /// Selection acts on the Day itself, or on its alternate selectable item when the control
        /// uses alternate selected date ranges, so selection goes to whichever range set is active.
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                if ( this.monthViewMulti.UseAlternateSelectedDateRanges )
                    return this.Day.AlternateSelectableItem;

                return this.Day;
            }
        }
        #endregion

        #region DrawsFocusRect

        /// <summary>
        /// Flag that determines if the Focus rect should be drawn.
        /// </summary> 
        protected override bool DrawsFocusRect
        {
            // The focus rectangle follows the calendar's active day rather than the control's
            // keyboard focus, matching on the full DateTime.
            get
            {
                Day activeDay = this.monthViewMulti.CalendarInfo.ActiveDay;
                return activeDay != null && activeDay.Date == this.date;
            }
        }
        #endregion  //DrawsFocusRect

        /// <summary>
        /// The day tooltip is shown only at run time, after the base handling, and is hidden again
        /// in OnMouseLeave; both need WantsMouseHoverNotification to be true.
        /// </summary>
        protected override void OnMouseHover()
        {
            base.OnMouseHover();

            if ( !this.monthViewMulti.IsDesignMode )
                this.monthViewMulti.DisplayDayToolTip( this.date );
        }

        protected override void OnMouseLeave()
        {
            if ( !this.monthViewMulti.IsDesignMode )
                this.monthViewMulti.HideDayToolTip();

            base.OnMouseLeave();
        }

        /// <summary>
        /// Widens the text area by the month's text adjustment and shifts it to match the resolved
        /// text alignment, so the day number can use the space the adjustment allows. Example:
        /// adjustment (3,2), rectangle at (10,10) sized 20x15, right and middle aligned: the result
        /// is at (7,10) sized 23x15.
        /// </summary>
        protected override void AdjustTextDisplayRect( ref System.Drawing.Rectangle displayRect )
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

            Size sizeAdjustment = this.monthViewMulti.MonthSizeInfo.TextUIElementAdjustment;
            
            // Only the two alignment flags are requested, so this call reads from the appearance
            // cache without adding other properties.
            this.InitAppearance( ref appData, ref requestedProps );

            displayRect.Width += sizeAdjustment.Width;

            switch( appData.TextHAlign )
            {
                // Center moves X left by the full adjustment, the same as right alignment, so the
                // extra width goes to the left side.
                case HAlign.Center:
                    displayRect.X -= sizeAdjustment.Width;
                    break;
                case HAlign.Left:
                    break;
                case HAlign.Right:
                default:
                    displayRect.X -= sizeAdjustment.Width;
                    break;
            }

            switch ( appData.TextVAlign )
            {
                // Top alignment lifts the area by the adjustment height, bottom alignment lowers
                // it, and middle leaves Y alone; the height itself never changes.
                case VAlign.Top:
                    displayRect.Y -= sizeAdjustment.Height;
                    break;
                case VAlign.Middle:
                    break;
                case VAlign.Bottom:
                default:
                    displayRect.Y += sizeAdjustment.Height;
                    break;
            }
        }

        /// <summary>
        /// When the control is the concrete multi-month view with automatic appointment dialogs on,
        /// and the date is enabled, a double-click opens the appointment dialog for this day. The
        /// base handling runs in every case.
        /// </summary>
        protected override void OnDoubleClick( bool isAdjustableArea )
        {
            if ( this.monthViewMulti is UltraMonthViewMulti )
            {
                UltraMonthViewMulti monthViewMultiTyped = (UltraMonthViewMulti)this.monthViewMulti;

                if ( monthViewMultiTyped.AutoAppointmentDialog && this.monthViewMulti.CalendarInfo.IsDateEnabled( this.date ) )
                {
                    // The calendar's day-of-week settings give the work hours; with no entry for
                    // this weekday no dialog is shown.
                    DayOfWeek infraDayOfWeek = monthViewMultiTyped.CalendarInfo.DaysOfWeek[this.date.DayOfWeek];

                    if ( infraDayOfWeek != null )
                    {
                        DateTime workStartTime = infraDayOfWeek.WorkDayStartTime;
                        DateTime workEndTime = infraDayOfWeek.WorkDayEndTime;
                        
                        // Moves the configured work hours onto this date. Example: work hours 8:00
                        // to 17:00 give an appointment from 8:00 to 17:00 of the clicked day, to
                        // the second, with milliseconds dropped.
                        workStartTime = new DateTime( this.date.Year, this.date.Month, this.date.Day, workStartTime.Hour, workStartTime.Minute, workStartTime.Second );
                        workEndTime = new DateTime( workStartTime.Year, workStartTime.Month, workStartTime.Day, workEndTime.Hour, workEndTime.Minute, workEndTime.Second );

                        monthViewMultiTyped.CalendarInfo.DisplayAppointmentDialog( workStartTime, workEndTime, true );
                    }
                }
            }

            base.OnDoubleClick( isAdjustableArea );
        }

        /// <summary>
        /// True asks the element framework for hover notifications, which OnMouseHover needs to
        /// show the tooltip.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only dotted and dashed styles count; with solid or other styles the neighbour-sharing
        /// logic in BorderSides and PositionChildElements does not apply.
        /// </summary>
        bool MayDisplaySpecialBorders()
        {
            UIElementBorderStyle borderStyle = this.BorderStyle;
            return borderStyle == UIElementBorderStyle.Dotted ||
                borderStyle == UIElementBorderStyle.Dashed;
        }

        /// <summary>
        /// True when a dotted or dashed border would actually be seen. It is false when the border
        /// alpha is transparent, when alpha-level mode is used with level 0, or when the border
        /// color is transparent.
        /// </summary>
        bool DisplaysSpecialBorders()
        {
            if ( !this.MayDisplaySpecialBorders() )
                return false;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha;

            // Runs the appearance cache for just the border color and alpha, so the check uses the
            // same resolved values that drawing uses.
            this.InitAppearance( ref appData, ref requestedProps );

            if ( appData.BorderAlpha == Alpha.Transparent )
                return false;

            if ( appData.BorderAlpha == Alpha.UseAlphaLevel &&
                appData.AlphaLevel == 0 )
                return false;

            if ( appData.BorderColor == Color.Transparent )
                return false;

            return true;
        }

        /// <summary>
        /// Looks at the sibling just before this one in the parent's child list. The first child
        /// has no previous day, and a sibling that is not a DayUIElement also gives false.
        /// </summary>
        bool PreviousDayDisplaysSpecialBorders()
        {
            if (  this.Parent == null )
                return false;


            int i = this.Parent.ChildElements.IndexOf( this );

            if ( i == 0 )
                return false;

            DayUIElement previousDayElem = this.Parent.ChildElements[i - 1] as DayUIElement;
            return previousDayElem != null && previousDayElem.DisplaysSpecialBorders();

        }

        /// <summary>
        /// Specific for 2003 and VS2005 appearance
        /// </summary>
        /// <returns></returns>
        bool AdjacentToWeekNumbers()
        {
            if ( this.Parent == null )
                return false;


            // Week numbers occupy the left of the row, so only the first child element can sit
            // next to them.
            int i = this.Parent.ChildElements.IndexOf( this );

            if ( i != 0 ) // 0 works if weeknumbers in the month pane
                return false;

            UltraMonthViewMultiBase multi = this.monthViewMulti;

            if ( multi == null )
                return false;

            return multi.WeekNumbersVisible;
        }


        /// <summary>
        /// Adjusts this element's own rectangle so cells without a drawn side overlap their
        /// neighbour by one pixel and share that border line. Days that draw all sides keep their
        /// rectangle. Example: sides Right | Bottom in week 2 at (50,30) sized 20x18 become (49,31)
        /// sized 21x17.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Don't use cached borders since the order in which these functions
            // are called is not known.
            Border3DSide borders = CalculateBorderSides( );

            // always bail early if all borders are present
            if ( borders == Border3DSide.All)
                return;
                 

            // Works on a copy of the rectangle and writes it back once at the end, so the field
            // changes only after every adjustment is applied.
            Rectangle rectValue = this.rectValue;

            // if there is no left border, extend the rect to the left
            //
            bool specialBordersFirstAndPrevious = this.DisplaysSpecialBorders() && this.PreviousDayDisplaysSpecialBorders();

            if ( ( borders & Border3DSide.Left ) == 0 &&
                    !specialBordersFirstAndPrevious &&
                    !this.AdjacentToWeekNumbers() )
            {
                rectValue.X -= 1;
                rectValue.Width += 1;
            }

            // if there is no top border, shift the rect down by a pixel unless
            // the day is in the topmost visible week
            //
            if ( ( borders & Border3DSide.Top ) == 0 )
            {
                // The week row number comes from the enclosing week element, not the visibleWeek
                // field; with no week ancestor the cell is treated as the top row and not shifted.
                WeekUIElement weekUIElement = this.GetAncestor(typeof(WeekUIElement)) as WeekUIElement;

                int visibleWeekNumber = weekUIElement != null ? weekUIElement.VisibleWeekNumber : 0;

                if ( visibleWeekNumber != 0 )
                {
                    rectValue.Y += 1;
                    rectValue.Height -= 1;
                }
            }

            if ( ( borders & Border3DSide.Bottom ) == 0 )
            {

                    // Without a bottom edge the cell grows one pixel downward into the row below,
                    // whose top line then serves as the shared edge.
                    rectValue.Height += 1;
            }

            // if we need a right border, make the rect wider
            if ( ( borders & Border3DSide.Right ) == 0 )
                rectValue.Width += 1;

            this.rectValue = rectValue;
        }

        #region Accessibility

        #region IsAccessibleElement

        /// <summary>
        /// Marks every day cell as an accessibility element, so clients can reach each day on its
        /// own.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        }

        #endregion IsAccessibleElement

        #region AccessibilityInstance

        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // With no owning control a DayAccessibleObject is built directly and its wrapped
                // AccessibleObject is kept; otherwise the control decides which accessible object
                // to create for this element.
                if ( this.accessibleObject == null )
                {
                    if ( this.monthViewMulti != null )
                    {
                        this.accessibleObject = this.monthViewMulti.CreateAccessibilityInstance( this );
                    }
                    else
                    {
                        this.accessibleObject = new DayAccessibleObject( this ).AccessibleObject;
                    }
                }
            
                return this.accessibleObject;
            }
        }

        #endregion //AccessibilityInstance

        #region UIRole

        /// <summary>
        /// Returns the UIRole of the element.
        /// </summary>
		public override UIRole UIRole
		{
			get
			{
                // Picks the application-styling role from two facts: whether the date is outside
                // the displayed month and whether it is today. It then asks the schedule control's
                // role set for the matching role.
                UltraScheduleControlBase schedule = UltraMonthViewMultiBase.GetMonthViewMultiBase( this.Control );
                UltraScheduleControlRoleBase scheduleRole = schedule != null ? schedule.ScheduleControlRole : null;

                bool isTrailingOrLeading = this.date.Month != this.VisibleMonth.Month.MonthNumber ;
                // Compares full DateTime values, so today is matched only when the stored date has
                // no time of day.
                bool isToday = this.date == DateTime.Today;

                ScheduleControlBaseApplicationStylingRole role = ScheduleControlBaseApplicationStylingRole.ScheduleDay;

                if ( isTrailingOrLeading )
                    role = isToday ? ScheduleControlBaseApplicationStylingRole.ScheduleTodayTrailing : ScheduleControlBaseApplicationStylingRole.ScheduleDayTrailing;
                else
                    role = isToday ? ScheduleControlBaseApplicationStylingRole.ScheduleToday : ScheduleControlBaseApplicationStylingRole.ScheduleDay;

                return scheduleRole.GetRole( role );
			}
		}

        #endregion //UIRole

        #region DayAccessibleObject class

        /// <summary>
        /// Accessibility wrapper for one day cell. It reports bounds, state and a date-based name,
        /// and maps navigation to neighbouring days, weeks and visible months. Navigate fills
        /// visibleMonths and rows before calling the helpers, and the vertical search reads those
        /// fields, so it must only run from Navigate.
        /// </summary>
        public class DayAccessibleObject : AccessibleObjectWrapper
        {
            #region Member Variables

            private DayUIElement              dayUIElement;
            /// <summary>
            /// Set by each Navigate call and read by GetDayAccessibleObjectVertical when it moves
            /// to a month in the row above or below.
            /// </summary>
            private VisibleMonths       visibleMonths;
            /// <summary>
            /// Number of month rows in the control's grid, copied from the resolved month
            /// dimensions during Navigate; it bounds downward moves between months.
            /// </summary>
            private int                 rows;

            #endregion //Member Variables

            #region Constructor

            public DayAccessibleObject( DayUIElement dayUIElement )
            {
                // The wrapper cannot work without its element, so a null element is rejected at
                // construction.
                if ( dayUIElement == null )
                    throw new ArgumentNullException( "dayUIElement" );

                this.dayUIElement = dayUIElement;
            }

            #endregion //Constructor

            #region Public Properties

            #region Bounds

            /// <summary>
            /// Reports the element's clipped rectangle in screen coordinates. It is empty when the
            /// control has no window handle yet, which makes State report the day as offscreen.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    UIElement rootUIElement = this.DayUIElement;

                    if ( rootUIElement == null )
                        return Rectangle.Empty;

                    Control control = rootUIElement.Control;

                    if ( control == null || control.IsHandleCreated == false )
                        return Rectangle.Empty;

                    return control.RectangleToScreen( rootUIElement.ClipRect );
                }
            }

            #endregion //Bounds

            #region DefaultAction

            public override string DefaultAction
            {
                get { return string.Empty; }
            }

            #endregion //DefaultAction

            #region Description

            public override string Description
            {
                get { return null; }
            }

            #endregion //Description

            #region DoDefaultAction

            public override void DoDefaultAction()
            {
                // The default action gives the day both focus and selection through Select, so it
                // becomes the active day and the selection is replaced with it.
                AccessibleSelection flags = AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection;
                this.Select( flags );
            }

            #endregion //DoDefaultAction

            #region GetChild

            /// <summary>
            /// A day cell is a leaf: it has no children, so GetChildCount reports 0 and GetChild
            /// has nothing to return.
            /// </summary>
            public override AccessibleObject GetChild( int index )
            {
                return null;
            }

            #endregion //GetChild

            #region GetChildCount

            public override int GetChildCount()
            {
                return 0;
            }

            #endregion //GetChildCount

            #region GetFocused

            public override AccessibleObject GetFocused()
            {
                // Returns this day's own object only when State reports it focused, i.e. when it
                // is the calendar's active day; otherwise null.
                if ( ( this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
                    return null;

                return this.AccessibleObject;
            }

            #endregion //GetFocused

            #region GetMarshallingControl

            protected override Control GetMarshallingControl()
            {
                // Calls to this object are marshalled through the control that hosts the day
                // element.
                return this.DayUIElement.Control;
            }

            #endregion //GetMarshallingControl

            #region GetSelected

            public override AccessibleObject GetSelected()
            {
                // Returns this day's own object only when its selectable item reports it selected;
                // otherwise null.
                if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
                    return null;

                return this.AccessibleObject;
            }

            #endregion //GetSelected

            #region Help

            public override string Help
            {
                get { return null; }
            }

            #endregion //Help

            #region HitTest

            public override AccessibleObject HitTest( int x, int y )
            {
                return base.HitTest( x, y );
            }

            #endregion //HitTest

            #region Name

            /// <summary>
            /// A name assigned through the setter takes precedence; without one, the date in the
            /// current culture's long date format is used.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if ( name == null )
                        name = this.DayUIElement.Date.ToLongDateString();

                    return name;
                }
                set { base.Name = value; }
            }

            #endregion //Name

            #region Navigate

            /// <summary>
            /// Finds the neighbouring day's accessible object in the requested direction, moving
            /// across week rows and into adjacent visible months when the edge of a row or month is
            /// reached. When no target is found, or a needed ancestor element is missing, it falls
            /// back to the base navigation.
            /// </summary>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                AccessibleObject navigateTo = null;

                UltraMonthViewMultiBase mvm = this.DayUIElement.monthViewMulti;
                if ( mvm == null )
                    return null;

                MonthUIElement monthUIElement = this.DayUIElement.GetAncestor( typeof( MonthUIElement ) ) as MonthUIElement;

                if ( monthUIElement == null )
                    return null;

                visibleMonths = mvm.VisibleMonths;

                VisibleMonth visibleMonth = monthUIElement.VisibleMonth;

                // Get number of months in a column/row
                Size monthDimension = mvm.MonthDimensionsResolved; 

                // Height of the month dimensions is the number of month rows; Width, used below,
                // is the number of month columns.
                rows = monthDimension.Height;

                int VMRow = visibleMonth.Row;
                int VMCol = visibleMonth.Col;
                int macroIndex = visibleMonth.Index;

                WeekUIElement weekUIElement = this.DayUIElement.GetAncestor( typeof( WeekUIElement ) ) as WeekUIElement;

                if ( weekUIElement == null )
                    return null;

                Week[] weeks = visibleMonth.Weeks;
                ArrayList weekCollection = new ArrayList( weeks );
                // The week's index among the month's weeks locates the same row in a neighbouring
                // month and limits moves between rows.
                int weekIndex = weekCollection.IndexOf( weekUIElement.Week );

                DayUIElement[] dayUIElements = weekUIElement.VisibleDayElements;
                ArrayList dayUIElementsCollection = new ArrayList( dayUIElements );
                int dayCount = dayUIElementsCollection.Count;
                // dayIndex is the position among the visible day cells of this week, which can
                // hold fewer than seven cells in the first or last week.
                int dayIndex = dayUIElementsCollection.IndexOf( this.DayUIElement );

                switch ( navdir )
                {
                    #region Right
                    case AccessibleNavigation.Right:

                        // Moving right past the last cell jumps to the same week row of the month
                        // to the right, landing on its first visible day; with no such row, or at
                        // the grid's right edge, nothing is found here.
                        if ( dayIndex < ( dayCount - 1 ) )
                        {
                            navigateTo = dayUIElements[++dayIndex].AccessibilityInstance;
                        }
                        else if ( VMCol < ( monthDimension.Width - 1 ))
                        {
                            VisibleMonth nextVisibleMonth = visibleMonths[VMRow, VMCol + 1];

                            if ( weekIndex < nextVisibleMonth.Weeks.Length )
                                navigateTo = GetDayAccessibleObject( nextVisibleMonth, weekIndex, 0 );
                        }
                        
                        break;
                    #endregion //Right

                    #region Left
                    case AccessibleNavigation.Left:

                        // Moving left past the first cell jumps to the same week row of the month
                        // to the left; -1 asks the helper for that week's last visible day.
                        if ( dayIndex > 0 )
                        {
                            navigateTo = dayUIElements[--dayIndex].AccessibilityInstance;
                        }
                        else if ( VMCol > 0 )
                        {
                            VisibleMonth previousVisibleMonth = visibleMonths[VMRow, VMCol - 1];

                            if ( weekIndex < previousVisibleMonth.Weeks.Length )
                                navigateTo = GetDayAccessibleObject( previousVisibleMonth, weekIndex, -1 );
                        }
                        break;
                    #endregion //Left

                    #region Next
                    case AccessibleNavigation.Next:

                        // Next runs through the days in reading order: the next cell, then the
                        // first day of the next week, then the first day of the following visible
                        // month by its linear index.
                        if ( dayIndex < ( dayCount - 1 ) )
                        {
                            navigateTo = dayUIElements[++dayIndex].AccessibilityInstance;
                        }
                        else if ( weekIndex < ( weeks.Length - 1 ) )
                        {
                            navigateTo = GetDayAccessibleObject( visibleMonth, weekIndex + 1, 0 );
                        }
                        else if ( macroIndex + 1 < visibleMonths.Count )
                        {
                            VisibleMonth nextMacro = visibleMonths[macroIndex + 1];
                            navigateTo = GetDayAccessibleObject( nextMacro, 0, 0 );
                        }

                        break;
                    #endregion //Next

                    #region Previous
                    case AccessibleNavigation.Previous:

                        // Previous mirrors Next: the previous cell, then the last day of the
                        // previous week, then the last day of the last week of the preceding
                        // visible month.
                        if ( dayIndex > 0 )
                        {
                            navigateTo = dayUIElements[--dayIndex].AccessibilityInstance;
                        }
                        else if ( weekIndex > 0 )
                        {
                            navigateTo = GetDayAccessibleObject( visibleMonth, weekIndex - 1, -1 );
                        }
                        else if ( macroIndex - 1 >= 0 )
                        {
                            VisibleMonth previousMacro = visibleMonths[macroIndex - 1];
                            navigateTo = GetDayAccessibleObject( previousMacro, previousMacro.Weeks.Length - 1, -1 );
                        }

                        break;
                    #endregion //Previous

                    #region Up

                    case AccessibleNavigation.Up:
                        // Up moves one week row within the month, or from the first week to the
                        // last week of the month above; the helper lines up columns and skips
                        // empty positions.
                        if ( weekIndex > 0 )
                        {
                            navigateTo = GetDayAccessibleObjectVertical( visibleMonth, weekIndex, dayIndex, visibleMonth, weekIndex - 1, true );
                        }
                        else if ( ( weekIndex == 0 ) && ( VMRow > 0 ))                            
                        {
                            VisibleMonth upperVMMonth = visibleMonths[VMRow - 1, VMCol];
                            navigateTo = GetDayAccessibleObjectVertical( visibleMonth, weekIndex, dayIndex, upperVMMonth, upperVMMonth.Weeks.Length - 1, true );
                        }
                        break;
                    #endregion //Up

                    #region Down
                    case AccessibleNavigation.Down:

                        // Down moves one week row within the month, or from the last week to the
                        // first week of the month below when the grid has a lower row.
                        if ( weekIndex < ( weeks.Length - 1 ) )
                        {
                            navigateTo = GetDayAccessibleObjectVertical( visibleMonth, weekIndex, dayIndex, visibleMonth, weekIndex + 1, false );
                        }
                        else if ( ( weekIndex == ( weeks.Length - 1 ) ) && ( VMRow < (rows - 1)))
                        {
                            VisibleMonth lowerVMMonth = visibleMonths[VMRow + 1, VMCol];
                            navigateTo = GetDayAccessibleObjectVertical( visibleMonth, weekIndex, dayIndex, lowerVMMonth, 0, false );
                        }                        
                        break;
                    #endregion //Down

                }

                if ( navigateTo == null )
                    navigateTo = base.Navigate( navdir );

                return navigateTo;
            }

            #endregion //Navigate

            #region Parent

            /// <summary>
            /// The accessible parent is the enclosing week's accessible object; it is null when the
            /// cell has no week ancestor.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    // the week will call up to the month which will call the month view multi
                    System.Windows.Forms.AccessibleObject result = null;
                    WeekUIElement weekUIElement = this.DayUIElement.GetAncestor( typeof( WeekUIElement ) ) as WeekUIElement;

                    if ( weekUIElement != null )
                    {
                        result = weekUIElement.AccessibilityInstance;
                    }

                    return result;
                }
            }

            #endregion //Parent

            #region Role

            public override AccessibleRole Role
            {
                get { return AccessibleRole.Cell; }
            }

            #endregion //Role

            #region Select

            /// <summary>
            /// Applies the requested selection flags in a fixed order: remove, take (replace), then
            /// add or extend, and finally focus. A disabled day ignores every request.
            /// </summary>
            public override void Select( AccessibleSelection flags )
            {
                if ( this.DayUIElement.Enabled == false )
                    return;
                
                UltraMonthViewMultiBase mvm = this.DayUIElement.monthViewMulti;
                ISelectableItem item = this.DayUIElement.SelectableItem;

                bool removeSelection = ( AccessibleSelection.RemoveSelection == ( AccessibleSelection.RemoveSelection & flags ) );

                if ( removeSelection )
                    mvm.SelectItem( item, false, true );

                bool replaceSelection = ( AccessibleSelection.TakeSelection == ( AccessibleSelection.TakeSelection & flags ) );

                if ( replaceSelection )
                    mvm.SelectItem( item, false, false );

                bool addSelection = ( AccessibleSelection.AddSelection == ( AccessibleSelection.AddSelection & flags ) );
                bool extendSelection = ( AccessibleSelection.ExtendSelection == ( AccessibleSelection.ExtendSelection & flags ) );

                // Add and extend share one call, passing the extend flag and the add flag as the
                // two arguments, so a request with both sets both.
                if ( addSelection || extendSelection )
                    mvm.SelectItem( item, extendSelection, addSelection );

                bool takeFocus = ( AccessibleSelection.TakeFocus == ( AccessibleSelection.TakeFocus & flags ) );

                // Taking focus makes this day the calendar's active day; the ActiveDay setter is
                // skipped when it is already active or there is no calendar info.
                if ( takeFocus )
                {
                    UltraCalendarInfo calInfo = mvm.CalendarInfo;

                    if ( calInfo == null )
                        return;

                    DateTime date = this.DayUIElement.Date;
                    bool isActive = calInfo.ActiveDay != null && calInfo.ActiveDay.Date == date;

                    if ( isActive == false )
                        calInfo.ActiveDay = this.DayUIElement.Day;
                }
            }
            #endregion //Select	

            #region State

            /// <summary>
            /// Builds the accessibility state. A disabled day is only Unavailable. An enabled day
            /// on a hidden weekday is Invisible. Otherwise it is Focusable, plus Selectable,
            /// Selected and Focused from its selectable item and the active day. Offscreen is added
            /// whenever the bounds are empty.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    if ( this.DayUIElement.Enabled == false )
                        state |= AccessibleStates.Unavailable;
                    else
                    {
                        UltraCalendarInfo calInfo = this.DayUIElement.monthViewMulti.CalendarInfo;

                        // Without calendar info an enabled day reports no state, and the offscreen
                        // check below is skipped.
                        if ( calInfo == null )
                            return state;

                        DateTime date = this.DayUIElement.Date;
                        // Visibility is taken from the calendar's settings for the day's weekday,
                        // indexed by casting the framework DayOfWeek value.
                        bool visible = calInfo.DaysOfWeek[(DayOfWeekEnum)date.DayOfWeek].Visible;

                        if ( visible )
                        {
                            ISelectableItem item = this.DayUIElement.SelectableItem;
                            bool selectable = item.IsSelectable;
                            bool selected = item.IsSelected;
                            bool isActive = calInfo.ActiveDay != null && calInfo.ActiveDay.Date == date;

                            state |= AccessibleStates.Focusable;

                            if ( selectable )
                                state |= AccessibleStates.Selectable;

                            if ( selected )
                                state |= AccessibleStates.Selected;

                            if ( isActive )
                                state |= AccessibleStates.Focused;
                        }
                        else
                        {
                            state |= AccessibleStates.Invisible;
                        }
                    }

                    if ( this.Bounds.IsEmpty )
                        state |= AccessibleStates.Offscreen;

                    return state;
                }
            }

            #endregion //State

            #region Value

            public override string Value
            {
                // The cell exposes no value; assignments are accepted and ignored.
                get { return string.Empty; }
                set { /* ReadOnly */ }
            }

            #endregion //Value

            #region DayUIElement

            /// <summary>
            /// The wrapped element, also used by Navigate and Select to reach its owning control.
            /// </summary>
            internal DayUIElement DayUIElement
            {
                get { return this.dayUIElement; }
            }

            #endregion //DayUIElement
            
            #endregion //Public Properties

            #region Private Methods

            #region GetDayAccessibleObject

            /// <summary>
            /// Returns accessible object appropriate weeks in the VisibleMonth
            /// </summary>
            /// <param name="visibleMonth"></param>
            /// <param name="weekIndex"></param>
            /// <param name="dayIndex"></param>
            /// <returns></returns>
            private AccessibleObject GetDayAccessibleObject( VisibleMonth visibleMonth, int weekIndex, int dayIndex )
            {
                // Resolves a week index and a day position in a visible month to that day's
                // accessible object. A dayIndex of -1 means the week's last visible day. Any
                // missing element or index out of range gives null.
                AccessibleObject navigateTo = null;

                MonthUIElement mue = visibleMonth.UIElement;

                if ( mue == null )
                    return null;

                if ( ( weekIndex < 0 ) || ( weekIndex >= mue.VisibleMonth.Weeks.Length ) )
                    return null;

                Week week = mue.VisibleMonth.Weeks[weekIndex];
                // The week element is found by searching the month element's descendants with the
                // Week as context.
                WeekUIElement weekUIElement = mue.GetDescendant( typeof( WeekUIElement ), week ) as WeekUIElement;

                if ( weekUIElement == null )
                    return null;

                // Checked before the -1 substitution, so -1 passes this test and is then mapped to
                // the last visible cell.
                if ( dayIndex >= weekUIElement.VisibleDayElements.Length )
                    return null;

                if ( dayIndex == -1 )
                    dayIndex = weekUIElement.VisibleDayElements.Length - 1;

                DayUIElement dayUIElement = weekUIElement.VisibleDayElements[dayIndex];

                if ( dayUIElement != null )
                    navigateTo = dayUIElement.AccessibilityInstance;

                return navigateTo;
            } 
            #endregion //GetDayAccessibleObject

            #region GetDayAccessibleObjectVertical

            /// <summary>
            /// Finds the day in the target week that sits in the same column as the start day. Both
            /// rows are padded to a full row width: the first week is aligned right and the last
            /// week aligned left. If the target column is empty, the search moves one more week up
            /// or down, crossing into the month above or below through the fields Navigate filled.
            /// </summary>
            private AccessibleObject GetDayAccessibleObjectVertical( VisibleMonth startMonth, int startWeekIndex, int startDayIndex,
                                                                     VisibleMonth destMonth, int destWeekIndex, bool up )
            {
                AccessibleObject navigateTo = null;

                MonthUIElement startMUE = startMonth.UIElement;

                if ( startMUE == null )
                    return null;

                MonthUIElement destMUE = destMonth.UIElement;

                if ( destMUE == null )
                    return null;

                if ( ( startWeekIndex < 0 ) || ( startWeekIndex >= startMUE.VisibleMonth.Weeks.Length ) )
                    return null;

                if ( ( destWeekIndex < 0 ) || ( destWeekIndex >= destMUE.VisibleMonth.Weeks.Length ) )
                    return null;

                Week startWeek = startMUE.VisibleMonth.Weeks[startWeekIndex];
                Week destWeek = destMUE.VisibleMonth.Weeks[destWeekIndex];

                WeekUIElement startWeekUIElement = startMUE.GetDescendant( typeof( WeekUIElement ), startWeek ) as WeekUIElement;

                if ( startWeekUIElement == null )
                    return null;

                WeekUIElement destWeekUIElement = destMUE.GetDescendant( typeof( WeekUIElement ), destWeek ) as WeekUIElement;

                if ( destWeekUIElement == null )
                    return null;
                    
                //Get the maximum dayCount
                int maxDayCount = 0;
                // The full row width is read from the start month's second week, whose visible
                // cell count sets the length of both padded rows.
                Week dayCountWeek = startMUE.VisibleMonth.Weeks[1];
                WeekUIElement dayCountWeekUIElement = startMUE.GetDescendant( typeof( WeekUIElement ), dayCountWeek ) as WeekUIElement;

                if ( dayCountWeekUIElement == null )
                    return null; 
                    
                maxDayCount = dayCountWeekUIElement.VisibleDayElements.Length;

                // A start position beyond the full row width has no column to match, so nothing is
                // returned.
                if ( startDayIndex >= maxDayCount )
                    return null;

                DayUIElement[] startUIElements = new DayUIElement[maxDayCount];
                DayUIElement[] destUIElements = new DayUIElement[maxDayCount];

                DayUIElement[] weekDayElements1 = startWeekUIElement.VisibleDayElements;
                DayUIElement[] weekDayElements2 = destWeekUIElement.VisibleDayElements;

                int weekCount1 = weekDayElements1.Length;
                int weekCount2 = weekDayElements2.Length;

                int fromIndex;
                //Create Weeks(rows) of maximum DayElements 
                if ( startWeekIndex == 0 )
                {
                    // First weeks are right-aligned: with 7 columns and 3 visible cells, the cells
                    // fill slots 4 to 6 and slots 0 to 3 stay null.
                    fromIndex = maxDayCount - weekCount1;
                    Array.Copy( weekDayElements1, 0, startUIElements, fromIndex, weekCount1 );
                }
                else if ( startWeekIndex == ( startMUE.VisibleMonth.Weeks.Length - 1 ) )
                {
                    Array.Copy( weekDayElements1, 0, startUIElements, 0, weekCount1 );
                }
                else
                {
                    // A middle week is used as it is, on the assumption that it already has the
                    // full width.
                    startUIElements = weekDayElements1;
                }

                if ( destWeekIndex == 0 )
                {
                    fromIndex = maxDayCount - weekCount2;
                    Array.Copy( weekDayElements2, 0, destUIElements, fromIndex, weekCount2 );
                }
                else if ( destWeekIndex == ( destMUE.VisibleMonth.Weeks.Length - 1 ) )
                {
                    Array.Copy( weekDayElements2, 0, destUIElements, 0, weekCount2 );
                }
                else
                {
                    destUIElements = weekDayElements2;
                }

                //Get the index into the filled array (not null) by looking through the startUIElements
                int filledArrayIndex = 0;
                // Counts the leading empty slots in the padded start row, which converts the start
                // day's visible index into a column. Example: 4 empty slots and visible index 1
                // give column 5.
                for ( int i = 0; i < startUIElements.Length; i++)
                {
                    if (startUIElements[i] != null)
                        break;

                    filledArrayIndex++;
                }

                // The same column is read from the padded target row; a null here means that
                // column is empty in the target week.
                DayUIElement destDayUIElement = destUIElements[startDayIndex + filledArrayIndex];

                if ( destDayUIElement != null )
                    navigateTo = destDayUIElement.AccessibilityInstance;
                else
                {
                    if ( up )
                    {
                        // Going up, an empty column moves the search to the previous week, then to
                        // the last week of the month above; at the top of the grid the result
                        // stays null.
                        if ( destWeekIndex > 0 )
                        {
                            navigateTo = GetDayAccessibleObjectVertical( startMonth, startWeekIndex, startDayIndex, destMonth, destWeekIndex - 1, true );
                        }
                        else if ( destWeekIndex == 0 )
                        {
                            int destRow = destMonth.Row;
                            int destCol = destMonth.Col;

                            if ( destRow > 0 )
                            {
                                VisibleMonth upperVMMonth = visibleMonths[destMonth.Row - 1, destCol];
                                navigateTo = GetDayAccessibleObjectVertical( startMonth, startWeekIndex, startDayIndex, upperVMMonth, upperVMMonth.Weeks.Length - 1, true );
                            }
                        }
                    }
                    else
                    {
                        // Going down, an empty column moves the search to the next week, then to
                        // the first week of the month below while rows allows it; at the bottom of
                        // the grid the result stays null.
                        if ( destWeekIndex < ( destMonth.Weeks.Length - 1 ) )
                        {
                            navigateTo = GetDayAccessibleObjectVertical( startMonth, startWeekIndex, startDayIndex, destMonth, destWeekIndex + 1, false );
                        }
                        else if ( destWeekIndex == ( destMonth.Weeks.Length - 1 ) )
                        {
                            int destRow = destMonth.Row;
                            int destCol = destMonth.Col;

                            if ( destRow < ( rows - 1 ) )
                            {
                                VisibleMonth lowerVMMonth = visibleMonths[destRow + 1, destCol];
                                navigateTo = GetDayAccessibleObjectVertical( startMonth, startWeekIndex, startDayIndex, lowerVMMonth, 0, false );
                            }
                        }
                    }             
                }

                return navigateTo;
            } 
            #endregion //GetDayAccessibleObjectVertical	
            
            #endregion //Private Methods
        }

        #endregion //DayAccessibleObject class

        #endregion //Accessibility
    }
	#endregion DayUIElement Class
}
