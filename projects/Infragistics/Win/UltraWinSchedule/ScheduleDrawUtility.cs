/*
 * Static helpers that schedule controls share for the Office2007 look. They cover padding and
 * opacity constants, default appearances for day and owner headers, layout of a day header's
 * image, weekday name and day number, and the fore color of small elements drawn inside an
 * appointment or holiday. The header default setters only write into the AppearanceData they
 * receive, choosing colors from an Outlook2007ColorScheme.
 * PositionChildElementsOffice2007DayHeader resolves appearances through the control, measures
 * text, decides which weekday wording fits and then places each child, reusing old elements where
 * possible. InitAppearanceForConstituentActivityElement_Office2007 resolves only the fore color
 * and falls back to color scheme colors when nothing was resolved.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class ScheduleDrawUtility
    {
        #region Constants

        internal static readonly int OFFICE2007_APPOINTMENT_GRAB_HANDLE_SIZE = 5;
        internal static readonly int OFFICE2007_SHADOW_OPACITY_DARKDARK = 58;
        internal static readonly int OFFICE2007_SHADOW_OPACITY_DARK = 43;
        internal static readonly int OFFICE2007_SHADOW_OPACITY_LIGHT = 25;

        internal static readonly int OFFICE2007_DAYVIEW_APPOINTMENT_WIDTH_PADDING = 8;
        internal static readonly int OFFICE2007_DAYVIEW_APPOINTMENT_HEIGHT_PADDING = 8;
        internal static readonly int OFFICE2007_DAYVIEW_ALLDAYEVENT_HEIGHT_PADDING = 4;

        /// <summary>
        /// Negative so that Rectangle.Inflate shrinks a rectangle: by 5 on the left and right and
        /// by 2 on the top and bottom.
        /// </summary>
        internal static readonly Size OFFICE2007_ROUNDED_CORNER_PADDING = new Size(-5, -2);

        internal static readonly int OFFICE2007_MONTHVIEWSINGLE_HORIZONTAL_ACTIVITY_SPACING = 4;

        #endregion //Constants


        #region SetDayHeaderAppearancePropertyDefaultValuesOffice2007
        /// <summary>
        /// Fills in the default header appearance. Both back colors come from one of four scheme
        /// pairs chosen by isToday and isHotTracking; for example, today while hot tracking uses
        /// the current-day hot-tracking colors.
        /// </summary>
        internal static void SetDayHeaderAppearancePropertyDefaultValuesOffice2007(Outlook2007ColorScheme colorScheme, bool isToday, bool isHotTracking, ref AppearanceData defaultAppData)
        {
            //SetDefault appearance for dayheaders for Office2007
            Color defaultBackColor = isToday ? (isHotTracking ? colorScheme.CurrentDayHotTrackingHeaderBackColor : colorScheme.CurrentDayHeaderBackColor) : (isHotTracking ? colorScheme.HotTrackingHeaderBackColor : colorScheme.HeaderBackColor);
            Color defaultBackColor2 = isToday ? (isHotTracking ? colorScheme.CurrentDayHotTrackingHeaderBackColor2 : colorScheme.CurrentDayHeaderBackColor2) : (isHotTracking ? colorScheme.HotTrackingHeaderBackColor2 : colorScheme.HeaderBackColor2);


            defaultAppData.BackColor = defaultBackColor;
            defaultAppData.BackColor2 = defaultBackColor2;
            // High contrast drops the gradient, so the header back color is flat.
            defaultAppData.BackGradientStyle = Utilities.IsHighContrast ? GradientStyle.None : GradientStyle.GlassTop50;
            defaultAppData.BorderColor = isToday ? colorScheme.CurrentDayBorderColor : colorScheme.DayHeaderBorderColor;
            defaultAppData.TextHAlign = HAlign.Left;
            defaultAppData.FontData.Bold = DefaultableBoolean.True;   

            // Under high contrast only today's header gets the system highlight text color; other
            // headers keep whatever fore color defaultAppData already holds.
            if(Utilities.IsHighContrast)
            {
                if(isToday)
                {
                    defaultAppData.ForeColor = SystemColors.HighlightText;
                }
            }
        }
        #endregion //SetDayHeaderAppearancePropertyDefaultValuesOffice2007

        #region SetOwnerHeaderAppearancePropertyDefaultValuesOffice2007
        /// <summary>
        /// Owner headers always get a vertical gradient and centered text, with no separate
        /// high-contrast branch.
        /// </summary>
        internal static void SetOwnerHeaderAppearancePropertyDefaultValuesOffice2007(Outlook2007ColorScheme colorScheme, ref AppearanceData defaultAppData)
        {
            //SetDefault appearance for OwnerHeader for Office2007

            defaultAppData.BackColor = colorScheme.OwnerHeaderBackColor;
            defaultAppData.BackColor2 = colorScheme.OwnerHeaderBackColor2;
            defaultAppData.BackGradientStyle = GradientStyle.Vertical;
            defaultAppData.BorderColor = colorScheme.ControlBorderColor;
            defaultAppData.TextHAlign = HAlign.Center;
        }
        #endregion //SetOwnerHeaderAppearancePropertyDefaultValuesOffice2007

        #region PositionChildElementsOffice2007DayHeader
        /// <summary>
        /// Builds the children of a day header: an optional image, a weekday name when headerText
        /// is empty and a name fits, and then the day number or headerText. Children go into
        /// parentElement.ChildElements, and oldElements supplies elements for reuse.
        /// </summary>
        internal static void PositionChildElementsOffice2007DayHeader(UIElement parentElement, UIElementsCollection oldElements, DateTime date, Owner owner, string headerText)
        {
            if (parentElement == null)
                return;

            UltraScheduleControlBase control = parentElement.Control as UltraScheduleControlBase;


            Rectangle bounds = parentElement.RectInsideBorders;

            AppearanceData appData = new AppearanceData();
            AppearanceData weekDayAppData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStretchMargins | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.FontData;
            // textFlags extends flags with text alignment and trimming for the day header resolve.
            AppearancePropFlags textFlags = flags | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
            // The header appearance is always resolved. The weekday appearance is resolved only
            // when a weekday name may be shown, which is when headerText is empty.
            control.ResolveDayHeaderAppearance(date, ref appData, ref textFlags, owner, false);
            if (headerText.Length == 0)
            {
                control.ResolveDayOfWeekTextAppearance(date, ref weekDayAppData, ref flags);
            }

            // Without headerText the day number is shown with two digits, for example 05 on the
            // fifth. The measured string gets a trailing underscore so its width includes a little
            // spare room.
            string day = headerText.Length > 0 ? headerText : date.ToString("dd");
            string dayWidthTester = string.Format("{0}_", day);

            Size dayDescriptionSize = control.MeasureString(appData, null, dayWidthTester);


            Rectangle imageRect = Rectangle.Empty;
            Image image = appData.GetImage(null);
            if (image != null)
            {
                // The image box is a square of the bounds height minus 2, capped at one more than
                // the image size. With bounds 20 high, a 16x16 image gets 17x17 and a 32x32 image
                // gets 18x18.
                Size imageRectSize = new Size(bounds.Height - 2, bounds.Height - 2);
                imageRectSize.Width = Math.Min(imageRectSize.Width, image.Width + 1);
                imageRectSize.Height = Math.Min(imageRectSize.Height, image.Height + 1);
                imageRect = bounds;
                imageRect.Size = imageRectSize;
            }

            //Adjust bounds in case we need to draw an image
            Rectangle layoutBounds = bounds;
            // Only left or right image alignment takes width away from the text layout area; an
            // image aligned any other way is not subtracted, so it can share space with the text.
            if (image != null && (appData.ImageHAlign == HAlign.Left || appData.ImageHAlign == HAlign.Right))
            {
                layoutBounds.Width -= imageRect.Width;
                if (appData.ImageHAlign == HAlign.Left)
                    layoutBounds.X += imageRect.Width;
            }

            Rectangle weekDayTextRect = Rectangle.Empty;
            weekDayTextRect.Location = bounds.Location;
            string weekDayText = string.Empty;

            if (headerText.Length == 0)
            {

                //The day of week is stretched over the  
                //available space not occupied by the day number
                int widthLeftover = layoutBounds.Width - dayDescriptionSize.Width;


                //The whole day of week is shown only when it fits; it is never truncated.
                //So find the longest size among the visible days and display
                //the description only if there is room for it.
                //
                UltraCalendarInfo info = control.CalendarInfo;
                Size longestDayOfWeekSize = Size.Empty;
                Size longestDayShortName = Size.Empty;

                DaysOfWeekCollection daysOfWeek = info.DaysOfWeek;
                DayOfWeek dayOfWeek = null;
                // Casts each index from 0 to Count - 1 to System.DayOfWeek and skips hidden days.
                // It keeps the widest long and short names among the visible days, so the choice
                // depends on the widest name, not on this date's own name.
                for (int i = 0; i < daysOfWeek.Count; ++i)
                {
                    dayOfWeek = daysOfWeek[(System.DayOfWeek)i];
                    if (dayOfWeek.Visible == false)
                    {
                        continue;
                    }
                    string dayOfWeekLongDescriptionResolved = dayOfWeek.LongDescriptionResolved;
                    string dayOfWeekShortDescriptionResolved = dayOfWeek.ShortDescriptionResolved;

                    Size longDescriptionSize = control.MeasureString(weekDayAppData, control.Font, dayOfWeekLongDescriptionResolved);
                    Size shortDescriptionSize = control.MeasureString(weekDayAppData, control.Font, dayOfWeekShortDescriptionResolved);

                    longestDayOfWeekSize.Width = Math.Max(longestDayOfWeekSize.Width, longDescriptionSize.Width);
                    longestDayOfWeekSize.Height = Math.Max(longestDayOfWeekSize.Height, longDescriptionSize.Height);

                    longestDayShortName.Width = Math.Max(longestDayShortName.Width, shortDescriptionSize.Width);
                    longestDayShortName.Height = Math.Max(longestDayShortName.Height, shortDescriptionSize.Height);
                }

                dayOfWeek = daysOfWeek[date.DayOfWeek];

                // Long names are used if the widest one fits, then short names, then no name at
                // all. With 100 left over and widest long and short names of 110 and 40, the short
                // name is chosen, and the rect takes the widest size rather than this day's own
                // size.
                if (longestDayOfWeekSize.Width <= widthLeftover)
                {
                    weekDayText = dayOfWeek.LongDescriptionResolved;
                    weekDayTextRect.Size = longestDayOfWeekSize;
                }
                else
                    if (longestDayShortName.Width <= widthLeftover)
                    {
                        weekDayText = dayOfWeek.ShortDescriptionResolved;
                        weekDayTextRect.Size = longestDayShortName;
                    }
                    else
                        weekDayText = string.Empty;
            }

            if (!imageRect.IsEmpty)
            {
                // The image is aligned within the full bounds, not within layoutBounds, using its
                // own horizontal and vertical alignment.
                imageRect = UltraMonthViewSingleBase.GetAlignedRectangle(imageRect.Size, bounds, appData.ImageHAlign, appData.ImageVAlign);
                ImageUIElement imageElement = new ImageUIElement(parentElement, image);
                imageElement.Rect = imageRect;
                parentElement.ChildElements.Add(imageElement);
            }

            // The day number starts at the layout area's origin with its measured size. The switch
            // below only moves the X positions of the day number and the weekday text.
            Rectangle dayNumberRect = layoutBounds;
            dayNumberRect.Size = dayDescriptionSize;
            if (!weekDayTextRect.Size.IsEmpty)
            {
                // Weekday alignment comes from the weekday appearance and day number alignment
                // from the header appearance. Each left, center and right pairing is handled
                // below, and any other value leaves the positions unchanged.
                int horizontalCenter = layoutBounds.Left + layoutBounds.Width / 2;
                switch (weekDayAppData.TextHAlign)
                {
                    case HAlign.Left:
                        weekDayTextRect.X = layoutBounds.Left;
                        switch (appData.TextHAlign)
                        {
                            case HAlign.Left:
                                //If both elements want to be left aligned, then
                                //needle and thread them together
                                dayNumberRect.X = weekDayTextRect.Right;
                                break;
                            case HAlign.Center:
                                // Left weekday with a centered number: the number ends at the
                                // center, so a center of 60 and a width of 20 give X 40, but the
                                // number never starts before the weekday's right edge.
                                dayNumberRect.X = horizontalCenter - dayNumberRect.Width;
                                dayNumberRect.X = Math.Max(dayNumberRect.X, weekDayTextRect.Right);
                                break;
                            case HAlign.Right:
                                //If weekday text sits on the left and day number sits on the right,
                                //then the day number is aligned to the right edge
                                dayNumberRect.X = layoutBounds.Right - dayNumberRect.Width;
                                break;
                        }
                        break;
                    case HAlign.Center:
                        // Centered weekday: with layout left 0, width 100 and a weekday 40 wide, X
                        // is 50 - 20 = 30.
                        weekDayTextRect.X = horizontalCenter - weekDayTextRect.Width / 2;

                        switch (appData.TextHAlign)
                        {
                            case HAlign.Left:
                                //If weekday text sits in the center and the day number sits on left,
                                //then needle and thread the weekday text against the day number
                                dayNumberRect.X = layoutBounds.Left;
                                // Pushes the weekday to the right if the left-aligned number would
                                // overlap it.
                                weekDayTextRect.X = Math.Max(weekDayTextRect.Left, dayNumberRect.Right);
                                break;
                            case HAlign.Center:
                                //If both elements want to be centered, then try to 
                                //needle and thread the elements together.
                                //Pay attention to which item is closer to either edge.

                                //Check whether we can move this element to the left by the width of the day number
                                int distanceFromDayNumberToLeftSide = weekDayTextRect.Left - layoutBounds.Left;
                                // Continuing the example with a number 20 wide: the weekday is 30
                                // from the left edge, which is at least 20, so it moves to X 10
                                // and the number follows at 50. Had the weekday been only 12 from
                                // the edge, it would move to the left edge instead.
                                if (distanceFromDayNumberToLeftSide >= dayNumberRect.Width)
                                {
                                    //Therefore it can do this operation 
                                    weekDayTextRect.X -= dayNumberRect.Width;
                                }
                                else
                                {

                                    //Then it can't butt against this side entirely
                                    //Move by as much as it can and then 
                                    //butt up against it
                                    weekDayTextRect.X -= distanceFromDayNumberToLeftSide;
                                }
                                //regardless, needle the daynumber against
                                //the weekday text
                                dayNumberRect.X = weekDayTextRect.Right;
                                break;
                            case HAlign.Right:
                                dayNumberRect.X = layoutBounds.Right - dayNumberRect.Width;
                                // If the centered weekday would run into the right-aligned number,
                                // it is moved so that it ends where the number begins.
                                if (weekDayTextRect.Right > dayNumberRect.X)
                                    weekDayTextRect.X = dayNumberRect.X - weekDayTextRect.Width;
                                break;
                        }
                        break;
                    case HAlign.Right:
                        weekDayTextRect.X = layoutBounds.Right - weekDayTextRect.Width;
                        switch (appData.TextHAlign)
                        {
                            case HAlign.Left:
                                dayNumberRect.X = layoutBounds.Left;
                                break;
                            case HAlign.Center:
                                // The number is centered on the middle and pulled left to end at
                                // the weekday's left edge if the two overlap.
                                dayNumberRect.X = horizontalCenter - dayNumberRect.Width / 2;
                                if (dayNumberRect.Right > weekDayTextRect.Left)
                                    dayNumberRect.X = weekDayTextRect.Left - dayNumberRect.Width;
                                break;
                            case HAlign.Right:
                                // Both right-aligned: the weekday leaves room for the number,
                                // which then sits flush with the right edge. With layout right 100
                                // and widths 40 and 20, the weekday goes to 40 and the number to
                                // 80.
                                weekDayTextRect.X = layoutBounds.Right - weekDayTextRect.Width - dayNumberRect.Width;
                                //If the day number wants to be right aligned and the
                                //weekday text also wants to be right aligned, then
                                //needle and thread the elements together
                                dayNumberRect.X = weekDayTextRect.Right;
                                break;
                        }
                        break;
                }
            }
            else
                dayNumberRect = layoutBounds;

            if (!weekDayTextRect.Size.IsEmpty)
            {
                // The weekday element is reused from oldElements when one exists and created
                // otherwise; on reuse, Initialize reads the date from the parent again.
                DayOfWeekTextUIElement weekDayElement = DayHeaderUIElement.ExtractElement(oldElements, typeof(DayOfWeekTextUIElement)) as DayOfWeekTextUIElement;

                if (null == weekDayElement)
                    weekDayElement = new DayOfWeekTextUIElement(parentElement, weekDayText, weekDayAppData.TextHAlign, appData.TextVAlign);
                else
                    weekDayElement.Initialize(weekDayText, weekDayAppData.TextHAlign, weekDayAppData.TextVAlign);

                weekDayElement.Rect = weekDayTextRect;
                parentElement.ChildElements.Add(weekDayElement);
            }

            // The day number element is likewise reused or created, and it is always added after
            // the weekday element.
            TextUIElement dayNumElement = DayHeaderUIElement.ExtractElement(oldElements, typeof(TextUIElement)) as TextUIElement;

            if (null == dayNumElement)
                dayNumElement = new TextUIElement(parentElement, day);
            else
                dayNumElement.Text = day;

            dayNumElement.TextHAlign = appData.TextHAlign;
            dayNumElement.TextVAlign = appData.TextVAlign;
            dayNumElement.Rect = dayNumberRect;

            parentElement.ChildElements.Add(dayNumElement);
        }
        #endregion //PositionChildElementsOffice2007DayHeader

        #region InitAppearanceForConstituentActivityElement_Office2007
        /// <summary>
        /// Resolves only the fore color for a small element inside an activity, using
        /// parentElement's Appointment context or, failing that, its Holiday context. Returns
        /// without changes when parentElement is null or does not belong to a schedule control.
        /// </summary>
        internal static void InitAppearanceForConstituentActivityElement_Office2007(UIElement parentElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraScheduleControlBase control = parentElement != null ? parentElement.Control as UltraScheduleControlBase : null;
            if (control == null)
                return;

            // don't bold the text
            appearance.FontData.Bold = DefaultableBoolean.False;
            requestedProps &= ~AppearancePropFlags.FontData;
            // Masks the request down to ForeColor alone. If ForeColor was not requested,
            // requestedProps becomes 0 and nothing more is done.
            requestedProps &= AppearancePropFlags.ForeColor; // only need the forecolor

            if (requestedProps != 0)
            {
                Appointment appointment = parentElement.GetContext(typeof(Appointment)) as Appointment;
                Holiday holiday = parentElement.GetContext(typeof(Holiday)) as Holiday;

                UltraCalendarLook look = control.CalendarLook;

                if (appointment != null)
                {
                    AppearanceData dummyAppearance = new AppearanceData();
                    // The resolve call takes a second appearance argument; a throwaway one is
                    // passed and its contents are not used afterwards.
                    look.ResolveAppointmentAppearance(control.ScheduleControlRole, appointment, ref appearance, ref requestedProps, appointment.Selected, ref dummyAppearance, false);
                }
                else
                {
                    look.ResolveHolidayAppearance(control.ScheduleControlRole, holiday, ref appearance, ref requestedProps, holiday.Selected, false);
                }

                // manually set the fore color if none was resolved
                if (appearance.ForeColor.IsEmpty)
                {
                    Owner owner = parentElement.GetContext(typeof(Owner)) as Owner;
                    Outlook2007ColorSchemeCollection schemes = control.CalendarLook.Outlook2007ColorSchemes;
                    Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;

                    appearance.ForeColor = appointment != null ? scheme.SelectedTimeSlotBackColor : scheme.HolidayBorderColor;
                }
            }

        }
        #endregion //InitAppearanceForConstituentActivityElement_Office2007

    }
}
