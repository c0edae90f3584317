/*
 * Builds a flat, navigation-ordered list of the timeline's owner rows and answers sequential
 * accessible navigation against it. Populate runs from the base constructor and can run again to
 * refresh. It gathers the owner elements under the client area and, for each owner in child order,
 * lists its header when owner headers are shown, then its activities, then its activity scroll
 * buttons. GetNavigationTarget steps through that list and hands off past either end: backward to
 * the last element of the manager's Intervals list, forward to the element from
 * GetScrollBarElement(true).
 */
namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// An iterator over all the activity-containing objects of the timeline.
    /// this is everything on the way from the top to the scroll buttons.
    /// </summary>
    internal class OwnerList : AccessibleElementListBase
    {
        #region Constructor
        internal OwnerList(UltraTimelineView control)
            : base(control)
        {
        }
        #endregion //Constructor

        #region Populate

        internal override void Populate( UltraTimelineView control )
        {
            // On the first call from the base constructor the list is still null; later calls
            // clear and reuse it.
            if ( this.flatList == null )
                this.flatList = new List<UIElement>( 10 );
            else
				this.flatList.Clear();

			UIElement rootElement = control.UIElement;
			object visibleOwners = control.VisibleOwners;
            // If OwnerGroupingStyle.Merged, only a single merged 
            // owner is added.
			int activityRows = control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged ? 1 : control.OwnersInView;
			// activityRows only sizes the initial capacity; the list grows if more owner elements
			// are found.
			List<OwnerUIElement> ownerElements = new List<OwnerUIElement>( activityRows );
            {
                ClientAreaUIElement clientElement = rootElement.GetDescendant(typeof(ClientAreaUIElement)) as ClientAreaUIElement;
                if (clientElement != null)
                {
                    foreach (UIElement element in clientElement.ChildElements)
                    {
                        if (element is OwnerUIElement)
                            ownerElements.Add(element as OwnerUIElement);
                    }
                }
            }

            // With no owner elements the list stays empty, so First and Last return null.
            if (ownerElements.Count > 0)
            {
				bool ownerHeadersVisible = control.OwnerHeadersVisibleResolved;
                foreach (OwnerUIElement ownerElement in ownerElements)
                {
					if ( ownerHeadersVisible )
					{
						OwnerHeaderUIElement ownerHeader = ownerElement.GetDescendant( typeof( OwnerHeaderUIElement ) ) as OwnerHeaderUIElement;
						if ( ownerHeader != null )
							this.flatList.Add( ownerHeader );
					}

                    ActivityAreaUIElement activityArea = ownerElement.GetDescendant(typeof(ActivityAreaUIElement)) as ActivityAreaUIElement;
                    if (activityArea != null)
                    {
                        // Scroll buttons are held back and appended after all of this owner's
                        // activities, so they follow the activities in navigation order wherever
                        // they sit among the child elements.
                        List<ActivityScrollButtonUIElement> scrollButtons = new List<ActivityScrollButtonUIElement>(2);
                        foreach (UIElement element in activityArea.ChildElements)
                        {
                            ActivityUIElementBase activity = element as ActivityUIElementBase;
                            if (activity != null)
                                this.flatList.Add(activity);
                            if (element is ActivityScrollButtonUIElement)
                                scrollButtons.Add(element as ActivityScrollButtonUIElement);
                        }
                        foreach (ActivityScrollButtonUIElement button in scrollButtons)
                            this.flatList.Add(button);
                    }
                }
            }
        }
        #endregion //Populate

        #region GetNavigationTarget

        internal UIElement GetNavigationTarget(UIElement item, AccessibleNavigation direction)
        {
            switch (direction)
            {
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                // In Horizontal navigation, calculate as normal.
                case AccessibleNavigation.Next:
                case AccessibleNavigation.Previous:
                    {
                        bool next = direction == AccessibleNavigation.Right || direction == AccessibleNavigation.Next;
                        UIElement elemNext = this.GetNextOrPreviousItem(item, next);
                        // GetNextOrPreviousItem returns null at either end and also when the item
                        // is not in this list, so in both cases moving backward leads to the
                        // Intervals list's last element and moving forward to the scroll bar
                        // element.
                        if (elemNext != null)
                            return elemNext;
                        else if (!next)
                            return this.control.AccessibleObjectManager.Intervals.Last;
                        else
                            return this.control.AccessibleObjectManager.GetScrollBarElement(true);
                    }
            }

            // Up, Down and every other direction have no target in this list.
            return null;
        }
        #endregion //GetNavigationTarget
    }
}
