/*
 * Serializable flag and ID string, defaulting to false and empty.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class PermissionsActor
    {
        public bool IsLimited = false;
        public string LimitedIDs = string.Empty;
    }
}
