using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region TasksCollection Class

	/// <summary>
	/// A collection of <b>Task</b> instances.
	/// </summary>
	[ Serializable( ) ]
	public class TasksCollection : SubObjectsCollectionBase, IEnumerable<Task>, ISerializable
	{
        #region Nested Classes

        #region TaskBindingListIndexComparer Class

        private class TaskBindingListIndexComparer : IComparer<Task> 
        {
            #region IComparer<Task> Members

            int IComparer<Task>.Compare(Task x, Task y)
            {
                // A null on either side counts as equal, so nulls keep no particular place in the
                // sort.
                if (x == null || y == null)
                    return 0;

                int result = x.BindingListIndex.CompareTo(y.BindingListIndex);

                // Negating the result gives descending order, with the highest BindingListIndex
                // first.
                return result * -1;
            }

            #endregion
        }

        #endregion //TaskBindingListIndexComparer Class

        #region Notification Enumeration

        [Flags]
        internal enum Notification
        {
            None=0,
            PropertyChange=1,
            CollectionChange=2,
            All=PropertyChange|CollectionChange
        }

        #endregion // Notification Enumeration

        #region Verification Enumeration

        [Flags]
        internal enum Verification
        {
            None = 0,
            WorkingHours = 1,
            All = WorkingHours
        }

        #endregion // Verification Enumeration

        #endregion //Nested Classes

        #region Member Variables

        private Task                owningTask;
        private List<Task>          internalList;
		private int					sortVersion;
		/// <summary>
		/// collectionVersion changes on each insert or removal, and sortVersion tracks whether this
		/// list needs re-sorting.
		/// </summary>
		private int					collectionVersion   = Int32.MinValue;
        private int					initialCapacity     = 10;

        /// <summary>
        /// These hold the cached time extent. Null means the extent must be recomputed.
        /// </summary>
        private DateTime?           earliest            = null;
        private DateTime?           latest              = null;

        #endregion //Member Variables

        #region Constructor/Destructor

        internal TasksCollection( )
        {
        }

        internal TasksCollection( Task owningTask ) : base( )
        {
            this.owningTask = owningTask;
        }

		#endregion //Constructor/Destructor

		#region Properties

        #region RootCollection

        /// <summary>
        /// Walks up through owning tasks until a root collection is reached. If any link in the
        /// chain is missing, the result is null.
        /// </summary>
        internal RootTasksCollection RootCollection
        {
            get
            {
                if ( this.IsRoot )
                    return this as RootTasksCollection;
				
				Task       ownerTask       = this.OwningTask;
				TasksCollection parentCollection = null != ownerTask ? ownerTask.ParentCollection : null;
                if ( null == parentCollection )
                    return null;

                return parentCollection.RootCollection;
            }
        }

        #endregion // RootCollection

		#region CalendarInfo
        
        internal virtual UltraCalendarInfo CalendarInfo
        { 
            get 
            {
                 TasksCollection root = this.RootCollection;
                 // A collection not attached to a root has no calendar info.
                 return null == root ? null : root.CalendarInfo;
           } 
        }

		#endregion //CalendarInfo

        #region OwningTask

        internal Task OwningTask
        {
            get
            {
                return this.owningTask;
            }
        }

        internal void InitOwningTask( Task value )
        {
            this.owningTask = value;
        }

        #endregion //OwningTask

        #region IsRoot

        internal virtual bool IsRoot
        {
            get
            {
                return false;
            }
        }

        #endregion // IsRoot

        #region InternalList

        internal List<Task> InternalList
        {
            get 
            {
                // The list is created on first use, so this property never returns null.
                if ( null == this.internalList )
                    this.internalList = new List<Task>( 10 );

                // Wait till the last minute to call VerifySort because
				// InternalList effectively never returns null.
                this.VerifySort( );

                return this.internalList;
            }
        }

        #endregion // InternalList
		
		#region this[ ]
		
        /// <summary>
		/// Indexer.
		/// </summary>
		public Task this[ int index ]
		{
			get 
			{
				// Indexing goes through InternalList, so a pending sort is applied before the item
				// is read.
				return this.InternalList[index];
			}
		}

		#endregion // this[ ]

        #endregion // Properties

        #region Methods

        #region Private Methods

        #region DirtyProject

        private void DirtyProject( Task task, Project project, bool added )
        {
            // With no project there is nothing to mark as changed.
            if ( null == project )
                return;

            if ( null != project )
                project.OnTasksCollectionChanged( task, added ? TasksCollectionChangeType.TaskAdded : TasksCollectionChangeType.TaskRemoved );
        }

        #endregion // DirtyProject

        #endregion // Private Methods

        #region Insert

		/// <summary>
		/// Inserts a new, untitled <b>Task</b> at the specified location in this collection.
		/// </summary>
		/// <param name="index">The location in this collection to insert the <b>Task</b> instance.</param>
		/// <returns>A newly created <b>Task</b> instance inserted in this collection</returns>
		public Task Insert( int index, DateTime startDateTime, TimeSpan duration, string name )
        {
            return this.InsertHelper( index, startDateTime, duration, name, null, Notification.All, true );
        }
		
		/// <summary>
        /// Inserts the specified <b>Task</b> instance at the specified location in this collection.
        /// </summary>
        /// <param name="index">The location in this collection to insert the <b>Task</b> instance.</param>
        /// <param name="task">The <b>Task</b> instance to insert in this collection.</param>
        public void Insert( int index, Task task )
        {
            this.InsertHelper( index, task, Notification.All );
        }

        internal Task InsertHelper( int index, DateTime startDateTime, TimeSpan duration, string name, string projectKey, Notification notify, bool adjustConstraint )
        {
            TimeSpanFormat format;
            // The display format follows the size of the duration. 30 minutes gives Minutes,
            // exactly 1 hour or 5 hours gives Hours, and 24 hours or more gives Days.
            if (duration.Ticks < TimeSpan.TicksPerHour)
                format = TimeSpanFormat.Minutes;
            else if (duration.Ticks < TimeSpan.TicksPerDay)
                format = TimeSpanFormat.Hours;
            else
                format = TimeSpanFormat.Days;

            return InsertHelper(index, startDateTime, duration, name, projectKey, notify, adjustConstraint, format);
        }

        internal Task InsertHelper( int index, DateTime startDateTime, TimeSpan duration, string name, string projectKey, Notification notify, bool adjustConstraint, TimeSpanFormat durationFormat )
        {
            // A negative duration is clamped to zero.
            if ( duration < TimeSpan.Zero )
                duration = TimeSpan.Zero;

            Task task = new Task( this, startDateTime, duration, name, projectKey );
			task.DurationFormat = durationFormat;

			this.InsertHelper( index, task, notify );

            // The constraint is adjusted only after insertion, once the task has its parent
            // collection.
            if ( adjustConstraint )
                Task.AdjustConstraintForNewTask( task, startDateTime );

			return task;
        }

		/// <summary>
		/// Internal overload of InsertHelper that also adds the task to the datasource.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="task"></param>
		/// <param name="notify"></param>
		internal void InsertHelper( int index, Task task, Notification notify )
		{
			InsertHelper( index, task, notify, true );
		}

        /// <summary>
		/// Internal overload of InsertHelper. Provides an option to whether we should add the task to the debound datasource.
        /// </summary>
        /// <param name="index">Position where the <b>task</b> may be inserted</param>
        /// <param name="task">Task to insert</param>
        /// <param name="notify">notification flags</param>
		/// <param name="addToDataSource">When true the task will be added to the data source</param>
        internal void InsertHelper( int index, Task task, Notification notify, bool addToDataSource ) 
        {
			InsertHelper( index, task, notify, Verification.WorkingHours, addToDataSource ); 
		}

		/// <summary>
		/// Internal overload of InsertHelper. Provides an option to whether we should add the task to the debound datasource.
		/// </summary>
		/// <param name="index">Position where the <b>task</b> may be inserted</param>
		/// <param name="task">Task to insert</param>
		/// <param name="notify">notification flags</param>
		/// <param name="verify">Verification flags</param>
		/// <param name="addToDataSource">When true the task will be added to the data source</param>
		internal void InsertHelper(int index, Task task, Notification notify, Verification verify, bool addToDataSource)
		{
			if (null == task)
				throw new ArgumentNullException("task");

			// A task cannot be made a child of itself.
			if (null != owningTask && owningTask.Equals(task))
			{
				throw new ArgumentException(Shared.SR.GetString("TasksCollection_Exception_ParentingTaskToItself", owningTask), "task");
			}

			List<Task> internalList = this.InternalList;
			TasksCollection prevCollection = task.ParentCollection;
			if (null != prevCollection)
			{
				// Inserting a task already in this collection takes it out of the list first, so
				// the call moves it rather than adding a duplicate.
				if (prevCollection == this)
				{
					int nPrevIndex = internalList.IndexOf(task);
					if (nPrevIndex >= 0)
						internalList.RemoveAt(nPrevIndex);
				}
				else
				{
					// A task owned by another collection must be removed from it before it can be
					// inserted here.
					throw new Exception(Shared.SR.GetString("TasksCollection_Exception_TaskAlreadyParented"));
				}
			}

			int count = this.Count;

			// Adding the first child makes the owning task a summary. If its dependencies do not
			// allow that, the method returns without inserting and without raising any event.
			if(null != this.owningTask && 0 == count && false == this.owningTask.VerifyDependenciesForSummary())
				return;

            // With working-hour checks on, a task whose start is refused stays out of the
            // collection and the method returns quietly. An adjusted start is applied before
            // insertion.
            if ( (verify & TasksCollection.Verification.WorkingHours ) == TasksCollection.Verification.WorkingHours )
            {
                bool isValid = VerifyWorkingHours(task, this.CalendarInfo, true, false);
                if (!isValid)
                    return;

			}

			// The handler is attached here and detached in RemoveHelper, so that every insert has
			// a matching remove.
			task.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// A negative index or one at or past Count appends the task. That is why Add passes
			// -1.
			if (index < 0 || index >= this.Count)
				internalList.Add(task);
			else
				internalList.Insert(index, task);

			// Cached time values are cleared once the task is in the list, because they depend on
			// where the task sits.
			Task.ClearCachedTimeProperties( task );

			task.ParentCollection = this;

            if (addToDataSource)
			    AddTaskToDataSource( task );
            
            Project project = task.Project;
            // DateTime.MinValue stands for an unset start. Such a task takes its project's start
            // date.
            if ( null != project && DateTime.MinValue == task.StartDateTimeUnresolved )
                task.SetStartDateTime( project.StartDate, Task.StartDateTimeVerification.None );

            this.DirtyProject( task, project, true );

            // count was read before the insert. Comparing it with the new Count detects the first
            // child added, which makes the owner a summary.
            if (null != this.owningTask)
            {
                // if this was the first task added or the last one removed
                if (count == 0 && this.Count > 0 || 
                    count > 0 && this.Count == 0)
                {
                    this.owningTask.OnIsSummaryChanged(count == 0);
                }
            }

            if ( (notify & TasksCollection.Notification.CollectionChange) == TasksCollection.Notification.CollectionChange )
                this.OnCollectionChanged(true, task, project, TasksCollectionChangeType.Add, -1, -1);

            if ( (notify & TasksCollection.Notification.PropertyChange) == TasksCollection.Notification.PropertyChange)
				this.NotifyPropChange(TaskPropertyIds.Tasks);
        }
		
        #endregion //Insert

		#region Add

		/// <summary>
		/// Adds a new, untitled <b>task</b> and returns a reference to the new <b>Task</b> instance.
		/// </summary>
		/// <returns>A newly created <b>Task</b> instance added to this collection</returns>
		public Task Add( DateTime startDateTime, TimeSpan duration, string name )
        { 
            return this.InsertHelper( -1, startDateTime, duration, name, null, Notification.All, true );
        }

		/// <summary>
		/// Adds a new, untitled <b>task</b> and returns a reference to the new <b>Task</b> instance.
		/// </summary>
		/// <returns>A newly created <b>Task</b> instance added to this collection</returns>
        public Task Add( DateTime startDateTime, TimeSpan duration, TimeSpanFormat durationFormat, string name) 
        {
            return this.InsertHelper( -1, startDateTime, duration, name, null, Notification.All, true, durationFormat );
        }

		/// <summary>
		/// Adds a new, untitled <b>task</b> with no constraint.
		/// </summary>
        public Task Add( TimeSpan duration, TimeSpanFormat durationFormat, string name) 
        {
			// With no owning task, or an owner without a project, the key is String.Empty. The
			// default start then falls back to the unassigned project.
			Project project = null != this.owningTask ? this.owningTask.Project : null;
			string projectKey = null != project ? project.Key : String.Empty;

			DateTime startDateTime = this.GetDefaultStartDateTime( projectKey );
            return this.InsertHelper( -1, startDateTime, duration, name, projectKey, Notification.All, false, durationFormat );
        }

		/// <summary>
		/// Adds a new, untitled <b>task</b> with the specified duration, no constraint and 
		/// the default start date.
		/// </summary>
        public Task Add( TimeSpan duration, string name ) 
        {
			Project project = null != this.owningTask ? this.owningTask.Project : null;
			string projectKey = null != project ? project.Key : String.Empty;

			DateTime startDateTime = this.GetDefaultStartDateTime( projectKey );
            return this.InsertHelper( -1, startDateTime, duration, name, projectKey, Notification.All, false );
        }

		/// <summary>
		/// Adds the specified <b>Task</b> instance to the end of the collection.
		/// </summary>
		/// <param name="task">The <b>Task</b> instance to add to the collection.</param>
        public void Add(Task task)
        {
            this.InsertHelper( -1, task, Notification.All );
        }

        /// <summary>
        /// Adds the spefied <b>Task</b> instances to the end of the collection.
        /// </summary>
        /// <param name="tasks">List of <b>Task</b> instances to add to the collection</param>
        /// <exception cref="ArgumentNullException">tasks is null (Nothing in Visual Basic)</exception>
        public void AddRange(List<Task> tasks)
        {
            if ( null == tasks )
                throw new ArgumentNullException( "tasks" );

            if ( tasks.Count > 0 )
            {
                for ( int i = 0, count = tasks.Count; i < count; i++ )
                {
                    // Each task is inserted without notification, and a single Add event and
                    // property change follow for the whole batch. An empty list raises nothing.
                    this.InsertHelper( -1, tasks[i], Notification.None );
                }

                this.OnCollectionChanged( true, null, null, TasksCollectionChangeType.Add, -1, -1 );
                this.NotifyPropChange( TaskPropertyIds.Tasks );
            }
        }
		
		#endregion //Add
	
		#region Remove

        /// <summary>
		/// Removes the specified <b>Task</b> instance from the collection.
		/// </summary>
		/// <param name="task">The <b>Task</b> instance to remove from the collection.</param>
        public void Remove(Task task)
        {
			if (null == task)
				throw new ArgumentNullException("task");

            // A task not found here gives -1, which makes RemoveHelper throw.
            int index = null != this.internalList ? this.internalList.IndexOf(task) : -1;
            this.RemoveHelper( index, Notification.All );
        }

        /// <summary>
		/// Removes the <b>Task</b> instance from the collection at the specified index.
		/// </summary>
		/// <param name="index">The index of the <b>Task</b> instance to remove from the collection.</param>
        public void RemoveAt(int index)
        {
            this.RemoveHelper( index, Notification.All );
        }

        internal void RemoveHelper( int index, Notification notify ) 
        {
			this.RemoveHelper( index, notify, false );
        }
        internal void RemoveHelper( int index, Notification notify, bool dispose ) 
        {
			this.RemoveHelper( index, notify, dispose, true);
		}

		/// <summary>
		/// Internal overload RemoveHelper. Supports the suppression of the logic that removes tasks from the datasource.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="notify"></param>
		/// <param name="dispose"></param>
		/// <param name="removeFromDataSource"></param>
		internal void RemoveHelper( int index, Notification notify, bool dispose, bool removeFromDataSource) 
		{
			this.RemoveHelper(index, notify, dispose, removeFromDataSource, false);
		}

		/// <summary>
		/// Helper method for deleting tasks from a collection (with the provison to skip task removal from the data source). 
		/// </summary>
		/// <param name="index">Index of the task being deleted</param>
		/// <param name="notify">notify flags</param>
		/// <param name="dispose">if task should be disposed</param>
		/// <param name="removeFromDataSource">when true, tasks are removed from data source</param>
		internal void RemoveHelper( int index, Notification notify, bool dispose, bool removeFromDataSource, bool isRepositioning) 
        {
            // A null list or an out-of-range index leaves task null and throws
            // IndexOutOfRangeException.
            Task task = null != this.internalList && index >= 0 && index < this.internalList.Count 
						? this.InternalList[index]
						: null;

            if ( null == task )
                throw new IndexOutOfRangeException();

            // These values are read before removal, because the task is detached from the
            // collection below.
            UltraCalendarInfo calendarInfo = task.CalendarInfo;
            int rowNumber = task.RowNumber;
            int level = task.Level;
            Project project = task.Project;

            List<Task>  internalList = this.InternalList;
            task.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			internalList.Remove(task);
            task.OnRemovedFromCollection( project, isRepositioning );
            task.ParentCollection = null;

            // During repositioning the data-source row is kept, since the task is only moving.
            if ( removeFromDataSource && !isRepositioning )
                this.RemoveTaskFromDataSource( task, calendarInfo );

            this.DirtyProject( task, project, false );

			// The dispose path raises no collection or property change events.
			if ( dispose )
			{
                task.Dispose();
			}
			else
			{
				bool fireCollectionChanged = ( notify & TasksCollection.Notification.CollectionChange ) == TasksCollection.Notification.CollectionChange;

                // OnCollectionChanged runs even when fireCollectionChanged is false, because it
                // also bumps versions and clears cached extents.
                this.OnCollectionChanged( fireCollectionChanged, task, project, TasksCollectionChangeType.Remove, rowNumber, level );

                if ((notify & TasksCollection.Notification.PropertyChange) == TasksCollection.Notification.PropertyChange)
					this.NotifyPropChange( TaskPropertyIds.Tasks );
			}
        }

		/// <summary>
		/// Removes any sub tasks that belong to the summary task from the data source.
		/// </summary>
		/// <param name="summaryTask"></param>
		/// <param name="calendarInfo"></param>
		private void RemoveSubTasksFromDataSource( Task summaryTask, UltraCalendarInfo calendarInfo )
		{
			// null check
			if( null == summaryTask )
				return;

			// If the summaryTask is not actually a summary task, return
			if( false == summaryTask.IsSummary )
				return;

			// Accumulate all the descendents of the summary task
			List<Task> tasks = new List<Task>( );
			// This gathers all descendants, not just direct children, so nested levels are removed
			// too.
			Task.GetDescendants( summaryTask.Tasks, ref tasks );

			// Now remove each of the descendents from the data source
			if( null != tasks &&
				tasks.Count > 0 )
			{
				for( int i = 0, count = tasks.Count; i < count; i++ )
				{
					Task task = tasks[i];

					TasksCollection col = task.ParentCollection;

					// A descendant with no parent collection has no owner to remove its row and is
					// skipped.
					if( null == col )
						continue;

					col.RemoveTaskFromDataSource( task, calendarInfo );
				}
			}
		}

        /// <summary>
		/// Removes all of the <b>Task</b> instances contained in the collection.
		/// </summary>
		public void Clear( )
		{
			this.Clear( Notification.All, false );
		}

        internal void Clear( Notification notify, bool isDisposing )
        {
			this.Clear( notify, isDisposing, true );
        }

		internal void Clear( Notification notify, bool isDisposing, bool removeFromDataSource )
		{
            // Calling list.Clear leaves the row numbers in a bad state and 
            // the items aren't removed from the datasource
            //
            if (this.internalList == null || this.internalList.Count == 0)
                return;

            // Tasks are removed one by one from the end, so each task goes through RemoveHelper
            // and indexes below i stay valid.
            for (int i = this.internalList.Count - 1; i >= 0; i--)
                this.RemoveHelper(i, Notification.None, isDisposing, removeFromDataSource);

            // While disposing, no Clear notification is raised.
            if (!isDisposing)
            {
                bool fireCollectionChanged = (notify & TasksCollection.Notification.CollectionChange) == TasksCollection.Notification.CollectionChange;
                this.OnCollectionChanged(fireCollectionChanged, null, null, TasksCollectionChangeType.Clear, -1, -1);

                if ((notify & TasksCollection.Notification.PropertyChange) == TasksCollection.Notification.PropertyChange)
                    this.NotifyPropChange(TaskPropertyIds.Tasks);
            }
		}

        #endregion // Remove

		#region Others

        internal bool ShouldSerialize( )
        {
            // The collection is serialized when it has tasks or a tag.
            return this.Count > 0 || this.ShouldSerializeTag( );
        }

        internal void Reset( Notification notify, bool dispose )
        {
            this.Clear( notify, dispose );
            this.tagValue = null;
        }

        protected override void OnDispose()
        {
            // Disposing clears and disposes every task without notification before the base
            // cleanup runs.
            this.Reset( Notification.None, true );
            base.OnDispose( );
        }

        internal void InitializeFlatTaskTable( ref Dictionary<System.Guid, Task> table )
        {
            int taskCount = null != this.internalList ? this.internalList.Count : 0;

            if ( 0 == taskCount )
                return;

            for ( int i = 0; i < taskCount; i++ )
            {
                Task task = this.internalList[ i ];

                // Only add a mapping for the first task found for that Guid
                if ( !table.ContainsKey( task.Id ) )
                    table.Add( task.Id, task );

                // The walk recurses into subtasks, which gives one flat table for the whole tree.
                if ( task.HasTasks )
                    task.Tasks.InitializeFlatTaskTable( ref table );
            }
        }

        internal static void InitializeTaskProjectKeys( Dictionary<System.Guid, Task> dictionary )
        {
            if ( null == dictionary )
                return;

            foreach ( Task task in dictionary.Values )
            {
                // The project reference of every task in the table is cleared.
                task.ClearProjectReference( null, false );
            }
        }

        internal void InitializeTaskDependencies( Dictionary<System.Guid, Task> table )
        {
            InitializeTaskDependencies( table, this );
        }

        /// <summary>
        /// Initializes the task dependencies for tasks in the specified collection.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="tasksCollection"></param>
        private static void InitializeTaskDependencies( Dictionary<System.Guid, Task> table, TasksCollection tasksCollection )
        {
            int taskCount = null != tasksCollection.internalList ? tasksCollection.internalList.Count : 0;

            if ( 0 == taskCount )
                return;

            for ( int i = 0; i < taskCount; i++ )
            {
                Task task = tasksCollection.internalList[ i ];

                // Predecessors are resolved against the flat table, so that table must be complete
                // before this runs.
                if ( task.HasDependencies )
                    task.Dependencies.InitPredecessors( table );

                if ( task.HasTasks )
                    TasksCollection.InitializeTaskDependencies( table, task.Tasks );
            }
        }

        /// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns>String representation of this instance.</returns>
		public override string ToString()
		{
			if ( null == this.owningTask )
			{
                // A collection with no owning task that is not a root uses the base ToString.
                if ( !this.IsRoot )
				    return base.ToString();

				return string.Format( "{0}: Count = {1}", this.GetType( ).Name, null != this.internalList ? this.internalList.Count : 0 );
			}

			return string.Format( "{0}.Tasks: Count = {1}", this.owningTask.Name, null != this.internalList ? this.internalList.Count :0);
		}

		private void VerifySort( )
		{
			RootTasksCollection root = this.RootCollection;

			if ( null != root )
			{
                SortedTaskFieldsCollection sortedFields = root.HasSortedFields ? root.SortedFields : null;

				if ( null != sortedFields  )
				{
					// IsDirty updates sortVersion by reference, so the sort runs only once per
					// change in the sorted fields.
					if ( sortedFields.IsDirty( ref this.sortVersion, true ) )
					{
						List<Task> internalList = this.InternalList;
                        
                        // Use a stable sort so the user sorts are always performed
                        // on the same initial order.
                        //
                        Utilities.SortMergeGeneric<Task>( internalList, sortedFields.ComparerResolved );
					}
				}
			}
		}

        internal DateTime GetDefaultStartDateTime( string projectKey )
        {
            // Without calendar info the default start is today's date.
            DateTime startDateTime = DateTime.Today;

			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			if ( null != calendarInfo )
			{
				ProjectsCollection projects = calendarInfo.Projects;
				int idx = projects.IndexOf( projectKey );

				// A key not found in the projects falls back to the unassigned project.
				Project project = idx >= 0 ? projects[idx] : projects.UnassignedProject;
				if ( null != project )
					startDateTime = project.StartDate;
			}

            return startDateTime;
        }

        internal static bool VerifyWorkingHours( Task task, UltraCalendarInfo calendarInfo, bool fireEvent, bool promptUser )
        {
            if ( null == calendarInfo )
				calendarInfo = task.CalendarInfo;

			// In AllHours mode no start is checked or moved.
			if ( null != calendarInfo && Task.GetWorkingHourMode( calendarInfo ) != TaskWorkingHourMode.AllHours )
			{
				TaskWorkingHourViolationReason reason = TaskWorkingHourViolationReason.AddedToCollection;
				DateNavigationDirection direction = DateNavigationDirection.Forward;

				DateTime originalDttm = task.StartDateTimeUnresolved, adjustedDttm = originalDttm;
				Task.WorkTimeHitTest result = Task.GetClosestWorkTime( calendarInfo, direction, task.StartDateTimeUnresolved, out adjustedDttm );

				if ( result != Task.WorkTimeHitTest.InRange )
				{
					// Without the event the start is always adjusted. With it, any action other
					// than Adjust rejects the task.
					TaskWorkingHourViolationAction action = fireEvent ?
							TaskRuleManager.FireTaskWorkingHourViolationHelper( calendarInfo, task, result, reason, promptUser, originalDttm, adjustedDttm ) :
							TaskWorkingHourViolationAction.Adjust;

					if ( action == TaskWorkingHourViolationAction.Adjust )
						task.SetStartDateTime( adjustedDttm, Task.StartDateTimeVerification.None );
					else
						return false;
				}

				if (task.HasTasks)
				{
                    // We don't want to just fix the summary start date but the children if 
                    // they are outside of the new range. The user may have dragged the 
                    // individual task into the area and we'll just add it to the summary
                    // task which would wind up with a conflict.
                    List<Task> descendants = new List<Task>();
                    Task.GetDescendants(task.Tasks, ref descendants);

                    foreach (Task subTask in descendants)
                    {
                        originalDttm = subTask.StartDateTimeUnresolved;

                        // Descendants with an unset start are left alone. The others are moved
                        // forward to the closest work time without raising an event.
                        if (originalDttm == DateTime.MinValue)
                            continue;

                        result = Task.GetClosestWorkTime(calendarInfo, direction, subTask.StartDateTimeUnresolved, out adjustedDttm);

                        if (result != Task.WorkTimeHitTest.InRange)
                            subTask.SetStartDateTime(adjustedDttm, Task.StartDateTimeVerification.None);
                    }
				}
			}

            return true;
        }


		/// <summary>
		/// Returns the time extent covered by tasks belonging to this collection 
		/// </summary>
        internal void GetTaskTimeExtent( out DateTime start, out DateTime end )
		{
		    // The extent is cached until OnCollectionChanged clears it on this collection and its
		    // ancestors.
		    if ( this.earliest != null && this.latest != null )
            {
                start = (DateTime)this.earliest;
                end   = (DateTime)this.latest;
                return;
            }

			// An empty collection yields MaxValue and MinValue, and that pair is cached too.
			start = DateTime.MaxValue;
			end   = DateTime.MinValue;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				Task task = this[ i ];

				TasksCollection tasks = task.HasTasks ? task.Tasks : null;
				if ( null != tasks )
				{
					DateTime subStart = DateTime.MaxValue;
					DateTime subEnd   = DateTime.MinValue;
					tasks.GetTaskTimeExtent( out subStart, out subEnd );

					// Child results equal to MinValue come from an empty child list, so they do
					// not widen the range.
					if ( subStart != DateTime.MinValue && subStart < start )
						start = subStart;

					if ( subEnd != DateTime.MinValue && subEnd > end )
						end = subEnd;
				}
				else
				{
					DateTime startDttm = task.StartDateTimeUnresolved;
					// Leaf tasks cover their start plus their resolved duration. For a start of
					// 09:00 and 2 hours, the end is 11:00.
					TimeSpan duration = task.GetDurationHelper( startDttm, true, true );
					DateTime endDttm = startDttm.Add( duration );

					if ( startDttm != DateTime.MinValue && startDttm < start )
						start = startDttm;

					if ( endDttm != DateTime.MinValue && endDttm > end )
						end = endDttm;
				}
			}

            this.earliest = start;
            this.latest   = end;
		}

        internal void OnCollectionChanged(  bool fireEvent, 
                                                    Task task, Project project, TasksCollectionChangeType changeType, 
                                                    int rowNumber,
                                                    int level)
        {
            // collectionVersion is used to detect that a task was inserted or deleted.
			this.collectionVersion++;

			// sortVersion is used only by the subtask collection and used
			// to verify if that collection needs to be sorted.
			this.sortVersion++;

			RootTasksCollection root = this.RootCollection;
			if ( null != root )
				root.ResetTaskIdTable( );

			if ( fireEvent )
			{
				RootTasksCollection rootCollection = this.RootCollection;
				if ( null != rootCollection )
				{
					rootCollection.DirtyProjectTasksTable( );
					rootCollection.FireCollectionChanged( task, project, changeType, rowNumber, level );
				}
			}

			if ( null != task )
                Task.ClearCachedTimeProperties( task, null, true );

			{
                // Go up the parent chain so that the cached earliest/latest get reset.
                //
                TasksCollection thisCollection = this;
                // An ancestor's extent includes this collection's tasks, so the cache is cleared
                // all the way up to the top.
                while ( null != thisCollection )
                {
                    thisCollection.earliest = null;
                    thisCollection.latest   = null;

                    Task owningTask = thisCollection.OwningTask;
                    thisCollection = null != owningTask ? owningTask.ParentCollection : null;
                }
            }
        }

        /// <summary>
        /// A data-source change bumps the versions but leaves the cached extents and events
        /// untouched.
        /// </summary>
        internal void OnDataSourceChanged( Task task )
        {
            // collectionVersion is used to detect that a task was inserted or deleted.
			this.collectionVersion++;

			// sortVersion is used only by the subtask collection and used
			// to verify if that collection needs to be sorted.
            this.sortVersion++;
        }

        /// <summary>
        /// With synchronize set, the caller's version is updated, so the same change reports dirty
        /// only once.
        /// </summary>
        internal bool IsDirty( ref int dependentVersionNumber, bool synchronize )
		{
			bool isDirty = dependentVersionNumber != this.collectionVersion;

			if ( synchronize )
				dependentVersionNumber = this.collectionVersion;

            return isDirty;
		}

		#endregion //Others

		#endregion // Methods

		#region Base Class Overrides

		#region Count
        
        /// <summary>
		/// Returns the number of <b>Task</b> instances stored in this collection.
		/// </summary>
		public override int Count
		{
			get
			{
				// The sort is verified before the count, so callers reading Count and then
				// indexing see one consistent order.
				this.VerifySort( );
                List<Task> internalList = this.InternalList;
                return internalList.Count;
			}
		}

		#endregion //Count

		#region InitialCapacity
        protected override int InitialCapacity
		{
			get{ return this.initialCapacity; }
		}

		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion IsReadOnly

		#region All

		/// <summary>
		/// Returns an array of Task objects.
		/// </summary>
		public override object[] All
		{
			get 
			{ 
				// When the list exists the result is a Task[], which the cast in CopyTo depends
				// on.
				return this.internalList == null ? new Task[0] : this.InternalList.ToArray() as object[];
			}
			set	{ throw new NotSupportedException( ); }
		}

		#endregion //All

		#region CopyTo

		/// <summary>
		/// Copies items of this collection to an array.
		/// </summary>
		/// <param name="array">The array to add items to.</param>
		/// <param name="index">The starting index.</param>
		public override void CopyTo(Array array, int index)
		{
            // The sort is checked before copying, so the array follows the sorted order.
            VerifySort();
			((Task[])this.All).CopyTo(array, index);
		}

		#endregion //CopyTo

		#region GetItem

		/// <summary>
		/// Returns the item at the specified index. <seealso cref="Infragistics.Shared.ICollectionBase.GetItem"/>
		/// </summary>
		/// <param name="index">The index of the item to return.</param>
		/// <returns>The object at the specified index.</returns>
		public override object GetItem(int index)
		{
		    List<Task> internalList = this.InternalList;
            return internalList[index];
		}

		#endregion //GetItem

		#region IndexOf

		/// <summary>
		/// Determines if the object is contained in this collection.
		/// </summary>
		/// <param name="obj">The object to search for in this collection.</param>
		/// <returns>The index of the item.</returns>
		public override int IndexOf(object obj)
		{
			// Any object that is not a Task, including null, gives -1.
			if ( !(obj is Task) )
				return -1;

            List<Task> internalList = this.InternalList;
            return internalList.IndexOf(obj as Task);
		}

		#endregion //IndexOf

        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        { 
            this.NotifyPropChange(TaskPropertyIds.Tasks, propChange);
        }

        #endregion //OnSubObjectPropChanged

        #region IEnumerable<Task> Members

        IEnumerator<Task> IEnumerable<Task>.GetEnumerator()
        {
            List<Task> internalList = this.InternalList;

            // The count is read once, so tasks added during enumeration are not visited.
            for (int i = 0, count = internalList.Count; i < count; i++)
                yield return internalList[i];
        }

        #endregion // IEnumerable<Task> Members

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Task>)this).GetEnumerator();
        }

        #endregion // IEnumerable Members

        #region Serialization

        #region Constructor

        protected TasksCollection(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator valuesEnum = info.GetEnumerator();
            while ( valuesEnum.MoveNext() )
            {
                SerializationEntry entry = valuesEnum.Current;
                // Entries typed as Task or a subclass are tasks and are appended in the order they
                // are read. All other entries are matched by name.
                if ( entry.ObjectType == typeof(Task) || entry.ObjectType.IsSubclassOf(typeof(Task)))
                {
                    Task task = Utils.DeserializeProperty(entry, typeof(Task), null) as Task;
                    if ( null != task )
                        this.InsertHelper( -1, task, TasksCollection.Notification.None );
                }
                else
                {
                    switch ( entry.Name )
                    {
                        case "Count":
                            
                            // The stored count is used only as the initial capacity.
                            this.initialCapacity = (int) Utils.DeserializeProperty( entry, typeof(int), 0 );
                            break;

                        case "Tag":

                            base.DeserializeTag( entry );
                            break;
                    }
                }
            }
        }


        #endregion //Constructor

        #region GetObjectData

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        internal virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            int count = this.Count;

            // Tasks are written under their index as the name, so "Count", "Tag" and "0", "1", and
            // so on never clash.
            Utils.SerializeProperty(info, "Count", count);

            for (int i = 0; i < count; i++)
                Utils.SerializeProperty(info, i.ToString( ), this[i]);

            base.SerializeTag(info);
        }
        #endregion //GetObjectData

        #endregion //Serialization

        #region AddTaskToDataSource

        private object AddTaskToDataSource( Task task )
        {
            UltraCalendarInfo calendarInfo = this.CalendarInfo;
            TasksDataBinding bindingInfo = null != calendarInfo ? calendarInfo.DataBindingsForTasks : null;

            IBindingList bindingList = null != bindingInfo ? bindingInfo.BindingList : null;
            if ( null == bindingList )
                return null;

            // The data source is unwired while the new row is created and filled, and rewired once
            // EndEdit has run.
            bindingInfo.WireDataSource( false );

            object listObject = bindingList.AddNew( );

            DataBindingsBase.BeginEdit(listObject);
            try
            {
                System.ComponentModel.PropertyDescriptor propertyDescriptor = null;

                List<TasksDataBindingPropertyIds> propertyIds = new List<TasksDataBindingPropertyIds>(
                    new TasksDataBindingPropertyIds[]{
                                            TasksDataBindingPropertyIds.DurationMember, 
                                            TasksDataBindingPropertyIds.IdMember, 
                                            TasksDataBindingPropertyIds.ParentTaskIdMember, 
                                            TasksDataBindingPropertyIds.StartDateTimeMember,
                                            TasksDataBindingPropertyIds.NameMember,
                                            TasksDataBindingPropertyIds.ProjectKeyMember } );

                // When the binding is set to serialize dates as universal time, the start is
                // converted before it is written. Otherwise it is written unchanged.
                DateTime startDttmUTC = bindingInfo.DateSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime
                                      ? task.StartDateTime.ToUniversalTime() : task.StartDateTime;

                // This list runs parallel to propertyIds, so entry i is written to the member
                // named by propertyIds[i]. Keep both lists in the same order.
                List<object> propertiesToWrite = new List<object>(
                                                        new object[]{   task.Duration, 
                                                                        task.Id,
                                                                        task.ParentTaskId,
                                                                        startDttmUTC, 
                                                                        task.Name,
                                                                        task.ProjectKey } );

                for (int i = 0; i < propertyIds.Count; i++)
                {
                    propertyDescriptor = bindingInfo.PropertyDescriptors[ (int)propertyIds[i] ];
                    // Members with no mapped property descriptor are skipped.
                    if (null != propertyDescriptor)
                        DataBindingsBase.SetValueOnPropertyDescriptor( propertyDescriptor, listObject,
                                                                        propertiesToWrite[i], 
                                                                        propertyIds[i] );
                }

                // if we have the binary data mapped then save the task to that column
                // so that all of the other properties are handled as a whole
                propertyDescriptor = bindingInfo.PropertyDescriptors[(int)TasksDataBindingPropertyIds.AllPropertiesMember];
                // The whole task is also saved as bytes only when the all-properties member is
                // mapped.
                if (null != propertyDescriptor)
                {
                    byte[] bytes = bindingInfo.SaveTask(task);
                    DataBindingsBase.SetValueOnPropertyDescriptor( propertyDescriptor, listObject, bytes,
                                                                    TasksDataBindingPropertyIds.AllPropertiesMember );
                }

                // we just added the task so we don't want to have it notify us even though we are writing 
                // the values from the task. we'll make sure all subobjects are clean - included in that is the 
                // collection - we don't want to reserialize all that just because we added it
                task.CleanBoundPropertyValue(TaskBoundPropertyIds.All);
            }
            finally
            {
                DataBindingsBase.EndEdit( listObject );
            }

            bindingInfo.WireDataSource( true );

            // Now find this object in the data source and assign it the binding list object and index.
			//
            IDataBoundItem dataBoundItem = task;
            bool found = false;
            // The search runs from the end, where a newly added row is most likely to be. The
            // first match sets the task's list object and index.
            for ( int i = bindingList.Count - 1; i >= 0; i-- )
            {
                if ( DataBindingUtils.GetObjectForComparison( bindingList[ i ] ) == DataBindingUtils.GetObjectForComparison( listObject ) )
                {
                    dataBoundItem.ListObject = listObject;
                    dataBoundItem.ListIndex = i;
                    found = true;
                    break;
                }
            }

			// If the new row cannot be found in the list, an exception is thrown after the row has
			// already been added.
			if ( !found )
				throw new Exception( "Internal: Data binding error -- can't bind new task." );

			return listObject;
        }

		private bool RemoveTaskFromDataSource( Task task )
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			return this.RemoveTaskFromDataSource( task, calendarInfo );
		}

        private bool RemoveTaskFromDataSource( Task task, UltraCalendarInfo calendarInfo )
        {
            TasksDataBinding bindingInfo = null != calendarInfo ? calendarInfo.DataBindingsForTasks : null;
            IBindingList bindingList = null != bindingInfo ? bindingInfo.BindingList : null;

            if ( null == bindingList )
                return false;
            
            // Since the tasks will remove themselves from the table we need to remove
            // any sub tasks before the parent or we might get an index out of range error
            List<Task> deleteTasks = new List<Task>();
            // Only a summary task collects its descendants. A plain task deletes just its own row.
            if ( task.IsSummary )
				Task.GetDescendants( task.Tasks, ref deleteTasks );
			deleteTasks.Add( task );
            // Subtasks and the task are sorted by descending BindingListIndex, so rows are removed
            // from the end first and lower indexes stay valid. For indexes 2, 5 and 7 the rows go
            // in the order 7, 5, 2; removing 2 first would shift the rows that were at 5 and 7.
            if ( deleteTasks.Count > 1 )
                deleteTasks.Sort( new TaskBindingListIndexComparer( ) );

			// The data source is unwired while rows are removed and rewired afterwards.
			bindingInfo.WireDataSource( false );

            int count = bindingList.Count;
            foreach ( Task eachTask in deleteTasks )
            {
			    int index = eachTask.BindingListIndex;
                
                // An index outside the row count taken before the loop is skipped, not removed.
                if ( index >= 0 && index < count )
			    {
				    try
				    {
					    bindingList.RemoveAt( index  );
				    }
				    catch
				    {
				    }
			    }
            }

			bindingInfo.WireDataSource( true );

            // Now refresh the indexes in the tasks after the delete.
            // 
            List<Task> tasks = new List<Task>();
            RootTasksCollection.PopulateList( calendarInfo.Tasks, ref tasks, task );

            // Only the first task seen for a given list object goes into the table; later tasks
            // with the same object are ignored.
            Dictionary<object, Task> tasksTable = new Dictionary<object, Task>( );
            foreach ( Task _task in tasks )
            {
                object dataItem = _task.BindingListObject;
                if ( !tasksTable.ContainsKey( dataItem ) )
                    tasksTable.Add( dataItem, _task );
            }

            // After the removals each task still in the table is given a new BindingListIndex and
            // list object, its row's position in the list.
            for ( int i = 0, count2 = bindingList.Count; i < count2; i++ )
            {
                object dataItem = bindingList[ i ];
                Task _task = null;
                if ( tasksTable.TryGetValue( dataItem, out _task ) )
                {
                    _task.BindingListIndex = i;
                    _task.BindingListObject = dataItem;
                }
            }

            return true;
        }

		#endregion // AddTaskToDataSource

		#endregion //Base Class Overrides
    }

	#endregion //TasksCollection

}
