/*
 * Provides the data-access wrapper for the Information table and a set of static registry helpers.
 * DBInformationTable builds an OleDb adapter whose update and delete commands match rows on all of
 * their originally loaded values. It reads the version and description from the first row only. It
 * saves a new description through DBInformationRow, with one retry when the first attempt fails.
 * The registry helpers never throw; on failure callers get an empty string, false, or a message
 * box.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
namespace Utils
{
  public class Registry
  {
    /// <summary>
    /// Returns the named value as a string. If the value is absent, the GetValue default gives an
    /// empty string. If the subkey cannot be opened, the null key's exception is swallowed by the
    /// empty catch, which also gives an empty string.
    /// </summary>
    public static string Read(Microsoft.Win32.RegistryKey hKey, string subKey, string name)
    {
      string keyValue = string.Empty;
      try
      {
        Microsoft.Win32.RegistryKey regkey = hKey.OpenSubKey(subKey, false);
        keyValue = regkey.GetValue(name, "").ToString();
      }
      catch
      {
      }
      return keyValue;
    }
    /// <summary>
    /// True only when the subkey opens read-only. A missing key yields null, and any exception such
    /// as denied access yields false.
    /// </summary>
    public static bool KeyExists(Microsoft.Win32.RegistryKey hKey, string subKey)
    {
      try
      {
        Microsoft.Win32.RegistryKey regkey = hKey.OpenSubKey(subKey, false);
        return (regkey != null);
      }
      catch
      {
      }
      return false;
    }
    /// <summary>
    /// Opens the subkey writable but never creates it. Writing under a missing subkey therefore
    /// fails on the null key, and the error is shown in a message box, not thrown.
    /// </summary>
    public static void Write(Microsoft.Win32.RegistryKey hKey, string subKey, string name, string val)
    {
      try
      {
        Microsoft.Win32.RegistryKey regkey = hKey.OpenSubKey(subKey, true);
        regkey.SetValue(name, val);
      }
      catch (Exception exception)
      {
        MessageBox.Show("Unable to write registry value for " + hKey.ToString() + "\\" + subKey + "\\" + name + "\n\n" + exception.Message);
      }
    }
    public static void Remove(Microsoft.Win32.RegistryKey hKey, string subKey, string name)
    {
      try
      {
        Microsoft.Win32.RegistryKey regkey = hKey.OpenSubKey(subKey, true);
        // Passing false means a missing value is ignored silently. Only a missing subkey or an
        // access failure reaches the message box.
        regkey.DeleteValue(name, false);
      }
      catch (Exception exception)
      {
        MessageBox.Show("Unable to remove registry value for " + hKey.ToString() + "\\" + subKey + "\\" + name + "\n\n" + exception.Message);
      }
    }
  }
}

  public class DBInformationTable : DBTable
  {
    /// <summary>
    /// Helper bound to this table. DBVersion uses its ParseVersion to turn the stored Version text
    /// into a Version object.
    /// </summary>
    internal DatabaseVersionStore Utils;
    // constructor
    internal DBInformationTable(DocDB database) : base(database, database.DSDatabase.Information, new DBInformationColumnCollection(database))
    {
      Utils = new DatabaseVersionStore(this);
    }

    /// <summary>
    /// Builds the adapter that fills and saves the Information table over the shared connection
    /// from Database.Port. OLE DB parameters are positional, so each parameter list must stay in
    /// the same order as the ? markers in its SQL text.
    /// </summary>
    protected override OleDbDataAdapter CreateAdapter()
    {
      OleDbConnection conn = Database.Port.Connection;
      OleDbDataAdapter adapter = new OleDbDataAdapter();
      OleDbCommand delete_command = new OleDbCommand();
      OleDbCommand insert_command = new OleDbCommand();
      OleDbCommand select_command = new OleDbCommand();
      OleDbCommand update_command = new OleDbCommand();

      adapter.DeleteCommand = delete_command;
      adapter.InsertCommand = insert_command;
      adapter.SelectCommand = select_command;
      adapter.UpdateCommand = update_command;
      // Maps the adapter's default source name "Table" to the Information DataTable, with each of
      // the five columns mapped to the same name.
      adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[1] {
        new System.Data.Common.DataTableMapping("Table", "Information", 
          new System.Data.Common.DataColumnMapping[5] {
            new System.Data.Common.DataColumnMapping("Version", "Version"), 
            new System.Data.Common.DataColumnMapping("Description", "Description"), 
            new System.Data.Common.DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"), 
            new System.Data.Common.DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
            new System.Data.Common.DataColumnMapping("DateStamp", "DateStamp")
          }
        )
      }
      );

      // Optimistic concurrency: the row is deleted only if every column still equals the value
      // originally loaded. Each nullable column gets an IsNull_ flag that is 1 when the original
      // value was null; the "? = 1 AND col IS NULL" branch then matches, since "col = ?" with a
      // null never does. If the row was changed elsewhere, zero rows are affected and the adapter
      // reports a concurrency violation.
      delete_command.CommandText = "DELETE FROM `Information` WHERE ((`Version` = ?) AND ((? = 1 AND `Description` IS NULL) OR (`Description` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
      delete_command.Connection = conn;
      // Nine parameters, one per ? in order: first the original Version. Then, for each other
      // column, its IsNull_ flag (the true argument sets SourceColumnNullMapping) followed by its
      // original value, all read from DataRowVersion.Original.
      delete_command.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[9] {
        new System.Data.OleDb.OleDbParameter("Original_Version", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Version", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_Description", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_Description", OleDbType.VarWChar, 0, ParameterDirection.Input, false, 0, 0, "Description", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, null)
      });

      // Inserts all five columns from the row's current values, bound in the same order as the
      // VALUES list.
      insert_command.CommandText = "INSERT INTO `Information` (`Version`, `Description`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?)";
      insert_command.Connection = conn;
      insert_command.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[5] {
        new System.Data.OleDb.OleDbParameter("Version", System.Data.OleDb.OleDbType.VarWChar, 0, "Version"), 
        new OleDbParameter("Description", OleDbType.VarWChar, 0, "Description"), 
        new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"), 
        new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
        new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")
      });

      // SELECT * relies on the table mapping above to route the columns by name.
      select_command.CommandText = "SELECT * FROM Information";
      select_command.Connection = conn;

      // Five SET values followed by the same WHERE clause as the delete command. A row edited
      // elsewhere since loading matches nothing, and the update is treated as a concurrency
      // conflict.
      update_command.CommandText = "UPDATE `Information` SET `Version` = ?, `Description` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`Version` = ?) AND ((? = 1 AND `Description` IS NULL) OR (`Description` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
      update_command.Connection = conn;
      // Fourteen parameters: the five current values for SET, then the nine original-value and
      // IsNull_ parameters in the same order as the delete command.
      update_command.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[14] {
        new System.Data.OleDb.OleDbParameter("Version", System.Data.OleDb.OleDbType.VarWChar, 0, "Version"),
        new OleDbParameter("Description", OleDbType.VarWChar, 0, "Description"), 
        new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"), 
        new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
        new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
        new OleDbParameter("Original_Version", OleDbType.VarWChar, 0, ParameterDirection.Input, false, 0, 0, "Version", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_Description", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "Description", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_Description", OleDbType.VarWChar, 0, ParameterDirection.Input, false, 0, 0, "Description", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorIDStamp", System.Data.DataRowVersion.Original, null), 
        new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, true, null), 
        new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", System.Data.DataRowVersion.Original, null)
      });

      return adapter;
    }

    protected override void Dispose(bool disposing)
    {
      // Clears the version helper only on explicit disposal, before base disposal runs.
      if (disposing)
        Utils = null;
      base.Dispose(disposing);
    }

    /// <summary>
    /// Typed views of the DataTable and column collection held by the base class. The casts hold
    /// because the constructor passed exactly these types.
    /// </summary>
    public DB.DSDatabase.InformationDataTable DSTable { get {return (DB.DSDatabase.InformationDataTable)_DSTable;} }
    public new DBInformationColumnCollection Columns { get { return (DBInformationColumnCollection)_Columns; } }
    /// <summary>
    /// Wraps a raw DataRow in the Information-specific row class. The row must be an
    /// InformationRow, or the cast throws.
    /// </summary>
    internal override DBRow NewRow(System.Data.DataRow row) { return new DBInformationRow(this, (Drabetro.TaskMerlin.DB.DSDatabase.InformationRow)row); }

    /// <summary>
    /// Only the first row is ever used, and null signals an empty table.
    /// </summary>
    private DB.DSDatabase.InformationRow Row()  { return DSTable.Count > 0 ? (DB.DSDatabase.InformationRow)DSTable.Rows[0] : null; }
    /// <summary>
    /// An empty table gives a null version, whereas Description and SaveDescription throw instead.
    /// </summary>
    public Version DBVersion { get { DB.DSDatabase.InformationRow row = Row(); return row == null ? null : this.Utils.ParseVersion(row.Version); } }
    public string Description { get { DB.DSDatabase.InformationRow row = Row(); if (row == null) throw new Exception("Information table is empty"); else return row.Description; } }
    public void SaveDescription(string description, int actorIDStamp, int computerIDStamp)
    {
      DB.DSDatabase.InformationRow row = Row();
      if (row == null)
        throw new Exception("Information table is empty");
      DBInformationRow dbRow = new DBInformationRow(this, row);
      dbRow.Description = description;
      dbRow.Modify(actorIDStamp, computerIDStamp);
      // If the first Modify fails, MakeOK is called and the description is assigned again. Modify
      // is retried only when the row's state is Stale. A failure that remains is shown through
      // ShowError, not thrown.
      if (!dbRow.OK)
      {
        dbRow.MakeOK();
        dbRow.Description = description;
        if (dbRow.State == DBRowState.Stale)
          dbRow.Modify(actorIDStamp, computerIDStamp);
        if (!dbRow.OK)
          dbRow.ShowError();
      }
    }
  }
}
