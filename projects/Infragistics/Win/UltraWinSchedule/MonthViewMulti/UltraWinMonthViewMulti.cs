#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

using System.Resources;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region WeekUIElement class

	/// <summary>
	/// The <see cref="UltraMonthViewMultiBase.Week"/> element in an <see cref="UltraMonthViewMulti"/>.
	/// </summary>	
	public class WeekUIElement : UIElement
	{
		#region Member variables

		// privates
		private Week                week;
		private int                 visibleWeekNumber;
		private UltraMonthViewMultiBase monthViewMulti;

		// internals
		internal static AppearanceData	defaultAppData;

		private System.Windows.Forms.AccessibleObject	accessibleObject;

		static WeekUIElement ()
		{
			defaultAppData = new AppearanceData( );
			defaultAppData.BackColor		= Color.Transparent;
			defaultAppData.ForeColor		= SystemColors.WindowText;
			defaultAppData.BorderColor		= SystemColors.WindowText;
		}

		#endregion //Member variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="week"></param>
		/// <param name="visibleWeekNumber"></param>
		public WeekUIElement( UIElement parent, Week week, int visibleWeekNumber ) : base(parent)
		{
			this.week = week;
			this.visibleWeekNumber = visibleWeekNumber;
			// This cast assumes the control element belongs to an UltraMonthViewMultiBase; any
			// other host throws InvalidCastException here.
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;


			// PrimaryContext is what GetDescendant matches when other code looks up the element
			// for a given Week, so it has to stay in step with the week field.
			this.PrimaryContext = week;
		}

		#endregion //Constructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Returns the week number.
		/// </summary>
		public int VisibleWeekNumber
		{
			get { return visibleWeekNumber; }
		}
		#endregion //Public Properties

		#region Internal Properties
		/// <summary>
		/// Reset lets a recycled element take on a new week without being recreated; it keeps
		/// PrimaryContext matched to the week just as the constructor does.
		/// </summary>
		internal void Reset(Week week, int visibleWeekNumber)
		{
			this.week = week;
			this.visibleWeekNumber = visibleWeekNumber;
			this.PrimaryContext = week;
		}

		#endregion //Internal Properties

		#region Public Object properties
		/// <summary>
		/// <see cref="Infragistics.Win.UltraWinSchedule.Week"/> element associated with this <see cref="Infragistics.Win.UIElement"/>.
		/// </summary>
		public Week Week
		{
			get { return week; }
		}

		/// <summary>
		/// Returns this selectable item of the Week or 
		/// the AlternateSelectableItem of the week if the UseAlternateSelectedDateRanges
		/// of the MonthViewMulti is set to true.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				// When week selection is off, selection goes to the nearest ancestor's selectable
				// item, so clicking a week acts on whatever contains it; with no parent there is
				// nothing to select and null is returned.
				if ( this.monthViewMulti.AllowWeekSelection )
				{
					// With alternate selected date ranges on, the week selects through its
					// alternate item so the selection lands in the alternate range set rather than
					// the main one.
					if ( this.monthViewMulti.UseAlternateSelectedDateRanges )
						return this.Week.AlternateSelectableItem;

					return this.Week;
				}
				else if ( null != this.Parent )
					return this.Parent.SelectableItem;
				else
					return null;
			}
		}
		#endregion // Public Object properties

		#region Public Access Instance properties
		
		#region InitAppearance

		/// <summary>
		/// Initialize the appearance of the cell.
		/// </summary>
		/// <param name="appearance">A RefObject to the appearance object.</param>
		/// <param name="requestedPropFlags">The combination of AppearanceTypes to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			// Obtain the appearance from the UltraMonthViewMulti.
			//
			this.monthViewMulti.ResolveWeekAppearance( this.Week, ref appearance, ref requestedPropFlags );
		}

		
		#endregion //InitAppearance

		#endregion // Public Access Instance properties

		#endregion //Properties

		#region Methods

		#region Overrides

		#region PositionChildElements

		/// <summary>
		/// Creates and positions the week number and day area elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are held aside and the collection cleared, so any element not
			// re-extracted below is dropped and existing week number and day area elements are
			// reused instead of rebuilt.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			UltraMonthViewMultiBase.MetricInfo metrics = this.monthViewMulti.MonthSizeInfo;

			// When the week number area is shown it takes a strip of WeekNumberSize.Width off the
			// left edge and the day area gets the rest; a 100 pixel wide row with a 20 pixel week
			// number leaves the day area at X + 20, 80 wide.
			if ( metrics.ShowWeekNumberArea )
			{
				Size weekNumberSize = metrics.WeekNumberSize;

				WeekNumberUIElement weekNumberElement = (WeekNumberUIElement)UIElement.ExtractExistingElement( oldElements, typeof( WeekNumberUIElement ), true );

				if ( null == weekNumberElement )
					weekNumberElement = new WeekNumberUIElement( this, this.week.WeekNumber );
				else
					weekNumberElement.Reset( this.week.WeekNumber );

				weekNumberElement.Rect = new Rectangle( rect.X, rect.Y, weekNumberSize.Width, rect.Height );
				rect.X += weekNumberSize.Width;
				rect.Width -= weekNumberSize.Width;

				this.ChildElements.Add( weekNumberElement );
			}

			// The day area is always created, whether or not week numbers are shown, and is keyed
			// by the visible week number rather than the Week itself.
			DayAreaUIElement dayArea = (DayAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( DayAreaUIElement ), true );

			if ( null == dayArea )
				dayArea = new DayAreaUIElement( this, this.visibleWeekNumber );
			else
				dayArea.Reset( this.visibleWeekNumber );

			this.ChildElements.Add( dayArea );
			dayArea.Rect = rect;
		}

		#endregion //PositionChildElements

		#region IsAccessibleElement

		 ///<summary>
		 ///Returns true if the element is used for accessibility.
		 ///</summary>		
		 public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the accessible object representing this week.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and cached, so a screen reader sees the
				// same object across calls for this element.
				if ( null == this.accessibleObject )
				{
					// The control gets the first chance to create the accessible object so it can
					// supply its own type; the week wrapper is used only when there is no control.
					if ( null != this.monthViewMulti )
						this.accessibleObject = this.monthViewMulti.CreateAccessibilityInstance( this );
					else
						this.accessibleObject = new WeekAccessibleObject( this ).AccessibleObject;                    
				}

				return this.accessibleObject;
			}
		}
		#endregion //AccessibilityInstance

		#region UIRole

		/// <summary>
		/// Returns the application styling role of the week.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Both the control and its role may be null here, and no role is returned then.
				UltraScheduleControlBase control = UltraMonthViewMultiBase.GetMonthViewMultiBase( this.Control );
				UltraScheduleControlRoleBase controlRole = null != control ? control.ScheduleControlRole : null;
				ScheduleControlBaseApplicationStylingRole role = ScheduleControlBaseApplicationStylingRole.ScheduleWeek;

				return null != controlRole ? controlRole.GetRole( role ) : null;
			}
		}

		#endregion //UIRole

		#endregion //Overrides

		#region VisibleDayElements

		/// <summary>
		/// Returns null, not an empty array, when no day area exists; callers must check for that.
		/// </summary>
		internal DayUIElement[] VisibleDayElements
		{
			get
			{
				ArrayList visibleDayUIElementsList = new ArrayList( );
				DayAreaUIElement dayArea = this.GetDescendant(typeof(DayAreaUIElement)) as DayAreaUIElement;

				if ( null == dayArea )
				{
					return null;
				}

				foreach ( UIElement child in dayArea.ChildElements )
				{
					DayUIElement dayUIElement = child as DayUIElement;

					if ( null != dayUIElement )
						visibleDayUIElementsList.Add( dayUIElement );
				}

				// Child elements are not assumed to be in date order, so they are sorted by date
				// to give a stable left-to-right child index for accessibility.
				visibleDayUIElementsList.Sort( new DayUIElementDateComparer( ) );

				return (DayUIElement[])visibleDayUIElementsList.ToArray( typeof( DayUIElement ) );
			}
		}

		/// <summary>
		/// Orders day elements by date, with nulls before any element and identical references
		/// equal.
		/// </summary>
		private class DayUIElementDateComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				DayUIElement dayUIElement1 = x as DayUIElement;
				DayUIElement dayUIElement2 = y as DayUIElement;
			
				if ( dayUIElement1 == dayUIElement2 )
				{
					return 0;
				}
				if ( null == dayUIElement1 )
				{
					return -1;
				}
				if ( null == dayUIElement2 )
				{
					return 1;
				}

				DateTime date1 = dayUIElement1.Date;
				DateTime date2 = dayUIElement2.Date;

				return DateTime.Compare( date1, date2 );
			}
		}
		
		#endregion //VisibleDayElements

		#region GetWeekAccessibleObject
		/// <summary>
		/// Returns null when the month has no element, the index is out of range, or no week
		/// element is currently built for that week, so callers can fall back to other navigation.
		/// </summary>
		internal System.Windows.Forms.AccessibleObject GetWeekAccessibleObject( VisibleMonth visibleMonth, int weekIndex )
		{
			System.Windows.Forms.AccessibleObject weekAccObj = null;

			MonthUIElement monthUIElem = visibleMonth.UIElement;
			if ( null == monthUIElem )
				return null;


			// The range check uses this month's own week count, since months in the grid can have
			// different numbers of weeks.
			if ( weekIndex < 0 || weekIndex >= monthUIElem.VisibleMonth.Weeks.Length )
				return null;
			
			Week week = monthUIElem.VisibleMonth.Weeks[ weekIndex ];

			// The lookup matches on the Week as primary context, which depends on the constructor
			// and Reset setting it.
			WeekUIElement weekUIElem = monthUIElem.GetDescendant( typeof( WeekUIElement ), week ) as WeekUIElement;

			if ( null != weekUIElem )
				weekAccObj = weekUIElem.AccessibilityInstance;

			return weekAccObj;
		}
		#endregion //GetWeekAccessibleObject

		#endregion //Methods
		#region WeekAccessibleObject Class

		/// <summary>
		/// Represents a Week for accessibility support.
		/// </summary>
		public class WeekAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Variables

			/// <summary>
			/// The wrapped <see cref="WeekUIElement"/>.
			/// </summary>
			private WeekUIElement weekUIElement;

			#endregion Member Variables

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="weekUIElement"></param>
			public WeekAccessibleObject( WeekUIElement weekUIElement )
			{
				// The name passed to the exception differs from the parameter being checked.
				if ( null == weekUIElement )
					throw new ArgumentNullException( "monthHeaderAreaElement" );

				this.weekUIElement = weekUIElement;
			}

			#endregion Constructor

			#region Base class overrides
			
			#region Bounds

			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.WeekUIElement;

					if ( null == element )
					{
						return Rectangle.Empty;
					}

					Control control = element.Control;
					
					// Without a created handle there is no screen mapping, so the object reports
					// empty bounds, which State then marks as offscreen.
					if ( null == control || !control.IsHandleCreated )
					{
						return Rectangle.Empty;
					}

					// The clip rectangle is used so only the part of the week actually visible on
					// screen is reported.
					return control.RectangleToScreen( element.ClipRect );
				}
			}
			#endregion //Bounds

			#region DefaultAction

			/// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			public override string DefaultAction 
			{
				get { return string.Empty; }
			}
			#endregion //DefaultAction

			#region Description

			/// <summary>
			/// Gets the string that describes the visual appearance of the specified object. 
			/// </summary>
			public override string Description
			{
				get{ return null; }
			}
			#endregion //Description

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				// The default action of a week is to make it the whole selection.
				AccessibleSelection flags =  AccessibleSelection.TakeSelection;                    
				
				this.Select( flags );	
			}
			#endregion //DoDefaultAction

			#region GetChild


			/// <summary>
			/// Returns the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">Child index.</param>
			/// <returns>An accessible child object.</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				System.Windows.Forms.AccessibleObject childAccObj = null;

				// This check allows index equal to the count; such an index is then rejected by
				// the length test below and returns null.
				if ( index < 0 || index > this.GetChildCount( ) )
					return null;

				DayUIElement[] visibleDayElements = this.WeekUIElement.VisibleDayElements;

				if ( null != visibleDayElements && index < visibleDayElements.Length )
					childAccObj = visibleDayElements[ index ].AccessibilityInstance;

				return childAccObj;
			}
			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of child objects belonging to an accessible object.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
			
				// GetChildCount returns zero when the week has no day area, since
				// VisibleDayElements is null then.
				DayUIElement[] visibleDayElements = this.WeekUIElement.VisibleDayElements;
				return null != visibleDayElements ? visibleDayElements.Length : 0;
			}
			#endregion //GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the currently focused child, if any. 
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				System.Windows.Forms.AccessibleObject childAccObj = null;

				UltraCalendarInfo ci = this.WeekUIElement.monthViewMulti.CalendarInfo;

				if ( null == ci )
					return null;

				if ( null != ci.ActiveDay )
				{
					// Only the active day is reported as focused, and only when it lies inside
					// this week and is fully visible; otherwise there is no focused child.
					DayUIElement dayUIElem = this.WeekUIElement.GetDescendant( typeof( DayUIElement ), ci.ActiveDay ) as DayUIElement;

					if ( null != dayUIElem && dayUIElem.IsFullyVisible )
						childAccObj = dayUIElem.AccessibilityInstance; 
				}
				
				return childAccObj;
			}
			#endregion //GetFocused

			#region GetMarshallingControl

			/// <summary>
			/// Returns the control that hosts the UIElement, wrapped by the current AccessibleObject.
			/// </summary>
			/// <returns>The control hosting the week element.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.WeekUIElement.Control;
			}


			#endregion //GetMarshallingControl

			#region GetSelected

			/// <summary>
			/// Returns the currently selected child, if any.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				System.Windows.Forms.AccessibleObject selObj = null;

				// If the week itself is selected it reports itself as the selected object;
				// otherwise the focused day, if any, stands in.
				if ( 0 != ( this.State & AccessibleStates.Selected) )
				{
					selObj = this.AccessibleObject;
				}
				else
				{
					selObj = this.GetFocused( );
				}

				return selObj;
			}
			#endregion //GetSelected

			#region Help

			/// <summary>
			/// Gets a description of the object’s action.
			/// </summary>
			public override string Help
			{
				get { return null; }
			}
			#endregion //Help

			#region HitTest

			/// <summary>
			/// Returns child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				// Return the default implementation.
				return base.HitTest (x, y);
			}
			#endregion //HitTest

			#region Name

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
					// A name set by the caller wins; the generated name is used only when none was
					// set.
					string name = base.Name;

					if ( null == name )
					{
						bool showWeekNumbers = false;
						UltraMonthViewMultiBase monthViewMulti = this.WeekUIElement.monthViewMulti;
						if ( null != monthViewMulti )
						{
							showWeekNumbers = monthViewMulti.WeekNumbersVisible;
						}

						Week week = this.WeekUIElement.Week;

						// Example name with week numbers shown: the week label, then the number,
						// then the first and last dates in long form joined by " - ".
						if ( showWeekNumbers )
						{
							name = Infragistics.Shared.SR.GetString("Accessible_Name_Week") + " " + week.WeekNumber.ToString("d1") + " " + week.FirstDate.ToLongDateString() + " - " + week.LastDate.ToLongDateString();
						}
						else
						{
							name = Infragistics.Shared.SR.GetString("Accessible_Name_WeekOf") + " " + week.FirstDate.ToLongDateString() + " - " + week.LastDate.ToLongDateString();
						}
					}

					return name;
				}
				set
				{
					// Sets the default implementation.
					base.Name = value;
				}
			}
			#endregion //Name

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				System.Windows.Forms.AccessibleObject navObj = null;
				
				
				UltraMonthViewMultiBase monthViewMulti = this.WeekUIElement.monthViewMulti;
				if ( null == monthViewMulti )
				{
					return null;
				}

				MonthUIElement monthUIElem = this.WeekUIElement.GetAncestor( typeof(MonthUIElement) ) as MonthUIElement;

				if ( null == monthUIElem )
				{
					return null;
				}

				VisibleMonths visibleMonths = monthViewMulti.VisibleMonths;
				VisibleMonth visibleMonth = monthUIElem.VisibleMonth;
				// Month dimensions give the grid size in months, columns by rows; Row and Col
				// locate this month in that grid and Index is its position in reading order.
				Size monthDimensions = monthViewMulti.MonthDimensionsResolved;
				int monthWidth = monthDimensions.Width;
				int monthHeight = monthDimensions.Height;
				int monthRow = visibleMonth.Row;
				int monthCol = visibleMonth.Col;
				int monthIndex = visibleMonth.Index;

				Week[] weeksList = visibleMonth.Weeks;
				ArrayList weeks = new ArrayList( weeksList );

				int numWeeksInMonth = weeks.Count;
				// The week's position within its own month is carried across to the neighbouring
				// month for left and right moves.
				int weekIndex = weeks.IndexOf( this.WeekUIElement.Week );

				switch ( navdir )
				{
					case	AccessibleNavigation.Right:
						// Right and Left move to the same week position in the adjacent month of
						// the same row, and only when that month has that many weeks; at the grid
						// edge nothing is found here.
						if ( monthCol < monthWidth - 1 )
						{
							VisibleMonth nextVisibleMonth = visibleMonths[ monthRow, monthCol + 1 ]; 
							if ( weekIndex < nextVisibleMonth.Weeks.Length )
								navObj = this.WeekUIElement.GetWeekAccessibleObject( nextVisibleMonth, weekIndex );
						}
						break;
					case	AccessibleNavigation.Left:
						if ( monthCol > 0 )
						{
							VisibleMonth prevVisibleMonth = visibleMonths[ monthRow, monthCol - 1 ];
							if ( weekIndex < prevVisibleMonth.Weeks.Length )
								navObj = this.WeekUIElement.GetWeekAccessibleObject( prevVisibleMonth, weekIndex );
						}
						
						break;
					// Next and Previous step through weeks and, past the first or last week of a
					// month, continue into the next or previous month by index, wrapping across
					// rows of the grid.
					case	AccessibleNavigation.Next:
						if ( weekIndex < visibleMonth.Weeks.Length - 1 )
							navObj = this.WeekUIElement.GetWeekAccessibleObject( visibleMonth, weekIndex + 1 );
						else if ( monthIndex + 1 < visibleMonths.Count )
						{
							VisibleMonth nextVisibleMonth = visibleMonths[ monthIndex + 1 ];
							navObj = this.WeekUIElement.GetWeekAccessibleObject( nextVisibleMonth, 0 );
						}

						break;
					case	AccessibleNavigation.Previous:
						if ( weekIndex > 0 )
							navObj = this.WeekUIElement.GetWeekAccessibleObject( visibleMonth, weekIndex - 1 );
						else if ( monthIndex - 1 >= 0 )
						{
							VisibleMonth prevVisibleMonth = visibleMonths[ monthIndex - 1 ];
							navObj = this.WeekUIElement.GetWeekAccessibleObject( prevVisibleMonth, prevVisibleMonth.Weeks.Length -1 );
						}

						break;
					// Up and Down step through weeks and, at the first or last week, continue into
					// the month directly above or below in the same column.
					case	AccessibleNavigation.Up:
						if ( weekIndex > 0 )
							navObj = this.WeekUIElement.GetWeekAccessibleObject( visibleMonth, weekIndex - 1 );
						else if ( monthRow > 0 )
						{
							VisibleMonth topVisibleMonth = visibleMonths[ monthRow - 1, monthCol ];
							navObj = this.WeekUIElement.GetWeekAccessibleObject( topVisibleMonth, topVisibleMonth.Weeks.Length - 1);
						}

						break;
					case	AccessibleNavigation.Down:
						if ( weekIndex < visibleMonth.Weeks.Length - 1 )
							navObj = this.WeekUIElement.GetWeekAccessibleObject( visibleMonth, weekIndex + 1 );
						else if ( monthRow < monthHeight - 1 )
						{
							VisibleMonth bottomVisibleMonth = visibleMonths[ monthRow + 1, monthCol ];
							navObj = this.WeekUIElement.GetWeekAccessibleObject( bottomVisibleMonth, 0);
						}
							
						break;
					default:
						break;
				}


				// Any direction not handled above, or a move that found no target, falls back to
				// the base navigation.
				if ( null == navObj )
					navObj = base.Navigate (navdir);

				return navObj;
			}
			#endregion //Navigate

			#region Parent


			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					System.Windows.Forms.AccessibleObject parentAccObj = null;
					MonthUIElement monthUIElem = this.WeekUIElement.GetAncestor( typeof( MonthUIElement ) ) as MonthUIElement;

					if ( null != monthUIElem )
					{
						parentAccObj = monthUIElem.AccessibilityInstance;
					}

					return parentAccObj;
				}
			}
			#endregion //Parent

			#region Role		



			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Row;
				}
				
			}
			#endregion //Role

			#region Select


			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags"></param>
			public override void Select(AccessibleSelection flags)
			{
				// A disabled week ignores all selection requests.
				if ( !this.WeekUIElement.Enabled )
					return;

				UltraMonthViewMultiBase monthViewMulti = this.WeekUIElement.monthViewMulti;
				Infragistics.Shared.ISelectableItem selItem = this.WeekUIElement.SelectableItem;

				// The flags are handled in order remove, take, then add or extend, so a
				// combination first clears and then reselects.
				bool removeSelection = ( AccessibleSelection.RemoveSelection == ( AccessibleSelection.RemoveSelection & flags ) );
				if ( removeSelection )
				{
					monthViewMulti.SelectItem( selItem, false, true );
				}

				bool takeSelection = ( AccessibleSelection.TakeSelection == ( AccessibleSelection.TakeSelection & flags ) );
                
				if ( takeSelection )
				{
					monthViewMulti.SelectItem( selItem, false, false );
				}

				bool addSelection = ( AccessibleSelection.AddSelection == ( AccessibleSelection.AddSelection & flags ) );
				bool extendSelection = ( AccessibleSelection.ExtendSelection == ( AccessibleSelection.ExtendSelection & flags ) );

				if ( addSelection || extendSelection )
				{
					// Extend passes true as the second argument and add as the third, so both
					// flags together do an extended, additive selection.
					monthViewMulti.SelectItem( selItem, extendSelection, addSelection );
				}
			}
			#endregion //Select

			#region State


			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					// A disabled week reports only Unavailable (plus Offscreen), never Selectable
					// or Selected.
					if ( !this.WeekUIElement.Enabled )
					{
						state |= AccessibleStates.Unavailable;
					}
					else
					{
						Infragistics.Shared.ISelectableItem selItem = this.WeekUIElement.SelectableItem;

						if ( null != selItem )
						{
							bool selectable = selItem.IsSelectable;
							bool selected = selItem.IsSelected;

							if ( selectable )
								state |= AccessibleStates.Selectable;

							if ( selected )
								state |= AccessibleStates.Selected;
						}
					}

					// Empty bounds, from a missing element, control or handle, mark the week as
					// offscreen.
					if ( Rectangle.Empty == this.Bounds )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion //State

			#region Value

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value
			{
				get { return string.Empty; }
				set { }
			}
			#endregion //Value
			#endregion //Base class overrides

			#region Properties

				#region Private/Internal Properties

					#region WeekUIElement
			internal WeekUIElement WeekUIElement
			{
				get { return this.weekUIElement; }
			}
					#endregion //WeekUIElement

				#endregion //Private/Internal Properties

			#endregion //Properties
		}
		#endregion //WeekAccessibleObject Class


	}
	#endregion //WeekUIElement class


}

