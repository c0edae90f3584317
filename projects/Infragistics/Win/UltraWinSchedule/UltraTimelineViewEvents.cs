using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinSchedule
{
    #region BeforeActiveOwnerChangedEventArgs Class

    /// <summary>
    /// Event arguments for the BeforeActiveOwnerChanged event of the <b>UltraTimelineView</b>.
    /// </summary>    
    public class BeforeActiveOwnerChangedEventArgs : CancelEventArgs
    {
        private Owner newActiveOwner;

        private bool clearSelectedActivities = true;

        /// <summary>
        /// Creates a new instance of the <see cref="BeforeActiveOwnerChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newActiveOwner"></param>
        public BeforeActiveOwnerChangedEventArgs( Owner newActiveOwner )
        {
            this.newActiveOwner = newActiveOwner;
        }

        /// <summary>
        /// Returns the new owner that is to be made active.
        /// </summary>
        public Owner NewActiveOwner
        {
            get { return this.newActiveOwner; }
        }

        /// <summary>
        /// Lets you specify whether the selection should be cleared. The default is <b>true</b>.
        /// </summary>
        public bool ClearSelectedActivities
        {
            get { return this.clearSelectedActivities; }
            set { this.clearSelectedActivities = value; }
        }
    }

    #endregion BeforeActiveOwnerChangedEventArgs Class

		#region ActiveOwnerChangingEventArgs Class

    /// <summary>
    /// Event arguments for the ActiveOwnerChanging event of the <b>UltraTimelineView</b>.
    /// </summary>    
    public class ActiveOwnerChangingEventArgs : BeforeActiveOwnerChangedEventArgs, IUIActionEventArgs
    {
        private UIAction uiAction;

        /// <summary>
        /// Creates a new instance of the <see cref="ActiveOwnerChangingEventArgs"/> class.
        /// </summary>
        /// <param name="newActiveOwner"></param>
        public ActiveOwnerChangingEventArgs( Owner newActiveOwner )
            : this( newActiveOwner, UIAction.Unspecified )
        {
        }

        private bool clearSelectedDateTimeRange = true;
		/// <summary>
		/// The public constructor passes UIAction.Unspecified; only internal callers give the real
		/// action.
		/// </summary>
		internal ActiveOwnerChangingEventArgs( Owner newActiveOwner, UIAction uiAction )
            : base( newActiveOwner )
        {
            this.uiAction = uiAction;
        }

        /// <summary>
        /// Lets you specify whether the selected <i>DateTimeRange</i>  should be cleared. The default is <b>true</b>.
        /// </summary> 
        public bool ClearSelectedDateTimeRange
        {
            get { return this.clearSelectedDateTimeRange; }
            set { this.clearSelectedDateTimeRange = value; }
        }

        #region IUIActionEventArgs Members

        /// <summary>
        /// Explicit implementation, so the action is visible only through IUIActionEventArgs.
        /// </summary>
        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }

        #endregion //IUIActionEventArgs Members
    }

    #endregion // ActiveOwnerChangingEventArgs Class

		#region AfterActiveOwnerChangedEventArgs Class

    /// <summary>
    /// Event arguments for the ActiveOwnerChanged event of the <see cref="UltraTimelineView"/>.
    /// </summary>    
    public class AfterActiveOwnerChangedEventArgs : EventArgs
    {
        private Owner newActiveOwner;

        /// <summary>
        /// Creates a new instance of the <see cref="AfterActiveOwnerChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newActiveOwner"></param>
        public AfterActiveOwnerChangedEventArgs( Owner newActiveOwner )
        {
            this.newActiveOwner = newActiveOwner;
        }

        /// <summary>
        /// Returns the new owner that has been made active.
        /// </summary>
        public Owner NewActiveOwner
        {
            get { return this.newActiveOwner; }
        }
    }

    #endregion AfterActiveOwnerChangedEventArgs Class

    #region ActiveOwnerChangedEventArgs Class

    /// <summary>
    /// Event arguments for the ActiveOwnerChanged event of the <see cref="UltraTimelineView"/>.
    /// </summary>    
    public class ActiveOwnerChangedEventArgs : AfterActiveOwnerChangedEventArgs, IUIActionEventArgs
    {
        private UIAction uiAction;

        /// <summary>
        /// Creates a new instance of the <see cref="ActiveOwnerChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newActiveOwner"> </param>
        public ActiveOwnerChangedEventArgs(Owner newActiveOwner)
            : this(newActiveOwner, UIAction.Unspecified)
        {
        }

		internal ActiveOwnerChangedEventArgs( Owner newActiveOwner, UIAction uiAction )
            : base( newActiveOwner )
        {
            this.uiAction = uiAction;
        }

        #region IUIActionEventArgs Members

        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }

        #endregion // IUIActionEventArgs Members
    }

    #endregion // ActiveOwnerChangedEventArgs Class

    #region SelectedDateTimeRangeChangingEventArgs Class

    /// <summary>
    /// Event arguments for the SelectedDateTimeRangeChanging event of the <see cref="UltraTimelineView"/>.
    /// </summary>    
    public class SelectedDateTimeRangeChangingEventArgs : CancelEventArgs, IUIActionEventArgs
    {
        private bool isChangingActiveOwner;
        private DateTimeRange range;
        private UIAction uiAction;

        /// <summary>
        /// Creates a new instance of the <see cref="SelectedDateTimeRangeChangingEventArgs"/> class.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="isChangingActiveOwner"></param>
        public SelectedDateTimeRangeChangingEventArgs(DateTimeRange range, bool isChangingActiveOwner)
            : this(range, isChangingActiveOwner, UIAction.Unspecified)
        {
        }

		internal SelectedDateTimeRangeChangingEventArgs( DateTimeRange range, bool isChangingActiveOwner, UIAction uiAction )
        {
            this.isChangingActiveOwner = isChangingActiveOwner;
            this.range = range;
            this.uiAction = uiAction;
        }

        /// <summary>
        /// Returns the new <i>DateTimeRange</i> that is about to be set as the <see cref="Owner.SelectedDateTimeRange"/>.
        /// </summary>
        public DateTimeRange Range
        {
            get { return this.range; }
        }

        /// <summary>
        /// Returns whether the change is because the <see cref="UltraTimelineView.ActiveOwner"/> is changing.
        /// </summary>
        public bool IsChangingActiveOwner
        {
            get { return this.isChangingActiveOwner; }
        }

        #region IUIActionEventArgs Members

        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }

        #endregion //IUIActionEventArgs Members
    }

   #endregion // SelectedDateTimeRangeChangingEventArgs Class

    #region SelectedDateTimeRangeChangedEventArgs Class

    /// <summary>
    /// Event arguments for the SelectedDateTimeRangeChanged event of the <see cref="UltraTimelineView"/>.
    /// </summary>    
    public class SelectedDateTimeRangeChangedEventArgs : EventArgs, IUIActionEventArgs
    {
        private bool isChangingActiveOwner;
        private DateTimeRange range;
        private UIAction uiAction;

        /// <summary>
        /// Creates a new instance of the <see cref="SelectedDateTimeRangeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="isChangingActiveOwner"></param>
        public SelectedDateTimeRangeChangedEventArgs(DateTimeRange range, bool isChangingActiveOwner)
		: this( range, isChangingActiveOwner, UIAction.Unspecified )
        {
		}

		internal SelectedDateTimeRangeChangedEventArgs( DateTimeRange range, bool isChangingActiveOwner, UIAction uiAction )
        {
            this.isChangingActiveOwner = isChangingActiveOwner;
            this.range = range;
            this.uiAction = uiAction;
        }

        /// <summary>
        /// Returns the new <i>DateTimeRange</i> that has been set as the <see cref="Owner.SelectedDateTimeRange"/>.
        /// </summary>
        public DateTimeRange Range
        {
            get { return this.range; }
        }

        /// <summary>
        /// Returns whether the change is because the <see cref="UltraTimelineView.ActiveOwner"/> has changed.
        /// </summary>
        public bool IsChangingActiveOwner
        {
            get { return this.isChangingActiveOwner; }
        }

        #region IUIActionEventArgs Members

        UIAction IUIActionEventArgs.Action
        {
            get { return this.uiAction; }
        }

        #endregion //IUIActionEventArgs Members
    }

   #endregion // SelectedDateTimeRangeChangedEventArgs Class

    #region ToolTipEventArgs Class

    /// <summary>
    /// Base class for toolTip related events.
    /// </summary>
    public class ToolTipEventArgs : CancelEventArgs
    {
        ToolTipInfo toolTipInfo;

        /// <summary>
        /// Creates a new instance of the <see cref="ToolTipEventArgs"/> class.
        /// </summary>
        /// <param name="toolTipInfo"></param>
        public ToolTipEventArgs(ToolTipInfo toolTipInfo)
        {
            this.toolTipInfo = toolTipInfo;
        }

        /// <summary>
        /// Returns or sets the ToolTipInfo instance which provides functionality for
        /// displaying a tooltip.
        /// </summary>
        public ToolTipInfo ToolTipInfo
        {
            get { return this.toolTipInfo; }
            set { this.toolTipInfo = value; }
        }
    }

    #endregion ToolTipEventArgs Class

    #region AppointmentToolTipDisplayingEventArgs Class

    /// <summary>
    /// Event arguments for the AppointmentToolTipDisplaying event of the <see cref="UltraTimelineView"/>.
    /// </summary>    
    public class AppointmentToolTipDisplayingEventArgs : ToolTipEventArgs
    {
        #region Private/Internal Variables

        private AppointmentHitTestArea area;
        private AppointmentUIElement element;

        #endregion //Private/Internal Variables

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="AppointmentToolTipDisplayingEventArgs"/> class.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="area"></param>
        /// <param name="toolTipInfo"></param>
        public AppointmentToolTipDisplayingEventArgs(AppointmentUIElement element, AppointmentHitTestArea area, ToolTipInfo toolTipInfo)
            : base(toolTipInfo)
        {
            // The element is required because Appointment is read from it on every access.
            if (element == null)
                throw new System.ArgumentNullException("element");

            this.element = element;
            this.area = area;
        }

        #endregion //Constructor

        #region Properties

        #region AppointmentElement

        /// <summary>
        /// Provides access to the <see cref="AppointmentUIElement"/> for which the ToolTip is being displayed.
        /// </summary>
        public AppointmentUIElement AppointmentElement
        {
            get { return this.element; }
        }

        #endregion //AppointmentElement

        #region Appointment

        /// <summary>
        /// Provides access to the <see cref="Appointment"/> instance related to this event.
        /// </summary>
        public Appointment Appointment
        {
            get { return this.element.Appointment; }
        }

        #endregion //Appointment

        #region Area

        /// <summary>
        /// Provides access to the <see cref="AppointmentHitTestArea"/> area in which the ToolTip is being displayed.
        /// </summary>
        public AppointmentHitTestArea Area
        {
            get { return this.area; }
        }

        #endregion //Area

        #endregion //Properties
    }

    #endregion //AppointmentToolTipDisplayingEventArgs Class

    #region HolidayToolTipDisplayingEventArgs Class

