using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Collection of appointments that contains a subset copy based on dates of pointements contained in the <see cref="AppointmentsSubsetCollection"/>.
	/// </summary>
	public class AppointmentsSubsetCollection : SubObjectsCollectionBase
	{
		#region Member Variables

		// Calendar information member variables.
		private UltraCalendarInfo					owningCalendarInfo;
        private int                                 appointmentsCollectionVersion;

		// Date range member variables.
		private DateTime            subsetStartDate;
		private DateTime            subsetEndDate;

        // Owner viewing criteria member variables.
        private int                 ownersVisibilityVersion;
        private bool                includeNonVisibleOwners;
        private bool                includeVisibleOwners;
        private Owner[]             specificOwners;
        private int                 logicalDayVersion;

        private bool                adjustAllDayEvents = false;

		#endregion Member Variables

		#region Constructors

		internal AppointmentsSubsetCollection( UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate, 
			DateTime subsetEndDate, bool adjustDates ) 
            : this(owningCalendarInfo, subsetStartDate, subsetEndDate, adjustDates, true, false, null) { }

        internal AppointmentsSubsetCollection(UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate,
            DateTime subsetEndDate, bool adjustDates, bool includeVisibleOwners, bool includeNonVisibleOwners, Owner[] specificOwners)
            : this(owningCalendarInfo, subsetStartDate, subsetEndDate, adjustDates, includeVisibleOwners, includeNonVisibleOwners, specificOwners, false) { }

		internal AppointmentsSubsetCollection( UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate, 
			DateTime subsetEndDate, bool adjustDates, bool includeVisibleOwners, bool includeNonVisibleOwners, Owner[] specificOwners, bool adjustAllDayEvents )
		{
			// Grab the calendar information.
			this.owningCalendarInfo = owningCalendarInfo;

			// Adjust the dates if necessary.
			if ( adjustDates )
			{
				// With adjustDates the range spans whole days, from the earliest time of the start
				// date to the latest time of the end date.
				this.subsetStartDate = UltraCalendarInfo.ForceEarliestTimeOfDay( subsetStartDate );
				this.subsetEndDate   = UltraCalendarInfo.ForceLatestTimeOfDay( subsetEndDate );
			}
			else
			{
				this.subsetStartDate = subsetStartDate;
				this.subsetEndDate   = subsetEndDate;
			}

            this.includeVisibleOwners = includeVisibleOwners;
            this.includeNonVisibleOwners = includeNonVisibleOwners;
            this.specificOwners = specificOwners;

            // Captured once at construction; the refresh logic never updates it, so callers can
            // compare it against the calendar to detect a stale subset.
            this.logicalDayVersion = this.owningCalendarInfo.LogicalDayVersion;

			this.adjustAllDayEvents = adjustAllDayEvents;
		}

		#endregion Constructors	
    
		#region Base Overrides

        #region Count

		/// <summary>
		/// Count of the dates in the subset.
		/// </summary>
		public override int Count
		{
			get
			{
                // Every read path calls this first so the subset reflects the main collection
                // before returning data.
                this.VerifyCollectionIsUpToDate();
                return base.Count;
			}
		}

		#endregion Count

        #region  VerifyCollectionIsUpToDate
        /// <summary>
        /// Combine any changes which came with the last versioning.
        /// </summary>
        private void VerifyCollectionIsUpToDate()
        {
            // Rebuilds only when the appointments version changed, or, when no specific owners
            // were given, when owner visibility changed; with a fixed owner array, visibility
            // changes alone never trigger a rebuild.
            if (this.appointmentsCollectionVersion != this.owningCalendarInfo.Appointments.Version ||
                (this.specificOwners == null && this.ownersVisibilityVersion != this.owningCalendarInfo.Owners.VersionOwnerVisibility))
            {
                // Clears the cached list before repopulating so stale entries never survive a
                // version change.
                this.InternalClear();

                Owner[] owners               = null;
                bool owners_All              = false;

                if (this.specificOwners == null)
                {
                    // Every owner counts when both kinds are wanted, when all owners are visible
                    // and visible ones are wanted, or when none are visible and non-visible ones
                    // are wanted; then owners stays null and owners_All is set.
                    if ((this.includeVisibleOwners && this.includeNonVisibleOwners)
                        || (this.includeVisibleOwners && this.owningCalendarInfo.Owners.Count == this.owningCalendarInfo.VisibleOwners.Count)
                        || (this.includeNonVisibleOwners && this.owningCalendarInfo.VisibleOwners.Count == 0))
                    {
                        owners_All = true;
                    }
                    else
                    {
                        owners = this.owningCalendarInfo.Owners.CreateArray(this.includeVisibleOwners, this.includeNonVisibleOwners);
                    }
                }
                else
                {
                    owners = this.specificOwners;
                }

				// An empty owner array leaves the subset empty without calling the populate
				// helper; owners is only null here when owners_All is true.
				if ( owners_All || owners.Length > 0 )
				{
					this.owningCalendarInfo.Appointments.PopulateSubsetListHelper( owners, this.List,          
						this.subsetStartDate,
						this.subsetEndDate,
						this.adjustAllDayEvents);
				}
			
				// Version numbers to determine whether or not data has been modified.
				this.appointmentsCollectionVersion = this.owningCalendarInfo.Appointments.Version;
				// Versions are stored after populating so a failure during population leaves them
				// stale and forces another rebuild on the next access.
				this.ownersVisibilityVersion       = this.owningCalendarInfo.Owners.VersionOwnerVisibility;
			}
        }

        #endregion VerifyCollectionIsUpToDate

        #region RemoveAt

        /// <summary>
        /// Removes the given appointment at the given index in the subset and in the main Appointments collection.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.VerifyCollectionIsUpToDate();

            Appointment appointment = (Appointment)this.GetItem(index);

            // Removes from the main collection first, then drops the entry locally so the cached
            // list matches without a full rebuild.
            this.owningCalendarInfo.Appointments.Remove(appointment);

            // Note: logical remove because of versioning.
            this.InternalRemove(index);             
        }

        #endregion RemoveAt

        #region Remove

        /// <summary>
        /// Removes the given appointment and removes it from the main Appointments collection.
        /// </summary>
        public void Remove(Appointment value)
        {
            this.VerifyCollectionIsUpToDate();

            this.owningCalendarInfo.Appointments.Remove(value);

            // Note: logical remove because of versioning
            this.InternalRemove(value);
        }

        #endregion Remove

        #region This[int index]

        /// <summary>
        /// Returns the appointment in the specified index.
        /// </summary>
        public Appointment this[int index]
        {
            get
            {
                this.VerifyCollectionIsUpToDate();
                return (Appointment)this.GetItem(index);
            }
        }                            
        #endregion This[int index]

        #region InitialCapacity
        /// <summary>
        /// The initial capacity for the subset list.
        /// </summary>
        private int initialCapacity = 50;
        
        /// <summary>
        /// Gets the initial capacity for the subset list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get
            {
                return initialCapacity;
            }
        }

        #endregion InitialCapacity

        #region CalendarInfo
        /// <summary>
        /// Retrieves the associated calendar info for the appointment
        /// collection.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public UltraCalendarInfo CalendarInfo
        {
            get
            {
                return this.owningCalendarInfo;
            }
        }

        #endregion CalendarInfo

        #region Clear

        /// <summary>
        /// Clears the subset and main calendar collections of 
        /// any appointment objects.
        /// </summary>
        public void Clear()
        {
            this.VerifyCollectionIsUpToDate();

			// Walks backwards because each removal from the main collection may shift indexes of
			// later items.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				this.owningCalendarInfo.Appointments.Remove( this[i] );
			}
       
            // Note: logical clear because of versioning.
            base.InternalClear();
            
        }

        #endregion Clear

        #region GetEnumerator

        /// <summary>
        /// Returns a strongly typed enumerator for the collection.
        /// </summary>
        public AppointmentSubsetEnumerator GetEnumerator()
        {
            this.VerifyCollectionIsUpToDate();
            return new AppointmentSubsetEnumerator(this);
        }

        #endregion GetEnumerator

		#region IsReadOnly
		/// <summary>
		/// Returns true to indicate that the subset is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// Always read-only through the base list interface; removals go through the
				// explicit Remove, RemoveAt and Clear methods, which also change the main
				// collection.
				return true;
			}
		}

		#endregion IsReadOnly

		#region CopyTo

		/// <summary>
		/// Copies the elements of the collection into a single dimension array.
		/// </summary>
		/// <param name="array">The one dimensioned array that stores the elements.</param>
		/// <param name="index">The starting index.</param>
		public override void CopyTo(System.Array array, int index)
		{
			this.VerifyCollectionIsUpToDate();
			base.CopyTo( array, index );
		}
		#endregion CopyTo

        #region CreateArray
        /// <summary>
        /// Creates and returns an array of the object 
        /// stored within the collection.
        /// </summary>
        protected override object[] CreateArray()
        {
            // Typed Appointment array so All returns an array castable to Appointment[]; its
            // length follows the refreshed Count.
            return new Appointment[this.Count];
        }

        #endregion CreateArray

		#region All
		/// <summary>
		/// Returns an array with the contents of the collection
		/// </summary>
		public override object[] All
		{
			get
			{
				this.VerifyCollectionIsUpToDate();
				return base.All;
			}
			// The subset's contents come only from the calendar's appointments, so assigning them
			// is rejected.
			set
			{
				// This isn't allowed.
				throw new NotSupportedException();
			}
		}
		#endregion All

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified appoinment in the subset collection
		/// </summary>
		/// <remarks>It is not recommended that you relay on the indexes of appointments in subsets. As appointments objects are modified, added and removed, these indexes may change.</remarks>
		/// <param name="obj">The appointment object to return the index of</param>
		/// <returns>Returns the index of the specified appoinment in the subset collection or -1 if the object was not found</returns>
		public override int IndexOf(object obj)
		{
			this.VerifyCollectionIsUpToDate();
			return this.List.IndexOf(obj);
		}
		#endregion //IndexOf

        /// <summary>
        /// Copies the contents of the appointments subset to the specified array
        /// </summary>
        /// <param name="array">The array where the values should be copied</param>
        /// <param name="index">The index position where copying begins</param>
        public void CopyTo(Appointment[] array, int index)
        {
            // Routes through the overriding CopyTo so the subset is refreshed before copying.
            this.CopyTo((System.Array)array, index);
        }

        #endregion Base Overrides

        #region Properties

        #region LogicalDayVersion Property

        /// <summary>
        /// Returns the version of this calendar.
        /// </summary>
        internal int LogicalDayVersion
        {
            get
            {
                return this.logicalDayVersion;
            }
        }

		#endregion LogicalDayVersion Property

		#endregion Properties	
	}
}
