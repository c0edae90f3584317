/*
 * Maps the base column collection onto the Computer table of the database's dataset: the
 * constructor hands that table's columns to the base, and the overrides expose its ID, name, actor
 * stamp and date stamp columns.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
    public class DBComputerColumnCollection : DBCptColumnCollection
    {
        internal DBComputerColumnCollection(DocDB database)
            : base(database, database.DSDatabase.Computer.Columns)
        {
        }

        public override DataColumn IDColumn { get { return Database.DSDatabase.Computer.ComputerIDColumn; } }

        public override DataColumn NameColumn { get { return Database.DSDatabase.Computer.NameColumn; } }

        public override DataColumn ActorIDStampColumn { get { return Database.DSDatabase.Computer.ActorIDStampColumn; } }

        public override DataColumn DateStampColumn { get { return Database.DSDatabase.Computer.DateStampColumn; } }
    }
}
