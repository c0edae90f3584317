using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region UltraMonthPopupControl Class

	/// <summary>
	/// Control that displays months on a pop-up when the mouse is over a <see cref="UltraMonthViewMultiBase"/> control.
	/// </summary>
    [ToolboxItem(false)]
    public class UltraMonthPopupControl : UltraControlBase, IUIElementTextProvider, IUIElementProvider
	{
		#region Constants

		/// <summary>
		/// The pop-up always shows seven months, and the shown month is the fourth, index 3, so
		/// three months sit above it and three below.
		/// </summary>
		private const int itemCount = 7;
		private const int middleItem = 3;

		/// <summary>
		/// Applied once on each side of the measured caption width, and again as the text padding.
		/// </summary>
		private const int monthCaptionPadding = 5;

		#endregion Constants
		
		#region Member Variables

		private MonthPopupControlUIElement controlUIElement;
		private UltraMonthViewMultiBase monthViewMulti;
		private int originalVisibleMonthIndex;
		private DateTime minDate;
		private DateTime maxDate;
		private DateTime firstAllowedMonth = DateTime.MinValue;
		private DateTime lastAllowedMonth = DateTime.MaxValue;

		private DateTime firstVisibleMonth = System.DateTime.Today;
		private System.Windows.Forms.Timer timer;
		private bool aboveControl = true;
		private bool timerStarted = false;
		private Month selectedMonth;

		#endregion Member Variables

		#region Constructor

		internal UltraMonthPopupControl( UltraMonthViewMultiBase owningControl )
		{
			// verify the parameter
			if ( null == owningControl )
				throw new ArgumentNullException( );

            monthViewMulti = owningControl;		
		}

		#endregion Constructor
        
		#region OnMouseUp, OnMouseMove, GetDistanceYFromControl, IsMouseOverControl

		/// <summary>
		/// Raises the OnMouseUp event.
		/// </summary>
		/// <param name="e">An instance of a <see cref="MouseEventArgs"/> containing event data.</param>
        ///  <remarks>
        ///  <para class="body">
        ///  <seealso cref="System.Windows.Forms.Control.OnMouseUp"/>
        ///  </para>
        ///  </remarks>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Capture and the scroll timer are released before the hit test, so no tick can shift
			// the list after the mouse is released.
			this.ClosePopup();

			MonthPopupItemUIElement monthPopupElement = this.ControlUIElement.ElementFromPoint( new Point( e.X, e.Y ) ) as MonthPopupItemUIElement;

			if ( monthPopupElement != null )
			{
                // Stays null when the release point is over a month outside the allowed range or
                // is not over an item at all.
                selectedMonth = this.GetMonthFromIndex(monthPopupElement.Index);
			}

			// The owner is told to close in every case; SelectedMonth tells it whether a month was
			// picked.
			this.MonthViewMulti.CloseMonthPopup();
		}

		/// <summary>
		/// Raises the OnMouseMove event.
		/// </summary>
		/// <param name="e">An instance of a <see cref="MouseEventArgs"/> containing event data.</param>
        ///  <remarks>
        ///  <para class="body">
        ///  <seealso cref="System.Windows.Forms.Control.OnMouseMove"/>
        ///  </para>
        ///  </remarks>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			// While the pointer is inside the list, or level with it, auto-scrolling stops.
			if ( this.IsMouseOverControl( ) )
			{
				this.EndTimer();
				return;
			}

			int distanceY = this.GetDistanceYFromControl();

			if ( distanceY == 0 )
			{
				this.EndTimer();
				return;
			}

			// A positive distance means the pointer is above the list, so the list scrolls back to
			// earlier months.
			aboveControl = distanceY > 0;
			distanceY = Math.Abs( distanceY );

			int newInterval = 500;

			// The farther the pointer is from the list, the faster it scrolls: for example, 30
			// pixels away gives a 75 ms interval, and 3 pixels gives 500 ms.
			if ( distanceY > 35 )
				newInterval = 50;
			else if ( distanceY > 25 )
				newInterval = 75;
			else if ( distanceY > 15 )
				newInterval = 125;
			else if ( distanceY > 5 )
				newInterval = 250;
			else
				newInterval = 500;

			this.StartTimer( newInterval );
		}

		private int GetDistanceYFromControl( )
		{
			Rectangle clientRect = this.ClientRectangle;
			clientRect = this.RectangleToScreen( clientRect );
			Point mousePoint = Control.MousePosition;

			// Returns 0 whenever the pointer lies within the list's vertical band, even if it is
			// off to one side.
			if ( clientRect.Contains( mousePoint ) )
				return 0;

			if ( clientRect.Y <= mousePoint.Y && clientRect.Bottom >= mousePoint.Y )
				return 0;

			// Positive values mean the pointer is above the list and negative values mean below,
			// for example -12 for 12 pixels under the bottom edge.
			if ( clientRect.Y > mousePoint.Y )
				return clientRect.Y - mousePoint.Y;

			return clientRect.Bottom - mousePoint.Y;
		}

		private bool IsMouseOverControl( )
		{
			Rectangle clientRect = this.ClientRectangle;
			clientRect = this.RectangleToScreen( clientRect );
			Point mousePoint = Control.MousePosition;

			return clientRect.Contains( mousePoint );
		}
		#endregion //OnMouseUp, OnMouseMove, GetDistanceYFromControl, IsMouseOverControl

		#region StartTimer, EndTimer, OnTimerElapsed

		private void StartTimer( int interval )
		{
			// The timer is created lazily on first use; when it is already running at the same
			// interval it is left alone, so its countdown is not restarted on every mouse move.
			if ( timer == null )
			{
				this.timer = Utilities.CreateTimer();
				this.timer.Tick += new EventHandler( OnTimerElapsed );
			}
			else if ( this.timer.Interval == interval && timerStarted )
				return;

			this.timer.Interval = interval;
			this.timer.Start();

			timerStarted = true;
		}

		private void EndTimer()
		{
			if ( this.timer == null )
				return;

			this.timer.Stop();
			timerStarted = false;
		}

		private void OnTimerElapsed( object sender, EventArgs e )
		{
			// Moves one month per tick, but only while the whole seven-month window stays inside
			// the allowed range.
			DateTime newDate = firstVisibleMonth.AddMonths( aboveControl ? -1 : 1 );
			// When scrolling down, the month that would become last is checked, so the list never
			// shows a month after the allowed range.
			DateTime newDateLast = newDate.AddMonths( ItemCount - 1 );
			if ( aboveControl && this.IsBeforeFirst( newDate ) )
				return;

			if ( !aboveControl && this.IsAfterLast( newDateLast ) )
				return;

			firstVisibleMonth = newDate;

			// Only a repaint is needed; item text and enabled state are recomputed from
			// firstVisibleMonth when the items are drawn.
			this.ControlUIElement.Invalidate();
		}

		/// <summary>
		/// Comparison is by year and month only; the day is ignored.
		/// </summary>
		private bool IsBeforeFirst( DateTime date )
		{
			return
				date.Year < firstAllowedMonth.Year ||
				( date.Year == firstAllowedMonth.Year && date.Month < firstAllowedMonth.Month );
		}

		private bool IsAfterLast( DateTime date )
		{
			return
				date.Year > lastAllowedMonth.Year ||
				( date.Year == lastAllowedMonth.Year && date.Month > lastAllowedMonth.Month );
		}

		#endregion StartTimer, EndTimer, OnTimerElapsed

		#region Get Month, Month Date From Index

		private Month GetMonthFromIndex( int index )
		{
			DateTime date = this.GetMonthDateFromIndex( index );

			// A month outside the allowed range gives null, and the pick is then treated as no
			// selection.
			if ( IsBeforeFirst( date ) || IsAfterLast( date ) )
                return null;

			DateTime newDate = monthViewMulti.AddMonths( firstVisibleMonth.Month, firstVisibleMonth.Year, index );
			return this.MonthViewMulti.CalendarInfo.GetMonth( newDate );
		}

		private DateTime GetMonthDateFromIndex( int index )
		{
			return firstVisibleMonth.AddMonths( index );
		}

		#endregion Get Month, Month Date From Index

		#region Resolve Appearance

		private void ResolveMonthPopupItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool selected, bool enabled )
		{
			this.MonthViewMulti.ResolveMonthPopupItemAppearance( ref appearance, ref requestedProps );

			// Centering is the default only when neither the caller nor the owner has set the
			// alignment; it is then removed from the request so later resolving does not override
			// it.
			if ( (requestedProps & AppearancePropFlags.TextHAlign) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps -= AppearancePropFlags.TextVAlign;
			}

			// The remaining calendar-related flags are resolved from the owner's calendar
			// appearance and cleared from the request.
			AppearancePropFlags calendarProps = (AppearancePropFlags)0x3E00008L;

			calendarProps &= requestedProps;
			requestedProps = requestedProps & ~calendarProps;

			this.MonthViewMulti.ResolveCalendarAppearance( ref appearance, ref calendarProps );

			if ( selected )
			{
				// A hot item is shown with its fore and back colors swapped; this is skipped for
				// disabled items, and when the colors are equal swapping would change nothing.
				if ( enabled && appearance.ForeColor != appearance.BackColor )
				{
					Color oldForeColor = appearance.ForeColor;
					appearance.ForeColor = appearance.BackColor;
					appearance.BackColor = oldForeColor;
				}
			}
		}
		#endregion Resolve Appearance
        
		#region GetItemSize

		internal Size GetItemSize( )
		{
			Font cellFont = null;
			Font ownerFont = this.MonthViewMulti.Font;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.ResolveMonthPopupItemAppearance( ref appearance, ref requestedProps, false, true );

			// The item font is derived from the owner's font; it is created here and disposed
			// below, while the owner's font is not disposed.
			cellFont = appearance.CreateFont( ownerFont );
			if ( cellFont != null )
				ownerFont = cellFont;

			Graphics graphics = this.MonthViewMulti.GetCachedGraphics();
			{
				int maxHeight = 0;
				int maxWidth = 0;

				foreach ( MonthOfYear moy in monthViewMulti.CalendarInfo.MonthsOfYear )
				{
					// Each month's caption is measured with a fixed four-digit year, so the width
					// fits any such year.
					string str = monthViewMulti.GetMonthCaption( moy, 8888 );
					Size stringSize = monthViewMulti.MeasureString( graphics, str, ownerFont );

					maxHeight = Math.Max( stringSize.Height, maxHeight );
					maxWidth = Math.Max( stringSize.Width, maxWidth );
				}

				if ( cellFont != null )
					cellFont.Dispose();

				// The cached graphics is handed back to the owner after use.
				this.MonthViewMulti.ReleaseCachedGraphics(graphics);

				// For example, a widest caption of 80 pixels gives an item width of 90.
				return new Size( maxWidth + monthCaptionPadding + monthCaptionPadding, maxHeight );
			}
		}

		#endregion GetItemSize

		#region Base Class Overrides

		#region ControlUIElement

		/// <summary>
		/// Returns the main UIElement of the pop-up control.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.MonthViewMulti.UltraMonthPopupControl.ControlUIElement"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.MonthViewMulti.UltraMonthPopupControl.MonthViewMulti"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthPopupControlUIElement"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthPopupControlUIElement.MonthViewMulti"/>
		/// </para>
		/// </remarks>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Initialize sets this to null, so the element is rebuilt on the next access.
				if ( null == this.controlUIElement )
					this.controlUIElement = new MonthPopupControlUIElement( this, this.monthViewMulti );

				return this.controlUIElement;
			}
		}

		#endregion ControlUIElement

		#endregion Base Class Overrides

		#region Public Interface

		/// <summary>
		/// Initializires the popup control.
		/// </summary>
		/// <param name="visibleMonth">The <see cref="VisibleMonth"/> that the control popup is for.</param>
		public void Initialize( VisibleMonth visibleMonth )
		{
			this.controlUIElement = null;

			UltraCalendarInfo calendarInfo = this.MonthViewMulti.CalendarInfo;

			this.selectedMonth = null;
			this.originalVisibleMonthIndex = visibleMonth.Index;
			this.minDate = calendarInfo.MinDate;

			// Get the max allowed date by using the max of the calendar and the rest of 
			// of visible months, including this one. Adjust the max date to ensure that
			// the months could fit in the view
			DateTime visibleDate = new DateTime( visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1 );
			// This is the number of visible months after the pop-up's month; its latest date is
			// moved back by that many months so the later months still fit before MaxDate.
			int difference = this.MonthViewMulti.VisibleMonths.Count - 1 - this.OriginalVisibleMonthIndex;
			this.maxDate = calendarInfo.MaxDate.AddMonths( -difference );

			// The range is never narrowed to exclude the month the pop-up was opened for; the
			// minimum below is widened the same way.
			if ( this.maxDate < visibleDate )
				this.maxDate = visibleDate;

			// Similarly adjust the min date to fit in the view
			this.minDate = calendarInfo.MinDate.AddMonths( this.OriginalVisibleMonthIndex );
			if ( this.minDate > visibleDate )
				this.minDate = visibleDate;
			
			// set up the allowed month range
			this.firstAllowedMonth = new DateTime( this.minDate.Year, this.minDate.Month, 1 );
			this.lastAllowedMonth = new DateTime( this.maxDate.Year, this.maxDate.Month, 1 );

			// The list starts three months before the current month, so the current month appears
			// in the middle row.
			this.firstVisibleMonth = this.monthViewMulti.AddMonths( visibleMonth.Month.MonthNumber, visibleMonth.Month.Year.YearNumber, -middleItem );

			this.DrawFilter = this.monthViewMulti.DrawFilter;
			this.CreationFilter = this.monthViewMulti.CreationFilter;
			this.CursorFilter = this.monthViewMulti.CursorFilter;
			this.AlphaBlendMode = this.monthViewMulti.AlphaBlendMode;
		}
        
		/// <summary>
		/// Called to close the popu
		/// </summary>
		public void ClosePopup()
		{
			// Releasing capture and stopping the timer together ensures no auto-scroll tick
			// arrives after the pop-up is closed.
			ScheduleUtilities.SetControlCapture( this, false );

			this.EndTimer();
		}
        
		/// <summary>
		/// Called to show the popup.
		/// </summary>
		public void ShowPopup()
		{
			// The timer is stopped when the pointer starts level with the list; otherwise the next
			// mouse move starts auto-scrolling.
			if ( this.IsMouseOverControl() || GetDistanceYFromControl() == 0 )
			{
				this.EndTimer();
			}

			ScheduleUtilities.SetControlCapture( this, true );
		}
		
		/// <summary>
		/// Determines the size 
		/// </summary>
		/// <returns>Returns the size required for the control if seven rows </returns>
		public Size GetRequiredSize( )
		{
			Size itemSize = this.GetItemSize();

			// Height is seven item heights; for example, a 16-pixel item gives 112 pixels before
			// borders.
			Size nonBorderSize = new Size( itemSize.Width, itemSize.Height * this.ItemCount );
			Size borderSize = this.monthViewMulti.MonthSizeInfo.BorderWidth(this.MonthViewMulti.BorderStyleMonthPopupResolved, false);

			return new Size( nonBorderSize.Width + borderSize.Width, nonBorderSize.Height + borderSize.Height );
		}
		#endregion Public Interface

		#region Properties

		#region SelectedMonth

		/// <summary>
		/// Returns the <see cref="Month"/> based on the mouse position in the control or null if the mouse is not over a valid month.
		/// </summary>
		public Month SelectedMonth
		{
			get
			{
				return this.selectedMonth;
			}
		}
		#endregion SelectedMonth

		#region MinDate, MaxDate

		/// <summary>
		/// Returns the date the control was initialized with for the minimum date allowed in the <see cref="UltraCalendarInfo"/>.
		/// </summary>
		public DateTime MinDate
		{
			get
			{
				return this.minDate;
			}
		}

		/// <summary>
		/// Returns the date the control was initialized with for the maximum date allowed in the <see cref="UltraCalendarInfo"/>.
		/// </summary>
		public DateTime MaxDate
		{
			get
			{
				return this.maxDate;
			}
		}

		#endregion MinDate, MaxDate

		#region FirstAllowedMonth, LastAllowedMonth

		/// <summary>
		/// Returns the first month that can be shown in the pop-up based on the <see cref="UltraCalendarInfo"/> and the desired month.
		/// </summary>
		public Month FirstAllowedMonth
		{
			get
			{
				if ( null == this.monthViewMulti || null == this.monthViewMulti.CalendarInfo )
					return null;

				return this.monthViewMulti.CalendarInfo.GetMonth( this.firstAllowedMonth.Month, this.firstAllowedMonth.Year );
			}
		}

		/// <summary>
		/// Returns the last month that can be shown in the pop-up based on the <see cref="UltraCalendarInfo"/> and the specified month.
		/// </summary>
		public Month LastAllowedMonth
		{
			get
			{
				if ( null == this.monthViewMulti || null == this.monthViewMulti.CalendarInfo )
					return null;

				return this.monthViewMulti.CalendarInfo.GetMonth( this.lastAllowedMonth.Month, this.lastAllowedMonth.Year );
			}
		}
		#endregion FirstAllowedMonth, LastAllowedMonth

		#region ItemCount
		/// <summary>
		/// Returns the number of items that can be shown at the same time in the pop-up.
		/// </summary>
		public int ItemCount
		{
			get
			{
				return UltraMonthPopupControl.itemCount;
			}
		}
		#endregion ItemCount

		#region OriginalVisibleMonthIndex
		/// <summary>
		/// Returns the index of the <see cref="VisibleMonth"/> that the control was initialized with.
		/// </summary>
		public int OriginalVisibleMonthIndex
		{
			get
			{
				return this.originalVisibleMonthIndex;
			}
		}
        #endregion OriginalVisibleMonthIndex

        #region MonthViewMulti

        /// <summary>
        /// Returns the <see cref="UltraMonthViewMultiBase"/> that owns and 
        /// is displaying the MonthPopupControl.
        /// </summary>
        public UltraMonthViewMultiBase MonthViewMulti
        {
            get
            {
                return this.monthViewMulti;
            }
        }
        #endregion MonthViewMulti
        #endregion Properties

        #region IUIElementProvider Members

        UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
        {
            return UIElementBorderStyle.None;
        }

        System.Windows.Forms.Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
        {
            return 0;
        }

        System.Windows.Forms.Cursor IUIElementProvider.GetCursor(UIElement element)
        {
            return Cursors.Default;
        }

        void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            MonthPopupItemUIElement monthPopupElement = element as MonthPopupItemUIElement;

            // The element is assumed to be a MonthPopupItemUIElement; there is no null check here,
            // unlike GetText.
            DateTime elementDate = this.GetMonthDateFromIndex( monthPopupElement.Index );

            // Enabled state is set while the appearance is resolved, so out-of-range months appear
            // disabled after each scroll repaint.
            element.Enabled = ! this.IsBeforeFirst( elementDate ) && ! this.IsAfterLast( elementDate );

            this.ResolveMonthPopupItemAppearance( ref appearance, ref requestedProps, monthPopupElement.IsMouseOver, element.Enabled );
        }
        #endregion
       
        #region IUIElementTextProvider Members

        string IUIElementTextProvider.GetText( DependentTextUIElement element)
        {
            MonthPopupItemUIElement monthPopupElement = element as MonthPopupItemUIElement;
            if ( monthPopupElement == null )
                return string.Empty;

            DateTime date = this.GetMonthDateFromIndex( monthPopupElement.Index );

            // The month is looked up by its number, 1 to 12.
            return this.monthViewMulti.GetMonthCaption(
                this.MonthViewMulti.CalendarInfo.MonthsOfYear[ date.Month ],
                date.Year );
        }

        bool IUIElementTextProvider.IsMultiLine(DependentTextUIElement element)
        {
            return false;
        }

        bool IUIElementTextProvider.WrapText( DependentTextUIElement element )
        {
            return ((IUIElementTextProvider)this).IsMultiLine( element );
        }

        void IUIElementTextProvider.GetTextPadding( DependentTextUIElement element, ref Size padding )
        {
            // Only horizontal padding is set; the vertical padding is left as the caller supplied
            // it.
            padding.Width = monthCaptionPadding;
        }

        void IUIElementTextProvider.AdjustTextDisplayRect( DependentTextUIElement element, ref Rectangle displayRect )
        {
        }

        bool IUIElementTextProvider.IsVertical( DependentTextUIElement element )
        {
            return false;
        }

        System.Drawing.Text.HotkeyPrefix IUIElementTextProvider.HotkeyPrefix( DependentTextUIElement element )
        {
            return System.Drawing.Text.HotkeyPrefix.None;
        }
        #endregion
	}
	#endregion UltraMonthPopupControl Class
}
