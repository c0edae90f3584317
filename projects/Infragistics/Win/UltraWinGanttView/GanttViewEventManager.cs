using System;
using Infragistics.Shared ;
using System.ComponentModel ;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
	#region GanttViewEventManager Class

	/// <summary>
	/// Class is responsible for tracking any GanttView events that a derived class may subscribe to.  The
	/// intent here is to provide a performance optimization so that events are not fired for which no
	/// subscribers exist, and also so that events are not co-mingled with other GanttView events in a 
	/// single abstract method.
	/// </summary>
	public class GanttViewEventManager : EventManagerBase
	{	
		#region Member Variables

		private UltraGanttView control;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// The base class gets one slot per member of GanttViewEventIds, and every id is cast to
		/// int to address its slot.
		/// </summary>
		public GanttViewEventManager (UltraGanttView control)
			: base ( System.Enum.GetValues(typeof(GanttViewEventIds)).Length )
		{
			this.control = control;
		}

		#endregion // Constructor

		#region GanttView 

		[Browsable(false)]
		public UltraGanttView GanttView
		{
			get { return this.control;  }	
		}

		#endregion // GanttView

		#region InProgress

		/// <summary>
		/// The base class tracks, per event, whether it is being raised right now; see
		/// IncrementInProgress and DecrementInProgress.
		/// </summary>
		public bool InProgress ( GanttViewEventIds eventId )
		{
			return base.InProgress( (int)eventId );
		}

		#endregion // InProgress

		#region IsEnabled

		public bool IsEnabled( GanttViewEventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		#endregion // IsEnabled

		#region SetEnabled

		public void SetEnabled( GanttViewEventIds eventId, bool enabled )
		{
			base.SetEnabled( (int)eventId, enabled );
			return;
		}

		#endregion // SetEnabled

		#region IsEnabled( GanttViewEventGroups group )

		/// <summary>
		/// Determines whether a group of events is enabled.
		/// </summary>
		/// <param name="group">A individual event group.</param>
		/// <returns>
		/// True if all events of the specified group are enabled; False if any of the events in 
		/// the group are not enabled.
		/// </returns>
		/// <seealso cref="SetEnabled(GanttViewEventGroups, bool)"/>
		/// 
		public bool IsEnabled ( GanttViewEventGroups group )
		{
			// AllEvents goes through AllEventsEnabled instead of any index list, so it covers
			// every id, including ids that are in neither group list.
			switch ( group )
			{
				case GanttViewEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case GanttViewEventGroups.BeforeEvents:
					// True only if every index in the Before list is enabled; one disabled event
					// makes the whole group report false.
					return base.IsEnabled( this.BeforeEventIndexes );

				case GanttViewEventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEventIndexes );

				default:
					// The assert fires only in debug builds; in release an unknown group just
					// reports false.
					System.Diagnostics.Debug.Assert( false, "Unknown event group !" );
					return false;
			}
		}

		#endregion // IsEnabled( GanttViewEventGroups group )

		#region SetEnabled( GanttViewEventGroups group )

		/// <summary>
		/// Enables or disables a group of events. 
		/// </summary>
		/// <param name="group">The event group to affect.</param>
		/// <param name="enabled">Whether the event is enabled.</param>
		/// <seealso cref="IsEnabled(GanttViewEventGroups)"/>
		public void SetEnabled( GanttViewEventGroups group, bool enabled )
		{
			switch ( group )
			{
				case GanttViewEventGroups.AllEvents:
					// The switch shared by all events is changed, while each event's own enabled
					// state is set through the index lists or SetEnabled(GanttViewEventIds, bool).
					this.AllEventsEnabled = enabled;
					break;

				case GanttViewEventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case GanttViewEventGroups.AfterEvents:
					base.SetEnabled( this.AfterEventIndexes, enabled );
					break;

				default:
					// In release builds an unknown group is ignored, and nothing changes.
					System.Diagnostics.Debug.Assert( false, "Unknown event group !" );
					break;
			}
			return;
		}

		#endregion // SetEnabled( GanttViewEventGroups group )
		
		#region AfterEventIndexes

		protected int[] AfterEventIndexes
		{
			get
			{
				// Built on first use and kept in a static field, so all managers share one array;
				// callers must not change its contents.
				if (afterEventIndexes == null)
				{
					// List event indexes that are in the AfterEvents group.
					// The member variable is marked as static, in order to 
					// conserve memory. Each control has an event manager, but
					// each event manage shares the indexes lists
					//
					afterEventIndexes = new int[]
					{
						(int)GanttViewEventIds.TimelineVisibleDateTimeRangeChanged,
						(int)GanttViewEventIds.TimelinePrimaryIntervalChanged,
						(int)GanttViewEventIds.TimelineDateNavigationButtonClicked,
						(int)GanttViewEventIds.TimelineColumnHeaderInitializing,
						(int)GanttViewEventIds.VerticalSplitterDragged,
						(int)GanttViewEventIds.VerticalSplitterDragging,
						(int)GanttViewEventIds.ContextMenuInitializing
					};
				}
				return afterEventIndexes;
			}
		}

		private static int[] afterEventIndexes = null;
		#endregion

		#region BeforeEventIndexes

		protected int[] BeforeEventIndexes
		{
			get
			{
				// Built on first use and shared by all instances the same way as
				// AfterEventIndexes.
				if (beforeEventIndexes == null)
				{
					// List event indexes that are in the BeforeEvents group.
					// The member variable is marked as static, in order to 
					// conserve memory. Each control has an event manager, but
					// each event manage shares the indexes lists
					//
					beforeEventIndexes = new int[]
					{
						(int)GanttViewEventIds.ResourceParseError,
						(int)GanttViewEventIds.TaskAdded,
						(int)GanttViewEventIds.TaskAdding,
						(int)GanttViewEventIds.TaskDeleted,
						(int)GanttViewEventIds.TaskDeleting,
						(int)GanttViewEventIds.TaskElementDragComplete,
					    (int)GanttViewEventIds.TaskElementDragging,
						(int)GanttViewEventIds.TaskToolTipDisplaying,
						(int)GanttViewEventIds.TimelineColumnHeaderToolTipDisplaying
					};
				}
				return beforeEventIndexes;
			}
		}

		private static int[] beforeEventIndexes = null;
		#endregion

		#region FireEvent
		internal void IncrementInProgress( GanttViewEventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( GanttViewEventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}



		public bool CanFireEvent( GanttViewEventIds eventId)
		{
			// Firing depends only on the enabled state of this one id.
			return IsEnabled( eventId);
		}

		internal void FireEvent(GanttViewEventIds id, EventArgs e)
		{
			// The enabled check comes first, so a disabled event does no further work, not even
			// the IsDefined reflection lookup.
			if ( ! this.CanFireEvent(id) )
				return;


			// Values cast from integers outside the enum are dropped here instead of going through
			// the switch.
			if (!Enum.IsDefined(typeof(GanttViewEventIds), id)) 
				return; 


			// Marks the event as in progress before the handler runs, so InProgress reports true
			// while subscribers run.
			this.IncrementInProgress(id);

			try 
			{
				// Each case casts the args with 'as'; args of the wrong type reach the handler as
				// null, not as an exception here.
				switch ( id )
				{
					case GanttViewEventIds.TimelineColumnHeaderInitializing:
						this.control.OnTimelineColumnHeaderInitializing( e as ColumnHeaderInitializingEventArgs );
						break;
					case GanttViewEventIds.TimelineColumnHeaderToolTipDisplaying:
							this.control.OnTimelineColumnHeaderToolTipDisplaying( e as ColumnHeaderToolTipDisplayingEventArgs );
						break;
					case GanttViewEventIds.TimelineDateNavigationButtonClicked:
						this.control.OnTimelineDateNavigationButtonClicked( e as DateNavigationButtonClickedEventArgs );
						break;
					case GanttViewEventIds.TimelinePrimaryIntervalChanged:
						this.control.OnTimelinePrimaryIntervalChanged( e as PrimaryIntervalChangedEventArgs );
						break;
					case GanttViewEventIds.TimelineVisibleDateTimeRangeChanged:
						this.control.OnTimelineVisibleDateTimeRangeChanged( e as VisibleDateTimeRangeChangedEventArgs );
						break;
					case GanttViewEventIds.VerticalSplitterDragging:
						this.control.OnVerticalSplitterDragging( e as VerticalSplitterDraggingEventArgs );
						break;
					case GanttViewEventIds.VerticalSplitterDragged:
						this.control.OnVerticalSplitterDragged( e as VerticalSplitterDraggedEventArgs );
						break;
					case GanttViewEventIds.ContextMenuInitializing:
						this.control.OnContextMenuInitializing( e as ContextMenuInitializingEventArgs );
						break;
					case GanttViewEventIds.ResourceParseError:
						this.control.OnResourceParseError( e as ResourceParseErrorEventArgs );
						break;
					case GanttViewEventIds.TaskElementDragging:
						this.control.OnTaskElementDragging( e as TaskElementDraggingEventArgs );
						break;
					case GanttViewEventIds.TaskElementDragComplete:
						this.control.OnTaskElementDragComplete( e as TaskElementDragCompleteEventArgs );
						break;
					case GanttViewEventIds.TaskToolTipDisplaying:
						this.control.OnTaskToolTipDisplaying( e as TaskToolTipDisplayingEventArgs );
						break;
					case GanttViewEventIds.TaskDeleting:
						this.control.OnTaskDeleting( e as TaskDeletingEventArgs );
						break;
					case GanttViewEventIds.TaskDeleted:
						this.control.OnTaskDeleted( e as TaskDeletedEventArgs );
						break;
					case GanttViewEventIds.TaskAdding:
						this.control.OnTaskAdding( e as TaskAddingEventArgs );
						break;
					case GanttViewEventIds.TaskAdded:
						this.control.OnTaskAdded( e as TaskAddedEventArgs );
						break;
				}
			} 
			catch 
			{ 
			    // the user of GanttView may still be able to operate even with errors in Resource events
			} 
			finally
			{
				this.DecrementInProgress(id);
			}
		
		}
		#endregion
	}
	#endregion
}
