/*
 * Holds the dataset's Item table. It builds the OleDb adapter, whose insert, update and delete
 * commands are generated from the table's columns. It gives typed versions of the base lookups and
 * row-modification calls, and converts item rows to and from ClipItem. Update and delete carry a
 * WHERE on ItemID and the three stamps, taken from the rows' original values, so they reach a row
 * only while it matches what was read. RaiseCompression passes compression phases of a DBItemRow
 * on to Compression's handlers. Dispose drops Utils and the column collection before the base
 * runs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using ItemRow = Drabetro.TaskMerlin.DB.DSDatabase.ItemRow;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The Item table: its adapter, the typed lookups, and the conversion between rows and ClipItem.
	/// </summary>
	public class DBItemTable : DBCptTable
	{
		/// <summary>
		/// Order and tag helpers, created in the constructor with this table and set to null on
		/// Dispose.
		/// </summary>
		public DBItemUtils Utils;
		/// <summary>
		/// The topmost item of the folder tree.
		/// </summary>
		internal readonly int RootID = 1;

		public enum CompressionPhase { Compressing, Compressed, Decompressing, Decompressed, Error }
		public delegate void CompressionEventHandler(DBItemRow row, CompressionPhase phase);
		/// <summary>
		/// Raised around the compression of an item's rich content (DBItemRow.Content).
		/// </summary>
		public event CompressionEventHandler Compression;
		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		internal void RaiseCompression(DBItemRow row, CompressionPhase phase)
		{
			if (Compression != null)
				Compression(row, phase);
		}

		/// <summary>
		/// Utils needs this table, so it is made in the body, after the base has been given the
		/// Item data table and its column collection.
		/// </summary>
		internal DBItemTable(DocDB database) : base(database, database.DSDatabase.Item, new DBItemColumnCollection(database))
		{
			Utils = new DBItemUtils(this);
		}

		/// <summary>
		/// An update or delete reaches the row only while it still holds the stamps it was read with
		/// (the condition ItemSqlUpdater writes too).
		/// </summary>
		private static readonly string[] RowConditionColumns = { "ItemID", "DateStamp", "ActorIDStamp", "ComputerIDStamp" };
		/// <summary>
		/// The four question marks pair, in order, with the parameters built from
		/// RowConditionColumns. OleDb binds by position, so the two lists must keep the same order.
		/// </summary>
		private const string RowCondition = " WHERE ([ItemID] = ?) AND ([DateStamp] = ?) AND ([ActorIDStamp] = ?) AND ([ComputerIDStamp] = ?)";

		/// <summary>
		/// The commands cover the stored columns of the Item table (the calculated columns are
		/// added later). Values go as positional parameters in column order.
		/// </summary>
		protected override OleDbDataAdapter CreateAdapter()
		{
			// Every command shares the database port's connection.
			OleDbConnection cnn = Database.Port.Connection;
			OleDbDataAdapter adapter = new OleDbDataAdapter();
			adapter.SelectCommand = new OleDbCommand("SELECT * FROM Item", cnn);
			// Maps the default source name "Table" that Fill uses onto the Item data table.
			adapter.TableMappings.Add("Table", "Item");

			StringBuilder names = new StringBuilder();
			StringBuilder marks = new StringBuilder();
			StringBuilder sets = new StringBuilder();
			OleDbCommand insert = new OleDbCommand();
			OleDbCommand update = new OleDbCommand();
			// Each column except ItemID adds a bracketed name, a question mark and a SET entry,
			// plus one Current-version parameter to both insert and update, so the nth mark meets
			// the nth parameter. E.g. columns ItemID, ParentItemID, Summary give "INSERT INTO Item
			// ([ParentItemID], [Summary]) VALUES (?, ?)" and "UPDATE Item SET [ParentItemID] = ?,
			// [Summary] = ?".
			foreach (DataColumn column in _DSTable.Columns)
			{
				// ItemID is neither inserted nor set: a new item gets its key from the database,
				// and an update leaves the key alone.
				if (column.ColumnName == "ItemID")
					continue;
				// Only the first column gets no separator.
				string separator = (names.Length > 0) ? ", " : "";
				names.Append(separator + "[" + column.ColumnName + "]");
				marks.Append(separator + "?");
				sets.Append(separator + "[" + column.ColumnName + "] = ?");
				insert.Parameters.Add(NewParameter(column, DataRowVersion.Current));
				update.Parameters.Add(NewParameter(column, DataRowVersion.Current));
			}
			insert.CommandText = "INSERT INTO Item (" + names + ") VALUES (" + marks + ")";
			insert.Connection = cnn;
			// The SET list comes first and the four key-and-stamp marks come last, matching the
			// order in which the parameters are appended.
			update.CommandText = "UPDATE Item SET " + sets + RowCondition;
			update.Connection = cnn;
			OleDbCommand delete = new OleDbCommand("DELETE FROM Item" + RowCondition, cnn);
			// The condition parameters follow the SET parameters on update and are the only ones
			// on delete. They take the Original version, so the WHERE matches the row as it was
			// read even after its stamps were changed in memory.
			foreach (string name in RowConditionColumns)
			{
				update.Parameters.Add(NewParameter(_DSTable.Columns[name], DataRowVersion.Original));
				delete.Parameters.Add(NewParameter(_DSTable.Columns[name], DataRowVersion.Original));
			}

			adapter.InsertCommand = insert;
			adapter.UpdateCommand = update;
			adapter.DeleteCommand = delete;
			return adapter;
		}

		private static OleDbParameter NewParameter(DataColumn column, DataRowVersion version)
		{
			// Columns that are not string, bool, double or DateTime are sent as Integer.
			OleDbType type = OleDbType.Integer;
			if (column.DataType == typeof(string)) type = OleDbType.LongVarWChar;
			else if (column.DataType == typeof(bool)) type = OleDbType.Boolean;
			else if (column.DataType == typeof(double)) type = OleDbType.Double;
			else if (column.DataType == typeof(DateTime)) type = OleDbType.Date;
			// Size 0, with the column name as source column, so the adapter takes each value from
			// the row's column of the same name.
			OleDbParameter parameter = new OleDbParameter(column.ColumnName, type, 0, column.ColumnName);
			parameter.SourceVersion = version;
			return parameter;
		}

		protected override void Dispose(bool disposing)
		{
			// Managed members are released only on an explicit Dispose. The column collection is
			// disposed before it is set to null, and the base runs last in either case.
			if (disposing)
			{
				Utils = null;
				_Columns.Dispose();
				_Columns = null;
			}
			base.Dispose(disposing);
		}

		public DB.DSDatabase.ItemDataTable DSTable
		{
			get { return (DB.DSDatabase.ItemDataTable)_DSTable; }
		}
		internal override DataColumn AutoIdColumn
		{
			get { return DSTable.ItemIDColumn; }
		}
		public new DBItemColumnCollection Columns
		{
			get { return (DBItemColumnCollection)_Columns; }
		}
		public override DataColumn IDColumn
		{
			get { return DSTable.ItemIDColumn; }
		}
		public override DataColumn ParentIDColumn
		{
			get { return DSTable.ParentItemIDColumn; }
		}
		public override DataColumn NameColumn
		{
			// An item's display name is its Summary.
			get { return DSTable.SummaryColumn; }
		}

		/// <summary>
		/// The cast throws InvalidCastException when the row is not an ItemRow.
		/// </summary>
		internal override DBRow NewRow(DataRow row)
		{
			return new DBItemRow(this, (ItemRow)row);
		}
		public ItemCpt Cpt(ItemRow row)
		{
			return (ItemCpt)base.Cpt(row);
		}
		public new ItemRow FindRow(int ID)
		{
			return (ItemRow)base.FindRow(ID);
		}
		public new ItemCpt FindCpt(int ID)
		{
			return (ItemCpt)base.FindCpt(ID);
		}
		public new DBItemRow FindDBRow(int ID)
		{
			return (DBItemRow)base.FindDBRow(ID);
		}

		/// <summary>
		/// The position of the item in the view, or -1 when the view does not show it.
		/// </summary>
		public int FindItemIndex(DataView view, int itemID)
		{
			// Linear scan in the view's current sort order. E.g. a view showing items 7, 4 and 9
			// gives 2 for item 9 and -1 for item 5.
			for (int i = 0; i < view.Count; i++)
			{
				if ((int)view[i].Row[DSTable.ItemIDColumn] == itemID)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Gives the base, for a row-updated event, a query for the largest ItemID in the table.
		/// The text is the same whatever row e carries.
		/// </summary>
		protected override string RDSUpdateText(OleDbRowUpdatedEventArgs e)
		{
			return "SELECT MAX(ItemID) FROM Item";
		}

		/// <summary>
		/// Both overloads only narrow the base result to DBItemRow.
		/// </summary>
		public new DBItemRow ModifyRows(int actorIDStamp, int computerIDStamp)
		{
			return (DBItemRow)base.ModifyRows(actorIDStamp, computerIDStamp);
		}
		public new DBItemRow ModifyRows(DBRowList dbRows, int actorIDStamp, int computerIDStamp)
		{
			return (DBItemRow)base.ModifyRows(dbRows, actorIDStamp, computerIDStamp);
		}

		/// <summary>
		/// A new data row from the clip; ItemID is left to the database, so a pasted item gets a new key.
		/// </summary>
		public ItemRow NewItemRow(ClipItem data)
		{
			// The row comes from the typed table's NewItemRow and is not yet added to it; adding
			// it is left to the caller.
			ItemRow row = DSTable.NewItemRow();
			row.ParentItemID = data.ParentItemID;
			row.ItemTypeID = data.ItemTypeID;
			row.LinkedToItemID = data.LinkedToItemID;
			row.Folder = data.Folder;
			row.IsOwnerItem = data.IsOwnerItem;
			row.DefaultOrder = data.DefaultOrder;
			row.Summary = data.Summary;
			row.Content = data.Content;
			row.ContentText = data.ContentText;
			row.Tag = data.Tag;
			row.ContextID = data.ContextID;
			row.StatusID = data.StatusID;
			row.PriorityID = data.PriorityID;
			row.ImpactID = data.ImpactID;
			row.OwnedByID = data.OwnedByID;
			row.AssignedToID = data.AssignedToID;
			row.ContactID = data.ContactID;
			// Each nullable clip value without a value becomes a database null through the row's
			// Set...Null call. E.g. a clip with no DateStart gives a row whose IsDateStartNull is
			// true, not a default date.
			if (data.DateStart.HasValue) row.DateStart = data.DateStart.Value; else row.SetDateStartNull();
			if (data.DateEnd.HasValue) row.DateEnd = data.DateEnd.Value; else row.SetDateEndNull();
			if (data.DateDue.HasValue) row.DateDue = data.DateDue.Value; else row.SetDateDueNull();
			if (data.DateNotify.HasValue) row.DateNotify = data.DateNotify.Value; else row.SetDateNotifyNull();
			row.Progress = data.Progress;
			if (data.TimeEstimated.HasValue) row.TimeEstimated = data.TimeEstimated.Value; else row.SetTimeEstimatedNull();
			if (data.TimeEstimatedUnits.HasValue) row.TimeEstimatedUnits = data.TimeEstimatedUnits.Value; else row.SetTimeEstimatedUnitsNull();
			if (data.TimeSpent.HasValue) row.TimeSpent = data.TimeSpent.Value; else row.SetTimeSpentNull();
			if (data.TimeSpentUnits.HasValue) row.TimeSpentUnits = data.TimeSpentUnits.Value; else row.SetTimeSpentUnitsNull();
			if (data.TimeRemaining.HasValue) row.TimeRemaining = data.TimeRemaining.Value; else row.SetTimeRemainingNull();
			if (data.TimeRemainingUnits.HasValue) row.TimeRemainingUnits = data.TimeRemainingUnits.Value; else row.SetTimeRemainingUnitsNull();
			if (data.PlannedValue.HasValue) row.PlannedValue = data.PlannedValue.Value; else row.SetPlannedValueNull();
			if (data.ActualCost.HasValue) row.ActualCost = data.ActualCost.Value; else row.SetActualCostNull();
			if (data.EarnedValue.HasValue) row.EarnedValue = data.EarnedValue.Value; else row.SetEarnedValueNull();
			row.ForeColor = data.ForeColor;
			row.BackColor = data.BackColor;
			row.ChildForeColor = data.ChildForeColor;
			row.ChildBackColor = data.ChildBackColor;
			row.Data = data.Data;
			row.Flags = data.Flags;
			row.CreatedByID = data.CreatedByID;
			row.ModifiedByID = data.ModifiedByID;
			row.DateCreated = data.DateCreated;
			row.DateModified = data.DateModified;
			// The stamps are copied from the clip, so the new row carries the stamps of the item
			// the clip was taken from.
			row.ActorIDStamp = data.ActorIDStamp;
			row.ComputerIDStamp = data.ComputerIDStamp;
			row.DateStamp = data.DateStamp;
			return row;
		}

		internal override Clip CreateClip(DBRow row)
		{
			// The cast throws for rows that are not item rows.
			return CreateClip((DBItemRow)row);
		}

		/// <summary>
		/// A clip of the row's stored values, with the names of its attributes.
		/// </summary>
		public ClipItem CreateClip(DBItemRow row)
		{
			// Values come from the working data row; nullable fields are set only when the column
			// is not null, and otherwise keep the clip's default.
			ItemRow dsRow = row.DSRow;
			ClipItem clip = new ClipItem();
			// ItemID is copied here, but NewItemRow does not read it back.
			clip.ItemID = dsRow.ItemID;
			clip.ParentItemID = dsRow.ParentItemID;
			clip.ItemTypeID = dsRow.ItemTypeID;
			clip.LinkedToItemID = dsRow.LinkedToItemID;
			clip.Folder = dsRow.Folder;
			clip.IsOwnerItem = dsRow.IsOwnerItem;
			clip.DefaultOrder = dsRow.DefaultOrder;
			clip.Summary = dsRow.Summary;
			clip.Content = dsRow.Content;
			clip.ContentText = dsRow.ContentText;
			clip.Tag = dsRow.Tag;
			clip.ContextID = dsRow.ContextID;
			clip.StatusID = dsRow.StatusID;
			clip.PriorityID = dsRow.PriorityID;
			clip.ImpactID = dsRow.ImpactID;
			clip.OwnedByID = dsRow.OwnedByID;
			clip.AssignedToID = dsRow.AssignedToID;
			clip.ContactID = dsRow.ContactID;
			if (!dsRow.IsDateStartNull()) clip.DateStart = dsRow.DateStart;
			if (!dsRow.IsDateEndNull()) clip.DateEnd = dsRow.DateEnd;
			if (!dsRow.IsDateDueNull()) clip.DateDue = dsRow.DateDue;
			if (!dsRow.IsDateNotifyNull()) clip.DateNotify = dsRow.DateNotify;
			clip.Progress = dsRow.Progress;
			if (!dsRow.IsTimeEstimatedNull()) clip.TimeEstimated = dsRow.TimeEstimated;
			if (!dsRow.IsTimeEstimatedUnitsNull()) clip.TimeEstimatedUnits = dsRow.TimeEstimatedUnits;
			if (!dsRow.IsTimeSpentNull()) clip.TimeSpent = dsRow.TimeSpent;
			if (!dsRow.IsTimeSpentUnitsNull()) clip.TimeSpentUnits = dsRow.TimeSpentUnits;
			if (!dsRow.IsTimeRemainingNull()) clip.TimeRemaining = dsRow.TimeRemaining;
			if (!dsRow.IsTimeRemainingUnitsNull()) clip.TimeRemainingUnits = dsRow.TimeRemainingUnits;
			if (!dsRow.IsPlannedValueNull()) clip.PlannedValue = dsRow.PlannedValue;
			if (!dsRow.IsActualCostNull()) clip.ActualCost = dsRow.ActualCost;
			if (!dsRow.IsEarnedValueNull()) clip.EarnedValue = dsRow.EarnedValue;
			clip.ForeColor = dsRow.ForeColor;
			clip.BackColor = dsRow.BackColor;
			clip.ChildForeColor = dsRow.ChildForeColor;
			clip.ChildBackColor = dsRow.ChildBackColor;
			clip.Data = dsRow.Data;
			clip.Flags = dsRow.Flags;
			clip.CreatedByID = dsRow.CreatedByID;
			clip.ModifiedByID = dsRow.ModifiedByID;
			clip.DateCreated = dsRow.DateCreated;
			clip.DateModified = dsRow.DateModified;
			clip.ActorIDStamp = dsRow.ActorIDStamp;
			clip.ComputerIDStamp = dsRow.ComputerIDStamp;
			clip.DateStamp = dsRow.DateStamp;
			// These five names come from DBItemRow, not the data row, and NewItemRow reads none of
			// them.
			clip.ItemTypeName = row.ItemTypeName;
			clip.Status = row.Status;
			clip.Context = row.Context;
			clip.Priority = row.Priority;
			clip.Impact = row.Impact;
			return clip;
		}
	}
}
