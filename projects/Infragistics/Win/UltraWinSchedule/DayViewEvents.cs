#region Using directives
using System;
using System.ComponentModel;
#endregion // Using directives
namespace Infragistics.Win.UltraWinSchedule
{
    #region CancelableAppointmentsEventArgs

    /// <summary>
    /// Class used to pass appointments as cancelable event args.
    /// </summary>
    public class CancelableAppointmentsEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private variables

        /// <summary>
        /// The array is stored as passed, so changes made by the caller afterwards still show
        /// through Appointments.
        /// </summary>
        private Appointment[] appointments;

        #endregion Private variables
        #region Constructor
        /// <summary>
        /// Creates an instance of the CancelableAppointmentsEventArgs class.
        /// </summary>
        /// <param name="appointments">The appointments that the event is associated with.</param>
        public CancelableAppointmentsEventArgs(Appointment[] appointments)
        {
            // A null array is accepted and returned as it is.
            this.appointments = appointments;
        }
        #endregion Constructor
        #region Appointments
        /// <summary>
        /// The associated appointments.
        /// </summary>
        public Appointment[] Appointments
        {
            get
            {
                return this.appointments;
            }
        }
        #endregion Appointments
    }

    #endregion CancelableAppointmentsEventArgs
    #region AfterAppointmentsMovedEventArgs

    /// <summary>
    /// Class used to pass the moved appointments as event args.
    /// </summary>
    public class AfterAppointmentsMovedEventArgs : EventArgs
    {
        #region Private variables

        /// <summary>
        /// The moved appointments are stored as passed, with no copy.
        /// </summary>
        private Appointment[] appointments;

        #endregion Private variables
        #region Constructor
        /// <summary>
        /// Creates an instance of the AfterAppointmentsMovedEventArgs class.
        /// </summary>
        /// <param name="appointments">The appointments that the event is associated with.</param>
        public AfterAppointmentsMovedEventArgs(Appointment[] appointments)
        {
            this.appointments = appointments;
        }
        #endregion Constructor
        #region Appointments
        /// <summary>
        /// The associated appointments.
        /// </summary>
        public Appointment[] Appointments
        {
            get
            {
                return this.appointments;
            }
        }
        #endregion Appointments
    }

    #endregion AfterAppointmentsMovedEventArgs

    #region BeforeAppointmentResizedEventArgs 
    /// <summary>
    /// Represents an object that stores information about the 'BeforeAppointmentResized' event.
    /// </summary>
    public class BeforeAppointmentResizedEventArgs : CancelableAppointmentEventArgs
    {
        #region Private vars
        /// <summary>
        /// The proposed times are stored as given. No check ties the start to the end.
        /// </summary>
        private System.DateTime newStartTime;
        private System.DateTime newEndTime;
        #endregion Private vars
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeAppointmentResizedEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The <see cref="Appointment"/> that is being resized</param>
        /// <param name="newStartTime">The new appointment start date and/or start time</param>
        /// <param name="newEndTime">The new appointment end date and/or end time.</param>
        public BeforeAppointmentResizedEventArgs( Appointment appointment
            , System.DateTime newStartTime
            , System.DateTime newEndTime ) : base(appointment)
        {
            // Read-only afterwards, so handlers can only cancel the resize and cannot change the
            // times.
            this.newStartTime = newStartTime;
            this.newEndTime = newEndTime;
        }
        #endregion Constructor
        #region NewStartTime
        /// <summary>
        /// The new appointment start date and/or time.
        /// </summary>
        public DateTime NewStartTime
        {
            get { return this.newStartTime; }
        }
        #endregion NewStartTime
        #region NewEndTime
        /// <summary>
        /// The new appointment end date and/or time.
        /// </summary>
        public DateTime NewEndTime
        {
            get { return this.newEndTime; }
        }
        #endregion NewEndTime
    }
    #endregion BeforeAppointmentResizedEventArgs

    #region BeforeTimeSlotSelectionChangedEventArgs

    /// <summary>
    /// Class used to pass information about a time slot range selection changed event.
    /// </summary>
    public class BeforeTimeSlotSelectionChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private variables
        /// <summary>
        /// Both ranges are stored as references and exposed read-only.
        /// </summary>
        private SelectedTimeSlotRange oldSelectedTimeSlotRange;
        private SelectedTimeSlotRange newSelectedTimeSlotRange;
        #endregion Private variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oldSelectedTimeSlotRange">The last selected time slot range.</param>
        /// <param name="newSelectedTimeSlotRange">The selected time slot range.</param>
        public BeforeTimeSlotSelectionChangedEventArgs(SelectedTimeSlotRange oldSelectedTimeSlotRange, SelectedTimeSlotRange newSelectedTimeSlotRange)
        {
            this.oldSelectedTimeSlotRange = oldSelectedTimeSlotRange;
            this.newSelectedTimeSlotRange = newSelectedTimeSlotRange;
        }
        #endregion Constructor
        #region Properties
        #region OldSelectedTimeSlotRange
        /// <summary>
        /// Returns the last selected time slot range.
        /// </summary>
        public SelectedTimeSlotRange OldSelectedTimeSlotRange
        {
            get
            {
                return this.oldSelectedTimeSlotRange;
            }
        }
        #endregion OldSelectedTimeSlotRange
        #region SelectedTimeSlotRange
        /// <summary>
        /// The selected time slot range.
        /// </summary>
        public SelectedTimeSlotRange NewSelectedTimeSlotRange
        {
            get
            {
                return this.newSelectedTimeSlotRange;
            }
        }
        #endregion SelectedTimeSlotRange
        #endregion Properties
    }
    #endregion BeforeTimeSlotRangeSelectionChangedEventArgs

    #region BeforeAppointmentToolTipDisplayedEventArgs

    /// <summary>
    /// An object that stores information about the 'BeforeAppointmentToolTipDisplayed' event.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// Typically, the <see cref="UltraDayView"/> element will automatically display the 
    /// tooltip when its <see cref="AppointmentSettings.ToolTipText"/>
    /// property is  set (assuming the it is not empty).
    /// This event provides the opportunity to alter this, and other, default display behavior.
    /// </p>
    /// A Cancel flag can be set to alter the default behavior of the control.  For example:
    /// <list type="bullet">
    /// <item><description>Set to True to signify that the event handler has explicitly set the 
    /// <see cref="ToolTipText"/> and that the <see cref="UltraDayView"/> 
    /// element should not display the tooltip that is returned by the 
    /// <see cref="BeforeAppointmentToolTipDisplayedEventArgs.ToolTipText"/> property</description></item>
    /// <item><description>Set to False to notify the UltraDayView element to continue to use the 
    /// <see cref="AppointmentSettings.ToolTipText"/>
    /// property to resolve what tooltip to display.</description></item>
    /// </list>
    /// </remarks>
    /// <seealso cref="AppointmentSettings.ToolTipText"/>
    /// <seealso cref="UltraDayView"/>
    public class BeforeAppointmentToolTipDisplayedEventArgs : CancelableAppointmentEventArgs
    {
        #region Private vars
        /// <summary>
        /// Unlike the holiday args, null text here is returned as null.
        /// </summary>
        private string toolTipText;
        #endregion Private vars
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeAppointmentToolTipDisplayedEventArgs"/> class.
        /// </summary>
        /// <param name="appointment">The appointment whose tooltip will be displayed.</param>
        /// <param name="toolTipText">The tooltip to display.</param>
        public BeforeAppointmentToolTipDisplayedEventArgs(Appointment appointment, string toolTipText) : base(appointment)
        {
            this.toolTipText = toolTipText;
        }
        #endregion Constructor
        #region ToolTipText
        /// <summary>
        /// Returns or sets the text that will be displayed in the tooltip.
        /// </summary>
        public string ToolTipText
        {
            // Handlers may replace the text. Cancel decides whether the control then shows it.
            get { return this.toolTipText; }
            set { this.toolTipText = value; }
        }
        #endregion ToolTipText
    }

    #endregion BeforeAppointmentToolTipDisplayedEventArgs

    #region BeforeHolidayToolTipDisplayedEventArgs

    /// <summary>
    /// An object that stores information about the 'BeforeHolidayToolTipDisplayed' event.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// This event provides the opportunity to alter the tooltip that is displayed
    /// for a <see cref="Holiday"/> in the <see cref="UltraDayView"/>.
    /// </p>
    /// A Cancel flag can be set to alter the default behavior of the control.  For example:
    /// <list type="bullet">
    /// <item><description>Set to True to signify that the <see cref="UltraDayView"/> 
    /// element should not display the tooltip that is returned by the 
    /// <see cref="BeforeHolidayToolTipDisplayedEventArgs.ToolTipText"/> property</description></item>
    /// <item><description>Set to False to notify the UltraDayView element to continue with 
    /// displaying the tooltip.</description></item>
    /// </list>
    /// </remarks>
    /// <seealso cref="UltraDayView"/>
    public class BeforeHolidayToolTipDisplayedEventArgs : CancelEventArgs
    {
        #region Private vars
        private Holiday holiday;
        private string toolTipText;
        #endregion Private vars
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeHolidayToolTipDisplayedEventArgs"/> class.
        /// </summary>
        /// <param name="holiday">The holiday whose tooltip will be displayed.</param>
        /// <param name="toolTipText">The tooltip to display.</param>
        public BeforeHolidayToolTipDisplayedEventArgs(Holiday holiday, string toolTipText)
        {
            this.holiday = holiday;
            this.toolTipText = toolTipText;
        }
        #endregion Constructor
        #region Holiday
        /// <summary>
        /// The <see cref=" Holiday"/> whose tooltip will be displayed.
        /// </summary>
        public Holiday Holiday
        {
            get { return this.holiday; }
        }
        #endregion Holiday
        #region ToolTipText
        /// <summary>
        /// Returns or sets the text that will be displayed in the tooltip.
        /// </summary>
        public string ToolTipText
        {
            // Null is returned as an empty string, so callers never get null from here.
            get { return this.toolTipText != null ? this.toolTipText : String.Empty; }
            set { this.toolTipText = value; }
        }
        #region HasToolTipText
        internal bool HasToolTipText
        {
            // Checks the raw field, so this is false for both null and empty text.
            get { return !String.IsNullOrEmpty(this.toolTipText); }
        }
        #endregion HasToolTipText
        #endregion ToolTipText
    }

    #endregion BeforeHolidayToolTipDisplayedEventArgs
    #region BeforeAppointmentsDeletedEventArgs

    /// <summary>
    /// An object that stores information about the 'BeforeAppointmentsDeleted' event.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// A Cancel flag can be set to alter the default behavior of the control.  Settting 
    /// the <see cref="CancelableAppointmentsEventArgs.Cancel"/> property to true notifies the control 
    /// that the event handler has already taken care of performing the operation (such as 
    /// displaying a message prompt and performing the delete from the underlying data if it 
    /// should be performed), and that the control should not take any further action.  
    /// </p>
    /// <p class="body">
    /// Conversely, setting it to false notifies the control that it 
    /// should continue with its processing.  If the DisplayPromptMsg property is true, the control 
    /// will display its prompt to confirm the operation.
    /// </p>
    /// </remarks>
    /// <seealso cref="BeforeAppointmentsDeleted"/>
    public class BeforeAppointmentsDeletedEventArgs : CancelableAppointmentsEventArgs
    {
        #region Private vars

        /// <summary>
        /// Handlers can switch the confirmation prompt on or off before the delete goes ahead.
        /// </summary>
        private bool displayPromptMsg;

        #endregion Private vars
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeAppointmentsDeletedEventArgs"/> class.
        /// </summary>
        /// <param name="appointments">The appointments that are about to be deleted.</param>
        /// <param name="displayPromptMsg">Option to display a message prompt that confirms deletion of the appointment(s)</param>
        public BeforeAppointmentsDeletedEventArgs(Appointment[] appointments, bool displayPromptMsg) : base(appointments)
        {
            this.displayPromptMsg = displayPromptMsg;
        }
        #endregion Constructor
        #region DisplayPromptMsg
        /// <summary>
        /// Returns or sets whether the <see cref="UltraDayView"/> control will display its 
        /// prompt message that is displayed to the use to confirm deletion of the appointment(s).
        /// </summary>
        public bool DisplayPromptMsg
        {
            get
            {
                return this.displayPromptMsg;
            }
            set
            {
                this.displayPromptMsg = value;
            }
        }
        #endregion DisplayPromptMsg
    }
        #endregion BeforeAppointmentsDeletedEventArgs

    #region BeforeDayViewScrollEventArgs

    /// <summary>
    /// An object that stores information about the 'BeforeDayViewScroll' event of the <see cref="UltraScheduleControlBase"/>.
    /// </summary>
    public class BeforeDayViewScrollEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private vars
        private TimeSlot timeSlot;
        private DayViewScrollType scrollType;
        private DateTime date;
        private Owner owner;
        #endregion Private vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeDayViewScrollEventArgs"/> class.
        /// </summary>
        /// <param name="timeSlot">The <see cref="TimeSlot"/> that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled.</param>
        public BeforeDayViewScrollEventArgs(TimeSlot timeSlot)
        {
            // Only the time slot is set here. Date stays at its default and Owner stays null.
            this.timeSlot = timeSlot;
            // The scroll type is always TimeSlot for this constructor.
            this.scrollType = DayViewScrollType.TimeSlot;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeDayViewScrollEventArgs"/> class.
        /// </summary>
        /// <param name="date">The date that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled.</param>
        /// <param name="owner">The <see cref="Owner"/> that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled. Ignored if <paramref name="scrollType"/> is <c>Day</c>.</param>
        /// <param name="scrollType">The <see cref="DayViewScrollType"/> the <see cref="UltraDayView"/> will use to scroll if the event is not cancelled.</param>
        public BeforeDayViewScrollEventArgs(DateTime date, Owner owner, DayViewScrollType scrollType)
        {
            // TimeSlot stays null for this constructor. Handlers should check ScrollType before
            // reading it.
            this.date = date;
            this.owner = owner;
            // Owner is ignored for the Day scroll type, as the parameter notes state.
            this.scrollType = scrollType;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The <see cref="TimeSlot"/> that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled.
        /// </summary>
        public TimeSlot TimeSlot
        {
            get
            {
                return this.timeSlot;
            }
        }
        /// <summary>
        /// The date that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }
        }
        /// <summary>
        /// The <see cref="Owner"/> that the <see cref="UltraDayView"/> will be scrolled to if the event is not cancelled. Ignored if <see cref="ScrollType"/> is <c>Day</c>.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }

        /// <summary>
        /// The <see cref="DayViewScrollType"/> the <see cref="UltraDayView"/> will use to scroll if the event is not cancelled.
        /// </summary>
        public DayViewScrollType ScrollType
        {
            get
            {
                return this.scrollType;
            }

        }
        #endregion Properties
    }

    #endregion BeforeDayViewScrollEventArgs
    #region AfterDayViewScrollEventArgs

    /// <summary>
    /// An object containing information about the 'AfterDayViewScroll' event.
    /// </summary>
    /// <remarks>
    /// <p class="note"><b>Note: </b>The specified time slot may not actually end up being displayed, because
    /// while the specified time slot will be displayed in the <b>first</b> time slot of the UltraDayView, if
    /// there is not enough room to display all time slots below it, they may have to be scrolled into view;
    /// also, if the row area height is changed while handling this event, this may offset visible item positions.</p>
    /// <p class="body">The control's viewable area is automatically recalculated for every change that is made
    /// while handling this event unless <see cref="EventManagerBase.SuspendEvents(DayViewEventIds)"/> is first called, in which case
    /// the control's visible area is recalculated upon resumption of events.</p>
    /// </remarks>
    /// <seealso cref="UltraDayView.AfterDayViewScroll"/>
    /// <seealso cref="UltraDayView.TimeSlotScrollBar"/>
    /// <seealso cref="UltraDayView.VisibleTimeRange"/>
    public class AfterDayViewScrollEventArgs : EventArgs
    {
        #region Private vars
        private TimeSlot timeSlot;
        private DayViewScrollType scrollType;
        private DateTime date;
        private Owner owner;
        #endregion Private vars

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AfterDayViewScrollEventArgs"/> class.
        /// </summary>
        /// <param name="timeSlot">The <see cref="TimeSlot"/> that the <see cref="UltraDayView"/> was scrolled to.</param>
        public AfterDayViewScrollEventArgs(TimeSlot timeSlot)
        {
            // Like the Before args, only the time slot and its scroll type are set.
            this.timeSlot = timeSlot;
            this.scrollType = DayViewScrollType.TimeSlot;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AfterDayViewScrollEventArgs"/> class.
        /// </summary>
        /// <param name="date">The date that the <see cref="UltraDayView"/> was scrolled to.</param>
        /// <param name="owner">The <see cref="Owner"/> that the <see cref="UltraDayView"/> was scrolled to.</param>
        /// <param name="scrollType">The <see cref="DayViewScrollType"/> the <see cref="UltraDayView"/> used to scroll.</param>
        public AfterDayViewScrollEventArgs(DateTime date, Owner owner, DayViewScrollType scrollType)
        {
            // TimeSlot stays null for this constructor, so ScrollType shows which fields apply.
            this.date = date;
            this.owner = owner;
            this.scrollType = scrollType;
        }

        #endregion	// Constructor

        #region Properties
        /// <summary>
        /// The <see cref="TimeSlot"/> that the <see cref="UltraDayView"/> was scrolled to.
        /// </summary>
        public TimeSlot TimeSlot
        {
            get
            {
                return this.timeSlot;
            }
        }
        /// <summary>
        /// The date that the <see cref="UltraDayView"/> was scrolled to.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }
        }
        /// <summary>
        /// The <see cref="Owner"/> that the <see cref="UltraDayView"/> was scrolled to.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }
        /// <summary>
        /// The <see cref="DayViewScrollType"/> the <see cref="UltraDayView"/> used to scroll.
        /// </summary>
        public DayViewScrollType ScrollType
        {
            get
            {
                return this.scrollType;
            }
        }
        #endregion Properties
    }

    #endregion AfterDayViewScrollEventArgs

    #region VisibleDayEventArgs

    /// <summary>
    /// Class used to pass an <see cref="Infragistics.Win.UltraWinSchedule.VisibleDay"/> as event args.
    /// </summary>
    public class VisibleDayEventArgs : EventArgs
    {
        private VisibleDay visibleDay;

        /// <summary>
        /// Creates an instance of the <see cref="VisibleDayEventArgs"/> class.
        /// </summary>
        /// <param name="visibleDay">The <see cref="Infragistics.Win.UltraWinSchedule.VisibleDay"/> that the event is associated with.</param>
        public VisibleDayEventArgs(VisibleDay visibleDay)
        {
            // The visible day is stored as a reference, with no copy.
            this.visibleDay = visibleDay;
        }

        /// <summary>
        /// The associated <see cref="Infragistics.Win.UltraWinSchedule.VisibleDay"/>.
        /// </summary>
        public VisibleDay VisibleDay
        {
            get { return this.visibleDay; }
        }

    }

    #endregion VisibleDayEventArgs

    #region BeforeDayViewPerformActionEventArgs

    /// <summary>
    /// An object that stores information about the 'BeforeDayViewPerformAction' event.
    /// </summary>
    /// <seealso cref="UltraDayView.PerformAction"/>
    /// <seealso cref="UltraDayView.BeforeDayViewPerformAction"/>
    /// <seealso cref="UltraDayView.AfterDayViewPerformAction"/>
    public class BeforeDayViewPerformActionEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraDayViewAction action;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeDayViewPerformActionEventArgs"/> class.
        /// </summary>
        /// <param name="action">The <see cref="UltraDayViewAction"/> that the <see cref="UltraDayView"/> will attempt to perform.</param>
        public BeforeDayViewPerformActionEventArgs(UltraDayViewAction action)
        {
            // The action is read-only, so a handler can cancel it but cannot replace it.
            this.action = action;
        }
        /// <summary>
        /// The <see cref="UltraDayViewAction"/> that the <see cref="UltraDayView"/> will attempt to perform if the event is not cancelled.
        /// </summary>
        public UltraDayViewAction Action
        {
            get
            {
                return this.action;
            }
        }
    }

    #endregion BeforeDayViewPerformActionEventArgs

    #region AfterDayViewPerformActionEventArgs

    /// <summary>
    /// An object containing information about the 'AfterDayViewPerformAction' event.
    /// </summary>
    /// <remarks>
    /// <p class="body">The control's viewable area is automatically recalculated for every change that is made
    /// while handling this event unless <see cref="EventManagerBase.SuspendEvents(DayViewEventIds)"/> is first called, in which case
    /// the control's visible area is recalculated upon resumption of events.</p>
    /// </remarks>
    /// <seealso cref="UltraDayView.PerformAction"/>
    /// <seealso cref="UltraDayView.AfterDayViewPerformAction"/>
    /// <seealso cref="UltraDayView.BeforeDayViewPerformAction"/>
    public class AfterDayViewPerformActionEventArgs : EventArgs
    {
        private UltraDayViewAction action;

        /// <summary>
        /// Initializes a new instance of the <see cref="AfterDayViewPerformActionEventArgs"/> class.
        /// </summary>
        /// <param name="action">The <see cref="UltraDayViewAction"/> that the <see cref="UltraDayView"/> performed.</param>
        public AfterDayViewPerformActionEventArgs(UltraDayViewAction action)
        {
            // Reports the action that was performed. It cannot be cancelled.
            this.action = action;
        }
        /// <summary>
        /// The <see cref="UltraDayViewAction"/> that the <see cref="UltraDayView"/> performed.
        /// </summary>
        public UltraDayViewAction Action
        {
            get
            {
                return this.action;
            }
        }
    }

    #endregion AfterDayViewPerformActionEventArgs

    #region AppointmentsDragCompleteEventArgs

    /// <summary>
    /// An object that stores information about the 'AppointmentsDragComplete' event.
    /// </summary>
    /// <seealso cref="UltraDayView.AppointmentsDragComplete"/>
    public class AppointmentsDragCompleteEventArgs : EventArgs
    {
        private bool canceled;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AppointmentsDragCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="canceled">Whether the drag operation was canceled.</param>
        public AppointmentsDragCompleteEventArgs(bool canceled)
        {
            // True means the drag ended by cancellation and not by a drop.
            this.canceled = canceled;
        }
        /// <summary>
        /// Returns whether the drag operation was canceled.
        /// </summary>
        public bool Canceled
        {
            get
            {
                return this.canceled;
            }
        }
    }

    #endregion AppointmentsDragCompleteEventArgs
}
