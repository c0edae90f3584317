/*
 * Text element that shows a day-of-week name in a day header. It remembers the date from its
 * parent's context so the control can resolve a per-date appearance.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DayOfWeekTextUIElement : TextUIElement
    {
        #region Constructor
        public DayOfWeekTextUIElement(UIElement parent, string text, HAlign hAlign, VAlign vAlign) : base(parent, text)
        {
            // The date field, though declared below, already holds MinValue here, because field
            // initializers run before the constructor body.
            this.Initialize(text, hAlign, vAlign);
        }
        #endregion //Constructor

        #region Members
        private DateTime date = DateTime.MinValue;
        #endregion //Members

        #region Initialize
        public void Initialize(string text, HAlign hAlign, VAlign vAlign)
        {
            this.Text = text;
            this.TextHAlign = hAlign;
            this.TextVAlign = vAlign;

            // Runs again whenever the element is reused. If the parent has no DateTime context,
            // the previous date is kept.
            Object obj = this.parentElement.GetContext(typeof(DateTime));
            if (null != obj)
                this.date = (DateTime)obj;
        }
        #endregion //Initialize

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
            // The appearance comes entirely from the control, based on the stored date; nothing is
            // set locally.
            control.ResolveDayOfWeekTextAppearance(this.date, ref appearance, ref requestedProps);
        }
    }
}
