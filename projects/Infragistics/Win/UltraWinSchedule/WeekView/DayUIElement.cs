/*
 * Draws one date cell of the week view and lays out everything shown inside it. The element keeps
 * its date, its grid row and column, and its half-row position. It fetches the calendar's Day
 * object only when first asked for it. PositionChildElements rebuilds the children on each layout
 * pass: first the day-number header, then holidays, appointments and notes in that order. Each
 * activity takes a slice from the top of the cached activity area through
 * DecreaseActivityAreaHeight. When an activity does not fit, MoreActivityIndicatorVisible is set,
 * which adds an indicator to the parent week area. The element also supplies border sides,
 * appearance, styling role, hover notifications and accessibility navigation through the nested
 * DayAccessibleObject.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Collections;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
    #region DayUIElement
    /// <summary>
    /// UIElement class which has an instance for each Day displayed in a Week View control.
    /// </summary>
    public class DayUIElement : UIElement, IAccessibleDayUIElement
    {
        #region Member Variables

        /// <summary>
        /// The date this cell represents. It is compared with DateTime.Today to pick today's
        /// styling, and it is the key used to look up the cached Day.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// Row and column start at -1 and are set by the constructor or ReInitializeElement.
        /// GetBorderSides compares them with the parent's last row and column and with zero.
        /// </summary>
        private int row = -1;
        private int col = -1;
        /// <summary>
        /// Cache for the Day property, filled on first access. ReInitializeElement clears it only
        /// when the element moves to a different date.
        /// </summary>
        private Day day;
        /// <summary>
        /// The half-row position. GetBorderSides checks it for TopHalfOfRow when deciding whether
        /// the last row keeps its bottom edge.
        /// </summary>
        private DaySizeAndPositionInfo position;
        /// <summary>
        /// Set to true by the Add methods whenever an activity's height exceeds the remaining
        /// activity area. PositionChildElements reads it after all activities are placed, and
        /// ReInitializeElement clears it.
        /// </summary>
        private bool moreActivityIndicatorVisible;
        /// <summary>
        /// Horizontal padding, read once from the control in the constructor. It insets every
        /// activity rectangle on both sides and is added to measured text widths when testing
        /// whether a date format fits.
        /// </summary>
        private int defaultPadding;
        /// <summary>
        /// Vertical gap, read once in the constructor. It is added to each activity's height when
        /// that height is taken out of the activity area, which keeps consecutive activities apart.
        /// </summary>
        private int interActivityPadding;

        /// <summary>
        /// A rectangle whose width and height are both zero means "not yet computed", and the
        /// ActivityArea getter then rebuilds it. Once computed, it shrinks from the top as
        /// activities are placed.
        /// </summary>
        private Rectangle activityArea = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Created on first request by AccessibilityInstance and reused afterwards.
        /// </summary>
        private AccessibleObject accessibleObject;
        #endregion	//Member Variables

        #region Constructor

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="parent">The DayUIElement's parent UIElement.</param>
        /// <param name="date">The DateTime value of the Day this DayUIElement represents.</param>
        /// <param name="row">The row this DayUIElement occupies in the group.</param>
        /// <param name="col">The column this DayUIElement occupies in the group.</param>
        /// <param name="position">The position ( top, right, bottom, left, middle ) of the DayUIElement's row.</param>
        public DayUIElement(UIElement parent, DateTime date, int row, int col, DaySizeAndPositionInfo position)
            : base(parent)
        {
            // The control is used as an UltraWeekView throughout. Both paddings are captured here
            // only; ReInitializeElement does not refresh them.
            UltraWeekView uwv = this.Control as UltraWeekView;

            this.date = date;
            this.row = row;
            this.col = col;
            this.position = position;
            this.defaultPadding = uwv.HorizontalActivityPadding;
            this.interActivityPadding = uwv.VerticalActivityPadding;
            // Only disables. An enabled date relies on the element's default Enabled state rather
            // than setting it.
            if (!uwv.CalendarInfo.IsDateEnabled(this.Date))
            {
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Lets an existing element be reused for a different slot or date without being rebuilt.
        /// It resets every piece of per-date state so the next layout pass starts clean.
        /// </summary>
        internal void ReInitializeElement(DateTime date, int row, int col, DaySizeAndPositionInfo position)
        {
            // A cached Day is kept when the date is unchanged, which saves a lookup. It is dropped
            // when the date changes so the Day property cannot return the previous date's object.
            if (null != this.day && this.date != date)
                this.day = null;

            this.date = date;
            this.row = row;
            this.col = col;
            this.position = position;

            UltraWeekView uwv = this.Control as UltraWeekView;
            // Unlike the constructor, this sets Enabled in both directions, because a reused
            // element may have been disabled for its previous date.
            if (!uwv.CalendarInfo.IsDateEnabled(this.Date))
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }

            // A zero rectangle forces ActivityArea to recompute. Clearing the flag keeps an
            // indicator from the previous date from carrying over.
            this.activityArea = new Rectangle(0, 0, 0, 0);
            this.moreActivityIndicatorVisible = false;
        }
        #endregion  //Constructor

        #region Public Properties

        /// <summary>
        /// Read only.  The DateTime value of the Day this DayUIElement represents.
        /// </summary>
        public DateTime Date
        {
            get { return this.date; }
        }

        /// <summary>
        /// Read only.  The Day this DayUIElement represents.
        /// </summary>
        public Day Day
        {
            get
            {
                // Looked up through the control's calendar info on first access and cached.
                if (this.day == null)
                    this.day = ((UltraWeekView)this.Control).CalendarInfo.GetDay(this.date, true);
                return this.day;
            }
        }

        /// <summary>
        /// Answers requests for Day or DateTime itself; a Day request triggers the lazy lookup. Any
        /// other type is passed to the parent only when checkParentElements is true, and otherwise
        /// the result is null.
        /// </summary>
        public override object GetContext(Type type, bool checkParentElements)
        {
            if (type == typeof(Day))
                return this.Day;
            else if (type == typeof(DateTime))
                return this.Date;
            else if (checkParentElements && null != this.Parent)
                return this.Parent.GetContext(type);

            return null;
        }

        /// <summary>
        /// Stops descendant searches from entering cells for other dates. A null context array lets
        /// the search continue. Otherwise the first DateTime or Day found in the array decides, and
        /// an array with neither continues. For example, a search for a Day on the 5th returns
        /// false in the cell for the 6th, so that cell's children are skipped.
        /// </summary>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            if (null == contexts)
                return true;
            
            for (int i = 0; i < contexts.Length; i++)
            {
                if (contexts[i] is DateTime)
                {
                    // Only the date parts are compared, so a context carrying a time of day still
                    // matches its cell.
                    return date.Date == ((DateTime)contexts[i]).Date;
                }
                else if (contexts[i] is Day)
                {
                    // If the Day is already cached, the check is by reference. Otherwise dates are
                    // compared, so the search never forces a Day lookup.
                    if (null != this.day)
                        return this.day == contexts[i];
                    else
                        return ((Day)contexts[i]).Date == date.Date;
                }
            }

            return true;
        }
        #endregion // Public Properties

        #region Infragistics Internal Properties

        /// <summary>
        /// Selection uses the Day's alternate selectable item when the schedule control is set to
        /// use alternate selected date ranges, and the Day itself otherwise.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                UltraScheduleControlBase schedCtl = this.Control as UltraScheduleControlBase;
                if (null != schedCtl && schedCtl.UseAlternateSelectedDateRanges)
                    return this.Day.AlternateSelectableItem;
                else
                    return this.Day;
            }
        }

        /// <summary>
        /// Gets the DayUIElement's position information.
        /// </summary>
        internal DaySizeAndPositionInfo Position
        {
            get { return this.position; }
        }

        /// <summary>
        /// Gets the column the DayUIElement occupies in the week.
        /// </summary>
        internal int Column
        {
            get { return this.col; }
        }
        /// <summary>
        /// Gets the row the DayUIElement occupies in the week. In a Month View this represents the group's row.
        /// </summary>
        internal int Row
        {
            get { return this.row; }
        }

        /// <summary>
        /// Read only. The area activities and the day number element are allowed to occupy.
        /// </summary>
        internal Rectangle ActivityArea
        {
            // Computed lazily: the inside-borders rectangle, minus the header height at the top,
            // minus one appointment row at the bottom when the click-to-add indicator is shown.
            // Example: an inside rect with top 10 and height 100, a header of 20 and a
            // click-to-add row of 18 gives top 30 and height 62.
            get
            {
                if (this.activityArea.Width == 0 && this.activityArea.Height == 0)
                {
                    UltraWeekView uwv = (UltraWeekView)this.Control;

                    bool isOffice2007 = uwv.ViewStyleResolved == ViewStyle.Office2007;
                    
                    DayNumberUIElement dayNumberElem = this.DayNumberUIElement;

                    Size dayNumberSize;
                    if (null != dayNumberElem)
                    {
                        // In Office 2007 the header is given the element's full rectangle, borders
                        // included, so its height is corrected by one pixel. One pixel is added
                        // when the top side is not part of BorderSides. One pixel is removed when
                        // the top side is present and today's custom border style is in use.
                        if ( isOffice2007 )
                        {
                            dayNumberSize = dayNumberElem.Rect.Size;

                            Border3DSide borderSides = this.BorderSides;
                            UIElementBorderStyle borderStyle = this.BorderStyle;
                            bool isTopCutOff = (borderSides & Border3DSide.Top ) == Border3DSide.Top;

                            const UIElementBorderStyle borderStyleCustom4 = (UIElementBorderStyle)14;
                            bool skipBorders = borderStyle == borderStyleCustom4;
                            if ( !isTopCutOff )
                                dayNumberSize.Height += 1;
                            else if ( skipBorders )
                                dayNumberSize.Height -= 1;
                        }
                        else
                        {
                            // In other styles the header is inset by the border padding constant.
                            // That padding is added above and below here to match the inset used
                            // in PositionChildElements.
                            dayNumberSize = new Size( dayNumberElem.Rect.Width, dayNumberElem.Rect.Height
								+ uwv.GetDayNumberBorderPaddingConst() * 2 );
                        }
                    }
                    else
                        dayNumberSize = uwv.MeasureString("Wj", this);

					Rectangle actRect = this.RectInsideBorders;
					int actTop = actRect.Top + dayNumberSize.Height;
					int actHeight = actRect.Height - dayNumberSize.Height;
					// Reserves one appointment-height row at the bottom, where the click-to-add
					// indicator is placed.
					if ( uwv.ShowClickToAddIndicatorResolved )
						actHeight -= uwv.GetAppointmentRectHeight( null );

					this.activityArea = new Rectangle(
						actRect.Left,
						actTop,
						actRect.Width,
						actHeight );
                }
                
                return this.activityArea;
            }
        }

        /// <summary>
        /// Read/Write.  Indicates whether or not an acitivity indicator image should be shown to indicate that this day has more appointments or holidays.
        /// </summary>
        public bool MoreActivityIndicatorVisible
        {
            get { return this.moreActivityIndicatorVisible; }
            set { this.moreActivityIndicatorVisible = value; }
        }
        #endregion // Infragistics Internal Properties

        #region Private Methods
        /// <summary>
        /// Consumes space from the top of the activity area. Reading ActivityArea first forces the
        /// lazy computation, so later steps work on a computed rectangle. Example: top 30, height
        /// 62, amount 22 gives top 52 and height 40.
        /// </summary>
        internal void DecreaseActivityAreaHeight(int amount)
        {
            if (amount >= this.ActivityArea.Height)
            {
                // When the amount reaches or exceeds the remaining height, the area collapses to
                // zero height at its old bottom. Example: amount 70 against height 62 leaves top
                // 92, height 0. The width is kept, so a collapsed area with a nonzero width is not
                // mistaken for the uncomputed state, which needs both values to be zero.
                this.activityArea = new Rectangle(this.activityArea.Left, this.activityArea.Bottom, this.activityArea.Width, 0);
                return;
            }

            // The bottom edge stays fixed; only the top moves down by the amount.
            this.activityArea = new Rectangle(this.activityArea.Left, this.activityArea.Top + amount, this.activityArea.Width, this.activityArea.Height - amount);
        }

        #endregion // Private Methods

		#region Infragistics Internal Overrides

		/// <summary>
		/// Returns the custom border style for today's cell in Office 2007, and the control's
		/// resolved day border style otherwise. ActivityArea and GetBorderSides rely on this same
		/// today-plus-Office-2007 pairing.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraWeekView uwv = (UltraWeekView)this.Control;

				// In the Office 2007 view style, today's cell gets its own border style.
				// 
				const UIElementBorderStyle borderStyleCustom4 = (UIElementBorderStyle)14;
				if (this.date == DateTime.Today && uwv.ViewStyleResolved == ViewStyle.Office2007)
					return borderStyleCustom4;

				return uwv.BorderStyleDayResolved;
			}
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// The side calculation is kept in GetBorderSides so that it depends only on the
				// grid position, the parent and the control's settings.
				return this.GetBorderSides();
			}
		}

		protected override bool ClipChildren
		{
			get
			{
				// Children are not clipped so that a multi day appointment with a long
				// subject can draw outside of its bounding rectangle.
				//
				return false;
			}
		}

        #endregion // Infragistics Internal Overrides

        #region UIElement Overrides

        /// <summary>
        /// Overrides PositionChildElements to clear the ActivityArea information, get the collection of this DayUIElement's child elements, and create DayNumberUIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Cleared first so the area is recomputed against the new bounds and the newly created
            // header.
            this.activityArea = new Rectangle(0, 0, 0, 0);
            UltraWeekView uwv = (UltraWeekView)this.Control;
            UltraCalendarInfo calInfo = uwv.CalendarInfo;
            // The current children are kept as oldElements before the collection is dropped. Each
            // child is then rebuilt from scratch, and the Extract calls below can take back
            // matching old elements for reuse instead of creating new ones.
            UIElementsCollection oldElements = this.ChildElements;

            if ( null != this.childElementsCollection )
                this.childElementsCollection = null;

            // Calculate DayNumberUIElement's size and position before we create it because
            // we need to know the minimum space we need to reserve.
            //
            Size dayNumUISize = uwv.MeasureString( "Wj", this );
            // The header height is the text height plus the control's height padding and one
            // border padding constant.
            dayNumUISize.Height += uwv.DayNumberHeightPadding
				+ uwv.GetDayNumberBorderPaddingConst( );

            int imageHeight = this.GetImageHeight();
            // The header is at least as tall as the day header image. Example: text 15 plus
            // padding 2 plus 1 gives 18, and a 20-pixel image raises it to 20.
            dayNumUISize = new Size(dayNumUISize.Width, Math.Max(imageHeight, dayNumUISize.Height));

            Rectangle insideRect = this.RectInsideBorders;
            Rectangle rect = this.Rect;

            Rectangle dayNumRect = Rectangle.Empty;

            // --------------------------------------------------------------------------------
            bool isOffice2007 = ViewStyle.Office2007 == uwv.ViewStyleResolved;
            if ( isOffice2007 )
            {
                // In Office 2007 the header spans the whole element rectangle, borders included,
                // with only its height limited.
                dayNumRect = rect;
                dayNumRect.Height = dayNumUISize.Height;
            }
            else
            {
                // In other styles the header is inset by the border padding on the left, top and
                // right, and the height padding is added again. Example: padding constant 1,
                // height padding 2 and a computed height of 18 give a header 21 pixels tall.
                dayNumRect = new Rectangle( insideRect.Left + uwv.GetDayNumberBorderPaddingConst( ),
                    insideRect.Top + uwv.GetDayNumberBorderPaddingConst( ),
                    insideRect.Width - uwv.GetDayNumberBorderPaddingConst( ) * 2,
                    dayNumUISize.Height + uwv.DayNumberHeightPadding + uwv.GetDayNumberBorderPaddingConst( ) );
            }
            // --------------------------------------------------------------------------------

            string displayString = this.GetDisplayString();
            // Pass in the rect to use for the day-number ui element to the CreateDayNumberUIElement
            // function and the string to use for the day number ui element to save some 
            // recalculations.
            //
            this.CreateDayNumberUIElement(oldElements, dayNumRect, displayString);

            DateTime workingDate = this.Date;

            DateTime logDayStart = workingDate, logDayEnd = workingDate;
            calInfo.GetLogicalDayExtent(workingDate, out logDayStart, out logDayEnd);

            bool displayAppointments = false;
            bool displayNotes = false;
            bool displayHolidays = false;

            // Each kind of activity is shown only when its flag is set in the ActivityDisplayStyle
            // bitmask.
            if ((uwv.ActivityDisplayStyle & ActivityDisplayStyleEnum.Holidays) != 0)
                displayHolidays = true;
            if ((uwv.ActivityDisplayStyle & ActivityDisplayStyleEnum.Appointments) != 0)
                displayAppointments = true;
            if ((uwv.ActivityDisplayStyle & ActivityDisplayStyleEnum.Notes) != 0)
                displayNotes = true;

            // A null Day skips all three activity loops, so the cell then shows only its header
            // and any indicators.
            Day newDay = uwv.CalendarInfo.GetDay(workingDate, false);

            // add holiday UIElements
            if (null != newDay && newDay.Holidays.Count > 0)
            {
                if (displayHolidays)
                {
                    Holiday holiday = null;
                    for (int i = 0; i < newDay.Holidays.Count; i++)
                    {
                        holiday = newDay.Holidays[i];
                        // Invisible holidays take no space.
                        if (holiday.Visible)
                        {
                            this.AddHolidayUIElement(oldElements, holiday, isOffice2007);
                        }
                    }
                }
            }

            // add appointment UIElements
            Appointment app = null;
            if (null != newDay && newDay.Appointments.Count > 0)
            {
                if (displayAppointments)
                {
                    for (int i = 0; i < newDay.Appointments.Count; i++)
                    {
                        app = newDay.Appointments[i];
                        if (app.Visible)
                        {
                            // When the cell sits inside an owner element, only activities
                            // associated with that owner are shown. With no owner, every visible
                            // activity is shown.
                            if (null == this.Owner || app.IsAssociatedWithOwner(this.Owner))
                            {
								// The result is false only when the appointment did not fit. An
								// appointment that already has an element here counts as drawn.
								bool drawnAppt = this.AddAppointmentUIElement( oldElements, app, isOffice2007 );

                                // Add the click-to-add appointment
                                if (!drawnAppt)
                                {
                                    // After an appointment fails to fit, the click-to-add
                                    // appointment is still placed if it belongs to this day, since
                                    // it is not limited by the activity area. The loop then ends,
                                    // so later appointments of the day are not processed.
                                    Appointment clickToAdd = uwv.clickToAddAppointment;
                                    if (null != clickToAdd && newDay.Appointments.Contains(clickToAdd))
                                    {
                                        this.AddSingleDayAppointmentUIElement(oldElements, clickToAdd, isOffice2007);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Add the NoteUIElements
            //
            Note note = null;
            // Note elements are not created here. AddNoteUIElement looks up and repositions
            // elements that already exist under the week area.
            if (null != newDay && newDay.Notes.Count > 0)
            {
                if (displayNotes)
                {
                    for (int i = 0; i < newDay.Notes.Count; i++)
                    {
                        note = newDay.Notes[i];
                        if (note.Visible)
                        {
                            if (null == this.Owner || note.IsAssociatedWithOwner(this.Owner))
                            {
                                this.AddNoteUIElement(oldElements, note);
                            }
                        }
                    }
                }
            }

            // add MoreActivitIndicatorUIElement
            if (!uwv.HideMoreActivityIndicator && this.MoreActivityIndicatorVisible)
            {
                this.AddMoreActivityUIElement();
                this.Parent.Invalidate();
            }

            // Add the click-to-add indicator if it is allowed on this day.
            //
            if (uwv.ShouldDisplayClickToAddAppointmentUIElement(
                    uwv.ShowClickToAddIndicatorResolved, this.Date, this.Owner)
                && ClickToAddAppointmentUIElement.IsParent(this))
            {
                Rectangle ctaRect = uwv.GetClickToAddIndicatorRect(insideRect);
                UltraScheduleControlBase.AddClickToAddAppointmentUIElement(
                    this, ctaRect, true, false);
            }
            
        }

        /// <summary>
        /// Overrides InitAppearance to resolve the DayUIElement's appearance.
        /// </summary>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            UltraWeekView uwv = (UltraWeekView)this.Control;
            
            // Appearance resolution is left to the control, keyed by this cell's date and owner.
            uwv.ResolveDayAppearance(this.Date, ref appearance, ref requestedProps, this.Owner);
        }
        #endregion // UIElement Overrides

        #region Private Methods

        /// <summary>
        /// Gets the date formatted based on the settings of DayDisplayStyle.
        /// </summary>
        private string GetDisplayString()
        {
            // Builds the header text from DayDisplayStyle. Full, Medium and Short each start from
            // the culture's long date pattern with the year removed. Each then applies the
            // control's day-of-week and month descriptions before formatting the date.
            UltraWeekView uwv = (UltraWeekView)this.Control;
            string computedFormatString = string.Empty;
            if (uwv.DayDisplayStyle == DayDisplayStyleEnum.ApplicationDefault)
            {
                computedFormatString = this.GetFormatString();
                // "d" is the sentinel GetFormatString returns when nothing longer fits. Passing
                // "d" alone to DateTime.ToString would give the short-date standard format, so the
                // day number is formatted directly instead.
                if ("d".Equals(computedFormatString))
                {
                    computedFormatString = this.Date.Day.ToString();
                }
                else
                    computedFormatString = this.Date.ToString(computedFormatString);

                return computedFormatString;
            }
            else if (uwv.DayDisplayStyle == DayDisplayStyleEnum.Full)
            {
                // take the format string that represents just the day portion of the date and make it's size
                // large enough to be able to display day names
                string numericDateFormatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
                UltraScheduleControlBase.StripYearPortionFromFormatString(ref numericDateFormatString);
                UltraScheduleControlBase.CleanFormatString(ref numericDateFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref numericDateFormatString);
                // apply any day of week or month description overrides the user has in place
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref numericDateFormatString);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref numericDateFormatString);
                // return the large day name format
                return this.Date.ToString(numericDateFormatString);
            }
            else if (uwv.DayDisplayStyle == DayDisplayStyleEnum.Medium)
            {
                // The medium style also abbreviates a full month name (MMMM) to MMM.
                string mediumFormatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
                UltraScheduleControlBase.StripYearPortionFromFormatString(ref mediumFormatString);
                UltraScheduleControlBase.CleanFormatString(ref mediumFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormatString);
                UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref mediumFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormatString);
                // apply any day of week or month description overrides the user has in place
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref mediumFormatString);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref mediumFormatString);

                return this.Date.ToString(mediumFormatString);
            }
            else if (uwv.DayDisplayStyle == DayDisplayStyleEnum.Short)
            {
                // The short style removes month specifiers, shortens full day names to ddd, drops
                // commas and collapses double spaces, leaving mainly the day name and number.
                string shortFormatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
                UltraScheduleControlBase.StripYearPortionFromFormatString(ref shortFormatString);
                UltraScheduleControlBase.CleanFormatString(ref shortFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormatString);
                UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("M", string.Empty, ref shortFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormatString);
                UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref shortFormatString);
                UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormatString);
                UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(",", string.Empty, ref shortFormatString);
                UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("  ", " ", ref shortFormatString);
                // apply any day of week or month description overrides the user has in place
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref shortFormatString);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref shortFormatString);
                return this.Date.ToString(shortFormatString);
            }
            // For a DayDisplayStyle value not handled above, this is still the empty string.
            return computedFormatString;
        }

        /// <summary>
        /// Gets the full date format string and progressively changes the format string based on 
        /// the size of the day's client area and the size of the string. Short day names are shown if
        /// the full day name doesn't fit. Date then Month without the MMM format is shown if Date Month
        /// using short day names does not work.  And finally just the date, without month of year, if the previous
        /// formats don't fit.
        /// </summary>
        private string GetFormatString()
        {
            // Tries up to three formats, each shorter than the last, and returns the first that
            // fits. A format fits when the measured width plus the padding is less than the inside
            // width minus 2. Example: an inside width of 100 and padding 2 accept text narrower
            // than 96. The fitness test measures a copy with the description overrides applied,
            // and the same overrides are applied to the returned format.
            UltraWeekView uwv = this.Control as UltraWeekView;
            Rectangle rectInsideBorders = this.RectInsideBorders;

            string fullFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
            UltraScheduleControlBase.StripYearPortionFromFormatString(ref fullFormat);
            string calculatedString = string.Empty;
            UltraScheduleControlBase.CleanFormatString(ref fullFormat);
            UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);

            UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);
            calculatedString = fullFormat;
            uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref calculatedString);
            uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref calculatedString);
            string outString = this.Date.ToString(calculatedString);

            Size fullFormatMeasured = uwv.MeasureString(outString, this);


            // First attempt: the full long-date pattern without the year.
            if (fullFormatMeasured.Width + this.defaultPadding < (rectInsideBorders.Width - 2))
            {
                // the three letter month name may not be any shorter.
                // so return the full day name format
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref fullFormat);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref fullFormat);
                return fullFormat;
            }

            // Second attempt: the month name abbreviated from MMMM to MMM.
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref fullFormat);
            UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);
            calculatedString = fullFormat;
            uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref calculatedString);
            uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref calculatedString);
            outString = this.Date.ToString(calculatedString);

            fullFormatMeasured = uwv.MeasureString(outString, this);
            if (fullFormatMeasured.Width + this.defaultPadding < (rectInsideBorders.Width - 2))
            {
                // if we got to this point then the three letter month name as well as the full day name will
                // fit in the allotted rect, simply return the full format string
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref fullFormat);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref fullFormat);
                return fullFormat;
            }

            // remove the "M" from the format string to create the day name with the comma specifier
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("M", string.Empty, ref fullFormat);

            // check to see if we need to strip off a comma literal string
            UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);

            // replace the Day format string with the 3 letter description if necessary and available
            // this call to This function won't alter the format string if it isn't necessary
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref fullFormat);
            UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);

            // remove any comma separators
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(",", string.Empty, ref fullFormat);

            // replace any double spaces with single spaces
            UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("  ", " ", ref fullFormat);

            calculatedString = fullFormat;
            uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref calculatedString);
            uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref calculatedString);
            outString = this.Date.ToString(calculatedString);
            fullFormatMeasured = uwv.MeasureString(outString, this);

            if (fullFormatMeasured.Width + this.defaultPadding < (rectInsideBorders.Width - 2))
            {
                uwv.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref fullFormat);
                uwv.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref fullFormat);
                return fullFormat;
            }

            // Nothing fits, so the sentinel is returned and GetDisplayString shows only the day
            // number.
            return "d";
        }

        /// <summary>
        /// Starts from all four sides and removes the sides shared with neighbouring cells. Today's
        /// cell in Office 2007 returns early with all sides, which matches its own border style.
        /// </summary>
        private Border3DSide GetBorderSides()
        {
            UltraWeekView uwc = (UltraWeekView)this.Control;
            WeekAreaUIElement parent = (WeekAreaUIElement)this.Parent;
            Border3DSide result = Border3DSide.All;

            if ( ViewStyle.Office2007 == uwc.ViewStyleResolved
                && DateTime.Today == this.Date )
                return result;

            const UIElementBorderStyle rowMergingBorderStyle = (UIElementBorderStyle)1;
            // With the control's rowMergingBorderStyle, every cell except those in the last column
            // loses its right edge. Example: with 7 columns, only column 6 keeps it.
            if (uwc.BorderStyle == rowMergingBorderStyle)
            {
                // take off the right edge only at the end of the row
                if (this.col != parent.GetNumberOfColumns() - 1) // all but rightmost cells to right
                    result &= ~Border3DSide.Right;

                // take off the bottom edge for the last row
				if ( ( this.row != parent.GetNumberOfRows() - 1 // unless this is the last row and in the bottom half
					|| this.Position == DaySizeAndPositionInfo.TopHalfOfRow ) ) // of the last row
                    result &= ~Border3DSide.Bottom;
            }
            else if (parent.CanMergeAdjacentBorders())
            {
                // take off left edge for left-hand column
                if (this.col == 0)
                    result &= ~Border3DSide.Left;

                // take off top for top row
                if (this.row == 0)
                    result &= ~Border3DSide.Top;

                // now take off only bottom and right edges
                result &= ~Border3DSide.Right;
                result &= ~Border3DSide.Bottom;
            }
            return result;
        }

        /// <summary>
        /// Creates a DayNumberUIElement
        /// </summary>
        /// <param name="oldElements">Old elements are being used for recycling.</param>
        /// <param name="rect">Rect for the element to use.</param>
        /// <param name="displayString">String representation of the date of the day. It is calculated before calling this functions so we can avoid calculating it twice. </param>
        private void CreateDayNumberUIElement( UIElementsCollection oldElements,
			Rectangle rect, string displayString )
        {
            // Reuses the previous header if there was one, giving it the new display string. The
            // rectangle is assigned on every pass either way.
            DayNumberUIElement dayNumber = (DayNumberUIElement)
                UIElement.ExtractExistingElement(oldElements, typeof(DayNumberUIElement), true);

            if (dayNumber == null)
                dayNumber = new DayNumberUIElement(
                    this,
                    displayString);
            else
			{
				// Pass in the new display string
				// 
				dayNumber.ReInitializeElement( displayString );
			}

            // Now set the rect.
            dayNumber.Rect = rect;

            this.ChildElements.Add(dayNumber);

            // Enabled is re-evaluated on every layout, so a change to the calendar's enabled dates
            // takes effect without reinitializing the element.
            UltraWeekView uwv = (UltraWeekView)this.Control;
            if (!uwv.CalendarInfo.IsDateEnabled(this.Date))
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a HolidayUIElement(s) addes as part of the week area.
        /// </summary>
        /// <param name="holiday">The Holiday object to base the UIElement(s) on.</param>
        private void AddHolidayUIElement( UIElementsCollection oldElements, Holiday holiday, bool isOffice2007 )
        {
            // Does nothing when this cell already holds an element for the holiday. Holidays
            // spanning more than one day get a multi-day element, which draws its start and end
            // state.
            if (this.ElementAlreadyExists(holiday))
                return;

            // Only create single day holiday element if the range is 1 logical day wide.
            // Otherwise create a multi day holiday element.
            //
            if (holiday.NumberOfDays > 1)
				this.AddMultiDayHolidayUIElement(oldElements, holiday, isOffice2007);
			else
				this.AddSingleDayHolidayUIElement(oldElements, holiday, isOffice2007);
        }

        /// <summary>
        /// Adds an AppointmentUIElement based on the calendar level the Appointment
        /// object is associated with and returns whether an element was added.
        /// </summary>
        /// <param name="appointment">The Appointment object to base the UIElement on.</param>
        /// <returns>True if the element was addded and false otherwise.</returns>
        private bool AddAppointmentUIElement( UIElementsCollection oldElements, Appointment appointment,
			bool isOffice2007 )
		{
			// An existing element counts as drawn, so the caller does not fall back to the
			// click-to-add appointment.
			if ( this.ElementAlreadyExists( appointment ) )
				return true;

			UltraWeekView uwv = (UltraWeekView)Control;

            // The element type is chosen by IsMultiDay, and each builder reports whether the
            // appointment fit.
            if ( appointment.IsMultiDay )
			{
				return this.AddMultiDayAppointmentUIElement( oldElements, appointment, isOffice2007 );
			}
			else
			{
				return this.AddSingleDayAppointmentUIElement( oldElements, appointment, isOffice2007 );
			}
		}

        /// <summary>
        /// Adds a NoteUIElement based on the calendar level the Note object is associated with.
        /// </summary>
        /// <param name="note">The Note object to base the UIElement on.</param>
        private void AddNoteUIElement( UIElementsCollection oldElements, Note note )
        {
            // Returns early when this cell already holds the note's element. Otherwise the element
            // is searched for among the week area's descendants and repositioned, not created.
            if (this.ElementAlreadyExists(note))
                return;

            UltraWeekView uwv = (UltraWeekView)this.Control;

            Rectangle activityRect = this.ActivityArea;

            int height = uwv.GetNoteRectHeight(note);

            WeekAreaUIElement weekAreaUIElement = this.Parent as WeekAreaUIElement;

            Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement noteUIElement = weekAreaUIElement.GetDescendant(
                typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement), 
                note) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement;

            // If the note is too tall, the flag is set and its element is taken out of the week
            // area's children, so it is not drawn at an old position.
            if (height > activityRect.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                
                if ( null != noteUIElement )
                {
                    if ( weekAreaUIElement.ChildElements.Contains( noteUIElement ) )
                        weekAreaUIElement.ChildElements.Remove( noteUIElement );
                }

                return;
            }

            Rectangle newRect = new Rectangle(activityRect.Left, activityRect.Top, activityRect.Width, height);

            // ------------------------------------------------------------------------
            newRect.Inflate( this.defaultPadding * -1, 0 );
            // A note being edited in place with the default editor is enlarged to at least the
            // edit-mode size. It is then clipped to the week area, so it may overflow this cell
            // but not the week.
            if ( uwv.IsDefaultEditorInUse( note ) && uwv.EditorInfoProvider.IsActivityInEditMode( note ) )
            {
                int width = Math.Max( newRect.Width , Infragistics.Win.UltraWinSchedule.Note.EDIT_MODE_RECT_WIDTH );
                int editHeight = Math.Max( newRect.Height , Infragistics.Win.UltraWinSchedule.Note.EDIT_MODE_RECT_HEIGHT ); 

                newRect = new Rectangle( newRect.Left , newRect.Top , width , editHeight );
                
                this.VerifyNoteUIElementRect( ref newRect );
            }
            // ------------------------------------------------------------------------
            
            noteUIElement.Rect = newRect;

            // Only the normal note height plus the gap is consumed, even when the edit rectangle
            // is larger.
            this.DecreaseActivityAreaHeight(height + this.interActivityPadding);
        }

        /// <summary>
        /// Clamps the right and bottom edges to the week area's inside rectangle, leaving left and
        /// top unchanged. Example: left 50 and width 200 against a week right edge of 180 gives
        /// width 130.
        /// </summary>
        private void VerifyNoteUIElementRect( ref Rectangle rect )
        {
            WeekAreaUIElement weekAreaUIElement = this.GetAncestor( typeof(WeekAreaUIElement) ) as WeekAreaUIElement;

            Rectangle weekElementRect = weekAreaUIElement.RectInsideBorders;
            int right = rect.Right;
            int bottom = rect.Bottom;

            // Right and bottom shouldn't be greater than Right or Bottom of parent WeekAreaUIElement
            right = Math.Min( right, weekElementRect.Right );
            bottom = Math.Min( bottom, weekElementRect.Bottom );

            rect = new Rectangle( rect.Left, rect.Top, right - rect.Left, bottom - rect.Top );
        }

        /// <summary>
        /// Adds a non clipped MultiDayHolidayElement if it fits in the DayUIElement's remaining
        /// ActivityArea area.
        /// </summary>
        /// <param name="holiday">Holiday object to base the UIElement on.</param>
        private void AddMultiDayHolidayUIElement( UIElementsCollection oldElements, Holiday holiday, bool isOffice2007 )
        {
            // A multi-day holiday is drawn one cell at a time. The start and end flags record
            // whether the holiday begins or ends on this date, with times removed from its dates
            // before comparing.
            UltraWeekView uwv = (UltraWeekView) this.Control;

            int height = uwv.GetHolidayRectHeight(holiday);

            Rectangle rect = this.ActivityArea;
            if (height > rect.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                return;
            }

            DateTime holidayStartDate = uwv.RemoveTime(holiday.StartDate);
            DateTime holidayEndDate = uwv.RemoveTime(holiday.EndDate);
            DateTime actRelDummyDate = uwv.RemoveTime(this.Date);

            bool isHolidayStartOnThisDay = false, isHolidayEndOnThisDay = false;
            if ( holidayStartDate == this.Date )
                isHolidayStartOnThisDay = true;
            
            if ( holidayEndDate == this.Date )
                isHolidayEndOnThisDay = true;

			// An old element for the same holiday is reused, and Initialize refreshes its start
			// and end flags.
			MonthViewSingle.MultiDayHolidayUIElement multiDayHolidayUIElement = UIElement.ExtractExistingElement(
				oldElements,
				typeof( MonthViewSingle.MultiDayHolidayUIElement ),
				true,
				holiday ) as MonthViewSingle.MultiDayHolidayUIElement;

			if ( multiDayHolidayUIElement == null )
                multiDayHolidayUIElement = new MonthViewSingle.MultiDayHolidayUIElement(this, holiday, isHolidayStartOnThisDay, isHolidayEndOnThisDay);
			else
				multiDayHolidayUIElement.Initialize( holiday, isHolidayStartOnThisDay, isHolidayEndOnThisDay );

            // The element is bound to this date and spans one day, so it covers this cell only.
            multiDayHolidayUIElement.startDate = this.Date;
            multiDayHolidayUIElement.daysSpanned = 1;

            Rectangle multiDayHolidayUIElementRect = new Rectangle(
                rect.Left, rect.Top,
                rect.Width, height );
            // The element's rectangle takes the full remaining width, inset by the padding on both
            // sides.
            multiDayHolidayUIElementRect.Inflate( this.defaultPadding * -1 , 0 );
            multiDayHolidayUIElement.Rect = multiDayHolidayUIElementRect;

            this.ChildElements.Add(multiDayHolidayUIElement);

            this.DecreaseActivityAreaHeight(height + this.interActivityPadding);
        }

        /// <summary>
        /// Adds a simple single day holiday element based on the default appearance of the DayUIElement.
        /// </summary>
        /// <param name="holiday">Holiday object to base the UIElement on.</param>
        private void AddSingleDayHolidayUIElement( UIElementsCollection oldElements, Holiday holiday, bool isOffice2007 )
        {
            // Like the multi-day case, but a reused element is only repositioned; it is not
            // reinitialized.
            UltraWeekView uwv = (UltraWeekView)this.Control;

            int height = uwv.GetHolidayRectHeight( holiday );

            Rectangle rect = this.ActivityArea;

            if (height > rect.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                return;
            }

			MonthViewSingle.SingleDayHolidayUIElement singleDayHolidayUIElement = UIElement.ExtractExistingElement(
				oldElements,
				typeof( MonthViewSingle.SingleDayHolidayUIElement ),
				true,
				holiday ) as MonthViewSingle.SingleDayHolidayUIElement;

			if ( singleDayHolidayUIElement == null )
                singleDayHolidayUIElement = new MonthViewSingle.SingleDayHolidayUIElement(this, holiday);

            Rectangle singleDayHolidayUIElementRect = new Rectangle( rect.Left, rect.Top, rect.Width, height );
            singleDayHolidayUIElementRect.Inflate( this.defaultPadding * -1, 0 );
            singleDayHolidayUIElement.Rect = singleDayHolidayUIElementRect;

            this.ChildElements.Add(singleDayHolidayUIElement);

            this.DecreaseActivityAreaHeight( height + this.interActivityPadding );
        }

        /// <summary>
        /// Adds a clipped MultiDayAppointmentElement.
        /// </summary>
        /// <param name="appointment">Appointment object to base the UIElement on.</param>
        private bool AddMultiDayAppointmentUIElement( UIElementsCollection oldElements, Appointment appointment, bool isOffice2007 )
        {
			// Start and end are tested against this date's logical day, which is shifted by the
			// calendar's logical day offset and is 24 hours long.
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			UltraCalendarInfo calInfo = scheduleControl.CalendarInfo;

            int height = scheduleControl.GetAppointmentRectHeight(appointment);

            Rectangle rect = this.ActivityArea;

            if (height > rect.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                return false;
            }

            DateTime startDateTime = appointment.StartDateTime;
            DateTime endDateTime = appointment.EndDateTime;

            DateTime startOfWorkingDate = this.Date;
			calInfo.ApplyLogicalDayOffset(ref startOfWorkingDate);

            DateTime startOfNextWorkingDate = startOfWorkingDate.AddDays(1);
            
            // The start test is half-open: the start lies in [day start, next day start).
            bool isApptStartOnThisDay = startDateTime >= startOfWorkingDate && startDateTime < startOfNextWorkingDate;
            // The end test includes the next day's start. Example: with no offset, an appointment
            // ending exactly at the following midnight is marked as ending on this day.
            bool isApptEndOnThisDay = endDateTime >= startOfWorkingDate && endDateTime <= startOfNextWorkingDate;

			MonthViewSingle.MultiDayAppointmentUIElement multiDayAppointmentUIElement = UIElement.ExtractExistingElement(
				oldElements,
				typeof( MonthViewSingle.MultiDayAppointmentUIElement ),
				true,
				appointment ) as MonthViewSingle.MultiDayAppointmentUIElement;

			if ( multiDayAppointmentUIElement == null )
                multiDayAppointmentUIElement = new MonthViewSingle.MultiDayAppointmentUIElement(this, appointment, isApptStartOnThisDay, isApptEndOnThisDay);
			else
				multiDayAppointmentUIElement.Initialize( appointment, isApptStartOnThisDay, isApptEndOnThisDay );

            multiDayAppointmentUIElement.startDate = this.Date;
            multiDayAppointmentUIElement.daysSpanned = 1;

            // The element's rectangle is the remaining activity area, cut to the appointment's
            // height and inset by the padding.
            Rectangle multiDayAppointmentUIElementRect = rect;
            multiDayAppointmentUIElementRect.Height = height;
            multiDayAppointmentUIElementRect.Inflate( this.defaultPadding * (-1), 0 );
            multiDayAppointmentUIElement.Rect = multiDayAppointmentUIElementRect;

            this.ChildElements.Add(multiDayAppointmentUIElement);

			// Draw the selection highlight elements as custom 2007 highlight elements as opposed to borders.
			// 
			if ( isOffice2007 && !appointment.LockedResolved && appointment.Selected )
			{
				if ( isApptStartOnThisDay )
				{
					// Old highlight elements are taken back by type alone, not by appointment, and
					// Initialize rebinds each one to this appointment.
					MonthViewSingle.AppointmentSelectedUIElement selectedUIElement = UIElement.ExtractExistingElement(
						oldElements,
						typeof( MonthViewSingle.AppointmentSelectedUIElement ),
						true ) as MonthViewSingle.AppointmentSelectedUIElement;
					
					if ( selectedUIElement == null )
						selectedUIElement = new MonthViewSingle.AppointmentSelectedUIElement( this, appointment );
					else
						selectedUIElement.Initialize( appointment );

					selectedUIElement.Rect = MonthViewSingle.AppointmentSelectedUIElement.GetRect( multiDayAppointmentUIElement, true );
					this.ChildElements.Add( selectedUIElement );
				}

				if ( isApptEndOnThisDay )
				{
					MonthViewSingle.AppointmentSelectedUIElement selectedUIElement = UIElement.ExtractExistingElement(
						oldElements,
						typeof( MonthViewSingle.AppointmentSelectedUIElement ),
						true ) as MonthViewSingle.AppointmentSelectedUIElement;

					if ( selectedUIElement == null )
						selectedUIElement = new MonthViewSingle.AppointmentSelectedUIElement( this, appointment );
					else
						selectedUIElement.Initialize( appointment );

					selectedUIElement.Rect = MonthViewSingle.AppointmentSelectedUIElement.GetRect( multiDayAppointmentUIElement, false );
					this.ChildElements.Add( selectedUIElement );
				}
			}
            
            this.DecreaseActivityAreaHeight( height + this.interActivityPadding );

			return true;
        }

        /// <summary>
        /// Adds a SingleDayAppointmentUIElement.
        /// </summary>
        /// <param name="appointment">Appointment object to base the UIElement on.</param>
        private bool AddSingleDayAppointmentUIElement( UIElementsCollection oldElements, Appointment appointment, bool isOffice2007 )
        {
            // Places a single-day appointment, or the click-to-add appointment, and reports
            // whether an element was added.
            UltraWeekView uwv = (UltraWeekView)this.Control;

            int height = uwv.GetAppointmentRectHeight( appointment );
            
            Rectangle activityRect = this.ActivityArea;

            // The click-to-add appointment is never clipped to the activity area.
            // 
            if ( height > activityRect.Height && (object)appointment != (object)uwv.clickToAddAppointment )
            {
                this.MoreActivityIndicatorVisible = true;
                return false;
            }

			MonthViewSingle.SingleDayAppointmentUIElement singleDayAppointmentUIElement = UIElement.ExtractExistingElement(
				oldElements,
				typeof( MonthViewSingle.SingleDayAppointmentUIElement ),
				true,
				appointment ) as MonthViewSingle.SingleDayAppointmentUIElement;

			if ( singleDayAppointmentUIElement == null )
                singleDayAppointmentUIElement = new MonthViewSingle.SingleDayAppointmentUIElement(this, appointment);

            Rectangle singleDayAppointmentUIElementRect;

            if ( (object)appointment == (object)uwv.clickToAddAppointment )
            {
                // The click-to-add appointment goes to the control's indicator rectangle, at the
                // bottom of the inside area, not at the top of the remaining space.
                singleDayAppointmentUIElementRect = uwv.GetClickToAddIndicatorRect( this.RectInsideBorders );
            }
            else
            {
                singleDayAppointmentUIElementRect = activityRect;
                singleDayAppointmentUIElementRect.Height = height;
                singleDayAppointmentUIElementRect.Inflate( this.defaultPadding * (-1), 0 );
            }

            singleDayAppointmentUIElement.Rect = singleDayAppointmentUIElementRect;

            this.ChildElements.Add(singleDayAppointmentUIElement);

            // Draw the selection highlight elements as custom 2007 highlight elements as opposed to borders.
            // 
			if ( isOffice2007
				&& !appointment.LockedResolved
				&& appointment.Selected
				&& appointment.AllDayEvent )
			{
				MonthViewSingle.AppointmentSelectedUIElement selectedElem1 = UIElement.ExtractExistingElement(
					oldElements,
					typeof( MonthViewSingle.AppointmentSelectedUIElement ),
					true ) as MonthViewSingle.AppointmentSelectedUIElement;

				if ( selectedElem1 == null )
					selectedElem1 = new MonthViewSingle.AppointmentSelectedUIElement( this, appointment );
				else
					selectedElem1.Initialize( appointment );

				selectedElem1.Rect = MonthViewSingle.AppointmentSelectedUIElement.GetRect( singleDayAppointmentUIElement, true );
				this.ChildElements.Add( selectedElem1 );

				MonthViewSingle.AppointmentSelectedUIElement selectedElem2 = UIElement.ExtractExistingElement(
					oldElements,
					typeof( MonthViewSingle.AppointmentSelectedUIElement ),
					true ) as MonthViewSingle.AppointmentSelectedUIElement;

				if ( selectedElem2 == null )
					selectedElem2 = new MonthViewSingle.AppointmentSelectedUIElement( this, appointment );
				else
					selectedElem2.Initialize( appointment );

				selectedElem2.Rect = MonthViewSingle.AppointmentSelectedUIElement.GetRect( singleDayAppointmentUIElement, false );
				this.ChildElements.Add( selectedElem2 );
			}
            
            // Runs for the click-to-add appointment too, which can collapse the area to zero
            // height for anything placed after it.
            this.DecreaseActivityAreaHeight(height + this.interActivityPadding);

			return true;
        }

        private bool DoesActivityIncludeThisDay(object activity)
        {
            UltraWeekView uwv = (UltraWeekView)this.Control;

            DateTime day = uwv.RemoveTime(this.Date);

            if (activity is Holiday)
            {
                Holiday holiday = activity as Holiday;
                if (day >= holiday.StartDate && day <= holiday.EndDate)
                {
                    return true;
                }
            }
            if (activity is Appointment)
            {
                Appointment app = activity as Appointment;

                if (!app.AllDayEvent && day == app.EndDateTime)
                {
                    if (app.EndDateTime == app.EndDateTime.Date && app.StartDateTime != app.EndDateTime)
                        return false;
                }

                if (day >= uwv.RemoveTime(app.StartDateTime) && day <= uwv.RemoveTime(app.EndDateTime))
                {
                    return true;
                }
            }
            if (activity is Note)
            {
                Note note = activity as Note;
                if (uwv.RemoveTime(note.Date) == day)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds at most one indicator per date to the parent. An existing
        /// MoreActivityIndicatorUIElement for this date among the parent's children ends the method
        /// early.
        /// </summary>
        internal void AddMoreActivityUIElement()
        {
            foreach (UIElement element in this.Parent.ChildElements)
            {
                if (element is MonthViewSingle.MoreActivityIndicatorUIElement)
                {
                    MonthViewSingle.MoreActivityIndicatorUIElement miElem = element as MonthViewSingle.MoreActivityIndicatorUIElement;
                    DateTime date = miElem.Date;
                    if (date.Date == this.Date.Date)
                    {
                        return;
                    }
                }		
            }

            UltraMonthViewSingleBase uwc = this.Control as UltraMonthViewSingleBase;

            UIElement m = null;
            // Office 2007 styling for '...' at the bottom right of the day cell when there are more
            // elements than can be displayed.
            // 
            bool isOffice2007 = ViewStyle.Office2007 == uwc.ViewStyleResolved;

            if ( isOffice2007 )
                m = new MonthViewSingle.Office2007MoreActivityIndicatorUIElement( this.Parent, this.Date );
			else
				m = new MonthViewSingle.MoreActivityIndicatorUIElement( this.Parent, this.Date );

            // Adjust the rect of the more activity indicator if it's 2007 style.
            // 
            Rectangle r = this.RectInsideBorders;
            // Office 2007 uses the larger element size and its own padding; other styles use the
            // indicator image size with no padding.
            Size imageSize = isOffice2007 
                ? DayView.Office2007MoreItemsIndicatorUIElement.elementSize
                : MoreActivityIndicator.imageSize;
            Rectangle newRect = r;
            newRect.Size = imageSize;

            Size ep = isOffice2007
                ? DayView.Office2007MoreItemsIndicatorUIElement.defaultPadding
                : Size.Empty;

            // Anchored to the bottom-right of the inside area. Example: right edge 200, bottom
            // 150, a 10x10 size and 2x2 padding give x 188 and y 138.
            newRect.X = r.Right - ( imageSize.Width + ep.Width );
            newRect.Y = r.Bottom - ( imageSize.Height + ep.Height );

            m.Rect = newRect;
            this.Parent.ChildElements.Add(m);
        }

        /// <summary>
        /// Gets the DayNumberUIElement associated with the DayUIElement.
        /// </summary>
        private DayNumberUIElement GetDayNumberUIElement()
        {
            foreach (UIElement elem in this.ChildElements)
            {
                if (elem is DayNumberUIElement)
                    return elem as DayNumberUIElement;
            }

            return null;
        }

        /// <summary>
        /// Gets the height of the day header's resolved image, or zero if there is none.
        /// </summary>
        private int GetImageHeight()
        {
            // Resolves only the Image property of the day header appearance. It returns 0 when the
            // control is not a week view or no Image is resolved.
            UltraWeekView uwv = this.Control as UltraWeekView;
            if (uwv == null)
            {
                return 0;
            }

            AppearanceData resolvedAppearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Image;

            uwv.ResolveDayHeaderAppearance(this.Date, ref resolvedAppearance, ref flags, this.Owner, false);
            Image img = resolvedAppearance.Image as Image;
            if (resolvedAppearance.Image == null || img == null)
            {
                return 0;
            }
            return img.Height;
        }

        #endregion

		#region DayNumberUIElement

		private DayNumberUIElement DayNumberUIElement
		{
			get
			{
				// Searches descendants, not only direct children. ActivityArea relies on it to
				// find the header created in PositionChildElements.
				return this.GetDescendant( typeof(DayNumberUIElement) ) as DayNumberUIElement;
			}
		}

		#endregion // DayNumberUIElement

		#region ElementAlreadyExists

		// return whether underlying element already exists
		private bool ElementAlreadyExists( object context )
		{
			// Only appointments, holidays and notes are checked; any other context returns false.
			// The search covers this cell's descendants, for both the single-day and multi-day
			// element types where those exist.
			if ( ! ( context is Appointment || context is Holiday || context is Note ) )
				return false;

			if ( context is Holiday )
			{
				Holiday holiday = (Holiday)context;

				if ( this.GetDescendant(typeof(MonthViewSingle.SingleDayHolidayUIElement), holiday ) != null )
					return true;

				if ( this.GetDescendant(typeof(MonthViewSingle.MultiDayHolidayUIElement), holiday ) != null )
					return true;

				return false;
			}

			if ( context is Appointment )
			{
				Appointment appointment = (Appointment)context;


				if ( this.GetDescendant(typeof(MonthViewSingle.SingleDayAppointmentUIElement), appointment ) != null )
					return true;

				if ( this.GetDescendant(typeof(MonthViewSingle.MultiDayAppointmentUIElement), appointment ) != null )
					return true;

				return false;
			}

			Note note = (Note)context;

			if ( this.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement), note ) != null )
				return true;

			return false;
		}

		#endregion // ElementAlreadyExists

		#region Owner

		internal Owner Owner
		{
			get
			{
				// The nearest owner element above this cell decides the owner. Null means an
				// unowned layout, in which case PositionChildElements skips the owner filters.
				MonthViewSingle.OwnerUIElement owner = this.GetAncestor( typeof(MonthViewSingle.OwnerUIElement) ) as MonthViewSingle.OwnerUIElement ;
				if( owner == null )
					return null;
				
				return owner.Owner;
			}
		}

		#endregion // Owner

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
                UltraScheduleControlRoleBase schedRole = control != null ? control.ScheduleControlRole : null;
                // Today's cell uses the today-specific styling role; every other date uses the
                // regular day role.
                ScheduleControlBaseApplicationStylingRole role = this.Date == DateTime.Today ? ScheduleControlBaseApplicationStylingRole.DayOfWeekUITodayDay : ScheduleControlBaseApplicationStylingRole.DayOfWeekUI;
                return schedRole.GetRole(role);
            }
        }
        #endregion

        #region OnMouseHover
        protected override void OnMouseHover()
		{
			base.OnMouseHover();

			// provide opportunity to display a tooltip
			UltraMonthViewSingleBase view = this.Control as UltraMonthViewSingleBase;
			// The mouse position is converted to control client coordinates before the control is
			// notified, so it can decide whether to show a tooltip.
			view.OnDayUIElementMouseHover( this, view.PointToClient( Control.MousePosition ));
		}
		
		// Don't spawn MouseHover events unless we have the click-to-add indicator visible.
		//
		protected override bool WantsMouseHoverNotification 
		{
			get
			{
				UltraMonthViewSingleBase view = this.Control as UltraMonthViewSingleBase;
				// Hover notifications are requested only while the click-to-add indicator is
				// shown.
				return view.ShowClickToAddIndicatorResolved;
			}
		}
		#endregion // OnMouseHover

		#region OnMouseLeave
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// provide opportunity to hide tooltip
			UltraMonthViewSingleBase view = this.Control as UltraMonthViewSingleBase;

			// Lets the control react when the pointer leaves this cell.
			view.OnDayUIElementMouseLeave( this );
		}
		#endregion // OnMouseLeave

        #region IsAccessibleElement
        public override bool IsAccessibleElement { get { return true; } }
        #endregion // IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// Built once. A week view creates it through its own factory; for any other control a
        /// DayAccessibleObject wrapper supplies it.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                {
                    UltraWeekView uwv = this.Control as UltraWeekView;
                    if (uwv != null)
                        this.accessibleObject = uwv.CreateAccessibilityInstance(this);
                    else
                    {
                        AccessibleObjectWrapper wrapper = new DayAccessibleObject(this);
                        this.accessibleObject = wrapper.AccessibleObject;
                    }
                }

                return this.accessibleObject;
            }
        }
        #endregion // AccessibilityInstance

        #region IAccessibleDayUIElement
        #region AccessibilityInstance (IAccessibleDayUIElement)
        /// <summary>
        /// These interface members forward to the element's own members or to shared static
        /// helpers, so accessibility code can treat cells from different views the same way.
        /// </summary>
        AccessibleObject IAccessibleDayUIElement.AccessibilityInstance
        {
            get
            {
                return this.AccessibilityInstance;
            }
        }
        #endregion // AccessibilityInstance (IAccessibleDayUIElement)

        #region Date (IAccessibleDayUIElement)

        DateTime IAccessibleDayUIElement.Date
        {
            get
            {
                return this.Date;
            }
        }
        #endregion // Date (IAccessibleDayUIElement)

        #region NavigateActivities (IAccessibleDayUIElement)

        AccessibleObject IAccessibleDayUIElement.NavigateActivities(UIElement activityUIElement, AccessibleNavigation navdir)
        {
            // Moving between activities inside the cell uses the shared month-view helper.
            return UltraMonthViewSingleBase.NavigateActivities(this, activityUIElement, navdir);
        }
        #endregion // NavigateActivities (IAccessibleDayUIElement)

        #region DayUIElement (IAccessibleDayUIElement)
        UIElement IAccessibleDayUIElement.DayUIElement
        {
            get { return this; }
        }
        #endregion // DayUIElement (IAccessibleDayUIElement)

        #region Day (IAccessibleDayUIElement)
        Day IAccessibleDayUIElement.Day
        {
            get { return this.Day; }
        }
        #endregion // Day (IAccessibleDayUIElement)

        #region GetAccessibleActivityUIElements (IAccessibleDayUIElement)

        System.Collections.ArrayList IAccessibleDayUIElement.GetAccessibleActivityUIElements()
        {
            return UltraMonthViewSingleBase.GetAccessibleActivityUIElements(this);
        }

        #endregion // GetAccessibleActivityUIElements (IAccessibleDayUIElement)

        #region MultiDayActivityContainingUIElement (IAccessibleDayUIElement)
        /// <summary>
        /// This cell itself holds its multi-day activity elements, since each one is added here
        /// spanning a single day.
        /// </summary>
        UIElement IAccessibleDayUIElement.MultiDayActivityContainingUIElement
        {
            get { return this; }
        }
        #endregion // MultiDayActivityContainingUIElement (IAccessibleDayUIElement)

        #region DayGroupingUIElement (IAccessibleDayUIElement)
        UIElement IAccessibleDayUIElement.DayGroupingUIElement
        {
            get
            {
                // The grouping for a day is its enclosing week area.
                return this.GetAncestor(typeof(WeekAreaUIElement)) as WeekAreaUIElement;
            }
        }
        #endregion // DayGroupingUIElement (IAccessibleDayUIElement)
        #endregion // IAccessibleDayUIElement

        #region DayAccessibleObject class

        /// <summary>
        /// Represents the accessible information for a <see cref="DayUIElement"/>
        /// </summary>
        public class DayAccessibleObject : UltraMonthViewSingleBase.DayAccessibleObjectBase
        {
            #region Constructor
            /// <summary>
            /// Initializes a new instance of the <see cref="DayAccessibleObject"/> class.
            /// </summary>
            /// <param name="dayUIElement">The <see cref="DayUIElement"/> for which to provide accessibility information.</param>
            public DayAccessibleObject(DayUIElement dayUIElement)
                : base(dayUIElement)
            {
            }
            #endregion // Constructor

            #region Navigate
            /// <summary>
            /// Navigates to another accessible object in the specified direction.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/> for the new window element.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // The arrow directions move spatially to the neighbouring DayUIElement. Next and
                // Previous step one day through the control. All other directions go to the base
                // class, and a non-week-view control yields null.
                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        return this.DayUIElement.DayUIElement.Navigate(navdir, new Type[] { typeof(DayUIElement) });
                    default:
                        UltraWeekView uwv = this.DayUIElement.DayUIElement.Control as UltraWeekView;
                        if (uwv == null)
                            return null;
                        int offset = 0;
                        switch (navdir)
                        {
                            case AccessibleNavigation.Next:
                                offset = 1;
                                break;
                            case AccessibleNavigation.Previous:
                                offset = -1;
                                break;
                        }

                        if (offset != 0)
                            return GetRelativeDayAccessibleObject(offset);

                        return base.Navigate(navdir);
                }
            }

            /// <summary>
            /// Returns null when the control is not a week view or no week area encloses the cell.
            /// Otherwise the control finds the day offset days from this date within that week
            /// area.
            /// </summary>
            private AccessibleObject GetRelativeDayAccessibleObject(int offset)
            {
                UltraWeekView uwv = this.DayUIElement.DayUIElement.Control as UltraWeekView;

                if (uwv == null)
                    return null;

                WeekAreaUIElement group = this.DayUIElement.DayUIElement.GetAncestor(typeof(WeekAreaUIElement)) as WeekAreaUIElement;

                if (group == null)
                    return null;

                return uwv.GetRelativeDayAccessibleObject(group, this.DayUIElement.Date, offset);
            }
            #endregion // Navigate
        }
        #endregion // DayAccessibleObject class
    }
    #endregion //DayUIElement
}
