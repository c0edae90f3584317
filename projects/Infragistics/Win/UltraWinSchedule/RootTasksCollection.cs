using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A collection of <see cref="Task"/> instances stored at the root level of the calendar.
    /// </summary>
    /// <remarks>
    /// <para class="body">Unlike <see cref="TasksCollection"/> instances that are returned by the <see cref="Task.Tasks"/> 
    /// and <see cref="Project.Tasks"/>, the RootTasksCollection acts as an actual list that is responsible for managing 
    /// its contents. In other words when you add a task to it, the call to UpdateTaskStorage inserts the task into the 
    /// appropriate Project.
    /// </para>
    /// <para class="body">
    /// This collection also contains methods to modify the sorting of tasks and to control the expanded state of all tasks.
    /// </para>
    /// </remarks>
    [Serializable()]
    public class RootTasksCollection : TasksCollection, ISerializable
    {
        #region Member Variables

		private UltraCalendarInfo calendarInfo;

        /// <summary>
        /// Flat task lists keyed by project, built lazily and cleared to null whenever task
        /// structure, projects or sorting change.
        /// </summary>
        private Dictionary<Project, List<Task>> projectTasksTable;
        private SortedTaskFieldsCollection      sortedFields;

		/// <summary>
		/// Lookup by task id, built lazily from the whole task tree; null means it must be rebuilt
		/// on next access.
		/// </summary>
		private Dictionary<Guid, Task>          taskIdTable;

        #endregion  // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a <see cref="RootTasksCollection"/> instance.
        /// </summary>
        /// <param name="calendarInfo"><see cref="UltraCalendarInfo"/> object</param>
        internal RootTasksCollection( UltraCalendarInfo calendarInfo )
            : base()
        {
			this.calendarInfo = calendarInfo;
        }

        #endregion  // Constructor

        #region Base Overrides

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property changes on a child object.
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // Only a change that originated from a task's child Tasks collection alters the flat
            // per-project lists, so the table is rebuilt just in that case.
            PropChangeInfo trigger = propChange.FindTrigger( null );

            if ( null != trigger && trigger.PropId is TaskPropertyIds && (TaskPropertyIds)trigger.PropId == TaskPropertyIds.Tasks )
                this.DirtyProjectTasksTable( );

            // The base notification runs after the table is marked dirty, so listeners that read
            // ProjectTasksTable see rebuilt lists.
            base.OnSubObjectPropChanged( propChange );
        }

        #endregion // OnSubObjectPropChanged

        #endregion  // Base Overrides

        #region Public Methods

        #region Add (2)

        /// <summary>
        /// Adds the specified task to the collection.
        /// </summary>
        /// <param name="startDateTime">The start <see cref="DateTime"/> of the task.</param>
        /// <param name="duration">The duration of the task.</param>
        /// <param name="name">The name of the task.</param>
        /// <param name="projectKey">The key of the project to which the task should be added.</param>
        /// <returns>A <see cref="Task"/> instance</returns>
        public Task Add( DateTime startDateTime, TimeSpan duration, string name, string projectKey)
        {
            // Index -1 appends the task at the end of the collection.
            return this.InsertHelper( -1, startDateTime, duration, name, projectKey, TasksCollection.Notification.All, true );
        }

        /// <summary>
        /// Adds the specified task to the collection.
        /// </summary>
        /// <param name="duration">The duration of the task.</param>
        /// <param name="name">The name of the task.</param>
        /// <param name="projectKey">The key of the project to which the task should be added.</param>
        /// <returns>A <see cref="Task"/> instance</returns>
        public Task Add( TimeSpan duration, string name, string projectKey)
        {
            // get the default start datetime based off the project's type
            DateTime startDateTime = this.GetDefaultStartDateTime( projectKey );

            // Same as the other overload except that the start comes from the project defaults and
            // the final argument is false instead of true.
            return this.InsertHelper( -1, startDateTime, duration, name, projectKey, TasksCollection.Notification.All, false );
        }

        #endregion // Add (2)

		#region SortedFields

		/// <summary>
		/// Returns the collection used to sort the tasks.
		/// </summary>
		///
		public SortedTaskFieldsCollection SortedFields
		{
			get
			{
				// Created on first access so the sort change handler is hooked up only once;
				// HasSortedFields relies on this staying null until then.
				if (sortedFields == null)
				{
					this.sortedFields = new SortedTaskFieldsCollection(this);
					this.sortedFields.ContentsChanged += new EventHandler(OnSortedFieldsContentsChanged);
				}

				return this.sortedFields;
			}
		}

		#endregion // SortedFields

		#region OnSortedFieldsContentsChanged

		private void OnSortedFieldsContentsChanged(object sender, EventArgs e)
		{
			// Each project's task collection is told to refresh first, then the cached flat lists
			// are dropped, because a new sort order changes both the order and the row numbers.
			this.DirtyProjectTasksCollections( );
			this.DirtyProjectTasksTable( );

			this.FireCollectionChanged( null, null, TasksCollectionChangeType.SortCriteriaChanged, -1, -1 );
			this.NotifyPropChange( TaskPropertyIds.SortedFields );
		}

		#endregion // OnSortedFieldsContentsChanged

		#region HasSortedFields

		/// <summary>
		/// Checks the field without creating it, unlike SortedFields, so callers can test for
		/// sorting without allocating the collection.
		/// </summary>
		internal bool HasSortedFields
		{
			get 
			{ 
				return this.sortedFields != null; 
			}
		}

		#endregion // HasSortedFields
        
		#endregion  // Public Methods

        #region Private Properties

        #region IsRoot

        internal override bool IsRoot
        {
            get { return true; }
        }

        #endregion IsRoot

        #region CalendarInfo

        internal override UltraCalendarInfo CalendarInfo
		{
            get { return this.calendarInfo; }
		}

        internal void InitCalendarInfo(UltraCalendarInfo value, bool isDeserializing)
        {
            this.calendarInfo = value;

            if (this.calendarInfo == null)
                return;

            // Project keys and dependencies are only set up for the collection that is the
            // calendar's own Tasks; any other instance returns here.
            if (this != this.calendarInfo.Tasks)
                return;
            
            List<Task> taskList = this.InternalList;

            // If this is deserializing and we have a calendarinfo deserialized (indicated by the null check and the list count check)
            // then we will setup the task project keys and dependencies.
            if (isDeserializing && taskList.Count > 0)
            {
                // The id table is sized to the root count, but InitializeFlatTaskTable may add
                // nested tasks as well, so it can grow beyond that.
                Dictionary<Guid, Task> tempTaskIdTable = new Dictionary<Guid, Task>(taskList.Count);

                InitializeFlatTaskTable(ref tempTaskIdTable);

                // Project keys are set up before dependencies, using the same id table for both.
                TasksCollection.InitializeTaskProjectKeys(tempTaskIdTable);
                this.InitializeTaskDependencies(tempTaskIdTable);
            }
        }

		#endregion  // CalendarInfo

        #endregion  // Private Properties

        #region ISerializable

        /// <summary>
        /// Used when reconstructing a serialized instance.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected RootTasksCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

            /// <summary>
            /// Get the serialized data
            /// </summary>
            /// <param name="info">A <see cref="SerializationInfo"/> Object.</param>
            /// <param name="context">A <see cref="StreamingContext"/> Object.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface member forwards to the instance GetObjectData, so
            // serialization reaches the base data.
            this.GetObjectData(info, context);
        }

        #endregion ISerializable

        #region Internal Properties

        #region ProjectTasksTable
        /// <summary>
        /// A hashtable containing the tasks in the root collection, keyed by the project.
        /// </summary>
        ///
        internal Dictionary<Project, List<Task>> ProjectTasksTable
        {
            get
            {
                this.VerifyProjectTasksTable( );
                return this.projectTasksTable;
            }
        }

        #endregion // ProjectTasksTable

        #endregion  // Internal Properties

        #region Private Methods

        #region PopulateAllTasksList

        /// <summary>
        /// Fills the list of each project that is already in the table; the table's keys are not
        /// changed.
        /// </summary>
        private void PopulateProjectTaskFlatList(ref Dictionary<Project, List<Task>> lists)
        {
            foreach (KeyValuePair<Project, List<Task>> entry in lists)
            {
                Project project = entry.Key;
                List<Task> flatList = entry.Value;

                this.PopulateProjectTaskFlatList(project, ref flatList);
            }
        }

        private void PopulateProjectTaskFlatList(Project project, ref List<Task> flatList)
        {
            ReadOnlyTasksCollection tasks = project.Tasks;

            // A null list is created at the size of the project's top-level tasks; nested tasks
            // make it grow.
            if (flatList == null)
                flatList = new List<Task>(tasks.Count);

            RootTasksCollection.PopulateList(tasks, ref flatList);
        }

        internal static void PopulateList(IEnumerable<Task> tasks, ref List<Task> list)
        {
            RootTasksCollection.PopulateList(tasks, ref list, null);
        }

        internal static void PopulateList(IEnumerable<Task> tasks, ref List<Task> list, Task exclude)
        {
            foreach (Task task in tasks)
            {
                // The excluded task is left out together with its whole subtree, since its
                // children are only reached through it.
                if (exclude == null || exclude != task)
                {
                    list.Add(task);

                    // The row number is the task's position in the flat list
                    int rowNumber = list.Count;

                    // Row numbers start at 1: the first task added gives a count of 1. They follow
                    // depth-first order, with each parent before its children.
                    task.RowNumber = rowNumber;

                    if (task.HasTasks)
                        RootTasksCollection.PopulateList(task.Tasks, ref list);
                }
            }
        }

        #endregion // PopulateAllTasksList

        #region VerifyProjectTasksTable

        /// <summary>
        /// Rebuilds only when the table is null. Each project gets an entry, even an empty one, so
        /// lookups by project do not miss; with no calendar info the table stays empty.
        /// </summary>
        internal void VerifyProjectTasksTable( )
        {
            if (this.projectTasksTable == null)
            {
				ProjectsCollection projects = this.calendarInfo != null ? this.calendarInfo.Projects : null;

				int capacity = projects != null ? projects.Count : 0;

                this.projectTasksTable = new Dictionary<Project, List<Task>>( capacity );

				if (projects != null)
				{
					for (int i = 0, count = projects.Count; i < count; i++)
					{
						this.projectTasksTable.Add(projects[i], new List<Task>());
					}
				}

                this.PopulateProjectTaskFlatList(ref this.projectTasksTable);
            }
        }

        #endregion // VerifyProjectTasksTable

        #region DirtyProjectTasksTable

        internal void DirtyProjectTasksTable( )
        {
            // Dropping the reference is all it takes to mark the table dirty; the next access
            // through ProjectTasksTable rebuilds it.
            this.projectTasksTable = null;
        }

        #endregion // DirtyProjectTasksTable

		#region DirtyProjectTasksCollections

		internal void DirtyProjectTasksCollections( )
		{
            UltraCalendarInfo ci = this.CalendarInfo;
			ProjectsCollection projects = ci != null ? ci.Projects : null;
						
			if (projects != null)
			{
				int count = projects.Count;
				for (int i = 0; i < count; i++)
				{
					Project project = projects[i];
					project.OnTasksCollectionChanged( null, TasksCollectionChangeType.Refresh );
				}
			}
		}

		#endregion // DirtyProjectTasksCollections

		#endregion  // Private Methods

        #region Events

        #region CollectionChanged

        internal event TasksCollectionChangedHandler CollectionChanged;

        internal void FireCollectionChanged(Task task, Project project, TasksCollectionChangeType changeType,
										   int rowNumber, int level)
        {
            // With no subscribers the event arguments are never created.
            if (this.CollectionChanged != null)
                this.CollectionChanged(this, 
									   new TasksCollectionChangedEventArgs(task, project, changeType, rowNumber, level));
        }

        #endregion // CollectionChanged

        #endregion  // Events

		#region Obsolete Methods
		#region CollapseAll

		/// <summary>
		/// Sets the Task.Expanded value to false for every task in the collection; any children of the tasks are also modified.
		/// </summary>
		///
		public void CollapseAll()
		{
			this.SetExpandedStateHelper(false);
			this.NotifyPropChange(TaskPropertyIds.Expanded);
		}

		#endregion // CollapseAll

		#region ExpandAll

		/// <summary>
		/// Sets the Task.Expanded value to true for every task in the collection; any children of the tasks are also modified.
		/// </summary>
		/// 
		public void ExpandAll()
		{
			this.SetExpandedStateHelper(true);
			this.NotifyPropChange(TaskPropertyIds.Expanded);
		}

		#endregion // ExpandAll

		#region SetExpandedStateHelper

		/// <summary>
		/// Only the root tasks are visited here; each one passes the state on to its children
		/// through Task.SetExpandedStateHelper.
		/// </summary>
		private void SetExpandedStateHelper(bool expandedState)
		{
			int count = this.Count;
			for (int i = 0; i < count; i++)
			{
				Task task = this[i];

				// Set the expanded state
				task.SetExpandedStateHelper(expandedState);
			}

			TasksCollectionChangeType changeType =
				expandedState == true ? TasksCollectionChangeType.ExpandAll : TasksCollectionChangeType.CollapseAll;
			// A single ExpandAll or CollapseAll notification is raised after all tasks have
			// changed, rather than one per task.
			this.FireCollectionChanged(null, null, changeType, -1, -1);
		}

		#endregion // SetExpandedStateHelper
		#endregion  // Obsolete Methods

        #region OnProjectsChanged
        internal void OnProjectsChanged(Project project, TasksCollectionChangeType changeType)
        {
            // A change to the projects makes every per-project list stale, so the table is dropped
            // before listeners are notified.
            this.projectTasksTable = null;
            this.FireCollectionChanged(null, project, changeType, -1, -1);
        }
        #endregion //OnProjectsChanged

        #region OnTaskProjectChanged
        internal void OnTaskProjectChanged(Task task, Project oldProject, Project newProject)
        {
            if (task == null)
                return;

            // The Remove notice uses the task's current RowNumber and Level so listeners can find
            // the old row; the Add notice passes -1 because no position is known yet.
            if (null != oldProject)
                this.OnCollectionChanged(true, task, oldProject, TasksCollectionChangeType.Remove, task.RowNumber, task.Level);

            if (null != newProject)
                this.OnCollectionChanged(true, task, newProject, TasksCollectionChangeType.Add, -1, -1);
        }
        #endregion //OnTaskProjectChanged

		#region OnDispose
		/// <summary>
		/// Releases any resources associated with this instance.
		/// </summary>
		///

		protected override void OnDispose()
		{
			if (this.sortedFields != null)
			{
				// The handler is removed before the field is cleared, so a sorted fields object
				// that is still referenced elsewhere does not keep calling into this disposed
				// collection.
				this.sortedFields.ContentsChanged -= new EventHandler(OnSortedFieldsContentsChanged);
				this.sortedFields = null;
			}

			base.OnDispose();
		}
		#endregion // OnDispose

		#region RefreshSort

		/// <summary>
		/// Causes a re-sort of the tasks in this RootTasksCollection
		/// </summary>
		/// 
		public void RefreshSort( )
		{
			SortedTaskFieldsCollection fields = this.SortedFields;
			// The version is bumped so cached sort results count as stale even though the fields
			// themselves did not change.
			fields.BumpVersion( );
			this.OnSortedFieldsContentsChanged( this.SortedFields, EventArgs.Empty );
		}

		#endregion // RefreshSort

		#region TaskIdTable

		internal Dictionary<Guid, Task> TaskIdTable
		{
			get
			{
				// Built lazily from the whole tree, nested tasks included, and kept until
				// ResetTaskIdTable clears it.
				if (this.taskIdTable == null)
				{
					List<Task> allTasks = new List<Task>();

					// Populate the list with the tasks from each project
					RootTasksCollection.PopulateList(this, ref allTasks);

					// Create the hash table keyed by the Task's id
					this.taskIdTable = new Dictionary<Guid, Task>(allTasks.Count);

					foreach (Task task in allTasks)
					{
						Guid id = task.Id;

						// If an id appears twice, the first task in depth-first order keeps the
						// entry and later ones are skipped instead of throwing.
						if (!this.taskIdTable.ContainsKey(id))
							this.taskIdTable.Add(id, task);
					}
				}

				return this.taskIdTable;
			}
		}

		internal void ResetTaskIdTable()
		{
			this.taskIdTable = null;
		}

		#endregion TaskIdTable

		#region DirtyAllTasks

		internal void DirtyAllTasks(bool simpleDirtying)
		{
			int count = this.Count;

			for (int i = 0; i < count; i++)
			{
				Task task = this[i];

				// Simple dirtying only clears cached bound values; otherwise each task is dirtied
				// as a data-bound item against the calendar info.
				if (simpleDirtying)
				{
					task.DirtyBoundPropertyValue(TaskBoundPropertyIds.All);
				}
				else
				{
					IDataBoundItem dataBoundItem = task;
					dataBoundItem.DirtyItem(this.CalendarInfo, false);
				}
			}
		}

		#endregion DirtyAllTasks
	}
}
