/*
 * Wraps one typed item-field row from the DSDatabase data set as a DBCptRow node, mapping the
 * generic ID, ParentID and Name members onto the row's ItemFieldID, ParentItemFieldID and Name
 * columns. Stamp values are read from the current row in _DSRow, and the protected Fresh variants
 * from the second row in _DSFreshRow. A DBItemFieldRowData helper is built for each row at
 * construction and kept in the public Data field.
 */
using System;
using System.Drawing.Text;
using System.IO.Compression;
using System.Security.Cryptography;
using Microsoft.Win32;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	public class DBItemFieldRow : DBCptRow
	{
		public DBItemFieldRowData	Data;

		// Data bank

		internal DBItemFieldRow(DBItemFieldTable table, DSDatabase.ItemFieldRow row) :
			base(table, row)
		{						
			// Runs after the base constructor, so the helper receives a row whose base state is
			// already set.
			Data = new DBItemFieldRowData(this);			
		}

		public DBItemFieldTable Table {get {return (DBItemFieldTable)_Table;}}
		internal DSDatabase.ItemFieldRow DSRow {get {return (DSDatabase.ItemFieldRow)_DSRow;}}
		internal DSDatabase.ItemFieldRow FreshDSRow {get {return (DSDatabase.ItemFieldRow)_DSFreshRow;}}

		// Properties

		public override int ID {get {return ItemFieldID;} set {ItemFieldID = value;}}
		public override int ParentID {get {return ParentItemFieldID;} set {ParentItemFieldID = value;}}
		public override string Name {get {return DSRow.Name;} set {DSRow.Name = value;}}
		/// <summary>
		/// Item fields carry no image: the getter always yields 0 and any assigned value is
		/// discarded.
		/// </summary>
		public override int ImageID {get {return 0;} set {}}

		public int ItemFieldID {get {return DSRow.ItemFieldID;} set {DSRow.ItemFieldID = value;}}
		public int ParentItemFieldID {get {return DSRow.ParentItemFieldID;} set {DSRow.ParentItemFieldID = value;}}
		public override int ComputerIDStamp {get {return DSRow.ComputerIDStamp;} set {DSRow.ComputerIDStamp = value;}}
		public override int ActorIDStamp {get {return DSRow.ActorIDStamp;} set {DSRow.ActorIDStamp = value;}}
		public override DateTime DateStamp {get {return DSRow.DateStamp;} set {DSRow.DateStamp = value;}}

		// Overrides

		protected override int FreshComputerIDStamp {
			get {
				return FreshDSRow.ComputerIDStamp;
			}
			set {
				FreshDSRow.ComputerIDStamp = value;
			}
		}

		protected override int FreshActorIDStamp {
			get {
				return FreshDSRow.ActorIDStamp;
			}
			set {
				FreshDSRow.ActorIDStamp = value;
			}
		}

		protected override DateTime FreshDateStamp {
			get {
				return FreshDSRow.DateStamp;
			}
			set {
				FreshDSRow.DateStamp = value;
			}
		}

		protected override string RowDescription {
			get {
				return "ItemField";
			}
		}

		protected override string KeyCondition {
			get {
				return string.Empty;
			}
		}

		protected override string RowLabel {
			get {
				return "ItemField";
			}
		}

	}
}
