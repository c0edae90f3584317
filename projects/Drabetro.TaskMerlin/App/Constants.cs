/*
 * Holds two sets of internal string constants: relative paths to HTML help topics, and key strings
 * for option pages. Both classes hold only const fields, so each value is fixed at compile time
 * and copied into the code that uses it. Neither class has state or methods to call.
 */
namespace Drabetro.TaskMerlin.App
{
	#region HelpPaths
	/// <summary>
	/// Contains help topic constants.
	/// </summary>
	internal class HelpPaths
	{
		#region Members

		//overview
		internal const string Login		= @"WebHelp\Using\login.htm";
		/// <summary>
		/// Each path is a verbatim string, so its backslashes stay literal directory separators
		/// rather than escape sequences. Every path in this class begins with the WebHelp folder
		/// and is relative, not rooted.
		/// </summary>
		internal const string DatabaseWizardHelp		= @"WebHelp\Using\database_wizard.htm";
		internal const string Database	= @"WebHelp\Using\database.htm";
		internal const string RDS		= @"WebHelp\Using\database_rds.htm";
		/// <summary>
		/// Unlike the Using topics, this path and the last three paths of this group sit directly
		/// in the WebHelp folder.
		/// </summary>
		internal const string MainScreenHelp		= @"WebHelp\mainscreen.htm";
		internal const string Options	= @"WebHelp\Using\Options.htm";
		internal const string TipOfTheDay = @"WebHelp\Using\tip_of_the_day.htm";
		internal const string GettingStartedHelp		= @"WebHelp\getting_started.htm";
		internal const string FaqsHelp		= @"WebHelp\faqs.htm";
		/// <summary>
		/// The comment headings only group the paths by topic; the grouping has no effect at run
		/// time.
		/// </summary>
		internal const string SupportHelp		= @"WebHelp\support.htm";

		//items
		internal const string EditItemHelp		= @"WebHelp\Using\edit_item.htm";
		/// <summary>
		/// Member names are not uniform, since some end in Help and some do not. Search by value as
		/// well as by name when tracing where a topic is opened.
		/// </summary>
		internal const string EditHyperlinkHelp		= @"WebHelp\Using\edit_hyperlink.htm";
		internal const string FindItemsHelp		= @"WebHelp\Using\find_items.htm";
		internal const string QuickNotes= @"WebHelp\Using\quick_notes.htm";

		//import/export
		internal const string ImportItems	= @"WebHelp\Using\import_items.htm";
		internal const string ExportItems	= @"WebHelp\Using\export_items.htm";

		//recurrence & repeat
		internal const string Recurrence= @"WebHelp\Using\item_recurrence.htm";
		/// <summary>
		/// Recurrence and Repeat point to two separate pages, so they stay distinct constants even
		/// though their topics are related.
		/// </summary>
		internal const string Repeat	= @"WebHelp\Using\item_repeat.htm";

		//email
		internal const string EMail		= @"WebHelp\Using\email.htm";
			//filter editor
		internal const string FilterEditor		= @"WebHelp\Using\edit_filter.htm";
		internal const string PrintFilterListsHelp		= @"WebHelp\Using\print_filter_lists.htm";
		internal const string FilterManageViewHelp			= @"WebHelp\Using\filter_manage_view.htm";
		internal const string FilterManageFullListHelp		= @"WebHelp\Using\filter_manage_full_list.htm";
		internal const string ManageSortingHelp		= @"WebHelp\Using\manage_sorting.htm";
		internal const string ManageColumnsHelp		= @"WebHelp\Using\manage_columns.htm";

		//users
		internal const string ManageUsers	= @"WebHelp\Using\manage_users.htm";
		internal const string EditUser		= @"WebHelp\Using\edit_user.htm";
		internal const string ManagePermissionsHelp			= @"WebHelp\Using\manage_permissions.htm";

		//replicate configuration
		internal const string ReplicateConfigurationHelp		= @"WebHelp\Using\replicate_configuration.htm";

		//types
		internal const string CustomTypeManageViewHelp		= @"WebHelp\Using\custom_type_manage_view.htm";
		internal const string CustomTypeManageFullListHelp		= @"WebHelp\Using\custom_type_manage_full_list.htm";
		internal const string CustomTypeEditHelp		= @"WebHelp\Using\custom_type_edit.htm";

		//manage images
		internal const string ManageImagesHelp = @"WebHelp\Using\manage_images.htm";

		//reminders
		internal const string ReminderCustomHelp	= @"WebHelp\Using\reminder_custom.htm";
		internal const string ReminderPopupHelp	= @"WebHelp\Using\reminder_popup.htm";

		//reference
		internal const string DateTimeFormatHelp = @"WebHelp\Reference\datetime_format.htm";
		/// <summary>
		/// The reference topics live in a Reference folder beside Using rather than under it.
		/// </summary>
		internal const string ItemFieldsHelp		= @"WebHelp\Reference\item_fields.htm";

		#endregion Members
	}
	#endregion HelpPaths

	#region OptionPageKeys
	/// <summary>
	/// Contains constants used for settings keys.
	/// </summary>
	internal class OptionPageKeys
	{
		#region Members

		/// <summary>
		/// Every key here is a page name prefixed with "Options". Changing a value changes the key
		/// itself, so any lookup that still uses the old string would no longer match it.
		/// </summary>
		internal const string TaskMerlinUserPage = "OptionsTaskMerlinUser";
		internal const string TMUserLoginPage = "OptionsTMUserLogin";
		internal const string ItemGridPage = "OptionsItemGrid";
		internal const string CalendarPage = "OptionsCalendar";
		internal const string FolderViewPage = "OptionsFolderView";
		internal const string DateTimePage = "OptionsDateTime";
		internal const string FontsAndColorsPage = "OptionsFontsAndColors";
		internal const string ItemEditorPage = "OptionsItemEditor";
		internal const string ItemTemplatePage = "OptionsItemTemplate";
		internal const string FiltersPage = "OptionsFilters";
		internal const string RulesPage= "OptionsRules";
		internal const string QuickNotesPage = "OptionsQuickNotes";
		internal const string RemindersPage		= "OptionsReminders";
		internal const string TMUserEMailPage = "OptionsTMUserEMail";
		internal const string TMUserMiscellaneousPage = "OptionsTMUserMiscellaneous";
		internal const string WindowsUserPage = "OptionsWindowsUser";
		internal const string StartUpPage = "OptionsStartUp";
		internal const string WinUserVisualPage = "OptionsWinUserVisual";
		internal const string WinUserMiscellaneousPage = "OptionsWinUserMiscellaneous";

		/// <summary>
		/// The keys from here on carry Database or DB in their values. This first member lacks the
		/// Page suffix the others carry, but its value follows the same prefix pattern.
		/// </summary>
		internal const string Database = "OptionsDatabase";
		internal const string ConnectionPage = "OptionsConnection";
		internal const string DBEMailPage = "OptionsDBEMail";
		internal const string DBOutlookPage = "OptionsDBOutlook";
		internal const string DBRecurrencePage = "OptionsDBRecurrence";
		internal const string DBFieldInputPage = "OptionsDBFieldInput";

		#endregion Members
	}
	#endregion OptionPageKeys
}
