// Stand-in for UltraMonthViewSingleBase, the base of UltraMonthViewSingle and UltraWeekView, which the UltraWinSchedule fragments name but do not hold, with the members their files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides the abstract base for the month and week schedule views: setting a layout property
	/// marks the child UI elements dirty, and scrolling between owners raises the before and after
	/// scroll events, which the event manager can block. Appearances are resolved from application
	/// styling and from control settings in the order the schedule role chooses, then filled with
	/// defaults for the view style. In-place editing of appointments and notes passes through the
	/// editor's events, which share the entering and active edit activities. Day and activity
	/// selection runs through ISelectionManager around a shared pivot item. Many hit-test and
	/// layout virtuals return defaults.
	/// </summary>
	public delegate void BeforeScrollEventHandler(object sender, BeforeScrollEventArgs e);

	public delegate void BeforeActivitiesDeletedEventHandler(object sender, BeforeActivitiesDeletedEventArgs e);

	public delegate void MoreActivityIndicatorClickedEventHandler(object sender, MoreActivityIndicatorClickedEventArgs e);

	public abstract class UltraMonthViewSingleBase : ControlWithActivityBase, IEmbeddableEditorOwner, ISelectionManager
	{
		internal override IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation()
		{
			return this;
		}

		internal class MonthViewSingleBaseBorderStyleCache
		{
			public UIElementBorderStyle borderStyle;
			public UIElementBorderStyle borderStyleDay;

			public virtual void Reset()
			{
				this.borderStyle = UIElementBorderStyle.Default;
				this.borderStyleDay = UIElementBorderStyle.Default;
			}
		}

		public class MonthViewSingleAccessibleObjectBase : Control.ControlAccessibleObject
		{
			public MonthViewSingleAccessibleObjectBase(UltraMonthViewSingleBase control) : base(control)
			{
			}

			internal virtual AccessibleObject HitTestSpecial(int x, int y)
			{
				return null;
			}
		}

		public class MonthViewSingleBaseActivitiesAccessibleObjectBase : AccessibleObject
		{
			private UltraMonthViewSingleBase control;

			public MonthViewSingleBaseActivitiesAccessibleObjectBase(UltraMonthViewSingleBase control)
			{
				this.control = control;
			}

			public override AccessibleObject Parent { get { return this.control.AccessibilityObject; } }
		}

		public class OwnerAccessibleObjectBase : UIElementAccessibleObject
		{
			public OwnerAccessibleObjectBase(UIElement ownerElement) : base(ownerElement, AccessibleRole.Grouping)
			{
			}
		}

		public class DayAccessibleObjectBase : AccessibleObjectWrapper
		{
			private IAccessibleDayUIElement dayUIElement;

			public DayAccessibleObjectBase(IAccessibleDayUIElement dayUIElement)
			{
				this.dayUIElement = dayUIElement;
			}

			public IAccessibleDayUIElement DayUIElement
			{
				get { return this.dayUIElement; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.Cell; }
			}

			public override string Name
			{
				get { return this.dayUIElement.Date.ToLongDateString(); }
				set { }
			}

			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.dayUIElement.DayUIElement;
					Control control = element.Control;
					return control == null ? Rectangle.Empty : control.RectangleToScreen(element.Rect);
				}
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.Selectable | AccessibleStates.Focusable;
					Day day = this.dayUIElement.Day;
					UltraScheduleControlBase control = this.dayUIElement.DayUIElement.Control as UltraScheduleControlBase;

					if (day != null && control != null && day.IsSelectedInControl(control))
						state |= AccessibleStates.Selected;

					if (day != null && day.Activated)
						state |= AccessibleStates.Focused;

					return state;
				}
			}

			public override AccessibleObject Parent
			{
				get
				{
					UIElement group = this.dayUIElement.DayGroupingUIElement;
					return group != null ? group.AccessibilityInstance : null;
				}
			}

			public override int GetChildCount()
			{
				return this.dayUIElement.GetAccessibleActivityUIElements().Count;
			}

			public override AccessibleObject GetChild(int index)
			{
				ArrayList activities = this.dayUIElement.GetAccessibleActivityUIElements();
				return index >= 0 && index < activities.Count ? ((UIElement)activities[index]).AccessibilityInstance : null;
			}

			public override void DoDefaultAction()
			{
				Day day = this.dayUIElement.Day;
				if (day != null)
					day.Activated = true;
			}
		}

		protected internal virtual AccessibleObject CreateAccessibilityInstance(params object[] relatedObjects)
		{
			UIElement element = relatedObjects.Length > 0 ? relatedObjects[0] as UIElement : null;
			return element != null ? new UIElementAccessibleObject(element, AccessibleRole.Grouping) : null;
		}
		internal virtual Type DayGroupingUIElementType { get { return default(Type); } }
		protected internal virtual int DayNumberHeightPadding { get { return default(int); } }
		protected internal virtual System.Type DayUIElementType { get { return default(System.Type); } }
		protected virtual void DirtyControlChildElements( bool invalidate )
		{
		}
		protected internal virtual bool FireWeekHeaderClickedEvent(Week week)
		{
			return default(bool);
		}
		/// <summary>
		/// In this stub FirstVisibleDay is always null, unlike Infragistics, where it returns the
		/// first day shown in the view.
		/// </summary>
		public virtual Day FirstVisibleDay { get { return default(Day); } }
		/// <summary>
		/// This stub always returns null, unlike Infragistics, which returns the appointment at the
		/// given client point.
		/// </summary>
		public virtual Appointment GetAppointmentFromPoint( int x, int y )
		{
			return default(Appointment);
		}
		protected virtual UIElement GetAppointmentTimeFromPoint( int x, int y )
		{
			return default(UIElement);
		}
		/// <summary>
		/// This stub always returns null, unlike Infragistics, which returns the day at the given
		/// client point; drag start and nearest-item lookup here therefore never find a day.
		/// </summary>
		public virtual Day GetDayFromPoint( int x, int y )
		{
			return default(Day);
		}
		/// <summary>
		/// This stub always returns DayOfWeek.Sunday (the default value), unlike Infragistics,
		/// which returns the day of week under the given client point.
		/// </summary>
		public virtual DayOfWeek GetDayOfWeekFromPoint( int x, int y )
		{
			return default(DayOfWeek);
		}
		protected internal virtual DateTime GetFirstVisibleDateInWeekFromDate( DateTime date )
		{
			return default(DateTime);
		}
		internal virtual DateTime GetFirstVisibleDayAsDateTime()
		{
			return default(DateTime);
		}
		protected internal virtual Rectangle GetGenericDayOfWeekHeaderRect()
		{
			return default(Rectangle);
		}
		/// <summary>
		/// This stub always returns null, unlike Infragistics, which returns the holiday at the
		/// given client point.
		/// </summary>
		public virtual Holiday GetHolidayFromPoint( int x, int y )
		{
			return default(Holiday);
		}
		internal virtual DateTime GetLastVisibleDayAsDateTime()
		{
			return default(DateTime);
		}
		/// <summary>
		/// This stub always returns null, unlike Infragistics, which returns the note at the given
		/// client point.
		/// </summary>
		public virtual Note GetNoteFromPoint( int x, int y )
		{
			return default(Note);
		}
		protected internal virtual int GetPreWeekAreaWidth()
		{
			return default(int);
		}
		protected internal virtual int GetRequiredDayOfWeekHeaderHeight()
		{
			return default(int);
		}
		protected virtual UIElement GetUIElementFromAppointment( Appointment appointment )
		{
			return default(UIElement);
		}
		protected virtual UIElement GetUIElementFromHoliday( Holiday holiday )
		{
			return default(UIElement);
		}
		protected virtual UIElement GetUIElementFromNote( Note note )
		{
			return default(UIElement);
		}
		/// <summary>
		/// This stub always returns null, unlike Infragistics, which returns the week at the given
		/// client point, so ItemNearestPoint keeps the item it was given.
		/// </summary>
		public virtual Week GetWeekFromPoint( int x, int y )
		{
			return default(Week);
		}
		protected virtual void InitializeScrollbar()
		{
		}
		internal protected virtual bool IsKeyMapped(Keys keyData)
		{
			return default(bool);
		}
		protected virtual bool IsScrollDateWithinRange( DateTime date, bool backward )
		{
			return default(bool);
		}
		protected virtual void OnCalendarInfoChanged( CalendarInfoChangedEventArgs args )
		{
			if (!(args.PropChangeInfo.PropId is PropertyIds))
				return;

			switch ((PropertyIds)args.PropChangeInfo.PropId)
			{
				case PropertyIds.SelectedAppointments:
					this.OnSelectedActivitiesChanged(this.CalendarInfo.SelectedAppointments);
					break;
				case PropertyIds.SelectedHolidays:
					this.OnSelectedActivitiesChanged(this.CalendarInfo.SelectedHolidays);
					break;
				case PropertyIds.SelectedNotes:
					this.OnSelectedActivitiesChanged(this.CalendarInfo.SelectedNotes);
					break;
				case PropertyIds.Owners:
				case PropertyIds.VisibleOwners:
					if (this.horizontalScrollbar != null)
						this.VerifyHorizontalScrollBar();
					break;
			}
		}

		private void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
		{
			if (!this.IsDisposed)
				this.OnCalendarInfoChanged(e);
		}

		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			base.OnCalendarInfoAttach(newInfo, oldInfo);

			if (oldInfo != null)
				oldInfo.CalendarInfoChanged -= this.OnCalendarInfoChanged;

			if (newInfo != null)
				newInfo.CalendarInfoChanged += this.OnCalendarInfoChanged;

			this.pivotItem = null;
			this.ResetSelectionStrategyDay();
			this.ResetSelectionStrategyActivity();
		}

		protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			base.OnCalendarLookAttach(newLook, oldLook);

			if (newLook == null)
				return;

			if (this.verticalScrollBar != null)
				this.verticalScrollBar.ScrollBarLook = newLook.ScrollBarLook;

			if (this.horizontalScrollbar != null)
				this.horizontalScrollbar.ScrollBarLook = newLook.ScrollBarLook;
		}
		protected virtual void OnInternalScroll( ScrollEventArgs args )
		{
		}
		protected virtual void OnScrollValueChanged( )
		{
		}
		internal virtual void OnSelectedActivitiesChanged(SelectedActivitiesCollectionBase selectedActivities)
		{
			this.DirtyControlChildElements(true);
		}
		protected internal virtual void ResolveDayAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
		}
		protected internal virtual void ResolveDayOfWeekHeaderAppearance(ref DayOfWeek dayOfWeek, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
		}
		internal protected virtual void ResolveSelectedDayHeaderAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}
		/// <summary>
		/// In this stub the getter always gives 0 and the setter ignores the value, unlike
		/// Infragistics, which stores the large scroll change and returns it.
		/// </summary>
		public virtual int ScrollChangeLarge { get { return default(int); } set { } }
		protected internal virtual bool ScrollControl( int numberOfWeeks, bool backward, ScrollEventType scrollEventType, bool fireEvents )
		{
			return default(bool);
		}
		internal virtual bool ShowSymbolCharacters { get { return default(bool); } }

		internal const int INTER_OWNER_HORIZONTAL_SPACING = 4;
		internal static int headerPadding = 4;

		private const int defaultScrollChangeSmall = 1;

		internal UltraLicense license;
		internal ISelectableItem pivotItem;
		internal IEditableActivity editModeActivity;
		internal IEditableActivity activityEnteringEditMode;
		internal bool isDraggingActivity;
		internal bool isDraggingScrollThumb;
		internal bool isSelectingActivity;
		internal bool scrollActionCanceled;
		internal bool sendAccessibilityReorderEventOnPaint;
		internal int lastScrollValue;
		internal DateTime previousActiveDay;
		internal ToolTip toolTip;
		internal ToolTip scrollTip;

		private static readonly object EVENT_BEFORESCROLL = new object();
		private static readonly object EVENT_AFTERSCROLL = new object();
		private static readonly object EVENT_MOREACTIVITYINDICATORCLICKED = new object();
		private static readonly object EVENT_BEFOREACTIVITIESDELETED = new object();
		private static readonly object EVENT_AFTERACTIVITIESDELETED = new object();

		private UltraMonthViewSingleEventManager eventManager;
		private MonthViewSingleBaseBorderStyleCache borderStyleCache;
		private ScrollBarInfo verticalScrollBar;
		private ScrollBarInfo horizontalScrollbar;
		private ValueList swapDropDownList;
		private AppearanceHolder appearance;
		private AccessibleObject activitiesAccessibleObject;
		private ISelectionStrategy daySelectionStrategy;
		private ISelectionStrategy activitySelectionStrategy;
		private Owner activeOwner;
		private DateTime firstScrollDate;
		private int horizontalScrollPos;
		private bool isResizingActivity;
		private bool isInBeforeExitEditMode;
		private bool dragScrollBackward;
		private ActivityDragInfo dragInfo;
		private Image moreItemsDownImage;

		private ActivityDisplayStyleEnum activityDisplayStyle = ActivityDisplayStyleEnum.All;
		private bool appointmentEndTimeVisible = true;
		private bool autoAppointmentDialog = true;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleDay = UIElementBorderStyle.Default;
		private DayDisplayStyleEnum dayDisplayStyle = DayDisplayStyleEnum.Auto;
		private int maximumOwnersInView;
		private EmbeddableEditorBase noteEditor;
		private System.ComponentModel.Component noteEditorComponent;
		private OwnerDisplayStyle ownerDisplayStyle = OwnerDisplayStyle.Separate;
		private OwnerNavigationStyle ownerNavigationStyle = OwnerNavigationStyle.ScrollButtons | OwnerNavigationStyle.DropDownList;
		private bool scrollbarVisible = true;
		private int scrollChangeSmall = defaultScrollChangeSmall;
		private ShowEditorButtons showEditorButtons = ShowEditorButtons.EditModeOnly;
		private DefaultableBoolean showClickToAddIndicator = DefaultableBoolean.Default;
		private DefaultableBoolean showOwnerHeader = DefaultableBoolean.Default;
		private TimeDisplayStyleEnum timeDisplayStyle = TimeDisplayStyleEnum.UseSystemSetting;
		private TipStyleActivity tipStyleActivity = TipStyleActivity.Appointments | TipStyleActivity.Notes | TipStyleActivity.Holidays;
		private WeekDisplayMode weekDisplayMode = WeekDisplayMode.AllVisibleDays;

		protected UltraMonthViewSingleBase()
		{
			this.toolTip = new ToolTip(this);
			this.scrollTip = new ToolTip(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.verticalScrollBar != null)
					this.verticalScrollBar.Dispose();
				if (this.horizontalScrollbar != null)
					this.horizontalScrollbar.Dispose();
				this.toolTip.Dispose();
				this.scrollTip.Dispose();
			}

			base.Dispose(disposing);
		}

		public event BeforeScrollEventHandler BeforeScroll
		{
			add { this.Events.AddHandler(EVENT_BEFORESCROLL, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFORESCROLL, value); }
		}

		public event AfterScrollEventHandler AfterScroll
		{
			add { this.Events.AddHandler(EVENT_AFTERSCROLL, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERSCROLL, value); }
		}

		public event MoreActivityIndicatorClickedEventHandler MoreActivityIndicatorClicked
		{
			add { this.Events.AddHandler(EVENT_MOREACTIVITYINDICATORCLICKED, value); }
			remove { this.Events.RemoveHandler(EVENT_MOREACTIVITYINDICATORCLICKED, value); }
		}

		protected virtual void OnBeforeScroll(BeforeScrollEventArgs e)
		{
			BeforeScrollEventHandler handler = (BeforeScrollEventHandler)this.Events[EVENT_BEFORESCROLL];
			if (handler == null || !this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.BeforeScroll))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.BeforeScroll);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.BeforeScroll);
			}
		}

		protected virtual void OnAfterScroll(AfterScrollEventArgs e)
		{
			AfterScrollEventHandler handler = (AfterScrollEventHandler)this.Events[EVENT_AFTERSCROLL];
			if (handler == null || !this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.AfterScroll))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.AfterScroll);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.AfterScroll);
			}
		}

		protected internal virtual void OnMoreActivityIndicatorClicked(MoreActivityIndicatorClickedEventArgs e)
		{
			MoreActivityIndicatorClickedEventHandler handler = (MoreActivityIndicatorClickedEventHandler)this.Events[EVENT_MOREACTIVITYINDICATORCLICKED];
			if (handler == null || !this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraMonthViewSingleEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new UltraMonthViewSingleEventManager(this);

				return this.eventManager;
			}
		}

		internal UIElement UIElement
		{
			get { return this.ControlUIElement; }
		}

		internal UIElement GetControlUIElement()
		{
			return this.ControlUIElement;
		}

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearancePropChanged);
				}

				this.appearance.Collection = this.Appearances;
				return this.appearance.Appearance;
			}
			set
			{
				if (this.appearance == null || !this.appearance.HasAppearance || value != this.appearance.Appearance)
				{
					if (this.appearance == null)
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearancePropChanged);
					}

					this.appearance.Collection = this.Appearances;
					this.appearance.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.appearance != null && this.appearance.HasAppearance; }
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			this.DirtyControlChildElements(true);
		}

		public ActivityDisplayStyleEnum ActivityDisplayStyle
		{
			get { return this.activityDisplayStyle; }
			set
			{
				if (value == this.activityDisplayStyle)
					return;

				this.activityDisplayStyle = value;
				this.DirtyControlChildElements(true);
			}
		}

		public bool AppointmentEndTimeVisible
		{
			get { return this.appointmentEndTimeVisible; }
			set
			{
				if (value == this.appointmentEndTimeVisible)
					return;

				this.appointmentEndTimeVisible = value;
				this.DirtyControlChildElements(true);
			}
		}

		public bool AutoAppointmentDialog
		{
			get { return this.autoAppointmentDialog; }
			set { this.autoAppointmentDialog = value; }
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if (value == this.borderStyle)
					return;

				this.borderStyle = value;
				this.BorderStyleCache.borderStyle = UIElementBorderStyle.Default;
				this.DirtyControlChildElements(true);
			}
		}

		public UIElementBorderStyle BorderStyleDay
		{
			get { return this.borderStyleDay; }
			set
			{
				if (value == this.borderStyleDay)
					return;

				this.borderStyleDay = value;
				this.BorderStyleCache.borderStyleDay = UIElementBorderStyle.Default;
				this.DirtyControlChildElements(true);
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				MonthViewSingleBaseBorderStyleCache cache = this.BorderStyleCache;
				if (cache.borderStyle == UIElementBorderStyle.Default)
				{
					UltraScheduleControlRoleBase role = this.ScheduleControlRole;
					ResolutionOrderInfo orderInfo = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
					cache.borderStyle = UltraScheduleControlBase.GetResolvedBorderStyleHelper(this.ControlAreaRole, orderInfo, this.BorderStyle, UIElementBorderStyle.Solid);
				}

				return cache.borderStyle;
			}
		}

		internal UIElementBorderStyle BorderStyleDayResolved
		{
			get
			{
				MonthViewSingleBaseBorderStyleCache cache = this.BorderStyleCache;
				if (cache.borderStyleDay == UIElementBorderStyle.Default)
				{
					UltraScheduleControlRoleBase role = this.ScheduleControlRole;
					ResolutionOrderInfo orderInfo = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
					UIRole dayRole = role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDay) : null;
					cache.borderStyleDay = UltraScheduleControlBase.GetResolvedBorderStyleHelper(dayRole, orderInfo, this.BorderStyleDay, UIElementBorderStyle.Solid);
				}

				return cache.borderStyleDay;
			}
		}

		protected internal override void OnViewStyleChanged(ViewStyle newValue)
		{
			this.BorderStyleCache.Reset();
			base.OnViewStyleChanged(newValue);
		}

		protected internal override void OnApplicationStyleChanged()
		{
			this.BorderStyleCache.Reset();
			base.OnApplicationStyleChanged();
		}

		public DayDisplayStyleEnum DayDisplayStyle
		{
			get { return this.dayDisplayStyle; }
			set
			{
				if (value == this.dayDisplayStyle)
					return;

				this.dayDisplayStyle = value;
				this.DirtyControlChildElements(true);
			}
		}

		public int MaximumOwnersInView
		{
			get { return this.maximumOwnersInView; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("MaximumOwnersInView");

				if (value == this.maximumOwnersInView)
					return;

				this.maximumOwnersInView = value;
				this.OnOwnerLayoutChanged();
			}
		}

		public EmbeddableEditorBase NoteEditor
		{
			get { return this.noteEditor; }
			set { this.noteEditor = value; }
		}

		public System.ComponentModel.Component NoteEditorComponent
		{
			get { return this.noteEditorComponent; }
			set
			{
				if (value != null && !(value is IProvidesEmbeddableEditor))
					throw new ArgumentException(SR.GetString("LER_Exception_EditorComponent"));

				this.noteEditorComponent = value;
			}
		}

		internal EmbeddableEditorBase NoteEditorResolved
		{
			get
			{
				if (this.noteEditor != null)
					return this.noteEditor;

				IProvidesEmbeddableEditor provider = this.noteEditorComponent as IProvidesEmbeddableEditor;
				if (provider != null)
					return provider.Editor;

				return this.AppointmentEditorResolved;
			}
		}

		public OwnerDisplayStyle OwnerDisplayStyle
		{
			get { return this.ownerDisplayStyle; }
			set
			{
				if (value == this.ownerDisplayStyle)
					return;

				this.ownerDisplayStyle = value;
				this.OnOwnerLayoutChanged();
			}
		}

		public OwnerNavigationStyle OwnerNavigationStyle
		{
			get { return this.ownerNavigationStyle; }
			set
			{
				if (value == this.ownerNavigationStyle)
					return;

				this.ownerNavigationStyle = value;
				this.OnOwnerLayoutChanged();
			}
		}

		public bool ScrollbarVisible
		{
			get { return this.scrollbarVisible; }
			set
			{
				if (value == this.scrollbarVisible)
					return;

				this.scrollbarVisible = value;
				this.DirtyControlChildElements(true);
			}
		}

		public int ScrollChangeSmall
		{
			get { return this.scrollChangeSmall; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("ScrollChangeSmall");

				this.scrollChangeSmall = value;
				this.VerticalScrollBar.SmallChange = value;
			}
		}

		public ShowEditorButtons ShowEditorButtons
		{
			get { return this.showEditorButtons; }
			set
			{
				if (value == this.showEditorButtons)
					return;

				this.showEditorButtons = value;
				this.DirtyControlChildElements(true);
			}
		}

		public DefaultableBoolean ShowClickToAddIndicator
		{
			get { return this.showClickToAddIndicator; }
			set
			{
				if (value == this.showClickToAddIndicator)
					return;

				this.showClickToAddIndicator = value;
				this.NotifyPropChange(PropertyIds.ShowClickToAddIndicator);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowClickToAddIndicatorResolved
		{
			get
			{
				switch (this.showClickToAddIndicator)
				{
					case DefaultableBoolean.True: return true;
					case DefaultableBoolean.Default: return this.ViewStyleResolved == ViewStyle.Office2007;
					default: return false;
				}
			}
		}

		public DefaultableBoolean ShowOwnerHeader
		{
			get { return this.showOwnerHeader; }
			set
			{
				if (value == this.showOwnerHeader)
					return;

				this.showOwnerHeader = value;
				this.OnOwnerLayoutChanged();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowOwnerHeaderResolved
		{
			get
			{
				if (!this.IsAppointmentGroupingInEffect)
					return false;

				return this.showOwnerHeader != DefaultableBoolean.False;
			}
		}

		public TimeDisplayStyleEnum TimeDisplayStyle
		{
			get { return this.timeDisplayStyle; }
			set
			{
				if (value == this.timeDisplayStyle)
					return;

				this.timeDisplayStyle = value;
				this.DirtyControlChildElements(true);
			}
		}

		public TipStyleActivity TipStyleActivity
		{
			get { return this.tipStyleActivity; }
			set { this.tipStyleActivity = value; }
		}

		public WeekDisplayMode WeekDisplayMode
		{
			get { return this.weekDisplayMode; }
			set
			{
				if (value == this.weekDisplayMode)
					return;

				this.weekDisplayMode = value;
				this.DirtyControlChildElements(true);
			}
		}

		protected internal override ToolTip ToolTipComponent
		{
			get { return this.toolTip; }
		}

		protected internal override void ConfigureToolTip()
		{
			this.toolTip.AutoPopDelay = 0;

			if (this.ViewStyleResolved == ViewStyle.Office2007)
			{
				this.toolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
				this.toolTip.InitialDelay = 250;
			}
			else
			{
				this.toolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
				this.toolTip.BackColor = SystemColors.Info;
				this.toolTip.ForeColor = SystemColors.InfoText;
				this.toolTip.BorderStyle = ToolTipBorderStyle.Solid;
				this.toolTip.InitialDelay = 750;
			}
		}

		internal bool IsInEditMode
		{
			get { return this.EditorInfoProvider.IsInEditMode; }
		}

		internal bool ShouldDisplayAppointmentTooltips
		{
			get { return (this.tipStyleActivity & TipStyleActivity.Appointments) != 0; }
		}

		internal bool ShouldDisplayNoteTooltips
		{
			get { return (this.tipStyleActivity & TipStyleActivity.Notes) != 0; }
		}

		internal bool UseFlatModeResolved
		{
			get { return this.ViewStyleResolved != ViewStyle.Standard; }
		}

		internal bool IsResizingActivity
		{
			get { return this.isResizingActivity; }
			set { this.isResizingActivity = value; }
		}

		internal DateTime FirstScrollDate
		{
			get { return this.firstScrollDate; }
			set { this.firstScrollDate = value; }
		}

		internal Image MoreItemsDownImage
		{
			get
			{
				if (this.moreItemsDownImage == null)
					this.moreItemsDownImage = MoreActivityIndicator.GetMoreActivityIndicator(this.ScheduleControlRole, true);

				return this.moreItemsDownImage;
			}
		}

		internal int AppointmentPadding { get { return 2; } }

		internal int HolidayPadding { get { return 4; } }

		internal int HorizontalActivityPadding { get { return 2; } }

		internal int VerticalActivityPadding { get { return 1; } }

		internal int GetClockImageSizeConst()
		{
			return 11;
		}

		internal int GetDayNumberBorderPaddingConst()
		{
			return 2;
		}

		internal string GetTimeWithAMPMDesignator(DateTime time, bool abbreviated)
		{
			System.Globalization.DateTimeFormatInfo format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
			string designator = (time.Hour < 12 ? format.AMDesignator : format.PMDesignator).ToLower(System.Globalization.CultureInfo.CurrentCulture);

			if (abbreviated && designator.Length > 1)
				designator = designator.Substring(0, 1);

			return time.ToString("h:mm") + designator;
		}

		internal DateTime GetNextVisibleDay(DateTime date)
		{
			return this.GetVisibleDayFrom(date, 1);
		}

		internal DateTime GetPreviousVisibleDay(DateTime date)
		{
			return this.GetVisibleDayFrom(date, -1);
		}

		private DateTime GetVisibleDayFrom(DateTime date, int step)
		{
			DateTime day = date.AddDays(step);
			for (int i = 1; i < 7 && !this.IsDayOfWeekVisible(day.DayOfWeek); i++)
				day = day.AddDays(step);

			return day;
		}

		internal DateTime RemoveTime(DateTime date)
		{
			return date.Date;
		}

		internal bool IsDayActive(DateTime date)
		{
			Day activeDay = this.CalendarInfo != null ? this.CalendarInfo.ActiveDay : null;
			return activeDay != null && activeDay.Date.Date == date.Date;
		}

		internal int GetNumberOfVisibleDays()
		{
			int count = 0;
			for (int i = 0; i < 7; i++)
			{
				if (this.IsDayOfWeekVisible((System.DayOfWeek)i))
					count++;
			}

			return count;
		}

		internal int GetVisibleDayOfWeekCount()
		{
			int count = this.GetNumberOfVisibleDays();

			if (this.WeekDisplayMode == WeekDisplayMode.AllVisibleDays)
				return count;

			int first, last;
			DayOfWeekHeaderAreaUIElement.GetVisibleHeaderInfo(this.WeekDisplayMode, ref count, out first, out last);
			return count;
		}

		internal void AdjustActivityDateRange(ref DateTime startDate, ref DateTime endDate)
		{
			UltraCalendarInfo info = this.CalendarInfo;
			if (startDate < info.MinDate)
				startDate = info.MinDate;
			if (endDate > UltraCalendarInfo.ForceLatestTimeOfDay(info.MaxDate))
				endDate = UltraCalendarInfo.ForceLatestTimeOfDay(info.MaxDate);
		}

		internal DateTime GetEarliestThumbDate()
		{
			ScrollBarInfo scrollBar = this.VerticalScrollBar;
			int midpoint = (scrollBar.Maximum - scrollBar.Minimum) / 2;
			return this.FirstScrollDate.AddDays(-7 * (midpoint - scrollBar.Minimum));
		}

		internal DateTime GetLatestThumbDate()
		{
			ScrollBarInfo scrollBar = this.VerticalScrollBar;
			int midpoint = (scrollBar.Maximum - scrollBar.Minimum) / 2;
			return this.FirstScrollDate.AddDays(7 * (scrollBar.Maximum - midpoint));
		}

		internal ScrollBarInfo VerticalScrollBar
		{
			get
			{
				if (this.verticalScrollBar == null)
				{
					this.verticalScrollBar = new ScrollBarInfo(this, Orientation.Vertical, this.Appearances);
					this.verticalScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
					this.verticalScrollBar.Scroll += new ScrollEventHandler(this.OnVerticalScroll);
					this.verticalScrollBar.ValueChanged += new EventHandler(this.OnVerticalScrollValueChanged);
					this.InitializeScrollbar();
				}

				return this.verticalScrollBar;
			}
		}

		private void OnVerticalScroll(object sender, ScrollEventArgs e)
		{
			this.OnInternalScroll(e);
		}

		private void OnVerticalScrollValueChanged(object sender, EventArgs e)
		{
			this.OnScrollValueChanged();
		}

		internal int GetScrollbarWidth()
		{
			ScrollBarLook look = this.HasCalendarLook ? this.CalendarLook.GetScrollBarLookIfAllocated() : null;
			return ScrollBarLook.GetVerticalScrollBarWidthResolved(look, this.ComponentRole);
		}

		internal UIElement GetCalendarContainerElement()
		{
			UIElement controlElement = this.ControlUIElement;
			if (controlElement == null)
				return null;

			controlElement.VerifyChildElements();

			if (this.IsAppointmentGroupingInEffect)
			{
				UIElement ownerArea = controlElement.GetDescendant(typeof(OwnerAreaUIElement));
				if (ownerArea != null)
					return ownerArea;
			}

			return controlElement;
		}

		internal UIElement GetCalendarContainerElement(int x, int y)
		{
			UIElement container = this.GetCalendarContainerElement();

			if (container is OwnerAreaUIElement)
			{
				UIElement element = container.ElementFromPoint(new Point(x, y));
				UIElement ownerElement = element != null ? element.GetAncestor(typeof(OwnerUIElement)) : null;
				if (ownerElement != null)
					return ownerElement;
			}

			return container;
		}

		internal bool IsAppointmentGroupingInEffect
		{
			get
			{
				return this.OwnerDisplayStyle == OwnerDisplayStyle.Separate
					&& this.CalendarInfo != null && this.CalendarInfo.VisibleOwners.Count > 1;
			}
		}

		internal int VisibleOwnerCountResolved
		{
			get
			{
				if (!this.IsAppointmentGroupingInEffect)
					return 1;

				int count = this.CalendarInfo.VisibleOwners.Count;
				if (this.maximumOwnersInView > 0)
					count = Math.Min(count, this.maximumOwnersInView);

				return count;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Owner ActiveOwner
		{
			get
			{
				if (this.activeOwner != null && this.CalendarInfo != null && this.CalendarInfo.VisibleOwners.IndexOf(this.activeOwner) >= 0)
					return this.activeOwner;

				return this.IsAppointmentGroupingInEffect ? this.CalendarInfo.VisibleOwners[this.HorizontalScrollPos] : null;
			}
			set
			{
				if (value == this.activeOwner)
					return;

				this.activeOwner = value;
				this.DirtyControlChildElements(true);
			}
		}

		internal int HorizontalScrollPos
		{
			get { return Math.Max(this.MinHorzScrollPos, Math.Min(this.horizontalScrollPos, this.MaxHorzScrollPos)); }
		}

		internal int MinHorzScrollPos
		{
			get { return 0; }
		}

		internal int MaxHorzScrollPos
		{
			get
			{
				if (!this.IsAppointmentGroupingInEffect)
					return 0;

				return Math.Max(0, this.CalendarInfo.VisibleOwners.Count - this.VisibleOwnerCountResolved);
			}
		}

		internal void DoOwnerScroll(int delta)
		{
			int newPosition = Math.Max(this.MinHorzScrollPos, Math.Min(this.HorizontalScrollPos + delta, this.MaxHorzScrollPos));
			if (newPosition == this.HorizontalScrollPos)
				return;

			ScrollEventType type = delta < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
			BeforeScrollEventArgs beforeArgs = new BeforeScrollEventArgs(this, type, true);
			this.OnBeforeScroll(beforeArgs);
			if (beforeArgs.Cancel)
				return;

			this.SetHorizontalScrollPos(newPosition);
			this.OnAfterScroll(new AfterScrollEventArgs(this, type));
		}

		private void SetHorizontalScrollPos(int position)
		{
			this.horizontalScrollPos = position;

			if (this.horizontalScrollbar != null && this.horizontalScrollbar.Value != position)
				this.horizontalScrollbar.Value = position;

			this.sendAccessibilityReorderEventOnPaint = true;
			this.DirtyControlChildElements(true);
		}

		internal ScrollBarInfo HorizontalScrollbar
		{
			get
			{
				if (this.horizontalScrollbar == null)
				{
					this.horizontalScrollbar = new ScrollBarInfo(this, Orientation.Horizontal, this.Appearances);
					this.horizontalScrollbar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
					this.horizontalScrollbar.Scroll += new ScrollEventHandler(this.OnHorizontalScroll);
					this.VerifyHorizontalScrollBar();
				}

				return this.horizontalScrollbar;
			}
		}

		private void OnHorizontalScroll(object sender, ScrollEventArgs e)
		{
			if (e.Type == ScrollEventType.EndScroll || e.NewValue == this.HorizontalScrollPos)
				return;

			BeforeScrollEventArgs beforeArgs = new BeforeScrollEventArgs(this, e.Type, true);
			this.OnBeforeScroll(beforeArgs);
			if (beforeArgs.Cancel)
			{
				e.NewValue = this.HorizontalScrollPos;
				return;
			}

			this.SetHorizontalScrollPos(e.NewValue);
			this.OnAfterScroll(new AfterScrollEventArgs(this, e.Type));
		}

		internal void VerifyHorizontalScrollBar()
		{
			int visibleCount = this.VisibleOwnerCountResolved;
			int ownerCount = this.CalendarInfo != null ? this.CalendarInfo.VisibleOwners.Count : 0;

			this.HorizontalScrollbar.Initialize(0, Math.Max(0, ownerCount - 1), 1, Math.Max(1, visibleCount));
			this.horizontalScrollbar.Value = this.HorizontalScrollPos;
		}

		internal bool ShouldDisplayHorizontalScrollBar
		{
			get
			{
				return this.IsAppointmentGroupingInEffect
					&& (this.OwnerNavigationStyle & OwnerNavigationStyle.DropDownAndScrollbar) != 0
					&& this.CalendarInfo.VisibleOwners.Count > this.VisibleOwnerCountResolved;
			}
		}

		private void OnOwnerLayoutChanged()
		{
			if (this.horizontalScrollbar != null)
				this.VerifyHorizontalScrollBar();

			this.sendAccessibilityReorderEventOnPaint = true;
			this.DirtyControlChildElements(true);
		}

		internal int OwnerHeaderHeight
		{
			get
			{
				if (!this.ShowOwnerHeaderResolved)
					return 0;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.ResolveOwnerHeaderAppearance(null, ref appearance, ref requestedProps);

				return this.MeasureString(appearance, null, "Wj").Height + 2 * this.GetDayNumberBorderPaddingConst() + 2;
			}
		}

		internal int GetOwnerColumnWidth(int visiblePosition)
		{
			UIElement ownerArea = this.ControlUIElement != null ? this.ControlUIElement.GetDescendant(typeof(OwnerAreaUIElement)) : null;
			int count = this.VisibleOwnerCountResolved;
			if (ownerArea == null || count < 1)
				return 0;

			int available = ownerArea.RectInsideBorders.Width - (count - 1) * INTER_OWNER_HORIZONTAL_SPACING;
			return Math.Max(0, available / count);
		}

		internal ValueList SwapDropDownList
		{
			get
			{
				if (this.swapDropDownList == null)
				{
					this.swapDropDownList = new ValueList();
					this.swapDropDownList.InitAppearances(this.Appearances);
				}

				return this.swapDropDownList;
			}
		}

		internal void VerifySwapDropDownList()
		{
			ValueList list = this.SwapDropDownList;
			list.ValueListItems.Clear();

			if (this.CalendarInfo == null)
				return;

			foreach (Owner owner in this.CalendarInfo.VisibleOwners)
				list.ValueListItems.Add(owner, owner.NameResolved);
		}

		internal virtual MonthViewSingleBaseBorderStyleCache BorderStyleCache
		{
			get
			{
				if (this.borderStyleCache == null)
					this.borderStyleCache = new MonthViewSingleBaseBorderStyleCache();

				return this.borderStyleCache;
			}
		}

		internal ContentAlignment ConvertHAlignVAlignToContentAlignment(HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (row * 4 + column));
		}

		internal static Rectangle GetAlignedRectangle(Size size, ContentAlignment alignment, Rectangle bounds)
		{
			int value = (int)alignment;
			int x = bounds.Left;
			int y = bounds.Top;

			if ((value & 0x222) != 0)
				x += (bounds.Width - size.Width) / 2;
			else if ((value & 0x444) != 0)
				x = bounds.Right - size.Width;

			if ((value & 0x070) != 0)
				y += (bounds.Height - size.Height) / 2;
			else if ((value & 0x700) != 0)
				y = bounds.Bottom - size.Height;

			return new Rectangle(x, y, size.Width, size.Height);
		}

		internal static Rectangle GetAlignedRectangle(Size size, Rectangle bounds, HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			return GetAlignedRectangle(size, (ContentAlignment)(1 << (row * 4 + column)), bounds);
		}

		internal void AlignImageUIElement(ImageUIElement imageElement, ContentAlignment alignment)
		{
			if (imageElement == null || imageElement.Parent == null)
				return;

			Rectangle bounds = imageElement.Parent.RectInsideBorders;
			Image image = imageElement.Image;
			Size size = image != null ? new Size(Math.Min(image.Width, bounds.Width), Math.Min(image.Height, bounds.Height)) : Size.Empty;

			imageElement.Rect = GetAlignedRectangle(size, alignment, bounds);
		}

		internal void AlignTextUIElement(TextUIElement textElement, Font font, ContentAlignment alignment)
		{
			if (textElement == null || textElement.Parent == null)
				return;

			Rectangle bounds = textElement.Parent.RectInsideBorders;
			Size size = this.MeasureString(new AppearanceData(), font, textElement.Text);
			if (textElement.Vertical)
				size = new Size(size.Height, size.Width);

			size = new Size(Math.Min(size.Width, bounds.Width), Math.Min(size.Height, bounds.Height));
			textElement.Rect = GetAlignedRectangle(size, alignment, bounds);
		}

		internal Size MeasureString(string text, object context)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			UIElement element = context as UIElement;
			if (element != null)
				context = element.GetContext(typeof(IActivity), true);

			if (context is Holiday)
				this.ResolveHolidayAppearance((Holiday)context, ref appearance, ref requestedProps);
			else if (context is Note)
				this.ResolveNoteAppearance((Note)context, ref appearance, ref requestedProps);
			else if (context is Appointment)
				this.ResolveAppointmentAppearance((Appointment)context, ref appearance, ref requestedProps);
			else if (context is DayOfWeek)
			{
				DayOfWeek dayOfWeek = (DayOfWeek)context;
				this.ResolveDayOfWeekHeaderAppearance(ref dayOfWeek, ref appearance, ref requestedProps, null);
			}
			else if (context is DateTime)
				this.ResolveDayHeaderAppearance((DateTime)context, ref appearance, ref requestedProps, null, false);
			else
				this.ResolveControlAppearance(ref appearance, ref requestedProps);

			return this.MeasureString(appearance, null, text);
		}

		internal Size MeasureString(string text, object context, Orientation orientation)
		{
			Size size = this.MeasureString(text, context);
			return orientation == Orientation.Vertical ? new Size(size.Height, size.Width) : size;
		}

		internal void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveControlAppearanceHelper(ref appData, ref requestedProps, this.ScheduleControlRole);
		}

		internal void ResolveControlAppearanceHelper(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UltraScheduleControlRoleBase componentRole)
		{
			UIRole controlAreaRole = componentRole != null ? this.ControlAreaRole : null;
			ResolutionOrderInfo resolutionOrder = componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.StyleThenControl);

			if (controlAreaRole != null && resolutionOrder.UseStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(controlAreaRole, RoleState.Normal, ref appData, ref requestedProps);

			if (resolutionOrder.UseControlInfo && this.HasAppearance)
				this.appearance.Appearance.MergeData(ref appData, ref requestedProps);

			if (controlAreaRole != null && resolutionOrder.UseStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(controlAreaRole, RoleState.Normal, ref appData, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = this.ViewStyleResolved == ViewStyle.Office2007 && !Utilities.IsHighContrast
					? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme.ControlBackColor : SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = this.ViewStyleResolved == ViewStyle.Office2007 && !Utilities.IsHighContrast
					? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme.ControlBorderColor : SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		protected internal override void ResolveGeneralAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveControlAppearanceHelper(ref appData, ref requestedProps, this.ScheduleControlRole);
		}

		internal void ResolveRemainingFontSettings(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.FontData) == 0 || !this.HasAppearance)
				return;

			this.appearance.Appearance.MergeData(ref appData, ref requestedProps);
		}

		internal void ResolveHolidayAppearance(Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.CalendarLook.ResolveHolidayAppearance(this.ScheduleControlRole, holiday, ref appearance, ref requestedProps, holiday.Selected);
			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

		internal void ResolveNoteAppearance(Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.CalendarLook.ResolveNoteAppearance(this.ScheduleControlRole, note, ref appearance, ref requestedProps, note.Selected);
			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

		protected internal override void ResolveAppointmentAppearance(Appointment appointment, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator)
		{
			this.CalendarLook.ResolveAppointmentAppearance(this.ScheduleControlRole, appointment, ref appData, ref requestedProps, appointment.Selected && !isClickToAddIndicator);
			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		internal void ResolveOwnerAppearance(Owner owner, UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
			ResolutionOrderInfo orderInfo = controlRole != null ? controlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

			if (role != null && orderInfo.UseStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appearance, ref requestedProps);

			if (orderInfo.UseControlInfo && owner != null && owner.HasDayAppearance)
				owner.DayAppearance.MergeData(ref appearance, ref requestedProps);

			if (role != null && orderInfo.UseStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appearance, ref requestedProps);

			this.ResolveControlAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveOwnerHeaderAppearance(Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveOwnerHeaderAppearance(owner, ref appearance, ref requestedProps, false);
		}

		internal void ResolveOwnerHeaderAppearance(Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool headerOnly)
		{
			UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
			ResolutionOrderInfo orderInfo = controlRole != null ? controlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
			UIRole role = controlRole != null ? controlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader) : null;

			if (role != null && orderInfo.UseStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appearance, ref requestedProps);

			if (orderInfo.UseControlInfo)
			{
				if (owner != null && owner.HasHeaderAppearance)
					owner.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

				if (this.CalendarLook.HasOwnerHeaderAppearance)
					this.CalendarLook.OwnerHeaderAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (role != null && orderInfo.UseStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(role, RoleState.Normal, ref appearance, ref requestedProps);

			if (headerOnly)
				return;

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				if (this.ViewStyleResolved == ViewStyle.Office2007)
				{
					Outlook2007ColorSchemeCollection schemes = this.CalendarLook.Outlook2007ColorSchemes;
					appearance.BackColor = (owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme).OwnerHeaderBackColor;
				}
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

		internal int GetAppointmentRectHeight(Appointment appointment)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			if (appointment != null)
				this.ResolveAppointmentAppearance(appointment, ref appearance, ref requestedProps);
			else
				this.ResolveControlAppearance(ref appearance, ref requestedProps);

			int height = this.MeasureString(appearance, null, "Wj").Height + this.AppointmentPadding * 2;
			return Math.Max(height, this.GetClockImageSizeConst() + this.AppointmentPadding * 2);
		}

		internal int GetHolidayRectHeight(Holiday holiday)
		{
			return this.MeasureString("Wj", (object)holiday ?? this).Height + this.AppointmentPadding * 2;
		}

		internal int GetNoteRectHeight(Note note)
		{
			return this.MeasureString("Wj", (object)note ?? this).Height + this.AppointmentPadding * 2;
		}

		internal Rectangle GetClickToAddIndicatorRect(Rectangle dayRect)
		{
			int height = Math.Min(this.GetAppointmentRectHeight(null), dayRect.Height);
			return new Rectangle(dayRect.Left + this.HorizontalActivityPadding, dayRect.Bottom - height, Math.Max(0, dayRect.Width - this.HorizontalActivityPadding * 2), height);
		}

		internal void OnDayUIElementMouseHover(UIElement dayElement, Point point)
		{
			object date = dayElement.GetContext(typeof(DateTime), false);
			Owner owner = dayElement.GetContext(typeof(Owner), true) as Owner;

			if (date is DateTime && this.ShouldDisplayClickToAddAppointmentUIElement(this.ShowClickToAddIndicatorResolved, (DateTime)date, owner))
				UltraScheduleControlBase.AddClickToAddAppointmentUIElement(dayElement, this.GetClickToAddIndicatorRect(dayElement.RectInsideBorders), true, true);
		}

		internal void OnDayUIElementMouseLeave(UIElement dayElement)
		{
			UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement(dayElement, true);
			this.toolTip.Hide();
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			this.AccessibilityNotifyClients(accEvent, childID);
		}

		internal AccessibleObject ActivitiesAccessibleObject
		{
			get
			{
				if (this.activitiesAccessibleObject == null)
					this.activitiesAccessibleObject = new MonthViewSingleBaseActivitiesAccessibleObjectBase(this);

				return this.activitiesAccessibleObject;
			}
		}

		internal static ArrayList GetAccessibleActivityUIElements(IAccessibleDayUIElement dayElement)
		{
			ArrayList list = new ArrayList();
			UIElement[] containers = new UIElement[] { dayElement.MultiDayActivityContainingUIElement, dayElement.DayUIElement, dayElement.DayGroupingUIElement };
			DateTime date = dayElement.Date.Date;

			for (int i = 0; i < containers.Length; i++)
			{
				if (containers[i] == null || Array.IndexOf(containers, containers[i]) < i)
					continue;

				foreach (UIElement element in containers[i].ChildElements)
				{
					IActivity activity = element.GetContext(typeof(IActivity), false) as IActivity;
					if (activity != null && element.IsAccessibleElement && !list.Contains(element)
						&& activity.Start.Date <= date && (activity.End.Date >= date || activity.Start.Date == date))
						list.Add(element);
				}
			}

			return list;
		}

		internal static AccessibleObject NavigateActivities(IAccessibleDayUIElement dayElement, UIElement activityElement, AccessibleNavigation navdir)
		{
			ArrayList activities = dayElement.GetAccessibleActivityUIElements();
			int index = activities.IndexOf(activityElement);
			if (index < 0)
				return null;

			switch (navdir)
			{
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Down:
					index++;
					break;
				case AccessibleNavigation.Previous:
				case AccessibleNavigation.Up:
					index--;
					break;
				default:
					return null;
			}

			if (index < 0 || index >= activities.Count)
				return null;

			return ((UIElement)activities[index]).AccessibilityInstance;
		}

		internal AccessibleObject GetRelativeDayAccessibleObject(UIElement group, DateTime date, int offset)
		{
			UIElement dayElement = group.GetDescendant(this.DayUIElementType, new object[] { this.CalendarInfo.GetDay(date.AddDays(offset), true) });
			return dayElement != null ? dayElement.AccessibilityInstance : null;
		}

		private AccessibleObject GetOwnerAccessibleObject(int visiblePosition)
		{
			UIElement ownerArea = this.ControlUIElement != null ? this.ControlUIElement.GetDescendant(typeof(OwnerAreaUIElement)) : null;
			if (ownerArea == null || visiblePosition < 0 || visiblePosition >= ownerArea.ChildElements.Count)
				return null;

			UIElement ownerElement = ownerArea.ChildElements[visiblePosition] as OwnerUIElement;
			return ownerElement != null ? ownerElement.AccessibilityInstance : null;
		}

		internal AccessibleObject GetFirstVisibleOwnerAccessibleObject()
		{
			return this.GetOwnerAccessibleObject(0);
		}

		internal AccessibleObject GetLastVisibleOwnerAccessibleObject()
		{
			return this.GetOwnerAccessibleObject(this.VisibleOwnerCountResolved - 1);
		}

		internal AccessibleObject GetOwnerHeaderScrollButtonAccessibleObject(bool previous)
		{
			UIElement controlElement = this.ControlUIElement;
			if (controlElement == null)
				return null;

			ScrollButton buttonType = previous ? ScrollButton.Left : ScrollButton.Right;
			foreach (UIElement ownerHeader in this.GetOwnerHeaderElements(controlElement))
			{
				foreach (UIElement child in ownerHeader.ChildElements)
				{
					OwnerHeaderScrollButtonUIElement button = child as OwnerHeaderScrollButtonUIElement;
					if (button != null && button.ScrollButtonType == buttonType)
						return button.AccessibilityInstance;
				}
			}

			return null;
		}

		private ArrayList GetOwnerHeaderElements(UIElement element)
		{
			ArrayList headers = new ArrayList();
			foreach (UIElement child in element.ChildElements)
			{
				if (child is OwnerHeaderUIElement)
					headers.Add(child);
				else
					headers.AddRange(this.GetOwnerHeaderElements(child));
			}

			return headers;
		}

		public event BeforeActivitiesDeletedEventHandler BeforeActivitiesDeleted
		{
			add { this.Events.AddHandler(EVENT_BEFOREACTIVITIESDELETED, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREACTIVITIESDELETED, value); }
		}

		public event AfterActivitiesDeletedEventHandler AfterActivitiesDeleted
		{
			add { this.Events.AddHandler(EVENT_AFTERACTIVITIESDELETED, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERACTIVITIESDELETED, value); }
		}

		protected virtual void OnBeforeActivitiesDeleted(BeforeActivitiesDeletedEventArgs e)
		{
			BeforeActivitiesDeletedEventHandler handler = (BeforeActivitiesDeletedEventHandler)this.Events[EVENT_BEFOREACTIVITIESDELETED];
			if (handler != null && this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.BeforeActivitiesDeleted))
				handler(this, e);
		}

		protected virtual void OnAfterActivitiesDeleted(EventArgs e)
		{
			AfterActivitiesDeletedEventHandler handler = (AfterActivitiesDeletedEventHandler)this.Events[EVENT_AFTERACTIVITIESDELETED];
			if (handler != null && this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.AfterActivitiesDeleted))
				handler(this, e);
		}

		internal void RemoveSelectedActivities()
		{
			UltraCalendarInfo info = this.CalendarInfo;
			ArrayList activities = new ArrayList();

			foreach (Appointment appointment in info.SelectedAppointments)
			{
				if (!appointment.LockedResolved)
					activities.Add(appointment);
			}

			foreach (Note note in info.SelectedNotes)
			{
				if (!note.LockedResolved)
					activities.Add(note);
			}

			if (activities.Count == 0)
				return;

			BeforeActivitiesDeletedEventArgs e = new BeforeActivitiesDeletedEventArgs(this);
			this.OnBeforeActivitiesDeleted(e);
			if (e.Cancel)
				return;

			if (e.DisplayPromptMsg)
			{
				string message = SR.GetString("DeleteSelectedDay", activities.Count.ToString());
				if (UltraMessageBoxManager.Show(message, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			}

			foreach (object activity in activities)
			{
				Appointment appointment = activity as Appointment;
				if (appointment == null)
					info.Notes.Remove((Note)activity);
				else if (appointment.RecurringAppointmentRoot != null && appointment.RecurringAppointmentRoot.Recurrence != null)
					info.DeleteRecurringAppointment(appointment);
				else
					info.Appointments.Remove(appointment);
			}

			this.OnAfterActivitiesDeleted(EventArgs.Empty);
			this.DirtyControlChildElements(true);
		}

		internal void DisplayAppointmentDialog()
		{
			Appointment appointment = this.pivotItem as Appointment;
			if (appointment == null && this.CalendarInfo.SelectedAppointments.Count > 0)
				appointment = this.CalendarInfo.SelectedAppointments[0];

			if (appointment != null)
			{
				this.CalendarInfo.DisplayAppointmentDialog(appointment);
				return;
			}

			DateTime start, end;
			this.GetSelectedDaysRange(out start, out end);
			this.CalendarInfo.DisplayAppointmentDialog(start, end, true, this.ActiveOwner);
		}

		internal void AddNewAppointmentForSelectedDays()
		{
			DateTime start, end;
			this.GetSelectedDaysRange(out start, out end);

			if (this.AutoAppointmentDialog)
			{
				this.CalendarInfo.DisplayAppointmentDialog(start, end, true, this.ActiveOwner);
				return;
			}

			Appointment appointment = this.CalendarInfo.Appointments.Add(start, end, string.Empty);
			if (appointment == null)
				return;

			appointment.AllDayEvent = true;
			if (this.ActiveOwner != null)
				appointment.Owner = this.ActiveOwner;

			this.ControlUIElement.DirtyChildElements(true);
			this.ControlUIElement.VerifyChildElements();
			this.EditActivity(appointment, false);
		}

		private void GetSelectedDaysRange(out DateTime start, out DateTime end)
		{
			SelectedDateRanges ranges = this.SelectedDateRanges;
			if (ranges.Count > 0)
			{
				start = ranges[0].StartDate.Date;
				end = ranges[ranges.Count - 1].EndDate.Date.AddDays(1);
			}
			else
			{
				start = this.CalendarInfo.ActiveDay.Date.Date;
				end = start.AddDays(1);
			}
		}

		internal void EditActivity(ISelectableItem item, bool showDialog)
		{
			IEditableActivity activity = item as IEditableActivity;
			if (activity == null || activity.IsReadOnly)
				return;

			Appointment appointment = activity as Appointment;
			if (showDialog && appointment != null && this.AutoAppointmentDialog)
			{
				this.CalendarInfo.DisplayAppointmentDialog(appointment);
				return;
			}

			UIElement element = appointment != null ? this.GetUIElementFromAppointment(appointment) : this.GetUIElementFromNote(activity as Note);
			if (element == null)
				return;

			this.activityEnteringEditMode = activity;
			element.DirtyChildElements(true);
			element.VerifyChildElements();

			EmbeddableUIElementBase embeddableElement = element.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			if (embeddableElement != null)
				this.EditorInfoProvider.EnterEditModeOnActivity(activity, embeddableElement);
			else
				this.activityEnteringEditMode = null;
		}

		internal bool IsDefaultEditorInUse(IEditableActivity activity)
		{
			return this.EditorInfoProvider.GetEditor(activity) is EditorWithText
				&& this.AppointmentEditor == null && this.AppointmentEditorComponent == null
				&& (!(activity is Note) || (this.noteEditor == null && this.noteEditorComponent == null));
		}

		internal bool ShouldIncludeEditElements(IEditableActivity activity)
		{
			return this.ShowEditorButtons != ShowEditorButtons.EditModeOnly
				|| (activity != null && (activity == this.activityEnteringEditMode || activity == this.editModeActivity));
		}

		string IEmbeddableEditorOwner.GetActivityText(IEditableActivity activity)
		{
			Appointment appointment = activity as Appointment;
			if (appointment != null)
				return appointment.Subject;

			Note note = activity as Note;
			return note != null ? note.Description : string.Empty;
		}

		void IEmbeddableEditorOwner.ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (activity is Appointment)
				this.ResolveAppointmentAppearance((Appointment)activity, ref appearance, ref requestedProps);
			else if (activity is Note)
				this.ResolveNoteAppearance((Note)activity, ref appearance, ref requestedProps);
		}

		bool IEmbeddableEditorOwner.ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (!this.EditorInfoProvider.IsInEditMode)
				return false;

			return this.EditorInfoProvider.GetEditor(this.editModeActivity).ExitEditMode(forceExit, applyChanges);
		}

		void IEmbeddableEditorOwner.EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement)
		{
			if (activity.EditModeControl == this || activity.IsReadOnly)
				return;

			if (activity.EditModeControl != null)
			{
				activity.EditModeControl.EditorInfoProvider.ExitEditMode(false, true);
				if (activity.EditModeControl != null && activity.EditModeControl.EditorInfoProvider.IsInEditMode)
					return;
			}

			if (this.editModeActivity != null)
			{
				this.EditorInfoProvider.ExitEditMode(false, true);
				if (this.EditorInfoProvider.IsInEditMode)
					return;
			}

			this.EditorInfoProvider.GetEditor(activity).EnterEditMode(embeddableElement);
		}

		bool IEmbeddableEditorOwner.IsActivityMultiline(IEditableActivity activity)
		{
			return activity is Note;
		}

		EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor(IEditableActivity activity)
		{
			return activity is Note ? this.NoteEditorResolved : this.AppointmentEditorResolved;
		}

		bool IEmbeddableEditorOwner.IsInEditMode
		{
			get { return this.editModeActivity != null; }
		}

		bool IEmbeddableEditorOwner.IsKeyMapped(Keys keyData)
		{
			return this.IsKeyMapped(keyData);
		}

		bool IEmbeddableEditorOwner.IsActivityInEditMode(IEditableActivity activity)
		{
			return activity != null && activity.IsInEditMode && activity.EditModeControl == this;
		}

		bool IEmbeddableEditorOwner.OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, IEditableActivity activity)
		{
			if (editor == null || activity == null)
				return false;

			this.activityEnteringEditMode = activity;
			this.HookEditorEvents(editor, false);
			return true;
		}

		void IEmbeddableEditorOwner.OnActivityDoubleClick(IEditableActivity activity)
		{
			Appointment appointment = activity as Appointment;
			if (appointment != null && this.AutoAppointmentDialog)
			{
				this.EditorInfoProvider.ExitEditMode(false, true);
				this.CalendarInfo.DisplayAppointmentDialog(appointment);
			}
		}

		bool IEmbeddableEditorOwner.WrapActivityText(IEditableActivity activity)
		{
			return activity is Note;
		}

		IUltraSpellChecker IEmbeddableEditorOwner.GetSpellChecker(IEditableActivity activity)
		{
			return activity is Appointment ? this.CalendarInfo.SpellCheckerForAppointmentSubject : null;
		}

		IEditableActivity IEmbeddableEditorOwner.ActivityInEditMode
		{
			get { return this.editModeActivity; }
		}

		internal override void HookEditorEvents(EmbeddableEditorBase editor, bool unhook)
		{
			if (editor == null || editor.Disposed)
				return;

			if (!unhook)
			{
				editor.BeforeEnterEditMode += this.Editor_OnBeforeEnterEditMode;
				editor.AfterEnterEditMode += this.Editor_OnAfterEnterEditMode;
				editor.BeforeExitEditMode += this.Editor_OnBeforeExitEditMode;
				editor.AfterExitEditMode += this.Editor_OnAfterExitEditMode;
				editor.KeyDown += this.Editor_OnKeyDown;
			}
			else
			{
				editor.BeforeEnterEditMode -= this.Editor_OnBeforeEnterEditMode;
				editor.AfterEnterEditMode -= this.Editor_OnAfterEnterEditMode;
				editor.BeforeExitEditMode -= this.Editor_OnBeforeExitEditMode;
				editor.AfterExitEditMode -= this.Editor_OnAfterExitEditMode;
				editor.KeyDown -= this.Editor_OnKeyDown;
			}
		}

		private void Editor_OnBeforeEnterEditMode(object sender, CancelEventArgs e)
		{
			if (this.activityEnteringEditMode == null || e.Cancel)
				return;

			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.activityEnteringEditMode);
			IEditableActivity activity = editor.ElementBeingEdited.OwnerContext as IEditableActivity;
			if (activity == null)
				return;

			this.activityEnteringEditMode = null;
			activity.EditModeControl = this;
			this.editModeActivity = activity;

			editor.ElementBeingEdited.DirtyChildElements(true);
			editor.ElementBeingEdited.VerifyChildElements(true);
		}

		private void Editor_OnAfterEnterEditMode(object sender, EventArgs e)
		{
			if (this.editModeActivity == null)
				return;

			this.toolTip.Hide();

			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
			if (editor.SupportsSelectableText)
			{
				editor.SelectionStart = 0;
				editor.SelectionLength = 0;
			}

			if (this.ControlUIElement != null)
				this.ControlUIElement.DirtyChildElements(true);
		}

		private void Editor_OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			if (this.isInBeforeExitEditMode || e.Cancel || !e.ApplyChanges || this.editModeActivity == null)
				return;

			try
			{
				this.isInBeforeExitEditMode = true;

				EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
				if (!editor.IsValid)
					return;

				string text = editor.DataValueToText(editor.Value, editor.ElementBeingEdited.Owner, editor.ElementBeingEdited.OwnerContext);

				Appointment appointment = this.editModeActivity as Appointment;
				if (appointment != null)
					appointment.Subject = text;
				else
				{
					Note note = this.editModeActivity as Note;
					if (note != null)
						note.Description = text;
				}
			}
			finally
			{
				this.isInBeforeExitEditMode = false;
			}
		}

		private void Editor_OnAfterExitEditMode(object sender, EventArgs e)
		{
			if (this.editModeActivity == null)
				return;

			this.HookEditorEvents(this.EditorInfoProvider.GetEditor(this.editModeActivity), true);
			this.editModeActivity.EditModeControl = null;
			this.editModeActivity = null;

			if (this.ControlUIElement != null)
				this.ControlUIElement.DirtyChildElements(true);
		}

		private void Editor_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (this.editModeActivity != null && this.ControlUIElement != null)
				this.ControlUIElement.ProcessKeyDown(e);
		}

		internal ISelectionManager GetSelectionManager()
		{
			return this;
		}

		internal void ResetSelectionStrategyDay()
		{
			this.daySelectionStrategy = null;
		}

		internal void ResetSelectionStrategyActivity()
		{
			this.activitySelectionStrategy = null;
		}

		private ISelectionStrategy CreateSelectionStrategy(SelectType selectType)
		{
			switch (selectType)
			{
				case SelectType.Extended:
					return new SelectionStrategyExtended(this);
				case SelectType.ExtendedAutoDrag:
					return new SelectionStrategyExtendedAutoDrag(this);
				case SelectType.Single:
					return new SelectionStrategySingle(this);
				case SelectType.SingleAutoDrag:
					return new SelectionStrategySingleAutoDrag(this);
				default:
					return new SelectionStrategyNone(this);
			}
		}

		private static bool IsDayItem(ISelectableItem item)
		{
			return item is Day || item is Week || item is DaySelectableItemProxy;
		}

		private Day GetDayOfItem(ISelectableItem item)
		{
			DaySelectableItemProxy proxy = item as DaySelectableItemProxy;
			if (proxy != null)
				return proxy.Day;

			Week week = item as Week;
			if (week != null)
				return this.CalendarInfo.GetDay(this.GetFirstVisibleDateInWeekFromDate(week.FirstDate), true);

			return item as Day;
		}

		private void SelectDays(ISelectableItem item, ISelectableItem pivot, bool clearExistingSelection)
		{
			Day day = this.GetDayOfItem(item);
			if (day == null)
				return;

			DateTime start = day.Date;
			DateTime end = item is Week ? ((Week)item).LastDate : day.Date;

			Day pivotDay = pivot != null ? this.GetDayOfItem(pivot) : null;
			if (pivotDay != null)
			{
				if (pivotDay.Date < start)
					start = pivotDay.Date;
				else if (pivotDay.Date > end)
					end = pivot is Week ? ((Week)pivot).LastDate : pivotDay.Date;
			}

			this.ClearSelectedActivities();
			this.SelectedDateRanges.Add(start.Date, end.Date, clearExistingSelection);
		}

		private void ClearSelectedActivities()
		{
			UltraCalendarInfo info = this.CalendarInfo;
			if (info.SelectedAppointments.Count > 0)
				info.SelectedAppointments.ClearHelper();
			if (info.SelectedHolidays.Count > 0)
				info.SelectedHolidays.ClearHelper();
			if (info.SelectedNotes.Count > 0)
				info.SelectedNotes.ClearHelper();
		}

		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			Day day = this.GetDayOfItem(item);
			if (day == null)
				return false;

			this.CalendarInfo.ActiveDay = day;
			return true;
		}

		void ISelectionManager.ClearInitialSelection()
		{
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
			this.ScrollControl(1, this.dragScrollBackward, this.dragScrollBackward ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement, true);
		}

		bool ISelectionManager.DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval)
		{
			Rectangle rect = this.DisplayRectangle;
			if (mouseLocation.Y >= rect.Top && mouseLocation.Y < rect.Bottom)
				return false;

			this.dragScrollBackward = mouseLocation.Y < rect.Top;
			timerInterval = 250;
			return true;
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			if (this.pivotItem == null || IsDayItem(item) != IsDayItem(this.pivotItem))
				return null;

			return this.pivotItem;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			if (this.DesignMode || item == null)
				return null;

			if (IsDayItem(item))
			{
				if (this.daySelectionStrategy == null)
					this.daySelectionStrategy = this.CreateSelectionStrategy(this.CalendarInfo.SelectTypeDay);

				return this.daySelectionStrategy;
			}

			if (this.activitySelectionStrategy == null)
				this.activitySelectionStrategy = this.CreateSelectionStrategy(this.CalendarInfo.SelectTypeActivity);

			return this.activitySelectionStrategy;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			IActivity activity = item as IActivity;
			IActivity pivot = this.pivotItem as IActivity;
			if (activity == null || pivot == null || !this.IsAppointmentGroupingInEffect)
				return true;

			return activity.Owner == pivot.Owner;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
		{
			if (item is Week)
				return this.GetWeekFromPoint(point.X, point.Y) ?? item;

			if (IsDayItem(item))
				return this.GetDayFromPoint(point.X, point.Y) ?? item;

			return item;
		}

		bool ISelectionManager.OnDragStart(ISelectableItem item, Point mousePosition)
		{
			if (!(item is Appointment || item is Note) || this.EditorInfoProvider.IsInEditMode)
				return false;

			Day day = this.GetDayFromPoint(mousePosition.X, mousePosition.Y);
			if (day == null)
				return false;

			this.dragInfo = new ActivityDragInfo(this);
			this.dragInfo.StartDragDate = day.Date;
			this.dragInfo.LastDragDate = day.Date;
			this.dragInfo.SetAppointmentTimes(this.CalendarInfo.SelectedAppointments);
			this.dragInfo.SetNoteDates(this.CalendarInfo.SelectedNotes);
			this.isDraggingActivity = true;
			return true;
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
			if (this.dragInfo == null)
				return;

			Day day = this.GetDayFromPoint(msginfo.X, msginfo.Y);
			if (day == null || day.Date == this.dragInfo.LastDragDate)
				return;

			this.dragInfo.LastDragDate = day.Date;
			this.dragInfo.MouseMovedSinceDragStart = true;
			this.dragInfo.OffsetAppointmentTimes(day.Date);
			this.dragInfo.OffsetNoteDates(day.Date);
			this.DirtyControlChildElements(true);
		}

		void ISelectionManager.OnDragEnd(bool canceled)
		{
			if (this.dragInfo != null)
			{
				if (canceled)
					this.dragInfo.OnDragOperationCanceled();

				this.dragInfo.Reset();
				this.dragInfo = null;
			}

			this.isDraggingActivity = false;
			this.DirtyControlChildElements(true);
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
		{
			this.isSelectingActivity = false;
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool clearExistingSelection)
		{
			if (!((ISelectionManager)this).IsItemSelectableWithCurrentSelection(item))
				return true;

			if (IsDayItem(item))
			{
				this.SelectDays(item, null, clearExistingSelection);
				return false;
			}

			ActivityBase activity = item as ActivityBase;
			if (activity == null)
				return true;

			this.isSelectingActivity = true;
			try
			{
				SelectedActivitiesCollectionBase selection = activity.GetSelectionCollection(this.CalendarInfo);
				if (clearExistingSelection)
					this.ClearSelectedActivities();

				if (!item.IsSelected)
					selection.AddHelper(new SubObjectBase[] { activity }, clearExistingSelection);
			}
			finally
			{
				this.isSelectingActivity = false;
			}

			return false;
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool clearExistingSelection)
		{
			if (IsDayItem(item))
			{
				this.SelectDays(item, this.pivotItem, clearExistingSelection);
				return false;
			}

			return ((ISelectionManager)this).SelectItem(item, false);
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
			if (isRangeSelect && this.pivotItem != null && IsDayItem(item) == IsDayItem(this.pivotItem))
				return;

			this.pivotItem = item;
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool clearExistingSelection)
		{
			if (IsDayItem(item))
			{
				Day day = this.GetDayOfItem(item);
				if (day != null)
					day.Selected = false;

				return false;
			}

			ActivityBase activity = item as ActivityBase;
			if (activity == null)
				return true;

			if (clearExistingSelection)
				this.ClearSelectedActivities();
			else if (item.IsSelected)
				activity.GetSelectionCollection(this.CalendarInfo).RemoveHelper(new SubObjectBase[] { activity });

			return false;
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool clearExistingSelection)
		{
			if (IsDayItem(item))
			{
				this.SelectedDateRanges.Clear();
				return false;
			}

			return ((ISelectionManager)this).UnselectItem(item, clearExistingSelection);
		}
	}
}
