using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Appointment = Infragistics.Win.UltraWinSchedule.Appointment;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView
	/// <summary>
	/// An Infragistics Windows Forms Control for displaying and maintaining appointments inside a calendar.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraDayView is the primary display and editing mechanism for individual appointments. 
	/// In its simplest form, the UltraDayView provides a user interface that enables users 
	/// to view, create, edit, move, and delete appointments.</p>
	/// <p class="body">Appointments can be viewed by hours of the day, organized via owners 
	/// for additional viewing and grouping functionality.</p>
	/// </remarks>
	public partial class UltraDayView : 
		Infragistics.Win.UltraWinSchedule.ControlWithActivityBase,
		Infragistics.Shared.IUltraLicensedComponent,
		Infragistics.Win.UltraWinSchedule.ISelectionManager,
		Infragistics.Win.UltraWinSchedule.ISilentTextBoxOwner,
		Infragistics.Win.UltraWinSchedule.IEmbeddableEditorOwner,
		IValidatorClient

	{
		#region CODE CHECKED

		#region FireEvent
		internal void FireEvent( DayViewEventIds id, System.EventArgs e )
		{
			// The event manager can suppress an event, for example while it is disabled or already
			// in progress; nothing is counted when it is refused.
			if ( false == this.EventManager.CanFireEvent( id ) )
				return;

			// check for valid enumerated values
			// 
			if ( false == Enum.IsDefined(typeof(DayViewEventIds), id) )
				 return;

			// The in-progress count is raised before the handler runs and lowered in the finally
			// block, so CanFireEvent can see re-entrant firing of the same event even when a
			// handler throws.
			this.EventManager.IncrementInProgress( id );

			try
			{
				// Each id is paired with its own args type through an "as" cast, so passing the
				// wrong type hands null to the On method rather than throwing here.
				switch ( id )
				{		
					case DayViewEventIds.BeforeAppointmentEdited:
						this.OnBeforeAppointmentEdited( e as CancelableAppointmentEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentEdited:
						this.OnAfterAppointmentEdited( e as AppointmentEventArgs );
						break;		
					case DayViewEventIds.BeforeAppointmentsMoved:
						this.OnBeforeAppointmentsMoved( e as CancelableAppointmentsEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentsMoved:
						this.OnAfterAppointmentsMoved( e as AfterAppointmentsMovedEventArgs );
						break;		
					case DayViewEventIds.BeforeAppointmentResized:
						this.OnBeforeAppointmentResized( e as BeforeAppointmentResizedEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentResized:
						this.OnAfterAppointmentResized( e as AppointmentEventArgs );
						break;
					case DayViewEventIds.BeforeTimeSlotSelectionChanged:
						this.OnBeforeTimeSlotSelectionChanged( e as BeforeTimeSlotSelectionChangedEventArgs );
						break;
					case DayViewEventIds.AfterTimeSlotSelectionChanged:
						this.OnAfterTimeSlotSelectionChanged( e );
						break;		
					case DayViewEventIds.BeforeAppointmentToolTipDisplayed:
						this.OnBeforeAppointmentToolTipDisplayed( e as BeforeAppointmentToolTipDisplayedEventArgs );
						break;	
					case DayViewEventIds.BeforeHolidayToolTipDisplayed:
						this.OnBeforeHolidayToolTipDisplayed( e as BeforeHolidayToolTipDisplayedEventArgs );
						break;
					case DayViewEventIds.BeforeAppointmentsDeleted:
						this.OnBeforeAppointmentsDeleted( e as BeforeAppointmentsDeletedEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentsDeleted:
						this.OnAfterAppointmentsDeleted( e );
						break;
					case DayViewEventIds.BeforeScroll:
						this.OnBeforeScroll( e as BeforeDayViewScrollEventArgs );
						break;
					case DayViewEventIds.AfterScroll:
						this.OnAfterScroll( e as AfterDayViewScrollEventArgs );
						break;	
					case DayViewEventIds.InitializeVisibleDay:
						this.OnInitializeVisibleDay( e as VisibleDayEventArgs );
						break;
					case DayViewEventIds.BeforeActiveOwnerChanged:
						this.OnBeforeActiveOwnerChanged( e as BeforeActiveOwnerChangedEventArgs );
						break;
					case DayViewEventIds.AfterActiveOwnerChanged:
						this.OnAfterActiveOwnerChanged( e as AfterActiveOwnerChangedEventArgs );
						break;
					case DayViewEventIds.AfterPerformAction:
						this.OnAfterPerformAction(e as AfterDayViewPerformActionEventArgs);
						break;

					case DayViewEventIds.BeforePerformAction:
						this.OnBeforePerformAction(e as BeforeDayViewPerformActionEventArgs);
						break;

					case DayViewEventIds.AppointmentsDragComplete:
						this.OnAppointmentsDragComplete(e as AppointmentsDragCompleteEventArgs);
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}
		#endregion //FireEvent

		#region Dispose
		/// <summary>
		/// Performs any tasks that are application-defined, associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		/// <param name="disposing">Indicates the method is called from the IDisposable.Dispose method.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Edit mode is left before anything else is torn down, because the editor still
				// relies on the appearances and scrollbars released below.
				if ( this.EditorInfoProvider.IsInEditMode )
					this.EditorInfoProvider.ExitEditMode( true, true );

				if ( null != this.license )
				{
					this.license.Dispose();
					this.license = null;
				}

				#region Infrastructure

				// Handlers are detached before each scrollbar is disposed so no late Scroll or
				// ValueChanged callback reaches a control that is being disposed.
				if ( null != this.timeSlotScrollBar )
				{
					this.timeSlotScrollBar.Scroll		-= this.ScrollHandler;
					this.timeSlotScrollBar.ValueChanged	-= this.ScrollValueChangedHandler;
					this.timeSlotScrollBar.Dispose();
					this.timeSlotScrollBar = null;
				}

				if (null != this.columnGroupScrollBar)
				{
					this.columnGroupScrollBar.Scroll -= new ScrollEventHandler(this.OnColumnGroupScroll);
					this.columnGroupScrollBar.ValueChanged -= new EventHandler(this.OnColumnGroupScrollValueChanged);
					this.columnGroupScrollBar.Dispose();
					this.columnGroupScrollBar = null;
				}

				if ( null != this.reminderImage )
				{
					this.reminderImage.Dispose();
					this.reminderImage = null;
				}

				if (null != this.moreItemsDownImage)
				{
					this.moreItemsDownImage.Dispose();
					this.moreItemsDownImage = null;
				}

				if (null != this.moreItemsUpImage)
				{
					this.moreItemsUpImage.Dispose();
					this.moreItemsUpImage = null;
				}

				if ( null != this.toolTip )
				{
					this.toolTip.Dispose();
					this.toolTip = null;
				}
				
				if ( null != this.inPlaceApptEditManager )
				{
					this.inPlaceApptEditManager.OnDispose();
					this.inPlaceApptEditManager = null;
				}
			
				#endregion //Infrastructure

				#region Optimized Property Storage

				// Each appearance holder is unhooked before Reset, so resetting it does not raise
				// change notifications back into this control while it is being disposed.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}
								
				if ( null != this.allDayEventAreaAppearanceHolder )
				{
					this.allDayEventAreaAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.allDayEventAreaAppearanceHolder.Reset();
					this.allDayEventAreaAppearanceHolder = null;
				}

				if ( null != this.editAppearanceHolder )
				{
					this.editAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.editAppearanceHolder.Reset();
					this.editAppearanceHolder = null;
				}

				if ( null != this.nonWorkingHourTimeSlotAppearanceHolder )
				{
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.nonWorkingHourTimeSlotAppearanceHolder.Reset();
					this.nonWorkingHourTimeSlotAppearanceHolder = null;
				}
				
				if ( null != this.selectedTimeSlotAppearanceHolder )
				{
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.selectedTimeSlotAppearanceHolder.Reset();
					this.selectedTimeSlotAppearanceHolder = null;
				}

				if ( null != this.selectedVisibleDayAppearanceHolder )
				{
					this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.selectedVisibleDayAppearanceHolder.Reset();
					this.selectedVisibleDayAppearanceHolder = null;
				}

				if ( null != this.workingHourTimeSlotAppearanceHolder )
				{
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.workingHourTimeSlotAppearanceHolder.Reset();
					this.workingHourTimeSlotAppearanceHolder = null;
				}

				if (null != this.timeSlotDescriptorAppearanceHolder)
				{
					this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.timeSlotDescriptorAppearanceHolder.Reset();
					this.timeSlotDescriptorAppearanceHolder = null;
				}

				#endregion // Optimized Property Storage

				if (null != this.currentTimeIndicatorTimer)
				{
					this.currentTimeIndicatorTimer.Tick -= new EventHandler(this.OnCurrentTimeIndicatorTimerTick);
					this.currentTimeIndicatorTimer.Dispose();
					this.currentTimeIndicatorTimer = null;
				}

				if (null != this.allDayEventManager)
				{
					this.allDayEventManager.Dispose();
					this.allDayEventManager = null;
				}
			}
			// Base disposal always runs, also when disposing is false (finalizer path), in which
			// case no managed member is touched above.
			base.Dispose( disposing );
		}
		#endregion //Dispose

		#region ControlUIElement
		/// <summary>
		/// Returns the main uielement associated with the control.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				// The main element is created lazily on first access and then reused for the life
				// of the control.
				if (null == this.mainElement)
				{
					this.mainElement = new Infragistics.Win.UltraWinSchedule.DayView.UltraDayViewUIElement( this );
				}

				return this.mainElement;
			}
		}
		#endregion // ControlUIElement

		#region DefaultSize
		/// <summary>
		/// Indicates the size that the control should be if it is completely uninitialized.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(224, 168);
			}
		}
		#endregion

		#region GetKeyActionMappings
		internal override KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}
		#endregion //GetKeyActionMappings

		#region GetCurrentState
		internal override long GetCurrentState()
		{
			// The state flags are cast through int, so only the low 32 bits can carry state bits.
			return (int)CurrentState;
		}
		#endregion //GetCurrentState
		#region OnFontChanged
		/// <summary>
		/// Called when the font has been changed.
		/// </summary>
		/// <param name="e">Event arguments (contains no data)</param>
		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);

			DirtyCachedHeights();
		}
		#endregion // OnFontChanged


		#region OnPropertyChanged
		/// <summary>
		/// Called after a top level property has been changed.
		/// </summary>
		/// <param name="e">Event arguments indicating which property has changed.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged( e );

			// A view style change alters element sizes, so cached heights are dropped and the
			// prop-id checks below are skipped.
			if (e.ChangeInfo.PropId is UltraControlPropIds  &&
                (UltraControlPropIds) e.ChangeInfo.PropId == UltraControlPropIds.ViewStyle)
			{
				this.DirtyCachedHeights();
				return;
			}

			if (e.ChangeInfo.PropId is PropertyIds)
			{
				PropertyIds propId = (PropertyIds)e.ChangeInfo.PropId;

				switch ( propId )
				{
					case PropertyIds.GroupingStyle:

						// we need to regen the location of our elements
						this.DirtyCachedHeights();
						break;

					case PropertyIds.ShowOwnerHeader:
						this.DirtyCachedHeights();
						break;
					case PropertyIds.MinimumVisibleTimeSlots:
					case PropertyIds.ShowClickToAddIndicator:
					case PropertyIds.AllDayEventAreaScrolling:
					case PropertyIds.AllDayEventAreaPreferredMaxHeight:
    					
						// These properties change the all-day area's height, so the manager and
						// its metric are dirtied before the child elements are rebuilt and
						// verified in the same pass.
						this.AllDayEventManager.Dirty();
						Metrics.Dirty(DayViewMetric.AllDayEventAreaHeight);
						this.UIElement.DirtyChildElements();
						this.UIElement.VerifyChildElements();
						break;
						
						
				}
			}
		}
		#endregion //OnPropertyChanged

		#region OnResize
		/// <summary>
		/// Called when control is resized.
		/// </summary>
		/// <param name="eventArgs"></param>
		protected override void OnResize(System.EventArgs eventArgs)
		{
			base.OnResize(eventArgs);
			Metrics.Dirty( DayViewMetric.Resize );
		}
		#endregion //OnResize

		#region OnKeyDown
		/// <summary>
		/// Called when a key has been pressed.
		/// </summary>
		/// <param name="e">Key event arguments</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);

			// By this point we've run the message through our message filter,
			// so if it was processed the Key event shouldn't need to be passed
			// in.
			if (e.Handled)
				return;

			// If we have an embedded editor w/o a CanFocus, then these events may not
			// be routed to the editor so we need to forward them. We may as well do this
			// regardless of whether it has a CanFocus property since the event may not
			// be enough to indicate that the key should not be handled by the owner.
			//
			EmbeddableEditorBase activeEditor = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			// Editors that cannot take focus do not get key messages routed to them, so the
			// control forwards them; if the editor handles the key, the control's own handling is
			// skipped.
			if ( null != activeEditor && activeEditor.IsInEditMode && false == activeEditor.CanFocus)
			{
				this.EmbeddableEditorOwner.RaiseKeyDown( e );

				// if it handles the event then dont handle it here.
				if ( e.Handled )
					return;
			}

			// Pressing Ctrl during a drag switches it to copy mode; the elements are regenerated
			// and painted at once so the drag shadow updates without waiting for a mouse move.
			if ( null != this.appointmentDragData && e.Control )
			{
				this.ProcessAppointmentDragControlKey( true, true );
				
				this.ControlUIElement.DirtyChildElements( true );
				this.Update();

				e.Handled = true;
			}

			// Escape during a resize restores the appointment to its size from before the resize.
			if ( this.AppointmentResizeData.Resizing && (int)e.KeyData == (int)System.Windows.Forms.Keys.Escape )
				this.CancelAppointmentResize();
		}
		#endregion //OnKeyDown

		#region OnKeyPress
		/// <summary>
		/// Called when a key has been pressed and released.
		/// </summary>
		/// <param name="e">Key press event args</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			// By this point we've run the message through our message filter,
			// so if it was processed the Key event shouldn't need to be passed
			// in.
			if (e.Handled)
				return;

			// If we have an embedded editor w/o a CanFocus, then these events may not
			// be routed to the editor so we need to forward them. We may as well do this
			// regardless of whether it has a CanFocus property since the event may not
			// be enough to indicate that the key should not be handled by the owner.
			//
			EmbeddableEditorBase activeEditor = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			if ( null != activeEditor && activeEditor.IsInEditMode && false == activeEditor.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyPress( e );
			}
			
		}

		#endregion //OnKeyPress

		#region OnKeyUp
		/// <summary>
		/// Called when a key has been released.
		/// </summary>
		/// <param name="e">Key event arguments</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);

			// By this point we've run the message through our message filter,
			// so if it was processed the Key event shouldn't need to be passed
			// in.
			if (e.Handled)
				return;

			// If we have an embedded editor w/o a CanFocus, then these events may not
			// be routed to the editor so we need to forward them. We may as well do this
			// regardless of whether it has a CanFocus property since the event may not
			// be enough to indicate that the key should not be handled by the owner.
			//
			EmbeddableEditorBase activeEditor = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			if ( null != activeEditor && activeEditor.IsInEditMode && false == activeEditor.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyUp( e );

				// if it handles the event then dont handle it here.
				if ( e.Handled )
					return;
			}

			// Modifier bits are masked off because releasing Ctrl reports KeyData as ControlKey
			// possibly combined with other modifiers still held.
			System.Windows.Forms.Keys keyData = e.KeyData & ~System.Windows.Forms.Keys.Modifiers;
			if ( null != this.appointmentDragData && keyData == System.Windows.Forms.Keys.ControlKey )
			{
				// Releasing Ctrl turns the drag back into a move; the cursor is reset because the
				// copy cursor would otherwise remain.
				this.ProcessAppointmentDragControlKey( false, true );
				
				this.ControlUIElement.DirtyChildElements( true );
				this.Update();

				Cursor.Current = this.DragCursor;
			}
		}
		#endregion //OnKeyUp

		#region OnDoubleClick
		/// <summary>
		/// Called when the control is double-clicked.
		/// </summary>
		/// <param name="e">Event Arguments (contains no data)</param>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			System.Drawing.Point mousePos = this.PointToClient( Control.MousePosition );
			
			Appointment appointment = this.GetAppointmentFromPoint( mousePos );

			if ( null == appointment || appointment != this.clickToAddAppointment )
			{
				// A double-click on the click-to-add appointment is not recorded, so it does not
				// trigger the double-click handling that other areas get.
				this.DoubleClickReceived = true;
			}

			base.OnDoubleClick (e);

		}
		#endregion //OnDoubleClick

		#region OnMouseDown
		/// <summary>
		/// Processes when the mouse is pressed down over the control
		/// </summary>
		/// <param name="e">Mouse Event Arguments</param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// The flag is reset on every press so a stale double-click does not affect the next
			// click sequence.
			this.DoubleClickReceived = false;

			// exit edit mode if we are in edit mode but not in an embeddable ui element.
			if ( null != this.editModeActivity && null != this.ControlUIElement)
			{
				// A click anywhere outside an embeddable element (or its children) commits and
				// leaves edit mode; a click inside the editor leaves it open.
				bool exitEditMode = true;
				for (UIElement element = this.ControlUIElement.ElementFromPoint( new System.Drawing.Point( e.X, e.Y ) );
					null != element;
					element = element.Parent)
				{
					if (element is EmbeddableUIElementBase)
					{
						exitEditMode = false;
						break;
					}
				}

				if (exitEditMode)
				{

					// Commit the embeddable editor we were previously in
					this.EditorInfoProvider.ExitEditMode( false, true );

					// Exiting can be refused, for example by validation; if the editor is still
					// open the click is swallowed and base.OnMouseDown is never called.
					if ( this.EditorInfoProvider.IsInEditMode)
						return;
				}
			}


			if (null != this.ControlUIElement && this.GroupingStyle != DayViewGroupingStyle.NoGrouping)
			{
				//Mouse over view section
				System.Drawing.Point mousePos = new System.Drawing.Point( e.X, e.Y );

				UIElement element = this.ControlUIElement.ElementFromPoint(mousePos );

				if ( null != element )
				{
					Owner owner = element.GetContext( typeof( Owner ) ) as Owner;
					Infragistics.Shared.ISelectableItem selectableItem = element.SelectableItem;
					
					// When left-clicking a selectable item in a different owner while a shift-click or ctrl-click 
					// selection operation is in place in the current owner,  this now defers the cleanup of the old selections 
					// to HandingSelectionOperation method.  This will allow a user to shift-click in one owner and then 
					// ctrl-click in another.  Originally, doing a ctrl or shift with a click would clear all the activity in 
					// all owners.

					if ( owner != null && owner != this.ActiveOwner && null != selectableItem )
					{
						// Added if-block to handling shift/ctrl selections correctly
						{
							bool clearAllSelections = true;

							if ( null != selectableItem )
							{
								// With Ctrl or Shift held, existing selections of the same kind
								// are kept so a multi-select can span owners. Appointments and
								// holidays keep them only when some are already selected; time
								// slots and visible days keep them only for Shift.
								if ( (Control.ModifierKeys & Keys.Control) == Keys.Control ||
									(Control.ModifierKeys & Keys.Shift) == Keys.Shift )
								{
									if ( selectableItem is Appointment )
										clearAllSelections = this.CalendarInfo.SelectedAppointments.Count == 0;
									else if ( selectableItem is Holiday )
										clearAllSelections = this.CalendarInfo.SelectedHolidays.Count == 0;
									else if ( selectableItem is SelectableTimeSlot && (Control.ModifierKeys & Keys.Shift) == Keys.Shift )
										clearAllSelections = false;
									else if ( selectableItem is VisibleDay && (Control.ModifierKeys & Keys.Shift) == Keys.Shift )
										clearAllSelections = false;
								}
							}

							if (clearAllSelections)
							{
								// Owner is switched after clearing so the old owner's time-slot
								// selection is not carried over to the new one.
								this.ClearSelections( false, true, true, false, false);
								this.ActiveOwner = owner;
							}
						}
					}
				}
			}

			base.OnMouseDown (e);
		}
		#endregion //OnMouseDown

		#region OnMouseWheel
		/// <summary>
		/// Called when the mouse wheel is rotated.
		/// </summary>
		/// <param name="e">Mouse event arguments</param>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseWheel( e );

			System.Windows.Forms.HandledMouseEventArgs he = e as System.Windows.Forms.HandledMouseEventArgs;
			
			// Give the allday manager first crack at processing the event.
			//
			this.AllDayEventManager.OnMouseWheel(he);

			
			// When the arguments are HandledMouseEventArgs, marking them handled keeps the wheel
			// message from also reaching the parent; if the all-day manager already handled it,
			// the time slot area must not scroll as well.
			if (null != he)
			{
				if (he.Handled)
					return;

				he.Handled = true;
			}
			

			// No scrolling while an editor is open, so the edit element does not move out from
			// under the user; the event is still marked handled above.
			if ( this.IsInEditMode )
				return;

			// A wheel notch reports a Delta of 120, so one notch scrolls by the system's
			// scroll-lines setting, negated so that rolling forward moves toward earlier time
			// slots. Integer division means a partial delta below 120 (as from some
			// high-resolution wheels) scrolls nothing; for example a Delta of -240 with 3 lines
			// per notch scrolls by +6.
			this.ScrollBy( e.Delta / 120 * SystemInformation.MouseWheelScrollLines * -1);
			this.ConfigureTimeSlotScrollBar();

			//We scroll, so the indicator should no longer be positioned with the mouse
			if (UltraScheduleControlBase.clickToAddAppointmentElementParent != null)
			{
				// After a scroll the click-to-add indicator no longer lines up with the slot under
				// the mouse, so it is removed.
				UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement(UltraScheduleControlBase.clickToAddAppointmentElementParent, true);
			}
		}
		#endregion //OnMouseWheel

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object of a property of this object has been modified.
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo object containing the modified sub object and the property of this object it is a sub object of.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			// Sub-object changes are ignored until the handle exists, because dirtying elements
			// before then has nothing to act on.
			if ( false == this.Created )
				return;

			// Remember: the control invalidates itself in OnPropertyChange which is called
			// from the NotifyPropChange so we dont have to do anything 

			// Appearance
			if ( this.HasAppearance &&
				 propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				// Only a font change in the main appearance affects row heights; other changes
				// just need a repaint.
				PropChangeInfo propChangeInfoInner = propChangeInfo.FindPropId( AppearancePropIds.FontData );
				if ( null != propChangeInfoInner )
				{
					this.DirtyCachedHeights();
				}

				this.ControlUIElement.Invalidate(true);
			}

			// TimeSlotDescriptorAppearance
			// Dirty all children.
			//
			if ( this.HasTimeSlotDescriptorAppearance &&
				 propChangeInfo.Source == this.timeSlotDescriptorAppearanceHolder.RootAppearance )
			{
				PropChangeInfo propChangeInfoInner = propChangeInfo.FindPropId( FontDataPropIds.FontSize );
				// Size or name changes alter the width of the time descriptor column; other font
				// changes such as bold only require the child elements to be rebuilt.
				propChangeInfoInner = propChangeInfoInner == null ? propChangeInfo.FindPropId( FontDataPropIds.FontName ) : propChangeInfoInner;

				if ( null != propChangeInfoInner )
				{
					this.Metrics.Dirty( DayViewMetric.TimeSlotDescriptorSize );
				}
				
				this.ControlUIElement.DirtyChildElements();
			}
			
			//AllDayEventAreaAppearance
			if ( this.HasAllDayEventAreaAppearance &&
				 propChangeInfo.Source == this.allDayEventAreaAppearanceHolder.RootAppearance )
			{
				PropChangeInfo propChangeInfoInner = propChangeInfo.FindPropId( FontDataPropIds.FontSize );
				propChangeInfoInner = propChangeInfoInner == null ? propChangeInfo.FindPropId( FontDataPropIds.FontName ) : propChangeInfoInner;

				if ( null != propChangeInfoInner )
				{
					this.AllDayEventManager.Dirty();
					this.ControlUIElement.DirtyChildElements();
				}
			}

			// Changes to the visible day collection at design time are not passed on.
			bool didVisibleDaysChange = null != propChangeInfo && 
				this.DesignMode && 
				propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.VisibleDays;

			if (false == didVisibleDaysChange)
				base.OnSubObjectPropChanged (propChangeInfo);

			PropertyIds prop;

			if ( this.HasAllDayEventAreaAppearance && 
				 propChangeInfo.Source == this.allDayEventAreaAppearanceHolder.RootAppearance )									
			{
				prop = PropertyIds.AllDayEventAreaAppearance;
				this.ControlUIElement.Invalidate();
			}
			else if ( this.HasAppearance && 
				propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				prop = PropertyIds.Appearance;
			else if ( this.HasEditAppearance && 
				propChangeInfo.Source == this.editAppearanceHolder.RootAppearance )
				prop = PropertyIds.EditAppearance;
			else if (this.HasNonWorkingHourTimeSlotAppearance &&
				propChangeInfo.Source == this.nonWorkingHourTimeSlotAppearanceHolder.RootAppearance)
			{
				prop = PropertyIds.NonWorkingHourTimeSlotAppearance;
				this.ControlUIElement.Invalidate();
			}
			else if ( this.HasSelectedVisibleDayAppearance &&
				propChangeInfo.Source == this.selectedVisibleDayAppearanceHolder.RootAppearance )
			{
				prop = PropertyIds.SelectedVisibleDayAppearance;
				this.ControlUIElement.Invalidate();
			}
			else if ( this.HasSelectedTimeSlotAppearance &&
				propChangeInfo.Source == this.selectedTimeSlotAppearanceHolder.RootAppearance )
			{
				prop = PropertyIds.SelectedTimeSlotAppearance;
				this.ControlUIElement.Invalidate();
			}
			else if ( propChangeInfo.Source == this.TimeSlots )
				prop = PropertyIds.TimeSlots;
			else if ( propChangeInfo.Source == this.VisibleDays )
				prop = PropertyIds.VisibleDays;
			else if (this.HasWorkingHourTimeSlotAppearance &&
				propChangeInfo.Source == this.workingHourTimeSlotAppearanceHolder.RootAppearance)
			{
				prop = PropertyIds.WorkingHourTimeSlotAppearance;
				this.ControlUIElement.Invalidate();
			}
			else
				return;

			if (false == didVisibleDaysChange)
				this.NotifyPropChange( prop, propChangeInfo );
		}
		#endregion // OnSubObjectPropChanged

		#region OnBeforeDisplayAppointmentDialog
		// Dismiss the active tooltip when the appointment dialog is displayed.
		//
		/// <summary>
		/// Called before the appointment dialog is displayed.
		/// </summary>
		/// <param name="e">Contains information about the action that displayed the dialog.</param>
		protected override void OnBeforeDisplayAppointmentDialog(DisplayAppointmentDialogEventArgs e)
		{
			if (false == e.Cancel)
			{
				// Make sure the tooltip no longer shows.
				this.ToolTip.InitialDelay = 0;
				this.ToolTip.Hide();
			}
		}
		#endregion //OnBeforeDisplayAppointmentDialog

		#endregion CODE CHECKED
		#region NOT CODE CHECKED
		#region ActiveOwner

		/// <summary>
		/// Returns/sets the owner of the edit mode activity
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Owner ActiveOwner 
		{
			get 
			{ 
				return activeOwner;
			}
			set
			{
				this.SetActiveOwner(value, DefaultableBoolean.True);
			}
		}

		/// <summary>
		/// Owner change runs as Before event (cancelable), store, clear selections, repaint, After
		/// event, property notification. A cancel leaves the old owner and its selections
		/// untouched.
		/// </summary>
		private void SetActiveOwner(Owner value, DefaultableBoolean clearSelectedActivities)
		{
			if (this.activeOwner != value)
			{
				BeforeActiveOwnerChangedEventArgs e = new BeforeActiveOwnerChangedEventArgs(value);

				// Only an explicit False keeps the selected activities; True and Default both
				// clear them, and a handler of the Before event may override the choice.
				e.ClearSelectedActivities = clearSelectedActivities != DefaultableBoolean.False;

				this.FireEvent(DayViewEventIds.BeforeActiveOwnerChanged, e);

				if ( e.Cancel )
					return;

				this.activeOwner = value;

				// Selection clearing happens after the new owner is stored, so anything reacting
				// to the cleared selection already sees the new active owner.
				this.ClearSelections( false, false, false, e.ClearSelectedActivities, e.ClearSelectedActivities );

				// Under the Office2007 view style the child elements are regenerated, presumably
				// because owner-dependent elements change; otherwise a repaint is enough.
				if (this.ViewStyleResolved == ViewStyle.Office2007 && this.UIElement != null)
				{
					this.UIElement.DirtyChildElements();
				}
				else
				{
					this.Invalidate();
				}

				this.FireEvent(DayViewEventIds.AfterActiveOwnerChanged, new AfterActiveOwnerChangedEventArgs( this.activeOwner ) );

				this.NotifyPropChange( PropertyIds.ActiveOwner );
			}
		}
		#endregion //ActiveOwner
		
		
		#region AllDayEventAreaAppearance

		/// <summary>
		/// Indicates how the region just above the calendar's day area is appearing.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AllDayEventAreaAppearance determines how the region above the calendar's day area appears. This is an especially useful region to emphasize to the user once an appointment is actively being selected or resized.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AllowColumnResizing"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.Appearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentCreate"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentDialog"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ClickToAddEditMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.DragOverlapMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.EditAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.GroupingStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.NonWorkingHourTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.PrintStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ResizeMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedVisibleDayAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowClickToAddIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragShadow"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotDescriptorAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraDayView_P_AllDayEventAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase AllDayEventAreaAppearance
		{
			get
			{
				if ( this.allDayEventAreaAppearanceHolder == null )
				{
					this.allDayEventAreaAppearanceHolder = new AppearanceHolder();
					this.allDayEventAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				// The collection is reassigned on every access so the holder resolves against the
				// control's current Appearances collection.
				this.allDayEventAreaAppearanceHolder.Collection = this.Appearances;
				return this.allDayEventAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The setter also runs when the same value is assigned to an empty holder, so the
				// holder is always created and bound on first set.
				if ( this.allDayEventAreaAppearanceHolder == null || 
					 this.allDayEventAreaAppearanceHolder.HasAppearance == false ||
					 value != this.allDayEventAreaAppearanceHolder.Appearance )
				{
					if(this.allDayEventAreaAppearanceHolder == null)
					{
						this.allDayEventAreaAppearanceHolder = new AppearanceHolder();
						this.allDayEventAreaAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					this.allDayEventAreaAppearanceHolder.Collection = this.Appearances;
					this.allDayEventAreaAppearanceHolder.Appearance = value;
					
					// The all-day area size depends on its appearance, so the manager is dirtied
					// before the repaint.
					this.AllDayEventManager.Dirty();
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.AllDayEventAreaAppearance );
				}
			}
		}
		/// <summary>
		/// Returns a boolean indicating whether the AllDayEventAreaAppearance property is set
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAllDayEventAreaAppearance
		{
			get
			{ 
				return this.allDayEventAreaAppearanceHolder != null && this.allDayEventAreaAppearanceHolder.HasAppearance; 
			}
		}

		/// <summary>
		/// Used internally by the designer to determine if the appearance property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAllDayEventAreaAppearance()
		{
			return this.HasAllDayEventAreaAppearance && this.allDayEventAreaAppearanceHolder.ShouldSerialize();
		}
		/// <summary>
		/// Resets the appearance
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllDayEventAreaAppearance()
		{
			if (this.HasAllDayEventAreaAppearance)
			{
				this.allDayEventAreaAppearanceHolder.Reset();
				this.ControlUIElement.Invalidate();
			}
		}
		#endregion //AllDayEventAreaAppearance
		
		#region AllowColumnResizing
		/// <summary>
		/// Indicates whether the user can resize the column group area
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_AllowColumnResizing")]
		public DefaultableBoolean AllowColumnResizing
		{
			get
			{
				return this.allowColumnResizing;
			}
			set
			{
				if ( this.allowColumnResizing != value )
				{
					// Validation happens only when the value differs, so assigning the current
					// value never throws.
					if ( false == Enum.IsDefined(typeof(DefaultableBoolean), value) )
						throw new ArgumentOutOfRangeException();

					this.allowColumnResizing = value;

					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.AllowColumnResizing );
				}
			}
		}

		/// <summary>
		/// Used internally by the designer to determine if the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAllowColumnResizing()
		{
			return (int)this.allowColumnResizing != (int)DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the value to the default for the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnResizing()
		{
			this.AllowColumnResizing = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the value for the column resizing based on its default state.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the boolean value based on the <b>AllowColumnResizing</b> value. If set to 'Default', column resizing is enabled when the day view is grouped, i.e. when the grouping style is not 'NoGrouping'.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AllowColumnResizingResolved
		{
			get 
			{
				switch( this.allowColumnResizing )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default: 
						// Default enables column resizing only when the view is grouped, that is
						// when the grouping style is not NoGrouping.
						return this.groupingStyle != DayViewGroupingStyle.NoGrouping;
				}
			}
		} 
		#endregion // AllowColumnResizing
		
		#region Appearance

		/// <summary>
		/// Determines the default appearance of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Changing the Appearance causes the cached heights of the control's items to be recalculated.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AllowColumnResizing"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AllDayEventAreaAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentCreate"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentDialog"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ClickToAddEditMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.DragOverlapMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.EditAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.GroupingStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.NonWorkingHourTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.PrintStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ResizeMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedVisibleDayAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowClickToAddIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragShadow"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotDescriptorAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraDayView_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null || 
					 this.appearanceHolder.HasAppearance == false ||
					 value != this.appearanceHolder.Appearance )
				{
					if(this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;

					// The font of the main appearance sets row heights, so a new appearance always
					// invalidates the cached heights.
					this.DirtyCachedHeights();
					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Returns a boolean indicating whether the Appearance property is set
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get{ return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Used internally by the designer to determine if the appearance property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		/// <summary>
		/// Resets the appearance
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.ControlUIElement.Invalidate();
			}
		}
		#endregion //Appearance

		#region AutoAppointmentCreate
		/// <summary>
		/// Indicates if an edit appointment is automatically created and displayed
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the AutoAppointmentCreate property to set up whether an edit appointment is automatically created and displayed.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AllowColumnResizing"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.Appearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentCreate"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentDialog"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ClickToAddEditMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.DragOverlapMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.EditAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.GroupingStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.NonWorkingHourTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.PrintStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ResizeMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedVisibleDayAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowClickToAddIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragShadow"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotDescriptorAppearance"/>
		[LocalizedDescription("LD_UltraDayView_P_AutoAppointmentCreate")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoAppointmentCreate
		{
			get
			{
				return this.autoAppointmentCreate;
			}
			set
			{
				if ( value != this.autoAppointmentCreate )
				{ 
					this.autoAppointmentCreate = value;
					this.NotifyPropChange( PropertyIds.AutoAppointmentCreate );
				}
			}
		}

		/// <summary>
		/// Used internally by the designer to determine if the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAutoAppointmentCreate()
		{
			// The default is false, so only true is serialized.
			return this.AutoAppointmentCreate;
		}

		/// <summary>
		/// Resets the value to the default for the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentCreate()
		{
			this.AutoAppointmentCreate = false;
		}
		#endregion // AutoAppointmentCreate
		
		#region AutoAppointmentDialog
		/// <summary>
		/// Indicates if the AppointmentDialog is automatically displayed
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the AutoAppointmentDialog property to set up whether the AppointmentDialog is automatically displayed.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AllowColumnResizing"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.Appearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentCreate"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.AutoAppointmentDialog"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ClickToAddEditMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.DragOverlapMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.EditAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.GroupingStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.NonWorkingHourTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.PrintStyle"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ResizeMode"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedTimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.SelectedVisibleDayAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowClickToAddIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragIndicator"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowDragShadow"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.ShowReminderIcon"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeFormat"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotAppearance"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraDayView.TimeSlotDescriptorAppearance"/>
		[LocalizedDescription("LD_UltraDayView_P_AutoAppointmentDialog")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoAppointmentDialog
		{
			get
			{
				return this.autoAppointmentDialog;
			}
			set
			{
				if ( value != this.autoAppointmentDialog )
				{ 
					this.autoAppointmentDialog = value;
					this.NotifyPropChange( PropertyIds.AutoAppointmentDialog );
				}
			}
		}

		/// <summary>
		/// Used internally by the designer to determine if the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAutoAppointmentDialog()
		{
			// The default is true, so only false is serialized.
			return this.AutoAppointmentDialog == false;
		}

		/// <summary>
		/// Resets the value to the default for the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentDialog()
		{
			this.AutoAppointmentDialog = true;
		}
		#endregion // AutoAppointmentDialog

		#region BackColor
		/// <summary>
		/// Not Used by this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new System.Drawing.Color BackColor
		{
			// BackColor is hidden from the designer and never serialized, yet it still reads and
			// writes the base value.
			get{ return base.BackColor; }
			set{ base.BackColor = value; }
		}
		#endregion //BackColor

		#region BackgroundImage
		/// <summary>
		/// Not Used by this control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public override System.Drawing.Image BackgroundImage
		{
			get{ return base.BackgroundImage; }
			set{ base.BackgroundImage = value; }
		}
		#endregion //BackgroundImage
		#endregion NOT CODE CHECKED
	}
	#endregion // UltraDayView
}
