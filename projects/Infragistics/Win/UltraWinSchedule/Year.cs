using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics ;

using System.Text;

using Infragistics.Shared ;


using System.Security.Permissions;

using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a year within a calendar.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>Year</b> object provides access to the various types of information associated with a particular year in a calendar.</p>
	/// <p class="body">There is a single <b>Year</b> object for each year that is being displayed in the calendar, or that the user has accessed programmatically via the calendar's <b>GetYear</b> method.</p>
	/// <p class="body">A collection of Year objects is exposed by the <b>Years</b> property of the <b>UltraCalendarInfo</b> object.</p>
	/// </remarks>
	/// <seealso cref="Month"/>
	/// <seealso cref="Week"/>
	/// <seealso cref="UltraCalendarInfo.Years"/>
	/// <seealso cref="UltraCalendarInfo.GetYear"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.Appointments"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.Holidays"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.Notes"/>
	[Serializable]
	public class Year  : SubObjectBase, ISerializable
	{
		private const bool enabledDefault = true;

		private UltraCalendarInfo owningCalendarInfo;
		private Month[]			months	= new Month[12];
		private Week[] weeks = new Week[54];
		private int				year;
		private AppointmentsSubsetCollection			appointments;
		private HolidaysSubsetCollection				holidays;
		private NotesSubsetCollection					notes;
		private bool				enabled;
		private int				weekVersion				= -1;
		private int				lastWeekInYear			= -1;
		private DateTime		startOfWeekOne;

		private bool wasInitializeEventInvoked;

		internal Year(UltraCalendarInfo owningCalendarInfo, int year)
		{
			this.owningCalendarInfo		= owningCalendarInfo;
			this.year		= year;
			
			this.Reset();
			this.UpdateWeekVersionInfo();
		}

		private void UpdateWeekVersionInfo()
		{
			// Weeks are cached per week version of the calendar; when the calendar's week rules
			// change, the start of week one and the last week number are recomputed and any cached
			// Week past the new last week is dropped.
			if (this.weekVersion != this.CalendarInfo.WeekVersion)
			{
				this.startOfWeekOne	= this.CalendarInfo.GetDateForFirstDayOfWeek(1, this.year);
				this.lastWeekInYear	= this.CalendarInfo.LastWeekNumberInYear(this.year);
				
				// Remove any Weeks that no longer are valid for this year.
				for (int weekNum = this.lastWeekInYear + 1; weekNum <= 54; weekNum++)
				{
					Week week = this.weeks[weekNum - 1];

					if (null != week)
					{
						// Detach the handler before dropping the week so the discarded Week no
						// longer forwards property changes to this year.
						week.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
						this.weeks[weekNum - 1]	= null;
					}
				}

				// Record the version only after the cache is rebuilt, so a throw in the calls
				// above leaves the year stale and the next access retries.
				this.weekVersion	= this.CalendarInfo.WeekVersion;
			}
		}

		/// <summary>
		/// Resets the properties of the Year, Month, Week, DayOfWeek and Day objects to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.Reset(false);
		}

		/// <summary>
		/// Reset() keeps the initialized flags so the initialize events are not raised again;
		/// Reset(true) also clears them on this year and on every cached month and week.
		/// </summary>
		internal void Reset(bool resetInitializedFlag)
		{
			// Each cached month and week is reset as well, but none is created; slots never
			// accessed stay empty.
			this.ResetEnabled();
			this.ResetStartOfWeekOne();
			this.ResetTag();

			if (resetInitializedFlag)
				this.wasInitializeEventInvoked = false;

			this.ResetMonths(resetInitializedFlag);
			this.ResetWeeks(resetInitializedFlag);
		}

		private void ResetMonths(bool resetInitializedFlag)
		{
			for (int i = 0; i < this.months.Length; i++)
			{
				if (null != this.months[i])
				{
					this.months[i].Reset(resetInitializedFlag);

					if (resetInitializedFlag)
						this.months[i].WasInitializeEventInvoked = false;
				}
			}
		}

		private void ResetWeeks(bool resetInitializedFlag)
		{
			for (int i = 0; i < this.weeks.Length; i++)
			{
				if (null != this.weeks[i])
				{
					this.weeks[i].Reset(resetInitializedFlag);

					if (resetInitializedFlag)
						this.weeks[i].WasInitializeEventInvoked = false;
				}
			}
		}

		/// <summary>
		/// Tells whether the month has been created yet, without creating it. Throws for numbers
		/// outside 1-12.
		/// </summary>
		internal bool MonthExists(int month)
		{
			if (month < 1 || month > 12)
			{
				StringBuilder sb = new StringBuilder(100);
				sb.Append("Invalid value '"); sb.Append(month.ToString()); sb.Append("' supplied for month number.  Must be in the range 1-12.");

				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), sb.ToString());
			}

			return null != this.months[month - 1];
		}

		/// <summary>
		/// Tells whether the week has been created yet, without creating it or checking it against
		/// the last week of the year. Throws for numbers outside 1-54.
		/// </summary>
		internal bool WeekExists(int week)
		{
			if (week < 1 || week > 54)
			{
				StringBuilder sb = new StringBuilder(100);
				sb.Append("Invalid value '"); sb.Append(week.ToString()); sb.Append("' supplied for week number.  Must be in the range 1-54.");

				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_114"), sb.ToString());
			}

			return null != this.weeks[week - 1];
		}

		/// <summary>
		/// Creates the month on first access, hooks its property changes and makes sure its
		/// initialize event has fired. Throws for numbers outside 1-12.
		/// </summary>
		internal Month GetMonth(int month)
		{
			if (month < 1 || month > 12)
			{
				StringBuilder sb = new StringBuilder(100);
				sb.Append("Invalid value '"); sb.Append(month.ToString()); sb.Append("' supplied for month number.  Must be in the range 1-12.");

				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), sb.ToString());
			}

			if (null == this.months[month - 1])
			{
				this.months[month - 1]									= new Month(this.owningCalendarInfo, this, month);
				this.months[month - 1].SubObjectPropChanged				+= this.SubObjectPropChangeHandler;
			} 
			// Runs on every access, not just on creation, so a month whose flag was cleared by
			// Reset(true) raises its initialize event again on next use.
			this.months[month - 1].VerifyInitializeEventWasInvoked();

			return this.months[month - 1];
		}

		/// <summary>
		/// Creates the week on first access, like GetMonth, but also throws for a week number past
		/// the last week of this year under the current week rules.
		/// </summary>
		internal Week GetWeek(int week)
		{
			if (week < 1 || week > 54)
			{
				StringBuilder sb = new StringBuilder(100);
				sb.Append("Invalid value '"); sb.Append(week.ToString()); sb.Append("' supplied for week number.  Must be in the range 1-54.");				

				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_114"), sb.ToString());
			}

			// Bring the week cache up to date first, because lastWeekInYear decides whether this
			// week number exists at all.
			this.UpdateWeekVersionInfo();

			if (null == this.weeks[week - 1])
			{
				// A week inside 1-54 can still be invalid for this year, for example week 54 when
				// the year ends at week 52 or 53. Only weeks not yet created are checked here,
				// since any cached week beyond the last week was removed just above.
				if (week > this.lastWeekInYear)
				{
					string message = CalendarInfo.WeekDoesNotExistErrorString(week, this.year);

					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_49"), message);									
				}

				this.weeks[week - 1]								= new Week(this.owningCalendarInfo, this, week);
				this.weeks[week - 1].SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
			} 
			// Runs on every access, not just on creation, so a week whose flag was cleared by
			// Reset(true) raises its initialize event again on next use.
			this.weeks[week - 1].VerifyInitializeEventWasInvoked();

			return this.weeks[week - 1];
		}

		#region Serialization support

		/// <summary>
		/// Creates a new instance of the <b>Year</b> object with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> that contains the data to be used to initialize the <b>Year</b> object.</param>
		/// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> of the object being serialized</param>
		/// <remarks>
		/// <p class="body">This overloaded constructor is used during the deserialization of a <b>Year</b> object.</p>
		/// </remarks>
		protected Year(SerializationInfo info, StreamingContext context)
		{
			// Start from defaults so that any property missing from the stream keeps its default
			// value.
			this.Reset();

			SerializationEntry entry;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				entry = enumerator.Current;

				if (entry.ObjectType == typeof(Month))
				{
					// Months and weeks are stored under their 1-based number as the entry name, so
					// the name maps straight to the array slot. A name outside 1-12 or 1-54 throws
					// here.
					this.months[int.Parse(entry.Name) - 1]	= (Month)Utils.DeserializeProperty(entry, typeof(Month), this.months[int.Parse(entry.Name) - 1]);					
				}
				else if (entry.ObjectType == typeof(Week))
				{
					this.weeks[int.Parse(entry.Name) - 1]	= (Week)Utils.DeserializeProperty(entry, typeof(Week), this.weeks[int.Parse(entry.Name) - 1]);
				}
				else
					switch (entry.Name)
					{
						case "Enabled":
							this.enabled					= (bool)	Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
							break;

						case "Tag":
							this.DeserializeTag(entry);
							break;

						case "YearNumber":
							this.year							= (int)		Utils.DeserializeProperty(entry, typeof(int), this.year);
							break;

						default:									
							break;
					}
			}
		}

		/// <summary>
		/// Populates a specified <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> with the data needed to serialize this object.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> to be populated with data.</param>
		/// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> of this <b>Year</b> object.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < 12; i++)
			{
				if (null != this.months[i]
					&& this.months[i].ShouldSerialize())
				{
					Utils.SerializeProperty(info, this.months[i].MonthNumber.ToString(), this.months[i]);
				}
			}

			// Refresh the week cache before writing, so weeks that are no longer valid for the
			// current week rules are not saved.
			this.UpdateWeekVersionInfo();
			for (int i = 0; i < 54; i++)
			{
				if (null != this.weeks[i]
					&& this.weeks[i].ShouldSerialize())
				{
					Utils.SerializeProperty(info, this.weeks[i].WeekNumber.ToString(), this.weeks[i]);
				}
			}

			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.enabled);

			this.SerializeTag(info);

			// YearNumber is always written, since a year cannot be rebuilt without it.
			Utils.SerializeProperty(info, "YearNumber", this.year);
		}

		/// <summary>
		/// Used internally to determine if the object should be serialized.
		/// </summary>
		internal bool ShouldSerialize()
		{
			// Months and weeks are checked as well, so a year whose only non-default data is in
			// its months or weeks is still serialized.
			if (this.ShouldSerializeEnabled()
				|| this.ShouldSerializeTag() )
				return true;

			for (int i = 0; i < 12; i++)
			{
				if (null != this.months[i] && this.months[i].ShouldSerialize())
					return true;					
			}

			for (int i = 0; i < 54; i++)
			{
				if (null != this.weeks[i] && this.weeks[i].ShouldSerialize())
					return true;
			}

			return false;
		}

		/// <summary>
		/// After deserialization the months and weeks have no owner and no handler; this attaches
		/// them to the calendar and subscribes to their property changes.
		/// </summary>
		internal void InitCalendarInfo(UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo		= owningCalendarInfo;

			for (int i = 0; i < 12; i++)
			{
				if (null != this.months[i])
				{
					this.months[i].InitCalendarInfo(owningCalendarInfo, this);
					this.months[i].SubObjectPropChanged				+= this.SubObjectPropChangeHandler;
				}
			}

			for (int i = 0; i < 54; i++)
			{
				if (null != this.weeks[i])
				{
					this.weeks[i].InitCalendarInfo(owningCalendarInfo, this);
					this.weeks[i].SubObjectPropChanged				+= this.SubObjectPropChangeHandler;
				}
			}
		}

		#endregion // Serialization support

		#region Public Properties

		#region CalendarInfo

		/// <summary>
		/// Returns the associated UltraCalendarInfo object (read-only)
		/// </summary>
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion // CalendarInfo

		#region Appointments

		/// <summary>
		/// Returns a collection that contains the appointments for this year (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to obtain references to any calendar <b>Appointments</b> that fall within this year as part of the period of time that each Appointment represents.</p>
		/// <p class="body">An appointment with an <see cref="Infragistics.Win.UltraWinSchedule.Appointment.EndTime">EndTime</see> that falls exactly on the starting date of the year will not be included in the collection; the appointments in the collection will either start in the year or end after the beginning of the year.</p>
		/// <p class="body">The collection is sorted by the appointment start time.</p>
		/// <p class="body">Unlike most other collections in the object model, the Appointments subset collection provides a minimal amount of functionality, and does not allow for the adding/removing of items. If you wish to add/remove appointments, please do so via the appointments collection of the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo">calendar's</see> <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ActivityProvider">Activity Provider</see>.</p>
		/// </remarks>
		/// <seealso cref="AppointmentsSubsetCollection"/>
		/// <seealso cref="AppointmentCollection"/>
		[LocalizedDescription("LD_Year_P_Appointments")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				// Use LogicalDayVersion because the activity collections can change even if 
				// the appointments get added or deleted.
				// 
				if (null != this.appointments && this.appointments.LogicalDayVersion != this.owningCalendarInfo.LogicalDayVersion)
				{
					this.appointments.Dispose();
					this.appointments = null;
				}

				if (null == this.appointments)
				{
					// The range is the calendar year, 1 January to 31 December, before any logical
					// day offset.
					DateTime startTime = new DateTime(this.year, 1, 1 );
					DateTime endTime = new DateTime(this.year, 12, 31 );

					// When the logical day differs from the calendar day, both ends are moved. For
					// example, with a logical day starting at 6:00, 1 January becomes 1 January
					// 6:00, and the end becomes the end of the logical day for 31 December.
					if (this.owningCalendarInfo != null && this.owningCalendarInfo.IsLogicalDayDifferent)
					{
						this.owningCalendarInfo.ApplyLogicalDayOffset(ref startTime);

						DateTime ept = endTime;

						// Calling ApplyLogicalDayOffset on ept needs to produce the same endTime produced 
						// by the earlier call to ApplyLogicalDayOffset, so GetLogicalDayExtent is used.
						// 
						this.owningCalendarInfo.GetLogicalDayExtent( endTime, out ept, out endTime );
					}

					this.appointments = new AppointmentsSubsetCollection( this.owningCalendarInfo, startTime, endTime, true );
				}

				return this.appointments;
			}
		}

		#endregion //Appointments

		#region Holidays

		/// <summary>
		/// Returns a collection that contains the holidays for this year (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to obtain references to any calendar holidays that fall in this year as part of the period of time that each holiday represents.</p>
		/// <p class="body">An holiday with an <see cref="Infragistics.Win.UltraWinSchedule.Holiday.EndDate">EndDate</see> that falls exactly on the starting date of the year will not be included in the collection; the holidays in the collection will either start in the year or end after the beginning of the year.</p>
		/// <p class="body">The collection is sorted by the holiday start time.</p>
		/// <p class="body">Unlike most other collections in the object model, the Holidays subset collection provides a minimal amount of functionality, and does not allow for the adding/removing of items. If you wish to add/remove holidays, please do so via the holidays collection of the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo">calendar's</see> <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ActivityProvider">Activity Provider</see>.</p>
		/// </remarks>
		/// <seealso cref="HolidaysSubsetCollection"/>
		/// <seealso cref="HolidayCollection"/>
		[LocalizedDescription("LD_Year_P_Holidays")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				// Holidays and notes are created once and reused; unlike Appointments they are not
				// rebuilt on a LogicalDayVersion change, only through ResetActivitySubsets.
				if (null == this.holidays)
					this.holidays = new HolidaysSubsetCollection(this.owningCalendarInfo, new DateTime(this.year, 1, 1 ), new DateTime(this.year, 12, 31 ) );

				return this.holidays;
			}
		}

		#endregion //Holidays

		#region Notes

		/// <summary>
		/// Returns a collection that contains the notes for this year (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to obtain references to any calendar notes that fall on days contained within this year.</p>
		/// <p class="body">The collection is sorted by the note date.</p>
		/// <p class="body">Unlike most other collections in the object model, the Notes subset collection provides a minimal amount of functionality, and does not allow for the adding/removing of items. If you wish to add/remove notes, please do so via the notes collection of the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo">calendar's</see> <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.ActivityProvider">Activity Provider</see>.</p>
		/// </remarks>
		/// <seealso cref="NotesSubsetCollection"/>
		/// <seealso cref="NoteCollection"/>
		[LocalizedDescription("LD_Year_P_Notes")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NotesSubsetCollection Notes
		{
			get
			{
				if (null == this.notes)
					this.notes = new NotesSubsetCollection(this.owningCalendarInfo, new DateTime(this.year, 1, 1 ), new DateTime(this.year, 12, 31 ) );

				return this.notes;
			}
		}
		#endregion //Notes
		
		#region Enabled
		/// <summary>
		/// Gets/sets whether navigation to and interaction with the year elements is enabled
		/// </summary>		
		/// <remarks>
		/// <p class="body">A value of True indicates that the year is in an enabled state such that all the information is accessible. False indicates that the year is in a disabled state such that the user cannot navigate to and interact with the various constituent elements (such as months, weeks, etc.) of the year.</p>
		/// <p class="note"><b>Note:</b> A year can also be disabled if it falls outside the <i>AutoDisableYearsBefore</i> and <i>AutoDisableYearsAfter</i> ranges even though this property might be set to true. Use the <see cref="EnabledResolved"/> property to obtain information on the resolved enabled state of the year.</p>
		///
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.EnabledResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.AutoDisableYearsBefore"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.AutoDisableYearsAfter"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Month.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Month.EnabledResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Week.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Week.EnabledResolved"/>
		[LocalizedDescription("LD_Year_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (value != this.enabled)
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Enabled property should be persisted.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// Enabled is saved only when it differs from its default of true.
			return enabled != enabledDefault;
		}

		/// <summary>
		/// Resets Enabled to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}
		#endregion //Enabled
		
		#region YearNumber

		/// <summary>
		/// Returns the calendar year represented by this <b>Year</b>
		/// </summary>
		[LocalizedDescription("LD_Year_P_YearNumber")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public int YearNumber
		{
			get
			{
				return this.year;
			}
		}

		/// <summary>
		/// Indicates whether the YearNumber property should be persisted.
		/// </summary>
		protected bool ShouldSerializeYearNumber()
		{
			return true;
		}
		#endregion //YearNumber

		#region HasActivity

		/// <summary>
		/// Returns true if this year has any activity (appointments, holidays or notes)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasActivity
		{
			get
			{
				// Accessing this property builds all three subset collections if they do not exist
				// yet.
				return this.Appointments.Count > 0 || this.Holidays.Count > 0 || this.Notes.Count > 0;
			}
		}

		#endregion //HasActivity

		#region IsLeapYear

		/// <summary>
		/// Returns true if this year is a leap year
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsLeapYear
		{
			get
			{
				return DateTime.IsLeapYear(this.year);
			}
		}

		#endregion //IsLeapYear

		#region StartOfWeekOne

		private static DateTime	startOfWeekOneDefault = new DateTime(1, 1, 1);

		/// <summary>
		/// Returns the date of the first day of the first week within this year (read-only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal DateTime StartOfWeekOne
		{
			get
			{
				this.UpdateWeekVersionInfo();

				// The DateTime minimum value marks "not yet computed"; the real start of week one
				// is then fetched from the calendar.
				if (this.startOfWeekOne == startOfWeekOneDefault)
					this.startOfWeekOne	= this.CalendarInfo.GetDateForFirstDayOfWeek(1, this.year);

				return this.startOfWeekOne;
			}
		}

		/// <summary>
		/// Resets StartOfWeekOne to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void ResetStartOfWeekOne()
		{
			this.startOfWeekOne	=startOfWeekOneDefault;
		}
		#endregion //StartOfWeekOne	

		#region EnabledResolved

		/// <summary>
		/// Returns true if the year is currently enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns True if the year and the calendar are in enabled states and falls within the <i>AutoDisableYearsBefore</i> and <i>AutoDisableYearsAfter</i> ranges. Otherwise this property is set to false indicating that the year is in a disabled state and interactions with the various constituent elements such as months, weeks and days are not allowed.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.AutoDisableYearsAfter"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.AutoDisableYearsBefore"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Year.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Month.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Month.EnabledResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Week.Enabled"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Week.EnabledResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.DayCollection.EnabledResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.DayOfWeekCollection.EnabledResolved"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Year_P_EnabledResolved")]
		public bool EnabledResolved
		{
			get
			{
				return this.owningCalendarInfo.IsYearEnabled(this.year);
			}
		}

		#endregion //EnabledResolved

		#endregion // Public Properties

		#region Base class overrides

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a month or week of this year changes a property.
		/// </summary>
		/// <param name="propChange">The prop change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The exact runtime type is compared, so a subclass of Month or Week is not forwarded
			// as a month or week change.
			if (propChange.Source.GetType() == typeof(Month) )
				this.NotifyPropChange( PropertyIds.Month, propChange );
			else if (propChange.Source.GetType() == typeof(Week) )
				this.NotifyPropChange( PropertyIds.Week, propChange );

		}
		#endregion //OnSubObjectPropChanged

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representing the current object.</returns>
		public override string ToString()
		{
			return this.GetType().Name + " {YearNumber = " + this.YearNumber.ToString() + "}";
		}

		#endregion //Base class overrides	

		#region InitializeEvent/ResetWasInitializeEventInvokedFlag

		internal bool WasInitializeEventInvoked
		{
			get	{ return this.wasInitializeEventInvoked; }
			set	{ this.wasInitializeEventInvoked = value; }
		}

		internal void VerifyInitializeEventWasInvoked()
		{
			// The event is raised at most once until the flag is cleared, and not at all while the
			// year has no owning calendar. The flag is set before the event fires, so a handler
			// that reaches this year again does not fire it twice.
			if ( !this.wasInitializeEventInvoked && null != this.owningCalendarInfo )
			{
				this.wasInitializeEventInvoked = true;

				this.owningCalendarInfo.FireInitializeYear( new InitializeYearEventArgs( this ) );
			}
		}

		#endregion // InitializeEvent/ResetWasInitializeEventInvokedFlag

		#region ResetActivitySubsets
		/// <summary>
		/// Clears the cached subset collections of the given activity type on this year and on
		/// every created month and week, so that each one is rebuilt on next access.
		/// </summary>
		internal void ResetActivitySubsets(ActivityTypeEnum activityType)
		{
			UltraCalendarInfo.ResetActivitySubset(activityType, ref this.appointments, ref this.holidays, ref this.notes);

			if (this.months != null)
			{
				for (int i = 0; i < this.months.Length; i++)
				{
					Month month = this.months[i];

					if (month != null)
						month.ResetActivitySubsets(activityType);
				}
			}

			if (this.weeks != null)
			{
				for (int i = 0; i < this.weeks.Length; i++)
				{
					Week week = this.weeks[i];

					if (week != null)
						week.ResetActivitySubsets(activityType);
				}
			}
		} 
		#endregion // ResetActivitySubsets
	}
}
