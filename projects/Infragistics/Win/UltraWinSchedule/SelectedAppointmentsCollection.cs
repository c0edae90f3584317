using System;
using Infragistics.Shared;
using System.Collections;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    #region SelectedAppointmentsCollection

    /// <summary>
    /// A collection of "selected" <see cref="Appointment"/>s.
    /// </summary>
	public class SelectedAppointmentsCollection : SelectedActivitiesCollectionBase
	{
		#region Constructor

        internal SelectedAppointmentsCollection( UltraCalendarInfo owningCalendarInfo )
			: this( owningCalendarInfo, false )
		{
		}

		// The isClone argument need not be part of the signature since the clone only
		// occurs inside.
		internal SelectedAppointmentsCollection( UltraCalendarInfo owningCalendarInfo, bool isClone )
			: base( owningCalendarInfo, isClone )
		{
		}

		#endregion	// Constructor

		#region base class overrides

        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// The appointments may be in the SelectedAppointmentsCollection but not really be
			// visible in the view. This is because the appointments might have been filtered
			// out in which case the collection still contains the filtered out appointments.
			// 
			if ( propChangeInfo.Source is Appointment ) 
			{
				// Hiding an appointment drops it from the selection at once, without selection
				// events, so a filtered-out appointment does not stay selected.
				if ( propChangeInfo.PropId is PropertyIds && 
					(PropertyIds)propChangeInfo.PropId == PropertyIds.Visible )
				{
					Appointment appointment = propChangeInfo.Source as Appointment;
					if ( null != appointment && !appointment.Visible ) 
					{
						internalRemoveHelper( appointment );
						return;
					}
				}
				else if ( propChangeInfo.PropId is PropertyIds && 
					(PropertyIds)propChangeInfo.PropId == PropertyIds.StartDateTime ) 
				{
					Appointment appointment = propChangeInfo.Source as Appointment;
					if ( appointment != null ) 
					{
						// If the appointment is not contained in the collection then we
						// don't want to notify about changing the position.
						//
						SubObjectBase existingItem = null;
						// Only a moved appointment that is selected marks the order dirty; others
						// are ignored.
						if ( !this.Contains( appointment, out existingItem ) )
							return;
						
						this.DirtySort();
					}
				}
			}
		}

		#endregion	// OnSubObjectPropChanged

		#region CanItemBeSelected
		internal override bool CanItemBeSelected( SubObjectBase activity )
		{
			// We need to verify that this Appointment is valid
			// as well as if it is Visible!
			Appointment app = activity as Appointment;
			
			// The appointments may be in the SelectedAppointmentsCollection but not really be
			// visible in the view. This is because the appointments might have been filtered
			// out in which case the collection still contains the filtered out appointments.
			//
            return app != null && app.Visible && app.Disposed == false;
        }
        #endregion //CanItemBeSelected

        #region VerifyBeforeSelectedEventNotInProgress
        internal override void VerifyBeforeSelectedEventNotInProgress()
		{
			// Cannot change the selected collection while in the before selected event.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange ) )
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_21" ) );
		}
        #endregion //VerifyBeforeSelectedEventNotInProgress

        #region FireBeforeSelectedEvent
        internal override bool FireBeforeSelectedEvent( SelectedActivitiesCollectionBase clone )
		{
			BeforeSelectedAppointmentsEventArgs args = new BeforeSelectedAppointmentsEventArgs( clone as SelectedAppointmentsCollection );

			this.owningCalendarInfo.FireBeforeSelectedAppointmentsChange( args );

			// The change goes ahead only when no handler set Cancel.
			return args.Cancel == false;
        }
        #endregion //FireBeforeSelectedEvent

        #region FireAfterSelectedEvent
        internal override void FireAfterSelectedEvent( )
		{
			this.owningCalendarInfo.FireAfterSelectedAppointmentsChange( new EventArgs( ) );
        }
        #endregion //FireAfterSelectedEvent

        #region NotificationPropertyId

        internal override PropertyIds NotificationPropertyId
		{
			get { return PropertyIds.Appointment; }
        }
        #endregion //NotificationPropertyId

        #region SortComparer

        internal override System.Collections.IComparer SortComparer
		{
			// A new comparer each time; it holds no state, so any instance gives the same order.
			get { return new SortComparerImplementation(); }
        }
        #endregion //SortComparer
        
        #region Clone
        internal override SelectedActivitiesCollectionBase Clone( bool clearExisting )
		{
			SelectedAppointmentsCollection clone = new SelectedAppointmentsCollection( this.owningCalendarInfo, true );

			if ( clearExisting == false )
			{
				for( int i = 0; i < this.Count; i++ )
					clone.internalAddHelper( this[i], false );
			}

			return clone;
        }
        #endregion //Clone

        #region ClearOtherCollections
        internal override void ClearOtherCollections()
		{
			if ( this.owningCalendarInfo == null )
				return;

			SelectedHolidaysCollection holidays = this.owningCalendarInfo.SelectedHolidays;
			SelectedNotesCollection notes = this.owningCalendarInfo.SelectedNotes;

			// Clear on a non-empty collection fires the selection events, so the count checks
			// avoid calls that would do nothing.
			if ( holidays.Count > 0 )
				holidays.Clear( );

			if ( notes.Count > 0 )
				notes.Clear( );
        }
        #endregion //ClearOtherCollections

        #endregion	//Base Class Overrides

        #region SortComparerImplementation Class

        internal class SortComparerImplementation : System.Collections.IComparer
        {
            #region IComparer Members

            int System.Collections.IComparer.Compare(object x, object y)
            {
                Appointment aptX = x as Appointment;
                Appointment aptY = y as Appointment;

                // add nullchecks and just return 0 if both are null
                // return 1 if x != null, and return -1 if y != null
                //
                if (aptX == null && aptY == null)
                    return 0;

                // Nulls sort before every appointment.
                if (aptX != null && aptY == null)
                    return 1;

                if (aptX == null && aptY != null)
                    return -1;


                // Only the start time is compared, so appointments with equal starts are returned
                // as equal and their relative order after sorting is not fixed.
                DateTime xDate = aptX.StartDateTime;
                DateTime yDate= aptY.StartDateTime;

                if (xDate < yDate)
                    return -1;

                if (xDate > yDate)
                    return 1;

                return 0;
            }


            #endregion
        }

        #endregion

        #region Public Methods

        #region Add

        /// <summary>
		/// Adds the specified <see cref="Appointment"/> to the collection.
		/// </summary>
		/// <param name="appointment"></param>
		/// <remarks>
		/// <para class="body">By using the <see cref="Add(Appointment)"/>, the <b>appointment</b> specified will be added to the existing selected objects.</para>
		/// </remarks>
		public void Add( Appointment appointment )
		{
			this.Add( new Appointment[]{ appointment } );
		}

		/// <summary>
		/// Adds the <see cref="Appointment"/>s in the specified array to the collection.
		/// </summary>
		/// <param name="appointments"></param>
		public void Add( Appointment[] appointments )
		{
			this.ContentsChangedHelper( ContentsChangeType.Add, appointments, false );
        }
        #endregion	// Add

        #region Clear

        /// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear( )
		{
			this.ContentsChangedHelper( ContentsChangeType.Clear, null, true );
        }
        #endregion	// Clear

        #region Indexer

        /// <summary>
        /// Returns the <see cref="Appointment"/> at the specified position in the collection.
        /// </summary>
        /// <param name="index"></param>
        public Appointment this[int index]
        {
            get
            {
                // The sort is applied lazily here, so positions reflect start-time order only when
                // read through this indexer.
                this.VerifySortOrder();
                return this.GetItem( index ) as Appointment;
            }
        }
        #endregion	// Indexer

        #region Exists
        /// <summary>
		/// Determines if a specified <see cref="Appointment"/> is contained in this collection.
		/// </summary>
		/// <param name="appointment"></param>
		/// <returns>A boolean value indicating if the collection contains the specified <see cref="Appointment"/>.</returns>
		public bool Exists( Appointment appointment )
		{
			SubObjectBase existingMember = null;
			return this.Contains( appointment, out existingMember );
        }
        #endregion	// Exists

        #region Remove

        /// <summary>
		/// Removes the specified <see cref="Appointment"/> from the collection.
		/// </summary>
		/// <param name="appointment"></param>
		public void Remove( Appointment appointment )
		{
			// if argument was null, throw an exception
			if ( appointment == null )
				throw new ArgumentNullException( );

            this.ContentsChangedHelper( ContentsChangeType.Remove, new SubObjectBase[]{ appointment }, false );
        }
        #endregion	// Remove

        #region RemoveAt

        /// <summary>
		/// Removes the <see cref="Appointment"/> at the specified position in the collection.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt( int index )
		{
			// The index is read in sorted order, so RemoveAt refers to the same item the indexer
			// shows.
			Appointment appointmentInfo = this[index];
			this.Remove( appointmentInfo );
		}
        #endregion //RemoveAt

        #region GetEnumerator

        /// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An AppointmentEnumerator instance providing an enumerator for the collection.</returns>
		public AppointmentEnumerator GetEnumerator()
		{
			return new AppointmentEnumerator( this );
        }
        #endregion	// GetEnumerator

        #region CopyTo
        /// <summary>
		/// (Overloaded). Copies the elements of the collection to the specified Appointment array.
		/// </summary>
		/// <param name="array">The Array that is the destination of the elements copied from the collection.</param>
		/// <param name="index">The index identifying the position in the array at which the first element is to be added</param>
		public void CopyTo( Appointment[] array, int index)
		{
			base.CopyTo( array, index );
        }
        #endregion	// CopyTo

        #endregion	// Public Methods

        #region Internal

        #region Properties

        #region SelectedAppointmentsArray
        internal Appointment[] SelectedAppointmentsArray
		{
			get
            {
                Appointment[] arr = new Appointment[this.Count];
                
                for( int i = 0; i < this.Count; i++ )
                    arr[i] = this[i].Clone();

				return arr;
			}
        }
        #endregion	// SelectedAppointmentsArray
        #endregion	// Properties

        #region Contains

		internal override bool Contains( SubObjectBase activity, out SubObjectBase collectionMember )
		{
			collectionMember = null;

			Appointment app = activity as Appointment;
			if ( app != null )
			{
				// try to get the root, since every member of a series resolves to the root instance
				//
				Appointment root = app.RecurringAppointmentRoot;
				// Only appointments with a recurring root are matched by IsSameAppointment; all
				// others fall through to the reference check.
				if ( null != root)
				{
					int count	= this.Count;
					for ( int i = 0; i < count; i ++ )
					{
						// The indexer may sort the list during this loop; that does not affect the
						// search, which visits every item.
						Appointment appointmentItem = this[i];
						if ( appointmentItem.IsSameAppointment( app ) )
						{
							collectionMember = appointmentItem;
							return true; 
						}
					}
				}
			}

			// Also reached when a recurring appointment finds no match, so a direct reference
			// match is still found.
			return base.Contains( activity, out collectionMember );
		}
        #endregion	// Contains
        #endregion	// Internal
	}

    #endregion	// SelectedAppointmentsCollection
}
