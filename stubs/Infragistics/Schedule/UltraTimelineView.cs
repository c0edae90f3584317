// The members of UltraTimelineView that none of its parts (UltraTimelineView.cs, UltraTimelineView.*.cs) declares: the view is its
// own embeddable-editor owner, as UltraDayView is; the actions of its key mappings (PerformActionHelper) carried out
// through the view's own owner, scroll, selection, tab-navigation and editor helpers; column auto-sizing and bringing
// an activity into view.
using System;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraTimelineView
	{
		/// <summary>
		/// Lets the timeline view act as its own embeddable-editor owner and carries out its
		/// keyboard actions. PerformActionHelper first checks KeyActionMappings against
		/// CurrentState. It then fires KeyActionPerforming, whose Cancel is ignored when uiAction
		/// is DisallowCancel. PerformActionCore dispatches the action to the scroll manager,
		/// selection manager, tab-navigation cache, editor manager or CalendarInfo, and
		/// KeyActionPerformed is fired whatever that result is. EnsureActivityVisible scrolls the
		/// owner and the activity's start into view, then rebuilds child elements to find the
		/// activity's element. Time-slot actions step one PrimaryInterval from the active or pivot
		/// slot, and deletion skips locked appointments and sends recurring ones through
		/// DeleteRecurringAppointment, after the deleting event and an optional Yes/No prompt.
		/// </summary>
		internal override IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation()
		{
			return this;
		}

		public void PerformColumnAutoResize(TimelineViewColumnAutoSizing columnAutoSizing)
		{
			this.ColumnAutoSizingHelper(null, columnAutoSizing, UIAction.Automation);
		}

		// Scrolls the activity's owner and start time into view and returns the activity's element, once laid out.
		internal bool EnsureActivityVisible(ActivityBase activity, Owner owner, bool firstColumn, UIAction uiAction, out ActivityUIElementBase activityElement)
		{
			activityElement = null;
			if (activity == null)
				return false;
			if (owner == null)
				owner = activity.Owner ?? this.ActiveOwner;
			int ownerIndex = owner != null ? this.VisibleOwners.IndexOf(owner) : -1;
			if (ownerIndex >= 0 && !this.ScrollManager.EnsureOwnerVisible(ownerIndex, false))
				return false;
			if (!this.ScrollManager.EnsureDateTimeVisibleHelper(activity.Start, firstColumn, false, uiAction))
				return false;
			UIElement controlElement = this.UIElement;
			if (controlElement != null)
			{
				controlElement.VerifyChildElements(true);
				activityElement = controlElement.GetDescendant(typeof(ActivityUIElementBase), new object[] { activity }) as ActivityUIElementBase;
			}
			return true;
		}

		// Carries out the action when the current state allows it and KeyActionPerforming is not cancelled.
		internal bool PerformActionHelper(UltraTimelineViewAction actionCode, bool shift, bool control, UIAction uiAction)
		{
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
				return false;

			KeyActionPerformingEventArgs performing = new KeyActionPerformingEventArgs(uiAction, actionCode);
			this.UIActionNotifier.FireEvent(TimelineViewUINotification.KeyActionPerforming, performing);
			if (performing.Cancel && uiAction != UIAction.DisallowCancel)
				return false;

			bool performed = this.PerformActionCore(actionCode, uiAction);

			this.UIActionNotifier.FireEvent(TimelineViewUINotification.KeyActionPerformed, new KeyActionPerformedEventArgs(uiAction, actionCode));
			return performed;
		}

		private bool PerformActionCore(UltraTimelineViewAction actionCode, UIAction uiAction)
		{
			SelectedAppointmentsCollection selectedAppointments = this.CalendarInfo.SelectedAppointments;
			switch (actionCode)
			{
				case UltraTimelineViewAction.FirstVisibleOwner:
				case UltraTimelineViewAction.LastVisibleOwner:
				case UltraTimelineViewAction.PreviousVisibleOwner:
				case UltraTimelineViewAction.NextVisibleOwner:
					return this.ActivateVisibleOwner(actionCode, uiAction);

				case UltraTimelineViewAction.PageUp:
					this.ScrollManager.Scroll(Orientation.Vertical, ScrollEventType.LargeDecrement, uiAction);
					return true;
				case UltraTimelineViewAction.PageDown:
					this.ScrollManager.Scroll(Orientation.Vertical, ScrollEventType.LargeIncrement, uiAction);
					return true;
				case UltraTimelineViewAction.ScrollVerticalUp:
					this.ScrollManager.Scroll(Orientation.Vertical, ScrollEventType.SmallDecrement, uiAction);
					return true;
				case UltraTimelineViewAction.ScrollVerticalDown:
					this.ScrollManager.Scroll(Orientation.Vertical, ScrollEventType.SmallIncrement, uiAction);
					return true;
				case UltraTimelineViewAction.ScrollHorizontalBackward:
					this.ScrollManager.Scroll(Orientation.Horizontal, ScrollEventType.SmallDecrement, uiAction);
					return true;
				case UltraTimelineViewAction.ScrollHorizontalForward:
					this.ScrollManager.Scroll(Orientation.Horizontal, ScrollEventType.SmallIncrement, uiAction);
					return true;

				case UltraTimelineViewAction.SelectDateTimeRangeFirst:
				case UltraTimelineViewAction.SelectDateTimeRangeLast:
				case UltraTimelineViewAction.SelectDateTimeRangePrevious:
				case UltraTimelineViewAction.SelectDateTimeRangeNext:
				case UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward:
				case UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward:
					return this.SelectTimeSlotForAction(actionCode, uiAction);
				case UltraTimelineViewAction.SelectDateTimeRangePreviousFromActivity:
					return this.SelectNextPreviousTimeSlot(selectedAppointments, true, uiAction);
				case UltraTimelineViewAction.SelectDateTimeRangeNextFromActivity:
					return this.SelectNextPreviousTimeSlot(selectedAppointments, false, uiAction);
				case UltraTimelineViewAction.ClearSelectedDateTimeRange:
					return this.ClearSelectedDateTimeRange(false, uiAction);

				case UltraTimelineViewAction.SelectNextActivity:
				case UltraTimelineViewAction.SelectPreviousActivity:
				{
					ActivityBase current = selectedAppointments.Count > 0 ? selectedAppointments[selectedAppointments.Count - 1] : null;
					return this.TabNavigationCache.SelectNextOrPrevious(current, actionCode == UltraTimelineViewAction.SelectNextActivity, false, uiAction);
				}
				case UltraTimelineViewAction.SelectFirstActivity:
					return this.TabNavigationCache.SelectNextOrPrevious(null, true, false, uiAction);
				case UltraTimelineViewAction.SelectLastActivity:
					return this.TabNavigationCache.SelectNextOrPrevious(null, false, false, uiAction);

				case UltraTimelineViewAction.EnterEditMode:
				{
					if (selectedAppointments.Count == 0)
						return false;
					Appointment appointment = selectedAppointments[0];
					TimelineView.EmbeddableEditorManager editorManager = this.EmbeddableEditorManager;
					if (!editorManager.CanEnterEditMode(appointment))
						return false;
					editorManager.EnterEditMode(appointment, this.GetAppointmentEmbeddableElement(appointment), true, uiAction);
					return editorManager.IsInEditMode(appointment);
				}
				case UltraTimelineViewAction.ExitEditModeSave:
					return this.EmbeddableEditorManager.ExitEditMode(false, true);
				case UltraTimelineViewAction.ExitEditModeCancel:
					return this.EmbeddableEditorManager.ExitEditMode(false, false);

				case UltraTimelineViewAction.AutoCreateAppointment:
				{
					DateTimeRange range = this.SelectedDateTimeRange;
					if (range == null)
						return false;
					Appointment appointment = new Appointment(range.StartDateTime, range.EndDateTime);
					if (this.ActiveOwner != null)
						appointment.Owner = this.ActiveOwner;
					if (this.CalendarInfo.Appointments.Add(appointment) == null || !this.SelectionManager.Select(appointment, true, uiAction))
						return false;
					this.UIElement.VerifyChildElements(true);
					this.EmbeddableEditorManager.EnterEditMode(appointment, this.GetAppointmentEmbeddableElement(appointment), true, uiAction, true);
					return true;
				}
				case UltraTimelineViewAction.LaunchAppointmentDialog:
				{
					if (selectedAppointments.Count == 1)
					{
						this.CalendarInfo.DisplayAppointmentDialog(selectedAppointments[0]);
						return true;
					}
					DateTimeRange range = this.SelectedDateTimeRange;
					if (range == null)
						return false;
					this.CalendarInfo.DisplayAppointmentDialog(range.StartDateTime, range.EndDateTime, false, this.ActiveOwner);
					return true;
				}
				case UltraTimelineViewAction.DeleteSelectedAppointments:
					return this.DeleteSelectedAppointments();
			}
			return false;
		}

		private bool ActivateVisibleOwner(UltraTimelineViewAction actionCode, UIAction uiAction)
		{
			VisibleOwnersCollection visibleOwners = this.VisibleOwners;
			int count = visibleOwners.Count;
			int index = this.ActiveOwner != null ? visibleOwners.IndexOf(this.ActiveOwner) : -1;
			switch (actionCode)
			{
				case UltraTimelineViewAction.FirstVisibleOwner:
					index = 0;
					break;
				case UltraTimelineViewAction.LastVisibleOwner:
					index = count - 1;
					break;
				case UltraTimelineViewAction.PreviousVisibleOwner:
					index--;
					break;
				default:
					index++;
					break;
			}
			if (index < 0 || index >= count)
				return false;
			return this.EnsureOwnerVisibleHelper(index, false, true, true, uiAction);
		}

		// Moves the selected time slot (or widens the selection from its pivot) by one primary interval, or to the
		// first or last slot in view.
		private bool SelectTimeSlotForAction(UltraTimelineViewAction actionCode, UIAction uiAction)
		{
			TimelineView.SelectionManager selectionManager = this.SelectionManager;
			DateTimeInterval primaryInterval = this.PrimaryInterval;
			TimeSlotDescriptor current = selectionManager.ActiveTimeSlot ?? selectionManager.PivotTimeSlot;
			Owner owner = current != null ? current.Owner : (this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged ? this.ActiveOwner : null);
			DateTimeRange visible = this.ScrollManager.GetVisibleDateTimeRange();

			DateTime slotStart;
			bool extend = false;
			if (actionCode == UltraTimelineViewAction.SelectDateTimeRangeLast)
			{
				slotStart = primaryInterval.Floor(visible.EndDateTime);
				if (slotStart == visible.EndDateTime && slotStart > visible.StartDateTime)
					slotStart = primaryInterval.GetNextDate(slotStart, -1);
			}
			else if (actionCode == UltraTimelineViewAction.SelectDateTimeRangeFirst || current == null)
				slotStart = primaryInterval.Floor(visible.StartDateTime);
			else
			{
				bool backward = actionCode == UltraTimelineViewAction.SelectDateTimeRangePrevious || actionCode == UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward;
				extend = actionCode == UltraTimelineViewAction.ExtendSelectedDateTimeRangeBackward || actionCode == UltraTimelineViewAction.ExtendSelectedDateTimeRangeForward;
				slotStart = primaryInterval.GetNextDate(primaryInterval.Floor(current.StartTime), backward ? -1 : 1);
			}

			TimeSlotDescriptor slot = new TimeSlotDescriptor(this, owner, slotStart, primaryInterval.GetNextDate(slotStart, 1));
			if (!(extend ? selectionManager.SelectRange(slot, uiAction) : selectionManager.Select(slot, uiAction)))
				return false;
			this.ScrollManager.EnsureDateTimeVisibleHelper(slotStart, false, false, uiAction);
			return true;
		}

		// Deletes the selected appointments that are not locked, after SelectedAppointmentsDeleting (and, when it
		// asks, the user) agrees.
		private bool DeleteSelectedAppointments()
		{
			SelectedAppointmentsCollection selectedAppointments = this.CalendarInfo.SelectedAppointments;
			Appointment[] appointments = new Appointment[selectedAppointments.Count];
			selectedAppointments.CopyTo(appointments, 0);
			if (Array.TrueForAll(appointments, delegate(Appointment appointment) { return appointment.LockedResolved; }))
				return false;

			SelectedAppointmentsDeletingEventArgs deleting = new SelectedAppointmentsDeletingEventArgs(selectedAppointments, true);
			this.EventManager.FireEvent(TimelineViewEventIds.SelectedAppointmentsDeleting, deleting);
			if (deleting.Cancel)
				return false;
			if (deleting.DisplayPrompt && MessageBox.Show(deleting.MessageResolved, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return false;

			foreach (Appointment appointment in appointments)
			{
				if (appointment.LockedResolved)
					continue;
				if (appointment.RecurringAppointmentRoot != null && appointment.RecurringAppointmentRoot.Recurrence != null)
					this.CalendarInfo.DeleteRecurringAppointment(appointment);
				else
					this.CalendarInfo.Appointments.Remove(appointment);
			}

			this.EventManager.FireEvent(TimelineViewEventIds.SelectedAppointmentsDeleted, new SelectedAppointmentsDeletedEventArgs());
			this.UIElement.DirtyChildElements();
			return true;
		}
	}
}
