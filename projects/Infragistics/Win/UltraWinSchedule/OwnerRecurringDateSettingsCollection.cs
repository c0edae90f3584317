using System;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Ordered collection of recurring date settings; unlike the date keyed collection, order
	/// matters because the first item with a non default answer decides IsWorkDay and
	/// IsInWorkingHours.
	/// </summary>
	[Serializable]
	public class OwnerRecurringDateSettingsCollection : SubObjectsCollectionBase, IEnumerable<OwnerRecurringDateSettings>, ISerializable
	{
		// SSP 4/23/09 TFS16816
		// Use a constant so we can use the same capacity for both the initial capacity of the List<> as well as the
		// dictionary.
		// 
		private const int initialCapacity = 5;

		// SSP 12/5/08 TFS17182
		// Made the calendarInfo protected in the SubObjectsCollectionBase and a couple of pieces of code were
		// relying on that being null. Restore the calendarInfo variable here since SubObjectsCollectionBase's
		// calendarInfo is now always set and used in other places.
		// 
		private UltraCalendarInfo calendarInfo;

		List<OwnerRecurringDateSettings> internalList;



		internal OwnerRecurringDateSettingsCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}


		// SSP 1/28/08 BR30181
		// Added *Helper last paramer notify methods throughout for dates, holidays and date settings related
		// collections so we can ease the notification mechanism during deserialization.
		// 

		#region InternalList

		private List<OwnerRecurringDateSettings> InternalList
		{
			get
			{
				if ( null == this.internalList )
					this.internalList = new List<OwnerRecurringDateSettings>( initialCapacity );

				return this.internalList;
			}
		}

		#endregion // InternalList

		#region Count

		public override int Count
		{
			get { return this.InternalList.Count; }
		}

		#endregion Count

		#region Indexer (Public and Private)

		public OwnerRecurringDateSettings this[ int index ]
		{
			get
			{
				return this.InternalList[ index ];
			}
		}

		#endregion Indexer (Public and Private)

		#region Add

		public OwnerRecurringDateSettings Add( DateRecurrence recurrence )
		{
			OwnerRecurringDateSettings newSettings = new OwnerRecurringDateSettings( recurrence );
			this.AddHelper( newSettings, true );

			return newSettings;
		}

		public void Add( OwnerRecurringDateSettings dateSettings )
		{
			// Adding an item already present is silently ignored rather than adding it twice.
			if ( null != this.internalList && this.internalList.Contains( dateSettings ) )
				return;

			this.AddHelper( dateSettings, true );
		}

		#endregion // Add

		#region AddHelper

		private void AddHelper( OwnerRecurringDateSettings dateSettings, bool notify )
		{
			this.InsertHelper( dateSettings, this.Count, notify );
		}

		#endregion // AddHelper

		#region Insert

		public OwnerRecurringDateSettings Insert( int index, DateRecurrence recurrence )
		{
			OwnerRecurringDateSettings newSettings = new OwnerRecurringDateSettings( recurrence );
			this.Insert( index, newSettings );

			return newSettings;
		}

		public void Insert( int index, OwnerRecurringDateSettings dateSettings )
		{
			// Inserting an item already present moves it; because it is removed first, the index
			// refers to positions after that removal. The removal here also unhooks its
			// handler, so InsertHelper leaves a single subscription.
			if ( null != this.internalList && this.internalList.Contains( dateSettings ) )
			{
				this.internalList.Remove( dateSettings );
				dateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InsertHelper( dateSettings, index, true );
		}

		#endregion // Insert

		#region InsertHelper

		private void InsertHelper( OwnerRecurringDateSettings dateSettings, int index, bool notify )
		{
			if ( null == dateSettings )
				throw new ArgumentNullException( "dateSettings" );

			// An index past the end is clamped to Count, so it appends instead of throwing; a
			// negative index still throws from List.Insert.
			index = Math.Min( index, this.Count );

			this.InternalList.Insert( index, dateSettings );

			dateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( notify )
				this.NotifyPropChange( PropertyIds.OwnerRecurringDateSettingsCollection );
		}

		#endregion // InsertHelper

		#region Remove

		public void Remove( OwnerRecurringDateSettings dateSettings )
		{
			int index = null != this.internalList ? this.internalList.IndexOf( dateSettings ) : -1;

			if ( index < 0 )
				throw new Exception( SR.GetString( "LE_OwnerRecurringDateSettingsCollection_Remove" ) );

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
			// Throws IndexOutOfRangeException here, while TimeRangeAppearancesCollection throws
			// ArgumentOutOfRangeException for the same case.
			if ( index < 0 || this.InternalList.Count <= index )
				throw new IndexOutOfRangeException( );

			OwnerRecurringDateSettings ownerRecDateSettings = this[index];

			this.InternalList.RemoveAt( index );

			ownerRecDateSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( notify )
				this.NotifyPropChange( PropertyIds.OwnerRecurringDateSettingsCollection );
		}

		#endregion // RemoveHelper

		#region Clear

		public void Clear( )
		{
			this.ClearHelper( true );
		}

		#endregion // Clear

		#region ClearHelper

		internal void ClearHelper( bool notify )
		{
			int count = null != this.internalList ? this.internalList.Count : 0;

			if ( count > 0 )
			{
				// Removes from the end so earlier indices stay valid and nothing is shifted; one
				// notification is raised at the end instead of one per item.
				for ( int i = count - 1; i >= 0; i-- )
				{
					this.RemoveHelper( i, false );
				}

				if ( notify )
					this.NotifyPropChange( PropertyIds.OwnerRecurringDateSettingsCollection );
			}
		}

		#endregion // ClearHelper

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.OwnerRecurringDateSettingsCollection, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		protected override void OnDispose()
		{
			// The cast picks the explicit generic enumerator, which yields the items from
			// InternalList.
			foreach ( OwnerRecurringDateSettings item in (IEnumerable<OwnerRecurringDateSettings>)this )
			{
				item.Dispose();
			}

			this.ClearHelper( false );
			base.OnDispose();
		}

		#endregion // OnDispose

		#region GetDateSettings

		// MD 9/18/08 - UltraCalendarInfo Optimizations
		// For performance, this method returns a List<> of items.
		// 
		internal List<OwnerRecurringDateSettings> GetDateSettings( DateTime date )
		{
			// Starts with capacity 0 because most dates match no recurring settings, so an empty
			// result costs no buffer.
			List<OwnerRecurringDateSettings> settings = new List<OwnerRecurringDateSettings>( 0 );

			if ( null != internalList )
			{
				foreach ( OwnerRecurringDateSettings item in internalList )
				{
					if ( item.HasOccurrence( date ) )
						settings.Add( item );
				}
			}

			return settings;
		}

		#endregion // GetDateSettings

		#region IsWorkDay

		// MD 9/18/08 - UltraCalendarInfo Optimizations
		// For performance, this method takes a List<> of settings to examine.
		// 
		internal static DefaultableBoolean IsWorkDay( List<OwnerRecurringDateSettings> items )
		{
			// The first item whose value is not Default wins, so list order gives earlier settings
			// priority; with no items or all Default the result is Default.
			DefaultableBoolean isWorkDay = DefaultableBoolean.Default;

			foreach ( OwnerRecurringDateSettings item in items )
			{
				isWorkDay = item.IsWorkDay;

				if ( isWorkDay != DefaultableBoolean.Default )
					break;
			}

			return isWorkDay;
		}

		#endregion // IsWorkDay

		#region IsInWorkingHours

		// MD 9/18/08 - UltraCalendarInfo Optimizations
		// For performance, this method takes a List<> of settings to examine.
		// 
		internal static DefaultableBoolean IsInWorkingHours( ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd, List<OwnerRecurringDateSettings> items )
		{
			// Same first non default rule as IsWorkDay, applied to each item's answer for the slot
			// range.
			DefaultableBoolean isInWorkingHours = DefaultableBoolean.Default;

			foreach ( OwnerRecurringDateSettings item in items )
			{
				isInWorkingHours = item.IsInWorkingHours( ref timeSlotStart, ref timeSlotEnd );

				if ( isInWorkingHours != DefaultableBoolean.Default )
					break;
			}

			return isInWorkingHours;
		}

		#endregion // IsInWorkingHours

		#region ResolveTimeSlotAppearance

		// MD 9/18/08 - UltraCalendarInfo Optimizations
		// For performance, this method takes a List<> of settings to examine.
		// 
		internal static void ResolveTimeSlotAppearance( List<OwnerRecurringDateSettings> items, ref TimeSpan timeSlotStart, ref TimeSpan timeSlotEnd, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Every item is merged in order; which values win depends on how MergeData treats
			// requestedProps, not on this loop.
			foreach ( OwnerRecurringDateSettings item in items )
			{
				item.ResolveTimeSlotAppearance( ref timeSlotStart, ref timeSlotEnd, ref appearance, ref requestedProps );
			}
		}

		#endregion // ResolveTimeSlotAppearance


		#region Base Class Overrides

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			return 0 < this.Count ||
				this.ShouldSerializeTag();
		}

		#endregion // ShouldSerialize

		#region Reset

		internal void Reset()
		{
			int count = this.internalList != null ? this.internalList.Count : 0;
			object tag = this.tagValue;

			this.ClearHelper( false );
			this.ResetTag();

			if ( count > 0 || tag != null )
				this.NotifyPropChange( PropertyIds.OwnerRecurringDateSettingsCollection );
		}

		#endregion // Reset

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
				if ( null != this.internalList )
				{
					// JJD 1/19/07
					// Return a copy of the internal list so the signature is consistent with
					// the setter and also so that modifing it doesn't change the underlying
					// collection directly.
					return this.internalList.ToArray();
				}

				return new OwnerRecurringDateSettings[] { };
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // All


		#region InitialCapacity

		protected override int InitialCapacity
		{
			get { return initialCapacity; }
		}

		#endregion // InitialCapacity

		#region IsReadOnly

		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // IsReadOnly


		#endregion // Base Class Overrides


		#region IEnumerable<OwnerRecurringDateSettings> Members

		IEnumerator<OwnerRecurringDateSettings> IEnumerable<OwnerRecurringDateSettings>.GetEnumerator( )
		{
			foreach ( OwnerRecurringDateSettings item in this.InternalList )
			{
				yield return item;
			}
		}

		#endregion // IEnumerable<OwnerRecurringDateSettings> Members

		#region Serialization
		/// <summary>
		/// Items are recognized by their value type rather than by name, so their order follows the
		/// serialized entry order; they are added without notification.
		/// </summary>
		protected OwnerRecurringDateSettingsCollection( SerializationInfo info, StreamingContext context )
			: base(info, context)
		{
			SerializationEntry serializationEntry;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				serializationEntry = enumerator.Current;

				if (serializationEntry.Value is OwnerRecurringDateSettings)
				{
					OwnerRecurringDateSettings item = Utils.DeserializeProperty(serializationEntry, typeof(OwnerRecurringDateSettings), null) as OwnerRecurringDateSettings;
					AddHelper(item, false);
				}
				else
				{
					switch(serializationEntry.Name)
					{
						case "Count":
							
							int count = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), 0);

							// Pre-sizes the list from the stored count only if no item has created
							// it yet.
							if (this.internalList == null)
								this.internalList = new List<OwnerRecurringDateSettings>(count);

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
			// First, we'll get the count and serialize it directly to the supplied
			// info object.
			int count = this.Count;
			// Count is written first; each item then goes under its index as the entry name, which
			// the constructor does not read back.
			Utils.SerializeProperty(info, "Count", count);

			List<OwnerRecurringDateSettings> localList = InternalList;
			for (int i = 0; i < localList.Count; i++)
			{
				// Grab the item and add it to the info
				OwnerRecurringDateSettings item = localList[i];

				Utils.SerializeProperty(info, i.ToString(), item);
			}

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}
		#endregion --Serialization
	}
}
