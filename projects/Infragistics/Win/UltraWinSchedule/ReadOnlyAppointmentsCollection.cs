using System;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// An read-only list of <see cref="Appointment"/> objects.
    /// </summary>
	public class ReadOnlyAppointmentsCollection : SubObjectsCollectionBase, IEnumerable<Appointment>
    {
        #region Private Declarations
        /// <summary>
        /// Created on first access through InternalList. IndexOf reads the field directly, so a
        /// lookup does not create the list.
        /// </summary>
        System.Collections.Generic.List<Appointment> internalList;
		#endregion Private Declarations

		#region Constructor
		internal ReadOnlyAppointmentsCollection( )
        {

        }
		#endregion // Constructor

        #region InternalList

        internal System.Collections.Generic.List<Appointment> InternalList
        {
            get
            {
                if (null == internalList)
                    internalList = new System.Collections.Generic.List<Appointment>();

                return internalList;
            }
        }
        #endregion
        
        #region Indexer
        /// <summary>
        /// Returns the appointment at the specified index.
        /// </summary>
        /// <param name="index">The index of the appointment to return.</param>
        public Appointment this[ int index ]
        {
            get
            {
				return this.InternalList[ index ];
            }
		}
		#endregion Indexer

		#region FromSelectedAppointmentsCollection
		internal static ReadOnlyAppointmentsCollection FromSelectedAppointmentsCollection(SelectedAppointmentsCollection selectedAppointments)
		{
			ReadOnlyAppointmentsCollection selectedAppts = new ReadOnlyAppointmentsCollection();           
			// Locked appointments are left out, so Count can be lower than the size of the
			// selection.
			selectedAppts.InternalList.Clear();
			foreach ( Appointment appt in selectedAppointments )
			{
				if ( !appt.LockedResolved )
					selectedAppts.InternalList.Add( appt );
			}
			return selectedAppts;
		}
		#endregion // FromSelectedAppointmentsCollection

		#region FromList
		internal static ReadOnlyAppointmentsCollection FromList( IList list )
		{
			// A null list gives null, not an empty collection.
			if ( null == list )
				return null;

			ReadOnlyAppointmentsCollection collection = new ReadOnlyAppointmentsCollection( );
			collection.InternalList.Clear( );
			foreach ( object item in list )
			{
				Appointment appt = item as Appointment;
				// Items that are not appointments, and locked appointments, are skipped.
				if ( null != appt && !appt.LockedResolved )
					collection.InternalList.Add( appt );
			}

			return collection;
		}
		#endregion // FromList

		#region Count

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public override int Count
        {
            get
            {
				return this.InternalList.Count;
            }
        }
		#endregion Count

		#region All

        /// <summary>
        /// Returns an object array of all the objects in the collection.
        /// </summary>
        public override object[] All
        {
            get
            {
                return this.InternalList.ToArray();
            }
            set
            {
                // The collection is read-only, so replacing its contents through All is not
                // supported.
                throw new NotSupportedException();
            }
        }

		#endregion All

		#region InitialCapacity

		/// <summary>
		/// Determines the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 1; }
		}
		#endregion // InitialCapacity	
	
		#region IsReadOnly
        /// <summary>
        /// Gets a value indicating whether the <see cref="ReadOnlyAppointmentsCollection"/> is read-only.
        /// </summary>
        /// <value>True if this <see cref="ReadOnlyAppointmentsCollection"/> is read-only.</value>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        #endregion IsReadOnly

        #region GetItem
        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to return.</param>
        /// <returns>The <see cref="Appointment"/> at the specified location in the collection.</returns>
        /// <remarks>
        /// <para class="note"><b>Note: </b>The collection is a zero-based collection; therefore the first item has an index of 0.</para>
        /// <para class="body">Accessing the collection by index is the fastest way to obtain a reference to an item in the collection, 
        /// since all subordinate collections maintain a strict 1-1 relation between the index into the specific collection and the 
        /// index into the collection they are based on.</para>
        /// </remarks>
        public override object GetItem(int index)
        {
            return this[index];
        }
        #endregion GetItem

        #region Enumerator
        IEnumerator<Appointment> IEnumerable<Appointment>.GetEnumerator( )
		{
			foreach (Appointment item in this.InternalList)
				yield return item;
			yield break;
		}

        #endregion
		
		#region IndexOf

        /// <summary>
        /// Returns the index of the specified item, or -1 if item is not a member of this collection.
        /// </summary>
        /// <param name="obj">The object to find.</param>
        /// <returns>The index of the specified object.</returns>
        public override int IndexOf(object obj)
        {
            Appointment appt = obj as Appointment;

            if ( appt == null )
                return -1;

            // With no list created yet nothing can match, and returning here avoids creating one.
            if (this.internalList == null)
                return -1;

            return this.internalList.IndexOf(appt);
        }

        #endregion // IndexOf
    }
}
