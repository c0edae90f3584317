/*
 * Column collection for the Event table. It hands that table's columns to the DBColumnCollection
 * base and returns the Event table's own actor and date stamp columns from the required overrides.
 */
using System.Data;
namespace Drabetro.TaskMerlin
{
    public class DBEventColumnCollection : DBColumnCollection
    {
        internal DBEventColumnCollection(DocDB database)
            : base(database, database.DSDatabase.Event.Columns)
        {
        }
        #region Mandatory DBColumnCollection overloads

        public override DataColumn ActorIDStampColumn
        {
            get
            {
                return Database.DSDatabase.Event.ActorIDStampColumn;
            }
        }
        public override DataColumn DateStampColumn
        {
            get
            {
                return Database.DSDatabase.Event.DateStampColumn;
            }
        }

        #endregion
    }
}
