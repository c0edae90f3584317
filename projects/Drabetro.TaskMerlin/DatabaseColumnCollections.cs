namespace Drabetro.TaskMerlin
{
	#region References
	using System;
	using System.Data;
    #endregion

    #region DBColumnCollection
    /// <summary>
    /// Base class for a collection of columns that belong to a database object.
    /// </summary>
    public abstract class DBColumnCollection : IDisposable
    {
        #region Defined Objects
        /// <summary>
        /// <para>Reserved for internal use only.</para>
        /// <para>This links to the database associated with this collection.</para>
        /// </summary>
        public DocDB Database;

        internal System.Data.DataColumnCollection dataColumns = null;
        internal DBColumn calculatedColumn = null;

        /// <summary>
        /// The date stamp column is used to track creation or last modification date for records in this table.
        /// </summary>
        public abstract System.Data.DataColumn DateStampColumn { get; }
        /// <summary>
        /// The actor ID stamp column is used to track the actor who created or last modified this record.
        /// </summary>
        public abstract System.Data.DataColumn ActorIDStampColumn { get; }

        private bool bHasCalcColumns = false;
        private bool bDisposed = false;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="database">Reserved for internal use only.</param>
        /// <param name="dsColumns">Reserved for internal use only.</param>
        internal DBColumnCollection(DocDB database, System.Data.DataColumnCollection dsColumns)
        {   // constructor
            Database = database;
            this.dataColumns = dsColumns;
        }   // constructor

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        ~DBColumnCollection()
        {   // destructor
            // Passes false so the finalizer leaves the managed columns alone.
            Dispose(false);
        }   // destructor

        /// <summary>
        /// Clean up any and all resources, including columns in this table.
        /// </summary>
        public void Dispose()
        {   // Dispose
            // Repeated calls return here, so cleanup runs at most once.
            if (bDisposed)
                return;
            Dispose(true);
            // Cleanup is already done, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }   // Dispose

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="disposing">Reserved for internal use only.</param>
        protected virtual void Dispose(bool disposing)
        {   // Dispose
            if (bDisposed)
                return;

            // Columns are touched only on an explicit Dispose. From the finalizer they may already
            // be finalized.
            if (disposing)
            {
                if (bHasCalcColumns)
                    RemoveCalculatedColumns();

                // RemoveCalculatedColumns clears calculatedColumn, so this disposes a column only
                // if it is still set after that step.
                if (calculatedColumn != null)
                    calculatedColumn.Dispose();
                calculatedColumn = null;

                dataColumns = null;
                Database = null;
            }
            // Set on both paths, so a later Dispose call does nothing.
            bDisposed = true;
        }   // Dispose

        #endregion

        #region Adding/Removing calc columns
        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        [DoNotObfuscate()] 
        internal virtual void AddCalculatedColumns()
        {   // AddCalculatedColumns
            // The flag is set before Add. Calling this twice without a removal makes Add throw
            // DuplicateNameException for "DBRow", and the flag stays true.
            bHasCalcColumns = true;

            calculatedColumn = new DBColumn("DBRow", typeof(System.Object));
            dataColumns.Add(calculatedColumn);
        }   // AddCalculatedColumns

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        [DoNotObfuscate()]
        internal virtual void RemoveCalculatedColumns()
        {   // RemoveCalculatedColumns
            // DataColumnCollection.Remove throws if the column is null or not in the collection,
            // so this must follow AddCalculatedColumns. Dispose guards it with bHasCalcColumns.
            dataColumns.Remove(calculatedColumn);
            calculatedColumn = null;
            bHasCalcColumns = false;
        }   // RemoveCalculatedColumns
        #endregion
    }
    #endregion

    #region DBCptColumnCollection
    /// <summary>
    /// <para>A table containing any kind of 'Concept' object instead of ParagraphTypes or WorkSections, such as
    /// Matching Concepts, Criterion Concepts, etc.</para>
    /// </summary>
    public abstract class DBCptColumnCollection : DBColumnCollection
    {
        /// <summary>
        /// The ID of the field.
        /// </summary>
        public abstract System.Data.DataColumn IDColumn { get; }
        /// <summary>
        /// The name of the field.
        /// </summary>
        public abstract System.Data.DataColumn NameColumn { get; }

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        public DBColumn CptColumn = null;

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="database">Reserved for internal use only.</param>
        /// <param name="dsColumns">Reserved for internal use only.</param>
        internal DBCptColumnCollection(DocDB database, System.Data.DataColumnCollection dsColumns)
            : base(database, dsColumns)
        {
        }

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="disposing">Reserved for internal use only.</param>
        protected override void Dispose(bool disposing)
        {   // Dispose
            // Runs before the base Dispose. The base then calls the RemoveCalculatedColumns
            // override, which finds CptColumn already null and skips removing it.
            if (disposing)
            {
                if (CptColumn != null)
                    CptColumn.Dispose();
                CptColumn = null;
            }
            base.Dispose(disposing);
        }   // Dispose

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        [DoNotObfuscate()]
        internal override void AddCalculatedColumns()
        {   // AddCalculatedColumns
            // The base adds "DBRow" first and "Cpt" second. RemoveCalculatedColumns takes them off
            // in the reverse order.
            base.AddCalculatedColumns();
            CptColumn = new DBColumn("Cpt", typeof(System.Object));
            dataColumns.Add(CptColumn);
        }   // AddCalculatedColumns

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        [DoNotObfuscate()]
        internal override void RemoveCalculatedColumns()
        {   // RemoveCalculatedColumns
            // Needed because the base Dispose calls this override after CptColumn has been
            // cleared, and DataColumnCollection.Remove rejects a null column.
            if (CptColumn != null)
                dataColumns.Remove(CptColumn);
            CptColumn = null;
            base.RemoveCalculatedColumns();
        }   // RemoveCalculatedColumns    
    }
    #endregion
}
