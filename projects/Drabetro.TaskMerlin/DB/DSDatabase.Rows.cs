namespace Drabetro.TaskMerlin.DB {
    using System;
    using System.Data;


    public partial class DSDatabase : DataSet {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FilterRow : DataRow {
            private FilterDataTable filterTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FilterRow(DataRowBuilder rb) : 
                    base(rb) {
                this.filterTable = ((FilterDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FilterID {
                get {
                    return ((int)(this[this.filterTable.FilterIDColumn]));
                }
                set {
                    this[this.filterTable.FilterIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentFilterID {
                get {
                    try {
                        return ((int)(this[this.filterTable.ParentFilterIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ParentFilterID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.ParentFilterIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Folder {
                get {
                    try {
                        return ((bool)(this[this.filterTable.FolderColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Folder\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.FolderColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.filterTable.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.NameColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.filterTable.DescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Description\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.DescriptionColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnedByID {
                get {
                    try {
                        return ((int)(this[this.filterTable.OwnedByIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OwnedByID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.OwnedByIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Query {
                get {
                    try {
                        return ((string)(this[this.filterTable.QueryColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Query\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.QueryColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder {
                get {
                    try {
                        return ((int)(this[this.filterTable.DefaultOrderColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DefaultOrder\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.DefaultOrderColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EditorType {
                get {
                    try {
                        return ((int)(this[this.filterTable.EditorTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'EditorType\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.EditorTypeColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Parentheses {
                get {
                    try {
                        return ((bool)(this[this.filterTable.ParenthesesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Parentheses\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.ParenthesesColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Template {
                get {
                    try {
                        return ((string)(this[this.filterTable.TemplateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Template\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.TemplateColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID {
                get {
                    try {
                        return ((int)(this[this.filterTable.ImageIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ImageID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.ImageIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SortBy {
                get {
                    try {
                        return ((string)(this[this.filterTable.SortByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SortBy\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.SortByColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SortByTemplate {
                get {
                    try {
                        return ((string)(this[this.filterTable.SortByTemplateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SortByTemplate\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.SortByTemplateColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.filterTable.FlagsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Flags\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.FlagsColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.filterTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.filterTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.filterTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.filterTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFilterIDNull() {
                return this.IsNull(this.filterTable.ParentFilterIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFilterIDNull() {
                this[this.filterTable.ParentFilterIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNull() {
                return this.IsNull(this.filterTable.FolderColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNull() {
                this[this.filterTable.FolderColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.filterTable.NameColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.filterTable.NameColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.filterTable.DescriptionColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.filterTable.DescriptionColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnedByIDNull() {
                return this.IsNull(this.filterTable.OwnedByIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnedByIDNull() {
                this[this.filterTable.OwnedByIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQueryNull() {
                return this.IsNull(this.filterTable.QueryColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQueryNull() {
                this[this.filterTable.QueryColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultOrderNull() {
                return this.IsNull(this.filterTable.DefaultOrderColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultOrderNull() {
                this[this.filterTable.DefaultOrderColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEditorTypeNull() {
                return this.IsNull(this.filterTable.EditorTypeColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEditorTypeNull() {
                this[this.filterTable.EditorTypeColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParenthesesNull() {
                return this.IsNull(this.filterTable.ParenthesesColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParenthesesNull() {
                this[this.filterTable.ParenthesesColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemplateNull() {
                return this.IsNull(this.filterTable.TemplateColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTemplateNull() {
                this[this.filterTable.TemplateColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull() {
                return this.IsNull(this.filterTable.ImageIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull() {
                this[this.filterTable.ImageIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSortByNull() {
                return this.IsNull(this.filterTable.SortByColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSortByNull() {
                this[this.filterTable.SortByColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSortByTemplateNull() {
                return this.IsNull(this.filterTable.SortByTemplateColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSortByTemplateNull() {
                this[this.filterTable.SortByTemplateColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.filterTable.FlagsColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.filterTable.FlagsColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.filterTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.filterTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.filterTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.filterTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.filterTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.filterTable.DateStampColumn] = System.Convert.DBNull;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InformationRow : DataRow {
            private InformationDataTable informationTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InformationRow(DataRowBuilder rb) : 
                    base(rb) {
                this.informationTable = ((InformationDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.informationTable.VersionColumn]));
                }
                set {
                    this[this.informationTable.VersionColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.informationTable.DescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Description\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.informationTable.DescriptionColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.informationTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.informationTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.informationTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.informationTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.informationTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.informationTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.informationTable.DescriptionColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.informationTable.DescriptionColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.informationTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.informationTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.informationTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.informationTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.informationTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.informationTable.DateStampColumn] = System.Convert.DBNull;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PermissionRow : DataRow {
            private PermissionDataTable permissionTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PermissionRow(DataRowBuilder rb) : 
                    base(rb) {
                this.permissionTable = ((PermissionDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PermissionID {
                get {
                    return ((int)(this[this.permissionTable.PermissionIDColumn]));
                }
                set {
                    this[this.permissionTable.PermissionIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentPermissionID {
                get {
                    try {
                        return ((int)(this[this.permissionTable.ParentPermissionIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ParentPermissionID\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.ParentPermissionIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.permissionTable.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.NameColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.permissionTable.DataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Data\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.DataColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.permissionTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.permissionTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.permissionTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.permissionTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentPermissionIDNull() {
                return this.IsNull(this.permissionTable.ParentPermissionIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentPermissionIDNull() {
                this[this.permissionTable.ParentPermissionIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.permissionTable.NameColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.permissionTable.NameColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.permissionTable.DataColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.permissionTable.DataColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.permissionTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.permissionTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.permissionTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.permissionTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.permissionTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.permissionTable.DateStampColumn] = System.Convert.DBNull;
            }
        }

        public partial class EventRow : DataRow {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventID {
                get {
                    return ((int)(this[this.eventTable.EventIDColumn]));
                }
                set {
                    this[this.eventTable.EventIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventTypeID {
                get {
                    try {
                        return ((int)(this[this.eventTable.EventTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'EventTypeID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.EventTypeIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnedByID {
                get {
                    try {
                        return ((int)(this[this.eventTable.OwnedByIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OwnedByID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.OwnedByIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemID {
                get {
                    try {
                        return ((int)(this[this.eventTable.ItemIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ItemID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.ItemIDColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.eventTable.EventDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'EventDate\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.EventDateColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.eventTable.FlagsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Flags\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.FlagsColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComputerIDStamp {
                get {
                    try {
                        return ((int)(this[this.eventTable.ComputerIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.ComputerIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.eventTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.eventTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.eventTable.DateStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventTypeIDNull() {
                return this.IsNull(this.eventTable.EventTypeIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventTypeIDNull() {
                this[this.eventTable.EventTypeIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnedByIDNull() {
                return this.IsNull(this.eventTable.OwnedByIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnedByIDNull() {
                this[this.eventTable.OwnedByIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItemIDNull() {
                return this.IsNull(this.eventTable.ItemIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItemIDNull() {
                this[this.eventTable.ItemIDColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventDateNull() {
                return this.IsNull(this.eventTable.EventDateColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventDateNull() {
                this[this.eventTable.EventDateColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.eventTable.FlagsColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.eventTable.FlagsColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerIDStampNull() {
                return this.IsNull(this.eventTable.ComputerIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerIDStampNull() {
                this[this.eventTable.ComputerIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.eventTable.ActorIDStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.eventTable.ActorIDStampColumn] = System.Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.eventTable.DateStampColumn);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.eventTable.DateStampColumn] = System.Convert.DBNull;
            }
        }

        public partial class SettingRow : DataRow {
            private SettingDataTable settingTable;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SettingRow(DataRowBuilder rb) : 
                    base(rb) {
                this.settingTable = ((SettingDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.settingTable.NameColumn]));
                }
                set {
                    this[this.settingTable.NameColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.settingTable.DataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Data\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.settingTable.DataColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.settingTable.ActorIDStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ActorIDStamp\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.settingTable.ActorIDStampColumn] = value;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((System.DateTime)(this[this.settingTable.DateStampColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DateStamp\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.settingTable.DateStampColumn] = value;
                }
            }
        }
    }
}
