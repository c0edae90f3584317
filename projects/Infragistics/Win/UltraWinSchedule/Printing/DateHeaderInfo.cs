/*
 * Builds the header printed above a date range in a schedule printout: its date and day captions,
 * their measured heights and the total height of the header area. Captions and heights are
 * computed on first read and cached. Changing StartDate, EndDate or CaptionTemplate clears both
 * caches through DirtyCaptions, so the next read rebuilds them. The date caption comes from the
 * print document's format manager, except in the Timeline section with the Default or DateRange
 * style, where the text is built here from the timeline's primary time scale resolution.
 * AreaHeight adds the measured captions to the month view size, the padding and a fixed border.
 */
using System;
using System.Drawing;
using System.Globalization;

using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    internal class DateHeaderInfo
    {
        #region Private Vars

        /// <summary>
        /// Sentinel marking a cached caption height as stale. A measured height is never negative,
        /// so -1 cannot be confused with a real height, including 0.
        /// </summary>
        private const int CaptionHeightNeedsCalculation = -1;

        /// <summary>
        /// Together with endDate, the defaults span the whole DateTime range. Both setters compare
        /// before assigning, so setting the same value again keeps the cached captions.
        /// </summary>
        private DateTime startDate = DateTime.MinValue;
        private DateTime endDate = DateTime.MaxValue;
        private string dateCaption;
        private string dayCaption;
        private int dateCaptionHeight = CaptionHeightNeedsCalculation;
        private int dayCaptionHeight = CaptionHeightNeedsCalculation;
        private bool displayDateCaptions = true;
        private bool displayMonthViewMulti = true;
        /// <summary>
        /// Controls whether the month view counts toward MonthViewMultiSize and therefore
        /// AreaHeight. It is false by default, while displayMonthViewMulti is only stored and
        /// returned in this class.
        /// </summary>
        private bool includeMonthViewMulti;
        private DateHeaderSection section;

        private PrintManager printManager;
        /// <summary>
        /// Stays null until Padding is first read. AreaHeight and HasPadding test this field
        /// directly, so reading them neither creates it nor adds any height.
        /// </summary>
        private Margins padding;
        /// <summary>
        /// Composite format string wrapped around the formatted date caption. For example, a
        /// template "Week of {0}" with the caption "Jan 1 - Jan 7" gives "Week of Jan 1 - Jan 7".
        /// Null uses the caption unchanged.
        /// </summary>
        private string captionTemplate;

        #endregion //Private Vars		

        #region Constructor

        /// <summary>
        /// The section is fixed for the life of the instance because Section has no setter. It
        /// selects which caption rules DayCaption and GetDateCaption apply.
        /// </summary>
        internal DateHeaderInfo( PrintManager printManager, DateHeaderSection section )
        {
            this.printManager = printManager;
            this.section = section;
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        internal DateHeaderSection Section
        {
            get
            {
                return this.section;
            }
        }

        #region StartDate

        internal DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                if ( value != this.startDate ) 
                {
                    this.startDate = value;
                    // A new date invalidates both captions and both measured heights.
                    this.DirtyCaptions( );
                }
            }
        }

        #endregion StartDate

        #region EndDate

        internal DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                if ( value != this.endDate )
                {
                    this.endDate = value;
                    this.DirtyCaptions( );
                }
            }
        }

        #endregion EndDate

        /// <summary>
        /// GetDateCaption runs on the first read and its result is cached until DirtyCaptions. A
        /// null result is not cached, so GetDateCaption runs again on every later read.
        /// </summary>
        internal string DateCaption
        {
            get
            {
                // Use a lazy solution.
                //
                if ( this.dateCaption == null )
                    this.dateCaption = this.GetDateCaption( );

                return this.dateCaption;
            }
        }

        internal string DayCaption
        {
            get
            {
                // Only the Daily and CalendarDetails sections have a day caption, and every other
                // section gets null. Daily uses the long day name and only when StartDate equals
                // EndDate, so a Monday-to-Tuesday range returns null, uncached, on each read.
                // CalendarDetails always uses the short name of StartDate's day.
                switch ( this.section )
                {
                    case DateHeaderSection.Daily:
                        {
                            // Use a lazy solution.
                            //
                            if ( this.dayCaption == null )
                            {
                                // The localized day name caption is only used if there is only 1 day being printed.
                                if ( this.startDate != this.endDate )
                                    return null;

                                UltraCalendarInfo calendarInfo = this.printManager.PrintDocument.CalendarInfo;
                                this.dayCaption = calendarInfo.DaysOfWeek[ this.startDate.DayOfWeek ].LongDescriptionResolved;
                            }

                            break;
                        }

                    case DateHeaderSection.CalendarDetails:
                        {
                            if ( this.dayCaption == null )
                            {
                                UltraCalendarInfo calendarInfo = this.printManager.PrintDocument.CalendarInfo;
                                this.dayCaption = calendarInfo.DaysOfWeek[ this.startDate.DayOfWeek ].ShortDescriptionResolved;
                            }

                            break;
                        }

                    default:
                        {
                            return null;
                        }
                }

                return this.dayCaption;
            }
        }

        internal bool IncludeMonthViewMulti
        {
            get
            {
                return this.includeMonthViewMulti;
            }
            set
            {
                this.includeMonthViewMulti = value;
            }
        }

        /// <summary>
        /// The captions stack vertically and sit beside the month view, so the content height is
        /// the larger of the summed caption heights and the month view height. For example,
        /// captions of 20 + 14 = 34 against a month view of 120 give 120. Adding 5 top and 5 bottom
        /// padding and the 2-pixel border gives 132.
        /// </summary>
        internal int AreaHeight
        {
            get
            {
                // Consider the monthview multi if it is included as well.
                //
                int contentHeight = Math.Max( this.DateCaptionHeight + this.DayCaptionHeight,
                    this.MonthViewMultiSize.Height );

                if ( this.padding != null )
                    contentHeight += this.padding.Top + this.padding.Bottom;

                return contentHeight + DateHeaderInfo.BorderSize.Height;
            }
        }

        /// <summary>
        /// Returns 0 when there is no caption. Otherwise the caption is measured once, and the
        /// height stays cached until DirtyCaptions resets it to the sentinel.
        /// </summary>
        internal int DateCaptionHeight
        {
            get
            {
                if ( this.DateCaption == null )
                    return 0;

                if ( this.dateCaptionHeight == CaptionHeightNeedsCalculation )
                    this.dateCaptionHeight = this.CalculateDateCaptionHeight( );

                return this.dateCaptionHeight;
            }
        }

        /// <summary>
        /// Returns 0 for sections without a day caption and for multi-day Daily ranges. In those
        /// cases the height is never measured.
        /// </summary>
        internal int DayCaptionHeight
        {
            get
            {
                if ( this.DayCaption == null )
                    return 0;

                if ( this.dayCaptionHeight == CaptionHeightNeedsCalculation )
                    this.dayCaptionHeight = this.CalculateDayCaptionHeight( );

                return this.dayCaptionHeight;
            }
        }

        // A Size is used because the trimmed rect is based on the actual month view size.
        //
        internal Size MonthViewMultiSize
        {
            // When includeMonthViewMulti is false the size is empty, so AreaHeight depends on the
            // captions alone.
            get
            {
                // Used to determine where to print the captions
                //
                if ( this.includeMonthViewMulti == false )
                    return Size.Empty;

                return this.printManager.MonthViewMultiDateHeader.Size;
            }
        }

        #region Padding

        /// <summary>
        /// Created on first read with all sides zero, so callers can set margins through the
        /// returned object. Once created, it also counts toward AreaHeight.
        /// </summary>
        internal Margins Padding
        {
            get
            {
                if ( this.padding == null )
                    this.padding = new Margins( 0, 0, 0, 0, false );

                return this.padding;
            }
        }

        #endregion //Padding

        #region HasPadding

        /// <summary>
        /// Requires the padding object to exist and Margins.ShouldSerialize to return true. Reading
        /// this property never creates the padding.
        /// </summary>
        internal bool HasPadding
        {
            get
            {
                return this.padding != null && 
                    this.padding.ShouldSerialize( );
            }
        }

        #endregion //HasPadding

        #region DisplayDateCaptions

        internal bool DisplayDateCaptions
        {
            get
            {
                return this.displayDateCaptions;
            }
            set
            {
                this.displayDateCaptions = value;
            }
        }

        #endregion DisplayDateCaptions

        #region DisplayMonthViewMulti

        internal bool DisplayMonthViewMulti
        {
            get
            {
                return this.displayMonthViewMulti;
            }
            set
            {
                this.displayMonthViewMulti = value;
            }
        }

        #endregion DisplayMonthViewMulti

        #region CaptionTemplate

        internal string CaptionTemplate
        {
            get
            {
                return this.captionTemplate;
            }
            set
            {
                // Only an actual change clears the caches. Note that the template is not applied
                // on the Timeline path in GetDateCaption.
                if ( value != this.captionTemplate )
                {
                    this.captionTemplate = value;
                    this.DirtyCaptions( );
                }
            }
        }

        #endregion //CaptionTemplate

        #endregion //Public Properties

        #endregion //Properties

        #region Methods

        #region Private Methods

        /// <summary>
        /// Both heights must be reset to the sentinel, not just the captions. The height getters
        /// remeasure only when they see the sentinel, so without this step a rebuilt caption would
        /// keep its old height.
        /// </summary>
        private void DirtyCaptions( )
        {
            // Set the captions to null so they will be re-generated.
            this.dateCaption = null;
            this.dayCaption = null;

            // they will need to be recalculated as well
            this.dateCaptionHeight = CaptionHeightNeedsCalculation;
            this.dayCaptionHeight = CaptionHeightNeedsCalculation;
        }

        /// <summary>
        /// The Timeline section with the Default or DateRange style is handled here and returns
        /// before the template step, so CaptionTemplate has no effect on that path. All other
        /// combinations, including Timeline with any other style, go to the format manager and then
        /// through the template.
        /// </summary>
        private string GetDateCaption( )
        {
            DateHeaderCaptionStyle style = this.printManager.PrintDocument.DateHeaderCaptionStyle;

            UltraSchedulePrintDocument printDocument = this.printManager.PrintDocument;

            DateHeaderFormatManager formatManager = printDocument.DateHeaderFormatManager;

            // Timeline view has different formatting so use it if necessary.
            //
            if ( this.section == DateHeaderSection.Timeline )
            {
                switch ( style )
                {
                    case DateHeaderCaptionStyle.Default:
                    case DateHeaderCaptionStyle.DateRange:
                        return DateHeaderInfo.GetTimelineViewDateCaption( this.printManager.TimelineView, this.startDate, this.endDate );
                }
            }

            string caption = formatManager.GetDateCaption( style, this.section, this.startDate, this.endDate, printDocument.CalendarInfo );

            // Support template printing.
            //
            if ( this.captionTemplate != null )
                return string.Format( this.captionTemplate, caption );

            return caption;
        }

        #region GetTimelineViewDateCaption

        /// <summary>
        /// Builds the caption from the current culture's date patterns and the primary interval's
        /// resolution. Minute and Hour show dates with times, Day and Week show dates only, and
        /// Month and Year show month names or year-month text. Within each case the layout depends
        /// on whether start and end share a date, only a year, or neither. Any resolution not
        /// listed leaves the builder empty and returns an empty string.
        /// </summary>
        private static string GetTimelineViewDateCaption( UltraTimelineView control, DateTime start, DateTime end )
        {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            string monthdayPattern = format.MonthDayPattern;
            // Appends a four-digit year to the culture's month-day pattern, so "MMMM d" becomes
            // "MMMM d yyyy".
            string monthDayYearPattern = string.Format( "{0} {1}", monthdayPattern, "yyyy" );
            // The time pattern comes from TimeInterval, while the date patterns come from the
            // current culture.
            string shortTime = TimeInterval.ShortTimePattern;
            // Strips minutes by removing ":m" and then every remaining "m". For example, "h:mm tt"
            // becomes "hm tt" and then "h tt".
            string minuteLessShortTime = shortTime.Replace( ":m", string.Empty );
            minuteLessShortTime = minuteLessShortTime.Replace( "m", string.Empty );
            string periodSeparator = " - ";

            // These three flags are computed from the end as passed in, before the Minute and Hour
            // case rounds it up with ActivityBase.Ceiling.
            bool containsMin = start.Minute > 0 || end.Minute > 0;
            bool hasSameYear = start.Year == end.Year;
            bool hasSameDate = start.Date == end.Date;

            // consider the resolution, if less than a day then append the time

            TimeScaleResolution resolution = control.PrimaryInterval.TimeScaleResolution;

            System.Text.StringBuilder sb = new System.Text.StringBuilder( );

            switch ( resolution )
            {
                case TimeScaleResolution.Minute:
                case TimeScaleResolution.Hour:
                    // with times, we want to cover the full minute range so if we are given an
                    // end of 2:15:15, it should become 2:16 as that is the time that it ends
                    end = ActivityBase.Ceiling( end );

                    // Minutes appear only at Minute resolution and only when start or end has a
                    // nonzero minute. Hour resolution always uses the minute-less pattern, so 2:00
                    // AM to 5:15 PM prints as "2 AM - 5 PM" with an "h tt" pattern.
                    string minuteFormat = resolution == TimeScaleResolution.Minute && containsMin ? shortTime : minuteLessShortTime;

                    if ( hasSameDate )
                    {
                        // identical start and end dates - e.g. Jan 1 2007, 2:00 AM - 5:15 PM
                        // append on two lines
                        sb.AppendLine( start.ToString( monthDayYearPattern ) );
                        sb.AppendLine( string.Format( "{0}{1}{2}", start.ToString( minuteFormat ),
                            periodSeparator, end.ToString( minuteFormat ) ) );
                    }
                    else if ( hasSameYear )
                    {
                        // same year (but different dates) - e.g. Jan 1, 2:00 AM - Feb 10, 5:15 PM
                        sb.AppendLine( string.Format( "{0} {1} -", start.ToString( monthdayPattern ), start.ToString( minuteFormat ) ) );
                        sb.Append( string.Format( "{0} {1}", end.ToString( monthdayPattern ), end.ToString( minuteFormat ) ) );
                    }
                    else
                    {
                        // different years - e.g. Dec 1 1999, 2:00 AM - Feb 10 2007, 5:15 PM
                        string monthDayTime = string.Format( "{0} {1}", monthdayPattern, minuteFormat );
                        sb.AppendLine( string.Format( "{0} {1}", start.ToString( monthDayTime ), periodSeparator ) );
                        sb.Append( end.ToString( monthDayTime ) );
                    }
                    break;
                case TimeScaleResolution.Day:
                case TimeScaleResolution.Week:
                    // with days, the end is the last day that we want to print (we dont want the next calendar day)
                    if ( hasSameDate )
                    {
                        // identical start and end dates - e.g. Jan 1 2007
                        // same as TimeOfDay but no time and on one line
                        sb.AppendLine( start.ToString( monthDayYearPattern ) );
                    }
                    else if ( hasSameYear )
                    {
                        // same year (but different dates) - e.g. Jan 1 - Feb 10 2007
                        sb.Append( string.Format( "{0}{1}{2} {3}", start.ToString( monthdayPattern ), 
                            periodSeparator, end.ToString( monthdayPattern ), start.Year ) );
                    }
                    else
                    {
                        // different years - e.g. Dec 1 1999 - Feb 10 2007
                        sb.AppendLine( string.Format( "{0} {1}", start.ToString( monthDayYearPattern ), periodSeparator ) );
                        sb.AppendLine( end.ToString( monthDayYearPattern ) );
                    }
                    break;
                // A single date shows the culture's year-month pattern for start. Same-year ranges
                // show full month names followed by start's year once.
                case TimeScaleResolution.Month:
                case TimeScaleResolution.Year:
                    // with months and years, we'll print just the month and year values
                    string yearMonthPattern = format.YearMonthPattern;
                    if ( hasSameDate )
                    {
                        sb.AppendLine( start.ToString( yearMonthPattern ) );
                    }
                    else if ( hasSameYear )
                    {
                        sb.Append( string.Format( "{0}{1}{2} {3}", start.ToString( "MMMM" ), 
                            periodSeparator, end.ToString( "MMMM" ), 
                            start.Year ) );
                    }
                    else
                    {
                        // Ranges across years show both year-month values joined by the dash.
                        sb.Append( string.Format( "{0}{1}{2}", start.ToString( yearMonthPattern ), 
                            periodSeparator, end.ToString( yearMonthPattern ) ) );
                    }
                    break;
            }

            return sb.ToString( );
        }

        #endregion //GetTimelineViewDateCaption

        #region GetFormattedDateTimeRange

        /// <summary>
        /// Formats both ends with the same pattern, putting the dash after start and moving end
        /// onto the next line.
        /// </summary>
        private static string GetFormattedDateTimeRange( DateTime start, DateTime end, string format )
        {
            return string.Format( "{0} {1}\r\n{2}", start.ToString( format ), " - ", end.ToString( format ) );
        }

        #endregion //GetFormattedDateTimeRange

        #region CalculateDateCaptionHeight

        /// <summary>
        /// Counts trailing spaces and rounds the float size up, so a caption measuring 17.3 tall
        /// reserves 18.
        /// </summary>
        private int CalculateDateCaptionHeight( )
        {
            string dateCaption = this.DateCaption;
            Graphics g = this.printManager.GetMeasurementGraphics( );
            Font captionFont = this.printManager.DateCaptionFont;
            SizeF size = DrawUtility.MeasureString( g, dateCaption, captionFont, GdiDrawStringFlags.MeasureTrailingSpaces ); 

            int height = Size.Ceiling( size ).Height;

            return height;
        }

        #endregion // CalculateDateCaptionHeight

        #region CalculateDayCaptionHeight

        /// <summary>
        /// Measures the same way as the date caption but uses the day caption font.
        /// </summary>
        private int CalculateDayCaptionHeight( )
        {
            string dayCaption = this.DayCaption;
            Graphics g = this.printManager.GetMeasurementGraphics( );
            Font captionFont = this.printManager.DayCaptionFont;
            SizeF size = DrawUtility.MeasureString( g, dayCaption, captionFont, GdiDrawStringFlags.MeasureTrailingSpaces );

            int height = Size.Ceiling( size ).Height;

            return height;
        }

        #endregion // CalculateDayCaptionHeight

        #endregion // Private Methods

        #endregion

        #region Internal Constants

        /// <summary>
        /// Added once to AreaHeight. Only its height of 2 is used in this class.
        /// </summary>
        private static readonly Size BorderSize = new Size(2, 2);

        #endregion
    }
}
