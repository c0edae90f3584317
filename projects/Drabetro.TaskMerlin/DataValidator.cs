/*
 * Checks that each Item row's ID columns point at rows that exist, and with the user's consent
 * rewrites bad values through SQL. For a given column, GetValidIds builds a sorted list of valid
 * IDs from the Item, Attribute or Actor table. FixInvalidColumnValues scans the Item rows with
 * ContainsId, and GetDefaultId supplies the replacement value. FixParentItemId repairs one row's
 * parent link instead. The static firstFix flag makes the database back up once before the first
 * repair, until Reset re-arms it.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
namespace Drabetro.TaskMerlin
{
    internal class DataValidator
    {
        /// <summary>
        /// Source of the DataSet tables to check and of the backup and SQL calls.
        /// </summary>
        DocDB Database;
        internal DataValidator(DocDB database)
        {
            Database = database;
        }
        /// <summary>
        /// Static, so it is shared across every validator instance; Database.BackupDatabase() runs once before
        /// the first repair until Reset is called.
        /// </summary>
        static bool firstFix = true;
        /// <summary>
        /// Makes the next repair, from any instance, back up the database again.
        /// </summary>
        internal void Reset()
        {
            firstFix = true;
        }

        /// <summary>
        /// BinarySearch is only correct on a list sorted ascending, which GetValidIds guarantees by
        /// sorting before it returns.
        /// </summary>
        bool ContainsId(ArrayList ids, int id)
        {
            return ids.BinarySearch(id) >= 0;
        }

        /// <summary>
        /// idColumn chooses the table to read IDs from. For attributes, column picks the parent
        /// group. Example: StatusIDColumn gives 200, so only Attribute rows whose parent attribute
        /// ID is 200 count. Any combination not listed throws.
        /// </summary>
        ArrayList GetValidIds(DataColumn idColumn, DataColumn column)
        {
            ArrayList ids;
            ids = new ArrayList();
            if (idColumn == Database.Tables.Item.DSTable.ItemIDColumn) {
                DataView itemView;
                // A DataView with default settings lists current rows, so deleted rows are not
                // counted as valid IDs.
                itemView = new DataView(Database.DSDatabase.Item);
                foreach (DataRowView itemRowView in itemView) {
                    DSDatabase.ItemRow itemRow;
                    itemRow = (DSDatabase.ItemRow)itemRowView.Row;
                    ids.Add(itemRow.ItemID);
                }
            } else if (idColumn == Database.Tables.Attribute.DSTable.AttributeIDColumn) {
                int parentAttributeId;
                parentAttributeId = 0;
                if (column == Database.Tables.Item.DSTable.ItemTypeIDColumn) {
                    parentAttributeId = 100;
                } else if (column == Database.Tables.Item.DSTable.StatusIDColumn) {
                    parentAttributeId = 200;
                } else if (column == Database.Tables.Item.DSTable.PriorityIDColumn) {
                    parentAttributeId = 300;
                } else if (column == Database.Tables.Item.DSTable.ImpactIDColumn) {
                    parentAttributeId = 400;
                } else if (column == Database.Tables.Item.DSTable.ContextIDColumn) {
                    parentAttributeId = 500;
                } else {
                    throw new Exception("No parent attribute ID found for " + column.ColumnName);
                }
                DataView attributeView;
                attributeView = new DataView(Database.DSDatabase.Attribute);
                attributeView.RowFilter = Database.Tables.Attribute.DSTable.ParentAttributeIDColumn.ColumnName + " = " + parentAttributeId.ToString();
                foreach (DataRowView attributeRowView in attributeView) {
                    DSDatabase.AttributeRow attributeRow;
                    attributeRow = (DSDatabase.AttributeRow)attributeRowView.Row;
                    ids.Add(attributeRow.AttributeID);
                }
            } else if (idColumn == Database.Tables.Actor.DSTable.ActorIDColumn) {
                DataView actorView;
                actorView = new DataView(Database.DSDatabase.Actor);
                foreach (DataRowView actorRowView in actorView) {
                    DSDatabase.ActorRow actorRow;
                    actorRow = (DSDatabase.ActorRow)actorRowView.Row;
                    ids.Add(actorRow.ActorID);
                }
            } else {
                throw new Exception("No IDs found for " + idColumn.ColumnName);
            }
            // Required by ContainsId's binary search.
            ids.Sort();
            return ids;
        }

        /// <summary>
        /// Items fall back to the item table's RootID and actors to 1. Attributes use the default
        /// cpt of the layer owning the attribute class row for that column, and the call throws if
        /// no class row is found.
        /// </summary>
        int GetDefaultId(DataColumn idColumn, DataColumn column)
        {
            if (idColumn == Database.Tables.Item.DSTable.ItemIDColumn) {
                return Database.Tables.Item.RootID;
            } else if (idColumn == Database.Tables.Attribute.DSTable.AttributeIDColumn) {
                DBAttributeClass attributeClass;
                attributeClass = DBAttributeClass.None;
                if (column == Database.Tables.Item.DSTable.ItemTypeIDColumn) {
                    attributeClass = DBAttributeClass.ItemType;
                } else if (column == Database.Tables.Item.DSTable.StatusIDColumn) {
                    attributeClass = DBAttributeClass.StatusType;
                } else if (column == Database.Tables.Item.DSTable.PriorityIDColumn) {
                    attributeClass = DBAttributeClass.Priority;
                } else if (column == Database.Tables.Item.DSTable.ImpactIDColumn) {
                    attributeClass = DBAttributeClass.Impact;
                } else if (column == Database.Tables.Item.DSTable.ContextIDColumn) {
                    attributeClass = DBAttributeClass.Context;
                } else {
                    throw new Exception("No default attribute ID found for " + column.ColumnName);
                }
                DBAttributeRow attributeRow;
                attributeRow = Database.Tables.Attribute.FindClassRow(attributeClass);
                if (attributeRow == null) {
                    throw new Exception("No default attribute ID row found for " + column.ColumnName);
                }
                return attributeRow.Cpt.Layer.DefaultCpt.ID;
            } else if (idColumn == Database.Tables.Actor.DSTable.ActorIDColumn) {
                return 1;
            }
            throw new Exception("No default ID found for " + idColumn.ColumnName);
        }

        /// <summary>
        /// Shown over the current foreground window; callers treat anything but Yes as a refusal.
        /// </summary>
        internal static DialogResult ShowValidationWarning(string problem)
        {
            return MessageBox.Show(WinAPIEngine.ForegroundWindow.Instance, "A problem has been found during the data validation phase. Any concurrent users should disconnect from the database before you attempt to fix this problem.\n\nProblem: " + problem + "\n\nWould you like to fix this problem now?", "Data Validation Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Any refusal throws and stops the scan. All errors, including an unknown column from
        /// GetValidIds, are rethrown wrapped with the column name. Returns true if at least one
        /// UPDATE ran.
        /// </summary>
        internal bool FixInvalidColumnValues(DataColumn idColumn, DataColumn column)
        {
            bool fixedAny;
            fixedAny = false;
            try {
                ArrayList validIds;
                validIds = GetValidIds(idColumn, column);
                DataView itemView;
                itemView = new DataView(Database.DSDatabase.Item);
                foreach (DataRowView itemRowView in itemView) {
                    DSDatabase.ItemRow itemRow;
                    itemRow = (DSDatabase.ItemRow)itemRowView.Row;
                    int value;
                    // Convert.ToInt32 throws on DBNull, so a null value ends the scan through the
                    // catch below.
                    value = Convert.ToInt32(itemRow[column.ColumnName]);
                    if (!ContainsId(validIds, value)) {
                        string problem;
                        problem = "An invalid \"" + column.ColumnName + "\" value (" + value.ToString() + ") has been found.";
                        DialogResult answer;
                        answer = ShowValidationWarning(problem);
                        if (answer != DialogResult.Yes) {
                            throw new Exception(problem);
                        }
                        // The backup happens before the first write in the process, and the flag
                        // is shared with FixParentItemId.
                        if (firstFix) {
                            Database.BackupDatabase();
                            firstFix = false;
                        }
                        // Matches by the bad value rather than by row, so every Item row holding
                        // it is changed. Example: StatusID 999 becomes the Status default wherever
                        // it appears.
                        Database.ExecuteSQL("UPDATE Item SET " + column.ColumnName + " = " + GetDefaultId(idColumn, column).ToString() + " WHERE " + column.ColumnName + " = " + value.ToString());
                        fixedAny = true;
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Data error has not been fixed for \"" + column.ColumnName + "\"", ex);
            }
            return fixedAny;
        }

        /// <summary>
        /// Asks the user, backs up on the first repair, sets ParentItemID to 1 and saves through
        /// Modify(1, 1). A refusal, or a save that leaves OK false, throws.
        /// </summary>
        internal void FixParentItemId(DBItemRow row, string problem)
        {
            DialogResult answer;
            answer = ShowValidationWarning(problem);
            if (answer != DialogResult.Yes) {
                throw new Exception(problem);
            }
            if (firstFix) {
                Database.BackupDatabase();
                firstFix = false;
            }
            row.BeginEdit();
            row.ParentItemID = 1;
            row.EndEdit();
            row.Modify(1, 1);
            if (!row.OK) {
                throw new Exception("Unable to correct the invalid Parent ID in Item #" + row.ItemID.ToString() + " at this time");
            }
        }
    }
}
