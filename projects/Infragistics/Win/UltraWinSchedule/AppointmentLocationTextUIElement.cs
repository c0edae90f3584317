/*
 * Text element that shows an appointment's location in normal weight instead of bold.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    public class AppointmentLocationTextUIElement : TextUIElement
    {
        public AppointmentLocationTextUIElement(UIElement parent, string text)
            : base(parent, text)
        {
        }


        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // don't bold the text
            appearance.FontData.Bold = DefaultableBoolean.False;
            // Clearing FontData from the requested flags keeps the base resolution from being
            // asked for font settings, so the non-bold value set above stays in place.
            requestedProps &= ~AppearancePropFlags.FontData;
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
