/*
 * Lays out the days of the control's visible week as DayUIElement cells in a grid, then adds note
 * elements for the same date range. PositionChildElements first builds the day cells. When there
 * are 5 or 7 visible days, one cell is split into a top half and a bottom half. Next it adds
 * more-activity indicators to days that need them, and last the notes, whose range is taken from
 * the day cells already placed. Old child elements are recycled through ExtractExistingElement.
 * The row count, column count and the day of week in the lower split half are kept in fields for
 * other code to read. A nested accessible object exposes the area to accessibility clients.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// Primary UIElement for the WeekView.
	/// </summary>
	public class WeekAreaUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// The week being shown. It is set by the constructor and replaced by ReInitializeElement.
		/// </summary>
		private Week week;
		private AccessibleObject accessibleObject;
		/// <summary>
		/// Grid size and the split day are -1 until AddDayUIElements lays out at least one visible
		/// day. They also go back to -1 on ReInitializeElement.
		/// </summary>
		private int numRows = -1;
		private int numCols = -1;
		/// <summary>
		/// Holds the DayOfWeek of the day placed in the bottom half of a split cell, cast to short,
		/// or -1 when no cell is split.
		/// </summary>
		private short compressedDayOfWeek = -1;

		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="WeekAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="week">The <see cref="Week"/> that this element should display.</param>
		public WeekAreaUIElement(UIElement parent, Week week)
			: base(parent)
		{
			// Rows, columns and the split day stay -1 until PositionChildElements runs.
			this.week = week;
		}
		#endregion // Constructor

		#region InitAppearance

		/// <summary>
		/// Used to init the appearance of the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance is resolved by the control for this element's Week.
			UltraWeekView control = (UltraWeekView)this.Control;

			// Appearance
			control.ResolveWeekAppearance(this.Week, ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Calculate the RECTs of the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept as the pool of reusable elements. Nulling the
			// collection field makes ChildElements start out empty for the rebuild below.
			UIElementsCollection oldElements = this.ChildElements;

			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			// Day cells must be added first. The indicator loop and AddNoteUIElements both read
			// the new ChildElements to find them.
			this.AddDayUIElements(oldElements);

			UltraScheduleControlBase control = (UltraScheduleControlBase)this.Control;

			// When the control hides the indicator, no day gets a more-activity element, whatever
			// its MoreActivityIndicatorVisible value.
			if (!control.HideMoreActivityIndicator)
			{
				foreach (UIElement child in this.ChildElements)
				{
					DayUIElement dayElement;

					if (child as DayUIElement != null)
					{
						dayElement = child as DayUIElement;

						if (dayElement.MoreActivityIndicatorVisible)
							dayElement.AddMoreActivityUIElement();
					}
				}
			}

			// Notes are added last, after the day cells, because their date range comes from the
			// day cells.
			this.AddNoteUIElements(oldElements);
		}
		#endregion PositionChildElements

		#region AddDayUIElements

		private void AddDayUIElements(UIElementsCollection oldElements)
		{
			UltraWeekView control = (UltraWeekView)this.Control;

			// With zero visible days nothing is added, and the grid fields stay at -1.
			int numberOfVisibleDays = control.GetNumberOfVisibleDays();

			if (numberOfVisibleDays == 0)
				return;

			bool compress = (numberOfVisibleDays == 5 || numberOfVisibleDays == 7);

      // The table fixes a grid for each day count, filled column by column and top to bottom. For
      // 7 days the grid is 3x2, which gives 6 cells, and one split cell makes room for the seventh
      // day. For 5 days the grid is 2x2, which gives 4 cells plus one split. Counts outside 1 to 7
      // fall through the switch without setting the grid.
      switch (numberOfVisibleDays)
			{
				case 1: numRows = 1; numCols = 1; compress = false; break;

				case 2: numRows = 2; numCols = 1; compress = false; break;

				case 3: numRows = 3; numCols = 1; compress = false; break;

				case 4: numRows = 2; numCols = 2; compress = false; break;

				case 5: numRows = 2; numCols = 2; compress = true; break;

				case 6: numRows = 3; numCols = 2; compress = false; break;

				case 7: numRows = 3; numCols = 2; compress = true; break;
			}

            Rectangle rect = this.RectInsideBorders;

			// Integer division leaves a remainder, and the last column and last row absorb it. For
			// example, a width of 301 over 2 columns gives 150 for column 0 and 301 - 150 = 151
			// for column 1.
			int width = rect.Width / numCols;
			int height = rect.Height / numRows;

			DateTime dt = control.GetFirstVisibleDayAsDateTime();
			this.compressedDayOfWeek = -1;
			// When both weekend days are visible, the Saturday cell is the one split. Otherwise
			// the bottom-right cell is split.
			bool limitDaySelection = control.IsDayOfWeekVisible(DayOfWeekEnum.Saturday)
				&& control.IsDayOfWeekVisible(DayOfWeekEnum.Sunday);

			int lastColumn = this.numCols - 1;
			int lastRow = this.numRows - 1;
			for (int col = 0; col < this.numCols; col++)
			{
				int left = rect.Left + (col * width);
				int dayWidth = col != lastColumn ? width : rect.Width - ((numCols - 1) * width);

				switch (control.WeekDisplayMode)
				{
					// In FirstHalf mode column 0 takes the whole width and column 1 gets zero
					// width. Both columns' day elements are still created.
					case WeekDisplayMode.FirstHalf:
						if (col == 0)
						{
							left = rect.Left;
							dayWidth = rect.Width;
						}
						else
							dayWidth = 0;

						break;
					// In SecondHalf mode this is mirrored: column 0 is collapsed to zero width,
					// and the later column fills the whole area from the left edge.
					case WeekDisplayMode.SecondHalf:
						if (col == 0)
							dayWidth = 0;
						else
						{
							left = rect.Left;
							dayWidth = rect.Width;
						}

						break;
					case WeekDisplayMode.AllVisibleDays:
						// no adjustment needed
						break;
				}

				// The date moves to the next visible day after each row. Because columns are
				// filled one after another, column 1 carries on where column 0 ended.
				for (int row = 0; row < this.numRows; dt = control.GetNextVisibleDay(dt), row++)
				{
					int top = rect.Top + (row * height);
					int dayHeight = row != lastRow ? height : rect.Height - ((numRows - 1) * height);

					Rectangle rect2 = new Rectangle(left, top, dayWidth, dayHeight);

					// In this condition && binds tighter than ||. A split happens only in 5 or 7
					// day layouts, and then either on a Saturday when both weekend days are
					// visible, or at the last row of the last column when they are not.
					if (compress && (limitDaySelection && dt.DayOfWeek == System.DayOfWeek.Saturday
						|| !limitDaySelection && row == lastRow && col == lastColumn))
					{
						Rectangle rect3 = rect2;
						// The top half gets the floored half of the height, and the bottom half
						// gets the rest. For example, a height of 201 splits into 100 and 101.
						rect3.Height = rect3.Height / 2;

						Rectangle rect4 = new Rectangle(rect2.Left, rect3.Bottom, rect2.Width, rect2.Height - rect3.Height);

						this.CreateDayUIElement(oldElements, dt, rect3, row, col, DaySizeAndPositionInfo.TopHalfOfRow);

						// This extra step places the following visible day in the bottom half. The
						// loop's own step then moves past it.
						dt = control.GetNextVisibleDay(dt);

						this.CreateDayUIElement(oldElements, dt, rect4, row, col, DaySizeAndPositionInfo.BottomHalfOfRow);

						this.compressedDayOfWeek = (short)dt.DayOfWeek;
					}
					else
						this.CreateDayUIElement(oldElements, dt, rect2, row, col, DaySizeAndPositionInfo.Normal);
				}
			}
		}
		#endregion AddDayUIElements

		#region CreateDayUIElement

		private void CreateDayUIElement(UIElementsCollection oldElements, DateTime date, Rectangle rect, int row, int col, DaySizeAndPositionInfo position)
		{
			// Reuse matches by type only, so any leftover DayUIElement may be reinitialized for a
			// different date, row or column.
			DayUIElement element = (DayUIElement)UIElement.ExtractExistingElement(
				oldElements, typeof(DayUIElement), true);

			if (element == null)
				element = new DayUIElement(this, date, row, col, position);
			else
				element.ReInitializeElement(date, row, col, position);

			// The rect is set on both paths, the reused element and the new one.
			element.Rect = rect;
			this.ChildElements.Add(element);
		}
		#endregion CreateDayUIElement

		#region Week

		/// <summary>
		/// Returns the <see cref="Week"/> for this element.
		/// </summary>
		public Week Week
		{
			get { return this.week; }
		}
		#endregion //Week

		#region ReInitializeElement

		internal void ReInitializeElement(Week week, System.Drawing.Rectangle rect)
		{
			// The grid fields reset to -1, and GetNumberOfRows, GetNumberOfColumns and
			// GetCompressedDayOfWeek return -1 until the next layout pass.
			this.week = week;
			this.Rect = rect;

			this.numRows = -1;
			this.numCols = -1;
			this.compressedDayOfWeek = -1;
		}
		#endregion //ReInitializeElement

		#region CanMergeAdjacentBorders

		internal bool CanMergeAdjacentBorders()
		{
			UltraWeekView control = (UltraWeekView)this.Control;

			UIElementBorderStyle borderStyleDayResolved = control.BorderStyleDayResolved;
 

			// Only the Dashed, Dotted and Solid day border styles allow merging. Every other
			// resolved style returns false.
			return borderStyleDayResolved == UIElementBorderStyle.Dashed ||
				borderStyleDayResolved == UIElementBorderStyle.Dotted ||
				borderStyleDayResolved == UIElementBorderStyle.Solid;
		}
		#endregion CanMergeAdjacentBorders

		#region GetNumberOfRows

		/// <summary>
		/// Returns the number of rows in the element.
		/// </summary>
		/// <returns></returns>
		internal int GetNumberOfRows()
		{
			// Returns -1 before the first layout, after a ReInitializeElement, or when no days are
			// visible.
			return this.numRows;
		}
		#endregion GetNumberOfRows

		#region GetNumberOfCols

		/// <summary>
		/// Returns the number of columns in the element.
		/// </summary>
		/// <returns></returns>
		internal int GetNumberOfColumns()
		{
			return this.numCols;
		}
		#endregion GetNumberOfCols

		#region GetCompressedDayOfWeek

		internal short GetCompressedDayOfWeek()
		{
			// Returns -1 when the current layout has no split cell. Otherwise it returns the
			// System.DayOfWeek value of the bottom-half day as a short.
			return this.compressedDayOfWeek;
		}
		#endregion //GetCompressedDayOfWeek

		#region AddNoteUIElements
		private void AddNoteUIElements(UIElementsCollection oldElements)
		{
			UltraMonthViewSingleBase ultraMonthView = this.Control as UltraMonthViewSingleBase;
			UltraCalendarInfo calendarInfo = ultraMonthView != null ? ultraMonthView.CalendarInfo : null;

			if (calendarInfo == null)
				return;

			UIElementsCollection dayElements = ChildElements;
			DayUIElement dayElement = null;

			// determine the min and max values of the date being displayed
			DateTime minDate = DateTime.MaxValue;
			// The range starts inverted, at MaxValue and MinValue. Each DayUIElement child then
			// narrows it to the earliest and latest shown dates. Children of other types are
			// skipped.
			DateTime maxDate = DateTime.MinValue;
			for (int i = 0; i < dayElements.Count; i++)
			{
				dayElement = dayElements[i] as DayUIElement;

				if (dayElement == null)
					continue;

				DateTime dateTime = dayElement.Date;

				if (dateTime < minDate)
					minDate = dateTime;

				if (dateTime > maxDate)
					maxDate = dateTime;
			}

			// Only return the notes that are assigned to the owners display in this view (if any)
			//
			Owner owner = GetContext(typeof(Owner)) as Owner;

			// When an Owner is found in this element's context, only that owner's notes in the
			// range are returned.
			NotesSubsetCollection notes = calendarInfo.GetNotesInRange(minDate, maxDate, owner);
			for (int i = 0; i < notes.Count; i++)
			{
				Note note = notes[i];
				// Note elements are reused only when their context is the same Note.
				NoteUIElement noteElement = UIElement.ExtractExistingElement(oldElements,
					typeof(NoteUIElement), true, note) as NoteUIElement;
				if (noteElement == null)
					noteElement = new NoteUIElement(this, note);

				// Notes are added to the same ChildElements collection as the days, with an empty
				// rect.
				noteElement.Rect = Rectangle.Empty;
				dayElements.Add(noteElement);
			}
		}
		#endregion //AddNoteUIElements	

		#region UIRole

		/// <summary>
		/// Returns the associated UIRole.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;

				// The week area always asks the schedule control's role for the ScheduleWeek
				// styling role.
				ScheduleControlBaseApplicationStylingRole styleRole = ScheduleControlBaseApplicationStylingRole.ScheduleWeek;


				return role.GetRole(styleRole);
			}
		} 
		#endregion UIRole

		#region WeekAreaAccessibleObject

		/// <summary>
		/// IAcccessible implementation for <see cref="WeekAreaUIElement"/>
		/// </summary>
		public class WeekAreaAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// The element whose children, active day and position this accessible object reports
			/// on.
			/// </summary>
			private WeekAreaUIElement weekAreaUIElement;

			/// <summary>
			/// Initializes a new instance of the <see cref="WeekAreaAccessibleObject"/> class.
			/// </summary>
			/// <param name="weekAreaUIElement"></param>
			public WeekAreaAccessibleObject(WeekAreaUIElement weekAreaUIElement) :
				base(weekAreaUIElement, AccessibleRole.Grouping, "Week Area")
			{
				// The null check comes after the base constructor has already received the
				// argument.
				if (weekAreaUIElement == null)
				{
					throw new ArgumentNullException("weekAreaUIElement");
				}
				this.weekAreaUIElement = weekAreaUIElement;
			}

			#region GetChild
			public override AccessibleObject GetChild(int index)
			{
				// Each child UI element, day or note, supplies its own accessible object, in
				// ChildElements order.
				return weekAreaUIElement.ChildElements[index].AccessibilityInstance;
			}
			#endregion //GetChild

			#region GetChildCount
			public override int GetChildCount()
			{
				UltraWeekView ultraWeekView = weekAreaUIElement.Control as UltraWeekView;
				// When the control is not an UltraWeekView, the area reports no children.
				if (ultraWeekView == null)
					return 0;

				return weekAreaUIElement.ChildElements.Count;
			}
			#endregion //GetChildCount

			#region GetFocused
			public override AccessibleObject GetFocused()
			{
				UltraWeekView ultraWeekView = weekAreaUIElement.Control as UltraWeekView;
				if (ultraWeekView == null)
					return null;

				// The focused object comes from the element that shows the calendar's active day,
				// found as a descendant with that Day as its context. It is null when the active
				// day is not shown.
				Day activeDay = ultraWeekView.CalendarInfo.ActiveDay;

				DayUIElement activeDayElement = weekAreaUIElement.GetDescendant(typeof(DayUIElement), activeDay) as DayUIElement;

				if (activeDayElement != null)
					return activeDayElement.AccessibilityInstance.GetFocused();

				return null;

			}
			#endregion //GetFocused

			#region GetSelected
			public override AccessibleObject GetSelected()
			{
				UltraWeekView ultraWeekView = weekAreaUIElement.Control as UltraWeekView;
				if (ultraWeekView == null)
					return null;

				// Selection is delegated in the same way as focus, through the active day's
				// element.
				Day activeDay = ultraWeekView.CalendarInfo.ActiveDay;

				DayUIElement activeDayElement = weekAreaUIElement.GetDescendant(typeof(DayUIElement), activeDay) as DayUIElement;

				if (activeDayElement != null)
					return activeDayElement.AccessibilityInstance.GetSelected();

				return null;

			}
			#endregion //GetSelected

			#region Navigate
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
						// Moving up or back from inside an owner's area leads to that owner's
						// header drop-down button, if there is one. Otherwise the base navigation
						// is used.
						UIElement ownersArea = weekAreaUIElement.GetAncestor(typeof(OwnerUIElement));
						if (ownersArea != null)
						{
							UIElement headerButton = ownersArea.GetDescendant(typeof(OwnerHeaderDropDownButtonUIElement));
							if (headerButton != null)
								return headerButton.AccessibilityInstance;
						}
						break;
					case AccessibleNavigation.Next:
						// Moving next jumps to the control's activities accessible object.
						UltraWeekView ultraWeekView = weekAreaUIElement.Control as UltraWeekView;
						if (ultraWeekView != null)
							return ultraWeekView.ActivitiesAccessibleObject;
						break;
				}
				return base.Navigate(navdir);
			}
			#endregion //Navigate

			#region State
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;
					UltraWeekView ultraWeekView = weekAreaUIElement.Control as UltraWeekView;
					if (ultraWeekView == null)
						return states;

					// A disabled control is reported as Unavailable, and a hidden one as
					// Invisible, which is checked only when the control is enabled. Empty bounds
					// also add Offscreen.
					if (!ultraWeekView.Enabled)
						states |= AccessibleStates.Unavailable;
					else
					{
						if (!ultraWeekView.Visible)
							states |= AccessibleStates.Invisible;
					}
					if (Bounds.IsEmpty)
						states |= AccessibleStates.Offscreen;
					return states;
				}
			}
			#endregion //State
		}
		#endregion //WeekAreaAccessibleObject

		#region IsAccessibleElement

		/// <summary>
		/// Returns true if this UIElement is considered accessible.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Provides access to the IAccessible implementation of this UIElement.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and cached. The control's factory is used
				// when the control is an UltraWeekView, and the nested WeekAreaAccessibleObject
				// otherwise.
				if (this.accessibleObject == null)
				{
					UltraWeekView ultraWeekView = this.Control as UltraWeekView;
					if (ultraWeekView != null)
					{
						this.accessibleObject = ultraWeekView.CreateAccessibilityInstance(this);
					}
					else
					{
						this.accessibleObject =
							new WeekAreaAccessibleObject(this).AccessibleObject;
					}
				}
				return this.accessibleObject;
			}
		}
		#endregion //AccessibilityInstance
	}
}
