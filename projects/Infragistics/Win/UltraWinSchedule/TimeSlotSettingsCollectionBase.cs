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
	/// Holds per-date time slot settings keyed by date, keeping a dictionary for lookup and the
	/// base List in step with it so both always hold the same items.
	/// </summary>
	public class TimeSlotSettingsCollectionBase : SubObjectsCollectionBase
	{
		internal TimeSlotSettingsCollectionBase( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		internal TimeSlotSettingsCollectionBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Created on first access with the shared capacity, so an unused collection never
		/// allocates a dictionary.
		/// </summary>
		internal Dictionary<DateTime, TimeSlotSettings> Dictionary
		{
			get
			{
				if ( this.dictionary == null )
					this.dictionary = new Dictionary<DateTime, TimeSlotSettings>( initialCapacity );

				return this.dictionary;
			}
		}

		internal bool HasDictionaryBeenCreated
		{
			get { return this.dictionary != null; }
		}

		#region Base Class Overrides

		#region Count

		public override int Count
		{
			get { return this.Dictionary.Count; }
		}

		#endregion // Count

		#region AddHelper

		internal void AddHelper( TimeSlotSettings settings, DateTime date, bool notify )
		{
			if ( settings == null )
				throw new ArgumentNullException( "settings" );

			Dictionary<DateTime, TimeSlotSettings> dictionary = this.Dictionary;

			// A date can carry only one settings object; adding a second for the same key throws
			// rather than replacing the first.
			if ( dictionary.ContainsKey( date ) )
			{
				throw new Exception( SR.GetString( "LE_DateSettingsCollection_DuplicateDate", date ) );
			}

			dictionary.Add( date, settings );
			// The item is also added to the base List so base class members that read List see the
			// same items as the dictionary.
			this.List.Add( settings );

			// Subscribing here lets changes made to an item later reach the owner through
			// OnSubObjectPropChanged.
			settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;


			if ( notify )
				this.NotifyPropChange( PropertyIds.DateSettings );
		}

		#endregion // AddHelper

		#region RemoveHelper

		internal void RemoveHelper( DateTime date, bool notify )
		{
			// The key is trimmed before lookup, so any time of day passed in finds the entry
			// stored for that date.
			TimeSlotSettings.TrimDate( ref date );

			Dictionary<DateTime, TimeSlotSettings> dictionary = this.Dictionary;

			TimeSlotSettings timeSlotSettings = null;
			if ( false == dictionary.TryGetValue( date, out timeSlotSettings )  )
				throw new Exception( SR.GetString( "LE_DateSettingsCollection_InvalidDate", date ) );

			dictionary.Remove( date );
			this.List.Remove( timeSlotSettings );

			// Unhooking on removal stops a removed item from still raising notifications through
			// this collection.
			timeSlotSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( notify )
				this.NotifyPropChange( PropertyIds.DateSettings );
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
			// Reads the field, not the property, so clearing an unused collection does not create
			// the dictionary.
			int count = this.dictionary != null ? this.dictionary.Count : 0;

			if ( count > 0 )
			{
				// The keys are copied first because removing from a dictionary while enumerating
				// its Keys would throw.
				List<DateTime> keys = new List<DateTime>( this.dictionary.Keys );
				
				foreach( DateTime key in keys )
				{
					this.RemoveHelper( key, notify );
				}

				if ( notify )
					this.NotifyPropChange( PropertyIds.DateSettings );
			}
		}

		#endregion // ClearHelper

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DateSettings, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		protected override void OnDispose()
		{
			// Items are disposed before ClearHelper runs, since after it the dictionary is empty
			// and the items are no longer reachable here.
			foreach ( TimeSlotSettings item in this.Dictionary.Values )
				item.Dispose();

			this.ClearHelper( false );

			base.OnDispose();
		}

		#endregion // OnDispose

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
			int count = this.dictionary != null ? this.dictionary.Count : 0;
			// The tag is captured before ResetTag clears it so the notification below fires only
			// when something was actually reset.
			object tag = this.tagValue;

			this.ClearHelper( false );
			this.ResetTag();

			if ( count > 0 || tag != null )
				this.NotifyPropChange( PropertyIds.DateSettings );
		}

		#endregion // Reset

		#endregion // Base Class Overrides


		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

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
				if ( null != this.dictionary )
				{
					// Returns a new array, so changes to it do not alter the collection.
					TimeSlotSettings[] items = new TimeSlotSettings[ this.Count ];
					this.dictionary.Values.CopyTo( items, 0 );
					return items;
				}

				return new TimeSlotSettings[] { };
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


		// SSP 4/23/09 TFS16816
		// Use a constant so we can use the same capacity for both the initial capacity of the List<> as well as the
		// dictionary.
		// 
		private const int initialCapacity = 5;

		protected Dictionary<DateTime, TimeSlotSettings> dictionary;

		// SSP 12/5/08 TFS17182
		// Made the calendarInfo protected in the SubObjectsCollectionBase and a couple of pieces of code were
		// relying on that being null. Restore the calendarInfo variable here since SubObjectsCollectionBase's
		// calendarInfo is now always set and used in other places.
		// 
		private UltraCalendarInfo calendarInfo;
	}
}
