/*
 * Computes and caches layout metrics for a timeline control. Initialize hooks the control's font
 * and property events and the change events of its CalendarInfo and CalendarLook. Each change
 * becomes either a Dirty call on the subclass, mostly with DirtyMetricsContext.All, plus a redraw
 * of the control element, or a call to the abstract OnPropertyChanged with rewrapped arguments.
 * Static helpers measure text and header sizes. Instance helpers derive column header widths, the
 * header area height and visible column counts from the primary interval and the resolved column
 * width. Dispose must be called to remove the handlers Initialize added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
    /// <summary>
    /// Subclasses supply TimeSlotAreaWidth, the header resize rectangle, Dirty and
    /// OnPropertyChanged; the virtual owner, label and scroll bar members here default to zero,
    /// empty or fixed values.
    /// </summary>
    internal abstract class TimelineMetricsBase
    {
        /// <summary>
        /// Set once by the constructor; most members read the control, its intervals, its column
        /// width and its border style through it without a null check.
        /// </summary>
        internal ITimelineControl timelineControl;

        #region MeasurementProps

        public static readonly AppearancePropFlags MeasurementProps = (AppearancePropFlags)0x3E000F8;

        #endregion //MeasurementProps

        #region Cached metrics

        #region Administration

        #region ColumnHeaderResizeArea

        #region TimeSlotAreaWidth
        /// <summary>
        /// Width in pixels of the area in which time slot columns are laid out;
        /// GetVisibleColumnCount divides it by the column width to count columns.
        /// </summary>
        public abstract int TimeSlotAreaWidth
        {
            get;
        }
        #endregion //TimeSlotAreaWidth

        #region TimelineColumnHeaderResizeArea
        public abstract Rectangle TimelineColumnHeaderResizeArea
        {
            get;
        }
        #endregion //TimelineColumnHeaderResizeArea

        #endregion //ColumnHeaderResizeArea

        #region ColumnMetricsTable

        #region ColumnMetrics
        /// <summary>
        /// Created on first access through the ColumnMetrics property and then kept; nothing in
        /// this class resets it.
        /// </summary>
        private ColumnMetricsTable columnMetricsTable;

        #region HasColumnMetricsTableBeenCreated
        /// <summary>
        /// Lets callers test for the table without creating it as a side effect, which reading
        /// ColumnMetrics would do.
        /// </summary>
        public bool HasColumnMetricsTableBeenCreated
        {
            get
            {
                return null != this.columnMetricsTable;
            }
        }
        #endregion //HasColumnMetricsTableBeenCreated

        #endregion //ColumnMetrics

        #endregion //ColumnMetricsTable

        #endregion //Administration

        #endregion //Cached metrics

        #region Enums

        #region DirtyMetricsContext

        /// <summary>
        /// Tells Dirty which group of cached metrics to invalidate; this class itself only ever
        /// passes All, and subclasses decide what each value clears.
        /// </summary>
        internal enum DirtyMetricsContext
        {
            None,
            AllOwnerMetrics,
            OwnerHeader,
            OwnerScrollBar,
            ColumnHeader,
            LogicalDay,
            Activity,
            All,
            ColumnMetrics,
            ScrollManagerMetrics,
        }
        #endregion //DirtyMetricsContext

        #endregion //Enums

        #region Constructor

        /// <summary>
        /// Only stores the control; no events are hooked until Initialize runs.
        /// </summary>
        internal TimelineMetricsBase(ITimelineControl timelineControl)
        {
            this.timelineControl = timelineControl;
        }

        #endregion //Constructor

        #region Abstract members

        /// <summary>
        /// Receives both the control's own PropertyChanged events and the CalendarInfo and
        /// CalendarLook changes that the handlers below rewrap.
        /// </summary>
        internal abstract void OnPropertyChanged(object sender, PropertyChangedEventArgs e);

        public abstract void Dirty(DirtyMetricsContext context);

        #endregion //Abstract members

        #region Methods

        /// <summary>
        /// Hooks control-level events plus the change events of the CalendarInfo and CalendarLook
        /// attached right now. Each call adds one more subscription per event, so it must be paired
        /// with exactly one Dispose call.
        /// </summary>
        internal virtual void Initialize()
        {
            UltraScheduleControlBase control = timelineControl.Control;

            control.CalendarInfoAttached += new EventHandler<UltraScheduleControlBase.CalendarInfoAttachedEventArgs>(OnCalendarInfoAttached);

            control.CalendarLookAttached += new EventHandler<UltraScheduleControlBase.CalendarLookAttachedEventArgs>(OnCalendarLookAttached);

            // SSP 7/6/06 BR13830
            // Listen to the Control.FontChanged and redirtify all metrics.
            //
            control.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            control.FontChanged += new EventHandler(this.OnControlFontChanged);

            // If either object is later replaced, OnCalendarInfoAttached or OnCalendarLookAttached
            // moves the subscription to the new one.
            control.CalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(this.OnCalendarInfoChanged);
            control.CalendarLook.CalendarLookChanged += new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);
        }

        /// <summary>
        /// Delegate removal matches on target and method, so the new delegate instances created
        /// here detach the ones Initialize added. The CalendarInfo and CalendarLook handlers are
        /// removed from whichever objects are attached at this moment.
        /// </summary>
        internal virtual void Dispose()
        {
            UltraScheduleControlBase control = timelineControl.Control;

            control.CalendarInfoAttached -= new EventHandler<UltraScheduleControlBase.CalendarInfoAttachedEventArgs>(OnCalendarInfoAttached);

            control.CalendarLookAttached -= new EventHandler<UltraScheduleControlBase.CalendarLookAttachedEventArgs>(OnCalendarLookAttached);

            // SSP 7/6/06 BR13830
            // Listen to the Control.FontChanged and redirtify all metrics.
            //
            control.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
            control.FontChanged -= new EventHandler(this.OnControlFontChanged);

            control.CalendarInfo.CalendarInfoChanged -= new CalendarInfoChangedEventHandler(this.OnCalendarInfoChanged);
            control.CalendarLook.CalendarLookChanged -= new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);
        }

        /// <summary>
        /// A font change affects every measured string, so all metrics are dirtied and the control
        /// element is redrawn.
        /// </summary>
        private void OnControlFontChanged(object sender, EventArgs e)
        {
            this.DirtyAll();
            this.DirtyControlElement(true);
        }

        /// <summary>
        /// Moves the CalendarInfoChanged subscription from the old object to the new one, so
        /// changes keep arriving from whichever CalendarInfo is attached.
        /// </summary>
        private void OnCalendarInfoAttached(object sender,
                                            UltraScheduleControlBase.CalendarInfoAttachedEventArgs
                                                e)
        {
            // Remove the event from the old.
            //
            if (null != e.Old)
                e.Old.CalendarInfoChanged -= new CalendarInfoChangedEventHandler(OnCalendarInfoChanged);

            if (null != e.New)
            {
                // The new object is hooked and all metrics dirtied unless both the control and the
                // new CalendarInfo are disposed or disposing.
                if (!(timelineControl.Control.IsDisposedOrDisposing &&
                      e.New.IsDisposedOrDisposing))
                {
                    e.New.CalendarInfoChanged += new CalendarInfoChangedEventHandler(OnCalendarInfoChanged);
                    DirtyAll();
                }
            }

            // Runs even when the new value is null or was not hooked.
            this.DirtyControlElement(true);
        }

        private void OnCalendarLookAttached(object sender,
                                            UltraScheduleControlBase.CalendarLookAttachedEventArgs
                                                e)
        {
            if (null != e.Old)
                e.Old.CalendarLookChanged -= new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);

            if (null != e.New)
            {
                // Hooking is skipped when either the control or the new look is disposed or
                // disposing.
                if (!(this.timelineControl.Control.IsDisposedOrDisposing ||
                      e.New.IsDisposedOrDisposing))
                {
                    e.New.CalendarLookChanged += new CalendarLookChangedEventHandler(this.OnCalendarLookChanged);
                    DirtyAll();
                }
            }

            // Runs even when the new value is null or was not hooked.
            this.DirtyControlElement(true);
        }

        /// <summary>
        /// Sends a CalendarInfo change down the same OnPropertyChanged path as the control's own
        /// property changes.
        /// </summary>
        private void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
        {
            UltraCalendarInfo calInfo = sender as UltraCalendarInfo;

            // AS 6/29/07 BR23966
            // Apparently the sender calls the Dispose
            // from its finalizer thread!
            //
            if (calInfo.IsDisposedOrDisposing)
                return;

            e.PropChangeInfo.FindTrigger(null);

            // BR18787 
            //
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(e.PropChangeInfo);

            // The original sender is passed on, so the subclass can tell a CalendarInfo change
            // from a control property change.
            this.OnPropertyChanged(sender, args);
        }

        /// <summary>
        /// Same routing as OnCalendarInfoChanged, applied to CalendarLook changes.
        /// </summary>
        private void OnCalendarLookChanged(object sender, CalendarLookChangedEventArgs e)
        {
            UltraCalendarLook calLook = sender as UltraCalendarLook;

            // AS 6/29/07 BR23966
            if (calLook.IsDisposedOrDisposing)
                return;

            e.PropChangeInfo.FindTrigger(null);

            // BR18787 
            //
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(e.PropChangeInfo);

            this.OnPropertyChanged(sender, args);
        }

        public static Size MeasureString(UltraScheduleControlBase control,
                                         string text,
                                         AppearanceData appearanceData,
                                         bool adjustFontData)
        {
            // Measures with no text orientation.
            return MeasureString(control, text, appearanceData, adjustFontData, null);
        }

        public static Size MeasureString(UltraScheduleControlBase control,
                                         string text,
                                         AppearanceData appearanceData,
                                         bool adjustFontData,
                                         TextOrientationInfo textOrientation)
        {
            // Passes 0 as the maximum width, which means no width limit, no StringFormat, and the
            // control's IsPrint state.
            return MeasureString(control, text, appearanceData, adjustFontData, 0, null, textOrientation, control.IsPrint);
        }

        /// <summary>
        /// Builds draw flags from the print state and the rendering mode, creates a font from the
        /// appearance over the control's font, and measures with a Graphics from the control. It
        /// then raises the height to at least the font height, pads printed output and rounds up.
        /// </summary>
        private static Size MeasureString(UltraControlBase control,
                                          string text,
                                          AppearanceData appearanceData,
                                          bool adjustFontData,
                                          int maxWidth,
                                          StringFormat sf,
                                          TextOrientationInfo textOrientation,
                                          bool isPrint)
        {
            // SSP 11/11/03
            //
            GdiDrawStringFlags flags = 0;
            // Flags start empty. Printing adds IsPrinting, and a GDI or GDI+ rendering mode adds
            // its flag; any other mode adds neither.
            if (isPrint)
                flags |= GdiDrawStringFlags.IsPrinting;

            TextRenderingMode textRenderingMode = control.TextRenderingMode;
            if (TextRenderingMode.GDI == textRenderingMode)
                flags |= GdiDrawStringFlags.UseGdi;
            else if (TextRenderingMode.GDIPlus == textRenderingMode)
                flags |= GdiDrawStringFlags.UseGdiPlus;


            // A maxWidth of 0 gives an empty layout rectangle, so the text is not wrapped. Any
            // other value limits the width and leaves the height at 0.
            RectangleF layoutRect = maxWidth == 0 ? RectangleF.Empty : new RectangleF(0, 0, maxWidth, 0);

            Font font;
            bool disposeFont;

            // SSP 3/23/05 BR03007
            // 
            if (adjustFontData)
            {
                // With adjustFontData the appearance's font data is set to bold, underline and
                // italic before CreateFont runs, so the size reflects text with all three styles.
                appearanceData.FontData.Bold = DefaultableBoolean.True;
                appearanceData.FontData.Underline = DefaultableBoolean.True;
                appearanceData.FontData.Italic = DefaultableBoolean.True;
            }

            // Create a font to use to drawing the text
            font = appearanceData.CreateFont(control.Font);
            // Only a font returned by CreateFont is disposed at the end; when it returns null the
            // control's own font is used and left alone.
            disposeFont = (null != font);
            if (null == font)
                font = control.Font;

            SizeF ret = Size.Empty;

            // The Graphics exists only for this one measurement and is disposed by the using
            // block.
            using (Graphics g = control.CreateGraphics())
            {
                DrawStringParameters parameters = new DrawStringParameters(g,
                                                                           text,
                                                                           font,
                                                                           null,
                                                                           layoutRect,
                                                                           sf,
                                                                           flags,
                                                                           textOrientation);

                ret = DrawUtility.MeasureString(ref parameters);
            }

            // SSP 11/11/03
            //
            ret.Height = Math.Max(ret.Height, font.Height);

            // SSP 11/19/03 UWT805
            // Since the string format that will be used for painting the
            // text is the same for both horizontal and vertical alignment
            // too, we need to add some extra space here so that with the 
            // additional white space at the end the text doesn't get 
            // elipsed when measuring again.
            //
            if (isPrint)
            {
                // SSP 3/13/07 BR20398
                // Since text is drawn at a minus 90 degress rotation in tablet
                // PC mode, we need to increase the height instead of the width
                // in that mode. Added below 'if' block.
                //
                bool vertical = null != textOrientation
                    && (90 == textOrientation.Degrees || -90 == textOrientation.Degrees);

                // When printing, 10 pixels are added along the reading direction: to the height
                // for text rotated 90 or -90 degrees, otherwise to the width. For example, a
                // horizontal 57.3 x 13 measurement becomes 67.3 x 13.
                if (vertical)
                    ret.Height += 10;
                else
                    ret.Width += 10;
            }

            // SSP 11/11/03
            //
            if (disposeFont)
                font.Dispose();

            // Each dimension is rounded up, so 67.3 x 13.2 becomes 68 x 14.
            return Size.Ceiling(ret);
        }

        /// <summary>
        /// Computes the size a header needs for the largest of the given strings, plus text
        /// padding, an optional padded image and the borders of the given style.
        /// </summary>
        internal static Size GetHeaderSizeHelper(ITimelineControl control,
                                                               List<string> strings,
                                                               Size textPadding,
                                                               Size imageSize,
                                                               Size imagePadding,
                                                               TextOrientationInfo textOrientation,
                                                               AppearanceData resolvedAppearance,
                                                               UIElementBorderStyle borderStyle)
        {
            // An empty list leaves the text area at 0 x 0, so the result is then just padding,
            // image and borders.
            if (control == null)
                return Size.Empty;

            Size area = Size.Empty;

            foreach (string s in strings)
            {
                // Every string is measured as bold, underlined and italic text. Width and height
                // are maxima taken separately, so they may come from different strings.
                Size size = MeasureString(control.Control, s, resolvedAppearance, true, textOrientation);
                area.Width = Math.Max(area.Width, size.Width);
                area.Height = Math.Max(area.Height, size.Height);
            }

            // Padding applies to both sides: a text area of 80 x 16 with padding 3 x 2 becomes 86
            // x 20.
            area.Width += textPadding.Width * 2;
            area.Height += textPadding.Height * 2;

            Size total = area;

            // Image padding is also doubled. An image that is not centered horizontally adds its
            // width to the text width, while a centered one only counts if it is wider; the same
            // rule applies vertically with Middle.
            if (imageSize.IsEmpty == false)
            {
                // SSP 7/24/07 - NAS 7.2 DayView
                // 
                imageSize.Width += imagePadding.Width * 2;
                imageSize.Height += imagePadding.Height * 2;

                // Example: text area 86 x 20 and a 16 x 16 image with padding 2 x 2, which gives
                // 20 x 20. With a left image alignment and a middle vertical alignment the result
                // is 106 x 20.
                HAlign horizontal = resolvedAppearance.ImageHAlign;
                VAlign vertical = resolvedAppearance.ImageVAlign;

                // if horizontal is Center
                if (horizontal != HAlign.Center)
                {
                    total.Width += imageSize.Width;
                }
                else
                {
                    total.Width = Math.Max(total.Width, imageSize.Width);
                }

                // if the vertical align is center
                if (vertical != VAlign.Middle)
                {
                    total.Height += imageSize.Height;
                }
                else
                {
                    total.Height = Math.Max(total.Height, imageSize.Height);
                }
            }

            // Borders are added last, on each side, after the image sizing.
            UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle);

            total.Width += borders.Left + borders.Right;
            total.Height += borders.Top + borders.Bottom;

            return total;
        }



        #region DirtyAll

        /// <summary>
        /// Used by the font, attachment and application style handlers.
        /// </summary>
        public void DirtyAll()
        {
            this.Dirty(DirtyMetricsContext.All);
        }

        #endregion //DirtyAll

        #region GetControlSize

        /// <summary>
        /// Drops the border widths; the overload below shows how borders are removed.
        /// </summary>
        public Size GetControlSize(bool includeBorders)
        {
            // SSP 8/7/02 UWG1578
            // Added includeBorders parameter.
            //
            UIElementBorderWidths borderWidths;
            return this.GetControlSize(includeBorders, out borderWidths);
        }

        // SSP 8/7/02 UWG1578
        // Added an overload of GetControlSize that takes in the borderWidths as an 
        // out param that receives the border widths.
        //
        public Size GetControlSize(bool includeBorders, out UIElementBorderWidths borderWidths)
        {
            // Border widths always come back through the out parameter, even when includeBorders
            // is true and the size is returned unchanged.
            Size size = timelineControl.Control.Size;
            UIElementBorderStyle borderStyle = timelineControl.BorderStyle;

            // Get the border size and subtract it from the control's size
            borderWidths = DrawUtility.CalculateBorderWidths(borderStyle);

            // SSP 8/7/02 UWG1578
            // If includeBorders param is false, then subtract off the borders.
            if (!includeBorders)
            {
                // Example: a 300 x 200 control whose border is 2 pixels on every side gives 296 x
                // 196.
                size.Width -= borderWidths.Left + borderWidths.Right;
                size.Height -= borderWidths.Top + borderWidths.Bottom;
            }
            return size;
        }

        #endregion

        #region ColumnAreasHeight
        /// <summary>
        /// Adds up the header height of every visible interval from the column metrics table, which
        /// is created on first use. An empty interval collection gives 0.
        /// </summary>
        public int ColumnHeaderAreaHeight
        {
            get
            {
                DateTimeIntervalsCollectionBase dtics = this.timelineControl.VisibleIntervals;

                int height = 0;

                foreach (DateTimeInterval interval in dtics)
                {
                    ColumnMetrics columnMetrics = this.ColumnMetrics[interval];
                    height += columnMetrics.HeaderHeight;
                }

                return height;
            }
        }

        #endregion //ColumnAreasHeight

        #region GetColumnHeaderWidth

        /// <summary>
        /// Scales the resolved column width by the ratio of this interval's span to the primary
        /// interval's span. The primary interval gets the column width unchanged, and null gives 0.
        /// </summary>
        public int GetColumnHeaderWidth(DateTimeInterval interval)
        {
            if (null == interval)
                return 0;

            DateTimeInterval primary = timelineControl.PrimaryInterval;

            bool isPrimaryInterval = interval == primary;
            int columnWidth = this.timelineControl.ColumnWidthResolved;

            if (isPrimaryInterval)
                return columnWidth;

            int primaryIntervalMinutes;
            int thisIntervalMinutes;

            // Get the minutes for the primary interval
            //
            TimeSpan span = primary.NormalSpan;
            // Spans are truncated to whole minutes and raised to at least 1, so a span under one
            // minute never causes a division by zero.
            primaryIntervalMinutes = (int)span.TotalMinutes;


            // use at least 1 minute
            primaryIntervalMinutes = Math.Max(1, primaryIntervalMinutes);

            // Get the minutes for the effected interval
            //
            thisIntervalMinutes = (int)interval.NormalSpan.TotalMinutes;



            // use at least 1 minute
            thisIntervalMinutes = Math.Max(1, thisIntervalMinutes);

            // Example: a column width of 60 for a 30-minute primary interval gives 2 pixels per
            // minute, so a 1440-minute interval gets 2880. The cast truncates the result rather
            // than rounding it.
            double columnScale = (double)columnWidth / primaryIntervalMinutes;
            double thisIntervalTotalWidth = columnScale * thisIntervalMinutes;

            return (int)thisIntervalTotalWidth;
        }
        #endregion //GetColumnHeaderWidth

        #region OwnerHeaderHeight

        /// <summary>
        /// The base value is 0. GetColumnHeaderAreaWidth subtracts it from the width when the label
        /// area is excluded.
        /// </summary>
        public virtual int OwnerHeaderHeight
        {
            get
            {
                return 0;
            }
        }

        #endregion //OwnerHeaderHeight

        #region Number Of Visible Columns

        /// <summary>
        /// These overloads fill in the out values they don't need, and all of them end in the
        /// four-parameter version below.
        /// </summary>
        public int GetVisibleColumnCount()
        {
            int firstColumnOffset = 0;

            return this.GetVisibleColumnCount(TimeSpan.Zero, out firstColumnOffset);
        }


        public int GetVisibleColumnCount(TimeSpan offset)
        {
            int firstColumnOffset = 0;

            return this.GetVisibleColumnCount(offset, out firstColumnOffset);
        }


        public int GetVisibleColumnCount(TimeSpan offset, out int firstColumnOffset)
        {
            int lastColumnRemainder = 0;

            return this.GetVisibleColumnCount(offset, out firstColumnOffset, out lastColumnRemainder);
        }


        public int GetVisibleColumnCount(TimeSpan offset, out int firstColumnOffset, out int lastColumnRemainder)
        {
            double pixelsPerMinute = 0;
            return this.GetVisibleColumnCount(offset, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);
        }


        /// <summary>
        /// Converts the offset into pixels of the first column and counts the columns that at least
        /// partly fit in TimeSlotAreaWidth. It also returns how far the last column runs past the
        /// area and the pixel scale it used.
        /// </summary>
        public int GetVisibleColumnCount(TimeSpan offset,
                                         out int firstColumnOffset,
                                         out int lastColumnRemainder,
                                         out double pixelsPerMinute)
        {
            // The offset is truncated to whole minutes.
            int effectiveOffsetMinutes = (int)offset.TotalMinutes;

            int activityAreaWidth = this.TimeSlotAreaWidth;

            int columnWidth = this.timelineControl.ColumnWidthResolved;

            int primaryMinutes = (int)this.timelineControl.PrimaryInterval.NormalSpan.TotalMinutes;

            // A primary interval shorter than one minute falls back to 1 pixel per minute.
            pixelsPerMinute = primaryMinutes > 0
                ? (double)columnWidth / primaryMinutes
                : 1;

            firstColumnOffset = (int)(effectiveOffsetMinutes * pixelsPerMinute);

            // When the first column is shifted, its visible part (columnWidth minus
            // firstColumnOffset) is removed from the area here, and that column is added back as
            // one extra count below.
            if (firstColumnOffset > 0)
                activityAreaWidth -= columnWidth - firstColumnOffset;

            // Example: area 250, column width 60, a 30-minute primary interval and a 10-minute
            // offset. This gives 2 pixels per minute and an offset of 20, and the area becomes 250
            // - 40 = 210. Then 210 / 60 = 3.5 gives a ceiling of 4 and a floor of 3, the remainder
            // is 30, lastColumnRemainder is 60 - 30 = 30, and the result is 5.
            double columnsDoubled = (double)activityAreaWidth / columnWidth;

            int columnsCeil = (int)Math.Ceiling(columnsDoubled);
            int columnsFloor = (int)Math.Floor(columnsDoubled);

            int columnsFloorWidth = columnsFloor * columnWidth;
            int remainderWidth = activityAreaWidth - columnsFloorWidth;

            // Gives 0 when whole columns fill the area exactly.
            lastColumnRemainder = remainderWidth > 0 ? columnWidth - remainderWidth : 0;

            if (firstColumnOffset > 0)
                columnsCeil++;

            return columnsCeil;
        }


        #endregion //GetVisibleColumnCount

        #region ColumnMetrics

        public ColumnMetricsTable ColumnMetrics
        {
            get
            {
                // The table is built with the timeline control on the first read and reused
                // afterwards, so its entries persist between calls.
                if (this.columnMetricsTable == null)
                    this.columnMetricsTable = new ColumnMetricsTable(this.timelineControl);
                return this.columnMetricsTable;
            }
        }

        #endregion //ColumnMetrics

        #region HasNonVisibleOwners
        public virtual bool HasNonVisibleOwners
        {
            get
            {
                return false;
            }
        }
        #endregion //HasNonVisibleOwners

        #region HasHorizontalScrollBar
        public virtual bool HasHorizontalScrollBar
        {
            get
            {
                return true;
            }
        }
        #endregion //HasHorizontalScrollBar

        #region HasVerticalScrollBar
        public bool HasVerticalScrollBar()
        {
            bool enabled;
            return this.HasVerticalScrollBar(out enabled);
        }

        /// <summary>
        /// The base implementation reports a vertical scroll bar that is present and enabled;
        /// subclasses may override either value.
        /// </summary>
        public virtual bool HasVerticalScrollBar(out bool enabled)
        {
            enabled = true;
            return true;
        }
        #endregion //HasVerticalScrollBar

        #region ColumnScrollBarHeight
        public int ColumnScrollBarHeight
        {
            get
            {
                // Returns 0 when there is no control or HasHorizontalScrollBar is false. Otherwise
                // the height is resolved from the scroll bar look, if one is allocated, and from
                // the component role.
                if (this.timelineControl != null && this.HasHorizontalScrollBar)
                {
                    ScrollBarLook scrollLook = this.timelineControl.CalendarLook.GetScrollBarLookIfAllocated();

                    return ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollLook, this.timelineControl.ComponentRole);
                }

                return 0;
            }
        }
        #endregion //ColumnScrollBarHeight

        #region Owner Area / Scrollbar Width

        #region OwnerScrollBarWidth
        public virtual int OwnerScrollBarWidth
        {
            get
            {
                return 0;
            }
        }
        #endregion //OwnerScrollBarWidth

        #endregion //Owner Area / Scrollbar Width

        #region GetColumnHeaderAreaWidth
        /// <summary>
        /// Starts from the control width inside its borders, subtracts OwnerHeaderHeight unless
        /// includeLabelArea is true, then subtracts OwnerScrollBarWidth. With the base values of 0,
        /// a 296-pixel inner width stays 296.
        /// </summary>
        public int GetColumnHeaderAreaWidth(bool includeLabelArea)
        {
            int width = this.GetControlSize(false).Width;

            if (! includeLabelArea)
                width -= this.OwnerHeaderHeight;

            width -= this.OwnerScrollBarWidth;

            return width;
        }
        #endregion //GetColumnHeaderAreaWidth

        #region LabelAreaSize
        public virtual Size LabelAreaSize
        {
            get
            {
                return Size.Empty;
            }
        }
        #endregion //LabelAreaSize

        #region OnApplicationStyleChanged
        /// <summary>
        /// Dirties every metric and redraws the control element, as a font change does.
        /// </summary>
        internal void OnApplicationStyleChanged()
        {
            this.Dirty(DirtyMetricsContext.All);
            this.DirtyControlElement(true);
        }
        #endregion //OnApplicationStyleChanged   

        #region GetBorderThickness
        /// <summary>
        /// The listed one-pixel styles give 1, None gives 0, and every style not listed gives 2.
        /// </summary>
        public static int GetBorderThickness(UIElementBorderStyle borderStyle)
        {
            switch (borderStyle)
            {
                // SSP 8/7/02 UWG1557
                // These border styles are all drawn one pixel wide.
                //
                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Solid:
                case UIElementBorderStyle.Rounded1:
                case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.WindowsVista:
                // MD 1/10/12 - 12.1 - Cell Styling
                case UIElementBorderStyle.System:
                    return 1;
                case UIElementBorderStyle.None:
                    return 0;
                default:
                    return 2;
            }
        }
        #endregion //GetBorderThickness

        #region DirtyControlElement
        internal void DirtyControlElement(bool invalidate)
        {
            // The invalidate flag is passed to the timeline control unchanged.
            this.timelineControl.DirtyControlElement(invalidate);
        }
        #endregion //DirtyControlElement

        #endregion //Methods
    }
}
