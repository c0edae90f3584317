// Stand-in for UltraMonthViewMultiBase, the base of UltraMonthViewMulti and UltraCalendarCombo, which the UltraWinSchedule fragments name but do not hold, with the members their files call.
// It keeps the month grid's settings, the visible months, the selection and scrolling; its metrics lay the months out
// from the control's font, and a month pop-up lists the months around the one clicked.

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
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Keeps the settings, shown months, selection and scroll position of a multi-month calendar
	/// and lays the months out from the control's font through MetricInfo. A layout setting passes
	/// through SetMetricsSetting, which raises the metrics version so that MetricInfo measures the
	/// day size again, then resets the shown months and notifies the property change. Scrolling
	/// goes through ScrollTo, which keeps the first month between MinDate and MaxDate. Keyboard
	/// actions move the active day and the selection through SelectItem. The month pop-up sits in a
	/// borderless form centred on the clicked header.
	/// </summary>
	public enum MonthHeaderCaptionStyle
	{
		LongDescriptionWithYear,
		ShortDescriptionWithYear,
	}

	public abstract partial class UltraMonthViewMultiBase : UltraScheduleControlBase
	{
		internal ResizeMode resizeModeValue;
		private VisibleMonths visibleMonths;
		private MetricInfo monthSizeInfo;
		private int metricsVersion;
		private int appearanceCacheVersionNumber;
		private Size monthDimensions = new Size(1, 1);
		private Size monthDimensionsResolved = new Size(1, 1);
		private Month firstMonth;
		private Control monthCalendarControl;
		private ISelectableItem pivotItem;
		private ISelectionStrategy selectionStrategy;
		private UltraMonthPopupControl monthPopup;
		private bool accessibilityNotifyReorder;
		private UltraCalendarInfo attachedInfo;
		private bool resettingMonths;
		private MonthViewMultiBaseBorderStyleCache borderStyleCache = new MonthViewMultiBaseBorderStyleCache();

		private bool weekNumbersVisible;
		private bool placeHoldersVisible;
		private bool monthHeadersVisible = true;
		private bool trailingDaysVisible = true;
		private bool overrideFontSettings;
		private bool useAlternateMonthAppearances;
		private bool allowMonthPopup = true;
		private bool allowMonthSelection;
		private bool allowWeekSelection;
		private Owner[] filteredByOwners;
		private DayOfWeekDisplayStyle dayOfWeekDisplayStyle = DayOfWeekDisplayStyle.FirstRow;
		private DayOfWeekCaptionStyle dayOfWeekCaptionStyle;
		private MonthHeaderCaptionStyle monthHeaderCaptionStyle;
		private MonthOrientation monthOrientation;
		private DayDisplayStyle dayDisplayStyle;
		private UIElementBorderStyle borderStyleCalendar;
		private UIElementBorderStyle borderStyleDay;
		private UIElementBorderStyle borderStyleMonthHeader;
		private UIElementButtonStyle buttonStyle;
		private Size monthPadding = new Size(2, 2);
		private Size monthHeaderPadding = new Size(2, 2);
		private Size minimumDaySize;
		private DefaultableBoolean monthScrollButtonsVisible;
		private DefaultableBoolean yearScrollButtonsVisible;

		// The layout sizes of the months, measured from the control's font and settings.
		public class MetricInfo
		{
			internal const float WeekNumberPercent = 0.75f;

			private UltraMonthViewMultiBase control;
			private Size daySize;
			private int daySizeVersion;

			public MetricInfo(UltraMonthViewMultiBase control)
			{
				this.control = control;
			}

			public UltraMonthViewMultiBase Control { get { return this.control; } }

			private int FontHeight { get { return this.control.Font.Height; } }

			private int VisibleDayCount
			{
				get
				{
					int count = 0;
					foreach (System.DayOfWeek day in Enum.GetValues(typeof(System.DayOfWeek)))
						if (this.control.IsDayOfWeekVisible(day))
							count++;
					return count;
				}
			}

			// A day holds a two-digit day number; measured once per metrics version.
			public Size DaySize
			{
				get
				{
					if (this.daySizeVersion != this.control.MetricsVersion || this.daySize.IsEmpty)
					{
						Size text = TextRenderer.MeasureText("00", this.control.Font);
						Size min = this.control.MinimumDaySize;
						this.daySize = new Size(Math.Max(text.Width + 4, min.Width), Math.Max(text.Height + 2, min.Height));
						this.daySizeVersion = this.control.MetricsVersion;
					}
					return this.daySize;
				}
			}

			public bool ShowWeekNumberArea { get { return this.control.WeekNumbersVisible; } }

			public Size WeekNumberSize { get { return this.DaySize; } }

			public Size WeekAreaSize
			{
				get
				{
					Size day = this.DaySize;
					return new Size(day.Width * this.VisibleDayCount + (this.ShowWeekNumberArea ? this.WeekNumberSize.Width : 0), day.Height);
				}
			}

			public Size MonthHeaderPadding { get { return this.control.MonthHeaderPadding; } }

			public Size MonthHeaderSize
			{
				get
				{
					if (!this.control.MonthHeadersVisible)
						return new Size(this.WeekAreaSize.Width, 0);
					return new Size(this.WeekAreaSize.Width, this.FontHeight + 2 * this.MonthHeaderPadding.Height
						+ this.BorderWidth(this.control.BorderStyleMonthHeaderResolved, false).Height);
				}
			}

			public int DayAreaExtraPaddingOnRight { get { return this.control.MonthPadding.Width; } }

			// A month with its header and six weeks, but without the day-of-week header.
			public Size SingleMonthWithoutHeader
			{
				get
				{
					Size week = this.WeekAreaSize;
					Size padding = this.control.MonthPadding;
					return new Size(week.Width + 2 * padding.Width, this.MonthHeaderSize.Height + 6 * week.Height + 2 * padding.Height);
				}
			}

			public Size ScrollButtonSize { get { return new Size(this.FontHeight, this.FontHeight); } }

			public Size TextUIElementAdjustment { get { return Size.Empty; } }

			public bool IsPartialDayBorder { get { return false; } }

			public System.DayOfWeek FirstVisibleDayOfWeek
			{
				get
				{
					DayOfWeek first = this.control.GetFirstVisibleDay();
					return first == null ? System.DayOfWeek.Sunday : (System.DayOfWeek)(int)first.DayOfTheWeek;
				}
			}

			// The width and height of both borders of an element with the style.
			public Size BorderWidth(UIElementBorderStyle borderStyle, bool includeBothSides)
			{
				switch (borderStyle)
				{
					case UIElementBorderStyle.Default:
					case UIElementBorderStyle.None:
						return Size.Empty;
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.Etched:
						return new Size(4, 4);
					default:
						return new Size(2, 2);
				}
			}

			private Size GetMonthAreaSize(int columns, int rows, DayOfWeekDisplayStyle dayOfWeekDisplayStyle)
			{
				Size single = this.SingleMonthWithoutHeader;
				int headerHeight = this.WeekAreaSize.Height;
				switch (dayOfWeekDisplayStyle)
				{
					case DayOfWeekDisplayStyle.None:
						return new Size(columns * single.Width, rows * single.Height);
					case DayOfWeekDisplayStyle.AllMonths:
						return new Size(columns * single.Width, rows * (single.Height + headerHeight));
					default:
						return new Size(columns * single.Width, rows * single.Height + headerHeight);
				}
			}

			public Size MaxMonthAreaSize
			{
				get
				{
					Size dimensions = this.control.MonthDimensionsResolved;
					return this.GetMonthAreaSize(dimensions.Width, dimensions.Height, this.control.DayOfWeekDisplayStyle);
				}
			}

			public Size GetPotentialControlSize(int columns, int rows, DayOfWeekDisplayStyle dayOfWeekDisplayStyle, ResizeMode resizeMode, UIElementBorderStyle borderStyleControl, UIElementBorderStyle borderStyleCalendar)
			{
				Size size = this.GetMonthAreaSize(columns, rows, dayOfWeekDisplayStyle) + this.BorderWidth(borderStyleControl, false);
				if (this.control.UseCalendarBorderStyle)
					size += this.BorderWidth(borderStyleCalendar, false);
				return size;
			}

			public Size SizeToShowAllMonths
			{
				get
				{
					Size dimensions = this.control.MonthDimensionsResolved;
					return this.GetPotentialControlSize(dimensions.Width, dimensions.Height, this.control.DayOfWeekDisplayStyle,
						this.control.resizeModeValue, this.control.CalendarControlBorderStyleResolved(), this.control.BorderStyleCalendarResolved);
				}
			}

			// How many month columns and rows fit into the size.
			public void GetMaxMonthSize(int width, int height, out int maxWidth, out int maxHeight)
			{
				DayOfWeekDisplayStyle style = this.control.DayOfWeekDisplayStyle;
				Size one = this.GetPotentialControlSize(1, 1, style, this.control.resizeModeValue,
					this.control.CalendarControlBorderStyleResolved(), this.control.BorderStyleCalendarResolved);
				Size step = this.GetMonthAreaSize(2, 2, style) - this.GetMonthAreaSize(1, 1, style);
				maxWidth = step.Width > 0 ? 1 + (width - one.Width) / step.Width : 0;
				maxHeight = step.Height > 0 ? 1 + (height - one.Height) / step.Height : 0;
			}
		}

		protected UltraMonthViewMultiBase()
		{
			this.visibleMonths = new VisibleMonths(this);
		}

		internal Control MonthCalendarControl { get { return this.monthCalendarControl; } set { this.monthCalendarControl = value; } }

		internal static UltraMonthViewMultiBase GetMonthViewMultiBase(Control control)
		{
			UltraMonthViewMultiBase owner = control as UltraMonthViewMultiBase;
			if (owner == null && control is UltraMonthPopupControl)
				owner = ((UltraMonthPopupControl)control).MonthViewMulti;
			Infragistics.Win.IUltraControlElement host = control as Infragistics.Win.IUltraControlElement;
			if (owner == null && host != null && host.MainUIElement != null)
				owner = host.MainUIElement.UltraControl as UltraMonthViewMultiBase;
			return owner;
		}

		// The months shown, laid out on first use.
		public VisibleMonths VisibleMonths
		{
			get
			{
				if (this.visibleMonths.Count == 0 && !this.resettingMonths)
				{
					this.resettingMonths = true;
					try
					{
						this.visibleMonths.Reset();
					}
					finally
					{
						this.resettingMonths = false;
					}
				}
				return this.visibleMonths;
			}
		}

		public MetricInfo MonthSizeInfo
		{
			get
			{
				if (this.monthSizeInfo == null)
					this.monthSizeInfo = this.CreateMetricInfo();
				return this.monthSizeInfo;
			}
		}

		protected virtual MetricInfo CreateMetricInfo()
		{
			return new MetricInfo(this);
		}

		internal int MetricsVersion { get { return this.metricsVersion; } }

		internal int AppearanceCacheVersionNumber { get { return this.appearanceCacheVersionNumber; } }

		public Size MonthDimensions
		{
			get { return this.monthDimensions; }
			set
			{
				if (value == this.monthDimensions)
					return;
				if (value.Width < 1 || value.Height < 1)
					throw new ArgumentOutOfRangeException("value");
				this.monthDimensions = value;
				this.ResetMonthDimensions(value);
				this.MetricsChanged();
				this.VisibleMonths.Reset();
				this.AdjustSizeIfPossible();
				this.NotifyPropChange(PropertyIds.MonthDimensions);
			}
		}

		// The months shown: the set dimensions, or those the control's size fits.
		public Size MonthDimensionsResolved
		{
			get { return this.resizeModeValue == ResizeMode.UseMonthDimensions ? this.monthDimensions : this.monthDimensionsResolved; }
		}

		internal void ResetMonthDimensions(Size dimensions)
		{
			this.monthDimensionsResolved = dimensions;
		}

		internal Month FirstMonth
		{
			get
			{
				if (this.firstMonth == null || this.firstMonth.Disposed)
				{
					Day active = this.CalendarInfo.ActiveDay;
					this.firstMonth = this.CalendarInfo.GetMonth(active != null ? active.Date : DateTime.Today);
				}
				return this.firstMonth;
			}
		}

		internal DateTime AddMonths(int month, int year, int count)
		{
			DateTime date = new DateTime(year, month, 1);
			if (count < 0 && (date - DateTime.MinValue).TotalDays < -count * 31.0)
				return DateTime.MinValue;
			if (count > 0 && (DateTime.MaxValue - date).TotalDays < count * 31.0)
				return new DateTime(DateTime.MaxValue.Year, DateTime.MaxValue.Month, 1);
			return date.AddMonths(count);
		}

		protected virtual void MetricsChanged()
		{
			this.metricsVersion++;
			this.appearanceCacheVersionNumber++;
			this.borderStyleCache.Reset();
			if (this.resizeModeValue == ResizeMode.BaseOnControlSize)
			{
				int columns, rows;
				this.MonthSizeInfo.GetMaxMonthSize(this.Width, this.Height, out columns, out rows);
				this.ResetMonthDimensions(new Size(Math.Max(columns, 1), Math.Max(rows, 1)));
			}
			this.DirtyCalendarElements();
		}

		protected virtual void AdjustSizeIfPossible()
		{
		}

		protected virtual UIElementBorderStyle CalendarControlBorderStyleResolved()
		{
			return UIElementBorderStyle.None;
		}

		internal protected virtual ControlUIElementBase CalendarControlUIElement()
		{
			return this.ControlUIElement;
		}

		protected virtual void DirtyCalendarElements()
		{
		}

		protected virtual void InvalidateCalendarControlUIElement()
		{
		}

		protected virtual bool ShouldCalendarReceiveFocus()
		{
			return false;
		}

		// The months stand in an area of their own inside the control, unless the control is sized to them.
		internal bool UseCalendarBorderStyle { get { return this.resizeModeValue != ResizeMode.SizeToCalendar; } }

		internal void FireOnVisibleMonthsChanged()
		{
			this.accessibilityNotifyReorder = true;
			this.VerifyScrollButtonsEnabled();
			this.OnVisibleMonthsChanged(EventArgs.Empty);
		}

		internal bool AreSelectedDaysInView
		{
			get
			{
				if (this.VisibleMonths.Count == 0)
					return false;
				DateTime first = this.GetMonthStart(this.VisibleMonths[0].Month).AddDays(-7);
				DateTime last = this.GetMonthStart(this.VisibleMonths[this.VisibleMonths.Count - 1].Month).AddMonths(1).AddDays(7);
				foreach (DateRange range in this.SelectedDateRanges)
					if (range.StartDate <= last && range.EndDate >= first)
						return true;
				return false;
			}
		}

		private DateTime GetMonthStart(Month month)
		{
			return new DateTime(month.Year.YearNumber, month.MonthNumber, 1);
		}

		public bool WeekNumbersVisible { get { return this.weekNumbersVisible; } set { this.SetMetricsSetting(ref this.weekNumbersVisible, value, PropertyIds.WeekNumbersVisible); } }

		public bool PlaceHoldersVisible { get { return this.placeHoldersVisible; } set { this.SetMetricsSetting(ref this.placeHoldersVisible, value, PropertyIds.PlaceHoldersVisible); } }

		public bool MonthHeadersVisible { get { return this.monthHeadersVisible; } set { this.SetMetricsSetting(ref this.monthHeadersVisible, value, PropertyIds.MonthHeadersVisible); } }

		public bool TrailingDaysVisible
		{
			get { return this.trailingDaysVisible; }
			set
			{
				if (value == this.trailingDaysVisible)
					return;
				this.trailingDaysVisible = value;
				this.DirtyCalendarElements();
				this.NotifyPropChange(PropertyIds.TrailingDaysVisible);
			}
		}

		public bool OverrideFontSettings { get { return this.overrideFontSettings; } set { this.SetMetricsSetting(ref this.overrideFontSettings, value, PropertyIds.OverrideFontSettings); } }

		public bool UseAlternateMonthAppearances
		{
			get { return this.useAlternateMonthAppearances; }
			set
			{
				if (value == this.useAlternateMonthAppearances)
					return;
				this.useAlternateMonthAppearances = value;
				this.appearanceCacheVersionNumber++;
				this.InvalidateCalendarControlUIElement();
				this.NotifyPropChange(PropertyIds.UseAlternateMonthAppearances);
			}
		}

		public bool AllowMonthPopup { get { return this.allowMonthPopup; } set { this.allowMonthPopup = value; } }

		public bool AllowMonthSelection { get { return this.allowMonthSelection; } set { this.allowMonthSelection = value; } }

		public bool AllowWeekSelection { get { return this.allowWeekSelection; } set { this.allowWeekSelection = value; } }

		internal Owner[] FilteredByOwners { get { return this.filteredByOwners; } set { this.filteredByOwners = value; } }

		public DayOfWeekDisplayStyle DayOfWeekDisplayStyle
		{
			get { return this.dayOfWeekDisplayStyle; }
			set { this.SetMetricsSetting(ref this.dayOfWeekDisplayStyle, value, PropertyIds.DayOfWeekDisplayStyle); }
		}

		public DayOfWeekCaptionStyle DayOfWeekCaptionStyle
		{
			get { return this.dayOfWeekCaptionStyle; }
			set { this.SetMetricsSetting(ref this.dayOfWeekCaptionStyle, value, PropertyIds.DayOfWeekCaptionStyle); }
		}

		public MonthHeaderCaptionStyle MonthHeaderCaptionStyle
		{
			get { return this.monthHeaderCaptionStyle; }
			set { this.SetMetricsSetting(ref this.monthHeaderCaptionStyle, value, PropertyIds.MonthHeaderCaptionStyle); }
		}

		public MonthOrientation MonthOrientation
		{
			get { return this.monthOrientation; }
			set
			{
				if (value == this.monthOrientation)
					return;
				this.monthOrientation = value;
				this.VisibleMonths.Reset();
				this.DirtyCalendarElements();
				this.NotifyPropChange(PropertyIds.MonthOrientation);
			}
		}

		public DayDisplayStyle DayDisplayStyle
		{
			get { return this.dayDisplayStyle; }
			set
			{
				if (value == this.dayDisplayStyle)
					return;
				this.dayDisplayStyle = value;
				this.InvalidateCalendarControlUIElement();
				this.NotifyPropChange(PropertyIds.DayDisplayStyle);
			}
		}

		public UIElementBorderStyle BorderStyleCalendar { get { return this.borderStyleCalendar; } set { this.SetBorderStyle(ref this.borderStyleCalendar, value, PropertyIds.BorderStyleCalendar); } }

		public UIElementBorderStyle BorderStyleDay { get { return this.borderStyleDay; } set { this.SetBorderStyle(ref this.borderStyleDay, value, PropertyIds.BorderStyleDay); } }

		public UIElementBorderStyle BorderStyleMonthHeader { get { return this.borderStyleMonthHeader; } set { this.SetBorderStyle(ref this.borderStyleMonthHeader, value, PropertyIds.BorderStyleMonthHeader); } }

		internal UIElementBorderStyle BorderStyleCalendarResolved { get { return this.ResolveBorderStyle(ref this.borderStyleCache.borderStyleCalendar, this.borderStyleCalendar, null, UIElementBorderStyle.None); } }

		internal UIElementBorderStyle BorderStyleDayResolved { get { return this.ResolveBorderStyle(ref this.borderStyleCache.borderStyleDay, this.borderStyleDay, null, UIElementBorderStyle.None); } }

		internal UIElementBorderStyle BorderStyleMonthHeaderResolved { get { return this.ResolveBorderStyle(ref this.borderStyleCache.borderStyleMonthHeader, this.borderStyleMonthHeader, null, UIElementBorderStyle.None); } }

		internal UIElementBorderStyle BorderStyleMonthPopupResolved
		{
			get
			{
				UltraMonthViewMultiBaseRole role = this.ComponentRole as UltraMonthViewMultiBaseRole;
				UIRole popupRole = role != null ? role.GetRole(MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopup) : null;
				return this.ResolveBorderStyle(ref this.borderStyleCache.borderStyleMonthPopup, UIElementBorderStyle.Default, popupRole, UIElementBorderStyle.Solid);
			}
		}

		// The border style from the style and the control's setting, kept until the metrics change.
		private UIElementBorderStyle ResolveBorderStyle(ref UIElementBorderStyle cached, UIElementBorderStyle controlValue, UIRole role, UIElementBorderStyle ultimateDefaultValue)
		{
			if (cached == UIElementBorderStyle.Default)
			{
				ComponentRole componentRole = this.ComponentRole;
				ResolutionOrderInfo order = componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(false, true, false);
				cached = GetResolvedBorderStyleHelper(role, order, controlValue, ultimateDefaultValue);
			}
			return cached;
		}

		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if (value == this.buttonStyle)
					return;
				this.buttonStyle = value;
				this.InvalidateCalendarControlUIElement();
				this.NotifyPropChange(PropertyIds.ButtonStyle);
			}
		}

		public Size MonthPadding { get { return this.monthPadding; } set { this.SetMetricsSetting(ref this.monthPadding, value, PropertyIds.MonthPadding); } }

		public Size MonthHeaderPadding { get { return this.monthHeaderPadding; } set { this.SetMetricsSetting(ref this.monthHeaderPadding, value, PropertyIds.MonthHeaderPadding); } }

		public Size MinimumDaySize { get { return this.minimumDaySize; } set { this.SetMetricsSetting(ref this.minimumDaySize, value, PropertyIds.MinimumDaySize); } }

		public DefaultableBoolean MonthScrollButtonsVisible { get { return this.monthScrollButtonsVisible; } set { this.SetScrollButtonsVisible(ref this.monthScrollButtonsVisible, value, PropertyIds.MonthScrollButtonsVisible); } }

		public DefaultableBoolean YearScrollButtonsVisible { get { return this.yearScrollButtonsVisible; } set { this.SetScrollButtonsVisible(ref this.yearScrollButtonsVisible, value, PropertyIds.YearScrollButtonsVisible); } }

		internal bool MonthScrollButtonsVisibleResolved { get { return this.monthHeadersVisible && this.monthScrollButtonsVisible != DefaultableBoolean.False; } }

		internal bool YearScrollButtonsVisibleResolved { get { return this.monthHeadersVisible && this.yearScrollButtonsVisible == DefaultableBoolean.True; } }

		internal bool ScrollButtonsVisibleResolved { get { return this.MonthScrollButtonsVisibleResolved || this.YearScrollButtonsVisibleResolved; } }

		// The year buttons scroll by one year.
		internal int YearScrollChangeResolved { get { return 1; } }

		internal bool AccessibilityNotifyReorder { get { return this.accessibilityNotifyReorder; } set { this.accessibilityNotifyReorder = value; } }

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			this.AccessibilityNotifyClients(accEvent, childID);
		}

		private void SetMetricsSetting<T>(ref T field, T value, PropertyIds propId)
		{
			if (object.Equals(field, value))
				return;
			field = value;
			this.OnMetricsSettingChanged(propId);
		}

		private void OnMetricsSettingChanged(PropertyIds propId)
		{
			this.MetricsChanged();
			this.VisibleMonths.Reset();
			this.AdjustSizeIfPossible();
			this.NotifyPropChange(propId);
		}

		private void SetBorderStyle(ref UIElementBorderStyle field, UIElementBorderStyle value, PropertyIds propId)
		{
			if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
				throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));
			this.SetMetricsSetting(ref field, value, propId);
		}

		private void SetScrollButtonsVisible(ref DefaultableBoolean field, DefaultableBoolean value, PropertyIds propId)
		{
			if (value == field)
				return;
			field = value;
			this.DirtyCalendarElements();
			this.NotifyPropChange(propId);
		}

		// The pop-up and the scroll buttons have no appearance of their own to set.
		internal bool HasMonthPopupAppearance { get { return false; } }

		internal AppearanceBase MonthPopupRootAppearance { get { return null; } }

		internal bool HasScrollButtonAppearance { get { return false; } }

		internal AppearanceBase ScrollButtonRootAppearance { get { return null; } }

		protected internal virtual void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		protected internal virtual void InitializeFontOverride(ref AppearanceData appearance)
		{
		}

		internal void ResolveDayAppearance(DateTime date, VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool completelyResolve)
		{
			Day activeDay = this.CalendarInfo.ActiveDay;
			bool active = activeDay != null && activeDay.Date == date.Date;
			bool trailing = visibleMonth != null && date.Month != visibleMonth.Month.MonthNumber;
			bool alternate = this.useAlternateMonthAppearances && VisibleMonth.IsMonthAlternate(date.Month);
			this.CalendarLook.ResolveDayAppearance(this.ScheduleControlRole, date, ref appearance, ref requestedProps,
				this.IsDateSelected(date), active, trailing, alternate, this.CalendarInfo, completelyResolve);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveMonthAppearance(VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Month month = visibleMonth.Month;
			this.CalendarLook.ResolveMonthAppearance(this.ScheduleControlRole, (YearMonthEnum)month.MonthNumber, month.Year.YearNumber,
				ref appearance, ref requestedProps, this.useAlternateMonthAppearances && visibleMonth.IsAlternateMonth, false);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveMonthHeaderAppearance(VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool completelyResolve)
		{
			Month month = visibleMonth.Month;
			this.CalendarLook.ResolveMonthHeaderAppearance(this.ScheduleControlRole, (YearMonthEnum)month.MonthNumber, month.Year.YearNumber,
				ref appearance, ref requestedProps, this.useAlternateMonthAppearances && visibleMonth.IsAlternateMonth, completelyResolve);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dayOfWeek, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool completelyResolve)
		{
			this.CalendarLook.ResolveDayOfWeekHeaderAppearance(this.ScheduleControlRole, dayOfWeek, ref appearance, ref requestedProps);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveWeekHeaderAppearance(Week week, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool completelyResolve)
		{
			this.CalendarLook.ResolveWeekHeaderAppearance(this.ScheduleControlRole, week.WeekNumber, week.Year.YearNumber, ref appearance, ref requestedProps, completelyResolve);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveWeekAppearance(Week week, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.CalendarLook.ResolveWeekAppearance(this.ScheduleControlRole, week.WeekNumber, week.Year.YearNumber, ref appearance, ref requestedProps);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveMonthPopupAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveMonthPopupItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveMonthPopupAppearance(ref appearance, ref requestedProps);
		}

		// The buttons take the element's own defaults.
		internal void ResolveScrollButtonAppearanceHelper(MonthViewMultiScrollButtonType buttonType, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		// Puts the control's font into the appearance when the font settings override the look's.
		internal void ResolveMonthHeaderFontInfo(ref AppearanceData appearance)
		{
			this.InitializeFontOverride(ref appearance);
		}

		internal string GetDayOfWeekCaption(DayOfWeek dayOfWeek)
		{
			return this.dayOfWeekCaptionStyle == DayOfWeekCaptionStyle.ShortDescription ? dayOfWeek.ShortDescriptionResolved : dayOfWeek.LongDescriptionResolved;
		}

		internal string GetMonthCaption(MonthOfYear monthOfYear, int year)
		{
			string name = this.monthHeaderCaptionStyle == MonthHeaderCaptionStyle.ShortDescriptionWithYear ? monthOfYear.ShortDescriptionResolved : monthOfYear.LongDescriptionResolved;
			return name + " " + year.ToString();
		}

		// Makes the month the first one shown, after BeforeMonthScroll lets it through.
		private bool ScrollTo(DateTime firstDate)
		{
			DateTime min = new DateTime(this.MinDate.Year, this.MinDate.Month, 1);
			int count = Math.Max(this.VisibleMonths.Count, 1);
			DateTime max = this.AddMonths(this.MaxDate.Month, this.MaxDate.Year, 1 - count);
			if (firstDate > max)
				firstDate = max;
			if (firstDate < min)
				firstDate = min;
			Month month = this.CalendarInfo.GetMonth(firstDate);
			if (month == this.FirstMonth)
				return false;
			BeforeMonthScrollEventArgs e = new BeforeMonthScrollEventArgs(month);
			this.OnBeforeMonthScroll(e);
			if (e.Cancel)
				return false;
			this.firstMonth = month;
			this.VisibleMonths.Reset();
			this.DirtyCalendarElements();
			this.OnAfterMonthScroll(EventArgs.Empty);
			return true;
		}

		internal void InternalScroll(int numberOfMonths)
		{
			Month first = this.FirstMonth;
			this.ScrollTo(this.AddMonths(first.MonthNumber, first.Year.YearNumber, numberOfMonths));
		}

		internal void ScrollMonths(ScrollButton scrollButton)
		{
			int count = Math.Max(this.VisibleMonths.Count, 1);
			this.InternalScroll(scrollButton == ScrollButton.Left ? -count : count);
		}

		internal void ScrollYears(ScrollButton scrollButton)
		{
			int months = 12 * this.YearScrollChangeResolved;
			this.InternalScroll(scrollButton == ScrollButton.Left ? -months : months);
		}

		internal bool CanScroll(MonthViewMultiScrollButtonType buttonType, ScrollButton scrollButton)
		{
			if (this.VisibleMonths.Count == 0)
				return false;
			if (scrollButton == ScrollButton.Left)
			{
				Month first = this.VisibleMonths[0].Month;
				return this.GetMonthStart(first) > this.MinDate;
			}
			Month last = this.VisibleMonths[this.VisibleMonths.Count - 1].Month;
			return this.GetMonthStart(last).AddMonths(1) <= this.MaxDate;
		}

		internal void InternalEnsureVisible(Month month)
		{
			if (month == null)
				return;
			DateTime date = this.GetMonthStart(month);
			int count = Math.Max(this.VisibleMonths.Count, 1);
			DateTime first = this.GetMonthStart(this.FirstMonth);
			if (date < first)
				this.ScrollTo(date);
			else if (date >= first.AddMonths(count))
				this.ScrollTo(this.AddMonths(month.MonthNumber, month.Year.YearNumber, 1 - count));
		}

		protected virtual void VerifyScrollButtonsEnabled()
		{
		}

		internal void VerifyScrollButtonsEnabledHelper(UIElement controlElement)
		{
			if (controlElement == null)
				return;
			foreach (MonthViewMultiScrollButtonUIElementBase button in this.FindScrollButtons(controlElement))
			{
				MonthViewMultiScrollButtonType type = button is YearScrollButtonUIElement ? MonthViewMultiScrollButtonType.Year : MonthViewMultiScrollButtonType.Month;
				bool enabled = this.CanScroll(type, button.ScrollButtonType);
				if (button.Enabled != enabled)
				{
					button.Enabled = enabled;
					button.Invalidate();
				}
			}
		}

		private MonthViewMultiScrollButtonUIElementBase[] FindScrollButtons(UIElement element)
		{
			ArrayList buttons = new ArrayList();
			element.VerifyChildElements(false);
			foreach (UIElement child in element.ChildElements)
				if (child is MonthViewMultiScrollButtonUIElementBase)
					buttons.Add(child);
			return (MonthViewMultiScrollButtonUIElementBase[])buttons.ToArray(typeof(MonthViewMultiScrollButtonUIElementBase));
		}

		internal MonthViewMultiScrollButtonUIElementBase[] ScrollButtons
		{
			get
			{
				UIElement element = this.CalendarControlUIElement();
				return element == null ? new MonthViewMultiScrollButtonUIElementBase[0] : this.FindScrollButtons(element);
			}
		}

		internal MonthViewMultiScrollButtonUIElementBase[] GetScrollButtons(MonthViewMultiScrollButtonUIElementBase button, out int index)
		{
			MonthViewMultiScrollButtonUIElementBase[] buttons = this.ScrollButtons;
			index = Array.IndexOf(buttons, button);
			return buttons;
		}

		// Lists the months around the clicked one under its header until a month is picked.
		internal void ShowMonthPopup(VisibleMonth visibleMonth, UIElement headerElement)
		{
			this.CloseMonthPopup();
			BeforeDisplayMonthPopupEventArgs e = new BeforeDisplayMonthPopupEventArgs(visibleMonth.Month);
			this.OnBeforeDisplayMonthPopup(e);
			if (e.Cancel)
				return;
			Control host = this.monthCalendarControl ?? this;
			UltraMonthPopupControl popup = new UltraMonthPopupControl(this);
			popup.Initialize(visibleMonth);
			Size size = popup.GetRequiredSize();
			Point center = new Point(headerElement.Rect.Left + headerElement.Rect.Width / 2, headerElement.Rect.Top + headerElement.Rect.Height / 2);
			Form form = new Form();
			form.FormBorderStyle = FormBorderStyle.None;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = new Rectangle(host.PointToScreen(new Point(center.X - size.Width / 2, center.Y - size.Height / 2)), size);
			popup.Dock = DockStyle.Fill;
			form.Controls.Add(popup);
			this.monthPopup = popup;
			DropDownManager.dropDowns[this] = popup;
			form.Show(host.FindForm());
			popup.ShowPopup();
		}

		// Closes the month pop-up; a picked month scrolls into the place of the month it was opened on.
		internal void CloseMonthPopup()
		{
			UltraMonthPopupControl popup = this.monthPopup;
			if (popup == null)
				return;
			this.monthPopup = null;
			DropDownManager.dropDowns.Remove(this);
			popup.ClosePopup();
			Month selected = popup.SelectedMonth;
			Month clicked = this.VisibleMonths.Count > popup.OriginalVisibleMonthIndex ? this.VisibleMonths[popup.OriginalVisibleMonthIndex].Month : null;
			// The pop-up calls this from its own mouse handler, so its form goes away once that returns.
			Form form = popup.FindForm();
			form.Hide();
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(form.Dispose));
			else
				form.Dispose();
			if (selected != null && selected != clicked)
				this.ScrollTo(this.AddMonths(selected.MonthNumber, selected.Year.YearNumber, -popup.OriginalVisibleMonthIndex));
			if (clicked != null)
				this.OnAfterDisplayMonthPopup(new AfterDisplayMonthPopupEventArgs(clicked, selected));
		}

		internal ISelectableItem PivotItem { get { return this.pivotItem; } set { this.pivotItem = value; } }

		internal ISelectionStrategy SelectionStrategy { get { return this.selectionStrategy; } set { this.selectionStrategy = value; } }

		// The first and last dates a day, week or month stands for.
		private bool GetItemRange(ISelectableItem item, out DateTime start, out DateTime end)
		{
			start = end = DateTime.MinValue;
			if (item is Day)
				start = end = ((Day)item).Date;
			else if (item is Week)
			{
				start = ((Week)item).FirstDate;
				end = start.AddDays(6);
			}
			else if (item is Month)
			{
				start = this.GetMonthStart((Month)item);
				end = start.AddMonths(1).AddDays(-1);
			}
			else
				return false;
			return true;
		}

		// Selects the item: alone, added (toggled), or extended from the pivot item.
		internal void SelectItem(ISelectableItem item, bool extendSelection, bool addSelection)
		{
			DateTime start, end;
			if (item == null || !this.GetItemRange(item, out start, out end))
				return;
			SelectedDateRanges ranges = this.SelectedDateRanges;
			DateTime pivotStart, pivotEnd;
			if (extendSelection && this.GetItemRange(this.pivotItem, out pivotStart, out pivotEnd))
			{
				if (pivotStart > start)
					end = pivotEnd;
				else
					start = pivotStart;
				ranges.Add(start, end, !addSelection);
			}
			else if (addSelection && ranges.Exists(start))
				ranges.Remove(start, end);
			else
			{
				ranges.Add(start, end, !addSelection);
				this.pivotItem = item;
			}
			this.CalendarInfo.ActiveDay = this.CalendarInfo.GetDay(item is Day ? start : (this.pivotItem is Day ? ((Day)this.pivotItem).Date : start), true);
		}

		internal Day InternalGetDayFromPoint(Point point, UIElement controlElement)
		{
			UIElement element = controlElement == null ? null : controlElement.ElementFromPoint(point);
			DayUIElement dayElement = element as DayUIElement;
			if (dayElement == null && element != null)
				dayElement = element.GetAncestor(typeof(DayUIElement)) as DayUIElement;
			return dayElement == null ? null : this.CalendarInfo.GetDay(dayElement.Date, true);
		}

		// Moves the active day (and the selection with it) as the keyboard action says.
		protected bool PerformCalendarAction(MonthCalendarAction action, bool shift, bool control)
		{
			UltraCalendarInfo info = this.CalendarInfo;
			Day activeDay = info.ActiveDay;
			if (action == MonthCalendarAction.CloseMonthPopup)
			{
				this.CloseMonthPopup();
				return true;
			}
			if (action == MonthCalendarAction.ScrollPrevious || action == MonthCalendarAction.ScrollNext)
			{
				this.ScrollMonths(action == MonthCalendarAction.ScrollPrevious ? ScrollButton.Left : ScrollButton.Right);
				return true;
			}
			if (action == MonthCalendarAction.PreviousControl || action == MonthCalendarAction.NextControl)
				return this.Parent != null && this.Parent.SelectNextControl(this, action == MonthCalendarAction.NextControl, true, true, true);
			if (this.VisibleMonths.Count == 0)
				return false;
			DateTime date = activeDay != null ? activeDay.Date : DateTime.Today;
			DateTime firstVisible = this.GetMonthStart(this.VisibleMonths[0].Month);
			DateTime lastVisible = this.GetMonthStart(this.VisibleMonths[this.VisibleMonths.Count - 1].Month).AddMonths(1).AddDays(-1);
			DateTime monthStart = new DateTime(date.Year, date.Month, 1);
			bool keepSelection = false;
			switch (action)
			{
				case MonthCalendarAction.ToggleDaySelection:
					this.SelectItem(info.GetDay(date, true), false, true);
					return true;
				case MonthCalendarAction.FirstVisibleDayKeepSelection: keepSelection = true; goto case MonthCalendarAction.FirstVisibleDay;
				case MonthCalendarAction.FirstVisibleDay: date = firstVisible; break;
				case MonthCalendarAction.LastVisibleDayKeepSelection: keepSelection = true; goto case MonthCalendarAction.LastVisibleDay;
				case MonthCalendarAction.LastVisibleDay: date = lastVisible; break;
				case MonthCalendarAction.FirstDayOfMonthKeepSelection: keepSelection = true; goto case MonthCalendarAction.FirstDayOfMonth;
				case MonthCalendarAction.FirstDayOfMonth: date = monthStart; break;
				case MonthCalendarAction.LastDayOfMonthKeepSelection: keepSelection = true; goto case MonthCalendarAction.LastDayOfMonth;
				case MonthCalendarAction.LastDayOfMonth: date = monthStart.AddMonths(1).AddDays(-1); break;
				case MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection: keepSelection = true; goto case MonthCalendarAction.FirstVisibleDayOfWeek;
				case MonthCalendarAction.FirstVisibleDayOfWeek: date = date.AddDays(-(((int)date.DayOfWeek - (int)this.MonthSizeInfo.FirstVisibleDayOfWeek + 7) % 7)); break;
				case MonthCalendarAction.LastVisibleDayOfWeekKeepSelection: keepSelection = true; goto case MonthCalendarAction.LastVisibleDayOfWeek;
				case MonthCalendarAction.LastVisibleDayOfWeek: date = date.AddDays(6 - (((int)date.DayOfWeek - (int)this.MonthSizeInfo.FirstVisibleDayOfWeek + 7) % 7)); break;
				case MonthCalendarAction.PreviousDayKeepSelection: keepSelection = true; goto case MonthCalendarAction.PreviousDay;
				case MonthCalendarAction.PreviousDay: date = date.AddDays(-1); break;
				case MonthCalendarAction.NextDayKeepSelection: keepSelection = true; goto case MonthCalendarAction.NextDay;
				case MonthCalendarAction.NextDay: date = date.AddDays(1); break;
				case MonthCalendarAction.SameDayInPreviousWeekKeepSelection: keepSelection = true; goto case MonthCalendarAction.SameDayInPreviousWeek;
				case MonthCalendarAction.SameDayInPreviousWeek: date = date.AddDays(-7); break;
				case MonthCalendarAction.SameDayInNextWeekKeepSelection: keepSelection = true; goto case MonthCalendarAction.SameDayInNextWeek;
				case MonthCalendarAction.SameDayInNextWeek: date = date.AddDays(7); break;
				case MonthCalendarAction.SameDayInPreviousMonthKeepSelection: keepSelection = true; goto case MonthCalendarAction.SameDayInPreviousMonth;
				case MonthCalendarAction.SameDayInPreviousMonth: date = date.AddMonths(-1); break;
				case MonthCalendarAction.SameDayInNextMonthKeepSelection: keepSelection = true; goto case MonthCalendarAction.SameDayInNextMonth;
				case MonthCalendarAction.SameDayInNextMonth: date = date.AddMonths(1); break;
				default:
					return false;
			}
			if (date < this.MinDate || date > this.MaxDate)
				return false;
			Day day = info.GetDay(date, true);
			if (shift)
				this.SelectItem(day, true, control);
			else if (keepSelection)
				info.ActiveDay = day;
			else
				this.SelectItem(day, false, false);
			this.InternalEnsureVisible(day.Month);
			return true;
		}

		internal void DisplayDayToolTip(DateTime date)
		{
			DayToolTipEventArgs e = new DayToolTipEventArgs(date, string.Empty, this);
			this.OnBeforeDisplayDayToolTip(e);
			if (e.Cancel || string.IsNullOrEmpty(e.ToolTip))
				return;
			Control host = this.monthCalendarControl ?? this;
			Point cursor = host.PointToClient(Cursor.Position);
			this.ShowToolTip(e.ToolTip, new Rectangle(cursor.X, cursor.Y + Cursor.Current.Size.Height / 2, 0, 0));
		}

		internal void HideDayToolTip()
		{
			if (this.ToolTipComponent != null)
				this.ToolTipComponent.Hide();
		}

		protected internal virtual AccessibleObject CreateAccessibilityInstance(UIElement element)
		{
			if (element is DayUIElement)
				return new DayUIElement.DayAccessibleObject((DayUIElement)element).AccessibleObject;
			if (element is MonthUIElement)
				return new MonthUIElement.MonthAccessibleObject((MonthUIElement)element).AccessibleObject;
			if (element is WeekUIElement)
				return new WeekUIElement.WeekAccessibleObject((WeekUIElement)element).AccessibleObject;
			if (element is MonthScrollButtonUIElement)
				return new MonthScrollButtonUIElement.MonthScrollButtonAccessibleObject((MonthScrollButtonUIElement)element).AccessibleObject;
			return null;
		}

		internal AccessibleObject ActiveDayAccessibleObject
		{
			get
			{
				Day day = this.CalendarInfo.ActiveDay;
				UIElement element = day == null ? null : this.CalendarControlUIElement().GetDescendant(typeof(DayUIElement), day);
				return element == null ? null : element.AccessibilityInstance;
			}
		}

		private AccessibleObject GetMonthScrollButtonAccessibleObject(ScrollButton scrollButton)
		{
			foreach (MonthViewMultiScrollButtonUIElementBase button in this.ScrollButtons)
				if (button is MonthScrollButtonUIElement && button.ScrollButtonType == scrollButton)
					return button.AccessibilityInstance;
			return null;
		}

		internal AccessibleObject LeftMonthScrollButtonAccessibleObject { get { return this.GetMonthScrollButtonAccessibleObject(ScrollButton.Left); } }

		internal AccessibleObject RightMonthScrollButtonAccessibleObject { get { return this.GetMonthScrollButtonAccessibleObject(ScrollButton.Right); } }

		// What lies after the last month, below the bottom row and before the right scroll buttons; the view has nothing there.
		internal virtual AccessibleObject GetMonthNextAccessibleObject()
		{
			return null;
		}

		internal virtual AccessibleObject GetMonthDownAccessibleObject()
		{
			return null;
		}

		internal virtual AccessibleObject GetScrollButtonPreviousAccessibleObject()
		{
			return null;
		}

		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			if (this.attachedInfo != null)
				this.attachedInfo.CalendarInfoChanged -= this.OnCalendarInfoChanged;
			this.attachedInfo = newInfo;
			if (newInfo != null)
				newInfo.CalendarInfoChanged += this.OnCalendarInfoChanged;
			this.firstMonth = null;
			base.OnCalendarInfoAttach(newInfo, oldInfo);
		}

		private void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
		{
			this.CalendarInfoChanged(e);
		}

		protected virtual void CalendarInfoChanged(CalendarInfoChangedEventArgs e)
		{
			this.appearanceCacheVersionNumber++;
		}

		protected override void OnCalendarLookChanged(CalendarLookChangedEventArgs args)
		{
			base.OnCalendarLookChanged(args);
			this.CalendarLookChanged(args);
		}

		protected virtual void CalendarLookChanged(CalendarLookChangedEventArgs e)
		{
			this.appearanceCacheVersionNumber++;
		}

		/// <summary>
		/// These event methods have empty bodies in this stub, so unless a derived class overrides
		/// them no handler runs. BeforeMonthScroll and BeforeDisplayMonthPopup are then never
		/// cancelled. DisplayDayToolTip's tooltip text stays empty, so it shows nothing. In the
		/// Infragistics control, each of these methods raises the event of the same name.
		/// </summary>
		protected virtual void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
		}

		protected virtual void OnAfterMonthScroll(System.EventArgs e)
		{
		}

		protected virtual void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
		}

		protected virtual void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
		}

		protected virtual void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
		}

		protected virtual void OnVisibleMonthsChanged(System.EventArgs e)
		{
		}

	}
}
