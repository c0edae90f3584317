/*
 * Binds the generic column collection to the ActorSetting table of the shared dataset, and points
 * its actor and date stamp roles at that table's own stamp columns.
 */
namespace Drabetro.TaskMerlin
{
    public class DBActorSettingColumnCollection : DBColumnCollection
    {
        internal DBActorSettingColumnCollection(DocDB database)
            : base(database, database.DSDatabase.ActorSetting.Columns) { }
        
        public override System.Data.DataColumn ActorIDStampColumn { get { return Database.DSDatabase.ActorSetting.ActorIDStampColumn; } }
        public override System.Data.DataColumn DateStampColumn{ get { return Database.DSDatabase.ActorSetting.DateStampColumn; } }
    }
}