namespace Infragistics.Win.UltraWinSchedule
{
    #region MonthViewMultiBaseBorderStyleCache class

    internal class MonthViewMultiBaseBorderStyleCache
    {		
		public Infragistics.Win.UIElementBorderStyle borderStyleCalendar;
		public Infragistics.Win.UIElementBorderStyle borderStyleDay;
		public Infragistics.Win.UIElementBorderStyle borderStyleMonthHeader;
		public Infragistics.Win.UIElementBorderStyle borderStyleMonthPopup;
		
		public void Reset()
		{
			borderStyleCalendar = Infragistics.Win.UIElementBorderStyle.Default;
			borderStyleDay = Infragistics.Win.UIElementBorderStyle.Default;
			borderStyleMonthHeader = Infragistics.Win.UIElementBorderStyle.Default;
			borderStyleMonthPopup = Infragistics.Win.UIElementBorderStyle.Default;
		}
    }
    #endregion // MonthViewMultiBaseBorderStyleCache class    

    #region MonthViewMultiEventManager
    /// <summary>
    /// Manages the enabled and in-progress state of the events of the UltraMonthViewMulti.
    /// </summary>
    public class MonthViewMultiEventManager : Infragistics.Shared.EventManagerBase
    {
		/// <summary>
		/// Event ids index into the base manager's slots, so the slot count is taken from the
		/// number of MonthViewMultiEventIds values.
		/// </summary>
		private UltraMonthViewMulti	monthViewMulti;

