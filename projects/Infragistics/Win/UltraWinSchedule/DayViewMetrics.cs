/*
 * Computes the pixel sizes that lay out a day view (time slot, day header, owner header, all-day
 * event area, column scrollbar and time slot descriptor column) by measuring sample text in
 * resolved fonts, and caches most results in nullable fields until Dirty clears them. Base heights
 * come from font measurement alone. Verify then runs GetHeightsHelper to fit whole time slots into
 * the control height, and stores overrides for the slot height, day header height and all-day area
 * height, which the getters return once set. TimeSlotDescriptorAreaMetrics is created lazily by
 * DayViewMetrics and measures hour and minute label sizes whenever a size is read while its width
 * flag is dirty. The second namespace holds a timeline view helper that refills interval and owner
 * lists on each access, resolves navigation targets through them and locates the horizontal or
 * vertical scrollbar element.
 */
namespace Infragistics.Win.UltraWinSchedule {
    using System;
    using Infragistics.Win;
    
    
    /// <summary>
    /// Each nullable field here is a cache where null means compute again on the next read; Dirty
    /// is the method that resets them to null.
    /// </summary>
    internal class DayViewMetrics {
        
        private UltraDayView dayView;
        
        /// <summary>
        /// Slot height chosen by Verify or raised by the MinimumTimeSlotHeight setter; while null,
        /// TimeSlotHeight falls back to BaseTimeSlotHeight.
        /// </summary>
        private System.Nullable<int> timeSlotHeight = default(System.Nullable<int>);
        
        /// <summary>
        /// Measured from the appointment font and, when shown, the hour label height; cleared by
        /// Dirty with the TimeSlotHeight flag.
        /// </summary>
        private System.Nullable<int> baseTimeSlotHeight = default(System.Nullable<int>);
        
        private System.Nullable<int> baseDayHeaderHeight = default(System.Nullable<int>);
        
        /// <summary>
        /// Day header height chosen by Verify, which adds the layout slack here when all-day events
        /// are not allowed; while null, DayHeaderHeight uses BaseDayHeaderHeight.
        /// </summary>
        private System.Nullable<int> dayHeaderHeight = default(System.Nullable<int>);
        
        /// <summary>
        /// Reused only while ownerHeaderHeightVersion still equals the visible owners' version.
        /// </summary>
        private System.Nullable<int> ownerHeaderHeight = default(System.Nullable<int>);
        
        /// <summary>
        /// Written only by Verify; AllDayEventAreaHeight reads null as 0.
        /// </summary>
        private System.Nullable<int> allDayEventAreaHeight = default(System.Nullable<int>);
        
        private System.Nullable<int> clickToAddIndicatorHeight = default(System.Nullable<int>);
        
        private TimeSlotDescriptorAreaMetrics timeSlotDescriptorAreaMetrics;
        
        /// <summary>
        /// Null until NeedColumnGroupScrollBar evaluates the column scrolling mode; Dirty with
        /// ColumnScrollbarHeight resets it.
        /// </summary>
        private System.Nullable<bool> needColumnGroupScrollbar = default(System.Nullable<bool>);
        
        /// <summary>
        /// Version of VisibleOwners seen at the last owner header measurement; any change in that
        /// version forces a new measurement even when the cached value exists.
        /// </summary>
        private int ownerHeaderHeightVersion;
        
        private int minimumTimeSlotHeight;
        
        private int minimumHeadingAreaHeight;
        
        /// <summary>
        /// True while DayAreaHeight is computing, so a nested read of DayAreaHeight during that
        /// computation returns 0 instead of recursing.
        /// </summary>
        private bool isInDayAreaHeight;
        
        internal DayViewMetrics(UltraDayView dayView) {
            this.dayView = dayView;
        }
        
        internal UltraDayView DayView {
            get {
                return this.dayView;
            }
        }
        
        /// <summary>
        /// Created on first read with a back reference to this object, so descriptor sizes can
        /// reach the day view through it.
        /// </summary>
        internal TimeSlotDescriptorAreaMetrics TimeSlotDescriptorAreaMetrics {
            get {
                if ((this.timeSlotDescriptorAreaMetrics == null)) {
                    this.timeSlotDescriptorAreaMetrics = new TimeSlotDescriptorAreaMetrics(this);
                }
                return this.timeSlotDescriptorAreaMetrics;
            }
        }
        
        internal int BaseTimeSlotHeight {
            get {
                if ((this.baseTimeSlotHeight.HasValue == false)) {
                    // The cache gets a value of 0 before any measuring, so a read of
                    // BaseTimeSlotHeight made during the measurement returns 0 rather than
                    // starting it again.
                    this.baseTimeSlotHeight = 0;
                    // Get Appointment Font name and size
                    float fontSize = Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement.FONT_SIZE;
                    string fontName = string.Empty;
                    // May replace the default name and size; an empty name after this call means
                    // the appointment element's default font name is used.
                    this.dayView.ResolveAppointmentFontProperties(ref fontName, ref fontSize);
                    if ((fontName.Length == 0)) {
                        fontName = Infragistics.Win.UltraWinSchedule.DayView.AppointmentUIElement.FONT_NAME;
                    }
                    // record the font size we used for future reference
                    this.dayView.LastTimeSlotMeasureFontSize = fontSize;
                    // Measure the Appointment Font
                    AppearanceData appData = new AppearanceData();
                    System.Drawing.Size heightListener;
                    // Three attempts in order: the resolved font, then Tahoma at the same size,
                    // then the control font; an exception from creating the font or from measuring
                    // moves to the next attempt.
                    try {
                        System.Drawing.Font appFont = new System.Drawing.Font(fontName, fontSize);
                        heightListener = this.dayView.MeasureString(appData, appFont, "Wy");
                        appFont.Dispose();
                    }
                    catch (Exception ) {
                        try {
                            System.Drawing.Font tahomaFont = new System.Drawing.Font("Tahoma", fontSize);
                            heightListener = this.dayView.MeasureString(appData, tahomaFont, "Wy");
                            tahomaFont.Dispose();
                        }
                        catch (Exception ) {
                            heightListener = this.dayView.MeasureString(appData, this.dayView.Font, "Wy");
                            // Only this last attempt replaces the recorded size, because the text
                            // was measured in the control font rather than at fontSize.
                            this.dayView.LastTimeSlotMeasureFontSize = this.dayView.Font.SizeInPoints;
                        }
                    }
                    bool isOffice2007Style = this.dayView.ViewStyleResolved == ViewStyle.Office2007;
                    // Vertical padding added to the measured text height: the Office 2007 constant
                    // for that style, otherwise 5 pixels.
                    int offset = isOffice2007Style ? ScheduleDrawUtility.OFFICE2007_DAYVIEW_APPOINTMENT_HEIGHT_PADDING : 5;
                    this.baseTimeSlotHeight = heightListener.Height + offset;
                    // Pick the larger of the appointment or the time label to set the minimum height
                    int appointmentHeight = this.baseTimeSlotHeight.Value;
                    // With the descriptor area hidden the appointment-based height stands;
                    // otherwise the hour label must fit within the slots of one descriptor.
                    if ((this.dayView.HideTimeSlotDescriptorArea == false)) {
                        System.Drawing.Size hourSize = this.TimeSlotDescriptorAreaMetrics.HourSize;
                        // Example: hour label 20 px, so 24 with padding; appointment height 10 and
                        // 2 slots per descriptor give 20, and 24 > 20 yields 24 / 2 = 12 px per
                        // slot. Integer division drops any remainder, so an odd total loses one
                        // pixel.
                        if ((hourSize.Height + 4) > (appointmentHeight * this.dayView.TimeSlotsPerDescriptor)) {
                            this.baseTimeSlotHeight = (this.TimeSlotDescriptorAreaMetrics.HourSize.Height + 4) / this.dayView.TimeSlotsPerDescriptor;
                        }
                        else {
                            this.baseTimeSlotHeight = appointmentHeight;
                        }
                    }
                }
                return this.baseTimeSlotHeight.Value;
            }
        }
        
