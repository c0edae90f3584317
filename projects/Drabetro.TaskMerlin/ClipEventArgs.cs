/*
 * Event arguments that carry one Clip, set once in the constructor and then exposed read-only.
 */
using System;

namespace Drabetro.TaskMerlin
{
    public class ClipEventArgs : EventArgs
    {
        private Clip mClip;

        public ClipEventArgs(Clip Clip)
            : base()
        {
            mClip = Clip;
        }
        public Clip Clip
        {
            get
            {
                return mClip;
            }
        }
    }
}
