using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    /// <summary>
    /// UIElement for the drop down portion of the UltraCalendarCombo.
    /// </summary>
    public class UltraCalendarDropDownUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Constructor for the UltraCalendarDropDownUIElement class.
        /// </summary>
        /// <param name="containingControl">The drop down UltraCalendarDropDownControl associated with this UIElement</param>
        /// <param name="owningControl">The UltraCalendarCombo associated with this UIElement</param>
        public UltraCalendarDropDownUIElement(UltraCalendarDropDownControl containingControl, IUltraControl owningControl)
            : base(containingControl, owningControl)
        {
        }

        #region Fields

        /// <summary>
        /// Created once on the first layout and reused on every later pass, so the month area keeps
        /// its state across layouts.
        /// </summary>
        private Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthAreaUIElement monthArea;
        /// <summary>
        /// Casts the owning control, so it yields null when this element is owned by anything other
        /// than an UltraCalendarCombo.
        /// </summary>
        private UltraCalendarCombo CalendarCombo
        {
            get
            {
                return this.UltraControl as UltraCalendarCombo;
            }
        }
        /// <summary>
        /// Casts the hosting control, so it yields null when the element is hosted by anything
        /// other than an UltraCalendarDropDownControl.
        /// </summary>
        private UltraCalendarDropDownControl DropDownControl
        {
            get
            {
                return this.Control as UltraCalendarDropDownControl;
            }
        }

        #endregion //Fields

        #region UIElement

        /// <summary>
        /// Identifies the border style of the UIElement.
        /// </summary>
        public override UIElementBorderStyle BorderStyle { get { return this.CalendarCombo.BorderStyleDropDownResolved; } }

        /// <summary>
        /// Resolves the appearance of the UIElement.
        /// </summary>
        /// <param name="appearance">AppearanceData to fill with appearance information</param>
        /// <param name="requestedProps">Requested property information</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Appearance comes from the combo's calendar settings, so the drop-down follows the
            // combo rather than keeping its own appearance.
            this.CalendarCombo.ResolveCalendarAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Positions the child UIElements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Make sure the ChildElements collection is open
            UIElementsCollection oldElements = this.ChildElements;
            // Clearing the collection makes the next ChildElements access build a fresh list,
            // while oldElements keeps the previous children for reuse.
            this.childElementsCollection = null;

            if (this.monthArea == null)
            {
                this.monthArea = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthAreaUIElement(this);
            }

            UltraCalendarCombo.ComboMetricsClass metrics = this.CalendarCombo.ComboMonthSizeInfo;
            // The resize runs when either the width or the height differs from the control bounds.
            if (this.Rect.Width != this.Control.Bounds.Width || this.Rect.Height != this.Control.Bounds.Height)
            {
                // This keeps us in lockstep with the controlrepaint
                this.Rect = new Rectangle(this.Rect.X, this.Rect.Y, this.Control.Bounds.Width, this.Control.Bounds.Height);
            }
            // Read after any resize so the border inset is taken from the up-to-date rectangle.
            Rectangle availableRect = this.RectInsideBorders;
            Size monthAreaSize = metrics.TotalCalendarSize;

            // The month area is pinned to the top-left of the inner area at the fixed calendar
            // size; the space left below it is what the date-button area gets.
            monthArea.Rect = new Rectangle(availableRect.Location, monthAreaSize);
            // Since monthArea is always going to have scrollbuttons, border, and padding, it will
            // always be taller than the actual calendar.
            availableRect.Height -= monthAreaSize.Height;
            // Shifting Y down by the same amount keeps availableRect as the strip below the month
            // area, e.g. an inner Y of 2 and a month height of 150 puts the strip at Y 152.
            availableRect.Y += monthAreaSize.Height;
            // The month area is added before the scroll buttons so it sits earlier in the child
            // list.
            base.ChildElements.Add(monthArea);

            UltraCalendarCombo ultraCalendarCombo = this.CalendarCombo;
            int scrollButtonWidth = metrics.ScrollButtonSize.Width;
            // Half of the month-header border width, passed as the vertical offset that centres
            // the scroll buttons.
            int monthScrollButtonsCenterOnY = metrics.BorderWidth(ultraCalendarCombo.BorderStyleMonthHeaderResolved, false).Width / 2;

            // The scroll buttons are on the MonthAreaUIElement, so need to position them onto
            // it, using the monthArea.RectInsideBorders as a container.
            MonthViewMulti.MonthViewMultiScrollButtonUIElementBase.PositionElementHelper(
                    this,
                    ultraCalendarCombo,
                    ultraCalendarCombo.MonthScrollButtonsVisibleResolved,
                    ultraCalendarCombo.YearScrollButtonsVisibleResolved,
                    scrollButtonWidth,
                    false,
                    monthArea.RectInsideBorders,
                    monthScrollButtonsCenterOnY,
                    metrics.MonthHeaderPadding,
                    // Pass in the max width of the months
                    metrics.MaxMonthAreaSize.Width,
                    oldElements);

            // When the date-button area is hidden the layout ends here, so no
            // DateButtonAreaUIElement is added this pass.
            if (!this.CalendarCombo.DateButtonAreaVisible)
                return;

            // After all that work, we know where the monthArea is, so now do the DateButtonArea that
            // is inside the available rectangle
            Size spacing = metrics.DateButtonAreaSpacing;
            // Spacing insets the button area from the strip's top-left corner on both axes.
            Point dateButtonAreaLocation = new Point(availableRect.Location.X + spacing.Width, availableRect.Location.Y + spacing.Height);
            Rectangle dateButtonAreaRect = new Rectangle(dateButtonAreaLocation, metrics.DateButtonAreaSize);

            // If no room for the button area, bail
            if (dateButtonAreaRect.Height == 0 || dateButtonAreaRect.Width == 0)
                return;

            // An existing DateButtonAreaUIElement is reused from the previous children, and a new
            // one is made only when none is found.
            DateButtonAreaUIElement dateButtonArea = ExtractExistingElement(oldElements, typeof(DateButtonAreaUIElement), true) as DateButtonAreaUIElement;
            if (dateButtonArea == null)
                dateButtonArea = new DateButtonAreaUIElement(this);
            dateButtonArea.Rect = dateButtonAreaRect;
            base.ChildElements.Add(dateButtonArea);
        }

        /// <summary>
        /// Returns the first old child whose ScrollButton context equals the given button, or null
        /// when none matches.
        /// </summary>
        private static Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement ExtractScrollElement(ScrollButton scrollButton, UIElementsCollection oldElements)
        {
            foreach (UIElement element in oldElements)
            {
                // Calling Equals on scrollButton avoids a null dereference when an element has no
                // ScrollButton context.
                if (scrollButton.Equals(element.GetContext(typeof(ScrollButton))))
                    return (Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement)element;
            }
            return null;
        }
        #endregion //UIElement
        #region AppStyling
        /// <summary>
        /// Gets the UI role.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraCalendarCombo calendar = this.CalendarCombo;
                UltraCalendarComboRole role = calendar.ComponentRole as UltraCalendarComboRole;
                // A ComponentRole that is not an UltraCalendarComboRole makes role null, and this
                // line would then throw.
                return role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDropDown);
            }
        }
        #endregion AppStyling
    }
}
