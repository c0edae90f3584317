#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule.Timeline;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    #region ColumnHeaderAreaUIElement Class

    /// <summary>
    /// The element that represents the area where <see cref="ColumnHeaderUIElement"/> elements are shown.
    /// </summary>
	/// <remarks>
	/// <para class="note"><b>Note:</b> This element's visibility is affected by the <see cref="UltraTimeline.CalendarSynchronized"/> property in <see cref="UltraTimeline"/>.</para>
	/// </remarks>
    public class ColumnHeaderAreaUIElement : ContainerUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <b>ColumnHeaderAreaUIElement</b> class.
        /// </summary>
        /// <param name="parent">The parent of the element</param>
        public ColumnHeaderAreaUIElement(UIElement parent)
            : base(parent)
        { }

        #endregion // Constructor

        #region PositionChildElements

        /// <summary>
        /// Lays out one header row per visible interval, top to bottom. Each header's rectangle
        /// comes from the scroll manager's positioning helpers, not from the local rect.
        /// </summary>
        internal override void PositionChildElements(ITimelineControl timelineControl, TimelineMetricsBase metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            bool showTopBorder = timelineControl.BorderStyle == UIElementBorderStyle.Solid;
			TimelineScrollManagerBase scrollManager = timelineControl.ScrollManager;

			// The value written here is not read again in this method.
			DateTime range = DateTime.MinValue;
			scrollManager.GetVisibleDateTimeRange(out range);

			DateTimeInterval dateTimeInterval = timelineControl.PrimaryInterval;
			int columnWidth = metrics.GetColumnHeaderWidth( dateTimeInterval );
			DateTimeIntervalsCollectionBase visibleIntervals = timelineControl.VisibleIntervals;
			bool supportsLogicalDay = dateTimeInterval.SupportsLogicalDay;
			TimeSpan normalSpan = dateTimeInterval.NormalSpan;

			// ----------------------------------------------------------------------------------
			// We need to clear the column positioning cache now because we're about to use
			// the GetColumnPositioningHelpers method to retrieve a bunch of ColumnPositioningHelper
			// instances.
			//
			scrollManager.ClearColumnPositionCache();
			// The helpers are keyed by interval, one list per row. They must be built after the
			// cache is cleared above, or they could reflect an earlier scroll position or size.
			Dictionary<DateTimeInterval, List<TimelineScrollManagerBase.ColumnPositioningHelper>> columnPositioningHelpers = scrollManager.GetColumnPositioningHelpers(rectInsideBorders);

			// With no helpers there is nothing to place. The method returns before any child is
			// added, so all old elements are discarded.
			if (null == columnPositioningHelpers ||
				0 == columnPositioningHelpers.Count)
				return;

			Rectangle rect = rectInsideBorders;
			int intervalIndex = -1;

			foreach(DateTimeInterval interval in visibleIntervals)
			{
                // Only advances the running rect. Header elements take their bounds from
                // helper.Rect, so this height does not position them.
                int rowHeight = metrics.ColumnMetrics[interval].HeaderHeight;
                bool isPrimaryInterval = interval.IsPrimaryInterval;
                // Assumes every visible interval has an entry in the dictionary; a missing key
                // makes the indexer throw. The list is used as returned by the scroll manager.
                List<TimelineScrollManagerBase.ColumnPositioningHelper> list = columnPositioningHelpers[interval];

                // Starts at -1 and is incremented before use, so the first visible row is index 0
                // and gets no forced top border.
                intervalIndex++;

				for (int index = 0, count = list.Count; index < count; index++)
				{
					TimelineScrollManagerBase.ColumnPositioningHelper helper = list[index];

					int i = index;
					// Every column but the first in a row draws its left edge, so neighbouring
					// headers share one divider line. Only the primary interval's row draws a
					// bottom edge.
					Border3DSide borderStyle = 0;
					if (i > 0) borderStyle |= Border3DSide.Left;
					if (isPrimaryInterval) borderStyle |= Border3DSide.Bottom;

					// Include the top border on all but the top row since it makes it more
					// obvious that the row is there given the background colors of the cells
					//
					if ((visibleIntervals.Count > 1 && intervalIndex > 0) ||
						showTopBorder)
						borderStyle |= Border3DSide.Top;

					// Reuses an element left over from the previous layout when one exists. This
					// keeps element identity stable across layouts and avoids allocating on every
					// pass.
					ColumnHeaderUIElement element = ExtractExistingElement( oldElements, typeof( ColumnHeaderUIElement ), true ) as ColumnHeaderUIElement; 

					if (null == element)
						element = new ColumnHeaderUIElement(this, interval, helper.Start, helper.End, borderStyle, index);
					else
						element.Initialize(interval, helper.Start, helper.End, borderStyle, index);

					element.Rect = helper.Rect;

					// Back-reference so the scroll manager's helper can find the element it
					// positioned.
					helper.Element = element;
					
					this.ChildElements.Add(element);
				}

                // The rect moves down by this row's header height. For example, heights of 18 and
                // 22 leave rect.Y 40 pixels lower after two rows.
                rect.Y += rowHeight;
                rect.Height -= rowHeight;
            }
        }

        #endregion // PositionChildElements

        #region ClippingProperties

        /// <summary>
        /// Returns true
        /// </summary>
        protected override bool ClipChildren
        {
            // Headers scrolled partly out of view are clipped to this area instead of painting
            // over neighbouring areas.
            get { return true; }
        }

        #endregion // ClippingProperties     
    }

    #endregion ColumnHeaderAreaUIElement Class

    #region DateTimeIntervalLabelAreaUIElement Class

    /// <summary>
    /// The element that represents the are where <see cref="DateTimeIntervalUIElement"/> elements are shown.
    /// </summary>
    public class DateTimeIntervalLabelAreaUIElement : ContainerUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <b>DateTimeIntervalLabelAreaUIElement</b> class.
        /// </summary>
        /// <param name="parent">The parent of the element</param>
        public DateTimeIntervalLabelAreaUIElement(ClientAreaUIElement parent)
            : base(parent)
        { }

        #endregion // Constructor

        #region PositionChildElements

        /// <summary>
        /// Stacks one label per visible interval, in collection order, from the top of the area.
        /// Each label is exactly as tall as that interval's header row, so labels line up with the
        /// header rows beside them. For example, heights 20 and 24 put labels at Y and Y+20.
        /// </summary>
        internal override void PositionChildElements(ITimelineControl timelineControl, TimelineMetricsBase metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            DateTimeIntervalsCollectionBase visibleIntervals = timelineControl.VisibleIntervals;
            Rectangle rect = rectInsideBorders;

            for (int i = 0, count = visibleIntervals.Count; i < count; i++)
            {
                DateTimeInterval interval = visibleIntervals[i];
				// Reuses a label element from the previous layout when available instead of
				// creating a new one.
				DateTimeIntervalLabelUIElement element = ExtractExistingElement( oldElements, typeof( DateTimeIntervalLabelUIElement ), true ) as DateTimeIntervalLabelUIElement; 

				if (null == element)
                    element = new DateTimeIntervalLabelUIElement(this, interval);
                else
                    element.Initialize(interval);

                // Keeps the area's X and width; only the height is narrowed to the row.
                Rectangle labelRect = rect;
                int rowHeight = metrics.ColumnMetrics[interval].HeaderHeight;
                labelRect.Height = rowHeight;
                element.Rect = labelRect;

				this.ChildElements.Add(element);

                rect.Y += rowHeight;
                rect.Height -= rowHeight;
            }
        }

        #endregion // PositionChildElements
    }

    #endregion DateTimeIntervalLabelAreaUIElement Class
}
