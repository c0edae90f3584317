using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text.RegularExpressions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinSchedule
{
	#region TaskDependenciesCollection Class.

	/// <summary>
	/// Represents a collection of <see cref="TaskDependency"/> instances that describe a Tasks dependencies.
	/// </summary>
	[ Serializable( ) ]
	public class TaskDependenciesCollection 
		: SubObjectsCollectionBase, ISerializable
		, System.Collections.Generic.IEnumerable<TaskDependency>
	{
		#region Private Variables

		private Task owningTask;

		#endregion //Private Variables

		#region Constructor
		internal TaskDependenciesCollection( Task owningTask )
		{
			this.owningTask = owningTask;
		}

		internal void InitializeFrom( Task owningTask, TaskDependenciesCollection source )
		{
			this.owningTask = owningTask;
			this.tagValue = source.tagValue;

			ArrayList sourceList = source.List;

			this.List.Clear( );
			for ( int i = 0; i < sourceList.Count; i++ )
				this.List.Add( source.List[i] );

			// After copying, each predecessor's dependent entry that equals the owning task is
			// repointed at this owningTask instance, so back-references follow the new owner.
			for ( int i = 0; i < sourceList.Count; i++ )
			{
				TaskDependency taskDependency = sourceList[ i ] as TaskDependency;
				Task predecessor = taskDependency.Predecessor;
				if ( null != taskDependency.Predecessor )
				{
					TaskDependency.DependentList dependents = predecessor.Dependents;
					foreach ( TaskDependency.DependentTaskInfo dependentInfo in dependents )
					{
						Task dependentTask = dependentInfo.Dependent;
						if ( null != dependentTask && dependentTask.Equals( owningTask ) )
							dependentInfo.SetDependent( owningTask );
					}
				}
			}
		}

		#endregion //Constructor

		#region OwningTask
		/// <summary>
		/// Returns the <see cref="Task"/> that owns this collection.
		/// </summary>
		public Task OwningTask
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

		#region Methods

		#region Add
		/// <summary>
		/// Adds a new TaskDependency to this collection based on the specified task.
		/// </summary>
		/// <param name="predecessor">The Task on which this task is dependent. Cannot be null.</param>
		/// <param name="dependencyType">The type of dependency.</param>
		/// <returns>The new <see cref="TaskDependency"/> instance.</returns>
		/// <remarks>
		/// <para class="body">Task dependencies allow you to specify dependencies between tasks. For example you can
		/// use the <b>DependencyType</b> of <see cref="TaskDependencyType.FinishStart"/> to indicate that a task must
		/// end before another one may begin.</para>
		/// </remarks> 
		public TaskDependency Add( Task predecessor, TaskDependencyType dependencyType )
		{
			if ( null == predecessor )
				throw new ArgumentNullException("predecessor");

			return this.AddHelper( predecessor, dependencyType, true );
		}

		internal TaskDependency AddHelper( Task predecessor, TaskDependencyType dependencyType, bool notify )
		{
			return this.AddHelper( predecessor, dependencyType, notify, Verify.All );
		}

		internal TaskDependency AddHelper( Task predecessor, TaskDependencyType dependencyType, bool notify, Verify verify )
		{
			TaskDependency taskDependency = new TaskDependency( this, predecessor, dependencyType );
			bool success = this.AddHelper( taskDependency, notify, verify, true );
			return success ? taskDependency : null;
		}

		/// <summary>
		/// setDependents is false when a dependency is only being materialised (clone or
		/// deserialize), where predecessors are not yet wired. True adds the back-reference on the
		/// predecessor's Dependents.
		/// </summary>
		private bool AddHelper( TaskDependency taskDependency, bool notify, Verify verify, bool setDependents )
		{
			if ( null == taskDependency )
				throw new ArgumentNullException( "taskDependency" );

			Task predecessor = taskDependency.Predecessor;
			Task owningTask = this.OwningTask;

			// Duplicates are only rejected when an owning task exists. An ownerless collection can
			// hold two links to the same predecessor.
			if ( this.Contains( predecessor ) && null != owningTask )
				throw new TaskException( owningTask, SR.GetString( "TaskDependenciesCollection_Exception_Duplicate", predecessor.Name ) );

			TaskDependency[] dependencies = new TaskDependency[] { taskDependency };
			// Link rules are checked even when verify is None, so cloned or parsed dependencies
			// still go through TaskRuleManager.VerifyCanLinkTasks.
			this.VerifyCanLinkTasks( new List<TaskDependency>( dependencies ) );

			if ( Verify.None != verify )
			{
				UltraCalendarInfo ci = null != owningTask ? owningTask.CalendarInfo : null;
				if ( null != ci )
				{
					if ( ( verify & Verify.Constraints ) == Verify.Constraints )
					{
						TaskConstraint constraint = owningTask.Constraint;
						DateTime constraintDateTime = owningTask.ConstraintDateTime;

						DateTime resolvedDateTime = constraintDateTime;
						TaskConstraintViolationReason reason = TaskConstraintViolationReason.None;
						owningTask.VerifyConstraint( constraint, constraintDateTime, true, out resolvedDateTime, out reason );

						if ( TaskConstraintViolationReason.DependencyConflict == reason )
						{
							string constraintStr = SR.GetString( string.Format( "TaskConstraint_{0}_DisplayText", constraint ) );
							TaskConstraintViolationEventArgs args = new TaskConstraintViolationEventArgs( 
								owningTask, constraint, TaskConstraintViolationReason.DependencyConflict, 
								TaskConstraintViolationAction.Override,
								SR.GetString( "TaskConstraintViolation_DependencyConflict_Dependency", owningTask, constraintStr ) );
							// The user is only prompted when the constraint anchors the task in
							// time. Otherwise the event fires silently with Override as the
							// default.
							args.PromptUser = TaskRuleManager.ConstraintAnchorsTime( constraint );
							TaskConstraintViolationAction action = TaskRuleManager.FireTaskConstraintViolationHelper( ci, args, TaskConstraintViolationAction.Override );

							// If the task constraint is canceled either by the user or the event being canceled,
							// then just don't add the dependency at all.
							// 
							if ( TaskConstraintViolationAction.CancelAssignment == action )
								return false;
						}
					}

					if ( ( verify & Verify.ProjectStartDate ) == Verify.ProjectStartDate )
					{
						// The check uses the existing dependencies plus the candidate, because the
						// start is resolved from all predecessors together.
						List<TaskDependency> dependencies2 = new List<TaskDependency>( );
						for ( int i = 0; i < this.List.Count; i++ )
						{
							TaskDependency td = this.List[i] as TaskDependency;
							if ( null != td )
								dependencies2.Add( td );
						}
						dependencies2.Add( taskDependency );

						// We need to disallow this if this change results in the tasks start date going
						// outside the project range.
						// 
						if ( !this.VerifyProjectStart( dependencies2 ) )
							return false;
					}
				}
			}

			// The item is added to the list before the back-reference and the notification, so
			// handlers see the new link in place.
			this.List.Add( taskDependency );

			if ( setDependents )
				taskDependency.Predecessor.Dependents.Add( new TaskDependency.DependentTaskInfo( this.OwningTask, taskDependency.DependencyType ) );

			if ( notify )
				this.NotifyPropChange( TaskPropertyIds.Dependencies );

			return true;
		}

		private bool VerifyProjectStart( List<TaskDependency> dependencies )
		{
			Task owningTask = this.OwningTask;
			if ( null == owningTask )
				return true;

			DateTime startDateTime = owningTask.StartDateTime;
			DateTime endDateTime = owningTask.EndDateTime;

			DateTime date1, date2, projectStartDate;
			TaskRuleManager.GetProjectRange( owningTask, out date1, out date2, out projectStartDate );

			TimeSpan duration = owningTask.Duration;
			TimeSpan durationUnits = owningTask.GetDurationHelper( startDateTime, true, true );

			// The start is resolved with the candidate dependencies and the current dependents,
			// bounded by the project range start and the project start date.
			DateTime newStart = TaskRuleManager.ResolveTaskStart( owningTask.CalendarInfo, owningTask.Constraint, owningTask.ConstraintDateTime,
				startDateTime,
				duration, durationUnits, owningTask.DurationFormat,
				dependencies,
				owningTask.HasDependents ? owningTask.Dependents : null,
				date1,
				projectStartDate );

			if ( !owningTask.VerifyProjectStartDate( newStart, startDateTime ) )
				return false;

			return true;
		}

		private void VerifyCanLinkTasks( List<TaskDependency> dependencies )
		{
			if ( null == dependencies || dependencies.Count <= 0 )
				return;

			Task owningTask = this.OwningTask;
			if ( null == owningTask )
				return;

			foreach ( TaskDependency td in dependencies )
			{
				// A dependency without a predecessor stops the whole check, so any items after it
				// are not verified.
				if ( null == td.Predecessor )
					return;

				TaskRuleManager.VerifyCanLinkTasks( owningTask, td.Predecessor, td.DependencyType, true );
			}
		}

		#endregion //Add

		#region Remove

		/// <summary>
		/// Removes the TaskDependency for the specified task.
		/// </summary>
		/// <param name="predecessor">A Task whose TaskDependency is to be removed.</param>
		public void Remove( Task predecessor )
		{
			this.RemoveHelper( predecessor, true );
		}

		internal void RemoveHelper( Task predecessor, bool notify )
		{
			// This also returns early for a predecessor that is not linked, so a missing or null
			// predecessor is a no-op.
			int index = this.IndexOf( predecessor );

			if ( index < 0 )
				return;

			this.List.RemoveAt( index );

			// The matching dependent entry on the predecessor is removed too, keeping both sides
			// consistent.
			TaskDependency.DependentTaskInfo.Remove( predecessor.Dependents, this.OwningTask );

			if ( notify )
				this.NotifyPropChange( TaskPropertyIds.Dependencies );
		}


		#endregion //Remove

		#region Clear
		/// <summary>
		/// Removes all the dependencies in this collection.
		/// </summary>
		public void Clear( )
		{
			this.Clear( true );
		}

		internal void Clear( bool notify )
		{
			// Iteration runs backwards because RemoveHelper shrinks the list. Per-item
			// notification is suppressed so only one change is raised.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				TaskDependency taskDependency = this[i];
				this.RemoveHelper( taskDependency.Predecessor, false );
			}

			if ( notify )
				this.NotifyPropChange( TaskPropertyIds.Dependencies );
		}

		#endregion //Clear

		#region Contains
		/// <summary>
		/// Checks if this collection contains a <see cref="TaskDependency"/> for the specific task.
		/// </summary>
		/// <param name="predecessor">A Task whose TaskDependency is to be checked for.</param>
		/// <returns>True if the collection contains a TaskDependency for the specified predecessor task; otherwise false.</returns>
		public bool Contains( Task predecessor )
		{
			int index = this.IndexOf( predecessor );
			return index >= 0;
		}

		#endregion //Contains

		#region IndexOf
		/// <summary>
		/// The index of the TaskDependency object for the specified task.
		/// </summary>
		/// <param name="predecessor">A Task whose TaskDependency is to be retrieved.</param>
		/// <returns>The index for the specified Task, otherwise -1.</returns>
		public int IndexOf( Task predecessor )
		{
			ArrayList list = this.List;

			int count = list.Count;

			for ( int i = 0, count2 = count; i < count2; i++ )
			{
				TaskDependency taskDependency = list[ i ] as TaskDependency;
				if ( null != taskDependency.Predecessor
					&& null != taskDependency
					&& taskDependency.Predecessor.Equals( predecessor ) )
				{
					return i;
				}
			}
			return -1;
		}

		#endregion //IndexOf

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			// only serialize the dependencies if they are present.
			//
			return this.Count > 0 || this.ShouldSerializeTag();
		}

		#endregion //ShouldSerialize

		#region Reset
		internal void Reset()
		{
			this.Clear( false );
			this.ResetTag();
			this.NotifyPropChange( TaskPropertyIds.Dependencies );
		}

		#endregion //Reset

		#region InitPredecessors
		/// <summary>
		/// This resolves stored predecessor ids through flatTaskTable. Entries that are null or
		/// fail to resolve are removed after the scan, so the list is not changed while indexed.
		/// Only then are back-references added to the predecessors.
		/// </summary>
		internal void InitPredecessors( Dictionary<Guid, Task> flatTaskTable )
		{
			List<TaskDependency> invalid = null;

			ArrayList list = this.List;

			int count = list.Count;

			for ( int i = 0, count2 = count; i < count2; i++ )
			{
				TaskDependency taskDependency = list[ i ] as TaskDependency;
				if ( null == taskDependency
					|| ! taskDependency.InitPredecessor( flatTaskTable ) )
				{
					if ( null == invalid )
						invalid = new List<TaskDependency>();

					invalid.Add( taskDependency );
				}
			}

			int invalidCount = null == invalid ? 0 : invalid.Count;
			// InternalRemove is used here, so nothing is removed from any predecessor's
			// Dependents, since none were added yet.
			for ( int j = 0, invalidCount2 = invalidCount; j < invalidCount2; j++ )
				base.InternalRemove( invalid[ j ] );

			Task owningTask = this.OwningTask;
			if ( null != owningTask )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					TaskDependency taskDependency = this[i];
					taskDependency.Predecessor.Dependents.Add( new TaskDependency.DependentTaskInfo( owningTask, taskDependency.DependencyType ) );
				}
			}
		}

		#endregion //InitPredecessors

		#region Clone
		/// <summary>
		/// Each dependency is cloned against the source collection and added without verification
		/// or back-references. The caller wires predecessors afterward.
		/// </summary>
		internal TaskDependenciesCollection Clone( Task owningTask )
		{
			TaskDependenciesCollection sourceCollection = this;
			TaskDependenciesCollection newCollection = new TaskDependenciesCollection( owningTask );

			// Clone the list of dependencies individually since the parent task may be different
			//
			ArrayList list = sourceCollection.List;
			for ( int i = 0, count = list.Count; i < count; i++ )
			{
				TaskDependency td = list[ i ] as TaskDependency;
				TaskDependency newTaskDependency = null != td ? td.Clone( sourceCollection ) : null;
				if ( null != newTaskDependency )
					newCollection.AddHelper( newTaskDependency, false, Verify.None, false );
			}

			// Clone the tag value
			//
			newCollection.tagValue = this.tagValue;

			return newCollection;
		}

		#endregion // Clone

		#region ToString

		/// <summary>
		/// Returns a string representation of the collection.
		/// </summary>
		/// <returns>A string representation of the collection.</returns>
		public override string ToString()
		{
			return ToString( true, false );
		}

		internal string ToString( bool useTaskName, bool includeDependencyType )
		{
			ArrayList list = this.List;
			int count = list.Count;

			if ( 0 == count )
				return String.Empty;

			// The separator is the culture list separator plus a space. For ", " this gives "1,
			// 3". Parse trims tokens, so the output round-trips.
			string sepToUse = String.Format( "{0} ", ListSeparator );

			System.Text.StringBuilder result = new System.Text.StringBuilder();

			for ( int i = 0; i < count; i++ )
			{
				TaskDependency dependency = list[i] as TaskDependency;
				Task task = null != dependency ? dependency.Predecessor : null;
				if ( null != task )
				{
					string displayText = useTaskName ? task.Name : task.RowNumber.ToString();
					string depType = includeDependencyType ? TaskDependency.GetDisplayString( dependency.DependencyType ) : string.Empty;
					// The trailing separator is decided by raw index. A null entry at the end can
					// leave a dangling separator.
					string separator = i < count - 1 ? sepToUse : string.Empty;

					result.AppendFormat( "{0}{1}{2}", displayText, depType, separator );
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// This is read once from the culture at type load, so later culture changes on the thread
		/// are not picked up.
		/// </summary>
		static internal readonly string ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

		#endregion // ToString

		#region Parse

		internal bool Parse( string value, bool notify )
		{
			Task owningTask = this.OwningTask;
			UltraCalendarInfo ci = null != owningTask ? owningTask.CalendarInfo : null;
			// owningTask is dereferenced without a check here, so the collection must have an
			// owner.
			Project project = owningTask.Project;
			if ( null == project )
			{
				return false;
			}

			List<Task> list = null != ci ? ci.Tasks.ProjectTasksTable[ owningTask.Project ] : null;
			if ( null == list )
				return false;

			return this.Parse( list, value, notify );
		}

		internal bool Parse( List<Task> taskList, string value, bool notify )
		{
			if ( string.IsNullOrEmpty( value ) )
			{
				this.Clear( false );
			}
			else
			{
				// Tokens are split on any character of the current culture's list separator, and
				// empty pieces are dropped, so "1,,3" yields two tokens.
				string[] tokens = value.Split( ListSeparator.ToCharArray( ), StringSplitOptions.RemoveEmptyEntries );
				int tokenCount = tokens.Length;

				if ( tokenCount > 0 )
				{
					// First parse all into an array (so as not to change existing
					// task dependencies.
					// 
					List<TaskDependency> newDependencies = new List<TaskDependency>( tokenCount );

					// This stays true only if no token names a row inside taskList. The
					// parse-failed exception is thrown only when that holds and no dependency was
					// collected.
					bool hadError = true;
					int taskCount = taskList.Count;

					for ( int i = 0; i < tokenCount; i++ )
					{
						string token = tokens[i].Trim( );
						// Every non-digit is stripped to get the row number. For "3FS" this gives
						// "3" (row 3, index 2). Digits after the type letters are joined in too,
						// so "3FS2" gives 32.
						string rowStr = Regex.Replace( token, @"\D", string.Empty );
						int row = -1;
						if ( int.TryParse( rowStr, out row ) )
						{
							int index = row - 1;
							if ( index >= 0 && index < taskCount )
							{
								hadError = false;

								Task task = taskList[ index ];
								// The type suffix is taken as whatever follows the first
								// rowStr.Length characters. This only lines up when the digits
								// lead the token. For "3SS" the suffix is "SS".
								string depStr = token.Substring( rowStr.Length );
								TaskDependencyType? dependencyType = string.IsNullOrEmpty( depStr ) 
									? null : TaskDependency.Parse( depStr );

								int idx = this.IndexOf( task );

								if ( idx >= 0 )
								{
									// An existing link to the same predecessor is reused and its
									// type is changed in place, before verification and Clear. A
									// token without a suffix resets the type to FinishStart.
									TaskDependency td = this[ idx ];
									td.DependencyType = dependencyType.HasValue ? dependencyType.Value : TaskDependencyType.FinishStart;
									newDependencies.Add( td );
								}
								else
								{
									TaskDependency td = new TaskDependency(
										this, task, dependencyType.HasValue ? dependencyType.Value : TaskDependencyType.FinishStart );
									newDependencies.Add( td );
								}
							}
						}
					}

					this.VerifyCanLinkTasks( newDependencies );

					// Verify the project constraints too.
					// 
					if ( !this.VerifyProjectStart( newDependencies ) )
						return true;

					// Clear runs before re-adding so the duplicate check in AddHelper does not
					// reject reused links. A token repeated in the input still throws the
					// duplicate exception partway through the re-add.
					this.Clear( false );
					
					if ( newDependencies.Count > 0 )
					{
						int cnt = newDependencies.Count;

						// Now that arrays of dependencies that are being set are all valid,
						// set the task dependency collection to the list of new dependencies.
						// 
						for ( int i = 0; i < cnt; i++ ) 
						{
							// Only constraints are checked here, because the project start was
							// already checked against the whole new set above.
							this.AddHelper( newDependencies[i], false, Verify.Constraints, true );
						}
					}
					else if ( hadError && null != this.OwningTask )
						throw new TaskException( this.OwningTask, SR.GetString( "TaskDependenciesCollection_Exception_ParseFailed", value ) );
				}
			}

			if ( notify )
				this.NotifyPropChange( TaskPropertyIds.Dependencies );

			return true;
		}

		#endregion //Parse      

		#endregion //Methods

		#region Properties

		#region this[int index]

		/// <summary>
		/// Returns the taskDependency at the specified index.
		/// </summary>
		public TaskDependency this[int index]
		{
			get
			{
				return this.List[index] as TaskDependency;
			}
		}

		#endregion //this[int index]

		#region this[Task predecessor]

		/// <summary>
		/// Returns the dependency for the specified predecessor task, or null if there is none.
		/// </summary>
		public TaskDependency this[Task predecessor]
		{
			get
			{
				if ( null == predecessor )
					throw new ArgumentNullException("predecessor");

				int index = this.IndexOf( predecessor );

				if ( index < 0 )
					return null;

				return this[index];
			}
		}

		#endregion //this[Task predecessor]

		#region InitialCapacity

		/// <summary>
		/// Returns the preferred initial capacity of collection (2).
		/// </summary>
		protected override int InitialCapacity { get { return 2; } }

		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false;
		/// </summary>
		public override bool IsReadOnly { get { return false; } }

		#endregion //IsReadOnly		

		#endregion //Properties

		#region IEnumerable<TaskDependency> implementation

		IEnumerator<TaskDependency> IEnumerable<TaskDependency>.GetEnumerator( )
		{
			ArrayList list = this.List;
			for ( int i = 0, count = list.Count; i < count; i++ )
				yield return list[ i ] as TaskDependency;
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			IEnumerable<TaskDependency> typedEnumerable = this;
			return typedEnumerable.GetEnumerator( );
		}

		#endregion //IEnumerable<TaskDependency> implementation

		#region Base class overrides

		#region ISerializable implementation

		#region Constructor
		// needed for serialization
		//
		/// <summary>
		/// Called during deserilization to initalize the object with the serialized values.
		/// </summary>
		/// <param name="info">Used to retrieved the serialized values.</param>
		/// <param name="context">Context for deserialization.</param>
		protected TaskDependenciesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( typeof( TaskDependency ) == entry.ObjectType || entry.ObjectType.IsSubclassOf( typeof( TaskDependency ) ) )
				{					
					TaskDependency td = Utils.DeserializeProperty( entry, typeof( TaskDependency ), null ) as TaskDependency;
					td.InitCollection( this );

					// Deserialized links are added with no checks or back-references.
					// InitPredecessors resolves them later.
					if ( null != td )
						this.AddHelper( td, false, Verify.None, false );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Tag":
							this.DeserializeTag( entry );
							break;
					}
				}
			}

		}
		#endregion //Constructor

		#region GetObjectData

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		private void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each dependency is stored under its index as the entry name. The deserializing
			// constructor matches by entry type, not by name.
			for ( int i = 0, count = this.Count; i < count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[ i ] );

			this.SerializeTag( info );
		}
		#endregion //GetObjectData

		#endregion //ISerializable implementation

		#endregion //Base Class Overrides

		#region Verify

		/// <summary>
		/// This is a flags enum: All is Constraints | ProjectStartDate (1 | 2 = 3).
		/// </summary>
		[Flags]
		internal enum Verify
		{
			None = 0,
			Constraints = 1,
			ProjectStartDate = 2,
			All = 3,
		}

		#endregion //Verify
	}

	#endregion //TaskDependenciesCollection Class

}
