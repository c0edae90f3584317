using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region KeyActionMapping Class

	/// <summary>
	/// Represents a class used to associate keys with actions.  These objects are used to provide key binding capabilities that will enable an <see cref="UltraMonthViewMulti"/> control to programmatically perform actions in response to certain user input.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>KeyActionMappings</b> correspond to one or more keystrokes (e.g. a <b>'A'</b> key and/or <b>'Ctrl'</b> key) and there is one for each possible <see cref="MonthViewMultiAction"/> that can be performed by an control. By default, there will be a list of <b>KeyActionMappings</b> for an <b>UltraMonthViewMulti</b> that contains 1 mapping for each possible <b>MonthViewMultiAction</b>. A mapping is made up of the following items:
	/// <list type="table">
	/// <item>
	/// <description>Key Code</description>
	/// <description>The key (i.e. <see cref="System.Windows.Forms.Keys.A"/>) that identifies the key marking for a key on a keyboard (such as <b>'A'</b>, <b>'B'</b>, etc...) When using this key with other actions (such as CTRL+A) the 'A' key would be specified in the <see cref="KeyActionMapping.KeyCode"/> property, while the 'CTRL' key would be specified in the  <see cref="KeyActionMapping.SpecialKeysRequired"/> property.</description>
	/// </item>
	/// <item>
	/// <description>Action Code</description>
	/// <description>Corresponds to the action that will be performed if this mapping is used (such as <b>MonthViewMultiAction.SelectAll</b>, <b>MonthViewMultiAction.ScrollToNearest15Minutes</b>, etc...)</description>
	/// </item>
	/// <item>
	/// <description>Disallowed State</description>
	/// <description>Sets a requirement that the currently set <see cref="MonthViewMultiState"/>(s) do not include any of the bit-wise comparable <see cref="MonthViewMultiState"/> masks.  If so, the action will not be performed.</description>
	/// </item>
	/// <item>
	/// <description>Required State</description>
	/// <description>Sets a requirement that the currently set <see cref="MonthViewMultiState"/>(s) include all of the bit-wise comparable <see cref="MonthViewMultiState"/> masks.  If not, the action will not be performed.</description>
	/// </item>
	/// <item>
	/// <description>Disallowed Special Keys</description>
	/// <description>Sets a requirement that the currently pressed <see cref="SpecialKeys"/>(s) do not include any of the set <see cref="SpecialKeys"/>. If so, the action will not be performed.</description>
	/// </item>
	/// <item>
	/// <description>Required Special Keys</description>
	/// <description>Sets a requirement that the currently pressed <see cref="SpecialKeys"/>(s) include all of the set <see cref="SpecialKeys"/>.  If not, the action will not be performed.</description>
	/// </item>
	/// </list>
	/// </para>
	/// </remarks>
	public class KeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// A public constructor that sets the properties for the mapping and validates the values provided.
		/// </summary>
		/// <param name="keyCode">Represents the key (i.e. <see cref="System.Windows.Forms.Keys.A"/>) that identifies the key marking for a key on a keyboard (such as <b>'A'</b>, <b>'B'</b>, etc...) When using this key with other actions (such as CTRL+A) the 'A' key would be specified in the <see cref="KeyActionMapping.KeyCode"/> property, while the 'CTRL' key would be specified in the  <see cref="KeyActionMapping.SpecialKeysRequired"/> property.</param>
		/// <param name="actionCode">Corresponds to the action that will be performed if this mapping is used (such as <b>MonthViewMultiAction.SelectAll</b>, <b>MonthViewMultiAction.ScrollToNearest15Minutes</b>, etc...)</param>
		/// <param name="stateDisallowed">Sets a requirement that the currently set <see cref="MonthViewMultiState"/>(s) do not include any of the bit-wise comparable <see cref="MonthViewMultiState"/> masks.  If so, the action will not be performed.</param>
		/// <param name="stateRequired">Sets a requirement that the currently set <see cref="MonthViewMultiState"/>(s) include all of the bit-wise comparable <see cref="MonthViewMultiState"/> masks.  If not, the action will not be performed.</param>
		/// <param name="specialKeysDisallowed">Sets a requirement that the currently pressed <see cref="SpecialKeys"/>(s) do not include any of the set <see cref="SpecialKeys"/>. If so, the action will not be performed.</param>
		/// <param name="specialKeysRequired">Sets a requirement that the currently pressed <see cref="SpecialKeys"/>(s) include all of the set <see cref="SpecialKeys"/>.  If not, the action will not be performed.</param>
		public KeyActionMapping( System.Windows.Forms.Keys keyCode, MonthViewMultiAction actionCode, MonthViewMultiState stateDisallowed, MonthViewMultiState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
		#endregion Constructor

		#region Properties

		#region Public

		#region ActionCode

		/// <summary>
		/// Returns/sets a value representing the <see cref="MonthViewMultiAction"/> that will be performed in response to this mapping.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction.None)]
		[Description("Returns/sets a value representing the MonthViewMultiAction that will be performed in response to this mapping")]
		[LocalizedCategory("Category_Behavior")]
		public new MonthViewMultiAction ActionCode
		{
			// The base stores the action untyped, so the getter casts it back to
			// MonthViewMultiAction; a stored value outside the enum's defined members comes back
			// unchanged as that number.
			get { return (MonthViewMultiAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		#endregion ActionCode

		#region StateRequired

		/// <summary>
		/// Returns/sets a value representing the state required for the <see cref="KeyActionMapping.ActionCode"/> to be performed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>StateRequired</b> represents any bit-wise comparable <see cref="MonthViewMultiState"/> combination that would need to exist in order for the action to be performed.  If the current value of <see cref="UltraMonthViewMultiBase.State"/> does not include all of the bit-wise comparable <i>Required</i> states then the action will not be performed.
		/// </para>
		/// </remarks>
		/// <seealso cref="KeyActionMapping.ActionCode"/>
		/// <seealso cref="KeyActionMapping.StateDisallowed"/>
		/// <seealso cref="UltraMonthViewMultiBase.State"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiState.None)]
		[Description("Returns/sets a value representing the state required for the Action to be performed")]
		[LocalizedCategory("Category_Behavior")]
		public new MonthViewMultiState StateRequired
		{
			// States are held by the base as a long bit mask so that one base class can serve
			// several controls' state enums; the cast back and forth loses no bits.
			get { return (MonthViewMultiState)base.StateRequired; }
			// Every bit set here must also be set in the control's current state, otherwise the
			// mapping is skipped; None requires nothing.
			set { base.StateRequired = (long)value; }
		}

		#endregion StateRequired

		#region StateDisallowed

		/// <summary>
		/// Returns/sets a value representing the state disallowed while performing the <see cref="KeyActionMapping.ActionCode"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>StateDisallowed</b> represents any bit-wise comparable <see cref="MonthViewMultiState"/> combination that should not exist in order for the action to be performed.  If the current value of <see cref="UltraMonthViewMultiBase.State"/> contains any of the bit-wise comparable <i>Disallowed</i> states then the action will not be performed.
		/// </para>
		/// </remarks>
		/// <seealso cref="KeyActionMapping.ActionCode"/>
		/// <seealso cref="KeyActionMapping.StateRequired"/>
		/// <seealso cref="UltraMonthViewMultiBase.State"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiState.None)]
		[Description("Returns/sets a value representing the state disallowed while performing the Action")]
		[LocalizedCategory("Category_Behavior")]
		public new MonthViewMultiState StateDisallowed
		{
			// If any bit set here is also set in the control's current state, the mapping is
			// skipped, so None never blocks the action.
			get { return (MonthViewMultiState)base.StateDisallowed; }
			// The value is widened to long to match the base's storage, as in StateRequired.
			set { base.StateDisallowed = (long)value; }
		}

		#endregion StateDisallowed

		#endregion Public
		#endregion Properties
	}

	#endregion KeyActionMapping Class
}
