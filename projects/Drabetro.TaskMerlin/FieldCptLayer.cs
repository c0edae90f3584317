/*
 * Component layer for field tables: finds fields by scanning the root's direct children, treats ID
 * 0 as absent, and rejects loading from a clip. Subclasses decide which fields are writable.
 */
using System;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Attributes;

namespace Drabetro.TaskMerlin
{
	public abstract class FieldCptLayer : DBCptLayer
	{
		public abstract bool IsWritable(FieldCpt cpt);

		internal FieldCptLayer(DBCptLayers dbLayers, DBCptTable dbTable)
			: base(dbLayers, dbTable)
		{

		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		internal new FieldCpt Root
		{
			get
			{
				Cpt rootCpt = _Root;
				return (FieldCpt)rootCpt;
			}
		}


		/// <summary>
		/// Checks only the root's direct children, so deeper components are never found. It returns
		/// null for 0 or when no child has the given ID.
		/// </summary>
		protected override Cpt OnFindCptByID(int id)
		{
			// not found if ID = 0
			if (id == 0)
			{
				return null;
			}

			foreach (FieldCpt fieldCpt in this.Root.ChildList)
			{
				if (fieldCpt.ID == id)
					return fieldCpt;
			}
			return null;
		}

		public FieldCpt FindCptByID(int ID)
		{
			return (FieldCpt)OnFindCptByID(ID);
		}

		public bool IsReadOnly(FieldCpt cpt)
		{
			return !IsWritable(cpt);
		}

		/// <summary>
		/// Always throws after the base call, so fields can be loaded only from data rows.
		/// </summary>
		protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip)
		{
			base.OnLoadComponent(parentCpt, clip);
			throw new NotSupportedException("OnLoadComponent not supported for fields (Clip not supported)");
		}
	}
}
