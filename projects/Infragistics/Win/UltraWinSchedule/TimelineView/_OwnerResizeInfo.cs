/*
 * Tracks the state of an owner resize operation. Start marks it in progress, and callers record
 * rectangles in InvertedRects. InvertRects replays those rectangles through a delegate, and End
 * replays them once more and resets all state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
    internal class _OwnerResizeInfo
    {
        private int? lastOwnersInView = null;
        private List<Rectangle> invertedRects = null;
        private bool inProgress = false;
        RectDelegate invertRectImpl = null;

        public int? LastOwnersInView
        {
            get { return this.lastOwnersInView; }
            set { this.lastOwnersInView = value; }
        }

        /// <summary>
        /// Created on first access. End drops the list, so the next access starts a new empty one.
        /// </summary>
        public List<Rectangle> InvertedRects
        {
            get
            {
                if (null == this.invertedRects)
                    this.invertedRects = new List<Rectangle>();

                return this.invertedRects;
            }
        }

        public bool InProgress
        {
            get { return this.inProgress; }
        }

        public void Start(RectDelegate invertRectImpl)
        {
            this.invertRectImpl = invertRectImpl;

            this.inProgress = true;
        }

        public void End(RectDelegate invertRectImpl)
        {
            this.InvertRects(invertRectImpl, true);
            this.inProgress = false;
            this.invertedRects = null;
            this.lastOwnersInView = null;
        }

        /// <summary>
        /// Does nothing when the delegate's target is not a live UIElement or when no rectangles
        /// are recorded. Otherwise it calls the delegate for each rectangle in order and empties
        /// the list if clear is true.
        /// </summary>
        public void InvertRects(RectDelegate invertRectImpl, bool clear)
        {
            UIElement elementToInvert = invertRectImpl.Target as UIElement;
            if (null == elementToInvert || elementToInvert.Disposed)
                return;

            if (null != this.invertedRects && 0 != this.invertedRects.Count)
            {
                foreach (Rectangle r in this.invertedRects)
                    invertRectImpl(r);

                if (clear && null != this.invertedRects)
                    this.invertedRects.Clear();
            }
        }
    }
}
