using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraTimelineView

	/// <summary>
	///		The <b>UltraTimelineView</b> control is a WinForms implementation of a TimelineView, used for displaying appointments in a time-slot based grid.
	/// </summary>
	[Designer("Infragistics.Win.UltraWinSchedule.TimelineView.Design.UltraTimelineViewDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DefaultProperty("TimeSlotInterval")]
    [
        ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraTimeLineView.png"),
        DefaultEvent("SelectedDateTimeRangeChanging"),
	LocalizedDescription("LD_UltraTimelineView"),
		LicenseProvider(typeof(UltraLicenseProvider)),
		UltraLicense("UltraTimelineView")
	]
	public partial class UltraTimelineView : ControlWithActivityBase, ITimelineControl, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region Private/Internal Members

        #region Consts

        /// <summary>
        /// Size of the appearanceHolders array; it must stay one greater than the highest index
        /// below, now 6.
        /// </summary>
        private const int AppearancePropertyCount = 7;

        // AppearanceHolder indexes.
        //
        private const int AppearanceIndex = 0;
        private const int ColumnHeaderAppearanceIndex = 1;
        private const int OwnerHeaderAppearanceIndex = 2;
        private const int NonWorkingHourAppearanceIndex = 3;
        private const int SelectedDateTimeRangeAppearanceIndex = 4;
        private const int WorkingHourAppearanceIndex = 5;
        private const int ActiveOwnerHeaderAppearanceIndex = 6;

        private const TimelineViewColumnScrollBarVisibility defaultColumnScrollBarVisibility = TimelineViewColumnScrollBarVisibility.Show;
        private const TimelineViewOwnerScrollBarVisibility defaultOwnerScrollBarVisibility = TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded;

        internal const TimelineViewColumnSizing defaultColumnSizing = TimelineViewColumnSizing.Header;
        internal const TimelineViewColumnAutoSizing defaultColumnAutoSizing = TimelineViewColumnAutoSizing.PrimaryIntervalOnly;
        private const TimelineViewOwnerSizing defaultOwnerSizing = TimelineViewOwnerSizing.HeaderOrRow;
        /// <summary>
        /// Default minimum height, in pixels, a row can be resized to.
        /// </summary>
        private const int defaultActualMinimumRowResizeHeight = 20;
        /// <summary>
        /// Default minimum width, in pixels, a column can be resized to.
        /// </summary>
        internal const int defaultActualMinimumColumnResizeWidth = 20;
        private const TimelineViewActivityScrollButtonVisibility defaultActivityScrollButtonVisibility = TimelineViewActivityScrollButtonVisibility.Show;

        private const bool defaultAutoAppointmentCreate = true;
        private const bool defaultAutoAppointmentDialog = true;
        private const bool defaultAllowAppointmentResize = true;

        #endregion // Consts

        #region Fields

        private UltraLicense license;
        private UltraTimelineViewUIElement controlElement;
        private TimelineViewEventManager eventManager;
        private TimelineViewAppearanceManager appearanceManager;
        private TimelineViewMetrics metrics;
        private DateTimeIntervalsCollectionBase visibleIntervals;
        private UltraTimelineViewKeyActionMappings keyActionMappings;
        private Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification.TimelineViewUIActionNotifier uIActionNotifier;
        private TimelineViewScrollManager scrollManager;
        private AppearanceHolder[] appearanceHolders;
        private TimelineViewAppointmentVisibility appointmentVisibility;
        private TimelineViewActivityToolTipVisibility appointmentToolTipVisibility;
        private TimelineViewColumnScrollBarVisibility columnScrollBarVisibility;
        private int columnWidth;
        private TimelineViewActivityToolTipVisibility holidayToolTipVisibility;
        private TimelineViewOwnerGroupingStyle ownerGroupingStyle;
        private DefaultableBoolean ownerHeadersVisible;
        private TextOrientationInfo ownerHeaderTextOrientation;
        private TextOrientationInfo defaultOwnerHeaderTextOrientation;
        private TimelineViewOwnerScrollBarVisibility ownerScrollBarVisibility;
        private int maximumOwnersInView;
        private int minimumColumnResizeWidth;
        private int minimumRowResizeHeight;
        private DateTimeInterval primaryInterval;
        private TimeInterval defaultPrimaryInterval;
        private DateTimeRange selectedDateTimeRange;
        private SelectionStrategyNone ownerSelectionStrategy;
        private Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings hScrollSettings;
        private SelectionStrategyContiguous timeSlotSelectionStrategy;
        private Infragistics.Win.UltraWinSchedule.TimelineView.SelectionManager selectionManager;
        private DefaultableBoolean synchronizeWithActiveDay;
        private Infragistics.Win.UltraWinSchedule.TimelineView.EmbeddableEditorManager embeddableEditorManager;
        private TimelineViewActivityScrollButtonVisibility activityScrollButtonVisibility;
        private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentResizingManager appointmentResizingManager;
        private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDragManager appointmentDragManager;
        private TabNavigation tabNavigation;
        /// <summary>
        /// Cached state used during tab navigation.
        /// </summary>
        private UltraTimelineView._TabNavigationCache tabNavigationCache;

        private bool autoAppointmentCreate = defaultAutoAppointmentCreate;
        private bool autoAppointmentDialog = defaultAutoAppointmentDialog;
        private TimelineViewColumnAutoSizing columnAutoSizing = defaultColumnAutoSizing;
        private Size? columnHeaderImageSize;
        private bool columnHeaderImageVisible = true;
        private TimelineViewColumnSizing columnSizing = defaultColumnSizing;
        private TimelineViewHolidayVisibility holidayVisibility = TimelineViewHolidayVisibility.ShowForUnassignedOwner;
        private Size? ownerHeaderImageSize;
        private bool ownerHeaderImageVisible = true;
        private TimeSpan minimumActivityDuration = TimeSpan.Zero;
        private TimelineViewOwnerSizing ownerSizing = defaultOwnerSizing;
        private TimeSpan? minimumAppointmentResizeDuration;

        #endregion // Fields

        #endregion Private/Internal Members

        #region Constructors

        /// <summary>
		/// Initializes a new UltraTimelineView instance.
		/// </summary>
		public UltraTimelineView()
		{
			// license checking
            //
			try
			{
				// License validation may throw FileNotFoundException; it is swallowed so the
				// control can still be constructed, leaving license null.
				license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTimelineView), this) 
					as UltraLicense;
			} 
			catch (System.IO.FileNotFoundException)
			{
			}

			// The control paints everything itself in WM_PAINT, so background erase is suppressed;
			// OptimizedDoubleBuffer stays off, which leaves buffering to the painting layer rather
			// than to the control styles.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,	true);
			this.SetStyle(ControlStyles.UserPaint,				true);
			this.SetStyle(ControlStyles.ResizeRedraw,			true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,	false);
			this.SetStyle(ControlStyles.StandardClick,			true);
			this.SetStyle(ControlStyles.StandardDoubleClick,	true);
		}

		#endregion // Constructors

        #region Base Class Overrides

        #region AccessibilityInstance

        private Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager accessibleObjectManager;

        /// <summary>
        /// Created on first access and kept for the life of the control.
        /// </summary>
        internal Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager AccessibleObjectManager
        {
            get
            {
                if (this.accessibleObjectManager == null)
                    this.accessibleObjectManager = new Infragistics.Win.UltraWinSchedule.TimelineView.Section508.AccessibleObjectManager(this);

                return this.accessibleObjectManager;
            }
        }

        /// <summary>
        /// Creates the accessible object for the control.
        /// </summary>
        /// <returns>The accessible object that represents the control.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UltraTimelineView.TimelineViewAccessibleObject(this);
        }

        internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            // Accessibility notifications need a live window handle; after disposal or before
            // handle creation they are dropped.
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

            // A Focus event is raised only while the control really holds focus, so clients are
            // never told focus moved to an element the user cannot reach.
            if (accEvent == AccessibleEvents.Focus && !this.Focused)
                return;

            base.AccessibilityNotifyClients(accEvent, childID);
        }

        #endregion //AccessibilityInstance

        #region ITimelineControl-implementation

        UltraScheduleControlBase ITimelineControl.Control
        {
            get { return this; }
        }

        UltraScheduleControlRoleBase ITimelineControl.ComponentRole
        {
            // Returns null when the component role is not an UltraTimelineViewRole.
            get { return base.ComponentRole as UltraTimelineViewRole; }
        }

        /// <summary>
        /// This method assumes the component role is an UltraTimelineViewRole; any other role gives
        /// a null reference here.
        /// </summary>
        UIRole ITimelineControl.GetRole(TimelineViewApplicationStylingRole roleId)
        {
            UltraTimelineViewRole timelineViewRole = base.ComponentRole as UltraTimelineViewRole;
            return timelineViewRole.GetRole(roleId);
        }

        UIRole ITimelineControl.GetRole(int roleId)
        {
            UltraTimelineViewRole timelineViewRole = base.ComponentRole as UltraTimelineViewRole;
            return timelineViewRole.GetRole(roleId);
        }

        UIRole ITimelineControl.ControlRole
        {
            get
            {
                UltraTimelineViewRole timelineViewRole = base.ComponentRole as UltraTimelineViewRole;
                return timelineViewRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);
            }
        }

        /// <summary>
        /// Only the main, column header, working hour and non-working hour appearances are merged
        /// here; any other id leaves appearance and props unchanged.
        /// </summary>
        void ITimelineControl.MergeAppearance(TimelineAppearance appearanceId, ref AppearanceData appearance, ref AppearancePropFlags props)
        {
            AppearanceBase sourceAppearance = null;

            switch (appearanceId)
            {
                case TimelineAppearance.Main:
                    // The Has check avoids reading the property, because the getter would create
                    // an empty appearance and make it serialize.
                    if (this.HasAppearance)
                        sourceAppearance = this.Appearance;
                    break;
                case TimelineAppearance.DateTimeIntervalColumnHeader:
                    if (this.HasColumnHeaderAppearance)
                        sourceAppearance = this.ColumnHeaderAppearance;
                    break;
                case TimelineAppearance.TimeSlotWorkingHour:
                    if (this.HasWorkingHourAppearance)
                        sourceAppearance = this.WorkingHourAppearance;
                    break;
                case TimelineAppearance.TimeSlotNonWorkingHour:
                    if (this.HasNonWorkingHourAppearance)
                        sourceAppearance = this.NonWorkingHourAppearance;
                    break;
            }

            if (sourceAppearance != null)
                sourceAppearance.MergeData(ref appearance, ref props);
        }

        UIElementBorderStyle ITimelineControl.BorderStyle
        {
            get { return this.BorderStyle; }
        }

        DateTimeInterval ITimelineControl.PrimaryInterval
        {
            get { return this.PrimaryInterval; }
        }

        DateTimeIntervalsCollection ITimelineControl.AdditionalIntervals
        {
            get { return this.AdditionalIntervals; }
        }

        DateTimeIntervalsCollectionBase ITimelineControl.VisibleIntervals
        {
            get { return this.VisibleIntervals; }
        }

        int ITimelineControl.ColumnWidthResolved
        {
            get { return this.ColumnWidthResolved; }
        }

        Size ITimelineControl.ColumnHeaderImageSizeResolved
        {
            get { return this.ColumnHeaderImageSizeResolved; }
        }

        bool ITimelineControl.SupportsDateTimeIntervalLabels
        {
            get { return true; }
        }

        ViewStyle ITimelineControl.ViewStyleResolved
        {
            get { return this.ViewStyleResolved; }
        }

        UltraCalendarInfo ITimelineControl.CalendarInfo
        {
            get { return this.CalendarInfo; }
        }

        UltraCalendarLook ITimelineControl.CalendarLook
        {
            get { return this.CalendarLook; }
        }

        TimelineControlAppearanceManagerBase ITimelineControl.AppearanceManager
        {
            get { return this.AppearanceManager; }
        }

        /// <summary>
        /// Dirtying is skipped with no handle or during disposal, since there are no elements to
        /// repaint then.
        /// </summary>
        void ITimelineControl.DirtyControlElement(bool invalidate)
        {
            if (this.IsHandleCreated && !this.IsDisposedOrDisposing)
                this.UIElement.DirtyChildElements(invalidate);
        }

        /// <summary>
        /// The Has check keeps the settings object from being created just to report that none
        /// exists; scrollSettings is null when false is returned.
        /// </summary>
        bool ITimelineControl.GetHorizontalScrollSettings(out Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings scrollSettings)
        {
            scrollSettings = null;

            bool hasScrollSettings = this.HasHorizontalScrollSettings;
            if (hasScrollSettings)
                scrollSettings = this.HorizontalScrollSettings;

            return hasScrollSettings;
        }

        TimelineMetricsBase ITimelineControl.Metrics
        {
            get { return this.Metrics; }
        }

        bool ITimelineControl.GetLogicalDayProperties(out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration)
        {
            return this.GetLogicalDayProperties(out logicalDayOffset, out logicalDayDuration);
        }

        TimelineScrollManagerBase ITimelineControl.ScrollManager
        {
            get { return this.ScrollManager; }
        }

        void ITimelineControl.RaiseColumnHeaderInitializing(ColumnHeaderInitializingEventArgs eventArgs)
        {
            this.EventManager.FireEvent(TimelineViewEventIds.ColumnHeaderInitializing, eventArgs);
        }

        bool ITimelineControl.OwnerHeadersVisibleResolved
        {
            get { return this.OwnerHeadersVisibleResolved; }
        }

        void ITimelineControl.ConfigureToolTipInfo(ref ToolTipInfo toolTipInfo, string toolTipText)
        {
            ConfigureToolTipInfo(this, ref toolTipInfo, toolTipText);
        }

        TimelineViewColumnSizing ITimelineControl.ColumnSizing
        {
            get { return this.ColumnSizing; }
        }

        int ITimelineControl.ColumnWidth
        {
            get { return this.ColumnWidth; }
            set { this.ColumnWidth = value; }
        }

        Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification.TimelineUIActionNotifierBase ITimelineControl.UIActionNotifier
        {
            get { return this.UIActionNotifier; }
        }

        int ITimelineControl.MinimumColumnResizeWidthResolved
        {
            get { return this.MinimumColumnResizeWidthResolved; }
        }

        TimelineViewColumnAutoSizing ITimelineControl.ColumnAutoSizingResolved
        {
            get { return this.ColumnAutoSizingResolved; }
        }

        void ITimelineControl.RaiseDateNavigationButtonClicked(DateNavigationButtonClickedEventArgs eventArgs)
        {
            this.EventManager.FireEvent(TimelineViewEventIds.DateNavigationButtonClicked, eventArgs);
        }

        Size ITimelineControl.ColumnHeaderTextPadding
        {
            get { return UltraTimelineView.ColumnHeaderTextPadding; }
        }

        Size ITimelineControl.HeaderImagePadding
        {
            get { return UltraTimelineView.HeaderImagePadding; }
        }

        /// <summary>
        /// Returning null tells the timeline to use its own header text format rather than a
        /// control default.
        /// </summary>
        TimelineViewHeaderTextFormatStyle? ITimelineControl.DefaultHeaderTextFormatStyle
        {
            get { return null; }
        }

        #endregion // ITimelineControl-implementation

        #region About

        [LocalizedDescription("LD_UltraDayView_P_About")]
        [LocalizedCategory("LC_Design")]
        [DesignOnly(true), 
        EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ParenthesizePropertyName(true),
        Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]		
		public object About
        {
			// This property only hosts the design-time About editor; it holds no value.
			get { return null; }
		}
		#endregion About

        #region IUltraLicensedComponent-implementation
        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return license; }
		}
		#endregion IUltraLicensedComponent-implementation

        #region Properties

        #region Protected

        #region ControlUIElement

        /// <summary>
        /// The root UI element is created on first use and then reused.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.controlElement == null)
                {
                    this.controlElement
                        = new UltraTimelineViewUIElement(this);
                }

                return this.controlElement;
            }
        }
        #endregion ControlUIElement

        #region ControlAreaRole

        /// <summary>
        /// Gets the <see cref="UIRole"/> for the control area.
        /// </summary>
        /// <returns>The <b>UIRole</b> that represents the control's main appearance.</returns>
        protected internal override Infragistics.Win.AppStyling.UIRole ControlAreaRole
        {
            get
            {
                UltraTimelineViewRole timelineViewRole = this.ComponentRole as UltraTimelineViewRole;
                return timelineViewRole.GetRole(TimelineViewApplicationStylingRole.TimelineViewControlArea);
            }
        }
        
        #endregion ControlAreaRole

        #endregion Protected

        #region Public

        #region ActiveOwner

        private Owner activeOwner;

        /// <summary>
        /// Returns or sets the active owner of the timeline view. Setting the active owner 
        /// will clear the current selection if there is one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Owner ActiveOwner
        {
            get
            {
                return this.activeOwner;
            }

            set
            {
                this.SetActiveOwnerHelper(value,
                    UIAction.CodeExecution,
                    DefaultableBoolean.True,
                    true,
                    true);
            }
        }

        /// <summary>
        /// Helper method for setting the active owner
        /// </summary>
        /// <returns><b>True</b> if the active owner was set successfully, otherwise <b>False</b>.</returns>
        internal bool SetActiveOwnerHelper
			(
				Owner owner, 
                UIAction uiAction,
                DefaultableBoolean clearSelectedActivities, 
                bool clearSelectedDateTimeRange, 
                bool notify)
        {
            // Setting the same owner again is a no-op that still reports success; no events are
            // fired and the selection is kept.
            if (this.activeOwner != owner)
            {
                UltraCalendarInfo ci = this.CalendarInfo;
                ActiveOwnerChangingEventArgs changingArgs 
                    = new ActiveOwnerChangingEventArgs(owner, uiAction);
                
                // Default is read as true here, so only an explicit False keeps the selected
                // appointments and holidays.
                changingArgs.ClearSelectedActivities = clearSelectedActivities != DefaultableBoolean.False;
                changingArgs.ClearSelectedDateTimeRange = clearSelectedDateTimeRange;

                // Handlers of ActiveOwnerChanging may cancel the change or alter both Clear flags;
                // the values read after this call, not the arguments, decide what happens.
                this.EventManager.FireEvent(TimelineViewEventIds.ActiveOwnerChanging, changingArgs);

                // On cancel the active owner, the selection and the display stay exactly as they
                // were, and the caller gets false.
                if (changingArgs.Cancel)
                    return false;

                // The owner is stored before the selections are cleared and the Changed event
                // fires, so handlers of those steps already see the new owner.
                this.activeOwner = owner;

                if (changingArgs.ClearSelectedActivities)
                {
                    ci.SelectedAppointments.Clear();
                    ci.SelectedHolidays.Clear();
                }

                bool clearSelectedDateTimes = changingArgs.ClearSelectedDateTimeRange;
                if (clearSelectedDateTimes)
                    ClearSelectedDateTimeRange(true, uiAction);
                
                this.UIElement.DirtyChildElements(true);

                // The Changed event carries the stored owner and fires after the elements are
                // dirtied, so handlers run against a layout marked for repaint.
                this.EventManager.FireEvent(TimelineViewEventIds.ActiveOwnerChanged, new ActiveOwnerChangedEventArgs(this.activeOwner, uiAction));

                // Callers that pass notify false skip the property-change notification.
                if (notify)
                    this.NotifyPropChange(PropertyIds.ActiveOwner);
			}

			return true;
        }
        #endregion ActiveOwner

        #region ActiveOwnerHeaderAppearance

        /// <summary>
        /// Returns a arance object that allows the default active owner header appearance characteristics to be set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Accessing this property automatically creates a new appearance object. As a result, ShouldSerialize will return true, 
        /// even if no properties were set on the object.</p>
        /// </remarks>
        /// <seealso cref="HasActiveOwnerHeaderAppearance"/>
        [LocalizedDescription("LD_UltraTimelineView_ActiveOwnerHeaderAppearance")]
        [LocalizedCategory("LC_Owners")]
        public AppearanceBase ActiveOwnerHeaderAppearance
        {
            get
            {
                return this.GetAppearance(ActiveOwnerHeaderAppearanceIndex);
            }
            set
            {
                // SetAppearance decides whether a change happened; the notification is sent only
                // when it returns true.
                bool disposeOfObject = this.SetAppearance(ActiveOwnerHeaderAppearanceIndex, value);

                if (disposeOfObject)
                    this.NotifyPropChange(TimelineViewPropertyIds.ActiveOwnerHeaderAppearance);
            }
        }

        /// <summary>
        /// Returns true if appearance has been created for this object.
        /// </summary>
        /// <seealso cref="ActiveOwnerHeaderAppearance"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasActiveOwnerHeaderAppearance
        {
            get
            {
                return this.GetHasAppearance(ActiveOwnerHeaderAppearanceIndex);
            }
        }

        /// <summary>
        /// Used by WFC to determine whether the ActiveOwnerHeaderAppearance property should be persisted.
        /// </summary>
        /// <seealso cref="ActiveOwnerHeaderAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeActiveOwnerHeaderAppearance()
        {
            return this.GetShouldSerializeAppearance(ActiveOwnerHeaderAppearanceIndex);
        }
        
        /// <summary>
        /// Resets the <see cref="ActiveOwnerHeaderAppearance"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActiveOwnerHeaderAppearance()
        {
            this.ResetAppearance(ActiveOwnerHeaderAppearanceIndex);
        }
        #endregion ActiveOwnerHeaderAppearance

        #region AdditionalIntervals

        /// <summary>
        /// Created on first access; ShouldSerialize and Reset work without creating it.
        /// </summary>
        private DateTimeIntervalsCollection additionalIntervals;

        /// <summary>
        /// Returns the collection of additional intervals.
        /// </summary>
        [LocalizedDescription("LD_UltraTimelineView_AdditionalIntervals")]
        [LocalizedCategory("LC_DateTimeInterval")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.AdditionalIntervalsUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.Design.AdditionalIntervalsTypeConverter))]
        public DateTimeIntervalsCollection AdditionalIntervals
        {
            get
            {
                if (this.additionalIntervals == null)
                {
                    // The change handler is hooked up once at creation so that edits to the
                    // intervals reach the control.
                    this.additionalIntervals = new DateTimeIntervalsCollection(this);
                    this.additionalIntervals.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.additionalIntervals;
            }
        }

        /// <summary>
        /// Returns true if this property is not empty.
        /// </summary>
        /// <returns>True if this property is not empty.</returns>
        protected bool ShouldSerializeAdditionalIntervals()
        {
            // A collection that was never accessed is not serialized.
            return this.additionalIntervals != null && this.additionalIntervals.ShouldSerialize();
        }

        /// <summary>
        /// Sets the property to its default (empty) value.
        /// </summary>
        public void ResetAdditionalIntervals()
        {
            if (this.additionalIntervals != null)
                this.additionalIntervals.Reset();
        }

        #endregion AdditionalIntervals

        #region AlignActivityWithPrimaryInterval

        /// <summary>
        /// Default resolves to false in AlignActivityWithPrimaryIntervalResolved.
        /// </summary>
        private DefaultableBoolean alignActivityWithPrimaryInterval = DefaultableBoolean.Default;
        
        /// <summary>
        /// Returns or sets whether activity should be aligned with the primary interval when there are multiple intervals.
        /// </summary>
        /// <remarks>
        /// <p class="body">If there are multiple intervals and activity should be displayed where it overlaps those intervals, this property should be set to <b>True</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_AlignActivityWithPrimaryInterval")]
        public DefaultableBoolean AlignActivityWithPrimaryInterval
        {
            get
            { 
                return this.alignActivityWithPrimaryInterval;
            }
            set
            {
                if (value != this.alignActivityWithPrimaryInterval)
                {
                    this.alignActivityWithPrimaryInterval = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.AlignActivityWithPrimaryInterval);
                }
            }		
        }

        /// <summary>
        /// Returns true if this property is not empty.
        /// </summary>
        /// <returns>True if this property is not empty.</returns>
        protected bool ShouldSerializeAlignActivityWithPrimaryInterval()
        {
            return this.alignActivityWithPrimaryInterval != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Sets the property to its default (empty) value.
        /// </summary>
        public void ResetAlignActivityWithPrimaryInterval()
        {
            this.AlignActivityWithPrimaryInterval = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns whether activity is aligned with the primary interval after resolving the property value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AlignActivityWithPrimaryIntervalResolved
        {
            get
            {
                // Only an explicit True aligns activity; Default and False both resolve to false.
                DefaultableBoolean value = this.AlignActivityWithPrimaryInterval;
                return value == DefaultableBoolean.True;
            }
        }
        #endregion AlignActivityWithPrimaryInterval

        #region Appearance

        /// <summary>
        /// Returns a arance object that allows the default timeline view appearance characteristics to be set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Accessing this property automatically creates a new appearance object. As a result, ShouldSerialize will return true, 
        /// even if no properties were set on the object.</p>
        /// </remarks>
        /// <seealso cref="HasAppearance"/>
        [LocalizedDescription("LD_UltraTimelineView_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                return this.GetAppearance(AppearanceIndex);
            }
            set
            {
                bool disposeOfObject = this.SetAppearance(AppearanceIndex, value);

                if (disposeOfObject)
                    this.NotifyPropChange(TimelineViewPropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Returns true if appearance has been created for this object.
        /// </summary>
        /// <seealso cref="Appearance"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                return this.GetHasAppearance(AppearanceIndex);
            }
        }

        /// <summary>
        /// Used by WFC to determine whether the Appearance property should be persisted.
        /// </summary>
        /// <seealso cref="Appearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance()
        {
            return this.GetShouldSerializeAppearance(AppearanceIndex);
        }
        
        /// <summary>
        /// Resets the <see cref="Appearance"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            this.ResetAppearance(AppearanceIndex);
        }

        #endregion // Appearance

        #region ActivityHeight
        
        /// <summary>
        /// Zero means the height comes from Metrics; any other value is used as set, with no range
        /// check here.
        /// </summary>
        private int activityHeight = 0;

        /// <summary>
        /// Returns or sets a specific height for the appointments in the grid. If zero is specified, the control will automatically calculate an appropriate height.
        /// </summary>
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_ActivityHeight")]
        public int ActivityHeight
        {
            get
            {
                return this.activityHeight;
            }
            set
            {
                // Setting the current value again sends no notification.
                if (value != this.activityHeight)
                {
                    this.activityHeight = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.ActivityHeight);
                }
            }
        }
        /// <summary>
        /// Returns true if this property is not empty.
        /// </summary>
        /// <returns>True if this property is not empty.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeActivityHeight()
        {
            return this.activityHeight != 0;
        }

        /// <summary>
        /// Resets the property to its default (empty) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetActivityHeight()
        {
            this.ActivityHeight = 0;
        }

        /// <summary>
        /// Returns the resolved height of activities.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActivityHeightResolved
        {
            get
            {
                // Example: with ActivityHeight 0 the metrics height is returned; with 24 the
                // result is 24.
                if (this.activityHeight == 0)
                {
                    return Metrics.ActivityHeight;
                }

                return this.activityHeight;
            }
        }

        #endregion //ActivityHeight

        #region AllowAppointmentResize

        private bool allowAppointmentResize = defaultAllowAppointmentResize;
        /// <summary>
        /// Returns or sets whether appoinments can be resized using user interface gestures.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is set to <b>false</b>, end users cannot resize activity with mouse movements.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTimelineView_AllowAppointmentResize")]
        [LocalizedCategory("LC_UserInteraction")]
        public bool AllowAppointmentResize
        {
            get
            { 
                return this.allowAppointmentResize;
            }
            set
            {
                if (value != this.allowAppointmentResize)
                {
                    this.allowAppointmentResize = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.AllowAppointmentResize);
                }
            }		
        }
        /// <summary>
        /// Returns true if this property is not empty.
        /// </summary>
        /// <returns>True if this property is not empty.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAllowAppointmentResize()
        {
            return this.allowAppointmentResize != defaultAllowAppointmentResize;
        }

        /// <summary>
        /// Resets the property to its default (empty) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowAppointmentResize()
        {
            this.AllowAppointmentResize = defaultAllowAppointmentResize;
        }
        #endregion // AllowAppointmentResize

        #region AppointmentDragMode
      
        private TimelineViewAppointmentDragMode appointmentDragMode = TimelineViewAppointmentDragMode.Default;
        /// <summary>
        /// Indicates whether appointments can be dragged or how dragging is managed across owners.
        /// </summary>
        /// <remarks>
        /// <p class="body">When appointments are dragged across rows, they can cause a resource related problem when trying to relate the activity to an owner. The <see cref="AppointmentDragMode"/> determines how this is resolved. For owner based activity, appointments are limited to being dragged within the same row in the 
        /// timeline. For appointments not limited to owners, activity remains in the same row in which it was originally dragged until the user has dragged down to another row and drops the activity in the new row.
        /// In this mode, the user can move the activity back to its original row just by dragging back into the row or can drag to another row. This behavior avoids an unexpected jump from one row to another.</p>
        /// <seealso cref="TimelineViewAppointmentDragMode"/>
        /// </remarks>
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_AppointmentDragMode")]
        public TimelineViewAppointmentDragMode AppointmentDragMode
        {
            get
            { 
                return this.appointmentDragMode;
            }
            set
            {
                if (value != this.appointmentDragMode)
                {
                    this.appointmentDragMode = value;
                    this.NotifyPropChange(TimelineViewPropertyIds.AppointmentDragMode);
                }
            }		
        }

        /// <summary>
        /// Returns true if this property is not empty.
        /// </summary>
        /// <returns>True if this property is not empty.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppointmentDragMode()
        {
            return this.appointmentDragMode != TimelineViewAppointmentDragMode.Default;
        }

        /// <summary>
        /// Resets the property to its default (empty) value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppointmentDragMode()
        {
            this.AppointmentDragMode = TimelineViewAppointmentDragMode.Default;
        }

        /// <summary>
        /// Returns the AppointmentDragMode after resolving with the default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimelineViewAppointmentDragMode AppointmentDragModeResolved
        {
            get
            {
                // Default resolves to AcrossOwners, so dragging is allowed unless NotAllowed is
                // set explicitly.
                if ( this.appointmentDragMode == TimelineViewAppointmentDragMode.Default )
                    return TimelineViewAppointmentDragMode.AcrossOwners;
                return this.appointmentDragMode;
            }
        }

        /// <summary>
        /// Dragging is off only for NotAllowed; Default counts as allowed.
        /// </summary>
        internal bool AllowAppointmentDrag
        {
            get
            {
                return this.AppointmentDragModeResolved != TimelineViewAppointmentDragMode.NotAllowed;
            }
        }
        #endregion // AppointmentDragMode

        #region AppointmentDisplaySettings

        
        /// <summary>
        /// Created on first access; ShouldSerialize and Reset leave it null when it was never
        /// accessed.
        /// </summary>
        private Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings appointmentDisplaySettings;

        /// <summary>
        /// Returns the object that contains the settings related to the display of the appointment overlays in the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">The settings are used for activity that is dragged or resized. While the activity may be be associated with a calendar or appointment, the appointmentDisplaySettings allow for alternate settings to be used fordragging and resizing.</p>
        /// <seealso cref="AppointmentDisplaySettings"/>
        /// </remarks>
        [LocalizedCategory("LC_Activity")]
        [LocalizedDescription("LD_UltraTimelineView_AppointmentDisplaySettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings AppointmentDisplaySettings
        {
            get
            {
                if (this.appointmentDisplaySettings == null)
                {
                    this.appointmentDisplaySettings = new Infragistics.Win.UltraWinSchedule.TimelineView.AppointmentDisplaySettings();
                    // The change handler is attached once at creation, so later edits to the
                    // settings reach the control.
                    this.appointmentDisplaySettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.appointmentDisplaySettings;

            }
        }

        /// <summary>
        /// Used by WFC to determine whether the AppointmentDisplaySettings property should be persisted.
        /// </summary>
        /// <returns>Returns a boolean indicating whether the <see cref="AppointmentDisplaySettings"/>  property should be persisted</returns>
        /// <seealso cref="ResetAppointmentDisplaySettings"/>
        /// <seealso cref="AppointmentDisplaySettings"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppointmentDisplaySettings()
        {
            return this.appointmentDisplaySettings != null && this.appointmentDisplaySettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="AppointmentDisplaySettings" /> property to its default value.
        /// </summary>
        /// <seealso cref="ResetAppointmentDisplaySettings"/>
        /// <seealso cref="AppointmentDisplaySettings"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppointmentDisplaySettings()
        {
            if (this.appointmentDisplaySettings != null)
            {
                this.appointmentDisplaySettings.Reset();
            }
        }

        #endregion // AppointmentDisplaySettings
        #endregion // Public
        #endregion // Properties
        #endregion // Base Class Overrides
    }

	#endregion // UltraTimelineView
}
