using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// Represents the main UI element which contains the element for the scroll bar and the three 
    /// day element areas.
    /// </summary>
	public class MainUIElement : UIElement
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="MainUIElement"/> class.
        /// </summary>
        /// <param name="parent">The UI element which will be the parent of this element.</param>
		public MainUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
        /// Gets the UltraDayView that this element is displayed in.
        /// </summary>
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		/// <summary>
		/// Returns an enumerator that returns <see cref="AllDayEventAreaUIElement"/> 
		/// elements that are direct descendants. This includes the top level 
		/// element in case there are no groupings.
		/// </summary>
		internal IEnumerable<AllDayEventAreaUIElement> AllDayEventAreaElements
		{
			get
			{
				UltraDayView dayView = this.DayView;
				if (dayView.GroupingStyle == DayViewGroupingStyle.None)
				{
					// In this case there should only be one all day area. which is a direct child.
					yield return this.GetDescendant(typeof(AllDayEventAreaUIElement)) as AllDayEventAreaUIElement;
				}
				else
				{
					// Otherwise get all of the ones within the group elements.
					UIElementsCollection childElements = this.ChildElements;
					UIElementsCollection.UIElementEnumerator e = childElements.GetEnumerator();
					while (e.MoveNext())
					{
						UIElement item = e.Current;
						GroupUIElement groupElement = item as GroupUIElement;
						if (null == groupElement)
							continue;

						// Get the descendants
						AllDayEventAreaUIElement allDayArea = groupElement.GetDescendant(typeof(AllDayEventAreaUIElement)) as AllDayEventAreaUIElement;
						if (null == allDayArea)
							continue;

						// Only a single all-day area per group is returned.
						yield return allDayArea;
					}
				}
			}
		}

        /// <summary>
        /// Draws the borders for this element.
        /// </summary>
        /// <param name="drawParams">Object that contains parameters for drawing this element and its children.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Draws the foreground of this element.
        /// </summary>
        /// <param name="drawParams">Object that contains parameters for drawing this element and its children.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Initialize the appearance for the element.
        /// </summary>
        /// <param name="appearance">AppearanceData struct to modify.</param>
        /// <param name="requestedProps">AppearancePropFlags enumeration that specifies which properties are being requested.</param>
        protected override void InitAppearance(
		    ref AppearanceData appearance,
		    ref AppearancePropFlags requestedProps)
        {
			UltraDayView dayView = this.DayView;
			dayView.ResolveControlAppearanceHelper(ref appearance, ref requestedProps, dayView.ScheduleControlRole as UltraDayViewRole);
        }

        #region PositionChildElements

        /// <summary>
        /// Causes this container element to position its child elements using the metrics associated with this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDayView dayView = this.DayView;
            DayViewMetrics metrics = dayView.Metrics;

            Rectangle rectSpec;
            // Read before the children are rebuilt; the comment notes it holds only once borders
            // are verified.
            Rectangle rectInsideBorders = this.RectInsideBorders; // only valid after we VerifyBorders

            UIElementsCollection oldElements = this.ChildElements;
            // Clearing the collection makes the ExtractExistingElement calls below reuse old
            // children by type, so each child needs a matching extract and re-add, or it is
            // dropped.
            base.childElementsCollection = null;

            // Rect for the Top Left Element
            TopLeftAreaUIElement topLeftArea = (TopLeftAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TopLeftAreaUIElement), true);

            if (topLeftArea == null)
                topLeftArea = new TopLeftAreaUIElement(this);

            rectSpec = rectInsideBorders;
            // The top-left corner sits above the time column, so it takes that column's width and
            // the heading's height.
            rectSpec.Width = dayView.Metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;
            rectSpec.Height = dayView.Metrics.HeadingAreaHeight;

            topLeftArea.Rect = rectSpec;
            this.ChildElements.Add(topLeftArea);

            // Reset the more/less indicators
            dayView.ShowMoreItemsDownIndicator = false;
            dayView.ShowMoreItemsUpIndicator = false;

            // Get dimensions like width of the heading/day heights along with padding and event height
            int headingAreaWidth = dayView.Metrics.DayAreaWidth;
            int headingAreaHeight = dayView.Metrics.HeadingAreaHeight;
            int dayAreaHeight = dayView.Metrics.DayAreaHeight;
            int columnGroupSBHeight = dayView.ColumnGroupScrollBarHeight;

            // Rect for the heading/day Element
            rectSpec = rectInsideBorders;
            // Day content starts right of the time slot descriptor column, at the same X the
            // top-left corner ends.
            rectSpec.X += dayView.Metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;
            rectSpec.Width = headingAreaWidth;
            rectSpec.Height = headingAreaHeight;

            // If the columngroups aren't scrolling, we need to add the groups separately
            // because they won't all fit along the same line
            bool addDayAreaColumnScroller = false;

            // Create a new Element for Days based on grouping style
            if (headingAreaWidth > 0)
            {
                // we need to create an element for each group here
                if (dayView.GroupingStyle != DayViewGroupingStyle.None)
                {
                    InViewColumn prevColumn = null;
                    InViewColumnsCollection inViewColumns = dayView.InViewColumns;
                    int count = inViewColumns.Count;
                    int xOffsetFromParentToNextChild = 0;
                    int firstColumnIndexInGroup = 0;

                    // Add the height of the day area itself.
                    rectSpec.Height += dayAreaHeight;

                    // We need to check if the column groups are scrolling together or separately.  If they
                    // are separate, we need to make room for the column group scroll bar to be placed next
                    // to the day area.
                    if (columnGroupSBHeight > 0 
                        && dayView.ColumnScrollingResolved != DayViewColumnScrolling.ColumnsAcrossGroups)
                        rectSpec.Height += columnGroupSBHeight;

                    Rectangle rectSpecGroup = rectSpec;
                    // Width grows column by column. Example: a group of two columns 80 and 90 wide
                    // ends up 170 wide, and the next group starts 170 pixels further right.
                    rectSpecGroup.Width = 0;

                    for (int i = 0; i < count; i++)
                    {
                        InViewColumn column = inViewColumns[i];

                        // See if we have changed groups or if we're at the end
                        if ((prevColumn == null || !prevColumn.IsInSameGroup(column)))
                        {
                            // Only add the element if this is not a group change on
                            // the first one
                            if (prevColumn != null)
                            {
                                // The offset advances before the finished group is added, so the
                                // next group starts at the finished group's right edge.
                                xOffsetFromParentToNextChild += rectSpecGroup.Width;
                                this.AddGroupElement(oldElements, firstColumnIndexInGroup, rectSpecGroup);
                            }

                            firstColumnIndexInGroup = i;
                            rectSpecGroup = rectSpec;
                            rectSpecGroup.Width = 0;
                            rectSpecGroup.X += xOffsetFromParentToNextChild;
                        }

                        // Add the width of the day we have left off with
                        rectSpecGroup.Width += dayView.GetColumnWidth(i);
                        prevColumn = column;

                    }
                    // Add the last element only if there were any columns
                    if (prevColumn != null)
                    {
                        AddGroupElement(oldElements, firstColumnIndexInGroup, rectSpecGroup);
                    }


                    // One shared scroll bar under all groups is used only when columns scroll
                    // across groups.
                    if (columnGroupSBHeight > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups)
                    {
                        addDayAreaColumnScroller = true;
                    }
                }
                else
                {
                    // Get the dayheader and day elements out of the collection or create a new one
                    HeadingAreaUIElement headingAreaElement = (HeadingAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(HeadingAreaUIElement), true);

                    if (headingAreaElement == null)
                        headingAreaElement = new HeadingAreaUIElement(this);

                    // The rect was not grown in this branch, but the height is set again so the
                    // heading takes only the heading height.
                    rectSpec.Height = headingAreaHeight;
                    headingAreaElement.Rect = rectSpec;
                    this.ChildElements.Add(headingAreaElement);

                    DayAreaUIElement dayElement = (DayAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(DayAreaUIElement), true);

                    if (dayElement == null)
                        dayElement = new DayAreaUIElement(this);

                    // need to set the x correctly to account for the time slot descriptor width
                    rectSpec = rectInsideBorders;
                    rectSpec.X += dayView.Metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;

                    // The day area sits right under the heading; rectSpec.Bottom is then the day
                    // area's bottom, where the scroll bar goes.
                    rectSpec.Y += headingAreaHeight;
                    rectSpec.Width = headingAreaWidth;
                    rectSpec.Height = dayAreaHeight;
                    dayElement.Rect = rectSpec;

                    this.ChildElements.Add(dayElement);

                    if (columnGroupSBHeight > 0)
                    {
                        addDayAreaColumnScroller = true;
                    }

                    // Verify the element locations after we set the size and position relative to the day view
                    dayElement.VerifyChildElements();
                }

                if (addDayAreaColumnScroller)
                {
                    Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement columnScrollerScrollArea = 
                        (Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)UIElement.ExtractExistingElement(
                        oldElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true);

                    if (columnScrollerScrollArea == null)
                        columnScrollerScrollArea = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, dayView.ColumnGroupScrollBar);
                    else
                        dayView.ConfigureColumnGroupScrollBar();

                    // We already advanced the rect to the bottom of the day area, since it will be
                    // positioned where the day area would otherwise end.
                    rectSpec.Y = rectSpec.Bottom;
                    rectSpec.Height = columnGroupSBHeight;

                    columnScrollerScrollArea.Rect = rectSpec;
                    this.ChildElements.Add(columnScrollerScrollArea);
                }
            }

            // Rect for the Timeslot Descriptor container element
            TimeSlotDescriptorAreaContainerUIElement descriptorArea = (TimeSlotDescriptorAreaContainerUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TimeSlotDescriptorAreaContainerUIElement), true);

            if (descriptorArea == null)
                descriptorArea = new TimeSlotDescriptorAreaContainerUIElement(this);

            rectSpec = rectInsideBorders;
            // We don't need a border after the heading area so add a 1 only if there is the day height border
            rectSpec.Y += metrics.HeadingAreaHeight + metrics.DayAreaBorderHeights[0];
            rectSpec.Width = metrics.TimeSlotDescriptorAreaMetrics.ContainerWidth;
            rectSpec.Height = metrics.TimeSlotDescriptorAreaMetrics.Height;
            int topOffset = metrics.TimeSlotDescriptorAreaMetrics.VerticalOffset;
            // The vertical offset moves the top down and takes the same amount off the height, so
            // the bottom edge stays put.
            rectSpec.Y += topOffset;
            rectSpec.Height -= topOffset;

            descriptorArea.Rect = rectSpec;
            this.ChildElements.Add(descriptorArea);
        }

        /// <summary>
        /// Builds or reuses one group element for the in-view columns that start at
        /// firstColumnIndex and fit in groupRect. The group takes its date and owner from that
        /// first column.
        /// </summary>
        private void AddGroupElement(UIElementsCollection oldElements, int firstColumnIndex, Rectangle groupRect)
        {
            UltraDayView dayView = this.DayView;
            
            InViewColumn column = dayView.InViewColumns[firstColumnIndex];

            // Group elements are taken from the old children in order, one per call, so existing
            // ones are reinitialized instead of rebuilt.
            GroupUIElement groupElement = (GroupUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GroupUIElement), true);
            if (groupElement == null)
                groupElement = new GroupUIElement(this, dayView, column.Date, column.Owner);
            else
                groupElement.Initialize(column.Date, column.Owner);

            groupElement.Rect = groupRect;
            this.ChildElements.Add(groupElement);

            // Lays out the group's children right after its rect is set, the same as the day area
            // in the ungrouped case.
            groupElement.VerifyChildElements();
        }

        #endregion //PositionChildElements

	}
}
