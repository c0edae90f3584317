using Infragistics.Shared;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// A control used to print calendar information.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The <b>UltraPrintcontrol</b> encapsulates the <see cref="Infragistics.Win.UltraWinSchedule.Printing.SchedulePrintControlUIElement"/> and the within it the template of the printed <see cref="UltraScheduleControlBase"/>.
    /// </para>
    /// <seealso cref="UltraSchedulePrintDocument"/>
    /// <seealso cref="Infragistics.Win.UltraWinSchedule.Printing.SchedulePrintControlUIElement"/>
    /// </remarks>
    [System.ComponentModel.ToolboxItem(false)]
    public class UltraSchedulePrintControl : UltraControlBase 
    {
        #region Properties

        internal UltraSchedulePrintDocument PrintDocument
        {
            get { return this.document; }
        }

        #endregion // Properties

        #region Infrastructure
        
        /// <summary>
        /// Set once at construction; the element and placeholders read the document through this
        /// control.
        /// </summary>
        private UltraSchedulePrintDocument document;
        private SchedulePrintControlUIElement controlElement;

        /// <summary>
        /// Only the print document creates this control, and the element is built here so
        /// ControlUIElement is never null.
        /// </summary>
        internal UltraSchedulePrintControl(UltraSchedulePrintDocument printDocument)
        {
            this.document = printDocument;
            this.controlElement = new SchedulePrintControlUIElement(this);
        }

        /// <summary>
        /// Returns the control's UIElement. 
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get{ return this.controlElement; }
        }

        #endregion // Infrastructure
    }
}
