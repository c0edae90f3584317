using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfWeekLookCollection Class
	/// <summary>
	/// Collection of <see cref="DayOfWeekLook"/> objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
	[Serializable()]
	public class DaysOfWeekLookCollection : UltraScheduleLookArray, ISerializable
	{
        #region Constants

        /// <summary>
        /// One slot for each DayOfWeekEnum value.
        /// </summary>
        private const int numberOfDays = 7; 

        #endregion //Constants

		#region Constructor

		/// <summary>
		/// Internal, so only code in this assembly builds the weekday collection for an owning
		/// calendar look.
		/// </summary>
		internal DaysOfWeekLookCollection( UltraCalendarLook owningCalendarLook )
			: base( owningCalendarLook, numberOfDays)
		{
			// Slots are zero-based, indexes 0 to 6. An index is cast straight to DayOfWeekEnum, so
			// the enum values must stay within that range.
			this.ArrayBase = 0;
		}

		#endregion // Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization Constructor
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected DaysOfWeekLookCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion //Deserialization Constructor

		#region Properties

		/// <summary>
		/// Collection indexer. Returns a <b>DayOfWeekLook</b> object
		/// with the specified index
		/// </summary>
		public DayOfWeekLook this[DayOfWeekEnum DayOfWeek]
		{
			get
			{
                // Passing true creates the look on first access, so reading the indexer can
                // allocate a new item.
                return (DayOfWeekLook)this.GetItem( (int)DayOfWeek, true );
			}
		}
		#endregion // Properties

		#region Methods
		#region Overrides
		#region CreateSubObject

		/// <summary>
		/// Creates a day of week look object for the specified index.
		/// </summary>
		/// <param name="index">The index of the day of week.</param>
		/// <returns>New DayOfWeekLook object.</returns>
		protected override Infragistics.Shared.SubObjectBase CreateSubObject(int index)
		{
			// The index becomes the item's DayOfWeek. GetSubObjectPosition reads the same value
			// back, so the two must stay in step.
			return new DayOfWeekLook(this.CalendarLook, (DayOfWeekEnum)index);
		}

		#endregion // CreateSubObject

		#region InitializeSubObject
		/// <summary>
		/// Calls the intialize function for the passed in item
		/// </summary>
		/// <param name="subObject">The item to initialize.</param>
		/// <param name="owningCalendarLook">The owning calendar look.</param>
		protected override void InitializeSubObject( Infragistics.Shared.SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			// Items of other types are skipped silently rather than rejected.
			DayOfWeekLook dayOfWeekLook = subObject as DayOfWeekLook;
			if ( dayOfWeekLook != null )
				dayOfWeekLook.InitCalendarLook( owningCalendarLook );
		}
		#endregion // InitializeSubObject

		#region OnSubObjectPropChanged
		/// <summary>
		/// Occurs when the properties of an object in the collection have changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo associated with the item's change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Child changes are forwarded under DayOfWeekLook so that listeners can tell which
			// collection raised them.
			this.NotifyPropChange( PropertyIds.DayOfWeekLook, propChange );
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
			this.NotifyPropChange( PropertyIds.DayOfWeekLook );
		}
		#endregion // ArrayChanged

		#region GetSubObjectPosition

		/// <summary>
		/// Returns the position of the specified item within the array.
		/// </summary>
		/// <param name="subObject">The item whose position is requested.</param>
		/// <returns>The day of week of the item.</returns>
		protected override int GetSubObjectPosition(Infragistics.Shared.SubObjectBase subObject)
		{
			DayOfWeekLook awour = subObject as DayOfWeekLook;
			// The position is the day of week itself, which is the inverse of the index passed to
			// CreateSubObject.
			return (int)awour.DayOfWeek;
		}
		#endregion // GetSubObjectPosition

		#endregion // Overrides

		#region GetEnumerator
		/// <summary>
		/// Retrieves an enumerator object for this collection.
		/// </summary>
		public DayofWeekLookEnumerator GetEnumerator()
		{
			// The typed enumerator lets foreach yield DayOfWeekLook without a cast.
			return new DayofWeekLookEnumerator( this );
		}
		#endregion // GetEnumerator

		#region ShouldSerializeSubObject

		/// <summary>
		/// Returns true of the passed in object should be serialized
		/// </summary>
		/// <returns>True if its in the internal list.</returns>
		protected override bool ShouldSerializeSubObject( Infragistics.Shared.SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			// A null item is never serialized. A non-null item must be a DayOfWeekLook, or the
			// cast throws InvalidCastException.
			return ((DayOfWeekLook)subObject).ShouldSerialize();

		}
		#endregion // ShouldSerializeSubObject

		#region ResetSubItem

		/// <summary>
		/// Aids in reseting the items in the specified array to their default values.
		/// </summary>
		/// <param name="subObject">The specified item in the array.</param>
		protected override void ResetSubItem( Infragistics.Shared.SubObjectBase subObject )
		{
			DayOfWeekLook item = subObject as DayOfWeekLook;
			if (item != null)
				item.Reset();
		}

		#endregion // ResetSubItem

		#region CopyTo
		/// <summary>
		/// Copies a range of elements from the Collection starting at the specified index.
		/// </summary>
		/// <param name="array">An array of DayOfWeekLooks to which to add the processed elements.</param>
		/// <param name="index">The index within the <b>array</b> to which the items should begin.</param>
		public void CopyTo(DayOfWeekLook[] array, int index)
		{
			// Forwards to the base class; only the parameter type is narrowed.
			base.CopyTo(array, index);
		}
		#endregion //CopyTo

		#endregion // Methods
	}
	#endregion // DaysOfWeekLookCollection Class

	#region DayofWeekLookEnumerator Class

	/// <summary>
	/// Strongly typed enumerator for the <see cref="DaysOfWeekLookCollection"/> class.
	/// </summary>
	public class DayofWeekLookEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal DayofWeekLookEnumerator(DaysOfWeekLookCollection days) : base(days) {}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the current item.
		/// </summary>
		public DayOfWeekLook Current
		{
			get 
			{
				// Reuses the base enumerator's current item and casts it to the typed result.
				return (DayOfWeekLook)((System.Collections.IEnumerator)this).Current;
			}
		}
		#endregion // Properties
	}

	#endregion // DayofWeekLookEnumerator Class
}
