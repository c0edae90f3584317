/*
 * Lays out a marker made of an arrow image and, optionally, date text. The arrow sits at the left
 * edge when From is true and at the right edge otherwise; when hasText is set, a date string built
 * from a resource template appears beside it. GetWidth lets callers work out in advance how wide
 * the element should be and whether the text fits, using the same date format that layout uses.
 * The element paints no background of its own and takes its fore color from the parent activity
 * through ScheduleDrawUtility.
 */
using System;
using System.Text;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DateContinuationUIElement : UIElement
    {
        /// <summary>
        /// Gap in pixels kept on each side of the arrow; every width calculation counts it twice.
        /// </summary>
        internal static readonly int imagePadding = 4;

		#region Private Members

        private bool hasText = false;
        private bool from = true;
        private DateTime date = DateTime.MinValue;

        #endregion Private Members

		#region Constructor
		public DateContinuationUIElement( UIElement parent, bool from, DateTime date, bool hasText )
			: base( parent ) 
		{
            this.Initialize(from, date, hasText);
		}

        /// <summary>
        /// Public so an existing element can be reused with new values without being constructed
        /// again. It only stores the values, and the next layout pass picks them up.
        /// </summary>
        public void Initialize(bool from, DateTime date, bool hasText)
        {
			this.from = from;
			this.date = date;
            this.hasText = hasText;
        }
        #endregion // Constructor

        #region From

        public bool From
        {
            get
            {
                return this.from;
            }
        }

        #endregion //From

        #region To

        /// <summary>
        /// Always the opposite of From.
        /// </summary>
        public bool To
        {
            get
            {
                return !this.from;
            }
        }

        #endregion //To

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            UIElementsCollection elements = base.ChildElements;
            // The old children stay in elements for reuse while the collection is rebuilt.
            this.childElementsCollection = null;

            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
            Rectangle rect = this.RectInsideBorders;

            // w/ text or w/o text, we need the arrow image
            //
            Image arrowImage = control.GetArrowImage(this.from);
            Size arrowSize = ToFromArrow.imageSize;
            ImageUIElement arrowElement = UIElement.ExtractExistingElement(elements, typeof(ImageUIElement), true) as ImageUIElement;

            if (null == arrowElement)
                arrowElement = new ImageUIElement(this, arrowImage);
            else
                arrowElement.Image = arrowImage;

            arrowElement.Scaled = false;

            Rectangle arrowRect = rect;
            arrowRect.Width = arrowSize.Width;
            arrowRect.Height = arrowSize.Height;
            // Example with rect (0,0,100,20), imagePadding 4 and an arrow 8 by 8: From places the
            // arrow at x = 4, otherwise at x = 100 - 8 - 4 = 88. The next line centers it
            // vertically at y = 0 + 10 - 4 = 6.
            arrowRect.X = this.from ? rect.Left + DateContinuationUIElement.imagePadding : rect.Right - arrowSize.Width - DateContinuationUIElement.imagePadding;
            arrowRect.Y += rect.Height / 2 - arrowSize.Height / 2;
            arrowElement.Rect = arrowRect;

            this.ChildElements.Add(arrowElement);

            if (hasText)
            {
                Rectangle textRect = rect;
                // The text gets the width left after the arrow and both paddings. In the same
                // example that is 100 - 16 = 84, starting at x = 16 for From and at x = 0
                // otherwise, so the text never overlaps the arrow.
                textRect.Width -= (arrowSize.Width + DateContinuationUIElement.imagePadding * 2);
                textRect.X += (this.from ? arrowSize.Width + DateContinuationUIElement.imagePadding * 2 : 0);

                string dateFormatString = DateContinuationUIElement.GetDateFormatString(control, this.date);

                // string.Format here only wraps the formatted date; the resource template below
                // inserts it into the from or to wording.
                string dateString = string.Format("{0}", this.date.ToString(dateFormatString));

                string textAppString = this.from ? "DateContinuationUIElement_FromStartDate" : "DateContinuationUIElement_ToEndDate";
                dateString = Shared.SR.GetString(textAppString, dateString);

                TextUIElement textElement = UIElement.ExtractExistingElement(elements, typeof(TextUIElement), true) as TextUIElement;

                if (null == textElement)
                    textElement = new TextUIElement(this, dateString);
                else
                    textElement.Text = dateString;

                // The alignment follows the arrow's side, so the date text sits right next to the
                // arrow.
                textElement.TextHAlign = this.from ? HAlign.Left : HAlign.Right;
                textElement.TextVAlign = VAlign.Middle;
                textElement.Rect = textRect;
                this.ChildElements.Add(textElement);
            }
        }
        #endregion //PositionChildElements

        #region GetWidth

        /// <summary>
        /// Width of the arrow plus padding on both sides. GetWidth also returns this as its minimum
        /// when the text does not fit.
        /// </summary>
        internal static int ArrowImageWidthPlusPadding
        {
            get
            {
                return ToFromArrow.imageSize.Width + imagePadding * 2;
            }
        }

        /// <summary>
        /// Predicts the needed width before the element exists. The sample is today's date in the
        /// layout format, wrapped in underscores and placed in the from-start template to give a
        /// margin over real dates. Its measured width plus ArrowImageWidthPlusPadding must be
        /// strictly less than a fraction of the parent width.
        /// </summary>
        internal static int GetWidth(UltraScheduleControlBase scheduleControl, int parentElementWidth, ref AppearanceData appData, bool hasStartDate, bool hasEndDate, out bool canDisplayText)
        {
            int width = parentElementWidth;
            string dateFormatString = GetDateFormatString(scheduleControl, DateTime.Today); //could be any date
            string widthTester = string.Format("_{0}_", DateTime.Today.ToString(dateFormatString));


            // Only the from template is measured, and that measurement is used for both
            // directions.
            string key = "DateContinuationUIElement_FromStartDate";
            
            // measure using the start date text
            widthTester = Shared.SR.GetString(key, widthTester);

            Size textSize = scheduleControl.MeasureString(appData, null, widthTester);
            
            int textWidth = textSize.Width;
            textWidth += DateContinuationUIElement.ArrowImageWidthPlusPadding;
            // Example with an arrow width of 8, so ArrowImageWidthPlusPadding is 16: a parent
            // width of 400 gives a limit of 80 when both flags are false and 100 otherwise. A text
            // measuring 70 becomes 86, which fits within 100 but not within 80.
            if (!hasStartDate && !hasEndDate)
            {
                width /= 5;
            }
            else
            {
                width /= 4;
            }

            //initialize to catch all cells that can't fit the text.
            int expectedWidth = DateContinuationUIElement.ArrowImageWidthPlusPadding;
            canDisplayText = false;

            // The comparison is strict, so a width equal to the limit falls back to the arrow-only
            // width with canDisplayText false.
            if (textWidth < width)
            {
                expectedWidth = textWidth;
                canDisplayText = true;
            }

            return expectedWidth;
        }

        #endregion //GetWidth

        #region GetDateFormatString

        internal static string GetDateFormatString(UltraScheduleControlBase scheduleControl, DateTime date)
        {
            // Starts from the current culture's month-day pattern and replaces the full month name
            // MMMM with the abbreviated MMM outside quoted literals; for example, en-US "MMMM d"
            // becomes "MMM d". The result and the date are then passed to the control for further
            // adjustment.
            string formatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref formatString);

            scheduleControl.ApplyMonthOfYearDescriptionToFormatString(date, ref formatString);
            return formatString;
        }
        #endregion //GetDateFormatString

        #region DrawBackColor

        /// <summary>
        /// Empty override, so no back color is painted for this element.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Also empty, so no background image is drawn either.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawImageBackground

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The appearance is resolved from the parent element, which carries the appointment or
            // holiday context, not from this element.
            ScheduleDrawUtility.InitAppearanceForConstituentActivityElement_Office2007(this.Parent, ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance
    }

}
