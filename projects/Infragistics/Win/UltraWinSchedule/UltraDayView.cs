/*
 * Holds the state and event wiring for a day-view scheduling control built on
 * ControlWithActivityBase. The constructor checks a component license, sets Windows Forms paint
 * and click styles, and creates the all-day event manager. The fields that follow hold state
 * shared by the rest of the partial class: appearance holders, time slot and visible day
 * collections, selection anchors, drag and resize data, scrollbar state and layout preferences.
 * Each public event keeps its subscribers in the component's Events list under its own key. Each
 * protected virtual On method rejects a null argument, looks up that key and invokes whatever
 * delegate is stored there, and most events come in Before/After pairs around one operation.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A control capable of displaying a simple view of a day's appointments along with additional information.
	/// </summary>
	[UltraLicense( "UltraDayView" )]
	[ToolboxBitmap( typeof( UltraCalendarInfo ), "ToolboxBitmaps.CLR2.UltraDayView.png" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Designer( "Infragistics.Win.UltraWinSchedule.UltraDayViewDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[DefaultEvent( "BeforeTimeSlotSelectionChanged" )]
	[LocalizedDescription( "LD_UltraDayView" )]
	[DefaultProperty("TimeSlotInterval")]
	public partial class UltraDayView : ControlWithActivityBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
        #region Private Vars

        #region Constants

        /// <summary>
        /// Starting value for minimumColumnWidth, so every new instance begins with a minimum
        /// column width of 20 until that field is changed.
        /// </summary>
        private const Int32 DefaultMinimumColumnWidth = 20;

        private const int DRAG_SCROLL_AREA_WIDTH = 16;

        #endregion //Constants

        #region Infrastructure

        // For debugging purposes only.
        private bool debugging = false;

		/// <summary>
		/// Stays null in two cases: the constructor swallows a FileNotFoundException from
		/// validation, or the validated license is not an UltraLicense, since the as cast then
		/// yields null. The explicit IUltraLicensedComponent.License property returns whatever ends
		/// up here.
		/// </summary>
		private UltraLicense					license = null;
		private DayView.UltraDayViewUIElement	mainElement;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		#endregion //Infrastructure

		#region Containers

		private AppearanceHolder						appearanceHolder;
		private AppearanceHolder						allDayEventAreaAppearanceHolder;
		private AppearanceHolder						editAppearanceHolder;
		private AppearanceHolder                        nonWorkingHourTimeSlotAppearanceHolder;
		private AppearanceHolder                        workingHourTimeSlotAppearanceHolder;
		private AppearanceHolder                        selectedVisibleDayAppearanceHolder;
		private AppearanceHolder                        selectedTimeSlotAppearanceHolder;
		private AppearanceHolder                        timeSlotDescriptorAppearanceHolder;
		private TimeSlotsCollection						timeSlots;
		private int										firstVisibleTimeSlotIndex = 0;
		private VisibleDaysCollection					visibleDays;
		private VisibleDaysCollection					selectedVisibleDays;
		private ScrollBarInfo							timeSlotScrollBar;
		private ScrollBarInfo							columnGroupScrollBar;
		private CalendarInfoChangedEventHandler			calendarInfoChangedEventHandler;

		#endregion //Containers

		#region General Variables

		private Color							idleTimeBarColor = Color.White;
		private Image							reminderImage = null;
		private Image							moreItemsUpImage = null;
		private Image							moreItemsDownImage = null;
		private bool							moreItemsImagesDirty;
		private bool							showMoreItemsUpIndicator = false;
		private bool							showMoreItemsDownIndicator = false;
		private TimeSlotInterval				timeSlotInterval = TimeSlotInterval.FifteenMinutes;
		private bool							autoAppointmentCreate = false;
		private Appointment						autoCreatedAppointment = null;
		private bool							autoAppointmentDialog = true;
		

		private DayViewEventManager				eventManager;
		private AllDayEventManager				allDayEventManager;
		private AppointmentResizeData			apptResizeData = null;
		private AppointmentDragData				appointmentDragData = null;
		/// <summary>
		/// Time slot selection state starts empty: the pivot, the last slot reached by dragging and
		/// the selected range are all null, and selectingTimeSlots is false.
		/// </summary>
		private SelectableTimeSlot				timeSlotPivot = null;
		private SelectableTimeSlot				lastTimeSlotSelectedViaDrag = null;
		private SelectedTimeSlotRange			selectedTimeSlotRange = null;
		private bool							selectingTimeSlots = false;

		/// <summary>
		/// The visible day, appointment and holiday anchors below also start null, so no anchor
		/// exists until some other member stores one.
		/// </summary>
		private VisibleDay						visibleDayPivot		= null;
		private VisibleDay						firstVisibleDaySelected	= null;
		private VisibleDay						lastVisibleDaySelected	= null;

		private Appointment						appointmentPivot	= null;
		private Holiday							holidayPivot		= null;


		private bool							selectAppointmentReceived;
		private bool							appointmentsWereDragged;
		private bool							doubleClickReceived;
		private bool							scrollbarVisible = true;

		private ToolTip							toolTip = null;
		private InPlaceApptEditManager			inPlaceApptEditManager;

		private UltraDayViewKeyActionMappings	keyActionMappings;

		private bool							selectedDaysChangeTriggeredInternally = false;

		private bool							hideTimeSlotDescriptorArea = false;

		private bool							initializing = false;

		private int								minimumVisibleTimeSlots;

		private bool							isInitializingComponent = false;

		/// <summary>
		/// Set once per instance from DateTime.Today, so it holds the construction date with a
		/// midnight time part. Nothing in this initializer refreshes it when the calendar day
		/// changes.
		/// </summary>
		internal DateTime						childElementsPositioningDate = DateTime.Today;

		/// <summary>
		/// Internal so other types in the assembly can read or set it; both this field and
		/// activityEnteringEditMode start null.
		/// </summary>
		internal IEditableActivity				editModeActivity = null;

		internal IEditableActivity				activityEnteringEditMode = null;

		/// <summary>
		/// Copied from the class's static default when the instance is built, so a later change to
		/// that static value does not reach instances that already exist.
		/// </summary>
		private ShowEditorButtons				showEditorButtons = UltraDayView.defaultShowEditorButtons;

		private Control							appointmentEditorControl = null;
		private bool							isInBeforeExitEditMode;
		private bool							additionalTimeZoneVisible;

		private Boolean                         cachedNeededTimeSlotScrollBar;
        private bool                            inNeedColumnGroupScrollBar;
		#endregion //General Variables

        #region New Layout Vars

		private string					additionalTimeZoneLabel = string.Empty;
        private string                  currentTimeZoneLabel = string.Empty;
		/// <summary>
		/// Starts at TimeSpan.Zero, an offset equal to UTC, alongside empty labels for both time
		/// zones.
		/// </summary>
		private TimeSpan				additionalTimeZoneUtcOffset = TimeSpan.Zero;
		
		
		private DefaultableBoolean      appointmentShadowVisible = DefaultableBoolean.Default;
		
		/// <summary>
		/// No timer is created here; the field stays null until other code assigns one.
		/// </summary>
		private System.Windows.Forms.Timer currentTimeIndicatorTimer = null;
		private DefaultableBoolean      currentTimeIndicatorVisible = DefaultableBoolean.Default;
		
		private int						groupScrollPosition = 0;
		private int						columnScrollPosition = 0;
		private int						maximumVisibleDays;

		private TimeSlotDescriptorLabelStyle	timeSlotDescriptorLabelStyle;
		private string						dayTextFormat = string.Empty;
		private int							minimumColumnWidth = DefaultMinimumColumnWidth;

		private Owner						activeOwner;
		private DefaultableBoolean			allowColumnResizing = DefaultableBoolean.Default;
		private DayViewColumnScrolling		columnScrolling;
		private DayViewGroupingStyle		groupingStyle;
		private InViewColumnsCollection		inViewColumns;
		private int							preferredInViewColumnCount = 0;
		private int							preferredInViewGroupCount = 0;
		private int							preferredColumnWidth = 0;
		private DefaultableBoolean			showOwnerHeader;
		private bool						showDayHeader = true;
		/// <summary>
		/// Both dirty flags start true while needColumnGroupScrollbar starts false. Any code that
		/// checks these flags before using the scrollbar metrics therefore finds them stale on
		/// first use.
		/// </summary>
		private bool                        timeSlotScrollbarMetricsDirty = true;
		private bool                        columnGroupScrollbarMetricsDirty = true;
		private bool                        needColumnGroupScrollbar = false;
		internal Infragistics.Win.UltraWinSchedule.DayView.AllDayEventResizeInfo allDayEventResizeInfo = null;
		private TimeSlotsCollection			timeSlotsAdditionalTimeZone;
		#endregion //New Layout Vars

        private DefaultableBoolean          showClickToAddIndicator = DefaultableBoolean.Default;
        private AllDayEventAreaScrolling    allDayEventAreaScrolling;
        private int                         allDayEventAreaPreferredMaxHeight = 0;

        private DayViewMetrics              metrics = null;

        /// <summary>
        /// Both sizes start at 0, which no System.Drawing font size can equal, so the first
        /// comparison against a measured size always finds a difference.
        /// </summary>
        private float                       printTimeSlotFontSize = 0;
        private float                       lastTimeSlotMeasureFontSize = 0;

        #region Scrollbar events

        private ScrollEventHandler scrollHandler = null;
        private System.EventHandler scrollValueChangedHandler = null;

        #endregion // Scrollbar events

        #endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Constructor for the UltraDayView.
		/// </summary>
		public UltraDayView()
		{
			// License validation runs before any style is set. Only a missing file is tolerated
			// here. Any other exception from LicenseManager.Validate, such as a LicenseException
			// for an invalid license, leaves the constructor, and no control is created.
			try 
			{
				// Validate returns a License; the as cast leaves the field null instead of
				// throwing when it is some other License type.
				license =	LicenseManager.Validate(typeof(UltraDayView), this) as UltraLicense;
			} 
			catch (System.IO.FileNotFoundException) 
			{
			}

			// AllPaintingInWmPaint together with UserPaint makes the control ignore WM_ERASEBKGND
			// and do all of its drawing in WM_PAINT. This avoids a separate background erase and
			// the flicker it causes.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// ResizeRedraw invalidates the whole client area on every resize. Width-dependent
			// layout is then repainted in full, not only the newly exposed strip.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Framework double buffering is off, so paint output goes straight to the screen; any
			// buffering has to come from the painting code itself.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
			// StandardClick lets the control raise Click. StandardDoubleClick only takes effect
			// while StandardClick is also true, so turning the first off would suppress
			// DoubleClick as well.
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);


			// Field initializers run before this constructor body, so this manager is created
			// after every field above has its starting value and after the license check and style
			// setup. It is given this control as its owner.
			this.allDayEventManager = new AllDayEventManager(this);
			
		}

		#endregion //Constructor

		#region Properties

			#region Public Properties

	
		#region About

		/// <summary>
		/// Show the about dialog.
		/// </summary>				
		[ EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]				
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraDayView_P_About")]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[LocalizedCategory("LC_Design")]
		public object About { get { return null; } }
		
		#endregion About

			#endregion // Public Properties

		#endregion // Properties

		#region IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License
		{
			// Returns null when the constructor swallowed a missing license file or when the
			// license found was not an UltraLicense.
			get { return this.license; }
		}

		#endregion  // IUltraLicensedComponent.License

		#region Events

		/// <summary>
		/// Occurs before an appointment is edited.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentEdited")]
		public event BeforeAppointmentEditedEventHandler BeforeAppointmentEdited
		{
			// Handlers go into the Component's EventHandlerList under this event's key, not into a
			// delegate field, so an event with no subscribers costs no storage per instance.
			// AddHandler combines with any delegate already under the key, so adding the same
			// handler twice makes it run twice.
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTEDITED, value); }
			// RemoveHandler removes one matching subscription; removing a handler that was never
			// added changes nothing.
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTEDITED, value); }
		}

		/// <summary>
		/// Occurs after an appointment has been edited.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentEdited")]
		public event AfterAppointmentEditedEventHandler AfterAppointmentEdited
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERAPPOINTMENTEDITED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERAPPOINTMENTEDITED, value); }
		}

		/// <summary>
		/// Occurs before appointments are moved.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentsMoved")]
		public event BeforeAppointmentsMovedEventHandler BeforeAppointmentsMoved
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTSMOVED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTSMOVED, value); }
		}

		/// <summary>
		/// Occurs after appointments have been moved.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentsMoved")]
		public event AfterAppointmentsMovedEventHandler AfterAppointmentsMoved
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERAPPOINTMENTSMOVED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERAPPOINTMENTSMOVED, value); }
		}

		/// <summary>
		/// Occurs before an appointment is resized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentResized")]
		public event BeforeAppointmentResizedEventHandler BeforeAppointmentResized
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTRESIZED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTRESIZED, value); }
		}

		/// <summary>
		/// Occurs after an appointment has been resized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentResized")]
		public event AfterAppointmentResizedEventHandler AfterAppointmentResized
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERAPPOINTMENTRESIZED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERAPPOINTMENTRESIZED, value); }
		}

		/// <summary>
		/// Occurs before the time slot selection changes.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeTimeSlotSelectionChanged")]
		public event BeforeTimeSlotSelectionChangedEventHandler BeforeTimeSlotSelectionChanged
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFORETIMESLOTSELECTIONCHANGED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFORETIMESLOTSELECTIONCHANGED, value); }
		}

		/// <summary>
		/// Occurs after the time slot selection has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterTimeSlotSelectionChanged")]
		public event AfterTimeSlotSelectionChangedEventHandler AfterTimeSlotSelectionChanged
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERTIMESLOTSELECTIONCHANGED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERTIMESLOTSELECTIONCHANGED, value); }
		}

		/// <summary>
		/// Occurs before a tooltip showing information about an appointment is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentToolTipDisplayed")]
		public event BeforeAppointmentToolTipDisplayedEventHandler BeforeAppointmentToolTipDisplayed
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTTOOLTIPDISPLAYED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTTOOLTIPDISPLAYED, value); }
		}

        /// <summary>
        /// Occurs before a tooltip showing information about a holiday is displayed.
        /// </summary>		
        [LocalizedDescription("LD_UltraDayView_E_BeforeHolidayToolTipDisplayed")]
        public event BeforeHolidayToolTipDisplayedEventHandler BeforeHolidayToolTipDisplayed
        {
            // Same keyed storage as the other events, written across braces. The key here must
            // match the one OnBeforeHolidayToolTipDisplayed reads, or handlers added here never
            // run.
            add
            {
                // add the handler to the collection
                base.Events.AddHandler(UltraDayView.EVENT_BEFOREHOLIDAYTOOLTIPDISPLAYED, value);

            }
            remove
            {
                base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREHOLIDAYTOOLTIPDISPLAYED, value);
            }
        }

		/// <summary>
		/// Occurs before appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentsDeleted")]
		public event BeforeAppointmentsDeletedEventHandler BeforeAppointmentsDeleted
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTSDELETED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREAPPOINTMENTSDELETED, value); }
		}

		/// <summary>
		/// Occurs after appointments have been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentsDeleted")]
		public event AfterAppointmentsDeletedEventHandler AfterAppointmentsDeleted
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERAPPOINTMENTSDELETED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERAPPOINTMENTSDELETED, value); }
		}

		/// <summary>
		/// Occurs before the control scrolls.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeScroll")]
		public event BeforeDayViewScrollEventHandler BeforeScroll
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFORESCROLL, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFORESCROLL, value); }
		}

		/// <summary>
		/// Occurs after the control has scrolled.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterScroll")]
		public event AfterDayViewScrollEventHandler AfterScroll
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERSCROLL, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERSCROLL, value); }
		}

		/// <summary>
		/// Occurs when a visible day is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_InitializeVisibleDay")]
		public event InitializeVisibleDayEventHandler InitializeVisibleDay
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_INITIALIZEVISIBLEDAY, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_INITIALIZEVISIBLEDAY, value); }
		}

		/// <summary>
		/// Occurs before the active owner changes.
		/// </summary>
		[LocalizedDescription("LD_E_BeforeActiveOwnerChanged")]
		public event BeforeActiveOwnerChangedEventHandler BeforeActiveOwnerChanged
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREACTIVEOWNERCHANGED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREACTIVEOWNERCHANGED, value); }
		}

		/// <summary>
		/// Occurs after the active owner has changed.
		/// </summary>
		[LocalizedDescription("LD_E_AfterActiveOwnerChanged")]
		public event AfterActiveOwnerChangedEventHandler AfterActiveOwnerChanged
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERACTIVEOWNERCHANGED, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERACTIVEOWNERCHANGED, value); }
		}

		/// <summary>
		/// Occurs after an action has been performed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterPerformAction")]
		public event AfterDayViewPerformActionEventHandler AfterPerformAction
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_AFTERPERFORMACTION, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_AFTERPERFORMACTION, value); }
		}

		/// <summary>
		/// Occurs before an action is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforePerformAction")]
		public event BeforeDayViewPerformActionEventHandler BeforePerformAction
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_BEFOREPERFORMACTION, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_BEFOREPERFORMACTION, value); }
		}

		/// <summary>
		/// Occurs when dragging appointments has completed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AppointmentsDragComplete")]
		public event AppointmentsDragCompleteEventHandler AppointmentsDragComplete
		{
			add { base.Events.AddHandler(UltraDayView.EVENT_APPOINTMENTSDRAGCOMPLETE, value); }
			remove { base.Events.RemoveHandler(UltraDayView.EVENT_APPOINTMENTSDRAGCOMPLETE, value); }
		}

		#endregion // Events

		#region Data

		#region Update Appointment Attributes

		/// <summary>
		/// Raises the BeforeAppointmentEdited event.
		/// </summary>
		protected virtual void OnBeforeAppointmentEdited(CancelableAppointmentEventArgs e)
		{
			// A null argument is rejected before the lookup, even when nobody has subscribed. The
			// first localized string is passed as the parameter name and the second as the
			// exception message.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138"));
            
			// Events[key] returns the combined delegate stored by the add accessor, or null when
			// nothing is subscribed or every handler has been removed. The cast relies on that key
			// holding only this delegate type.
			BeforeAppointmentEditedEventHandler handler = (BeforeAppointmentEditedEventHandler)this.Events[UltraDayView.EVENT_BEFOREAPPOINTMENTEDITED];

			// Invoking the multicast delegate runs each subscriber in subscription order on the
			// calling thread. If one throws, later subscribers are skipped and the exception
			// reaches whoever called this method.
			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterAppointmentEdited event.
		/// </summary>
		protected virtual void OnAfterAppointmentEdited(AppointmentEventArgs e)
		{
			// An override must call this base method for AfterAppointmentEdited subscribers to be
			// notified; the null check also runs only through the base method.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_61"));
            
			AfterAppointmentEditedEventHandler handler = (AfterAppointmentEditedEventHandler)this.Events[UltraDayView.EVENT_AFTERAPPOINTMENTEDITED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeAppointmentsMoved event.
		/// </summary>
		protected virtual void OnBeforeAppointmentsMoved(CancelableAppointmentsEventArgs e)
		{
			// Handlers receive the caller's own argument object, so whatever state they set on it
			// is visible to the caller once this method returns.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_62"));
            
			BeforeAppointmentsMovedEventHandler handler = (BeforeAppointmentsMovedEventHandler)this.Events[UltraDayView.EVENT_BEFOREAPPOINTMENTSMOVED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterAppointmentsMoved event.
		/// </summary>
		protected virtual void OnAfterAppointmentsMoved(AfterAppointmentsMovedEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_63"));
            
			AfterAppointmentsMovedEventHandler handler = (AfterAppointmentsMovedEventHandler)this.Events[UltraDayView.EVENT_AFTERAPPOINTMENTSMOVED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforeAppointmentResized event.
		/// </summary>
		protected virtual void OnBeforeAppointmentResized(BeforeAppointmentResizedEventArgs e)
		{
			// The same argument object goes to every subscriber in turn, so a later handler sees
			// changes made by an earlier one.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_64"));
            
			BeforeAppointmentResizedEventHandler handler = (BeforeAppointmentResizedEventHandler)this.Events[UltraDayView.EVENT_BEFOREAPPOINTMENTRESIZED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterAppointmentResized event.
		/// </summary>
		protected virtual void OnAfterAppointmentResized(AppointmentEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_65"));
            
			AfterAppointmentResizedEventHandler handler = (AfterAppointmentResizedEventHandler)this.Events[UltraDayView.EVENT_AFTERAPPOINTMENTRESIZED];

			if (null != handler)
				handler(this, e);
		}

			#endregion //Update Appointment Attributes

			#region Time Slot Selection

		/// <summary>
		/// Raises the BeforeTimeSlotSelectionChanged event.
		/// </summary>
		protected virtual void OnBeforeTimeSlotSelectionChanged(BeforeTimeSlotSelectionChangedEventArgs e)
		{
			// Raised with its own argument type, while the matching After method takes plain
			// EventArgs, so only this side can hand data back to the caller.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_66"));
            
			BeforeTimeSlotSelectionChangedEventHandler handler = (BeforeTimeSlotSelectionChangedEventHandler)this.Events[UltraDayView.EVENT_BEFORETIMESLOTSELECTIONCHANGED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterTimeSlotSelectionChanged event.
		/// </summary>
		protected virtual void OnAfterTimeSlotSelectionChanged(EventArgs e)
		{
			// Plain EventArgs is enough, so a caller can pass EventArgs.Empty; only a null
			// reference throws.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_67"));
            
			AfterTimeSlotSelectionChangedEventHandler handler = (AfterTimeSlotSelectionChangedEventHandler)this.Events[UltraDayView.EVENT_AFTERTIMESLOTSELECTIONCHANGED];

			if (null != handler)
				handler(this, e);
		}
			#endregion //Time Slot Selection

			#region Tooltips

		/// <summary>
		/// Raises the BeforeAppointmentToolTipDisplayed event.
		/// </summary>
		protected virtual void OnBeforeAppointmentToolTipDisplayed(BeforeAppointmentToolTipDisplayedEventArgs e)
		{
			// Handlers run before the caller continues, so any change they make to the argument
			// object is in place when the caller reads it back.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_68"));
            
			BeforeAppointmentToolTipDisplayedEventHandler handler = (BeforeAppointmentToolTipDisplayedEventHandler)this.Events[UltraDayView.EVENT_BEFOREAPPOINTMENTTOOLTIPDISPLAYED];

			if (null != handler)
				handler(this, e);
		}

        /// <summary>
        /// Called when a tooltip displaying information about a holiday is about to be displayed
        /// </summary>
        /// <param name="e">A <see cref="BeforeHolidayToolTipDisplayedEventArgs"/> object that contains the event data.</param>
        protected virtual void OnBeforeHolidayToolTipDisplayed(BeforeHolidayToolTipDisplayedEventArgs e)
        {
            // Follows the same null check, lookup and invoke sequence as the appointment tooltip
            // method, under its own event key.
            if (null == e)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_68"));

            BeforeHolidayToolTipDisplayedEventHandler handler = (BeforeHolidayToolTipDisplayedEventHandler)this.Events[UltraDayView.EVENT_BEFOREHOLIDAYTOOLTIPDISPLAYED];

            if (null != handler)
                handler(this, e);
        }

			#endregion // Tooltips

			#region Appointment Deletion
		
		/// <summary>
		/// Raises the BeforeAppointmentsDeleted event.
		/// </summary>
		protected virtual void OnBeforeAppointmentsDeleted(BeforeAppointmentsDeletedEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_69"));
            
			BeforeAppointmentsDeletedEventHandler handler = (BeforeAppointmentsDeletedEventHandler)this.Events[UltraDayView.EVENT_BEFOREAPPOINTMENTSDELETED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterAppointmentsDeleted event.
		/// </summary>
		protected virtual void OnAfterAppointmentsDeleted(EventArgs e)
		{
			// Like the other After methods, this throws on null even though it only forwards the
			// argument. Callers with no data must still pass an instance such as EventArgs.Empty.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_70"));
            
			AfterAppointmentsDeletedEventHandler handler = (AfterAppointmentsDeletedEventHandler)this.Events[UltraDayView.EVENT_AFTERAPPOINTMENTSDELETED];

			if (null != handler)
				handler(this, e);
		}
			#endregion //Appointment Deletion

			#region Scrolling

		/// <summary>
		/// Raises the BeforeScroll event.
		/// </summary>
		protected virtual void OnBeforeScroll(BeforeDayViewScrollEventArgs e)
		{
			// Raising the scroll events changes no state on the control; any effect comes from the
			// handlers and from what the caller does with the arguments afterwards.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_71"));

			BeforeDayViewScrollEventHandler handler = (BeforeDayViewScrollEventHandler)this.Events[UltraDayView.EVENT_BEFORESCROLL];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterScroll event.
		/// </summary>
		protected virtual void OnAfterScroll(AfterDayViewScrollEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_72"));

			AfterDayViewScrollEventHandler handler = (AfterDayViewScrollEventHandler)this.Events[UltraDayView.EVENT_AFTERSCROLL];

			if (null != handler)
				handler(this, e);
		}

			#endregion // Scrolling

			#region Visible Days

		/// <summary>
		/// Raises the InitializeVisibleDay event.
		/// </summary>
		protected virtual void OnInitializeVisibleDay(VisibleDayEventArgs e)
		{
			// Uses the same keyed lookup as the other events; a handler runs here only if it was
			// added through InitializeVisibleDay.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_72"));

			InitializeVisibleDayEventHandler handler = (InitializeVisibleDayEventHandler)this.Events[UltraDayView.EVENT_INITIALIZEVISIBLEDAY];

			if (null != handler)
				handler(this, e);
		}

			#endregion // Visible Days

			#region Active Owner

		/// <summary>
		/// Raises the BeforeActiveOwnerChanged event.
		/// </summary>
		protected virtual void OnBeforeActiveOwnerChanged(BeforeActiveOwnerChangedEventArgs e)
		{
			// The single-string ArgumentNullException constructor treats the string as the
			// parameter name, so, unlike the earlier methods, no separate message is supplied.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			BeforeActiveOwnerChangedEventHandler handler = (BeforeActiveOwnerChangedEventHandler)this.Events[UltraDayView.EVENT_BEFOREACTIVEOWNERCHANGED];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the AfterActiveOwnerChanged event.
		/// </summary>
		protected virtual void OnAfterActiveOwnerChanged(AfterActiveOwnerChangedEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			AfterActiveOwnerChangedEventHandler handler = (AfterActiveOwnerChangedEventHandler)this.Events[UltraDayView.EVENT_AFTERACTIVEOWNERCHANGED];

			if (null != handler)
				handler(this, e);
		}

			#endregion // Active Owner

			#region Perform Action

		/// <summary>
		/// Raises the AfterPerformAction event.
		/// </summary>
		protected virtual void OnAfterPerformAction(AfterDayViewPerformActionEventArgs e)
		{
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			AfterDayViewPerformActionEventHandler handler = (AfterDayViewPerformActionEventHandler)this.Events[UltraDayView.EVENT_AFTERPERFORMACTION];

			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the BeforePerformAction event.
		/// </summary>
		protected virtual void OnBeforePerformAction(BeforeDayViewPerformActionEventArgs e)
		{
			// The Before and After perform-action methods are independent: raising one does not
			// raise the other, so the caller must call both in order around the action.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			BeforeDayViewPerformActionEventHandler handler = (BeforeDayViewPerformActionEventHandler)this.Events[UltraDayView.EVENT_BEFOREPERFORMACTION];

			if (null != handler)
				handler(this, e);
		}

			#endregion // Perform Action

			#region Appointment Drag & Drop

		/// <summary>
		/// Raises the AppointmentsDragComplete event.
		/// </summary>
		protected virtual void OnAppointmentsDragComplete(AppointmentsDragCompleteEventArgs e)
		{
			// Only the argument object is checked; when no handler is stored under the key, the
			// method returns without any effect.
			if(null == e)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			AppointmentsDragCompleteEventHandler handler = (AppointmentsDragCompleteEventHandler)this.Events[UltraDayView.EVENT_APPOINTMENTSDRAGCOMPLETE];

			if (null != handler)
				handler(this, e);
		}

			#endregion // Appointment Drag & Drop

		#endregion //Data
	}
}
