/*
 * Abstract row type that exposes the DataRow's Cpt column as a nullable DBCpt, turning DBNull into
 * null on read and null into DBNull on write.
 */
using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
	public abstract class DBCptRow : DBRow
	{
		public abstract int ID { get; set; }
		public abstract int ParentID { get; set; }
		public abstract string Name { get; set; }
		public abstract int ImageID { get; set; }

		internal DBCptRow(DBCptTable table, DataRow row) : base (table, row) {  }

		public DBCptTable Table { get { return (DBCptTable)_Table;} }

		protected DBCpt CptValue 
		{
			get { 
				// With no DSRow, reads return null.
				if (DSRow == null) { return null; }
				object o = DSRow[Table.Columns.CptColumn];
				if (o == DBNull.Value) { return null; }
				return (DBCpt) o; 
			}
			set { 
				// With no DSRow, writes are silently dropped.
				if (DSRow == null) { return; }
				// A null value is stored as DBNull.Value, so the getter's DBNull check maps it
				// back to null.
				DSRow[Table.Columns.CptColumn] = (value == null) ? (object)DBNull.Value : (object)value; 
			}
		}

		public DBCpt Cpt 
		{
			get { return CptValue; }
			set { CptValue = value; }
		}


	}
}
