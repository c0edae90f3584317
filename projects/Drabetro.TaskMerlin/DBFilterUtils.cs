/*
 * Finds the highest default-order value among the filter rows owned by one owner, reading the
 * DataSet table of the wrapped filter table.
 */
using System;
using System.Data;

namespace Drabetro.TaskMerlin
{
    public class DBFilterUtils
    {
        private DBFilterTable Table;

        internal DBFilterUtils(DBFilterTable table)
        {
            Table = table;
        }

        public int GetMaxFilterOrder(int ownedByID)
        {
            DataView dv = new DataView(Table.DSTable);
            // The row filter is built by concatenating the integer ID. The same filter string is
            // passed to Compute below.
            dv.RowFilter = "OwnedByID = " + ownedByID.ToString();
            dv.Sort = Table.Columns.BKDefaultOrderColumnName;
            // Stays 0 when Compute or the conversion throws, for example when no rows match and
            // Max yields DBNull.
            int maxFilterOrder = 0;
            try
            {
                maxFilterOrder = Convert.ToInt32(dv.Table.Compute("Max(" + Table.DSTable.DefaultOrderColumn.ColumnName + ")", dv.RowFilter));
            }
            catch (Exception eX)
            { }
            return maxFilterOrder;
        }
    }
}
