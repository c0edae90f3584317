/*
 * Cancelable event data raised before a note is edited. It exposes the note given at construction
 * alongside the Cancel flag inherited from CancelEventArgs.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeNoteEditEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraMonthViewSingleBase control = null;
        private Note note = null;

        public BeforeNoteEditEventArgs( UltraMonthViewSingleBase control, Note note )
        {
            this.control = control;
            this.note = note;
        }

        public Note Note
        {
            get
            {
                return this.note;
            }
        }
    }
}
