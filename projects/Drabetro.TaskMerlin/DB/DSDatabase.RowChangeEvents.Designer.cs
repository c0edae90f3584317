namespace Drabetro.TaskMerlin.DB {
    
    
    public partial class DSDatabase : global::System.Data.DataSet {
        public delegate void ActorRowChangeEventHandler(object sender, ActorRowChangeEvent e);
        
        public delegate void ActorSettingRowChangeEventHandler(object sender, ActorSettingRowChangeEvent e);
        
        public delegate void AttributeRowChangeEventHandler(object sender, AttributeRowChangeEvent e);
        
        public delegate void ComputerRowChangeEventHandler(object sender, ComputerRowChangeEvent e);
        
        public delegate void EventRowChangeEventHandler(object sender, EventRowChangeEvent e);
        
        public delegate void FilterRowChangeEventHandler(object sender, FilterRowChangeEvent e);
        
        public delegate void InformationRowChangeEventHandler(object sender, InformationRowChangeEvent e);

        public delegate void ItemFieldRowChangeEventHandler(object sender, ItemFieldRowChangeEvent e);

        public delegate void ItemRowChangeEventHandler(object sender, ItemRowChangeEvent e);
        
        public delegate void PermissionRowChangeEventHandler(object sender, PermissionRowChangeEvent e);
        
        public delegate void SettingRowChangeEventHandler(object sender, SettingRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public partial class EventRowChangeEvent : global::System.EventArgs {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action
            {
                get
                {
                    return this.action;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FilterRowChangeEvent : global::System.EventArgs {
            private FilterRow row;
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FilterRowChangeEvent(FilterRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FilterRow Row {
                get {
                    return this.row;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InformationRowChangeEvent : global::System.EventArgs {
            
            private InformationRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InformationRowChangeEvent(InformationRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InformationRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PermissionRowChangeEvent : global::System.EventArgs {
            
            private PermissionRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PermissionRowChangeEvent(PermissionRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PermissionRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SettingRowChangeEvent : global::System.EventArgs {
            
            private SettingRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingRowChangeEvent(SettingRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ItemFieldRowChangeEvent : global::System.EventArgs {
            
            private ItemFieldRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemFieldRowChangeEvent(ItemFieldRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemFieldRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ActorRowChangeEvent : global::System.EventArgs {
            
            private ActorRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorRowChangeEvent(ActorRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ActorRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AttributeRowChangeEvent : global::System.EventArgs {
            
            private AttributeRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AttributeRowChangeEvent(AttributeRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AttributeRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ItemRowChangeEvent : global::System.EventArgs {
            
            private ItemRow row;
            
            private global::System.Data.DataRowAction rowAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemRowChangeEvent(ItemRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ItemRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
