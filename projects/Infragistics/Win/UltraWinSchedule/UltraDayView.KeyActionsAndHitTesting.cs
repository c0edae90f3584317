using System.Runtime.InteropServices;
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraDayView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
        #region Read/Write UltraDayView Properties

        #region AllDayEventAreaPreferredMaxHeight

        /// <summary>
        /// Indicates the preferred maximum height of all-day events in the all-day event 
        /// area as a pixel value. If a value of 0 is specified, then all all-day events 
        /// will be displayed without any height restrictions. The default value is 0. 
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraDayView_P_AllDayEventAreaPreferredMaxHeight")]
        public int AllDayEventAreaPreferredMaxHeight
        {
            get
            {
                return this.allDayEventAreaPreferredMaxHeight;
            }
            set
            {
                if (value != this.allDayEventAreaPreferredMaxHeight)
                {
                    this.allDayEventAreaPreferredMaxHeight = value;
                    this.NotifyPropChange(PropertyIds.AllDayEventAreaPreferredMaxHeight);
                }
            }
        }


        /// <summary>
        /// Resets AllDayEventAreaPreferredMaxHeight to its default value:
        /// AllDayEventAreaPreferredMaxHeight = 0;
        /// </summary>
        public void ResetAllDayEventAreaPreferredMaxHeight()
        {
            this.AllDayEventAreaPreferredMaxHeight = 0;
        }
        /// <summary>
        /// Determines whether AllDayEventAreaPreferredMaxHeight property needs 
        /// to be serialized.  
        /// </summary>
        /// <returns>True if AllDayEventAreaPreferredMaxHeight property value is different from the default value.</returns>
        protected bool ShouldSerializeAllDayEventAreaPreferredMaxHeight()
        {
            return this.allDayEventAreaPreferredMaxHeight != 0;
        }

        #endregion // AllDayEventAreaPreferredMaxHeight

        #endregion // Read/Write UltraDayView Properties

        #region UltraDayView methods

        #region PerformAction

        /// <summary>
        /// Performs the supplied UltraDayViewAction.
        /// </summary>
        /// <param name="actionCode"></param>
        /// <returns>Returns true if the action was valid.  False if the action violated the constraints of the current control.</returns>
        public virtual bool PerformAction(UltraDayViewAction actionCode)
        {
            return this.PerformKeyAction(actionCode, false, false);
        }

        /// <summary>
        /// Performs the key action of the passed in action code.
        /// </summary>
        /// <param name="actionCode">The action to take.</param>
        /// <param name="shift">Shift key</param>
        /// <param name="control">Control key</param>
        /// <returns>True if the action was valid.</returns>
        public virtual bool PerformKeyAction(UltraDayViewAction actionCode, bool shift, bool control)
        {
            // We need to check the state first!
            if ( this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) == false )
                return false;

            // The BeforePerformAction event can cancel the action. AfterPerformAction still fires
            // when the helper reports failure.
            BeforeDayViewPerformActionEventArgs e = new BeforeDayViewPerformActionEventArgs(actionCode);

            this.FireEvent(DayViewEventIds.BeforePerformAction, e);

            // After firing the event, check the cancel flag
            if (e.Cancel)
                return false;

            bool retValue = this.PerformKeyActionHelper(actionCode, shift, control);

            // Let the app know something changed.
            AfterDayViewPerformActionEventArgs postFireEvent = new AfterDayViewPerformActionEventArgs(actionCode);

            this.FireEvent(DayViewEventIds.AfterPerformAction, postFireEvent);

            return retValue;
        }

        private bool PerformKeyActionHelper(UltraDayViewAction actionCode, bool shift, bool control)
        {
            // There was no reason to perform extended selection if the active owner has been locked
            //
            if (this.ActiveOwnerLocked)
            {
                // Extended selection is dropped, so a locked owner never gets a multi-column or
                // additive selection.
                shift = false;
                control = false;
            }

            switch (actionCode)
            {
                case UltraDayViewAction.NextTimeSlot:
                    return this.PerformActionNextTimeSlot(shift, control);
                case UltraDayViewAction.PreviousTimeSlot:
                    return this.PerformActionPreviousTimeSlot(shift, control);
                case UltraDayViewAction.SameTimeSlotNextDay:
                    return this.PerformActionSameTimeSlotNextDay(shift, control);
                case UltraDayViewAction.SameTimeSlotPreviousDay:
                    return this.PerformActionSameTimeSlotPreviousDay(shift, control);
                case UltraDayViewAction.FirstWorkingHourTimeSlot:
                    return this.PerformActionWorkingHourTimeSlot(true, shift, control);
                case UltraDayViewAction.LastWorkingHourTimeSlot:
                    return this.PerformActionWorkingHourTimeSlot(false, shift, control);
                case UltraDayViewAction.PageUp:
                    return this.PerformActionPageUp(shift, control);
                case UltraDayViewAction.PageDown:
                    return this.PerformActionPageDown(shift, control);

                // Keyboard support for switching to next/prev visible days
                case UltraDayViewAction.NextVisibleDay:
                    return this.PerformActionNextVisibleDay(shift, control);
                case UltraDayViewAction.PreviousVisibleDay:
                    return this.PerformActionPreviousVisibleDay(shift, control);

			    case UltraDayViewAction.DeleteSelectedAppointments:
					return this.PerformActionDeleteSelectedAppointments( shift, control );

                // In-Place edit mode related actions.
				// 
                case UltraDayViewAction.EndCurrentEditSaveChanges:
                    // The return value reports success only if the edit actually ended. An edit
                    // that is still in progress, for example because ending it was refused, yields
                    // false.
                    this.InPlaceApptEditManager.EndCurrentEdit(false, true);                    
                    return !this.InPlaceApptEditManager.EditInProgress;

                case UltraDayViewAction.EndCurrentEditDiscardChanges:
                    this.InPlaceApptEditManager.EndCurrentEdit(false, false);
                    return !this.InPlaceApptEditManager.EditInProgress;

                case UltraDayViewAction.EnterEditMode:
                    if ( this.CalendarInfo.SelectedAppointments.Count == 0 )
                        return false;

                    Appointment selAppt = this.CalendarInfo.SelectedAppointments[ 0 ];

                    // Start editing the the first selected appointment and then exit.

					// Appointment can span multiple days. So get the first visible instance of the selected appointment.
					// 
					DateTime startDate = selAppt.StartDateTime.Date;
					DateTime endDate = selAppt.EndDateTime.Date;
					// The days are scanned in collection order, so editing starts on the earliest
					// visible day the appointment touches. If no visible day falls within its
					// dates, nothing is edited and false is returned.
					foreach ( VisibleDay day in this.VisibleDays )
					{
						if ( day.Date >= startDate && day.Date <= endDate )
						{
							DateTime date = day.Date;
                    		this.InPlaceApptEditManager.StartEdit( selAppt, date, false, false, false );
                    		return true;
						}
					}

					return false;

                case UltraDayViewAction.CreateAppointmentAndEnterEditMode:

                    {
                        UltraCalendarInfo ci = this.CalendarInfo;
                        Appointment temporaryAppt = null;

                        // Create new Appointment in edit mode.
                        if ( ( this.CurrentState & UltraDayViewState.TimeSlotSelected ) == UltraDayViewState.TimeSlotSelected )
                        {
							// Use the dates of the time slot selection so that the appointment is created
							// on the selected date/time.
							temporaryAppt = new Appointment(this.CalendarInfo,
								this.selectedTimeSlotRange.StartDateTime,
								this.selectedTimeSlotRange.EndDateTime.AddMinutes(1D),
								string.Empty );
                        }
                        else if ((this.CurrentState & UltraDayViewState.VisibleDaySelected) == UltraDayViewState.VisibleDaySelected)
                        {
							DateTime startTime = this.SelectedVisibleDays[0].Date.Date;
                            // The end is pushed to the latest time of the last selected day, so
                            // the all-day event covers every selected day.
                            DateTime endTime = UltraCalendarInfo.ForceLatestTimeOfDay(this.SelectedVisibleDays[this.SelectedVisibleDays.Count - 1].Date.Date);
                            
                            // The hour may not be 23 when logical day is set.
                            // 
                            if ( ci.IsLogicalDayDifferent )
                            {
                                ci.ApplyLogicalDayOffset( ref startTime );

                                
                                DateTime adjustedEndTime = endTime;
                                // Only the out values matter here. The end is replaced by the end
                                // of the logical day that contains the last selected day.
                                ci.GetLogicalDayExtent( endTime, 
                                    out adjustedEndTime, out endTime );
                                
                            }

							temporaryAppt = new Appointment(this.CalendarInfo, startTime, endTime, string.Empty );
							temporaryAppt.AllDayEvent = true;
                        }

						if ( null != temporaryAppt )
						{
							temporaryAppt.Owner = this.ActiveOwner;

							foreach ( VisibleDay currentDay in this.VisibleDays )
							{
								DateTime currentDate = currentDay.Date;
                            
								// Use the day start end if the logical day is set.
								// 
								DateTime dayStartTime = UltraCalendarInfo.ForceEarliestTimeOfDay( currentDate );
								DateTime dayEndTime = UltraCalendarInfo.ForceLatestTimeOfDay( currentDate );
                                if ( ci.IsLogicalDayDifferent )
                                    ci.GetLogicalDayExtent(currentDate, out dayStartTime, out dayEndTime);

								// The appointment is edited in the first visible day whose extent
								// holds its start. If no visible day holds it, the appointment is
								// neither edited nor disposed, and the action returns false.
								if ( temporaryAppt.StartDateTime >= dayStartTime && temporaryAppt.StartDateTime <= dayEndTime )
								{
									// We auto-dispose the auto created appointments.
									//
									this.autoCreatedAppointment = temporaryAppt;

									this.InPlaceApptEditManager.StartEdit( temporaryAppt, currentDate, false, false, false );

									// If the appointment didn't go into edit mode then we need to dispose the appointment
									// ourselves.
									// 
									if ( !this.IsInEditMode && null != this.autoCreatedAppointment )
									{
										this.autoCreatedAppointment.Dispose( );
										this.autoCreatedAppointment = null;
									}

									return true;
								}
							}
						}
                    }

                    return false;

				// NextColumn and PreviousColumn actions.
				// 
				case UltraDayViewAction.SameTimeSlotNextColumn:
					return this.PerformActionSameTimeSlotNextColumn( shift, control );
				case UltraDayViewAction.SameTimeSlotPreviousColumn:
					return this.PerformActionSameTimeSlotPreviousColumn( shift, control );
				case UltraDayViewAction.NextColumn:
					return this.PerformActionNextColumn( shift, control );
				case UltraDayViewAction.PreviousColumn:
					return this.PerformActionPreviousColumn( shift, control );

				case UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments:
				case UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments:
					if ( this.CalendarInfo.SelectedAppointments.Count > 0 )
					{
						SelectedAppointmentsCollection selApptsCollection = this.CalendarInfo.SelectedAppointments;
						DateTime minStartDateTime = selApptsCollection[ 0 ].StartDateTime;
						DateTime maxEndDateTime = selApptsCollection[ selApptsCollection.Count - 1 ].EndDateTime;
						// The selected appointments are assumed ordered by start, so the first
						// starts earliest and the last ends latest. The end is pulled back one
						// minute so the range's end falls inside the last occupied slot rather
						// than the slot after it.
						this.SelectedTimeSlotRange.SetRange( minStartDateTime, maxEndDateTime.AddMinutes( -1 ) );

						if ( actionCode == UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments )
							this.PerformActionSameTimeSlotNextDay( shift, control );
						else
							this.PerformActionSameTimeSlotPreviousDay( shift, control );

						// Selection moves from the appointments to the time slots, so the
						// appointments are deselected afterwards.
						selApptsCollection.Clear( );
					}
					// This path returns false even when the move succeeds, because the break falls
					// through to the final return false.
					break;

				case UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment:
				case UltraDayViewAction.NextTimeSlotForLastSelectedAppointment:
					if ( this.CalendarInfo.SelectedAppointments.Count > 0 )
					{
						SelectedAppointmentsCollection selAppts = this.CalendarInfo.SelectedAppointments;
						// Offset that moves an appointment's end back into the slot it actually
						// finishes in: -1 minute for 15-minute slots, 0 for hour slots, -2 for
						// every other interval. For example, with 15-minute slots an appointment
						// ending at 10:00 maps to 9:59, which lies in the 9:45 slot.
						double additionalMinutes = this.TimeSlotInterval == TimeSlotInterval.FifteenMinutes 
							? -1 : this.TimeSlotInterval == TimeSlotInterval.SixtyMinutes ? 0 : -2;

						// Time slot to which to set the selected time slot range.
						DateTime timeSlot;
						if ( actionCode == UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment )
							timeSlot = selAppts[ 0 ].StartDateTime;
						else
							timeSlot = selAppts[ selAppts.Count - 1 ].EndDateTime.AddMinutes( additionalMinutes );
						
						// Bounds.
						DateTime minTimeSlotDateTime = this.VisibleDays[ 0 ].Date;
						// Upper bound is the end of the last visible day shifted by the same
						// offset. For example, with 15-minute slots it is that day plus 1440 - 1
						// minutes, which is 23:59.
						DateTime maxTimeSlotDateTime = 
							this.VisibleDays[ this.VisibleDays.Count - 1 ].Date.AddMinutes( 1440 + additionalMinutes );

						// Take into account the Logical Day Offset and Logical Day Duration.
						//
						if ( this.CalendarInfo.IsLogicalDayDifferent )
						{
							minTimeSlotDateTime = minTimeSlotDateTime.Add( this.CalendarInfo.LogicalDayOffset );
							DateTime tmp = this.VisibleDays[ this.VisibleDays.Count - 1 ].Date;
							DateTime dayStartDate = tmp, dayEndDate = tmp;
							this.CalendarInfo.GetLogicalDayExtent( tmp, 
								out dayStartDate, out dayEndDate );
							maxTimeSlotDateTime = dayEndDate.AddMinutes( additionalMinutes );
						}

						// Both bounds are exclusive, so a slot equal to the first visible instant
						// or the computed last instant is rejected and nothing moves.
						if ( timeSlot <= minTimeSlotDateTime || 
							timeSlot >= maxTimeSlotDateTime )
						{
							return false;
						}

						this.SelectedTimeSlotRange.SetRange( timeSlot, timeSlot );

						if ( actionCode == UltraDayViewAction.PreviousTimeSlotForFirstSelectedAppointment )
						{
							// Index 0 has no earlier slot, so stepping back from it is skipped.
							if ( this.SelectedTimeSlotRange.StartDateTimeSlotIndex > 0 )
								this.PerformActionPreviousTimeSlot( shift, control );
						}
						else
						{
							// Only intervals ordered after Hour step forward. The step is also
							// skipped when the range already ends on the last slot.
							if ( this.TimeSlotInterval > TimeSlotInterval.SixtyMinutes &&
								this.SelectedTimeSlotRange.EndDateTimeSlotIndex < this.TimeSlots.Count - 1 )
							{
								this.PerformActionNextTimeSlot( shift, control );
							}
						}

						selAppts.Clear( );
					}
					
					// True is returned even when no appointment was selected.
					return true;

				case UltraDayViewAction.ScrollAllDayEventAreaUp:
					return this.AllDayEventManager.ScrollManager.ScrollUp( );

				case UltraDayViewAction.ScrollAllDayEventAreaDown:
					return this.AllDayEventManager.ScrollManager.ScrollDown( );
			}

            // If the performed action wasn't handled, return false.
            return false;
        }

        #endregion //PerformAction

        #region EnsureTimeSlotVisible Methods

        #region EnsureTimeSlotVisible(int timeSlotIndex, bool forceIntoFirstTimeSlot)

        /// <summary>
        /// Ensures the visibility of the time slot at the specified index.
        /// </summary>
        /// <param name="timeSlotIndex">The index of the time slot to ensure visibility for.</param>
        /// <param name="forceIntoFirstTimeSlot">If timeSlotIndex is out of View, whether or not the time slot should be forced to the first visible time slot.</param>
        /// <returns>True if the timeSlotIndex was out of View. False if the time slot was already visible.</returns>
        /// <remarks>
        /// If forceIntoFirstTimeSlot is set to true, the timeSlotIndex will be forced into the first visible time slot, if it is not already.
        /// Otherwise, if the timeSlotIndex is out of view, it will just scroll until the time slot is in view.
        /// </remarks>
        public bool EnsureTimeSlotVisible(int timeSlotIndex, bool forceIntoFirstTimeSlot)
        {
            // Valid indices are 0 to TotalTimeSlots - 1.
            if (timeSlotIndex >= this.TotalTimeSlots || timeSlotIndex < 0)
            {
                Exception exception = new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_75"),
                    SR.GetString("LE_V2_Exception_140"));

                throw exception;
            }

            // A slot above the view, or any slot when forcing, becomes the first visible slot. The
            // scrollbar metrics are reset before the position changes.
            if (timeSlotIndex < this.FirstVisibleTimeSlotIndex  || forceIntoFirstTimeSlot )
            {
				this.ResetTimeSlotScrollbarMetrics();
				this.FirstVisibleTimeSlotIndex = timeSlotIndex;
                return true;
            }

            if (timeSlotIndex > this.LastVisibleTimeSlotIndex)
            {
                this.ResetTimeSlotScrollbarMetrics();
                // Scroll just far enough that the target becomes the last visible slot. For
                // example, with 8 visible slots, target 20 gives first index 13.
                this.FirstVisibleTimeSlotIndex = timeSlotIndex - this.TotalVisibleTimeSlots + 1;
                return true;
            }

            return false;
        }

        #endregion //EnsureTimeSlotVisible(int timeSlotIndex, bool forceIntoFirstTimeSlot)

        #region EnsureTimeSlotVisible(int hour, int minute, bool forceIntoFirstTimeSlot)

        /// <summary>
        /// Ensures the visibility of the time slot at the specified Hour/Minute.
        /// </summary>
        /// <param name="hour">The hour to ensure visibility for.</param>
        /// <param name="minute">The minute to ensure visibility for.</param>
        /// <param name="forceIntoFirstTimeSlot">Forces the Time slot into the first visible time slot of the control, if it is not.</param>
        /// <returns>True if the time slot that contains hour and minute was out of View. False if the time slot was already visible, or the provided hour and minute did not fall within a time slot</returns>
        /// <remarks>
        /// If forceIntoFirstTimeSlot is set to true, the timeSlotIndex will be forced into the first visible time slot, if it is not already.
        /// Otherwise, if the timeSlotIndex is out of view, it will just scroll until the time slot is in view.
        /// </remarks>
        /// <exception cref="System.ArgumentOutOfRangeException">One of the preconditions was unmet: 0 &lt;= hour &lt;= 23, 0 &lt;= minute &lt;= 59.</exception>
        public bool EnsureTimeSlotVisible(int hour, int minute, bool forceIntoFirstTimeSlot)
        {
            if (hour < 0 || hour > 23)
            {
                Exception exception = new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_77"),
                    SR.GetString("LE_V2_Exception_141"));

                throw exception;
            }

            if (minute < 0 || minute > 59)
            {
                Exception exception = new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_79"),
                    SR.GetString("LE_V2_Exception_142"));

                throw exception;
            }

            // Only the time of day matters, so an arbitrary date part is used.
            DateTime time = new DateTime(1, 1, 1, hour, minute, 0);
            return this.EnsureTimeSlotVisible(this.TimeSlots.GetTimeSlotFromTime(time), forceIntoFirstTimeSlot);
        }
        #endregion //EnsureTimeSlotVisible(int hour, int minute, bool forceIntoFirstTimeSlot)

        #region EnsureTimeSlotVisible(DateTime time, bool forceIntoFirstTimeSlot)
        /// <summary>
        /// Ensures the visibility of the time slot at the specified DateTime.
        /// This method uses the time of day of the supplied DateTime. 
        /// </summary>
        /// <param name="time">The time to ensure visibility for.</param>
        /// <param name="forceIntoFirstTimeSlot">Forces the Time slot into the first visible time slot of the control, if it is not.</param>
        /// <returns>True if the time slot that contains time was out of View. False if the time slot was already visible, or the provided hour and minute did not fall within a time slot</returns>
        /// <remarks>
        /// If forceIntoFirstTimeSlot is set to true, the timeSlotIndex will be forced into the first visible time slot, if it is not already.
        /// Otherwise, if the timeSlotIndex is out of view, it will just scroll until the time slot is in view.
        /// </remarks>
        public bool EnsureTimeSlotVisible(DateTime time, bool forceIntoFirstTimeSlot)
        {
            return this.EnsureTimeSlotVisible(this.TimeSlots.GetTimeSlotFromTime(time), forceIntoFirstTimeSlot);
        }

        #endregion //EnsureTimeSlotVisible(DateTime time, bool forceIntoFirstTimeSlot)

        #endregion //EnsureTimeSlotVisible Methods

        #region GetAppointmentFromPoint

        /// <summary>
        /// Returns the Appointment at the specified points
        /// </summary>
        /// <param name="x">Horizontal screen coordinate</param>
        /// <param name="y">Vertical screen coordinate</param>
        /// <returns>Null if there is no appointment at (x,y), otherwize returns the Appointment</returns>
        public Appointment GetAppointmentFromPoint(int x, int y)
        {
            return this.GetAppointmentFromPoint(new Point(x, y));
        }

        /// <summary>
        /// Returns the Appointment at the specified points
        /// </summary>
        /// <param name="point">Point containing the x screen coordinate and the y screen coordinate</param>
        /// <returns>Null if there is no appointment at (x,y), otherwize returns the Appointment</returns>
        public Appointment GetAppointmentFromPoint(Point point)
        {
            UIElement element = this.GetAppointmentUIElementFromPoint(point);
            if (element == null)
                return null;

            // The types are compared exactly, so a subclass of either element type yields null.
            if (element.GetType() == typeof(AppointmentUIElement))
                return ((AppointmentUIElement)element).Appointment;
            else if (element.GetType() == typeof(AllDayEventUIElement))
                return ((AllDayEventUIElement)element).AllDayEvent as Appointment;
            else
                return null;

        }

        #endregion // GetAppointmentFromPoint

        #region GetTimeSlotFromPoint

        /// <summary>
        /// Returns the TimeSlot at the specified x and y coordinates.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>Returns the TimeSlot at the specified x and y coordinates.</returns>
        public TimeSlot GetTimeSlotFromPoint(int x, int y)
        {
            return this.GetTimeSlotFromPoint(new Point(x, y));
        }

        /// <summary>
        /// Returns the TimeSlot at the specified point.
        /// </summary>
        /// <param name="point">The Point structure containing x and y.</param>
        /// <returns>Returns the TimeSlot at the specified point.</returns>
        public TimeSlot GetTimeSlotFromPoint(Point point)
        {
            TimeSlotUIElement timeSlotElement = null;
            UltraDayViewUIElement uie = this.UIElement;
            if (uie != null)
            {
                VisibleDay visibleDay = this.GetVisibleDayFromPoint(point);
                if (visibleDay != null)
                {
                    DayUIElement dayUIElement = uie.GetDescendant(typeof(DayUIElement), visibleDay.Date) as DayUIElement;
                    if (dayUIElement != null)
                    {
                        // Make sure the time slot has at least X/2 to be determine which TimeSlot to return
                        Rectangle rectInsideBorders = dayUIElement.RectInsideBorders;
                        // Hit testing uses the day's horizontal midpoint, so any x inside the day
                        // column finds the slot by y alone.
                        int xToUse = rectInsideBorders.Left + (rectInsideBorders.Width / 2);
                        point = new Point(xToUse, point.Y);
                        for (int i = 0; i < dayUIElement.ChildElements.Count; i++)
                        {
                            if (dayUIElement.ChildElements[i] is TimeSlotUIElement)
                            {
                                TimeSlotUIElement timeSlotUIElement = dayUIElement.ChildElements[i] as TimeSlotUIElement;
                                if (timeSlotUIElement.Rect.Contains(point))
                                {
                                    timeSlotElement = timeSlotUIElement;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Null is returned when the point is outside every day or time slot.
            if (timeSlotElement != null)
                return (TimeSlot)timeSlotElement.GetContext(typeof(TimeSlot));

            return null;
        }

        #endregion //GetTimeSlotFromPoint

        #region GetTimeSlotFromTime

        /// <summary>
        /// Returns the TimeSlot that the provided DateTime falls into. 
        /// This method derives the hour and minute from the provided DateTime
        /// argument.
        /// </summary>
        /// <param name="time">Retrevies the TimeSlat of this hour/minute.</param>
        /// <returns>Returns the time slot associated with this hour and minute.</returns>
        public TimeSlot GetTimeSlotFromTime(DateTime time)
        {
			// For unusally small logical day duration, more than one time slot may match a particular time.
			// All we care about here is whether the time falls within a time slot or not. If it does then we will just
			// return the first matching time slot.
			// 
			if ( this.CalendarInfo.IsLogicalDayDifferent )
			{
				int hr = time.Hour, min = time.Minute;
				for ( int i = 0; i < this.TimeSlots.Count; i++ )
				{
					TimeSlot ts = this.TimeSlots[ i ];
					if ( ts.ContainsTime( hr, min ) )
						return ts;
				}
				return null;
			}

            int timeSlotIndex = this.GetTimeSlotIndexFromTime(time);
            if (timeSlotIndex >= 0 && timeSlotIndex < this.TimeSlots.Count)
                return this.TimeSlots[timeSlotIndex];

            // Without a logical day, a time outside every slot throws instead of returning null.
            throw new Exception(SR.GetString("LE_Exception_81"));
        }

        #endregion //GetTimeSlotFromTime

        #region GetVisibleDayFromPoint

        /// <summary>
        /// Returns the visible day at the specified x and y coordinates.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>Returns the visible day at the specified x and y coordinates.</returns>
        public VisibleDay GetVisibleDayFromPoint(int x, int y)
        {
            return this.GetVisibleDayFromPoint(new Point(x, y));
        }

        /// <summary>
        /// Returns the visible day at the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>Returns the visible day at the specified point.</returns>
        public VisibleDay GetVisibleDayFromPoint(Point point)
        {
            if (null == this.UIElement) return null;

            Infragistics.Win.UltraWinSchedule.DayView.DayUIElement uiElement = this.DayNearestPoint(point);
            if (null == uiElement) return null;

            UIElement headerUI = this.UIElement.ElementFromPoint(point);
            if (null == headerUI) return null;

            // The nearest day is returned only when the point itself lies in a heading area or
            // inside a day. Anything else yields null.
            if (headerUI.GetAncestor(typeof(HeadingAreaUIElement)) != null || headerUI.GetAncestor(typeof(DayUIElement)) != null)
                return uiElement.VisibleDay;

            return null;
        }

        #endregion //GetVisibleDayFromPoint

        #region EnsureColumnInView

        /// <summary>
        /// Ensures the column is visible to the user.
        /// </summary>
        /// <param name="date">The date for which to make the column visible.</param>
        /// <param name="owner">Specifies owner. This is only applicable when the GroupingStyle is not NoGrouping.</param>
        /// <param name="forceFirst">Forces the column to the first column in view.</param>
        /// <exception cref="ArgumentException">The owner does not belong to the CalendarInfo.</exception>
        /// <exception cref="InvalidOperationException">The date does not belong to the visible days range.</exception>
        /// <remarks>
        /// If owner is not specified, the column for the unassigned owner will be used. If the specified owner is not in the visible owners
        /// collection, an exception is thrown.
        /// </remarks>
        public void EnsureColumnInView( DateTime date, Owner owner, bool forceFirst )
        {
            int colIndex = this.GetLogicalColumnIndex( date, owner );

            if ( colIndex < 0 )
            {
                // These checks run only to choose an error for a failed lookup. If none applies,
                // the column falls back to index 0.
                if ( null != owner && owner.CalendarInfo != this.CalendarInfo )
                    throw new ArgumentException( "The specified 'Owner' does not belong to the 'CalendarInfo' associated with the UltraDayView." );
                if ( -1 == this.VisibleDays.IndexOf( date.Date ) )
                    throw new InvalidOperationException( "The specified 'DateTime' is not part of the 'VisibleDays' collection." );
                if ( ( null != owner && !owner.Visible ) || ( null == owner && !this.CalendarInfo.Owners.UnassignedOwner.Visible ) )
                    throw new InvalidOperationException( "The visible property of the specified 'Owner' is false." );
            }

            // We know our day is visible, and our owner is visible (if specified)
            // colIndex will be < 0 if the owner isn't visible (if owner was null,
            // then it will use the unassigned owner) or if the column isn't in view
            if ( colIndex < 0 )
            {
                colIndex = 0;
            }

            int columnScrollPos = this.ColumnScrollPosition;

            // if columns go across groups are the same group, we only care about the column scroll pos
            if ( this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || this.LogicalGroupCount == 1 )
            {
                // resolve the value with forcing into the first slot in view
                if ( forceFirst )
                {
                    if ( columnScrollPos != colIndex )
                        this.ColumnScrollPosition = colIndex;

                    return;
                }

                // is it in range?
                if ( colIndex >= columnScrollPos && colIndex < columnScrollPos + this.InViewColumns.Count )
                    return;

                // if less than our current one, just scroll up
                if ( colIndex < columnScrollPos )
                {
                    this.ColumnScrollPosition = colIndex;
                }
                else //if greater than our current one, we have to scroll so our index is the last one
                {
                    // to calculate where to scroll, we compare our value to our range
                    // if we are greater, then we subtract the below value
                    this.ColumnScrollPosition = colIndex - ( this.InViewColumns.Count - 1 );
                }
            }
            else // otherwise we have to determine the range
            {
                // calculate the group and column indexes based on the grouping style
                int groupIndex;
                int columnIndex;
                switch ( this.groupingStyle )
                {
                    case DayViewGroupingStyle.OwnerWithinDate:
                        // For owner-within-date, the group is the date and the column is the
                        // owner. Date-within-owner swaps the two.
                        groupIndex = this.VisibleDays.IndexOf( date.Date );
                        columnIndex = this.GetOwnerIndex( owner );
                        break;
                    case DayViewGroupingStyle.DateWithinOwner:
                        groupIndex = this.GetOwnerIndex( owner );
                        columnIndex = this.VisibleDays.IndexOf( date.Date );
                        break;
                    default:
                        // For NoGrouping, nothing is scrolled on this path.
                        return;
                }

                // now we need to forcefirst or calculate the appropriate scroll position
                if ( forceFirst )
                {
                    this.GroupScrollPosition = groupIndex;
                    this.ColumnScrollPosition = columnIndex;
                    return; // all done
                }

                // otherwise, check to see if we are in the range
                int groupScrollPosition = this.GroupScrollPosition;

                int totalColumns = this.InViewColumnCount;
                int totalGroups = this.InViewGroupCount;
                // This is the number of in-view columns per group. Column positions inside a group
                // are checked against it.
                int cols = totalColumns / totalGroups;

                // if the group isn't in our range, just scroll it up
                if ( groupIndex < groupScrollPosition || groupIndex >= groupScrollPosition + totalGroups )
                {
                    if ( groupIndex < groupScrollPosition )
                        this.GroupScrollPosition = groupIndex;
                    else
                        this.GroupScrollPosition = groupIndex - ( totalGroups - 1 );
                }


                // if our column isn't in the range, scroll it up
                if ( columnIndex < columnScrollPos || columnIndex >= columnScrollPos + cols )
                {
                    if ( columnIndex < columnScrollPos )
                        this.ColumnScrollPosition = columnIndex;
                    else
                        this.ColumnScrollPosition = columnIndex - ( cols - 1 );
                }

            }
        }

        #endregion // EnsureColumnInView

        #region GetDateAtLogicalColumn

        /// <summary>
        /// Returns the Date at the specified logical column index.
        /// </summary>
        /// <param name="logicalIndex">A zero-based index to retrieve a date for.</param>
        /// <returns>Returns the Date at the specified logical column index.</returns>
        /// <exception cref="IndexOutOfRangeException">Thrown when the logicalIndex is out of range.</exception>
        /// <remarks>
        /// The differences between this and the GetColumnDateTime methods is that this method does not ignore resize columns.
        /// </remarks>
        public DateTime GetDateAtLogicalColumn(int logicalIndex)
        {
            int logicalCount = this.LogicalColumnCount;
            if (logicalIndex < 0 || logicalIndex >= logicalCount)
                throw new IndexOutOfRangeException();

            int dateIndex = -1;
            switch (this.groupingStyle)
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                    // Owner-within-date packs all owners of one date together, so the date is
                    // index / ownerCount. For example, with 3 owners, index 7 is date 2.
                    dateIndex = logicalIndex / this.LogicalOwnerCount;
                    break;
                case DayViewGroupingStyle.DateWithinOwner:
                    // Date-within-owner repeats all dates for each owner, so the date is index %
                    // dayCount. For example, with 5 days, index 7 is date 2.
                    dateIndex = logicalIndex % this.VisibleDays.Count;
                    break;
                case DayViewGroupingStyle.NoGrouping:
                    dateIndex = logicalIndex;
                    break;
            }

            return this.VisibleDays[dateIndex].Date;
        }

        #endregion // GetDateAtLogicalColumn

        #region GetLogicalColumnIndex

        /// <summary>
        /// Returns the logical column index of the column associated with the specified date and owner. If owner is null, unassigned owner will be used.
        /// </summary>
        /// <param name="date">The date which to locate a resize column for.</param>
        /// <param name="owner">The owner, which if grouping style is not NoGrouping.</param>
        /// <returns>Returns -1 if a logical column representing the specified date and owner combination could not be found.</returns>
        /// <remarks>
        /// Determines the logical index of the column corresponding to the specified date and owner. The differences between this and the GetColumnIndexFromDateTime methods
        /// is that this method does not include resize columns. 
        /// </remarks>
        public int GetLogicalColumnIndex( DateTime date, Owner owner )
        {
            int dateIndex = this.VisibleDays.IndexOf( date.Date );
            if ( dateIndex < 0 )
                return -1;

            // Owner will be null when calling this method from PerformActionNextColumn
            int ownerIndex = this.GetOwnerIndex( owner );
            if ( ownerIndex < 0 )
                return -1;

            int logicalOwnerCount = this.LogicalOwnerCount;
            int dateCount = this.VisibleDays.Count;
            switch ( this.groupingStyle )
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                    // This is the inverse of the mapping in GetDateAtLogicalColumn. For example,
                    // owner 1 on date 2 with 3 owners gives 7.
                    return ownerIndex + dateIndex * logicalOwnerCount;
                case DayViewGroupingStyle.NoGrouping:
                case DayViewGroupingStyle.DateWithinOwner:
                    // NoGrouping shares this formula. With ownerIndex 0 it is simply the date
                    // index.
                    return dateIndex + ownerIndex * dateCount;
            }
            return -1;
        }

        #endregion // GetLogicalColumnIndex

        #region GetOwnerAtLogicalColumn

        /// <summary>
        /// Returns the Owner at the specified logical column index.
        /// </summary>
        /// <param name="logicalIndex">A zero-based index to retrieve a date for.</param>
        /// <returns>Returns the Owner at the specified logical column index.</returns>
        /// <exception cref="IndexOutOfRangeException">Thrown when the logicalIndex is out of range.</exception>
        /// <remarks>
        /// The differences between this and the GetColumnOwner methods is that this method does not ignore resize columns.
        /// </remarks>
        public Owner GetOwnerAtLogicalColumn(int logicalIndex)
        {
            // NoGrouping has no owner per column, so null is returned before the index is
            // validated.
            if ( this.groupingStyle == DayViewGroupingStyle.NoGrouping )
                return null;

            int logicalCount = this.LogicalColumnCount;
            if ( logicalIndex < 0 || logicalIndex >= logicalCount )
                throw new IndexOutOfRangeException();

            int ownerIndex = -1;
            switch (this.groupingStyle)
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                    // This divides by VisibleOwners.Count, while GetDateAtLogicalColumn divides by
                    // LogicalOwnerCount.
                    ownerIndex = logicalIndex % this.CalendarInfo.VisibleOwners.Count;
                    break;
                case DayViewGroupingStyle.DateWithinOwner:
                    ownerIndex = logicalIndex / this.VisibleDays.Count;
                    break;
            }

            return this.CalendarInfo.VisibleOwners[ownerIndex];
        }
        #endregion // GetOwnerAtLogicalColumn

        #region IsColumnInView

        /// <summary>
        /// Returns true if the column with the specified date and owner is in the view.
        /// </summary>
        /// <param name="date">Returns the date.</param>
        /// <param name="owner">Returns the owner.</param>
        public bool IsColumnInView(DateTime date, Owner owner)
        {
            int index = this.InViewColumns.IndexOf(date, owner);
            return index >= 0;
        }

        #endregion // IsColumnInView

        #region GetOwnerFromPoint

        /// <summary>
        /// Returns the owner at the specified x and y coordinates.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>Returns the owner at the specified x and y coordinates.</returns>
        public Owner GetOwnerFromPoint(int x, int y)
        {
            return this.GetOwnerFromPoint(new Point(x, y));
        }

        /// <summary>
        /// Returns the owner at the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>Returns the owner at the specified point.</returns>
        public Owner GetOwnerFromPoint(Point point)
        {
            ControlUIElementBase control = this.ControlUIElement;
            // Owners are meaningful only when grouping. Otherwise, or before the UI element
            // exists, the result is null.
            if (this.GroupingStyle == DayViewGroupingStyle.NoGrouping || null == control) return null;

            UIElement element = control.ElementFromPoint(point);
            if (null != element) return element.GetContext(typeof(Owner)) as Owner;

            return null;
        }

        #endregion // GetOwnerFromPoint

        #region DateTimeFromPoint
        /// <summary>
        /// Returns the DateTime at the specified point.
        /// </summary>
        /// <param name="point">The control relative point to get the DateTime for.</param>
        /// <param name="timeSlot">Receives the TimeSlot if a time slot was at the specified point.</param>
        /// <returns>The DateTime at the specified point, or null if the x/y pair was outside the control.</returns>
        public DateTime? DateTimeFromPoint(Point point, out TimeSlot timeSlot)
        {
            // Initialize timeSlot to null.
            timeSlot = null;

            DateTime? dt = base.DateTimeFromPoint(point);

            if ( dt != null )
            {
                DateTime dayDateTime = (DateTime)dt; // Just grab the day for now.
                timeSlot = this.GetTimeSlotFromPoint(point);

				// If a time slot is found, add its start time to the date.
				// 
				if ( null != timeSlot )
					dayDateTime = dayDateTime.Add( timeSlot.StartTime.TimeOfDay );
                
                return dayDateTime;
			}

			return null;
        }


        /// <summary>
        /// Returns the DateTime at the specified Point.
        /// </summary>
        /// <param name="point">The control relative Point to get the DateTime for.</param>
        /// <returns>The DateTime at the specified point, or null if the x/y pair was outside the control.</returns>
        public override DateTime? DateTimeFromPoint(Point point)
        {
            // Declare timeSlot to not be use, we just needed the out reference.
            TimeSlot timeSlot = null;
            return this.DateTimeFromPoint(point, out timeSlot);
        }
        #endregion //DateTimeFromPoint
		

        #endregion // UltraDayView methods

        #region NotificationCentralIntercepts Virtual methods

        /// <summary>
        /// Invoked when the CalendarInfo property is attached to another instance of the UltraCalendarInfo class.
        /// </summary>
        /// <param name="newInfo">The UltraCalendarInfo instance that was attach to the CalendarInfo property.</param>
        /// <param name="oldInfo">The previous UltraCalendarInfo instance that was attach to the CalendarInfo property.</param>
        protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
        {
            base.OnCalendarInfoAttach(newInfo, oldInfo);

            // Unhook from the old instance.
            if (null != oldInfo)
                oldInfo.CalendarInfoChanged -= this.CalendarInfoChangedEventHandler;

            // Hook into the new instance, if any.
            if (null != newInfo)
                newInfo.CalendarInfoChanged += this.CalendarInfoChangedEventHandler;

            // With no info attached, no reload happens, so the visible days and caches keep their
            // old state.
            if (null == newInfo) return; // Bail early if newCalendarInfo is null.

            // Apply new settings
            this.ReloadVisibleDays(true, false);
            this.DirtyCachedHeights();
            this.DirtyTimeSlots(true);
        }

        /// <summary>
        /// Invoked when the CalendarLook property is attached to another instance of the UltraCalendarLook class.
        /// </summary>
        /// <param name="newLook">The UltraCalendarLook instance that was attach to the CalendarLook property.</param>
        /// <param name="oldLook">The previous UltraCalendarLook instance that was attach to the CalendarLook property.</param>
        protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
        {
            base.OnCalendarLookAttach(newLook, oldLook);

            // Unhook from the old instance.
            if (null != oldLook)
                oldLook.CalendarLookChanged -= this.CalendarLookChangedEventHandler;

            // Hook into the new instance, if any.
            if (null != newLook)
                newLook.CalendarLookChanged += this.CalendarLookChangedEventHandler;

            if (null == newLook) return; // Bail early if newCalendarLook is null.

            // Apply new settings
			// Set the ScrollBarLook of the time slot scrollbar.
			// 
			if ( null != this.timeSlotScrollBar )
				this.timeSlotScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;

            this.ControlUIElement.DirtyChildElements();
        }

        private CalendarInfoChangedEventHandler CalendarInfoChangedEventHandler
        {
            get
            {
                // Lazily created and kept, so the same delegate is used for both += and -=.
                if (null == this.calendarInfoChangedEventHandler)
                    this.calendarInfoChangedEventHandler = new CalendarInfoChangedEventHandler(this.CalendarInfoChanged);

                return this.calendarInfoChangedEventHandler;
            }
        }

        private void CalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
        {
            // bail early if the control has been disposed.
            if (this.IsDisposed)
                return;

            // A change to the Enabled setting of one of the listed calendar object types only
            // needs a repaint, not a relayout. The check is skipped while updating.
            if ( !this.IsUpdating )
            {
                // If something was disabled, just invalidate
                PropChangeInfo pci = e.PropChangeInfo.FindPropId(PropertyIds.Enabled);

                if (null != pci)
                {
                    Type t = pci.Source.GetType();
                    if (typeof(Day) == t ||
                        typeof(Month) == t ||
                        typeof(Week) == t ||
                        typeof(Year) == t ||
                        typeof(MonthOfYear) == t ||
                        typeof(WeekOfYear) == t ||
                        typeof(DayOfYear) == t ||
                        typeof(DayOfMonth) == t)
                    {
                        this.ControlUIElement.Invalidate();
                        return;
                    }
                }
            }

            // Property ids that are not of this enum type cannot be interpreted, so the layout is
            // simply dirtied.
            if ( !( e.PropChangeInfo.PropId is PropertyIds ) )
            {
                this.ControlUIElement.DirtyChildElements();
                return;
            }

            PropertyIds changedPropId = (PropertyIds)e.PropChangeInfo.PropId;

            switch ( changedPropId )
            {
                case PropertyIds.Appointments:
                case PropertyIds.Holidays:                    
                case PropertyIds.Owners:
                    this.DirtyCachedHeights();
                    break;
                case PropertyIds.DaysOfWeek:
                    PropChangeInfo trigger = e.PropChangeInfo.FindTrigger( null );
                    // Changes to days of the week are handled by their trigger: Enabled only
                    // repaints, while Visible reloads the visible days.
                    if ( !(trigger.PropId is PropertyIds ) )
                        break;

                    PropertyIds propId = (PropertyIds)trigger.PropId;

                    switch ( propId )
                    {
                        case PropertyIds.Enabled:
                            this.ControlUIElement.Invalidate();
                            break;
                        case PropertyIds.Visible:
                            this.ReloadVisibleDays(true, true);
                            break;
                    }

                    if ( !this.IsUpdating )
                        this.ControlUIElement.DirtyChildElements(true);

                    break;
                case PropertyIds.CalendarInfoStreamer:
                    this.ReloadVisibleDays(true, true);
                    this.DirtyCachedHeights();
                    break;
                case PropertyIds.SelectedDays:
                case PropertyIds.AlternateSelectedDays:
                    // When alternate selected ranges are in use, SelectedDays changes are ignored.
                    // AlternateSelectedDays changes are ignored when they are not in use, and that
                    // case returns early.
                    if ( changedPropId == PropertyIds.SelectedDays && this.UseAlternateSelectedDateRanges )
                        break;
                    if ( changedPropId == PropertyIds.AlternateSelectedDays && !this.UseAlternateSelectedDateRanges )
                        return;

					// If we are setting the selecteddates then we don't want to reload the dates again.
					//
					if ( this.selectedDaysChangeTriggeredInternally )
						break;

                    this.ResetColumnGroupScrollbarMetrics();
                    this.ReloadVisibleDays(true, true);
                    // Only an immediate repaint is skipped during initialization or batch updates.
                    // The reload above still runs.
                    if ( this.IsInitializing || this.IsUpdating )
                        break;
                    this.Update();
                    break;
                case PropertyIds.ActiveDay:
                    this.ReloadVisibleDays(true, true);
                    break;
                case PropertyIds.AllowAllDayEvents:
                    this.ResetTimeSlotScrollbarMetrics();
					// We need to dirty the cache in allDayEventsManager.
					//
					this.AllDayEventManager.Dirty( );
                    this.Metrics.Dirty( DayViewMetric.DayHeaderHeight | DayViewMetric.AllDayEventAreaMaxHeight );
                    this.ControlUIElement.DirtyChildElements();
                    break;
                case PropertyIds.CalendarLookStreamer:
                case PropertyIds.SpinWrap:
                default:
                    this.ControlUIElement.DirtyChildElements();
                    break;
				case PropertyIds.LogicalDayOffset:
				case PropertyIds.LogicalDayDuration:
					{
						// The flag passed on depends on whether time slots have been built yet.
						bool dirtyPrintManager = null != this.timeSlots;
						this.DirtyTimeSlots( dirtyPrintManager );
						this.ControlUIElement.DirtyChildElements( );
						return;
					}
            }
        }
        #endregion NotificationCentralIntercepts Virtual methods
    }
}
