#region Using directives

using System.Collections.Generic;
using System.Text;
using System.Collections;
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Runtime = System.Runtime;

#endregion

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A collection of task owners.
    /// </summary>
    [Serializable]
    public class ResourcesCollection : SubObjectsCollectionBase
        , IEnumerable<Owner>, ISerializable
    {
        #region Private Members

        /// <summary>
        /// Owners resolved from the stored keys, rebuilt lazily by VerifyOwnerList; null means it
        /// must be rebuilt.
        /// </summary>
        private OwnersCollection                    ownersCollection;
        private List<Owner>                         owners;
        /// <summary>
        /// Joined owner names for ToString; cleared whenever the key list or the resolved owner
        /// list changes.
        /// </summary>
        private string                              cachedToString;
        /// <summary>
        /// Starts at Int32.MinValue, so the first comparison against VersionOwnerVisibility is
        /// expected to mismatch and force a rebuild.
        /// </summary>
        private int                                 ownersVersion = Int32.MinValue;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="ResourcesCollection"/> class.
        /// </summary>
        /// <param name="ownersCollection">The collection of owners.</param>
        internal ResourcesCollection(OwnersCollection ownersCollection)
        {
            this.InitOwnersCollection(ownersCollection);
        }

        #endregion // Constructor

        #region Properties

        #region OwnersCollection

        internal OwnersCollection OwnersCollection
        {
            get
            {
                return this.ownersCollection;
            }
        }

        #endregion // OwnersCollection

        #endregion // Properties

        #region Methods

        #region Public Methods

        #region Add(string ownerKey)

        /// <summary>
        /// Adds a new owner to the collection using its associated key.
        /// </summary>
        /// <param name="ownerKey">The key of the <see cref="Owner"/> to add.</param>
        /// <seealso cref="Owner"/>
        public void Add(string ownerKey)
        {
            this.AddHelper(ownerKey, true);
        }

        #endregion // Add(string ownerKey)

        #region Add(Owner owner)

        /// <summary>
        /// Adds an existing owner to the collection.
        /// </summary>
        /// <param name="owner">The <see cref="Owner"/> to add.</param>
        /// <seealso cref="Owner"/>
		/// <remarks>
		/// This method does not add the specified owner to the <see cref="OwnersCollection"/>.
		/// </remarks>
        public void Add(Owner owner)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            this.AddHelper(owner.Key, true);
        }

        #endregion // Add(Owner owner)

        #region AddHelper
        /// <summary>
        /// Duplicate keys are ignored, so the list holds each key at most once. The notify flag
        /// lets batch callers raise a single Resources change at the end.
        /// </summary>
        internal void AddHelper(string ownerKey, bool notify)
        {
			// IndexOf with a string compares against the stored keys, not the resolved owners, so
			// an unresolved key still counts as present.
			if ( this.IndexOf( ownerKey ) >= 0 )
				return;

            this.List.Add( ownerKey );
            // Must run after every change to the list, or OnwerList and ToString would keep
            // returning the old contents.
            this.OnCollectionChanged();

            if ( notify )
                this.NotifyPropChange( TaskPropertyIds.Resources );
        }
        #endregion // AddHelper

        #region AddRange
        /// <summary>
        /// Null entries are skipped. One Resources notification is raised even when nothing was
        /// added.
        /// </summary>
        internal void AddRange( List<Owner> owners )
        {
            foreach ( Owner owner in owners )
            {
                if ( null != owner )
                    this.AddHelper( owner.Key, false );
            }

            this.NotifyPropChange( TaskPropertyIds.Resources );
        }
        #endregion // AddRange

        #region Remove(Owner owner)

        /// <summary>
        /// Removes the specified owner from the collection.
        /// </summary>
        /// <param name="owner">The <see cref="Owner"/> to remove.</param>
        /// <seealso cref="Owner"/>
        public void Remove(Owner owner)
        {
            if (owner == null)
				throw new ArgumentNullException("owner");

            this.RemoveHelper(owner.Key, true);
        }

        #endregion // Remove(Owner owner)

        #region Remove(string ownerKey)

        /// <summary>
        /// Removes an owner from the collection.
        /// </summary>
        /// <param name="ownerKey">The key of the <see cref="Owner"/> to remove.</param>
        /// <seealso cref="Owner"/>
        public void Remove(string ownerKey)
        {
            this.RemoveHelper(ownerKey, true);
        }

        #endregion // Remove(string ownerKey)

        #region RemoveHelper

        /// <summary>
        /// Removing a key that isn't present leaves the list as it is but still clears the caches
        /// and still notifies.
        /// </summary>
        internal void RemoveHelper(string ownerKey, bool notify)
        {
            ArrayList objArray = this.List;
            int index = objArray.IndexOf(ownerKey);

            if (index >= 0)
            {
                objArray.RemoveAt(index);
            }

            OnCollectionChanged();

            if ( notify )
                this.NotifyPropChange( TaskPropertyIds.Resources );
        }

        #endregion // RemoveHelper

        #region OnCollectionChanged

        /// <summary>
        /// Drops both caches. The owner list is rebuilt from keys the next time it is needed.
        /// </summary>
        private void OnCollectionChanged()
        {
            this.owners = null;
            this.cachedToString = null;
        }

        #endregion // OnCollectionChanged

        #region Clear

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            this.Clear( true );
        }

        /// <summary>
        /// The change is reported as Resources, like the add and remove paths.
        /// </summary>
        internal void Clear( bool notify )
        {
            this.List.Clear();
            this.OnCollectionChanged();

            if ( notify )
				this.NotifyPropChange( TaskPropertyIds.Resources );
        }

        #endregion // Clear

        #region ShouldSerialize

        /// <summary>
        /// Serialized when there are keys or a tag. An empty collection with no tag is skipped.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return Count > 0 || this.ShouldSerializeTag();
        }

        #endregion // ShouldSerialize

        #region Reset

        /// <summary>
        /// Clearing with notify raises a Resources change first, then a Resources change is raised
        /// here.
        /// </summary>
        internal void Reset( bool notify )
        {
            this.Clear( notify );
            this.tagValue = null;

            if ( notify )
                this.NotifyPropChange( TaskPropertyIds.Resources );
        }

        #endregion // Reset

        #endregion // Public Methods

        #region Internal Methods

        #region InitializeFrom

        /// <summary>
        /// Copies keys and tag and shares the source's owners collection without subscribing to its
        /// change event. Resetting ownersVersion forces the owners to be resolved again.
        /// </summary>
        internal void InitializeFrom(ResourcesCollection source)
        {
            this.ownersCollection = source.ownersCollection;
            this.tagValue = source.tagValue;
            this.ownersVersion = Int32.MinValue;
            
            this.List.Clear();
            for (int i = 0; i < source.List.Count; i++)
            {
                this.List.Add(source.List[i]);
            }

            this.OnCollectionChanged();
        }

        #endregion // InitializeFrom

        #region InitOwnersCollection

        /// <summary>
        /// Only the first non-null collection is kept and subscribed to. Later calls, and calls
        /// with null, change nothing, so the handler is never attached twice.
        /// </summary>
        internal void InitOwnersCollection(OwnersCollection ownersCollection)
        {
            if (null == ownersCollection)
                return;

            if (null == this.ownersCollection)
            {
                this.ownersCollection = ownersCollection;
                this.ownersCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        #endregion // InitOwnersCollection

        #endregion // Internal Methods

        #region Private Methods

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a subobject in this collection is changed.
        /// </summary>
        /// <param name="propChange">Property change notification</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // If the change originated from the owner collection, then reset 
            // the cache.
            // 
            PropChangeInfo triggerInfo = propChange.FindTrigger( null );
            // Only changes whose trigger is the owners collection itself drop the resolved owners.
            // The cached text is rebuilt when VerifyOwnerList recreates the list.
            if ( null != this.ownersCollection && null != triggerInfo && triggerInfo.Source == this.ownersCollection )
                this.owners = null;
        }

        #endregion //OnSubObjectPropChanged

        #endregion // Private Methods

        #endregion // Methods

        /// <summary>
        /// Makes a clone of this collection.
        /// </summary>
        /// <returns>A clone of this collection.</returns>
        internal ResourcesCollection Clone()
        {
            // Don't set the ownerscollection because we want a cloned collection
            // to be independent of owners collection.
            ResourcesCollection retVal = new ResourcesCollection( null);

            // Keys are copied and the tag is shared by reference. The clone has no owners
            // collection, so it enumerates no owners until one is assigned.
            ArrayList thisList = this.List;
            ArrayList retValList = retVal.List;

            for( int i = 0, count = thisList.Count; i < count; i++ )
                retValList.Add( thisList[ i ] );

            retVal.tagValue = this.tagValue;

            return retVal;
        }

		#region ToString

		/// <summary>
		/// Overridden. Returns a list of the owner names separated by the list separator and a space.
		/// </summary>
		/// <returns>Returns as string listing the owners.</returns>
		/// <seealso cref="TaskDependenciesCollection.ListSeparator"/>
		public override string ToString( )
		{
			// Called before the cache check so that a change in owner visibility discards a stale
			// cachedToString.
			this.VerifyOwnerList( );

			if ( null == this.cachedToString )
			{
				List<Owner> owners = this.OwnerList;
				int ownerCount = null != owners ? owners.Count : 0;
				if ( 0 == ownerCount )
					return string.Empty;

				// For example, owners A, B and C join to "A, B, C" when ListSeparator is ",". No
				// separator follows the last one.
				string separator = string.Format( "{0} ", TaskDependenciesCollection.ListSeparator );
				StringBuilder sb = new StringBuilder( );
				for ( int i = 0; i < ownerCount; i++ )
				{
					Owner owner = owners[ i ];
					// A null owner is skipped but still counts toward the index of the last entry,
					// so the text could end with a separator.
					if ( null == owner )
						continue;

					string eos = i < ownerCount - 1 ? separator : string.Empty;
					sb.AppendFormat( "{0}{1}", owner.NameResolved, eos );
				}

				this.cachedToString = sb.ToString( );

				if ( null == this.cachedToString )
					this.cachedToString = string.Empty;
			}

			return this.cachedToString;
		}

		#endregion // ToString

        #region Parse
        /// <summary>
        /// Keys are replaced only after every token has been looked up. Tokens that match nothing
        /// don't stop the valid ones from being added. They are reported afterwards by the
        /// exception, which is thrown before any notification.
        /// </summary>
        internal void Parse( Task task, OwnersCollection owners, string value, bool notify )
        {
            if ( string.IsNullOrEmpty( value ) )
                this.Clear( false );
            else
            {
                // Every character of ListSeparator is treated as a separator, and empty tokens are
                // dropped. For example, "A,,B" yields A and B.
                string[] strs = value.Split( TaskDependenciesCollection.ListSeparator.ToCharArray( ), StringSplitOptions.RemoveEmptyEntries );
                int count = strs.Length;
                List<string> parsed = new List<string>( count );
                List<string> notParsed = new List<string>( 0 );

                if ( count > 0 )
                {
                    int ownerCount = owners.Count;
                    for ( int i = 0; i < count; i++ )
                    {
                        string str = strs[ i ].Trim( );

                        // The trimmed token is passed as both arguments of FindOwner, so the same
                        // text is looked up both ways.
                        Owner owner = owners.FindOwner( str, str );

                        if ( null != owner )
                        {
                            parsed.Add( owner.Key );
                        }
                        else
                        {
                            notParsed.Add( str );
                        }
                    }
                }

                // Runs even when no token resolves, so a value made only of unknown names empties
                // the collection before throwing.
                this.Clear( false );

                // clear the list and re-add the new items
                
                if ( parsed.Count > 0 )
                {
                    foreach ( string newItem in parsed )
                        this.AddHelper( newItem, false );
                }

                if ( notParsed.Count > 0 )
                {
                    // Because the throw comes after the re-add, the collection already holds the
                    // owners that did resolve when the caller sees the exception.
                    throw TaskResourceParseException.GetInstance( task, value, notParsed.ToArray( ) );
                }
            }

            if ( notify )
                this.NotifyPropChange( TaskPropertyIds.Resources );
        } 
        #endregion // Parse

        #region VerifyOwnerList

        private List<Owner> OwnerList
        {
            get
            {
                this.VerifyOwnerList( );
                return this.owners;
            }
        }

        private void VerifyOwnerList( )
        {
            // With no owners collection, the stored version is compared to itself and never
            // mismatches.
            int ownersVersion = null != this.ownersCollection ? this.ownersCollection.VersionOwnerVisibility : this.ownersVersion;
            if ( ownersVersion != this.ownersVersion )
            {
                this.owners = null;
            }

            // The rebuild is skipped until an owners collection is assigned.
            if ( null == this.owners && null != this.ownersCollection )
            {
                ArrayList thisList = this.List;
                int count = thisList.Count;
                this.owners = new List<Owner>( count );

                for ( int i = 0; i < count; i++ )
                {
                    string key = thisList[ i ] as string;
                    int index = this.ownersCollection.IndexOf( key );
                    if ( index >= 0 )
                        this.owners.Add( this.ownersCollection[ index ] );
                }

                // Keys that do not resolve to an owner stay in the stored list, so they resolve
                // once their owners are added.

                // ownersVersion is not updated here, so a version mismatch makes every call
                // rebuild again.
                this.cachedToString = null;
            }
        } 
        #endregion // VerifyOwnerList

        #region IndexOf

        /// <summary>
        /// Returns the index of the specified object in this collection
        /// </summary>
        /// <param name="obj">The source object.</param>
        /// <returns>Index of the object if found; returns -1 otherwise.</returns>
        /// <remarks>
        /// <para class="body">
        /// <para class="note"><b>Note: </b> If the specified object is an instance of string then it's compared to the keys of objects in this collection.</para>
        /// </para>
        /// </remarks>
        public override int IndexOf( object obj )
        {
            Owner owner = obj as Owner;
            // An Owner is looked up among the resolved owners. A string is looked up among the raw
            // keys. Null, empty and other types give -1.
            string ownerKey = null == owner ? obj as string : null;
            
            if ( null != owner )
            {
                List<Owner> ownerList = this.OwnerList;
                return null != ownerList ? ownerList.IndexOf( owner ) : -1;
            }
            else if ( ! string.IsNullOrEmpty( ownerKey ) )
            {
                return this.List.IndexOf( ownerKey );
            }

            return -1;
        }

        #endregion // IndexOf 
       
        #region Strongly Typed IEnumerable<Owner>

        IEnumerator<Owner> IEnumerable<Owner>.GetEnumerator( )
        {
            // With no owners collection, enumeration yields nothing even when keys are stored.
            if ( null != this.ownersCollection )
            {
                List<Owner> owners = this.OwnerList;
                int count = null != owners ? owners.Count : 0;
                for ( int i = 0; i < count; i++ )
                {
					yield return owners[i];
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator( )
        {
            IEnumerable<Owner> thisT = this;
            return thisT.GetEnumerator( );
        }

        #endregion // Strongly Typed IEnumerable<Owner>

        #region All

        /// <summary>
        /// Returns all the objects in the collection
        /// </summary>
        public override object[] All
        {
			get
			{
                // Capacity comes from the key count. The result can be shorter because unresolved
                // keys are left out.
                List<Owner> owners = new List<Owner>( this.List.Count );

				// Use the strongly typed enumerator so it filters out the unresolved owners.
				// 
				foreach ( Owner owner in this )
					owners.Add( owner );

				return owners.ToArray( );
			}

            set
            {
                // Setting this property always throws, because the contents can only be changed
                // through Add, Remove, Parse and Clear.
                throw new NotSupportedException( );
            }
        }

        #endregion // All

        #region InitialCapacity

        /// <summary>
        /// The initial capacity for the collection. This can be used to override the default value.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return 5;
            }
        }

        #endregion // InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Returns true if this collection is read-only
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion // IsReadOnly

        #region ISerializable

        /// <summary>
        /// Constructs a new instance of the ResourcesCollection class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected ResourcesCollection(SerializationInfo info, StreamingContext context)
        {
            // Every entry of type string is read as an owner key, whatever its name. Only Tag is
            // matched by name.
            SerializationInfoEnumerator siEnum = info.GetEnumerator();

            while (siEnum.MoveNext())
            {
                SerializationEntry se = siEnum.Current;
                Type deserializedType = se.ObjectType;

                if (deserializedType == typeof(string))
                {
                    string ownerKey = Utils.DeserializeProperty(se, typeof(string), null) as string;
                    if (null != ownerKey)
                        this.AddHelper(ownerKey, false);
                    continue;
                }

                switch (se.Name)
                {
                    // we don't serialize version in this collection
                    //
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

        private void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                // Entries are named by their index, for example "0", "1", "2". On load, the string
                // type matters, not the name.
                Utils.SerializeProperty(info, i.ToString(), this.List[ i ] );
            }

            SerializeTag(info);
        }

        #endregion // ISerializable
    }
}
