/*
 * Clip event arguments that also carry an integer depth, fixed at construction.
 */
namespace Drabetro.TaskMerlin
{
    public class DepthClipEventArgs : ClipEventArgs
    {
        private int mDepth;

        public DepthClipEventArgs(Clip Clip, int depth)
            : base(Clip)
        {
            mDepth = depth;

        }

        public int Depth
        {
            get
            {
                return mDepth;
            }
        }

    }
}
