using System;
using Db = System.Data;

namespace Drabetro.TaskMerlin
{
    ///<summary>
    ///An object to hold load time statistics about the DBTable object.
    ///</summary>
    public class DBTableStats : IDisposable
    {
        #region Class variables
        private DBTable Table;
        public DateTime LoadTime;
        internal int InitialRowCount, InsertCount, DeleteCount, UpdateCount;
        private bool disposedValue = false;
        #endregion
        #region Results
        internal int RowCount
        {
            get
            {
                return Table.DSTable.Rows.Count;
            }
        }
        internal int Count
        {
            get
            {
                return Table.GetCount();
            }
        }

        #endregion
        #region Constructor/destructor
        internal DBTableStats(DBTable dbTable)
        {
            Table = dbTable;
            // Reset reads dbTable.DSTable, so dbTable must be non-null with its DSTable already
            // set.
            Reset();
        }

        ///<summary>
        ///Object is finalized by the garbage collector.
        ///</summary>
        ~DBTableStats()
        {
            Dispose(false);
        }

        ///<summary>
        ///Object is disposed by the programmer.
        ///</summary>
        public void Dispose()
        {
            if (disposedValue == false)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        #endregion
        #region Methods and Functions
        ///<summary>
        ///Releases resources obtained by this object.
        ///</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                if (disposing)
                {
                    // Once Table is null, RowCount, Count and Reset can no longer be used on this
                    // object.
                    Table = null;
                }
            }
            // Set on every call, so repeated Dispose calls release nothing twice.
            disposedValue = true;
        }

        ///<summary>Resets the counts to zero (except for row count)and the LoadTime
        ///to DateTime.Now.</summary>
        internal void Reset()
        {
            LoadTime = DateTime.Now;
            // InitialRowCount is a snapshot taken here, while RowCount stays live; with 100 rows
            // loaded and 5 added since, RowCount gives 105 and InitialRowCount still 100.
            InitialRowCount = Table.DSTable.Rows.Count;
            InsertCount = 0;
            DeleteCount = 0;
            UpdateCount = 0;
        }
        #endregion
    }
}
