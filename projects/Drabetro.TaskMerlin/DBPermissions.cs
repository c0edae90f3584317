/*
 * Wraps a TMPermissions object and lifts its nested answers into flat properties: which items may
 * be reached, which fields may be edited, and which attribute type lists may be managed. Each
 * property reads through TMPermissions on every call, so replacing that field changes every answer
 * at once.
 */
namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The permission set of a permission row with the questions the layers ask of it.
	/// </summary>
	public class DBPermissions
	{
		/// <summary>
		/// Each property below dereferences this and its nested parts on every read.
		/// </summary>
		public TMPermissions TMPermissions;

		internal DBPermissions(TMPermissions permissions)
		{
			TMPermissions = permissions;
		}

		public bool AllItems { get { return TMPermissions.Access.AllItems; } }
		public string ExcludedItems { get { return TMPermissions.Access.ExcludedItems; } }
		public bool AllFields { get { return TMPermissions.Item.FieldEdit.AllFields; } }
		public string ExcludedFields { get { return TMPermissions.Item.FieldEdit.ExcludedFields; } }
		public bool CanManageItemTypes { get { return TMPermissions.General.CanManageItemTypes; } }
		public bool CanManageStatusTypes { get { return TMPermissions.General.CanManageStatusTypes; } }
		public bool CanManageContextTypes { get { return TMPermissions.General.CanManageContextTypes; } }
		public bool CanManagePriorityTypes { get { return TMPermissions.General.CanManagePriorityTypes; } }
		public bool CanManageImpactTypes { get { return TMPermissions.General.CanManageImpactTypes; } }
	}
}
