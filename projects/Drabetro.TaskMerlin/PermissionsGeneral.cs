/*
 * Serializable set of six boolean flags, all initialised to true, so a new instance has every flag
 * set until one is cleared.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class PermissionsGeneral
    {
        public bool CanManageItemTypes = true;
        public bool CanManageStatusTypes = true;
        public bool CanManageContextTypes = true;
        public bool CanManagePriorityTypes = true;
        public bool CanManageImpactTypes = true;

        public bool CanEditPublicFilters = true;
    }
}
