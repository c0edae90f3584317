using System;
using System.Runtime.Serialization;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfYearCollection Class

	/// <summary>
	/// Collection of <see cref="DayOfYear"/> objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
	[Serializable()]
	public class DaysOfYearCollection : UltraScheduleInfoArray, ISerializable
	{
        #region Constants

        /// <summary>
        /// There are 366 slots so that February 29 has its own item.
        /// </summary>
        private const int NumberOfDays = 366; 

        #endregion //Constants

		#region Constructor

		internal DaysOfYearCollection( UltraCalendarInfo owningCalendarInfo )
            : base( owningCalendarInfo, NumberOfDays )
		{
			// Slots are one-based, so day numbers run from 1 to 366: this[1] is the first slot and
			// this[366] is the last.
			this.ArrayBase = 1;
		}

		#endregion // Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization Constructor
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected DaysOfYearCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion //Deserialization Constructor

		#region Properties

		/// <summary>
		/// Called to retrieve the specified day by specifying the day's index.
		/// </summary>
		public DayOfYear this[int index]
		{
			get
			{
                // Passing true creates the day on first access; use Exists to test for an item
                // without creating one.
                return (DayOfYear)this.GetItem( index, true );
			}
		}


		/// <summary>
		/// Called to retrieve the specified day by the corresponding month and day combination.
		/// </summary>
		public DayOfYear this[int month, int day]
		{
			get
			{
                // The slot depends only on month and day, so the same calendar date shares one
                // item in every year.
                return (DayOfYear)this.GetItem( UltraCalendarLook.DayOfYearIndexFromMonthAndDay (month, day), true );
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
            // Passing false looks the item up without creating it, so checking does not add
            // entries.
            return null != this.GetItem( UltraCalendarLook.DayOfYearIndexFromMonthAndDay (month, day), false);
        } 
        #endregion //Exists

		#region Overrides

		#region CreateSubObject
		/// <summary>
		/// Returns a new day of year object.
		/// </summary>
		/// <returns>New day of year object.</returns>
		protected override Infragistics.Shared.SubObjectBase CreateSubObject(int index)
		{
            // The index is stored as the day number, which GetSubObjectPosition later returns.
            return new DayOfYear(this.CalendarInfo, index);
		}
		#endregion // CreateSubObject

		#region InitializeSubObject
		/// <summary>
		/// Called after an object had been add to the list, allows the object to initialize
		/// </summary>
		/// <param name="subObject">new DayOfYear object.</param>
		/// <param name="owningCalendarInfo">The owning calendar info.</param>
		protected override void InitializeSubObject( Infragistics.Shared.SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			// Items of other types are skipped rather than rejected.
			DayOfYear dayOfYear = subObject as DayOfYear;
			if ( dayOfYear != null )
				dayOfYear.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion //InitializeSubObject

		#region OnSubObjectPropChanged
		/// <summary>
		/// Occurs when the properties of an object in the collection have changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo associated with the item's change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            // Child changes are forwarded under DayOfYear so that listeners can tell which
            // collection raised them.
            this.NotifyPropChange( PropertyIds.DayOfYear, propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region ArrayChanged
        /// <summary>
        /// Called when the items in the array have changed. Notifies the control.
        /// </summary>
		protected override void ArrayChanged()
		{
            // Structural changes are reported with the same id, but without the child's change
            // info.
            this.NotifyPropChange( PropertyIds.DayOfYear);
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
			DayOfYear day = subObject as DayOfYear;
			// The position is the item's day number, in the one-based range 1 to 366 set by
			// ArrayBase.
			return day.DayNumber;
		}
		#endregion // GetSubObjectPosition

		#endregion // Overrides

		#region GetEnumerator
		/// <summary>
		/// Retrieves an enumerator object for this collection.
		/// </summary>
		public DayOfYearEnumerator GetEnumerator()
		{
			// The typed enumerator lets foreach yield DayOfYear without a cast.
			return new DayOfYearEnumerator( this );
		}
		#endregion // GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns true of the passed in object should be serialized
		/// </summary>
		/// <param name="subObject">The item to check.</param>
		/// <returns>True if the item should be serialized.</returns>
		protected override bool ShouldSerializeSubObject( Infragistics.Shared.SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			// A null item is never serialized. A non-null item must be a DayOfYear, or the cast
			// throws InvalidCastException.
			return ((DayOfYear)subObject).ShouldSerialize();
		}
		#endregion // ShouldSerializeSubObject

		#region ResetSubItem

		/// <summary>
		/// Aids in reseting the items in the specified array to their default values.
		/// </summary>
		/// <param name="subObject">The specified item in the array.</param>
		protected override void ResetSubItem( Infragistics.Shared.SubObjectBase subObject )
		{
			DayOfYear item = subObject as DayOfYear;
			if (item != null)
				item.Reset();
		}

		#endregion // ResetSubItem

		#region CopyTo
		
		/// <summary>
		/// Copies a range of elements from the Collection starting at the specified index.
		/// </summary>
		/// <param name="array">An array of DayOfYears to which to add the processed elements.</param>
		/// <param name="index">The index within the <b>array</b> to which the items should begin.</param>
		public void CopyTo(DayOfYear[] array, int index)
		{
			// Forwards to the base class; only the parameter type is narrowed.
			base.CopyTo(array, index);
		}
		#endregion //CopyTo


		#endregion // Methods
	}
	#endregion // DaysOfYearCollection Class

	#region DayOfYearEnumerator Class

	/// <summary>
	/// Strongly typed enumerator for the <see cref="DaysOfYearCollection"/> class.
	/// </summary>
	public class DayOfYearEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayOfYearEnumerator(DaysOfYearCollection days) : base(days){}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the current item.
		/// </summary>
		public DayOfYear Current
		{
			get 
			{
				// Casts the base enumerator's current item to DayOfYear.
				return (DayOfYear)((System.Collections.IEnumerator)this).Current;
			}
		}
		#endregion // Properties
	}

	#endregion // DayOfYearEnumerator Class

}
