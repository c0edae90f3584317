namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Holds no behavior beyond its base element.
	/// </summary>
	public class MoreActivityUIElement : UIElement
	{
    #region Constructor

        /// <summary>
        /// Initializes a new <see cref="MoreActivityUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MoreActivityUIElement(UIElement parent)
            :
    base(parent)
        {
        }
        #endregion //Constructor
	}
}
