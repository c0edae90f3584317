using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Primary UIElement for the UltraWeekView
	/// </summary>
	public class UltraWeekViewUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraWeekViewUIElement"/> class.
		/// </summary>
		/// <param name="ultraWeekView"></param>
		public UltraWeekViewUIElement(UltraWeekView ultraWeekView)
			: base(ultraWeekView, ultraWeekView)
		{
		}

		#region OnMousePanVertical
		/// <summary>
		/// Returns true since the element supports vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning { get { return true; } }

		/// <summary>
		/// Controls vertical scroll of the display.
		/// </summary>
		/// <param name="delta">A positive or negative offset.</param>
		protected override void OnMousePanVertical(int delta)
		{
			// A zero delta is ignored, so it never triggers a scroll.
			if (delta == 0)
				return;

			// This uses a direct cast and is never checked for null, so the control must derive
			// from UltraMonthViewSingleBase.
			UltraMonthViewSingleBase ultraMonthView = this.Control as UltraMonthViewSingleBase;
			// A negative delta scrolls up and a positive one scrolls down, by the small change
			// each time. The delta's size only chooses the direction, not how far to scroll.
			bool scrollUp = delta < 0;
			ultraMonthView.ScrollControl(ultraMonthView.ScrollChangeSmall, scrollUp, ScrollEventType.SmallDecrement, true);
		}
		#endregion //OnMousePanVertical

		#region CurrentState
		/// <summary>
		/// Gets the border style for this UI element
		/// </summary>
		public override UIElementBorderStyle BorderStyle { get { return ((UltraWeekView)this.Control).BorderStyleResolved; } }
		/// <summary>
		/// Gets the current state for this UI Element
		/// </summary>
		protected override long	CurrentState { get { return (int)((UltraWeekView)this.Control).CurrentState; } }
		#endregion CurrentState

		#region KeyActionMappings
		/// <summary>
		/// Keycode to UIElement action mappings
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings { get { return ((UltraWeekView)this.Control).KeyActionMappings; } }
		#endregion KeyActionMappings

		#region PerformAction
		/// <summary>
		/// Performs an action
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			((UltraWeekView)this.Control).PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
			// This always returns true, so the base class treats every mapped action as handled,
			// even when the control chooses not to act on it.
			return true;
		}
		#endregion PerformAction

		#region BorderSides
		/// <summary>
		/// returns the border the element should display
		/// </summary>
		/// <value>Border3DSide</value>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}
		#endregion
		
		#region ChildElementArrayCapacity
		/// <summary>
		/// Expect to hold up to 10 child elements
		/// </summary>
		protected override int ChildElementArrayCapacity { get { return 10; } }
		#endregion

		#region PositionChildElements
		/// <summary>
		/// True so MonthAreaUIElement can clip things that don't fit.
		/// </summary>
		protected override bool ClipChildren { get { return true; } }

		// We need this for Print DrawFilter to work. We print what's in the control
		// rather than what's visible.
		//
		/// <summary>
		/// Returns <b>true</b> if we're printing. Otherwise, <b>false</b>.
		/// </summary>
		public override bool IsPrint { get { return ((UltraScheduleControlBase)this.Control).IsPrint; } }

		/// <summary>
		/// Gets the ColorRenderMode for the element
		/// </summary>
		/// <returns>The color render mode</returns>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				if (((UltraScheduleControlBase)this.Control).PrintDocument != null)
					return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle;
				else
					return base.PrintColorMode;
			}
		}

		/// <summary>
		/// Sets the rects for all child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraWeekView control = (UltraWeekView)this.Control;
			UIElementsCollection oldElements = this.ChildElements;

			// Clear here so that it gets recreated when we try to access it
			// during the CreateX calls below. This is important since those
			// Calendar resources are created based on the number of days displayed.
			//
			if (this.childElementsCollection != null) 
				this.childElementsCollection = null;

			// This stays empty when no scrollbar is shown, so the month area below keeps the full
			// width.
			Rectangle scrollRect = new Rectangle();

			if (control.ScrollbarVisible)
				scrollRect = this.ConfigureScrollbar();

			// Owners are grouped only when grouping is on and at least one owner is visible. With
			// zero visible owners the single week area is used.
			bool groupByOwners = control.IsAppointmentGroupingInEffect
				&& control.CalendarInfo.VisibleOwners.Count > 0;

			Rectangle monthAreaRect = this.RectInsideBorders;
			// The scrollbar's width is taken off the right side so the days never lie underneath
			// it.
			monthAreaRect = new Rectangle(monthAreaRect.Left, monthAreaRect.Top,
				monthAreaRect.Width - scrollRect.Width, monthAreaRect.Height);

			// do owners headers exist
			if (groupByOwners)
			{
				OwnerAreaUIElement ownersRootElement = this.GetOwnerAreaUIElement(oldElements);
				ownersRootElement.Rect = monthAreaRect;
				base.ChildElements.Add(ownersRootElement);
			}
			else
			{
				this.CreateWeekAreaUIElement(oldElements, monthAreaRect);
			}

			// create the scroll bar element
			if (control.ScrollbarVisible)
			{
				// The horizontal bar's height is taken off the bottom of the vertical scrollbar's
				// rectangle, so the two bars do not overlap.
				if (control.ShouldDisplayHorizontalScrollBar)
				{
					ScrollBarLook sbLook = control.HasCalendarLook ? control.CalendarLook.GetScrollBarLookIfAllocated() : null;
					scrollRect.Height -= ScrollBarLook.GetHorizontalScrollBarHeightResolved(sbLook, control.ComponentRole);
					control.VerifyHorizontalScrollBar();
				}

				this.CreateScrollbarUIElement(oldElements, scrollRect);
			}
		}
		#endregion PositionChildElements

		#region ConfigureScrollbar
		private Rectangle ConfigureScrollbar()
		{
			UltraWeekView control = (UltraWeekView)this.Control;

			Rectangle rect = this.RectInsideBorders;

			const int dragBarHeight = 0;

			int scrollBarLeft = rect.Left + rect.Width - control.GetScrollbarWidth();
			int scrollBarTop = rect.Top;

			return new Rectangle(scrollBarLeft,
				scrollBarTop, control.GetScrollbarWidth(),
				rect.Height - dragBarHeight);
		}
		#endregion ConfigureScrollbar

		#region CreateWeekAreaUIElement

		private WeekAreaUIElement CreateWeekAreaUIElement(UIElementsCollection oldElements, Rectangle rect)
		{
			UltraWeekView control = (UltraWeekView)this.Control;

			// Existing elements are reused if possible, so that any state they hold survives a
			// re-layout.
			WeekAreaUIElement weekAreaElement = (WeekAreaUIElement)UIElement.ExtractExistingElement(
				oldElements, typeof(WeekAreaUIElement), true);

			Week visibleWeek = control.VisibleWeek;

			// A new element gets the rect here; a reused one gets it through ReInitializeElement,
			// which also resets its cached grid sizes.
			if (weekAreaElement == null)
			{
				weekAreaElement = new WeekAreaUIElement(this, visibleWeek);

				weekAreaElement.Rect = rect;
			}
			else
				weekAreaElement.ReInitializeElement(visibleWeek, rect);

			this.ChildElements.Add(weekAreaElement);
			return weekAreaElement;
		}
		#endregion //CreateWeekAreaUIElement

		#region CreateScrollbarUIElement

		/// <summary>
		/// Creates the element for the scrollbar.
		/// </summary>
		/// <param name="rect">The rect of the element.</param>
		private void CreateScrollbarUIElement(UIElementsCollection oldElements, Rectangle rect)
		{
			ScrollBarUIElement scrollBarElement = (ScrollBarUIElement)UIElement.ExtractExistingElement(
				oldElements, typeof(ScrollBarUIElement), true);

			if (scrollBarElement == null)
				scrollBarElement = new ScrollBarUIElement(this, ((UltraWeekView)Control).VerticalScrollBar);

			scrollBarElement.Rect = rect;

			this.ChildElements.Add(scrollBarElement);
		}
		#endregion CreateScrollbarUIElement

		#region GetOwnerAreaUIElement
		private OwnerAreaUIElement GetOwnerAreaUIElement(UIElementsCollection oldElements)
		{
			OwnerAreaUIElement ownersRootElement = UIElement.ExtractExistingElement(oldElements,
				 typeof(OwnerAreaUIElement), true) as OwnerAreaUIElement;

			if (ownersRootElement == null)
				ownersRootElement = new OwnerAreaUIElement(this);

			return ownersRootElement;
		}
		#endregion //GetOwnerAreaUIElement

		#region InitAppearance

		/// <summary>
		/// Used to init the appearance of the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraWeekView control = (UltraWeekView)this.Control;

			// Appearance
			control.ResolveControlAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the associated UIRole.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraWeekView control = this.Control as UltraWeekView;
				UltraWeekViewRole role = control.ComponentRole as UltraWeekViewRole;
				return role.GetRole(WeekViewApplicationStylingRole.WeekViewControlArea);
			}
		}
		#endregion //UIRole

		#region Cursor

		/// <summary>
		/// Overridden. Provides access to the Cursor object associated with the current element.
		/// </summary>
		/// <remarks>
		/// Returns the cursor that is used when the mouse pointer is over this UIElement.
		/// </remarks>
		public override Cursor Cursor
		{
			get
			{
				UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;
				control.ResolveControlAppearance(ref appearance, ref requestedProps);

				if (appearance.Cursor != null)
					return appearance.Cursor;

				return Cursors.Default;
			}
		}
		#endregion //Cursor
	}
}
