/*
 * Saves one edited item row in two passes against the Item table. UpdateItemRow points the table
 * adapter's shared UpdateCommand at a thirty-column UPDATE guarded by the row's original ItemID
 * and three stamp columns, and rebuilds its positional parameters in the same order. It then runs
 * the adapter on that row and accepts its changes. Next it builds a separate command on the
 * database connection that writes the date, time and value columns, keyed on ItemID alone.
 * ExecuteDateTimeUpdate runs only that second pass; its errors are shown in a message box and
 * swallowed, while adapter errors propagate.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Writes an edited item row back to the Item table in two steps: a parameterised update for
    /// the main columns, then a second update for dates, times and values.
    /// </summary>
    internal class ItemSqlUpdater
    {
        /// <summary>
        /// Supplies the adapter whose UpdateCommand is rewritten, the typed Item table whose
        /// columns drive the second pass, and the database whose connection that pass uses.
        /// </summary>
        DBItemTable Table;

        internal ItemSqlUpdater( DBItemTable table )
        {
            Table = table;
        }

        void ClearParameters( OleDbCommand Command )
        {
            Command.Parameters.Clear();
        }

        void AddParameter( OleDbCommand Command, Columns.ItemColumn tableColumn,
                          OleDbType type, int size )
        {
            // OleDb binds parameters by position, not by name, so the name only labels the
            // parameter; the source column, also the column name, tells the adapter which value of
            // the row to copy, taking its current version by default. A size of 0 leaves the
            // length to the provider.
            Command.Parameters.Add
                (
                    new OleDbParameter
                        (
                          Columns.ItemColumns.Name( tableColumn ),
                          type,
                          size,
                          Columns.ItemColumns.Name( tableColumn )
                        )
                );
        }

        void SetAutomaticallyFilledInFields( OleDbCommand Command )
        {
            // These thirty parameters must follow the exact order of the SET list in
            // UpdateItemRow; adding, removing or reordering a column in one place without the
            // other writes values into the wrong columns.
            AddParameter( Command, Columns.ItemColumn.ActorIDStamp, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.AssignedToID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.BackColor, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ChildBackColor, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ChildForeColor, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ComputerIDStamp, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ContactID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.Content, OleDbType.Variant, 0 );
            AddParameter( Command, Columns.ItemColumn.ContentText, OleDbType.Variant, 0 );
            AddParameter( Command, Columns.ItemColumn.ContextID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.CreatedByID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.DateCreated, OleDbType.Date, 0 );
            AddParameter( Command, Columns.ItemColumn.DateModified, OleDbType.Date, 0 );
            AddParameter( Command, Columns.ItemColumn.DateStamp, OleDbType.Date, 0 );
            AddParameter( Command, Columns.ItemColumn.DefaultOrder, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ItemTypeID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.Flags, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.Folder, OleDbType.Boolean, 2 );
            AddParameter( Command, Columns.ItemColumn.ForeColor, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ImpactID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.IsOwnerItem, OleDbType.Boolean, 2 );
            AddParameter( Command, Columns.ItemColumn.LinkedToItemID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ModifiedByID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.OwnedByID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.ParentItemID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.PriorityID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.Progress, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.StatusID, OleDbType.Integer, 0 );
            AddParameter( Command, Columns.ItemColumn.Summary, OleDbType.Variant, 0 );
            AddParameter( Command, Columns.ItemColumn.Tag, OleDbType.Variant, 0 );
        }

        void SetParametersForUpdating( OleDbCommand Command )
        {
            // These four read the row's Original version, the values as loaded or last accepted,
            // and fill the four ? marks of the WHERE clause in this order, after the thirty SET
            // parameters. If the stored stamps no longer match, the update affects no rows and the
            // adapter by default raises a DBConcurrencyException.
            Command.Parameters.Add
              (
              new OleDbParameter("Original_ItemID", OleDbType.Integer, 0,
                ParameterDirection.Input, false,
                ((System.Byte)(0)), ((System.Byte)(0)), "ItemID",
                DataRowVersion.Original, null)
              );

            Command.Parameters.Add
              (
              new OleDbParameter("Original_DateStamp", OleDbType.Date, 0,
                ParameterDirection.Input, false,
                ((System.Byte)(0)), ((System.Byte)(0)), "DateStamp",
                DataRowVersion.Original, null)
              );

            Command.Parameters.Add
              (
              new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0,
                ParameterDirection.Input, false,
                ((System.Byte)(0)), ((System.Byte)(0)), "ActorIDStamp",
                DataRowVersion.Original, null)
              );

            Command.Parameters.Add
              (
              new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0,
                ParameterDirection.Input, false,
                ((System.Byte)(0)), ((System.Byte)(0)), "ComputerIDStamp",
                DataRowVersion.Original, null)
              );
        }

        /// <summary>
        /// Runs only the second pass for the row, with no stamp check and no change to the row's
        /// state; any failure, including an unsupported column type, is shown in a message box
        /// rather than thrown.
        /// </summary>
        internal void ExecuteDateTimeUpdate( DSDatabase.ItemRow row )
        {
            try
            {
                DoUpdateDateTimeFields( row ).ExecuteNonQuery();
            }
            catch( Exception e )
            {
                MessageBox.Show( e.Message, "Unable to update Date/Time fields");
            }
        }

        internal void UpdateItemRow( DSDatabase.ItemRow row )
        {
            // The adapter's own UpdateCommand is reused, so its text and parameters are replaced
            // on every call.
            OleDbCommand Command = Table.Adapter.UpdateCommand;

            // Each ? is filled by position: thirty SET values from the row's current values, then
            // ItemID, DateStamp, ActorIDStamp and ComputerIDStamp from its original values.
            Command.CommandText =
            "UPDATE Item SET " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ActorIDStamp ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.AssignedToID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.BackColor ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ChildBackColor ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ChildForeColor ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ComputerIDStamp ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ContactID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Content ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ContentText ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ContextID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.CreatedByID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.DateCreated ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.DateModified ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.DateStamp ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.DefaultOrder ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ItemTypeID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Flags ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Folder ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ForeColor ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ImpactID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.IsOwnerItem ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.LinkedToItemID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ModifiedByID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.OwnedByID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.ParentItemID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.PriorityID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Progress ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.StatusID ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Summary ) + " = ?, " +
            Columns.ItemColumns.Name( Columns.ItemColumn.Tag ) + " = ? " +
            "WHERE (" + Columns.ItemColumns.Name( Columns.ItemColumn.ItemID ) + " = ?) AND " +
            "(" + Columns.ItemColumns.Name( Columns.ItemColumn.DateStamp ) + " = ?) AND " +
            "(" + Columns.ItemColumns.Name( Columns.ItemColumn.ActorIDStamp ) + " = ?) AND " +
            "(" + Columns.ItemColumns.Name( Columns.ItemColumn.ComputerIDStamp ) + " = ?)";

            // Clearing first drops the parameters of any earlier call; leftovers would shift every
            // position and bind the wrong values.
            ClearParameters( Command );
            SetAutomaticallyFilledInFields( Command );
            SetParametersForUpdating( Command );

            // Exceptions from this update, including a stamp mismatch, are not caught here, so the
            // second pass below is then skipped and the row keeps its pending changes.
            Table.Adapter.Update( new DataRow[] { row } );
            // Accepting makes the just-written values the row's originals, so the next call's
            // WHERE clause checks the stamps now stored rather than the old ones.
            row.AcceptChanges();

            try
            {
                // This pass runs on its own command only after the main update succeeded, so a
                // failure here leaves the main columns already saved while the date, time and
                // value columns keep their old stored values.
                DoUpdateDateTimeFields( row ).ExecuteNonQuery();
            }
            catch( Exception e )
            {
                MessageBox.Show( e.Message, "Unable to update Date/Time/Value fields" );
            }
         }

        /// <summary>
        /// Builds one UPDATE that writes all thirteen fields, dates and doubles as parameters, keyed
        /// only on ItemID with no stamp check. For example, an ItemID of 42 gives a clause ending in
        /// "WHERE (ItemID = 42)".
        /// </summary>
        OleDbCommand DoUpdateDateTimeFields( DSDatabase.ItemRow row )
        {
            // A fresh command leaves the adapter's UpdateCommand parameters intact;
            // ExecuteNonQuery on it needs the connection to be open, and a failure there is caught
            // by the caller.
            OleDbCommand command = new OleDbCommand( string.Empty, Table.Database.Port.Connection );
            string s = "UPDATE Item SET ";
            // Each call adds its parameter, if any, as it returns its text, so the parameters stay
            // in the same order as the ? marks they fill. For example, a null DateNotify and a set
            // DateStart give "DateNotify = NULL, DateStart = ?" with one parameter so far.
            s += DoUpdateDateTimeField( command, row, Table.DSTable.DateNotifyColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.DateStartColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.DateEndColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.DateDueColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeRemainingColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeRemainingUnitsColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeSpentColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeSpentUnitsColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeEstimatedColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.TimeEstimatedUnitsColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.PlannedValueColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.ActualCostColumn ) + ", ";
            s += DoUpdateDateTimeField( command, row, Table.DSTable.EarnedValueColumn );

            // ItemID is written into the SQL as text, so the only parameters on this command are
            // those the field calls added.
            s += " WHERE (ItemID = " + row[ Table.DSTable.ItemIDColumn ].ToString() + ")";

            command.CommandText = s;
            return command;
        }

        /// <summary>
        /// Renders one "column = value" pair. For example, an Int32 of 5 gives "TimeSpent = 5", a
        /// null gives "TimeSpent = NULL", and a date or double gives "TimeSpent = ?" with the value
        /// added to the command as a parameter.
        /// </summary>
        string DoUpdateDateTimeField( OleDbCommand command, DSDatabase.ItemRow row, DataColumn column )
        {
            string s;

            s = s = column.ColumnName + " = ";

            // Convert.DBNull is the single DBNull instance, so this reference comparison detects
            // an empty cell, which becomes a literal NULL with no parameter. An Int32 is appended
            // as its decimal text, and any other type, such as a string, throws, which both
            // callers catch and show.
            if( row[ column.ColumnName ] == System.Convert.DBNull )
                s += "NULL";
            else if( row[ column.ColumnName ] is DateTime || row[ column.ColumnName ] is Double )
            {
                s += "?";
                // The parameter takes its OleDb type from the value itself, so dates and doubles
                // are never formatted into the SQL text.
                command.Parameters.Add( new OleDbParameter( column.ColumnName, row[ column.ColumnName ] ) );
            }
            else if( row[ column.ColumnName ] is Int32 )
                s += System.Convert.ToInt32( row[ column.ColumnName ] );
            else
                throw new Exception( "Unknown RDS field type" );

            return s;
        }        
    }
}
