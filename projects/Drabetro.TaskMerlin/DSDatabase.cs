#pragma warning disable 1591

namespace Drabetro.TaskMerlin {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSDatabase : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ActorSettingRow : global::System.Data.DataRow {
            /// <summary>
            /// Stores DBNull in the column reached through acy.DataColumn, replacing whatever the
            /// row held there. The write goes through the DataRow indexer, so outside an edit an
            /// attached Unchanged row becomes Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.acy.DataColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only when the ActorIDStamp column, located through acy, holds DBNull. A
            /// stored 0 is a value and gives false, so 0 and DBNull stay distinct states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.acy.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Clears ActorIDStamp by writing DBNull. After this, IsActorIDStampNull returns true
            /// until a value is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.acy.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests DateStamp for DBNull through the acy column reference. Even DateTime.MinValue
            /// stored there is a value and gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.acy.DateStampColumn);
            }
            
            /// <summary>
            /// Pairs with IsDateStampNull: after this write, that test returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.acy.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AttributeRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owning table, stored once so each accessor reaches its DataColumn object
            /// directly instead of looking the column up by name. Every member below reads through
            /// it.
            /// </summary>
            private AttributeDataTable tableAttribute;
            
            /// <summary>
            /// Only the table's row-creation path supplies a DataRowBuilder, and this constructor
            /// is internal, so attribute rows are obtained from their table rather than constructed
            /// freely.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AttributeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts the base Table to AttributeDataTable. If the builder belongs to a table of
                // another type, the cast throws InvalidCastException and no row object results.
                this.tableAttribute = ((AttributeDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unlike the other properties of this row, AttributeID has no DBNull handling. Reading
            /// it while the column holds DBNull surfaces a bare InvalidCastException rather than a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AttributeID {
                get {
                    // Unboxes the stored object straight to int. The stored value must be a boxed
                    // Int32; a boxed long or short would also fail this cast.
                    return ((int)(this[this.tableAttribute.AttributeIDColumn]));
                }
                set {
                    // The DataRow indexer checks the value against the column definition. On an
                    // attached row outside an edit, the write moves RowState from Unchanged to
                    // Modified.
                    this[this.tableAttribute.AttributeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable column: when it holds DBNull the getter throws, so test
            /// IsParentAttributeIDNull first. A stored 0 and DBNull are different states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentAttributeID {
                get {
                    try {
                        // Unboxing DBNull.Value to int throws InvalidCastException, which is the
                        // case the catch below translates.
                        return ((int)(this[this.tableAttribute.ParentAttributeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException with the original cast failure kept as
                        // the inner exception. The message carries the column and table names, and
                        // the cause stays reachable.
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentAttributeID\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning any int here replaces DBNull, after which IsParentAttributeIDNull
                    // returns false.
                    this[this.tableAttribute.ParentAttributeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Any stored string, including an empty one, is returned as is. Only DBNull makes the
            /// getter throw, so IsNameNull is the test for an absent name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableAttribute.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAttribute.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// ImageID follows the nullable int pattern of ParentAttributeID: check IsImageIDNull
            /// before reading, or a StrongTypingException results.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID {
                get {
                    try {
                        return ((int)(this[this.tableAttribute.ImageIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImageID\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAttribute.ImageIDColumn] = value;
                }
            }
            
            /// <summary>
            /// A row whose DefaultOrder is DBNull throws on read. Code ordering attribute rows by
            /// this property has to test or skip such rows first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder {
                get {
                    try {
                        return ((int)(this[this.tableAttribute.DefaultOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultOrder\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAttribute.DefaultOrderColumn] = value;
                }
            }
            
            /// <summary>
            /// Flags is exposed as a plain int with no interpretation in this accessor. Callers
            /// test bits on the returned value themselves, and must check IsFlagsNull before
            /// reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.tableAttribute.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAttribute.FlagsColumn] = value;
                }
            }
            
            /// <summary>
            /// Each row class in this file reads an ActorIDStamp column from its own table. Here,
            /// as elsewhere, a DBNull value throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableAttribute.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAttribute.ActorIDStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored DateTime without conversion; this accessor applies no time-zone
            /// or Kind adjustment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        // The cast needs a boxed DateTime. DBNull fails here and is translated by
                        // the catch.
                        return ((global::System.DateTime)(this[this.tableAttribute.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Attribute\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the given DateTime. Returning the column to DBNull takes
                    // SetDateStampNull, because this setter only accepts a DateTime.
                    this[this.tableAttribute.DateStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when ParentAttributeID holds DBNull, which is exactly when the
            /// ParentAttributeID getter would throw for this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentAttributeIDNull() {
                return this.IsNull(this.tableAttribute.ParentAttributeIDColumn);
            }
            
            /// <summary>
            /// Writes DBNull into ParentAttributeID. This is the way to clear it, because the int
            /// setter cannot carry a null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentAttributeIDNull() {
                this[this.tableAttribute.ParentAttributeIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the Name getter: true means reading Name would throw
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableAttribute.NameColumn);
            }
            
            /// <summary>
            /// Clears Name to DBNull. Afterwards IsNameNull is true, and the Name getter throws
            /// until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableAttribute.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Example: a new row whose ImageID column has no default holds DBNull, so this returns
            /// true. After ImageID = 5 it returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull() {
                return this.IsNull(this.tableAttribute.ImageIDColumn);
            }
            
            /// <summary>
            /// Returns ImageID to DBNull, so IsImageIDNull reports true again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull() {
                this[this.tableAttribute.ImageIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests DefaultOrder for DBNull. A stored 0 is a value and gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultOrderNull() {
                return this.IsNull(this.tableAttribute.DefaultOrderColumn);
            }
            
            /// <summary>
            /// Clears DefaultOrder; the int setter has no way to do this itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultOrderNull() {
                this[this.tableAttribute.DefaultOrderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True only for DBNull. Flags holding 0 is a stored value and gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.tableAttribute.FlagsColumn);
            }
            
            /// <summary>
            /// Clears Flags to DBNull, which is not the same as setting Flags = 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.tableAttribute.FlagsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ActorIDStamp reads on attribute rows: true means the getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableAttribute.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the attribute row's ActorIDStamp through the indexer, so the row
            /// counts as changed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableAttribute.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for DateStamp: true means the DateStamp getter throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableAttribute.DateStampColumn);
            }
            
            /// <summary>
            /// Stores DBNull in DateStamp. Like any setter, on an attached Unchanged row outside an
            /// edit this marks the row Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableAttribute.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class EventRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Stores the typed EventDataTable whose column objects every accessor of this row
            /// uses. The constructor assigns it.
            /// </summary>
            private EventDataTable tableEvent;
            
            /// <summary>
            /// The event table's row-creation path supplies the DataRowBuilder. The constructor is
            /// internal, so code outside the assembly obtains event rows from the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // If the builder's table is not an EventDataTable, this cast throws
                // InvalidCastException.
                this.tableEvent = ((EventDataTable)(this.Table));
            }
            
            /// <summary>
            /// EventID has no try/catch. A DBNull here throws a bare InvalidCastException, unlike
            /// the other Event properties, which throw StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventID {
                get {
                    return ((int)(this[this.tableEvent.EventIDColumn]));
                }
                set {
                    // Writes through the DataRow indexer, which checks the value against the
                    // column definition; this accessor adds no checks of its own.
                    this[this.tableEvent.EventIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable int; test IsEventTypeIDNull first. Trace: EventTypeID holds DBNull, the
            /// unboxing cast fails, and the catch rethrows StrongTypingException naming EventTypeID
            /// and Event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventTypeID {
                get {
                    try {
                        return ((int)(this[this.tableEvent.EventTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventTypeID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.EventTypeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// OwnedByID is returned as the raw stored int. Nothing here checks it against any
            /// other row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnedByID {
                get {
                    try {
                        return ((int)(this[this.tableEvent.OwnedByIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnedByID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.OwnedByIDColumn] = value;
                }
            }
            
            /// <summary>
            /// DocumentID is likewise a bare int that throws StrongTypingException on DBNull, so
            /// call IsDocumentIDNull when the column may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DocumentID {
                get {
                    try {
                        return ((int)(this[this.tableEvent.DocumentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentID\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.DocumentIDColumn] = value;
                }
            }
            
            /// <summary>
            /// EventDate must hold a boxed DateTime to be read. DBNull gives StrongTypingException,
            /// and a stored date is returned without conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEvent.EventDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventDate\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.EventDateColumn] = value;
                }
            }
            
            /// <summary>
            /// Event Flags is read like the other Flags properties, and its DBNull state is
            /// reported by IsFlagsNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.tableEvent.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.FlagsColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the event's ActorIDStamp; DBNull throws, which IsActorIDStampNull lets callers
            /// avoid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableEvent.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.ActorIDStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the event's DateStamp as stored; a DBNull value throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEvent.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Event\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEvent.DateStampColumn] = value;
                }
            }
            
            /// <summary>
            /// True when EventTypeID holds DBNull, that is, when the EventTypeID getter would
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventTypeIDNull() {
                return this.IsNull(this.tableEvent.EventTypeIDColumn);
            }
            
            /// <summary>
            /// Clears EventTypeID. Afterwards the getter throws until an int is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventTypeIDNull() {
                this[this.tableEvent.EventTypeIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for OwnedByID: true means reading the property would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnedByIDNull() {
                return this.IsNull(this.tableEvent.OwnedByIDColumn);
            }
            
            /// <summary>
            /// Stores DBNull in OwnedByID; a later OwnedByID assignment replaces it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnedByIDNull() {
                this[this.tableEvent.OwnedByIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Example: after SetDocumentIDNull this returns true; after DocumentID = 12 it returns
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentIDNull() {
                return this.IsNull(this.tableEvent.DocumentIDColumn);
            }
            
            /// <summary>
            /// Clears DocumentID to DBNull, the state that IsDocumentIDNull detects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentIDNull() {
                this[this.tableEvent.DocumentIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards EventDate reads. Even DateTime.MinValue stored in the column counts as a
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventDateNull() {
                return this.IsNull(this.tableEvent.EventDateColumn);
            }
            
            /// <summary>
            /// Stores DBNull in EventDate, which the DateTime setter alone cannot do.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventDateNull() {
                this[this.tableEvent.EventDateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only for DBNull in the event's Flags column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.tableEvent.FlagsColumn);
            }
            
            /// <summary>
            /// Clears Flags to DBNull. This differs from Flags = 0, which IsFlagsNull would report
            /// as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.tableEvent.FlagsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the event's ActorIDStamp getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableEvent.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Clears the event's ActorIDStamp to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableEvent.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the event's DateStamp holds DBNull, so its getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableEvent.DateStampColumn);
            }
            
            /// <summary>
            /// Clears the event's DateStamp. The indexer write counts as a change to the row, like
            /// any setter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableEvent.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FilterRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed FilterDataTable reference through which every Filter accessor reaches its
            /// column. It must be set before any property is used, which the constructor ensures.
            /// </summary>
            private FilterDataTable tableFilter;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FilterRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails with InvalidCastException if the builder's table is not a FilterDataTable.
                this.tableFilter = ((FilterDataTable)(this.Table));
            }
            
            /// <summary>
            /// FilterID is read without DBNull handling, so a DBNull here throws
            /// InvalidCastException directly rather than StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FilterID {
                get {
                    return ((int)(this[this.tableFilter.FilterIDColumn]));
                }
                set {
                    this[this.tableFilter.FilterIDColumn] = value;
                }
            }
            
            /// <summary>
            /// ParentFilterID is nullable. Code following filter rows by this value must test
            /// IsParentFilterIDNull at each step, or the read throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentFilterID {
                get {
                    try {
                        return ((int)(this[this.tableFilter.ParentFilterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentFilterID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.ParentFilterIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Folder is a bool column, and the cast needs a boxed Boolean. DBNull yields
            /// StrongTypingException rather than false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Folder {
                get {
                    try {
                        return ((bool)(this[this.tableFilter.FolderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Folder\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.FolderColumn] = value;
                }
            }
            
            /// <summary>
            /// Name returns any stored string unchanged; only IsNameNull detects absence.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFilter.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Description is read like Name: DBNull throws rather than returning null or an empty
            /// string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableFilter.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// OwnedByID on filters is a bare int, and DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnedByID {
                get {
                    try {
                        return ((int)(this[this.tableFilter.OwnedByIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnedByID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.OwnedByIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Query is returned as the raw stored string; this accessor neither parses nor checks
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Query {
                get {
                    try {
                        return ((string)(this[this.tableFilter.QueryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Query\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.QueryColumn] = value;
                }
            }
            
            /// <summary>
            /// DefaultOrder on filters is an int that throws on DBNull. Test IsDefaultOrderNull
            /// before comparing rows by it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultOrder {
                get {
                    try {
                        return ((int)(this[this.tableFilter.DefaultOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultOrder\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.DefaultOrderColumn] = value;
                }
            }
            
            /// <summary>
            /// EditorType is returned as a plain int; nothing in this accessor maps it to any other
            /// type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EditorType {
                get {
                    try {
                        return ((int)(this[this.tableFilter.EditorTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EditorType\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.EditorTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reading a DBNull Parentheses throws instead of giving false, so IsParenthesesNull
            /// separates unset from false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Parentheses {
                get {
                    try {
                        return ((bool)(this[this.tableFilter.ParenthesesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Parentheses\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.ParenthesesColumn] = value;
                }
            }
            
            /// <summary>
            /// Template is stored and returned as an unparsed string, and DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Template {
                get {
                    try {
                        return ((string)(this[this.tableFilter.TemplateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Template\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.TemplateColumn] = value;
                }
            }
            
            /// <summary>
            /// Filter ImageID is a nullable int, guarded by IsImageIDNull in the same way as the
            /// attribute table's ImageID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImageID {
                get {
                    try {
                        return ((int)(this[this.tableFilter.ImageIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ImageID\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.ImageIDColumn] = value;
                }
            }
            
            /// <summary>
            /// SortBy is a string returned exactly as stored; DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SortBy {
                get {
                    try {
                        return ((string)(this[this.tableFilter.SortByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SortBy\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.SortByColumn] = value;
                }
            }
            
            /// <summary>
            /// SortByTemplate is a separate column from SortBy, with its own null test and setter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SortByTemplate {
                get {
                    try {
                        return ((string)(this[this.tableFilter.SortByTemplateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SortByTemplate\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.SortByTemplateColumn] = value;
                }
            }
            
            /// <summary>
            /// Filter Flags is an int whose DBNull state is checked with IsFlagsNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Flags {
                get {
                    try {
                        return ((int)(this[this.tableFilter.FlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.FlagsColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the filter's ActorIDStamp; DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableFilter.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.ActorIDStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the filter's DateStamp unchanged; DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableFilter.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Filter\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFilter.DateStampColumn] = value;
                }
            }
            
            /// <summary>
            /// True when ParentFilterID holds DBNull, in which case reading ParentFilterID would
            /// throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFilterIDNull() {
                return this.IsNull(this.tableFilter.ParentFilterIDColumn);
            }
            
            /// <summary>
            /// Clears ParentFilterID, which the int setter cannot express.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFilterIDNull() {
                this[this.tableFilter.ParentFilterIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Folder can be true, false or DBNull, and this method is the only member that shows
            /// the third state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNull() {
                return this.IsNull(this.tableFilter.FolderColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Folder. Afterwards the Folder getter throws until a bool is
            /// assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNull() {
                this[this.tableFilter.FolderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the filter's Name getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFilter.NameColumn);
            }
            
            /// <summary>
            /// Clears the filter's Name to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableFilter.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Description: true means the getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableFilter.DescriptionColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Description, distinct from assigning an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableFilter.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the filter's OwnedByID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnedByIDNull() {
                return this.IsNull(this.tableFilter.OwnedByIDColumn);
            }
            
            /// <summary>
            /// Clears the filter's OwnedByID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnedByIDNull() {
                this[this.tableFilter.OwnedByIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for Query: true means the Query getter throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQueryNull() {
                return this.IsNull(this.tableFilter.QueryColumn);
            }
            
            /// <summary>
            /// Clears Query to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQueryNull() {
                this[this.tableFilter.QueryColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests DefaultOrder for DBNull; a stored 0 gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultOrderNull() {
                return this.IsNull(this.tableFilter.DefaultOrderColumn);
            }
            
            /// <summary>
            /// Clears the filter's DefaultOrder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultOrderNull() {
                this[this.tableFilter.DefaultOrderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for EditorType reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEditorTypeNull() {
                return this.IsNull(this.tableFilter.EditorTypeColumn);
            }
            
            /// <summary>
            /// Clears EditorType to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEditorTypeNull() {
                this[this.tableFilter.EditorTypeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True only for DBNull, never for a stored false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParenthesesNull() {
                return this.IsNull(this.tableFilter.ParenthesesColumn);
            }
            
            /// <summary>
            /// Clears Parentheses, leaving neither true nor false stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParenthesesNull() {
                this[this.tableFilter.ParenthesesColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the Template getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemplateNull() {
                return this.IsNull(this.tableFilter.TemplateColumn);
            }
            
            /// <summary>
            /// Clears Template to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTemplateNull() {
                this[this.tableFilter.TemplateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the filter's ImageID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageIDNull() {
                return this.IsNull(this.tableFilter.ImageIDColumn);
            }
            
            /// <summary>
            /// Clears the filter's ImageID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageIDNull() {
                this[this.tableFilter.ImageIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for SortBy; independent of the SortByTemplate test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSortByNull() {
                return this.IsNull(this.tableFilter.SortByColumn);
            }
            
            /// <summary>
            /// Clears SortBy only; SortByTemplate is unaffected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSortByNull() {
                this[this.tableFilter.SortByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for SortByTemplate reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSortByTemplateNull() {
                return this.IsNull(this.tableFilter.SortByTemplateColumn);
            }
            
            /// <summary>
            /// Clears SortByTemplate only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSortByTemplateNull() {
                this[this.tableFilter.SortByTemplateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True only when the filter's Flags holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagsNull() {
                return this.IsNull(this.tableFilter.FlagsColumn);
            }
            
            /// <summary>
            /// Clears the filter's Flags, distinct from Flags = 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagsNull() {
                this[this.tableFilter.FlagsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the filter's ActorIDStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableFilter.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Clears the filter's ActorIDStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableFilter.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the filter's DateStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableFilter.DateStampColumn);
            }
            
            /// <summary>
            /// Clears the filter's DateStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableFilter.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InformationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed InformationDataTable reference that every accessor of this row reads its
            /// columns through.
            /// </summary>
            private InformationDataTable tableInformation;
            
            /// <summary>
            /// Reached only through the table's row-creation path, which supplies the builder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InformationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Throws InvalidCastException if the row's table is not an InformationDataTable.
                this.tableInformation = ((InformationDataTable)(this.Table));
            }
            
            /// <summary>
            /// Version has no DBNull handling, so a DBNull value throws InvalidCastException
            /// directly rather than StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tableInformation.VersionColumn]));
                }
                set {
                    // Writes the version string through the indexer, so the row counts as changed.
                    this[this.tableInformation.VersionColumn] = value;
                }
            }
            
            /// <summary>
            /// Description on the information row throws StrongTypingException when it holds
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableInformation.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInformation.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads ActorIDStamp from the information table; DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableInformation.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInformation.ActorIDStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads DateStamp from the information table without conversion; DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInformation.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Information\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInformation.DateStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Guard for the information row's Description.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableInformation.DescriptionColumn);
            }
            
            /// <summary>
            /// Clears the information row's Description.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableInformation.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for ActorIDStamp on the information row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableInformation.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Clears the information row's ActorIDStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableInformation.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for DateStamp on the information row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableInformation.DateStampColumn);
            }
            
            /// <summary>
            /// Clears the information row's DateStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStampNull() {
                this[this.tableInformation.DateStampColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SettingRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed SettingDataTable reference through which every setting accessor reaches its
            /// column.
            /// </summary>
            private SettingDataTable tableSetting;
            
            /// <summary>
            /// The table's row-creation path supplies the builder; the constructor is internal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Throws InvalidCastException if the row's table is not a SettingDataTable.
                this.tableSetting = ((SettingDataTable)(this.Table));
            }
            
            /// <summary>
            /// Name has no DBNull handling; a DBNull here throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableSetting.NameColumn]));
                }
                set {
                    this[this.tableSetting.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Data is returned as the raw stored string without parsing. DBNull throws
            /// StrongTypingException, so test IsDataNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data {
                get {
                    try {
                        return ((string)(this[this.tableSetting.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSetting.DataColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the setting's ActorIDStamp; DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ActorIDStamp {
                get {
                    try {
                        return ((int)(this[this.tableSetting.ActorIDStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSetting.ActorIDStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads the setting's DateStamp as stored; DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStamp {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSetting.DateStampColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Setting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSetting.DateStampColumn] = value;
                }
            }
            
            /// <summary>
            /// Guard for the Data getter: true means reading Data would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tableSetting.DataColumn);
            }
            
            /// <summary>
            /// Clears Data to DBNull, which is distinct from an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tableSetting.DataColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the setting's ActorIDStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActorIDStampNull() {
                return this.IsNull(this.tableSetting.ActorIDStampColumn);
            }
            
            /// <summary>
            /// Clears the setting's ActorIDStamp.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActorIDStampNull() {
                this[this.tableSetting.ActorIDStampColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the setting's DateStamp: true means its getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStampNull() {
                return this.IsNull(this.tableSetting.DateStampColumn);
            }
        }
    }
}

#pragma warning restore 1591
