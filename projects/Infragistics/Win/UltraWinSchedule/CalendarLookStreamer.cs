using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Provides the serialization support for the CalendarLook of an UltraCalendar control
    /// </summary>
    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CalendarLookStreamer : ISerializable
    {
        #region Headers

        #region serializeCount

        private const string serializeCount = "Count";

        #endregion //serializeCount

        #endregion //Headers

        #region Member Variables
            private UltraCalendarLook			owningCalendarLook;
            private YearLook[]                  deserializedYearLooks;
            #endregion // Member Variables

            #region Constructor
            internal CalendarLookStreamer(UltraCalendarLook owningCalendarLook)
            {
                this.owningCalendarLook = owningCalendarLook;
            }
            /// <summary>
            /// Deserialization constructor.
            /// </summary>
            protected CalendarLookStreamer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
				int iLoadedYearLooks = 0;
				foreach(System.Runtime.Serialization.SerializationEntry serEntry in info)
				{
					// YearLook entries are recognized by their object type, not their name,
					// because their names are year numbers and cannot be known in advance.
					if(serEntry.ObjectType == typeof(YearLook))
					{
						YearLook deserializedYearLook = (YearLook)Utils.DeserializeProperty(serEntry, typeof(YearLook), null);
						// The array is sized only when the "Count" entry is read, so this write
						// depends on "Count" being enumerated before any YearLook entry. The
						// counter gives each YearLook the next slot in the order the entries were
						// read.
						deserializedYearLooks[iLoadedYearLooks] = deserializedYearLook;
						iLoadedYearLooks ++;
					}
					else switch (serEntry.Name)
					{
						case CalendarLookStreamer.serializeCount:
							int iYearLookCount = (int)Utils.DeserializeProperty( serEntry, typeof( int ), 0 );
							// Allocates the slots that the YearLook entries fill. The serialized
							// count is the full YearLookHash count, including looks that were
							// skipped on write, so trailing slots can stay null.
							this.deserializedYearLooks = new YearLook[iYearLookCount];
							break;
					}
				}
            }//end
            #endregion // Constructor

            #region ISerializable Members

            [System.Security.Permissions.SecurityPermission(
                System.Security.Permissions.SecurityAction.LinkDemand,
                Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
            void System.Runtime.Serialization.ISerializable.GetObjectData(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
            {				
				// The count is written before the YearLook entries so that deserialization can
				// size its array before filling it.
				Utils.SerializeProperty( info, CalendarLookStreamer.serializeCount, this.owningCalendarLook.YearLookHash.Count );
				
				YearLook aYearLook = null;

				foreach(System.Collections.DictionaryEntry de in this.owningCalendarLook.YearLookHash) 
                {
                    aYearLook = de.Value as YearLook;
                    if (aYearLook != null &&
                        aYearLook.ShouldSerialize())
                    {
                        // Each YearLook is stored under its year as text, so two looks for the
                        // same year would collide on the entry name. Looks whose ShouldSerialize
                        // returns false are left out, but they still count toward "Count".
                        Utils.SerializeProperty(info, aYearLook.Year.ToString(),
                            aYearLook);
                    }
                }
            }
            #endregion // ISerializable Members

			/// <summary>
			/// Null unless this instance was created by deserialization.
			/// </summary>
			internal YearLook[] DeserializedYearLooks
			{
				get { return this.deserializedYearLooks; }
			}
        }//end Class

        #region CalendarLookStreamerAllProps

    /// <summary>
    /// Provides the serialization support for the look of an UltraCalendar control
    /// </summary>
    [Serializable()]
    public class CalendarLookStreamerAllProps : ISerializable
    {
        #region Member Variables

        private UltraCalendarLook owningCalendarLook;

        internal AppearancesCollection appearances;
        internal AppearanceHolder[] appearanceHolders;
        internal DaysOfWeekLookCollection daysOfWeekLook;
        internal DaysOfMonthLookCollection daysOfMonthLook;
        internal DaysOfYearLookCollection daysOfYearLook;
        internal MonthsOfYearLookCollection monthsOfYearLook;
        internal WeeksOfYearLookCollection weeksOfYearLook;
        internal object tagValue;
        internal CalendarLookStreamer calendarLookStreamer;
        private CalendarLookCategories categories;
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook;

        #endregion // Member Variables

        #region Constructors
        internal CalendarLookStreamerAllProps(
            UltraCalendarLook owningCalendarLook,
            CalendarLookCategories categories)
        {
            this.owningCalendarLook = owningCalendarLook;
            this.categories = categories;
            // One holder slot per CalendarLookAppearanceIndex value, so the array length follows
            // the enum. For example, an enum with 12 members gives 12 slots.
            int numOfAppearances =
                Enum.GetValues( typeof(
                    UltraCalendarLook.CalendarLookAppearanceIndex )).Length;

            this.appearanceHolders = new AppearanceHolder[numOfAppearances];
        }//end constructor


        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected CalendarLookStreamerAllProps(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            
            // Sized the same way as in the other constructor, so that the loop below can index
            // into the array by appearance position.
            int numOfAppearances =
                Enum.GetValues( typeof(
                    UltraCalendarLook.CalendarLookAppearanceIndex )).Length;

            this.appearanceHolders = new AppearanceHolder[numOfAppearances];

            foreach(System.Runtime.Serialization.SerializationEntry serEntry in info)
            {
                switch (serEntry.Name)
                {
                    case "Appearances":
                        appearances = (AppearancesCollection)Utils.DeserializeProperty(
                            serEntry, typeof(AppearancesCollection), appearances);
                        break;
                    case "CalendarLookStreamer":
                        // The nested streamer carries the yearly looks, which are read back
                        // through its own deserialization constructor.
                        calendarLookStreamer = (CalendarLookStreamer)Utils.DeserializeProperty(serEntry, typeof(CalendarLookStreamer), this.calendarLookStreamer );
                        break;
                    case "DaysOfWeekLook": 
                        daysOfWeekLook = (DaysOfWeekLookCollection)Utils.DeserializeProperty(
                            serEntry, typeof(DaysOfWeekLookCollection), daysOfWeekLook);
                        break;
                    case "DaysOfMonthLook":
                        daysOfMonthLook = (DaysOfMonthLookCollection)Utils.DeserializeProperty(
                            serEntry, typeof(DaysOfMonthLookCollection), daysOfMonthLook);
                        break;
                    case "DaysOfYearLook":
                        daysOfYearLook = (DaysOfYearLookCollection)Utils.DeserializeProperty(
                            serEntry, typeof(DaysOfYearLookCollection), daysOfYearLook);
                        break;
                    case "MonthsOfYearLook":
                        monthsOfYearLook = (MonthsOfYearLookCollection)Utils.DeserializeProperty(
                            serEntry, typeof(MonthsOfYearLookCollection), monthsOfYearLook);
                        break;
                    case "WeeksOfYearLook":
                        weeksOfYearLook = (WeeksOfYearLookCollection)Utils.DeserializeProperty(
                            serEntry, typeof(WeeksOfYearLookCollection), weeksOfYearLook);
                        break;

                    case "Tag":
                        tagValue = Utils.DeserializeObjectProperty(
                            serEntry);
                        break;
                    case "ScrollBarLook":
                        scrollBarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook)Utils.DeserializeProperty(
                            serEntry, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarLook), scrollBarLook);
                        break;
                    default:
                        // Any name not handled above is matched against the appearance property
                        // table. The matching index in AppearanceProps becomes the slot in
                        // appearanceHolders, so that table and CalendarLookAppearanceIndex must
                        // keep the same order and length. Names that match nothing are ignored.
                        for(int i=0; i < UltraCalendarLook.AppearanceProps.Length; i++)
                        {
                            UltraCalendarLook.AppearancePropData appearanceData = UltraCalendarLook.AppearanceProps[i];
                            if(appearanceData.Name == serEntry.Name)
                            {
                                this.appearanceHolders[i] = serEntry.Value as AppearanceHolder;
                                break;
                            }
                        }
                        break;
                }//end switch
            }//end foreach
        }//end
        #endregion // Constructors

        #region ISerializable Members
        [System.Security.Permissions.SecurityPermission(
                    System.Security.Permissions.SecurityAction.LinkDemand,
                    Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writing is delegated to the owning look, limited to the given categories. The entry
            // names it writes must match the cases read in the deserialization constructor.
            this.owningCalendarLook.SerializationHelper(info, context, this.categories);
        }//end GetObjectData
            #endregion // ISerializable
    }//end Class
        #endregion //CalendarLookStreamerAllProps

}