/// <summary>
/// Event arguments for the HolidayToolTipDisplaying event of the <see cref="UltraTimelineView"/>.
/// </summary>    
public class HolidayToolTipDisplayingEventArgs : ToolTipEventArgs
{
    #region Private/Internal Variables

    private HolidayHitTestArea area;
    private HolidayUIElement element;

    #endregion //Private/Internal Variables

    #region Constructor

    /// <summary>
    /// Creates a new instance of the <see cref="HolidayToolTipDisplayingEventArgs"/> class.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="area"></param>
    /// <param name="toolTipInfo"></param>
    public HolidayToolTipDisplayingEventArgs(HolidayUIElement element, HolidayHitTestArea area, ToolTipInfo toolTipInfo)
        : base(toolTipInfo)
    {
        // The element is required because Holiday is read from it on every access.
        if (element == null)
            throw new System.ArgumentNullException("element");

        this.element = element;
        this.area = area;
    }

    #endregion //Constructor

    #region Properties

    #region HolidayElement

    /// <summary>
    /// Provides access to the <see cref="HolidayUIElement"/> for which the ToolTip is being displayed.
    /// </summary>
    public HolidayUIElement HolidayElement
    {
        get { return this.element; }
    }

    #endregion //HolidayElement

    #region Holiday

    /// <summary>
    /// Provides access to the <see cref="Holiday"/> instance related to this event.
    /// </summary>
    public Holiday Holiday
    {
        get { return this.element.Holiday; }
    }

