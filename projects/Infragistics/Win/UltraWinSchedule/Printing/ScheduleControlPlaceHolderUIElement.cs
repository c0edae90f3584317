namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represent a place holder for controls on the print document and print control.
    /// </summary>
	public class ScheduleControlPlaceHolderUIElement : UIElement
	{
        #region Member Variables

        /// <summary>
        /// Selects which control the print document supplies for this place holder.
        /// </summary>
        private SchedulePlaceHolderType         placeHolderType;

        #endregion // Member Variables

        #region Constructor

        internal ScheduleControlPlaceHolderUIElement(UIElement parent, SchedulePlaceHolderType placeHolderType)
            : base(parent)
        {
            this.placeHolderType = placeHolderType;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Null if the element is not hosted by a print control, in which case PrintDocument and
        /// ScheduleControl throw.
        /// </summary>
        private UltraSchedulePrintControl PrintControl
        {
            get { return this.Control as UltraSchedulePrintControl; }
        }

        private UltraSchedulePrintDocument PrintDocument
        {
            get { return this.PrintControl.PrintDocument; }
        }

        /// <summary>
        /// Gets the schedule control that hold this place holder for the schedule grid printing.
        /// </summary>
        public UltraScheduleControlBase ScheduleControl
        {
            // Resolved on every call, so changing PlaceHolderType switches the control returned.
            get { return this.PrintDocument.GetPlaceHolderControl(this.placeHolderType); }
        }

        internal SchedulePlaceHolderType PlaceHolderType
        { 
            get{return this.placeHolderType;}
            set{this.placeHolderType = value;}
        }

        /// <summary>
        /// Gets a value indicating whether the printing engine should draw the element. 
        /// </summary>
        /// <remarks>
        /// <para class="body">This will return false for schedule control place holder ui elements.</para>
        /// </remarks>
        public override bool IsElementDrawn
        {
            // The place holder only reserves space; whatever fills it is drawn separately.
            get { return false; }
        }
        #endregion // Properties
    }
}
