using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
    /// <summary>
    /// Represents the container of the UIElement tree for the grid area
    /// </summary>
    public class GridAreaUIElement : ContainerUIElementBase
    {
        private DataAreaUIElement dataAreaElement = null;

        /// <summary>
        /// Constructor. Initializes a new instance of GridAreaUIElement.
        /// </summary>
        /// <param name="controlElement">UIElement hierarchy for the grid control.</param>
        public GridAreaUIElement(UltraGanttViewUIElement controlElement) 
            : base(controlElement)
        { 
        }

        /// <summary>
        /// Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Dropping the collection lets ChildElements build a new one, so the data area is
            // added once per layout pass instead of accumulating.
            this.childElementsCollection = null;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            Rectangle dataAreaRect = rectInsideBorders;
            
            GanttViewGrid ganttViewGrid = this.Grid;

            // The data area is created once and reused on later passes; this dereferences the
            // grid, so it assumes the owning control is an UltraGanttView with a grid.
            if (null == this.dataAreaElement)
                this.dataAreaElement = new DataAreaUIElement(this, ganttViewGrid.DisplayLayout);
            
            if (null != this.dataAreaElement)
            {
                // The data area fills the whole area inside the borders.
                this.dataAreaElement.Rect = dataAreaRect;
                this.ChildElements.Add(this.dataAreaElement);
            }
        }

        /// <summary>
        /// Initializes the appearance of given appearance object
        /// </summary>
        /// <param name="appearance">Appearance that needs to be initialized</param>
        /// <param name="requestedProps">Flags telling the appearance about properties requested for finishing</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            appearance.ForeColor = Color.Black;
            appearance.TextHAlign = HAlign.Center;
            appearance.TextVAlign = VAlign.Middle;

            // These flags are cleared so that later resolution does not overwrite the values set
            // just above.
            requestedProps &= ~AppearancePropFlags.ForeColor;
            requestedProps &= ~AppearancePropFlags.TextHAlign;
            requestedProps &= ~AppearancePropFlags.TextVAlign;
        }

        private UltraGanttView GanttView
        {
            get { return this.Control as UltraGanttView; }
        }

        private GanttViewGrid Grid
        {
            get
            {
                UltraGanttView view = this.GanttView;
                if( view == null )
                    return null;
                return view.Grid;
            }
        }
    }
	
}
