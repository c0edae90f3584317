/*
 * Wraps a Permission data row for the tree-row base DBCptRow. ID and ParentID map to PermissionID
 * and ParentPermissionID, Name maps to the row's Name, and ImageID is fixed at 0. Stamps go to the
 * working row, and Fresh stamps to the row the base keeps as _DSFreshRow. Data is built in the
 * constructor from this wrapper once the base has stored table and row.
 */
using System;

using DSPermissionRow = Drabetro.TaskMerlin.DB.DSDatabase.PermissionRow;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Typed wrapper over one Permission row; Data parses the row's permission XML.
	/// </summary>
	public class DBPermissionRow : DBCptRow
	{
		/// <summary>
		/// Set once in the constructor, to an object built around this wrapper.
		/// </summary>
		public DBPermissionRowData Data;

		internal DBPermissionRow(DBPermissionTable table, DSPermissionRow row)
			: base(table, row)
		{
			// Built after the base constructor, so the table and row are already in place when
			// this wrapper is handed over.
			Data = new DBPermissionRowData(this);
		}

		new public DBPermissionTable Table { get { return (DBPermissionTable)_Table; } }
		new public DSPermissionRow DSRow { get { return (DSPermissionRow)_DSRow; } }
		new internal DSPermissionRow FreshDSRow { get { return (DSPermissionRow)_DSFreshRow; } }

		/// <summary>
		/// PermissionID has no setter here; writes go through ID.
		/// </summary>
		public int PermissionID { get { return DSRow.PermissionID; } }
		public int ParentPermissionID
		{
			get { return DSRow.ParentPermissionID; }
			set { DSRow.ParentPermissionID = value; }
		}

		public override int ID
		{
			get { return PermissionID; }
			set { DSRow.PermissionID = value; }
		}
		/// <summary>
		/// ParentID and ParentPermissionID read and write the same column.
		/// </summary>
		public override int ParentID
		{
			get { return ParentPermissionID; }
			set { ParentPermissionID = value; }
		}
		public override string Name
		{
			get { return DSRow.Name; }
			set { DSRow.Name = value; }
		}
		/// <summary>
		/// Permissions have no image: 0, and a set value is dropped.
		/// </summary>
		public override int ImageID
		{
			get { return 0; }
			set { }
		}

		public override int ComputerIDStamp
		{
			get { return DSRow.ComputerIDStamp; }
			set { DSRow.ComputerIDStamp = value; }
		}
		public override int ActorIDStamp
		{
			get { return DSRow.ActorIDStamp; }
			set { DSRow.ActorIDStamp = value; }
		}
		public override DateTime DateStamp
		{
			get { return DSRow.DateStamp; }
			set { DSRow.DateStamp = value; }
		}
		/// <summary>
		/// The Fresh stamps read and write FreshDSRow, so the working row's stamps are untouched.
		/// </summary>
		protected override int FreshComputerIDStamp
		{
			get { return FreshDSRow.ComputerIDStamp; }
			set { FreshDSRow.ComputerIDStamp = value; }
		}
		protected override int FreshActorIDStamp
		{
			get { return FreshDSRow.ActorIDStamp; }
			set { FreshDSRow.ActorIDStamp = value; }
		}
		protected override DateTime FreshDateStamp
		{
			get { return FreshDSRow.DateStamp; }
			set { FreshDSRow.DateStamp = value; }
		}

		protected override string RowDescription
		{
			// E.g. permission 12 gives "Permission #12", and KeyCondition gives "PermissionID=12".
			get { return "Permission #" + PermissionID; }
		}
		protected override string KeyCondition
		{
			get { return "PermissionID=" + PermissionID; }
		}
		protected override string RowLabel
		{
			get { return "permission"; }
		}
	}
}
