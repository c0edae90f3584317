using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The wrapper for the Attribute DB.
	/// </summary>
	public class DBAttributeColumnCollection : DBCptColumnCollection
    {
        /// <summary>
        /// The name keeps its square brackets, so it can be used directly where a bracketed column
        /// name is needed.
        /// </summary>
        internal readonly string BKDefaultOrderColumnName = "[DefaultOrder]";

        /// <summary>
        /// Internal constructor. No public access is allowed. DB Columns are accessible by members of the Columns class.
        /// </summary>
        /// <param name="database"></param>
        internal DBAttributeColumnCollection(DocDB database)
			: base(database, database.DSDatabase.Attribute.Columns)
        {
        }

        #region Members

		/// <summary>
		/// These overrides map the base class's generic ID, name, actor and date roles onto the
		/// Attribute table's own columns.
		/// </summary>
		public override DataColumn IDColumn
        {
            get
            {
                return Database.DSDatabase.Attribute.AttributeIDColumn;
            }
        }
		public override DataColumn NameColumn
        {
            get
            {
                return Database.DSDatabase.Attribute.NameColumn;
            }

        }
		public override DataColumn ActorIDStampColumn
        {
            get
            {
                return Database.DSDatabase.Attribute.ActorIDStampColumn;
            }

        }
        public override DataColumn DateStampColumn
        {
            get
            {
                return Database.DSDatabase.Attribute.DateStampColumn;
            }

        }
		#endregion

    }
}
