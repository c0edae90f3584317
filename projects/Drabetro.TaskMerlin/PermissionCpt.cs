/*
 * Wraps one permission row and turns it into a row filter and a per-field edit check, reading
 * global and row settings through its PermissionCptLayer.
 */
using Columns = Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	public class PermissionCpt:DBCpt
	{
		internal PermissionCpt(PermissionCptLayer layer, PermissionCpt parentCpt,
			DBPermissionRow dbRow): base(layer, parentCpt, dbRow)
		{
		}

		//---------------------------------------------------------
		protected override void OnThrowCptRowException(string message)
		{	throw new PermissionCptRowException(this, message);	}

		public PermissionCptLayer Layer
		{	get {	return (PermissionCptLayer)_Layer;	}	}

		public new PermissionCpt Parent
		{	get {	return (PermissionCpt)_Parent;	}	}

		public new DBPermissionRow DBRow
		{	get {	return (DBPermissionRow)_DBRow;	}	}

		//---------------------------------------------------------
		public override int ImageIndex
		{	get {	return 62;	}	}

		/// <summary>
		/// Hidden when its ID equals its parent's ID.
		/// </summary>
		protected override bool IsShown {get {return !(ID == this.Parent.ID);}}

		public override string RowFilter
		{	
			get
			{
				// With permissions disabled globally, no rows are filtered out.
				if (this.Layer.DBLayers.DBSettings.Permissions.Enabled == false)
					return string.Empty;

				// Combines the access condition with the item view query from this row's
				// permissions.
				string result = JoinQueries("Access = TRUE", this.DBRow.Data.TMPermissions.TMPermissions.Item.View.Query);
				return result;
			}
		}

		//------------------------------------------------------
		internal bool CanEditField(ItemFieldCpt cpt)
		{
			// The checks run in order. First, the field's permission field must allow editing.
			// Then AllFields grants access. Otherwise the field is refused when its permission
			// field's ID, not its own, is found in ExcludedFields by the layer's IsInTree. This
			// step throws if the field has no permission field.
			ItemFieldCpt itemPermissionFieldCpt = cpt.PermissionFieldCpt;

			if (itemPermissionFieldCpt.DBRow.Data.TMField.CanEdit == false)
				return false;

			if (this.DBRow.Data.TMPermissions.AllFields)
				return true;

			if (this.Layer.IsInTree(this.DBRow.Data.TMPermissions.ExcludedFields, (int)itemPermissionFieldCpt.ID))
				return false;

			return true;
		}
	}
}
