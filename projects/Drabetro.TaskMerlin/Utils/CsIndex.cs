using System;
using Drabetro.TaskMerlin.Images;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Defines how Ids and Names are displayed.
	/// </summary>
	public enum DisplayStyle
	{
		/// <summary>
		/// Zero is the default value, so an unset style reads as Default.
		/// </summary>
		Default,
		ID,
		Name,
		IDAndName
	}
}

namespace Drabetro.TaskMerlin.Columns
{
	/// <summary>
	/// Defines an item column identifier.
	/// </summary>
	public enum ItemColumn
	{
        /// <summary>
        /// No column.
        /// </summary>
        None = 0,

        /// <summary>
        /// The name of the item type.
        /// </summary>
        ItemTypeName = 1,

        /// <summary>
        /// The order number of the priority.
        /// </summary>
        PriorityOrder = 2,

        /// <summary>
        /// The item's summary.
        /// </summary>
        Summary = 3,

        /// <summary>
        /// The name of the status.
        /// </summary>
        Status = 4,

        /// <summary>
        /// The name of the actor of type person assigned to the item.
        /// </summary>
        AssignedTo = 5,

        /// <summary>
        /// The parent item's summary.
        /// </summary>
        ParentSummary = 6,

        /// <summary>
        /// The date the item is due in short text format.
        /// </summary>
        ShortDateDue = 7,

        /// <summary>
        /// The item's id.
        /// </summary>
        ItemID = 8,

        /// <summary>
        /// The parent item's id.
        /// </summary>
        ParentItemID = 9,

        /// <summary>
        /// The item's rich text content as plain text.
        /// </summary>
        ContentText = 10,

        /// <summary>
        /// The name of the item's folder.
        /// </summary>
        Folder = 11,

        /// <summary>
        /// The order number of the impact.
        /// </summary>
        ImpactOrder = 12,

        /// <summary>
        /// The progress made on the item.
        /// </summary>
        Progress = 13,

        /// <summary>
        /// True if the item is the item's owner to which other items are owned.
        /// </summary>
        IsOwnerItem = 14,

        /// <summary>
        /// The summary of the item's owner.
        /// </summary>
        OwnerItemSummary = 15,

        /// <summary>
        /// True if the item is a link to another item.
        /// </summary>
        Linked = 16,

        /// <summary>
        /// The id of the item of the link's target item.
        /// </summary>
        LinkedToItemID = 17,

        /// <summary>
        /// The summary of the link's target item.
        /// </summary>
        LinkedToSummary = 18,

        /// <summary>
        /// The status of the link's target item.
        /// </summary>
        LinkedToStatus = 19,

        /// <summary>
        /// The relative tree position of the item of all rows.
        /// </summary>
        DefaultOrder = 20,

        /// <summary>
        /// The name of the actor who created the item.
        /// </summary>
        CreatedBy = 21,

        /// <summary>
        /// The date the item was created in short text format.
        /// </summary>
        ShortDateCreated = 22,

        /// <summary>
        /// The name of the actor who modified the item most recently.
        /// </summary>
        ModifiedBy = 23,

        /// <summary>
        /// The date the item was modified most recently in short text format.
        /// </summary>
        ShortDateModified = 24,

        /// <summary>
        /// The date the item is starting in short text format.
        /// </summary>
        ShortDateStart = 25,

        /// <summary>
        /// The date the item is ending in short text format.
        /// </summary>
        ShortDateEnd = 26,

        /// <summary>
        /// The time estimated for future work on the item.
        /// </summary>
        TimeEstimated = 27,

        /// <summary>
        /// The time spent already on the item.
        /// </summary>
        TimeSpent = 28,

        /// <summary>
        /// The total time estimated for all work on the item.
        /// </summary>
        TimeRemaining = 29,

        /// <summary>
        /// True if the item is archived.
        /// </summary>
        Archived = 30,

        /// <summary>
        /// True if the item is tagged with the current user.
        /// </summary>
        Tag = 31,

        /// <summary>
        /// The name of the actor of type person owning the item.
        /// </summary>
        OwnedBy = 32,

        /// <summary>
        /// The date the item allows notification in short text format.
        /// </summary>
        ShortDateNotify = 33,

        /// <summary>
        /// True if the item is deleted.
        /// </summary>
        Deleted = 34,

        /// <summary>
        /// The sum of total times for all work on the item.
        /// </summary>
        TotalTime = 35,
        
