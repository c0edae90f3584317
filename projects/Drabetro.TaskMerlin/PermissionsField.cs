/*
 * Serializable field-edit settings: AllFields starts true and ExcludedFields starts empty.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class PermissionsField
    {
        public bool AllFields = true;
        public string ExcludedFields = string.Empty;
    }
}
