namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// Describes a UI element that displays DayViewMetrics.MinuteColumnWidth
    /// </summary>
	public class MinuteUIElement : TextUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="MinuteUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MinuteUIElement(UIElement parent)
            :
                base(parent, "99")
        {
        }

        #endregion //Constructor

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Initialize the appearance for the element
        /// </summary>
        /// <param name="appearance">AppearanceData struct to modify</param>
        /// <param name="requestedProps">AppearancePropFlags enumeration that specifies which properties are being requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// The day view's minute appearance is resolved first, before the base text element
			// fills in whatever it leaves unset.
			this.DayView.ResolveMinuteElementAppearance(ref appearance, ref requestedProps);
            
			base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #endregion //Base Class Overrides

        #region Properties

        internal Infragistics.Win.UltraWinSchedule.UltraDayView DayView
        {
            get
            {
                // Throws if the owning control is not an UltraDayView.
                return (Infragistics.Win.UltraWinSchedule.UltraDayView)this.Control;
            }
        }

        #endregion //Properties
    }
}