namespace Infragistics.Win.UltraWinSchedule
{    
	using System;
    using System.Text;
    using System.Collections;
    using System.Runtime.Serialization;

    using System.Drawing.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using System.Security.Permissions;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    using Infragistics.Win.Design; 

    /// <summary>
    /// Collection of <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> objects.
    /// </summary>
    [Serializable]
	[Editor( "Infragistics.Shared.KeyedSubObjectsCollectionEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
    public class TaskColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable, IList, IDeserializationCallback
    {
		#region Private Variables

        private UltraCalendarInfo ultraCalendarInfo = null;

        /// <summary>
        /// Starts at int.MinValue and changes on each membership change. A caller can cache this
        /// value and compare it later to detect that the column set changed.
        /// </summary>
        private int customColumnsVersion = int.MinValue;
        private int initialCapacity = 5;

        private TaskColumnsCollectionChangedHandler	collectionChangedHandler = null;

		#endregion Private Variables

        #region Constructor

        internal TaskColumnsCollection( UltraCalendarInfo ultraCalendarInfo ) : base()
        {
            this.ultraCalendarInfo = ultraCalendarInfo;
        }
        #endregion // Constructor

        internal UltraCalendarInfo UltraCalendarInfo
        {
            get { return this.ultraCalendarInfo; }
        }

        internal int CustomColumnsVersion
        {
            get { return this.customColumnsVersion; }
        }

        #region Indexer [Strongly typed]

        /// <summary>
        /// <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> indexer. [Read-only]
        /// </summary>
        public TaskColumn this[ string key ] 
        {
            get { return (TaskColumn)this.GetItem(key); }
        }

        /// <summary>
        /// <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> indexer. [Read-only]
        /// </summary>
        public TaskColumn this[ int index ] 
        {
            get { return this.GetItem(index) as TaskColumn; }
        }

        #endregion // Indexer [Strongly typed]

        #region Add

        /// <summary>
        /// Adds a new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> to the collection.
        /// </summary>
        /// <param name="key">Unique key for the new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</param>
        /// <param name="type">The value type of the new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</param>
        /// <param name="isPersisted">A value that indicates if this column should be saved in the file.</param>
        /// <returns>The new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="key"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <para>If <paramref name="key"/> already exists.</para>
        /// <para>-or-</para>
        /// <para>If <see cref="AllowEmptyKeys"/> is false and the key is empty.</para>
        /// </exception> 
        public TaskColumn Add( string key, Type type, bool isPersisted )
        {
            // DBNull.Value is the "no default" marker, so that null can still be a real default
            // value.
            return this.Add( key, type, isPersisted, DBNull.Value );
        }

        /// <summary>
        /// Adds a new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> to the collection.
        /// </summary>
        /// <param name="key">Unique key for the new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</param>
        /// <param name="type">The value type of the new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</param>
        /// <param name="isPersisted">A value that indicates if this column should be saved in the file.</param>
        /// <param name="defaultValue">The default value this <see cref="TaskColumn"/> will return.</param>
        /// <returns>The new <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/>.</returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="key"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <para>If <paramref name="key"/> already exists.</para>
        /// <para>-or-</para>
        /// <para>If <see cref="AllowEmptyKeys"/> is false and the key is empty.</para>
        /// </exception> 
        public TaskColumn Add( string key, Type type, bool isPersisted, object defaultValue )
        {
            TaskColumn column = new TaskColumn( key, type, isPersisted, defaultValue );

            this.Add( column );

            return column;
        }

        /// <summary>
        /// Adds a <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> to the end of the collection.
        /// </summary>
        /// <param name="taskColumn">The column to add.</param>
        /// <returns>The index of the added column.</returns>
        public int Add(TaskColumn taskColumn)
        {
            // Order matters: the version is bumped first, the item is then added, and only then
            // are listeners notified. Handlers therefore see the new version and the new
            // membership.
            this.BumpCustomColumnsVersion();


            // InternalAdd is expected to run the key validation, including
            // ValidateKeyDoesNotExist, before the column joins the list.
            int ret = base.InternalAdd(taskColumn);

			// Fire the CollectionChanged event
			this.OnCollectionChanged(taskColumn, TaskColumnsCollectionChangeType.Add);

			this.NotifyPropChange(TaskColumnPropertyIds.AddTaskColumn);

            // Listen for property changes of the column
            taskColumn.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            return ret;
        
        }
        #endregion // Add

        private void BumpCustomColumnsVersion()
        {
            // The version moves on every add, insert and remove. At int.MaxValue it wraps to
            // int.MinValue instead of overflowing, so it cycles through the whole int range.
            // Consumers should only test it for inequality, never order it.
            if (this.customColumnsVersion < int.MaxValue)
                this.customColumnsVersion++;
            else
                this.customColumnsVersion = int.MinValue;
        }

        #region Clear
        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        public void Clear()
        {
            // Removes one column at a time through RemoveAt, so each column is unsubscribed and
            // raises its own Remove notification and version bump. For example, clearing three
            // columns bumps the version three times.
            while ( this.Count > 0 )
                this.RemoveAt( 0 );
        }
        #endregion // Clear

        #region Insert

        /// <summary>
        /// Inserts a <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which <paramref name="taskColumn"/> 
        /// should be inserted.
        /// </param>
        /// <param name="taskColumn">
        /// The <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> to insert.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// If <paramref name="index"/> is outside the bounds of the collection.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="taskColumn"/> is null.
        /// </exception>
        public void Insert( int index, TaskColumn taskColumn )
        {
            this.BumpCustomColumnsVersion();


            base.InternalInsert(index, taskColumn);

			// Fire the CollectionChanged event
			this.OnCollectionChanged(taskColumn, TaskColumnsCollectionChangeType.Add);

			this.NotifyPropChange(TaskColumnPropertyIds.AddTaskColumn);

            // Listen for property changes of the column
            taskColumn.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			
		}
        #endregion // Insert

        #region Remove

        /// <summary>
        /// Removes the specified key from the collection.
        /// </summary>
        /// <param name="key">The key to remove.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="key"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If there is not an element with this key.
        /// </exception>
        public void Remove( string key )
        {
            // A missing key makes the indexer return null. Remove then fails when it tries to
            // unsubscribe from the column.
            TaskColumn column = this[key];

            this.Remove( column );
        }

        /// <summary>
        /// Removes the specified <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> from the collection.
        /// </summary>
        /// <param name="taskColumn">The <see cref="Infragistics.Win.UltraWinSchedule.TaskColumn"/> to remove.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="taskColumn"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If there is not a matching element.
        /// </exception>
        public void Remove( TaskColumn taskColumn )
        {
            this.BumpCustomColumnsVersion();

            
            // Stop listening for property changes of the column
            taskColumn.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            base.InternalRemove(taskColumn);

			// Fire the CollectionChanged event
			this.OnCollectionChanged(taskColumn, TaskColumnsCollectionChangeType.Remove);

			this.NotifyPropChange(TaskColumnPropertyIds.RemoveTaskColumn);
		}

        /// <summary>
        /// Removes an element at the specified index from the collection.
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the element to remove.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// If <paramref name="index"/> is outside the bounds of the collection.
        /// </exception>
        public void RemoveAt( int index )
        {
            // Goes through Remove(TaskColumn) so that index-based removal gets the same
            // unsubscription and notifications.
            this.Remove((TaskColumn)this.List[index]);
        }//end
        #endregion // Remove

        #region ShouldSerialize
        /// <summary>
        /// Determines if there is any reason to persist the TaskColumns 
        /// collection to code.
        /// </summary>
        /// <returns>True if the collection should be serialized.</returns>
        public bool ShouldSerialize()
        {
            if ( this.ShouldSerializeTag() )
                return true;

            if (this.Count > 0)
                return true;

            return false;
        }
        #endregion // ShouldSerialize

		#region AllowEmptyKeys

		/// <summary>
		/// Returns true if keys can be null/empty. [Read-only]
		/// </summary>
		/// <returns>False</returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool AllowEmptyKeys{ get{ return false; } }

		#endregion // AllowEmptyKeys
        
        #region InitialCapacity

        /// <summary>
        /// Returns the initial capacity to use for the list. [Read-only]
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected override int InitialCapacity{ get{ return this.initialCapacity; } }

        #endregion // InitialCapacity

		#region IsReadOnly

        /// <summary>
        /// Determines if the collection is read-only. [Read-only]
        /// </summary>
        /// <returns>False</returns>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override bool IsReadOnly{ get{ return false; } }

		#endregion // IsReadOnly

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called after a TaskColumn has been changed
        /// </summary>
        /// <param name="propChange">Information about the property change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            TaskColumn column = propChange.Source as TaskColumn;

            if ( column != null )
            {
                // Only DataType and DefaultValue changes count as column changes. IsPersisted and
                // other ids go only to the base class.
                if ( propChange.PropId is TaskColumnPropertyIds )
                {
                    TaskColumnPropertyIds id = (TaskColumnPropertyIds)propChange.PropId;

                    switch ( id )
                    {
                        case TaskColumnPropertyIds.DataType:
                        case TaskColumnPropertyIds.DefaultValue:

							// Fire the CollectionChanged event
							this.OnCollectionChanged(column, TaskColumnsCollectionChangeType.Change);
                            break;
                    }
                }
				else
				{
					// A Reset notification from the column may have changed every property, so it
					// is reported as a Change as well.
					if ( propChange.PropId is Infragistics.Shared.SubObjectBase.NotifyId )
					{
						Infragistics.Shared.SubObjectBase.NotifyId	notifyId = 
							(Infragistics.Shared.SubObjectBase.NotifyId)propChange.PropId;

						switch ( notifyId )
						{
							case Infragistics.Shared.SubObjectBase.NotifyId.Reset:
							{
								// Fire the CollectionChanged event
						        this.OnCollectionChanged(column, TaskColumnsCollectionChangeType.Change);
						        break;
							}
						}
					}
				}
            }
            // The base class is always called, so property notifications keep propagating upward
            // whether or not CollectionChanged fired.
            base.OnSubObjectPropChanged( propChange );
        }
        #endregion // OnSubObjectPropChanged

        #region ValidateKeyDoesntExist
        /// <summary>
        /// Validates that a column with the specified key doesn't exist
        /// </summary>
        /// <param name="key">The key to validate.</param>
        /// <param name="ignoreObject">An object to skip during the check.</param>
        protected override void ValidateKeyDoesNotExist(string key, Infragistics.Shared.IKeyedSubObject ignoreObject)
        {
            base.ValidateKeyDoesNotExist(key, ignoreObject);

            // Custom column keys must not collide with built-in task field names. This check is
            // added on top of the base uniqueness check.
            if (Infragistics.Win.UltraWinGanttView.GridSettings.IsTaskFieldDefined(key))
                throw new ArgumentException("TaskColumn Key may not match any TaskField enumeration value.", "key");
        }//end ValidateKeyDoesntExist
        #endregion  // ValidateKeyDoesntExist
		#region Base Class Overrides

        #region internal Members

        internal event TaskColumnsCollectionChangedHandler CollectionChanged
        {
            // <summary>
            // Event that is fired when contents of TaskColumnsCollection has changed.
            // </summary>
            add 
			{ 
                TaskColumnsCollectionChangedHandler prevHandler = this.collectionChangedHandler;
                TaskColumnsCollectionChangedHandler	currHandler;

				// Interlock the event handler management
				do
				{
					currHandler = prevHandler;
					TaskColumnsCollectionChangedHandler newHandler = (TaskColumnsCollectionChangedHandler)Delegate.Combine(currHandler, value);
					// Compare-and-swap loop: the combined delegate is stored only if the field
					// still holds the delegate it was built from. If another thread changed the
					// field in between, the exchange returns the newer value and the loop rebuilds
					// from it, so no concurrent subscription is lost.
					prevHandler = System.Threading.Interlocked.CompareExchange(ref this.collectionChangedHandler, newHandler, currHandler);
				}
				while(prevHandler != currHandler);
			}

            // <summary>
            // Event that is fired when contents of TaskColumnsCollection has changed.
            // </summary>
            remove
			{ 
                TaskColumnsCollectionChangedHandler prevHandler = this.collectionChangedHandler;
                TaskColumnsCollectionChangedHandler	currHandler;

				// Interlock the event handler management
				do
				{
					currHandler = prevHandler;
					// Same compare-and-swap loop as in add. Delegate.Remove returns null once the
					// last handler is gone, which OnCollectionChanged treats as having no
					// listeners.
					TaskColumnsCollectionChangedHandler newHandler = (TaskColumnsCollectionChangedHandler)Delegate.Remove(currHandler, value);
					prevHandler = System.Threading.Interlocked.CompareExchange(ref this.collectionChangedHandler, newHandler, currHandler);
				}
				while(prevHandler != currHandler);
			}
		}

		#region OnCollectionChanged

        internal void OnCollectionChanged(TaskColumn taskColumn, TaskColumnsCollectionChangeType changeType)
        {
            // Handlers run synchronously on the calling thread with a fresh event args object.
            if (this.collectionChangedHandler != null)
                this.collectionChangedHandler(
                    this,
                    new TaskColumnsCollectionChangedEventArgs(
                    taskColumn,
                    changeType));
        }

		#endregion //OnCollectionChanged	
	
        #endregion  // internal Members


		#region IList Members

		int System.Collections.IList.Add(object value) 
		{ 
			TaskColumn taskColumn = value as TaskColumn;

			// Null and values of any other type are both rejected here, with the same
			// ArgumentNullException.
			if ( taskColumn == null )
				throw new ArgumentNullException( "value" );
            
			return this.Add( taskColumn );
		}


		void System.Collections.IList.Insert( int index, object value ) 
		{ 
			TaskColumn taskColumn = value as TaskColumn;

			if ( taskColumn == null )
				throw new ArgumentNullException( "value" );

			this.Insert( index, taskColumn );
		}


		void System.Collections.IList.Remove( object value ) 
		{ 
			TaskColumn taskColumn = value as TaskColumn;

			if ( taskColumn == null )
				throw new ArgumentNullException( "value" );

			this.Remove( taskColumn );
		}

		object System.Collections.IList.this[int index] 
		{
			get { return base.GetItem( index ); }
			set
			{
				// A value that is not a TaskColumn gives null here. The item at the index is
				// removed first, and the insert is then attempted with null, so the old item is
				// already gone.
				TaskColumn taskColumn = value as TaskColumn;

				// Remove the current item at the index.
				this.RemoveAt( index );

				// Insert the new item at the index.
				this.Insert( index, taskColumn );
			}
		}


		bool System.Collections.IList.IsFixedSize{ get{ return false; } }


		void System.Collections.IList.Clear()
		{
			// Call our own Clear method instead of the base implementation.
			this.Clear();
		}
		#endregion IList

		#endregion // Base Class Overrides


        #region ISerializable Members

		/// <summary>
        /// Deserialization Constructor
        /// </summary>
		/// <param name="info">the <see cref="SerializationInfo"/></param>
        /// <param name="context">the <see cref="StreamingContext"/></param>
        protected TaskColumnsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach(SerializationEntry serEntry in info)
			{
				// Column entries are recognized by the type of their value, because their names
				// are list indexes as text.
				if(serEntry.Value is TaskColumn)
				{
					TaskColumn taskColumn = (TaskColumn)Utils.DeserializeProperty( serEntry, typeof( TaskColumn ), null );					
					if(taskColumn != null)
						this.List.Add(taskColumn);
				}
				else
				{
					switch(serEntry.Name)
					{
						case "Count":
                            // "Count" only raises the initial capacity. The minimum stays at 5, so
                            // a saved count of 2 still gives capacity 5.
                            initialCapacity =
                                Math.Max(
                                    this.initialCapacity,
                                    (int)Utils.DeserializeProperty(
                                        serEntry,
                                        typeof(int),
                                        this.initialCapacity));
							break;
						case "Tag": 
							
							base.DeserializeTag( info, "Tag" );
							break;						
					}				
				}
			}	
		}

		#endregion // ISerializeable Members

		#region GetObjectData

		
		[SecurityPermission( SecurityAction.LinkDemand,
				Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// "Count" includes columns that are not persisted, so on reading it is used only as a
			// capacity hint.
			Utils.SerializeProperty( info, "Count", this.Count );
			
			for ( int i = 0; i < this.Count; i++ )
			{
				TaskColumn column = this[i];

				// Only persisted columns are serialized.
				if (column.IsPersisted)
					Utils.SerializeProperty( info, i.ToString(), column );
			}

			this.SerializeTag(info);
		}

		#endregion // GetObjectData

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // The deserialization constructor added the columns without subscribing, so the change
            // handler is attached here, once the object graph is complete.
            for (int i = 0; i < this.Count; i++)
            {
                TaskColumn column = this[i];

                column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.OnDeserialization();
        }

        /// <summary>
        /// Called when the collection has been deserialized into memory. At this point, 
        /// the item added event will be hooked up.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }

        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }
    }

