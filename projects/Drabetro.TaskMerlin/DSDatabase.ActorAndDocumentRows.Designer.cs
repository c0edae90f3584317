namespace Drabetro.TaskMerlin {
    
    
    public partial class DSDatabase : global::System.Data.DataSet {
        
        #region SettingRow class
        public partial class SettingRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.Wv.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        
        #region PermissionRow class
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PermissionRow : global::System.Data.DataRow {
            
            private PermissionDataTable tablePermission;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PermissionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePermission = ((PermissionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PermissionID {
                get {
                    return ((int)(this[this.tablePermission.PermissionIDColumn]));
                }
                set {
                    this[this.tablePermission.PermissionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentPermissionID {
                get {
                    try {
                        return ((int)(this[this.tablePermission.ParentPermissionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentPermissionID\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePermission.ParentPermissionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tablePermission.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePermission.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.tablePermission.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePermission.DataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tablePermission.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePermission.ActorIDStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablePermission.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Permission\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePermission.DateStampColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentPermissionIDNull() {
                return this.IsNull(this.tablePermission.ParentPermissionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentPermissionIDNull() {
                this[this.tablePermission.ParentPermissionIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tablePermission.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tablePermission.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tablePermission.DataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tablePermission.DataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tablePermission.ActorIDStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tablePermission.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tablePermission.DateStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tablePermission.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        
        #region ActorRow class 
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ActorRow : global::System.Data.DataRow {
            
            private ActorDataTable tableActor;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActorRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableActor = ((ActorDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorID {
                get {
                    return ((int)(this[this.tableActor.ActorIDColumn]));
                }
                set {
                    this[this.tableActor.ActorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentActorID {
                get {
                    try {
                        return ((int)(this[this.tableActor.ParentActorIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentActorID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.ParentActorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ShortName {
                get {
                    try {
                        return ((string)(this[this.tableActor.ShortNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShortName\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.ShortNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LongName {
                get {
                    try {
                        return ((string)(this[this.tableActor.LongNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LongName\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.LongNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EMailAddress {
                get {
                    try {
                        return ((string)(this[this.tableActor.EMailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EMailAddress\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.EMailAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableActor.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enabled {
                get {
                    try {
                        return ((bool)(this[this.tableActor.EnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enabled\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.EnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccountType {
                get {
                    try {
                        return ((int)(this[this.tableActor.AccountTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountType\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.AccountTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PermissionID {
                get {
                    try {
                        return ((int)(this[this.tableActor.PermissionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PermissionID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.PermissionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID {
                get {
                    try {
                        return ((int)(this[this.tableActor.ImageIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImageID\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.ImageIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.tableActor.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.FlagsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableActor.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.ActorIDStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableActor.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Actor\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableActor.DateStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentActorIDNull() {
                return this.IsNull(this.tableActor.ParentActorIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentActorIDNull() {
                this[this.tableActor.ParentActorIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShortNameNull() {
                return this.IsNull(this.tableActor.ShortNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShortNameNull() {
                this[this.tableActor.ShortNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLongNameNull() {
                return this.IsNull(this.tableActor.LongNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLongNameNull() {
                this[this.tableActor.LongNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEMailAddressNull() {
                return this.IsNull(this.tableActor.EMailAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEMailAddressNull() {
                this[this.tableActor.EMailAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tableActor.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tableActor.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledNull() {
                return this.IsNull(this.tableActor.EnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnabledNull() {
                this[this.tableActor.EnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountTypeNull() {
                return this.IsNull(this.tableActor.AccountTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountTypeNull() {
                this[this.tableActor.AccountTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermissionIDNull() {
                return this.IsNull(this.tableActor.PermissionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPermissionIDNull() {
                this[this.tableActor.PermissionIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull() {
                return this.IsNull(this.tableActor.ImageIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull() {
                this[this.tableActor.ImageIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.tableActor.FlagsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.tableActor.FlagsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableActor.ActorIDStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableActor.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableActor.DateStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableActor.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        
        #region DocumentFieldRow class
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DocumentFieldRow : global::System.Data.DataRow {
            
            private DocumentFieldDataTable tableDocumentField;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DocumentFieldRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDocumentField = ((DocumentFieldDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DocumentFieldID {
                get {
                    return ((int)(this[this.tableDocumentField.DocumentFieldIDColumn]));
                }
                set {
                    this[this.tableDocumentField.DocumentFieldIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDocumentField.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'DocumentField\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocumentField.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.tableDocumentField.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'DocumentField\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocumentField.DataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableDocumentField.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'DocumentField\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocumentField.ActorIDStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDocumentField.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'DocumentField\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocumentField.DateStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentDocumentFieldID {
                get {
                    try {
                        return ((int)(this[this.tableDocumentField.ParentDocumentFieldIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentDocumentFieldID\' in table \'DocumentField\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocumentField.ParentDocumentFieldIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDocumentField.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableDocumentField.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tableDocumentField.DataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tableDocumentField.DataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableDocumentField.ActorIDStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableDocumentField.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableDocumentField.DateStampColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableDocumentField.DateStampColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentDocumentFieldIDNull() {
                return this.IsNull(this.tableDocumentField.ParentDocumentFieldIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentDocumentFieldIDNull() {
                this[this.tableDocumentField.ParentDocumentFieldIDColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        
        #region DocumentRow class
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DocumentRow : global::System.Data.DataRow {
            
            private DocumentDataTable tableDocument;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DocumentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDocument = ((DocumentDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DocumentID {
                get {
                    return ((int)(this[this.tableDocument.DocumentIDColumn]));
                }
                set {
                    this[this.tableDocument.DocumentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DocumentTypeID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.DocumentTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentTypeID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DocumentTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentDocumentID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.ParentDocumentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentDocumentID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ParentDocumentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LinkedToDocumentID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.LinkedToDocumentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedToDocumentID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.LinkedToDocumentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Folder {
                get {
                    try {
                        return ((bool)(this[this.tableDocument.FolderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Folder\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.FolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerDocument {
                get {
                    try {
                        return ((bool)(this[this.tableDocument.IsOwnerDocumentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsOwnerDocument\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.IsOwnerDocumentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder {
                get {
                    try {
                        return ((int)(this[this.tableDocument.DefaultOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultOrder\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DefaultOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Summary {
                get {
                    try {
                        return ((string)(this[this.tableDocument.SummaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Summary\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.SummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Content {
                get {
                    try {
                        return ((string)(this[this.tableDocument.ContentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Content\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ContentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ContentText {
                get {
                    try {
                        return ((string)(this[this.tableDocument.ContentTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContentText\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ContentTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContextID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.ContextIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContextID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ContextIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StatusID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.StatusIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StatusID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.StatusIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PriorityID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.PriorityIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PriorityID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.PriorityIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImpactID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.ImpactIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImpactID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ImpactIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnedByID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.OwnedByIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnedByID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.OwnedByIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AssignedToID {
                get {
                    try {
                        return ((int)(this[this.tableDocument.AssignedToIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssignedToID\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.AssignedToIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDocument.DateStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStart\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DateStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDocument.DateEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateEnd\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DateEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateDue {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDocument.DateDueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateDue\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DateDueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateNotify {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDocument.DateNotifyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateNotify\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.DateNotifyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Progress {
                get {
                    try {
                        return ((double)(this[this.tableDocument.ProgressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Progress\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.ProgressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TimeEstimated {
                get {
                    try {
                        return ((double)(this[this.tableDocument.TimeEstimatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeEstimated\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeEstimatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeEstimatedUnits {
                get {
                    try {
                        return ((int)(this[this.tableDocument.TimeEstimatedUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeEstimatedUnits\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeEstimatedUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TimeSpent {
                get {
                    try {
                        return ((double)(this[this.tableDocument.TimeSpentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeSpent\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeSpentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeSpentUnits {
                get {
                    try {
                        return ((int)(this[this.tableDocument.TimeSpentUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeSpentUnits\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeSpentUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TimeRemaining {
                get {
                    try {
                        return ((double)(this[this.tableDocument.TimeRemainingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeRemaining\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeRemainingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeRemainingUnits {
                get {
                    try {
                        return ((int)(this[this.tableDocument.TimeRemainingUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeRemainingUnits\' in table \'Document\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDocument.TimeRemainingUnitsColumn] = value;
                }
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