    #endregion //Holiday

    #region Area

    /// <summary>
    /// Provides access to the <see cref="HolidayHitTestArea"/> area in which the ToolTip is being displayed.
    /// </summary>
    public HolidayHitTestArea Area
    {
        get { return this.area; }
    }

    #endregion //Area

    #endregion //Properties
}

#endregion //HolidayToolTipDisplayingEventArgs Class

#region ColumnHeaderInitializingEventArgs Class

/// <summary>
/// Event arguments for the ColumnHeaderInitializing event of the <see cref="UltraTimelineView"/>.
/// </summary>    
public class ColumnHeaderInitializingEventArgs : EventArgs
{
    #region Private/Internal Variables

    /// <summary>
    /// Start and end default to MinValue until set by the constructor.
    /// </summary>
    private System.DateTime startTime = System.DateTime.MinValue;
    private System.DateTime endTime = System.DateTime.MinValue;
    private string text;
    private DateTimeInterval dateTimeInterval;
    private DateTimeRange range;
    /// <summary>
    /// Null means the header keeps its normal appearance.
    /// </summary>
    private AppearanceData? appearanceData = null;
    private TimelineView.ColumnHeaderUIElement headerElement;

    #endregion //Private/Internal Variables

    #region Constructor

    /// <summary>
    /// Creates a new instance of the <see cref="ColumnHeaderInitializingEventArgs"/> class.
    /// </summary>
    /// <param name="headerElement"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <param name="text"></param>
    public ColumnHeaderInitializingEventArgs(Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement headerElement, DateTime startTime, DateTime endTime, string text )
    {
        this.headerElement = headerElement;
        // Throws NullReferenceException when headerElement is null; the interval is read once, at
        // construction.
        this.dateTimeInterval = this.headerElement.DateTimeInterval;
        this.startTime = startTime;
        this.endTime = endTime;
        this.text = text;
    }

