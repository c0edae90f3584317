using System;
using System.Collections.Generic;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Time of day appearances kept sorted by start time; sorting is deferred until the next read
	/// through InternalList.
	/// </summary>
	[Serializable]
	public class TimeRangeAppearancesCollection : SubObjectsCollectionBase, IEnumerable<TimeRangeAppearance>, ISerializable
	{
		internal TimeRangeAppearancesCollection( )
		{
		}


		List<TimeRangeAppearance> internalList;
		bool sortDirty;

		// AS 4/1/09
		// Moved the comparer to a member class for performance.
		//
		private TimeRangeAppearancesCollectionSortComparer sortComparer;

		/// <summary>
		/// Every read through this property sorts a list marked dirty, so callers always see
		/// ascending start times.
		/// </summary>
		private List<TimeRangeAppearance> InternalList
		{
			get
			{
				if ( this.internalList == null )
					this.internalList = new List<TimeRangeAppearance>( 0 );

				// if the list is dirty then sort it to ensure that the timemranges are sorted
				// by the start time
				//
				if ( this.sortDirty )
				{
					this.sortDirty = false;
					this.internalList.Sort( this.SortComparer );
				}

				return this.internalList;
			}
		}

		// AS 4/1/09
		/// <summary>
		/// The comparer used to sort time ranges by their start time in ascending order.
		/// </summary>
		private TimeRangeAppearancesCollectionSortComparer SortComparer
		{
			get
			{
				if ( this.sortComparer == null )
					this.sortComparer = new TimeRangeAppearancesCollectionSortComparer();

				return this.sortComparer;
			}
		}

		#region Count

		public override int Count
		{
			get { return this.InternalList.Count; }
		}

		#endregion // Count

		#region Indexer

		public AppearanceBase this[ int index ]
		{
			get
			{
				// The integer indexer returns the appearance, not the TimeRangeAppearance;
				// positions follow the sorted order, so an index can change after an add.
				return this.InternalList[index].Appearance;
			}
		}

		#endregion // Indexer

		#region Indexer (TimeRange timeRange)

		public TimeRangeAppearance this[ TimeRange timeRange ]
		{
			get
			{
				foreach ( TimeRangeAppearance range in (IEnumerable<TimeRangeAppearance>)this )
				{
					// Matches by IsSameAs, so an equal range object finds the entry, while Remove
					// needs the same TimeRange instance.
					if ( range.TimeRange.IsSameAs( timeRange ) )
						return range;
				}

				return null;
			}
		}

		#endregion // Indexer (TimeRange timeRange)

		#region Indexer (TimeSlot timeSlot)

		public AppearanceBase this[TimeSlot timeSlot]
		{
			get
			{
				// we will assume that this is a 1 day or less range
				DateTime startDate = timeSlot.StartTime;
				TimeSpan slotStart = startDate.TimeOfDay;
				TimeSpan slotEnd   = timeSlot.EndTime.TimeOfDay;

				List<TimeRangeAppearance> rangeList = this.InternalList;

				// The list is sorted by start time, so the first range containing the slot, the
				// one with the earliest start, wins when ranges overlap.
				for ( int i = 0, count = rangeList.Count; i < count; i++ )
				{
					TimeRange range = rangeList[i].TimeRange;

					if ( TimeRange.IsTimeSpanInRange( slotStart, slotEnd, range.StartTime, range.EndTime ) )
						return rangeList[i].Appearance;
				}

				return null;
			}
		}

		#endregion // Indexer (TimeSlot timeSlot)

		#region Add

		public TimeRangeAppearance Add( TimeRange timeRange, Appearance appearance )
		{
			return this.AddHelper( timeRange, appearance, true );
		}

		#endregion // Add

		#region AddHelper

		private TimeRangeAppearance AddHelper( TimeRange timeRange, Appearance appearance, bool notify )
		{
			if ( timeRange == null )
				throw new ArgumentNullException( "timeRange" );

			if ( appearance == null )
				throw new ArgumentNullException( "appearance" );

			AppearanceHolder holder = new AppearanceHolder();
			holder.Appearance = appearance;
			// SSP 7/30/08 BR35155
			// Subscribe to the notifications from the sub objects.
			// 
			holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			TimeRangeAppearance timeRangeAppearance = new TimeRangeAppearance( timeRange, holder );

			this.AddHelper( timeRangeAppearance, notify );

			return timeRangeAppearance;
		}

		private void AddHelper( TimeRangeAppearance timeRangeAppearance, bool notify )
		{
			// Uses the field when it exists to skip the sort that the property would run; the list
			// is marked dirty just below anyway.
			List<TimeRangeAppearance> list = null != this.internalList ? this.internalList : this.InternalList;
			list.Add( timeRangeAppearance );

			// AS 4/1/09
			// Mark the collection as dirty so that it will be sorted on the next access which
			// is required by the indexer lookup as well as by the serializer, etc...
			//
			this.sortDirty = true;

			if ( notify )
				this.NotifyPropChange( PropertyIds.TimeRangeAppearancesCollection );
		}

		#endregion // AddHelper

		#region Remove

		public void Remove( TimeRange timeRange )
		{
			if ( timeRange == null )
				throw new ArgumentNullException( "timeRange" );

			List<TimeRangeAppearance> rangeList = this.InternalList;

			int index = -1;

			for ( int i = 0; i < rangeList.Count; ++i )
			{
				TimeRangeAppearance range = rangeList[i];

				// Compares by reference, so a different TimeRange with the same times is not found
				// and throws.
				if ( null != range && range.TimeRange == timeRange )
				{
					index = i;
					break;
				}
			}

			if ( index < 0 )
				throw new Exception( SR.GetString( "LE_TimeRangeAppearancesCollection_Remove" ) );


			this.RemoveAt( index );
		}

		#endregion // Remove

		#region RemoveAt

		public void RemoveAt( int index )
		{
			this.RemoveHelper( index, true );
		}

		#endregion // RemoveAt

		#region RemoveHelper

		private void RemoveHelper( int index, bool notify )
		{
			// Reads the field directly so removal never triggers a sort that would move the item
			// at this index.
			if ( null == this.internalList || index < 0 || index >= this.internalList.Count )
				throw new ArgumentOutOfRangeException( "index" );

			TimeRangeAppearance range = this.internalList[index];

			// SSP 7/30/08 BR35155
			// Unsubscribe from the notifications of the sub objects.
			// 
			range.AppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			// The holder's appearance is detached so the removed entry no longer holds the
			// appearance.
			range.AppearanceHolder.Appearance = null;
			this.internalList.RemoveAt( index );

			// AS 4/1/09
			//
			this.sortDirty = true;

			if ( notify )
				this.NotifyPropChange( PropertyIds.TimeRangeAppearancesCollection );
		}

		#endregion // RemoveHelper

		#region Clear

		public void Clear()
		{
			this.ClearHelper( true );
		}

		#endregion // Clear

		#region ClearHelper

		internal void ClearHelper( bool notify )
		{
			if ( null != this.internalList )
			{
				for ( int i = this.internalList.Count - 1; i >= 0; i-- )
				{
					this.RemoveHelper( i, false );
				}
			}

			// Unlike the other collections, Clear notifies even when the collection was already
			// empty.
			if ( notify )
				this.NotifyPropChange( PropertyIds.TimeRangeAppearancesCollection );
		}

		#endregion // ClearHelper


		#region Base Class Overrides

		#region All

		// SSP 4/18/06
		// Implemented BindingList and AppearanceList collections. In order for the controls inheriting from
		// ControlBase to get the notifications for the above two new collections, GetItem needs to return
		// items contained in the collections. In that connection, fixed the All property here.
		// 
		public override object[] All
		{
			get 
			{ 
				return null == this.internalList ? new TimeRangeAppearance[] { } : this.internalList.ToArray(); 
			}
			set 
			{ 
				throw new NotSupportedException( ); 
			}
		}

		#endregion // All

		#region InitialCapacity

		protected override int InitialCapacity
		{
			// AS 3/15/06 BR10388
			// Changed from 10 to 2. Most time zone descriptors have 2 daszlight savings times
			// associated with them.
			//
			get { return 2; }
		}

		#endregion // InitialCapacity

		#region IsReadOnly

		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // IsReadOnly

		#region Dispose

		public override void Dispose()
		{
			this.ClearHelper( false );
			base.Dispose();
		}

		#endregion // Dispose

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.TimeRangeAppearancesCollection, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Base Class Overrides

		#region GetItem

		public override object GetItem( int index )
		{
			if ( null != this.internalList )
			{
				// Reads the field, so this returns items in their stored order, which may be
				// unsorted until the next access through InternalList.
				if ( index >= 0 && index < this.internalList.Count )
					return this.internalList[index];
			}

			return base.GetItem( index );
		}

		#endregion // GetItem

		// AS 4/1/09 Found while fixing TFS15799
		// For performance, I am changing this to be a member 
		// class importing from my UIElement.SortComparer class.
		//
		internal class TimeRangeAppearancesCollectionSortComparer : IComparer<TimeRangeAppearance>
		{
			#region IComparer<TimeRangeAppearance> Members

			int IComparer<TimeRangeAppearance>.Compare( TimeRangeAppearance x, TimeRangeAppearance y )
			{
				// Null items or ranges compare as equal, so they stay wherever the sort puts them
				// rather than failing.
				if ( x == null || y == null )
					return 0;

				TimeRange r1 = x.TimeRange;
				TimeRange r2 = y.TimeRange;

				if ( null == r1 || null == r2 )
					return 0;

				// sort will yield ascending order
				TimeSpan t1 = r1.StartTime;
				TimeSpan t2 = r2.StartTime;

				return t1.CompareTo( t2 );
			}

			#endregion
		}

		#region Serialization
		protected TimeRangeAppearancesCollection( SerializationInfo info, StreamingContext context )
			: base(info, context)
		{
			SerializationEntry serializationEntry;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				serializationEntry = enumerator.Current;

				if (serializationEntry.Value is TimeRangeAppearance)
				{
					TimeRangeAppearance item = Utils.DeserializeProperty(serializationEntry, typeof(TimeRangeAppearance), null) as TimeRangeAppearance;
					AddHelper(item, false);
				}
				else
				{
					switch(serializationEntry.Name)
					{
						case "Count":
							
							// The count only pre-sizes the list; the items themselves are added as
							// their entries are met.
							int count = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), 0);

							if (this.internalList == null)
								this.internalList = new List<TimeRangeAppearance>(count);

							break;

						case "Tag":

							base.DeserializeTag(serializationEntry);

							break;
					}
				}
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Get the count and serialize it
			int count = this.Count;
			Utils.SerializeProperty(info, "Count", count);

			// Now iterate over the items and serialize them invididually.  
			// During deserialization, we can retrieve count number of TimeRangeAppearance items,
			// which we'll then need to add to the instance that Utils and the ISerializable interface
			// implement invisibly with the base class' constructor.
			for (int i = 0; i < count; i++)
			{
				TimeRangeAppearance item = this.GetItem(i) as TimeRangeAppearance;

				Utils.SerializeProperty(info, i.ToString(), item);
			}

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
		#endregion //Serialization

		#region IEnumerable<TimeRangeAppearance> Members

		// AS 4/20/09
		// Found while working on TFS16296 we should return the TimeRangeAppearance and
		// not the AppearanceBase since the enumerator of a generic collection should
		// return the values contained within it.
		//
		IEnumerator<TimeRangeAppearance> IEnumerable<TimeRangeAppearance>.GetEnumerator()
		{
			foreach (TimeRangeAppearance item in this.InternalList)
			{
				yield return item;
			}
		}

		#endregion // IEnumerable<TimeRangeAppearance> Members
	}

	#region TimeRangeAppearance

	/// <summary>
	/// An object which provides access to a <see cref="TimeRange"/> and the associated <see cref="Appearance"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">TimeRangeAppearance instances provide access to the <see cref="TimeRange"/> as well as the <see cref="Appearance"/> from the collection.</para>
	/// </remarks>
	[Serializable]
	public class TimeRangeAppearance : ISerializable, IComparable<TimeRangeAppearance>
	{
		private TimeRange timeRange;
		/// <summary>
		/// The appearance sits in a holder so the collection can subscribe to it and detach it on
		/// removal.
		/// </summary>
		private AppearanceHolder appearanceHolder;

		internal TimeRangeAppearance( TimeRange timeRange, AppearanceHolder appearanceHolder )
		{
			this.timeRange = timeRange;
			this.appearanceHolder = appearanceHolder;
		}

		/// <summary>
		/// Returns the identifier of the time slot.
		/// </summary>
		public TimeRange TimeRange
		{
			get { return this.timeRange; }
		}

		/// <summary>
		/// Returns the associated appearance.
		/// </summary>
		public AppearanceBase Appearance
		{
			get { return this.appearanceHolder.Appearance; }
		}

		internal AppearanceHolder AppearanceHolder
		{
			get { return this.appearanceHolder; }
		}

		internal void ResolveAppearance( ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The appearance is merged only when the slot lies within this range; otherwise the
			// data is left unchanged.
			if ( this.timeRange.IsInRange( timeSlotStart, timeSlotEnd ) )
				this.appearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		public override string ToString()
		{
			return this.timeRange.ToString( );
		}

		#region Serialization
		protected TimeRangeAppearance( SerializationInfo info, StreamingContext context )
		{
			SerializationEntry serializationEntry;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				serializationEntry = enumerator.Current;

				switch(serializationEntry.Name)
				{
					case "TimeRange":

						this.timeRange = (TimeRange)Utils.DeserializeProperty(serializationEntry, typeof(TimeRange), this.timeRange);

						break;

					case "AppearanceHolder":

						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.appearanceHolder);

						break;

				}
			}

			if ( this.appearanceHolder == null )
				this.appearanceHolder = new AppearanceHolder();
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Debug.Assert(this.timeRange != null, "NULL reference stored as time range appearance!");

			Utils.SerializeProperty( info, "TimeRange", this.timeRange );

			// The holder is written only when it has something to save, so a restored item
			// without one gets an empty holder.
			if ( null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize() )
				Utils.SerializeProperty( info, "AppearanceHolder", this.appearanceHolder );
		}
		#endregion // Serialization

		#region IComparable<TimeRangeAppearance> Members

		// AS 4/1/09
		// Sort the collection by the start time if we have a valid 
		// range.
		//
		int IComparable<TimeRangeAppearance>.CompareTo( TimeRangeAppearance other )
		{
			TimeRange thisRange = this.TimeRange;
			// A null other or a null range on other compares as equal; a null range on this object
			// would throw.
			TimeRange otherRange = other == null ? null : other.TimeRange;

			if ( null != otherRange )
			{
				return thisRange.StartTime.CompareTo( otherRange.StartTime );
			}

			return 0;
		}

		#endregion
	}

	#endregion // TimeRangeAppearance
}
