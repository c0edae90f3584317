namespace Infragistics.Win.UltraWinSchedule.TimelineView.Section508
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// A list of accessible elements that can be managed by the accessible object manager.
    /// </summary>
    internal abstract class AccessibleElementListBase
    {
        #region Public Members

        /// <summary>
        /// A flat view of the accessible objects
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The elements stored in this structure are based on a collating of the elements in the owner ui element tree.
        /// It can be reasonably assumed that the elements in this structure are in the same relative order as the elements in the tree.
        /// </para>
        /// </remarks>
        internal List<UIElement> flatList;

        #endregion //Public Members

        #region Internal Members

        /// <summary>
        /// Owning control of owner iterator collection.
        /// </summary>
        internal UltraTimelineView control;

        /// <summary>
        /// Populates the flat list from the element tree of the specified control.
        /// </summary>
        internal abstract void Populate(UltraTimelineView control);

        /// <summary>
        /// The constructor calls the abstract Populate before any derived constructor body runs, so
        /// Populate must create flatList itself and must not depend on fields a subclass sets in
        /// its constructor.
        /// </summary>
        internal AccessibleElementListBase(UltraTimelineView control)
        {
            this.control = control;
            this.Populate(control);
        }

        /// <summary>
        /// Returns the neighbour in list order, or null when the item is not in the list or is
        /// already the first (previous) or last (next) element.
        /// </summary>
        internal UIElement GetNextOrPreviousItem(UIElement item, bool next)
        {
            int i = -1;
            int index = this.flatList.IndexOf(item);

            if (index < 0)
                return null;

            int increment = next ? 1 : -1;
            i = index + increment;

            //Clamp between min/max
            i = System.Math.Max(0, i);
            // With a single element, or at either end, the clamp lands back on the item itself,
            // and the comparison below turns that into null.
            i = System.Math.Min(i, this.flatList.Count - 1);

            UIElement elemNew = i == -1 ? null : this.flatList[i];

            // Return nothing if no other element has been found.
            return elemNew != item ? elemNew : (UIElement)null;
        }

        #endregion //Internal Members

        #region Public Members
        /// <summary>
        /// Returns the number of elements.
        /// </summary>
        internal int Count
        {
            get { return this.flatList.Count; }
        }

        /// <summary>
        /// Returns the element at the specified index, relative to the overall collection
        /// </summary>
        internal UIElement this[int index]
        {
            get 
            {
                // Out-of-range indexes yield null rather than throwing, so callers can probe past
                // either end.
                if (index < 0 || index >= this.flatList.Count)
                    return null;

                return this.flatList[index];
            }
        } 

        /// <summary>
        /// Returns the first element in the iterator
        /// </summary>
        internal UIElement First
        {
            get { return this.flatList.Count > 0 ? this.flatList[0] : null; }
        }

        /// <summary>
        /// Returns the last element in the iterator
        /// </summary>
        internal UIElement Last
        {
            get { return this.flatList.Count > 0 ? this.flatList[this.flatList.Count - 1] : null; }
        }

        #endregion //Public Members
    }
}
