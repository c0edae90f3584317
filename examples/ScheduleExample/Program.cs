using System;
using Infragistics.Win.UltraWinSchedule;

namespace ScheduleExample
{
	/// <summary>
	/// Uses the schedule library the way a caller does: a calendar with an owner, a single appointment and a
	/// weekly recurring one, then lists what falls on each day of a week.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo();
			calendar.AllowRecurringAppointments = true;
			Owner ann = calendar.Owners.Add("ann", "Ann");

			DateTime monday = new DateTime(2026, 12, 14);
			Appointment review = calendar.Appointments.Add(monday.AddDays(2).AddHours(14), monday.AddDays(2).AddHours(15), "Design review");
			review.Owner = ann;

			Appointment standup = calendar.Appointments.Add(monday.AddHours(9), monday.AddHours(9).AddMinutes(15), "Stand-up");
			AppointmentRecurrence recurrence = new AppointmentRecurrence();
			recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
			recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Monday | RecurrencePatternDaysOfWeek.Thursday;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			standup.Recurrence = recurrence;
			standup.Owner = ann;

			for (DateTime day = monday; day < monday.AddDays(14); day = day.AddDays(1))
			{
				foreach (Appointment appointment in calendar.GetAppointmentsInRange(day, day.AddDays(1).AddTicks(-1)))
				{
					Console.WriteLine("{0:ddd dd MMM} {1:HH:mm}-{2:HH:mm} {3} ({4})", day, appointment.StartDateTime, appointment.EndDateTime, appointment.Subject, appointment.Owner.Name);
				}
			}
		}
	}
}
