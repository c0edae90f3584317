/*
 * Column collection of the Setting table: the base gets its columns, and the two overrides point
 * at its ActorIDStamp and DateStamp columns.
 */
namespace Drabetro.TaskMerlin
{
    public class DBSettingColumnCollection : DBColumnCollection
    {
        internal DBSettingColumnCollection(DocDB database)
            : base(database, database.DSDatabase.Setting.Columns) { }

        public override System.Data.DataColumn ActorIDStampColumn { get { return Database.DSDatabase.Setting.ActorIDStampColumn; } }
        public override System.Data.DataColumn DateStampColumn { get { return Database.DSDatabase.Setting.DateStampColumn; } }
    }
}
