/*
 * Builds a flat, navigation-ordered list of the timeline's interval labels and column headers, and
 * answers accessible navigation requests against it. Populate runs from the base constructor and
 * can run again to refresh. It indexes the label elements by their interval, then walks the column
 * headers in child order and puts each label just before the first header of its interval.
 * GetNavigationTarget steps through that order for sequential and horizontal moves, handing off to
 * the manager's Owners list past the end, and for vertical moves finds the nearest element
 * overlapping horizontally.
 */
namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// An iterator over the interval headers of the timeline.
    /// </summary>
    internal class IntervalList : AccessibleElementListBase
    {
        internal IntervalList(UltraTimelineView control)
            : base(control)
        {
        }

        internal override void Populate( UltraTimelineView control )
        {
            // The base constructor calls Populate before this constructor's body runs, so the list
            // is null on the first call; later calls clear and reuse it.
            if ( this.flatList == null )
                this.flatList = new List<UIElement>( 10 );
            else
                this.flatList.Clear();

            DateTimeIntervalsCollectionBase visibleIntervals = control.VisibleIntervals;

            UIElement rootElement = control.UIElement;
            UIElementsCollection collection = null;
            Dictionary<DateTimeInterval, DateTimeIntervalLabelUIElement> dateHeaders = null;
            // Without a label area, dateHeaders stays null: no labels are inserted, but the column
            // headers are still listed.
            DateTimeIntervalLabelAreaUIElement intervalLabelArea = rootElement.GetDescendant(typeof(DateTimeIntervalLabelAreaUIElement)) as DateTimeIntervalLabelAreaUIElement;
            if (intervalLabelArea != null)
            {
                dateHeaders = new Dictionary<DateTimeInterval, DateTimeIntervalLabelUIElement>(visibleIntervals.Count);
                collection = intervalLabelArea.ChildElements;
                foreach (UIElement element in collection)
                {
                    DateTimeIntervalLabelUIElement dateHeader = element as DateTimeIntervalLabelUIElement;
                    // Each label must carry a distinct interval, since Dictionary.Add throws on a
                    // repeated key.
                    if (dateHeader != null)
                        dateHeaders.Add(dateHeader.DateTimeInterval, dateHeader);
                }
            }

            {
                // Get ColumnHeaderUIElements
                ColumnHeaderAreaUIElement techHeaderArea = rootElement.GetDescendant(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;
                if (techHeaderArea != null)
                {
                    collection = techHeaderArea.ChildElements;
                    DateTimeInterval lastInterval = null;
                    foreach (UIElement element in collection)
                    {
                        ColumnHeaderUIElement columnHeader = element as ColumnHeaderUIElement;
                        if (columnHeader != null)
                        {
                            DateTimeInterval currentInterval = columnHeader.DateTimeInterval;
                            // Consecutive headers sharing an interval get one label, placed before
                            // the first of them; headers A, A, B give labelA, A, A, labelB, B when
                            // both intervals have label text.
                            if (currentInterval != lastInterval)
                            {
                                lastInterval = currentInterval;
                                if (dateHeaders != null && !string.IsNullOrEmpty(currentInterval.LabelText))
                                {
                                    DateTimeIntervalLabelUIElement dateHeader = null;
                                    if (dateHeaders.TryGetValue(currentInterval, out dateHeader))
                                        this.flatList.Add(dateHeader);
                                }
                            }

                            this.flatList.Add(element);
                        }
                    }
                }
            }
        }

        internal UIElement GetNavigationTarget(UIElement item, AccessibleNavigation direction)
        {
            int count = this.flatList.Count;
            int index = this.flatList.IndexOf(item);
            if (index < 0)
                return null;

            switch (direction)
            {
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                // In Horizontal navigation, calculate as normal.
                case AccessibleNavigation.Next:
                case AccessibleNavigation.Previous:
                    {
                        // At either end GetNextOrPreviousItem returns null, so moving back from
                        // the first element yields null, while moving forward from the last
                        // continues to the first element of the Owners list.
                        bool next = direction == AccessibleNavigation.Right || direction == AccessibleNavigation.Next;
                        UIElement elemNext = this.GetNextOrPreviousItem(item, next);
                        if (elemNext != null)
                            return elemNext;
                        else if (!next)
                            return null;
                        else
                            return this.control.AccessibleObjectManager.Owners.First;
                    }
                case AccessibleNavigation.Up:
                case AccessibleNavigation.Down:
                    {
                        bool up = direction == AccessibleNavigation.Up;

                        System.Drawing.Rectangle rect = item.Rect;
                        // The scan runs from the item toward the start for Up or the end for Down,
                        // skipping the item itself.
                        int end = up ? -1 : count;
                        int increment = up ? -1 : 1;
                        for (int i = index; i != end; i += increment)
                        {
                            UIElement next = this.flatList[i];
                            if (next != item)
                            {
                                System.Drawing.Rectangle nextRect = next.Rect;
                                // With the candidate's top aligned to the item's, only their x
                                // ranges decide the intersection test below.
                                nextRect.Y = rect.Top;

								// Compare with the item's height so that only the
								// horizontal overlap is considered.
								if ( nextRect.Height != rect.Height )
									nextRect.Height = rect.Height;

                                // IntersectsWith needs a real overlap, so touching edges don't
                                // count: with a label at x 0–200 followed by headers at 0–100 and
                                // 100–200, Up from the second header skips the first and returns
                                // the label.
                                if (nextRect.IntersectsWith(rect))
                                    return next;
                            }
                        }

                        // No overlapping element lies in that direction, so the method returns
                        // null.
                        break;
                    }
            }

            return null;
        }
    }
}
