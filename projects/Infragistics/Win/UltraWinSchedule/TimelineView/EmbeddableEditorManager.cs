using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    /// <summary>
    /// Coordinates in-place title editing for one timeline control: tracks the activity in edit
    /// mode, the mouse-selected appointment that may enter edit mode, and a pending delayed entry
    /// that a double-click cancels.
    /// </summary>
    internal class EmbeddableEditorManager
    {
        private UltraTimelineView control;
        private IEditableActivity editModeActivity;
        private System.Windows.Forms.Timer editModeTimer;
        private EmbeddableUIElementBase embeddableElementPendingEditMode;
        /// <summary>
        /// Set on mouse down only when the clicked appointment was already selected, so a first
        /// click that merely selects an appointment does not also start editing it.
        /// </summary>
        private Appointment lastAppointmentSelectedByMouse;
        /// <summary>
        /// Appointment created just for this edit; ExitEditMode removes it from the calendar when
        /// changes are not applied.
        /// </summary>
        private Appointment autoCreateAppointment;
        /// <summary>
        /// Set only while the editor's EnterEditMode call runs, so BeforeEnterEditMode checks the
        /// appointment actually being entered rather than a stale selection.
        /// </summary>
        private Appointment appointmentEnteringEditMode;

        internal EmbeddableEditorManager(UltraTimelineView control)
        {
            this.control = control;
        }

        /// <summary>
        /// Gets the activity that is currently being edited.
        /// </summary>
        public IEditableActivity EditModeActivity
        {
            get { return this.editModeActivity; }
        }

        private bool IsUsingDefaultEditor
        {
            get
            {
                // The default editor is used only when neither an editor nor an editor component
                // has been assigned; only then does entering edit mode select all the text.
                return (this.control.AppointmentEditor == null && this.control.AppointmentEditorComponent == null);
            }
        }

        /// <summary>
        /// Returns true if there is currently an activity in edit mode.
        /// </summary>
        public bool IsInEditMode()
        {
            return this.editModeActivity != null;
        }

        /// <summary>
        /// Returns true if the specified activity is in edit mode.
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public bool IsInEditMode(IEditableActivity activity)
        {
            // Appointments get a looser identity check than other activities, because a recurring
            // occurrence can be a different instance for the same appointment.
            Appointment apptActivity = activity as Appointment;
            Appointment apptEditModeActivity = this.editModeActivity as Appointment;

            if (apptActivity != null && apptEditModeActivity != null)
            {
                if (object.ReferenceEquals(apptActivity, apptEditModeActivity))
                    return true;

                // if we have a recurring appointment we need to compare the roots
                if (apptActivity.RecurringAppointmentRoot != null &&
                    object.ReferenceEquals(apptActivity.RecurringAppointmentRoot, apptEditModeActivity.RecurringAppointmentRoot) &&
                    apptActivity.IsSameAppointment(apptEditModeActivity))
                    return true;

                return false;
            }

            // A null activity never counts as in edit mode, even when nothing is being edited.
            return activity != null && object.ReferenceEquals(this.editModeActivity, activity);
        }

        /// <summary>
        /// Returns true if an appointment can be edited right now.
        /// </summary>
        /// <param name="activity">The activity that will be edited</param>
        /// <returns>true if the activity can be put into edit mode</returns>
        public bool CanEnterEditMode(IEditableActivity activity)
        {
            Appointment appointment = activity as Appointment;
            EmbeddableEditorBase editor = this.control.AppointmentEditorResolved;
            // Titles are edited as strings, so an editor that cannot edit strings rules out edit
            // mode for any activity.
            if (!editor.CanEditType(typeof(string)))
                return false;

            // make sure this is the appointment that was selected
            return appointment != null && !appointment.LockedResolved && this.lastAppointmentSelectedByMouse == appointment;
        }
        /// <summary>
        /// Puts the editor associated with the specified element into edit mode
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="embeddableElement"></param>
        /// <param name="immediate"></param>
        /// <param name="action"></param>
        public void EnterEditMode(IEditableActivity activity, EmbeddableUIElementBase embeddableElement, bool immediate, UIAction action)
        {
            this.EnterEditMode(activity, embeddableElement, immediate, action, false);
        }

        public void EnterEditMode(IEditableActivity activity, EmbeddableUIElementBase embeddableElement, bool immediate, UIAction action, bool isAutoCreateAppointment)
        {
            this.EnterEditMode(activity, embeddableElement, immediate, action, isAutoCreateAppointment, true);
        }

        /// <summary>
        /// Puts the editor associated with the specified element into edit mode
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="embeddableElement"></param>
        /// <param name="immediate"></param>
        /// <param name="action"></param>
        /// <param name="checkLastSelectedAppointment">a flag used to determine whether to ignore the checks to see if the last clicked on appointment matches the one being put
        /// into edit mode</param>
        public void EnterEditMode(IEditableActivity activity, EmbeddableUIElementBase embeddableElement, bool immediate, UIAction action, bool isAutoCreateAppointment, bool checkLastSelectedAppointment)
        {
            Appointment appointment = activity as Appointment;
            EmbeddableEditorBase editor = this.control.AppointmentEditorResolved;

            // Immediate entry edits now; otherwise entry waits one double-click interval, so a
            // double-click can cancel it before editing starts.
            if (immediate)
            {
                if (action == UIAction.Mouse)
                {
                    if (checkLastSelectedAppointment)
                    {
                        // For mouse entry with the check enabled, only the appointment already
                        // selected before the click may be edited.
                        if (this.lastAppointmentSelectedByMouse == null || activity != this.lastAppointmentSelectedByMouse)
                            return;
                    }
                }

                if (null == appointment)
                    return;

                // The appointment is selected first, adding to the selection; if selection is
                // refused, edit mode is not entered.
                if (!appointment.Selected)
                {
                    bool selectSuccess = this.control.SelectionManager.Select(appointment, true, action);
                    if (!selectSuccess)
                        return;
                }

                // Unhooking before hooking keeps each handler attached at most once when this runs
                // repeatedly.
                this.HookEditorEvents(editor, false);
                this.HookEditorEvents(editor, true);

                try
                {
                    // Cleared in finally so a throwing editor cannot leave a stale target for
                    // later BeforeEnterEditMode calls.
                    this.appointmentEnteringEditMode = appointment;

                    editor.EnterEditMode(embeddableElement);
                }
                finally
                {
                    this.appointmentEnteringEditMode = null;
                }

                // The editor may decline or be cancelled in BeforeEnterEditMode, so the state is
                // recorded only if the element really entered edit mode; otherwise the handlers
                // are detached again.
                if (embeddableElement.IsInEditMode)
                {
                    this.editModeActivity = activity;
                    this.editModeActivity.EditModeControl = this.control;

                    AppointmentUIElement apptElement = embeddableElement.GetAncestor(typeof(AppointmentUIElement)) as AppointmentUIElement;

                    if (apptElement != null)
                    {
                        // The appointment element is rebuilt and repainted at once so the editor
                        // appears without waiting for the next paint.
                        apptElement.DirtyChildElements(true);
                        apptElement.VerifyChildElements(true);

                        this.control.Update();
                    }
                }
                else
                    this.HookEditorEvents(editor, false);
            }
            else
            {
                // Only one delayed entry can be pending; further requests made while the timer
                // runs are ignored.
                if (this.editModeTimer == null)
                {
                    // Removing first prevents a duplicate DoubleClick handler.
                    this.control.DoubleClick -= new EventHandler(control_DoubleClick);
                    this.control.DoubleClick += new EventHandler(control_DoubleClick);
                    this.embeddableElementPendingEditMode = embeddableElement;

                    this.editModeTimer = new Timer();
                    // Waiting the system double-click time means a double-click always arrives
                    // before the timer fires and cancels it through control_DoubleClick.
                    this.editModeTimer.Interval = SystemInformation.DoubleClickTime;
                    this.editModeTimer.Tick += new EventHandler(editModeTimer_Tick);
                    this.editModeTimer.Start();
                }
            }

            // This is recorded even when an immediate entry returned early, and also for a delayed
            // entry that has not started yet.
            if (isAutoCreateAppointment)
                this.autoCreateAppointment = activity as Appointment;
        }

        /// <summary>
        /// Hooks/Unhooks from events of the specified editor.
        /// </summary>
        /// <param name="editor">The editor instance to hook from</param>
        /// <param name="hook">flag indicating whether to hook or unhook</param>
        /// <returns>whether the operation was successful</returns>
        public bool HookEditorEvents(EmbeddableEditorBase editor, bool hook)
        {
            // Returns false without touching a null or disposed editor.
            if (editor == null || editor.Disposed)
                return false;

            if (hook)
            {
                editor.ValueChanged += new EventHandler(editor_ValueChanged);
                editor.BeforeEnterEditMode += new CancelEventHandler(editor_BeforeEnterEditMode);
                editor.AfterEnterEditMode += new EventHandler(editor_AfterEnterEditMode);
                editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(editor_BeforeExitEditMode);
                editor.AfterExitEditMode += new EventHandler(editor_AfterExitEditMode);
                editor.KeyDown += new KeyEventHandler(editor_KeyDown);
            }
            else
            {
                editor.ValueChanged -= new EventHandler(editor_ValueChanged);
                editor.BeforeEnterEditMode -= new CancelEventHandler(editor_BeforeEnterEditMode);
                editor.AfterEnterEditMode -= new EventHandler(editor_AfterEnterEditMode);
                editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(editor_BeforeExitEditMode);
                editor.AfterExitEditMode -= new EventHandler(editor_AfterExitEditMode);
                editor.KeyDown -= new KeyEventHandler(editor_KeyDown);
            }

            return true;
        }

        /// <summary>
        /// Indicates that a mouse button was pressed in the control.
        /// </summary>
        public void OnControlMouseDown(MouseEventArgs e)
        {
            UIElement mainElement = this.control.UIElement;
            UIElement elem = mainElement != null ? mainElement.ElementFromPoint(e.Location) : null;

            Appointment appt = elem != null ? elem.GetContext(typeof(Appointment)) as Appointment : null;

            if (appt != null)
            {
                // Only an appointment that was already selected at mouse down counts, so the click
                // that selects it does not also start editing it.
                if (appt.Selected)
                    this.lastAppointmentSelectedByMouse = appt;
                else
                    this.lastAppointmentSelectedByMouse = null;
            }
            else
            {
                this.lastAppointmentSelectedByMouse = null;
            }

            Appointment editModeAppt = this.editModeActivity as Appointment;

            // Clicking anywhere other than the appointment being edited ends edit mode and applies
            // the changes without forcing.
            if (editModeAppt != null && appt != editModeAppt)
            {
                this.ExitEditMode(false, true);
            }
        }


        /// <summary>
        /// Kills any timer that may be waiting for a period of immediacy
        /// or in the process of putting an editor component into an edit state
        /// </summary>
        private void KillPendingEditMode()
        {
            // Removes every trace of a delayed entry; safe to call when nothing is pending.
            this.control.DoubleClick -= new EventHandler(control_DoubleClick);
            this.embeddableElementPendingEditMode = null;

            if (this.editModeTimer != null)
            {
                this.editModeTimer.Tick -= new EventHandler(this.editModeTimer_Tick);
                this.editModeTimer.Stop();
                this.editModeTimer.Dispose();
                this.editModeTimer = null;
            }

        }

        /// <summary>
        /// Invoked when dispoing of the parent control
        /// </summary>
        public void Dispose()
        {
            // Exit is forced and changes are discarded, since the control is going away.
            if (this.IsInEditMode())
                this.ExitEditMode(true, false);

            this.KillPendingEditMode();

            this.embeddableElementPendingEditMode = null;
            this.lastAppointmentSelectedByMouse = null;

            // Since the activity may be holding onto a reference to the this.control,
            // unhook from the DoubleClick event first.
            // 
            if (null != this.control)
            {
                this.control.DoubleClick -= new EventHandler(this.control_DoubleClick);
                this.control = null;
            }
        }

        /// <summary>
        /// Exits the edit mode for the specified activity.
        /// </summary>
        /// <param name="forceExit">flag indicating whether to force exit</param>
        /// <param name="applyChanges">flag indicating whether the pending changes should be applied or not</param>
        /// <returns>true if edit mode was exited and false otherwise</returns>
        public bool ExitEditMode(bool forceExit, bool applyChanges)
        {
            if (this.editModeActivity == null)
                return true;

            // Captured before the editor exits, because editor_AfterExitEditMode clears the field
            // during the editor's ExitEditMode call.
            Appointment autoCreateApptClone = this.autoCreateAppointment;

            EmbeddableEditorBase editor = this.control.AppointmentEditorResolved;

            // A disposing control always forces the exit, whatever the caller asked for.
            forceExit = forceExit || this.control.IsDisposedOrDisposing;

            bool retVal = editor.ExitEditMode(forceExit, applyChanges);

            // Remove the clone appointment if changes were cancelled.
            //
            if (null != autoCreateApptClone && !applyChanges)
                this.control.CalendarInfo.Appointments.Remove(autoCreateApptClone);
            this.autoCreateAppointment = null;
            

            return retVal;
        }

        internal void SetLastSelectedAppointment(Appointment appointment)
        {
            this.lastAppointmentSelectedByMouse = appointment;
        }

        #region Private Methods

        private void control_DoubleClick(object sender, EventArgs e)
        {
            // A double-click within the delay cancels the pending single-click edit, so the
            // double-click can act instead.
            this.KillPendingEditMode();
        }

        private void editModeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The element may have been disposed or replaced while the timer ran; nothing is
                // entered then.
                if (this.embeddableElementPendingEditMode == null ||
                    this.embeddableElementPendingEditMode.Disposed)
                    return;

                EmbeddableEditorBase editor = this.control.AppointmentEditorResolved;

                IEditableActivity editableActivity = this.embeddableElementPendingEditMode.OwnerContext as IEditableActivity;
                // This entry goes through the last-selected-appointment check, so a mouse
                // selection change during the delay stops it.
                this.EnterEditMode(editableActivity, this.embeddableElementPendingEditMode, true, UIAction.Mouse);

            }
            finally
            {
                // The timer runs once; it is always removed, even when entry is skipped or throws.
                this.KillPendingEditMode();
            }
        }

        private void editor_AfterExitEditMode(object sender, EventArgs e)
        {
            // Edit state is cleared before the event fires, so a handler that re-enters edit mode
            // keeps its new state.
            this.autoCreateAppointment = null;
            Appointment appt = this.editModeActivity as Appointment;

            // Cleared before the firing of the event. This way if the event
            // re-enters edit mode, we don't subsequently clear that out.
            // 
            if (this.editModeActivity != null)
            {
                this.editModeActivity.EditModeControl = null;
                this.editModeActivity = null;
            }

            // Handlers are detached from the resolved editor, which is the same one EnterEditMode
            // hooked.
            this.HookEditorEvents(this.control.AppointmentEditorResolved, false);

            if (appt == null)
                return;

            UIElement mainElem = this.control.UIElement;
            if (null != mainElem)
            {
                mainElem.DirtyChildElements(true);

                // A full refresh is used because the edited appointment may be drawn in more than
                // one place.
                this.control.Refresh();
            }

            AppointmentEditModeExitedEventArgs e2 = new AppointmentEditModeExitedEventArgs(appt);
            this.control.EventManager.FireEvent(TimelineViewEventIds.AppointmentEditModeExited, e2);
        }

        void editor_KeyDown(object sender, KeyEventArgs e)
        {
            // just try to send the key to the main element
            if (this.editModeActivity == null)
                return;

            // Keys pressed in the editor are passed to the control's main element only while
            // editing.
            ControlUIElementBase controlElem = this.control.UIElement as ControlUIElementBase;
            if (controlElem != null)
                controlElem.ProcessKeyDown(e);
            
        }

        private void editor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (this.editModeActivity == null || !(this.editModeActivity is Appointment))
                return;

            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            Appointment appt = this.editModeActivity as Appointment;

            // An invalid editor value is treated as an empty title.
            object newValue = editor.IsValid ? editor.Value : null;

            // Use DataValueToText so that the editor can process the text.
            // 
            string newTextValue = newValue != null
                ? (newValue is string ? (string)newValue : editor.DataValueToText(newValue, this.control.EmbeddableEditorOwner, appt))
                : string.Empty;

            AppointmentExitingEditModeEventArgs e2 = new AppointmentExitingEditModeEventArgs(
                appt, appt.Subject, newTextValue, e.ApplyChanges);

            this.control.EventManager.FireEvent(TimelineViewEventIds.AppointmentExitingEditMode, e2);

            // Handlers can only add a cancel; a cancel already set by the editor is never undone
            // here.
            if (e2.Cancel)
                e.Cancel = true;

            if (!e.Cancel && e.ApplyChanges)
            {
                // The handler's NewValue is used, so a handler may rewrite the title before it is
                // stored in Subject.
                newTextValue = e2.NewValue;
                appt.Subject = newTextValue;

                // reset the appointment's element
                EmbeddableUIElementBase elem = editor.ElementBeingEdited;
                AppointmentUIElement appointmentElement = elem != null 
                    ? elem.GetAncestor(typeof(AppointmentUIElement)) as AppointmentUIElement
                    : null;

                if (null != appointmentElement)
                {
                    appointmentElement.DirtyChildElements(true);
                    this.control.Update();
                }
            }
        }
        
        private void editor_AfterEnterEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            
            // Edit mode can be entered through the editor directly, not via EnterEditMode; the
            // mouse-selected appointment is then assumed to be the target.
            if (this.editModeActivity == null)
                this.editModeActivity = this.appointmentEnteringEditMode != null ? this.appointmentEnteringEditMode : this.lastAppointmentSelectedByMouse;
            Appointment appt = this.editModeActivity as Appointment;

            // if we're using our default editor then go ahead and select all the text
            if (this.IsUsingDefaultEditor && editor.SupportsSelectableText)
                editor.SelectAll();

            AppointmentEditModeEnteredEventArgs e2 = new AppointmentEditModeEnteredEventArgs(appt);
            this.control.EventManager.FireEvent(TimelineViewEventIds.AppointmentEditModeEntered, e2);
        }

        private void editor_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Target order: the appointment being entered by EnterEditMode, then the current edit
            // activity, then the last mouse selection.
            Appointment appt = this.appointmentEnteringEditMode != null ? this.appointmentEnteringEditMode :
                this.editModeActivity is Appointment ? this.editModeActivity as Appointment : this.lastAppointmentSelectedByMouse;

            // no appointment can be edited
            if (appt == null)
                return;

            // Locked appointments start cancelled, but handlers see the event and can only add to
            // the cancel.
            e.Cancel = appt.LockedResolved;

            AppointmentEnteringEditModeEventArgs e2 = new AppointmentEnteringEditModeEventArgs(appt);
            this.control.EventManager.FireEvent(TimelineViewEventIds.AppointmentEnteringEditMode, e2);

            if (e2.Cancel)
                e.Cancel = true;
        }

        /// <summary>
        /// Called when value has been changed.
        /// </summary>
        private void editor_ValueChanged(object sender, EventArgs e)
        {
        }

        #endregion Private Methods
    }
}
