namespace Drabetro.TaskMerlin.DB {
    using System;
    using System.Data;
    using System.Xml;
    
    
    public partial class DSDatabase : DataSet {

        public partial class ItemDataTable : DataTable, System.Collections.IEnumerable {
#region Event
            public event ItemRowChangeEventHandler ItemRowDeleting {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.itemRowDeleting += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.itemRowDeleting -= value;
                }
            }

            public event ItemRowChangeEventHandler ItemRowDeleted {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.itemRowDeleted += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.itemRowDeleted -= value;
                }
            }

#endregion

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddItemRow(ItemRow row) {
                this.Rows.Add(row);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemRow AddItemRow(int ParentItemID, int ItemTypeID, int LinkedToItemID, bool Folder, bool IsOwnerItem, int DefaultOrder, string Summary, string Content, string ContentText, string Tag, int ContextID, int StatusID, int PriorityID, int ImpactID, int OwnedByID, int AssignedToID, int ContactID, System.DateTime DateStart, System.DateTime DateEnd, System.DateTime DateDue, System.DateTime DateNotify, double Progress, double TimeEstimated, int TimeEstimatedUnits, double TimeSpent, int TimeSpentUnits, double TimeRemaining, int TimeRemainingUnits, double PlannedValue, double ActualCost, double EarnedValue, int ForeColor, int BackColor, int ChildForeColor, int ChildBackColor, string Data, int Flags, int CreatedByID, int ModifiedByID, System.DateTime DateCreated, System.DateTime DateModified, int ActorIDStamp, System.DateTime DateStamp, int ComputerIDStamp) {
                ItemRow rowItemRow = ((ItemRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        ParentItemID,
                        ItemTypeID,
                        LinkedToItemID,
                        Folder,
                        IsOwnerItem,
                        DefaultOrder,
                        Summary,
                        Content,
                        ContentText,
                        Tag,
                        ContextID,
                        StatusID,
                        PriorityID,
                        ImpactID,
                        OwnedByID,
                        AssignedToID,
                        ContactID,
                        DateStart,
                        DateEnd,
                        DateDue,
                        DateNotify,
                        Progress,
                        TimeEstimated,
                        TimeEstimatedUnits,
                        TimeSpent,
                        TimeSpentUnits,
                        TimeRemaining,
                        TimeRemainingUnits,
                        PlannedValue,
                        ActualCost,
                        EarnedValue,
                        ForeColor,
                        BackColor,
                        ChildForeColor,
                        ChildBackColor,
                        Data,
                        Flags,
                        CreatedByID,
                        ModifiedByID,
                        DateCreated,
                        DateModified,
                        ActorIDStamp,
                        DateStamp,
                        ComputerIDStamp};
                rowItemRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowItemRow);
                return rowItemRow;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemRow FindByItemID(int ItemID) {
                return ((ItemRow)(this.Rows.Find(new object[] {
                            ItemID})));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ItemDataTable cln = ((ItemDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ItemDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.itemIDColumn = base.Columns["ItemID"];
                this.parentItemIDColumn = base.Columns["ParentItemID"];
                this.itemTypeIDColumn = base.Columns["ItemTypeID"];
                this.linkedToItemIDColumn = base.Columns["LinkedToItemID"];
                this.folderColumn = base.Columns["Folder"];
                this.isOwnerItemColumn = base.Columns["IsOwnerItem"];
                this.defaultOrderColumn = base.Columns["DefaultOrder"];
                this.summaryColumn = base.Columns["Summary"];
                this.contentColumn = base.Columns["Content"];
                this.contentTextColumn = base.Columns["ContentText"];
                this.tagColumn = base.Columns["Tag"];
                this.contextIDColumn = base.Columns["ContextID"];
                this.statusIDColumn = base.Columns["StatusID"];
                this.priorityIDColumn = base.Columns["PriorityID"];
                this.impactIDColumn = base.Columns["ImpactID"];
                this.ownedByIDColumn = base.Columns["OwnedByID"];
                this.assignedToIDColumn = base.Columns["AssignedToID"];
                this.contactIDColumn = base.Columns["ContactID"];
                this.dateStartColumn = base.Columns["DateStart"];
                this.dateEndColumn = base.Columns["DateEnd"];
                this.dateDueColumn = base.Columns["DateDue"];
                this.dateNotifyColumn = base.Columns["DateNotify"];
                this.progressColumn = base.Columns["Progress"];
                this.timeEstimatedColumn = base.Columns["TimeEstimated"];
                this.timeEstimatedUnitsColumn = base.Columns["TimeEstimatedUnits"];
                this.timeSpentColumn = base.Columns["TimeSpent"];
                this.timeSpentUnitsColumn = base.Columns["TimeSpentUnits"];
                this.timeRemainingColumn = base.Columns["TimeRemaining"];
                this.timeRemainingUnitsColumn = base.Columns["TimeRemainingUnits"];
                this.plannedValueColumn = base.Columns["PlannedValue"];
                this.actualCostColumn = base.Columns["ActualCost"];
                this.earnedValueColumn = base.Columns["EarnedValue"];
                this.foreColorColumn = base.Columns["ForeColor"];
                this.backColorColumn = base.Columns["BackColor"];
                this.childForeColorColumn = base.Columns["ChildForeColor"];
                this.childBackColorColumn = base.Columns["ChildBackColor"];
                this.dataColumnField = base.Columns["Data"];
                this.flagsColumn = base.Columns["Flags"];
                this.createdByIDColumn = base.Columns["CreatedByID"];
                this.modifiedByIDColumn = base.Columns["ModifiedByID"];
                this.dateCreatedColumn = base.Columns["DateCreated"];
                this.dateModifiedColumn = base.Columns["DateModified"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.itemIDColumn = new DataColumn("ItemID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.itemIDColumn);
                this.parentItemIDColumn = new DataColumn("ParentItemID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentItemIDColumn);
                this.itemTypeIDColumn = new DataColumn("ItemTypeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.itemTypeIDColumn);
                this.linkedToItemIDColumn = new DataColumn("LinkedToItemID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.linkedToItemIDColumn);
                this.folderColumn = new DataColumn("Folder", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.folderColumn);
                this.isOwnerItemColumn = new DataColumn("IsOwnerItem", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.isOwnerItemColumn);
                this.defaultOrderColumn = new DataColumn("DefaultOrder", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.defaultOrderColumn);
                this.summaryColumn = new DataColumn("Summary", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.summaryColumn);
                this.contentColumn = new DataColumn("Content", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.contentColumn);
                this.contentTextColumn = new DataColumn("ContentText", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.contentTextColumn);
                this.tagColumn = new DataColumn("Tag", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.tagColumn);
                this.contextIDColumn = new DataColumn("ContextID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.contextIDColumn);
                this.statusIDColumn = new DataColumn("StatusID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.statusIDColumn);
                this.priorityIDColumn = new DataColumn("PriorityID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.priorityIDColumn);
                this.impactIDColumn = new DataColumn("ImpactID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.impactIDColumn);
                this.ownedByIDColumn = new DataColumn("OwnedByID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.ownedByIDColumn);
                this.assignedToIDColumn = new DataColumn("AssignedToID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.assignedToIDColumn);
                this.contactIDColumn = new DataColumn("ContactID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.contactIDColumn);
                this.dateStartColumn = new DataColumn("DateStart", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStartColumn);
                this.dateEndColumn = new DataColumn("DateEnd", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateEndColumn);
                this.dateDueColumn = new DataColumn("DateDue", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateDueColumn);
                this.dateNotifyColumn = new DataColumn("DateNotify", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateNotifyColumn);
                this.progressColumn = new DataColumn("Progress", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.progressColumn);
                this.timeEstimatedColumn = new DataColumn("TimeEstimated", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeEstimatedColumn);
                this.timeEstimatedUnitsColumn = new DataColumn("TimeEstimatedUnits", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeEstimatedUnitsColumn);
                this.timeSpentColumn = new DataColumn("TimeSpent", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeSpentColumn);
                this.timeSpentUnitsColumn = new DataColumn("TimeSpentUnits", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeSpentUnitsColumn);
                this.timeRemainingColumn = new DataColumn("TimeRemaining", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeRemainingColumn);
                this.timeRemainingUnitsColumn = new DataColumn("TimeRemainingUnits", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.timeRemainingUnitsColumn);
                this.plannedValueColumn = new DataColumn("PlannedValue", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.plannedValueColumn);
                this.actualCostColumn = new DataColumn("ActualCost", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actualCostColumn);
                this.earnedValueColumn = new DataColumn("EarnedValue", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.earnedValueColumn);
                this.foreColorColumn = new DataColumn("ForeColor", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.foreColorColumn);
                this.backColorColumn = new DataColumn("BackColor", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.backColorColumn);
                this.childForeColorColumn = new DataColumn("ChildForeColor", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.childForeColorColumn);
                this.childBackColorColumn = new DataColumn("ChildBackColor", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.childBackColorColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.createdByIDColumn = new DataColumn("CreatedByID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.createdByIDColumn);
                this.modifiedByIDColumn = new DataColumn("ModifiedByID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.modifiedByIDColumn);
                this.dateCreatedColumn = new DataColumn("DateCreated", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateCreatedColumn);
                this.dateModifiedColumn = new DataColumn("DateModified", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateModifiedColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.itemIDColumn}, true));
                this.itemIDColumn.AutoIncrement = true;
                this.itemIDColumn.AllowDBNull = false;
                this.itemIDColumn.Unique = true;
                this.summaryColumn.MaxLength = 536870910;
                this.contentColumn.MaxLength = 536870910;
                this.contentTextColumn.MaxLength = 536870910;
                this.tagColumn.MaxLength = 536870910;
                this.dataColumnField.MaxLength = 536870910;
                this.ExtendedProperties.Add("Generator_RowClassName", "ItemRow");
                this.ExtendedProperties.Add("Generator_RowEvArgName", "ItemRowChangeEvent");
                this.ExtendedProperties.Add("Generator_RowEvHandlerName", "ItemRowChangeEventHandler");
                this.ExtendedProperties.Add("Generator_TableClassName", "ItemDataTable");
                this.ExtendedProperties.Add("Generator_TablePropName", "Item");
                this.ExtendedProperties.Add("Generator_TableVarName", "tableItem");
                this.ExtendedProperties.Add("Generator_UserTableName", "Item");
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemRow NewItemRow() {
                return ((ItemRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ItemRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ItemRow);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.itemRowChanged != null)) {
                    this.itemRowChanged(this, new ItemRowChangeEvent(((ItemRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.itemRowChanging != null)) {
                    this.itemRowChanging(this, new ItemRowChangeEvent(((ItemRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.itemRowDeleted != null)) {
                    this.itemRowDeleted(this, new ItemRowChangeEvent(((ItemRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.itemRowDeleting != null)) {
                    this.itemRowDeleting(this, new ItemRowChangeEvent(((ItemRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveItemRow(ItemRow row) {
                this.Rows.Remove(row);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DSDatabase ds = new DSDatabase();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ItemDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ActorSettingRow : DataRow {
            private ActorSettingDataTable actorSettingTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActorSettingRow(DataRowBuilder rb) : 
                    base(rb) {
                this.actorSettingTable = ((ActorSettingDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorID {
                get {
                    return ((int)(this[this.actorSettingTable.ActorIDColumn]));
                }
                set {
                    this[this.actorSettingTable.ActorIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.actorSettingTable.NameColumn]));
                }
                set {
                    this[this.actorSettingTable.NameColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.actorSettingTable.DataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Data\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.actorSettingTable.DataColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.actorSettingTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.actorSettingTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.actorSettingTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.actorSettingTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.actorSettingTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.actorSettingTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.actorSettingTable.DataColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.actorSettingTable.DataColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.actorSettingTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.actorSettingTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.actorSettingTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.actorSettingTable.DateStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.actorSettingTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.actorSettingTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ComputerRow : DataRow {
            private ComputerDataTable computerTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ComputerRow(DataRowBuilder rb) : 
                    base(rb) {
                this.computerTable = ((ComputerDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerID {
                get {
                    return ((int)(this[this.computerTable.ComputerIDColumn]));
                }
                set {
                    this[this.computerTable.ComputerIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentComputerID {
                get {
                    try {
                        return ((int)(this[this.computerTable.ParentComputerIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ParentComputerID\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.ParentComputerIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.computerTable.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.NameColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address {
                get {
                    try {
                        return ((string)(this[this.computerTable.AddressColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Address\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.AddressColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.computerTable.DataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Data\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.DataColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.computerTable.FlagsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Flags\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.FlagsColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.computerTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.computerTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.computerTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.computerTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentComputerIDNull() {
                return this.IsNull(this.computerTable.ParentComputerIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentComputerIDNull() {
                this[this.computerTable.ParentComputerIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.computerTable.NameColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.computerTable.NameColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressNull() {
                return this.IsNull(this.computerTable.AddressColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressNull() {
                this[this.computerTable.AddressColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.computerTable.DataColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.computerTable.DataColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.computerTable.FlagsColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.computerTable.FlagsColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.computerTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.computerTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.computerTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.computerTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.computerTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.computerTable.DateStampColumn] = System.Convert.DBNull;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class EventRow : DataRow {
            private EventDataTable eventTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventRow(DataRowBuilder rb) : 
                    base(rb) {
                this.eventTable = ((EventDataTable)(this.Table));
            }
        }
    }
}
