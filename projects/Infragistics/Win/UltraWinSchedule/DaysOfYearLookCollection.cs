using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    #region DaysOfYearLookCollection Class
	/// <summary>
	/// Collection of <see cref="DayLook"/> objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
	[Serializable()]
	public class DaysOfYearLookCollection : UltraScheduleLookArray, ISerializable
	{
        #region Constants
        /// <summary>
        /// There are 366 slots so that February 29 has its own look.
        /// </summary>
        private const int numberOfDays = 366; 
        #endregion //Constants

		#region Constructor

		public DaysOfYearLookCollection( UltraCalendarLook owningCalendarLook )
			: base( owningCalendarLook, numberOfDays)
		{
			// DayOfYearNumber is 1 to 366 inclusive
			this.ArrayBase = 1;
		}

		#endregion // Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Deserialization Constructor
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected DaysOfYearLookCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {            
        }

        #endregion //Deserialization Constructor

		#region Properties

		/// <summary>
		/// Collection indexing method returning a DayLook object based on its index.
		/// </summary>
		public DayLook this[int index]
		{
			get
			{
                // Passing true creates the look on first access, so reading can allocate a new
                // item.
                return (DayLook)this.GetItem( index, true );
			}
		}


		/// <summary>
		/// Collection Indexer retrieving a DayLook object by a corresponding Month and Day.
		/// </summary>
		/// <param name="month">integer representing the Month</param>
		/// <param name="day">Day of the month to retrieve.</param>
		public DayLook this[ int month, int day ]
		{
			get
			{
                // The slot depends only on month and day, so one look applies to that date in
                // every year.
                return (DayLook)this.GetItem( UltraCalendarLook.DayOfYearIndexFromMonthAndDay(month, day) , true);
			}
		}


		/// <summary>
		/// Collection Indexer retrieving a DayLook object by a corresponding Month and Day.
		/// </summary>
		public DayLook this[ System.DateTime date ]
		{
			get
			{
                // The year part of the date is ignored: January 5 of any year returns the same
                // look.
                return (DayLook)this.GetItem( UltraCalendarLook.DayOfYearIndexFromMonthAndDay(date.Month, date.Day), true );
			}
		}

		#endregion // Properties

		#region Methods

        #region Exists
        /// <summary>
        /// Determines if the day item has been created.
        /// </summary>
        /// <param name="month">Month number</param>
        /// <param name="day">Day number</param>
        public bool Exists (int month, int day)
        {
            // Passing false checks for an item without creating one.
            return null != this.GetItem( UltraCalendarLook.DayOfYearIndexFromMonthAndDay (month, day), false );
        } 
        #endregion //Exists

        #region GetDayLook
        /// <summary>
        /// Lets internal callers choose whether a missing look is created or null is returned.
        /// </summary>
        internal DayLook GetDayLook(int index, bool createIfNull)
        {
            return (DayLook)this.GetItem( index, createIfNull );
        }
        #endregion //GetDayLook

		#region Overrides

		#region CreateSubObject

		/// <summary>
		/// Creates the actual day look object.
		/// </summary>
		/// <param name="index">The day of year index.</param>
		/// <returns>New DayLook object.</returns>
		protected override Infragistics.Shared.SubObjectBase CreateSubObject(int index)
		{
			// The index becomes the look's DayNumber, which GetSubObjectPosition returns later.
			return new DayLook(this.CalendarLook, index);
		}



		#endregion // CreateSubObject

		#region InitializeSubObject
		/// <summary>
		/// Calls the initialization routine on the dayLook object
		/// </summary>
		protected override void InitializeSubObject( Infragistics.Shared.SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			// Items of other types are skipped rather than rejected.
			DayLook dayLook = subObject as DayLook;
			if ( dayLook != null )
				dayLook.InitCalendarLook( owningCalendarLook );
		}
		#endregion // InitializeSubObject

		#region OnSubObjectPropChanged
		/// <summary>
		/// Occurs when the properties of an object in the collection have changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo associated with the item's change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            // Child changes are forwarded under DayLook so that listeners can tell which
            // collection raised them.
            this.NotifyPropChange( PropertyIds.DayLook, propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region ArrayChanged
        /// <summary>
        /// Called when the items in the array have changed. Notifies the control.
        /// </summary>
		protected override void ArrayChanged()
		{
            // Structural changes use the same id, but carry no child change info.
            this.NotifyPropChange( PropertyIds.DayLook );
		}
		#endregion // ArrayChanged

		#region GetSubObjectPosition

		/// <summary>
		/// Returns the position of the specified item within the array.
		/// </summary>
		/// <param name="subObject">The item whose position is requested.</param>
		/// <returns>The day number of the item.</returns>
		protected override int GetSubObjectPosition(Infragistics.Shared.SubObjectBase subObject)
		{
			DayLook awour = subObject as DayLook;
			// The position is the look's day number, in the range 1 to 366.
			return awour.DayNumber;
		}

		#endregion // GetSubObjectPosition

		#endregion // Overrides

		#region GetEnumerator
		/// <summary>
		/// Retrieves an enumerator object for this collection.
		/// </summary>
		public DayLookEnumerator GetEnumerator()
		{
			// The typed enumerator lets foreach yield DayLook without a cast.
			return new DayLookEnumerator( this );
		}
		#endregion // GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns true if the passed in object should be serialized.
		/// </summary>
		/// <param name="subObject">The item to check.</param>
		/// <returns>True if the item should be serialized.</returns>
		protected override bool ShouldSerializeSubObject( Infragistics.Shared.SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			// A null item is never serialized. A non-null item must be a DayLook, or the cast
			// throws InvalidCastException.
			return ((DayLook)subObject).ShouldSerialize();

		}
		#endregion // ShouldSerializeSubObject

		#region ResetSubItem

		/// <summary>
		/// Aids in reseting the items in the specified array to their default values.
		/// </summary>
		/// <param name="subObject">The specified item in the array.</param>
		protected override void ResetSubItem( Infragistics.Shared.SubObjectBase subObject )
		{
			// Items of other types are left untouched.
			DayLook dayLook = subObject as DayLook;
			if (dayLook != null)
				dayLook.Reset();
		}

		#endregion // ResetSubItem

        #region CopyTo
		/// <summary>
		/// Copies a range of elements from the Collection starting at the specified index.
		/// </summary>
		/// <param name="array">An array of DayLooks to which to add the processed elements.</param>
		/// <param name="index">The index within the <b>array</b> to which the items should begin.</param>
		public void CopyTo(DayLook[] array, int index)
		{
			// Forwards to the base class; only the parameter type is narrowed.
			base.CopyTo(array, index);
		}
		#endregion //CopyTo

		#endregion // Methods
    }
    #endregion // DaysOfYearLookCollection Class
}
