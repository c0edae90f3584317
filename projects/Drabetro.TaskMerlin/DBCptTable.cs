using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The base class for database tables whose rows hold <see cref="DBCpt"/> objects.
	/// </summary>
	public abstract class DBCptTable : DBTable
	{
		/// <summary>
		/// Instantiates a <see cref="DBCptTable"/> object.
		/// </summary>
		/// <param name="database">The database object.</param>
		/// <param name="dsTable">The data table object.</param>
		/// <param name="columns">The column definitions.</param>
		internal DBCptTable(DocDB database,DataTable dsTable,DBCptColumnCollection columns) : base(database,dsTable,columns) {}

		/// <summary>
		/// Disposes of the <see cref="DBCptTable"/> object.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed of.</param>
		protected override void Dispose(bool disposing)
		{
			// Adds no cleanup of its own; it only forwards to DBTable.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the table's named column objects.
		/// </summary>
		new public DBCptColumnCollection Columns { get {return (DBCptColumnCollection) _Columns;} }

		/// <summary>
		/// Create a clip object from this table.
		/// </summary>
		/// <param name="row">The row from which to create the clip.</param>
		/// <returns>The created <see cref="Clip"/>.</returns>
		internal abstract Clip CreateClip(DBRow row);

		/// <summary>
		/// The ID column from this table.
		/// </summary>
		public abstract DataColumn IDColumn { get; }

		/// <summary>
		/// The parent ID column from this table.
		/// </summary>
		public abstract DataColumn ParentIDColumn { get; }

		/// <summary>
		/// The name column from this table.
		/// </summary>
		public abstract DataColumn NameColumn { get; }

		/// <summary>
		/// Returns the <see cref="DBCpt"/> from the provided row.
		/// </summary>
		/// <param name="row">The row from which the <see cref="DBCpt"/> should be retrieved.</param>
		/// <returns>The clip.</returns>
		public DBCpt Cpt(DataRow row)
		{
			// A null row is allowed and yields null, so ID and Name need no null check of their
			// own.
			if (row == null) return null;
			object oclip = row[Columns.CptColumn];
			// A row whose component cell was never set holds DBNull.Value, not null, so it is
			// checked before the cast; any other non-DBCpt value makes the cast throw
			// InvalidCastException.
			if (oclip == DBNull.Value) return null;
			return (DBCpt) oclip;
		}

		/// <summary>
		/// Returns the ID of the <see cref="DBCpt"/> in the provided row.
		/// </summary>
		/// <param name="row">The row from which the <see cref="DBCpt"/> should be retrieved.</param>
		/// <returns>The ID, or -1 if the row holds no clip.</returns>
		public int ID(DataRow row)
		{
			DBCpt clip = Cpt(row);
			// -1 stands for "no component" for a null row as well as an empty cell, so callers
			// cannot tell those two cases apart.
			if (clip != null) return clip.ID;
			return -1;
		}

		/// <summary>
		/// Returns the name of the <see cref="DBCpt"/> in the provided row.
		/// </summary>
		/// <param name="row">The row from which the <see cref="DBCpt"/> should be retrieved.</param>
		/// <returns>The name, or null if the row holds no clip.</returns>
		public string Name(DataRow row)
		{
			DBCpt clip = Cpt(row);
			if (clip != null) return clip.Name;
			return null;
		}

		/// <summary>
		/// Find a table row by the specified ID.
		/// </summary>
		/// <param name="ID">ID of the row.</param>
		/// <returns>The row.</returns>
		public DataRow FindRow(int ID)
		{
			return DSTable.Rows.Find(ID);
		}

		/// <summary>
		/// Find a clip by the specified ID.
		/// </summary>
		/// <param name="ID">ID of the clip</param>
		/// <returns>The clip.</returns>
		public DBCpt FindCpt(int ID)
		{
			// Rows.Find searches on the table's primary key, so it throws
			// MissingPrimaryKeyException if DSTable has none; a missing ID returns null rather
			// than throwing.
			DataRow row = DSTable.Rows.Find(ID);
			if (row == null) return null;
			return Cpt(row);
		}

		/// <summary>
		/// Find a clip's row by the specified ID.
		/// </summary>
		/// <param name="ID">ID of the clip.</param>
		/// <returns>The row.</returns>
		public DBCptRow FindDBRow(int ID)
		{
			// The row comes from the component's own DBRow, not from a cast of the DataRow found,
			// so a missing row or an empty component cell both give null here.
			DBCpt clip = FindCpt(ID);
			if (clip == null) return null;
			else return clip.DBRow;
		}
	}
}
