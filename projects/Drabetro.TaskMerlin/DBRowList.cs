using System.Collections.Generic;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// A list of DBRow.
    /// Row lists are returned by database searches.
    /// </summary>
    public class DBRowList : System.Collections.Generic.List<DBRow>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DBRowList()
        {
        }
    }
}
