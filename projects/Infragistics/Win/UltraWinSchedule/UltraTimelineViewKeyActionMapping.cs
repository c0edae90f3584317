#region Using directives

using System;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.TimelineView;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	///  A collection class containing instances of the <see cref="KeyActionMapping"/> class.
	/// </summary>
	/// <seealso cref="TimelineView.UltraTimelineViewControl"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControl.KeyActionMappings"/>
    public class UltraTimelineViewKeyActionMapping : KeyActionMappingBase
	{
		#region Constructor

		 /// <summary>
		 /// <see cref="UltraTimelineViewKeyActionMapping"/> Constructor.
		 /// </summary>
		 /// <param name="keyCode"><see cref="KeyActionMapping.KeyCode"/>.</param>
		 /// <param name="actionCode"><see cref="UltraTimelineViewAction"/>.</param>
		 /// <param name="stateDisallowed"><see cref="UltraTimelineViewState"/>.</param>
		 /// <param name="stateRequired"><see cref="UltraTimelineViewState"/>.</param>
		 /// <param name="specialKeysDisallowed"><see cref="SpecialKeys"/>.</param>
		 /// <param name="specialKeysRequired"><see cref="SpecialKeys"/>.</param>
		public UltraTimelineViewKeyActionMapping( Keys keyCode, UltraTimelineViewAction actionCode, UltraTimelineViewState stateDisallowed, UltraTimelineViewState stateRequired, 
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, 
            specialKeysDisallowed, specialKeysRequired ) 
		{
		}

		#endregion // Constructor
		
		#region Properties

		#region ActionCode

		/// <summary>
		/// Gets or sets the <see cref="UltraTimelineViewAction"/> associated with the mapping.
		/// </summary>
		/// <remarks>
		/// <markup>
		/// <p class="body">Please see the <b><see cref="KeyActionMapping"/> - Class</b> topic for examples of how to use this property.</p>
		/// </markup>
		/// </remarks>
		/// <value>
		///  One of the values of the <see cref="UltraTimelineViewAction"/> enum.
		/// </value>
		/// <exception cref="NotSupportedException">The property cannot be written to.</exception>
		/// <seealso cref="UltraTimelineViewAction"/>
		public new UltraTimelineViewAction ActionCode
		{
			// Reinterprets the base action code as the timeline enum; it is valid only because the
			// constructor accepts only UltraTimelineViewAction values.
			get
			{
				return (UltraTimelineViewAction)base.ActionCode;
			}
			// The mapping is fixed after construction; any assignment throws, so a different
			// action needs a new mapping instance.
			set
			{
				throw new NotSupportedException();
			}

		}

		#endregion // ActionCode
		
		#region StateDisallowed

		/// <summary>
		/// Gets or sets the <see cref="UltraTimelineViewState"/> conditions under which 
		/// the action associated with the mapping will not be executed. 
		/// </summary>
		/// <remarks>
		/// <markup>
		/// <p class="body">Please see the <b><see cref="KeyActionMapping"/> - Class</b> topic for examples of how to use this property.</p>
		/// </markup>
		/// </remarks>
		/// <value>
		///  One or more (bit-wise combination) of the values of the <see cref="UltraTimelineViewState"/>  enum.
		/// </value>
		/// <exception cref="NotSupportedException">The property cannot be written to.</exception>
		/// <seealso cref="UltraTimelineViewState"/>
		/// <seealso cref="StateRequired"/>
		public new UltraTimelineViewState StateDisallowed
		{
			// The state flags are stored as a long in the base and cast back here; this works
			// because the constructor widened UltraTimelineViewState to long.
			get
			{
				return (UltraTimelineViewState)base.StateDisallowed;
			}
			// Read-only in practice: any assignment throws NotSupportedException, even though the
			// property has a setter.
			set
			{
				throw new NotSupportedException();
			}

		}

		#endregion // StateDisallowed
		
		#region StateRequired

		/// <summary>
		/// Gets or sets the <see cref="UltraTimelineViewState"/> conditions required in order 
		/// for the action associated with the mapping to be executed. 
		/// </summary>
		/// <remarks>
		/// <markup>
		/// <p class="body">Please see the <b><see cref="KeyActionMapping"/> - Class</b> topic for examples of how to use this property.</p>
		/// </markup>
		/// </remarks>
		/// <value>
		///  One or more (bit-wise combination) of the values of the <see cref="UltraTimelineViewState"/>  enum.
		/// </value>
		/// <exception cref="NotSupportedException">The property cannot be written to.</exception>
		/// <seealso cref="UltraTimelineViewState"/>
		/// <seealso cref="StateDisallowed"/>
		public new UltraTimelineViewState StateRequired
		{
			get
			{
				return (UltraTimelineViewState)base.StateRequired;
			}
			// Read-only in practice: any assignment throws NotSupportedException, even though the
			// property has a setter.
			set
			{
				throw new NotSupportedException();
			}

		}

		#endregion // StateRequired

		#endregion // Properties
		
		#region Methods

		#region ToString

		/// <summary>
		/// Returns a string that represents the current <see cref="UltraTimelineViewKeyActionMapping"/>
		/// </summary>
		public override string ToString()
		{
			// Produces text such as "ActionName (KeyName)" from the enum names of the action and
			// the key.
			return string.Format("{0} ({1})", this.ActionCode, this.KeyCode);
		}

		#endregion // ToString

		#endregion // Methods
	}
}
