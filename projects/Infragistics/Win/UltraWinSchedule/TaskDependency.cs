/*
 * Models a link from a dependent task to its predecessor task. It keeps both a direct Task
 * reference and the predecessor's Guid, so the link can be rebuilt after deserialization or
 * cloning, when only the id is known. The reference is resolved lazily through the owning
 * collection's task and its calendar info, or eagerly from a flat id table. Serialization writes
 * the id, a non-default dependency type and the tag. Dependency types convert to and from
 * localized short display strings looked up by resource key. Two nested helpers serve the reverse
 * direction: DependentTaskInfo pairs a dependent task with its type, and DependentList holds one
 * predecessor's dependents and recomputes earliest and latest durations whenever entries are
 * added, removed or cleared.
 */
#region Using directives

using System;

using System.Collections.Generic;
using Runtime = System.Runtime;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

using r = Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents a dependency of a <see cref="Task"/> on another <see cref="Task"/>
    /// </summary>
    [Serializable]
    public class TaskDependency: Infragistics.Shared.SubObjectBase, ISerializable
    {
        #region Private Members
        /// <summary>
        /// Resolved predecessor; it may be null while predecessorId still holds the id to resolve
        /// from.
        /// </summary>
        private Task predecessor;
        private TaskDependencyType dependencyType;

        /// <summary>
        /// Owning collection, reached by the Predecessor getter to find the owning task and from
        /// there the calendar's task id table.
        /// </summary>
        private TaskDependenciesCollection collection;
        /// <summary>
        /// Default dependency type, the same value ShouldSerializeDependencyType compares against
        /// to decide whether the type is persisted.
        /// </summary>
        internal const TaskDependencyType defaultDependencyType = TaskDependencyType.FinishToStart;

        /// <summary>
        /// Null means no predecessor id is known, in which case neither the Predecessor getter nor
        /// InitPredecessor can resolve a task.
        /// </summary>
        private Guid? predecessorId;

        #endregion // Private Members

        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="TaskDependency"/>
        /// </summary>
        internal TaskDependency()
        {
        }

        /// <summary>
        /// Both the collection and the predecessor are required. The predecessor's Id is captured
        /// so the link survives serialization and cloning, which carry only the id.
        /// </summary>
        internal TaskDependency( TaskDependenciesCollection collection,
            Task predecessor, TaskDependencyType dependencyType )
        {
            if ( null == predecessor )
                throw new ArgumentNullException( "predecessor" );

            if ( null == collection )
                throw new ArgumentNullException( "collection" );
            this.collection = collection;

            this.predecessor = predecessor;

            this.predecessorId = this.predecessor.Id;

            this.dependencyType = dependencyType;
        }
        #endregion // Constructors		

		#region InitCollection

        /// <summary>
        /// Used for dependencies built by the parameterless or deserialization constructors, which
        /// have no collection until one is assigned here.
        /// </summary>
        internal void InitCollection( TaskDependenciesCollection collection )
        {
            this.collection = collection;
        }

		#endregion // InitCollection

		#region Predecessor

		/// <summary>
		/// Task predecessor.
		/// </summary>
		public Task Predecessor
		{
			get
			{
				// Lazy resolution runs only while the reference is unset and an id exists. If the
				// owning task or its calendar info is absent, the getter returns null and tries
				// again on the next call.
				if ( null == this.predecessor && this.predecessorId.HasValue )
				{
					Task owningTask = this.collection.OwningTask;
					UltraCalendarInfo ci = null != owningTask ? owningTask.CalendarInfo : null;
					RootTasksCollection rootTasksColl = null != ci ? ci.Tasks : null;
					if ( null != rootTasksColl )
						rootTasksColl.TaskIdTable.TryGetValue( this.predecessorId.Value, out this.predecessor );
				}

				return this.predecessor;
			}
		}

		#endregion // Predecessor

		#region PredecessorId

		internal Guid PredecessorId
		{
			get
			{
				return this.predecessorId.HasValue ? this.predecessorId.Value : Guid.Empty;
			}
		}

		#endregion // PredecessorId

		#region InitPredecessor

        internal bool InitPredecessor( Dictionary<Guid, Task> flatTaskTable )
		{
            if ( this.predecessorId == null )
                return false;

            // TryGetValue writes to the field even on a miss, so a failed lookup leaves
            // predecessor null and the method returns false.
            bool success = flatTaskTable.TryGetValue( this.predecessorId.Value, out this.predecessor );

            return success;
		}

		#endregion // InitPredecessor

		#region DependencyType

		/// <summary>
		/// Type of the dependency.
		/// </summary>
		/// <p class="body">Type of the dependency determines the dependency of the start/end dates of the dependent (the <see cref="Task"/> that is containing this <see cref="TaskDependency"/>). <b>For example an end-to-start dependency sets the dependent's start date to the predecessor's end date.</b></p>
		public TaskDependencyType DependencyType
		{
			get
			{
				return this.dependencyType;
			}
			internal set
			{
				this.dependencyType = value;
			}
		}

        /// <summary>
        /// Returns true if the <see cref="DependencyType"/> property will be persisted in the layout.
        /// </summary>
        protected internal bool ShouldSerializeDependencyType()
        {
            // Only a non-FinishToStart type is persisted; a stored FinishToStart is simply omitted
            // from the serialized data.
            return TaskDependencyType.FinishToStart != this.dependencyType;
        }

		#endregion // DependencyType

		#region Clone

		internal TaskDependency Clone( TaskDependenciesCollection collection )
		{
			TaskDependency retVal = new TaskDependency( );
			retVal.collection = collection;

			// A resolved predecessor's current Id is preferred over the stored id. The clone
			// shares the same Task object and tag value rather than copies of them.
			retVal.predecessorId = null != this.predecessor ? (Guid?)this.predecessor.Id : this.predecessorId;

			retVal.predecessor = this.predecessor;
			retVal.dependencyType = this.dependencyType;
			retVal.tagValue = this.tagValue;

			return retVal;
		}

		#endregion // Clone

		#region GetDisplayString & Parse
		internal static string GetDisplayString( TaskDependencyType dependencyType )
		{
			return GetDisplayString( dependencyType, false );
		}

		internal static string GetDisplayString( TaskDependencyType dependencyType, bool full )
		{
			// The resource key embeds the enum name; for FinishToStart it becomes
			// "TaskDependencyType_FinishToStart_DisplayText_Short".
			string shortText = string.Format( "TaskDependencyType_{0}_DisplayText_Short", dependencyType );
			string shortStr = r.SR.GetString( shortText );

			if ( full )
			{
				string longText = string.Format( "TaskDependencyType_{0}_DisplayText_Long", dependencyType );
				string longStr = r.SR.GetString( longText );

				// The full form is the long text followed by the short text in parentheses, for
				// example "Long (Short)".
				return string.Format( "{0} ({1})", longStr, shortStr );
			}
			else
				return shortStr;
		}

		/// <summary>
		/// Reverse of GetDisplayString, but only short display strings are matched. It returns null
		/// when no enum value's short text matches.
		/// </summary>
		internal static TaskDependencyType? Parse( string value )
		{
			Array enumValues = Enum.GetValues( typeof( TaskDependencyType ) );
			for ( int i = 0; i < enumValues.Length; i++ )
			{
				TaskDependencyType type = (TaskDependencyType)enumValues.GetValue( i );

				string shortText = string.Format( "TaskDependencyType_{0}_DisplayText_Short", type );
				string shortStr = r.SR.GetString( shortText );

				// Matching ignores case and uses the invariant culture, so "fs" and "FS" find the
				// same type.
				if ( string.Equals( shortStr, value, StringComparison.InvariantCultureIgnoreCase ) )
				{
					return type;
				}
			}

			return null;
		}
		#endregion // GetDisplayString & Parse

		#region ToString

		/// <summary>
		/// Overridden. 
		/// </summary>
		/// <returns>Returns a string representing the object.</returns>
		public override string ToString()
		{
			Task predecessor = this.Predecessor;

			if ( null != predecessor )
				return string.Format( "'{0}' - {1}", predecessor.Name, this.dependencyType );

			return base.ToString( );
		}

		#endregion // ToString

		#region ISerializable

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskDependency"/> class by de-serializing the specified 
		/// <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info">The information.</param>
		/// <param name="context">The context.</param>
		protected TaskDependency(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator siEnum = info.GetEnumerator();
			while (siEnum.MoveNext())
			{
				SerializationEntry se = siEnum.Current;

				switch (se.Name)
				{
					case "PredecessorId":
						// Entries are matched by name and in any order; unknown names are ignored.
						this.predecessorId = (Guid?)Utils.DeserializeProperty( se, typeof( Guid ), Guid.Empty );
						break;
					case "DependencyType":
						this.dependencyType = (TaskDependencyType)Utils.DeserializeProperty( se, typeof( TaskDependencyType ), TaskDependencyType.FinishToStart);
						break;
					case "Tag":
						DeserializeTag(se);
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The information.</param>
		/// <param name="context">The context.</param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The id is always written, even when it is null, so deserialization can restore the
			// link.
			Utils.SerializeProperty( info, "PredecessorId", this.predecessorId );

			if ( this.ShouldSerializeDependencyType() )
				Utils.SerializeProperty( info, "DependencyType", this.dependencyType );

			if ( this.ShouldSerializeTag() )
				SerializeTag( info, "Tag" );
		}
		#endregion // ISerializable

        #region DependentTaskInfo
        /// <summary>
        /// One entry in a predecessor's list of dependents, recording which task depends on it and
        /// how.
        /// </summary>
        internal class DependentTaskInfo
        {
            #region Private Variables

            Task dependent;
            TaskDependencyType dependencyType;

            #endregion // Private Variables

            #region Constructor

            internal DependentTaskInfo(Task dependent, TaskDependencyType dependencyType )
            {
                this.dependent = dependent;
                this.dependencyType = dependencyType;
            }
            #endregion // Constructor

            #region Dependent
            internal Task Dependent
            {
                get 
                {
                    return this.dependent;
                }	
            } 
            #endregion // Dependent

            #region DependencyType
            internal TaskDependencyType DependencyType
            {
                get 
                {
                    return this.dependencyType;
                }	
            } 
            #endregion // DependencyType

            #region SetDependent
            internal void SetDependent(Task dependent)
            {
                this.dependent = dependent;
            } 
            #endregion // SetDependent
        
            #region Methods

			#region Remove
			/// <summary>
			/// Remove all occurrences of the specified dependent task from the list
			/// </summary>
			/// <param name="list">The list to remove the entries from.</param>
			/// <param name="dependent">The dependent task whose entries are removed.</param>
            internal static void Remove( List<DependentTaskInfo> list, Task dependent )
            {
                if ( list == null || dependent == null )
                    return;

                int num = list.Count;

				// go backwards through the list, removing all occurances of dependent
                for ( int i = num - 1 ; i >= 0; --i )
                {
	                // Entries are compared with Equals, so all entries for the task are removed,
	                // not just the first.
	                if ( list[i].Dependent.Equals( dependent ) )
	                {
		                list.RemoveAt(i);
	                }
                }

            }
			#endregion // Remove

            #region ToString
            /// <summary>
            /// Overridden. 
            /// </summary>
            /// <returns>Returns a string representing the object.</returns>
            public override string ToString()
            {
                Task dependent = this.Dependent;

                if (null != dependent)
                    return string.Format("'{0}' - {1}", dependent.Name, this.dependencyType);

                return base.ToString();
            }
            #endregion // ToString

            #endregion // Methods
        } 
        #endregion // DependentTaskInfo

        #region DependentList
        /// <summary>
        /// The dependents of a single predecessor. Add, Remove and Clear hide the List methods, so
        /// calls made through a List&lt;DependentTaskInfo&gt; reference reach the base methods and
        /// skip the range update.
        /// </summary>
        internal class DependentList: List<DependentTaskInfo>
        {
			#region Private Variables

			Task predecessor;
            TimeSpan earliest = TimeSpan.Zero;
            TimeSpan latest = TimeSpan.Zero;

			#endregion // Private Variables

			#region Constructor

			internal DependentList( Task predecessor )
			{
				this.predecessor = predecessor;
			}

			#endregion // Constructor

			#region UpdateRange

			/// <summary>
			/// FinishToFinish and StartToStart entries are ignored. Earliest becomes the duration
			/// of the StartToFinish dependent with the earliest start. Latest comes from the
			/// FinishToStart dependent with the latest end. Both
			/// stay zero when no entry matches.
			/// </summary>
			internal void UpdateRange()
			{
				// Both values are reset first, so a list with no StartToFinish or FinishToStart
				// entries reports zero for each.
				this.earliest = TimeSpan.Zero;
				this.latest = TimeSpan.Zero;

				Task predecessor = this.predecessor;

				TimeSpan predecessorDuration = predecessor.Duration;

				Task earliestTask = null;
				Task latestTask = null;

				int count = this.Count;
				for ( int i = 0; i < count; i++ )
				{
					DependentTaskInfo info = this[i];

					TaskDependencyType depType = info.DependencyType;

					if ( TaskDependencyType.FinishToFinish != depType && TaskDependencyType.StartToStart != depType )
					{
						Task dependent = info.Dependent;

						DateTime dependentStartDate = dependent.StartDateTime;
						DateTime dependentEndDate = dependent.EndDateTime;
						TimeSpan dependentDuration = dependentEndDate.Subtract( dependentStartDate );

						if ( TaskDependencyType.StartToFinish == depType )
						{
							// The strict comparison keeps the first dependent found when start
							// times tie. Example: dependents starting at 9:00 lasting 2h and at
							// 8:00 lasting 3h give Earliest = 3h.
							if ( null == earliestTask || dependentStartDate < earliestTask.StartDateTime )
								earliestTask = dependent;
						}
						else if ( TaskDependencyType.FinishToStart == depType )
						{
							// Likewise the first dependent with the latest end wins ties. Latest
							// is that task's Duration, not the predecessor's.
							if ( null == latestTask || dependentEndDate > latestTask.EndDateTime )
								latestTask = dependent;
						}
					}
				}

				if ( null != earliestTask )
					this.earliest = earliestTask.Duration;

				if ( null != latestTask )
					this.latest = latestTask.Duration;
			}

			#endregion // UpdateRange

            #region Earliest

            internal TimeSpan Earliest
            {
                get
                {
                    return this.earliest;
                }
            } 
            #endregion // Earliest

            #region Latest

            internal TimeSpan Latest
            {
                get
                {
                    return this.latest;
                }
            } 
            #endregion // Latest

            #region Overrides

#region Add

			public new void Add( DependentTaskInfo info )
			{
				// The dependent's cached time values are cleared before the list changes, and the
				// range is recomputed after, so Earliest and Latest reflect the new entry.
				Task.ClearCachedTimeProperties( info.Dependent );
				base.Add( info );
				this.UpdateRange( );
			}

#endregion // Add

#region Remove

			public new bool Remove( DependentTaskInfo info )
			{
				Task.ClearCachedTimeProperties( info.Dependent );
				// The range is recomputed even if the entry was not present, and the base result
				// is passed through.
				bool retVal = base.Remove( info );
				this.UpdateRange( );
				return retVal;
			}

#endregion // Remove

#region Clear

			public new void Clear( )
			{
				base.Clear( );
				// Recomputing on an empty list returns Earliest and Latest to zero.
				this.UpdateRange( );
			}

#endregion // Clear

			#endregion // Overrides
        } 
        #endregion // DependentList
    }
}
