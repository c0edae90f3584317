/*
 * Cancelable event data raised before activities are deleted. Besides the inherited Cancel flag,
 * handlers can switch off the deletion prompt through DisplayPromptMsg.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeActivitiesDeletedEventArgs: System.ComponentModel.CancelEventArgs
	{
        private UltraMonthViewSingleBase control = null;
        /// <summary>
        /// Defaults to true, so the prompt is shown unless a handler sets this to false.
        /// </summary>
        private bool displayPromptMsg = true;

        public BeforeActivitiesDeletedEventArgs(UltraMonthViewSingleBase control)
        {
            this.control = control;
        }

        public bool DisplayPromptMsg
        {
            get
            {
                return this.displayPromptMsg;
            }
            set
            {
                this.displayPromptMsg = value;
            }
        }
    }
}
