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
			calendar.AllowRecurringAppointments = true;
			Owner ann = calendar.Owners.Add("ann", "Ann");
			Appointment standup = calendar.Appointments.Add(new DateTime(2026, 12, 14, 9, 0, 0), new DateTime(2026, 12, 14, 9, 15, 0), "Stand-up");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
			recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Monday | RecurrencePatternDaysOfWeek.Thursday;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			standup.Recurrence = recurrence;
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
			AppointmentsSubsetCollection subset = calendar.GetAppointmentsInRange(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
			List<Appointment> read = subset.Cast<Appointment>().ToList();

			Assert.Equal(new[] { subset[0], subset[1] }, read);
		}

		[Fact]
		public void RecurrenceIsRefusedUnlessTheCalendarAllowsIt()
		{
			Appointment appointment = calendar.Appointments.Add(new DateTime(2026, 12, 14, 9, 0, 0), "Stand-up");
			Assert.Throws<Exception>(() => appointment.Recurrence = new AppointmentRecurrence());
		}

		[Fact]
		public void AnAppointmentFallsOnEachDayItOverlapsButNotWhereItEnds()
		{
			calendar.Appointments.Add(new DateTime(2026, 12, 31, 23, 0, 0), new DateTime(2027, 1, 1, 1, 0, 0), "Night");

			Assert.Single(Starts(new DateTime(2026, 12, 31), new DateTime(2026, 12, 31, 23, 59, 59)));
			Assert.Single(Starts(new DateTime(2027, 1, 1), new DateTime(2027, 1, 1, 23, 59, 59)));
			Assert.Empty(Starts(new DateTime(2027, 1, 1, 1, 0, 0), new DateTime(2027, 1, 1, 2, 0, 0)));
		}

		[Fact]
		public void WeeksFollowTheFirstDayOfTheWeekAndTheWeekRule()
		{
			calendar.WeekRule = CalendarWeekRule.FirstFourDayWeek;
			calendar.FirstDayOfWeek = FirstDayOfWeek.Monday;

			Assert.Equal(53, calendar.GetWeek(new DateTime(2027, 1, 1)).WeekNumber);
			Assert.Equal(1, calendar.GetWeek(new DateTime(2027, 1, 4)).WeekNumber);
			Assert.Equal(new DateTime(2026, 12, 28), calendar.GetDateForFirstDayOfWeek(new DateTime(2027, 1, 1)));

			calendar.FirstDayOfWeek = FirstDayOfWeek.Sunday;
			Assert.Equal(new DateTime(2026, 12, 27), calendar.GetDateForFirstDayOfWeek(new DateTime(2027, 1, 1)));
		}

		[Fact]
		public void TheClosestSelectableDaySkipsDisabledDaysOfTheWeek()
		{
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
			binding.DataSource = table;

			Assert.Equal("Review", calendar.Appointments[0].Subject);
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

			Assert.Equal("Ann", calendar.Owners["ann"].Name);
			Assert.Equal("Buy gifts", calendar.Notes[0].Description);
			Assert.Equal(new DateTime(2026, 12, 24), calendar.Notes[0].Date);
		}
	}
}