        #region Constructor
        /// <summary>
        /// Constructor for MonthViewMultiEventManager
        /// </summary>
        /// <param name="owningControl"></param>
        public MonthViewMultiEventManager(UltraMonthViewMulti owningControl) : base( Enum.GetValues( typeof(MonthViewMultiEventIds) ).Length )
        {
			this.monthViewMulti	= owningControl;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The control that this object is associated with
        /// </summary>
        [Browsable(false)]
        public UltraMonthViewMulti MonthViewMulti
        {
            get
            {
                return this.monthViewMulti;
            }
        }

        #endregion

        #region Methods

        #region InProgress

        /// <summary>
        /// Indicates whether an event is being processed.
        /// </summary>
        /// <param name="eventid">The <see cref="MonthViewMultiEventIds"/> value of the event being queried.</param>
        /// <returns>True if the specified event is being processed; otherwise, false</returns>
        public bool InProgress(MonthViewMultiEventIds eventid)
        {
            return base.InProgress((int)eventid);					
        }

        #endregion // InProgress

        #region IsEnabled

        /// <summary>
        /// Returns a flag indicating whether the event is currently enabled.
        /// </summary>
        /// <param name="eventid">A MonthViewMultiEventIds enum designating the event being queried</param>
        /// <returns>True if the event is enabled; otherwise, false</returns>
		public bool IsEnabled(MonthViewMultiEventIds eventid)
		{
			return base.IsEnabled((int)eventid);					
		}
		#endregion // IsEnabled

		#region SetEnabled

		/// <summary>
		/// Enables or disables the event that matches the eventid.
		/// </summary>
		/// <param name="eventid">A MonthViewMultiEventIds enum designating the event being queried</param>
		/// <param name="enabled">A boolean flag indicating whether to enable or disable the event</param>
		public void SetEnabled(MonthViewMultiEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);					
		}
		#endregion // SetEnabled

