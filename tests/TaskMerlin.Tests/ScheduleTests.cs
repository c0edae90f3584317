/*
 * Checks the schedule library's calendar: recurrence expansion, owner keys, day and week
 * arithmetic, selection, and the binding of appointments, owners, projects and notes to tables and
 * lists. Each test works on the calendar field, which xUnit creates afresh for every test.
 * Settings such as AllowRecurringAppointments or disabled weekdays therefore never carry over
 * between tests. Most tests read results back through Starts, which turns each appointment found
 * in a range into its start and owner key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The schedule library's calendar (UltraCalendarInfo carries no licence provider): appointments, recurrences,
	/// owners and the day and week arithmetic.
	/// </summary>
	public class ScheduleTests
	{
		readonly UltraCalendarInfo calendar = new UltraCalendarInfo();

		/// <summary>
		/// Each appointment in the range becomes its start to the minute plus its owner key, and a
		/// recurring series adds one entry per occurrence in the range. An appointment given no
		/// owner reports the key {unassigned_owner}, as the monthly tests expect.
		/// </summary>
		List<string> Starts(DateTime from, DateTime to)
		{
			List<string> starts = new List<string>();
			foreach (Appointment appointment in calendar.GetAppointmentsInRange(from, to))
				starts.Add(appointment.StartDateTime.ToString("yyyy-MM-dd HH:mm") + " " + appointment.Owner.Key);
			return starts;
		}

		[Fact]
		public void WeeklyRecurrenceListsItsOccurrencesWithTheOwnerOfItsRoot()
		{
			// Must be switched on before a recurrence is assigned;
			// RecurrenceIsRefusedUnlessTheCalendarAllowsIt shows the assignment throws otherwise.
			calendar.AllowRecurringAppointments = true;
			Owner ann = calendar.Owners.Add("ann", "Ann");
			Appointment standup = calendar.Appointments.Add(new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 14, 9, 15, 0), "Stand-up");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
			// Starting on a Monday with Monday and Thursday as days and three occurrences gives
			// that Monday, the Thursday three days on and the next Monday. The window spans two
			// months, so the occurrence limit, not the window, ends the list.
			recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Monday | RecurrencePatternDaysOfWeek.Thursday;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			standup.Recurrence = recurrence;
			// Set on the root after the recurrence, and every occurrence still reports this
			// owner's key.
			standup.Owner = ann;

			Assert.Equal(new[] { "2026-12-14 09:00 ann", "2026-12-17 09:00 ann", "2026-12-21 09:00 ann" }, Starts(new DateTime(2026, 12, 1), new DateTime(2027, 1, 31)));
		}

		[Fact]
		public void MonthlyRecurrenceTakesTheSecondTuesdayUntilTheRangeEndDate()
		{
			calendar.AllowRecurringAppointments = true;
			Appointment team = calendar.Appointments.Add(new DateTime(2026, 12, 8, 10, 0, 0), new DateTime(2026, 12, 8, 11, 0, 0), "Team");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Monthly;
			// Calculated with Second and Tuesday means each month's second Tuesday. The start is
			// already December's second Tuesday, January's Tuesdays fall on the 5th and 12th, and
			// February's on the 2nd and 9th. March's second Tuesday lies past the end date, so
			// only three occurrences come back though the window runs to June.
			recurrence.PatternType = RecurrencePatternType.Calculated;
			recurrence.PatternOccurrenceOfDayInMonth = RecurrencePatternOccurrenceOfDayInMonth.Second;
			recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Tuesday;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByDate;
			recurrence.RangeEndDate = new DateTime(2027, 3, 1);
			team.Recurrence = recurrence;

			Assert.Equal(new[] { "2026-12-08 10:00 {unassigned_owner}", "2027-01-12 10:00 {unassigned_owner}", "2027-02-09 10:00 {unassigned_owner}" }, Starts(new DateTime(2026, 12, 1), new DateTime(2027, 6, 1)));
		}

		[Fact]
		public void ASubsetReadThroughIEnumerableGivesWhatItsIndexerGives()
		{
			calendar.Appointments.Add(new DateTime(2026, 12, 14, 9, 0, 0), "Stand-up");
			calendar.Appointments.Add(new DateTime(2026, 12, 15, 9, 0, 0), "Review");
			// Two single-time appointments lie in the range. Reading the subset by enumeration
			// must give the same items, in the same order, as its indexer.
			AppointmentsSubsetCollection subset = calendar.GetAppointmentsInRange(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
			List<Appointment> read = subset.Cast<Appointment>().ToList();

			Assert.Equal(new[] { subset[0], subset[1] }, read);
		}

		[Fact]
		public void RecurrenceIsRefusedUnlessTheCalendarAllowsIt()
		{
			Appointment appointment = calendar.Appointments.Add(new DateTime(2026, 12, 14, 9, 0, 0), "Stand-up");
			// Assert.Throws demands exactly System.Exception, so a more derived exception type
			// would fail this test.
			Assert.Throws<Exception>(() => appointment.Recurrence = new AppointmentRecurrence());
		}

		[Fact]
		public void AnAppointmentFallsOnEachDayItOverlapsButNotWhereItEnds()
		{
			// Runs from 23:00 to 01:00 across the turn of the year. It appears in each day it
			// overlaps, but a range that starts exactly at its end does not include it.
			calendar.Appointments.Add(new DateTime(2026, 12, 31, 23, 0, 0), new DateTime(2027, 1, 1, 1, 0, 0), "Night");

			Assert.Single(Starts(new DateTime(2026, 12, 31), new DateTime(2026, 12, 31, 23, 59, 59)));
			Assert.Single(Starts(new DateTime(2027, 1, 1), new DateTime(2027, 1, 1, 23, 59, 59)));
			Assert.Empty(Starts(new DateTime(2027, 1, 1, 1, 0, 0), new DateTime(2027, 1, 1, 2, 0, 0)));
		}

		[Fact]
		public void WeeksFollowTheFirstDayOfTheWeekAndTheWeekRule()
		{
			// With Monday weeks and the first-four-day rule, the week holding the first of January
			// 2027 starts on the Monday before. It has only three days (Friday to Sunday) in 2027,
			// so it counts as week 53 of 2026, and week 1 begins on the following Monday.
			calendar.WeekRule = CalendarWeekRule.FirstFourDayWeek;
			calendar.FirstDayOfWeek = FirstDayOfWeek.Monday;

			Assert.Equal(53, calendar.GetWeek(new DateTime(2027, 1, 1)).WeekNumber);
			Assert.Equal(1, calendar.GetWeek(new DateTime(2027, 1, 4)).WeekNumber);
			Assert.Equal(new DateTime(2026, 12, 28), calendar.GetDateForFirstDayOfWeek(new DateTime(2027, 1, 1)));

			// Only the week's first day changes, so the week start moves back one day to the
			// Sunday before.
			calendar.FirstDayOfWeek = FirstDayOfWeek.Sunday;
			Assert.Equal(new DateTime(2026, 12, 27), calendar.GetDateForFirstDayOfWeek(new DateTime(2027, 1, 1)));
		}

		[Fact]
		public void TheClosestSelectableDaySkipsDisabledDaysOfTheWeek()
		{
			// With the weekend disabled, from a Saturday: Before finds the Friday and OnOrAfter
			// the Monday. BeforeOnOrAfter takes the Friday, one day away against two. An enabled
			// Thursday returns itself.
			calendar.DaysOfWeek[System.DayOfWeek.Saturday].Enabled = false;
			calendar.DaysOfWeek[System.DayOfWeek.Sunday].Enabled = false;
			DateTime saturday = new DateTime(2026, 12, 19);

			Assert.Equal(new DateTime(2026, 12, 18), calendar.GetClosestSelectableDay(saturday, ClosestDayToReturn.Before).Date);
			Assert.Equal(new DateTime(2026, 12, 21), calendar.GetClosestSelectableDay(saturday, ClosestDayToReturn.OnOrAfter).Date);
			Assert.Equal(new DateTime(2026, 12, 18), calendar.GetClosestSelectableDay(saturday, ClosestDayToReturn.BeforeOnOrAfter).Date);
			Assert.Equal(new DateTime(2026, 12, 17), calendar.GetClosestSelectableDay(new DateTime(2026, 12, 17), ClosestDayToReturn.OnOrAfter).Date);
		}

		[Fact]
		public void AppointmentsBoundToATableReadItsRowsAndAddRowsForNewOnes()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Start", typeof(DateTime));
			table.Columns.Add("End", typeof(DateTime));
			table.Columns.Add("Subject");
			table.Rows.Add(new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 14, 10, 0, 0), "Review");
			AppointmentsDataBinding binding = calendar.DataBindingsForAppointments;
			binding.BindingContext = new System.Windows.Forms.BindingContext();
			binding.StartDateTimeMember = "Start";
			binding.EndDateTimeMember = "End";
			binding.SubjectMember = "Subject";
			// The data source is set after the member names and binding context; once it is set,
			// the calendar holds the table's row as an appointment.
			binding.DataSource = table;

			Assert.Equal("Review", calendar.Appointments[0].Subject);
			// Adding through the calendar must also write a second row into the bound table.
			calendar.Appointments.Add(new DateTime(2026, 12, 15, 9, 0, 0), new DateTime(2026, 12, 15, 10, 0, 0), "Plan");
			Assert.Equal("Plan", table.Rows[1]["Subject"]);
		}

		[Fact]
		public void OwnersAndNotesBoundToTablesReadTheirRows()
		{
			DataTable owners = new DataTable();
			owners.Columns.Add("Key");
			owners.Columns.Add("Name");
			owners.Rows.Add("ann", "Ann");
			DataTable notes = new DataTable();
			notes.Columns.Add("Date", typeof(DateTime));
			notes.Columns.Add("Text");
			notes.Rows.Add(new DateTime(2026, 12, 24), "Buy gifts");
			OwnersDataBinding ownerBinding = calendar.DataBindingsForOwners;
			ownerBinding.BindingContext = new System.Windows.Forms.BindingContext();
			ownerBinding.KeyMember = "Key";
			ownerBinding.NameMember = "Name";
			ownerBinding.DataSource = owners;
			NotesDataBinding noteBinding = calendar.DataBindingsForNotes;
			noteBinding.BindingContext = new System.Windows.Forms.BindingContext();
			noteBinding.DateMember = "Date";
			noteBinding.DescriptionMember = "Text";
			noteBinding.DataSource = notes;

			// Owners are found by the value in the Key column, and the note's date and description
			// come from the columns named in its binding.
			Assert.Equal("Ann", calendar.Owners["ann"].Name);
			Assert.Equal("Buy gifts", calendar.Notes[0].Description);
			Assert.Equal(new DateTime(2026, 12, 24), calendar.Notes[0].Date);
		}

		[Fact]
		public void AProjectOwnerOrNoteValueTheTableRefusesLeavesTheTableBound()
		{
			DataTable projects = new DataTable();
			projects.Columns.Add("Key");
			projects.Columns.Add("Name");
			projects.Rows.Add("web", "Web site");
			// Each table has its name or text column read-only. The project rename below must go
			// through without throwing, while the owner rename and the note edit must throw. Rows
			// then added to each table must still appear, so the refused edits leave every binding
			// in place.
			projects.Columns["Name"].ReadOnly = true;
			DataTable owners = new DataTable();
			owners.Columns.Add("Key");
			owners.Columns.Add("Name");
			owners.Rows.Add("ann", "Ann");
			owners.Columns["Name"].ReadOnly = true;
			DataTable notes = new DataTable();
			notes.Columns.Add("Date", typeof(DateTime));
			notes.Columns.Add("Text");
			notes.Rows.Add(new DateTime(2026, 12, 24), "Buy gifts");
			notes.Columns["Text"].ReadOnly = true;
			OwnersDataBinding ownerBinding = calendar.DataBindingsForOwners;
			ownerBinding.BindingContext = new System.Windows.Forms.BindingContext();
			ownerBinding.KeyMember = "Key";
			ownerBinding.NameMember = "Name";
			ownerBinding.DataSource = owners;
			ProjectsDataBinding projectBinding = calendar.DataBindingsForProjects;
			projectBinding.BindingContext = new System.Windows.Forms.BindingContext();
			projectBinding.KeyMember = "Key";
			projectBinding.NameMember = "Name";
			projectBinding.DataSource = projects;
			NotesDataBinding noteBinding = calendar.DataBindingsForNotes;
			noteBinding.BindingContext = new System.Windows.Forms.BindingContext();
			noteBinding.DateMember = "Date";
			noteBinding.DescriptionMember = "Text";
			noteBinding.DataSource = notes;

			calendar.Projects.First(p => p.Name == "Web site").Name = "Shop";
			Assert.ThrowsAny<Exception>(() => calendar.Owners["ann"].Name = "Anne");
			Assert.ThrowsAny<Exception>(() => calendar.Notes[0].Description = "Buy presents");
			projects.Rows.Add("app", "App");
			owners.Rows.Add("bob", "Bob");
			notes.Rows.Add(new DateTime(2026, 12, 25), "Call home");

			Assert.Contains("App", calendar.Projects.Select(p => p.Name));
			Assert.Equal("Bob", calendar.Owners["bob"].Name);
			Assert.Equal("Call home", calendar.Notes[1].Description);
		}

		[Fact]
		public void AnAppointmentOrOwnerTheTableRefusesToAddLeavesTheTableBound()
		{
			DataTable appointments = new DataTable();
			appointments.Columns.Add("Start", typeof(DateTime));
			appointments.Columns.Add("End", typeof(DateTime));
			// Subject and the owner Name are typed int, so the tables refuse the strings the
			// calendar tries to add and both Add calls throw. Rows with int values added straight
			// to the tables afterwards must still be picked up.
			appointments.Columns.Add("Subject", typeof(int));
			DataTable owners = new DataTable();
			owners.Columns.Add("Key");
			owners.Columns.Add("Name", typeof(int));
			AppointmentsDataBinding binding = calendar.DataBindingsForAppointments;
			binding.BindingContext = new System.Windows.Forms.BindingContext();
			binding.StartDateTimeMember = "Start";
			binding.EndDateTimeMember = "End";
			binding.SubjectMember = "Subject";
			binding.DataSource = appointments;
			OwnersDataBinding ownerBinding = calendar.DataBindingsForOwners;
			ownerBinding.BindingContext = new System.Windows.Forms.BindingContext();
			ownerBinding.KeyMember = "Key";
			ownerBinding.NameMember = "Name";
			ownerBinding.DataSource = owners;

			Assert.ThrowsAny<Exception>(() => calendar.Appointments.Add(new DateTime(2026, 12, 15, 9, 0, 0), new DateTime(2026, 12, 15, 10, 0, 0), "Plan"));
			Assert.ThrowsAny<Exception>(() => calendar.Owners.Add("ann", "Ann"));
			appointments.Rows.Add(new DateTime(2026, 12, 16, 9, 0, 0), new DateTime(2026, 12, 16, 10, 0, 0), 7);
			owners.Rows.Add("bob", 8);

			Assert.Single(Starts(new DateTime(2026, 12, 16), new DateTime(2026, 12, 17)));
			Assert.NotNull(calendar.Owners["bob"]);
		}

		[Fact]
		public void AMonthlyRecurrenceLimitedByCountEndsAfterItsLastOccurrenceInALaterWindow()
		{
			calendar.AllowRecurringAppointments = true;
			Appointment review = calendar.Appointments.Add(new DateTime(2026, 12, 8, 10, 0, 0), new DateTime(2026, 12, 8, 11, 0, 0), "Review");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Monthly;
			// A monthly series on the 8th with three occurrences covers December, January and
			// February. A window starting mid-January must show only February's occurrence and
			// nothing later, so the count runs from the series start, not from the window.
			recurrence.PatternDayOfMonth = 8;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			review.Recurrence = recurrence;

			Assert.Equal(new[] { "2027-02-08 10:00 {unassigned_owner}" }, Starts(new DateTime(2027, 1, 15), new DateTime(2027, 6, 1)));
		}

		[Fact]
		public void TheFourthSundayOfAFebruaryOf28DaysIsItsLastDay()
		{
			calendar.AllowRecurringAppointments = true;
			Appointment club = calendar.Appointments.Add(new DateTime(2027, 1, 24, 10, 0, 0), new DateTime(2027, 1, 24, 11, 0, 0), "Club");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Monthly;
			recurrence.PatternType = RecurrencePatternType.Calculated;
			recurrence.PatternOccurrenceOfDayInMonth = RecurrencePatternOccurrenceOfDayInMonth.Fourth;
			// The series starts on January's fourth Sunday. February's Sundays fall on the 7th,
			// 14th, 21st and 28th, so its fourth is the month's last day. The window ends at that
			// day's last second, so the occurrence just fits.
			recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Sunday;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByDate;
			recurrence.RangeEndDate = new DateTime(2027, 3, 1);
			club.Recurrence = recurrence;

			Assert.Equal(new[] { "2027-02-28 10:00 {unassigned_owner}" }, Starts(new DateTime(2027, 2, 1), new DateTime(2027, 2, 28, 23, 59, 59)));
		}

		/// <summary>
		/// Row type for the BindingList test; the binding reads its properties by the member names
		/// Start, End and Subject.
		/// </summary>
		public class BoundAppointment
		{
			public DateTime Start { get; set; }
			public DateTime End { get; set; }
			public string Subject { get; set; }
		}

		[Fact]
		public void DeletingARowInsertedAtTheFrontRemovesItsOwnAppointment()
		{
			System.ComponentModel.BindingList<BoundAppointment> rows = new System.ComponentModel.BindingList<BoundAppointment>();
			rows.Add(new BoundAppointment { Start = new DateTime(2026, 12, 14, 9, 0, 0), End = new DateTime(2026, 12, 14, 10, 0, 0), Subject = "Review" });
			rows.Add(new BoundAppointment { Start = new DateTime(2026, 12, 15, 9, 0, 0), End = new DateTime(2026, 12, 15, 10, 0, 0), Subject = "Plan" });
			AppointmentsDataBinding binding = calendar.DataBindingsForAppointments;
			binding.BindingContext = new System.Windows.Forms.BindingContext();
			binding.StartDateTimeMember = "Start";
			binding.EndDateTimeMember = "End";
			binding.SubjectMember = "Subject";
			binding.DataSource = rows;

			// Inserting at the front of the list adds the new appointment at the end of the
			// calendar's collection (index 2), so the two orders no longer match. Removing list
			// row 0 must then delete the inserted Demo, not the appointment the list held at index
			// 0 before the insert. The check sorts the subjects because their order in the
			// collection is not fixed.
			rows.Insert(0, new BoundAppointment { Start = new DateTime(2026, 12, 16, 9, 0, 0), End = new DateTime(2026, 12, 16, 10, 0, 0), Subject = "Demo" });
			Assert.Equal("Demo", calendar.Appointments[2].Subject);
			rows.RemoveAt(0);

			Assert.Equal(new[] { "Plan", "Review" }, calendar.Appointments.Cast<Appointment>().Select(a => a.Subject).OrderBy(s => s));
		}

		[Fact]
		public void CtrlAltPageUpInTheMonthViewKeepsTheSelection()
		{
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings mappings = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings();
			long state = (long)(Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiState.ActiveDay | Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiState.VisibleMonths);
			System.Windows.Forms.Keys keys = System.Windows.Forms.Keys.PageUp | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt;

			// The first mapping that matches Ctrl+Alt+PageUp with an active day and visible months
			// decides the action, so any earlier match would win. If none matches, first stays
			// null and the assertion throws.
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMapping first = null;
			foreach (Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMapping mapping in mappings)
				if (first == null && mapping.Matches(keys, state))
					first = mapping;

			Assert.Equal(Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction.FirstVisibleDayKeepSelection, first.ActionCode);
		}

		[Fact]
		public void ADeselectDragKeepsItsPivotDaySelected()
		{
			calendar.SelectedDateRanges.Add(new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
			bool exceeded = false;

			// The selection covers the 1st to the 10th. The change from the 5th to the 8th, with
			// both flags false, must clear the 6th yet keep the pivot 5th and the 9th selected.
			calendar.SelectedDateRanges.ApplySelectionChange(calendar.SelectedDateRanges.CreateSnapShot(), new DateTime(2026, 12, 5), new DateTime(2026, 12, 8), false, false, ref exceeded);

			Assert.True(calendar.SelectedDateRanges.Exists(new DateTime(2026, 12, 5)));
			Assert.False(calendar.SelectedDateRanges.Exists(new DateTime(2026, 12, 6)));
			Assert.True(calendar.SelectedDateRanges.Exists(new DateTime(2026, 12, 9)));
		}

		[Fact]
		public void AOneDayHolidayShowsOneDateInTheTimeline()
		{
			// A holiday added with one date spans one day, so the formatted range is a single
			// short date in the current culture.
			Holiday holiday = calendar.Holidays.Add(new DateTime(2026, 12, 25), "Christmas");

			Assert.Equal(new DateTime(2026, 12, 25).ToShortDateString(), Infragistics.Win.UltraWinSchedule.TimelineView.ActivityUIElementBase.GetFormattedDateTimeRange(holiday));
		}

		[Fact]
		public void ANewNotesSubsetRemovesTheNoteAtTheGivenIndex()
		{
			calendar.Notes.Add(new DateTime(2026, 12, 24), "Buy gifts");
			calendar.Notes.Add(new DateTime(2026, 12, 24), "Wrap gifts");
			// Two notes on the same day. RemoveAt on a freshly made subset must remove the second
			// one from the calendar's own notes.
			NotesSubsetCollection subset = calendar.GetNotesInRange(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));

			subset.RemoveAt(1);

			Assert.Equal(new[] { "Buy gifts" }, calendar.Notes.Cast<Note>().Select(n => n.Description).ToArray());
		}

		[Fact]
		public void ADateFormatWithNoDatePartIsStrippedToNothing()
		{
			// A format of time parts only has no date part to keep, so stripping literals off its
			// ends leaves an empty string.
			string format = "HH:mm";
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref format);

			Assert.Equal("", format);
		}
	}
}
