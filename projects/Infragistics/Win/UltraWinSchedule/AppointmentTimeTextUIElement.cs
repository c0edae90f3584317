namespace Infragistics.Win.UltraWinSchedule
{
    #region Using directives

    using System;
    using Infragistics.Shared;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;

    #endregion // Using directives

    /// <summary>
    /// AppointmentTimeTextUIElement ui element
    /// </summary>
	public class AppointmentTimeTextUIElement : TextUIElement
    {
        #region Member Variables

        internal static int horizontalPadding = 1;
        /// <summary>
        /// The horizontal padding is shared with GetWidth, so the measured width matches the
        /// padding the element draws.
        /// </summary>
        private static Size padding = new Size(horizontalPadding, 0);

        #endregion //Member Variables

        #region Constructor
        public AppointmentTimeTextUIElement(UIElement parent, string text)
			: base(parent, text)
		{
			Padding = padding;
        }
        #endregion //Constructor

        #region Initialize

        public void Initialize(string text)
        {
            this.Text = text;
        }
        #endregion //Initialize

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ScheduleDrawUtility.InitAppearanceForConstituentActivityElement_Office2007(
                this.Parent, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region GetWidth

        /// <summary>
        /// Gets the width of the AppointmentTimeTextUIElement
        /// </summary>
        /// <param name="scheduleControl">The scheduleControl</param>
        /// <param name="appointment">The appointment</param>
        /// <param name="availableWidth">The availabe width for the element</param>
        /// <param name="appData">The appearance data</param>
        /// <param name="endTime">True if the element will display the end time</param>
        /// <param name="displayText">Returns the text that it will display</param>
        /// <param name="isClock">Returns true if it shows a clock</param>
        /// <returns>The width of the AppointmentTimeTextUIElement. Returns 0 if it can not fit in the available width.</returns>
        internal static int GetWidth(UltraMonthViewSingleBase scheduleControl, Appointment appointment, int availableWidth, ref AppearanceData appData, bool endTime, out string displayText, out bool isClock)
        {
            displayText = string.Empty;
            isClock = false;

            bool isMultiDayAppointment = appointment.IsMultiDay;

            DateTime appointmentStartDateTime = appointment.StartDateTime;
            // A multi-day appointment starting at midnight is treated as having no start time. A
            // single-day appointment always has one, even at 00:00.
            bool hasStartTime = !isMultiDayAppointment || (appointmentStartDateTime.Hour != 0 || appointmentStartDateTime.Minute != 0);

            DateTime appointmentEndDateTime = appointment.EndDateTime;
            // An end time of exactly midnight is treated as absent. It also counts as absent
            // whenever the control hides end times.
            bool hasEndTime = scheduleControl.AppointmentEndTimeVisible && (appointmentEndDateTime.Hour != 0 || appointmentEndDateTime.Minute != 0);

            // If we display the end time but the appointment has no end time we do not need to go any further.
            if (endTime && !hasEndTime)
                return 0;

            // If we display the start time but the appointment has no start time we do not need to go any further.
            if (!endTime && !hasStartTime)
                return 0;

            displayText = GetFormattedAppointmentTime(scheduleControl, appointment, endTime, out isClock);

            // Empty text comes from the Clock or None styles, or from a formatter that returns
            // nothing. Only the clock style still takes space, the width of the clock image.
            if (displayText.Length == 0)
            {
                if (!isClock)
                    return 0;

                // The clock width is returned without checking it against the available width.
                return scheduleControl.GetClockImageSizeConst();
            }


            // Get the width of the display text.
            Size captionSize = scheduleControl.MeasureString(appData, null, displayText);

            // Add the padding to the text width.
            int totalWidth = captionSize.Width;
            // The padding goes on both sides, which matches the horizontal padding set on the
            // element in the constructor.
            totalWidth += 2 * horizontalPadding;

            // Calculate the available width.
            double division = 1;
            if (isMultiDayAppointment)
            {
                // A multi-day appointment divides by 5 when both times are shown and by 4 when
                // only one is.
                division = hasStartTime && hasEndTime ? 5 : 4;
            }
            else
            {
                // On a single-day appointment the end time gets a quarter of the width and the
                // start time gets half.
                division = endTime ? 4 : 2;
            }

            // The width is shared among the time texts and the subject, so each time text gets a
            // fixed fraction. For example, 200 pixels for the start time of a single-day
            // appointment leaves 100, while a multi-day appointment showing both times leaves 40.
            availableWidth = (int)(availableWidth / division);

            // Return the result.
            int result = 0;
            // The check is strict, so text exactly as wide as its share is treated as not fitting
            // and gives 0.
            if (totalWidth < availableWidth)
                result = totalWidth;

            return result;
        }

        #endregion // GetWidth

        #region GetFormattedAppointmentTime
        /// <summary>
        /// This leaves isClock true only for the Clock style. Its text is empty for Clock, for
        /// None, and for any style not listed.
        /// </summary>
        private static string GetFormattedAppointmentTime(UltraMonthViewSingleBase scheduleControl, Appointment appointment, bool endTime, out bool isClock)
        {
            DateTime appointmentTime = endTime ? appointment.EndDateTime : appointment.StartDateTime;
            TimeDisplayStyleEnum timeDisplayStyle = scheduleControl.TimeDisplayStyle;

            isClock = false;
            string result = string.Empty;

            switch (timeDisplayStyle)
            {
                case TimeDisplayStyleEnum.Clock:
                    isClock = true;
                    break;
                case TimeDisplayStyleEnum.None:
                    break;
                case TimeDisplayStyleEnum.Time12Hour:
                    result = scheduleControl.GetTimeWithAMPMDesignator(appointmentTime, true);
                    break;
                case TimeDisplayStyleEnum.Time24Hour:
                    // The 24-hour format is fixed here, so the system culture's time pattern is
                    // not used.
                    result = appointmentTime.ToString("HH:mm");
                    break;
                case TimeDisplayStyleEnum.UseSystemSetting:
                    result = UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, endTime);
                    break;
            }

            return result;
        }
        #endregion // GetFormattedAppointmentTime		
	}
}
