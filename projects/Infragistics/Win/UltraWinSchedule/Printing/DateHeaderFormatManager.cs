using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Class for resolving the DateHeaderCaption.
    /// </summary>
    internal class DateHeaderFormatManager
    {
		#region Member Variables
		/// <summary>
		/// Tokens of a long date pattern: quoted literals, year, month, era (gg), day name (three
		/// or more d), day number (one or two d), separators, whitespace and any other run of text.
		/// Matches are tried left to right, so the named groups in this order decide which one
		/// wins.
		/// </summary>
		private const string pattern = @"(?<literals>('[^']*'))|(?<year>[y]+)|(?<month>[M]+)|(?<era>gg)|(?<dayname>d{3,})|(?<day>(d{1,2}))|(?<separator>[/,.]+)|(?<whitespace>[\f\n\r\t\v\x85\p{Z}]+)|(?<other>[^\f\n\r\t\v\x85\p{Z}'Mdgy]+)";
		private System.Text.RegularExpressions.Regex regex;
		private string lastLongDateFormat;
		private string cachedDailyFormat;
		private string cachedWeeklyWithYearFormat;
		private string cachedWeeklyNoYearFormat;
		private string cachedMonthlyFormat;
		private string cachedYearlyFormat;
		#endregion Member Variables

		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		internal DateHeaderFormatManager()
		{
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Formats a start and end date using the date header caption based on the current culture info.
		/// </summary>
		/// <param name="captionStyle">Date or date range.</param>
		/// <param name="section">Section for the date caption.</param>
		/// <param name="startDate">Start date.</param>
		/// <param name="endDate">End date.</param>
		/// <param name="calendarInfo">The calendar info.</param>
		/// <returns>A date string.</returns>
		internal string GetDateCaption( DateHeaderCaptionStyle captionStyle,
				DateHeaderSection section, 
				DateTime startDate, 
				DateTime endDate,
				UltraCalendarInfo calendarInfo )
		{
			switch ( section )
			{
				case DateHeaderSection.Daily:
				{
					string daily = GetDateCaptionFormat( DateHeaderCaptionFormat.Daily );
					// A date range is split over two lines; the Primary style shows only the start
					// date.
					if ( startDate.Date != endDate.Date && captionStyle != DateHeaderCaptionStyle.Primary)
						return string.Format( "{0} -\r\n{1}", FormatDate( daily, startDate, calendarInfo ), FormatDate( daily, endDate, calendarInfo ) );
					else
						return FormatDate( daily, startDate, calendarInfo ); // daily
				}
				case DateHeaderSection.Weekly:
				{
					string weekly;
					// Both branches use the format with year.
					if ( startDate.Year == endDate.Year )
						weekly = GetDateCaptionFormat( DateHeaderCaptionFormat.WeeklyWithYear );
					else
						weekly = GetDateCaptionFormat( DateHeaderCaptionFormat.WeeklyWithYear );

					switch ( captionStyle )
					{
						case DateHeaderCaptionStyle.Primary:
							return FormatDate( weekly, startDate, calendarInfo );

						default:
						case DateHeaderCaptionStyle.Default:
						case DateHeaderCaptionStyle.DateRange:
							return string.Format( "{0} -\r\n{1}", FormatDate( weekly, startDate, calendarInfo ), FormatDate( weekly, endDate, calendarInfo ) );
					}
				}
				case DateHeaderSection.Monthly:
				{
					string monthly = GetDateCaptionFormat( DateHeaderCaptionFormat.Monthly );

					// Count the months across years, not just the month within one year
					int numMonths = (endDate.Month + (12 * endDate.Year)) - (startDate.Month + (12 * startDate.Year)) + 1;

					if ( numMonths == 1 ) // single month
					{
						return FormatDate( monthly, startDate, calendarInfo);
					}
					else
					{
						// May be more than one month.
						DateTime[] months = GetPrimaryMonths( startDate, endDate );
						// With one primary month, or the Primary style, only the first primary
						// month is shown.
						if ( months.Length == 1 || captionStyle == DateHeaderCaptionStyle.Primary )
						{
							// This marks the major one
							return FormatDate( monthly, months[0], calendarInfo );
						}
						else
						{
							return string.Format( "{0} -\r\n{1}", FormatDate( monthly, months[0], calendarInfo ), FormatDate( monthly, months[months.Length-1], calendarInfo ) );
						}
					}
				}
				case DateHeaderSection.Yearly:
				{
					// The yearly section shows a month range unless the Primary style asks for the
					// year alone.
					if ( captionStyle != DateHeaderCaptionStyle.Primary )
					{
						string monthly = GetDateCaptionFormat( DateHeaderCaptionFormat.Monthly );

						// use a range of months
						return string.Format( "{0} -\r\n{1}", FormatDate( monthly, startDate, calendarInfo ), FormatDate( monthly, endDate, calendarInfo ) );
					}
					else
					{
						string yearly = GetDateCaptionFormat( DateHeaderCaptionFormat.Yearly );
						return FormatDate( yearly, startDate, calendarInfo );
					}
				}
			}

			// Sections not handled above, such as Timeline, use the daily format.
			string generalDateStr = GetDateCaptionFormat( DateHeaderCaptionFormat.Daily );
			if ( startDate.Date != endDate.Date && captionStyle != DateHeaderCaptionStyle.Primary )
				return string.Format( "{0} -\r\n{1}", FormatDate( generalDateStr, startDate, calendarInfo ), FormatDate( generalDateStr, endDate, calendarInfo ) );
			return FormatDate( generalDateStr, startDate, calendarInfo );
		}

		/// <summary>
		/// Retrieves a collection of primary months based on the start and end dates supplied.
		/// </summary>
		/// <param name="startDate">Start date of the range.</param>
		/// <param name="endDate">End date of the range.</param>
		/// <returns>An array of primary months.</returns>
		internal static DateTime[] GetPrimaryMonths( DateTime startDate, DateTime endDate )
		{
			// Count the months across years, not just the month within one year
			int numMonths = (endDate.Month + (12 * endDate.Year)) - (startDate.Month + (12 * startDate.Year)) + 1;
			// A two-month range ending in the first six days of the second month counts as the
			// start month alone.
			if ( numMonths == 1 || ( numMonths == 2 && endDate.Day < 7 ) )
				return new DateTime[] { startDate };

			// Determines the primary month of the set of months passed into the calendar.
			GregorianCalendar calendar = new GregorianCalendar();
			// Sized for the worst case of every month being chosen; trimmed at the end.
			DateTime[] candidates = new DateTime[numMonths];

			// index of the selected primary month's start as a date
			int selectedDateIndex = 0;
			int startMonth = startDate.Month;
			int startYear  = startDate.Year;

			// total number of days in the entire range.
			double totalDays = endDate.Subtract( startDate ).TotalDays;

			// go over each month to find out how many days fall into it
			for ( int i = 0; i < numMonths; i++ )
			{
				int daysInMonth = calendar.GetDaysInMonth( startYear, startMonth );

				//	Find the number of days in the current month.
				//	Use the start day for the start month
				//	and the end day for the end month.
				int dayCount;
				if ( i == 0 )
					dayCount = daysInMonth - startDate.Day + 1;
				else if ( i == numMonths - 1 )
					dayCount = endDate.Day;
				else
					dayCount = daysInMonth;

				// A month with more than 7 days in range is chosen, and so is exactly 7 unless it
				// is the last month.
				if ( dayCount > 7 || ( dayCount == 7 && i != numMonths - 1 ) )
				{
					// this month can take up the whole page.
					candidates[ selectedDateIndex++ ] = new DateTime( startYear, startMonth, 1 );
				}
				else if ( dayCount >= Math.Round( totalDays / numMonths ) )
				{
					// A short month is still chosen if it reaches the rounded average. Example: 40
					// days over 3 months is about 13 days per month.
					candidates[ selectedDateIndex++ ] = new DateTime( startYear, startMonth, 1 );
				}

				// move on to the next month.
				if ( startMonth < 12 )
				{
					startMonth += 1;
				}
				else
				{
					startYear += 1;
					startMonth = 1;
				}
			}

			// Copy the array if necessary.
			if ( selectedDateIndex == numMonths ) 
				return candidates;

			DateTime[] primaryMonths = new DateTime[ selectedDateIndex ];
			Array.Copy( candidates, 0, primaryMonths, 0, selectedDateIndex );
			return primaryMonths;
		}

		/// <summary>
		/// Formats the day/month fields in the caption, resolving them against the 
		/// calendar info properties DaysOfWeek and MonthsOfYear
		/// </summary>
		/// <param name="format">The date format</param>
		/// <param name="date">The date</param>
		/// <param name="calInfo">The calendar info obj</param>
		/// <returns>The resulting string</returns>
		private static String FormatDate( String format, DateTime date, UltraCalendarInfo calInfo )
		{
			// replace the month/day name fields with the calendar info descriptions.
			if ( format != null && format.Length > 1 )
			{
				// Month and day names are swapped for the calendar info descriptions, quoted so
				// ToString prints them literally.
				if ( format.IndexOf( "MMM" ) >= 0 ||
					format.IndexOf( "ddd" ) >= 0 )
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder( format );

					// handling month
					if ( format.IndexOf( "MMM" ) >= 0 )
					{
						MonthOfYear month = calInfo.MonthsOfYear[ date.Month ];

						//only replace if there is either a short or long description
						if ( ( null != month.LongDescription && month.LongDescription.Length > 0 ) 
							|| ( null != month.ShortDescription && month.ShortDescription.Length > 0 ) )
						{
							// MMMM must be replaced before MMM, or MMM would eat the first three
							// letters of each MMMM.
							sb.Replace( "MMMM", QuoteLiteral( month.LongDescriptionResolved ) );
							sb.Replace( "MMM", QuoteLiteral( month.ShortDescriptionResolved ) );
						}
					}

					// handling weekday
					if ( format.IndexOf( "ddd" ) >= 0 )
					{
						DayOfWeek dow = calInfo.DaysOfWeek[ date.DayOfWeek ];

						// Only replace if there is either a short or long description
						if ( ( null != dow.LongDescription && dow.LongDescription.Length > 0 ) 
							|| ( null != dow.ShortDescription && dow.ShortDescription.Length > 0 ) )
						{
							sb.Replace( "dddd", QuoteLiteral( dow.LongDescriptionResolved ) );
							sb.Replace( "ddd", QuoteLiteral( dow.ShortDescriptionResolved ) );
						}
					}

					// Format characters left outside the quotes are still resolved by the current
					// culture.
					return date.ToString( sb.ToString() ); 
				}
			}
			return date.ToString( format );
		}

		/// <summary>
		/// Wraps text in quotes so that a date format string outputs it literally.
		/// </summary>
		/// <param name="text">The text to quote.</param>
		/// <returns>The quoted text.</returns>
		private static string QuoteLiteral( string text )
		{
			if ( text == null )
				return string.Empty;

			// An embedded apostrophe ends the quote, emits an escaped apostrophe and reopens the
			// quote.
			return "'" + text.Replace( "'", "'\\''" ) + "'";
		}

        /// <summary>
        /// Determines the appropriate date header format given its style.
        /// </summary>
        /// <param name="style">The format desired.</param>
        /// <returns>A formatted string</returns>
        private string GetDateCaptionFormat( DateHeaderCaptionFormat style )
        {
            string pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
            string cachedString = null;

            // The cache holds formats built from one long date pattern; a culture change clears
            // them all.
            if (this.lastLongDateFormat != pattern)
            {
                this.lastLongDateFormat = pattern;
                this.ClearCachedStrings();
            }
            else
            {
                // A null cached value means the format has not been built yet for this pattern.
                cachedString = this.GetCachedString(style);
            }

            if (cachedString == null)
            {
                cachedString = this.CreateDateHeaderFormat(style);
                this.SetCachedString(style, cachedString);
            }

            return cachedString;
        }

        private string CreateDateHeaderFormat( DateHeaderCaptionFormat style )
        {
            if ( this.regex == null )
            {
                // Built once and reused; RegexOptions.Compiled makes the first construction
                // costly.
                this.regex = new System.Text.RegularExpressions.Regex(DateHeaderFormatManager.pattern,
                    System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Compiled);
            }

            // determines how to create the format based on the calendar header type.
            bool removeDay = false;
            bool removeDayName = false;
            bool removeYear = false;
            bool removeMonth = false;
            bool removeEra = false;

            switch ( style )
            {
                case DateHeaderCaptionFormat.Daily:
                    removeDayName = true;
                    break;
                case DateHeaderCaptionFormat.WeeklyWithYear:
                    removeDayName = true;
                    break;
                case DateHeaderCaptionFormat.WeeklyWithoutYear:
                    removeDayName = true;
                    removeYear = true;
                    removeEra = true;
                    break;
                case DateHeaderCaptionFormat.Monthly:
                    removeDay = true;
                    removeDayName = true;
                    removeEra = true;			
                    break;
                case DateHeaderCaptionFormat.Yearly:
                    removeDay = true;
                    removeDayName = true;
                    removeEra = true;			
                    removeMonth = true;
                    break;
			}

            // Uses lastLongDateFormat, which GetDateCaptionFormat has just set to the current
            // pattern.
            return DateHeaderFormatManager.CreateDateHeaderFormatHelper(this.regex, this.lastLongDateFormat, removeDay, removeDayName, removeYear, removeMonth, removeEra);
		}

		/// <summary>
		/// Builds the custom date format from the input pattern, leaving out the removed fields.
		/// </summary>
		/// <param name="r">The regex's object</param>
		/// <param name="input">The input string</param>
		/// <param name="removeDay">Removes the day.</param>
		/// <param name="removeDayName">Removes the day name.</param>
		/// <param name="removeYear">Removes the year.</param>
		/// <param name="removeMonth">Removes the months.</param>
		/// <param name="removeEra">Removes the era.</param>
		/// <returns>The new format string</returns>
		private static string CreateDateHeaderFormatHelper( System.Text.RegularExpressions.Regex r, string input, bool removeDay, bool removeDayName, bool removeYear, bool removeMonth, bool removeEra )
		{
			// Removes the unwanted fields from the long date pattern, along with the text that
			// joins them to their neighbours.
			System.Text.RegularExpressions.MatchCollection matchCollection = r.Matches( input );

			System.Text.StringBuilder output = new System.Text.StringBuilder( input.Length );
			
			// These mark where the current run of joining text starts and ends in output, or -1
			// when there is none.
			int match_literal_index = -1;
			int match_literal_last_index = -1;
			int match_delimiter_index = -1;
			// Set after a removed field so the joining text that follows it is dropped too.
			bool trim_delimiters = false;
			bool isValid = false;

			foreach( System.Text.RegularExpressions.Match match in matchCollection )
			{
				// gather the detail
				string matchStr = match.Value;
				string currentGroup = DateHeaderFormatManager.GroupNameFromMatch( r, match );
				bool keepField;

				switch ( currentGroup )
				{
					case "year":
						keepField = !removeYear;
						break;
					case "month":
						keepField = !removeMonth;
						break;
					case "era":
						keepField = !removeEra;
						break;
					case "day":
						keepField = !removeDay;
						break;
					case "dayname":
						keepField = !removeDayName;
						break;

					case "separator":
					case "whitespace":
					case "other":
					case "literals":
						// keep track of the delimiters and spaces, unless the preceding field was removed
						if ( !trim_delimiters )
						{
							if ( match_literal_index == -1 )
							{
								match_literal_index = output.Length;
							}
							output.Append( matchStr );

							match_literal_last_index = output.Length;
						}
						continue;

					default:
						continue;
				}

				if ( keepField )
				{
					// append the text
					if ( output.Length == match_delimiter_index )
						output.Append( ' ' );
					output.Append( matchStr );
					match_delimiter_index = output.Length;
					match_literal_index = -1;
					match_literal_last_index = -1;
					trim_delimiters = false;
				
					isValid = true;
					continue;
				}

				// get rid of any delimiters, working with the variables set above.
				if ( match_literal_index >= 0 )
				{
					// Joining text before a removed field is trimmed after another removal, or
					// when it starts with a quote then a space.
					if ( trim_delimiters || ( ( match_literal_last_index - match_literal_index ) > 1 && 
						output[ match_literal_index ] == '\'' && 
						output[ match_literal_index + 1 ] == ' ' ) )
					{
						output.Remove( match_literal_index, output.Length - match_literal_index );
					}
					else
					{
						match_literal_index = -1;
						match_literal_last_index = -1;
					}
				}

				trim_delimiters = true;
			}

			// didn't evaluate to a valid type of format
			if ( !isValid )
				return string.Empty;

			return output.ToString( );
		}

        /// <summary>
        /// Clears any cached strings.
        /// </summary>
        private void ClearCachedStrings( )
        {
            this.cachedDailyFormat = null;
            this.cachedWeeklyWithYearFormat = null;
            this.cachedWeeklyNoYearFormat = null;
            this.cachedMonthlyFormat = null;
            this.cachedYearlyFormat = null;
        }

        /// <summary>
        /// Retrieves a cached string for a given format.
        /// </summary>
        /// <param name="style">The date header style.</param>
        /// <returns>A cached string.</returns>
        private string GetCachedString( DateHeaderCaptionFormat style )
        {
            switch ( style )
            {
                case DateHeaderCaptionFormat.Daily:
                    return this.cachedDailyFormat;
                case DateHeaderCaptionFormat.WeeklyWithYear:
                    return this.cachedWeeklyWithYearFormat;
                case DateHeaderCaptionFormat.WeeklyWithoutYear:
                    return this.cachedWeeklyNoYearFormat;
                case DateHeaderCaptionFormat.Monthly:
                    return this.cachedMonthlyFormat;
                case DateHeaderCaptionFormat.Yearly:
                    return this.cachedYearlyFormat;
            }
            // An unknown style reads the daily slot, matching the default in SetCachedString.
            return this.cachedDailyFormat;
        }

        /// <summary>
        /// Saves a string for a given format.
        /// </summary>
        /// <param name="style">The date format style used.</param>
        /// <param name="value">The value to cache.</param>
        private void SetCachedString( DateHeaderCaptionFormat style, string value )
        {
            switch ( style )
            {
                case DateHeaderCaptionFormat.WeeklyWithYear:
                    this.cachedWeeklyWithYearFormat = value;
                    break;
                case DateHeaderCaptionFormat.WeeklyWithoutYear:
                    this.cachedWeeklyNoYearFormat = value;
                    break;
                case DateHeaderCaptionFormat.Monthly:
                    this.cachedMonthlyFormat = value;
                    break;
                case DateHeaderCaptionFormat.Yearly:
                    this.cachedYearlyFormat = value;
                    break;
                default:
                case DateHeaderCaptionFormat.Daily:
                    this.cachedDailyFormat = value;
                    break;
            }
        }

        /// <summary>
        /// Helper function to get the name of a group match.
        /// </summary>
        /// <param name="regex">The regex applied</param>
        /// <param name="match">The match object to retrieve the info from</param>
        /// <returns>The Group name from the match</returns>
        private static string GroupNameFromMatch( System.Text.RegularExpressions.Regex regex,  System.Text.RegularExpressions.Match match )
        {
            System.Text.RegularExpressions.GroupCollection groups = match.Groups;
            for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
            {
                System.Text.RegularExpressions.Group matchGroup = groups[groupIndex];

                // Group 0 is the whole match and is skipped; the first successful named group
                // names the token.
                if (matchGroup.Success && !matchGroup.GetType().Equals(typeof(System.Text.RegularExpressions.Match)))
                {
                    return regex.GroupNameFromNumber(groupIndex);
                }
            }

            return string.Empty;
        }

        #endregion Methods

		#region DateHeaderCaptionFormat Enum

		/// <summary>
		/// The various styles of date captions.
		/// </summary>
		private enum DateHeaderCaptionFormat
		{
			/// <summary>
			/// Each value has its own cache slot in the manager.
			/// </summary>
			Daily,
			WeeklyWithYear,
			WeeklyWithoutYear,
			Monthly,
			Yearly
		}

		#endregion DateHeaderCaptionFormat Enum
	}
}
