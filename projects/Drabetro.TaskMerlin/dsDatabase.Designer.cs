#pragma warning disable 1591

namespace Drabetro.TaskMerlin {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSDatabase : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class DocumentDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnDocumentID;
            
            private global::System.Data.DataColumn columnDocumentTypeID;
            
            private global::System.Data.DataColumn columnParentDocumentID;
            
            private global::System.Data.DataColumn columnLinkedToDocumentID;
            
            private global::System.Data.DataColumn columnFolder;
            
            private global::System.Data.DataColumn columnIsOwnerDocument;
            
            private global::System.Data.DataColumn columnDefaultOrder;
            
            private global::System.Data.DataColumn columnSummary;
            
            private global::System.Data.DataColumn columnContent;
            
            private global::System.Data.DataColumn columnContentText;
            
            private global::System.Data.DataColumn columnContextID;
            
            private global::System.Data.DataColumn columnStatusID;
            
            private global::System.Data.DataColumn columnPriorityID;
            
            private global::System.Data.DataColumn columnImpactID;
            
            private global::System.Data.DataColumn columnOwnedByID;
            
            private global::System.Data.DataColumn columnAssignedToID;
            
            private global::System.Data.DataColumn columnDateStart;
            
            private global::System.Data.DataColumn columnDateEnd;
            
            private global::System.Data.DataColumn columnDateDue;
            
            private global::System.Data.DataColumn columnDateNotify;
            
            private global::System.Data.DataColumn columnProgress;
            
            private global::System.Data.DataColumn columnTimeEstimated;
            
            private global::System.Data.DataColumn columnTimeEstimatedUnits;
            
            private global::System.Data.DataColumn columnTimeSpent;
            
            private global::System.Data.DataColumn columnTimeSpentUnits;
            
            private global::System.Data.DataColumn columnTimeRemaining;
            
            private global::System.Data.DataColumn columnTimeRemainingUnits;
            
            private global::System.Data.DataColumn columnCreatedByID;
            
            private global::System.Data.DataColumn columnModifiedByID;
            
            private global::System.Data.DataColumn columnDateCreated;
            
            private global::System.Data.DataColumn columnDateModified;
            
            private global::System.Data.DataColumn columnTag;
            
            private global::System.Data.DataColumn columnFlags;
            
            private global::System.Data.DataColumn columnForeColor;
            
            private global::System.Data.DataColumn columnBackColor;
            
            private global::System.Data.DataColumn columnChildForeColor;
            
            private global::System.Data.DataColumn columnChildBackColor;
            
            private global::System.Data.DataColumn columnData;
            
            private global::System.Data.DataColumn columnActorIDStamp;
            
            private global::System.Data.DataColumn columnDateStamp;
            
            private DocumentRowChangeEventHandler DocumentRowChangingEvent;
            
            private DocumentRowChangeEventHandler DocumentRowChangedEvent;
            
            private DocumentRowChangeEventHandler DocumentRowDeletingEvent;
            
