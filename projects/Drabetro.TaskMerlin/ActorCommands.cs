/*
 * Rewrites the Actor table adapter's insert, update and delete commands with OLE DB SQL that uses
 * positional "?" placeholders. Each parameter is bound to a DataTable source column, so the
 * adapter fills the values from each row when it pushes changes. Update and delete match on the
 * original ActorID, DateStamp and ComputerIDStamp, so a row whose stamps changed after it was read
 * matches nothing. These methods only configure the commands; running them is left to the adapter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Drabetro.TaskMerlin.DB;
namespace Drabetro.TaskMerlin
{
    internal class ActorCommands
    {
        /// <summary>
        /// Wrapper whose Adapter owns the three commands that get rewritten here.
        /// </summary>
        DBActorTable Table;
        internal ActorCommands(DBActorTable table)
        {
            Table = table;
        }

        /// <summary>
        /// The commands are reused, so old parameters must go first. Adding onto an existing list
        /// would double it and shift every positional binding.
        /// </summary>
        void ClearParameters(OleDbCommand command)
        {
            command.Parameters.Clear();
        }

        /// <summary>
        /// OLE DB binds "?" by position, not by name, so this order must match the column order in
        /// both the INSERT list and the UPDATE SET list. ActorID is not among these 14 parameters.
        /// Each one takes the row's current value from the source column of the same name.
        /// </summary>
        void AddColumnParameters(OleDbCommand command)
        {
            command.Parameters.Add(new OleDbParameter("ParentActorID", OleDbType.Integer, 0, "ParentActorID"));
            command.Parameters.Add(new OleDbParameter("ShortName", OleDbType.Variant, 0, "ShortName"));
            command.Parameters.Add(new OleDbParameter("LongName", OleDbType.Variant, 0, "LongName"));
            command.Parameters.Add(new OleDbParameter("EMailAddress", OleDbType.Variant, 0, "EMailAddress"));
            command.Parameters.Add(new OleDbParameter("Password", OleDbType.Variant, 0, "Password"));
            command.Parameters.Add(new OleDbParameter("Tag", OleDbType.Variant, 0, "Tag"));
            command.Parameters.Add(new OleDbParameter("Enabled", OleDbType.Boolean, 0, "Enabled"));
            command.Parameters.Add(new OleDbParameter("AccountType", OleDbType.Integer, 0, "AccountType"));
            command.Parameters.Add(new OleDbParameter("PermissionID", OleDbType.Integer, 0, "PermissionID"));
            command.Parameters.Add(new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"));
            command.Parameters.Add(new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"));
            command.Parameters.Add(new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"));
            command.Parameters.Add(new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"));
            command.Parameters.Add(new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"));
        }

        /// <summary>
        /// These use DataRowVersion.Original, so the WHERE clause compares against the values as
        /// loaded, not as edited. Their order matches the three WHERE placeholders: ActorID,
        /// DateStamp, ComputerIDStamp.
        /// </summary>
        void AddOriginalParameters(OleDbCommand command)
        {
            command.Parameters.Add(new OleDbParameter("Original_ActorID", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ActorID", DataRowVersion.Original, null));
            command.Parameters.Add(new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, 0, 0, "DateStamp", DataRowVersion.Original, null));
            command.Parameters.Add(new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, 0, 0, "ComputerIDStamp", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Fourteen placeholders pair one-to-one with the fourteen column parameters.
        /// </summary>
        internal void InsertActor(DSDatabase.ActorRow row)
        {
            OleDbCommand command;
            string sql;
            command = Table.Adapter.InsertCommand;
            // Password is bracketed because it is a reserved word in Jet SQL.
            sql = "INSERT INTO Actor (ParentActorID, ShortName, LongName, EMailAddress, [Password], Tag, Enabled, AccountType, PermissionID, ImageID, Flags, ActorIDStamp, DateStamp, ComputerIDStamp) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            command.CommandText = sql;
            ClearParameters(command);
            AddColumnParameters(command);
        }

        /// <summary>
        /// The SET placeholders take the 14 column parameters, and the WHERE placeholders take the
        /// 3 original parameters after them, so the two Add calls must run in this order.
        /// </summary>
        internal void UpdateActor(DSDatabase.ActorRow row)
        {
            OleDbCommand command;
            string sql;
            command = Table.Adapter.UpdateCommand;
            sql = "UPDATE Actor SET ParentActorID = ?, ShortName = ?, LongName = ?, EMailAddress = ?, [Password] = ?, Tag = ?, Enabled = ?, AccountType = ?, PermissionID = ?, ImageID = ?, Flags = ?, ActorIDStamp = ?, DateStamp = ?, ComputerIDStamp = ? WHERE (ActorID = ?) AND (DateStamp = ?) AND (ComputerIDStamp = ?)";
            command.CommandText = sql;
            ClearParameters(command);
            AddColumnParameters(command);
            AddOriginalParameters(command);
        }

        /// <summary>
        /// Only the WHERE placeholders exist here, so only the original-value parameters are added.
        /// </summary>
        internal void DeleteActor(DSDatabase.ActorRow row)
        {
            OleDbCommand command;
            string sql;
            command = Table.Adapter.DeleteCommand;
            sql = "DELETE FROM Actor WHERE (ActorID = ?) AND (DateStamp = ?) AND (ComputerIDStamp = ?)";
            command.CommandText = sql;
            ClearParameters(command);
            AddOriginalParameters(command);
        }
    }
}
