using System;
using System.Collections;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinSchedule
{
	
	/// <summary>
	/// Represents a collection of editable Owner objects.
	/// </summary>
	[ LocalizedDescription("LD_VisibleOwnersCollection_CL_Description") ]
	public class VisibleOwnersCollection : KeyedSubObjectsCollectionBase
	{
		#region Private Variables
		private UltraCalendarInfo calendarInfo;
		/// <summary>
		/// Snapshots of the owner list's position and visibility versions, compared on each sync to
		/// decide whether to rebuild.
		/// </summary>
		private int ownersPositionVersion;
        private int ownersVisibilityVersion;
        /// <summary>
        /// Goes up on every rebuild, so callers can spot that the visible list has changed.
        /// </summary>
        private int version;
		#endregion //Private Variables

		#region Constructor
		internal VisibleOwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}
		#endregion //Constructor

        #region AllowEmptyKeys (Overridden)

        /// <summary>
        /// Specifies whether this collection allows items with empty keys.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get 
            {
                return false;
            }
        }

        #endregion // AllowEmptyKeys (Overridden)

        #region Count (Overridden)

        /// <summary>
        /// Returns the number of items in the visible owners collection.
        /// </summary>
        public override int Count
        {
            get
            {
                // Every read goes through a sync first, so results always reflect the current
                // Owners list.
                this.SyncWithOwnersCollection();
                return base.Count;
            }
        }

        #endregion // Count (Overridden)

        #region GetItem (Overridden)

        /// <summary>
        /// Gets the item at the specified index
        /// </summary>
        /// <param name="index">The index of the item to retrieve </param>
        /// <returns>The item at the given index</returns>
        public override object GetItem(int index)
        {
            this.SyncWithOwnersCollection();
            return base.GetItem(index);
        }

        /// <summary>
        /// Gets the item with the specified key 
        /// </summary>
        /// <param name="key">The key of the item to retrieve</param>
        /// <returns>The item with the specified key or null if it does not exist</returns>
        protected override IKeyedSubObject GetItem(string key)
        {
            this.SyncWithOwnersCollection();
            return base.GetItem(key);
        }

        #endregion // GetItem (Overridden)

        #region InitialCapacity (Overridden)

        /// <summary>
        /// Returns the initial capacity of the calendar. This value is accessed by the 
        /// <see cref="ListCollectionBase"/> constructor.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return 20;
            }
        }

        #endregion // InitialCapacity (Overridden)

        #region IsReadonly (Overridden)

        /// <summary>
        /// Indicates whether the collection is read-only. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        #endregion // IsReadonly (Overridden)

        #region Indexers

        /// <summary>
        /// Indexer
        /// </summary>
        public Owner this[int index]
        {
            get
            {
                return this.GetItem(index) as Owner;
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public Owner this[string key]
        {
            get
            {
                return this.GetItem(key) as Owner;
            }
        }

        #endregion // Indexers

        #region Version

        internal int Version
        {
            get
            {
                this.SyncWithOwnersCollection();
                return this.version;
            }
        }

        #endregion // Version

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that iterates through the visible owners.
        /// </summary>
        /// <returns>An enumerator for the visible owners.</returns>
        public new OwnersCollection.OwnerEnumerator GetEnumerator()
        {
            this.SyncWithOwnersCollection();
            return new OwnersCollection.OwnerEnumerator(this);
        }

        #endregion // GetEnumerator

        #region IndexOf

        /// <summary>
        /// Returns the index of the specified owner
        /// </summary>
        /// <param name="owner">The owner which we are searching for</param>
        /// <returns>The index of the specified owner or -1 if it could not be found</returns>
        public int IndexOf(Owner owner)
        {
            this.SyncWithOwnersCollection();
            return base.IndexOf(owner);
        }

        #endregion // IndexOf

        #region SyncWithOwnersCollection

        internal void SyncWithOwnersCollection()
        {
            OwnersCollection ownersCollection = this.calendarInfo.Owners;

            // Rebuilds only when owner positions or owner visibility have changed since the last
            // sync.
            if (this.ownersPositionVersion != ownersCollection.VersionOwnerPositions
                ||
                this.ownersVisibilityVersion != ownersCollection.VersionOwnerVisibility)
            {
                this.ownersPositionVersion = ownersCollection.VersionOwnerPositions;
                this.ownersVisibilityVersion = ownersCollection.VersionOwnerVisibility;
                this.version++;
                
                // Filling the list goes through base.Count, not this.Count, to avoid calling back
                // into sync while the rebuild is running.
                ArrayList items = new ArrayList(base.Count);
                foreach (Owner owner in ownersCollection)
                {
                    // Keeps the order of the Owners collection and includes only the visible
                    // owners.
                    if (owner.Visible)
                        items.Add(owner);
                }

                this.List.Clear();
                this.List.AddRange(items);
            }

        }

        #endregion // SyncWithOwnersCollection
    }

	
}
