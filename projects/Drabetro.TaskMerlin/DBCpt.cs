using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Windows.Forms;

using Drabetro.TaskMerlin.Utils;
using CPT = Drabetro.TaskMerlin.Cpt;
using DBROW = Drabetro.TaskMerlin.DBCptRow;
using DBCPT = Drabetro.TaskMerlin.DBCpt;


namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Base component class for the <see cref="TaskMerlin.Database"/> layered component framework. <see cref="DBCpt"/> overrides 
	/// the <see cref="Cpt"/> base class with enhancements supporting the <see cref="TaskMerlin.Database"/> component layer framework. 
	/// In particular, the <see cref="DBCpt"/> class enhances the <see cref="Cpt"/> with the properties it needs to integrate with 
	/// <see cref="TaskMerlin.Database"/> and the <see cref="DBCptLayer"/> classes which support <see cref="TaskMerlin.Database"/> 
	/// fully.
	/// </summary>
	/// <remarks>
	/// <para><see cref="DBCpt"/> objects live in a database variant of component layers (<see cref="DBCptLayer"/>) and share the 
	/// the same persistence format and marshalling code with their associated <see cref="TaskMerlin.Database"/> database rows 
	/// (<see cref="DBCptRow"/>) objects in the same <see cref="TaskMerlin.Database"/> database layer (<see cref="DBCptLayer"/>). 
	/// <see cref="DBCpt"/> objects are associated one-to-one with corresponding <see cref="DBCptRow"/> objects (where those 
	/// <see cref="DBCptRow"/> objects translate to individual rows of data in a <see cref="TaskMerlin.Database"/> database table).
	/// </para>
	/// <para>Like its base class <see cref="Cpt"/>, this class is abstract and cannot be instantiated directly. Concrete types such 
	/// as <see cref="ActorCpt"/>, <see cref="FilterCpt"/> and <see cref="TimesheetCpt"/> are inherited indirectly from the base 
	/// class <see cref="Cpt"/>.
	/// </para>
	/// </remarks>
	/// <seealso cref="Cpt"/>
	/// <seealso cref="DBCptContext"/>
	/// <seealso cref="DBCptLayer"/>
	/// <seealso cref="DBCptRow"/>
	/// <seealso cref="DBFolderCpt"/>
	/// <seealso cref="ActorCpt"/>
	/// <seealso cref="FilterCpt"/>
	/// <seealso cref="TimesheetCpt"/>
	/// <seealso cref="ActorFilterCpt"/>
	/// <seealso cref="WorkListViewCpt"/>
	/// <seealso cref="ActorViewCpt"/>
	/// <seealso cref="ActorRelationViewCpt"/>
	public abstract class DBCpt : CPT
	{
		/// <summary>
		/// DB Row for this DB Component.
		/// </summary>
		protected DBCptRow _DBRow;

		/// <summary>
		/// Constructor for <see cref="DBCpt"/> and it's derivatives.
		/// </summary>
		/// <param name="layer">
		/// <see cref="DBCptLayer"/> that contains this <see cref="DBCpt"/>.
		/// </param>
		/// <param name="parentCpt">
		/// If this item has a parent, pass the parent here. <b>Null</b> otherwise.
		/// </param>
		/// <param name="dbRow">
		/// A <see cref="DBCptRow"/> instance containing information about the function of this <see cref="CPT"/>.
		/// </param>
		internal DBCpt(DBCptLayer layer, DBCpt parentCpt, DBCptRow dbRow)
			: base(layer, parentCpt)
		{
			// Links the row back to this component so the pair stays one-to-one; the row must not
			// be null, or the back-link throws before the base constructor's work can be used.
			_DBRow = dbRow;
			_DBRow.Cpt = this;
		}

		/// <exclude/>
		protected override void Dispose (bool disposing)
		{
			// Only on explicit disposal; on the finalizer path the row may already be collected
			// and must not be touched.
			if (disposing)
			{
				// Clears the row's back-link before dropping our own reference, so the row no
				// longer points at a disposed component.
				_DBRow.Cpt = null;
				_DBRow = null;
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// References the Layer on which this <see cref="DBCpt"/> resides.
		/// </summary>
		/// <seealso cref="DBCptLayer"/>
		public new DBCptLayer Layer { get { return (DBCptLayer) _Layer; } }
		/// <summary>
		/// Returns the child <see cref="DBCpt"/> at the specified childIndex.
		/// </summary>
		/// <param name="childIndex">Index to the child <see cref="DBCpt"/>.</param>
		/// <returns>The specified <see cref="DBCpt"/>.</returns>
		public new DBCpt ChildCpt (int childIndex) { return (DBCpt) _ChildCpt (childIndex); }

		/// <summary>
		/// <see cref="DBCptRow"/> of this <see cref="DBCpt"/>.
		/// </summary>
		public DBCptRow DBRow { get { return _DBRow; } }

		/// <seealso cref="CPT.StoredInDatabase"/>
		protected override bool StoredInDatabase
		{
			// Persistence is decided by the row, not by the component.
			get { return DBRow.Persistent; }
		}

		/// <summary> Returns the ID of this DBCpt. According with the <see cref="TaskMerlin.Database"/> framework, this value can
		/// be used to look up this DBCpt in the database table.
		/// </summary>
		public override int ID { get { return DBRow.ID; } }
		/// <summary>
		/// ID and Name come straight from the row, so they change whenever the row's values change.
		/// </summary>
		public override string Name { get { return DBRow.Name; } }

		/// <seealso cref="CPT.ImageIndex"/>
		public override int ImageIndex
		{
			get
			{
				// Falls back to image 118 when no image list is set or the row's image ID is
				// outside it, e.g. ID 40 with 30 images returns 118, while ID 12 returns 12.
				if (Layer.ImageList == null || DBRow.ImageID < 0 || DBRow.ImageID >= Layer.ImageList.Images.Count)
					return 118;
				return DBRow.ImageID;
			}
		}
	
		/// <summary>
		/// Joining is delegated to the database that owns this row's table, so the result follows
		/// that database's query syntax.
		/// </summary>
		protected string JoinQueries (string query1, string query2)
		{
			return DBRow.Table.Database.JoinQueries (query1, query2);
		}

		#region DBCpt Abstract Methods and Properties
		/// <summary>
		/// Each derived component supplies the filter expression that selects its rows.
		/// </summary>
		public abstract string RowFilter { get; }
		#endregion
	}
}
