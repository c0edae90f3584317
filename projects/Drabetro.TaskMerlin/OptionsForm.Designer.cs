using System;
using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Drabetro.Riverview;
using Drabetro.Dalvidex;
using Microsoft.Win32;

namespace Drabetro.TaskMerlin
{
    [DoNotObfuscate]
    partial class OptionsForm : KryptonForm
    {   
        private const string FontColor_ItemContent = "Item Content";
        private const string FontColor_FolderView = "Folder View";
        private const string FontColor_FilterView = "Filter View";
        private const string FontColor_ItemGrid = "Item Grid";
        private const string FontColor_Calendar = "Calendar";
        private const string FontColor_MonthView = "Month View";

        private const int FontColor_ItemContentIndex = 0;
        private const int FontColor_FolderViewIndex = 1;
        private const int FontColor_FilterViewIndex = 2;
        private const int FontColor_ItemGridIndex = 3;
        private const int FontColor_CalendarIndex = 4;
        private const int FontColor_MonthViewIndex = 5;

        private ImageList ImageList;

        private int Section_TaskMerlinUserIndex;
        private int Section_WindowsUserIndex;
        private int Section_DatabaseIndex;

        private OptionContext CurrentOptionContext;
        private bool PromptShutdownProgram = false;
        private bool PromptRestartProgram = false;

        private FontAndColorSettings ContentFontAndColor = new FontAndColorSettings();
        private FontAndColorSettings FolderViewFontAndColor = new FontAndColorSettings();
        private FontAndColorSettings FilterViewFontAndColor = new FontAndColorSettings();
        private FontAndColorSettings ItemGridFontAndColor = new FontAndColorSettings();
        private FontAndColorSettings CalendarFontAndColor = new FontAndColorSettings();
        private FontAndColorSettings MonthViewFontAndColor = new FontAndColorSettings();

        private AppOptions Options;
        private DBCptLayers DBLayers;
        private ActorCpt ActorCpt;

        private UserSettings ActorSettings;
        private TMDBSettings DBSettings;

        private string TestEmailAddress = string.Empty;

        private OptionsRequestHandler savedHandlers;