        /// <summary>
        /// The foreground color of the item defined to TaskMerlin which may depend on conditions and rules of appearance.
        /// </summary>
        ForeColor = 36,
        
        /// <summary>
        /// The background color of the item defined to TaskMerlin which may depend on conditions and rules of appearance.
        /// </summary>
        BackColor = 37,
        
        /// <summary>
        /// The id of the owner item of the item.
        /// </summary>
        OwnerItemID = 38,

        /// <summary>
        /// The id of the actor to whom the item is assigned.
        /// </summary>
        AssignedToID = 39,

        /// <summary>
        /// The id of the actor who initially created the item.
        /// </summary>
        CreatedByID = 40,

        /// <summary>
        /// The id of the actor who modified the item most recently.
        /// </summary>
        ModifiedByID = 41,

        /// <summary>
        /// The id of the actor to whom the item is owned directly or indirectly.
        /// </summary>
        OwnedByID = 42,

        /// <summary>
        /// The date the item should start notifying in short text format.
        /// </summary>
        ShortDateReminder = 43,

        /// <summary>
        /// The id of the item's type.
        /// </summary>
        ItemTypeID = 44,

        /// <summary>
        /// The id of the item's status.
        /// </summary>
        StatusID = 45,

        /// <summary>
        /// The input of recurring date information in short text format.
        /// </summary>
        ShortDateRecurrence = 46,

        /// <summary>
        /// The date the item was completed in short text format.
        /// </summary>
        ShortDateCompleted = 47,

        /// <summary>
        /// The access rule for the item which can depend on conditions and rules of permissions.
        /// </summary>
        Access = 48,

        /// <summary>
        /// The id of the item's priority.
        /// </summary>
        PriorityID = 49,

        /// <summary>
        /// The id of the item's impact.
        /// </summary>
        ImpactID = 50,

        /// <summary>
        /// The timestamp of the day of item's creation used by the database system.
        /// </summary>
        DateCreated = 51,

        /// <summary>
        /// The timestamp of the day of item's modification used by the database system.
        /// </summary>
        DateModified = 52,

        /// <summary>
        /// The timestamp of the day of item's start date used by the database system.
        /// </summary>
        DateStart = 53,

        /// <summary>
        /// The timestamp of the day of item's end date used by the database system.
        /// </summary>
        DateEnd = 54,

        /// <summary>
        /// The timestamp of the day of item's due date used by the database system.
        /// </summary>
        DateDue = 55,

        /// <summary>
        /// The timestamp of the day of item's notification date used by the database system.
        /// </summary>
        DateNotify = 56,

        /// <summary>
        /// The timestamp of the day of item's notification date of next lead up notification used by the database system.
        /// </summary>
        DateReminder = 57,

        /// <summary>
        /// The timestamp of the day of input of item's recurring dates used by the database system.
        /// </summary>
        DateRecurrence = 58,

        /// <summary>
        /// The timestamp of the day of item's completion used by the database system.
        /// </summary>
        DateCompleted = 59,

        /// <summary>
        /// The displayed foreground color of the item which may depend on conditions and rules of permissions.
        /// </summary>
        DisplayedForeColor = 60,

        /// <summary>
        /// The displayed background color of the item which may depend on conditions and rules of permissions.
        /// </summary>
        DisplayedBackColor = 61,

        /// <summary>
        /// The name of the item's priority which may depend on conditions and rules of permissions.
        /// </summary>
        Priority = 62,

        /// <summary>
        /// The name of the item's impact which may depend on conditions and rules of permissions.
        /// </summary>
        Impact = 63,

        /// <summary>
        /// The id of the item's type's image.
        /// </summary>
        ItemTypeImageID = 64,

        /// <summary>
        /// The id of the item's status image.
        /// </summary>
        StatusImageID = 65,

        /// <summary>
        /// The id of the item's priority's image.
        /// </summary>
        PriorityImageID = 66,

        /// <summary>
        /// The id of the item's impact's image.
        /// </summary>
        ImpactImageID = 67,

        /// <summary>
        /// The id of the created by's actor's image.
        /// </summary>
        CreatedByImageID = 68,

        /// <summary>
        /// The id of the modified by's actor's image.
        /// </summary>
        ModifiedByImageID = 69,

        /// <summary>
        /// The id of the assigned to's actor's image.
        /// </summary>
        AssignedToImageID = 70,

        /// <summary>
        /// The id of the owned by's actor's image.
        /// </summary>
        OwnedByImageID = 71,

        /// <summary>
        /// The item's rich text content.
        /// </summary>
        Content = 72,

