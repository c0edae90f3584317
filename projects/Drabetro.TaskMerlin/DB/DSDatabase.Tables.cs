namespace Drabetro.TaskMerlin.DB {
    using System;
    using System.Data;


    public partial class DSDatabase : DataSet {
        public const int ID_NULL = 0;

        public const int ID_ROOT = 1;

        public const int WEIGHT_NULL = 0;

        private ActorDataTable tableActor;
        private ActorSettingDataTable tableActorSetting;
        private AttributeDataTable tableAttribute;
        private ComputerDataTable tableComputer;
        private EventDataTable tableEvent;
        private FilterDataTable tableFilter;
        private InformationDataTable tableInformation;
        private ItemDataTable tableItem;
        private ItemFieldDataTable tableItemField;
        private PermissionDataTable tablePermission;
        private SettingDataTable tableSetting;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DSDatabase() {
            this.BeginInit();
            this.DefineTables();
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ActorDataTable Actor {
            get {
                return this.tableActor;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ActorSettingDataTable ActorSetting {
            get {
                return this.tableActorSetting;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AttributeDataTable Attribute {
            get {
                return this.tableAttribute;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ComputerDataTable Computer {
            get {
                return this.tableComputer;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventDataTable Event {
            get {
                return this.tableEvent;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public FilterDataTable Filter {
            get {
                return this.tableFilter;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InformationDataTable Information {
            get {
                return this.tableInformation;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ItemDataTable Item {
            get {
                return this.tableItem;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ItemFieldDataTable ItemField {
            get {
                return this.tableItemField;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public PermissionDataTable Permission {
            get {
                return this.tablePermission;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SettingDataTable Setting {
            get {
                return this.tableSetting;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void DefineTables() {
            this.DataSetName = "DSDatabase";
            this.EnforceConstraints = true;
            this.tableActor = new ActorDataTable();
            base.Tables.Add(this.tableActor);
            this.tableActorSetting = new ActorSettingDataTable();
            base.Tables.Add(this.tableActorSetting);
            this.tableAttribute = new AttributeDataTable();
            base.Tables.Add(this.tableAttribute);
            this.tableComputer = new ComputerDataTable();
            base.Tables.Add(this.tableComputer);
            this.tableEvent = new EventDataTable();
            base.Tables.Add(this.tableEvent);
            this.tableFilter = new FilterDataTable();
            base.Tables.Add(this.tableFilter);
            this.tableInformation = new InformationDataTable();
            base.Tables.Add(this.tableInformation);
            this.tableItem = new ItemDataTable();
            base.Tables.Add(this.tableItem);
            this.tableItemField = new ItemFieldDataTable();
            base.Tables.Add(this.tableItemField);
            this.tablePermission = new PermissionDataTable();
            base.Tables.Add(this.tablePermission);
            this.tableSetting = new SettingDataTable();
            base.Tables.Add(this.tableSetting);
        }

        public partial class ItemDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn itemIDColumn;
            private DataColumn parentItemIDColumn;
            private DataColumn itemTypeIDColumn;
            private DataColumn linkedToItemIDColumn;
            private DataColumn folderColumn;
            private DataColumn isOwnerItemColumn;
            private DataColumn defaultOrderColumn;
            private DataColumn summaryColumn;
            private DataColumn contentColumn;
            private DataColumn contentTextColumn;
            private DataColumn tagColumn;
            private DataColumn contextIDColumn;
            private DataColumn statusIDColumn;
            private DataColumn priorityIDColumn;
            private DataColumn impactIDColumn;
            private DataColumn ownedByIDColumn;
            private DataColumn assignedToIDColumn;
            private DataColumn contactIDColumn;
            private DataColumn dateStartColumn;
            private DataColumn dateEndColumn;
            private DataColumn dateDueColumn;
            private DataColumn dateNotifyColumn;
            private DataColumn progressColumn;
            private DataColumn timeEstimatedColumn;
            private DataColumn timeEstimatedUnitsColumn;
            private DataColumn timeSpentColumn;
            private DataColumn timeSpentUnitsColumn;
            private DataColumn timeRemainingColumn;
            private DataColumn timeRemainingUnitsColumn;
            private DataColumn plannedValueColumn;
            private DataColumn actualCostColumn;
            private DataColumn earnedValueColumn;
            private DataColumn foreColorColumn;
            private DataColumn backColorColumn;
            private DataColumn childForeColorColumn;
            private DataColumn childBackColorColumn;
            private DataColumn dataColumnField;
            private DataColumn flagsColumn;
            private DataColumn createdByIDColumn;
            private DataColumn modifiedByIDColumn;
            private DataColumn dateCreatedColumn;
            private DataColumn dateModifiedColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;
            private DataColumn computerIDStampColumn;

            private ItemRowChangeEventHandler itemRowChanging;

            private ItemRowChangeEventHandler itemRowChanged;

            private ItemRowChangeEventHandler itemRowDeleting;

            private ItemRowChangeEventHandler itemRowDeleted;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemDataTable() {
                this.TableName = "Item";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ItemIDColumn {
                get {
                    return this.itemIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentItemIDColumn {
                get {
                    return this.parentItemIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ItemTypeIDColumn {
                get {
                    return this.itemTypeIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LinkedToItemIDColumn {
                get {
                    return this.linkedToItemIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FolderColumn {
                get {
                    return this.folderColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsOwnerItemColumn {
                get {
                    return this.isOwnerItemColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DefaultOrderColumn {
                get {
                    return this.defaultOrderColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SummaryColumn {
                get {
                    return this.summaryColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ContentColumn {
                get {
                    return this.contentColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ContentTextColumn {
                get {
                    return this.contentTextColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TagColumn {
                get {
                    return this.tagColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ContextIDColumn {
                get {
                    return this.contextIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn StatusIDColumn {
                get {
                    return this.statusIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PriorityIDColumn {
                get {
                    return this.priorityIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ImpactIDColumn {
                get {
                    return this.impactIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnedByIDColumn {
                get {
                    return this.ownedByIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AssignedToIDColumn {
                get {
                    return this.assignedToIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ContactIDColumn {
                get {
                    return this.contactIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStartColumn {
                get {
                    return this.dateStartColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateEndColumn {
                get {
                    return this.dateEndColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateDueColumn {
                get {
                    return this.dateDueColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateNotifyColumn {
                get {
                    return this.dateNotifyColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ProgressColumn {
                get {
                    return this.progressColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeEstimatedColumn {
                get {
                    return this.timeEstimatedColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeEstimatedUnitsColumn {
                get {
                    return this.timeEstimatedUnitsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeSpentColumn {
                get {
                    return this.timeSpentColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeSpentUnitsColumn {
                get {
                    return this.timeSpentUnitsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeRemainingColumn {
                get {
                    return this.timeRemainingColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TimeRemainingUnitsColumn {
                get {
                    return this.timeRemainingUnitsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PlannedValueColumn {
                get {
                    return this.plannedValueColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActualCostColumn {
                get {
                    return this.actualCostColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EarnedValueColumn {
                get {
                    return this.earnedValueColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ForeColorColumn {
                get {
                    return this.foreColorColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BackColorColumn {
                get {
                    return this.backColorColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ChildForeColorColumn {
                get {
                    return this.childForeColorColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ChildBackColorColumn {
                get {
                    return this.childBackColorColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreatedByIDColumn {
                get {
                    return this.createdByIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ModifiedByIDColumn {
                get {
                    return this.modifiedByIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateCreatedColumn {
                get {
                    return this.dateCreatedColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateModifiedColumn {
                get {
                    return this.dateModifiedColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            public event ItemRowChangeEventHandler ItemRowChanging {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.itemRowChanging += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.itemRowChanging -= value;
                }
            }

            public event ItemRowChangeEventHandler ItemRowChanged {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.itemRowChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.itemRowChanged -= value;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ActorDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn actorIDColumn;
            private DataColumn parentActorIDColumn;
            private DataColumn shortNameColumn;
            private DataColumn longNameColumn;
            private DataColumn eMailAddressColumn;
            private DataColumn passwordColumn;
            private DataColumn tagColumn;
            private DataColumn enabledColumn;
            private DataColumn accountTypeColumn;
            private DataColumn permissionIDColumn;
            private DataColumn imageIDColumn;
            private DataColumn flagsColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorDataTable() {
                this.TableName = "Actor";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDColumn {
                get {
                    return this.actorIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentActorIDColumn {
                get {
                    return this.parentActorIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ShortNameColumn {
                get {
                    return this.shortNameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LongNameColumn {
                get {
                    return this.longNameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EMailAddressColumn {
                get {
                    return this.eMailAddressColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PasswordColumn {
                get {
                    return this.passwordColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TagColumn {
                get {
                    return this.tagColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EnabledColumn {
                get {
                    return this.enabledColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AccountTypeColumn {
                get {
                    return this.accountTypeColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PermissionIDColumn {
                get {
                    return this.permissionIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ImageIDColumn {
                get {
                    return this.imageIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ActorDataTable cln = ((ActorDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ActorDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.actorIDColumn = base.Columns["ActorID"];
                this.parentActorIDColumn = base.Columns["ParentActorID"];
                this.shortNameColumn = base.Columns["ShortName"];
                this.longNameColumn = base.Columns["LongName"];
                this.eMailAddressColumn = base.Columns["EMailAddress"];
                this.passwordColumn = base.Columns["Password"];
                this.tagColumn = base.Columns["Tag"];
                this.enabledColumn = base.Columns["Enabled"];
                this.accountTypeColumn = base.Columns["AccountType"];
                this.permissionIDColumn = base.Columns["PermissionID"];
                this.imageIDColumn = base.Columns["ImageID"];
                this.flagsColumn = base.Columns["Flags"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.actorIDColumn = new DataColumn("ActorID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDColumn);
                this.parentActorIDColumn = new DataColumn("ParentActorID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentActorIDColumn);
                this.shortNameColumn = new DataColumn("ShortName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.shortNameColumn);
                this.longNameColumn = new DataColumn("LongName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.longNameColumn);
                this.eMailAddressColumn = new DataColumn("EMailAddress", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.eMailAddressColumn);
                this.passwordColumn = new DataColumn("Password", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.passwordColumn);
                this.tagColumn = new DataColumn("Tag", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.tagColumn);
                this.enabledColumn = new DataColumn("Enabled", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.enabledColumn);
                this.accountTypeColumn = new DataColumn("AccountType", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.accountTypeColumn);
                this.permissionIDColumn = new DataColumn("PermissionID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.permissionIDColumn);
                this.imageIDColumn = new DataColumn("ImageID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.imageIDColumn);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.actorIDColumn}, true));
                this.actorIDColumn.AutoIncrement = true;
                this.actorIDColumn.AllowDBNull = false;
                this.actorIDColumn.Unique = true;
                this.shortNameColumn.MaxLength = 536870910;
                this.longNameColumn.MaxLength = 536870910;
                this.eMailAddressColumn.MaxLength = 536870910;
                this.passwordColumn.MaxLength = 536870910;
                this.tagColumn.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorRow NewActorRow() {
                return ((ActorRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ActorRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ActorRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ActorSettingDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn actorIDColumn;
            private DataColumn nameColumn;
            private DataColumn dataColumnField;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorSettingDataTable() {
                this.TableName = "ActorSetting";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDColumn {
                get {
                    return this.actorIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ActorSettingDataTable cln = ((ActorSettingDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ActorSettingDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.actorIDColumn = base.Columns["ActorID"];
                this.nameColumn = base.Columns["Name"];
                this.dataColumnField = base.Columns["Data"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.actorIDColumn = new DataColumn("ActorID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.actorIDColumn, this.nameColumn}, true));
                this.actorIDColumn.AllowDBNull = false;
                this.nameColumn.AllowDBNull = false;
                this.dataColumnField.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorSettingRow NewActorSettingRow() {
                return ((ActorSettingRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ActorSettingRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ActorSettingRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AttributeDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn attributeIDColumn;
            private DataColumn parentAttributeIDColumn;
            private DataColumn nameColumn;
            private DataColumn imageIDColumn;
            private DataColumn tagColumn;
            private DataColumn defaultOrderColumn;
            private DataColumn flagsColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AttributeDataTable() {
                this.TableName = "Attribute";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AttributeIDColumn {
                get {
                    return this.attributeIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentAttributeIDColumn {
                get {
                    return this.parentAttributeIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ImageIDColumn {
                get {
                    return this.imageIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TagColumn {
                get {
                    return this.tagColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DefaultOrderColumn {
                get {
                    return this.defaultOrderColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                AttributeDataTable cln = ((AttributeDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new AttributeDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.attributeIDColumn = base.Columns["AttributeID"];
                this.parentAttributeIDColumn = base.Columns["ParentAttributeID"];
                this.nameColumn = base.Columns["Name"];
                this.imageIDColumn = base.Columns["ImageID"];
                this.tagColumn = base.Columns["Tag"];
                this.defaultOrderColumn = base.Columns["DefaultOrder"];
                this.flagsColumn = base.Columns["Flags"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.attributeIDColumn = new DataColumn("AttributeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.attributeIDColumn);
                this.parentAttributeIDColumn = new DataColumn("ParentAttributeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentAttributeIDColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.imageIDColumn = new DataColumn("ImageID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.imageIDColumn);
                this.tagColumn = new DataColumn("Tag", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.tagColumn);
                this.defaultOrderColumn = new DataColumn("DefaultOrder", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.defaultOrderColumn);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.attributeIDColumn}, true));
                this.attributeIDColumn.AllowDBNull = false;
                this.attributeIDColumn.Unique = true;
                this.nameColumn.MaxLength = 536870910;
                this.tagColumn.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AttributeRow NewAttributeRow() {
                return ((AttributeRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new AttributeRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(AttributeRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ComputerDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn computerIDColumn;
            private DataColumn parentComputerIDColumn;
            private DataColumn nameColumn;
            private DataColumn addressColumn;
            private DataColumn dataColumnField;
            private DataColumn flagsColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ComputerDataTable() {
                this.TableName = "Computer";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDColumn {
                get {
                    return this.computerIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentComputerIDColumn {
                get {
                    return this.parentComputerIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AddressColumn {
                get {
                    return this.addressColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ComputerDataTable cln = ((ComputerDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ComputerDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.computerIDColumn = base.Columns["ComputerID"];
                this.parentComputerIDColumn = base.Columns["ParentComputerID"];
                this.nameColumn = base.Columns["Name"];
                this.addressColumn = base.Columns["Address"];
                this.dataColumnField = base.Columns["Data"];
                this.flagsColumn = base.Columns["Flags"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.computerIDColumn = new DataColumn("ComputerID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDColumn);
                this.parentComputerIDColumn = new DataColumn("ParentComputerID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentComputerIDColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.addressColumn = new DataColumn("Address", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.addressColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.computerIDColumn}, true));
                this.computerIDColumn.AutoIncrement = true;
                this.computerIDColumn.AllowDBNull = false;
                this.computerIDColumn.Unique = true;
                this.nameColumn.MaxLength = 536870910;
                this.addressColumn.MaxLength = 536870910;
                this.dataColumnField.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ComputerRow NewComputerRow() {
                return ((ComputerRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ComputerRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ComputerRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class EventDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn eventIDColumn;
            private DataColumn eventTypeIDColumn;
            private DataColumn ownedByIDColumn;
            private DataColumn itemIDColumn;
            private DataColumn eventDateColumn;
            private DataColumn flagsColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventDataTable() {
                this.TableName = "Event";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EventIDColumn {
                get {
                    return this.eventIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EventTypeIDColumn {
                get {
                    return this.eventTypeIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnedByIDColumn {
                get {
                    return this.ownedByIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ItemIDColumn {
                get {
                    return this.itemIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EventDateColumn {
                get {
                    return this.eventDateColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                EventDataTable cln = ((EventDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new EventDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.eventIDColumn = base.Columns["EventID"];
                this.eventTypeIDColumn = base.Columns["EventTypeID"];
                this.ownedByIDColumn = base.Columns["OwnedByID"];
                this.itemIDColumn = base.Columns["ItemID"];
                this.eventDateColumn = base.Columns["EventDate"];
                this.flagsColumn = base.Columns["Flags"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.eventIDColumn = new DataColumn("EventID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.eventIDColumn);
                this.eventTypeIDColumn = new DataColumn("EventTypeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.eventTypeIDColumn);
                this.ownedByIDColumn = new DataColumn("OwnedByID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.ownedByIDColumn);
                this.itemIDColumn = new DataColumn("ItemID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.itemIDColumn);
                this.eventDateColumn = new DataColumn("EventDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.eventDateColumn);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.eventIDColumn}, true));
                this.eventIDColumn.AutoIncrement = true;
                this.eventIDColumn.AllowDBNull = false;
                this.eventIDColumn.Unique = true;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventRow NewEventRow() {
                return ((EventRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new EventRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(EventRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FilterDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn filterIDColumn;
            private DataColumn parentFilterIDColumn;
            private DataColumn folderColumn;
            private DataColumn nameColumn;
            private DataColumn descriptionColumn;
            private DataColumn ownedByIDColumn;
            private DataColumn queryColumn;
            private DataColumn defaultOrderColumn;
            private DataColumn editorTypeColumn;
            private DataColumn parenthesesColumn;
            private DataColumn templateColumn;
            private DataColumn imageIDColumn;
            private DataColumn sortByColumn;
            private DataColumn sortByTemplateColumn;
            private DataColumn flagsColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FilterDataTable() {
                this.TableName = "Filter";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FilterIDColumn {
                get {
                    return this.filterIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentFilterIDColumn {
                get {
                    return this.parentFilterIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FolderColumn {
                get {
                    return this.folderColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DescriptionColumn {
                get {
                    return this.descriptionColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnedByIDColumn {
                get {
                    return this.ownedByIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn QueryColumn {
                get {
                    return this.queryColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DefaultOrderColumn {
                get {
                    return this.defaultOrderColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EditorTypeColumn {
                get {
                    return this.editorTypeColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParenthesesColumn {
                get {
                    return this.parenthesesColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TemplateColumn {
                get {
                    return this.templateColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ImageIDColumn {
                get {
                    return this.imageIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SortByColumn {
                get {
                    return this.sortByColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SortByTemplateColumn {
                get {
                    return this.sortByTemplateColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FlagsColumn {
                get {
                    return this.flagsColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                FilterDataTable cln = ((FilterDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new FilterDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.filterIDColumn = base.Columns["FilterID"];
                this.parentFilterIDColumn = base.Columns["ParentFilterID"];
                this.folderColumn = base.Columns["Folder"];
                this.nameColumn = base.Columns["Name"];
                this.descriptionColumn = base.Columns["Description"];
                this.ownedByIDColumn = base.Columns["OwnedByID"];
                this.queryColumn = base.Columns["Query"];
                this.defaultOrderColumn = base.Columns["DefaultOrder"];
                this.editorTypeColumn = base.Columns["EditorType"];
                this.parenthesesColumn = base.Columns["Parentheses"];
                this.templateColumn = base.Columns["Template"];
                this.imageIDColumn = base.Columns["ImageID"];
                this.sortByColumn = base.Columns["SortBy"];
                this.sortByTemplateColumn = base.Columns["SortByTemplate"];
                this.flagsColumn = base.Columns["Flags"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.filterIDColumn = new DataColumn("FilterID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.filterIDColumn);
                this.parentFilterIDColumn = new DataColumn("ParentFilterID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentFilterIDColumn);
                this.folderColumn = new DataColumn("Folder", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.folderColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.descriptionColumn = new DataColumn("Description", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.descriptionColumn);
                this.ownedByIDColumn = new DataColumn("OwnedByID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.ownedByIDColumn);
                this.queryColumn = new DataColumn("Query", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.queryColumn);
                this.defaultOrderColumn = new DataColumn("DefaultOrder", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.defaultOrderColumn);
                this.editorTypeColumn = new DataColumn("EditorType", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.editorTypeColumn);
                this.parenthesesColumn = new DataColumn("Parentheses", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parenthesesColumn);
                this.templateColumn = new DataColumn("Template", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.templateColumn);
                this.imageIDColumn = new DataColumn("ImageID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.imageIDColumn);
                this.sortByColumn = new DataColumn("SortBy", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.sortByColumn);
                this.sortByTemplateColumn = new DataColumn("SortByTemplate", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.sortByTemplateColumn);
                this.flagsColumn = new DataColumn("Flags", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.flagsColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.filterIDColumn}, true));
                this.filterIDColumn.AutoIncrement = true;
                this.filterIDColumn.AllowDBNull = false;
                this.filterIDColumn.Unique = true;
                this.nameColumn.MaxLength = 536870910;
                this.descriptionColumn.MaxLength = 536870910;
                this.queryColumn.MaxLength = 536870910;
                this.templateColumn.MaxLength = 536870910;
                this.sortByColumn.MaxLength = 536870910;
                this.sortByTemplateColumn.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FilterRow NewFilterRow() {
                return ((FilterRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FilterRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(FilterRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InformationDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn versionColumn;
            private DataColumn descriptionColumn;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InformationDataTable() {
                this.TableName = "Information";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VersionColumn {
                get {
                    return this.versionColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DescriptionColumn {
                get {
                    return this.descriptionColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                InformationDataTable cln = ((InformationDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new InformationDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.versionColumn = base.Columns["Version"];
                this.descriptionColumn = base.Columns["Description"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.versionColumn = new DataColumn("Version", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.versionColumn);
                this.descriptionColumn = new DataColumn("Description", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.descriptionColumn);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.versionColumn}, true));
                this.versionColumn.AllowDBNull = false;
                this.versionColumn.Unique = true;
                this.descriptionColumn.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InformationRow NewInformationRow() {
                return ((InformationRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new InformationRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(InformationRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ItemFieldDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn itemFieldIDColumn;
            private DataColumn parentItemFieldIDColumn;
            private DataColumn nameColumn;
            private DataColumn dataColumnField;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemFieldDataTable() {
                this.TableName = "ItemField";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ItemFieldIDColumn {
                get {
                    return this.itemFieldIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentItemFieldIDColumn {
                get {
                    return this.parentItemFieldIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ItemFieldDataTable cln = ((ItemFieldDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ItemFieldDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.itemFieldIDColumn = base.Columns["ItemFieldID"];
                this.parentItemFieldIDColumn = base.Columns["ParentItemFieldID"];
                this.nameColumn = base.Columns["Name"];
                this.dataColumnField = base.Columns["Data"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.itemFieldIDColumn = new DataColumn("ItemFieldID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.itemFieldIDColumn);
                this.parentItemFieldIDColumn = new DataColumn("ParentItemFieldID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentItemFieldIDColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.itemFieldIDColumn}, true));
                this.itemFieldIDColumn.AllowDBNull = false;
                this.itemFieldIDColumn.Unique = true;
                this.dataColumnField.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemFieldRow NewItemFieldRow() {
                return ((ItemFieldRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ItemFieldRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ItemFieldRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PermissionDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn permissionIDColumn;
            private DataColumn parentPermissionIDColumn;
            private DataColumn nameColumn;
            private DataColumn dataColumnField;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PermissionDataTable() {
                this.TableName = "Permission";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PermissionIDColumn {
                get {
                    return this.permissionIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentPermissionIDColumn {
                get {
                    return this.parentPermissionIDColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                PermissionDataTable cln = ((PermissionDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new PermissionDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.permissionIDColumn = base.Columns["PermissionID"];
                this.parentPermissionIDColumn = base.Columns["ParentPermissionID"];
                this.nameColumn = base.Columns["Name"];
                this.dataColumnField = base.Columns["Data"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.permissionIDColumn = new DataColumn("PermissionID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.permissionIDColumn);
                this.parentPermissionIDColumn = new DataColumn("ParentPermissionID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.parentPermissionIDColumn);
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.permissionIDColumn}, true));
                this.permissionIDColumn.AutoIncrement = true;
                this.permissionIDColumn.AllowDBNull = false;
                this.permissionIDColumn.Unique = true;
                this.nameColumn.MaxLength = 536870910;
                this.dataColumnField.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PermissionRow NewPermissionRow() {
                return ((PermissionRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PermissionRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(PermissionRow);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SettingDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn nameColumn;
            private DataColumn dataColumnField;
            private DataColumn computerIDStampColumn;
            private DataColumn actorIDStampColumn;
            private DataColumn dateStampColumn;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingDataTable() {
                this.TableName = "Setting";
                this.BeginInit();
                this.DefineColumns();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.nameColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.dataColumnField;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ComputerIDStampColumn {
                get {
                    return this.computerIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ActorIDStampColumn {
                get {
                    return this.actorIDStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateStampColumn {
                get {
                    return this.dateStampColumn;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                SettingDataTable cln = ((SettingDataTable)(base.Clone()));
                cln.BindColumns();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new SettingDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void BindColumns() {
                this.nameColumn = base.Columns["Name"];
                this.dataColumnField = base.Columns["Data"];
                this.computerIDStampColumn = base.Columns["ComputerIDStamp"];
                this.actorIDStampColumn = base.Columns["ActorIDStamp"];
                this.dateStampColumn = base.Columns["DateStamp"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void DefineColumns() {
                this.nameColumn = new DataColumn("Name", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.nameColumn);
                this.dataColumnField = new DataColumn("Data", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dataColumnField);
                this.computerIDStampColumn = new DataColumn("ComputerIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.computerIDStampColumn);
                this.actorIDStampColumn = new DataColumn("ActorIDStamp", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.actorIDStampColumn);
                this.dateStampColumn = new DataColumn("DateStamp", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.dateStampColumn);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.nameColumn}, true));
                this.nameColumn.AllowDBNull = false;
                this.nameColumn.Unique = true;
                this.dataColumnField.MaxLength = 536870910;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingRow NewSettingRow() {
                return ((SettingRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SettingRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(SettingRow);
            }
        }
    }
}
