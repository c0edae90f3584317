using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using AccessibleEvents = System.Windows.Forms.AccessibleEvents;
using AccessibleStates = System.Windows.Forms.AccessibleStates;
using AccessibleNavigation = System.Windows.Forms.AccessibleNavigation;
using AccessibleRole = System.Windows.Forms.AccessibleRole;
using AccessibleSelection = System.Windows.Forms.AccessibleSelection;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region MonthUIElement Class
    
    /// <summary>
    /// A class that represents an individual month in a month row.
    /// </summary>
    public class MonthUIElement : UIElement
    {
        #region Private Members

        private VisibleMonth visibleMonth;
        private UltraMonthViewMultiBase monthViewMulti = null;
        private Month month = null;
        private MonthDayAreaUIElement monthDayAreaUIElement = null;
        private bool displaysLeadingDays = false;
        private bool displaysTrailingDays = false;
        /// <summary>
        /// Snapshot of the control's MetricsVersion; HasStateChanged compares it with the current
        /// value to tell whether the cached layout is stale.
        /// </summary>
        private int metricsVersion;
        private bool hasDayOfWeekHeader = true;
        private bool hasScrollButton = false;
        private bool displaysPlaceHolders = false;
        private AccessibleObject accessibleObject;
        /// <summary>
        /// Starts at zero, so the first HasStateChanged call reports a change unless the calendar's
        /// MinDateMaxDateVersion is also zero.
        /// </summary>
        private int minDateMaxDateVersion;
        #endregion // Private Members

        #region Constructor
		
		/// <summary>
        /// Initializes a new MonthUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement for this item.</param>
        /// <param name="visibleMonth">The VisibleMonth with which this element is associated.</param>
        public MonthUIElement(UIElement parent, VisibleMonth visibleMonth)
            : base(parent)
        {
            if (visibleMonth == null)
            {
                throw new ArgumentNullException();
            }

            this.visibleMonth = visibleMonth;

            // Set the context.
            //
            this.PrimaryContext = visibleMonth;

            monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
            
            displaysLeadingDays = this.visibleMonth.ShowsLeadingDays;
            displaysTrailingDays = this.visibleMonth.ShowsTrailingDays;
            
            metricsVersion = monthViewMulti.MetricsVersion;
            
            // cache this off since performing a reset will make the 
            // VisibleMonth null
            month = this.visibleMonth.Month;

            // The condition for showing the button includes checking the row 
            // in the last column.
            hasScrollButton = monthViewMulti.MonthHeadersVisible && 
                monthViewMulti.ScrollButtonsVisibleResolved && 
                (this.visibleMonth.Index == 0 || this.VisibleMonth.Row == 0 && visibleMonth.Col == monthViewMulti.MonthDimensionsResolved.Width - 1);

            displaysPlaceHolders = monthViewMulti.PlaceHoldersVisible;

            hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;


        }

	
		#endregion // Constructor

        #region Internal Methods

        #region Reset

        internal void Reset(VisibleMonth newContext)
        {
            // This tests the current field, not newContext, so a null newContext passes this check
            // and then fails at the next property access.
            if (visibleMonth == null)
            {
                throw new ArgumentNullException();
            }

            visibleMonth = newContext;

            // Set the context.
            //
            this.PrimaryContext = newContext;

            displaysLeadingDays = visibleMonth.ShowsLeadingDays;
            displaysTrailingDays = visibleMonth.ShowsTrailingDays;

            // Every cached flag is refreshed from the new context, so a following HasStateChanged
            // compares against this VisibleMonth.
            metricsVersion = monthViewMulti.MetricsVersion;

            // cache this off since performing a reset will make the 
            // VisibleMonth null
            month = visibleMonth.Month;

            // The condition for showing the button includes checking the row 
            // in the last column.
            hasScrollButton = monthViewMulti.MonthHeadersVisible &&
                monthViewMulti.ScrollButtonsVisibleResolved &&
                (visibleMonth.Index == 0 || this.VisibleMonth.Row == 0 && visibleMonth.Col == monthViewMulti.MonthDimensionsResolved.Width - 1);

            displaysPlaceHolders = monthViewMulti.PlaceHoldersVisible;

            hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;
        }

        internal Month Month
        {
            get
            {
                return month;
            }
        }
        #endregion // Reset
        #region HasStateChanged
        internal bool HasStateChanged(VisibleMonth newVisibleMonth)
        {
            UltraCalendarInfo calendarInfo = monthViewMulti != null ? monthViewMulti.CalendarInfo : null;
            // Without calendar info, the old version is kept, so the date-range check reports no
            // change.
            int newMinDateMaxDateVersion = null != calendarInfo ? calendarInfo.MinDateMaxDateVersion
                : this.minDateMaxDateVersion;

            // A change to the min/max date range always counts as a state change, and the new
            // version is stored at once. A second call therefore returns false unless something
            // else changed.
            if ( this.minDateMaxDateVersion != newMinDateMaxDateVersion )
			{
                this.minDateMaxDateVersion = newMinDateMaxDateVersion;
				return true;
			}

            // Any difference in leading/trailing days, metrics, placeholders or the day-of-week
            // header means the element has to be rebuilt or laid out again.
            return  displaysLeadingDays != newVisibleMonth.ShowsLeadingDays ||
                displaysTrailingDays != newVisibleMonth.ShowsTrailingDays ||
                metricsVersion != monthViewMulti.MetricsVersion ||
                displaysPlaceHolders != monthViewMulti.PlaceHoldersVisible ||
                hasDayOfWeekHeader != newVisibleMonth.HasDayOfWeekHeader;
		}
        #endregion // HasStateChanged
        #region HasScrollButton

        internal bool HasScrollButton
        {
            get
            {
                return hasScrollButton;
            }
        }
        #endregion // HasScrollButton

        #endregion // Internal Methods

        #region Public Methods

        #region VisibleMonth
        public VisibleMonth VisibleMonth
        {
            get
            {
                return visibleMonth;
            }
        }
        #endregion // VisibleMonth		
	
		#endregion
        
        #region Private methods
        /// <summary>
        /// Positions the child elements of this display area,
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept so that existing header elements can be reused; clearing
            // the collection makes the Add calls below rebuild it in order.
            UIElementsCollection oldElements = this.ChildElements;
            childElementsCollection = null;

            Rectangle rect = this.RectInsideBorders;
            UltraMonthViewMultiBase.MetricInfo info = monthViewMulti.MonthSizeInfo;

            // if we're displaying month headers...
            //
            if (this.monthViewMulti.MonthHeadersVisible)
            {
                // get the header element for this month, or create one
                MonthHeaderAreaUIElement mHeaderUIElement = (MonthHeaderAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(MonthHeaderAreaUIElement), true);

                if (mHeaderUIElement == null)
                    mHeaderUIElement = new MonthHeaderAreaUIElement(this);


                // The header takes the top strip at the height given by the metrics, and the day
                // area gets the remaining height.
                mHeaderUIElement.Rect = new Rectangle(rect.Left, rect.Top, rect.Width, info.MonthHeaderSize.Height);
                
                // set the top coordinate of the day area to the bottom of the month header area.
                rect.Y += info.MonthHeaderSize.Height;
                rect.Height -= info.MonthHeaderSize.Height;

                // add the element to the collection
                this.ChildElements.Add(mHeaderUIElement);
            }

            // get the day element for the month, or create one.
            if (this.monthDayAreaUIElement == null)
                this.monthDayAreaUIElement = new MonthDayAreaUIElement(this);


            this.monthDayAreaUIElement.Rect = rect;
            
            this.ChildElements.Add(this.monthDayAreaUIElement);
        }
        #endregion

        #region ContinueDescendantSearch
        /// <summary>
        /// Indicates whether the descendant search should continue for this element 
        /// becaue the item identified by the specified contexts would potentially be 
        /// this element or one of its descendant or there is no way for us to determine 
        /// (such as in UIElement).
        /// </summary>
        /// <param name="type"></param>
        /// <param name="contexts"></param>
        /// <returns></returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // With no contexts, or no cached month to compare against, the search cannot rule this
            // element out, so it continues.
            if (contexts == null || this.month == null)
                return true;

            // Only the first context of a recognized type decides the result; unrecognized
            // contexts are skipped and the search goes on.
            for (int i = 0; i < contexts.Length; i++)
            {
			    // The search in our context is highly 
			    // dependent on what contexts we are
			    // using at the moment.
			    // for now check for DateTime
			    if (contexts[i] is DateTime)
			    {
				    // If VisibleMonth is not null return whether
				    // its contains the contxt. The contxt will
				    // return the actual date of the item displayed
				    // in the leading or trailing dates. The VisibleMonth
				    // can return if its containts the DateTime.
				    if (this.visibleMonth != null)
					    return this.visibleMonth.Contains((DateTime)contexts[i]);

				    // If we got here it's because this month is
				    // in a DayOfWeekHeaderUIElement. In which case
				    // create a DateTime from this Month and the
				    // context we have and compare if the are
				    // the same.
				    if (this.month.Year.YearNumber == ((DateTime)contexts[i]).Year)
					    return this.month.MonthNumber == ((DateTime)contexts[i]).Month;

				    return false;
			    }
                if (contexts[i] is Day)
                {
                    // If VisibleMonth is not null return whether
				    // its contains the context. The context will
				    // return the actual date of the item displayed
				    // in the leading or trailing dates. The VisibleMonth
				    // can return if its containts the DateTime.
				    if (null != this.visibleMonth)
                        return this.visibleMonth.Contains(((Day)contexts[i]).Date);

				    // If we got here it's because this month is
				    // in a DayOfWeekHeaderUIElement. In which case
				    // create a DateTime from this Month and the
				    // context we have and compare if the are
				    // the same.
				    if (this.month.Year.YearNumber == ((Day)contexts[i]).Date.Year)
					    return this.month.MonthNumber == ((Day)contexts[i]).Date.Month;

				    return false;
                }

                // While scrolling an element could become recycled for a different month, so
                // compare against the month or visible month this element currently represents.
                if (contexts[i] is Month || contexts[i] is VisibleMonth)
                {
                    if (contexts[i] is Month)
                        return this.month == (Month)contexts[i];
                    else
                        return this.visibleMonth == (VisibleMonth)contexts[i];
                }
    			
            }

            // No context could rule this element out, so the descendant search continues.
            return true;
        }

        #endregion // ContinueDescendantSearch

        #region GetContext

        /// <summary>
        /// Returns the specified context for objects such as UIElements.
        /// </summary>
        /// <param name="type">Type of context to return such as UIElement, ScrollableArea or Appearance.</param>
        /// <param name="checkParentElements">If True, then check parent elements for the context, if the indicated element does not have a context for the requested type. If false, then do not check parent elements for the context.</param>
        public override object GetContext(Type type, bool checkParentElements)
        {
            // Month and VisibleMonth are answered from this element's own fields before any parent
            // is asked, so a recycled element reports what it now shows.
            if (type == typeof(Month))
                return this.month;

            if (type == typeof(VisibleMonth))
                return this.visibleMonth;

            // Parent lookup goes through GetContext(type), which uses that overload's own
            // parent-checking default.
            if (checkParentElements && this.Parent != null)
                return this.Parent.GetContext(type);

            return null;
        }

        #endregion  // GetContext
        #region DrawBackColor
        /// <summary>
        /// Draws the background of this element
        /// </summary>
        /// <param name="drawParams">Supplies the information
        /// needed to perform custom draw</param>
        /// <remarks>
        /// <p class="body">UIElement automatically custom draws the button
        /// borders and calls this method to draw the area inside the
        /// borders. Override this method to perform custom drawing
        /// of the interior (non-border) area.</p>
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
        #endregion // DrawBackColor
        #region AccessibilityInstance

        /// <summary>
        /// Gets an accessible object that represents this 
        /// element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // The accessible object is created lazily once and then cached for the lifetime of
                // this element.
                if (this.accessibleObject == null)
                {
                    // The control's factory is preferred so a derived calendar can supply its own
                    // accessible object; the wrapper is the fallback when no control is known.
                    if (null != this.monthViewMulti)
                        this.accessibleObject = this.monthViewMulti.CreateAccessibilityInstance(this);
                    else
                        this.accessibleObject = new MonthAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        #endregion // AccessibilityInstance

        #region IsAccessibleElement

        /// <summary>
        /// Indicates if an accessible object should be created to represent this ui element.
        /// </summary>
        public override bool IsAccessibleElement 
        { 
            get { return true; } 
        }

        #endregion // IsAccessibleElement

        #region Delegating AccessibleObject

        /// <summary>
        /// Accessible object representing a month element.
        /// </summary>
        public class MonthAccessibleObject : AccessibleObjectWrapper
        {
            #region Private Members
            private MonthUIElement monthUIElement;

            #endregion // Private Members

            #region Constructor

            /// <summary>
            /// Creates a new accessible object for the specified month element.
            /// </summary>
            /// <param name="monthUIElement">The month element represented by this object.</param>
            public MonthAccessibleObject(MonthUIElement monthUIElement)
            {
                if (monthUIElement == null)
                {
                    throw new ArgumentNullException( "monthElement" );    
                }

                this.monthUIElement = monthUIElement;
            }

            #endregion // Constructor

            #region Properties

            /// <summary>
            /// Gets the screen location of the accessible object.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    UIElement element = this.MonthUIElement;

                    if (null == element)
                        return Rectangle.Empty;

                    Control control = element.Control;

                    // Screen coordinates need a window handle, so an element whose control has no
                    // handle reports empty bounds, and State then marks it Offscreen.
                    if (null == control || false == control.IsHandleCreated)
                        return Rectangle.Empty;

                    return control.RectangleToScreen(element.ClipRect);
                }
            }

            /// <summary>
            /// Gets a description of the default action for an object.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // We don't have a default action

                    return string.Empty;
                }
            }

            /// <summary>
            /// Gets a description of the object's visual appearance to the user.
            /// </summary>
            public override string Description
            {
                get
                {
                    // We don't have descriptions
                    return null;
                }
            }

            #endregion // Properties

            #region Methods

            #region DoDefaultAction

            public override void DoDefaultAction()
            {
                AccessibleSelection selFlags = AccessibleSelection.TakeSelection;
                this.Select(selFlags);
            }

            #endregion // DoDefaultAction

            #region GetChild

            public override AccessibleObject GetChild(int index)
            {
                // This bound allows index equal to the count; the weeks-length check below catches
                // that case.
                if (index < 0 || index > this.GetChildCount())
                {
                    return null;
                }

                AccessibleObject child = null;

                VisibleMonth visibleMonth = this.MonthUIElement.VisibleMonth;
                Week[] weeks = visibleMonth.Weeks;
                
                if (index < 0 || index >= weeks.Length)
                    return null;
                
                Week week = weeks[index];
                	
                if ( null == week )
                    return null;
                	
                // A week counts as a child only if its WeekUIElement currently exists under this
                // month; otherwise null is returned.
                WeekUIElement weekElement = this.MonthUIElement.GetDescendant(typeof(WeekUIElement), week) as WeekUIElement;

                if ( null != weekElement )
                    child = weekElement.AccessibilityInstance;

                return child;
            }

            #endregion // GetChild
			
			#region GetChildCount

			public override int GetChildCount()
			{
				int childCount = this.MonthUIElement.VisibleMonth.Weeks.Length;
				
				return childCount;
			}

			#endregion // GetChildCount

			#region GetFocused


			public override AccessibleObject GetFocused()
			{
				AccessibleObject focused = null;

				// monthViewMulti is dereferenced here without a null check, unlike Navigate and
				// AccessibilityInstance.
				UltraCalendarInfo calInfo = this.MonthUIElement.monthViewMulti.CalendarInfo;

				if ( null == calInfo )
					return null;

				if ( null != calInfo.ActiveDay )
				{
					DayUIElement dayUIElement = this.MonthUIElement.GetDescendant( typeof(DayUIElement), calInfo.ActiveDay ) as DayUIElement;
					
					// The active day is reported as focused only when its element is fully visible
					// inside this month.
					if ( null != dayUIElement && dayUIElement.IsFullyVisible )
						focused = dayUIElement.AccessibilityInstance;
				}

				return focused;
			}
			#endregion // GetFocused

			#region GetMarshalingControl

			/// <summary>
			/// Returns the control that can be used to marshal a call to the UI thread.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.MonthUIElement.Control;
			}

			#endregion // GetMarshalingControl

			#region GetSelected

			public override AccessibleObject GetSelected()
			{
				AccessibleObject selected = null;

				// The month itself counts as the selection only when it is selected; otherwise the
				// focused active day stands in.
				if ( ( this.State & AccessibleStates.Selected ) == AccessibleStates.Selected )
				{
					selected = this.AccessibleObject;
				}
				else
				{
					selected = this.GetFocused( );
				}

				return selected;
			}

			#endregion // GetSelected

			#region Help
	  
			public override string Help
			{
				get
				{
					// We don't have help
					return null;
				}
	  
			}

			#endregion // Help

			#region HitTest

			/// <summary>
			/// Returns the child AccessibleObject at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>The child AccessibleObject at the specified screen coordinates.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}

			#endregion // HitTest
			
			#region Name

			/// <summary>
			/// Gets or sets the descriptive name of the month.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null == name )
						return System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthNames[this.MonthUIElement.Month.MonthNumber - 1].ToString( ) + " " + this.MonthUIElement.VisibleMonth.Month.Year.YearNumber.ToString();
					
					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				AccessibleObject retnObject = null;

				UltraMonthViewMultiBase calendar = this.MonthUIElement.monthViewMulti;

				if ( null == calendar )
					return null;

				VisibleMonths visibleMonths = calendar.VisibleMonths;

				// cache this off if we're going to need a lot of references
				VisibleMonth month = this.MonthUIElement.VisibleMonth;
				
				Size monthDims = calendar.MonthDimensionsResolved;

				int numMonthsHorizontal = monthDims.Width;
				int numMonthsVertical = monthDims.Height;

				int row = month.Row;
				int col = month.Col;
				int index = month.Index;

				bool scrollable = calendar.ScrollButtonsVisibleResolved;

				// Position (0,0) is the first month and the end of the top row is the last header
				// month; these are the two months that carry scroll buttons.
				bool noPreviousElement = (row == 0 && col == 0);
				bool noNextElement = (row == 0 && col == numMonthsHorizontal-1);

				switch ( navdir )
				{
					case AccessibleNavigation.Right :
						if ( col < numMonthsHorizontal-1)
							retnObject = visibleMonths[row, col+1].AccessibilityObject;
						break;

					case AccessibleNavigation.Left :
						if ( col > 0 )
							retnObject = visibleMonths[row, col-1].AccessibilityObject;
						break;

					case AccessibleNavigation.Next :
						// Next from the last month leaves the grid through the control's own
						// helper instead of wrapping around.
						if ( index == visibleMonths.Count-1)
							retnObject = calendar.GetMonthNextAccessibleObject();

						else if ( ++index < visibleMonths.Count )
							retnObject = visibleMonths[index].AccessibilityObject;

						break;

					case AccessibleNavigation.Previous :
						// Previous from the first month moves to the left scroll button only when
						// scroll buttons are shown; otherwise it steps back by linear index.
						if ( noPreviousElement && scrollable )
							retnObject = calendar.LeftMonthScrollButtonAccessibleObject;

						else if ( --index >= 0 )
							retnObject = visibleMonths[index].AccessibilityObject;
						break;

					case AccessibleNavigation.Up :
						// Up from the top row goes to the left scroll button from the first month,
						// or the right one from the last header month; any other top-row month
						// falls through to base.
						if ( row > 0 )
							retnObject = visibleMonths[row-1, col].AccessibilityObject;
						else if ( noPreviousElement && scrollable )
							retnObject = calendar.LeftMonthScrollButtonAccessibleObject;
						else if ( noNextElement )
						{
							if ( scrollable )
								retnObject = calendar.RightMonthScrollButtonAccessibleObject;
						}
						break;

					case AccessibleNavigation.Down :
						if ( row < numMonthsVertical -1 )
							retnObject = visibleMonths[row+1, col].AccessibilityObject;
						else if ( row == numMonthsVertical-1 )
							retnObject = calendar.GetMonthDownAccessibleObject();
						break;
				}

				// Directions that are not handled, or that find no target, fall back to the base
				// navigation.
				if ( null == retnObject )
					retnObject = base.Navigate( navdir );

				return retnObject;
			}

			#endregion // Navigate
			
			#region Parent
	  
			public override AccessibleObject Parent
			{
				get 
				{
					Control control = this.MonthUIElement.Control;

					if ( null == control || !control.IsHandleCreated )
						return null;

					return this.MonthUIElement.Control.AccessibilityObject;
				}
	  
			}
			#endregion // Parent

			#region Role

			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Table;
				}
	  
			}
			#endregion // Role

			#region Select

			public override void Select(AccessibleSelection flags)
			{
				if ( false == this.MonthUIElement.Enabled )
					return;

				UltraMonthViewMultiBase control = this.MonthUIElement.monthViewMulti;

				ISelectableItem item = this.MonthUIElement.Month;

				if ( false == item.IsSelectable )
					return;

				// The numbers are AccessibleSelection flag values: 16 AddSelection, 2
				// TakeSelection, 8 RemoveSelection and 4 ExtendSelection. Each flag is tested on
				// its own, so combined flags can make several SelectItem calls in the order
				// written.
				bool addSelection = 16 == (16 & (int)flags);

				if ( addSelection )
					control.SelectItem( item, false, true );

				bool takeSelection = 2 == (2 & (int)flags);

				if ( takeSelection )
					control.SelectItem( item, false, false );

				bool removeSelection = 8 == (8 & (int)flags);

				bool extendSelection = 4 == (4 & (int)flags);

				if ( removeSelection || extendSelection )
					control.SelectItem( item, extendSelection, removeSelection );
			}
			#endregion // Select

			#region State
	  
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if ( false == this.MonthUIElement.Enabled )
						states |= AccessibleStates.Unavailable;

					ISelectableItem item = this.MonthUIElement.Month;
					bool selectable = item.IsSelectable;
					bool selected = item.IsSelected;

					if ( selectable )
						states |= AccessibleStates.Selectable;
					
					if ( selected )
						states |= AccessibleStates.Selected;

					if (this.Bounds.IsEmpty)
						states |= AccessibleStates.Offscreen;

					return states;
				}
	  
			}
			#endregion // State

			#region Value
	  
			public override string Value
			{
				get
				{
					return string.Empty;
				}
				set
				{
					// NO-OP
				}
			}
			#endregion // Value

			#endregion // Methods

			#region UltraCalMonthUIElement

			/// <summary>
			/// Returns the MonthUIElement associated with this element.
			/// </summary>
			internal MonthUIElement MonthUIElement
			{
				get
				{
					return this.monthUIElement;
				}
			}

			#endregion // UltraCalMonthUIElement
		}

		#endregion // Delegating AccessibleObject
	}
	#endregion // MonthUIElement Class
}
