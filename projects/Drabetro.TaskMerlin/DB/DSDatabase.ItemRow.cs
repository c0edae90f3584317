/*
 * Gives typed access to the columns of a row in the Item table, plus read-only event-argument
 * objects that carry a changed row and its DataRowAction for the ActorSetting, Computer and Event
 * tables. Each ItemRow property reads its cell through the DataRow indexer, using a column object
 * taken from itemTable, and casts the boxed value to the property's type. When the cell holds
 * DBNull that cast fails, and the getter rethrows the failure as a StrongTypingException that
 * names the column. Paired IsXNull and SetXNull methods test a cell for DBNull and write DBNull
 * into it. Before reading a property whose cell may be empty, a caller should check IsXNull,
 * because no getter returns a default value. Setters and SetXNull both write through the same
 * indexer, so they are subject to the owning table's column rules in the same way.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Drabetro.TaskMerlin.DB
{
	/// <summary>
	/// Represents a strongly typed in-memory cache of data
	/// </summary>
	public partial class DSDatabase : global::System.Data.DataSet {
		
		/// <summary>
		///Row event argument class
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class ActorSettingRowChangeEvent : global::System.EventArgs {
			
			/// <summary>
			/// The affected row, stored exactly as the constructor received it; a null row is not
			/// rejected here and Row would hand it back as null.
			/// </summary>
			private ActorSettingRow actorSettingRow;
			
			/// <summary>
			/// What happened to the row, fixed at construction; DataRowAction is a flags
			/// enumeration, so a single value may combine several members.
			/// </summary>
			private global::System.Data.DataRowAction action;
			
			/// <summary>
			/// Both values are captured once and no setters exist, so a handler that receives this
			/// object cannot change what it reports to later handlers.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ActorSettingRowChangeEvent(ActorSettingRow row, global::System.Data.DataRowAction action) {
				this.actorSettingRow = row;
				this.action = action;
			}
			
			/// <summary>
			/// Returns the stored reference, not a snapshot, so reading it later shows the row's
			/// current values and writing through it edits the live row.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ActorSettingRow Row {
				get {
					return this.actorSettingRow;
				}
			}
			
			/// <summary>
			/// Because DataRowAction is a flags type, test it with a bitwise check or a comparison
			/// against a specific member rather than with its numeric value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public global::System.Data.DataRowAction Action {
				get {
					return this.action;
				}
			}
		}
		
		/// <summary>
		///Row event argument class
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class ComputerRowChangeEvent : global::System.EventArgs {
			
			/// <summary>
			/// The Computer row the event refers to, held by reference; it is set only in the
			/// constructor.
			/// </summary>
			private ComputerRow computerRow;
			
			/// <summary>
			/// The kind of change, held alongside the row so that a handler receives both in one
			/// object.
			/// </summary>
			private global::System.Data.DataRowAction action;
			
			/// <summary>
			/// Neither argument is validated; whatever the raiser passes in, including a null row,
			/// is stored as it is.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ComputerRowChangeEvent(ComputerRow row, global::System.Data.DataRowAction action) {
				this.computerRow = row;
				this.action = action;
			}
			
			/// <summary>
			/// Hands back the constructor's ComputerRow instance itself, so changes made through it
			/// affect the table that holds the row.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ComputerRow Row {
				get {
					return this.computerRow;
				}
			}
			
			/// <summary>
			/// Returns the DataRowAction captured at construction; it keeps that value even if the
			/// row changes again afterwards.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public global::System.Data.DataRowAction Action {
				get {
					return this.action;
				}
			}
		}
		
		/// <summary>
		///Row event argument class
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public partial class EventRowChangeEvent : global::System.EventArgs {
			
			/// <summary>
			/// The Event row carried by this argument, assigned once in the constructor.
			/// </summary>
			private EventRow eventRow;
			
			/// <summary>
			/// The action passed in with the row, stored next to it for the lifetime of the object.
			/// </summary>
			private global::System.Data.DataRowAction action;
			
			/// <summary>
			/// Stores the row and the action as given, with no checks on either.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public EventRowChangeEvent(EventRow row, global::System.Data.DataRowAction action) {
				this.eventRow = row;
				this.action = action;
			}
			
			/// <summary>
			/// Exposes the stored EventRow reference read-only, so handlers reach the live row
			/// rather than a copy.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public EventRow Row {
				get {
					return this.eventRow;
				}
			}
		}

		public partial class ItemRow : global::System.Data.DataRow {
			
			/// <summary>
			/// The getter unboxes the cell to int, which succeeds only when the cell holds an
			/// Int32. For example, after SetStatusIDNull() the cell holds DBNull.Value, the (int)
			/// cast throws InvalidCastException, and the catch turns it into a
			/// StrongTypingException naming StatusID in Item.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int StatusID {
				get {
					try {
						return ((int)(this[this.itemTable.StatusIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						// The original InvalidCastException is passed as the inner exception, so
						// the cause is kept while callers catch a single exception type for empty
						// typed cells.
						throw new global::System.Data.StrongTypingException("The value for column \'StatusID\' in table \'Item\' is DBNull.", e);
					}
				}
				// Assigning any int replaces a DBNull in the cell, so IsStatusIDNull returns false
				// afterwards; to clear the cell, use SetStatusIDNull, because an int parameter
				// cannot carry null.
				set {
					this[this.itemTable.StatusIDColumn] = value;
				}
			}
			
			/// <summary>
			/// PriorityID uses the same unbox-or-throw pattern; callers that allow an empty
			/// priority should call IsPriorityIDNull first, since the getter never substitutes 0 or
			/// any other default.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int PriorityID {
				get {
					try {
						return ((int)(this[this.itemTable.PriorityIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'PriorityID\' in table \'Item\' is DBNull.", e);
					}
				}
				// The value is boxed and stored through the DataRow indexer, so any constraint on
				// the PriorityID column is checked at the moment of assignment.
				set {
					this[this.itemTable.PriorityIDColumn] = value;
				}
			}
			
			/// <summary>
			/// ImpactID reads an Int32 cell; an empty cell throws instead of returning a
			/// placeholder value, so the null test must come before the read.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ImpactID {
				get {
					try {
						return ((int)(this[this.itemTable.ImpactIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ImpactID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ImpactIDColumn] = value;
				}
			}
			
			/// <summary>
			/// OwnedByID follows the same pattern; setting it and clearing it with SetOwnedByIDNull
			/// both go through the same column object, so neither leaves a separate copy out of
			/// sync.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int OwnedByID {
				get {
					try {
						return ((int)(this[this.itemTable.OwnedByIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'OwnedByID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.OwnedByIDColumn] = value;
				}
			}
			
			/// <summary>
			/// AssignedToID is stored separately from OwnedByID; writing one never changes the
			/// other, and each can be DBNull on its own.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int AssignedToID {
				get {
					try {
						return ((int)(this[this.itemTable.AssignedToIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'AssignedToID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.AssignedToIDColumn] = value;
				}
			}
			
			/// <summary>
			/// ContactID reads and writes an int cell and throws StrongTypingException when that
			/// cell is DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ContactID {
				get {
					try {
						return ((int)(this[this.itemTable.ContactIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ContactID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ContactIDColumn] = value;
				}
			}
			
			/// <summary>
			/// DateStart unboxes the cell to the value type DateTime, so an empty cell throws; the
			/// getter does not return DateTime.MinValue in that case.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateStart {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateStartColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateStart\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateStartColumn] = value;
				}
			}
			
			/// <summary>
			/// The setter accepts any DateTime; nothing in this accessor compares DateEnd with
			/// DateStart, so an end earlier than the start is stored as it is.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateEnd {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateEndColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateEnd\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateEndColumn] = value;
				}
			}
			
			/// <summary>
			/// DateDue is read and written independently of the other date columns; test
			/// IsDateDueNull before reading, because an item with no due date makes this getter
			/// throw.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateDue {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateDueColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateDue\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateDueColumn] = value;
				}
			}
			
			/// <summary>
			/// DateNotify uses the same DateTime pattern: a DBNull cell leads to a
			/// StrongTypingException, and writing any DateTime fills the cell.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateNotify {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateNotifyColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateNotify\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateNotifyColumn] = value;
				}
			}
			
			/// <summary>
			/// Progress unboxes to double, so the cell must hold a Double; the setter stores any
			/// double, with no range check here, including negative values or NaN.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double Progress {
				get {
					try {
						return ((double)(this[this.itemTable.ProgressColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'Progress\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ProgressColumn] = value;
				}
			}
			
			/// <summary>
			/// TimeEstimated and TimeEstimatedUnits are separate cells; setting one leaves the
			/// other unchanged, and either may be DBNull while the other holds a value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double TimeEstimated {
				get {
					try {
						return ((double)(this[this.itemTable.TimeEstimatedColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeEstimated\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeEstimatedColumn] = value;
				}
			}
			
			/// <summary>
			/// The unit value is a plain int, read and written without interpretation; its meaning
			/// is not defined in this accessor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int TimeEstimatedUnits {
				get {
					try {
						return ((int)(this[this.itemTable.TimeEstimatedUnitsColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeEstimatedUnits\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeEstimatedUnitsColumn] = value;
				}
			}
			
			/// <summary>
			/// TimeSpent returns whatever double is stored; this accessor does not compute it from
			/// any other column.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double TimeSpent {
				get {
					try {
						return ((double)(this[this.itemTable.TimeSpentColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeSpent\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeSpentColumn] = value;
				}
			}
			
			/// <summary>
			/// TimeSpentUnits belongs with TimeSpent only by name; each has its own null test and
			/// its own setter.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int TimeSpentUnits {
				get {
					try {
						return ((int)(this[this.itemTable.TimeSpentUnitsColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeSpentUnits\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeSpentUnitsColumn] = value;
				}
			}
			
			/// <summary>
			/// TimeRemaining is not derived here from TimeEstimated or TimeSpent; the getter
			/// returns the stored double, and an empty cell throws.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double TimeRemaining {
				get {
					try {
						return ((double)(this[this.itemTable.TimeRemainingColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeRemaining\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeRemainingColumn] = value;
				}
			}
			
			/// <summary>
			/// TimeRemainingUnits reads an Int32 cell; as with the other unit columns, check
			/// IsTimeRemainingUnitsNull before reading.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int TimeRemainingUnits {
				get {
					try {
						return ((int)(this[this.itemTable.TimeRemainingUnitsColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'TimeRemainingUnits\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.TimeRemainingUnitsColumn] = value;
				}
			}
			
			/// <summary>
			/// PlannedValue reads a stored double; nothing in this accessor recalculates it when
			/// other columns change.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double PlannedValue {
				get {
					try {
						return ((double)(this[this.itemTable.PlannedValueColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'PlannedValue\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.PlannedValueColumn] = value;
				}
			}
			
			/// <summary>
			/// ActualCost is stored and returned as written; assigning it has no effect on
			/// EarnedValue or PlannedValue.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double ActualCost {
				get {
					try {
						return ((double)(this[this.itemTable.ActualCostColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ActualCost\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ActualCostColumn] = value;
				}
			}
			
			/// <summary>
			/// EarnedValue follows the double pattern; a DBNull cell triggers a
			/// StrongTypingException rather than returning 0.0.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public double EarnedValue {
				get {
					try {
						return ((double)(this[this.itemTable.EarnedValueColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'EarnedValue\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.EarnedValueColumn] = value;
				}
			}
			
			/// <summary>
			/// ForeColor is stored as a plain int and returned without conversion to any colour
			/// type.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ForeColor {
				get {
					try {
						return ((int)(this[this.itemTable.ForeColorColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ForeColor\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ForeColorColumn] = value;
				}
			}
			
			/// <summary>
			/// BackColor is an int cell that is independent of ForeColor; either may be DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int BackColor {
				get {
					try {
						return ((int)(this[this.itemTable.BackColorColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'BackColor\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.BackColorColumn] = value;
				}
			}
			
			/// <summary>
			/// ChildForeColor is read and written as an int, in the same way as ForeColor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ChildForeColor {
				get {
					try {
						return ((int)(this[this.itemTable.ChildForeColorColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ChildForeColor\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ChildForeColorColumn] = value;
				}
			}
			
			/// <summary>
			/// ChildBackColor uses the int unbox pattern; clear it with SetChildBackColorNull,
			/// because the setter cannot take null.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ChildBackColor {
				get {
					try {
						return ((int)(this[this.itemTable.ChildBackColorColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ChildBackColor\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ChildBackColorColumn] = value;
				}
			}
			
			/// <summary>
			/// The (string) cast also fails on DBNull, because DBNull is not a string; an empty
			/// Data cell therefore throws StrongTypingException rather than returning null or an
			/// empty string.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public string Data {
				get {
					try {
						return ((string)(this[this.itemTable.DataColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DataColumn] = value;
				}
			}
			
			/// <summary>
			/// Flags is stored as a single int; no bits are tested or combined here, so callers
			/// handle the individual bits themselves.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Flags {
				get {
					try {
						return ((int)(this[this.itemTable.FlagsColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'Flags\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.FlagsColumn] = value;
				}
			}
			
			/// <summary>
			/// CreatedByID and ModifiedByID are separate int cells; writing one of them updates
			/// nothing else in the row.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int CreatedByID {
				get {
					try {
						return ((int)(this[this.itemTable.CreatedByIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'CreatedByID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.CreatedByIDColumn] = value;
				}
			}
			
			/// <summary>
			/// Writing ModifiedByID does not touch DateModified; a caller that wants both changed
			/// must set both.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ModifiedByID {
				get {
					try {
						return ((int)(this[this.itemTable.ModifiedByIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByID\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ModifiedByIDColumn] = value;
				}
			}
			
			/// <summary>
			/// DateCreated unboxes to DateTime and throws when the cell is DBNull; the setter
			/// overwrites any earlier value without a check.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateCreated {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateCreatedColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateCreatedColumn] = value;
				}
			}
			
			/// <summary>
			/// DateModified is set only by explicit assignment; the other setters in this row do
			/// not update it.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateModified {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateModifiedColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateModifiedColumn] = value;
				}
			}
			
			/// <summary>
			/// ActorIDStamp is an int cell read through the same pattern and is separate from
			/// CreatedByID and ModifiedByID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ActorIDStamp {
				get {
					try {
						return ((int)(this[this.itemTable.ActorIDStampColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ActorIDStamp\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ActorIDStampColumn] = value;
				}
			}
			
			/// <summary>
			/// DateStamp reads a DateTime; like the other stamp columns, it is filled only when a
			/// caller assigns it.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public System.DateTime DateStamp {
				get {
					try {
						return ((global::System.DateTime)(this[this.itemTable.DateStampColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'DateStamp\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.DateStampColumn] = value;
				}
			}
			
			/// <summary>
			/// ComputerIDStamp reads and writes an int cell; test IsComputerIDStampNull before
			/// reading a row in which it may be empty.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int ComputerIDStamp {
				get {
					try {
						return ((int)(this[this.itemTable.ComputerIDStampColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'ComputerIDStamp\' in table \'Item\' is DBNull.", e);
					}
				}
				set {
					this[this.itemTable.ComputerIDStampColumn] = value;
				}
			}
			
			/// <summary>
			/// DataRow.IsNull returns true when the cell holds DBNull, so this is the check to make
			/// before relying on a ParentItemID value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsParentItemIDNull() {
				return this.IsNull(this.itemTable.ParentItemIDColumn);
			}
			
			/// <summary>
			/// Convert.DBNull is DBNull.Value; writing it through the indexer fails if the column
			/// does not allow DBNull, so this succeeds only on a nullable column.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetParentItemIDNull() {
				this[this.itemTable.ParentItemIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the ItemTypeID cell for DBNull through the column object that itemTable
			/// supplies.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsItemTypeIDNull() {
				return this.IsNull(this.itemTable.ItemTypeIDColumn);
			}
			
			/// <summary>
			/// Clears ItemTypeID by storing DBNull; afterwards IsItemTypeIDNull returns true.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetItemTypeIDNull() {
				this[this.itemTable.ItemTypeIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when LinkedToItemID holds DBNull; a stored value of 0 still counts as
			/// not null.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsLinkedToItemIDNull() {
				return this.IsNull(this.itemTable.LinkedToItemIDColumn);
			}
			
			/// <summary>
			/// Stores DBNull in LinkedToItemID through the indexer, which is the same path the
			/// setters use.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetLinkedToItemIDNull() {
				this[this.itemTable.LinkedToItemIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Reports whether Folder holds DBNull; an empty string, if one were stored, is not
			/// DBNull and gives false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsFolderNull() {
				return this.IsNull(this.itemTable.FolderColumn);
			}
			
			/// <summary>
			/// Writes DBNull to Folder, which is different from writing an empty string.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetFolderNull() {
				this[this.itemTable.FolderColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the IsOwnerItem cell for DBNull; it says nothing about whether the cell's
			/// value is true or false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsIsOwnerItemNull() {
				return this.IsNull(this.itemTable.IsOwnerItemColumn);
			}
			
			/// <summary>
			/// Clears the IsOwnerItem cell to DBNull, which is a third state alongside any true or
			/// false value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetIsOwnerItemNull() {
				this[this.itemTable.IsOwnerItemColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when DefaultOrder holds DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDefaultOrderNull() {
				return this.IsNull(this.itemTable.DefaultOrderColumn);
			}
			
			/// <summary>
			/// Writes DBNull to DefaultOrder through the row indexer.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDefaultOrderNull() {
				this[this.itemTable.DefaultOrderColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Reports whether Summary is DBNull; a non-null Summary may still be an empty string.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsSummaryNull() {
				return this.IsNull(this.itemTable.SummaryColumn);
			}
			
			/// <summary>
			/// Sets Summary to DBNull rather than to an empty string.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetSummaryNull() {
				this[this.itemTable.SummaryColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests Content for DBNull, independently of ContentText.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsContentNull() {
				return this.IsNull(this.itemTable.ContentColumn);
			}
			
			/// <summary>
			/// Clears Content only; ContentText keeps its value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetContentNull() {
				this[this.itemTable.ContentColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when ContentText holds DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsContentTextNull() {
				return this.IsNull(this.itemTable.ContentTextColumn);
			}
			
			/// <summary>
			/// Stores DBNull in ContentText, leaving Content unchanged.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetContentTextNull() {
				this[this.itemTable.ContentTextColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the Tag cell for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTagNull() {
				return this.IsNull(this.itemTable.TagColumn);
			}
			
			/// <summary>
			/// Clears the Tag cell to DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTagNull() {
				this[this.itemTable.TagColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Reports whether ContextID holds DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsContextIDNull() {
				return this.IsNull(this.itemTable.ContextIDColumn);
			}
			
			/// <summary>
			/// Writes DBNull to ContextID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetContextIDNull() {
				this[this.itemTable.ContextIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Call this before reading StatusID; when it returns true, the StatusID getter would
			/// throw StrongTypingException.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsStatusIDNull() {
				return this.IsNull(this.itemTable.StatusIDColumn);
			}
			
			/// <summary>
			/// After this call, IsStatusIDNull returns true and reading StatusID throws until an
			/// int is assigned again.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetStatusIDNull() {
				this[this.itemTable.StatusIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Guards PriorityID in the same way that IsStatusIDNull guards StatusID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsPriorityIDNull() {
				return this.IsNull(this.itemTable.PriorityIDColumn);
			}
			
			/// <summary>
			/// Clears PriorityID; the next read of the PriorityID property throws.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetPriorityIDNull() {
				this[this.itemTable.PriorityIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when reading ImpactID would fail.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsImpactIDNull() {
				return this.IsNull(this.itemTable.ImpactIDColumn);
			}
			
			/// <summary>
			/// Empties ImpactID by writing DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetImpactIDNull() {
				this[this.itemTable.ImpactIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests OwnedByID before the typed read.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsOwnedByIDNull() {
				return this.IsNull(this.itemTable.OwnedByIDColumn);
			}
			
			/// <summary>
			/// The only way in this class to empty OwnedByID, because its setter takes a
			/// non-nullable int.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetOwnedByIDNull() {
				this[this.itemTable.OwnedByIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when AssignedToID holds DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsAssignedToIDNull() {
				return this.IsNull(this.itemTable.AssignedToIDColumn);
			}
			
			/// <summary>
			/// Clears AssignedToID; OwnedByID is unaffected.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetAssignedToIDNull() {
				this[this.itemTable.AssignedToIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ContactID for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsContactIDNull() {
				return this.IsNull(this.itemTable.ContactIDColumn);
			}
			
			/// <summary>
			/// Writes DBNull to ContactID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetContactIDNull() {
				this[this.itemTable.ContactIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// When true, the DateStart getter would throw rather than return a date.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateStartNull() {
				return this.IsNull(this.itemTable.DateStartColumn);
			}
			
			/// <summary>
			/// Clears DateStart; DateEnd and DateDue keep their values.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateStartNull() {
				this[this.itemTable.DateStartColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests DateEnd for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateEndNull() {
				return this.IsNull(this.itemTable.DateEndColumn);
			}
			
			/// <summary>
			/// Clears DateEnd to DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateEndNull() {
				this[this.itemTable.DateEndColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true for an item whose DateDue cell is empty.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateDueNull() {
				return this.IsNull(this.itemTable.DateDueColumn);
			}
			
			/// <summary>
			/// Writes DBNull to DateDue.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateDueNull() {
				this[this.itemTable.DateDueColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests DateNotify for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateNotifyNull() {
				return this.IsNull(this.itemTable.DateNotifyColumn);
			}
			
			/// <summary>
			/// Clears DateNotify.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateNotifyNull() {
				this[this.itemTable.DateNotifyColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when Progress holds DBNull; a stored 0.0 gives false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsProgressNull() {
				return this.IsNull(this.itemTable.ProgressColumn);
			}
			
			/// <summary>
			/// Clears Progress to DBNull, which is different from setting it to 0.0.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetProgressNull() {
				this[this.itemTable.ProgressColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeEstimated alone; TimeEstimatedUnits has its own check.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeEstimatedNull() {
				return this.IsNull(this.itemTable.TimeEstimatedColumn);
			}
			
			/// <summary>
			/// Clears TimeEstimated without touching TimeEstimatedUnits.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeEstimatedNull() {
				this[this.itemTable.TimeEstimatedColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeEstimatedUnits for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeEstimatedUnitsNull() {
				return this.IsNull(this.itemTable.TimeEstimatedUnitsColumn);
			}
			
			/// <summary>
			/// Clears TimeEstimatedUnits.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeEstimatedUnitsNull() {
				this[this.itemTable.TimeEstimatedUnitsColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeSpent for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeSpentNull() {
				return this.IsNull(this.itemTable.TimeSpentColumn);
			}
			
			/// <summary>
			/// Clears TimeSpent only.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeSpentNull() {
				this[this.itemTable.TimeSpentColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeSpentUnits for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeSpentUnitsNull() {
				return this.IsNull(this.itemTable.TimeSpentUnitsColumn);
			}
			
			/// <summary>
			/// Clears TimeSpentUnits.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeSpentUnitsNull() {
				this[this.itemTable.TimeSpentUnitsColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeRemaining for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeRemainingNull() {
				return this.IsNull(this.itemTable.TimeRemainingColumn);
			}
			
			/// <summary>
			/// Clears TimeRemaining; no other time column changes.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeRemainingNull() {
				this[this.itemTable.TimeRemainingColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests TimeRemainingUnits for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTimeRemainingUnitsNull() {
				return this.IsNull(this.itemTable.TimeRemainingUnitsColumn);
			}
			
			/// <summary>
			/// Clears TimeRemainingUnits.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTimeRemainingUnitsNull() {
				this[this.itemTable.TimeRemainingUnitsColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests PlannedValue for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsPlannedValueNull() {
				return this.IsNull(this.itemTable.PlannedValueColumn);
			}
			
			/// <summary>
			/// Clears PlannedValue.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetPlannedValueNull() {
				this[this.itemTable.PlannedValueColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ActualCost for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsActualCostNull() {
				return this.IsNull(this.itemTable.ActualCostColumn);
			}
			
			/// <summary>
			/// Clears ActualCost.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetActualCostNull() {
				this[this.itemTable.ActualCostColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests EarnedValue for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsEarnedValueNull() {
				return this.IsNull(this.itemTable.EarnedValueColumn);
			}
			
			/// <summary>
			/// Clears EarnedValue.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetEarnedValueNull() {
				this[this.itemTable.EarnedValueColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ForeColor for DBNull; a stored 0 is a value, not null.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsForeColorNull() {
				return this.IsNull(this.itemTable.ForeColorColumn);
			}
			
			/// <summary>
			/// Clears ForeColor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetForeColorNull() {
				this[this.itemTable.ForeColorColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests BackColor for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsBackColorNull() {
				return this.IsNull(this.itemTable.BackColorColumn);
			}
			
			/// <summary>
			/// Clears BackColor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetBackColorNull() {
				this[this.itemTable.BackColorColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ChildForeColor for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsChildForeColorNull() {
				return this.IsNull(this.itemTable.ChildForeColorColumn);
			}
			
			/// <summary>
			/// Clears ChildForeColor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetChildForeColorNull() {
				this[this.itemTable.ChildForeColorColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ChildBackColor for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsChildBackColorNull() {
				return this.IsNull(this.itemTable.ChildBackColorColumn);
			}
			
			/// <summary>
			/// Clears ChildBackColor.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetChildBackColorNull() {
				this[this.itemTable.ChildBackColorColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true when Data holds DBNull, which is exactly the case in which the Data
			/// getter would throw.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDataNull() {
				return this.IsNull(this.itemTable.DataColumn);
			}
			
			/// <summary>
			/// Stores DBNull in Data; assigning null through the Data setter is a different path
			/// from this call.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDataNull() {
				this[this.itemTable.DataColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests Flags for DBNull; a stored 0 counts as a value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsFlagsNull() {
				return this.IsNull(this.itemTable.FlagsColumn);
			}
			
			/// <summary>
			/// Clears Flags to DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetFlagsNull() {
				this[this.itemTable.FlagsColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests CreatedByID for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsCreatedByIDNull() {
				return this.IsNull(this.itemTable.CreatedByIDColumn);
			}
			
			/// <summary>
			/// Clears CreatedByID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetCreatedByIDNull() {
				this[this.itemTable.CreatedByIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ModifiedByID for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsModifiedByIDNull() {
				return this.IsNull(this.itemTable.ModifiedByIDColumn);
			}
			
			/// <summary>
			/// Clears ModifiedByID.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetModifiedByIDNull() {
				this[this.itemTable.ModifiedByIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests DateCreated for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateCreatedNull() {
				return this.IsNull(this.itemTable.DateCreatedColumn);
			}
			
			/// <summary>
			/// Clears DateCreated.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateCreatedNull() {
				this[this.itemTable.DateCreatedColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests DateModified for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateModifiedNull() {
				return this.IsNull(this.itemTable.DateModifiedColumn);
			}
			
			/// <summary>
			/// Clears DateModified.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateModifiedNull() {
				this[this.itemTable.DateModifiedColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ActorIDStamp for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsActorIDStampNull() {
				return this.IsNull(this.itemTable.ActorIDStampColumn);
			}
			
			/// <summary>
			/// Clears ActorIDStamp.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetActorIDStampNull() {
				this[this.itemTable.ActorIDStampColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests DateStamp for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDateStampNull() {
				return this.IsNull(this.itemTable.DateStampColumn);
			}
			
			/// <summary>
			/// Clears DateStamp.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDateStampNull() {
				this[this.itemTable.DateStampColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests ComputerIDStamp for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsComputerIDStampNull() {
				return this.IsNull(this.itemTable.ComputerIDStampColumn);
			}
			
			/// <summary>
			/// Clears ComputerIDStamp by writing DBNull through the indexer, like every other
			/// SetXNull method here.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetComputerIDStampNull() {
				this[this.itemTable.ComputerIDStampColumn] = global::System.Convert.DBNull;
			}
		}
	}
}
