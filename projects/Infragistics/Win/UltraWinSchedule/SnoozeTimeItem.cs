/*
 * Holds a reminder offset as a unit (minutes, hours, days or months, each with a before-start
 * variant) and a count that stays zero or above. The explicit cast from string builds a regular
 * expression from localized unit words through Pattern, reads the number, the unit and an optional
 * before indicator, and folds weeks into days and half a day into twelve hours.
 * GetReminderTimeFromDate applies the offset to a date, and subtracts it for the before variants.
 * GetDisplayIntervals drops the before/after distinction for display. ToString turns the value
 * back into localized text, and a format containing "g" first rescales it to the largest fitting
 * unit.
 */
using System;
using System.Text.RegularExpressions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	internal struct SnoozeTimeItem
	{
		/// <summary>
		/// The before variants (MinutesBefore, HoursBefore, DaysBefore, MonthsBefore) make
		/// GetReminderTimeFromDate subtract the interval; the other values add it.
		/// </summary>
		private SnoozeIntervalUnits snoozeIntervalUnits;
		/// <summary>
		/// Stays zero or above: both constructors clamp negative values to 0 and the Interval
		/// setter ignores them.
		/// </summary>
		private int interval;

		/// <summary>
		/// Rebuilt on each read from the current culture and the resource strings, so it follows
		/// any change of culture. Its named groups are interval, unittype and beforeafter, and the
		/// cast operator reads them by those names.
		/// </summary>
		private static string Pattern
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				// Whole numbers and numbers with a fraction in the current culture match, so a
				// leading "0.5" reaches the half-day branch as a half.
				builder.Append(@"(?<interval>([0-9]([0-9])*)");
				// The culture's decimal separator is escaped because it may be ".", which a
				// regular expression would otherwise treat as any character.
				builder.Append("(" + Regex.Escape(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + "[0-9]+)?");
				builder.Append(@")(\s)*");
				builder.Append(@"(?<unittype>");
				builder.Append(SnoozeTimeItem.MinuteUnit);
				builder.Append('|');
				builder.Append(SnoozeTimeItem.HourUnit);
				builder.Append('|');
				builder.Append(SnoozeTimeItem.DayUnit);
				builder.Append('|');
				builder.Append(SnoozeTimeItem.WeekUnit);
				builder.Append('|');
				builder.Append(SnoozeTimeItem.MonthUnit);
				// (\w)* swallows the rest of the word after the unit text, such as a plural
				// ending, and (\s)* swallows the gap before the indicator.
				builder.Append(@")(\w)*(\s)*");
				// The group is optional inside but always takes part in the match, so it is empty
				// rather than missing when there is no indicator.
				builder.Append(@"(?<beforeafter>(");
				builder.Append(SnoozeTimeItem.BeforeIndicator);
				builder.Append(")?)");

				return builder.ToString();
			}
		}

		/// <summary>
		/// The unit words come from resource lookup, so the same localized text drives both the
		/// pattern and the unit comparisons in the cast.
		/// </summary>
		private static string MinuteUnit
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMinuteUnit");
			}
		}

		private static string HourUnit
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeHourUnit");
			}
		}

		private static string DayUnit
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeDayUnit");
			}
		}

		private static string WeekUnit
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeWeekUnit");
			}
		}

		private static string MonthUnit
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMonthUnit");
			}
		}

		private static string BeforeIndicator
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeBeforeAppointmentIndicator");
			}
		}

		/// <summary>
		/// These strings serve as composite format strings, each given the count (or 0.5 for half a
		/// day) as its only argument.
		/// </summary>
		private static string DayBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeDayBeforeStart");
			}
		}

		private static string DayAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeDayAfterStart");
			}
		}

		private static string DaysBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeDaysBeforeStart");
			}
		}

		private static string DaysAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeDaysAfterStart");
			}
		}

		private static string HourBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeHourBeforeStart");
			}
		}

		private static string HourAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeHourAfterStart");
			}
		}

		private static string HoursBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeHoursBeforeStart");
			}
		}

		private static string HoursAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeHoursAfterStart");
			}
		}

		private static string MinuteBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMinuteBeforeStart");
			}
		}

		private static string MinuteAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMinuteAfterStart");
			}
		}

		private static string MinutesBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMinutesBeforeStart");
			}
		}

		private static string MinutesAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMinutesAfterStart");
			}
		}

		private static string WeekBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeWeekBeforeStart");
			}
		}

		private static string WeekAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeWeekAfterStart");
			}
		}

		private static string WeeksBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeWeeksBeforeStart");
			}
		}

		private static string WeeksAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeWeeksAfterStart");
			}
		}

		private static string MonthBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMonthBeforeStart");
			}
		}

		private static string MonthAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMonthAfterStart");
			}
		}

		private static string MonthsBeforeStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMonthsBeforeStart");
			}
		}

		private static string MonthsAfterStart
		{
			get
			{
				return SR.GetString("ReminderSnoozeTimeMonthsAfterStart");
			}
		}

		/// <summary>
		/// A negative interval is stored as 0, so for example (Hours, -3) gives Hours with 0.
		/// </summary>
		internal SnoozeTimeItem(SnoozeIntervalUnits snoozeIntervalUnits, int interval)
		{
			if (interval >= 0)
			{
				this.interval = interval;
			}
			else
			{
				this.interval = 0;
			}

			this.snoozeIntervalUnits = snoozeIntervalUnits;
		}

		/// <summary>
		/// Every display unit maps to its before-start variant: Days to DaysBefore, Hours to
		/// HoursBefore, Months to MonthsBefore, and Minutes plus any value not listed to
		/// MinutesBefore.
		/// </summary>
		internal SnoozeTimeItem(DisplayIntervalUnits displayIntervalUnits, int interval)
		{
			if (interval >= 0)
			{
				this.interval = interval;
			}
			else
			{
				this.interval = 0;
			}

			switch (displayIntervalUnits)
			{
				case DisplayIntervalUnits.Days:
					this.snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
					break;
				case DisplayIntervalUnits.Hours:
					this.snoozeIntervalUnits = SnoozeIntervalUnits.HoursBefore;
					break;
				case DisplayIntervalUnits.Months:
					this.snoozeIntervalUnits = SnoozeIntervalUnits.MonthsBefore;
					break;
				case DisplayIntervalUnits.Minutes:
				default:
					this.snoozeIntervalUnits = SnoozeIntervalUnits.MinutesBefore;
					break;
			}
		}

		internal SnoozeIntervalUnits SnoozeIntervalUnits
		{
			get
			{
				return this.snoozeIntervalUnits;
			}
			set
			{
				this.snoozeIntervalUnits = value;
			}
		}

		internal int Interval
		{
			get
			{
				return this.interval;
			}
			// A negative value is ignored and the previous interval is kept; no exception is
			// thrown.
			set
			{
				if (value >= 0)
				{
					this.interval = value;
				}
			}
		}

		/// <summary>
		/// The match is not anchored, so the first number-and-unit phrase anywhere in the text is
		/// used. An exception thrown by Match, for example on null input, is wrapped in
		/// InvalidCastException.
		/// </summary>
		public static explicit operator SnoozeTimeItem(string snooze)
		{
			Regex regex = new Regex(SnoozeTimeItem.Pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			Match match = null;
			try
			{
				match = regex.Match(snooze);
			}
			catch (Exception ex)
			{
				throw new InvalidCastException(SR.GetString("LER_Exception_366", snooze), ex);
			}

			if (match.Success)
			{
				// Stays Minutes if none of the unit comparisons below matches the captured text.
				SnoozeIntervalUnits snoozeIntervalUnits = SnoozeIntervalUnits.Minutes;
				// The interval group holds a number, so this parse fails only when the value
				// overflows an int; any fraction is dropped.
				int interval = (int)decimal.Parse(match.Groups["interval"].Value);
				// Any text captured after the unit by the before indicator marks the result as a
				// before-start unit.
				bool isBefore = match.Groups["beforeafter"].Length > 0;
				string unitType = match.Groups["unittype"].Value;
				// Unit words are compared ignoring case, in line with the IgnoreCase pattern.
				if (string.Equals(unitType, SnoozeTimeItem.DayUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					// Half a day is held as twelve hours.
					if (double.Parse(match.Groups["interval"].Value) == .5)
					{
						// For "0.5 day" the decimal parse above gave 0. Switching to the hour unit
						// lets the hour branch choose Hours or HoursBefore, with 12. Other
						// fractions stay truncated, so "1.5 days" becomes 1 day.
						unitType = SnoozeTimeItem.HourUnit;
						interval = 12;
					}
				}
				if (string.Equals(unitType, SnoozeTimeItem.MinuteUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					if (isBefore)
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.MinutesBefore;
					}
					else
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.Minutes;
					}
				}
				else
					if (string.Equals(unitType, SnoozeTimeItem.HourUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					if (isBefore)
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.HoursBefore;
					}
					else
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.Hours;
					}
				}
				else
					if (string.Equals(unitType, SnoozeTimeItem.DayUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					if (isBefore)
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
					}
					else
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.Days;
					}
				}
				else
					if (string.Equals(unitType, SnoozeTimeItem.WeekUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					// convert weeks to days
					if (isBefore)
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
					}
					else
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.Days;
					}
					// Weeks are stored as days, for example "2 weeks" with the before indicator
					// becomes DaysBefore with 14.
					interval *= 7;
				}
				else
					if (string.Equals(unitType, SnoozeTimeItem.MonthUnit, StringComparison.CurrentCultureIgnoreCase))
				{
					if (isBefore)
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.MonthsBefore;
					}
					else
					{
						snoozeIntervalUnits = SnoozeIntervalUnits.Months;
					}
				}

				// The constructor clamps the interval to zero or above.
				return new SnoozeTimeItem(snoozeIntervalUnits, interval);
			}

			// Reached when the text holds no number followed by a known unit word.
			throw new InvalidCastException(SR.GetString("LER_Exception_366", snooze));
		}

		/// <summary>
		/// The interval is returned unchanged. Because weeks are stored as days, this never reports
		/// weeks, and any unit not listed falls back to Minutes.
		/// </summary>
		internal void GetDisplayIntervals(out DisplayIntervalUnits displayUnits, out int interval)
		{
			interval = this.interval;
			switch (this.SnoozeIntervalUnits)
			{
				case SnoozeIntervalUnits.Months:
				case SnoozeIntervalUnits.MonthsBefore:
					displayUnits = DisplayIntervalUnits.Months;
					break;
				case SnoozeIntervalUnits.Days:
				case SnoozeIntervalUnits.DaysBefore:
					displayUnits = DisplayIntervalUnits.Days;
					break;
				case SnoozeIntervalUnits.Hours:
				case SnoozeIntervalUnits.HoursBefore:
					displayUnits = DisplayIntervalUnits.Hours;
					break;
				default:
					displayUnits = DisplayIntervalUnits.Minutes;
					break;
			}
		}

		/// <summary>
		/// Example: DaysBefore with 2 returns the date two days earlier. For months, AddMonths
		/// clamps the day to the end of a shorter target month.
		/// </summary>
		internal DateTime GetReminderTimeFromDate(DateTime date)
		{
			bool isBefore;
			switch (this.SnoozeIntervalUnits)
			{
				case SnoozeIntervalUnits.MinutesBefore:
				case SnoozeIntervalUnits.HoursBefore:
				case SnoozeIntervalUnits.DaysBefore:
				case SnoozeIntervalUnits.MonthsBefore:
					isBefore = true;
					break;
				default:
					isBefore = false;
					break;
			}

			switch (this.SnoozeIntervalUnits)
			{
				case SnoozeIntervalUnits.Months:
				case SnoozeIntervalUnits.MonthsBefore:
					return date.AddMonths(this.Interval * (isBefore ? -1 : 1));
				case SnoozeIntervalUnits.Days:
				case SnoozeIntervalUnits.DaysBefore:
					return date.AddDays(this.Interval * (isBefore ? -1 : 1));
				case SnoozeIntervalUnits.Hours:
				case SnoozeIntervalUnits.HoursBefore:
					return date.AddHours(this.Interval * (isBefore ? -1 : 1));
				default:
					return date.AddMinutes(this.Interval * (isBefore ? -1 : 1));
			}
		}

		public override string ToString()
		{
			// "r" contains no "g", so the default text keeps the stored unit and count.
			return this.ToString("r");
		}

		public string ToString(string format)
		{
			bool useExactUnits = true;
			bool isBefore;
			SnoozeIntervalUnits units = this.snoozeIntervalUnits;
			int count = this.interval;
			string text = string.Empty;

			switch (units)
			{
				case SnoozeIntervalUnits.MinutesBefore:
				case SnoozeIntervalUnits.HoursBefore:
				case SnoozeIntervalUnits.DaysBefore:
				case SnoozeIntervalUnits.MonthsBefore:
					isBefore = true;
					break;
				default:
					isBefore = false;
					break;
			}

			// Any "g" or "G" anywhere in the format selects the rescaled general form; every other
			// format keeps the exact units.
			if (format.ToUpper(System.Globalization.CultureInfo.CurrentCulture).IndexOf("G") != -1)
			{
				useExactUnits = false;
			}

			// with the general format, express the interval in the largest fitting unit
			if (!useExactUnits)
			{
				if (units == SnoozeIntervalUnits.Minutes || units == SnoozeIntervalUnits.MinutesBefore)
				{
					// Truncates, so 90 minutes becomes 1 hour. The checks run in sequence, so 1500
					// minutes becomes 25 hours and then 1 day below.
					if (count >= 60)
					{
						units = isBefore ? SnoozeIntervalUnits.HoursBefore : SnoozeIntervalUnits.Hours;
						count = (int)(count / 60d);
					}
				}

				if (units == SnoozeIntervalUnits.Hours || units == SnoozeIntervalUnits.HoursBefore)
				{
					// Strictly greater than 24, so 24 hours stays as hours while 48 hours becomes
					// 2 days.
					if (count > 24)
					{
						units = isBefore ? SnoozeIntervalUnits.DaysBefore : SnoozeIntervalUnits.Days;
						count = (int)(count / 24d);
					}
				}

				if (units == SnoozeIntervalUnits.Days || units == SnoozeIntervalUnits.DaysBefore)
				{
					// 30 days or more become whole months by truncation, so 45 days becomes 1
					// month.
					if (count >= 30)
					{
						units = isBefore ? SnoozeIntervalUnits.MonthsBefore : SnoozeIntervalUnits.Months;
						count = (int)(count / 30d);
					}
					else if (count >= 7)
					{
						// Days from 7 to 29 return week text at once. Days 7 to 10 round to one
						// week and use the singular form with 1; larger counts use the plural form
						// with count / 7 truncated, so 21 gives 3.
						if (Math.Round(count / 7d) < 1.5)
						{
							text = string.Format(isBefore ? SnoozeTimeItem.WeekBeforeStart : SnoozeTimeItem.WeekAfterStart, 1);
						}
						else
						{
							text = string.Format(isBefore ? SnoozeTimeItem.WeeksBeforeStart : SnoozeTimeItem.WeeksAfterStart, count / 7);
						}

						return text;
					}
				}
			}

			// Each unit uses its singular string only when count is 1, so 0 uses the plural form.
			// A unit matching no case leaves text empty.
			switch (units)
			{
				case SnoozeIntervalUnits.Days:
				case SnoozeIntervalUnits.DaysBefore:
					if (count != 1)
					{
						text = string.Format(isBefore ? SnoozeTimeItem.DaysBeforeStart : SnoozeTimeItem.DaysAfterStart, count);
					}
					else
					{
						text = string.Format(isBefore ? SnoozeTimeItem.DayBeforeStart : SnoozeTimeItem.DayAfterStart, count);
					}
					break;
				case SnoozeIntervalUnits.Minutes:
				case SnoozeIntervalUnits.MinutesBefore:
					if (count != 1)
					{
						text = string.Format(isBefore ? SnoozeTimeItem.MinutesBeforeStart : SnoozeTimeItem.MinutesAfterStart, count);
					}
					else
					{
						text = string.Format(isBefore ? SnoozeTimeItem.MinuteBeforeStart : SnoozeTimeItem.MinuteAfterStart, count);
					}
					break;
				case SnoozeIntervalUnits.Months:
				case SnoozeIntervalUnits.MonthsBefore:
					if (count != 1)
					{
						text = string.Format(isBefore ? SnoozeTimeItem.MonthsBeforeStart : SnoozeTimeItem.MonthsAfterStart, count);
					}
					else
					{
						text = string.Format(isBefore ? SnoozeTimeItem.MonthBeforeStart : SnoozeTimeItem.MonthAfterStart, count);
					}
					break;
				case SnoozeIntervalUnits.Hours:
				case SnoozeIntervalUnits.HoursBefore:
					// twelve hours is shown as half a day
					if (this.interval == 12)
					{
						// Tests the stored interval, not the rescaled count. So 12 stored hours
						// print as 0.5 days, while 720 minutes in the general form reach here as
						// count 12 and print as 12 hours.
						text = string.Format(isBefore ? SnoozeTimeItem.DaysBeforeStart : SnoozeTimeItem.DaysAfterStart, 0.5);
					}
					else if (count != 1)
					{
						text = string.Format(isBefore ? SnoozeTimeItem.HoursBeforeStart : SnoozeTimeItem.HoursAfterStart, count);
					}
					else
					{
						text = string.Format(isBefore ? SnoozeTimeItem.HourBeforeStart : SnoozeTimeItem.HourAfterStart, count);
					}
					break;
			}

			return text;
		}
	}
}
