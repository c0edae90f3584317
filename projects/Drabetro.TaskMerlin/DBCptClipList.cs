using System;
using System.Collections.Generic;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Just a convenience subclass to get in line with the CptList definition
    /// When DBCpts are constructed, CptList clients can construct this instead of calling 
    /// the layer methods every time.
    /// </summary>
    [Serializable]
    [DoNotObfuscate]
    public class DBCptClipList : List<ClipDB>
    {
        public DBCptClipList()
        {
        }
    }
}