        /// <summary>
        /// The timestamp used by the database system.
        /// </summary>
        DateStamp = 73,

        /// <summary>
        /// The id of the actor used by the database system.
        /// </summary>
        ActorIDStamp = 74,

        /// <summary>
        /// Data to be saved in the item's database record.
        /// </summary>
        Data = 75,

        /// <summary>
        /// Flags defined in the db and saved in its table.
        /// </summary>
        Flags = 76,

        /// <summary>
        /// The foreground color of the item defined to TaskMerlin on all children of the item which may depend on conditions and rules of appearance.
        /// </summary>
        ChildForeColor = 77,

        /// <summary>
        /// The background color of the item defined to TaskMerlin on all children of the item which may depend on conditions and rules of appearance.
        /// </summary>
        ChildBackColor = 78,

        /// <summary>
        /// The time units table's time id whose time is saved as remaining time of the item.
        /// </summary>
        TimeRemainingUnits = 79,

        /// <summary>
        /// The time units table's time id whose time is saved as spent time of the item.
        /// </summary>
        TimeSpentUnits = 80,

        /// <summary>
        /// The time units table's time id whose time is saved as estimated time of the item.
        /// </summary>
        TimeEstimatedUnits = 81,

        /// <summary>
        /// The entire search that has been issued to find the item.
        /// </summary>
        Search = 82,

        /// <summary>
        /// The id of the context to which the item has been assigned.
        /// </summary>
        ContextID = 83,

        /// <summary>
        /// The context to which the item has been assigned.
        /// </summary>
        Context = 84,

        /// <summary>
        /// The id of the context's image.
        /// </summary>
        ContextImageID = 85,

        /// <summary>
        /// The date that has been set as current, in short text format.
        /// </summary>
        ShortDateCurrent = 86,

        /// <summary>
        /// The date/time that has been set as current, in DBMS's format.
        /// </summary>
        DateCurrent = 87,

        /// <summary>
        /// The name of the Windows user of the actor.
        /// </summary>
        LoginUser = 88,

        /// <summary>
        /// The ID of the Windows user of the actor.
        /// </summary>
        LoginUserID = 89,

        PlannedValue = 90,

        ActualCost = 91,

        EarnedValue = 92,

        TotalTimeUnits = 93,

        ComputerIDStamp = 94,

        Repeats = 95,

        ContactID = 96,

        Contact = 97,

        ContactImageID = 98,

        OwnedByTag = 99,

        AssignedToTag = 100,

        ContactTag = 101,

		/// <summary>
		/// True if the item is overdue, neither ended nor completed and past its due date
		/// </summary>
		OverdueBy = 102,

		/// <summary>
		/// Defines the order of a row based on data displayed in the time, benefit and value columns.
		/// </summary>
		TreeOrder = 103,

