/*
 * Builds, for one item component, a typed cell for each listed item-row column, plus three bool
 * cells that share the Flags field component. It exposes them as public fields and through a
 * lookup keyed by column. Static PropertyInfo handles for DBItemRow are resolved once, by name,
 * when the type is first used. The constructor pairs each handle with its field component and the
 * shared component to make an ItemCptCell. Each cell then reads and writes whatever row that
 * component currently holds. Cell maps a field component's ID back to its cell and returns it
 * untyped.
 */
using System;
using System.Reflection;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Every cell is created in the constructor, so a new instance already holds all of them and
	/// none is built on first access.
	/// </summary>
	public class ItemCptCells : DBCptCells
	{
		public ItemCpt Cpt { get { return (ItemCpt) _Cpt; } }

		/// <summary>
		/// The cell comes back as object, so callers cast it to the ItemCptCell&lt;T&gt; whose T
		/// matches the column. For example, Cell(fieldCpts.DateDue) is an
		/// ItemCptCell&lt;DateTime?&gt;, and casting it to ItemCptCell&lt;DateTime&gt; throws
		/// InvalidCastException because the generic types differ. A field component whose ID has no
		/// case in the switch makes the indexer throw.
		/// </summary>
		public object Cell( ItemFieldCpt fieldCpt ){ return this[ fieldCpt.ID ]; }
		
		/// <summary>
		/// Private and read-only; it returns the current field values, so if a public cell field
		/// were reassigned, this lookup would hand out the new object.
		/// </summary>
		private object this[ Columns.ItemColumn id ]
		{
			get
			{
				// The three Flags_ bool cells have no case here: looking up the Flags column
				// always yields the int Flags cell, so those bool cells are reachable only through
				// their fields.
				switch( id )
				{
					case Columns.ItemColumn.ItemID: return ItemID;
				case Columns.ItemColumn.AssignedToID: return AssignedToID;
				case Columns.ItemColumn.BackColor: return BackColor;
				case Columns.ItemColumn.ForeColor: return ForeColor;
				case Columns.ItemColumn.DisplayedBackColor: return DisplayedBackColor;
				case Columns.ItemColumn.DisplayedForeColor: return DisplayedForeColor;
				case Columns.ItemColumn.ChildBackColor: return ChildBackColor;
				case Columns.ItemColumn.ChildForeColor: return ChildForeColor;
				case Columns.ItemColumn.DateCreated: return DateCreated;
				case Columns.ItemColumn.DateModified: return DateModified;
				case Columns.ItemColumn.Content: return Content;
				case Columns.ItemColumn.ContentText: return ContentText;
				case Columns.ItemColumn.DateDue: return DateDue;
				case Columns.ItemColumn.DateEnd: return DateEnd;
				case Columns.ItemColumn.DateNotify: return DateNotify;
				case Columns.ItemColumn.DateStart: return DateStart;
				case Columns.ItemColumn.DateReminder: return DateReminder;
				case Columns.ItemColumn.DateRecurrence: return DateRecurrence;
				case Columns.ItemColumn.DateCompleted: return DateCompleted;
				case Columns.ItemColumn.DefaultOrder: return DefaultOrder;
				case Columns.ItemColumn.ItemTypeID: return ItemTypeID;
				case Columns.ItemColumn.Folder: return Folder;
				case Columns.ItemColumn.ImpactID: return ImpactID;
				case Columns.ItemColumn.ContextID: return ContextID;
				case Columns.ItemColumn.LinkedToItemID: return LinkedToItemID;
				case Columns.ItemColumn.OwnedByID: return OwnedByID;
				case Columns.ItemColumn.IsOwnerItem: return IsOwnerItem;
				case Columns.ItemColumn.OwnerItemSummary: return OwnerItemSummary;
				case Columns.ItemColumn.ParentItemID: return ParentItemID;
				case Columns.ItemColumn.PriorityID: return PriorityID;
				case Columns.ItemColumn.Progress: return Progress;
				case Columns.ItemColumn.StatusID: return StatusID;
				case Columns.ItemColumn.Summary: return Summary;
				case Columns.ItemColumn.Tag: return Tag;
				case Columns.ItemColumn.PlannedValue: return PlannedValue;
				case Columns.ItemColumn.ActualCost: return ActualCost;
				case Columns.ItemColumn.EarnedValue: return EarnedValue;
				case Columns.ItemColumn.TimeEstimated: return TimeEstimated;
				case Columns.ItemColumn.TimeEstimatedUnits: return TimeEstimatedUnits;
				case Columns.ItemColumn.TimeSpent: return TimeSpent;
				case Columns.ItemColumn.TimeSpentUnits: return TimeSpentUnits;
				case Columns.ItemColumn.TimeRemaining: return TimeRemaining;
				case Columns.ItemColumn.TimeRemainingUnits: return TimeRemainingUnits;
				case Columns.ItemColumn.Archived: return Archived;
				case Columns.ItemColumn.Deleted: return Deleted;
				case Columns.ItemColumn.ParentSummary: return ParentSummary;
				case Columns.ItemColumn.Status: return Status;
				case Columns.ItemColumn.Priority: return Priority;
				case Columns.ItemColumn.PriorityOrder: return PriorityOrder;
				case Columns.ItemColumn.Impact: return Impact;
				case Columns.ItemColumn.Context: return Context;
				case Columns.ItemColumn.OwnedBy: return OwnedBy;
				case Columns.ItemColumn.AssignedTo: return AssignedTo;
				case Columns.ItemColumn.ModifiedBy: return ModifiedBy;
				case Columns.ItemColumn.CreatedBy: return CreatedBy;
				case Columns.ItemColumn.ItemTypeName: return ItemTypeName;
				case Columns.ItemColumn.ItemTypeImageID: return ItemTypeImageID;
				case Columns.ItemColumn.Flags: return Flags;
				case Columns.ItemColumn.CreatedByID: return CreatedByID;
				case Columns.ItemColumn.ModifiedByID: return ModifiedByID;
				case Columns.ItemColumn.OwnerItemID: return OwnerItemID;
				case Columns.ItemColumn.Contact: return Contact;
				case Columns.ItemColumn.ContactID: return ContactID;
				case Columns.ItemColumn.TreeOrder: return TreeOrder;

				// Any ItemColumn value without a case lands here as a plain Exception naming the
				// enum member. For example, a member X gives "Invalid cell ID: X", or the number
				// itself if the value is not a named member.
				default: throw new Exception( "Invalid cell ID: " + id.ToString() );
				}
			}
		}

		/// <summary>
		/// Static field initializers run in textual order, so Type and BindingFlags must stay above
		/// the PropertyInfo fields. If they were moved below, Property would call GetProperty on a
		/// null Type, and the first use of the class would fail with TypeInitializationException.
		/// </summary>
		private static Type Type = typeof( DBItemRow );
		/// <summary>
		/// Only public instance properties match. Without BindingFlags.IgnoreCase the lookup is
		/// case-sensitive, so a name from Columns must match the DBItemRow property's spelling
		/// exactly.
		/// </summary>
		private static BindingFlags BindingFlags = ( BindingFlags.Public | BindingFlags.Instance );
		/// <summary>
		/// GetProperty returns null when no matching property exists, so a column name with no
		/// DBItemRow counterpart is not caught here. It surfaces only when the cell built from it
		/// first reads or writes, as a NullReferenceException on Info.
		/// </summary>
		private static PropertyInfo Property( Columns.ItemColumn id ){ return Type.GetProperty
			( Columns.ItemColumns.Name( id ), BindingFlags ); }

		/// <summary>
		/// These handles are static and shared by every ItemCptCells instance, so building cells
		/// for many items repeats no reflection lookup. The three Flags_ handles are looked up by
		/// literal property name instead of through Columns.ItemColumns.Name.
		/// </summary>
		private static PropertyInfo 
			PItemID = Property( Columns.ItemColumn.ItemID ),
			PAssignedToID = Property( Columns.ItemColumn.AssignedToID ),
			PBackColor = Property( Columns.ItemColumn.BackColor ),
			PForeColor = Property( Columns.ItemColumn.ForeColor ),
			PDisplayedBackColor = Property( Columns.ItemColumn.DisplayedBackColor ),
			PDisplayedForeColor = Property( Columns.ItemColumn.DisplayedForeColor ),
			PChildBackColor = Property( Columns.ItemColumn.ChildBackColor ),
			PChildForeColor = Property( Columns.ItemColumn.ChildForeColor ),
			PContent = Property( Columns.ItemColumn.Content ),
			PContentText = Property( Columns.ItemColumn.ContentText ),
			PDateCreated = Property( Columns.ItemColumn.DateCreated ),
			PDateModified = Property( Columns.ItemColumn.DateModified ),
			PDateDue = Property( Columns.ItemColumn.DateDue ),
			PDateEnd = Property( Columns.ItemColumn.DateEnd ),
			PDateNotify = Property( Columns.ItemColumn.DateNotify ),
			PDateStart = Property( Columns.ItemColumn.DateStart ),
			PDateReminder = Property( Columns.ItemColumn.DateReminder ),
			PDateRecurrence = Property( Columns.ItemColumn.DateRecurrence ),
			PDateCompleted = Property( Columns.ItemColumn.DateCompleted ),
			PDefaultOrder = Property( Columns.ItemColumn.DefaultOrder ),
			PItemTypeID = Property( Columns.ItemColumn.ItemTypeID ),
			PFolder = Property( Columns.ItemColumn.Folder ),
			PImpactID = Property( Columns.ItemColumn.ImpactID ),
			PContextID = Property( Columns.ItemColumn.ContextID ),
			PLinkedToItemID = Property( Columns.ItemColumn.LinkedToItemID ),
			POwnedByID = Property( Columns.ItemColumn.OwnedByID ),
			PIsOwnerItem = Property( Columns.ItemColumn.IsOwnerItem ),
			POwnerItemSummary = Property( Columns.ItemColumn.OwnerItemSummary ),
			PParentItemID = Property( Columns.ItemColumn.ParentItemID ),
			PPriorityID = Property( Columns.ItemColumn.PriorityID ),
			PProgress = Property( Columns.ItemColumn.Progress ),
			PStatusID = Property( Columns.ItemColumn.StatusID ),
			PSummary = Property( Columns.ItemColumn.Summary ),
			PTag = Property( Columns.ItemColumn.Tag ),
			PPlannedValue = Property( Columns.ItemColumn.PlannedValue ),
			PActualCost = Property( Columns.ItemColumn.ActualCost ),
			PEarnedValue = Property( Columns.ItemColumn.EarnedValue ),
			PTimeEstimated = Property( Columns.ItemColumn.TimeEstimated ),
			PTimeEstimatedUnits = Property( Columns.ItemColumn.TimeEstimatedUnits ),
			PTimeSpent = Property( Columns.ItemColumn.TimeSpent ),
			PTimeSpentUnits = Property( Columns.ItemColumn.TimeSpentUnits ),
			PTimeRemaining = Property( Columns.ItemColumn.TimeRemaining ),
			PTimeRemainingUnits = Property( Columns.ItemColumn.TimeRemainingUnits ),
			PArchived = Property( Columns.ItemColumn.Archived ),
			PDeleted = Property( Columns.ItemColumn.Deleted ),
			PParentSummary = Property( Columns.ItemColumn.ParentSummary ),
			PStatus = Property( Columns.ItemColumn.Status ),
			PPriority = Property( Columns.ItemColumn.Priority ),
			PPriorityOrder = Property( Columns.ItemColumn.PriorityOrder ),
			PImpact = Property( Columns.ItemColumn.Impact ),
			PContext = Property( Columns.ItemColumn.Context ),
			POwnedBy = Property( Columns.ItemColumn.OwnedBy ),
			PAssignedTo = Property( Columns.ItemColumn.AssignedTo ),
			PModifiedBy = Property( Columns.ItemColumn.ModifiedBy ),
			PCreatedBy = Property( Columns.ItemColumn.CreatedBy ),
			PItemTypeName = Property( Columns.ItemColumn.ItemTypeName ),
			PItemTypeImageID = Property( Columns.ItemColumn.ItemTypeImageID ),
			PFlags = Property( Columns.ItemColumn.Flags ),
			PFlags_SetColor = Type.GetProperty( "Flags_SetColor", BindingFlags ),
			PFlags_SetChildColor = Type.GetProperty( "Flags_SetChildColor", BindingFlags ),
			PFlags_Compressed = Type.GetProperty( "Flags_Compressed", BindingFlags ),
			PCreatedByID = Property( Columns.ItemColumn.CreatedByID ),
			PModifiedByID = Property( Columns.ItemColumn.ModifiedByID ),
			POwnerItemID = Property( Columns.ItemColumn.OwnerItemID ),
			PContact = Property( Columns.ItemColumn.Contact ),
			PContactID = Property( Columns.ItemColumn.ContactID ),
			PTreeOrder = Property( Columns.ItemColumn.TreeOrder );



		/// <summary>
		/// Every cell gets the same cpt that is passed to the base, so all cells work on the one
		/// row that cpt exposes through DBRow at the moment of each access. Each cell's generic
		/// argument must match the DBItemRow property type, because Value unboxes the GetValue
		/// result with a cast. For example, a boxed double 0.5 reads back as 0.5 through
		/// ItemCptCell&lt;double&gt;, but would throw InvalidCastException through
		/// ItemCptCell&lt;int&gt;.
		/// </summary>
		internal ItemCptCells( ItemFieldInvariantCpts fieldCpts, ItemCpt cpt )
			: base( fieldCpts, cpt )
		{
			ItemID = new ItemCptCell<int>( fieldCpts.ItemID, PItemID, cpt );
			AssignedToID = new ItemCptCell<int>( fieldCpts.AssignedToID, PAssignedToID, cpt );
			BackColor = new ItemCptCell<int>( fieldCpts.BackColor, PBackColor, cpt );
			ForeColor = new ItemCptCell<int>( fieldCpts.ForeColor, PForeColor, cpt );
			DisplayedBackColor = new ItemCptCell<int>( fieldCpts.DisplayedBackColor, PDisplayedBackColor, cpt );
			DisplayedForeColor = new ItemCptCell<int>( fieldCpts.DisplayedForeColor, PDisplayedForeColor, cpt );
			ChildBackColor = new ItemCptCell<int>( fieldCpts.ChildBackColor, PChildBackColor, cpt );
			ChildForeColor = new ItemCptCell<int>( fieldCpts.ChildForeColor, PChildForeColor, cpt );
			// String cells pass null through unchanged in both directions, since casting a null
			// reference to string succeeds.
			Content = new ItemCptCell<string>( fieldCpts.Content, PContent, cpt );
			ContentText = new ItemCptCell<string>( fieldCpts.ContentText, PContentText, cpt );
			// Unlike the dates below, these use non-nullable DateTime; unboxing null into DateTime
			// throws NullReferenceException, so these row properties must never yield null.
			DateCreated = new ItemCptCell<System.DateTime>( fieldCpts.DateCreated, PDateCreated, cpt );
			DateModified = new ItemCptCell<System.DateTime>( fieldCpts.DateModified, PDateModified, cpt );
			// GetValue on a DateTime? property returns null when there is no value and a boxed
			// DateTime otherwise. Both unbox to DateTime?, so reading an unset DateDue yields null
			// rather than throwing.
			DateDue = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateDue, PDateDue, cpt );
			DateEnd = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateEnd, PDateEnd, cpt );
			DateNotify = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateNotify, PDateNotify, cpt );
			DateStart = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateStart, PDateStart, cpt );
			DateReminder = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateReminder, PDateReminder, cpt );
			DateRecurrence = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateRecurrence, PDateRecurrence, cpt );
			DateCompleted = new ItemCptCell<System.Nullable<System.DateTime>>( fieldCpts.DateCompleted, PDateCompleted, cpt );
			DefaultOrder = new ItemCptCell<int>( fieldCpts.DefaultOrder, PDefaultOrder, cpt );
			ItemTypeID = new ItemCptCell<int>( fieldCpts.ItemTypeID, PItemTypeID, cpt );
			// Folder, IsOwnerItem, Archived and Deleted are bool cells. Writing them through Value
			// still passes the item field layer's writability check, while AdminValue skips it.
			Folder = new ItemCptCell<bool>( fieldCpts.Folder, PFolder, cpt );
			ImpactID = new ItemCptCell<int>( fieldCpts.ImpactID, PImpactID, cpt );
			ContextID = new ItemCptCell<int>( fieldCpts.ContextID, PContextID, cpt );
			LinkedToItemID = new ItemCptCell<int>( fieldCpts.LinkedToItemID, PLinkedToItemID, cpt );
			OwnedByID = new ItemCptCell<int>( fieldCpts.OwnedByID, POwnedByID, cpt );
			IsOwnerItem = new ItemCptCell<bool>( fieldCpts.IsOwnerItem, PIsOwnerItem, cpt );
			OwnerItemSummary = new ItemCptCell<string>( fieldCpts.OwnerItemSummary, POwnerItemSummary, cpt );
			ParentItemID = new ItemCptCell<int>( fieldCpts.ParentItemID, PParentItemID, cpt );
			PriorityID = new ItemCptCell<int>( fieldCpts.PriorityID, PPriorityID, cpt );
			// Progress is a plain double, while the cost and time figures below are double?, so
			// only the latter can read back as null.
			Progress = new ItemCptCell<double>( fieldCpts.Progress, PProgress, cpt );
			StatusID = new ItemCptCell<int>( fieldCpts.StatusID, PStatusID, cpt );
			Summary = new ItemCptCell<string>( fieldCpts.Summary, PSummary, cpt );
			Tag = new ItemCptCell<string>( fieldCpts.Tag, PTag, cpt );
			PlannedValue = new ItemCptCell<System.Nullable<double>>( fieldCpts.PlannedValue, PPlannedValue, cpt );
			ActualCost = new ItemCptCell<System.Nullable<double>>( fieldCpts.ActualCost, PActualCost, cpt );
			EarnedValue = new ItemCptCell<System.Nullable<double>>( fieldCpts.EarnedValue, PEarnedValue, cpt );
			TimeEstimated = new ItemCptCell<System.Nullable<double>>( fieldCpts.TimeEstimated, PTimeEstimated, cpt );
			// Each Units cell is a separate int? column beside its amount, such as TimeEstimated
			// and TimeEstimatedUnits. Setting one leaves the other untouched, so a caller changing
			// both needs two writes.
			TimeEstimatedUnits = new ItemCptCell<System.Nullable<int>>( fieldCpts.TimeEstimatedUnits, PTimeEstimatedUnits, cpt );
			TimeSpent = new ItemCptCell<System.Nullable<double>>( fieldCpts.TimeSpent, PTimeSpent, cpt );
			TimeSpentUnits = new ItemCptCell<System.Nullable<int>>( fieldCpts.TimeSpentUnits, PTimeSpentUnits, cpt );
			TimeRemaining = new ItemCptCell<System.Nullable<double>>( fieldCpts.TimeRemaining, PTimeRemaining, cpt );
			TimeRemainingUnits = new ItemCptCell<System.Nullable<int>>( fieldCpts.TimeRemainingUnits, PTimeRemainingUnits, cpt );
			Archived = new ItemCptCell<bool>( fieldCpts.Archived, PArchived, cpt );
			Deleted = new ItemCptCell<bool>( fieldCpts.Deleted, PDeleted, cpt );
			ParentSummary = new ItemCptCell<string>( fieldCpts.ParentSummary, PParentSummary, cpt );
			// The name strings such as Status, Priority and Impact are cells separate from their
			// int ID columns. Setting a name cell leaves the matching ID cell unchanged, and the
			// reverse also holds, because each cell writes only its own property.
			Status = new ItemCptCell<string>( fieldCpts.Status, PStatus, cpt );
			Priority = new ItemCptCell<string>( fieldCpts.Priority, PPriority, cpt );
			PriorityOrder = new ItemCptCell<int>( fieldCpts.PriorityOrder, PPriorityOrder, cpt );
			Impact = new ItemCptCell<string>( fieldCpts.Impact, PImpact, cpt );
			Context = new ItemCptCell<string>( fieldCpts.Context, PContext, cpt );
			OwnedBy = new ItemCptCell<string>( fieldCpts.OwnedBy, POwnedBy, cpt );
			AssignedTo = new ItemCptCell<string>( fieldCpts.AssignedTo, PAssignedTo, cpt );
			ModifiedBy = new ItemCptCell<string>( fieldCpts.ModifiedBy, PModifiedBy, cpt );
			CreatedBy = new ItemCptCell<string>( fieldCpts.CreatedBy, PCreatedBy, cpt );
			ItemTypeName = new ItemCptCell<string>( fieldCpts.ItemTypeName, PItemTypeName, cpt );
			ItemTypeImageID = new ItemCptCell<string>( fieldCpts.ItemTypeImageID, PItemTypeImageID, cpt );
			// Flags is the int column; the next three cells are bool cells over their own Flags_
			// properties on DBItemRow.
			Flags = new ItemCptCell<int>( fieldCpts.Flags, PFlags, cpt );
			// These three reuse fieldCpts.Flags as their field component. Their IsWritable and the
			// check in Value therefore follow the Flags field, and a refused write names the Flags
			// field in its exception message.
			Flags_SetColor = new ItemCptCell<bool>( fieldCpts.Flags, PFlags_SetColor, cpt );
			Flags_SetChildColor = new ItemCptCell<bool>( fieldCpts.Flags, PFlags_SetChildColor, cpt );
			Flags_Compressed = new ItemCptCell<bool>( fieldCpts.Flags, PFlags_Compressed, cpt );
			CreatedByID = new ItemCptCell<int>( fieldCpts.CreatedByID, PCreatedByID, cpt );
			ModifiedByID = new ItemCptCell<int>( fieldCpts.ModifiedByID, PModifiedByID, cpt );
			OwnerItemID = new ItemCptCell<int>( fieldCpts.OwnerItemID, POwnerItemID, cpt );
			Contact = new ItemCptCell<string>( fieldCpts.Contact, PContact, cpt );
			ContactID = new ItemCptCell<int>( fieldCpts.ContactID, PContactID, cpt );
			TreeOrder = new ItemCptCell<string>( fieldCpts.TreeOrder, PTreeOrder, cpt );
		}

	
		/// <summary>
		/// Public, mutable fields that are assigned only in the constructor. Each one is also the
		/// object the private indexer returns for its column, except the three Flags_ cells.
		/// </summary>
		public ItemCptCell<int> ItemID;
		public ItemCptCell<int> AssignedToID;
		public ItemCptCell<int> BackColor;
		public ItemCptCell<int> ForeColor;
		public ItemCptCell<int> DisplayedBackColor;
		public ItemCptCell<int> DisplayedForeColor;
		public ItemCptCell<int> ChildBackColor;
		public ItemCptCell<int> ChildForeColor;
		public ItemCptCell<string> Content;
		public ItemCptCell<string> ContentText;
		public ItemCptCell<System.DateTime> DateCreated;
		public ItemCptCell<System.DateTime> DateModified;
		public ItemCptCell<System.Nullable<System.DateTime>> DateDue;
		public ItemCptCell<System.Nullable<System.DateTime>> DateEnd;
		public ItemCptCell<System.Nullable<System.DateTime>> DateNotify;
		public ItemCptCell<System.Nullable<System.DateTime>> DateStart;
		public ItemCptCell<System.Nullable<System.DateTime>> DateReminder;
		public ItemCptCell<System.Nullable<System.DateTime>> DateRecurrence;
		public ItemCptCell<System.Nullable<System.DateTime>> DateCompleted;
		public ItemCptCell<int> DefaultOrder;
		public ItemCptCell<int> ItemTypeID;
		public ItemCptCell<bool> Folder;
		public ItemCptCell<int> ImpactID;
		public ItemCptCell<int> ContextID;
		public ItemCptCell<int> LinkedToItemID;
		public ItemCptCell<int> OwnedByID;
		public ItemCptCell<bool> IsOwnerItem;
		public ItemCptCell<string> OwnerItemSummary;
		public ItemCptCell<int> ParentItemID;
		public ItemCptCell<int> PriorityID;
		public ItemCptCell<double> Progress;
		public ItemCptCell<int> StatusID;
		public ItemCptCell<string> Summary;
		public ItemCptCell<string> Tag;
		public ItemCptCell<System.Nullable<double>> PlannedValue;
		public ItemCptCell<System.Nullable<double>> ActualCost;
		public ItemCptCell<System.Nullable<double>> EarnedValue;
		public ItemCptCell<System.Nullable<double>> TimeEstimated;
		public ItemCptCell<System.Nullable<int>> TimeEstimatedUnits;
		public ItemCptCell<System.Nullable<double>> TimeSpent;
		public ItemCptCell<System.Nullable<int>> TimeSpentUnits;
		public ItemCptCell<System.Nullable<double>> TimeRemaining;
		public ItemCptCell<System.Nullable<int>> TimeRemainingUnits;
		public ItemCptCell<bool> Archived;
		public ItemCptCell<bool> Deleted;
		public ItemCptCell<string> ParentSummary;
		public ItemCptCell<string> Status;
		public ItemCptCell<string> Priority;
		public ItemCptCell<int> PriorityOrder;
		public ItemCptCell<string> Impact;
		public ItemCptCell<string> Context;
		public ItemCptCell<string> OwnedBy;
		public ItemCptCell<string> AssignedTo;
		public ItemCptCell<string> ModifiedBy;
		public ItemCptCell<string> CreatedBy;
		public ItemCptCell<string> ItemTypeName;
		public ItemCptCell<string> ItemTypeImageID;
		public ItemCptCell<int> Flags;
		/// <summary>
		/// Read and written through PFlags_SetColor but tied to the Flags field component, like the
		/// two fields after it.
		/// </summary>
		public ItemCptCell<bool> Flags_SetColor;
		public ItemCptCell<bool> Flags_SetChildColor;
		public ItemCptCell<bool> Flags_Compressed;
		public ItemCptCell<int> CreatedByID;
		public ItemCptCell<int> ModifiedByID;
		public ItemCptCell<int> OwnerItemID;
		public ItemCptCell<string> Contact;
		public ItemCptCell<int> ContactID;
		public ItemCptCell<string> TreeOrder;
		}
}
