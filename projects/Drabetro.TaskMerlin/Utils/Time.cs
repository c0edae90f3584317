/*
 * Provides date and time helpers for the Time class. They cover a far-future date that marks a
 * date as not set, null and DBNull conversion, and date and duration formatting with unit names.
 * They also add an amount in a chosen unit and fill WinForms combo boxes with unit names or date
 * formats. Unit handling goes through integers, and ToTimeUnit accepts only 0 through 8.
 * FillUnitComboBox turns the numeric distance between units into list positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Utils
{
    partial class Time
    {
        /// <summary>
        /// A new instance is built on each access, at midnight.
        /// </summary>
        internal static DateTime MaxDate
        {
            get
            {
                return new DateTime(9997, 12, 31);
            }
        }

        /// <summary>
        /// Any later time on that day, and any later date, also counts as the maximum.
        /// </summary>
        internal static bool IsMaxDate(DateTime date)
        {
            return date >= MaxDate;
        }

        /// <summary>
        /// Every date before MaxDate counts as set, including DateTime.MinValue.
        /// </summary>
        internal static bool IsSet(DateTime date)
        {
            return (!IsMaxDate(date));
        }

        /// <summary>
        /// Null becomes DBNull for storage; every other value, including an existing DBNull, passes
        /// through unchanged.
        /// </summary>
        internal static object ToDbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            return value;
        }

        /// <summary>
        /// The reverse of ToDbValue: only DBNull becomes null.
        /// </summary>
        internal static object FromDbValue(object value)
        {
            if (value == DBNull.Value)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// A null date gives an empty string, and so does a format that throws, because the
        /// exception is swallowed.
        /// </summary>
        internal static string FormatDate(DateTime? date, string format)
        {
            string result = "";
            try
            {
                if (date.HasValue)
                {
                    result = Convert.ToDateTime(date).ToString(format);
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The number uses Convert.ToString, so it follows the current culture. An amount of 2.5
        /// with a unit that maps to TimeUnit.Hour gives "2.5 Hours", and a null amount gives an
        /// empty string.
        /// </summary>
        internal static string FormatDuration(double? amount, int? unit)
        {
            string result = string.Empty;
            if (amount.HasValue)
            {
                result = Convert.ToString(amount) + " " + UnitName(amount, unit);
            }
            return result;
        }

        internal static string UnitName(double? amount, int? unit)
        {
            string result = string.Empty;
            if (amount.HasValue)
            {
                string name = string.Empty;
                TimeUnit timeUnit = TimeUnit.None;
                if (unit.HasValue)
                {
                    // A null unit stays None, while an out-of-range unit falls back to Minute
                    // through ToTimeUnit.
                    timeUnit = ToTimeUnit(Convert.ToInt32(unit), TimeUnit.Minute);
                }
                switch (timeUnit)
                {
                    case TimeUnit.None:
                        {
                            name = "(None)";
                            break;
                        }

                    case TimeUnit.Millisecond:
                        {
                            name = "Millisecond";
                            break;
                        }

                    case TimeUnit.Second:
                        {
                            name = "Second";
                            break;
                        }

                    case TimeUnit.Minute:
                        {
                            name = "Minute";
                            break;
                        }

                    case TimeUnit.Hour:
                        {
                            name = "Hour";
                            break;
                        }

                    case TimeUnit.Day:
                        {
                            name = "Day";
                            break;
                        }

                    case TimeUnit.Week:
                        {
                            name = "Week";
                            break;
                        }

                    case TimeUnit.Month:
                        {
                            name = "Month";
                            break;
                        }

                    case TimeUnit.Year:
                        {
                            name = "Year";
                            break;
                        }

                    default:
                        {
                            name = "Minute";
                            break;
                        }
                }
                // Only an amount of exactly 1 stays singular, so 0 and 1.5 both get an "s".
                if (Convert.ToDouble(amount) != 1)
                {
                    name = name + "s";
                }
                result = name;
            }
            return result;
        }

        /// <summary>
        /// Week adds 7 days per unit. An unit value not listed here, including None, returns the
        /// date unchanged. A result past the DateTime range throws ArgumentOutOfRangeException,
        /// which includes adding years to MaxDate that go beyond 9999.
        /// </summary>
        internal static DateTime AddUnits(DateTime date, int amount, int unit)
        {
            switch (unit)
            {
                case (int)TimeUnit.Millisecond:
                    {
                        return date.AddMilliseconds(amount);
                    }

                case (int)TimeUnit.Second:
                    {
                        return date.AddSeconds(amount);
                    }

                case (int)TimeUnit.Minute:
                    {
                        return date.AddMinutes(amount);
                    }

                case (int)TimeUnit.Hour:
                    {
                        return date.AddHours(amount);
                    }

                case (int)TimeUnit.Day:
                    {
                        return date.AddDays(amount);
                    }

                case (int)TimeUnit.Week:
                    {
                        return date.AddDays(amount * 7);
                    }

                case (int)TimeUnit.Month:
                    {
                        return date.AddMonths(amount);
                    }

                case (int)TimeUnit.Year:
                    {
                        return date.AddYears(amount);
                    }
            }
            return date;
        }

        /// <summary>
        /// Uses plural names such as "Hours".
        /// </summary>
        internal static void FillUnitComboBox(ComboBox comboBox, TimeUnit minUnit, TimeUnit maxUnit, TimeUnit selectedUnit)
        {
            FillUnitComboBox(comboBox, minUnit, maxUnit, selectedUnit, true);
        }

        internal static void FillUnitComboBox(ComboBox comboBox, TimeUnit minUnit, TimeUnit maxUnit, TimeUnit selectedUnit, bool plural)
        {
            comboBox.Items.Clear();
            // The blank first item is added only when the range includes 0.
            if (minUnit <= 0 && maxUnit >= 0)
            {
                comboBox.Items.Add(string.Empty);
            }
            if (minUnit <= TimeUnit.Millisecond && maxUnit >= TimeUnit.Millisecond)
            {
                comboBox.Items.Add("Millisecond" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Second && maxUnit >= TimeUnit.Second)
            {
                comboBox.Items.Add("Second" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Minute && maxUnit >= TimeUnit.Minute)
            {
                comboBox.Items.Add("Minute" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Hour && maxUnit >= TimeUnit.Hour)
            {
                comboBox.Items.Add("Hour" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Day && maxUnit >= TimeUnit.Day)
            {
                comboBox.Items.Add("Day" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Week && maxUnit >= TimeUnit.Week)
            {
                comboBox.Items.Add("Week" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Month && maxUnit >= TimeUnit.Month)
            {
                comboBox.Items.Add("Month" + (plural ? "s" : string.Empty));
            }
            if (minUnit <= TimeUnit.Year && maxUnit >= TimeUnit.Year)
            {
                comboBox.Items.Add("Year" + (plural ? "s" : string.Empty));
            }
            // The index is the selected unit minus minUnit, which matches list positions only when
            // the units from minUnit up have consecutive values. An index outside the list is
            // clamped to the first or last item, and an empty list leaves the selection alone.
            int index = (int)selectedUnit - (int)minUnit;
            if (index < 0)
            {
                index = 0;
            }
            if (index >= comboBox.Items.Count)
            {
                index = comboBox.Items.Count - 1;
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// A null value gives None rather than the fallback. Values below 0 or above 8 give the
        /// fallback, so -1 and 9 both return it. Anything from 0 to 8 is cast directly.
        /// </summary>
        internal static TimeUnit ToTimeUnit(int? value, TimeUnit fallback)
        {
            TimeUnit unit;
            if (!value.HasValue)
            {
                unit = TimeUnit.None;
            }
            else
            {
                int? lower = value;
                // The conditional is just "value < 0": the default of 0 can never pass, so
                // HasValue is always true here.
                if (lower.GetValueOrDefault() < 0 ? lower.HasValue : false)
                {
                    unit = fallback;
                }
                else
                {
                    int? upper = value;
                    if (upper.GetValueOrDefault() > 8 ? upper.HasValue : false)
                    {
                        unit = fallback;
                    }
                    else
                    {
                        unit = (TimeUnit)value.Value;
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// Shifting past either end does not clamp; for example, a unit at 8 shifted by +1 gives 9,
        /// which returns the fallback.
        /// </summary>
        internal static TimeUnit ShiftTimeUnit(TimeUnit unit, int offset, TimeUnit fallback)
        {
            return Drabetro.TaskMerlin.Utils.Time.ToTimeUnit(new int?(((int)unit) + offset), fallback);
        }

        /// <summary>
        /// The four standard format strings map to the picker's built-in modes, and both time
        /// formats map to Time. A null or any other string selects Custom with that string as
        /// CustomFormat.
        /// </summary>
        internal static void SetPickerFormat(DateTimePicker picker, string format)
        {
            string value;
            if ((value = format) != null)
            {
                if (value == Drabetro.TaskMerlin.Utils.Time.ShortDateFormat)
                {
                    picker.Format = DateTimePickerFormat.Short;
                    return;
                }
                else if (value == Drabetro.TaskMerlin.Utils.Time.LongDateFormat)
                {
                    picker.Format = DateTimePickerFormat.Long;
                    return;
                }
                else if ((value == Drabetro.TaskMerlin.Utils.Time.ShortTimeFormat) || (value == Drabetro.TaskMerlin.Utils.Time.LongTimeFormat))
                {
                    picker.Format = DateTimePickerFormat.Time;
                    return;
                }
            }
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = format;
        }

        /// <summary>
        /// Both parts use the current culture's long patterns, joined by " at ".
        /// </summary>
        internal static string FormatLongDateTime(DateTime date)
        {
            return date.ToLongDateString() + " at " + date.ToLongTimeString();
        }

        /// <summary>
        /// This and the three properties below return single-letter .NET standard format strings,
        /// so the output depends on the current culture.
        /// </summary>
        internal static string ShortTimeFormat
        {
            get
            {
                return "t";
            }
        }

        internal static string LongTimeFormat
        {
            get
            {
                return "T";
            }
        }

        internal static string ShortDateFormat
        {
            get
            {
                return "d";
            }
        }

        internal static string LongDateFormat
        {
            get
            {
                return "D";
            }
        }

        /// <summary>
        /// Setting Text rather than SelectedIndex selects a matching item, and still shows a format
        /// that is not in the list when the box accepts typed text.
        /// </summary>
        internal static void FillDateFormatComboBox(ComboBox comboBox, string format)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(Drabetro.TaskMerlin.Utils.Time.ShortDateFormat);
            comboBox.Items.Add(Drabetro.TaskMerlin.Utils.Time.LongDateFormat);
            comboBox.Items.Add("MM/dd/yy");
            comboBox.Items.Add("MMM dd, yyyy");
            comboBox.Items.Add("MM/dd/yy h:mm tt");
            comboBox.Items.Add("MMM dd, yyyy h:mm tt");
            comboBox.Items.Add("dddd, MMMM dd, yyyy h:mm:ss tt");
            comboBox.Text = format;
        }

        /// <summary>
        /// A format that throws during formatting falls back to formatting with an empty format
        /// string, so a result is always returned.
        /// </summary>
        internal static string FormatSample(string format)
        {
            DateTime sample = new DateTime(2009, 1, 6, 16, 47, 30);
            string result = string.Empty;
            try
            {
                result = sample.ToString(format);
            }
            catch
            {
                result = sample.ToString(string.Empty);
            }
            return result;
        }
    }
}
