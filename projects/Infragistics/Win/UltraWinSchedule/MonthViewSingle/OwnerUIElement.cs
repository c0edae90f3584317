/*
 * Builds the column for one owner and stacks its parts inside the element's inner rectangle. The
 * owner header comes first and, in a month view, a day-of-week header row follows it. The
 * remaining height is split between an optional week-number strip on the left and a content area
 * filling the rest: a month area for UltraMonthViewSingle and a week area for UltraWeekView. Each
 * layout pass reuses child elements of a matching type from the previous pass. Initialize records
 * the owner and column position, so a reused element can be reassigned to another column. Border
 * and appearance depend on whether the resolved view style is Office2007.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UIElement that appears for each owner in an UltraMonthViewSingle.
	/// </summary>
	public class OwnerUIElement : UIElement
	{
		#region Class Level Attribute
		/// <summary>
		/// The owner shown in this column, also set as the primary context.
		/// </summary>
		private Owner						owner;
		private UltraMonthViewSingleBase	ultraMonthViewSingleBase;
		private System.Windows.Forms.AccessibleObject accessibleObject;
		/// <summary>
		/// Zero-based column position among the displayed owners. It is -1 only until Initialize
		/// runs, which the constructor does straight away. It decides whether this column gets the
		/// week-number strip and is passed on to the owner header.
		/// </summary>
		private int                         visiblePosition = -1;
		#endregion // Class Level Attribute


		#region Constructor

		/// <summary>
		/// Initializes a new instance of the OwnerUIElement class.
		/// </summary>
		/// <param name="parent">UltraMonthViewSingleUIElement parent.</param>
		/// <param name="owner">Owner associated with the UIElement.</param>
		/// <param name="visiblePosition">The visible position of the Owner within the control</param>
		public OwnerUIElement( UIElement parent, Owner owner, int visiblePosition ) : base( parent )
		{
			this.Initialize( owner, visiblePosition );
		}
		#endregion // Constructor

		#region Initialize

		/// <summary>
		/// Initializes the element with the specified owner and visible position.
		/// </summary>
		/// <param name="owner">Owner associated with the UIElement.</param>
		/// <param name="visiblePosition">The visible position of the Owner within the control</param>
		public void Initialize( Owner owner, int visiblePosition )
		{
			this.owner = owner;
			this.visiblePosition = visiblePosition;
			// Making the owner the primary context lets context lookups on this element find it.
			this.PrimaryContext = owner;
		}
		#endregion // Initialize

		#region Owner
		/// <summary>
		/// Returns the <see cref="Owner"/> that this element is associated with.
		/// </summary>		
		public Owner Owner 
		{
			get
			{
				return this.owner;
			}
		} 
		#endregion // Owner

		#region UltraMonthViewSingleBase
		/// <summary>
		/// Returns the <see cref="UltraMonthViewSingleBase"/> control owning this element. 
		/// </summary>		
		public UltraMonthViewSingleBase UltraMonthViewSingleBase 
		{
			get
			{
				if ( this.ultraMonthViewSingleBase == null )
				{
					this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;
				}

				return this.ultraMonthViewSingleBase;
			}
		} 
		#endregion // UltraMonthViewSingleBase

        #region VisiblePosition
        
        /// <summary>
        /// The position passed to Initialize; the owner area uses 0 for the left-most displayed
        /// column.
        /// </summary>
        public int VisiblePosition 
        {
            get { return visiblePosition; }
        } 
        #endregion //VisiblePosition

        #region BorderStyle
        /// <summary>
        /// Overridden to return the UIElementBorderStyle for the OwnerUIElement based upon the active ViewStyle.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
			    // Office2007 draws a solid border around each column; other styles draw none.
			    if ( this.UltraMonthViewSingleBase.ViewStyleResolved != ViewStyle.Office2007 )
                    return UIElementBorderStyle.None;

                return UIElementBorderStyle.Solid;
			}
		}
		#endregion // BorderStyle

        #region Protected Virtual Methods

        #region PositionChildElements
        /// <summary>
        /// Adds the appropriate child elements to the elements collection.
        /// </summary>
        protected override void PositionChildElements()
		{
			// The old children are detached so that parts of a matching type can be pulled out and
			// re-added in layout order.
			UIElementsCollection oldElements = this.childElementsCollection;
            
            this.childElementsCollection = null;

            Rectangle rect = this.RectInsideBorders;
            // bottom accumulates the height used by the header rows and right the width used by
            // the week-number strip. Each Add helper returns 0 when its part is not shown, so a
            // hidden part takes no space.
            int bottom = 0;
            int right = 0;

            //Prepend the OwnerHeaderUIElement
            int headerHeight = this.AddOwnerHeaderUIElement(oldElements, rect);
            bottom += headerHeight;

            //Prepend the DayOfWeekHeaderArea
            Rectangle dayOfWeekHeaderRect = rect;
            dayOfWeekHeaderRect.Y += bottom;
            int dayOfWeekHeaderHeight = this.AddDayOfWeekHeaderAreaUIElement(oldElements, dayOfWeekHeaderRect);
            bottom += dayOfWeekHeaderHeight;

            // Prepend the PreWeekArea (with the week numbers) before the MonthAreaUIElement
            Rectangle monthAreaRect = rect;
            // The week-number strip starts below both header rows and spans the remaining height.
            monthAreaRect.Y += bottom;
            monthAreaRect.Height -= bottom;
            int weekHeaderWidth = this.AddPreWeekAreaUIElement(oldElements, monthAreaRect);
            right += weekHeaderWidth;
            
            // Add the content area of the owner (month area for month view or week for week view)
            UIElement contentArea = null; // month view or week view
			
			// The content element type follows the control's concrete type. A reused week area
			// keeps the week it was created with, because VisibleWeek is read only when a new one
			// is built.
			if (this.UltraMonthViewSingleBase is UltraMonthViewSingle)
			{
				MonthAreaUIElement monthAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(MonthAreaUIElement), true) as MonthAreaUIElement;
				if(monthAreaUIElement == null)
					monthAreaUIElement = new MonthAreaUIElement(this);

				contentArea = monthAreaUIElement;
			}
			else if (this.UltraMonthViewSingleBase is UltraWeekView)
			{
				UltraWeekView weekView = this.UltraMonthViewSingleBase as UltraWeekView;
				Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement weekAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement), true) as Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement;
				if(weekAreaUIElement == null)
					weekAreaUIElement = new Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement(this, weekView.VisibleWeek);

				contentArea = weekAreaUIElement;
			}

            // Example: an inner rectangle at 0,0 of 200x400, with a 20-pixel header, an 18-pixel
            // day-of-week row and a 16-pixel week strip, gives bottom 38 and right 16. The content
            // area then sits at 16,38 with size 184x362.
            Rectangle rectContentArea = rect;
            rectContentArea.X += right;
            rectContentArea.Y += bottom;
            rectContentArea.Width -= right;
            rectContentArea.Height -= bottom;
            contentArea.Rect = rectContentArea;
            this.ChildElements.Add(contentArea);
        } 
        #endregion // PositionChildElements
        #endregion // Protected Virtual Methods

        #region InitAppearance
        /// <summary>
		/// Initializes the appearance.
		/// </summary>
		/// <param name="appearance">The appearance structure to be populated.</param>
		/// <param name="requestedProps">The appearance properties requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingleBase monthViewSingleBase = this.UltraMonthViewSingleBase;

            // Office2007 resolves through the owner appearance with this element's UIRole; other
            // styles use the owner header appearance for the whole column.
            if (monthViewSingleBase.ViewStyleResolved == ViewStyle.Office2007)
                monthViewSingleBase.ResolveOwnerAppearance(this.Owner, this.UIRole, ref appearance, ref requestedProps);
            else
                monthViewSingleBase.ResolveOwnerHeaderAppearance(this.Owner, ref appearance, ref requestedProps);
        } 
		#endregion // InitAppearance

        #region AddOwnerHeaderUIElement

        private int AddOwnerHeaderUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // When owner headers are hidden, no header element is added and the header takes no
            // height.
            if (!this.UltraMonthViewSingleBase.ShowOwnerHeaderResolved)
                return 0;

            OwnerHeaderUIElement ownerHeaderUIElement = UIElement.ExtractExistingElement(oldElements, typeof(OwnerHeaderUIElement), true) as OwnerHeaderUIElement;
            // A reused header is re-pointed at this column's owner and position.
            if (ownerHeaderUIElement == null)
                ownerHeaderUIElement = new OwnerHeaderUIElement(this, this.owner, this.visiblePosition);
            else
                ownerHeaderUIElement.Initialize(this.owner, this.visiblePosition);

            // The height comes from the control, and the header spans the column's full width.
            int ownerHeaderHeight = this.UltraMonthViewSingleBase.OwnerHeaderHeight;
            Rectangle ownerHeaderUIRect = rect;
            ownerHeaderUIRect.Height = ownerHeaderHeight;
            ownerHeaderUIElement.Rect = ownerHeaderUIRect;
            this.ChildElements.Add(ownerHeaderUIElement);
            return ownerHeaderHeight;
        }
        #endregion // AddOwnerHeaderUIElement

        #region AddDayOfWeekHeaderAreaUIElement

        private int AddDayOfWeekHeaderAreaUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // Only month views get the day-of-week row, and only while DayOfWeekHeadersVisible is
            // true.
            if (!(this.UltraMonthViewSingleBase is UltraMonthViewSingle))
                return 0;

            UltraMonthViewSingle monthViewSingle = this.UltraMonthViewSingleBase as UltraMonthViewSingle;
            if (!monthViewSingle.DayOfWeekHeadersVisible)
                return 0;

            // Only the height of the control's generic header rectangle is used; position and
            // width come from the passed rectangle.
            Rectangle dayOfWeekHeadersRect = monthViewSingle.GetGenericDayOfWeekHeaderRect();
            dayOfWeekHeadersRect = new Rectangle(rect.Left, rect.Top, rect.Width, dayOfWeekHeadersRect.Height);
            DayOfWeekHeaderAreaUIElement dayOfWeekHeaderAreaUIElement = this.GetDayOfWeekHeaderAreaUIElement(oldElements);
            dayOfWeekHeaderAreaUIElement.Rect = dayOfWeekHeadersRect;
            this.ChildElements.Add(dayOfWeekHeaderAreaUIElement);
            return dayOfWeekHeadersRect.Height;
        }
        #endregion // AddDayOfWeekHeaderAreaUIElement

        #region AddPreWeekAreaUIElement

        private int AddPreWeekAreaUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            UltraMonthViewSingle monthViewSingle = this.UltraMonthViewSingleBase as UltraMonthViewSingle;
            if (monthViewSingle == null)
                return 0;

            // Outside Office2007 only the column at position 0 gets the strip, so week numbers
            // appear once at the far left; with Office2007 every column gets its own strip. Week
            // views get none.
            if (monthViewSingle.ViewStyleResolved != ViewStyle.Office2007 && this.visiblePosition != 0)
                return 0;

            if (!monthViewSingle.WeekHeadersVisibleResolved)
                return 0;

            // The passed rectangle keeps its top and height and is narrowed to the strip width.
            int weekHeaderWidth = monthViewSingle.GetPreWeekAreaWidth();
            rect.Width = weekHeaderWidth;
            PreWeekAreaUIElement preWeekUIElement = this.GetPreWeekAreaUIElement(oldElements);
            preWeekUIElement.Rect = rect;
            this.ChildElements.Add(preWeekUIElement);
            return weekHeaderWidth;
        }
        #endregion // AddPreWeekAreaUIElement

        #region GetDayOfWeekHeaderAreaUIElement

        private DayOfWeekHeaderAreaUIElement GetDayOfWeekHeaderAreaUIElement(UIElementsCollection oldElements)
        {
            // Reuses a day-of-week header area from the old children when one is found, otherwise
            // creates one.
            DayOfWeekHeaderAreaUIElement dayOfWeekHeaderAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(DayOfWeekHeaderAreaUIElement), true) as DayOfWeekHeaderAreaUIElement;
            if (dayOfWeekHeaderAreaUIElement == null)
                dayOfWeekHeaderAreaUIElement = new DayOfWeekHeaderAreaUIElement(this);
            return dayOfWeekHeaderAreaUIElement;
        }
        #endregion // GetDayOfWeekHeaderAreaUIElement

        #region GetPreWeekAreaUIElement

        private PreWeekAreaUIElement GetPreWeekAreaUIElement(UIElementsCollection oldElements)
        {
            // Reuses a pre-week area from the old children when one is found, otherwise creates
            // one.
            PreWeekAreaUIElement preWeekUIElement = UIElement.ExtractExistingElement(oldElements, typeof(PreWeekAreaUIElement), true) as PreWeekAreaUIElement;
            if (preWeekUIElement == null)
                preWeekUIElement = new PreWeekAreaUIElement(this);
            return preWeekUIElement;
        }
        #endregion // GetPreWeekAreaUIElement

        #region IsAccessibleElement
        /// <summary>
        /// IsAccessibleElement override.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get { return true; }
        } 
        #endregion // IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// AccessibilityInstance override.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                {
                    // Creation is handed to the control when it is an UltraMonthViewSingleBase.
                    // Otherwise a new OwnerAccessibleObject is returned without being stored, so
                    // each read in that case builds another one.
                    UltraMonthViewSingleBase monthViewSingle = this.Control as UltraMonthViewSingleBase;
                    if (monthViewSingle != null)
                        this.accessibleObject = monthViewSingle.CreateAccessibilityInstance(this);
                    else
                        return new OwnerAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
            
        }
        #endregion // AccessibilityInstance		

		#region UIRole

		/// <summary>
		/// Gets the <see cref="UIRole"/> element for the UIElement, or null if there isn't one.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleBase = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase role = scheduleBase != null ? scheduleBase.ScheduleControlRole : null;
				// The role is the ScheduleOwner entry of the control's schedule control role;
				// InitAppearance passes it on for Office2007.
				return role.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleOwner );
			}
		}

		#endregion //UIRole


		#region OwnerAccessibleObject
		/// <summary>
		/// AccessibleObject class for the owner.
		/// </summary>
		public class OwnerAccessibleObject : UltraMonthViewSingleBase.OwnerAccessibleObjectBase
		{
			/// <summary>
			/// Initializes a new instance of the class.
			/// </summary>
			/// <param name="ownerUIElement">Owner element associated with this accessible object.</param>
			public OwnerAccessibleObject( OwnerUIElement ownerUIElement ) : base( ownerUIElement )
			{
			}
		}
		#endregion // OwnerAccessibleObject
	}
}
