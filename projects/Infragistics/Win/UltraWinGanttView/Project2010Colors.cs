/*
 * Holds the fixed colors for the Project 2010 drawing style as static readonly
 * System.Drawing.Color fields. Some fields copy others: the milestone colors take the endpoint
 * values, and the dependency link line takes the task bar border. Editing one of those source
 * colors therefore changes the copies too. The disabled colors come from SystemColors rather than
 * fixed RGB values.
 */
namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Colors used when drawing in the Project 2010 style.
    /// </summary>
    static class Project2010Colors
    {
        #region Colors

        /// <summary>
        /// The three-argument FromArgb gives an alpha of 255, so every RGB value in this class is
        /// fully opaque.
        /// </summary>
        public static readonly System.Drawing.Color EndpointIndicatorBackColorLight = System.Drawing.Color.FromArgb(127, 127, 127);
        public static readonly System.Drawing.Color EndpointIndicatorBackColorDark = System.Drawing.Color.FromArgb(43, 43, 43);
        public static readonly System.Drawing.Color EndpointIndicatorBorderColor = System.Drawing.Color.Black;

        /// <summary>
        /// These copies must stay below the fields they read, because static initializers run in
        /// textual order. Moved above them, they would read the fields before assignment and get
        /// the default Color.
        /// </summary>
        public static readonly System.Drawing.Color MilestoneIndicatorBackColorLight = EndpointIndicatorBackColorLight;
        public static readonly System.Drawing.Color MilestoneIndicatorBackColorDark = EndpointIndicatorBackColorDark;
        public static readonly System.Drawing.Color MilestoneIndicatorBorderColor = EndpointIndicatorBorderColor;

        public static readonly System.Drawing.Color DeadlineIndicatorBorderColor = System.Drawing.Color.FromArgb(0, 43, 0);
        public static readonly System.Drawing.Color DeadlineIndicatorBackColor = System.Drawing.Color.White;

        public static readonly System.Drawing.Color CurrentDayTimeSlotBorderColor = System.Drawing.Color.FromArgb(245, 157, 86);
        public static readonly System.Drawing.Color ProjectStartTimeSlotBorderColor = System.Drawing.Color.FromArgb(128, 128, 128);

        public static readonly System.Drawing.Color TaskBarBackColorGradientLight = System.Drawing.Color.FromArgb(121, 170, 230);
        public static readonly System.Drawing.Color TaskBarBackColorGradientDark = System.Drawing.Color.FromArgb(40, 82, 134);
        public static readonly System.Drawing.Color TaskBarBorderColor = System.Drawing.Color.FromArgb(21, 63, 115);

        /// <summary>
        /// Unlike the other light and dark pairs, this one lists the dark color first, so match
        /// fields by name and not by position.
        /// </summary>
        public static readonly System.Drawing.Color SummaryBarBackColorGradientDark = System.Drawing.Color.FromArgb(42, 42, 42);
        public static readonly System.Drawing.Color SummaryBarBackColorGradientLight = System.Drawing.Color.FromArgb(109, 109, 109);

        /// <summary>
        /// Reads TaskBarBorderColor, which is declared above, so the same initializer-order rule
        /// applies here.
        /// </summary>
        public static readonly System.Drawing.Color DependencyLinkLineColor = TaskBarBorderColor;
        public static readonly System.Drawing.Color DependencyLinkArrowColor = System.Drawing.Color.FromArgb(31, 93, 169);

        public static readonly System.Drawing.Color PercentCompleteBarGradientDark = System.Drawing.Color.FromArgb(105, 105, 105);
        public static readonly System.Drawing.Color PercentCompleteBarGradientLight = System.Drawing.Color.FromArgb(176, 176, 176);
        public static readonly System.Drawing.Color PercentCompleteBarBorderColor = System.Drawing.Color.Black;

        /// <summary>
        /// These take their values from SystemColors instead of fixed RGB values.
        /// </summary>
        public static readonly System.Drawing.Color DisabledBorderColor = System.Drawing.SystemColors.ControlDark;
        public static readonly System.Drawing.Color DisabledBackColor = System.Drawing.SystemColors.Control;
        public static readonly System.Drawing.Color DisabledBackColor2 = System.Drawing.SystemColors.ControlLight;

        #endregion //Colors
    } 
}
