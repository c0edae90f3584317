using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraCalendarInfo : System.ComponentModel.Component,
		Infragistics.Shared.IUltraLicensedComponent,
		System.Configuration.IPersistComponentSettings,
		IProvideCustomColumns,
		Infragistics.Shared.IUltraComponent
	{
		#region Private Members

		internal SelectedDateRanges selectedDateRanges = null;
		internal SelectedDateRanges alternateSelectedDateRanges = null;
		internal SelectedAppointmentsCollection selectedAppointments = null;

		#region SelectedHolidaysCollection
		internal SelectedHolidaysCollection			selectedHolidays = null;
		#endregion //SelectedHolidaysCollection

		internal SelectedNotesCollection			selectedNotes = null;

		// EventManager
		private CalendarInfoEventManager eventManager;

		/// <summary>
		/// Gets or sets an object that is serialized during the serialization of the CalendarInfo object.
		/// Use this property to serialize the design-time state of the CalendarInfo object. This includes
		/// the <see cref="Year"/>, <see cref="Month"/>, <see cref="Day"/>, <see cref="Week"/>, and appearance object settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalendarInfoStreamer CalendarInfoStreamer
		{
			get
			{
				CalendarInfoStreamer streamer = new CalendarInfoStreamer(this);
				return streamer;
			}
			set
			{
				// Before deserialized years are loaded, existing years are reset and dropped so
				// that the string keys added below do not collide. ResetYears also clears
				// disabledDates.
				if (this.yearHash != null)
				{
					this.ResetYears();

					if (this.yearHash != null)
						this.yearHash.Clear();
				}

				if (value == null || value.DeserializedYears == null)
					return;

				int upper = value.DeserializedYears.GetUpperBound(0);
				for (int i = 0; i <= upper; i++)
				{
					// Each deserialized year is keyed by its number string, bound to this instance
					// and hooked for change notification. Add throws on a duplicate year number.
					this.YearHash.Add(value.DeserializedYears[i].YearNumber.ToString(), value.DeserializedYears[i]);
					value.DeserializedYears[i].InitCalendarInfo(this);
					value.DeserializedYears[i].SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
			}
		}

		/// <summary>
		/// Indicates whether any year holds settings that need to be serialized through the CalendarInfoStreamer property.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCalendarInfoStreamer()
		{
			Year year;
			for (IDictionaryEnumerator de = this.YearHash.GetEnumerator(); de.MoveNext(); )
			{
				year = (Year)de.Value;

				if (year.ShouldSerialize())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets a user-defined object that can be used to contain any additional information associated with the object.
		/// </summary>
		[TypeConverter(typeof(StringConverter))]
		[LocalizedDescription("LD_UltraCalendarInfo_P_Tag")]
		[LocalizedCategory("LC_Data")]
		public object Tag
		{
			get
			{
				return this.tagValue;
			}
			set
			{
				if (value != this.tagValue)
				{
					this.tagValue = value;
					this.FireCalendarInfoChangedEventHelper(null, PropertyIds.Tag);

				}
			}
		}

		/// <summary>
		/// Indicates whether the Tag property holds an object which can be serialized.
		/// </summary>
		/// <returns>True if serializable, false otherwise.</returns>
		protected bool ShouldSerializeTag()
		{
			// Tag is persisted only when the utility judges its runtime type serializable.
			return Infragistics.Shared.Serialization.Utils.IsSafelySerializable(this.Tag);
		}

		/// <summary>
		/// Resets the Tag property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTag()
		{   
			this.Tag = null;
		}



		#region Event-Related

		/// <summary>
		/// Gets an object that controls the enabling and disabling of all events.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CalendarInfoEventManager EventManager
		{
			get
			{
				if (null == this.eventManager)
					this.eventManager = new CalendarInfoEventManager(this);

				return this.eventManager;
			}
		}

		#endregion //Event-Related

		/// <summary>
		/// Resets the <see cref="Year"/> objects held by the component, along with their child objects, and clears the disabled dates.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYears()
		{
			if (this.disabledDates != null)
			{
				this.disabledDates.Clear();
				this.disabledDates = null;
			}

			if (this.yearHash == null)
				return;

			// The flag stays set for the whole year-by-year reset and is cleared in finally even
			// if a Year.Reset throws.
			this.isResettingYears = true;

			try
			{
				Year year;

				foreach (DictionaryEntry de in this.yearHash)
				{
					year = de.Value as Year;

					if (null != year)
						year.Reset(true);
				}
			}
			finally
			{
				this.isResettingYears = false;
			}

			// After the reset, the active day and its month and year re-raise their initialize
			// events, so handlers can re-apply per-day settings to the day still in use.
			if (null != this.activeDay)
			{
				if (null != this.activeDay.Month)
				{
					if (null != this.activeDay.Month.Year)
						this.activeDay.Month.Year.VerifyInitializeEventWasInvoked();

					this.activeDay.Month.VerifyInitializeEventWasInvoked();
				}

				this.activeDay.VerifyInitializeEventWasInvoked();
			}

			this.FireCalendarInfoChangedEventHelper(null, PropertyIds.YearsList);
		}

		#endregion //Private Members

		#region Public Members

		#region SelectedDateRanges

		/// <summary>
		/// Returns a SelectedDateRanges object that contains the currently selected date ranges.
		/// </summary>
		/// <remarks>
		/// <p class="body">The object is created on first access and is managed by the UltraCalendarInfo.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalendarInfo_P_SelectedDateRanges")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedDateRanges SelectedDateRanges
		{
			get
			{
				if (this.selectedDateRanges == null)
				{
					this.selectedDateRanges = new SelectedDateRanges(this, false);
					this.selectedDateRanges.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
				return this.selectedDateRanges;
			}
		}

		/// <summary>
		/// Returns a SelectedDateRanges object that contains the alternately selected date ranges.
		/// </summary>
		/// <remarks>
		/// <p class="body">The object is created on first access and is managed by the UltraCalendarInfo.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraCalendarInfo_P_AlternateSelectedDateRanges")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public SelectedDateRanges AlternateSelectedDateRanges
		{
			get
			{
				if (this.alternateSelectedDateRanges == null)
				{
					this.alternateSelectedDateRanges = new SelectedDateRanges(this, true);
					this.alternateSelectedDateRanges.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
				return this.alternateSelectedDateRanges;
			}
		}

		#endregion //SelectedDateRanges

		#region AlternateSelectedTypeDay

		/// <summary>
		/// Gets or sets the type of alternate day selection allowed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The alternate selection type can be specified as none, single, or extended. When the value is set to none, no days may be alternately selected. When the value is set to single, only one day can be alternately selected at a time. When the value is set to extended, multiple days can be alternately selected.</p>
		/// <p class="body">The value cannot be changed while the BeforeAlternateSelectedDateRangeChange event is in progress, nor set to a type that does not allow the number of days currently in the <see cref="AlternateSelectedDateRanges"/>.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_AlternateSelectTypeDay")]
		public SelectType AlternateSelectTypeDay
		{
			get
			{
				return this.alternateSelectTypeDay;
			}
			set
			{
				if (value != this.alternateSelectTypeDay)
				{
					// Order matters. An undefined enum value is rejected first, then any change
					// during the before-change event, then a type too narrow for the current
					// number of alternately selected days.
					if (false == Enum.IsDefined(typeof(SelectType), value))
						throw new System.ArgumentException();

					if (this.EventManager.InProgress(CalendarInfoEventIds.BeforeAlternateSelectedDateRangeChange))
						throw new System.NotSupportedException(SR.GetString("LE_UltraCalendarInfo_Exception_AlternateSelectTypeDay_1"));

					switch (value)
					{
						case SelectType.None:
							if (this.AlternateSelectedDateRanges.SelectedDaysCount > 0)
								throw new System.NotSupportedException(SR.GetString("LE_UltraCalendarInfo_Exception_AlternateSelectTypeDay_2"));
							break;
						case SelectType.Single:
							if (this.AlternateSelectedDateRanges.SelectedDaysCount > 1)
								throw new System.NotSupportedException(SR.GetString("LE_UltraCalendarInfo_Exception_AlternateSelectTypeDay_3"));
							break;
					}
					
					this.alternateSelectTypeDay = value;

					this.FireCalendarInfoChangedEventHelper(null, PropertyIds.AlternateSelectTypeDay);
				}
			}
		}

		/// <summary>
		/// Indicates whether the AlternateSelectTypeDay property value is different from its default value. This method is used by the 
		/// strongly typed Infragistics control serializers to determine whether the design time code needs to register the property for 
		/// subsequent persistence to the form.
		/// </summary>
		/// <returns>True if AlternateSelectTypeDay is different from its default value, false otherwise.</returns>
		protected bool ShouldSerializeAlternateSelectTypeDay()
		{
			return this.alternateSelectTypeDay != SelectType.Extended;
		}

		/// <summary>
		/// Resets the AlternateSelectTypeDay property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlternateSelectTypeDay()
		{
			this.AlternateSelectTypeDay = SelectType.Extended;
		}

		#endregion //AlternateSelectedTypeDay

		#region MaxAlternateSelectedDays

		/// <summary>
		/// Gets or sets the maximum number of days that may be alternately selected within a month view control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_MaxAlternateSelectedDays")]
		public int MaxAlternateSelectedDays
		{
			get
			{
				return this.maxAlternateSelectedDays;
			}
			set
			{
				if (value != this.maxAlternateSelectedDays)
				{
					// 0 means unlimited. The current selection count is therefore checked only
					// against a nonzero limit.
					if (value < 0)
					{
						StringBuilder sb = new StringBuilder(100);
						sb.Append("The value supplied for MaxAlternateSelectedDays must be 0 or greater (0 = unlimited)");
						throw new System.ArgumentOutOfRangeException(SR.GetString("LE_UltraCalendarInfo_PropertyName_MaxAlternateSelectedDays"), sb.ToString());
					}

					if (this.EventManager.InProgress(CalendarInfoEventIds.BeforeAlternateSelectedDateRangeChange))
						throw new System.NotSupportedException(SR.GetString("LE_UltraCalendarInfo_Exception_MaxAlternateSelectedDays_1"));

					if (value < this.AlternateSelectedDateRanges.SelectedDaysCount && value != 0)
						throw new System.NotSupportedException(SR.GetString("LE_UltraCalendarInfo_Exception_MaxAlternateSelectedDays_2"));

					this.maxAlternateSelectedDays = value;

					this.FireCalendarInfoChangedEventHelper(null, PropertyIds.MaxAlternateSelectedDays);
				}
			}
		}

		/// <summary>
		/// Indicates whether the MaxAlternateSelectedDays property value is different from its default value. This method is used by the 
		/// strongly typed Infragistics control serializers to determine whether the design time code needs to register the property for 
		/// subsequent persistence to the form.
		/// </summary>
		/// <returns>True if MaxAlternateSelectedDays is different from its default value, false otherwise.</returns>
		protected bool ShouldSerializeMaxAlternateSelectedDays()
		{
			return this.maxAlternateSelectedDays != maxSelectedDaysDefault;
		}

		/// <summary>
		/// Resets the MaxAlternateSelectedDays property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxAlternateSelectedDays()
		{
			this.MaxAlternateSelectedDays = maxSelectedDaysDefault;
		}

		#endregion //MaxAlternateSelectedDays

		#region ReminderImage

		/// <summary>
		/// Gets or sets the image displayed in the dialog that pops up when an appointment's reminder becomes due.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_ReminderImage")]
		[LocalizedCategory("LC_Appearance")]
		public Image ReminderImage
		{
			get
			{
				// A null field means the default image is in use. ShouldSerializeReminderImage
				// compares the field, not the getter.
				if (this.reminderImage == null)
					return reminderImageDefault;
				else
					return this.reminderImage;
			}
			set
			{
				if (this.reminderImage != value)
				{
					this.reminderImage = value;
					this.FireCalendarInfoChangedEventHelper(null, PropertyIds.DefaultReminderImage);
				}
			}
		}

		/// <summary>
		/// Resets the ReminderImage property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReminderImage()
		{
			this.ReminderImage = reminderImageDefault;
		}

		/// <summary>
		/// Indicates whether the ReminderImage property value is different from its default value. This method is used by the strongly typed
		/// Infragistics control serializers to determine whether the design time code needs to register the
		/// property for subsequent persistence to the form.
		/// </summary>
		/// <returns>True if ReminderImage is different from its default value, false otherwise.</returns>
		protected bool ShouldSerializeReminderImage()
		{
			return this.reminderImage != reminderImageDefault;
		}
		#endregion //ReminderImage

		#region SelectedAppointments

		/// <summary>
		/// Returns a SelectedAppointmentsCollection object containing currently selected <see cref="Appointment">Appointment</see> objects.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedAppointmentsCollection SelectedAppointments
		{
			get
			{
				if (this.selectedAppointments == null)
				{
					this.selectedAppointments = new SelectedAppointmentsCollection(this);
					this.selectedAppointments.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
				return this.selectedAppointments;
			}
		}

		#endregion //SelectedAppointments

		#region SelectedHolidays

		#region SelectedHolidaysCollection
		/// <summary>
		/// Returns a SelectedHolidayCollection object containing currently selected <see cref="Holiday" /> objects.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedHolidaysCollection SelectedHolidays
		{
			get
			{
				if (null == this.selectedHolidays)
				{
					this.selectedHolidays = new SelectedHolidaysCollection(this);
					this.selectedHolidays.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}

				return this.selectedHolidays;
			}

		}


		#endregion // SelectedHolidaysCollection
		#endregion //SelectedHolidays

		#region SelectedNotes

		/// <summary>
		/// Returns a SelectedNotesCollection object containing currently selected <see cref="Note" /> objects.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedNotesCollection SelectedNotes
		{
			get
			{
				if (this.selectedNotes == null)
				{
					this.selectedNotes = new SelectedNotesCollection(this);
					this.selectedNotes.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
				return this.selectedNotes;
			}
		}
		#endregion // SelectedNotes
	

		#region DayNumbers & WeekNumbers & Ranges

		/// <summary>
		/// Returns the corresponding date value for the <i>first day of the week</i> for a particular date.
		/// </summary>
		/// <param name="date">A date that falls within the desired week.</param>
		/// <returns>the corresponding first day of the week</returns>
		public DateTime GetDateForFirstDayOfWeek(System.DateTime date)
		{
			int year;

			int week = this.GetWeekNumberForDate(date, out year);

			return this.GetDateForFirstDayOfWeek(week, year);
		}

		/// <summary>
		/// Returns the date value for the <i>first day of the week</i> for a particular week.
		/// </summary>
		/// <param name="week">An integer (from 1 - 54) meant to signify a week.</param>
		/// <param name="year">The year number that contains the first day of the week.</param>
		/// <returns>the corresponding date value for the first day of the week</returns>
		public DateTime GetDateForFirstDayOfWeek(int week, int year)
		{
			// Weeks 1 to 54 are accepted. Existence in the given year is not checked here, so a
			// week past the year's end yields a date in the next year.
			if ((week < 1) || (week > 54))
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_49"), week, SR.GetString("LE_V2_Exception_137"));

			// Get the first day of the year's first week and count forward from there.
			DateTime weekOneDate = this.GetFirstWeekOfYearDate(year);
			// Week 3 starts 14 days after week one's first day.
			return weekOneDate.AddDays(7 * (week - 1));
		}

		internal bool IsWeekEnabled(int week, int year)
		{
			if (null != this.weeksOfYear)
				if (this.weeksOfYear.Exists(week))
					if (this.WeeksOfYear[week].Enabled == false)
						return false;

			if (this.YearExists(year))
				if (this.GetYear(year).WeekExists(week))
					if (this.GetWeek(week, year).Enabled == false)
						return false;

			// Determine date of the week
			DateTime firstDayOfWeek = this.GetDateForFirstDayOfWeek(week, year);

			// Loop through each day; if any day in the week is enabled, return true
			for (int i = 0; i < 7; ++i)
			{
				if (this.IsDateEnabled(firstDayOfWeek.AddDays(i)))
					return true;
			}

			// If we've gotten this far, the week is NOT enabled
			return false;
		}

		internal bool IsMonthEnabled(int month, int year)
		{
			if (null != this.monthsOfYear)
				if (this.monthsOfYear.Exists(month))
					if (this.MonthsOfYear[(YearMonthEnum)month].Enabled == false)
						return false;

			if (this.YearExists(year))
				if (this.GetYear(year).MonthExists(month))
					if (this.GetMonth(month, year).Enabled == false)
						return false;

			// Loop through every day of that month; if any day is enabled, return true
			for (DateTime date = new DateTime(year, month, 1);
				date.Month == month;
				date = date.AddDays(1))
			{
				if (this.IsDateEnabled(date))
					return true;
			}

			// If we've gotten this far, the month is NOT enabled
			return false;
		}

		internal bool IsYearEnabled(int year)
		{
			if (this.YearExists(year))
				if (false == this.GetYear(year).Enabled)
					return false;

			// loop through every month in the year; if any month is enabled, return true
			for (int i = 1; i <= 12; ++i)
			{
				if (this.IsMonthEnabled(i, year))
					return true;
			}

			// if we've gotten this far, the year is not enabled
			return false;
		}

		internal bool IsDateEnabled(DateTime date)
		{
			// Checks run from the cheapest to the most specific. A date outside MinDate..MaxDate,
			// or held in disabledDates, is rejected before any object lookup. Each level, year,
			// month, week, weekday, day of month and day of year, can only disable a date, never
			// enable one.
			if (date < this.MinDate || date > this.MaxDate)
				return false;

			if (this.IsDateDisabled(date))
				return false;

			if (this.DaysOfWeek.Exists((int)date.DayOfWeek))
				if (false == this.DaysOfWeek[(DayOfWeekEnum)date.DayOfWeek].Enabled)
					return false;

			// The week number follows the current culture's calendar and week rule, so the same
			// date can map to a different Week object when the rule changes.
			int week = this.GetWeekNumberForDate(date);

			if (this.YearExists(date.Year))
			{
				Year year = this.GetYear(date.Year);
				
                if (false == year.Enabled)
					return false;

				if (year.MonthExists(date.Month))
					if (false == year.GetMonth(date.Month).Enabled)
						return false;

				if (year.WeekExists(week))
					if (false == year.GetWeek(week).Enabled)
						return false;
			}

			if (null != this.monthsOfYear)
				if (this.MonthsOfYear.Exists(date.Month))
					if (false == this.MonthsOfYear[(YearMonthEnum)date.Month].Enabled)
						return false;

			if (null != this.weeksOfYear)
				if (this.WeeksOfYear.Exists(week))
					if (false == this.weeksOfYear[week].Enabled)
						return false;

			if (null != this.daysOfMonth)
				if (this.DaysOfMonth.Exists(date.Day))
					if (false == this.DaysOfMonth[date.Day].Enabled)
						return false;

			if (null != this.daysOfYear)
				if (this.DaysOfYear.Exists(date.Month, date.Day))
					if (false == this.DaysOfYear[date.Month, date.Day].Enabled)
						return false;

			return true;
		}

		internal bool IsDateDisabled(DateTime date)
		{
			return (this.disabledDates != null) && this.disabledDates.ContainsKey(date);
		}

		/// <summary>
		/// disabledDates stays null while no day is disabled. It is created only when a first day
		/// becomes disabled and is set back to null when its last entry is removed, so
		/// IsDateDisabled costs nothing in the common case.
		/// </summary>
		internal void ProcessDayEnabledStateChanged(DateTime date, bool enabled)
		{
			if (null == this.disabledDates)
			{
				if (enabled)
					return;

				this.disabledDates = new Hashtable(10);
			}

			// Repeated calls with the same state do nothing. Only a change from enabled to
			// disabled, or the reverse, alters the table.
			bool existingValue = this.disabledDates.ContainsKey(date);

			// already disabled and staying disabled
			if (existingValue && enabled == false)
				return;

			if (existingValue && enabled == true)
				this.disabledDates.Remove(date);
			else if (!existingValue && enabled == false)
				this.disabledDates.Add(date, false);

			if (0 == this.disabledDates.Count)
				this.disabledDates = null;
		}

		internal bool IsDateSelectable(DateTime date)
		{
			if (date < this.MinDate || date > this.MaxDate)
				return false;

			// Days of a hidden weekday cannot be selected even when enabled. Only this check adds
			// anything beyond IsDateEnabled.
			if (this.DaysOfWeek[(DayOfWeekEnum)date.DayOfWeek].Visible == false)
				return false;

			if (this.IsDateEnabled(date) == false)
				return false;

			return true;
		}

		private bool YearExists(int year)
		{
			// Years are keyed by their number as a string, matching how CalendarInfoStreamer fills
			// the table.
			return (this.yearHash != null) && this.yearHash.ContainsKey(year.ToString());
		}

		internal string WeekDoesNotExistErrorString(int week, int year)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Week #");
			sb.Append(week);
			sb.Append(" does not exist in year ");
			sb.Append(year);
			sb.Append(" based on the current week rule [");
			sb.Append(this.WeekRule.ToString());
			sb.Append("] and starting day of week [");
			sb.Append(this.FirstDayOfWeekResolved.ToString());
			sb.Append("].");

			return sb.ToString();
		}

		internal bool IsWeekNumberValid(int week, int year)
		{
			// Only the upper bound is checked. The caller is expected to guarantee a week number
			// of at least 1.
			return week <= this.LastWeekNumberInYear(year);
		}

		#endregion //DayNumbers & WeekNumbers

		#region Reparentable Methods

		internal bool ReparentAppointment(Appointment appointment, UltraCalendarInfo destination)
		{
			bool restoreAppointment = false;

			if (null == appointment || appointment.Disposed)
				return false;

			if (null == destination)
				return false;

			if (destination == this)
				return false;

			// Selection is captured now because removal from the collection may clear it. It is
			// restored if the destination rejects the appointment.
			bool wasSelected = appointment.Selected;
		
			try
			{
				// Open dialogs are closed and appearances detached before the move, so nothing
				// keeps pointing at this instance's appearances.
				appointment.IsBeingReparented = true;

				if (appointment.apptDialog != null)
					appointment.apptDialog.Close();
				if (appointment.reminderDialog != null)
					appointment.reminderDialog.Close();

				appointment.SetAppearancesCollection(null);

				// remove from this UltraCalendarInfo
				this.Appointments.Remove(appointment);

				// If the appointment is still present after Remove, the removal was refused and
				// the appointment stays here unchanged.
				if (this.Appointments.Contains(appointment))
				{
					restoreAppointment = true;
					return false;
				}
				else
				{
					// drop the reference to this UltraCalendarInfo
					appointment.ClearCalendarInfo();

					// add to the destination
					destination.Appointments.Add(appointment);

					// If the destination refuses the appointment, it is re-added here with its
					// selection restored, and false is returned.
					if (!destination.Appointments.Contains(appointment))
					{
						// see if we can restore this appointment to our collection.
						appointment = this.Appointments.Add(appointment);

						if (wasSelected)
							appointment.Selected = wasSelected;

						restoreAppointment = true;

						return false;
					}
					else
						return true;
				}
			}
			catch (Exception)
			{
				// Any exception also counts as a failed move. The appearances are reattached here.
				restoreAppointment = true;
			}
			finally
			{
				
				// On every path the reparent flag is cleared and the reminder timer is re-armed
				// against the appointment's new owner.
				if (restoreAppointment)
				{
					appointment.SetAppearancesCollection(this.Appearances);
				}

				appointment.IsBeingReparented = false;
					
				if (appointment.HasReminder)
					appointment.CheckTimer();
			}

			return false;
		}

		#endregion //Reparentable Methods

		#region Utilities

		/// <summary>
		/// Determines whether two date ranges overlap.
		/// </summary>
		/// <param name="rangeStart1">The start of the first range being tested for intersection.</param>
		/// <param name="rangeEnd1">The end of the first range being tested for intersection.</param>
		/// <param name="rangeStart2">The start of the second range being tested for intersection.</param>
		/// <param name="rangeEnd2">The end of the second range being tested for intersection.</param>
		/// <returns>
		/// <p class="body">True - If the two date ranges overlap.
		/// <p class="body">False - If the two date ranges do not overlap.
		/// </returns>
    internal static bool DoDateRangesIntersect(DateTime rangeStart1, DateTime rangeEnd1, DateTime rangeStart2, DateTime rangeEnd2)
		{
			// Ends are inclusive. Ranges that only touch at one instant still count as
			// intersecting.
			if (rangeEnd1 < rangeStart2 || rangeStart1 > rangeEnd2)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Determines whether two date ranges are adjacent, i.e. exactly one range starts where the other ends.
		/// </summary>
		/// <param name="rangeStart1">The start of the first range being tested for adjacency.</param>
		/// <param name="rangeEnd1">The end of the first range being tested for adjacency.</param>
		/// <param name="rangeStart2">The start of the second range being tested for adjacency.</param>
		/// <param name="rangeEnd2">The end of the second range being tested for adjacency.</param>
		/// <returns>
		/// <p class="body">True - If the two date ranges are adjacent.
		/// <p class="body">False - If the two date ranges are not adjacent.
		/// </returns>
    internal static bool AreDateRangesAdjacent(DateTime rangeStart1, DateTime rangeEnd1, DateTime rangeStart2, DateTime rangeEnd2)
		{
			// Exclusive-or makes a range that starts and ends on the same points as the other
			// count as not adjacent.
			if (((rangeEnd2 == rangeStart1) ^ (rangeStart2 == rangeEnd1)))
				return true;
			else
				return false;
		}


		/// <summary>
		/// Returns an integer indicating the last week number in a year, based on the WeekRule and FirstDayOfWeek properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method uses the control's regional settings. You can alter the default FirstDayOfWeek setting for a control by specifying a different in the calling control's FirstDayOfWeek property, and change the WeekRule setting by specifying a new rule in the calling control's WeekRule property.</p>
		/// </remarks>
		/// <param name="year">four-digit year number</param>
		/// <returns>Returns an integer indicating the last week number in a year, based on the WeekRule and FirstDayOfWeek properties.</returns>
		public int LastWeekNumberInYear(int year)
		{
			CalendarWeekRule calendarWeek = this.weekRule;
			System.DayOfWeek firstDayOfWeek = (System.DayOfWeek)this.FirstDayOfWeekResolved;
			Calendar cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;

			// Walks back from Dec 31 past any days numbered week 1, which belong to next year's
			// first week, so the last real week number of this year is returned, for example 52 or
			// 53.
			DateTime yearStart = new DateTime(year, 12, 31);

			while (this.GetWeekNumberForDate(yearStart) == 1)
			{
				yearStart = yearStart.AddDays(-1);
			}

			return this.GetWeekNumberForDate(yearStart);
		}

		/// <summary>
		/// Returns a DateTime indicating the first week of the specified year.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method uses the control's regional settings. You can alter the default FirstDayOfWeek setting for a control by specifying a different in the calling control's FirstDayOfWeek property, and change the WeekRule setting by specifying a new rule in the calling control's WeekRule property.</p>
		/// </remarks>
		/// <param name="year">Four-digit year number.</param>
		/// <returns>Returns a DateTime object representing the first week of the specified year, based on the control's FirstDayOfWeek and WeekRule properties.</returns>
		public DateTime GetFirstWeekOfYearDate(int year)
		{
			CalendarWeekRule rule	= this.weekRule;
			System.DayOfWeek fdw			= (System.DayOfWeek)this.FirstDayOfWeekResolved;
			Calendar cal            = System.Globalization.CultureInfo.CurrentCulture.Calendar;

			// 1st January
			DateTime jan1Date = new DateTime(year, 1, 1);

			// days into the fdw
			int daysIntoFdw = jan1Date.DayOfWeek - fdw;

			// moving before the minimum date throws; that is handled below
			try
			{
				// Negative offsets wrap around the week. Under FirstDay, -2 steps back 5 days to
				// the previous occurrence of the first day of week. It never moves forward,
				// because Jan 1 always falls in week one.
				switch (rule)
				{
					case CalendarWeekRule.FirstFourDayWeek:
						// Jan. 1 falls on one of the first four days of the week.  The week containing Jan. 1 for the year.  Otherwise, the first fdw of the year.
						if (daysIntoFdw > 3)
							jan1Date = jan1Date.AddDays(7 - daysIntoFdw);
						else if (daysIntoFdw < -3)
							jan1Date = jan1Date.AddDays(-(7 + daysIntoFdw));
						else
							jan1Date = jan1Date.AddDays(-daysIntoFdw);

						break;
					case CalendarWeekRule.FirstFullWeek:
						// The first full week of the year is the first week of that year.
						if (daysIntoFdw > 0)
							jan1Date = jan1Date.AddDays(7 - daysIntoFdw);
						else if (daysIntoFdw < 0)
							jan1Date = jan1Date.AddDays(-daysIntoFdw);

						break;
					case CalendarWeekRule.FirstDay:
					default:
						// The first week of the year begins with the first day of the year.
						if (daysIntoFdw < 0)
							jan1Date = jan1Date.AddDays(-(7 + daysIntoFdw));
						else
							jan1Date = jan1Date.AddDays(-daysIntoFdw);

						break;
				}
			}
			catch
			{
				// Stepping back from year 1 passes DateTime.MinValue and AddDays throws. For year
				// 1 the start is clamped to Jan 1. For any other year the date keeps whatever
				// value it held before the throw.
				if (year == 1)
				{
					jan1Date = new DateTime(1, 1, 1);
				}
			}

			return jan1Date;
		}


		/// <summary>
		/// Returns an integer value that corresponds to a week number, and will account for a different culture's calendar and first day of the week.
		/// </summary>
		/// <param name="date">A DateTime object to use when calculating a week number.</param>
		/// <returns>Returns an integer value that corresponds to a week number, and will account for a different culture's calendar and first day of the week.</returns>
		public int GetWeekNumberForDate(DateTime date)
		{
			int year;
			return this.GetWeekNumberForDate(date, out year);
		}


		/// <summary>
		/// Returns an integer value that corresponds to a week number for a date.
		/// </summary>
		/// <param name="date">A DateTime object to use when calculating a week number.</param>
		/// <param name="yearContainingWeek">An int that is returned specifying the year the week resides in.</param>
		/// <returns>Returns an integer value that corresponds to a week number for a date.</returns>
		public int GetWeekNumberForDate(DateTime date, out int yearContainingWeek)
		{
			int week;
			Calendar calendar	= System.Globalization.CultureInfo.CurrentCulture.Calendar;

			// GetWeekOfYear throws outside the culture calendar's supported range, so the date is
			// clamped to that range first.
			VerifyDate(calendar, ref date);

			week = calendar.GetWeekOfYear(date, this.WeekRule, (System.DayOfWeek)this.FirstDayOfWeekResolved);

			// A low week number in the last month belongs to the next year; a high one in the first month to the previous year.
			int yearContainingDateOfWeek = date.Year;
			try
			{
				// GetMonthsInYear can throw near the calendar's limits. In that case the date's
				// own year is kept.
				int monthsInYear = calendar.GetMonthsInYear(date.Year); 

				if (date.Month == monthsInYear && week <= 2)
					yearContainingDateOfWeek++;
				else if (date.Month == 1 && week >= 52)
					yearContainingDateOfWeek--;
			}
			catch (ArgumentOutOfRangeException)
			{
			}

			yearContainingWeek = yearContainingDateOfWeek;
			return week;
		}

		private static void VerifyDate(Calendar calendar, ref DateTime date)
		{
			if (date < calendar.MinSupportedDateTime)
			{
				date = calendar.MinSupportedDateTime;
			}
			else
			{
				if (date > calendar.MaxSupportedDateTime)
				{
					date = calendar.MaxSupportedDateTime;
				}
			}
		}

		internal bool IsDateFirstDayOfWeek(DateTime date)
		{
			return (int)this.FirstDayOfWeekResolved == (int)date.DayOfWeek;
		}


		/// <summary>
		/// Returns the week number for the first day of a particular month and year based on CalendarWeekRule and FirstDayOfWeek settings.
		/// </summary>
		/// <param name="month">the month value</param>
		/// <param name="year">the year value</param>
		/// <returns>the week number for the first day of a particular month and year</returns>
		public int GetWeekNumberForFirstDayOfMonth(int month, int year)
		{
			DateTime date = new DateTime(year, month, 1);
			return this.GetWeekNumberForDate(date);
		}


		/// <summary>
		/// Returns the week number for the last day of a particular month and year based on CalendarWeekRule and FirstDayOfWeek settings.
		/// </summary>
		/// <param name="month">the month value</param>
		/// <param name="year">the year value</param>
		/// <returns>the week number for the last day of a particular month and year</returns>
		public int GetWeekNumberForLastDayOfMonth(int month, int year)
		{
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));
			return this.GetWeekNumberForDate(date);
		}

		#endregion //Utilities

		#region Reminder Methods

		private ReminderDialog ReminderDialog
		{
			get
			{
				// The dialog is recreated if it was closed and disposed, so one dialog instance
				// collects all due reminders.
				if (reminderDialog == null || reminderDialog.IsDisposed)
					reminderDialog = new ReminderDialog(this);

				return reminderDialog;
			}
		}

		internal void DisplayReminderDialog(Appointment appointment)
		{
			try
			{
				CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appointment);
				this.OnBeforeDisplayReminderDialog(e);

				if (e.Cancel) 
					return;

				// A false return means the dialog did not take the reminder, so nothing is shown.
				bool successful = this.ReminderDialog.AddAppointmentReminder(appointment);
				if (!successful)
					return;

				if (!this.ReminderDialog.Visible)
				{
					// The dialog opens minimized while a modal or minimized form is active, so it
					// does not pop over it or steal focus.
					Form activeForm = ScheduleUtilities.ActiveForm;

					if (activeForm != null && (activeForm.Modal || activeForm.WindowState == FormWindowState.Minimized))
						reminderDialog.WindowState = FormWindowState.Minimized;
					else
						reminderDialog.WindowState = FormWindowState.Normal;

					reminderDialog.Show();
				}
			}
			catch
			{
			}
		}
		#endregion //Reminder Methods

		#endregion //Public Members


		#region Event Methods

		#region OnCalendarInfoChanged

		/// <summary>
		/// Called before the CalendarInfoChanged event fires.
		/// </summary>
		protected virtual void OnCalendarInfoChanged(CalendarInfoChangedEventArgs e)
		{
			if (null == this.calendarInfoChanged)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.CalendarInfoChanged))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.CalendarInfoChanged);

			try
			{                
				// invoke the event
				this.calendarInfoChanged(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.CalendarInfoChanged);
			}
		}

		#endregion //OnCalendarInfoChanged

		#region OnInitializeDay

		/// <summary>
		/// Called before the InitializeDay event fires.
		/// </summary>
		protected virtual void OnInitializeDay(InitializeDayEventArgs e)
		{
			if (null == this.InitializeDay)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.InitializeDay))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.InitializeDay);

			try
			{
				// invoke the event
				this.InitializeDay(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.InitializeDay);
			}
		}

		#endregion //OnInitializeDay

		#region OnInitializeWeek

		/// <summary>
		/// Invoked before the initialize week event is raised of an object in the UltraCalendarInfo control
		/// </summary>
		protected virtual	void	OnInitializeWeek( InitializeWeekEventArgs e )
		{
			if (this.InitializeWeek == null)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.InitializeWeek))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.InitializeWeek);
			
			try
			{
				// invoke the event
				this.InitializeWeek(this, e);

			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.InitializeWeek);
			}
		}

		#endregion //OnInitializeWeek

		#region OnInitializeMonth

		/// <summary>
		/// Called before the InitializeMonth event fires.
		/// </summary>
		protected virtual void OnInitializeMonth(InitializeMonthEventArgs e)
		{
			if (null == this.InitializeMonth)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.InitializeMonth))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.InitializeMonth);

			try
			{
				// invoke the event
				this.InitializeMonth(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.InitializeMonth);
			}
		}

		#endregion //OnInitializeMonth

		#region OnInitializeYear

		/// <summary>
		/// Called before the InitializeYear event fires.
		/// </summary>
		protected virtual void OnInitializeYear(InitializeYearEventArgs e)
		{
			if (null == this.InitializeYear)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.InitializeYear))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.InitializeYear);

			try
			{
				// invoke the event
				this.InitializeYear(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.InitializeYear);
			}
		}

		#endregion //OnInitializeYear

		#region OnAfterActiveDayChanged

		/// <summary>
		/// Called before the AfterActiveDayChanged event fires.
		/// </summary>
		protected virtual void OnAfterActiveDayChanged(AfterActiveDayChangedEventArgs e)
		{
			if (null == this.AfterActiveDayChanged)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AfterActiveDayChanged))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.AfterActiveDayChanged);

			try
			{
				// invoke the event
				this.AfterActiveDayChanged(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AfterActiveDayChanged);
			}
		}

		#endregion //OnAfterActiveDayChanged

		#region OnBeforeActiveDayChanged

		/// <summary>
		/// Called before the BeforeActiveDayChanged event fires.
		/// </summary>
		protected virtual void OnBeforeActiveDayChanged(BeforeActiveDayChangedEventArgs e)
		{
			if (null == this.BeforeActiveDayChanged)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.BeforeActiveDayChanged))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.BeforeActiveDayChanged);

			try
			{
				// invoke the event
				this.BeforeActiveDayChanged(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.BeforeActiveDayChanged);
			}
		}

		#endregion //OnBeforeActiveDayChanged

		#region OnBeforeDisplayAppointmentDialog

		/// <summary>
		/// Called before the BeforeDisplayAppointmentDialog event fires.
		/// </summary>
		protected virtual void OnBeforeDisplayAppointmentDialog(DisplayAppointmentDialogEventArgs e)
		{
			if (null == this.BeforeDisplayAppointmentDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.BeforeDisplayAppointmentDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.BeforeDisplayAppointmentDialog);

			try
			{
				// invoke the event
				this.BeforeDisplayAppointmentDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.BeforeDisplayAppointmentDialog);
			}
		}

		#endregion //OnBeforeDisplayAppointmentDialog

		#region OnAfterCloseAppointmentDialog

		/// <summary>
		/// Called before the AfterCloseAppointmentDialog event fires.
		/// </summary>
		protected virtual void OnAfterCloseAppointmentDialog(AppointmentEventArgs e)
		{
			if (null == this.AfterCloseAppointmentDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AfterCloseAppointmentDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.AfterCloseAppointmentDialog);

			try
			{
				// invoke the event
				this.AfterCloseAppointmentDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AfterCloseAppointmentDialog);
			}
		}

		#endregion //OnAfterCloseAppointmentDialog

		#region OnBeforeDisplayAppointmentRecurrenceDialog

		/// <summary>
		/// Called before the BeforeDisplayAppointmentRecurrenceDialog event fires.
		/// </summary>
		protected virtual void OnBeforeDisplayAppointmentRecurrenceDialog(DisplayAppointmentRecurrenceDialogEventArgs e)
		{
			if (null == this.beforeDisplayAppointmentRecurrenceDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog);

			try
			{
				// invoke the event
				this.beforeDisplayAppointmentRecurrenceDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog);
			}
		}

		#endregion //OnBeforeDisplayAppointmentRecurrenceDialog

		#region OnAfterCloseAppointmentRecurrenceDialog

		/// <summary>
		/// Called before the AfterCloseAppointmentRecurrenceDialog event fires.
		/// </summary>
		protected virtual void OnAfterCloseAppointmentRecurrenceDialog(AppointmentEventArgs e)
		{
			if (null == this.afterCloseAppointmentRecurrenceDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog);

			try
			{
				// invoke the event
				this.afterCloseAppointmentRecurrenceDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog);
			}
		}

		#endregion //OnAfterCloseAppointmentRecurrenceDialog

		#region OnBeforeDisplayReminderDialog

		/// <summary>
		/// Called before the BeforeDisplayReminderDialog event fires.
		/// </summary>
		protected virtual void OnBeforeDisplayReminderDialog(CancelableAppointmentEventArgs e)
		{
			if (null == this.BeforeDisplayReminderDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.BeforeDisplayReminderDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.BeforeDisplayReminderDialog);

			try
			{
				// invoke the event
				this.BeforeDisplayReminderDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.BeforeDisplayReminderDialog);
			}
		}

		#endregion //OnBeforeDisplayReminderDialog

		#region OnAfterCloseReminderDialog

		/// <summary>
		/// Called before the AfterCloseReminderDialog event fires.
		/// </summary>
		protected virtual void OnAfterCloseReminderDialog(System.EventArgs e)
		{
			if (null == this.AfterCloseReminderDialog)
				return;

			// verify that this event can be fired
			if (false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AfterCloseReminderDialog))
				return;

			// increment the number of times this event is being invoked
			this.EventManager.IncrementInProgress(CalendarInfoEventIds.AfterCloseReminderDialog);

			try
			{
				// invoke the event
				this.AfterCloseReminderDialog(this, e);
			}
			finally
			{
				// decrement the count of events being invoked
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AfterCloseReminderDialog);
			}
		}

		#endregion //OnAfterCloseReminderDialog

		#endregion // Event Methods
	}
}