		#region IsEnabled(MonthViewMultiEventGroups)

		/// <summary>
		/// Returns a flag indicating whether the event is currently enabled.
		/// </summary>
		/// <param name="group">A MonthViewMultiEventGroups flag designating the groups of events being queried</param>
		/// <returns>True if enabled; otherwise, false</returns>
		public bool IsEnabled( MonthViewMultiEventGroups group )
		{
			// Groups are matched as single values; a combination of group flags falls through and
			// returns false.
			switch (group)
			{
				case MonthViewMultiEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case MonthViewMultiEventGroups.BeforeEvents:
					return this.IsEnabled(this.BeforeEventIndexes);
				case MonthViewMultiEventGroups.AfterEvents:
					return this.IsEnabled(this.AfterEventIndexes);
			}

			// we should actually never get here, but we need to return something
			return false;
		}
		#endregion // IsEnabled(MonthViewMultiEventGroups)

		#region SetEnabled(MonthViewMultiEventGroups)

		/// <summary>
		/// Enables or disables the specified set of events.
		/// </summary>
		/// <param name="group">A MonthViewMultiEventGroups flag designating the events being modified</param>
		/// <param name="enabled">A boolean flag indicating whether to enable or disable the events</param>
		public void SetEnabled( MonthViewMultiEventGroups group, bool enabled )
		{
			// A combination of group flags matches no case and changes nothing.
			switch (group)
			{
				case MonthViewMultiEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;					
					break;
				case MonthViewMultiEventGroups.BeforeEvents:
					this.SetEnabled(this.BeforeEventIndexes, enabled);					
					break;
				case MonthViewMultiEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;
			}
		}
		#endregion // SetEnabled(MonthViewMultiEventGroups)

