using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinSchedule.TaskUI;


	/// <summary>
	/// Represents a task, which is a logical business unit with a start, end, duration and is part of a <see cref="Project"/> which is managed in a <see cref="UltraCalendarInfo.Tasks"/> collection.
	/// Tasks can have child tasks and dependencies. Tasks can also be associated with one or more <see cref="Resource"/>s.
	/// </summary>
	[Serializable]
	public class Task : SubObjectBase, ISerializable, IDeserializationCallback, IDataBoundItem
	{
		internal static readonly TimeSpan defaultDuration = TimeSpan.FromDays(1);

		private const TaskUIActions defaultAllowedUIActions = TaskUIActions.All;
        internal const bool defaultExpanded = true;
		internal const bool defaultEnabled = true;
		internal const bool defaultMilestone = false;

		public const string PercentFormat = "#.##\\%";

		internal const int PercentCompleteDecimalPlaces = 2;

        private const string CUSTOMPROPERTY_SERIALIZATION_PREFIX = "CustomProperty- ";

		internal enum DisplayArea
		{
			Grid = 0,
			Chart = 1,
			TaskArea,
			BarArea,
			Visible,
		}

		[Flags]
		internal enum StartDateTimeVerification
		{
			None = 0,
			ProjectStartDate = 1,
			Constraints = 2,
			MinMaxDates = 4,
			WorkingHours = 8,
			WorkingHoursNoEvent = 16,
			All = 15,
		}

		TaskUIActions allowedUIActions = TaskUIActions.All;
		TaskConstraint constraint = TaskConstraint.AsSoonAsPossible;
		DateTime constraintDateTime = DateTime.MinValue;
		DateTime deadline = DateTime.MinValue;
		TimeSpan duration = TimeSpan.Zero;
		TaskDependenciesCollection dependencies;
		bool expanded = true;
		Infragistics.Win.UltraWinGanttView.TaskGridSettings gridSettings;
		Guid? id = null;
		bool milestone = false;
		string name = string.Empty;
		string notes = string.Empty;
		TasksCollection parentCollection;
		Guid? parentTaskId = null;
		float percentComplete = 0;
		Project project;
		string projectKey = string.Empty;
		ResourcesCollection resources;
		int rowHeight = 0;
		DateTime startDateTime = DateTime.MinValue;
		TasksCollection tasks;
		DateTimeKind dateTimeSerializationMode;
		TaskDependency.DependentList dependents;
		TaskSettings taskSettings;
		Infragistics.Win.UltraWinGanttView.TimelineSettings timelineSettings;

		private ITaskPropertyOverride propertyOverride = null;
		private bool constraintDateTimeSetExplicitly = false;
		private Dictionary<string, object> customProperties = null;

		private int level = -1;
		private int rowNumber = -1;
		private DateTime? calculatedStartDateTime = null;
		private TimeSpan? actualTimeSpanned = null;
		private float? calculatedPercentComplete = null;
		private TimeSpanFormat durationFormat = TimeSpanFormat.ActualTimeDays;
		private DateTime? calculatedSummaryEndDateTime = null;
		private TimeSpan? explicitDuration = null;
		private TimeSpan summaryDuration = TimeSpan.Zero;

		private TaskBoundPropertyIds bindingDirtyProps;
		private object bindingListObject;
		internal bool usedAllProperties;
		private int bindingListIndex = -1;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Task()
		{
		}

		internal Task(TasksCollection parentCollection, DateTime startDateTime, TimeSpan duration, string name, string projectKey)
		{
			this.parentCollection = parentCollection;
			this.startDateTime = startDateTime;
			this.duration = duration;
			this.name = name;
			this.projectKey = projectKey;
		}

		internal Task(Task existingTask, TasksCollection parentCollection)
			: this(existingTask, parentCollection, null, defaultDuration)
		{
		}

		internal Task(Task existingTask, TasksCollection parentCollection, Project project, TimeSpan duration)
		{
			if (parentCollection == null)
				throw new ArgumentNullException("parentCollection");

			if (existingTask != null)
			{
				if (parentCollection != existingTask.parentCollection)
					throw new ArgumentException("specified 'parentCollection' does not match the specified task's parent collection.");
			}

			UltraCalendarInfo calendarInfo = parentCollection.CalendarInfo;
			if (calendarInfo == null)
				throw new ArgumentException("specified 'parentCollection' is not associated with an UltraCalendarInfo.");

			if (existingTask == null)
			{
				if (project == null)
					project = calendarInfo.Projects.UnassignedProject;

				this.project = project;
				this.projectKey = project != null ? project.Key : null;
				this.startDateTime = this.project != null ? this.project.StartDate : DateTime.Today;
				this.duration = duration;
			}

			this.parentCollection = parentCollection;
		}

		#region Public Properties

		#region AllowedUIActions

		/// <summary>
		/// Returns or sets the UI actions allowed for this task in the <see cref="TaskConsoleControl"/>.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The AllowedUIActions property is obsolete. Equivalent functionality is extended through the TimelineSettings.AllowedDragActions property.")]
        [Browsable(false)]
		public TaskUIActions AllowedUIActions
		{
			get
			{
				return this.timelineSettings == null || !this.timelineSettings.ShouldSerializeAllowedDragActions() ? TaskUIActions.All : ToTaskUIActions(this.timelineSettings.AllowedDragActions);
			}

			set
			{
				this.TimelineSettings.AllowedDragActions = ToBarDragActions(value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AllowedUIActions"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if AllowedUIActions has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeAllowedUIActions()
		{
			return this.allowedUIActions != TaskUIActions.All;
		}

		/// <summary>
		/// Resets the <see cref="AllowedUIActions"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetAllowedUIActions()
		{
			this.allowedUIActions = TaskUIActions.All;
			this.NotifyPropChange(TaskPropertyIds.AllowedUIActions);
		}

		#endregion //AllowedUIActions

		#region CalendarInfo

		internal UltraCalendarInfo CalendarInfo
		{
			get
			{
				if (this.parentCollection == null)
					return null;
				return this.parentCollection.CalendarInfo;
			}
		}

		#endregion // CalendarInfo

        #region CompleteThrough

        /// <summary>
        /// Returns or sets the amount of time that has been completed already, either as the amount of time between <see cref="StartDateTime"/> and the CompleteThrough value, or one pixel before the current indicator.
        /// </summary>
		/// <remarks>
		/// <para class="body">
		///  The CompleteThrough property is calculated based on the values of the StartDateTime, DurationResolved, and PercentComplete properties. The value of the CompleteThrough property is used as the right
		///  boundary for the first segment of the progress bar that separates the completed and uncompleted areas of the bar that represents the task.
		/// </para>
		/// <para class="body">
		///  This calendar info has a <b>TaskWorkingHourMode</b> of <see cref="TaskWorkingHourMode"/>.AutoAdjust, the amount of time between the start of the task and the CompleteThrough value 
		///  will only include work time, skipping nonworking time. 
		/// </para>
		/// </remarks>
		/// <seealso cref="UltraCalendarInfo.TaskWorkingHourMode"/>
        /// <seealso cref="StartDateTime"/>
        /// <seealso cref="PercentComplete"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CompleteThrough
        {
            get
            {
                if (this.PropertyOverride != null)
                {
                    var displayValue = this.PropertyOverride.GetCompleteThrough(DisplayArea.Grid);
                    if (displayValue != null)
                        return displayValue.Value;
                }

				var calendarInfo = this.CalendarInfo;
				return GetCompleteThrough(calendarInfo, this, this.PercentComplete);
            }

            internal set
            {
                var calendarInfo = this.CalendarInfo;
                DateTime calendarValue = value;

                if (calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust)
                {
                    GetClosestWorkTime(calendarInfo, DateNavigationDirection.Backward, value, out calendarValue);
                    calendarValue = ActivityBase.Ceiling(calendarValue);
                }

				this.PercentComplete = GetPercentComplete(calendarInfo, this, calendarValue);
            }
        }

        internal DateTime GetCompleteThrough(Task.DisplayArea displayArea)
        {
            if (this.PropertyOverride != null)
            {
                var displayValue = this.PropertyOverride.GetCompleteThrough(displayArea);
                if (displayValue != null)
                    return displayValue.Value;
            }

			var calendarInfo = this.CalendarInfo;
			return GetCompleteThrough(calendarInfo, this, this.GetPercentComplete(displayArea));
        }

		private DateTime? calculatedCompleteThrough = null;

        #endregion // CompleteThrough
        #region PercentComplete

        private static void GetLeafTasks(TasksCollection tasks, ref List<Task> leaves)
		{
			for (int i = 0, count = tasks.Count; i < count; ++i )
			{
				Task task = tasks[i];

				if (!task.HasTasks)
				{
					leaves.Add(task);
					continue;
				}

				GetLeafTasks(task.Tasks, ref leaves);
				continue;
			}
		}

		private float GetPercentCompleteForSummary()
		{
			if (!this.IsSummary)
				throw new NotSupportedException();

			if (this.calculatedPercentComplete == null)
			{
				float totalPercentComplete = 0f;
				float summaryPercentComplete = 0f;

				List<Task> leafTasks = new List<Task>();
				GetLeafTasks(this.Tasks, ref leafTasks);

				int totalLeafTasks = leafTasks.Count;

				if (totalLeafTasks == 0)
					this.calculatedPercentComplete = 0f;
				else
				{
					for (int i = 0; i < totalLeafTasks; i++)
					{
						Task task = leafTasks[i];
						totalPercentComplete += task.PercentComplete;
					}

					summaryPercentComplete =
						totalPercentComplete == 0 || leafTasks.Count == 0 ?
						0 : (float)(totalPercentComplete / totalLeafTasks);
					summaryPercentComplete = Math.Max(summaryPercentComplete, 0);
					summaryPercentComplete = Math.Min(summaryPercentComplete, 100);
					this.calculatedPercentComplete = (float)Math.Round(summaryPercentComplete, PercentCompleteDecimalPlaces);
				}
			}

			return this.calculatedPercentComplete.Value;
		}
		#endregion // PercentComplete

		#region Constraint

		/// <summary>
		/// Returns or sets the constraint associated with this task.
		/// </summary>
		public TaskConstraint Constraint
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Constraint) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.ConstraintMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Constraint);
						this.constraint = (TaskConstraint)val;
					}
				}

				if (this.IsSummary && !IsValidForSummary(constraint))
					constraint = TaskConstraint.AsSoonAsPossible;

				return constraint;
			}
			set
			{
				this.SetConstraint(value, true, false);
			}
		}

		internal void SetConstraint(TaskConstraint value, bool verify, bool isInternal)
		{
			if (value != this.constraint)
			{
				if (!Enum.IsDefined(typeof(TaskConstraint), value))
					throw new InvalidEnumArgumentException();

				if (this.IsSummary && !IsValidForSummary(value))
					throw SummaryTaskException.CreateInstance_InvalidForSummary(this);

				string constraintString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", value));

				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				if (verify && calendarInfo != null)
				{
					bool explicitlySet = !this.constraintDateTimeSetExplicitly;
					if (explicitlySet)
					{
						if (value == TaskConstraint.MustFinishOn ||
							value == TaskConstraint.FinishNoLaterThan ||
							value == TaskConstraint.FinishNoEarlierThan)
						{
							this.SetConstraintDateTimeMember(this.EndDateTimeResolved, false);
						}
						else if (value == TaskConstraint.MustStartOn ||
							value == TaskConstraint.StartNoLaterThan ||
							value == TaskConstraint.StartNoEarlierThan)
						{
							this.SetConstraintDateTimeMember(this.StartDateTime, false);
						}
					}

					DateTime resolvedStart = DateTime.MinValue;
					TaskConstraintViolationReason violation = TaskConstraintViolationReason.None;
					resolvedStart = this.ConstraintDateTime;
					this.VerifyConstraint(value, this.ConstraintDateTime, this.HasDependencies, out resolvedStart, out violation);

					if (violation == TaskConstraintViolationReason.DependencyConflict)
					{
						TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this,
							value, TaskConstraintViolationReason.DependencyConflict, TaskConstraintViolationAction.Cancel,
							Shared.SR.GetString("TaskConstraintViolation_DependencyConflict_Constraint", constraintString));
						TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

						if (args.Action == TaskConstraintViolationAction.Cancel)
						{
							if (explicitlySet)
								this.SetConstraintDateTimeMember(System.DateTime.MinValue, false);
							return;
						}
					}

					if (violation == TaskConstraintViolationReason.ProjectStartDateConflict)
					{
						Project project = this.Project;
						if (project != null)
						{
							DateTime projStart = project.StartDate;
							TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this,
								value, violation, TaskConstraintViolationAction.Cancel,
								Shared.SR.GetString("TaskConstraintViolation_StartDateTimePrecedesProjectStartDate",
								resolvedStart.ToShortDateString(), projStart.ToShortDateString()));
							TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

							if (args.Action == TaskConstraintViolationAction.Cancel)
								return;
						}
					}

					if (violation == TaskConstraintViolationReason.SummaryConflict ||
						violation == TaskConstraintViolationReason.SubTaskConflict)
					{
						string reason = string.Format("TaskConstraintViolation_{0}", violation);
						TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this, 
							value, violation, TaskConstraintViolationAction.Cancel,
							Shared.SR.GetString(reason, constraintString));
						TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

						if (args.Action == TaskConstraintViolationAction.Cancel)
							return;
						else
						{
							value = TaskConstraint.AsSoonAsPossible;
							this.SetConstraintDateTimeMember(System.DateTime.MinValue, false);
						}
					}
				}

				this.constraint = value;

				if (this.constraintDateTime > DateTime.MinValue)
				{
					if (this.constraint == TaskConstraint.AsSoonAsPossible ||
						(int)this.constraint == 0)
					{
						this.SetConstraintDateTimeMember(System.DateTime.MinValue, false);
					}
				}

				this.NotifyPropChange(TaskPropertyIds.Constraint);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Constraint"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if ConstraintType has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeConstraint()
		{
			return this.Constraint != TaskConstraint.AsSoonAsPossible;
		}

		/// <summary>
		/// Resets the <see cref="Constraint"/> property by reverting it back to its default value.
		/// </summary>
		protected internal void ResetConstraint()
		{
			this.Constraint = TaskConstraint.AsSoonAsPossible;
			this.SetConstraintDateTimeMember(DateTime.MinValue, true);
		}

		#endregion // Constraint

		#region Constraint Date Time

		/// <summary>
		/// Returns or sets the date time value that will be used to constrain this task.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Each <see cref="Constraint"/> value requires that <see cref="Constraint"/>
		/// data be provided. Please see this property for a list of custom
		/// <see cref="Constraint"/> relevant data.
		/// </p>
		/// </remarks>
		public DateTime ConstraintDateTime
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.ConstraintDateTime) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.ConstraintDateTimeMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.ConstraintDateTime);
						this.SetConstraintDateTimeMember((DateTime)val, false);
					}
				}

				return constraintDateTime == DateTime.MinValue ? this.StartDateTimeUnresolved : constraintDateTime;
			}

			set
			{
				this.SetConstraintDateTime(value, true, false);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ConstraintDateTime"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if ConstraintDateTime has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeConstraintDateTime()
		{
			return this.ConstraintDateTime != DateTime.MinValue;
		}

		/// <summary>
		/// Resets the <see cref="ConstraintDateTime"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetConstraintDateTime()
		{
			this.ConstraintDateTime = DateTime.MinValue;
		}

		internal void SetConstraintDateTime(DateTime value, bool verify, bool isInternal)
		{
			if (value != this.constraintDateTime)
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				if (verify && calendarInfo != null)
				{
					TaskConstraint constraint = this.Constraint;
					string constraintString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", constraint));

					DateTime resolvedStart = DateTime.MinValue;
					TaskConstraintViolationReason violation = TaskConstraintViolationReason.None;
					resolvedStart = value;
					this.VerifyConstraint(constraint, value, this.HasDependencies, out resolvedStart, out violation);

					if (violation == TaskConstraintViolationReason.ProjectStartDateConflict)
					{
						Project project = this.Project;
						if (project != null)
						{
							DateTime projStart = project.StartDate;
							TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this,
								constraint, TaskConstraintViolationReason.DependencyConflict, TaskConstraintViolationAction.Cancel,
								Shared.SR.GetString("TaskConstraintViolation_StartDateTimePrecedesProjectStartDate",
								resolvedStart.ToShortDateString(), projStart.ToShortDateString()));
							TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

							if (args.Action == TaskConstraintViolationAction.Cancel)
								return;
						}
					}

					if (violation == TaskConstraintViolationReason.SummaryConflict ||
						violation == TaskConstraintViolationReason.SubTaskConflict)
					{
						string constraintReason = string.Format("TaskConstraintViolation_{0}", violation);
						TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this,
							constraint, TaskConstraintViolationReason.DependencyConflict, TaskConstraintViolationAction.Cancel, Shared.SR.GetString(constraintReason, constraintString));
						TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);
						if (args.Action == TaskConstraintViolationAction.Cancel)
							return;
						else
							this.ResetConstraint();
					}

					bool adjustDuration = false;
					bool adjusted = this.AdjustForConstraints(value, this.Constraint, null, TaskPropertyIds.ConstraintDateTime, false, out adjustDuration);
					if (!adjusted)
						return;
				}

				this.SetConstraintDateTimeMember(value, !isInternal);

				this.NotifyPropChange(TaskPropertyIds.ConstraintDateTime);
			}
		}

		private void SetConstraintDateTimeMember(DateTime value, bool setExplicitly)
		{
			this.constraintDateTime = value;
			this.constraintDateTimeSetExplicitly = setExplicitly;
		}

		internal DateTime? GetConstraintDateTimeResolved()
		{
			TaskConstraint constraint = this.Constraint;

			if (constraint == TaskConstraint.AsSoonAsPossible ||
				(int)constraint == 0)
			{
				return null;
			}

			return this.ConstraintDateTime;
		}

		#endregion // Constraint Date Time

		#region Custom Properties

		internal Dictionary<string, object> CustomProperties
		{
			get
			{
				if (this.customProperties == null)
					this.customProperties = new Dictionary<string, object>();

				return this.customProperties;
			}
		}

		#endregion // Custom Properties

		#region Deadline

		/// <summary>
		/// Returns or sets the deadline for the current task which indicates when a task needs to be completed by.
		/// </summary>
		public DateTime Deadline
		{
			get
			{
				if (this.PropertyOverride != null)
				{
					DateTime? displayValue = this.PropertyOverride.Deadline;
					if (displayValue != null)
						return this.PropertyOverride.Deadline.Value;
				}

				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Deadline) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.DeadlineMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Deadline);
						this.deadline = (DateTime)val;
					}
				}

				return this.deadline;
			}
			set
			{
				if (value != this.deadline)
				{
					this.deadline = value;
					this.NotifyPropChange(TaskPropertyIds.Deadline);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Deadline"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Deadline has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeDeadline()
		{
			return this.Deadline != DateTime.MinValue;
		}

		/// <summary>
		/// Resets the <see cref="Deadline"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetDeadline()
		{
			this.Deadline = System.DateTime.MinValue;
		}

		#endregion

		#region Dependencies

		/// <summary>
		/// Returns a collection of task dependencies.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TaskDependenciesCollection Dependencies
		{
			get
			{
				if (this.dependencies == null)
				{
					this.dependencies = new TaskDependenciesCollection(this);
					this.dependencies.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dependencies;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Dependencies"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Dependencies has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeDependencies()
		{
			return this.dependencies != null && this.dependencies.ShouldSerialize();
		}

		internal bool HasDependencies
		{
			get
			{
				return this.dependencies != null && this.dependencies.Count > 0;
			}
		}

		/// <summary>
		/// Resets the <see cref="Dependencies"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetDependencies()
		{
			if (this.dependencies != null)
				this.dependencies.Reset();
		}

		#endregion // Dependencies

		#region Dependents

		internal TaskDependency.DependentList Dependents
		{
			get
			{
				if (this.dependents == null)
					this.dependents = new TaskDependency.DependentList(this);

				return this.dependents;
			}
		}

		internal bool HasDependents
		{
			get
			{
				return this.dependents != null && this.dependents.Count > 0;
			}
		}

		#endregion // Dependents

		#region Duration

		/// <summary>
		/// Returns or sets the actual time span of this task.
		/// </summary>
      	/// <remarks>
      	/// <p class="body">
		/// If <see cref="DurationFormat"/> is <see cref="TimeSpanFormat">set</see> to <see cref="TimeSpanFormat.ActualTimeDays"/> or <see cref="TimeSpanFormat.ActualTimeMinutes"/>
      	/// the value of this property is adjusted based on the working hour mode specified in the <see cref="UltraCalendarInfo.TaskWorkingHourMode"/> of the associated <see cref="UltraCalendarInfo"/>.
      	/// For example, assuming the <see cref="TaskWorkingHourMode"/>.AutoAdjust mode, if the <see cref="UltraCalendarInfo.TaskDurationWorkingTimePerDayResolved"/> is 8 hours
      	/// and this property is set to 16 minutes, then due to the automatic adjustment of the working hour mode, this property will reflect a working time of 
      	/// (16 minutes / (8 hours * 60 minutes/hour) * 23.9 hours * 60 minutes/hour) = 11 hours and 56 minutes. See <see cref="UltraCalendarInfo.TaskWorkingHourMode"/> for more information.
      	/// </p>
      	/// </remarks>
      	/// <seealso cref="DurationFormat"/>
      	/// <seealso cref="UltraCalendarInfo.TaskWorkingHourMode"/>
		/// <seealso cref="UltraCalendarInfo.TaskDurationWorkingTimePerDay"/>
		public TimeSpan Duration
		{
			get
			{
				DateTime start = this.StartDateTime;
				return this.GetDurationHelper(start, false, false);
			}
			set
			{
				SetDuration(value, true);
			}
		}

		internal void SetDuration(TimeSpan value, bool verify)
		{
			SetDuration(value, this.DurationFormat, verify);
		}

		internal void SetDuration(TimeSpan value, TimeSpanFormat format, bool verify)
		{
			TimeSpan durationPrevious = this.Duration;
			TimeSpanFormat formatPrevious = this.DurationFormat;

			if (value != durationPrevious || format != formatPrevious)
			{
				if (verify)
				{
					if (value < TimeSpan.Zero)
						throw new Exception(Shared.SR.GetString("Task_Exception_DurationCannotBeNegative"));

					// First, make sure we can set this time property.
					TaskRuleManager.VerifyCanSetTimeProperties(this, this.StartDateTime, TaskPropertyIds.Duration);

					// See if the constraint would be violated.
					bool adjustDuration = false;
					bool adjusted = this.AdjustForConstraints(this.ConstraintDateTime, this.Constraint, value, TaskPropertyIds.Duration, false, out adjustDuration);
					if (!adjusted)
						return;
				}

				// disallow negative task values
				if (value < TimeSpan.Zero)
					value = TimeSpan.Zero;

				duration = value;
				durationFormat = format;

				this.NotifyPropChange(TaskPropertyIds.Duration);

				this.UpdatePercentComplete(durationPrevious, formatPrevious, this.duration, this.durationFormat);
				return;
			}
		}

		private void UpdatePercentComplete(TimeSpan currentDuration, TimeSpanFormat currentFormat, TimeSpan newDuration, TimeSpanFormat newFormat)
		{
			float percentComplete = this.PercentComplete;
			if (percentComplete > 0.0F && duration > TimeSpan.Zero)
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				// Handle autoadjust separately so the actual time is not adjusted prior to doing the calcs.
				bool autoAdjust = calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust;
				if (autoAdjust)
				{
					TimeSpan workDay = calendarInfo.TaskDurationWorkingTimePerDayResolved;

					if (FormatRequiresConversion(currentFormat))
						ConvertDown(ref currentDuration, workDay, currentFormat);

					if (FormatRequiresConversion(newFormat))
						ConvertDown(ref newDuration, workDay, newFormat);
				}

				float ratio = (float)(currentDuration.TotalMinutes / newDuration.TotalMinutes);
				float newPerc = percentComplete * ratio;

				if (autoAdjust)
					newPerc = (float)Math.Round(newPerc, 0);

				newPerc = Math.Min(newPerc, 100.0F);
				newPerc = Math.Max(newPerc, 0.0F);

				this.PercentComplete = newPerc;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Duration"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Duration has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeDuration()
		{
			return this.Duration != TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the <see cref="Duration"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetDuration()
		{
			this.Duration = System.TimeSpan.Zero;
		}

        /// <summary>
        /// The TimeSpan duration of the task. Overridden to handle the milestone scenario.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan DurationResolved
        {
            get
            {
                if (this.MilestoneResolved == true)
                    return TimeSpan.Zero;
                else
                {
                    TimeSpan duration = this.Duration;

                    return ActivityBase.Ceiling(duration);
                }
            }
        }

        /// <summary>
        /// Overload which allows you to set the duration and format together.
        /// </summary>
        public void SetDuration(TimeSpan value, TimeSpanFormat format)
        {
            this.SetDuration(value, format, true);
        }

		internal TimeSpanFormat DurationFormat
		{
			get
			{
				return this.IsSummary ? TimeSpanFormat.ActualTimeDays : this.durationFormat;
			}
			set
			{
				this.SetDuration(this.duration, value);
			}
		}

		#endregion // Duration

		#region End DateTime

		/// <summary>
		/// Returns or sets the last date time of this task.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When setting the end date time  to a value 
		/// that would cause the <see cref="StartDateTime"/> 
		/// to be invalid (a start time that falls on a non work day, for example), 
		/// the value applied will be honored, but the start value will be adjusted to conform to the task constraints.
		/// </p>
		/// <p class="body">
		/// When setting this property to a value that is equal to or smaller than <see cref="StartDateTime"/>,
		/// the <see cref="StartDateTime"/> will be set back to the end 
		/// of the task, with a <see cref="Duration"/> of <see cref="TimeSpan.Zero"/>.
		/// </p>
		/// <p class="body">
		/// The time set may be adjusted based on the <see cref="Task"/>’s <see cref="Constraint"/> value.
		/// </p>
		/// </remarks>
		/// <seealso cref="StartDateTime"/>
		/// <seealso cref="Constraint"/>
		public DateTime EndDateTime
		{
			get
			{
				return this.GetEndDateTime(Task.DisplayArea.Grid);
			}
			set
			{
				this.SetEndDateTime(value, false);
			}
		}

		internal DateTime GetEndDateTime(Task.DisplayArea displayArea)
		{
			if (this.PropertyOverride != null)
			{
				DateTime? displayValue = this.PropertyOverride.GetEndDateTime(displayArea);
				if (displayValue != null)
					return displayValue.Value;
			}

			DateTime start = this.StartDateTime;
			bool draggingStart = this.IsDraggingStart;
			TimeSpan duration = this.GetDurationHelper(start, true, draggingStart);

			if (duration < TimeSpan.Zero)
				duration = TimeSpan.Zero;

            if (this.IsSummary)
            {
                UltraCalendarInfo calendarInfo = this.CalendarInfo;
                if (calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust)
                {
                    if (this.calculatedSummaryEndDateTime != null)
                        return this.calculatedSummaryEndDateTime.Value;
                }
            }

            return start.Add(duration);
		}

        /// <summary>
        /// The last date time of the resolved task (the last time the task will show used time).
        /// </summary>
		/// <remarks>
		/// This property returns the last date time of the resolved task (the last time the task will show used time). This 
		/// calculates to the last second of the last day on which there is scheduled time. If the last time the task is 
		/// scheduled is at the end of a day, then the value is the same as <see cref="EndDateTime"/>.
		/// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime EndDateTimeResolved
        {
            get
            {
                return this.GetEndDateTimeResolved(Task.DisplayArea.Grid);
            }
        }

        internal DateTime GetEndDateTimeResolved(Task.DisplayArea displayArea)
        {
            DateTime start = this.StartDateTime;
            DateTime end = this.GetEndDateTime(displayArea);
            DateTime result = (start == end) ? start : end.Subtract(ActivityBase.OneSecond);
            return result;
        }

		internal bool SetEndDateTime(DateTime value, bool adjust)
		{
			return this.SetEndDateTime(value, adjust, StartDateTimeVerification.All);
		}

		internal bool SetEndDateTime(DateTime value, bool adjust, StartDateTimeVerification verify)
		{
			DateTime newEnd = adjust ? ActivityBase.Ceiling(value) : value;
			DateTime oldEnd = this.EndDateTime;

			if( newEnd == oldEnd )
				return true;

			Task.VerifyMinMaxDate(this, null, value);

			DateTime start = this.StartDateTime;
			TimeSpan duration = this.Duration;

			TaskConstraint previousConstraint = constraint;
			DateTime previousConstraintDateTime = constraintDateTime;
			bool adjustDuration = false;

			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			if ((verify & StartDateTimeVerification.Constraints) == StartDateTimeVerification.Constraints)
			{
				// Now fix constraints.
				DateTime resolvedStart = this.ConstraintDateTime;
				TaskConstraint constraint = this.Constraint;
				bool adjusted = this.AdjustForConstraints(value, this.Constraint, null, TaskPropertyIds.EndDateTime, false, out adjustDuration);
				if (!adjusted && calendarInfo != null)
				{
					string constraintString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", constraint));
					string reason = Shared.SR.GetString("TaskConstraintViolation_StartDateTimeConflict", value.ToShortDateString(), constraintString);

					TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs(this,
						this.Constraint, TaskConstraintViolationReason.StartDateTimeConflict, TaskConstraintViolationAction.Override, reason);
					TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);
					if (args.Action == TaskConstraintViolationAction.Cancel)
					{
						this.Constraint = constraint;
						this.ConstraintDateTime = resolvedStart;
						return false;
					}
					else
					{
						bool ignoredAdjustDuration = false;
						this.AdjustForConstraints(value, this.Constraint, null, TaskPropertyIds.EndDateTime, true, out ignoredAdjustDuration);
					}
				}

				// The constraint has been corrected; remove those flags.
				verify &= ~StartDateTimeVerification.Constraints;
			}

			if (adjustDuration)
			{
				this.SetDuration(adjust ? newEnd.Subtract(start) : value.Subtract(start), false);
				return true;
			}

			bool checkingWorkingHours = (verify & StartDateTimeVerification.WorkingHours) == StartDateTimeVerification.WorkingHours ||
				(verify & StartDateTimeVerification.WorkingHoursNoEvent) == StartDateTimeVerification.WorkingHoursNoEvent;

			// When we cause the new end time to be adjusted based on working hours, we skip resolving the working hour
			// again for the start time resolution.
			if (checkingWorkingHours && GetWorkingHourMode(calendarInfo) != TaskWorkingHourMode.Manual)
			{
				bool promptUser = (verify & StartDateTimeVerification.WorkingHours) == StartDateTimeVerification.WorkingHours;
				DateTime workTimeEnd = value;
				TaskWorkingHourViolationAction? action =
					VerifyWorkingHours(this, calendarInfo, value, TaskWorkingHourViolationReason.EndDateTime,
					false, promptUser, out workTimeEnd);

				if (action != null)
				{
					workTimeEnd = ActivityBase.Ceiling(workTimeEnd);
					switch (action.Value)
					{
						case TaskWorkingHourViolationAction.Adjust:
							newEnd = workTimeEnd;
							break;
						case TaskWorkingHourViolationAction.Cancel:
							return false;
					}
				}

				// We've verified the working hours; remove again.
				verify &= ~StartDateTimeVerification.WorkingHours;
				verify |= StartDateTimeVerification.WorkingHoursNoEvent;
			}

			DateTime newStart = newEnd.Subtract(duration);
			TimeSpan timeSpanned = TimeSpan.Zero;
			CalculateStart(calendarInfo, newEnd, duration, this.DurationFormat, out newStart, out timeSpanned);
			bool ret = this.SetStartDateTime(newStart, verify);

			if (!ret)
			{
				this.constraint = previousConstraint;
				this.SetConstraintDateTimeMember(previousConstraintDateTime, false);
			}

			return ret;
		}
		#endregion // EndDateTime

		#region Expanded

		/// <summary>
		/// Returns or sets a flag indicating whether the child tasks of this task should be visible.
		/// </summary>
		public bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
				this.SetExpanded(value, true);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Expanded"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Expanded has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeExpanded()
		{
			return this.Expanded != true;
		}

		/// <summary>
		/// Resets the <see cref="Expanded"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetExpanded()
		{
			this.Expanded = true;
		}

		internal void SetExpanded(bool value, bool notify)
		{
			if (value != this.expanded)
			{
				this.expanded = value;

				if (notify)
					this.NotifyPropChange(TaskPropertyIds.Expanded);
			}
		}

		#endregion // Expanded

		#region GridSettings

		/// <summary>
		/// Returns settings that can be applied in a <see cref="TaskConsoleControl"/>. The settings returned by the task have the
		/// highest precedence considering the hierarchy overrides outlined in <see cref="GridSettings"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.UltraWinGanttView.TaskGridSettings GridSettings
		{
			get
			{
				if (this.gridSettings == null)
				{
					this.gridSettings = new Infragistics.Win.UltraWinGanttView.TaskGridSettings((AppearancesCollection)null);
					this.gridSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				if (calendarInfo != null && !this.gridSettings.HasAppearances)
					this.gridSettings.SetAppearances(calendarInfo.Appearances);

				return this.gridSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GridSettings"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if GridSettings has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeGridSettings()
		{
			return this.gridSettings != null && this.gridSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="GridSettings"/> property by reverting it back to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGridSettings()
		{
			if (this.gridSettings != null)
				this.gridSettings.Reset();
		}

		#endregion // GridSettings

		#region Id
		/// <summary>
		/// Returns or sets the unique Id of the task instance.
		/// </summary>
		/// <remarks>
		/// This property uniquely identifies a task and can be used to store a copy of the task in a serialized manner.
		/// Deserializing the persisted data will create a copy of that was persisted. The task will then need to be
		/// reassociated with the calendarInfo instance through the <see cref="UltraCalendarInfo.Tasks"/> collection.
		/// </remarks>
		/// <seealso cref="Save()"/>
		/// <seealso cref="FromBytes(byte[])"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid Id
		{
			get
			{
				this.GetId(this.CalendarInfo);

                return !this.id.HasValue ? Guid.Empty : this.id.Value;
			}
			internal set
			{
				this.id = value;
			}
		}

		internal Guid? GetId(UltraCalendarInfo calendarInfo)
		{
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
			{
				object val = System.DBNull.Value;
				if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Id) &&
					tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.IdMember, out val))
				{
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.Id);
					this.id = (Guid)val;
				}
			}

			if (this.id != null)
				return this.id;

			this.id = Guid.NewGuid();
			return this.id;
		}

		#endregion //Id

		#region IsRoot
		/// <summary>
		/// Returns a boolean indicating if this task is at the root of the hierarchy.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsRoot
		{
			get
			{
				return
					this.parentCollection != null &&
					this.parentCollection.OwningTask == null;
			}
		}
		#endregion //IsRoot

		#region IsSummary
		/// <summary>
		/// Returns a boolean indicating if this task is a summary task. Summary tasks have child tasks associated with them.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSummary
		{
			get
			{
				return this.tasks != null && this.tasks.Count > 0;
			}
		}

		internal bool VerifyDependenciesForSummary()
		{
			// Remove invalid dependencies.
			TaskDependency invalidDependency = null;
			if (this.HasDependencies)
			{
				foreach (TaskDependency d in this.Dependencies)
				{
					if (d.Predecessor != null)
					{
						if (!IsValidForSummary(d.DependencyType))
						{
							invalidDependency = d;
							break;
						}
					}
				}

				if (invalidDependency != null)
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					if (calendarInfo != null)
					{
						string dependencyString = TaskDependency.GetDisplayString(invalidDependency.DependencyType, true);
						string reason = string.Empty;
						TaskConstraintViolationEventArgs args = null;

						reason = Shared.SR.GetString("TaskConstraintViolation_DependencyConflict_Summary",
							this, dependencyString);
						args = new TaskConstraintViolationEventArgs(this, this.Constraint,
							TaskConstraintViolationReason.DependencyConflict, TaskConstraintViolationAction.Override,
							reason);
						TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

						if (args.Action == TaskConstraintViolationAction.Override)
						{
							// The dependencies collection has been modified, so the caller must call this
							// method again to ensure all remaining dependencies are valid.
							this.Dependencies.Remove(invalidDependency.Predecessor);
							return true;
						}

						return false;
					}
				}
			}

			return true;
		}

        /// <summary>
        /// Invoked when <see cref="IsSummary"/> changes.
        /// </summary>
        /// <param name="isSummary"></param>
        internal void OnIsSummaryChanged(bool isSummary)
        {
            // A summary task has to have a constraint of AsSoonAsPossible.
            if (isSummary)
                this.SetConstraint(TaskConstraint.AsSoonAsPossible, true, true);
        }

		#endregion //IsSummary

		#region Level

		/// <summary>
		/// Returns the level of this task relative to the <see cref="RootTask"/>, which is at level 0.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Level can be used with a <see cref="TaskConsoleControl"/> to indent the task name or other fields to create an outlined view of the task hierarchy.
		/// </p>
		/// </remarks>
		/// <seealso cref="RootTask"/>
		/// <seealso cref="TaskConsoleControl"/>
		/// <seealso cref="TaskGridControlColumn.Key"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Level
		{
			get
			{
				if (this.parentCollection == null)
					return -1;

				if (level == -1)
				{
					level = 0;
					Task task = this.Parent;
					while (task != null)
					{
						level++;
						task = task.Parent;
						if (task != null && task.parentCollection == null)
						{
							// "orphaned" task; skip this level...
							level = -1;
							break;
						}
					}
				}

				return level;
			}
			internal set
			{
				this.level = value;
			}
		}

		#endregion // Level

		#region Milestone

		/// <summary>
		/// Returns or sets a flag indicating whether this task should be treated as a milestone.
		/// </summary>
		public bool Milestone
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Milestone) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.MilestoneMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Milestone);
						this.milestone = (Boolean)val;
					}
				}

				return this.milestone;
			}
			set
			{
				if (value != this.milestone)
				{
					this.milestone = value;
					this.NotifyPropChange(TaskPropertyIds.Milestone);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Milestone"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Milestone has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeMilestone()
		{
			return this.Milestone;
		}

		/// <summary>
		/// Resets the <see cref="Milestone"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetMilestone()
		{
			this.Milestone = false;
		}

		/// <summary>
		/// Returns true if this task is a milestone. If the <see cref="Milestone"/> 
		/// property is set to true, this always returns true. Otherwise, the task
		/// is considered a milestone if the duration is equal to zero.
		/// </summary>
		/// <remarks>
		/// This property will return true if <see cref="Milestone"/> is true, or if the task
		/// has a zero duration, but we didn't add code to automatically set the <see cref="Milestone"/>
		/// property to true because a user could edit the cell value and move it to a task with a zero
		/// duration and what would ensue would be a lot of aggravation.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool MilestoneResolved
		{
			get
			{
				if (this.Milestone == true)
					return true;

				// Since we can't set the duration to any negative value, we'll verify
				// only if the duration is zero.
				if (this.IsSummary)
					return false;

				DateTime startDateTime = this.startDateTime;

				TimeSpan duration = GetDurationHelper(startDateTime, false);

				return (duration == TimeSpan.Zero);
			}
		}
		#endregion // Milestone

		#region Name

		/// <summary>
		/// Returns or sets the string which represents the name of this task.
		/// </summary>
		public string Name
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Name) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.NameMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Name);
						this.name = (String)val;
					}
				}

				return !string.IsNullOrEmpty(this.name) ? this.name : string.Empty;
			}
			set
			{
				if (value != this.name)
				{
					this.name = value;
					this.NotifyPropChange(TaskPropertyIds.Name);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Name"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Name has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeName()
		{
			string val = this.Name;
			return !string.IsNullOrEmpty(val);
		}

		/// <summary>
		/// Resets the <see cref="Name"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetName()
		{
			this.Name = null;
		}

		#endregion // Name

		#region Notes

		/// <summary>
		/// Returns or sets string which represents the notes to be associated with this task.
		/// </summary>
		public string Notes
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Notes) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.NotesMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Notes);
						this.notes = (string)val;
					}
				}

				return !string.IsNullOrEmpty(this.notes) ? this.notes : string.Empty;
			}
			set
			{
				if (value != this.notes)
				{
					this.notes = value;
					this.NotifyPropChange(TaskPropertyIds.Notes);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Notes"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Notes has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeNotes()
		{
			string val = this.Notes;
			return !string.IsNullOrEmpty(val);
		}

		/// <summary>
		/// Resets the <see cref="Notes"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetNotes()
		{
			this.Notes = null;
		}
		#endregion //Notes

		#region Parent
		/// <summary>
		/// Returns the parent of this <see cref="Task"/>. If this task has no parent, null is returned. A null value indicates
		/// that this task is the root of a hierarchy.
		/// </summary>
		/// <remarks>
		/// This property returns null, if the parent collection is null. The parent collection can be
		/// null if the task has been removed from the collection or when the parent collection is set
		/// back to null after a successful drag/drop operation.
		/// </remarks>
		/// <seealso cref="IsRoot"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Task Parent
		{
			get
			{
				if (this.parentCollection == null)
					return null;

				return this.parentCollection.OwningTask;
			}
		}

		internal Guid? ParentTaskId
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				return this.GetParentTaskId(calendarInfo);
			}
		}

		internal Guid? GetParentTaskId(UltraCalendarInfo calendarInfo)
		{
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
			{
				object val = System.DBNull.Value;
				if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.ParentTaskId) &&
					tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.ParentTaskIdMember, out val))
				{
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.ParentTaskId);
					this.parentTaskId = (Guid)val;
				}
			}

			if (this.parentTaskId != null)
				return this.parentTaskId;

			Task parentTask = this.parentCollection != null ? this.parentCollection.OwningTask : null;

			return parentTask != null ? (Guid?)parentTask.Id : null;
		}

		internal TasksCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
			set
			{
				this.parentCollection = value;
				this.parentTaskId = null;
			}
		}
		#endregion //Parent

		#region PercentComplete

		/// <summary>
		/// Returns or sets the percentage of this task that has completed. The value is between 0 and 100.
		/// </summary>
		public float PercentComplete
		{
			get
			{
				return this.GetPercentComplete(Task.DisplayArea.Grid);
			}
			set
			{
				if( value != this.percentComplete)
				{
					if (value < 0 || value > 100)
						throw new Exception(Shared.SR.GetString("Task_Exception_PercentCompleteOutOfRange"));
					if (this.IsSummary)
						throw SummaryTaskException.CreateInstance_CannotSetPercentComplete(this);

					this.percentComplete = value;
					this.NotifyPropChange(TaskPropertyIds.PercentComplete);
				}					

			}
		}

		/// <summary>
		/// Returns true if the <see cref="PercentComplete"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if PercentComplete has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializePercentComplete()
		{
			return PercentComplete != 0.0F;
		}

		/// <summary>
		/// Resets the <see cref="PercentComplete"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetPercentComplete()
		{
			this.PercentComplete = 0.0F;
		}

		internal float GetPercentComplete(Task.DisplayArea displayArea)
		{
			if (this.PropertyOverride != null)
			{
				float? displayValue = this.PropertyOverride.GetPercentComplete(displayArea);
				if( displayValue != null )
					return displayValue.Value;
			}

			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
			{
				object val = System.DBNull.Value;
				if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.PercentComplete) &&
					tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.PercentCompleteMember, out val))
				{
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.PercentComplete);
					this.percentComplete = (float)val;
				}
			}

			if (this.IsSummary)
				return this.GetPercentCompleteForSummary();
			else
			{
				return (float)Math.Round(percentComplete, PercentCompleteDecimalPlaces);
			}
		}
		#endregion // PercentComplete

		#region Project

		/// <summary>
		/// Returns or sets the project this task is associated with. 
		/// </summary>
		/// <remarks>
		/// The project determines the project calendar that is applied to the task. 
		/// </remarks>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
        {
			get
			{
				if (this.parentCollection == null)
					return null;

				Task owner = this.parentCollection.OwningTask;

				if (owner != null)
					return owner.Project;

				return this.ProjectFromKey(this.ProjectKey);
            }
			set
			{
				Project oldProject = this.Project;

				if (oldProject != null && oldProject.IsUnassigned)
				{
					if (value == null || value.IsUnassigned)
						return;
				}

				if (value != oldProject)
				{
					if (oldProject != null)
						oldProject.OnTasksCollectionChanged(this, TasksCollectionChangeType.ProjectRemoved);

					this.projectKey = value != null ? value.Key : null;

					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					Project newProject = null;

					if (calendarInfo != null)
					{
						ProjectsCollection projects = calendarInfo.Projects;

						int index = projects.IndexOf(this.projectKey);
						newProject = index >= 0 ? projects[index] : null;

						if (newProject != null)
							newProject.OnTasksCollectionChanged(this, TasksCollectionChangeType.ProjectAdded);

						if (oldProject != null || newProject != null)
							calendarInfo.Tasks.OnTaskProjectChanged(this, oldProject, newProject);
					}

					this.NotifyPropChange(TaskPropertyIds.Project);
				}
			}
        }

		/// <summary>
		/// Returns or sets the <see cref="Project.Key"/> of the project this task is associated with. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The project's key property determines the project calendar that is applied to the task.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ProjectKey
        {
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
				if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
				{
					object val = System.DBNull.Value;
					if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.ProjectKey) &&
						tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.ProjectKeyMember, out val))
					{
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.ProjectKey);
						this.projectKey = (string)val;
					}
				}

				return this.projectKey;
			}
			internal set
			{
				this.projectKey = value;
				this.project = null;
			}
        }

		/// <summary>
		/// Returns true if the <see cref="ProjectKey"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if ProjectKey has been changed and needs to be serialized.</returns>
		internal bool ShouldSerializeProjectKey()
		{
			string val = this.ProjectKey;
			return !string.IsNullOrEmpty(val);
		}

		/// <summary>
		/// Resets the <see cref="ProjectKey"/> property by reverting it back to its default value.
		/// </summary>
		internal void ResetProjectKey()
		{
			this.ProjectKey = null;
		}

		private Project ProjectFromKey(string key)
		{
			if (this.project != null)
				return this.project;

			UltraCalendarInfo calendarInfo = this.parentCollection != null ? this.parentCollection.CalendarInfo : null;
			if( !string.IsNullOrEmpty(this.projectKey) &&
				calendarInfo != null )
			{
				ProjectsCollection projects = calendarInfo.Projects;

				int index = projects.IndexOf(this.projectKey);
				if (index >= 0)
				{
					this.project = projects[index];
					this.projectKey = this.project.Key;
				}
			}

			if (this.project != null || calendarInfo == null)
				return this.project;

			return calendarInfo.Projects.UnassignedProject;
		}

		internal void ClearProjectReference(Project project)
		{
			this.ClearProjectReference(project, true);
		}

		internal void ClearProjectReference(Project project, bool clearKey)
		{
			this.project = null;

			if (clearKey)
				this.projectKey = null;
		}
		#endregion //Project

		#region Resources

		/// <summary>
		/// Returns a collection of resources that are associated with this task.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ResourcesCollection Resources
		{
			get
			{
				if (this.resources == null)
				{
					this.resources = new ResourcesCollection((OwnersCollection)null);
					this.resources.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				UltraCalendarInfo calendarInfo = this.parentCollection != null ? this.parentCollection.CalendarInfo : null;
				if( calendarInfo != null )
					this.resources.InitOwnersCollection(calendarInfo.Owners);

				return this.resources;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Resources"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Resources has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeResources()
		{
			return this.resources != null && this.resources.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Resources"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetResources()
		{
			if (this.resources != null)
				this.resources.Reset(true);
		}

		internal bool HasResources
		{
			get
			{
				return this.ShouldSerializeResources();
			}
		}

		#endregion // Resources

		#region RootTask

		/// <summary>
		/// Returns the task at the root of the hierarchy.
		/// </summary>
		/// <seealso cref="Level"/>
		/// <seealso cref="IsRoot"/>
		internal Task RootTask
		{
			get
			{
				Task parent = this.Parent;
				if (parent == null)
					return this;

				return parent.RootTask;
			}
		}
		#endregion //RootTask

		#region RowHeight

		/// <summary>
		/// Returns or sets the height of the row associated with this task in number of pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <see cref="RowHeight"/> property can be used to customize the height of each row for individual tasks.
		/// Setting the value to a value less than or equal to 0 will resolve the row height to the minimum row height
		/// associated with the resolved <see cref="TaskDisplaySettings.GridAppearance"/>.
		/// </p>
		/// </remarks>
		/// <seealso cref="TaskDisplaySettings.GridAppearance"/>
		/// <seealso cref="GridSettings.GridAppearance"/>
		/// <seealso cref="GridSettings.GridAppearanceElement"/>
		public int RowHeight
		{
			get
			{
				return rowHeight;
			}
			set
			{
				if (value != this.rowHeight)
				{	
					this.rowHeight = value;
					this.NotifyPropChange(TaskPropertyIds.RowHeight);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="RowHeight"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if RowHeight has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeRowHeight()
		{
			return this.RowHeight > 0;
		}

		/// <summary>
		/// Resets the <see cref="RowHeight"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetRowHeight()
		{
			this.RowHeight = 0;
		}
		#endregion //RowHeight

		#region RowNumber

		/// <summary>
		/// Returns the row number associated with this task. 
		/// </summary>
		/// <remarks>
		/// <p>This property returns the row number associated with this task. This property is needed by the UI since it is used to hide or show rows that are associated with tasks whose parent <see cref="Expanded"/> flag is false. For tasks at the root level of the hierarchy, this property always returns the task’s index in the tasks collection. See <see cref="TasksCollection"/>.
		/// </p></remarks>
		/// <seealso cref="Expanded"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RowNumber
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				RootTasksCollection rootTasks = calendarInfo != null ? calendarInfo.Tasks : null;
				if (rootTasks == null)
					return -1;
				rootTasks.VerifyProjectTasksTable();
				return this.rowNumber;
			}
			internal set
			{
				rowNumber = value;
			}
		}
		#endregion //RowNumber

		#region Start DateTime

		/// <summary>
		/// Returns or sets the date time value that represents the first time of this task.
		/// </summary>
		/// <seealso cref="EndDateTime"/>
		public DateTime StartDateTime
		{
			get
			{
				return this.GetStartDateTime(Task.DisplayArea.Grid);
			}
			set
			{
				this.SetStartDateTime(value, StartDateTimeVerification.All);
			}
		}

		internal DateTime GetStartDateTime(Task.DisplayArea displayArea)
		{
			if (this.PropertyOverride != null)
			{
				DateTime? displayValue = this.PropertyOverride.GetStartDateTime(displayArea);
				if (displayValue != null)
					return displayValue.Value;
			}

			this.startDateTime = this.StartDateTimeUnresolved;

			bool isSummary = this.IsSummary;

			if (calculatedStartDateTime == null)
			{
				DateTime start = startDateTime;

				if (isSummary)
				{
					start = DateTime.MaxValue;
					TaskRuleManager.CalcStartTimeForSummary(this, ref start);
					calculatedStartDateTime = start;
					return calculatedStartDateTime.Value;
				}

				if (start == DateTime.MinValue)
					start = this.Project != null ? this.Project.StartDate : DateTime.Today;
				
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				VerifyWorkingHours(this, calendarInfo, start, TaskWorkingHourViolationReason.StartDateTime, false,
					false, out start);
					
				TimeSpan durationRemaining = this.GetDurationHelper(start, true);
				TimeSpan timeSpanned = this.GetDurationHelper(start, false);

				// Cleared when resolving the start moves it, since the cached time span no longer applies.
				bool actualTimeSpannedIsValid = true;

				if (!isSummary)
				{
					DateTime projectStartDateTime = DateTime.Today;
					DateTime projectEndDateTime = DateTime.Today;
					DateTime projectMaxDateTime = DateTime.Today;
					TaskRuleManager.GetProjectRange(this,
						out projectStartDateTime, out projectEndDateTime, out projectMaxDateTime);

					// Pass the parent task timing constraints to the resolver.
					DateTime? parentTaskStartDateTime = null;
					DateTime? parentTaskEndDateTime = null;
					Task parentTask = this.Parent;
					if (parentTask != null)
					{
						if (parentTask.Constraint == TaskConstraint.StartNoEarlierThan)
							parentTaskStartDateTime = parentTask.ConstraintDateTime;
						else if (parentTask.Constraint == TaskConstraint.FinishNoLaterThan)
							parentTaskEndDateTime = parentTask.ConstraintDateTime;
					}

					DateTime originalStartDateTime = start;

                    start = TaskRuleManager.ResolveTaskStart(
                        this.CalendarInfo, this.Constraint, this.ConstraintDateTime,
						start, timeSpanned, durationRemaining, this.DurationFormat,
						TaskRuleManager.GetAllDependencies( this ),
						this.HasDependents ? this.Dependents : null, projectStartDateTime, projectMaxDateTime,
						parentTaskStartDateTime, parentTaskEndDateTime
						);

					if (start != originalStartDateTime)
					{
						actualTimeSpannedIsValid = false;
						this.actualTimeSpanned = null;
					}
				}

                this.calculatedStartDateTime = start;

				if (actualTimeSpannedIsValid)
					this.actualTimeSpanned = durationRemaining;
			}

			return calculatedStartDateTime.Value;
		}

		/// <summary>
		/// Returns the value of the start date without resolving the <see cref="Duration"/> for display.
		/// </summary>
		internal DateTime StartDateTimeUnresolved
		{
			get
			{
				return this.GetStartDateTime(false);
			}
		}

		internal DateTime GetStartDateTime(bool adjustForWorkingHours)
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
			{
				object val = System.DBNull.Value;
				if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.StartDateTime) &&
					tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.StartDateTimeMember, out val))
				{
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.StartDateTime);
					this.startDateTime = (DateTime)val;
				}
			}

			DateTime startDateTime = this.startDateTime;

			if (adjustForWorkingHours)
			{
				VerifyWorkingHours(this, calendarInfo, this.startDateTime,
					TaskWorkingHourViolationReason.StartDateTime, false, false,
					out startDateTime);
			}

			return startDateTime;
		}

		internal bool SetStartDateTime(DateTime value, StartDateTimeVerification verify)
		{
			DateTime originalStart = 
				(verify == StartDateTimeVerification.None) ? StartDateTimeUnresolved : this.StartDateTime;
			
			TimeSpan originalDuration = this.Duration;
			TimeSpan actualDuration = this.GetDurationHelper(value, true, true);

			if (value != originalStart || this.startDateTime == System.DateTime.MinValue)
			{
				bool adjustDuration = false;
				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				if (verify != StartDateTimeVerification.None)
				{
					if ((verify & StartDateTimeVerification.MinMaxDates) == StartDateTimeVerification.MinMaxDates)
					{
						TaskRuleManager.VerifyCanSetTimeProperties(this, value, TaskPropertyIds.StartDateTime);
						Task.VerifyMinMaxDate(this, value, null);
					}

					string constraintString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", this.Constraint));
					string reason = string.Empty;
					TaskConstraintViolationEventArgs args = null;

					bool checkingWorkingHours = (verify & StartDateTimeVerification.WorkingHours) == StartDateTimeVerification.WorkingHours ||
						(verify & StartDateTimeVerification.WorkingHoursNoEvent) == StartDateTimeVerification.WorkingHoursNoEvent;

					if( checkingWorkingHours && GetWorkingHourMode(calendarInfo) != TaskWorkingHourMode.Manual )
					{
						bool promptUser = (verify & StartDateTimeVerification.WorkingHours) == StartDateTimeVerification.WorkingHours;
						DateTime workTimeStart = value;
						TaskWorkingHourViolationAction? action =
							VerifyWorkingHours(this, calendarInfo, value, TaskWorkingHourViolationReason.StartDateTime,
							true, promptUser, out workTimeStart);

						if( action != null )
						{
							switch(action.Value)
							{
								case TaskWorkingHourViolationAction.Adjust:
									value = workTimeStart;
									break;
								case TaskWorkingHourViolationAction.Cancel:
									return false;
							}
						}
					}

					if ((verify & StartDateTimeVerification.Constraints) == StartDateTimeVerification.Constraints)
					{
						// Now fix constraints.
						DateTime resolvedStart = this.ConstraintDateTime;
						TaskConstraint constraint = this.Constraint;
						bool adjusted = this.AdjustForConstraints(value, this.Constraint, null, TaskPropertyIds.StartDateTime, false, out adjustDuration);
						if (!adjusted && calendarInfo != null)
						{
							reason = Shared.SR.GetString("TaskConstraintViolation_StartDateTimeConflict", value.ToShortDateString(), constraintString);
							args = new TaskConstraintViolationEventArgs(this,
								this.Constraint, TaskConstraintViolationReason.StartDateTimeConflict, TaskConstraintViolationAction.Override, reason);
							TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);
							if (args.Action == TaskConstraintViolationAction.Cancel)
							{
								this.Constraint = constraint;
								this.ConstraintDateTime = resolvedStart;
								return false;
							}
							else
							{
								bool ignoredAdjustDuration = false;
								this.AdjustForConstraints(value, this.Constraint, null, TaskPropertyIds.StartDateTime, true, out ignoredAdjustDuration);
							}
						}
					}

					if ((verify & StartDateTimeVerification.ProjectStartDate) == StartDateTimeVerification.ProjectStartDate)
					{
						// Now fix ProjectStartDateTime
						if (calendarInfo != null)
						{
							DateTime projectStartDateTime, projectEndDateTime, projectMaxDateTime;
							TaskRuleManager.GetProjectRange(this, out projectStartDateTime, out projectEndDateTime, out projectMaxDateTime);

							this.GetDurationHelper(value, true);

							DateTime resolvedStart = TaskRuleManager.ResolveTaskStart(
								this.CalendarInfo, this.Constraint, this.ConstraintDateTime,
								value, originalDuration, actualDuration, this.DurationFormat,
								TaskRuleManager.GetAllDependencies( this ),
								this.HasDependents ? this.Dependents : null, projectStartDateTime, projectMaxDateTime
								);

							bool ok = this.VerifyProjectStartDate(resolvedStart, originalStart);

							if (!ok)
								return false;
						}
					}
				}

				this.startDateTime = value;
				this.calculatedStartDateTime = null;

				this.NotifyPropChange(TaskPropertyIds.StartDateTime);
			}

			return true;
		}

		/// <summary>
		/// Returns true if the <see cref="StartDateTime"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if StartDateTime has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeStartDateTime()
		{
			return this.startDateTime != System.DateTime.MinValue;
		}

		/// <summary>
		/// Resets the <see cref="StartDateTime"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetStartDateTime()
		{
			this.SetStartDateTime(System.DateTime.MinValue, StartDateTimeVerification.None);
		}
		#endregion //StartDateTime

		#region Tasks
		/// <summary>
		/// Returns a collection of tasks that are sub-tasks of this task.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TasksCollection Tasks
		{
			get
			{
				if (this.tasks == null)
				{
					this.tasks = new TasksCollection(this);
					this.tasks.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tasks;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Tasks"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if Tasks has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeTasks()
		{
			return this.tasks != null && this.tasks.ShouldSerialize();
		}

		internal bool HasTasks
		{
			get
			{
				return this.tasks != null && this.tasks.Count > 0;
			}
		}

		/// <summary>
		/// Resets the <see cref="Tasks"/> property by reverting it back to its default value.
		/// </summary>
		protected void ResetTasks()
		{
			if (this.tasks != null)
				this.tasks.Reset(TasksCollection.Notification.All, false);
		}
		#endregion // Tasks

		#region TaskSettings

		/// <summary>
		/// Returns a collection of settings that can be customized on a per-task basis, and impacts the overall <see cref="Project"/> that this task is associated with.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TaskSettings TaskSettings
		{
			get
			{
				if (this.taskSettings == null)
				{
					this.taskSettings = new TaskSettings();
					this.taskSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.taskSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TaskSettings"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if TaskSettings has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeTaskSettings()
		{
			return this.taskSettings != null && this.taskSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="TaskSettings"/> property by reverting it back to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTaskSettings()
		{
			if (this.taskSettings != null)
				this.taskSettings.Reset();
		}

		#endregion // TaskSettings

		#region TimelineSettings

		/// <summary>
		/// Returns or sets task-specific settings that can be applied specifically to the widget that is used to visualize task time in a
		/// <see cref="TaskConsoleControl"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.UltraWinGanttView.TimelineSettings TimelineSettings
		{
			get
			{
				if (timelineSettings == null)
				{
					timelineSettings = new Infragistics.Win.UltraWinGanttView.TimelineSettings();
					this.timelineSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return timelineSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TimelineSettings"/> property needs to be serialized.
		/// </summary>
		/// <returns>True if TimelineSettings has been changed and needs to be serialized.</returns>
		protected internal bool ShouldSerializeTimelineSettings()
		{
			return this.timelineSettings != null && this.timelineSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="TimelineSettings"/> property by reverting it back to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTimelineSettings()
		{
			if (this.timelineSettings != null)
				this.timelineSettings.Reset();
		}

		#endregion // TimelineSettings

		#region PropertyOverride

		internal ITaskPropertyOverride PropertyOverride
		{
			get
			{
				return this.propertyOverride;
			}
			set
			{
				propertyOverride = value;
			}
		}

		#endregion // PropertyOverride
		#endregion //Public Properties

		#region Public Methods
		#region Overarching (All Property Methods)
		/// <summary>
		/// Returns true if any public properties exposed on this instance should 
		/// be serialized as part of a parent container's serialization operation.
		/// </summary>
		/// <returns>True if any <see cref="Task"/> property needs to be serialized.</returns>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeAllowedUIActions() ||
				this.ShouldSerializeConstraint() ||
				this.ShouldSerializeConstraintDateTime() ||
				this.ShouldSerializeDeadline() ||
				this.ShouldSerializeDependencies() ||
				this.ShouldSerializeDuration() ||
				this.ShouldSerializeExpanded() ||
				this.ShouldSerializeGridSettings() ||
				this.ShouldSerializeMilestone() ||
				this.ShouldSerializeName() ||
				this.ShouldSerializeNotes() ||
				this.ShouldSerializePercentComplete() ||
				this.ShouldSerializeResources() ||
				this.ShouldSerializeRowHeight() ||
                this.ShouldSerializeStartDateTime() ||
				this.ShouldSerializeTasks() ||
				this.ShouldSerializeTaskSettings() ||
				this.ShouldSerializeTimelineSettings() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeCustomProperties();
		}

		/// <summary>
		/// Resets this instance's public properties to their default settings.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAllowedUIActions();
			this.ResetConstraint();
			this.ResetConstraintDateTime();
			this.ResetDeadline();
			this.ResetDependencies();
			this.ResetDuration();
			this.ResetExpanded();
			this.ResetGridSettings();
			this.ResetMilestone();
			this.ResetName();
			this.ResetNotes();
			this.ResetPercentComplete();
			this.ResetProjectKey();
			this.ResetResources();
			this.ResetRowHeight();
			this.ResetStartDateTime();
			this.ResetTasks();
			this.ResetTaskSettings();
			this.ResetTimelineSettings();
			this.ResetTag();
			this.ResetCustomProperties();
		}
		#endregion //Overarching (All Property Methods)
		#endregion //Public Methods

		#region Base Class Overrides

		#region OnDispose
		/// <summary>
		/// Called when this object is disposed. Disposes of the sub-objects owned by this task.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			if (this.tasks != null)
			{
				this.tasks.Dispose();
				this.tasks = null;
			}

			if (this.dependencies != null)
			{
				this.dependencies.Dispose();
				this.dependencies = null;
			}

			if (this.resources != null)
			{
				this.resources.Dispose();
				this.resources = null;
			}

			if (this.gridSettings != null)
			{
				this.gridSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.gridSettings.Dispose();
				this.gridSettings = null;
			}

			if (this.taskSettings != null)
			{
				this.taskSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.taskSettings.Dispose();
				this.taskSettings = null;
			}

			if (this.timelineSettings != null)
			{
				this.timelineSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.timelineSettings.Dispose();
				this.timelineSettings = null;
			}
		}
		#endregion //OnDispose

		#region RemoveDependents
		private void RemoveDependents()
		{
			// Prevent the collection enumerator from throwing an exception.
			List<TaskDependenciesCollection> collections = null;

			if (this.HasDependents)
			{
				collections = new List<TaskDependenciesCollection>();
				foreach (TaskDependency.DependentTaskInfo info in this.Dependents)
				{
					TaskDependenciesCollection deps = info.Dependent.HasDependencies ? info.Dependent.Dependencies : null;
					if (deps != null)
						collections.Add(deps);
				}
			}

			if (collections != null)
			{
				foreach (TaskDependenciesCollection deps in collections)
				{
					deps.Remove(this);
				}
			}
		}
		#endregion RemoveDependents

		#region OnRemoveFromCollection
		internal void OnRemovedFromCollection(Project project, bool isRepositioning)
		{
			if (!isRepositioning)
			{
				// Remove ourselves from our dependents.
				this.RemoveDependents();
			}

			ClearCachedPercentComplete(this);

            this.rowNumber = -1;
            this.level = -1;

			if( string.IsNullOrEmpty(this.projectKey))
				this.projectKey = project != null && !project.IsUnassigned ? project.Key : null;

			if( this.HasTasks )
			{
				TasksCollection tasks = this.Tasks;
				for (int i = 0, count = tasks.Count; i < count; i++)
				{
					Task task = tasks[i];
					task.OnRemovedFromCollection(project, isRepositioning);
				}
			}			
		}
		#endregion // OnRemoveFromCollection

		#region OnSubObjectPropChanged
		/// <summary>
		/// Raised when a property on a sub object owned by this instance changes.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// A sub-property of a nested sub-object may resolve to a different start or end date value.
			Task.ClearCachedTimeProperties(this, propChange);

			// clear the cached percent complete too
			this.calculatedPercentComplete = null;

			// update our dependents since updating our dependencies may change their end date
			if (this.HasDependents)
				this.Dependents.UpdateRange();

			// Assume the property was for this, but if it was generated from a sub-item
			// return an id of the subitem.
			TaskPropertyIds propId = TaskPropertyIds.Task;
			if( propChange.Source == this.tasks )
				propId = TaskPropertyIds.Tasks;
			else if( propChange.Source == this.dependencies )
				propId = TaskPropertyIds.Dependencies;
			else if( propChange.Source == this.gridSettings )
				propId = TaskPropertyIds.GridSettings;
			else if (propChange.Source == this.taskSettings)
				propId = TaskPropertyIds.TaskSettings;
			else if (propChange.Source == this.timelineSettings)
				propId = TaskPropertyIds.TimelineSettings;

			this.NotifyPropChange(propId, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region ClearCachedTimeProperties

		private void ClearCachedTimeProperties()
		{
			this.actualTimeSpanned = null;
			this.calculatedStartDateTime = null;
			this.calculatedSummaryEndDateTime = null;
			this.calculatedCompleteThrough = null;
			this.calculatedPercentComplete = null;
		}

		internal static void ClearCachedTimeProperties(Task task)
		{
			ClearCachedTimeProperties(task, null);
		}

		internal static void ClearCachedTimeProperties(Task task, PropChangeInfo propChange)
		{
			ClearCachedTimeProperties(task, null, true, propChange);
		}

		internal static void ClearCachedTimeProperties(Project project)
		{
			ClearCachedTimeProperties(null, project, true);
		}

		internal static void ClearCachedTimeProperties(Task task, Project project, bool includeAllTasksInProject)
		{
			ClearCachedTimeProperties(task, project, includeAllTasksInProject, null);
		}

		internal static void ClearCachedTimeProperties(Task task, Project project, bool includeAllTasksInProject, 
			PropChangeInfo propChange)
		{
			if (project == null && task == null)
				return;

			if (project == null)
				project = task.Project;

			if (propChange != null)
			{
				PropChangeInfo change = propChange.FindTrigger( null );
				if (change != null && change.PropId is TaskPropertyIds)
				{
					TaskPropertyIds propId = (TaskPropertyIds)change.PropId;
					if (propId == TaskPropertyIds.Expanded)
						return;
				}
			}

			if (task != null)
				task.ClearCachedTimeProperties();

			if (includeAllTasksInProject && project != null)
			{
				var calendarInfo = project.CalendarInfo;
				var tasksCollection = calendarInfo != null ? calendarInfo.Tasks : null;

				if (tasksCollection != null)
				{
					List<Task> tasks = null;
					tasksCollection.ProjectTasksTable.TryGetValue(project, out tasks);

					for (int i = 0, count = tasks != null ? tasks.Count : 0; i < count; i++)
					{
						Task taskInProject = tasks[i];
						ClearCachedTimeProperties(taskInProject, null, false, propChange);
					}
				}
			}
		}

		internal static void ClearCachedTimeProperties(TasksCollection tasks)
		{
			for (int i = 0, count = tasks.Count; i < count; i++)
			{
				Task task = tasks[i];
				task.ClearCachedTimeProperties();

				if (task.HasTasks)
					ClearCachedTimeProperties(task.Tasks);
			}
		}
		#endregion // ClearCachedTimeProperties

		#region ToString
		/// <summary>
		/// Returns the <see cref="Task.Name"/> of this task instance.
		/// </summary>
		/// <returns>A string value that represents the <see cref="Task.Name"/> of the task.</returns>
		public override string ToString()
		{
			string name = this.Name;

			return !string.IsNullOrEmpty(name) ? name : base.ToString();
		}
		#endregion //ToString

		#region DateTimeSerialization Code

		internal void ConvertDeserializedDateTimes()
		{
			DateTimeKind dateTimeMode = this.dateTimeSerializationMode;

			if (dateTimeMode == DateTimeKind.Utc)
				this.startDateTime =
					this.startDateTime.ToLocalTime();

			// Now re-set the serialization flag to a valid value
			this.dateTimeSerializationMode = DateTimeKind.Unspecified;
		}

		#endregion //DateTimeSerialization Code

		#endregion //Base Class Overrides

		#region Internal Methods
		internal void InitializeFrom(Task source, bool copyId)
		{
			this.InitializeFrom(source, copyId, false);
		}

		internal void InitializeFrom(Task source, bool copyId, bool notify)
		{
			this.allowedUIActions = source.allowedUIActions;
			this.constraint = source.constraint;
			this.constraintDateTime = source.constraintDateTime;
			this.deadline = source.deadline;

			if (source.dependencies != null && source.dependencies.ShouldSerialize())
			{
				// Cloning the dependencies will set the owning task.
				//
				this.dependencies = source.dependencies.Clone(this);
				this.dependencies.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.dependencies.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

            if (source.gridSettings != null && source.gridSettings.ShouldSerialize())
            {
				if( this.gridSettings != null )
					this.gridSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // we don't have any dependencies on the parent
                this.gridSettings = source.gridSettings;
				this.gridSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

			if (source.taskSettings != null && source.taskSettings.ShouldSerialize())
			{
				if( this.taskSettings != null )
					this.taskSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// we don't have any dependencies on the parent
				this.taskSettings = source.taskSettings;
				this.taskSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (source.timelineSettings != null && source.timelineSettings.ShouldSerialize())
			{
				if (this.timelineSettings != null)
					this.timelineSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// we don't have any dependencies on the parent
				this.timelineSettings = source.timelineSettings;
				this.timelineSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.duration = source.duration;
			this.expanded = source.expanded;
			this.milestone = source.milestone;
			this.name = source.name;
			this.notes = source.notes;
			this.percentComplete = source.percentComplete;

			if (source.resources != null && source.resources.ShouldSerialize())
			{
				this.resources = source.resources.Clone();
				this.resources.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.resources.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (copyId)
				this.id = source.id;

			this.parentTaskId = source.parentTaskId;
			this.projectKey = source.projectKey;
			this.project = source.project;
			this.rowHeight = source.rowHeight;
			this.startDateTime = source.startDateTime;
			this.dateTimeSerializationMode = source.dateTimeSerializationMode;
			this.tagValue = source.tagValue;

			CopyCustomProperties(source, this);

			if (notify && this.CalendarInfo != null)
				this.NotifyPropChange(TaskPropertyIds.Task);
		}

		internal static void InitializeFrom( Task source, ref Task destination, UltraCalendarInfo calendarInfo )
		{
			if ( null == calendarInfo )
				throw new ArgumentNullException( "calendarInfo" );

			RootTasksCollection rootTasks = calendarInfo.Tasks;

			if ( null == destination )
			{
				destination = null != source
					? new Task( source, source.parentCollection ) 
					: new Task( null, rootTasks );
			}

			if ( null == source )
				return;

            // Resolve the source's values before copying the members, since they depend
            // on the working hours, etc...
            // 
            _ = source.StartDateTime;
            _ = source.Duration;
            _ = source.DurationFormat;
            _ = source.Constraint;
            _ = source.ConstraintDateTime;
            _ = source.Deadline;
            _ = source.Milestone;
            _ = source.Name;
            _ = source.Notes;
            _ = source.PercentComplete;
            _ = source.Project;
            _ = source.Id;
            _ = source.ParentTaskId;

			destination.startDateTime = source.startDateTime;
            destination.calculatedStartDateTime = source.calculatedStartDateTime;
			destination.duration = source.duration;
			destination.durationFormat = source.durationFormat;
			destination.actualTimeSpanned = source.actualTimeSpanned;
			destination.constraint = source.constraint;
			destination.constraintDateTime = source.constraintDateTime;
			destination.deadline = source.deadline;
			destination.milestone = source.milestone;
			destination.name = source.name;
			destination.notes = source.notes;
			destination.percentComplete = source.percentComplete;
			destination.projectKey = source.projectKey;
            destination.project = source.project;
			destination.id = source.id;
			destination.parentTaskId = source.parentTaskId;

			if (source.HasDependencies)
				destination.Dependencies.InitializeFrom(destination, source.dependencies);
			else
				destination.Dependencies.Clear(false);

			if (source.HasResources)
				destination.Resources.InitializeFrom(source.resources);
			else
				destination.Resources.Clear(false);

			CopyCustomProperties(source, destination);

			destination.NotifyPropChange(TaskPropertyIds.Task);
		}

		private static void CopyCustomProperties(Task source, Task destination)
		{
			if (source == null || destination == null)
				return;

			Dictionary<string, object> sourceCustomProperties = source.customProperties != null ? source.CustomProperties : null;

			if (sourceCustomProperties == null)
				return;

			if (destination.customProperties == null)
				destination.customProperties = new Dictionary<string, object>(source.customProperties.Count);
			else
				destination.customProperties.Clear();

			foreach (KeyValuePair<string, object> pair in sourceCustomProperties)
				destination.customProperties.Add(pair.Key, pair.Value);
		}
        #endregion //Internal Methods

        #region Overridden Method Overloads

        #region Equals
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="task">The task to compare this to.</param>
        /// <returns>True if the Ids of the tasks are equal.</returns>
        public bool Equals(Task task)
        {
            return task != null ? object.ReferenceEquals(task, this) || object.Equals(task.Id, this.Id) : base.Equals(task);
        }
        #endregion //Equals

        #endregion // Overridden Method Overloads

        #region Ancestors

        /// <summary>
        /// Determines whether this task is a descendant of the specified task.
        /// </summary>
        /// <returns>Returns True if this task is a descendant of the specified task, otherwise returns False.</returns>
        /// <param name="task">Task to check against.</param>
        public bool IsDescendantOf(Task task)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            Task parent = this.Parent;

            while (parent != null)
            {
                if (parent.Equals(task))
                    return true;

                parent = parent.Parent;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this task is an ancestor of the specified task.
        /// </summary>
        /// <returns>True if this task is an ancestor of the specified task, otherwise returns False.</returns>
        /// <param name="task">Task to check against.</param>
        public bool IsAncestorOf(Task task)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            return task.IsDescendantOf(this);
        }

        #endregion // Ancestors

		#region ExpandAll

		/// <summary>
		/// Expands this task and all the descendants of the task.
		/// </summary>
		/// <seealso cref="CollapseAll"/>
		public void ExpandAll()
		{
			this.SetExpandedStateHelper(true);

			// Notify after all the tasks have been set to expanded.
			// We need to do this to improve performance.
			this.NotifyPropChange(TaskPropertyIds.Expanded);
		}

		/// <summary>
		/// Collapses this task and all the descendants of the task.
		/// </summary>
		/// <seealso cref="ExpandAll"/>
		public void CollapseAll()
		{
			this.SetExpandedStateHelper(false);

			// Notify after all the tasks have been collapsed.
			// We need to do this to improve performance.
			this.NotifyPropChange(TaskPropertyIds.Expanded);
		}

		internal void SetExpandedStateHelper(bool expandedState)
		{
			expanded = expandedState;

			if (this.HasTasks)
			{
				TasksCollection tasks = this.Tasks;
				for (int i = 0, count = tasks.Count; i < count; i++)
				{
					Task task = tasks[i];
					task.SetExpandedStateHelper(expandedState);
				}
			}
		}
		#endregion // ExpandAll

        #region ExpandAllAncestors

        /// <summary>
        /// Expands all of the <see cref="Parent"/> of this task.
        /// </summary>
        public void ExpandAllAncestors()
        {
            Task p = this.Parent;
            Task notify = null;

            while (p != null)
            {
                if (!p.Expanded)
                {
                    p.SetExpanded(true, false);

                    if (notify == null || p.Level < notify.Level)
                        notify = p;
                }
                p = p.Parent;
            }

            if (notify != null)
                notify.NotifyPropChange(TaskPropertyIds.Expanded);
        }

		#endregion //ExpandAllAncestors

		#region Indent

		/// <summary>
		/// Indents this task. The task becomes a child of its immediately preceding sibling.
		/// </summary>
		/// <returns>True if the indent operation was successful, otherwise returns False.</returns>
		public bool Indent()
		{
			TaskException exception = null;
			bool result = this.IndentOutdentHelper(true, out exception);

			if (exception != null)
				throw exception;

			return result;
		}

		/// <summary>
		/// Outdents this task. The task becomes a sibling of the current task's parent.
		/// </summary>
		/// <returns>True if the outdent operation was successful, otherwise returns False.</returns>
		public bool Outdent()
		{
			TaskException exception = null;
			bool result = this.IndentOutdentHelper(false, out exception);

			if (exception != null)
				throw exception;

			return result;
		}

		internal void CanIndentOutdentHelper(out bool canIndent, out bool canOutdent, out int collectionIndex, out UltraCalendarInfo calendarInfo)
		{
			TaskException indentException = null;
			TaskException outdentException = null;

			this.CanIndentOutdentHelper(out canIndent, out canOutdent, out collectionIndex, out calendarInfo,
				out indentException, out outdentException);
		}

		internal void CanIndentOutdentHelper(out bool canIndent, out bool canOutdent, out int collectionIndex, out UltraCalendarInfo calendarInfo,
			out TaskException indentException, out TaskException outdentException)
		{
			outdentException = null;
			indentException = null;

			collectionIndex = -1;
			canIndent = canOutdent = false;

			TasksCollection collection = this.parentCollection;
			calendarInfo = this.CalendarInfo;

			if (collection == null || calendarInfo == null || this.Disposed)
				return;

			collectionIndex = collection.IndexOf(this);
			if (collectionIndex < 0)
				return;

			// The first task cannot be indented.
			//
			canIndent = (this.RowNumber > 1);

			// If we aren't working with the root tasks, then we can always be outdented.
			// This does not mean that we can necessarily move because we values applied may
			// have to be adjusted.
			//
			canOutdent = !this.IsRoot;

			// Need to verify constraints only for indenting.
			//
			if (canIndent)
			{
				Task newParent = null;

				if (this.IsRoot)
				{
					Project project = this.Project;
					newParent = project != null ? project.GetNextPreviousSibling(this, true) : null;
				}
				else
				{
					newParent = collectionIndex > 0 ? collection[collectionIndex - 1] : null;
				}

				if (newParent == null || !this.CanIndent(newParent))
				{
					canIndent = false;

					indentException = newParent != null ? TaskDependencyException.CreateInstance_CannotIndent(this) : null;
				}
			}

			canOutdent = canOutdent && this.CanOutdent(this);
		}

		private bool CanIndent(Task newParent)
		{
			// Can't indent if the new parent is summary and has an invalid dependency relation.
			if( TaskRuleManager.HasInvalidDependencyForSummary(newParent) )
				return false;

			List<Task> ancestors = new List<Task>();
			ancestors.Add(newParent);

			if (!newParent.IsRoot)
				GetAncestors(newParent, ref ancestors);

			List<Task> descendants = new List<Task>();
			if (this.HasTasks)
				GetDescendants(this.Tasks, ref descendants);

			return VerifyDependenciesForRepositioning(this, ancestors, descendants);
		}

		private bool CanOutdent(Task task)
		{
			if (task == null || task.parentCollection == null || task.parentCollection.IsRoot)
				return false;

			// Can't outdent if the task has an invalid dependency relation as a summary.
			if( TaskRuleManager.HasInvalidDependencyForSummary(task) )
				return false;

			List<Task> siblings = new List<Task>();
			int index = task.parentCollection.IndexOf(task);
			for (int i = index + 1; i < task.parentCollection.Count; i++)
			{
				Task sibling = task.parentCollection[i];
				siblings.Add(sibling);

				if (sibling.HasTasks)
					GetDescendants(sibling.Tasks, ref siblings);
			}

			List<Task> selected = new List<Task>(siblings.Count + 1);
			selected.Add(task);

			if( task.HasTasks )
				GetDescendants(task.tasks, ref selected);

			// Preserve the selected items in their original order as well as the
			// siblings in their original order.
			selected.AddRange(siblings);

			List<Task> list = TaskRuleManager.GetDependencyList(selected);
			foreach (Task dependency in list)
			{
				foreach (Task t in selected)
				{
					if (dependency.Equals(t) ||
						dependency.IsAncestorOf(t) ||
						dependency.IsDescendantOf(t))
					{
						return false;
					}
				}
			}

			return true;
		}

		private static bool VerifyDependenciesForRepositioning(Task task, List<Task> ancestors, List<Task> descendants)
		{
			foreach (Task parent in ancestors)
			{
				if( parent.HasDependencies )
				{
					if (parent.Dependencies[task] != null)
						return false;
				}
			}

			if (task.HasDependencies)
			{
				foreach (Task parent in ancestors)
				{
					if (task.Dependencies[parent] != null)
						return false;
				}
			}

			foreach (Task descendant in descendants)
			{
				if( descendant.HasDependencies )
				{
					foreach (Task parent in ancestors)
					{
						if (descendant.Dependencies[parent] != null)
							return false;
					}
				}
			}

			foreach( Task parent in ancestors )
			{
				if( parent.HasDependencies )
				{
					foreach (Task descendant in descendants)
					{
						if (parent.Dependencies[descendant] != null)
							return false;
					}
				}
			}

			return true;
		}

		private bool IndentOutdentHelper(bool indent, out TaskException exception)
		{
			exception = null;

			UltraCalendarInfo calendarInfo = null;
			bool canIndent = false;
			bool canOutdent = false;
			int collectionIndex = -1;
			TaskException indentException = null;
			TaskException outdentException = null;

			this.CanIndentOutdentHelper(out canIndent, out canOutdent, out collectionIndex, out calendarInfo,
				out indentException, out outdentException);

			// Report the reason the indent/outdent failed to the caller.
			// 
			if (indent && !canIndent)
			{
				exception = indentException;
				return false;
			}

			if (!indent && !canOutdent)
			{
				exception = outdentException;
				return false;
			}

			RootTasksCollection rootTasksCollection = calendarInfo.Tasks;
			List<Task> rootTasks = calendarInfo.Tasks.ProjectTasksTable[this.Project];
			TasksCollection collection = this.ParentCollection;

			TasksCollection destination = null;
			int destinationIndex = -1;
			int originalCount = collection.Count;

			if (indent)
			{
				if (this.IsRoot)
				{
					Project project = this.Project;
					Task parent = project != null ? project.GetNextPreviousSibling(this, true) : null;
					destination = parent != null ? parent.Tasks : null;
				}
				else
					destination = collectionIndex > 0 ? collection[collectionIndex - 1].Tasks : null;
			}
			else
			{
				Task selection = null;

				// The following siblings become children of this task.
				//
				if (collectionIndex < originalCount - 1)
				{
					List<Task> dependents = new List<Task>();

					for (int i = collectionIndex + 1; i < originalCount; i++)
					{
						Task sibling = this.parentCollection[i];

						if (!this.Equals(sibling))
							dependents.Add(sibling);
					}

					foreach (Task dependent in dependents)
						Reposition(rootTasksCollection, dependent, this.Tasks, -1);
				}

				{
					selection = collection.OwningTask;
					destination = selection.parentCollection;
					destinationIndex = destination != null ? destination.IndexOf(selection) + 1 : -1;
					destination = selection.parentCollection;
				}
			}

			bool repositioned = false;
			if ( null != destination )
				repositioned = Reposition( rootTasksCollection, this, destination, destinationIndex );

			if (repositioned)
			{
				if ( destination.OwningTask != null && ! destination.OwningTask.Expanded )
					destination.OwningTask.Expanded = true;

				var changeType = indent ? TasksCollectionChangeType.SubTaskAdded : TasksCollectionChangeType.SubTaskRemoved;
				calendarInfo.Tasks.FireCollectionChanged(this, this.Project, changeType, this.RowNumber, this.Level);

				// Also notify the level has changed - so the indent indicator affected can be dirtied.
				// 
				this.NotifyPropChange( TaskPropertyIds.Level );
			}

			return repositioned;
		}

		private static bool Reposition(RootTasksCollection rootTasksCollection, Task task, TasksCollection destination, int index)
		{
			TasksCollection source = task.parentCollection;
			if (source == null)
				return false;

			source.RemoveHelper(source.IndexOf(task), TasksCollection.Notification.None, false, true, true);
			destination.InsertHelper(index, task, TasksCollection.Notification.None, false);

			task.SyncParentId(rootTasksCollection, destination);
			rootTasksCollection.DirtyProjectTasksTable();

			return destination.IndexOf(task) >= 0;
		}

		private void SyncParentId(RootTasksCollection rootTasksCollection, TasksCollection newParentCollection)
		{
			this.parentTaskId = newParentCollection == rootTasksCollection
				? null : (Guid?)newParentCollection.OwningTask.Id;

			PropChangeInfo propChange = new PropChangeInfo(this,
				TaskPropertyIds.ParentTaskId, null);

			this.OnObjectPropChanged(propChange);
		}
		#endregion // Indent

		#region Infragistics Internal Use Only Code

		#region Task Values Code

		#region GetValueList
		/// <summary>
		/// Returns a value list of the values for the specified <see cref="TaskPropertyIds"/> property.
		/// </summary>
		/// <param name="propId">Identifies the type property whose values should be retrieved.</param>
		/// <returns>If available, a value list that identifies the values that this property can have. Otherwise it returns null.</returns>
		internal static ValueList GetValueList(TaskPropertyIds propId)
		{
			return GetValueList(propId, false);
		}

		/// <summary>
		/// Returns a value list of the values for the specified <see cref="TaskPropertyIds"/> property. If the task is a summary task, <paramref name="isSummary"/> should be indicated to make sure all the values are valid.
		/// </summary>
		/// <param name="propId">Identifies the type property whose values should be retrieved.</param>
		/// <param name="isSummary">True indicates that the task is a summary and returns the values that are supported by summary tasks.</param>
		/// <returns>If available, a value list that identifies the values that this property can have. Otherwise it returns null.</returns>
		internal static ValueList GetValueList(TaskPropertyIds propId, bool isSummary)
		{
			ValueList r = null;
			System.Array values = null;
			switch (propId)
			{
				case TaskPropertyIds.Constraint:
					r = new ValueList();
					values = System.Enum.GetValues(typeof(TaskConstraint));
					for (int i = 0; i < values.Length; i++)
					{
						TaskConstraint taskConstraint = (TaskConstraint)values.GetValue(i);

						if (!isSummary || IsValidForSummary(taskConstraint))
						{
							string displayString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", taskConstraint));
							r.ValueListItems.Add(taskConstraint, displayString);
						}
					}
					break;
				case TaskPropertyIds.DependencyType:
					r = new ValueList();
					values = System.Enum.GetValues(typeof(TaskDependencyType));
					for (int i = 0; i < values.Length; i++)
					{
						TaskDependencyType dependencyType = (TaskDependencyType)values.GetValue(i);

						string displayString = TaskDependency.GetDisplayString(dependencyType, true);
						r.ValueListItems.Add(dependencyType, displayString);
					}
					break;
			}

			return r;
		}

		internal static bool IsValidForSummary(TaskConstraint value)
		{
			switch (value)
			{
				case TaskConstraint.FinishNoLaterThan:
				case TaskConstraint.AsSoonAsPossible:
				case TaskConstraint.StartNoEarlierThan:
					return true;
				default:
					return false;

			}
		}

		internal static bool IsValidForSummary(TaskDependencyType value)
		{
			switch (value)
			{
				case TaskDependencyType.FinishToStart:
				case TaskDependencyType.StartToStart:
					return true;
				default:
					return false;
			}
		}
		#endregion // GetValueList

		#region GetDescendants
		internal static void GetDescendants(TasksCollection tasks, ref List<Task> list)
		{
			for (int i = 0, count = tasks.Count; i < count; i++)
			{
				Task task = tasks[i];
				list.Add(task);
				if (task.HasTasks)
					GetDescendants(task.Tasks, ref list);
			}
		}
		#endregion // GetDescendants

		#region GetAncestors
		internal static void GetAncestors(Task task, ref List<Task> list)
		{
			TasksCollection collection = task.ParentCollection;
			Task parent = collection != null ? collection.OwningTask : null;
			while (parent != null)
			{
				list.Insert(0, parent);

				parent = parent.Parent;
			}
		}
		#endregion // GetAncestors

		#endregion // Task Values Code

		#region Task Editor Code

		internal void GetDragPropertyInfo(ref DateTime startDateTime, ref TimeSpan duration, ref DateTime deadline, ref float percentComplete)
		{
			startDateTime = this.StartDateTime;
			duration = this.Duration;
			deadline = this.Deadline;
			percentComplete = this.PercentComplete;
		}

		internal void SendPropChangeNotification(TaskPropertyIds propId)
		{
			this.NotifyPropChange(propId);
		}
		#endregion // Task Editor Code

		#region Task Text Code
		internal string GetBarTextFieldText(Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField field, string dateFormat)
		{
			string text = string.Empty;

			Task task = this;

			switch (field)
			{
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.ConstraintDateTime:
					text = this.constraintDateTime.ToString(dateFormat);
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.StartDateTime:
					DateTime start = task.StartDateTime;
					text = start.ToString(dateFormat);
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.Deadline:
					if (!task.ShouldSerializeDeadline())
						return string.Empty;
					DateTime deadline = task.Deadline;
					text = deadline.ToString(dateFormat);
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.EndDateTime:
					DateTime end = task.EndDateTimeResolved;
					text = end.ToString(dateFormat);
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.Name:
					text = task.Name;
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.PercentComplete:
					if (!task.ShouldSerializePercentComplete())
						return string.Empty;
					float percentCompleteValue = task.PercentComplete;
					text = percentCompleteValue.ToString(Task.PercentFormat);
					break;
				case Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.ResourceNames:
					text = task.ShouldSerializeResources() ? task.Resources.ToString() : string.Empty;
					break;
			}

			return text;
		}
		#endregion //Task Text Code

		#region Task Verification Code
		internal static void VerifyDateTimeFormat(string value)
		{
			try
			{
				DateTime.Today.ToString(value);
			}
			catch
			{
				throw new FormatException();
			}
		}

		internal static void VerifyMinMaxDate(Task task, DateTime? start, DateTime? end)
		{
			UltraCalendarInfo calendarInfo = task.CalendarInfo;
			if (calendarInfo == null)
				return;

			DateTime min = calendarInfo.MinDate;
			DateTime max = UltraCalendarInfo.ForceLatestTimeOfDay(calendarInfo.MaxDate);
			bool invalid = false;

			if (start != null)
			{
				DateTime startValue = (DateTime)start;
				if (startValue < min || startValue > max)
					invalid = true;
			}

			if (end != null)
			{
				DateTime endValue = (DateTime)end;
				if (endValue < min || endValue > max)
					invalid = true;
			}

			if (invalid)
				throw new TaskException(task, Shared.SR.GetString("TaskException_OutsideMinMaxRange"));
		}

		#endregion // Task Verification Code

		#region Task Rule Verification Code

		private static bool CanChangeTaskTimes(TaskConstraint constraint)
		{
			switch (constraint)
			{
				case TaskConstraint.StartNoLaterThan:
				case TaskConstraint.MustStartOn:
				case TaskConstraint.FinishNoLaterThan:
				case TaskConstraint.MustFinishOn:
					return false;
				default:
					return true;
			}
		}

		private bool AdjustForConstraints(DateTime value, TaskConstraint constraint, TimeSpan? duration,
			TaskPropertyIds property, bool force, out bool adjustDuration)
		{
			adjustDuration = false;

			switch(property)
			{
				case TaskPropertyIds.ConstraintDateTime:
					if(constraint == TaskConstraint.AsSoonAsPossible || (int)constraint == 0)
						this.ResetConstraint();

					if (constraint == TaskConstraint.FinishNoEarlierThan)
						return this.SetEndDateTime(value, true, StartDateTimeVerification.None);

					if (constraint == TaskConstraint.StartNoEarlierThan)
						return this.SetStartDateTime(value, StartDateTimeVerification.None);

					break;
				case TaskPropertyIds.EndDateTime:
				case TaskPropertyIds.StartDateTime:
					bool isStartDate = (property == TaskPropertyIds.StartDateTime);
                    if (!force && !CanChangeTaskTimes(constraint))
						return false;

					constraint = isStartDate ? TaskConstraint.StartNoEarlierThan : TaskConstraint.FinishNoEarlierThan;
					this.SetConstraint(constraint, false, true);
					this.SetConstraintDateTime(value, false, true);

					adjustDuration = false;
					break;
                case TaskPropertyIds.Duration:
                    adjustDuration = true;

                    DateTime? minStartByConstraint = null,
                        maxStartByConstraint = null,
                        minDurationByConstraint = null,
                        maxDurationByConstraint = null;

                    TaskPropertyIds first = TaskPropertyIds.None;

                    if (!TaskRuleManager.GetMinMaxByConstraint(constraint, value, duration.Value,
                        out minStartByConstraint, out maxStartByConstraint,
                        out minDurationByConstraint, out maxDurationByConstraint,
                        out first))
                    {
                        break;
                    }

                    DateTime start = this.StartDateTime;
                    DateTime end = start.Add(duration.Value);
					DateTime? constraintLatestEnd = maxDurationByConstraint ?? minDurationByConstraint;

                    if (constraintLatestEnd == null || end <= constraintLatestEnd.Value)
                        break;

                    start = constraintLatestEnd.Value.Subtract(duration.Value);
                    adjustDuration = SetStartDateTime(start, StartDateTimeVerification.ProjectStartDate);

                    if (adjustDuration)
                        break;

                    return false;
			}

			return true;
		}

		internal void VerifyConstraint(TaskConstraint constraint, DateTime constraintDateTime, bool hasDependencies,
			out DateTime resolvedStart, out TaskConstraintViolationReason violation)
		{
			this.VerifyConstraint(constraint, null, constraintDateTime, hasDependencies, out resolvedStart, out violation);
		}

		internal void VerifyConstraint(TaskConstraint constraint, TaskConstraint? parentTaskConstraint, DateTime constraintDateTime, bool hasDependencies, out DateTime resolvedStart, out TaskConstraintViolationReason violation)
		{
			constraintDateTime = ActivityBase.Ceiling(constraintDateTime);

			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			DateTime end, start = end = this.StartDateTime;
			TimeSpan durationRemaining = this.GetDurationHelper(end, true);
			TimeSpan duration = this.Duration;

			DateTime projectStartDateTime = DateTime.MinValue;
			DateTime projectMaxDateTime = DateTime.MinValue;
			DateTime projectEndDateTime = DateTime.MinValue;
			TaskRuleManager.GetProjectRange(this, out projectStartDateTime,
				out projectEndDateTime, out projectMaxDateTime);

			violation = TaskConstraintViolationReason.None;
			resolvedStart = constraintDateTime;

			bool anchorsTime = TaskRuleManager.ConstraintAnchorsTime(constraint);

			if (anchorsTime)
			{
				if (hasDependencies)
				{
					violation = TaskConstraintViolationReason.DependencyConflict;
					return;
				}
			}

			Task parent = this.Parent;
			if (parent != null && TaskRuleManager.ConstraintAnchorsTime(constraint))
			{
				// Determine whether this constraint conflicts with the values set on the parent task.
				TaskConstraint parentConstraint = parentTaskConstraint != null
					? (TaskConstraint)parentTaskConstraint
					: parent.Constraint;

				bool parentHasConstraint = parentConstraint != TaskConstraint.AsSoonAsPossible;

				DateTime? parentStart =
					parentHasConstraint && parentConstraint == TaskConstraint.StartNoEarlierThan ? (DateTime?)parent.ConstraintDateTime :
						null;

				DateTime? parentEnd =
					parentHasConstraint && parentConstraint == TaskConstraint.FinishNoLaterThan ? (DateTime?)parent.ConstraintDateTime :
						null;

				DateTime resolvedTaskStart = TaskRuleManager.ResolveTaskStart(calendarInfo, constraint, constraintDateTime,
					start, duration, durationRemaining, this.DurationFormat,
					null, null, projectStartDateTime, projectMaxDateTime);

				if (parentStart != null && resolvedTaskStart < parentStart.Value)
				{
					violation = TaskConstraintViolationReason.SummaryConflict;
					return;
				}

				DateTime resolvedTaskEnd = resolvedTaskStart.Add(this.duration);

				if (parentEnd != null)
				{
					parentEnd = ActivityBase.Ceiling(parentEnd.Value);
					if (resolvedTaskEnd > parentEnd.Value)
					{
						violation = TaskConstraintViolationReason.SummaryConflict;
						return;
					}
				}
			}

			if (this.IsSummary && constraint != TaskConstraint.AsSoonAsPossible)
			{
				// Verify child constraints.
				TasksCollection children = this.Tasks;
				foreach (Task child in children)
				{
					DateTime childStart = DateTime.MinValue;
					TaskConstraintViolationReason childViolation = TaskConstraintViolationReason.None;

					child.VerifyConstraint(child.Constraint, constraint, child.ConstraintDateTime, child.HasDependencies,
						out childStart, out childViolation);

					if (childViolation == TaskConstraintViolationReason.SummaryConflict)
					{
						violation = TaskConstraintViolationReason.SubTaskConflict;
						return;
					}
				}
			}

			if (constraint == TaskConstraint.AsSoonAsPossible ||
				(int)constraint == 0)
			{
				if (hasDependencies)
				{
					DateTime? projectStart = TaskRuleManager.ProcessDependencies(this, start, this.duration);

					if (projectStart != null && ((DateTime)projectStart) < projectStartDateTime)
					{
						resolvedStart = (DateTime)projectStart;
						violation = TaskConstraintViolationReason.ProjectStartDateConflict;
					}
				}
			}
			else
			{
				bool onStart = (
                    constraint == TaskConstraint.StartNoEarlierThan ||
					constraint == TaskConstraint.StartNoLaterThan ||
					constraint == TaskConstraint.MustStartOn);

				if( !onStart )
				{
					TimeSpan remainingTime = TimeSpan.Zero;
					CalculateStart(calendarInfo, constraintDateTime, duration, this.durationFormat, out resolvedStart, out remainingTime);
				}

				if (resolvedStart < projectStartDateTime && start >= projectStartDateTime)
					violation = TaskConstraintViolationReason.ProjectStartDateConflict;
			}
		}

		internal bool VerifyProjectStartDate(DateTime value, DateTime currentValue)
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			if (calendarInfo == null)
				return true;

			string constraintString = Shared.SR.GetString(string.Format("TaskConstraint_{0}_DisplayText", this.Constraint));
			string reason = string.Empty;
			TaskConstraintViolationEventArgs args = null;

			Project project = this.Project;
            if (project != null && currentValue >= project.StartDate && value < project.StartDate)
			{
				reason = Shared.SR.GetString("TaskConstraintViolation_StartDateTimePrecedesProjectStartDate",
					value.ToShortDateString(), project.StartDate.ToShortDateString());
				args = new TaskConstraintViolationEventArgs(this,
					this.Constraint, TaskConstraintViolationReason.ProjectStartDateConflict,
					TaskConstraintViolationAction.Override, reason);
				TaskRuleManager.FireTaskConstraintViolationHelper(calendarInfo, args, TaskConstraintViolationAction.Override);

				return args.Action == TaskConstraintViolationAction.Override;
			}

			return true;
		}

		internal static void AdjustConstraintForNewTask(Task task, DateTime taskStart)
		{
			if (task == null || task.IsSummary)
				return;

			task.constraint = TaskConstraint.StartNoEarlierThan;
			task.constraintDateTime = taskStart;
		}
		#endregion // Task Rule Verification Code

		#region Internal Conversions

		internal static TaskUIActions ToTaskUIActions(BarDragActions barDragActions)
		{
			if (barDragActions == BarDragActions.All)
				return TaskUIActions.All;

			TaskUIActions uiActions = TaskUIActions.None;

			if ((barDragActions & BarDragActions.Deadline) == BarDragActions.Deadline)
				uiActions |= TaskUIActions.DragDeadline;

			if ((barDragActions & BarDragActions.EndDateTime) == BarDragActions.EndDateTime)
				uiActions |= TaskUIActions.DragDuration;

			if ((barDragActions & BarDragActions.PercentComplete) == BarDragActions.PercentComplete)
				uiActions |= TaskUIActions.DragProgress;

			if ((barDragActions & BarDragActions.StartDateTime) == BarDragActions.StartDateTime)
				uiActions |= TaskUIActions.DragMove;

			return uiActions;
		}

		internal static BarDragActions ToBarDragActions(TaskUIActions uiActions)
		{
			BarDragActions barDragActions = BarDragActions.None;

			if ((uiActions & TaskUIActions.DragDeadline) == TaskUIActions.DragDeadline)
				barDragActions |= BarDragActions.Deadline;

			if ((uiActions & TaskUIActions.DragDuration) == TaskUIActions.DragDuration)
				barDragActions |= BarDragActions.EndDateTime;

			if ((uiActions & TaskUIActions.DragMove) == TaskUIActions.DragMove)
				barDragActions |= BarDragActions.StartDateTime;

			if ((uiActions & TaskUIActions.DragProgress) == TaskUIActions.DragProgress)
				barDragActions |= BarDragActions.PercentComplete;

			if ( (barDragActions & BarDragActions.Deadline) == BarDragActions.Deadline &&
				 (barDragActions & BarDragActions.EndDateTime) == BarDragActions.EndDateTime &&
				 (barDragActions & BarDragActions.PercentComplete) == BarDragActions.PercentComplete &&
				 (barDragActions & BarDragActions.StartDateTime) == BarDragActions.StartDateTime )
			{
				barDragActions = BarDragActions.All;
			}

			return barDragActions;
		}

		#endregion // Internal Conversions

		#region Task Time method variations
		internal TimeSpan GetDurationHelper(DateTime start, bool actual)
		{
			return this.GetDurationHelper(start, actual, false);
		}

		internal enum WorkTimeHitTest
		{
			InRange,
			NonWorkDay,
			NonWorkingHour
		}

		internal TimeSpan GetDurationHelper(DateTime start, bool actual, bool bypassCache)
		{
			return this.GetDurationHelper(start, actual, bypassCache, DisplayArea.Grid);
		}

		internal TimeSpan GetDurationHelper(DateTime start, bool actual, bool bypassCache, Task.DisplayArea displayArea)
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			TimeSpan dur = this.duration;

			if (this.PropertyOverride != null)
			{
				TimeSpan? displayValue = this.PropertyOverride.GetDuration(start, !actual, displayArea);
				if (displayValue != null)
					return displayValue.Value;
			}

			// Get from DB
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding != null && tasksDataBinding.BindingList != null)
			{
				object val = System.DBNull.Value;
				if (this.IsBoundPropertyValueDirty(TaskBoundPropertyIds.Duration) &&
					tasksDataBinding.BoundPropertyGet(this, TasksDataBindingPropertyIds.DurationMember, out val))
				{
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.Duration);
					this.duration = (TimeSpan)val;
				}
			}

			if (this.IsSummary)
			{
				if (bypassCache ||
					this.actualTimeSpanned == null)
				{
					// calculate min/max times for summary tasks
					DateTime min = DateTime.MaxValue;
					DateTime max = DateTime.MinValue;

					TaskRuleManager.CalcTimesForSummary(this, ref min, ref max);

					TimeSpan researchedDuration = max.Subtract(min);
					TimeSpan adjustedDuration = researchedDuration;

					TaskWorkingHourMode workingHourMode =
						calendarInfo != null ? calendarInfo.TaskWorkingHourMode : TaskWorkingHourMode.Manual;

					if (workingHourMode == TaskWorkingHourMode.AutoAdjust)
					{
						// Remove the non-work time that exists during the span of time.
						TimeSpan nonWorkTimeTS =
							GetNonWorkingTime(calendarInfo, min, max);
						adjustedDuration = adjustedDuration.Subtract(nonWorkTimeTS);
						ConvertUp(ref adjustedDuration, calendarInfo.TaskDurationWorkingTimePerDayResolved, TimeSpanFormat.ActualTimeDays);
					}

					if (bypassCache)
					{
						if (!actual) 
							return adjustedDuration; 
						else 
							return researchedDuration;
					}

					this.summaryDuration = adjustedDuration;
					this.actualTimeSpanned = researchedDuration;
					this.calculatedSummaryEndDateTime = max;
				}
			}
			else
			{
				if (this.explicitDuration != null)
				{
					this.actualTimeSpanned = this.explicitDuration.Value;
					this.explicitDuration = null;
				}

				if (bypassCache ||
					this.actualTimeSpanned == null)
				{
					// reset the summary duration
					this.summaryDuration = TimeSpan.Zero;

					// get the duration of our "effective" start/end times
					dur = this.duration;

					DateTime resolvedStart = start;

					TimeSpan remainingTime = dur;
					CalculateEnd(calendarInfo, start, this.duration, this.DurationFormat, out resolvedStart, out remainingTime);

					if (bypassCache)
					{
						if (!actual)
							return this.duration;
						else
							return remainingTime;
					}

					// cache it
					this.actualTimeSpanned = remainingTime;
				}
			}

			// return the cached value
			if (!actual)
			{
				if (!this.IsSummary)
					return this.duration; // task
				else
					return this.summaryDuration; // summary
			}
			else
				return this.actualTimeSpanned.Value;
		}

		/// <summary>
		/// Given a start time, calculates the end of a span of the specified duration, skipping non-working time.
		/// </summary>
		/// <param name="calendarInfo"></param>
		/// <param name="start"></param>
		/// <param name="duration"></param>
		/// <param name="durationFormat"></param>
		/// <param name="end"></param>
		/// <param name="timeSpanned"></param>
		internal static void CalculateEnd(UltraCalendarInfo calendarInfo,
			DateTime start, TimeSpan duration, TimeSpanFormat durationFormat,
			out DateTime end, out TimeSpan timeSpanned)
		{
			CalculateTaskEndpointHelper(calendarInfo, start, DateNavigationDirection.Forward, duration, durationFormat, out end, out timeSpanned);
		}

		internal static void CalculateStart(UltraCalendarInfo calendarInfo,
			DateTime end, TimeSpan duration, TimeSpanFormat durationFormat,
			out DateTime start, out TimeSpan timeSpanned)
		{
			CalculateTaskEndpointHelper(calendarInfo, end, DateNavigationDirection.Backward, duration, durationFormat, out start, out timeSpanned);
		}

		internal static void CalculateTaskEndpointHelper(UltraCalendarInfo calendarInfo, 
			DateTime value, DateNavigationDirection direction,
			TimeSpan duration, TimeSpanFormat durationFormat,
			out DateTime result, out TimeSpan timeSpanned)
		{
			WorkTimeHitTest workTime = WorkTimeHitTest.InRange;
			CalculateTaskEndpointHelper(calendarInfo, value, direction, false, duration, 
				durationFormat, out result, out timeSpanned, out workTime);
		}

		internal static void CalculateTaskEndpointHelper(UltraCalendarInfo calendarInfo, 
			DateTime value, DateNavigationDirection direction,
			bool getClosestWorkTime,
			TimeSpan duration, TimeSpanFormat durationFormat,
			out DateTime result, out TimeSpan timeSpanned, 
			out WorkTimeHitTest workTime)
		{
			result = direction == DateNavigationDirection.Forward ? value.Add( duration ) :
				direction == DateNavigationDirection.Backward ? value.Subtract(duration) : value;

			workTime = WorkTimeHitTest.InRange;
			WorkTimeHitTest? worstWorkTime = null;
			timeSpanned = duration;

			if (direction == DateNavigationDirection.None)
				direction = DateNavigationDirection.Forward;

			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual ||
				(duration <= TimeSpan.Zero && getClosestWorkTime == false))
			{
				return;
			}

			if (FormatRequiresConversion(durationFormat))
				ConvertDown(ref duration, calendarInfo.TaskDurationWorkingTimePerDayResolved, durationFormat);

			bool forward = direction == DateNavigationDirection.Forward;
			DateTime date = value.Date;
			DateTime min = calendarInfo.MinDate;
			DateTime max = calendarInfo.MaxDate;
			TimeSpan remainingDuration = getClosestWorkTime ? TimeSpan.MaxValue : duration;

			List<DateTimeRange> reclaimableList = new List<DateTimeRange>();

			while (remainingDuration > TimeSpan.Zero && (date >= min && date <= max))
			{
				List<DateTimeRange> ranges =
					ResolveWorkTime(calendarInfo, date,
					forward ? value : (DateTime?)null,
					forward ? null : (DateTime?)value,
					reclaimableList);

				int count = ranges != null ? ranges.Count : 0;

				if (getClosestWorkTime && count == 0)
				{
					if( worstWorkTime == null )
						worstWorkTime = WorkTimeHitTest.NonWorkDay;
				}

				if (count > 0)
				{
					int i = forward ? 0 : count - 1;
					while (forward ? i < count : i >= 0)
					{
						DateTimeRange workRange = ranges[i];

						if (getClosestWorkTime)
						{
							if (worstWorkTime == null)
							{
								if (workRange.IntersectsWith(value, value))
								{
									workTime = WorkTimeHitTest.InRange;
									result = value;
									return;
								}
								else
									worstWorkTime = WorkTimeHitTest.NonWorkingHour;
							}

							result = forward ? workRange.StartDateTime : workRange.EndDateTime;
							remainingDuration = TimeSpan.Zero;
							break;
						}

						TimeSpan range = workRange.GetRange(true);
						DateTime dayEnd = forward ? workRange.StartDateTime : ActivityBase.Ceiling(workRange.EndDateTime);

						if (remainingDuration > range)
							remainingDuration = remainingDuration.Subtract(range);
						else
						{
							result = forward ? dayEnd.Add(remainingDuration) : dayEnd.Subtract(remainingDuration);
							remainingDuration = TimeSpan.Zero;

							timeSpanned = forward ? result.Subtract(value) : value.Subtract(result);
							break;
						}

						i += forward ? 1 : -1;
					}
				}

				if (ranges != null &&
					reclaimableList.Count < 10)
				{
					reclaimableList.AddRange(ranges);
				}

				date = forward ? date.AddDays(1) : date.AddDays(-1);
			}

			workTime = worstWorkTime != null ? worstWorkTime.Value : WorkTimeHitTest.InRange;
		}

		internal static void ConvertDown(ref TimeSpan value, TimeSpan timePerDay, TimeSpanFormat format)
		{
			ConvertHelper(ref value, timePerDay, format, false);
		}

		internal static TimeSpan ConvertToWorkingTimeSpan(TimeSpan value, TimeSpan workDaySpan)
		{
			if (value <= TimeSpan.Zero)
				return TimeSpan.Zero;

			TimeSpan oneDay = TimeSpan.FromDays(1);
			if (value >= oneDay)
				return oneDay;
			int workDayMinutes = (int)workDaySpan.TotalMinutes;
			double conversionFactor = oneDay.TotalMinutes / value.TotalMinutes;

			TimeSpan properValue = TimeSpanFromMinutes(workDayMinutes * conversionFactor);
			return properValue;
		}

		internal static WorkTimeHitTest GetClosestWorkTime(UltraCalendarInfo calendarInfo, DateNavigationDirection direction, DateTime dateTime,
			out DateTime workTime)
		{
			WorkTimeHitTest worstHit = WorkTimeHitTest.InRange;
			TimeSpan ignored = TimeSpan.Zero;
			CalculateTaskEndpointHelper(calendarInfo, dateTime, direction, 
				true, TimeSpan.Zero, TimeSpanFormat.ActualTimeDays, out workTime, out ignored, out worstHit);

			return worstHit;
		}
		#endregion // Task Time method variations

		#region Time Verification Code

		internal static List<DateTimeRange> ResolveWorkTime(UltraCalendarInfo calendarInfo, DateTime date,
			DateTime? minDate, DateTime? maxDate,
			List<DateTimeRange> recycled)
		{
			if (calendarInfo == null)
				throw new ArgumentNullException("calendarInfo");

			// Strip the time off once so the work time for the specified day is resolved from its start.
			TimeSlotSettings.TrimDate(ref date);

			TimeSlotSettings timeSlotSettings = calendarInfo.DateSettings[date];
			DayOfWeek dayOfWeek = calendarInfo.DaysOfWeek[date.DayOfWeek];

			List<DateTimeRange> ranges = null;

			try
			{
				if (timeSlotSettings != null && timeSlotSettings.IsWorkDay == DefaultableBoolean.False)
					return null;

				if ((timeSlotSettings == null || timeSlotSettings.IsWorkDay != DefaultableBoolean.True) &&
					dayOfWeek.IsWorkDay == false)
				{
					return null;
				}

				if (timeSlotSettings != null && timeSlotSettings.ShouldSerializeWorkingHours())
				{
					ranges = FromWorkingHours(date, timeSlotSettings.WorkingHours, recycled);
					return ranges;
				}

				if (dayOfWeek.ShouldSerializeWorkingHours())
				{
					ranges = FromWorkingHours(date, dayOfWeek.WorkingHours, recycled);
					return ranges;
				}

				// If there is no date-specific information, then we fall back on the day-of-week information
				DateTime start = date.Add(dayOfWeek.WorkDayStartTime.TimeOfDay);

				// Ensure end is correct - ie: account for wrap-around
				TimeSpan endTimeOfDay = dayOfWeek.WorkDayEndTime.TimeOfDay;
				ActivityBase.SubtractOneSecond(ref endTimeOfDay);
				DateTime end = date.Add(endTimeOfDay);

				DateTimeRange range = DateTimeRange.CreateDateTimeRange(start, end, recycled);
				ranges = new List<DateTimeRange>(new DateTimeRange[] { range });
				return ranges;
			}
			finally
			{
				// Clip the returned work times to the requested range.
				if (minDate != null && ranges != null && ranges.Count > 0)
				{
					for (int i = ranges.Count - 1; i >= 0; i--)
					{
						DateTimeRange intersection = ranges[i];

						if (intersection.EndDateTime < minDate)
							ranges.Remove(intersection);
						else if (intersection.StartDateTime < minDate)
							intersection.Modify((DateTime)minDate, intersection.EndDateTime, false);
					}
				}

				if (maxDate != null && ranges != null && ranges.Count > 0)
				{
					for (int i = ranges.Count - 1; i >= 0; i--)
					{
						DateTimeRange intersection = ranges[i];

						if (intersection.StartDateTime > maxDate)
							ranges.Remove(intersection);
						else if (intersection.EndDateTime > maxDate)
							intersection.Modify(intersection.StartDateTime, (DateTime)maxDate, false);
					}
				}

				AdjustForLogicalDay(calendarInfo, date, ranges);
			}
		}

		private static bool AdjustForLogicalDay(UltraCalendarInfo calendarInfo, DateTime date, List<DateTimeRange> ranges)
		{
			if (calendarInfo == null || ranges == null)
				return false;

			if (calendarInfo.LogicalDayDuration == UltraCalendarInfo.defaultLogicalDayDuration)
				return false;

			DateTime logicalDayStart = date;
			DateTime logicalDayEnd = date;
			calendarInfo.GetLogicalDayExtent(date, out logicalDayStart, out logicalDayEnd);

			bool adjusted = false;

			// clip out any work times that are outside of the logical day of the task
			for (int i = ranges.Count - 1; i >= 0; i--)
			{
				DateTimeRange range = ranges[i];

				// If no part of the work time occurs in the logical day then remove it.
				if ((range.StartDateTime < logicalDayStart && range.EndDateTime < logicalDayStart) ||
					(range.StartDateTime > logicalDayEnd && range.EndDateTime > logicalDayEnd))
				{
					adjusted = true;
					ranges.RemoveAt(i);
					continue;
				}

				if (range.StartDateTime < logicalDayStart)
				{
					adjusted = true;
					range.Modify(logicalDayStart, range.EndDateTime, false);
				}

				if (range.EndDateTime > logicalDayEnd)
				{
					adjusted = true;
					range.Modify(range.StartDateTime, logicalDayEnd, false);
				}
			}

			return adjusted;
		}

		private static List<DateTimeRange> FromWorkingHours(DateTime date,
			TimeRangesCollection workingHours, List<DateTimeRange> recycled)
		{
			TimeSlotSettings.TrimDate(ref date);

			List<DateTimeRange> workTimes = new List<DateTimeRange>(workingHours.Count);

			foreach (TimeRange range in workingHours)
			{
				DateTime start = date.Add(range.StartTime);
				TimeSpan endTimeOfDay = range.EndTime;
				ActivityBase.SubtractOneSecond(ref endTimeOfDay);
				DateTime end = date.Add(endTimeOfDay);
				DateTimeRange workTime = DateTimeRange.CreateDateTimeRange(start, end, recycled);
				workTimes.Add(workTime);
			}

			return workTimes;
		}

		internal static TaskWorkingHourViolationAction? VerifyWorkingHours(UltraCalendarInfo calendarInfo, DateTime value,
			TaskWorkingHourViolationReason reason, bool promptUser, bool fireEvent, out DateTime adjustedValue)
		{
			return VerifyWorkingHours(null, calendarInfo, value, reason, promptUser, fireEvent, out adjustedValue);
		}

		internal static TaskWorkingHourViolationAction? VerifyWorkingHours(Task task, UltraCalendarInfo calendarInfo, DateTime value,
			TaskWorkingHourViolationReason reason, bool promptUser, bool fireEvent, out DateTime adjustedValue)
		{
			adjustedValue = value;

			if (calendarInfo == null)
				calendarInfo = task != null ? task.CalendarInfo : null;

			if (calendarInfo == null)
				return null;

			if (GetWorkingHourMode(calendarInfo) != TaskWorkingHourMode.Manual)
			{
				DateNavigationDirection direction = reason == TaskWorkingHourViolationReason.EndDateTime ?
					DateNavigationDirection.Backward : DateNavigationDirection.Forward;

				WorkTimeHitTest worstHit =
					GetClosestWorkTime(calendarInfo, direction, value, out adjustedValue);

				if (worstHit != WorkTimeHitTest.InRange)
				{
					if (fireEvent && calendarInfo != null)
					{
						TaskWorkingHourViolationAction action = TaskRuleManager.FireTaskWorkingHourViolationHelper(calendarInfo, task, worstHit,
							reason, promptUser, value, adjustedValue);

						return action;
					}

					if (worstHit != WorkTimeHitTest.InRange)
						return TaskWorkingHourViolationAction.Adjust;
				}
			}

			return null;
		}
        #endregion // Time

		#region Working Hour Verification
		internal static TaskWorkingHourMode GetWorkingHourMode(UltraCalendarInfo calendarInfo)
		{
			if (calendarInfo == null)
				return TaskWorkingHourMode.Manual;

			return calendarInfo.TaskWorkingHourMode;
		}

		internal static TimeSpan GetNonWorkingTime(UltraCalendarInfo calendarInfo, DateTime start, DateTime end)
		{
			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual)
			{
				return TimeSpan.Zero;
			}
				
			List<DateTimeRange> reclaimableList = new List<DateTimeRange>();
			DateTime tmpEDate = start.Date;
			TimeSpan totalNonWorkTime = TimeSpan.Zero;

			end = ActivityBase.Ceiling(end);

			while (tmpEDate < end)
			{
				List<DateTimeRange> ranges = ResolveWorkTime(calendarInfo, tmpEDate, null, null, reclaimableList);
				int count = ranges != null ? ranges.Count : 0;
				DateTime seekStart = start.Date == tmpEDate ? start : tmpEDate;
				DateTime seekNext = tmpEDate.AddDays(1);

				if (count == 0)
				{
					if (seekNext > end)
					{
						totalNonWorkTime = totalNonWorkTime.Add(end.Subtract(seekStart));
						break;
					}
					else
					{
						totalNonWorkTime = totalNonWorkTime.Add(seekNext.Subtract(seekStart));
					}
				}
				else
				{
					DateTime subTimePeriodEnd = seekNext;

					// Use the start of the first work range.
					subTimePeriodEnd = ranges[0].StartDateTime;

					if (subTimePeriodEnd > end)
					{
						totalNonWorkTime = totalNonWorkTime.Add(end.Subtract(seekStart));
						break;
					}
					else if (subTimePeriodEnd > seekStart)
						totalNonWorkTime = totalNonWorkTime.Add(subTimePeriodEnd.Subtract(seekStart));

					for (int j = 0; j < count; j++)
					{
						DateTimeRange workTime = ranges[j];
						workTime.Clip(start, end);

						// The end of the range is rounded up to account for the last part of the minute
						// associated with the work day end.
						seekStart = ActivityBase.Ceiling(workTime.EndDateTime);

						if (seekStart > end)
							break;

						if ( j == count - 1 )
							subTimePeriodEnd = seekNext;
						else
							subTimePeriodEnd = ranges[j + 1].StartDateTime;

						if (subTimePeriodEnd > end)
							subTimePeriodEnd = end;

						totalNonWorkTime = totalNonWorkTime.Add(subTimePeriodEnd.Subtract(seekStart));
					}
				}

				if (ranges != null &&
					reclaimableList.Count < 10)
				{
					reclaimableList.AddRange(ranges);
				}

				tmpEDate = tmpEDate.AddDays(1);
			}

			return totalNonWorkTime;
		}
		#endregion // Working Hour Verification

		#region Time Conversion

		internal static TimeSpan ToWorkTime(UltraCalendarInfo calendarInfo, TimeSpan value, TimeSpanFormat format)
		{
			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual)
			{
				return value;
			}

			switch (format)
			{
				case TimeSpanFormat.ActualTimeDays:
				case TimeSpanFormat.ActualTimeMinutes:
					return WorkTimeConversionHelper(calendarInfo, value, true);
				default:
					return value;
			}
		}

		internal static TimeSpan ToActualTime(UltraCalendarInfo calendarInfo, TimeSpan value, TimeSpanFormat format)
		{
			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual)
			{
				return value;
			}

			switch (format)
			{
				case TimeSpanFormat.ActualTimeDays:
				case TimeSpanFormat.ActualTimeMinutes:
					return WorkTimeConversionHelper(calendarInfo, value, false);
				default:
					return value;
			}
		}

		internal static TimeSpan WorkTimeConversionHelper(UltraCalendarInfo calendarInfo, TimeSpan value, bool toWorkTime)
		{
			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual)
			{
				return value;
			}

			double workDayTotalMin = Math.Floor(calendarInfo.TaskDurationWorkingTimePerDayResolved.TotalMinutes);
			double conversionRatio = toWorkTime ? workDayTotalMin / ActivityBase.OneDay.TotalMinutes : ActivityBase.OneDay.TotalMinutes / workDayTotalMin;
			double newValue = Math.Floor(value.TotalMinutes * conversionRatio);
			TimeSpan convertedValue = TimeSpanFromMinutes(newValue);
			
			return convertedValue;
		}

		internal static TimeSpan TimeSpanFromMinutes(double value)
		{
			value = Math.Round(value, 0);
			return TimeSpan.FromMinutes(value);
		}

		internal static bool FormatRequiresConversion(TimeSpanFormat format)
		{
			switch (format)
			{
				case TimeSpanFormat.ActualTimeDays:
				case TimeSpanFormat.ActualTimeMinutes:
					return true;
				default:
					return false;
			}
		}
		#endregion // Time Conversion

		#region Recalculation
		internal static void ClearCachedPercentComplete(Task task)
		{
			while (task != null)
			{
				task.calculatedPercentComplete = null;
				task.calculatedCompleteThrough = null;

				task = task.Parent;
			}
		}
		#endregion // Recalculation

        #region Custom Properties

		/// <summary>
		/// Used to set a custom column value for the specified row.
		/// </summary>
		/// <param name="name">The name of the custom column in the TaskColumns collection</param>
		/// <param name="value">The custom column value for this task.</param>
		public void SetCustomProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (Infragistics.Win.UltraWinGanttView.GridSettings.IsTaskFieldDefined(name))
				throw new ArgumentOutOfRangeException("name", "SetCustomProperty can only be used to set custom properties on the task. It cannot be use to set standard Task properties.");

            if (!this.CalendarInfo.CustomTaskColumns.Exists(name))
                throw new ArgumentException("name", "The specified custom property does not exist in the TaskColumns collection.");

			object oldValue = this.GetCustomProperty(name);
			bool notify = oldValue != value;

            this.CustomProperties[name] = value;

			if (notify)
			{
				TaskColumn taskColumn = this.CalendarInfo.CustomTaskColumns[name];
				PropChangeInfo propChange = new PropChangeInfo(taskColumn, 
					TaskPropertyIds.CustomColumnValue, null);
				this.NotifyPropChange(TaskPropertyIds.CustomColumn, propChange);
			}
        }

		/// <summary>
		/// Used to retrieve a custom column value on the specified row.
		/// </summary>
		/// <param name="name">The name of the custom column in the TaskColumns collection</param>
		/// <returns>  The custom column value for this task.</returns>
		public object GetCustomProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

			if (Infragistics.Win.UltraWinGanttView.GridSettings.IsTaskFieldDefined(name))
				throw new ArgumentOutOfRangeException("name", "GetCustomProperty can only be used to get custom properties on the task. It cannot be use to get standard Task properties.");

			if (!this.CalendarInfo.CustomTaskColumns.Exists(name))
				throw new ArgumentException("name", "The specified custom property does not exist in the TaskColumns collection.");

            if (this.CustomProperties.ContainsKey(name))
                return customProperties[name];

            return this.CalendarInfo.CustomTaskColumns[name].DefaultValue;
        }

		/// <summary>
		/// Resets the value of the custom column on this task to its default.
		/// </summary>
		/// <param name="name">The name of the custom column in the TaskColumns collection</param>
		public void ResetCustomProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (Infragistics.Win.UltraWinGanttView.GridSettings.IsTaskFieldDefined(name))
                throw new ArgumentOutOfRangeException("name", "ResetCustomProperty can only be used to reset custom properties on the task. It cannot be use to reset standard Task properties.");

            if (!this.CalendarInfo.CustomTaskColumns.Exists(name))
                throw new ArgumentException("name", "The specified custom property does not exist in the TaskColumns collection.");

            if (this.CustomProperties.ContainsKey(name))
                this.CustomProperties.Remove(name);
        }

		/// <summary>
		/// Resets all of the custom row values on this task to their default.
		/// </summary>
		public void ResetCustomProperties()
        {
            this.customProperties = null;
        }

		/// <summary>
		/// Determines whether the value of the custom column should be serialized.
		/// </summary>
		/// <param name="name">The name of the custom column in the TaskColumns collection</param>
		/// <returns>  True if the custom column value should be serialized otherwise returns False.</returns>
		public bool ShouldSerializeCustomProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            if (Infragistics.Win.UltraWinGanttView.GridSettings.IsTaskFieldDefined(name))
                throw new ArgumentOutOfRangeException("name", "ShouldSerializeCustomProperty can only be used to determine the state of a custom properties on the task. It cannot be use to determine the state of standard Task properties.");

            if (!this.CalendarInfo.CustomTaskColumns.Exists(name))
                throw new ArgumentException("name", "The specified custom property does not exist in the TaskColumns collection.");

            if (this.customProperties == null)
                return false;

        	object value;
            if (!this.customProperties.TryGetValue(name, out value))
        		return false;

        	return value != this.CalendarInfo.CustomTaskColumns[name].DefaultValue;
        }

		/// <summary>
		/// Returns true if any of the <see cref="Task"/>s <see cref="CustomProperties"/> should be serialized.
		/// </summary>
		/// <returns>True if any of the Tasks CustomProperties need to be serialized.</returns>
		public bool ShouldSerializeCustomProperties()
        {
            if (this.customProperties == null || this.customProperties.Count == 0)
                return false;

            foreach (string name in this.customProperties.Keys)
            {
                if (this.ShouldSerializeCustomProperty(name))
                    return true;
            }

            return false;
        }

		/// <summary>
		/// Removes the custom properties on the task that do not exist in the custom task columns collection.
		/// </summary>
		private void VerifyCustomProperties()
		{
			if (this.customProperties == null)
				return;

			string[] keys = new string[this.customProperties.Count];
			this.customProperties.Keys.CopyTo(keys, 0);

			foreach (string key in keys)
			{
				if (!this.CalendarInfo.CustomTaskColumns.Exists(key))
					this.customProperties.Remove(key);
			}
		}
        #endregion // Custom Properties

		#region GetDuration

		/// <summary>
		/// returns the duration of the task represented by the task in the original format and value it was added to the task.
		/// </summary>
		/// <param name="workingHoursOnly">
		/// 'true' to return the duration excluding nonworking hours; otherwise 'false' to return the actual time from beginning to end when no <see cref="UltraCalendarInfo.Events"/> are scheduled.
		/// </param>
		/// <returns>A <see cref="FormattedTimeSpan"/> that indicates the duration that has been calculated.</returns>
		/// <seealso cref="UltraCalendarInfo.TaskWorkingHourMode"/>
		/// <seealso cref="UltraCalendarInfo.TaskDurationWorkingTimePerDay"/>
		/// <seealso cref="FormattedTimeSpan"/>
		/// <seealso cref="FormattedTimeSpan.TimeSpan"/>
		/// <seealso cref="FormattedTimeSpan.Format"/>
		public FormattedTimeSpan GetDuration( bool workingHoursOnly )
		{
			DateTime start = this.StartDateTime;

			TimeSpan value = this.GetDurationHelper(start, !workingHoursOnly, true);

			return new FormattedTimeSpan( value, this.DurationFormat );
		}

		internal void SetDurationExplicit(TimeSpan duration, TimeSpan actualTimeSpanned)
		{
			if (duration < TimeSpan.Zero)
				duration = TimeSpan.Zero;

			if (actualTimeSpanned < TimeSpan.Zero)
				actualTimeSpanned = TimeSpan.Zero;

			TimeSpan oldDuration = this.duration;

			this.explicitDuration = actualTimeSpanned;
			this.duration = duration;

			this.UpdatePercentComplete(oldDuration, this.durationFormat, this.duration, this.durationFormat);
		}

		/// <summary>
		/// Calculates the duration of the specified path in task time.
		/// </summary>
		/// <param name="calendarInfo">The associated calendar info object.</param>
		/// <param name="start">The start time.</param>
		/// <param name="end">The end time.</param>
		/// <param name="durationFormat">The format in which to calculate the duration.</param>
		/// <param name="duration">The duration of the specified path timed.</param>
		/// <param name="timeSpanned">The actual period of time that is spanned.</param>
		internal static void CalculateDuration(UltraCalendarInfo calendarInfo, DateTime start, DateTime end, TimeSpanFormat durationFormat,
			out TimeSpan duration, out TimeSpan timeSpanned)
		{
			end = ActivityBase.Ceiling(end);
			duration = TimeSpan.Zero;
			timeSpanned = end.Subtract(start);

			List<DateTimeRange> reclaimableList = new List<DateTimeRange>();

			DateTime date = start.Date;
			bool done = false;

			while (date <= end)
			{
				List<DateTimeRange> ranges = ResolveWorkTime(calendarInfo, date, start, end, reclaimableList);
				if (ranges != null)
				{
					foreach (DateTimeRange range in ranges)
					{
						TimeSpan rangeDuration = range.GetRange(true);

						TimeSpan durationSum = rangeDuration.Add(duration);
						DateTime endCeiling = ActivityBase.Ceiling(range.EndDateTime);
						if (endCeiling <= end)
						{
							duration = durationSum;

							if (endCeiling == end)
							{
								done = true;
								break;
							}
						}
						else
						{
							// Add in the time up to the actual end time.
							//
							durationSum = end.Subtract(endCeiling);
							duration = duration.Add(durationSum);

							done = true;
							break;
						}
					}

					if (done)
						break;
				}

				date = date.AddDays(1);
			}

			ConvertUp(ref duration, calendarInfo.TaskDurationWorkingTimePerDayResolved, durationFormat);
		}

		internal static void ConvertUp(ref TimeSpan value, TimeSpan timePerDay, TimeSpanFormat format)
		{
			ConvertHelper(ref value, timePerDay, format, true);
		}

		private static void ConvertHelper(ref TimeSpan value, TimeSpan timePerDay, TimeSpanFormat format, bool up)
		{
			if (format < TimeSpanFormat.ActualTimeDays)
				return;

			// Enforce a minimum of 1 minute for the time per day to avoid a division by zero.
			//
			double workDayTotalMin = timePerDay.TotalMinutes;
			workDayTotalMin = Math.Max(workDayTotalMin, 1);

			double conversionFactor = 1;

			if (up)
			{
				TimeSpan ts = ActivityBase.OneDay;
				conversionFactor = Math.Max(ts.TotalMinutes / workDayTotalMin, 1);
			}
			else
				conversionFactor = Math.Min(workDayTotalMin / ActivityBase.OneDay.TotalMinutes, 1);

			double newValue = value.TotalMinutes * conversionFactor;
			value = TimeSpanFromMinutes(newValue);
		}

		#endregion // GetDuration

		#region GetAdjustedDuration

		internal static TimeSpan GetAdjustedDuration(UltraCalendarInfo calendarInfo, DateTime start,
			TimeSpan actualValue, TimeSpanFormat? format)
		{
			if (calendarInfo == null ||
				calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.Manual)
			{
				return actualValue;
			}


			DateTime end = start.Add(actualValue);
			TimeSpan nonworkTime = GetNonWorkingTime(calendarInfo, start, end);
			TimeSpan adjusted = actualValue.Subtract(nonworkTime);

			if (format != null && FormatRequiresConversion(format.Value))
			{
				ConvertUp(ref adjusted, calendarInfo.TaskDurationWorkingTimePerDayResolved, 
					format.Value);
			}

			return adjusted;
		}
		#endregion // GetAdjustedDuration

		#region IsDraggingStart
		internal bool IsDraggingStart
		{
			get
			{
				return this.propertyOverride != null ? this.propertyOverride.GetStartDateTime(Task.DisplayArea.Grid) != null : false;
			}
		}
		#endregion // IsDraggingStart

		#region GetPercentComplete

		internal static float GetPercentComplete(UltraCalendarInfo calendarInfo, Task task, DateTime completeThrough,
			bool? autoAdjust = null)
		{
			if(autoAdjust == null)
				autoAdjust = calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust;

			if(autoAdjust.Value)
			{
				DateTime resolved = completeThrough;
				GetClosestWorkTime(calendarInfo, DateNavigationDirection.Backward, completeThrough, out resolved);

				completeThrough = ActivityBase.Ceiling(resolved);
			}

			DateTime taskActualStart = task.StartDateTime;
			DateTime taskActualEnd = task.EndDateTime;

			if (completeThrough <= taskActualStart)
				return 0;

			if (completeThrough >= taskActualEnd)
				return 100;
		
			// calculate the amount of utilized time we're talking about
			TimeSpan utilizedTime = completeThrough.Subtract(taskActualStart);

			// determine the amount of work time found so far in the entire task
			double utilizedMinutes = autoAdjust.Value ? GetAdjustedDuration(calendarInfo, taskActualStart, utilizedTime, null).TotalMinutes : utilizedTime.TotalMinutes;

			// find the amount of time for the task
			TimeSpan taskTimeSpan = task.GetDurationHelper(taskActualStart, true, true);

			// get the amount of work time for the task
			double taskWorkTimeMinutes = autoAdjust.Value ? GetAdjustedDuration(calendarInfo, taskActualStart, taskTimeSpan, null).TotalMinutes :
				taskTimeSpan.TotalMinutes;

			if (utilizedMinutes <= 0)
				return 0;

			if (utilizedMinutes >= taskWorkTimeMinutes)
				return 100;

			// Use double precision to calculate until presenting.
			double ratio = (double)(utilizedMinutes / taskWorkTimeMinutes);
			return (float)(ratio * 100);
		}

		internal static DateTime GetCompleteThrough(UltraCalendarInfo calendarInfo, Task task, double percentComplete,
			bool? autoAdjust = null)
		{
			if(autoAdjust == null)
				autoAdjust = calendarInfo != null && calendarInfo.TaskWorkingHourMode == TaskWorkingHourMode.AutoAdjust;

			DateTime taskActualStart = task.StartDateTime;
			DateTime taskActualEnd = task.EndDateTime;

			// if the task is at 0% or 100%, we know the end date, so return it
			if (percentComplete <= 0.0)
				return taskActualStart;

			if (percentComplete >= 100.0)
				return taskActualEnd;

			// When auto-adjusting, get the working time converted down to work time minutes.
			//
			TimeSpan taskActualTimeSpan = task.GetDuration(autoAdjust.Value).TimeSpan;
			if (autoAdjust.Value && FormatRequiresConversion(task.DurationFormat))
				ConvertDown(ref taskActualTimeSpan, calendarInfo.TaskDurationWorkingTimePerDayResolved, task.DurationFormat);

			double percent = percentComplete / 100; // get a ratio
			double minutes = taskActualTimeSpan.TotalMinutes * percent; // Get count of minutes to add to complete
			TimeSpan span = TimeSpan.FromMinutes(minutes); // Get timespan for minutes to add

			DateTime completeThrough = taskActualStart;
			if (autoAdjust.Value)
			{
				TimeSpan completeSpan = TimeSpan.Zero;
				CalculateEnd(calendarInfo, taskActualStart, span, TimeSpanFormat.Minutes,
					out completeThrough, out completeSpan);
			}
			else
				completeThrough = taskActualStart.Add(span);

			return completeThrough;
		}

		internal static void VerifyPercentComplete(ref float value)
		{
			value = Math.Max(value, 0);
			value = Math.Min(value, 100);

			value = (float)Math.Round(value, 2);
		}
		#endregion // GetPercentComplete

		#region PropertyIdAffectsProject
		internal static bool PropertyIdAffectsProject(TaskPropertyIds propId)
		{
			switch(propId)
			{
				case TaskPropertyIds.Constraint:
				case TaskPropertyIds.ConstraintDateTime:
				case TaskPropertyIds.Dependencies:
				case TaskPropertyIds.Duration:
				case TaskPropertyIds.EndDateTime:
				case TaskPropertyIds.StartDateTime:
				case TaskPropertyIds.DependencyType:
					return true;
			}

			return false;
		}
		#endregion // PropertyIdAffectsProject
		#endregion // Infragistics Internal Use Only Code

		#region Serialization

		#region Constructors

		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected Task(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AllowedUIActions":
						this.allowedUIActions = (TaskUIActions)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TaskUIActions), TaskUIActions.All);
						break;
					case "Constraint":
						this.constraint = (TaskConstraint)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TaskConstraint), TaskConstraint.StartNoEarlierThan);
						break;
					case "ConstraintDateTime":
						this.constraintDateTime = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), DateTime.MinValue);
						break;
					case "DateTimeSerializationMode":
						this.dateTimeSerializationMode = (DateTimeKind)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TaskUIActions), DateTimeKind.Unspecified);
						break;
					case "Deadline":
						this.deadline = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), DateTime.MinValue);
						break;
					case "Dependencies":
						this.dependencies = (TaskDependenciesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TaskDependenciesCollection), null);
						break;
					case "Duration":
						this.duration = (TimeSpan)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TimeSpan), TimeSpan.Zero);
						break;
					case "DurationFormat":
						this.durationFormat = (TimeSpanFormat)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TimeSpanFormat), TimeSpanFormat.ActualTimeDays);
						break;
					case "Expanded":
						this.expanded = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), defaultExpanded);
						break;
					case "GridSettings":
						this.gridSettings = (Infragistics.Win.UltraWinGanttView.TaskGridSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinGanttView.TaskGridSettings), null);
						break;
					case "Id":
						Guid id = (Guid)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Guid), Guid.Empty);
						if (!object.Equals(id, Guid.Empty))
							this.id = id;
						break;
					case "Milestone":
						this.milestone = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), defaultMilestone);
						break;
					case "Name":
						this.name = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Notes":
						this.notes = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "ParentTaskId":
						Guid parentTaskId = (Guid)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Guid), Guid.Empty);
						if (!object.Equals(parentTaskId, Guid.Empty))
							this.parentTaskId = parentTaskId;
						break;
					case "PercentComplete":
						this.percentComplete = (float)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(float), 0.0f);
						break;
					case "ProjectKey":
						this.projectKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "Resources":
						this.resources = (ResourcesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ResourcesCollection), null);
						break;
					case "RowHeight":
						this.rowHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), 0);
						break;
					case "StartDateTime":
						this.startDateTime = (DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DateTime), DateTime.MinValue);
						break;
					case "Tasks":
						this.tasks = (TasksCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TasksCollection), null);
						break;
					case "TaskSettings":
						this.taskSettings = (TaskSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TaskSettings), null);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
					case "TimelineSettings":
						this.timelineSettings = (Infragistics.Win.UltraWinGanttView.TimelineSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinGanttView.TimelineSettings), null);
						break;
				}

				if (entry.Name.StartsWith(CUSTOMPROPERTY_SERIALIZATION_PREFIX))
				{
					string name = entry.Name.Substring(CUSTOMPROPERTY_SERIALIZATION_PREFIX.Length);
					object value = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
					this.CustomProperties[name] = value;
				}
			}
		}
		#endregion // Constructors

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		///  Provides a container object with the data necessary to serialize the Task object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			bool serializingToDataSource = false;
			DateTimeKind dateSerializationMode = DateTimeKind.Unspecified;

			if (context.Context is DateTimeKind)
				dateSerializationMode = (DateTimeKind)context.Context;
			else if (context.Context is TasksDataBindingStreamingContext)
			{
				TasksDataBindingStreamingContext tasksDataBindingStreamingContext = context.Context as TasksDataBindingStreamingContext;
				serializingToDataSource = tasksDataBindingStreamingContext.SerializingToDataSource;
				dateSerializationMode = tasksDataBindingStreamingContext.DateSerializationMode;
			}

			if (dateSerializationMode != DateTimeKind.Unspecified)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DateTimeSerializationMode", dateSerializationMode);

			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Id", this.Id);

			if (this.ShouldSerializeAllowedUIActions())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AllowedUIActions", this.allowedUIActions);

			if (this.ShouldSerializeConstraint())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Constraint", this.constraint);

			if (this.ShouldSerializeConstraintDateTime())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ConstraintDateTime", this.constraintDateTime);

			if (this.ShouldSerializeDeadline())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Deadline", this.deadline);

			if (this.ShouldSerializeDependencies())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Dependencies", this.dependencies);

			if (this.ShouldSerializeDuration())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Duration", this.duration);

			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DurationFormat", this.durationFormat);

			if (this.ShouldSerializeExpanded())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Expanded", this.expanded);

			if (this.ShouldSerializeGridSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "GridSettings", this.gridSettings);

			if (this.ShouldSerializeMilestone())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Milestone", this.milestone);

			if (this.ShouldSerializeName())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Name", this.name);

			if (this.ShouldSerializeNotes())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Notes", this.notes);

			if (this.ShouldSerializePercentComplete())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "PercentComplete", this.percentComplete);

			if (this.ShouldSerializeProjectKey())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ProjectKey", this.projectKey);

			if (this.ShouldSerializeResources())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Resources", this.resources);

			if (this.ShouldSerializeRowHeight())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RowHeight", this.rowHeight);

			if (this.ShouldSerializeStartDateTime())
			{
				DateTime startDateTime = dateSerializationMode != DateTimeKind.Utc ? this.startDateTime : this.startDateTime.ToUniversalTime();
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "StartDateTime", startDateTime);
			}

			Task parent = this.parentCollection != null ? this.parentCollection.OwningTask : null;
			if (parent != null)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ParentTaskId", parent.Id);

			if (!serializingToDataSource && this.ShouldSerializeTasks())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Tasks", this.tasks);

			if (this.ShouldSerializeTaskSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TaskSettings", this.taskSettings);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info, "Tag");

			if (this.ShouldSerializeTimelineSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TimelineSettings", this.timelineSettings);

            VerifyCustomProperties();
            if (this.ShouldSerializeCustomProperties())
            {
                foreach (string name in this.customProperties.Keys)
                {
					// Only persist the properties whose columns are persisted.
					//
					if (!this.CalendarInfo.CustomTaskColumns[name].IsPersisted)
						continue;

                    Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, string.Format("{0}{1}", CUSTOMPROPERTY_SERIALIZATION_PREFIX, name), this.GetCustomProperty(name));
                }
            }
		}
		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			this.ConvertDeserializedDateTimes();

			if (this.tasks != null)
			{
				this.tasks.InitOwningTask(this);
				this.tasks.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.dependencies != null)
			{
				this.dependencies.InitOwningTask(this);
				this.dependencies.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.gridSettings != null)
			{
				this.gridSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.taskSettings != null)
			{
				this.taskSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.timelineSettings != null)
			{
				this.timelineSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.resources != null)
				this.resources.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion

		#region Static Deserialization

		/// <summary>
		/// Creates a new Task from byte array.
		/// </summary>
		/// <param name="bytes">The persisted data to create a new Task object from.</param>
		/// <returns>Returns a new Task object based on the contents of the provided byte array parameter.</returns>
		public static Task FromBytes(byte[] bytes)
        {
			return FromBytes(bytes, null);
        }

		internal static Task FromBytes(byte[] bytes, Infragistics.Win.UltraWinSchedule.Serialization.Binder binder)
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				formatter.Binder = binder != null ? binder : new Infragistics.Win.UltraWinSchedule.Serialization.Binder();
				try
				{
					Task task = formatter.Deserialize(stream) as Task;
					return task;
				}
				catch { return null; }
				finally { stream.Close(); }
			}
		}

		#endregion // Static Deserialization

		#region Save

		/// <summary>
		/// Serializes this instance into a byte array.
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">
		///  If true, will serialize dates as Universal time so that they can be deserialized as local dates after being restored
		///	 on a calendarInfo using a different time zone.</param>
		/// <returns>Returns a byte array containing the persisted form of this Task object.</returns>
		public byte[] Save(bool serializeDatesAsUniversalTime)
		{
			return this.Save(serializeDatesAsUniversalTime, false);
		}

		/// <summary>
		/// Serializes this instance into a byte array.
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">
		///  If true, will serialize dates as Universal time so that they can be deserialized as local dates after being restored
		///	 on a calendarInfo using a different time zone.</param>
		/// <param name="forDataBinding">True if the data is persisted to a bound data source.</param>
		/// <returns>Returns a byte array containing the persisted form of this Task object.</returns>
		public byte[] Save(bool serializeDatesAsUniversalTime, bool forDataBinding)
		{
			DateTimeKind dateSerializationMode = serializeDatesAsUniversalTime ? DateTimeKind.Utc : DateTimeKind.Unspecified;

			TasksDataBindingStreamingContext context = new TasksDataBindingStreamingContext(dateSerializationMode, forDataBinding);

			return this.Save(context);
		}

		internal byte[] Save(TasksDataBindingStreamingContext context)
		{
			MemoryStream stream = new MemoryStream();
			try
			{
				BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, context));
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				formatter.Serialize(stream, this);

				return stream.ToArray();
			}
			catch { return null; }
			finally { stream.Close(); }
		}

		/// <summary>
		/// Serializes this instance into a byte array.
		/// </summary>
		/// <returns>Returns a byte array containing the persisted form of this Task object.</returns>
		public byte[] Save()
		{
			return this.Save(false);
		}

		#endregion // Save

		#endregion // Serialization

		#region IDataBoundItem

		internal Task(int bindingListIndex, object bindingListObject)
		{
			this.bindingListIndex = bindingListIndex;
			this.bindingListObject = bindingListObject;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int BindingListIndex 
		{ 
			get
			{
				return this.bindingListIndex;
			}
			internal set
			{
				this.bindingListIndex = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object BindingListObject
		{ 
			get 
			{ 
				return this.bindingListObject; 
			} 
			internal set 
			{ 
				this.bindingListObject = value; 
			}
		}

		internal bool IsBoundPropertyValueDirty(TaskBoundPropertyIds value)
		{
			return ((this.bindingDirtyProps & value) == value);
		}

		internal void DirtyBoundPropertyValue(TasksDataBindingPropertyIds propId)
		{
			TaskBoundPropertyIds value = TasksDataBinding.FromBoundPropId(propId);
			if (value != TaskBoundPropertyIds.None)
				this.DirtyBoundPropertyValue(value);
		}

		internal void DirtyBoundPropertyValue(TaskBoundPropertyIds propId)
		{
			this.bindingDirtyProps |= propId;
		}

		internal void CleanBoundPropertyValue(TaskBoundPropertyIds propId)
		{
			this.bindingDirtyProps = (TaskBoundPropertyIds)((long)this.bindingDirtyProps & ~(long)propId);
		}

		internal bool SyncPropertyValueWithDataSourceValue(TasksDataBindingPropertyIds propId, object value)
		{
			switch(propId)
			{
				case TasksDataBindingPropertyIds.DurationMember:
					this.duration = (TimeSpan)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.Duration);
					return true;
				case TasksDataBindingPropertyIds.StartDateTimeMember:
					this.startDateTime = (DateTime)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.StartDateTime);
					return true;
				case TasksDataBindingPropertyIds.NameMember:
					this.name = (string)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.Name);
					return true;
				case TasksDataBindingPropertyIds.ProjectKeyMember:
					this.projectKey = (string)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.ProjectKey);
					return true;
				case TasksDataBindingPropertyIds.IdMember:
					this.id = (Guid)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.Id);
					return true;
				case TasksDataBindingPropertyIds.ParentTaskIdMember:
					this.parentTaskId = (Guid)value;
					this.CleanBoundPropertyValue(TaskBoundPropertyIds.ParentTaskId);
					return true;
				default:
					return false;
			}
		}

		void IDataBoundItem.VerifyItem()
		{
			// Nothing to verify right now...
		}

		object IDataBoundItem.ListObject
		{
			get { return this.bindingListObject; }
			set { this.bindingListObject = value; }
		}

		int IDataBoundItem.ListIndex 
		{ 
			get { return this.bindingListIndex; }
			set { this.bindingListIndex = value; }
		}

		bool IDataBoundItem.DirtyItem(UltraCalendarInfo calendarInfo, bool checkValidity)
		{
			IDataBoundItem thisVal = this;
			object listObject = thisVal.ListObject;

			this.bindingDirtyProps = TaskBoundPropertyIds.All;
			this.usedAllProperties = false;

			// First try the column that holds all of the properties.
			if (!this.Disposed &&
				calendarInfo != null &&
				listObject != null)
			{
				TasksDataBinding tasksDataBinding = calendarInfo.DataBindingsForTasks;
				PropertyDescriptor pd = tasksDataBinding.PropertyDescriptors[(int)TasksDataBindingPropertyIds.AllPropertiesMember];

				if (pd != null)
				{
					object data = pd.GetValue(listObject);
					if (data != System.DBNull.Value && data != null)
					{
						if(data is byte[])
						{
							byte[] value = data as byte[];

							bool emptyData = value.Length == 0;

							Task taskFromData = emptyData ? new Task(thisVal.ListIndex, listObject) :
								Task.FromBytes(value, calendarInfo.DeserializationBinder);

							if (taskFromData == null)
								return false;

							if (!emptyData)
							{
								// If there was a valid data object, initialize the object from it.
								//
								this.InitializeFrom(taskFromData, true);

								// At initialization all values are set...
								this.bindingDirtyProps = TaskBoundPropertyIds.None;
								this.usedAllProperties = true;
							}

							checkValidity = emptyData;
						}
						else
							return false;
					}
				}
			}

			if (checkValidity)
			{
				if (!this.DirtyItemValidationHelper(calendarInfo, listObject))
					return false;
			}

			if (calendarInfo != null)
				calendarInfo.OnTaskDataInitialized(new TaskDataInitializedEventArgs(this));

			calendarInfo.Tasks.OnDataSourceChanged(this);

			this.NotifyPropChange(PropertyIds.Task);

			return true;
		}

		private bool DirtyItemValidationHelper(UltraCalendarInfo calendarInfo, object listObject)
		{
			if (!this.Disposed &&
				calendarInfo != null &&
				listObject != null)
			{
				TasksDataBinding tasksDataBinding = calendarInfo.DataBindingsForTasks;

				TasksDataBindingPropertyIds[] list = new TasksDataBindingPropertyIds[] 
				{	
					TasksDataBindingPropertyIds.IdMember,
					TasksDataBindingPropertyIds.StartDateTimeMember,
					TasksDataBindingPropertyIds.DurationMember,
					default(TasksDataBindingPropertyIds)
				};

				for (int i = 0, count = list.Length; i < count; i++)
				{
					PropertyDescriptor propertyDescriptor = tasksDataBinding.PropertyDescriptors[(int)list[i]];

					bool propertyDescriptorRequired = list[i] != TasksDataBindingPropertyIds.IdMember;

					if (propertyDescriptor == null)
					{
						if (propertyDescriptorRequired)
							return false;
						else
							continue;
					}

					object val = propertyDescriptor.GetValue(listObject);

					// Try the next value...
					if (val == System.DBNull.Value)
					{
						if (propertyDescriptorRequired)
							return false;

						continue;
					}

					object syncedValue = null;

					// If we couldn't successfully convert, return false...
					if (!tasksDataBinding.Convert(val, list[i], out syncedValue))
						return false;

					// Sync the backing variable with the property...
					this.SyncPropertyValueWithDataSourceValue(list[i], syncedValue);
				}
			}

			return true;
		}

		object IDataBoundItem.CloneItem()
		{
			return null;
		}

		void IDataBoundItem.DirtyPropertyCache() 
		{
			this.bindingDirtyProps = TaskBoundPropertyIds.All;
		}

		/// <summary>
		/// Overridden to reset cached properties and to update the associated 
		/// record in the bindable data source.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
			// Clear cached values - when a property is changed, the underlying values can change
			//
			ClearCachedTimeProperties(this, propChange);

            if (propChange.PropId is TaskPropertyIds)
            {
				TaskPropertyIds propId = (TaskPropertyIds)propChange.PropId;

				this.UpdateListObject(propId);

				Project project = this.Project;
                if (project != null)
                    project.OnTaskTimePropertyChanged(this, propId);
            }

            base.OnObjectPropChanged(propChange);
        }

		internal bool UpdateListObject(TaskPropertyIds taskPropId)
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			TasksDataBinding tasksDataBinding = calendarInfo != null ? calendarInfo.DataBindingsForTasks : null;
			if (tasksDataBinding == null || tasksDataBinding.BindingList == null)
				return false;

			List<TaskPropertyIds> list = new List<TaskPropertyIds>();
			if (taskPropId == TaskPropertyIds.None)
				list.AddRange(new TaskPropertyIds[] { TaskPropertyIds.StartDateTime, TaskPropertyIds.Duration, TaskPropertyIds.Name, TaskPropertyIds.Project, TaskPropertyIds.Constraint,
					TaskPropertyIds.ConstraintDateTime, TaskPropertyIds.Deadline, TaskPropertyIds.Milestone, TaskPropertyIds.Notes, TaskPropertyIds.PercentComplete, TaskPropertyIds.ParentTaskId });
			else
				list.Add(taskPropId);

			foreach (TaskPropertyIds propId in list)
			{
				switch (propId)
				{
					case TaskPropertyIds.StartDateTime:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.StartDateTimeMember, this.startDateTime);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.StartDateTime);
						break;
					case TaskPropertyIds.Duration:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.DurationMember, this.duration);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Duration);
						break;
					case TaskPropertyIds.Name:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.NameMember, this.name);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Name);
						break;
					case TaskPropertyIds.Project:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.ProjectKeyMember, this.projectKey);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.ProjectKey);
						break;
					case TaskPropertyIds.Constraint:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.ConstraintMember, this.constraint);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Constraint);
						break;
					case TaskPropertyIds.ConstraintDateTime:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.ConstraintDateTimeMember, this.constraintDateTime);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.ConstraintDateTime);
						break;
					case TaskPropertyIds.Deadline:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.DeadlineMember, this.deadline);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Deadline);
						break;
					case TaskPropertyIds.Milestone:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.MilestoneMember, this.milestone);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Milestone);
						break;
					case TaskPropertyIds.Notes:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.NotesMember, this.notes);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.Notes);
						break;
					case TaskPropertyIds.PercentComplete:
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.PercentCompleteMember, this.percentComplete);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.PercentComplete);
						break;
					case TaskPropertyIds.ParentTaskId:
						object parentTaskId = this.parentTaskId != null ? (object)this.parentTaskId : System.DBNull.Value;
						tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.ParentTaskIdMember, parentTaskId);
						this.CleanBoundPropertyValue(TaskBoundPropertyIds.ParentTaskId);
						break;

					// These properties are not written to individual members.
					//
					case TaskPropertyIds.Dependencies:
					case TaskPropertyIds.EndDateTime:
					case TaskPropertyIds.Expanded:
					case TaskPropertyIds.Resources:
						break;
				}
			}

			string binaryPropName = tasksDataBinding.PropertyNames[(int)TasksDataBindingPropertyIds.AllPropertiesMember];

			if (!string.IsNullOrEmpty(binaryPropName))
			{
				byte[] data = tasksDataBinding.SaveTask(this);
				tasksDataBinding.BoundPropertySet(this, TasksDataBindingPropertyIds.AllPropertiesMember, data);
				this.CleanBoundPropertyValue(TaskBoundPropertyIds.All);
			}

			return true;
		}
		#endregion // IDataBoundItem
	}
}
