/*
 * Binds the component column collection to the Filter table of the dataset. Code working through
 * the base type then reaches the filter ID, name, actor stamp and date stamp columns via the
 * overridden properties.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
     public class DBFilterColumnCollection : DBCptColumnCollection
    {
        internal readonly string BKDefaultOrderColumnName = "[DefaultOrder]";
        internal DBFilterColumnCollection(DocDB database) : base(database, database.DSDatabase.Filter.Columns) { }
        public override DataColumn IDColumn { get { return Database.DSDatabase.Filter.FilterIDColumn; } }
        public override DataColumn NameColumn { get { return Database.DSDatabase.Filter.NameColumn; } }
        public override DataColumn ActorIDStampColumn { get { return Database.DSDatabase.Filter.ActorIDStampColumn; } }
        public override DataColumn DateStampColumn { get { return Database.DSDatabase.Filter.DateStampColumn; } }
    }
}