        /// <summary>
        /// Returns the Verify or minimum-driven override when present, else the measured base
        /// height; it never triggers Verify itself.
        /// </summary>
        internal int TimeSlotHeight {
            get {
                if ((this.timeSlotHeight.HasValue == false)) {
                    return this.BaseTimeSlotHeight;
                }
                return this.timeSlotHeight.Value;
            }
        }
        
        internal int OwnerHeaderHeight {
            get {
                // No caching on this path, so showing the owner header later measures it fresh.
                if ((this.dayView.ShowOwnerHeaderResolved == false)) {
                    return 0;
                }
                UltraCalendarInfo info = this.dayView.CalendarInfo;
                // Recompute when nothing is cached or the visible owner collection changed since
                // the last measurement.
                if (((this.ownerHeaderHeight.HasValue == false) 
                            || (this.ownerHeaderHeightVersion != info.VisibleOwners.Version))) {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = (AppearancePropFlags)33554696L;
                    this.dayView.ResolveOwnerHeaderAppearance(null, ref appData, ref flags);
                    int maxHeight = 0;
                    System.Drawing.Image headerImage = appData.Image as System.Drawing.Image;
                    if ((headerImage != null)) {
                        System.Drawing.Size imageSize = headerImage.Size;
                        maxHeight = imageSize.Height;
                    }
                    // Only owners with their own header appearance count; the largest font size
                    // among them is written into appData and the tallest image is kept in
                    // maxHeight.
                    foreach (Owner owner in info.VisibleOwners) {
                        if (owner.HasHeaderAppearance) {
                            if ((owner.HeaderAppearance.FontData.SizeInPoints > appData.FontData.SizeInPoints)) {
                                appData.FontData.SizeInPoints = owner.HeaderAppearance.FontData.SizeInPoints;
                            }
                            headerImage = owner.HeaderAppearance.Image as System.Drawing.Image;
                            if ((headerImage != null)) {
                                System.Drawing.Size imageSize = headerImage.Size;
                                if ((imageSize.Height > maxHeight)) {
                                    maxHeight = headerImage.Size.Height;
                                }
                            }
                        }
                    }
                    // Measures sample text with appData carrying the largest font size; height is
                    // the taller of text and image plus 2 in flat mode or 3 otherwise. Example:
                    // text 15, image 16, not flat gives 16 + 3 = 19.
                    System.Drawing.Size measureListener = this.dayView.MeasureString(appData, null, "Wy");
                    int offset = this.dayView.UseFlatModeResolved ? 2 : 3;
                    this.ownerHeaderHeight = System.Math.Max(maxHeight, measureListener.Height) + offset;
                    this.ownerHeaderHeightVersion = info.VisibleOwners.Version;
                }
                return this.ownerHeaderHeight.Value;
            }
        }
        
        internal int BaseDayHeaderHeight {
            get {
                // Returns 0 without touching the cache when day headers are hidden.
                if ((this.dayView.ShowDayHeader == false)) {
                    return 0;
                   }
                if ((this.baseDayHeaderHeight.HasValue == false)) {
                    // Get Day Header Font name and size
                    float fontSize = Infragistics.Win.UltraWinSchedule.DayView.DayHeaderUIElement.FONT_SIZE;
                    string fontName = string.Empty;
                    this.dayView.ResolveDayHeaderFontProperties(ref fontName, ref fontSize);
                    if ((fontName.Length == 0)) {
                        fontName = Infragistics.Win.UltraWinSchedule.DayView.DayHeaderUIElement.FONT_NAME;
                    }
                    // Measure the Day Header Font
                    System.Drawing.Size measureListener = System.Drawing.Size.Empty;
                    System.Drawing.Font dayHeaderFont = null;
                    // A failed font construction is swallowed; the measurement below then uses the
                    // control font instead.
                    try {
                        dayHeaderFont = new System.Drawing.Font(fontName, fontSize);
                    }
                    catch (Exception ) {
                    }
                    AppearanceData dayData = new AppearanceData();
                    measureListener = (dayHeaderFont != null) ? this.dayView.MeasureString(dayData, dayHeaderFont, "Wy") : this.dayView.MeasureString(dayData, this.dayView.Font, "Wy");
                    // destroy font if we created one
                    if ((dayHeaderFont != null)) {
                        dayHeaderFont.Dispose();
                    }
                    ViewStyle viewStyle = this.dayView.ViewStyleResolved;
                    // Standard style pads the text height by 2 pixels, every other style by 4.
                    // Example: text height 14 in Office 2007 gives 18.
                    int offset = viewStyle == ViewStyle.Standard ? 2 : 4;
                    this.baseDayHeaderHeight = measureListener.Height + offset;
                }
                return this.baseDayHeaderHeight.Value;
            }
        }
        
