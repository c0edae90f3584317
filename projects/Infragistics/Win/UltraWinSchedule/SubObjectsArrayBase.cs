/*
 * Fixed-size arrays of lazily created schedule sub-objects, addressed by a public index offset
 * from an array base of 0 or 1. SubObjectsArrayBase fills its list with null slots when
 * constructed. GetItem turns a public index into a list position, builds a missing item through
 * the derived CreateSubObject and subscribes to its property changes. Serialization writes Count,
 * ArrayBase, each existing approved item keyed by list position, then the tag, and the
 * deserialization constructor rebuilds the null slots before placing items. Derived classes bind
 * the array to a calendar info, look or owner and set the slot count and base for days of the
 * month (31, base 1) or week (7, base 0).
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    #region SubObjectsArrayBase

    /// <summary>
    /// Base for collections with a fixed number of slots, where each slot holds one sub-object or
    /// null until it is first asked for with creation enabled.
    /// </summary>
    [Serializable()]
    [SuppressMessage("Microsoft.Design", "CA1012:AbstractTypesShouldNotHaveConstructors", Justification = "For internal use.")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "InfragisticsClass.Dispose is virtual.")]
    [Editor(typeof(SubObjectArrayEditorNone), typeof(UITypeEditor))]
    [TypeConverter(typeof(UltraScheduleArrayConverter))]
    public abstract class SubObjectsArrayBase : SubObjectsCollectionBase, ISerializable, IEnumerable
    {
        #region Private Variables
        
        /// <summary>
        /// Offset between the public index and the zero-based list position: position = index -
        /// arrayBase. It starts at 1; derived constructors or deserialization set the real value.
        /// </summary>
        private int arrayBase = 1;
        /// <summary>
        /// Number of slots, taken from the constructor argument or from the deserialized Count
        /// entry.
        /// </summary>
        private int initialCapacity = 1;
        private const string serializeTag = "Tag";
        private const string serializeCount = "Count";
        private const string serializeArrayBase = "ArrayBase";
        /// <summary>
        /// Prefix of the serialized name of each item, followed by the item's zero-based list
        /// position, as in ArrayItem4.
        /// </summary>
        private const string serializeItem = "ArrayItem";
        #endregion // Private Variables

        #region Abstract methods 
		/// <summary>
		/// Receives the public index, with the array base already included, not the list position.
		/// </summary>
		protected abstract SubObjectBase CreateSubObject(int index);
		/// <summary>
		/// Must return the public index of the sub-object. Add subtracts the array base from it to
		/// find the slot.
		/// </summary>
		protected abstract int GetSubObjectPosition(SubObjectBase subObject);
        /// <summary>
        /// Raised by ResetItems once for each existing item it resets.
        /// </summary>
        protected abstract void ArrayChanged();
		protected abstract void ResetSubItem(SubObjectBase subObject);
		/// <summary>
		/// Decides which enumerator the non-generic IEnumerable.GetEnumerator returns.
		/// </summary>
		protected abstract bool IsDesignMode();
		/// <summary>
		/// Called by Add after the new sub-object is stored and subscribed.
		/// </summary>
		protected abstract void InitSubObject(SubObjectBase subObject);

		#endregion //Abstract methods

		#region Constructor
		/// <summary>
		/// Adds one null per dimension so every slot exists from the start and GetItem can
		/// range-check against List.Count. For example, 7 gives positions 0 to 6.
		/// </summary>
		internal SubObjectsArrayBase( int dimensions )
		{
			initialCapacity = dimensions;
			for(int i = 0; i < initialCapacity; i++)
				this.List.Add(null);
		}
		#endregion //Constructor

		#region Base class overrides
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetItem(int index)
		{
			// Takes a zero-based position and adds the array base, which the protected GetItem
			// then subtracts again. With base 1, GetItem(0) becomes GetItem(1, true), list
			// position 0. The item is created if missing.
			return this.GetItem( index + this.arrayBase, true );
		}

		/// <summary>
		/// Read Only. Always returns true.
		/// </summary>
		public override bool IsReadOnly 
		{ 
			get 
			{
				// The slot count never changes. Add only replaces the content of an existing slot.
				return true;
			}
		}

		protected override int InitialCapacity
		{
			get 
			{ 
				return initialCapacity; 
			}
		}

        #endregion //Base class overrides
		
		#region Properties
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object[] All
		{
			get 
			{
				// Uses create = true, so reading All instantiates every slot that is still empty.
				if (this.Count > 0)
				{
					object[] items = new object[ this.Count ];
					for ( int i = 0; i < this.Count; i++ )
						items[i] = this.GetItem( i + this.arrayBase, true );
					return items;
				}
				else
				{
					return new object[0];
				}
			}
			set
			{
				// The array cannot be replaced as a whole. Items are changed through Add or the
				// indexers.
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Central accessor. The index uses public numbering. It throws when the index falls
		/// outside [arrayBase, arrayBase + Count - 1]. With base 1 and 31 slots, 0 and 32 throw and
		/// the message reports 1 to 31. When create is false an empty slot returns null, so callers
		/// can check existence without allocating.
		/// </summary>
		protected SubObjectBase GetItem ( int index, bool create )
		{	
			int position = index - this.arrayBase;
			
			if ( position < 0 || position >= this.List.Count )
                throw new ArgumentOutOfRangeException(SR.GetString("LER_Exception_363"), SR.GetString("LER_Exception_373", this.arrayBase, this.List.Count - 1 + this.arrayBase));
            
			SubObjectBase subObject = (SubObjectBase)this.List[ position ];
			
			if ( null == subObject )
			{
				if (create)
				{
					// The new item is stored before the handler is attached, and its slot is never
					// null again. Later calls return this same instance.
					this.List[ position ] = subObject = this.CreateSubObject( index );

					subObject.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
			}
			return subObject;
		}

		/// <summary>
		/// Passes create = false, so only items that already exist are reset and no empty slot is
		/// instantiated. Each reset item raises its own ArrayChanged, so three existing items give
		/// three notifications and an empty array gives none.
		/// </summary>
		protected void ResetItems()
		{
			SubObjectBase subObject;

			for ( int i = 0; i < this.Count; i++ )
			{
				subObject = this.GetItem( i + this.arrayBase, false );

				if ( null != subObject )
				{
					this.ResetSubItem( subObject );
					this.ArrayChanged();
				}
			}
		}

		/// <summary>
		/// Changing the base does not move any items. Derived constructors set it right after the
		/// base constructor, while every slot is still null.
		/// </summary>
		protected int ArrayBase
        {
			get { return this.arrayBase; }
            set { this.arrayBase = value; }
		}
		
		/// <summary>
		/// Read-only view of the array base, so callers can tell whether indexing starts at 0 or 1.
		/// </summary>
		public int CollectionBase
		{
			get	{ return this.arrayBase; }
		}

        internal bool ShouldSerializeItem( SubObjectBase subObject )
        {
            return this.ShouldSerializeSubObject( subObject );
        }

		internal void ResetItem( SubObjectBase subObject )
		{
			this.ResetSubItem( subObject );
		}

		/// <summary>
		/// The index is public and is converted with the array base. There is no range check of its
		/// own here, unlike GetItem.
		/// </summary>
		internal bool Exists( int index )
		{
			return null != this.List[ index - this.arrayBase ];
		}
        #endregion //Properties

		#region Methods

        /// <summary>
        /// Returns a value indicating whether the specified subobject should be serialized.
        /// </summary>
        /// <returns>True if the subobject should be serialized and false otherwise.</returns>
        protected virtual bool ShouldSerializeSubObject(SubObjectBase subObject)
        {
            // By default every existing item is written. Derived collections narrow this to items
            // that differ from their defaults.
            return true;
        }

        /// <summary>
        /// Resets this object and its properties to their default settings.
        /// </summary>
        public void Reset()
        {
            // Clears the tag first, then resets only the items that exist.
            this.ResetTag();
            this.ResetItems();
        }
	
		#region ISerializable Members

		/// <summary>
		/// Called when serializing this object to store the data for this instance in the specified SerializationInfo.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void SerializeObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}

        /// <summary>
        /// Gets a value indicating whether the derived class wants serialization to take place.
        /// </summary>
        protected virtual bool ShouldSerializeDerived
        {
            // When a derived class returns true, GetObjectData also calls SerializeObjectData, and
            // ShouldSerialize reports true even with no items to write.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructor call by the runtime serializer
        /// </summary>
        protected SubObjectsArrayBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
			// Rebuilds the array from entries written by GetObjectData. Count must be read before
			// any item entry, because items are assigned into slots that the Count case creates.
			// This matches the order in which GetObjectData writes them. Derived deserialization
			// constructors do not set ArrayBase, so it comes from the stream, or stays 1 if
			// absent.
			System.Runtime.Serialization.SerializationEntry entry;

			System.Runtime.Serialization.SerializationInfoEnumerator obj = info.GetEnumerator();
			while ( obj.MoveNext() )
			{
				entry = obj.Current;
                
				// An entry counts as an item when its value is a SubObjectBase and its name
				// contains the item prefix. Every other entry is matched by exact name below.
				if (entry.Value is SubObjectBase && entry.Name.IndexOf(serializeItem) != -1)
                {
                    string objectType = entry.Name;
                    // The text after the prefix is the zero-based list position. For example,
                    // ArrayItem2 goes to List[2], whatever the array base is.
                    int position = int.Parse(objectType.Substring(serializeItem.Length));
					SubObjectBase subObject = (SubObjectBase)Utils.DeserializeProperty(entry, typeof(SubObjectBase), null);

					// Stored directly, with no property-change subscription. InitCalendarInfo and
					// InitCalendarLook attach handlers to existing items later.
					this.List[ position ] = subObject;
                }
                else
                {
					switch ( entry.Name )
					{
						case serializeTag:
							this.DeserializeTag(entry);
							break;
						case serializeCount:
							// Appends one null slot per serialized count, the same as the normal
							// constructor does.
							initialCapacity = (int)Utils.DeserializeProperty(entry, typeof(int), initialCapacity);

							for (int i = 0; i < initialCapacity; i++)
								this.List.Add(null);
							break;
						case serializeArrayBase:
							// Restores the base so that public indexes mean the same thing as
							// before serialization.
							arrayBase = (int)Utils.DeserializeProperty(entry, typeof(int), arrayBase);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Used internally to serialize the array items.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Count goes first so that the deserialization constructor has created the slots
			// before it meets any item.
			Utils.SerializeProperty(info, serializeCount, this.Count);

			Utils.SerializeProperty(info, serializeArrayBase, this.arrayBase);

			// Uses create = false, so serializing never instantiates empty slots. Only items that
			// exist and that ShouldSerializeSubObject approves are written.
			for ( int i = 0; i < this.Count; i++ )
            {
                SubObjectBase subObject = this.GetItem(i + this.arrayBase, false);

                if (subObject != null && this.ShouldSerializeSubObject(subObject))
                {
                    // The key uses the list position i, not the public index. Day 3 of a base-1
                    // array is written as ArrayItem2.
                    Utils.SerializeProperty(info, serializeItem + i.ToString(), subObject);
                }
			}

			// The tag is written after the items, and the derived data comes last, only when the
			// derived class opts in.
			this.SerializeTag(info);

            if (this.ShouldSerializeDerived)
            {
                this.SerializeObjectData(info, context);
            }
		}

		/// <summary>
		/// Returns true as soon as one existing item needs serializing. Otherwise the answer falls
		/// back to ShouldSerializeDerived, so an array with only untouched or default items reports
		/// false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerialize()
        {
			for ( int i = 0; i < this.Count; i++ )
            {
                SubObjectBase subObject = this.GetItem(i + this.arrayBase, false);

                if (subObject != null && this.ShouldSerializeSubObject(subObject))
                    return true;
			}

            return this.ShouldSerializeDerived;
        }

		#endregion //ISerializable Members
			

		#region Internal Methods

		/// <summary>
		/// Places a sub-object in the slot its own position names, not at the end. For example, a
		/// day-of-week item whose day is 3, in a base-0 array, goes to position 3. Any item already
		/// in that slot is replaced.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Add( SubObjectBase subObject )
		{
			if (subObject == null)
				throw new ArgumentNullException();

			// GetSubObjectPosition returns the public index, and the base is removed here to get
			// the list position.
			int position = this.GetSubObjectPosition( subObject ) - this.arrayBase;
			
			// A position outside 0 to Count - 1 throws. The message shows the item's type name and
			// the computed position.
			if ( position < 0 || position > (this.List.Count - 1) )
			{
				String msg = string.Format("Invalid index: {0}[{1}].", subObject.GetType().Name, position );
				throw new ArgumentOutOfRangeException( msg );
			}

			SubObjectBase oldSubObject = this.List[ position ] as SubObjectBase;

			if ( oldSubObject != null )
			{
				// The replaced item is unhooked from change notification and disposed, so the
				// array holds and owns only one instance per slot.
				oldSubObject.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				oldSubObject.Dispose();
			}

			this.List[position] = subObject;

			// The new item is hooked up before InitSubObject runs, so changes made during
			// initialization already reach the collection's handler.
			subObject.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Lets the derived array bind the item to its calendar info or look, if it has one.
			this.InitSubObject( subObject );
			
		}
		#endregion

		#endregion Methods

        #region Enumerator
        /// <summary>
        /// SerializableSubObjectArrayBaseEnumerator 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class SerializableSubObjectArrayBaseEnumerator : IEnumerator
        {
            #region Private Variables

            /// <summary>
            /// Zero-based list position of the current item. -1 means positioned before the first
            /// item.
            /// </summary>
            private int index = -1;
            /// <summary>
            /// The array being enumerated. The constructor refuses null.
            /// </summary>
            private SubObjectsArrayBase subObjectArrayBase = null;

            #endregion // Private Variables

            #region Constructor

            /// <summary>
            /// Creates a new instance of SerializableSubObjectArrayBaseEnumerator
            /// </summary>
            /// <param name="subObjectArray"></param>
            public SerializableSubObjectArrayBaseEnumerator(SubObjectsArrayBase subObjectArray)
            {
                if (subObjectArray == null)
                    throw new ArgumentNullException();

                this.subObjectArrayBase = subObjectArray;
            }
            #endregion //Constructor

            #region IEnumerator interface implementation

            /// <summary>
            /// Scans forward from the current position and stops at the first item that
            /// ShouldSerializeSubObject approves. It calls the public GetItem, which creates items,
            /// so every slot visited is instantiated. For example, with 7 slots where only position
            /// 3 is approved, the first call sets index to 3 and the second returns false.
            /// </summary>
            bool IEnumerator.MoveNext() 
            {
                int i = this.index;
                
                while ( ++i < this.subObjectArrayBase.Count )
                {
                    // The while condition has already ensured i < Count.
                    if ( i >= this.subObjectArrayBase.Count )
                        break;
                        
                    SubObjectBase subObject = (SubObjectBase)this.subObjectArrayBase.GetItem(i);

                    if (this.subObjectArrayBase.ShouldSerializeSubObject(subObject))
                        break;
                }

                // When no approved item remains, index is left where it was and false is returned.
                if ( i < this.subObjectArrayBase.Count )
                {
                    this.index = i;

                    return true;
                }
                else
                    return false;
            }
            
            /// <summary>
            /// Reads through the public GetItem, which adds the array base. Before the first
            /// MoveNext, index -1 maps to position -1, so GetItem throws.
            /// </summary>
            object IEnumerator.Current  { get { return this.subObjectArrayBase.GetItem( this.index ); } } 

            /// <summary>
            /// Goes back to the before-first position. The next MoveNext starts scanning at
            /// position 0.
            /// </summary>
            void IEnumerator.Reset() { this.index = -1; }
            #endregion //IEnumerator  

            #region Public properties
            /// <summary>
            /// Returns the current SubObjectBase the enumerator is pointing to.
            /// </summary>
            public SubObjectBase Current { get { return this.subObjectArrayBase.GetItem( this.index ) as SubObjectBase; } }
		
            #endregion //Public properties
        }
        #endregion //Enumerator

        #region IEnumerable interface implementation

        /// <summary>
        /// In design mode the enumerator yields only items that should be serialized. Otherwise a
        /// DisposableObjectEnumeratorBase over the whole array is returned. foreach on the derived
        /// collections binds to their public typed GetEnumerator methods, so it does not pass
        /// through here.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			if (this.IsDesignMode())
				return new SubObjectsArrayBase.SerializableSubObjectArrayBaseEnumerator( this );
			else
				return new DisposableObjectEnumeratorBase( this );
		}

		#endregion

		#region ISerializable interface implementation



		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Forwards to the public virtual GetObjectData, so derived overrides also apply when
			// the formatter goes through the interface.
			this.GetObjectData(info, context);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Internal entry point to ResetItems. Like Reset, it leaves the tag alone and touches only
		/// existing items.
		/// </summary>
		internal void ResetExistingItems()
		{
			this.ResetItems();
		}

		#endregion Internal Methods
    }
    #endregion // SubObjectsArrayBase

    #region UltraScheduleInfoArray

    /// <summary>
    /// Array bound to an UltraCalendarInfo. The owner may be null, and without one, design-mode
    /// checks return false and InitSubObject does nothing.
    /// </summary>
    [Serializable()]
    public abstract class UltraScheduleInfoArray : SubObjectsArrayBase, ISerializable
	{
		#region Private Variables

		/// <summary>
		/// Owning calendar info, set by the normal constructor or later by InitCalendarInfo.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo;
		#endregion //Private Variables
		
		#region Abstract Methods
		/// <summary>
		/// Binds one item to the given calendar info. Each concrete array decides what that binding
		/// means.
		/// </summary>
		protected abstract void InitializeSubObject(SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo );
		#endregion Abstract Methods

		#region Constructors
		internal UltraScheduleInfoArray( UltraCalendarInfo owningCalendarInfo, int dimensions) : 
			base(dimensions)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}
		/// <summary>
		/// Leaves the owner null. A deserialized array has no calendar info until InitCalendarInfo
		/// is called.
		/// </summary>
		protected UltraScheduleInfoArray(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion Constructors

		#region Base Class Overrides

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; } 
		}

		/// <summary>
		/// Sets the owner and then binds each existing item, found with create = false, to it. The
		/// same loop attaches the property-change handler to those items, which covers items the
		/// deserialization constructor stored without one.
		/// </summary>
		internal void InitCalendarInfo(UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			for ( int i = 0; i < this.Count; i++ )
			{
				SubObjectBase subObject = this.GetItem( i + this.ArrayBase, false );

				if (null != subObject)
				{
					this.InitializeSubObject( subObject, calendarInfo );
				
					subObject.SubObjectPropChanged += base.SubObjectPropChangeHandler;                    
				}

			}
		}
		protected override bool IsDesignMode()
		{
			// Returns false when there is no owner, so enumeration then uses the non-design-mode
			// enumerator.
			return this.CalendarInfo != null && this.CalendarInfo.IsDesignMode;
		}

		protected override void InitSubObject(SubObjectBase subObject)
		{
			// Without an owner the item is left unbound. InitCalendarInfo binds it once an owner
			// is supplied.
			if (this.CalendarInfo != null)
				this.InitializeSubObject(subObject, this.CalendarInfo);
		}
		#endregion //Base class overrides
	}
    #endregion // UltraScheduleInfoArray

    #region DaysOfMonthCollection

    /// <summary>
    /// 31 slots with public indexes 1 to 31, one per day number of a month, each a DayOfMonth
    /// created on first access.
    /// </summary>
    [Serializable()]
	public class DaysOfMonthCollection : UltraScheduleInfoArray, ISerializable
	{
		#region Private Variables
		private const int NumberOfDays = 31;
		#endregion //Private Variables

		#region Constructor
		internal DaysOfMonthCollection( UltraCalendarInfo owningCalendarInfo ) :
			base( owningCalendarInfo, NumberOfDays ) 
		{ 
			// Day numbers start at 1, so this[1] is list position 0 and this[31] is position 30.
			this.ArrayBase = 1;
		}


		/// <summary>
		/// Constructor call by the runtime serializer
		/// </summary>
		/// <param name="info">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		/// <param name="context">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		protected DaysOfMonthCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}
		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The index is the day number from 1 to 31, and a missing day is created on access. Any
		/// index outside that range, such as 0, throws from GetItem.
		/// </summary>
		public DayOfMonth this[ int index ]
		{
			get
			{
				return ((DayOfMonth)this.GetItem( index, true ) );
			}
		}
		#endregion //Properties
		
		#region Methods

		#region CreateSubObject
		protected override SubObjectBase CreateSubObject( int index ) 
		{
			// The index passed in is the day number, because GetItem hands CreateSubObject the
			// public index.
			return new DayOfMonth( this.CalendarInfo, index );
		}

		#endregion //CreateSubObject

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			// Items of any other type are ignored.
			DayOfMonth dayOfWeek = subObject as DayOfMonth;
			if (dayOfWeek != null)
				dayOfWeek.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion //InitializeSubObject

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Relays a child's change upward, tagged as a DayOfMonth change, with the child's
			// change information attached.
			this.NotifyPropChange( PropertyIds.DayOfMonth, propChange );

		}
		#endregion //OnSubObjectPropChanged

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			// Raised without child details, once for each item reset by ResetItems.
			this.NotifyPropChange( PropertyIds.DayOfMonth );
		}
		#endregion //ArrayChanged

		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayOfMonth day = subObject as DayOfMonth;

			// The day number is the public index. Add subtracts the base of 1, so day 31 goes to
			// position 30.
			return day.DayNumber;
		}
		#endregion //GetSubObjectPosition

		#region GetEnumerator
		/// <summary>
		/// Typed enumerator that foreach uses on this collection, in place of the IEnumerable
		/// implementation in the base.
		/// </summary>
		public DayOfMonthEnumerator GetEnumerator()
		{ 
			return new DayOfMonthEnumerator( this );
		}
		#endregion //GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns a value indicating whether the specified subobject should be serialized.
		/// </summary>
		/// <returns>True if the subobject should be serialized and false otherwise.</returns>
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			// An empty slot is never serialized. Otherwise the day decides for itself.
			if (subObject == null)
				return false;

			return ((DayOfMonth)subObject).ShouldSerialize();
		}
		#endregion //ShouldSerializeSubObject

		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject)
		{
			DayOfMonth dayOfMonth = subObject as DayOfMonth;

			// Null or other item types are skipped.
			if (null != dayOfMonth)
				dayOfMonth.Reset();
		}
		#endregion //ResetSubItem

		#region CopyTo
		/// <summary>
		/// Copies the collection to the specified array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo ( DayOfMonth[] array, int index )
		{
			// Typed overload that hands the call to the base CopyTo.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo
		#endregion //Methods
	}

	#region DayOfMonthEnumerator

	/// <summary>
	/// Typed wrapper whose Current casts each element to DayOfMonth.
	/// </summary>
	public class DayOfMonthEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayOfMonthEnumerator( DaysOfMonthCollection days ) : base( days )
		{
		}
		#endregion //Constructor
		
		#region Current 

		/// <summary>
		/// Casts the element from the non-generic Current. Any other element type would throw
		/// InvalidCastException.
		/// </summary>
		public DayOfMonth Current { get { return (DayOfMonth)((IEnumerator)this).Current; } }
		#endregion //Current

	}
	#endregion //DayOfMonthEnumerator	
	#endregion // DaysOfMonthCollection

    #region UltraScheduleLookArray
    /// <summary>
    /// Counterpart of UltraScheduleInfoArray, bound to an UltraCalendarLook instead of a calendar
    /// info.
    /// </summary>
    [Serializable()]
    public abstract class UltraScheduleLookArray : SubObjectsArrayBase, ISerializable
	{
		#region Private Variables

		/// <summary>
		/// Owning look, set by the normal constructor or by InitCalendarLook.
		/// </summary>
		private UltraCalendarLook owningCalendarLook;
		#endregion //Private Variables
		
		#region Abstract Methods
		/// <summary>
		/// Binds one item to the given look. Each concrete array decides what that binding means.
		/// </summary>
		protected abstract void InitializeSubObject(SubObjectBase subObject, UltraCalendarLook owningCalendarLook );
		#endregion Abstract Methods

		#region Constructors
		internal UltraScheduleLookArray( UltraCalendarLook owningCalendarLook, int dimensions) : 
			base(dimensions)
		{
			this.owningCalendarLook = owningCalendarLook;
		}
		/// <summary>
		/// Leaves the owning look null until InitCalendarLook is called.
		/// </summary>
		protected UltraScheduleLookArray(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion Constructors

		#region Base Class Overrides
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarLook CalendarLook
		{
			get{ return this.owningCalendarLook; } 
		}

		/// <summary>
		/// Sets the look and binds each existing item to it, found with create = false, then
		/// attaches the property-change handler. Items restored by deserialization receive their
		/// handler here.
		/// </summary>
		internal void InitCalendarLook(UltraCalendarLook calendarLook )
		{
			this.owningCalendarLook = calendarLook;

			for ( int i = 0; i < this.Count; i++ )
			{
				SubObjectBase subObject = this.GetItem( i + this.ArrayBase, false );

				if ( null != subObject )
				{
					this.InitializeSubObject( subObject, calendarLook );
				
					subObject.SubObjectPropChanged += base.SubObjectPropChangeHandler;                    
				}

			}
		}

		protected override bool IsDesignMode()
		{
			// Returns false without a look, which picks the non-design-mode enumerator.
			return this.CalendarLook != null && this.CalendarLook.IsDesignMode;
		}

		protected override void InitSubObject(SubObjectBase subObject)
		{
			// Without a look the new item is left unbound until InitCalendarLook runs.
			if (this.CalendarLook != null)
				this.InitializeSubObject(subObject, this.CalendarLook);
		}
		#endregion //Base class overrides
	}
    #endregion //UltraScheduleLookArray


    #region DaysOfMonthLookCollection

    /// <summary>
    /// 31 DayLook slots with public indexes 1 to 31, keyed by day number and created on first
    /// access.
    /// </summary>
    [Serializable()]
	public class DaysOfMonthLookCollection : UltraScheduleLookArray, ISerializable
	{
		#region Private Variables
		private const int numberOfDays = 31;
		#endregion //Private Variables

		#region Constructor
		internal DaysOfMonthLookCollection( UltraCalendarLook owningCalendarLook ) :
			base( owningCalendarLook, numberOfDays) 
		{ 
			// Day numbers start at 1, so day 1 is list position 0.
			this.ArrayBase = 1;
		}


		/// <summary>
		/// Constructor call by the runtime serializer
		/// </summary>
		/// <param name="info">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		/// <param name="context">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		protected DaysOfMonthLookCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}
		#endregion //Constructor

		#region Properties
		/// <summary>
		/// Returns the day of month look for the specified day number [1 - 31].
		/// </summary>
		public DayLook this[ int index ]
		{
			get
			{
				// Creates the DayLook if it is missing. Day 0 or 32 throws from GetItem.
				return ((DayLook)this.GetItem( index, true ) );
			}
		}

		#endregion //Properties

		#region Methods


		#region GetDayLook
		/// <summary>
		/// With createIfNull false, a day that has never been accessed returns null instead of
		/// being instantiated. For example, GetDayLook(15, false) returns null until day 15 has
		/// been created.
		/// </summary>
		internal DayLook GetDayLook(int index, bool createIfNull )
		{
			return (DayLook)this.GetItem(index, createIfNull);
		}
		#endregion //GetDayLook	

		#region CreateSubObject
		protected override SubObjectBase CreateSubObject( int index ) 
		{
			// The public index is the day number given to the new look.
			return new DayLook( this.CalendarLook, index );
		}

		#endregion //CreateSubObject

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			// Items of any other type are ignored.
			DayLook dayOfMonthLook = subObject as DayLook;
			if (dayOfMonthLook != null)
				dayOfMonthLook.InitCalendarLook( owningCalendarLook );
		}
		#endregion //InitializeSubObject

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Relays child changes tagged as DayLook, with the child's change information
			// attached.
			this.NotifyPropChange( PropertyIds.DayLook, propChange );

		}
		#endregion //OnSubObjectPropChanged

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			// Raised once for each look reset by ResetItems.
			this.NotifyPropChange( PropertyIds.DayLook );
		}
		#endregion //ArrayChanged

		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayLook dayLook = subObject as DayLook;

			// DayNumber is the public index that Add turns into a slot.
			return dayLook.DayNumber;
		}
		#endregion //GetSubObjectPosition

		#region GetEnumerator
		/// <summary>
		/// Typed enumerator that foreach uses on this collection.
		/// </summary>
		public DayLookEnumerator GetEnumerator()
		{ 
			return new DayLookEnumerator( this );
		}
		#endregion //GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns a value indicating whether the specified subobject should be serialized.
		/// </summary>
		/// <returns>True if the subobject should be serialized and false otherwise.</returns>
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			if (subObject == null)
				return false;

			// An empty slot is skipped. Otherwise the look decides whether it differs from its
			// defaults.
			return ((DayLook)subObject).ShouldSerialize();
		}
		#endregion //ShouldSerializeSubObject

		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject)
		{
			DayLook dayOfMonthLook = subObject as DayLook;

			if (null != dayOfMonthLook)
				dayOfMonthLook.Reset();
		}
		#endregion //ResetSubItem

		#region CopyTo
		/// <summary>
		/// Copies the collection to the specified array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo ( DayLook[] array, int index )
		{
			// Typed overload that hands the call to the base CopyTo.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo

		#endregion //Methods



	}

	#region DayLookEnumerator

	/// <summary>
	/// Typed enumerator shared by the day-of-month and day-of-year look collections. Current casts
	/// each element to DayLook.
	/// </summary>
	public class DayLookEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayLookEnumerator( DaysOfMonthLookCollection daysOfMonth ) : base( daysOfMonth ) {}
		/// <summary>
		/// The same wrapper also serves a DaysOfYearLookCollection, since both hold DayLook items.
		/// </summary>
		internal DayLookEnumerator( DaysOfYearLookCollection daysOfYear ) : base( daysOfYear ) {}
		#endregion //Constructor
		
		#region Current 

		public DayLook Current { get { return (DayLook)((IEnumerator)this).Current; } }
		#endregion //Current

	}
	#endregion //DayLookEnumerator	
	#endregion //DaysOfMonthLookCollection

    #region DaysOfWeekCollection

    /// <summary>
    /// Seven DayOfWeek slots with base 0, so a day's numeric value is both its public index and its
    /// list position.
    /// </summary>
    [Serializable()]
	public class DaysOfWeekCollection : UltraScheduleInfoArray, ISerializable
	{

		#region Private Variables
		private const int NumberOfDays = 7;
		#endregion //Private Variables

		#region Constructor
		internal DaysOfWeekCollection( UltraCalendarInfo owningCalendarInfo ) :
			base( owningCalendarInfo, NumberOfDays ) 
		{ 
			// Base 0 makes a day value of 0 map to position 0 and 6 to position 6.
			this.ArrayBase = 0;
		}
		
		
		/// <summary>
		/// Constructor call by the runtime serializer
		/// </summary>
		/// <param name="info">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		/// <param name="context">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		protected DaysOfWeekCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
		}
		#endregion //Constructor

		#region Properties
		/// <summary>
		/// Indexes by the numeric value of DayOfWeekEnum and creates the item on access.
		/// </summary>
		public DayOfWeek this[ DayOfWeekEnum index ]
		{
			get
			{
				return ((DayOfWeek)this.GetItem( (int)index, true ) );
			}
		}
		/// <summary>
		/// System.DayOfWeek runs from Sunday = 0 to Saturday = 6, so each value maps straight to a
		/// slot.
		/// </summary>
		public DayOfWeek this[ System.DayOfWeek index ]
		{
			get
			{
				return ((DayOfWeek)this.GetItem( (int)index, true ) );
			}
		}
		#endregion //Properties
		
		#region Methods

		#region CreateSubObject
		protected override SubObjectBase CreateSubObject( int index ) 
		{
			// The public index is cast back to DayOfWeekEnum for the new item.
			return new DayOfWeek( this.CalendarInfo, (DayOfWeekEnum)index );
		}

		#endregion //CreateSubObject

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			// Items of any other type are ignored.
			DayOfWeek dayOfWeek = subObject as DayOfWeek;
			if (dayOfWeek != null)
				dayOfWeek.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion //InitializeSubObject

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Relays child changes tagged as DayOfWeek.
			this.NotifyPropChange( PropertyIds.DayOfWeek, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			// Raised once for each day reset by ResetItems.
			this.NotifyPropChange( PropertyIds.DayOfWeek );
		}
		#endregion //ArrayChanged

		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayOfWeek day = subObject as DayOfWeek;
			
			// The day's numeric value is its position, because the base is 0.
			return (int)day.DayOfTheWeek;
		}
		#endregion //GetSubObjectPosition

		#region GetEnumerator
		/// <summary>
		/// Typed enumerator that foreach uses on this collection.
		/// </summary>
		public DayOfWeekEnumerator GetEnumerator()
		{
			return new DayOfWeekEnumerator( this );
		}
		#endregion //GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns a value indicating whether the specified subobject should be serialized.
		/// </summary>
		/// <returns>True if the subobject should be serialized and false otherwise.</returns>
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			// An empty slot is skipped. Otherwise the day decides.
			if ( subObject == null )
				return false;

			return ((DayOfWeek)subObject).ShouldSerialize();
		}
		#endregion //ShouldSerializeSubObject

		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject)
		{
			DayOfWeek dayOfWeek = subObject as DayOfWeek;

			// Null or other item types are ignored.
			if ( null != dayOfWeek )
				dayOfWeek.Reset();
		}
		#endregion //ResetSubItem

		#region GetFirstVisibleDay
		/// <summary>
		/// Returns null when there is no calendar info. It starts from the day before the first day
		/// of the week, so that GetNextVisibleDay checks the first day itself first. With a first
		/// day of 1: (1 + 7 - 1) % 7 = 0, and the search begins at day 1. With 0: (0 + 6) % 7 = 6,
		/// and the search begins at day 0.
		/// </summary>
		internal DayOfWeek GetFirstVisibleDay()
		{
			if (null == this.CalendarInfo)
				return null;
            
            return this.GetNextVisibleDay((DayOfWeekEnum)(((int)this.CalendarInfo.FirstDayOfWeekResolved + this.Count - 1) % this.Count));
		}
		#endregion //GetFirstVisibleDay

		#region GetNextVisibleDay
		/// <summary>
		/// Walks the Count days after the given day, wrapping around and ending with the given day
		/// itself. For day 5, i runs from 6 to 12, giving the days 6, 0, 1, 2, 3, 4, 5. It returns
		/// the first visible day, or null when none is visible. The indexer creates any day not yet
		/// created.
		/// </summary>
		internal DayOfWeek GetNextVisibleDay(DayOfWeekEnum dayOfTheWeek)
		{
			if (null == this.CalendarInfo)
				return null;

            DayOfWeek day = null;
			for (int i = (int)dayOfTheWeek + 1; i < this.Count + (int)dayOfTheWeek + 1; i++)
			{
				day = this[(DayOfWeekEnum)(i % this.Count)];
				if (day.Visible)
					return day;
			}
            
			return null;
		}
		#endregion //GetNextVisibleDay

		#region GetPreviousVisibleDay
		/// <summary>
		/// Walks backward over the other days and leaves out the given day. For day 2 with 7 days,
		/// i runs from 8 down to 3, giving 1, 0, 6, 5, 4, 3. It returns null when none of those six
		/// is visible, or when there is no calendar info.
		/// </summary>
		internal DayOfWeek GetPreviousVisibleDay(DayOfWeekEnum dayOfTheWeek)
		{
			if (null == this.CalendarInfo)
				return null;

			DayOfWeek day = null;
			for (int i = this.Count + (int)dayOfTheWeek - 1; i > (int)dayOfTheWeek; i--)
			{
				day = this[(DayOfWeekEnum)(i % this.Count)];
				if (day.Visible)
					return day;
			}
            
			return null;
		}
		#endregion //GetPreviousVisibleDay

		#region CopyTo
		/// <summary>
		/// Copies the collection to the specified array. Note that the DayOfWeek collection is a
		/// zero based collection so therefore the passed in array should also be a 0 based array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo ( DayOfWeek[] array, int index )
		{
			// this effectively also sorts the collection.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo

		#endregion //Methods

	}

	#region DayOfWeekEnumerator

	/// <summary>
	/// Typed enumerator whose Current casts each element to DayOfWeek.
	/// </summary>
	public class DayOfWeekEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayOfWeekEnumerator( DaysOfWeekCollection daysOfWeek ) : base( daysOfWeek )
		{
		}
		#endregion //Constructor
		
		#region Current 

		public DayOfWeek Current { get { return (DayOfWeek)((IEnumerator)this).Current; } }
		#endregion //Current

	}
	#endregion //DayOfWeekEnumerator
	#endregion //DaysOfWeekCollection

    #region DayOfWeekSettingsCollection

    /// <summary>
    /// Seven DayOfWeekSettings slots with base 0, tied to an Owner rather than a calendar info, and
    /// keyed by System.DayOfWeek.
    /// </summary>
    [Serializable()]
    public class DayOfWeekSettingsCollection : UltraScheduleInfoArray, ISerializable
	{

		#region Private Variables
		/// <summary>
		/// Owner handed to every settings item when it is created.
		/// </summary>
		private Owner owner;
		private const int NumberOfDays = 7;
		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// No calendar info is passed, so IsDesignMode stays false and InitSubObject does nothing
		/// until InitCalendarInfo supplies one.
		/// </summary>
		internal DayOfWeekSettingsCollection( Owner owner ) : base( null, NumberOfDays ) 
		{ 
			this.owner = owner;
			this.ArrayBase = 0;
		}
		
		
		/// <summary>
		/// Constructor call by the runtime serializer
		/// </summary>
		/// <param name="info">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		/// <param name="context">There is no need to handle it properly, since we are overriding 
		/// the ctor of the base.</param>
		protected DayOfWeekSettingsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
		}
		#endregion //Constructor

		#region Properties
		public DayOfWeekSettings this[ DayOfWeekEnum index ]
		{
			get
			{
				return ((DayOfWeekSettings)this.GetItem( (int)index, true ) );
			}
		}
		public DayOfWeekSettings this[ System.DayOfWeek index ]
		{
			get
			{
				return ((DayOfWeekSettings)this.GetItem( (int)index, true ) );
			}
		}
		#endregion //Properties
		
		#region Methods

		#region CreateSubObject
		protected override SubObjectBase CreateSubObject( int index ) 
		{
			// Each new item gets the current owner and the System.DayOfWeek matching its slot.
			return new DayOfWeekSettings( this.owner, (System.DayOfWeek)index );
		}

		#endregion //CreateSubObject

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			// Only the property-change handler is attached. The calendar info passed in is not
			// used.
			DayOfWeekSettings dayOfWeekSettings = subObject as DayOfWeekSettings;
			if (dayOfWeekSettings != null)
			{
				dayOfWeekSettings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}
		}

		#endregion //InitializeSubObject

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Settings changes are relayed tagged as DayOfWeek changes.
			this.NotifyPropChange( PropertyIds.DayOfWeek, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayOfWeek );
		}
		#endregion //ArrayChanged

		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayOfWeekSettings dayOfWeekSettings = subObject as DayOfWeekSettings;
			
			// The day's numeric value is the slot, because the base is 0.
			return (int)dayOfWeekSettings.DayOfTheWeek;
		}
		#endregion //GetSubObjectPosition

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns a value indicating whether the specified subobject should be serialized.
		/// </summary>
		/// <returns>True if the subobject should be serialized and false otherwise.</returns>
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			// Using as makes both null and other item types return false.
			DayOfWeekSettings dow = subObject as DayOfWeekSettings;
			if (dow == null)
				return false;

			return dow.ShouldSerialize();
		}
		#endregion //ShouldSerializeSubObject

		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject)
		{
			DayOfWeekSettings dayOfWeekSettings = subObject as DayOfWeekSettings;

			// Null or other item types are ignored.
			if ( null != dayOfWeekSettings )
				dayOfWeekSettings.Reset();
		}
		#endregion //ResetSubItem
		#endregion //Methods

		#region Public Properties

		#region Owner
		/// <summary>
		/// Returns the owner of the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Owner Owner
		{
			// Owner given to settings items when they are created.
			get	{ return this.owner; }
		}
		#endregion //Owner

		#endregion //Public Properties
		
		#region Internal Methods

		#region InitOwner
		/// <summary>
		/// Replaces the owner used by CreateSubObject for items created after this call.
		/// </summary>
		internal void InitOwner(Owner owner)
		{
			this.owner = owner;
		}
		#endregion //InitOwner

		#region HasItem
		internal bool HasItem(System.DayOfWeek dayOfWeek)
		{
			// Uses create = false, so checking never instantiates a settings item.
			return null != this.GetItem( (int)dayOfWeek, false );
		}
		#endregion //HasItem
		
		#endregion //Internal Methods

		#region Public Methods

		#region GetEnumerator
		/// <summary>
		/// Typed enumerator that foreach uses on this collection.
		/// </summary>
		public DayOfWeekSettingsEnumerator GetEnumerator()
		{
			return new DayOfWeekSettingsEnumerator( this );
		}
		#endregion //GetEnumerator

		#region CopyTo
		/// <summary>
		/// Copies the collection to the specified array. Note that the DayOfWeek collection is a
		/// zero based collection so therefore the passed in array should also be a 0 based array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo ( DayOfWeekSettings[] array, int index )
		{
			// this effectively also sorts the collection.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo

		#endregion //Public Methods

		#region Abstract Overrides

		#region OnDispose
		/// <summary>
		/// Disposes only the items that exist. The HasItem check keeps the creating indexer from
		/// building items just to dispose them. Base cleanup runs afterwards.
		/// </summary>
		protected override void OnDispose()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if (this.HasItem((System.DayOfWeek)i))
					this[(System.DayOfWeek)i].Dispose();
			}
			
			base.OnDispose();
		}
		#endregion //OnDispose

		#endregion //Abstract Overrides
	}

	#region DayOfWeekSettingsEnumerator

	/// <summary>
	/// Typed enumerator whose Current casts each element to DayOfWeekSettings.
	/// </summary>
	public class DayOfWeekSettingsEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayOfWeekSettingsEnumerator( DayOfWeekSettingsCollection daysOfWeek ) : base( daysOfWeek )
		{
		}
		#endregion //Constructor
		
		#region Current 

		/// <summary>
		/// Casts the non-generic Current. Any other element type would throw InvalidCastException.
		/// </summary>
		public DayOfWeekSettings Current { get { return (DayOfWeekSettings)((IEnumerator)this).Current; } }
		#endregion //Current

	}
	#endregion //DayOfWeekSettingsEnumerator
	#endregion //DayOfWeekSettingsCollection
}
