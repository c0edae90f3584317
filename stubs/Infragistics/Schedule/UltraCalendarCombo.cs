// Stand-in for UltraCalendarCombo, the calendar drop-down control, which the UltraWinSchedule fragments name but do not hold, with the members their files call.
// It edits its value through its CalendarComboEditor and shows the inherited month calendar in an UltraCalendarDropDownControl.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public partial class UltraCalendarCombo : UltraMonthViewMultiBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		public enum ForwardableMessages
		{
			Click,
			DoubleClick,
			KeyDown,
			KeyPress,
			KeyUp,
			MouseDown,
			MouseHover,
			MouseMove,
			MouseUp,
			MouseWheel,
			TextChanged,
		}

		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_VALUECHANGED = new object();

		private UltraLicense license;
		private bool isEditorProvider;
		private UltraCalendarComboUIElement controlUIElement;
		private UltraCalendarDropDownUIElement calendarDropDownUIElement;
		private UltraCalendarDropDownControl calendarDropDownControl;
		private CalendarComboEditor editor;
		private CalendarComboEmbeddableOwner embeddableOwner;
		private Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings keyActionMappings;
		private CalendarComboEventManager eventManager;
		private DateButtonsCollection dateButtons;
		private AppearanceHolder dateButtonAppearance;
		private AppearanceHolder dateButtonAreaAppearance;
		private AppearanceHolder dropDownAppearance;
		private System.Windows.Forms.ToolTip buttonToolTip;
		private object value = DBNull.Value;
		private object preDropDownValue;
		private SelectedDateRanges preDropDownSelection;
		private bool allowNull = true;
		private string nullDateLabel = string.Empty;
		private string format;
		private bool readOnly;
		private bool autoSelect = true;
		private bool dropDownAlignRight;
		private bool dateButtonAreaVisible = true;
		private bool spinButtonsVisible;
		private SpinIncrementUnit spinButtonIncrement = SpinIncrementUnit.Days;
		private int spinButtonIncrementValue = 1;
		private bool useEditContextMenu = true;
		private int nonAutoSizeHeight;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleDropDown = UIElementBorderStyle.Default;

		public UltraCalendarCombo() : this(false)
		{
		}

		// A combo made only to provide its editor to another control: the editor is then not standalone and raises none of the combo's events.
		public UltraCalendarCombo(bool isEditorProvider)
		{
			this.license = LicenseManager.Validate(typeof(UltraCalendarCombo), this) as UltraLicense;
			this.isEditorProvider = isEditorProvider;
			this.calendarDropDownControl = new UltraCalendarDropDownControl(this);
			this.calendarDropDownControl.MouseUp += this.OnCalendarDropDownMouseUp;
			this.MonthCalendarControl = this.calendarDropDownControl;
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.buttonToolTip != null)
					this.buttonToolTip.Dispose();
				this.calendarDropDownControl.Dispose();
				if (this.license != null)
				{
					this.license.Dispose();
					this.license = null;
				}
			}
			base.Dispose(disposing);
		}

		// The control's main element, made on first use as UltraMonthViewMulti makes its own.
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlUIElement == null)
					this.controlUIElement = new UltraCalendarComboUIElement(this);
				return this.controlUIElement;
			}
		}

		protected internal override UIRole ControlAreaRole
		{
			get { return ((UltraCalendarComboRole)this.ComponentRole).GetRole(CalendarComboApplicationStylingRole.CalendarComboControlArea); }
		}

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraCalendarComboRole(this);
		}

		// The calendar lives in the drop-down, so its element is the drop-down's.
		internal protected override ControlUIElementBase CalendarControlUIElement()
		{
			return this.CalendarDropDownUIElement;
		}

		protected override UIElementBorderStyle CalendarControlBorderStyleResolved()
		{
			return this.BorderStyleDropDownResolved;
		}

		protected override void InvalidateCalendarControlUIElement()
		{
			this.CalendarDropDownUIElement.Invalidate();
		}

		protected override void DirtyCalendarElements()
		{
			this.CalendarDropDownUIElement.DirtyChildElements();
		}

		internal UltraCalendarDropDownUIElement CalendarDropDownUIElement
		{
			get
			{
				if (this.calendarDropDownUIElement == null)
					this.calendarDropDownUIElement = new UltraCalendarDropDownUIElement(this.calendarDropDownControl, this);
				return this.calendarDropDownUIElement;
			}
		}

		internal UltraCalendarDropDownControl InternalCalendarDropDownControl { get { return this.calendarDropDownControl; } }

		public EmbeddableEditorBase Editor
		{
			get
			{
				if (this.editor == null)
				{
					this.editor = new CalendarComboEditor(this, !this.isEditorProvider);
					this.editor.ValueChanged += this.OnEditorValueChanged;
				}
				return this.editor;
			}
		}

		internal EmbeddableEditorOwnerBase EmbeddableOwner
		{
			get
			{
				if (this.embeddableOwner == null)
					this.embeddableOwner = new CalendarComboEmbeddableOwner(this);
				return this.embeddableOwner;
			}
		}

		public CalendarComboEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new CalendarComboEventManager(this);
				return this.eventManager;
			}
		}

		public Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings();
				return this.keyActionMappings;
			}
		}

		public DateButtonsCollection DateButtons
		{
			get
			{
				if (this.dateButtons == null)
					this.dateButtons = new DateButtonsCollection(this);
				return this.dateButtons;
			}
		}

		public CalendarComboState CurrentState
		{
			get
			{
				CalendarComboState state = CalendarComboState.None;
				if (DropDownManager.IsDroppedDown(this.calendarDropDownControl))
					state |= CalendarComboState.MonthPopupDisplayed;
				if (this.VisibleMonths.Count > 0)
					state |= CalendarComboState.VisibleMonths;
				if (this.CalendarInfo != null && this.CalendarInfo.ActiveDay != null)
					state |= CalendarComboState.ActiveDay;
				if (this.DroppedDown)
					state |= CalendarComboState.DroppedDown;
				return state;
			}
		}

		#region Value

		public object Value
		{
			get { return this.value; }
			set
			{
				bool success;
				object editorValue = this.ConvertOwnerValueToEditorValue(value, out success);
				DateValidationError error = DateValidationError.UnableToParseValue;
				if (!success || !this.IsDateValid(editorValue, ref error))
					throw new ArgumentException(SR.GetString("LER_Exception_371", error.ToString()));

				if (this.SetDateValue(editorValue))
					this.FireEvent(CalendarComboEventIds.ValueChanged, EventArgs.Empty);
				if (this.editor != null && this.editor.IsInEditMode)
					this.editor.Value = editorValue;
			}
		}

		// The date typed in the edit area becomes the value.
		private void OnEditorValueChanged(object sender, EventArgs e)
		{
			if (!this.editor.IsInEditMode)
				return;
			if (this.SetDateValue(this.ConvertEditorValueToOwnerValue(this.editor.GetDateFromTextBoxText())))
				this.FireEvent(CalendarComboEventIds.ValueChanged, EventArgs.Empty);
		}

		// Stores a new date value; true when it differs from the one held.
		internal bool SetDateValue(object newValue)
		{
			if (newValue == null)
				newValue = DBNull.Value;
			if (object.Equals(newValue, this.value))
				return false;
			this.value = newValue;
			this.ControlUIElement.DirtyChildElements();
			return true;
		}

		internal object ConvertEditorValueToOwnerValue(object editorValue)
		{
			return editorValue == null ? DBNull.Value : editorValue;
		}

		internal object ConvertOwnerValueToEditorValue(object ownerValue, out bool success)
		{
			success = true;
			if (ownerValue == null || ownerValue is DBNull)
				return DBNull.Value;
			if (ownerValue is DateTime)
				return ownerValue;

			string text = ownerValue as string;
			if (text != null)
			{
				DateTime date;
				if (text.Length == 0)
					return DBNull.Value;
				success = DateTime.TryParse(text, this.DateTimeFormatInfoResolved, DateTimeStyles.None, out date);
				return success ? (object)date : DBNull.Value;
			}

			try
			{
				return Convert.ToDateTime(ownerValue, this.DateTimeFormatInfoResolved);
			}
			catch (Exception)
			{
				success = false;
				return DBNull.Value;
			}
		}

		// A date is valid inside the calendar info's range; an empty value only when null is allowed.
		internal bool IsDateValid(object editorValue, ref DateValidationError error)
		{
			if (editorValue == null || editorValue is DBNull)
				return this.AllowNull;
			if (!(editorValue is DateTime))
				return false;
			DateTime date = ((DateTime)editorValue).Date;
			return date >= this.CalendarInfo.MinDate.Date && date <= this.CalendarInfo.MaxDate.Date;
		}

		internal object InternalPreDropDownValue { get { return this.preDropDownValue; } set { this.preDropDownValue = value; } }

		internal SelectedDateRanges InternalPreDropDownSelection { get { return this.preDropDownSelection; } set { this.preDropDownSelection = value; } }

		#endregion // Value

		#region Properties

		public bool AllowNull { get { return this.allowNull; } set { this.allowNull = value; } }

		public string NullDateLabel
		{
			get { return this.nullDateLabel; }
			set
			{
				this.nullDateLabel = value;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		public string Format
		{
			get { return this.format; }
			set
			{
				this.format = value;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		internal DateTimeFormatInfo DateTimeFormatInfoResolved { get { return DateTimeFormatInfo.CurrentInfo; } }

		public bool ReadOnly { get { return this.readOnly; } set { this.readOnly = value; } }

		public bool AutoSelect { get { return this.autoSelect; } set { this.autoSelect = value; } }

		public bool DropDownAlignRight { get { return this.dropDownAlignRight; } set { this.dropDownAlignRight = value; } }

		public bool DateButtonAreaVisible
		{
			get { return this.dateButtonAreaVisible; }
			set
			{
				this.dateButtonAreaVisible = value;
				this.CalendarDropDownUIElement.DirtyChildElements();
			}
		}

		public bool SpinButtonsVisible
		{
			get { return this.spinButtonsVisible; }
			set
			{
				this.spinButtonsVisible = value;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		public SpinIncrementUnit SpinButtonIncrement { get { return this.spinButtonIncrement; } set { this.spinButtonIncrement = value; } }

		public int SpinButtonIncrementValue { get { return this.spinButtonIncrementValue; } set { this.spinButtonIncrementValue = value; } }

		public bool UseEditContextMenu { get { return this.useEditContextMenu; } set { this.useEditContextMenu = value; } }

		// The height the control takes when it does not size itself to its font.
		public int NonAutoSizeHeight
		{
			get { return this.nonAutoSizeHeight; }
			set
			{
				this.nonAutoSizeHeight = value;
				this.Height = value;
			}
		}

		public bool PreserveTimePortion
		{
			get { return ((CalendarComboEditor)this.Editor).PreserveTimePortion; }
			set { ((CalendarComboEditor)this.Editor).PreserveTimePortion = value; }
		}

		public bool DroppedDown { get { return this.editor != null && this.editor.IsDroppedDown; } }

		internal bool IsFocused { get { return this.ContainsFocus; } }

		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.ControlUIElement.DirtyChildElements();
			}
		}

		public UIElementBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Inset : this.borderStyle; }
		}

		public UIElementBorderStyle BorderStyleDropDown
		{
			get { return this.borderStyleDropDown; }
			set
			{
				this.borderStyleDropDown = value;
				this.CalendarDropDownUIElement.DirtyChildElements();
			}
		}

		public UIElementBorderStyle BorderStyleDropDownResolved
		{
			get { return this.borderStyleDropDown == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.borderStyleDropDown; }
		}

		#endregion // Properties

		#region Appearances

		private AppearanceHolder GetHolder(ref AppearanceHolder holder)
		{
			if (holder == null)
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			holder.Collection = this.Appearances;
			return holder;
		}

		public AppearanceBase DateButtonAppearance
		{
			get { return this.GetHolder(ref this.dateButtonAppearance).Appearance; }
			set { this.GetHolder(ref this.dateButtonAppearance).Appearance = value; this.CalendarDropDownUIElement.DirtyChildElements(); }
		}

		public bool HasDateButtonAppearance { get { return this.dateButtonAppearance != null && this.dateButtonAppearance.HasAppearance; } }

		public void ResetDateButtonAppearance()
		{
			if (this.HasDateButtonAppearance)
				this.dateButtonAppearance.Reset();
		}

		public AppearanceBase DateButtonAreaAppearance
		{
			get { return this.GetHolder(ref this.dateButtonAreaAppearance).Appearance; }
			set { this.GetHolder(ref this.dateButtonAreaAppearance).Appearance = value; this.CalendarDropDownUIElement.DirtyChildElements(); }
		}

		public bool HasDateButtonAreaAppearance { get { return this.dateButtonAreaAppearance != null && this.dateButtonAreaAppearance.HasAppearance; } }

		public void ResetDateButtonAreaAppearance()
		{
			if (this.HasDateButtonAreaAppearance)
				this.dateButtonAreaAppearance.Reset();
		}

		public AppearanceBase DropDownAppearance
		{
			get { return this.GetHolder(ref this.dropDownAppearance).Appearance; }
			set { this.GetHolder(ref this.dropDownAppearance).Appearance = value; this.CalendarDropDownUIElement.DirtyChildElements(); }
		}

		public bool HasDropDownAppearance { get { return this.dropDownAppearance != null && this.dropDownAppearance.HasAppearance; } }

		public void ResetDropDownAppearance()
		{
			if (this.HasDropDownAppearance)
				this.dropDownAppearance.Reset();
		}

		// The edit area: the control's colours under the general appearance.
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveGeneralAppearance(ref appearance, ref requestedProps);
			this.ResolveControlColors(ref appearance, ref requestedProps);
		}

		// The drop-down calendar: its own appearance first, then the edit area's.
		protected internal override void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasDropDownAppearance)
				this.dropDownAppearance.Appearance.MergeData(ref appearance, ref requestedProps);
			this.ResolveAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveDateButtonAppearace(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasDateButtonAppearance)
				this.dateButtonAppearance.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		internal void ResolveDateButtonAppearace(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle)
		{
			UltraCalendarComboRole role = this.ComponentRole as UltraCalendarComboRole;
			RoleState roleState = (buttonState & UIElementButtonState.MouseDown) != 0 ? RoleState.Pressed : RoleState.Normal;
			if (role != null)
				ApplicationStylingUtilities.ResolveAppearance(role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDateButton), roleState, ref appearance, ref requestedProps);
			this.ResolveDateButtonAppearace(ref appearance, ref requestedProps);
		}

		internal void ResolveDateButtonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasDateButtonAreaAppearance)
				this.dateButtonAreaAppearance.Appearance.MergeData(ref appearance, ref requestedProps);
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveDropDownButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState)
		{
			UltraCalendarComboRole role = this.ComponentRole as UltraCalendarComboRole;
			RoleState roleState = (buttonState & UIElementButtonState.MouseDown) != 0 ? RoleState.Pressed : RoleState.Normal;
			if (role != null)
				ApplicationStylingUtilities.ResolveAppearance(role.GetRole(CalendarComboApplicationStylingRole.CalendarComboDropDownButton), roleState, ref appearance, ref requestedProps);
		}

		private void ResolveControlColors(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		// A role's button style wins over the control's; Default when neither sets one.
		internal UIElementButtonStyle GetResolvedButtonStyle(UIElementButtonStyle defaultStyle, UIRole role)
		{
			return StyleUtils.GetResolvedButtonStyle(this, role, this.ButtonStyle, defaultStyle);
		}

		#endregion // Appearances

		#region Events

		public event EventHandler AfterCloseUp
		{
			add { this.Events.AddHandler(EVENT_AFTERCLOSEUP, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERCLOSEUP, value); }
		}

		public event EventHandler AfterDropDown
		{
			add { this.Events.AddHandler(EVENT_AFTERDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERDROPDOWN, value); }
		}

		public event CancelEventHandler BeforeDropDown
		{
			add { this.Events.AddHandler(EVENT_BEFOREDROPDOWN, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREDROPDOWN, value); }
		}

		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler(EVENT_VALUECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_VALUECHANGED, value); }
		}

		// Raises the event of the id when the event manager has it enabled.
		internal void FireEvent(CalendarComboEventIds id, EventArgs e)
		{
			if (!this.EventManager.CanFireEvent(id))
				return;

			object key = null;
			switch (id)
			{
				case CalendarComboEventIds.AfterCloseUp: key = EVENT_AFTERCLOSEUP; break;
				case CalendarComboEventIds.AfterDropDown: key = EVENT_AFTERDROPDOWN; break;
				case CalendarComboEventIds.BeforeDropDown: key = EVENT_BEFOREDROPDOWN; break;
				case CalendarComboEventIds.ValueChanged: key = EVENT_VALUECHANGED; break;
				case CalendarComboEventIds.TextChanged: this.OnTextChanged(e); return;
			}
			if (key == null)
				return;

			this.EventManager.IncrementInProgress(id);
			try
			{
				Delegate handler = this.Events[key];
				if (handler != null)
					handler.DynamicInvoke(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		internal void RaiseTextChangedEvent()
		{
			this.FireEvent(CalendarComboEventIds.TextChanged, EventArgs.Empty);
		}

		internal void InternalOnCalendarCloseUp(object sender, EventArgs e)
		{
			this.FireEvent(CalendarComboEventIds.AfterCloseUp, e);
		}

		// Closes the calendar from the combo's side; the drop-down's own closes come through InternalOnCalendarCloseUp.
		private void CloseUpCalendar()
		{
			if (this.editor == null || !this.editor.IsDroppedDown)
				return;
			this.editor.CloseUp();
			if (!this.isEditorProvider)
				this.FireEvent(CalendarComboEventIds.AfterCloseUp, EventArgs.Empty);
		}

		// A left click on a day of the drop-down takes that day as the value and closes the calendar.
		private void OnCalendarDropDownMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			UIElement element = this.CalendarDropDownUIElement.ElementFromPoint(e.Location);
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement dayElement = element as Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement;
			if (dayElement == null && element != null)
				dayElement = element.GetAncestor(typeof(Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement)) as Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement;
			if (dayElement == null || dayElement.Day == null || this.readOnly)
				return;
			this.ApplyDate(dayElement.Day.Date);
			this.CloseUpCalendar();
		}

		internal void ForwardMessage(ForwardableMessages message, EventArgs e)
		{
			switch (message)
			{
				case ForwardableMessages.Click: this.OnClick(e); break;
				case ForwardableMessages.DoubleClick: this.OnDoubleClick(e); break;
				case ForwardableMessages.KeyDown: this.OnKeyDown((KeyEventArgs)e); break;
				case ForwardableMessages.KeyPress: this.OnKeyPress((KeyPressEventArgs)e); break;
				case ForwardableMessages.KeyUp: this.OnKeyUp((KeyEventArgs)e); break;
				case ForwardableMessages.MouseDown: this.OnMouseDown((MouseEventArgs)e); break;
				case ForwardableMessages.MouseHover: this.OnMouseHover(e); break;
				case ForwardableMessages.MouseMove: this.OnMouseMove((MouseEventArgs)e); break;
				case ForwardableMessages.MouseUp: this.OnMouseUp((MouseEventArgs)e); break;
				case ForwardableMessages.MouseWheel: this.OnMouseWheel((MouseEventArgs)e); break;
				case ForwardableMessages.TextChanged: this.OnTextChanged(e); break;
			}
		}

		#endregion // Events

		#region Keys and actions

		protected override bool IsInputKey(Keys keyData)
		{
			return this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState) || base.IsInputKey(keyData);
		}

		internal bool InternalIsInputKey(Keys keyData)
		{
			return this.IsInputKey(keyData);
		}

		public bool PerformAction(CalendarComboAction action, bool shift, bool control)
		{
			CalendarComboEditor comboEditor = (CalendarComboEditor)this.Editor;
			Day activeDay = this.CalendarInfo.ActiveDay;
			switch (action)
			{
				case CalendarComboAction.DropDown:
					return comboEditor.DropDown();
				case CalendarComboAction.CloseUp:
					if (activeDay != null)
						this.ApplyDate(activeDay.Date);
					this.CloseUpCalendar();
					return true;
				case CalendarComboAction.CancelCloseUp:
					this.RestorePreDropDownSelection();
					this.CloseUpCalendar();
					return true;
				case CalendarComboAction.ToggleDropDown:
					if (comboEditor.IsDroppedDown)
						this.CloseUpCalendar();
					else
						comboEditor.DropDown();
					return true;
				case CalendarComboAction.UpdateValue:
					if (activeDay == null)
						return false;
					this.ApplyDate(activeDay.Date);
					return true;
				case CalendarComboAction.SpinUp:
					return this.Spin(ScrollButton.Up);
				case CalendarComboAction.SpinDown:
					return this.Spin(ScrollButton.Down);
				case CalendarComboAction.PreviousControl:
				case CalendarComboAction.NextControl:
					return this.Parent != null && this.Parent.SelectNextControl(this, action == CalendarComboAction.NextControl, true, true, true);
			}

			if (activeDay == null)
				return false;

			DateTime date = activeDay.Date;
			switch (action)
			{
				case CalendarComboAction.PreviousDay: case CalendarComboAction.PreviousDayKeepSelection: date = date.AddDays(-1); break;
				case CalendarComboAction.NextDay: case CalendarComboAction.NextDayKeepSelection: date = date.AddDays(1); break;
				case CalendarComboAction.SameDayInPreviousWeek: case CalendarComboAction.SameDayInPreviousWeekKeepSelection: date = date.AddDays(-7); break;
				case CalendarComboAction.SameDayInNextWeek: case CalendarComboAction.SameDayInNextWeekKeepSelection: date = date.AddDays(7); break;
				case CalendarComboAction.SameDayInPreviousMonth: case CalendarComboAction.SameDayInPreviousMonthKeepSelection: date = date.AddMonths(-1); break;
				case CalendarComboAction.SameDayInNextMonth: case CalendarComboAction.SameDayInNextMonthKeepSelection: date = date.AddMonths(1); break;
				case CalendarComboAction.FirstDayOfMonth: case CalendarComboAction.FirstDayOfMonthKeepSelection: date = date.AddDays(1 - date.Day); break;
				case CalendarComboAction.LastDayOfMonth: case CalendarComboAction.LastDayOfMonthKeepSelection: date = date.AddDays(DateTime.DaysInMonth(date.Year, date.Month) - date.Day); break;
				case CalendarComboAction.FirstVisibleDayOfWeek: case CalendarComboAction.FirstVisibleDayOfWeekKeepSelection: date = date.AddDays(-this.DaysFromWeekStart(date)); break;
				case CalendarComboAction.LastVisibleDayOfWeek: case CalendarComboAction.LastVisibleDayOfWeekKeepSelection: date = date.AddDays(6 - this.DaysFromWeekStart(date)); break;
				default: return false;
			}

			if (date < this.CalendarInfo.MinDate.Date || date > this.CalendarInfo.MaxDate.Date)
				return false;

			this.CalendarInfo.ActiveDay = this.CalendarInfo.GetDay(date, true);
			this.InternalInternalEnsureVisible(this.CalendarInfo.ActiveDay.Month);
			if (!action.ToString().EndsWith("KeepSelection"))
			{
				bool multipleDateRangesAdded = false;
				this.SelectedDateRanges.ApplySelectionChange(null, date, date, true, true, ref multipleDateRangesAdded);
			}
			return true;
		}

		// How far the date lies past the first day of its week.
		private int DaysFromWeekStart(DateTime date)
		{
			return ((int)date.DayOfWeek - (int)this.CalendarInfo.FirstDayOfWeekResolved + 7) % 7;
		}

		// Puts back the days selected before the calendar dropped down.
		private void RestorePreDropDownSelection()
		{
			if (this.preDropDownSelection == null)
				return;
			this.SelectedDateRanges.Clear();
			for (int i = 0; i < this.preDropDownSelection.Count; i++)
				this.SelectedDateRanges.Add(this.preDropDownSelection[i].StartDate, this.preDropDownSelection[i].EndDate);
		}

		// Sets the value to a date of the calendar, keeping the time of day of the value held.
		private void ApplyDate(object date)
		{
			if (date is DateTime && this.value is DateTime)
				date = ((DateTime)date).Date.Add(((DateTime)this.value).TimeOfDay);
			this.Value = date;
		}

		// Scrolls the drop-down so that the month shows.
		internal void InternalInternalEnsureVisible(Month month)
		{
			this.InternalEnsureVisible(month);
		}

		internal void InternalMetricsChanged()
		{
			this.MetricsChanged();
		}

		#endregion // Keys and actions

		#region Spin

		private object SpinDate(ScrollButton direction)
		{
			if (!(this.value is DateTime))
				return null;
			int steps = direction == ScrollButton.Up || direction == ScrollButton.Right ? this.spinButtonIncrementValue : -this.spinButtonIncrementValue;
			DateTime date = (DateTime)this.value;
			try
			{
				date = date.AddDays(steps);
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}
			DateValidationError error = DateValidationError.UnableToParseValue;
			return this.IsDateValid(date, ref error) ? (object)date : null;
		}

		internal bool CanSpin(ScrollButton direction)
		{
			return !this.readOnly && this.SpinDate(direction) != null;
		}

		internal bool Spin(ScrollButton direction)
		{
			object date = this.readOnly ? null : this.SpinDate(direction);
			if (date == null)
				return false;
			this.Value = date;
			return true;
		}

		#endregion // Spin

		#region Date buttons

		// The date a button stands for: DBNull for the null-date button.
		private object GetDateButtonDate(DateButton dateButton)
		{
			switch (dateButton.Type)
			{
				case DateButtonType.Today: return DateTime.Today;
				case DateButtonType.ActiveDay: return this.CalendarInfo.ActiveDay != null ? (object)this.CalendarInfo.ActiveDay.Date : null;
				case DateButtonType.MinDate: return this.CalendarInfo.MinDate;
				case DateButtonType.MaxDate: return this.CalendarInfo.MaxDate;
				case DateButtonType.NullDate: return DBNull.Value;
				default: return dateButton.Date;
			}
		}

		internal bool IsDateButtonEnabled(DateButton dateButton)
		{
			object date = this.GetDateButtonDate(dateButton);
			DateValidationError error = DateValidationError.UnableToParseValue;
			return date != null && this.IsDateValid(date, ref error);
		}

		// A date button selects its date as the value and closes the calendar.
		internal void HandleDateButtonAction(DateButton dateButton)
		{
			if (!this.IsDateButtonEnabled(dateButton))
				return;
			this.ApplyDate(this.GetDateButtonDate(dateButton));
			this.CloseUpCalendar();
		}

		internal void DisplayButtonToolTip(DateButton dateButton)
		{
			if (string.IsNullOrEmpty(dateButton.ToolTip))
				return;
			if (this.buttonToolTip == null)
				this.buttonToolTip = new System.Windows.Forms.ToolTip();
			Point location = this.calendarDropDownControl.PointToClient(Cursor.Position);
			this.buttonToolTip.Show(dateButton.ToolTip, this.calendarDropDownControl, location.X, location.Y + Cursor.Current.Size.Height);
		}

		internal void HideButtonToolTip()
		{
			if (this.buttonToolTip != null)
				this.buttonToolTip.Hide(this.calendarDropDownControl);
		}

		internal ComboMetricsClass ComboMonthSizeInfo
		{
			get { return (ComboMetricsClass)this.MonthSizeInfo; }
		}

		protected override MetricInfo CreateMetricInfo()
		{
			return new ComboMetricsClass(this);
		}

		// The drop-down's layout: the calendar the months need, and below it a strip of date buttons sized to their captions.
		internal class ComboMetricsClass : MetricInfo
		{
			private const int ButtonTextPadding = 6;

			internal ComboMetricsClass(UltraCalendarCombo combo) : base(combo)
			{
			}

			private UltraCalendarCombo Combo { get { return (UltraCalendarCombo)this.Control; } }

			// The drop-down less the date-button strip.
			internal Size TotalCalendarSize
			{
				get
				{
					Size size = this.SizeToShowAllMonths;
					if (this.Combo.DateButtonAreaVisible)
						size.Height = Math.Max(0, size.Height - this.DateButtonAreaSize.Height - this.DateButtonAreaSpacing.Height);
					return size;
				}
			}

			internal Size DateButtonAreaSpacing { get { return Size.Empty; } }

			internal Size DateButtonAreaPadding { get { return new Size(ButtonTextPadding / 2, ButtonTextPadding / 2); } }

			internal Size DateButtonAreaSize
			{
				get { return new Size(this.SizeToShowAllMonths.Width, this.DateButtonSize.Height + 2 * this.DateButtonAreaPadding.Height); }
			}

			private int VisibleButtonCount
			{
				get
				{
					int count = 0;
					foreach (DateButton dateButton in this.Combo.DateButtons)
						if (dateButton.Visible)
							count++;
					return count;
				}
			}

			// The widest caption and the font's height, with padding.
			private Size DateButtonSize
			{
				get
				{
					Font font = this.Combo.Font;
					Size size = new Size(0, font.Height);
					foreach (DateButton dateButton in this.Combo.DateButtons)
						if (dateButton.Visible)
							size.Width = Math.Max(size.Width, TextRenderer.MeasureText(dateButton.Caption ?? string.Empty, font).Width);
					return new Size(size.Width + ButtonTextPadding, size.Height + ButtonTextPadding);
				}
			}

			private int AvailableWidth { get { return this.DateButtonAreaSize.Width - 2 * this.DateButtonAreaPadding.Width; } }

			internal bool IsDateButtonAreaTooSmall
			{
				get { return this.VisibleButtonCount * this.DateButtonSize.Width > this.AvailableWidth; }
			}

			// Squished buttons share the width; otherwise they keep their size.
			internal Size DateButtonSizeActual
			{
				get
				{
					Size size = this.DateButtonSize;
					if (this.IsDateButtonAreaTooSmall)
						size.Width = this.AvailableWidth / Math.Max(1, this.VisibleButtonCount);
					return size;
				}
			}

			// The gap before each button when the buttons are spread over the strip.
			internal int InterButtonSpacing
			{
				get
				{
					if (this.IsDateButtonAreaTooSmall)
						return 0;
					int count = this.VisibleButtonCount;
					return (this.AvailableWidth - count * this.DateButtonSize.Width) / (count + 1);
				}
			}

			// The pixels the even split leaves over.
			internal int InterButtonSpacingExtra
			{
				get
				{
					int count = this.VisibleButtonCount;
					if (count == 0)
						return 0;
					if (this.IsDateButtonAreaTooSmall)
						return this.AvailableWidth % count;
					return (this.AvailableWidth - count * this.DateButtonSize.Width) % (count + 1);
				}
			}
		}

		#endregion // Date buttons

		#region Accessibility

		protected internal override AccessibleObject CreateAccessibilityInstance(UIElement element)
		{
			if (element is DateButtonUIElement)
				return new DateButtonUIElement.DateButtonAccessibleObject((DateButtonUIElement)element).AccessibleObject;
			return base.CreateAccessibilityInstance(element);
		}

		#endregion // Accessibility
	}

	// The combo's application-styling roles by name.
	internal static class CalendarComboAppStyling
	{
		internal static class Roles
		{
			internal static WinScheduleRoleInfo CalendarComboDateButton { get { return Get(CalendarComboApplicationStylingRole.CalendarComboDateButton); } }

			private static WinScheduleRoleInfo Get(CalendarComboApplicationStylingRole id)
			{
				for (int i = 0; i < UltraCalendarComboRole.Roles.Count; i++)
					if (object.Equals(UltraCalendarComboRole.Roles.GetItem(i).Identifier, id))
						return UltraCalendarComboRole.Roles.GetItem(i);
				return null;
			}
		}
	}
}
