/*
 * Maps fields of a bound data source onto the calendar's tasks, and converts values in both
 * directions. TasksDataBinding holds one member name per TasksDataBindingPropertyIds slot. Reads
 * go through BoundPropertyGet, which fetches the raw field from the task's list object and passes
 * it to Convert; writes go through BoundPropertySet. A private TasksAdapter shows the nested task
 * tree as one flat list for the binding base class. During FullSynchronization it collects the
 * incoming tasks, which are then attached under their parents or at the root before dependencies
 * are built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region Class TasksDataBinding

	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class TasksDataBinding : DataBindingsBase
	{
		/// <summary>
		/// The calendar info supplies the task collection that every adapter, dirtying pass and
		/// synchronization step below works on.
		/// </summary>
		internal TasksDataBinding( UltraCalendarInfo calendarInfo )
			:
			base( calendarInfo, 13 )
		{
		}

		/// <summary>
		/// The adapter is built on first access and wraps OwnerCalendarInfo.Tasks from then on, so
		/// later calls reuse the same flat-list cache and pending synchronization table.
		/// </summary>
		internal override DataBoundItemsBase ItemList
		{
			get
			{
				if ( null == this.tasksAdapter )
					this.tasksAdapter = new TasksAdapter( this.OwnerCalendarInfo.Tasks );

				return this.tasksAdapter;
			}
		}

		#region TasksAdapter

		/// <summary>
		/// Exposes the hierarchical RootTasksCollection as an indexable flat list. Any call that
		/// changes the tree sets flatList to null, so the next Count, indexer or enumerator call
		/// rebuilds it.
		/// </summary>
		private class TasksAdapter : DataBoundItemsBase
		{
			private RootTasksCollection tasks;

			/// <summary>
			/// Cached depth-first view of the tree. Null means it must be rebuilt.
			/// </summary>
			private List<Task> flatList;
			/// <summary>
			/// Tasks collected during a full synchronization, keyed by Id. It stays null until the
			/// first Add_FullSynchronization call.
			/// </summary>
			private Dictionary<Guid, Task> pendingSyncList = null;

			public TasksAdapter( RootTasksCollection tasks )
			{
				this.tasks = tasks;
			}

			/// <summary>
			/// The list is built lazily. After any structural change it is rebuilt from the current
			/// tree, so indexes returned earlier may point at different tasks.
			/// </summary>
			private List<Task> FlatList
			{
				get
				{
					if ( null == this.flatList )
					{
						this.flatList = new List<Task>();
						PopulateFlatList( this.tasks, this.flatList );
					}

					return this.flatList;
				}
			}

			/// <summary>
			/// Pre-order walk: each task is added before its subtasks, and only summary tasks are
			/// descended into. For roots A (summary, children B and C) and D, the list is [A, B, C,
			/// D], so index 2 is C.
			/// </summary>
			private static void PopulateFlatList( TasksCollection tasks, List<Task> list )
			{
				for ( int i = 0, count = tasks.Count; i < count; i++ )
				{
					Task task = tasks[ i ];
					list.Add( task );
					if ( task.IsSummary )
						PopulateFlatList( task.Tasks, list );
				}
			}

			/// <summary>
			/// With dirtyEveryItem the flat cache is dropped and every task is dirtied. Without it,
			/// only the notifications run: the collection is told its data source changed and a
			/// Tasks property change is raised.
			/// </summary>
			public override void DirtyList( bool dirtyEveryItem )
			{
				if ( dirtyEveryItem )
				{
					this.flatList = null;
					this.tasks.DirtyAllTasks( false );
				}

				this.tasks.OnDataSourceChanged( null );
				this.tasks.NotifyPropChange( PropertyIds.Tasks );
			}

			/// <summary>
			/// The cache is dropped before clearing so that Count reads 0 afterward, not the stale
			/// length.
			/// </summary>
			public override void Clear()
			{
				this.flatList = null;
				this.tasks.Clear( TasksCollection.Notification.All, false, false );
			}

			/// <summary>
			/// newIndex is the root count read before the insert, not a position in the flattened
			/// tree. The cache is dropped so the new task appears in the next flat read.
			/// </summary>
			public override int Add( object value )
			{
				this.flatList = null;

				int newIndex = this.tasks.Count;
				this.tasks.InsertHelper( -1, value as Task, TasksCollection.Notification.All, false );
					
				return newIndex;
			}

			/// <summary>
			/// Counts every task at every depth, not just the roots, because it reads the flattened
			/// list.
			/// </summary>
			public override int Count
			{
				get
				{
					return this.FlatList.Count;
				}
			}

			/// <summary>
			/// The index counts across the flattened tree, as the indexer does. The task found
			/// there is removed from the collection that holds it.
			/// </summary>
			public override void RemoveAt( int index )
			{
				// The lookup happens before the cache is dropped, so the index is resolved against
				// the current flat view. The task is then located again by IndexOf within its own
				// parent collection.
				Task target = this.FlatList[ index ];
				TasksCollection parent = target.ParentCollection;
				this.flatList = null;
				parent.RemoveHelper( parent.IndexOf( target ), TasksCollection.Notification.All, false, false );
			}

			/// <summary>
			/// Indexes the flattened tree, so the same index as Count and RemoveAt use.
			/// </summary>
			public override object this[ int index ]
			{
				get
				{
					return this.FlatList[ index ];
				}
			}

			public override System.Collections.IEnumerator GetEnumerator()
			{
				return this.FlatList.GetEnumerator();
			}

			/// <summary>
			/// Tasks are only recorded here, not inserted; FullSynchronization places them once all
			/// are known. Dictionary.Add throws if two incoming tasks share the same Id.
			/// </summary>
			internal override void Add_FullSynchronization( object value )
			{
				if( null == this.pendingSyncList )
					this.pendingSyncList = new Dictionary<Guid, Task>();

				Task task = value as Task;
				this.pendingSyncList.Add( task.Id, task );
			}

			/// <summary>
			/// Read by the outer FullSynchronization after the base pass has filled it.
			/// </summary>
			internal Dictionary<Guid, Task> PendingSyncList
			{
				get
				{
					return this.pendingSyncList;
				}
			}
		}

		#endregion //TasksAdapter

		/// <summary>
		/// Gives the calendar's task collection directly, without going through the adapter or its
		/// flat cache.
		/// </summary>
		internal TasksCollection TasksCollection
		{
			get
			{
				return this.OwnerCalendarInfo.Tasks;
			}
		}

		#region TasksDataBindingProperties

		#region AllPropertiesMember

		/// <summary>
		/// Names a single data field that holds a whole task as a byte array. Convert turns it back
		/// with Task.FromBytes.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string AllPropertiesMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.AllPropertiesMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.AllPropertiesMember );
			}
		}

		#endregion //AllPropertiesMember

		#region DateTimeFormatInfo

		/// <summary>
		/// The provider is compared by reference, so assigning an equal but distinct provider still
		/// raises the change notification.
		/// </summary>
		public virtual IFormatProvider DateTimeFormatInfo
		{
			get
			{
				return this.dateTimeFormatInfo;
			}
			set
			{
				if ( value != this.dateTimeFormatInfo )
				{
					this.dateTimeFormatInfo = value;
					this.NotifyPropChange( PropertyIds.DateTimeFormatInfo );
				}
			}
		}

		#endregion //DateTimeFormatInfo

		#region DateTimeFormatString

		/// <summary>
		/// Passed to every conversion in Convert, and to the start-time helper.
		/// </summary>
		public virtual string DateTimeFormatString
		{
			get
			{
				return this.dateTimeFormatString;
			}
			set
			{
				if ( value != this.dateTimeFormatString )
				{
					this.dateTimeFormatString = value;
					this.NotifyPropChange( PropertyIds.DateTimeFormatString );
				}
			}
		}

		#endregion //DateTimeFormatString

		#region DateSerializationMode

		/// <summary>
		/// When set to SerializeDatesAsUniversalTime, BoundPropertySet converts DateTime values to
		/// UTC before writing them, and SaveTask tags streamed dates as Utc.
		/// </summary>
		public virtual DateSerializationMode DateSerializationMode
		{
			get
			{
				return dateSerializationMode;
			}
			set
			{
				if ( value != dateSerializationMode )
				{
					dateSerializationMode = value;
					this.NotifyPropChange( PropertyIds.DateSerializationMode );
				}
			}
		}

		#endregion //DateSerializationMode

		#region ShouldSerializeDateSerializationMode

		/// <summary>
		/// SerializeDatesAsLocalTime counts as the default, so only other values are persisted.
		/// </summary>
		protected bool ShouldSerializeDateSerializationMode()
		{
			return ( this.DateSerializationMode != DateSerializationMode.SerializeDatesAsLocalTime );
		}

		#endregion //ShouldSerializeDateSerializationMode

		#region ResetDateSerializationMode
		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateSerializationMode()
		{
			this.DateSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
		}

		#endregion //ResetDateSerializationMode

		#region DateDeserializationMode

		/// <summary>
		/// Passed to ConvertDateTimeHelper when the start time is read from the data source.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "ActivitiesDataBindingBase_P_DateDeserializationMode" )]
		public DateDeserializationMode DateDeserializationMode
		{
			get { return this.dateDeserializationMode; }
			set
			{
				if ( this.dateDeserializationMode != value )
				{
					this.dateDeserializationMode = value;
					this.NotifyPropChange( PropertyIds.DateDeserializationMode );
				}
			}
		}

		#endregion //DateDeserializationMode

		#region ShouldSerializeDateDeserializationMode
		/// <summary>
		/// Default is the value that is not persisted. Reset restores it.
		/// </summary>
		protected bool ShouldSerializeDateDeserializationMode()
		{
			return ( this.DateDeserializationMode != DateDeserializationMode.Default );
		}

		#endregion

		#region ResetDateDeserializationMode
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateDeserializationMode()
		{
			this.DateDeserializationMode = DateDeserializationMode.Default;
		}

		#endregion

		#region DateTimeFormatInfo

		/// <summary>
		/// Null is treated as unset, matching what ResetDateTimeFormatInfo assigns.
		/// </summary>
		protected bool ShouldSerializeDateTimeFormatInfo()
		{
			return ( this.DateTimeFormatInfo != null );
		}

		#endregion //DateTimeFormatInfo

		#region DateTimeFormatString

		/// <summary>
		/// Null is treated as unset. An empty string is non-null, so it is still persisted.
		/// </summary>
		protected bool ShouldSerializeDateTimeFormatString()
		{
			return (this.DateTimeFormatString != null);
		}

		#endregion //DateTimeFormatString

		#region ResetDateTimeFormatInfo

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateTimeFormatInfo()
		{
			this.DateTimeFormatInfo = null;
		}

		#endregion //ResetDateTimeFormatInfo

		#region ResetDateTimeFormatString

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDateTimeFormatString()
		{
			this.DateTimeFormatString = null;
		}

		#endregion //ResetDateTimeFormatString

		#region ConstraintDateTimeMember

		/// <summary>
		/// Read as a DateTime in Convert, with the same format string and provider as the other
		/// fields.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string ConstraintDateTimeMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.ConstraintDateTimeMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.ConstraintDateTimeMember );
			}
		}

		#endregion //ConstraintDateTimeMember

		#region ConstraintMember

		/// <summary>
		/// Read as an int and mapped to TaskConstraint in Convert.
		/// </summary>
		[DefaultValue( null )]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		public string ConstraintMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.ConstraintMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.ConstraintMember );
			}
		}

		#endregion //ConstraintMember
		
		#region DeadlineMember

		/// <summary>
		/// Read as a DateTime in Convert.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string DeadlineMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.DeadlineMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.DeadlineMember );
			}
		}

		#endregion //DeadlineMember

		#region MilestoneMember

		/// <summary>
		/// Read as a bool in Convert.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string MilestoneMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.MilestoneMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.MilestoneMember );
			}
		}

		#endregion //MilestoneMember
		
		#region NotesMember

		/// <summary>
		/// Read as a string in Convert.
		/// </summary>
		[DefaultValue( null )]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		public string NotesMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.NotesMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.NotesMember );
			}
		}

		#endregion //NotesMember
		
		#region PercentCompleteMember

		/// <summary>
		/// Read as a float in Convert.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string PercentCompleteMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.PercentCompleteMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.PercentCompleteMember );
			}
		}

		#endregion //PercentCompleteMember

		#region NameMember

		/// <summary>
		/// One of the three required members checked by IsRequired. A null or DBNull name value
		/// raises the task data error.
		/// </summary>
		[DefaultValue( null )]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		public string NameMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.NameMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.NameMember );
			}
		}

		#endregion //NameMember

		#region IdMember

		/// <summary>
		/// Converted to a Guid in Convert, but FromBoundPropId has no case for it and maps it to
		/// None.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string IdMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.IdMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.IdMember );
			}
		}
		#endregion //IdMember

		#region ParentTaskIdMember
		
		/// <summary>
		/// Converted to a Guid. FullSynchronization uses the parent id to attach incoming tasks
		/// under another incoming task.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string ParentTaskIdMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.ParentTaskIdMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.ParentTaskIdMember );
			}
		}

		#endregion //ParentTaskIdMember

		#region ProjectKeyMember

		/// <summary>
		/// Read as a string in Convert.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string ProjectKeyMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.ProjectKeyMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.ProjectKeyMember );
			}
		}

		#endregion //ProjectKeyMember

		#region DurationMember

		/// <summary>
		/// Required member, read as a TimeSpan in Convert.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string DurationMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.DurationMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.DurationMember );
			}
		}

		#endregion //DurationMember

		#region StartDateTimeMember

		/// <summary>
		/// Required member. Unlike the other date fields, it is read through ConvertDateTimeHelper,
		/// which honors both serialization modes.
		/// </summary>
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( null )]
		public string StartDateTimeMember
		{
			get
			{
				return this.GetPropertyName( TasksDataBindingPropertyIds.StartDateTimeMember );
			}
			set
			{
				this.SetPropertyName( value, TasksDataBindingPropertyIds.StartDateTimeMember );
			}
		}

		#endregion //StartDateTimeMember

		#endregion //TasksDataBindingProperties

		#region Methods

		/// <summary>
		/// True as soon as any slot has a non-null, non-empty member name. A null PropertyNames
		/// array counts as none set.
		/// </summary>
		private bool IsMemberPropertySet
		{
			get
			{
				String[] propertyNames = this.PropertyNames;
				int count = propertyNames == null ? 0 : propertyNames.Length;

				for ( int i = 0; i < count; i++ )
				{
					if ( !String.IsNullOrEmpty( propertyNames[ i ] ) )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Only Name, StartDateTime and Duration are required. A null or DBNull value in one of
		/// them makes BoundPropertyGet raise TaskDataError.
		/// </summary>
		internal bool IsRequired( TasksDataBindingPropertyIds propId )
		{
			switch ( propId )
			{
				case TasksDataBindingPropertyIds.NameMember:
				case TasksDataBindingPropertyIds.StartDateTimeMember:
				case TasksDataBindingPropertyIds.DurationMember:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The enum value is used directly as the array index, so every TasksDataBindingPropertyIds
		/// value used here must fall inside PropertyNames.
		/// </summary>
		private string GetPropertyName( TasksDataBindingPropertyIds propId )
		{
			return this.PropertyNames[ ( int )propId ];
		}

		/// <summary>
		/// Member names are compared case-insensitively. For example, changing "Name" to "NAME" is
		/// a no-op. Cached bound values of every task, subtasks included, are dirtied whenever the
		/// mapping changes.
		/// </summary>
		private void SetPropertyName( string name, TasksDataBindingPropertyIds propId )
		{
			// The name is normalized by StripMember first, so the comparison below sees the
			// cleaned form.
			string newPropName = DataBindingUtils.StripMember( name );
			string oldPropName = this.PropertyNames[ ( int )propId ];
			if ( !string.Equals( newPropName, oldPropName, StringComparison.InvariantCultureIgnoreCase ) )
			{
				this.PropertyNames[ ( int )propId ] = newPropName;
				// Descriptors are rebuilt before tasks are dirtied, so recomputed values read
				// through the new mapping.
				this.InitializePropertyDescriptors();
				
				// Without an owner there are no tasks to dirty, but the change notification still
				// fires.
				if ( this.OwnerCalendarInfo != null )
				{
					DirtyBoundValues( this.OwnerCalendarInfo.Tasks, propId );
				}
				
				this.NotifyPropChange( propId );
			}
		}

		/// <summary>
		/// Walks the same pre-order path as PopulateFlatList, descending only into summary tasks,
		/// and dirties the one property on each task.
		/// </summary>
		private static void DirtyBoundValues( TasksCollection tasksCollection, TasksDataBindingPropertyIds propId )
		{
			for ( int i = 0; i < tasksCollection.Count; i++ )
			{
				var task = tasksCollection[ i ];
				task.DirtyBoundPropertyValue( propId );
				if ( task.IsSummary )
					DirtyBoundValues( task.Tasks, propId );
			}
		}

		/// <summary>
		/// Translates a binding slot into the matching per-task bound property. Any id without a
		/// case, IdMember included, yields None.
		/// </summary>
		internal static TaskBoundPropertyIds FromBoundPropId( TasksDataBindingPropertyIds propId )
		{
			switch ( propId )
			{
				case TasksDataBindingPropertyIds.AllPropertiesMember:
					return TaskBoundPropertyIds.All;
				case TasksDataBindingPropertyIds.DurationMember:
					return TaskBoundPropertyIds.Duration;
				case TasksDataBindingPropertyIds.NameMember:
					return TaskBoundPropertyIds.Name;
				case TasksDataBindingPropertyIds.StartDateTimeMember:
					return TaskBoundPropertyIds.StartDateTime;
				case TasksDataBindingPropertyIds.ParentTaskIdMember:
					return TaskBoundPropertyIds.ParentTaskId;
				case TasksDataBindingPropertyIds.ProjectKeyMember:
					return TaskBoundPropertyIds.ProjectKey;
				case TasksDataBindingPropertyIds.ConstraintMember:
					return TaskBoundPropertyIds.Constraint;
				case TasksDataBindingPropertyIds.ConstraintDateTimeMember:
					return TaskBoundPropertyIds.ConstraintDateTime;
				case TasksDataBindingPropertyIds.DeadlineMember:
					return TaskBoundPropertyIds.Deadline;
				case TasksDataBindingPropertyIds.MilestoneMember:
					return TaskBoundPropertyIds.Milestone;
				case TasksDataBindingPropertyIds.NotesMember:
					return TaskBoundPropertyIds.Notes;
				case TasksDataBindingPropertyIds.PercentCompleteMember:
					return TaskBoundPropertyIds.PercentComplete;
				default:
					return TaskBoundPropertyIds.None;
			}
		}

		/// <summary>
		/// Returns false and leaves value as DBNull when there is no binding list, no descriptor
		/// for the slot, or the descriptor read throws. Otherwise the result is whatever Convert
		/// reports.
		/// </summary>
		internal bool BoundPropertyGet( Task task, TasksDataBindingPropertyIds propId, out object value )
		{
			value = DBNull.Value;

			if ( this.BindingList == null )
				return false;

			IDataBoundItem iii = task;
			// A null task gives a null list object, which is handed to the descriptor as it is.
			object listObject = iii != null ? iii.ListObject : null;

			UltraCalendarInfo calendarInfo = this.OwnerCalendarInfo;

			PropertyDescriptor descriptor = this.PropertyDescriptors[ ( int )propId ];
			if ( descriptor == null )
			{
				// no data source object or no relation defined
				return false;
			}

			object rawValue = null;
			try
			{
				rawValue = descriptor.GetValue( listObject );
			}
			catch
			{
				// There are no data items for the currently binding to column!
				return false;
			}

			// The error check only runs for required members, and is skipped for tasks that took
			// their data from the all-properties blob.
			if ( rawValue == null || rawValue == DBNull.Value )
			{
				if ( !task.usedAllProperties && this.IsRequired( propId ) )
				{
					string message = SR.GetString( "TasksDataBinding_TaskDataError_DialogMessage" );
					// The event args start from the current ShowErrorMessageBox flag, and a
					// handler may change ShowMessageBox before it is read below.
					TaskDataErrorEventArgs e = new TaskDataErrorEventArgs( task, propId, this.ShowErrorMessageBox, this.PropertyNames[ ( int )propId ], rawValue, message );
					this.OwnerCalendarInfo.OnTaskDataError( e );

					if ( e.ShowMessageBox )
					{
						// The flag is cleared before showing, so later errors start with
						// ShowMessageBox false and the box appears only once unless the flag is
						// set again.
						this.ShowErrorMessageBox = false;
						UltraMessageBox.UltraMessageBoxManager.Show( message, SR.GetString( "TasksDataBinding_TaskDataError_DialogTitle" ) );
					}
				}
			}

			// A null or DBNull raw value still reaches Convert, which returns false with value
			// left as DBNull.
			return this.Convert( rawValue, propId, out value );
		}

		/// <summary>
		/// Converts a raw data-source value into the type its slot needs. A null or DBNull input,
		/// or a slot with no case, returns false with value set to DBNull.
		/// </summary>
		internal bool Convert( object rawValue, TasksDataBindingPropertyIds propId, out object value )
		{
			value = DBNull.Value;
			bool success = false;
			// Culture stays null for every conversion. Only the format string and provider are
			// passed.
			CultureInfo culture = null;

			String dateTimeFormatString = this.DateTimeFormatString;
			IFormatProvider dateTimeFormatInfo = this.DateTimeFormatInfo;

			if ( rawValue != DBNull.Value && rawValue != null )
			{
				object var;
				byte[] blob;

				switch ( propId )
				{
					case TasksDataBindingPropertyIds.StartDateTimeMember:
						value = DataBindingsBase.ConvertDateTimeHelper( 
							rawValue,
							this.DateSerializationMode,
							this.DateDeserializationMode,
							dateTimeFormatString,
							dateTimeFormatInfo );
						// Success depends only on the helper returning a DateTime.
						success = value is DateTime;
						break;
					case TasksDataBindingPropertyIds.DurationMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( TimeSpan ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.NameMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( string ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.ProjectKeyMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( string ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.ParentTaskIdMember:
					case TasksDataBindingPropertyIds.IdMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( Guid ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.ConstraintMember:
						var = DataBindingUtils.DataBindConvert( rawValue, typeof( int ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						// Any failed conversion or undefined number becomes TaskConstraint.None.
						// For example, a raw "2" defined in TaskConstraint keeps that member,
						// while 999 becomes None; success still reflects only the int conversion.
						value = ( TaskConstraint )( success && var is int && Enum.IsDefined( typeof( TaskConstraint ), var ) ? ( int )( TaskConstraint )var : ( int )TaskConstraint.None );
						break;
					case TasksDataBindingPropertyIds.ConstraintDateTimeMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( DateTime ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.DeadlineMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( DateTime ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.MilestoneMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( bool ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.NotesMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( string ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.PercentCompleteMember:
						value = DataBindingUtils.DataBindConvert( rawValue, typeof( float ), culture, dateTimeFormatString, dateTimeFormatInfo, out success );
						break;
					case TasksDataBindingPropertyIds.AllPropertiesMember:
						// Only a byte array is accepted. Any other raw type gives null and false.
						blob = rawValue as byte[];
						value = blob != null ? Task.FromBytes( blob ) : null;
						success = value is Task;
						break;
				}
			}

			return success;
		}

		/// <summary>
		/// Writes one value back to the task's list object. Returns false for a null or disposed
		/// task, a task without a list object, a slot without a descriptor, or a SetValue that
		/// throws.
		/// </summary>
		internal bool BoundPropertySet( Task task, TasksDataBindingPropertyIds propId, object value )
		{
			if ( task == null || task.Disposed )
			{
				return false;
			}

			IDataBoundItem iii = task;
			object listObject = iii.ListObject;
			if ( listObject == null )
			{
				return false;
			}

			PropertyDescriptor descriptor = this.PropertyDescriptors[ ( int )propId ];
			if ( descriptor != null )
			{
				// Data source wiring is switched off around the write. The finally block switches
				// it back on and ends the edit on every exit, including the early return on
				// failure.
				this.WireDataSource( false );
				DataBindingsBase.BeginEdit( listObject );
				try
				{
					// Only DateTime values are shifted, and only in universal mode. Other modes
					// write the value as given.
					if ( this.DateSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime && value is DateTime )
						value = ( ( DateTime )value ).ToUniversalTime();

					// Null becomes DBNull, so clearing a field stores a database null.
					if ( value == null )
						value = DBNull.Value;
					try
					{
						descriptor.SetValue( listObject, value );
					}
					catch
					{
						return false;
					}

					return true;
				}
				finally
				{
					DataBindingsBase.EndEdit( listObject );
					this.WireDataSource( true );
				}

			}

			return false;
		}

		/// <summary>
		/// Member names, any non-default date setting, or base state are enough to persist the
		/// object.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return ( this.IsMemberPropertySet
				|| this.ShouldSerializeDateSerializationMode()
				|| this.ShouldSerializeDateDeserializationMode()
				|| this.ShouldSerializeDateTimeFormatInfo()
				|| this.ShouldSerializeDateTimeFormatString()
				|| base.ShouldSerialize()
				);
		}

		/// <summary>
		/// Resets the four date settings, then defers to the base class. Member names are not
		/// cleared here.
		/// </summary>
		public override void Reset()
		{
			ResetDateSerializationMode();
			ResetDateDeserializationMode();
			ResetDateTimeFormatString();
			ResetDateTimeFormatInfo();
			base.Reset();
		}

		internal byte[] SaveTask( Task task )
		{
			// Universal mode tags dates as Utc; every other mode tags them Unspecified. The second
			// argument marks the save as going to the data source.
			TasksDataBindingStreamingContext context = new TasksDataBindingStreamingContext(
				this.DateSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime ? DateTimeKind.Utc : DateTimeKind.Unspecified, true );

			return task.Save( context );
		}

		#endregion //Methods

		#region Private Methods

		/// <summary>
		/// Always throws, so the binding never builds item property descriptors through this path.
		/// </summary>
		protected override System.ComponentModel.PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			throw new Exception( SR.GetString( "LE_AppointmentsDataBinding_CannotBind" ) );
		}

		internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
		{
			// Each bound row becomes a new Task holding its list index and row object. DirtyItem's
			// result tells the caller whether the row gives a valid task.
			var task = new Task( listIndex, listObject );
			IDataBoundItem dataBoundItem = task;
			isValidItem = dataBoundItem.DirtyItem( this.OwnerCalendarInfo, true );

			return dataBoundItem;
		}

		/// <summary>
		/// Clears every task once the data source goes away.
		/// </summary>
		protected internal override void OnDataSourceRemoved()
		{
			var calendarInfo = this.OwnerCalendarInfo;
			if ( calendarInfo != null )
				calendarInfo.Tasks.Clear( TasksCollection.Notification.All, false, false );
		}

		/// <summary>
		/// Runs the base synchronization, then places the tasks the adapter collected, then
		/// rebuilds the flat id table and the dependencies. Nothing happens without an owner's task
		/// collection.
		/// </summary>
		protected override void FullSynchronization( System.Collections.IList itemList, System.Collections.IList boundList )
		{
			var calendarInfo = this.OwnerCalendarInfo;
			TasksCollection collection = calendarInfo != null ? calendarInfo.Tasks : null;

			if ( null == collection )
				return;

			Dictionary<Guid, Task> pendingSyncList = this.tasksAdapter != null ? 
				this.tasksAdapter.PendingSyncList : null;

			// Entries left from an earlier pass are dropped, so only tasks added during this pass
			// are placed.
			if ( null != pendingSyncList && pendingSyncList.Count > 0 )
				pendingSyncList.Clear(); //Clear pending operations!

			base.FullSynchronization( itemList, boundList );

			// Read again because the adapter may first be created during the base call, since
			// ItemList builds it lazily.
			pendingSyncList = this.tasksAdapter != null ? 
				this.tasksAdapter.PendingSyncList : null;

			if ( null != pendingSyncList )
			{
				foreach ( Task task in pendingSyncList.Values)
				{
					Task parentTask = null;
					TasksCollection tasks = null;
					Guid? parentId = task.GetParentTaskId( calendarInfo );

					// A parent is used only if its id is non-empty and belongs to another task in
					// this same pending batch. Otherwise the task goes to the root collection.
					if ( parentId.HasValue && !parentId.Value.Equals( Guid.Empty ) 
						&& pendingSyncList.TryGetValue( parentId.Value, out parentTask ) )
					{
						tasks = parentTask.Tasks;
					}
					else
						tasks = collection;

					// Dictionary enumeration order is not guaranteed, so a child can be inserted
					// into its parent's Tasks before the parent itself is inserted.
					tasks.InsertHelper( -1, task, TasksCollection.Notification.All, false );
				}
			}

			Dictionary<Guid, Task> tasksTable = new Dictionary<Guid, Task>( 0 );

			// The id table is filled from the whole tree, including the tasks just placed, before
			// dependencies are resolved against it.
			collection.InitializeFlatTaskTable( ref tasksTable );
			collection.InitializeTaskDependencies( tasksTable );
		}

		#endregion //Private Methods

		#region Member Variables

		private TasksAdapter	tasksAdapter;

		private string			dateTimeFormatString;
		private IFormatProvider	dateTimeFormatInfo;
		private DateSerializationMode dateSerializationMode;
		private DateDeserializationMode dateDeserializationMode;
		#endregion //Member Variables
	}
	#endregion //Class TasksDataBinding

	#region Class TasksDataBindingStreamingContext

	/// <summary>
	/// Carries the date kind and the data-source flag into Task.Save. SaveTask sets both.
	/// </summary>
	internal class TasksDataBindingStreamingContext
	{
		internal TasksDataBindingStreamingContext( DateTimeKind dateSerializationMode, bool serializingToDataSource )
		{
			this.DateSerializationMode = dateSerializationMode;
			this.SerializingToDataSource = serializingToDataSource;
		}

		internal DateTimeKind DateSerializationMode;
		internal bool SerializingToDataSource;
	}

	#endregion //Class TasksDataBindingStreamingContext

	#region Class TaskDataInitializedEventArgs

	/// <summary>
	/// Carries the task whose data has been initialized.
	/// </summary>
	public class TaskDataInitializedEventArgs : EventArgs
	{
		internal TaskDataInitializedEventArgs( Task task )
		{
			this.task = task;
		}

		public Task Task
		{
			get
			{
				return this.task;
			}
		}

		private Task task;
	}

	#endregion //Class TaskDataInitializedEventArgs

	#region Class TaskDataErrorEventArgs

	/// <summary>
	/// Adds the failing task and binding slot to the base error data of member name, bound value
	/// and message.
	/// </summary>
	public class TaskDataErrorEventArgs : DataErrorEventArgsBase
	{
		internal TaskDataErrorEventArgs( Task task, TasksDataBindingPropertyIds propertyId, bool showMessageBox, string memberName, object boundValue, string message )
			:
			base( showMessageBox, memberName, boundValue, message )
		{
			this.task = task;
			this.propertyId = propertyId;
		}

		public Task Task
		{
			get
			{
				return this.task;
			}
		}

		public TasksDataBindingPropertyIds PropertyId
		{
			get
			{
				return this.propertyId;
			}
		}

		private Task task;
		/// <summary>
		/// Starts as None, but the constructor always overwrites it.
		/// </summary>
		private TasksDataBindingPropertyIds propertyId = TasksDataBindingPropertyIds.None;
	}

	#endregion //Class TaskDataErrorEventArgs
}
