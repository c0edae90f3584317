#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;


#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region ResizableMultiDayActivityUIElement

	/// <summary>
	/// UIElement that represents a multi-day activity which can be resized from its left or right edge.
	/// </summary>
    public class ResizableMultiDayActivityUIElement : AdjustableUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ResizableMultiDayActivityUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
        public ResizableMultiDayActivityUIElement( UIElement parent )
			: base( parent, true, false )
		{
		}

		#endregion // Constructor

		#region PointInAdjustableArea

		/// <summary>
		/// Returns whether the specified point is within an adjustable area for the UIElement.
		/// </summary>
		/// <param name="point">The Point, in client coordinates, to check for containment.</param>
		/// <returns>True if the specified point is within the adjustable
		/// area. False otherwise.</returns>
		public override bool PointInAdjustableArea( Point point )
		{
			// The two areas can overlap on very narrow elements; OnMouseDown tests the left one
			// first, so the left edge wins.
			return this.PointInLeftAdjustableArea( point ) ||
				this.PointInRightAdjustableArea( point );				
		}

		/// <summary>
		/// Determines if the specified point is in the left adjustable area.
		/// </summary>
		/// <param name="point">The test point.</param>
		/// <returns>True if the point is in the left adjustable area. False otherwise.</returns>
		protected bool PointInLeftAdjustableArea( Point point )
		{
			// The grab zone is centred on the left edge: it starts resizeRectWidth pixels outside
			// and is twice that wide, 6 pixels in total with the default of 3.
			Rectangle leftRect = this.Rect;

			int resizeRectWidth = ResizableMultiDayActivityUIElement.resizeRectWidth;

			// Now adjust the left resizing rect.
			leftRect.Offset( resizeRectWidth * -1, 0 );
			leftRect.Width = resizeRectWidth * 2;
			
			return leftRect.Contains( point );
		}

		/// <summary>
		/// Determines if the specified point is in the right adjustable area.
		/// </summary>
		/// <param name="point">The test point.</param>
		/// <returns>True if the point is in the right adjustable area. False otherwise.</returns>
		protected bool PointInRightAdjustableArea( Point point )
		{
			Rectangle rightRect = this.Rect;
			int resizeRectWidth = ResizableMultiDayActivityUIElement.resizeRectWidth;

			// The grab zone runs from resizeRectWidth pixels inside the right edge to the same
			// distance outside it.
			rightRect.X = rightRect.Right - resizeRectWidth;
			rightRect.Width = resizeRectWidth * 2;

			return rightRect.Contains( point );
		}

		#endregion // PointInAdjustableArea

        #region GetAdjustableCursor

		/// <summary>
		/// Gets the cursor to be displayed when the mouse is within the adjustable area of the element.
		/// </summary>
		/// <param name="point">The point, in client coordinates, tested for positions within the adjustable area.</param>
		/// <returns>A Cursor object used to represent the cursor displayed in the adjustable area.</returns>
		public override Cursor GetAdjustableCursor( Point point )
		{
			return Cursors.SizeWE;
		}

		#endregion // GetAdjustableCursor

        #region Resize Properties

		/// <summary>
		/// Indicates whether the appointment can be resized from the right.
		/// </summary>
        public bool IsRightResize
		{
			get
			{
				return this.isRightResize;
			}
			set
			{
				this.isRightResize = value;
			}
		}

		/// <summary>
		/// Indicates whether the appointment can be resized from the left.
		/// </summary>
        public bool IsLeftResize
		{
			get
			{
				return this.isLeftResize;
			}
			set
			{
				this.isLeftResize = value;
			}
		}

		#endregion // Resize Properties

		#region Private Vars

		private bool isRightResize;
		private bool isLeftResize;		
		private ActivityDragInfo dragInfo;
		/// <summary>
		/// Static, so every instance shares the same grab-zone width.
		/// </summary>
		private static int resizeRectWidth = 3;

		#endregion // Private Vars

        #region Overrides

        #region OnMouseDown

		/// <summary>
		/// Called when the left mouse button is pushed down.
		/// </summary>
		/// <param name="args">The MouseEventArgs.</param>
		/// <param name="adjustableArea">True if the cursor is positioned on an adjustable mouse area of the element. False otherwise.</param>
		/// <param name="captureMouseForElement">Set to this object if the element needs to capture the mouse.</param>
		/// <returns>True if we should stop processing mouse down on other elements; false otherwise.</returns>
		protected override bool OnMouseDown( MouseEventArgs args, bool adjustableArea, 
			ref UIElement captureMouseForElement )
		{
			// A failed cast or a failed focus falls back to the base handling, so no resize starts
			// unless the control actually holds focus.
			UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;
			if ( control == null )
				return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

			// Ensure that the control has focus
			if( !control.Focused )
			{
				bool focusResult = control.Focus( );

				if ( !focusResult )
					return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
			}

			Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;

			// An appointment being edited must leave edit mode before its edge can be dragged; if
			// exiting fails, the mouse down is consumed without starting a resize.
			if ( adjustableArea
				&& control.EditorInfoProvider.IsActivityInEditMode( appointment ) )
			{
				control.EditorInfoProvider.ExitEditMode( false, true );

				// If we're still in edit mode after trying to exit, don't allow this.
				if ( control.EditorInfoProvider.IsInEditMode )
					return false;
			}

			if ( args.Button == MouseButtons.Left )
			{
				if ( adjustableArea )
				{
					Point point = new Point( args.X, args.Y );
					// A click that maps to no date does not start a resize.
					DateTime? date = control.DateTimeFromPoint( point );

					if ( date == null )
						return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

					DateTime firstClickDate = (DateTime)date;

					captureMouseForElement = this;
					control.IsResizingActivity = true;

					this.IsLeftResize = this.PointInLeftAdjustableArea( point );
					// Exactly one of the two flags is set per drag; the later mouse handlers rely
					// on this to choose the side.
					this.IsRightResize = !this.IsLeftResize;
					this.dragInfo = new ActivityDragInfo( control );
					this.dragInfo.StartDragDate = firstClickDate;
					this.dragInfo.LastDragDate = firstClickDate;
					// The original start and end are kept so a cancel can restore them in
					// TerminateResizeOperation.
					this.dragInfo.StartDateTime = appointment.StartDateTime;
					this.dragInfo.EndDateTime = appointment.EndDateTime;

					// Fire the Resizing event. Default selection to preserving existing selection
					// to emulate Outlook where you maintain what was already selected.

                    DateTime appointmentTime = this.IsLeftResize ? this.dragInfo.StartDateTime : this.dragInfo.EndDateTime;
					// Handlers can change the selection action through the event args; the
					// selection helper runs before the cancel check, so the selection may change
					// even when the resize is cancelled.
					AppointmentResizeSelectionAction selectionAction = AppointmentResizeSelectionAction.PreserveExistingSelection;

					AppointmentResizingEventArgs eventArgs = new AppointmentResizingEventArgs( AppointmentResizePhase.Beginning,
						appointment, this.IsLeftResize 
						? AppointmentResizeType.AdjustStartDateTime : AppointmentResizeType.AdjustEndDateTime, 
						appointmentTime, appointmentTime );

					control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, eventArgs );

					selectionAction = eventArgs.SelectionAction;

					control.SelectOnAppointmentResizingHelper(appointment, selectionAction);


					// Make sure the event wasn't cancelled.
					if ( eventArgs.Cancel )
					{
						// Set captureMouseForElement to null.
						captureMouseForElement = null;
						// Restores the saved dates and releases capture; it still returns true so
						// no other element handles this mouse down.
						this.TerminateResizeOperation( true, true );
						return true;

					}

					return true;
				}
			}

			return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
		}

		#endregion // OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse pointer moves.
		/// </summary>
		/// <param name="args">Mouse event arguments.</param>
		protected override void OnMouseMove( MouseEventArgs args )
		{
			if ( this.dragInfo != null )
			{
				UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;
				Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;
				Point mousePoint = new Point( args.X, args.Y );
				DateTime? currentDate = control.DateTimeFromPoint( mousePoint );				

				// Moving over a spot with no date is ignored and leaves the drag in progress.
				if ( currentDate == null )
					return;

				// With appointment grouping the owner under the mouse must match, so a drag never
				// crosses into another owner's area.
				Owner targetOwner = control.IsAppointmentGroupingInEffect ? control.OwnerFromPoint( mousePoint ) : appointment.Owner;

				// Cannot move the appointment to a different owner!
				if ( targetOwner != appointment.Owner )
					return;

				DateTime day = this.dragInfo.LastDragDate.Date;
				
				// If the dates have changed, the element must be moved.
				if ( !DateTime.Equals( currentDate, day ) )
				{
					this.dragInfo.MouseMovedSinceDragStart = true;

					// Fire the Resizing event
					DateTime d = this.IsLeftResize ? this.dragInfo.StartDateTime : this.dragInfo.EndDateTime;
					// The proposed new value keeps the original time of day on the new day; for
					// example an end at 14:30 dragged to the 12th is reported as the 12th at
					// 14:30.
					DateTime newD = ( (DateTime)currentDate ).Date;
					newD = newD.Add(d.TimeOfDay);

					AppointmentResizingEventArgs eventArgs = new AppointmentResizingEventArgs( AppointmentResizePhase.Moving, appointment,
						this.IsLeftResize ? AppointmentResizeType.AdjustStartDateTime : AppointmentResizeType.AdjustEndDateTime, d, newD);

					control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, eventArgs );
					if ( eventArgs.Cancel )
					{
						this.TerminateResizeOperation( true, true );
						return;
					}

					// The shift is measured from the last drag date, not the start of the drag, so
					// each move applies only the change since the previous move.
					TimeSpan diff = ( (DateTime)currentDate ).Subtract( day );

					if ( this.IsRightResize )
					{
						DateTime newDate = appointment.EndDateTime.Add( diff );

						// Do not resize if the destination day is a non-logical day.
						if ( control.CalendarInfo.DoesDateRangeIntersectWithAnyLogicalDay( appointment.StartDateTime, newDate ) )
							appointment.EndDateTime = newDate;
					}
					else
					{
						DateTime newDate = appointment.StartDateTime.Add( diff );

						// Do not resize if the destination day is a non-logical day.
						if ( control.CalendarInfo.DoesDateRangeIntersectWithAnyLogicalDay( newDate, appointment.EndDateTime ) )
							appointment.StartDateTime = newDate;
					}

					this.dragInfo.LastDragDate = ( (DateTime)currentDate ).Date;

					UIElement controlUIElement = control.GetControlUIElement();
					// The whole control's elements are rebuilt so the appointment is redrawn at
					// its new dates as the drag goes on.
					controlUIElement.DirtyChildElements();
					controlUIElement.VerifyChildElements();
				}
			}
		}

		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the left mouse button is released.
		/// </summary>
		/// <param name="args">The MouseEventArgs.</param>
		/// <returns>True if we should stop processing mouse up on other elements; false otherwise.</returns>
		protected override bool OnMouseUp( MouseEventArgs args )
		{
			if ( this.dragInfo != null )
			{
				// Only handle resizing if the mouse actually moved.
				if ( this.dragInfo.MouseMovedSinceDragStart )
				{
					UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;
					Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;

					if ( control != null )
					{
						// Fire the Resizing event
						DateTime d = this.IsLeftResize ? this.dragInfo.StartDateTime : this.dragInfo.EndDateTime;
						// LastDragDate is already date-only; the original time of day is added
						// back so the Ending event reports the same kind of value as the Moving
						// events.
						DateTime currentDate = this.dragInfo.LastDragDate.Date;
						currentDate = currentDate.Add(d.TimeOfDay);

						AppointmentResizingEventArgs currentResizingEventArgs = new AppointmentResizingEventArgs( AppointmentResizePhase.Ending, appointment,
							this.IsLeftResize ? AppointmentResizeType.AdjustStartDateTime : AppointmentResizeType.AdjustEndDateTime, d, currentDate );


						control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResizing, currentResizingEventArgs );
						// Cancelling at the Ending phase rolls back every change made during the
						// drag, not only the last step.
						if ( currentResizingEventArgs.Cancel )
						{
							this.TerminateResizeOperation( true, true );

							return true;
						}

						AppointmentResizeType  resizeType = this.IsLeftResize ? AppointmentResizeType.AdjustStartDateTime : AppointmentResizeType.AdjustEndDateTime;
						AppointmentResizedEventArgs resizedArgs = new AppointmentResizedEventArgs( appointment, resizeType );
						
						// AppointmentResized fires only after the Ending phase has passed without
						// cancel.
						control.FireEvent( ControlWithActivityBaseEventIds.AppointmentResized, resizedArgs );

						// Put the appointment in edit mode if requested.
						if ( resizedArgs.EnterEditMode )
						{
							control.EnterEditMode( appointment, typeof( ResizableMultiDayActivityUIElement ) );
						}
					}
				}
				
				// Without a cancel the dates set during the drag are kept; capture is left for the
				// caller to release.
				this.TerminateResizeOperation( false, false );
				return true;
			}

			return base.OnMouseUp( args );
		}

		#endregion // OnMouseUp



		#endregion // Overrides

		#region TerminateResizeOperation

		/// <summary>
		/// With cancel set, the appointment's start and end go back to the values saved at mouse
		/// down; dragInfo is cleared either way, so a second call does nothing more than reset the
		/// control flag.
		/// </summary>
		internal void TerminateResizeOperation( bool cancel, bool terminateCapture )
		{
			if ( cancel && dragInfo != null )
			{
				Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;

				appointment.StartDateTime = this.dragInfo.StartDateTime;
				appointment.EndDateTime   = this.dragInfo.EndDateTime;
			}
			
			this.dragInfo = null;
			UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;
			
			if ( control != null )
				control.IsResizingActivity = false;

			if ( terminateCapture )
				this.ControlElement.TerminateCapture( );
		}

		#region OnCaptureAborted

		/// <summary>
		/// Called when the mouse capture has been aborted.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			base.OnCaptureAborted();
			// Capture is already gone, so only the dates are rolled back and capture is not
			// terminated again.
			this.TerminateResizeOperation( true, false );
		}
		#endregion OnCaptureAborted

		#endregion TerminateResizeOperation
    }

	#endregion // ResizableMultiDayActivityUIElement
}