    /// <summary>
    /// Describes a TaskColumn of a UltraCalendarInfo object.
    /// </summary>
    [Serializable]
    [TypeConverterAttribute( typeof(Infragistics.Win.UltraWinSchedule.TaskColumn.TaskColumnTypeConverter))]
	public class TaskColumn : KeyedSubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Inner Classes

		        #region TaskColumnTypeConverter

                /// <summary>
                /// Type converter for TaskColumn. This converter provides serialization support for the TaskColumn.
                /// </summary>
                public sealed class TaskColumnTypeConverter : ExpandableObjectConverter
                {
                    /// <summary>
                    /// Determines if the TaskColumn can be converted to the specified destination type.
                    /// </summary>
                    /// <param name="context">The context.</param>
                    /// <param name="destinationType">The destination type.</param>
                    /// <returns>True if the destination type is an InstanceDescriptor, otherwise the result of the base implementation.</returns>
                    public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
                    {
                        if ( destinationType == typeof( InstanceDescriptor ) )
                        {
                            return true;
                        }

                        return base.CanConvertTo(context, destinationType);
                    }

                    /// <summary>
                    /// Converts the specified object to the specified type.
                    /// </summary>
                    /// <param name="context">The context information.</param>
                    /// <param name="culture">Current culture info.</param>
                    /// <param name="value">The value.</param>
                    /// <param name="destinationType">The destination type.</param>
                    /// <returns>The converted value.</returns>
                    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
                    {
                        if ( destinationType == null )
                            throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_28") );

                        // Describe the column through its constructor that takes the key.
                        if ( destinationType == typeof( InstanceDescriptor ) &&  value is TaskColumn ) 
                        {
                            
                            
                            TaskColumn column = (TaskColumn)value;
                            // The designer emits the key-only constructor. Other properties are
                            // serialized separately because the last argument, false, marks the
                            // description as incomplete.
                            ConstructorInfo ctor = typeof( TaskColumn ).GetConstructor( new System.Type[] { typeof( string ) } );            
                            
                            if ( ctor != null )
                                return new InstanceDescriptor( ctor, new object[] { column.Key }, false );
                            
                            
                        }
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }//end class 

