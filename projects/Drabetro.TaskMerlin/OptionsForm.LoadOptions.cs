/*
 * Fills the options dialog's controls from stored settings when it opens. It reads the
 * machine-level configuration first, then the per-database settings in DBSettings, then the
 * current user's settings in ActorSettings, and finally the panes for the given OptionContext. The
 * database and user blocks run only when their settings object is not null, so either group can
 * stay at the designer defaults. Several change handlers are called directly after their values
 * are set, so that dependent controls match what was loaded. Any exception during loading is
 * reported through DBLayers.MsgHandler and the dialog is closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Web;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using Drabetro.Riverview;
using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin
{
    internal partial class OptionsForm : KryptonForm
    {

        /// <summary>
        /// Reads each stored option into its control in a fixed order and ends with LoadPanes. The
        /// whole body sits in one try block, so a failure at any step ends in the catch at the
        /// bottom, which warns and closes the form. One such failure is assigning a NumericUpDown a
        /// value outside its Minimum and Maximum, which throws ArgumentOutOfRangeException.
        /// </summary>
        private void LoadOptions(OptionContext optionContext)
        {
            try
            {
                // The registry handler and the configuration handler must both be initialized
                // before options can be read; if either is not, the form is closed.
                if (!Options.TMRegHandler.IsInitialized ||
                     !Options.TMConfigHandler.IsInitialized)
                {
                    Close();
                }

                // Loads the configuration XML before any TMConfig value below is read.
                Options.TMConfigHandler.XmlFile.Load();

                // The stored startup database path is wrapped in App.DatabasePathText and shown
                // through that object's ToString.
                txtStartupDB.Text = (new App.DatabasePathText(Options.TMConfig.StartupDatabase)).ToString();

                // The login checkbox follows the run key, not a configuration value. Any non-empty
                // value checks it, and an empty value leaves the checkbox at its designer default.
                string runKeyValue = App.StartupSettings.GetRunKeyValue();
                if (runKeyValue != string.Empty)
                {
                    chkStartOnLogin.Checked = true;
                }

                chkTray.Checked = Options.TMConfig.ShowInStatusArea;

                // The hot key lists receive the stored modifier and key before the enable state is
                // applied on the next lines.
                LoadHotKeyComboBoxes(Options.TMConfig.GlobalHotKeyModifier, Options.TMConfig.GlobalHotKey);

                chkHotKey.Checked = Options.TMConfig.UseGlobalHotKey;
                // The handler is called directly because a CheckBox raises CheckedChanged only
                // when Checked actually changes. If the stored value equals the designer default,
                // no event fires, and the dependent controls would not follow the loaded state.
                chkHotKey_CheckedChanged(this, null);


                chkRDS.Checked = Options.TMConfig.RDSSupported;
                chkVisualStyles.Checked = Options.TMConfig.AllowVisualStyles;
                // The theme names must be in the list before SelectedIndex is assigned, because
                // any index other than -1 throws on an empty list. RenderStyle is a position in
                // that list: 0 selects "Default Theme" and 8 selects "System".
                LoadRenderingStyles();
                cbRender.SelectedIndex = Options.TMConfig.RenderStyle;
                chkFormChrome.Checked = Options.TMConfig.AllowFormChrome;

                // The startup action is chosen by priority. The database wizard wins when enabled,
                // then opening the startup database, and otherwise the last database. Exactly one
                // of the three radio buttons ends up checked.
                if (Options.General.ShowDatabaseWizard)
                {
                    rbShowDBWizard.Checked = true;
                }
                else if (Options.General.OpenStartupDatabase)
                {
                    rbOpenStartupDB.Checked = true;
                }
                else
                {
                    rbOpenLastDB.Checked = true;
                }

                // The font name and size lists are filled here, before the user settings block
                // further down sets up fonts and colors.
                Utils.Control.PopulateWithFonts(cbFontName);
                Utils.Control.PopulateWithFontSizes(cbFontSize);

                txtDBDesc.Text                              = DBLayers.Database.Tables.Information.Description;
                // The flag is cleared after the text is assigned, so the loaded description starts
                // out marked as unchanged, whatever the assignment itself triggered.
                DBDescChanged                               = false;

                // The web locking value is read only when the per-database configuration handler
                // is initialized. Without web access in the licensed edition, the value is still
                // shown, but both the multi-user group and the checkbox are disabled.
                if (Options.TMDBConfigHandler.IsInitialized)
                {
                    chkWebLockingEnabled.Checked            = Options.TMDBConfig.WebLocking.Enabled;

                    if (!App.LicenseChecker.IsEditionWebAccessAvailable)
                    {
                        grpMultiUser.Enabled                = false;
                        chkWebLockingEnabled.Enabled        = false;
                    }
                }

                if (DBSettings != null)
                {
                    // Everything in this block comes from the per-database settings and is skipped
                    // entirely when DBSettings is null.
                    chkAutoRefresh.Checked                  = DBSettings.AutoRefresh.Enabled;
                    udAutoRefresh.Value                     = DBSettings.AutoRefresh.Interval;
                    // Called after both auto-refresh values are set, for the same reason as the
                    // hot key handler call above.
                    chkAutoRefresh_CheckedChanged(this, EventArgs.Empty);

                    // The edition check is repeated here, so the multi-user group is disabled even
                    // when the database configuration handler above was not initialized.
                    if (!App.LicenseChecker.IsEditionWebAccessAvailable)
                    {
                        grpMultiUser.Enabled                = false;
                        chkAutoRefresh.Enabled              = false;
                        udAutoRefresh.Enabled               = false;
                        lblAutoRefresh.Enabled              = false;
                    }

                    txtEMailSubject.Text                    = DBSettings.EMail.DefaultSubject;
                    rtxtEMailMessage.Text                   = DBSettings.EMail.DefaultMessage;
                    chkEMailOwn.Checked                     = DBSettings.EMail.EMailOnOwn;
                    chkEMailOwnStatusChange.Checked         = DBSettings.EMail.EMailOnOwnStatusChange;
                    chkEMailOwnPriorityChange.Checked       = DBSettings.EMail.EMailOnOwnPriorityChange;
                    chkEMailOwnDueDateChange.Checked        = DBSettings.EMail.EMailOnOwnDateDueChange;
                    chkEMailAssign.Checked                  = DBSettings.EMail.EMailOnAssign;
                    chkEMailAssignStatusChange.Checked      = DBSettings.EMail.EMailOnStatusChange;
                    chkEMailAssignPriorityChange.Checked    = DBSettings.EMail.EMailOnPriorityChange;
                    chkEMailAssignDueDateChange.Checked     = DBSettings.EMail.EMailOnDateDueChange;
                    chkEMailExceptLoginUser.Checked         = DBSettings.EMail.EMailExceptLoginUser;
                    chkAttachItem.Checked                   = DBSettings.EMail.AttachItem;
                    // The attachment handler runs after AttachItem is set and before the
                    // content-only and format options are assigned.
                    chkAttachItem_CheckedChanged(this, EventArgs.Empty);
                    chkAttachContentOnly.Checked            = DBSettings.EMail.AttachContentOnly;
                    // The two format radio buttons are set from one flag and its negation, so
                    // exactly one of them is checked.
                    rbAttachmentRTF.Checked                 = DBSettings.EMail.FormatItemAsRTF;
                    rbAttachmentText.Checked                = !DBSettings.EMail.FormatItemAsRTF;

                    chkOutlookItemLinks.Checked             = DBSettings.Outlook.AddItemHyperlink;
                    chkOutlookAttachmentLinks.Checked       = DBSettings.Outlook.AddAttachmentHyperlinks;
                    txtOutlookAttachmentsFolder.Text        = DBSettings.Outlook.AttachmentsFolder;
                    // Runs after the folder text has been loaded into its box.
                    SetOutlookAttachmentsFolder();

                    chkPromptBeforeAddingItem.Checked       = DBSettings.Outlook.PromptBeforeAddingItem;
                    chkPromptForPastingAppointments.Checked = DBSettings.Outlook.PromptForPastingAppointments;

                    chkRecur.Checked                        = DBSettings.RecurrenceEnabled;

                    #region Fields

                    udTimeDecimalPlaces.Value               = DBSettings.Fields.TimeDecimalPlaces;
                    // The increments are shown through ToString, which uses the current culture's
                    // number format. For example, 0.25 appears as "0,25" under a culture whose
                    // decimal separator is a comma.
                    txtTimeIncrement.Text                   = DBSettings.Fields.TimeIncrement.ToString();
                    udValueDecimalPlaces.Value              = DBSettings.Fields.ValueDecimalPlaces;
                    txtValueIncrement.Text                  = DBSettings.Fields.ValueIncrement.ToString();
                    txtFieldsValue.Text                     = DBSettings.Fields.ValueUnits;
                    chkFieldsValuesPrependUnits.Checked     = DBSettings.Fields.ValueUnitsPrepend;

                    #endregion

                    // The date format list is filled with the stored format selected, and the text
                    // handler is then called directly to apply it.
                    Utils.Time.FillDateFormatComboBox(cbRecurDateFormat, DBSettings.RecurrenceSummaryDateFormat);
                    cbRecurDateFormat_TextChanged(this, EventArgs.Empty);
                }

                if (ActorSettings != null)
                {
                    #region General

                    chkFolderEditing.Checked                = ActorSettings.FolderEditing;
                    chkItemGridEditing.Checked              = ActorSettings.InlineEditing;
                    chkCalendarEditing.Checked              = ActorSettings.CalendarEditing;
                    chkPreviewEditing.Checked               = ActorSettings.PreviewEditing;

                    chkShowFoldersInGrid.Checked            = ActorSettings.ShowFoldersInGrid;

                    chkShowItemsInFolderView.Checked        = ActorSettings.ShowItemsInFolderView;
                    chkShowCompletedItemsInFolderView.Checked = ActorSettings.ShowCheckedItemsInFolderView;
                    udPrintFolderGridSummaryWidth.Value     = ActorSettings.PrintFolderGridSummaryWidth;
                    chkShowCompletedItemsInGrid.Checked     = ActorSettings.ShowCheckedItemsInGrid;
                    chkShowCompletedItemsInCalendar.Checked = ActorSettings.ShowCheckedItemsInCalendar;

                    chkShowNumberOfWeeksInCalendar.Checked  = ActorSettings.Calendar.ShowNumberOfWeeks;

                    #endregion

                    #region Home Item

                    // Index 0 is "item" and index 1 is "filter". A stored HomeItemType of 1
                    // selects filter, and any other value selects item.
                    cbHomeItem.Items.Add("item");
                    cbHomeItem.Items.Add("filter");
                    cbHomeItem.SelectedIndex = (ActorSettings.HomeItemType == 1) ? 1 : 0;

                    int homeItemID = ActorSettings.HomeItemID;
                    // Only a positive stored ID checks the home item box. With 0 or a negative ID
                    // it stays unchecked, but the lookup below still picks a default cpt to show.
                    chkHomeItem.Checked = (ActorSettings.HomeItemID > 0);

                    cbHomeItem_SelectedIndexChanged(this, EventArgs.Empty);

                    #region Select Default Items & Filters

                    // The defaults are the root of the item tree and the first visible child of
                    // the filters folder, cast to FilterCpt.
                    ItemCpt initialHomeItemDefaultItem = DBLayers.Item.Root;
                    FilterCpt initialHomeItemDefaultFilter = (FilterCpt) DBLayers.Filter.InvariantCpts.FiltersCpt.FirstVisibleChild();

                    // Worked example: a stored ID of 0 with "item" selected becomes the root
                    // item's ID, and with "filter" selected it becomes the first visible filter's
                    // ID. If that default is null, the ID stays 0.
                    if (homeItemID == 0)
                    {
                        if (cbHomeItem.SelectedIndex == 0)
                        {
                            if (initialHomeItemDefaultItem != null)
                            {
                                homeItemID = initialHomeItemDefaultItem.ID;
                            }
                        }
                        else
                        {
                            if (initialHomeItemDefaultFilter != null)
                            {
                                homeItemID = initialHomeItemDefaultFilter.ID;
                            }
                        }
                    }

                    // The ID is looked up in the layer that matches the selected type, so the same
                    // number names an item or a filter depending on cbHomeItem.
                    DBCpt homeItemCpt = null;
                    if (cbHomeItem.SelectedIndex == 0)
                    {
                        homeItemCpt = DBLayers.Item.FindCptByID(homeItemID);
                    }
                    else
                    {
                        homeItemCpt = DBLayers.Filter.FindCptByID(homeItemID);
                    }
                    // Both trees are built and the filter tree is moved to the item tree's
                    // location, so the two occupy the same spot on the form.
                    Drabetro.TaskMerlin.Cpts.Item.Control.PopulateComboBoxTree(cbtHomeItem, DBLayers.Item.Root, false);
                    cbtHomeItem.DropDownHeight = 292;

                    Cpts.Filter.Control.PopulateComboBoxTree(DBLayers.Filter, cbtHomeFilter);
                    cbtHomeFilter.DropDownHeight = 292;

                    cbtHomeFilter.Location = cbtHomeItem.Location;

                    // The tree for the selected type shows the stored home cpt. The other tree
                    // shows its default, the root item or the first visible filter, so it already
                    // has a selection if the type is switched later.
                    if (cbHomeItem.SelectedIndex == 0)
                    {
                        Cpts.Control.SelectComboBoxTreeCpt(cbtHomeItem, homeItemCpt);
                        Cpts.Control.SelectComboBoxTreeCpt(cbtHomeFilter, initialHomeItemDefaultFilter, false);
                    }
                    else
                    {
                        Cpts.Control.SelectComboBoxTreeCpt(cbtHomeItem, initialHomeItemDefaultItem);
                        Cpts.Control.SelectComboBoxTreeCpt(cbtHomeFilter, homeItemCpt, false);
                    }
                    #endregion

                    #endregion

                    #region Calendar

                    // A stored folder ID of 0 is replaced by the calendar inbox's ID when that
                    // inbox exists; otherwise the lookup is made with 0.
                    int calendarFolderID = ActorSettings.Calendar.FolderID;
                    ItemCpt inboxCpt = DBLayers.Item.InvariantCpts.CalendarInboxCpt;
                    if ((calendarFolderID == 0) && (inboxCpt != null))
                    {
                        calendarFolderID = inboxCpt.ID;
                    }

                    DBCpt calendarFolderCpt = DBLayers.Item.FindCptByID(calendarFolderID);

                    Cpts.Item.Control.PopulateComboBoxTree(cbtCalendarFolder, DBLayers.Item.Root, true);
                    cbtCalendarFolder.DropDownHeight = 292;

                    Cpts.Control.SelectComboBoxTreeCpt(cbtCalendarFolder, calendarFolderCpt);

                    // The days are added in order from Sunday to Saturday, so list positions match
                    // the stored day numbers; for example, 1 selects Monday.
                    cbFirstDayOfWeek.Items.Add("Sunday");
                    cbFirstDayOfWeek.Items.Add("Monday");
                    cbFirstDayOfWeek.Items.Add("Tuesday");
                    cbFirstDayOfWeek.Items.Add("Wednesday");
                    cbFirstDayOfWeek.Items.Add("Thursday");
                    cbFirstDayOfWeek.Items.Add("Friday");
                    cbFirstDayOfWeek.Items.Add("Saturday");

                    // A stored first day inside the checked range is used directly as the index,
                    // and any other value falls back to Sunday at index 0.
                    if ((ActorSettings.Calendar.FirstDayOfWeek >= 0) && (ActorSettings.Calendar.FirstDayOfWeek <= 7))
                    {
                        cbFirstDayOfWeek.SelectedIndex = ActorSettings.Calendar.FirstDayOfWeek;
                    }
                    else
                    {
                        cbFirstDayOfWeek.SelectedIndex = 0;
                    }

                    // The work-day lists copy the entries of cbFirstDayOfWeek, so all three lists
                    // share the same positions. This must run after that list has been filled.
                    foreach (object firstDayOfWeekItem in cbFirstDayOfWeek.Items)
                    {
                        cbFirstWorkDay.Items.Add(firstDayOfWeekItem);
                    }

                    if ((ActorSettings.Calendar.FirstDayOfWorkWeek >= 0) && (ActorSettings.Calendar.FirstDayOfWorkWeek <= 7))
                    {
                        cbFirstWorkDay.SelectedIndex = ActorSettings.Calendar.FirstDayOfWorkWeek;
                    }
                    else
                    {
                        // An out-of-range first work day falls back to index 1, Monday.
                        cbFirstWorkDay.SelectedIndex = 1;
                    }

                    foreach (object firstDayOfWeekItem in cbFirstDayOfWeek.Items)
                    {
                        cbLastWorkDay.Items.Add(firstDayOfWeekItem);
                    }

                    if ((ActorSettings.Calendar.LastDayOfWorkWeek >= 0) && (ActorSettings.Calendar.LastDayOfWorkWeek <= 7))
                    {
                        cbLastWorkDay.SelectedIndex = ActorSettings.Calendar.LastDayOfWorkWeek;
                    }
                    else
                    {
                        // An out-of-range last work day uses the same fallback, index 1.
                        cbLastWorkDay.SelectedIndex = 1;
                    }

                    // Entries run from 60 down to 5 minutes, and the switch below maps stored
                    // minutes to a position.
                    cbTimeScale.Items.Add("60 Minutes");
                    cbTimeScale.Items.Add("30 Minutes");
                    cbTimeScale.Items.Add("15 Minutes");
                    cbTimeScale.Items.Add("10 Minutes");
                    cbTimeScale.Items.Add("6 Minutes");
                    cbTimeScale.Items.Add("5 Minutes");

                    // Worked example: 15 selects index 2, "15 Minutes". A value of 60, or any
                    // unlisted value such as 20, selects index 0, "60 Minutes".
                    switch (ActorSettings.Calendar.TimeScale)
                    {
                        case 5:
                            cbTimeScale.SelectedIndex = 5;
                            break;
                        case 6:
                            cbTimeScale.SelectedIndex = 4;
                            break;
                        case 10:
                            cbTimeScale.SelectedIndex = 3;
                            break;
                        case 15:
                            cbTimeScale.SelectedIndex = 2;
                            break;
                        case 30:
                            cbTimeScale.SelectedIndex = 1;
                            break;
                        case 60:
                        default:
                            cbTimeScale.SelectedIndex = 0;
                            break;
                    }

                    // Both pickers get the short time format before their values are assigned.
                    Utils.Time.SetPickerFormat(dtCalendarStartTime, Utils.Time.ShortTimeFormat);
                    Utils.Time.SetPickerFormat(dtCalendarEndTime, Utils.Time.ShortTimeFormat);

                    dtCalendarStartTime.Value           = ActorSettings.Calendar.StartTime;
                    dtCalendarEndTime.Value             = ActorSettings.Calendar.EndTime;
                    udCalendarLines.Value               = ActorSettings.Calendar.TextLines;

                    chkCalendarImageItemType.Checked    = ActorSettings.Calendar.ShowImageForItemType;
                    chkCalendarImageContextType.Checked = ActorSettings.Calendar.ShowImageForContextType;
                    chkCalendarImageStatusType.Checked  = ActorSettings.Calendar.ShowImageForStatusType;
                    chkCalendarImagePriorityType.Checked = ActorSettings.Calendar.ShowImageForPriorityType;
                    chkCalendarImageImpactType.Checked  = ActorSettings.Calendar.ShowImageForImpactType;
                    chkCalendarImageAssignedTo.Checked  = ActorSettings.Calendar.ShowImageForAssignedTo;

                    #endregion

                    #region Templates

                    // The owned-by, assigned-to and contact pickers each follow the same steps.
                    // Each takes that field's TMField for its SQL filter and numeric-ID flag,
                    // builds a sort on actor ID and short name, fills its menu, and then selects
                    // the stored actor by name.
                    var ownedByTMField = DBLayers.Item.Field.InvariantCpts.OwnedBy.DBRow.Data.TMField;
                    string ownedBySortOption = Utils.Display.GetSort(DBLayers.Database.DSDatabase.Actor.ActorIDColumn.ColumnName, DBLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName, Utils.DisplayStyle.IDAndName);

                    Cpts.Actor.Control.PopulateComboBoxMenu(DBLayers.Actor, cbmTemplateOwnedBy, true, true, false, Utils.DisplayStyle.IDAndName, false, ownedByTMField.SQLFilter, ownedBySortOption, true, ownedByTMField.IsNumericID);

                    ActorCpt ownedByActorCpt = DBLayers.Actor.FindCptByID(ActorSettings.DefaultOwnedByID);
                    // A stored ID that matches no actor selects the "(Login User Name)" entry,
                    // matched by its text.
                    string ownedByName = (ownedByActorCpt == null) ? "(Login User Name)" : ownedByActorCpt.Name;
                    Cpts.Control.SelectComboBoxMenuItem(cbmTemplateOwnedBy, ownedByName);

                    // Exactly one of the two radio buttons is checked: inherit from the parent, or
                    // use the fixed actor chosen above.
                    if (ActorSettings.InheritOwnedBy)
                    {
                        rbTemplateOwnedByInherit.Checked = true;
                    }
                    else
                    {
                        rbTemplateOwnedBy.Checked = true;
                    }

                    var assignedToTMField = DBLayers.Item.Field.InvariantCpts.AssignedTo.DBRow.Data.TMField;
                    string assignedToSortOption = Utils.Display.GetSort(DBLayers.Database.DSDatabase.Actor.ActorIDColumn.ColumnName, DBLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName, Utils.DisplayStyle.IDAndName);

                    Cpts.Actor.Control.PopulateComboBoxMenu(DBLayers.Actor, cbmTemplateAssignedTo, true, true, false, Utils.DisplayStyle.IDAndName, false, assignedToTMField.SQLFilter, assignedToSortOption, true, assignedToTMField.IsNumericID);

                    ActorCpt assignedToActorCpt = DBLayers.Actor.FindCptByID(ActorSettings.DefaultAssignedToID);
                    string assignedToName = (assignedToActorCpt == null) ? "(Login User Name)" : assignedToActorCpt.Name;
                    Cpts.Control.SelectComboBoxMenuItem(cbmTemplateAssignedTo, assignedToName);

                    if (ActorSettings.InheritAssignedTo)
                    {
                        rbTemplateAssignedToInherit.Checked = true;
                    }
                    else
                    {
                        rbTemplateAssignedTo.Checked = true;
                    }

                    var contactTMField = DBLayers.Item.Field.InvariantCpts.Contact.DBRow.Data.TMField;
                    string contactSortOption = Utils.Display.GetSort(DBLayers.Database.DSDatabase.Actor.ActorIDColumn.ColumnName, DBLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName, Utils.DisplayStyle.IDAndName);

                    Cpts.Actor.Control.PopulateComboBoxMenu(DBLayers.Actor, cbmTemplateContact, true, true, false, Utils.DisplayStyle.IDAndName, false, contactTMField.SQLFilter, contactSortOption, true, contactTMField.IsNumericID);

                    ActorCpt contactActorCpt = DBLayers.Actor.FindCptByID(ActorSettings.DefaultContactID);
                    string contactName = (contactActorCpt == null) ? "(Login User Name)" : contactActorCpt.Name;
                    Cpts.Control.SelectComboBoxMenuItem(cbmTemplateContact, contactName);

                    if (ActorSettings.InheritContact)
                    {
                        rbTemplateContactInherit.Checked = true;
                    }
                    else
                    {
                        rbTemplateContact.Checked = true;
                    }

                    #endregion

                    #region Filters

                    // A stored value of 1 selects the design editor and 2 the query editor. Any
                    // other value, including 0, selects the wizard.
                    switch (ActorSettings.FilterEditor)
                    {
                        case 1:
                            rbFilterDesign.Checked = true;
                            break;
                        case 2:
                            rbFilterQuery.Checked = true;
                            break;
                        default:
                            rbFilterWizard.Checked = true;
                            break;
                    }

                    chkArchive.Checked                      = ActorSettings.FilterExcludeArchivedItems;
                    chkDeleted.Checked                      = ActorSettings.FilterExcludeDeletedItems;

                    #endregion

                    #region Colors

                    chkHighlightOverdue.Checked             = ActorSettings.HighlightOverdueItems;
                    chkHighlightPastEnd.Checked             = ActorSettings.HighlightPastEndItems;
                    chkHighlightHighestPriority.Checked     = ActorSettings.HighlightHighestPriority;
                    chkHighlightClosed.Checked              = ActorSettings.HighlightClosedItems;

                    // The stored colors are packed 32-bit ARGB integers, which Color.FromArgb
                    // splits into alpha, red, green and blue bytes.
                    pnlColorOverdue.BackColor               = Color.FromArgb(ActorSettings.HighlightOverdueItemsColor);
                    pnlColorPastEnd.BackColor               = Color.FromArgb(ActorSettings.HighlightPastEndItemsColor);
                    pnlColorPriority.BackColor              = Color.FromArgb(ActorSettings.HighlightHighestPriorityColor);
                    pnlColorClosed.BackColor                = Color.FromArgb(ActorSettings.HighlightClosedItemsColor);

                    chkAutosizeSummary.Checked              = ActorSettings.AutosizeSummary;
                    chkShowItemColors.Checked               = ActorSettings.ShowItemColors;

                    #endregion

                    #region Grid

                    chkDblClickOpensFolder.Checked          = ActorSettings.DoubleClickInGridToOpenFolder;
                    chkDblClickEditItemGridItem.Checked     = ActorSettings.DoubleClickInGridToEditItem;
                    chkHighlightSelectedItemInFolderView.Checked = ActorSettings.HighlightGridItemInFolderView;
                    chkDblClickEditFolderViewItem.Checked   = ActorSettings.DoubleClickInFolderViewToEditItem;
                    chkAutoSortOnNewInlineItem.Checked      = ActorSettings.AutoSortOnNewInlineItem;
                    chkAutoSortOnItemShift.Checked          = ActorSettings.AutoSortOnItemShift;

                    chkPrintItemGridInLandscape.Checked     = ActorSettings.PrintItemGridInLandscape;

                    #endregion

                    #region General Settings

                    // This uses the same fill-then-handler order as the recurrence date format
                    // above.
                    Utils.Time.FillDateFormatComboBox(cbDateFormat, ActorSettings.DateTimeFormat);
                    cbDateFormat_TextChanged(this, EventArgs.Empty);

                    chkInterpretCommonDates.Checked             = ActorSettings.InterpretCommonDates;
                    chkInterpretCommonDatesWithTime.Checked     = ActorSettings.InterpretCommonDatesWithTime;
                    // The handler is called only after both interpret checkboxes are set, so it
                    // sees both loaded values.
                    chkInterpretCommonDates_CheckedChanged(this, EventArgs.Empty);

                    chkTabAttributes.Checked = ActorSettings.EditTabs.Attributes;
                    chkTabColors.Checked = ActorSettings.EditTabs.Colors;
                    chkTabLinks.Checked = ActorSettings.EditTabs.Links;
                    chkTabTime.Checked = ActorSettings.EditTabs.Time;
                    chkTabDate.Checked = ActorSettings.EditTabs.Date;
                    chkTabPeople.Checked = ActorSettings.EditTabs.People;
                    chkTabValue.Checked = ActorSettings.EditTabs.Value;

                    chkRuleCompleteProgress.Checked         = ActorSettings.Rules.Progress100OnComplete;
                    chkRuleCompleteOwnedBy.Checked          = ActorSettings.Rules.ClearOwnedByOnComplete;
                    chkRuleCompleteAssignedTo.Checked       = ActorSettings.Rules.ClearAssignedToOnComplete;

                    chkRuleLinkProgressAndTime.Checked      = ActorSettings.Rules.LinkProgressAndTime;

                    chkRuleTouchParent.Checked              = ActorSettings.Rules.SetParentItemModifiedTime;
                    chkRuleTouchOwner.Checked               = ActorSettings.Rules.SetOwnerItemModifiedTime;

                    // A folder action of 3 checks the prompt button, 1 the set button and 0 the
                    // no-action button. Each button is assigned a comparison, so a value outside
                    // these three leaves all of them unchecked.
                    rbRuleFolderPrompt.Checked              = ActorSettings.Rules.FolderAction == 3;
                    rbRuleFolderSet.Checked                 = ActorSettings.Rules.FolderAction == 1;
                    rbRuleFolderNoAction.Checked            = ActorSettings.Rules.FolderAction == 0;

                    // The checkbox and the tree's visibility follow whether the stored ID is
                    // positive. An ID of 0 is replaced by 1 only for the lookup. The tree gets a
                    // selection only when the rule is on; for example, a stored 0 gives an
                    // unchecked box, a hidden tree and no selection.
                    int moveItemOnCompleteID                = ActorSettings.Rules.MoveToItemIDOnComplete;
                    chkRuleCompleteMove.Checked             = ActorSettings.Rules.MoveToItemIDOnComplete > 0;
                    cbtMoveItem.Visible                     = chkRuleCompleteMove.Checked;
                    if (moveItemOnCompleteID == 0) { moveItemOnCompleteID = 1; }
                    ItemCpt moveItemOnCompleteCpt           = DBLayers.Item.FindCptByID(moveItemOnCompleteID);
                    Cpts.Item.Control.PopulateComboBoxTree(null, cbtMoveItem, DBLayers.Item.Root, true);
                    Cpts.Control.SelectComboBoxTreeCpt(cbtMoveItem, (chkRuleCompleteMove.Checked) ? moveItemOnCompleteCpt : null);
                    cbtMoveItem.DropDownHeight = 292;

                    udSnooze.Value                          = ActorSettings.Reminders.SnoozePeriod;
                    // The stored snooze units are converted with Hours as the second argument. The
                    // unit list is then filled from minutes through years, with that unit
                    // selected.
                    TimeUnit snoozeTimeUnit      = Utils.Time.ToTimeUnit(ActorSettings.Reminders.SnoozeUnits, TimeUnit.Hours);
                    Utils.Time.FillUnitComboBox(cbSnooze, TimeUnit.Minutes, TimeUnit.Years, snoozeTimeUnit);

                    Utils.Time.SetPickerFormat(dtMorningStart, Utils.Time.ShortTimeFormat);
                    // The morning start is stored as seconds after midnight, so 30600 becomes
                    // today at 08:30.
                    dtMorningStart.Value                    = DateTime.Today.Date.AddSeconds(ActorSettings.Reminders.MorningStartSeconds);

                    chkReminderPopup.Checked                = ActorSettings.Reminders.ShowPopup;
                    chkReminderTopMost.Checked              = ActorSettings.Reminders.TopMost;
                    chkReminderAutoClose.Checked            = ActorSettings.Reminders.AutoClose;
                    chkReminderEMailMe.Checked              = ActorSettings.Reminders.SendEMail;
                    chkReminderEMailAssignee.Checked        = ActorSettings.Reminders.SendEMailToAssignedToUser;
                    chkReminderEMailOwner.Checked           = ActorSettings.Reminders.SendEMailToOwnedByUser;
                    txtReminderExe.Text                     = ActorSettings.Reminders.RunProgram;

                    chkQuickNotesViewOnLogin.Checked        = ActorSettings.QuickNotes.ShowOnLogin;
                    chkQuickNotesTopMost.Checked            = ActorSettings.QuickNotes.TopMost;
                    chkQuickNotesScroll.Checked             = ActorSettings.QuickNotes.ScrollToEnd;

                    // The server and port lists offer presets, but Text is set afterwards, so any
                    // stored value appears, whether listed or not.
                    cbSMTPServer.Items.Add("smtp.gmail.com");
                    cbSMTPServer.Items.Add("smtp.live.com");
                    cbSMTPServer.Items.Add("plus.smtp.mail.yahoo.com");
                    cbSMTPServer.Text                       = ActorSettings.EMail.SMTPServer;

                    cbSMTPPort.Items.Add("25");
                    cbSMTPPort.Items.Add("465");
                    cbSMTPPort.Items.Add("587");
                    cbSMTPPort.Text                         = ActorSettings.EMail.SMTPPort.ToString();


                    // The default label shares the None branch, so an unrecognized enum value
                    // selects no secure connection.
                    switch (ActorSettings.EMail.SecureConnection)
                    {
                        case SecureConnectionType.TLS:
                            rbSMTPSecureTLS.Checked         = true;
                            break;
                        case SecureConnectionType.SSL:
                            rbSMTPSecureSSL.Checked         = true;
                            break;
                        default:
                        case SecureConnectionType.None:
                            rbSMTPSecureNone.Checked        = true;
                            break;
                    }

                    // This check runs after the switch, so when SSLRequired is set, the TLS button
                    // is selected whatever SecureConnection holds.
                    if (ActorSettings.EMail.SSLRequired)
                    {
                        rbSMTPSecureTLS.Checked             = true;
                    }
                    
                    chkAuthRequired.Checked                 = ActorSettings.EMail.AuthenticationRequired;
                    // The authentication handler runs after the checkbox is set and before the
                    // account name is filled.
                    chkAuthRequired_CheckedChanged(this, EventArgs.Empty);
                    txtAuthAccountName.Text                 = ActorSettings.EMail.AccountName;

                    // The password is decrypted only when the stored value is non-empty. A
                    // decryption failure is caught here and shown as a warning, the password box
                    // is left unchanged, and loading continues instead of reaching the outer catch
                    // that closes the dialog.
                    try
                    {
                        if (ActorSettings.EMail.Password != string.Empty)
                        {
                            txtAuthPassword.Text            = StringCodec.DecryptWithEcb(ActorSettings.EMail.Password);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("E-Mail authentication password may need to be reentered.\n\n" + ex.Message, "Unable to read e-mail password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    chkCC.Checked                           = ActorSettings.EMail.CCMe;

                    chkEditTabKeyIndent.Checked             = ActorSettings.EditTabKeyIndenting;
                    udTextIndent.Value                      = ActorSettings.TextIndent;
                    chkEditPasteTextWithoutFormatting.Checked = ActorSettings.PasteTextWithoutFormatting;
                    chkEditPasteImageFilesAsImages.Checked  = ActorSettings.PasteImageFilesAsImages;

                    chkTimeStampIncludesLoginName.Checked   = ActorSettings.IncludeLoginNameWithTimeStamp;
                    chkTimeStampIncludesTime.Checked        = ActorSettings.IncludeTimeComponentWithTimeStamp;

                    udHorizontalRuleLength.Value            = ActorSettings.HorizontalRuleLength;

                    #endregion

                    #region Fonts And Colors

                    // The form's six font-and-color fields receive the result of Copy() on each of
                    // the user's settings. These fields and the selector list below are set before
                    // LoadFontAndColor is called at the end of this block.
                    ContentFontAndColor                     = ActorSettings.ContentFontAndColor.Copy();
                    FolderViewFontAndColor                  = ActorSettings.FolderViewFontAndColor.Copy();
                    FilterViewFontAndColor                  = ActorSettings.FilterViewFontAndColor.Copy();
                    ItemGridFontAndColor                    = ActorSettings.ItemGridFontAndColor.Copy();
                    CalendarFontAndColor                    = ActorSettings.CalendarFontAndColor.Copy();
                    MonthViewFontAndColor                   = ActorSettings.MonthViewFontAndColor.Copy();

                    // The selector entries are added in a fixed order, and index 0, item content,
                    // is selected first.
                    cbFontShowSettings.Items.Add(FontColor_ItemContent);
                    cbFontShowSettings.Items.Add(FontColor_FolderView);
                    cbFontShowSettings.Items.Add(FontColor_FilterView);
                    cbFontShowSettings.Items.Add(FontColor_ItemGrid);
                    cbFontShowSettings.Items.Add(FontColor_Calendar);
                    cbFontShowSettings.Items.Add(FontColor_MonthView);
                    cbFontShowSettings.SelectedIndex = 0;

                    #endregion

                    #region Miscellaneous

                    chkWarnOnCancel.Checked                 = ActorSettings.WarnOnCancel;
                    chkEscToCancel.Checked                  = ActorSettings.EscToCancel;
                    chkPrintButtonPreviews.Checked          = ActorSettings.PrintButtonPreviews;

                    #endregion

                    // Called last in the user block, once the font lists, the six font-and-color
                    // fields and the selector are in place.
                    LoadFontAndColor();
                }

                // Runs whether or not DBSettings and ActorSettings are present, using the context
                // passed in by the caller.
                LoadPanes(optionContext);
            }
            catch (Exception ex)
            {
                // Any exception raised during loading is shown with its details, and the dialog is
                // then closed.
                DBLayers.MsgHandler.Warning("Error opening Options window", "Unable to configure options", ex);
                Close();
            }

        }
        /// <summary>
        /// Rebuilds the theme list from scratch. Clearing it first means repeated calls do not add
        /// duplicates. The nine entries' positions are the values stored as RenderStyle, and
        /// MaxDropDownItems of 10 shows all nine without scrolling.
        /// </summary>
        private void LoadRenderingStyles()
        {
            cbRender.Items.Clear();
            cbRender.Items.Add("Default Theme");
            cbRender.Items.Add("Office 2010 - Blue");
            cbRender.Items.Add("Office 2010 - Silver");
            cbRender.Items.Add("Office 2010 - Black");
            cbRender.Items.Add("Office 2007 - Blue");
            cbRender.Items.Add("Office 2007 - Silver");
            cbRender.Items.Add("Office 2007 - Black");
            cbRender.Items.Add("Office 2003");
            cbRender.Items.Add("System");
            cbRender.MaxDropDownItems = 10;
        }
    }

}
