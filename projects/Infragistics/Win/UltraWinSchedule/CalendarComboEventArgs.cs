using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Manages event on the CalendarCombo control
    /// </summary>
    public class CalendarComboEventManager : Infragistics.Shared.EventManagerBase
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards, because the constructor rejects
        /// null.
        /// </summary>
        UltraCalendarCombo owningControl;

        /// <summary>
        /// Static so every manager shares one lazily built array per group.
        /// </summary>
        private static int[] beforeEventIndexes;
        private static int[] afterEventIndexes;

        /// <summary>
        /// Creates an EventManager class hooked up to a specific owningControl
        /// </summary>
        /// <param name="owningControl"></param>
        public CalendarComboEventManager(UltraCalendarCombo owningControl)
            : base(Enum.GetValues(typeof(CalendarComboEventIds)).Length)
        {
            // The base constructor has already run by this point, so a null owner throws after the
            // base is built.
            if (owningControl == null)
                throw new ArgumentNullException();
            this.owningControl = owningControl;
        }

        #region Properties

        /// <summary>
        /// Returns the UltraCalendarCombo that is managed by this EventManager
        /// </summary>
        [ Browsable(false)]
        public UltraCalendarCombo CalendarCombo { get { return this.owningControl; } }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a boolean indicating whether the event specified is currently inprogress.
        /// </summary>
        /// <param name="eventid">The event to check</param>
        public bool InProgress(CalendarComboEventIds eventid)
        {
            return InProgress((int)eventid);
        }

        /// <summary>
        /// Returns a boolean indicating whether the event specified is currently enabled. 
        /// </summary>
        /// <param name="eventid">The event to check</param>
        public bool IsEnabled(CalendarComboEventIds eventid)
        {
            return IsEnabled((int)eventid);
        }

        /// <summary>
        /// Enables/disables the event specified.
        /// </summary>
        /// <param name="eventid">The event to set the enabled status for</param>
        /// <param name="enabled">The new value of the enabled status</param>
        public void SetEnabled(CalendarComboEventIds eventid, bool enabled)
        {
            SetEnabled((int)eventid, enabled);
        }

        /// <summary>
        /// Returns a boolean indicating whether the event group specified is all enabled
        /// </summary>
        /// <param name="group">The event group to determine the enabled status of</param>
        public bool IsEnabled(CalendarComboEventGroups group)
        {
            // A group value not handled here falls through and reports false, meaning not enabled.
            switch (group)
            {
                // All-events uses the base-wide flag instead of checking each event index.
                case CalendarComboEventGroups.AllEvents:
                    return this.AllEventsEnabled;
                case CalendarComboEventGroups.BeforeEvents:
                    return IsEnabled(BeforeEventIndexes);
                case CalendarComboEventGroups.AfterEvents:
                    return IsEnabled(AfterEventIndexes);
            }
            return false;
        }

        /// <summary>
        /// Enables/disables the all the events in the specified group.
        /// </summary>
        /// <param name="group">The event group to set the enabled status for</param>
        /// <param name="enabled">The new value of the enabled status</param>
        public void SetEnabled(CalendarComboEventGroups group, bool enabled)
        {
            // A group value not handled here is ignored, so nothing changes.
            switch (group)
            {
                case CalendarComboEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;
                case CalendarComboEventGroups.BeforeEvents:
                    SetEnabled(BeforeEventIndexes, enabled);
                    break;
                case CalendarComboEventGroups.AfterEvents:
                    SetEnabled(AfterEventIndexes, enabled);
                    break;
            }
        }

        /// <summary>
        /// Returns an array of AfterXXX event indexes
        /// </summary>
        protected int[] AfterEventIndexes
        {
            get
            {
                // Built on first use. The check is not locked, so concurrent first calls may each
                // build the array, but they all build identical contents.
                if (afterEventIndexes == null)
                    afterEventIndexes = new int[] { 
								(int)CalendarComboEventIds.AfterCloseUp,
								(int)CalendarComboEventIds.AfterDropDown,
                                (int)CalendarComboEventIds.AfterSpin,
                                (int)CalendarComboEventIds.AfterPerformAction,
                                (int)CalendarComboEventIds.AfterEnterEditMode,
                                (int)CalendarComboEventIds.AfterExitEditMode,
                                (int)CalendarComboEventIds.ValueChanged,
                                (int)CalendarComboEventIds.DateValidationError,
                                (int)CalendarComboEventIds.TextChanged,
						};

                return afterEventIndexes;
            }
        }

        /// <summary>
        /// Returns an array of BeforeXXX event indexes
        /// </summary>
        protected int[] BeforeEventIndexes
        {
            get
            {
                // Built lazily like the after list, with the same identical result no matter which
                // call builds it.
                if (beforeEventIndexes == null)
                    beforeEventIndexes = new int[] { 
								(int)CalendarComboEventIds.BeforeCloseUp,
								(int)CalendarComboEventIds.BeforeDropDown,
								(int)CalendarComboEventIds.BeforeSpin,
								(int)CalendarComboEventIds.BeforePerformAction,
								(int)CalendarComboEventIds.BeforeEnterEditMode,
								(int)CalendarComboEventIds.BeforeExitEditMode,
						};

                return beforeEventIndexes;
            }
        }

        /// <summary>
        /// Internal counterparts of the base counters, so the combo can mark an event as running
        /// and InProgress can report it.
        /// </summary>
        internal void IncrementInProgress(CalendarComboEventIds eventid)
        {
            this.IncrementInProgress((int)eventid);
        }

        internal void DecrementInProgress(CalendarComboEventIds eventid)
        {
            this.DecrementInProgress((int)eventid);
        }
        /// <summary>
        /// Determines whether an enabled flag has been set for the specified event.
        /// </summary>
        /// <param name="eventid"></param>
        /// <returns></returns>
        public bool CanFireEvent(CalendarComboEventIds eventid)
        {
            // This only checks the enabled flag; whether the event is already in progress is not
            // considered.
            return this.IsEnabled(eventid);
        }
        #endregion//Methods
    }

    /// <summary>
    /// Event args for DateValidationError event
    /// </summary>
    public class DateValidationErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Never null, because both constructors reject a null owner; the NewValue setter relies on
        /// this.
        /// </summary>
        UltraCalendarCombo owningControl;
        object previousValue;
        object errorValue;
        object newValue;
        DateValidationError errorCode;
        private CalendarComboValueType valueType;

        /// <summary>
        /// Constructor for the DateValidationError event args
        /// </summary>
        /// <param name="owningControl"></param>
        /// <param name="previousValue"></param>
        /// <param name="errorValue"></param>
        /// <param name="errorCode"></param>
        [Obsolete("An extra parameter has been given to DateValidationErrorEventArgs. Use the overload of the constructor which takes the value type.", true)]
        public DateValidationErrorEventArgs(UltraCalendarCombo owningControl, object previousValue, object errorValue, DateValidationError errorCode)
        {
            if (owningControl == null)
                throw new ArgumentNullException();

            this.owningControl = owningControl;
            this.previousValue = previousValue;
            this.errorValue = errorValue;
            // NewValue starts as the previous value, so if a handler does not assign it, the
            // previous value is kept.
            this.newValue = previousValue;
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Constructor for the DateValidationError event args
        /// </summary>
        /// <param name="owningControl"></param>
        /// <param name="previousValue"></param>
        /// <param name="errorValue"></param>
        /// <param name="errorCode"></param>
        /// <param name="valueType"></param>
        public DateValidationErrorEventArgs(UltraCalendarCombo owningControl, object previousValue, object errorValue, DateValidationError errorCode, CalendarComboValueType valueType)
        {
            if (owningControl == null)
                throw new ArgumentNullException();

            this.owningControl = owningControl;
            this.previousValue = previousValue;
            this.errorValue = errorValue;
            this.newValue = previousValue;
            this.errorCode = errorCode;
            // The obsolete overload never sets this field, so ValueType falls back to the enum's
            // default value there.
            this.valueType = valueType;
        }
        /// <summary>
        /// Returns a value indicating the error that caused this error.
        /// </summary>
        public DateValidationError ErrorCode { get { return this.errorCode; } }

        /// <summary>
        /// Represents the selected date value when the event occurs.
        /// </summary>
        public object PreviousValue { get { return this.previousValue; } }

        /// <summary>
        /// The value that was entered into the text area that was invalid
        /// </summary>
        public object ErrorValue { get { return this.errorValue; } }

        /// <summary>
        /// Represents the selected date value after this event occurs.  Allows the user to modify the value that will be assigned to the Date property.
        /// </summary>
        public object NewValue
        {
            get
            {
                return this.newValue;
            }
            set
            {
                // This is a reference comparison between objects, so two boxed DateTime values
                // that are equal still fail the test and get validated.
                if (value == this.newValue)
                    return;

                // Null and DBNull are accepted without conversion only when the owner allows null;
                // otherwise they go through the same validation as any other value and normally
                // fail.
                if ((null == value || System.DBNull.Value == value))
                {
                    if (this.owningControl.AllowNull == true)
                    {
                        this.newValue = value;
                        return;
                    }
                }

                // This default is the error reported when the conversion itself fails, because
                // IsDateValid is not called in that case.
                DateValidationError dateValidationError = DateValidationError.UnableToParseValue;
                bool success;
                object editorValue = this.owningControl.ConvertOwnerValueToEditorValue(value, out success);

                // The value is rejected with an exception instead of being stored, so NewValue
                // always holds either the previous value or a value that passed validation.
                if (false == success || false == this.owningControl.IsDateValid(editorValue, ref dateValidationError))
                {
                    throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_Exception_371", dateValidationError.ToString()));
                }

                // The original value is stored, not the converted editor value.
                this.newValue = value;
            }
        }

        /// <summary>
        /// The type of value being modified when this event occurs.
        /// </summary>
        public CalendarComboValueType ValueType { get { return this.valueType; } }
    }

    /// <summary>
    /// Event args for events that occur before the spin action
    /// </summary>
    public class BeforeSpinEventArgs : CancelEventArgs
    {
        object currentValue;
        DateTime newDate;
        ScrollButton direction;

        /// <summary>
        /// Constructor for the BeforeSpinEventArgs
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="newDate"></param>
        /// <param name="direction"></param>
        public BeforeSpinEventArgs(object currentValue, DateTime newDate, ScrollButton direction)
        {
            this.currentValue = currentValue;
            this.newDate = newDate;
            this.direction = direction;
        }

        /// <summary>
        /// Represents the Date property's value before the current spin action occurred.
        /// </summary>
        public object CurrentValue { get { return this.currentValue; } }

        /// <summary>
        /// Represents the Date property's value requested by the current spin action.
        /// </summary>
        public DateTime NewDate { get { return this.newDate; } }

        /// <summary>
        /// Represents the direction in which the Date property's value has been changed.
        /// </summary>
        public ScrollButton SpinDirection { get { return this.direction; } }
    }

    /// <summary>
    /// Event args for events that occur after the spin action
    /// </summary>
    public class AfterSpinEventArgs : EventArgs
    {
        ScrollButton direction;

        /// <summary>
        /// Constructor for the AfterSpinEventArgs class
        /// </summary>
        /// <param name="direction"></param>
        public AfterSpinEventArgs(ScrollButton direction)
        {
            this.direction = direction;
        }

        /// <summary>
        /// Represents the direction in which the Date property's value has been changed.
        /// </summary>
        public ScrollButton SpinDirection { get { return this.direction; } }
    }
    #region NAS 9.1 - CalendarCombo UI Role

    /// <summary>
    /// Event arguments for the BeforePerformAction event.
    /// </summary>
    public class BeforeCalendarComboPerformActionEventArgs : System.ComponentModel.CancelEventArgs
    {
        private Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction action;

        /// <summary>
        /// Creates new instance of the BeforeCalendarComboPerformActionEventArgs.
        /// </summary>
        public BeforeCalendarComboPerformActionEventArgs(Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// The action that was performed.
        /// </summary>
        public Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction Action { get { return this.action; } }
    }

    /// <summary>
    /// Event arguments for the AfterPerformAction event.
    /// </summary>
    public class AfterCalendarComboPerformActionEventArgs : System.EventArgs
    {
        private Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction action;

        /// <summary>
        /// Creates an instance of the AfterCalendarComboPerformActionEventArgs.
        /// </summary>
        public AfterCalendarComboPerformActionEventArgs(Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// The action performed.
        /// </summary>
        public Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction Action { get { return this.action; } }
    }
    #endregion //NAS 9.1 - CalendarCombo UI Role
}