		        #endregion // TaskColumnTypeConverter


		#endregion // Inner Classes

        #region Consts
        private static readonly Type DEFAULT_DataType = typeof( string );
        private static readonly bool DEFAULT_IsPersisted = true;
        // DBNull is the default so that null can be a valid default value.
        private static readonly object DEFAULT_DefaultValue = DBNull.Value;



        #endregion // Consts

        #region Constructor
        /// <summary>
        /// Initializes a new <b>TaskColumn</b> instance.
        /// </summary>
        /// <param name="key">A string that makes up the key for this column.</param>
        public TaskColumn(string key): this(key, DEFAULT_DataType, DEFAULT_IsPersisted)
        {
        }

        /// <summary>
        /// Initializes a new <b>TaskColumn</b> instance.
        /// </summary>
        /// <param name="key">A string that makes up the key for this column.</param>
        /// <param name="dataType">The data type of this column.</param>
        /// <param name="isPersisted">Determines if a column is saved or not in the file.</param>

        public TaskColumn( string key, System.Type dataType, bool isPersisted ) : this( key, dataType, isPersisted, DEFAULT_DefaultValue )
        { }

        /// <summary>
        /// Initializes a new <b>TaskColumn</b> instance.
        /// </summary>
        /// <param name="key">A string that makes up the key for this column.</param>
        /// <param name="dataType">The data type of this column.</param>
        /// <param name="isPersisted">Determines if a column is saved or not in the file.</param>
        /// <param name="defaultValue">The default value of this column.</param>
        public TaskColumn( string key, System.Type dataType, bool isPersisted, object defaultValue ) : base( key )
        {
            // "Custom" is reserved as a key. The comparison is case-sensitive and culture-based,
            // so "custom" is accepted.
            if ( string.Compare( key, TaskField.Custom.ToString() ) == 0 )
                throw new ArgumentException( "Parameter 'key' may not be 'Custom'. This key is reserved for internal use.", "key");
            
            // The parameter name in the exception is "type", not "dataType".
            if ( dataType == null )
                throw new ArgumentNullException( "type" );

            this.dataType = dataType;
            this.isPersisted = isPersisted;
            this.defaultValue = defaultValue;
        }

