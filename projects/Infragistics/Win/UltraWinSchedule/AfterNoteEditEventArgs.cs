/*
 * Event data for after a note is edited. It holds the note and the string value from before the
 * edit, both set once in the constructor and exposed read-only.
 */
using System;



namespace Infragistics.Win.UltraWinSchedule
{    
    public class AfterNoteEditEventArgs : System.EventArgs
    {
        private UltraMonthViewSingleBase control = null;
        private Note note = null;
        /// <summary>
        /// Starts empty, but the constructor replaces it with the passed value, which may be null.
        /// </summary>
        private string oldValue = "";

        public AfterNoteEditEventArgs( UltraMonthViewSingleBase control, Note note, string oldValue )
        {
            this.control = control;
            this.note = note;
            this.oldValue = oldValue;
        }

        public Note Note
        {
            get
            {
                return this.note;
            }
        }

        public string OldValue
        {
            get
            {
                return this.oldValue;
            }
        }
    }
}
