using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    #region TimelineViewEventManager Class

    /// <summary>
    /// The <b>TimelineViewEventManager</b> class provides the functionality for the event life cycle of the <see cref="UltraTimelineView"/> control as well as assorted functionality for the object to easily turn off certain events for bulk operations.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public class TimelineViewEventManager : Infragistics.Shared.EventManagerBase
	{
        #region Private Vars

        private UltraTimelineView control;

        #endregion Private Vars

        #region Constructor

		/// <summary>
		/// Creates a new instance of the <b>TimelineViewEventManager</b> class
		/// </summary>
		/// <param name="control">The control whose events are managed</param>
		public TimelineViewEventManager( UltraTimelineView control )
            : base( Enum.GetValues(typeof(TimelineViewEventIds)).Length )
		{
            this.control = control;
		}

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the <see cref="UltraTimelineView"/> control associated with the manager.
        /// </summary>
        [Browsable(false)]
        public UltraTimelineView TimelineView
        {
            get { return this.control; }
        }


        /// <summary>
        /// Indicates whether a particular type of event is in process.
        /// </summary>
        /// <param name="eventId">The event for which to check</param>
        /// <returns>True if the event is currently being fired, false if it is not.</returns>
        public bool InProgress( TimelineViewEventIds eventId )
        {
            return base.InProgress( (int)eventId );
        } // InProgress


        /// <summary>
        /// Indicates whether a particular event is enabled
        /// </summary>
        /// <param name="eventId">The event to check</param>
        /// <returns>True if the event is enabled, false if it is disabled.</returns>
        public bool IsEnabled( TimelineViewEventIds eventId )
        {
            return base.IsEnabled( (int)eventId );
        }

        /// <summary>
        /// Enables or disables an event
        /// </summary>
        /// <param name="eventId">The event to set</param>
        /// <param name="enabled">True to enable the event, false to disable it.</param>
        public void SetEnabled( TimelineViewEventIds eventId, bool enabled )
        {
            base.SetEnabled( (int)eventId, enabled );
        }

        /// <summary>
        /// Determines whether a group of events is either enabled or disabled.
        /// </summary>
        /// <param name="group">The group to check</param>
        /// <returns>True if all the events in the group are enabled, False if any of the events in the group are disabled.</returns>
        public bool IsEnabled( TimelineViewEventGroups group )
        {
            // Any group other than the three handled ones reports disabled.
            switch ( group )
            {
                case TimelineViewEventGroups.AllEvents:
                    return this.AllEventsEnabled;
                case TimelineViewEventGroups.BeforeEvents:
                    return this.IsEnabled( this.BeforeEventIndexes );
                case TimelineViewEventGroups.AfterEvents:
                    return this.IsEnabled( this.AfterEventIndexes );
            }
            return false;
        }


        /// <summary>
        /// Allows a group of events to be set to enabled or disabled.
        /// </summary>
        /// <param name="group">The group to set.</param>
        /// <param name="enabled">Whether or not the group of events should be enabled or disabled.</param>
        public void SetEnabled( TimelineViewEventGroups group, bool enabled )
        {
            // An unknown group is ignored.
            switch ( group )
            {
                case TimelineViewEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;
                case TimelineViewEventGroups.BeforeEvents:
                    this.SetEnabled( this.BeforeEventIndexes, enabled );
                    break;
                case TimelineViewEventGroups.AfterEvents:
                    this.SetEnabled( this.AfterEventIndexes, enabled );
                    break;
            }
        }

        #endregion Public Methods

        #region Private Methods

        #region AfterEventIndexes

        /// <summary>
        /// Indexes are cast TimelineViewEventIds values; they must be kept in step with the enum
        /// whenever ids are added or reordered.
        /// </summary>
        static int[] afterEventIndexes;

        /// <summary>
        /// Returns the indexes of all the "After" events.
        /// </summary>
        protected int[] AfterEventIndexes
        {
            get
            {
                // Lazy static initialisation; concurrent first calls only build equal arrays, so
                // the race does no harm.
                if ( afterEventIndexes == null )
                {
                    // array of all indexes for the "after" events
                    int[] tmp = new int[]
					{
                            1, 7, 8, 15, 17, 19, 20
					};

                    afterEventIndexes = tmp;
                }
                return afterEventIndexes;
            }
        }

        #endregion AfterEventIndexes

        #region BeforeEventIndexes

        /// <summary>
        /// Every index not listed among the after events must appear here for the group switches to
        /// cover all events.
        /// </summary>
        static int[] beforeEventIndexes;

        /// <summary>
        /// Returns the indexes of all the "Before" events.
        /// </summary>
        protected int[] BeforeEventIndexes
        {
            get
            {
                if ( beforeEventIndexes == null )
                {
                    // array of all indexes for the "before" events
                    int[] tmp = new int[]
					{
                            0, 2, 3, 4, 6, 9, 11, 10, 12, 14, 16, 18
					};
                    beforeEventIndexes = tmp;
                }
                return beforeEventIndexes;
            }
        }

        #endregion BeforeEventIndexes

        #endregion Private Methods

        #region Base Class Overrides

        /// <summary>
        /// Counts nest, so InProgress stays true until all overlapping firings of an id have
        /// finished.
        /// </summary>
        internal void IncrementInProgress( TimelineViewEventIds eventId )
        {
            base.IncrementInProgress( (int)eventId );
        }

        internal void DecrementInProgress( TimelineViewEventIds eventId )
        {
            base.DecrementInProgress( (int)eventId );
        }

        #endregion Base Class Overrides

        #region FireEvent
        /// <summary>
        /// Determines whether the specified event can be fired.
        /// </summary>
        /// <param name="eventId">The event for which to check.</param>
        /// <returns>True if the event is enabled, false is it is disabled.</returns>
        public bool CanFireEvent( TimelineViewEventIds eventId )
        {
            return this.IsEnabled( eventId );
        }

        /// <summary>
        /// Fires the specless event
        /// </summary>
        /// <param name="id"></param>
        /// <param name="e"></param>
        internal void FireEvent( TimelineViewEventIds id, EventArgs e )
        {
            // Disabled events and undefined ids are dropped before the in-progress count is
            // raised.
            if ( ! this.CanFireEvent( id ) )
                return;
            if ( ! Enum.IsDefined( typeof( TimelineViewEventIds ), id ) )
                return;

            // Lowered again in the finally block, once the handler has run.
            this.IncrementInProgress( id );

            // Exceptions from handlers are swallowed, so a failing handler cannot break the
            // operation that raised the event.
            try
            {
                switch ( id )
                {
                    case TimelineViewEventIds.ActiveOwnerChanged:
                        // A wrong argument type becomes null through the as cast rather than
                        // throwing.
                        this.control.OnActiveOwnerChanged(e as ActiveOwnerChangedEventArgs);
                        break;
                    case TimelineViewEventIds.ActiveOwnerChanging:
                        this.control.OnActiveOwnerChanging( e as ActiveOwnerChangingEventArgs );
                        break;
                    case TimelineViewEventIds.AppointmentToolTipDisplaying:
                        this.control.OnAppointmentToolTipDisplaying( e as AppointmentToolTipDisplayingEventArgs );
                        break;
                    case TimelineViewEventIds.HolidayToolTipDisplaying:
                        this.control.OnHolidayToolTipDisplaying(e as HolidayToolTipDisplayingEventArgs);
                        break;
                    case TimelineViewEventIds.ColumnHeaderInitializing:
                        this.control.OnColumnHeaderInitializing(e as ColumnHeaderInitializingEventArgs);
                        break;
                    case TimelineViewEventIds.DateNavigationButtonClicked:
                        this.control.OnDateNavigationButtonClicked(e as DateNavigationButtonClickedEventArgs);
                        break;
                    case TimelineViewEventIds.PrimaryIntervalChanged:
                        this.control.OnPrimaryIntervalChanged(e as PrimaryIntervalChangedEventArgs);
                        break;
                    case TimelineViewEventIds.SelectedDateTimeRangeChanged:
                        this.control.OnSelectedDateTimeRangeChanged(e as SelectedDateTimeRangeChangedEventArgs);
                        break;
                    case TimelineViewEventIds.SelectedDateTimeRangeChanging:
                        this.control.OnSelectedDateTimeRangeChanging(e as SelectedDateTimeRangeChangingEventArgs);
                        break;
                    case TimelineViewEventIds.ColumnHeaderToolTipDisplaying:
                        this.control.OnColumnHeaderToolTipDisplaying(e as ColumnHeaderToolTipDisplayingEventArgs);
                        break;
                    case TimelineViewEventIds.OwnerHeaderToolTipDisplaying:
                        this.control.OnOwnerHeaderToolTipDisplaying(e as OwnerHeaderToolTipDisplayingEventArgs);
                        break;
                    case TimelineViewEventIds.DateTimeIntervalLabelToolTipDisplaying:
                        this.control.OnDateTimeIntervalLabelToolTipDisplaying(e as DateTimeIntervalLabelToolTipDisplayingEventArgs);
                        break;
                    case TimelineViewEventIds.ActivityScrollButtonToolTipDisplaying:
                        this.control.OnActivityScrollButtonToolTipDisplaying(e as ActivityScrollButtonToolTipDisplayingEventArgs);
                        break;
                    case TimelineViewEventIds.ActivityScrollButtonClicked:
                        this.control.OnActivityScrollButtonClicked(e as ActivityScrollButtonClickedEventArgs);
                        break;
                    case TimelineViewEventIds.AppointmentEnteringEditMode:
                        this.control.OnAppointmentEnteringEditMode(e as AppointmentEnteringEditModeEventArgs);
                        break;
                    case TimelineViewEventIds.AppointmentExitingEditMode:
                        this.control.OnAppointmentExitingEditMode(e as AppointmentExitingEditModeEventArgs);
                        break;
                    case TimelineViewEventIds.AppointmentEditModeEntered:
                        this.control.OnAppointmentEditModeEntered(e as AppointmentEditModeEnteredEventArgs);
                        break;
                    case TimelineViewEventIds.AppointmentEditModeExited:
                        this.control.OnAppointmentEditModeExited(e as AppointmentEditModeExitedEventArgs);
                        break;
                    case TimelineViewEventIds.SelectedAppointmentsDeleting:
                        this.control.OnSelectedAppointmentsDeleting(e as SelectedAppointmentsDeletingEventArgs);
                        break;
                    case TimelineViewEventIds.SelectedAppointmentsDeleted:
                        this.control.OnSelectedAppointmentsDeleted(e as SelectedAppointmentsDeletedEventArgs);
                        break;
                    case TimelineViewEventIds.VisibleDateTimeRangeChanged:
                        this.control.OnVisibleDateTimeRangeChanged(e as VisibleDateTimeRangeChangedEventArgs);
                        break;
                }
            }
            catch
            {
                // Ignore
            }
            finally
            {
                this.DecrementInProgress( id );
            }
        }
        #endregion FireEvent

    }

    #endregion // TimelineViewEventManager Class
} //Infragistics.Win.UltraWinSchedule
