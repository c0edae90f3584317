/*
 * Holds one user's preferences and remembered view state as public fields whose defaults come from
 * field initializers, so a freshly constructed instance is fully populated without further setup.
 * Simple values cover default IDs and types, inheritance flags, filter and highlight options,
 * editing and printing choices, while grouped settings live in nested settings objects. Colours
 * are kept as ARGB integers, and every nested object is created per instance.
 */
using System;
using System.Drawing;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	#region UserSettings
	/// <summary>
	/// The Serializable attribute covers every field here, including the nested settings objects,
	/// so they are all part of the serialized form.
	/// </summary>
	[Serializable()]
	public class UserSettings
	{
		// default values
		public int				DefaultOwnedByID					= -1;
		/// <summary>
		/// The default ID and type fields start at -1, whereas the remembered selection IDs further
		/// down start at 0.
		/// </summary>
		public int				DefaultAssignedToID					= -1;
		public int				DefaultContactID					= -1;

		public int				DefaultItemType						= -1;
		public int				DefaultFolderType					= -1;
		public int				DefaultProjectType					= -1;
		public int				DefaultCalendarType					= -1;

		public int				DefaultStatusType					= -1;
		public int				CheckedStatusType					= -1;
		public int				DefaultContextType					= -1;
		public int				DefaultPriorityType					= -1;
		public int				DefaultImpactType					= -1;

		// who inherits what?
		public bool				InheritOwnedBy						= false;
		public bool				InheritAssignedTo					= false;
		public bool				InheritContact						= false;

		/// <summary>
		/// Nullable, so a fresh instance has no selected day range until one is assigned.
		/// </summary>
		public DateTime?		SelectedDayStart					= null;
		public DateTime?		SelectedDayEnd						= null;

		// previous state
		public int				SelectedPane						= 0;
		public int				SelectedContainerID					= 0;
		public int				SelectedContainerIDIndex			= 0;
		public int				SelectedItemID						= 0;
		public int				FilterEditor						= 0;

		public string			ExpandedFolders						= string.Empty;
		public string			ExpandedFilters						= string.Empty;
		public string			ExpandedProperties					= string.Empty;
		
		public string			SortBy								= string.Empty;
		public string			SortByTemplate						= string.Empty;

		public bool				FilterExcludeArchivedItems			= true;
		public bool				FilterExcludeDeletedItems			= true;

		public bool				HighlightPastEndItems				= false;
		public bool				HighlightOverdueItems				= true;
		/// <summary>
		/// Stored as the integer from Color.ToArgb, which Color.FromArgb turns back into a Color.
		/// For example, Color.Blue gives 0xFF0000FF, which is -16776961 as a signed int.
		/// </summary>
		public int				HighlightOverdueItemsColor			= Color.Blue.ToArgb();
		public int				HighlightPastEndItemsColor			= Color.Blue.ToArgb();
		public bool				HighlightHighestPriority			= true;
		public int				HighlightHighestPriorityColor		= Color.Red.ToArgb();
		public bool				HighlightClosedItems				= false;
		/// <summary>
		/// FromArgb with three components sets alpha to 255, so this grey is 0xFFC0C0C0, stored as
		/// -4144960.
		/// </summary>
		public int				HighlightClosedItemsColor			= Color.FromArgb(192,192,192).ToArgb();

		public bool				AutosizeSummary						= true;
		public bool				ShowItemColors						= true;
		public bool				DoubleClickInGridToOpenFolder		= true;
		public bool				DoubleClickInGridToEditItem			= true;
		public bool				DoubleClickInFolderViewToEditItem	= true;
		public bool				HighlightGridItemInFolderView		= true;
		public bool				ShowFoldersInGrid					= true;

		public bool				ShowCheckedItemsInGrid				= true;
		public bool				ShowCheckedItemsInCalendar			= true;
		public bool				ShowCheckedItemsInFolderView		= true;
		public bool				ShowItemsInFolderView				= false;
		
		public int				HomeItemType						= 0;
		public int				HomeItemID							= 0;

		public int				PrintFolderGridSummaryWidth			= 250;

		public bool				InterpretCommonDates				= true;
		public bool				InterpretCommonDatesWithTime		= true;
		/// <summary>
		/// The initial format is copied from Time.DefaultDateTimeFormat when the instance is
		/// constructed.
		/// </summary>
		public string			DateTimeFormat						= Time.DefaultDateTimeFormat;

		public bool				PasteTextWithoutFormatting			= false;
		public bool				EditTabKeyIndenting					= true;
		public int				TextIndent							= 20;
		public bool				PasteImageFilesAsImages				= true;
		public bool				PrintButtonPreviews					= false;
		public int				HorizontalRuleLength				= 200;

		public bool				IncludeLoginNameWithTimeStamp		= true;
		public bool				IncludeTimeComponentWithTimeStamp	= true;

		public bool				WarnOnCancel						= true;
		public bool				EscToCancel							= true;

		// Editing Container Details
		public bool				FolderEditing						= false;
		public bool				InlineEditing						= false;
		public bool				CalendarEditing						= false;
		public bool				PreviewEditing						= false;

		public bool				AutoSortOnNewInlineItem				= false;
		public bool				AutoSortOnItemShift					= false;

		// Print saved settings
		public string			PrintFilters						= string.Empty;
		public bool				PrintItemGridInLandscape			= true;
		public string			PrintHTMLPath						= string.Empty;

		/// <summary>
		/// Each nested settings object is created by its initializer, so every UserSettings
		/// instance gets its own objects and none starts out null.
		/// </summary>
		public EditTabSettings			EditTabs						= new EditTabSettings();
		public RuleSettings				Rules							= new RuleSettings();
		public ReminderSettings			Reminders						= new ReminderSettings();
		public QuickNotesSettings		QuickNotes						= new QuickNotesSettings();
		public UserEMailSettings		EMail							= new UserEMailSettings();
		public CalendarViewSettings		Calendar						= new CalendarViewSettings();

		/// <summary>
		/// Six separate FontAndColorSettings instances, one per view, so changing one view's font
		/// or colour leaves the others unchanged.
		/// </summary>
		public FontAndColorSettings		ContentFontAndColor				= new FontAndColorSettings();
		public FontAndColorSettings		FolderViewFontAndColor			= new FontAndColorSettings();
		public FontAndColorSettings		FilterViewFontAndColor			= new FontAndColorSettings();
		public FontAndColorSettings		ItemGridFontAndColor			= new FontAndColorSettings();
		public FontAndColorSettings		CalendarFontAndColor			= new FontAndColorSettings();
		public FontAndColorSettings		MonthViewFontAndColor			= new FontAndColorSettings();

		public MainButtonSettings		MainButtons						= new MainButtonSettings();
		public FolderViewButtonSettings	FolderViewButtons				= new FolderViewButtonSettings();
		public FilterViewButtonSettings	FilterViewButtons				= new FilterViewButtonSettings();
		public ItemGridButtonSettings	ItemGridButtons					= new ItemGridButtonSettings();
		public ItemPreviewButtonSettings ItemPreviewButtons				= new ItemPreviewButtonSettings();
		public CalendarViewButtonSettings CalendarViewButtons			= new CalendarViewButtonSettings();
		public MonthViewButtonSettings	MonthViewButtons				= new MonthViewButtonSettings();
	}
	#endregion
}
