#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;


#endregion	// Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayViewEventManager class

	/// <summary>
	/// Class that manages events handling for the UltraDayView.
	/// </summary>
	public class DayViewEventManager : Infragistics.Shared.EventManagerBase
	{
		#region Local variables

		/// <summary>
		/// The owning control, kept so that handlers can get back to it through DayView.
		/// </summary>
		private UltraDayView		dayView;

		#endregion	// Local variables
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owningControl">The UltraDayView whose events are managed.</param>
		public DayViewEventManager( UltraDayView owningControl ) 
				: base( System.Enum.GetValues(typeof(DayViewEventIds)).Length )
		{
			// The base is sized to the count of DayViewEventIds values, so each id must cast to an
			// index below that count.
			this.dayView = owningControl;
		}

		#endregion	// Constructor

		#region Properties

		/// <summary>
		/// Returns the UltraDayView instance that this manager is associated with.
		/// </summary>
		[Browsable(false)]	// remove from property browser
		public UltraDayView DayView
		{
			get { return dayView; }
		}

		#endregion	// Properties

		#region Event enabling members

		/// <summary>
		/// Determines if the specified event is in progress.
		/// </summary>
		/// <param name="eventid">specifies the event to query</param>
		/// <returns>true if the event is in progress, false otherwise.</returns>
		public bool InProgress(DayViewEventIds eventid)
		{
			// Each typed overload casts the id to its int index and passes it to the base
			// tracking.
			return base.InProgress((int)eventid);
		}

		/// <summary>
		/// Determines if the specified event is enabled.
		/// </summary>
		/// <param name="eventid">specifies the event to query</param>
		/// <returns>true if the event is enabled, false otherwise.</returns>
		public bool IsEnabled(DayViewEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Enables/disables the specified event.
		/// </summary>
		/// <param name="eventid">specifies the event to enable/disable</param>
		/// <param name="enabled">true, to enable the event, false to disable.</param>
		public void SetEnabled(DayViewEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}

		/// <summary>
		/// Determines if the specified group is enabled.
		/// </summary>
		/// <param name="group">Specifies the group whose enabled state should be returned.</param>
		/// <returns>True if the specified group is enabled; otherwise false.</returns>
		public bool IsEnabled(DayViewEventGroups group)
		{
			// Groups are checked as a whole. AllEvents uses the global switch, while Before and
			// After use their index lists.
			switch (group )
			{
				case DayViewEventGroups.AllEvents:
					return AllEventsEnabled;
				case DayViewEventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEventIndexes );
				case DayViewEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
				default: break;
			}
			// Group values that are not handled report disabled.
			return false;
		}

		/// <summary>
		/// Enables or disables the specified event group.
		/// </summary>
		/// <param name="group">Specifies the group whose enabled state should be changed.</param>
		/// <param name="enabled">True to enable the events in the specified group.</param>
		public void SetEnabled(DayViewEventGroups group, bool enabled)
		{
			// Setting a group changes every event in its list at once. Group values that are not
			// handled are ignored.
			switch (group)
			{
				case DayViewEventGroups.AllEvents:
					AllEventsEnabled = enabled;
					break;
				case DayViewEventGroups.BeforeEvents:
					this.SetEnabled(this.BeforeEventIndexes, enabled);
					break;
				case DayViewEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;
				default: 
					break;
			}
		}

		#endregion	// Event enabling members

		#region Protected Properties.

		/// <summary>
		/// Returns an array containing the indexes of the 'After' events in the FireEvent() array.
		/// Note: Property was intentionally not made static so it can be overridden by derived classes.
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				// Built lazily and stored in a static field, so every manager instance shares one
				// array. An override that returns a different list must not write to this field.
				if (afterEventIndexes == null)
				{
					// If you add more events to these groups, you must 
					// update the indexes in the arrays returned by the properties
					afterEventIndexes = new int[]
					{
						(int)DayViewEventIds.AfterCalendarInfoChanged,
						(int)DayViewEventIds.AfterAppointmentDataChanged,
						(int)DayViewEventIds.AfterResourceCalendarChanged,
						(int)DayViewEventIds.AfterResourceDayChanged,
						(int)DayViewEventIds.AfterDateSelected,
						(int)DayViewEventIds.AfterTimeSlotSelectionChanged,
						(int)DayViewEventIds.AfterVisibleTimeRangeChanged
					};
				}

				// Holds only the After ids listed here. Any other After id is left out of group
				// enabling and suspending.
				return afterEventIndexes;
			}
		}
		
		/// <summary>
		/// Returns an array containing the indexes of the 'Before' events in the FireEvent() array.
		/// Note: Property was intentionally not made static so it can be overridden by derived classes.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get 
			{
				// This list has one more entry than the After list: BeforeAppointmentsDeleted has
				// no After counterpart here.
				if (beforeEventIndexes == null)
				{
					beforeEventIndexes = new int[]
					{
						(int)DayViewEventIds.BeforeCalendarInfoChanged,
						(int)DayViewEventIds.BeforeAppointmentDataChanged,
						(int)DayViewEventIds.BeforeResourceCalendarChanged,
						(int)DayViewEventIds.BeforeResourceDayChanged,
						(int)DayViewEventIds.BeforeAppointmentsDeleted,
						(int)DayViewEventIds.BeforeDateSelected,
						(int)DayViewEventIds.BeforeTimeSlotSelectionChanged,
						(int)DayViewEventIds.BeforeVisibleTimeRangeChanged
					};
				}

				return beforeEventIndexes;
			}
		}

		#endregion // Protected Properties.
		#region Private Static vars

		/// <summary>
		/// These are static even though the properties that fill them are instance properties, so
		/// the first call fills them for every instance.
		/// </summary>
		private static int[] beforeEventIndexes	= null;
		private static int[] afterEventIndexes	= null;

		#endregion // Private Static vars
		#region InProgress members

		/// <summary>
		/// Increments and decrements must be paired, or InProgress keeps reporting the event as
		/// running.
		/// </summary>
		internal void IncrementInProgress(DayViewEventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(DayViewEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}


		#endregion // InProgress members
		#region CanFireEvent


		/// <summary>
		/// Determines if the specified event can be fired.
		/// </summary>
		/// <param name="eventid">specifies the event to query</param>
		/// <returns>true if the event can be fired, false otherwise.</returns>
		public bool CanFireEvent(DayViewEventIds eventid)
		{
			// Firing depends only on the enabled state. Whether the event is in progress is not
			// checked here.
			return this.IsEnabled( eventid );
		}

		#endregion // CanFireEvent


	}

	#endregion	// DayViewEventManager class

} // namespace Infragistics.Win.UltraWinSchedule