        //Parent columns
        Parent_None = 1000,
        /// <summary>
        /// Each parent member has no explicit value, so it takes Parent_None plus the base column's
        /// value, e.g. Parent_ItemTypeName is 1001 and Parent_TreeOrder is 1103. Inserting,
        /// removing or reordering a member here or in the base list breaks that pairing for every
        /// later member.
        /// </summary>
        Parent_ItemTypeName,
        Parent_PriorityOrder,
        Parent_Summary,
        Parent_Status,
        Parent_AssignedTo,
        Parent_ParentSummary,
        Parent_ShortDateDue,
        Parent_ItemID,
        Parent_ParentItemID,
        Parent_ContentText,
        Parent_Folder,
        Parent_ImpactOrder,
        Parent_Progress,
        Parent_IsOwnerItem,
        Parent_OwnerItemSummary,
        Parent_Linked,
        Parent_LinkedToItemID,
        Parent_LinkedToSummary,
        Parent_LinkedToStatus,
        Parent_DefaultOrder,
        Parent_CreatedBy,
        Parent_ShortDateCreated,
        Parent_ModifiedBy,
        Parent_ShortDateModified,
        Parent_ShortDateStart,
        Parent_ShortDateEnd,
        Parent_TimeEstimated,
        Parent_TimeSpent,
        Parent_TimeRemaining,
        Parent_Archived,
        Parent_Tag,
        Parent_OwnedBy,
        Parent_ShortDateNotify,
        Parent_Deleted,
        Parent_TotalTime,
        Parent_ForeColor,
        Parent_BackColor,
        Parent_OwnerItemID,
        Parent_AssignedToID,
        Parent_CreatedByID,
        Parent_ModifiedByID,
        Parent_OwnedByID,
        Parent_ShortDateReminder,
        Parent_ItemTypeID,
        Parent_StatusID,
        Parent_ShortDateRecurrence,
        Parent_ShortDateCompleted,
        Parent_Access,
        Parent_PriorityID,
        Parent_ImpactID,
        Parent_DateCreated,
        Parent_DateModified,
        Parent_DateStart,
        Parent_DateEnd,
        Parent_DateDue,
        Parent_DateNotify,
        Parent_DateReminder,
        Parent_DateRecurrence,
        Parent_DateCompleted,
        Parent_DisplayedForeColor,
        Parent_DisplayedBackColor,
        Parent_Priority,
        Parent_Impact,
        Parent_ItemTypeImageID,
        Parent_StatusImageID,
        Parent_PriorityImageID,
        Parent_ImpactImageID,
        Parent_CreatedByImageID,
        Parent_ModifiedByImageID,
        Parent_AssignedToImageID,
        Parent_OwnedByImageID,
        Parent_Content,
        Parent_DateStamp,
        Parent_ActorIDStamp,
        Parent_Data,
        Parent_Flags,
        Parent_ChildForeColor,
        Parent_ChildBackColor,
        Parent_TimeRemainingUnits,
        Parent_TimeSpentUnits,
        Parent_TimeEstimatedUnits,
        Parent_Search,
        Parent_ContextID,
        Parent_Context,
        Parent_ContextImageID,
        Parent_ShortDateCurrent,
        Parent_DateCurrent,
        Parent_LoginUser,
        Parent_LoginUserID,
        Parent_PlannedValue,
        Parent_ActualCost,
        Parent_EarnedValue,
        Parent_TotalTimeUnits,
        Parent_ComputerIDStamp,
        Parent_Repeats,
        Parent_ContactID,
        Parent_Contact,
        Parent_ContactImageID,
        Parent_OwnedByTag,
        Parent_AssignedToTag,
        Parent_ContactTag,
        /// <summary>
        /// Pairs with OverdueBy (102), giving 1102, even though the suffix differs.
        /// </summary>
        Parent_Overdue,
		/// <summary>
		/// Last parent member, 1103; a new base column needs a member appended after it, in the
		/// same order as in the base list.
		/// </summary>
		Parent_TreeOrder,

        //Owner Item columns
        Owner_None = 2000,
        /// <summary>
        /// Owner members follow the same rule from 2000: Owner_ItemTypeName is 2001 and
        /// Owner_TreeOrder is 2103.
        /// </summary>
        Owner_ItemTypeName,
        Owner_PriorityOrder,
        Owner_Summary,
        Owner_Status,
        Owner_AssignedTo,
        Owner_ParentSummary,
        Owner_ShortDateDue,
        Owner_ItemID,
        Owner_ParentItemID,
        Owner_ContentText,
        Owner_Folder,
        Owner_ImpactOrder,
        Owner_Progress,
        Owner_IsOwnerItem,
        Owner_OwnerItemSummary,
        Owner_Linked,
        Owner_LinkedToItemID,
        Owner_LinkedToSummary,
        Owner_LinkedToStatus,
        Owner_DefaultOrder,
        Owner_CreatedBy,
        Owner_ShortDateCreated,
        Owner_ModifiedBy,
        Owner_ShortDateModified,
        Owner_ShortDateStart,
        Owner_ShortDateEnd,
        Owner_TimeEstimated,
        Owner_TimeSpent,
        Owner_TimeRemaining,
        Owner_Archived,
        Owner_Tag,
        Owner_OwnedBy,
        Owner_ShortDateNotify,
        Owner_Deleted,
        Owner_TotalTime,
        Owner_ForeColor,
        Owner_BackColor,
        Owner_OwnerItemID,
        Owner_AssignedToID,
        Owner_CreatedByID,
        Owner_ModifiedByID,
        Owner_OwnedByID,
        Owner_ShortDateReminder,
        Owner_ItemTypeID,
        Owner_StatusID,
        Owner_ShortDateRecurrence,
        Owner_ShortDateCompleted,
        Owner_Access,
        Owner_PriorityID,
        Owner_ImpactID,
        Owner_DateCreated,
        Owner_DateModified,
        Owner_DateStart,
        Owner_DateEnd,
        Owner_DateDue,
        Owner_DateNotify,
        Owner_DateReminder,
        Owner_DateRecurrence,
        Owner_DateCompleted,
        Owner_DisplayedForeColor,
        Owner_DisplayedBackColor,
        Owner_Priority,
        Owner_Impact,
        Owner_ItemTypeImageID,
        Owner_StatusImageID,
        Owner_PriorityImageID,
        Owner_ImpactImageID,
        Owner_CreatedByImageID,
        Owner_ModifiedByImageID,
        Owner_AssignedToImageID,
        Owner_OwnedByImageID,
        Owner_Content,
        Owner_DateStamp,
        Owner_ActorIDStamp,
        Owner_Data,
        Owner_Flags,
        Owner_ChildForeColor,
        Owner_ChildBackColor,
        Owner_TimeRemainingUnits,
        Owner_TimeSpentUnits,
        Owner_TimeEstimatedUnits,
        Owner_Search,
        Owner_ContextID,
        Owner_Context,
        Owner_ContextImageID,
        Owner_ShortDateCurrent,
        Owner_DateCurrent,
        Owner_LoginUser,
        Owner_LoginUserID,
        Owner_PlannedValue,
        Owner_ActualCost,
        Owner_EarnedValue,
        Owner_TotalTimeUnits,
        Owner_ComputerIDStamp,
        Owner_Repeats,
        Owner_ContactID,
        Owner_Contact,
        Owner_ContactImageID,
        Owner_OwnedByTag,
        Owner_AssignedToTag,
        Owner_ContactTag,
        /// <summary>
        /// Pairs with OverdueBy, giving 2102.
        /// </summary>
        Owner_Overdue,
        /// <summary>
        /// Last owner member, 2103; a new base column needs a member appended after it as well.
        /// </summary>
        Owner_TreeOrder
	}

