using System;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents a region in the time areas of the <see cref="UltraDayView"/> whose start and end time are suitable for starting and ending an activity.
	/// </summary>
    public class SelectableTimeSlot : ISelectableItem
    {

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="dayView"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="type"></param>
        /// <param name="overallPosition"></param>
        /// <param name="owner"></param>
        /// <param name="visibleDay"></param>
        internal SelectableTimeSlot(
            UltraDayView dayView, 
            DateTime startDateTime, 
            DateTime endDateTime, 
            SelectableTimeSlotType type, 
            int overallPosition, 
            Owner owner,
            VisibleDay visibleDay)
        {
            this.dayView = dayView;
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
            this.type = type;
            this.overallPosition = overallPosition;
            this.owner = owner;
            this.visibleDay = visibleDay;
        }

		/// <summary>
		/// Overriden. Compares the start date time, end date time and owner of the time slot object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Exact type match only, so a subclass instance is never equal to a SelectableTimeSlot
			// even with the same range and owner.
			if (obj == null || obj.GetType() != typeof( SelectableTimeSlot ))
				return false;
			// Delegates to the overloaded == below, which compares owner, start and end rather
			// than references.
			return ((SelectableTimeSlot)obj) == this;
		}

		/// <summary>
		/// Compares the two SelectableTimeSlot objects
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator ==(SelectableTimeSlot a, object b)
		{
			// A null right side is equal only when the left side is also null; a null left with a
			// non-null right is unequal.
			if (b == null)
				return object.ReferenceEquals(a, null);
			if (object.ReferenceEquals(a, null))
				return false;
			if (b.GetType() != typeof( SelectableTimeSlot ))
				return false;

			// Owners are compared with !=, so two slots with identical times but different owners
			// are unequal.
			if (a.owner != ((SelectableTimeSlot)b).owner)
				return false;

			return ((a.StartDateTime == ((SelectableTimeSlot)b).StartDateTime) &&
				(a.EndDateTime == ((SelectableTimeSlot)b).EndDateTime));
		}

		/// <summary>
		/// returns the has code of the object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashing stays per-instance while Equals is value-based, so two equal slots can hash
			// differently; hash-based lookups will not treat them as the same key.
			return base.GetHashCode();
		}

		/// <summary>
		/// Checks for differnce between two SelectableTimeSlot objects
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator !=(SelectableTimeSlot a, object b)
		{
			// Kept as the exact negation of == so that a != b and !(a == b) always agree; change
			// both together.
			if (b == null)
				return !object.ReferenceEquals(a, null);
			if (object.ReferenceEquals(a, null))
				return true;
			if (b.GetType() != typeof( SelectableTimeSlot ))
				return true;

			if (a.owner != ((SelectableTimeSlot)b).owner)
				return true;

			return !((a.StartDateTime == ((SelectableTimeSlot)b).StartDateTime) &&
				(a.EndDateTime == ((SelectableTimeSlot)b).EndDateTime));
		}

        #region Private members

        private DateTime
            startDateTime, // the beginning of the time slot
            endDateTime; // the end of the time slot
        private SelectableTimeSlotType type; // the type of the time slot

        private UltraDayView dayView; // convenience reference to the day view
        private int overallPosition;
		private Owner owner;
		private VisibleDay visibleDay;
        #endregion //Private members

        #region ISelectableItem interface methods
        bool ISelectableItem.IsSelectable => true;
		bool ISelectableItem.IsTabStop => true;
		bool ISelectableItem.IsDraggable => false;
		/// <summary>
		/// Selection is not stored on the slot; it is asked of the day view using only the start
		/// time and owner, so any slot whose start lies in the selected range reports selected.
		/// </summary>
		bool ISelectableItem.IsSelected => this.dayView.IsDateTimeInSelectedTimeSlotRange(this.StartDateTime,this.owner);    
		#endregion // ISelectableItem interface methods

		#region internal members

	    #region Properties

        // start date and time of the time slot
        internal DateTime StartDateTime => this.startDateTime;

        // end date and time of the time slot
		internal DateTime EndDateTime => this.endDateTime;

        // the type of the time slot (e.g. HalfHour, Hour, etc.)
        internal SelectableTimeSlotType Type {
            get => this.type;
            set => this.type = value;
        }

        // position of the time slot when ordered vertically (e.g. 0 = first time slot
        // at the top of the display)
        internal int OverallPosition => this.overallPosition;

        internal  Owner Owner => this.owner;

        internal VisibleDay VisibleDay => this.visibleDay;

        #endregion // Properties

        #region OffsetTimeSlot
        // used to slide selected time slots when the user navigates with the arrow keys
        internal void OffsetTimeSlot(double numberOfDaysToOffset)
        {
            // Start and end move by the same amount, so the slot length is preserved, e.g.
            // 9:00-9:30 offset by -1 day becomes the previous day's 9:00-9:30.
            this.startDateTime = this.startDateTime.AddDays(numberOfDaysToOffset);
            this.endDateTime = this.endDateTime.AddDays(numberOfDaysToOffset);
        }
        #endregion // OffsetTimeSlot

        #region IsAssociatedWith
        // if a UI element & ISelectableItem overlap, this method is called to indicate that
        // they are pointing to the representation of the ISelectable item.
        internal bool IsAssociatedWith(TimeSlotUIElement timeSlotElement)
        {
            if (timeSlotElement == null)
                return false;

			// Same fields as the equality operator, so a slot matches an element exactly when it
			// would equal a slot built from that element's times and owner.
			return (
				this.StartDateTime == timeSlotElement.StartDateTime &&
				this.EndDateTime == timeSlotElement.EndDateTime &&
				this.Owner == timeSlotElement.Owner);
        }
        #endregion // IsAssociatedWith
		#endregion // internal members

	}
}
