using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// An object describing a key and the actions it is tied to.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for the KeyActionMapping class.
        /// </summary>
        public KeyActionMapping(System.Windows.Forms.Keys keyCode, UltraMonthViewSingleAction actionCode, UltraMonthViewSingleState stateDisallowed, UltraMonthViewSingleState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired) { }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the ActionCode property.  This property is of type enum specific to the control.
        /// </summary>
        public new UltraMonthViewSingleAction ActionCode
        {
            // The getter casts the stored action code back to the control's enum; the setter
            // rejects values outside that enum so the base never holds an action this control
            // cannot perform.
            get
            {
                return (UltraMonthViewSingleAction)base.ActionCode;
            }
            set
            {
				// Enum.IsDefined checks the exact value, so a bitwise combination of members is
				// rejected even if each member is defined.
				if (!Enum.IsDefined(typeof(UltraMonthViewSingleAction), value))
					throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_98"));

                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the UltraMonthViewSingleState that may not be true when the key combo is pressed.
        /// </summary>
        public new UltraMonthViewSingleState StateDisallowed
        {
            get
            {
                // State flags are stored as long in the base so one base class can serve several
                // controls; the cast restores this control's state enum.
                return (UltraMonthViewSingleState)base.StateDisallowed;
            }
            set
            {
                // Any combination of flags is accepted here, with no range check unlike
                // ActionCode.
                base.StateDisallowed = (long)value;
            }
        }

        /// <summary>
        /// Gets or sets the UltraMonthViewSingleState that must be true when the key combo is pressed.
        /// </summary>
        public new UltraMonthViewSingleState StateRequired
        {
            get
            {
                return (UltraMonthViewSingleState)base.StateRequired;
            }
            set
            {
                base.StateRequired = (long)value;
            }
        }

        #endregion //Properties
    }
}
