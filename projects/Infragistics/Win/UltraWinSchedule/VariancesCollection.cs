/*
 * Keeps a read-only, lazily rebuilt list of the calendar appointments whose
 * RecurringAppointmentRoot is the owning recurrence's root appointment. Count, All, the indexers,
 * IndexOf and GetEnumerator first compare the calendar's Appointments.Version with a stored
 * version and rescan the whole calendar list when they differ, so the list is a cache derived from
 * the calendar. The internal Add, Remove and Clear route changes through the calendar's
 * Appointments collection, and Add and Clear also reset the stored version. Without a root
 * appointment the collection is detached: Count gives 0, IndexOf -1, and the mutators throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	[Serializable()]
	public class VariancesCollection : SubObjectsCollectionBase, System.Runtime.Serialization.ISerializable
	{
		private AppointmentRecurrence owningRecurrence;
		/// <summary>
		/// The Appointments.Version the cached list was last built against; starting at 0, the
		/// first read rescans unless the calendar's version is also 0.
		/// </summary>
		private int appointmentsCollectionVersion = 0;
		/// <summary>
		/// Set only while VerifyCollectionIsUpToDate runs, so nested calls during the rescan return
		/// at once.
		/// </summary>
		private bool isVerifyingCollection = false;
		/// <summary>
		/// Defaults to 50; the deserialization constructor can only raise it.
		/// </summary>
		private int initialCapacity = 50;
		internal VariancesCollection( AppointmentRecurrence owningRecurrence )
		{
			if ( owningRecurrence == null )
				throw new System.Exception( "Null AppointmentRecurrence specified in VariancesCollection constructor." );

			this.owningRecurrence = owningRecurrence;
		}

		public override int Count
		{
			get
			{
				if ( this.CalendarInfo == null ) // means this recurrence is detached
					return 0;

				VerifyCollectionIsUpToDate();
				return base.Count;
			}
		}

		public override object[] All
		{
			get
			{
				VerifyCollectionIsUpToDate();
				return base.All;
			}
			set
			{
				// Contents come only from the calendar's appointments, so replacing the whole
				// array is refused.
				throw new NotSupportedException();
			}
		}

		public override bool IsReadOnly { get { return true; } }

		/// <summary>
		/// Null when there is no owning recurrence or it has no root appointment; Count and IndexOf
		/// treat that as detached, while Add, Remove and Clear throw.
		/// </summary>
		internal UltraCalendarInfo CalendarInfo { get { return this.owningRecurrence == null ||
			this.owningRecurrence.RootAppointment == null ? null : this.owningRecurrence.RootAppointment.CalendarInfo; } }

		internal Appointment RootAppointment { get { return this.owningRecurrence.RootAppointment; } }

		private void VerifyCollectionIsUpToDate( )
		{
			//
			// Avoid reentrancy
			//
			if ( this.isVerifyingCollection )
				return;

			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			// While the calendar is filling its collection from a data source, nothing is rebuilt
			// and the list stays as last built.
			if ( calendarInfo == null || calendarInfo.IsPopulatingCollectionFromDataSource )
				return;

			AppointmentsCollection allAppointments = calendarInfo.Appointments;

			//
			// Very critical to set isVerifyingCollection, as the following
			// coded can lead to AppointmentsCollection calling back into
			// the AppointmentRecurrence, which will throw an exception as
			// you can't add to the Variances collection manually.
			//
			try
			{
				this.isVerifyingCollection = true;

				// Example: with stored version 3 and calendar version 5, the list is cleared, each
				// matching appointment is re-added in calendar order, and 5 is stored. The scan is
				// linear in the whole calendar collection.
				if ( this.appointmentsCollectionVersion != allAppointments.Version )
				{
					this.appointmentsCollectionVersion = calendarInfo.Appointments.Version;

					this.InternalClear();

					int count = allAppointments.Count;

					for ( int i = 0; i < count; i++ )
					{
						Appointment app = allAppointments[i];

						if ( app.RecurringAppointmentRoot == this.owningRecurrence.RootAppointment )
							base.InternalAdd( app );
					}
				}
			}
			finally
			{
				this.isVerifyingCollection = false;
			}
		}

		internal void Add( Appointment appointment )
		{
			if ( this.Contains( appointment ) ) // can get called from RootAppointment's constructor
				return;
			
			if ( this.CalendarInfo == null )
				throw new Exception( "Can't add an Appointment to the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );

			// A removed appointment leaves the stored version alone. Otherwise it becomes one past
			// the current one: with Version 7 it is set to 8, so a next verify that reads 8 skips
			// the rescan, and any other value forces one.
			if ( appointment.IsRemoved == false )
				this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version + 1;

			if ( this.RootAppointment != null )
				this.RootAppointment.Recurrence.BumpVariancesVersion( );

			// this does a lot of things for us
			this.CalendarInfo.Appointments.Add( appointment, false );
		}

		internal void Remove( Appointment appointment )
		{
			if ( this.CalendarInfo == null )
				throw new Exception( "Can't remove an Appointment from the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );

			// Verifying first means InternalRemove below acts on a list that matches the
			// calendar's current appointments.
			this.VerifyCollectionIsUpToDate( );

			this.CalendarInfo.Appointments.RemoveHelper( appointment, false );

			base.InternalRemove( appointment );
		}

		internal void Clear( )
		{
			if ( this.CalendarInfo == null )
				throw new Exception( "Can't clear the Variances collection when it is not associated with a RootAppointment." );

			this.VerifyCollectionIsUpToDate( );

			int count = this.Count;

			// Walking from the last index down keeps the indexes of items not yet visited
			// unchanged if entries leave the list during the loop.
			for ( int i = count - 1; i >= 0; i-- )
			{
				Appointment app = this.List[i] as Appointment;
				// untie theappointment from this appointment recurrence
				app.RemoveRecurringAppointmentRoot();
				// Even when the binding check below keeps the appointment in the calendar's
				// collection, it has already been untied from this recurrence.
				UltraCalendarInfo ci = this.CalendarInfo;
				AppointmentsDataBinding dataBinding = ci != null ? ci.DataBindingsForAppointments : null;

				// only do this if we're not in the middle of synchronizing with
				// a data source, or in onbindinglistchanged
				bool isSynchronizing = dataBinding != null && ( dataBinding.IsSynchronizingWithDataSource || dataBinding.IsInOnBindingListChanged );

				// remove it from the collection of appointments on our calendar info
				if ( isSynchronizing == false )
					ci.Appointments.Remove( app );
			}
			
			base.InternalClear( );

			// As in Add, the stored version is set one past the calendar's current version, so a
			// next verify that reads that value skips the rescan.
			this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version + 1;
		}

		/// <summary>
		/// Accesses a variance by its index within the collection.
		/// </summary>
		public Appointment this[int index]
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );
				return base.GetItem( index ) as Appointment;
			}
		}

		/// <summary>
		/// Accesses a variance by the date of its original start.
		/// </summary>
		public Appointment this[DateTime originalStartDate]
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );

				int count = this.Count;

				for ( int i = 0; i < count; i++ )
				{
					Appointment variance = this.GetItem( i ) as Appointment;

                    if (variance != null)
                    {
                        // Only the date part is compared and the first match wins. A variance
                        // originally at 10:00 is found by any time on that day, and null is
                        // returned when none match.
                        if (variance.OriginalStartDateTime.Date == originalStartDate.Date)
                            return variance;
                    }
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the initial capacity.
		/// </summary>
		/// <value>The intiial capacity for the collection.</value>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected override int InitialCapacity { get { return this.initialCapacity; } }
		
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AppointmentRecurrence AppointmentRecurrence { get { return this.owningRecurrence; } }

		public VariancesEnumerator GetEnumerator( )
		{
			this.VerifyCollectionIsUpToDate( );
			return new VariancesEnumerator( this );
		}

		public override int IndexOf( object obj )
		{
			if ( this.CalendarInfo == null ) // means this recurrence is detached
				return -1;

			this.VerifyCollectionIsUpToDate( );
			return this.List.IndexOf( obj );
		}

		#region Deserialization Constructor

		protected VariancesCollection( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Entries are told apart by type, not name. Each Appointment-typed entry, such as the
			// index-named ones GetObjectData writes, goes straight into List in enumeration order,
			// and null results are skipped.
			foreach ( System.Runtime.Serialization.SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( Appointment ) ||
					entry.ObjectType.IsSubclassOf( typeof( Appointment ) ) ||
					entry.Value is Appointment )
				{
					Appointment newValue = (Appointment)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Appointment ), null );

					if ( newValue == null )
						continue;

					this.List.Add( newValue );
				}
				else
				{
					switch ( entry.Name )
					{
						case "OwningRecurrence":
							this.owningRecurrence = (AppointmentRecurrence)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppointmentRecurrence ), this.owningRecurrence );
							break;

						case "Count":
							// The saved count can only raise the capacity: 80 gives 80, while 20
							// leaves the default 50.
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;
					}
				}
			}
		}

		#endregion Deserialization Constructor

		#region ISerializable.GetObjectData

		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Count and the int indexer each verify first, so what is written is the list as
			// rebuilt from the calendar at that moment.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "OwningRecurrence", this.owningRecurrence );
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );
		}
		#endregion // ISerializable.GetObjectData

		/// <summary>
		/// Rebinds the owner without the constructor's null check; a null owner makes CalendarInfo
		/// report the collection as detached.
		/// </summary>
		internal void InitRecurrence( AppointmentRecurrence recurrence )
		{
			this.owningRecurrence = recurrence;
		}
	}
}