        /// <summary>
        /// Sum of day header, owner header and all-day event area; the all-day part is 0 until
        /// Verify has run.
        /// </summary>
        internal int HeadingAreaHeight {
            get {
                return (this.DayHeaderHeight 
                            + (this.OwnerHeaderHeight + this.AllDayEventAreaHeight));
            }
        }
        
        internal int DayHeaderHeight {
            get {
                // Returns the Verify override when present, which may include slack beyond the
                // measured base height.
                if ((this.dayHeaderHeight.HasValue == false)) {
                    return this.BaseDayHeaderHeight;
                }
                return this.dayHeaderHeight.Value;
            }
        }
        
        internal int MinimumTimeSlotHeight {
            get {
                return this.minimumTimeSlotHeight;
            }
            set {
                // Setting the same value does nothing, so no caches are dirtied.
                if ((this.minimumTimeSlotHeight == value)) {
                    return;
                }
                this.minimumTimeSlotHeight = value;
                bool needsDirtying = true;
                // A null timeSlotHeight compares false here, so with no override yet the else
                // branch sees no value and skips dirtying.
                if ((this.timeSlotHeight < value)) {
                    this.timeSlotHeight = value;
                }
                else {
                    if ((this.timeSlotHeight.HasValue && (value < this.timeSlotHeight.Value))) {
                        // The current height already exceeds the new minimum; the stored value is
                        // kept but dirtying still happens below.
                        this.timeSlotHeight = this.timeSlotHeight.Value;
                    }
                    else {
                        needsDirtying = false;
                    }
                }
                // If we didn't update the timeSlotHeight then there's no need
                // to do what follows.
                if (needsDirtying) {
                    // Only when a slot height override exists: flags the descriptor area height
                    // and clears the day header override, so DayHeaderHeight reverts to the base
                    // height.
                    this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
                    this.dayHeaderHeight = default(System.Nullable<int>);
                }
            }
        }
        
        internal int MinimumHeadingAreaHeight {
            get {
                return this.minimumHeadingAreaHeight;
            }
            set {
                // Unlike MinimumTimeSlotHeight, this setter always dirties, even when the value is
                // unchanged.
                this.minimumHeadingAreaHeight = value;
                this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
                this.baseDayHeaderHeight = default(System.Nullable<int>);
                // The control's root element may not exist yet, in which case only the metric
                // caches are reset.
                Infragistics.Win.UIElement element = this.dayView.UIElement;
                if ((element != null)) {
                    element.DirtyChildElements(false);
                }
            }
        }
        
        internal bool NeedColumnGroupScrollBar {
            get {
                // A cached answer returns early, so the descriptor height flag below is set only
                // when the answer is recomputed.
                if (this.needColumnGroupScrollbar.HasValue) {
                    return this.needColumnGroupScrollbar.Value;
                }
                switch (this.dayView.ColumnScrollingResolved) {
                    // None falls through to GroupScrollButtonsOnly, so neither mode ever shows the
                    // scrollbar.
                    case DayViewColumnScrolling.None:
                        
                    case DayViewColumnScrolling.GroupScrollButtonsOnly:
                        this.needColumnGroupScrollbar = false;
                        break;
                    case DayViewColumnScrolling.ColumnsAcrossGroups:
                        // Needed when fewer columns are in view than exist in total across all
                        // groups.
                        this.needColumnGroupScrollbar = (this.dayView.InViewColumnCount < this.dayView.LogicalColumnCount);
                        break;
                    case DayViewColumnScrolling.GroupScrollbarOnly:
                        this.needColumnGroupScrollbar = (this.dayView.InViewGroupCount < this.dayView.LogicalGroupCount);
                        break;
                    case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
                        
                    case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
                        // Both remaining modes compare columns per group. Example: 12 logical
                        // columns in 3 groups is 4 per group; 6 columns in view over 2 groups is 3
                        // per group, and 3 < 4 means the scrollbar is needed. A group count of 0
                        // yields 0 for that side.
                        int logicalGroupCount = this.dayView.LogicalGroupCount;
                        int inViewGroupCount = this.dayView.InViewGroupCount;
                        int logicalCountInOneGroup = logicalGroupCount > 0 ? this.dayView.LogicalColumnCount / logicalGroupCount : 0;
                        int inViewCountInOneGroup = inViewGroupCount > 0 ? this.dayView.InViewColumnCount / inViewGroupCount : 0;
                        this.needColumnGroupScrollbar = inViewCountInOneGroup < logicalCountInOneGroup;
                        break;
                }
                // Anytime this metric is recalculated, the cached time slot descriptor area height
                // may no longer be valid, so it is dirtied right away.
                this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
                // Every mode listed above assigns the cache before this cast.
                return (bool)this.needColumnGroupScrollbar;
            }
        }
        
        internal bool NeedTimeSlotScrollBar {
            get {
                // With the scrollbar turned off the answer is false regardless of how many slots
                // overflow.
                if ((this.dayView.ScrollbarVisible == false)) {
                    return false;
                }
                return (this.dayView.TotalVisibleTimeSlots < this.dayView.TotalTimeSlots);
            }
        }
        
        internal int ControlHeightMinusBorders {
            get {
                // Border widths depend on the resolved border style, so each read recomputes them
                // rather than caching.
                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.dayView.BorderStyleResolved);
                return this.dayView.Height - (borderWidths.Top + borderWidths.Bottom);
            }
        }
        
