using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A control that is used to create calendar style scheduling applications.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase,	Infragistics.Shared.IUltraLicensedComponent,
																	ISelectionManager,
																	ISilentTextBoxOwner,
																	IEmbeddableEditorOwner,
																	IValidatorClient
	{
		#region Private Methods

			#region DragAppointmentsToTimeSlot
	
		/// <summary>
		/// Moves the selected appointments to the time slot (and, when grouping by owner, the owner
		/// column) nearest the mouse. The first branch handles a change of slot start time or the
		/// very first drag message; the second only reassigns owners when the slot time is
		/// unchanged.
		/// </summary>
		private void DragAppointmentsToTimeSlot( MouseMessageInfo msginfo )
		{
			this.appointmentDragData.LastAllDayEventAreaDragDate = DateTime.MinValue;

			TimeSlotUIElement newTimeSlot = this.TimeSlotNearestPoint( new Point( msginfo.X, msginfo.Y ), true );

			if ( newTimeSlot == null )
				return;

			if ( newTimeSlot != null )
			{
				// first need to get the new owner
				DayUIElement newColumn = newTimeSlot.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;			
				Owner newOwner;

				if ( newColumn != null )
					newOwner = newColumn.Owner;
				else
					newOwner = appointmentDragData.OriginOwner;

				// now need to see if we should go any further
				if ( this.groupingStyle != DayViewGroupingStyle.None )
				{
					if ( newOwner.Locked )
						return;
				}

				Appointment appt;

				// Time moves are computed against LastTimeSlot, so this branch runs on the first
				// drag message even if the slot time matches, and otherwise only when the slot
				// start time differs from the last one handled.
				if ( !this.appointmentDragData.ReceivedInitialTimeSlotDrag ||
					 this.appointmentDragData.LastTimeSlot.StartDateTime != newTimeSlot.StartDateTime )
				{
					#region Original Vars

					if ( newTimeSlot != null &&
						 this.appointmentDragData.LastTimeSlot == newTimeSlot &&
						 this.appointmentDragData.InitialTimeSlot == newTimeSlot )
						return;

					object[] appts = this.CalendarInfo.SelectedAppointments.All;
					bool receivedInitialDrag = this.appointmentDragData.ReceivedInitialTimeSlotDrag;
					// Set before any early return below, so a rejected or cancelled first move
					// still counts as received and later moves take the logical day checks.
					this.appointmentDragData.ReceivedInitialTimeSlotDrag = true;
				
					// before we worry about anything, we need to make sure that none of the appointments exceed their logical 
					// day extent. this is because we clone the logical day for every date over the course of a date. if we let a 
					// start time or end time reach beyond what the logical day ranges are for the end or start dates of that appointment, 
					// we would be creating much more time for the appointment than the user had ever intended. therefore we must make 
					// sure we obey that logic here.
					//
					if ( 
						receivedInitialDrag &&
						this.CalendarInfo.LogicalDayDuration != UltraCalendarInfo.defaultLogicalDayDuration &&
						newColumn != null )
					{
						// The drag distance is measured from the origin start, not from the last
						// slot, so the original times of each appointment plus this distance give
						// the candidate times. For example, dragging from 9:00 to 11:30 gives a
						// distance of 2:30, and an appointment originally 10:00-10:45 would become
						// 12:30-13:15.
						DateTime newDate = newTimeSlot.StartDateTime;
						TimeSpan distDragedFromOrigin = newDate.Subtract( this.appointmentDragData.OriginStartDateTime );
						DateTime firstDateOfNewColumn, lastDateOfNewColumn;
						firstDateOfNewColumn = lastDateOfNewColumn = newColumn.Date;
						this.CalendarInfo.GetLogicalDayExtent( newColumn.Date, out firstDateOfNewColumn, out lastDateOfNewColumn, false );
					
						foreach ( object obj in appts )
						{
							appt = obj as Appointment;

							// if we can't change the appointment, then we shouldn't care about its offset from the 
							// start date at all.
							if ( appt.LockedResolved )
								continue;

							AppointmentInfo apptInfo = appointmentDragData.GetAppointmentInfo( appt );

							// test the end date first.
							DateTime newEndDateTime = apptInfo.OriginalEndDateTime.Add( distDragedFromOrigin );
							DateTime apptEndDateOnly = apptInfo.OriginalEndDateTime;
							// A move is rejected outright if any unlocked appointment would end
							// past the logical day extent of the target column. A single offending
							// appointment blocks the whole selection.
							if ( this.CalendarInfo.DoesDateIntersectWithAnyLogicalDay( apptEndDateOnly ) &&
								 newEndDateTime > lastDateOfNewColumn )
								return;	// new datetime is outside of the ranges of the last day it will occupy 

							// test the start date
							DateTime newStartDateTime = apptInfo.OriginalStartDateTime.Add( distDragedFromOrigin );
							DateTime apptStartDateOnly = apptInfo.OriginalStartDateTime;
							if ( this.CalendarInfo.DoesDateIntersectWithAnyLogicalDay( apptStartDateOnly ) &&
								 newStartDateTime < firstDateOfNewColumn )
								return;	// new datetime is outside of the ranges of the first day the appointment will occupy
						}
					}
				
					if ( debugging )
					{
						Debug.WriteLine( string.Format( "--Drag Start Date:{0}, End Date{1}", appointmentDragData.PrimaryAppointment.StartDateTime, appointmentDragData.PrimaryAppointment.EndDateTime ) );
						Debug.WriteLine( string.Format( "--Old Start Time:{0}", appointmentDragData.LastTimeSlot.StartDateTime ) );
						Debug.WriteLine( string.Format( "--New Start Time:{0}", newTimeSlot.StartDateTime ) );
					}
					#endregion Original Vars

					#region Original Code
									
					// Offset from the last handled slot, not from the origin. Zero means the
					// pointer is still over the same slot time.
					TimeSpan newOffset = TimeSpan.FromTicks( newTimeSlot.StartDateTime.Ticks - appointmentDragData.LastTimeSlot.StartDateTime.Ticks );

					// A zero offset still goes through for an all day primary appointment, so it
					// can be pulled out of the all day area onto a slot at the same time.
					if (receivedInitialDrag == true && newOffset.TotalMinutes == 0 && this.appointmentDragData.PrimaryAppointment != null && this.appointmentDragData.PrimaryAppointment.AllDayEvent == false)
						return;

					CancelableAppointmentsEventArgs args = new CancelableAppointmentsEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
					// Handlers may cancel the move, and may also end the drag, which is why the
					// drag data is checked again below.
					this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, args );	// AfterAppointmentsMoved fired below

					// the drag data may have been cleared out, e.g. when the form was closed while dragging
					if ( this.appointmentDragData == null )
						return; 

					bool cancel = args.Cancel;

					if ( !cancel )
					{
						Point p = new Point( msginfo.X, msginfo.Y );
						DateTime dt = newTimeSlot.StartDateTime;
						// Without grouping, the owner reported to the dragging event is always the
						// origin owner, so an ungrouped drag never looks like an owner change.
						Owner newOwnerNow = this.groupingStyle == DayViewGroupingStyle.None ? this.appointmentDragData.OriginOwner : this.OwnerFromPoint( p );
						// A false result means cancelled, owner change not allowed, or nothing
						// changed since the last dragging event. Each of these skips the move.
						cancel = !this.FireAppointmentsDraggingHelper( dt, newOwnerNow, false );
					}

					if ( cancel )
					{
						return;
					}

					if ( this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
					{
						if ( this.debugging )
							Debug.WriteLine( string.Format( "*** Individual Times:" ) );

						// this assumes that the primary appointment is the first in the array
						this.EnsurePrimaryAppointmentIsFirst( ref appts, this.appointmentDragData.PrimaryAppointment );

						//
						// set the selected appointments to the right owner and time
						//
						
						// if there is no change, return all appointments back to their original state
						if ( newTimeSlot.StartDateTime == appointmentDragData.OriginStartDateTime && newOwner == appointmentDragData.OriginOwner
							&& newTimeSlot.EndDateTime == appointmentDragData.OriginEndDateTime )
						{
							foreach ( object obj in appts )
							{
								appt = obj as Appointment;

								if ( appt.LockedResolved )
									continue;

								AppointmentInfo ai = this.appointmentDragData.GetAppointmentInfo( appt );

								appt.StartDateTime	= ai.OriginalStartDateTime;
								appt.EndDateTime	= ai.OriginalEndDateTime;
								appt.AllDayEvent	= ai.OriginalAllDayEvent;
								appt.Owner			= ai.OriginalOwner;

								ai.DatesAdjusted    = true;
							}
						}
						else
						{
							foreach ( object obj in appts )
							{
								appt = obj as Appointment;

								if ( appt.LockedResolved )
									continue;

								AppointmentInfo ai = appointmentDragData.GetAppointmentInfo( appt );

								// if groupping by owner, each appointment should be assigned to the new
								// owner in the same condition as the primary appointment
								if ( this.groupingStyle != DayViewGroupingStyle.None )
								{
									appt.Owner = newOwner;
								}

								// An appointment that started in the all day area has no timed
								// duration to keep, so it gets a fixed 30 minute length starting
								// at the slot.
								if ( ai.OriginalDisplayInAllDayEventArea == true )
								{
									appt.StartDateTime = newTimeSlot.StartDateTime;
									appt.EndDateTime = appt.StartDateTime.AddMinutes( 30 );
								}
								else
								{
									// The other appointments keep their original spacing from the
									// primary one and their original duration. For example, with
									// an offset of 1:00 and a new slot at 14:00, the appointment
									// starts at 13:00.
									appt.StartDateTime = newTimeSlot.StartDateTime.Subtract( ai.OriginalOffsetFromPrimaryAppointment );
									TimeSpan duration = ai.OriginalEndDateTime.Subtract( ai.OriginalStartDateTime );
									appt.EndDateTime = appt.StartDateTime.Add( duration );
								}

								// Any appointment dropped on a time slot stops being an all day
								// event.
								appt.AllDayEvent = false;
							} // foreach
						}

						this.ControlUIElement.DirtyChildElements( false );
						InvalidateDayArea( true );

						AfterAppointmentsMovedEventArgs afterArgs = new AfterAppointmentsMovedEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
						
						this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, afterArgs );

						// may have been canceled
						//
						if ( this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
							appointmentDragData.LastTimeSlot = newTimeSlot;
					} // if ( this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
					#endregion Original Code
					// Time moves never fall through to the owner only branch below.
					return;
				}

				// only change items if grouping by owner and the owner selected in a different column
				// if we are not grouping by owner then the code below has the potential of changing
				// all selected appointments to the same owner
				if ( this.groupingStyle != DayViewGroupingStyle.None && 
					 this.CalendarInfo.SelectedAppointments.Count > 0 &&
					 this.CalendarInfo.SelectedAppointments[0].Owner != newOwner )
				{
					// This is reached only when the slot time is unchanged. It handles a move
					// sideways into another owner's column at the same time.
					CancelableAppointmentsEventArgs cancelEventArgs = 
						new CancelableAppointmentsEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );

					this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, cancelEventArgs );	// AfterAppointmentsMoved fired below

					// the drag data may have been cleared out, e.g. when the form was closed while dragging
					//
					if ( this.appointmentDragData == null )
						return;

					bool cancel = cancelEventArgs.Cancel;

					if ( !cancel )
					{
						Point p = new Point( msginfo.X, msginfo.Y );
						DateTime dt = newTimeSlot.StartDateTime;
						Owner newOwnerNow = this.groupingStyle == DayViewGroupingStyle.None ? this.appointmentDragData.OriginOwner : this.OwnerFromPoint( p );
						cancel = !this.FireAppointmentsDraggingHelper( dt, newOwnerNow, false );
					}

					if ( cancel )
					{
						return;
					}

					if ( this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
					{
						object[] appts = this.CalendarInfo.SelectedAppointments.All;
						
						foreach ( object obj in appts )
						{
							appt = obj as Appointment;

							// Locked appointments keep their owner. Owner is only written when it
							// differs, to avoid needless change notifications.
							if ( appt.LockedResolved == false && appt.Owner != newOwner )
							{
								appt.Owner = newOwner;
							}
						}

						AfterAppointmentsMovedEventArgs afterArgs = 
							new AfterAppointmentsMovedEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
				
						this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, afterArgs );
					}
				}
			}	// if ( newTimeSlot != null )
		}

		#endregion DragAppointmentsToTimeSlot
	
			#region FireAppointmentsDraggingHelper
		/// <summary>
		/// Returns true only when the AppointmentsDragging event was fired, not cancelled, and the
		/// owner change, if any, is allowed. It also sets the drag cursor.
		/// </summary>
		private bool FireAppointmentsDraggingHelper( DateTime newDateTime, Owner newOwner, bool allDayEventArea )
		{
			AppointmentsDraggingEventArgs args = null;
			return this.FireAppointmentsDraggingHelper( newDateTime, newOwner, allDayEventArea, AppointmentDragPhase.Moving, out args );
		}

		private bool FireAppointmentsDraggingHelper( DateTime newDateTime, Owner newOwner, bool allDayEventArea, AppointmentDragPhase phase )
		{
			AppointmentsDraggingEventArgs args = null;
			return this.FireAppointmentsDraggingHelper( newDateTime, newOwner, allDayEventArea, phase, out args );
		}

		private bool FireAppointmentsDraggingHelper( DateTime newDateTime, Owner newOwner, bool allDayEventArea, AppointmentDragPhase phase, out AppointmentsDraggingEventArgs eventArgs )
		{
			eventArgs = null;

			try
			{
				// short circuit if nothing has changed to reduce overhead of resetting the cursor
				// (some don't like a cursor reset as it can cause flicker)
				//
				if ( phase == AppointmentDragPhase.Moving )
				{
					// In the Moving phase the event fires only when the owner, date time or all
					// day area state differs from the last call. Otherwise it returns false, which
					// callers treat as a cancel.
					bool ownerChanged = appointmentDragData.LastOwner != newOwner;

					bool dateTimeChanged = !DateTime.Equals( appointmentDragData.LastDateTime, newDateTime );
					dateTimeChanged = dateTimeChanged || appointmentDragData.LastDragWasInAllDayEventArea != allDayEventArea;

					if ( !dateTimeChanged && !ownerChanged )
						return false;
				}

				// In the all day area only the date matters, so the time is dropped before it is
				// reported to handlers.
				if ( allDayEventArea )
					newDateTime = newDateTime.Date;

				SelectedAppointmentsCollection appts = this.CalendarInfo.SelectedAppointments;

				eventArgs = new AppointmentsDraggingEventArgs( phase, 
					ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection( appts ), 
					appointmentDragData.OriginStartDateTime, newDateTime, appointmentDragData.OriginOwner, newOwner, ModifierKeys );

				base.FireEvent( ControlWithActivityBaseEventIds.AppointmentsDragging, eventArgs );

				if ( eventArgs.Cancel )
				{
					// whenever a dragging loop gets canceled, we should end the drag operation. that
					// will cause us to exit the loop and prevent us from continuously firing the dragging event
					OnDragOperationEnded( true, true );
					return false;
				}

				// The No cursor shows that the owner change is refused. The move itself is also
				// refused by returning false.
				if ( !eventArgs.AllowOwnerChange && newOwner != appointmentDragData.OriginOwner )
				{
					Cursor.Current = Cursors.No;
					return false;
				}

				// A copy is shown only when handlers allow copying and Ctrl is held. A cursor
				// supplied through the event args overrides the default.
				bool dragPlusState = ( ModifierKeys & Keys.Control ) == Keys.Control;
				bool showDragPlus = eventArgs.AllowCopy && dragPlusState;
				Cursor cursor = null;

				// first see if we should display the copy cursor
				//
				if ( showDragPlus )
				{
					cursor = eventArgs.CopyCursor == null ? DragPlusCursor : eventArgs.CopyCursor;
				}
				else // otherwise use the move cursor
				{
					cursor = eventArgs.MoveCursor == null ? DragCursor : eventArgs.MoveCursor;
				}

				Cursor.Current = cursor;

			}
			finally
			{
				// The last values are recorded even on an early return or a cancel, so the same
				// position does not fire the event again. The drag data may have been cleared by
				// OnDragOperationEnded, hence the null check.
				if ( appointmentDragData != null )
				{
					appointmentDragData.LastDateTime = newDateTime;
					appointmentDragData.LastOwner = newOwner;
					appointmentDragData.LastDragWasInAllDayEventArea = allDayEventArea;
				}
			}

			return true;
		}

		#endregion FireAppointmentsDraggingHelper
	
			#region EnsurePrimaryAppointmentIsFirst
		/// <summary>
		/// Swaps the primary appointment into index 0 in place. The array must not be empty,
		/// because index 0 is read without a check. Matching uses IsSameAppointment, not reference
		/// equality.
		/// </summary>
		private void EnsurePrimaryAppointmentIsFirst( ref object[] selectedAppts, Appointment primaryAppointment )
		{
			// if the primary appointment is already at index 0, then nothing needs to be done
			if ( ( ( Appointment )selectedAppts[0] ).IsSameAppointment( primaryAppointment ) )
				return;

			// otherwise, we need to swap the first element with the primary appointment's index
			Appointment firstOne = selectedAppts[0] as Appointment;

			for ( int i = 1; i < selectedAppts.Length; i++ )
			{
				if ( ( ( Appointment )selectedAppts[i] ).IsSameAppointment( primaryAppointment ) )
				{
					selectedAppts[i] = firstOne;
					selectedAppts[0] = primaryAppointment;
				}
			}
		}

		#endregion EnsurePrimaryAppointmentIsFirst
	
			#region GetOwnerIndex
	
		/// <summary>
		/// Without grouping there is a single column, so the index is always 0. A null owner is
		/// treated as the unassigned owner. The result is -1 if the owner is not visible.
		/// </summary>
		private int GetOwnerIndex( Owner owner )
		{
			if ( this.groupingStyle == DayViewGroupingStyle.None )
			{
				return 0;
			}

			if ( owner == null )
				owner = this.CalendarInfo.Owners.UnassignedOwner;

			return this.CalendarInfo.VisibleOwners.IndexOf( owner );
		}

		#endregion GetOwnerIndex
	
			#region VerifyAppointmentPivot
	
		/// <summary>
		/// Sets the pivot only if none exists: the first selected appointment when moving up, the
		/// last when moving down. It stays null when nothing is selected.
		/// </summary>
		private void VerifyAppointmentPivot( bool useFirstSelectedAppointment )
		{
			if ( this.appointmentPivot != null )
				return;

			SelectedAppointmentsCollection appts = this.CalendarInfo.SelectedAppointments;

			this.appointmentPivot = appts.Count == 0 ? null : ( useFirstSelectedAppointment ? appts[0] :
				appts[appts.Count - 1] );
		}

		#endregion VerifyAppointmentPivot
	
			#region SelectTimeSlotByAppointmentHelper
	
		private bool SelectTimeSlotByAppointmentHelper( bool up, out TimeSlotUIElement timeSlotElement )
		{
			timeSlotElement				= null;

			this.VerifyAppointmentPivot( up );

			Appointment pivot			= this.appointmentPivot;

			if ( pivot == null )
				return false;

			// The slot is looked up one second before the start when moving up, or one second
			// after the end when moving down. This gives the slot just beyond the pivot
			// appointment, and the end time itself would fall on the next slot's boundary.
			DateTime pivotSlojaTime     = up ? pivot.StartDateTime : pivot.EndDateTime;
			float increment				= up ? -1.0F : 1.0F;
			
			TimeSlot newTimeSlot		= this.GetTimeSlotFromTime( pivotSlojaTime.AddSeconds( increment ) );

			if ( newTimeSlot == null )
				return false;

			int visibleTimeSlotIndex	= newTimeSlot.Index;

			this.EnsureTimeSlotVisible( visibleTimeSlotIndex, false );

			timeSlotElement = this.TimeSlotFromDateAndIndex( pivotSlojaTime, visibleTimeSlotIndex );

			return ( timeSlotElement != null );
		}
			
		#endregion SelectTimeSlotByAppointmentHelper
	
			#region PerformActionNextTimeSlot
	
		/// <summary>
		/// Returns false only when nothing is selected and the selection is already at the last
		/// slot of the day. The selectingTimeSlots flag is set for the duration of the selection
		/// change.
		/// </summary>
		private bool PerformActionNextTimeSlot( bool shift, bool control )
		{
			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			int timeSlotIndexForSelectedTime = this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser;

			this.selectingTimeSlots = true;

			// if we don't have any selected appts, an explicit time slot range must be selected,
			// because we won't get another opportunity later on
			//
			if ( this.CalendarInfo.SelectedAppointments.Count == 0 )
			{
				// With no appointments selected, the next slot has to be made visible now, because
				// no appointment fallback is tried later.
				if ( timeSlotIndexForSelectedTime < this.TotalTimeSlots - 1 )
				{
					this.EnsureTimeSlotVisible( timeSlotIndexForSelectedTime + 1, false );
				}
				else
				{
					this.EnsureTimeSlotVisible( timeSlotIndexForSelectedTime, false );
					this.selectingTimeSlots = false;

					return false;
				}
			}

			// Without Shift the range pivot is dropped, so the selection collapses to the new slot
			// instead of extending.
			if ( !shift )
				this.timeSlotPivot = null;

			DateTime baseDate = this.SelectedTimeSlotRange.HasSelectionDate ? this.SelectedTimeSlotRange.SelectionDateEnd :
				this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date;

			TimeSlotUIElement tsElem = this.TimeSlotFromDateAndIndex( baseDate, 
				timeSlotIndexForSelectedTime + 1 );

			// Past the last visible slot, the selection continues from the slot just below the
			// pivot appointment.
			if ( tsElem == null && this.CalendarInfo.SelectedAppointments.Count > 0 )
				this.SelectTimeSlotByAppointmentHelper( false, out tsElem );
					
			SelectableTimeSlot timeSlotToSelect = null;

			if ( tsElem != null )
				timeSlotToSelect = (SelectableTimeSlot)tsElem.SelectableItem;

			if ( timeSlotToSelect != null )
			{
				ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
				strategy.ProcessKeyBoardItem( timeSlotToSelect, shift, control );
			}

			this.selectingTimeSlots = false;

			return true;
		}

		#endregion PerformActionNextTimeSlot
	
			#region PerformActionPreviousTimeSlot
	
		/// <summary>
		/// Mirror of PerformActionNextTimeSlot: false only when nothing is selected and the
		/// selection is already at slot 0.
		/// </summary>
		private bool PerformActionPreviousTimeSlot( bool shift, bool control )
		{
			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			int timeSlotIndexForSelectedTime = this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser;

			this.selectingTimeSlots = true;

			// if we don't have any selected appts, an explicit time slot range must be selected,
			// because we won't get another opportunity later on
			//
			if ( this.CalendarInfo.SelectedAppointments.Count == 0 )
			{
				if ( timeSlotIndexForSelectedTime > 0 )
				{
					this.EnsureTimeSlotVisible( timeSlotIndexForSelectedTime - 1, false );
				}
				else
				{
					this.EnsureTimeSlotVisible( timeSlotIndexForSelectedTime, false );
					this.selectingTimeSlots = false;

					return false;
				}
			}

			if ( !shift )
				this.timeSlotPivot = null;

			DateTime baseDate = this.SelectedTimeSlotRange.HasSelectionDate ? this.SelectedTimeSlotRange.SelectionDateEnd :
				this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date;

            TimeSlotUIElement tsElem = this.TimeSlotFromDateAndIndex( baseDate,
				timeSlotIndexForSelectedTime - 1 );

			if ( tsElem == null && this.CalendarInfo.SelectedAppointments.Count > 0 )
				this.SelectTimeSlotByAppointmentHelper( true, out tsElem );
            
            SelectableTimeSlot timeSlotToSelect = null;

			if ( tsElem != null )
				timeSlotToSelect = ( SelectableTimeSlot )tsElem.SelectableItem;

			if ( timeSlotToSelect != null )
			{
				ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
				strategy.ProcessKeyBoardItem( timeSlotToSelect, shift, control );
			}

			this.selectingTimeSlots = false;

			return true;
		}

		#endregion PerformActionPreviousTimeSlot

			#region PerformActionSameTimeSlotNextDay
	
		private bool PerformActionSameTimeSlotNextDay( bool shift, bool control )
		{
			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			#region Shift Key Code
			// Shift key code
			//
			if ( shift )
			{
				// When the Shift selection already spans every visible day, it collapses to a
				// single slot on the next day, one interval long (interval minutes - 1 so it ends
				// inside the slot).
				if ( this.SelectedTimeSlotRange.StartDateTime.Date == this.VisibleDays.FirstVisibleDay.Date &&
					 this.SelectedTimeSlotRange.EndDateTime.Date == this.VisibleDays.LastVisibleDay.Date )
				{
					SelectedTimeSlotRange selectedRange = 
						new SelectedTimeSlotRange( this, this.SelectedTimeSlotRange.StartDateTime, 
						this.SelectedTimeSlotRange.StartDateTime.AddMinutes( ( int )this.TimeSlotInterval - 1 ) );

					selectedRange.OffsetStartAndEndDates( 1 );

					DateTime date = selectedRange.SelectionDateEnd;

					if ( date > this.CalendarInfo.MaxDate.Date )
						return false;

					DayOfWeek dayOfWeek = this.CalendarInfo.DaysOfWeek[date.DayOfWeek];

					if ( !dayOfWeek.Visible || !dayOfWeek.Enabled )
						return false;

					// Fire BeforeTimeSlotSelectionChanged event
					//
					BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(
						this.selectedTimeSlotRange, selectedRange );

					this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );

					if ( !args.Cancel )
					{
						this.selectedTimeSlotRange = selectedRange;

						this.ScrollVisibleDays( true, false, false );

						if ( this.timeSlotPivot != null )
							this.timeSlotPivot.OffsetTimeSlot( 1 );

						if ( this.VisibleDays.IndexOf( date ) >= 0 )
							this.EnsureColumnInView( date, this.ActiveOwner, false );

						// Fire AfterTimeSlotSelectionChanged event
						//
						this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
					}
					else
						return false;
				}
				else
				{
					// At the last visible day, the days scroll by one first, so the next day's
					// column exists before its slot is looked up.
					if ( this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.LastVisibleDay.Date )
					{
						// we are at the last visible day so we need to be sure that the end selection point
						// is adjusted to point to the next visible column. To accomplish this we need to first
						// scroll the visible days by a single day.
						//
						if ( this.VisibleDays.LastVisibleDay.Date >= this.CalendarInfo.MaxDate )
							return false;

						DateTime date = this.VisibleDays.LastVisibleDay.Date;

						this.CalendarInfo.GetClosestSelectableDate( date, ClosestDayToReturn.OnOrAfter, ref date );

						// If the closest selectable date is not the last visible day, don't scroll any more.
						// 
						if ( date.Date != this.VisibleDays.LastVisibleDay.Date.Date )
							return false;

						this.ScrollVisibleDays( true, false, false );

						this.InvalidateDayArea( true );
						this.ControlUIElement.GetDescendant( typeof( MainUIElement ) ).VerifyChildElements( true );      
					}

					TimeSlotUIElement tse = this.TimeSlotFromDateAndIndex( 
						this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddDays( 1 ).Date,
						this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser );

					if ( tse != null )
					{
						SelectableTimeSlot selTimeSlot = ( SelectableTimeSlot )tse.SelectableItem;

						if ( selTimeSlot != null )
						{
							ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
							strategy.ProcessKeyBoardItem( selTimeSlot, shift, control );
						}
					}
				}
			}
			#endregion Shift Key Code
			else    // without shift key
			{
				// save away the existing selection range and generate a new one 
				// using the offset date/time where we may adjust the days in the
				// new range since the time may change if the start or end doesn't
				// fall within the logical day extent for that day
				SelectedTimeSlotRange newRange = this.selectedTimeSlotRange.Clone();
				newRange.OffsetStartAndEndDates( 1 );
				DateTime date = newRange.SelectionDateEnd;
				
				int offset = 1;

				// If the start date lands on a day that cannot be selected, the range jumps ahead
				// to the next selectable day, and the pivot moves by the same number of days. For
				// example, Friday to Saturday with weekends disabled gives an offset of 3, landing
				// on Monday.
				if ( !this.CalendarInfo.IsDateSelectable( newRange.StartDateTime.Date ) )
				{
					DateTime adjustedDate = date;
					this.CalendarInfo.GetClosestSelectableDate( adjustedDate, 
						ClosestDayToReturn.After, ref adjustedDate );
					offset += ( int )adjustedDate.Subtract( date ).TotalDays; 

					newRange.OffsetStartAndEndDates( offset - 1 );
				}

				// This compares the date before the adjustment above, so only the first shifted
				// date is checked against MaxDate.
				if ( date > this.CalendarInfo.MaxDate.Date )
					return false;

				// Fire BeforeTimeSlotSelectionChanged event
				//
				BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(
					this.selectedTimeSlotRange, newRange );

				FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );

				if ( !args.Cancel )
				{
					// If selected range lies outside the visible days,
					// scroll to prevent message boxes from causing unexpected scrolling
					if ( this.SelectedTimeSlotRange.EndDateTime.Date == this.VisibleDays.LastVisibleDay.Date )
					{
						this.ScrollVisibleDays( true, false, false );
					}
					else if ( !this.VisibleDays.Exists( date ) )
					{
						this.ScrollVisibleDays( true, false, false );
					}

					// End selection
					this.selectedTimeSlotRange = newRange;

					if ( this.timeSlotPivot != null )
						this.timeSlotPivot.OffsetTimeSlot( offset );

					// If the last date in the selection range is in the control and
					// ensure that it gets scrolled into view
					if ( this.VisibleDays.IndexOf( date ) >= 0 )
						this.EnsureColumnInView( date, this.ActiveOwner, false );

					// Fire AfterTimeSlotSelectionChanged event
					//
					FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
				}
				else
				{
					return false;
				}
			}

			// Update is skipped while the control is initializing or in a batch update, so the
			// repaint is not forced.
			this.ControlUIElement.DirtyChildElements();

			if ( !this.IsInitializing
				&& !this.IsUpdating
				)
				this.Update();

			return true;
		}

		#endregion PerformActionSameTimeSlotNextDay
	
			#region PerformActionSameTimeSlotPreviousDay
	
		private bool PerformActionSameTimeSlotPreviousDay( bool shift, bool control )
		{
			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			#region Shift Key Code
			// Shift key code
			//
			if ( shift )
			{
				// In the backward case, a full span runs from the last visible day back to the
				// first. It collapses to one slot on the previous day, based on the user's end
				// point, and the pivot is rebuilt from the new start.
				if ( this.SelectedTimeSlotRange.StartDateTimeAsSelectedByUser.Date == this.VisibleDays.LastVisibleDay.Date &&
					 this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.FirstVisibleDay.Date )
				{
					SelectedTimeSlotRange selectedRange = 
						new SelectedTimeSlotRange( this, this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser, 
						this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddMinutes( ( int )this.TimeSlotInterval - 1 ) );

					selectedRange.OffsetStartAndEndDates( -1 );

					DateTime date = selectedRange.SelectionDateStart;

					if ( date < this.CalendarInfo.MinDate.Date )
						return false;

					DayOfWeek dayOfWeek = this.CalendarInfo.DaysOfWeek[date.DayOfWeek];

					if ( !dayOfWeek.Visible || !dayOfWeek.Enabled )
						return false;

					// Fire BeforeTimeSlotSelectionChanged event
					//
					BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(
						this.selectedTimeSlotRange, selectedRange );

					this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );

					if ( !args.Cancel )
					{
						this.ScrollVisibleDays( false, false, false );

						this.selectedTimeSlotRange = selectedRange;

						this.InvalidateDayArea( true );
						this.ControlUIElement.GetDescendant( typeof( MainUIElement ) ).VerifyChildElements( true );

						TimeSlotUIElement tse = this.TimeSlotFromDateAndIndex( 
							this.SelectedTimeSlotRange.StartDateTimeAsSelectedByUser.Date,
							this.SelectedTimeSlotRange.StartDateTimeSlotIndexAsSelectedByUser );

						if ( tse != null )
							this.timeSlotPivot = ( SelectableTimeSlot )tse.SelectableItem;

						if ( this.VisibleDays.IndexOf( date ) >= 0 )
							this.EnsureColumnInView( date, this.ActiveOwner, false );

						// Fire AfterTimeSlotSelectionChanged event
						//
						this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
					}
					else
						return false;
				}
				else
				{
					if ( this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.FirstVisibleDay.Date )
					{
						// we are at the first visible day so we need to be sure that the end selection point
						// is adjusted to point to the previous visible column. To accomplish this we need to first
						// scroll the visible days by a single day.
						//
						if ( this.VisibleDays.FirstVisibleDay.Date <= this.CalendarInfo.MinDate )
							return false;

						DateTime date = this.VisibleDays.FirstVisibleDay.Date;

						// OnOrAfter is used here too, so this only checks that the first visible
						// day itself is selectable before scrolling back.
						this.CalendarInfo.GetClosestSelectableDate( date, ClosestDayToReturn.OnOrAfter, ref date );

						// If the closest selectable date is not the first visible day, don't scroll any more.
						//
						if ( date.Date != this.VisibleDays.FirstVisibleDay.Date.Date )
							return false;

						this.ScrollVisibleDays( false, false, false );

						this.InvalidateDayArea( true );
						this.ControlUIElement.GetDescendant( typeof( MainUIElement ) ).VerifyChildElements( true );      
					}

					TimeSlotUIElement tse = this.TimeSlotFromDateAndIndex( 
						this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddDays( -1 ).Date,
						this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser );

					if ( tse != null )
					{
						SelectableTimeSlot selTimeSlot = ( SelectableTimeSlot )tse.SelectableItem;

						if ( selTimeSlot != null )
						{
							ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
							strategy.ProcessKeyBoardItem( selTimeSlot, shift, control );
						}
					}
				}
			}
			#endregion Shift Key Code
			else    // without shift key
			{
				// save away the existing selection range and generate a new one 
				// using the offset date/time where we may adjust the days in the
				// new range since the time may change if the start or end doesn't
				// fall within the logical day extent for that day
				SelectedTimeSlotRange newRange = this.selectedTimeSlotRange.Clone();
				newRange.OffsetStartAndEndDates( -1 );
				DateTime date = newRange.SelectionDateStart;
				
				int offset = -1;

				// Backward mirror: an unselectable day moves the range to the previous selectable
				// day, and the offset is negative.
				if ( !this.CalendarInfo.IsDateSelectable( date ) )
				{
					DateTime adjustedDate = date;
					this.CalendarInfo.GetClosestSelectableDate( adjustedDate, 
						ClosestDayToReturn.Before, ref adjustedDate );
					offset += ( int )adjustedDate.Subtract( date ).TotalDays; 

					newRange.OffsetStartAndEndDates( offset + 1 );
				}

				if ( date < this.CalendarInfo.MinDate.Date )
					return false;

				// Fire BeforeTimeSlotSelectionChanged event
				//
				BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(
					this.selectedTimeSlotRange, newRange );

				FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );

				if ( !args.Cancel )
				{
					// If selected range lies outside the visible days,
					// scroll to prevent message boxes from causing unexpected scrolling
					if ( this.SelectedTimeSlotRange.StartDateTime.Date == this.VisibleDays.FirstVisibleDay.Date )
					{
						this.ScrollVisibleDays( false, false, false );
					}
					else if ( !this.VisibleDays.Exists( date ) )
					{
						this.ScrollVisibleDays( false, false, false );
					}

					// End selection
					this.selectedTimeSlotRange = newRange;

					if ( this.timeSlotPivot != null )
						this.timeSlotPivot.OffsetTimeSlot( offset );

					if ( this.VisibleDays.IndexOf( date ) >= 0 )
						this.EnsureColumnInView( date, this.ActiveOwner, false );

					// Fire AfterTimeSlotSelectionChanged event
					//
					this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
				}
				else
				{
					return false;
				}
			}

			this.ControlUIElement.DirtyChildElements( false );
			this.ControlUIElement.Invalidate( true );

			if ( !this.IsInitializing
				&& !this.IsUpdating
				)
				this.Update();

			return true;
		}

		#endregion PerformActionSameTimeSlotPreviousDay
	
			#region PerformActionWorkingHourTimeSlot
	
		/// <summary>
		/// Selects one slot at the work day start or end of the selected start date's weekday. No
		/// before or after selection events are fired here.
		/// </summary>
		private bool PerformActionWorkingHourTimeSlot( bool firstWorkingHour, bool shift, bool control )
		{
			DateTime newDateTime;

			DateTime selectedDate		= this.SelectedTimeSlotRange.StartDateTime;
			DayOfWeek selectedDayOfWeek	= this.CalendarInfo.DaysOfWeek[selectedDate.DayOfWeek];

			if ( firstWorkingHour )
				newDateTime = new DateTime( selectedDate.Year, selectedDate.Month, selectedDate.Day,
					selectedDayOfWeek.WorkDayStartTime.Hour, selectedDayOfWeek.WorkDayStartTime.Minute, 0 );
			else
				newDateTime = new DateTime( selectedDate.Year, selectedDate.Month, selectedDate.Day,
					selectedDayOfWeek.WorkDayEndTime.Hour, selectedDayOfWeek.WorkDayEndTime.Minute, 0 );

			this.selectedTimeSlotRange = 
				new SelectedTimeSlotRange( this, newDateTime,
				newDateTime.AddMinutes( ( int )this.TimeSlotInterval - 1 ) );

			int startDateTimeSlotIndex = this.SelectedTimeSlotRange.StartDateTimeSlotIndex;

			// A repaint is forced only when no scroll happened, since a scroll presumably repaints
			// on its own.
			if ( !this.EnsureTimeSlotVisible( startDateTimeSlotIndex, false ) )
			{
				this.InvalidateDayArea( true );
				this.ControlUIElement.GetDescendant( typeof( MainUIElement ) ).Invalidate( true );
			}

			return true;
		}

		#endregion PerformActionWorkingHourTimeSlot
	
			#region PerformActionPageUp
	
		private bool PerformActionPageUp( bool shift, bool control )
		{
			// A page is the number of slots currently visible. The sign gives the direction.
			this.ScrollBy( -1 * this.TotalVisibleTimeSlots );
			return true;
		}

		#endregion PerformActionPageUp
	
			#region PerformActionPageDown
	
		private bool PerformActionPageDown( bool shift, bool control )
		{
			this.ScrollBy( this.TotalVisibleTimeSlots );
			return true;
		}

		#endregion PerformActionPageDown

		#endregion Private Methods
	}
}
