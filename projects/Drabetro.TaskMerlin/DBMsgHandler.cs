/*
 * Base for message handlers that work against a DocDB. Internal code assigns the database through
 * SetDatabase, and the reference is dropped by ClearDatabase or on disposal.
 */
namespace Drabetro.TaskMerlin
{
    public abstract class DBMsgHandler : MsgHandler
    {
        #region Fields

        #region Protected

        /// <summary>
        /// Null until SetDatabase is called, and null again after ClearDatabase or disposal.
        /// </summary>
        protected DocDB DB;

        #endregion

        #endregion

        #region Constructors

        public DBMsgHandler()
        { }

        #endregion

        #region Methods

        #region Protected

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs only on explicit disposal, and drops the database reference before the base
                // handler disposes.
                ClearDatabase();
            }
            base.Dispose(disposing);
        }

        #endregion

        internal void SetDatabase(DocDB db)
        {
            DB = db;
        }

        internal void ClearDatabase()
        {
            DB = null;
        }

        #endregion
    }
}