	/// <summary>
	/// Defines an item column category.
	/// </summary>
	public enum ItemColumnCategory
	{
		/// <summary>
		/// Zero is the default value of an unset category.
		/// </summary>
		None = 0,
		Item,
		ItemID,
		Attribute,
		AttributeID,
		People,
		PeopleID,
		Link,
		LinkID,
		Owner,
		OwnerID,
		ShortDate,
		DateTime,
		Time,
		Value,
		Misc
	}

	/// <summary>
	/// Defines the mode of item for which the column to be displayed.
	/// </summary>
	public enum ItemColumnMode
	{
		/// <summary>
		/// Zero, so default(ItemColumnMode) means no mode rather than Self.
		/// </summary>
		None = 0,
		/// <summary>
		/// Self, Parent and OwnerItem are 1, 2 and 3. They match the three column blocks, which
		/// start at 0, 1000 and 2000.
		/// </summary>
		Self,
		Parent,
		OwnerItem
	}

	/// <summary>
	/// Defines the ItemColumn base enum meta information.
	/// </summary>
	public enum Meta
	{
		/// <summary>
		/// Equals the highest base column value (TreeOrder, 103). It has to be raised when a base
		/// column is appended, or code relying on it misses the new column.
		/// </summary>
		BaseItemColumns = 103,
		/// <summary>
		/// Base columns must stay below 1000 so they never overlap the parent block.
		/// </summary>
		ReservedItemColumns = 1000,
		/// <summary>
		/// A parent column equals FirstParentColumn plus the base value, e.g. 1000 + 4 (Status)
		/// gives 1004, Parent_Status.
		/// </summary>
		FirstParentColumn = 1000,
		/// <summary>
		/// An owner column equals FirstOwnerColumn plus the base value, e.g. 2000 + 4 gives 2004,
		/// Owner_Status; the 1000-wide blocks leave room for base columns up to 999.
		/// </summary>
		FirstOwnerColumn = 2000,
	}
}

namespace Drabetro.TaskMerlin.Computers
{
	/// <summary>
	/// Computers used with their time server for time stamps.
	/// </summary>
	public enum Computer
	{
		/// <summary>
		/// There is no zero member, so default(Computer) is 0, which matches no name here.
		/// </summary>
		Default = 1
	}
}

namespace Drabetro.TaskMerlin.DBEvent
{
	/// <summary>
	/// Defines an Event's type.
	/// </summary>
	public enum EventType
	{
		/// <summary>
		/// Zero is the default value, so an unset event type reads as None.
		/// </summary>
		None = 0,
		/// <summary>
		/// Value 1.
		/// </summary>
		Reminder
	}
}

