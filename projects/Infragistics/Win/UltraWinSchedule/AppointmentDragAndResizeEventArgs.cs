using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
    #region CancelableAppointmentDragEventArgs
	/// <summary>
	/// The event arguments for the the <see cref="ControlWithActivityBase.AppointmentsDragging"/> event.
	/// </summary>
	public class CancelableAppointmentDragEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Both times stay MinValue unless the constructor sets them.
		/// </summary>
		private DateTime initialDateTime = DateTime.MinValue;
		private DateTime newDateTime = DateTime.MinValue;

		/// <summary>
		/// Initializes a new <see cref="CancelableAppointmentDragEventArgs"/> instance.
		/// </summary>
		/// <param name="initialDateTime">The time of appointments before dragging (the start date and time for the first appointment being dragged).</param>
		/// <param name="newDateTime">The new time of the appointments (the date and time at which an appointment is currently being dragged).</param>
		public CancelableAppointmentDragEventArgs( DateTime initialDateTime, DateTime newDateTime )
		{
			this.initialDateTime = initialDateTime;
			this.newDateTime = newDateTime;
		}

		/// <summary>
		/// Returns the DateTime when the appointments were at.
		/// </summary>
		public DateTime InitialDateTime
		{
			get { return this.initialDateTime; }
		}
		
		/// <summary>
		/// Returns the new appointment time (the DateTime at which appointment is being dragged).
		/// </summary>
		public DateTime NewDateTime
		{
			get { return this.newDateTime; }
		}
	}
	#endregion // CancelableAppointmentDragEventArgs	

	#region AppointmentsDraggingEventArgs

	/// <summary>
	/// The event arguments for the the <see cref="ControlWithActivityBase.AppointmentsDragging"/> event.
    /// </summary>
    public class AppointmentsDraggingEventArgs : CancelableAppointmentDragEventArgs
    {
        private ReadOnlyAppointmentsCollection appointments;
        private AppointmentDragPhase phase;
        /// <summary>
        /// Owner changes and copying are allowed unless a handler turns them off.
        /// </summary>
        private bool allowOwnerChange = true;
		private Owner initialOwner;
		private Owner newOwner;
		
		private bool allowCopy = true;
		private Cursor moveCursor;
		private Cursor copyCursor;
		/// <summary>
		/// HasCopies reads the Control modifier from these keys.
		/// </summary>
		private Keys keyState;

		/// <summary>
		/// Initializes a new <see cref="AppointmentsDraggingEventArgs"/> instance.
		/// </summary>
		/// <param name="phase">Phase of the drag and drop operation.</param>
		/// <param name="appointments">Appointments being dragged.</param>
		/// <param name="initialDateTime">The time of appointments before dragging (the start date and time for the first appointment being dragged).</param>
		/// <param name="newDateTime">The new time of the appointments (the date and time at which an appointment is currently being dragged).</param>
		/// <param name="initialOwner">Initial owner.</param>
		/// <param name="newOwner">New owner.</param>
		/// <param name="keyState">Used in determining if the drag drop operation should result copies of the appts being dragged.</param>
        public AppointmentsDraggingEventArgs(AppointmentDragPhase phase, ReadOnlyAppointmentsCollection appointments,
			DateTime initialDateTime, DateTime newDateTime,
			Owner initialOwner, Owner newOwner, Keys keyState )
			:base( initialDateTime, newDateTime )
        {
            this.appointments = appointments;
            this.phase = phase;
			this.initialOwner = initialOwner;
			this.newOwner = newOwner;
			this.keyState = keyState;
        }

        /// <summary>
        /// A collection of the appointments being dragged. This collection cannot be changed. New set
        /// of appointments for a drag and drop operation is determined by the list of selected appointments in the
        /// calendar info and MonthViewMulti's SelectedDate.
        /// </summary>
        public ReadOnlyAppointmentsCollection Appointments
        {
            get
            {
                return this.appointments;
            }
        }

        /// <summary>
        /// Indicates the current phase of the drag and drop operation.
        /// </summary>
        public AppointmentDragPhase Phase
        {
            get
            {
                return this.phase;
            }
        }

        /// <summary>
        /// Allows/Disallows the changing of the owner during the drag and drop operation.
        /// The default is true, meaning an owner change is allowed.
        /// If you set this property to true and are moving appointments between owners, then
        /// make sure that the new owner maintains the same calendar info as the old owner.
        /// Use the <see cref="ControlWithActivityBase.OwnerFromPoint"/> method to get a ref to the new owner.
        /// </summary>
        public bool AllowOwnerChange
        {
            get
            {
                return this.allowOwnerChange;
            }
            set
            {
                this.allowOwnerChange = value;
            }
        }

		/// <summary>
		/// Determines whether an appointment may be copied during the drag and drop operation.  By default, this is enabled.
		/// </summary>
		public bool AllowCopy
		{
			get
			{
				return this.allowCopy;
			}
			set
			{
				this.allowCopy = value;
			}
		}

		/// <summary>
		/// Returns true if the appointments being dragged are to be copied, false otherwise.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the draggee appointments are to be copied if the control (ctrl) key is down. You can override 
		/// that default behavior by handling the <see cref="ControlWithActivityBase.AppointmentsDragging"/> event.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasCopies
		{
			// If AllowCopy is set to false then don't let the drag drop operation copy.
			//
			get { return this.allowCopy 
					&& ( ( Keys.Control & this.keyState) == Keys.Control ); }			
		}

		/// <summary>
		/// The owner from which the drag and drop operation was initiated.
		/// </summary>
		public Owner InitialOwner
		{
			get { return this.initialOwner; }
		}
		
		/// <summary>
		/// The destination, new owner.
		/// </summary>
		public Owner NewOwner
		{
			get { return this.newOwner; }
		}

		/// <summary>
		/// Cursor to use when the dragee appointments are being moved, but not copied. 
		/// </summary>
		/// <remarks>
		/// <p class="body">During the two <see cref="AppointmentDragPhase.AfterNewDateTime">AfterNewDateTime</see> and <see cref="AppointmentDragPhase.AfterNewOwner">AfterNewOwner</see> phases
		/// of dragging, event is fired that lets the developer change this property. To indicate that the draggee appts
		/// are actually to be copied rather than moved, set the <see cref="HasCopies"/> property to true. If you do so, then use the 
		/// <see cref="CopyCursor"/>.
		/// </p>
		/// </remarks>
		public Cursor MoveCursor
		{
			get { return this.moveCursor; }
			set { this.moveCursor = value; }
		}
		
		/// <summary>
		/// Cursor to use when the dragee appointments are being copied. 
		/// </summary>
		/// <remarks>
		/// <p class="body">During the two <see cref="AppointmentDragPhase.AfterNewDateTime">AfterNewDateTime</see> and <see cref="AppointmentDragPhase.AfterNewOwner">AfterNewOwner</see> phases
		/// of dragging, event is fired that lets the developer change this property. To indicate that the draggee appts
		/// are actually to be moved and not copied, set the <see cref="HasCopies"/> property to false. If you do so, then use the 
		/// <see cref="MoveCursor"/>.
		/// </p>
		/// </remarks>
		public Cursor CopyCursor
		{
			get { return this.copyCursor; }
			set { this.copyCursor = value; }
		}
	}
	#endregion // AppointmentsDraggingEventArgs	
	
	#region AppointmentResizingEventArgs

	/// <summary>
	/// The event arguments for the the <see cref="ControlWithActivityBase.AppointmentResizing"/> event.
    /// </summary>
    public class AppointmentResizingEventArgs : CancelableAppointmentDragEventArgs
    {        
        private Appointment appointment;
        private AppointmentResizePhase phase;
        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        private AppointmentResizeType resizeType = AppointmentResizeType.AdjustEndDateTime;
		/// <summary>
		/// Handlers may change this. SelectOnAppointmentResizingHelper acts on the other values.
		/// </summary>
		private AppointmentResizeSelectionAction selectionAction = AppointmentResizeSelectionAction.PreserveExistingSelection;

		/// <summary>
		/// Initializes a new <see cref="AppointmentResizingEventArgs"/> instance.
		/// </summary>
		/// <param name="phase">Indicates the phase of the operation.</param>
		/// <param name="appointment">The appointment being resized.</param>
		/// <param name="resizeType">Determines whether the start or end is being modified on the appointment.</param>
		/// <param name="initialDateTime">The date and time of the appointment edge before resizing.</param>
		/// <param name="newDateTime">The date and time to which the appointment edge is being resized.</param>
        public AppointmentResizingEventArgs(AppointmentResizePhase phase, Appointment appointment,
			AppointmentResizeType resizeType,
			DateTime initialDateTime, DateTime newDateTime )
			:base( initialDateTime, newDateTime )
        {           
            this.appointment = appointment;
            this.phase = phase;
            this.resizeType = resizeType;
        }

        /// <summary>
        /// The <see cref="Appointment"/> that is being resized.
        /// </summary>
        public Appointment Appointment
        {
            get
            {
                return this.appointment;
            }
        }

        /// <summary>
        /// Indicates the phase of the resizing operation.
        /// </summary>
        public AppointmentResizePhase Phase
        {
            get
            {
                return this.phase;
            }
        }

        /// <summary>
        /// Indicates whether the end or the start of the appointment is being modified.
        /// </summary>
        public AppointmentResizeType ResizeType
        {
            get { return this.resizeType; }
        }

		/// <summary>
		/// Determines how the appointment being resized affects the overall selection of appointments.
		/// By default, <see cref="AppointmentResizeSelectionAction.PreserveExistingSelection"/> is set which preserves
		/// the existing selection in the control.
		/// </summary>
		public AppointmentResizeSelectionAction SelectionAction
		{
			get { return this.selectionAction; }
			set { this.selectionAction = value; }
		}
	}
	#endregion // AppointmentResizingEventArgs	

	#region AppointmentsDragDropEventArgs
	/// <summary>
	/// The event arguments for the the <see cref="ControlWithActivityBase.AppointmentsDragDrop"/> event.
    /// </summary>
    public class AppointmentsDragDropEventArgs : EventArgs
    {
		/// <summary>
		/// Starts at the enum's default value. The public getter reports true only for an explicit
		/// True. ClearSelectedAppointmentsActual exposes the raw value, so the control can tell
		/// "never set" apart from False.
		/// </summary>
		private DefaultableBoolean clearSelectedAppointments;        
		private ReadOnlyAppointmentsCollection appointments;
		private Owner initialOwner;
		private Owner newOwner;
		
		private bool hasCopies;
		/// <summary>
		/// Exposed only when hasCopies is true.
		/// </summary>
		private ReadOnlyAppointmentsCollection copiedAppointments;
		
		/// <summary>
		/// Initializes a new <see cref="AppointmentsDragDropEventArgs"/> instance.
		/// </summary>
		/// <param name="appointments">The appointments after the drag and drop</param>
		/// <param name="copiedAppointments">If a copy operation was performed, this will contain the copied appointments.</param>
		/// <param name="initialOwner">Initial owner</param>
		/// <param name="newOwner">New owner</param>
		/// <param name="hasCopies">Whether the appointments were copied (instead of moved).</param>
		public AppointmentsDragDropEventArgs( ReadOnlyAppointmentsCollection appointments,
			ReadOnlyAppointmentsCollection copiedAppointments,
			Owner initialOwner, Owner newOwner,
			bool hasCopies )
		{
			this.appointments = appointments;
			this.copiedAppointments = copiedAppointments;
			this.initialOwner = initialOwner;
			this.newOwner = newOwner;
			this.hasCopies = hasCopies;

		}	
		/// <summary>
		/// Returns the final collection of the appointments being dragged and dropped.
		/// </summary>
		public ReadOnlyAppointmentsCollection Appointments
		{
			get { return this.appointments; }
        }

        /// <summary>
        /// If copies were made, this holds the appoitments that were copied.
        /// </summary>
        public ReadOnlyAppointmentsCollection CopiedAppointments
        {
            get
            {
                // Returns null whenever no copy was made, even if a list was passed in.
                if (!this.HasCopies)
                    return null;
                else
					return this.copiedAppointments;
            }
        }

		/// <summary>
		/// Returns true if the appointments being dragged were copied, false otherwise.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the draggee appointments are to be copied if the control (ctrl) key is down. You can override 
		/// that default behavior by handling the <see cref="ControlWithActivityBase.AppointmentsDragging"/> event.</p>
		/// </remarks>		
        public bool HasCopies
        {
            get { return this.hasCopies; }        
        }
		
		/// <summary>
		/// The owner from which the drag and drop operation was initiated.
		/// </summary>
		public Owner InitialOwner
		{
			get { return this.initialOwner; }
		}
		
		/// <summary>
		/// The destination, new owner.
		/// </summary>
		public Owner NewOwner
		{
			get { return this.newOwner; }
		}

		/// <summary>
		/// Determines whether or not to clear selected appointments after the drag drop operation has completed. By default, the 
		/// selected appointments are cleared.
		/// </summary>
		public bool ClearSelectedAppointments
		{
			get
			{
				return this.clearSelectedAppointments == DefaultableBoolean.True;
			}
			set
			{
				this.clearSelectedAppointments = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		internal DefaultableBoolean ClearSelectedAppointmentsActual
		{
			get
			{
				return this.clearSelectedAppointments;
			}
		}
	}
	#endregion // AppointmentsDragDropEventArgs	

	#region AppointmentResizedEventArgs

	/// <summary>
	/// The event arguments for the <see cref="ControlWithActivityBase.AppointmentResized"/> event.
    /// </summary>
    public class AppointmentResizedEventArgs : EventArgs
    {
        private Appointment appointment;
		private bool enterEditMode;
        private AppointmentResizeType resizeType = AppointmentResizeType.AdjustEndDateTime;

		/// <summary>
		/// Initializes a new <see cref="AppointmentResizedEventArgs"/> instance.
		/// </summary>
		/// <param name="appointment">The appointment that was resized.</param>
		/// <param name="resizeType">Determines whether the start or the end of the appointment was resized.</param>
		public AppointmentResizedEventArgs( Appointment appointment,
			AppointmentResizeType resizeType )
        {
            this.appointment = appointment;
            this.resizeType = resizeType;
		}
		
		/// <summary>
		/// The resized appointment
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}

        /// <summary>
        /// Indicates whether the end or the start of the appointment was modified.
        /// </summary>
        public AppointmentResizeType ResizeType
        {
            get { return this.resizeType; }
		}
		
		/// <summary>
		/// Allows the developer to enter edit mode on the appointment that was resized.
		/// </summary>
		public bool EnterEditMode
		{
			get { return this.enterEditMode; }
			set { this.enterEditMode = value; }
        }
	}
	#endregion // AppointmentResizedEventArgs			
}