    #endregion //Constructor

    #region Properties

    #region HeaderElement

    /// <summary>
    /// Provides access to the <see cref="ColumnHeaderUIElement"/> for which the Column Header is being initialized.
    /// </summary>
    public Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement HeaderElement
    {
        get { return this.headerElement; }
    }

    #endregion //HeaderElement

    #region Text

    /// <summary>
    /// Provides access to the text to be displayed in the Column Header.
    /// </summary>
    public string Text
    {
        get { return text; }
        set { text = value; }
    }

    #endregion //Text

    #region AppearanceData

    /// <summary>
    /// Provides access to the <see cref="AppearanceData"/> instance that may be used to a modify the appearance of a Column Header.
    /// </summary>
    public AppearanceData? AppearanceData
    {
        get { return this.appearanceData; }
        set { this.appearanceData = value; }
    }

    #endregion //AppearanceData

    #region DateTimeInterval

    /// <summary>
    /// Provides access to the <see cref="DateTimeInterval"/> associated with the Column Header.
    /// </summary>
    public DateTimeInterval DateTimeInterval
    {
        get { return this.dateTimeInterval; }
    }

    #endregion //DateTimeInterval

    #region DateTimeRange

    /// <summary>
    /// Gets the <see cref="Infragistics.Win.UltraWinSchedule.DateTimeRange"/> covered by this header.
    /// </summary>
    public DateTimeRange DateTimeRange
    {
        get
        {
            // Built once on first use and returned unchanged after that; start and end are never
            // altered here.
            if (this.range == null)
                this.range = new DateTimeRange(this.startTime, this.endTime);

            return this.range;
        }
    }

    #endregion //DateTimeRange

    #endregion //Properties
}

#endregion //ColumnHeaderInitializingEventArgs Class

#region DateNavigationButtonClickedEventArgs Class

/// <summary>
/// Event arguments for the DateNavigationButtonClicked event of the <see cref="UltraTimelineView"/>.
/// </summary>    
public class DateNavigationButtonClickedEventArgs : EventArgs, IUIActionEventArgs
{
    #region Private/Internal Variables

