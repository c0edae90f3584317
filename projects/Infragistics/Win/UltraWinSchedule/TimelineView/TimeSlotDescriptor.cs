using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region TimeSlotDescriptor Class

	/// <summary>
	/// Describes the time slot. Pass this as a parameter to the selection related methods. Since 
	/// time slot appearance for individual owners in the horizontal orientation and in Owner area 
	/// in vertical orientation may differ, this class keeps track of the owner as well.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ Browsable( false ) ]
	public class TimeSlotDescriptor : ISelectableItem
	{
		#region Private Variables

		/// <summary>
		/// Kept so IsSelected can ask this control's SelectionManager; the descriptor takes no part
		/// in anything without a view.
		/// </summary>
		private UltraTimelineView control = null;
		private Owner owner = null;
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Internal so only the library builds descriptors; Initialize holds the assignments so the
		/// owner and times can be reset later without a new object.
		/// </summary>
		internal TimeSlotDescriptor( UltraTimelineView control, Owner owner, DateTime startTime, DateTime endTime )
		{
			this.control = control;
			this.Initialize( owner, startTime, endTime );
		}

		#endregion // Constructor

		#region Initialize
		
		/// <summary>
		/// The control cannot change after construction; only the owner and times can be reset.
		/// </summary>
		internal void Initialize( Owner owner, DateTime startTime, DateTime endTime )
		{
			this.owner = owner;
			this.startTime = startTime;
			this.endTime = endTime;
		}
		
		#endregion // Initialize

		#region Owner

		/// <summary>
		/// Associated owner if any.
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // Owner

		#region StartTime

		/// <summary>
		/// Start time of the time slot.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return this.startTime;
			}
		}

		#endregion // StartTime

		#region EndTime

		/// <summary>
		/// End time of the time slot.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return this.endTime;
			}
		}

		#endregion // EndTime

		#region ToString

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override string ToString( )
		{
			// A null owner formats as empty text inside the quotes.
			return string.Format( "'{0}': {1}", this.owner, DateTimeRange.Format( this.startTime, this.endTime, " - ", true ) );
		}

		#endregion // ToString

		#region ISelectableItem Members

		/// <summary>
		/// Always true, so every time slot can start a drag.
		/// </summary>
		bool ISelectableItem.IsDraggable
		{
            // Owner labels and time slots can be dragged.
            // 
			get { return true; }
		}

		bool ISelectableItem.IsSelectable
		{
			get { return true; }
		}

		bool ISelectableItem.IsSelected
		{
			// Selection state is read from the control's SelectionManager each time, not stored
			// here.
			get { return this.control.SelectionManager.IsTimeSlotSelected( this ); }
		}

		bool ISelectableItem.IsTabStop
		{
			// Time slots are never tab stops, so keyboard tabbing skips them.
			get { return false; }
		}

		#endregion ISelectableItem Members
	}

	#endregion // TimeSlotDescriptor Class
}
