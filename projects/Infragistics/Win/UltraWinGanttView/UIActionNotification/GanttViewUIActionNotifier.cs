/*
 * Routes Gantt view UI notifications to subscribers. FireEvent takes a GanttViewUINotification and
 * its arguments, hands the four column notifications to the timeline base notifier, and raises the
 * grid row resize and task expand, collapse, indent and outdent events itself. Those events keep
 * their handlers in the inherited events list under private static keys, and every handler is
 * called with the control as sender. GridRowResizedEventArgs and TaskEventArgs carry the resized
 * row with its new height, or the affected task, alongside the UIAction.
 */
#region Using directives

using System;
using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;
using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
#endregion // Using directives

namespace Infragistics.Win.UltraWinGanttView.UIActionNotification
{
	#region GanttViewUIActionNotifier

	/// <summary>
	/// Extends the timeline notifier so column events keep the base handling while the Gantt-only
	/// events are added here.
	/// </summary>
	internal class GanttViewUIActionNotifier : TimelineUIActionNotifierBase
	{
		#region Private Variables

		/// <summary>
		/// Used as the sender for every Gantt-specific event; the base receives the same control
		/// through its constructor.
		/// </summary>
		private UltraGanttView control;

		#endregion // Private Variables

		#region Constructor

		internal GanttViewUIActionNotifier(UltraGanttView control)
			: base(control)
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Events

		// ----------------------------------------------------------------------------
		#region GridRowResized Event

		private static readonly object EVENTKEY_GridRowResized = new object( );

		/// <summary>
		/// Event that gets fired when user resizes a grid row.
		/// </summary>
		public event GridRowResizedHandler GridRowResized
		{
			// Each event has its own static key object, so the handlers of the five events are
			// kept apart in the shared events list.
			add
			{
				this.events.AddHandler( GanttViewUIActionNotifier.EVENTKEY_GridRowResized, value );
			}
			remove
			{
				this.events.RemoveHandler( GanttViewUIActionNotifier.EVENTKEY_GridRowResized, value );
			}
		}
		#endregion // GridRowResized Event

		// ------------------------------------------------------------------------------
		#region TaskExpanded Event

		private static readonly object EVENTKEY_TaskExpanded = new object( );

		/// <summary>
		/// Event that gets fired when user expands a task.
		/// </summary>
		public event TaskHandler TaskExpanded
		{
			add
			{
				this.events.AddHandler( GanttViewUIActionNotifier.EVENTKEY_TaskExpanded, value );
			}
			remove
			{
				this.events.RemoveHandler( GanttViewUIActionNotifier.EVENTKEY_TaskExpanded, value );
			}
		}
		#endregion // TaskExpanded Event

		// ------------------------------------------------------------------------------
		#region TaskCollapsed Event

		private static readonly object EVENTKEY_TaskCollapsed = new object( );

		/// <summary>
		/// Event that gets fired when user collapses a task.
		/// </summary>
		public event TaskHandler TaskCollapsed
		{
			add
			{
				this.events.AddHandler( GanttViewUIActionNotifier.EVENTKEY_TaskCollapsed, value );
			}
			remove
			{
				this.events.RemoveHandler( GanttViewUIActionNotifier.EVENTKEY_TaskCollapsed, value );
			}
		}
		#endregion // TaskCollapsed Event

		// ------------------------------------------------------------------------------
		#region TaskIndented Event

		private static readonly object EVENTKEY_TaskIndented = new object( );

		/// <summary>
		/// Event that gets fired when user indents a task.
		/// </summary>
		public event TaskHandler TaskIndented
		{
			add
			{
				this.events.AddHandler( GanttViewUIActionNotifier.EVENTKEY_TaskIndented, value );
			}
			remove
			{
				this.events.RemoveHandler( GanttViewUIActionNotifier.EVENTKEY_TaskIndented, value );
			}
		}
		#endregion // TaskIndented Event

		// ------------------------------------------------------------------------------
		#region TaskOutdented Event

		private static readonly object EVENTKEY_TaskOutdented = new object( );

		/// <summary>
		/// Event that gets fired when user outdents a task.
		/// </summary>
		public event TaskHandler TaskOutdented
		{
			add
			{
				this.events.AddHandler( GanttViewUIActionNotifier.EVENTKEY_TaskOutdented, value );
			}
			remove
			{
				this.events.RemoveHandler( GanttViewUIActionNotifier.EVENTKEY_TaskOutdented, value );
			}
		}
		#endregion // TaskOutdented Event

		// ----------------------------------------------------------------------------

		#endregion // Events

		#region FireEvent
		
