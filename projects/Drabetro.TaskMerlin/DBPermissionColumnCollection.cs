/*
 * Maps the abstract column roles of DBCptColumnCollection onto the Permission table of
 * Database.DSDatabase, handing that table's full column set to the base constructor.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
	public class DBPermissionColumnCollection : DBCptColumnCollection {
		internal DBPermissionColumnCollection(DocDB database) : base(database, database.DSDatabase.Permission.Columns) {}

		/// <summary>
		/// Each override looks its column up through Database on every get, so nothing is cached
		/// here.
		/// </summary>
		public override DataColumn IDColumn {
			get { return Database.DSDatabase.Permission.PermissionIDColumn; }
		}
		public override DataColumn NameColumn {
			get { return Database.DSDatabase.Permission.NameColumn; }
		}
		
		public override DataColumn ActorIDStampColumn {
			get { return Database.DSDatabase.Permission.ActorIDStampColumn; }
		}
		public override DataColumn DateStampColumn {
			get { return Database.DSDatabase.Permission.DateStampColumn; }
		}
	}
}
