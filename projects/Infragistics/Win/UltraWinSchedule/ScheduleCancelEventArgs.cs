#region Using directives

using System;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region SelectedAppointmentsDeletingEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.DeletingSelectedAppointments"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This event can be canceled to stop any further processing and prevent the <see cref="Appointment"/>s in question from being deleted.
	/// </para>
	/// <para class="body">
	/// Setting the <see cref="DisplayPrompt"/> to false will suppress the prompting that is normally done automatically by the control through use of the <see cref="System.Windows.Forms.MessageBox"/>.
	/// </para>
	/// </remarks>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeletingSelectedAppointments"/>
    /// <seealso cref="SelectedAppointmentsDeletedEventArgs"/>
    /// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeletedSelectedAppointments"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeleteSelectedAppointments(bool)"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DisplayPromptForDelete"/>
	/// <seealso cref="SelectedAppointmentsCollection"/>
	public class SelectedAppointmentsDeletingEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Member Variables

		/// <summary>
		/// Holds the caller's live collection; it is wrapped for handlers only on first access to
		/// SelectedAppointments.
		/// </summary>
		private SelectedAppointmentsCollection selectedAppointments;
		/// <summary>
		/// Cached read-only view, created lazily so that an event with no handler reading the
		/// property never builds it.
		/// </summary>
		private ReadOnlyAppointmentsCollection  selectedAppointments_ReadOnly;
		private bool displayPrompt;

		/// <summary>
		/// Null means the handler never assigned a message; MessageResolved then falls back to the
		/// localized default text.
		/// </summary>
		private string message;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectedAppointmentsDeletingEventArgs"/> class.
		/// </summary>
		/// <param name="selectedAppointments">The <see cref="SelectedAppointmentsCollection"/> that contains the appointments to be deleted.</param>
		/// <param name="displayPrompt">Whether to display a message to prompt the end-user for deleting the appointments</param>
		public SelectedAppointmentsDeletingEventArgs( SelectedAppointmentsCollection selectedAppointments, bool displayPrompt )
		{
			this.selectedAppointments = selectedAppointments;
			this.displayPrompt        = displayPrompt;
		}
		#endregion // Constructor

		#region Properties

			#region SelectedAppointments

		/// <summary>
		/// Returns the <see cref="ReadOnlyAppointmentsCollection"/> that contains the appointments that are in the process
		/// of being deleted.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The collection is read-only and during the canceling of the <see cref="TimelineView.UltraTimelineViewControlBase.DeleteSelectedAppointments(bool)">UltraTimelineViewControlBase.DeleteSelectedAppointments</see> event, 
		/// appointments may be removed from the <see cref="TimelineView.UltraTimelineViewControl.SelectedAppointments"/> that will affect the actual deletion of appointments.
		/// </para>
		/// </remarks>
		/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeleteSelectedAppointments(bool)"/>
		/// <seealso cref="TimelineView.UltraTimelineViewControl.SelectedAppointments"/>
		public ReadOnlyAppointmentsCollection SelectedAppointments
		{
			get
			{
				// Built once and reused, so every handler of the same raise sees the same wrapper
				// instance. The wrapper is built from the collection passed to the constructor, so
				// a null collection there only shows up on first access.
				if ( this.selectedAppointments_ReadOnly == null )
					this.selectedAppointments_ReadOnly = ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection( this.selectedAppointments );

				return this.selectedAppointments_ReadOnly;
			}
		}
		#endregion //SelectedAppointments

			#region DisplayPrompt

		/// <summary>
		/// Returns or sets a value indicating whether the control 
		/// will prompt the user for confirmation before deleting the selected items.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// A message box will be displayed, confirming the delete and asking the user
		/// to continue. The message box will use the <see cref="Message"/> property as
		/// its text.
		/// </para>
		/// </remarks>
		/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DisplayPromptForDelete"/>
		/// <seealso cref="Message"/>
		public bool DisplayPrompt
		{
			get { return this.displayPrompt; }
			set { this.displayPrompt = value; }
		}

			#endregion //DisplayPrompt

			#region Message

		/// <summary>
		/// Returns or sets the string to display in the prompt dialog if one is displayed
		/// before the selected items are deleted.
		/// </summary>
		/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeleteMessage"/>
		/// <seealso cref="DisplayPrompt"/>
		public string Message
		{
			// The public getter turns null into an empty string, so handlers never get null even
			// before any message is set. An empty result here does not mean the prompt text will
			// be empty.
			get { return this.message != null ? this.message : string.Empty; }
			set { this.message = value; }
		}

		/// <summary>
		/// The text actually used for the prompt. Unlike Message, it substitutes the localized
		/// default when no message was assigned. An explicitly assigned empty string is kept as is
		/// and does not fall back.
		/// </summary>
		internal string MessageResolved
		{
			// Only null triggers the default; any non-null value, including an empty string, wins.
			get { return this.message != null ? this.message : Shared.SR.GetString( "SelectedAppointmentsDeletingEventArgs_Default_Message_Text" ); }
		}

			#endregion //Message

		#endregion // Properties
	}
	#endregion // SelectedAppointmentsDeletingEventArgs

	#region SelectedAppointmentsDeletedEventArgs

	/// <summary>
	///  Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.DeletedSelectedAppointments"/> event is raised on the <see cref="TimelineView.UltraTimelineViewControlBase"/>.
	/// </summary>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeletingSelectedAppointments"/>
    /// <seealso cref="SelectedAppointmentsDeletingEventArgs"/>
    /// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeletedSelectedAppointments"/>
    /// <seealso cref="TimelineView.UltraTimelineViewControlBase.DeleteSelectedAppointments(bool)"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.SelectedAppointments"/>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.DisplayPromptForDelete"/>
	public class SelectedAppointmentsDeletedEventArgs : EventArgs
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SelectedAppointmentsDeletedEventArgs"/> instance.
		/// </summary>
		public SelectedAppointmentsDeletedEventArgs( ) { }

		#endregion // Constructor
	}
	#endregion // SelectedAppointmentsDeletedEventArgs
}
