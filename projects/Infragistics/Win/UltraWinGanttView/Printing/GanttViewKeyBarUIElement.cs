using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    /// <summary>
    /// Bar element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewKeyBarUIElement : UIElement
    {
        #region Contructor (internal)

        /// <summary>
        /// Bordered box with no content or layout of its own.
        /// </summary>
        internal GanttViewKeyBarUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region UIElement overrides

        #region BorderSides [Overridden Property]
        /// <summary>
        /// Indicates which borders are drawn for this element. The sides are shown completely if they are drawn.
        /// </summary>
        /// <value>Border3DSide value representing the border sides</value>
        public override Border3DSide BorderSides
        {
            get
            {
                // All four sides get a solid border.
                return Border3DSide.All;
            }
        }
        #endregion BorderSides

        #region BorderStyle [Overridden Property]
        /// <summary>
        /// Returns the border style, non-rectangular in appearance.
        /// </summary>
        /// <value>Border3DStyle value, it returns border style.</value>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }
        #endregion BorderStyle

        #endregion UIElement overrides
    }
}
