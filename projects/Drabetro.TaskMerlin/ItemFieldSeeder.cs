/*
 * Fills the item fields table with a settings record set for each item column. SeedDefaultColumns
 * goes through 103 columns in a fixed sequence and fills one reused TMItemFieldSettings object for
 * each column, using helper methods for short-date, date-time, unit and stamp columns.
 * AddColumnRows then writes three records per column, one each for the Self, Parent and OwnerItem
 * modes. Each record stores the settings as XML text, serialized just after its mode is set. The
 * table and the XmlSerializer are kept from construction, and Database is read only to fetch actor
 * SQL filters. After the last column, a count check throws unless exactly 103 columns were added.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	///<summary>
	///Initializes the item fields table
	///</summary>
	internal class ItemFieldSeeder
	{
		//database, table
		private DocDB					Database;
		/// <summary>
		/// Table that receives every record; its CreateDefaultRow supplies the starting data for
		/// each DBItemFieldRow that AddColumnRows builds.
		/// </summary>
		private DBItemFieldTable		Table;
		/// <summary>
		/// One XmlSerializer bound to TMItemFieldSettings, built in the constructor and reused for
		/// all records, so the type's serialization setup is done once rather than for each of the
		/// 309 records (103 columns times three).
		/// </summary>
		private System.Xml.Serialization.XmlSerializer	serializer;

		//init
		internal ItemFieldSeeder(DBItemFieldTable table)
		{
			//store the table and database
            Database = table.Database;
			// The table is kept for creating rows. Database, read from it just above, is used only
			// for the actor SQL filters, and a null table fails on that first member access before
			// anything is stored.
			Table = table;
            // Bound to the concrete TMItemFieldSettings type; Serialize passes only that type, so
            // the XML root and element names come from it.
            serializer = new XmlSerializer(typeof(TMItemFieldSettings));
		}
		///<summary>Serializes an object used for handling cell editing</summary>
		private string Serialize(TMItemFieldSettings data)
		{
			// Writing to an in-memory StringWriter makes the result a string, and the XML
			// declaration names the writer's UTF-16 encoding.
			StringWriter sw = new StringWriter();
			// Captures the object's property values at this moment. Later changes to the shared
			// settings object, such as a new Mode, do not alter a string already produced.
			serializer.Serialize(sw,data);
			// Closing a StringWriter keeps its buffered text, which is why ToString can still be
			// read after this call.
			sw.Close();

			return sw.ToString();
		}
		///<summary>Creates the three rows for an item column</summary>
		private int AddColumnRows(ItemColumn id, TMItemFieldSettings itemfieldsettings)
		{
			//create the item's settings
			DBItemFieldRow		row_item = new DBItemFieldRow(Table, Table.CreateDefaultRow());

			// ID is the column identifier, not the table key. The row comes from CreateDefaultRow,
			// so each of the three records takes a fresh key.
			row_item.ID			= (int)id;
			// All three records are top-level: ParentID is 0 for the Self, Parent and OwnerItem
			// variants alike.
			row_item.ParentID	= 0;
			// The three records share this name; only their ID and the serialized Mode tell them
			// apart.
			row_item.Name		= ItemColumns.Name(id);
            // Mode must be assigned before Serialize, because the record keeps the text produced
            // at that moment. Setting it after the call would leave the previous mode in the
            // stored XML.
            itemfieldsettings.Mode	= ItemColumnMode.Self;
			// RawData holds the whole settings object as XML text, including the Self mode just
			// set. The row receives only this string, not the settings object.
			row_item.Data.RawData = Serialize(itemfieldsettings);
			// Each record is added as soon as its data is filled in, and this call uses the same
			// arguments for all three variants.
			row_item.Add(1,1);

			//parent's settings
			DBItemFieldRow		row_parent = new DBItemFieldRow(Table, Table.CreateDefaultRow());

			// The Parent variant takes its ID from ItemColumns.Parent(id), so one column yields a
			// second, separate identifier in the table.
			row_parent.ID		= (int)ItemColumns.Parent(id);
			row_parent.ParentID	= 0;
			row_parent.Name		= ItemColumns.Name(id);
            // Overwrites the Self mode on the shared object. The Self record's RawData already
            // holds its own text, so only this record sees Parent.
            itemfieldsettings.Mode	= ItemColumnMode.Parent;
			row_parent.Data.RawData = Serialize(itemfieldsettings); 
			row_parent.Add(1,1);

			//owner item's settings
			DBItemFieldRow		row_owner_item = new DBItemFieldRow (Table, Table.CreateDefaultRow());

			// Third variant, keyed by ItemColumns.OwnerItem(id). Its XML differs from the other
			// two only where Mode is written, because no other property changes between the three
			// Serialize calls.
			row_owner_item.ID		= (int)ItemColumns.OwnerItem(id);
			row_owner_item.ParentID	= 0;
			row_owner_item.Name		= ItemColumns.Name(id);
			// After this, the shared object keeps Mode set to OwnerItem. That value never reaches
			// a later record, because this method assigns Mode before each of its Serialize calls
			// and is the only caller of Serialize.
			itemfieldsettings.Mode	= ItemColumnMode.OwnerItem;
			row_owner_item.Data.RawData = Serialize(itemfieldsettings); 
			row_owner_item.Add(1,1);

			// Returns 1 per column even though three records were added, so the caller's count
			// tallies columns: 103 calls give a count of 103 while the table gains 309 records.
			return 1;
		}


		///<summary>Initialize the item fields table of the supplied database</summary>
		internal void SeedDefaultColumns()
		{
			// Running total of AddColumnRows results, compared with 103 after the last column.
			// Adding or removing a column block here requires changing that constant to match.
			int					count = 0;
			// None is only a placeholder; every block assigns id before passing it on.
			ItemColumn			id = ItemColumn.None;
			// A single settings object is reused for all 103 columns. Each block resets it through
			// Clear, called directly or inside a helper, then sets that column's values, and
			// AddColumnRows serializes it while those values are current.
			TMItemFieldSettings			itemfieldsettings = new TMItemFieldSettings();

			// Lookup column shown by name: ImageFieldID points at its image column, OriginFieldID
			// at its numeric ID column, and PermissionFieldID is copied from OriginFieldID.
			// Status, AssignedTo, CreatedBy, ModifiedBy, OwnedBy, Context and Contact use the same
			// layout.
			id = ItemColumn.ItemTypeName;

			// Clear receives the column id and a header caption. Blocks that pass only the id rely
			// on whatever Clear supplies for the caption.
			itemfieldsettings.Clear(id, "Type");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.Description = "The type of item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ItemTypeImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ItemTypeID;
			// Copied from OriginFieldID rather than set on its own, so the two start out equal.
			// Assigning OriginFieldID again after this line would not update PermissionFieldID.
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			// Combo-box column edited as a DocumentType cell. ItemTypeImageID uses the same pair,
			// while ItemTypeID uses a read-only text box with this edit type.
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.DocumentType;
			itemfieldsettings.CptAvailable = true;
			// Writes the Self, Parent and OwnerItem records for ItemTypeName and adds 1 to count.
			count += AddColumnRows(id, itemfieldsettings);

			// PriorityOrder is the visible priority column. Its DisplayFieldID and FilterFieldID
			// both point at Priority, which is added later and whose own block sets no CanView or
			// CanFilter.
			id = ItemColumn.PriorityOrder;

			itemfieldsettings.Clear(id, "Priority");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			// Display and filtering go through Priority, while the image and origin go through
			// PriorityImageID and PriorityID. ImpactOrder follows the same layout with the Impact
			// columns.
			itemfieldsettings.DisplayFieldID= ItemColumn.Priority;
			itemfieldsettings.FilterFieldID= ItemColumn.Priority;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Attribute;
			itemfieldsettings.Description = "The priority level of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.PriorityImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.PriorityID;
			// Permission follows the numeric PriorityID rather than the Priority column named for
			// display.
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Priority;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Summary passes no caption to Clear, unlike most blocks. It is editable free text
			// shown in a plain text box.
			id = ItemColumn.Summary;
            
			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 20;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.Description = "Item summary information";
			itemfieldsettings.IsFreeText = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);
            

			// Status follows the lookup layout with StatusImageID and StatusID. Unlike
			// PriorityOrder, it sets no DisplayFieldID or FilterFieldID in its block.
			id = ItemColumn.Status;
            
			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.Description = "The status of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.StatusImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.StatusID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;

			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Status;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.AssignedTo;
            
			// AssignedTo is an actor lookup; its numeric side is AssignedToID, which points back
			// here through SetUsePermissionFieldID.
			itemfieldsettings.Clear(id, "Assigned To");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "The person assigned to the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.AssignedToImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.AssignedToID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;

			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			// The actor list for this column is narrowed by CanAssignToFilter from the database's
			// Actor table. This and the other actor filters are the only places the seeder reads
			// Database.
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanAssignToFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Read-only text that another column refers to: ParentItemID names it as its
			// NameFieldID.
			id = ItemColumn.ParentSummary;
            
			itemfieldsettings.Clear(id, "Parent Summary");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The parent item summary";
			// Marked as free text, like Summary, Tag and the other summary columns.
			itemfieldsettings.IsFreeText = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);

            
			// Short-date columns start from ShortDateTimeColumnFields, which clears the settings
			// and sets the date, origin and permission fields. The lines after that call only add
			// column-specific values.
			id = ItemColumn.ShortDateDue;
                        
			// Here the displayed and origin field is DateDue. The false flag selects the
			// DateTimePicker branch instead of a read-only text box.
			ShortDateTimeColumnFields(id, itemfieldsettings, "Due Date", ItemColumn.DateDue, "Item due date", false);
			// Must follow the helper call, because the helper begins with Clear on the shared
			// object. DayEnd is used for the due, end and notify dates, and DayBegin for the start
			// dates.
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			// The helper does not set CanView, so the visible short-date blocks set it here.
			// CanFilter is already true from the helper.
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// ItemID is a read-only number column in the ItemID category.
			id = ItemColumn.ItemID;
                   
			itemfieldsettings.Clear(id, "#Item");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			// BaseCustomHeaderText is overwritten here after Clear gave the caption "#Item"; the
			// default header keeps "#Item", the name the e-mail texts use.
			itemfieldsettings.BaseCustomHeaderText = "#";
			// Narrow default width of 40, the same as ParentItemID.
			itemfieldsettings.DefaultWidth = 40;
			// The ItemID category is shared with ParentItemID and ItemTypeID.
			itemfieldsettings.Category = ItemColumnCategory.ItemID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the item";
            // Numeric read-only value: IsNumber is combined with EditType Number and a read-only
            // text-box column, the usual pairing for number columns that are not edited in the
            // grid.
            itemfieldsettings.IsNumber = true;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// ParentItemID is the numeric partner of ParentSummary.
			id = ItemColumn.ParentItemID;

			itemfieldsettings.Clear(id, "#Parent");
            // Links the number column to ParentSummary as its name column. The link is an enum
            // value stored inside the XML, so it does not depend on ParentSummary having been
            // added first.
            itemfieldsettings.NameFieldID = ItemColumn.ParentSummary;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 40;
			itemfieldsettings.Category = ItemColumnCategory.ItemID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the parent item";
            itemfieldsettings.IsNumber = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only memo view of the content. OriginFieldID and PermissionFieldID point at
			// Content, the editable column added near the end of the sequence.
			id = ItemColumn.ContentText;
                    
			itemfieldsettings.Clear(id, "Content");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 200;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The content of the item";
			// IsMemo and IsFreeText are both set, the same pair that Content uses.
			itemfieldsettings.IsMemo = true;
			itemfieldsettings.IsFreeText = true;
			itemfieldsettings.OriginFieldID = ItemColumn.Content;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);

			// Boolean shown as an editable check box. Each boolean column here sets SupportsImages
			// together with a BooleanImageIndex.
			id = ItemColumn.Folder;
                        
			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.Description = "Indicates whether the item can contain other items under it";
            itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 59;
			
			// CheckBox column with a Boolean edit type; IsOwnerItem uses the same pair.
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBox;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);

			// Same layout as PriorityOrder, with display and filter routed to Impact and origin to
			// ImpactID; its default width is 90 instead of 60.
			id = ItemColumn.ImpactOrder;

			itemfieldsettings.Clear(id, "Impact");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DisplayFieldID= ItemColumn.Impact;
			itemfieldsettings.FilterFieldID= ItemColumn.Impact;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.Description = "The impact of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ImpactImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ImpactID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Impact;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Editable number in a NumericUpDown column. Unlike the time columns, it sets neither
			// IsNullable nor a units field.
			id = ItemColumn.Progress;
			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Attribute;
			itemfieldsettings.Description = "Progress made on the item (% complete)";
            itemfieldsettings.IsNumber = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.NumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);

			// Boolean in the Owner category with the same check-box layout as Folder.
			id = ItemColumn.IsOwnerItem;

			itemfieldsettings.Clear(id, "Is Owner Item");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Owner;
			itemfieldsettings.Description = "Indicates whether this item is the owner of other items contained under it";
			itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 63;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBox;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only name column that OwnerItemID refers to through NameFieldID.
			id = ItemColumn.OwnerItemSummary;

			itemfieldsettings.Clear(id, "Owner Item Summary");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.Owner;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Summary of the other item that owns this item";
			itemfieldsettings.IsFreeText = true;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);

			// Boolean with ColumnType None while its EditType stays Boolean, the same as Archived,
			// Deleted and Access.
			id = ItemColumn.Linked;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Link;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Indicates whether this item is linked to another item";
			itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 66;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.None;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);
            
			// NameFieldID points at LinkedToSummary, which is added in the next block. The order
			// does not matter, because only the enum value is stored.
			id = ItemColumn.LinkedToItemID;

			itemfieldsettings.Clear(id, "#Linked To");
            itemfieldsettings.NameFieldID = ItemColumn.LinkedToSummary;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.LinkID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the linked to item";
            itemfieldsettings.IsNumber = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.LinkedToSummary;

			itemfieldsettings.Clear(id, "Linked To Summary");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.Link;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Summary of the other item that this item is linked to";
			itemfieldsettings.IsFreeText = true;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Uses the Status edit type and CptAvailable, but its block sets no image, origin or
			// permission field, and the value is shown in a read-only text box.
			id = ItemColumn.LinkedToStatus;

			itemfieldsettings.Clear(id, "Linked To Status");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.Category = ItemColumnCategory.Link;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Status of the other item that this item is linked to";

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Status;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only number in the Misc category; TreeOrder, at the end, is stored as free text
			// instead.
			id = ItemColumn.DefaultOrder;

			itemfieldsettings.Clear(id, "Order");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 55;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Default order of the item under it's parent";
            itemfieldsettings.IsNumber = true;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Actor column shown as read-only text and filtered with EnabledFilter instead of
			// CanAssignToFilter. ModifiedBy repeats this setup with its own image and ID columns.
			id = ItemColumn.CreatedBy;

			itemfieldsettings.Clear(id, "Created By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The person who created the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.CreatedByImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.CreatedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			// EnabledFilter is also used by CreatedByID, ModifiedBy and ModifiedByID.
			itemfieldsettings.SQLFilter = Database.Tables.Actor.EnabledFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// The true flag selects the helper's read-only branch, so this column gets ReadOnly
			// and a read-only text box, and its block sets no DateDefault.
			id = ItemColumn.ShortDateCreated;
                       
			ShortDateTimeColumnFields(id, itemfieldsettings, "Created Date", ItemColumn.DateCreated, "Date the item was created", true);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Mirrors CreatedBy, pointing at ModifiedByImageID and ModifiedByID.
			id = ItemColumn.ModifiedBy;

			itemfieldsettings.Clear(id, "Modified By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The person who last modified the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ModifiedByImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ModifiedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.EnabledFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.ShortDateModified;
                       
			ShortDateTimeColumnFields(id, itemfieldsettings, "Modified Date", ItemColumn.DateModified, "Date the item was last modified", true);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Editable short date whose DateDefault is DayBegin, set after the helper for the same
			// reason as the due date.
			id = ItemColumn.ShortDateStart;
                       
			ShortDateTimeColumnFields(id, itemfieldsettings, "Start Date", ItemColumn.DateStart, "Item start date", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayBegin;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// End date: editable, with DayEnd applied after the helper.
			id = ItemColumn.ShortDateEnd;
                        
			ShortDateTimeColumnFields(id, itemfieldsettings, "End Date", ItemColumn.DateEnd, "Item end date", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);
			
			// Nullable time period edited through a check box combined with an up-down control.
			// Its unit is stored in TimeEstimatedUnits, which is added later; TimeSpent and
			// TimeRemaining use the same layout.
			id = ItemColumn.TimeEstimated;

			itemfieldsettings.Clear(id, "Time Estimated");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.Description = "Estimate of time to be spent on the item";
			// The units link is only an enum value, so the units column can be added afterwards.
			itemfieldsettings.UnitsFieldID = ItemColumn.TimeEstimatedUnits;
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsTimePeriod = true;
			itemfieldsettings.IsNullable = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.TimeSpent;

			itemfieldsettings.Clear(id, "Time Spent");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.Description = "Time spent on the item";
			itemfieldsettings.UnitsFieldID = ItemColumn.TimeSpentUnits;
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsTimePeriod = true;
			itemfieldsettings.IsNullable = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.TimeRemaining;

			itemfieldsettings.Clear(id, "Time Left");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.Description = "Time left on the item";
			itemfieldsettings.UnitsFieldID = ItemColumn.TimeRemainingUnits;
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsTimePeriod = true;
			itemfieldsettings.IsNullable = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only boolean with ColumnType None.
			id = ItemColumn.Archived;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Indicates whether the item is archived or not";
            itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 78;

			itemfieldsettings.ColumnType = ItemGridColumnType.None;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);

			// Editable free text in a plain text box, the same layout as Summary.
			id = ItemColumn.Tag;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.Description = "User defined information associated with the item";
			itemfieldsettings.IsFreeText = true;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Actor lookup narrowed by CanOwnByFilter; OwnedByID uses the same filter.
			id = ItemColumn.OwnedBy;

			itemfieldsettings.Clear(id, "Owned By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "The person who owns the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.OwnedByImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.OwnedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;

			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanOwnByFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Editable short date for DateNotify with DayEnd added after the helper.
			id = ItemColumn.ShortDateNotify;
                       
			ShortDateTimeColumnFields(id, itemfieldsettings, "Notify Date", ItemColumn.DateNotify, "Item notification date", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Read-only boolean with ColumnType None, like Archived.
			id = ItemColumn.Deleted;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Indicates whether the item is deleted or not";
            itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 77;

			itemfieldsettings.ColumnType = ItemGridColumnType.None;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only nullable time period. Its block sets no UnitsFieldID; instead, the
			// TotalTimeUnits block names TotalTime as its permission field.
			id = ItemColumn.TotalTime;

			itemfieldsettings.Clear(id, "Total Time");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Time spent plus time left on the item";
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsTimePeriod = true;
			itemfieldsettings.IsNullable = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Color column edited with a color picker. What is displayed and filtered comes from
			// DisplayedForeColor, which is added later; BackColor mirrors this with
			// DisplayedBackColor.
			id = ItemColumn.ForeColor;

			itemfieldsettings.Clear(id, "Foreground Color");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 30;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The foreground color of the displayed item fields";
            itemfieldsettings.DisplayFieldID = ItemColumn.DisplayedForeColor;
            itemfieldsettings.FilterFieldID = ItemColumn.DisplayedForeColor;
            itemfieldsettings.IsNumber = true;
            // IsColor is set together with IsNumber, so the color is kept as a number flagged for
            // color handling.
            itemfieldsettings.IsColor = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ColorPicker;
			itemfieldsettings.EditType = CellEditType.Color;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.BackColor;

			itemfieldsettings.Clear(id, "Background Color");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 30;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The background color of the displayed item fields";
            itemfieldsettings.DisplayFieldID = ItemColumn.DisplayedBackColor;
            itemfieldsettings.FilterFieldID = ItemColumn.DisplayedBackColor;
            itemfieldsettings.IsNumber = true;
            itemfieldsettings.IsColor = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ColorPicker;
			itemfieldsettings.EditType = CellEditType.Color;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Number column named through OwnerItemSummary by NameFieldID, in the OwnerID
			// category.
			id = ItemColumn.OwnerItemID;

			itemfieldsettings.Clear(id, "#Owner Item");
            itemfieldsettings.NameFieldID = ItemColumn.OwnerItemSummary;
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.OwnerID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the other item that owns this item";
            itemfieldsettings.IsNumber = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Numeric side of the AssignedTo pair. It passes AssignedTo to
			// SetUsePermissionFieldID, while AssignedTo sets its OriginFieldID and
			// PermissionFieldID to this column.
			id = ItemColumn.AssignedToID;

			itemfieldsettings.Clear(id, "#Assigned To");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the person assigned to the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.AssignedToImageID;
			// The same two-way link is used by CreatedByID, ModifiedByID, OwnedByID, ItemTypeID,
			// StatusID, ContextID, ContactID and LoginUserID, each passing its name column.
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.AssignedTo);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			// Keeps the same actor filter as AssignedTo, so both sides of the pair narrow the
			// actor list the same way.
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanAssignToFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.CreatedByID;

			itemfieldsettings.Clear(id, "#Created By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the person who created the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.CreatedByImageID;
			// Points back at CreatedBy, whose origin and permission fields point at this column.
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.CreatedBy);
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.EnabledFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ModifiedByID;

			itemfieldsettings.Clear(id, "#Modified By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the person who most recently modified the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.ModifiedByImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.ModifiedBy);
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.EnabledFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.OwnedByID;

			itemfieldsettings.Clear(id, "#Owned By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the person who owns the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.OwnedByImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.OwnedBy);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanOwnByFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Read-only short date that also sets SupportsImages and a BooleanImageIndex without
			// setting IsBoolean, as ShortDateRecurrence does.
			id = ItemColumn.ShortDateReminder;
                    
			ShortDateTimeColumnFields(id, itemfieldsettings, "My Reminder Date", ItemColumn.DateReminder, "My item reminder date", true);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 73;
			count += AddColumnRows(id, itemfieldsettings);
            
			// ID side of ItemTypeName, using the DocumentType edit type in a read-only text box.
			id = ItemColumn.ItemTypeID;

			itemfieldsettings.Clear(id, "#Type");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.ItemID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the type of item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.ItemTypeImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.ItemTypeName);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.DocumentType;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// ID side of Status in the AttributeID category.
			id = ItemColumn.StatusID;

			itemfieldsettings.Clear(id, "#Status");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the status of the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.StatusImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.Status);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Status;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Read-only short date for DateRecurrence, with an image index added after the helper.
			id = ItemColumn.ShortDateRecurrence;
                       
			ShortDateTimeColumnFields(id, itemfieldsettings, "Recurrence Date", ItemColumn.DateRecurrence, "Item recurrence date", true);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 226;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Editable short date for DateCompleted. Its block sets no DateDefault, unlike the
			// other editable short dates except this one.
			id = ItemColumn.ShortDateCompleted;
                        
			ShortDateTimeColumnFields(id, itemfieldsettings, "Completed Date", ItemColumn.DateCompleted, "Item completed/closed date", false);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Read-only boolean whose block sets neither CanView nor CanFilter, unlike the other
			// booleans.
			id = ItemColumn.Access;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Indicates whether the item is accessible or not";
            itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 64;

			itemfieldsettings.ColumnType = ItemGridColumnType.None;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);

			// Passes PriorityOrder, not Priority, to SetUsePermissionFieldID; the ImpactID block
			// likewise passes ImpactOrder.
			id = ItemColumn.PriorityID;

			itemfieldsettings.Clear(id, "#Priority");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the priority of the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.PriorityImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.PriorityOrder);
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Priority;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ImpactID;

			itemfieldsettings.Clear(id, "#Impact");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the impact of the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.ImpactImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.ImpactOrder);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Impact;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Full date-time columns use DateTimeColumnFields. Unlike the short-date helper, it
			// sets no DisplayFieldID, OriginFieldID or PermissionFieldID and uses the DateTime
			// category.
			id = ItemColumn.DateCreated;

			// The true flag gives ReadOnly and a read-only text box. The created, modified,
			// reminder, recurrence and current date-times take this branch.
			DateTimeColumnFields(id,itemfieldsettings,"Created Date:Time", "Date and time the item was created", true);
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateModified;

			DateTimeColumnFields(id,itemfieldsettings,"Modified Date:Time", "Date and time the item was last modified", true);
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateStart;

			// The false flag takes the editable branch, which sets CanEdit and a DateTimePicker;
			// DayBegin is then added after the helper's Clear.
			DateTimeColumnFields(id,itemfieldsettings,"Start Date:Time", "Item start date and time", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayBegin;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.DateEnd;

			DateTimeColumnFields(id,itemfieldsettings,"End Date:Time", "Item end date and time", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			count += AddColumnRows(id, itemfieldsettings);
			
			id = ItemColumn.DateDue;

			// Editable due date-time with DayEnd, matching ShortDateDue.
			DateTimeColumnFields(id,itemfieldsettings,"Due Date:Time", "Item due date and time", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateNotify;

			DateTimeColumnFields(id,itemfieldsettings,"Notify Date:Time", "Item notification date and time", false);
			itemfieldsettings.DateDefault = DateTimeInstant.DayEnd;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateReminder;

			DateTimeColumnFields(id,itemfieldsettings,"My Reminder Date:Time", "My item reminder date and time", true);
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateRecurrence;

			DateTimeColumnFields(id,itemfieldsettings,"Recurrence Date:Time", "Item recurrence date and time", true);
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DateCompleted;

			// Editable completed date-time with no DateDefault, matching ShortDateCompleted.
			DateTimeColumnFields(id,itemfieldsettings,"Completed Date:Time", "Item completed/closed date and time", false);
			count += AddColumnRows(id, itemfieldsettings);
			
			// Target of ForeColor's display and filter links; this block sets neither CanView nor
			// CanFilter.
			id = ItemColumn.DisplayedForeColor;

			itemfieldsettings.Clear(id, "Foreground Color (Displayed)");
			itemfieldsettings.DefaultWidth = 30;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The foreground color of the displayed item fields";
            itemfieldsettings.IsNumber = true;
            itemfieldsettings.IsColor = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ColorPicker;
			itemfieldsettings.EditType = CellEditType.Color;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.DisplayedBackColor;

			itemfieldsettings.Clear(id, "Background Color (Displayed)");
			itemfieldsettings.DefaultWidth = 30;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The background color of the displayed item fields";
            itemfieldsettings.IsNumber = true;
            itemfieldsettings.IsColor = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ColorPicker;
			itemfieldsettings.EditType = CellEditType.Color;
			count += AddColumnRows(id, itemfieldsettings);

			// Name column that PriorityOrder displays and filters through. It has the same image,
			// origin and edit settings as PriorityOrder, but no display or filter links and no
			// CanView or CanFilter.
			id = ItemColumn.Priority;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Attribute;
			itemfieldsettings.Description = "The priority level of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.PriorityImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.PriorityID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Priority;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Counterpart of Priority for ImpactOrder, with the same layout.
			id = ItemColumn.Impact;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.Description = "The impact of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ImpactImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ImpactID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Impact;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Image columns share one layout: width 10, read-only, SupportsImages, origin and
			// permission on the matching ID column, and a combo box with the lookup's edit type.
			// The next seven blocks repeat it with the AttributeID category.
			id = ItemColumn.ItemTypeImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.Item ;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.ItemTypeID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.DocumentType;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.StatusImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.StatusID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Status;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.PriorityImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.PriorityID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Priority;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ImpactImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.ImpactID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Impact;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// The actor image columns set no SQLFilter, unlike their name and ID columns.
			id = ItemColumn.CreatedByImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.CreatedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ModifiedByImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.ModifiedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.AssignedToImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.AssignedToID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.OwnedByImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.OwnedByID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Editable memo behind ContentText. It sets no CanView or CanFilter, and ContentText
			// is the column whose origin points here.
			id = ItemColumn.Content;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.Item;
			itemfieldsettings.Description = "The content of the item";
			itemfieldsettings.IsMemo = true;
			itemfieldsettings.IsFreeText = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);

			// Stamp and internal columns need only the helper's plain settings. Nothing is added
			// afterwards for ActorIDStamp, DateStamp, Data, Flags, Search or ComputerIDStamp.
			id = ItemColumn.ActorIDStamp;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.DateStamp;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.Data;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.Flags;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ChildForeColor;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			// ChildForeColor reuses the stamp helper but takes ForeColor as its permission field,
			// set after the helper call because the helper starts with Clear. ChildBackColor does
			// the same with BackColor.
			itemfieldsettings.PermissionFieldID = ItemColumn.ForeColor;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ChildBackColor;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			itemfieldsettings.PermissionFieldID = ItemColumn.BackColor;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.TimeRemainingUnits;
                       
			// TimeColumnUnitFields gives a read-only text column in the Time category. Each units
			// block then points PermissionFieldID at the time column it belongs to and sets
			// IsTimePeriodUnits.
			TimeColumnUnitFields(id,itemfieldsettings,"Time Left Units", "Units for time left on the item");
			itemfieldsettings.PermissionFieldID = ItemColumn.TimeRemaining;
			itemfieldsettings.IsTimePeriodUnits = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.TimeSpentUnits;
                       
			TimeColumnUnitFields(id,itemfieldsettings,"Time Spent Units", "Units for time spent on the item");
			itemfieldsettings.PermissionFieldID = ItemColumn.TimeSpent;
			itemfieldsettings.IsTimePeriodUnits = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.TimeEstimatedUnits;
                       
			TimeColumnUnitFields(id,itemfieldsettings,"Time Estimated Units", "Units for time estimated on the item");
			itemfieldsettings.PermissionFieldID = ItemColumn.TimeEstimated;
			itemfieldsettings.IsTimePeriodUnits = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Search gets only the stamp helper's settings.
			id = ItemColumn.Search;
			ActorIDStampColumnOnly(id,itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);
            

			// ID side of Context, paired through SetUsePermissionFieldID and sharing
			// ContextImageID.
			id = ItemColumn.ContextID;

			itemfieldsettings.Clear(id, "#Context");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the context of the item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.ContextImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.Context);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Context;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Context lookup with origin and permission on ContextID. ContextID is added just
			// before it, although the order does not matter for the stored link.
			id = ItemColumn.Context;

			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.Attribute ;
			itemfieldsettings.Description = "The context or location of the item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ContextImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ContextID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Context;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Image column for Context with the shared image layout.
			id = ItemColumn.ContextImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.ContextID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Context;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);
            
			// System columns set System and CanFilter instead of CanView. ShortDateCurrent and
			// DateCurrent both take the read-only helper branch.
			id = ItemColumn.ShortDateCurrent;
                        
			ShortDateTimeColumnFields(id, itemfieldsettings, "Current Date", ItemColumn.DateCurrent, "The current date", true);
			itemfieldsettings.System = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.DateCurrent;

			DateTimeColumnFields(id,itemfieldsettings,"Current Date:Time", "The current date and time", true);
			itemfieldsettings.System = true;
			itemfieldsettings.CanFilter = true;
			count += AddColumnRows(id, itemfieldsettings);

            
			// System actor column with a combo box but no SQLFilter, image or origin field.
			// LoginUserID points back at it through SetUsePermissionFieldID.
			id = ItemColumn.LoginUser;

			itemfieldsettings.Clear(id, "Login User");
			itemfieldsettings.System = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "The current login user";
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.LoginUserID;

			itemfieldsettings.Clear(id, "#Login User");
			itemfieldsettings.System = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the current login user";
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.LoginUser);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Value columns are editable, nullable numbers with IsValue set and a check box
			// combined with an up-down control. ActualCost and EarnedValue use the same settings.
			id = ItemColumn.PlannedValue;
                       
			itemfieldsettings.Clear(id, "Planned Value");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Value;
			itemfieldsettings.Description = "A number identifying the planned or estimated value";
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsValue = true;
			itemfieldsettings.IsNullable = true;
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.ActualCost;
                       
			itemfieldsettings.Clear(id, "Actual Cost");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Value;
			itemfieldsettings.Description = "A number identifying the actual cost";
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsValue = true;
			itemfieldsettings.IsNullable = true;
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			id = ItemColumn.EarnedValue;
                       
			itemfieldsettings.Clear(id, "Earned Value");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Value;
			itemfieldsettings.Description = "A number identifying the earned value";
            itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsValue = true;
			itemfieldsettings.IsNullable = true;
			itemfieldsettings.ColumnType = ItemGridColumnType.CheckBoxNumericUpDown;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Unlike the other units columns, this one maps and displays through TimeSpentUnits,
			// while its permission comes from TotalTime.
			id = ItemColumn.TotalTimeUnits;
                       
			TimeColumnUnitFields(id,itemfieldsettings,"Total Time Units", "Units for total time on the item");
			itemfieldsettings.MappingFieldID = ItemColumn.TimeSpentUnits;
			itemfieldsettings.DisplayFieldID= ItemColumn.TimeSpentUnits;
			itemfieldsettings.PermissionFieldID = ItemColumn.TotalTime;
			itemfieldsettings.IsTimePeriodUnits = true;
			count += AddColumnRows(id, itemfieldsettings);
			// Another bare stamp column that gets only the helper's settings.
			id = ItemColumn.ComputerIDStamp;
			ActorIDStampColumnOnly(id, itemfieldsettings);
			count += AddColumnRows(id, itemfieldsettings);

			// Boolean shown in a read-only text box, where the other read-only booleans use
			// ColumnType None.
			id = ItemColumn.Repeats;
                    
			itemfieldsettings.Clear(id);
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 50;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Indicates whether the item can repeat or not";
            itemfieldsettings.IsBoolean = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.BooleanImageIndex = 227;

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Boolean;
			count += AddColumnRows(id, itemfieldsettings);
            
			// ID side of Contact, filtered with CanContactFilter and linked back through
			// SetUsePermissionFieldID.
			id = ItemColumn.ContactID;

			itemfieldsettings.Clear(id, "#Contact");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = true;
			itemfieldsettings.DefaultWidth = 110;
			itemfieldsettings.Category = ItemColumnCategory.PeopleID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "The number uniquely identifying the contact person for this item";
			itemfieldsettings.SupportsImages = true;
            itemfieldsettings.ImageFieldID = ItemColumn.ContactImageID;
			itemfieldsettings.SetUsePermissionFieldID(ItemColumn.Contact);

			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Actor;
			// CanContactFilter narrows the actor list here and in the Contact block.
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanContactFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.Contact;

			itemfieldsettings.Clear(id, "Contact");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 90;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "The contact person for this item";
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.ImageFieldID = ItemColumn.ContactImageID;
			itemfieldsettings.OriginFieldID = ItemColumn.ContactID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;

			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.SQLFilter = Database.Tables.Actor.CanContactFilter;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ContactImageID;

			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.AttributeID;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.SupportsImages = true;
			itemfieldsettings.OriginFieldID = ItemColumn.ContactID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.ComboBoxMenu;
			itemfieldsettings.EditType = CellEditType.Actor;
			itemfieldsettings.CptAvailable = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Filter-only free text: CanView and CanEdit are set false, and no ColumnType or
			// EditType is assigned, so those keep whatever Clear leaves. The assignee and contact
			// tag blocks match this layout.
			id = ItemColumn.OwnedByTag ;
                            
			itemfieldsettings.Clear(id, "Owned By Tag");
			itemfieldsettings.CanView = false;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = false;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "User defined information associated with the item owner";
			itemfieldsettings.IsFreeText = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.AssignedToTag;

			itemfieldsettings.Clear(id, "Assigned To Tag");
			itemfieldsettings.CanView = false;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = false;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "User defined information associated with the assignee";
			itemfieldsettings.IsFreeText = true;
			count += AddColumnRows(id, itemfieldsettings);

			id = ItemColumn.ContactTag;

			itemfieldsettings.Clear(id, "Contact Tag");
			itemfieldsettings.CanView = false;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = false;
			itemfieldsettings.DefaultWidth = 120;
			itemfieldsettings.Category = ItemColumnCategory.People;
			itemfieldsettings.Description = "User defined information associated with the item contact";
			itemfieldsettings.IsFreeText = true;
			count += AddColumnRows(id, itemfieldsettings);

			// Read-only nullable time period with no units field, shown as read-only text.
			id = ItemColumn.OverdueBy ;
                        
			itemfieldsettings.Clear(id, "Overdue By");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.DefaultWidth = 60;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Number of days past the due date";
			itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsTimePeriod = true;
			itemfieldsettings.IsNullable = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Number;
			count += AddColumnRows(id, itemfieldsettings);
            
			// Last block; tree order is stored as read-only free text rather than as a number,
			// unlike DefaultOrder.
			id = ItemColumn.TreeOrder ;
                       
			itemfieldsettings.Clear(id, "Tree Order");
			itemfieldsettings.CanView = true;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.CanEdit = false;
			itemfieldsettings.DefaultWidth = 55;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			itemfieldsettings.Description = "Hierarchical tree order of the item";
			itemfieldsettings.IsFreeText = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
			count += AddColumnRows(id, itemfieldsettings);

			// The check runs only after every Add call has been made. A 104th block, for example,
			// would end with the message "Found 104 rows (should be 103)" even though 312 records
			// were passed to Add.
			if(count != 103) throw new System.Exception("Found " + count.ToString() + " rows (should be " + 103.ToString() + ")");
		}
		///<summary>Initializes an item column for actor id stamps or other columns that just need database column name set (and readonly data grid column type) and EditType</summary>
		private void ActorIDStampColumnOnly(ItemColumn id, TMItemFieldSettings itemfieldsettings)
		{
			// Clear gets no caption here. This helper sets only width, category, read-only and a
			// text column, and sets no CanView or CanFilter.
			itemfieldsettings.Clear(id);
			itemfieldsettings.DefaultWidth = 10;
			itemfieldsettings.Category = ItemColumnCategory.Misc;
			itemfieldsettings.ReadOnly = true;
			
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			itemfieldsettings.EditType = CellEditType.Text;
		}
		///<summary>Defines fields to assist with creation of item columns for date time fields (not short date)</summary>
		private void DateTimeColumnFields(ItemColumn id, TMItemFieldSettings itemfieldsettings, string BaseCustomHeaderText, string Description, bool cbReadOnly)
		{
			// Clears the shared settings and sets the caption, so any value a caller needs must be
			// set after this method returns.
			itemfieldsettings.Clear(id, BaseCustomHeaderText);
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.Category = ItemColumnCategory.DateTime;
			itemfieldsettings.Description = Description;
			// Dates are flagged as numbers and as nullable in addition to being dates.
			itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsDate = true;
			itemfieldsettings.IsNullable = true;

			itemfieldsettings.EditType = CellEditType.Date;

			// cbReadOnly chooses between a read-only text box and an editable DateTimePicker; only
			// the editable branch sets CanEdit.
			if(cbReadOnly==true)
			{
				itemfieldsettings.ReadOnly = true;
				itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			}
			else
			{
				itemfieldsettings.CanEdit = true;
				itemfieldsettings.ColumnType = ItemGridColumnType.DateTimePicker;
			}
		}
		///<summary>Defines fields to assist with creation of item columns for short date (date only) fields</summary>
		///<param name="id">column id</param>
		///<param name="itemfieldsettings">column settings</param>
		///<param name="BaseCustomHeaderText">base custom header text</param>
		///<param name="DisplayFieldID">id of displayed field content (ie for ID fields, the name of the person)</param>
		///<param name="Description">column id description</param>
		///<param name="cbReadOnly">read only flag</param>
		private void ShortDateTimeColumnFields(ItemColumn id, TMItemFieldSettings itemfieldsettings, string BaseCustomHeaderText, ItemColumn DisplayFieldID, string Description, bool cbReadOnly)
		{
			// Starts the same way as DateTimeColumnFields, but uses the ShortDate category and
			// ties the column to a full date-time column.
			itemfieldsettings.Clear(id, BaseCustomHeaderText);
			// The short date is displayed from, takes its origin from and takes its permission
			// from the same full date-time column; for ShortDateDue, all three become DateDue.
			itemfieldsettings.DisplayFieldID = DisplayFieldID;
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.Category = ItemColumnCategory.ShortDate;
			itemfieldsettings.Description = Description;
			itemfieldsettings.IsNumber = true;
			itemfieldsettings.IsDate = true;
			itemfieldsettings.IsNullable = true;
			itemfieldsettings.OriginFieldID = DisplayFieldID;
			itemfieldsettings.PermissionFieldID = itemfieldsettings.OriginFieldID;
		
			itemfieldsettings.EditType = CellEditType.Date;

			// Unlike DateTimeColumnFields, the editable branch sets only the DateTimePicker and
			// leaves CanEdit unset here.
			if(cbReadOnly==true)
			{
				itemfieldsettings.ReadOnly = true;
				itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
			}
			else
			{
				itemfieldsettings.ColumnType = ItemGridColumnType.DateTimePicker;
			}
		}
		///<summary>Defines fields to assist with creation of item columns for time units fields </summary>
		private void TimeColumnUnitFields(ItemColumn id, TMItemFieldSettings itemfieldsettings, string BaseCustomHeaderText, string Description)
		{
			// Units columns get a caption, width 75, filtering and the Time category. Callers add
			// the permission link and IsTimePeriodUnits after this returns.
			itemfieldsettings.Clear(id, BaseCustomHeaderText);
			itemfieldsettings.DefaultWidth = 75;
			itemfieldsettings.CanFilter = true;
			itemfieldsettings.Category = ItemColumnCategory.Time;
			itemfieldsettings.Description = Description;
			
			itemfieldsettings.EditType = CellEditType.Text;
			itemfieldsettings.ColumnType = ItemGridColumnType.DGReadOnlyTextBox;
		}
	}
}
