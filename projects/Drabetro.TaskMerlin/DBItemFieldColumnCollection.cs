/*
 * Maps the abstract column roles of DBCptColumnCollection onto the ItemField table of
 * Database.DSDatabase, handing that table's full column set to the base constructor.
 */
using System.Data;

namespace Drabetro.TaskMerlin
{
	public class DBItemFieldColumnCollection : DBCptColumnCollection {
		internal DBItemFieldColumnCollection(DocDB database) : base(database, database.DSDatabase.ItemField.Columns) {}
		
		/// <summary>
		/// Each override looks its column up through Database on every get, so nothing is cached
		/// here.
		/// </summary>
		public override DataColumn IDColumn {
			get { return Database.DSDatabase.ItemField.ItemFieldIDColumn; }
		}
		public override DataColumn NameColumn {
			get { return Database.DSDatabase.ItemField.NameColumn; }
		}
		
		public override DataColumn ActorIDStampColumn {
			get { return Database.DSDatabase.ItemField.ActorIDStampColumn; }
		}
		public override DataColumn DateStampColumn {
			get { return Database.DSDatabase.ItemField.DateStampColumn; }
		}
	}
}
