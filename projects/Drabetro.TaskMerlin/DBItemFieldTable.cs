namespace Drabetro.TaskMerlin{
using System.Data;
using System.Data.OleDb;
using Drabetro.TaskMerlin.DB;


/// <summary>
/// Database table for working with ItemFields
/// </summary>
public class DBItemFieldTable : DBCptTable
{
	internal ItemFieldSeeder Utils;
	internal readonly int NewRowParentId;

	/// <summary>
	/// The base receives this database's ItemField DataTable and a matching column collection,
	/// which the typed DSTable and Columns properties depend on.
	/// </summary>
	internal DBItemFieldTable(DocDB database) : base(database, database.DSDatabase.ItemField, new DBItemFieldColumnCollection(database))
    {
		// All ItemFields are local-only
		LocalTableOnly = true;
		// Create some utilities
		Utils = new ItemFieldSeeder(this);
    }


	/// <summary>
	/// Method to create an adapter (only called by the property in the base class)
	/// </summary>
	protected override OleDbDataAdapter CreateAdapter()
	{
		// All four commands share the database's connection, which Fill and Update open and close
		// themselves when it is closed.
		OleDbConnection connection = this.Database.Port.Connection;
		OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
		OleDbCommand itemFieldDelete = new OleDbCommand();
		OleDbCommand itemFieldInsert = new OleDbCommand();
		OleDbCommand itemFieldSelect = new OleDbCommand();
		OleDbCommand itemFieldUpdate = new OleDbCommand();
		//
		// ItemField table create-write commands
		//
		dataAdapter.DeleteCommand = itemFieldDelete;
		dataAdapter.InsertCommand = itemFieldInsert;
		dataAdapter.SelectCommand = itemFieldSelect;
		dataAdapter.UpdateCommand = itemFieldUpdate;
		// Fill names its first result set "Table". This mapping sends that result into the
		// ItemField DataTable, column by column under the same names.
		dataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "ItemField", new System.Data.Common.DataColumnMapping[] {
				new System.Data.Common.DataColumnMapping("ItemFieldID", "ItemFieldID"),
				new System.Data.Common.DataColumnMapping("ParentItemFieldID", "ParentItemFieldID"),
				new System.Data.Common.DataColumnMapping("Name", "Name"),
				new System.Data.Common.DataColumnMapping("Data", "Data"),
				new System.Data.Common.DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
				new System.Data.Common.DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
				new System.Data.Common.DataColumnMapping("DateStamp", "DateStamp")
				})});
		// Optimistic concurrency: a row is deleted only if every stored column except Data still
		// equals the value loaded from it. Each nullable column has a pair of placeholders, a flag
		// that is 1 when the loaded value was null and the loaded value itself, so a null original
		// matches through IS NULL rather than through an equality that is never true.
		itemFieldDelete.CommandText = "DELETE FROM `ItemField` WHERE ((`ItemFieldID` = ?) AND ((? = 1 AND `ParentItemFieldID` IS NULL) OR (`ParentItemFieldID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
		itemFieldDelete.Connection = connection;
		// OLE DB placeholders are positional, so this list must follow the ? order in the DELETE
		// text exactly. The IsNull_ parameters map source nulls, giving 1 for a null original
		// value and 0 otherwise.
		itemFieldDelete.Parameters.AddRange(new OleDbParameter[] {
			new OleDbParameter("Original_ItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ItemFieldID", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ParentItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ParentItemFieldID", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ParentItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ParentItemFieldID", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
		// ItemFieldID is written as given, so the row must already hold its final key before the
		// adapter inserts it.
		itemFieldInsert.CommandText = "INSERT INTO `ItemField` (`ItemFieldID`, `ParentItemFieldID`, `Name`, `Data`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?, ?)";
		itemFieldInsert.Connection = connection;
		itemFieldInsert.Parameters.AddRange(new OleDbParameter[] {
			new OleDbParameter("ItemFieldID", OleDbType.Integer, 0, "ItemFieldID"),
			new OleDbParameter("ParentItemFieldID", OleDbType.Integer, 0, "ParentItemFieldID"),
			new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
			new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
			new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
			new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
			new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});
		itemFieldSelect.CommandText = "SELECT * FROM ItemField";
		itemFieldSelect.Connection = connection;
		// The SET part writes the current values of all seven columns. The WHERE part repeats the
		// DELETE match on original values, so if another writer changed the row, no row is
		// affected and the adapter reports a concurrency violation.
		itemFieldUpdate.CommandText = "UPDATE `ItemField` SET `ItemFieldID` = ?, `ParentItemFieldID` = ?, `Name` = ?, `Data` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`ItemFieldID` = ?) AND ((? = 1 AND `ParentItemFieldID` IS NULL) OR (`ParentItemFieldID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
		itemFieldUpdate.Connection = connection;
		// The first seven parameters follow the SET order and use current values. The rest follow
		// the WHERE order and use original values, in the same order as the DELETE list.
		itemFieldUpdate.Parameters.AddRange(new OleDbParameter[] {
			new OleDbParameter("ItemFieldID", OleDbType.Integer, 0, "ItemFieldID"),
			new OleDbParameter("ParentItemFieldID", OleDbType.Integer, 0, "ParentItemFieldID"),
			new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
			new OleDbParameter("Data", OleDbType.LongVarWChar, 0, "Data"),
			new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
			new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
			new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
			new OleDbParameter("Original_ItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ItemFieldID", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ParentItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ParentItemFieldID", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ParentItemFieldID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ParentItemFieldID", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
			new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
			new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
		
		return dataAdapter;
	}

	/// <summary>
	/// Release the utilities when disposing
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Once disposed, Utils is null, so LoadData must not be called afterwards.
			Utils = null;
		}
		base.Dispose(disposing);
	}

	#region Boilerplate

	/// <summary>
	/// Strongly typed name for the associated DataTable
	/// </summary>
	public DSDatabase.ItemFieldDataTable DSTable
	{
		// The cast holds because the constructor hands the base the database's ItemField table.
		get {return (DSDatabase.ItemFieldDataTable)_DSTable;}
	}

	/// <summary>
	/// Strongly typed form of the Columns collection
	/// </summary>
	public new DBItemFieldColumnCollection Columns
	{
		// The cast holds because the constructor supplies a DBItemFieldColumnCollection.
		get {return (DBItemFieldColumnCollection)_Columns;}
	}

	/// <summary>
	/// The primary key
	/// </summary>
	public override DataColumn IDColumn {get{return DSTable.ItemFieldIDColumn;}}
	/// <summary>
	/// Optional but usual identifier column used to identify an item's parent
	/// </summary>
	public override DataColumn ParentIDColumn {get{return DSTable.ParentItemFieldIDColumn;}}
	/// <summary>
	/// Optional identifier used to identify an item's actual name, which might be distinct from its contents
	/// </summary>
	public override DataColumn NameColumn {get{return DSTable.NameColumn;}}

	/// <summary>
	/// Create a new row based on the state of an existing connected row
	/// </summary>
	internal override DBRow NewRow(DataRow row) {return new DBItemFieldRow(this,(DSDatabase.ItemFieldRow)row);}

	/// <summary>
	/// Fill this table with data
	/// </summary>
	internal override void LoadData()
    {
		// Called by the table if a table fill operation is being done
		Utils.SeedDefaultColumns();
    }



	/// <summary>
	/// Get a cpt object using the specified ItemField row
	/// </summary>
	public ItemFieldCpt Cpt(DSDatabase.ItemFieldRow row) {return (ItemFieldCpt)base.Cpt(row);}
	/// <summary>
	/// Find the ItemField row indicated by the ItemFieldID value, or null if it doesn't exist.
	/// </summary>
	public new DSDatabase.ItemFieldRow FindRow(int ID) {return (DSDatabase.ItemFieldRow)base.FindRow(ID);}
	/// <summary>
	/// Find the cpt object indicated by the ItemFieldID value, or null if it doesn't exist.
	/// </summary>
	public new ItemFieldCpt FindCpt(int ID) {return (ItemFieldCpt)base.FindCpt(ID);}
	/// <summary>
	/// Find the DBItemFieldRow object indicated by the ItemFieldID value, or null if it doesn't exist.
	/// </summary>
	public new DBItemFieldRow FindDBRow(int ID) {return (DBItemFieldRow)base.FindDBRow(ID);}

	/// <summary>
	/// Create a new item row.
	/// </summary>
	internal DSDatabase.ItemFieldRow CreateDefaultRow()
	{
		// Create a row
		DSDatabase.ItemFieldRow row = DSTable.NewItemFieldRow();
		// Initialize elements
		row.ItemFieldID = 0;
		// New rows hang under NewRowParentId in the field tree.
		row.ParentItemFieldID = NewRowParentId;
		// Name and Data start as empty strings rather than DBNull, so the typed row accessors can
		// read them without throwing. The DELETE and UPDATE matches then compare Name by value
		// instead of through IS NULL.
		row.Name = string.Empty;
		row.Data = string.Empty;
		// Return it
		return (row);
	}


	/// <summary>
	/// Implementation of the required clip object generator
	/// </summary>
	internal override Clip CreateClip(DBRow row)
	{
		return new ClipItemField();
	}

	#endregion Boilerplate

}
}
