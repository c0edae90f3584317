/*
 * Abstract base that makes subclasses supply an integer ID, parent ID and name, and zeroes them
 * through those overrides.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    [DoNotObfuscate]
    public abstract class ClipDB : Clip
    {
        public abstract Int32 ID {get; set;}
        public abstract Int32 ParentID {get; set;}
        public abstract String Name {get; set;}

        public ClipDB()
        {
            // These calls reach the subclass setters before the subclass constructor runs, so its
            // own values replace these defaults.
            ID = 0;
            ParentID = 0;
            Name = String.Empty;
        }
    }
}
