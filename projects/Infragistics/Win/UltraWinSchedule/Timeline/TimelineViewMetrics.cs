/*
 * Computes and caches the pixel sizes that lay out a timeline view: the client area, the owner
 * header strip, per-owner header text, activity bar heights, and per-interval column header and
 * label sizes. Each measurement resolves an appearance, measures representative text through the
 * control, and adds padding, image and border extents. Results sit in nullable caches, or caches
 * that use Size.Empty as their marker, until Dirty clears them. OnPropertyChanged maps the changed
 * property ids to one DirtyMetricsContext and passes it to Dirty, which also dirties the scroll
 * manager's horizontal or vertical metrics. ColumnMetricsTable creates one ColumnMetrics per
 * DateTimeInterval on first request, and its widest label can widen the owner header strip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Styles;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
    #region TimelineViewMetrics

    internal partial class TimelineViewMetrics : TimelineMetricsBase
    {
        /// <summary>
        /// The view these metrics measure; every appearance resolution, text measurement and
        /// scroll-manager call goes through it.
        /// </summary>
        private UltraTimelineView control;

        /// <summary>
        /// Horizontal extent of the owner header strip measured over all visible owners; null means
        /// it must be measured again, and Dirty resets it for All, AllOwnerMetrics or OwnerHeader.
        /// </summary>
        private int? cachedOwnerHeaderHeight = null;
        /// <summary>
        /// Per-owner measured header text size; an entry equal to Size.Empty counts as not yet
        /// measured, so one owner can be invalidated without dropping the others.
        /// </summary>
        private Dictionary<Owner, Size> cachedOwnerHeaderTextSizes;

        /// <summary>
        /// Computed activity height before any explicit height on the control is considered; null
        /// until first read and again after Dirty with Activity or All.
        /// </summary>
        private int? cachedActivityHeight = null;
        /// <summary>
        /// Measured sizes of the digit-normalized date, single time and time range strings; each is
        /// null until first read and is cleared together with the activity height.
        /// </summary>
        private Size? cachedActivityDateSize = null;
        private Size? cachedActivityTimeSizeSingle = null;
        private Size? cachedActivityTimeSizeRange = null;

        internal TimelineViewMetrics(UltraTimelineView control) : base(control)
        {
            this.control = control;
            // Initialize is run after the control field is set, so anything it does can already
            // reach the view.
            this.Initialize();
        }

        #region OnPropertyChanged

        /// <summary>
        /// Collapses one property-change notification into at most one dirty context, then always
        /// dirties the captured UI element's children, even when no metrics changed.
        /// </summary>
        internal override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Captured before any dirtying, so the same element is refreshed at the end even if
            // the control rebuilds its element along the way.
            UIElement uiElement = this.control.UIElement;

            DirtyMetricsContext dirtyMetricsContext = DirtyMetricsContext.None;

            List<PropChangeInfo> propChanges = new List<PropChangeInfo>(5);
            // Follows the Trigger chain from the reported change down through every nested change
            // that caused it, so a change raised deep inside a sub-object still reaches the checks
            // below.
            for (PropChangeInfo change = e.ChangeInfo; change != null; change = change.Trigger)
            {
                propChanges.Add(change);
            }

            Dictionary<TimelineViewPropertyIds, object> props = null;
            Dictionary<PropertyIds, object> scpProps = null;
            Dictionary<AppearancePropIds, object> appearanceProps = null;
            Dictionary<Infragistics.Shared.SubObjectBase.NotifyId, object> notifyIds = null;

            // Sorts each id into a set by its enum type and keeps the first occurrence of a
            // duplicate id; only key presence is tested afterwards.
            foreach (PropChangeInfo info in propChanges)
            {
                if (info.PropId is PropertyIds)
                {
                    if (scpProps == null) { scpProps = new Dictionary<PropertyIds, object>(); }
                    if (scpProps.ContainsKey((PropertyIds)info.PropId) == false) { scpProps.Add((PropertyIds)info.PropId, info.Trigger); }
                }
                else if (info.PropId is TimelineViewPropertyIds)
                {
                    if (props == null) { props = new Dictionary<TimelineViewPropertyIds, object>(); }
                    if (props.ContainsKey((TimelineViewPropertyIds)info.PropId) == false) { props.Add((TimelineViewPropertyIds)info.PropId, info.Trigger); }
                }
                else if (info.PropId is AppearancePropIds)
                {
                    if (appearanceProps == null) { appearanceProps = new Dictionary<AppearancePropIds, object>(); }
                    if (appearanceProps.ContainsKey((AppearancePropIds)info.PropId) == false) { appearanceProps.Add((AppearancePropIds)info.PropId, info.Trigger); }
                }
                else if (info.PropId is Infragistics.Shared.SubObjectBase.NotifyId)
                {
                    if (notifyIds == null) { notifyIds = new Dictionary<Infragistics.Shared.SubObjectBase.NotifyId, object>(); }
                    if (notifyIds.ContainsKey((Infragistics.Shared.SubObjectBase.NotifyId)info.PropId) == false)
                    {
                        notifyIds.Add((Infragistics.Shared.SubObjectBase.NotifyId)info.PropId, info.Trigger);
                    }
                }
            }

            // The checks below run in sequence, and each later match replaces the context an
            // earlier one set, so only the last matching group is passed to Dirty. For example, a
            // chain with both OwnerHeaderImageSize and PrimaryInterval ends at All.
            if (props != null)
            {
                if (props.ContainsKey(TimelineViewPropertyIds.MaximumOwnersInView) ||
                    props.ContainsKey(TimelineViewPropertyIds.OwnerGroupingStyle))
                {
                    // Changing how many owners fit, or how they are grouped, only affects the
                    // vertical scroll metrics.
                    dirtyMetricsContext = DirtyMetricsContext.OwnerScrollBar;
                }

                if (props.ContainsKey(TimelineViewPropertyIds.HeaderTextOrientation) ||
                    props.ContainsKey(TimelineViewPropertyIds.ColumnHeaderImageSize) ||
                    props.ContainsKey(TimelineViewPropertyIds.ColumnHeaderImageVisible) ||
                    props.ContainsKey(TimelineViewPropertyIds.HeaderTextFormat) ||
                    props.ContainsKey(TimelineViewPropertyIds.HeaderTextFormatStyle))
                {
                    dirtyMetricsContext = DirtyMetricsContext.ColumnHeader;
                }

                if (props.ContainsKey(TimelineViewPropertyIds.OwnerHeaderTextOrientation) ||
                    props.ContainsKey(TimelineViewPropertyIds.OwnerHeaderImageSize) ||
                    props.ContainsKey(TimelineViewPropertyIds.OwnerHeaderImageVisible))
                {
                    dirtyMetricsContext = DirtyMetricsContext.AllOwnerMetrics;
                }

                // Interval changes also rebuild the control's visible intervals right away, before
                // Dirty runs, so the later horizontal re-measure sees the new set.
                if (props.ContainsKey(TimelineViewPropertyIds.PrimaryInterval) ||
                    props.ContainsKey(TimelineViewPropertyIds.AdditionalIntervals) ||
                    props.ContainsKey(TimelineViewPropertyIds.Visible) ||
                    props.ContainsKey(TimelineViewPropertyIds.DateTimeInterval_InitializeFrom))
                {
                    this.control.ResetVisibleIntervals();
                    dirtyMetricsContext = DirtyMetricsContext.All;
                }

                if (props.ContainsKey(TimelineViewPropertyIds.AppointmentDisplaySettings) ||
                    props.ContainsKey(TimelineViewPropertyIds.AlignActivityWithPrimaryInterval))
                {
                    dirtyMetricsContext = DirtyMetricsContext.Activity;
                }

                // Horizontal scroll settings dirty the scroll manager directly and leave the dirty
                // context untouched.
                if (props.ContainsKey(TimelineViewPropertyIds.HorizontalScrollSettings))
                {
                    this.control.ScrollManager.DirtyHorizontalMetrics();
                }
            }

            // Schedule-level property ids are checked after the view's own ids, so a match here
            // replaces any context chosen above.
            if (scpProps != null)
            {
                if (scpProps.ContainsKey(PropertyIds.ViewStyle))
                {
                    dirtyMetricsContext = DirtyMetricsContext.All;
                }

                if (scpProps.ContainsKey(PropertyIds.Owners) ||
                    scpProps.ContainsKey(PropertyIds.VisibleOwners))
                {
                    dirtyMetricsContext = DirtyMetricsContext.AllOwnerMetrics;
                }

                if (scpProps.ContainsKey(PropertyIds.LogicalDayOffset) ||
                    scpProps.ContainsKey(PropertyIds.LogicalDayDuration))
                {
                    dirtyMetricsContext = DirtyMetricsContext.LogicalDay;
                }

                // When the view follows the active day, scrolls that day into view and dirties the
                // control element; a null ActiveDay leaves the scroll position alone.
                if (scpProps.ContainsKey(PropertyIds.ActiveDay) &&
                    this.control.SynchronizeWithActiveDayResolved)
                {
                    Day day = this.control.CalendarInfo.ActiveDay;
                    if (day != null)
                    {
                        this.control.ScrollManager.EnsureDateTimeVisible(day.Date, true);
                        this.DirtyControlElement(true);
                    }
                }
            }

            // Any appearance change in the chain forces a full re-measure, because fonts, images
            // and borders feed every cached size.
            if (appearanceProps != null)
            {
                dirtyMetricsContext = DirtyMetricsContext.All;
            }

            if (dirtyMetricsContext != DirtyMetricsContext.None)
            {
                this.Dirty(dirtyMetricsContext);
            }

            if (uiElement != null)
            {
                uiElement.DirtyChildElements(true);
            }
        }
        #endregion OnPropertyChanged

        #region OwnerHeader

        /// <summary>
        /// Builds the list of every visible owner's resolved name and measures the largest bounding
        /// box, so one strip extent fits all owners; an empty collection yields just padding and
        /// borders.
        /// </summary>
        private static Size GetOwnerHeaderSize(
            UltraTimelineView control,
            VisibleOwnersCollection visibleOwners,
            Size textPadding,
            Size imageSize,
            Size imagePadding,
            TextOrientationInfo textOrientation,
            AppearanceData resolvedAppearance,
            UIElementBorderStyle borderStyle)
        {
            if (control == null) { return Size.Empty; }

            // owner text collection
            List<string> strings = new List<string>(visibleOwners.Count);

            // Add VisibleOwners NameResolved Text to the string collection
            foreach (Owner owner in visibleOwners)
                strings.Add(owner.NameResolved);

          	return GetHeaderSizeHelper(control, strings, textPadding, imageSize, imagePadding, textOrientation, resolvedAppearance, borderStyle);
        }

        /// <summary>
        /// Takes the largest width and largest height over all strings, adds the text padding on
        /// both sides, places the image beside or over the text according to its alignment, and
        /// adds the border widths of the style. Example: texts 40x12 and 55x14 give 55x14; padding
        /// 2x1 gives 59x16; a 16x16 image with 1x1 padding becomes 18x18; left-aligned and
        /// middle-aligned gives width 59+18=77 and height max(16,18)=18, and then the borders are
        /// added.
        /// </summary>
        internal static Size GetHeaderSizeHelper(
            UltraTimelineView control,
            List<string> strings,
            Size textPadding,
            Size imageSize,
            Size imagePadding,
            TextOrientationInfo textOrientation,
            AppearanceData resolvedAppearance,
            UIElementBorderStyle borderStyle)
        {
            if (control == null) { return Size.Empty; }
            Size textSize = Size.Empty;

            foreach (string text in strings)
            {
                Size size = control.MeasureString(text, resolvedAppearance, true, textOrientation);
                textSize.Width = Math.Max(textSize.Width, size.Width);
                textSize.Height = Math.Max(textSize.Height, size.Height);
            }

            textSize.Width += textPadding.Width * 2;
            textSize.Height += textPadding.Height * 2;

            Size size2 = textSize;
            // An empty image size skips the image entirely, so headers without images are sized by
            // text and borders only.
            if (imageSize.IsEmpty == false)
            {
                imageSize.Width += imagePadding.Width * 2;
                imageSize.Height += imagePadding.Height * 2;

                HAlign hAlign = resolvedAppearance.ImageHAlign;
                VAlign vAlign = resolvedAppearance.ImageVAlign;

                // Any horizontal alignment other than Center puts the image beside the text, so
                // the widths add; a centered image overlaps the text, so only the larger width
                // counts.
                if (hAlign != HAlign.Center)
                {
                    size2.Width += imageSize.Width;
                }
                else
                {
                    size2.Width = Math.Max(size2.Width, imageSize.Width);
                }

                // The same rule applies vertically: only a Middle image shares the text's rows.
                if (vAlign != VAlign.Middle)
                {
                    size2.Height += imageSize.Height;
                }
                else
                {
                    size2.Height = Math.Max(size2.Height, imageSize.Height);
                }
            }

            UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(borderStyle);
            size2.Width += borders.Left + borders.Right;
            size2.Height += borders.Top + borders.Bottom;

            return size2;
        }
        #endregion OwnerHeader

        #region Activity

        /// <summary>
        /// Sizes an activity by asking the resolved appointment editor for its preferred size in
        /// the shared measurement context, then adds vertical padding on both sides and, unless the
        /// style is None, a border thickness above and below. Only the height is returned.
        /// </summary>
        private static int GetActivityHeight(
            UltraTimelineView control,
            Size padding,
            AppearanceData resolvedAppearance,
            UIElementBorderStyle borderStyle)
        {
            if (control == null) { return 0; }

            EmbeddableEditorBase appointmentEditor = control.AppointmentEditorResolved;

            Size size = appointmentEditor.GetSize(control.EmbeddableEditorOwner,
                UltraTimelineView.AppointmentMeasurementContext.GetInstance(), false, true, false);

            size.Height += padding.Height * 2;
            if (borderStyle != UIElementBorderStyle.None)
            {
                int borderThickness = GetBorderThickness(borderStyle);
                size.Height += borderThickness * 2;
            }

            return size.Height;
        }
        #endregion Activity

        #region Dirty
        /// <summary>
        /// Clears the caches and scroll metrics named by the context; All goes through every
        /// branch, and any context not matched by a branch changes nothing.
        /// </summary>
        public override void Dirty(DirtyMetricsContext context)
        {
            bool isAll = context == DirtyMetricsContext.All;

            if (isAll || context == DirtyMetricsContext.AllOwnerMetrics || context == DirtyMetricsContext.OwnerHeader)
            {
                this.cachedOwnerHeaderHeight = null;
                this.cachedOwnerHeaderTextSizes = null;
            }

            if (isAll || context == DirtyMetricsContext.AllOwnerMetrics || context == DirtyMetricsContext.OwnerScrollBar)
            {
                this.control.ScrollManager.DirtyVerticalMetrics();
            }

            if (isAll || context == DirtyMetricsContext.ColumnHeader)
            {
                this.control.ScrollManager.DirtyHorizontalMetrics();

                // Only existing column metrics are dirtied, so this avoids creating the table just
                // to invalidate it.
                if (this.HasColumnMetricsTableBeenCreated)
                {
                    this.ColumnMetrics.DirtyMetrics();
                }
            }

            if (isAll || context == DirtyMetricsContext.LogicalDay)
            {
                // The scroll manager checks its position against the new logical day first, then
                // re-measures the horizontal extent from that position.
                this.control.ScrollManager.VerifyForLogicalDay();
                this.control.ScrollManager.DirtyHorizontalMetrics();
            }

            if (isAll || context == DirtyMetricsContext.Activity)
            {
                this.cachedActivityHeight = null;
                this.cachedActivityDateSize = null;
                this.cachedActivityTimeSizeSingle = null;
                this.cachedActivityTimeSizeRange = null;
            }
        }
        #endregion Dirty

        #region ClientArea
        /// <summary>
        /// The control's size, less its borders and the owner and column scroll bar extents, placed
        /// at the left and top border offsets. It is recomputed on every read.
        /// </summary>
        public Rectangle ClientArea
        {
            get
            {
                UIElementBorderWidths borders;
                Size size = this.GetControlSize(true, out borders);
                size.Width -= borders.Left + borders.Right;
                size.Height -= borders.Top + borders.Bottom;
                int vtScrollBarWidth = this.OwnerScrollBarWidth;
                int hzScrollBarHeight = this.ColumnScrollBarHeight;
                size.Width -= vtScrollBarWidth;
                size.Height -= hzScrollBarHeight;
                Point location = new Point(borders.Left, borders.Top);

                Rectangle rect = new Rectangle(location, size);

                return rect;
            }
        }
        #endregion ClientArea

        #region TimeSlotAreaWidth
        /// <summary>
        /// Width left for time slots after the owner header strip, which sits to the left; for
        /// example, an 800-pixel client area with a 120-pixel strip leaves 680.
        /// </summary>
        public override int TimeSlotAreaWidth
        {
            get
            {
                Size size = this.ClientArea.Size;
                int width = size.Width;

                width -= this.OwnerHeaderHeight;

                return width;
            }
        }
        #endregion TimeSlotAreaWidth

        #region OwnerHeaderHeight
        /// <summary>
        /// Horizontal extent of the owner header strip, or 0 when owner headers are hidden. It is
        /// the larger of the cached extent over all visible owners and the widest column label, so
        /// the strip also fits the interval labels shown in the same area.
        /// </summary>
        public override int OwnerHeaderHeight
        {
            get
            {
                if (this.control.OwnerHeadersVisibleResolved == false) { return 0; }
                if (this.cachedOwnerHeaderHeight == null)
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags flags = MeasurementProps;

                    this.control.AppearanceManager.ResolveOwnerHeaderAppearance(
                        null,
                        ref appearance,
                        ref flags,
                        RoleState.Normal,
                        true);

                    Size size = GetOwnerHeaderSize(this.control,
                        this.control.CalendarInfo.VisibleOwners,
                        UltraTimelineView.OwnerHeaderTextPadding,
                        this.control.OwnerHeaderImageSizeResolved,
                        UltraTimelineView.HeaderImagePadding,
                        this.control.OwnerHeaderTextOrientationResolved,
                        appearance,
                        UIElementBorderStyle.TwoColor);

                    // The width of the measured box is cached, because this strip's extent is
                    // horizontal and TimeSlotAreaWidth subtracts it from the client width.
                    this.cachedOwnerHeaderHeight = size.Width;
                }

                // Read on every call and not cached here, so label changes take effect as soon as
                // the column metrics are dirtied.
                int columnLabelAreaWidth = this.ColumnMetrics.LargestLabelWidth;

                return Math.Max(this.cachedOwnerHeaderHeight.Value, columnLabelAreaWidth);
            }
        }

        /// <summary>
        /// Returns the measured header text size for one owner, measuring and caching it when no
        /// entry exists or the entry was reset to Size.Empty. A null owner returns Size.Empty.
        /// </summary>
        public Size GetOwnerHeaderTextSize(Owner owner)
        {
            if (owner == null) { return Size.Empty; }

            if (this.cachedOwnerHeaderTextSizes == null)
            {
                this.cachedOwnerHeaderTextSizes = new Dictionary<Owner, Size>(this.control.CalendarInfo.VisibleOwners.Count);
            }

            Size size = Size.Empty;
            this.cachedOwnerHeaderTextSizes.TryGetValue(owner, out size);

            if (size.IsEmpty)
            {
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags flags = MeasurementProps;
                this.control.AppearanceManager.ResolveOwnerHeaderAppearance(
                    null,
                    ref appearance,
                    ref flags,
                    RoleState.Normal,
                    true);

                // Measures owner.ToString() rather than NameResolved, and adds the padding once
                // per dimension, unlike the doubled padding in GetHeaderSizeHelper.
                size = this.control.MeasureString(owner.ToString(), appearance, true, this.control.OwnerHeaderTextOrientationResolved);
                Size padding = UltraTimelineView.OwnerHeaderTextPadding;
                size.Width += padding.Width;
                size.Height += padding.Height;

                // An entry may already exist, holding Size.Empty after DirtyOwnerHeaderTextSize;
                // Dictionary.Add would throw on the duplicate key, so it is removed first.
                if (this.cachedOwnerHeaderTextSizes.ContainsKey(owner))
                {
                    this.cachedOwnerHeaderTextSizes.Remove(owner);
                }

                this.cachedOwnerHeaderTextSizes.Add(owner, size);
            }

            return size;
        }

        /// <summary>
        /// Resets one owner's cached size to Size.Empty instead of removing it, which makes the
        /// next GetOwnerHeaderTextSize call measure it again; owners not in the cache are ignored.
        /// </summary>
        private void DirtyOwnerHeaderTextSize(Owner owner)
        {
            if (this.cachedOwnerHeaderTextSizes != null && this.cachedOwnerHeaderTextSizes.ContainsKey(owner))
            {
                this.cachedOwnerHeaderTextSizes[owner] = Size.Empty;
            }
        }
        #endregion OwnerHeaderHeight

        #region OwnerWidth
        /// <summary>
        /// Returns the number of vertical pixels each item occupies in the control.
        /// </summary>
        public int GetOwnerWidth()
        {
            // Throwaway out values for callers that need only the per-owner extent.
            Rectangle ownerAreaBounds = Rectangle.Empty;
            int ownersInView = 0;

            return this.GetOwnerWidth(out ownerAreaBounds, out ownersInView);
        }

        /// <summary>
        /// Returns the number of vertical pixels each item occupies in the control.
        /// </summary>
        public int GetOwnerWidth(out Rectangle ownerAreaBounds, out int ownersInView)
        {
            // Subtract the column header height from the client area and adjust the y accordingly.
            int columnHeaderAreaHeight = this.ColumnHeaderAreaHeight;

            // Starts from the client area and moves its top edge below the column headers, so the
            // bounds cover only the owner rows.
            ownerAreaBounds = ClientArea;
            ownerAreaBounds.Y += columnHeaderAreaHeight;
            ownerAreaBounds.Height -= columnHeaderAreaHeight;

            ownersInView = this.control.OwnersInView;

            // Splits the height evenly with truncation: 300 pixels for 4 owners gives 75, and 301
            // also gives 75 (from 75.25), leaving the remainder unassigned.
            return (int)((double)ownerAreaBounds.Height / ownersInView);
        }
        #endregion OwnerWidth

        #region HasNonVisibleOwners
        /// <summary>
        /// True when there are more visible owners than OwnersInView allows, so some owners must be
        /// reached by scrolling.
        /// </summary>
        public override bool HasNonVisibleOwners
        {
            get
            {
                VisibleOwnersCollection visibleOwners = this.control.CalendarInfo.VisibleOwners;
                return visibleOwners.Count > this.control.OwnersInView;
            }
        }
        #endregion HasNonVisibleOwners

        #region HasHorizontalScrollBar
        public override bool HasHorizontalScrollBar
        {
            get
            {
                // Every visibility setting other than Hide reserves a horizontal scroll bar.
                return !(this.control.ColumnScrollBarVisibility == TimelineViewColumnScrollBarVisibility.Hide);
            }
        }
        #endregion // HasHorizontalScrollBar

        #region HasVerticalScrollBar
        /// <summary>
        /// Merged grouping never shows an owner scroll bar and reports it disabled. Otherwise the
        /// bar is enabled only when owners are hidden; ShowIfNecessary shows it only then,
        /// ShowAlways shows it even when disabled, and any other setting hides it.
        /// </summary>
        public override bool HasVerticalScrollBar( out bool enabled )
        {
            enabled = false;

            if ( this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged )
                return false;

            enabled = this.HasNonVisibleOwners;
            TimelineViewOwnerScrollBarVisibility vis = this.control.OwnerScrollBarVisibility;

            if ( enabled && vis == TimelineViewOwnerScrollBarVisibility.ShowIfNecessary )
                return true;

            return vis == TimelineViewOwnerScrollBarVisibility.ShowAlways;
        }
        #endregion HasVerticalScrollBar

        #region OwnerScrollBarWidth
        /// <summary>
        /// Returns 0 when no vertical scroll bar is shown, otherwise the resolved width from the
        /// scroll bar look, which may be unallocated, and the component role.
        /// </summary>
        public override int OwnerScrollBarWidth
        {
            get
            {
                if (control != null && HasVerticalScrollBar())
                {
                    Infragistics.Win.UltraWinScrollBar.ScrollBarLook look =
                        this.control.CalendarLook.GetScrollBarLookIfAllocated();

                    return Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(look, control.ComponentRole);
                }

                return 0;
            }
        }
        #endregion OwnerScrollBarWidth

        #region LabelAreaSize
        /// <summary>
        /// Size of the top-left corner where the owner header strip meets the column header area:
        /// the strip's extent as width and the column header height as height.
        /// </summary>
        public override Size LabelAreaSize
        {
            get
            {
                int height = this.ColumnHeaderAreaHeight;
                int width = this.OwnerHeaderHeight;

                Size labelAreaSize = new Size(width, height);

                return labelAreaSize;
            }
        }
        #endregion LabelAreaSize

        #region Activity

        #region ActivityHeight
        /// <summary>
        /// A positive ActivityHeight set on the control is returned as it is. Otherwise the cached
        /// value is used: the editor height with Rounded4Thick borders, plus the bar color
        /// indicator height when that indicator shows, then raised to the height of each visible
        /// indicator. For example, 18 plus a 3-pixel bar gives 21, and a 24-pixel reminder
        /// indicator lifts it to 24.
        /// </summary>
        public int ActivityHeight
        {
            get 
            {
                int height = this.control.ActivityHeight;
                if (height > 0) { return height; }

                if (this.cachedActivityHeight == null)
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags flags = MeasurementProps;

                    this.control.AppearanceManager.ResolveAppointmentAppearance(
                        null, RoleState.Normal,
                        ref appearance,
                        ref flags,
                        true);

                    // Measured with no extra padding; the border style passed here decides the
                    // border thickness added above and below.
                    this.cachedActivityHeight = GetActivityHeight(this.control, Size.Empty, appearance, UIElementBorderStyle.Rounded4Thick);

                    AppointmentDisplaySettings settings = this.control.AppointmentDisplaySettings;
                    if (settings.BarColorIndicatorVisibility != TimelineViewBarColorIndicatorVisibility.None)
                    {
                        this.cachedActivityHeight += this.BarColorIndicatorHeight;
                    }

                    if (settings.DateTimeContinuationIndicatorVisibility != TimelineViewDateTimeContinuationIndicatorVisibility.None)
                    {
                        this.cachedActivityHeight = Math.Max(
                            this.cachedActivityHeight.Value,
                            AppointmentDisplaySettings.DateTimeContinuationIndicatorSize.Height);
                    }

                    if (settings.ReminderIndicatorVisibility != TimelineViewReminderIndicatorVisibility.None)
                    {
                        this.cachedActivityHeight = Math.Max(
                            this.cachedActivityHeight.Value, 
                            AppointmentDisplaySettings.ReminderIndicatorSize.Height);
                    }

                    if (settings.RecurrenceIndicatorVisibility != TimelineViewRecurrenceIndicatorVisibility.None)
                    {
                        this.cachedActivityHeight = Math.Max(
                            this.cachedActivityHeight.Value, 
                            AppointmentDisplaySettings.RecurrenceIndicatorSize.Height);
                    }
                }

                return this.cachedActivityHeight.Value;
            }
        }
        #endregion ActivityHeight

        #region ActivityPadding
        public int ActivityPadding
        {
            get
            {
                // Fixed one-pixel gap added below each activity by ActivityHeightWithPadding.
                return 1;
            }
        }
        #endregion ActivityPadding

        #region ActivityHeightWithPadding
        public int ActivityHeightWithPadding
        {
            get
            {
                return this.ActivityHeight + this.ActivityPadding;
            }
        }
        #endregion ActivityHeightWithPadding

        #region ActivityDateSize
        public Size ActivityDateSize
        {
            get
            {
                if (this.cachedActivityDateSize == null)
                {
                    this.cachedActivityDateSize = GetActivityDateSizeHelper(this.control);
                }

                return this.cachedActivityDateSize.Value;
            }
        }

        /// <summary>
        /// Measures the short date form of a fixed last-second-of-the-year timestamp, whose month
        /// and day both use the most digits. Each digit is replaced with 0, so the width depends on
        /// the layout of the pattern and not on which digits happen to appear.
        /// </summary>
        private static Size GetActivityDateSizeHelper(UltraTimelineView control)
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = MeasurementProps;
            control.AppearanceManager.ResolveAppointmentAppearance(null, RoleState.Normal, ref appearance, ref flags, true);

            string pattern = @"\d";

            // The worst case for the day is 31 and for the month is 12.
            // Only the short date pattern is measured.
            //
            DateTime workDate = new DateTime(2008, 12, 31, 23, 59, 59);
            string dateMax = workDate.ToShortDateString();

            string dateMaxModified = System.Text.RegularExpressions.Regex.Replace(dateMax, pattern, "0");

            Size dateSize = TimelineMetricsBase.MeasureString(control, dateMaxModified, appearance, true);

            return dateSize;
        }
        #endregion ActivityDateSize

        #region ActivityTimeSize

        #region ActivityTimeSizeSingle
        public Size ActivityTimeSizeSingle
        {
            get
            {
                if (this.cachedActivityTimeSizeSingle == null)
                {
                    this.cachedActivityTimeSizeSingle = GetActivityTimeSizeHelper(this.control, true);
                }

                return this.cachedActivityTimeSizeSingle.Value;
            }
        }
        #endregion ActivityTimeSizeSingle

        #region ActivityTimeSizeRange
        public Size ActivityTimeSizeRange
        {
            get
            {
                if (this.cachedActivityTimeSizeRange == null)
                {
                    this.cachedActivityTimeSizeRange = GetActivityTimeSizeHelper(this.control, false);
                }

                return this.cachedActivityTimeSizeRange.Value;
            }
        }
        #endregion ActivityTimeSizeRange

        /// <summary>
        /// Formats the same fixed timestamp as an activity time, replaces each digit with 0, and
        /// measures either that single time or a range built from two copies of it, depending on
        /// single.
        /// </summary>
        private static Size GetActivityTimeSizeHelper(UltraTimelineView control, bool single)
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = MeasurementProps;
            control.AppearanceManager.ResolveAppointmentAppearance(null, RoleState.Normal, ref appearance, ref flags, true);

            string pattern = @"\d";

            DateTime workDate = new DateTime(2008, 12, 31, 23, 59, 59);

            string time = UltraScheduleControlBase.GetFormattedActivityTime(workDate);
            string timeMaxModified = System.Text.RegularExpressions.Regex.Replace(time, pattern, "0");
            string timeString = single
                ? timeMaxModified
                : ElementUtilities.FormatActivityTimeRange(timeMaxModified, timeMaxModified);

            Size timeSize = TimelineMetricsBase.MeasureString(control, timeString, appearance, true);

            return timeSize;
        }
        #endregion ActivityTimeSize

        #region BarColorIndicatorHeight
        /// <summary>
        /// Returns 0 when the indicator is hidden; otherwise the resolved height, capped at the
        /// control's resolved activity height so the bar never exceeds the activity it marks.
        /// </summary>
        public int BarColorIndicatorHeight
        {
            get
            {
                AppointmentDisplaySettings settings = this.control.AppointmentDisplaySettings;

                if (settings.BarColorIndicatorVisibility == TimelineViewBarColorIndicatorVisibility.None) { return 0; }

                int barColorIndicatorHeight = settings.BarColorIndicatorHeightResolved;

                // limit it to the activity height resolved so that it doesn't overlap
                // with some other text on the activity.
                barColorIndicatorHeight = Math.Min(barColorIndicatorHeight, this.control.ActivityHeightResolved);

                return barColorIndicatorHeight;
            }
        }
        #endregion BarColorIndicatorHeight

        #region ActivityGrabHandleWidth
        public int ActivityGrabHandleWidth
        {
            get 
            {
                // A 5-pixel grab handle exists only in the Office2007 view style.
                if (this.control.ViewStyleResolved != ViewStyle.Office2007)
                    return 0;

                return 5;
            }
        }
        #endregion ActivityGrabHandleWidth

        #region SpaceBetweenActivities
        public int SpaceBetweenActivities
        {
            get
            {
                // Gap between adjacent activities: 1 pixel, or the 5-pixel grab handle width under
                // Office2007 so the handle fits between bars.
                if (this.control.ViewStyleResolved != ViewStyle.Office2007)
                    return 1;

                return this.ActivityGrabHandleWidth;
            }
        }
        #endregion SpaceBetweenActivities

        #region SpaceBetweenActivitiesShort
        public int SpaceBetweenActivitiesShort
        {
            get
            {
                return 1;
            }
        }
        #endregion // SpaceBetweenActivitiesShort

        #endregion Activity

        #region TimelineColumnHeaderResizeArea
        /// <summary>
        /// Resizing column headers is allowed anywhere in the client area.
        /// </summary>
        public override Rectangle TimelineColumnHeaderResizeArea
        {
            get
            {
                return this.ClientArea;
            }
        }
        #endregion TimelineColumnHeaderResizeArea
    } 
    #endregion TimelineViewMetrics

    #region ColumnMetrics

    /// <summary>
    /// Caches the header size and label size for one DateTimeInterval; Size.Empty marks a value
    /// that must be measured, and Dirty resets both.
    /// </summary>
    internal class ColumnMetrics
    {
        private ITimelineControl timelineControl;
        private DateTimeInterval interval;
        private Size cachedHeaderSize = Size.Empty;
        private Size cachedLabelSize = Size.Empty;

        internal ColumnMetrics(ITimelineControl timelineControl, DateTimeInterval interval)
        {
            this.timelineControl = timelineControl;
            this.interval = interval;
        }

        public void Dirty()
        {
            this.cachedHeaderSize = Size.Empty;
            this.cachedLabelSize = Size.Empty;
        }

        public int HeaderHeight
        {
            get
            {
                return this.HeaderSize.Height;
            }
        }

        public int LabelWidth
        {
            get
            {
                return this.LabelSize.Width;
            }
        }

        public int IdealHeaderWidth
        {
            get
            {
                return this.HeaderSize.Width;
            }
        }

        /// <summary>
        /// Measured once from the interval's digit-normalized date range, with the column header
        /// appearance, the image settings and a TwoColor border, then served from the cache until
        /// Dirty.
        /// </summary>
        private Size HeaderSize
        {
            get
            {
                if (this.cachedHeaderSize.IsEmpty)
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags flags = TimelineMetricsBase.MeasurementProps;

                    this.timelineControl.AppearanceManager.ResolveColumnHeaderAppearance(
                        this.interval,
                        ref appearance,
                        ref flags,
                        RoleState.Normal,
                        true);

                    this.cachedHeaderSize = GetColumnHeaderSize(this.timelineControl,
                        this.interval,
                        this.timelineControl.ColumnHeaderTextPadding,
                        this.timelineControl.ColumnHeaderImageSizeResolved,
                        this.timelineControl.HeaderImagePadding,
                        this.interval.HeaderTextOrientation,
                        appearance,
                        UIElementBorderStyle.TwoColor);
                }

                return this.cachedHeaderSize;
            }
        }

        /// <summary>
        /// Measures arbitrary header text without caching. Only the width gets the padding on both
        /// sides; the height is the bare measured text height.
        /// </summary>
        internal Size GetHeaderTextSize(string text)
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = TimelineMetricsBase.MeasurementProps;
            this.timelineControl.AppearanceManager.ResolveColumnHeaderAppearance(this.interval, ref appearance, ref flags, RoleState.Normal, true);

            Size padding = UltraTimelineView.ColumnHeaderTextPadding;
            Size size = TimelineMetricsBase.MeasureString(this.timelineControl.Control, text, appearance, false, this.interval.HeaderTextOrientation);

            size.Width += padding.Width * 2;

            return size;
        }

        /// <summary>
        /// Formats a range from the fixed last-second-of-the-year timestamp to itself with the
        /// interval's own format, so the text is as long as any value that format produces. Each
        /// digit becomes 0, and the single resulting string is sized by the shared header helper.
        /// </summary>
        private static Size GetColumnHeaderSize(
            ITimelineControl timelineControl,
            DateTimeInterval interval,
            Size textPadding,
            Size imageSize,
            Size imagePadding,
            TextOrientationInfo textOrientation,
            AppearanceData resolvedAppearance,
            UIElementBorderStyle borderStyle)
        {
            if (timelineControl == null) { return Size.Empty; }

            string pattern = @"\d";

            // Get the worst case DateRange, 12/31/2008
            // The format of the date is computed using the localized patterns, so the
            // measured text reflects how much space is needed for both the date and
            // time values.
            // 
            DateTime workDate = new DateTime(2008, 12, 31, 23, 59, 59);

            string dateRange = interval.FormatDateRange(workDate, workDate);
            string textMaxChecked = System.Text.RegularExpressions.Regex.Replace(dateRange, pattern, "0");

            List<string> strings = new List<string>(1);
            strings.Add(textMaxChecked);

            return TimelineMetricsBase.GetHeaderSizeHelper(
                timelineControl,
                strings,
                textPadding,
                imageSize,
                imagePadding,
                textOrientation,
                resolvedAppearance,
                borderStyle);
        }

        /// <summary>
        /// Size.Empty when the control has no interval labels. A label without text takes no width
        /// but keeps the header height and is not cached. A labelled interval is measured once, and
        /// its height is then forced to the header height so labels line up with their headers.
        /// </summary>
        private Size LabelSize
        {
            get
            {
                if (this.timelineControl.SupportsDateTimeIntervalLabels == false)
                {
                    return Size.Empty;
                }

                if (string.IsNullOrEmpty(this.interval.LabelText))
                {
                    return new Size(0, this.HeaderHeight);
                }

                if (this.cachedLabelSize.IsEmpty)
                {
                    AppearanceData appearance = new AppearanceData();

                    AppearancePropFlags propertiesToResolveCopy = (AppearancePropFlags)0x3E00008L;
                    this.timelineControl.AppearanceManager.ResolveDateTimeIntervalLabelAppearance(this.interval,
                        ref appearance,
                        ref propertiesToResolveCopy);

                    this.cachedLabelSize = GetColumnLabelSize(this.timelineControl.Control,
                        this.interval,
                        this.interval.LabelText,
                        UltraTimelineView.ColumnHeaderTextPadding,
                        appearance,
                        UIElementBorderStyle.Solid);

                    this.cachedLabelSize.Height = this.HeaderHeight;
                }

                return this.cachedLabelSize;
            }
        }

        /// <summary>
        /// Measures the label text with its resolved appearance and adds the padding on both sides
        /// in each dimension; the interval and border style arguments do not change the result.
        /// </summary>
        private static Size GetColumnLabelSize(
            UltraScheduleControlBase control,
            DateTimeInterval interval,
            string text,
            Size textPadding,
            AppearanceData resolvedAppearance,
            UIElementBorderStyle borderStyle)
        {
            if (control == null) { return Size.Empty; }

            Size size = TimelineMetricsBase.MeasureString(control, text, resolvedAppearance, false);

            size.Width += textPadding.Width * 2;
            size.Height += textPadding.Height * 2;

            return size;
        }
    } 
    #endregion ColumnMetrics

    #region ColumnMetricsTable
    /// <summary>
    /// Holds one lazily created ColumnMetrics per DateTimeInterval and enumerates the live
    /// dictionary values, so adding an interval through the indexer while enumerating throws
    /// InvalidOperationException.
    /// </summary>
    internal class ColumnMetricsTable : IEnumerable<ColumnMetrics>
    {
        private ITimelineControl timelineControl;
        private Dictionary<DateTimeInterval, ColumnMetrics> dictionary = new Dictionary<DateTimeInterval, ColumnMetrics>();

        internal ColumnMetricsTable(ITimelineControl timelineControl)
        {
            this.timelineControl = timelineControl;
        }

        /// <summary>
        /// Widest label among the intervals created so far, or 0 when the table is empty; intervals
        /// never requested through the indexer are not counted.
        /// </summary>
        public int LargestLabelWidth
        {
            get
            {
                int largestWidth = 0;

                IEnumerable<ColumnMetrics> enumerable = this;

                foreach (ColumnMetrics metrics in enumerable)
                {
                    largestWidth = Math.Max(largestWidth, metrics.LabelWidth);
                }

                return largestWidth;
            }
        }

        public void DirtyMetrics()
        {
            IEnumerable<ColumnMetrics> enumerable = this;
            foreach (ColumnMetrics metrics in enumerable)
            {
                metrics.Dirty();
            }
        }

        /// <summary>
        /// Dirties one interval's metrics only if they already exist; unlike the indexer, it never
        /// creates an entry.
        /// </summary>
        public void DirtyMetrics(DateTimeInterval interval)
        {
            ColumnMetrics metrics = this.dictionary.ContainsKey(interval)
                ? this.dictionary[interval]
                : null;

            if (metrics != null)
            {
                metrics.Dirty();
            }
        }

        /// <summary>
        /// Returns the metrics for the interval, creating and storing them on first request, so
        /// repeated reads share one cache per interval key.
        /// </summary>
        public ColumnMetrics this[DateTimeInterval interval]
        {
            get
            {
                return this.GetColumnMetrics(interval);
            }
        }

        private bool HasColumnMetrics(DateTimeInterval interval)
        {
            return this.dictionary.ContainsKey(interval);
        }

        private ColumnMetrics GetColumnMetrics(DateTimeInterval interval)
        {
            ColumnMetrics metrics = this.HasColumnMetrics(interval)
                ? this.dictionary[interval]
                : null;

            if (metrics == null)
            {
                metrics = new ColumnMetrics(this.timelineControl, interval);
                this.dictionary.Add(interval, metrics);
            }

            return metrics;
        }

        #region IEnumerable<ColumnMetrics> Members

        IEnumerator<ColumnMetrics> IEnumerable<ColumnMetrics>.GetEnumerator()
        {
            return this.GetMyEnumerator();
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetMyEnumerator();
        }
        #endregion

        #region GetMyEnumerator (Private Method)

        private IEnumerator<ColumnMetrics> GetMyEnumerator()
        {
            foreach (ColumnMetrics data in this.dictionary.Values)
            {
                yield return data;
            }
        }
        #endregion GetMyEnumerator (Private Method)
    } 
    #endregion ColumnMetricsTable
}
