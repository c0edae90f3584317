#region Using directives

using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentEnteringEditModeEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.EnteringAppointmentEditMode"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This event can be canceled in order to cancel the entering of the edit mode for a particular <see cref="Appointment"/>.
	/// </para>
	/// </remarks>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteringAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode(Appointment)"/>
	/// <seealso cref="AppointmentEditModeEnteredEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/>
	/// <seealso cref="AppointmentExitingEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitingAppointmentEditMode"/>
	/// <seealso cref="AppointmentEditModeExitedEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitedAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Owner.ValidateAppointmentEdit"/>
	/// <seealso cref="Owner.AllowActivityLabelEditing"/>
	public class AppointmentEnteringEditModeEventArgs : CancelableAppointmentEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentEnteringEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="appointment">The <see cref="Appointment"/> instance on which the edit mode is about to be entered.</param>
		public AppointmentEnteringEditModeEventArgs( Appointment appointment ) : base( appointment ) { }
	}

	#endregion // AppointmentEnteringEditModeEventArgs

	#region AppointmentExitingEditModeEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ExitingAppointmentEditMode"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This event can be canceled in order to cancel the exiting of the edit mode for a particular <see cref="Appointment"/>.
	/// </para>
	/// <para class="body">
	/// This event also allows changing the text that will be assigned to the <see cref="Appointment.ActivityLabel"/> if the edit is applied.
	/// </para>
	/// </remarks>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitingAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
	/// <seealso cref="AppointmentEditModeEnteredEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/>
	/// <seealso cref="AppointmentEnteringEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteringAppointmentEditMode"/>
	/// <seealso cref="AppointmentEditModeExitedEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitedAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode(Appointment)"/>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Owner.ValidateAppointmentEdit"/>
	/// <seealso cref="Owner.AllowActivityLabelEditing"/>
	public class AppointmentExitingEditModeEventArgs : CancelableAppointmentEventArgs
	{
		#region Member Variables

		/// <summary>
		/// The initializers are always overwritten by the constructor. Null passed for oldValue or
		/// newValue is stored as null, not as an empty string.
		/// </summary>
		private bool applyChanges = true;

		private string oldValue = string.Empty;
		private string newValue = string.Empty;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentExitingEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="appointment">The <see cref="Appointment"/> instance that currently has focus.</param>
		/// <param name="oldValue">The value of the <see cref="Appointment.ActivityLabel"/> of the specified appointment that was used when <see cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode"/> was called.</param>
		/// <param name="newValue">The value which was set by the end-user of the <see cref="Appointment.ActivityLabel"/> property of the specified appointment</param>
		/// <param name="applyChanges">Whether the new text should be applied or the current text restored</param>
		public AppointmentExitingEditModeEventArgs( Appointment appointment, string oldValue, string newValue, bool applyChanges ) : base( appointment ) 
		{
			// OldValue is the label as it was when edit mode started, kept for comparison by
			// handlers; it cannot be changed after construction.
			this.oldValue = oldValue;
			// A handler may replace this value. The replacement is what gets assigned to the label
			// if the edit is applied.
			this.newValue = newValue;

			this.applyChanges = applyChanges;
		}
		#endregion // Constructor
	
		#region Properties

			#region OldValue

		/// <summary>
		/// Returns the <see cref="string"/> value of the <see cref="Appointment.ActivityLabel"/> of the <see cref="Appointment"/> at the time of the call to <see cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode(Appointment)"/>.
		/// </summary>
		/// <seealso cref="Appointment.ActivityLabel"/>
		public string OldValue
		{
			get { return this.oldValue; }
		}

			#endregion // OldValue

			#region NewValue

		/// <summary>
		/// Returns or sets the value that will be used to set the <see cref="Appointment.ActivityLabel"/> of the <see cref="Appointment"/> when the end-user exits the edit mode.
		/// </summary>
		/// <seealso cref="Appointment.ActivityLabel"/>
		/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
		public string NewValue
		{
			get { return this.newValue; }
			// No validation is done, so null or empty text is passed on exactly as set.
			set { this.newValue = value; }
		}

			#endregion // NewValue

			#region ApplyChanges

		/// <summary>
		/// Returns or sets whether the changes the end-user made to the text are to be applied.
		/// </summary>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> This property is available for informational purposes. 
		/// Setting it to false will not prevent the edits from being applied
		/// because it is already false by the time the event is raised. Use the
		/// first argument of ExitAppointmentEditMode( bool ) instead.
		/// </para>
		/// </remarks>
		/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			// Stored only for handlers to inspect. Per the remarks, writing false does not stop
			// the edit from being applied; that choice is made by the argument to
			// ExitAppointmentEditMode.
			set { this.applyChanges = value; }
		}

			#endregion // ApplyChanges

		#endregion // Properties
	}

	#endregion // AppointmentExitingEditModeEventArgs

	#region AppointmentEditModeEnteredEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode(Appointment)"/>
	/// <seealso cref="AppointmentEnteringEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteringAppointmentEditMode"/>
	/// <seealso cref="AppointmentExitingEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitingAppointmentEditMode"/>
	/// <seealso cref="AppointmentEditModeExitedEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitedAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Owner.ValidateAppointmentEdit"/>
	/// <seealso cref="Owner.AllowActivityLabelEditing"/>
	public class AppointmentEditModeEnteredEventArgs : AppointmentEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentEditModeEnteredEventArgs"/> class.
		/// </summary>
		/// <param name="appointment">The <see cref="Appointment"/> instance on which the edit mode was entered.</param>
		public AppointmentEditModeEnteredEventArgs( Appointment appointment ) : base( appointment ) { }
	}

	#endregion // AppointmentEditModeEnteredEventArgs

	#region AppointmentEditModeExitedEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ExitedAppointmentEditMode"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This event can not be canceled as all of the validation has been done by the time this event is raised allowing the end-user to cancel the edits. If you wish to support canceling, you
	/// can cache the <see cref="Appointment.ActivityLabel"/> value in the <see cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/> event and then compare it in this event with the
	/// current text at which point you could prevent that value from being persisted to the database by other logic that may cancel changes with the end-user once a change has been made. Note that this can't
	/// be done inside this event because its validation is now ending and must finish processing. It must be done inside of another event such as a form event.
	/// </para>
	/// </remarks>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitedAppointmentEditMode"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitAppointmentEditMode(bool)"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnterAppointmentEditMode(Appointment)"/>
	/// <seealso cref="AppointmentEnteringEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteringAppointmentEditMode"/>
	/// <seealso cref="AppointmentExitingEditModeEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ExitingAppointmentEditMode"/>
	/// <seealso cref="AppointmentEditModeEnteredEventArgs"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.EnteredAppointmentEditMode"/>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="Owner.ValidateAppointmentEdit"/>
	/// <seealso cref="Owner.AllowActivityLabelEditing"/>
	public class AppointmentEditModeExitedEventArgs : AppointmentEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentEditModeExitedEventArgs"/> class.
		/// </summary>
		/// <param name="appointment">The <see cref="Appointment"/> instance on which the edit mode was exited.</param>
		public AppointmentEditModeExitedEventArgs( Appointment appointment ) : base( appointment ) { }
	}

	#endregion // AppointmentEditModeExitedEventArgs
}
