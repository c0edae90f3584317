using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Configuration;
using System.Globalization;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraCalendarInfo

    /// <summary>
    /// A component used to customize and manage data that can be displayed in a calendar control.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    ///       Note that the UltraCalendarInfo component allows setting of DateTime values outside the normal range. This allows for greater flexibility for the developer.
    /// </para>
    /// </remarks>
	public partial class UltraCalendarInfo : Component,
        IUltraLicensedComponent,
        IPersistComponentSettings,
        IProvideCustomColumns,
        IUltraComponent
	{
        /// <summary>
        /// Application settings class.
        /// </summary>
        [SettingsGroupNameAttribute("Infragistics.Win.UltraWinSchedule.UltraCalendarInfo")]
        public class UltraCalendarInfoApplicationSettings : UltraApplicationSettingsBase
        {
            /// <summary>
            /// Initializes a new instance of the UltraCalendarInfoApplicationSettings class.
            /// </summary>
            public UltraCalendarInfoApplicationSettings(IComponent owner, string settingsKey) : base(owner, settingsKey)
            {
            }
            #region Core Application Setting Properties
            [UserScopedSetting()]
            public byte[] BinaryData
            {
                get { return (byte[])this["BinaryData"]; }
                set { this["BinaryData"] = value; }
            }

		    [UserScopedSetting()]
            public string XmlData
            {
                get { return (string)this["XmlData"]; }
                set { this["XmlData"] = value; }
            }

            #endregion Core Application Setting Properties
        }

        #region Properties

        #region Public Properties
        
        #region Tasks

        /// <summary>
        /// Gets or sets the tasks to be displayed in the schedule.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The Tasks collection supports hierarchical arrangement of tasks which allows a user 
        /// to collapse and expand child tasks. If the <see cref="DataBindingsForTasks"/> property 
        /// has been established, this property will be automatically populated. If not, a user 
        /// may programmatically populate the Tasks with a hierarchical collection of <see cref="Task"/>  
        /// objects. This is done via the Tasks property which returns a reference to the instance's 
        /// <see cref="RootTasksCollection"/> object.
        /// </para>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RootTasksCollection Tasks
        {
            get
            {
                if (null == this.tasks)
                {
                    // The collection is created lazily on first access and is hooked to the
                    // property-change handler once, at creation, so handlers are never attached
                    // twice.
                    this.tasks = new RootTasksCollection(this);

                    // add an event listener
                    this.tasks.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // Reading Tasks pulls pending bound data into the collection first. The check
                // skips the sync while the binding is already handling a list change, which stops
                // the getter from re-entering the sync it was called from.
                if (null != this.dataBindingsForTasks && !this.dataBindingsForTasks.IsInOnBindingListChanged)
                    this.dataBindingsForTasks.SyncCallback();

                return this.tasks;
            }
        }

	    /// <summary>
	    /// Returns true if the Tasks collection should be serialized.
	    /// </summary>
        protected internal bool ShouldSerializeTasks()
        {
            // A tasks collection that was never created counts as empty, so checking this does not
            // force the collection into existence the way reading Tasks would.
            return null != this.tasks &&
                    this.tasks.ShouldSerialize();
        }

	    /// <summary>
	    /// Resets the Tasks collection to its virgin state
	    /// </summary>
        public void ResetTasks()
        {
            if (null != this.tasks)
                this.tasks.Reset(TasksCollection.Notification.All, this.isDisposing);
        }

        #endregion Tasks

        #region DataBindingsForTasks

        /// <summary>
        /// Returns a reference to an object that can be used to customize data bindings for tasks.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TasksDataBinding DataBindingsForTasks
        {
            get
            {
                if (null == this.dataBindingsForTasks)
                {
                    this.dataBindingsForTasks = new TasksDataBinding(this);
                    this.dataBindingsForTasks.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.dataBindingsForTasks;
            }
        }

        protected bool ShouldSerializeDataBindingsForTasks()
        {
            return null != this.dataBindingsForTasks && this.dataBindingsForTasks.ShouldSerialize();
        }

		/// <summary>
		/// Resets the DataBindingsForTasks property to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataBindingsForTasks()
        {
            if (null != this.dataBindingsForTasks)
                this.dataBindingsForTasks.Reset();
        }
        #endregion DataBindingsForTasks

        #region DataBindingsForProjects

        /// <summary>
        /// Returns a reference to an object that can be used to customize data bindings for projects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ProjectsDataBinding DataBindingsForProjects
        {
            get
            {
                if (null == this.dataBindingsForProjects)
                {
                    this.dataBindingsForProjects = new ProjectsDataBinding(this);
                    this.dataBindingsForProjects.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.dataBindingsForProjects;
            }
        }

        protected bool ShouldSerializeDataBindingsForProjects()
        {
            return null != this.dataBindingsForProjects && this.dataBindingsForProjects.ShouldSerialize();
        }

		/// <summary>
		/// Resets the DataBindingsForProjects property to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataBindingsForProjects()
        {
            if (null != this.dataBindingsForProjects)
                this.dataBindingsForProjects.Reset();
        }
        #endregion DataBindingsForProjects

        #endregion Public Properties

        #region Internal Properties

        #region TaskContraintValueList
        /// <summary>
        /// The constraint value lists are built on first use and kept for the life of the
        /// component. The summary variant is a separate list built with the summary flag set.
        /// </summary>
        internal ValueList TaskContraintValueList
        {
            get
            {
                if (null == this.taskContraintValueList)
                    this.taskContraintValueList = Infragistics.Win.UltraWinSchedule.Task.GetValueList(TaskPropertyIds.Constraint);

                return this.taskContraintValueList;
            }
        }
        #endregion TaskContraintValueList

        #region TaskContraintValueListSummary
        internal ValueList TaskContraintValueListSummary
        {
            get
            {
                if (null == this.taskContraintValueListSummary)
                    this.taskContraintValueListSummary = Infragistics.Win.UltraWinSchedule.Task.GetValueList(TaskPropertyIds.Constraint, true);

                return this.taskContraintValueListSummary;
            }
        }
        #endregion TaskContraintValueListSummary

        #region TaskDependencyTypeValueList
        internal ValueList TaskDependencyTypeValueList
        {
            get
            {
                if (null == this.taskDependencyTypeValueList)
                    this.taskDependencyTypeValueList = Task.GetValueList(TaskPropertyIds.DependencyType);

                return this.taskDependencyTypeValueList;
            }
        }
        #endregion TaskDependencyTypeValueList

        #endregion Internal Properties

        #region Behavior Settings

        #region BehaviorSettings

        #region TaskWorkingHourMode

        /// <summary>
        /// Indicates whether the task dates should be the same as the working hours. The dates of the <see cref="Task"/>
        /// object can also be set <em>Manually</em>.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarInfo_P_TaskWorkingHourMode")]
        [LocalizedCategory("LC_Behavior")]
        public TaskWorkingHourMode TaskWorkingHourMode
        {
            get { return this.taskWorkingHourMode; }
            set
            {
                if (value != this.taskWorkingHourMode)
                {
                    if (!Enum.IsDefined(typeof(TaskWorkingHourMode), value))
                        throw new System.ArgumentException();

                    this.taskWorkingHourMode = value;

                    // Only the task time caches are cleared here, not the work-day count, because
                    // changing the mode does not change which days are work days. When the tasks
                    // collection has nothing to serialize, no cache clearing is needed.
                    if (this.ShouldSerializeTasks())
                        this.OnWorkingHoursChanged(false);

                    this.FireCalendarInfoChangedEventHelper(null, PropertyIds.TaskWorkingHourMode);
                }
            }
        }

        /// <summary>
        /// Used by the designer to determine when it should serialize the <see cref="TaskWorkingHourMode"/> property.
        /// </summary>
        protected bool ShouldSerializeTaskWorkingHourMode()
        {
            // Manual is the default, so the property is serialized only when it holds some other
            // mode, and the reset puts it back to Manual.
            return this.TaskWorkingHourMode != TaskWorkingHourMode.Manual;
        }

        /// <summary>
        /// Resets the <see cref="TaskWorkingHourMode"/> property to its default state.
        /// </summary>
        public void ResetTaskWorkingHourMode()
        {
            this.TaskWorkingHourMode = TaskWorkingHourMode.Manual;
        }

        #endregion TaskWorkingHourMode

        #region TaskDurationWorkingTimePerDay

        /// <summary>
        /// Returns or sets a value indicating the time per day used when converting the <see cref="Task.Duration"/> property 
        /// to a value that can be compared to the result of the <see cref="Task.DurationWorkingTime"/> property.
        /// </summary>
        /// <remarks>
        /// <para class="body">By default the <see cref="Task.Duration"/> property returns the total time from Task.StartDateTime 
        /// to Task.EndDateTime. In a work week of five consecutive working days, the Task.Duration will return 72 hours in a 
        /// 12 day period regardless of the time the task starts and ends. Because occurrences of the same task that start at 
        /// different times or days can have the same Duration but radically different exposure into available work time, a 
        /// value representing the Task.DurationWorkingTime property has been provided.</para>
        /// <para class="body">The <b>Task.DurationWorkingTime</b> property will return the amount of working time the activity 
        /// will be allocated to complete that satisfies working time as defined by the 
        /// <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.TaskDurationWorkingTimePerDay"/> and 
        /// <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.WorkDaysPerWeek"/> properties.</para>
        /// <para class="body">The <b>Task.Duration</b> property is calculated by dividing the Task.DurationWorkingTime 
        /// value by the value of the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.TaskDurationWorkingTimePerDay"/> 
        /// to reflect a value that is comparable to the result of the Task.Duration property.</para>
        /// </remarks>
        [LocalizedDescription("LD_UltraCalendarInfo_P_TaskDurationWorkingTimePerDay")]
        [LocalizedCategory("LC_Behavior")]
        public TimeSpan TaskDurationWorkingTimePerDay
        {
            get { return this.taskDurationWorkingTimePerDay; }
            set
            {
                if (value != this.taskDurationWorkingTimePerDay)
                {
                    // Zero is allowed as the "unset" value and makes
                    // TaskDurationWorkingTimePerDayResolved fall back to the default span;
                    // anything above one full day is rejected because a working day cannot hold
                    // more than 24 hours.
                    if (value < TimeSpan.Zero || value > ActivityBase.OneDay)
                        throw new System.ArgumentOutOfRangeException("value");

                    // Positive values under one minute are raised to exactly one minute, so 20
                    // seconds is stored as 00:01:00. The clamp happens before the field is stored,
                    // so the stored value and the events always see the rounded figure.
                    if (value > TimeSpan.Zero && value.TotalMinutes < 1)
                        value = TimeSpan.FromMinutes(1);

                    this.taskDurationWorkingTimePerDay = value;
                    // Passing true clears the cached WorkDaysPerWeek count, and any cached time
                    // properties on existing tasks are cleared, so task durations are computed
                    // again against the new per-day span.
                    this.OnWorkingHoursChanged(true);
                    this.FireCalendarInfoChangedEventHelper(null, PropertyIds.TaskDurationWorkingTimePerDay);
                }
            }
        }

        /// <summary>
        /// Used by the designer to determine when it should serialize the TaskDurationWorkingTimePerDay property.
        /// </summary>
        protected bool ShouldSerializeTaskDurationWorkingTimePerDay()
        {
            // Zero is the stored default and means "use the resolved default", so only a nonzero
            // span is serialized.
            return this.TaskDurationWorkingTimePerDay != TimeSpan.Zero;
        }

        /// <summary>
        /// Resets the TaskDurationWorkingTimePerDay property to its default state.
        /// </summary>
        public void ResetTaskDurationWorkingTimePerDay()
        {
            this.TaskDurationWorkingTimePerDay = TimeSpan.Zero;
        }

        /// <summary>
        /// Returns the resolved value of TaskDurationWorkingTimePerDay.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan TaskDurationWorkingTimePerDayResolved
        {
            get
            {
                TimeSpan taskDurationWorkingTimePerDay = this.TaskDurationWorkingTimePerDay;

                if (taskDurationWorkingTimePerDay > TimeSpan.Zero)
                    return taskDurationWorkingTimePerDay;

                // The default is the default work day end minus the default work day start. For
                // example, a 9:00 to 17:00 default gives eight hours.
                return DefaultTaskDurationWorkingTimePerDay;
            }
        }

        internal static TimeSpan DefaultTaskDurationWorkingTimePerDay
        {
            get
            {
                return UltraCalendarInfo.workDayEndTimeDefault.Subtract(UltraCalendarInfo.workDayStartTimeDefault);
            }
        }

        #endregion TaskDurationWorkingTimePerDay

        #region WorkDaysPerWeek

        /// <summary>
        /// Returns the number of work days per week.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WorkDaysPerWeek
        {
            get
            {
                // The count is cached as a nullable int, and null means it must be computed again.
                // OnWorkingHoursChanged(true) resets it to null, so anything that changes
                // IsWorkDay on a day of the week has to go through that path, or this property
                // returns a stale count.
                if (null == this.workDaysPerWeek)
                {
                    int count = 0;

                    foreach (DayOfWeek day in this.DaysOfWeek)
                    {
                        if (day.IsWorkDay)
                            count++;
                    }

                    this.workDaysPerWeek = new int?(count);
                }

                return (int)this.workDaysPerWeek;
            }
        }
        #endregion WorkDaysPerWeek

        #endregion BehaviorSettings

        #endregion Behavior Settings

        #endregion Properties

        #region Event Raisers

        /// <summary>
        /// Raises the task data initialized event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnTaskDataInitialized(TaskDataInitializedEventArgs e)
        {
            // Every raiser below follows the same order: return if there are no subscribers,
            // return if the event manager has the event suppressed, then mark the event as in
            // progress. The decrement sits in a finally block, so a handler that throws still
            // leaves the in-progress count balanced.
            if (null == this.taskDataInitialized)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.TaskDataInitialized))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.TaskDataInitialized);

            try
            {
                this.taskDataInitialized(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.TaskDataInitialized);
            }
        }

        /// <summary>
        /// Raises the project data initialized event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnProjectDataInitialized(ProjectDataInitializedEventArgs e)
        {
            if (null == this.projectDataInitialized)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.ProjectDataInitialized))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.ProjectDataInitialized);

            try
            {
                this.projectDataInitialized(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.ProjectDataInitialized);
            }
        }

        /// <summary>
        /// Raises the task data error event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnTaskDataError(TaskDataErrorEventArgs e)
        {
            if (null == this.taskDataError)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.TaskDataError))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.TaskDataError);

            try
            {
                this.taskDataError(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.TaskDataError);
            }
        }

        /// <summary>
        /// Raises the project data error event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnProjectDataError(ProjectDataErrorEventArgs e)
        {
            if (null == this.projectDataError)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.ProjectDataError))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.ProjectDataError);

            try
            {
                this.projectDataError(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.ProjectDataError);
            }
        }

        /// <summary>
        /// Raises the task constraint violation event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnTaskConstraintViolation(TaskConstraintViolationEventArgs e)
        {
            if (null == this.taskConstraintViolation)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.TaskConstraintViolation))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.TaskConstraintViolation);

            try
            {
                this.taskConstraintViolation(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.TaskConstraintViolation);
            }
        }

        /// <summary>
        /// Unlike OnTaskConstraintViolation, this calls subscribers directly, with no CanFireEvent
        /// check and no in-progress tracking, so event suppression does not apply on this path.
        /// </summary>
        internal void FireTaskConstraintViolation(TaskConstraintViolationEventArgs args)
        {
            if (null != this.taskConstraintViolation)
                this.taskConstraintViolation(this, args);
        }

        /// <summary>
        /// Raises the task working hour violation event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected internal virtual void OnTaskWorkingHourViolation(TaskWorkingHourViolationEventArgs e)
        {
            if (null == this.taskWorkingHourViolation)
                return;

            if (!this.EventManager.CanFireEvent(CalendarInfoEventIds.TaskWorkingHourViolation))
                return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.TaskWorkingHourViolation);

            try
            {
                this.taskWorkingHourViolation(this, e);
            }
            finally
            {
                this.EventManager.DecrementInProgress(CalendarInfoEventIds.TaskWorkingHourViolation);
            }
        }

        /// <summary>
        /// Subscribers are invoked directly here, with no CanFireEvent check or in-progress
        /// tracking. This is unlike OnTaskWorkingHourViolation.
        /// </summary>
        internal void FireTaskWorkingHourViolation(TaskWorkingHourViolationEventArgs args)
        {
            if (null != this.taskWorkingHourViolation)
                this.taskWorkingHourViolation(this, args);
        }

        #endregion Event Raisers

        #region Methods

        #region Public Methods

        #region GetClosestWorkTime
        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the either the closest earlier or later instant that falls within a work day based on a specified value.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/> value that needs to be verified as a valid <see cref="DateTime"/> that falls within a work day and is within the work hours for that day.</param>
        /// <param name="later"><b>True</b> if a later closest time to <paramref name="value"/> should be returned. <b>False</b> if an earlier closest time to <paramref name="value"/> should be returned.</param>
        /// <remarks>
        /// <para class="body">When <paramref name="value"/> falls within a work day an it is within the CalendarInfo's <see cref="DayOfWeek.WorkDayStartTime"/> and <see cref="DayOfWeek.WorkDayEndTime"/>, then <paramref name="value"/> is returned. Otherwise, based on the value of <paramref name="later"/>, thw closest earlier or later time is returned.</para>
        /// <para class="body">When <paramref name="value"/> is within an existing week that is not configured properly, an <see cref="ArgumentOutOfRangeException"/> may be thrown.</para>
        /// </remarks>
        /// <seealso cref="DaysOfWeek.WorkDayStartTime"/>
        /// <seealso cref="DaysOfWeek.WorkDayEndTime"/>
        /// <seealso cref="GetClosestWorkTime(DateTime, bool, out bool )"/>
        public DateTime GetClosestWorkTime(DateTime value,
                                           bool later)
        {
            // This overload throws away the non-work-day flag and returns the same time as the
            // three-argument form.
            bool isNonWorkDay = false;
            return this.GetClosestWorkTime(value, later, out isNonWorkDay);
        }
        #endregion GetClosestWorkTime

        #region GetClosestWorkTime

        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the either the closest earlier or later instant that falls within a work day based on a specified value.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/> value that needs to be verified as a valid <see cref="DateTime"/> that falls within a work day and is within the work hours for that day.</param>
        /// <param name="later"><b>True</b> if a later closest time to <paramref name="value"/> should be returned. <b>False</b> if an earlier closest time to <paramref name="value"/> should be returned.</param>
        /// <param name="isNonWorkDay">An <see cref="Boolean"/> that returns a value indicating whether the value of <paramref name="value"/> is on a non-work day. <b>True</b> if <paramref name="value"/> is on a non-work day. <b>False</b> if the <paramref name="value"/> is on a work day.</param>
        /// <remarks>
        /// <para class="body">When <paramref name="value"/> falls within a work day an it is within the CalendarInfo's <see cref="DayOfWeek.WorkDayStartTime"/> and <see cref="DayOfWeek.WorkDayEndTime"/>, then <paramref name="value"/> is returned. Otherwise, based on the value of <paramref name="later"/>, thw closest earlier or later time is returned.</para>
        /// <para class="body">When <paramref name="value"/> is within an existing week that is not configured properly, an <see cref="ArgumentOutOfRangeException"/> may be thrown.</para>
        /// </remarks>
        /// <seealso cref="DaysOfWeek.WorkDayStartTime"/>
        /// <seealso cref="DaysOfWeek.WorkDayEndTime"/>
        /// <seealso cref="GetClosestWorkTime(DateTime, bool)"/>
        public DateTime GetClosestWorkTime(DateTime value,
                                           bool later,
                                           out bool isNonWorkDay)
        {
            DateTime dt = value;
            Task.WorkTimeHitTest hitTest = Task.WorkTimeHitTest.InRange;
            TimeSpan timeAdjustmentAmount = TimeSpan.Zero;

            // The endpoint helper is run with zero duration, so it only moves the value to the
            // nearest working instant in the chosen direction and adds no task length. The
            // adjustment amount it reports is not used.
            Task.CalculateTaskEndpointHelper(this, value,
                                             later ? DateNavigationDirection.Next : DateNavigationDirection.Previous,
                                             true,
                                             TimeSpan.Zero,
                                             TimeSpanFormat.MonthsDaysHoursMinutesSeconds,
                                             out dt,
                                             out timeAdjustmentAmount,
                                             out hitTest);

            // The caller only learns whether the start value was on a non-work day. Other hit test
            // results, such as falling outside working hours on a work day, are still reflected in
            // the returned time but are not reported separately.
            isNonWorkDay = hitTest == Task.WorkTimeHitTest.NonWorkDay;

            return dt;
        }

        #endregion GetClosestWorkTime

        #endregion Public Methods

        #region Internal Methods

            #region OnWorkingHoursChanged
        internal void OnWorkingHoursChanged(bool recalculateWorkDaysPerWeek)
        {
            if (recalculateWorkDaysPerWeek)
                this.workDaysPerWeek = null;

            // ShouldSerializeTasks is tested first so that an unused component does not build a
            // tasks collection just to clear its caches; Tasks itself would create one and run a
            // binding sync.
            if (this.ShouldSerializeTasks())
                Task.ClearCachedTimeProperties(this.Tasks);
        }
            #endregion //OnWorkingHoursChanged

        #region ResetActivitySubset
        /// <summary>
        /// Resets the various activity subset collections of the Year instances stored in this UltraCalendarInfo object's year hash table.
        /// </summary>
        /// <param name="activityType">indicates which activity subset to reset.</param>
        /// <remarks>
        /// <para class="note">
        /// Note: this method does NOT reset any UltraCalendarInfo activity subset collections, just the Year objects' subset collections.
        /// </para>
        /// </remarks>
        internal void ResetActivitySubsets(ActivityTypeEnum activityType)
        {
            if (yearHash == null)
                return;

            // Values that are not Year instances are skipped. Only the per-year subset collections
            // are reset; the component's own subset collections are left as they are.
            foreach (object year in this.yearHash.Values)
            {
                Year activeYear = year as Year;
                if (activeYear != null)
                {
                    activeYear.ResetActivitySubsets(activityType);
                }
            }
        }

        internal static void ResetActivitySubset(ActivityTypeEnum activityType,
                                                 ref AppointmentsSubsetCollection appointments,
                                                 ref HolidaysSubsetCollection holidays,
                                                 ref NotesSubsetCollection notes)
        {
			// Only the collection that matches activityType is disposed and set to null through
			// its ref, so the caller's field is cleared too. Other activity types do nothing.
			switch(activityType)
			{
				case ActivityTypeEnum.Appointment:
                    if (null != appointments)
                    {
                        appointments.Dispose();
                        appointments = null;
                    }

                    break;
				case ActivityTypeEnum.Holiday:
                    if (null != holidays)
                    {
                        holidays.Dispose();
                        holidays = null;
                    }
					break;
				case ActivityTypeEnum.Note:
                    if (null != notes)
                    {
                        notes.Dispose();
                        notes = null;
                    }
					break;
			}
		}
        #endregion ResetActivitySubset

        #region VerifyBoundTasks
        /// <summary>
        /// This method ensures that we have processed any data bindings that may be necessary.
        /// </summary>
        internal void VerifyBoundTasks()
        {
            if (this.dataBindingsForTasks != null)
                this.dataBindingsForTasks.SyncCallback();
        }
        #endregion VerifyBoundTasks

        #region TaskColumnsCollection (IProvideCustomColumns.TaskColumnsCollection)

        TaskColumnsCollection IProvideCustomColumns.TaskColumnsCollection { get { return this.CustomTaskColumns; } }

		/// <summary>
        /// Gets the collection task columns.
		/// </summary>		
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraCalendarInfo_P_CustomTaskColumns")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.Win.UltraWinSchedule.Design.TaskColumnsCollectionEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public TaskColumnsCollection CustomTaskColumns
        {
            get
            {
                if (null == this.customTaskColumns)
                {
                    this.customTaskColumns = new TaskColumnsCollection(this);
                    this.customTaskColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.customTaskColumns;
            }
        }

        /// <summary>
        /// Used by the designer to determine when it should serialize the collection of <i>Custom Task Columns</i>.
        /// </summary>
        protected bool ShouldSerializeCustomTaskColumns()
        {
            return null != this.customTaskColumns &&
                   this.customTaskColumns.ShouldSerialize();
        }

        /// <summary>
        /// Clears the collection of custom task columns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomTaskColumns()
        {
            // The collection is cleared only when it exists and has something to serialize, so
            // resetting never creates it.
            if (null != this.customTaskColumns  &&
                this.customTaskColumns.ShouldSerialize())
            {
                this.customTaskColumns.Clear();
            }
        } 
        #endregion TaskColumnsCollection

        #region IUltraComponent

        bool IUltraComponent.DesignerChangeNotificationsEnabled
        {
            get { return this.designerChangeNotificationsEnabled; }
            set
            {
                if (this.designerChangeNotificationsEnabled != value)
                {
                    this.designerChangeNotificationsEnabled = value;

                    // Once notifications are enabled again, a single notification is sent for all
                    // the changes that were suppressed while they were disabled, and only if at
                    // least one change happened in the meantime.
                    if (this.designerChangeNotificationSuppressed && this.designerChangeNotificationsEnabled)
                    {
                        this.designerChangeNotificationSuppressed = false;

                        this.NotifyDesignEnvironmentOfChange();
                    }
                }
            }
        }

        #region NotifyDesignEnvironmentOfChange

        /// <summary>
        /// <para class="body">Called when the control or its elements needs to notify the Visual Studio designer of a change.</para>
        /// </summary>
        protected void NotifyDesignEnvironmentOfChange()
        {
            // While notifications are disabled, the change is only recorded, so the property
            // setter above can send it later.
            if (!((IUltraComponent)this).DesignerChangeNotificationsEnabled)
            {
                this.designerChangeNotificationSuppressed = true;
                return;
            }

            if (this.DesignMode)
            {
                try
                {
                    IComponentChangeService s = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    if (s != null)
                    {
                        // Both calls are made with null member and values, which reports the
                        // component as changed as a whole. Any exception from the change service
                        // is ignored, so a failure in the designer never reaches the caller.
                        s.OnComponentChanging(this, null);
                        s.OnComponentChanged(this, null, null, null);
                    }
                }
                catch (Exception)
                { }
            }
        }
        #endregion NotifyDesignEnvironmentOfChange

        #endregion IUltraComponent

        #endregion Internal Methods

        #region Private Static Methods

        #region GetDayOfWeekName

        internal static string GetDayOfWeekName(UltraCalendarInfo calendarInfo,
                                                   System.DayOfWeek dayOfWeek,
                                                   PropertyIds propertyId)
        {
            string retVal = string.Empty;

            // Only the short and long description ids are handled. Any other id logs a debug
            // message and returns an empty string.
            switch(propertyId)
            {
                case PropertyIds.LongDescription:
                case PropertyIds.ShortDescription:
                    if (calendarInfo != null)
                    {
                        switch (propertyId)
                        {
                            case PropertyIds.ShortDescription:
                                retVal = calendarInfo.DaysOfWeek[dayOfWeek].ShortDescriptionResolved;
                                break;

                            case PropertyIds.LongDescription:
                                retVal = calendarInfo.DaysOfWeek[dayOfWeek].LongDescriptionResolved;
                                break;
                        }
                    }
                    else
                        retVal = dayOfWeek.ToString();
                    break;
                default:
                    System.Diagnostics.Debug.WriteLine(string.Format("UltraCalendarInfo.GetDayOfWeekName does not support '{0}'", propertyId));
                    break;
            }

            return retVal;
        }
        #endregion GetDayOfWeekName

        #region GetMonthName

        internal static string GetMonthName(UltraCalendarInfo calendarInfo,
                                               int monthNumber,
                                               PropertyIds propertyId)
        {
            string retVal = string.Empty;

            switch(propertyId)
            {
                case PropertyIds.LongDescription:
                case PropertyIds.ShortDescription:
                    if (calendarInfo != null)
                    {
                        switch (propertyId)
                        {
                            case PropertyIds.ShortDescription:
                                // monthNumber is passed straight to the MonthsOfYear indexer, and
                                // in the branch below to DateTimeFormatInfo.GetMonthName, which
                                // takes 1 to 13 and throws for anything else.
                                retVal = calendarInfo.MonthsOfYear[monthNumber].ShortDescriptionResolved;
                                break;

                            case PropertyIds.LongDescription:
                                retVal = calendarInfo.MonthsOfYear[monthNumber].LongDescriptionResolved;
                                break;
                        }
                    }
                    else
					retVal = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(monthNumber);

                    break;
                default:
                    System.Diagnostics.Debug.WriteLine(string.Format("UltraCalendarInfo.GetMonthName does not support '{0}'", propertyId));
                    break;
            }

            return retVal;
        }
        #endregion GetMonthName

        #endregion Private Static Methods

        #endregion Methods
	}

    #endregion UltraCalendarInfo

    #region CalendarInfoConverter 

    /// <summary>
    /// Type converter for UltraCalendarInfo.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class CalendarInfoConverter : ComponentConverter
    {
        /// <summary>
        /// Initializes a new instance of CalendarInfoConverter.
        /// </summary>
        public CalendarInfoConverter()
            : base(typeof(UltraCalendarInfo))
        {
        }

        /// <summary>
        /// Returns whether or not the UltraCalendarInfo has support for properties.
        /// </summary>
        /// <param name="context">Describes the GUI environment for use of converter properties.</param>
        /// <returns>False if doesn't support properties, else true.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning false means property grids do not expand this component's sub-properties
            // through the converter.
            return false;
        }
    }

    #endregion CalendarInfoConverter
}
