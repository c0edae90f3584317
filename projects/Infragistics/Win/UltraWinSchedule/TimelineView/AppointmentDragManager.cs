#region Using directives

using System;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	// Internal class for managing dragging appointments in the timeline view
	internal class AppointmentDragManager
	{
        internal class AppointmentDescriptor
        {
            DateTime		initialStart = DateTime.MinValue;
			DateTime		initialEnd   = DateTime.MinValue;
            Appointment		appointment	= null;
			bool			wasUnmodifiedOccurrence = false;

			internal AppointmentDescriptor( Appointment appointment )
			{
				this.appointment = appointment;
				this.initialStart = appointment.StartDateTime;
				this.initialEnd		= appointment.EndDateTime;
				// Only an occurrence of a recurring appointment that was not already a variance is
				// recorded, so Revert undoes just the variance created by the drag.
				if ( this.appointment.RecurringAppointmentRoot != null && !this.appointment.IsVariance )
					this.wasUnmodifiedOccurrence = true;
			} // AppointmentDescriptor

			internal void Revert(Owner initialOwner, bool revertOwner)
			{
				// Dates are restored before the owner and before UndoVariance runs.
				this.appointment.SetDateProperties(this.initialStart,
													this.initialEnd, 
													/*notify=*/true, 
													/*revert=*/true);
				if (revertOwner)
					this.appointment.Owner = initialOwner;

                if ( this.wasUnmodifiedOccurrence )
                    this.appointment.UndoVariance();
            } // Revert

			internal DateTime InitialStart { get { return this.initialStart; } }
			internal DateTime InitialEnd   { get { return this.initialEnd; } }
        } // AppointmentDescriptor

		List<AppointmentDescriptor>	appointments	= null;
		Owner						initialOwner	= null;
		Owner						lastOwner		= null;
		UltraTimelineView			control			= null;
		DateTime					initialDateTime	= DateTime.MinValue;
		DateTime					lastDateTime	= DateTime.MinValue;
		bool						wasMoved		= false;
		bool						hasCopies		= false;

		ReadOnlyAppointmentsCollection readOnlyAppointmentsCollection = null;
		ReadOnlyAppointmentsCollection copiedAppointments = null;

		bool ownerDragCancel = false;

		internal AppointmentDragManager(UltraTimelineView control)
		{
			this.control = control;
		}

		#region Public Members

		public bool IsDragging 
		{
			get { return this.appointments != null && this.appointments.Count > 0; }
		}
		#endregion //Public Members

		#region Private Members
		private ReadOnlyAppointmentsCollection CopiedAppointments
		{
			get
			{
				// The copies are created lazily in a new collection so that changes which occur
				// after the user initially starts dragging are also reflected in the copied appointments.
				if (this.readOnlyAppointmentsCollection == null)
					return null;

				if (this.copiedAppointments == null)
				{
					// This inner check repeats the outer one and never changes the outcome.
					if (this.copiedAppointments == null)
						this.copiedAppointments = new ReadOnlyAppointmentsCollection();

					foreach (Appointment original in this.readOnlyAppointmentsCollection)
					{
						// Occurrences of recurring appointments are not cloned; a null entry keeps
						// the positions aligned with the dragged appointments.
						Appointment copy = original.RecurringAppointmentRoot != null ? null : original.Clone();
						this.copiedAppointments.InternalList.Add(copy);
					}

					// Initialize the copies with the dates and owner from when the drag started
					for (int i = 0; i < this.appointments.Count; i++)
					{
						Appointment newAppointment = this.copiedAppointments[i];

						if (newAppointment == null)
							continue;

						AppointmentDescriptor context = this.appointments[i];
						newAppointment.SetDateProperties(
							context.InitialStart,
							context.InitialEnd,
							true,
							false);

						// The owner is set directly rather than through the Owner property.
						newAppointment.InternalSetOwner(this.initialOwner);
					}
				}
				return this.copiedAppointments;
			}
		}

		public DateTime LastDateTime { get { return this.lastDateTime; } }
		public Owner LastOwner { get { return this.lastOwner; } }

		#endregion //Private Accessors

		#region Methods

		public bool StartDrag(SelectedAppointmentsCollection selectedAppointments,
			Owner owner, DateTime dateTime)
		{
            if ( owner != null && owner.Locked )
                return false;

			// In certain circumstances (e.g. where the user clicks and drags in one
			// operation and where the UseEditMode property is set to false) we can
			// get here without having exited edit mode from when the mouse was down
			// so check again here
			EmbeddableEditorManager editManager = this.control.EmbeddableEditorManager;
			foreach ( Appointment app in selectedAppointments )
			{
				if (editManager.IsInEditMode(app))
				{
					// If edit mode cannot be exited, the drag does not start and no state changes.
					if ( false == editManager.ExitEditMode(false, true) )
						return false;
				}
			}

			// The appointment is being dragged, so we need to validate it's relative position
			if (!ElementUtilities.EnabledStateFromDateRange(this.control, dateTime, dateTime, true))
				return false;
						

            // Refresh the copied appointments since the appointments parameters may have changed
            this.copiedAppointments = null;

			this.wasMoved = false;
			this.hasCopies = false;
			this.initialOwner = owner;
			this.lastOwner = this.initialOwner;
			this.initialDateTime = dateTime;
			this.lastDateTime = this.initialDateTime;

			this.readOnlyAppointmentsCollection = ReadOnlyAppointmentsCollection.FromSelectedAppointmentsCollection(selectedAppointments);

			this.appointments = new List<AppointmentDescriptor>(this.readOnlyAppointmentsCollection.Count);
			foreach (Appointment app in this.readOnlyAppointmentsCollection)
			{
				this.appointments.Add(new AppointmentDescriptor(app));
			}

			// Copy mode is decided at drag start from Ctrl, and later key presses toggle it
			// through the hooked handlers.
			if ((Control.ModifierKeys & Keys.Control) != 0)
				this.hasCopies = true;

			// Removing before adding keeps exactly one KeyDown/KeyUp subscription even if a
			// previous drag was never ended; without it each drag would add another handler and
			// fire copy toggles several times.
			HookKeyDown(false);
			HookKeyDown(true);

            return true;
		}

		public void EndDrag( bool cancel)
		{
			// Owners are restored only in Separate grouping, because owners are only reassigned
			// while moving in that style.
			bool revertOwner = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

			HookKeyDown(false);

			if (cancel)
			{
				if (this.copiedAppointments != null)
					this.AddRemoveCopiedAppointments(false);

				foreach (AppointmentDescriptor desc in this.appointments)
					desc.Revert(this.initialOwner, revertOwner);

				AppointmentsCollection activities = this.control.CalendarInfo.Appointments;

				foreach (Appointment a in this.control.CalendarInfo.SelectedAppointments)
					activities.UpdateOptimizationCaches(a);

				this.control.UIElement.DirtyChildElements(true);
			}

			// The flag is captured before the state reset below so that the collection
			// notification can still be raised after capture ends.
			bool wasMoved = this.wasMoved;

			Cursor.Current = Cursors.Default;

			// readOnlyAppointmentsCollection is not cleared here, so CopiedAppointments can
			// rebuild copies from the last drag until the next StartDrag replaces it.
			this.copiedAppointments = null;
			this.appointments		= null;
			this.initialOwner		= null;
			this.wasMoved			= false;
			this.hasCopies			= false;
			this.initialDateTime	= DateTime.MinValue;
			this.lastDateTime		= this.initialDateTime;
			this.lastOwner          = this.initialOwner;

			ControlUIElementBase uiElement = this.control.UIElement as ControlUIElementBase;
			// The cast result is not checked for null; UIElement must be a ControlUIElementBase
			// here.
			uiElement.TerminateCapture();

            if (wasMoved)
            {
                AppointmentsCollection appts = this.control.CalendarInfo.Appointments;
                appts.InternalNotifyPropChange(PropertyIds.Appointment);
            }
		}

		private void HookKeyDown(bool hook)
		{
			if (hook)
			{
				this.control.KeyDown += new KeyEventHandler(this.control_KeyDown);
				this.control.KeyUp += new KeyEventHandler(this.control_KeyUp);
			}
			else
			{
				this.control.KeyDown -= new KeyEventHandler(this.control_KeyDown);
				this.control.KeyUp -= new KeyEventHandler(this.control_KeyUp);
			}
		}

		private void control_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
				this.OnControlKeyDownOrUp(true);
		}

		private void control_KeyUp(object sender, KeyEventArgs e)
		{
			// KeyUp reports the modifier state after release, so Ctrl not being set means Ctrl was
			// released.
			if (!e.Control)
				this.OnControlKeyDownOrUp(false);
		}

		private void OnControlKeyDownOrUp(bool down)
		{
			this.hasCopies = down;

			// get the owner from the point
			Point point = this.control.PointToClient(Control.MousePosition);
			Owner newOwner = this.control.OwnerFromPoint(point);

			this.AppointmentsDraggingHelper(AppointmentDragPhase.CopyStatusChanging,
									Infragistics.Win.UIActionNotification.UIAction.KeyboardControlPressed, 
									this.lastDateTime,
									newOwner);
		}

		/// <summary>
		/// Returns true if the manager "handled" the drag in the sense that it shouldn't allow testing against
		/// other drag managers.
		/// </summary>
		public bool AppointmentsDraggingHelper(AppointmentDragPhase phase,
			Infragistics.Win.UIActionNotification.UIAction action, 
			DateTime newDateTime,
			Owner newOwner)
		{
			TimelineViewAppointmentDragMode allowDrag = this.control.AppointmentDragModeResolved;

			if (allowDrag == TimelineViewAppointmentDragMode.NotAllowed)
				return false;

			// If the move point is invalid (beyond the scrollable range), we have
			// nothing more to do.
			if (!ElementUtilities.EnabledStateFromDateRange(this.control, newDateTime, newDateTime, true))
				return true;

            // Cache these values here so we don't have to keep calculating them
            bool isPrinting = (newOwner != null && newOwner.Locked);
			
            bool separateStyle = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
			// With grouping styles other than Separate, owners never count as different, so
			// appointments are not reassigned to newOwner.
			bool sameOwner = !separateStyle || this.lastOwner == newOwner;

			switch(phase)
			{
				case AppointmentDragPhase.Moving:
					// If the drag has moved to a new position, mark it as moved
					this.wasMoved = true;

					// if still in the same spot then nothing more to do
					if (newDateTime == this.lastDateTime && sameOwner )
						return true;
					break;
				case AppointmentDragPhase.Ending:
					// Nothing more to do if it hadn't been moved (and thus no results)
					if (!wasMoved)
						return true;
					break;
			}

				// fire the AppointmentsDragging event
			AppointmentsDraggingEventArgs e = new AppointmentsDraggingEventArgs(phase,
																				this.readOnlyAppointmentsCollection,
																				this.initialDateTime,
																				newDateTime,
																				this.initialOwner,
																				newOwner,
																				Control.ModifierKeys);
            // Locked owners never allow an owner change, and the result is rechecked after the
            // event in case the handler sets it back.
            e.AllowOwnerChange = allowDrag == TimelineViewAppointmentDragMode.AcrossOwners && !isPrinting;

			this.control.FireEvent(ControlWithActivityBaseEventIds.AppointmentsDragging, e);

			bool ownerChange = e.AllowOwnerChange && !isPrinting;
			bool cancel = e.Cancel;
			bool allowCopy = e.AllowCopy;

			// A drop while the pointer sits over a disallowed owner is forced to cancel, even if
			// the handler did not set Cancel.
			if (phase == AppointmentDragPhase.Ending && this.ownerDragCancel)
				cancel = true;

			if (cancel)
			{
				// EndDrag reverts the appointments and clears state; returning false reports the
				// drag as not handled.
				this.EndDrag( true );
				return false;
			}

			bool ownerChanged = false;

			switch(phase)
			{
				case AppointmentDragPhase.Beginning:
                    this.control.CalendarInfo.SelectedAppointments.ClearOtherCollections( );
					break;
				case AppointmentDragPhase.Moving:
					// The owner counts as changed only when owner changes are not allowed and the
					// pointer is over an owner that is neither the initial nor the last one. The
					// drag is then flagged so the Ending phase cancels it, and
					// lastOwner/lastDateTime are left untouched.
					ownerChanged = newOwner != this.initialOwner && newOwner != this.lastOwner && !ownerChange;

					DateTime lastDateTime = this.lastDateTime;
					Owner lastOwner = this.lastOwner;

					if (ownerChanged)
					{
						this.ownerDragCancel = true;

						Cursor.Current = Cursors.No;
						return true;
					}
					else
						this.ownerDragCancel = false;

					this.lastOwner = newOwner;
					this.lastDateTime	= newDateTime;

						// calculate how far we've moved
					TimeScaleResolution resolution = this.control.PrimaryInterval.TimeScaleResolution;
					// The delta is measured from the previous position, not the drag start, so
					// each Moving step shifts the appointments only by the increment since the
					// last one.
					TimeSpan ts = newDateTime.Subtract(lastDateTime);

					if (ts != TimeSpan.Zero || newOwner != lastOwner)
					{
						AppointmentsCollection activities = this.control.CalendarInfo.Appointments;
						for (int i = 0; i < this.readOnlyAppointmentsCollection.Count; i++)
						{
							Appointment appointment = this.readOnlyAppointmentsCollection[i];
							if (ts != TimeSpan.Zero)
							{
								DateTime start = appointment.StartDateTime;
								DateTime end = appointment.EndDateTime;

								// compute the current duration
								TimeSpan duration = end.Subtract(start);

								// now change the start date
								DateTime newStart = start.Add(ts);
								DateTime newEnd = newStart.Add(duration);

								if (appointment.AllDayEvent && resolution < TimeScaleResolution.Days)
								{
									// An all-day event dragged on a sub-day scale moves by whole
									// days from its original start, taken from the drag date
									// rather than the accumulated delta. For example, a start of
									// 3rd 00:00 dropped anywhere on the 5th gives 5th 00:00 with
									// the original duration kept.
									DateTime initialStartDate = this.appointments[i].InitialStart.Date;
									duration = this.appointments[i].InitialEnd.Subtract(this.appointments[i].InitialStart);

									int days = (int)newDateTime.Date.Subtract(initialStartDate).TotalDays;

									newStart = this.appointments[i].InitialStart.AddDays( days );
									newEnd = newStart.Add(duration);
								}

								// Each appointment keeps its own duration, so a multi-selection
								// moves together without resizing.
								appointment.SetDateProperties(newStart, newEnd, false);

								if (appointment.RecurringAppointmentRoot != null && !appointment.IsVariance)
									appointment.MakeVarianceHelper( AppointmentPropIds.StartDateTime |
																	AppointmentPropIds.EndDateTime );

								activities.UpdateOptimizationCaches(appointment);
							}

							if (!sameOwner)
								appointment.Owner = newOwner;
						}
                        activities.InternalNotifyPropChange(PropertyIds.Appointment);

						this.control.UIElement.DirtyChildElements(true);
					}
					break;

				case AppointmentDragPhase.Ending:
					// The drop args receive the cached copies, which are null if copies were never
					// requested during this drag.
					AppointmentsDragDropEventArgs eDrop = new AppointmentsDragDropEventArgs(this.readOnlyAppointmentsCollection,
																							this.copiedAppointments,
																							this.initialOwner,
																							newOwner,
																							this.hasCopies);


					// The drag ends, unhooking keys and releasing capture, before the drop event
					// fires, so handlers see the manager no longer dragging.
					this.EndDrag(false);

					this.control.FireEvent(ControlWithActivityBaseEventIds.AppointmentsDragDrop, eDrop);

					if (eDrop.ClearSelectedAppointments)
						this.control.CalendarInfo.SelectedAppointments.Clear();
					break;
				case AppointmentDragPhase.CopyStatusChanging:
					{
						// Copies are added or removed only when the Dragging handler allowed
						// copying and the owner is not locked.
						if (allowCopy && !isPrinting)
							this.AddRemoveCopiedAppointments(this.hasCopies);
					}
					break;
			}

			// unlike DBC allow the override of the cursors regardless of operation
			Cursor cursor = Cursors.Default;
            if ( ownerChanged || isPrinting )
                cursor	= Cursors.No;
            else
            {
				bool usingCopy = allowCopy && this.hasCopies;
				// Cursors set by the handler take precedence, and the control's drag cursors are
				// used otherwise.
				cursor = usingCopy ?
					e.CopyCursor == null ? this.control.DragPlusCursor : e.CopyCursor :
					e.MoveCursor == null ? this.control.DragCursor : e.MoveCursor;
            }

			Cursor.Current = cursor;
			return true;
		}
		
		// Updates the values of lastDateTime and lastOwner.
		private void UpdateLastDateTimeAndOwner( Owner newOwner, DateTime newDateTime )
		{
			this.lastOwner = newOwner;
			this.lastDateTime = newDateTime;
		}
		

		private void AddRemoveCopiedAppointments( bool add)
		{
			if (!this.IsDragging)
				return;

			// Get a copy of the appointments first to detect any changes from
			// expanded occurrences to variances
			ReadOnlyAppointmentsCollection copiedAppointments = this.CopiedAppointments;

			UltraCalendarInfo calendarInfo = this.control.CalendarInfo;
			AppointmentsCollection appointments = calendarInfo.Appointments;

			if (add)
			{
				// first set the owner property back to the initial owner
				foreach (Appointment appointment in copiedAppointments)
				{
					if (appointment != null)
						appointment.InternalSetOwner(this.initialOwner);
				}

				// now create an array containing those items that are not already
				// a member of the collection

				List<Appointment> tempList = new List<Appointment>(copiedAppointments.Count);
				foreach (Appointment appointment in copiedAppointments)
				{
					// ContainsInstance keeps a copy that is already in the collection from being
					// added twice when Ctrl is pressed repeatedly.
					if (appointment != null && !appointments.ContainsInstance(appointment) )
						tempList.Add(appointment);
				}

				Appointment[] collection = tempList.ToArray();

				calendarInfo.Appointments.AddRange(collection);
			}
			else
			{
				foreach(Appointment appointment in copiedAppointments)
				{
					if (appointment != null && appointments.ContainsInstance(appointment) )
						calendarInfo.Appointments.Remove(appointment);
				}

				// Reinitialize the copied appointments since they might be non-empty from a previous add-remove pair.
				this.copiedAppointments = null;
			}

			// We need to mark the child elements dirty since calling Appointments.Add
			// may have changed the total occurrences count as in the case where we just
			// added an overlapping recurring appointment
			this.control.UIElement.DirtyChildElements(true);

		}

		#endregion //Methods

		#region IDisposable Members

        public void Dispose()
        {
            if (this.IsDragging)
            {
                // Cancelling on dispose restores any appointments left moved mid-drag.
                this.EndDrag(true);

            }

            this.HookKeyDown(false);
        }

        #endregion

 	}
}
