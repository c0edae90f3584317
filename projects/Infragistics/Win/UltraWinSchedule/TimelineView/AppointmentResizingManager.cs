/*
 * Tracks a single appointment being resized in the timeline view, from StartResize through
 * repeated AppointmentResizingHelper calls to EndResize. The fields hold that one resize's state:
 * the appointment, its starting date time and all-day flag, the resize type, the last date time
 * seen, and whether it has moved. The helper raises AppointmentResizing for each phase and
 * AppointmentResized when a resize finishes. Canceling restores the appointment's original values.
 * StartResize must succeed first, because the helper rejects any appointment other than the one it
 * recorded. While the mouse button is held near the left or right edge, a WinForms timer scrolls
 * the view horizontally.
 */
using System;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UIActionNotification;
using System.Drawing;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region AppointmentResizingManager Class

	internal class AppointmentResizingManager
	{
		#region Private Vars

		// --------
		private System.DateTime initialDateTime = DateTime.MinValue;
		/// <summary>
		/// Last date time passed to the helper. A Continuing call with an equal value returns early
		/// and raises no event.
		/// </summary>
		private System.DateTime lastDateTime = DateTime.MinValue;
		// --------

		// --------
		private AppointmentResizingManager._DragScrollInfo dragScrollInfo = new AppointmentResizingManager._DragScrollInfo( );
		/// <summary>
		/// Created on demand by StartDragScrollTimer, then disposed and set back to null by
		/// StopDragScrollTimer.
		/// </summary>
		private System.Windows.Forms.Timer dragScrollTimer;
		// --------

		private UltraTimelineView control;
		private Appointment appointmentBeingResized;
		/// <summary>
		/// Set by the first Continuing call. An Ending that arrives before any Continuing returns
		/// without raising events.
		/// </summary>
		private bool wasMoved;
		private AppointmentResizeType resizeType;
		private bool initialAllDayEvent;

		/// <summary>
		/// Captured in StartResize, before any resizing event can turn the occurrence into a
		/// variance, so that a cancel knows to call UndoVariance.
		/// </summary>
		private bool wasUnmodifiedOccurrence;

		#endregion // Private Vars

		#region Constructor

		internal AppointmentResizingManager( UltraTimelineView control )
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Public Properties

		public bool IsResizing
		{
			get
			{
				// True from a successful StartResize until EndResize clears the appointment.
				return null != this.appointmentBeingResized;
			}
		}

		public Appointment Appointment
		{
			get
			{
				return this.appointmentBeingResized;
			}
		}

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Returns false, and records nothing, when the element has no appointment, the appointment
		/// is locked, or the starting date is not enabled. Otherwise it records the starting state
		/// and clears the drag-scroll flags.
		/// </summary>
		public bool StartResize( AppointmentUIElement element,
			System.DateTime initialDateTime, AppointmentResizeType resizeType )
		{
			Appointment appointment = null != element ? element.Appointment : null;

			if ( null == appointment || appointment.LockedResolved )
				return false;

			if ( ! ElementUtilities.EnabledStateFromDateRange(
				this.control, initialDateTime, initialDateTime, true ) )
				return false;

			this.appointmentBeingResized = appointment;
			this.initialDateTime = initialDateTime;
			this.lastDateTime = this.initialDateTime;
			this.initialAllDayEvent = appointment.AllDayEvent;
			this.wasMoved = false;
			this.resizeType = resizeType;

			this.dragScrollInfo.IsInLeft = false;
			this.dragScrollInfo.IsInRight = false;

			// We should do this before the AppointmentResizing event is fired.
			//
			this.wasUnmodifiedOccurrence = null != this.appointmentBeingResized.RecurringAppointmentRoot &&
				! this.appointmentBeingResized.IsVariance;

			return true;
		}

		/// <summary>
		/// Copies the state into locals and clears the fields before restoring anything, so
		/// IsResizing is already false while the appointment's properties change.
		/// </summary>
		public void EndResize( bool cancel )
		{
			this.StopDragScrollTimer( );
			this.dragScrollInfo.IsInLeft = false;
			this.dragScrollInfo.IsInRight = false;

			Appointment theAppointmentBeingResized = this.appointmentBeingResized;
			DateTime theInitialDateTime = this.initialDateTime;
			bool theInitialAllDayEvent = this.initialAllDayEvent;
			AppointmentResizeType theResizeType = this.resizeType;

			this.appointmentBeingResized = null;
			this.initialDateTime = DateTime.MinValue;
			this.lastDateTime = DateTime.MinValue;
			this.initialAllDayEvent = false;
			this.wasMoved = false;
			this.resizeType = AppointmentResizeType.AdjustStartDateTime;

			// A missing or disposed appointment only gets the state reset. No values are restored
			// and capture is not terminated.
			if ( null == theAppointmentBeingResized || theAppointmentBeingResized.Disposed )
				return;

			if ( cancel )
			{
				// Only the edge named by the resize type is put back. For example,
				// AdjustEndDateTime resets EndDateTime to the initial date time and leaves
				// StartDateTime as it is.
				switch ( theResizeType )
				{
					case AppointmentResizeType.AdjustStartDateTime:
						theAppointmentBeingResized.StartDateTime = theInitialDateTime;
						break;
					case AppointmentResizeType.AdjustEndDateTime:
						theAppointmentBeingResized.EndDateTime = theInitialDateTime;
						break;
				}

				theAppointmentBeingResized.AllDayEvent = theInitialAllDayEvent;

				if ( this.wasUnmodifiedOccurrence )
					theAppointmentBeingResized.UndoVariance( );
			}

			ControlUIElementBase tuiElem = control.UIElement as ControlUIElementBase;
			tuiElem.TerminateCapture( );
		}

		/// <summary>
		/// Returns false when there is no appointment, when it is not the one being resized, or
		/// when a handler cancels. For a disabled date it returns whether a resize is active,
		/// leaving lastDateTime unchanged.
		/// </summary>
		public bool AppointmentResizingHelper( AppointmentUIElement element,
			TimelineViewAdjustableElementResizingPhase phase, UIAction action,
			DateTime newDateTime )
		{
			Appointment appointment = null != element ? element.Appointment : null;
			if ( null == appointment )
				return false;

			if ( ! ElementUtilities.EnabledStateFromDateRange( this.control, newDateTime, newDateTime, true ) )
				return null != this.appointmentBeingResized;

			if ( appointment != this.appointmentBeingResized )
			{
				// We better not come here ever. But if we do, just exit.
				//
				return false;
			}

			// lastDateTime is updated here, before the phase switch, so the next Continuing call
			// compares against this value.
			DateTime oldDateTime = this.lastDateTime;
			this.lastDateTime = newDateTime;

			AppointmentResizePhase resizePhase = AppointmentResizePhase.Beginning;
			switch ( phase )
			{
				case TimelineViewAdjustableElementResizingPhase.Continuing:
					#region Continuing

					// Show the resize UI even if the new date time is the same as the original
					// because the ResizePartBounds may be different in that case due to snapping
					// but raise the AppointmentResizing event only if the date times are different.
					// 
					this.wasMoved = true;
					resizePhase = AppointmentResizePhase.Moving;

					// If the new date time is the same as the last date time then we don't need to 
					// raise the AppointmentResizing event again.
					// 
					if ( newDateTime == oldDateTime )
						return true;

					#endregion // Continuing
					break;
				case TimelineViewAdjustableElementResizingPhase.Ending:
					#region Ending

					if ( ! this.wasMoved )
						return true;

					// If the end date time is the same as initial date time then cancel the resize.
					// 
					if ( this.initialDateTime == newDateTime )
					{
						this.EndResize( true );
						return true;
					}

					resizePhase = AppointmentResizePhase.Ending;
					break;

					#endregion // Ending
				case TimelineViewAdjustableElementResizingPhase.Canceling:
					#region Canceling

					this.EndResize( true );
					return true;

					#endregion // Canceling
				default:
					break;
			}

			// Handlers receive the initial and new date times. They may cancel, or change the
			// selection action away from its default of SelectOnlyThisAppointment.
			AppointmentResizingEventArgs appResizingArgs = new AppointmentResizingEventArgs(
				resizePhase, appointment, this.resizeType, this.initialDateTime, newDateTime );

			appResizingArgs.SelectionAction = AppointmentResizeSelectionAction.SelectOnlyThisAppointment;

			this.control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing,
				appResizingArgs );

			// A canceled event ends the resize and restores the appointment, whatever the phase.
			if ( appResizingArgs.Cancel )
			{
				this.EndResize( true );
				return false;
			}

			switch ( phase )
			{
				// The selection action takes effect only in the Beginning phase.
				case TimelineViewAdjustableElementResizingPhase.Beginning:
					SelectionManager sm = this.control.SelectionManager;
					switch ( appResizingArgs.SelectionAction )
					{
						case AppointmentResizeSelectionAction.ClearExistingSelection:
							sm.ClearAllSelectedActivities( );
							break;
						case AppointmentResizeSelectionAction.SelectOnlyThisAppointment:
							sm.Select( appointment, true, UIAction.Mouse );
							break;
					}
					break;
				case TimelineViewAdjustableElementResizingPhase.Continuing:
					#region Continuing

					// An all-day appointment is first made timed. Its span is set from
					// ForceEarliestTimeOfDay of its start to ForceLatestTimeOfDay of its end, and
					// only then is the chosen edge moved.
					if ( appointment.AllDayEvent )
					{
						appointment.AllDayEvent = false;
						DateTime newStartDateTime = UltraCalendarInfo.ForceEarliestTimeOfDay( appointment.StartDateTime );
						DateTime newEndDateTime = UltraCalendarInfo.ForceLatestTimeOfDay( appointment.EndDateTime );
						appointment.SetDateProperties( newStartDateTime, newEndDateTime, true );
					}

					switch ( this.resizeType )
					{
						case AppointmentResizeType.AdjustStartDateTime:
							appointment.StartDateTime = newDateTime;
							break;
						case AppointmentResizeType.AdjustEndDateTime:
							appointment.EndDateTime = newDateTime;
							break;
					}

					#endregion // Continuing
					break;
				case TimelineViewAdjustableElementResizingPhase.Ending:
					#region Ending

					// Saved here because EndResize resets resizeType to AdjustStartDateTime before
					// AppointmentResized is raised.
					AppointmentResizeType savedResizeType = this.resizeType;

					this.EndResize( false );

					AppointmentResizedEventArgs appResizedArgs = new AppointmentResizedEventArgs( appointment, savedResizeType );
					this.control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResized, appResizedArgs );

					// Edit mode is entered only if the element has a descendant of the resolved
					// editor's embeddable element type.
					if ( appResizedArgs.EnterEditMode )
					{
						EmbeddableEditorManager editorManager = this.control.EmbeddableEditorManager;
						EmbeddableEditorBase editor = this.control.AppointmentEditorResolved;
						EmbeddableUIElementBase editorElement = element.GetDescendant( editor.GetEmbeddableElementType( ) )
							as EmbeddableUIElementBase;
						if ( null != editorElement )
							editorManager.EnterEditMode( appointment, editorElement, true, UIAction.CalendarAppointment, false, false );
					}

					#endregion // Ending
					break;
			}

			return true;
		}

		#region DoDragScrollIfNeeded

		public bool DoDragScrollIfNeeded( )
		{
			return this.DoDragScrollIfNeeded( null );
		}

		/// <summary>
		/// Uses the given client point, or else the current mouse position. Returns whether that
		/// point lies in a drag-scroll area, and starts or stops the timer to match.
		/// </summary>
		private bool DoDragScrollIfNeeded( Point? clientPos )
		{
			SelectionManager sm = this.control.SelectionManager;
			Point mousePos = clientPos != null ? clientPos.Value : this.control.PointToClient( Control.MousePosition );

			Rectangle leftBounds;
			Rectangle rightBounds;
			int interval = 0;
			sm.GetDragScrollBounds( Orientation.Horizontal, mousePos, out leftBounds, out rightBounds, ref interval );

			bool isLeft = mousePos.X < leftBounds.Right;
			bool isRight = mousePos.X > rightBounds.Left;

			this.dragScrollInfo.IsInLeft = isLeft;
			// When the point falls in both areas, left wins. For example, with leftBounds.Right =
			// 20 and rightBounds.Left = 10, X = 15 sets only IsInLeft.
			this.dragScrollInfo.IsInRight = ! isLeft && isRight;

			bool ret = this.dragScrollInfo.IsInDragScrollArea;

			if ( ret )
				this.StartDragScrollTimer( interval );
			else
				this.StopDragScrollTimer( );

			return ret;
		}

		/// <summary>
		/// The interval is refreshed on every call, but Start is called only if the timer is not
		/// already running.
		/// </summary>
		private void StartDragScrollTimer( int interval )
		{
			// Create the timer if it doesn't exist yet.
			//
			if ( null == this.dragScrollTimer )
			{
				this.dragScrollTimer = new Timer( );
				this.dragScrollTimer.Tick += new EventHandler( this.dragScrollTimer_Tick );
			}

			// Set the timer interval
			//
			this.dragScrollTimer.Interval = interval;

			if ( ! this.dragScrollTimer.Enabled )
				this.dragScrollTimer.Start( );
		}

		/// <summary>
		/// Scrolling stops as soon as no mouse button is held. The direction is -1 for the left
		/// area, 1 for the right, and no scroll otherwise.
		/// </summary>
		private void dragScrollTimer_Tick( object sender, EventArgs e )
		{
			if ( MouseButtons.None == Control.MouseButtons )
			{
				this.StopDragScrollTimer( );
				return;
			}

			int scrollDir = this.dragScrollInfo.IsInLeft ? -1 : ( this.dragScrollInfo.IsInRight ? 1 : 0 );
			if ( 0 != scrollDir )
			{
				this.control.ScrollManager.ProcessDragScroll( Orientation.Horizontal, scrollDir );
			}
		}

		/// <summary>
		/// Unhooks the handler and disposes the timer, so the next StartDragScrollTimer creates a
		/// new one.
		/// </summary>
		private void StopDragScrollTimer( )
		{
			if ( null != this.dragScrollTimer )
			{
				this.dragScrollTimer.Stop( );
				this.dragScrollTimer.Tick -= new EventHandler( this.dragScrollTimer_Tick );
				this.dragScrollTimer.Dispose( );
				this.dragScrollTimer = null;
			}
		}

		#endregion // DoDragScrollIfNeeded

		/// <summary>
		/// A resize still in progress is canceled, which restores the appointment's original dates
		/// and all-day flag.
		/// </summary>
		public void Dispose( )
		{
			if ( this.IsResizing )
				this.EndResize( true );
		}

		#endregion // Public Methods

		#region _DragScrollInfo struct

		/// <summary>
		/// Records which drag-scroll area the pointer is in. DoDragScrollIfNeeded never sets both
		/// flags true.
		/// </summary>
		internal struct _DragScrollInfo
		{
			public bool IsInLeft;
			public bool IsInRight;

			public _DragScrollInfo( bool isInLeft, bool isInRight )
			{
				this.IsInLeft = isInLeft;
				this.IsInRight = isInRight;
			}

			public bool IsInDragScrollArea
			{
				get
				{
					return this.IsInLeft || this.IsInRight;
				}
			}
		}

		#endregion // _DragScrollInfo struct
	}

	#endregion // AppointmentResizingManager Class
}
