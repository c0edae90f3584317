/*
 * Splits the printed legend band into two side-by-side children: a details area on the left, whose
 * width comes from the print control's LegendMetrics, and a key area that fills the rest. Both
 * children are created lazily, held in fields and re-added on every layout pass, so the same
 * instances persist across layouts.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    #region GanttViewLegendUIElement

    /// <summary>
    /// Legend ui element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewLegendUIElement : UIElement
    {
        #region Member Variables

        private GanttViewLegendKeyUIElement keyUIElement;
        private GanttViewLegendDetailsUIElement detailsUIElement;

        #endregion Member Variables

        #region Constructor (internal)

        internal GanttViewLegendUIElement(GanttViewPrintControlUIElement parent)
            : base(parent)
        { }

        #endregion Constructor

        #region Base Class Overrides

        #region PositionChildElements [Overridden Method]
        /// <summary>
        /// Called when the UIElement is repositioning its children, which will happen right before its Draw method is invoked. 
        /// </summary>
        protected override void PositionChildElements()
        {
            // The children are cleared on each pass and the cached instances are re-added. Nothing
            // is added when the control or the calculated metrics are missing.
            this.ChildElements.Clear();

            Rectangle bounds = this.RectInsideBorders;

            // This is a direct cast, unlike the as-cast used by the PrintControl property.
            UltraGanttViewPrintControl printControl = (UltraGanttViewPrintControl)this.Control;

            if (null == printControl)
                return;

            LegendMetrics metrics = printControl.LegendMetrics;

            if (!metrics.HasCalculated)
                return;

            // For example, with bounds at X 0 and 500 wide and a details width of 150, the details
            // area covers 0–150 and the key area starts at X 150 with a width of 350.
            int detailsWidth = metrics.DetailsAreaWidth;

            Rectangle detailsBounds = new Rectangle(bounds.X, bounds.Y, detailsWidth, bounds.Height);
            this.DetailsUIElement.Rect = detailsBounds;
            this.ChildElements.Add(this.DetailsUIElement);

            bounds.Offset(detailsWidth, 0);
            bounds.Width -= detailsWidth;

            Rectangle keyBounds = bounds;
            this.KeyUIElement.Rect = keyBounds;
            this.ChildElements.Add(this.KeyUIElement);
        }
        #endregion PositionChildElements


        #endregion //Base Class Overrides

        #region Private/Internal Properties

        #region DetailsUIElement
        /// <summary>
        /// Creates the details element with this element as its parent on first access. Later
        /// accesses return the same instance.
        /// </summary>
        private GanttViewLegendDetailsUIElement DetailsUIElement
        {
            get
            {
                if (null == this.detailsUIElement)
                    this.detailsUIElement = new GanttViewLegendDetailsUIElement(this);

                return this.detailsUIElement;
            }
        }
        #endregion DetailsUIElement

        #region KeyUIElement
        /// <summary>
        /// Lazily creates and then reuses the key element, which itself caches the placeholder
        /// tasks used for its sample bars.
        /// </summary>
        private GanttViewLegendKeyUIElement KeyUIElement
        {
            get
            {
                if (null == this.keyUIElement)
                    this.keyUIElement = new GanttViewLegendKeyUIElement(this);

                return this.keyUIElement;
            }
        }
        #endregion KeyUIElement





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
                return this.PrintControl.PrintDocument;
            }
        }
        #endregion PrintDocument





        #endregion Private Properties


    }
    #endregion GanttViewLegendUIElement
}