        internal int ControlWidthMinusBorders {
            get {
                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.dayView.BorderStyleResolved);
                return this.dayView.Width - (borderWidths.Left + borderWidths.Right);
            }
        }
        
        internal int ColumnGroupScrollBarHeight {
            get {
                if ((this.NeedColumnGroupScrollBar == false)) {
                    return 0;
                }
                // Uses the calendar look's scrollbar look only when one exists; otherwise a null
                // look is passed and the height is resolved from the component role alone.
                Infragistics.Win.UltraWinScrollBar.ScrollBarLook officeLook = (this.dayView.HasCalendarLook ? this.dayView.CalendarLook.GetScrollBarLookIfAllocated() : null);
                return Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved(officeLook, this.dayView.ComponentRole);
            }
        }
        
        internal int AllDayEventAreaHeight {
            get {
                // Stays 0 until Verify stores a computed height; Dirty resets it back to 0.
                int height = (this.allDayEventAreaHeight.HasValue ? this.allDayEventAreaHeight.Value : 0);
                return height;
            }
        }
        
        /// <summary>
        /// Example: control 600 px inside borders, heading area 100 (including the all-day area),
        /// scrollbar 17, Office 2007 borders 1 and 1 give 600 - 100 - 17 - 2 = 481.
        /// </summary>
        internal int TimeSlotAreaHeight {
            get {
                // The all-day area height is subtracted as part of HeadingAreaHeight.
                int height = this.ControlHeightMinusBorders - this.HeadingAreaHeight - this.ColumnGroupScrollBarHeight - this.DayAreaBorderHeights[0] - this.DayAreaBorderHeights[1];
                return height;
            }
        }
        
        internal int[] AllDayEventAreaBorderHeights {
            get {
                // Office 2007 reserves one pixel in the second entry; other styles reserve none. A
                // new array is built on each read, so callers may not share it.
                int[] borderHeights = this.dayView.ViewStyleResolved == ViewStyle.Office2007 ?
                    new int[] { 0, 1 } :
                    // office 2003
                    new int[] { 0, 0 };
                return borderHeights;
            }
        }
        
        /// <summary>
        /// Padding applied to all-day event area (only used by office 2007 style).
        /// </summary>
        internal int AllDayEventAreaPadding {
            get {
                // Returns the all-day vertical padding for Office 2007 and 0 for other styles.
                return this.dayView.ViewStyleResolved != ViewStyle.Office2007 ? 0 : AllDayEventManager.ALL_DAY_EVENT_VERTICAL_PADDING;
            }
        }
        
        internal int DayAreaHeight {
            get {
                // Guard against reentry: a read that arrives while this one is running gets 0.
                if (!this.isInDayAreaHeight) {
                    this.isInDayAreaHeight = true;
                    try {
                        // Unlike TimeSlotAreaHeight, the day area borders are not subtracted here.
                        int height = (this.ControlHeightMinusBorders - this.HeadingAreaHeight - this.ColumnGroupScrollBarHeight);
                        return height;
                    }
                    finally {
                        this.isInDayAreaHeight = false;
                    }
                }
                return 0;
            }
        }
        
        internal int DayAreaWidth {
            get {
                // Subtracts the vertical scrollbar width and the descriptor container, which is
                // doubled when a second time zone is shown.
                return (this.ControlWidthMinusBorders - this.dayView.ScrollBarWidth - this.TimeSlotDescriptorAreaMetrics.ContainerWidth);
            }
        }
        
        internal int HeadingAreaWidth {
            get {
                // The heading spans exactly the columns of the day area, so it shares that width.
                return (this.DayAreaWidth);
            }
        }
        
        internal int[] DayAreaBorderHeights {
            get {
                // Office 2007 has a one-pixel border in both entries; other styles have none. A
                // new array is built per read.
                int[] borderHeights = this.dayView.ViewStyleResolved == ViewStyle.Office2007 ?
                    new int[] { 1, 1 } :
                    // office 2003
                    new int[] { 0, 0 };
                return borderHeights;
            }
        }
        
        /// <summary>
        /// Calculated click to add indicator height with padding.
        /// </summary>
        internal int ClickToAddIndicatorHeightWithPadding {
            get {
                // Zero means the indicator is hidden, and then no padding is added either.
                int height = this.ClickToAddIndicatorHeight;
                if ((height > 0)) {
                    // when the indicator is visible we need to add a pad above and below
                    height = height + AllDayEventManager.ALL_DAY_EVENT_VERTICAL_PADDING;
                }
                return height;
            }
        }
        
        internal int ClickToAddIndicatorHeight {
            get {
                // A hidden indicator returns 0 without using or filling the cache.
                if ((this.dayView.ShowClickToAddIndicatorResolved == false)) {
                    return 0;
                }
                if ((this.clickToAddIndicatorHeight.HasValue == false)) {
                    // Assigned 0 before measuring, so a nested read during measurement gets 0.
                    this.clickToAddIndicatorHeight = 0;
                    AppearanceData dummyAppData = new AppearanceData();
                    AppearancePropFlags dummyAppFlags = (AppearancePropFlags)65011720L;
                    // Measure the AllDayEvent Font
                    System.Drawing.Font allDayEventFont = null;
                    try {
                        // Uses the all-day event element's fixed font name and size; on failure
                        // the control font is used below.
                        allDayEventFont = new System.Drawing.Font(Infragistics.Win.UltraWinSchedule.DayView.AllDayEventUIElement.FONT_NAME, Infragistics.Win.UltraWinSchedule.DayView.AllDayEventUIElement.FONT_SIZE);
                    }
                    catch (Exception ) {
                    }
                    // The resolved appearance is passed to the measurement together with the font,
                    // and the sample text contains both a wide letter and a descender.
                    this.dayView.ResolveClickToAddIndicatorAppearance(ref dummyAppData, ref dummyAppFlags, null, true);
                    bool isOffice2007Style = this.dayView.ViewStyleResolved == ViewStyle.Office2007;
                    // "W" is the widest character that can be in the indicator text and "j" has a descender,
                    // so measuring both gives the height we need.
                    System.Drawing.Size heightListener = (allDayEventFont != null) ? this.dayView.MeasureString(dummyAppData, allDayEventFont, "Wj") : this.dayView.MeasureString(dummyAppData, this.dayView.Font, "Wj");
                    // Office 2007 adds its own padding constant; other styles add the all-day
                    // vertical padding.
                    heightListener.Height += isOffice2007Style ? ScheduleDrawUtility.OFFICE2007_DAYVIEW_ALLDAYEVENT_HEIGHT_PADDING : AllDayEventManager.ALL_DAY_EVENT_VERTICAL_PADDING;
                    this.clickToAddIndicatorHeight = heightListener.Height;
                    // destroy font if we created one
                    if ((allDayEventFont != null)) {
                        allDayEventFont.Dispose();
                    }
                }
                return this.clickToAddIndicatorHeight.Value;
            }
        }
        
        internal int AllDayEventAreaScrollAreaHeight {
            get {
                // Space for the indicator is reserved only while no appointment is being added
                // through it.
                return this.GetAllDayEventAreaScrollAreaHeight(this.dayView.clickToAddAppointment == null);
            }
        }
        
        internal int GetAllDayEventAreaScrollAreaHeight(bool reserveSpaceForClickToAddIndicator) {
            int height = this.AllDayEventAreaHeight;
            // A zero or negative area height yields 0 before any subtraction.
            if ((height <= 0)) {
                return 0;
            }
            if (reserveSpaceForClickToAddIndicator) {
                height -= this.ClickToAddIndicatorHeightWithPadding;
            }
            return height;
        }
        
        /// <summary>
        /// Verifies the time slot height matches the area we have to display the time slot areas.
        /// </summary>
        internal void Verify() {
            // we pass in the control height minus the outer borders
            int heightMinusBorders = this.ControlHeightMinusBorders;
            int timeSlotHeight = 0;
            int timeSlotAreaHeight = 0;
            int dayHeaderHeight = 0;
            int ownerHeaderHeight = 0;
            int allDayEventAreaHeight = 0;
            int columnGroupScrollBarHeight = 0;
            int dayAreaBorderHeight = 0;
            // The control height inside the borders is split among all areas; only three of the
            // outputs are kept.
            this.GetHeightsHelper(heightMinusBorders, out timeSlotHeight, out timeSlotAreaHeight, out dayHeaderHeight, out ownerHeaderHeight, out allDayEventAreaHeight, out columnGroupScrollBarHeight, out dayAreaBorderHeight);
            // we already know all of the heading areas heights and since we also verify
            // the all day event area height calculations we only need to update the time
            // slot height and the day header height when we determined there was slack
            this.timeSlotHeight = timeSlotHeight;
            // These three overrides now feed TimeSlotHeight, AllDayEventAreaHeight and
            // DayHeaderHeight, and thus HeadingAreaHeight and TimeSlotAreaHeight.
            this.allDayEventAreaHeight = allDayEventAreaHeight;
            this.dayHeaderHeight = dayHeaderHeight;
        }
        
        private void GetHeightsHelper(int controlHeight, out int timeSlotHeight, out int timeSlotAreaHeight, out int dayHeaderHeight, out int ownerHeaderHeight, out int allDayEventAreaHeight, out int columnScrollbarHeight, out int dayAreaBorderHeight) {
            // Every out parameter starts at 0 before any is computed.
            timeSlotAreaHeight = dayHeaderHeight = ownerHeaderHeight = allDayEventAreaHeight = columnScrollbarHeight = dayAreaBorderHeight = 0;
            // set the starting point based on the metrics we need to initialize
            columnScrollbarHeight = this.ColumnGroupScrollBarHeight;
            dayHeaderHeight = this.BaseDayHeaderHeight;
            ownerHeaderHeight = this.OwnerHeaderHeight;
            // Both border entries are summed, so Office 2007 gives 2 and other styles 0.
            dayAreaBorderHeight = this.DayAreaBorderHeights[0] + this.DayAreaBorderHeights[1];
            // get a default time slot height
            timeSlotHeight = this.BaseTimeSlotHeight;
            // now that we know some of the non-all-day-event-area heights
            // get an initial time slot height and an initial all-day-event area height
            AllDayEventManager manager = this.dayView.AllDayEventManager;
            UltraCalendarInfo info = this.dayView.CalendarInfo;
            bool allowAllDayEvents = info.AllowAllDayEvents;
            if (allowAllDayEvents) {
                // Reading the padded indicator height fills its cache before the area height is
                // computed; the local value itself is not used.
                if (this.dayView.clickToAddAppointment == null) {
                    // make sure the click to add indicator height is calculated
                    int reservedClickToAddIndicatorHeight = this.ClickToAddIndicatorHeightWithPadding;
                }
                // The all-day area height depends on the slot height, header heights and
                // scrollbar, so those are computed first.
                allDayEventAreaHeight = this.GetAllDayEventAreaHeight(controlHeight, timeSlotHeight, dayHeaderHeight, ownerHeaderHeight, columnScrollbarHeight, manager.HasScrollBarOrScrollButtons, manager.MaxHeight, this.dayView.MinimumVisibleTimeSlots, manager.Rows);
            }
            else {
                allDayEventAreaHeight = 0;
            }
            // Example: 600 px control, day header 20, owner header 0, all-day area 60, scrollbar
            // 17, borders 2 leave 600 - 20 - 0 - 60 - 17 - 2 = 501 for time slots.
            int heightMinusExcludedAreas = controlHeight - dayHeaderHeight - ownerHeaderHeight - allDayEventAreaHeight - columnScrollbarHeight - dayAreaBorderHeight;
            // set the time slot height and get the slack based on what we have to show time slots
            int slack = 0;
            // Returns in slack the leftover pixels below a whole number of slots. Example: 48
            // slots at 10 px in 500 px gives 500 - 480 = 20 spare, 20 / 48 = 0, so each slot stays
            // at 10 px; the slack is 20 mod 48 = 20.
            VerifyTimeSlotHeight(this.dayView.TotalTimeSlots, heightMinusExcludedAreas, ref timeSlotHeight, out slack);
            // add any leftover slack to the all-day event area when all-day events
            // are allowed; otherwise, the day header takes the slack
            if (allowAllDayEvents)
                allDayEventAreaHeight += slack;
            else
                dayHeaderHeight += slack;
        }
        
        /// <summary>
        /// Grows the slot height only by the whole pixels of spare space per slot and
        /// never shrinks it. When every slot already fits, slack is the remainder of the spare
        /// space divided by the slot count. When the slots overflow, slack is the available
        /// height modulo the slot height, so the visible area ends on a slot boundary.
        /// </summary>
        static private void VerifyTimeSlotHeight(int totalTimeSlots, int availableToTimeSlotArea, ref int timeSlotHeight, out int slack) {
            // Slack is reset before either branch, so a caller always gets a defined value.
            slack = 0;
            int totalHeight = totalTimeSlots * timeSlotHeight;
            int remainder = 0;
            // When the slots exactly fill the space the else branch runs; with 48 slots at 10 px
            // in 480 px the remainder is 0.
            if ((totalHeight < availableToTimeSlotArea)) {
                // divide up the slack
                int avail = availableToTimeSlotArea - totalHeight;
                // DivRem gives how many whole extra pixels per slot the spare space allows.
                // Example: 48 slots at 10 px in 520 px gives 40 spare, so 0 extra pixels per slot
                // and a remainder of 40.
                int toAdd = System.Math.DivRem(avail, totalTimeSlots, out remainder);
                // if at least some of the time slots can get another pixel, add it
                if ((toAdd > 0)) {
                    // A result of 0 leaves the height unchanged; all spare pixels then come back
                    // through slack.
                    timeSlotHeight = timeSlotHeight + toAdd;
                }
            }
            else {
                // Example: 48 slots at 12 px need 576 in 500 px; 500 mod 12 = 8, so 8 px of slack
                // and the slot height stays 12.
                System.Math.DivRem(availableToTimeSlotArea, timeSlotHeight, out remainder);
            }
            slack = remainder;
        }
        
        /// <summary>
        /// Computes the all-day event area height from its rows, bounded by a maximum, kept large
        /// enough for a minimum number of visible slots, and adjusted so the remaining time slot
        /// space is a whole number of slots.
        /// </summary>
        private int GetAllDayEventAreaHeight(int controlHeight, int timeSlotHeight, int dayHeaderHeight, int ownerHeaderHeight, int columnGroupScrollBarHeight, bool hasScrollBarOrScrollButtons, int maxHeight, int minimumVisibleTimeSlots, AllDayEventRow[] rows) {
            // if the property is not allowed, there is no height needed
            if ((this.dayView.CalendarInfo.AllowAllDayEvents == false)) {
                // Callers may pass this without checking the setting, so the check is repeated
                // here.
                return 0;
            }
            // the top edge of the all-day event area is the heading area bottom
            int yOffsetTop = dayHeaderHeight + ownerHeaderHeight;
            // the padding we need for the all day event highlights etc.
            int borderPadding = this.AllDayEventAreaBorderHeights[0] + this.AllDayEventAreaBorderHeights[1] + this.AllDayEventAreaPadding;
            // Day area borders are taken from the available height separately from the all-day
            // area's own borders.
            int borderHeight = this.DayAreaBorderHeights[0] + this.DayAreaBorderHeights[1];
            // reserve space for the click to add indicator when the all-day event area scrolls
            // or when no appointment is being added through the indicator
            int clickToAddIndicatorHeight = hasScrollBarOrScrollButtons
                ? this.ClickToAddIndicatorHeightWithPadding
                : this.dayView.clickToAddAppointment != null
                    ? 0
                    : this.ClickToAddIndicatorHeightWithPadding;
            // how much room is available to us as we'd be willing to give it
            int availableRemainingHeight = controlHeight - yOffsetTop - borderHeight - columnGroupScrollBarHeight;
            // how much we want to be willing for it to take up (half the height)
            // if we need scrolling
            int halfOrTotalRemainingHeight = (hasScrollBarOrScrollButtons) ? availableRemainingHeight / 2 : availableRemainingHeight;
            // A maxHeight of 0 or less means none was set, so the limit becomes half the available
            // space when scrolling is possible, else all of it. Example: 558 px available with
            // scrolling gives a limit of 279.
            bool maxHeightSet = maxHeight > 0;
            if ((maxHeightSet == false)) {
                maxHeight = halfOrTotalRemainingHeight;
            }
            int height = 0;
            // With no rows the area still takes its default height, and indicator space and
            // borders are not added.
            if ((rows.Length == 0)) {
                height = UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT;
            }
            else {
                // begin with the vertical padding since we do that after the close and before the border
                height = AllDayEventManager.ALL_DAY_EVENT_VERTICAL_PADDING;
                // calculate the total row heights
                foreach (AllDayEventRow row in rows) {
                    // Rows with no height yet add nothing; the loop stops once the total passes
                    // the limit, since the Min below clips it anyway.
                    int rowHeight = row.Height;
                    if ((rowHeight > 0)) {
                        height += rowHeight;
                    }
                    // stop checking rows once we've reached our maximum so we 
                    // don't unnecessarily take time measuring rows that are out
                    // of view
                    if ((maxHeight > 0) && height > maxHeight)
                        break;
                }
                // Borders, style padding and any indicator space are added after the rows.
                height += borderPadding + clickToAddIndicatorHeight;
                // Default height first, then the limit, so a limit below the default still wins.
                height = System.Math.Max(UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT, height);
                height = System.Math.Min(height, maxHeight);
            }
            int slack = 0;
            // Space left for time slots after the all-day area takes its height.
            int remainingHeight = availableRemainingHeight - height;
            // if no maximum was set, make sure the time slot area can still show
            // the minimum number of visible time slots
            if ((maxHeightSet == false) && minimumVisibleTimeSlots > 0) {
                // Example: 300 px all-day area leaves 258; 30 minimum slots at 10 px need 300, so
                // 42 px move from the area to the slots, leaving a 258 px area.
                int visibleHeight = minimumVisibleTimeSlots * timeSlotHeight;
                if (visibleHeight > remainingHeight) {
                    int neededHeight = visibleHeight - remainingHeight;
                    remainingHeight += neededHeight;
                    height -= neededHeight;
                    // If shrinking went below the default height, the area returns to the default
                    // and the slots give back the difference.
                    if (height < UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT) {
                        neededHeight = UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT - height;
                        remainingHeight -= neededHeight;
                        height += neededHeight;
                    }
                }
            }
            int remainder = 0;
            // Adds the part of the remaining height that does not fill a whole slot to the all-day
            // area. Example: 305 px remaining with 10 px slots gives remainder 5, so the area
            // grows by 5 and 300 px stay for slots.
            System.Math.DivRem(remainingHeight, timeSlotHeight, out remainder);
            height = height + remainder;
            return height;
        }

        /// <summary>
        /// Used to notify the metrics that something has changed which could affect the metrics.
        /// </summary>
        /// <param name="metric">The metric to be dirtied.</param>
        internal void Dirty(DayViewMetric metric) {
            // Several flags can be combined in one call; each block below runs for each bit
            // present.
            if (IsBitFlagSet(DayViewMetric.Resize, metric)) {
                this.DayView.ResetTimeSlotScrollbarMetrics();
                this.DayView.ResetColumnGroupScrollbarMetrics();
            }

            if (IsBitFlagSet(DayViewMetric.TimeSlotHeight, metric)) {
                // Each height cache cleared here also dirties TimeSlotAreaHeight through a
                // recursive call with that single flag.
                this.baseTimeSlotHeight = null;
                this.Dirty(DayViewMetric.TimeSlotAreaHeight);
            }

            if (IsBitFlagSet(DayViewMetric.DayHeaderHeight, metric)) {
                this.baseDayHeaderHeight = null;
                this.Dirty(DayViewMetric.TimeSlotAreaHeight);
            }

            if (IsBitFlagSet(DayViewMetric.OwnerHeaderHeight, metric)) {
                this.ownerHeaderHeight = null;
                this.Dirty(DayViewMetric.TimeSlotAreaHeight);
            }

            if (IsBitFlagSet(DayViewMetric.ColumnScrollbarHeight, metric)) {
                this.needColumnGroupScrollbar = null;
                this.Dirty(DayViewMetric.TimeSlotAreaHeight);
            }

            if (IsBitFlagSet(DayViewMetric.TimeSlotDescriptorAreaHeight, metric)) {
                this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
            }

            if (IsBitFlagSet(DayViewMetric.TimeSlotDescriptorAreaWidth, metric)) {
                this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
            }

            // Matches if either flag is present; clears all three Verify overrides so the getters
            // fall back until Verify runs again.
            if (IsBitFlagSet(DayViewMetric.AllDayEventAreaHeight | DayViewMetric.DayHeaderHeight, metric)) {
                this.dayHeaderHeight = null;
                this.timeSlotHeight = null;

                this.allDayEventAreaHeight = null;

                // The all-day event manager may be null, so its scroll metrics are dirtied only
                // when it exists.
                if (this.DayView.AllDayEventManager != null)
                    this.DayView.AllDayEventManager.DirtyScrollMetrics();
            }
        }

        /// <summary>
        /// True when any bit of value is set in flags, which lets a combined mask match on any of
        /// its flags.
        /// </summary>
        static bool IsBitFlagSet(DayViewMetric value, DayViewMetric flags) {
            return ((flags & value) != 0);
        }
    }
    
    /// <summary>
    /// Hour, minute and total widths are computed together on first read after widthDirty is set,
    /// and kept until it is set again.
    /// </summary>
    internal class TimeSlotDescriptorAreaMetrics {
        
        private DayViewMetrics metrics;
        
        private System.Drawing.Size hourSize;
        
        private System.Drawing.Size minuteSize;
        
        private int width;
        
        private int shortDividerLineLength;
        
        /// <summary>
        /// Stored here and returned by HeightDirty; nothing in this class reads it to decide
        /// whether to recompute.
        /// </summary>
        private bool heightDirty = true;
        
        private bool widthDirty = true;
        
        internal TimeSlotDescriptorAreaMetrics(DayViewMetrics metrics) {
            this.metrics = metrics;
        }
        
        private void VerifyWidth() {
            if (this.widthDirty) {
                UltraDayView div = this.DayView;
                // A hidden descriptor area has zero width; hour and minute sizes keep whatever
                // they held before.
                if (div.HideTimeSlotDescriptorArea) {
                    this.width = 0;
                    this.widthDirty = false;
                    return;
                }
                // The cached graphics object is released near the end, before the created fonts
                // are disposed.
                System.Drawing.Graphics graphics = div.GetCachedGraphics();
                System.Globalization.DateTimeFormatInfo timeInfo = new System.Globalization.DateTimeFormatInfo();
                // Get Hour Font
                AppearanceData hourAppData = new AppearanceData();
                AppearancePropFlags hourPropFlags = (AppearancePropFlags)137438953471L;
                div.ResolveHourElementAppearance(ref hourAppData, ref hourPropFlags);
                // The appearance may yield no font; then the control font is used and must not be
                // disposed here.
                System.Drawing.Font hourFont = hourAppData.CreateFont(div.Font);
                bool removeHourFont = true;
                if ((hourFont == null)) {
                    // Unable to create font.  Use the control's font instead
                    removeHourFont = false;
                    hourFont = div.Font;
                }
                // Hour size comes from sample text in the hour font.
                this.hourSize = div.MeasureStringF(graphics, "12W", hourFont).ToSize();
                
                // Get Minute Font
                AppearanceData minuteAppData = new AppearanceData();
                AppearancePropFlags minutePropFlags = (AppearancePropFlags)137438953471L;
                div.ResolveMinuteElementAppearance(ref minuteAppData, ref minutePropFlags);
                System.Drawing.Font minuteFont = minuteAppData.CreateFont(div.Font);
                bool removeMinuteFont = true;
                if ((minuteFont == null)) {
                    // Unable to create font.  Use the control's font instead
                    removeMinuteFont = false;
                    minuteFont = div.Font;
                }
                // AM and PM designators come from the current culture, so the width changes with
                // the culture in effect.
                string amDesignator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator;
                string pmDesignator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator;
                System.Drawing.Size zeroSize = div.MeasureString(graphics, "00", minuteFont);
                System.Drawing.Size amSize = div.MeasureString(graphics, amDesignator, minuteFont);
                System.Drawing.Size pmSize = div.MeasureString(graphics, pmDesignator, minuteFont);

                // Minute size takes the largest width and height among "00" and the two
                // designators, so any of them fits.
                int minuteWidth = System.Math.Max(zeroSize.Width, System.Math.Max(amSize.Width, pmSize.Width));
                int minuteHeight = System.Math.Max(zeroSize.Height, System.Math.Max(amSize.Height, pmSize.Height));

                this.minuteSize = new System.Drawing.Size(minuteWidth, minuteHeight);
                
                this.shortDividerLineLength = minuteSize.Width + DIVIDER_LINE_EDGE_PADDING;
                // Example: hour width 30, minute width 20 gives a short divider of 25 and 5 + 30 +
                // 25 + 5 = 65, then 65 - 8 = 57, or 65 - 25 = 40 with the large hour font.
                this.width = DividerLineEdgePadding + hourSize.Width + shortDividerLineLength + DividerLineEdgePadding;
                if (div.UseLargeFontOnHourElement) {
                    this.width -= 25;
                }
                else {
                    this.width -= 8;
                }
                
                div.ReleaseCachedGraphics(graphics);
                
                // destroy font if we created one
                if (removeHourFont) {
                    hourFont.Dispose();
                }
                // destroy font if we created one
                if (removeMinuteFont) {
                    minuteFont.Dispose();
                }
                // Cleared only after all sizes are stored, so a read during computation would
                // measure again.
                this.widthDirty = false;
            }
        }
        
        private UltraDayView DayView {
            get {
                return this.metrics.DayView;
            }
        }

        internal static readonly int DIVIDER_LINE_EDGE_PADDING = 5;
        
        internal int DividerLineEdgePadding {
            get {
                return TimeSlotDescriptorAreaMetrics.DIVIDER_LINE_EDGE_PADDING;
            }
        }
        
        internal int Height {
            get {
                // Reads DayAreaHeight from the day view's Metrics object instead of caching a
                // height of its own.
                return this.DayView.Metrics.DayAreaHeight;
            }
        }
        
        /// <summary>
        /// Set by DayViewMetrics whenever slot, heading or scrollbar metrics change.
        /// </summary>
        internal bool HeightDirty {
            get {
                return this.heightDirty;
            }
            set {
                this.heightDirty = value;
            }
        }
        
        internal System.Drawing.Size HourSize {
            get {
                // Each size getter runs VerifyWidth first, so reading any of them may trigger the
                // full measurement.
                this.VerifyWidth();
                return this.hourSize;
            }
        }
        
        internal System.Drawing.Size MinuteSize {
            get {
                this.VerifyWidth();
                return this.minuteSize;
            }
        }
        
        internal int ShortDividerLineLength {
            get {
                this.VerifyWidth();
                return this.shortDividerLineLength;
            }
        }
        
        internal int Width {
            get {
                this.VerifyWidth();
                return this.width;
            }
        }
        
        internal int ContainerWidth {
            get {
                // Two descriptor columns are shown when an additional time zone is visible,
                // doubling the width.
                return (this.DayView.AdditionalTimeZoneVisible ? this.Width * 2 : this.Width);
            }
        }
        
        internal bool WidthDirty {
            get {
                return this.widthDirty;
            }
            set {
                this.widthDirty = value;
            }
        }
        
        internal int VerticalOffset {
            get {
                // Office 2007 draws with no offset; other styles shift up by one pixel.
                return (this.DayView.ViewStyleResolved == ViewStyle.Office2007) ? 0 : -1;
            }
        }
    }
}
namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508 {
    using System;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win.UltraWinScrollBar;
    
    
    /// <summary>
    /// Provides accessibility navigation for a timeline view control, keeping one interval list and
    /// one owner list and rebuilding their content from the control on each read.
    /// </summary>
    internal class AccessibleObjectManager {
        
        private UltraTimelineView control;
        
        internal IntervalList intervals;
        
        internal OwnerList owners;
        
        internal AccessibleObjectManager(UltraTimelineView control) {
            this.control = control;
        }
        
        /// <summary>
        /// The first read creates the list from the control; every later read calls Populate again,
        /// so the contents reflect the current layout each time.
        /// </summary>
        internal IntervalList Intervals {
            get {
                if ((this.intervals == null)) {
                    this.intervals = new IntervalList(this.control);
                }
                else {
                    this.intervals.Populate(this.control);
                }
                return this.intervals;
            }
        }
        
        internal OwnerList Owners {
            get {
                if ((this.owners == null)) {
                    this.owners = new OwnerList(this.control);
                }
                else {
                    this.owners.Populate(this.control);
                }
                return this.owners;
            }
        }
        
        /// <summary>
        /// Indexes into the interval list, so each indexed read repopulates it.
        /// </summary>
        internal UIElement this[int index] {
            get {
                return this.Intervals[index];
            }
        }
        
        /// <summary>
        /// Unknown target types leave the target null, and both null paths return null rather than
        /// an accessible object.
        /// </summary>
        internal AccessibleObject GetNavigationTarget(UIElement element, AccessibleNavigation direction, NavigationTargetType targetType) {
            UIElement navigationTarget = null;
            switch (targetType) {
                case NavigationTargetType.Interval:
                    navigationTarget = this.Intervals.GetNavigationTarget(element, direction);
                    break;
                case NavigationTargetType.Owner:
                    navigationTarget = this.Owners.GetNavigationTarget(element, direction);
                    break;
            }
            if ((navigationTarget == null)) {
                return null;
            }
            // The accessible object comes from the found element itself.
            return navigationTarget.AccessibilityInstance;
        }
        
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement HScrollBarElement {
            get {
                UIElement root = this.control.UIElement;
                // Searches the root element's descendants for a scrollbar element, using the
                // orientation as the search context; returns null when there is no root yet.
                ScrollBarUIElement element = root != null
                    ? root.GetDescendant(typeof(ScrollBarUIElement), System.Windows.Forms.Orientation.Horizontal) as ScrollBarUIElement
                    : null;
                                
                return element;
            }
        }
        
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement VScrollBarElement {
            get {
                UIElement root = this.control.UIElement;
                ScrollBarUIElement element = root != null
                    ? root.GetDescendant(typeof(ScrollBarUIElement), System.Windows.Forms.Orientation.Vertical) as ScrollBarUIElement
                    : null;

                return element;
            }
        }
        
        /// <summary>
        /// Each call searches the element tree twice, once for each orientation.
        /// </summary>
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement GetScrollBarElement(bool first) {
            ScrollBarUIElement hScrollBar = this.HScrollBarElement;
            ScrollBarUIElement vScrollBar = this.VScrollBarElement;
            // When first is true the horizontal scrollbar is preferred, otherwise the vertical
            // one; each falls back to the other, and null results only when neither exists.
            if ((first == false)) {
                return ((vScrollBar != null) ? vScrollBar : hScrollBar);
            }
            return ((hScrollBar != null) ? hScrollBar : vScrollBar);
        }
    }
}
