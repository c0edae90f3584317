/*
 * Expands placeholder tokens in filter text. The public ProcessFilter first replaces $USERNAME and
 * $USERID with the login actor's name and ID. It then rewrites the $ADDDAYS forms it still accepts
 * and turns unit tokens such as $DAYS into single digits, before handing off to ProcessDateFilter.
 * That method runs the private ProcessFilter once per date token in a fixed order. Each of those
 * passes replaces every occurrence followed by a closing quote, for example '$TODAY+1w', with a
 * formatted date. GetToken and the menu and description helpers give callers the token spellings
 * and help text.
 */
namespace Drabetro.TaskMerlin.Cpts.Filter{
	using System;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using IFF=Drabetro.TaskMerlin;
	using DD=System.Diagnostics.Debug;

	public class  Utils
	{
		/// <summary>
		/// Date placeholders (Now to LastDayOfYear) and time-unit tokens (Milliseconds to Units).
		/// GetToken gives each kind its spelling, and None and Milliseconds spell as an empty
		/// string.
		/// </summary>
		private enum DateToken
		{
			None,

			Now,
			CurrentDate, //Alternative to Today
			Today,
			Tomorrow,
			Yesterday,
			Sunday,
			Monday,
			Tuesday,
			Wednesday,
			Thursday,
			Friday,
			Saturday,
			FirstDayOfMonth,
			LastDayOfMonth,
			FirstDayOfYear,
			LastDayOfYear,

			Milliseconds,
			Seconds,
			Minutes,
			Hours,
			Days,
			Weeks,
			Months,
			Years,
			Units
		}

		public const string UserName = "$USERNAME";
		public const string UserNameDescription = "(Login User Name)";
		public const string UserID = "$USERID";
		public const string UserIDDescription = "(Login User ID)";

		/// <summary>
		/// Used both for today_verbose and for substituted dates. DateTimeFormat adds hours and
		/// minutes and is used once a token or unit involves a time.
		/// </summary>
		static internal string DateFormat {get {return "yyyy-MM-dd";}}
		static internal string DateTimeFormat {get {return Utils.DateFormat + " HH:mm";}}

		/// <summary>
		/// Today's date as yyyy-MM-dd. This literal string serves as the CurrentDate token, so its
		/// value changes at midnight.
		/// </summary>
		static private string today_verbose()
		{
			string ret = System.DateTime.Now.ToString(Utils.DateFormat);
			return ret;
		}

		/// <summary>
		/// Checks today's literal date first, then the fixed spellings. Matching is exact and
		/// case-sensitive, and unknown text, including $SECONDS and $MINUTES, gives None.
		/// </summary>
		static private DateToken GetTimeFilterFromToken(string token)
		{
			if (token == today_verbose())
				return DateToken.CurrentDate; //$VERBOSE = $TODAY

			switch (token)
			{
				case "$NOW"               : return DateToken.Now;
				case "$TODAY"             : return DateToken.Today;
				case "$TOMORROW"          : return DateToken.Tomorrow;
				case "$YESTERDAY"         : return DateToken.Yesterday;
				case "$SUNDAY"            : return DateToken.Sunday;
				case "$MONDAY"            : return DateToken.Monday;
				case "$TUESDAY"           : return DateToken.Tuesday;
				case "$WEDNESDAY"         : return DateToken.Wednesday;
				case "$THURSDAY"          : return DateToken.Thursday;
				case "$FRIDAY"            : return DateToken.Friday;
				case "$SATURDAY"          : return DateToken.Saturday;
				case "$FIRSTDAYOFMONTH"   : return DateToken.FirstDayOfMonth;
				case "$LASTDAYOFMONTH"    : return DateToken.LastDayOfMonth;
				case "$FIRSTDAYOFYEAR"    : return DateToken.FirstDayOfYear;
				case "$LASTDAYOFYEAR"     : return DateToken.LastDayOfYear;

				case "$HOURS"             : return DateToken.Hours;
				case "$DAYS"              : return DateToken.Days;
				case "$WEEKS"             : return DateToken.Weeks;
				case "$MONTHS"            : return DateToken.Months;
				case "$YEARS"             : return DateToken.Years;
				case "$UNITS"             : return DateToken.Units;
			}
			return DateToken.None;
		}

