/*
 * Extends the item table's column set in memory, in two layers that are added and removed
 * separately. AddCalculatedColumns runs the base step and then adds local columns: flags, display
 * colours, nullable dates, login-user fields and one expression column that sums two time values.
 * AddRelatedTableColumns first has the relation manager create data relations. It then adds
 * expression columns that read name, image, order, summary, short-name and tag values from each
 * related parent row. The matching Remove methods take the columns out again and set their fields
 * back to null. For the related layer, every column is removed before the relations, and the
 * hasCalculatedColumns flag tells Dispose whether that layer still needs removing.
 */
using System;
using System.Data;
using System.Drawing;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Exposes each added column through a public field, so callers can use a column object
	/// directly instead of looking it up by name; a field is null whenever its layer is not
	/// present.
	/// </summary>
	public class DBItemColumnCollection : DBCptColumnCollection
	{
		/// <summary>
		/// Created in the constructor and disposed in Dispose. It supplies the relations whose
		/// parent prefixes appear in every related column's expression.
		/// </summary>
		private ItemRelationManager Relations;

		/// <summary>
		/// Null until AddCalculatedColumns runs and null again after RemoveCalculatedColumns.
		/// </summary>
		public DBColumn LinkedColumn;
		public DBColumn ArchivedColumn;
		public DBColumn DeletedColumn;
		public DBColumn SearchColumn;
		public DBColumn OwnerItemIDColumn;
		public DBColumn TotalTimeColumn;
		public DBColumn DisplayedForeColorColumn;
		public DBColumn DisplayedBackColorColumn;
		public DBColumn DateReminderColumn;
		public DBColumn DateRecurrenceColumn;
		public DBColumn DateCompletedColumn;
		public DBColumn AccessColumn;
		public DBColumn ShortDateCurrentColumn;
		public DBColumn DateCurrentColumn;
		public DBColumn LoginUserColumn;
		public DBColumn LoginUserIDColumn;
		public DBColumn RepeatsColumn;
		public DBColumn OverdueByColumn;
		public DBColumn TreeOrderColumn;
		public DBColumn ShortDateCreatedColumn;
		public DBColumn ShortDateModifiedColumn;
		public DBColumn ShortDateStartColumn;
		public DBColumn ShortDateEndColumn;
		public DBColumn ShortDateDueColumn;
		public DBColumn ShortDateNotifyColumn;
		public DBColumn ShortDateReminderColumn;
		public DBColumn ShortDateRecurrenceColumn;
		public DBColumn ShortDateCompletedColumn;
		/// <summary>
		/// This field and the ones below it to CreatedByImageIDColumn belong to the related layer:
		/// they are set only by AddRelatedTableColumns and cleared by RemoveRelatedTableColumns.
		/// </summary>
		public DBColumn ItemTypeNameColumn;
		public DBColumn ItemTypeImageIDColumn;
		public DBColumn StatusColumn;
		public DBColumn StatusImageIDColumn;
		public DBColumn PriorityColumn;
		public DBColumn PriorityOrderColumn;
		public DBColumn PriorityImageIDColumn;
		public DBColumn ImpactColumn;
		public DBColumn ImpactOrderColumn;
		public DBColumn ImpactImageIDColumn;
		public DBColumn ContextColumn;
		public DBColumn ContextImageIDColumn;
		public DBColumn ParentSummaryColumn;
		public DBColumn LinkedToSummaryColumn;
		public DBColumn LinkedToStatusColumn;
		public DBColumn OwnerItemSummaryColumn;
		public DBColumn OwnedByColumn;
		public DBColumn OwnedByImageIDColumn;
		public DBColumn OwnedByTagColumn;
		public DBColumn AssignedToColumn;
		public DBColumn AssignedToImageIDColumn;
		public DBColumn AssignedToTagColumn;
		public DBColumn ContactColumn;
		public DBColumn ContactImageIDColumn;
		public DBColumn ContactTagColumn;
		public DBColumn ModifiedByColumn;
		public DBColumn ModifiedByImageIDColumn;
		public DBColumn CreatedByColumn;
		public DBColumn CreatedByImageIDColumn;
		/// <summary>
		/// Holds the DefaultOrder column name in square brackets, the form DataColumn expression
		/// syntax uses to quote a column name.
		/// </summary>
		public readonly string BKDefaultOrderColumnName = "[DefaultOrder]";

		/// <summary>
		/// Set only on the last line of AddRelatedTableColumns, so it stays false if relation
		/// creation or any column add throws partway through.
		/// </summary>
		bool hasCalculatedColumns = false;

		/// <summary>
		/// Hands the item table's column collection to the base class and builds the relation
		/// manager against the same database; no columns are added here.
		/// </summary>
		internal DBItemColumnCollection(DocDB database) : base(database, database.DSDatabase.Item.Columns)
		{
			Relations = new ItemRelationManager(database);
		}

		/// <summary>
		/// Removes the related columns before the relation manager is disposed, because their
		/// expressions name the relations it created; the flag prevents a removal pass when that
		/// layer was never added or was already removed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (hasCalculatedColumns)
					RemoveRelatedTableColumns();
				Relations.Dispose(); 
				Relations = null;
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// These overrides point the base class at the typed item table's own columns; the name
		/// column is Summary, so anything the base class treats as the display name reads the item
		/// summary.
		/// </summary>
		public override DataColumn IDColumn
		{
			get {return Database.DSDatabase.Item.ItemIDColumn;}
		}
	
		public override DataColumn NameColumn
		{
			get {return Database.DSDatabase.Item.SummaryColumn;}
		}

		public override DataColumn ActorIDStampColumn
		{ 
			get {return Database.DSDatabase.Item.ActorIDStampColumn;} 
		}

		public override DataColumn DateStampColumn 
		{ 
			get {return Database.DSDatabase.Item.DateStampColumn;} 
		}
		
		/// <summary>
		/// Every column below is named through this helper, so expression text built from these
		/// names matches the columns it refers to.
		/// </summary>
		private string Name(ItemColumn id)
		{
			return ItemColumns.Name(id);
		}

		/// <summary>
		/// Calls the base class first so its columns exist before this layer is added;
		/// RemoveCalculatedColumns reverses this and calls the base last.
		/// </summary>
		internal override void AddCalculatedColumns()
		{
			base.AddCalculatedColumns();

			// Computed for each row: true whenever LinkedToItemID is anything other than 1, so a
			// value of 7 gives true and a value of 1 gives false.
			LinkedColumn = new DBColumn(Name(ItemColumn.Linked),typeof(bool),
				Name(ItemColumn.LinkedToItemID)+" <> 1");
			dataColumns.Add(LinkedColumn);
			LinkedColumn.AllowDBNull = false;
			LinkedColumn.DefaultValue = false;
			// Archived, Deleted and Search are plain stored flags, not expressions; new rows start
			// at false and null is rejected.
			ArchivedColumn = new DBColumn(Name(ItemColumn.Archived),typeof(bool));
			dataColumns.Add(ArchivedColumn);
			ArchivedColumn.AllowDBNull = false;
			ArchivedColumn.DefaultValue = false;
			DeletedColumn = new DBColumn(Name(ItemColumn.Deleted),typeof(bool));
			dataColumns.Add(DeletedColumn);
			DeletedColumn.AllowDBNull = false;
			DeletedColumn.DefaultValue = false;
			SearchColumn = new DBColumn(Name(ItemColumn.Search),typeof(bool));
			dataColumns.Add(SearchColumn);
			SearchColumn.AllowDBNull = false;
			SearchColumn.DefaultValue = false;
			// A new row gets an owner item ID of 1 unless one is supplied.
			OwnerItemIDColumn = new DBColumn(Name(ItemColumn.OwnerItemID),typeof(System.Int32));
			dataColumns.Add(OwnerItemIDColumn);
			OwnerItemIDColumn.AllowDBNull = false;
			OwnerItemIDColumn.DefaultValue = 1;
			// Expression column: each row shows TimeSpent plus TimeRemaining, so 2.5 spent and 1.5
			// remaining display as 4.0. It is recalculated whenever either source changes.
			TotalTimeColumn = new DBColumn(Name(ItemColumn.TotalTime),typeof(double));
			dataColumns.Add(TotalTimeColumn);
			TotalTimeColumn.Expression = Name(ItemColumn.TimeSpent) + " + " + Name(ItemColumn.TimeRemaining);
			DisplayedForeColorColumn = new DBColumn(Name(ItemColumn.DisplayedForeColor),typeof(int));
			dataColumns.Add(DisplayedForeColorColumn);
			DisplayedForeColorColumn.AllowDBNull = false;
			// Colours are stored as ARGB integers. Black.ToArgb() is -16777216 and White.ToArgb()
			// is -1, so new rows default to black text on a white background.
			DisplayedForeColorColumn.DefaultValue = Color.Black.ToArgb();
			DisplayedBackColorColumn = new DBColumn(Name(ItemColumn.DisplayedBackColor),typeof(int));
			dataColumns.Add(DisplayedBackColorColumn);
			DisplayedBackColorColumn.AllowDBNull = false;
			DisplayedBackColorColumn.DefaultValue = Color.White.ToArgb();
			// The three full-date columns default to DBNull, so a new row has no reminder,
			// recurrence or completion date until one is set.
			DateReminderColumn = new DBColumn(Name(ItemColumn.DateReminder),typeof(System.DateTime));
			dataColumns.Add(DateReminderColumn);
			DateReminderColumn.AllowDBNull = true;
			DateReminderColumn.DefaultValue = System.DBNull.Value;
			DateRecurrenceColumn = new DBColumn(Name(ItemColumn.DateRecurrence),typeof(System.DateTime));
			dataColumns.Add(DateRecurrenceColumn);
			DateRecurrenceColumn.AllowDBNull = true;
			DateRecurrenceColumn.DefaultValue = System.DBNull.Value;
			DateCompletedColumn = new DBColumn(Name(ItemColumn.DateCompleted),typeof(System.DateTime));
			dataColumns.Add(DateCompletedColumn);
			DateCompletedColumn.AllowDBNull = true;
			DateCompletedColumn.DefaultValue = System.DBNull.Value;
			// Access defaults to true, unlike the other boolean flags in this method.
			AccessColumn = new DBColumn(Name(ItemColumn.Access),typeof(System.Boolean));
			dataColumns.Add(AccessColumn);
			AccessColumn.AllowDBNull = false;
			AccessColumn.DefaultValue = true;
			ShortDateCurrentColumn = new DBColumn(Name(ItemColumn.ShortDateCurrent),typeof(System.DateTime));
			dataColumns.Add(ShortDateCurrentColumn);
			ShortDateCurrentColumn.AllowDBNull = false;
			// DateTime.Today is read once, when this method runs, and is not re-evaluated for each
			// row. Rows added on a later day still get the earlier date until the columns are
			// rebuilt.
			ShortDateCurrentColumn.DefaultValue = DateTime.Today;
			DateCurrentColumn = new DBColumn(Name(ItemColumn.DateCurrent),typeof(System.DateTime));
			dataColumns.Add(DateCurrentColumn);
			DateCurrentColumn.AllowDBNull = false;
			// Also fixed when this method runs: the default is whatever
			// Time.DateTimeWithoutSeconds returns for the current moment.
			DateCurrentColumn.DefaultValue = Time.DateTimeWithoutSeconds(DateTime.Now);
			// LoginUser rejects null and defaults to an empty string; LoginUserID defaults to 1.
			LoginUserColumn = new DBColumn(Name(ItemColumn.LoginUser),typeof(System.String));
			dataColumns.Add(LoginUserColumn);
			LoginUserColumn.AllowDBNull = false;
			LoginUserColumn.DefaultValue = "";
			LoginUserIDColumn = new DBColumn(Name(ItemColumn.LoginUserID),typeof(System.Int32));
			dataColumns.Add(LoginUserIDColumn);
			LoginUserIDColumn.AllowDBNull = false;
			LoginUserIDColumn.DefaultValue = 1;
			RepeatsColumn = new DBColumn(Name(ItemColumn.Repeats),typeof(System.Boolean));
			dataColumns.Add(RepeatsColumn);
			RepeatsColumn.AllowDBNull = false;
			RepeatsColumn.DefaultValue = false;
			// OverdueBy may be null and starts as DBNull, so a row carries no overdue amount until
			// one is stored.
			OverdueByColumn = new DBColumn(Name(ItemColumn.OverdueBy),typeof(Double));
			dataColumns.Add(OverdueByColumn);
			OverdueByColumn.AllowDBNull = true;
			OverdueByColumn.DefaultValue = System.DBNull.Value;
			// TreeOrder is a non-null string that starts empty.
			TreeOrderColumn = new DBColumn(Name(ItemColumn.TreeOrder),typeof(System.String));
			dataColumns.Add(TreeOrderColumn);
			TreeOrderColumn.AllowDBNull = false;
			TreeOrderColumn.DefaultValue = string.Empty;
			// Each ShortDate column is nullable and starts as DBNull, so these values stay empty
			// until set on the row.
			ShortDateCreatedColumn = new DBColumn(Name(ItemColumn.ShortDateCreated),typeof(System.DateTime));
			dataColumns.Add(ShortDateCreatedColumn);
			ShortDateCreatedColumn.AllowDBNull = true;
			ShortDateCreatedColumn.DefaultValue = System.DBNull.Value;
			ShortDateModifiedColumn = new DBColumn(Name(ItemColumn.ShortDateModified),typeof(System.DateTime));
			dataColumns.Add(ShortDateModifiedColumn);
			ShortDateModifiedColumn.AllowDBNull = true;
			ShortDateModifiedColumn.DefaultValue = System.DBNull.Value;
			ShortDateStartColumn = new DBColumn(Name(ItemColumn.ShortDateStart),typeof(System.DateTime));
			dataColumns.Add(ShortDateStartColumn);
			ShortDateStartColumn.AllowDBNull = true;
			ShortDateStartColumn.DefaultValue = System.DBNull.Value;
			ShortDateEndColumn = new DBColumn(Name(ItemColumn.ShortDateEnd),typeof(System.DateTime));
			dataColumns.Add(ShortDateEndColumn);
			ShortDateEndColumn.AllowDBNull = true;
			ShortDateEndColumn.DefaultValue = System.DBNull.Value;
			ShortDateDueColumn = new DBColumn(Name(ItemColumn.ShortDateDue),typeof(System.DateTime));
			dataColumns.Add(ShortDateDueColumn);
			ShortDateDueColumn.AllowDBNull = true;
			ShortDateDueColumn.DefaultValue = System.DBNull.Value;
			ShortDateNotifyColumn = new DBColumn(Name(ItemColumn.ShortDateNotify),typeof(System.DateTime));
			dataColumns.Add(ShortDateNotifyColumn);
			ShortDateNotifyColumn.AllowDBNull = true;
			ShortDateNotifyColumn.DefaultValue = System.DBNull.Value;
			ShortDateReminderColumn = new DBColumn(Name(ItemColumn.ShortDateReminder),typeof(System.DateTime));
			dataColumns.Add(ShortDateReminderColumn);
			ShortDateReminderColumn.AllowDBNull = true;
			ShortDateReminderColumn.DefaultValue = System.DBNull.Value;
			ShortDateRecurrenceColumn = new DBColumn(Name(ItemColumn.ShortDateRecurrence),typeof(System.DateTime));
			dataColumns.Add(ShortDateRecurrenceColumn);
			ShortDateRecurrenceColumn.AllowDBNull = true;
			ShortDateRecurrenceColumn.DefaultValue = System.DBNull.Value;
			ShortDateCompletedColumn = new DBColumn(Name(ItemColumn.ShortDateCompleted),typeof(System.DateTime));
			dataColumns.Add(ShortDateCompletedColumn);
			ShortDateCompletedColumn.AllowDBNull = true;
			ShortDateCompletedColumn.DefaultValue = System.DBNull.Value;
		}

		/// <summary>
		/// Removes the local columns in the order they were added, nulling each field, and calls
		/// the base last so this layer goes before the layer beneath it. Related columns are not
		/// touched here.
		/// </summary>
		internal override void RemoveCalculatedColumns()
		{
			dataColumns.Remove(LinkedColumn);
			LinkedColumn = null;
			dataColumns.Remove(ArchivedColumn);
			ArchivedColumn = null;
			dataColumns.Remove(DeletedColumn);
			DeletedColumn = null;
			dataColumns.Remove(SearchColumn);
			SearchColumn = null;
			dataColumns.Remove(OwnerItemIDColumn);
			OwnerItemIDColumn = null;
			dataColumns.Remove(TotalTimeColumn);
			TotalTimeColumn = null;
			dataColumns.Remove(DisplayedForeColorColumn);
			DisplayedForeColorColumn = null;
			dataColumns.Remove(DisplayedBackColorColumn);
			DisplayedBackColorColumn = null;
			dataColumns.Remove(DateReminderColumn);
			DateReminderColumn = null;
			dataColumns.Remove(DateRecurrenceColumn);
			DateRecurrenceColumn = null;
			dataColumns.Remove(DateCompletedColumn);
			DateCompletedColumn = null;
			dataColumns.Remove(AccessColumn);
			AccessColumn = null;
			dataColumns.Remove(ShortDateCurrentColumn);
			ShortDateCurrentColumn = null;
			dataColumns.Remove(DateCurrentColumn);
			DateCurrentColumn = null;
			dataColumns.Remove(LoginUserColumn);
			LoginUserColumn = null;
			dataColumns.Remove(LoginUserIDColumn);
			LoginUserIDColumn = null;
			dataColumns.Remove(RepeatsColumn);
			RepeatsColumn = null;
			dataColumns.Remove(OverdueByColumn);
			OverdueByColumn = null;
			dataColumns.Remove(TreeOrderColumn);
			TreeOrderColumn = null;
			dataColumns.Remove(ShortDateCreatedColumn);
			ShortDateCreatedColumn = null;
			dataColumns.Remove(ShortDateModifiedColumn);
			ShortDateModifiedColumn = null;
			dataColumns.Remove(ShortDateStartColumn);
			ShortDateStartColumn = null;
			dataColumns.Remove(ShortDateEndColumn);
			ShortDateEndColumn = null;
			dataColumns.Remove(ShortDateDueColumn);
			ShortDateDueColumn = null;
			dataColumns.Remove(ShortDateNotifyColumn);
			ShortDateNotifyColumn = null;
			dataColumns.Remove(ShortDateReminderColumn);
			ShortDateReminderColumn = null;
			dataColumns.Remove(ShortDateRecurrenceColumn);
			ShortDateRecurrenceColumn = null;
			dataColumns.Remove(ShortDateCompletedColumn);
			ShortDateCompletedColumn = null;
			base.RemoveCalculatedColumns();
		}

		/// <summary>
		/// Relations must exist before any column below is added, because each expression reads a
		/// parent row through a named relation.
		/// </summary>
		internal void AddRelatedTableColumns()
		{
			try
			{
				Relations.CreateRelations();
			}
			catch (Exception e)
			{
				// Wraps the failure with a prefixed message but keeps the original as the inner
				// exception. No columns have been added at this point, and the flag is still
				// false.
				throw new Exception("Error adding relationships: " + e.Message, e);
			}

			// Relations.Parent gives the prefix for one relation. Joining it with a dot and a
			// parent-table column name forms the lookup expression, and each group reuses one
			// prefix for all of its columns.
			string parent = Relations.Parent(Relations.ItemTypeRelation);

			// Item type, status, context and each person group follow the same pattern: a display
			// text that defaults to empty and an image ID that defaults to 0, both non-null.
			ItemTypeNameColumn = new DBColumn(Name(ItemColumn.ItemTypeName),typeof(System.String),parent + ".Name");
			dataColumns.Add(ItemTypeNameColumn);
			ItemTypeNameColumn.AllowDBNull = false;
			ItemTypeNameColumn.DefaultValue = string.Empty;
			ItemTypeImageIDColumn = new DBColumn(Name(ItemColumn.ItemTypeImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(ItemTypeImageIDColumn);
			ItemTypeImageIDColumn.AllowDBNull = false;
			ItemTypeImageIDColumn.DefaultValue = 0;

			parent = Relations.Parent(Relations.StatusTypeRelation);

			StatusColumn = new DBColumn(Name(ItemColumn.Status),typeof(System.String),parent + ".Name");
			dataColumns.Add(StatusColumn);
			StatusColumn.AllowDBNull = false;
			StatusColumn.DefaultValue = string.Empty;
			StatusImageIDColumn = new DBColumn(Name(ItemColumn.StatusImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(StatusImageIDColumn);
			StatusImageIDColumn.AllowDBNull = false;
			StatusImageIDColumn.DefaultValue = 0;

			parent = Relations.Parent(Relations.PriorityRelation);

			PriorityColumn = new DBColumn(Name(ItemColumn.Priority),typeof(System.String),parent + ".Name");
			dataColumns.Add(PriorityColumn);
			PriorityColumn.AllowDBNull = false;
			PriorityColumn.DefaultValue = string.Empty;
			// PriorityOrder and ImpactOrder copy the parent's DefaultOrder value, which gives a
			// numeric sort key separate from the display name.
			PriorityOrderColumn = new DBColumn(Name(ItemColumn.PriorityOrder),typeof(Int32),parent + ".DefaultOrder");
			dataColumns.Add(PriorityOrderColumn);
			PriorityOrderColumn.AllowDBNull = false;
			PriorityOrderColumn.DefaultValue = 0;
			PriorityImageIDColumn = new DBColumn(Name(ItemColumn.PriorityImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(PriorityImageIDColumn);
			PriorityImageIDColumn.AllowDBNull = false;
			PriorityImageIDColumn.DefaultValue = 0;

			parent = Relations.Parent(Relations.ImpactRelation);

			ImpactColumn = new DBColumn(Name(ItemColumn.Impact),typeof(System.String),parent + ".Name");
			dataColumns.Add(ImpactColumn);
			ImpactColumn.AllowDBNull = false;
			ImpactColumn.DefaultValue = string.Empty;
			ImpactOrderColumn = new DBColumn(Name(ItemColumn.ImpactOrder),typeof(Int32),parent + ".DefaultOrder");
			dataColumns.Add(ImpactOrderColumn);
			ImpactOrderColumn.AllowDBNull = false;
			ImpactOrderColumn.DefaultValue = 0;
			ImpactImageIDColumn = new DBColumn(Name(ItemColumn.ImpactImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(ImpactImageIDColumn);
			ImpactImageIDColumn.AllowDBNull = false;
			ImpactImageIDColumn.DefaultValue = 0;

			parent = Relations.Parent(Relations.ContextRelation);

			ContextColumn = new DBColumn(Name(ItemColumn.Context),typeof(System.String),parent + ".Name");
			dataColumns.Add(ContextColumn);
			ContextColumn.AllowDBNull = false;
			ContextColumn.DefaultValue = string.Empty;
			ContextImageIDColumn = new DBColumn(Name(ItemColumn.ContextImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(ContextImageIDColumn);
			ContextImageIDColumn.AllowDBNull = false;
			ContextImageIDColumn.DefaultValue = 0;

			// ParentSummary, LinkedToSummary and OwnerItemSummary all read the Summary column,
			// each through a different relation, so one row can show three different related
			// summaries.
			parent = Relations.Parent(Relations.ParentRelation);

			ParentSummaryColumn = new DBColumn(Name(ItemColumn.ParentSummary),typeof(System.String),parent + ".Summary");
			dataColumns.Add(ParentSummaryColumn);
			ParentSummaryColumn.AllowDBNull = false;
			ParentSummaryColumn.DefaultValue = string.Empty;

			parent = Relations.Parent(Relations.LinkedToRelation);

			LinkedToSummaryColumn = new DBColumn(Name(ItemColumn.LinkedToSummary),typeof(System.String),parent + ".Summary");
			dataColumns.Add(LinkedToSummaryColumn);
			LinkedToSummaryColumn.AllowDBNull = false;
			LinkedToSummaryColumn.DefaultValue = string.Empty;
			// Reads the Status column of the row reached through the linked-to relation, not this
			// row's own status.
			LinkedToStatusColumn = new DBColumn(Name(ItemColumn.LinkedToStatus),typeof(System.String),parent + ".Status");
			dataColumns.Add(LinkedToStatusColumn);
			LinkedToStatusColumn.AllowDBNull = false;
			LinkedToStatusColumn.DefaultValue = string.Empty;

			parent = Relations.Parent(Relations.OwnerRelation);

			OwnerItemSummaryColumn = new DBColumn(Name(ItemColumn.OwnerItemSummary),typeof(System.String),parent + ".Summary");
			dataColumns.Add(OwnerItemSummaryColumn);
			OwnerItemSummaryColumn.AllowDBNull = false;
			OwnerItemSummaryColumn.DefaultValue = string.Empty;

			// The owned-by, assigned-to, contact, created-by and modified-by groups use
			// person-style parent columns: ShortName, ImageID and Tag. Created-by and modified-by
			// take no Tag.
			parent = Relations.Parent(Relations.OwnedByRelation);

			OwnedByColumn = new DBColumn(Name(ItemColumn.OwnedBy),typeof(System.String),parent + ".ShortName");
			dataColumns.Add(OwnedByColumn);
			OwnedByColumn.AllowDBNull = false;
			OwnedByColumn.DefaultValue = string.Empty;
			OwnedByImageIDColumn = new DBColumn(Name(ItemColumn.OwnedByImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(OwnedByImageIDColumn);
			OwnedByImageIDColumn.AllowDBNull = false;
			OwnedByImageIDColumn.DefaultValue = 0;
			OwnedByTagColumn = new DBColumn(Name(ItemColumn.OwnedByTag),typeof(System.String),parent + ".Tag");
			dataColumns.Add(OwnedByTagColumn);
			OwnedByTagColumn.AllowDBNull = false;
			OwnedByTagColumn.DefaultValue = string.Empty;

			parent = Relations.Parent(Relations.AssignedToRelation);

			AssignedToColumn = new DBColumn(Name(ItemColumn.AssignedTo),typeof(System.String),
				parent + ".ShortName");
			dataColumns.Add(AssignedToColumn);
			AssignedToColumn.AllowDBNull = false;
			AssignedToColumn.DefaultValue = string.Empty;
			AssignedToImageIDColumn = new DBColumn(Name(ItemColumn.AssignedToImageID),typeof(Int32),
				parent + ".ImageID");
			dataColumns.Add(AssignedToImageIDColumn);
			AssignedToImageIDColumn.AllowDBNull = false;
			AssignedToImageIDColumn.DefaultValue = 0;
			AssignedToTagColumn = new DBColumn(Name(ItemColumn.AssignedToTag),typeof(System.String),parent + ".Tag");
			dataColumns.Add(AssignedToTagColumn);
			AssignedToTagColumn.AllowDBNull = false;
			AssignedToTagColumn.DefaultValue = string.Empty;

			parent = Relations.Parent(Relations.ContactRelation);

			ContactColumn = new DBColumn(Name(ItemColumn.Contact),typeof(System.String),parent + ".ShortName");
			dataColumns.Add(ContactColumn);
			ContactColumn.AllowDBNull = false;
			ContactColumn.DefaultValue = string.Empty;
			ContactImageIDColumn = new DBColumn(Name(ItemColumn.ContactImageID),typeof(Int32),parent + ".ImageID");
			dataColumns.Add(ContactImageIDColumn);
			ContactImageIDColumn.AllowDBNull = false;
			ContactImageIDColumn.DefaultValue = 0;
			ContactTagColumn = new DBColumn(Name(ItemColumn.ContactTag),typeof(System.String),parent + ".Tag");
			dataColumns.Add(ContactTagColumn);
			ContactTagColumn.AllowDBNull = false;
			ContactTagColumn.DefaultValue = string.Empty;

			// Created-by is added before modified-by, and RemoveRelatedTableColumns removes
			// modified-by first.
			parent = Relations.Parent(Relations.CreatedByRelation);

			CreatedByColumn = new DBColumn(Name(ItemColumn.CreatedBy),typeof(System.String),
				parent + ".ShortName");
			dataColumns.Add(CreatedByColumn);
			CreatedByColumn.AllowDBNull = false;
			CreatedByColumn.DefaultValue = string.Empty;
			CreatedByImageIDColumn = new DBColumn(Name(ItemColumn.CreatedByImageID),typeof(Int32),
				parent + ".ImageID");
			dataColumns.Add(CreatedByImageIDColumn);
			CreatedByImageIDColumn.AllowDBNull = false;
			CreatedByImageIDColumn.DefaultValue = 0;

			parent = Relations.Parent(Relations.ModifiedByRelation);

			ModifiedByColumn = new DBColumn(Name(ItemColumn.ModifiedBy),typeof(System.String),
				parent + ".ShortName");
			dataColumns.Add(ModifiedByColumn);
			ModifiedByColumn.AllowDBNull = false;
			ModifiedByColumn.DefaultValue = string.Empty;
			ModifiedByImageIDColumn = new DBColumn(Name(ItemColumn.ModifiedByImageID),typeof(Int32),
				parent + ".ImageID");
			dataColumns.Add(ModifiedByImageIDColumn);
			ModifiedByImageIDColumn.AllowDBNull = false;
			ModifiedByImageIDColumn.DefaultValue = 0;

			// Marks the related layer as present only after every column and relation is in place,
			// so Dispose knows to remove it.
			hasCalculatedColumns = true;
		}

		/// <summary>
		/// Removes the related columns group by group in the reverse of the order they were added,
		/// nulling each field. Dispose calls this only when the flag is set.
		/// </summary>
		internal void RemoveRelatedTableColumns()
		{
			dataColumns.Remove(ModifiedByColumn);
			ModifiedByColumn = null;
			dataColumns.Remove(ModifiedByImageIDColumn);
			ModifiedByImageIDColumn = null;
			dataColumns.Remove(CreatedByColumn);
			CreatedByColumn = null;
			dataColumns.Remove(CreatedByImageIDColumn);
			CreatedByImageIDColumn = null;
			dataColumns.Remove(ContactColumn);
			ContactColumn = null;
			dataColumns.Remove(ContactImageIDColumn);
			ContactImageIDColumn = null;
			dataColumns.Remove(ContactTagColumn);
			ContactTagColumn = null;
			dataColumns.Remove(AssignedToColumn);
			AssignedToColumn = null;
			dataColumns.Remove(AssignedToImageIDColumn);
			AssignedToImageIDColumn = null;
			dataColumns.Remove(AssignedToTagColumn);
			AssignedToTagColumn = null;
			dataColumns.Remove(OwnedByColumn);
			OwnedByColumn = null;
			dataColumns.Remove(OwnedByImageIDColumn);
			OwnedByImageIDColumn = null;
			dataColumns.Remove(OwnedByTagColumn);
			OwnedByTagColumn = null;
			dataColumns.Remove(OwnerItemSummaryColumn);
			OwnerItemSummaryColumn = null;
			dataColumns.Remove(LinkedToSummaryColumn);
			LinkedToSummaryColumn = null;
			dataColumns.Remove(LinkedToStatusColumn);
			LinkedToStatusColumn = null;
			dataColumns.Remove(ParentSummaryColumn);
			ParentSummaryColumn = null;
			dataColumns.Remove(ContextColumn);
			ContextColumn = null;
			dataColumns.Remove(ContextImageIDColumn);
			ContextImageIDColumn = null;
			dataColumns.Remove(ImpactColumn);
			ImpactColumn = null;
			dataColumns.Remove(ImpactOrderColumn);
			ImpactOrderColumn = null;
			dataColumns.Remove(ImpactImageIDColumn);
			ImpactImageIDColumn = null;
			dataColumns.Remove(PriorityColumn);
			PriorityColumn = null;
			dataColumns.Remove(PriorityOrderColumn);
			PriorityOrderColumn = null;
			dataColumns.Remove(PriorityImageIDColumn);
			PriorityImageIDColumn = null;
			dataColumns.Remove(StatusColumn);
			StatusColumn = null;
			dataColumns.Remove(StatusImageIDColumn);
			StatusImageIDColumn = null;
			dataColumns.Remove(ItemTypeNameColumn);
			ItemTypeNameColumn = null;
			dataColumns.Remove(ItemTypeImageIDColumn);
			ItemTypeImageIDColumn = null;

			// Dropped only after every column whose expression names these relations has been
			// removed from the table.
			Relations.RemoveRelations();

			// Cleared so a later Dispose does not try to remove columns that are already gone.
			hasCalculatedColumns = false;
		}
	}
}
