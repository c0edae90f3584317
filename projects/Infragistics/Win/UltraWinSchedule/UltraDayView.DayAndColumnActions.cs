/*
 * Handles keyboard and drag actions for the day view. Arrow-style actions move the selected
 * visible days or logical columns (date and owner pairs, laid out by the grouping style), or shift
 * the selected time slot range, and scroll the view when the move passes an edge. Other methods
 * delete the selected appointments, add and remove copies while a drag has its copy key held,
 * rebuild the visible days from the selected date ranges, and find time slot elements in the UI
 * tree. The methods share the selection fields: pivot, first and last selected day,
 * selectedTimeSlotRange, timeSlotPivot and appointmentDragData. Movement methods scroll first,
 * then rebase their indices, then change the selection, and only then dirty and repaint the UI.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A control that displays and manages appointments in days.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
		#region Private Methods

		#region PerformActionKeyDay

		/// <summary>
		/// Moves the day selection one visible day forward and always returns true. When the
		/// selection already ends on the last visible day, it scrolls forward before moving, so the
		/// target day exists in VisibleDays.
		/// </summary>
		private bool PerformActionNextVisibleDay( bool shift, bool control )
		{
			if ( shift )
			{
				// Every visible day is selected, starting at the first one, so extending is not
				// possible. After the scroll, the selection, pivot and both ends collapse to the
				// single new first visible day.
				if (this.SelectedVisibleDays.Count == this.VisibleDays.Count
					&& this.firstVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
				{
					this.ScrollVisibleDays( true, false, false );
					this.SelectedVisibleDays.Clear();
					this.SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
					this.visibleDayPivot = this.VisibleDays.FirstVisibleDay;
					this.firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
					this.lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
				}
				else
				{
					// If we are selecting the last day then we need to
					// scroll and adjust the pivot day and first/last days
					// selected.
					//
					if (this.lastVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
					{
						// Positions are captured before the scroll because the rebased entries are
						// read back by position. With five visible days, pivot at index 2 and last
						// selected at 4, the scroll leaves the pivot at VisibleDays[1] and the
						// last at [3].
						int oldPivotIndex = this.VisibleDays.GetIndexOf(this.visibleDayPivot);
						int oldStartIndex = this.VisibleDays.GetIndexOf( this.firstVisibleDaySelected );
						int oldLastIndex = this.VisibleDays.GetIndexOf( this.lastVisibleDaySelected );

						this.ScrollVisibleDays(true, false, false);

						this.visibleDayPivot = this.VisibleDays[oldPivotIndex - 1];
						this.firstVisibleDaySelected = this.VisibleDays[oldStartIndex - 1];
						this.lastVisibleDaySelected = this.VisibleDays[oldLastIndex - 1];

						// all the children have changed so we should force all of them
						this.InvalidateAllDayEventArea(true, true);                        
					}

					// Target is the day after the last selected. After the rebasing above, index 3
					// + 1 = 4 is still in range.
					VisibleDay nextDay = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) + 1];

					// The contiguous strategy receives the target day with the shift and control
					// flags and decides how the selection and pivot change.
					ISelectionStrategy strategy = new SelectionStrategyContiguous(this);
					strategy.ProcessKeyBoardItem(nextDay, shift, control);
				}
			}
			//user has reached the end of the visible days in the ultraday view and needs to scroll
			else if (this.lastVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
			{
				// No shift and already at the right edge: scroll forward and select only the new
				// last visible day, resetting pivot and both ends to it.
				this.ScrollVisibleDays( true, false, false );
				this.SelectedVisibleDays.Clear();
				this.SelectedVisibleDays.Add(this.VisibleDays.LastVisibleDay);
				this.visibleDayPivot = this.VisibleDays.LastVisibleDay;
				this.firstVisibleDaySelected = this.VisibleDays.LastVisibleDay;
				this.lastVisibleDaySelected = this.VisibleDays.LastVisibleDay;
			}
			else
			{
				// No shift and not at the edge: the next day is the one after the last selected,
				// and the strategy turns it into the new selection.
				VisibleDay nextDay = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) + 1];

				ISelectionStrategy strategy = new SelectionStrategyContiguous(this);
				strategy.ProcessKeyBoardItem(nextDay, shift, control);
			}

			// Marks child elements for rebuilding. An immediate Update is skipped during
			// initialization or a batch update, so those repaint later.
			this.UIElement.DirtyChildElements();

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}

		/// <summary>
		/// Mirror of PerformActionNextVisibleDay that moves backward and scrolls back at the left
		/// edge. It also always returns true.
		/// </summary>
		private bool PerformActionPreviousVisibleDay( bool shift, bool control )
		{
			if ( shift )
			{
				// All visible days are selected and the first selected equals the last visible
				// day. After scrolling back, everything collapses to the first visible day.
				if (this.SelectedVisibleDays.Count == this.VisibleDays.Count
					&& this.firstVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
				{
					this.ScrollVisibleDays( false, false, false );
					this.SelectedVisibleDays.Clear();
					this.SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
					this.visibleDayPivot = this.VisibleDays.FirstVisibleDay;
					this.firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
					this.lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
				}
				else
				{
					// If we are selecting the first day then we need to
					// scroll back and adjust the pivot day and first/last days
					// selected.
					//
					if (this.lastVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
					{
						// Indices are taken before scrolling back and read at +1 afterwards.
						// Example: pivot at 2 and last selected at 0 become VisibleDays[3] and
						// [1], so the target at index 0 below is valid.
						int oldPivotIndex = this.VisibleDays.GetIndexOf(this.visibleDayPivot);
						int oldStartIndex = this.VisibleDays.GetIndexOf( this.firstVisibleDaySelected );
						int oldLastIndex = this.VisibleDays.GetIndexOf( this.lastVisibleDaySelected );

						this.ScrollVisibleDays(false, false, false);

						this.visibleDayPivot = this.VisibleDays[oldPivotIndex + 1];
						this.firstVisibleDaySelected = this.VisibleDays[oldStartIndex + 1];
						this.lastVisibleDaySelected = this.VisibleDays[oldLastIndex + 1];

						// all the children have changed so we should force all of them
						this.InvalidateAllDayEventArea(true, true);                        
					}

					// Target is the day before the last selected. lastVisibleDaySelected is the
					// moving end of the selection even when moving backward.
					VisibleDay nextDay = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) - 1];

					ISelectionStrategy strategy = new SelectionStrategyContiguous(this);
					strategy.ProcessKeyBoardItem(nextDay, shift, control);
				}
			}
			//user has reached the start of the visible days in the ultradayview and needs to scroll back
			else if (this.lastVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
			{
				// No shift and at the left edge: scroll back and select only the first visible
				// day.
				this.ScrollVisibleDays( false, false, false );
				this.SelectedVisibleDays.Clear();
				this.SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
				this.visibleDayPivot = this.VisibleDays.FirstVisibleDay;
				this.firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
				this.lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
			}
			else
			{
				// No shift and not at the edge: step one day back from the last selected.
				VisibleDay nextDay = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) - 1];

				ISelectionStrategy strategy = new SelectionStrategyContiguous(this);
				strategy.ProcessKeyBoardItem(nextDay, shift, control);
			}

			this.UIElement.DirtyChildElements();

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}
		#endregion //PerformActionKeyDay

		#region PerformActionDeleteSelectedAppointments

		/// <summary>
		/// Returns false, with nothing deleted, when nothing is selected, every selected
		/// appointment is locked, the Before event is cancelled, or the user does not answer Yes.
		/// Otherwise it returns true.
		/// </summary>
		private bool PerformActionDeleteSelectedAppointments( bool shift, bool control )
		{
			if ( this.CalendarInfo.SelectedAppointments.Count < 1 )
				return false;

			// Works on a fixed array of the selection, so the deletion loop below does not
			// enumerate a collection that changes while appointments are removed.
			Appointment[] selectedAppts = new Appointment[this.CalendarInfo.SelectedAppointments.Count];
			this.CalendarInfo.SelectedAppointments.CopyTo( selectedAppts, 0 );

			// Counts unlocked appointments. Only these are deleted, and the count goes into the
			// prompt: three selected with one locked gives a message about 2.
			int unlockedAppts = 0;
			for ( int i = 0; i < selectedAppts.GetLength( 0 ); i++ )
			{
				if ( !selectedAppts[i].LockedResolved )
					unlockedAppts++;
			}

			if ( unlockedAppts == 0 )
				return false;

			BeforeAppointmentsDeletedEventArgs e = new BeforeAppointmentsDeletedEventArgs( selectedAppts, true );

			// Only prompt when at least one appointment is not part of a recurrence.
			bool allRecurring = true;
			// The prompt defaults to on when at least one appointment has no recurring root.
			// Handlers of the Before event may change DisplayPromptMsg or set Cancel.
			for ( int i = 0; i < selectedAppts.GetLength( 0 ); i++ )
			{
				if ( selectedAppts[i].RecurringAppointmentRoot == null )
				{
					allRecurring = false;
					break;
				}
			}

			e.DisplayPromptMsg = !allRecurring;

			this.FireEvent( DayViewEventIds.BeforeAppointmentsDeleted, e );

			// Ignore this method call if it has been cancelled.
			//
			if ( e.Cancel == false )
			{
				if ( e.DisplayPromptMsg )
				{
					// The resource string is formatted with the unlocked count.
					string message = Infragistics.Shared.SR.GetString( "DeleteSelectedDay", unlockedAppts.ToString() );
					string caption = Infragistics.Shared.SR.GetString( "LDR_UltraDayView_DeleteAppointmentsCaption" );

					NativeWindowMethods.Beep();

					// The default button is the second one (No), so pressing Enter or closing the
					// box aborts the delete.
					if ( UltraMessageBoxManager.Show( message, caption,
						System.Windows.Forms.MessageBoxButtons.YesNo,
						System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2 ) != DialogResult.Yes )
					{
						return false;
					}
				}

				// Locked appointments are skipped. An occurrence whose root carries a Recurrence
				// removes the whole series through DeleteRecurringAppointment, and every other
				// appointment is removed from the collection directly.
				foreach ( Appointment appointment in selectedAppts )
				{
					if ( appointment.LockedResolved == false )
					{
						// force the entire set of recurring appointments to be deleted
						//
						if ( appointment.RecurringAppointmentRoot != null &&
							 appointment.RecurringAppointmentRoot.Recurrence != null )
						{
							this.CalendarInfo.DeleteRecurringAppointment( appointment );
						}
						else
						{
							this.CalendarInfo.Appointments.Remove( appointment );
						}
					}
				}

				// Fires once for the whole batch, however many appointments were removed.
				this.FireEvent( DayViewEventIds.AfterAppointmentsDeleted, new EventArgs() );

				this.UIElement.DirtyChildElements();
                
				return true;
			}

			return false;
		}
		#endregion //PerformActionDeleteSelectedAppointments

		#region PerformActionNextColumn
        
		/// <summary>
		/// Moves to the next logical column, a date and owner pair whose order depends on
		/// groupingStyle. At the last column it scrolls forward first. Returns false when the
		/// scroll does not move the first visible day.
		/// </summary>
		private bool PerformActionNextColumn( bool shift, bool control )
		{
			Owner currentOwner = this.ActiveOwner;

			// The current column is found from the last selected day and the active owner.
			int currentColumnIndex = this.GetLogicalColumnIndex( lastVisibleDaySelected.Date, currentOwner );

			// If we are at the last column, then scroll the dayview forward.
			if ( currentColumnIndex == this.LogicalColumnCount - 1 )
			{
				// The first visible date is recorded so a scroll that had no effect can be
				// detected and reported as false.
				DateTime preScrollDate = this.VisibleDays.FirstVisibleDay.Date;

				this.ScrollVisibleDays( true, false, false );

				// If the date didn't change, we're done.
				if ( preScrollDate == this.VisibleDays.FirstVisibleDay.Date )
					return false;

				// Rebases the index so the increment below lands at the same place after the
				// scroll. With no grouping and 5 columns, 3 becomes 4, the last column. With
				// OwnerWithinDate, 3 days by 2 owners: 6-3=3, then 4, the first owner of the last
				// date. With DateWithinOwner, 2 owners by 3 days: 6-4=2, then 3, the first date of
				// the last owner.
				switch ( this.groupingStyle )
				{
					case DayViewGroupingStyle.NoGrouping:
						currentColumnIndex = this.LogicalColumnCount - 2;
						break;

					case DayViewGroupingStyle.OwnerWithinDate:
						currentColumnIndex = this.LogicalColumnCount - ( 1 + this.LogicalOwnerCount );
						break;

					case DayViewGroupingStyle.DateWithinOwner:
						currentColumnIndex = this.LogicalColumnCount - ( 1 + this.VisibleDays.Count );
						break;
				}
			}

			// Get the next logical column and its owner/date.
			currentColumnIndex++;
			// Owner and date are both read from the new column index.
			Owner owner = this.GetOwnerAtLogicalColumn( currentColumnIndex );
			DateTime targetDate = this.GetDateAtLogicalColumn( currentColumnIndex );

			// If we're grouping, ensure that the active owner is an owner for a date and
			// not just a divisional owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping &&
				owner != currentOwner )
				this.ActiveOwner = owner;

			// Scrolls the target date and active owner column into view if needed.
			this.EnsureColumnInView( targetDate, this.ActiveOwner, false );

			// The day is selected only when it is not already selected. Moving between owners on
			// the same date under OwnerWithinDate therefore changes only ActiveOwner.
			if ( !this.SelectedVisibleDays.Exists( targetDate ) )
			{
				VisibleDay nextDay = this.VisibleDays[targetDate];

				ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
				strategy.ProcessKeyBoardItem( nextDay, false, false );
			}

			this.UIElement.DirtyChildElements();

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}
		#endregion //PerformActionNextColumn

		#region PerformActionPreviousColumn
		/// <summary>
		/// Mirror of PerformActionNextColumn that moves one logical column back and scrolls back at
		/// column 0.
		/// </summary>
		private bool PerformActionPreviousColumn( bool shift, bool control )
		{
			Owner currentOwner = this.ActiveOwner;

			int currentColumnIndex = this.GetLogicalColumnIndex( lastVisibleDaySelected.Date, currentOwner );

			// If we are at the left most column, then scroll the dayview backward.
			if ( currentColumnIndex == 0 )
			{
				DateTime preScrollDate = this.VisibleDays.FirstVisibleDay.Date;

				this.ScrollVisibleDays( false, false, false );

				// If the date didn't change, we're done.
				if ( preScrollDate == this.VisibleDays.FirstVisibleDay.Date )
					return false;

				// Rebases before the decrement below. With no grouping, 1 becomes 0, the first
				// column. With OwnerWithinDate, the result is LogicalOwnerCount-1, the last owner
				// of the first date. With DateWithinOwner, it is VisibleDays.Count-1, the last
				// date of the first owner.
				switch ( this.groupingStyle )
				{
					case DayViewGroupingStyle.NoGrouping:
						currentColumnIndex = 1;
						break;
						
					case DayViewGroupingStyle.OwnerWithinDate:
						currentColumnIndex = this.LogicalOwnerCount;
						break;
					
					case DayViewGroupingStyle.DateWithinOwner:
						currentColumnIndex = this.VisibleDays.Count;
						break;
				}
			}

			// Get the next logical column and its owner/date.
			currentColumnIndex--;
			Owner owner = this.GetOwnerAtLogicalColumn( currentColumnIndex );
			DateTime targetDate = this.GetDateAtLogicalColumn( currentColumnIndex );

			// If we're grouping, ensure that the active owner is an owner for a date and
			// not just a divisional owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping &&
				owner != currentOwner )
				this.ActiveOwner = owner;

			this.EnsureColumnInView( targetDate, this.ActiveOwner, false );

			if ( !this.SelectedVisibleDays.Exists( targetDate ) )
			{
				VisibleDay nextDay = this.VisibleDays[targetDate];

				ISelectionStrategy strategy = new SelectionStrategyContiguous( this );
				strategy.ProcessKeyBoardItem( nextDay, false, false );
			}

			this.UIElement.DirtyChildElements();

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}
		#endregion //PerformActionPreviousColumn

		#region PerformActionSameTimeSlotNextColumn

		/// <summary>
		/// Moves the selected time slot range to the next column, keeping its times of day, and
		/// returns false when scrolling fails or the Before event is cancelled. The column is found
		/// from the selection end date.
		/// </summary>
		private bool PerformActionSameTimeSlotNextColumn( bool shift, bool control )
		{
			DateTime selectionDateEnd = this.SelectedTimeSlotRange.SelectionDateEnd;
			Owner currentOwner = this.ActiveOwner;

			int currentColumnIndex = this.GetLogicalColumnIndex( selectionDateEnd, currentOwner );

			// If we are at the last column, then scroll the dayview forward.
			if ( currentColumnIndex >= this.LogicalColumnCount - 1 )
			{
				DateTime preScrollDate = this.VisibleDays.FirstVisibleDay.Date;

				this.ScrollVisibleDays( true, false, false );

				// If the date didn't change, we're done.
				if ( preScrollDate == this.VisibleDays.FirstVisibleDay.Date )
					return false;

				switch ( this.groupingStyle )
				{
					case DayViewGroupingStyle.NoGrouping:
						currentColumnIndex = this.LogicalColumnCount - 2;
						break;

					case DayViewGroupingStyle.OwnerWithinDate:
						currentColumnIndex = this.LogicalColumnCount - ( 1 + this.LogicalOwnerCount );
						break;

					case DayViewGroupingStyle.DateWithinOwner:
						currentColumnIndex = this.LogicalColumnCount - ( 1 + this.VisibleDays.Count );
						break;
				}
			}

			// Get the next logical column and its owner/date.
			currentColumnIndex++;
			Owner owner = this.GetOwnerAtLogicalColumn( currentColumnIndex );
			DateTime targetDate = this.GetDateAtLogicalColumn( currentColumnIndex );
			// Day distance from the selection end to the target column's date. A move to another
			// owner on the same date gives 0, so the range stays the same and no selection events
			// fire.
			int offsetDays = targetDate.Subtract( selectionDateEnd ).Days;

			// If we're grouping, ensure that the active owner is an owner for a date and
			// not just a divisional owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping &&
				owner != currentOwner )
				this.ActiveOwner = owner;

			this.EnsureColumnInView( targetDate, this.ActiveOwner, false );

			// Runs before the clone, so a range that spans days no longer visible has already
			// collapsed to one slot when it is offset.
			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			// The shift is applied to a clone, so handlers of the Before event see both the
			// current and the proposed range, and cancelling leaves the current one untouched.
			SelectedTimeSlotRange newSelectedTimeSlotRange = this.selectedTimeSlotRange.Clone();
			newSelectedTimeSlotRange.OffsetStartAndEndDates( offsetDays );

			if ( newSelectedTimeSlotRange.StartDateTime != this.selectedTimeSlotRange.StartDateTime ||
				 newSelectedTimeSlotRange.EndDateTime != this.selectedTimeSlotRange.EndDateTime )
			{
				BeforeTimeSlotSelectionChangedEventArgs e =
					new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, newSelectedTimeSlotRange );

				this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, e );

				// Make sure someone didn't cancel the current pending operation.
				if ( e.Cancel == false )
				{
					// The pivot slot moves by the same whole-day offset as the range start. This
					// keeps later shift-extensions anchored on the moved selection.
					TimeSpan daysToOffset = newSelectedTimeSlotRange.StartDateTime.Date - this.selectedTimeSlotRange.StartDateTime.Date;

					if ( daysToOffset.Days != 0 )
					{
						if ( this.timeSlotPivot != null )
							this.timeSlotPivot.OffsetTimeSlot( daysToOffset.Days );
					}

					// The new range replaces the old one only after the Before event was not
					// cancelled.
					this.selectedTimeSlotRange = newSelectedTimeSlotRange;

					// Fire the AfterTimeSlotSelectionChanged 
					this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
				}
				else // operation cancelled
				{
					// A cancelled move returns false without repainting.
					return false;
				}
			}

			this.UIElement.DirtyChildElements();

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}
		#endregion //PerformActionSameTimeSlotNextColumn

		#region PerformActionSameTimeSlotPreviousColumn
		/// <summary>
		/// Mirror of PerformActionSameTimeSlotNextColumn that moves one column back. It also moves
		/// the range's selection date and dirties child elements with the true flag.
		/// </summary>
		private bool PerformActionSameTimeSlotPreviousColumn( bool shift, bool control )
		{
			DateTime selectionDateEnd = this.SelectedTimeSlotRange.SelectionDateEnd;
			Owner currentOwner = this.ActiveOwner;

			int currentColumnIndex = this.GetLogicalColumnIndex( selectionDateEnd, currentOwner );

			// If we are at the left most column, then scroll the dayview backward.
			if ( currentColumnIndex < 1 )
			{
				DateTime preScrollDate = this.VisibleDays.FirstVisibleDay.Date;

				this.ScrollVisibleDays( false, false, false );

				// If the date didn't change, we're done.
				if ( preScrollDate == this.VisibleDays.FirstVisibleDay.Date )
					return false;

				switch ( this.groupingStyle )
				{
					case DayViewGroupingStyle.NoGrouping:
						currentColumnIndex = 1;
						break;
						
					case DayViewGroupingStyle.OwnerWithinDate:
						currentColumnIndex = this.LogicalOwnerCount;
						break;
					
					case DayViewGroupingStyle.DateWithinOwner:
						currentColumnIndex = this.VisibleDays.Count;
						break;
				}
			}

			// Get the next logical column and its owner/date.
			currentColumnIndex--;
			Owner owner = this.GetOwnerAtLogicalColumn( currentColumnIndex );
			DateTime targetDate = this.GetDateAtLogicalColumn( currentColumnIndex );
			// Usually negative here: a target one day earlier than the selection end gives -1.
			int offsetDays = targetDate.Subtract( selectionDateEnd ).Days;

			// If we're grouping, ensure that the active owner is an owner for a date and
			// not just a divisional owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping &&
				owner != currentOwner )
				this.ActiveOwner = owner;

			this.EnsureColumnInView( targetDate, this.ActiveOwner, false );

			this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

			SelectedTimeSlotRange newSelectedTimeSlotRange = this.selectedTimeSlotRange.Clone();
			newSelectedTimeSlotRange.OffsetStartAndEndDates( offsetDays );

			if ( newSelectedTimeSlotRange.StartDateTime != this.selectedTimeSlotRange.StartDateTime ||
				 newSelectedTimeSlotRange.EndDateTime != this.selectedTimeSlotRange.EndDateTime )
			{
				BeforeTimeSlotSelectionChangedEventArgs e =
					new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, newSelectedTimeSlotRange );

				this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, e );

				// Make sure someone didn't cancel the current pending operation.
				if ( e.Cancel == false )
				{
					TimeSpan daysToOffset = newSelectedTimeSlotRange.StartDateTime.Date - this.selectedTimeSlotRange.StartDateTime.Date;

					if ( daysToOffset.Days != 0 )
					{
						if ( this.timeSlotPivot != null )
							this.timeSlotPivot.OffsetTimeSlot( daysToOffset.Days );

						// Example: a selection end on a Wednesday with daysToOffset of -1 sets the
						// selection date to Tuesday.
						newSelectedTimeSlotRange.SetSelectionDate( selectionDateEnd.AddDays( (int)daysToOffset.TotalDays ) );
					}

					this.selectedTimeSlotRange = newSelectedTimeSlotRange;

					// Fire the AfterTimeSlotSelectionChanged 
					this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs() );
				}
				else // operation cancelled
				{
					return false;
				}
			}

			this.UIElement.DirtyChildElements( true );

			if ( this.IsInitializing == false && this.IsUpdating == false )
				this.Update();

			return true;
		}
		#endregion //PerformActionSameTimeSlotPreviousColumn
        
		#region ProcessAppointmentDragControlKey
		/// <summary>
		/// Same as the two-argument overload without firing AppointmentsDragging.
		/// </summary>
		private void ProcessAppointmentDragControlKey( bool down )
		{
			this.ProcessAppointmentDragControlKey( down, false );
		}

		// Overload that optionally fires the AppointmentsDragging event.
		private void ProcessAppointmentDragControlKey( bool down, bool fireAppointmentsDragging )
		{
			// Does nothing when no appointment drag is in progress.
			if ( this.appointmentDragData == null )
				return;

			// A repeated key-down after the first one has been processed is ignored. The flag is
			// stored as the current state, so a key-up clears it and allows the next key-down
			// through.
			if ( down && this.appointmentDragData.CopyStatusChangingProcessedForKeyDown )
				return;

			this.appointmentDragData.CopyStatusChangingProcessedForKeyDown = down;
			
			if ( fireAppointmentsDragging )
			{
				// The event's target is the last time slot's date, or the all-day area drag date
				// when there is no time slot, or the drag's origin start when neither is set. The
				// owner comes from the current mouse position.
				Point pt = this.PointToClient( System.Windows.Forms.Control.MousePosition );

				DateTime? targetTimeSlotDate = this.appointmentDragData.LastTimeSlot != null ? this.appointmentDragData.LastTimeSlot.DateResolved : this.appointmentDragData.LastAllDayEventAreaDragDate;

				AppointmentsDraggingEventArgs e = null;
				DateTime selectedDate = targetTimeSlotDate.HasValue ? targetTimeSlotDate.Value :
					this.appointmentDragData.OriginStartDateTime;
				Owner selectedOwner = this.OwnerFromPoint( pt );
				
				// The event is fired in the CopyStatusChanging phase. The third argument is true
				// when the drag is over the all-day area rather than a time slot.
				bool shouldContinue = this.FireAppointmentsDraggingHelper(
					selectedDate,
					selectedOwner,
					this.appointmentDragData.LastTimeSlot == null,
					AppointmentDragPhase.CopyStatusChanging,
					out e );

				// When the helper reports that processing should stop, neither copies nor removals
				// happen.
				if ( !shouldContinue )
					return;

				// don't allow a copy if it's not allowed from the event
				if ( down && !e.AllowCopy )
					down = false;
			}

			// When a handler disallowed copying, down is false here, so this call acts as a key-up
			// and removes any copies already made.
			if ( down )
			{
				// we've already duplicated the apts
				if ( this.appointmentDragData.DuplicatedAppointments.Count > 0 )
					return;

				// insert copies of all appointments into the collection
				Appointment apptAtTime = null;
				// For each unlocked selected appointment, a copy is added at the appointment's
				// pre-drag start, end, all-day flag and owner, while the selected originals
				// continue to be dragged. The copies are kept in DuplicatedAppointments so a
				// key-up can remove them.
				foreach ( Appointment appt in this.CalendarInfo.SelectedAppointments )
				{
					if ( !appt.LockedResolved )
					{
						// The copy is made by serializing and deserializing the appointment with
						// the given binder.
						object dup = Infragistics.Shared.DisposableObject.CloneSerializableObject( appt, new Serialization.Binder() );

						apptAtTime = dup as Appointment;

						// CalendarInfo is attached after cloning.
						apptAtTime.InitCalendarInfo( this.CalendarInfo ); // set the calendarinfo after cloning to avoid the unnecessary duplication of the calendarinfo object and all its data
						// Looks up the pre-drag values recorded for this appointment. When there
						// is no match, the copy keeps the values cloned from the appointment.
						foreach ( object o in this.appointmentDragData.HoldAppointmentInfo )
						{
							if (((AppointmentInfo)o).Appt.IsSameAppointment( appt ))
							{
								apptAtTime.StartDateTime = ((AppointmentInfo)o).OriginalStartDateTime;
								apptAtTime.EndDateTime = ((AppointmentInfo)o).OriginalEndDateTime;
								apptAtTime.AllDayEvent = ((AppointmentInfo)o).OriginalAllDayEvent;
								apptAtTime.Owner = ((AppointmentInfo)o).OriginalOwner;
								break;
							}
						}

						this.appointmentDragData.DuplicatedAppointments.Add( apptAtTime );

						this.CalendarInfo.Appointments.Add( apptAtTime );
					}
				}
			}
			else
			{
				// we have the original appts in place--there is nothing to do on a mouse up
				if ( this.appointmentDragData.DuplicatedAppointments.Count < 1 )
					return;

				// remove all of the copied appointments
				foreach ( object o in this.appointmentDragData.DuplicatedAppointments )
					this.CalendarInfo.Appointments.Remove( (Appointment)o );

				// Clearing the list lets a later key-down in the same drag create copies again.
				this.appointmentDragData.DuplicatedAppointments.Clear();
			}

		}
		#endregion //ProcessAppointmentDragControlKey

		#region ReloadVisibleDays
		/// <summary>
		/// Builds the visible days from the selected date ranges.
		/// </summary>
		private void ReloadVisibleDays(bool verifySelectedTimeSlotRange, bool updateUI)
		{
			// Collects the selectable dates of every selected range in order, up to
			// MaximumVisibleDaysResolved when that value is above 0 (0 or less means no cap).
			// Example: one range of 10 days with a cap of 7 keeps the first 7 selectable dates,
			// and unselectable dates are skipped without counting.
			ArrayList datesToShow = new ArrayList();

			if ( this.SelectedDateRanges.Count > 0 )
			{
				int maxSize = this.MaximumVisibleDaysResolved;

				foreach ( DateRange dateRange in this.SelectedDateRanges )
				{
					for ( DateTime date = dateRange.StartDate; date <= dateRange.EndDate; date = date.AddDays( 1 ) )
					{
						if ( CalendarInfo.IsDateSelectable( date ) )
							datesToShow.Add(date);

						if (maxSize > 0 && datesToShow.Count >= maxSize)
							break;
					}

					if (maxSize > 0 && datesToShow.Count >= maxSize)
						break;
				}
			}

			// Falls back to the active day so at least one visible day always exists, since
			// FirstVisibleDay is read elsewhere.
			if (datesToShow.Count == 0)
				datesToShow.Add(CalendarInfo.ActiveDay.Date);

			DateTime[] dates = (DateTime[])datesToShow.ToArray(typeof(DateTime));

			this.ReloadVisibleDays(verifySelectedTimeSlotRange, updateUI, dates);
		}

		/// <summary>
		/// Replaces the visible days with the given dates and keeps only the selected days that are
		/// still visible. Does nothing when there is no AllDayEventManager.
		/// </summary>
		private void ReloadVisibleDays(bool verifySelectedTimeSlotRange, bool updateUI, DateTime[] dates)
		{
			AllDayEventManager allDayEventArea = this.AllDayEventManager;

			if ( allDayEventArea == null )
				return;

			// Any in-place appointment edit is ended before the days it belongs to are cleared.
			this.InPlaceApptEditManager.EndCurrentEdit(true, false);			

			this.VisibleDays.Clear();

			foreach( DateTime date in dates )
			{
				// InitializeVisibleDay fires once for each day, in the order of the array.
				VisibleDay day = this.VisibleDays.Add( date );
			
				this.FireEvent(DayViewEventIds.InitializeVisibleDay, new VisibleDayEventArgs(day));
			}

			// Keep only those selected visible days that are still visible.
			object[] selDatesCopy = this.SelectedVisibleDays.All;
			this.SelectedVisibleDays.Clear();

			for (int i = 0; i < selDatesCopy.Length; i++)
			{
				if (this.VisibleDays.Exists(((VisibleDay)selDatesCopy[i]).Date))
					this.SelectedVisibleDays.Add((VisibleDay)selDatesCopy[i]);
			}

			// Optionally moves the selected time slot range onto the first visible day when none
			// of its dates are visible.
			if ( verifySelectedTimeSlotRange )
				this.VerifySelectedTimeSlotRange();

			allDayEventArea.Dirty();

			// Visible days changed, so the all-day area and the time slot descriptor height must
			// be recalculated.
			this.Metrics.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
			
			if ( updateUI )
			{
				// Rebuilding and invalidation happen only when the caller asks for a UI update.
				this.UIElement.DirtyChildElements(false);
				this.UIElement.Invalidate(true);
			}
		}
		#endregion //ReloadVisibleDays

		#region RestoreAppointmentsToPreDragPositions
		/// <summary>
		/// Ends any copy state first through a key-up, removing duplicates, then moves every
		/// unlocked selected appointment back to the start, end, all-day flag and owner recorded
		/// when the drag began.
		/// </summary>
		private void RestoreAppointmentsToPreDragPositions()
		{
			// don't process any more drag events!!
			this.ProcessAppointmentDragControlKey( false );

			object[] selectedAppointments = this.CalendarInfo.SelectedAppointments.All;
			AppointmentInfo apptInfo;
			foreach ( object o in selectedAppointments )
			{
				Appointment appt = o as Appointment;

				if ( !appt.LockedResolved )
				{
					apptInfo = this.appointmentDragData.GetAppointmentInfo( appt );
					appt.StartDateTime = apptInfo.OriginalStartDateTime;
					appt.EndDateTime = apptInfo.OriginalEndDateTime;
					appt.AllDayEvent = apptInfo.OriginalAllDayEvent;
					appt.Owner = apptInfo.OriginalOwner;
				}
			}
		}
		#endregion //RestoreAppointmentsToPreDragPositions

		#region VerifySelectedTimeSlotRange
		/// <summary>
		/// Checks whether any visible day's date lies within the range's start and end dates,
		/// inclusive and ignoring times. If none does, the range is shifted by whole days onto the
		/// first visible day.
		/// </summary>
		private void VerifySelectedTimeSlotRange()
		{
			bool bOnVisibleDay = false;

			foreach ( VisibleDay day in this.VisibleDays )
			{
				// We only care about the date, not the time 
				if ( day.Date >= this.SelectedTimeSlotRange.StartDateTime.Date &&
					 day.Date <= this.SelectedTimeSlotRange.EndDateTime.Date )
				{
					bOnVisibleDay = true;
					break;
				}
			}

			if ( !bOnVisibleDay )
			{
				// Move the selected range onto the first visible day.
				TimeSpan timeDelta = this.VisibleDays.FirstVisibleDay.Date - this.SelectedTimeSlotRange.StartDateTime.Date;

				this.SelectedTimeSlotRange.OffsetStartAndEndDates( timeDelta.TotalDays );
			}
		}
		#endregion //VerifySelectedTimeSlotRange

		#region SetDefaultSelectedTimeSlotRange
		/// <summary>
		/// Builds the default range from the work day start of the first visible day's weekday, one
		/// slot long and ending one second early. Example: an 8:00 start with a 30 minute interval
		/// gives 8:00:00 to 8:29:59.
		/// </summary>
		private void SetDefaultSelectedTimeSlotRange()
		{
			DateTime visibleStartDate = this.VisibleDays.FirstVisibleDay.Date;

			DayOfWeek dow = CalendarInfo.DaysOfWeek[visibleStartDate.DayOfWeek];

			// Only the hour and minute are carried, on the first day of year 1.
			DateTime workDayStartTimeResolved = new DateTime( 1, 1, 1, 
				dow.WorkDayStartTime.Hour, dow.WorkDayStartTime.Minute, 0 );

			int timeSlotInMinutes = (int)this.TimeSlotInterval;
			DateTime selEndResolved = workDayStartTimeResolved.AddSeconds( timeSlotInMinutes * 60 - 1 );
			
			this.selectedTimeSlotRange =
				new SelectedTimeSlotRange( this, workDayStartTimeResolved, selEndResolved );
		}
		#endregion //SetDefaultSelectedTimeSlotRange
		
		#region TimeSlotFromDateAndIndex
		/// <summary>
		/// Looks up the time slot for the active owner.
		/// </summary>
		private TimeSlotUIElement TimeSlotFromDateAndIndex( DateTime targetDate, int targetTimeSlotIndex )
		{
			return this.TimeSlotFromDateAndIndex( targetDate, targetTimeSlotIndex, ActiveOwner );
		}

		/// <summary>
		/// Walks the UI tree for the time slot element with the given index on the given date and
		/// owner. Returns null when the main element or day area is missing, or when no element
		/// matches.
		/// </summary>
		private TimeSlotUIElement TimeSlotFromDateAndIndex( DateTime targetDate, int targetTimeSlotIndex,
			Owner owner )
		{
			DayAreaUIElement dayAreaElement = null;
			
			// If we're grouping, then locate the cell for the owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping )
			{
				MainUIElement mainElement =
					this.UIElement.GetDescendant( typeof( MainUIElement ) ) as MainUIElement;

				if ( mainElement == null )
					return null;

				foreach ( UIElement element in mainElement.ChildElements )
				{
					GroupUIElement groupElement = element as GroupUIElement;

					if ( groupElement != null )
					{
						if ( this.groupingStyle == DayViewGroupingStyle.DateWithinOwner )
						{
							// Find the group element for the owner.
							if ( groupElement.FirstColumnOwner == owner )
							{
								dayAreaElement = groupElement.GetDescendant( typeof( DayAreaUIElement ) ) as DayAreaUIElement;
								break;
							}
						}
						else
						{
							if ( groupElement.FirstColumnDate == targetDate )
							{
								dayAreaElement = groupElement.GetDescendant( typeof( DayAreaUIElement ) ) as DayAreaUIElement;
								break;
							}
						}
					}
				}
			}

			// Without grouping, or when no group matched, the first day area found under the
			// control is used.
			if ( dayAreaElement == null )
				dayAreaElement = this.UIElement.GetDescendant( typeof( DayAreaUIElement ) ) as DayAreaUIElement;

			if ( dayAreaElement == null )
				return null;

			DayUIElement dayElement = null;
			for ( int i = 0; i < dayAreaElement.ChildElements.Count; i++ )
			{
				dayElement = dayAreaElement.ChildElements[i] as DayUIElement;
				
				if ( dayElement != null )
				{
					// The owner is checked only under OwnerWithinDate, where one day area holds
					// days for several owners. The day itself matches on date alone.
					if ( this.groupingStyle != DayViewGroupingStyle.OwnerWithinDate ||
						dayElement.Owner == owner )
					{
						if ( dayElement.Date == targetDate.Date )
						{
							TimeSlotUIElement timeSlotElement = null;
							for ( int j = 0; j < dayElement.ChildElements.Count; j++ )
							{
								timeSlotElement = dayElement.ChildElements[j] as TimeSlotUIElement;
								
								if ( timeSlotElement != null && timeSlotElement.TimeSlotIndex ==
									targetTimeSlotIndex )
								{
									return timeSlotElement;
								}
							}
						}
					}
				}
			}

			return null;
		}
		#endregion //TimeSlotFromDateAndIndex
		
		#region VerifyAllDaysInSelectedTimeSlotRangeVisible
		/// <summary>
		/// Walks one day at a time from the selection start date to the end date. At the first day
		/// that is not visible, it collapses the range to a single slot from the current start,
		/// keeps the selection date, and stops.
		/// </summary>
		private void VerifyAllDaysInSelectedTimeSlotRangeVisible()
		{
			DateTime dt = this.SelectedTimeSlotRange.SelectionDateStart;

			while ( dt <= this.SelectedTimeSlotRange.EndDateTime.Date )
			{
				if ( !this.VisibleDays.Exists(dt) )
				{
					object selectionDate = selectedTimeSlotRange.SelectionDateStart;

					// The new end is the interval minus one minute after the start: with a 30
					// minute interval, 9:00 becomes 9:00 to 9:29.
					this.selectedTimeSlotRange = new SelectedTimeSlotRange(this, 
						selectedTimeSlotRange.StartDateTime,
						selectedTimeSlotRange.StartDateTime.AddMinutes((int)this.TimeSlotInterval - 1));

					this.selectedTimeSlotRange.SetSelectionDate(selectionDate);

					return;
				}

				dt = dt.AddDays(1);
			}
		}

		#endregion //VerifyAllDaysInSelectedTimeSlotRangeVisible

		#endregion 
	}
}
