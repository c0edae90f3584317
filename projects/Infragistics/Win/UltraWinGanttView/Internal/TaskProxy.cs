/*
 * Wraps a scheduling Task as the list object that the Gantt view's grid binds to. Its properties
 * read from the Task and resolve empty markers: a MinValue deadline and a zero percent become
 * null, and an unset start falls back to the TaskManager's default start. Most writes go through
 * SetXxx(value, notify) methods, which raise suspendNotification around the Task assignment. While
 * that flag is set, Task change notifications raised during the assignment are not passed to
 * TaskManager.OnTaskProxyPropertyChanged. The handler subscribed in Initialize also reacts to
 * RowHeight and Expanded changes. The two EventArgs types carry these notifications, and the
 * PropertyDescriptor exposes a TaskColumn as a grid column backed by the Task's custom properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView.Internal
{
    #region TaskProxy

    /// <summary>
    /// While a proxy is subscribed, the Task's SubObjectPropChanged event keeps a reference to it.
    /// Dispose, or Initialize with another Task, detaches it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Browsable(false)]
    public class TaskProxy : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Cached so that every subscribe and unsubscribe uses the same delegate instance.
        /// </summary>
        private SubObjectPropChangeEventHandler taskSubObjectPropChangeHandler;
        private Task task;
        /// <summary>
        /// True only while a setter called with notify false is assigning to the Task, and
        /// NotifyPropertyChanged drops notifications while it is set. The setters clear it in a
        /// finally block, so an exception thrown by the Task does not leave notifications switched
        /// off.
        /// </summary>
        private bool suspendNotification;
        private TaskManager taskManager;
        /// <summary>
        /// Set while SetRowHeight runs, so a nested call that arrives through the Task's RowHeight
        /// notification returns at once instead of recursing.
        /// </summary>
        private bool isInSetRowHeight;

        // Intentionally using the FormattedTimeSpan struct instead of a class
        // because we don't want the value to be changed before the setter is called.
        private FormattedTimeSpan taskDuration;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initialize throws for a null or disposed Task, so a proxy is never constructed around
        /// either.
        /// </summary>
        internal TaskProxy(Task task, TaskManager taskManager)
        {
            this.taskManager = taskManager;
            this.Initialize(task);            
        }

        /// <summary>
        /// Used by the TaskManagerProxy's NewTask method.
        /// </summary>
        /// <param name="task"></param>
        internal void Initialize(Task task)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            if (task.Disposed)
                throw new ArgumentException("Task is disposed", "task");
        
            // When the proxy is pointed at a different Task, the handler is detached from the old
            // one so that Task's changes no longer reach this proxy.
            if (this.task != null)
                this.task.SubObjectPropChanged -= this.TaskSubObjectPropChangeHandler;

            this.task = task;
            // Removing before adding keeps exactly one subscription when Initialize is called
            // again with the same Task.
            this.task.SubObjectPropChanged -= this.TaskSubObjectPropChangeHandler;
            this.task.SubObjectPropChanged += this.TaskSubObjectPropChangeHandler;
        }

        #endregion Constructor

        #region Dispose

        /// <summary>
        /// Only the event handler is detached; the Task is not disposed, and the task field still
        /// refers to it afterwards.
        /// </summary>
        internal void Dispose()
        {
            if (this.task != null)
                this.task.SubObjectPropChanged -= this.TaskSubObjectPropChangeHandler;
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #endregion Dispose

        #region Name

        /// <summary>
        /// Gets or sets the name of the task.
        /// </summary>   
        public string Name
        {
            get { return this.task.Name; }
            set { this.SetName(value, true); }
        }

        internal void SetName(string value, bool notify)
        {
            try
            {
                // With notify false, a change notification the Task raises during this assignment
                // is not passed on to the TaskManager. The other SetXxx methods follow the same
                // pattern.
                this.suspendNotification = !notify;
                this.task.Name = value;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Name

        #region Duration

        /// <summary>
        /// Gets or sets the duration of the task.
        /// </summary>   
        public FormattedTimeSpan Duration
        {
            get 
            {
                TimeSpan? adjustedDuration = null;

                UltraCalendarInfo ci = this.taskManager.CalendarInfo;
                ITaskPropertyOverride taskPropertyOverride = this.task.PropertyOverride;
                // When the Task has a property override that supplies a grid duration for its
                // start, that value is adjusted against the calendar and the Task's DurationFormat
                // and shown. With no override, or an override that returns null, Task.Duration is
                // shown.
                if (taskPropertyOverride != null)
                {
                    DateTime start = this.task.StartDateTime;
                    TimeSpan? duration = taskPropertyOverride.GetDuration(
                        start,                                          
                        false,                                          
                        Task.DisplayArea.Grid);

                    if (duration.HasValue)
                        adjustedDuration = Task.GetAdjustedDuration(ci, start, duration.Value, task.DurationFormat);
                }

                // The cached struct is refreshed on every read and returned by value, so each
                // caller gets its own copy, which later reads do not change.
                this.taskDuration.TimeSpan = adjustedDuration.HasValue ? adjustedDuration.Value : this.task.Duration;
                this.taskDuration.Format = this.task.DurationFormat;

                return this.taskDuration; 
            }
            set { this.SetDuration(value.TimeSpan, value.Format, true); }
        }

        /// <summary>
        /// The override adjustment made in the Duration getter is not applied here: the raw span
        /// and format go straight to Task.SetDuration.
        /// </summary>
        internal void SetDuration(System.TimeSpan value, TimeSpanFormat format, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.SetDuration(value, format, true);
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Duration

        #region StartDateTime

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> that specifies the task's scheduled start date.
        /// </summary>   
        public DateTime? StartDateTime
        {
            get 
            {
                DateTime dt = this.task.StartDateTime;
                // DateTime.MinValue marks an unset start, which is shown as the TaskManager's
                // DefaultStartDateTime instead.
                if (dt != DateTime.MinValue)
                    return dt;

                return this.taskManager.DefaultStartDateTime;                
            }
            set { this.SetStartDateTime(value, true); }
        }

        internal void SetStartDateTime(DateTime? value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                // Clearing the cell writes the default start rather than MinValue, so the start
                // cannot be set back to unset through this proxy.
                this.task.StartDateTime = value.HasValue ? value.Value : this.taskManager.DefaultStartDateTime;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion StartDateTime

        #region EndDateTime

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> that specifies the task's scheduled end date.
        /// </summary>  
        public DateTime? EndDateTime
        {
            get { return this.task.EndDateTimeResolved; }
            set 
            { 
                // This setter does not touch suspendNotification, so its notifications always pass
                // through. A cleared value recomputes the end as the start plus the Task's
                // duration for that start: a 09:00 start with an 8-hour duration gives 17:00 the
                // same day.
                if (value.HasValue)
                    this.task.SetEndDateTime(value.Value, true);
                else
                {
                    // This is the proxy's own getter, so an unset start is replaced by the default
                    // start here too.
                    DateTime start = StartDateTime.Value;
                    TimeSpan tsDur = this.task.GetDurationHelper(start, true);
                    DateTime end = start.Add(tsDur);
                    this.task.SetEndDateTime(end, false);
                } 
            }            
        }

        #endregion EndDateTime

        #region Dependencies

        /// <summary>
        /// Gets or sets the dependencies of this task as a comma delimited string.
        /// </summary>   
        public string Dependencies
        {
            get { return this.task.Dependencies.ToString(false, true); /*force absolute string*/}
            set { this.SetPredecessors(value, true); }
        }

        internal void SetPredecessors(string value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;

                // Dependency text is resolved against the tasks of this Task's project, found in
                // the root tasks collection's ProjectTasksTable.
                RootTasksCollection tc = this.taskManager.Control.CalendarInfo.Tasks;
                Project proj = this.task.Project;

                List<Task> taskList = null;
                // If the project has no entry in that table, the method returns without parsing;
                // the dependencies stay unchanged and nothing is thrown.
                if (!tc.ProjectTasksTable.TryGetValue(proj, out taskList))
                    return;

                bool ok = this.task.Dependencies.Parse(taskList, value, notify);
                // A parse failure becomes a TaskDependencyException that carries the Task and the
                // rejected text, and the finally block still clears the suppression flag.
                if (!ok)
                {
                    throw TaskDependencyException.CreateInstance_ParseError(this.task, value);
                }
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Dependencies

        #region Resources

        /// <summary>
        /// Gets or sets the resources of this task as a string.
        /// </summary>
        public string Resources
        {
            get { return this.task.Resources.ToString(); }
            set { this.SetResources(value, true); }
        }

        internal void SetResources(string value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                // notify both suppresses the proxy's own notifications and is passed on to the
                // parsing helper.
                UltraGanttView.ParseResourcesHelper(this.taskManager.Control, this.task, value, notify);
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Resources

        #region Constraint

        /// <summary>
        /// Gets or sets the TaskConstraint which specifies how the scheduling of the task is constrained.
        /// </summary>  
        public TaskConstraint Constraint
        {
            get { return this.task.Constraint; }
            set { this.SetConstraint(value, true); }
        }

        internal void SetConstraint(TaskConstraint value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.Constraint = value;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Constraint

        #region ConstraintDateTime

        /// <summary>
        /// Gets or sets the DateTime of the constraint.
        /// </summary>
        public DateTime? ConstraintDateTime
        {
            get { return this.task.GetConstraintDateTimeResolved(); }
            set { this.SetConstraintDateTime(value, true); }
        }

        internal void SetConstraintDateTime(DateTime? value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                // A null value is stored as DateTime.MinValue, the same empty marker that Deadline
                // and StartDateTime use.
                this.task.ConstraintDateTime = value.HasValue ? value.Value : DateTime.MinValue;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion ConstraintDateTime

        #region Deadline

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> that specifies the task's deadline.
        /// </summary>   
        public DateTime? Deadline
        {
            get
            {
                DateTime dt = this.task.Deadline;
                // MinValue round-trips to null: clearing the cell stores MinValue, and reading
                // MinValue gives an empty cell.
                if (dt != DateTime.MinValue)
                    return dt;

                return null;
            }
            set { this.SetDeadline(value, true); }
        }

        internal void SetDeadline(DateTime? value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.Deadline = value.HasValue ? value.Value : DateTime.MinValue;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Deadline

        #region Milestone

        /// <summary>
        /// Gets or sets whether the task is a milestone.
        /// </summary>  
        public bool Milestone
        {
            get { return this.task.MilestoneResolved; }
            set { this.SetMilestone(value, true); }
        }

        internal void SetMilestone(bool value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.Milestone = value;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Milestone

        #region Notes

        /// <summary>
        /// Gets or sets the notes for the task.
        /// </summary>   
        public string Notes
        {
            get { return this.task.Notes; }
            set { this.SetNotes(value, true); }
        }

        internal void SetNotes(string value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.Notes = value;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion Notes

        #region PercentComplete   

        /// <summary>
        /// Gets or sets a number that indicates the percent complete of the task.
        /// </summary>     
        public float? PercentComplete
        {
            get
            {
                float val = this.task.PercentComplete;
                // Zero or any negative value reads as null, and null is written back as 0. So 0.5
                // reads as 0.5, while 0 reads as an empty cell.
                return val > 0 ? val : (float?)null;
            }
            set { this.SetPercentComplete(value, true); }
        }

        internal void SetPercentComplete(float? value, bool notify)
        {
            try
            {
                this.suspendNotification = !notify;
                this.task.PercentComplete = value.HasValue ? value.Value : 0;
            }
            finally
            {
                this.suspendNotification = false;
            }
        }

        #endregion PercentComplete

        #region RowNumber

        /// <summary>
        /// Gets the one-based row number of the task.
        /// </summary>
        public int RowNumber
        {
            get { return this.Task.RowNumber; }
        }

        #endregion RowNumber

        #region InnerTask

        /// <summary>
        /// Gets the underlying <see cref="Task"/>.
        /// </summary>       
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Task Task
        {
            get { return this.task; }
        }

        #endregion InnerTask

        #region Expansion

        /// <summary>
        /// Gets whether the task is expanded.
        /// </summary>
        public bool GetExpanded()
        {
            // Expansion is read from the control, while SetExpanded writes Task.Expanded, so the
            // two paths go through different objects.
            return this.taskManager.Control.GetTaskExpanded(this.task);    
        } 

        /// <summary>
        /// Sets whether the task is expanded.
        /// </summary>
        public void SetExpanded(bool value)
        {
            this.SetExpanded(value, true);
        }

        /// <summary>
        /// Sets whether the task is expanded.
        /// </summary>
        public void SetExpanded(bool value, bool notify)
        {
            // Only the proxy-level notification is suppressed. If the Task raises its Expanded
            // change during the assignment, OnTaskSubObjectPropChange still fires
            // ExpandedStateChanged and OnVisibleTasksChanged even when notify is false.
            try
            {
                this.suspendNotification = !notify;
                task.Expanded = value;
            }
            finally
            {
                this.suspendNotification = false;
            }
        } 

        #endregion Expansion

        #region Indent

        /// <summary>
        /// Indents a task, promoting it to a subtask of the previous task in the project.
        /// </summary>
        public bool Indent()
        {
            return this.Task.Indent();
        }

        #endregion Indent

        #region Outdent

        /// <summary>
        /// Outdents a task in the project, demoting it and making it the next sibling task of its parent task.
        /// </summary>
        public bool Outdent()
        {
            return this.Task.Outdent();
        }

        #endregion Outdent

        #region GetVisibleResolved

        /// <summary>
        /// Gets whether the task is visible. A task is visible if it is not filtered by the instances 
        /// <see cref="TaskFilter"/>, and if it is a child of only expanded tasks.
        /// </summary>
        /// <returns>True if the task is visible.</returns>
        public bool GetVisibleResolved()
        {
            // A root task, which has no parent, is visible. For a task whose parent is expanded
            // and whose grandparent is collapsed, the loop stops at the grandparent and returns
            // false.
            Task parentTask = this.task.Parent;

            // Iterate through all of the task's parents, 
            // so that if any of the parents are not expanded, 
            // the task is not visible.
            while (parentTask != null)
            {
                bool expanded = this.taskManager.Control.GetTaskExpanded(parentTask);

                if (!expanded)
                    return false;

                parentTask = parentTask.Parent;
            }

            return true;
        }

        #endregion GetVisibleResolved

        #region SetRowHeight

        /// <summary>
        /// The change is routed according to where it came from. From the grid, it is pushed to the
        /// control as the task's row height. From the Task, it is reported to the TaskManager as a
        /// RowHeight change. Any other sender changes nothing but still dirties the vertical scroll
        /// metrics.
        /// </summary>
        public void SetRowHeight(object sender, int value)
        {
            if (this.isInSetRowHeight) // avoid recursion
                return;

            try
            {
                this.isInSetRowHeight = true;

                if (sender is UltraWinGanttView.Grid.GanttViewGrid)
                {
                    // Set the task's RowHeight.
                    this.taskManager.Control.SetTaskRowHeight(this.Task, value);                
                }
                else if (sender is Task)
                {
                    // Notify the TaskManager.
                    this.taskManager.FirePropertyChanged(TaskManagerPropertyChangedType.RowHeight, this.RowNumber - 1);
                }
            }
            finally
            {
                // This runs in finally so the scroll bars are recalculated even when the update
                // throws; a call that returns early through the guard skips it.
                this.isInSetRowHeight = false;

                // Take care of the scroll bars if necessary.
                this.taskManager.Control.ScrollManager.DirtyVerticalMetrics();                
            }        
        } 

        #endregion SetRowHeight

        #region ToString

        public override string ToString()
        {
            // Shows the row number and name, for example "[3] Design" for a task named Design on
            // the third row.
            return String.Format("[{0}] {1}", this.task.RowNumber, this.task.Name);
        }

        #endregion ToString  
    
        #region TaskSubObjectPropChangeHandler

        internal SubObjectPropChangeEventHandler TaskSubObjectPropChangeHandler
        {
            get
            {
                // Created on first use and then reused.
                if (this.taskSubObjectPropChangeHandler == null)
                    this.taskSubObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnTaskSubObjectPropChange);

                return this.taskSubObjectPropChangeHandler;
            }
        }

        private void OnTaskSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo != null)
            {
                PropChangeInfo newInfo = propChangeInfo.FindTrigger(null);

                // The notification is handled only when FindTrigger(null) returns this same
                // PropChangeInfo and its PropId is a TaskPropertyIds value; all other
                // notifications are ignored.
                if (newInfo == propChangeInfo && newInfo.PropId is TaskPropertyIds)
                {
                    Task task = newInfo.Source as Task;
                    TaskPropertyIds tid = (TaskPropertyIds)newInfo.PropId;
                    // Every handled change is forwarded first, subject to suspendNotification.
                    // RowHeight and Expanded then get extra handling that runs whether or not
                    // notifications are suspended.
                    this.NotifyPropertyChanged(tid);

                    switch (tid)
                    {
                        case TaskPropertyIds.RowHeight:
                            // Task's RowHeight has changed, so set the row height.
                            this.SetRowHeight(task, this.taskManager.Control.GetTaskRowHeight(task));
                            break;

                        case TaskPropertyIds.Expanded:
                            // The task's Expanded property has changed. 
                            // Notify the TaskManager so we can recalc the GanttView's row/grouping info.
                            this.taskManager.FirePropertyChanged(TaskManagerPropertyChangedType.ExpandedStateChanged, task);

                            this.taskManager.OnVisibleTasksChanged();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Coalesces the notification and notifies owning <see cref="TaskManager"/> using the <see cref="TaskManager.OnTaskProxyPropertyChanged"/>
        /// method.
        /// </summary>
        private void NotifyPropertyChanged(TaskPropertyIds propId)
        {
            if (!this.suspendNotification)
            {
                TaskProxyPropertyChangedEventArgs args = new TaskProxyPropertyChangedEventArgs(this.task, propId);
                this.taskManager.OnTaskProxyPropertyChanged(this, args);
            }
        } 

        #endregion TaskSubObjectPropChangeHandler

        #region Custom Columns

        /// <summary>
        /// Custom column values are stored on the Task by name. TaskCustomColumnPropertyDescriptor
        /// calls these four methods with its Name, which is the TaskColumn's Key.
        /// </summary>
        internal object GetCustomProperty(string name)
        {
            return this.Task.GetCustomProperty(name);
        }

        internal void SetCustomProperty(string name, object value)
        {
            this.Task.SetCustomProperty(name, value);
        }

        internal void ResetCustomProperty(string name)
        {
            this.Task.ResetCustomProperty(name);
        }

        internal bool ShouldSerializeCustomProperty(string name)
        {
            return this.Task.ShouldSerializeCustomProperty(name);
        }

        #endregion Custom Columns
    }

    #endregion TaskProxy

    #region TaskProxyPropertyChanged

    // Used by TaskProxy.OnTaskSubObjectPropChange when a task fires a notification that a property has changed.
    internal class TaskProxyPropertyChangedEventArgs : EventArgs
    {
        private Task task;
        private TaskPropertyIds propId;

        internal TaskProxyPropertyChangedEventArgs(Task task, TaskPropertyIds propId)
        {
            this.task = task;
            this.propId = propId;
        }

        public Task Task { get { return this.task; } }
        public TaskPropertyIds PropId { get { return this.propId; } }

        public override string ToString()
        {
            return string.Format("Task = '{0}', PropId = {1}", this.task, this.propId);
        }
    } 

    #endregion TaskProxyPropertyChanged
    
    #region TaskManagerPropertyChangedEventArgs

    /// <summary>
    /// Event args for when a member of the <see cref="TaskManager"/> has changed.
    /// </summary>
    /// <seealso cref="TaskManager.PropertyChanged"/>
    internal class TaskManagerPropertyChangedEventArgs : EventArgs
    {
        private object context;
        private TaskManagerPropertyChangedType changeType;
        private TaskManagerPropertyChangedTrigger trigger;

        /// <summary>
        /// This form records the change as triggered from code.
        /// </summary>
        internal TaskManagerPropertyChangedEventArgs(TaskManagerPropertyChangedType changeType, object context)
            : this(changeType, context, TaskManagerPropertyChangedTrigger.Code)
        {
        }

        internal TaskManagerPropertyChangedEventArgs(TaskManagerPropertyChangedType changeType, object context, TaskManagerPropertyChangedTrigger trigger)
        {
            this.changeType = changeType;
            this.context = context;
            this.trigger = trigger;
        }

        public object Context { get { return this.context; } }
        public TaskManagerPropertyChangedType ChangeType { get { return this.changeType; } }
        public TaskManagerPropertyChangedTrigger Trigger { get { return this.trigger; } }    

        public override string ToString()
        {
            return string.Format("Context = '{0}', ChangeType = {1}", this.context, this.changeType);
        }
    }

    #endregion TaskManagerPropertyChangedEventArgs

    #region TaskCustomColumnPropertyDescriptor

    /// <summary>
    /// Describes one user-defined TaskColumn as a bindable property of TaskProxy. Its name is the
    /// column Key and its type the column DataType. Reads, writes, resets and serialization checks
    /// go to the proxy's custom property methods under that name.
    /// </summary>
    internal class TaskCustomColumnPropertyDescriptor : PropertyDescriptor
    {
        private TaskColumn column;

        internal TaskCustomColumnPropertyDescriptor(TaskColumn column, Attribute[] attributes) : base(column.Key, attributes) 
        {
            this.column = column;
        }

        /// <summary>
        /// Any TaskProxy can be reset. Unlike the value methods, this returns false instead of
        /// throwing for a component of another type.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            TaskProxy task = component as TaskProxy;
            if (task != null)
                return true;

            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(TaskProxy); }
        }

        public override object GetValue(object component)
        {
            TaskProxy task = component as TaskProxy;
            // A component of any other type is rejected with ArgumentException, as in ResetValue,
            // SetValue and ShouldSerializeValue.
            if (task == null)
                throw new ArgumentException("component is not a TaskProxy", "component");

            return task.GetCustomProperty(this.Name);
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return this.column.DataType; }
        }

        public override void ResetValue(object component)
        {
            TaskProxy task = component as TaskProxy;
            if (task == null)
                throw new ArgumentException("component is not a TaskProxy", "component");

            task.ResetCustomProperty(this.Name);
        }

        public override void SetValue(object component, object value)
        {
            TaskProxy task = component as TaskProxy;
            if (task == null)
                throw new ArgumentException("component is not a TaskProxy", "component");

            task.SetCustomProperty(this.Name, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            TaskProxy task = component as TaskProxy;
            if (task == null)
                throw new ArgumentException("component is not a TaskProxy", "component");

            return task.ShouldSerializeCustomProperty(this.Name);
        }
    }

    #endregion TaskCustomColumnPropertyDescriptor
}