		/// <summary>
		/// CurrentDate has no fixed spelling and returns today's date string. Kinds without a case
		/// return an empty string.
		/// </summary>
		static private string GetToken(DateToken timeFilter)
		{
			switch (timeFilter)
			{
				case DateToken.Now              : return "$NOW";
				case DateToken.CurrentDate      : return today_verbose(); //$VERBOSE = $TODAY
				case DateToken.Today            : return "$TODAY";
				case DateToken.Tomorrow         : return "$TOMORROW";
				case DateToken.Yesterday        : return "$YESTERDAY";
				case DateToken.Sunday           : return "$SUNDAY";
				case DateToken.Monday           : return "$MONDAY";
				case DateToken.Tuesday          : return "$TUESDAY";
				case DateToken.Wednesday        : return "$WEDNESDAY";
				case DateToken.Thursday         : return "$THURSDAY";
				case DateToken.Friday           : return "$FRIDAY";
				case DateToken.Saturday         : return "$SATURDAY";
				case DateToken.FirstDayOfMonth  : return "$FIRSTDAYOFMONTH";
				case DateToken.LastDayOfMonth   : return "$LASTDAYOFMONTH";
				case DateToken.FirstDayOfYear   : return "$FIRSTDAYOFYEAR";
				case DateToken.LastDayOfYear    : return "$LASTDAYOFYEAR";

				case DateToken.Seconds          : return "$SECONDS";
				case DateToken.Minutes          : return "$MINUTES";
				case DateToken.Hours            : return "$HOURS";
				case DateToken.Days             : return "$DAYS";
				case DateToken.Weeks            : return "$WEEKS";
				case DateToken.Months           : return "$MONTHS";
				case DateToken.Years            : return "$YEARS";
				case DateToken.Units            : return "$UNITS";
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the unit tokens as a comma-separated list, each prefixed with '*'. The order
		/// matches the digits 3 to 9 that the public ProcessFilter substitutes for them.
		/// </summary>
		static public string GetMenuTimeFunctions()
		{
			return "*" + GetToken(DateToken.Minutes) + ",*" + GetToken(DateToken.Hours) + ",*" + GetToken(DateToken.Days) + ",*" + GetToken(DateToken.Weeks) + ",*" + GetToken(DateToken.Months) + ",*" + GetToken(DateToken.Years) + ",*" + GetToken(DateToken.Units);
		}

		/// <summary>
		/// Builds the date menu string from entries prefixed with '*', '-' entries between groups,
		/// and '+Name(...)' groups that nest the weekday, month and year tokens. Some entries
		/// already carry modifiers such as '+1w' or '-1d'.
		/// </summary>
		static public string GetMenuDateFunctions()
		{
			return "*" + today_verbose() + ",-,*" + GetToken(DateToken.Today) + ",*" + GetToken(DateToken.Tomorrow) + ",*" + GetToken(DateToken.Yesterday) + ",*" + GetToken(DateToken.Today) + "+1w,-,+Week(*" + GetToken(DateToken.Sunday) + ",*" + GetToken(DateToken.Monday) + ",*" + GetToken(DateToken.Tuesday) + ",*" + GetToken(DateToken.Wednesday) + ",*" + GetToken(DateToken.Thursday) + ",*" + GetToken(DateToken.Friday) + ",*" + GetToken(DateToken.Saturday) + "),+Month(*" + GetToken(DateToken.FirstDayOfMonth) + ",*" + GetToken(DateToken.LastDayOfMonth) + ",*" + GetToken(DateToken.LastDayOfMonth) + "-1d),+Year(*" + GetToken(DateToken.FirstDayOfYear) + ",*" + GetToken(DateToken.LastDayOfYear) + ")";
		}

		/// <summary>
		/// Returns the modifier help text when the token contains '$', and an empty string
		/// otherwise. Because ret starts empty, the result is desc itself. A null token throws at
		/// IndexOf.
		/// </summary>
		static public string GetFunctionDescription(string token)
		{
			string ret = string.Empty;
			string desc = string.Empty;

			if (token.IndexOf("$") != -1)
				desc = "Date modifiers: To add one day, type +1d. To subtract two days, type -2d. For day, working day, week, month or year, type d, dw, w, m or y.";

			if (ret == string.Empty)
				ret = desc;
			else
			{
				ret += ". " + desc;
			}
			return ret;
		}

		/// <summary>
		/// Returns today if today is the requested weekday, otherwise the next occurrence within
		/// six days. It steps back to this week's Sunday (DayOfWeek.Sunday is 0), adds the weekday
		/// number, and moves dates already past forward a week. For example, on a Wednesday (3),
		/// Monday gives Sunday+1, which is two days ago, so seven days are added and the result is
		/// five days ahead.
		/// </summary>
		static internal System.DateTime GetDateOfWeekday(System.DayOfWeek dayOfWeek)
		{
			System.DateTime today = System.DateTime.Today;
			System.DateTime ret = today.AddDays(-(int)today.DayOfWeek).Date;
			ret = (ret + System.TimeSpan.FromDays((int)dayOfWeek)).Date;
			if (ret < today)
				ret = ret + TimeSpan.FromDays(7);
			return ret;
		}

		/// <summary>
		/// Replaces each occurrence of one token that has a closing quote after it, together with
		/// the modifiers up to that quote, with a computed date. The switch sets the base date.
		/// Each pass then takes the first remaining occurrence, applies its modifiers to a fresh
		/// copy of that date and splices in the result. Any exception shows a message box, and the
		/// text is returned as replaced so far.
		/// </summary>
		private static string ProcessFilter(string str, DateToken timeFilter)
		{
			// Set by $NOW and by any time-based unit. It is not reset between occurrences, so once
			// set, every later occurrence of this token is also written with hours and minutes.
			bool is_time = false;
			string token = GetToken(timeFilter);

			try
			{
				System.DateTime today = DateTime.Today;
				System.DateTime tod = DateTime.Now;
				System.DateTime date = today.Date;

				switch (timeFilter)
				{
					case DateToken.Now :
						// Removes milliseconds and then seconds, so $NOW resolves to the current
						// minute.
						date = tod;
						date = date.Subtract(System.TimeSpan.FromMilliseconds(date.Millisecond));
						date = date.Subtract(System.TimeSpan.FromSeconds(date.Second));
						is_time = true;
						break;

					case DateToken.CurrentDate :
						date = today.Date;
						break;

					case DateToken.Today :
						date = today.Date;
						break;

					case DateToken.Tomorrow :
						date = today.AddDays(1).Date;
						break;

					case DateToken.Yesterday :
						date = today.AddDays(-1).Date;
						break;

					case DateToken.Sunday :
						date = GetDateOfWeekday(System.DayOfWeek.Sunday);
						break;

					case DateToken.Monday :
						date = GetDateOfWeekday(System.DayOfWeek.Monday);
						break;

					case DateToken.Tuesday :
						date = GetDateOfWeekday(System.DayOfWeek.Tuesday);
						break;

					case DateToken.Wednesday :
						date = GetDateOfWeekday(System.DayOfWeek.Wednesday);
						break;

					case DateToken.Thursday :
						date = GetDateOfWeekday(System.DayOfWeek.Thursday);
						break;

					case DateToken.Friday :
						date = GetDateOfWeekday(System.DayOfWeek.Friday);
						break;

					case DateToken.Saturday :
						date = GetDateOfWeekday(System.DayOfWeek.Saturday);
						break;

					case DateToken.FirstDayOfMonth :
						// Steps back today.Day-1 days (on the 15th, by 14 days) to reach the 1st
						// of this month.
						System.DateTime td1 = (today + System.TimeSpan.FromDays(-today.Day + 1)).Date;
						date = td1.AddMonths(1); //first day of next month
						break;

					case DateToken.LastDayOfMonth: //last day of this month = first day of next month -1d
						System.DateTime td2 = (today + System.TimeSpan.FromDays(-today.Day + 1)).Date;
						date = td2.AddMonths(1).AddDays(-1).Date; //last day of current month
						break;

					case DateToken.FirstDayOfYear:
						// td3 is the 1st of this month, td4 moves back Month-1 months to the 1st
						// of January, and the result is one year after that.
						System.DateTime td3 = (today + System.TimeSpan.FromDays(-today.Day + 1)).Date;
						System.DateTime td4 = td3.AddMonths(-td3.Month + 1).Date;
						date = td4.AddYears(1);
						break;

					case DateToken.LastDayOfYear : //last day of this year = first day of next year -1d
						System.DateTime td5 = (today + System.TimeSpan.FromDays(-today.Day + 1)).Date;
						System.DateTime td6 = td5.AddMonths(-td5.Month + 1).Date;
						date = td6.AddYears(1).AddDays(-1).Date; //last day of current year
						break;
				}

				string fstr = string.Empty;
				// The loop ends only through the breaks inside it, except for CurrentDate. That
				// token's spelling is today's date, which is also what an unmodified occurrence
				// becomes, so the loop stops once parsing leaves no modifier text rather than
				// finding its own output again forever.
				do
				{
					//we get the first occurrence, with timefilter, reference date and filter operators
					//we then replace this occurrence and look for the next one

					System.DateTime dateLocal = date; //date+filter variable

					// Each pass searches from the start. Earlier occurrences have already become
					// dates, so only CurrentDate can match its own replacement.
					int i = str.IndexOf(token);
					if (i == -1)
						break;

					// j indexes the text after the token, and n is measured from j, so j+n is the
					// closing quote in str.
					int j = i + token.Length;
					fstr = str.Substring(j); //string containing filters

					int n = fstr.IndexOf('\''); //find the closing quote
					// An occurrence with no closing quote after it ends the whole search, leaving
					// it and any later occurrences unreplaced.
					if (n == -1)
						break;

					fstr = fstr.Substring(0, n); //trunk the string at that point

					// Reads modifiers left to right, each being a sign, optional digits and a
					// letter unit, for example '+2d -3h'. Parsing stops at the first piece that
					// does not start with '+' or '-', and the splice drops the remaining text up
					// to the quote.
					while (true)
					{
						fstr = fstr.Trim();
						if (fstr.Length == 0)
							break;

						char sign = '\x0';
						int m = 0; //m points just after the last digit (next char may be 'h', 'd', 'w', 'm' or 'y', filter unit)

						//we *only* accept + and - signs after the token
						bool unitExpected = true;
						if ((fstr[0] == '+') || (fstr[0] == '-'))
						{
							sign = fstr[0];
							m++;
							// Leaves m just after the last digit. For '+12d', m is 3.
							for (; (m < fstr.Length) && Char.IsNumber(fstr[m]); m++) {};
						}
						else
							unitExpected = false; //no '+' or '-' => no more tokens !

						if (sign == '\x0')
							break;

						int diff = (sign == '-') ? -1 : 1;
						try
						{
							// A bare sign such as "+d" keeps diff at 1 and so means plus one unit;
							// "-d" sets diff to -1 and so means minus one unit.
							if (m > 1)
							{
								// The sign is converted together with the digits, so '-3' gives -3
								// directly. A number too large for an int throws, and the catch
								// ends modifier parsing.
								diff = Convert.ToInt32(fstr.Substring(0, m));
							}
						}
						catch
						{
							break;
						}

						fstr = fstr.Substring(m);

						string funit = string.Empty;
						// Collects the unit letters. A missing or unknown unit, as in '+3' or
						// '+3x', leaves the date unchanged.
						for (; fstr.Length > 0; fstr = fstr.Substring(1))
						{
							if (! Char.IsLetter(fstr[0]))
								break;

							funit += fstr[0];
						}

						funit = funit.ToLower();

						switch (funit)
						{
							// Ignores the number and adds the current time of day, so
							// '$TOMORROW+time' means tomorrow at the current time.
							case "time" :
								dateLocal = dateLocal.AddSeconds(Convert.ToInt32(tod.TimeOfDay.TotalSeconds));
								is_time = true;
								break;

							case "s" :
								dateLocal = dateLocal.AddSeconds(diff);
								is_time = true;
								break;

							// 't' means minutes, while 'm' below means months.
							case "t" :
								dateLocal = dateLocal.AddMinutes(diff);
								is_time = true;
								break;

							case "h":
								dateLocal = dateLocal.AddHours(diff);
								is_time = true;
								break;

							// Steps one hour at a time and counts only weekday hours: landing
							// hours 10 to 17 going forward, and 9 to 16 going back. For example,
							// from Friday 16:00, '+2hw' counts 17:00 and then skips ahead to
							// Monday 10:00.
							case "hw": //working hours
								int n1 = 0;
								if (diff > 0)
								{
									while (n1 < diff)
									{
										dateLocal = dateLocal.AddHours(1);
										if ((dateLocal.DayOfWeek != DayOfWeek.Saturday) && (dateLocal.DayOfWeek != DayOfWeek.Sunday) && (dateLocal.Hour > 9) && (dateLocal.Hour <= 17))
											n1++;
									}
								}
								else
								{
									while (n1 > diff)
									{
										dateLocal = dateLocal.AddHours(-1);
										if ((dateLocal.DayOfWeek != DayOfWeek.Saturday) && (dateLocal.DayOfWeek != DayOfWeek.Sunday) && (dateLocal.Hour >= 9) && (dateLocal.Hour < 17))
											n1--;
									}
								}

								is_time = true;
								break;

							case "d" :
								// unitExpected is true whenever a sign was read, and a sign is
								// required to reach this point.
								if (unitExpected)
									dateLocal = dateLocal.AddDays(diff);
								break;

							// Steps one day at a time and counts only days landing on Monday to
							// Friday. For example, '+1dw' from a Friday skips the weekend and
							// lands on Monday.
							case "dw": //working day

								int n3 = 0;
								if (diff > 0)
								{
									while (n3 < diff)
									{
										dateLocal = dateLocal.AddDays(1);
										if ((dateLocal.DayOfWeek != DayOfWeek.Saturday) && (dateLocal.DayOfWeek != DayOfWeek.Sunday))
											n3++;
									}
								}
								else
								{
									while (n3 > diff)
									{
										dateLocal = dateLocal.AddDays(-1);
										if ((dateLocal.DayOfWeek != DayOfWeek.Saturday) && (dateLocal.DayOfWeek != DayOfWeek.Sunday))
											n3--;
									}
								}
								break;

							case "w":
								dateLocal = dateLocal.AddDays(diff * 7);
								break;

							case "m" :
								dateLocal = dateLocal.AddMonths(diff);
								break;

							case "y" :
								dateLocal = dateLocal.AddYears(diff);
								break;
						}
					}

					string dateFilteredStr = string.Empty;
					if (is_time)
						dateFilteredStr = dateLocal.ToString(DateTimeFormat);
					else
						dateFilteredStr = dateLocal.ToString(DateFormat);

					//j was calculated to point after the *first* token, ie. the one token said to be replaced
					str = str.Substring(0, i) + dateFilteredStr + "'" + str.Substring(j + n + 1);
				}
				while ((timeFilter != DateToken.CurrentDate) || (fstr != string.Empty));
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(token + " token error in current filter: " + ex.Message);
			}

			return str;
		}

		/// <summary>
		/// Asks the item root to recalculate the DateCurrent or ShortDateCurrent column when the
		/// filter names that column as a whole word. It then expands each date token in turn.
		/// CurrentDate is not processed here, so literal dates pass through unchanged.
		/// </summary>
		public static string ProcessDateFilter(string str, ActorCpt userCpt)
		{
			string dateCurrentName = userCpt.Layer.DBLayers.Item.Field.FieldCpt(IFF.Columns.ItemColumn.DateCurrent).Name;
			if (Regex.Match(str, @"\b" + dateCurrentName + @"\b").Success)
				userCpt.Layer.DBLayers.Item.Root.CalculateColumns(Calculation.CurrentDateTime);
			string shortDateCurrentName = userCpt.Layer.DBLayers.Item.Field.FieldCpt(IFF.Columns.ItemColumn.ShortDateCurrent).Name;
			if (Regex.Match(str, @"\b" + shortDateCurrentName + @"\b").Success)
				userCpt.Layer.DBLayers.Item.Root.CalculateColumns(Calculation.CurrentShortDate);

			string ret = str;
			ret = ProcessFilter(ret, Utils.DateToken.Now);
			ret = ProcessFilter(ret, Utils.DateToken.Today);
			ret = ProcessFilter(ret, Utils.DateToken.Tomorrow);
			ret = ProcessFilter(ret, Utils.DateToken.Yesterday);
			ret = ProcessFilter(ret, Utils.DateToken.Sunday);
			ret = ProcessFilter(ret, Utils.DateToken.Monday);
			ret = ProcessFilter(ret, Utils.DateToken.Tuesday);
			ret = ProcessFilter(ret, Utils.DateToken.Wednesday);
			ret = ProcessFilter(ret, Utils.DateToken.Thursday);
			ret = ProcessFilter(ret, Utils.DateToken.Friday);
			ret = ProcessFilter(ret, Utils.DateToken.Saturday);
			ret = ProcessFilter(ret, Utils.DateToken.FirstDayOfMonth);
			ret = ProcessFilter(ret, Utils.DateToken.LastDayOfMonth);
			ret = ProcessFilter(ret, Utils.DateToken.FirstDayOfYear);
			ret = ProcessFilter(ret, Utils.DateToken.LastDayOfYear);

			return ret;
		}

		/// <summary>
		/// Order matters here: the $ADDDAYS rewrite produces $TODAY tokens, so it must run before
		/// ProcessDateFilter. For example, '$ADDDAYS($TODAY, 3)' becomes '$TODAY+3d' and
		/// '$ADDDAYS($TODAY,-2)' becomes '$TODAY-2d'. An uppercase $ADDDAYS left in any other form
		/// throws.
		/// </summary>
		public static string ProcessFilter(string str, ActorCpt userCpt)
		{
			// Doubles single quotes in the name so it stays valid inside a quoted literal. Both
			// user tokens match in any letter case.
			string replacement = new Regex(@"\$USERNAME", RegexOptions.IgnoreCase).Replace(str, userCpt.Name.ToString().Replace("'", "''"));
			replacement = new Regex(@"\$USERID", RegexOptions.IgnoreCase).Replace(replacement, userCpt.ID.ToString());

			replacement = new Regex(@"\$ADDDAYS\s*\(\s*\$TODAY,\s*[+]?(?<DAYS>[0-9]+)\s*\)", RegexOptions.IgnoreCase).Replace(replacement, "$TODAY+${DAYS}d");
			replacement = new Regex(@"\$ADDDAYS\s*\(\s*\$TODAY,\s*[-](?<DAYS>[0-9]+)\s*\)", RegexOptions.IgnoreCase).Replace(replacement, "$TODAY-${DAYS}d");
			if (replacement.IndexOf("$ADDDAYS") >= 0)
				throw new Exception("The $ADDDAYS date function is no longer supported - use the $TODAY+1d format instead");

			// Replaces the unit tokens with the digits 2 to 9, in order from Seconds to Units. The
			// backslash escapes the '$' in each pattern.
			replacement = new Regex(@"\" + GetToken(DateToken.Seconds), RegexOptions.IgnoreCase).Replace(replacement, "2");
			replacement = new Regex(@"\" + GetToken(DateToken.Minutes), RegexOptions.IgnoreCase).Replace(replacement, "3");
			replacement = new Regex(@"\" + GetToken(DateToken.Hours), RegexOptions.IgnoreCase).Replace(replacement, "4");
			replacement = new Regex(@"\" + GetToken(DateToken.Days), RegexOptions.IgnoreCase).Replace(replacement, "5");
			replacement = new Regex(@"\" + GetToken(DateToken.Weeks), RegexOptions.IgnoreCase).Replace(replacement, "6");
			replacement = new Regex(@"\" + GetToken(DateToken.Months), RegexOptions.IgnoreCase).Replace(replacement, "7");
			replacement = new Regex(@"\" + GetToken(DateToken.Years), RegexOptions.IgnoreCase).Replace(replacement, "8");
			replacement = new Regex(@"\" + GetToken(DateToken.Units), RegexOptions.IgnoreCase).Replace(replacement, "9");

			replacement = ProcessDateFilter(replacement, userCpt);
			return replacement;
		}
	}
}
