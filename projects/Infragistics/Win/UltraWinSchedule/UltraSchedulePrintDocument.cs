using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Runtime.CompilerServices;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule.Printing;
using Infragistics.Win.UltraWinSchedule.TimelineView;
namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraSchedulePrintDocument

    /// <summary>
    /// <p class="body">The <b>UltraSchedulePrintDocument</b> component allow an application to print out a calendar in a variety of convenient formats. It is a general purpose calendar printing component and not specifically designed to duplicate functionality with commercially available desktop organizers.
    /// </p>
    /// <p class="body">It is based on the <see cref="UltraPrintDocument"/> component so has very similar properties and behavior, especially in situations where the user wants the UltraSchedulePrintDocument to handle all aspects of print and print preview.</p>
    /// </summary>
    /// <remarks class="body">
    /// <p class="body">This component supports six distinct print styles that allows a user to vary what is printed depending on whether they want a daily, weekly, monthly, yearly, timeline or tri-fold. These print styles are defined in the <see cref="SchedulePrintStyle"/> enum. The print style is designated by setting the <see cref="PrintStyle"/> property to the enum member that designates which print style is to be used.</p>
    /// <p class="body">When the <see cref="PrintRange"/> property is set to something other than <b>Selection</b>, the user is expected to set the <see cref="StartDate"/> and <see cref="EndDate"/> properties to designate the beginning and ending dates to be printed.</p> 
    /// </remarks>
    /// <seealso cref="SchedulePrintStyle"/>
    /// <seealso cref="UltraSchedulePrintDocument.StartDate"/>
    /// <seealso cref="UltraSchedulePrintDocument.EndDate"/>
    /// <seealso cref="UltraSchedulePrintDocument.StartTime"/>
    /// <seealso cref="UltraSchedulePrintDocument.EndTime"/>
    /// <seealso cref="UltraSchedulePrintDocument.CalendarInfo"/>
    /// <seealso cref="UltraSchedulePrintDocument.CalendarLook"/>
    /// <seealso cref="SchedulePrintStyle.Daily"/>
    /// <seealso cref="SchedulePrintStyle.Weekly"/>
    /// <seealso cref="SchedulePrintStyle.Monthly"/>
    /// <seealso cref="SchedulePrintStyle.Yearly"/>
    /// <seealso cref="SchedulePrintStyle.TriFold"/>
    /// <seealso cref="SchedulePrintStyle.Timeline"/>
    
    [System.ComponentModel.DefaultProperty("PrintStyle")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Designer("Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocumentDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraSchedulePrintDocument.png")]
    [LocalizedDescription("LD_UltraSchedulePrintDocument")]
    [UltraLicense("UltraSchedulePrintDocument")]
    public class UltraSchedulePrintDocument : UltraPrintDocument, IUltraLicensedComponent, IUltraSchedulePrintDocument
    {
        #region Constants

        // IncludeBlankNotesArea is, by default, being set to false.
        //
        private const SchedulePrintRange     PrintRangeDefault                = SchedulePrintRange.Selection;
        private static readonly TimeSpan TimeDefault = new TimeSpan(0);
        /// <summary>
        /// The last minute of a day. Resolved start and end times are clamped to it, so a window
        /// ending at 24:00 prints through 23:59.
        /// </summary>
        private static readonly TimeSpan MaxDayViewTimeSlotTime = new TimeSpan(23, 59, 00);
        /// <summary>
        /// Inclusive upper bound for StartTime and EndTime.
        /// </summary>
        private static readonly TimeSpan MaxTimeAllowed = new TimeSpan(24, 0, 0);
        private static readonly TimeSpan MinTimeAllowed = new TimeSpan(0);
        /// <summary>
        /// Work-hour fallback used when no visible working day exists.
        /// </summary>
        private static readonly TimeSpan OutlookStartTimeDefault = new TimeSpan(7, 0, 0);
        private static readonly TimeSpan OutlookEndTimeDefault = new TimeSpan(19, 0, 0);
        private const bool                   ExcludeNonWorkingDaysDefault     = false;
        private const bool                   IncludeBlankNotesAreaDefault     = false;
        private const bool                   IncludeLinedNotesAreaDefault     = false;
        private const bool                   IncludeCalendarInfoNotesAreaDefault = false;
        private const bool                   IncludeDateHeaderAreaDefault     = true;
        /// <summary>
        /// MaximumPagesPerDay, MaximumPagesPerWeek and MaximumPagesPerMonth accept only 1 or 2.
        /// </summary>
        private const int                    MaximumPagesMinValue             = 1;
        private const int                    MaximumPagesMaxValue             = 2;
        private const int                    PagesPerDateDefault              = 1;
        private const MonthlyLayoutStyle    MonthlyLayoutStyleDefault      = MonthlyLayoutStyle.FiveWeeksPerPage;
        private const SchedulePrintStyle    PrintStyleDefault               = SchedulePrintStyle.Daily;
        private const TriFoldSectionStyle   TriFolderStyleCenterDefault     = TriFoldSectionStyle.BlankNotesArea;
        private const TriFoldSectionStyle   TriFolderStyleLeftDefault       = TriFoldSectionStyle.Daily;
        private const TriFoldSectionStyle   TriFolderStyleRightDefault      = TriFoldSectionStyle.Weekly;
        private const WeeklyLayoutStyle     WeeklyLayoutStyleDefault        = WeeklyLayoutStyle.WeekView;
        private const CalendarDetailsBreakMode CalendarDetailsBreakModeDefault = CalendarDetailsBreakMode.None;
        private const MemoBreakMode MemoBreakModeDefault = MemoBreakMode.NoExtraBreaks;
        private const TriFoldLayoutStyle    TriFoldLayoutStyleDefault       = TriFoldLayoutStyle.PagePerDate;        
        internal const int       InterSectionSpacing             = 2;
        internal const int       InterCalendarDetailItemSpacing  = 3;
        internal const int       IntraCalendarDetailSpacingX     = 2;
        internal const int       IntraCalendarDetailSpacingY     = 2;
        internal const int       PostCalendarDetailDateHeaderSpacing = 3;
        internal const int       IntraMemoLabelSpacingX          = 5;
        internal const int       IntraMemoLabelSpacingY          = 2;
        internal const int       MemoSectionSpacing              = 15;
        internal const int       MemoTitleLineHeight             = 4;
        internal const int       MemoInterItemSpacingY           = 15;        

        #endregion Constants

        #region Private Members

        #region License

        private UltraLicense                 license                          = null;

        #endregion License

        #region Printing
        private PrintManager                 printManager                     = null;
        #endregion Printing

        #region General
        private UltraCalendarInfo            calendarInfo                     = null;
        private UltraCalendarLook            calendarLook                     = null;
        private DefaultableBoolean           compressWeekends                   = DefaultableBoolean.Default;
        private IUIElementCreationFilter     creationFilter                   = null;
        private IUIElementDrawFilter         drawFilter                       = null;            

        // The StartDate and EndDate should be stored in DateTime values so that daylight savings
        // does not wreak havoc.
        //
        private SchedulePrintRange           printRange                       = PrintRangeDefault;
        /// <summary>
        /// The default, DateTime.MinValue, marks the date as unset; see the StartDate getter.
        /// </summary>
        private System.DateTime              startDate;
        private System.DateTime              endDate;
        /// <summary>
        /// StartTime and EndTime both at 0:00 means "use working hours"; see
        /// CalculateStartEndTimeHelper.
        /// </summary>
        private System.TimeSpan              startTime                        = TimeDefault;
        private System.TimeSpan              endTime                          = TimeDefault;
        private bool                         excludeNonWorkingDays            = ExcludeNonWorkingDaysDefault;
        private bool                         includeBlankNotesArea            = IncludeBlankNotesAreaDefault;
        private bool                         includeLinedNotesArea            = IncludeLinedNotesAreaDefault;
        private bool                         includeCalendarInfoNotesArea     = IncludeCalendarInfoNotesAreaDefault;
        private bool                         includeDateHeaderArea            = IncludeDateHeaderAreaDefault;

        #endregion General

        #region Appearance

        private AppearanceHolder             dateHeaderAreaAppearanceHolder   = null;
        private AppearanceHolder             dateHeaderDayAppearanceHolder    = null;

        #region Memo Appearance Objects
        private AppearanceHolder             memoFieldLabelAppearanceHolder   = null;
        private AppearanceHolder             memoFieldValueAppearanceHolder   = null;
        private AppearanceHolder             memoTitleAppearanceHolder        = null;
        #endregion Memo Appearance Objects

        private AppearanceHolder             notesAreaAppearanceHolder        = null;
        private AppearanceHolder             notesAreaHeaderAppearanceHolder  = null;

        #region Calendar Details Appearance Objects
        private AppearanceHolder             calendarDetailsHeaderAppearanceHolder = null;
        private AppearanceHolder             calendarDetailsDescriptionAppearanceHolder = null;
        #endregion Calendar Details Appearance Objects
        #endregion Appearance

        #region Layout
        /// <summary>
        /// Starts at MaximumPagesMinValue, which is also the default of 1 restored by Reset and
        /// compared against by GetObjectData.
        /// </summary>
        private int                          maximumPagesPerDay               = MaximumPagesMinValue;
        private int                          maximumPagesPerWeek              = MaximumPagesMinValue;
        private int                          maximumPagesPerMonth             = MaximumPagesMinValue;
        private MonthlyLayoutStyle          monthlyLayoutStyle               = MonthlyLayoutStyleDefault;
        private SchedulePrintStyle          printStyle                       = PrintStyleDefault;
        private TriFoldSectionStyle         triFolderStyleCenter             = TriFolderStyleCenterDefault;
        private TriFoldSectionStyle         triFolderStyleLeft               = TriFolderStyleLeftDefault;
        private TriFoldSectionStyle         triFolderStyleRight              = TriFolderStyleRightDefault;
        private WeeklyLayoutStyle           weeklyLayoutStyle                = WeeklyLayoutStyleDefault;
        #endregion Layout

        #region Content
        private UltraDayView                           templateDayView                  = null;
        private UltraMonthViewMulti                    templateMonthViewMulti           = null;
        private UltraWeekView                          templateWeekView                 = null;
        private UltraMonthViewSingle                   templateMonthViewSingle          = null;
        private UltraMonthViewMulti                    templateDateHeaderMonthViewMulti   = null;
        private UltraTimelineView                      templateTimelineView               = null;
        private DateHeaderCaptionStyle                 dateHeaderCaptionStyle           = DateHeaderCaptionStyle.Default;
        private CalendarDetailsBreakMode               calendarDetailsBreakMode         = CalendarDetailsBreakMode.None;
        #endregion Content

        /// <summary>
        /// Raised in OnBeginPrint and cleared in OnEndPrint or OnPrintEnded. While it is set, the
        /// setters that call VerifyNotInPrint throw, and so does Reset.
        /// </summary>
        private bool isPrintInProgress;
        private System.ComponentModel.IContainer      componentContainer;
        private DateHeaderFormatManager               dateHeaderFormatManager          = null;
        private MemoBreakMode                         memoBreakMode                    = MemoBreakModeDefault;
        private TriFoldLayoutStyle                    triFoldLayoutStyle               = TriFoldLayoutStyleDefault;
        #endregion Private Members

        #region Events
        /// <summary>
        /// Each object is a unique key into the inherited Events list; only its identity matters.
        /// </summary>
        private static readonly object EVENT_INITIALIZEDAYVIEW                 = new object();
        private static readonly object EVENT_INITIALIZEWEEKVIEW                = new object();
        private static readonly object EVENT_INITIALIZEMONTHVIEWSINGLE         = new object();
        private static readonly object EVENT_INITIALIZEMONTHVIEWMULTI          = new object();
        private static readonly object EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI = new object();
        private static readonly object EVENT_INITIALIZETIMELINEVIEW            = new object();
        #endregion Events

        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="UltraSchedulePrintDocument"/> class
        /// </summary>
        public UltraSchedulePrintDocument()
            : this(null)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="UltraSchedulePrintDocument"/> class
        /// </summary>
        public UltraSchedulePrintDocument(IContainer container) : base(container)
        {
            // The only reason that we are internally catching the FileNotFoundException 
            // type is that otherwise, this gets thrown by the MissingAssemblyHandler. Though 
            // it should be caught by the error handler we have in place, it isn't for some 
            // reason. By internally catching it, we are also covering the situation where 
            // a user builds their application against its own build environment
            //
            try
            {
                // Any other validation exception leaves the constructor. A returned license of
                // another type is stored as null.
                this.license = LicenseManager.Validate(
                    typeof(UltraSchedulePrintDocument), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // sink
            }

            // Set after the base constructor, so landscape replaces the base default orientation.
            this.DefaultPageSettings.Landscape = true;
        }
        #endregion Constructor

        #region Properties

        #region Public Properties

        #region BeforeSerialize

        #region CalendarInfo

        /// <summary>
        /// Returns or sets a <b>UltraCalendarInfo</b> object that defines the calendar metrics and other calendar support information.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the CalendarInfo property to <b>null</b> causes the <b>CalendarInfo</b> to be recreated and initialized, which has the net effect of resetting the settings of the calendar info object.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarInfo")]
        [LocalizedCategory("LC_Data")]
        [TypeConverter(typeof(ReferenceConverter))]
        public UltraCalendarInfo CalendarInfo
        {
            get
            {
                // Lazily resolves the calendar info. It first looks for an UltraCalendarInfo
                // already held in the internal container; because the scan does not stop, the last
                // match wins. Otherwise a new instance owned by this document is created.
                if (this.calendarInfo == null)
                {
                    // We need to look in the protected ComponentContainer since we will
                    // be called back when we are in the process of deserializing, which
                    // means that the ComponentContainer in this class isn't initialized
                    // so it creates a new one.  We handle this by just grabbing a ref
                    // to that one directly and letting the base set it in the sub object
                    // holders, at which point we will no longer get called back.
                    IContainer componentContainer = this.componentContainer;

                    if (componentContainer != null)
                    {
                        foreach (object component in componentContainer.Components)
                        {
                            if (component is UltraCalendarInfo)
                                this.calendarInfo = component as UltraCalendarInfo;
                        }
                    }

                    // Only an instance created here is added to the container.
                    // ShouldSerializeCalendarInfo relies on that membership to tell an owned
                    // instance from one assigned from outside.
                    if (this.calendarInfo == null)
                    {
                        // If the calendarInfo wasn't set, create a new one.
                        //
                        this.calendarInfo = new UltraCalendarInfo( this );
                        // We need to add the component to the ComponentContainer so that
                        // it is properly shutdown when the control is destroyed
                        // 
                        this.ComponentContainer.Add(this.calendarInfo);                           
                    }
                }

                return this.calendarInfo;
            }
            set
            {
                if (this.calendarInfo == value)
                    return;

                this.VerifyNotInPrint("CalendarInfo");

                // The first calendar info held by the internal container is removed and disposed
                // before the new reference is stored. The break ends the enumeration right after
                // the removal, so the loop never continues over the changed Components collection.
                if (this.calendarInfo != null && this.componentContainer != null)
                {
                    // remove it from the component container first so it doesn't get disposed
                    foreach (IComponent component in this.componentContainer.Components)
                    {
                        if (component is UltraCalendarInfo)
                        {
                            this.componentContainer.Remove(component);

                            //dispose of it
                            component.Dispose();
                            break;
                        }
                    }
                }

                // Storing null makes the next read build a fresh owned instance, because the old
                // one has left the container. This is how ResetCalendarInfo restores defaults.
                this.calendarInfo = value;

                this.NotifyPropChange(PropertyIds.CalendarInfo);
            }
        }

        /// <summary>
        /// Determines if it should serialize the CalendarInfo
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCalendarInfo()
        {
            // The inner UltraCalendarInfo should only be serialized when the field isn't null
            // and the inner UltraCalendarInfo isn't owned by the ComponentContainer.
            //
            if (this.calendarInfo != null)
            {
                // An instance found in the internal container was created by this document and is
                // rebuilt on demand, so it is not written out. Only a reference assigned from
                // outside is serialized.
                if (null != this.componentContainer)
                {
                    foreach (IComponent component in this.componentContainer.Components)
                    {
                        if (component == this.calendarInfo)
                            return false;
                    }
                }
                return true;

            }

            return false;
        }

        /// <summary>
        /// Called to reset the CalendarInfo property to its default value
        /// </summary>
        public void ResetCalendarInfo()
        {
            // set it to null
            this.CalendarInfo = null;
        }

        #endregion CalendarInfo

        #region CalendarLook

        /// <summary>
        /// Returns or sets a <b>UltraCalendarLook</b> object that contains the user interface settings for the calendar.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the CalendarLook property to <b>null</b> causes the <b>CalendarLook</b> to be recreated and initialized, which will have the net effect of resetting it to its default state.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarLook")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        public UltraCalendarLook CalendarLook
        {
            get
            {
                // Same lookup as CalendarInfo: the last UltraCalendarLook found in the internal
                // container wins, otherwise an owned instance is created and added to the
                // container.
                if (this.calendarLook == null)
                {
                    // We need to look in the protected ComponentContainer since we will
                    // be called back when we are in the process of deserializing, which
                    // means that the ComponentContainer in this class isn't initialized
                    // so it creates a new one.  We handle this by just grabbing a ref
                    // to that one directly and letting the base set it in the sub object
                    // holders, at which point we will no longer get called back.
                    IContainer componentContainer = this.componentContainer;

                    if (componentContainer != null)
                    {
                        foreach (object component in componentContainer.Components)
                        {
                            if (component is UltraCalendarLook)
                                this.calendarLook = component as UltraCalendarLook;
                        }
                    }

                    if (this.calendarLook == null)
                    {
                        // If the calendarLook wasn't set, create a new one.
                        //
                        this.calendarLook = new UltraCalendarLook( this );
                        // We need to add the component to the ComponentContainer so that
                        // it is properly shutdown when the control is destroyed
                        // 
                        this.ComponentContainer.Add(this.calendarLook);
                    }
                }

                return this.calendarLook;
            }
            set
            {
                if (this.calendarLook == value)
                    return;

                // Same ownership rule as CalendarInfo: the first look held by the container is
                // removed and disposed, and the break stops the enumeration after the removal.
                if (this.calendarLook != null && this.componentContainer != null)
                {
                    // remove it from the component container first so it doesn't get disposed
                    foreach (IComponent component in this.componentContainer.Components)
                    {
                        if (component is UltraCalendarLook)
                        {
                            this.componentContainer.Remove(component);

                            //dispose of it
                            component.Dispose();
                            break;
                        }
                    }
                }

                // Storing null makes the next read build a fresh owned look, which is how
                // ResetCalendarLook works.
                this.calendarLook = value;

                this.NotifyPropChange(PropertyIds.CalendarLook);
            }
        }

        /// <summary>
        /// Determines if it should serialize the CalendarLook
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCalendarLook()
        {
            // The inner UltraCalendarLook should only be serialized when the field isn't null
            // and the inner UltraCalendarLook isn't owned by the ComponentContainer.
            //
            if (this.calendarLook != null)
            {
                // An owned look is rebuilt on demand rather than serialized; only an externally
                // assigned look is written.
                if (null != this.componentContainer)
                {
                    foreach (IComponent component in this.componentContainer.Components)
                    {
                        if (component == this.calendarLook)
                            return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Called to reset the CalendarLook property to its default value.
        /// </summary>
        public void ResetCalendarLook()
        {
            // set it to null
            this.CalendarLook = null;
        }

        #endregion CalendarLook

        #region CreationFilter

        /// <summary>
        /// A Filter that is called by the component just before a new UIElement is created. 
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUIElementCreationFilter CreationFilter
        {
            get
            {
                return this.creationFilter;
            }
            set
            {
                if (this.creationFilter == value)
                    return;

                this.creationFilter = value;

                this.NotifyPropChange(PropertyIds.CreationFilter);
            }
        }
        #endregion CreationFilter

        #region DrawFilter

        /// <summary>
        /// Returns or sets an <b>IUIElementDrawFilter</b> filter object that is called before an individual element is drawn.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property allows you to set the component's DrawFilter property to an object that implements the <b>IUIElementDrawFilter</b> interface. When the component goes to draw a <see cref="UIElement"/>, it first calls the <b>IUIElementDrawFilter</b> object to determine if you wish to perform the <b>Draw</b> and/or <b>PostDraw</b> operations yourself.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public IUIElementDrawFilter DrawFilter
        {
            get
            {
                return this.drawFilter;
            }
            set
            {
                if (this.drawFilter == value)
                    return;

                this.drawFilter = value;

                this.NotifyPropChange(PropertyIds.DrawFilter);
            }
        }

        #endregion DrawFilter

        #region CompressWeekends

        /// <summary>
        /// Returns or sets whether weekends are compressed, i.e. given less screen space.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CompressWeekends")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean CompressWeekends
        {
            get
            {
                return this.compressWeekends;
            }
            set
            {
                if (value == this.compressWeekends)
                    return;

                this.VerifyNotInPrint("CompressWeekends");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(DefaultableBoolean), (int)value);

                this.compressWeekends = value;

                this.NotifyPropChange(PropertyIds.CompressWeekends);
            }
        }

        #endregion CompressWeekends

        #region PrintRange

        /// <summary>
        /// Returns or set which section of the calendar should be included in the print operation.
        /// </summary>
        /// <seealso cref="SchedulePrintRange"/>
        /// <seealso cref="StartDate"/>
        /// <seealso cref="EndDate"/>
        [DefaultValue(SchedulePrintRange.Selection)]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_PrintRange")]
        [LocalizedCategory("LC_Behavior")]
        public SchedulePrintRange PrintRange
        {
            get
            {
                return this.printRange;
            }
            set
            {
                if (value == this.printRange)
                    return;

                this.VerifyNotInPrint("PrintRange");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(SchedulePrintRange), (int)value);

                this.printRange = value;

                this.NotifyPropChange(PropertyIds.PrintRange);
            }
        }

        #endregion PrintRange

        #region StartDate

        /// <summary>
        /// Returns or sets the starting date for the date range that is to be printed.
        /// </summary>
        /// <seealso cref="PrintRange"/>
        /// <seealso cref="EndDate"/>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_StartDate")]
        [LocalizedCategory("LC_Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(DateTime), "")]
        public System.DateTime StartDate
        {
            get
            {
                // DateTime.MinValue means unset. The start then reports EndDate, so setting only
                // EndDate gives a range of that single date.
                if (this.startDate == System.DateTime.MinValue)
                    return this.endDate;

                return this.startDate;
            }
            set
            {
                if (value == this.startDate)
                    return;

                this.VerifyNotInPrint("StartDate");

                this.startDate = value;

                this.NotifyPropChange(PropertyIds.StartDate);
            }
        }

        #endregion StartDate

        #region EndDate

        /// <summary>
        /// Returns or sets the ending date for the date range that is to be printed.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_EndDate")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(DateTime), "")]
        public System.DateTime EndDate
        {
            get
            {
                // An EndDate earlier than StartDate reports StartDate. The comparison uses the raw
                // field, so an unset StartDate never clamps the end.
                if (this.endDate < this.startDate)
                    return this.startDate;

                return this.endDate;
            }
            set
            {
                if (value == this.endDate)
                    return;

                this.VerifyNotInPrint("EndDate");

                this.endDate = value;

                this.NotifyPropChange(PropertyIds.EndDate);
            }
        }

        #endregion EndDate

        #region StartTime

        /// <summary>
        /// Returns or sets the time that printing is to begin for each day that is to be printed.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_StartTime")]
        [LocalizedCategory("LC_Appearance")]
        [System.ComponentModel.TypeConverter(typeof(StartEndTimeTypeConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public System.TimeSpan StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                if (value == this.startTime)
                    return;

                this.VerifyNotInPrint("StartTime");

                // Accepts 0:00 to 24:00 inclusive. The check runs after the print-state check.
                ValidateTime(value);

                this.startTime = value;

                this.NotifyPropChange(PropertyIds.StartTime);
            }
        }

        #endregion StartTime

        #region EndTime

        /// <summary>
        /// Returns or sets the time that printing is to conclude for each day that is to be printed.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_EndTime")]
        [LocalizedCategory("LC_Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [System.ComponentModel.TypeConverter(typeof(StartEndTimeTypeConverter))]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public System.TimeSpan EndTime
        {
            get
            {
                // An EndTime earlier than StartTime reports StartTime: a start of 9:00 with an end
                // of 8:00 gives 9:00.
                if (this.endTime < this.startTime)
                    return this.startTime;

                return this.endTime;
            }
            set
            {
                if (value == this.endTime)
                    return;

                this.VerifyNotInPrint("EndTime");

                ValidateTime(value);

                this.endTime = value;

                this.NotifyPropChange(PropertyIds.EndTime);
            }
        }

        #endregion EndTime

        #region TemplateDayView

        /// <summary>
        /// Returns or sets an <see cref="UltraDayView"/> object that is to serve as the template to be used for the settings to be used when printing the <see cref="SchedulePrintStyle.Daily"/> print style.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraDayView</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print a day, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateDayView")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraDayView TemplateDayView
        {
            get
            {
                return this.templateDayView;
            }
            set
            {
                if (this.templateDayView == value)
                    return;

                this.VerifyNotInPrint("TemplateDayView");

                this.templateDayView = value;

                this.NotifyPropChange(PropertyIds.TemplateDayView);
            }
        }

        #endregion TemplateDayView

        #region TemplateWeekView

        /// <summary>
        /// Returns or sets an <see cref="UltraWeekView"/> object that is to serve as the template to be used for the settings to be used when printing the <see cref="SchedulePrintStyle.Weekly"/> print style.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraWeekView</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print a week, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateWeekView")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraWeekView TemplateWeekView
        {
            get
            {
                return this.templateWeekView;
            }
            set
            {
                if (this.templateWeekView == value)
                    return;

                this.VerifyNotInPrint("TemplateWeekView");

                this.templateWeekView = value;

                this.NotifyPropChange(PropertyIds.TemplateWeekView);
            }
        }

        #endregion TemplateWeekView

        #region TemplateMonthViewSingle

        /// <summary>
        /// Returns or sets an <see cref="UltraMonthViewSingle"/> object that is to serve as the template to be used for the settings to be used when printing the <see cref="SchedulePrintStyle.Monthly"/> print style.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraMonthViewSingle</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print a month, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateMonthViewSingle")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraMonthViewSingle TemplateMonthViewSingle
        {
            get
            {
                return this.templateMonthViewSingle;
            }
            set
            {
                if (this.templateMonthViewSingle == value)
                    return;

                this.VerifyNotInPrint("TemplateMonthViewSingle");

                this.templateMonthViewSingle = value;

                this.NotifyPropChange(PropertyIds.TemplateMonthViewSingle);
            }
        }

        #endregion TemplateMonthViewSingle

        #region TemplateMonthViewMulti

        /// <summary>
        /// Returns or sets an <see cref="UltraMonthViewMulti"/> object that is to serve as the template to be used for the settings to be used when printing the <see cref="SchedulePrintStyle.Yearly"/> print style.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraMonthViewMulti</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print a year, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateMonthViewMulti")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraMonthViewMulti TemplateMonthViewMulti
        {
            get
            {
                return this.templateMonthViewMulti;
            }
            set
            {
                if (this.templateMonthViewMulti == value)
                    return;

                this.VerifyNotInPrint("TemplateMonthViewMulti");

                this.templateMonthViewMulti = value;

                this.NotifyPropChange(PropertyIds.TemplateMonthViewMulti);
            }
        }

        #endregion TemplateMonthViewMulti

        #region TemplateDateHeaderMonthViewMulti
        /// <summary>
        /// Returns or sets an <see cref="UltraMonthViewMulti"/> object that is to serve as the template for the settings of the month view that is used as a date header for other print styles.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraMonthViewMulti</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print the date header portion of the calendar, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateDateHeaderMonthViewMulti")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraMonthViewMulti TemplateDateHeaderMonthViewMulti
        {
            get
            {
                return this.templateDateHeaderMonthViewMulti;
            }
            set
            {
                if (this.templateDateHeaderMonthViewMulti == value)
                    return;

                this.VerifyNotInPrint("TemplateDateHeaderMonthViewMulti");

                this.templateDateHeaderMonthViewMulti = value;

                this.NotifyPropChange(PropertyIds.TemplateDateHeaderMonthViewMulti);
            }
        }

        #endregion TemplateDateHeaderMonthViewMulti
        
        #region TemplateTimelineView
        /// <summary>
        /// Returns or sets an <see cref="UltraTimelineView"/> object that is to serve as the template to be used for the settings to be used when printing the <see cref="SchedulePrintStyle.Timeline"/> print style.
        /// </summary>
        /// <remarks>
        /// <p class="body">Although the <b>UltraTimelineView</b> object will be completely initialized by the <b>UltraSchedulePrintDocument</b> as needed to print a <see cref="SchedulePrintStyle.Timeline"/> print style, there are some settings that are of such importance that the developer (utilizing this component) might want to take special action to provide them. This property allows the developer to set the underlying base settings to provide access to these important settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateTimelineView")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue(null)]
        public UltraTimelineView TemplateTimelineView
        {
            get
            {
                return this.templateTimelineView;
            }
            set
            {
                if (this.templateTimelineView == value)
                    return;

                this.VerifyNotInPrint("TemplateTimelineView");

                this.templateTimelineView = value;

                this.NotifyPropChange(PropertyIds.TemplateTimelineView);
            }
        }
        #endregion TemplateTimelineView

        #region TriFoldStyleLeft

        /// <summary>
        /// Returns or sets the <b>TriFoldSectionStyle</b> of the left section of the tri-fold.
        /// </summary>
        /// <remarks>
        /// <p class="body">If <see cref="PrintStyle"/> is set to <b>SchedulePrintStyle.TriFold</b>, this property determines the left section of the tri-fold.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleLeft")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TriFoldSectionStyle.Daily)]
        public TriFoldSectionStyle TriFoldStyleLeft
        {
            get
            {
                return this.triFolderStyleLeft;
            }
            set
            {
                if (this.triFolderStyleLeft == value)
                    return;

                this.VerifyNotInPrint("TriFoldStyleLeft");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(TriFoldSectionStyle), (int)value);

                this.triFolderStyleLeft = value;

                this.NotifyPropChange(PropertyIds.TriFoldStyleLeft);
            }
        }

        #endregion TriFoldStyleLeft

        #region TriFoldStyleCenter

        /// <summary>
        /// Returns or sets the <b>TriFoldSectionStyle</b> of the center section of the tri-fold.
        /// </summary>
        /// <remarks>
        /// <p class="body">If <see cref="PrintStyle"/> is set to <b>SchedulePrintStyle.TriFold</b>, this property determines the center section of the tri-fold.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleCenter")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TriFoldSectionStyle.BlankNotesArea)]
        public TriFoldSectionStyle TriFoldStyleCenter
        {
            get
            {
                return this.triFolderStyleCenter;
            }
            set
            {
                if (this.triFolderStyleCenter == value)
                    return;

                this.VerifyNotInPrint("TriFoldStyleCenter");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(TriFoldSectionStyle), (int)value);

                this.triFolderStyleCenter = value;

                this.NotifyPropChange(PropertyIds.TriFoldStyleCenter);
            }
        }

        #endregion TriFoldStyleCenter

        #region TriFoldStyleRight

        /// <summary>
        /// Returns or sets the <b>TriFoldSectionStyle</b> of the right section of the tri-fold.
        /// </summary>
        /// <remarks>
        /// <p class="body">If <see cref="PrintStyle"/> is set to <b>SchedulePrintStyle.TriFold</b>, this property determines the right section of the tri-fold.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleRight")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TriFoldSectionStyle.Weekly)]
        public TriFoldSectionStyle TriFoldStyleRight
        {
            get
            {
                return this.triFolderStyleRight;
            }
            set
            {
                if (this.triFolderStyleRight == value)
                    return;

                this.VerifyNotInPrint("TriFoldStyleRight");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(TriFoldSectionStyle), (int)value);

                this.triFolderStyleRight = value;

                this.NotifyPropChange(PropertyIds.TriFoldStyleRight);
            }
        }

        #endregion TriFoldStyleRight

        #region WeeklyLayoutStyle

        /// <summary>
        /// Returns or sets the <see cref="WeeklyLayoutStyle"/> used when printing the <see cref="SchedulePrintStyle.Weekly"/> print style.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_WeeklyLayoutStyle")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(WeeklyLayoutStyle.WeekView)]
        public WeeklyLayoutStyle WeeklyLayoutStyle
        {
            get
            {
                return this.weeklyLayoutStyle;
            }
            set
            {
                if (value == this.weeklyLayoutStyle)
                    return;

                VerifyEnumPropertyIsValid(typeof(WeeklyLayoutStyle), (int)value);

                this.VerifyNotInPrint("WeeklyLayoutStyle");

                this.weeklyLayoutStyle = value;

                this.NotifyPropChange(PropertyIds.WeeklyLayoutStyle);
            }
        }

        #endregion WeeklyLayoutStyle

        #region MonthlyLayoutStyle

        /// <summary>
        /// Returns or sets the <see cref="MonthlyLayoutStyle"/> of the month when printing the <see cref="SchedulePrintStyle.Monthly"/> print style.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MonthlyLayoutStyle")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(MonthlyLayoutStyle.FiveWeeksPerPage)]
        public MonthlyLayoutStyle MonthlyLayoutStyle
        {
            get
            {
                return this.monthlyLayoutStyle;
            }
            set
            {
                if (value == this.monthlyLayoutStyle)
                    return;

                VerifyEnumPropertyIsValid(typeof(MonthlyLayoutStyle), (int)value);

                this.VerifyNotInPrint("MonthlyLayoutStyle");

                this.monthlyLayoutStyle = value;

                this.NotifyPropChange(PropertyIds.MonthlyLayoutStyle);
            }
        }

        #endregion MonthlyLayoutStyle

        #region PrintStyle
        /// <summary>
        /// Returns or sets the <see cref="SchedulePrintStyle"/> used to determine what format will be used when printing.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_PrintStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(SchedulePrintStyle.Daily)]
        public SchedulePrintStyle PrintStyle
        {
            get
            {
                return this.printStyle;
            }
            set
            {
                if (this.printStyle == value)
                    return;

                this.VerifyNotInPrint("PrintStyle");

                // verify the value is indeed valid
                VerifyEnumPropertyIsValid(typeof(SchedulePrintStyle), (int)value);

                this.printStyle = value;

                this.NotifyPropChange(PropertyIds.PrintStyle);
            }
        }

        #endregion PrintStyle

        #region ExcludeNonWorkingDays

        /// <summary>
        /// Returns or sets whether to exclude non-working days from printing.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_ExcludeNonWorkingDays")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        public bool ExcludeNonWorkingDays
        {
            get
            {
                return this.excludeNonWorkingDays;
            }
            set
            {
                if (value == this.excludeNonWorkingDays)
                    return;

                this.VerifyNotInPrint("ExcludeNonWorkingDays");

                this.excludeNonWorkingDays = value;

                this.NotifyPropChange(PropertyIds.ExcludeNonWorkingDays);
            }
        }

        #endregion ExcludeNonWorkingDays

        #region IncludeBlankNotesArea

        /// <summary>
        /// Returns or sets whether the calendar notes area should be included as part of the printout (applicable to the <see cref="PrintStyle"/> that is being printed).
        /// </summary>      
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeBlankNotesArea")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(false)]
        public bool IncludeBlankNotesArea
        {
            get
            {
                return this.includeBlankNotesArea;
            }
            set
            {
                if (value == this.includeBlankNotesArea)
                    return;

                this.VerifyNotInPrint("IncludeBlankNotesArea");

                this.includeBlankNotesArea = value;

                this.NotifyPropChange(PropertyIds.IncludeBlankNotesArea);
            }
        }

        #endregion IncludeBlankNotesArea

        #region IncludeLinedNotesArea

        /// <summary>
        /// Returns or sets whether the calendar lined notes area should be included as part of the printout (applicable to the <see cref="PrintStyle"/> that is being printed)
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeLinedNotesArea")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(false)]      
        public bool IncludeLinedNotesArea
        {
            get
            {
                return this.includeLinedNotesArea;
            }
            set
            {
                if (value == this.includeLinedNotesArea)
                    return;

                this.VerifyNotInPrint("IncludeLinedNotesArea");

                this.includeLinedNotesArea = value;

                this.NotifyPropChange(PropertyIds.IncludeLinedNotesArea);
            }
        }

        #endregion IncludeLinedNotesArea

        #region IncludeCalendarInfoNotesArea

        /// <summary>
        /// Returns or sets whether the calendar info notes area should be included as part of the printout (applicable to the <see cref="PrintStyle"/> that is being printed).
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeCalendarInfoNotesArea")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(false)]
        public bool IncludeCalendarInfoNotesArea
        {
            get
            {
                return this.includeCalendarInfoNotesArea;
            }
            set
            {
                if (value == this.includeCalendarInfoNotesArea)
                    return;

                this.VerifyNotInPrint("IncludeCalendarInfoNotesArea");

                this.includeCalendarInfoNotesArea = value;

                this.NotifyPropChange(PropertyIds.IncludeCalendarInfoNotesArea);
            }
        }

        #endregion IncludeCalendarInfoNotesArea

        #region IncludeDateHeaderArea

        /// <summary>
        /// Returns or sets whether a header area should be used to identify the <see cref="PrintRange"/>.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeDateHeaderArea")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(true)]
        public bool IncludeDateHeaderArea
        {
            get
            {
                return this.includeDateHeaderArea;
            }
            set
            {
                if (value == this.includeDateHeaderArea)
                    return;

                this.VerifyNotInPrint("IncludeDateHeaderArea");

                this.includeDateHeaderArea = value;

                this.NotifyPropChange(PropertyIds.IncludeDateHeaderArea);
            }
        }

        #endregion IncludeDateHeaderArea

        #region DateHeaderCaptionStyle

        /// <summary>
        /// Determines the format of the date header.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderCaptionStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DateHeaderCaptionStyle.Default)]
        public DateHeaderCaptionStyle DateHeaderCaptionStyle
        {
            get
            {
                return this.dateHeaderCaptionStyle;
            }
            set
            {
                if (value == this.dateHeaderCaptionStyle)
                    return;

                VerifyEnumPropertyIsValid(typeof(DateHeaderCaptionStyle), (int)value);

                this.dateHeaderCaptionStyle = value;

                this.NotifyPropChange(PropertyIds.DateHeaderCaptionStyle);
            }
        }

        #endregion DateHeaderCaptionStyle

        #region MaximumPagesPerDay

        /// <summary>
        /// Returns or sets a value to indicate or specify the maximum number of pages that the <see cref="SchedulePrintStyle.Daily"/> print style is to print for each day.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerDay")]
        [LocalizedCategory("LC_Behavior")]      
        [DefaultValue(1)]
        public int MaximumPagesPerDay
        {
            get
            {
                return this.maximumPagesPerDay;
            }
            set
            {
                if (value == this.maximumPagesPerDay)
                    return;

                // The range check comes before the print check, so an out-of-range value throws
                // ArgumentOutOfRangeException even during a print.
                if (value < MaximumPagesMinValue || value > MaximumPagesMaxValue)
                    throw new ArgumentOutOfRangeException("value", value, string.Format("The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerDay", MaximumPagesMinValue, MaximumPagesMaxValue));

                this.VerifyNotInPrint("MaximumPagesPerDay");

                this.maximumPagesPerDay = value;

                this.NotifyPropChange(PropertyIds.MaximumPagesPerDay);
            }
        }

        #endregion // MaximumPagesPerDay

        #region MaximumPagesPerWeek

        /// <summary>
        /// Returns or sets a value to indicate or specify the maximum number of pages that the <see cref="SchedulePrintStyle.Weekly"/> print style is to print for each week.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerWeek")]
        [LocalizedCategory("LC_Behavior")]      
        [DefaultValue(1)]
        public int MaximumPagesPerWeek
        {
            get
            {
                return this.maximumPagesPerWeek;
            }
            set
            {
                if (value == this.maximumPagesPerWeek)
                    return;

                if (value < MaximumPagesMinValue || value > MaximumPagesMaxValue)
                    throw new ArgumentOutOfRangeException("value", value, string.Format("The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerWeek", MaximumPagesMinValue, MaximumPagesMaxValue));

                this.VerifyNotInPrint("MaximumPagesPerWeek");

                this.maximumPagesPerWeek = value;

                this.NotifyPropChange(PropertyIds.MaximumPagesPerWeek);
            }
        }

        #endregion // MaximumPagesPerWeek

        #region MaximumPagesPerMonth

        /// <summary>
        /// Returns or sets a value to indicate or specify the maximum number of pages that the <see cref="SchedulePrintStyle.Monthly"/> print style is to print for each month.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerMonth")]
        [LocalizedCategory("LC_Behavior")]      
        [DefaultValue(1)]
        public int MaximumPagesPerMonth
        {
            get
            {
                return this.maximumPagesPerMonth;
            }
            set
            {
                if (value == this.maximumPagesPerMonth)
                    return;

                if (value < MaximumPagesMinValue || value > MaximumPagesMaxValue)
                    throw new ArgumentOutOfRangeException("value", value, string.Format("The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerMonth", MaximumPagesMinValue, MaximumPagesMaxValue));

                this.VerifyNotInPrint("MaximumPagesPerMonth");

                this.maximumPagesPerMonth = value;

                this.NotifyPropChange(PropertyIds.MaximumPagesPerMonth);
            }
        }

        #endregion // MaximumPagesPerMonth

        #region CalendarDetailsBreakMode

        /// <summary>
        /// Returns or sets how calendar details are allowed to break to pages subsequent to the page where their date appears.
        /// </summary>
        /// <seealso cref="CalendarDetailsBreakMode"/>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsBreakMode")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(CalendarDetailsBreakMode.None)]
        public CalendarDetailsBreakMode CalendarDetailsBreakMode
        {
            get
            {
                return this.calendarDetailsBreakMode;
            }
            set
            {
                if (value == this.calendarDetailsBreakMode)
                    return;

                VerifyEnumPropertyIsValid(typeof(CalendarDetailsBreakMode), (int)value);

                this.calendarDetailsBreakMode = value;

                this.NotifyPropChange(PropertyIds.CalendarDetailsBreakMode);
            }
        }

        #endregion // CalendarDetailsBreakMode

        #region DateHeaderAreaAppearance

        /// <summary>
        /// Returns or sets the default appearance used for the date header area.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DateHeaderAreaAppearance
        {
            get
            {
                // Reading the appearance allocates its holder. Use HasDateHeaderAreaAppearance to
                // test for it without allocating.
                if (this.dateHeaderAreaAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.dateHeaderAreaAppearanceHolder);

                return this.dateHeaderAreaAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.dateHeaderAreaAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.DateHeaderAreaAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="DateHeaderAreaAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="DateHeaderAreaAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="DateHeaderAreaAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDateHeaderAreaAppearance
        {
            get
            {
                return this.dateHeaderAreaAppearanceHolder != null &&
                        this.dateHeaderAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeDateHeaderAreaAppearance()
        {
            return this.dateHeaderAreaAppearanceHolder != null && 
                this.dateHeaderAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="DateHeaderAreaAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetDateHeaderAreaAppearance()
        {
            // Reset goes through the Has check, so an unused holder is left alone and no
            // notification fires.
            if (this.HasDateHeaderAreaAppearance)
            {
                this.dateHeaderAreaAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.DateHeaderAreaAppearance);
            }
        }

        #endregion // DateHeaderAreaAppearance

        #region DateHeaderDayAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display the first and third columns of the date header area.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderDayAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DateHeaderDayAppearance
        {
            get
            {
                if (this.dateHeaderDayAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.dateHeaderDayAppearanceHolder);

                return this.dateHeaderDayAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.dateHeaderDayAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.DateHeaderDayAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="DateHeaderDayAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="DateHeaderDayAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="DateHeaderDayAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasDateHeaderDayAppearance
        {
            get
            {
                return this.dateHeaderDayAppearanceHolder != null &&
                        this.dateHeaderDayAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeDateHeaderDayAppearance()
        {
            return this.dateHeaderDayAppearanceHolder != null && 
                this.dateHeaderDayAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="DateHeaderDayAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetDateHeaderDayAppearance()
        {
            if (this.HasDateHeaderDayAppearance)
            {
                this.dateHeaderDayAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.DateHeaderDayAppearance);
            }
        }

        #endregion // DateHeaderDayAppearance

        #region MemoFieldLabelAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display memo field labels.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoFieldLabelAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase MemoFieldLabelAppearance
        {
            get
            {
                if (this.memoFieldLabelAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.memoFieldLabelAppearanceHolder);

                return this.memoFieldLabelAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.memoFieldLabelAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.MemoFieldLabelAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="MemoFieldLabelAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="MemoFieldLabelAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="MemoFieldLabelAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMemoFieldLabelAppearance
        {
            get
            {
                return this.memoFieldLabelAppearanceHolder != null &&
                        this.memoFieldLabelAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeMemoFieldLabelAppearance()
        {
            return this.memoFieldLabelAppearanceHolder != null && 
                this.memoFieldLabelAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="MemoFieldLabelAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetMemoFieldLabelAppearance()
        {
            if (this.HasMemoFieldLabelAppearance)
            {
                this.memoFieldLabelAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.MemoFieldLabelAppearance);
            }
        }

        #endregion // MemoFieldLabelAppearance

        #region MemoFieldValueAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display the Memo field values.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoFieldValueAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase MemoFieldValueAppearance
        {
            get
            {
                if (this.memoFieldValueAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.memoFieldValueAppearanceHolder);

                return this.memoFieldValueAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.memoFieldValueAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.MemoFieldValueAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="MemoFieldValueAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="MemoFieldValueAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="MemoFieldValueAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasMemoFieldValueAppearance
        {
            get
            {
                return this.memoFieldValueAppearanceHolder != null &&
                        this.memoFieldValueAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeMemoFieldValueAppearance()
        {
            return this.memoFieldValueAppearanceHolder != null && 
                this.memoFieldValueAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="MemoFieldValueAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetMemoFieldValueAppearance()
        {
            if (this.HasMemoFieldValueAppearance)
            {
                this.memoFieldValueAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.MemoFieldValueAppearance);
            }
        }

        #endregion // MemoFieldValueAppearance

        #region MemoTitleAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display memo titles.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoTitleAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase MemoTitleAppearance
        {
            get
            {
                if (this.memoTitleAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.memoTitleAppearanceHolder);

                return this.memoTitleAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.memoTitleAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.MemoTitleAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="MemoTitleAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="MemoTitleAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="MemoTitleAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasMemoTitleAppearance
        {
            get
            {
                return this.memoTitleAppearanceHolder != null &&
                        this.memoTitleAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeMemoTitleAppearance()
        {
            return this.memoTitleAppearanceHolder != null && 
                this.memoTitleAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="MemoTitleAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetMemoTitleAppearance()
        {
            if (this.HasMemoTitleAppearance)
            {
                this.memoTitleAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.MemoTitleAppearance);
            }
        }

        #endregion // MemoTitleAppearance

        #region MemoBreakMode

        /// <summary>
        /// Returns or sets how memos are split across page boundaries.
        /// </summary>
        /// <seealso cref="CalendarDetailsBreakMode"/>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoBreakMode")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(MemoBreakMode.NoExtraBreaks)]
        public MemoBreakMode MemoBreakMode
        {
            get
            {
                return this.memoBreakMode;
            }
            set
            {
                if (this.memoBreakMode == value)
                    return;

                VerifyEnumPropertyIsValid(typeof(MemoBreakMode), (int)value);

                this.memoBreakMode = value;

                this.NotifyPropChange(PropertyIds.MemoBreakMode);
            }
        }

        #endregion // MemoBreakMode

        #region TriFoldLayoutStyle

        /// <summary>
        /// Returns or sets the layout style for the tri-fold.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldLayoutStyle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TriFoldLayoutStyle.PagePerDate)]
        public TriFoldLayoutStyle TriFoldLayoutStyle
        {
            get
            {
                return this.triFoldLayoutStyle;
            }
            set
            {
                if (this.triFoldLayoutStyle == value)
                    return;

                VerifyEnumPropertyIsValid(typeof(TriFoldLayoutStyle), (int)value);
                VerifyNotInPrint("TriFoldLayoutStyle");

                this.triFoldLayoutStyle = value;

                this.NotifyPropChange(PropertyIds.TriFoldLayoutStyle);
            }
        }

        #endregion // TriFoldLayoutStyle

        #region NotesAreaAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display notes in the notes area.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_NotesAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NotesAreaAppearance
        {
            get
            {
                if (this.notesAreaAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.notesAreaAppearanceHolder);

                return this.notesAreaAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.notesAreaAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.NotesAreaAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="NotesAreaAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="NotesAreaAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="NotesAreaAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasNotesAreaAppearance
        {
            get
            {
                return this.notesAreaAppearanceHolder != null &&
                        this.notesAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeNotesAreaAppearance()
        {
            return this.notesAreaAppearanceHolder != null && 
                this.notesAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="NotesAreaAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetNotesAreaAppearance()
        {
            if (this.HasNotesAreaAppearance)
            {
                this.notesAreaAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NotesAreaAppearance);
            }
        }

        #endregion // NotesAreaAppearance

        #region NotesAreaHeaderAppearance

        /// <summary>
        /// Returns or sets the appearance used to display the notes area header.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_NotesAreaHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NotesAreaHeaderAppearance
        {
            get
            {
                if (this.notesAreaHeaderAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.notesAreaHeaderAppearanceHolder);

                return this.notesAreaHeaderAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.notesAreaHeaderAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.NotesAreaHeaderAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="NotesAreaHeaderAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="NotesAreaHeaderAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="NotesAreaHeaderAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNotesAreaHeaderAppearance
        {
            get
            {
                return this.notesAreaHeaderAppearanceHolder != null &&
                        this.notesAreaHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeNotesAreaHeaderAppearance()
        {
            return this.notesAreaHeaderAppearanceHolder != null && 
                this.notesAreaHeaderAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="NotesAreaHeaderAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetNotesAreaHeaderAppearance()
        {
            if (this.HasNotesAreaHeaderAppearance)
            {
                this.notesAreaHeaderAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NotesAreaHeaderAppearance);
            }
        }

        #endregion // NotesAreaHeaderAppearance

        #region CalendarDetailsDescriptionAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display a memo within the calendar details area of the calendar.
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsDescriptionAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalendarDetailsDescriptionAppearance
        {
            get
            {
                if (this.calendarDetailsDescriptionAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.calendarDetailsDescriptionAppearanceHolder);

                return this.calendarDetailsDescriptionAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.calendarDetailsDescriptionAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.CalendarDetailsDescriptionAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CalendarDetailsDescriptionAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="CalendarDetailsDescriptionAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="CalendarDetailsDescriptionAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCalendarDetailsDescriptionAppearance
        {
            get
            {
                return this.calendarDetailsDescriptionAppearanceHolder != null &&
                        this.calendarDetailsDescriptionAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeCalendarDetailsDescriptionAppearance()
        {
            return this.calendarDetailsDescriptionAppearanceHolder != null && 
                this.calendarDetailsDescriptionAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="CalendarDetailsDescriptionAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetCalendarDetailsDescriptionAppearance()
        {
            if (this.HasCalendarDetailsDescriptionAppearance)
            {
                this.calendarDetailsDescriptionAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.CalendarDetailsDescriptionAppearance);
            }
        }

        #endregion // CalendarDetailsDescriptionAppearance

        #region CalendarDetailsHeaderAppearance

        /// <summary>
        /// Returns or sets the default appearance used to display the header of an item within the calendar details area of the calendar. 
        /// </summary>
        [LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CalendarDetailsHeaderAppearance
        {
            get
            {
                if (this.calendarDetailsHeaderAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.calendarDetailsHeaderAppearanceHolder);

                return this.calendarDetailsHeaderAppearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder(ref this.calendarDetailsHeaderAppearanceHolder, value);

                this.NotifyPropChange(PropertyIds.CalendarDetailsHeaderAppearance);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CalendarDetailsHeaderAppearance"/> has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">Checks the <see cref="CalendarDetailsHeaderAppearance"/> object to see if it has been allocated. It will return <b>false</b> if the appearance is using the default implicit defaults only.</p>
        /// <p class="body">Use the <see cref="CalendarDetailsHeaderAppearance"/> property to access or set the object reference.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCalendarDetailsHeaderAppearance
        {
            get
            {
                return this.calendarDetailsHeaderAppearanceHolder != null &&
                        this.calendarDetailsHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the appearance object should be serialized.
        /// </summary>
        protected bool ShouldSerializeCalendarDetailsHeaderAppearance()
        {
            return this.calendarDetailsHeaderAppearanceHolder != null && 
                this.calendarDetailsHeaderAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Releases the <see cref="CalendarDetailsHeaderAppearance"/> object and cause it to revert to the default resolution.
        /// </summary>
        public void ResetCalendarDetailsHeaderAppearance()
        {
            if (this.HasCalendarDetailsHeaderAppearance)
            {
                this.calendarDetailsHeaderAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.CalendarDetailsHeaderAppearance);
            }
        }

        #endregion // CalendarDetailsHeaderAppearance

        #endregion BeforeSerialize

        #region AfterSerialize

        #region ClipText

        internal bool ClipText
        {
            get
            {
                // Text trimming is handled through the TextTrimming property,
                // so we never want to clip text by default.
                //
                return false;
            }
        }
        #endregion ClipText

        #region StartTimeResolved

        /// <summary>
        /// The start time actually printed: the explicit or work-hour value, clamped to 23:59 and
        /// fitted to the logical day.
        /// </summary>
        internal TimeSpan StartTimeResolved
        {
            get
            {
                return this.CalculateStartEndTimeHelper(true, true);
            }
        }

        #endregion StartTimeResolved

        #region EndTimeResolved

        /// <summary>
        /// The end time actually printed, resolved the same way as the start.
        /// </summary>
        internal TimeSpan EndTimeResolved
        {
            get
            {
                return this.CalculateStartEndTimeHelper(false, true);
            }
        }

        #endregion EndTimeResolved

        #region DateHeaderFormatManager

        /// <summary>
        /// Created once per document and kept across prints.
        /// </summary>
        internal DateHeaderFormatManager DateHeaderFormatManager
        {
            get
            {
                if (this.dateHeaderFormatManager == null)
                    this.dateHeaderFormatManager = new DateHeaderFormatManager();

                return this.dateHeaderFormatManager;
            }
        }

        #endregion DateHeaderFormatManager

        #region CompressWeekendsResolved

        /// <summary>
        /// Default resolves to compressed weekends unless Saturday or Sunday is hidden, or the
        /// month view template shows weekends in full.
        /// </summary>
        internal bool CompressWeekendsResolved
        {
            get
            {
                switch (this.CompressWeekends)
                {
                    case DefaultableBoolean.Default:
                        break;
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                }

                // If the control is set to hide the weekends, no reason to compress them.
                //
                if (this.IsDayOfWeekVisible(System.DayOfWeek.Saturday) == false ||
                    this.IsDayOfWeekVisible(System.DayOfWeek.Sunday) == false)
                    return false;

                if (this.TemplateMonthViewSingle != null &&
                    this.TemplateMonthViewSingle.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Full)
                    return false;

                return true;
            }
        }
        #endregion CompressWeekendsResolved

        #region DoesCalendarSectionDisplayNotes

        /// <summary>
        /// True when any notes area is requested, except for TriFold. Which page shows each area is
        /// decided by the three Display...InCalendarSection properties below.
        /// </summary>
        internal bool DoesCalendarSectionDisplayNotes
        {
            get
            {
                // The TriFold does not support the notes area.
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                    return false;

                return this.IncludeBlankNotesArea || this.IncludeCalendarInfoNotesArea || this.IncludeLinedNotesArea;
            }
        }

        #endregion DoesCalendarSectionDisplayNotes

        #region DisplayLinedNotesInCalendarSection

        internal bool DisplayLinedNotesInCalendarSection
        {
            get
            {
                // A TriFold should never render the user notes area.
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                    return false;

                if (this.IncludeLinedNotesArea == false)
                    return false;

                // if there's only one page in the page, then the notes always
                // appear in the calendar section
                //
                if (this.PrintManager.PagesInLogicalPage == 1)
                    return true;

                // With two pages per logical page, lined notes go on page 2 for Daily, Weekly and
                // Monthly. Other styles do not show them in the calendar section once the logical
                // page is split.
                switch (this.PrintStyle)
                {
                    case SchedulePrintStyle.Daily:
                        return (this.PrintManager.PageInProgress == 2);

                    case SchedulePrintStyle.Weekly:
                    case SchedulePrintStyle.Monthly:
                        return (this.PrintManager.PageInProgress == 2);

                    default:
                        return false;
                }
            }
        }

        #endregion DisplayLinedNotesInCalendarSection

        #region DisplayBlankNotesInCalendarSection

        internal bool DisplayBlankNotesInCalendarSection
        {
            get
            {
                // A TriFold should never render the user notes area.
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                    return false;

                if (this.IncludeBlankNotesArea == false)
                    return false;

                // if there's only one page in the page, then the notes always
                // appear in the calendar section
                //
                if (this.PrintManager.PagesInLogicalPage == 1)
                    return true;

                switch (this.PrintStyle)
                {
                    case SchedulePrintStyle.Daily:
                        return (this.PrintManager.PageInProgress == 2);

                    case SchedulePrintStyle.Weekly:
                    case SchedulePrintStyle.Monthly:
                        // For Weekly and Monthly on two pages, when lined notes are shown and
                        // calendar info notes are not, the lined notes take page 2 and the blank
                        // notes move to page 1. Otherwise the blank notes are on page 2.
                        if ((this.IncludeLinedNotesArea) && (!IncludeCalendarInfoNotesArea))
                            return (this.PrintManager.PageInProgress == 1);

                        return (this.PrintManager.PageInProgress == 2);

                    default:
                        return false;
                }
            }
        }

        #endregion DisplayBlankNotesInCalendarSection

        #region DisplayCalInfoNotesInCalendarSection

        internal bool DisplayCalInfoNotesInCalendarSection
        {
            get
            {
                // A TriFold should never render the user notes area.
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                    return false;

                if (this.IncludeCalendarInfoNotesArea == false)
                    return false;

                // if there's only one page in the page, then the notes always
                // appear in the calendar section
                //
                if (this.PrintManager.PagesInLogicalPage == 1)
                    return true;

                // With two pages, Daily shows calendar info notes on page 2, while Weekly and
                // Monthly place them on page 1.
                switch (this.PrintStyle)
                {
                    case SchedulePrintStyle.Daily:
                        return (this.PrintManager.PageInProgress == 2);

                    case SchedulePrintStyle.Weekly:
                    case SchedulePrintStyle.Monthly:
                        if (false == this.IncludeLinedNotesArea && false == this.IncludeCalendarInfoNotesArea)
                            return (this.PrintManager.PageInProgress == 2);

                        return (this.PrintManager.PageInProgress == 1);

                    default:
                        return false;
                }
            }
        }

        #endregion DisplayCalInfoNotesInCalendarSection

        #region DisplaySchedulePlaceHolderInCalendarSection

        internal bool DisplaySchedulePlaceHolderInCalendarSection
        {
            get
            {
                // TriFold always draws the schedule placeholder; it has no notes pages.
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                    return true;

                switch (this.PrintStyle)
                {
                    // When a day overflows to a second page, the schedule is not
                    // rendered on that second page.
                    // 
                    case SchedulePrintStyle.Daily:
                        // A Daily print spread over two pages leaves the schedule off page 2.
                        if (this.PrintManager.PagesInLogicalPage > 1 && this.PrintManager.PageInProgress == 2)
                            return false;
                        break;
                }

                return true;
            }
        }

        #endregion DisplaySchedulePlaceHolderInCalendarSection

        #region PageStartDate
        /// <summary>
        /// These values come from the current job's print manager. Read outside a print, they come
        /// from a newly created manager.
        /// </summary>
        internal DateTime PageStartDate
        {
            get { return this.PrintManager.PageStartDate; }
        }
        #endregion PageStartDate

        #region PageEndDate
        internal DateTime PageEndDate
        {
            get { return this.PrintManager.PageEndDate; }
        }
        #endregion PageEndDate

        #region NoteFont

        internal Font NoteFont
        {
            get { return this.PrintManager.NoteFont; }
        }

        #endregion NoteFont

        #region CurrentPageCalendarDetails
        internal CalendarDetailItem[] CurrentPageCalendarDetails
        {
            get { return this.printManager.CurrentCalendarDetails; }
        }
        #endregion CurrentPageCalendarDetails

        #region OwnersInPage
        internal Owner[] OwnersInPage
        {
            get
            {
                return this.PrintManager.OwnersInPage;
            }
        }
        #endregion OwnersInPage

        #region NotesSectionAlignmentInPage
        /// <summary>
        /// On a single page the notes sit at the right. On a two-page Daily print they are centred,
        /// since page 2 gives them the full width. On two-page Weekly or Monthly prints they are on
        /// the left of page 1 and the right of page 2.
        /// </summary>
        internal HAlign NotesSectionAlignmentInPage
        {
            get
            {
                if (this.PrintManager.PagesInLogicalPage == 1)
                    return HAlign.Right;

                switch (this.PrintStyle)
                {
                    case SchedulePrintStyle.Daily:
                        return HAlign.Center;

                    case SchedulePrintStyle.Weekly:
                    case SchedulePrintStyle.Monthly:
                        {
                            if (this.PrintManager.PageInProgress == 1)
                                return HAlign.Left;
                            return HAlign.Right;
                        }

                    default:
                        return HAlign.Right;
                }
            }
        }

        #endregion NotesSectionAlignmentInPage

        #region CurrentPageMemoItems

        internal MemoItem[] CurrentPageMemoItems
        {
            get
            {
                return printManager.CurrentMemoItems;
            }
        }

        #endregion CurrentPageMemoItems

        #region MaximumCalendarSectionHeight

        internal int MaximumCalendarSectionHeight
        {
            get
            {
                return this.PrintManager.MaximumCalendarSectionHeight;
            }
        }

        #endregion MaximumCalendarSectionHeight
        #endregion AfterSerialize

        #region Internal Properties

        /// <summary>
        /// Created on demand. It holds the owned calendar info and look, and disposing it in
        /// Dispose disposes them as well.
        /// </summary>
        private IContainer ComponentContainer
        {
            get
            {
                if (this.componentContainer == null)
                    this.componentContainer = new Container();

                return this.componentContainer;
            }
        }

        /// <summary>
        /// Created on first use, including when the internal properties above are read outside a
        /// print. It is disposed and reset to null at the end of each print.
        /// </summary>
        private PrintManager PrintManager
        {
            get
            {
                if (this.printManager == null)
                    this.printManager = new PrintManager(this);

                return this.printManager;
            }
        }
        #endregion Internal Properties

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Public Methods

        #region ResolveDateHeaderAreaAppearance
        /// <summary>
        /// Resolves the appearance used for the date header area.
        /// </summary>
        /// <param name="appearance">The appearance data that receives the resolved values.</param>
        /// <param name="requestedProps">The properties that should be resolved.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResolveDateHeaderAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Merged in order: this section's appearance, the page body, and the document's
            // appearance. Each fallback below applies only to a property that is still unset and
            // still requested, and then clears its request bit.
            if (this.HasDateHeaderAreaAppearance)
                this.DateHeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                0 != (requestedProps & AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) &&
                0 != (requestedProps & AppearancePropFlags.FontName))
            {
                appearance.FontData.Name = "Tahoma";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            // The font is 12 points for TriFold and Timeline, 24 otherwise.
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) &&
                0 != (requestedProps & AppearancePropFlags.FontSize))
            {
                // The tri-fold and timeline print styles use a smaller font, else use 24
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold || this.PrintStyle == SchedulePrintStyle.Timeline)
                {
                    appearance.FontData.SizeInPoints = 12;
                }
                else
                {
                    appearance.FontData.SizeInPoints = 24;
                }
                requestedProps &= ~AppearancePropFlags.FontSize;
            }            
        }
        #endregion ResolveDateHeaderAreaAppearance

        #region ResolveDateHeaderDayAppearance
        /// <summary>
        /// Resolves the appearance used for the day columns of the date header area.
        /// </summary>
        /// <param name="appearance">The appearance data that receives the resolved values.</param>
        /// <param name="requestedProps">The properties that should be resolved.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResolveDateHeaderDayAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasDateHeaderDayAppearance)
                this.DateHeaderDayAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) &&
                0 != (requestedProps & AppearancePropFlags.FontName))
            {
                appearance.FontData.Name = "Tahoma";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            // The font is 8 points for TriFold, 14 otherwise.
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) &&
                0 != (requestedProps & AppearancePropFlags.FontSize))
            {
                // The tri-fold print style uses 8, else use 14
                //
                if (this.PrintStyle == SchedulePrintStyle.TriFold)
                {
                    appearance.FontData.SizeInPoints = 8;
                }
                else
                {
                    appearance.FontData.SizeInPoints = 14;
                }
                requestedProps &= ~AppearancePropFlags.FontSize;
            }
        }
        #endregion ResolveDateHeaderDayAppearance

        #endregion Public Methods

        #region Private Methods

        #region VerifyNotInPrint
        /// <summary>
        /// Throws InvalidOperationException while a print job is running, naming the property in
        /// the message.
        /// </summary>
        private void VerifyNotInPrint(string propertyName)
        {
            if (this.isPrintInProgress)
                throw new InvalidOperationException(string.Format("The '{0}' property may not be changed while a print operation is in progress.", propertyName));
        }
        #endregion VerifyNotInPrint

        /// <summary>
        /// Enum.IsDefined accepts only declared members. An undeclared integer cast to the enum
        /// throws InvalidEnumArgumentException.
        /// </summary>
        private void VerifyEnumPropertyIsValid(Type enumType, int value)
        {
            if (false == System.Enum.IsDefined(enumType, value))
                throw new InvalidEnumArgumentException("value", value, enumType);
        }


        /// <summary>
        /// Subscribes the new holder once to SubObjectPropChanged. It does nothing if the holder
        /// already exists.
        /// </summary>
        private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder == null)
            {
                appearanceHolder = new AppearanceHolder();
                appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
        {
            // Assignment is skipped only when the holder exists, already has an appearance, and
            // value is that same object. In every other case the value, including null, is passed
            // to the holder.
            if (appearanceHolder == null || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance)
            {
                if (appearanceHolder == null)
                    CreateAppearanceHolder(ref appearanceHolder);

                appearanceHolder.Appearance = value;
            }
        }

        #region InitializePrintSettings
        /// <summary>
        /// With beforeInitializeEvent true, only the border is set, so templates and handlers can
        /// still change it. With false, the non-scrolling settings are forced after them.
        /// </summary>
        private void InitializePrintSettings(UltraDayView control, bool beforeInitializeEvent)
        {
            if (beforeInitializeEvent)
            {
                control.BorderStyle     = UIElementBorderStyle.Solid;
                return;
            }

            // No column scrolling, no scrollbar, and no minimum count of visible time slots.
            control.ColumnScrolling                 = DayViewColumnScrolling.None;
            control.ScrollbarVisible                = false;
            control.MinimumVisibleTimeSlots         = 0;
        }

        private void InitializePrintSettings(UltraWeekView control, bool beforeInitializeEvent)
        {
            if (beforeInitializeEvent)
            {
                control.BorderStyle     = UIElementBorderStyle.Solid;
                return;
            }

            control.ScrollbarVisible    = false;
            control.OwnerNavigationStyle = OwnerNavigationStyle.None;

            // Outside the Weekly style, the week view shows all owners merged into a single view.
            if (this.PrintStyle != SchedulePrintStyle.Weekly)
            {
                control.OwnerDisplayStyle = OwnerDisplayStyle.Merged;
                control.MaximumOwnersInView = 1;
            }
        }

        private void InitializePrintSettings(UltraMonthViewSingle control, bool beforeInitializeEvent)
        {
            if (beforeInitializeEvent)
            {
                control.BorderStyle = UIElementBorderStyle.Solid;
                return;
            }

            control.ScrollbarVisible = false;
            control.OwnerNavigationStyle = OwnerNavigationStyle.None;

            // The resolved weekend choice is applied after the template copy and the event, so it
            // overrides any WeekendDisplayStyle they set.
            control.WeekendDisplayStyle = this.CompressWeekendsResolved
                ? WeekendDisplayStyleEnum.Compressed
                : WeekendDisplayStyleEnum.Full;

            // Weekly shows a single week row, Monthly keeps the template's layout, and every other
            // style merges the owners into one view.
            switch (this.PrintStyle)
            {
                case SchedulePrintStyle.Weekly:
                    control.VisibleWeeks = 1;
                    break;

                case SchedulePrintStyle.Monthly:
                    break;

                default:
                    control.OwnerDisplayStyle = OwnerDisplayStyle.Merged;
                    control.MaximumOwnersInView = 1;
                    break;
            }
        }

        private void InitializePrintSettings(UltraMonthViewMulti control, bool beforeInitializeEvent)
        {
            bool isDatHeaderMonthViewControl = this.PrintManager.IsDateHeaderMonthViewMulti(control);
            if (beforeInitializeEvent)
            {
                control.BorderStyleMonthHeader = UIElementBorderStyle.None;

                if (isDatHeaderMonthViewControl)
                {
                    control.BorderStyle = UIElementBorderStyle.None;
                    // The date header shows two months side by side, with small fixed fonts, no
                    // themes and no trailing days.
                    control.MonthDimensions = new Size(2, 1);
                    control.AllowWeekSelection = false;

                    // All of these properties should be used only if the date header view is used.
                    control.Appearance.FontData.Name = "Tahoma";
                    control.Appearance.FontData.SizeInPoints = 6.0f;
                    control.BorderStyle = UIElementBorderStyle.None;
                    control.BorderStyleMonthHeader = Infragistics.Win.UIElementBorderStyle.None;
                    control.MinimumDaySize = new Size(18, 0);
                    control.MonthHeaderPadding = Size.Empty;
                    control.MonthPadding = new Size(5, 0);
                    control.UseOsThemes = DefaultableBoolean.False;
                    control.TrailingDaysVisible = false;

                    // We need to set the backcolor of the control to Transparent and
                    // the backcolorAlpha of the appearance to Transparent to block
                    // the paint from coming through and being used as the back color
                    // of the date header
                    //
                    control.BackColor = System.Drawing.Color.Transparent;
                    control.Appearance.BackColorAlpha = Alpha.Transparent;
                }
            }

            // Scroll buttons are hidden in both phases for every month view multi.
            control.MonthScrollButtonsVisible = DefaultableBoolean.False;
            control.YearScrollButtonsVisible = DefaultableBoolean.False;

        }

        /// <summary>
        /// Runs the same way before and after the event, so anything a template or handler
        /// re-enabled is hidden again by the second call.
        /// </summary>
        private void InitializePrintSettings(UltraTimelineView control, bool beforeInitializeEvent)
        {
            //Since we do not print the additional interval scroller
            DateTimeIntervalsCollection timelineViewIntervals = control.AdditionalIntervals;
            foreach (Infragistics.Win.UltraWinSchedule.DateTimeInterval interval in timelineViewIntervals)
            {
                interval.DateNavigationButtonVisibility = TimelineViewDateNavigationButtonVisibility.Hide;
            }

            //Turn off buttons for print preview so that do not appear
            control.ColumnScrollBarVisibility = TimelineViewColumnScrollBarVisibility.Hide;
            control.OwnerScrollBarVisibility = TimelineViewOwnerScrollBarVisibility.Hide;
            control.ActivityScrollButtonVisibility = TimelineViewActivityScrollButtonVisibility.Hide;
        }
        #endregion InitializePrintSettings

        #region CopyProperties
        private static void CopyProperties(UltraDayView source, UltraDayView destination)
        {
            destination.AdditionalTimeZoneLabel    = source.AdditionalTimeZoneLabel;
            destination.AdditionalTimeZoneUtcOffset = source.AdditionalTimeZoneUtcOffset;
            destination.AdditionalTimeZoneVisible  = source.AdditionalTimeZoneVisible;
            destination.AppointmentShadowVisible   = source.AppointmentShadowVisible;
            destination.BorderStyle                = source.BorderStyle;
            destination.CurrentTimeIndicatorVisible = source.CurrentTimeIndicatorVisible;
            destination.CurrentTimeZoneLabel       = source.CurrentTimeZoneLabel;
            destination.DayTextFormat              = source.DayTextFormat;
            destination.GroupingStyle              = source.GroupingStyle;
            destination.HideTimeSlotDescriptorArea = source.HideTimeSlotDescriptorArea;
            destination.IdleTimeBarColor           = source.IdleTimeBarColor;
            destination.PreferredInViewColumnCount = source.PreferredInViewColumnCount;
            destination.PreferredInViewGroupCount  = source.PreferredInViewGroupCount;
            destination.ShowEditorButtons          = source.ShowEditorButtons;
            destination.ShowOwnerHeader            = source.ShowOwnerHeader;
            destination.TimeSlotDescriptorLabelStyle = source.TimeSlotDescriptorLabelStyle;
            destination.TimeSlotInterval           = source.TimeSlotInterval;
            destination.AppointmentEditorComponent = source.AppointmentEditorComponent;
            destination.AppointmentEditor          = source.AppointmentEditor;

            destination.MinimumColumnWidth = source.MinimumColumnWidth;

            if (source.Appearances.Count > 0)
                destination.Appearances.CloneAndAppendContents(source.Appearances);

            if (source.HasAllDayEventAreaAppearance)
                MergeAppearance(source.AllDayEventAreaAppearance,       destination.AllDayEventAreaAppearance);

            if (source.HasAppearance)
                MergeAppearance(source.Appearance,                      destination.Appearance);

            if (source.HasNonWorkingHourTimeSlotAppearance)
                MergeAppearance(source.NonWorkingHourTimeSlotAppearance, destination.NonWorkingHourTimeSlotAppearance);

            if (source.HasTimeSlotDescriptorAppearance)
                MergeAppearance(source.TimeSlotDescriptorAppearance,    destination.TimeSlotDescriptorAppearance);

            if (source.HasWorkingHourTimeSlotAppearance)
                MergeAppearance(source.WorkingHourTimeSlotAppearance,   destination.WorkingHourTimeSlotAppearance);
        }

        private static void CopyProperties(UltraWeekView source, UltraWeekView destination)
        {
            destination.ActivityDisplayStyle       = source.ActivityDisplayStyle;

            if (source.HasAppearance)
                MergeAppearance(source.Appearance,                  destination.Appearance);

            if (source.Appearances.Count > 0)
                destination.Appearances.CloneAndAppendContents(source.Appearances);

            destination.AppointmentEditor          = source.AppointmentEditor;
            destination.AppointmentEditorComponent = source.AppointmentEditorComponent;
            destination.AppointmentEndTimeVisible  = source.AppointmentEndTimeVisible;
            destination.BorderStyle                = source.BorderStyle;
            destination.BorderStyleDay             = source.BorderStyleDay;
            destination.BorderStyleDayHeader       = source.BorderStyleDayHeader;
            destination.DayDisplayStyle            = source.DayDisplayStyle;
            destination.NoteEditor                 = source.NoteEditor;
            destination.NoteEditorComponent        = source.NoteEditorComponent;
            destination.ShowEditorButtons          = source.ShowEditorButtons;
            destination.TimeDisplayStyle           = source.TimeDisplayStyle;
            destination.MaximumOwnersInView        = source.MaximumOwnersInView;
            destination.OwnerDisplayStyle          = source.OwnerDisplayStyle;
            destination.ShowOwnerHeader            = source.ShowOwnerHeader;
        }

        private static void CopyProperties(UltraMonthViewSingle source, UltraMonthViewSingle destination)
        {
            if (source.HasAppearance)
                MergeAppearance(source.Appearance,       destination.Appearance);

            if (source.Appearances.Count > 0)
                destination.Appearances.CloneAndAppendContents(source.Appearances);

            destination.ActivityDisplayStyle         = source.ActivityDisplayStyle;
            destination.AppointmentEditor            = source.AppointmentEditor;
            destination.AppointmentEditorComponent   = source.AppointmentEditorComponent;
            destination.AppointmentEndTimeVisible    = source.AppointmentEndTimeVisible;
            destination.BorderStyle                  = source.BorderStyle;
            destination.BorderStyleDay               = source.BorderStyleDay;
            destination.BorderStyleDayOfWeekHeader   = source.BorderStyleDayOfWeekHeader;
            destination.BorderStyleWeekNumber        = source.BorderStyleWeekNumber;
            destination.DayDisplayStyle              = source.DayDisplayStyle;
            destination.DayOfWeekHeaderDisplayStyle  = source.DayOfWeekHeaderDisplayStyle;
            destination.NoteEditor                   = source.NoteEditor;
            destination.NoteEditorComponent          = source.NoteEditorComponent;
            destination.ShowEditorButtons            = source.ShowEditorButtons;
            destination.TimeDisplayStyle             = source.TimeDisplayStyle;
            destination.WeekendDisplayStyle          = source.WeekendDisplayStyle;
            destination.WeekHeaderDisplayStyle       = source.WeekHeaderDisplayStyle;
            destination.YearDisplayStyle             = source.YearDisplayStyle;
            destination.MaximumOwnersInView          = source.MaximumOwnersInView;
            destination.OwnerDisplayStyle            = source.OwnerDisplayStyle;
            destination.ShowOwnerHeader              = source.ShowOwnerHeader;
        }

        private static void CopyProperties(UltraMonthViewMulti source, UltraMonthViewMulti destination)
        {
            if (source.HasAppearance)
                MergeAppearance(source.Appearance,             destination.Appearance);

            if (source.Appearances.Count > 0)
                destination.Appearances.CloneAndAppendContents(source.Appearances);

            destination.BorderStyle                        = source.BorderStyle;
            destination.BorderStyleCalendar                = source.BorderStyleCalendar;
            destination.BorderStyleDay                     = source.BorderStyleDay;
            destination.BorderStyleMonthHeader             = source.BorderStyleMonthHeader;
            destination.ButtonStyle                        = source.ButtonStyle;
            destination.CalendarAlign                      = source.CalendarAlign;
            destination.DayDisplayStyle                    = source.DayDisplayStyle;
            destination.DayOfWeekCaptionStyle              = source.DayOfWeekCaptionStyle;
            destination.DayOfWeekDisplayStyle              = source.DayOfWeekDisplayStyle;
            destination.MinimumDaySize                     = source.MinimumDaySize;
            destination.MonthHeaderCaptionStyle            = source.MonthHeaderCaptionStyle;
            destination.MonthHeaderPadding                 = source.MonthHeaderPadding;
            destination.MonthHeadersVisible                = source.MonthHeadersVisible;
            destination.MonthOrientation                   = source.MonthOrientation;
            destination.MonthPadding                       = source.MonthPadding;


            destination.OverrideFontSettings               = source.OverrideFontSettings;
            destination.PlaceHoldersVisible                = source.PlaceHoldersVisible;
            destination.TrailingDaysVisible                = source.TrailingDaysVisible;
            destination.UseAlternateMonthAppearances       = source.UseAlternateMonthAppearances;
            destination.WeekNumbersVisible                 = source.WeekNumbersVisible;
        }

        private static void CopyProperties( UltraTimelineView source, UltraTimelineView destination )
        {
            // Clone the primary interval before assigning it to the template because we can't just
            // assign destination's PrimaryInterval to source's and then the scheduler will throw
            // an exception saying primary interval set in two places.
            // 
            DateTimeInterval primaryInterval = source.PrimaryInterval;
            DateTimeInterval clonedPrimaryInterval = primaryInterval is ICloneable ? (DateTimeInterval)((ICloneable)primaryInterval).Clone( ) : null;
            clonedPrimaryInterval.SetControl( destination );
            // The clone is bound to the destination control before it becomes the destination's
            // primary interval.
            destination.PrimaryInterval = clonedPrimaryInterval;

            // Now add the non-primary intervals as clones.
            // 
            foreach ( DateTimeInterval interval in source.AdditionalIntervals )
            {
                // The primary interval can also be listed among the additional intervals. It is
                // skipped here because its clone was already assigned above.
                if ( interval.IsPrimaryInterval )
                    continue;

                DateTimeInterval clonedInterval = interval is ICloneable ? (DateTimeInterval)( (ICloneable)interval ).Clone( ) : null;
                // Intervals that do not implement ICloneable are left out of the destination.
                if ( clonedInterval != null )
                {
                    clonedInterval.SetControl( destination );
                    destination.AdditionalIntervals.Add( clonedInterval );
                }
            }

            if ( source.HasAppearance )
                MergeAppearance( source.Appearance, destination.Appearance );

            if (source.HasActiveOwnerHeaderAppearance)
                MergeAppearance(source.ActiveOwnerHeaderAppearance, destination.ActiveOwnerHeaderAppearance);

            if ( source.HasColumnHeaderAppearance )
                MergeAppearance( source.ColumnHeaderAppearance, destination.ColumnHeaderAppearance );

            if ( source.HasNonWorkingHourAppearance )
                MergeAppearance( source.NonWorkingHourAppearance, destination.NonWorkingHourAppearance );

            if ( source.HasOwnerHeaderAppearance )
                MergeAppearance( source.OwnerHeaderAppearance, destination.OwnerHeaderAppearance );

            if ( source.HasSelectedDateTimeRangeAppearance )
                MergeAppearance( source.SelectedDateTimeRangeAppearance, destination.SelectedDateTimeRangeAppearance );

            if ( source.HasWorkingHourAppearance )
                MergeAppearance( source.WorkingHourAppearance, destination.WorkingHourAppearance );

            // InitializeFrom copies the appointment display settings into the destination's own
            // object instead of sharing the source's.
            destination.AlignActivityWithPrimaryInterval         = source.AlignActivityWithPrimaryInterval;
            destination.AppointmentDisplaySettings.InitializeFrom( source.AppointmentDisplaySettings );
            destination.AppointmentEditor = source.AppointmentEditor;
            destination.AppointmentEditorComponent = source.AppointmentEditorComponent;
            destination.AppointmentVisibility = source.AppointmentVisibility;
            destination.ColumnHeaderImageSize = source.ColumnHeaderImageSize;
            destination.ColumnHeaderImageVisible = source.ColumnHeaderImageVisible;
            destination.ColumnWidth = source.ColumnWidth;
            destination.HolidayVisibility = source.HolidayVisibility;
            destination.MaximumOwnersInView                      = source.MaximumOwnersInView;

            destination.MinimumActivityDuration                  = source.MinimumActivityDuration;
            destination.OwnerGroupingStyle                       = source.OwnerGroupingStyle;
            destination.OwnerHeaderImageSize                     = source.OwnerHeaderImageSize;
            destination.OwnerHeaderImageVisible                  = source.OwnerHeaderImageVisible;

            destination.OwnerHeadersVisible                      = source.OwnerHeadersVisible;
            destination.OwnerHeaderTextOrientation               = source.OwnerHeaderTextOrientation;

            destination.UseOsThemes                              = source.UseOsThemes;
            destination.UseFlatMode                              = source.UseFlatMode;

            // The vertical scroll position is copied as a plain value, after all other settings.
            destination.ScrollManager.VScrollBarInfo.Value       = source.ScrollManager.VScrollBarInfo.Value;
        }
        #endregion CopyProperties

        #region ValidateTime
        /// <summary>
        /// Both bounds are inclusive: 24:00 is accepted, while 24:00:01 and negative spans throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static void ValidateTime(System.TimeSpan timeSpan)
        {
            System.TimeSpan min = MinTimeAllowed;
            System.TimeSpan max = MaxTimeAllowed;

            if (timeSpan < min || timeSpan > max)
                throw new ArgumentOutOfRangeException("value", timeSpan, string.Format("The time must be between '{0}' and '{1}'", min, max));
        }
        #endregion ValidateTime

        #region MergeAppearance
        /// <summary>
        /// Copies only the properties set on the source; the destination keeps the rest. It returns
        /// early when the source has no render property set.
        /// </summary>
        private static void MergeAppearance(AppearanceBase source, AppearanceBase destination)
        {
            if (false == source.HavePropertiesBeenSet(AppearancePropFlags.AllRender))
                return;

            // Any member without a case in the helper, such as a combined mask, is skipped by the
            // helper's switch.
            System.Array props = System.Enum.GetValues(typeof(AppearancePropFlags));
            foreach (AppearancePropFlags propId in props)
                MergeAppearanceHelper(source, destination, propId);
        }

        private static void MergeAppearanceHelper(AppearanceBase source, AppearanceBase target, AppearancePropFlags propId)
        {
            if (source.HasPropertyBeenSet(propId) == false)
                return;

            switch (propId)
            {
                case AppearancePropFlags.BackColor:                 target.BackColor = source.BackColor;                                     break;
                case AppearancePropFlags.BackColorDisabled:         target.BackColorDisabled = source.BackColorDisabled;                     break;
                case AppearancePropFlags.BackColor2:                target.BackColor2 = source.BackColor2;                                   break;
                case AppearancePropFlags.BackColorDisabled2:        target.BackColorDisabled2 = source.BackColorDisabled2;                   break;
                case AppearancePropFlags.BackColorAlpha:            target.BackColorAlpha = source.BackColorAlpha;                           break;
                case AppearancePropFlags.BackHatchStyle:            target.BackHatchStyle = source.BackHatchStyle;                           break;
                case AppearancePropFlags.BackGradientStyle:         target.BackGradientStyle = source.BackGradientStyle;                     break;
                case AppearancePropFlags.BackGradientAlignment:     target.BackGradientAlignment = source.BackGradientAlignment;             break;
                case AppearancePropFlags.ForeColor:                 target.ForeColor = source.ForeColor;                                     break;
                case AppearancePropFlags.ForeColorDisabled:         target.ForeColorDisabled = source.ForeColorDisabled;                     break;
                case AppearancePropFlags.ForegroundAlpha:           target.ForegroundAlpha = source.ForegroundAlpha;                         break;
                case AppearancePropFlags.BorderColor:               target.BorderColor = source.BorderColor;                                 break;
                case AppearancePropFlags.BorderColor3DBase:         target.BorderColor3DBase = source.BorderColor3DBase;                     break;
                case AppearancePropFlags.BorderAlpha:               target.BorderAlpha = source.BorderAlpha;                                 break;
                case AppearancePropFlags.TextHAlign:                target.TextHAlign = source.TextHAlign;                                   break;
                case AppearancePropFlags.TextVAlign:                target.TextVAlign = source.TextVAlign;                                   break;
                case AppearancePropFlags.TextTrimming:              target.TextTrimming = source.TextTrimming;                               break;
                case AppearancePropFlags.ImageHAlign:               target.ImageHAlign = source.ImageHAlign;                                 break;
                case AppearancePropFlags.ImageVAlign:               target.ImageVAlign = source.ImageVAlign;                                 break;
                case AppearancePropFlags.Image:                     target.Image = source.Image;                                             break;
                case AppearancePropFlags.ImageAlpha:                target.ImageAlpha = source.ImageAlpha;                                   break;
                case AppearancePropFlags.ImageBackgroundAlpha:      target.ImageBackgroundAlpha = source.ImageBackgroundAlpha;               break;
                case AppearancePropFlags.ImageBackground:           target.ImageBackground = source.ImageBackground;                         break;
                case AppearancePropFlags.ImageBackgroundOrigin:     target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;             break;
                case AppearancePropFlags.ImageBackgroundStyle:      target.ImageBackgroundStyle = source.ImageBackgroundStyle;               break;
                case AppearancePropFlags.AlphaLevel:                target.AlphaLevel = source.AlphaLevel;                                   break;
                case AppearancePropFlags.Cursor:                    target.Cursor = source.Cursor;                                           break;
                case AppearancePropFlags.FontName:                  target.FontData.Name = source.FontData.Name;                             break;
                case AppearancePropFlags.FontSize:                  target.FontData.SizeInPoints = source.FontData.SizeInPoints;             break;
                case AppearancePropFlags.FontBold:                  target.FontData.Bold = source.FontData.Bold;                             break;
                case AppearancePropFlags.FontItalic:                target.FontData.Italic = source.FontData.Italic;                         break;
                case AppearancePropFlags.FontStrikeout:             target.FontData.Strikeout = source.FontData.Strikeout;                   break;
                case AppearancePropFlags.FontUnderline:             target.FontData.Underline = source.FontData.Underline;                   break;
                case AppearancePropFlags.ThemedElementAlpha:        target.ThemedElementAlpha = source.ThemedElementAlpha;                   break;
                case AppearancePropFlags.ImageBackgroundDisabled:   target.ImageBackgroundDisabled = source.ImageBackgroundDisabled;           break;
                case AppearancePropFlags.ImageBackgroundStretchMargins:   target.ImageBackgroundStretchMargins = source.ImageBackgroundStretchMargins;           break;
            }
        }
        #endregion MergeAppearance

        #region CalculateStartEndTimeHelper
        /// <summary>
        /// Resolves the start or end of the printed time-of-day window. An explicit StartTime or
        /// EndTime wins when either one is non-zero. Otherwise the working hours of the visible
        /// working days are used. When allowLogicalDayAdjustments is true, the result is then
        /// fitted into the calendar's logical day. The recursive calls pass false, so they return
        /// the unfitted partner value and never recurse a second time.
        /// </summary>
        private TimeSpan CalculateStartEndTimeHelper(bool isStartTime, bool allowLogicalDayAdjustments)
        {
            TimeSpan result;

            // Both values at 0:00 means "not set". If only one is set, the other stays at zero and
            // is read through the property getters. For example, a StartTime of 8:00 with an
            // EndTime of 0:00 yields an end of 8:00, because the EndTime getter never reports less
            // than StartTime.
            if (this.StartTime != TimeDefault || this.EndTime != TimeDefault)
            {
                result = isStartTime ? this.StartTime : this.EndTime;
            }
            else
            {
                // This is the work-hour fallback. When no working day is visible, these helpers
                // return 7:00 and 19:00.
                result = isStartTime
                    ? this.GetEarliestWorkingTime()
                    : this.GetLatestWorkingTime();
            }

            // Never show more than the last time slot of the day.
            // 
            if ( result > MaxDayViewTimeSlotTime )
                result = MaxDayViewTimeSlotTime;

            // By this point the result is at most 23:59, so an EndTime of 24:00 has already been
            // pulled back to the last one-minute slot. The logical-day fit below runs only when
            // the calendar's logical day differs from the calendar day.
            if (allowLogicalDayAdjustments &&
                this.CalendarInfo != null &&
                this.CalendarInfo.IsLogicalDayDifferent)
            {
                // The partner bound is computed without the logical-day fit, so both bounds are
                // compared in the same unadjusted form.
                TimeSpan startTime = isStartTime ? result : this.CalculateStartEndTimeHelper(true, false);
                TimeSpan endTime = isStartTime == false ? result : this.CalculateStartEndTimeHelper(false, false);
                TimeSpan logicalDayOffset = this.CalendarInfo.LogicalDayOffset;

                DateTime dayStartDateTime;
                DateTime dayEndDateTime;
                // Only the TimeOfDay parts of the extent computed for this fixed date are used
                // below.
                System.DateTime originTime = new DateTime(2000, 1, 1);
                this.CalendarInfo.GetLogicalDayExtent(originTime, out dayStartDateTime, out dayEndDateTime, true);

                // Compare the times by their time slot index within the logical day.
                //
                int dtIndex = PrintManager.GetTimeSlotIndex(TimeSlotInterval.OneMinute, dayEndDateTime.TimeOfDay, logicalDayOffset);
                // Slot indexes are counted at one-minute resolution from the logical day offset,
                // so times are ranked by their place in the logical day rather than by clock
                // value. An index above dtIndex ranks after the logical day's end.
                int startIndex = PrintManager.GetTimeSlotIndex(TimeSlotInterval.OneMinute, startTime, logicalDayOffset);
                int endIndex = PrintManager.GetTimeSlotIndex(TimeSlotInterval.OneMinute, endTime, logicalDayOffset);

                // The end is advanced one minute only after its index was taken. dtIndex therefore
                // still marks the last minute, while the TimeOfDay values used below act as the
                // boundary just past it.
                dayEndDateTime = dayEndDateTime.AddMinutes(1.0);

                // Both bounds rank after the logical day's end. The result is snapped to one edge
                // of the logical day, chosen by comparing the raw clock values with the day's
                // start and end.
                if (startIndex > dtIndex &&
                    endIndex > dtIndex)
                {
                    if (dayStartDateTime.TimeOfDay > startTime && dayEndDateTime.TimeOfDay < endTime)
                        result = isStartTime ? dayStartDateTime.TimeOfDay : dayEndDateTime.TimeOfDay;
                    else if (dayEndDateTime.TimeOfDay < startTime && dayEndDateTime.TimeOfDay < endTime)
                        result = dayEndDateTime.TimeOfDay;
                    else if (dayStartDateTime.TimeOfDay > startTime && dayStartDateTime.TimeOfDay > endTime)
                        result = dayStartDateTime.TimeOfDay;
                    else if (dayEndDateTime.TimeOfDay > startTime || dayStartDateTime.TimeOfDay > endTime)
                        result = dayEndDateTime.TimeOfDay;
                    else
                        result = dayStartDateTime.TimeOfDay;
                }
                // Handle the cases where start and end wrap from one day to another
                //
                else if (startIndex > dtIndex)
                {
                    // Only the start ranks past the logical day's end. The start snaps to the
                    // logical day's start and the end is kept.
                    result = isStartTime ? dayStartDateTime.TimeOfDay : endTime;
                }
                else if (endIndex > dtIndex)
                {
                    // Only the end ranks past the logical day's end. The end snaps to the logical
                    // day's end and the start is kept.
                    result = isStartTime ? startTime : dayEndDateTime.TimeOfDay;
                }
                else if (endIndex > startIndex)
                {
                    // Both bounds lie inside the logical day and are in order, so the window is
                    // used as is.
                    result = isStartTime ? startTime : endTime;
                }
                else
                {
                    // Both bounds lie inside, but the end does not rank after the start, as with a
                    // window that wraps across the offset. The start snaps to the logical day's
                    // start and the end is kept.
                    result = isStartTime ? dayStartDateTime.TimeOfDay : endTime;
                }
            }

            return result;
        }
        #endregion CalculateStartEndTimeHelper
        #region GetPlaceHolderControl
        /// <summary>
        /// Returns the print manager's control for the placeholder type, or null for any other
        /// type. Reading it creates a print manager if none exists.
        /// </summary>
        internal UltraScheduleControlBase GetPlaceHolderControl(SchedulePlaceHolderType placeHolderType)
        {
            switch (placeHolderType)
            {
                case SchedulePlaceHolderType.DayView:
                    return this.PrintManager.DayView;

                case SchedulePlaceHolderType.WeekView:
                    return this.PrintManager.WeekView;

                case SchedulePlaceHolderType.MonthViewSingle:
                    return this.PrintManager.MonthViewSingle;

                case SchedulePlaceHolderType.MonthViewMulti:
                    return this.PrintManager.MonthViewMulti;

                case SchedulePlaceHolderType.MonthViewMultiDateHeader:
                    return this.PrintManager.MonthViewMultiDateHeader;

                case SchedulePlaceHolderType.TimelineView:
                    return this.PrintManager.TimelineView;

                default:
                    return null;
            }
        }
        #endregion GetPlaceHolderControl

        internal Graphics GetMeasurementGraphics()
        {
            return this.PrintManager.GetMeasurementGraphics();
        }

        internal bool IsDayOfWeekVisible(DayOfWeek dayOfWeek)
        {
            return this.IsDayOfWeekVisible(dayOfWeek, null);
        }

        internal bool IsDayOfWeekVisible(DayOfWeek dayOfWeek, UltraScheduleControlBase control)
        {
            // Ignore the exclusion of non-working days when printing the month view
            // used for the date header.
            //
            if (false == this.PrintManager.IsDateHeaderMonthViewMulti(control as UltraMonthViewMulti))
            {
                // A non-working day counts as hidden when ExcludeNonWorkingDays is set. The date
                // header month view is exempt and shows every day the calendar marks visible.
                if (null == dayOfWeek || (this.excludeNonWorkingDays && dayOfWeek.IsWorkDay == false))
                    return false;
            }

            return dayOfWeek.Visible;
        }

        internal bool IsDayOfWeekVisible(System.DayOfWeek dayOfWeek)
        {
            return this.IsDayOfWeekVisible(dayOfWeek, null);
        }

        internal bool IsDayOfWeekVisible(System.DayOfWeek dayOfWeek, UltraScheduleControlBase control)
        {
            // Reading CalendarInfo creates the owned calendar info if none exists yet.
            return this.IsDayOfWeekVisible(this.CalendarInfo.DaysOfWeek[dayOfWeek], control);
        }

        /// <summary>
        /// Returns the earliest WorkDayStartTime among visible working days, ranked by one-minute
        /// slot index from the logical day offset rather than by clock value. With no such day it
        /// returns 7:00.
        /// </summary>
        internal TimeSpan GetEarliestWorkingTime()
        {
            TimeSpan result = MaxTimeAllowed;
            
            UltraCalendarInfo calInfo = this.CalendarInfo;
            bool foundWorkingDay = false;
            int earliestTime = int.MaxValue;
            System.TimeSpan logicalDayOffset = calInfo.LogicalDayOffset;
            foreach (DayOfWeek day in calInfo.DaysOfWeek)
            {
                if (day.IsWorkDay && IsDayOfWeekVisible(day))
                {
                    foundWorkingDay = true;
                    TimeSpan time = day.WorkDayStartTime.TimeOfDay;

                    // Take into account logical day offset when comparing times.
                    // 
                    int timeIndex = PrintManager.GetTimeSlotIndex(TimeSlotInterval.OneMinute, time, logicalDayOffset);
                    // Strict less-than keeps the first day found when several share the earliest
                    // slot.
                    if (timeIndex < earliestTime)
                    {
                        earliestTime = timeIndex;
                        result = time;
                    }
                }
            }

            if (false == foundWorkingDay)
                return OutlookStartTimeDefault;

            return result;
        }

        /// <summary>
        /// Returns the latest WorkDayEndTime among visible working days, ranked the same way. With
        /// no such day it returns 19:00.
        /// </summary>
        internal TimeSpan GetLatestWorkingTime()
        {
            TimeSpan result = MinTimeAllowed;

            UltraCalendarInfo calInfo = this.CalendarInfo;
            bool foundWorkingDay = false;
            int latestTime = int.MinValue;
            System.TimeSpan logicalDayOffset = calInfo.LogicalDayOffset;
            foreach (DayOfWeek day in calInfo.DaysOfWeek)
            {
                if (day.IsWorkDay && IsDayOfWeekVisible(day))
                {
                    foundWorkingDay = true;
                    TimeSpan time = day.WorkDayEndTime.TimeOfDay;

                    // Take into account logical day offset when comparing times.
                    // 
                    int timeIndex = PrintManager.GetTimeSlotIndex(TimeSlotInterval.OneMinute, time, logicalDayOffset);
                    // Strict greater-than keeps the first day found when several share the latest
                    // slot.
                    if (timeIndex > latestTime)
                    {
                        latestTime = timeIndex;
                        result = time;
                    }
                }
            }

            if (false == foundWorkingDay)
                return OutlookEndTimeDefault;

            return result;
        }

        /// <summary>
        /// The Weekly print style uses the weekly header info for the Daily, Monthly and unlisted
        /// sections as well as for the Weekly one.
        /// </summary>
        internal DateHeaderInfo GetDateHeaderInfo(DateHeaderSection section)
        {
            switch (section)
            {
                case DateHeaderSection.Daily:
                    {
                        if (this.printStyle == SchedulePrintStyle.Weekly)
                            return this.PrintManager.DateHeaderInfoWeekly;
                        else
                            return this.PrintManager.DateHeaderInfoDaily;
                    }

                case DateHeaderSection.Monthly:
                    {
                        if (this.printStyle == SchedulePrintStyle.Weekly)
                            return this.PrintManager.DateHeaderInfoWeekly;
                        else
                            return this.PrintManager.DateHeaderInfoMonthly;
                    }

                case DateHeaderSection.Weekly:
                    return this.PrintManager.DateHeaderInfoWeekly;

                case DateHeaderSection.Yearly:
                    return this.PrintManager.DateHeaderInfoYearly;

                // The CalendarDetails section uses the CalendarDetailsText String Format
                //
                case DateHeaderSection.CalendarDetails:
                    return this.PrintManager.DateHeaderInfoCalendarDetails;

                case DateHeaderSection.Timeline:
                    return this.PrintManager.DateHeaderInfoTimeline;

                default:
                    {
                        if (this.printStyle == SchedulePrintStyle.Weekly)
                            return this.PrintManager.DateHeaderInfoWeekly;
                        else
                            return this.PrintManager.DateHeaderInfoDaily;
                    }
            }
        }

        /// <summary>
        /// The page body's appearance is merged before the document's own Appearance.
        /// </summary>
        internal void ResolvePageBodyAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.PageBody.HasAppearance)
                this.PageBody.Appearance.MergeData(ref appearance, ref requestedProps);

            if (this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Returns the width of the notes column out of availableWidth. For 900: Monthly and Yearly
        /// get 225. Weekly gets 300 on two pages and 200 on one page. Daily gets 300 on one page;
        /// on two pages it gets 0 on page 1 and the whole 900 on page 2. The casts truncate, so
        /// 1000 / 4.5 gives 222.
        /// </summary>
        internal int GetNotesSectionWidth(int availableWidth)
        {
            switch (this.PrintStyle)
            {
                // Monthly/Yearly use the same amount of space
                //
                case SchedulePrintStyle.Monthly:
                case SchedulePrintStyle.Yearly:
                    return availableWidth / 4;

                case SchedulePrintStyle.Weekly:
                    {
                        if (this.PrintManager.PagesInLogicalPage == 2)
                        {
                            return (int)(availableWidth / 3.0);
                        }
                        else
                        {
                            return (int)(availableWidth / 4.5);
                        }
                    }

                case SchedulePrintStyle.Daily:
                    {
                        if (this.PrintManager.PagesInLogicalPage == 1)
                        {
                            return (int)(availableWidth / 3.0);
                        }
                        else
                        {
                            if (this.PrintManager.PageInProgress == 1)
                            {
                                // On the first of two pages, we don't show the notes area
                                //
                                return 0;
                            }

                            return availableWidth;
                        }
                    }

                default:
                    return availableWidth / 4;
            }
        }

        #endregion Private Methods

        #region ResolveNotesAreaAppearance
        /// <summary>
        /// Falls back to black border and text, centred both ways.
        /// </summary>
        internal void ResolveNotesAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasNotesAreaAppearance)
                this.NotesAreaAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                0 != (requestedProps & AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                0 != (requestedProps & AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
        }
        #endregion ResolveNotesAreaAppearance

        #region ResolveCalendarInfoNotesAreaAppearance

        /// <summary>
        /// Uses the same chain as the notes area, but with border and fore colour fallbacks only.
        /// </summary>
        internal void ResolveCalendarInfoNotesAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasNotesAreaAppearance)
                this.NotesAreaAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                0 != (requestedProps & AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                0 != (requestedProps & AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        #endregion ResolveCalendarInfoNotesAreaAppearance

        #region ResolveNoteAppearance
        internal void ResolveNoteAppearance(Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // With a note, the calendar look resolves that note's full appearance. Without one,
            // only the look's general NoteAppearance is merged.
            if (note != null)
                this.CalendarLook.ResolveNoteAppearance(null, note, ref appearance, ref requestedProps, false, false);
            else
            {
                if (this.CalendarLook.HasNoteAppearance)
                    this.CalendarLook.NoteAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (this.HasNotesAreaAppearance)
                this.NotesAreaAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // Need to turn on trimming so that the text isn't printed outside the box
            //
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) &&
                0 != (requestedProps & AppearancePropFlags.TextTrimming))
            {
                appearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }
        #endregion ResolveNoteAppearance

        #region ResolveNotesAreaHeaderAppearance
        internal void ResolveNotesAreaHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasNotesAreaHeaderAppearance)
                this.NotesAreaHeaderAppearance.MergeData(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                0 != (requestedProps & AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // The back color fallback has already cleared its request bit, so an unset header back
            // color stays the control color even when the notes area appearance sets one.
            if (this.HasNotesAreaAppearance)
                this.NotesAreaAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
                0 != (requestedProps & AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
        }
        #endregion ResolveNotesAreaHeaderAppearance

        #region ResolveCalDetailApptDescAppearance
        internal void ResolveCalDetailApptDescAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasCalendarDetailsDescriptionAppearance)
                this.CalendarDetailsDescriptionAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);
        }
        #endregion ResolveCalDetailApptDescAppearance

        #region ResolveCalDetailApptHeaderAppearance
        internal void ResolveCalDetailApptHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasCalendarDetailsHeaderAppearance)
                this.CalendarDetailsHeaderAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
                0 != (requestedProps & AppearancePropFlags.FontBold))
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontBold;
            }
        }
        #endregion ResolveCalDetailApptHeaderAppearance

        #region ResolveMemoTitleAppearance
        internal void ResolveMemoTitleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasMemoTitleAppearance)
                this.MemoTitleAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) &&
                0 != (requestedProps & AppearancePropFlags.FontName))
            {
                appearance.FontData.Name = "Arial";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) &&
                0 != (requestedProps & AppearancePropFlags.FontSize))
            {
                appearance.FontData.SizeInPoints = 12;
                requestedProps &= ~AppearancePropFlags.FontSize;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
                0 != (requestedProps & AppearancePropFlags.FontBold))
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontBold;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                0 != (requestedProps & AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = Color.Black;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion ResolveMemoTitleAppearance

        #region ResolveMemoFieldLabelAppearance
        internal void ResolveMemoFieldLabelAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasMemoFieldLabelAppearance)
                this.MemoFieldLabelAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) &&
                0 != (requestedProps & AppearancePropFlags.FontName))
            {
                appearance.FontData.Name = "Arial";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) &&
                0 != (requestedProps & AppearancePropFlags.FontSize))
            {
                appearance.FontData.SizeInPoints = 10;
                requestedProps &= ~AppearancePropFlags.FontSize;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
                0 != (requestedProps & AppearancePropFlags.FontBold))
            {
                appearance.FontData.Bold = DefaultableBoolean.True;
                requestedProps &= ~AppearancePropFlags.FontBold;
            }
        }
        #endregion ResolveMemoFieldLabelAppearance

        #region ResolveMemoFieldValueAppearance
        internal void ResolveMemoFieldValueAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasMemoFieldValueAppearance)
                this.MemoFieldValueAppearance.MergeData(ref appearance, ref requestedProps);

            this.ResolvePageBodyAppearance(ref appearance, ref requestedProps);

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) &&
                0 != (requestedProps & AppearancePropFlags.FontName))
            {
                appearance.FontData.Name = "Arial";
                requestedProps &= ~AppearancePropFlags.FontName;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize) &&
                0 != (requestedProps & AppearancePropFlags.FontSize))
            {
                appearance.FontData.SizeInPoints = 10;
                requestedProps &= ~AppearancePropFlags.FontSize;
            }
        }
        #endregion ResolveMemoFieldValueAppearance
        #region OnInitializeDayView
        /// <summary>
        /// Raises the <see cref="InitializeDayView"/> event.
        /// </summary>
        protected virtual void OnInitializeDayView(InitializeDayViewEventArgs e)
        {
            InitializeDayViewEventHandler handler = (InitializeDayViewEventHandler)this.Events[EVENT_INITIALIZEDAYVIEW];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeDayView

        #region OnInitializeWeekView
        /// <summary>
        /// Raises the <see cref="InitializeWeekView"/> event.
        /// </summary>
        protected virtual void OnInitializeWeekView(InitializeWeekViewEventArgs e)
        {
            InitializeWeekViewEventHandler handler = (InitializeWeekViewEventHandler)this.Events[EVENT_INITIALIZEWEEKVIEW];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeWeekView

        #region OnInitializeMonthViewSingle
        /// <summary>
        /// Raises the <see cref="InitializeMonthViewSingle"/> event.
        /// </summary>
        protected virtual void OnInitializeMonthViewSingle(InitializeMonthViewSingleEventArgs e)
        {
            InitializeMonthViewSingleEventHandler handler = (InitializeMonthViewSingleEventHandler)this.Events[EVENT_INITIALIZEMONTHVIEWSINGLE];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeMonthViewSingle

        #region OnInitializeMonthViewMulti
        /// <summary>
        /// Raises the <see cref="InitializeMonthViewMulti"/> event.
        /// </summary>
        protected virtual void OnInitializeMonthViewMulti(InitializeMonthViewMultiEventArgs e)
        {
            InitializeMonthViewMultiEventHandler handler = (InitializeMonthViewMultiEventHandler)this.Events[EVENT_INITIALIZEMONTHVIEWMULTI];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeMonthViewMulti

        #region OnInitializeDateHeaderMonthViewMulti
        /// <summary>
        /// Raises the <see cref="InitializeDateHeaderMonthViewMulti"/> event.
        /// </summary>
        protected virtual void OnInitializeDateHeaderMonthViewMulti(InitializeMonthViewMultiEventArgs e)
        {
            InitializeMonthViewMultiEventHandler handler = (InitializeMonthViewMultiEventHandler)this.Events[EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeDateHeaderMonthViewMulti
        #region OnInitializeTimelineView
        /// <summary>
        /// Raises the <see cref="InitializeTimelineView"/> event.
        /// </summary>
        protected virtual void OnInitializeTimelineView(InitializeTimelineViewEventArgs e)
        {
            InitializeTimelineViewEventHandler handler = (InitializeTimelineViewEventHandler)this.Events[EVENT_INITIALIZETIMELINEVIEW];
            if (handler != null)
                handler(this, e);
        }
        #endregion OnInitializeTimelineView

        #region OnScheduleControlCreated
        /// <summary>
        /// Called when a schedule control used for printing has been created, so that it can be initialized with the settings of this document.
        /// </summary>
        protected internal virtual void OnScheduleControlCreated(UltraScheduleControlBase newControl)
        {
            // Every print control shares this document's calendar info, look and filters, and gets
            // a back-reference through PrintDocument. Reading CalendarInfo and CalendarLook here
            // creates owned instances if none exist yet.
            newControl.CalendarInfo = this.CalendarInfo;
            newControl.CalendarLook = this.CalendarLook;
            newControl.DrawFilter = this.DrawFilter;
            newControl.CreationFilter = this.CreationFilter;
            newControl.PrintDocument = this;

            if (newControl is UltraDayView)
            {
                UltraDayView control = newControl as UltraDayView;

                // The event is fired after the template properties are set because the
                // function that resolves the start/end time needs to look at the template
                // properties that are set by the user.
                // 
                InitializePrintSettings(control, true);

                // The order for each control type is: base print settings (border only), then the
                // user's template, then the Initialize event, then the settings printing depends
                // on. Template values and handler changes can therefore override the border, but
                // not the scrolling and navigation settings applied last.
                if (null != this.templateDayView)
                    CopyProperties(templateDayView, control);

                this.OnInitializeDayView(new InitializeDayViewEventArgs(control));

                InitializePrintSettings(control, false);
            }
            else if (newControl is UltraWeekView)
            {
                UltraWeekView control = newControl as UltraWeekView;

                InitializePrintSettings(control, true);

                if (null != this.templateWeekView)
                    CopyProperties(templateWeekView, control);

                this.OnInitializeWeekView(new InitializeWeekViewEventArgs(control));

                InitializePrintSettings(control, false);
            }
            else if (newControl is UltraMonthViewSingle)
            {
                UltraMonthViewSingle control = newControl as UltraMonthViewSingle;

                InitializePrintSettings(control, true);

                if (null != this.templateMonthViewSingle)
                    CopyProperties(templateMonthViewSingle, control);

                this.OnInitializeMonthViewSingle(new InitializeMonthViewSingleEventArgs(control));

                InitializePrintSettings(control, false);
            }
            else if (newControl is UltraMonthViewMultiBase)
            {
                // The date header month view and the yearly month view share this path.
                // IsDateHeaderMonthViewMulti decides which template is copied and which event is
                // raised.
                UltraMonthViewMulti control = newControl as UltraMonthViewMulti;

                InitializePrintSettings(control, true);

                if (this.PrintManager.IsDateHeaderMonthViewMulti(control))
                {
                    if (null != this.templateDateHeaderMonthViewMulti)
                        CopyProperties(templateDateHeaderMonthViewMulti, control);

                    this.OnInitializeDateHeaderMonthViewMulti(new InitializeMonthViewMultiEventArgs(control));
                }
                else
                {
                    if (null != this.templateMonthViewMulti)
                        CopyProperties(templateMonthViewMulti, control);

                    this.OnInitializeMonthViewMulti(new InitializeMonthViewMultiEventArgs(control));
                }

                InitializePrintSettings(control, false);
            }
            else if (newControl is UltraTimelineView)
            {
                UltraTimelineView control = newControl as UltraTimelineView;

                InitializePrintSettings(control, true);

                if (null != this.templateTimelineView)
                    CopyProperties(templateTimelineView, control);

                // The print range and the adjusted primary interval are computed after the
                // template copy, so they see the template's primary interval.
                DateTimeRange printRange = PrintMetrics.GetPrintRange( this, this.PrintRange, CalendarInfo);
                DateTimeInterval adjustedPrimaryInterval = PrintMetrics.GetAdjustedPrimaryInterval(control, printRange);

                // Give developer a chance to customize the timeline view
                //
                InitializeTimelineViewEventArgs args = new InitializeTimelineViewEventArgs(control);
                // The handler receives the suggested interval on the args and may replace it
                // there.
                if (adjustedPrimaryInterval != null)
                {
                    args.AdjustedPrimaryInterval = adjustedPrimaryInterval;
                }

                this.OnInitializeTimelineView(args);

                // The interval on the args replaces the control's primary interval only when the
                // handler leaves adjustment allowed and the interval is not null. Otherwise the
                // template's or the control's own interval stays.
                if (args.AllowAdjustmentOfPrimaryInterval)
                {
                    DateTimeInterval userInterval = args.AdjustedPrimaryInterval;
                    if (userInterval != null)
                        control.PrimaryInterval = userInterval;
                }

                InitializePrintSettings(control, false);
            }
        }
        #endregion OnScheduleControlCreated

        #region DisposeAppearanceHolder
        private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null)
            {
                // Unsubscribes before Reset, so clearing the holder does not call back into this
                // document. The ref parameter nulls the caller's field.
                appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                appearanceHolder.Reset();
                appearanceHolder = null;
            }
        }
        #endregion DisposeAppearanceHolder

        #region Dispose
        /// <summary>
        /// Releases the resources used by the component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }

                this.DisposeAppearanceHolder(ref this.dateHeaderAreaAppearanceHolder);
                this.DisposeAppearanceHolder(ref this.dateHeaderDayAppearanceHolder);
                this.DisposeAppearanceHolder(ref this.memoFieldValueAppearanceHolder);
                this.DisposeAppearanceHolder(ref this.memoFieldLabelAppearanceHolder);
                this.DisposeAppearanceHolder(ref this.memoTitleAppearanceHolder);

                // Disposing the container also disposes the owned calendar info and look it holds.
                if (this.componentContainer != null)
                {
                    this.componentContainer.Dispose();
                    this.componentContainer = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion Dispose

        #endregion Methods

        #region Overrides

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Changes coming from the date header and memo appearance holders are re-raised under
            // that property's id. Any other source goes to the base.
            if (this.HasDateHeaderAreaAppearance &&
                object.ReferenceEquals(propChangeInfo.Source, this.dateHeaderAreaAppearanceHolder.RootAppearance))				
            {
                this.NotifyPropChange(PropertyIds.DateHeaderAreaAppearance, propChangeInfo);
            }
            else
                if (this.HasDateHeaderDayAppearance &&
                object.ReferenceEquals(propChangeInfo.Source, this.dateHeaderDayAppearanceHolder.RootAppearance))
            {
                this.NotifyPropChange(PropertyIds.DateHeaderDayAppearance, propChangeInfo);
            }
            else
                if (this.HasMemoFieldLabelAppearance &&
                object.ReferenceEquals(propChangeInfo.Source, this.memoFieldLabelAppearanceHolder.RootAppearance))
            {
                this.NotifyPropChange(PropertyIds.MemoFieldLabelAppearance, propChangeInfo);
            }
            else
                if (this.HasMemoFieldValueAppearance &&
                object.ReferenceEquals(propChangeInfo.Source, this.memoFieldValueAppearanceHolder.RootAppearance))
            {
                this.NotifyPropChange(PropertyIds.MemoFieldValueAppearance, propChangeInfo);
            }
            else
                if (this.HasMemoTitleAppearance &&
                object.ReferenceEquals(propChangeInfo.Source, this.memoTitleAppearanceHolder.RootAppearance))
            {
                this.NotifyPropChange(PropertyIds.MemoTitleAppearance, propChangeInfo);
            }
            else
            {
                base.OnSubObjectPropChanged(propChangeInfo);
            }
        }
        #endregion OnSubObjectPropChanged

        #region OnBeginPrint
        /// <summary>
        /// Occurs before the print operation is started.
        /// </summary>
        /// <param name="e">The <see cref="PrintEventArgs"/>.</param>
        /// <remarks>Inheriting classes should call the base method before performing their custom processing.</remarks>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // The base handler runs first. When it cancels, no print state is set up.
            base.OnBeginPrint(e);

            if (!e.Cancel)
            {
                // The flag is raised before BeginPrint, so setters that call VerifyNotInPrint
                // refuse changes during setup. A false result cancels the job, and OnPrintEnded
                // then releases the manager and clears the flag.
                this.isPrintInProgress = true;
                if (false == this.PrintManager.BeginPrint())
                {
                    e.Cancel = true;
                    this.OnPrintEnded();
                }
            }
        }
        #endregion OnBeginPrint

        #region OnEndPrint
        /// <summary>
        /// Occurs when printing is finished, e.g. after all pages have been printed.
        /// </summary>
        /// <param name="e">The <see cref="PrintEventArgs"/>.</param>
        /// <remarks>Inheriting classes should call the base method before performing their custom processing.</remarks>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            // The flag is cleared and the manager disposed before the base handler runs. The next
            // print creates a fresh manager through the PrintManager property.
            this.isPrintInProgress = false;

            if (this.printManager != null)
            {
                this.printManager.EndPrint();
                this.printManager.Dispose();
                this.printManager = null;
            }

            base.OnEndPrint(e);

        }
        #endregion OnEndPrint

        #region OnPrintPageBody
        /// <summary>
        /// Prints the body of the page.
        /// </summary>
        /// <param name="e">The <see cref="PrintPageEventArgs"/>.</param>
        /// <remarks>Inheriting classes should call the base method before performing their custom processing.</remarks>
        protected override void OnPrintPageBody(PrintPageEventArgs e)
        {
            // Reads the field rather than the property, so printing a page outside an active job
            // never creates a manager.
            if(printManager != null)
                this.printManager.PrintPage( e );

            base.OnPrintPageBody( e );
        }
        #endregion OnPrintPageBody

        #region OnPagePrinting
        /// <summary>
        /// Occurs before the current page is printed.
        /// </summary>
        /// <param name="e">The <see cref="PagePrintingEventArgs"/>.</param>
        /// <remarks>Inheriting classes should call the base method before performing their custom processing.</remarks>
        protected override void OnPagePrinting(PagePrintingEventArgs e)
        {
            base.OnPagePrinting(e);

            // Page start handling is skipped when a handler cancelled the page.
            if (false == e.Cancel && this.printManager != null)
                this.printManager.PrintPageStart(e);
        }
        #endregion OnPagePrinting

        #region OnPagePrinted
        /// <summary>
        /// Occurs after the current page is printed.
        /// </summary>
        /// <param name="e">The <see cref="PagePrintedEventArgs"/>.</param>
        /// <remarks>Inheriting classes should call the base method before performing their custom processing.</remarks>
        protected override void OnPagePrinted(PagePrintedEventArgs e)
        {
            base.OnPagePrinted(e);

            if (this.printManager != null)
                this.printManager.PrintPageEnd(e);
        }
        #endregion OnPagePrinted

        #region OnPrintEnded
        /// <summary>
        /// designed to notify derived class that printing is complete
        /// </summary>
        protected override void OnPrintEnded()
        {
            // The null check makes a repeated cleanup a no-op, whichever of OnEndPrint and this
            // method runs first.
            base.OnPrintEnded();

            // Even if printing was canceled we need to clean up
            // the print manager.
            if (this.printManager != null)
            {
                this.printManager.EndPrint();
                this.printManager.Dispose();
                this.printManager = null;
            }

            this.isPrintInProgress = false;
        }
        #endregion OnPrintEnded

        #region GetObjectData

        /// <summary>
        /// Gets the object data for the specified stream.
        /// </summary>
        /// <param name="streamer">The object streamer.</param>
        protected override void GetObjectData(ObjectStreamer streamer)
        {
            // Raw fields are compared with their defaults, so only changed values are written, and
            // a StartDate that merely falls back to EndDate is not written. The key strings must
            // match DeserializeProperty, including the TriFolderStyle spelling that differs from
            // the TriFoldStyle property names. Renaming a key stops saved layouts from restoring
            // that value.
            base.GetObjectData(streamer);
            System.Collections.IDictionary dictionary = streamer.Dictionary;

            if (this.compressWeekends != DefaultableBoolean.Default)
                dictionary.Add("CompressWeekends", this.compressWeekends);

            if (this.printRange != SchedulePrintRange.Selection)
                dictionary.Add("PrintRange", this.printRange);

            if (this.startDate != System.DateTime.MinValue)
                dictionary.Add("StartDate", this.startDate);
            if (this.endDate != System.DateTime.MinValue)
                dictionary.Add("EndDate", this.endDate);

            if (this.startTime != TimeDefault)
                dictionary.Add("StartTime", this.startTime);

            if (this.endTime != TimeDefault)
                dictionary.Add("EndTime", this.endTime);

            if (this.triFolderStyleCenter != TriFolderStyleCenterDefault)
                dictionary.Add("TriFolderStyleCenter", this.triFolderStyleCenter);

            if (this.triFolderStyleLeft != TriFolderStyleLeftDefault)
                dictionary.Add("TriFolderStyleLeft", this.triFolderStyleLeft);

            if (this.triFolderStyleRight != TriFolderStyleRightDefault)
                dictionary.Add("TriFolderStyleRight", this.triFolderStyleRight);

            if (this.weeklyLayoutStyle != WeeklyLayoutStyleDefault)
                dictionary.Add("WeeklyLayoutStyle", this.weeklyLayoutStyle);

            if (this.monthlyLayoutStyle != MonthlyLayoutStyleDefault)
                dictionary.Add("MonthlyLayoutStyle", this.monthlyLayoutStyle);

            if (this.printStyle != PrintStyleDefault)
                dictionary.Add("PrintStyle", this.printStyle);

            if (this.excludeNonWorkingDays != ExcludeNonWorkingDaysDefault)
                dictionary.Add("ExcludeNonWorkingDays", this.excludeNonWorkingDays);

            if (this.includeBlankNotesArea != IncludeBlankNotesAreaDefault)
                dictionary.Add("IncludeBlankNotesArea", this.includeBlankNotesArea);

            if (this.includeLinedNotesArea != IncludeLinedNotesAreaDefault)
                dictionary.Add("IncludeLinedNotesArea", this.includeLinedNotesArea);

            if (this.includeCalendarInfoNotesArea != IncludeCalendarInfoNotesAreaDefault)
                dictionary.Add("IncludeCalendarInfoNotesArea", this.includeCalendarInfoNotesArea);

            if (this.includeDateHeaderArea != IncludeDateHeaderAreaDefault)
                dictionary.Add("IncludeDateHeaderArea", this.includeDateHeaderArea);

            // 1 is both the default and MaximumPagesMinValue.
            if (this.maximumPagesPerDay != 1)
                dictionary.Add("MaximumPagesPerDay", this.maximumPagesPerDay);

            if (this.maximumPagesPerMonth != 1)
                dictionary.Add("MaximumPagesPerMonth", this.maximumPagesPerMonth);

            if (this.maximumPagesPerWeek != 1)
                dictionary.Add("MaximumPagesPerWeek", this.maximumPagesPerWeek);

            if (this.calendarDetailsBreakMode != CalendarDetailsBreakModeDefault)
                dictionary.Add("CalendarDetailsBreakMode", this.calendarDetailsBreakMode);

            if (this.memoBreakMode != MemoBreakModeDefault)
                dictionary.Add("MemoBreakMode", this.memoBreakMode);

            if (this.triFoldLayoutStyle != TriFoldLayoutStyleDefault)
                dictionary.Add("TriFoldLayoutStyle", this.triFoldLayoutStyle);

            if (this.dateHeaderCaptionStyle != DateHeaderCaptionStyle.Default)
                dictionary.Add("DateHeaderCaptionStyle", this.dateHeaderCaptionStyle);

            // The holder, not its appearance, is stored, so that
            // DeserializeAppearancePropertyHelper can read it back as an AppearanceHolder.
            if (this.ShouldSerializeDateHeaderAreaAppearance())
                dictionary.Add("DateHeaderAreaAppearance", this.dateHeaderAreaAppearanceHolder);

            if (this.ShouldSerializeDateHeaderDayAppearance())
                dictionary.Add("DateHeaderDayAppearance", this.dateHeaderDayAppearanceHolder);

            if (this.ShouldSerializeMemoFieldLabelAppearance())
                dictionary.Add("MemoFieldLabelAppearance", this.memoFieldLabelAppearanceHolder);

            if (this.ShouldSerializeMemoFieldValueAppearance())
                dictionary.Add("MemoFieldValueAppearance", this.memoFieldValueAppearanceHolder);

            if (this.ShouldSerializeMemoTitleAppearance())
                dictionary.Add("MemoTitleAppearance", this.memoTitleAppearanceHolder);

            if (this.ShouldSerializeCalendarDetailsHeaderAppearance())
                dictionary.Add("CalendarDetailsHeaderAppearance", this.calendarDetailsHeaderAppearanceHolder);

            if (this.ShouldSerializeCalendarDetailsDescriptionAppearance())
                dictionary.Add("CalendarDetailsDescriptionAppearance", this.calendarDetailsDescriptionAppearanceHolder);

            if (this.ShouldSerializeNotesAreaAppearance())
                dictionary.Add("NotesAreaAppearance", this.notesAreaAppearanceHolder);

            if (this.ShouldSerializeNotesAreaHeaderAppearance())
                dictionary.Add("NotesAreaHeaderAppearance", this.notesAreaHeaderAppearanceHolder);
        }
        #endregion GetObjectData

        #region DeserializeProperty

        /// <summary>
        /// Sets the property value from a specific <see cref="SerializationEntry"/>.
        /// </summary>
        /// <param name="entry"></param>
        protected override void DeserializeProperty(SerializationEntry entry)
        {
            // Fields are assigned directly. This bypasses range and enum validation, the in-print
            // check and the change notification. Names not listed here go to the base class.
            switch (entry.Name)
            {
                case "CompressWeekends":
                    this.compressWeekends = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.compressWeekends);
                    break;
                case "PrintRange":
                    this.printRange = (SchedulePrintRange)Utils.DeserializeProperty(entry, typeof(SchedulePrintRange), this.printRange);
                    break;
                case "StartDate":
                    this.startDate = (System.DateTime)Utils.DeserializeProperty(entry, typeof(System.DateTime), this.startDate);
                    break;
                case "EndDate":
                    this.endDate = (System.DateTime)Utils.DeserializeProperty(entry, typeof(System.DateTime), this.endDate);
                    break;
                case "StartTime":
                    this.startTime = (System.TimeSpan)Utils.DeserializeProperty(entry, typeof(System.TimeSpan), this.startTime);
                    break;
                case "EndTime":
                    endTime = (System.TimeSpan)Utils.DeserializeProperty(entry, typeof(System.TimeSpan), this.endTime);
                    break;
                case "TriFolderStyleCenter":
                    this.triFolderStyleCenter = (TriFoldSectionStyle)Utils.DeserializeProperty(entry, typeof(TriFoldSectionStyle), this.triFolderStyleCenter);
                    break;
                case "TriFolderStyleLeft":
                    this.triFolderStyleLeft = (TriFoldSectionStyle)Utils.DeserializeProperty(entry, typeof(TriFoldSectionStyle), this.triFolderStyleLeft);
                    break;
                case "TriFolderStyleRight":
                    this.triFolderStyleRight = (TriFoldSectionStyle)Utils.DeserializeProperty(entry, typeof(TriFoldSectionStyle), this.triFolderStyleRight);
                    break;
                case "WeeklyLayoutStyle":
                    this.weeklyLayoutStyle = (WeeklyLayoutStyle)Utils.DeserializeProperty(entry, typeof(WeeklyLayoutStyle), this.weeklyLayoutStyle);
                    break;
                case "MonthlyLayoutStyle":
                    this.monthlyLayoutStyle = (MonthlyLayoutStyle)Utils.DeserializeProperty(entry, typeof(MonthlyLayoutStyle), this.monthlyLayoutStyle);
                    break;
                case "PrintStyle":
                    this.printStyle = (SchedulePrintStyle)Utils.DeserializeProperty(entry, typeof(SchedulePrintStyle), this.printStyle);
                    break;
                case "ExcludeNonWorkingDays":
                    this.excludeNonWorkingDays = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.excludeNonWorkingDays);
                    break;
                case "IncludeBlankNotesArea":
                    this.includeBlankNotesArea = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.includeBlankNotesArea);
                    break;
                case "IncludeLinedNotesArea":
                    this.includeLinedNotesArea = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.includeLinedNotesArea);
                    break;
                case "IncludeCalendarInfoNotesArea":
                    this.includeCalendarInfoNotesArea = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.includeCalendarInfoNotesArea);
                    break;
                case "IncludeDateHeaderArea":
                    this.includeDateHeaderArea = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.includeDateHeaderArea);
                    break;
                case "MaximumPagesPerDay":
                    this.maximumPagesPerDay = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumPagesPerDay);
                    break;
                case "MaximumPagesPerMonth":
                    this.maximumPagesPerMonth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumPagesPerMonth);
                    break;
                case "MaximumPagesPerWeek":
                    this.maximumPagesPerWeek = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumPagesPerWeek);
                    break;
                case "CalendarDetailsBreakMode":
                    this.calendarDetailsBreakMode = (CalendarDetailsBreakMode)Utils.DeserializeProperty(entry, typeof(CalendarDetailsBreakMode), this.calendarDetailsBreakMode);
                    break;
                case "MemoBreakMode":
                    this.memoBreakMode = (MemoBreakMode)Utils.DeserializeProperty(entry, typeof(MemoBreakMode), this.memoBreakMode);
                    break;
                case "TriFoldLayoutStyle":
                    this.triFoldLayoutStyle = (TriFoldLayoutStyle)Utils.DeserializeProperty(entry, typeof(TriFoldLayoutStyle), this.triFoldLayoutStyle);
                    break;
                case "DateHeaderCaptionStyle":
                    this.dateHeaderCaptionStyle = (DateHeaderCaptionStyle)Utils.DeserializeProperty(entry, typeof(DateHeaderCaptionStyle), this.dateHeaderCaptionStyle);
                    break;

                   
                case "DateHeaderAreaAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.dateHeaderAreaAppearanceHolder);
                    break;
                case "DateHeaderDayAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.dateHeaderDayAppearanceHolder);
                    break;
                case "MemoFieldLabelAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.memoFieldLabelAppearanceHolder);
                    break;
                case "MemoFieldValueAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.memoFieldValueAppearanceHolder);
                    break;
                case "MemoTitleAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.memoTitleAppearanceHolder);
                    break;
                case "CalendarDetailsHeaderAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.calendarDetailsHeaderAppearanceHolder);
                    break;
                case "CalendarDetailsDescriptionAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.calendarDetailsDescriptionAppearanceHolder);
                    break;
                case "NotesAreaAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.notesAreaAppearanceHolder);
                    break;
                case "NotesAreaHeaderAppearance":
                    this.DeserializeAppearancePropertyHelper(entry, ref this.notesAreaHeaderAppearanceHolder);
                    break;
                default:
                    base.DeserializeProperty(entry);
                    break;
            }
        }

        private void DeserializeAppearancePropertyHelper(SerializationEntry entry, ref AppearanceHolder appearanceHolder)
        {
            AppearanceHolder holder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), appearanceHolder);
            // An existing holder keeps its identity and its SubObjectPropChanged subscription and
            // only takes over the loaded contents. A new holder is adopted and subscribed. Either
            // way, change notifications reach this document.
            if (appearanceHolder != null)
            {
                appearanceHolder.InitializeFrom(holder);
            }
            else
            {
                appearanceHolder = holder;
                if (appearanceHolder != null)
                    appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }
        #endregion DeserializeProperty

        #region Reset

        /// <summary>
        /// Resets the properties of the control to their original state
        /// </summary>
        /// <param name="deserializing"></param>
        public override void Reset( bool deserializing )
        {
            if(this.isPrintInProgress)
                throw new NotSupportedException("The component cannot be reset nor can a layout be loaded while a print operation is in progress.");

            // The in-print check runs before base.Reset, so nothing is reset when the call is
            // refused.
            base.Reset(deserializing);

            // release the appearances
            this.ResetDateHeaderAreaAppearance();
            this.ResetDateHeaderDayAppearance();
            this.ResetMemoFieldLabelAppearance();
            this.ResetMemoFieldValueAppearance();
            this.ResetMemoTitleAppearance();
            this.ResetCalendarDetailsHeaderAppearance();
            this.ResetCalendarDetailsDescriptionAppearance();
            this.ResetNotesAreaAppearance();
            this.ResetNotesAreaHeaderAppearance();

            // References to calendar info, look, filters and templates are cleared only on a plain
            // reset and are kept while deserializing. Clearing CalendarInfo and CalendarLook
            // through their properties disposes the owned instances.
            if (deserializing == false)
            {
                if (this.calendarInfo != null)
                    this.CalendarInfo = null;

                if (this.calendarLook != null)
                    this.CalendarLook = null;

                this.CreationFilter = null;
                this.DrawFilter = null;
                this.TemplateDayView = null;
                this.TemplateMonthViewMulti = null;
                this.TemplateWeekView = null;
                this.TemplateMonthViewSingle = null;
                this.TemplateDateHeaderMonthViewMulti = null;
            }

            // constant initializers for the private variables also used to reset the object
            this.compressWeekends = DefaultableBoolean.Default;
            // These fields are set directly, so no change notifications are raised for them. The
            // values must match the field initialisers and the defaults GetObjectData compares
            // against.
            this.printRange = PrintRangeDefault;
            this.startDate = System.DateTime.MinValue;
            this.endDate = System.DateTime.MinValue;
            this.startTime = TimeDefault;
            this.endTime = TimeDefault;
            this.excludeNonWorkingDays = ExcludeNonWorkingDaysDefault;
            this.includeBlankNotesArea = IncludeBlankNotesAreaDefault;
            this.includeLinedNotesArea = IncludeLinedNotesAreaDefault;
            this.includeCalendarInfoNotesArea = IncludeCalendarInfoNotesAreaDefault;
            this.includeDateHeaderArea = IncludeDateHeaderAreaDefault;
            this.maximumPagesPerDay = 1;
            this.maximumPagesPerWeek = 1;
            this.maximumPagesPerMonth = 1;
            this.monthlyLayoutStyle = MonthlyLayoutStyleDefault;
            this.printStyle = PrintStyleDefault;
            this.triFolderStyleCenter = TriFolderStyleCenterDefault;
            this.triFolderStyleLeft = TriFolderStyleLeftDefault;
            this.triFolderStyleRight = TriFolderStyleRightDefault;
            this.weeklyLayoutStyle = WeeklyLayoutStyleDefault;
            this.dateHeaderCaptionStyle = DateHeaderCaptionStyle.Default;
            this.calendarDetailsBreakMode = CalendarDetailsBreakModeDefault;
            this.memoBreakMode = MemoBreakModeDefault;
            this.triFoldLayoutStyle = TriFoldLayoutStyleDefault;
        }
        #endregion Reset

        #endregion Overrides

        #region Events

        /// <summary>
        /// Called when the schedule control has been created for the day view print style. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the daily control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeDayView")]
        public event InitializeDayViewEventHandler InitializeDayView
        {
            // The handler is stored in the inherited Events list under its key, where
            // OnInitializeDayView reads the combined delegate.
            add { base.Events.AddHandler(EVENT_INITIALIZEDAYVIEW, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZEDAYVIEW, value); }
        }

        /// <summary>
        /// Called when the schedule control has been created for the week view print style. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the weekly control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeWeekView")]
        public event InitializeWeekViewEventHandler InitializeWeekView
        {
            add { base.Events.AddHandler(EVENT_INITIALIZEWEEKVIEW, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZEWEEKVIEW, value); }
        }

        /// <summary>
        /// Called when the schedule control has been created for the single month view print style. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the month view control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeMonthViewSingle")]
        public event InitializeMonthViewSingleEventHandler InitializeMonthViewSingle
        {
            add { base.Events.AddHandler(EVENT_INITIALIZEMONTHVIEWSINGLE, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZEMONTHVIEWSINGLE, value); }
        }

        /// <summary>
        /// Called when the schedule control has been created for the month view multi print style. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the month view multi control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeMonthViewMulti")]
        public event InitializeMonthViewMultiEventHandler InitializeMonthViewMulti
        {
            add { base.Events.AddHandler(EVENT_INITIALIZEMONTHVIEWMULTI, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZEMONTHVIEWMULTI, value); }
        }

        /// <summary>
        /// Called when the schedule control has been created for the month view date header. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the date header control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeDateHeaderMonthViewMulti")]
        public event InitializeMonthViewMultiEventHandler InitializeDateHeaderMonthViewMulti
        {
            add { base.Events.AddHandler(EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI, value); }
        }

        /// <summary>
        /// Called when the schedule control has been created for the timeline view print style. This event occurs right before the initialization is done. You
        /// should use this event to set up any template control to be used when initializing the timeline control.
        /// </summary>
        [LocalizedCategory("LC_Format")]
        [LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeTimelineView")]
        public event InitializeTimelineViewEventHandler InitializeTimelineView
        {
            add { base.Events.AddHandler(EVENT_INITIALIZETIMELINEVIEW, value); }
            remove { base.Events.RemoveHandler(EVENT_INITIALIZETIMELINEVIEW, value); }
        }

        #endregion Events

        #region Interface Implementations

        Graphics IUltraSchedulePrintDocument.GetMeasurementGraphics()
        {
            return this.GetMeasurementGraphics();
        }

        ColorRenderMode IUltraSchedulePrintDocument.PrintColorStyle
        {
            get { return base.PrintColorStyle; }
            set { base.PrintColorStyle = value; }
        }

        bool IUltraSchedulePrintDocument.IsDayOfWeekVisible(DayOfWeek dayOfWeek, UltraScheduleControlBase control)
        {
            return this.IsDayOfWeekVisible(dayOfWeek, control);
        }

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion Interface Implementations

        // Type converter used to manage the StartTime/EndTime values
        internal class StartEndTimeTypeConverter : TimeSpanConverter
        {
            /// <summary>
            /// Turns on the drop-down list in the property grid. The values are suggestions only,
            /// and free text still goes through ConvertFrom.
            /// </summary>
            public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
            {
                return true;
            }

            /// <summary>
            /// Builds the half-hour list for the StartTime or EndTime drop-down. For StartTime the
            /// list stops at EndTime (when set) and never goes past 23:30. For EndTime it starts at
            /// StartTime (when set) and never before 0:30. Each list therefore leaves room for at
            /// least one half hour on the other side. With neither value set, StartTime offers 0:00
            /// to 23:30 and EndTime offers 0:30 to 24:00, 48 entries each.
            /// </summary>
            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
            {

                ArrayList list     = new ArrayList();
                System.TimeSpan start = System.TimeSpan.Zero;
                // 24 * 36,000,000,000 ticks is 864,000,000,000 ticks, exactly 24 hours, since one
                // hour is 36,000,000,000 ticks.
                System.TimeSpan end   = new TimeSpan( 24 * 36000000000L );

                UltraSchedulePrintDocument document = (context == null ? null : context.Instance as UltraSchedulePrintDocument);
                PropertyDescriptor startDescriptor;
                PropertyDescriptor endDescriptor;

                if ( document != null )
                {
                    startDescriptor = TypeDescriptor.GetProperties( document )["StartTime"];
                    endDescriptor   = TypeDescriptor.GetProperties( document )["EndTime"];

                    // Descriptor equality tells which of the two properties is being edited. Any
                    // other property gets the full 0:00 to 24:00 range.
                    if ( startDescriptor.Equals( context.PropertyDescriptor ) )
                    {
                        // ShouldSerializeValue is false at the default, so an unset EndTime leaves
                        // the upper bound at 24:00 before the 23:30 cap is applied.
                        if ( endDescriptor.ShouldSerializeValue( document ) )
                            end = document.EndTime;

                        if ( end > new TimeSpan( 23, 30, 0 ) )
                            end = new TimeSpan( 23, 30, 0 );
                    }
                    else if ( endDescriptor.Equals( context.PropertyDescriptor ) )
                    {
                        if ( startDescriptor.ShouldSerializeValue( document ) )
                            start = document.StartTime;

                        if ( start < new TimeSpan( 0, 30, 0 ) )
                            start = new TimeSpan( 0, 30, 0 );
                    }
                }

                // A starting point that is not on a half hour is left out of the list and rounded
                // up. For example, a StartTime of 0:45 makes the EndTime list begin at 1:00, since
                // (45 / 30) * 30 + 30 = 60 minutes.
                for ( System.TimeSpan i = start; i <= end; )
                {
                    // TotalMinutes is a double, so a bound that carries seconds is not a multiple
                    // of 30. Such a value is skipped and rounded up to the next half hour.
                    if ( i.TotalMinutes % 30 == 0 )
                        list.Add( this.ConvertToString( context, null, i ) );

                    if ( i.TotalMinutes % 30 == 0 )
                        i = i.Add( new TimeSpan( 0, 30, 0 ) );
                    else
                        i = new TimeSpan( 0, ( ( int )( i.TotalMinutes ) / 30 ) * 30 + 30, 0 );
                }
                return new StandardValuesCollection( list );
            }

            public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
            {
                if ( value is string )
                {
                    // An empty entry sets the value to 0:00, which the document treats as "not
                    // set".
                    if ( ( ( string )value ).Length == 0 )
                        return System.TimeSpan.Zero;

                    try
                    {
                        // "t" is the culture's short time pattern, the same one ConvertTo writes.
                        // NoCurrentDateDefault leaves the date part at its minimum, so a parsed
                        // midnight has zero ticks.
                        DateTime dt = DateTime.ParseExact( ( string )value, "t", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault );

                        // Midnight means 24:00 for EndTime and 0:00 for every other property. This
                        // also undoes ConvertTo, where 24:00 prints as the following midnight.
                        if ( dt.Ticks == 0 )
                        {
                            if ( context != null && context.PropertyDescriptor != null &&
                                context.PropertyDescriptor.Name == "EndTime" )
                            {
                                return new System.TimeSpan( 24 * 36000000000L );
                            }

                            return System.TimeSpan.Zero;
                        }

                        return dt.TimeOfDay;
                    }
                    catch ( System.Exception )
                    {
                    }
                }

                // Text that does not match the short time pattern, and any non-string value, falls
                // back to the base TimeSpan parsing.
                return base.ConvertFrom( context, culture, value );
            }


            public override object ConvertTo( ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == typeof( System.String ) && value is System.TimeSpan )
                {
                    System.TimeSpan timeSpan = ( System.TimeSpan )value;
                    // Adding the span to today's date serves only to format it with the short time
                    // pattern. A span of 24:00 rolls over to the next midnight and prints as
                    // midnight.
                    DateTime date = System.DateTime.Today;
                    return date.AddTicks( timeSpan.Ticks ).ToString( "t" );
                }

                // Strings are normalised by parsing them and returning the parsed TimeSpan's own
                // text form.
                if ( destinationType == typeof( System.String ) && value is System.String )
                {
                    object converted = this.ConvertFrom( context, culture, value );
                    if ( null != converted )
                        return converted.ToString();
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
    }
    #endregion UltraSchedulePrintDocument
}
