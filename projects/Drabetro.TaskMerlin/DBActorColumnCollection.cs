/*
 * Binds the generic column collection to the Actor table of the typed dataset held by a DocDB. All
 * Actor columns go to the base, and each role property answers with one Actor column, with the
 * name role served by ShortNameColumn.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Provides a set of columns in an Actor table.
	/// </summary>
    public class DBActorColumnCollection : DBCptColumnCollection
	{
        internal DBActorColumnCollection( DocDB database )
            : base( database, database.DSDatabase.Actor.Columns )
        {
        }

        #region Member properties
        public override DataColumn IDColumn
        {
            // The getters reach the columns through the base class's Database property on each
            // call instead of caching them.
            get { return Database.DSDatabase.Actor.ActorIDColumn; }
        }

        public override DataColumn NameColumn
        {
            get { return Database.DSDatabase.Actor.ShortNameColumn; }
        }
 
        public override DataColumn ActorIDStampColumn
        {
            get { return Database.DSDatabase.Actor.ActorIDStampColumn; }
        }

        public override DataColumn DateStampColumn
        {
            get { return Database.DSDatabase.Actor.DateStampColumn; }
        }
        #endregion
	}
}