namespace Drabetro.TaskMerlin.DBFilter
{
	/// <summary>
	/// Defines the various types of editors of filters.
	/// </summary>
	public enum EditorType
	{
		/// <summary>
		/// Wizard is 0, so an unset EditorType reads as Wizard; there is no None member.
		/// </summary>
		Wizard,
		Design,
		Query,
		Search,
		Folder,
		CurrentReminders,
		Permissions,
		AllReminders,
		Calendar
	}
}

namespace Drabetro.TaskMerlin.Images
{
	/// <summary>
	/// Defines simple image indices that need not follow TaskMerlin's image library.
	/// </summary>
	public enum ImageView
	{
		/// <summary>
		/// Zero is the default value; these indices are independent of Library.
		/// </summary>
		None = 0,
		ItemType,
		ContextType,
		StatusType,
		PriorityType,
		ImpactType,
		Actor,
		Filter
	}
}

namespace Drabetro.TaskMerlin.Images.Index
{
	/// <summary>
	/// Defines TaskMerlin's image library's standardized indices of used images.
	/// </summary>
	public enum Library
	{
		/// <summary>
		/// Explicit values keep each image pinned to its index even if members are reordered or
		/// inserted.
		/// </summary>
		Blank = 0,
		VisualBlank = 1,
		Category = 2,
		Separator = 3,
		Application = 4,
		Smiley = 5,
		Aristotle = 6,
		PalmTree = 7,
		Sun = 8,
		Snowflake = 9,
		SoccerBall = 10,
		Fractal = 11,
		Tree = 12,
		Moon = 13,
		Cherry = 14,
		Snowman = 15,
		Car = 16,
		Knight = 17,
		Penguin = 18,
		Alien = 19,
		Parthenon = 20,
		Diamond = 21,
		Guitar = 22,
		Palette = 23,
		Die = 24,
		Person1 = 25,
		Person2 = 26,
		Person3 = 27,
		Person4 = 28,
		Person5 = 29,
		Person6 = 30,
		Person7 = 31,
		Person8 = 32,
		Person9 = 33,
		Person10 = 34,
		Person11 = 35,
		Person12 = 36,
		Person13 = 37,
		Person14 = 38,
		Person15 = 39,
		Person16 = 40,
		Person17 = 41,
		Person18 = 42,
		Person19 = 43,
		Person20 = 44,
		Apple = 45,
		Church = 46,
		Cocktail = 47,
		Molecule = 48,
		Dictionary = 49,
		CheckeredFlag = 50,
		Goblet = 51,
		Headphones = 52,
		PowerDrill = 53,
		Radio = 54,
		TennisBall = 55,
		Yinyang = 56,
		Television = 57,
		Gear = 58,
		FolderOpen = 59,
		GenericFilter = 60,
		CheckBlack = 61,
		IDCard = 62,
		Owner = 63,
		Key = 64,
		PermissionsFilter = 65,
		Link = 66,
		RedSquareWarning = 67,
		RedSquareInformation = 68,
		People = 69,
		Search = 70,
		Male = 71,
		Female = 72,
		Reminders = 73,
		Inbox = 74,
		Desktop = 75,
		ProjectsFolder = 76,
		RecyclingBin = 77,
		FilingCabinet = 78,
		FileFolder = 79,
		Project = 80,
		Task = 81,
		Pencil = 82,
		InformationQuote = 83,
		QuestionMark = 84,
		LightBulb = 85,
		Development = 86,
		GreenBug = 87,
		GreenPlus = 88,
		Cogs = 89,
		WhiteEnvelope = 90,
		Calendar12 = 91,
		ColoredList = 92,
		Silhouette = 93,
		ColoredBlocks = 94,
		ShoppingTrolley = 95,
		YellowTag = 96,
		BlueMan = 97,
		Flasks = 98,
		Beaker = 99,
		OpenBook = 100,
		RedBook = 101,
		MagnifiedBook = 102,
		DraftsMan = 103,
		Clock = 104,
		Megaphone = 105,
		BarGraphSheet = 106,
		BarGraph = 107,
		StarOrange = 108,
		QuoteBubble = 109,
		PenAndPaper = 110,
		Form = 111,
		CashRegister = 112,
		Telephone = 113,
		PC = 114,
		OrangeEMail = 115,
		Lightning = 116,
		MultipleSheets = 117,
		RedSquareError = 118,
		TicketBlue = 119,
		TicketGray = 120,
		TicketGreen = 121,
		TicketOrange = 122,
		TicketPink = 123,
		TicketPurple = 124,
		TicketRed = 125,
		TicketYellow = 126,
		Hourglass = 127,
		Plain = 128,
		TickOrange = 129,
		TickRed = 130,
		CheckGreenCircle = 131,
		CheckCircle = 132,
		Hand = 133,
		RedArrow = 134,
		ClockSmall = 135,
		RedCross = 136,
		Scroll = 137,
		World = 138,
		Box = 139,
		LineGraph = 140,
		Ledger = 141,
		BeakerSmall = 142,
		DigitalTimer = 143,
		Warning = 144,
		MagnifyingGlass = 145,
		Objects = 146,
		Schema = 147,
		Ruler = 148,
		Cog = 149,
		LargeQuestionMark = 150,
		GreenQuestionMark = 151,
		BlueQuestionMark = 152,
		PurpleQuestionMark = 153,
		OrangeQuestionMark = 154,
		RedQuestionMark = 155,
		DotBlue = 156,
		DotGray = 157,
		DotGreen = 158,
		DotOrange = 159,
		DotPink = 160,
		DotPurple = 161,
		DotRed = 162,
		DotYellow = 163,
		Gauge = 164,
		Highest = 165,
		High = 166,
		Medium = 167,
		Low = 168,
		Lowest = 169,
		Weight = 170,
		Trivial = 171,
		Minor = 172,
		Major = 173,
		Critical = 174,
		Moderate = 175,
		Extreme = 176,
		MobilePhone = 177,
		Computer = 178,
		Online = 179,
		Home = 180,
		Office = 181,
		Number0 = 182,
		Number1 = 183,
		Number2 = 184,
		Number3 = 185,
		Number4 = 186,
		Number5 = 187,
		Number6 = 188,
		Number7 = 189,
		Number8 = 190,
		Number9 = 191,
		Number10 = 192,
		StarBlue = 193,
		StarGray = 194,
		StarGreen = 195,
		StarPink = 196,
		StarPurple = 197,
		StarRed = 198,
		StarYellow = 199,
		Feet = 200,
		Signpost = 201,
		Thought = 202,
		Target = 203,
		Board = 204,
		Printer = 205,
		Thread = 206,
		Webcam = 207,
		Wrench = 208,
		Barcode = 209,
		Calculator = 210,
		CD = 211,
		Certificate = 212,
		Earth = 213,
		HardDisk = 214,
		Heart = 215,
		Movie = 216,
		Outbox = 217,
		Windows = 218,
		Diary = 219,
		List = 220,
		Money = 221,
		Calendar1 = 222,
		Calendar7 = 223,
		Calendar31 = 224,
		Calendar52 = 225,
		Recur = 226,
		Repeat = 227,
		TickGreen = 228,
		TickBlue = 229,
		CheckedBox = 230,
		CheckGreen = 231,
		CheckBlue = 232,

