using System;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// The engine's piece of Time: stored dates without seconds, the universal date text of filter
	/// queries, period captions and time and money quantities.
	/// </summary>
	partial class Time
	{
		/// <summary>
		/// Sortable text that Convert.ToDateTime reads back, e.g. "2009-01-06 16:47:30".
		/// </summary>
		internal const string UniversalDateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";

		/// <summary>
		/// The short date and short time pattern of the current culture.
		/// </summary>
		internal const string DefaultDateTimeFormat = "g";

		internal static DateTime DateTimeWithoutSeconds(DateTime dt)
		{
			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0, dt.Kind);
		}

		/// <summary>
		/// Today's first or last minute, or now, for a date field's default instant.
		/// </summary>
		internal static DateTime GetInstant(DateTimeInstant instant)
		{
			if (instant == DateTimeInstant.DayBegin) return DateTime.Today;
			if (instant == DateTimeInstant.DayEnd) return DateTime.Today.AddDays(1).AddMinutes(-1);
			return DateTimeWithoutSeconds(DateTime.Now);
		}

		internal static string GetUniversalDateTime(DateTime date)
		{
			return date.ToString(UniversalDateTimeFormat);
		}

		/// <summary>
		/// One short date for a single day, else "start - end".
		/// </summary>
		internal static string GetDatePeriod(DateTime startDate, DateTime endDate)
		{
			if (startDate == endDate)
				return startDate.ToShortDateString();
			return startDate.ToShortDateString() + " - " + endDate.ToShortDateString();
		}

		/// <summary>
		/// An amount of TimeUnit units in seconds; a month counts 30 days, a year 365. Unknown
		/// units count 0.
		/// </summary>
		internal static double TimeInSeconds(double? amount, int? unit)
		{
			double seconds = 0;
			switch (ToTimeUnit(unit, TimeUnit.None))
			{
				case TimeUnit.Millisecond: seconds = 0.001; break;
				case TimeUnit.Second: seconds = 1; break;
				case TimeUnit.Minute: seconds = 60; break;
				case TimeUnit.Hour: seconds = 3600; break;
				case TimeUnit.Day: seconds = 86400; break;
				case TimeUnit.Week: seconds = 7 * 86400; break;
				case TimeUnit.Month: seconds = 30 * 86400; break;
				case TimeUnit.Year: seconds = 365 * 86400; break;
			}
			return amount.GetValueOrDefault() * seconds;
		}

		/// <summary>
		/// A money value with its unit before or after it, e.g. "$12.50" or "12.50 EUR"; null gives "".
		/// </summary>
		internal static string ValueQuantityString(double? value, string units, bool prepend, int decimalPlaces)
		{
			if (!value.HasValue)
				return string.Empty;
			string number = value.Value.ToString("F" + decimalPlaces);
			return prepend ? units + number : number + " " + units;
		}
	}
}
