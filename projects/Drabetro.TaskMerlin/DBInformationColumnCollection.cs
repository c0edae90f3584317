/*
 * Column collection for the Information table. The base receives the Information table's columns,
 * and the required overrides return that table's ActorIDStamp and DateStamp columns.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
    public class DBInformationColumnCollection : DBColumnCollection
    {
        internal DBInformationColumnCollection(DocDB database)
            : base(database, database.DSDatabase.Information.Columns)
        {
        }
        #region Mandatory DBColumnCollection overloads

        public override DataColumn ActorIDStampColumn
        {
            get
            {
                return Database.DSDatabase.Information.ActorIDStampColumn;
            }
        }
        public override DataColumn DateStampColumn
        {
            get
            {
                return Database.DSDatabase.Information.DateStampColumn;
            }
        }

        #endregion
    }
}