		/// <summary>
		/// The aliases below reuse existing indices: GenericItemType is 119, GenericStatusType 156,
		/// DeletedImage 68 and BrokenImage 118.
		/// </summary>
		GenericItemType = TicketBlue,
		GenericStatusType = DotBlue,
		DeletedImage = RedSquareInformation,
		BrokenImage = RedSquareError,
		/// <summary>
		/// Built-in indices end at 232 and 233 to 299 are unnamed, so custom image numbers start at
		/// 300 and stay clear of new built-in images added below that.
		/// </summary>
		FirstCustomImage = 300
	}

	/// <summary>
	/// Indices 0 to 4 match Library's Blank, VisualBlank, Category, Separator and Application.
	/// </summary>
	enum SpacerImage
	{
		Blank = 0,
		VisualBlank,
		Category,
		Separator,
		Application
	}

	enum AvatarImage
	{
		/// <summary>
		/// This numbering is separate from Library's only in name; with None at 4, each avatar
		/// lands on its Library value, e.g. Smiley 5, Person1 25, Gear 58, so a cast to Library
		/// keeps the same image.
		/// </summary>
		None = 4,
		Smiley,
		Aristotle,
		PalmTree,
		Sun,
		Snowflake,
		SoccerBall,
		Fractal,
		Tree,
		Moon,
		Cherry,
		Snowman,
		Car,
		Knight,
		Penguin,
		Alien,
		Parthenon,
		Diamond,
		Guitar,
		Palette,
		Die,
		Person1,
		Person2,
		Person3,
		Person4,
		Person5,
		Person6,
		Person7,
		Person8,
		Person9,
		Person10,
		Person11,
		Person12,
		Person13,
		Person14,
		Person15,
		Person16,
		Person17,
		Person18,
		Person19,
		Person20,
		Apple,
		Church,
		Cocktail,
		Molecule,
		Dictionary,
		CheckeredFlag,
		Goblet,
		Headphones,
		PowerDrill,
		Radio,
		TennisBall,
		Yinyang,
		Television,
		Gear
	}