		#region Protected properties


		/// <summary>
		/// AfterEventIndexes
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get 
			{
				// The index arrays are static and built on first use, then shared by every
				// manager.
				if (MonthViewMultiEventManager.afterEventIndexes == null) 
				{
					MonthViewMultiEventManager.afterEventIndexes = new int[] { 
					(int)MonthViewMultiEventIds.AfterExitEditMode, 
					(int)MonthViewMultiEventIds.AfterMonthRowColChanged, 
					(int)MonthViewMultiEventIds.AfterMonthScroll,
					(int)MonthViewMultiEventIds.AfterDisplayMonthPopup,
					(int)MonthViewMultiEventIds.AfterMonthViewMultiPerformAction};

				}
				return MonthViewMultiEventManager.afterEventIndexes;
			}
		}
				
		/// <summary>
		/// BeforeEventIndexes
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get 
			{
				if (MonthViewMultiEventManager.beforeEventIndexes == null) 
				{
					MonthViewMultiEventManager.beforeEventIndexes = new int[] { 
					(int)MonthViewMultiEventIds.BeforeEnterEditMode, 
					(int)MonthViewMultiEventIds.BeforeExitEditMode, 
					(int)MonthViewMultiEventIds.BeforeMonthScroll,					
					(int)MonthViewMultiEventIds.BeforeDisplayMonthPopup,
					(int)MonthViewMultiEventIds.BeforeMonthViewMultiPerformAction,
					};
				}
				return MonthViewMultiEventManager.beforeEventIndexes;
			}
		}

        #endregion

		#region InternalMethods

		internal void IncrementInProgress(MonthViewMultiEventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(MonthViewMultiEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}
		#endregion 

		#region CanFireEvent

		/// <summary>
		/// Returns a flag indicating if the specified event can be fired.
		/// </summary>
		/// <param name="eventid">The event id of the event.</param>
		/// <returns>A flag indicating if the event can be fired.</returns>
		public bool CanFireEvent(MonthViewMultiEventIds eventid)
		{
			// Whether an event can fire depends only on whether it is enabled; the in-progress
			// count is not checked.
			return this.IsEnabled(eventid);   
		}

		#endregion //CanFireEvent

        #endregion

		#region Private data
		private static int[] beforeEventIndexes;
		private static int[] afterEventIndexes;
		#endregion	

    }
    #endregion

    #region DayToolTipEventArgs
    /// <summary>
    /// Provides data for the <see cref="UltraMonthViewSingleBase.QueryDayToolTip"/> event of the <see cref="UltraScheduleControlBase"/> (<see cref="UltraMonthViewMulti"/> and <see cref="UltraCalendarCombo"/>).
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The <see cref="UltraMonthViewSingleBase.QueryDayToolTip"/> event
    /// is allowing you to specify the tooltip text to be displayed for a Day.
    /// </para>
    /// </remarks>

    public class DayToolTipEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraMonthViewMultiBase	monthViewMulti;
		private Day	day;
		private string toolTip = string.Empty;
		private DateTime date = DateTime.Today;
		
		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="date"></param>
		/// <param name="message"></param>
		/// <param name="owningControl"></param>
		public DayToolTipEventArgs( DateTime date, string message, UltraMonthViewMultiBase owningControl ) : base()
		{
			// The owning control is required because Day is looked up through its CalendarInfo on
			// demand.
			if ( owningControl == null )
			{
				throw ( new ArgumentNullException() );
			}

			this.date = date;
			this.toolTip = message;
			this.monthViewMulti = owningControl;

		}

		/// <summary>
		/// Specifies the tool tip to be used when ToolTipping a Day. Overrides ToolTips which are set via Appearances.
		/// </summary>
		public string ToolTip 
		{
			get
			{
				return this.toolTip;
			}
			set
			{
				this.toolTip = value;
			}
		}


		/// <summary>
		/// Returns the date of the Day whose ToolTip is being queried
		/// </summary>
		public DateTime Date 
		{
			get
			{
				return this.date;
			}
		}


        /// <summary>
        /// Returns the Day Date of the Day whose ToolTip is being queried
        /// </summary>
		public Day Day
		{
			get
			{
				// The Day is resolved from the date on first access and cached; the true argument
				// to GetDay is passed on each first lookup.
				if ( this.day == null )
				{
					this.day = this.monthViewMulti.CalendarInfo.GetDay( this.date, true );
				}
				return this.day;
			}
		}
	}
	#endregion
	
	#region BeforeMonthScrollEventArgs
	/// <summary>
	/// Provides data for the <see cref="UltraScheduleControlBase.BeforeMonthScroll"/> event of the <see cref="UltraScheduleControlBase"/> (<see cref="UltraMonthViewMulti"/> and <see cref="UltraCalendarCombo"/>).
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="UltraScheduleControlBase.BeforeMonthScroll"/> event
	/// fires before the calendar starts scrolling.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraScheduleControlBase.BeforeMonthScroll"/>
    /// <seealso cref="UltraScheduleControlBase.AfterMonthScroll"/>
    /// <seealso cref="UltraScheduleControlBase.AfterMonthRowColChanged"/>
	public class BeforeMonthScrollEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Month newFirstMonth;

		/// <summary>
		/// Constructor for BeforeMonthScrollEventArgs.
		/// </summary>
		/// <param name="newFirstMonth">The new first month of the calendar after the calendar has finished scrolling to the new location.</param>
		public BeforeMonthScrollEventArgs(Month newFirstMonth) : base()
		{
			this.newFirstMonth = newFirstMonth;
		}

        /// <summary>
        /// The Month that will be centered after the calendar has scrolled. Can be set to alter what Month will be centered. 
        /// </summary>
        public Month NewFirstMonth
		{
			get
			{
				return this.newFirstMonth;
			}

			set
			{
				
				// The new first month may not be set to null, though the constructor accepts null.
				if ( value == null )
					throw ( new ArgumentNullException() );


				this.newFirstMonth = value;
			}
		}
	}
	#endregion
	
	#region BeforeDisplayMonthPopupEventArgs
	/// <summary>
	/// Provides data for the <see cref="UltraScheduleControlBase.BeforeDisplayMonthPopup"/> event of the <see cref="UltraScheduleControlBase"/> (<see cref="UltraMonthViewMulti"/> and <see cref="UltraCalendarCombo"/>).
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="UltraScheduleControlBase.BeforeDisplayMonthPopup"/> event
	/// fires before the popup is displayed for a particular month.
	/// </para>
	/// <para class="body">
	/// The popup is displayed when the user clicks on a month header.
	/// </para>
	/// </remarks>
    /// <seealso cref="UltraScheduleControlBase.AfterDisplayMonthPopup"/>
    /// <seealso cref="UltraScheduleControlBase.BeforeDisplayMonthPopup"/>
	public class BeforeDisplayMonthPopupEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Month month;


		/// <summary>
		/// Constructor for BeforeDisplayMonthPopupEventArgs.
		/// </summary>
		/// <param name="monthClickedOn">The month that was clicked on, where the month popup is to be displayed.</param>
		public BeforeDisplayMonthPopupEventArgs(Month monthClickedOn) : base()
		{
			if ( monthClickedOn == null )
			{
				throw ( new ArgumentNullException() );
			}

			this.month = monthClickedOn;
		}

	

        /// <summary>
        /// The month clicked on by the user.
        /// </summary>
        public Month Month
		{
			get
			{
				return this.month;
			}
		}
	}
	#endregion

	#region AfterDisplayMonthPopupEventArgs
	/// <summary>
	/// Provides data for the <see cref="UltraScheduleControlBase.AfterDisplayMonthPopup"/> event of the UltraScheduleControlBase (<see cref="UltraMonthViewMulti"/> and <see cref="UltraCalendarCombo"/>).
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="UltraScheduleControlBase.AfterDisplayMonthPopup"/> event
	/// fires after the popup is displayed for a particular month.
	/// </para>
	/// <para class="body">
	/// The popup is displayed when the user clicks on a month header.
	/// </para>
	/// </remarks>
    /// <seealso cref="UltraScheduleControlBase.AfterDisplayMonthPopup"/>
    /// <seealso cref="UltraScheduleControlBase.BeforeDisplayMonthPopup"/>
	public class AfterDisplayMonthPopupEventArgs : EventArgs
	{
		private Month monthClickedUpon;
		private Month monthToScrollTo;

		/// <summary>
		/// Constructor for AfterDisplayMonthPopupEventArgs.
		/// </summary>
		/// <param name="monthClickedOn">The month that was clicked on, where the month popup is to be displayed.</param>
		/// <param name="monthScrollingTo">The month that the calendar will be scrolling to.</param>
		public AfterDisplayMonthPopupEventArgs(Month monthClickedOn, Month monthScrollingTo) : base()
		{
			// Only the clicked month is required; the month being scrolled to may be null.
			if ( monthClickedOn == null )
			{
				throw ( new ArgumentNullException() );
			}

			this.monthClickedUpon = monthClickedOn;
			this.monthToScrollTo = monthScrollingTo;
		}

		/// <summary>
		/// The Month that was hit by the user, that triggered the MonthPopup.
		/// </summary>
		public Month Month
		{
			get
			{
				return this.monthClickedUpon;
			}
		}

		/// <summary>
        /// The month object that the calendar is scrolling to as a result of the user selecting something from 
        /// the popup list.
		/// </summary>
		public Month MonthScrollingTo
		{
			get
			{
				return this.monthToScrollTo;
			}
		}
	}
	#endregion

	#region CancelableUIElementEventArgs


	/// <summary>
	/// Provides data for the <see cref="UltraMonthViewSingleBase.TryExitEditMode"/> event of the UltraMonthViewSingle.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="UltraCalendarCombo.TryExitEditMode"/> event
	/// occurs with the element the user is trying to switch to.
	/// </para>
	/// </remarks>
	public class CancelableUIElementEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UIElement element;

		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="element"></param>
		public CancelableUIElementEventArgs(UIElement element) : base()
		{
			this.element = element;
			
		}

        /// <summary>
        /// The Element which the user is trying to move to. You can decide to cancel the event if you do not want the user to be allowed
        /// to exit to the given element (which can be determined by evaluating its Key value)
        /// </summary>
		public UIElement UIElement
		{
			get
			{
				return this.element;
			}
		}

	}
    #endregion
	
	#region BeforeMonthViewMultiPerformActionEventArgs
	/// <summary>
	/// Provides data for the <see cref="UltraScheduleControlBase.BeforeMonthViewMultiPerformAction"/> event
	/// of the control.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <see cref="UltraScheduleControlBase.BeforeMonthViewMultiPerformAction"/> event occurs
	/// when a major action on the control is performed. This includes scrolling and similar repositioning
	/// functionality.
	/// </p>
	/// </remarks>
	public class BeforeMonthViewMultiPerformActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private members
		

		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action;		
		#endregion Private members

		#region Constructor

		/// <summary>
		/// Creates a new instance of <b>BeforeMonthViewMultiPerformActionEventArgs</b>
		/// </summary>		
		public BeforeMonthViewMultiPerformActionEventArgs( Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action )
		{		
			this.action = action;			
		}
		
		#endregion Constructor

		#region Properties

		/// <summary>
		/// The <see cref="MonthViewMulti.MonthViewMultiAction"/> that is about to be performed.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction Action
		{  
			get {return this.action;}
		}
		#endregion  //Properties

	}
	#endregion BeforeMonthViewMultiPerformActionEventArgs

	#region AfterMonthViewMultiPerformActionEventArgs
	/// <summary>
	/// Provides data for the <see cref="UltraScheduleControlBase.AfterMonthViewMultiPerformAction"/> event
	/// of the control.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <see cref="UltraScheduleControlBase.AfterMonthViewMultiPerformAction"/> event occurs
	/// when a major action on the control is performed. This includes scrolling and similar repositioning
	/// functionality.
	/// </p>
	/// </remarks>
	public class AfterMonthViewMultiPerformActionEventArgs : EventArgs
	{
		#region Private members
		

		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action;		
		#endregion Private members

		#region Constructor

		/// <summary>
		/// Creates a new instance of <b>AfterMonthViewMultiPerformActionEventArgs</b>
		/// </summary>		
		public AfterMonthViewMultiPerformActionEventArgs( Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action )
		{		
			this.action = action;			
		}
		
		#endregion Constructor

		#region Properties

		/// <summary>
		/// The <see cref="MonthViewMulti.MonthViewMultiAction"/> that was just performed.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction Action
		{  
			get {return this.action;}
		}
		#endregion  //Properties
	}
	#endregion AfterMonthViewMultiPerformActionEventArgs
}
