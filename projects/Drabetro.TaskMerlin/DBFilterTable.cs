/*
 * Connects the Filter table of an OLE DB database to the typed dataset table of the same name and
 * wraps its rows as filter objects for the base table class. CreateAdapter builds one data
 * adapter. Its select reads every column, its insert writes all columns except FilterID, and its
 * update and delete find a row only if its compared columns still hold their original values. The
 * typed accessors cast base-class lookups to filter types. Other helpers make detached rows,
 * either filled with defaults chosen by editor type or copied from a ClipFilter, and copy a row
 * back out into a ClipFilter. HasFilterNamed looks for a duplicate name per owner in the in-memory
 * table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Drabetro.TaskMerlin.Images.Index;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Passes the database, its dataset's Filter table and a new filter column collection to the base
  /// table. Every typed property below casts the base's untyped fields back to these filter types.
  /// </summary>
  public class DBFilterTable : DBCptTable
  {
    /// <summary>
    /// Helper object bound to this table. It is set in the constructor and cleared to null by
    /// Dispose, so callers must not use it after disposal.
    /// </summary>
    public DBFilterUtils Utils;
    /// <summary>
    /// Default rows from NewDefaultFilterRow use this value as ParentFilterID, so new filters are
    /// placed directly under this node.
    /// </summary>
    internal readonly int RootID = 1; // top most filter in the folder hierarchy tree
    internal DBFilterTable(DocDB database) : base(database, database.DSDatabase.Filter, new DBFilterColumnCollection(database))
    {
      // The base constructor has already run at this point, so Utils gets a table whose base state
      // is set up.
      Utils = new DBFilterUtils(this);
    }
    /// <summary>
    /// Builds the adapter that moves rows between the database and DSTable. All four commands share
    /// the single connection from Database.Port.Connection. OLE DB binds each ? placeholder by
    /// position, not by parameter name, so every parameter list below must keep the exact order of
    /// the placeholders in its SQL text.
    /// </summary>
    protected override OleDbDataAdapter CreateAdapter()
    {
      OleDbConnection cnn = Database.Port.Connection;

      OleDbDataAdapter adapter = new OleDbDataAdapter();
      OleDbCommand DeleteCommand = new OleDbCommand();
      OleDbCommand InsertCommand = new OleDbCommand();
      OleDbCommand SelectCommand = new OleDbCommand();
      OleDbCommand UpdateCommand = new OleDbCommand();
      adapter.DeleteCommand = DeleteCommand;
      adapter.InsertCommand = InsertCommand;
      adapter.SelectCommand = SelectCommand;
      // Maps the provider's default source table "Table" to the dataset table "Filter", with each
      // column mapped to the same name. This lets a Fill on the whole dataset put rows into the
      // Filter table.
      adapter.UpdateCommand = UpdateCommand;

      // 
      // adapter
      // 
      adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
        new System.Data.Common.DataTableMapping("Table", "Filter", new System.Data.Common.DataColumnMapping[] {
          new System.Data.Common.DataColumnMapping("FilterID", "FilterID"),
          new System.Data.Common.DataColumnMapping("ParentFilterID", "ParentFilterID"),
          new System.Data.Common.DataColumnMapping("Folder", "Folder"),
          new System.Data.Common.DataColumnMapping("Name", "Name"),
          new System.Data.Common.DataColumnMapping("Description", "Description"),
          new System.Data.Common.DataColumnMapping("OwnedByID", "OwnedByID"),
          new System.Data.Common.DataColumnMapping("Query", "Query"),
          new System.Data.Common.DataColumnMapping("DefaultOrder", "DefaultOrder"),
          new System.Data.Common.DataColumnMapping("EditorType", "EditorType"),
          new System.Data.Common.DataColumnMapping("Parentheses", "Parentheses"),
          new System.Data.Common.DataColumnMapping("Template", "Template"),
          new System.Data.Common.DataColumnMapping("ImageID", "ImageID"),
          new System.Data.Common.DataColumnMapping("SortBy", "SortBy"),
          new System.Data.Common.DataColumnMapping("SortByTemplate", "SortByTemplate"),
          new System.Data.Common.DataColumnMapping("Flags", "Flags"),
          new System.Data.Common.DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
          new System.Data.Common.DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
          new System.Data.Common.DataColumnMapping("DateStamp", "DateStamp")})});

      // 
      // DeleteCommand
      // 
      DeleteCommand.CommandText = "DELETE FROM `Filter` WHERE ((`FilterID` = ?) AND ((? = 1 AND " +
        "`ParentFilterID` IS NULL) OR (`ParentFilterID` = ?)) AND ((? = 1 AND `Folder` IS" +
        " NULL) OR (`Folder` = ?)) AND ((? = 1 AND `OwnedByID` IS NULL) OR (`OwnedByID` =" +
        " ?)) AND ((? = 1 AND `DefaultOrder` IS NULL) OR (`DefaultOrder` = ?)) AND ((? = 1" +
        " AND `EditorType` IS NULL) OR (`EditorType` = ?)) AND ((? = 1 AND `Parentheses` IS" +
        " NULL) OR (`Parentheses` = ?)) AND ((? = 1 AND `ImageID` IS NULL) OR (`ImageID` =" +
        " ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `Computer" +
        "IDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS N" +
        "ULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp" +
        "` = ?)))";
      // Delete matches on FilterID and on each nullable non-text column, using two placeholders
      // for each. When the original value was null, IsNull_X is 1 and the "IS NULL" branch
      // matches. For example, an original ParentFilterID of 5 sends 0 and 5, so the row is hit
      // only while ParentFilterID is still 5. The long text columns (Name, Description, Query,
      // Template, SortBy, SortByTemplate) take no part in this check. If no row matches, the
      // adapter reports a concurrency violation.
      DeleteCommand.Connection = cnn;
      // There are 23 parameters: Original_FilterID, then an IsNull/Original pair for each of the
      // 11 checked columns, in WHERE order. The IsNull parameters use SourceColumnNullMapping (the
      // true argument), which makes ADO.NET send 1 for a null original value and 0 otherwise. The
      // Original parameters read DataRowVersion.Original, not the edited value.
      DeleteCommand.Parameters.AddRange(new OleDbParameter[] {
        new OleDbParameter("Original_FilterID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "FilterID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ParentFilterID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentFilterID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ParentFilterID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ParentFilterID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Folder", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Folder", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Folder", OleDbType.Boolean, 0, ParameterDirection.Input, false, 0, 0, "Folder", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_OwnedByID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "OwnedByID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_OwnedByID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "OwnedByID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DefaultOrder", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "DefaultOrder", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_EditorType", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "EditorType", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_EditorType", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "EditorType", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Parentheses", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Parentheses", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Parentheses", OleDbType.Boolean, 0, ParameterDirection.Input, false, 0, 0, "Parentheses", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ImageID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ImageID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Flags", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "Flags", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", DataRowVersion.Original, null)});

      // 
      // InsertCommand
      // 
      InsertCommand.CommandText = "INSERT INTO `Filter` (`ParentFilterID`, `Folder`, `Name`, `Description`, `OwnedByID" +
        "`, `Query`, `DefaultOrder`, `EditorType`, `Parentheses`, `Template`, `ImageID`, " +
        "`SortBy`, `SortByTemplate`, `Flags`, `ComputerIDStamp`, `ActorIDStamp`, `DateStam" +
        "p`) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
      // FilterID is left out of the insert so the database assigns it. AutoIdColumn and
      // RDSUpdateText give the base class the column and the query for reading the new value back.
      InsertCommand.Connection = cnn;
      // These 17 parameters read the current row values and follow the column order of the INSERT
      // list one by one. Adding a column means changing both the SQL and this array at the same
      // position.
      InsertCommand.Parameters.AddRange(new OleDbParameter[] {
        new OleDbParameter("ParentFilterID", OleDbType.Integer, 0, "ParentFilterID"),
        new OleDbParameter("Folder", OleDbType.Boolean, 0, "Folder"),
        new OleDbParameter("Name", OleDbType.LongVarWChar, 0, "Name"),
        new OleDbParameter("Description", OleDbType.LongVarWChar, 0, "Description"),
        new OleDbParameter("OwnedByID", OleDbType.Integer, 0, "OwnedByID"),
        new OleDbParameter("Query", OleDbType.LongVarWChar, 0, "Query"),
        new OleDbParameter("DefaultOrder", OleDbType.Integer, 0, "DefaultOrder"),
        new OleDbParameter("EditorType", OleDbType.Integer, 0, "EditorType"),
        new OleDbParameter("Parentheses", OleDbType.Boolean, 0, "Parentheses"),
        new OleDbParameter("Template", OleDbType.LongVarWChar, 0, "Template"),
        new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
        new OleDbParameter("SortBy", OleDbType.LongVarWChar, 0, "SortBy"),
        new OleDbParameter("SortByTemplate", OleDbType.LongVarWChar, 0, "SortByTemplate"),
        new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
        new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
        new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
        new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});

      // 
      // SelectCommand
      // 
      SelectCommand.CommandText = "SELECT * FROM Filter";
      // SELECT * returns columns by their database names. The table mapping above links those
      // names to the dataset columns, so a column renamed in the database would no longer match
      // its mapping.
      SelectCommand.Connection = cnn;

      // 
      // UpdateCommand
      // 
      UpdateCommand.CommandText = "UPDATE `Filter` SET `ParentFilterID` = ?, `Folder` = ?, `Name` = ?, `Description" +
        "` = ?, `OwnedByID` = ?, `Query` = ?, `DefaultOrder` = ?, `EditorType` = ?, `Paren" +
        "theses` = ?, `Template` = ?, `ImageID` = ?, `SortBy` = ?, `SortByTemplate` = ?, `" +
        "Flags` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`F" +
        "ilterID` = ?) AND ((? = 1 AND `ParentFilterID` IS NULL) OR (`ParentFilterID` = ?)" +
        ") AND ((? = 1 AND `Folder` IS NULL) OR (`Folder` = ?)) AND ((? = 1 AND `OwnedByID" +
        "` IS NULL) OR (`OwnedByID` = ?)) AND ((? = 1 AND `DefaultOrder` IS NULL) OR (`Def" +
        "aultOrder` = ?)) AND ((? = 1 AND `EditorType` IS NULL) OR (`EditorType` = ?)) AND" +
        " ((? = 1 AND `Parentheses` IS NULL) OR (`Parentheses` = ?)) AND ((? = 1 AND `Imag" +
        "eID` IS NULL) OR (`ImageID` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = " +
        "?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((" +
        "? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateS" +
        "tamp` IS NULL) OR (`DateStamp` = ?)))";
      // The update uses 42 placeholders: 17 for the SET values (current version), then the same 25
      // WHERE placeholders as the delete pattern plus Original_FilterID (original version).
      UpdateCommand.Connection = cnn;
      // The order is the 17 SET parameters in SET order, then Original_FilterID, then the 11
      // IsNull/Original pairs. Moving any entry shifts every later value onto the wrong
      // placeholder.
      UpdateCommand.Parameters.AddRange(new OleDbParameter[] {
        new OleDbParameter("ParentFilterID", OleDbType.Integer, 0, "ParentFilterID"),
        new OleDbParameter("Folder", OleDbType.Boolean, 0, "Folder"),
        new OleDbParameter("Name", OleDbType.LongVarWChar, 0, "Name"),
        new OleDbParameter("Description", OleDbType.LongVarWChar, 0, "Description"),
        new OleDbParameter("OwnedByID", OleDbType.Integer, 0, "OwnedByID"),
        new OleDbParameter("Query", OleDbType.LongVarWChar, 0, "Query"),
        new OleDbParameter("DefaultOrder", OleDbType.Integer, 0, "DefaultOrder"),
        new OleDbParameter("EditorType", OleDbType.Integer, 0, "EditorType"),
        new OleDbParameter("Parentheses", OleDbType.Boolean, 0, "Parentheses"),
        new OleDbParameter("Template", OleDbType.LongVarWChar, 0, "Template"),
        new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
        new OleDbParameter("SortBy", OleDbType.LongVarWChar, 0, "SortBy"),
        new OleDbParameter("SortByTemplate", OleDbType.LongVarWChar, 0, "SortByTemplate"),
        new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
        new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
        new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
        new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
        new OleDbParameter("Original_FilterID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "FilterID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ParentFilterID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ParentFilterID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ParentFilterID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ParentFilterID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Folder", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Folder", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Folder", OleDbType.Boolean, 0, ParameterDirection.Input, false, 0, 0, "Folder", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_OwnedByID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "OwnedByID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_OwnedByID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "OwnedByID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DefaultOrder", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "DefaultOrder", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_EditorType", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "EditorType", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_EditorType", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "EditorType", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Parentheses", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Parentheses", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Parentheses", OleDbType.Boolean, 0, ParameterDirection.Input, false, 0, 0, "Parentheses", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ImageID", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ImageID", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Flags", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "Flags", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", DataRowVersion.Original, null),
        new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", DataRowVersion.Original, true, null),
        new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", DataRowVersion.Original, null)});
      // The adapter is returned with its commands attached to the shared connection.
      return adapter;
    }
    /// <summary>
    /// Only the explicit dispose path clears Utils and disposes the column collection, before the
    /// base class cleans up. After this, Columns returns null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        Utils = null;
        _Columns.Dispose();
        _Columns = null;
      }
      base.Dispose(disposing);
    }
    public DB.DSDatabase.FilterDataTable DSTable
    {
      // Casts the base's stored table. The cast throws if that table is not a FilterDataTable.
      get { return (DB.DSDatabase.FilterDataTable)_DSTable; }
    }
    internal override DataColumn AutoIdColumn
    {
      // FilterID is the database-generated key that the base fills in after an insert.
      get { return DSTable.FilterIDColumn; }
    }
    /// <summary>
    /// Gets the selection frame representing the columns in the table
    /// </summary>
    public DBFilterColumnCollection Columns
    {
      // Returns null once Dispose has run, because _Columns is cleared there.
      get { return (DBFilterColumnCollection)_Columns; }
    }
    /// <summary>
    /// Gets the column containing the rows' ID numbers in the database
    /// </summary>
    public override DataColumn IDColumn
    {
      // FilterID and ParentFilterID together give the base class the parent and child links of the
      // filter tree.
      get { return DSTable.FilterIDColumn; }
    }
    /// <summary>
    /// Gets the column containing the rows' parent ID numbers in the database
    /// </summary>
    public override DataColumn ParentIDColumn
    {
      get { return DSTable.ParentFilterIDColumn; }
    }
    public override DataColumn NameColumn
    {
      // The base uses this to read a row's display name. For filters that is the Name column.
      get { return DSTable.NameColumn; }
    }
   
    internal override DBRow NewRow(DataRow row)
    {
      // Wraps a dataset row in a DBFilterRow. The cast throws InvalidCastException if the row does
      // not belong to a Filter table.
      return new DBFilterRow(this, (DB.DSDatabase.FilterRow)row);
    }
    /// <summary>
    /// Returns the FilterCpt (from the database) corresponding to the dataset row provided
    /// </summary>
    public FilterCpt Cpt(DB.DSDatabase.FilterRow row)
    {
      // Hides the base result behind the filter type. The cast throws if the base returns an
      // object of another type.
      return (FilterCpt)base.Cpt(row);
    }
    /// <summary>
    /// Returns the data row with the specified ID; returns null if it does not exist
    /// </summary>
    public new DB.DSDatabase.FilterRow FindRow(int ID)
    {
      // A null result from the base casts to null, so a missing ID returns null as the summary
      // says.
      return (DB.DSDatabase.FilterRow)base.FindRow(ID);
    }
    /// <summary>
    /// Returns the filter item with the specified ID; returns null if it does not exist
    /// </summary>
    public FilterCpt FindCpt(int ID)
    {
      // Casting null gives null, so a missing ID still returns null here.
      return (FilterCpt)base.FindCpt(ID);
    }
    /// <summary>
    /// Returns the DBRow with the specified ID; returns null if it does not exist
    /// </summary>
    public new DBFilterRow FindDBRow(int ID)
    {
      // Casting null gives null, so a missing ID still returns null here.
      return (DBFilterRow)base.FindDBRow(ID);
    }
    /// <summary>
    /// Returns the RDS query to use to retrieve the new AutoNumber for the updated row
    /// </summary>
    protected override string RDSUpdateText(OleDbRowUpdatedEventArgs e)
    {
      // Reads back the new AutoNumber as the highest FilterID among rows with the inserted row's
      // owner. For OwnedByID 7 the query is "SELECT MAX(FilterID) FROM Filter WHERE OwnedByID =
      // 7". This gives the new row's ID only while that row holds the largest ID for its owner.
      return "SELECT MAX(FilterID) FROM Filter WHERE OwnedByID = " + e.Row[DSTable.OwnedByIDColumn].ToString();
    }
    /// <summary>
    /// Updates the Timestamps for all rows in the database
    /// </summary>
    public new DBFilterRow ModifyRows(int actorIDStamp, int computerIDStamp)
    {
      // Only casts the base result. The base decides which rows are stamped and which row is
      // returned.
      return (DBFilterRow)base.ModifyRows(actorIDStamp, computerIDStamp);
    }
    /// <summary>
    /// Updates the DBStamps for the specified rows in the database
    /// </summary>
    public new DBFilterRow ModifyRows(DBRowList dbRows, int actorIDStamp, int computerIDStamp)
    {
      // Same cast as the overload above, for the given row list only.
      return (DBFilterRow)base.ModifyRows(dbRows, actorIDStamp, computerIDStamp);
    }
    /// <summary>
    /// Searches the in-memory DSTable, not the database, so rows not yet loaded are not seen. A
    /// DataView's default row state filter leaves out deleted rows.
    /// </summary>
    internal bool HasFilterNamed(int ownedByID, string name)
    {
      DataView view = new DataView((DataTable)DSTable);
      // Doubles single quotes so the name stays inside the quoted RowFilter literal. For example,
      // A'B becomes A''B. A null name turns into an empty literal after concatenation.
      string escapedName = (name == null) ? null : name.Replace("'", "''");
      // For owner 3 and name A'B this builds "OwnedByID = 3 AND Name = 'A''B'".
      view.RowFilter = DSTable.OwnedByIDColumn.ColumnName + " = " + ownedByID + " AND " + DSTable.NameColumn.ColumnName + " = '" + escapedName + @"'";
      return (view.Count > 0);
    }
    /// <summary>
    /// Gives the default display name used for a new filter of each editor type. Any other value
    /// returns an empty string.
    /// </summary>
    internal string GetEditorTypeName(DBFilter.EditorType editorType)
    {
      switch(editorType)
      {
        case DBFilter.EditorType.Search:
          return "Search";
        case DBFilter.EditorType.CurrentReminders:
          return "Current Reminders";
        case DBFilter.EditorType.AllReminders:
          return "All Reminders";
        case DBFilter.EditorType.Calendar:
          return "Calendar Items";
        default:
          return string.Empty;
      }
    }
    /// <summary>
    /// Picks the image library for each editor type. Current and All Reminders share the Reminders
    /// library, and any other value falls back to GenericFilter.
    /// </summary>
    internal Library GetEditorImageLibrary(DBFilter.EditorType editorType)
    {
      switch(editorType)
      {
        case DBFilter.EditorType.Search:
          return Library.Search;
        case DBFilter.EditorType.CurrentReminders:
        case DBFilter.EditorType.AllReminders:
          return Library.Reminders;
        case DBFilter.EditorType.Calendar:
          return Library.Calendar31;
        default:
          return Library.GenericFilter;
      }
    }
    /// <summary>
    /// Returns a new data row for insertion into the NewRow's table
    /// </summary>
    public DB.DSDatabase.FilterRow NewDefaultFilterRow(int actorID, DBFilter.EditorType editorType)
    {
      // The typed NewFilterRow returns a detached row. The caller must add it to the table before
      // an adapter update will insert it.
      DB.DSDatabase.FilterRow filter = DSTable.NewFilterRow();
      // The new filter is placed directly under the root node.
      filter.ParentFilterID = RootID;
      filter.Folder = false;
      filter.Name = GetEditorTypeName(editorType);
      filter.Description = string.Empty;
      filter.OwnedByID = actorID;
      // ImageID stores the Library enum as its integer value, so it depends on that enum's
      // numbering.
      filter.ImageID = (int)GetEditorImageLibrary(editorType);
      filter.Query = string.Empty;
      filter.SortBy = string.Empty;
      // Every column is set here, so the row carries no null values into the insert or into later
      // concurrency checks.
      filter.DefaultOrder = 1;
      filter.EditorType = (int)editorType;
      filter.Parentheses = false;
      filter.Template = string.Empty;
      filter.SortByTemplate = string.Empty;
      filter.Flags = 0;
      // actorID only sets OwnedByID. Both ID stamps get the fixed value 1 instead.
      filter.ActorIDStamp = 1;
      filter.ComputerIDStamp = 1;
      // Uses local time, not UTC.
      filter.DateStamp = DateTime.Now;
      return filter;
    }
    /// <summary>
    /// Returns a new data row for insertion into the NewRow's table
    /// </summary>
    public DB.DSDatabase.FilterRow NewFilterRow(ClipFilter data)
    {
      // Copies every field from the clip except FilterID. The new row is detached, and when
      // inserted the database assigns it a fresh ID.
      DB.DSDatabase.FilterRow filter = DSTable.NewFilterRow();
      filter.ParentFilterID = data.ParentFilterID;
      filter.Folder = data.Folder;
      filter.Name = data.Name;
      filter.Description = data.Description;
      filter.OwnedByID = data.OwnedByID;
      filter.ImageID = data.ImageID;
      filter.Query = data.Query;
      filter.SortBy = data.SortBy;
      filter.DefaultOrder = data.DefaultOrder;
      filter.EditorType = data.EditorType;
      filter.Parentheses = data.Parentheses;
      filter.Template = data.Template;
      filter.SortByTemplate = data.SortByTemplate;
      filter.Flags = data.Flags;
      filter.ActorIDStamp = data.ActorIDStamp;
      filter.ComputerIDStamp = data.ComputerIDStamp;
      filter.DateStamp = data.DateStamp;
      return filter;
    }
    internal override Clip CreateClip(DBRow row)
    {
      // Casts the general row. This throws if the row is not a DBFilterRow.
      return CreateClip((DBFilterRow)row);
    }
    /// <summary>
    /// Returns a clip holding the data of the row provided
    /// </summary>
    public ClipFilter CreateClip(DBFilterRow row)
    {
      // Copies every column, including FilterID, so the clip still names its source row.
      // NewFilterRow skips that ID when the clip is turned back into a row.
      ClipFilter item = new ClipFilter();
      item.FilterID = row.FilterID;
      item.ParentFilterID = row.ParentFilterID;
      item.Folder = row.Folder;
      item.Name = row.Name;
      item.Description = row.Description;
      item.OwnedByID = row.OwnedByID;
      item.ImageID = row.ImageID;
      item.Query = row.Query;
      item.SortBy = row.SortBy;
      item.DefaultOrder = row.DefaultOrder;
      // row.EditorType is converted to int to fit the clip's field, which NewFilterRow writes back
      // directly.
      item.EditorType = (int)row.EditorType;
      item.Parentheses = row.Parentheses;
      item.Template = row.Template;
      item.SortByTemplate = row.SortByTemplate;
      item.Flags = row.Flags;
      item.ActorIDStamp = row.ActorIDStamp;
      item.ComputerIDStamp = row.ComputerIDStamp;
      item.DateStamp = row.DateStamp;
      return item;
    }
  }
}
