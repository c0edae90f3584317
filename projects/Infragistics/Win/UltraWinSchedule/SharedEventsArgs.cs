using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides management of UltraCalendarInfo events.
	/// </summary>
	public class CalendarInfoEventManager : EventManagerBase
	{
		/// <summary>
		/// The calendar that owns this manager. It is set once and exposed read-only.
		/// </summary>
		private UltraCalendarInfo calendarInfo;
		
		#region Constructor

		/// <summary>
		/// The base is sized for 53 event slots. Every CalendarInfoEventIds value and every entry
		/// in the group index arrays must be below 53.
		/// </summary>
		internal CalendarInfoEventManager(
			UltraCalendarInfo calendarInfo) : base(53)
		{
			this.calendarInfo = calendarInfo;
		}

		#endregion // Constructor

		#region Properties

		[Browsable(false)]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// The enum is cast straight to a base slot index, so the enum values must match the slot
		/// layout.
		/// </summary>
		public bool InProgress( CalendarInfoEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}


		public bool IsEnabled( CalendarInfoEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		public void SetEnabled( CalendarInfoEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		
		/// <summary>
		/// Unknown group values fall through and report false, not an error.
		/// </summary>
		public bool IsEnabled( CalendarInfoEventGroups group )
		{
			// AllEvents goes through the base AllEventsEnabled property instead of walking both
			// index arrays.
			switch( group )
			{
				case CalendarInfoEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case CalendarInfoEventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEventIndexes );

				case CalendarInfoEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
			}

			return false;
		}

		
		/// <summary>
		/// Unknown group values are ignored without notice.
		/// </summary>
		public void SetEnabled( CalendarInfoEventGroups group, bool enabled )
		{
			switch( group )
			{
				case CalendarInfoEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;

				case CalendarInfoEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case CalendarInfoEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}


		/// <summary>
		/// Event ids that make up the AfterEvents group. The values are cast CalendarInfoEventIds
		/// and must stay in step with that enum. The array is built once and shared by all
		/// instances through a static field.
		/// </summary>
		protected int[] AfterEventIndexes 
		{
			get
			{
				if (afterEventIndexes == null)
				{
					// The entries are not in ascending order. Order does not matter to the group
					// checks, but no id should appear twice.
					afterEventIndexes = new int[] 
					{
						0, 8, 10, 12, 14, 18, 16, 20, 22, 28, 30, 24, 26, 32, 37, 41, 45
					};
				}

				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Event ids that make up the BeforeEvents group, which are the cancelable counterparts of
		/// the after events. The array is lazily created once and shared across all instances.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (beforeEventIndexes == null) 
				{
					beforeEventIndexes = new int [] 
						{
							1, 7, 9, 11, 13, 17, 15, 19, 21, 27, 29, 23, 25, 31, 33, 36, 40, 44
						};
				}

				return beforeEventIndexes;
			}
		}

		#endregion // Methods

		#region Static Data

		/// <summary>
		/// Static, so every manager shares one array. The lazy null check is not locked, but two
		/// threads racing would only build equal arrays.
		/// </summary>
		static int[] beforeEventIndexes;
		static int[] afterEventIndexes;

		#endregion // Static Data

		#region Internal Methods

		/// <summary>
		/// Increments and decrements must be paired per event id. InProgress reports true while the
		/// count is above zero, so a missed decrement leaves the event reported as in progress.
		/// </summary>
		internal void IncrementInProgress( CalendarInfoEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}


		internal void DecrementInProgress( CalendarInfoEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}


		/// <summary>
		/// CalendarInfoChanged bypasses the enabled flags. Turning off AllEvents or its own id
		/// never stops it.
		/// </summary>
		public bool CanFireEvent( CalendarInfoEventIds eventid )
		{
			// The CalendarInfoChanged event, unlike other events, is always fired.
			//
			if( eventid == CalendarInfoEventIds.CalendarInfoChanged )
				return true;
			
			// Every other event depends on both its own flag and the group flags kept by the base
			// class.
			return this.IsEnabled(eventid);
		}

		#endregion // Internal Methods
	}

	#region CalendarInfoChangedEventArgs

	/// <summary>
	/// CalendarInfoChangedEventArgs class.
	/// </summary>
	public class CalendarInfoChangedEventArgs : EventArgs
	{
		#region Private Members

		/// <summary>
		/// Describes the change that raised the event. Its chain can lead back to the nested object
		/// that actually changed.
		/// </summary>
		Infragistics.Shared.PropChangeInfo propChangeInfo;

		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="CalendarInfoChangedEventArgs"/> class.
		/// </summary>
		public CalendarInfoChangedEventArgs( PropChangeInfo propChangeInfo )
		{
			this.propChangeInfo = propChangeInfo;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Infragistics.Shared.PropChangeInfo"/> object that describes the property change that has
		/// occurred on the <see cref="UltraCalendarInfo"/>.
		/// </summary>
		public Infragistics.Shared.PropChangeInfo PropChangeInfo { get { return this.propChangeInfo; } }

		#endregion //Properties
	}
    #endregion // CalendarInfoChangedEventArgs

    #region InitializeDayEventHandler

    /// <summary>
    /// The InitializeDayEventArgs class provides data for the InitializeDay event.
    /// </summary>
    public class InitializeDayEventArgs : System.EventArgs
    {
        #region Member Variables

        private Day day;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes an instance of the InitializeDayEventArgs class with
        /// a specifed Day.
        /// </summary>
        /// <param name="day">The Day being initialized.</param>
        public InitializeDayEventArgs(Day day)
        {
            // Stored as given. Handlers receive the same Day instance that the control is
            // initializing.
            this.day = day;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the Day associated with the InitializeDay event.
        /// </summary>
        public Day Day
        {
            get
            {
                return this.day;
            }
        }

        #endregion //Properties
    }

    #endregion // InitializeDayEventHandler

    #region InitializeWeekEventArgs

    /// <summary>
    /// The InitializeWeekEventArgs class provides data for the InitializeWeek event.
    /// </summary>
    public class InitializeWeekEventArgs : System.EventArgs
    {
        #region Member Variables

        private Week week;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes an instance of the InitializeWeekEventArgs class with a specified
        /// Week
        /// </summary>
        /// <param name="week">The Week being initialized.</param>
        public InitializeWeekEventArgs(Week week)
        {
            this.week = week;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the Week associated with the InitializeWeek event.
        /// </summary>
        public Week Week
        {
            get
            {
                return this.week;
            }
        }

        #endregion //Properties
    }

    #endregion // InitializeWeekEventArgs

    #region InitializeMonthEventArgs

    /// <summary>
    /// The InitializeMonthEventArgs class provides data for the InitializeMonth event.
    /// </summary>
    public class InitializeMonthEventArgs : System.EventArgs
    {
        #region Member Variables

        private Month month;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes an instance of the InitializeMonthEventArgs class with a specified
        /// Month.
        /// </summary>
        /// <param name="month">The Month being initialized.</param>
        public InitializeMonthEventArgs(Month month)
        {
            this.month = month;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the Month associated with the InitializeMonth event.
        /// </summary>
        public Month Month
        {
            get
            {
                return this.month;
            }
        }

        #endregion //Properties
    }

    #endregion // InitializeMonthEventArgs

    #region InitializeYearEventArgs

    /// <summary>
    /// The InitializeYearEventArgs class provides data for the InitializeYear event.
    /// </summary>
    public class InitializeYearEventArgs : System.EventArgs
    {
        #region Member Variables

        private Year year;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes an instance of the InitializeYearEventArgs class with a specified
        /// Year.
        /// </summary>
        /// <param name="year">The Year being initialized.</param>
        public InitializeYearEventArgs(Year year)
        {
            this.year = year;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the Year associated with the InitializeYear event.
        /// </summary>
        public Year Year
        {
            get
            {
                return this.year;
            }
        }

        #endregion //Properties
    }

    #endregion // InitializeYearEventArgs

	#region AfterActiveDayChangedEventArgs
	/// <summary>
	/// AfterActiveDayChangedEventArgs class.
	/// </summary>
	public class AfterActiveDayChangedEventArgs : EventArgs
	{
		#region Private Members

		private Day newDay;		

		#endregion //Private Members
		
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="AfterActiveDayChangedEventArgs"/> class.
		/// </summary>
		public AfterActiveDayChangedEventArgs( Day newDay )
		{
			// The day that has already become active. The event cannot be canceled.
			this.newDay = newDay;			
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the newly active <see cref="Day"/>.
		/// </summary>
		public Day Day { get { return this.newDay; } }

		#endregion //Properties
	}

	#endregion // AfterActiveDayChangedEventArgs

	#region BeforeActiveDayChangedEventArgs
	
	/// <summary>
	/// BeforeActiveDayChangedEventArgs class.
	/// </summary>
	public class BeforeActiveDayChangedEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members
		
		private Day newDay;				
		
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="BeforeActiveDayChangedEventArgs"/> class.
		/// </summary>
		public BeforeActiveDayChangedEventArgs( Day newDay )
		{
			// The day proposed as active. Setting Cancel keeps the current active day.
			this.newDay = newDay;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the <see cref="Day"/> to be made the active day.
		/// </summary>
		public Day Day { get { return this.newDay; } }

		#endregion //Properties
	}
    #endregion // BeforeActiveDayChangedEventArgs

    #region BeforeSelectedNotesEventArgs
    /// <summary>
    /// BeforeSelectedNotesEventArgs class.
    /// </summary>
    public class BeforeSelectedNotesEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Members

        private SelectedNotesCollection newSelectedNotes;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="BeforeSelectedNotesEventArgs"/> class.
        /// </summary>
        public BeforeSelectedNotesEventArgs(SelectedNotesCollection newSelectedNotes)
        {
            // The proposed selection. Setting Cancel keeps the current note selection.
            this.newSelectedNotes = newSelectedNotes;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the <see cref="SelectedNotesCollection"/> that the user is attempting to make into the selected Notes collection.
        /// </summary>
        public SelectedNotesCollection NewSelectedNotes { get { return this.newSelectedNotes; } }

        #endregion //Properties
    }
    #endregion // BeforeSelectedNotesEventArgs

    #region BeforeSelectedHolidaysEventArgs
    /// <summary>
    /// BeforeSelectedHolidaysEventArgs class.
    /// </summary>
    public class BeforeSelectedHolidaysEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Members

        private SelectedHolidaysCollection newSelectedHolidays;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="BeforeSelectedHolidaysEventArgs"/> class.
        /// </summary>
        public BeforeSelectedHolidaysEventArgs(SelectedHolidaysCollection newSelectedHolidays)
        {
            // The proposed selection. Setting Cancel keeps the current holiday selection.
            this.newSelectedHolidays = newSelectedHolidays;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the <see cref="SelectedHolidaysCollection"/> that the user is attempting to make into the selected Holidays collection.
        /// </summary>
        public SelectedHolidaysCollection NewSelectedHolidays { get { return this.newSelectedHolidays; } }

        #endregion //Properties
    }
    #endregion // BeforeSelectedHolidaysEventArgs

    #region BeforeSelectedAppointmentsEventArgs
    /// <summary>
    /// BeforeSelectedAppointmentsEventArgs class.
    /// </summary>
    public class BeforeSelectedAppointmentsEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Members

        private SelectedAppointmentsCollection newSelectedAppointments;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="BeforeSelectedAppointmentsEventArgs"/> class.
        /// </summary>
        public BeforeSelectedAppointmentsEventArgs(SelectedAppointmentsCollection newSelectedAppointments)
        {
            // The proposed selection. Setting Cancel keeps the current appointment selection.
            this.newSelectedAppointments = newSelectedAppointments;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the <see cref="SelectedAppointmentsCollection"/> that the user is attempting to make into the selected Appointments collection.
        /// </summary>
        public SelectedAppointmentsCollection NewSelectedAppointments { get { return this.newSelectedAppointments; } }

        #endregion //Properties
    }
    #endregion // BeforeSelectedAppointmentsEventArgs

    #region CancelableNoteEventArgs

	/// <summary>
	/// CancelableNoteEventArgs class.
	/// </summary>
	public class CancelableNoteEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members

		private Note note;		
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="CancelableNoteEventArgs"/> class.
		/// </summary>
		public CancelableNoteEventArgs( Note note )
		{			
			// Setting the inherited Cancel flag stops the pending action on this note.
			this.note = note;
		}

		#endregion //Constructor
		
		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Note"/> being canceled.
		/// </summary>
		public Note Note { get { return this.note; } }

		#endregion //Properties

	}

	#endregion // CancelableNoteEventArgs

	#region CancelableHolidayEventArgs

	/// <summary>
	/// CancelableHolidayEventArgs class.
	/// </summary>
	public class CancelableHolidayEventArgs : System.ComponentModel.CancelEventArgs
	{		
		#region Private Members

		private Holiday holiday;
		
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="CancelableHolidayEventArgs"/> class.
		/// </summary>
		public CancelableHolidayEventArgs( Holiday holiday )
		{			
			// Setting the inherited Cancel flag stops the pending action on this holiday.
			this.holiday = holiday;
		}

		#endregion //Constructor
		
		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Holiday"/> being canceled.
		/// </summary>
		public Holiday Holiday { get { return this.holiday; } }

		#endregion //Properties
	}

    #endregion // CancelableHolidayEventArgs

    #region NoteEventArgs
    /// <summary>
	/// NoteEventArgs class.
	/// </summary>
	public class NoteEventArgs : EventArgs
	{
		#region Private Members

		private Note note;
		
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="NoteEventArgs"/> class.
		/// </summary>
		public NoteEventArgs( Note note )
		{			
			// Plain notification with no cancel option. Compare CancelableNoteEventArgs.
			this.note = note;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Note"/> associated with this event.
		/// </summary>
		public Note Note { get { return this.note; } }

		#endregion //Properties
	}
	#endregion // NoteEventArgs

	#region HolidayEventArgs
	/// <summary>
	/// HolidayEventArgs class.
	/// </summary>
	public class HolidayEventArgs : EventArgs
	{
		#region Private Members

		private Holiday holiday;
		
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="HolidayEventArgs"/> class.
		/// </summary>
		public HolidayEventArgs( Holiday holiday )
		{			
			// Plain notification with no cancel option. Compare CancelableHolidayEventArgs.
			this.holiday = holiday;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Holiday"/> associated with this event.
		/// </summary>
		public Holiday Holiday { get { return this.holiday; } }

		#endregion //Properties
	}
    #endregion // HolidayEventArgs

    #region BeforeSelectedDateRangeChangeEventArgs
    /// <summary>
    /// BeforeSelectedDateRangeChangeEventArgs class.
    /// </summary>
    public class BeforeSelectedDateRangeChangeEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Members

        /// <summary>
        /// The proposed selection. Handlers inspect it and may cancel through the inherited Cancel
        /// flag.
        /// </summary>
        private SelectedDateRanges newSelectedDateRanges;
		/// <summary>
		/// Read-only, because it reports a fact about the proposed selection.
		/// DisplayMaxSelectedDaysErrorMsg below is the part a handler may change.
		/// </summary>
		private bool wasMaxSelectedDaysExceeded;
		private bool displayMaxSelectedDaysErrorMsg;

		#endregion //Private Members

		#region Constructor
		
		/// <summary>
		/// Initializes an instance of the <see cref="BeforeSelectedDateRangeChangeEventArgs"/> class.
		/// </summary>
		public BeforeSelectedDateRangeChangeEventArgs( SelectedDateRanges newSelectedDateRanges, bool wasMaxSelectedDaysExceeded, bool displayMaxSelectedDaysErrorMsg )
		{
			this.newSelectedDateRanges = newSelectedDateRanges;
			this.wasMaxSelectedDaysExceeded = wasMaxSelectedDaysExceeded;
			this.displayMaxSelectedDaysErrorMsg = displayMaxSelectedDaysErrorMsg;
		}

		#endregion //Constructor

		#region Properties

		#region NewSelectedDateRanges

		/// <summary>
		/// Returns the new selected date ranges.
		/// </summary>
		public SelectedDateRanges NewSelectedDateRanges
		{
			get { return this.newSelectedDateRanges; }
		}

		#endregion // NewSelectedDateRanges
		
		#region WasMaxSelectedDaysExceeded

		/// <summary>
		/// Indicates whether max number of selected days limit has been exceeded.
		/// </summary>
		public bool WasMaxSelectedDaysExceeded
		{
			get { return this.wasMaxSelectedDaysExceeded; }
		}

		#endregion // WasMaxSelectedDaysExceeded
		
		#region DisplayMaxSelectedDaysErrorMsg

		/// <summary>
		/// Indicates whether the control should display a message box to inform the user
		/// that the action can't be performed because maximum number days that can be 
		/// selected at a time has been exceeede.
		/// </summary>
		public bool DisplayMaxSelectedDaysErrorMsg
		{
			// The control reads this back after the event, so a handler can suppress the message
			// box while the selection limit is still applied.
			get { return this.displayMaxSelectedDaysErrorMsg; }
			set { this.displayMaxSelectedDaysErrorMsg = value; }
		}

		#endregion // DisplayMaxSelectedDaysErrorMsg

		#endregion //Properties
    }
    #endregion // BeforeSelectedDateRangeChangeEventArgs

	#region DisplayAppointmentDialogEventArgs

	/// <summary>
	/// DisplayAppointmentDialogEventArgs class.
	/// </summary>
	public class DisplayAppointmentDialogEventArgs : CancelableAppointmentEventArgs
	{		
		#region Private Members

		/// <summary>
		/// Set from the constructor argument in Initialize. The false initializer only matters
		/// before that call.
		/// </summary>
		private bool		isExistingAppointment = false;
		private RecurrenceEditType recurrenceEditType;

		#endregion //Private Members
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="DisplayAppointmentDialogEventArgs"/> class.
		/// </summary>
		public DisplayAppointmentDialogEventArgs( Appointment appointment, bool isExistingAppointment ) : base( appointment )
		{			
			// The base constructor has already stored the appointment by the time this null check
			// runs. The exception only stops the event args from being used.
			if (appointment == null)
				throw new System.ArgumentNullException();

	
			// Passes the field's own default value, so RecurrenceEditType starts at the enum's
			// default (zero) value for this overload.
			this.Initialize(isExistingAppointment, this.recurrenceEditType);
		}

		/// <summary>
		/// Initializes an instance of the <see cref="DisplayAppointmentDialogEventArgs"/> class with the type
		/// of change that was requested of a recurring appointment.
		/// </summary>
		public DisplayAppointmentDialogEventArgs( Appointment appointment, bool isExistingAppointment, RecurrenceEditType recurrenceEditType ) : base( appointment )
		{			
			if (appointment == null)
				throw new System.ArgumentNullException();

			this.Initialize(isExistingAppointment, recurrenceEditType);
		}

		/// <summary>
		/// Internal so that the control can reuse an existing instance with new values, instead of
		/// constructing a new one.
		/// </summary>
		internal void Initialize(bool isExistingAppointment, RecurrenceEditType recurrenceEditType)
		{
			this.isExistingAppointment = isExistingAppointment;
			this.recurrenceEditType = recurrenceEditType;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns true if the user is attempting to edit an existing appointment. Otherwise, this property 
		/// returns false to indicate that the user is attempting to create a new appointment.
		/// </summary>
		public bool IsExistingAppointment { get { return this.isExistingAppointment; } }

		/// <summary>
		/// Returns a read/write RecurrenceEditType indicating the type of modification being requested of recurring appointment and allows you
		/// to override it.
		/// </summary>
		public RecurrenceEditType RecurrenceEditType
		{
			// Handlers may replace this value. The control reads it back after the event to decide
			// what kind of edit to open.
			get { return this.recurrenceEditType; }
			set { this.recurrenceEditType = value; }
		}

		#endregion //Properties
	}

	#endregion // DisplayAppointmentDialogEventArgs

	#region ValidateAppointmentEventArgs
	/// <summary>
	/// ValidateAppointmentEventArgs class.
	/// </summary>
	public class ValidateAppointmentEventArgs : EventArgs
	{
		#region Private Members
		private bool closeDialog;		
		private Appointment appointment, originalAppointment;
		/// <summary>
		/// Changes are saved unless a handler sets this to false.
		/// </summary>
		private bool saveChanges = true;
		/// <summary>
		/// Starts as an empty string, not null, so callers can read Message without a null check
		/// when no handler sets it.
		/// </summary>
		private string message = string.Empty;
		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="ValidateAppointmentEventArgs "/> class.
		/// </summary>
		public ValidateAppointmentEventArgs( Appointment appointment, Appointment originalAppointment, bool closeDialog )
		{			
			// Appointment is required. OriginalAppointment may be null, which marks a new
			// appointment rather than an edit.
			if (appointment == null)
				throw new System.ArgumentNullException();

			this.closeDialog = closeDialog;
			this.appointment = appointment;
			this.originalAppointment = originalAppointment;
		}

		#endregion //Constructor
		
		#region Properties

		/// <summary>
		/// Returns or sets whether to save changes.
		/// </summary>
		public bool SaveChanges 
		{ 
			get { return this.saveChanges; }
			set { this.saveChanges = value; }
		}

		/// <summary>
		/// Returns true if the event was raised as a result of the Ok button being pressed. Otherwise, this property
		/// return false to indicate that the event was raised because the Apply button was pressed.
		/// </summary>
		public bool CloseDialog { get{ return this.closeDialog; } set { this.closeDialog = value; } }
		/// <summary>
		/// Returns an <see cref="Appointment"/> in the Appointments Collection before any changes were made to it 
		/// (if attempting to modify an existing appointment). If the user is attempting to create a new Appointment, this
		/// property will return null.
		/// </summary>
		public Appointment OriginalAppointment { get{ return this.originalAppointment; } }
		/// <summary>
		/// Returns the <see cref="Appointment"/> being created or modified. 
		/// </summary>
		public Appointment Appointment { get{ return this.appointment; } }
		/// <summary>
		/// Allows you to specify a message to display to the user.
		/// </summary>
		public string Message { get { return this.message; } set { this.message = value; } }

		#endregion //Properties

	}
	#endregion // ValidateAppointmentEventArgs

    #region AppointmentDataInitializedEventArgs

    /// <summary>
	/// AppointmentDataInitializedEventArgs class.
	/// </summary>
	public class AppointmentDataInitializedEventArgs : EventArgs
	{
        #region Private Members

        private Appointment appointment;		
		
        #endregion //Private Members	
	
		#region Constructor

        /// <summary>
        /// Internal, so only the component raises this event, after the appointment's bound fields
        /// are loaded.
        /// </summary>
        internal AppointmentDataInitializedEventArgs(Appointment appointment)
		{
            this.appointment = appointment;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the Appointment whose data has been initialized.
		/// </summary>
        public Appointment Appointment { get { return this.appointment; } }

		#endregion //Properties
    }

    #endregion // AppointmentDataInitializedEventArgs

    #region OwnerDataInitializedEventArgs

    /// <summary>
    /// OwnerDataInitializedEventArgs class.
    /// </summary>
    public class OwnerDataInitializedEventArgs : EventArgs
    {
        #region Private Members

        private Owner owner;

        #endregion //Private Members	
 
        #region Constructor

        /// <summary>
        /// Internal, so only the component raises this event, after the owner's bound fields are
        /// loaded.
        /// </summary>
        internal OwnerDataInitializedEventArgs(Owner owner)
        {
            this.owner = owner;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the Owner whose data has been initialized.
        /// </summary>
        public Owner Owner { get { return this.owner; } }

        #endregion //Properties
    }

    #endregion // OwnerDataInitializedEventArgs

    #region DataErrorEventArgsBase
	/// <summary>
	/// Base class for the data error event arguments.
	/// </summary>
	public class DataErrorEventArgsBase : EventArgs
	{
		#region Private Members

		/// <summary>
		/// The field initializers are replaced by constructor arguments, so the only constructor
		/// sets every field.
		/// </summary>
		private bool showMessageBox = true;
        private string memberName = string.Empty;
        /// <summary>
        /// The raw value from the data source that could not be applied. It may be null or of any
        /// type.
        /// </summary>
        private object boundValue = null;
        private string message = string.Empty;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Internal, so only the component raises data errors. MemberName and Message may carry
		/// whatever the caller passed, including null.
		/// </summary>
		internal DataErrorEventArgsBase( bool showMessageBox, string memberName, object boundValue, string message )
		{
			this.showMessageBox = showMessageBox;
			this.memberName = memberName;
			this.boundValue = boundValue;
			this.message = message;
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Indicates whether a message box is displayed.
		/// </summary>
		public bool ShowMessageBox
		{
			// Handlers set this to false to stop the message box for this error.
			get
			{
				return this.showMessageBox;
			}
			set
			{
				this.showMessageBox = value;
			}
		}

		/// <summary>
		/// The member name which triggered the error.
		/// </summary>
		public string MemberName
		{
			get
			{
				return this.memberName;
			}
		}

		/// <summary>
		/// The bound value which caused the error.
		/// </summary>
		public object BoundValue
		{
			get
			{
				return this.boundValue;
			}
		}

		/// <summary>
		/// The message that is, or will be, shown when the DataError event is raised.
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}
			// Settable, so a handler can replace the text shown when ShowMessageBox stays true.
			set
			{
				this.message = value;
			}
		}

		#endregion // Public Properties
	}

	#endregion // DataErrorEventArgsBase

	#region AppointmentDataErrorEventArgs

	/// <summary>
	/// AppointmentDataErrorEventArgs class.
	/// </summary>
	public class AppointmentDataErrorEventArgs : DataErrorEventArgsBase
	{
		#region Private Members

		private Appointment appointment;
		private AppointmentsDataBindingPropertyId propertyId;

		#endregion // Private Members	

		#region Constructor
		
		/// <summary>
		/// The appointment may be one whose data is only partly loaded when the error arises.
		/// PropertyId names the bound field that failed.
		/// </summary>
		internal AppointmentDataErrorEventArgs(Appointment appointment, AppointmentsDataBindingPropertyId propertyId,
			bool showMessageBox, string memberName, object boundValue, string message)
			: base( showMessageBox, memberName, boundValue, message )
		{
            this.appointment = appointment;
            this.propertyId = propertyId;
		}

		#endregion // Constructor

		#region Public Properties
		
		/// <summary>
		/// The appointment with the bad data.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}

        /// <summary>
        /// The AppointmentsDataBindingPropertyId the error is
        /// associated with.
        /// </summary>
        public AppointmentsDataBindingPropertyId PropertyId
        {
            get
            {
                return this.propertyId;
            }
        }

		#endregion // Public Properties
    }

    #endregion // AppointmentDataErrorEventArgs

    #region OwnerDataErrorEventArgs

    /// <summary>
    /// OwnerDataErrorEventArgs class.
    /// </summary>
    public class OwnerDataErrorEventArgs : DataErrorEventArgsBase
    {
        #region Private Members

        private Owner owner;
        private OwnersDataBindingPropertyId propertyId;

        #endregion //Private Members	
    
		#region Constructor

        /// <summary>
        /// Same contract as the appointment variant: the owner plus the bound property that failed.
        /// </summary>
        internal OwnerDataErrorEventArgs(Owner owner, OwnersDataBindingPropertyId propertyId,
			bool showMessageBox, string memberName, object boundValue, string message)
            : base(showMessageBox, memberName, boundValue, message)
		{
            this.owner = owner;
            this.propertyId = propertyId;
		}

		#endregion //Constructor

        #region Properties

        /// <summary>
        /// The Owner with the bad data.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }

        /// <summary>
        /// The OwnersDataBindingPropertyId the error is
        /// associated with.
        /// </summary>
        public OwnersDataBindingPropertyId PropertyId
        {
            get
            {
                return this.propertyId;
            }
        }

        #endregion //Properties
    }

    #endregion // OwnerDataErrorEventArgs

    #region NoteDataInitializedEventArgs

    /// <summary>
    /// The NoteDataInitializedEventArgs class provides data for the NoteDataInitialized and APINoteDataInitialized events.
    /// </summary>
    public class NoteDataInitializedEventArgs : NoteEventArgs
    {
        #region Constructor

        /// <summary>
        /// Adds no data of its own. It exists so that the data-initialized events have their own
        /// args type.
        /// </summary>
        internal NoteDataInitializedEventArgs(Note note)
            : base(note)
        {
        }

        #endregion //Constructor
    }

    #endregion // NoteDataInitializedEventArgs

    #region NoteDataErrorEventArgs

    /// <summary>
    /// NoteDataErrorEventArgs class.
    /// </summary>
    public class NoteDataErrorEventArgs : DataErrorEventArgsBase
    {
        #region Private Members

        private Note note;
        private NotesDataBindingPropertyId propertyId;

        #endregion //Private Members	
    
		#region Constructor

        /// <summary>
        /// Same contract as the appointment variant: the note plus the bound property that failed.
        /// </summary>
        internal NoteDataErrorEventArgs(Note note, NotesDataBindingPropertyId propertyId,
			bool showMessageBox, string memberName, object boundValue, string message)
            : base(showMessageBox, memberName, boundValue, message)
		{
            this.note = note;
            this.propertyId = propertyId;
		}

		#endregion //Constructor

        #region Properties

        /// <summary>
        /// The note with the bad data.
        /// </summary>
        public Note Note
        {
            get
            {
                return this.note;
            }
        }

        /// <summary>
        /// The NotesDataBindingPropertyId the error is
        /// associated with.
        /// </summary>
        public NotesDataBindingPropertyId PropertyId
        {
            get
            {
                return this.propertyId;
            }
        }

        #endregion //Properties
    }

    #endregion // NoteDataErrorEventArgs

    #region TaskColumnsCollectionChangedEventArgs
    /// <summary>
    /// Passed into TaskColumnsCollectionChanged event.
    /// </summary>
    internal class TaskColumnsCollectionChangedEventArgs
    {
        #region Private Members
        private TaskColumn column;
        private TaskColumnsCollectionChangeType changeType;
        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// The column is the one added, removed or otherwise changed, as the change type says.
        /// </summary>
        internal TaskColumnsCollectionChangedEventArgs(TaskColumn column, TaskColumnsCollectionChangeType changeType)
        {
            this.column = column;
            this.changeType = changeType;
        }
        #endregion //Constructor

        #region Properties
        internal TaskColumn Column { get { return this.column; } }
        internal TaskColumnsCollectionChangeType ChangeType { get { return this.changeType; } }
        #endregion //Properties
    }
    #endregion //TaskColumnsCollectionChangedEventArgs

	#region CalendarInfoStreamer Class

	/// <summary>
	/// This class should not be used directly. Only the UltraWinSchedule internally uses the class.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
	[Serializable]
	public class CalendarInfoStreamer : ISerializable
	{
		#region Private Members

		/// <summary>
		/// Null on instances created by deserialization. GetObjectData returns early in that case.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo = null;
		private Year[]	deserializedYears = null;

		#endregion // Private Members

		#region Constructor / Destructor

		/// <summary>
		/// Used when saving. The instance keeps a reference to the live calendar rather than a copy
		/// of its years.
		/// </summary>
		internal CalendarInfoStreamer(UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		#endregion // Constructor / Destructor

		#region Constructor for Deserialization

		/// <summary>
		/// Constructor for ISerializable
		/// </summary>
		protected CalendarInfoStreamer(SerializationInfo info, StreamingContext context)
		{
			// Each deserialized Year is stored at the next free slot, so slot order follows the
			// order the formatter enumerates the entries, not the year numbers.
			int idx = 0;
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext()) 
			{
				SerializationEntry entry = siEnum.Current;

				// Entries are matched by their runtime type rather than by name, because each Year
				// is saved under its own year number.
				if (entry.ObjectType == typeof(Year))
				{
					Year year = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Year), null) as Year;
					deserializedYears[idx++]= year;
				}
				else
				{
					switch (entry.Name)
					{
						// The "count" entry sizes the array that later Year entries are written
						// into. It is the total number of years in the year hash at save time, so
						// the array can have more slots than years that were written.
						case "count":
							int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), 0);
							// Slots for years that were skipped at save time are left null, so
							// callers of DeserializedYears must expect null entries.
							deserializedYears = new Year[count];
							break;
					}
				}
			}
		}

		#endregion // Constructor for Deserialization

		#region ISerializable interface

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Check that we actually have a calendar
			//
			if (this.owningCalendarInfo == null) return;

			// The count is written before the loop and includes every year in the hash, even those
			// that the ShouldSerialize check below skips.
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "count", this.owningCalendarInfo.YearHash.Count);

			foreach (System.Collections.DictionaryEntry de in this.owningCalendarInfo.YearHash)
			{
				Year year = (Year)de.Value;

				// Years with nothing worth saving are left out of the stream. This is why fewer
				// Year entries than "count" can come back on load.
				if (!year.ShouldSerialize())
					continue;

				// The year number is used as the entry name so that every year gets a distinct
				// key. The deserialization constructor ignores this name and matches on the entry
				// type.
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, year.YearNumber.ToString(), year);
			}

		}

		#endregion

		#region Internal Properties
		/// <summary>
		/// Filled only on deserialized instances. Read it after the formatter has finished, because
		/// earlier it may still be null or only partly filled.
		/// </summary>
		internal Year[] DeserializedYears
		{
			get
			{
				return this.deserializedYears;
			}
		}
		#endregion // Internal Properties
	}


	#endregion

	#region CalendarInfoStreamerAllProps Class

	/// <summary>
	/// This class should not be used directly. Only the UltraWinSchedule internally uses the class.
	/// </summary>
	[Serializable]
	public class CalendarInfoStreamerAllProps : ISerializable
	{
		#region Private Members
		/// <summary>
		/// Only set by the saving constructor. An instance built by deserialization has no owner,
		/// so GetObjectData must not be called on it.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo = null;

		internal AppearancesCollection appearances;
		internal AppointmentsCollection appointments;
		internal HolidaysCollection holidays;
		internal NotesCollection notes;
		internal DaysOfWeekCollection daysOfWeek;
		internal DaysOfMonthCollection daysOfMonth;
		internal DaysOfYearCollection daysOfYear;
		internal MonthsOfYearCollection monthsOfYear;
		internal WeeksOfYearCollection weeksOfYear;

		/// <summary>
		/// These initializers act as the defaults for any setting absent from a stream, because
		/// each one is passed as the fallback in the deserialization constructor.
		/// </summary>
		internal DateTime minDate = UltraCalendarInfo.minDateDefault;
		internal DateTime maxDate = UltraCalendarInfo.maxDateDefault;
		/// <summary>
		/// Default limit on selected days when the stream has no "MaxSelectedDays" entry.
		/// </summary>
		internal int maxSelectedDays = 500;
		/// <summary>
		/// The default week rule, used when no "WeekRule" entry is present.
		/// </summary>
		internal System.Globalization.CalendarWeekRule		weekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
		internal FirstDayOfWeek		firstDayOfWeek = FirstDayOfWeek.Default;
		internal SelectType selectTypeActivity = SelectType.ExtendedAutoDrag;
		internal SelectType selectTypeDay = SelectType.Extended;
		internal object tagValue;
		/// <summary>
		/// Holds the per-year data that was saved as a nested object under "CalendarInfoStreamer".
		/// </summary>
		internal CalendarInfoStreamer calendarInfoStreamer = null;
		internal DateTime workDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
		internal DateTime workDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
		internal Image reminderImage;
		internal OwnersCollection owners;
		/// <summary>
		/// Recurring appointments stay off unless the stream turns them on. All-day events and
		/// appointment actions default to on.
		/// </summary>
		internal bool allowRecurringAppointments = false;
        internal bool allowAllDayaEvents = true;
		internal bool appointmentActionsEnabled = true;
		/// <summary>
		/// Only set by the saving constructor and passed on to SerializationHelper. It is never
		/// read back from a stream.
		/// </summary>
		private CalendarInfoCategories categories;
		/// <summary>
		/// A zero offset keeps logical days aligned to midnight unless the stream says otherwise.
		/// </summary>
		internal TimeSpan logicalDayOffset = TimeSpan.Zero;
		internal TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

		internal RootTasksCollection tasks;

		internal ProjectsCollection projects;

		internal global::Infragistics.Win.UltraWinSchedule.CalendarDateSettingsCollection dateSettings;

		/// <summary>
		/// No initializer, so a stream without this entry leaves the enum's zero value.
		/// </summary>
		internal global::Infragistics.Win.UltraWinSchedule.TaskWorkingHourMode taskWorkingHourMode;
		/// <summary>
		/// Zero means no per-day working time was saved.
		/// </summary>
		internal TimeSpan taskDurationWorkingTimePerDay = TimeSpan.Zero;

		internal TaskColumnsCollection customTaskColumns;

		#endregion // Private Members

		#region Constructor / Destructor

		/// <summary>
		/// Used when saving. The categories choose which groups of settings SerializationHelper
		/// writes.
		/// </summary>
		internal CalendarInfoStreamerAllProps(UltraCalendarInfo owningCalendarInfo, CalendarInfoCategories categories)
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.categories = categories;
		}

		#endregion // Constructor / Destructor

		#region Constructor for Deserialization

		/// <summary>
		/// Constructor for ISerializable
		/// </summary>
		protected CalendarInfoStreamerAllProps(SerializationInfo info, StreamingContext context)
		{
			// Entries are matched by name in whatever order they arrive. Names that are not listed
			// are ignored, so a stream with extra entries still loads.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext()) 
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "Appearances":
						// Each field's current value is passed as the fallback to
						// DeserializeProperty. A missing or unreadable entry therefore keeps the
						// field initializer's default, for example 500 for MaxSelectedDays.
						this.appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearancesCollection), this.appearances);
						break;

					case "AppointmentActionsEnabled":
						this.appointmentActionsEnabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.appointmentActionsEnabled);
						break;

					case "AllowRecurringAppointments":
						this.allowRecurringAppointments = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.allowRecurringAppointments);
						break;

					case "Appointments":
						this.appointments = (AppointmentsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppointmentsCollection), this.appointments);
						break;

					// The nested streamer carries the per-year data. Its Years are rebuilt through
					// its own deserialization constructor.
					case "CalendarInfoStreamer":
						this.calendarInfoStreamer = (CalendarInfoStreamer)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CalendarInfoStreamer), this.calendarInfoStreamer);
						break;

					case "DaysOfWeek":
						this.daysOfWeek = (DaysOfWeekCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DaysOfWeekCollection), this.daysOfWeek);
						break;
 
					case "DaysOfMonth":
						this.daysOfMonth = (DaysOfMonthCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DaysOfMonthCollection), this.daysOfMonth);
						break;
				 
					case "DaysOfYear":
						this.daysOfYear = (DaysOfYearCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DaysOfYearCollection), this.daysOfYear);
						break;
				 
					case "MonthsOfYear":
						this.monthsOfYear = (MonthsOfYearCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MonthsOfYearCollection), this.monthsOfYear);
						break;
				 
					case "WeeksOfYear":
						this.weeksOfYear = (WeeksOfYearCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(WeeksOfYearCollection), this.weeksOfYear);
						break;

					case "FirstDayOfWeek":
						this.firstDayOfWeek = (FirstDayOfWeek)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FirstDayOfWeek), this.firstDayOfWeek);
						break;

					case "Holidays":
						this.holidays = (HolidaysCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(HolidaysCollection), this.holidays);
						break;

					case "MaxDate":
						this.maxDate = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), this.maxDate);
						break;

					case "MaxSelectedDays":
						this.maxSelectedDays = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.maxSelectedDays);
						break;

					case "MinDate":
						this.minDate = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), this.minDate);
						break;

					case "Owners":
						this.owners = (OwnersCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(OwnersCollection), this.owners);
						break;
 
					case "Notes":
						this.notes = (NotesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NotesCollection), this.notes);
						break;

					case "SelectTypeActivity":
						this.selectTypeActivity = (SelectType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SelectType), this.selectTypeActivity);
						break;

					case "SelectTypeDay":
						this.selectTypeDay = (SelectType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SelectType), this.selectTypeDay);
						break;

					// Tag has no fixed type, so it goes through the object-property path instead
					// of a typed DeserializeProperty call.
					case "Tag":
						this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;

					case "WeekRule":
						this.weekRule = (System.Globalization.CalendarWeekRule)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.Globalization.CalendarWeekRule), this.weekRule);
						break;

					case "WorkDayStartTime":
						this.workDayStartTime = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), this.workDayStartTime);
						break;

					case "WorkDayEndTime":
						this.workDayEndTime = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), this.workDayEndTime);
						break;

					case "ReminderImage":
						this.reminderImage = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Image), this.reminderImage);
						break;

					// The stream name is "AllowAllDayEvents", while the field is spelled
					// allowAllDayaEvents. Renaming either one must keep the stream name unchanged,
					// or saved settings will stop loading.
					case "AllowAllDayEvents":
						this.allowAllDayaEvents = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.allowAllDayaEvents);
						break;

					case "LogicalDayOffset":
						this.logicalDayOffset = (System.TimeSpan)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.TimeSpan), this.logicalDayOffset);
						break;
					case "LogicalDayDuration":
						this.logicalDayDuration = (System.TimeSpan)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(System.TimeSpan), this.logicalDayDuration);
						break;

					case "Tasks":
						this.tasks = (RootTasksCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof( RootTasksCollection ), this.tasks);
						break;

					case "Projects":
						this.projects = (ProjectsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof( ProjectsCollection ), this.projects);
						break;
					
					case "DateSettings":
						this.dateSettings = (CalendarDateSettingsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( CalendarDateSettingsCollection ), this.dateSettings );
						break;

					case "TaskWorkingHourMode":
						this.taskWorkingHourMode = (TaskWorkingHourMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( TaskWorkingHourMode ), this.taskWorkingHourMode );
						break;
					case "TaskDurationWorkingTimePerDay":
						this.taskDurationWorkingTimePerDay = (System.TimeSpan)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( System.TimeSpan ), this.taskDurationWorkingTimePerDay );
						break;
					case "CustomTaskColumns":
						this.customTaskColumns = (TaskColumnsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( TaskColumnsCollection ), this.customTaskColumns );
						break;
				}
			}
		}

		#endregion // Constructor for Deserialization

		#region ISerializable interface

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// All writing is handed to the owning calendar, which also receives the categories
			// given at construction. The entry names it writes must match the case labels in the
			// deserialization constructor.
			this.owningCalendarInfo.SerializationHelper(info, context, this.categories);
		}

		#endregion
	}

	#endregion

	#region CalendarLookEventManager class

	/// <summary>
	/// CalendarLookEventManager class.
	/// </summary>
	public class CalendarLookEventManager : EventManagerBase
	{		
		/// <summary>
		/// The look component that owns this manager. It is set once at construction.
		/// </summary>
		private UltraCalendarLook calendarLook;
		
		#region Constructor

		/// <summary>
		/// Slots are sized from the number of CalendarLookEventIds values. This assumes the enum
		/// values run from 0 upward with no gaps.
		/// </summary>
		internal CalendarLookEventManager( UltraCalendarLook owningCalendarLook ) : base( System.Enum.GetValues( typeof( CalendarLookEventIds ) ).Length )
		{
			this.calendarLook = owningCalendarLook;
		}

		#endregion //Constructor
		
		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="UltraCalendarLook"/> object associated with this CalendarLookEventManager.
		/// </summary>
		[ Browsable(false) ]
		public UltraCalendarLook CalendarLook { get { return this.calendarLook; } }

		#endregion //Properties
		
		#region Methods
	
		/// <summary>
		/// Returns a boolean value indicating whether or not the specified event is currently in progress.
		/// </summary>
		public bool InProgress( CalendarLookEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}
		
		/// <summary>
		/// Returns a boolean value indicating whether the specified event is enabled.
		/// </summary>
		public bool IsEnabled( CalendarLookEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}
		
		/// <summary>
		/// Enables or disables the specified event.
		/// </summary>		
		public void SetEnabled( CalendarLookEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Returns a boolean value indicating whether any of the events contained within the specified group are enabled.
		/// </summary>
		public bool IsEnabled( CalendarLookEventGroups group )
		{
			// AllEvents is delegated to the base flag. Unrecognized group values return false.
			switch( group )
			{
				case CalendarLookEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case CalendarLookEventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEventIndexes );

				case CalendarLookEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
			}

			return false;
		}

		/// <summary>
		/// Enables or disables all the events in the specified group.
		/// </summary>
		public void SetEnabled( CalendarLookEventGroups group, bool enabled )
		{
			// Unrecognized group values leave every flag unchanged.
			switch( group )
			{
				case CalendarLookEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;

				case CalendarLookEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case CalendarLookEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		/// <summary>
		/// Returns an array of integers which contain the index of each event contained in the
		/// AfterEvents group.
		/// </summary>
		protected int[] AfterEventIndexes 
		{
			get
			{
				if (afterEventIndexes == null)
				{
					// Both groups hold only id 0, so the BeforeEvents and AfterEvents groups
					// control the same single event.
					int[] indices = new int[]
					{
						0
					};

					afterEventIndexes = indices;
				}

				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Returns an array of integers which contain the index of each event contained in the
		/// BeforeEvents group.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (beforeEventIndexes == null) 
				{
					// Same single id as AfterEventIndexes. Toggling either group toggles event 0
					// for both.
					int[] indices = new int []  
						{
							0
						};

					beforeEventIndexes = indices;
				}

				return beforeEventIndexes;
			}
		}

		#endregion // Methods

		#region Static Data
		/// <summary>
		/// Shared by all CalendarLookEventManager instances and separate from the
		/// CalendarInfoEventManager statics of the same name.
		/// </summary>
		static int[] beforeEventIndexes;
		static int[] afterEventIndexes;
		#endregion // Static Data

		#region Internal Methods

		/// <summary>
		/// Must be paired with DecrementInProgress for the same id, including when a handler
		/// throws, or InProgress stays true.
		/// </summary>
		internal void IncrementInProgress( CalendarLookEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( CalendarLookEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Returns a boolean value indicating whether the specified event can be fired.
		/// </summary>
		public bool CanFireEvent( CalendarLookEventIds eventid )
		{
			// The first event id, unlike other events, is always fired.
			//
			if( eventid == 0 )
				return true;
			
			return this.IsEnabled(eventid);
		}

		#endregion // Internal Methods

	}
	#endregion // CalendarLookEventManager class

    #region CalendarLookChangedEventArgs

	/// <summary>
	/// CalendarLookChangedEventArgs class.
	/// </summary>
	public class CalendarLookChangedEventArgs : EventArgs
	{
		#region Private Members

		/// <summary>
		/// Same role as in CalendarInfoChangedEventArgs, but for property changes on the
		/// UltraCalendarLook.
		/// </summary>
		PropChangeInfo propChangeInfo;

		#endregion //Private Members	
	
		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Win.UltraWinSchedule.CalendarLookChangedEventArgs"/> class.
		/// </summary>
		internal CalendarLookChangedEventArgs( PropChangeInfo propChangeInfo )
		{
			this.propChangeInfo = propChangeInfo;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="Infragistics.Shared.PropChangeInfo"/> object that describes the property change that has
		/// occurred on the UltraCalendarInfo.
		/// </summary>
		public PropChangeInfo PropChangeInfo { get { return this.propChangeInfo; } }

		#endregion //Properties
    }
    #endregion // CalendarLookChangedEventArgs
}
