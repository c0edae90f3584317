/*
 * Wraps one item-field row and resolves the other field components that its settings and column
 * point to. Each lookup turns a column or field ID into an int and asks the owning
 * ItemFieldCptLayer's FindCptByID. The mode, self, parent and owner variants work out their column
 * on every call. The permission, mapping, origin, name, image, display, filter and units variants
 * keep their result in a private field after the first successful lookup. When the target is not
 * found, a lookup throws, except for the image field, which returns null. The header name serves
 * display, ToString and the two sort comparisons.
 */
using System;
using Columns = Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	public class ItemFieldCpt:FieldCpt
	{
		internal ItemFieldCpt(ItemFieldCptLayer layer, ItemFieldCpt parentCpt,
			DBItemFieldRow dbRow):base(layer, parentCpt, dbRow)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Makes row errors from this component surface as ItemFieldCptRowException carrying this
		/// field.
		/// </summary>
		protected override void OnThrowCptRowException(string message)
		{	throw new ItemFieldCptRowException(this, message);	}

		public override string ToString()
		{	return this.HeaderName;	}

		/// <summary>
		/// The value comes from the item, with this field passed as the column to read.
		/// </summary>
		public object Cell(ItemCpt cpt)
		{	return cpt.Cell(this);	}

		public ItemFieldCptLayer Layer
		{	get {	return (ItemFieldCptLayer)_Layer;	}	}

		public new DBItemFieldRow DBRow
		{	get {	return (DBItemFieldRow)_DBRow;	}	}

		/// <summary>
		/// A field is hidden when its column ID, taken as an int, equals its parent's ID.
		/// </summary>
		protected override bool IsShown {get {return !((int)this.ID == this.Parent.ID);}}

		// Rationale: This is to avoid casting every time we need access to this 
		// method.
		public new Columns.ItemColumn ID
		{	get {return (Columns.ItemColumn)base.ID;}	}

		//------------------------------------------------------
		private TMItemFieldSettings TMField
		{	get {	return this.DBRow.Data.TMField;	}	}

		/// <summary>
		/// Maps this field's column to its counterpart in the given mode, then finds that column in
		/// the layer. Nothing is cached, so each call repeats the lookup. A missing counterpart
		/// throws, and the message names both the mode and the column.
		/// </summary>
		public ItemFieldCpt ModeFieldCpt(Columns.ItemColumnMode mode)
		{
			Columns.ItemColumn newColumn = 
				Columns.ItemColumns.ItemColumn(mode, this.ID);

			ItemFieldCpt result = this.Layer.FindCptByID((int)newColumn);

			if (result == null)
				throw new Exception("Mode (" + mode.ToString() + ") Field Cpt not found: " + newColumn.ToString());

			return result;
		}

		/// <summary>
		/// Same pattern as ModeFieldCpt, using the Self column, and the lookup is repeated on every
		/// read.
		/// </summary>
		public ItemFieldCpt SelfFieldCpt
		{
			get
			{
				Columns.ItemColumn newColumn = 
					Columns.ItemColumns.Self(this.ID);

				ItemFieldCpt result = this.Layer.FindCptByID((int)newColumn);

				if (result == null)
					throw new Exception("Self Field Cpt not found: " + newColumn.ToString());

				return result;
			}
		}

		/// <summary>
		/// Resolves the Parent counterpart of this column on every read and throws when the layer
		/// lacks it.
		/// </summary>
		public ItemFieldCpt ParentFieldCpt
		{
			get
			{
				Columns.ItemColumn newColumn = 
					Columns.ItemColumns.Parent(this.ID);

				ItemFieldCpt result = this.Layer.FindCptByID((int)newColumn);

				if (result == null)
					throw new Exception("Parent Field Cpt not found: " + newColumn.ToString());

				return result;
			}
		}

		/// <summary>
		/// Resolves the OwnerItem counterpart of this column on every read and throws when the
		/// layer lacks it.
		/// </summary>
		public ItemFieldCpt OwnerItemFieldCpt
		{
			get
			{
				Columns.ItemColumn newColumn = 
					Columns.ItemColumns.OwnerItem(this.ID);

				ItemFieldCpt result = this.Layer.FindCptByID((int)newColumn);

				if (result == null)
					throw new Exception("Owner Field Cpt not found: " + newColumn.ToString());

				return result;
			}
		}

		//------------------------------------------------------
		public string MappingName
		{
			// The prefix depends on the mapping field's mode, not on this field's mode. Parent
			// mode gives "Parent(Item_Parent)." plus the name, OwnerItem mode gives
			// "Parent(Item_Owner)." plus the name, and any other mode gives the bare name. For
			// example, a mapping field named Title in Parent mode yields
			// "Parent(Item_Parent).Title".
			get 
			{
				ItemFieldCpt mappingCpt = this.MappingFieldCpt;

				switch (mappingCpt.TMField.Mode)
				{
					case Columns.ItemColumnMode.Parent:		return "Parent(Item_Parent)." + mappingCpt.Name; 
					case Columns.ItemColumnMode.OwnerItem:	return "Parent(Item_Owner)." + mappingCpt.Name; 
				}

				return mappingCpt.Name;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt permissionFieldCpt;

		public ItemFieldCpt PermissionFieldCpt
		{
			get
			{
				if (this.permissionFieldCpt != null)
					return this.permissionFieldCpt;

				// The ID comes from the row's TMField settings and is cast to int for the layer
				// lookup.
				this.permissionFieldCpt = this.Layer.FindCptByID((int)this.TMField.PermissionFieldID);

				if (this.permissionFieldCpt == null)
					throw new Exception("Edit field not found: " + this.TMField.PermissionFieldID.ToString());

				return this.permissionFieldCpt;
			}
		}

		//---------------------------------------------------------
		private ItemFieldCpt mappingFieldCpt;

		/// <summary>
		/// Private and used here only by MappingName. It follows the same cache-then-throw pattern
		/// as PermissionFieldCpt.
		/// </summary>
		private ItemFieldCpt MappingFieldCpt
		{
			get
			{
				if (this.mappingFieldCpt != null)
					return this.mappingFieldCpt;

				this.mappingFieldCpt = this.Layer.FindCptByID((int)this.TMField.MappingFieldID);

				if (this.mappingFieldCpt == null)
					throw new Exception("Mapping field not found: " + this.TMField.MappingFieldID.ToString());

				return this.mappingFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt originFieldCpt;

		public ItemFieldCpt OriginFieldCpt
		{
			get
			{
				if (this.originFieldCpt != null)
					return this.originFieldCpt;

				this.originFieldCpt = this.Layer.FindCptByID((int)this.TMField.OriginFieldID);

				if (this.originFieldCpt == null)
					throw new Exception("Origin field not found: " + this.TMField.OriginFieldID.ToString());

				return this.originFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt nameFieldCpt;

		public ItemFieldCpt NameFieldCpt
		{
			get
			{
				if (this.nameFieldCpt != null)
					return this.nameFieldCpt;

				this.nameFieldCpt = this.Layer.FindCptByID((int)this.TMField.NameFieldID);

				if (this.nameFieldCpt == null)
					throw new Exception("Name field not found: " + this.TMField.NameFieldID.ToString());

				return this.nameFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt imageFieldCpt;

		/// <summary>
		/// A missing image field is stored as null, so the cache never holds it. The layer is
		/// searched again on every read, and callers must handle a null result.
		/// </summary>
		public ItemFieldCpt ImageFieldCpt
		{
			get
			{
				if (this.imageFieldCpt != null)
					return this.imageFieldCpt;

				// Not all items have an image ID, so no exception
				// is thrown if not found.
				this.imageFieldCpt = this.Layer.FindCptByID((int)this.TMField.ImageFieldID);
				return this.imageFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt displayFieldCpt;

		public ItemFieldCpt DisplayFieldCpt
		{
			get
			{
				if (this.displayFieldCpt != null)
					return this.displayFieldCpt;

				this.displayFieldCpt = this.Layer.FindCptByID((int)this.TMField.DisplayFieldID);

				if (this.displayFieldCpt == null)
					throw new Exception("Display field not found: " + this.TMField.DisplayFieldID.ToString());

				return this.displayFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt filterFieldCpt;

		public ItemFieldCpt FilterFieldCpt
		{
			get
			{
				if (this.filterFieldCpt != null)
					return this.filterFieldCpt;

				this.filterFieldCpt = this.Layer.FindCptByID((int)this.TMField.FilterFieldID);

				if (this.filterFieldCpt == null)
					throw new Exception("Filter field not found: " + this.TMField.FilterFieldID.ToString());

				return this.filterFieldCpt;
			}
		}

		//------------------------------------------------------
		private ItemFieldCpt unitsFieldCpt;

		public ItemFieldCpt UnitsFieldCpt
		{
			get
			{
				if (this.unitsFieldCpt != null)
					return this.unitsFieldCpt;

				this.unitsFieldCpt = this.Layer.FindCptByID((int)this.TMField.UnitsFieldID);

				if (this.unitsFieldCpt == null)
					throw new Exception("Units field not found: " + this.TMField.UnitsFieldID.ToString());

				return this.unitsFieldCpt;
			}
		}

		//------------------------------------------------------
		private bool isCustomHeaderText = false;

		public string HeaderName
		{
			get
			{
				if (this.isCustomHeaderText == false)
					return this.DBRow.Data.TMField.DefaultHeaderText;
				
				return this.DBRow.Data.TMField.CustomHeaderText;
			}
		}

		//------------------------------------------------------
		// NOTE: This method is used when sorting, so the method signature *MUST* be
		// the same as delegate Comparison<T>.
		public int CompareHeaderName(Cpt firstCpt, Cpt secondCpt)
		{
			// Both arguments are cast to ItemFieldCpt, so any other Cpt kind throws
			// InvalidCastException. The ordering is string.CompareTo, which is culture-sensitive.
			return ((ItemFieldCpt)firstCpt).HeaderName.CompareTo(((ItemFieldCpt)secondCpt).HeaderName);
		}

		//------------------------------------------------------
		// NOTE: This method is used when sorting, so the method signature *MUST* be
		// the same as delegate Comparison<T>.
		public int CompareNameCptHeaderName(Cpt firstCpt, Cpt secondCpt)
		{
			// Orders by the header of each field's name field. This resolves and caches
			// NameFieldCpt on both arguments and throws if either has none.
			return ((ItemFieldCpt)firstCpt).NameFieldCpt.HeaderName.CompareTo(((ItemFieldCpt)secondCpt).NameFieldCpt.HeaderName);
		}

		//---------------------------------------------------------
		public override string RowFilter
		{
			get
			{
				// Item fields add no filter of their own.
				return string.Empty;
			}
		}
	}
}
