using Infragistics.Win.UltraWinGanttView;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    /// <summary>
    /// Control element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewControlPlaceHolderUIElement : UIElement
    {
        #region Constructor (internal)

        /// <summary>
        /// This element only reserves the rectangle where the Gantt view is printed; it draws
        /// nothing itself.
        /// </summary>
        internal GanttViewControlPlaceHolderUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region UIElement overrides

        #region IsElementDrawn [Overridden]
        /// <summary>
        /// Returns a boolean indicating whether the element is being drawn at the current time. 
        /// </summary>
        /// <returns>IsElementDrawn value. Overridden to return false so this element will not be drawn at anytime.</returns>
        public override bool IsElementDrawn
        {
            get
            {
                // Always false, so the element is never painted.
                return false;
            }
        }
        #endregion IsElementDrawn

        #endregion UIElement overrides

        #region Private Members

        #region PrintControl

        private UltraGanttViewPrintControl PrintControl
        {
            get { return this.Control as UltraGanttViewPrintControl; }
        }

        #endregion PrintControl

        #region PrintDocument

        private UltraGanttViewPrintDocument PrintDocument
        {
            get
            {
                // Throws if the owning control is not an UltraGanttViewPrintControl, because the
                // cast above then yields null.
                return this.PrintControl.PrintDocument;
            }
        }

        #endregion PrintDocument

        #endregion Private Members

        #region Public Members

        #region GanttView

        /// <summary>
        /// Returns the <see cref="UltraGanttView"/> object corresponding the the Place Holder control
        /// </summary>
        public UltraGanttView GanttView
        {
            get
            {
                // The view is supplied by the print document, not held by this element.
                return this.PrintDocument.GetPlaceHolderControl();
            }
        }

        #endregion GanttView

        #endregion Public Members
    }
}
