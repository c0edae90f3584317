/*
 * Keeps a cached, per-date list of the appointments, holidays and notes shown in a single-month
 * calendar view, holds the state of a drag that moves or copies activities, turns the month view's
 * events on and off, and defines three event argument types. ActivitiesArrayList is filled by its
 * Add methods, which drop activities falling only on hidden weekdays, and is then queried date by
 * date through GetActivitiesForDate, IsStartDate, IsEndDate and
 * GetNumberOfVisibleDaysActivitySpans. CanReuse compares the stored collection versions, day
 * elements, logical day settings, owner and visibility versions against the current calendar, so
 * the list is rebuilt only when one of them changes. ActivityDragInfo records each selected item's
 * starting date and the original owner when a drag begins, shifts the items by the distance
 * dragged, and puts the saved values back if the drag is canceled. For copy drags it also adds
 * clones of the unlocked items to the calendar collections and can remove them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region ActivitiesArrayList Class

	/// <summary>
	/// A specific subclass of the ArrayList that stores activities that occur on a certain day.
	/// </summary>
	internal class ActivitiesArrayList : ArrayList, IComparer
	{
		#region Member Variables

		/// <summary>
		/// Calendar used for the logical day checks in GetActivitiesForDate,
		/// IsFirstDisplayDateForAppointment, IsStartDate and IsEndDate; the weekday visibility
		/// checks use each activity's own CalendarInfo instead.
		/// </summary>
		private UltraCalendarInfo	calendarInfo;
		/// <summary>
		/// Range fixed at construction. startDate lets IsFirstDisplayDateForAppointment treat
		/// appointments that began earlier as first shown; endDate caps the logical-day loop in
		/// GetNumberOfVisibleDaysActivitySpans.
		/// </summary>
		private DateTime			startDate		= DateTime.MinValue;
		private DateTime			endDate			= DateTime.MinValue;
		/// <summary>
		/// Three slots holding the appointments, notes and holidays collection versions, in that
		/// order. SetActivityVersionNumbers writes them and IsSameAs reads them in the same order.
		/// </summary>
		private int[]				activityCollectionVersionNumbers											= new int[3];
		private DayUIElement[]		dayUIElements;
		/// <summary>
		/// Slot 0 holds the logical day duration and slot 1 the offset, as written by
		/// SetLogicalDayInfo.
		/// </summary>
		private System.TimeSpan[]	logicalDayInfo	= new System.TimeSpan[ 2 ];
		/// <summary>
		/// Compared by reference in CanReuse; stays null unless assigned through the Owner
		/// property.
		/// </summary>
		private Owner				owner;
		/// <summary>
		/// Snapshots of the calendar's visibility versions, taken in the constructor; CanReuse
		/// refreshes them whenever it finds a change.
		/// </summary>
		private int					visibleActivityVersion;
		private int					visibleOwnersVersion;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// calendarInfo must not be null, because its visibility versions are read right away.
		/// </summary>
		public ActivitiesArrayList(int capacity, UltraCalendarInfo calendarInfo, DateTime startDate, DateTime endDate)
			: base(capacity)
		{
			// store off the startDate
			//
			this.calendarInfo = calendarInfo;
			this.startDate = startDate;
			this.endDate = endDate;
			this.visibleActivityVersion = this.calendarInfo.VisibleActivityVersion;
			this.visibleOwnersVersion = this.calendarInfo.Owners.VersionOwnerVisibility;
		}

		#endregion // Constructor

		#region IComparer

		int IComparer.Compare(object obj1, object obj2)
		{
			// Sorting defers to the shared activity comparer, so the list can serve as its own
			// IComparer when it is sorted.
			return ControlWithActivityBase.ActivitySortComparer.Compare(obj1, obj2);
		}

		#endregion // IComparer

		#region Methods

		#region AddAppointments

		/// <summary>
		/// Adds each visible appointment that covers at least one visible weekday. Appointments
		/// shorter than a day must also overlap the logical day of their start date.
		/// </summary>
		internal void AddAppointments(AppointmentsSubsetCollection appointments)
		{
			UltraCalendarInfo calInfo;
			DateTime start, end, logDayStart, logDayEnd, appointmentStart, appointmentEnd;


			for (int i = 0; i < appointments.Count; i++)
			{
				Appointment appointment = appointments[i];

				if ( appointment.VisibleResolved )
				{
					bool dayIsVisible = false;
					calInfo = appointment.CalendarInfo;

					start = appointment.StartDateTime.Date;
					end = appointment.EndDateTime.Date;

					// dayIsVisible ends up true only when every date from the start date to the
					// end date falls on a hidden weekday. The appointment is added only when it is
					// false. Example: with weekends hidden, a Saturday-to-Sunday appointment never
					// reaches the break and is skipped, while a Saturday-to-Monday appointment
					// breaks on Monday.
					dayIsVisible = true;
					while (start <= end)
					{
						if (calInfo.DaysOfWeek[start.DayOfWeek].Visible)
						{
							dayIsVisible = false;
							break;
						}

						start = start.AddDays(1);
					}

					// add the appointment if it's not a day filtered out activity
					//
					if (!dayIsVisible)
					{
						appointmentStart = appointment.StartDateTime;
						appointmentEnd = appointment.EndDateTime;

						logDayStart = appointmentStart.Date;
						logDayEnd = logDayStart;
						// The placeholder values above are replaced by the out parameters. This
						// gives the logical day extent of the appointment's start date.
						calInfo.GetLogicalDayExtent(appointmentStart.Date, out logDayStart, out logDayEnd);

						TimeSpan span = appointmentEnd.Subtract(appointmentStart);

						// add the appointment if it's not a day filtered out activity
						//
						if (!(span.TotalDays < 1.0) || UltraCalendarInfo.DoDateRangesIntersect(appointmentStart, appointmentEnd, logDayStart, logDayEnd))
							this.Add(appointment);
					}
				}
			}
		}

		#endregion // AddAppointments

		#region AddHolidays

		/// <summary>
		/// Uses the same hidden-weekday filter as AddAppointments, but reads Visible rather than
		/// VisibleResolved and has no logical day test.
		/// </summary>
		internal void AddHolidays(HolidaysSubsetCollection holidays)
		{
			for (int i = 0; i < holidays.Count; i++)
			{
				Holiday holiday = holidays[i];

				if (holiday.Visible)
				{
					bool dayIsVisible = false;

					DateTime startDate = holiday.StartDate;
					DateTime start = startDate.Date;
					DateTime end = holiday.EndDate.Date;
					UltraCalendarInfo calInfo = holiday.CalendarInfo;

					dayIsVisible = true;

					while (start <= end)
					{
						if (calInfo.DaysOfWeek[start.DayOfWeek].Visible)
						{
							dayIsVisible = false;
							break;
						}

						start = start.AddDays(1);
					}

					// add the holiday if it's not a day filtered out activity
					//
					if (!dayIsVisible)
						this.Add(holiday);
				}
			}
		}

		#endregion // AddHolidays

		#region AddNotes

		internal void AddNotes(NotesSubsetCollection notes)
		{
			for (int i = 0; i < notes.Count; i++)
			{
				if ( notes[i].VisibleResolved )
				{
					// A note sits on a single date, so one weekday check decides whether it is
					// added.
					if (notes[i].CalendarInfo.DaysOfWeek[notes[i].Date.DayOfWeek].Visible)
						this.Add(notes[i]);
				}
			}
		}

		#endregion AddNotes

		#region GetNumberOfVisibleDaysActivitySpans

		/// <summary>
		/// Counts the visible days an activity covers, starting from startDate; the parameter hides
		/// the field of the same name. Returns 0 for null, and 0 or 1 for a note depending on
		/// whether its weekday is visible.
		/// </summary>
		internal int GetNumberOfVisibleDaysActivitySpans(object activity, DateTime startDate)
		{
			int ret = 0;

			if (activity != null)
			{
				Appointment appointment = activity as Appointment;
				Holiday holiday = activity as Holiday;
				Note note = activity as Note;

                DateTime start = DateTime.MinValue;
                DateTime end = DateTime.MinValue;
                UltraCalendarInfo calendarInfo = null;
                // Defaults to true so that holidays never take the midnight early exit in the
                // counting loop below.
                bool allDayEvent = true;

				if (appointment != null)
				{
					start = appointment.StartDateTime;
					end = appointment.EndDateTime;
					calendarInfo = appointment.CalendarInfo;
					allDayEvent = appointment.AllDayEvent;
				}
				else if (holiday != null)
				{
					DateTime holidayStart = holiday.StartDate;
					start = holidayStart.Date;
					DateTime holidayEnd = holiday.EndDate;
					end = holidayEnd.Date;
					calendarInfo = holiday.CalendarInfo;
				}
				else if (note != null)
				{
					if (!note.CalendarInfo.DaysOfWeek[note.Date.DayOfWeek].Visible)
						return 0;
					else
						return 1;
				}


				int numVisibleDays = 0;

				// This branch applies only to appointments under a non-default logical day. Every
				// visible date from startDate to the list's end date whose logical extent
				// overlaps the appointment is counted.
				if (appointment != null && (calendarInfo.LogicalDayOffset != TimeSpan.Zero || calendarInfo.LogicalDayDuration != UltraCalendarInfo.defaultLogicalDayDuration))
				{
					DateTime logicalDayStart = startDate;
					DateTime logicalDayEnd = startDate;
					// The placeholders are overwritten; the extent of startDate's logical day
					// decides whether the appointment is drawn from this day at all.
					calendarInfo.GetLogicalDayExtent(startDate, out logicalDayStart, out logicalDayEnd);

					// The appointment's start date lies past this logical day, so it first appears
					// later and nothing is counted from here.
					if (start.Date > logicalDayEnd)
						return 0;

					// Walks every date up to the list's endDate rather than the appointment's end.
					// Each visible date whose logical extent overlaps the appointment adds one.
					for ( DateTime date = startDate; date <= endDate; date = date.AddDays(1))
					{
						if (!calendarInfo.DaysOfWeek[date.DayOfWeek].Visible )
							continue;

						logicalDayStart = date;
						logicalDayEnd = date;
						calendarInfo.GetLogicalDayExtent(date, out logicalDayStart, out logicalDayEnd);

						if (UltraCalendarInfo.DoDateRangesIntersect(start, end, logicalDayStart, logicalDayEnd))
							numVisibleDays++;
					}
				}
				else
				{
					// startDate must not be before the activity's start date; otherwise the
					// activity starts later and 0 is returned.
					if (start.Date > startDate)
						return 0;

					DateTime dt = startDate;
					while (dt <= end)
					{
						if (calendarInfo.DaysOfWeek[dt.DayOfWeek].Visible)
							numVisibleDays++;

						dt = dt.AddDays(1);

						// For a timed appointment that ends exactly at midnight, that end date is
						// not counted. Example: Mon 10:00 to Wed 00:00 from Monday, all days
						// visible: Mon and Tue are counted, dt reaches Wed and the loop breaks,
						// giving 2. An all-day event with the same times gives 3.
						if (dt.Date == end.Date && end == end.Date && !allDayEvent)
							break;
					}
				}

				ret = numVisibleDays >= 0 ? numVisibleDays : 0;
			}

			return ret;
		}

		#endregion // GetNumberOfVisibleDaysActivitySpans

		#region GetActivitiesForDate

		/// <summary>
		/// Returns the activities to draw on date, or null (never an empty list) when none match.
		/// With useStartDateOnly only activities first shown on date are returned; otherwise every
		/// activity covering date is. includeAllIntersectingAppointments matters only when the
		/// logical day differs from the default.
		/// </summary>
		internal ArrayList GetActivitiesForDate(DateTime date, bool useStartDateOnly, bool includeAllIntersectingAppointments)
		{
			// Time of day is dropped so the .Date comparisons below match whole days.
			date = date.Date;

			ArrayList ret = new ArrayList(this.Count);

			UltraCalendarInfo calInfo = this.calendarInfo;

			for (int i = 0; i < this.Count; i++)
			{
				Appointment apt = this[i] as Appointment;
				Holiday holiday = this[i] as Holiday;
				Note note = this[i] as Note;
				// Uses each activity's own calendar and is read only by the useStartDateOnly
				// branches for appointments and holidays.
				DateTime firstActivityDate = this.GetFirstVisibleDateOfActivity(this[i]);

				if (apt != null)
				{
					if (IsLogicalDayDifferent)
					{
						DateTime logicalDayStart = date;
						DateTime logicalDayEnd = date;
						calInfo.ApplyLogicalDayOffset(ref logicalDayStart);
						// This window starts at date with ApplyLogicalDayOffset applied and is
						// always exactly one day long, whatever LogicalDayDuration is.
						logicalDayEnd = logicalDayStart.AddDays( 1 );

						// Appointments on their first display date are always added. Other dates
						// add them only when the caller asks for every intersecting appointment
						// and the window overlaps.
						if (IsFirstDisplayDateForAppointment(apt, date, useStartDateOnly))
						{
							ret.Add(apt);
						}
						else if (includeAllIntersectingAppointments && UltraCalendarInfo.DoDateRangesIntersect(apt.StartDateTime, apt.EndDateTime, logicalDayStart, logicalDayEnd))
						{
							ret.Add(apt);
						}
					}
					else
					{
						if (useStartDateOnly)
						{
							if (firstActivityDate.Date == date.Date)
								ret.Add(apt);
						}
						else
						{
							DateTime start = apt.StartDateTime;

							// Both ends are inclusive by date, so an appointment ending Wed 00:00
							// is returned for Wednesday here.
							if (start.Date <= date)
							{
								DateTime end = apt.EndDateTime;

								if (end.Date >= date)
									ret.Add(apt);
							}
						}
					}
				}
				else if (holiday != null)
				{
					if (useStartDateOnly)
					{
						if (firstActivityDate.Date == date.Date)
							ret.Add(holiday);
					}
					else
					{
						DateTime start = holiday.StartDate;

						if (start.Date <= date)
						{
							DateTime end = holiday.EndDate;

							if (end.Date >= date)
								ret.Add(holiday);
						}
					}
				}
				else if (note != null)
				{
					// A note matches on its date alone, whatever useStartDateOnly says.
					if (note.Date.Date == date.Date)
						ret.Add(note);
				}
			}

			if (ret.Count == 0)
				return null;

			return ret;
		}

		/// <summary>
		/// Decides whether date is where the appointment is first drawn. date is expected to be a
		/// bare date; GetActivitiesForDate strips the time before calling.
		/// </summary>
		private bool IsFirstDisplayDateForAppointment(Appointment appointment, DateTime date, bool useStartDateOnly)
		{
			if (appointment == null)
				return false;

			DateTime start, end;

			if (this.calendarInfo.IsLogicalDayDifferent)
			{
				// day is shifted on schedule and this is tricky
				//
				DateTime logDayStart = date;
				DateTime logDayEnd = date;
				this.calendarInfo.GetLogicalDayExtent(date, out logDayStart, out logDayEnd);

				start = appointment.StartDateTime;
				end = appointment.EndDateTime;

				if (UltraCalendarInfo.DoDateRangesIntersect(start, end, logDayStart, logDayEnd))
				{
					// The appointment is first drawn here when it does not also overlap the
					// previous logical day. It is also drawn here when, outside start-date-only
					// mode, it began before the list's startDate, which holds for every such
					// overlapping day.
					if (!UltraCalendarInfo.DoDateRangesIntersect(start, end, logDayStart.AddDays(-1), logDayEnd.AddDays(-1)) || 
						(!useStartDateOnly && start < this.startDate))
					{
						return true;
					}
				}

				return false;
			}
			else
			{
				// simple
				if (useStartDateOnly)
					return appointment.StartDateTime.Date == date;
				else
				{
					start = appointment.StartDateTime;

					// The end date is exclusive. Example: Mon 10:00 to Wed 15:00 gives true for
					// Mon and Tue and false for Wed.
					if ( start.Date <= date )
						return date < appointment.EndDateTime.Date;

					return false;
				}
			}
		}

		#endregion GetActivitiesForDate

		#region GetActivityHeight

		/// <summary>
		/// Asks the control for the height of the matching kind of activity; null or any other
		/// object gives 0.
		/// </summary>
		internal int GetActivityHeight(UltraMonthViewSingle control, object activity)
		{
			if (activity == null)
				return 0;

			Appointment appointment = activity as Appointment;
			Holiday holiday = activity as Holiday;
			Note note = activity as Note;

			int ret = 0;

			if (appointment != null)
			{
				ret = control.GetAppointmentRectHeight(appointment);
			}
			else if (holiday != null)
			{
				ret = control.GetHolidayRectHeight(holiday);
			}
			else if (note != null)
			{
				ret = control.GetNoteRectHeight(note);
			}

			return ret;
		}

		#endregion GetActivityHeight

		#region IsStartDate

		/// <summary>
		/// For appointments, the start must fall in the half-open one-day window that begins at
		/// date with the logical day offset applied. Example with zero offset and date the 5th: a
		/// start of 5th 23:30 is true, and 6th 00:00 is false. Holidays and notes compare date
		/// parts only.
		/// </summary>
		internal bool IsStartDate(object activity, DateTime date)
		{
			if (activity == null)
				return false;

			Appointment apt = activity as Appointment;
			Holiday holiday = activity as Holiday;
			Note note = activity as Note;

			if (apt != null)
			{
				DateTime logicalDate = date;
				this.calendarInfo.ApplyLogicalDayOffset(ref logicalDate);

				return apt.StartDateTime >= logicalDate 
					&& apt.StartDateTime < logicalDate.AddDays(1);
			}
			else if (holiday != null)
			{
				DateTime dt = holiday.StartDate;

				if (dt.Date == date)
					return true;
			}
			else if (note != null)
			{
				if (note.Date.Date == date)
					return true;
			}

			return false;
		}

		#endregion IsStartDate

		#region IsEndDate

		/// <summary>
		/// Uses the same half-open window on EndDateTime. With zero offset, an appointment ending
		/// 6th 00:00 ends on the 6th, not the 5th.
		/// </summary>
		internal bool IsEndDate(object activity, DateTime date)
		{
			if (activity == null)
				return false;

			Appointment apt = activity as Appointment;
			Holiday holiday = activity as Holiday;
			Note note = activity as Note;

			if (apt != null)
			{
				DateTime logicalDate = date;
				this.calendarInfo.ApplyLogicalDayOffset(ref logicalDate);

				return apt.EndDateTime >= logicalDate && apt.EndDateTime < logicalDate.AddDays(1);
			}
			else if (holiday != null)
			{
				DateTime dt = holiday.EndDate;

				if (dt.Date == date)
					return true;
			}
			else if (note != null)
			{
				if (note.Date.Date == date)
					return true;
			}

			return false;
		}

		#endregion IsEndDate

		#region IsMultiDay

		/// <summary>
		/// Notes are never multi-day. Holidays compare the full StartDate and EndDate values, so
		/// any difference, including time, counts.
		/// </summary>
		internal bool IsMultiDay(object activity)
		{
			if (activity == null)
				return false;

			if (activity is Note)
				return false;


			Appointment apt = activity as Appointment;
			Holiday holiday = activity as Holiday;

			if (apt != null)
				return apt.IsMultiDay;
			else if (holiday != null)
				return holiday.StartDate != holiday.EndDate;

			return false;
		}

		#endregion IsMultiDay

		#region GetFirstVisibleDateOfActivity

		/// <summary>
		/// Returns the first date from start to end that falls on a visible weekday, or
		/// DateTime.MaxValue for null. For appointments the result keeps the start's time of day,
		/// so callers compare its .Date. Example: a Sat–Mon holiday with weekends hidden returns
		/// Monday.
		/// </summary>
		internal DateTime GetFirstVisibleDateOfActivity(object activity)
		{
			if (activity == null)
				return DateTime.MaxValue;

			Appointment appointment = activity as Appointment;
			Holiday holiday = activity as Holiday;
			Note note = activity as Note;

			DateTime start = DateTime.MinValue;
			DateTime end = DateTime.MinValue;
			UltraCalendarInfo calendarInfo = null;

			if (appointment != null)
			{
				start = appointment.StartDateTime;
				end = appointment.EndDateTime;
				calendarInfo = appointment.CalendarInfo;
			}
			else if (holiday != null)
			{
				DateTime holidayStart = holiday.StartDate;
				start = holidayStart.Date;
				DateTime holidayEnd = holiday.EndDate;
				end = holidayEnd.Date;
				calendarInfo = holiday.CalendarInfo;
			}
			else if (note != null)
			{
				return note.Date;
			}

			// calculate the first active date of this span by comparing against
			// the visible days of the week as defined in the day of week info collection
			//

			for (DateTime dt = start; dt <= end; dt = dt.AddDays(1))
				if (calendarInfo.DaysOfWeek[dt.DayOfWeek].Visible)
					return dt;

			// Fallback when no date in the range is on a visible weekday.
			return start;
		}

		#endregion // GetFirstVisibleDateOfActivity

		#region IsLogicalDayDifferent

		/// <summary>
		/// True when the offset is not zero or the duration differs from the default, meaning
		/// logical days no longer line up with calendar days.
		/// </summary>
		private bool IsLogicalDayDifferent
		{
			get
			{
				return this.calendarInfo.LogicalDayOffset != TimeSpan.Zero 
					|| this.calendarInfo.LogicalDayDuration != UltraCalendarInfo.defaultLogicalDayDuration;
			}
		}

		#endregion // IsLogicalDayDifferent

		#region DayUIElements

		/// <summary>
		/// Set by the caller after building the list; IsSameAs compares against it when reuse is
		/// checked.
		/// </summary>
		internal DayUIElement[] DayUIElements
		{
			get { return this.dayUIElements; }
			set { this.dayUIElements = value; }
		}

		#endregion // DayUIElements

		#region IsSameAs

		/// <summary>
		/// Compares the element dates position by position. A null on either side means no match,
		/// so a list whose day elements were never set is never reused.
		/// </summary>
		internal bool IsSameAs( DayUIElement[] dayElements )
		{
			if (this.dayUIElements == null || dayElements == null)
				return false;

			if (this.dayUIElements.Length != dayElements.Length)
				return false;

			for (int i = 0; i < this.dayUIElements.Length; i++)
			{
				DayUIElement e1 = this.dayUIElements[i];
				DayUIElement e2 = dayElements[i];

				if (e1.Date != e2.Date)
					return false;
			}

			return true;
		}

		#endregion // IsSameAs		

		#region SetActivityVersionNumbers

		/// <summary>
		/// Argument order must match the IsSameAs overload CanReuse calls, or every check would
		/// fail.
		/// </summary>
		internal void SetActivityVersionNumbers( int appointmentsVersion, 
													int notesVersion, 
													int holidaysVersion )
		{
			this.activityCollectionVersionNumbers[0] = appointmentsVersion;
			this.activityCollectionVersionNumbers[1] = notesVersion;
			this.activityCollectionVersionNumbers[2] = holidaysVersion;
		}

		#endregion // SetActivityVersionNumbers

		#region IsSameAs

		internal bool IsSameAs( int appointmentsVersion, 
							    int notesVersion, 
			                    int holidaysVersion )
		{
			return
				this.activityCollectionVersionNumbers[ 0 ] == appointmentsVersion &&
				this.activityCollectionVersionNumbers[ 1 ] == notesVersion &&
				this.activityCollectionVersionNumbers[ 2 ] == holidaysVersion;
		}

		#endregion // IsSameAs
		
		#region SetLogicalDayInfo
		
		internal void SetLogicalDayInfo( TimeSpan logicalDayDuration, 
									     TimeSpan logicalDayOffset )
		{
			this.logicalDayInfo[0] = logicalDayDuration;
			this.logicalDayInfo[1] = logicalDayOffset;
		}

		#endregion // SetLogicalDayInfo

		#region IsSameAs
		
		/// <summary>
		/// Parameters come in the same order as SetLogicalDayInfo: duration first, then offset.
		/// </summary>
		internal bool IsSameAs( TimeSpan logicalDayDuration, 
					TimeSpan logicalDayOffset )
		{
			return 
				this.logicalDayInfo[0] == logicalDayDuration &&
				this.logicalDayInfo[1] == logicalDayOffset;
		}

		#endregion // IsSameAs

		#region CanReuse

		/// <summary>
		/// Reuse needs every stored value to match the current calendar: owner, collection
		/// versions, day dates, logical day settings and both visibility versions.
		/// </summary>
		internal bool CanReuse(  UltraCalendarInfo calendarInfo, DayUIElement[] dayElements, Owner owner )
		{
			// case 1: we have no calendarInfo (an exception state) or no dayUIElements, we can't reuse, obviously
			//
			if (calendarInfo == null || dayElements == null)
				return false;

			// case 2: our owners don't match
			//
			if (this.owner != owner)
				return false;

			// case 3: the activities in the activities array list weren't cached out, so new ones should be used
			//
			if (!this.IsSameAs( calendarInfo.Appointments.Version, calendarInfo.Notes.Version, calendarInfo.Holidays.Version ))
				return false;

			// case 4: the displayed date range doesn't match the activities in the activities list, so new ones should be used
			//
			if (!this.IsSameAs( dayElements ))
				return false;

			// case 5: logical day offset doesn't match
			//
			TimeSpan logicalDayDuration = calendarInfo.LogicalDayDuration;
			TimeSpan logicalDayOffset = calendarInfo.LogicalDayOffset;
			if (!this.IsSameAs(logicalDayDuration, logicalDayOffset))
				return false;

			// Visibility of activity has changed, don't reuse.
			// 
			if ( this.visibleActivityVersion != calendarInfo.VisibleActivityVersion )
			{
				// The snapshot is updated before returning false, so a later call with nothing
				// else changed passes this check. If the owner visibility version has also
				// changed, it is picked up only on the next call, because the check below is not
				// reached.
				this.visibleActivityVersion = calendarInfo.VisibleActivityVersion;

				return false;
			}

			if ( this.visibleOwnersVersion != calendarInfo.Owners.VersionOwnerVisibility )
			{
				this.visibleOwnersVersion = calendarInfo.Owners.VersionOwnerVisibility;
				return false;
			}

			return true;
		}

		#endregion // CanReuse

		#region Owner

		internal Owner Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		#endregion
		#endregion // Methods        
	}
	#endregion // ActivitiesArrayList Class

}

namespace Infragistics.Win.UltraWinSchedule
{
    #region ActivityDragInfo

    /// <summary>
    /// A class that holds all the data that we need to keep track of whilst we are dragging/dropping.
    /// </summary>
    internal class ActivityDragInfo
    {
        #region Member Variables

        /// <summary>
        /// Reference point for OffsetAppointmentTimes and OffsetNoteDates; each shift is newDate
        /// minus this value.
        /// </summary>
        private DateTime startDragDate;
        private DateTime lastDragDate;
        /// <summary>
        /// Clones of the unlocked selected items, appointments first and then notes. After
        /// AddDuplicatedItemsToCollections each entry is replaced by the instance the collection
        /// returned.
        /// </summary>
        private object[] duplicatedItems;
        /// <summary>
        /// Keeps the add and remove of the duplicates to one each: a second add or a second remove
        /// returns early.
        /// </summary>
        private bool duplicatedItemsExistInCollection = false;
        private bool immediateAdditionPending = false;
        private UltraMonthViewSingleBase control;
        private bool dragInProgress = false;
        /// <summary>
        /// Owner given to clones when they are added and put back on every item when the drag is
        /// canceled.
        /// </summary>
        private Owner originalOwner;
        /// <summary>
        /// Selected occurrences of recurring appointments that were not yet variances when the drag
        /// began; UndoVariances removes any that have since become variances.
        /// </summary>
        private ArrayList varianceUndoBuffer = null;
        private DateTime startDateTime;
        private DateTime endDateTime;
        private Owner lastOwner;
        /// <summary>
        /// Maps each selected appointment to its StartDateTime at drag start; end times are rebuilt
        /// from the current durations.
        /// </summary>
        private Dictionary<Appointment, DateTime> originalAppointmentTimes;
        private Dictionary<Note, DateTime> originalNoteDates;
        private bool lastDragMoveWasOverValidDropTarget = true;
        private bool mouseMovedSinceDragStart = false;
        private bool copyStatusChangingProcessedForKeyDown = false;
        #endregion // Member Variables

        #region Constructor

        public ActivityDragInfo(UltraMonthViewSingleBase control)
        {
            this.control = control;
        }

        #endregion // Constructor	

        #region Methods

        #region AddDuplicatedItems

        /// <summary>
        /// Does nothing when nothing is selected, leaving any earlier duplicatedItems in place.
        /// Example: three selected appointments with one locked, plus two notes, gives length 4,
        /// with the appointment clones at 0–1 and the note clones at 2–3.
        /// </summary>
        public void AddDuplicatedItems()
        {
            UltraCalendarInfo calendarInfo = this.control.CalendarInfo;

            Appointment[] selectedAppointments =
                calendarInfo.SelectedAppointments.Count > 0 ?
                new Appointment[calendarInfo.SelectedAppointments.Count] : null;
            Note[] selectedNotes =
                calendarInfo.SelectedNotes.Count > 0 ?
                new Note[calendarInfo.SelectedNotes.Count] : null;

            if (selectedAppointments != null || selectedNotes != null)
            {
                int length = selectedAppointments != null ? selectedAppointments.Length : 0;
                length += (selectedNotes != null) ? selectedNotes.Length : 0;

                int locked = 0;
                for (int i = 0; i < this.control.CalendarInfo.SelectedAppointments.Count; i++)
                {
                    if (this.control.CalendarInfo.SelectedAppointments[i].LockedResolved)
                        locked++;
                }

                for (int i = 0; i < this.control.CalendarInfo.SelectedNotes.Count; i++)
                {
                    if (this.control.CalendarInfo.SelectedNotes[i].LockedResolved)
                        locked++;
                }

                // The array is sized to the selected count minus the LockedResolved items, while
                // the copy loops below skip items by LockedResolved.
                length -= locked;

                this.duplicatedItems = new object[length];
                int index = 0;

                if (selectedAppointments != null)
                {
                    // The selection is copied into the local arrays first, and the clones are made
                    // from those copies.
                    this.control.CalendarInfo.SelectedAppointments.CopyTo(selectedAppointments, 0);

                    for (int i = 0; i < selectedAppointments.Length; i++)
                    {
                        if (!selectedAppointments[i].LockedResolved)
                        {
                            this.duplicatedItems[index] = selectedAppointments[i].Clone();
                            index++;
                        }
                    }
                }

                if (selectedNotes != null)
                {
                    this.control.CalendarInfo.SelectedNotes.CopyTo(selectedNotes, 0);

                    for (int i = 0; i < selectedNotes.Length; i++)
                    {
                        if (!selectedNotes[i].LockedResolved)
                        {
                            this.duplicatedItems[index] = selectedNotes[i].Clone();
                            index++;
                        }
                    }
                }
            }
        }

        #endregion // AddDuplicatedItems		

        #region AddDuplicatedItemsToCollections

        public void AddDuplicatedItemsToCollections()
        {
            if (this.duplicatedItemsExistInCollection)
                return;

            if (this.duplicatedItems == null)
                return;

            // The loop reads from a copy while it writes the added instances back into
            // duplicatedItems at the same indexes.
            object[] tmp = new object[this.duplicatedItems.Length];
            this.duplicatedItems.CopyTo(tmp, 0);

            UltraCalendarInfo calInfo = this.control.CalendarInfo;

            for (int i = 0; i < tmp.Length; i++)
            {
                Appointment apt = tmp[i] as Appointment;
                Note note = tmp[i] as Note;

                if (apt != null)
                {
                    apt = apt.Clone(); // clone again.  duplicated items can have abandoned operations applied to them
                    // OriginalOwner must already be set, because each clone is moved to it before
                    // it is added.
                    apt.Owner = this.originalOwner;
                    Appointment newApt = calInfo.Appointments.Add(apt);
                    this.duplicatedItems[i] = newApt;
                    continue;
                }

                if (note != null)
                {
                    note = note.Clone(); // clone again.  duplicated items can have abandoned operations applied to them
                    note.Owner = this.originalOwner;
                    Note newNote = calInfo.Notes.Add(note);
                    this.duplicatedItems[i] = newNote;                    
                }
            }

            this.duplicatedItemsExistInCollection = true;
        }

        #endregion // AddDuplicatedItemsToCollections		

        #region UndoVariances

        /// <summary>
        /// Removes any buffered occurrence that became a variance during the drag from its root's
        /// Variances collection, dropping the changes made to it. Entries that are still plain
        /// occurrences, or that have no root or recurrence, are left alone.
        /// </summary>
        public void UndoVariances()
        {
            if (this.varianceUndoBuffer == null || this.varianceUndoBuffer.Count == 0)
                return;

            int count = this.varianceUndoBuffer.Count;

            for (int i = 0; i < count; i++)
            {
                Appointment appointment = this.varianceUndoBuffer[i] as Appointment;

                if (appointment != null)
                {
                    if (!appointment.IsVariance)
                        continue;

                    Appointment root = appointment.RecurringAppointmentRoot;

                    if (root == null)
                        continue;

                    if (root.Recurrence == null)
                        continue;

                    root.Recurrence.Variances.Remove(appointment);
                }
            }
        }

        #endregion // UndoVariances	

        #region RemoveDuplicatedItemsFromCollections

        /// <summary>
        /// Removes the instances added by AddDuplicatedItemsToCollections. duplicatedItems still
        /// holds them afterwards, so a later add clones these instances, including any changes made
        /// to them.
        /// </summary>
        public void RemoveDuplicatedItemsFromCollections()
        {
            if (!this.duplicatedItemsExistInCollection)
                return;

            if (this.duplicatedItems == null)
                return;

            UltraCalendarInfo calInfo = this.control.CalendarInfo;

            for (int i = 0; i < this.duplicatedItems.Length; i++)
            {
                Appointment apt = this.duplicatedItems[i] as Appointment;
                Note note = this.duplicatedItems[i] as Note;

                if (apt != null)
                {
                    calInfo.Appointments.Remove(apt);
                    continue;
                }

                if (note != null)
                {
                    calInfo.Notes.Remove(note);
                    continue;
                }
            }

            this.duplicatedItemsExistInCollection = false;
        }

        #endregion // RemoveDuplicatedItemsFromCollections		

        #region PopulateVariancesUndoBuffer

        /// <summary>
        /// An empty or null selection leaves the previous buffer untouched. Otherwise it is
        /// replaced, and it stays null when no selected item is a plain recurring occurrence.
        /// </summary>
        public void PopulateVariancesUndoBuffer(SelectedAppointmentsCollection selectedAppointments)
        {
            if (selectedAppointments == null)
                return;

            int count = selectedAppointments.Count;

            if (count == 0)
                return;

            if (this.varianceUndoBuffer != null)
            {
                this.varianceUndoBuffer.Clear();
                this.varianceUndoBuffer = null;
            }

            for (int i = 0; i < count; i++)
            {
                Appointment appointment = selectedAppointments[i];

                Appointment root = appointment.RecurringAppointmentRoot;

                if (root != null && !appointment.IsVariance)
                {
                    if (this.varianceUndoBuffer == null)
                        this.varianceUndoBuffer = new ArrayList(count);

                    this.varianceUndoBuffer.Add(appointment);
                }
            }
        }

        #endregion // PopulateVariancesUndoBuffer		

        #region OffsetAppointmentTimes

        public void OffsetAppointmentTimes(DateTime newDate)
        {
            if (this.originalAppointmentTimes == null)
                return;

            // Example: startDragDate the 5th and newDate the 8th give an offset of 3 days, so an
            // original start of 5th 09:00 becomes 8th 09:00. The end becomes that start plus the
            // current duration.
            TimeSpan offset = newDate.Subtract(this.startDragDate);

            foreach (KeyValuePair<Appointment, DateTime> pair in this.originalAppointmentTimes)
            {
                if (pair.Key.LockedResolved)
                    continue;

                // set the duration first, because setting the start time will push out the end time if the end time precedes the startTime
                //
                TimeSpan duration = pair.Key.EndDateTime.Subtract(pair.Key.StartDateTime);
                DateTime newTime = pair.Value;
                newTime = newTime.Add(offset);
                pair.Key.StartDateTime = newTime;
                pair.Key.EndDateTime = newTime.Add(duration);
            }
        }

        #endregion // OffsetAppointmentTimes

        #region OffsetNoteDates

        /// <summary>
        /// Unlike appointments, locked notes are shifted too; each note's date is its saved date
        /// plus the same offset.
        /// </summary>
        public void OffsetNoteDates(DateTime newDate)
        {
            if (this.originalNoteDates == null)
                return;

            TimeSpan offset = newDate.Subtract(this.startDragDate);

            foreach (KeyValuePair<Note, DateTime> pair in this.originalNoteDates)
            {
                DateTime newTime = pair.Value;
                newTime = newTime.Add(offset);
                pair.Key.Date = newTime;
            }
        }

        #endregion // OffsetNoteDates

        #region Reset

        /// <summary>
        /// Clears the drag state between drags. The date fields and
        /// lastDragMoveWasOverValidDropTarget keep their values.
        /// </summary>
        public void Reset()
        {
            this.dragInProgress = false;
            this.duplicatedItemsExistInCollection = false;
            this.duplicatedItems = null;
            this.immediateAdditionPending = false;
            this.originalOwner = null;
            this.varianceUndoBuffer = null;
            this.lastOwner = null;
            this.originalAppointmentTimes = null;
            this.originalNoteDates = null;
            this.mouseMovedSinceDragStart = false;
            this.copyStatusChangingProcessedForKeyDown = false;
        }

        #endregion // Reset

        #region OnDragOperationCanceled

        /// <summary>
        /// Restores saved start times, keeping current durations, and the original owner. Notes are
        /// restored as well when a note dates dictionary exists.
        /// </summary>
        public void OnDragOperationCanceled()
        {
            if (this.originalAppointmentTimes != null)
            {
                foreach (KeyValuePair<Appointment, DateTime> pair in this.originalAppointmentTimes)
                {
                    // The duration comes from the current times, so the end moves with the
                    // restored start. This must run before Reset, which clears both dictionaries
                    // and OriginalOwner.
                    DateTime endDateTime = pair.Key.EndDateTime;
                    TimeSpan span = endDateTime.Subtract(pair.Key.StartDateTime);
                    pair.Key.StartDateTime = pair.Value;
                    pair.Key.EndDateTime = pair.Key.StartDateTime.Add(span);

                    pair.Key.Owner = this.OriginalOwner;
                }
            }
            if (this.originalNoteDates != null)
            {
                foreach (KeyValuePair<Note, DateTime> pair in this.originalNoteDates)
                {
                    pair.Key.Date = pair.Value;
                    pair.Key.Owner = this.OriginalOwner;
                }
            }
        }

        #endregion // OnDragOperationCanceled

        #region PopulateOriginalAppointmentTimes

        /// <summary>
        /// The dictionary is created or cleared even when the selection is null, so no earlier
        /// snapshot survives. Dictionary.Add throws if the same appointment appears twice.
        /// </summary>
        public void SetAppointmentTimes(SelectedAppointmentsCollection selectedAppointments)
        {
            int count = null != selectedAppointments ? selectedAppointments.Count : 0;

            if (this.originalAppointmentTimes == null)
                this.originalAppointmentTimes = new Dictionary<Appointment, DateTime>(count);
            else
                this.originalAppointmentTimes.Clear();

            if (selectedAppointments == null)
                return;

            foreach (Appointment appointment in selectedAppointments)
            {
                this.originalAppointmentTimes.Add(appointment, appointment.StartDateTime);
            }
        }

        #endregion // PopulateOriginalAppointmentTimes

        #region PopulateOriginalNoteTimes

        /// <summary>
        /// Works like SetAppointmentTimes but records each note's Date.
        /// </summary>
        public void SetNoteDates(SelectedNotesCollection selectedNotes)
        {
            int count = null != selectedNotes ? selectedNotes.Count : 0;

            if (this.originalNoteDates == null)
                this.originalNoteDates = new Dictionary<Note, DateTime>(count);
            else
                this.originalNoteDates.Clear();

            if (selectedNotes == null)
                return;

            foreach (Note note in selectedNotes)
            {
                this.originalNoteDates.Add(note, note.Date);
            }
        }

        #endregion // PopulateOriginalNoteTimes

        #endregion // Methods

        #region Properties
        #region CopyStatusChangingProcessedForKeyDown
        
        public bool CopyStatusChangingProcessedForKeyDown
        {
            get { return this.copyStatusChangingProcessedForKeyDown; }
            set { this.copyStatusChangingProcessedForKeyDown = value; }
        }
        #endregion //CopyStatusChangingProcessedForKeyDown

        #region DragInfo

        #region DuplicatedItems

        public object[] DuplicatedItems
        {
            get { return this.duplicatedItems; }
            set { this.duplicatedItems = value; }
        }

        #endregion // DuplicatedItems

        #region DragInProgress

        public bool DragInProgress
        {
            get { return this.dragInProgress; }
            // Only a change to true has a side effect: the static click-to-add appointment element
            // is removed. Setting false just stores the flag.
            set
            {
                this.dragInProgress = value;

                if ( null != this.control && this.dragInProgress )
				{
					UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement( );
				}

            }
        }
        #endregion // DragInProgress

        #region ImmediateAdditionPending

        public bool ImmediateAdditionPending
        {
            get { return this.immediateAdditionPending; }
            set { this.immediateAdditionPending = value; }
        }
        #endregion // ImmediateAdditionPending

        #region LastDragDate

        public DateTime LastDragDate
        {
            get { return this.lastDragDate; }
            set { this.lastDragDate = value; }
        }

        #endregion // LastDragDate

        #region LastDragMoveWasOverValidDropTarget

        public bool LastDragMoveWasOverValidDropTarget
        {
            get { return this.lastDragMoveWasOverValidDropTarget; }
            set { this.lastDragMoveWasOverValidDropTarget = value; }
        }

        #endregion // LastDragMoveWasOverValidDropTarget

        #region LastOwner

        public Owner LastOwner
        {
            get { return this.lastOwner; }
            set { this.lastOwner = value; }
        }

        #endregion // LastOwner

        #region MouseMovedSinceDragStart

        public bool MouseMovedSinceDragStart
        {
            get { return this.mouseMovedSinceDragStart; }
            set { this.mouseMovedSinceDragStart = value; }
        }

        #endregion // MouseMovedSinceDragStart

        #region StartDragDate

        public DateTime StartDragDate
        {
            get { return this.startDragDate; }
            set { this.startDragDate = value; }
        }

        #endregion // StartDragDate

        #region StartDateTime

        public DateTime StartDateTime
        {
            get { return this.startDateTime; }
            set { this.startDateTime = value; }
        }
        #endregion // StartDateTime

        #region EndDateTime

        public DateTime EndDateTime
        {
            get { return this.endDateTime; }
            set { this.endDateTime = value; }
        }

        #endregion // EndDateTime

        #region OriginalOwner

        public Owner OriginalOwner
        {
            get { return this.originalOwner; }
            set { this.originalOwner = value; }
        }

        #endregion // OriginalOwner
        #endregion // DragInfo	

        #endregion // Properties
    }

    #endregion // ActivityDragInfo
}

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraMonthViewSingleEventManager
	/// <summary>
	/// The UltraMonthViewSingle event manager class
	/// </summary>
	public class UltraMonthViewSingleEventManager : Infragistics.Shared.EventManagerBase
	{
		#region Member Variables

		private UltraMonthViewSingleBase control;

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">UltraWinSchedule control</param>
		internal UltraMonthViewSingleEventManager(UltraMonthViewSingleBase control) : base(18)
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Properties

		#region UltraMonthViewSingleBase
		/// <summary>
		/// Returns the control to which this UltraMonthViewSingleEventManager is associated.
		/// </summary>
		[Browsable(false)]
		public UltraMonthViewSingleBase UltraMonthViewSingleBase { get { return this.control; } }
		#endregion // UltraMonthViewSingleBase
		#endregion // Properties

		#region Methods

		#region InProgress
		/// <summary>
		/// Returns the inProgress status for events that have a before and after state
		/// </summary>
		/// <param name="eventid">event whose inprogress status will be returned</param>
		/// <returns>true if event is inprogress, false otherwise</returns>
		public bool InProgress(UltraMonthViewSingleEventIds eventid)
		{
			// Casts the typed id to the integer id used by EventManagerBase; the other
			// single-event overloads do the same.
			return base.InProgress((int)eventid);
		}
		#endregion // InProgress

		#region IsEnabled
		/// <summary>
		/// Returns the enabled state for a specified event
		/// </summary>
		/// <param name="eventid">event to check for enable state</param>
		/// <returns>true if event is enabled or false otherwise</returns>
		public bool IsEnabled(UltraMonthViewSingleEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}
		#endregion // IsEnabled

		#region SetEnabled
		/// <summary>
		/// Sets the enabled state for a specified event
		/// </summary>
		/// <param name="eventid">event to be enabled or disabled</param>
		/// <param name="enabled">bool state to determine if event should be enabled or disabled. True enables, and False disables</param>
		[Obsolete("This overload is no longer being used and will be removed in a future version of the control.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SetEnabled(CalendarInfoEventIds eventid, bool enabled)
		{
			// The CalendarInfoEventIds value is cast straight to int, so it turns on or off
			// whichever month view event has that integer value.
			base.SetEnabled((int)eventid, enabled);
		}

		/// <summary>
		/// Sets the enabled state for a specified event
		/// </summary>
		/// <param name="eventid">event to be enabled or disabled</param>
		/// <param name="enabled">bool state to determine if event should be enabled or disabled. True enables, and False disables</param>
		public void SetEnabled(UltraMonthViewSingleEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}
		#endregion // SetEnabled

		#region IsEnabled
		/// <summary>
		/// Returns the enabled state for a specified group of events
		/// </summary>
		/// <param name="group">group to check for enable state</param>
		/// <returns>true if event group is enabled or false otherwise</returns>
		public bool IsEnabled(UltraMonthViewSingleEventGroups group)
		{
			// AllEvents reads the base AllEventsEnabled flag, while the Before and After groups
			// check their index arrays. Any other value returns false.
			UltraMonthViewSingleEventGroups grp = group;

			switch (grp)
			{
				case UltraMonthViewSingleEventGroups.AllEvents:
					return base.AllEventsEnabled;
				case UltraMonthViewSingleEventGroups.BeforeEvents:
					return base.IsEnabled(this.BeforeEventIndexes);
				case UltraMonthViewSingleEventGroups.AfterEvents:
					return base.IsEnabled(this.AfterEventIndexes);
				default:
					return false;
			}
		}
		#endregion // IsEnabled

		#region SetEnabled
		/// <summary>
		/// Sets the enabled state for a specified group of events
		/// </summary>
		/// <param name="group">event group to be enabled or disabled</param>
		/// <param name="enabled">bool state to determine if event should be enabled or disabled. True enables, and False disables</param>
		public void SetEnabled(UltraMonthViewSingleEventGroups group, bool enabled)
		{
			UltraMonthViewSingleEventGroups grp = group;

			// Unknown group values are ignored and nothing changes.
			switch (grp)
			{
				case UltraMonthViewSingleEventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					break;
				case UltraMonthViewSingleEventGroups.BeforeEvents:
					base.SetEnabled(BeforeEventIndexes, enabled);
					break;
				case UltraMonthViewSingleEventGroups.AfterEvents:
					base.SetEnabled(AfterEventIndexes, enabled);
					break;
			}
		}
		#endregion // SetEnabled

		#endregion // Methods

		#region TimelineEventIndexes

		#region AfterEventIndexes
		/// <summary>
		/// Static and built lazily on first use, so every event manager shares one five-element
		/// array. BeforeEventIndexes below works the same way.
		/// </summary>
		static int[] afterEventIndexes;

		/// <summary>
		/// Array used to store the indexes of the 'After' events
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				if (afterEventIndexes == null)
				{
					afterEventIndexes = new int[] { 6, 7, 8, 11, 13 };
				}

				return afterEventIndexes;
			}
		}
		#endregion // AfterEventIndexes

		#region BeforeEventIndexes
		static int[] beforeEventIndexes;

		/// <summary>
		/// Array used to store the indexes of the 'Before' events
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (beforeEventIndexes == null)
				{
					beforeEventIndexes = new int[] { 1, 2, 3, 10, 12 };
				}

				return beforeEventIndexes;
			}
		}
		#endregion // BeforeEventIndexes

		#endregion // TimelineEventIndexes

		#region Internal Methods
		/// <summary>
		/// Callers pair each increment with a matching decrement, so the count read by InProgress
		/// returns to its earlier value.
		/// </summary>
		internal void IncrementInProgress(UltraMonthViewSingleEventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(UltraMonthViewSingleEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}

		#endregion // Internal Methods

		#region CanFireEvent
		///<summary>
		/// Returns whether the event can be fired
		/// </summary>
		/// <param name="eventid">Event to check against</param>
		/// <returns></returns>
		public bool CanFireEvent(UltraMonthViewSingleEventIds eventid)
		{
			// Only the enabled state is checked; an event already in progress can still fire.
			return IsEnabled(eventid);
		}
		#endregion //CanFireEvent
	}
	#endregion //UltraMonthViewSingleEventManager
}

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// DayOfWeekHeaderClickedEventArgs object
    /// </summary>
    public class DayOfWeekHeaderClickedEventArgs : System.EventArgs
    {
        private DayOfWeek dayOfWeek;
        private UltraMonthViewSingle control;

        /// <summary>
        /// Constructor
        /// </summary>
        public DayOfWeekHeaderClickedEventArgs(UltraMonthViewSingle control, DayOfWeek dayOfWeek)
        {
            this.dayOfWeek = dayOfWeek;
            this.control = control;
        }

        /// <summary>
        /// Gets/Sets the day of week that was clicked
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get { return this.dayOfWeek; }
        }
    }

    /// <summary>
    /// BeforeScrollEventArgs class
    /// </summary>
    public class BeforeScrollEventArgs : System.ComponentModel.CancelEventArgs
    {
        private ScrollEventType scrollAction;
        private UltraMonthViewSingleBase control;
        private bool ownerScroll;

        /// <summary>
        /// Constructor
        /// </summary>
        public BeforeScrollEventArgs(UltraMonthViewSingleBase control, ScrollEventType scrollAction)
        {
            this.control = control;
            this.scrollAction = scrollAction;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BeforeScrollEventArgs(UltraMonthViewSingleBase control, ScrollEventType scrollAction, bool ownerScroll)
        {
            this.control = control;
            this.scrollAction = scrollAction;
            // Only this overload sets ownerScroll; the two-argument constructor leaves it false.
            this.ownerScroll = ownerScroll;
        }

        /// <summary>
        /// Gets/Sets the scrolling event type
        /// </summary>
        public ScrollEventType ScrollAction
        {
            get { return this.scrollAction; }
        }

        /// <summary>
        /// Gets/Sets the scrolling event type
        /// </summary>
        public bool OwnerScroll
        {
            get { return this.ownerScroll; }
        }
    }

	/// <summary>
	/// AfterScrollEventArgs class
	/// </summary>
	public class AfterScrollEventArgs : System.EventArgs
	{
		private ScrollEventType scrollAction;
		private UltraMonthViewSingleBase control;

		/// <summary>
		/// Constructor
		/// </summary>
		public AfterScrollEventArgs(UltraMonthViewSingleBase control, ScrollEventType scrollAction)
		{
			this.control = control;
			this.scrollAction = scrollAction;
		}

		/// <summary>
		/// Gets/Sets the scrolling event type
		/// </summary>
		public ScrollEventType ScrollAction
		{
			get { return this.scrollAction; }
		}

	}
}
