using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraTimelineView Class

    public partial class UltraTimelineView : ControlWithActivityBase, ITimelineControl, IUltraLicensedComponent,
        ISelectionManager, ISupportInitialize, TimelineView.UIActionNotification.IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region Constructor/Destructor

        #region Dispose
        /// <summary>
        /// Cleans up the resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {

            #region Cleanup code

            // Each member is nulled after disposal, so a second Dispose call skips it.
            if (disposing)
            {
                if (null != this.metrics)
                {
                    this.metrics.Dispose();
                    this.metrics = null;
                }
                if (null != this.scrollManager)
                {
                    this.scrollManager.Dispose();
                    this.scrollManager = null;
                }
                if (null != this.appearanceManager)
                {
                    this.appearanceManager.Dispose();
                    this.appearanceManager = null;
                }
                if (null != this.embeddableEditorManager)
                {
                    this.embeddableEditorManager.Dispose();
                    this.embeddableEditorManager = null;
                }
                if (null != this.appointmentResizingManager)
                {
                    this.appointmentResizingManager.Dispose();
                    this.appointmentResizingManager = null;
                }
                if (null != this.appointmentDragManager)
                {
                    this.appointmentDragManager.Dispose();
                    this.appointmentDragManager = null;
                }

				this.DisposeAppearances();
                if (null != this.additionalIntervals)
                {
                    // The handler is unhooked before disposal so that no prop-change notifications
                    // reach this control while the collection is being torn down.
                    this.additionalIntervals.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    ((IDisposable)this.additionalIntervals).Dispose();
                    this.additionalIntervals = null;
                }

                if (null != this.license)
                {
                    this.license.Dispose();
                    this.license = null;
                }

                if (null != this.uIActionNotifier)
                {
                    this.uIActionNotifier.Dispose();
                    this.uIActionNotifier = null;
                }
            }

            #endregion // Cleanup code


            // clean up managed resources
            base.Dispose(disposing);
        }
        #endregion // Dispose

        #endregion Constructor/Destructor

        #region Scroll Regulation

        #region DateTime Scrolling

        /// <summary>
        /// Scrolls the day decomposing element with the specified dateTime into view.
        /// </summary>
        /// <param name="dateTime">
        /// <p class="body">This is a <see cref="System.DateTime"/> parameter. 
        /// This is the date of the column that you would like to ensure is visible</p></param>
        /// <returns>
        /// <p class="body"><b>True</b> if the column for the specified date is currently in view; otherwise, <b>False</b>.</p>
        /// </returns>
        /// <remarks>
        /// <p class="body">If the <paramref name="dateTime"/> is not inside of <see cref="UltraTimelineView.PrimaryInterval"/>, 
        /// the method will return <b>false</b> without scrolling the timeline. 
        /// <paramref name="dateTime"/> parameter includes the year, month, day, hours, minutes, seconds, and milliseconds.</p>
        /// </remarks>
		public bool EnsureDateTimeVisible(DateTime dateTime)
		{
			return this.EnsureDateTimeVisible(dateTime, true);
		}

        /// <summary>
        /// Scrolls the day decomposing element with the specified dateTime into view.
        /// </summary>
        /// <param name="dateTime">
        /// <p class="body">This is a <see cref="System.DateTime"/> parameter. 
        /// This is the date of the column that you would like to ensure is visible</p></param>
        /// <param name="firstColumn">
        /// <p class="body">This is a Boolean parameter. If false, the element decomposing the item will 
        /// be the last column; otherwise, it will be the first column.</p></param>
        /// <returns>
        /// <p class="body"><b>True</b> if the column for the specified date is currently in view; otherwise, <b>False</b>.</p>
        /// </returns>
        /// <remarks>
        /// <p class="body">If the <paramref name="dateTime"/> is not inside of <see cref="UltraTimelineView.PrimaryInterval"/>, 
        /// the method will return <b>false</b> without scrolling the timeline. 
        /// <paramref name="dateTime"/> parameter includes the year, month, day, hours, minutes, seconds, and milliseconds.</p>
        /// </remarks>
        public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
        {
            return this.ScrollManager.EnsureDateTimeVisible(dateTime, firstColumn);
        }

        #endregion // DateTime Scrolling

        #region Owner Scrolling

        /// <summary>
        /// Scrolls the specified owner and decomposing elements into view. It also activates the owner.
        /// </summary>
        /// <param name="owner">
        /// <p class="body">This is a <see cref="Infragistics.Win.UltraWinSchedule.Owner"/> parameter. This is the the calendar owner you would like to see in the
        /// calendar. This parameter specifies the owner we want to ensure is visible regardless of the scroll position.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
		public bool EnsureOwnerVisible(Owner owner)
		{
			return this.EnsureOwnerVisible(owner, true, true);
		}

        /// <summary>
        /// Scrolls the specified owner and decomposing elements into view. It also activates the owner.
        /// </summary>
        /// <param name="owner">
        /// <p class="body">This is a <see cref="Infragistics.Win.UltraWinSchedule.Owner"/> parameter. This is the the calendar owner you would like to see in the
        /// calendar. This parameter specifies the owner we want to ensure is visible regardless of the scroll position.</p>
        /// </param>
        /// <param name="firstRow">
        /// <p class="body">This is a Boolean parameter. If set to <b>False</b> the element decomposing the owner will 
        /// be the last row; otherwise, it will be the first row.</p>
        /// </param>
        /// <param name="activate">
        /// <p class="body">This is a Boolean parameter. If set to <b>True</b>, it will also activate the owner as specified in the 
        /// <paramref name="owner"/> parameter.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
		public bool EnsureOwnerVisible(Owner owner, bool firstRow, bool activate)
		{
			return this.EnsureOwnerVisibleHelper( owner, firstRow, activate, UIAction.Unknown );
		}

        internal bool EnsureOwnerVisibleHelper(Owner owner, bool firstRow, bool activate, UIAction action)
        {
			VisibleOwnersCollection visibleOwners = this.CalendarInfo.VisibleOwners;
			int index = visibleOwners.IndexOf( owner );

			// An owner that isn't in VisibleOwners, for example a hidden owner, throws rather than
			// returning false.
			if ( index < 0 )
				throw new Exception( SR.GetString( "UltraTimelineView_E_EnsureOwnerVisible", owner.ToString() ) );

			return this.EnsureOwnerVisibleHelper( index, firstRow, activate, true, action );
		}

		// The preserveDateTimeSelection parameter can be set to false to reset the date time
		// selection when the owner gets activated.
		// 
		internal bool EnsureOwnerVisibleHelper( int index, bool firstRow, bool activate, bool preserveDateTimeSelection, UIAction action )
		{
			VisibleOwnersCollection visibleOwners = this.CalendarInfo.VisibleOwners;
			if ( index < 0 || index >= visibleOwners.Count )
				throw new IndexOutOfRangeException( "index" );

			Owner owner = visibleOwners[index];
			TimelineViewScrollManager scrollManager = this.ScrollManager;

			// Scroll into view.			
			//
			bool retVal = scrollManager.EnsureOwnerVisible( index, firstRow );
			// Activation is skipped when scrolling fails, and the scroll result is returned as it
			// is.
			if ( ! retVal )
				return retVal;

			// Activate the specified owner
			//
			if ( activate )
				retVal = this.SetActiveOwnerHelper( owner, action, DefaultableBoolean.Default, ! preserveDateTimeSelection, true );

			return retVal;
		}

        #endregion // Owner Scrolling

        #endregion Scroll Regulation

        #region Selection

        #region SelectDateTimeRange

        /// <summary>
        /// Selects the DateTime range from the DateTime specified by the <paramref name="startDateTime"/> to the DateTime specified by the <paramref name="endDateTime"/>. 
        /// </summary>
        /// <param name="startDateTime">
        /// <p class="body">This is a DateTime parameter. This is the date that you would like to select.</p>
        /// </param>
        /// <param name="endDateTime">
        /// <p class="body">This is a DateTime parameter. This is the date that you would like to end the selection at.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
        /// <remarks>
        /// <p class="body">If the <paramref name="startDateTime"/> or the <paramref name="endDateTime"/> is not inside of <see cref="UltraTimelineView.PrimaryInterval"/>,
        /// the method will return <b>false</b> without selecting the DateTime range. 
        /// <paramref name="endDateTime"/> and  <paramref name="startDateTime"/> parameters include the year, month, day, hours, minutes, seconds, and milliseconds.</p>
        /// <p class="note"><b>Note:</b> The method works with respect to just the <see cref="ActiveOwner"/>. To select a time range for specific owner on the 
        /// timeline, use <see cref="SelectDateTimeRange(Owner, DateTime, DateTime)"/> method.</p>
        /// </remarks>
		public bool SelectDateTimeRange(DateTime startDateTime, DateTime endDateTime)
		{
			// Only the Separate grouping style uses a specific owner. With other styles a null
			// owner is passed, so the active owner is left unchanged.
			bool isSeparateOwnerGrouping = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
			Owner owner = this.ActiveOwner;
			Owner activeOwner = isSeparateOwnerGrouping ? owner : null;
			// If there is no active owner, use the first visible owner.
			if ( isSeparateOwnerGrouping && null == activeOwner )
			{
				VisibleOwnersCollection owners = this.VisibleOwners;
				// With Separate grouping and no active owner, the first visible owner is used. If
				// no owners are visible, the method returns false instead of selecting.
				activeOwner = owners.Count > 0 ? owners[0] : null;
			}

			// If owner grouping was set to separate and there are no owners displayed,
			// then return false.
			//
			if ( isSeparateOwnerGrouping && null == activeOwner )
				return false;

			return this.SelectDateTimeRange( activeOwner, startDateTime, endDateTime );
		}

        /// <summary>
        /// Selects the DateTime range from the DateTime specified by the <paramref name="startDateTime"/> to the DateTime specified by
        /// the <paramref name="endDateTime"/>. The method also specifies the owner for the operation.
        /// </summary>
        /// <param name="owner">
        /// <p class="body">This is a <see cref="Infragistics.Win.UltraWinSchedule.Owner"/> parameter. 
        /// This is the owning calendar that would like to select the specified dates.</p>
        /// </param>
        /// <param name="startDateTime">
        /// <p class="body">This is a DateTime parameter. This is the date that you would like to start the selection at.</p>
        /// </param>
        /// <param name="endDateTime">
        /// <p class="body">This is a DateTime parameter. This is the date that you would like to end the selection at.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
        /// <remarks>
        /// <p class="body">If the <paramref name="startDateTime"/> or the <paramref name="endDateTime"/> is not inside of <see cref="UltraTimelineView.PrimaryInterval"/>,
        /// the method will return <b>false</b> without selecting the DateTime range. 
        /// <paramref name="endDateTime"/> and  <paramref name="startDateTime"/> parameters include the year, month, day, hours, minutes, seconds, and milliseconds.</p>
        /// </remarks>
        /// <seealso cref="Owner"/>
		public bool SelectDateTimeRange( Owner owner, DateTime startDateTime, DateTime endDateTime )
        {
			return this.SelectDateTimeRangeHelper( owner, startDateTime, endDateTime, UIAction.Unknown, false );
        }

		#endregion // SelectDateTimeRange

		#region ClearSelectedDateTimeRange

		/// <summary>
		/// Clears any selected date time range.
		/// </summary>
		public bool ClearSelectedDateTimeRange( )
		{
			return this.ClearSelectedDateTimeRange( false, UIAction.Unknown );
		}

		internal bool ClearSelectedDateTimeRange( bool isChangingActiveOwner, UIAction action )
		{
			return this.SelectDateTimeRangeHelper( null, DateTime.MinValue, DateTime.MinValue, action, true, isChangingActiveOwner );
		}

		#endregion // ClearSelectedDateTimeRange

		#region SelectDateTimeRangeHelper

		internal bool SelectDateTimeRangeHelper( Owner owner, DateTime startDateTime, DateTime endDateTime, UIAction uiAction, bool clear )
		{
			return this.SelectDateTimeRangeHelper( owner, startDateTime, endDateTime, uiAction, clear, false );
		}

		internal bool SelectDateTimeRangeHelper( Owner owner, DateTime startDateTime, DateTime endDateTime, UIAction uiAction, bool clear, bool isChangingActiveOwner )
		{
			// A range that isn't enabled is refused before anything else is touched, including the
			// active owner. A clear skips this check.
			if ( ! clear && ! TimelineView.ElementUtilities.EnabledStateFromDateRange( this, startDateTime, endDateTime, true ) )
				return false;

			if ( clear )
				owner = null;

			// If the owner is specified, change the active owner to the specified one.
			//
			if ( null != owner )
			{
				// The active owner is set before the Changing event fires. If that event is later
				// cancelled, the new owner stays active even though the selection is unchanged.
				bool success = this.SetActiveOwnerHelper(
					owner, uiAction, DefaultableBoolean.True, false, true );

				if ( !success )
					return false;
			}

			// If selection is being set to (clear), and there was no previous selection, then return true.
			//
			bool hadSelection = null != this.selectedDateTimeRange;
			// Clearing an empty selection returns true and raises no events.
			if ( clear && !hadSelection )
				return true;

			if ( !clear )
			{
				if ( isChangingActiveOwner )
				{
					// When the active owner changes, the incoming dates are replaced by the active
					// slot, or by the pivot slot if there is no active slot. The previous
					// selection is carried over to the new owner this way. If neither slot exists,
					// the passed dates are used as given.
					TimelineView.TimeSlotDescriptor slot = this.SelectionManager.ActiveTimeSlot != null ? this.SelectionManager.ActiveTimeSlot : this.SelectionManager.PivotTimeSlot;
					if ( slot != null )
					{
						startDateTime = slot.StartTime;
						endDateTime = slot.EndTime;
					}
				}
				else
				{
					if ( null != this.selectedDateTimeRange )
					{
						DateTimeRange dtRange = this.selectedDateTimeRange;
						DateTime start = dtRange.StartDateTime, end = dtRange.EndDateTime;

						// If start and end dates are the same, then just return.
						//
						if ( startDateTime == start && endDateTime == end )
							return true;
					}

					// Switch the dates if the start date is greater than the end date.
					//
					if ( startDateTime > endDateTime )
					{
						DateTime temp = startDateTime;
						startDateTime = endDateTime;
						endDateTime = temp;
					}
				}
			}
			else if ( null != this.selectionManager )
				this.selectionManager.PivotTimeSlot = null;
			
			TimelineViewEventManager eventManager = this.EventManager;

			// Fire SelectedDateTimeRangeChanging event.
			//
			DateTimeRange dtr = null;
			// dtr stays null on a clear, so event handlers see a null range that means "no
			// selection".
			if ( !clear )
				dtr = new DateTimeRange( startDateTime, endDateTime );
			SelectedDateTimeRangeChangingEventArgs changingArgs = new SelectedDateTimeRangeChangingEventArgs( dtr, isChangingActiveOwner, uiAction );
			eventManager.FireEvent( TimelineViewEventIds.SelectedDateTimeRangeChanging,	changingArgs );

			// Return false if event got cancelled.
			//
			if ( changingArgs.Cancel ) return false;

			// If cleared, then set selectedDateTimeRange to null, otherwise create a new DateTimeRange object.
			//
			if ( clear )
				this.selectedDateTimeRange = null;
			else if ( null != this.selectedDateTimeRange )
				this.selectedDateTimeRange.Modify( startDateTime, endDateTime, false );
			else
				this.selectedDateTimeRange = new DateTimeRange( startDateTime, endDateTime );

			// After an owner change, the pivot is rebuilt for the new owner so that later keyboard
			// extension starts from the carried-over slot. A clear leaves the pivot reset.
			if ( isChangingActiveOwner && ! clear )
				this.SelectionManager.PivotTimeSlot = new TimelineView.TimeSlotDescriptor( this, owner, startDateTime, endDateTime );

			// Dirty the whole elements rather than just the time slot area.
			//
			this.UIElement.DirtyChildElements( );

			// Fire SelectedDateTimeRangeChanged event.
			//
			SelectedDateTimeRangeChangedEventArgs changedArgs = new SelectedDateTimeRangeChangedEventArgs( dtr, isChangingActiveOwner, uiAction );
			eventManager.FireEvent( TimelineViewEventIds.SelectedDateTimeRangeChanged, changedArgs );

			this.NotifyPropChange( TimelineViewPropertyIds.SelectedDateTimeRange );

			return true;
		}

        #endregion // SelectDateTimeRangeHelper

        #endregion Selection

        #region OnMouseWheel

        /// <summary>
        /// Raises the <see cref="Control.MouseWheel"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <since>7.1</since>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			// The base event fires first, and then the scroll manager scrolls the view.
			this.ScrollManager.ProcessOnMouseWheel(e);
		}

        #endregion // OnMouseWheel

        #region OnSubObjectPropChanged

        /// <summary>
        /// Handles the prop change notifications from the sub objects.
        /// </summary>
        /// <param name="propChangeInfo"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
            TimelineViewPropertyIds propId = TimelineViewPropertyIds.None;
            object source = propChangeInfo.Source;

            if (source is DateTimeInterval)
            {
				// The default interval counts only while no explicit primaryInterval is set. Once
				// one is assigned, changes to the default are not reported.
				if (source == this.defaultPrimaryInterval && null == this.primaryInterval || source == this.primaryInterval)
				{
					propId = TimelineViewPropertyIds.PrimaryInterval;

					// Fire PrimaryIntervalChanged event if the interval was primary interval changed manually.
					//
					PropChangeInfo trigger = propChangeInfo.FindTrigger(null);
					// PrimaryIntervalChanged fires only when the root trigger is an Interval,
					// IntervalUnits or InitializeFrom change, not for every change made under the
					// interval.
					if (trigger.PropId is TimelineViewPropertyIds)
					{
						switch ((TimelineViewPropertyIds)trigger.PropId)
						{
							case TimelineViewPropertyIds.Interval:
							case TimelineViewPropertyIds.IntervalUnits:
							case TimelineViewPropertyIds.DateTimeInterval_InitializeFrom:
								PrimaryIntervalChangedEventArgs eventArgs = new PrimaryIntervalChangedEventArgs(source as DateTimeInterval);
								EventManager.FireEvent(TimelineViewEventIds.PrimaryIntervalChanged, eventArgs);
								break;
						}
					}
				}
            }
            else if (source == this.additionalIntervals)
            {
                propId = TimelineViewPropertyIds.AdditionalIntervals;
            }
            else if (source is AppearanceBase)
            {
                // Each appearance is checked with GetHasAppearance first, so the comparison never
                // forces an appearance holder to be created.
                if (GetHasAppearance((int)AppearanceHolderType.Control) && source == this.appearanceHolders[(int)AppearanceHolderType.Control].RootAppearance)
                    propId = TimelineViewPropertyIds.Appearance;
                else if (GetHasAppearance((int)AppearanceHolderType.ColumnHeader) && source == this.appearanceHolders[(int)AppearanceHolderType.ColumnHeader].RootAppearance)
                    propId = TimelineViewPropertyIds.ColumnHeaderAppearance;
                else if (GetHasAppearance((int)AppearanceHolderType.OwnerHeader) && source == this.appearanceHolders[(int)AppearanceHolderType.OwnerHeader].RootAppearance)
                    propId = TimelineViewPropertyIds.OwnerHeaderAppearance;
                else if (GetHasAppearance((int)AppearanceHolderType.NonWorkingHour) && source == this.appearanceHolders[(int)AppearanceHolderType.NonWorkingHour].RootAppearance)
                    propId = TimelineViewPropertyIds.NonWorkingHourAppearance;
                else if (GetHasAppearance((int)AppearanceHolderType.SelectedDateTimeRange) && source == this.appearanceHolders[(int)AppearanceHolderType.SelectedDateTimeRange].RootAppearance)
                    propId = TimelineViewPropertyIds.SelectedDateTimeRangeAppearance;
                else if (GetHasAppearance((int)AppearanceHolderType.WorkingHour) && source == this.appearanceHolders[(int)AppearanceHolderType.WorkingHour].RootAppearance)
                    propId = TimelineViewPropertyIds.WorkingHourAppearance;
                else if ( this.GetHasAppearance( (int)AppearanceHolderType.ActiveOwnerHeader ) && source == this.appearanceHolders[ (int)AppearanceHolderType.ActiveOwnerHeader ].RootAppearance )
                    propId = TimelineViewPropertyIds.ActiveOwnerHeaderAppearance;
            }
            else if (source == this.appointmentDisplaySettings)
            {
                propId = TimelineViewPropertyIds.AppointmentDisplaySettings;
            }

            // Changes from sources that aren't recognised are dropped and never forwarded.
            if (propId != TimelineViewPropertyIds.None)
                this.NotifyPropChange(propId, propChangeInfo);
		}

        #endregion // OnSubObjectPropChanged

        #region PerformAction

        /// <summary>
        /// Invokes the specified action and returns if the action was performed in the timeline view.
        /// </summary>
        /// <param name="actionCode">
        /// <p class="body">This is a <see cref="Infragistics.Win.UltraWinSchedule.Timeline.UltraTimelineViewAction"/> enumeration parameter. This represents the action code 
        /// that will be invoked by the method and whether the specified enumeration action was performed or not.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
		public bool PerformAction(UltraTimelineViewAction actionCode)
		{
			return this.PerformActionHelper(actionCode, false, false, UIAction.Unknown);
		}

        /// <summary>
        /// Invokes the specified action and returns if the action was performed in the timeline view. 
        /// Use this method to use the keys defined in the <see cref="KeyActionMappings"/> for this call.
        /// </summary>
        /// <param name="actionCode">
        /// <p class="body">This is a <see cref="Infragistics.Win.UltraWinSchedule.Timeline.UltraTimelineViewAction"/> enumeration parameter. This represents the action code 
        /// that will be invoked by the method and whether the specified enumeration action was performed or not.</p>
        /// </param>
        /// <param name="shift">
        /// <p class="body">This is a boolean parameter. This represents the shift key. 
        /// Set to <b>True</b> to determine whether the specified enumeration action was performed with the shift key.</p>
        /// </param>
        /// <param name="control">
        /// <p class="body">This is a boolean parameter. This represents the control key. 
        /// Set to <b>True</b> to determine whether the specified enumeration action was performed with the control key.</p>
        /// </param>
        /// <returns>
        /// <p class="body"><b>True</b> if the operation is successfully completed; otherwise, <b>False</b>.</p>
        /// </returns>
		public bool PerformKeyAction(UltraTimelineViewAction actionCode, bool shift, bool control)
        {
			return this.PerformActionHelper(actionCode, shift, control, UIAction.Unknown);
        }

        #endregion PerformAction

        #region EmbeddableEditorManager

        /// <summary>
        /// This is created lazily on first access and released in Dispose.
        /// </summary>
        internal TimelineView.EmbeddableEditorManager EmbeddableEditorManager
        {
            get
            {
                if (null == this.embeddableEditorManager)
                    this.embeddableEditorManager = new TimelineView.EmbeddableEditorManager(this);

                return this.embeddableEditorManager;
            }
        }

        #endregion // EmbeddableEditorManager

        #region ActivityScrollButtonClickHelper

        internal bool ActivityScrollButtonClickHelper( Owner owner, ScrollButton direction, UIAction uiAction )
        {
            int delta = direction == ScrollButton.Up ? -1 : 1;
            
			TimelineViewScrollManager scrollManager = this.ScrollManager;

            int oldActivityScrollPos = scrollManager.GetOwnerActivityScrollPosition( owner );
            // The position changes by exactly one per click: Up subtracts 1, any other button adds
            // 1.
            scrollManager.SetOwnerActivityScrollPosition( owner, oldActivityScrollPos + delta, false );

            // Dirty the element tree so that the activities get drawn again.
			this.UIElement.DirtyChildElements( true );

            // Fire the event.
            ActivityScrollButtonClickedEventArgs newArgs = new ActivityScrollButtonClickedEventArgs( owner, direction, uiAction );
            this.EventManager.FireEvent( TimelineViewEventIds.ActivityScrollButtonClicked, newArgs );
            // This always returns true, even if the position doesn't change.
            return true;
        }

        #endregion // ActivityScrollButtonClickHelper

        #region GetAppointmentElement

        private TimelineView.AppointmentUIElement GetAppointmentElement(Appointment appointment)
        {
            EmbeddableUIElementBase embeddableElement = null;
            TimelineView.AppointmentUIElement appointmentElement = null;
            this.GetAppointmentElementHelper(appointment, out appointmentElement, out embeddableElement);
            return appointmentElement;
        }

        #endregion // GetAppointmentElement

        #region GetAppointmentEmbeddableElement

        private EmbeddableUIElementBase GetAppointmentEmbeddableElement(Appointment appointment)
        {
            TimelineView.AppointmentUIElement appointmentElement = null;
            EmbeddableUIElementBase embeddableElement = null;
            this.GetAppointmentElementHelper(appointment, out appointmentElement, out embeddableElement);
            return embeddableElement;
        }

        #endregion // GetAppointmentEmbeddableElement

        #region GetAppointmentElementHelper

        private void GetAppointmentElementHelper(Appointment appointment, out TimelineView.AppointmentUIElement appointmentElement, out EmbeddableUIElementBase embeddableElement)
        {
            appointmentElement = null;
            embeddableElement = null;

            UIElement controlElement = this.UIElement;
            appointmentElement = controlElement.GetDescendant(typeof(TimelineView.AppointmentUIElement), appointment) as TimelineView.AppointmentUIElement;

            if (null != appointmentElement)
            {
                EmbeddableEditorBase editor = this.AppointmentEditorResolved;
                // The embeddable element is looked up only when an appointment element exists.
                // Otherwise both outputs stay null.
                embeddableElement = appointmentElement.GetDescendant(editor.GetEmbeddableElementType()) as EmbeddableUIElementBase;
            }
        }

        #endregion // GetAppointmentElementHelper

        #region AppointmentResizingManager

        internal TimelineView.AppointmentResizingManager AppointmentResizingManager
        {
            get
            {
                if (null == this.appointmentResizingManager)
                    this.appointmentResizingManager = new TimelineView.AppointmentResizingManager(this);

                return this.appointmentResizingManager;
            }
        }

        #endregion // AppointmentResizingManager

        #region AppointmentDragManager

        internal TimelineView.AppointmentDragManager AppointmentDragManager
        {
            get
            {
                if (null == this.appointmentDragManager)
                    this.appointmentDragManager = new TimelineView.AppointmentDragManager(this);

                return this.appointmentDragManager;
            }
        }

        #endregion // AppointmentDragManager

        #region SelectNextPreviousTimeSlot

        private bool SelectNextPreviousTimeSlot(SelectedActivitiesCollectionBase selectedActivities, bool previous, UIAction action)
        {
            // If no activities are selected, then return.
            //
            if (null == selectedActivities || selectedActivities.Count == 0) return false;

            bool isMergedGrouping = OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged;
            // With Merged grouping the owner is null. Otherwise the slot is tied to the active
            // owner.
            Owner owner = isMergedGrouping ? null : this.ActiveOwner;

			// This assumes the selection is in time order: moving back starts at the first item's
			// start, moving forward at the last item's end.
			ActivityBase actv = previous ? selectedActivities.GetItem( 0 ) as ActivityBase 
				: selectedActivities.GetItem( selectedActivities.Count - 1 ) as ActivityBase;
			DateTime dt = previous ? actv.Start : actv.End;

            if ( previous )
            {
                DateTimeInterval primaryInterval = this.PrimaryInterval;
                TimeSpan logicalDayOffset = TimeSpan.Zero, logicalDayDuration = TimeSpan.Zero;

                // Floor snaps the start to its slot boundary. A zero logical-day duration marks
                // the first slot of the day, so the date steps back one interval into the previous
                // day.
                dt = primaryInterval.Floor(dt, out logicalDayOffset, out logicalDayDuration);

                // If the dt was the first time slot of the day, decrement the dt so the code after this will group it correctly.
                if (TimeSpan.Zero == logicalDayDuration)
                    dt = primaryInterval.GetNextDate(dt, false);
            }
            else
            {
                // Ceiling rounds the end up so that the next slot begins at or after the
                // activity's end.
                dt = ActivityBase.Ceiling( dt );
            }

            // A zero-length slot at dt serves as the pivot, and Select widens it to the slot that
            // contains it.
            TimelineView.TimeSlotDescriptor pivotTimeSlot = new TimelineView.TimeSlotDescriptor( this, owner, dt, dt );

			return this.SelectionManager.Select( pivotTimeSlot, action );
        }

        #endregion // SelectNextPreviousTimeSlot

        #region TabNavigationCache

        internal _TabNavigationCache TabNavigationCache
        {
            get
            {
                if ( null == this.tabNavigationCache )
                    this.tabNavigationCache = new _TabNavigationCache( this );

                return this.tabNavigationCache;
            }
        }

        #endregion // TabNavigationCache

        #region VisibleOwners

        internal VisibleOwnersCollection VisibleOwners
        {
            get { return this.CalendarInfo.VisibleOwners; }
        }

        #endregion // VisibleOwners

        #region GetKeyActionMappings
        
        internal override KeyActionMappingsBase GetKeyActionMappings()
        {
            return this.KeyActionMappings;
        }
        #endregion //GetKeyActionMappings

        #region GetCurrentState
        
        internal override long GetCurrentState()
        {
            return	(long)this.CurrentState;
        }
        #endregion //GetCurrentState

        #region GetNavigationButtonClickDate

        internal static DateTime? GetNavigationButtonClickDate( ITimelineControl timelineControl, DateTimeInterval interval, 
			DateTime? startTime, DateTime? endTime, DateNavigationDirection navigationDirection, TimelineViewDateNavigationButtonAction buttonAction )
		{
			// A null interval falls back to the control's primary interval. Page scrolling always
			// uses the primary interval, whatever is passed.
			if ( null == interval )
				interval = timelineControl.PrimaryInterval;

			// Calculate the new startDate from the click of the button.
			DateTime? startDate = null;

			TimelineScrollManagerBase scrollManager = timelineControl.ScrollManager;

            int totalDurationUnits = 0, numberOfHalfColumns = 0, numberOfHalfCellsInView = 0;
            DateTime primaryIntervalTickDate;
            DateTimeRange visibleDtRange = scrollManager.GetVisibleDateTimeRange(
                out primaryIntervalTickDate, out totalDurationUnits, out numberOfHalfColumns, out numberOfHalfCellsInView );

			if ( !startTime.HasValue )
				startTime = visibleDtRange.StartDateTime;

			int deltaMultiple = navigationDirection == DateNavigationDirection.Backward ? -1 : 1;

			int newTotalDurationUnits = totalDurationUnits;

			switch ( buttonAction )
			{
				case TimelineViewDateNavigationButtonAction.ScrollByInterval:
					// Interval scrolling moves one unit of the given interval from startTime. When
					// no startTime is passed, it starts from the first visible date.
					startDate = interval.GetNextDate( (DateTime)startTime, deltaMultiple );
					break;
				case TimelineViewDateNavigationButtonAction.ScrollByPage:
					// When going left (backward), if the previous column is visible, then subtract an extra
					// 1 to cause it scroll more unit back which makes it appear when we call GetDateCellContainingPoint.
					// If it's not visible, then leave it as is, which makes the first column in view remain
					// the first in the next view.
					//
					if ( deltaMultiple < 0 && numberOfHalfColumns > 0 )
						newTotalDurationUnits--;

					// If the partial column at the end of the view is visible, then add an extra 1 to the
					// unit to scroll by. If not then when next page button is pressed without this change,
					// the first column becomes the partial column at the end of the view which looks ungainly.
					//
					if ( deltaMultiple > 0 )
					{
						// A partially visible cell takes precedence over a partially visible
						// column. It shortens the forward step by one, where a partial column
						// alone lengthens it by one.
						if ( numberOfHalfCellsInView > 0 )
							newTotalDurationUnits--;
						else if ( numberOfHalfColumns > 0 )
							newTotalDurationUnits++;
					}
					
					// Page scroll example: ten whole columns in view, a partial column at the
					// right and no partial cell gives 11 units forward. Going backward with a
					// partial column at the left gives 9 units back. The step always starts from
					// primaryIntervalTickDate, never from startTime.
					startDate = timelineControl.PrimaryInterval.GetNextDate( primaryIntervalTickDate, newTotalDurationUnits * deltaMultiple );
					break;

                // Any other button action leaves startDate null, and the method then returns null.
                default:
                    break;
			}

			// Only interval scrolling at half-hour resolution or finer is snapped to the start of
			// the logical day that contains the new date. If the extent can't be resolved, the
			// unsnapped date is kept.
			if ( null != startDate && TimelineViewDateNavigationButtonAction.ScrollByInterval == buttonAction && interval.TimeScaleResolution >= TimeScaleResolution.HalfHour )
			{
				DateTime nextStart = (DateTime)startDate;
				DateTime nextEnd = (DateTime)startDate;
				TimeSpan logicalDayOffset;
                TimeSpan logicalDayDuration;
				if (UltraScheduleControlBase.GetLogicalDayExtent(timelineControl.CalendarInfo, timelineControl.PrimaryInterval, (DateTime)startDate, out nextStart, out nextEnd, out logicalDayOffset, out logicalDayDuration))
				{
					startDate = nextStart;
				}
			}

			return startDate;
		}

        #endregion // GetNavigationButtonClickDate

        #region GetDaysInMonth

        internal static int GetDaysInMonth(DateTime date)
        {
            return GetDaysInMonth(date.Year, date.Month);
        }

        internal static int GetDaysInMonth(int year, int month)
        {
            // The current culture's calendar is used, so the day count follows that calendar's
            // months rather than always the Gregorian ones.
            Calendar calendar = CultureInfo.CurrentCulture.Calendar;
            return calendar.GetDaysInMonth(year, month);
        }

        #endregion // GetDaysInMonth

        #region GetLogicalDayExtent
        
        internal bool GetLogicalDayExtent(DateTime date, out DateTime start, out DateTime end)
        {
			TimeSpan logicalDayOffset;
			TimeSpan logicalDayDuration;

			return this.GetLogicalDayExtent(date, out start, out end, out logicalDayOffset, out logicalDayDuration);
        }
        #endregion //GetLogicalDayExtent

        #region GetLogicalDayProperties
        
        internal bool GetLogicalDayProperties(out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
        {
            // Today is used only as a sample date. Offset and duration are the same for any day.
            DateTime today = DateTime.Today;
            DateTime start;
            DateTime end;

            return GetLogicalDayExtent(today, out start, out end, out logicalDayOffset, out logicalDayDuration);
        }
        #endregion //GetLogicalDayProperties

        #region GetLogicalDayExtent

		internal bool GetLogicalDayExtent(DateTime date, out DateTime start, out DateTime end,
            out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
        {
            return UltraScheduleControlBase.GetLogicalDayExtent(
                this.CalendarInfo,
                this.PrimaryInterval, date, out start, out end, out logicalDayOffset, out logicalDayDuration);
        }
        #endregion //GetLogicalDayExtent

        #region SelectionManager
        /// <summary>
        /// Created lazily. SelectDateTimeRangeHelper uses the field directly on a clear so that no
        /// manager is created just to reset its pivot.
        /// </summary>
        internal TimelineView.SelectionManager SelectionManager { get { if (null == this.selectionManager) this.selectionManager = new TimelineView.SelectionManager(this); return this.selectionManager; } }
        #endregion SelectionManager

        #region DisplayToolTipHelper
        internal bool DisplayToolTipHelper(UIElement element, ref ToolTipInfo toolTipInfo)
		{
			// Tooltips are suppressed while any mouse button is held down, for example during a
			// drag or resize.
			if (0 != UltraControlBase.MouseButtons)
				return false;

			// The cursor is converted to client coordinates so that the appointment and holiday
			// hit tests get a point in the same space as the elements.
			Point point = this.PointToClient(Control.MousePosition);

            TimelineView.DateTimeIntervalLabelUIElement dtiLabelElement = element as TimelineView.DateTimeIntervalLabelUIElement;
			Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement columnHeaderElement = element as Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement;
			TimelineView.DateNavigationButtonUIElement navButtonElement = element as TimelineView.DateNavigationButtonUIElement;
			TimelineView.OwnerHeaderUIElement ownerHeaderElement = element as TimelineView.OwnerHeaderUIElement;

            TimelineView.ActivityScrollButtonUIElement activityScrollButtonUIElement = element as TimelineView.ActivityScrollButtonUIElement;

            TimelineView.AppointmentUIElement appointmentUIElement = element as TimelineView.AppointmentUIElement;

            TimelineView.HolidayUIElement holidayUIElement = element as TimelineView.HolidayUIElement;
			ToolTipEventArgs args = null;
			TimelineViewEventIds eventId = TimelineViewEventIds.DateTimeIntervalLabelToolTipDisplaying;
            
			// Without a text child, rect stays empty and the fits-check below is skipped, so the
			// tooltip text is left as it is.
			TextUIElement textElem = element != null ? (TextUIElement)element.GetDescendant(typeof(TextUIElement)) : null;
			Rectangle rect = textElem != null ? textElem.Rect : Rectangle.Empty;
			
			TimelineViewMetrics metrics = this.Metrics;
			Size sz = Size.Empty;
			if ( null != dtiLabelElement )
			{
				args = new DateTimeIntervalLabelToolTipDisplayingEventArgs( dtiLabelElement, toolTipInfo );
				eventId = TimelineViewEventIds.DateTimeIntervalLabelToolTipDisplaying;
			}
			else if ( null != columnHeaderElement )
			{
				if ( textElem != null )
				{
					ColumnMetrics columnMetrics = metrics.ColumnMetrics[ columnHeaderElement.DateTimeInterval ];
					sz = columnMetrics.GetHeaderTextSize( textElem.Text );

					// Don't display the tooltip if the whole text fits.
					if ( sz.Width <= rect.Width && sz.Height <= rect.Height )
						toolTipInfo.ToolTipText = string.Empty;
				}

				args = new ColumnHeaderToolTipDisplayingEventArgs( columnHeaderElement, toolTipInfo );
				eventId = TimelineViewEventIds.ColumnHeaderToolTipDisplaying;
			}
			else if ( null != ownerHeaderElement )
			{
				if (textElem != null)
				{
					sz = metrics.GetOwnerHeaderTextSize( ownerHeaderElement.Owner );

					// Don't display the tooltip if the whole text fits.
					if (sz.Width <= rect.Width && sz.Height <= rect.Height)
						toolTipInfo.ToolTipText = string.Empty;
				}

				args = new OwnerHeaderToolTipDisplayingEventArgs( ownerHeaderElement, toolTipInfo );
				eventId = TimelineViewEventIds.OwnerHeaderToolTipDisplaying;
			}
			else if ( null != navButtonElement )
			{
				// The navigation button is reported through its enclosing column header. This
				// header may be null if the button isn't inside one.
				columnHeaderElement = navButtonElement.GetAncestor(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement)) as Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement;
				args = new ColumnHeaderToolTipDisplayingEventArgs( columnHeaderElement, navButtonElement, toolTipInfo );
				eventId = TimelineViewEventIds.ColumnHeaderToolTipDisplaying;
			}
            // Added ToolTips for the activity scroll buttons.
            //
            else if (null != activityScrollButtonUIElement)
            {
                args = new ActivityScrollButtonToolTipDisplayingEventArgs(activityScrollButtonUIElement, toolTipInfo);
                eventId = TimelineViewEventIds.ActivityScrollButtonToolTipDisplaying;
            }
            // Added handling for appointment/holiday tool tips.
            // 
            else if (null != appointmentUIElement)
            {
                UIElement column = null;
                TimelineView.AppointmentHitTestArea area = appointmentUIElement.HitTest(point, out column);
                args = new AppointmentToolTipDisplayingEventArgs(appointmentUIElement, area, toolTipInfo);
                eventId = TimelineViewEventIds.AppointmentToolTipDisplaying;
            }
            else if (null != holidayUIElement)
            {
                UIElement column = null;
                TimelineView.HolidayHitTestArea area = holidayUIElement.HitTest(point, out column);
                args = new HolidayToolTipDisplayingEventArgs(holidayUIElement, area, toolTipInfo);
                eventId = TimelineViewEventIds.HolidayToolTipDisplaying;
            }
			else
				return false;

			this.EventManager.FireEvent(eventId, args);
			// Handlers may replace the info, so it is copied back into the caller's ref even when
			// the event is cancelled.
			toolTipInfo = args.ToolTipInfo;

            // Empty text is treated the same as a cancel, so a blanked header tooltip is never
            // shown.
            if (args.Cancel || string.IsNullOrEmpty(args.ToolTipInfo.ToolTipText))
				return false;

			return true;
		}
        #endregion DisplayToolTipHelper

		#region MeasureString overloads

        #region MeasureString
        internal Size MeasureString(string text, AppearanceData appData, bool adjustFontData)
		{
            // When a TextOrientationInfoBase object is passed null, then it results in horizontal text orientation.
            //
			return this.MeasureString(text, appData, adjustFontData, null);
		}
        #endregion //MeasureString

        #region MeasureString
        internal Size MeasureString(string text, AppearanceData appData, bool adjustFontData, TextOrientationInfo textOrientation)
		{
			return TimelineMetricsBase.MeasureString(this, text, appData, adjustFontData, textOrientation);
		}
        #endregion //MeasureString

		#endregion //MeasureString overloads

        #region ConfigureToolTipInfo
        internal static void ConfigureToolTipInfo(UltraScheduleControlBase control, ref ToolTipInfo toolTipInfo, string toolTipText)
        {
            toolTipInfo.ToolTipText = toolTipText;

            ViewStyle viewStyle = control.ViewStyleResolved;
            // Only the Office2007 view style maps to the Office2007 tooltip style. Every other
            // style uses Default.
            if ( ViewStyle.Office2007 == viewStyle )
                toolTipInfo.DisplayStyle = ToolTipDisplayStyle.Office2007;
            else
                toolTipInfo.DisplayStyle = ToolTipDisplayStyle.Default;
        }

        #endregion // ConfigureToolTipInfo
    }

	#endregion // UltraTimelineView Class
}
