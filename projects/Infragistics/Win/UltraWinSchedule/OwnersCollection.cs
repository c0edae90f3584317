using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;



namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a collection of <see cref="Owner"/> objects.
	/// </summary>
    /// <remarks>
    /// <para class="body">
    /// When a <see cref="UltraCalendarInfo"/> component is instantiated, its <see cref="UltraCalendarInfo.Owners"/> collection will be populated with one <see cref="Owner"/> object, the Unassigned owner. We find it convenient to refer to this special owner by calling it 'Unassigned(owner)', and to other owners that you add as 'assigned owners'.
    /// </para>
    /// <para class="body">
    /// You add and remove owners with the <see cref="OwnersCollection.Add(string)"/> method and the <see cref="OwnersCollection.RemoveAt"/> method. For instance, the code below adds three owners: 
    /// </para>
    /// <code language="cs">
    /// private void PopulateOwners()
    /// {
    ///     ultraCalendarInfo1.Owners.Add( "RED", "Red Team" );
    ///     ultraCalendarInfo1.Owners.Add( "BLUE", "Blue Team" );
    ///     ultraCalendarInfo1.Owners.Add( "GROUP", "Combined Team" );
    /// }
    /// </code>
    /// <para class="body">
    /// Your code can count the number of owner objects in the collection (including the Unassigned owner) with the <see cref="DisposableObjectCollectionBase.Count"/> property. You can also refer to individual collection items with the <see cref="OwnersCollection.this[string]"/> indexer and the <see cref="OwnersCollection.this[int]"/> indexer.
    /// </para>
    /// <para class="body">
    /// The indexer in the first line below accepts a string argument and returns the item with that string. The indexer in the second line accepts an integer argument and returns the item with that integer index. You could refer to the red team as either 'Owners["RED"]' or 'Owners[1]': 
    /// </para>
    /// <code language="cs">
    /// Owner myRedOwner = ultraCalendarInfo1.Owners["RED"];
    /// Owner anotherRedOwner = ultraCalendarInfo1.Owners[1];
    /// </code>
    /// <para class="body">
    /// The integer index values start at 0 for the first owner in the collection with the 'Unassigned' owner at position 0. Any owners that you explicitly add to the collection occupy higher collection positions with later index values. You can modify the sequence of the owners with the <see cref="OwnersCollection.SetOwnerIndex"/> and <see cref="OwnersCollection.SwapOwners" /> methods.
    /// </para>
    /// </remarks>
    /// <seealso cref="Owner"/> 
	/// <seealso cref="UltraCalendarInfo.Owners"/>
    [Serializable()]
	public class OwnersCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		/// <summary>
		/// Starting size for the backing list; deserialization can only raise it from the saved
		/// "Count", never lower it below 30.
		/// </summary>
		private int						initialCapacity				= 30;
		private UltraCalendarInfo		calendarInfo				= null;

		// nonserialized
		private Owner					unassignedOwner				= null;
		/// <summary>
		/// Change counters read by data binding and grid caching; a reader compares against the
		/// value it last saw, so any change must increment, never reset.
		/// </summary>
		private int						versionKeys					= 0;
		private int						versionOwnerPositions		= 0;
		private int						versionOwnerVisibility		= 0;

		// these members store temporary data during a deserialization
		//
        private int						unassignedOwnerIndex		= 0;
        /// <summary>
        /// Holds the saved Unassigned owner until OnDeserialization, because the live Unassigned
        /// owner is created lazily and only copies these values.
        /// </summary>
        private Owner					deserializedUnassignedOwner	= null;
		/// <summary>
		/// Assigned owners in the order the serialization enumerator yields them; stays null when
		/// none were saved, in which case only the Unassigned owner is added.
		/// </summary>
		private ArrayList				deserializedItems			= null;

		#endregion

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersCollection"/> class.
        /// </summary>
        /// <param name="calendarInfo">The <see cref="UltraCalendarInfo"/> object whose owner collection is being created.</param>
        internal OwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;

            // The Unassigned owner must be the first item so index 0 is Unassigned in a fresh
            // collection.
            this.InternalAdd(this.UnassignedOwner);

			this.versionKeys++;
			this.versionOwnerPositions++;
			this.versionOwnerVisibility++;
		}

        #endregion Constructors

        #region Deserialization

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersCollection"/> class.
        /// </summary>
        /// <param name="info">Info</param>
        /// <param name="context">Context</param>
        protected OwnersCollection( SerializationInfo info, StreamingContext context )
		{
			// We want a serialized collection to end up in the same arrangement as it was before.
			// The Unassigned owner already exists when the collection is deserialized, so we remember
			// its old position (UnassignedOwnerIndex), deserialize its properties and pass it along to
			// our IDeserializationCallback.OnDeserialization method where we can insert it into the
			// right position among the other owners.
			//
			SerializationEntry	entry;
			SerializationInfoEnumerator e = info.GetEnumerator( );
			while ( e.MoveNext( ) == true )
			{
				entry = e.Current;
				// Subclasses of Owner are accepted too, so derived owner types round-trip through
				// the same path.
				if ( typeof( Owner ) == entry.ObjectType || entry.ObjectType.IsSubclassOf( typeof( Owner ) ) )
				{
					Owner owner = (Owner) Utils.DeserializeProperty( entry, typeof( Owner ), null );
                    if (owner != null)
                    {
                        // Only the entry named "UnassignedOwner" is treated specially; every other
                        // owner entry, whatever its name, goes to the assigned list.
                        if (entry.Name == "UnassignedOwner")
							this.deserializedUnassignedOwner = owner;
						else
						{
							if ( this.deserializedItems == null )
								this.deserializedItems = new ArrayList( this.initialCapacity );
							this.deserializedItems.Add( owner );
						}
					}
				}
				else
				{
                    switch (entry.Name)
                    {
						case "Count":
                            // Math.Max keeps the capacity at least 30 even if the saved count is
                            // smaller.
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;

						case "UnassignedOwnerIndex":
							this.unassignedOwnerIndex = (int) Utils.DeserializeProperty( entry, typeof( int ), this.unassignedOwnerIndex );
							break;
					}
				}
			}
		}

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// First, store the info that will help us recreate everything.
			Utils.SerializeProperty(info, "Count", this.Count);
			// Saving the Unassigned owner's index lets deserialization put it back at the same
			// position; it is always written, even when the owner itself is not.
			Utils.SerializeProperty(info, "UnassignedOwnerIndex", this.UnassignedOwner.Index );

			// Serialize the unassigned owner only if its properties have changed.
			if ( this.UnassignedOwner.ShouldSerialize() )
				Utils.SerializeProperty( info, "UnassignedOwner", this.UnassignedOwner );

			// Serialize the rest of the owners.
			for ( int i = 0; i < this.Count; i++ )
			{
				Owner owner = this[i];
				// The Unassigned owner is never written under a numeric key, since it is already
				// saved separately under "UnassignedOwner".
				if (owner.IsUnassigned == false)
					Utils.SerializeProperty(info, i.ToString(), owner);
			} // end for

			this.SerializeTag( info );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{

			if ( this.deserializedUnassignedOwner != null )
			{
				// Copies saved values onto the existing Unassigned owner instead of replacing it,
				// so references to UnassignedOwner stay valid.
				this.UnassignedOwner.InitializeUnassignedOwnerFrom( this.deserializedUnassignedOwner );
				this.deserializedUnassignedOwner = null;
			}

			if ( this.deserializedItems != null )
			{
				// Put the unassigned owner back at its original position.
				this.deserializedItems.Insert( this.unassignedOwnerIndex, this.UnassignedOwner );
				foreach ( object item in this.deserializedItems )
				{
					Owner owner = item as Owner;
					// Goes through AddOwnerHelper without adding to the data source, so restoring
					// does not create rows in a bound list.
					this.AddOwnerHelper( owner );
				}
				this.deserializedItems = null;
			}
			else
				this.AddOwnerHelper( this.UnassignedOwner );
		}
		#endregion Deserialization

		#region Base Class Overrides

        /// <summary>
        /// Returns false because we don't allow empty owner keys
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get { return false; }
        }
        /// <summary>
        /// Returns an empty strongly-typed array of objects
        /// </summary>
        /// <returns>Empty array of objects</returns>
		protected override object[] CreateArray() 
		{
			return new Owner[this.Count]; 
		}

		/// <summary>
		/// Returns the size of the list
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{ 
				return this.initialCapacity;
			}
		}

        /// <summary>
        /// Returns false because the collection isn't Read-Only
        /// </summary>
        public override bool IsReadOnly 
		{ 
			get { return false; }
		}

		/// <summary>
		/// Specified Owner Properties that have changed
		/// </summary>
        /// <param name="propChange">Change of property id</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			Enum propId = propChange.PropId;

			// Special cases these ids directly, to avoid type comparing every object.
			if ( propId is PropertyIds && (PropertyIds)propId == PropertyIds.Visible )
				this.versionOwnerVisibility++;
			else if ( propId is SubObjectBase.NotifyId && (SubObjectBase.NotifyId)propId == SubObjectBase.NotifyId.Key )
			{
				this.versionKeys++;
			}


			if ( propChange.Source is Owner )
			{
				// Only clear the bound properties if this is not an
				// individually bound property otherwise we can spark 
				// an infinite loop
				//
				Owner owner = propChange.Source as Owner;
				// Skipping individually bound properties avoids re-entering this handler through
				// BoundPropertySet, which would loop without end.
				if ( !owner.IsIndividuallyBoundProperty(propChange.PropId) )
				{
					owner.BoundPropertySet( OwnersDataBindingPropertyId.AllPropertiesMember, null, OwnerBindablePropIds.None, true );
				}
			}
            
            // Let our parent manage all of the other notification details.

            this.NotifyPropChange(PropertyIds.Owner, propChange);
		}

		#endregion // Base Class Overrides	

		#region Public Properties

		/// <summary>
		/// Returns the owner at the specified postion.
		/// </summary>
		public Owner this[ int index ]
		{
			get
			{
                return this.GetItem(index) as Owner;
			}
		}

        /// <summary>
        /// Returns the owner with the specified key.
        /// </summary>
        public Owner this[string key]
		{
			get
			{
                return this.GetItem(key) as Owner;
			}
		}
        /// <summary>
        /// Gets or lazy creates a reference to the default, Unassigned owner. The Unassigned owner is automatically added to the <see cref="OwnersCollection"/> collection when it is initialized. It is considered a special case member of the collection because it cannot be removed.
        /// </summary>
        /// <seealso cref="Owner.IsUnassigned"/> 
    	public Owner UnassignedOwner 
        { 
            get 
            { 
                if ( null == this.unassignedOwner )
                {
				    // The key is fixed, so the Unassigned owner has the same key in every
				    // collection.
				    this.unassignedOwner = new Owner( "{unassigned_owner}" );
					this.unassignedOwner.Name = SR.GetString("UnassignedOwner_DefaultName");
				    this.unassignedOwner.InitCalendarInfo( this.calendarInfo );
                    // Subscribed here rather than in AddOwnerHelper, which skips the Unassigned
                    // owner to avoid a second subscription.
                    this.unassignedOwner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			    }
                return this.unassignedOwner;
            }
        }

		/// <summary>
		/// In support of optimized data binding
		/// </summary>
		internal int VersionOwnerKeys
		{
			get { return this.versionKeys; }
		}

		/// <summary>
		/// In support of optimized data binding.
		/// </summary>
		internal int VersionOwnerPositions
		{
			get { return this.versionOwnerPositions; }
		}

		/// <summary>
		/// In support of caching to a grid.
		/// </summary>
		internal int VersionOwnerVisibility
		{
			get { return this.versionOwnerVisibility; }
		}

		#endregion // Public Properties

		#region Private/Internal Functions

		internal void InitializeDesignTimeSampleOwners()
		{
			// If a user already put some owners into this collection, then don't mess with it.
			if (this.Count > 1)
				return;

			// Adds three owners, keyed "Owner #1" through "Owner #3".
			for (int i=1; i<4; i++)
				this.Add( "Owner #" + i.ToString() );
		}

		/// <summary>
		/// Association with a calendar info object
		/// </summary>
		/// <param name="calendarInfo"></param>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;

			// Have each of the owners in this collection follow the camp.
			foreach ( Owner owner in this )
				owner.InitCalendarInfo( calendarInfo );
		}

		/// <summary>
		/// Moves the specified owner from its current position to the specified index.
		/// </summary>
        /// <param name="owner">Owner to move</param>
        /// <param name="newIndex">Index to move</param>
		internal void SetOwnerIndex( Owner owner, int newIndex )
		{
			if ( null == owner )
				throw new ArgumentNullException();

			// newIndex is checked against the count before removal, so the last valid index is
			// Count - 1 both before and after the move.
			if ( newIndex < 0 || newIndex >= this.Count )
				throw new IndexOutOfRangeException();

			// Remove then insert shifts every owner between the old and new positions by one,
			// unlike SwapOwners.
			this.InternalRemove( owner );
			this.InternalInsert( newIndex, owner );

			this.versionOwnerPositions++;
			this.NotifyPropChange( PropertyIds.Index );
		}

		internal bool ShouldSerialize()
		{
			// This special case is because the default collection has one unassignedOwner member in it
			// and thus we must consider it.
			return this.Count > 1 || this.UnassignedOwner.ShouldSerialize();
		}

        internal void InternalValidateKey(string key, IKeyedSubObject ignoreObject)
		{
			this.ValidateKey( key, ignoreObject );
		}
		#endregion // Private/Internal Functions

		#region Public Functions

        /// <summary>
        /// Adds a new owner to the collection.
        /// </summary>
        /// <param name="key">Used to make this owner unique to the collection, but it is not expected to be displayed.</param>
        /// <param name="name">If non-null, Name is initialized to this value.</param>
        /// <see cref="OwnersCollection.Add(string)"/>
        public Owner Add(string key, string name)
		{
			// Validation runs before the owner is created, so a duplicate or empty key throws
			// without changing the collection.
			this.ValidateKey( key );

			Owner owner = new Owner( key );
			if ( null != name )
				owner.Name = name;

			owner.InitCalendarInfo( this.calendarInfo );
			this.AddOwnerHelper( owner );

			// in case we have a bound collection we want to add it to our data source.
			if ( calendarInfo != null && calendarInfo.DataBindingsForOwners.BindingList != null )
				this.AddOwnerToDataSource( owner );

			return owner;
		}

        /// <summary>
        /// Adds a new owner to the collection.
        /// </summary>
        /// <param name="key">Used to make this owner unique to the collection, but it is not expected to be displayed.</param>
        public Owner Add(string key)
		{
			return this.Add( key, null );
		}

        /// <summary>
        /// Clears the collection.
        /// </summary>
        /// <para>The 'Unassigned' owner is never removed from the collection, but all other owners are removed and the assigned appointments and notes of the calendar info are also removed. 
        /// </para>
        /// <remarks>
        /// <para class="body">
        /// When you clear the Owners collection you should also consider whether you need to clear a <see cref="UltraCalendarInfo"/> object's overall <see cref="UltraCalendarInfo.Appointments"/> and <see cref="UltraCalendarInfo.Notes"/> collections.
        /// </para>
        /// </remarks>
        public void Clear()
		{
			if ( this.calendarInfo != null )
			{
				// Assigned appointments and notes are removed before the owners, while the owners
				// still belong to this calendar info.
				this.calendarInfo.Appointments.RemoveAllAssignedAppointments();
				this.calendarInfo.Notes.RemoveAllAssignedNotes();
			}

			this.ClearHelper( true );
		}

		internal void ClearHelper( bool removeFromDataSource )
		{
			// Note: The unassigned owner can not be removed from this collection
			for ( int i = 0; i < this.List.Count; i++ )
			{
				Owner owner = this.List[i] as Owner;
				if ( owner.IsUnassigned == false )
				{
                    this.InternalRemove(owner);
					owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					if ( calendarInfo != null && removeFromDataSource && calendarInfo.DataBindingsForOwners.BindingList != null )
						this.RemoveOwnerFromDataSource(owner);

					// Step back because InternalRemove shifted the following items down into slot
					// i.
					i--;
				}
			}
			this.BumpVersion();
		}

        /// <summary>
        /// Creates a new array of owner objects that filter the content of this collection by their visibility.
        /// </summary>
        /// <param name="includeVisibleOwners">Include visible owners in the output array.</param>
        /// <param name="includeNonVisibleOwners">Include non-visible owners in the output array.</param>
        /// <returns>A new strongly-typed array of owner objects that contains either visible owners, nonvisible owners, or all.</returns>
		public Owner[] CreateArray( bool includeVisibleOwners, bool includeNonVisibleOwners )
		{
			Owner[] o = null;

			if ( includeVisibleOwners )
			{
				if (includeNonVisibleOwners)
				{
					o = new Owner[this.Count];
					this.List.CopyTo( o, 0 );
				}
				else
				{
					// Assumes calendarInfo is set; with a null calendarInfo this line throws.
					o = new Owner[this.calendarInfo.VisibleOwners.Count];
					this.calendarInfo.VisibleOwners.CopyTo( o, 0 );
				}
			}
			else if ( includeNonVisibleOwners )
			{
				// The non-visible count is derived as total minus visible; for example 5 owners
				// with 3 visible gives an array of 2.
				o = new Owner[this.Count - this.calendarInfo.VisibleOwners.Count];
				if (o.Length > 0)
				{
					int	outIndex = 0;
					foreach ( Owner owner in this )
						if ( !owner.Visible )
						{
							o[outIndex] = owner;
							outIndex++;
						}
				}
			}
			else
				o = new Owner[0];

			return o;
		}

        /// <summary>
		/// Returns a custom enumerator optimized for owner objects.
		/// </summary>
		/// <returns>An <B>OwnerEnumerator</B> type object corresponding to this <B>OwnersCollection</B>.</returns>
		public OwnerEnumerator GetEnumerator()
		{
			return new OwnerEnumerator( this );
		}

        /// <summary>
        /// The returned owner is a convenience for looping through all owners and testing their <see cref="Owner.BindingListIndex"/> values. Objects are searched from top to bottom and, if found, the item is returned. The function returns null if an owner with a specified <paramref name="bindingListIndex"/> value is not found. 
        /// </summary>
        /// <param name="bindingListIndex">The integer index position of the owner's item in the bound list.</param>
		/// <returns>The owner with the index value <paramref name="bindingListIndex"/>, or null.</returns>
        public Owner GetOwnerFromBindingListIndex(int bindingListIndex)
		{
			if ( bindingListIndex >= 0 )
			{
				foreach (Owner owner in this)
				{
					if ( owner.BindingListIndex == bindingListIndex )
						return owner;
				}
			}

			// Item not found
			return null;
		}

        /// <summary>
        /// The function loops through all <see cref="Owner.BindingListObject"/> object properties until it finds one that matches <paramref name="bindingListObject"/>. It returns null if none of the owners in this collection match.
        /// </summary>
        /// <param name="bindingListObject">BindingList Item object</param>
		/// <returns>Owner or null</returns>
		public Owner GetOwnerFromBindingListObject(object bindingListObject)
		{
			foreach (Owner owner in this)
			{
				if ( owner.BindingListObject == bindingListObject )
					return owner;
			}

			// Item not found
			return null;
		}

        /// <summary>
        /// Finds and removes an owner from the collection. If the owner cannot be found, you will get an exception.
        /// </summary>
        /// <param name="owner">Owner to remove.</param>
		/// <remarks>
		/// <para class="body">Note 1: If you remove an owner, then all <see cref="Activity"/> objects for that owner are also removed.</para>
		/// </remarks>
		public void Remove(Owner owner)
		{
			this.RemoveHelper( owner );

			if ( calendarInfo != null && calendarInfo.DataBindingsForOwners.BindingList != null )
				this.RemoveOwnerFromDataSource(owner);
		}
	
		internal void RemoveHelper( Owner owner )
		{
			if ( null == owner )
				throw new ArgumentNullException();

			// The Unassigned owner can never be removed, so the collection always holds at least
			// one owner.
			if ( owner.IsUnassigned )
				throw new ArgumentException("Can't remove special 'UnAssigned' owner");

			if ( owner.CalendarInfo != null )
			{
				if ( owner.CalendarInfo != calendarInfo )
				{
 					throw new System.ArgumentException("Can't remove an owner from a different calendar info object");
 				}
 				else
 				{
					// Removing an owner will also delete all activity for that owner
					owner.DeleteAllActivity();
				}
			} // end if

			// Remove the owner from our KeyedSubObject collection base.
			this.InternalRemove( owner );
			owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.BumpVersion();
		}

		/// <summary>
		/// Finds and removes an owner at a specified index. If the owner can be found, then it is removed. Otherwise an exception is thrown. 
		/// </summary>
		/// <param name="index">Specifies the position. Generates an exception if the specified <i>index</i> object is negative, and it generates an exception if the value is greater than the size of the collection.</param>
		public void RemoveAt( int index )
		{
			// Goes through Remove, so the bound data source row is also removed.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Moves the specified owner objects by exchanging their position in the display.
		/// </summary>
        /// <param name="owner1">First owner</param>
        /// <param name="owner2">Second owner</param>
		/// <seealso cref="OwnersCollection.SetOwnerIndex"/>
		public void SwapOwners( Owner owner1, Owner owner2 )
		{
			if ( null == owner1 || null == owner2 )
				throw new ArgumentNullException();

			if ( false == base.Contains( owner1 ) || false == base.Contains( owner2 ) )
				throw new ArgumentException( "Both owners are not in collection." );

			int	owner1Index = owner1.Index;
			int	owner2Index = owner2.Index;

			// Positions are read before writing so the two writes do not overwrite each other;
			// swapping an owner with itself leaves the list unchanged.
			this.List[owner1Index] = owner2;
			this.List[owner2Index] = owner1;

			this.versionOwnerPositions++;
			this.NotifyPropChange( PropertyIds.Index );
		}

        #endregion //Public Functions

        #region Helper functions

        /// <summary>
        /// Helper function to add an owner to the collection without adding it to the data source
        /// </summary>
        /// <param name="owner">Owner to add to the collection.</param>
		internal int AddOwnerHelper( Owner owner )
		{
            return this.AddOwnerHelper(owner, false);
		}

        internal int AddOwnerHelper(Owner owner, bool addToDataSource)
        {
            // Have each of the owners in this collection notify us of any changes.
            if (owner != this.unassignedOwner)
                owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Associate the owner with the calendarinfo.
            owner.InitCalendarInfo(this.calendarInfo);
            int addedTo = this.InternalAdd(owner);

            if (addToDataSource)
            {
                if (this.calendarInfo != null && this.calendarInfo.DataBindingsForOwners.BindingList != null)
                    this.AddOwnerToDataSource(owner);
            }

            this.BumpVersion();

            return addedTo;

        }

        internal void BumpVersion()
        {
            this.versionKeys++;
			this.versionOwnerPositions++;
			this.versionOwnerVisibility++;
			this.NotifyPropChange( PropertyIds.Owner );
        }

        #endregion // Helper functions

        #region Databinding Functions
        /// <summary>
        /// Adds the specified owner to the bound data source of the owners.
        /// </summary>
        private void AddOwnerToDataSource(Owner owner)
        {
            DataBindingsBase dataBindings = this.calendarInfo.DataBindingsForOwners;
            IBindingList list = dataBindings.BindingList;

            // The data source is unwired while the new row is filled in so its list-change events
            // do not feed back into this collection.
            dataBindings.WireDataSource(false);

            object newBindingListObj = list.AddNew();
            DataBindingsBase.BeginEdit(newBindingListObj);

            try
            {
                // Set the values first.
                PropertyDescriptor descriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.KeyMember];
                if (descriptor != null)
                {
                    descriptor.SetValue(newBindingListObj, owner.Key);
                }

                descriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.NameMember];
                if (descriptor != null)
                {
                    descriptor.SetValue(newBindingListObj, owner.Name);
                }

                descriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.EmailAddressMember];
                if (descriptor != null)
                {
                    descriptor.SetValue(newBindingListObj, owner.EmailAddress);
                }

                descriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.VisibleMember];
                if (descriptor != null)
                {
                    descriptor.SetValue(newBindingListObj, owner.Visible);
                }

                descriptor = dataBindings.PropertyDescriptors[(int)OwnersDataBindingPropertyId.AllPropertiesMember];
                if (descriptor != null)
                {
                    // The Tag column receives the owner's saved form from Save rather than the Tag
                    // value itself.
                    descriptor.SetValue(newBindingListObj, owner.Save());
                }

				// The owner now matches the new row, so its bound values are marked clean to avoid
				// writing them back again.
				owner.UndirtyBoundPropertyValue( OwnerBindablePropIds.All );		// clear all flags
            }
            finally
            {
                DataBindingsBase.EndEdit(newBindingListObj);
                dataBindings.WireDataSource(true);
            }

            // The underlying list may have sorted the new item, so seek its
            // current position in the list.
            //
            for (int i = 0; i < list.Count; i++)
            {
                if (DataBindingUtils.GetObjectForComparison(list[i]) == DataBindingUtils.GetObjectForComparison(newBindingListObj))
                {
                    ((IDataBoundItem)owner).ListObject = newBindingListObj;
					((IDataBoundItem)owner).ListIndex = i;
                    return;
                }
            }

            // Reached only when the new row cannot be found in the list after EndEdit.
            throw new Exception("Internal: Data binding error -- can't bind new owner.");
        }

        private void RemoveOwnerFromDataSource(Owner owner)
        {
			DataBindingsBase dataBindings = this.calendarInfo.DataBindingsForOwners;
            IBindingList list = dataBindings.BindingList;

            // Read before unwiring, since the index is what identifies the row to remove.
            int listIndex = ((IDataBoundItem)owner).ListIndex;
            dataBindings.WireDataSource(false);

			try
			{
				// A failed removal is ignored, and the indexes below are still shifted as though
				// the row were gone.
				list.RemoveAt(listIndex);
			}
			catch
			{
			}

            dataBindings.WireDataSource(true);
            
            // Now fix up the list indexes.
            for ( int i = 0; i < this.Count; i++ )
            {
                IDataBoundItem item = (IDataBoundItem)this.GetItem(i);

                // Because we removed the item we can't compensate for any changes to the indices
                // so we refresh them as we're going through the collection.
                if (item.ListIndex > listIndex)
                {
                    item.ListIndex--;
                    item.ListObject = list[item.ListIndex];
                }
            }
        }

        // Dirty All item
        internal void DirtyAllOwners()
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                IDataBoundItem item = (IDataBoundItem)this.GetItem(i);
                item.DirtyItem(this.calendarInfo, false);
            }
        }

		#endregion	// Databinding Functions

		#region OwnerEnumerator

        /// <summary>
        /// An ordered list enumerator optimized for the owners collection.
        /// </summary>
        public class OwnerEnumerator : DisposableObjectEnumeratorBase
		{
			internal OwnerEnumerator( OwnersCollection owners ) : base( owners )
			{
			}

            internal OwnerEnumerator(VisibleOwnersCollection owners)
                : base(owners)
			{
			}

			/// <summary>
			/// Returns the current owner in the enumeration.
			/// </summary>
			/// <seealso cref="DisposableObjectEnumeratorBase.Current"/>
			public Owner Current
			{
				get
				{
					return (Owner)((System.Collections.IEnumerator)this).Current; 
				}
			}
		}

		#endregion // OwnerEnumerator

        internal Owner FindOwner(string key, string name)
        {
            for (int i = 0, count = this.Count; i < count; i++)
            {
                Owner owner = this[i];
                string ownerName = owner.Name;
                string ownerKey = owner.Key;
                // A key match is tried before a name match for the same owner, and the first owner
                // matching either wins; comparison ignores case.
                if (false == string.IsNullOrEmpty(ownerKey) && string.Equals(owner.Key, key, StringComparison.InvariantCultureIgnoreCase))
                    return owner;
                if (false == string.IsNullOrEmpty(ownerName) && string.Equals(owner.Name, name, StringComparison.InvariantCultureIgnoreCase))
                    return owner;
            } // end for				
            return null;
        }

	}

}
