/*
 * Root serializable object combining access, item and general sections, each created inline so
 * none starts null.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class TMPermissions
    {
        public PermissionsAccess Access = new PermissionsAccess();
        public PermissionsItem Item = new PermissionsItem();
        public PermissionsGeneral General = new PermissionsGeneral();
    }
}