        #endregion // Constructor
		#region Base Class Overrides

		#region Reset

		/// <summary>
		/// Resets all properties to the default value.
		/// </summary>
		public void Reset()
		{
            this.ResetDataType();
            this.ResetDefaultValue();
            this.ResetIsPersisted();
		}
		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if any of the properties should be serialized. [Read-only]
		/// </summary>
		/// <returns>Always true.</returns>
        public bool ShouldSerialize()
		{
            return true;
		}//end
		#endregion // ShouldSerialize

        #endregion // Base Class Overrides


        #region DataType

        private System.Type dataType = DEFAULT_DataType;

        /// <summary>
        /// Returns or sets a value that indicates the data type of task column.
        /// </summary>
        /// <value>
        /// <para>DefaultValue: <b>String</b></para>
        /// <para>Type: <b>Type</b></para>
        /// </value>
        /// <remarks>
        /// <para class="body">Use the DataType property to determine or set the data type stored for a TaskColumn.</para>
        /// </remarks>
        [Editor( typeof( DataTypeUITypeEditor ),typeof( UITypeEditor ) )]
        [LocalizedDescription("LD_TaskColumn_P_DataType")]
		[LocalizedCategory("LC_Behavior")]
        public Type DataType
        {
            get {return this.dataType;}
            set 
            { 
                if (this.dataType == value)
                    return;

                this.dataType = value;
                this.NotifyPropChange(TaskColumnPropertyIds.DataType );
            }
        }

