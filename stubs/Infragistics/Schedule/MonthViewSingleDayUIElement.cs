// Stand-ins for MonthViewSingle.DayUIElement, the day cell of a week row in UltraMonthViewSingle, and for DaySizeAndPositionInfo,
// which the UltraWinSchedule fragments name but do not hold. The week row lays out the multi-day activities across its days and takes their
// height off each day's activity area; the day cell shows its day number and the single-day activities in what is left.

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	// Where a week view day cell sits in its row: the whole row height, or one half of a compressed weekend.
	public enum DaySizeAndPositionInfo
	{
		Normal,
		TopHalfOfRow,
		BottomHalfOfRow,
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	public class DayUIElement : UIElement, IAccessibleDayUIElement
	{
		private DateTime date;
		private int visiblePosition;
		private Day day;
		private int multiDayActivityHeight;
		private bool moreActivityIndicatorVisible;
		private AccessibleObject accessibleObject;

		public DayUIElement(UIElement parent, int visiblePosition, DateTime date) : base(parent)
		{
			this.InitDate(visiblePosition, date);
		}

		internal void InitDate(int visiblePosition, DateTime date)
		{
			if (this.date != date)
				this.day = null;

			this.date = date;
			this.visiblePosition = visiblePosition;
			this.multiDayActivityHeight = 0;
			this.moreActivityIndicatorVisible = false;
			this.PrimaryContext = this.Day;

			UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
			this.Enabled = control == null || control.CalendarInfo.IsDateEnabled(date);
		}

		public DateTime Date
		{
			get { return this.date; }
		}

		public Day Day
		{
			get
			{
				UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
				if (this.day == null && control != null)
					this.day = control.CalendarInfo.GetDay(this.date, true);

				return this.day;
			}
		}

		internal int VisiblePosition
		{
			get { return this.visiblePosition; }
		}

		internal Owner Owner
		{
			get
			{
				OwnerUIElement ownerElement = this.GetAncestor(typeof(OwnerUIElement)) as OwnerUIElement;
				return ownerElement != null ? ownerElement.Owner : null;
			}
		}

		public bool MoreActivityIndicatorVisible
		{
			get { return this.moreActivityIndicatorVisible; }
			set { this.moreActivityIndicatorVisible = value; }
		}

		private Rectangle ActivityArea
		{
			get
			{
				UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
				Rectangle rect = this.RectInsideBorders;
				int headerHeight = Math.Min(rect.Height, control.GetDayHeaderHeight(this.date));
				int height = rect.Height - headerHeight;

				if (control.ShowClickToAddIndicatorResolved)
					height = Math.Max(0, height - control.GetAppointmentRectHeight(null));

				return new Rectangle(rect.Left, rect.Top + headerHeight, rect.Width, height);
			}
		}

		internal Rectangle MultiDayActivityArea
		{
			get
			{
				Rectangle area = this.ActivityArea;
				int used = Math.Min(this.multiDayActivityHeight, area.Height);

				return new Rectangle(area.Left, area.Top + used, area.Width, area.Height - used);
			}
		}

		internal void DecreaseMultiDayActivityAreaHeight(int amount)
		{
			this.multiDayActivityHeight = Math.Min(this.multiDayActivityHeight + amount, this.ActivityArea.Height);
		}

		internal Rectangle GetNextSingleDayActivityArea(int height)
		{
			Rectangle area = this.MultiDayActivityArea;
			return new Rectangle(area.Left, area.Top, area.Width, Math.Min(height, area.Height));
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == typeof(DateTime))
				return this.date;

			return base.GetContext(type, checkParentElementContexts);
		}

		public override ISelectableItem SelectableItem
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				if (control != null && control.UseAlternateSelectedDateRanges)
					return this.Day.AlternateSelectableItem;

				return this.Day;
			}
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return ((UltraMonthViewSingle)this.Control).BorderStyleDayResolved; }
		}

		protected override bool ClipChildren
		{
			get { return false; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			((UltraMonthViewSingle)this.Control).ResolveDayAppearance(this.date, ref appearance, ref requestedProps, this.Owner);
		}

		internal string GetDisplayString()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
			string text = control.GetDayPortionOfDisplayString(this.date.Day);

			if (this.date.Day == 1 || this.date.Date == control.GetFirstVisibleDayAsDateTime().Date)
				text = this.date.ToString("MMM") + " " + text;

			if (this.date.DayOfYear == 1 && control.YearDisplayStyle == YearDisplayStyleEnum.FirstDayOfYear)
				text += ", " + this.date.Year;

			return text;
		}

		protected override void PositionChildElements()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			int border = control.GetDayNumberBorderPaddingConst();
			Rectangle dayNumberRect = new Rectangle(rect.Left + border, rect.Top, Math.Max(0, rect.Width - border * 2), Math.Min(rect.Height, control.GetDayHeaderHeight(this.date)));

			DayNumberUIElement dayNumber = UIElement.ExtractExistingElement(oldElements, typeof(DayNumberUIElement), true) as DayNumberUIElement;
			if (dayNumber == null)
				dayNumber = new DayNumberUIElement(this);

			dayNumber.InitText(this.GetDisplayString());
			dayNumber.Rect = dayNumberRect;
			this.ChildElements.Add(dayNumber);

			Day currentDay = control.CalendarInfo.GetDay(this.date, true);

			Rectangle area = this.MultiDayActivityArea;
			int padding = control.HorizontalActivityPadding;
			int verticalPadding = control.VerticalActivityPadding;
			Owner owner = this.Owner;
			bool overflow = false;

			if ((control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Holidays) != 0)
			{
				foreach (Holiday holiday in currentDay.Holidays)
				{
					if (!holiday.Visible || this.IsShownInWeek(typeof(MultiDayHolidayUIElement), holiday))
						continue;

					int height = control.GetHolidayRectHeight(holiday);
					if (height + verticalPadding > area.Height)
					{
						overflow = true;
						break;
					}

					SingleDayHolidayUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(SingleDayHolidayUIElement), true) as SingleDayHolidayUIElement;
					if (element == null || element.Holiday != holiday)
						element = new SingleDayHolidayUIElement(this, holiday);

					this.AddActivityElement(element, ref area, height, padding, verticalPadding);
				}
			}

			if ((control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Appointments) != 0)
			{
				foreach (Appointment appointment in currentDay.Appointments)
				{
					if (overflow)
						break;

					if (!appointment.Visible || owner != null && !appointment.IsAssociatedWithOwner(owner) || this.IsShownInWeek(typeof(MultiDayAppointmentUIElement), appointment))
						continue;

					bool isClickToAdd = appointment == control.clickToAddAppointment;
					int height = control.GetAppointmentRectHeight(appointment);
					if (!isClickToAdd && height + verticalPadding > area.Height)
					{
						overflow = true;
						break;
					}

					SingleDayAppointmentUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(SingleDayAppointmentUIElement), true) as SingleDayAppointmentUIElement;
					if (element == null || element.Appointment != appointment)
						element = new SingleDayAppointmentUIElement(this, appointment);

					if (isClickToAdd)
					{
						element.Rect = control.GetClickToAddIndicatorRect(rect);
						this.ChildElements.Add(element);
					}
					else
						this.AddActivityElement(element, ref area, height, padding, verticalPadding);
				}
			}

			if (!overflow && (control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Notes) != 0)
			{
				MonthAreaUIElement monthArea = this.GetAncestor(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
				foreach (Note note in currentDay.Notes)
				{
					if (!note.Visible || owner != null && !note.IsAssociatedWithOwner(owner))
						continue;

					NoteUIElement noteElement = FindChild(monthArea, typeof(NoteUIElement), note) as NoteUIElement;
					if (noteElement == null)
						continue;

					int height = control.GetNoteRectHeight(note);
					if (height + verticalPadding > area.Height)
					{
						noteElement.Rect = Rectangle.Empty;
						overflow = true;
						continue;
					}

					Rectangle noteRect = new Rectangle(area.Left + padding, area.Top, Math.Max(0, area.Width - padding * 2), height);
					if (control.IsDefaultEditorInUse(note) && control.EditorInfoProvider.IsActivityInEditMode(note))
						noteRect = Rectangle.Intersect(new Rectangle(noteRect.Left, noteRect.Top, Math.Max(noteRect.Width, Note.EDIT_MODE_RECT_WIDTH), Math.Max(noteRect.Height, Note.EDIT_MODE_RECT_HEIGHT)), monthArea.RectInsideBorders);

					noteElement.Rect = noteRect;
					area = new Rectangle(area.Left, area.Top + height + verticalPadding, area.Width, area.Height - height - verticalPadding);
				}
			}

			if (control.ShouldDisplayClickToAddAppointmentUIElement(control.ShowClickToAddIndicatorResolved, this.date, owner) && ClickToAddAppointmentUIElement.IsParent(this))
				UltraScheduleControlBase.AddClickToAddAppointmentUIElement(this, control.GetClickToAddIndicatorRect(rect), true, false);

			WeekUIElement week = this.Parent as WeekUIElement;
			if (overflow && week != null && !control.HideMoreActivityIndicator)
			{
				week.AddMoreActivityUIElement(this);
				week.Invalidate();
			}
		}

		private bool IsShownInWeek(Type elementType, object activity)
		{
			return FindChild(this.Parent, elementType, activity) != null;
		}

		// The child of the container (the week row holds the multi-day activities, the month area the notes) of the
		// given type that stands for the activity.
		private static UIElement FindChild(UIElement container, Type elementType, object activity)
		{
			if (container == null)
				return null;

			foreach (UIElement child in container.ChildElements)
			{
				if (elementType.IsInstanceOfType(child) && child.GetContext(activity.GetType(), false) == activity)
					return child;
			}

			return null;
		}

		private void AddActivityElement(UIElement element, ref Rectangle area, int height, int padding, int verticalPadding)
		{
			element.Rect = new Rectangle(area.Left + padding, area.Top, Math.Max(0, area.Width - padding * 2), height);
			this.ChildElements.Add(element);
			area = new Rectangle(area.Left, area.Top + height + verticalPadding, area.Width, area.Height - height - verticalPadding);
		}

		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;
			control.OnDayUIElementMouseHover(this, control.PointToClient(Control.MousePosition));
		}

		protected override bool WantsMouseHoverNotification
		{
			get { return ((UltraMonthViewSingleBase)this.Control).ShowClickToAddIndicatorResolved; }
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			((UltraMonthViewSingleBase)this.Control).OnDayUIElementMouseLeave(this);
		}

		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
				{
					UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
					this.accessibleObject = control != null ? control.CreateAccessibilityInstance(this) : new DayAccessibleObject(this).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		UIElement IAccessibleDayUIElement.DayGroupingUIElement
		{
			get { return this.GetAncestor(typeof(MonthAreaUIElement)); }
		}

		UIElement IAccessibleDayUIElement.DayUIElement
		{
			get { return this; }
		}

		UIElement IAccessibleDayUIElement.MultiDayActivityContainingUIElement
		{
			get { return this.Parent; }
		}

		ArrayList IAccessibleDayUIElement.GetAccessibleActivityUIElements()
		{
			return UltraMonthViewSingleBase.GetAccessibleActivityUIElements(this);
		}

		AccessibleObject IAccessibleDayUIElement.NavigateActivities(UIElement activityUIElement, AccessibleNavigation navdir)
		{
			return UltraMonthViewSingleBase.NavigateActivities(this, activityUIElement, navdir);
		}

		public class DayAccessibleObject : UltraMonthViewSingleBase.DayAccessibleObjectBase
		{
			public DayAccessibleObject(DayUIElement dayUIElement) : base(dayUIElement)
			{
			}
		}
	}
}
