/*
 * Groups field-edit, view-filter and two actor settings with three flags; nested objects are
 * created inline so none starts null, and the flags start true.
 */
using System;
namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class PermissionsItem
    {
        public PermissionsField FieldEdit = new PermissionsField();
        public PermissionsFilter View = new PermissionsFilter();
        public PermissionsActor AssignedTo = new PermissionsActor();
        public PermissionsActor OwnedBy = new PermissionsActor();
        public bool CanPermanentlyDelete = true;
        public bool CanSetColors = true;
        public bool CanSetRecurrence = true;
    }
}
