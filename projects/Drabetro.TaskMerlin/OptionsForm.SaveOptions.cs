/*
 * Copies the values of the options dialog's controls into several settings stores, writes each
 * store, then lets registered handlers react and may offer to exit or restart the program.
 * SaveOptions works in a fixed order: the TMConfig settings, then the database description, then
 * the TMDBConfig and DBSettings values, then the current user's ActorSettings. Each group is
 * written before the next one begins, all inside one try block, so an exception stops the
 * remaining groups while earlier writes stay saved. The PromptShutdownProgram and
 * PromptRestartProgram flags, shared with the rest of the form, decide which closing prompt
 * appears. The remaining handlers keep dependent controls enabled in step with their check boxes,
 * fill path text boxes from browse dialogs, and send a test e-mail using the unsaved SMTP fields.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using Microsoft.VisualBasic;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.ProductLib;
using Drabetro.TaskMerlin.Utils;
using String = System.String;
using Drabetro.TaskMerlin.Cpts;
namespace Drabetro.TaskMerlin
{
	internal partial class OptionsForm : KryptonForm
	{
		// Save options from controls to the settings cpts and to the database
		void SaveOptions()
		{
			// Scratch locals shared by several blocks below; itemcpt and filtercpt are reused, so
			// each block assigns them before reading them.
			int				id;
			ItemCpt			itemcpt;
			FilterCpt		filtercpt;
			ActorCpt		actorcpt;
			DialogResult	mr;

			/* Save setup settings */
			try
			{
				bool    bVisualStylesChanged;
				bVisualStylesChanged = false;
				// The check box is compared with the stored value before it is overwritten, so a
				// real change can be detected; such a change raises PromptShutdownProgram, which
				// later takes precedence over any restart prompt.
				if(chkVisualStyles.Checked != Options.TMConfig.AllowVisualStyles)
				{
					bVisualStylesChanged = true;
				}
				Options.TMConfig.AllowVisualStyles = chkVisualStyles.Checked;
				if(bVisualStylesChanged)
				{
					PromptShutdownProgram = true;
				}
				// RenderStyle stores the raw combo index, so reordering cbRender's items changes
				// the meaning of values already stored.
				Options.TMConfig.RenderStyle = cbRender.SelectedIndex;
				Options.TMConfig.AllowFormChrome = chkFormChrome.Checked;
				Options.TMConfig.ShowInStatusArea = chkTray.Checked;
				Options.TMConfig.RDSSupported = chkRDS.Checked;
				Options.TMConfig.UseGlobalHotKey = chkHotKey.Checked;
				// Combo indexes 0, 1 and 2 map to stored modifier values 1, 2 and 8. Any other
				// index, such as -1 with nothing selected, leaves the previous modifier in place.
				switch(cbHotKeyModifier.SelectedIndex)
				{
				case 0:
					Options.TMConfig.GlobalHotKeyModifier = 1;
					break;
				case 1:
					Options.TMConfig.GlobalHotKeyModifier = 2;
					break;
				case 2:
					Options.TMConfig.GlobalHotKeyModifier = 8;
					break;
				}

				// Only the first character of the selected item's text is kept; an item "F" stores
				// 'F'. A null SelectedItem throws here and the outer catch ends the save.
				Options.TMConfig.GlobalHotKey = cbHotKey.SelectedItem.ToString()[0];

				// When the box is checked, the login command is built from the executable path and
				// the start-on-login arguments. When it is cleared, an empty command is passed to
				// SetStartOnLogin.
				if ( chkStartOnLogin.Checked )
				{
					App.StartupSettings.SetStartOnLogin(App.StartupSettings.FormatStartCommand(App.StartupSettings.ExecutablePath, App.StartupSettings.StartOnLoginArguments, String.Empty));
				}
				else
				{
					App.StartupSettings.SetStartOnLogin(String.Empty);
				}

				/* General settings */
				Options.General.ShowDatabaseWizard = rbShowDBWizard.Checked;
				Options.General.OpenStartupDatabase = rbOpenStartupDB.Checked;

				// If the startup database text cannot be parsed, the exception is swallowed and
				// the save continues with the values already stored.
				try
				{
					Options.TMConfig.StartupDatabase.Server = DatabasePathParser.GetServer(txtStartupDB.Text);
					Options.TMConfig.StartupDatabase.Path = DatabasePathParser.GetPath(txtStartupDB.Text);
				}
				catch
				{
				}

				// The TMConfig group is written here, before any database work, so a failure in a
				// later group does not undo it.
				Options.TMConfigHandler.Write();
				// The description is saved only when DBDescChanged is set, and it is stored with
				// the current actor ID and host ID.
				if(DBDescChanged)
				{
					DBLayers.Database.Tables.Information.SaveDescription(txtDBDesc.Text,ActorCpt.ID,DBLayers.HostCpt.ID);
				}

				// Web locking is taken from the form only when the database configuration handler
				// is initialized and the license checker reports database sysadmin rights.
				// Otherwise the check box is ignored.
				if (Options.TMDBConfigHandler.IsInitialized && App.LicenseChecker.IsDBSysAdmin)
				{
					bool bWebLocking;
					
					bWebLocking = false;
					if(chkWebLockingEnabled.Checked != Options.TMDBConfig.WebLocking.Enabled)
					{
						bWebLocking = true;
					}
					Options.TMDBConfig.WebLocking.Enabled = chkWebLockingEnabled.Checked;
					// The database configuration is written only when the web locking value
					// actually changed, and that change raises PromptRestartProgram.
					if(bWebLocking)
					{
						PromptRestartProgram = true;
						Options.TMDBConfigHandler.Write();
					}
				}

				// With no DBSettings object, the whole database-settings group is skipped,
				// including WriteDBSettings.
				if(DBSettings!=null)
				{

					// Auto-refresh values are taken only from database sysadmins; for other users
					// the stored values are kept.
					if(App.LicenseChecker.IsDBSysAdmin)
					{
						DBSettings.AutoRefresh.Enabled = chkAutoRefresh.Checked;
						// The up-down Value is a decimal, so the cast truncates toward zero.
						DBSettings.AutoRefresh.Interval = (int)udAutoRefresh.Value;
					}

					DBSettings.EMail.DefaultSubject = txtEMailSubject.Text;
					DBSettings.EMail.DefaultMessage = rtxtEMailMessage.Text;
					DBSettings.EMail.EMailOnOwn = chkEMailOwn.Checked;
					DBSettings.EMail.EMailOnOwnStatusChange = chkEMailOwnStatusChange.Checked;
					DBSettings.EMail.EMailOnOwnPriorityChange = chkEMailOwnPriorityChange.Checked;
					DBSettings.EMail.EMailOnOwnDateDueChange = chkEMailOwnDueDateChange.Checked;
					DBSettings.EMail.EMailOnAssign = chkEMailAssign.Checked;
					DBSettings.EMail.EMailOnStatusChange = chkEMailAssignStatusChange.Checked;
					DBSettings.EMail.EMailOnPriorityChange = chkEMailAssignPriorityChange.Checked;
					DBSettings.EMail.EMailOnDateDueChange = chkEMailAssignDueDateChange.Checked;
					DBSettings.EMail.EMailExceptLoginUser = chkEMailExceptLoginUser.Checked;
					DBSettings.EMail.AttachItem = chkAttachItem.Checked;
					DBSettings.EMail.AttachContentOnly = chkAttachContentOnly.Checked;
					DBSettings.EMail.FormatItemAsRTF = rbAttachmentRTF.Checked;
					DBSettings.Outlook.AddItemHyperlink = chkOutlookItemLinks.Checked;
					DBSettings.Outlook.AddAttachmentHyperlinks = chkOutlookAttachmentLinks.Checked;
					DBSettings.Outlook.AttachmentsFolder = txtOutlookAttachmentsFolder.Text;
					DBSettings.Outlook.PromptBeforeAddingItem = chkPromptBeforeAddingItem.Checked;
					DBSettings.Outlook.PromptForPastingAppointments = chkPromptForPastingAppointments.Checked;
					DBSettings.RecurrenceEnabled = chkRecur.Checked;
					DBSettings.Fields.TimeDecimalPlaces = (int)udTimeDecimalPlaces.Value;
					try
					{
						DBSettings.Fields.TimeIncrement = (float)Convert.ToDouble(txtTimeIncrement.Text);
					}
					catch
					{
					}
					DBSettings.Fields.ValueDecimalPlaces = (int)udValueDecimalPlaces.Value;
					try
					{
						DBSettings.Fields.ValueIncrement = (float)Convert.ToDouble(txtValueIncrement.Text);
					}
					catch
					{
					}
					DBSettings.Fields.ValueUnits = txtFieldsValue.Text;
					DBSettings.Fields.ValueUnitsPrepend = chkFieldsValuesPrependUnits.Checked;
					try
					{	// test for valid date format
						// DateTime.ToString throws FormatException for a format string it rejects,
						// so the combo text is stored only when formatting the current time
						// succeeds. Otherwise the old format stays.
						DateTime.Now.ToString(cbRecurDateFormat.Text);
						DBSettings.RecurrenceSummaryDateFormat = cbRecurDateFormat.Text;
					}
					catch
					{
					}
					// All database settings are written in one call, after every field above has
					// been assigned.
					DBLayers.WriteDBSettings();
				}

				// User settings
				if(ActorSettings!=null)
				{
					ActorSettings.FolderEditing = chkFolderEditing.Checked;
					ActorSettings.InlineEditing = chkItemGridEditing.Checked;
					ActorSettings.CalendarEditing = chkCalendarEditing.Checked;
					ActorSettings.PreviewEditing = chkPreviewEditing.Checked;
					ActorSettings.ShowFoldersInGrid = chkShowFoldersInGrid.Checked;
					ActorSettings.ShowItemsInFolderView = chkShowItemsInFolderView.Checked;
					ActorSettings.ShowCheckedItemsInFolderView = chkShowCompletedItemsInFolderView.Checked;
					ActorSettings.PrintFolderGridSummaryWidth = (int)udPrintFolderGridSummaryWidth.Value;
					ActorSettings.ShowCheckedItemsInGrid = chkShowCompletedItemsInGrid.Checked;
					ActorSettings.ShowCheckedItemsInCalendar = chkShowCompletedItemsInCalendar.Checked;
					ActorSettings.Calendar.ShowNumberOfWeeks = chkShowNumberOfWeeksInCalendar.Checked;
					ActorSettings.HomeItemType = cbHomeItem.SelectedIndex;
					// HomeItemID starts at 0 and stays 0 when the home item is unchecked or no
					// node is selected. A selected node stores its object's ID, or -1 when the
					// node carries no tagged object.
					ActorSettings.HomeItemID = 0;
					if(chkHomeItem.Checked)
					{
						// Index 0 reads the item tree and every other index reads the filter tree;
						// the same index was stored as HomeItemType above.
						switch(cbHomeItem.SelectedIndex)
						{
						case 0:
							if(cbtHomeItem.SelectedNode!=null)
							{
								itemcpt = (ItemCpt)cbtHomeItem.SelectedNode.Tag;
								if(itemcpt!=null)
								{
									ActorSettings.HomeItemID = itemcpt.ID;
								}
								else
								{
									ActorSettings.HomeItemID = -1;
								}
							}
							break;
						default:
							if(cbtHomeFilter.SelectedNode!=null)
							{
								filtercpt = (FilterCpt)cbtHomeFilter.SelectedNode.Tag;
								if(filtercpt!=null)
								{
									ActorSettings.HomeItemID = filtercpt.ID;
								}
								else
								{
									ActorSettings.HomeItemID = -1;
								}
							}
							break;
						}
					}

					// Uses the same scheme as the home item: 0 with no node selected, the folder's
					// ID for a tagged node, and -1 for a node without a tag.
					ActorSettings.Calendar.FolderID = 0;
					if(cbtCalendarFolder.SelectedNode!=null)
					{
						itemcpt = (ItemCpt)cbtCalendarFolder.SelectedNode.Tag;
						if(itemcpt!=null)
						{
							ActorSettings.Calendar.FolderID = itemcpt.ID;
						}
						else
						{
							ActorSettings.Calendar.FolderID = -1;
						}
					}
					// The day settings store combo indexes directly.
					ActorSettings.Calendar.FirstDayOfWeek = cbFirstDayOfWeek.SelectedIndex;
					ActorSettings.Calendar.FirstDayOfWorkWeek = cbFirstWorkDay.SelectedIndex;
					ActorSettings.Calendar.LastDayOfWorkWeek = cbLastWorkDay.SelectedIndex;
					// The work week is kept ordered. With first work day index 3 and last index 1,
					// the last day becomes 3, giving a one-day work week.
					if(ActorSettings.Calendar.LastDayOfWorkWeek<ActorSettings.Calendar.FirstDayOfWorkWeek)
					{
						ActorSettings.Calendar.LastDayOfWorkWeek = ActorSettings.Calendar.FirstDayOfWorkWeek;
					}
					// Indexes 0 to 5 give 60, 30, 15, 10, 6 and 5, each of which divides 60
					// evenly. Any other index, including -1, falls back to 60.
					switch(cbTimeScale.SelectedIndex)
					{
					case 0:
						ActorSettings.Calendar.TimeScale = 60;
						break;
					case 1:
						ActorSettings.Calendar.TimeScale = 30;
						break;
					case 2:
						ActorSettings.Calendar.TimeScale = 15;
						break;
					case 3:
						ActorSettings.Calendar.TimeScale = 10;
						break;
					case 4:
						ActorSettings.Calendar.TimeScale = 6;
						break;
					case 5:
						ActorSettings.Calendar.TimeScale = 5;
						break;
					default:
						ActorSettings.Calendar.TimeScale = 60;
						break;
					}
					ActorSettings.Calendar.StartTime = dtCalendarStartTime.Value;
					ActorSettings.Calendar.EndTime = dtCalendarEndTime.Value;
					// Convert.ToInt32 on a decimal rounds to the nearest even number, so 2.5 would
					// give 2, unlike the truncating casts used elsewhere.
					ActorSettings.Calendar.TextLines = Convert.ToInt32(udCalendarLines.Value);
					ActorSettings.Calendar.ShowImageForItemType = chkCalendarImageItemType.Checked;
					ActorSettings.Calendar.ShowImageForContextType = chkCalendarImageContextType.Checked;
					ActorSettings.Calendar.ShowImageForStatusType = chkCalendarImageStatusType.Checked;
					ActorSettings.Calendar.ShowImageForPriorityType = chkCalendarImagePriorityType.Checked;
					ActorSettings.Calendar.ShowImageForImpactType = chkCalendarImageImpactType.Checked;
					ActorSettings.Calendar.ShowImageForAssignedTo = chkCalendarImageAssignedTo.Checked;
					// The selected menu object is cast to ActorCpt, and a null selection stores
					// -1. The assigned-to and contact defaults below follow the same pattern.
					actorcpt = (ActorCpt)Drabetro.TaskMerlin.Cpts.Control.GetSelectedComboBoxMenuCpt(cbmTemplateOwnedBy);
					if(actorcpt!=null)
					{
						ActorSettings.DefaultOwnedByID = actorcpt.ID;
					}
					else
					{
						ActorSettings.DefaultOwnedByID = -1;
					}
					ActorSettings.InheritOwnedBy = rbTemplateOwnedByInherit.Checked;

					actorcpt = (ActorCpt)Drabetro.TaskMerlin.Cpts.Control.GetSelectedComboBoxMenuCpt(cbmTemplateAssignedTo);
					if(actorcpt!=null)
					{
						ActorSettings.DefaultAssignedToID = actorcpt.ID;
					}
					else
					{
						ActorSettings.DefaultAssignedToID = -1;
					}
					ActorSettings.InheritAssignedTo = rbTemplateAssignedToInherit.Checked;

					actorcpt = (ActorCpt)Drabetro.TaskMerlin.Cpts.Control.GetSelectedComboBoxMenuCpt(cbmTemplateContact);
					if(actorcpt!=null)
					{
						ActorSettings.DefaultContactID = actorcpt.ID;
					}
					else
					{
						ActorSettings.DefaultContactID = -1;
					}
					ActorSettings.InheritContact = rbTemplateContactInherit.Checked;

					// The radio buttons are tested in the order wizard, design, query, and the
					// first checked one wins. With none checked, the value falls back to 0.
					if(rbFilterWizard.Checked)
					{
						ActorSettings.FilterEditor = 0;	// wizard
					}
					else if(rbFilterDesign.Checked)
					{
						ActorSettings.FilterEditor = 1; // design
					}
					else if(rbFilterQuery.Checked)
					{
						ActorSettings.FilterEditor = 2; // query
					}
					else
					{
						ActorSettings.FilterEditor = 0;	// wizard default
					}
					ActorSettings.FilterExcludeArchivedItems = chkArchive.Checked;
					ActorSettings.FilterExcludeDeletedItems = chkDeleted.Checked;

					ActorSettings.HighlightOverdueItems = chkHighlightOverdue.Checked;
					ActorSettings.HighlightPastEndItems = chkHighlightPastEnd.Checked;
					ActorSettings.HighlightHighestPriority = chkHighlightHighestPriority.Checked;
					ActorSettings.HighlightClosedItems = chkHighlightClosed.Checked;
					// Colors are stored as 32-bit ARGB integers from ToArgb, which Color.FromArgb
					// turns back into the same color.
					ActorSettings.HighlightOverdueItemsColor = pnlColorOverdue.BackColor.ToArgb();
					ActorSettings.HighlightPastEndItemsColor = pnlColorPastEnd.BackColor.ToArgb();
					ActorSettings.HighlightHighestPriorityColor = pnlColorPriority.BackColor.ToArgb();
					ActorSettings.HighlightClosedItemsColor = pnlColorClosed.BackColor.ToArgb();
					pnlColorClosed.BackColor = Color.FromArgb(ActorSettings.HighlightClosedItemsColor);

					ActorSettings.AutosizeSummary = chkAutosizeSummary.Checked;
					ActorSettings.ShowItemColors = chkShowItemColors.Checked;
					ActorSettings.DoubleClickInGridToOpenFolder = chkDblClickOpensFolder.Checked;
					ActorSettings.DoubleClickInGridToEditItem = chkDblClickEditItemGridItem.Checked;
					ActorSettings.DoubleClickInFolderViewToEditItem = chkDblClickEditFolderViewItem.Checked;
					ActorSettings.HighlightGridItemInFolderView = chkHighlightSelectedItemInFolderView.Checked;
					ActorSettings.AutoSortOnNewInlineItem = chkAutoSortOnNewInlineItem.Checked;
					ActorSettings.AutoSortOnItemShift = chkAutoSortOnItemShift.Checked;
					ActorSettings.PrintItemGridInLandscape = chkPrintItemGridInLandscape.Checked;
					try
					{	// test for valid date format
						DateTime.Now.ToString(cbDateFormat.Text);
						ActorSettings.DateTimeFormat = cbDateFormat.Text;
					}
					catch
					{
					}
					ActorSettings.InterpretCommonDates = chkInterpretCommonDates.Checked;
					ActorSettings.InterpretCommonDatesWithTime = chkInterpretCommonDatesWithTime.Checked;
					ActorSettings.EditTabs.Attributes = chkTabAttributes.Checked;
					ActorSettings.EditTabs.Colors = chkTabColors.Checked;
					ActorSettings.EditTabs.Links = chkTabLinks.Checked;
					ActorSettings.EditTabs.Time = chkTabTime.Checked;
					ActorSettings.EditTabs.Date = chkTabDate.Checked;
					ActorSettings.EditTabs.People = chkTabPeople.Checked;
					ActorSettings.EditTabs.Value = chkTabValue.Checked;
					ActorSettings.Rules.Progress100OnComplete = chkRuleCompleteProgress.Checked;
					ActorSettings.Rules.ClearOwnedByOnComplete = chkRuleCompleteOwnedBy.Checked;
					ActorSettings.Rules.ClearAssignedToOnComplete = chkRuleCompleteAssignedTo.Checked;
					ActorSettings.Rules.LinkProgressAndTime = chkRuleLinkProgressAndTime.Checked;
					ActorSettings.Rules.SetParentItemModifiedTime = chkRuleTouchParent.Checked;
					ActorSettings.Rules.SetOwnerItemModifiedTime = chkRuleTouchOwner.Checked;
					// The set-folder option gives 1, the no-action option gives 0, and anything
					// else gives 3.
					if (rbRuleFolderSet.Checked)
					{
						ActorSettings.Rules.FolderAction = 1;
					}
					else if (rbRuleFolderNoAction.Checked)
					{
						ActorSettings.Rules.FolderAction = 0;
					}
					else
					{
						ActorSettings.Rules.FolderAction = 3;
					}
					// When the move rule is checked but no destination node is selected,
					// MoveToItemIDOnComplete keeps its previous value. When the rule is unchecked,
					// the value is always reset to 0.
					if(chkRuleCompleteMove.Checked)
					{
						if(cbtMoveItem.SelectedNode!=null)
						{
							itemcpt = (ItemCpt)cbtMoveItem.SelectedNode.Tag;
							if(itemcpt!=null)
							{
								ActorSettings.Rules.MoveToItemIDOnComplete = itemcpt.ID;
							}
							else
							{
								ActorSettings.Rules.MoveToItemIDOnComplete = -1;
							}
						}
					}
					else
					{
						ActorSettings.Rules.MoveToItemIDOnComplete = 0;
					}

					ActorSettings.Reminders.SnoozePeriod = Convert.ToInt32(udSnooze.Value);
					// The snooze combo index is passed to Utils.Time.ShiftTimeUnit together with
					// TimeUnit.Minute and TimeUnit.Day, and the result is stored as an int.
					ActorSettings.Reminders.SnoozeUnits = (int)Utils.Time.ShiftTimeUnit(TimeUnit.Minute,cbSnooze.SelectedIndex,TimeUnit.Day);
					// Only the time of day is kept, as whole seconds since midnight: 08:30 gives
					// 30600, and any fractional seconds are cut off by the cast.
					ActorSettings.Reminders.MorningStartSeconds = (int)dtMorningStart.Value.TimeOfDay.TotalSeconds;
					ActorSettings.Reminders.ShowPopup = chkReminderPopup.Checked;
					ActorSettings.Reminders.TopMost = chkReminderTopMost.Checked;
					ActorSettings.Reminders.AutoClose = chkReminderAutoClose.Checked;
					ActorSettings.Reminders.SendEMail = chkReminderEMailMe.Checked;
					ActorSettings.Reminders.SendEMailToAssignedToUser = chkReminderEMailAssignee.Checked;
					ActorSettings.Reminders.SendEMailToOwnedByUser = chkReminderEMailOwner.Checked;
					ActorSettings.Reminders.RunProgram = txtReminderExe.Text;
					ActorSettings.QuickNotes.ShowOnLogin = chkQuickNotesViewOnLogin.Checked;
					ActorSettings.QuickNotes.TopMost = chkQuickNotesTopMost.Checked;
					ActorSettings.QuickNotes.ScrollToEnd = chkQuickNotesScroll.Checked;
					ActorSettings.EMail.SMTPServer = cbSMTPServer.Text;
					// A port that is not a whole number falls back to 25, so "587" stores 587 and
					// "abc" stores 25.
					try
					{
						ActorSettings.EMail.SMTPPort = Convert.ToInt32(cbSMTPPort.Text);
					}
					catch
					{
						ActorSettings.EMail.SMTPPort = 25;
					}
					// TLS is tested first, then SSL, and neither checked gives None. The test
					// e-mail handler uses the same order, so both pick the same mode.
					if(rbSMTPSecureTLS.Checked)
					{
						ActorSettings.EMail.SecureConnection = SecureConnectionType.TLS;
					}
					else if(rbSMTPSecureSSL.Checked)
					{
						ActorSettings.EMail.SecureConnection = SecureConnectionType.SSL;
					}
					else
					{
						ActorSettings.EMail.SecureConnection = SecureConnectionType.None;
					}
					ActorSettings.EMail.SSLRequired = false;
					ActorSettings.EMail.AuthenticationRequired = chkAuthRequired.Checked;
					ActorSettings.EMail.AccountName = txtAuthAccountName.Text;
				
					// If StringCodec throws, a warning is shown and the previously stored password
					// stays, while the rest of the user settings continue to save.
					try
					{	
						ActorSettings.EMail.Password = Drabetro.ProductLib.StringCodec.EncryptWithEcb(txtAuthPassword.Text);
					}
					catch (Exception exp)
					{
						MessageBox.Show("E-Mail authentication password may need to be reentered.\n\n" + exp.Message, "Unable to write e-mail password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					ActorSettings.EMail.CCMe = chkCC.Checked;
					ActorSettings.EditTabKeyIndenting = chkEditTabKeyIndent.Checked;
					ActorSettings.TextIndent = (int)udTextIndent.Value;
					ActorSettings.PasteTextWithoutFormatting = chkEditPasteTextWithoutFormatting.Checked;
					ActorSettings.PasteImageFilesAsImages = chkEditPasteImageFilesAsImages.Checked;

					ActorSettings.IncludeLoginNameWithTimeStamp = chkTimeStampIncludesLoginName.Checked;
					ActorSettings.IncludeTimeComponentWithTimeStamp = chkTimeStampIncludesTime.Checked;
					ActorSettings.HorizontalRuleLength = (int)udHorizontalRuleLength.Value;
					ActorSettings.ContentFontAndColor = ContentFontAndColor.Copy();
					ActorSettings.FolderViewFontAndColor = FolderViewFontAndColor.Copy();
					ActorSettings.FilterViewFontAndColor = FilterViewFontAndColor.Copy();
					ActorSettings.ItemGridFontAndColor = ItemGridFontAndColor.Copy();
					ActorSettings.CalendarFontAndColor = CalendarFontAndColor.Copy();
					ActorSettings.MonthViewFontAndColor = MonthViewFontAndColor.Copy();
					ActorSettings.WarnOnCancel = chkWarnOnCancel.Checked;
					ActorSettings.EscToCancel = chkEscToCancel.Checked;
					ActorSettings.PrintButtonPreviews = chkPrintButtonPreviews.Checked;
							
					// The user settings are written once, after every field above has been
					// assigned.
					ActorCpt.WriteSettings();
				}
					
				/* Notify all objects of options changes */
				if (savedHandlers != null)
				{  
					// The home filter's ID is captured before the handlers run. After the combo
					// tree is repopulated, the filter is looked up by that ID and selected again;
					// -1 stands for no selection.
					filtercpt = null;
					if (cbtHomeFilter.SelectedNode != null)
					{
						filtercpt = (FilterCpt)cbtHomeFilter.SelectedNode.Tag;
					}
					id = filtercpt != null ? filtercpt.ID : -1;

					// Handlers receive the form, the current actor and CurrentOptionContext. They
					// run only after every store above has been written.
					savedHandlers(this, ActorCpt, CurrentOptionContext);

					filtercpt = DBLayers.Filter.FindCptByID(id);
					Drabetro.TaskMerlin.Cpts.Filter.Control.PopulateComboBoxTree(DBLayers.Filter,cbtHomeFilter);
					Drabetro.TaskMerlin.Cpts.Control.SelectComboBoxTreeCpt(cbtHomeFilter,filtercpt,false);
				}

				/* Optionally shutdown and restart the application */
				if(PromptShutdownProgram)
				{
					// Only one prompt appears, and the exit prompt takes precedence, so a pending
					// restart is not offered when an exit is also pending. Answering No leaves the
					// program running with the new settings already saved.
					mr = MessageBox.Show("You must exit TaskMerlin for all the settings to take effect. Do you wish to exit now?","Exit TaskMerlin",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
					if(mr==DialogResult.Yes)
					{
						DBLayers.MsgHandler.Shutdown();
					}
				}
				else if(PromptRestartProgram)
				{
					mr = MessageBox.Show("You must restart TaskMerlin for all the settings to take effect. Do you wish to restart now?","Restart TaskMerlin",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
					if(mr==DialogResult.Yes)
					{
						DBLayers.MsgHandler.Restart();
					}
				}
			}
			catch(Exception e)
			{
				// Any exception from the steps above ends here as a warning. Groups written before
				// the failure stay saved, and later groups are not written.
				DBLayers.MsgHandler.Warning("Error in Options window","An error occurred while saving changes",e);
			}
		}

		void btnStartupDBAdd_Click(object sender, EventArgs e)
		{
			// Only the Path of the new DatabaseSettings reaches the form. Setting
			// txtStartupDB.Text also fires txtStartupDB_TextChanged, which selects the
			// open-startup-database option.
			DatabaseSettings dbconfig;

			dbconfig = new DatabaseSettings();
			dbconfig.Path = Options.General.DatabasePath;
			dbconfig.Server = Options.General.ServerName;
			dbconfig.AutoLogin = Options.General.AutoLoginEnabled;
			dbconfig.AutoLoginKey = Options.General.AutoLoginKey;
			dbconfig.LastLoginID = ActorCpt.ID;
			txtStartupDB.Text = dbconfig.Path;
		}

		void btnStartupDBBrowse_Click(object sender, EventArgs e)
		{
			DialogResult	dr;

			try
			{
				// The dialog opens on the current text. FilterIndex is one-based, so 1 selects the
				// tmdb entry; cancelling leaves the text box unchanged.
				dlgOpenFileStartupDB.Title = "Browse for startup database";
				dlgOpenFileStartupDB.FileName = txtStartupDB.Text;
				dlgOpenFileStartupDB.AddExtension = true;
				dlgOpenFileStartupDB.DefaultExt = "tmdb";
				dlgOpenFileStartupDB.Filter = "TaskMerlin Databases (*.tmdb)|*.tmdb|All Files (*.*)|*.*";
				dlgOpenFileStartupDB.FilterIndex = 1;
				dr = dlgOpenFileStartupDB.ShowDialog();
				if (dr == DialogResult.OK)
				{
					txtStartupDB.Text = dlgOpenFileStartupDB.FileName;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Database Browse Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		void txtStartupDB_TextChanged(object sender, EventArgs e)
		{
			// Any change to the text, including those made by the Add and Browse handlers, checks
			// rbOpenStartupDB, which SaveOptions stores as OpenStartupDatabase.
			rbOpenStartupDB.Checked = true;
		}


		void chkAuthRequired_CheckedChanged(object sender, EventArgs e)
		{
			// The account name and password controls inside the group are usable only while
			// authentication is required.
			grpAuthentication.Enabled = chkAuthRequired.Checked;
		}

		void chkAttachItem_CheckedChanged(object sender, EventArgs e)
		{
			chkAttachContentOnly.Enabled = chkAttachItem.Checked;
		}

		void chkHotKey_CheckedChanged(object sender, EventArgs e)
		{
			cbHotKeyModifier.Enabled = chkHotKey.Checked;
			cbHotKey.Enabled = chkHotKey.Checked;
		}

		void chkInterpretCommonDates_CheckedChanged(object sender, EventArgs e)
		{
			chkInterpretCommonDatesWithTime.Enabled = chkInterpretCommonDates.Checked;
		}


		void rtxtEMailMessage_Enter(object sender, EventArgs e)
		{
			// A form's AcceptButton is clicked by the Enter key. Clearing it while the message box
			// has focus lets Enter reach the text, and Leave restores btnOK.
			this.AcceptButton = null;
		}

		void rtxtEMailMessage_Leave(object sender, EventArgs e)
		{
			this.AcceptButton = btnOK;
		}

		void chkOutlookAttachmentLinks_CheckedChanged(object sender, EventArgs e)
		{
			SetOutlookAttachmentsFolder();
		}

		void SetOutlookAttachmentsFolder()
		{
			// The label, text box and browse button are enabled together, only while attachment
			// hyperlinks are on.
			lblOutlookAttachmentsFolder.Enabled = chkOutlookAttachmentLinks.Checked;
			txtOutlookAttachmentsFolder.Enabled = chkOutlookAttachmentLinks.Checked;
			btnOutlookAttachmentsFolder.Enabled = chkOutlookAttachmentLinks.Checked;
		}

		void btnOutlookAttachmentsFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg;
			string				fld;
			DialogResult		dr;

			dlg = new FolderBrowserDialog();
			dlg.Description = "Select the folder that Outlook attachments will be saved to (leave blank to use the default folder).";
			dlg.RootFolder = System.Environment.SpecialFolder.Desktop;
			dlg.ShowNewFolderButton = true;

			fld = txtOutlookAttachmentsFolder.Text;
			// An empty box opens the browser at a Drabetro\TaskMerlin\Attachments folder under
			// local application data. The text box itself stays empty unless a folder is
			// confirmed.
			if (fld == String.Empty) 
			{
				fld = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\Drabetro\\TaskMerlin\\Attachments";
			}
			dlg.SelectedPath = fld;
			dr = dlg.ShowDialog();
			// Cancelling keeps the existing text unchanged.
			if(dr != DialogResult.OK)
			{
				return;
			}
			txtOutlookAttachmentsFolder.Text = dlg.SelectedPath;
		}

		void btnEMailTest_Click(object sender, EventArgs e)
		{
			try
			{
				string				title;
				string				toAddress;
				string				fromAddress;
				SecureConnectionType enc;
				NetworkCredential	nc;
				string				SMTPHost;
				int					SMTPPort;
				string				subject;
				string				message;
				string				CC;
				ActorCpt			actorcpt;
				System.Net.Mail.Attachment	attachment;
				string				XMailer;

				// The test uses the unsaved values in the controls rather than the stored
				// settings, so an SMTP setup can be tried before saving.
				title = "Send Test E-Mail";
				actorcpt = this.ActorCpt;
				if (cbSMTPServer.Text == String.Empty)
				{
					MessageBox.Show("You must specify an SMTP host address.",title,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				try
				{
					// A port that is non-numeric, zero or negative ends the test with a message;
					// the throw routes the non-positive case into the same catch.
					SMTPPort = Convert.ToInt32(cbSMTPPort.Text);
					if(SMTPPort<=0)
					{
						throw new Exception("Invalid SMTP port number");
					}
				}
				catch
				{
					MessageBox.Show("You must specify an SMTP port number.",title,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				if(actorcpt.DBRow.EMailAddress==String.Empty)
				{
					MessageBox.Show("You must specify an e-mail address within your user profile which will be used as the sender address.\n\nTo specify your e-mail address, select \"User Profile\" from the \"Manage\" menu.",title,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				// TestEmailAddress persists between tests. It is first filled with the user's own
				// address, then replaced by whatever was last entered. A null result from the
				// input box ends the test and leaves it unchanged.
				if(TestEmailAddress==String.Empty)
				{
					TestEmailAddress = actorcpt.DBRow.EMailAddress;
				}
				toAddress = InputBoxForm.Show("Send test e-mail to this address: ", title, TestEmailAddress);
				if (toAddress == null)
				{
					return;
				}
				TestEmailAddress = toAddress;

				enc = SecureConnectionType.None;
				if(rbSMTPSecureTLS.Checked)
				{
					enc = SecureConnectionType.TLS;
				}
				else if(rbSMTPSecureSSL.Checked)
				{
					enc = SecureConnectionType.SSL;
				}
				nc = null;
				// Credentials are built only when authentication is checked, from the text
				// currently in the password box. A null nc also produces the "No" in the message
				// body.
				if(chkAuthRequired.Checked)
				{
					nc = new NetworkCredential(txtAuthAccountName.Text, txtAuthPassword.Text);
				}

				SMTPHost = cbSMTPServer.Text;
				SMTPPort = Convert.ToInt32(cbSMTPPort.Text);
				fromAddress = actorcpt.DBRow.EMailAddress;
				CC = String.Empty;
					
				subject = "TaskMerlin Send Test E-Mail";
				message = subject + ".\nFrom: " + fromAddress + "\nTo: " + toAddress + "\nDate: " + DateTime.Now.ToString() + "\nSMTP Server: " + SMTPHost + "\nSMTP Port: " + SMTPPort.ToString() + "\nSecure connection: " + enc.ToString() + "\nRequires Authentication: " + (nc==null ? "No" : "Yes") + "\n";
				attachment = null;
				// The button is disabled during the send and re-enabled on both the success path
				// and the failure path.
				btnEMailTest.Enabled = false;
				XMailer = DBLayers.Database.XMailer;
				EMail.Send(SMTPHost,SMTPPort,fromAddress,toAddress,CC,subject,message,attachment,enc,nc,XMailer);
				btnEMailTest.Enabled = true;
				MessageBox.Show("E-mail sent to " + toAddress,"E-Mail sent successfully ",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch(Exception exc)
			{
				btnEMailTest.Enabled = true;
				Cursor = Cursors.Default;
				DBLayers.MsgHandler.Warning("E-Mail send failed","",exc);
			}
		}

		void chkAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{
			// The interval and its label follow the auto-refresh check box; SaveOptions stores the
			// interval even while it is disabled.
			udAutoRefresh.Enabled = chkAutoRefresh.Checked;
			lblAutoRefresh.Enabled = chkAutoRefresh.Checked;
		}

		void btnSMTPHelp_Click(object sender, EventArgs e)
		{
			App.Help.ShowHelp(this,"OptionsTMUserEMail");
		}

		void btnEMailHelp_Click(object sender, EventArgs e)
		{
			App.Help.ShowTopic("WebHelp\\Reference\\item_fields.htm");
		}
	}
}
