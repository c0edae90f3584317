namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region Using directives
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	#endregion

	/// <summary>
	/// Used as the item within the <see cref="VisibleMonths"/> collection returned by the <see cref="UltraMonthViewMulti.VisibleMonths"/> method.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// When you iterate through the <see cref="VisibleMonths"/> collection, you utilize the VisibleMonth class to retrieve information about the individual months in the collection.
	/// </para>
	/// </remarks>
	public class VisibleMonth : SubObjectBase
	{
		#region Private Members

		private static readonly int MaxYear = DateTime.MaxValue.Year;

		private Month					month;
		private int						index					= -1;
		private UltraMonthViewMultiBase	owningControl;
		private Week[]					weeks;
		private bool					isAlternateMonth;

		#endregion //Private Members

		#region Constructor

		internal VisibleMonth( Month month, int index, UltraMonthViewMultiBase owningControl )
		{
			if (month == null)
				throw new ArgumentNullException();

			this.month = month;
			this.index = index;
			this.owningControl = owningControl;

			this.isAlternateMonth = this.CheckIfIsAlternateMonth();
		}

		#endregion //Constructor

		#region Reset

		internal void Reset( Month month, int index )
		{
			if (month == null)
				throw new ArgumentNullException();

			this.index			= index;
			this.weeks			= null;
			this.month			= month;

			this.isAlternateMonth = this.CheckIfIsAlternateMonth();
		}

		#endregion //Reset

		#region Internal Properties

		#region Month
		/// <summary>
		/// Returns the <see cref="Month"/> instance being displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The Month has a Year property.  The <see cref="Month"/> and <see cref="Year"/> classes abstract the worksweeks and holidays from the view.  By default the <see cref="UltraScheduleInfo"/> uses an instance of the <see cref="UltraCalendarInfo"/> derived object, this class abstracts many of the behaviors on the calendar level.
		/// </para>
		/// </remarks>
		public Month Month
		{
			get
			{
				return this.month;
			}
		}

		#endregion //Month

		#region Row
		/// <summary>
		/// Returns the row of the month that this object represents.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property can be used to determine the row  and <see cref="Col"/> of the object represented by this instance of the VisibleMonth class.
		/// </para>
		/// </remarks>
		public int Row
		{
			get
			{
				Size m = this.owningControl.MonthDimensionsResolved;

				// Index mapping depends on orientation. Vertical-down-first divides by the width;
				// otherwise the index is taken modulo the height. With 3x2 dimensions, index 4
				// gives row 1 in the first case and row 0 in the second.
				return this.owningControl.MonthOrientation == MonthOrientation.VerticalDownFirst
					? this.index / m.Width
					: this.index % m.Height;
			}
		}
		#endregion //Row

		#region Col
		/// <summary>
		/// Returns the column of the month that this object represents.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property can be used to determine the <see cref="Row"/> and column of the object represented by this instance of the VisibleMonth class.
		/// </para>
		/// </remarks>
		public int Col
		{
			get
			{
				Size m = this.owningControl.MonthDimensionsResolved;

				return this.owningControl.MonthOrientation == MonthOrientation.VerticalDownFirst
					? this.index % m.Width
					: this.index / m.Height;
			}
		}
		#endregion //Col

		#region Index
		/// <summary>
		/// Returns the 0 based index of the instance within the <see cref="VisibleMonths"/> collection.
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
		}
		#endregion //Index

		#region Weeks
		/// <summary>
		/// Returns a collection of the Weeks that represent the dates displayed by the VisibleMonth.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property returns an array of <see cref="Week"/> objects that represent the set of days that are visibly displayed on the control.  Each week's <see cref="Infragistics.Win.Week.Days"/> collection contains the <see cref="Day"/> instances that represent the visible days.  A VisibleMonth is an instance of a <see cref="MonthUIElement"/> with a specific month and year.
		/// </para>
		/// <para class="body">
		/// The Month has a Year property.  The <see cref="Month"/> and <see cref="Year"/> classes abstract the worksweeks and holidays from the view.  By default the <see cref="UltraScheduleInfo"/> uses an instance of the <see cref="UltraCalendarInfo"/> derived object, this class abstracts many of the behaviors on the calendar level.
		/// </para>
		/// </remarks>
		public Week[] Weeks
		{
			get
			{
				if (this.weeks == null)
					this.weeks = this.GetWeeks( );

				return this.weeks;
			}
		}
		#endregion //Weeks

		#region ShowsTrailingDays

		/// <summary>
		/// Indicates if the month shows "trailing" days from the previous month. For example, 
		/// Sep 10 might be displayed in the last row of August's month view if Sep is not
		/// configured to be displayed on the view horizontally after the August.
		/// </summary>
		public bool ShowsTrailingDays
		{
			get
			{
				// Only the last visible month shows days of the next month, and not for December
				// of the last DateTime year, which has no next month.
				return this.owningControl.TrailingDaysVisible
					&& this.owningControl.VisibleMonths.Count - 1 == this.index
					&& ( month.MonthNumber < 12 || month.Year.YearNumber < MaxYear )
					;
			}
		}

		#endregion

		#region ShowsLeadingDays

		/// <summary>
		/// Indicates if the month shows "leading" days from the next month. For example, 
		/// Feb 10 might be displayed in the first row of March's month view if Feb is not
		/// configured to be displayed on the view horizontally before the March.
		/// </summary>
		public bool ShowsLeadingDays
		{
			get
			{
				// Only the first visible month shows days of the previous month; this uses the
				// same TrailingDaysVisible setting.
				return this.owningControl.TrailingDaysVisible
					&& this.index == 0;
			}
		}

		#endregion

		#region HasDayOfWeekHeader

		/// <summary>
		/// Indicates if the the headers for the day of the week are displayed based on the DayOfWeekDisplayStyle.
		/// </summary>
		/// <seealso cref="DayOfWeekDisplayStyle"/>
		/// <seealso cref="UltraMonthViewMulti.DayOfWeekDisplayStyle"/>
		public bool HasDayOfWeekHeader
		{
			get
			{
				// Any unlisted style acts like FirstRow.
				switch( this.owningControl.DayOfWeekDisplayStyle )
				{
					case DayOfWeekDisplayStyle.None:
						return false;
					case DayOfWeekDisplayStyle.FirstRow:
						return 0 == this.Row;
					case DayOfWeekDisplayStyle.AllMonths:
						return true;
					default:
						return 0 == this.Row;
				}
			}
		}

		#endregion //HasDayOfWeekHeader

		#region IsAlternateMonth

		/// <summary>
		/// Determines whether the VisibleMonth represents an alternate month.
		/// </summary>
		public bool IsAlternateMonth
		{
			get
			{
				return this.isAlternateMonth;
			}
		}

		#endregion //IsAlternateMonth

		#endregion //Internal Properties

		#region Public Type Properties

		#region UIElement
		/// <summary>
		/// Returns the <see cref="MonthUIElement"/> instance that is responsible for displaying the this instance with the provided row/column.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property returns the actual element instance that corresponds to the VisibleMonth at the specified row and column.
		/// </para>
		/// </remarks>
		public MonthUIElement UIElement
		{
			get 
			{
				UIElement element	= this.owningControl.CalendarControlUIElement();

				return (MonthUIElement)element.GetDescendant(typeof(MonthUIElement), this);
			}
		}
		#endregion //UIElement

		#endregion Public Type Properties

		#region OnDispose

		/// <summary>
		/// Called when the object is disposed of.
		/// </summary>
		protected override void OnDispose()
		{
			this.month = null;

			base.OnDispose();

			GC.SuppressFinalize(this);
		}

		#endregion //OnDispose

		#region Public Properties

		#region IsAlternateMonth

		/// <summary>
		/// Determines whether the month number provided is the an alternate month.  With an alternate month, weeks alternate in shaded color and are not selectable.
		/// </summary>
		/// <param name="month">The month number.</param>
		public static bool IsMonthAlternate( int month )
		{
			System.DateTime dt = System.DateTime.Today;

			// The result depends on today's month, so the same month alternates differently from
			// one month of the year to the next.
			int curMonth = dt.Month % 2;

			int m = month % 2;

			return curMonth != m;
		}

		private bool CheckIfIsAlternateMonth()
		{
			return IsMonthAlternate(this.month.MonthNumber);
		}

		#endregion //IsAlternateMonth

		#region AccessibilityObject

		/// <summary>
		/// Returns the associated <see cref="AccessibleObject"/>.
		/// </summary>
		internal AccessibleObject AccessibilityObject
		{
			get { return this.UIElement.AccessibilityInstance; }
		} 

		#endregion // AccessibilityObject

		#endregion //Public Properties

		#region Public Methods

		#region Contains

		internal bool Contains(System.DateTime date)
		{
			if (null == this.month)
				return false;

			date = date.Date;

			// Months are counted on a single scale so neighbouring months differ by 1 across
			// years; Dec 2020 and Jan 2021 give 24252 and 24253.
			int dateInt = date.Month + date.Year * 12;
			int monthNumberInt = this.month.MonthNumber + this.month.Year.YearNumber * 12;

			int ii = dateInt;
			int jj = monthNumberInt;
			if ( ii == jj )
				return true;
			// Only the month itself and its direct neighbours can contain the date.
			if ( System.Math.Abs( ii - jj ) != 1 )
				return false;
			if ( ii == jj - 1 )
				return ( this.ShowsLeadingDays && date >= this.GetWeeks( )[ 0 ].FirstDate );

			if ( ii == jj + 1 )
			{
				if ( !this.ShowsTrailingDays )
					return false;
				Week[] weeks = this.GetWeeks( );
				return date <= weeks[ weeks.Length - 1 ].LastDate;
			}

			return false;
		}

		#endregion //Contains

		#region GetWeeks
		private Week[] GetWeeks( )
		{
			int monthNumber = this.Month.MonthNumber;
			int monthNumberYear = this.Month.Year.YearNumber;
			UltraCalendarInfo ci = this.owningControl.CalendarInfo;

			// get first weeknum
			//
			int firstWeekNumber = ci.GetWeekNumberForFirstDayOfMonth( monthNumber, monthNumberYear );

			// get the last week number
			//
			int lastWeekNumber = ci.GetWeekNumberForLastDayOfMonth( monthNumber, monthNumberYear );
			// In January the weeks can start in the prior year's last week, so that year's week
			// count is used for wrap-around.
			int lastWeekNumberInPrevYear = ( 1 == monthNumber ) 
                ? ci.LastWeekNumberInYear( monthNumberYear - 1 ) 
                : ci.LastWeekNumberInYear( monthNumberYear );

			// get the number of weeks to display
			//
			int numWeeks = (lastWeekNumber > firstWeekNumber)
				? lastWeekNumber - firstWeekNumber
				: lastWeekNumber + (lastWeekNumberInPrevYear - firstWeekNumber);

			numWeeks++;

			// check if we have leading days
			//
			if ( this.ShowsLeadingDays 
				&& 0 == this.index 
				&& ci.IsDateFirstDayOfWeek( new System.DateTime( monthNumberYear, monthNumber, 1 ) ) )
			{
				if ( 1 == firstWeekNumber )
					firstWeekNumber = ci.LastWeekNumberInYear( monthNumberYear - 1 );
				else
					firstWeekNumber--;

				numWeeks = numWeeks + 1;
			}

			// check if we have trailing days
			//
			if ( this.ShowsTrailingDays 
				&& this.index == this.owningControl.VisibleMonths.Count - 1 )
			{
				// The last month always shows six weeks so the trailing days fill the rows.
				numWeeks = 6;

				if ( 12 == monthNumber )
				{
					// The last week number is wrapped into the next year; with 52 weeks and first
					// 49, it becomes 2.
					if ( lastWeekNumberInPrevYear - firstWeekNumber < 5 )
						lastWeekNumber = 5 - ( lastWeekNumberInPrevYear - firstWeekNumber );
				}
				else if ( 1 == monthNumber )
				{
					if ( lastWeekNumber < firstWeekNumber )
						lastWeekNumber = 5 - ( ci.LastWeekNumberInYear( monthNumberYear - 1 ) - firstWeekNumber );
					else
						lastWeekNumber = firstWeekNumber + 5;
				}
				else
					lastWeekNumber = firstWeekNumber + 5;
			}

			// a january that starts in the last week of the previous year
			//
			if ( firstWeekNumber > lastWeekNumber && 1 == monthNumber )
				monthNumberYear--;

			int weekNumber = firstWeekNumber;
			System.Collections.ArrayList weeks = new System.Collections.ArrayList(5);

			// populate the Week array
			//
			// iterate thru the week nums
			for ( int i = 0; i < numWeeks; i++ )
			{
				// Stops before asking for weeks past the last DateTime year.
				if (monthNumberYear > MaxYear)
					break;

				// get the week.
				//
				weeks.Add(ci.GetWeek(weekNumber, monthNumberYear));

				// start with the second week num
				//
				weekNumber++;

				// verify that we haven't hit the end of the year.
				//
				if ( weekNumber > lastWeekNumberInPrevYear )
				{
					// reset the week num to 1 for the next year
					//
					weekNumber = 1;

					// increment the year;
					//
					monthNumberYear++;
				}
			}

			return (Week[])weeks.ToArray(typeof(Week));
		}
		#endregion //GetWeeks

		#endregion//Public Methods
    }
}