            private DocumentRowChangeEventHandler DocumentRowDeletedEvent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DocumentDataTable() {
                this.TableName = "Document";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DocumentDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected DocumentDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentIDColumn {
                get {
                    return this.columnDocumentID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentTypeIDColumn {
                get {
                    return this.columnDocumentTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentDocumentIDColumn {
                get {
                    return this.columnParentDocumentID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkedToDocumentIDColumn {
                get {
                    return this.columnLinkedToDocumentID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderColumn {
                get {
                    return this.columnFolder;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsOwnerDocumentColumn {
                get {
                    return this.columnIsOwnerDocument;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DefaultOrderColumn {
                get {
                    return this.columnDefaultOrder;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SummaryColumn {
                get {
                    return this.columnSummary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentColumn {
                get {
                    return this.columnContent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentTextColumn {
                get {
                    return this.columnContentText;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContextIDColumn {
                get {
                    return this.columnContextID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusIDColumn {
                get {
                    return this.columnStatusID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriorityIDColumn {
                get {
                    return this.columnPriorityID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImpactIDColumn {
                get {
                    return this.columnImpactID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OwnedByIDColumn {
                get {
                    return this.columnOwnedByID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AssignedToIDColumn {
                get {
                    return this.columnAssignedToID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateStartColumn {
                get {
                    return this.columnDateStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateEndColumn {
                get {
                    return this.columnDateEnd;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateDueColumn {
                get {
                    return this.columnDateDue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateNotifyColumn {
                get {
                    return this.columnDateNotify;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProgressColumn {
                get {
                    return this.columnProgress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeEstimatedColumn {
                get {
                    return this.columnTimeEstimated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeEstimatedUnitsColumn {
                get {
                    return this.columnTimeEstimatedUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeSpentColumn {
                get {
                    return this.columnTimeSpent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeSpentUnitsColumn {
                get {
                    return this.columnTimeSpentUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeRemainingColumn {
                get {
                    return this.columnTimeRemaining;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeRemainingUnitsColumn {
                get {
                    return this.columnTimeRemainingUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByIDColumn {
                get {
                    return this.columnCreatedByID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByIDColumn {
                get {
                    return this.columnModifiedByID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateCreatedColumn {
                get {
                    return this.columnDateCreated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateModifiedColumn {
                get {
                    return this.columnDateModified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TagColumn {
                get {
                    return this.columnTag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FlagsColumn {
                get {
                    return this.columnFlags;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ForeColorColumn {
                get {
                    return this.columnForeColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BackColorColumn {
                get {
                    return this.columnBackColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChildForeColorColumn {
                get {
                    return this.columnChildForeColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChildBackColorColumn {
                get {
                    return this.columnChildBackColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataColumn {
                get {
                    return this.columnData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ActorIDStampColumn {
                get {
                    return this.columnActorIDStamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateStampColumn {
                get {
                    return this.columnDateStamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DocumentRow this[int index] {
                get {
                    return ((DocumentRow)(this.Rows[index]));
                }
            }
            
            public event DocumentRowChangeEventHandler DocumentRowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.DocumentRowChangingEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Combine(this.DocumentRowChangingEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.DocumentRowChangingEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Remove(this.DocumentRowChangingEvent, value)));
                }
            }
            
            public event DocumentRowChangeEventHandler DocumentRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.DocumentRowChangedEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Combine(this.DocumentRowChangedEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.DocumentRowChangedEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Remove(this.DocumentRowChangedEvent, value)));
                }
            }
            
            public event DocumentRowChangeEventHandler DocumentRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.DocumentRowDeletingEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Combine(this.DocumentRowDeletingEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.DocumentRowDeletingEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Remove(this.DocumentRowDeletingEvent, value)));
                }
            }
            
            public event DocumentRowChangeEventHandler DocumentRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.DocumentRowDeletedEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Combine(this.DocumentRowDeletedEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.DocumentRowDeletedEvent = ((DocumentRowChangeEventHandler)(global::System.Delegate.Remove(this.DocumentRowDeletedEvent, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDocumentRow(DocumentRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DocumentRow AddDocumentRow(int DocumentTypeID, int ParentDocumentID, int LinkedToDocumentID, bool Folder, bool IsOwnerDocument, int DefaultOrder, string Summary, string Content, string ContentText, int ContextID, int StatusID, int PriorityID, int ImpactID, int OwnedByID, int AssignedToID, System.DateTime DateStart, System.DateTime DateEnd, System.DateTime DateDue, System.DateTime DateNotify, double Progress, double TimeEstimated, int TimeEstimatedUnits, double TimeSpent, int TimeSpentUnits, double TimeRemaining, int TimeRemainingUnits, int CreatedByID, int ModifiedByID, System.DateTime DateCreated, System.DateTime DateModified, string Tag, int Flags, int ForeColor, int BackColor, int ChildForeColor, int ChildBackColor, string Data, int ActorIDStamp, System.DateTime DateStamp) {
                DocumentRow rowDocumentRow = ((DocumentRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        DocumentTypeID,
                        ParentDocumentID,
                        LinkedToDocumentID,
                        Folder,
                        IsOwnerDocument,
                        DefaultOrder,
                        Summary,
                        Content,
                        ContentText,
                        ContextID,
                        StatusID,
                        PriorityID,
                        ImpactID,
                        OwnedByID,
                        AssignedToID,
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
                        CreatedByID,
                        ModifiedByID,
                        DateCreated,
                        DateModified,
                        Tag,
                        Flags,
                        ForeColor,
                        BackColor,
                        ChildForeColor,
                        ChildBackColor,
                        Data,
                        ActorIDStamp,
                        DateStamp};
                rowDocumentRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDocumentRow);
                return rowDocumentRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DocumentRow FindByDocumentID(int DocumentID) {
                return ((DocumentRow)(this.Rows.Find(new object[] {
                            DocumentID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DocumentDataTable cln = ((DocumentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DocumentDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDocumentID = base.Columns["DocumentID"];
                this.columnDocumentTypeID = base.Columns["DocumentTypeID"];
                this.columnParentDocumentID = base.Columns["ParentDocumentID"];
                this.columnLinkedToDocumentID = base.Columns["LinkedToDocumentID"];
                this.columnFolder = base.Columns["Folder"];
                this.columnIsOwnerDocument = base.Columns["IsOwnerDocument"];
                this.columnDefaultOrder = base.Columns["DefaultOrder"];
                this.columnSummary = base.Columns["Summary"];
                this.columnContent = base.Columns["Content"];
                this.columnContentText = base.Columns["ContentText"];
                this.columnContextID = base.Columns["ContextID"];
                this.columnStatusID = base.Columns["StatusID"];
                this.columnPriorityID = base.Columns["PriorityID"];
                this.columnImpactID = base.Columns["ImpactID"];
                this.columnOwnedByID = base.Columns["OwnedByID"];
                this.columnAssignedToID = base.Columns["AssignedToID"];
                this.columnDateStart = base.Columns["DateStart"];
                this.columnDateEnd = base.Columns["DateEnd"];
                this.columnDateDue = base.Columns["DateDue"];
                this.columnDateNotify = base.Columns["DateNotify"];
                this.columnProgress = base.Columns["Progress"];
                this.columnTimeEstimated = base.Columns["TimeEstimated"];
                this.columnTimeEstimatedUnits = base.Columns["TimeEstimatedUnits"];
                this.columnTimeSpent = base.Columns["TimeSpent"];
                this.columnTimeSpentUnits = base.Columns["TimeSpentUnits"];
                this.columnTimeRemaining = base.Columns["TimeRemaining"];
                this.columnTimeRemainingUnits = base.Columns["TimeRemainingUnits"];
                this.columnCreatedByID = base.Columns["CreatedByID"];
                this.columnModifiedByID = base.Columns["ModifiedByID"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnDateModified = base.Columns["DateModified"];
                this.columnTag = base.Columns["Tag"];
                this.columnFlags = base.Columns["Flags"];
                this.columnForeColor = base.Columns["ForeColor"];
                this.columnBackColor = base.Columns["BackColor"];
                this.columnChildForeColor = base.Columns["ChildForeColor"];
                this.columnChildBackColor = base.Columns["ChildBackColor"];
                this.columnData = base.Columns["Data"];
                this.columnActorIDStamp = base.Columns["ActorIDStamp"];
                this.columnDateStamp = base.Columns["DateStamp"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDocumentID = new global::System.Data.DataColumn("DocumentID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentID);
                this.columnDocumentTypeID = new global::System.Data.DataColumn("DocumentTypeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentTypeID);
                this.columnParentDocumentID = new global::System.Data.DataColumn("ParentDocumentID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentDocumentID);
                this.columnLinkedToDocumentID = new global::System.Data.DataColumn("LinkedToDocumentID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedToDocumentID);
                this.columnFolder = new global::System.Data.DataColumn("Folder", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolder);
                this.columnIsOwnerDocument = new global::System.Data.DataColumn("IsOwnerDocument", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsOwnerDocument);
                this.columnDefaultOrder = new global::System.Data.DataColumn("DefaultOrder", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultOrder);
                this.columnSummary = new global::System.Data.DataColumn("Summary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSummary);
                this.columnContent = new global::System.Data.DataColumn("Content", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContent);
                this.columnContentText = new global::System.Data.DataColumn("ContentText", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentText);
                this.columnContextID = new global::System.Data.DataColumn("ContextID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContextID);
                this.columnStatusID = new global::System.Data.DataColumn("StatusID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatusID);
                this.columnPriorityID = new global::System.Data.DataColumn("PriorityID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriorityID);
                this.columnImpactID = new global::System.Data.DataColumn("ImpactID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpactID);
                this.columnOwnedByID = new global::System.Data.DataColumn("OwnedByID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwnedByID);
                this.columnAssignedToID = new global::System.Data.DataColumn("AssignedToID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssignedToID);
                this.columnDateStart = new global::System.Data.DataColumn("DateStart", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateStart);
                this.columnDateEnd = new global::System.Data.DataColumn("DateEnd", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateEnd);
                this.columnDateDue = new global::System.Data.DataColumn("DateDue", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDue);
                this.columnDateNotify = new global::System.Data.DataColumn("DateNotify", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateNotify);
                this.columnProgress = new global::System.Data.DataColumn("Progress", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProgress);
                this.columnTimeEstimated = new global::System.Data.DataColumn("TimeEstimated", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeEstimated);
                this.columnTimeEstimatedUnits = new global::System.Data.DataColumn("TimeEstimatedUnits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeEstimatedUnits);
                this.columnTimeSpent = new global::System.Data.DataColumn("TimeSpent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeSpent);
                this.columnTimeSpentUnits = new global::System.Data.DataColumn("TimeSpentUnits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeSpentUnits);
                this.columnTimeRemaining = new global::System.Data.DataColumn("TimeRemaining", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeRemaining);
                this.columnTimeRemainingUnits = new global::System.Data.DataColumn("TimeRemainingUnits", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeRemainingUnits);
                this.columnCreatedByID = new global::System.Data.DataColumn("CreatedByID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByID);
                this.columnModifiedByID = new global::System.Data.DataColumn("ModifiedByID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByID);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnDateModified = new global::System.Data.DataColumn("DateModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateModified);
                this.columnTag = new global::System.Data.DataColumn("Tag", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTag);
                this.columnFlags = new global::System.Data.DataColumn("Flags", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlags);
                this.columnForeColor = new global::System.Data.DataColumn("ForeColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnForeColor);
                this.columnBackColor = new global::System.Data.DataColumn("BackColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBackColor);
                this.columnChildForeColor = new global::System.Data.DataColumn("ChildForeColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChildForeColor);
                this.columnChildBackColor = new global::System.Data.DataColumn("ChildBackColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChildBackColor);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnActorIDStamp = new global::System.Data.DataColumn("ActorIDStamp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActorIDStamp);
                this.columnDateStamp = new global::System.Data.DataColumn("DateStamp", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateStamp);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDocumentID}, true));
                this.columnDocumentID.AutoIncrement = true;
                this.columnDocumentID.AllowDBNull = false;
                this.columnDocumentID.Unique = true;
                this.columnSummary.MaxLength = 536870910;
                this.columnContent.MaxLength = 536870910;
                this.columnContentText.MaxLength = 536870910;
                this.columnTag.MaxLength = 536870910;
                this.columnData.MaxLength = 536870910;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DocumentRow NewDocumentRow() {
                return ((DocumentRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DocumentRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DocumentRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DocumentRowChangedEvent != null)) {
                    this.DocumentRowChangedEvent(this, new DocumentRowChangeEvent(((DocumentRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DocumentRowChangingEvent != null)) {
                    this.DocumentRowChangingEvent(this, new DocumentRowChangeEvent(((DocumentRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DocumentRowDeletedEvent != null)) {
                    this.DocumentRowDeletedEvent(this, new DocumentRowChangeEvent(((DocumentRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DocumentRowDeletingEvent != null)) {
                    this.DocumentRowDeletingEvent(this, new DocumentRowChangeEvent(((DocumentRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDocumentRow(DocumentRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSDatabase ds = new DSDatabase();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "DocumentDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ActorSettingRow : global::System.Data.DataRow {
            
            private ActorSettingDataTable tableActorSetting;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActorSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableActorSetting = ((ActorSettingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorID {
                get {
                    return ((int)(this[this.tableActorSetting.ActorIDColumn]));
                }
                set {
                    this[this.tableActorSetting.ActorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableActorSetting.NameColumn]));
                }
                set {
                    this[this.tableActorSetting.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.tableActorSetting.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActorSetting.DataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableActorSetting.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActorSetting.ActorIDStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableActorSetting.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'ActorSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActorSetting.DateStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tableActorSetting.DataColumn);
            }
        }
    }
}

#pragma warning restore 1591
