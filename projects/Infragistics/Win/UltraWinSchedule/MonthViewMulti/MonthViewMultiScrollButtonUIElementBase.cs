using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using AccessibleObject = System.Windows.Forms.AccessibleObject;
using AccessibleNavigation = System.Windows.Forms.AccessibleNavigation;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region Base Class MonthViewMultiScrollButtonUIElementBase

    /// <summary>
    /// Scroll button UI element.
    /// </summary>
    public abstract class MonthViewMultiScrollButtonUIElementBase : ScrollButtonUIElement
    {
        #region Constants

        /// <summary>
        /// The default spacing between the year scroll buttons, and the month scroll buttons.
        /// </summary>
        public static readonly int ButtonSpacing = 2;

        #endregion // Constants

        #region Private Variables

        private UltraMonthViewMultiBase monthViewMulti = null;
        protected AccessibleObject accessibleObject = null;
        /// <summary>
        /// Shared default appearance, built once in the static constructor for all scroll buttons:
        /// a transparent background with ControlText for foreground and border.
        /// </summary>
        internal static AppearanceData defaultAppData;

        #endregion // Private Variables

        #region Applcation Styling
        internal abstract MonthViewMultiBaseApplicationStylingRole ApplicationStylingRole { get; }
        #endregion //Applcation Styling

        #region Base Overrides

        #region Constructor

        static MonthViewMultiScrollButtonUIElementBase()
        {
            defaultAppData = new AppearanceData();
            defaultAppData.BackColor = Color.Transparent;
            defaultAppData.ForeColor = SystemColors.ControlText;
            defaultAppData.BorderColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Creates a new instance of the UI element.
        /// </summary>
        /// <param name="parent">The parent UI element. This element pulls brush settings from the control.</param>
        /// <param name="scrollButtonType">Which scroll direction.</param>
        public MonthViewMultiScrollButtonUIElementBase(UIElement parent, System.Windows.Forms.ScrollButton scrollButtonType)
            : base(parent, scrollButtonType)
        { 
            monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
            // The scroll direction is the primary context, which lets left and right buttons of
            // the same kind be told apart when elements are reused.
            this.PrimaryContext = scrollButtonType;
        }
		#endregion // Constructor
	
		#endregion // Base Overrides

        #region Public Methods

		#region Initialize
		/// <summary>
		/// Method that gets called to give element opportunity to initialize 
        /// itself in preparation for populating its child-collection.
		/// </summary>
		public virtual void Initialize()
		{			
			// clear out our cached Accessibility obect since it needs to be 
			// recalculated in case we are doing something different now.
			//
			accessibleObject = null;
		}
		#endregion
      

        #region MonthViewMulti
        /// <summary>
        /// Returns a reference to the parent control.
        /// </summary>
        public UltraMonthViewMultiBase MonthViewMulti
        {
            get
            {
                return this.monthViewMulti;
            }
        }
        #endregion //MonthViewMulti

        #region BaseArrowSizeOnSystemSize

        /// <summary>
        /// Overridden. Returns false.
        /// </summary>
        protected override bool BaseArrowSizeOnSystemSize
        {
            get { return false; }
        }

        #endregion // BaseArrowSizeOnSystemSize

        #region ButtonStyle

        /// <summary>
        /// Returns or sets the style for scroll buttons.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UIElementButtonStyle buttonStyle = this.MonthViewMulti.ButtonStyle;

                // Default is resolved to PopupSoft, so the base class never sees Default for these
                // buttons.
                if (buttonStyle == UIElementButtonStyle.Default)
                    return UIElementButtonStyle.PopupSoft;

                return buttonStyle;
            }
        }

        #endregion // ButtonStyle

        #region OnClick

        /// <summary>
        /// Called when the element is clicked.
        /// </summary>
        protected override void OnClick()
        {
        
            base.OnClick();

            // The click action runs only if the button is still pressed with the mouse over it
            // when clicked, so releasing outside the button does nothing.
            if (this.ButtonState == UIElementButtonState.MouseDownAndOver)
                OnButtonClick();
        }

        #endregion // OnClick

        #region UIRole

        /// <summary>
        /// Returns the UI Role for this element based on the Month, Year ScrollButtonType and element visibility - MonthViewMultiMonthScrollButton or MonthViewMultiYearScrollButton
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraMonthViewMultiBase owner = UltraMonthViewMultiBase.GetMonthViewMultiBase(this.Control);
                UltraMonthViewMultiBaseRole role = owner != null ? owner.ComponentRole as UltraMonthViewMultiBaseRole : null;

                
                if (role == null)
                    return null;

                return role.GetRole(this.ApplicationStylingRole);
            }
        }

        #endregion UIRole

        #endregion // Public Methods

        #region Private / Internal Methods

        #region OnButtonClick

        /// <summary>
        /// Called when the button is clicked.
        /// </summary>
        protected abstract void OnButtonClick();

        #endregion // ClickButton

        #region PositionElementHelper

        // Positions the month and year scroll buttons displayed above the months
        // within the containing element.
        // 
        internal static void PositionElementHelper( UIElement containingElement, UltraMonthViewMultiBase monthViewMulti, bool monthScrollButtonsVisible, bool yearScrollButtonsVisible, int scrollSideLen, bool useMonthDimensions, System.Drawing.Rectangle workRect, int monthHeaderBorderWidth, Size monthHeaderPaddingSize, int maxMonthAreaWidth, UIElementsCollection oldElements )
        {
            // Index 0 of monthButtonRects holds the outer left (year) button and index 1 the inner
            // left (month) button. In yearButtonRects, index 0 is the inner right (month) button
            // and index 1 the outer right (year) button. The loop below reads them in that order.
            Rectangle[] monthButtonRects = new Rectangle[2];
            Rectangle[] yearButtonRects = new Rectangle[2];
            int spacing = ButtonSpacing;

            // Extra space occupied by the scroll month scroll buttons.
            //
            int monthScrollButtonSpacer = yearScrollButtonsVisible ? scrollSideLen + spacing : 0;

            int shiftLeft = monthHeaderPaddingSize.Width;
            int shiftTop = monthHeaderPaddingSize.Height;

            
            // position the year scroll buttons
            monthButtonRects[0] = yearScrollButtonsVisible ?
                new Rectangle( workRect.Left + shiftLeft + monthHeaderBorderWidth, workRect.Top + shiftTop + monthHeaderBorderWidth, scrollSideLen, scrollSideLen ) :
                Rectangle.Empty;

            // position the month scroll buttons...
            monthButtonRects[1] = monthScrollButtonsVisible ?
                new Rectangle( workRect.Left + shiftLeft + monthHeaderBorderWidth + monthScrollButtonSpacer, workRect.Top + shiftTop + monthHeaderBorderWidth, scrollSideLen, scrollSideLen ) :
                Rectangle.Empty;

            // get the actual width of the month's header (since each row in the month can be 
            // different widths depending on the visibility of the sidebar)
            int actualMonthWidth = useMonthDimensions ?  workRect.Width : maxMonthAreaWidth;

            // position the month year scroll buttons.  
            // Calculate the right-most boundry of the month.
            int monthRight = workRect.Left + shiftLeft + actualMonthWidth;

            // position the month scroll buttons
            yearButtonRects[0] = monthScrollButtonsVisible ?
                new Rectangle( monthRight - (monthHeaderBorderWidth + shiftLeft + scrollSideLen + monthScrollButtonSpacer), workRect.Top + monthHeaderBorderWidth + shiftTop, scrollSideLen, scrollSideLen ) :
                Rectangle.Empty;

            // position the year scroll buttons
            yearButtonRects[1] = yearScrollButtonsVisible ?
                new Rectangle( monthRight - (monthHeaderBorderWidth + shiftLeft + scrollSideLen), workRect.Top + monthHeaderBorderWidth + shiftTop, scrollSideLen, scrollSideLen ) :
                Rectangle.Empty;

            // If we're using the month dimenions then we need to position the scroll  buttons based off of the  
            // first and last months. Oterwise - see above - we can use the whole work rect.
            if ( useMonthDimensions )
            {
                Size monthDims = monthViewMulti.MonthDimensionsResolved;
                VisibleMonth firstVisMo = monthViewMulti.VisibleMonths[ 0, 0 ];
                VisibleMonth lastVisMo = monthViewMulti.VisibleMonths[ 0, monthDims.Width - 1 ];

                // get the display rectangle of the month's header area so we can position the month/year scroll buttons there
                //
                
                MonthUIElement firstMonth = containingElement.GetDescendant( typeof( MonthUIElement ), firstVisMo ) as MonthUIElement;
                
                MonthHeaderAreaUIElement firstMonthHeader = null;

                if ( firstMonth != null )
                    firstMonthHeader = firstMonth.GetDescendant( typeof( MonthHeaderAreaUIElement ) ) as MonthHeaderAreaUIElement;

                MonthUIElement lastMonth = containingElement.GetDescendant( typeof( MonthUIElement ), lastVisMo ) as MonthUIElement;

                MonthHeaderAreaUIElement lastMonthHeader = null;

                if ( lastMonth != null )
                    lastMonthHeader = lastMonth.GetDescendant( typeof( MonthHeaderAreaUIElement ) ) as MonthHeaderAreaUIElement;

                // If the header element cannot be found, the buttons on that side are not created
                // at all, since empty rectangles are skipped.
                if ( firstMonthHeader == null )
                {
                    monthButtonRects[0] = Rectangle.Empty;
                    monthButtonRects[1] = Rectangle.Empty;
                }
                else
                {
                    Rectangle monthRect = firstMonthHeader.RectInsideBorders;

                    // then position the month scroll buttons based on the rect of the header
                    if ( yearScrollButtonsVisible )
                        monthButtonRects[0].X = monthRect.X + shiftLeft;

                    if ( monthScrollButtonsVisible )
                        monthButtonRects[1].X = monthRect.X + shiftLeft + monthScrollButtonSpacer;

                    if ( yearScrollButtonsVisible )
                        monthButtonRects[0].Y = monthRect.Top + shiftTop;

                    if ( monthScrollButtonsVisible )
                        monthButtonRects[1].Y = monthRect.Top + shiftTop;
                }

                if ( lastMonthHeader == null )
                {
                    yearButtonRects[0] = Rectangle.Empty;
                    yearButtonRects[1] = Rectangle.Empty;
                }
                else
                {
                    Rectangle monthRect = lastMonthHeader.RectInsideBorders;

                    // position the year scroll buttons based on the rect of the header...
                    if ( monthScrollButtonsVisible )
                        yearButtonRects[0].X = monthRect.Right - shiftLeft - scrollSideLen - monthScrollButtonSpacer;

                    if ( yearScrollButtonsVisible )
                        yearButtonRects[1].X = monthRect.Right - shiftLeft - scrollSideLen;

                    if ( monthScrollButtonsVisible )
                        yearButtonRects[0].Y = monthRect.Top + shiftTop;

                    if ( yearScrollButtonsVisible )
                        yearButtonRects[1].Y = monthRect.Top + shiftTop;
                }
            }

            // create a scroll ui element for each of the four scroll button types.
            //
            for ( int kind = 1; kind <= 4; kind++)
            {
                MonthViewMultiScrollButtonUIElementBase element = null;
                Rectangle rect;

                switch ( kind )
                {
                    case 1:
                        rect = monthButtonRects[0];
                        break;
                    case 2:
                        rect = monthButtonRects[1];
                        break;
                    case 3:
                        rect = yearButtonRects[0];
                        break;
                    case 4:
                        rect = yearButtonRects[1];
                        break;
                    default:
                        rect = Rectangle.Empty;
                        break;
                }

                if (!rect.IsEmpty)
                {
                     MonthViewMultiScrollButtonType scrollButtonKind = kind == 1 || kind == 4 ? MonthViewMultiScrollButtonType.Year : MonthViewMultiScrollButtonType.Month;
                    System.Windows.Forms.ScrollButton scrollButtonType = kind == 1 || kind == 2 ? System.Windows.Forms.ScrollButton.Left : System.Windows.Forms.ScrollButton.Right;

                    // An existing button of the same kind and direction is reused from the old
                    // children if one is available; only reused elements need Initialize to drop
                    // stale state.
                    element = UltraMonthViewMultiUIElement.ExtractScrollElement(scrollButtonKind, scrollButtonType, oldElements);

                    if (element == null)
                    {
                        if (kind == 1 || kind == 4)
                            element = new YearScrollButtonUIElement(containingElement, scrollButtonType);
                        else
                            element = new MonthScrollButtonUIElement(containingElement, scrollButtonType);
                    }
                    else
                    {
                        element.Initialize();
                    }

                    element.Rect = rect;
                    // Each layout pass enables the button from CanScroll again, so it tracks the
                    // current range limits.
                    element.Enabled = monthViewMulti.CanScroll(scrollButtonKind, scrollButtonType);

                    // add the element to the parent's child-collection.
                    containingElement.ChildElements.Add(element);
                }
            }
        }

        #endregion // PositionElementHelper

        #region IsAccessibleElement

        /// <summary>
        /// Indicates if an accessible object should be created to represent this ui element.
        /// </summary>
        public override bool IsAccessibleElement 
        { 
            get { return true; } 
        }

        #endregion // IsAccessibleElement

        #region AccessibilityNavigationHelper

        internal AccessibleObject AccessibilityNavigationHelper(AccessibleNavigation navdir)
        {
            AccessibleObject retnObject = null;

            UltraMonthViewMultiBase calendar = this.MonthViewMulti;

            if ( null == calendar )
                return null;

            int index = -1;
            Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiScrollButtonUIElementBase[] mscrollButtonUIElements
                = calendar.GetScrollButtons( this, out index );

            if ( null == mscrollButtonUIElements || mscrollButtonUIElements.Length == 0 || index < 0 )
                return null;

            bool leftButton = this.ScrollButtonType == System.Windows.Forms.ScrollButton.Left;
            bool rightButton = !leftButton;

            // Left and Previous step back one position among the control's scroll buttons; every
            // other direction steps forward. Positions outside the array become -1.
            int newIndex  = navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous
                ? index - 1
                : index + 1;

            newIndex = newIndex < 0 || newIndex >= mscrollButtonUIElements.Length 
                ? -1 : newIndex;

            switch ( navdir )
            {
                case AccessibleNavigation.Left :
                case AccessibleNavigation.Right :
                    if ( newIndex >= 0 )
                        retnObject = mscrollButtonUIElements[ newIndex ].AccessibilityInstance;
                    break;

                case AccessibleNavigation.Next :
                    // Next from a left button goes to the first month, and Next from the last
                    // right button has no target.
                    if ( leftButton )
                    {
                        Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths visibleMonths 
                            = calendar.VisibleMonths;

                        Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth visibleMonth = 
                            visibleMonths[ 0, 0 ];

                        retnObject = visibleMonth.AccessibilityObject;
                    }
                    else if ( newIndex >= 0 )
                        retnObject = mscrollButtonUIElements[ newIndex ].AccessibilityInstance;
                    break;

                case AccessibleNavigation.Previous:
                    // Previous from a right button goes to the target the control chooses instead
                    // of the neighbouring button.
                    if ( rightButton )
                        retnObject = calendar.GetScrollButtonPreviousAccessibleObject();
                    else if ( newIndex >= 0 )
                        retnObject = mscrollButtonUIElements[ newIndex ].AccessibilityInstance;
                    break;

                case AccessibleNavigation.Down:
                    {
                        Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths vms 
                            = calendar.VisibleMonths;

                        // Down from a left button goes to the first month, and from a right button
                        // to the last month in the top row, matching where each button sits.
                        if ( leftButton )
                        {
                            Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth visibleMonth 
                                = vms[ 0, 0 ];
                            retnObject = visibleMonth.AccessibilityObject;
                        }
                        else
                        {
                            Size calendarDims = calendar.MonthDimensionsResolved;

                            Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth visibleMonth 
                                = vms[ 0, calendarDims.Width - 1 ];
                            retnObject = visibleMonth.AccessibilityObject;
                        }
                    }
                    break;
                case AccessibleNavigation.Up:
                    break;
            }

            return retnObject;
        }

        #endregion // AccessibilityNavigationHelper

        #endregion // Private / Internal Members
	}
    #endregion // Base Class MonthViewMultiScrollButtonUIElementBase
}