        /// <summary>
        /// Returns true if the property has been modified from the default and needs serialization
        /// </summary>
        /// <returns>True if the property needs to be serialized.</returns>
        protected internal bool ShouldSerializeDataType()
        {
            // Reference comparison of Type objects, which works because each type has a single
            // Type instance for a given runtime type.
            return this.dataType != DEFAULT_DataType;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataType()
        {
            this.DataType = DEFAULT_DataType;
        }
        #endregion // DataType

        #region DefaultValue

        private object defaultValue = DEFAULT_DefaultValue;
        /// <summary>
        /// The default value of the column.
        /// </summary>
        /// <value>
        /// <para>DefaultValue: <b>DBNull</b></para>
        /// <para>Type: <b>Object</b></para>
        /// </value>
        [TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		[LocalizedCategory("LC_Behavior")]
        [Editor( typeof( PrimitiveTypeUITypeEditor ), typeof( UITypeEditor ) )]
        [LocalizedDescription("LD_TaskColumn_P_DefaultValue")]
        public object DefaultValue
        {
            get { return this.defaultValue; }
            set 
            { 
                // A reference comparison: equal boxed values that are separate objects still count
                // as a change and raise a notification.
                if (this.defaultValue == value)
                    return;

                this.defaultValue = value;

                NotifyPropChange(TaskColumnPropertyIds.DefaultValue);
            }
        }

        /// <summary>
        /// Returns true if the property has been modified from the default and needs serialization
        /// </summary>
        /// <returns>True if the property needs to be serialized.</returns>
        protected internal bool ShouldSerializeDefaultValue()
        {
            // This is a reference comparison with the shared DBNull.Value, which is a singleton,
            // so any other default value counts as modified.
            return this.defaultValue != DEFAULT_DefaultValue;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDefaultValue()
        {
            this.DefaultValue = DEFAULT_DefaultValue;
        }
        #endregion // DefaultValue

        #region IsPersisted

        private bool isPersisted = DEFAULT_IsPersisted;
        /// <summary>
        /// Returns or sets a flag which indicates if the column is persisted.
        /// </summary>
        /// <value>
        /// <para>DefaultValue: <b>True</b></para>
        /// <para>Type: <b>Boolean</b></para>
        /// </value>
        /// <remarks>
        /// Columns whose <b>IsPersisted</b> is false are not serialized with their collection.
        /// </remarks>
        [LocalizedDescription("LD_UltraDataColumn_P_IsPersisted")]
		[LocalizedCategory("LC_Behavior")]
        public bool IsPersisted
        {
            get { return this.isPersisted; }
            set 
            { 
                if (this.isPersisted == value)
                    return;

                this.isPersisted = value;
                this.NotifyPropChange(TaskColumnPropertyIds.IsPersisted);
            }
        }

        /// <summary>
        /// Returns true if the property has been modified from the default and needs serialization
        /// </summary>
        /// <returns>True if the property needs to be serialized.</returns>
        protected internal bool ShouldSerializeIsPersisted()
        {
            return this.isPersisted != DEFAULT_IsPersisted;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsPersisted()
        {
            this.IsPersisted = DEFAULT_IsPersisted;
        }
        #endregion // IsPersisted

		#region Key

		/// <summary>
		/// The unique key of the TaskColumn in its collection.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		} 

		#endregion Key

		#region ToString

        /// <summary>
        /// Returns a textual description of the object.
        /// </summary>
        /// <returns>The textual representation of this object.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat( "Key: \"{0}\"", this.Key );
            return sb.ToString();
        }

		#endregion //ToString	

		#region ISerializable.GetObjectData

		/// <summary>
        /// GetObjectData
        /// </summary>
		/// <param name="info">the <see cref="SerializationInfo"/></param>
        /// <param name="context">the <see cref="StreamingContext"/></param>
        [System.Security.Permissions.SecurityPermission(
             System.Security.Permissions.SecurityAction.LinkDemand,
             Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {	
			// Each property is written only when it differs from its default. On reading, missing
			// entries fall back to the defaults set by Reset.
			if ( this.ShouldSerializeDataType() )
				Utils.SerializeProperty( info, "DataType", this.DataType );
			if ( this.ShouldSerializeDefaultValue() )
				Utils.SerializeProperty( info, "DefaultValue", this.DefaultValue );
			if ( this.ShouldSerializeIsPersisted() )
				Utils.SerializeProperty( info, "IsPersisted", this.IsPersisted );
			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );
			if ( base.ShouldSerializeTag() )
                this.SerializeTag(info, "Tag");

            // Allow derived classes to add their own data.
            this.GetObjectData(info, context);
        }//end
		#endregion // ISerializable.GetObjectData

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization Constructor.
		/// </summary>
		/// <param name="info">Object containing the information used to serialize the target object</param>
		/// <param name="context">Describes the source and destination of the serialized stream.</param>
		protected TaskColumn( SerializationInfo info, StreamingContext context )
		{
			this.DeserializationConstructorHelper(info, context);
		}

        internal void DeserializationConstructorHelper(SerializationInfo info, StreamingContext context)
        {
            // Reset so that properties that were not serialized
            // keep their default values.
            //
            this.Reset();

            foreach ( SerializationEntry serEntry in info )
            {
                switch ( serEntry.Name )
                {
                    case "DataType":
                        dataType = (System.Type)Utils.DeserializeProperty( serEntry, typeof( System.Type ), dataType );
                        break;

                    case "DefaultValue":
                        defaultValue = Utils.DeserializeProperty( serEntry, typeof(object), this.DefaultValue );
                        break;

                    case "IsPersisted":
                        isPersisted = (bool)Utils.DeserializeProperty( serEntry, typeof( bool ), isPersisted );
                        break;

                    case "Key":
                        // Key is set through its property, so the base key handling applies,
                        // unlike the other fields, which are assigned directly.
                        this.Key = (string)Utils.DeserializeProperty( serEntry, typeof( string ), this.Key );
                        break;

                    case "Tag":
                        this.DeserializeTag( info, "Tag" );
                        break;

                }//end switch
                
            }			
        }
		#endregion // Deserialization Constructor

        /// <summary>
        /// Called during serialization so that derived classes can add their own data.
        /// </summary>
        /// <param name="info">Data for serializing or deserializing an object.</param>
        /// <param name="context">Defines the serialization stream.</param>
        [SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
        protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
        }

        void IDeserializationCallback.OnDeserialization( object sender )
        {
            this.OnDeserialization();
        }

        /// <summary>
        /// Called when deserialization of the column is complete.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }
    }
}
