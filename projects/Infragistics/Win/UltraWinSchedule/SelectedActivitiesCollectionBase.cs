using System;
using Infragistics.Shared;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    #region SelectedActivitiesCollectionBase

    /// <summary>
    /// A collection of "selected" activities (Appointments, Notes, or Holidays).
    /// </summary>
	public abstract class SelectedActivitiesCollectionBase : SubObjectsCollectionBase
	{
		#region Private Members

		private const int							initialCapacity				= 30;
		protected UltraCalendarInfo					owningCalendarInfo			= null;
		/// <summary>
		/// Set on every add and cleared only by VerifySortOrder, so sorting is deferred until an
		/// item is read through the indexer.
		/// </summary>
		private bool								sortDirty					= false;
		private SubObjectDisposedEventHandler		subObjectDisposedEventHandler = null;
        /// <summary>
        /// A clone only stages a pending selection for the before event; it never subscribes to
        /// item events and bypasses the events in ContentsChangedHelper.
        /// </summary>
        private bool                                isClone = false;
		/// <summary>
		/// Snapshot of the contents taken just before an accepted change is applied; null until the
		/// first such change.
		/// </summary>
		private IActivity[]							lastSelection				= null;
        /// <summary>
        /// Incremented on every add batch, even one that added nothing, so readers comparing
        /// versions see a change after any add call.
        /// </summary>
        private int                                 collectionVersion = 1;

		#endregion	// Private Members

		#region Constructor

		internal SelectedActivitiesCollectionBase( UltraCalendarInfo owningCalendarInfo )
			: this( owningCalendarInfo, false )
		{
		}

		internal SelectedActivitiesCollectionBase( UltraCalendarInfo owningCalendarInfo, bool isClone )
		{
			this.owningCalendarInfo		= owningCalendarInfo;
			this.isClone				= isClone;
		}

		#endregion	// Constructor

		#region Abstract Methods

		internal abstract bool CanItemBeSelected( SubObjectBase activity );
		internal abstract void VerifyBeforeSelectedEventNotInProgress( );
		internal abstract bool FireBeforeSelectedEvent( SelectedActivitiesCollectionBase clone );
		internal abstract void FireAfterSelectedEvent( );
		internal abstract PropertyIds NotificationPropertyId { get; }
        internal abstract System.Collections.IComparer SortComparer { get; }
        internal abstract SelectedActivitiesCollectionBase Clone( bool clearExisting );
		internal abstract void ClearOtherCollections( );

		#endregion	// Abstract Methods

		#region OnSubObjectDisposedChanged

		protected void OnSubObjectDisposedChanged( SubObjectBase notifier )
		{
			// A disposed activity is dropped directly, without firing before or after selection
			// events.
			this.internalRemoveHelper(notifier);
		}

		#endregion	// OnSubObjectDisposedChanged

        #region SubObjectDisposedEventHandler
		internal SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			get
			{
				if ( this.subObjectDisposedEventHandler == null )
					this.subObjectDisposedEventHandler = new SubObjectDisposedEventHandler( this.OnSubObjectDisposedChanged );
				return this.subObjectDisposedEventHandler;
			}
		}
        #endregion //SubObjectDisposedEventHandler

        #region Version

        internal int Version
        {
            get { return this.collectionVersion; }
        }

        #endregion //Version

        #region BumpVersion

        internal void BumpVersion()
        {
            this.collectionVersion++;
        }

        #endregion //BumpVersion

        #region DirtySort

        internal void DirtySort()
		{
			this.sortDirty = true;
        }
        #endregion //DirtySort

        #region InternalRemoveHelper

        // internalRemoveHelper is used internally to remove an item from this collection
		//
		internal void internalRemoveHelper( SubObjectBase activity )
		{
			if ( activity == null )
				return;

			if ( isClone == false )
			{
				// Unhooked before removal so the collection stops receiving notifications from an
				// item it no longer holds.
				activity.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				activity.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			SubObjectBase existingMember = null;
			// Removes the member found by Contains, which in derived collections may be a
			// different instance equivalent to the argument.
			if ( this.Contains( activity, out existingMember ) )
				base.InternalRemove( existingMember );
		}
        #endregion //InternalRemoveHelper

        #region InternalAddHelper

        internal void internalAddHelper( SubObjectBase activity, bool clearExisting )
		{
			this.internalAddHelper( new SubObjectBase[]{ activity }, clearExisting );
		}

		private void internalAddHelper( SubObjectBase[] activities, bool clearExisting )
		{
			// If 'clearExisting' == true we remove all elements currently in the Collection and add
		    // the specified new ones.
			if ( clearExisting )
				this.internalClearHelper();

			// Verify the new array is not null and is not empty!
			//
			if ( activities == null || activities.Length == 0 )
			{
				this.BumpVersion();
				return;
			}

			for ( int i = 0; i < activities.Length; ++i )
			{
				SubObjectBase activity			= activities[i];

				SubObjectBase existingMember = null; 
				// After a clear the collection is empty, so the duplicate lookup is skipped.
				bool activityAlreadyExists		= clearExisting ? false : this.Contains( activity, out existingMember );

				// Null, duplicate and unselectable entries are skipped silently rather than
				// rejected, so one bad entry does not stop the rest of the array.
				if ( activity != null &&
					activityAlreadyExists == false && 
					this.CanItemBeSelected( activity ) )
				{
					if ( isClone == false )
					{
						activity.SubObjectDisposed += this.SubObjectDisposedEventHandler;
						activity.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					base.InternalAdd( activity );
				}
			}

            // The early return for a null or empty array bumps the version itself, so every add
            // call bumps it.
            this.BumpVersion();

			// Set the flag to "Sort Dirty"
			//
			this.DirtySort( );
		}

        #endregion //InternalAddHelper

        #region InternalClearHelper

        private void internalClearHelper( )
		{
			//Unsubscribe from the SubObjectDisposed event of each item if we are not in the process of cloning it
			//whereas we clone it the SubObjectDisposed event is not subscribed to yet.
			//
			if ( isClone == false )
			{
				// Count is read once; the loop only unsubscribes and does not change the list, so
				// the cached count stays valid.
				for ( int i = 0, count = this.Count; i < count; i++ )
				{
					SubObjectBase item = this.GetItem( i ) as SubObjectBase;
					item.SubObjectDisposed			-= this.SubObjectDisposedEventHandler;
					item.SubObjectPropChanged		-= this.SubObjectPropChangeHandler;
				}
			}

			// Unsubscribing must happen before the clear, since afterwards the items can no longer
			// be reached.
			base.InternalClear( );
		}

        #endregion //InternalClearHelper

        #region VerifySortOrder

        internal void VerifySortOrder()
		{
			if ( this.sortDirty == true )
			{
				this.sortDirty = false;
				// The flag is reset before sorting, so a comparer that throws leaves the list
				// marked clean but unsorted.
				this.List.Sort( this.SortComparer );
			}
        }
        #endregion //VerifySortOrder

        #region Private/Internal Methods
		// For general documentation on the SelectedActivitiesCollection and it's overloads,
		// please see SelectedAppointmentsCollection.cs

		#region AddHelper

		internal void AddHelper( SubObjectBase[] activities, bool clearExisting ){							this.ContentsChangedHelper( ContentsChangeType.Add, activities, clearExisting ); }
		internal void RemoveHelper( SubObjectBase[] activities ){											this.ContentsChangedHelper( ContentsChangeType.Remove, activities, false); }
		internal void ClearHelper() {																		this.ContentsChangedHelper( ContentsChangeType.Clear, null, true ); }


        internal void ContentsChangedHelper( ContentsChangeType contentsChangeType, SubObjectBase[] activities, bool clearExisting )
		{
			// A clone changes directly, with no events and no nested clone; this is what stops the
			// staging step from recursing.
			if (this.isClone == true)
			{
				switch (contentsChangeType)
				{
					case ContentsChangeType.Add:
						this.internalAddHelper(activities, clearExisting);
						break;

					case ContentsChangeType.Remove:
						// Only the first element is removed; a null array throws here.
						if (activities.Length > 0)
							this.internalRemoveHelper(activities[0]);
						break;

					case ContentsChangeType.Clear:
						this.internalClearHelper();
						break;

					default:
						break;
				}
				
				return;
			}

			// Ensure that there is no BeforeChange events currently is process of firing before trying to ADD/REMOVE/CLEAR an item
			//
            this.VerifyBeforeSelectedEventNotInProgress();

            // need to clear the current selection when we add or remove an item on a none clone collection - every 
            // collection  but the clone one which we use to fire the before event should clear current contents before
            // adding or removing the new or old ones
            // need to do that cause currently only add and remove methods will fire the event the constructors are not.
            //
            bool clearCurrentContents = clearExisting || contentsChangeType == ContentsChangeType.Clear;

			// While in the BeforeSelectedAppointmentChanged event, the AppointmentsCollection that the end user sees
			// has NOT changed (until AFTER the event finished firing).  We do this by 'cloning' a similar collection...
			// the Clone is then manipulated until it is determined whether the event was cancelled or not
			//
            // the clone will hold the contents that need to be selected, depending of the type of changes perfomed
            //
			SelectedActivitiesCollectionBase clone	= this.Clone( clearCurrentContents );

			switch (contentsChangeType)
			{
				case ContentsChangeType.Add:
					clone.internalAddHelper( activities, clearExisting );
					break;

				case ContentsChangeType.Remove:
					// if the array contained more that one item, ignore it
                    // 
					if (activities.Length == 1)
						clone.internalRemoveHelper( activities[0] );
					
					break;

				case ContentsChangeType.Clear:
					
					// We only need to clear if there are selected objects
					// and then fire the before and after events.
					//
					if (this.Count == 0)
						return;
					break;
			}

			// Allow the end user the opportunity to cancel the action
			//
			if ( this.FireBeforeSelectedEvent( clone ) == false )
				return;

            // Taken only after the change is accepted, so a cancelled change leaves the previous
            // snapshot in place.
            this.lastSelection = new IActivity[this.Count];

            this.CopyTo(this.lastSelection, 0);

			// Replaces all contents with the clone's, re-subscribing item events, since this
			// collection is not a clone.
			this.InitializeFrom( clone );

			// Notify the UI Classes
			//
			this.NotifyPropChange( this.NotificationPropertyId );

            this.FireAfterSelectedEvent();
        }


		/// <summary>
		/// Removes all the items from this collection and initializes its contents with ones from the 
		/// specified collection.
		/// </summary>
		/// <param name="activities"></param>
        private void InitializeFrom( SelectedActivitiesCollectionBase activities )
		{
			if ( activities == null )
				throw new ArgumentNullException( );

			SubObjectBase[] newItems = new SubObjectBase[ activities.Count ];
			// Read through GetItem rather than the derived indexer, so the clone is copied in
			// stored order without forcing a sort.
			for ( int i = 0; i < activities.Count; ++i )
				newItems[i] = activities.GetItem( i ) as SubObjectBase;

			// Note, we will be clearing out all the current activities in this collection
			//
			this.internalAddHelper( newItems, true );
        }
        #endregion //AddHelper
        #endregion	// Private/Internal Methods

        #region SubObjectsCollectionBase Overrides

       #region All

		/// <summary>
		/// Returns an array of all items in the collection. (Read-Only)
		/// </summary>
		public override object[] All
		{
			get	{ return base.All; }
			// The array of items can be read but never assigned; changes must go through the add,
			// remove and clear paths so the events fire.
			set	{ throw new NotSupportedException( ); }
        }

        #endregion // All

        #region InitialCapacity

        /// <summary>
		/// (Internal Only) - Used by SerializationCollections only.  Provides an initial capacity for the internal collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get { return initialCapacity; }
        }
        #endregion //InitialCapacity

        #region IsReadOnly

        /// <summary>
		/// Returns as false since the collection it not ready only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
        }
        #endregion //IsReadOnly
        #endregion	// SubObjectsCollectionBase Overrides

        #region Internal

		internal IActivity[] LastSelection
		{
			get { return this.lastSelection; }
		}

		internal IActivity[] CurrentSelection
		{
			get
			{
				IActivity[] selectionArr = new IActivity[this.Count];
				
				this.CopyTo( selectionArr, 0 );

				return selectionArr;
			}
		}


		internal bool HasActivity( DateTime date )
		{
			// Covers the whole calendar day from midnight to 23:59:59 only when date is at
			// midnight; any time part shifts the end past that day.
			return this.HasActivity( date.Date, date.Add(new TimeSpan( 23, 59, 59 )) );
		}

		internal bool HasActivity( DateTime rangeStart, DateTime rangeEnd )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				IActivity item = this.GetItem( i ) as IActivity;

				// Assumes every item is an IActivity; a non-activity item would throw on
				// item.Start.
				if ( UltraCalendarInfo.DoDateRangesIntersect( rangeStart, rangeEnd, item.Start, item.End ) )
					return true;
			}

			return false;
		}

		internal static SelectedActivitiesCollectionBase CollectionFromActivity( UltraCalendarInfo calendarInfo, IActivity activity )
		{
			if ( calendarInfo == null || activity == null )
				return null;

			if ( activity is Appointment )
				return calendarInfo.SelectedAppointments;

			if ( activity is Holiday )
				return calendarInfo.SelectedHolidays;

			if ( activity is Note )
				return calendarInfo.SelectedNotes;

			// Any other activity type has no selection collection, so callers must handle null.
			return null;
		}

		/// <summary>
		/// Used to determine whether this collection already contains a specific activity. The 
		/// collectionMember parameter returns the actual item in this collection that corresponds
		/// to the activity argument.
		/// </summary>
		/// <param name="activity">object to check</param>
        /// <param name="collectionMember">out param which returns the actual item corresponding to the activity argument</param>
		/// <returns>true if this collection contains the object, false otherwise</returns>
		internal virtual bool Contains( SubObjectBase activity, out SubObjectBase collectionMember )
		{
            bool containsActivity = base.Contains( activity );
			// The base version returns the argument itself; derived collections may return an
			// equivalent stored member.
			collectionMember = containsActivity ? activity : null;
            return containsActivity;
        }
        #endregion	// Internal

		internal enum ContentsChangeType
		{
			Add,
			Remove,
			Clear
		}
	} // SelectedActivitiesCollection

    #endregion	// SelectedActivitiesCollectionBase
}