        internal event OptionsRequestHandler OptionsSaved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                savedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                savedHandlers -= value;
            }
        }

        private IContainer components;
        private Panel pnlMain;
        private Button btnCancel;
        private Button btnOK;
        private Label lblUsers;
        private PictureBox pbIcon;
        private ToolTip tipOptions;
        private PictureBox pbIf;
        private PropertyPane ppTMUFilters;
        private GroupBox grpFilterEditor;
        private RadioButton rbFilterQuery;
        private RadioButton rbFilterDesign;
        private RadioButton rbFilterWizard;
        private PictureBox pbTMUFilters;
        private Label lblTMUFilters;
        private ListBox lbDebug;
        private Label lblDivider;
        private PictureBox pbTMUItemGrid;
        private Label lblTMUItemGrid;
        private CheckBox chkAutosizeSummary;
        private PropertyPane ppTMUItemEditor;
        private GroupBox grpEditTabs;
        private CheckBox chkTabValue;
        private CheckBox chkTabPeople;
        private CheckBox chkTabDate;
        private CheckBox chkTabTime;
        private CheckBox chkTabLinks;
        private CheckBox chkTabAttributes;
        private PictureBox pbTMUItemEditor;
        private PropertyPane ppTMURules;
        private PictureBox pbTMURules;
        private Label lblTMURules;
        private PropertyPane ppTMUMiscellaneous;
        private PropertyTree ptOptions;
        private PropertyPane ppTMUItemGrid;
        private PropertyPane ppDebug;
        private GroupBox grpFilterApplied;
        private CheckBox chkDeleted;
        private CheckBox chkArchive;
        private Label lblTMUItemEditor;
        private PropertyPane ppDBGeneral;
        private PictureBox pbDBConnection;
        private Label lblDBConnection;
        private HelpProvider hlpOptions;
        private CheckBox chkTabColors;
        private Button btnHelp;
        private ColorDialog dlgColor;
        private Label lblDBDesc;
        private TextBox txtDBDesc;
        private PropertyPane ppTMUReminders;
        private PictureBox pbTMUReminders;
        private Label lblTMUReminders;
        private GroupBox grpSnooze;
        private NumericUpDown udSnooze;
        private ComboBox cbSnooze;
        private PropertyPane ppTMUQuickNotes;
        private PictureBox pbTMUQuickNotes;
        private Label lblTMUQuickNotes;
        private CheckBox chkQuickNotesViewOnLogin;
        private CheckBox chkQuickNotesTopMost;
        private CheckBox chkReminderTopMost;
        private PropertyPane ppTMUFontsAndColors;
        private PictureBox pbTMUFontsAndColors;
        private Label lblTMUFontsAndColors;
        private ComboBox cbFontShowSettings;
        private Button btnFontDefaults;
        private Label lblFontSize;
        private Label lblFontName;
        private Label lblFontForeColor;
        private Label lblFontColor;
        private Label lblFontBackColor;
        private TextBox txtFontSample;
        private Label lblFontSample;
        private ComboBox cbFontSize;
        private ComboBox cbFontName;
        private Label lblFontShowSettings;
        private Panel pnlFontBackColor;
        private Panel pnlFontForeColor;
        private Button btnApply;
        private PropertyPane ppWUStartup;
        private PictureBox pbWUStartup;
        private Label lblWUStartup;
        private GroupBox grpStartDB;
        private CheckBox chkEditTabKeyIndent;
        private RadioButton rbShowDBWizard;
        private RadioButton rbOpenLastDB;
        private RadioButton rbOpenStartupDB;
        private TextBox txtStartupDB;
        private CheckBox chkStartOnLogin;
        private Button btnStartupDBBrowse;
        private Button btnStartupDBAdd;
        private OpenFileDialog dlgOpenFileStartupDB;
        private GroupBox grpMorning;
        private DateTimePicker dtMorningStart;
        private PropertyPane ppTMUEMail;
        private PictureBox pbTMUEMail;
        private Label lblTMUEMail;
        private TabControl tabUserEMail;
        private TabPage tpEMailConnection;
        private Label lblSMTPPort;
        private Label lblSMTPServer;
        private TabPage tpEMailUserOptions;
        private TabPage tpEMailAuthentication;
        private CheckBox chkCC;
        private CheckBox chkAuthRequired;
        private GroupBox grpAuthentication;
        private TextBox txtAuthPassword;
        private Label lblAuthPassword;
        private TextBox txtAuthAccountName;
        private Label lblAuthAccountName;
        private PropertyPane ppWUMiscellaneous;
        private PictureBox pbTMUMiscellaneous;
        private Label lblTMUMiscellaneous;
        private CheckBox chkHotKey;
        private CheckBox chkTray;
        private PictureBox pbWUMiscellaneous;
        private Label lblWUMiscellaneous;
        private PropertyPane ppTMU;
        private PropertyPane ppDB;
        private PropertyPane ppWU;
        private PropertyPane ppDBRecurrence;
        private CheckBox chkRecur;
        private PictureBox pbDBRecurrence;
        private Label lblDBRecurrence;
        private PictureBox pbTMU;
        private Label lblTMU;
        private PictureBox pbWU;
        private Label lblWU;
        private PictureBox pbDB;
        private Label lblDB;
        private CheckBox chkRDS;
        private PropertyPane ppDBEMail;
        private TabControl tabEMailDatabase;
        private TabPage tpEMailTemplate;
        private RichTextBox rtxtEMailMessage;
        private Label lblEMailMessage;
        private Label lblEMailSubject;
        private TextBox txtEMailSubject;
        private TabPage tpEMailAttachments;
        private CheckBox chkAttachContentOnly;
        private GroupBox grpAttachment;
        private RadioButton rbAttachmentText;
        private RadioButton rbAttachmentRTF;
        private CheckBox chkAttachItem;
        private TabPage tpEMailDBOptions;
        private PictureBox pbDBEMail;
        private Label lblDBEMail;
        private GroupBox grpRecurDateFormat;
        private Label lblRecurDateExample;
        private ComboBox cbRecurDateFormat;
        private GroupBox grpDialog;
        private CheckBox chkWarnOnCancel;
        private CheckBox chkEscToCancel;
        private ComboBox cbHotKey;
        private ComboBox cbHotKeyModifier;
        private PropertyPane ppTMUItemTemplate;
        private PictureBox pbTMUItemTemplate;
        private Label lblTMUItemTemplate;
        private CheckBox chkEditPasteTextWithoutFormatting;
        private TabControl tcRules;
        private TabPage tpStatusType;
        private GroupBox grpCompleted;
        private CheckBox chkRuleCompleteMove;
        private ComboBoxTree cbtMoveItem;
        private CheckBox chkRuleCompleteAssignedTo;
        private CheckBox chkRuleCompleteProgress;
        private TabPage tpItemType;
        private GroupBox grpFolder;
        private TabPage tpRulesMisc;
        private CheckBox chkRuleLinkProgressAndTime;
        private RadioButton rbRuleFolderNoAction;
        private RadioButton rbRuleFolderSet;
        private RadioButton rbRuleFolderPrompt;
        private CheckBox chkAutoSortOnItemShift;
        private PropertyPane ppTMULogin;
        private PictureBox pbTMULogin;
        private Label lblTMULogin;
        private ComboBoxTree cbtHomeItem;
        private CheckBox chkHomeItem;
        private CheckBox chkAutoSortOnNewInlineItem;
        private CheckBox chkDblClickOpensFolder;
        private PropertyPane ppTMUDateTime;
        private CheckBox chkInterpretCommonDates;
        private PictureBox pbTMUDateTime;
        private Label lblTMUDateTime;
        private Label lblDate;
        private ComboBox cbDateFormat;
        private Label lblDateExample;
        private CheckBox chkInterpretCommonDatesWithTime;
        private NumericUpDown udTextIndent;
        private Label lblTextIndent;
        private PropertyPane ppTMUFolderView;
        private PictureBox pbTMUFolderView;
        private Label label1;
        private CheckBox chkDblClickEditItemGridItem;
        private CheckBox chkDblClickEditFolderViewItem;
        private CheckBox chkHighlightSelectedItemInFolderView;
        private GroupBox grpReminderDue;
        private Label lblReminderExe;
        private CheckBox chkReminderEMailMe;
        private CheckBox chkReminderPopup;
        private TextBox txtReminderExe;
        private GroupBox grpEMail;
        private CheckBox chkEMailOwn;
        private CheckBox chkEMailAssign;
        private Button btnDateFormat;
        private Button btnRecurDateFormat;
        private PropertyPane ppDBOutlook;
        private PictureBox pbDBOutlook;
        private Label lblDBOutlook;
        private CheckBox chkOutlookItemLinks;
        private TextBox txtOutlookAttachmentsFolder;
        private Label lblOutlookAttachmentsFolder;
        private Button btnOutlookAttachmentsFolder;
        private Button btnEMailTest;
        private CheckBox chkOutlookAttachmentLinks;
        private GroupBox grpSMTPSecure;
        private RadioButton rbSMTPSecureSSL;
        private RadioButton rbSMTPSecureTLS;
        private RadioButton rbSMTPSecureNone;
        private ComboBox cbSMTPPort;
        private ComboBox cbSMTPServer;
        private Button btnSMTPHelp;
        private CheckBox chkPrintItemGridInLandscape;
        private ComboBox cbHomeItem;
        private Label lblHomeItem;
        private ComboBoxTree cbtHomeFilter;
        private CheckBox chkRuleCompleteOwnedBy;
        private CheckBox chkPromptBeforeAddingItem;
        private CheckBox chkEMailAssignStatusChange;
        private CheckBox chkReminderAutoClose;
        private GroupBox grpRulesOnUpdate;
        private CheckBox chkRuleTouchOwner;
        private CheckBox chkRuleTouchParent;
        private PropertyPane ppDBFields;
        private PictureBox pbDBFields;
        private Label label2;
        private CheckBox chkFieldsValuesPrependUnits;
        private Label lblFieldsValue;
        private TextBox txtFieldsValue;
        private GroupBox grpEditTime;
        private TextBox txtTimeIncrement;
        private Label lblTimeIncrement;
        private Label lblTimeDecimalPlaces;
        private NumericUpDown udTimeDecimalPlaces;
        private GroupBox grpEditValue;
        private TextBox txtValueIncrement;
        private Label lblValueIncrement;
        private Label lblValueDecimalPlaces;
        private NumericUpDown udValueDecimalPlaces;
        private Label lblHotKey;
        private NumericUpDown udHorizontalRuleLength;
        private Label lblHorizontalRuleLength;
        private Button btnEMailHelp;
        private PropertyPane ppTMUCalendar;
        private PictureBox pbTMUCalendar;
        private Label label3;
        private ComboBoxTree cbtCalendarFolder;
        private ComboBox cbTimeScale;
        private Label lblTimeScale;
        private ComboBox cbFirstWorkDay;
        private Label lblFirstWorkDay;
        private ComboBox cbLastWorkDay;
        private Label lblLastWorkDay;
        private Label lblCalendarEndTime;
        private DateTimePicker dtCalendarEndTime;
        private Label lblCalendarStartTime;
        private DateTimePicker dtCalendarStartTime;
        private GroupBox grpLogin;
        private CheckBox chkCalendarEditing;
        private CheckBox chkFolderEditing;
        private CheckBox chkPreviewEditing;
        private CheckBox chkItemGridEditing;
        private GroupBox grpMultiUser;
        private Label lblAutoRefresh;
        private NumericUpDown udAutoRefresh;
        private CheckBox chkAutoRefresh;
        private CheckBox chkWebLockingEnabled;
        private ComboBox cbFirstDayOfWeek;
        private Label lblFirstDayOfWeek;
        private PropertyPane ppWUVisual;
        private CheckBox chkFormChrome;
        private Label lblRender;
        private ComboBox cbRender;
        private CheckBox chkVisualStyles;
        private PictureBox pictureBox1;
        private Label label4;
        private GroupBox grpCalendarImages;
        private CheckBox chkCalendarImageItemType;
        private CheckBox chkCalendarImageStatusType;
        private CheckBox chkCalendarImageImpactType;
        private CheckBox chkCalendarImagePriorityType;
        private CheckBox chkCalendarImageContextType;
        private CheckBox chkCalendarImageAssignedTo;
        private CheckBox chkShowItemsInFolderView;
        private CheckBox chkShowFoldersInGrid;
        private CheckBox chkShowCompletedItemsInGrid;
        private CheckBox chkShowCompletedItemsInCalendar;
        private Label chkCalendarFolder;
        private CheckBox chkEMailOwnStatusChange;
        private CheckBox chkPrintButtonPreviews;
        private CheckBox chkReminderEMailOwner;
        private CheckBox chkReminderEMailAssignee;
        private CheckBox chkQuickNotesScroll;
        private GroupBox grpEditTimeStamp;
        private CheckBox chkTimeStampIncludesTime;
        private CheckBox chkTimeStampIncludesLoginName;
        private CheckBox chkShowCompletedItemsInFolderView;
        private TabPage tpRulesColors;
        private GroupBox grpHighlight;
        private Panel pnlColorPastEnd;
        private CheckBox chkHighlightPastEnd;
        private Panel pnlColorClosed;
        private CheckBox chkHighlightClosed;
        private Panel pnlColorPriority;
        private Panel pnlColorOverdue;
        private CheckBox chkHighlightHighestPriority;
        private CheckBox chkHighlightOverdue;
        private CheckBox chkShowItemColors;
        private CheckBox chkPromptForPastingAppointments;
        private CheckBox chkEditPasteImageFilesAsImages;
        private Label lblCalendarLines;
        private NumericUpDown udCalendarLines;
        private ComboBox comboBox2;
        private Label label6;
        private CheckBox checkBox2;
        private NumericUpDown udPrintFolderGridSummaryWidth;
        private Label lblPrintFolderGridSummaryWidth;
        private CheckBox chkEMailExceptLoginUser;
        private Label lblEMailAssign;
        private Label lblEMailOwn;
        private CheckBox chkEMailAssignDueDateChange;
        private CheckBox chkEMailAssignPriorityChange;
        private CheckBox chkEMailOwnDueDateChange;
        private CheckBox chkEMailOwnPriorityChange;
        private GroupBox grpTemplateAssignedTo;
        private RadioButton rbTemplateAssignedTo;
        private RadioButton rbTemplateAssignedToInherit;
        private ComboBoxMenu cbmTemplateAssignedTo;
        private GroupBox grpTemplateOwnedBy;
        private RadioButton rbTemplateOwnedBy;
        private RadioButton rbTemplateOwnedByInherit;
        private ComboBoxMenu cbmTemplateOwnedBy;
        private GroupBox grpTemplateContact;
        private RadioButton rbTemplateContact;
        private RadioButton rbTemplateContactInherit;
        private ComboBoxMenu cbmTemplateContact;
        private CheckBox chkShowNumberOfWeeksInCalendar;

        internal OptionsForm(AppOptions options, DBCptLayers dbLayers, ActorCpt actorCpt, OptionContext optionContext)
        {
            InitializeComponent();

            ptOptions.ScaleFactor = new SizeF(this.CurrentAutoScaleDimensions.Width / 6, this.CurrentAutoScaleDimensions.Height / 13);

            DBLayers = dbLayers;
            ActorCpt = actorCpt;
            CurrentOptionContext = optionContext;
            Options = options;
            DBSettings = DBLayers.DBSettings;
            ActorCpt.RefreshActorSettings(); // Gets a wee bit out of sync at times.
            ActorSettings = ActorCpt.Settings;

            CreateImageList();

            Icon = App.Product.AppIcon;
        }
        	protected override void Dispose(bool disposing)
	        {
		        if (disposing)
                {
			        if (components != null)
                    {
				        components.Dispose();
			        }
                    cbtMoveItem.Dispose();
                    ImageList.Dispose();
		        }
		        base.Dispose(disposing);
	        }

            private void CreateImageList()
            {
                ImageList = new ImageList();
                ImageList.ColorDepth = ColorDepth.Depth32Bit;
                ptOptions.ImageList = ImageList;

                int i = 0;

                Section_TaskMerlinUserIndex = i;

                ImageList.Images.Add(Resources.Options.Options.TaskMerlinUser); i++;                      
                ImageList.Images.Add(Resources.Options.Options.Login); i++;
                ImageList.Images.Add(Resources.Options.Options.ItemGrid); i++;
                ImageList.Images.Add(Resources.Options.Options.Calendar); i++;
                ImageList.Images.Add(Resources.Options.Options.FolderView); i++;
                ImageList.Images.Add(Resources.Options.Options.DateTime); i++;
                ImageList.Images.Add(Resources.Options.Options.QuickNotes); i++;
                ImageList.Images.Add(Resources.Options.Options.FontsAndColors); i++;
                ImageList.Images.Add(Resources.Options.Options.Edit); i++;
                ImageList.Images.Add(Resources.Options.Options.Form); i++;
                ImageList.Images.Add(Resources.Options.Options.Filter); i++;
                ImageList.Images.Add(Resources.Options.Options.Rules); i++;
                ImageList.Images.Add(Resources.Options.Options.Reminder); i++;
                ImageList.Images.Add(Resources.Options.Options.EMail); i++;
                ImageList.Images.Add(Resources.Options.Options.Miscellaneous); i++;

                Section_WindowsUserIndex = i;

                ImageList.Images.Add(Resources.Options.Options.WindowsUser); i++;
                ImageList.Images.Add(Resources.Options.Options.Login); i++;
                ImageList.Images.Add(Resources.Options.Options.Visual); i++;
                ImageList.Images.Add(Resources.Options.Options.Miscellaneous); i++;

                Section_DatabaseIndex = i;

                ImageList.Images.Add(Resources.Options.Options.Database); i++;
                ImageList.Images.Add(Resources.Options.Options.Database2); i++;
                ImageList.Images.Add(Resources.Options.Options.EMail); i++;
                ImageList.Images.Add(Resources.Options.Options.Outlook); i++;
                ImageList.Images.Add(Resources.Options.Options.Recur); i++;
                ImageList.Images.Add(Resources.Options.Options.Fields); i++;
            }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            LoadOptions(CurrentOptionContext);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveOptions();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveOptions();
        }
    }
}
