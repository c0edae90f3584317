using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentsCollection
	/// <summary>
	/// Collection of <see cref="Appointment"/> objects.
	/// </summary>
	[Serializable()]
    public class AppointmentsCollection : SubObjectsCollectionBase, ISerializable, IComparer, IDeserializationCallback
    {
        #region Member Variables

		private int						initialCapacity = 200;
		private int						collectionVersion = 1; 
		private int						sortVersion = -1; 

		// used to eliminate multiday appointments when doing a date selection
		private UltraCalendarInfo		owningCalendarInfo;
		private ArrayList				recurringAppointmentRoots;
		
		// so we don't have to sort the entire list when we retrieve items to paint
		private ArrayList				multiDayAppointments;

		private ArrayList				pendingVariances;

		private int						internalCounter = System.Int32.MinValue;

		private DateTime				earliestAppointmentTime = DateTime.MinValue;
		private DateTime				latestAppointmentTime   = DateTime.MaxValue;

		private ArrayList				deserializedItems;

		// Lazy loading optimization
		private bool					sortSuspended = false;

		// Version numbers.
		private int						logicalDayVersion_PopulateSubsetHelper = -1;

        #endregion Member Variables

        #region Constructor

        internal AppointmentsCollection(int initialCapacity)
        {
            this.initialCapacity = initialCapacity;
        }

		internal AppointmentsCollection(UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		#endregion Constructor

		#region Deserialization

		/// <summary>
		/// Constructor. Used by Deserialization.
		/// </summary>
		/// <param name="info">An instance of <see cref="SerializationInfo"/> 
		/// object containing the information required to deserialize the collection.</param>
		/// <param name="context">An instance of <see cref="StreamingContext"/> 
		/// object containingthe source and destination of the serialized stream.</param>
		protected AppointmentsCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationEntry entry;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			
			while (enumerator.MoveNext())
			{
				entry = enumerator.Current;

				// Appointments, including subclasses, are collected into a side list. They are
				// added to the collection in OnDeserialization, once the object graph is complete.
				if (entry.ObjectType == typeof(Appointment) || entry.ObjectType.IsSubclassOf(typeof(Appointment)))
				{
					Appointment existingAppt = (Appointment)Utils.DeserializeProperty(entry, typeof(Appointment), null);

					if (null != existingAppt)
					{
						if (null == deserializedItems)
							deserializedItems = new ArrayList(this.initialCapacity);

						// Add it to the private list, since we use it to rebuild the addpending list.
						deserializedItems.Add(existingAppt);
					}
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							// The saved Count only raises the capacity and never lowers it below
							// the default.
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						case "Tag":
							this.DeserializeTag(entry);
							break;
					}
				}
			}
			
		}

        #endregion Deserialization

        #region Serialization

		/// <summary>
		/// Called to persist the object.
		/// </summary>
		/// <param name="info">An instance of <see cref="SerializationInfo"/> 
		/// object containing the information required to serialize the collection.</param>
		/// <param name="context">An instance of <see cref="StreamingContext"/> 
		/// object containingthe source and destination of the serialized stream.</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			// Each entry is keyed by its position. The indexer sorts first, so items are written
			// in date order.
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			this.SerializeTag(info);
		}

        #endregion Serialization

        #region Public Methods

        /// <summary>
        /// Returns an <see cref="CalendarInfo"/> instance associated with control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}

        /// <summary>
		/// Indexer. See <see cref="Appointment"/>
        /// </summary>
        public Appointment this[int index] 
		{
			get 
			{ 
				this.Sort();
				return (Appointment)base.GetItem(index); 
			}
		}

		#endregion Public Methods

		#region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity 
		{
			get 
			{
				return this.initialCapacity; 
			}
		}

		#endregion InitialCapacity

		#region	IsReadOnly

		/// <summary>
		/// To be implemented by any derived classes that create readonly collections. Should return True if this collection
		/// is readonly. False otherwise. Default implementation returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion	IsReadOnly

		#endregion Base Class Overrides

		#region Private / Internal Properties

		private ArrayList MultiDayAppointments
		{
			get { if (this.multiDayAppointments == null) { this.multiDayAppointments = new ArrayList(50); } return this.multiDayAppointments; }
		}

		private ArrayList PendingVariances
		{
			get { if (this.pendingVariances == null){ this.pendingVariances = new ArrayList(50); } return this.pendingVariances; }
		}

		private ArrayList RecurringAppointmentRoots
		{
			get { if (this.recurringAppointmentRoots == null){ this.recurringAppointmentRoots = new ArrayList(50); } return this.recurringAppointmentRoots; }
		}

		#endregion Private / Internal Properties

		#region Public helper functions

		internal int Version { get { return this.collectionVersion; } }

		private void CollectionChanged()
		{
			// The version wraps from Int32.MaxValue to Int32.MinValue instead of overflowing. Sort
			// only checks whether sortVersion equals collectionVersion, so the direction of the
			// wrap does not matter, but a stale version would be treated as sorted if it happened
			// to match again after a full cycle of roughly 4.3 billion changes.
			if (this.collectionVersion == int.MaxValue)
			{
				// wrap back around to negative max value so we're nowhere near max int32 values
				this.collectionVersion = int.MinValue;
			}
			else
				++this.collectionVersion;
		}


		// Optimzation to cache multiday appointments and recurring appointment roots
		// in their own collections.
		// 
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			// Clear these two optimization caches and repopulate them.
			// 
			this.MultiDayAppointments.Clear();
			this.RecurringAppointmentRoots.Clear();

			foreach ( Appointment appt in this )
			{
				appt.InitCalendarInfo( calendarInfo );

				// Populate multiday and recurring appointment roots collecitons.
				// 
				if (appt.IsRecurringAppointmentRoot)
				{
					this.RecurringAppointmentRoots.Add(appt);
				}
				else if (appt.IsMultiDay)
				{
					this.MultiDayAppointments.Add(appt);
				}

				// Add the appointment to the data source if there is one...
				//
				if ( null != CalendarInfo && null != CalendarInfo.DataBindingsForAppointments.BindingList )
				{
					AddAppointmentToDataSource( appt );
				}				
			}
		}
		#endregion

		#region Add

        /// <summary>
        /// Creates a new <see cref="Appointment"/> and adds it to the collection.
        /// </summary>
		/// <param name="startDateTime">Start time for the appointment</param>
		/// <param name="subject">Subject for the appointment.</param>
		/// <returns>Returns the newly created <see cref="Appointment"/>.</returns>
        public Appointment Add( DateTime startDateTime, string subject )
        {
            return this.Add( startDateTime, startDateTime.AddMinutes( 30 ), subject );
        }

        /// <summary>
        /// Adds an <see cref="Appointment"/> instance to the collection.
        /// </summary>
		/// <param name="appointment">Appointment to be added to the collection.</param>
		public Appointment Add( Appointment appointment )
		{
			return this.Add( appointment, true );
		}

        internal Appointment Add(Appointment appointment, bool allowCancel)
		{
			if (null == appointment)
				throw new ArgumentNullException(SR.GetString("LER_Exception_376"));

			// only allow the addition of an appointment to one collection...
			if ( null != appointment.CalendarInfo && appointment.CalendarInfo != this.CalendarInfo)
				throw new NotSupportedException(SR.GetString("LER_Exception_377"));

			CancelableAppointmentEventArgs beforeAddArgs = new CancelableAppointmentEventArgs( appointment );
			// The cancelable event is raised before any state changes, so a handler that cancels
			// leaves the collection and the appointment untouched.
			this.owningCalendarInfo.FireBeforeAppointmentAdded( beforeAddArgs );

            // When allowCancel is false, a cancel request in the event arguments is ignored and
            // the add goes ahead.
            if ( allowCancel && beforeAddArgs.Cancel )
                return null;

            // Add the appointment before setting the CalendarInfo in case there
			// is some error adding it (IsDuplicate) which will cause an exception
			//
			// Disable notifications to avoid unnecessary processing.
			this.AddAppointmentHelper( appointment, false );

			appointment.InitCalendarInfo( this.owningCalendarInfo );

			// Notifications were disabled, so notify manually only once.
			base.NotifyPropChange(PropertyIds.Appointment);

			AppointmentEventArgs e = new AppointmentEventArgs( appointment );
			this.owningCalendarInfo.FireAfterAppointmentAdded( e );

            // If we have a Data Source we must populate it with the new appointment
			//
			if ( null != CalendarInfo && CalendarInfo.DataBindingsForAppointments.BindingList != null )
			{
				AddAppointmentToDataSource( appointment );
			}

			return appointment;
		}
        
        /// <summary>
        /// Creates a new <see cref="Appointment"/> and adds it to the collection.
        /// </summary>
		/// <param name="startDateTime">Start time for the appointment</param>
		/// <param name="endDateTime">End time for the appointment</param>
		/// <param name="subject">Subject for the appointment.</param>
		/// <returns>Returns the newly created <see cref="Appointment"/>.</returns>
        public Appointment Add( DateTime startDateTime, DateTime endDateTime, string subject )
        {
			Appointment appt = new Appointment( this.owningCalendarInfo, startDateTime, endDateTime,  subject );

            Appointment newAppointment = Add( appt );

            // A cancelled add returns null. The appointment created here is then disposed, because
            // nothing else holds a reference to it.
            if ( null == newAppointment )
                appt.Dispose();

            return newAppointment;
        }

		internal int AddAppointmentHelper( Appointment appointment, bool notify )
		{
			// Make sure the control is in enforinge the rule that
			// appointment with recurrences can only bee added if 
			// the AllowRecurringAppointments is true
			UltraCalendarInfo calendarInfo = this.CalendarInfo;

            // Recurring appointments are rejected only when a calendar is attached and disallows
            // them. Without a calendar, any appointment is accepted.
            if (calendarInfo != null
                && !calendarInfo.AllowRecurringAppointments
                && appointment != null && appointment.Recurrence != null)
                throw new Exception(SR.GetString("LE_Appointment_CannotAddRecurringAppointment"));

			// hooke up the prop change handler
			appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Set the OriginalIndex for the appointment.
			// 
			int index = base.InternalAdd( appointment );
			// The counter starts at Int32.MinValue and increases by one per add until it reaches
			// Int32.MaxValue, then stays there. It is stored as the appointment's OriginalIndex,
			// which the comparer uses as its last tie-break. Items added after the counter
			// saturates share the same value.
			appointment.OriginalIndex = internalCounter;

			if ( this.internalCounter < System.Int32.MaxValue )
				this.internalCounter++;
			
			// Add to the recurring appointment roots and multiday appointments optimization.
			// 
			if (calendarInfo != null)
			{
				if (appointment.IsRecurringAppointmentRoot)
				{
					this.RecurringAppointmentRoots.Add(appointment);
				}
				else if (appointment.IsMultiDayHelper(calendarInfo))
				{
					this.MultiDayAppointments.Add(appointment);
				}
			}

			if (appointment.IsRecurringAppointmentRoot)
			{
				// Adding a root resolves every pending variance whose RecurrenceId matches the
				// root's recurrence Id. Variances added before their root wait in the pending list
				// until that root arrives.
				if (null != this.pendingVariances)
				{
					int i = 0;
					// The index advances only when nothing is removed, so the item that shifts
					// into slot i after a RemoveAt is still checked.
					while (i < this.pendingVariances.Count)
					{
						Appointment var = this.pendingVariances[i] as Appointment;
						if (var.RecurrenceId == appointment.Recurrence.Id)
						{
							// ok, we've found the variance - attach it to its recurring appointment root
							var.SetRecurringAppointmentRoot(appointment);
							// Reading the Variances count is done only for its side effect on the
							// recurrence. The value itself is never used.
							int c = appointment.Recurrence.Variances.Count;	// just to prime the pump
							this.pendingVariances.RemoveAt(i);
						}
						else ++i;
					}
				}
			}
				// If the Recurring Appointment Root is not already in the collection
				// the variance being added is pending.
			else if (appointment.RecurrenceId != Guid.Empty)
			{
				Appointment root = GetRecurringAppointmentRoot( appointment.RecurrenceId );

				// Try and set the Recurring Appointment Root...if that is not possible
				// we add it to the PendingVariances collection and set it afterwards.
				if( null != root )
				{
					appointment.SetRecurringAppointmentRoot( root );
					int c = root.Recurrence.Variances.Count;	// just to prime the pump
				}
				else
				{
					this.PendingVariances.Add(appointment);
				}
			}			

			this.CollectionChanged();
			appointment.CheckTimer();

			if (notify)
			{
				base.NotifyPropChange(PropertyIds.Appointment);
			}

			return index;
		}

		/// <summary>
		/// Adds one or more <see cref="Appointment"/> instances to the collection.
		/// </summary>
		/// <param name="appointments">Array of Appointment instances to add to the collection.</param>
		public void AddRange(Appointment[] appointments)
		{
			// Every item is validated before any is added, so a null or foreign item anywhere in
			// the array throws before the collection changes.
			foreach (Appointment app in appointments)
			{
				if (null == app)
					throw new ArgumentNullException(SR.GetString("LER_Exception_376"));

				// only allow the addition of an appointment to one collection...
				if ( null != app.CalendarInfo && app.CalendarInfo != this.CalendarInfo)
					throw new NotSupportedException(SR.GetString("LER_Exception_377"));
			}

			foreach (Appointment app in appointments)
			{
				CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs( app );
				this.owningCalendarInfo.FireBeforeAppointmentAdded( e );
				// A cancelled item is skipped while the rest of the batch is still added. The
				// change notification goes out once at the end.
				if (!e.Cancel)
				{
					// Add the appointment before setting the CalendarInfo in case there
					// is some error adding it (IsDuplicate) which will cause an exception
					//
					// Disable notifications to avoid unnecessary processing.
					int index = this.AddAppointmentHelper(app, false);
					app.InitCalendarInfo(this.owningCalendarInfo );

					// If we have a Data Source we must populate it with the new appointment
					//
					if ( null != CalendarInfo && CalendarInfo.DataBindingsForAppointments.BindingList != null )
					{
						AddAppointmentToDataSource( app );
					}

					AppointmentEventArgs ae = new AppointmentEventArgs( app );
					this.owningCalendarInfo.FireAfterAppointmentAdded( ae );
				}
			}

			// Notifications were disabled, so notify manually only once.
			this.NotifyPropChange(PropertyIds.Appointment);
		}

		#endregion Add 

		#region Clear

		/// <summary>
		/// Clears all objects in this collection
		/// </summary>
		public void Clear()
		{
			ClearHelper( true );
		}

		internal void ClearHelper( bool removeFromDataSource )
		{
			// unhook the prop change handler to all
			// appointments
			//
			for (int i=0; i < this.Count; i++)
			{
				Appointment appt = this[i];
				appt.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appt.Dispose();

				if ( removeFromDataSource )
				{
					// Remove the item from the data source...
					//
					if ( null != CalendarInfo && CalendarInfo.DataBindingsForAppointments.BindingList != null )
					{
						RemoveAppointmentFromDataSource( appt );
					}
				}
			}

			// now clear this collection
			this.InternalClear();

			// Clear the recurring appointment roots and multiday appointments optimization.
			// 
			if ( null != this.recurringAppointmentRoots )
				this.recurringAppointmentRoots.Clear();

			if ( null != this.multiDayAppointments )
				this.multiDayAppointments.Clear();

			if( null != this.pendingVariances)
				this.pendingVariances.Clear();

			// bump the version number which will cause any enumerators
			// to throw exceptions when accessed
			//
			this.CollectionChanged();

			base.NotifyPropChange( PropertyIds.Appointment );
		}

		#endregion Clear 

		#region GetRecurringAppointmentRoot

		/// <summary>
		/// Returns the recurring appointment in the collection that matches the specified recurrenceId, null, if such a
		/// recurring appointment could not be found.
		/// </summary>
		/// <param name="recurrenceId">The recurrenceId that identifies the recurring appointment to be returned.</param>
		/// <returns></returns>
		public Appointment GetRecurringAppointmentRoot(Guid recurrenceId)
		{
			if (this.recurringAppointmentRoots != null)
			{
				for (int i=0; i < this.recurringAppointmentRoots.Count; i++)
				{
					Appointment appointment = (Appointment)this.recurringAppointmentRoots[i];

					if (appointment.Recurrence.Id == recurrenceId)
						return appointment;
				}
			}

			return null;
		}

		#endregion GetRecurringAppointmentRoot 

		#region Remove

        /// <summary>
        /// Removes an appointment, at the specified index, from the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the object to remove.</param>
        /// <returns>True if the appointment was removed; otherwise, False.</returns>
		public bool RemoveAt( int index )
		{
			return this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the specified Appointment from the collection. If the Appointment was not found in the collection, the 
		/// method has no effect and false is returned.
        /// If this appointment is a variance, use the <see cref="RemovedInstances">RemovedInstances</see> collection of the the <see cref="RecurrenceInfo"/> of the root of the recurring appointment.
		/// </summary>
		/// <param name="value">The Appointment to remove from the collection.</param>
		/// <returns>True if the Appoinment was successfully removed from the collection; otherwise, false.</returns>
		public bool Remove( Appointment value )
		{	
			if (null == value)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_5"));

            // Variances cannot be removed directly. They are removed through the recurrence of
            // their root instead.
            if (value.IsVariance)
				throw new Exception(SR.GetString("LD_AppointmentsCollection_Exception_CannotRemoveVariance"));

			CancelableAppointmentEventArgs beforeRemoveArgs = new CancelableAppointmentEventArgs( value );
			this.owningCalendarInfo.FireBeforeAppointmentRemoved( beforeRemoveArgs );

			if ( beforeRemoveArgs.Cancel )
				return false;

			this.RemoveHelper(value, true);

			// Must also fire a notification here
			base.NotifyPropChange(PropertyIds.Appointment, null);

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterAppointmentRemoved( e );

			return true;
		}
        #endregion Remove

        #region RemoveAllAppointmentsForOwner

        /// <summary>
        /// Removes all the appointments belonging to the specified owner.
        /// </summary>
        /// <param name="owner">The <see cref="Owner"/> whose appointments are to be removed. If nulll, the appointments 
        /// belonging to the UnassignedOwner are removed.</param>
        public void RemoveAllAppointmentsForOwner(Owner owner)
        {
            if (null == owner)
                owner = this.CalendarInfo.Owners.UnassignedOwner;

            this.RemoveAllAppointmentsForOwnerInternal(owner);
        }

		internal void RemoveAllAppointmentsForOwnerInternal(Owner owner)
		{
			if ( null != CalendarInfo )
			{
				// The index advances only when the item is kept, because RemoveHelper shifts the
				// following items down by one.
				for ( int i = 0; i < this.List.Count; )
				{
					Appointment appt = (Appointment)this.List[i];

					if ( appt.Owner == owner )
					{
						this.RemoveHelper(appt, true);
					}
					else
						i ++;
				}
			}
		}

		internal void RemoveAllAssignedAppointments()
		{
			if ( null != CalendarInfo )
			{
				for ( int i = 0; i < this.List.Count; )
				{
					Appointment appt = (Appointment)this.List[i];

					if (!appt.Owner.IsUnassigned)
					{
						this.RemoveHelper(appt, true);
					}
					else
						i ++;
				}
			}
		}

		#endregion RemoveAllAppointmentsForOwner 

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator to iterate over the collection
		/// </summary>
		/// <returns></returns>
		public AppointmentEnumerator GetEnumerator()
		{
			this.Sort();

			return new AppointmentEnumerator( this );
		}

		#endregion GetEnumerator 

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when an object in the collection is modified so that if
		/// there is any event to be fired.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// when an appointment changes notify the calendar info so it can fire the
			// NotifyPropChange on itself
			if ( propChangeInfo.Source is Appointment )
			{
				// notify the appointment that its properties were changed (if it wasn't the appointment itself
				// that caused the problem). Also, notify it that it should wake up its alert timer.
				Appointment appointment = propChangeInfo.Source as Appointment;

				// The reminder is woken only when the change comes from the appointment itself,
				// and not while the data source is raising its own change events.
				if ( null == propChangeInfo.Trigger )
				{
					UltraCalendarInfo calendarInfo = appointment != null ? appointment.CalendarInfo : null;

					// Cache a value whether we are in the BindingChanged event of the data source.
					bool inBindingListChanged = calendarInfo != null && calendarInfo.DataBindingsForAppointments.IsInOnBindingListChanged;

					if (appointment != null && !inBindingListChanged)
						appointment.WakeReminder();
				}

				// Modify the appointment caches. If any prop changes that affects the
				// caches, then invalidate the appropriate caches.
				// 
				if ( propChangeInfo.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChangeInfo.PropId )
					{
						case PropertyIds.AllDayEvent:
						case PropertyIds.StartDateTime:
						case PropertyIds.EndDateTime:
						case PropertyIds.StartDate:
						case PropertyIds.Recurrence:
							this.UpdateOptimizationCaches( appointment );
							break;
					}

					switch ( (PropertyIds)propChangeInfo.PropId )
					{
						case PropertyIds.Appearance:
						case PropertyIds.BarColor:
						case PropertyIds.Location:
						case PropertyIds.Visible:
						case PropertyIds.Locked:
						case PropertyIds.Action:
						// These properties are only stored inside the all-properties member, so a
						// change to any of them marks that member as dirty.
						case PropertyIds.IsRemoved:
							// Dirty all appointment members since changes to these properties
							// could affect things other than one individual property like
							// the all-appointments member.
							// 
							appointment.BoundPropertySet( AppointmentsDataBindingPropertyId.AllPropertiesMember,
								null, AppointmentPropIds.None, true );
							break;
					}
				}

				if ( propChangeInfo.PropId is SubObjectBase.NotifyId && (SubObjectBase.NotifyId)propChangeInfo.PropId == SubObjectBase.NotifyId.Parentable_NewParentWithPendingChanges )
				{
					appointment.BoundPropertySet( AppointmentsDataBindingPropertyId.AllPropertiesMember,
						null, AppointmentPropIds.None, true );
				}
			}
			this.NotifyPropChange( PropertyIds.Appointment, propChangeInfo );
		}

		#endregion OnSubObjectPropChanged 

		#region UpdateOptimizationCaches

		private void UpdateOptimizationCaches( )
		{
			for ( int i = this.Count, j = 0; j < i; j++ )
			{
				this.UpdateOptimizationCaches( this[j] );
			}
		}

        internal void UpdateOptimizationCaches( Appointment appt )
        {
            if ( appt.IsRecurringAppointmentRoot )
            {
                // Use a temp to cache the collection instead of accessing the property 2 different times
                ArrayList recurringAppointmentRoots = this.RecurringAppointmentRoots;

                // The Contains tests keep the caches free of duplicates when the same property
                // changes several times. Moving an item into one cache also removes it from the
                // other, so an item is never in both.
                if (recurringAppointmentRoots.Contains(appt) == false)
                    recurringAppointmentRoots.Add(appt);

                if (this.multiDayAppointments != null)
                    this.multiDayAppointments.Remove(appt);
            }
            else if ( appt.IsMultiDay )
            {
                // Use a temp to cache the collection instead of accessing the property 2 different times
                if (this.recurringAppointmentRoots != null)
                    this.recurringAppointmentRoots.Remove(appt);

                ArrayList multiDayAppointments = this.MultiDayAppointments;

                if (multiDayAppointments.Contains(appt) == false)
                    multiDayAppointments.Add(appt);
            }
            else
            {
                if ( null != this.recurringAppointmentRoots )
                    this.recurringAppointmentRoots.Remove( appt );

                if ( null != this.multiDayAppointments )
                    this.multiDayAppointments.Remove( appt );
            }

            // Reclassifying bumps the version so that the caches are re-sorted before the next
            // range query.
            this.CollectionChanged( );
        }

		#endregion UpdateOptimizationCaches 

        #region DoesDateRangeHaveActivityHelper

        private int GetStartIndexForDate(DateTime subsetStartDateTime)
        {
            // In a collection of 20 appointments or fewer perform a linear search. This is a common
            // condition when you are not sorting the appointment by date in the data source first.
            //
            int collectionCount = this.List.Count;
            // Lists of 20 or fewer items are scanned from index 0. The threshold matches the
            // useOptimizedSearch tests, which are true only when the count is over 20, so small
            // lists never use the separate multi-day cache and still find multi-day items in the
            // main list.
            if (collectionCount < 21)
                return 0;

            int guessIndex;
            DateTime guessDate;
            DateTime startDate = subsetStartDateTime.Date;
            // The step starts at half the count, rounded up, and is halved again on each miss. For
            // 100 items the first guess is index 49, the step goes 50, 25, 13, 7, 4, 2, 1, and one
            // final move is allowed once the step is below 2.
            int step = (collectionCount + 1) / 2;
            bool lastStep = false;

            guessIndex = step - 1;
            while (step > 0)
            {
                guessDate = ((Appointment)this.List[guessIndex]).StartDateTime.Date;

                int compare = DateTime.Compare(guessDate, startDate);
                // On an exact date match the guess keeps moving backward by the current step while
                // the step is 3 or more, so the result lands at or before the first item on that
                // date. The caller scans forward from here, so landing a little early only costs
                // extra iterations, never missed items.
                if (compare == 0)
                {
                    // Move backwards to find the first appointment on our startDate
                    //
                    if (guessIndex == 0)
                        break;

                    guessIndex -= step;
                    if (guessIndex < 0)
                        guessIndex = 0;

                    if (step >= 3)
                        continue;

                    break;
                }

                // Once the step drops below 2, the next move is the last one. This ends the loop
                // even when no item has exactly the start date, and the result is then the nearest
                // neighbouring index rather than an exact position.
                if (step < 2)
                    lastStep = true;
                else
                    step = (step + 1) / 2;

                int delta = Math.Max(1, step);

                if (compare < 0)
                {
                    // When the guess is already the last index, or this is the final step, the
                    // search stops here. Returning an index past every item earlier than the start
                    // date is harmless, because the forward scan filters by date anyway.
                    if (guessIndex >= collectionCount - 1 || lastStep)
                        break;

                    guessIndex += delta;
                    if (guessIndex > collectionCount - 1)
                        guessIndex = collectionCount - 1;
                }
                else // (compare > 0)
                {
                    if (guessIndex == 0)
                        break;

                    guessIndex -= delta;
                    if (guessIndex < 0)
                        guessIndex = 0;

                    if (lastStep)
                        break;
                }
            }

            return guessIndex;
        }

        #endregion // DoesDateRangeHaveActivityHelper

        #region DoesDateRangeHaveActivity

        internal bool DoesDateRangeHaveActivity(DateTime startDateTime, DateTime endDateTime, bool includeHidden)
        {
            int index;
            
            // In a collection of 20 appointments or fewer perform a linear search. This is a common
            // condition when you are not sorting the appointment by date in the data source first.
            //
            int collectionCount = this.List.Count;
            bool useOptimizedSearch = collectionCount > 20;                         

            // Sort the appointments...
            //
            this.Sort();

			// The cached bounds come from the Sort call just above. This quick exit is valid only
			// after that call, since the bounds are rebuilt only when a sort actually runs.
			if (startDateTime > this.latestAppointmentTime ||
				endDateTime < this.earliestAppointmentTime)
				return false;

            int startIndex = this.GetStartIndexForDate( startDateTime );

            // Now that we have an index just start seraching for an appointment that
            // occurs within our time period...
            //
            for (index = startIndex; index < collectionCount; index++)
            {
                Appointment apt = this.List[index] as Appointment;

                // optimize the search by only looking for appointments that start on this day or on an earlier day
                // since we have eliminated multidays and recurrences.
                //
                DateTime aptDate = apt.StartDateTime;
                // The main list is in start order, so once an item starts on a date after the
                // range end, no later item can fall in the range.
                if (aptDate.Date > endDateTime)
                    break;

                if (apt.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                    return true;
            }
        
			// Now eliminate multiday appointments since those are stored in another collection...
			//
            if (useOptimizedSearch && multiDayAppointments != null)
            {
                collectionCount = multiDayAppointments.Count;

                for (index = 0; index < collectionCount; index++)
                {
                    Appointment apt = multiDayAppointments[index] as Appointment;

                    DateTime aptDate = apt.StartDateTime;
                    if (aptDate.Date > endDateTime)
                        break;

                    if (apt.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                        return true;
                }
            }

            // Now eliminate recurrence roots since those are stored in another collection...
            //
            if (recurringAppointmentRoots != null)
            {
                collectionCount = recurringAppointmentRoots.Count;

                for (index = 0; index < collectionCount; index++)
                {
                    Appointment apt = recurringAppointmentRoots[index] as Appointment;

                    // The roots cache is sorted by Sort, so this early stop also relies on start
                    // order. An occurrence of a root that starts after the range end is not
                    // checked here.
                    if (apt.StartDateTime.Date > endDateTime)
                        break;

                    if (apt.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                        return true;
                }
            }

            return false;
        }

        #endregion // DoesDateRangeHaveActivity

        #region PopulateSubsetListHelper

		internal void PopulateSubsetListHelper( Owner[] owners, 
			ArrayList subSetList, 
			DateTime subsetStartDateTime, 
			DateTime subsetEndDateTime,
			bool adjustAllDayEvents)
        {
            int index;

            int collectionCount = this.List.Count;

        	// To optimize things, we eliminate the multiday appointments and recurrence roots
            // from the main collection below. We eliminate them as they are stored in a seperate
            // collection internally.
            // 
            bool foundMultiDayApt = false;
        	
            bool useOptimizedSearch = collectionCount > 20;                         

            // When the calendar's LogicalDayVersion changes, every item is reclassified. Whether
            // an item counts as multi-day can depend on the logical day, so the caches would
            // otherwise hold stale membership.
            if ( this.owningCalendarInfo != null &&
				this.logicalDayVersion_PopulateSubsetHelper != this.owningCalendarInfo.LogicalDayVersion )
			{
				this.logicalDayVersion_PopulateSubsetHelper = this.owningCalendarInfo.LogicalDayVersion;
				// Each reclassification also bumps the version, so the Sort call below re-sorts
				// both the main list and the caches.
				this.UpdateOptimizationCaches( );
			}

            // Sort the appointments...
            //
            this.Sort();     

        	// Starting index is not constant anymore due to the appointrment roots and
            // multiday appointments optimizations. Furthermore, in the last for loop, 
            // we don't need to start from index 0.
            //
            int searchStartIndex = this.GetStartIndexForDate( subsetStartDateTime );
            
            // Scan the appointments and select the ones that intersect with our
            // time range.
            // 
            for ( index = searchStartIndex; index < collectionCount; index++ )
            {
                Appointment apt = this.List[ index ] as Appointment;

				// For performance reasons we also check for an earlier date so we are optimized 
				// in the All Appointments case since we are walking through a sorted list
				//
                DateTime startDateTime = apt.StartDateTime;
                if ( startDateTime.Date > subsetEndDateTime )
				{
					break;
				}

				// All day events. If we have multiday appointments, then we need to eliminate them here
                // as they are stored in a seperate collection internally. And they will be retrieved
                // via a seperate call below.
                // 
                if ( !apt.IsRecurringAppointmentRoot && !( useOptimizedSearch && apt.IsMultiDay ) )
                {
                	apt.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime, adjustAllDayEvents);
                }
            }

			/*
			 * Now get all the appointments stored in the multidays array list
			 */
			if (useOptimizedSearch && this.multiDayAppointments != null)
            {
                int oldCount = subSetList.Count;
				collectionCount = this.multiDayAppointments.Count;

				for (index = 0; index < collectionCount; index++)
				{
					Appointment apt = multiDayAppointments[index] as Appointment;

                    // For performance reasons we also check for an earlier date so we are optimized
                    //
                    DateTime startDateTime = apt.StartDateTime;
                    if (startDateTime.Date > subsetEndDateTime)
                        break;

					apt.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime, adjustAllDayEvents);
				}

                // The merge sort of the result is needed only when items came from the caches,
                // because the main-list results are already in order. The oldCount > 0 test skips
                // the sort when the cache items were the only results so far.
                if( oldCount > 0 && oldCount != subSetList.Count )
                    foundMultiDayApt = true;
			}

			/*
			 * Now get all the appointments stored in the recurring appointments array list
			 */
			if (null != this.recurringAppointmentRoots)
			{
				collectionCount = this.recurringAppointmentRoots.Count;

				for (index = 0; index < collectionCount; index++)
				{
					Appointment apt = recurringAppointmentRoots[index] as Appointment;

					// For performance reasons we also check for an earlier date so we are optimized 
					// in the All Appointments case since we are walking through a sorted list
					//
					DateTime startDateTime = apt.StartDateTime;
					if (startDateTime.Date > subsetEndDateTime)
						break;

                    int oldCount = subSetList.Count;

					apt.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime, adjustAllDayEvents);

                    if( oldCount > 0 && oldCount != subSetList.Count )
                        foundMultiDayApt = true;
				}
			}

			// sort the returned subset
			//
			// Instead of always doing the sort, only do it if we've encountered 
			// multiday appointments or root recurrences.
			//
            if (foundMultiDayApt && subSetList.Count > 1)                                    
				Utilities.SortMerge(subSetList, this);
        }

        #endregion // PopulateSubsetListHelper

        #region IComparer.Compare

		int IComparer.Compare(object x, object y)
		{
			if (x == null && y == null)
                return 0;
			if (x == null)
				return -1;
			if (y == null)
				return 1;

			Appointment apt1 = x as Appointment;
			Appointment apt2 = y as Appointment;

			// This reference test returns 0 when an item is compared with itself, so the merge
			// sort and BinarySearch never fall through to the OriginalIndex tie-break for the same
			// instance.
			if (apt1 == apt2)
				return 0;

			if (apt1 == null || apt2 == null)
			{
                throw new ArgumentException(SR.GetString("LE_ArgumentException_6"));
			}

            //
            // Sort criteria (in order of importance):
            //
            // 1. Chronological order by start time (date only for all day events).
            // 2. All day events first.
            // 3. Longer duration events first (by end time).
            // 4. Original order added to the collection (for events sorted with all 
            //    other criteria equal).
            //

			// --------------------------------------------------------------------------------------
			DateTime apt1StartDateTime = apt1.StartDateTime;
			bool apt1IsAllDayEvent		= apt1.AllDayEvent;
			// All-day events compare by date only. An all-day event on the 5th therefore sorts
			// ahead of a 09:00 appointment on the same day, even when its stored start time is
			// later in the day.
			if ( apt1IsAllDayEvent )
				apt1StartDateTime = apt1StartDateTime.Date;

			DateTime apt2StartDateTime = apt2.StartDateTime;
			bool apt2IsAllDayEvent		= apt2.AllDayEvent;
			if ( apt2IsAllDayEvent )
				apt2StartDateTime = apt2StartDateTime.Date;

			if ( apt1StartDateTime < apt2StartDateTime )
                return -1;
            if ( apt1StartDateTime > apt2StartDateTime )
                return 1;

			// When starts are equal, all-day events come first. The nested test below returns 1
			// only for a timed event against an all-day one. When both sides are the same kind,
			// the comparison falls through to end time.
			if ( apt1IsAllDayEvent && !apt2IsAllDayEvent )
                return -1;
			if ( !apt1IsAllDayEvent )
			{
				if ( apt2IsAllDayEvent )
					return 1;
			}

			DateTime apt1EndDateTime = apt1.EndDateTime;
			DateTime apt2EndDateTime = apt2.EndDateTime;
			// Pushing an all-day end to the latest time of its day makes it compare as covering
			// the whole day, so it is never ranked shorter than a timed event that ends on that
			// same day.
			if ( apt1IsAllDayEvent )
				apt1EndDateTime = UltraCalendarInfo.ForceLatestTimeOfDay( apt1EndDateTime );
			if ( apt2IsAllDayEvent )
				apt2EndDateTime = UltraCalendarInfo.ForceLatestTimeOfDay( apt2EndDateTime );

			// When starts are equal, the later end sorts first. For two 09:00 items, one ending at
			// 11:00 comes before one ending at 10:00, which puts longer items first.
			if ( apt1EndDateTime > apt2EndDateTime )
                return -1;
			if ( apt1EndDateTime < apt2EndDateTime )
                return 1;
			// --------------------------------------------------------------------------------------

            // Keep the appointments in their original order when the start and end
            // times are both the same.
            //
			int apt1Index = apt1.OriginalIndex;
			int apt2Index = apt2.OriginalIndex;

			if (apt1Index < apt2Index)
			{
                return -1;
			}
			else if (apt1Index > apt2Index)
			{
                return 1;
			}

			return 0;
		}

        #endregion // IComparer.Compare
        
		#region Sort

        /// <summary>
		/// Called prior to retrieving any items from the collection to ensure that
		/// all items are in sorted order
		/// </summary>
		internal void Sort()
		{
			// The collection is sorted lazily: every change bumps collectionVersion, and this
			// method runs the merge sort only when sortVersion lags behind it. Readers such as the
			// indexer, the enumerator, CopyTo, All and IndexOf call it first, so they always see
			// date order without paying for a sort on each add.
			if (this.sortVersion == this.collectionVersion) // already sorted
				return;

			// While sorting is suspended the list stays in insertion order. Because sortVersion is
			// left untouched here, the next call after ResumeSort still sees a version mismatch
			// and sorts.
			if ( this.sortSuspended )
				return;

			UltraCalendarInfo calInfo = this.CalendarInfo;
			// No sort happens without an owning calendar or while the data source is filling the
			// collection. Because sortVersion is not updated here either, the first read after
			// population ends still performs the sort.
			if ( null == calInfo || calInfo.IsPopulatingCollectionFromDataSource )
				return;

			// ------------------------------------------------------------------
			// resort and reset version number
			//
			this.sortVersion = this.collectionVersion;

			if ( this.List.Count > 1 )
			{
				// The merge sort uses this collection as its IComparer. Items with equal keys keep
				// their relative order, and OriginalIndex already makes the keys distinct in most
				// cases.
				Utilities.SortMerge( this.List, this );
			}
			// ------------------------------------------------------------------
			//

			// Also sort the multiday appointments and recurring appointment roots cahces.
			// 
			if ( null != this.multiDayAppointments && this.multiDayAppointments.Count > 1 )
				Utilities.SortMerge( this.multiDayAppointments, this );

			if ( null != this.recurringAppointmentRoots && this.recurringAppointmentRoots.Count > 1 )
				Utilities.SortMerge( this.recurringAppointmentRoots, this );

			// Cache the min and max start/end times in the list. 
			ArrayList list = this.List;
			int c = list.Count;
			// The bounds start inverted, with earliest at MaxValue and latest at MinValue. For an
			// empty list they stay that way, and DoesDateRangeHaveActivity then returns false for
			// any range, because every start is less than or equal to MaxValue and every end is
			// greater than or equal to MinValue, so one of the two bound tests always succeeds.
			this.earliestAppointmentTime = DateTime.MaxValue;
			this.latestAppointmentTime   = DateTime.MinValue;
			for (int i = 0; i < c; i++)
			{
				Appointment apt = list[i] as Appointment;

				if (apt != null)
				{
					DateTime start = DateTime.MinValue;
					DateTime end   = DateTime.MinValue;

					apt.GetRange(ref start, ref end);

					if (start < this.earliestAppointmentTime)
						this.earliestAppointmentTime = start;

					if (end    > this.latestAppointmentTime)
						this.latestAppointmentTime = end;
				}
			}
		}

		#endregion Sort 

		#region CopyTo
		/// <summary>
		/// See <see cref="ICollection.CopyTo"/> for details.
		/// </summary>
		/// <param name="array">One-dimensional <b>Array</b> that is the destination of the elements copied from the collection.</param>
		/// <param name="index">Zero-based index in array at which copying begins.</param>
		public override void CopyTo(Array array, int index)
		{
			this.Sort();
			base.CopyTo( array, index );
		}
		#endregion

		#region CreateArray

		/// <summary>
		/// Used by the enumerators to create an obejct array
		/// </summary>
		/// <returns></returns>
		protected override object[] CreateArray()
		{
			return new Appointment[this.Count];
		}

		#endregion CreateArray

		#region All
		/// <summary>
		/// Gets an array containing every object in the collection.
		/// </summary>
		public override object [] All
		{
			get
			{
				this.Sort();
				return base.All;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion All

		#region IndexOf
		/// <summary>
		/// The 0 based index of the specified object in the collection. The collection is automatically sorted
		/// by date/time
		/// </summary>
		/// <param name="obj">The object whose index to return.</param>
		/// <returns>0-based index of the specified object in the collection.</returns>
		public override int IndexOf(object obj)
		{
			// Sort the list first. 
			//
			this.Sort( );
			// BinarySearch uses the same comparer, so it finds the object by its sort keys. An
			// equal-key item that is a different instance cannot match because of the
			// OriginalIndex tie-break. A negative result means the object was not found.
			return this.List.BinarySearch( obj, this );
		}
		#endregion

		#region ContainsInstance
		internal bool ContainsInstance(Appointment appointment)
		{
			return this.List.Contains(appointment);
		}
		#endregion

		#region CopyTo

		/// <summary>
		/// Copies the members of the collection into an array
		/// </summary>
		/// <param name="array">Array of Appointment items</param>
		/// <param name="index">Starting index</param>
		public void CopyTo( Appointment[] array, int index )
		{
			CopyTo( (System.Array)array, index );
		}

		#endregion CopyTo 

		#region BumpVersionNumber

		internal void BumpVersionNumber()
		{
			this.CollectionChanged();
		}

		#endregion BumpVersionNumber 

		#region RecurringAppointmentRootFromRecurrenceId

		internal Appointment RecurringAppointmentRootFromRecurrenceId( Guid recurrenceId )
		{
			ArrayList roots = this.RecurringAppointmentRoots;

			// If the count of recurring appointment roots is 0,
			// then don't bother looking and directly return null.
			// 
			if ( null == roots || roots.Count <= 0 )
				return null;


			for ( int i = 0; i < roots.Count; i++ )
			{
				Appointment appointment = roots[ i ] as Appointment;
				if ( null != appointment )
				{
					if ( null != appointment.Recurrence )
					{
						if ( appointment.Recurrence.Id.Equals( recurrenceId ) )
							return appointment;
					}
				}
			}
			return null;
		}

		#endregion // RecurringAppointmentRootFromRecurrenceId

		#region Lazy Loading

		/// <summary>
		/// Method for suspending the default sorting behavior.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public void SuspendSort( )
		{
			this.sortSuspended = true;
		}

		/// <summary>
		/// Method for resuming the default sorting behavior.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		public void ResumeSort( )
		{
			this.sortSuspended = false;
			this.BumpVersionNumber( );
		}

		#endregion // LazyLoading

		#region IDeserializationCallback Interface Implementation

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The appointments read during deserialization are added to the collection here,
			// since the Appointment requires the CalendarInfo to be set
			// and that does not occur until after deserialization
			if (null != this.deserializedItems)
			{
				// Convert the appointment datetime
				foreach (Appointment appt in this.deserializedItems)
				{
					appt.ConvertDeserializedDates();
				}

				// Sort the collection by calling the compare on the IComparer
				this.deserializedItems.Sort(this);

				// Now loop over the collection re-adding the items
				foreach (object obj in this.deserializedItems)
				{
					// The helper attaches the change handler, fills the caches when a calendar is
					// present, and links pending variances to their roots.
					this.AddAppointmentHelper(obj as Appointment, false);
				}

				// The side list is released so that a second callback does not add the items
				// again.
				this.deserializedItems = null;
			}
		}

		#endregion // IDeserializationCallback Interface Implementation

		#region AppointmentFromBindingListIndex

		/// <summary>
		/// Returns the instance of the <see cref="Appointment"/> class where <see cref="IDataBoundItem.ListIndex"/> matches the specified value.
		/// </summary>
		/// <param name="bindingListIndex">Index of the object within the binding list.</param>
		/// <returns>The corresponding appointment instance.</returns>
		public Appointment GetAppointmentFromBindingListIndex( int bindingListIndex )
		{
			if ( bindingListIndex >= 0 )
			{
				foreach ( Appointment appointment in this )
				{
					if ( appointment.BindingListIndex == bindingListIndex )
						return appointment;
				}
			}

			return null;
		}

		#endregion // AppointmentFromBindingListIndex

		#region AppointmentFromBindingListObject

		/// <summary>
		/// Returns the instance of the <see cref="Appointment"/> class where <see cref="IDataBoundItem.ListObject"/> matches the specified value.
		/// </summary>
		/// <param name="bindingListObject">The corresponding object whithin the binding list.</param>
		/// <returns>The corresponding <see cref="Appointment"/> instance.</returns>
		public Appointment GetAppointmentFromBindingListObject( object bindingListObject )
		{
			foreach ( Appointment appointment in this )
			{
				if ( appointment.BindingListObject == bindingListObject )
					return appointment;
			}

			return null;
		}

		#endregion // AppointmentFromBindingListObject

		#region List (property)

		internal new ArrayList List
		{
			get
			{
				return base.List;
			}
		}
		#endregion // List (property)

		#region AddAppointmentToDataSource

		private void AddAppointmentToDataSource( Appointment appointment )
		{
			AppointmentsDataBinding dataBindingInfo = CalendarInfo.DataBindingsForAppointments;
			IBindingList bindingList	= dataBindingInfo.BindingList;

			// The data source's change handling is switched off while this row is added, so the
			// add is not read back as a new appointment arriving from the data source. It is
			// switched back on after the edit ends.
			dataBindingInfo.WireDataSource(false);

			// Create the new item in the binding list.
			//
			object listObject = bindingList.AddNew();
			DataBindingsBase.BeginEdit( listObject );

			try
			{
				PropertyDescriptor descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.StartDateTime];

				if ( null != descriptor)
				{
					DateTime startDateTime = appointment.StartDateTime;

					// When dates are bound in universal time, each date is converted before it is
					// written. The same rule applies to the end time and the original start time
					// below.
					if ( dataBindingInfo.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						startDateTime = startDateTime.ToUniversalTime();

					descriptor.SetValue( listObject, startDateTime );
				}

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.EndDateTime];
				if ( null != descriptor)
				{
					DateTime endDateTime = appointment.EndDateTime;

					if ( dataBindingInfo.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						endDateTime = endDateTime.ToUniversalTime();

					descriptor.SetValue( listObject, endDateTime );
				}

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.Subject];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.Subject );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.Description];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.Description );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.AllDayEvent];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.AllDayEvent );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderEnabled];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.Reminder.Enabled );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderDisplayInterval];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.Reminder.DisplayInterval );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderDisplayIntervalUnits];
				if ( null != descriptor)
					descriptor.SetValue( listObject, (int)appointment.Reminder.DisplayIntervalUnits );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.OwnerKey];
				if ( null != descriptor)
					descriptor.SetValue( listObject, appointment.OwnerKey );

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.DataKey];
				if ( null != descriptor)
				{
					object key = appointment.DataKey;

					// A missing key is written as DBNull so that database-backed lists accept the
					// row.
					if ( key == null )
						key = DBNull.Value;

					descriptor.SetValue( listObject, key );
				}

				if (appointment.IsRecurringAppointmentRoot)
				{
					descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.Recurrence];
					if ( null != descriptor)
					{
                        if (dataBindingInfo.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime)
                            descriptor.SetValue(listObject, appointment.Recurrence.Save(true));
                        else
                            descriptor.SetValue(listObject, appointment.Recurrence.Save(false));
					}
				}
				else if (appointment.RecurrenceId != Guid.Empty)
				{
					descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.RecurrenceId];
					if ( null != descriptor)
						descriptor.SetValue( listObject, appointment.RecurrenceId );
				}

				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.OriginalStartDateTime];
				if ( null != descriptor)
				{
					DateTime dateTime = appointment.OriginalStartDateTime;

					if ( dataBindingInfo.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						dateTime = dateTime.ToUniversalTime();

					descriptor.SetValue( listObject, dateTime );
				}

				// LOAD ALL PROPERTIES GROUP
				//
				descriptor = dataBindingInfo.PropertyDescriptors[(int)AppointmentsDataBindingPropertyId.AllPropertiesMember];
				if ( null != descriptor)
				{
                    if (dataBindingInfo.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime)
                        descriptor.SetValue(listObject, appointment.Save(true));
                    else
                        descriptor.SetValue(listObject, appointment.Save(false));
				}

				// mark the appointment so we don't resave it in the data source unless
				// it becomes 'dirtyied'
				//
                appointment.UndirtyBoundPropertyValue(AppointmentPropIds.All);
			}
			finally
			{
				DataBindingsBase.EndEdit( listObject );
				dataBindingInfo.WireDataSource( true );
			}

			// The new row's index is found by comparing identities after the edit ends, because
			// the list may have reordered the new row. If no row matches, an exception is thrown.
			for( int i=0; i <bindingList.Count; i++)
			{
                // Compare the object comparison values for the items in the list
                if ((object)DataBindingUtils.GetObjectForComparison(bindingList[i]) == (object)DataBindingUtils.GetObjectForComparison(listObject))
                {
                    ((IDataBoundItem)appointment).ListObject = listObject;
                    ((IDataBoundItem)appointment).ListIndex = i;
                    return;
                }
			}
            throw new Exception("Internal: Data binding error -- can't bind new appointment.");
        }

		#endregion // AddAppointmentToDataSource 
    
		#region RemoveAppointmentFromDataSource

		private void RemoveAppointmentFromDataSource( Appointment appointment)
		{
			DataBindingsBase dataBindingInfo = CalendarInfo.DataBindingsForAppointments;
			IBindingList bindingList = dataBindingInfo.BindingList;

			// Any bound appointment at a higher list index moves down by one after this removal.
			// Its ListObject is then re-read from its new position.
			int largestListIndex = ((IDataBoundItem)appointment).ListIndex;

			dataBindingInfo.WireDataSource( false );

			try
			{
                // A failed removal from the list is ignored, but the indexes below are still
                // shifted down.
                bindingList.RemoveAt( largestListIndex );
			}
			catch(Exception )
			{
				// Can't remove...
			}

			dataBindingInfo.WireDataSource( true );

            for (int i = 0; i < this.Count; i++)
            {
                IDataBoundItem dataBoundItem = (IDataBoundItem)this.GetItem(i);

                if (dataBoundItem.ListIndex > largestListIndex)
                {
                    dataBoundItem.ListIndex -= 1;
                    dataBoundItem.ListObject = bindingList[dataBoundItem.ListIndex];
                }
            }
		}

		#endregion // RemoveAppointmentFromDataSource 

		#region DirtyAllAppointments

		internal void DirtyAllAppointments(bool simpleDirtying)
		{
			for (int i = 0; i < this.Count; i++)
			{
				Appointment appointment = (Appointment)this.GetItem(i);

				if (simpleDirtying)
				{
					appointment.DirtyBoundPropertyValue(AppointmentPropIds.All);
				}
				else
				{
					((IDataBoundItem)appointment).DirtyItem(owningCalendarInfo, false);
				}
			}
		}

		#endregion // DirtyAllAppointments

		#region RemoveHelper

		internal void RemoveHelper(Appointment value, bool updateDataBindings)
		{
			try
			{
				// If this is a recurring appointment root, then destroy it.
				// We should destroy all the variances too.
				//
				if ( value.IsRecurringAppointmentRoot )
				{
					// Also remove all the appointment from the SelectedAppointments collection.
					// If we don't do this, we'll encounter a bug when subsequently adding that
					// collection to this collection.
					//
					SelectedAppointmentsCollection selAppts = this.CalendarInfo.SelectedAppointments;

					// Copy off the count since in the Remove call below, we'll end up removing
					// all the variances from that collection as well as we remove the recurring
					// appointment so the count changes and we end up with an exception.
					// 
					int selApptCount = selAppts.Count;
					
					// Selected items are walked backward because removing a variance from the
					// selection may change the selection's count and positions.
					for ( int i = selApptCount - 1; i >= 0; i-- )
					{
						Appointment selAppt =  selAppts[i];
						if ( selAppt.RecurringAppointmentRoot == value )
						{
							// Note that we are calling the Remove method of the selected appt collection,
							// not the removeselectedappointment method that takes in an index because
							// the indexes could have changed at this point.
							// 
							selAppts.Remove( selAppt );
						}
					}

					// Set the recurrence to null which will take care of removing variances
					// 
					value.Recurrence = null;
				}

				// mark the appointment that it is in the process of being removed
				value.IsBeingRemoved = true;

				value.VerifyDisposed();

				// Destroy the reminder and get rid of it.
				// 
				if ( ! value.Disposed && null != value.Reminder && ! value.IsBeingReparented ) 
					value.Reminder = null;

				// If the appointment is already selected,
				// then we need to deselect it before removing it so that it gets properly deselected.
				// 
				if ( ! value.Disposed && value.Selected )
					value.Selected = false;

				// Now remove the event (unhook it) since it it is
				// being removed from the collection.
				//
				value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// The appointment leaves the main list before it is disposed, so sorting or
				// enumeration never reaches a disposed item.
				base.InternalRemove( value );

				// Dispose of the appointment after we've removed it completely from the appointment
				// collection. We don't destroy the appointment that's being reparented.
				// 
				if ( ! value.IsBeingReparented )
					value.Dispose( );

				// Remove ourselves from the recurring appointments optimization.
				// 
				if ( value.IsRecurringAppointmentRoot )
					RecurringAppointmentRoots.Remove( value );
				else if ( value.IsMultiDay )
					MultiDayAppointments.Remove( value );

				if ( null != this.pendingVariances )
				{
					int index = this.pendingVariances.IndexOf( value );
					if ( index >= 0 )
						this.pendingVariances.RemoveAt( index );
				}

				// We need to collection changed so other members of the appointments
				// collection are rebuilt.
				// 
				this.CollectionChanged();

				UltraCalendarInfo ci = this.CalendarInfo;
				bool synchronizingWithDataSource = ci != null && ci.DataBindingsForAppointments.IsSynchronizingWithDataSource;
				// While the data source is being synchronized, the bound list row is left in place
				// so that this removal does not change the list that is driving it.
				if ( ! synchronizingWithDataSource )
				{
					if (updateDataBindings && this.CalendarInfo != null && this.CalendarInfo.DataBindingsForAppointments.BindingList != null)
						RemoveAppointmentFromDataSource(value);
				}
			}
			finally
			{
				// mark the appointment as no longer being removed so that in the future
				// when another collection tries to add/remove it it will work without
				// compensation
				// 
				value.IsBeingRemoved = false;
			}
		}

		#endregion Remove

		#region InternalNotifyPropChange

		internal void InternalNotifyPropChange(PropertyIds propId)
		{
			base.NotifyPropChange(propId);
		}

		#endregion // InternalNotifyPropChange
	}

	#endregion AppointmentsCollection
}
