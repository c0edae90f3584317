/*
 * Holds per-user preferences as a serializable set of public fields whose initial values come from
 * field initializers. Nested settings objects are created when the instance is constructed. Fields
 * without an initializer start at zero or false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Serializable plus public fields means every field is part of the stored form, so renaming or
    /// removing one changes what earlier saved data maps to.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        public int SelectedPane = 0;
        public int SelectedContainerID = 0;
        /// <summary>
        /// These have no initializer and so start at 0 or false, unlike the two selections above,
        /// which are set to 0 explicitly.
        /// </summary>
        public int SelectedDocumentID;
        public int FilterEditor;
        public bool ShowTasksInFolderView;
        public bool InterpretCommonDatesWithTime;
        public int HomeDocumentID;
        public bool PasteTextWithoutFormatting;
        public bool FolderEditing;
        public bool InlineEditing;
        public bool PreviewEditing;
        public bool AutoSortOnNewInlineDocument;
        public bool AutoSortOnDocumentShift;
        public int TimeDecimalPlaces;

        public int DefaultOwnedByID = 5;
        public int DefaultAssignedToID = 5;
        public int DefaultDocumentType = -1;
        public int DefaultFolderType = -1;
        public int DefaultStatusType = -1;
        public int CheckedStatusType = -1;
        public int DefaultContextType = -1;
        public int DefaultPriorityType = -1;
        public int DefaultImpactType = -1;

        /// <summary>
        /// These strings start empty rather than null.
        /// </summary>
        public string ExpandedFolders = String.Empty;
        public string ExpandedProperties = String.Empty;
        public string SortBy = String.Empty;
        public string SortByTemplate = String.Empty;
        public bool FilterExcludeArchivedDocuments = true;
        public bool FilterExcludeDeletedDocuments = true;

        public bool HighlightOverdueDocuments = true;
        /// <summary>
        /// Colors are stored as ARGB integers from Color.ToArgb; Color.FromArgb turns them back
        /// into colors.
        /// </summary>
        public int HighlightOverdueDocumentsColor = Color.Blue.ToArgb();
        public bool HighlightHighestPriority = true;
        public int HighlightHighestPriorityColor = Color.Red.ToArgb();
        public bool AutosizeSummary = true;
        public bool ShowDocumentColors = true;

        public bool DoubleClickInGridToOpenFolder = true;
        public bool DoubleClickInGridToEditDocument = true;
        public bool DoubleClickInFolderViewToEditDocument = true;
        public bool HighlightGridDocumentInFolderView = true;
        public bool ShowFoldersInGrid = true;
        public bool ShowCheckedDocumentsInGrid = true;

        public bool InterpretCommonDates = true;
        /// <summary>
        /// The default is the standard short-date pattern, so the shown date follows the current
        /// culture.
        /// </summary>
        public string DateFormat = Time.ShortDateFormat;

        public bool EditTabKeyIndenting = true;
        public int TextIndent = 20;

        public bool IncludeLoginNameWithTimeStamp = true;

        public bool WarnOnCancel = true;
        public bool EscToCancel = true;

        public string PrintFilters = string.Empty;

        /// <summary>
        /// Nested settings are created eagerly, so a freshly constructed instance has no null
        /// sub-settings.
        /// </summary>
        public EditTabSettings EditTabs = new EditTabSettings();

        public RuleSettings Rules = new RuleSettings();

        public float TimeIncrement = 1;

        public ReminderSettings Reminders = new ReminderSettings();

        public QuickNotesSettings QuickNotes = new QuickNotesSettings();

        public UserEMailSettings EMail = new UserEMailSettings();

        public FontAndColorSettings ContentFontAndColor = new FontAndColorSettings();
        public FontAndColorSettings FolderViewFontAndColor = new FontAndColorSettings();
        public FontAndColorSettings FilterViewFontAndColor = new FontAndColorSettings();
        public FontAndColorSettings TaskGridFontAndColor = new FontAndColorSettings();

    }
}
