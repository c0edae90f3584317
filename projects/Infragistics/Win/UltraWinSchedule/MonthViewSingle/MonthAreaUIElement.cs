/*
 * Lays out the month area of a single-month view as one full-width band per visible week, stacked
 * top to bottom, and then adds a note element for each note that falls within the dates those
 * weeks cover. On each layout pass, week elements whose first visible day matches a new week are
 * reused, and other leftovers are reused next. Notes are added after weeks because the note date
 * range is read from the week elements already placed in ChildElements. A nested accessible object
 * reports the weeks as children and passes focus and selection queries to the active day's
 * element.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region MonthAreaUIElement Class
	/// <summary>
	/// MonthAreaUIElement
	/// </summary>
	public class MonthAreaUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// Built on first request to AccessibilityInstance and kept for the element's lifetime.
		/// </summary>
		private System.Windows.Forms.AccessibleObject accessibleObject;
        
        #endregion Member Variables
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="MonthAreaUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public MonthAreaUIElement(UIElement parent) : base(parent)
        {
        }
        
        #endregion Constructor	

		#region BackColor
	
		/// <summary>
		/// Overridden. Override's the base member to draws an element's background color.
		/// </summary>
		/// <param name="drawParams">Encapsulates a UI element and the graphics object used to render it.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}	
		
		#endregion BackColor

		/// <summary>
		/// Overridden. Virtual function called when positioning the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements() 
		{
            // The direct cast inside UltraMonthViewSingle() gives null only when there is no
            // control, and then the current children are left as they are.
            if (this.UltraMonthViewSingle() == null)
                return;

			// Clearing the field makes the next ChildElements access create a new collection, so
			// elements in the old one can be taken out and reused one by one.
			UIElementsCollection oldElements = childElementsCollection;
			if (childElementsCollection != null)
				childElementsCollection = null;

			// Order matters: AddNoteUIElements finds its date range from the week elements this
			// call adds.
			this.AddWeekUIElements(oldElements);
            this.AddNoteUIElements(oldElements);
		}

        private void AddWeekUIElements(UIElementsCollection oldElements)
		{
            int count = this.GetNumberOfVisibleWeeks();
			if (count < 1)
				return;						
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			int eachWeekWidth = rect.Width;
			// Integer arithmetic rounds the band height down, so 100 pixels over 6 weeks gives
			// 1000 / 6 = 166, then 16; the last band absorbs the remainder.
			int eachWeekHeight = (rect.Height * 10) / count;
			eachWeekHeight = eachWeekHeight / 10;

			int top = rect.Top;
			DateTime firstVisibleDay = this.UltraMonthViewSingle().GetFirstVisibleDayAsDateTime();

            // Keys are the first dates of the weeks, which are 7 days apart and so never collide
            // on Add. A value is null when no old element matched that date.
            Hashtable weekUIElementBuckets = new Hashtable(count);

            // Re-cycle the elements with appropriate dates
            //
            for (int i = 0; i < count; i++)
            {
                // Week i starts 7 * i days after the first visible day, for example day 0, 7, 14.
                DateTime date = firstVisibleDay.AddDays(i * 7);
                WeekUIElement weekUIElement = this.RecycleWeekUIElement(oldElements, date);
                weekUIElementBuckets.Add(date, weekUIElement);
            }

            // Position / Resize the existing elements 
            //
			for (int i = 0; i < count; i ++)
			{
				// The last band takes whatever height is left. In the 100-pixel, 6-week example
				// that is 100 - 16 * 5 = 20, so the bands fill the rect exactly.
				if (i == count - 1)
					eachWeekHeight = rect.Height - (eachWeekHeight * (count - 1));

				Rectangle weekRect = new Rectangle(rect.Left, top, eachWeekWidth, eachWeekHeight);

                // firstVisibleDay moves forward by 7 each pass, so it matches the keys the first
                // loop added in the same order.
                WeekUIElement weekUIElement = weekUIElementBuckets[firstVisibleDay] as WeekUIElement;
                this.CreateWeekUIElement(oldElements, weekRect, i, firstVisibleDay, weekUIElement);
                
				top += eachWeekHeight;
				firstVisibleDay = firstVisibleDay.AddDays(7);
			}
		}

        private void CreateWeekUIElement(UIElementsCollection oldElements, Rectangle rect, 
            int visiblePosition, DateTime firstVisibleDay, WeekUIElement weekElement)
        {
			// When no old element had this date, any other WeekUIElement left in the old elements
			// is taken instead; a new one is created only if none is left.
			if (null == weekElement)
			{
				weekElement = UIElement.ExtractExistingElement( oldElements, typeof( WeekUIElement ), true ) as WeekUIElement;

				// If the element is null then create a new one
				//
				if (null == weekElement)
					weekElement = new WeekUIElement(this, visiblePosition, firstVisibleDay);
            }

			// Initializes the week element
			//
			weekElement.InitElement(visiblePosition, firstVisibleDay);

			weekElement.Rect = rect;

			// Add weekElement to Areas collection
			//
			this.ChildElements.Add(weekElement);
		}

        /// <summary>
        /// Returns the first old week element whose FirstVisibleDayInWeek equals date, or null.
        /// Removing the match keeps later date matches and the fallback extraction in
        /// CreateWeekUIElement from handing out the same element twice.
        /// </summary>
        private WeekUIElement RecycleWeekUIElement(UIElementsCollection oldElements, DateTime date)
        {
			if (null == oldElements)
				return null;

            WeekUIElement weekElement = null;

            for (int i = 0; i < oldElements.Count; i++)
            {
                WeekUIElement element = oldElements[i] as WeekUIElement;

                if (element != null && date == element.FirstVisibleDayInWeek)
                {
                    weekElement = element;
                    break;
                }
            }

            //remove the element from the old elements so that it won't be recycled again
            if (weekElement != null)
                oldElements.Remove(weekElement);

            return weekElement;
        }

		/// <summary>
		/// The direct cast throws when Control is not an UltraMonthViewSingle.
		/// </summary>
		private int GetNumberOfVisibleWeeks()
		{
			UltraMonthViewSingle ultraViewMonthSingle = (UltraMonthViewSingle)this.Control;
			return ultraViewMonthSingle.VisibleWeeks;
		}

        private int GetNumberOfVisibleHeaders()
        {
            UltraMonthViewSingle ultraViewMonthSingle = (UltraMonthViewSingle)this.Control;
            return ultraViewMonthSingle.GetNumberOfVisibleHeaders();
        }

		private UltraMonthViewSingle UltraMonthViewSingle()
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
			return calendar;
		}
        
        private void AddNoteUIElements(UIElementsCollection oldElements)
        {
            UltraMonthViewSingleBase calendar = this.Control as UltraMonthViewSingleBase;
            
            UltraCalendarInfo calendarInfo = calendar != null ? calendar.CalendarInfo : null;
            if (null == calendarInfo)
                return;

            UIElementsCollection mainChildElements = this.ChildElements;

            // Starting at the extreme values lets the first week set both bounds. Weeks starting
            // on the 1st and the 8th give a range from the 1st to the 14th, because the last
            // week's start is extended by 6 days.
            DateTime startTime = DateTime.MaxValue;
            DateTime endTime = DateTime.MinValue;

			// Note that we are using direct collection access as we don't want these elements to be 
			// included in the get methods (which includes scrollable elements when scrolling is enabled)
			// because they may intefere with emulated hit testing as hit testing may return these
			// elements assuming scrolling is enabled and the elements scrollable
			//
            for (int elementIndex = 0; elementIndex < mainChildElements.Count; elementIndex++)
            {
                UIElement element = mainChildElements[elementIndex];

                WeekUIElement weekUIElement = element as WeekUIElement;
                if (weekUIElement != null)
                {
                    DateTime firstDayInWeek = weekUIElement.FirstVisibleDayInWeek;
                    DateTime lastDayInWeek = firstDayInWeek.AddDays( 6 );

                    if (firstDayInWeek < startTime) 
                        startTime = firstDayInWeek;

                    if (lastDayInWeek > endTime)
                        endTime = lastDayInWeek;
                }
            }

            // This is null when there is no OwnerUIElement ancestor, and it is passed that way to
            // GetNotesInRange.
            Owner owner = this.Owner;
            NotesSubsetCollection notes = calendarInfo.GetNotesInRange(startTime, endTime, 
				// Pass in the owner.
				// 
				owner 
				);
            for (int k = 0; k < notes.Count; k++)
            {
				Note note = notes[k];

                // Use any existing elements for this activity
				NoteUIElement noteElement = UIElement.ExtractExistingElement( oldElements, typeof( NoteUIElement ), true, note ) as NoteUIElement;
				if ( noteElement == null )
				{
					noteElement = new NoteUIElement( this, note );
				}

                // Note elements get an empty rect here; this method does not position them.
                noteElement.Rect = Rectangle.Empty;
                // Add element to Areas collection
                mainChildElements.Add(noteElement);                
            }
        }

		internal Owner Owner
		{
			get
			{
				OwnerUIElement ownerContainer = this.GetAncestor( typeof( OwnerUIElement ) ) as OwnerUIElement;
				if ( null == ownerContainer )
					return null;

				return ownerContainer.Owner;
			}
		}

        public override bool IsAccessibleElement
        {
            get { return true; }
        }

        /// <summary>
        /// The control's own factory is used when the control is an UltraMonthViewSingle. Otherwise
        /// the object comes from a new MonthAreaAccessibleObject.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if ( this.accessibleObject == null )
                {
                    UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;

                    if ( monthView != null )
                        this.accessibleObject = monthView.CreateAccessibilityInstance( this );
                    else
                        this.accessibleObject = new MonthAreaAccessibleObject(this).AccessibleObject;
                }
                return this.accessibleObject;
            }
        }

        public class MonthAreaAccessibleObject : UIElementAccessibleObject
        {
            MonthAreaUIElement monthAreaUIElement = null;

            public MonthAreaAccessibleObject(MonthAreaUIElement monthAreaUIElement)
                : base(monthAreaUIElement, AccessibleRole.Grouping, "Month Area")
            {
                if (null == monthAreaUIElement)
                    throw new System.ArgumentNullException("monthAreaUIElement");

                this.monthAreaUIElement = monthAreaUIElement;
            }

            /// <summary>
            /// Week elements are added to ChildElements first and in order, so indexes below
            /// GetChildCount map to weeks. Note elements come after them.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                return this.monthAreaUIElement.ChildElements[index].AccessibilityInstance;
            }

            /// <summary>
            /// The count is the control's VisibleWeeks, not ChildElements.Count, so note elements
            /// are not counted.
            /// </summary>
            public override int GetChildCount()
            {
                UltraMonthViewSingle ultraMonthViewSingle = this.monthAreaUIElement.Control as UltraMonthViewSingle;

                if (ultraMonthViewSingle == null)
                    return 0;

                return ultraMonthViewSingle.VisibleWeeks;
            }

            /// <summary>
            /// The query goes to the DayUIElement found among descendants for the calendar's
            /// ActiveDay. This gives null when that day has no element.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
				UltraMonthViewSingle monthControl = this.monthAreaUIElement.Control as UltraMonthViewSingle;

                if ( monthControl == null )
                    return null;

                Day activeDay = monthControl.CalendarInfo.ActiveDay;

                DayUIElement dayElement = this.monthAreaUIElement.GetDescendant( typeof( DayUIElement ), activeDay ) as DayUIElement;

                if ( dayElement != null )
                    return dayElement.AccessibilityInstance.GetFocused();
                else
					return null;
            }

            /// <summary>
            /// This uses the same active-day lookup as GetFocused, but asks the day element for its
            /// selected object.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                UltraMonthViewSingle monthControl = this.monthAreaUIElement.Control as UltraMonthViewSingle;

                if (monthControl == null)
                    return null;

                Day activeDay = monthControl.CalendarInfo.ActiveDay;

                DayUIElement dayElement = this.monthAreaUIElement.GetDescendant(typeof(DayUIElement), activeDay) as DayUIElement;

                if (dayElement != null)
                    return dayElement.AccessibilityInstance.GetSelected();
                else
                    return null;
		    }

            /// <summary>
            /// Up and Previous go to the owner header dropdown button, and Next goes to the
            /// control's activities accessible object. Any other direction, or a missing target,
            /// falls back to base.Navigate.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:

                        UIElement owner = this.monthAreaUIElement.GetAncestor(typeof(OwnerUIElement));

                        if ( null != owner )

                        {
                            UIElement ownerheaderDropDownButton = owner.GetDescendant(typeof(OwnerHeaderDropDownButtonUIElement)); 
                    
                            if (null != ownerheaderDropDownButton)
                                return ownerheaderDropDownButton.AccessibilityInstance;
                        }
                        break;
                    case AccessibleNavigation.Next:
                        UltraMonthViewSingle ultraMonthView = this.monthAreaUIElement.Control as UltraMonthViewSingle;
                        if (null != ultraMonthView)
                            return ultraMonthView.ActivitiesAccessibleObject;
                        break;  
                }
                return base.Navigate(navdir);
            }

            /// <summary>
            /// A disabled control reports Unavailable without also checking visibility. Offscreen
            /// is added on top of either whenever Bounds is empty.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    UltraMonthViewSingleBase monthView = this.monthAreaUIElement.Control as UltraMonthViewSingleBase;

                    if ( null == monthView )
                        return state;

                    if ( !monthView.Enabled )
                        state |= AccessibleStates.Unavailable;
                    else if ( !monthView.Visible )
                        state |= AccessibleStates.Invisible;

                    if ( this.Bounds.IsEmpty )
                        state |= AccessibleStates.Offscreen;                 

                    return state;
                }
            }
        }	
    }
    #endregion // MonthAreaUIElement Class    
}
