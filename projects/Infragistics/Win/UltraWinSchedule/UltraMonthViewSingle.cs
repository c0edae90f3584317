/*
 * Implements a scheduling control that shows a configurable number of consecutive weeks as a grid
 * of day elements, each carrying the appointments, holidays and notes of the attached calendar
 * info. The first visible date is cached in a field and recomputed lazily from the active day
 * whenever a flag is set by property, view style or calendar info changes. Scrolling moves that
 * date by whole weeks, while a vertical scrollbar that starts at its middle value tracks the week
 * offset from a first scroll date. Keyboard input maps to actions that are checked against a state
 * bitmask, raised through before/after events, and then carried out by selection strategies,
 * edit-mode calls or scrolling. Hit testing and navigation walk the UI element tree (area, week,
 * day, activity), appearance and border resolution combine view-style defaults with the calendar
 * look, and change notifications dirty that tree and set flags that painting turns into
 * accessibility notifications.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{

    #region UltraMonthViewSingle

	/// <summary>
	/// A control that displays a number of consecutive weeks together with their appointments, holidays and notes.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[LocalizedDescription("LD_UltraMonthViewSingle")]
	[UltraLicenseAttribute("UltraMonthViewSingle")]
	[ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraMonthViewSingle.png")]
	[Designer("Infragistics.Win.UltraWinSchedule.UltraMonthViewSingleDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DefaultProperty("Name")]
	[DefaultEvent("Click")]
	public class UltraMonthViewSingle : UltraMonthViewSingleBase, IUltraLicensedComponent
	{
		#region Constants

		/// <summary>
		/// Defaults for the serializable properties. Each ShouldSerialize method compares its field
		/// against one of these constants, and each Reset method writes the constant back.
		/// </summary>
		private const UIElementBorderStyle defaultBorderStyleDayOfWeekHeader = UIElementBorderStyle.Default;
		private const UIElementBorderStyle defaultBorderStyleWeekNumber = UIElementBorderStyle.Default;
		private const DayDisplayStyleEnum defaultDayOfWeekHeaderDisplayStyle = DayDisplayStyleEnum.Auto;
		private const bool defaultDayOfWeekHeadersVisible = true;
		private const int defaultScrollChangeLarge = 5;
		private const int defaultVisibleWeeks = 5;
		private const WeekendDisplayStyleEnum defaultWeekendDisplayStyle = WeekendDisplayStyleEnum.Default;
		private const bool defaultWeekNumbersVisible = false;
		private const YearDisplayStyleEnum defaultYearDisplayStyle = YearDisplayStyleEnum.FirstDayOfYear;

		/// <summary>
		/// Key passed to MeasureString together with sample text, so that week header measurements
		/// in GetWeekHeaderText and GetPreWeekAreaWidth use the same font resolution.
		/// </summary>
		internal const string GENERIC_WEEK_HEADER_MEASUREMENT_TOKEN = "WeekHeaderSize";
		/// <summary>
		/// Padding added to the measured pre-week area width under ViewStyle.Office2007; other view
		/// styles add 4 instead.
		/// </summary>
		internal const int WEEK_HEADER_PADDING = 2;
		/// <summary>
		/// Added on top of WEEK_HEADER_PADDING under ViewStyle.Office2007 only, so that view style
		/// gets the measured text width plus 5 pixels.
		/// </summary>
		internal const int PRE_WEEK_AREA_PADDING = 3;

		/// <summary>
		/// Fixed sample date used to build the date-range text that GetWeekHeaderText measures.
		/// Because of it, the fit test does not depend on which week is being drawn.
		/// </summary>
		internal static readonly DateTime DATE_FOR_TEXT_MEASUREMENT = new DateTime(1999, 10, 10);

		/// <summary>
		/// Keys into the component's Events list. Each event's add and remove accessors and its On
		/// method use the same key object.
		/// </summary>
		private static readonly object EVENT_DAYOFWEEKHEADERCLICKED = new object();
		private static readonly object EVENT_AFTERPERFORMACTION = new object();
		private static readonly object EVENT_BEFOREPERFORMACTION = new object();
		private static readonly object EVENT_WEEKHEADERCLICKED = new object();

		#endregion Constants

		#region Private Members

		/// <summary>
		/// Root element, created in the constructor and returned by ControlUIElement. Hit testing
		/// and the Reset methods reach it directly, and the other members reach it through that
		/// property.
		/// </summary>
		private UltraMonthViewSingleUIElement mainElement;
		private UIElementBorderStyle borderStyleDayOfWeekHeader = defaultBorderStyleDayOfWeekHeader;
		private UIElementBorderStyle borderStyleWeekNumber = defaultBorderStyleWeekNumber;
		private DayDisplayStyleEnum dayOfWeekHeaderDisplayStyle = defaultDayOfWeekHeaderDisplayStyle;
		private bool weekNumbersVisible = defaultWeekNumbersVisible;
		private KeyActionMappings keyActionMappings;
		/// <summary>
		/// Cached first date shown in the grid. It is meaningful only while recalcFirstVisibleDay
		/// is false, and it is normally written through InternalSetFirstVisibleDay.
		/// </summary>
		private DateTime firstVisibleDay;
		private WeekendDisplayStyleEnum weekendDisplayStyle = defaultWeekendDisplayStyle;
		private YearDisplayStyleEnum yearDisplayStyle = defaultYearDisplayStyle;
		/// <summary>
		/// Set when the active day changes. OnPaint consumes it by sending a focus notification and
		/// clearing it.
		/// </summary>
		private bool sendAccessibilityFocusEventOnPaint;
		/// <summary>
		/// Created lazily by BorderStyleCache. Its fields hold resolved border styles, and
		/// UIElementBorderStyle.Default there means "not resolved yet".
		/// </summary>
		private MonthViewSingleBorderStyleCache borderStyleCache;
		private WeekHeaderDisplayStyle weekHeaderDisplayStyle;
		private bool dayOfWeekHeadersVisible = defaultDayOfWeekHeadersVisible;
		/// <summary>
		/// Starts true, so the first call to GetFirstVisibleDayAsDateTime derives the date from the
		/// active day. It is set again when the weekend style, view style, days of week, first day
		/// of week or calendar info change.
		/// </summary>
		private bool recalcFirstVisibleDay = true;
		private int visibleWeeks = defaultVisibleWeeks;
		/// <summary>
		/// Stays at default(DateTime) until InitializeScrollbar first runs. That method detects the
		/// default by year 1, month 1, day 1 and seeds FirstScrollDate only then.
		/// </summary>
		private DateTime scrollDate = default(DateTime);
		private int scrollChangeLarge = defaultScrollChangeLarge;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraMonthViewSingle control.
		/// </summary>
		public UltraMonthViewSingle()
		{
			// License validation that fails with FileNotFoundException is swallowed and leaves
			// license null; other exceptions propagate out of the constructor.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraMonthViewSingle), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			// The root element is created before the initial 300 by 225 size is applied, so
			// ControlUIElement is non-null from here on.
			this.mainElement = new UltraMonthViewSingleUIElement(this);
			this.SetBoundsCore(0, 0, 300, 225, BoundsSpecified.All);
		}

		#endregion Constructor

		#region Licensing

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		public object About
		{
			// Always null. The property exists so that the designer shows the About dialog editor
			// declared in the attributes above.
			get { return null; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion Licensing

		#region Destructor

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the license. The reference is then cleared, so
			// IUltraLicensedComponent.License returns null afterwards.
			if (disposing && this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose(disposing);
		}

		#endregion Destructor

		#region Key Actions

		/// <summary>
		/// Lets base class key handling use this control's lazily created mapping table.
		/// </summary>
		internal override KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}

		/// <summary>
		/// The flags are cast through int to fit the base class's long-typed state.
		/// KeyActionMappings tests actions against this bitmask.
		/// </summary>
		internal override long GetCurrentState()
		{
			return (int)this.CurrentState;
		}

		/// <summary>
		/// Returns the current state of the control as a combination of state flags.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraMonthViewSingleState CurrentState
		{
			get
			{
				// The bitmask is rebuilt from scratch on every read, so it reflects the active
				// day, pivot item, edit mode and selections at the moment of the call. Several
				// flags are independent and can be set together.
				UltraMonthViewSingleState state = 0;

				if (this.CalendarInfo.ActiveDay != null)
					state |= UltraMonthViewSingleState.ActiveDay;

				if (this.EditorInfoProvider.IsInEditMode)
					state |= UltraMonthViewSingleState.InEditMode;

				// Any non-null pivot that is neither a Day nor a Week counts as an activity, and
				// that includes a Holiday.
				if (!(this.pivotItem is Day) && !(this.pivotItem is Week) && this.pivotItem != null)
					state |= UltraMonthViewSingleState.PivotItemIsActivity;

				if (this.pivotItem is Day)
					state |= UltraMonthViewSingleState.PivotItemIsDay;

				// Both sides have their time removed, so an active day whose DateTime carries a
				// time still matches the first visible day.
				if (this.RemoveTime(this.GetFirstVisibleDayAsDateTime()) == this.RemoveTime(this.CalendarInfo.ActiveDay.Date))
					state |= UltraMonthViewSingleState.ActiveDayIsFirstVisibleDay;

				// Uses the row's starting weekday. When that weekday is Saturday or Sunday and
				// weekends resolve to compressed, the visible day after Sunday is used instead.
				DateTime firstDateInWeek = this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.ActiveDay.Date);
				if (firstDateInWeek.Date == this.CalendarInfo.ActiveDay.Date.Date)
					state |= UltraMonthViewSingleState.ActiveDayIsFirstVisibleDayInWeek;

				if (this.RemoveTime(this.GetLastVisibleDayAsDateTime()) == this.RemoveTime(this.CalendarInfo.ActiveDay.Date))
					state |= UltraMonthViewSingleState.ActiveDayIsLastVisibleDay;

				Day pivotDay = this.pivotItem as Day;
				if (pivotDay != null)
				{
					// These two flags let the key mappings treat a compressed Saturday or Sunday
					// differently from other days. In compressed mode the pair is counted as one
					// header in GetNumberOfVisibleHeaders.
					if (pivotDay.DayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday && this.WeekendDisplayStyleResolved == WeekendDisplayStyleEnum.Compressed)
						state |= UltraMonthViewSingleState.PivotDayIsCompressedSaturday;

					if (pivotDay.DayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday && this.WeekendDisplayStyleResolved == WeekendDisplayStyleEnum.Compressed)
						state |= UltraMonthViewSingleState.PivotDayIsCompressedSunday;
				}

				if (this.CalendarInfo.SelectedAppointments.Count > 0)
					state |= UltraMonthViewSingleState.AppointmentsSelected;

				// NoActivitiesSelected needs all three selection collections to be empty. Selected
				// holidays or notes alone clear it even though AppointmentsSelected stays unset.
				if (this.CalendarInfo.SelectedAppointments.Count == 0 &&
					this.CalendarInfo.SelectedHolidays.Count == 0 &&
					this.CalendarInfo.SelectedNotes.Count == 0)
					state |= UltraMonthViewSingleState.NoActivitiesSelected;

				if (this.AutoAppointmentDialog)
					state |= UltraMonthViewSingleState.AutoAppointmentDialog;

				// Only a locked appointment or a locked note pivot sets ActivityLocked; a holiday
				// pivot never does.
				if (this.pivotItem is Appointment && ((Appointment)this.pivotItem).LockedResolved)
					state |= UltraMonthViewSingleState.ActivityLocked;

				if (this.pivotItem is Note && ((Note)this.pivotItem).LockedResolved)
					state |= UltraMonthViewSingleState.ActivityLocked;

				if (this.CalendarInfo.NextDayIsInMinMaxRange)
					state |= UltraMonthViewSingleState.NextDayInMinMaxRange;

				if (this.CalendarInfo.PreviousDayIsInMinMaxRange)
					state |= UltraMonthViewSingleState.PreviousDayInMinMaxRange;

				// editModeActivity decides which edit-mode flag is added. An activity that is
				// neither an Appointment nor a Note adds neither, leaving only InEditMode.
				if (this.EditorInfoProvider.IsInEditMode && this.editModeActivity != null)
				{
					if (this.editModeActivity is Appointment)
						state |= UltraMonthViewSingleState.AppointmentInEditMode;
					else if (this.editModeActivity is Note)
						state |= UltraMonthViewSingleState.NoteInEditMode;
				}

				return state;
			}
		}

		/// <summary>
		/// Performs the key action if it is allowed in the current state.
		/// </summary>
		protected internal virtual bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			UltraMonthViewSingleAction action = (UltraMonthViewSingleAction)actionCode;

			// Short-circuits: PerformAction runs only when the mapping allows the action in the
			// current state. PerformAction then repeats that check and raises the before and after
			// events.
			return this.KeyActionMappings.IsActionAllowed(action, (int)this.CurrentState) &&
				this.PerformAction(action, shiftKeyDown, ctlKeyDown);
		}

		/// <summary>
		/// Simulates the specified user action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Whether the shift key should be considered pressed.</param>
		/// <param name="control">Whether the control key should be considered pressed.</param>
		/// <returns>True if the action was performed.</returns>
		public virtual bool PerformAction(UltraMonthViewSingleAction actionCode, bool shift, bool control)
		{
			// A disallowed action returns false without raising any event.
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (int)this.CurrentState))
				return false;

			BeforeMonthViewSinglePerformActionEventArgs beforeArgs = new BeforeMonthViewSinglePerformActionEventArgs(actionCode);
			// Handlers may cancel. A canceled action returns false, and AfterPerformAction is not
			// raised.
			this.OnBeforePerformAction(beforeArgs);

			if (beforeArgs.Cancel)
				return false;

			// AfterPerformAction is raised whether or not the helper succeeded; the caller
			// receives the helper's result.
			bool result = this.PerformKeyActionHelper(actionCode, shift, control);

			AfterMonthViewSinglePerformActionEventArgs afterArgs = new AfterMonthViewSinglePerformActionEventArgs(actionCode);
			this.OnAfterPerformAction(afterArgs);

			return result;
		}

		/// <summary>
		/// Dispatches each action. Scroll, edit, remove, dialog and add actions call dedicated
		/// methods. The two tab actions move the pivot to the next or previous visible activity.
		/// Every other action is treated as day navigation through GetSelectableItem and the item's
		/// selection strategy.
		/// </summary>
		private bool PerformKeyActionHelper(UltraMonthViewSingleAction actionCode, bool shift, bool control)
		{
			ISelectableItem item = null;

			switch (actionCode)
			{
				case UltraMonthViewSingleAction.ScrollDownByLargeChange:
					// The result of ScrollControl is not consulted, so this case reports true even
					// when the scroll was canceled or out of range.
					this.ScrollControl(this.ScrollChangeLarge, false, ScrollEventType.LargeIncrement, true);
					return true;

				case UltraMonthViewSingleAction.ScrollUpByLargeChange:
					this.ScrollControl(this.ScrollChangeLarge, true, ScrollEventType.LargeDecrement, true);
					return true;

				case UltraMonthViewSingleAction.NextActivityByTab:
				{
					// Searches for the activity after the current pivot first. If none is found,
					// it wraps around and searches from the first visible day, so tabbing past the
					// last activity returns to the top of the grid.
					item = this.GetNextVisibleActivity(false);

					// An activity pivot that is selected is unselected before the new item is
					// selected and made the pivot.
					if (this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday)
					{
						if (this.pivotItem.IsSelected)
							this.GetSelectionManager().UnselectItem(this.pivotItem, false);
					}

					if (item == null)
						item = this.GetNextVisibleActivity(this.GetFirstVisibleDayAsDateTime(), false);

					if (item != null)
					{
						this.GetSelectionManager().SelectItem(item, true);
						this.GetSelectionManager().SetPivotItem(item, false);

						// Holidays are selected and become the pivot but are never edited. They
						// fall through to the edit-mode exit below.
						if (!(item is Holiday))
						{
							Note note = item as Note;
							// Locked notes and locked appointments are only marked selected and
							// are not put into edit mode.
							if (note != null && note.LockedResolved)
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = item as Appointment;
							if (appointment != null && appointment.LockedResolved)
							{
								appointment.Selected = true;
								return true;
							}

							this.EditActivity(item, false);
							return true;
						}
					}

					// Reached when no activity was found or the item is a holiday. Any open editor
					// is closed with its changes saved, and the result is true only if edit mode
					// actually ended.
					this.EditorInfoProvider.ExitEditMode(false, true);
					return !this.EditorInfoProvider.IsInEditMode;
				}

				case UltraMonthViewSingleAction.PreviousActivityByTab:
				{
					// Mirror of the forward tab case: searches backward from the pivot and wraps
					// to the last visible day when nothing precedes it.
					item = this.GetNextVisibleActivity(true);

					if (this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday)
					{
						if (this.pivotItem.IsSelected)
							this.GetSelectionManager().UnselectItem(this.pivotItem, false);
					}

					if (item == null)
						item = this.GetNextVisibleActivity(this.GetLastVisibleDayAsDateTime(), true);

					if (item != null)
					{
						this.GetSelectionManager().SelectItem(item, true);
						this.GetSelectionManager().SetPivotItem(item, false);

						if (!(item is Holiday))
						{
							Note note = item as Note;
							if (note != null && note.LockedResolved)
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = item as Appointment;
							if (appointment != null && appointment.LockedResolved)
							{
								appointment.Selected = true;
								return true;
							}

							this.EditActivity(item, false);
							return true;
						}
					}

					this.EditorInfoProvider.ExitEditMode(false, true);
					return !this.EditorInfoProvider.IsInEditMode;
				}

				case UltraMonthViewSingleAction.EnterEditMode:
					// Holidays cannot be edited. With no pivot, the action does nothing but still
					// reports success.
					if (this.pivotItem != null && !(this.pivotItem is Holiday))
						this.EditActivity(this.pivotItem, false);
					return true;

				case UltraMonthViewSingleAction.ExitEditModeAndSaveChanges:
					// Success means the editor is no longer in edit mode after the call. The
					// second argument saves changes here and discards them in the cancel case
					// below.
					this.EditorInfoProvider.ExitEditMode(false, true);
					return !this.EditorInfoProvider.IsInEditMode;

				case UltraMonthViewSingleAction.ExitEditModeAndCancelChanges:
					this.EditorInfoProvider.ExitEditMode(false, false);
					return !this.EditorInfoProvider.IsInEditMode;

				case UltraMonthViewSingleAction.RemoveSelectedActivities:
					this.RemoveSelectedActivities();
					return true;

				case UltraMonthViewSingleAction.DisplayAppointmentDialog:
					this.DisplayAppointmentDialog();
					return true;

				case UltraMonthViewSingleAction.AddNewAppointment:
					this.AddNewAppointmentForSelectedDays();
					return true;

				default:
				{
					// Every remaining action is day navigation. GetSelectableItem computes the
					// target day from the active day, and that item's selection strategy applies
					// the shift and control semantics.
					item = this.GetSelectableItem(actionCode, shift, control);
					if (item != null)
					{
						ISelectionStrategy strategy = this.GetSelectionManager().GetSelectionStrategy(item);
						if (strategy != null)
						{
							// The toggle argument is true only for ToggleDaySelection with control
							// held, so a plain ToggleDaySelection acts as an ordinary keyboard
							// select.
							bool toggle = actionCode == UltraMonthViewSingleAction.ToggleDaySelection && control;

							bool processed = strategy.ProcessKeyBoardItem(item, shift, control, toggle);
							// Control.Update repaints the invalidated regions immediately, so the
							// new selection is drawn before the key handling returns.
							if (processed)
								this.Update();

							return processed;
						}
					}

					return false;
				}
			}
		}

		#endregion Key Actions

		#region Public Properties

		/// <summary>
		/// Determines the border style of the day of week headers.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_BorderStyleDayOfWeekHeader")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleDayOfWeekHeader
		{
			get
			{
				return this.borderStyleDayOfWeekHeader;
			}
			set
			{
				// Undefined enum values are rejected before any state changes.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_91"));

				if (this.borderStyleDayOfWeekHeader != value)
				{
					this.borderStyleDayOfWeekHeader = value;

					// Putting the cached resolved style back to Default makes
					// BorderStyleDayOfWeekHeaderResolved recompute it on the next read.
					MonthViewSingleBorderStyleCache cache = this.BorderStyleCache as MonthViewSingleBorderStyleCache;
					cache.borderStyleDayOfWeekHeader = UIElementBorderStyle.Default;

					this.mainElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Determines the border style of the week numbers.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_BorderStyleWeekNumber")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleWeekNumber
		{
			get
			{
				return this.borderStyleWeekNumber;
			}
			set
			{
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_92"));

				// This setter has no equality check, so every assignment clears the cache and
				// dirties the child elements.
				this.borderStyleWeekNumber = value;

				MonthViewSingleBorderStyleCache cache = this.BorderStyleCache as MonthViewSingleBorderStyleCache;
				// The week number border style is cached in the borderStyleWeekHeader field, which
				// BorderStyleWeekNumberResolved reads.
				cache.borderStyleWeekHeader = UIElementBorderStyle.Default;

				this.mainElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Determines how the year is displayed in the day headers.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_YearDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public YearDisplayStyleEnum YearDisplayStyle
		{
			get
			{
				return this.yearDisplayStyle;
			}
			set
			{
				// Validation happens after the equality check, so assigning the current value
				// returns without any work.
				if (value != this.yearDisplayStyle)
				{
					if (!Enum.IsDefined(typeof(YearDisplayStyleEnum), value))
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_93"));

					this.yearDisplayStyle = value;
					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Determines how the text of the day of week headers is displayed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DayOfWeekHeaderDisplayStyle")]
		public DayDisplayStyleEnum DayOfWeekHeaderDisplayStyle
		{
			get
			{
				return this.dayOfWeekHeaderDisplayStyle;
			}
			set
			{
				if (value != this.dayOfWeekHeaderDisplayStyle)
				{
					if (!Enum.IsDefined(typeof(DayDisplayStyleEnum), value))
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_94"));

					this.dayOfWeekHeaderDisplayStyle = value;
					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Determines whether the day of week headers are displayed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DayOfWeekHeadersVisible")]
		public bool DayOfWeekHeadersVisible
		{
			get
			{
				return this.dayOfWeekHeadersVisible;
			}
			set
			{
				if (this.dayOfWeekHeadersVisible != value)
				{
					this.dayOfWeekHeadersVisible = value;
					// The elements are dirtied and then verified at once, because the header row
					// changes the space left for the weeks (see DisplayRectangle).
					this.ControlUIElement.DirtyChildElements();
					this.ControlUIElement.VerifyChildElements();
				}
			}
		}

		/// <summary>
		/// Determines whether week numbers are displayed.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Obsolete("This property has been deprecated. The 'WeekHeaderDisplayStyle' property is functionally equivalent, and should be used instead.", false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_WeekNumbersVisible")]
		public bool WeekNumbersVisible
		{
			get
			{
				return this.weekNumbersVisible;
			}
			set
			{
				if (this.weekNumbersVisible != value)
				{
					this.weekNumbersVisible = value;
					// Forwards to WeekHeaderDisplayStyle. True maps to WeekNumber and false maps
					// to None, never back to Default.
					this.WeekHeaderDisplayStyle = value ? WeekHeaderDisplayStyle.WeekNumber : WeekHeaderDisplayStyle.None;
				}
			}
		}

		/// <summary>
		/// Returns whether WeekNumbersVisible differs from its default value.
		/// </summary>
		protected bool ShouldSerializeWeekNumbersVisible()
		{
			// The default is false, so the property is serialized exactly when the flag is true.
			return this.weekNumbersVisible;
		}

		/// <summary>
		/// Resets WeekNumbersVisible to its default value (false).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekNumbersVisible()
		{
			this.weekNumbersVisible = defaultWeekNumbersVisible;
		}

		/// <summary>
		/// Determines what is displayed in the week headers.
		/// </summary>
		[LocalizedDescription("UltraMonthViewSingle_P_WeekHeaderDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public WeekHeaderDisplayStyle WeekHeaderDisplayStyle
		{
			get
			{
				return this.weekHeaderDisplayStyle;
			}
			set
			{
				if (value != this.weekHeaderDisplayStyle)
				{
					this.weekHeaderDisplayStyle = value;
					// Notifies property change listeners, then rebuilds the element tree
					// immediately. The pre-week area depends on this value through
					// WeekHeadersVisibleResolved and GetPreWeekAreaWidth.
					this.NotifyPropChange(PropertyIds.WeekHeaderDisplayStyle);
					this.ControlUIElement.DirtyChildElements();
					this.ControlUIElement.VerifyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns whether WeekHeaderDisplayStyle differs from its default value.
		/// </summary>
		protected bool ShouldSerializeWeekHeaderDisplayStyle()
		{
			return this.WeekHeaderDisplayStyle != WeekHeaderDisplayStyle.Default;
		}

		/// <summary>
		/// Resets WeekHeaderDisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekHeaderDisplayStyle()
		{
			this.WeekHeaderDisplayStyle = WeekHeaderDisplayStyle.Default;
		}

		/// <summary>
		/// Returns the resolved week header display style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public WeekHeaderDisplayStyle WeekHeaderDisplayStyleResolved
		{
			get
			{
				// An explicit setting always wins. Default resolves to None for every view style
				// except Office2007, which gets DateRange.
				WeekHeaderDisplayStyle style = this.WeekHeaderDisplayStyle;
				if (style != WeekHeaderDisplayStyle.Default)
					return style;

				if (this.ViewStyleResolved != ViewStyle.Office2007)
					return WeekHeaderDisplayStyle.None;

				return WeekHeaderDisplayStyle.DateRange;
			}
		}

		/// <summary>
		/// Determines how the weekend days are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_WeekendDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public WeekendDisplayStyleEnum WeekendDisplayStyle
		{
			get
			{
				return this.weekendDisplayStyle;
			}
			set
			{
				// Returns early when the value is unchanged; otherwise undefined values throw.
				if (this.weekendDisplayStyle == value)
					return;

				if (!Enum.IsDefined(typeof(WeekendDisplayStyleEnum), value))
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_95"));

				this.weekendDisplayStyle = value;
				// Compression can change the weekday that starts each row, so the first visible
				// day is recomputed on the next read.
				this.recalcFirstVisibleDay = true;
				this.ControlUIElement.DirtyChildElements(true);
				// OnPaint consumes this flag and sends an accessibility reorder notification after
				// the rebuilt layout is drawn.
				this.sendAccessibilityReorderEventOnPaint = true;
			}
		}

		/// <summary>
		/// Returns whether WeekendDisplayStyle differs from its default value.
		/// </summary>
		protected bool ShouldSerializeWeekendDisplayStyle()
		{
			return this.weekendDisplayStyle != defaultWeekendDisplayStyle;
		}

		/// <summary>
		/// Resets WeekendDisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekendDisplayStyle()
		{
			this.WeekendDisplayStyle = defaultWeekendDisplayStyle;
		}

		/// <summary>
		/// Returns the resolved weekend display style.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WeekendDisplayStyleEnum WeekendDisplayStyleResolved
		{
			get
			{
				// An explicit setting always wins. Default resolves to Compressed for every view
				// style except Office2007, which shows weekends in full.
				WeekendDisplayStyleEnum style = this.WeekendDisplayStyle;
				if (style != WeekendDisplayStyleEnum.Default)
					return style;

				if (this.ViewStyleResolved != ViewStyle.Office2007)
					return WeekendDisplayStyleEnum.Compressed;

				return WeekendDisplayStyleEnum.Full;
			}
		}

		/// <summary>
		/// Determines the number of weeks displayed by the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_VisibleWeeks")]
		public int VisibleWeeks
		{
			get
			{
				return this.visibleWeeks;
			}
			set
			{
				// Equal values return before the range check. Otherwise any value below 1 throws,
				// so the grid always has at least one week.
				if (this.VisibleWeeks == value)
					return;

				if (value < 1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_96"));

				this.visibleWeeks = value;
				this.ControlUIElement.DirtyChildElements(true);
				this.sendAccessibilityReorderEventOnPaint = true;
			}
		}

		/// <summary>
		/// Returns the first day displayed by the control.
		/// </summary>
		[Browsable(false)]
		public override Day FirstVisibleDay
		{
			get
			{
				// May trigger recomputation of the cached first date. The result is null only when
				// no calendar info is attached.
				DateTime firstDate = this.GetFirstVisibleDayAsDateTime();

				if (this.CalendarInfo != null)
					return this.CalendarInfo.GetDay(firstDate, true);

				return null;
			}
		}

		/// <summary>
		/// Returns the mappings between keys and actions.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				// Created on first access, so PerformAction and the base class never receive null.
				if (this.keyActionMappings == null)
					this.keyActionMappings = new KeyActionMappings();

				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// Returns the main UI element of the control.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_UIElement")]
		public UltraMonthViewSingleUIElement UIElement
		{
			get { return (UltraMonthViewSingleUIElement)this.ControlUIElement; }
		}

		/// <summary>
		/// Determines the number of weeks scrolled by a large change.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_ScrollChangeLarge")]
		[LocalizedCategory("LC_Behavior")]
		public override int ScrollChangeLarge
		{
			get
			{
				return this.scrollChangeLarge;
			}
			set
			{
				// The scrollbar's LargeChange is kept equal to this value, so paging with the
				// scrollbar moves by the same number of weeks as the large-change keyboard
				// actions.
				if (value < 1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_109"));

				this.scrollChangeLarge = value;
				this.VerticalScrollBar.LargeChange = this.scrollChangeLarge;
			}
		}

		/// <summary>
		/// Returns the rectangle occupied by the days, the day of week headers and the week headers.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DisplayRectangle")]
		[LocalizedCategory("LC_Data")]
		public override Rectangle DisplayRectangle
		{
			get
			{
				// With appointment grouping, the weeks sit inside an owner area. Its inner
				// rectangle, reduced by the horizontal scrollbar height when that bar is shown, is
				// returned instead of a single month area's bounds.
				if (this.IsAppointmentGroupingInEffect)
				{
					OwnerAreaUIElement ownerArea = this.ControlUIElement.GetDescendant(typeof(OwnerAreaUIElement)) as OwnerAreaUIElement;
					if (ownerArea != null)
					{
						Rectangle ownerRect = ownerArea.RectInsideBorders;

						if (this.ShouldDisplayHorizontalScrollBar)
						{
							Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = this.HasCalendarLook ? this.CalendarLook.GetScrollBarLookIfAllocated() : null;
							ownerRect.Height -= Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollBarLook, this.ComponentRole);
						}

						return ownerRect;
					}
				}

				MonthAreaUIElement monthArea = this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
				// Before the element tree is built there is no month area, and an empty rectangle
				// is returned.
				if (monthArea == null)
					return new Rectangle(0, 0, 0, 0);

				int left = monthArea.Rect.Left;
				int top = monthArea.Rect.Top;
				int width = monthArea.Rect.Width;
				int height = monthArea.Rect.Height;

				// The day of week header row sits above the month area, so the top moves up to the
				// header and the height grows by the header's height. For example, a month area at
				// top 30 and height 195 with a 20-pixel header at top 10 gives top 10 and height
				// 215.
				if (this.DayOfWeekHeadersVisible)
				{
					Rectangle headerRect = this.ControlUIElement.GetDescendant(typeof(DayOfWeekHeaderAreaUIElement)).Rect;
					top = headerRect.Top;
					height += headerRect.Height;
				}

				PreWeekAreaUIElement preWeekArea = this.ControlUIElement.GetDescendant(typeof(PreWeekAreaUIElement)) as PreWeekAreaUIElement;
				// The pre-week area sits to the left of the weeks. The left edge moves to it and
				// its width is added, but only while week headers resolve to visible.
				if (preWeekArea != null && this.WeekHeadersVisibleResolved)
				{
					Rectangle preWeekRect = preWeekArea.Rect;
					left = preWeekRect.Left;
					width += preWeekRect.Width;
				}

				return new Rectangle(left, top, width, height);
			}
		}

		#endregion Public Properties

		#region Internal Properties

		internal bool WeekHeadersVisibleResolved
		{
			get { return this.WeekHeaderDisplayStyleResolved != WeekHeaderDisplayStyle.None; }
		}

		internal static string MonthDayPatternShort
		{
			// Starts from the culture's short date pattern and runs it through the helpers that
			// strip the year portion and then literals at either end, giving a numeric
			// month-and-day pattern.
			get
			{
				DateTimeFormatInfo formatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
				string pattern = formatInfo.ShortDatePattern;

				UltraScheduleControlBase.StripYearPortionFromFormatString(ref pattern);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref pattern);

				return pattern;
			}
		}

		#endregion Internal Properties

		#region Week Header Text

		/// <summary>
		/// Chooses the first form that fits. That is the week number when configured; otherwise a
		/// range in the month-day pattern with abbreviated month names; then the same range in the
		/// short numeric pattern; and finally only the first date.
		/// </summary>
		internal string GetWeekHeaderText(Week week, Size availableSize)
		{
			if (week == null)
				return string.Empty;

			if (this.WeekHeaderDisplayStyleResolved == WeekHeaderDisplayStyle.WeekNumber)
				return week.WeekNumber.ToString();

			string format = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
			// Replacing MMMM with MMM turns full month names into abbreviations for the first
			// attempt.
			format = format.Replace("MMMM", "MMM");

			DateTime firstDate = week.FirstDate;
			DateTime lastDate = week.LastDate;
			DateTime measureDate = DATE_FOR_TEXT_MEASUREMENT;

			// The fit test measures a range built from the fixed sample date on both sides, not
			// the week's real dates, so every week gets the same format choice for a given size.
			string text = string.Format("{0} - {1}", measureDate.ToString(format), measureDate.ToString(format));
			// Measured with vertical orientation, matching how GetPreWeekAreaWidth measures
			// headers that are not week numbers.
			Size textSize = this.MeasureString(text, GENERIC_WEEK_HEADER_MEASUREMENT_TOKEN, System.Windows.Forms.Orientation.Vertical);

			if (textSize.Width <= availableSize.Width && textSize.Height <= availableSize.Height)
				return string.Format("{0} - {1}", firstDate.ToString(format), lastDate.ToString(format));

			format = MonthDayPatternShort;

			text = string.Format("{0} - {1}", measureDate.ToString(format), measureDate.ToString(format));
			textSize = this.MeasureString(text, GENERIC_WEEK_HEADER_MEASUREMENT_TOKEN, System.Windows.Forms.Orientation.Vertical);

			if (textSize.Width <= availableSize.Width && textSize.Height <= availableSize.Height)
				return string.Format("{0} - {1}", firstDate.ToString(format), lastDate.ToString(format));

			// Fallback when even the short range does not fit: only the first date in the short
			// pattern, returned without a further size check.
			return firstDate.ToString(format);
		}

		#endregion Week Header Text

		#region Hit Testing

		/// <summary>
		/// Returns the day at the specified point.
		/// </summary>
		public Day GetDayFromPoint(Point point)
		{
			return this.GetDayFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the day at the specified coordinates.
		/// </summary>
		public override Day GetDayFromPoint(int x, int y)
		{
			// Coordinates are client coordinates. Only day elements that are direct children of
			// week elements in the month area are considered.
			DayUIElement dayElement = this.GetDayUIElementFromPoint(x, y);
			if (dayElement != null)
				return dayElement.Day;

			return null;
		}

		internal override UIElement DateElementFromPoint(Point point)
		{
			return this.GetDayUIElementFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the week at the specified point.
		/// </summary>
		public Week GetWeekFromPoint(Point point)
		{
			return this.GetWeekFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the week at the specified coordinates.
		/// </summary>
		public override Week GetWeekFromPoint(int x, int y)
		{
			// A point inside a day gives that day's week. Otherwise a week number element in the
			// pre-week area gives the week of its first visible day, and anything else gives null.
			DayUIElement dayElement = this.GetDayUIElementFromPoint(x, y);
			if (dayElement != null)
				return this.CalendarInfo.GetWeek(dayElement.Date);

			WeekNumberUIElement weekNumberElement = this.GetWeekNumberUIElementFromPoint(x, y);
			if (weekNumberElement != null)
				return this.CalendarInfo.GetWeek(weekNumberElement.FirstVisibleDayInWeek);

			return null;
		}

		/// <summary>
		/// Returns the appointment at the specified point.
		/// </summary>
		public Appointment GetAppointmentFromPoint(Point point)
		{
			return this.GetAppointmentFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the appointment at the specified coordinates.
		/// </summary>
		public override Appointment GetAppointmentFromPoint(int x, int y)
		{
			// The element search already climbs to the enclosing appointment element, so a point
			// on an appointment's inner parts still resolves to the appointment.
			UIElement element = this.GetAppointmentUIElementFromPoint(x, y);

			if (element is SingleDayAppointmentUIElement)
				return ((SingleDayAppointmentUIElement)element).Appointment;

			if (element is MultiDayAppointmentUIElement)
				return ((MultiDayAppointmentUIElement)element).Appointment;

			return null;
		}

		/// <summary>
		/// Returns the holiday at the specified point.
		/// </summary>
		public Holiday GetHolidayFromPoint(Point point)
		{
			return this.GetHolidayFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the holiday at the specified coordinates.
		/// </summary>
		public override Holiday GetHolidayFromPoint(int x, int y)
		{
			UIElement element = this.GetHolidayUIElementFromPoint(x, y);

			if (element is SingleDayHolidayUIElement)
				return ((SingleDayHolidayUIElement)element).Holiday;

			if (element is MultiDayHolidayUIElement)
				return ((MultiDayHolidayUIElement)element).Holiday;

			return null;
		}

		/// <summary>
		/// Returns the note at the specified point.
		/// </summary>
		public Note GetNoteFromPoint(Point point)
		{
			return this.GetNoteFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the note at the specified coordinates.
		/// </summary>
		public override Note GetNoteFromPoint(int x, int y)
		{
			NoteUIElement noteElement = this.GetNoteUIElementFromPoint(x, y) as NoteUIElement;
			if (noteElement != null)
				return noteElement.Note;

			return null;
		}

		/// <summary>
		/// Returns the day of week at the specified point.
		/// </summary>
		public DayOfWeek GetDayOfWeekFromPoint(Point point)
		{
			return this.GetDayOfWeekFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the day of week at the specified coordinates.
		/// </summary>
		public override DayOfWeek GetDayOfWeekFromPoint(int x, int y)
		{
			DayUIElement dayElement = this.GetDayUIElementFromPoint(x, y);
			if (dayElement != null)
			{
				// The System.DayOfWeek of the date is cast directly to DayOfWeekEnum, which relies
				// on both enums numbering the weekdays the same way.
				DayOfWeekEnum dayOfWeek = (DayOfWeekEnum)dayElement.Date.DayOfWeek;
				return this.CalendarInfo.DaysOfWeek[dayOfWeek];
			}

			// Points on the header row resolve through the header element, so a position above the
			// grid still returns a day of week.
			DayOfWeekHeaderUIElement headerElement = this.GetDayOfWeekHeaderUIElementFromPoint(x, y);
			if (headerElement != null)
				return headerElement.DayOfWeek;

			return null;
		}

		/// <summary>
		/// Takes the deepest element at the point and returns it, or its nearest single-day or
		/// multi-day appointment ancestor. Returns null when no such element is found.
		/// </summary>
		private UIElement GetAppointmentUIElementFromPoint(int x, int y)
		{
			UIElement element = this.ControlUIElement.ElementFromPoint(new Point(x, y));
			if (element == null)
				return null;

			if (element is SingleDayAppointmentUIElement || element is MultiDayAppointmentUIElement)
				return element;

			for (UIElement parent = element.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is SingleDayAppointmentUIElement || parent is MultiDayAppointmentUIElement)
					return parent;
			}

			return null;
		}

		/// <summary>
		/// Same ancestor walk as for appointments, applied to single-day and multi-day holiday
		/// elements.
		/// </summary>
		private UIElement GetHolidayUIElementFromPoint(int x, int y)
		{
			UIElement element = this.ControlUIElement.ElementFromPoint(new Point(x, y));
			if (element == null)
				return null;

			if (element is SingleDayHolidayUIElement || element is MultiDayHolidayUIElement)
				return element;

			for (UIElement parent = element.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is SingleDayHolidayUIElement || parent is MultiDayHolidayUIElement)
					return parent;
			}

			return null;
		}

		/// <summary>
		/// Same ancestor walk, applied to note elements; notes have only one element type.
		/// </summary>
		private UIElement GetNoteUIElementFromPoint(int x, int y)
		{
			UIElement element = this.ControlUIElement.ElementFromPoint(new Point(x, y));
			if (element == null)
				return null;

			if (element is NoteUIElement)
				return element;

			for (UIElement parent = element.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is NoteUIElement)
					return parent;
			}

			return null;
		}

		/// <summary>
		/// Returns the appointment time element that contains the specified coordinates.
		/// </summary>
		protected override UIElement GetAppointmentTimeFromPoint(int x, int y)
		{
			// The walk starts at the hit element's parent, so only an ancestor of the hit element
			// can be returned.
			UIElement element = this.ControlUIElement.ElementFromPoint(new Point(x, y));
			if (element != null)
			{
				for (UIElement parent = element.Parent; parent != null; parent = parent.Parent)
				{
					if (parent is SingleDayAppointmentTimeRangeUIElement || parent is MultiDayAppointmentTimeUIElement)
						return parent;
				}
			}

			return null;
		}

		/// <summary>
		/// Searches two levels below the month area, from week elements to their day elements. The
		/// first day whose rectangle contains the point is returned.
		/// </summary>
		internal DayUIElement GetDayUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);

			// The point is passed to GetCalendarContainerElement, so the month area is looked up
			// in the container chosen for that position.
			MonthAreaUIElement monthArea = this.GetCalendarContainerElement(x, y).GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
			if (monthArea == null)
				return null;

			foreach (UIElement child in monthArea.ChildElements)
			{
				WeekUIElement weekElement = child as WeekUIElement;
				if (weekElement == null)
					continue;

				foreach (UIElement weekChild in weekElement.ChildElements)
				{
					DayUIElement dayElement = weekChild as DayUIElement;
					if (dayElement != null && dayElement.PointInElement(point, false))
						return dayElement;
				}
			}

			return null;
		}

		internal WeekNumberUIElement GetWeekNumberUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);

			// Searches only the direct WeekNumberUIElement children of the pre-week area found
			// under the root element.
			PreWeekAreaUIElement preWeekArea = this.mainElement.GetDescendant(typeof(PreWeekAreaUIElement)) as PreWeekAreaUIElement;
			if (preWeekArea == null)
				return null;

			foreach (UIElement child in preWeekArea.ChildElements)
			{
				WeekNumberUIElement weekNumberElement = child as WeekNumberUIElement;
				if (weekNumberElement != null && weekNumberElement.PointInElement(point))
					return weekNumberElement;
			}

			return null;
		}

		internal DayOfWeekHeaderUIElement GetDayOfWeekHeaderUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);

			// Searches only the direct header children of the day of week header area found under
			// the root element.
			DayOfWeekHeaderAreaUIElement headerArea = this.mainElement.GetDescendant(typeof(DayOfWeekHeaderAreaUIElement)) as DayOfWeekHeaderAreaUIElement;
			if (headerArea == null)
				return null;

			foreach (UIElement child in headerArea.ChildElements)
			{
				DayOfWeekHeaderUIElement headerElement = child as DayOfWeekHeaderUIElement;
				if (headerElement != null && headerElement.PointInElement(point))
					return headerElement;
			}

			return null;
		}

		#endregion Hit Testing

		#region Scrolling

		/// <summary>
		/// Scrolls the specified date into view.
		/// </summary>
		public void ScrollDayIntoView(DateTime date)
		{
			// Non-forcing overload: nothing happens when the day is already displayed.
			this.ScrollDayIntoView(date, false);
		}

		/// <summary>
		/// Scrolls the specified date into view, optionally making its week the first visible week.
		/// </summary>
		public void ScrollDayIntoView(DateTime date, bool firstVisibleWeek)
		{
			// Before the control is created, the scrollbar is initialized here so that
			// FirstScrollDate and the thumb value exist before scrolling.
			if (!this.Created)
				this.InitializeScrollbar();

			// If the date already has a day element and the caller did not ask for its week to
			// become the first row, nothing changes.
			DayUIElement dayElement = this.FindDayUIElement(date, true);
			if (dayElement != null && !firstVisibleWeek)
				return;

			// Dates outside the calendar's MinDate to MaxDate range are ignored.
			if (date < this.CalendarInfo.MinDate || date > this.CalendarInfo.MaxDate)
				return;

			// Finds the weekday that starts each row. Under compressed weekends, a Saturday or
			// Sunday start is replaced by the visible day after Sunday, as in
			// GetFirstVisibleDateInWeekFromDate.
			DayOfWeek firstDayOfWeek = this.GetFirstVisibleDay();
			if (firstDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || firstDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday)
			{
				if (this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed)
					firstDayOfWeek = this.GetNextVisibleDay(DayOfWeekEnum.Sunday);
			}

			DateTime weekStart = date;
			TimeSpan oneDay = new TimeSpan(1, 0, 0, 0, 0);
			// Walks back to the row start that contains the date. With Monday row starts, for
			// example, a Thursday steps back three days.
			for (int i = 0; i < 7; i++)
			{
				if ((int)weekStart.DayOfWeek == (int)firstDayOfWeek.DayOfTheWeek)
					break;

				weekStart = weekStart.Subtract(oneDay);
			}

			this.firstVisibleDay = this.GetFirstVisibleDayAsDateTime();

			// The week count is the day difference divided by 7 and rounded up, then negated when
			// the target is later. A row 14 days after the first visible day gives -14,
			// ceiling(-2) = -2, and then 2 weeks forward; a row 21 days before gives 3 weeks
			// backward.
			TimeSpan difference = this.firstVisibleDay.Subtract(weekStart);
			double weeks = Math.Ceiling(difference.Days / 7d);

			if (weekStart > this.firstVisibleDay)
				weeks *= -1d;

			if (weeks == 0d)
				return;

			// ThumbPosition is passed as the event type, and fireEvents is true, so BeforeScroll
			// handlers can cancel this programmatic scroll.
			this.ScrollControl((int)weeks, weekStart < this.firstVisibleDay, ScrollEventType.ThumbPosition, true);

			// The element that holds the weeks, either the owner area or the month area, is then
			// dirtied with invalidation.
			if (this.IsAppointmentGroupingInEffect)
			{
				OwnerAreaUIElement ownerArea = this.ControlUIElement.GetDescendant(typeof(OwnerAreaUIElement)) as OwnerAreaUIElement;
				if (ownerArea != null)
					ownerArea.DirtyChildElements(true);
			}
			else
			{
				MonthAreaUIElement monthArea = this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
				if (monthArea != null)
					monthArea.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Initializes the vertical scrollbar.
		/// </summary>
		protected override void InitializeScrollbar()
		{
			// The scrollbar is a fixed window of weeks around FirstScrollDate. With Maximum 109
			// and Minimum 0, the thumb starts at the middle value 54, and each unit above or below
			// the middle stands for one week later or earlier.
			this.VerticalScrollBar.SmallChange = this.ScrollChangeSmall;
			this.VerticalScrollBar.LargeChange = this.ScrollChangeLarge;
			this.VerticalScrollBar.Maximum = 109;
			this.VerticalScrollBar.Minimum = 0;
			this.VerticalScrollBar.Value = (this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum) / 2;
			// lastScrollValue is the value OnScrollValueChanged restores when a scroll is
			// canceled.
			this.lastScrollValue = this.VerticalScrollBar.Value;

			// A scrollDate still at its default marks the first initialization. FirstScrollDate is
			// seeded once from the current first visible day, and later calls keep it.
			if (this.scrollDate.Year == 1 && this.scrollDate.Month == 1 && this.scrollDate.Day == 1)
			{
				this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
				this.scrollDate = this.FirstScrollDate;
			}
		}

		/// <summary>
		/// Returns whether the week containing the specified date may be scrolled to.
		/// </summary>
		protected override bool IsScrollDateWithinRange(DateTime date, bool backward)
		{
			// Compares row starts rather than dates. A target row that contains MinDate or MaxDate
			// is therefore still reachable even though its first day lies outside the range.
			DateTime weekStart = this.GetFirstVisibleDateInWeekFromDate(date);

			if (backward)
				return weekStart >= this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MinDate);

			return weekStart <= this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MaxDate);
		}

		/// <summary>
		/// Returns the first visible date of the week that contains the specified date.
		/// </summary>
		protected internal override DateTime GetFirstVisibleDateInWeekFromDate(DateTime date)
		{
			// Returns the latest date on or before the given one that falls on the row's starting
			// weekday. The time of day is kept.
			DayOfWeek firstDayOfWeek = this.GetFirstVisibleDay();
			if (firstDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || firstDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday)
			{
				if (this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed)
					firstDayOfWeek = this.GetNextVisibleDay(DayOfWeekEnum.Sunday);
			}

			TimeSpan oneDay = new TimeSpan(1, 0, 0, 0, 0);
			// Walks back one day at a time for at most seven steps. With Sunday row starts, for
			// example, a Wednesday moves back three days.
			for (int i = 0; i < 7; i++)
			{
				if ((int)date.DayOfWeek == (int)firstDayOfWeek.DayOfTheWeek)
					break;

				date = date.Subtract(oneDay);
			}

			return date;
		}

		/// <summary>
		/// Scrolls the control by the specified number of weeks.
		/// </summary>
		protected internal override bool ScrollControl(int numberOfWeeks, bool backward, ScrollEventType scrollEventType, bool fireEvents)
		{
			// An open editor is closed with changes saved first. If it stays in edit mode, the
			// scroll is abandoned.
			if (this.EditorInfoProvider.IsInEditMode)
			{
				this.EditorInfoProvider.ExitEditMode(false, true);
				if (this.EditorInfoProvider.IsInEditMode)
					return false;
			}

			int previousValue = this.VerticalScrollBar.Value;
			// Weeks become days: 3 weeks forward moves the first visible day 21 days later.
			int days = numberOfWeeks * 7;

			DateTime newFirstDate;
			if (!backward)
				newFirstDate = this.firstVisibleDay.AddDays(days);
			else
				newFirstDate = this.firstVisibleDay.Subtract(TimeSpan.FromDays(days));

			// An out-of-range target sets scrollActionCanceled, so OnScrollValueChanged puts the
			// thumb back to lastScrollValue.
			if (!this.IsScrollDateWithinRange(newFirstDate, backward))
			{
				this.scrollActionCanceled = true;
				return false;
			}

			// BeforeScroll is raised only after the range check and only when fireEvents is true.
			// OnInternalScroll passes false because it raises its own scroll events.
			if (fireEvents)
			{
				BeforeScrollEventArgs beforeArgs = new BeforeScrollEventArgs(this, scrollEventType);
				this.OnBeforeScroll(beforeArgs);

				if (beforeArgs.Cancel)
					return false;
			}

			// Moves the thumb by the week count, clamped to the scrollbar range; for example,
			// value 54 forward 3 gives 57, and value 107 forward 5 clamps to 109. A new date at or
			// before GetEarliestThumbDate puts the thumb at Minimum.
			if (!backward)
			{
				if (newFirstDate <= this.GetEarliestThumbDate())
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;
				else if (this.VerticalScrollBar.Value + numberOfWeeks <= this.VerticalScrollBar.Maximum)
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Value + numberOfWeeks;
				else
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
			}
			else
			{
				// Backward mirror: a new date at or after GetLatestThumbDate puts the thumb at
				// Maximum. Otherwise the value goes down by the week count, clamped at Minimum.
				if (newFirstDate >= this.GetLatestThumbDate())
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Maximum;
				else if (this.VerticalScrollBar.Value - numberOfWeeks >= this.VerticalScrollBar.Minimum)
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Value - numberOfWeeks;
				else
					this.VerticalScrollBar.Value = this.VerticalScrollBar.Minimum;
			}

			// Stores the value from before this scroll so that a later cancel can restore it. It
			// then commits the new first date, which also clears the recalculation flag.
			this.lastScrollValue = previousValue;
			this.InternalSetFirstVisibleDay(newFirstDate);
			this.ControlUIElement.DirtyChildElements(true);

			if (fireEvents)
				this.OnAfterScroll(new AfterScrollEventArgs(this, scrollEventType));

			return true;
		}

		/// <summary>
		/// Inverse of the thumb-to-date mapping: the whole-week offset from FirstScrollDate is
		/// added to the middle and clamped. For example, 70 days later gives 54 + 10 = 64, and 10
		/// days later gives only 1 week. A zero-day offset leaves the thumb unchanged.
		/// </summary>
		private void SetThumbPositionFromDate(DateTime firstVisibleDate)
		{
			TimeSpan offset = firstVisibleDate.Subtract(this.FirstScrollDate);
			int middle = (this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum) / 2;
			int weeks = offset.Days / 7;

			if (offset.Days > 0)
			{
				this.VerticalScrollBar.Value = Math.Min(middle + weeks, this.VerticalScrollBar.Maximum);
				return;
			}

			if (offset.Days < 0)
				this.VerticalScrollBar.Value = Math.Max(middle + weeks, this.VerticalScrollBar.Minimum);
		}

		/// <summary>
		/// Updates the scroll tip when the scrollbar value changes.
		/// </summary>
		protected override void OnScrollValueChanged()
		{
			// A canceled scroll snaps the thumb back to lastScrollValue and clears the flag
			// instead of updating the scroll tip.
			if (this.scrollActionCanceled)
			{
				this.VerticalScrollBar.Value = this.lastScrollValue;
				this.scrollActionCanceled = false;
				return;
			}

			// Maps the thumb value to a date: each unit away from the middle is seven days from
			// FirstScrollDate. For example, value 50 is 4 units below 54, so the tip shows the
			// date 28 days earlier.
			DateTime thumbDate = this.FirstScrollDate;
			int middle = (this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum) / 2;
			int weeks = Math.Abs(this.VerticalScrollBar.Value - middle);

			if (this.VerticalScrollBar.Value > middle)
				thumbDate = thumbDate.AddDays(weeks * 7);
			else if (this.VerticalScrollBar.Value < middle)
				thumbDate = thumbDate.Subtract(TimeSpan.FromDays(weeks * 7));

			// If formatting with the short date pattern "d" throws, the tip falls back to the
			// default DateTime text.
			try
			{
				this.scrollTip.ToolTipText = thumbDate.ToString("d");
			}
			catch
			{
				this.scrollTip.ToolTipText = thumbDate.ToString();
			}
		}

		/// <summary>
		/// Handles a scroll of the vertical scrollbar.
		/// </summary>
		protected override void OnInternalScroll(System.Windows.Forms.ScrollEventArgs args)
		{
			// Every scroll type except EndScroll raises BeforeScroll first. A cancel records
			// scrollActionCanceled so that OnScrollValueChanged restores the thumb, and nothing
			// else happens.
			if (args.Type != ScrollEventType.EndScroll)
			{
				BeforeScrollEventArgs beforeArgs = new BeforeScrollEventArgs(this, args.Type);
				this.OnBeforeScroll(beforeArgs);

				if (beforeArgs.Cancel)
				{
					this.scrollActionCanceled = true;
					return;
				}

				this.scrollActionCanceled = false;
			}

			// The first switch turns the scroll type into a week count and direction and handles
			// thumb dragging and release itself. The second switch performs the move for the
			// remaining types.
			int weeks = 0;
			bool backward = false;

			switch (args.Type)
			{
				// For First and Last, the count computed here is replaced in the second switch by
				// a count derived from dates; only the direction set here is used.
				case ScrollEventType.First:
					weeks = this.VerticalScrollBar.Value - this.VerticalScrollBar.Minimum;
					backward = true;
					break;

				case ScrollEventType.Last:
					weeks = this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Value;
					backward = false;
					break;

				case ScrollEventType.SmallIncrement:
					weeks = this.ScrollChangeSmall;
					backward = false;
					break;

				case ScrollEventType.SmallDecrement:
					weeks = this.ScrollChangeSmall;
					backward = true;
					break;

				case ScrollEventType.LargeDecrement:
					weeks = this.ScrollChangeLarge;
					backward = true;
					break;

				case ScrollEventType.LargeIncrement:
					weeks = this.ScrollChangeLarge;
					backward = false;
					break;

				case ScrollEventType.ThumbPosition:
				{
					// Releasing the thumb converts its value to a date the same way
					// OnScrollValueChanged does. A date inside the calendar range becomes the
					// first visible day directly, without being moved to a row start.
					DateTime thumbDate = this.FirstScrollDate;
					int middle = (this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum) / 2;
					int offset = Math.Abs(this.VerticalScrollBar.Value - middle);

					if (this.VerticalScrollBar.Value > middle)
						thumbDate = thumbDate.AddDays(offset * 7);
					else if (this.VerticalScrollBar.Value < middle)
						thumbDate = thumbDate.Subtract(TimeSpan.FromDays(offset * 7));

					if (thumbDate >= this.CalendarInfo.MinDate && thumbDate <= this.CalendarInfo.MaxDate)
					{
						this.InternalSetFirstVisibleDay(thumbDate);
						this.recalcFirstVisibleDay = false;
						this.ControlUIElement.DirtyChildElements(true);
					}
					else
					{
						// Outside the range, the first visible day moves to the row containing
						// MaxDate or MinDate. The thumb is re-derived from that date, and
						// args.NewValue is overwritten so the scrollbar takes the corrected value.
						DateTime newFirstDate = DateTime.Today;

						if (thumbDate > this.CalendarInfo.MaxDate)
							newFirstDate = this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MaxDate);

						if (thumbDate < this.CalendarInfo.MinDate)
							newFirstDate = this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MinDate);

						this.InternalSetFirstVisibleDay(newFirstDate);
						this.SetThumbPositionFromDate(newFirstDate);
						args.NewValue = this.VerticalScrollBar.Value;
						this.mainElement.DirtyChildElements();
					}
					break;
				}

				case ScrollEventType.ThumbTrack:
				{
					// While the thumb is dragged only the tip changes; the grid moves when
					// ThumbPosition arrives.
					DateTime thumbDate = this.FirstScrollDate;
					int middle = (this.VerticalScrollBar.Maximum - this.VerticalScrollBar.Minimum) / 2;
					int offset = Math.Abs(this.VerticalScrollBar.Value - middle);

					if (this.VerticalScrollBar.Value > middle)
						thumbDate = thumbDate.AddDays(offset * 7);
					else if (this.VerticalScrollBar.Value < middle)
						thumbDate = thumbDate.Subtract(TimeSpan.FromDays(offset * 7));

					this.scrollTip.ToolTipText = thumbDate.ToString("d");

					Point tipLocation = Cursor.Position;
					// Cursor.Position is in screen coordinates. The tip is placed 100 pixels left
					// of the cursor unless the cursor is within 100 pixels of the left edge.
					if (tipLocation.X > 100)
						tipLocation.X = tipLocation.X - 100;

					this.scrollTip.BackColor = SystemColors.Info;

					// Dates outside the calendar range are shown in gray, because releasing there
					// moves the grid to the nearest range boundary instead.
					if (thumbDate < this.CalendarInfo.MinDate || thumbDate > this.CalendarInfo.MaxDate)
						this.scrollTip.ForeColor = SystemColors.GrayText;
					else
						this.scrollTip.ForeColor = SystemColors.InfoText;

					// Show is called only on the first ThumbTrack of a drag; later track events
					// just update the text and colors.
					if (!this.isDraggingScrollThumb)
						this.scrollTip.Show(tipLocation);

					this.isDraggingScrollThumb = true;
					break;
				}

				case ScrollEventType.EndScroll:
					// EndScroll hides the tip only when a drag was in progress.
					if (this.isDraggingScrollThumb)
					{
						this.scrollTip.Hide();
						this.isDraggingScrollThumb = false;
					}
					break;
			}

			switch (args.Type)
			{
				case ScrollEventType.First:
				case ScrollEventType.Last:
				{
					DateTime currentFirstDate = this.GetFirstVisibleDayAsDateTime();
					DateTime targetDate = default(DateTime);
					TimeSpan span = default(TimeSpan);

					// First targets the later of GetEarliestThumbDate and MinDate, moved to its
					// row start, and measures back from the current first date. Last targets the
					// earlier of GetLatestThumbDate and MaxDate in the same way.
					if (args.Type == ScrollEventType.First)
					{
						targetDate = this.GetEarliestThumbDate();
						if (targetDate < this.CalendarInfo.MinDate)
							targetDate = this.CalendarInfo.MinDate;

						targetDate = this.GetFirstVisibleDateInWeekFromDate(targetDate);
						span = currentFirstDate.Subtract(targetDate);
					}

					if (args.Type == ScrollEventType.Last)
					{
						targetDate = this.GetLatestThumbDate();
						if (targetDate > this.CalendarInfo.MaxDate)
							targetDate = this.CalendarInfo.MaxDate;

						targetDate = this.GetFirstVisibleDateInWeekFromDate(targetDate);
						span = targetDate.Subtract(currentFirstDate);
					}

					// Integer division keeps whole weeks only; a 20-day span gives 2 weeks.
					weeks = span.Days / 7;
					// fireEvents is false because this method raises BeforeScroll and AfterScroll
					// itself.
					this.ScrollControl(weeks, backward, args.Type, false);
					break;
				}

				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
					this.ScrollControl(weeks, backward, args.Type, false);
					break;
			}

			// scrollActionCanceled can still be true here when ScrollControl rejected an
			// out-of-range target. In that case AfterScroll is skipped, the flag is cleared, and
			// args.NewValue keeps the scrollbar's current value.
			if (!this.scrollActionCanceled && args.Type != ScrollEventType.EndScroll)
			{
				this.OnAfterScroll(new AfterScrollEventArgs(this, args.Type));
				return;
			}

			this.scrollActionCanceled = false;
			args.NewValue = this.VerticalScrollBar.Value;
		}

		#endregion Scrolling

		#region Events

		/// <summary>
		/// Occurs when a day of week header is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_DayOfWeekHeaderClicked")]
		public event DayOfWeekHeaderClickedEventHandler DayOfWeekHeaderClicked
		{
			// Handlers are stored in the component's Events list under the static key, so no
			// per-event field is needed.
			add { this.Events.AddHandler(EVENT_DAYOFWEEKHEADERCLICKED, value); }
			remove { this.Events.RemoveHandler(EVENT_DAYOFWEEKHEADERCLICKED, value); }
		}

		/// <summary>
		/// Occurs after an action has been performed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_AfterPerformAction")]
		public event AfterMonthViewSinglePerformActionEventHandler AfterPerformAction
		{
			add { this.Events.AddHandler(EVENT_AFTERPERFORMACTION, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERPERFORMACTION, value); }
		}

		/// <summary>
		/// Occurs before an action is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_BeforePerformAction")]
		public event BeforeMonthViewSinglePerformActionEventHandler BeforePerformAction
		{
			add { this.Events.AddHandler(EVENT_BEFOREPERFORMACTION, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREPERFORMACTION, value); }
		}

		/// <summary>
		/// Occurs when a week header is clicked.
		/// </summary>
		[LocalizedDescription("UltraMonthViewSingle_E_WeekHeaderClicked")]
		public event WeekHeaderClickedEventHandler WeekHeaderClicked
		{
			add { this.Events.AddHandler(EVENT_WEEKHEADERCLICKED, value); }
			remove { this.Events.RemoveHandler(EVENT_WEEKHEADERCLICKED, value); }
		}

		/// <summary>
		/// Raises the DayOfWeekHeaderClicked event.
		/// </summary>
		protected internal virtual void OnDayOfWeekHeaderClicked(DayOfWeekHeaderClickedEventArgs e)
		{
			// Nothing is raised without handlers or when the event manager does not allow the
			// event. The in-progress count is decremented in finally, so it stays balanced even if
			// a handler throws.
			DayOfWeekHeaderClickedEventHandler handler = (DayOfWeekHeaderClickedEventHandler)this.Events[EVENT_DAYOFWEEKHEADERCLICKED];
			if (handler == null)
				return;

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked);
			}
		}

		/// <summary>
		/// Raises the WeekHeaderClicked event.
		/// </summary>
		protected internal virtual void OnWeekHeaderClicked(WeekHeaderClickedEventArgs e)
		{
			// Same guarded pattern as OnDayOfWeekHeaderClicked: check handlers and the event
			// manager, then count the event as in progress around the call.
			WeekHeaderClickedEventHandler handler = (WeekHeaderClickedEventHandler)this.Events[EVENT_WEEKHEADERCLICKED];
			if (handler == null)
				return;

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.WeekHeaderClicked))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.WeekHeaderClicked);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.WeekHeaderClicked);
			}
		}

		/// <summary>
		/// Raises the AfterPerformAction event.
		/// </summary>
		protected virtual void OnAfterPerformAction(AfterMonthViewSinglePerformActionEventArgs e)
		{
			// Unlike the click events, a null argument throws before handlers are looked up.
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			AfterMonthViewSinglePerformActionEventHandler handler = (AfterMonthViewSinglePerformActionEventHandler)this.Events[EVENT_AFTERPERFORMACTION];
			if (handler == null)
				return;

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.AfterPerformAction))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction);
			}
		}

		/// <summary>
		/// Raises the BeforePerformAction event.
		/// </summary>
		protected virtual void OnBeforePerformAction(BeforeMonthViewSinglePerformActionEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			// Raised by PerformAction before the action runs. A handler that sets Cancel on these
			// arguments stops the action.
			BeforeMonthViewSinglePerformActionEventHandler handler = (BeforeMonthViewSinglePerformActionEventHandler)this.Events[EVENT_BEFOREPERFORMACTION];
			if (handler == null)
				return;

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.BeforePerformAction))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction);
			try
			{
				handler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction);
			}
		}

		#endregion Events

		#region UI Element Lookup

		/// <summary>
		/// Reads the last day from the built element tree. Week elements are scanned from the last
		/// one backwards, and the date of the last day element in the first week that has one is
		/// returned.
		/// </summary>
		internal override DateTime GetLastVisibleDayAsDateTime()
		{
			// Without a built tree, the first visible day is returned instead.
			if (this.ControlUIElement == null)
				return this.GetFirstVisibleDayAsDateTime();

			MonthAreaUIElement monthArea = this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
			if (monthArea == null)
				return this.GetFirstVisibleDayAsDateTime();

			for (int i = monthArea.ChildElements.Count - 1; i >= 0; i--)
			{
				WeekUIElement weekElement = monthArea.ChildElements[i] as WeekUIElement;
				if (weekElement == null)
					continue;

				for (int j = weekElement.ChildElements.Count - 1; j >= 0; j--)
				{
					DayUIElement dayElement = weekElement.ChildElements[j] as DayUIElement;
					if (dayElement != null)
						return dayElement.Date;
				}
			}

			return this.GetFirstVisibleDayAsDateTime();
		}

		/// <summary>
		/// Returns the UI element that displays the specified appointment.
		/// </summary>
		protected override UIElement GetUIElementFromAppointment(Appointment appointment)
		{
			// Checks each week's direct children for a multi-day element and each day element's
			// children for a single-day element. The first match is returned, so only one piece of
			// an appointment spanning several weeks is found.
			MonthAreaUIElement monthArea = this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
			if (monthArea == null)
				return null;

			foreach (UIElement child in monthArea.ChildElements)
			{
				WeekUIElement weekElement = child as WeekUIElement;
				if (weekElement == null)
					continue;

				foreach (UIElement weekChild in weekElement.ChildElements)
				{
					MultiDayAppointmentUIElement multiDayElement = weekChild as MultiDayAppointmentUIElement;
					if (multiDayElement != null && multiDayElement.Appointment == appointment)
						return weekChild;

					DayUIElement dayElement = weekChild as DayUIElement;
					if (dayElement == null)
						continue;

					foreach (UIElement dayChild in dayElement.ChildElements)
					{
						SingleDayAppointmentUIElement singleDayElement = dayChild as SingleDayAppointmentUIElement;
						if (singleDayElement != null && singleDayElement.Appointment == appointment)
							return dayChild;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the UI element that displays the specified holiday.
		/// </summary>
		protected override UIElement GetUIElementFromHoliday(Holiday holiday)
		{
			// Same search as for appointments, comparing multi-day and single-day holiday elements
			// by their Holiday.
			MonthAreaUIElement monthArea = this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
			if (monthArea == null)
				return null;

			foreach (UIElement child in monthArea.ChildElements)
			{
				WeekUIElement weekElement = child as WeekUIElement;
				if (weekElement == null)
					continue;

				foreach (UIElement weekChild in weekElement.ChildElements)
				{
					MultiDayHolidayUIElement multiDayElement = weekChild as MultiDayHolidayUIElement;
					if (multiDayElement != null && multiDayElement.Holiday == holiday)
						return weekChild;

					DayUIElement dayElement = weekChild as DayUIElement;
					if (dayElement == null)
						continue;

					foreach (UIElement dayChild in dayElement.ChildElements)
					{
						SingleDayHolidayUIElement singleDayElement = dayChild as SingleDayHolidayUIElement;
						if (singleDayElement != null && singleDayElement.Holiday == holiday)
							return dayChild;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the UI element that displays the specified note.
		/// </summary>
		protected override UIElement GetUIElementFromNote(Note note)
		{
			// Notes are looked for only inside day elements, so there is no multi-day check.
			MonthAreaUIElement monthArea = this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
			if (monthArea == null)
				return null;

			foreach (UIElement child in monthArea.ChildElements)
			{
				WeekUIElement weekElement = child as WeekUIElement;
				if (weekElement == null)
					continue;

				foreach (UIElement weekChild in weekElement.ChildElements)
				{
					DayUIElement dayElement = weekChild as DayUIElement;
					if (dayElement == null)
						continue;

					foreach (UIElement dayChild in dayElement.ChildElements)
					{
						NoteUIElement noteElement = dayChild as NoteUIElement;
						if (noteElement != null && noteElement.Note == note)
							return dayChild;
					}
				}
			}

			return null;
		}

		internal DayUIElement FindDayUIElement(DateTime date)
		{
			return this.FindDayUIElement(date, false);
		}

		internal DayUIElement FindDayUIElement(DateTime date, bool verifyUIElements)
		{
			if (this.ControlUIElement == null)
				return null;

			// Looks the Day object up in the calendar info and matches the day element by that
			// object as context.
			Day day = this.CalendarInfo.GetDay(date, true);

			// When verification is requested and the control is not visible, the container's child
			// elements are verified first, so the lookup sees current elements.
			if (verifyUIElements && !this.Visible)
				this.GetCalendarContainerElement().VerifyChildElements();

			return this.GetCalendarContainerElement().GetDescendant(typeof(DayUIElement), day) as DayUIElement;
		}

		#endregion UI Element Lookup

		#region ShouldSerialize/Reset

		/// <summary>
		/// Returns whether BorderStyleDayOfWeekHeader differs from its default value.
		/// </summary>
		protected bool ShouldSerializeBorderStyleDayOfWeekHeader()
		{
			// Each ShouldSerialize method tells the designer to persist its property only when the
			// field differs from the matching default constant.
			return this.borderStyleDayOfWeekHeader != defaultBorderStyleDayOfWeekHeader;
		}

		/// <summary>
		/// Returns whether BorderStyleWeekNumber differs from its default value.
		/// </summary>
		protected bool ShouldSerializeBorderStyleWeekNumber()
		{
			return this.borderStyleWeekNumber != defaultBorderStyleWeekNumber;
		}

		/// <summary>
		/// Returns whether YearDisplayStyle differs from its default value.
		/// </summary>
		protected bool ShouldSerializeYearDisplayStyle()
		{
			return this.yearDisplayStyle != defaultYearDisplayStyle;
		}

		/// <summary>
		/// Returns whether DayOfWeekHeaderDisplayStyle differs from its default value.
		/// </summary>
		protected bool ShouldSerializeDayOfWeekHeaderDisplayStyle()
		{
			return this.dayOfWeekHeaderDisplayStyle != defaultDayOfWeekHeaderDisplayStyle;
		}

		/// <summary>
		/// Returns whether DayOfWeekHeadersVisible differs from its default value.
		/// </summary>
		protected bool ShouldSerializeDayOfWeekHeadersVisible()
		{
			return this.dayOfWeekHeadersVisible != defaultDayOfWeekHeadersVisible;
		}

		/// <summary>
		/// Returns whether ScrollChangeLarge differs from its default value.
		/// </summary>
		protected bool ShouldSerializeScrollChangeLarge()
		{
			return this.scrollChangeLarge != defaultScrollChangeLarge;
		}

		/// <summary>
		/// Returns whether VisibleWeeks differs from its default value.
		/// </summary>
		protected bool ShouldSerializeVisibleWeeks()
		{
			return this.visibleWeeks != defaultVisibleWeeks;
		}

		/// <summary>
		/// Resets BorderStyleDayOfWeekHeader to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleDayOfWeekHeader()
		{
			// Each Reset method writes its field directly, which skips the setter's validation and
			// change check, and then dirties the root element without invalidating.
			this.borderStyleDayOfWeekHeader = defaultBorderStyleDayOfWeekHeader;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets BorderStyleWeekNumber to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleWeekNumber()
		{
			this.borderStyleWeekNumber = defaultBorderStyleWeekNumber;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets YearDisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYearDisplayStyle()
		{
			this.yearDisplayStyle = defaultYearDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets DayOfWeekHeaderDisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayOfWeekHeaderDisplayStyle()
		{
			this.dayOfWeekHeaderDisplayStyle = defaultDayOfWeekHeaderDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets DayOfWeekHeadersVisible to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayOfWeekHeadersVisible()
		{
			this.dayOfWeekHeadersVisible = defaultDayOfWeekHeadersVisible;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets ScrollChangeLarge to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollChangeLarge()
		{
			this.scrollChangeLarge = defaultScrollChangeLarge;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets VisibleWeeks to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisibleWeeks()
		{
			this.visibleWeeks = defaultVisibleWeeks;
			this.mainElement.DirtyChildElements();
		}

		#endregion ShouldSerialize/Reset

		#region Appearance Resolution

		/// <summary>
		/// Resolves the appearance of a day of week header.
		/// </summary>
		protected internal override void ResolveDayOfWeekHeaderAppearance(ref DayOfWeek dayOfWeek, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
			// Builds defaults for the current view style and passes them to the calendar look's
			// resolver together with appData and the requested flags. The remaining font settings
			// are resolved afterwards.
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;

			AppearanceData defaults = new AppearanceData();
			defaults.ForeColor = SystemColors.ControlText;
			defaults.TextHAlign = HAlign.Center;
			defaults.TextVAlign = VAlign.Middle;
			defaults.BorderColor = Color.Black;
			// Borders default to black with transparent alpha, so no border color shows unless a
			// look setting supplies one.
			defaults.BorderAlpha = Alpha.Transparent;

			if (isVisualStudio2005)
			{
				defaults.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
				defaults.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
			}
			else if (isOffice2007)
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;
				// With an owner, the owner's resolved color scheme supplies the fore and border
				// colors. Without one, the default scheme's control colors are used.
				Outlook2007ColorScheme ownerScheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;
				Outlook2007ColorScheme defaultScheme = schemes.DefaultScheme;

				defaults.ForeColor = owner != null ? ownerScheme.OwnerForeColor : defaultScheme.ControlForeColor;
				defaults.BorderColor = owner != null ? ownerScheme.OwnerForeColor : defaultScheme.ControlBorderColor;
				defaults.BackColor = Color.Transparent;
			}
			else
			{
				defaults.BackColor = SystemColors.ControlLight;
			}

			// The calendar look is consulted only for a non-null weekday whose value is below 7;
			// otherwise only the remaining font settings are resolved.
			if (calendarLook != null && dayOfWeek != null && (int)dayOfWeek.DayOfTheWeek < 7)
				calendarLook.ResolveDayOfWeekHeaderAppearance(this.ScheduleControlRole, dayOfWeek.DayOfTheWeek, ref appData, ref requestedProps, ref defaults);

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		/// <summary>
		/// Resolves the appearance of a day.
		/// </summary>
		protected internal override void ResolveDayAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;
			bool isOffice2003 = viewStyle == ViewStyle.Office2003;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;
			// Alternate months follow month parity relative to today (see IsDayInAlternateMonth).
			// Selection affects the default back color only under Office2007.
			bool isAlternateMonth = this.IsDayInAlternateMonth(date);
			bool isSelected = isOffice2007 ? this.IsDateSelected(date) : false;
			bool isToday = date.Date == DateTime.Today;

			AppearanceData defaults = new AppearanceData();
			defaults.BorderColor = SystemColors.ControlText;
			defaults.BorderAlpha = Alpha.Transparent;
			defaults.ForeColor = SystemColors.ControlText;
			defaults.TextHAlign = HAlign.Right;
			defaults.TextVAlign = VAlign.Middle;

			if (isOffice2003)
			{
				defaults.BackColor = isAlternateMonth ? Outlook2003Colors.NonWorkingHourTimeSlotBackColor : Outlook2003Colors.WorkingHourTimeSlotBackColor;
			}
			else if (isVisualStudio2005)
			{
				defaults.BackColor = isAlternateMonth ? VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark : VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;
			}
			else if (isOffice2007)
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;
				Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;

				// Office2007 back color priority is selected, then alternate month, then the plain
				// day color. Today's cell gets the current-day border color on both border color
				// slots.
				defaults.BackColor = isSelected ? scheme.SelectedDayBackColorMonthViewSingle : isAlternateMonth ? scheme.AlternateMonthDayBackColor : scheme.DayBackColor;
				defaults.BorderColor = isToday ? scheme.CurrentDayBorderColor : scheme.DayBorderColor;
				defaults.BorderColor2 = defaults.BorderColor;
			}
			else
			{
				defaults.BackColor = isAlternateMonth ? SystemColors.ControlLight : SystemColors.Window;
			}

			calendarLook.ResolveDayAppearance(this.ScheduleControlRole, date, ref appData, ref requestedProps, isSelected, this.IsDayActive(date), false, isAlternateMonth, this.CalendarInfo, ref defaults, owner);

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);

			// Font and fore color are removed from requestedProps after resolution, so no later
			// step resolves them for the day cell.
			requestedProps &= ~(AppearancePropFlags.FontData | AppearancePropFlags.ForeColor);
		}

		/// <summary>
		/// Resolves the appearance of a day header.
		/// </summary>
		protected internal override void ResolveDayHeaderAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner, bool isHotTracking)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;
			bool isOffice2003 = viewStyle == ViewStyle.Office2003;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;
			bool isAlternateMonth = this.IsDayInAlternateMonth(date);
			bool isToday = date.Date == DateTime.Today;

			AppearanceData defaults = new AppearanceData();
			defaults.BorderColor = SystemColors.ControlText;
			defaults.BorderAlpha = Alpha.Transparent;
			defaults.TextHAlign = HAlign.Right;
			defaults.TextVAlign = VAlign.Middle;
			defaults.ImageHAlign = HAlign.Left;
			defaults.ImageVAlign = VAlign.Middle;
			defaults.BackColor = Color.Transparent;
			defaults.ForeColor = SystemColors.ControlText;

			// In the VisualStudio2005 and Office2003 styles, only today's header gets a vertical
			// gradient whose second color depends on whether themes are active. Other headers are
			// transparent.
			if (isOffice2003 || isVisualStudio2005)
			{
				if (isToday)
				{
					if (isOffice2003)
						defaults.BackColor = isAlternateMonth ? Outlook2003Colors.NonWorkingHourTimeSlotBackColor : Outlook2003Colors.WorkingHourTimeSlotBackColor;
					else
						defaults.BackColor = isAlternateMonth ? VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark : VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;

					if (this.ThemesActive)
					{
						if (isOffice2003)
							defaults.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2(defaults.BackColor);
						else
							defaults.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
					}
					else
					{
						defaults.BackColor2 = SystemColors.Control;
					}

					defaults.BackGradientStyle = GradientStyle.Vertical;
				}
				else
				{
					defaults.BackColor = Color.Transparent;
				}
			}
			else if (isOffice2007)
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;
				Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;

				// Office2007 header defaults come from the shared draw utility, based on the
				// scheme, the today flag and the hot-tracking state.
				ScheduleDrawUtility.SetDayHeaderAppearancePropertyDefaultValuesOffice2007(scheme, isToday, isHotTracking, ref defaults);
			}

			this.CalendarLook.ResolveDayHeaderAppearance(this.ScheduleControlRole, date, ref appData, ref requestedProps, false, this.IsDayActive(date), isAlternateMonth, isHotTracking, this.CalendarInfo, ref defaults);

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		internal void ResolveSelectedDayAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// Resolves a day with the selected flag set and without supplying any view-style
			// defaults.
			this.CalendarLook.ResolveDayAppearance(this.ScheduleControlRole, date, ref appData, ref requestedProps, true, this.IsDayActive(date), false, this.IsDayInAlternateMonth(date), this.CalendarInfo);
		}

		/// <summary>
		/// Resolves the appearance of a selected day header.
		/// </summary>
		protected internal override void ResolveSelectedDayHeaderAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			ViewStyle viewStyle = this.ViewStyleResolved;

			// Under Office2007 a selected header resolves as an ordinary header with no owner and
			// no hot tracking.
			if (viewStyle == ViewStyle.Office2007)
			{
				this.ResolveDayHeaderAppearance(date, ref appData, ref requestedProps, null, false);
				return;
			}

			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;
			bool isOffice2003 = viewStyle == ViewStyle.Office2003;
			bool isStandard = viewStyle == ViewStyle.Standard;
			bool isAlternateMonth = this.IsDayInAlternateMonth(date);

			AppearanceData defaults = new AppearanceData();
			defaults.ImageHAlign = HAlign.Left;
			defaults.ImageVAlign = VAlign.Middle;

			bool showSelection = !this.HideSelection;

			// With HideSelection set, the header default is transparent and false is passed to the
			// look as the selected flag.
			if (!showSelection)
			{
				defaults.BackColor = Color.Transparent;
				defaults.ForeColor = SystemColors.HighlightText;
			}
			else if (isOffice2003 || isStandard)
			{
				defaults.BackColor = SystemColors.Highlight;
				defaults.ForeColor = SystemColors.HighlightText;
			}
			else if (isVisualStudio2005)
			{
				defaults.BackColor = this.DefaultSelectedDateBackColor;
				defaults.ForeColor = SystemColors.WindowText;
			}

			this.CalendarLook.ResolveDayHeaderAppearance(this.ScheduleControlRole, date, ref appData, ref requestedProps, showSelection, this.IsDayActive(date), isAlternateMonth, this.CalendarInfo, ref defaults);
		}

		/// <summary>
		/// Accepts either a date, whose week number and year are looked up, or a bare week number
		/// with year 0. Any other object leaves both at 0.
		/// </summary>
		internal void ResolveWeekHeaderAppearance(object dateOrWeekNumber, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner, bool isHotTracking)
		{
			UltraCalendarLook calendarLook = this.CalendarLook;
			ViewStyle viewStyle = this.ViewStyleResolved;
			bool isVisualStudio2005 = viewStyle == ViewStyle.VisualStudio2005;
			bool isOffice2007 = viewStyle == ViewStyle.Office2007;

			AppearanceData defaults = new AppearanceData();

			if (isVisualStudio2005)
			{
				defaults.BackColor = VisualStudio2005ColorTable.Colors.ToolbarGradientLight;
				defaults.BackColor2 = VisualStudio2005ColorTable.Colors.ToolbarGradientDark;
				defaults.BackGradientStyle = GradientStyle.Horizontal;
			}
			else if (isOffice2007)
			{
				Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;
				Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;

				defaults.BackColor = isHotTracking ? scheme.HotTrackingHeaderBackColor : scheme.HeaderBackColor;
				defaults.BackColor2 = isHotTracking ? scheme.HotTrackingHeaderBackColor2 : scheme.HeaderBackColor2;
				defaults.BackGradientStyle = GradientStyle.GlassLeft50;
				defaults.BorderColor = scheme.WeekHeaderBorderColor;
				defaults.ForeColor = scheme.WeekHeaderForeColor;
			}
			else
			{
				defaults.BackColor = SystemColors.Control;
				defaults.BorderAlpha = Alpha.Transparent;
			}

			int weekNumber = 0;
			int yearNumber = 0;

			if (dateOrWeekNumber is DateTime)
			{
				Week week = this.CalendarInfo.GetWeek((DateTime)dateOrWeekNumber);
				weekNumber = week.WeekNumber;
				yearNumber = week.Year.YearNumber;
			}
			else if (dateOrWeekNumber is int)
			{
				weekNumber = (int)dateOrWeekNumber;
			}

			calendarLook.ResolveWeekHeaderAppearance(this.ScheduleControlRole, weekNumber, yearNumber, ref appData, ref requestedProps, ref defaults, isHotTracking);

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		#endregion Appearance Resolution

		#region Visible Days

		internal int GetNumberOfVisibleHeaders()
		{
			// Counts visible weekdays. One is subtracted when weekends are compressed and both
			// Saturday and Sunday are visible, because the pair then counts as one header; all
			// seven visible and compressed gives 6.
			if (this.CalendarInfo == null || this.CalendarInfo.DaysOfWeek == null || this.GetFirstVisibleDay() == null)
				return 0;

			int count = 0;
			for (int i = 0; i < 7; i++)
			{
				if (this.IsDayOfWeekVisible((DayOfWeekEnum)i))
					count++;
			}

			if (this.WeekendDisplayStyleResolved == WeekendDisplayStyleEnum.Compressed &&
				this.IsDayOfWeekVisible(DayOfWeekEnum.Saturday) &&
				this.IsDayOfWeekVisible(DayOfWeekEnum.Sunday))
				count--;

			return count;
		}

		internal System.DayOfWeek GetActualFirstVisibleDayOfWeek()
		{
			// Reads the field directly, so the result is the last computed first day and no
			// recomputation is triggered.
			return this.firstVisibleDay.DayOfWeek;
		}

		internal override DateTime GetFirstVisibleDayAsDateTime()
		{
			// Returns the cached date unless recalculation is pending. Otherwise the date is
			// derived from the first of the active day's month and cached.
			if (!this.recalcFirstVisibleDay)
				return this.firstVisibleDay;

			if (this.CalendarInfo == null)
			{
				// Without calendar info, today is cached and returned as is, not moved to a row
				// start.
				this.InternalSetFirstVisibleDay(DateTime.Today);
				return DateTime.Today;
			}

			DateTime activeDate = this.CalendarInfo.ActiveDay.Date;
			DateTime firstDate = new DateTime(activeDate.Year, activeDate.Month, 1);

			DayOfWeek firstDayOfWeek = this.GetFirstVisibleDay();
			// With no first visible weekday, the active date is returned without caching, so the
			// next call tries again.
			if (firstDayOfWeek == null)
				return this.CalendarInfo.ActiveDay.Date;

			System.DayOfWeek startDay = (System.DayOfWeek)firstDayOfWeek.DayOfTheWeek;

			// Under compression, a Saturday or Sunday start is replaced by the visible day after
			// Sunday. If there is none, the active date itself is cached.
			if (this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed)
			{
				if (startDay == System.DayOfWeek.Saturday || startDay == System.DayOfWeek.Sunday)
				{
					firstDayOfWeek = this.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Sunday];
					firstDayOfWeek = this.GetNextVisibleDay(firstDayOfWeek.DayOfTheWeek);

					if (firstDayOfWeek == null)
					{
						this.InternalSetFirstVisibleDay(activeDate);
						return activeDate;
					}

					startDay = (System.DayOfWeek)firstDayOfWeek.DayOfTheWeek;
				}
			}

			// Walks back from the first of the month to the row start, so the month's first week
			// is the first row. If the month starts on a Thursday and rows start on Monday, three
			// steps reach the Monday before.
			for (int i = 1; i <= 7; i++)
			{
				if (firstDate.DayOfWeek == startDay)
					break;

				firstDate = firstDate.Subtract(TimeSpan.FromDays(1d));
			}

			this.InternalSetFirstVisibleDay(firstDate);
			return firstDate;
		}

		internal void InternalSetFirstVisibleDay(DateTime date)
		{
			// Every commit of a first visible date goes through here except in ScrollDayIntoView.
			// It clears the recalculation flag and requests an accessibility reorder on the next
			// paint.
			this.firstVisibleDay = date;
			this.recalcFirstVisibleDay = false;
			this.sendAccessibilityReorderEventOnPaint = true;
		}

		internal bool IsDayInAlternateMonth(DateTime date)
		{
			// Compares month parity with today's month. If today's month is 5, months 4 and 6 are
			// alternate and month 3 is not; months 12 and 1 differ in parity, so they also
			// alternate.
			return DateTime.Today.Month % 2 != date.Month % 2;
		}

		internal bool IsWeekendDay(DateTime date)
		{
			// Saturday and Sunday count as weekend regardless of culture or of which days are
			// visible.
			return date.DayOfWeek == System.DayOfWeek.Sunday || date.DayOfWeek == System.DayOfWeek.Saturday;
		}

		internal WeekendDisplayStyleEnum InternalGetWeekendDisplayStyle()
		{
			// Compression needs both weekend days visible. If either is hidden, the style is
			// treated as Full whatever the setting.
			if (!this.IsDayOfWeekVisible(DayOfWeekEnum.Saturday) || !this.IsDayOfWeekVisible(DayOfWeekEnum.Sunday))
				return WeekendDisplayStyleEnum.Full;

			return this.WeekendDisplayStyleResolved;
		}

		internal DateTime FirstVisibleDate
		{
			get { return this.GetFirstVisibleDayAsDateTime(); }
		}

		internal DateTime LastVisibleDate
		{
			get
			{
				// Computed from dates, not from the element tree as in
				// GetLastVisibleDayAsDateTime. The end is VisibleWeeks times 7 days after the
				// first date, then stepped back to a visible weekday; 5 weeks from a Monday steps
				// back from day 35 to the Sunday on day 34 if Sundays are visible.
				DateTime firstDate = this.GetFirstVisibleDayAsDateTime();
				DateTime lastDate = firstDate.AddDays(this.VisibleWeeks * 7);
				DaysOfWeekCollection daysOfWeek = this.CalendarInfo.DaysOfWeek;

				for (int i = 0; i < 7; i++)
				{
					lastDate = lastDate.AddDays(-1d);

					if (daysOfWeek[lastDate.DayOfWeek].Visible)
						break;
				}

				return lastDate;
			}
		}

		#endregion Visible Days

		#region Keyboard Navigation

		internal ISelectableItem GetSelectableItem(UltraMonthViewSingleAction action, bool controlKeyDown, bool ShiftKeyDown)
		{
			Day day = null;
			// Target days are computed from the active day. Actions not handled below return null,
			// which PerformKeyActionHelper reports as not handled.
			DateTime date = this.CalendarInfo.ActiveDay.Date;

			switch (action)
			{
				case UltraMonthViewSingleAction.NextDay:
					date = this.GetNextVisibleDay(date);
					day = this.CalendarInfo.GetDay(date, true);
					break;

				case UltraMonthViewSingleAction.PreviousDay:
					date = this.GetPreviousVisibleDay(date);
					day = this.CalendarInfo.GetDay(date, true);
					break;

				case UltraMonthViewSingleAction.SameDayOfWeekInNextWeek:
					// Moving by a week uses plain 7-day arithmetic, so hidden weekdays are not
					// skipped.
					date = date.AddDays(7d);
					day = this.CalendarInfo.GetDay(date, true);
					break;

				case UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek:
					date = date.Subtract(new TimeSpan(7, 0, 0, 0, 0));
					day = this.CalendarInfo.GetDay(date, true);
					break;

				case UltraMonthViewSingleAction.FirstDayInWeek:
				{
					// Steps back at least one day until it reaches the row's starting weekday.
					// When the active day already is that weekday, it moves back a full week.
					System.DayOfWeek firstDayOfWeek = this.GetActualFirstVisibleDayOfWeek();
					TimeSpan oneDay = new TimeSpan(1, 0, 0, 0, 0);

					for (int i = 0; i < 7; i++)
					{
						date = date.Subtract(oneDay);
						if (date.DayOfWeek == firstDayOfWeek)
							break;
					}

					day = this.CalendarInfo.GetDay(date, true);
					break;
				}

				case UltraMonthViewSingleAction.LastDayInWeek:
				{
					// Uses the weekday of the last displayed day element as the row end and steps
					// forward at least one day.
					System.DayOfWeek lastDayOfWeek = this.GetLastVisibleDayAsDateTime().DayOfWeek;

					for (int i = 0; i < 7; i++)
					{
						date = date.AddDays(1d);
						if (date.DayOfWeek == lastDayOfWeek)
							break;
					}

					day = this.CalendarInfo.GetDay(date, true);
					break;
				}

				case UltraMonthViewSingleAction.ToggleDaySelection:
					// Returns the active day itself, so its selection strategy can toggle it.
					return this.CalendarInfo.ActiveDay;
			}

			return day;
		}

		internal ISelectableItem GetNextVisibleActivity(bool previous)
		{
			this.RemoveTime(this.GetFirstVisibleDayAsDateTime());
			this.RemoveTime(this.GetLastVisibleDayAsDateTime());

			// The starting point depends on the pivot. From a day, the search starts at the top of
			// that day. From an activity, it starts one pixel below its element (above, when going
			// back), so the pivot itself is skipped.
			if (this.pivotItem is Day)
			{
				Day day = this.pivotItem as Day;
				this.FindDayUIElement(day.Date);
				return this.GetNextVisibleActivity(day.Date, previous);
			}

			UIElement element = null;

			if (this.pivotItem is Appointment)
			{
				Appointment appointment = this.pivotItem as Appointment;

				// Multi-day elements are tried before single-day ones. An activity without an
				// element on screen leads to null.
				element = this.ControlUIElement.GetDescendant(typeof(MultiDayAppointmentUIElement), appointment);
				if (element == null)
					element = this.ControlUIElement.GetDescendant(typeof(SingleDayAppointmentUIElement), appointment);

				if (element != null)
				{
					if (previous)
						return this.GetPreviousVisibleActivity(appointment.StartDateTime, new Point(element.Rect.Left, element.Rect.Top - 1));

					return this.GetNextVisibleActivity(appointment.StartDateTime, new Point(element.Rect.Left, element.Rect.Bottom + 1));
				}
			}
			else if (this.pivotItem is Holiday)
			{
				Holiday holiday = this.pivotItem as Holiday;

				element = this.ControlUIElement.GetDescendant(typeof(MultiDayHolidayUIElement), holiday);
				if (element == null)
					element = this.ControlUIElement.GetDescendant(typeof(SingleDayHolidayUIElement), holiday);

				if (element != null)
				{
					if (previous)
						return this.GetPreviousVisibleActivity(holiday.StartDate, new Point(element.Rect.Left, element.Rect.Top - 1));

					return this.GetNextVisibleActivity(holiday.StartDate, new Point(element.Rect.Left, element.Rect.Bottom + 1));
				}
			}
			else if (this.pivotItem is Note)
			{
				Note note = this.pivotItem as Note;

				element = this.ControlUIElement.GetDescendant(typeof(NoteUIElement), note);

				if (element != null)
				{
					if (previous)
						return this.GetPreviousVisibleActivity(note.Date, new Point(element.Rect.Left, element.Rect.Top - 1));

					return this.GetNextVisibleActivity(note.Date, new Point(element.Rect.Left, element.Rect.Bottom + 1));
				}
			}

			return null;
		}

		internal ISelectableItem GetNextVisibleActivity(DateTime startDate, bool previous)
		{
			// Returns null when the date has no day element on screen. Only the Y of the start
			// point is used by the scans.
			DayUIElement dayElement = this.FindDayUIElement(startDate);
			if (dayElement == null)
				return null;

			Point startPoint = new Point(dayElement.Rect.Left, dayElement.Rect.Top);

			if (previous)
				return this.GetPreviousVisibleActivity(startDate, startPoint);

			return this.GetNextVisibleActivity(startDate, startPoint);
		}

		/// <summary>
		/// Scans day by day up to the last visible day. In each day that has visible activities, it
		/// probes pixel rows down the day's center line and returns the first appointment, holiday
		/// or note found that starts on that day and is not the pivot.
		/// </summary>
		internal ISelectableItem GetNextVisibleActivity(DateTime startDate, Point startPoint)
		{
			DateTime date = this.RemoveTime(startDate);
			DateTime lastDate = this.RemoveTime(this.GetLastVisibleDayAsDateTime());

			while (date <= lastDate)
			{
				if (this.CalendarInfo.DoesDateRangeHaveVisibleActivity(date))
				{
					DayUIElement dayElement = this.FindDayUIElement(date);
					if (dayElement != null)
					{
						int x = dayElement.Rect.Left + dayElement.Rect.Width / 2;
						int y = dayElement.Rect.Top;

						// On the starting day the probe begins at the given Y instead of the day's
						// top.
						if (this.RemoveTime(startDate) == this.RemoveTime(date))
							y = startPoint.Y;

						for (; y < dayElement.Rect.Bottom; y++)
						{
							Appointment appointment = this.GetAppointmentFromPoint(x, y);
							// The start-date check skips multi-day activities continuing from
							// earlier days, so each is reached only on the day it starts.
							if (appointment != null && appointment != this.pivotItem && this.RemoveTime(appointment.StartDateTime) == this.RemoveTime(dayElement.Date))
								return appointment;

							Holiday holiday = this.GetHolidayFromPoint(x, y);
							if (holiday != null && holiday != this.pivotItem && this.RemoveTime(holiday.StartDate) == this.RemoveTime(dayElement.Date))
								return holiday;

							Note note = this.GetNoteFromPoint(x, y);
							if (note != null && note != this.pivotItem && this.RemoveTime(note.Date) == this.RemoveTime(dayElement.Date))
								return note;
						}
					}
				}

				// Advances to the next visible day, so hidden weekdays are skipped.
				date = this.GetNextVisibleDay(date);
			}

			return null;
		}

		internal ISelectableItem GetPreviousVisibleActivity(DateTime startDate, Point startPoint)
		{
			// Backward mirror: walks from the start date back to the first visible day and probes
			// each day from its bottom upward.
			DateTime date = this.RemoveTime(startDate);
			DateTime firstDate = this.RemoveTime(this.GetFirstVisibleDayAsDateTime());

			while (date >= firstDate)
			{
				if (this.CalendarInfo.DoesDateRangeHaveVisibleActivity(date))
				{
					DayUIElement dayElement = this.FindDayUIElement(date);
					if (dayElement != null)
					{
						int x = dayElement.Rect.Left + dayElement.Rect.Width / 2;
						int y = dayElement.Rect.Bottom;

						if (this.RemoveTime(startDate) == this.RemoveTime(date))
							y = startPoint.Y;

						// The loop stops before Rect.Top, so the day's top pixel row is not
						// probed.
						for (; y > dayElement.Rect.Top; y--)
						{
							Appointment appointment = this.GetAppointmentFromPoint(x, y);
							if (appointment != null && appointment != this.pivotItem && this.RemoveTime(appointment.StartDateTime) == this.RemoveTime(dayElement.Date))
								return appointment;

							Holiday holiday = this.GetHolidayFromPoint(x, y);
							if (holiday != null && holiday != this.pivotItem && this.RemoveTime(holiday.StartDate) == this.RemoveTime(dayElement.Date))
								return holiday;

							Note note = this.GetNoteFromPoint(x, y);
							if (note != null && note != this.pivotItem && this.RemoveTime(note.Date) == this.RemoveTime(dayElement.Date))
								return note;
						}
					}
				}

				date = this.GetPreviousVisibleDay(date);
			}

			return null;
		}

		/// <summary>
		/// Returns whether the specified key is mapped to an action in the current state.
		/// </summary>
		protected internal override bool IsKeyMapped(Keys keyData)
		{
			// A key counts as mapped only for the current state; a key mapped only in other states
			// is reported as unmapped.
			return this.KeyActionMappings.IsKeyMapped(keyData, (int)this.CurrentState);
		}

		internal bool SelectItem(ISelectableItem item, bool shift, bool control)
		{
			if (item != null)
			{
				ISelectionStrategy strategy = ((ISelectionManager)this).GetSelectionStrategy(item);
				if (strategy != null)
				{
					// Exact type comparison: single-selection strategies get the three-argument
					// call, and every other strategy, including subclasses of these, also receives
					// control as the toggle argument.
					if (strategy.GetType() == typeof(SelectionStrategySingle) || strategy.GetType() == typeof(SelectionStrategySingleAutoDrag))
						return strategy.ProcessKeyBoardItem(item, shift, control);

					return strategy.ProcessKeyBoardItem(item, shift, control, control);
				}
			}

			return false;
		}

		#endregion Keyboard Navigation

		#region Border Styles

		internal UIElementBorderStyle BorderStyleDayOfWeekHeaderResolved
		{
			get
			{
				MonthViewSingleBorderStyleCache cache = this.BorderStyleCache as MonthViewSingleBorderStyleCache;

				// Resolved once and cached. The explicit property, the application styling role
				// and a view-style default are combined by the shared helper according to the
				// role's resolution order.
				if (cache.borderStyleDayOfWeekHeader == UIElementBorderStyle.Default)
				{
					UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
					// Without a control role, resolution uses the control's own settings only,
					// with no role.
					ResolutionOrderInfo orderInfo = controlRole != null ? controlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
					UIRole role = controlRole != null ? controlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleDayOfWeekHeader) : null;

					UIElementBorderStyle defaultStyle;
					switch (this.ViewStyleResolved)
					{
						case ViewStyle.Office2007:
						case ViewStyle.VisualStudio2005:
							// Day of week headers default to Solid under Office2007 and
							// VisualStudio2005 and to RaisedSoft otherwise.
							defaultStyle = UIElementBorderStyle.Solid;
							break;
						default:
							defaultStyle = UIElementBorderStyle.RaisedSoft;
							break;
					}

					cache.borderStyleDayOfWeekHeader = UltraScheduleControlBase.GetResolvedBorderStyleHelper(role, orderInfo, this.BorderStyleDayOfWeekHeader, defaultStyle);
				}

				return cache.borderStyleDayOfWeekHeader;
			}
		}

		internal UIElementBorderStyle BorderStyleWeekNumberResolved
		{
			get
			{
				MonthViewSingleBorderStyleCache cache = this.BorderStyleCache as MonthViewSingleBorderStyleCache;

				// Same caching scheme for the week headers, keyed on the BorderStyleWeekNumber
				// property.
				if (cache.borderStyleWeekHeader == UIElementBorderStyle.Default)
				{
					UltraScheduleControlRoleBase controlRole = this.ScheduleControlRole;
					ResolutionOrderInfo orderInfo = controlRole != null ? controlRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
					UIRole role = controlRole != null ? controlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleWeekHeader) : null;

					UIElementBorderStyle defaultStyle;
					switch (this.ViewStyleResolved)
					{
						// Defaults are Solid under Office2007, None under VisualStudio2005 and
						// RaisedSoft otherwise.
						case ViewStyle.Office2007:
							defaultStyle = UIElementBorderStyle.Solid;
							break;
						case ViewStyle.VisualStudio2005:
							defaultStyle = UIElementBorderStyle.None;
							break;
						default:
							defaultStyle = UIElementBorderStyle.RaisedSoft;
							break;
					}

					cache.borderStyleWeekHeader = UltraScheduleControlBase.GetResolvedBorderStyleHelper(role, orderInfo, this.BorderStyleWeekNumber, defaultStyle);
				}

				return cache.borderStyleWeekHeader;
			}
		}

		internal override UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache BorderStyleCache
		{
			get
			{
				// Created on first access. The border style setters put its fields back to Default
				// to force re-resolution.
				if (this.borderStyleCache == null)
					this.borderStyleCache = new MonthViewSingleBorderStyleCache();

				return this.borderStyleCache;
			}
		}

		#endregion Border Styles

		#region Day Number Text

		internal string GetDayPortionOfDisplayString(int dayNumber)
		{
			// Builds the text for a day number. A quoted literal that the culture's long date
			// pattern places directly after or before the day is attached as a suffix or prefix.
			string monthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
			char quote = '\'';

			// When the month-day pattern contains no quote, the plain number is returned.
			if (monthDayPattern.IndexOf(quote) == -1)
				return dayNumber.ToString();

			try
			{
				string pattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				string dayText = dayNumber.ToString();

				if (!UltraScheduleControlBase.ContainsChar(pattern, quote))
					return dayText;

				// Weekday names (dddd, ddd) outside literals are removed and dd is reduced to d,
				// so the first d outside a literal marks the day's position.
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", string.Empty, ref pattern);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("ddd", string.Empty, ref pattern);

				if (!UltraScheduleControlBase.ContainsChar(pattern, 'd'))
					return dayText;

				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dd", "d", ref pattern);

				int dayPosition = -1;
				for (int i = 0; i < pattern.Length; i++)
				{
					if (pattern[i] == 'd' && !this.IsPartOfLiteralString(pattern, 'd', i))
					{
						dayPosition = i;
						break;
					}
				}

				int literalStart = -1;
				int literalEnd = -1;

				// Looks for the first quoted literal after the day. It is attached only when its
				// opening quote directly follows the day; for example, d'Q' with day 5 gives 5Q.
				if (dayPosition < pattern.Length - 1)
				{
					for (int i = dayPosition + 1; i < pattern.Length; i++)
					{
						if (pattern[i] == quote && literalStart < 0)
							literalStart = i;

						if (pattern[i] == quote && i > literalStart)
						{
							literalEnd = i;
							break;
						}
					}

					if (literalStart > -1 && literalEnd > -1)
					{
						if (dayPosition != literalStart - 1 && dayPosition != literalEnd + 1)
							return dayText;

						return dayText + pattern.Substring(literalStart + 1, literalEnd - literalStart - 1);
					}

					// When nothing quoted follows the day, a literal that closes directly before
					// the day is used as a prefix; for example, 'Q'd with day 5 gives Q5. A day at
					// position 0 or 1 cannot have one.
					if (literalStart < 0 && literalEnd < 0)
					{
						if (dayPosition < 2)
							return dayText;

						for (int i = dayPosition - 1; i >= 0; i--)
						{
							if (pattern[i] == quote && literalEnd < 0)
								literalEnd = i;

							if (pattern[i] == quote && i < literalEnd)
							{
								literalStart = i;
								break;
							}
						}

						if (literalStart > -1 && literalEnd > -1)
						{
							if (dayPosition != literalStart - 1 && dayPosition != literalEnd + 1)
								return dayText;

							return pattern.Substring(literalStart + 1, literalEnd - literalStart - 1) + dayText;
						}
					}
				}

				return dayText;
			}
			catch
			{
				// Any exception while parsing the pattern falls back to the plain number.
				return dayNumber.ToString();
			}
		}

		/// <summary>
		/// Pairs quotes from left to right and reports whether pos lies strictly between the two
		/// quotes of any pair. For example, in a'd'b, position 2 is inside.
		/// </summary>
		internal bool IsPartOfLiteralString(string text, char character, int pos)
		{
			char quote = '\'';
			int literalStart = -1;
			int literalEnd = -1;

			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == quote && literalStart < 0)
					literalStart = i;

				if (text[i] == quote && i > literalStart)
					literalEnd = i;

				if (literalStart > -1 && literalEnd > -1)
				{
					if (literalStart < pos && literalEnd > pos)
						return true;

					literalStart = -1;
					literalEnd = -1;
				}
			}

			return false;
		}

		#endregion Day Number Text

		#region Change Notifications

		/// <summary>
		/// Dirties the child elements of the main element.
		/// </summary>
		protected override void DirtyControlChildElements(bool invalidate)
		{
			this.mainElement.DirtyChildElements(invalidate);
		}

		/// <summary>
		/// Called when a property of the calendar look has changed.
		/// </summary>
		protected override void OnCalendarLookChanged(CalendarLookChangedEventArgs args)
		{
			base.OnCalendarLookChanged(args);

			// A ScrollBarLook change with a null trigger copies the look to the vertical
			// scrollbar. Every look change then dirties the element tree.
			if (args.PropChangeInfo.PropId is PropertyIds)
			{
				PropertyIds propId = (PropertyIds)args.PropChangeInfo.PropId;

				if (propId == PropertyIds.ScrollBarLook && args.PropChangeInfo.Trigger == null && this.VerticalScrollBar != null)
					this.VerticalScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
			}

			this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Called when the view style has changed.
		/// </summary>
		protected internal override void OnViewStyleChanged(ViewStyle newValue)
		{
			base.OnViewStyleChanged(newValue);
			// The view style changes the resolved weekend style and with it the row start, so the
			// first visible day is recomputed on the next read.
			this.recalcFirstVisibleDay = true;
		}

		/// <summary>
		/// Called when a property of the calendar info has changed.
		/// </summary>
		protected override void OnCalendarInfoChanged(CalendarInfoChangedEventArgs args)
		{
			// Maps each calendar info change to a refresh of matching scope. Activity collection
			// changes dirty the whole tree, day-specific changes dirty one day, a selection of
			// only the active day just repaints, and active day changes refresh the old and new
			// weeks or scroll to the new day.
			base.OnCalendarInfoChanged(args);

			UIElement controlElement = this.ControlUIElement;
			if (controlElement == null)
				return;

			// An empty root is built first, so the area lookup below can succeed.
			if (controlElement.ChildElements.Count == 0)
				controlElement.VerifyChildElements();

			UIElement areaElement = null;
			if (this.IsAppointmentGroupingInEffect)
				areaElement = controlElement.GetDescendant(typeof(OwnerAreaUIElement));
			else
				areaElement = controlElement.GetDescendant(typeof(MonthAreaUIElement));

			// If neither the owner area nor the month area exists yet, nothing is refreshed.
			if (areaElement == null)
				return;

			PropertyIds propId = (PropertyIds)args.PropChangeInfo.PropId;

			switch (propId)
			{
				case PropertyIds.Appointments:
				case PropertyIds.Holidays:
				case PropertyIds.Notes:
					controlElement.DirtyChildElements();
					break;

				// These changes cause no element refresh here.
				case PropertyIds.Day:
				case PropertyIds.SelectedAppointments:
				case PropertyIds.SelectedHolidays:
				case PropertyIds.SelectedNotes:
					break;

				case PropertyIds.YearsList:
				case PropertyIds.DaysOfMonth:
				case PropertyIds.DaysOfYear:
				{
					// A change tied to a single Day refreshes only that day's element, if it is
					// shown; without a Day the whole area is refreshed.
					Day day = (Day)args.PropChangeInfo.FindSource(typeof(Day));
					if (day != null)
					{
						DayUIElement dayElement = this.FindDayUIElement(day.Date, true);
						if (dayElement != null)
							dayElement.DirtyChildElements(true);
					}
					else
					{
						areaElement.DirtyChildElements(true);
					}
					break;
				}

				case PropertyIds.DaysOfWeek:
				case PropertyIds.FirstDayOfWeek:
					// Changing which weekdays show or which day starts the week moves the row
					// start. The first date is therefore recomputed, and FirstScrollDate is reset
					// from it.
					this.recalcFirstVisibleDay = true;
					this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
					controlElement.DirtyChildElements(true);
					break;

				case PropertyIds.SelectedDays:
				case PropertyIds.AlternateSelectedDays:
				{
					Day activeDay = this.CalendarInfo.ActiveDay;
					SelectedDateRanges selectedRanges = this.SelectedDateRanges;
					bool onlyActiveDaySelected = false;

					// When the active day alone is selected, the area is only invalidated; any
					// other selection rebuilds the area. While an activity is being selected, the
					// day selection change is ignored.
					if (selectedRanges.Count == 1)
					{
						DateTime startDate = selectedRanges[0].StartDate;
						if (startDate == selectedRanges[0].EndDate && startDate == activeDay.Date)
							onlyActiveDaySelected = true;
					}

					if (this.isSelectingActivity)
						break;

					if (!onlyActiveDaySelected)
						areaElement.DirtyChildElements(true);
					else
						areaElement.Invalidate(false);
					break;
				}

				case PropertyIds.SelectTypeDay:
					this.ResetSelectionStrategyDay();
					break;

				case PropertyIds.SelectTypeActivity:
					this.ResetSelectionStrategyActivity();
					break;

				case PropertyIds.ActiveDay:
				{
					// The previous active day's week and the new one's are both dirtied so they
					// redraw. If the new active day is not on screen, the grid scrolls to it
					// instead.
					DayUIElement dayElement = this.FindDayUIElement(this.previousActiveDay, true);
					if (dayElement != null)
					{
						WeekUIElement weekElement = dayElement.GetAncestor(typeof(WeekUIElement)) as WeekUIElement;
						if (weekElement != null)
							weekElement.DirtyChildElements();
					}

					dayElement = this.FindDayUIElement(this.CalendarInfo.ActiveDay.Date);
					if (dayElement != null)
					{
						WeekUIElement weekElement = dayElement.GetAncestor(typeof(WeekUIElement)) as WeekUIElement;
						if (weekElement != null)
							weekElement.DirtyChildElements();
					}
					else
					{
						this.ScrollDayIntoView(this.CalendarInfo.ActiveDay.Date);
					}

					// Kept so that the next ActiveDay change can refresh the week the active day
					// leaves.
					this.previousActiveDay = this.CalendarInfo.ActiveDay.Date;
					break;
				}

				default:
					controlElement.DirtyChildElements();
					break;
			}

			// Second pass sets the flags that OnPaint consumes. Layout-affecting changes request a
			// reorder notification, and active day changes request a focus notification.
			switch ((PropertyIds)args.PropChangeInfo.PropId)
			{
				case PropertyIds.Appointments:
				case PropertyIds.Holidays:
				case PropertyIds.Notes:
				case PropertyIds.DaysOfWeek:
				case PropertyIds.FirstDayOfWeek:
					this.sendAccessibilityReorderEventOnPaint = true;
					break;

				case PropertyIds.ActiveDay:
					this.sendAccessibilityFocusEventOnPaint = true;
					break;
			}
		}

		/// <summary>
		/// Called when a calendar info is attached to the control.
		/// </summary>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			// Recomputes the first visible date and resets FirstScrollDate from it before the base
			// class attaches the new info, except while disposing.
			if (!this.IsDisposed && !this.isDisposing)
			{
				this.recalcFirstVisibleDay = true;
				this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
			}

			base.OnCalendarInfoAttach(newInfo, oldInfo);
		}

		internal override void OnSelectedActivitiesChanged(SelectedActivitiesCollectionBase selectedActivities)
		{
			// Dirties and immediately rebuilds only the elements that hold the previously or newly
			// selected activities.
			SelectedActivitiesChangedInfo changedInfo = new SelectedActivitiesChangedInfo(this.ControlUIElement, selectedActivities);

			foreach (UIElement element in changedInfo.ElementsToDirty)
			{
				element.DirtyChildElements(true);
				element.VerifyChildElements();
			}
		}

		#endregion Change Notifications

		#region Metrics

		/// <summary>
		/// Returns a rectangle that can hold a day of week header.
		/// </summary>
		protected internal override Rectangle GetGenericDayOfWeekHeaderRect()
		{
			return new Rectangle(0, 0, this.Width, this.GetRequiredDayOfWeekHeaderHeight());
		}

		/// <summary>
		/// Returns the height required to display the day of week headers.
		/// </summary>
		protected internal override int GetRequiredDayOfWeekHeaderHeight()
		{
			// Takes the larger of the tallest header text and the tallest header image across the
			// seven weekdays. With nothing measured, the height of sample text is used, and
			// heights under 20 get headerPadding added.
			int textHeight = 0;
			int imageHeight = 0;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor | AppearancePropFlags.Image;

			for (int i = 0; i < 7; i++)
			{
				DayOfWeek dayOfWeek = this.CalendarInfo.DaysOfWeek[(DayOfWeekEnum)i];
				this.ResolveDayOfWeekHeaderAppearance(ref dayOfWeek, ref appData, ref requestedProps, null);

				if (appData.FontData.SizeInPoints > textHeight)
					textHeight = this.MeasureString(dayOfWeek.LongDescriptionResolved, dayOfWeek).Height;

				if (appData.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					Image image = (Image)appData.Image;
					if (image != null && image.Height > imageHeight)
						imageHeight = image.Height;
				}
			}

			int height = Math.Max(textHeight, imageHeight);

			if (height <= 0)
				height = this.MeasureString("Wj", this).Height;

			if (height < 20)
				height += UltraMonthViewSingleBase.headerPadding;

			return height;
		}

		/// <summary>
		/// Returns the width of the area in front of the weeks that holds the week headers.
		/// </summary>
		protected internal override int GetPreWeekAreaWidth()
		{
			// The width is zero when week headers resolve to None.
			if (!this.WeekHeadersVisibleResolved)
				return 0;

			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;

			System.Windows.Forms.Orientation orientation = this.WeekHeaderDisplayStyleResolved == WeekHeaderDisplayStyle.WeekNumber
				? System.Windows.Forms.Orientation.Horizontal
				: System.Windows.Forms.Orientation.Vertical;

			// The width is that of two sample characters plus padding: 5 in total under Office2007
			// and 4 otherwise. Week numbers are measured horizontally and date ranges vertically,
			// as in GetWeekHeaderText.
			int width = this.MeasureString("WW", GENERIC_WEEK_HEADER_MEASUREMENT_TOKEN, orientation).Width;
			width += isOffice2007 ? WEEK_HEADER_PADDING : 4;

			if (isOffice2007)
				width += PRE_WEEK_AREA_PADDING;

			return width;
		}

		internal int GetDayHeaderHeight(DateTime date)
		{
			return this.GetDayHeaderHeight(date, true);
		}

		internal int GetDayHeaderHeight(DateTime date, bool includePadding)
		{
			// Height of sample text in the day's font plus, when requested, the border padding
			// constant and DayNumberHeightPadding.
			Size textSize = this.MeasureString("Wj", date);
			int borderPadding = this.GetDayNumberBorderPaddingConst();
			int padding = 0;

			if (includePadding)
			{
				padding += borderPadding;
				padding += this.DayNumberHeightPadding;
			}

			return textSize.Height + padding;
		}

		#endregion Metrics

		#region Focus/Paint

		/// <summary>
		/// Notifies accessibility clients when the control receives focus.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			// Accessibility clients are notified only when focus is inside this control.
			if (this.ContainsFocus)
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, 0);

			base.OnGotFocus(e);
		}

		/// <summary>
		/// Paints the control and sends pending accessibility notifications.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Pending accessibility notifications are sent after the base painting, and each flag
			// is cleared once its notification is sent.
			base.OnPaint(pe);

			if (this.sendAccessibilityFocusEventOnPaint)
			{
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, 0);
				this.sendAccessibilityFocusEventOnPaint = false;
			}

			if (this.sendAccessibilityReorderEventOnPaint)
			{
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
				this.sendAccessibilityReorderEventOnPaint = false;
			}
		}

		#endregion Focus/Paint

		#region Accessibility

		/// <summary>
		/// Creates the accessible object of the control.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new MonthViewSingleAccessibleObject(this);
		}

		/// <summary>
		/// Creates an accessible object for the specified related objects.
		/// </summary>
		protected internal override AccessibleObject CreateAccessibilityInstance(object[] relatedObjects)
		{
			AccessibleObject accessibleObject = null;

			// With one related object, a day element gets a day accessible object. With two, a
			// multi-day appointment or holiday plus a day element gets an object for the part of
			// that activity on the day. Anything else goes to the base implementation.
			if (relatedObjects.Length == 1)
			{
				DayUIElement dayElement = relatedObjects[0] as DayUIElement;
				if (dayElement != null)
					accessibleObject = new DayUIElement.DayAccessibleObject(dayElement).AccessibleObject;
			}
			else if (relatedObjects.Length == 2)
			{
				if (relatedObjects[0] is MultiDayAppointmentUIElement && relatedObjects[1] is DayUIElement)
				{
					accessibleObject = new MultiDayAppointmentUIElement.PartialMultiDayAppointmentAccessibleObject(
						relatedObjects[0] as MultiDayAppointmentUIElement,
						relatedObjects[1] as DayUIElement).AccessibleObject;
				}
				else if (relatedObjects[0] is MultiDayHolidayUIElement && relatedObjects[1] is DayUIElement)
				{
					accessibleObject = new MultiDayHolidayUIElement.PartialMultiDayHolidayAccessibleObject(
						relatedObjects[0] as MultiDayHolidayUIElement,
						relatedObjects[1] as DayUIElement).AccessibleObject;
				}
			}

			if (accessibleObject != null)
				return accessibleObject;

			return base.CreateAccessibilityInstance(relatedObjects);
		}

		#endregion Accessibility

		#region Misc Overrides

		/// <summary>
		/// Returns the main UI element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// Returns the root element created in the constructor.
			get { return this.mainElement; }
		}

		internal override Type DayGroupingUIElementType
		{
			get { return typeof(MonthAreaUIElement); }
		}

		/// <summary>
		/// Returns the type of the UI element that represents a day.
		/// </summary>
		protected internal override Type DayUIElementType
		{
			get { return typeof(DayUIElement); }
		}

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraMonthViewSingleRole(this);
		}

		/// <summary>
		/// Returns the role of the control area.
		/// </summary>
		protected internal override UIRole ControlAreaRole
		{
			get
			{
				// Relies on CreateComponentRole having produced an UltraMonthViewSingleRole.
				UltraMonthViewSingleRole role = this.ComponentRole as UltraMonthViewSingleRole;
				return role.GetRole(MonthViewSingleApplicationStylingRole.MonthViewSingleControlArea);
			}
		}

		/// <summary>
		/// Raises the WeekHeaderClicked event and returns whether the week should be selected.
		/// </summary>
		protected internal override bool FireWeekHeaderClickedEvent(Week week)
		{
			// SelectWeek defaults to true except under Office2007. Handlers may change it, and the
			// final value tells the caller whether to select the week.
			WeekHeaderClickedEventArgs args = new WeekHeaderClickedEventArgs(week);
			args.SelectWeek = this.ViewStyleResolved != ViewStyle.Office2007;

			this.OnWeekHeaderClicked(args);

			return args.SelectWeek;
		}

		#endregion Misc Overrides

		#region Nested Class MonthViewSingleAccessibleObject

		/// <summary>
		/// The accessible object that represents the control.
		/// </summary>
		protected class MonthViewSingleAccessibleObject : UltraMonthViewSingleBase.MonthViewSingleAccessibleObjectBase
		{
			/// <summary>
			/// Initializes a new instance of the MonthViewSingleAccessibleObject class.
			/// </summary>
			public MonthViewSingleAccessibleObject(UltraMonthViewSingle monthViewSingle) : base(monthViewSingle)
			{
			}

			/// <summary>
			/// Converts screen coordinates to client coordinates. When the point is over a
			/// multi-day appointment or holiday, it returns the accessible object for the part of
			/// that activity on the day under the point; otherwise it returns null.
			/// </summary>
			internal override AccessibleObject HitTestSpecial(int x, int y)
			{
				UltraMonthViewSingleBase control = this.Owner as UltraMonthViewSingleBase;

				if (control != null && control.UIElement != null)
				{
					Point clientPoint = control.PointToClient(new Point(x, y));
					UIElement element = control.UIElement.ElementFromPoint(clientPoint);

					MultiDayAppointmentUIElement appointmentElement = element.GetAncestor(typeof(MultiDayAppointmentUIElement)) as MultiDayAppointmentUIElement;
					if (appointmentElement != null)
					{
						Day day = control.GetDayFromPoint(clientPoint.X, clientPoint.Y);
						if (day != null)
						{
							// The day element is looked up among the descendants of the activity
							// element's parent, which is the element that holds both.
							DayUIElement dayElement = appointmentElement.Parent.GetDescendant(typeof(DayUIElement), day) as DayUIElement;
							if (dayElement != null)
								return appointmentElement.GetPartialMultiDayAppointmentAccessibleObject(dayElement);
						}
					}
					else
					{
						MultiDayHolidayUIElement holidayElement = element.GetAncestor(typeof(MultiDayHolidayUIElement)) as MultiDayHolidayUIElement;
						if (holidayElement != null)
						{
							Day day = control.GetDayFromPoint(clientPoint.X, clientPoint.Y);
							if (day != null)
							{
								DayUIElement dayElement = holidayElement.Parent.GetDescendant(typeof(DayUIElement), day) as DayUIElement;
								if (dayElement != null)
									return holidayElement.GetPartialMultiDayHolidayAccessibleObject(dayElement);
							}
						}
					}
				}

				return null;
			}
		}

		#endregion Nested Class MonthViewSingleAccessibleObject

		#region Nested Class MonthViewSingleActivitiesAccessibleObject

		/// <summary>
		/// The accessible object that represents the activities of the control.
		/// </summary>
		public class MonthViewSingleActivitiesAccessibleObject : UltraMonthViewSingleBase.MonthViewSingleBaseActivitiesAccessibleObjectBase
		{
			/// <summary>
			/// Initializes a new instance of the MonthViewSingleActivitiesAccessibleObject class.
			/// </summary>
			public MonthViewSingleActivitiesAccessibleObject(UltraMonthViewSingle monthViewSingle) : base(monthViewSingle)
			{
			}
		}

		#endregion Nested Class MonthViewSingleActivitiesAccessibleObject

		#region Nested Class SelectedActivitiesChangedInfo

		/// <summary>
		/// Computes which elements must be refreshed after the selected activities change, from the
		/// previous and the current selection.
		/// </summary>
		internal class SelectedActivitiesChangedInfo
		{
			private UIElement[] elementsToDirty;

			internal SelectedActivitiesChangedInfo(UIElement containingElement, SelectedActivitiesCollectionBase selectedActivities)
			{
				this.Initialize(containingElement, selectedActivities);
			}

			internal void Initialize(UIElement containingElement, SelectedActivitiesCollectionBase selectedActivities)
			{
				this.elementsToDirty = null;

				UltraMonthViewSingle control = containingElement != null ? containingElement.Control as UltraMonthViewSingle : null;
				if (control == null || selectedActivities == null)
					return;

				IActivity[] lastSelection = selectedActivities.LastSelection;
				IActivity[] currentSelection = selectedActivities.CurrentSelection;

				// The owner of each selection's first activity chooses the month area. Missing or
				// unassigned owners map to null.
				Owner lastOwner = lastSelection.Length > 0
					? (lastSelection[0].Owner == null || lastSelection[0].Owner.IsUnassigned ? null : lastSelection[0].Owner)
					: null;

				Owner currentOwner = currentSelection.Length > 0
					? (currentSelection[0].Owner == null || currentSelection[0].Owner.IsUnassigned ? null : currentSelection[0].Owner)
					: null;

				// Two distinct owners mean that two month areas may need refreshing. The first
				// falls back to any month area when the lookup by owner finds none.
				Owner[] owners = lastOwner != currentOwner
					? new Owner[] { lastOwner, currentOwner }
					: new Owner[] { lastOwner };

				MonthAreaUIElement firstArea = containingElement.GetDescendant(typeof(MonthAreaUIElement), owners[0]) as MonthAreaUIElement;
				MonthAreaUIElement secondArea = owners.Length > 1
					? containingElement.GetDescendant(typeof(MonthAreaUIElement), owners[1]) as MonthAreaUIElement
					: null;

				if (firstArea == null)
					firstArea = containingElement.GetDescendant(typeof(MonthAreaUIElement)) as MonthAreaUIElement;

				MonthAreaUIElement[] monthAreas = firstArea == null || secondArea == null
					? new MonthAreaUIElement[] { firstArea }
					: new MonthAreaUIElement[] { firstArea, secondArea };

				// The capacity is only an initial size, based on the number of visible weeks.
				ArrayList elements = new ArrayList(control.VisibleWeeks);

				foreach (MonthAreaUIElement monthArea in monthAreas)
				{
					if (monthArea == null)
						continue;

					// Pass 0 covers the old selection and pass 1 the new one, so weeks that lose
					// selection and weeks that gain it are both refreshed.
					for (int pass = 0; pass <= 1; pass++)
					{
						IActivity[] activities = pass == 0 ? lastSelection : currentSelection;

						foreach (IActivity activity in activities)
						{
							// A note marks the whole month area and ends the scan of that
							// selection.
							if (activity is Note)
							{
								if (!elements.Contains(monthArea))
									elements.Add(monthArea);

								break;
							}

							UIElementsCollection children = monthArea.ChildElements;
							for (int i = 0; i < children.Count; i++)
							{
								WeekUIElement weekElement = children[i] as WeekUIElement;
								if (weekElement == null || elements.Contains(weekElement))
									continue;

								// A week spans from midnight of its first visible day to 6 days
								// 23:59:59 later; a row starting Monday 00:00 ends Sunday
								// 23:59:59. Any activity that overlaps that span marks the week.
								DateTime weekStart = weekElement.FirstVisibleDayInWeek.Date;
								DateTime weekEnd = weekStart.Add(new TimeSpan(6, 23, 59, 59));

								if (UltraCalendarInfo.DoDateRangesIntersect(weekStart, weekEnd, activity.Start, activity.End))
									elements.Add(weekElement);
							}
						}
					}
				}

				this.elementsToDirty = elements.ToArray(typeof(UIElement)) as UIElement[];
			}

			internal UIElement[] ElementsToDirty
			{
				get
				{
					// Never returns null: when Initialize returned early, an empty array is
					// returned.
					if (this.elementsToDirty != null)
						return this.elementsToDirty;

					return new UIElement[0];
				}
			}
		}

		#endregion Nested Class SelectedActivitiesChangedInfo
	}

    #endregion UltraMonthViewSingle
}