		/// <summary>
		/// Fires the specified event.
		/// </summary>
		/// <param name="notificationId">The event to fire which is one of the values from the Notifications enum.</param>
		/// <param name="args"><see cref="System.EventArgs"/> for the event.</param>
		public void FireEvent(GanttViewUINotification notificationId, EventArgs args)
		{
			// Null arguments raise nothing, including for the column notifications.
			if (null == args)
				return;

			// Any notification without a case below is ignored.
			switch (notificationId)
			{
				// The cast keeps the numeric value, so these four members have to carry the same
				// numbers as the TimelineViewUINotification members they stand for, or the base
				// would raise a different event.
				case GanttViewUINotification.ColumnResizing:
				case GanttViewUINotification.ColumnResized:
				case GanttViewUINotification.ColumnAutoSizing:
				case GanttViewUINotification.ColumnAutoSized:
					base.FireEvent((TimelineViewUINotification)notificationId, args);
					return;

					// ------------------------------------------------------------------------
				case GanttViewUINotification.GridRowResized:
					{
						// Handlers are looked up by key at fire time, so nothing is raised when
						// there is no events list or no subscriber. The arguments are cast with
						// as, so arguments of another type reach the handler as null.
						GridRowResizedHandler eventHandler = null != events ? events[GanttViewUIActionNotifier.EVENTKEY_GridRowResized] as GridRowResizedHandler : null;
						if ( null != eventHandler )
							eventHandler( this.control, args as GridRowResizedEventArgs );
						break;
					}
				case GanttViewUINotification.TaskExpanded:
					{
						// Each task event uses the same lookup and call pattern; only the key
						// differs.
						TaskHandler eventHandler = null != events ? events[GanttViewUIActionNotifier.EVENTKEY_TaskExpanded] as TaskHandler : null;
						if ( null != eventHandler )
							eventHandler( this.control, args as TaskEventArgs );
						break;
					}
				case GanttViewUINotification.TaskCollapsed:
					{
						TaskHandler eventHandler = null != events ? events[GanttViewUIActionNotifier.EVENTKEY_TaskCollapsed] as TaskHandler : null;
						if ( null != eventHandler )
							eventHandler( this.control, args as TaskEventArgs );
						break;
					}
				case GanttViewUINotification.TaskIndented:
					{
						TaskHandler eventHandler = null != events ? events[GanttViewUIActionNotifier.EVENTKEY_TaskIndented] as TaskHandler : null;
						if ( null != eventHandler )
							eventHandler( this.control, args as TaskEventArgs );
						break;
					}
				case GanttViewUINotification.TaskOutdented:
					{
						TaskHandler eventHandler = null != events ? events[GanttViewUIActionNotifier.EVENTKEY_TaskOutdented] as TaskHandler : null;
						if ( null != eventHandler )
							eventHandler( this.control, args as TaskEventArgs );
						break;
					}
					// ------------------------------------------------------------------------
			}
		}
		
		#endregion // FireEvent
	}

	#endregion // GanttViewUIActionNotifier

	// ------------------------------------------------------------------------------------------
	#region GridRowResizedEventArgs Class

	/// <summary>
	/// Event args for when a gantt view grid row get resized.
	/// </summary>
	public class GridRowResizedEventArgs : UIActionEventArgs
	{
		private Infragistics.Win.UltraWinGrid.UltraGridRow row;
		private int rowHeight;

		/// <summary>
		/// The action goes to the base, while the row and height are kept for the read-only
		/// properties.
		/// </summary>
		internal GridRowResizedEventArgs( UIAction action, Infragistics.Win.UltraWinGrid.UltraGridRow row, int rowHeight )
			: base( action )
		{
			this.row = row;
			this.rowHeight = rowHeight;
		}

		/// <summary>
		/// The row that was resized.
		/// </summary>
		public Infragistics.Win.UltraWinGrid.UltraGridRow Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// The new height of the row.
		/// </summary>
		public int RowHeight
		{
			get
			{
				return this.rowHeight;
			}
		}
	}

	#endregion // GridRowResizedEventArgs Class

	// ------------------------------------------------------------------------------------------
	#region TaskEventArgs Class

	/// <summary>
	/// Event args for events pertaining to tasks.
	/// </summary>
	public class TaskEventArgs : UIActionEventArgs
	{
		private Task task;

		/// <summary>
		/// The action goes to the base and the task is stored as given; nothing here checks it for
		/// null.
		/// </summary>
		internal TaskEventArgs(UIAction action, Task task)
			: base(action)
		{
			this.task = task;
		}

		/// <summary>
		/// The task the event pertains to.
		/// </summary>
		public Task Task
		{
			get
			{
				return this.task;
			}
		}
	}

	#endregion  // TaskEventArgs Class
}
