using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraTimelineView class

    public partial class UltraTimelineView : ControlWithActivityBase,
                                     Timeline.ITimelineControl,
                                     IUltraLicensedComponent,
                                     ISelectionManager,
                                     ISupportInitialize,
                                     Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.IUIActionNotifier,
                                     IEmbeddableEditorOwner
    {
        #region Public Methods
        #region BeginAppointmentEdit
        /// <summary>
        /// Enters edit mode for the specified <see cref="Appointment"/>. You can only edit <see cref="Appointment"/>
        /// objects that are owned by this view's <see cref="ActivityBase.CalendarInfo"/>.
        /// </summary>
        /// <param name="appointment">The appointment to edit. It must not be null and it must be owned
        /// by this view's calendar's <see cref="ActivityCollectionBase.CalendarInfo"/>.</param>
        /// <returns><b>true</b> if the appointment is now in Edit mode; otherwise <b>false</b>.</returns>
        public bool BeginAppointmentEdit(Appointment appointment)
        {
            // verify the appointment
            //
            if (appointment == null)
                throw new ArgumentNullException("appointment");

            // the appointment's CalendarInfo must be the same as the view's
            //
            if (appointment.CalendarInfo == null || appointment.CalendarInfo != this.CalendarInfo)
            {
                // Thrown both when the appointment has no CalendarInfo and when it belongs to a
                // different one. The message includes the appointment's subject.
                string msg = SR.GetString("UltraTimelineView_Exception_BeginAppointmentEdit", appointment.Subject);
                throw new Exception(msg);
            }

            // assume it will not work
            //
            bool success = false; 

            // first, make sure it is selected, and also make sure it can enter edit mode by
            // first checkinng
            //
            success = this.SelectionManager.Select(appointment, true, Infragistics.Win.UIActionNotification.UIAction.User);

            // If the appointment cannot be selected, it is not recorded for the editor and edit
            // mode is never attempted.
            if (!success)
                return success;

            // save the last selected appointment so the attachable embeddable
            // editor knows which appointment to edit
            //
            this.EmbeddableEditorManager.SetLastSelectedAppointment(appointment);

            // we fired the code inside the Edit mode helper to enter edit mode
            //            
            success = this.PerformActionHelper(UltraTimelineViewAction.EnterEditMode, false, false, Infragistics.Win.UIActionNotification.UIAction.User);

            // True only when both the selection and entering edit mode succeeded.
            return success;
        }
        #endregion BeginAppointmentEdit

        #region DateTimeFromPoint
        /// <summary>
        /// Returns the DateTime associated with a given point
        /// </summary>
        /// <param name="point">Returned DateTime will coorespond to this point</param>
        /// <param name="timeSlotElement">The TimeSlotUIElement from which the DateTime was retrieved</param>
        /// <returns>The DateTime associated with a given point, or null if no DateTime corresponds to the point</returns>
        public DateTime? DateTimeFromPoint(Point point, out TimeSlotUIElement timeSlotElement)
        {
            // Only the time slot result is exposed. The column header out value is discarded.
            ColumnHeaderUIElement columnHeaderElement;

            return this.DateTimeFromPoint(point, out columnHeaderElement, out timeSlotElement);
        }

        /// <summary>
        /// Returns the DateTime associated with a given point
        /// </summary>
        /// <param name="point">Returned DateTime will coorespond to this point</param>
        /// <param name="columnHeaderElement">The columnHeaderElement from which the DateTime was retrieved</param>
        /// <returns>The DateTime associated with a given point, or null if no DateTime corresponds to the point</returns>
        public DateTime? DateTimeFromPoint(Point point, out ColumnHeaderUIElement columnHeaderElement)
        {
            // Only the column header result is exposed. The time slot out value is discarded.
            TimeSlotUIElement timeSlotElement;

            return this.DateTimeFromPoint(point, out columnHeaderElement, out timeSlotElement);
        }

        /// <summary>
        /// Walks from the deepest element under the point up through its parents and stops at the
        /// first column header or activity area. A header therefore wins only if it is reached
        /// before an activity area. Both out parameters are null when neither is found.
        /// </summary>
        private DateTime? DateTimeFromPoint(Point point, out ColumnHeaderUIElement columnHeaderElement, out TimeSlotUIElement timeSlotElement)
        {
            columnHeaderElement = null;
            timeSlotElement = null;

            UIElement uiElement = this.UIElement;
            ActivityAreaUIElement activityAreaUIElement = null;

            for (UIElement element = uiElement.ElementFromPoint(point);
                element != null;
                element = element.Parent)
            {
                columnHeaderElement = element as ColumnHeaderUIElement;
                if (columnHeaderElement != null)
                    break;
                
                activityAreaUIElement = element as ActivityAreaUIElement;
                if (activityAreaUIElement != null)
                    break;
            }

            // if no column header was found, and the point landed on the activity area element
            // (even in an empty space) then get the nearest time slot 
            if (columnHeaderElement == null && activityAreaUIElement != null)
            {
                // Passing true asks for the nearest slot, so a point in empty space inside the
                // activity area still maps to a time.
                timeSlotElement = activityAreaUIElement.GetNearestTimeSlotElement(point, true); 
            }

            // if we found a columnHeaderElement - use it's start time
            if (columnHeaderElement != null)
                return columnHeaderElement.StartTime;
            // if no column header - but we found a time slot element - use it's start time
            else if (timeSlotElement != null)
                return timeSlotElement.StartTime;

            // Reached when the point is outside both headers and activity areas, or when no
            // nearest slot was found.
            return null;
        }
        #endregion DateTimeFromPoint

        #endregion Public Methods

        #region Private Methods

        #region IsInputKey

        /// <summary>
        /// Determines whether the specified key is a regular input key.
        /// </summary>
        /// <param name="keyData">One of the <see cref="System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        /// <returns>True if the specified key is a regular input key; otherwise false.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // reset the tab navigation cache each time we're processing a dialog key or checking if a key is an input key.
            if ( null != this.tabNavigationCache )
                this.tabNavigationCache.Reset();

            // The tab navigation cache is reset before the base check, so key handling never works
            // with stale navigation state.
            return base.IsInputKey(keyData);
        }

        #endregion IsInputKey

        #region OnCalendarLookAttach

        /// <summary>
        /// Called when the specified <see cref="UltraCalendarLook"/> instance is attached to this instance of UltraCalendarInfo.
        /// </summary>
        /// <param name="newLook">The newly attached <see cref="UltraCalendarLook"/> instance.</param>
        /// <param name="oldLook">The previously attached <see cref="UltraCalendarLook"/> instance.</param>
        protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
        {
            // call the base
            //
            base.OnCalendarLookAttach(newLook, oldLook);
			
			// The scroll manager may not exist yet. A null new look leaves the scroll bars with
			// whatever look they already had.
			if (this.scrollManager != null && newLook != null)
			{
				this.scrollManager.HScrollBarInfo.ScrollBarLook = newLook.ScrollBarLook;
				this.scrollManager.VScrollBarInfo.ScrollBarLook = newLook.ScrollBarLook;
			}  
        }

        #endregion OnCalendarLookAttach

        #endregion Private Methods

        #region Protected Methods

        #region CreateComponentRole

        /// <summary>
        /// Called when we need to create a ComponentRole when one hasn't yet been created.
        /// </summary>
        /// <returns>A component role.</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // A new role is created only when none exists yet, and it is tied to this control.
            return new UltraTimelineViewRole(this);
        }
		#endregion CreateComponentRole

		#region OnApplicationStyleChanged
		/// <summary>
		/// Raised when the application's style has changed.
		/// </summary>
		protected internal override void OnApplicationStyleChanged()
		{
			// The metrics are refreshed before the base call, so any work the base triggers uses
			// metrics that match the new style.
			this.Metrics.OnApplicationStyleChanged();

			base.OnApplicationStyleChanged();
		}
		#endregion //OnApplicationStyleChanged

		#endregion Protected Methods

		#region Events
        #region OnSelectedDateTimeRangeChanging
        /// <summary>
        /// Occurs when the <see cref="SelectedDateTimeRange"/> property is changing.
        /// </summary>
        [LocalizedDescription("LD_UltraTimelineView_SelectedDateTimeRangeChanging")]
        public event SelectedDateTimeRangeChangingHandler SelectedDateTimeRangeChanging
        {
            // Handlers are kept in the control's shared Events list under a per-event key instead
            // of a delegate field. Every event below follows this pattern.
            add { this.Events.AddHandler(EVENT_SelectedDateTimeRangeChanging, value); }
            remove { this.Events.RemoveHandler(EVENT_SelectedDateTimeRangeChanging, value); }
        }

        /// <summary>
        /// Raises the <see cref="SelectedDateTimeRangeChanging"/> event.
        /// </summary>
        /// <param name="e">An <see cref="SelectedDateTimeRangeChangingEventArgs"/> that contains information about the event.</param>
        /// <seealso cref="SelectedDateTimeRangeChanging"/>
        /// <seealso cref="SelectedDateTimeRangeChangingEventArgs"/>
        /// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
        protected internal virtual void OnSelectedDateTimeRangeChanging(SelectedDateTimeRangeChangingEventArgs e)
        {
            // Every raiser below throws on null arguments, even when no handler is attached.
            if (e == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

            // The lookup returns null when nobody has subscribed, in which case raising the event
            // does nothing.
            SelectedDateTimeRangeChangingHandler eDelegate = (SelectedDateTimeRangeChangingHandler)(this.Events[UltraTimelineView.EVENT_SelectedDateTimeRangeChanging]);
            if (eDelegate != null)
            {
                eDelegate(this, e);
            }
        }
        #endregion OnSelectedDateTimeRangeChanging

        #region OnSelectedDateTimeRangeChanged
        /// <summary>
        /// Occurs after the selected date range has changed. 
        /// </summary>
        [LocalizedDescription("LD_UltraTimelineView_SelectedDateTimeRangeChanged")]
        public event SelectedDateTimeRangeChangedHandler SelectedDateTimeRangeChanged
        {
            add { this.Events.AddHandler(EVENT_SelectedDateTimeRangeChanged, value); }
            remove { this.Events.RemoveHandler(EVENT_SelectedDateTimeRangeChanged, value); }
        }

        /// <summary>
        /// Raises the <see cref="SelectedDateTimeRangeChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="SelectedDateTimeRangeChangedEventArgs"/> that contains information about the event.</param>
        /// <seealso cref="SelectedDateTimeRangeChanged"/>
        /// <seealso cref="SelectedDateTimeRangeChangedEventArgs"/>
        /// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception> 
        protected internal virtual void OnSelectedDateTimeRangeChanged(SelectedDateTimeRangeChangedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

            SelectedDateTimeRangeChangedHandler eDelegate = (SelectedDateTimeRangeChangedHandler)(this.Events[UltraTimelineView.EVENT_SelectedDateTimeRangeChanged]);
            if (eDelegate != null)
            {
                eDelegate(this, e);
            }
        }
        #endregion OnSelectedDateTimeRangeChanged
        #region OnAppointmentToolTipDisplaying
        /// <summary>
        /// Occurs before the tool tip for an appointment will be displayed. 
        /// </summary>
        [LocalizedDescription("LD_UltraTimelineView_AppointmentToolTipDisplaying")]
        public event AppointmentToolTipDisplayingHandler AppointmentToolTipDisplaying
        {
            add { this.Events.AddHandler(EVENT_AppointmentToolTipDisplaying, value); }
            remove { this.Events.RemoveHandler(EVENT_AppointmentToolTipDisplaying, value); }
        }

        /// <summary>
        /// Raises the <see cref="AppointmentToolTipDisplaying"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AppointmentToolTipDisplayingEventArgs"/> that contains information about the event.</param>
        /// <seealso cref="AppointmentToolTipDisplaying"/>
        /// <seealso cref="AppointmentToolTipDisplayingEventArgs"/>
        /// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
        protected internal virtual void OnAppointmentToolTipDisplaying(AppointmentToolTipDisplayingEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

            AppointmentToolTipDisplayingHandler eDelegate = (AppointmentToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_AppointmentToolTipDisplaying]);
            if (eDelegate != null)
            {
                eDelegate(this, e);
            }
        }
        #endregion OnAppointmentToolTipDisplaying
        #region OnHolidayToolTipDisplaying
        /// <summary>
        /// Occurs before the tool tip for an holiday will be displayed. 
        /// </summary>
        [LocalizedDescription("LD_UltraTimelineView_HolidayToolTipDisplaying")]
        public event HolidayToolTipDisplayingHandler HolidayToolTipDisplaying
        {
            add { this.Events.AddHandler(EVENT_HolidayToolTipDisplaying, value); }
            remove { this.Events.RemoveHandler(EVENT_HolidayToolTipDisplaying, value); }
        }

        /// <summary>
        /// Raises the <see cref="HolidayToolTipDisplaying"/> event.
        /// </summary>
        /// <param name="e">An <see cref="HolidayToolTipDisplayingEventArgs"/> that contains information about the event.</param>
        /// <seealso cref="HolidayToolTipDisplaying"/>
        /// <seealso cref="HolidayToolTipDisplayingEventArgs"/>
        /// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
        protected internal virtual void OnHolidayToolTipDisplaying(HolidayToolTipDisplayingEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

            HolidayToolTipDisplayingHandler eDelegate = (HolidayToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_HolidayToolTipDisplaying]);
            if (eDelegate != null)
            {
                eDelegate(this, e);
            }
        }
        #endregion OnHolidayToolTipDisplaying

        #region ColumnHeaderInitializing

		/// <summary>
		/// Occurs when a new column header is being created.
		/// </summary>
		/// <seealso cref="ColumnHeaderInitializing"/>
		/// <seealso cref="ColumnHeaderInitializingEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_ColumnHeaderInitializing")]
		public event ColumnHeaderInitializingHandler ColumnHeaderInitializing
		{
			add { this.Events.AddHandler(EVENT_ColumnHeaderInitializing, value); }
			remove { this.Events.RemoveHandler(EVENT_ColumnHeaderInitializing, value); }
		}

		/// <summary>
		/// Raises the <see cref="ColumnHeaderInitializing"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ColumnHeaderInitializingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ColumnHeaderInitializing"/>
		/// <seealso cref="ColumnHeaderInitializingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnColumnHeaderInitializing(ColumnHeaderInitializingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ColumnHeaderInitializingHandler eDelegate = (ColumnHeaderInitializingHandler)(this.Events[UltraTimelineView.EVENT_ColumnHeaderInitializing]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion ColumnHeaderInitializing
		#region DateNavigationButtonClicked
		/// <summary>
		/// Occurs when a date navigation button is clicked.
		/// </summary>
		/// <seealso cref="CalendarTimeSlotTimelineViewStyle"/>
		/// <seealso cref="TimelineViewColumnHeaderMode"/>
		/// <seealso cref="DateNavigationButtonClickedEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_DateNavigationButtonClicked")]
		public event DateNavigationButtonClickedHandler DateNavigationButtonClicked
		{
			add { this.Events.AddHandler(EVENT_DateNavigationButtonClicked, value); }
			remove { this.Events.RemoveHandler(EVENT_DateNavigationButtonClicked, value); }
		}

		/// <summary>
		/// Raises the <see cref="DateNavigationButtonClicked"/> event.
		/// </summary>
		/// <param name="e">An <see cref="DateNavigationButtonClickedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="DateNavigationButtonClicked"/>
		/// <seealso cref="DateNavigationButtonClickedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnDateNavigationButtonClicked(DateNavigationButtonClickedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			DateNavigationButtonClickedHandler eDelegate = (DateNavigationButtonClickedHandler)(this.Events[UltraTimelineView.EVENT_DateNavigationButtonClicked]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion DateNavigationButtonClicked

		#region OnActiveOwnerChanging

		/// <summary>
		/// Occurs before the <see cref="ActiveOwner"/> changes.
		/// </summary>
		/// <seealso cref="ActiveOwnerChanged"/>
		/// <seealso cref="ActiveOwnerChangingEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_ActiveOwnerChanging")]
		public event ActiveOwnerChangingHandler ActiveOwnerChanging
		{
			add { this.Events.AddHandler(EVENT_ActiveOwnerChanging, value); }
			remove { this.Events.RemoveHandler(EVENT_ActiveOwnerChanging, value); }
		}

		/// <summary>
		/// Raises the <see cref="ActiveOwnerChanging"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ActiveOwnerChangingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ActiveOwnerChanging"/>
		/// <seealso cref="ActiveOwnerChangingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnActiveOwnerChanging(ActiveOwnerChangingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ActiveOwnerChangingHandler eDelegate = (ActiveOwnerChangingHandler)(this.Events[UltraTimelineView.EVENT_ActiveOwnerChanging]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnActiveOwnerChanging
		#region OnActiveOwnerChanged
		/// <summary>
		/// Occurs after the <see cref="ActiveOwner"/> changes.
		/// </summary>
		/// <seealso cref="ActiveOwnerChanging"/>
		/// <seealso cref="ActiveOwnerChangedEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_ActiveOwnerChanged")]
		public event ActiveOwnerChangedHandler ActiveOwnerChanged
		{
			add { this.Events.AddHandler(EVENT_ActiveOwnerChanged, value); }
			remove { this.Events.RemoveHandler(EVENT_ActiveOwnerChanged, value); }
		}

		/// <summary>
		/// Raises the <see cref="ActiveOwnerChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ActiveOwnerChangedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ActiveOwnerChanged"/>
		/// <seealso cref="ActiveOwnerChangedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnActiveOwnerChanged(ActiveOwnerChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ActiveOwnerChangedHandler eDelegate = (ActiveOwnerChangedHandler)(this.Events[UltraTimelineView.EVENT_ActiveOwnerChanged]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnActiveOwnerChanged
		#region OnPrimaryIntervalChanged

		/// <summary>
		/// Occurs when the <see cref="TimelineViewInterval"/> property has changed.
		/// </summary>
		/// <seealso cref="TimelineViewInterval"/>
        [LocalizedDescription("LD_UltraTimelineView_PrimaryIntervalChanged")]
		public event PrimaryIntervalChangedHandler PrimaryIntervalChanged
		{
			add { this.Events.AddHandler(EVENT_PrimaryIntervalChanged, value); }
			remove { this.Events.RemoveHandler(EVENT_PrimaryIntervalChanged, value); }
		}

		/// <summary>
		/// Raises the <see cref="PrimaryIntervalChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="PrimaryIntervalChangedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="PrimaryIntervalChanged"/>
		/// <seealso cref="PrimaryIntervalChangedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnPrimaryIntervalChanged(PrimaryIntervalChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			PrimaryIntervalChangedHandler eDelegate = (PrimaryIntervalChangedHandler)(this.Events[UltraTimelineView.EVENT_PrimaryIntervalChanged]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnPrimaryIntervalChanged
		#region OnDateTimeIntervalLabelToolTipDisplaying

		/// <summary>
		/// Occurs before a tooltip over a date/time interval is displayed.
		/// </summary>
        [LocalizedDescription("LD_UltraTimelineView_DateTimeIntervalLabelToolTipDisplaying")]
		public event DateTimeIntervalLabelToolTipDisplayingHandler DateTimeIntervalLabelToolTipDisplaying
		{
			add { this.Events.AddHandler(EVENT_DateTimeIntervalLabelToolTipDisplaying, value); }
			remove { this.Events.RemoveHandler(EVENT_DateTimeIntervalLabelToolTipDisplaying, value); }
		}

		/// <summary>
		/// Raises the <see cref="DateTimeIntervalLabelToolTipDisplaying"/> event.
		/// </summary>
		/// <param name="e">An <see cref="DateTimeIntervalLabelToolTipDisplayingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="DateTimeIntervalLabelToolTipDisplaying"/>
		/// <seealso cref="DateTimeIntervalLabelToolTipDisplayingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnDateTimeIntervalLabelToolTipDisplaying(DateTimeIntervalLabelToolTipDisplayingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			DateTimeIntervalLabelToolTipDisplayingHandler eDelegate = (DateTimeIntervalLabelToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_DateTimeIntervalLabelToolTipDisplaying]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnDateTimeIntervalLabelToolTipDisplaying
		#region OnColumnHeaderToolTipDisplaying

		/// <summary>
		/// Occurs before the ToolTip for a day column header is displayed.
		/// </summary>
        [LocalizedDescription("LD_UltraTimelineView_ColumnHeaderToolTipDisplaying")]
		public event ColumnHeaderToolTipDisplayingHandler ColumnHeaderToolTipDisplaying
		{
			add { this.Events.AddHandler(EVENT_ColumnHeaderToolTipDisplaying, value); }
			remove { this.Events.RemoveHandler(EVENT_ColumnHeaderToolTipDisplaying, value); }
		}

		/// <summary>
		/// Raises the <see cref="ColumnHeaderToolTipDisplaying"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ColumnHeaderToolTipDisplayingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ColumnHeaderToolTipDisplaying"/>
		/// <seealso cref="ColumnHeaderToolTipDisplayingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnColumnHeaderToolTipDisplaying(ColumnHeaderToolTipDisplayingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ColumnHeaderToolTipDisplayingHandler eDelegate = (ColumnHeaderToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_ColumnHeaderToolTipDisplaying]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnColumnHeaderToolTipDisplaying
		#region OnOwnerHeaderToolTipDisplaying

		/// <summary>
		/// Occurs before the ToolTip for an owner header is displayed.
		/// </summary>
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderToolTipDisplaying")]
		public event OwnerHeaderToolTipDisplayingHandler OwnerHeaderToolTipDisplaying
		{
			add { this.Events.AddHandler(EVENT_OwnerHeaderToolTipDisplaying, value); }
			remove { this.Events.RemoveHandler(EVENT_OwnerHeaderToolTipDisplaying, value); }
		}

		/// <summary>
		/// Raises the <see cref="OwnerHeaderToolTipDisplaying"/> event.
		/// </summary>
		/// <param name="e">An <see cref="OwnerHeaderToolTipDisplayingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="OwnerHeaderToolTipDisplaying"/>
		/// <seealso cref="OwnerHeaderToolTipDisplayingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnOwnerHeaderToolTipDisplaying(OwnerHeaderToolTipDisplayingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			OwnerHeaderToolTipDisplayingHandler eDelegate = (OwnerHeaderToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_OwnerHeaderToolTipDisplaying]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnOwnerHeaderToolTipDisplaying
		#region OnActivityScrollButtonToolTipDisplaying

		/// <summary>
		/// Occurs before an activity scroll button tooltip is displayed.
		/// </summary>
        [LocalizedDescription("LD_UltraTimelineView_ActivityScrollButtonToolTipDisplaying")]
		public event ActivityScrollButtonToolTipDisplayingHandler ActivityScrollButtonToolTipDisplaying
		{
			add { this.Events.AddHandler(EVENT_ActivityScrollButtonToolTipDisplaying, value); }
			remove { this.Events.RemoveHandler(EVENT_ActivityScrollButtonToolTipDisplaying, value); }
		}

		/// <summary>
		/// Raises the <see cref="ActivityScrollButtonToolTipDisplaying"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ActivityScrollButtonToolTipDisplayingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ActivityScrollButtonToolTipDisplaying"/>
		/// <seealso cref="ActivityScrollButtonToolTipDisplayingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnActivityScrollButtonToolTipDisplaying(ActivityScrollButtonToolTipDisplayingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ActivityScrollButtonToolTipDisplayingHandler eDelegate = (ActivityScrollButtonToolTipDisplayingHandler)(this.Events[UltraTimelineView.EVENT_ActivityScrollButtonToolTipDisplaying]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion OnActivityScrollButtonToolTipDisplaying
		#region OnActivityScrollButtonClicked
		/// <summary>
		/// Occurs when an activity scroll button is clicked
		/// </summary>
		/// <seealso cref="ActivityScrollButtonClickedEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_ActivityScrollButtonClicked")]
		public event ActivityScrollButtonClickedHandler ActivityScrollButtonClicked
		{
			add { this.Events.AddHandler(EVENT_ActivityScrollButtonClicked, value); }
			remove { this.Events.RemoveHandler(EVENT_ActivityScrollButtonClicked, value); }
		}

		/// <summary>
		/// Raises the <see cref="ActivityScrollButtonClicked"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ActivityScrollButtonClickedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="ActivityScrollButtonClicked"/>
		/// <seealso cref="ActivityScrollButtonClickedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnActivityScrollButtonClicked(ActivityScrollButtonClickedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			ActivityScrollButtonClickedHandler eDelegate = (ActivityScrollButtonClickedHandler)(this.Events[UltraTimelineView.EVENT_ActivityScrollButtonClicked]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion ActivityScrollButtonClicked
		#region AppointmentEnteringEditMode
		/// <summary>
		/// Occurs before an appointment enters edit mode.
		/// </summary>
		/// <seealso cref="AppointmentExitingEditMode"/>
		/// <seealso cref="AppointmentEditModeEnteredHandler"/>
        [LocalizedDescription("LD_UltraTimelineView_AppointmentEnteringEditMode")]
		public event AppointmentEnteringEditModeHandler AppointmentEnteringEditMode
		{
			add { this.Events.AddHandler(EVENT_AppointmentEnteringEditMode, value); }
			remove { this.Events.RemoveHandler(EVENT_AppointmentEnteringEditMode, value); }
		}

		/// <summary>
		/// Raises the <see cref="AppointmentEnteringEditMode"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AppointmentEnteringEditModeEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="AppointmentEnteringEditMode"/>
		/// <seealso cref="AppointmentEnteringEditModeEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnAppointmentEnteringEditMode(AppointmentEnteringEditModeEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			AppointmentEnteringEditModeHandler eDelegate = (AppointmentEnteringEditModeHandler)(this.Events[UltraTimelineView.EVENT_AppointmentEnteringEditMode]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion AppointmentEnteringEditMode
		#region AppointmentExitingEditMode
		/// <summary>
		/// Occurs before an appointment exits edit mode.
		/// </summary>
		/// <seealso cref="AppointmentEnteringEditMode"/>
		/// <seealso cref="AppointmentEditModeExitedHandler"/>
        [LocalizedDescription("LD_UltraTimelineView_AppointmentExitingEditMode")]
		public event AppointmentExitingEditModeHandler AppointmentExitingEditMode
		{
			add { this.Events.AddHandler(EVENT_AppointmentExitingEditMode, value); }
			remove { this.Events.RemoveHandler(EVENT_AppointmentExitingEditMode, value); }
		}

		/// <summary>
		/// Raises the <see cref="AppointmentExitingEditMode"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AppointmentExitingEditModeEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="AppointmentExitingEditMode"/>
		/// <seealso cref="AppointmentExitingEditModeEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnAppointmentExitingEditMode(AppointmentExitingEditModeEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			AppointmentExitingEditModeHandler eDelegate = (AppointmentExitingEditModeHandler)(this.Events[UltraTimelineView.EVENT_AppointmentExitingEditMode]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion AppointmentExitingEditMode
		#region AppointmentEditModeEntered
		/// <summary>
		/// Occurs after an appointment has entered edit mode.
		/// </summary>
		/// <seealso cref="AppointmentEnteringEditMode"/>
		/// <seealso cref="AppointmentEditModeEnteredEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_AppointmentEditModeEntered")]
		public event AppointmentEditModeEnteredHandler AppointmentEditModeEntered
		{
			add { this.Events.AddHandler(EVENT_AppointmentEditModeEntered, value); }
			remove { this.Events.RemoveHandler(EVENT_AppointmentEditModeEntered, value); }
		}

		/// <summary>
		/// Raises the <see cref="AppointmentEditModeEntered"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AppointmentEditModeEnteredEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="AppointmentEditModeEntered"/>
		/// <seealso cref="AppointmentEditModeEnteredEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnAppointmentEditModeEntered(AppointmentEditModeEnteredEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			AppointmentEditModeEnteredHandler eDelegate = (AppointmentEditModeEnteredHandler)(this.Events[UltraTimelineView.EVENT_AppointmentEditModeEntered]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion AppointmentEditModeEntered
		#region AppointmentEditModeExited
		/// <summary>
		/// Occurs after an appointment has exited edit mode.
		/// </summary>
		/// <seealso cref="AppointmentExitingEditMode"/>
		/// <seealso cref="AppointmentEditModeExitedEventArgs"/>
        [LocalizedDescription("LD_UltraTimelineView_AppointmentEditModeExited")]
		public event AppointmentEditModeExitedHandler AppointmentEditModeExited
		{
			add { this.Events.AddHandler(EVENT_AppointmentEditModeExited, value); }
			remove { this.Events.RemoveHandler(EVENT_AppointmentEditModeExited, value); }
		}

		/// <summary>
		/// Raises the <see cref="AppointmentEditModeExited"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AppointmentEditModeExitedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="AppointmentEditModeExited"/>
		/// <seealso cref="AppointmentEditModeExitedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnAppointmentEditModeExited(AppointmentEditModeExitedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			AppointmentEditModeExitedHandler eDelegate = (AppointmentEditModeExitedHandler)(this.Events[UltraTimelineView.EVENT_AppointmentEditModeExited]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion AppointmentEditModeExited
		#region SelectedAppointmentsDeleting
		/// <summary>
		/// Occurs before the selected <see cref="Appointment"/>(s) are deleted.
		/// </summary>
		/// <seealso cref="SelectedAppointmentsDeleted"/>
        [LocalizedDescription("LD_UltraTimelineView_SelectedAppointmentsDeleting")]
		public event SelectedAppointmentsDeletingHandler SelectedAppointmentsDeleting
		{
			add { this.Events.AddHandler(EVENT_SelectedAppointmentsDeleting, value); }
			remove { this.Events.RemoveHandler(EVENT_SelectedAppointmentsDeleting, value); }
		}

		/// <summary>
		/// Raises the <see cref="SelectedAppointmentsDeleting"/> event.
		/// </summary>
		/// <param name="e">An <see cref="SelectedAppointmentsDeletingEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="SelectedAppointmentsDeleting"/>
		/// <seealso cref="SelectedAppointmentsDeletingEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnSelectedAppointmentsDeleting(SelectedAppointmentsDeletingEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			SelectedAppointmentsDeletingHandler eDelegate = (SelectedAppointmentsDeletingHandler)(this.Events[UltraTimelineView.EVENT_SelectedAppointmentsDeleting]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion SelectedAppointmentsDeleting
		#region SelectedAppointmentsDeleted
		/// <summary>
		/// Occurs after the selected <see cref="Appointment"/>(s) are deleted.
		/// </summary>
		/// <seealso cref="SelectedAppointmentsDeleting"/>
        [LocalizedDescription("LD_UltraTimelineView_SelectedAppointmentsDeleted")]
		public event SelectedAppointmentsDeletedHandler SelectedAppointmentsDeleted
		{
			add { this.Events.AddHandler(EVENT_SelectedAppointmentsDeleted, value); }
			remove { this.Events.RemoveHandler(EVENT_SelectedAppointmentsDeleted, value); }
		}

		/// <summary>
		/// Raises the <see cref="SelectedAppointmentsDeleted"/> event.
		/// </summary>
		/// <param name="e">An <see cref="SelectedAppointmentsDeletedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="SelectedAppointmentsDeleted"/>
		/// <seealso cref="SelectedAppointmentsDeletedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnSelectedAppointmentsDeleted(SelectedAppointmentsDeletedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			SelectedAppointmentsDeletedHandler eDelegate = (SelectedAppointmentsDeletedHandler)(this.Events[UltraTimelineView.EVENT_SelectedAppointmentsDeleted]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion SelectedAppointmentsDeleted
		#region VisibleDateTimeRangeChanged
		/// <summary>
		/// Occurs after the visible date range has changed. 
		/// </summary>
		/// <seealso cref="ActivityBase.VisibleDateTimeRange"/>
        [LocalizedDescription("LD_UltraTimelineView_VisibleDateTimeRangeChanged")]
		public event VisibleDateTimeRangeChangedHandler VisibleDateTimeRangeChanged
		{
			add { this.Events.AddHandler(EVENT_VisibleDateTimeRangeChanged, value); }
			remove { this.Events.RemoveHandler(EVENT_VisibleDateTimeRangeChanged, value); }
		}

		/// <summary>
		/// Raises the <see cref="VisibleDateTimeRangeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="VisibleDateTimeRangeChangedEventArgs"/> that contains information about the event.</param>
		/// <seealso cref="VisibleDateTimeRangeChanged"/>
		/// <seealso cref="VisibleDateTimeRangeChangedEventArgs"/>
		/// <exception cref="System.ArgumentNullException"><para>e</para>cannot be null.</exception>      
		protected internal virtual void OnVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));

			VisibleDateTimeRangeChangedHandler eDelegate = (VisibleDateTimeRangeChangedHandler)(this.Events[UltraTimelineView.EVENT_VisibleDateTimeRangeChanged]);
			if (eDelegate != null)
			{
				eDelegate(this, e);
			}
		}
		#endregion VisibleDateTimeRangeChanged
		#endregion Events

		#region ISelectionManager Members

		/// <summary>
		/// Returns true to cancel the selection and false to let it proceed. While an appointment
		/// editor is in edit mode, the selection is always cancelled so the edit is not ended by
		/// activating another item.
		/// </summary>
		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			// If we're in edit mode and the UltraCalendarInfo has the focus
			// cancel the selection so we don't cause the appointment edit
			// to exit
			if (this.embeddableEditorManager != null && this.embeddableEditorManager.IsInEditMode())
				return true;

			TimeSlotDescriptor slotDescriptor = item as TimeSlotDescriptor;
			// The item is classified in a fixed order: time slot, then owner element, then
			// activity. At most one of the three locals is non-null, and an item matching none of
			// them leaves the owner null.
			OwnerUIElement ownerElement = slotDescriptor == null ? item as OwnerUIElement : null;
			ActivityBase activity = slotDescriptor == null && ownerElement == null ? item as ActivityBase : null;

			if (activity != null)
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				// pivot only applies to Single autodrag and single
				if (calendarInfo.SelectTypeActivity == SelectType.Single ||
					calendarInfo.SelectTypeActivity == SelectType.SingleAutoDrag)
				{
					// The pivot is set only for single-select modes. Other select types leave the
					// existing pivot as it is.
					this.SelectionManager.PivotActivity = activity;
				}
			}

			// activating merged owner areas don't do anything.
			if (this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged)
				return false;

			// get the owner associated with the item
			Owner owner = null;

			// A holiday resolves to a null owner even though it is an activity. An item of no
			// known kind also ends up with a null owner passed to SetActiveOwnerHelper.
			if (slotDescriptor != null)
				owner = slotDescriptor.Owner;
			else if (activity != null)
				owner = activity is Holiday ? null : activity.Owner;
			else if (ownerElement != null)
				owner = ownerElement.Owner;

			// Only cancel the selection if we don't have a slotDescriptor. If we're dragging then we
			// want to allow this through and the drag manager will need to pass false for the
			// validate parameter so any activities that are part of the drag are still selected.
			bool validate = slotDescriptor == null;

			// try setting the owner as active
			bool success = this.SetActiveOwnerHelper(owner, Infragistics.Win.UIActionNotification.UIAction.Code, DefaultableBoolean.Default, validate,
				true);

			// cancel the selection if we couldn't set the active owner
			return !success;
		}

		/// <summary>
		/// Intentionally empty. There is no initial selection state to clear in this view.
		/// </summary>
		void ISelectionManager.ClearInitialSelection()
		{
		}

		/// <summary>
		/// Called repeatedly while dragging. It scrolls horizontally by the number of pixels the
		/// mouse has moved past the left or right scroll zone, then extends the selection to the
		/// time slot now under the mouse.
		/// </summary>
		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
			// retrieve the active selection manager
			//
			TimelineView.SelectionManager selMgr = this.SelectionManager;

			// retrieve the point relative to the control
			//
			Point mousePos = this.PointToClient(Control.MousePosition);

			// retrieve the left and right bounds to determine the scroll delta
			//
			Rectangle leftBounds = Rectangle.Empty, rightBounds = Rectangle.Empty;
			selMgr.GetDragScrollBounds(Orientation.Horizontal, mousePos, out leftBounds, out rightBounds); 

			TimelineViewScrollManager sbMgr = this.ScrollManager;

			// check if the mouse position falls in the left or right bounds of the selection manager
			//
			bool isLeft = mousePos.X < leftBounds.Right;
			// The strict comparisons mean a mouse exactly on a zone edge does not scroll. If both
			// tests could hold, left takes precedence in the delta below.
			bool isRight = mousePos.X > rightBounds.Left;

			// negative value means scrolling to the left
			//
			int scrollDelta = isLeft ? (leftBounds.Right - mousePos.X) * -1 : (isRight ? mousePos.X - rightBounds.Left : 0);

			// A mouse inside both zones produces a delta of zero and no scrolling, so only
			// positions past an edge scroll. For example, with leftBounds.Right = 50 and X = 30
			// the delta is -20. With rightBounds.Left = 400 and X = 415 it is +15.
			if (isLeft ||isRight)
			{
				// scroll the manager
				//
				sbMgr.ProcessDragScroll(Orientation.Horizontal, scrollDelta);

				// The scroll must happen before the child elements are verified. That way the
				// nearest time slot is looked up in the layout after scrolling, not the one that
				// was just scrolled away.
				UIElement rootElement = this.UIElement;

				// ensure the child elements are lazily created
				//
				rootElement.VerifyChildElements();

				// With separate owner rows, the range is extended within the active owner's area.
				// In every other grouping a null owner is passed.
				Owner owner = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate 
					? this.ActiveOwner : null;

				// retrieve the activity area element associated with the owner
				//
				ActivityAreaUIElement activityAreaManager = selMgr.GetActivityAreaUIElement(owner);

				// retrieve the element which can initialize scrolling
				//
				TimeSlotUIElement element = activityAreaManager != null ? 
					activityAreaManager.GetNearestTimeSlotElement(mousePos) : null;

				// initialize scrolling, and select the value
				//
				if (element != null)
					((ISelectionManager) this).SelectRange(element.TimeSlotDescriptor, false);
			}
		}

		/// <summary>
		/// Scrolls vertically only while an appointment is being dragged. Plain range selection
		/// never scrolls rows.
		/// </summary>
		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
			// vertical drag scrolling only applies while an appointment is being dragged
			if (this.appointmentDragManager == null || !this.appointmentDragManager.IsDragging)
				return;

			// retrieve the active selection manager
			//
			TimelineView.SelectionManager selMgr = this.SelectionManager;

			// retrieve the point relative to the control
			//
			Point mousePos = this.PointToClient(Control.MousePosition);

			// retrieve the top and bottom bounds to determine the scroll delta
			//
			Rectangle topBounds = Rectangle.Empty, bottomBounds = Rectangle.Empty;
			// This receives its value from GetDragScrollBounds but is then recomputed from the
			// mouse position, so only the bounds from that call affect the scroll amount.
			int scrollInterval = 0;

			selMgr.GetDragScrollBounds(Orientation.Vertical, mousePos, out topBounds, out bottomBounds, 
				ref timerInterval, out scrollInterval);

			// check if the mouse position falls in the top or bottom bounds of the selection manager
			//
			bool isTop = mousePos.Y < topBounds.Bottom;
			// Same sign convention as the horizontal case. For example, with topBounds.Bottom = 40
			// and Y = 25 the interval is -15 (upward). With bottomBounds.Top = 300 and Y = 310 it
			// is +10. Inside the zones it is 0 and nothing scrolls.
			bool isBottom = mousePos.Y > bottomBounds.Top;

			// negative value means scrolling to the top
			//
			scrollInterval = isTop ? (topBounds.Bottom - mousePos.Y) * -1 : (isBottom ? mousePos.Y - bottomBounds.Top : 0);

			// if we need to scroll, tell the scrollbar manager
			if (scrollInterval != 0)
				this.ScrollManager.ProcessDragScroll(Orientation.Vertical, scrollInterval); 
		}

		#endregion
	}
	#endregion UltraTimelineView class
}
