using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A component used to centrally configure the look and feel of various elements
	/// in the calendar control such as the selected day appearance.
	/// </summary>
	[ ToolboxBitmapAttribute( typeof( UltraCalendarInfo ), "ToolboxBitmaps.CLR2.UltraCalendarLook.png" ) ]
	[ ToolboxItemFilterAttribute("System.Windows.Forms", ToolboxItemFilterType.Allow) ]
	[ Designer("Infragistics.Win.UltraWinSchedule.UltraCalendarLookDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb") ]
	[ DefaultEvent("CalendarLookChanged") ]
	[ DefaultProperty("DayAppearance") ]
	[ LicenseProvider( typeof( UltraLicenseProvider ) ) ]
	[ UltraLicenseAttribute( "UltraCalendarLook" ) ]
	[ LocalizedDescription("LD_UltraCalendarLook") ]
	public partial class UltraCalendarLook : System.ComponentModel.Component, IUltraLicensedComponent, IPersistComponentSettings
	{
		#region Serialization Constants

		/// <summary>
		/// These names label the members they are called after. Keep each value unchanged wherever
		/// it identifies an already stored entry.
		/// </summary>
		internal const string serializeAppearances						= "Appearances";
		internal const string serializeCalendarLookStreamer				= "CalendarLookStreamer";
		internal const string serializeTag								= "Tag";
		internal const string serializeScrollBarLook						= "ScrollBarLook";
		internal const string serializeDaysOfWeekLook					= "DaysOfWeekLook";
		internal const string serializeDaysOfMonthLook					= "DaysOfMonthLook";
		internal const string serializeDaysOfYearLook					= "DaysOfYearLook";
		internal const string serializeMonthsOfYearLook					= "MonthsOfYearLook";
		internal const string serializeWeeksOfYearLook					= "WeeksOfYearLook";

		#endregion // Serialization Constants
		
		#region Private Members

		private UltraLicense								license;

		private AppearancesCollection						appearances = null;

		private object										tagValue = null;
		/// <summary>
		/// This holds the per-index storage behind the Get/Set/Has/Reset/ShouldSerializeAppearance
		/// helpers. It starts out null.
		/// </summary>
		private AppearanceHolder[]							appearanceHolders = null;
		private CalendarLookEventManager					eventManager = null;



		/// <summary>
		/// This flag is set while deserialized properties are being applied.
		/// </summary>
		private bool										loadingDeserializedProps = false;

		private DaysOfMonthLookCollection					daysOfMonthLook = null;
		private DaysOfYearLookCollection					daysOfYearLook = null;
		private DaysOfWeekLookCollection					daysOfWeekLook = null;
		private MonthsOfYearLookCollection					monthsOfYearLook = null;
		private WeeksOfYearLookCollection					weeksOfYearLook = null;

		/// <summary>
		/// This stays null until it is first used.
		/// </summary>
		private Hashtable									yearLookHash = null;

		private ScrollBarLook								scrollbarLook = null;

		/// <summary>
		/// ViewStyle.None is the starting style until one is assigned.
		/// </summary>
		private ViewStyle									viewStyle = ViewStyle.None;

		private System.ComponentModel.IContainer			container = null;
		/// <summary>
		/// Settings are not saved by default. The format defaults to Soap, which matches the
		/// SoapFormatter import.
		/// </summary>
		private bool										saveSettings = false;
		private UltraCalendarLookApplicationSettings		settings = null;
		private SaveSettingsFormat							saveSettingsFormat = SaveSettingsFormat.Soap;

		private Outlook2007ColorSchemeCollection outlook2007ColorSchemeCollection;
		#endregion

		#region Disposal Members

		/// <summary>
		/// Indicates whether the component is in the process of being disposed.
		/// </summary>
		private bool isDisposing = false;

		/// <summary>
		/// Indicates whether the component has been completely destroyed.
		/// </summary>
		private bool isDisposed = false;

		#endregion // Disposal Members


		#region Events, Constructors
		

		/// <summary>
		/// These are the backing delegates for the CalendarLookChanged event and for sub-object
		/// change reporting. Both are null until they are first used.
		/// </summary>
		private CalendarLookChangedEventHandler de = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler
			subObjectPropChangeHandler = null;
		#endregion Events, Constructors
		
		
		#region Public

        #region Appearances

		/// <summary>
		/// Represents a collection of appearances that can be applied to various elements in the calendar control.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_Appearances") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				// The collection is created on first read, so a component whose Appearances were
				// never touched carries no collection at all. ShouldSerializeAppearances and
				// ResetAppearances depend on this: they test the field directly so that neither of
				// them forces the collection into existence.
				if (null == this.appearances)
				{
                    // The collection gets a null image list provider. This component offers no
                    // image list of its own for the collection.
                    IImageListProvider imageListProvider = null;
					this.appearances = new AppearancesCollection( imageListProvider );
					// Subscribing here is the only way changes made inside the collection reach
					// SubObjectPropChangeHandler. Any other place that assigns this field must
					// subscribe in the same way, or edits to those appearances go unreported.
					this.appearances.SubObjectPropChanged +=  this.SubObjectPropChangeHandler;
				}

				// Repeated reads return the same instance, and the subscription is made only once.
				return this.appearances;
			}
		}

		/// <summary>
		/// Returns True when the appearances should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAppearances()
		{
			// This reads the field rather than the Appearances property, because the getter would
			// allocate an empty collection just to answer the question. An empty collection is not
			// serialized, so an allocated collection with no entries persists nothing.
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Resets the appearances back to their default settings.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearances()
		{
			// There is nothing to reset when the collection was never allocated. In that case no
			// change notification is raised.
			if (null != this.appearances)
			{
				// Unsubscribe before dropping the reference. Otherwise the discarded collection
				// keeps a handler pointing back at this component and can still report changes to
				// it.
				this.appearances.SubObjectPropChanged -=  this.SubObjectPropChangeHandler;
				// The next read of Appearances builds a new, empty collection, and that new
				// collection gets a fresh subscription.
				this.appearances = null;

				// This fires only when a collection was actually discarded. The null passes no
				// sub-object, and PropertyIds.Appearances names the property that changed.
				this.FireCalendarLookChangedHelper( null, PropertyIds.Appearances );
			}
		}

        #endregion // Appearances

        #region ActiveDayAppearance

		/// <summary>
		/// Gets or sets the appearance for days of the visible area when the mouse hovers over them.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_ActiveDayAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ActiveDayAppearance
		{
			get
			{
				// Every appearance property delegates to GetAppearance with its own
				// CalendarLookAppearanceIndex value. To add a new appearance, add an index and
				// repeat the same five members.
				return this.GetAppearance( CalendarLookAppearanceIndex.ActiveDay );
			}
			set
			{
				// The shared SetAppearance helper stores the value and handles any change
				// reporting, so this setter does nothing of its own.
				this.SetAppearance( CalendarLookAppearanceIndex.ActiveDay, value );
			}
		}
	
		/// <summary>
		/// Returns true when the ActiveDayAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveDayAppearance
		{
			get
			{
				// Use this property to check for the appearance without going through the getter.
				// The getter is meant to hand back an appearance object to modify.
				return this.HasAppearance( CalendarLookAppearanceIndex.ActiveDay );
			}
		}

		/// <summary>
		/// Returns true when the ActiveDayAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeActiveDayAppearance( )
		{
			// The designer calls this by naming convention to decide whether to write the
			// property. It goes through the shared helper, so its result follows the same rule for
			// every index.
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.ActiveDay );
		}

		/// <summary>
		/// Resets the ActiveDayAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveDayAppearance()
		{
			// The shared helper clears the stored appearance for this index. Any later read goes
			// through GetAppearance again.
			this.ResetAppearance( CalendarLookAppearanceIndex.ActiveDay );
		}

        #endregion // ActiveDayAppearance

        #region AllDayEventAppearance

		/// <summary>
		/// Gets or sets the default appearance used to display properties of AllDayEvent
		/// associated with a given day, which is not contained within a separate row.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AllDayEventAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AllDayEventAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.AllDayEvent );
			}
			set
			{
				// This uses the same shared setter, keyed by the AllDayEvent index.
				this.SetAppearance( CalendarLookAppearanceIndex.AllDayEvent, value );
			}
		}
	
		/// <summary>
		/// Returns true when the AllDayEventAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAllDayEventAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.AllDayEvent );
			}
		}

		/// <summary>
		/// Returns true when the AllDayEventAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAllDayEventAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AllDayEvent );
		}

		/// <summary>
		/// Resets the AllDayEventAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllDayEventAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.AllDayEvent );
		}

        #endregion // AllDayEventAppearance

        #region AlternateMonthAppearance

		/// <summary>
		/// Gets or sets the appearance of alternate months in the visible area of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AlternateMonthAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonth );
			}
			set
			{
				// This is keyed by AlternateMonth, which is separate from the AlternateMonthDay
				// and AlternateMonthHeader indexes that follow. Each of them is stored and reset
				// independently.
				this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonth, value );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAlternateMonthAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonth );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAlternateMonthAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonth );
		}

		/// <summary>
		/// Resets the AlternateMonthAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlternateMonthAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonth );
		}

        #endregion // AlternateMonthAppearance

        #region AlternateMonthDayAppearance

		/// <summary>
		/// Gets or sets the appearance of the days belonging to alternate months.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthDayAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AlternateMonthDayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
			}
			set
			{
				// This is separate from AlternateMonthAppearance, so setting one does not change
				// the other.
				this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay, value );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthDayAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAlternateMonthDayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthDayAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAlternateMonthDayAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
		}

		/// <summary>
		/// Resets the AlternateMonthDayAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlternateMonthDayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
		}

        #endregion // AlternateMonthDayAppearance

        #region AlternateMonthHeaderAppearance
        
        /// <summary>
		/// Gets or sets the appearance of the alternate month header area.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthHeaderAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AlternateMonthHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
			}
			set
			{
				// This is the header counterpart for alternate months. It is distinct from
				// AlternateMonthDayHeader.
				this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader, value );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthHeaderAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAlternateMonthHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthHeaderAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAlternateMonthHeaderAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
		}

		/// <summary>
		/// Resets the AlternateMonthHeaderAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlternateMonthHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
		}

        #endregion // AlternateMonthHeaderAppearance

        #region AppointmentAppearance

        /// <summary>
        /// Gets or sets the default appearance of a calendar appointment in the calendar control when the mouse is not hovering over it.
        /// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AppointmentAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AppointmentAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Appointment );
			}
			set
			{
				// This is the appearance for an appointment that is not hovered.
				// SelectedAppointmentAppearance is stored under its own index.
				this.SetAppearance( CalendarLookAppearanceIndex.Appointment, value );
			}
		}

		/// <summary>
		/// Returns true when the AppointmentAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAppointmentAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Appointment );
			}
		}

		/// <summary>
		/// Returns true when the AppointmentAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAppointmentAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Appointment );
		}

		/// <summary>
		/// Resets the AppointmentAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppointmentAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Appointment );
		}

        #endregion // AppointmentAppearance

        #region DayAppearance

        /// <summary>
		/// Gets or sets the default appearance of days of the visible area.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_DayAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Day );
			}
			set
			{
				// DayAppearance is the DefaultProperty of this component, so the property grid
				// selects it first.
				this.SetAppearance( CalendarLookAppearanceIndex.Day, value );
			}
		}

		/// <summary>
		/// Returns true when the DayAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Day );
			}
		}

		/// <summary>
		/// Returns true when the DayAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeDayAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Day );
		}

		/// <summary>
		/// Resets the DayAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Day );
		}

        #endregion // DayAppearance

        #region DayHeaderAppearance
        
        /// <summary>
		/// Gets or sets the default appearance for days in the DayView header.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_DayHeaderAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.DayHeader );
			}
			set
			{
				// This is stored apart from DayHeaderHotTracking and AlternateMonthDayHeader.
				this.SetAppearance( CalendarLookAppearanceIndex.DayHeader, value );
			}
		}

		/// <summary>
		/// Returns true when the DayHeaderAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDayHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.DayHeader );
			}
		}

		/// <summary>
		/// Returns true when the DayHeaderAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeDayHeaderAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayHeader );
		}

		/// <summary>
		/// Resets the DayHeaderAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.DayHeader );
		}

        #endregion // DayHeaderAppearance

        #region AlternateMonthDayHeaderAppearance

		/// <summary>
		/// Gets or sets the appearance of the day header for a day that belongs to the alternate month.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthDayHeaderAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase AlternateMonthDayHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
			}
			set
			{
				// This is the alternate-month variant of DayHeaderAppearance, and it is kept under
				// its own index.
				this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader, value );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthDayHeaderAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAlternateMonthDayHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
			}
		}

		/// <summary>
		/// Returns true when the AlternateMonthDayHeaderAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeAlternateMonthDayHeaderAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
		}

		/// <summary>
		/// Resets the AlternateMonthDayHeaderAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlternateMonthDayHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
		}

        #endregion // AlternateMonthDayHeaderAppearance

        #region DayHeaderHotTrackingAppearance

		/// <summary>
		/// Gets or sets the appearance for the dayheader when the mouse is positioned over it.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_DayHeaderHotTrackingAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayHeaderHotTrackingAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking );
			}
			set
			{
				// This is the hot-tracking appearance for day headers. It has its own index,
				// separate from DayHeader.
				this.SetAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking, value );
			}
		}

		/// <summary>
		/// Returns true when the DayHeaderHotTrackingAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDayHeaderHotTrackingAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking );
			}
		}

		/// <summary>
		/// Returns true when the DayHeaderHotTrackingAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeDayHeaderHotTrackingAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking );
		}

		/// <summary>
		/// Resets the DayHeaderHotTrackingAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayHeaderHotTrackingAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking );
		}

        #endregion // DayHeaderHotTrackingAppearance

        #region WeekHeaderHotTrackingAppearance

        /// <summary>
        /// Gets or sets the appearance for the week header when the mouse cursor is hovering over in WeekView.
        /// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_WeekHeaderHotTrackingAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase WeekHeaderHotTrackingAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking );
			}
			set
			{
				// This is the hot-tracking appearance for week headers. It is unrelated to the day
				// header indexes.
				this.SetAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking, value );
			}
		}

		/// <summary>
		/// Returns true when the WeekHeaderHotTrackingAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasWeekHeaderHotTrackingAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking );
			}
		}

		/// <summary>
		/// Returns true when the WeekHeaderHotTrackingAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeWeekHeaderHotTrackingAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking );
		}

		/// <summary>
		/// Resets the WeekHeaderHotTrackingAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWeekHeaderHotTrackingAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking );
		}

        #endregion // WeekHeaderHotTrackingAppearance

        #region DayOfWeekHeaderAppearance
        
        /// <summary>
		/// Gets or sets the default appearance of day of week display.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_DayOfWeekHeaderAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayOfWeekHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
			}
			set
			{
				// This is keyed by DayOfWeekHeader. It is distinct from DayHeader.
				this.SetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader, value );
			}
		}

		/// <summary>
		/// Returns true when the DayOfWeekHeaderAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDayOfWeekHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
			}
		}

		/// <summary>
		/// Returns true when the DayOfWeekHeaderAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeDayOfWeekHeaderAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
		}

		/// <summary>
		/// Resets the DayOfWeekHeaderAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayOfWeekHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
		}

        #endregion // DayOfWeekHeaderAppearance

		#region DayWithActivityAppearance
		/// <summary>
		/// Gets or sets the default appearance of days that have activity.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_DayWithActivityAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase DayWithActivityAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.DayWithActivity );
			}
			set
			{
				// This is keyed by DayWithActivity. Holiday has its own index.
				this.SetAppearance( CalendarLookAppearanceIndex.DayWithActivity, value );
			}
		}

		/// <summary>
		/// Returns true when the DayWithActivityAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDayWithActivityAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.DayWithActivity );
			}
		}

		/// <summary>
		/// Returns true when the DayWithActivityAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeDayWithActivityAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayWithActivity );
		}

		/// <summary>
		/// Resets the DayWithActivityAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayWithActivityAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.DayWithActivity );
		}
		#endregion


		#region HolidayAppearance

		/// <summary>
		/// Gets or sets the default appearance of a holiday in the calendar control.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_HolidayAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase HolidayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Holiday );
			}
			set
			{
				// This is keyed by Holiday.
				this.SetAppearance( CalendarLookAppearanceIndex.Holiday, value );
			}
		}

		/// <summary>
		/// Returns true when the HolidayAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasHolidayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Holiday );
			}
		}

		/// <summary>
		/// Returns true when the HolidayAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeHolidayAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Holiday );
		}

		/// <summary>
		/// Resets the HolidayAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHolidayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Holiday );
		}

        #endregion // HolidayAppearance

        #region MonthAppearance

		/// <summary>
		/// Gets or sets the default appearance of months in the visible area.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_MonthAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase MonthAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Month );
			}
			set
			{
				// This is keyed by Month. AlternateMonth is separate.
				this.SetAppearance( CalendarLookAppearanceIndex.Month, value );
			}
		}

		/// <summary>
		/// Returns true when the MonthAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasMonthAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Month );
			}
		}

		/// <summary>
		/// Returns true when the MonthAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeMonthAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Month );
		}

		/// <summary>
		/// Resets the MonthAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMonthAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Month );
		}

        #endregion // MonthAppearance

        #region MonthHeaderAppearance
        
        /// <summary>
		/// Gets or sets the default appearance of month headers in the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_MonthHeaderAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase MonthHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.MonthHeader );
			}
			set
			{
				// This is keyed by MonthHeader. AlternateMonthHeader is separate.
				this.SetAppearance( CalendarLookAppearanceIndex.MonthHeader, value );
			}
		}

		/// <summary>
		/// Returns true when the MonthHeaderAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasMonthHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.MonthHeader );
			}
		}

		/// <summary>
		/// Returns true when the MonthHeaderAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeMonthHeaderAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.MonthHeader );
		}

		/// <summary>
		/// Resets the MonthHeaderAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMonthHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.MonthHeader );
		}

        #endregion // MonthHeaderAppearance

        #region NoteAppearance

		/// <summary>
		/// Gets or sets the default appearance of a calendar note in the calendar control when the mouse is not hovering over it.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_NoteAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase NoteAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Note );
			}
			set
			{
				// This is the appearance for a note that is not hovered.
				this.SetAppearance( CalendarLookAppearanceIndex.Note, value );
			}
		}

		/// <summary>
		/// Returns true when the NoteAppearance has been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasNoteAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Note );
			}
		}

		/// <summary>
		/// Returns true when the NoteAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeNoteAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Note );
		}

		/// <summary>
		/// Resets the NoteAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNoteAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Note );
		}

        #endregion // NoteAppearance

        #region SelectedAppointmentAppearance

		/// <summary>
		/// Gets or sets the appearance of a calendar appointment in the calendar control when the mouse is hovering over it.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_SelectedAppointmentAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SelectedAppointmentAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
			}
			set
			{
				// This is separate from AppointmentAppearance, so each can be reset on its own.
				this.SetAppearance( CalendarLookAppearanceIndex.SelectedAppointment, value );
			}
		}

		/// <summary>
		/// Returns true when the SelectedAppointmentAppearance has been allocated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppointmentAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
			}
		}

		/// <summary>
		/// Returns true when the SelectedAppointmentAppearance has been allocated.
		/// </summary>
		protected bool ShouldSerializeSelectedAppointmentAppearance( )
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
		}

		/// <summary>
		/// Resets the SelectedAppointmentAppearance to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedAppointmentAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
		}

        #endregion // SelectedAppointmentAppearance

        #region SelectedDayAppearance
        
        /// <summary>
		/// Gets or sets the appearance for selected days.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalendarLook_P_SelectedDayAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SelectedDayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.SelectedDay );
			}
			set
			{
				// This is keyed by SelectedDay. ActiveDay, the hover appearance, is stored
				// separately.
				this.SetAppearance( CalendarLookAppearanceIndex.SelectedDay, value );
			}
		}
        #endregion
        #endregion
    }
}