	enum ItemTypeImage
	{
		/// <summary>
		/// None at 4 gives Desktop 5, while Library.Desktop is 75, so a direct cast between this
		/// enum and Library picks a different image. Person, at 48, has no Library member between
		/// MultipleSheets and TicketBlue.
		/// </summary>
		None = 4,
		Desktop,
		ProjectsFolder,
		RecyclingBin,
		FilingCabinet,
		FileFolder,
		Project,
		TaskIcon,
		Pencil,
		InformationQuote,
		QuestionMark,
		LightBulb,
		Development,
		GreenBug,
		GreenPlus,
		Cogs,
		WhiteEnvelope,
		Calendar,
		ColoredList,
		Silhouette,
		ColoredBlocks,
		ShoppingTrolley,
		YellowTag,
		BlueMan,
		Flasks,
		Beaker,
		OpenBook,
		RedBook,
		MagnifiedBook,
		DraftsMan,
		Clock,
		Megaphone,
		BarGraphSheet,
		BarGraph,
		StarOrange,
		QuoteBubble,
		PenAndPaper,
		Form,
		CashRegister,
		Telephone,
		PC,
		OrangeEMail,
		Lightning,
		MultipleSheets,
		Person,
		TicketBlue,
		TicketGray,
		TicketGreen,
		TicketOrange,
		TicketPink,
		TicketPurple,
		TicketRed,
		TicketYellow,
		/// <summary>
		/// Same value as TicketBlue (49 here); with two names on one value, ToString and
		/// Enum.GetName are not guaranteed to return either particular name.
		/// </summary>
		GenericItemType = TicketBlue
	}

	enum ActionImage
	{
		/// <summary>
		/// Plain is 5 here but 128 in Library, so these values cannot be cast to Library directly.
		/// </summary>
		None = 4,
		Plain,
		TickOrange,
		TickRed,
		CheckGreenCircle,
		CheckCircle,
		Hand,
		RedArrow,
		Clock,
		RedCross,
		Scroll,
		World,
		Box,
		LineGraph,
		Ledger,
		Beaker,
		DigitalTimer,
		Warning,
		MagnifyingGlass,
		Objects,
		Schema,
		Ruler,
		Cog,
		LargeQuestionMark,
		GreenQuestionMark,
		BlueQuestionMark,
		PurpleQuestionMark,
		OrangeQuestionMark,
		RedQuestionMark,
		DotBlue,
		DotGray,
		DotGreen,
		DotOrange,
		DotPink,
		DotPurple,
		DotRed,
		DotYellow,
		/// <summary>
		/// Shares DotBlue's value, so parsing either name gives the same member, and ToString may
		/// return either name.
		/// </summary>
		DotBlueAlias = DotBlue
	}

	enum SeverityImage
	{
		/// <summary>
		/// Trivial is 5 here but 171 in Library; a direct cast gives a different image.
		/// </summary>
		None = 4,
		Trivial,
		Minor,
		Major,
		Critical,
		Moderate,
		Extreme
	}

	enum LocationImage
	{
		/// <summary>
		/// Computer is 5 here but 178 in Library; a direct cast gives a different image.
		/// </summary>
		None = 4,
		Computer,
		Online,
		Home,
		Office
	}

	public enum LegacyFilter
	{
		/// <summary>
		/// GenericFilter is 5 here but 60 in Library; a direct cast gives a different image.
		/// </summary>
		None = 4,
		GenericFilter,
		Information,
		Project,
		Task,
		CompletedTask,
		Clock,
		Link,
		HighPriority,
		Development,
		People,
		Search,
		Male,
		Female,
		Reminders
	}

	enum PriorityLevelImage
	{
		/// <summary>
		/// Highest is 5 here but 165 in Library; a direct cast gives a different image.
		/// </summary>
		None = 4,
		Highest,
		High,
		Medium,
		Low,
		Lowest
	}

	/// <summary>
	/// Defines the notification message types
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// Zero is the default value, so an unset message type reads as None.
		/// </summary>
		None = 0,
		Information,
		Warning,
		Critical,
		Question,
		Retrieve,
		RefreshGreen,
		RefreshRed
	}
}
