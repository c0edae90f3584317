using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// A wrapper for a DataColumn.
    /// A column is a part of a DataTable.
    /// </summary>
    public class DBColumn : DataColumn
    {
        /// <summary>
        /// Internal, so only this assembly creates columns.
        /// </summary>
        internal DBColumn(string columnName, Type dataType)
            : base(columnName, dataType)
        {
        }

        /// <summary>
        /// With an expression, the column holds a computed value and cannot be assigned directly.
        /// </summary>
        internal DBColumn(string columnName, Type dataType, string expression)
            : base(columnName, dataType, expression)
        {
        }

    }
}
