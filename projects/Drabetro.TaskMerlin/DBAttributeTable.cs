/*
 * Wraps the typed Attribute data table in the generic table base, supplying an OLE DB adapter that
 * loads the whole table and writes changes back only when the stored row still matches what was
 * loaded, plus typed lookups over the in-memory rows. Attributes form a two-level tree: each class
 * has a row with ID 100, 200, 300, 400 or 500, and its members are children of that row, with new
 * IDs drawn from a per-class block of 100000 IDs. Lookups by ID go through the base class; lookups
 * by name scan or filter the loaded DataTable, so they only see rows already filled into it. Rows
 * convert to and from ClipAttribute objects field by field.
 */
using AttributeRow = Drabetro.TaskMerlin.DB.DSDatabase.AttributeRow;
using AttributeDataTable = Drabetro.TaskMerlin.DB.DSDatabase.AttributeDataTable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Database table of attributes.
    /// </summary>
    public class DBAttributeTable : DBCptTable
    {
        /// <summary>
        /// Hands the base the typed Attribute table from the database's DataSet and a fresh column
        /// collection; the base keeps them as _DSTable and _Columns, which the typed properties
        /// below cast back.
        /// </summary>
        internal DBAttributeTable(DocDB database)
            : base(database, database.DSDatabase.Attribute, new DBAttributeColumnCollection(database))
        {
        }

        /// <summary>
        /// Builds the adapter whose four commands all share the database port's single connection;
        /// the base decides when to fill or update with it.
        /// </summary>
        protected override OleDbDataAdapter CreateAdapter()
        {
            OleDbConnection cn = Database.Port.Connection;
            OleDbDataAdapter adapter = new OleDbDataAdapter();

            OleDbCommand delete = new OleDbCommand();
            OleDbCommand insert = new OleDbCommand();
            OleDbCommand select = new OleDbCommand();
            OleDbCommand update = new OleDbCommand();

            adapter.DeleteCommand = delete;
            adapter.InsertCommand = insert;
            adapter.SelectCommand = select;
            adapter.UpdateCommand = update;

            // Maps the default source table name "Table", which Fill uses for the first result
            // set, onto the DataSet table "Attribute", with every column mapped to the same name.
            adapter.TableMappings.AddRange(new DataTableMapping[] {
				new DataTableMapping("Table", "Attribute",
				new DataColumnMapping[] {
                                                    new DataColumnMapping("AttributeID", "AttributeID"),
                                                    new DataColumnMapping("ParentAttributeID", "ParentAttributeID"),
                                                    new DataColumnMapping("Name", "Name"),
                                                    new DataColumnMapping("ImageID", "ImageID"),
                                                    new DataColumnMapping("Tag", "Tag"),
                                                    new DataColumnMapping("DefaultOrder", "DefaultOrder"),
                                                    new DataColumnMapping("Flags", "Flags"),
                                                    new DataColumnMapping("ComputerIDStamp", "ComputerIDStamp"),
                                                    new DataColumnMapping("ActorIDStamp", "ActorIDStamp"),
                                                    new DataColumnMapping("DateStamp", "DateStamp"),
			    })});

            // Optimistic concurrency: a row is deleted only if every column still equals its
            // loaded value. Each nullable column is tested as "(flag = 1 AND col IS NULL) OR col =
            // value", because "col = NULL" is never true in SQL. If no row matches, the
            // DataAdapter reports zero affected rows and raises a concurrency error instead of
            // deleting silently.
            delete.CommandText = "DELETE FROM `Attribute` WHERE ((`AttributeID` = ?) AND ((? = 1 AND `ParentAttributeID` IS NULL) OR (`ParentAttributeID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ImageID` IS NULL) OR (`ImageID` = ?)) AND ((? = 1 AND `Tag` IS NULL) OR (`Tag` = ?)) AND ((? = 1 AND `DefaultOrder` IS NULL) OR (`DefaultOrder` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            delete.Connection = cn;
            // OLE DB binds "?" placeholders by position, not by name, so this array must follow
            // the placeholder order in the text exactly. The IsNull_ parameters have source-column
            // null mapping on, so they carry 1 when the original value is DBNull and 0 otherwise;
            // the Original_ parameters read the Original row version, not the edited one.
            delete.Parameters.AddRange(new OleDbParameter[] {
					new OleDbParameter("Original_AttributeID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AttributeID", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_ParentAttributeID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ParentAttributeID", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_ParentAttributeID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ParentAttributeID", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ImageID", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ImageID", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_Tag", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Tag", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_Tag", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Tag", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DefaultOrder", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DefaultOrder", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Flags", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Flags", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
					new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
					new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
            // AttributeID is inserted explicitly, so each new row must already carry its ID, for
            // example one from NewAttributeID.
            insert.CommandText = @"INSERT INTO `Attribute` (`AttributeID`, `ParentAttributeID`, `Name`, `ImageID`, `Tag`, `DefaultOrder`, `Flags`, `ComputerIDStamp`, `ActorIDStamp`, `DateStamp`) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            insert.Connection = cn;
            insert.Parameters.AddRange(new OleDbParameter[] {
					new OleDbParameter("AttributeID", OleDbType.Integer, 0, "AttributeID"),
					new OleDbParameter("ParentAttributeID", OleDbType.Integer, 0, "ParentAttributeID"),
					new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
					new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
					new OleDbParameter("Tag", OleDbType.VarWChar, 0, "Tag"),
					new OleDbParameter("DefaultOrder", OleDbType.Integer, 0, "DefaultOrder"),
					new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
					new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
					new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
					new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp")});
            // Loads every attribute row; the name and range lookups below depend on the full table
            // being present in memory.
            select.CommandText = "SELECT * FROM Attribute";
            select.Connection = cn;
            // Same match-all-original-values WHERE clause as the delete, so an update of a row
            // changed or removed by someone else affects zero rows and fails as a concurrency
            // error.
            update.CommandText = "UPDATE `Attribute` SET `AttributeID` = ?, `ParentAttributeID` = ?, `Name` = ?, `ImageID` = ?, `Tag` = ?, `DefaultOrder` = ?, `Flags` = ?, `ComputerIDStamp` = ?, `ActorIDStamp` = ?, `DateStamp` = ? WHERE ((`AttributeID` = ?) AND ((? = 1 AND `ParentAttributeID` IS NULL) OR (`ParentAttributeID` = ?)) AND ((? = 1 AND `Name` IS NULL) OR (`Name` = ?)) AND ((? = 1 AND `ImageID` IS NULL) OR (`ImageID` = ?)) AND ((? = 1 AND `Tag` IS NULL) OR (`Tag` = ?)) AND ((? = 1 AND `DefaultOrder` IS NULL) OR (`DefaultOrder` = ?)) AND ((? = 1 AND `Flags` IS NULL) OR (`Flags` = ?)) AND ((? = 1 AND `ComputerIDStamp` IS NULL) OR (`ComputerIDStamp` = ?)) AND ((? = 1 AND `ActorIDStamp` IS NULL) OR (`ActorIDStamp` = ?)) AND ((? = 1 AND `DateStamp` IS NULL) OR (`DateStamp` = ?)))";
            update.Connection = cn;
            // The first ten parameters feed the SET list from the current row values; the
            // remaining pairs feed the WHERE clause from the original values, again in strict
            // placeholder order.
            update.Parameters.AddRange(new OleDbParameter[] {
				new OleDbParameter("AttributeID", OleDbType.Integer, 0, "AttributeID"),
				new OleDbParameter("ParentAttributeID", OleDbType.Integer, 0, "ParentAttributeID"),
				new OleDbParameter("Name", OleDbType.VarWChar, 0, "Name"),
				new OleDbParameter("ImageID", OleDbType.Integer, 0, "ImageID"),
				new OleDbParameter("Tag", OleDbType.VarWChar, 0, "Tag"),
				new OleDbParameter("DefaultOrder", OleDbType.Integer, 0, "DefaultOrder"),
				new OleDbParameter("Flags", OleDbType.Integer, 0, "Flags"),
				new OleDbParameter("ComputerIDStamp", OleDbType.Integer, 0, "ComputerIDStamp"),
				new OleDbParameter("ActorIDStamp", OleDbType.Integer, 0, "ActorIDStamp"),
				new OleDbParameter("DateStamp", OleDbType.Date, 0, "DateStamp"),
				new OleDbParameter("Original_AttributeID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AttributeID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ParentAttributeID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ParentAttributeID", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ParentAttributeID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ParentAttributeID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_Name", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_Name", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ImageID", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ImageID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ImageID", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_Tag", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Tag", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_Tag", OleDbType.VarWChar, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Tag", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DefaultOrder", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_DefaultOrder", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DefaultOrder", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_Flags", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Flags", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_Flags", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Flags", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ComputerIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ComputerIDStamp", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_ActorIDStamp", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ActorIDStamp", DataRowVersion.Original, null),
				new OleDbParameter("IsNull_DateStamp", OleDbType.Integer, 0, ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, true, null),
				new OleDbParameter("Original_DateStamp", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateStamp", DataRowVersion.Original, null)});
            return adapter;
        }

        /// <summary>
        /// Disposes the column collection this table created in its constructor, then clears the
        /// field so the Columns property returns null afterward, before the base releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Columns.Dispose();
                _Columns = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the data table.
        /// </summary>
        public new DB.DSDatabase.AttributeDataTable DSTable
        {
            get
            {
                // The base stores the table untyped; this cast is valid because the constructor
                // always passes the Attribute table.
                return (AttributeDataTable)(_DSTable);
            }
        }

        /// <summary>
        /// Returns the columns.
        /// </summary>
        public new DBAttributeColumnCollection Columns
        {
            get
            {
                return (DBAttributeColumnCollection)(this._Columns);
            }
        }

        /// <summary>
        /// Returns the data column corresponding to the IDX.
        /// </summary>
        public override DataColumn IDColumn
        {
            // The ID, parent ID and name overrides let the base class search and build the tree
            // without knowing the typed table.
            get
            {
                return this.DSTable.AttributeIDColumn;
            }
        }

        /// <summary>
        /// Returns the data column corresponding to the parent IDX.
        /// </summary>
        public override DataColumn ParentIDColumn
        {
            get
            {
                return this.DSTable.ParentAttributeIDColumn;
            }
        }

        /// <summary>
        /// Returns the data column corresponding to the name.
        /// </summary>
        public override DataColumn NameColumn
        {
            get
            {
                return this.DSTable.NameColumn;
            }
        }

        /// <summary>
        /// Factory used by the base to wrap a raw DataRow; the cast throws InvalidCastException if
        /// given a row from another table.
        /// </summary>
        internal override DBRow NewRow(DataRow row)
        {
            return new DBAttributeRow(this, (AttributeRow)row);
        }

        /// <summary>
        /// Returns the cpt corresponding to the data row.
        /// </summary>
        public new AttributeCpt Cpt(AttributeRow row)
        {
            // This and the next three lookups only narrow the base result's type; a null from the
            // base stays null through the cast.
            return (AttributeCpt)base.Cpt(row);
        }

        /// <summary>
        /// Finds a row identified by the specified ID.
        /// </summary>
        public new AttributeRow FindRow(int ID)
        {
            return (AttributeRow)base.FindRow(ID);
        }

        /// <summary>
        /// Finds an attribute cpt identified by the specified ID.
        /// </summary>
        public new AttributeCpt FindCpt(int ID)
        {
            return (AttributeCpt)base.FindCpt(ID);
        }

        /// <summary>
        /// Finds an attribute row based on its ID.
        /// </summary>
        public new DBAttributeRow FindDBRow(int ID)
        {
            return (DBAttributeRow)base.FindDBRow(ID);
        }

        /// <summary>
        /// Finds an attribute with the specified name.
        /// </summary>
        public AttributeRow FindRow(string name)
        {
            // Linear scan in table order, returning the first row whose name matches exactly
            // (ordinal, case-sensitive), or null when none matches; rows in different classes may
            // share a name, and the first one found wins.
            foreach (AttributeRow row in this.DSTable)
                if (row.Name == name)
                    return row;

            return null;
        }

        /// <summary>
        /// Finds the image ID associated with a particular attribute ID.
        /// </summary>
        public int FindImageID(int attributeID)
        {
            // Returns 0 when no row has the ID; otherwise the stored image ID.
            AttributeRow row = FindRow(attributeID);

            if (row == null)
                return 0;

            return row.ImageID;
        }

        /// <summary>
        /// Finds the name associated with a particular atribute ID.
        /// </summary>
        public string FindName(int attributeID)
        {
            // Returns null when no row has the ID.
            AttributeRow row = FindRow(attributeID);

            if (row == null)
                return null;

            return row.Name;
        }

        internal DBAttributeRow FindClassRow(DBAttributeClass attributeClass)
        {
            int classID = 0;
            // Maps each class to the ID of its class row; a class not listed leaves classID at 0,
            // so FindDBRow is asked for ID 0.
            switch (attributeClass)
            {
                case DBAttributeClass.ItemType:
                    classID = 100;
                    break;
                case DBAttributeClass.StatusType:
                    classID = 200;
                    break;
                case DBAttributeClass.Priority:
                    classID = 300;
                    break;
                case DBAttributeClass.Impact:
                    classID = 400;
                    break;
                case DBAttributeClass.Context:
                    classID = 500;
                    break;
            }
            return FindDBRow(classID);
        }

        /// <summary>
        /// Finds the ID of the attribute with the specified class and name.
        /// </summary>
        public int FindAttributeID(DBAttributeClass attributeClass,
            string attributeName)
        {
            int parentID = 0;
            switch (attributeClass)
            {
                case DBAttributeClass.ItemType:
                    parentID = 100;
                    break;
                case DBAttributeClass.StatusType:
                    parentID = 200;
                    break;
                case DBAttributeClass.Priority:
                    parentID = 300;
                    break;
                case DBAttributeClass.Impact:
                    parentID = 400;
                    break;
                case DBAttributeClass.Context:
                    parentID = 500;
                    break;
            }

            // Doubles single quotes so the name can sit inside a quoted RowFilter literal, e.g.
            // O'Neil becomes O''Neil; attributeName must not be null, or Replace throws a
            // NullReferenceException.
            string name = attributeName.Replace("'", "''");

            DataView dv = new DataView(this.DSTable);
            // For Priority and the name High this builds the filter "Name = 'High' AND
            // ParentAttributeID = 300", matching only direct children of the Priority class row.
            dv.RowFilter = this.DSTable.NameColumn.ColumnName + " = '" + name + "' AND " +
                this.DSTable.ParentAttributeIDColumn.ColumnName + " = " + parentID.ToString();

            // 0 is the not-found result, so callers treat ID 0 as no attribute.
            if (dv.Count == 0)
                return 0;

            // If several children share the name, the first row in the view's order is used.
            int id = Convert.ToInt32(dv[0].Row[this.DSTable.AttributeIDColumn]);
            return id;
        }

        /// <summary>
        /// Finds the image ID of the attribute with the specified class and name.
        /// </summary>
        public int FindImageID(DBAttributeClass attributeClass,
            string attributeName)
        {
            // Two-step lookup: name to ID within the class, then ID to row; either miss yields 0.
            int idx = FindAttributeID(attributeClass, attributeName);

            if (idx == 0)
                return 0;

            AttributeRow row = FindRow(idx);

            if (row == null)
                return 0;

            return row.ImageID;
        }

        /// <summary>
        /// Each class owns the block from 1000 times its class row ID, so Priority (row 300) owns
        /// 300000 to 399999; MaximumAttributeID returns the matching upper bound.
        /// </summary>
        public int MinimumAttributeID(DBAttributeClass attributeClass)
        {
            switch (attributeClass)
            {
                case DBAttributeClass.ItemType:
                    return 100000;
                case DBAttributeClass.StatusType:
                    return 200000;
                case DBAttributeClass.Priority:
                    return 300000;
                case DBAttributeClass.Impact:
                    return 400000;
                case DBAttributeClass.Context:
                    return 500000;
                default:
                    // A class outside the five listed throws instead of returning a range.
                    throw new Exception("MinCustomAttributeID not found");
            }
        }
        /// <summary>
        /// Upper bound of the same block, always the minimum plus 99999.
        /// </summary>
        public int MaximumAttributeID(DBAttributeClass attributeClass)
        {
            switch (attributeClass)
            {
                case DBAttributeClass.ItemType:
                    return 199999;
                case DBAttributeClass.StatusType:
                    return 299999;
                case DBAttributeClass.Priority:
                    return 399999;
                case DBAttributeClass.Impact:
                    return 499999;
                case DBAttributeClass.Context:
                    return 599999;
                default:
                    throw new Exception("MaxCustomAttributeID not found");
            }
        }

        public int NewAttributeID(AttributeCptLayer layer)
        {
            // Takes the highest existing ID at or below the class's maximum; this can include IDs
            // of lower classes or class rows, which the clamp below handles.
            string strSQL = "SELECT MAX(AttributeID) FROM Attribute WHERE AttributeID <= " +
                layer.DBTable.MaximumAttributeID(layer.AttributeClass).ToString();

            // Queries through the layer's table and database rather than this instance, running
            // SQL directly against the database instead of the loaded DataTable, so it sees
            // committed rows only.
            object scalar = layer.DBTable.Database.ExecuteSQLScalar(strSQL);

            int minID = layer.DBTable.MinimumAttributeID(layer.AttributeClass);
            int maxID = layer.DBTable.MaximumAttributeID(layer.AttributeClass);
            int newID = minID;
            // An empty result gives DBNull, so the first ID in an unused class is its minimum.
            if (scalar != System.DBNull.Value)
                newID = Convert.ToInt32(scalar) + 1;

            // Clamp for a maximum below the block: for Priority, if the highest ID at or below
            // 399999 is 200017 (a StatusType member), 200018 is raised to 300000; if it is 300041,
            // the result is 300042.
            if (newID < minID)
                newID = minID;

            // When 399999 is already used in the Priority block, newID becomes 400000 and this
            // throws rather than spill into the next class.
            if (newID > maxID)
                throw new Exception("Maximum ID for this " + layer.TypeName +
                    " has been exceeded: " + newID.ToString());

            return newID;
        }

        /// <summary>
        /// Creates a detached row (not yet added to the table) with ID 0, an empty name, order 1
        /// and no flags; other columns keep the table's defaults, and the caller must assign a real
        /// ID before adding it.
        /// </summary>
        internal AttributeRow NewDefaultAttributeRow()
        {
            AttributeRow row = this.DSTable.NewAttributeRow();
            row.AttributeID = 0;
            row.Name = string.Empty;
            row.DefaultOrder = 1;
            row.Flags = 0;

            return row;
        }

        /// <summary>
        /// Copies every field from the data object into a new detached row except the actor and
        /// computer stamps, which are set to 1 rather than taken from data.
        /// </summary>
        internal AttributeRow NewAttributeRow(ClipAttribute data)
        {
            AttributeRow row = this.DSTable.NewAttributeRow();
            row.AttributeID = data.AttributeID;
            row.ParentAttributeID = data.ParentAttributeID;
            row.Name = data.Name;
            row.ImageID = data.ImageID;
            row.Tag = data.Tag;
            row.DefaultOrder = data.DefaultOrder;
            row.Flags = data.Flags;
            // Because of these two lines, CreateClip followed by NewAttributeRow keeps the date
            // stamp but not the original actor and computer stamps.
            row.ActorIDStamp = 1;
            row.ComputerIDStamp = 1;
            row.DateStamp = data.DateStamp;

            return row;
        }

        internal override Clip CreateClip(DBRow row)
        {
            // Base entry point; throws InvalidCastException if the row is not a DBAttributeRow.
            return CreateClip((DBAttributeRow)row);
        }

        /// <summary>
        /// Copies all ten columns, including the actor, computer and date stamps, into a new data
        /// object.
        /// </summary>
        internal ClipAttribute CreateClip(DBAttributeRow row)
        {
            ClipAttribute data = new ClipAttribute();
            data.AttributeID = row.AttributeID;
            data.ParentAttributeID = row.ParentAttributeID;
            data.Name = row.Name;
            data.ImageID = row.ImageID;
            data.Tag = row.Tag;
            data.DefaultOrder = row.DefaultOrder;
            data.Flags = row.Flags;
            data.ActorIDStamp = row.ActorIDStamp;
            data.ComputerIDStamp = row.ComputerIDStamp;
            data.DateStamp = row.DateStamp;

            return data;
        }
    }
}
