/*
 * Root element of the Gantt view print control. It stacks a placeholder area for the Gantt view at
 * the top and, when the legend is shown, a legend band anchored to the bottom. The legend height
 * comes from the control's LegendMetrics. The Gantt view area height is either the control's
 * explicit GanttViewHeight or whatever space the legend leaves. Both children are reused between
 * layout passes through ExtractExistingElement.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.UltraWinGanttView.Printing
{
    /// <summary>
    /// Print Control Element for the <see cref="UltraGanttViewPrintControl"/>.
    /// </summary>
    public class GanttViewPrintControlUIElement : ControlUIElementBase
    {
        #region Member Variables

        private const int projectInfoHeightPercent = 10;

        #endregion Member Variables

        #region Constructor

        internal GanttViewPrintControlUIElement(UltraGanttViewPrintControl control)
            : base(control, control)
        {
        }

        #endregion Constructor

        #region UIElement overrides

        #region BorderStyle [Overridden Property]
        /// <summary>
        /// Returns the Border Style for this element. Overridden to specify a default border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }

            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion BorderStyle 

        #region IsPrint [Overridden Property]
        /// <summary>
        /// Returns true since this is the root element for the PrintControl.
        /// </summary>
        public override bool IsPrint
        {
            // Always true, marking this element tree as a print rendering.
            get { return true; }
        }
        #endregion IsPrint

        #region PositionChildElements
        /// <summary>
        /// Determines where the items in ArrayList will be positioned, ensuring that the elements will appear in the correct place 
        /// and not overlap. 
        /// </summary>
        protected override void PositionChildElements()
        { 
            Rectangle rect = this.Rect;

            UltraGanttViewPrintControl control = this.PrintControl;

            bool showLegend = control.ShowLegend;            
            // A hidden legend takes no height, so the Gantt view area can take the full element
            // height.
            int legendHeight = showLegend ? control.LegendMetrics.RequiredHeight : 0;

            // A GanttViewHeight of 0 means "fill the remaining space": an element 800 high with a
            // 120-high legend gives the Gantt view 680. Any other value is used as is, whatever
            // the legend height.
            int ganttViewHeight = 0 != control.GanttViewHeight ? control.GanttViewHeight : rect.Height - legendHeight;
            Rectangle placeHolderRect = new Rectangle(rect.X, rect.Y, rect.Width, ganttViewHeight);

            // The old collection is detached so ChildElements starts empty, and matching old
            // elements are pulled out of it and reused.
            UIElementsCollection oldElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // The placeholder is added only when ShowGanttView is set, and its rectangle always
            // starts at the top of this element.
            if (control.ShowGanttView)
            {
                GanttViewControlPlaceHolderUIElement gvElement = ExtractExistingElement(
                    oldElements, typeof(GanttViewControlPlaceHolderUIElement), true) as GanttViewControlPlaceHolderUIElement;

                if (null == gvElement)
                    gvElement = new GanttViewControlPlaceHolderUIElement(this);

                gvElement.Rect = placeHolderRect;
                this.ChildElements.Add(gvElement);
            }

            if (showLegend)
            {
                GanttViewLegendUIElement legendElement = ExtractExistingElement(
                    oldElements, typeof(GanttViewLegendUIElement), true) as GanttViewLegendUIElement;

                if (null == legendElement)
                    legendElement = new GanttViewLegendUIElement(this);

                Rectangle originalRect = this.Rect;

                // The legend is anchored to the bottom edge. With a Bottom of 800 and a legend
                // height of 120, it spans y 680–800 at full width.
                rect = new Rectangle(originalRect.X, this.Rect.Bottom - legendHeight, this.Rect.Width, legendHeight);
                legendElement.Rect = rect;
                this.ChildElements.Add(legendElement);
            }
        }
        #endregion PositionChildElements
        #endregion UIElement overrides

        #region Private Properties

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


        #region PrintColorMode
        /// <summary>
        /// Indiciates whether to print in color or grayscale
        /// </summary>
        public override Infragistics.Win.ColorRenderMode PrintColorMode
        {
            // The color mode comes from the print document's PrintColorStyle, read through the
            // print control.
            get { return this.PrintDocument.PrintColorStyle; }
        }
        #endregion PrintColorMode


        #endregion Private Properties
    }
}
