using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    #region GanttViewLegendDetailsUIElement

    /// <summary>
    /// Details legend area ui element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewLegendDetailsUIElement : UIElement
    {
        #region Constructor (internal)

        internal GanttViewLegendDetailsUIElement(UIElement parent)
            : base(parent)
        { }

        #endregion Constructor

        #region Base Class Overrides
		        
		#region BorderSides [Overridden Property]
            /// <summary>
            /// Indicates which borders are drawn for this element. The sides are shown completely if they are drawn.
            /// </summary>
            /// <value>Border3DSide value, drawing rectangle border sides</value>
            /// <returns>Border3DSide value, drawing rectangle border sides</returns>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }
        #endregion BorderSides

        #region BorderStyle [Overridden Property]
            /// <summary>
            /// Returns the border style, non-rectangular in appearance.
            /// </summary>
            /// <value>Border3DStyle value, it represents the border style.</value>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }
        #endregion BorderStyle

		#region DrawForeground
            /// <summary>
            /// Draws the element's foreground.
            /// </summary>
            /// <param name="drawParams">Parameters that control how the element is drawn</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraGanttViewPrintDocument doc = this.UltraGanttViewPrintDocument;

            // Without a document there are no legend settings to draw from, so nothing is drawn.
            if (null == doc)
                return;

            Rectangle rect = this.RectInsideBorders;
            // Moves the text 4 pixels inside the border on every side; for example a 200x60 area
            // becomes 192x52.
            rect.Inflate(-4, -4);

            DetailsAreaSettings settings = doc.LegendSettings.DetailsAreaSettings;

            string txt = settings.GetFormattedTextLeft();

            if (!string.IsNullOrEmpty(txt))
            {
                drawParams.AppearanceData.TextHAlign = HAlign.Left;
                // Left, center and right text all share one rectangle and differ only in
                // alignment, so long strings can overlap each other.
                drawParams.DrawString(rect, txt, true, true);
            }

            txt = settings.GetFormattedTextCenter();
            if (!string.IsNullOrEmpty(txt))
            {
				// The alignment is set before each draw because the three strings share one
				// appearance.
				drawParams.AppearanceData.TextHAlign = HAlign.Center; 
                drawParams.DrawString(rect, txt, true, true);
            }

            txt = settings.GetFormattedTextRight();
            if (!string.IsNullOrEmpty(txt))
            {
                drawParams.AppearanceData.TextHAlign = HAlign.Right;
                drawParams.DrawString(rect, txt, true, true);
            }
        }
        #endregion DrawForeground

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance of the element.
        /// </summary>
        /// <param name="appearance">The appearance to resolve properties with.</param>
        /// <param name="requestedProps">The requested properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The document's legend details appearance is resolved before the base defaults; it is
            // skipped if no print document is found.
            UltraGanttViewPrintDocument doc = this.UltraGanttViewPrintDocument;
            if (null != doc)
                doc.ResolveLegendDetailsAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements
            /// <summary>
            /// Called when the UIElement is repositioning its children, which will happen right before its Draw method is invoked. 
            /// </summary>
        protected override void PositionChildElements()
        {
            // No child elements of its own; only the base behavior runs.
            base.PositionChildElements();
        } 
        #endregion PositionChildElements

		#endregion //Base Class Overrides

        #region Private Members

		#region UltraGanttViewPrintControl
		/// <summary>
        /// Returns the corresponding control, the UltraGanttViewPrintControl/>
        /// </summary>
        private UltraGanttViewPrintControl UltraGanttViewPrintControl 
        { 
            get { return this.Control as UltraGanttViewPrintControl; }
        }
		#endregion UltraGanttViewPrintControl

		#region UltraGanttViewPrintDocument
		/// <summary>
        /// Returns the corresponding <see cref="UltraGanttViewPrintDocument"/>
        /// </summary>
        private UltraGanttViewPrintDocument UltraGanttViewPrintDocument 
        {
            get
            {
                UltraGanttViewPrintControl control = this.UltraGanttViewPrintControl;
                
                // Null when the element is not hosted in a print control.
                UltraGanttViewPrintDocument result = null != control ? 
                                                      control.PrintDocument : 
                                                      null;

                if (null == result)
                    return null;

                return result;
            }
        }

		#endregion UltraGanttViewPrintDocument

        #endregion Private Members
    }

    #endregion GanttViewLegendDetailsUIElement
}