    private DateTimeInterval dateTimeInterval;
    private System.DateTime startTime = System.DateTime.MinValue;
    private System.DateTime endTime = System.DateTime.MinValue;
    private DateTimeRange range;
    private TimelineViewDateNavigationButtonAction buttonAction;
    private DateNavigationDirection navigationDirection;
    private UIAction uiAction;

    #endregion //Private/Internal Variables

    #region Constructor

    /// <summary>
    /// Creates a new instance of the <see cref="DateNavigationButtonClickedEventArgs"/> class.
    /// </summary>
    /// <param name="dateTimeInterval"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <param name="buttonAction"></param>
    /// <param name="navigationDirection"></param>
    /// <param name="uiAction"></param>
    public DateNavigationButtonClickedEventArgs(DateTimeInterval dateTimeInterval, DateTime startTime, DateTime endTime, TimelineViewDateNavigationButtonAction buttonAction, DateNavigationDirection navigationDirection, UIAction uiAction)
    {
        this.dateTimeInterval = dateTimeInterval;
        this.startTime = startTime;
        this.endTime = endTime;
        this.buttonAction = buttonAction;
        this.navigationDirection = navigationDirection;
        this.uiAction = uiAction;
    }

    #endregion //Constructor

    #region Properties

    #region DateTimeInterval

    /// <summary>
    /// Provides access to the <see cref="DateTimeInterval"/> associated with the Column Header.
    /// </summary>
    public DateTimeInterval DateTimeInterval
    {
        get { return this.dateTimeInterval; }
    }

    #endregion //DateTimeInterval

    #region DateTimeRange

    /// <summary>
    /// Provides access to the <see cref="DateTimeRange"/> covered by this header.
    /// </summary>
    public DateTimeRange DateTimeRange
    {
        get
        {
            // Same lazy creation as the column header range; the first access fixes the range.
            if (this.range == null)
                this.range = new DateTimeRange(this.startTime, this.endTime);

            return this.range;
        }
    }

    #endregion //DateTimeRange

    #region ButtonAction

    /// <summary>
    /// Gets or sets the calculated action that will be performed if the event is not cancelled.
    /// </summary>
    public TimelineViewDateNavigationButtonAction ButtonAction
    {
        get { return this.buttonAction; }
        set { this.buttonAction = value; }
    }

    #endregion //ButtonAction

    #region NavigationDirection

    /// <summary>
    /// Optional property that can be read and manipulated to determine the calculated direction that will be performed if the event is not cancelled.
    /// You can use the values of this property to determine the directio a month or anniversary navigation button will navigate in. Please use the 
    /// <see cref="DateNavigationDirection"/> enumerator to determine the directino.  If you change the value of the property, child elements will
    /// automatically adjust the direction of their navigation.
    /// </summary>
    public DateNavigationDirection NavigationDirection
    {
        get { return this.navigationDirection; }
        set { this.navigationDirection = value; }
    }

    #endregion //NavigationDirection

    #endregion //Properties

    #region IUIActionEventArgs Members

    UIAction IUIActionEventArgs.Action
    {
        get { return this.uiAction; }
    }

    #endregion //IUIActionEventArgs Members

}

#endregion //DateNavigationButtonClickedEventArgs Class

#region PrimaryIntervalChangedEventArgs Class

/// <summary>
/// Event arguments for the <see cref="UltraTimelineView.PrimaryIntervalChanged"/> event.
/// </summary>
public class PrimaryIntervalChangedEventArgs : EventArgs
{
    private DateTimeInterval newInterval;

    /// <summary>
    /// Creates a new instance of the <see cref="PrimaryIntervalChangedEventArgs"/> class.
    /// </summary>
    /// <param name="newInterval"></param>
    public PrimaryIntervalChangedEventArgs(DateTimeInterval newInterval)
    {
        this.newInterval = newInterval;
    }

    /// <summary>
    /// Returns the new value of the <see cref="UltraTimelineView.PrimaryInterval"/> property.
    /// </summary>
    public DateTimeInterval DateTimeInterval
    {
        get { return this.newInterval; }
    }
}

#endregion //PrimaryIntervalChangedEventArgs Class
} //Infragistics.Win.UltraWinSchedule
