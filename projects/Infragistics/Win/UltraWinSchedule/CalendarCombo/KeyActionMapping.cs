using Infragistics.Win;
using System.Windows.Forms;
using System.Collections;
using KeyDataLevelLinkedList=System.Collections.Generic.LinkedList<System.Collections.ICollection>;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region KeyActionMapping class

	/// <summary>
	/// Represents a key which may appear in a <see cref="KeyActionMappingsCollection"/> as it describes the action to perform when unhandled by embeddable element
    /// </summary>
    /// <seealso cref="KeyActionMappingsCollection"/>
    public class KeyActionMapping : KeyActionMappingBase
    {
        /// <summary>
        /// Creates a new instance of the <see cref="KeyActionMapping"/>.
        /// </summary>
        public KeyActionMapping(System.Windows.Forms.Keys keyCode, CalendarComboAction actionCode, CalendarComboState stateDisallowed, CalendarComboState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
        : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
        {			
        }

        /// <summary>
        /// Returns or sets the <em>action</em> to take
        /// </summary>
        public new CalendarComboAction ActionCode
        {
            get
            {
                return (CalendarComboAction)base.ActionCode;
            }
            set
            {
                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Returns or sets the <see cref="CalendarComboState"/> which may NOT be true and, if true, will prevent the action from being taken.
        /// </summary>
        public new CalendarComboState StateDisallowed 
        {
            get
            {
                return (CalendarComboState)base.StateDisallowed;
            }
            set
            {
                base.StateDisallowed = (long)value;
            }
        }

        /// <summary>
        /// Returns or sets the <see cref="CalendarComboState"/> which must be TRUE and, if not true, will prevent the action from being taken.
        /// </summary>
        public new CalendarComboState StateRequired 
        {
            get
            {
                return (CalendarComboState)base.StateRequired;
            }
            set
            {
                base.StateRequired = (long)value;
            }
        }

    }

	#endregion // KeyActionMapping class
}
