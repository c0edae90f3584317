using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides a class to hold and detect the scope of a mapping.
	/// </summary>
	public class UltraDayViewKeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDayViewKeyActionMapping"/>
		/// </summary>
		/// <param name="keyCode">The <see cref="System.Windows.Forms.Keys"/></param>
		/// <param name="actionCode">The <see cref="UltraDayViewAction"/></param>
		/// <param name="stateDisallowed">A <see cref="UltraDayViewState"/> that indicates the disallowed state for this mapping. If occurring in a disallowed state, this mapping will be ignored.</param>
		/// <param name="stateRequired">A <see cref="UltraDayViewState"/> that indicates the required state for this mapping.</param>
		/// <param name="specialKeysDisallowed">A <see cref="SpecialKeys"/> that indicates the disallowed <see cref="SpecialKeys"/> for this mapping.</param>
		/// <param name="specialKeysRequired">A <see cref="SpecialKeys"/> that indicates the required <see cref="SpecialKeys"/> for this mapping.</param>
		public UltraDayViewKeyActionMapping( System.Windows.Forms.Keys keyCode, UltraDayViewAction actionCode, UltraDayViewState stateDisallowed, UltraDayViewState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#endregion Constructor

		#region Properties

		#region ActionCode

		/// <summary>
		/// The <see cref="UltraDayViewAction"/> to be executed when the <see cref="KeyActionMappingBase.KeyCode"/> specified occurs.
		/// </summary>
		public UltraDayViewAction ActionCode
		{
			get
			{
				// The base class stores the action without a type; this property casts it back to
				// UltraDayViewAction.
				return (UltraDayViewAction)base.ActionCode;
			}
			set
			{
				// Only named UltraDayViewAction values are accepted. A combined or out-of-range
				// value throws ArgumentException.
				if ( !Enum.IsDefined( typeof( UltraDayViewAction ), value ) )
					throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_84" ) );
				base.ActionCode = value;
			}
		}
		#endregion ActionCode

		#region StateDisallowed

		/// <summary>
		/// The <see cref="UltraDayViewState"/> during which this mapping should not be processed. Please note, that StatesDisallowed take precedence over StatesRequired.
		/// </summary>
		public UltraDayViewState StateDisallowed
		{
			get
			{
				return (UltraDayViewState)base.StateDisallowed;
			}
			set
			{
				// States are stored as long in the base class. The setter does no check, unlike
				// ActionCode.
				base.StateDisallowed = (long)value;
			}
		}
		#endregion StateDisallowed

		#region StateRequired

		/// <summary>
		/// The <see cref="UltraDayViewState"/> that is required in order for this mapping to be processed. Please note, that StatesDisallowed take precedence over StatesRequired.
		/// </summary>
		public UltraDayViewState StateRequired
		{
			get
			{
				return (UltraDayViewState)base.StateRequired;
			}
			set
			{
				base.StateRequired = (long)value;
			}
		}
		#endregion StateRequired
		#endregion Properties
	}
}
