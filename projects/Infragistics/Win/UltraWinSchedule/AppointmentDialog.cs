/*
 * Dialog form for editing one appointment that belongs to an UltraCalendarInfo, or for building a
 * new one that is added on save. The constructor copies the appointment into the controls through
 * InitializeFromAppointment. Edits then set the contentsChanged and appointmentTimeChanged flags,
 * and the time handlers keep start, end and appointmentDuration in step while CheckForConflicts
 * updates a warning band. SaveItem writes the control values into a temporary appointment and
 * passes it through the calendar's validation event. It then copies the result onto the live
 * appointment or adds the new one, and applies any recurrence change held in appointmentRecurrence
 * and recurrenceDialogResult. Subscriptions to the appointment and to the appointments collection
 * let the dialog react to outside edits, deletion and disposal, and the Closing handler offers to
 * save and removes those subscriptions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel; 
using Infragistics;


namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentDialog Class

	/// <summary>
	/// Dialog for creating and editing appointments.
	/// </summary>
	public class AppointmentDialog : System.Windows.Forms.Form
	{

		#region Constants

		/// <summary>
		/// Tab keys must equal the Key values given to the two tabs in InitializeComponent, because
		/// InitializeLocalizableDialogStrings looks the tabs up through Tabs[key].
		/// </summary>
		private const string TAB_KEY_ACTION						= "Action";
		private const string TAB_KEY_DESCRIPTION					= "Description";
		/// <summary>
		/// Tool keys are used both to create the tools and to dispatch in tbmMain_ToolClick; a menu
		/// item and a toolbar button with the same key share SharedProps, so enabling or captioning
		/// one changes both.
		/// </summary>
		private const string TOOL_KEY_CLOSE						= "Close";
		private const string TOOL_KEY_COPY						= "Copy";
		private const string TOOL_KEY_CUT							= "Cut";
		private const string TOOL_KEY_DELETE						= "Delete";
		private const string TOOL_KEY_DELETEBUTTON				= "DeleteButton";
		private const string TOOL_KEY_EDIT						= "Edit";
		private const string TOOL_KEY_FILE						= "File";
		private const string TOOL_KEY_PASTE						= "Paste";
		private const string TOOL_KEY_RECURRENCE					= "Recurrence";
		private const string TOOL_KEY_REFRESH					= "Refresh";
		private const string TOOL_KEY_SAVE						= "Save";
		private const string TOOL_KEY_SAVEANDCLOSE				= "SaveandClose";
		private const string TOOL_KEY_SELECTALL					= "SelectAll";
		private const string TOOL_KEY_UNDO						= "Undo";

		/// <summary>
		/// Pixel gap that ShowAndRepositionWarning leaves below the warning panel and at the bottom
		/// of the client area when it sizes pnlStandard.
		/// </summary>
		private const int panelBuffer = 4;

		#endregion // Constants

		#region WarningType Enum
		
		/// <summary>
		/// Warn maps each value except None and Uninitialized to a localized message in lblWarning
		/// and remembers the value in currentWarningState.
		/// </summary>
		internal enum WarningType
		{
			None = 0,
			PastAppointment = 1,
			AppoinmentConflict = 2,
			/// <summary>
			/// Uninitialized is the starting state, so the first Warn call never equals
			/// currentWarningState and always sets the band up.
			/// </summary>
			Uninitialized = 3,
			AdjacentAppointment = 4,
			AllOccurrencesInPast = 5,
			/// <summary>
			/// RecurrenceConflict and AdjacentRecurrence are the only values whose message depends
			/// on a conflict count passed to Warn.
			/// </summary>
			RecurrenceConflict = 6,
			AdjacentRecurrence = 7
		}

		#endregion // WarningType Enum

		#region Fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Live appointment being edited. The constructor sets it to null for a new appointment,
		/// and SaveItem assigns the added appointment once validation allows saving.
		/// </summary>
		private Appointment appointment;
		/// <summary>
		/// Last warning shown; Warn returns early when asked for the same value again.
		/// </summary>
		WarningType currentWarningState = WarningType.Uninitialized;
		/// <summary>
		/// Pending recurrence rule from the recurrence dialog or a display-event handler. It is
		/// applied to the appointment only in SaveItem, and only according to
		/// recurrenceDialogResult.
		/// </summary>
		private AppointmentRecurrence appointmentRecurrence = null;
		/// <summary>
		/// The constructor argument, kept even when appointment is cleared for a new appointment.
		/// ExistingRecurrence, the owner filter in CheckForConflicts and the recurrence tool all
		/// read it, and the recurrence flow can switch it to the recurring root.
		/// </summary>
		private Appointment initialAppointment = null;
		/// <summary>
		/// Cleared when InitializeFileOpenDialog fails, which makes the browse button do nothing.
		/// </summary>
		private bool canDisplayFileOpenDialog = true;

		// Calendar combos used in place of the date time pickers
		private UltraCalendarCombo calStartTime = null;
		/// <summary>
		/// Null when the pickers were not swapped (design mode or a SecurityException in
		/// SwapCalendarCombo); code then falls back to the picker alone.
		/// </summary>
		private UltraCalendarCombo calEndTime = null;
		/// <summary>
		/// Calendar whose appointments, settings and events the dialog uses throughout; every save,
		/// delete and tool path checks it for disposal first.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo = null;

		private System.Windows.Forms.PictureBox picPastAppointment;
		private Infragistics.Win.Misc.UltraLabel lblStartTime;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboReminderTime;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEndTime;
		private Infragistics.Win.Misc.UltraLabel lblLocation; 
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkReminder;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboStartTime;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllDayEvent;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboLocation;
		private Infragistics.Win.Misc.UltraLabel lblEndTime;
		/// <summary>
		/// After SwapCalendarCombo removes it from its parent, this picker still holds a full date
		/// and time. StartTimeValue takes only its time part and combines it with the combo's date.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtpStartTime;
		private Infragistics.Win.Misc.UltraLabel lblSubject;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSubject;
		private Infragistics.Win.Misc.UltraLabel lblWarning;
		/// <summary>
		/// Created lazily by the SubObjectDisposedEventHandler property.
		/// </summary>
		private Infragistics.Shared.SubObjectDisposedEventHandler subObjectDisposedEventHandler;
		/// <summary>
		/// Span between start and end. UpdateStartTimeInfo moves the end by this span when the
		/// start changes, and UpdateEndTimeInfo recomputes it when the end changes.
		/// </summary>
		private System.TimeSpan appointmentDuration;
		/// <summary>
		/// Set while a date drop-down is open, so ValueChanged does not move the end or recompute
		/// the span until CloseUp.
		/// </summary>
		private bool isDTPDropped = false;
		private System.Windows.Forms.ImageList ilToolbar;
		private System.Windows.Forms.ColorDialog colorDialogBarColor;
		/// <summary>
		/// BackColor shows the chosen bar color; a non-null Tag marks that Reset was chosen, so
		/// SaveItem restores the default instead of copying the swatch.
		/// </summary>
		private System.Windows.Forms.PictureBox picBarColor;
		private Infragistics.Win.Misc.UltraDropDownButton btnShowColorDialog;
		private Infragistics.Win.IGControls.IGContextMenu cmBarColor;
		private Infragistics.Win.IGControls.IGMenuItem miBarColorReset;
		private Infragistics.Win.Misc.UltraLabel lblBarColor;
		private System.Windows.Forms.Panel pnlWarning;
		private System.Windows.Forms.Panel pnlStandard;
		private System.Windows.Forms.DateTimePicker dtpEndTime;

		/// <summary>
		/// Set by any user edit. It makes Closing offer to save, lets SaveItem skip work when
		/// nothing changed, and InitializeFromAppointment clears it after loading.
		/// </summary>
		private bool contentsChanged = false;
		/// <summary>
		/// BarColor is written to the appointment only when this is true, so an untouched swatch
		/// never turns the default color into an explicit one.
		/// </summary>
		private bool barColorChanged = false;

		#region ActionTab Fields

		// Stuff for Action Tab
		//
		// Textbox with command line for running program
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
		/// <summary>
		/// Its checked and enabled states together gate the command, parameters and browse controls
		/// through ActionEnabledChanged.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkActionEnabled;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboActionCommand;
		private Infragistics.Win.Misc.UltraLabel lblActionCommand;
		private Infragistics.Win.Misc.UltraButton btnLoadFileName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtActionParameters;
		private Infragistics.Win.Misc.UltraLabel lblActionParameters;
		/// <summary>
		/// DefaultExt, Filter and Title come from resources in InitializeFileOpenDialog.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialogAction;

		// End Stuff for Action Tab

		#endregion // ActionTab Fields

		private		Infragistics.Shared.SubObjectPropChangeEventHandler		subObjectPropChangeHandler;

		/// <summary>
		/// Set when the appointment is deleted here or disposed elsewhere. The Closing handler then
		/// skips its save prompt and DelayedCheckForConflicts does nothing.
		/// </summary>
		private		bool				deleted;

		// Flag indicating that we are in the process of deleting this
		// appointment. If this is true, we don't ask the user if they
		// want to abort the changes that they make because they can't
		// do anything else while the delete message box is up.
		private		bool				isDeleting;
		/// <summary>
		/// Owns the File and Edit menus, the main toolbar and the Edit context menu attached to the
		/// text controls.
		/// </summary>
		private UltraWinToolbars.UltraToolbarsManager tbmMain;

		/// <summary>
		/// Kept so DisposeUserPrefChanged can detach the same delegate from the static SystemEvents
		/// event, which otherwise holds a reference to this form.
		/// </summary>
		private Microsoft.Win32.UserPreferenceChangedEventHandler         userPreferenceChangedHandler;
		/// <summary>
		/// Outcome of the last recurrence edit. SaveItem removes the rule on RemoveRecurrence,
		/// applies appointmentRecurrence on Ok and changes nothing on Cancel.
		/// </summary>
		private RecurrenceDialogResult recurrenceDialogResult = RecurrenceDialogResult.Cancel;
		private Infragistics.Win.Misc.UltraLabel lblRecurrenceInfo;
		private System.Windows.Forms.Panel pnlStartEndTime;
		private System.Windows.Forms.Panel pnlSubjectLocation;
		private System.Windows.Forms.Panel pnlRecurrenceDescription;
		private System.Windows.Forms.Panel pnlReminderInfo;
		/// <summary>
		/// Fill panel that hosts grpMain between the four toolbar dock areas.
		/// </summary>
		private System.Windows.Forms.Panel AppointmentDialog_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AppointmentDialog_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AppointmentDialog_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AppointmentDialog_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AppointmentDialog_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Styles the standard controls; UpdateAppStylingSettings sets its mode and default style
		/// set and library.
		/// </summary>
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.Misc.UltraGroupBox grpMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabDescAction;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		/// <summary>
		/// The clipboard tools are hidden or disabled unless the thread is STA, because the Windows
		/// Forms Clipboard class needs an STA thread.
		/// </summary>
		private System.Threading.ApartmentState CurrentApartmentState
		{
			get
			{
				return System.Threading.Thread.CurrentThread.GetApartmentState();
			}
		}
		/// <summary>
		/// Set only by text changes in the six time controls. SaveItem uses it to decide whether to
		/// move an all-day appointment into a logical day and whether to enforce the logical-day
		/// checks.
		/// </summary>
		private bool appointmentTimeChanged;
		/// <summary>
		/// Result of the last BeginInvoke of DelayedCheckForConflicts. A new request is posted only
		/// after the previous one completes, so a burst of collection changes queues a single
		/// check.
		/// </summary>
		private System.IAsyncResult asyncCheckForConflicts;

		// Style Fields
		private string styleSetName = string.Empty;
		/// <summary>
		/// Starts true, then the constructor copies the calendar's setting through the
		/// UseAppStyling property.
		/// </summary>
		private bool useAppStyling = true;
		private string styleLibraryName = string.Empty;
		
		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Constructs a new AppointmentDialog.
		/// </summary>
		/// <param name="owningCalendarInfo">The UltraCalendarInfo that owns this dialog.</param>
		/// <param name="appointment">An Appointment to initialize the dialog with.</param>
		/// <param name="isExistingAppointment">If true, this appointment will be saved when the dialog is closed; if false, the appointment caller is responsibile for adding it to the CalendarInfo and saving it.</param>
		public AppointmentDialog( UltraCalendarInfo owningCalendarInfo, Appointment appointment, bool isExistingAppointment)
		{
			// Both arguments are required; either null throws before any control is created.
			if (owningCalendarInfo == null || appointment == null)
			{
				throw new ArgumentNullException();
			}

			// The appointment does not belong to a logical day.  See if we can and should
			// move it into the current logical day.
			//
			if (appointment.CalendarInfo == null && owningCalendarInfo.IsLogicalDayDifferent)
			{
				// Only an appointment not yet attached to a calendar is moved, and this happens
				// before the controls are built, so InitializeFromAppointment reads the moved
				// times.
				appointment.MoveIntoToLogicalDay();
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replace the DateTimePickers with CalendarCombos.
			if (!owningCalendarInfo.DesignMode)
			{
				// Each picker is replaced in its parent by a calendar combo that takes over its
				// event handlers. This needs InitializeComponent first because it copies the
				// picker's layout and format, and in design mode the pickers stay.
				SwapCalendarCombo(dtpStartTime);
				SwapCalendarCombo(dtpEndTime);
			}

			// Runs after the swap so the culture date format reaches both the pickers and the new
			// combos.
			FormatDateTimeControls();

			try 
			{
				// The locale-change subscription is attempted only when the UI permission demand
				// succeeds. A failure is swallowed, and then dates are not reformatted when the
				// locale changes.
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				perm.Demand();
				InitUserPreferenceChanged();
			} 
			catch
			{}

			// Fields are set only now because InitializeFromAppointment and everything after read
			// them.
			this.owningCalendarInfo = owningCalendarInfo; 
			this.appointment = appointment;
			// initialAppointment keeps the argument even after appointment is set to null below
			// for a new appointment.
			initialAppointment = this.appointment;

			// Only an existing appointment is watched for outside edits, disposal and collection
			// changes; a new one is hooked in SaveItem when it is added.
			if ( isExistingAppointment )
			{
				this.owningCalendarInfo.Appointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
				this.appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Order matters: the localized strings can replace the date format set above, and
			// InitializeFromAppointment then overwrites the generic localized title through
			// UpdateCaption.
			this.InitializeFileOpenDialog();
			this.InitializeLocalizableDialogStrings();
			// Runs while appointment is still set, even for a new appointment, so the controls
			// show the passed-in values.
			this.InitializeFromAppointment();

			// For a new appointment whose bar color was set explicitly, the flag ensures SaveItem
			// carries that color into the appointment it creates.
			if ( isExistingAppointment == false )
			{
				if (this.appointment != null)
				{
					if (this.appointment.ShouldSerializeBarColor())
						this.barColorChanged = true;
				}
			}

			// When the calendar forbids all-day events, the checkbox is hidden and the time combos
			// are forced visible.
			if ( this.owningCalendarInfo.AllowAllDayEvents == false )
			{
				// Hide the all day stuff
				//
				this.chkAllDayEvent.Visible = false;
				this.cboStartTime.Visible = true;
				this.cboEndTime.Visible = true;
			}
			else
				this.chkAllDayEvent.Visible = true;
			
			// For a recurrence root the recurrence description replaces the start and end
			// controls.
			ShowRecurrenceInfoLabel(this.appointment.IsRecurringAppointmentRoot);
			if ( isExistingAppointment == false )
			{
				// From here a null appointment means "new": SaveItem builds an appointment from
				// the controls and adds it.
				this.appointment = null;
			}

			// Refresh starts disabled. It is enabled when the user declines to reload after an
			// outside change, or when a recurrence edit leaves contents changed.
			this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.Enabled = false;

			// SetControlsEnabledState keeps this tool disabled whenever recurring appointments are
			// not allowed.
			if (!this.owningCalendarInfo.AllowRecurringAppointments)
				this.tbmMain.Tools[TOOL_KEY_RECURRENCE].SharedProps.Enabled = false;
			
			// The clipboard tools are hidden off STA threads, matching ShouldEnabledCutCopy and
			// ShouldEnablePaste, which return false there.
			if( this.CurrentApartmentState != System.Threading.ApartmentState.STA )
			{
				this.tbmMain.Tools[TOOL_KEY_COPY].SharedProps.Visible = false;
				this.tbmMain.Tools[TOOL_KEY_CUT].SharedProps.Visible = false;
				this.tbmMain.Tools[TOOL_KEY_PASTE].SharedProps.Visible = false;
			}

			if (owningCalendarInfo != null)
			{
				// The style setters reapply styling only once a handle exists; before that,
				// AppointmentDialog_Load applies it.
				this.StyleSetName = owningCalendarInfo.StyleSetName;
				this.UseAppStyling = owningCalendarInfo.UseAppStyling;
				this.SpellCheckerForActivityDescription = owningCalendarInfo.SpellCheckerForActivityDescription;
				this.SpellCheckerForAppointmentSubject = owningCalendarInfo.SpellCheckerForAppointmentSubject;

				if (this.owningCalendarInfo.DialogOwner != null)
				{
					// Making the configured window the owner keeps this dialog tied to it.
					this.Owner = this.owningCalendarInfo.DialogOwner;
				}
			}
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="AppointmentDialog"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when disposing. A failure while removing handlers is
			// ignored so the components container is still disposed.
			if( disposing )
			{
				// unhook from events
				try
				{
					// Removes the toolbar handlers attached in InitializeComponent.
					this.tbmMain.ToolClick -= new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbmMain_ToolClick);
					this.tbmMain.BeforeToolDropdown -= new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.tbmMain_BeforeToolDropdown);

					// The handlers are removed from the combo when a swap happened, otherwise from
					// the picker, matching where SwapCalendarCombo left them.
					if (this.calStartTime != null)
					{
						this.calStartTime.AfterDropDown -= new EventHandler(this.dtpStartTime_DropDown);
						this.calStartTime.TextChanged -= new EventHandler(this.ControlTextChanged);
						this.calStartTime.AfterCloseUp -= new EventHandler(this.dtpStartTime_CloseUp);
						this.calStartTime.Leave -= new EventHandler(this.dtpStartTime_Leave);
						this.calStartTime.ValueChanged -= new EventHandler(this.dtpStartTime_ValueChanged);
					}
					else
					{
						this.dtpStartTime.DropDown -= new EventHandler(this.dtpStartTime_DropDown);
						this.dtpStartTime.TextChanged -= new EventHandler(this.ControlTextChanged);
						this.dtpStartTime.CloseUp -= new EventHandler(this.dtpStartTime_CloseUp);
						this.dtpStartTime.Leave -= new EventHandler(this.dtpStartTime_Leave);
						this.dtpStartTime.ValueChanged -= new EventHandler(this.dtpStartTime_ValueChanged);
					}

					if (this.calEndTime != null)
					{
						this.calEndTime.AfterDropDown -= new EventHandler(this.dtpEndTime_DropDown);
						this.calEndTime.TextChanged -= new EventHandler(this.ControlTextChanged);
						this.calEndTime.AfterCloseUp -= new EventHandler(this.dtpEndTime_CloseUp);
						this.calEndTime.Leave -= new EventHandler(this.dtpEndTime_Leave);
						this.calEndTime.ValueChanged -= new EventHandler(this.dtpEndTime_ValueChanged);
					}
					else
					{
						this.dtpEndTime.DropDown -= new EventHandler(this.dtpEndTime_DropDown);
						this.dtpEndTime.TextChanged -= new EventHandler(this.ControlTextChanged);
						this.dtpEndTime.CloseUp -= new EventHandler(this.dtpEndTime_CloseUp);
						this.dtpEndTime.Leave -= new EventHandler(this.dtpEndTime_Leave);
						this.dtpEndTime.ValueChanged -= new EventHandler(this.dtpEndTime_ValueChanged);
					}
				}
				catch (Exception)
				{ 
				}

				// The container disposes the image list, toolbars manager and styler created with
				// it in InitializeComponent.
				if( this.components != null )
					this.components.Dispose();

				// Ensure that we unhook from the responder if it is still hooked up. 
				try
				{
					// The static SystemEvents subscription is removed here in its own try block,
					// so a failure above does not prevent it.
					DisposeUserPrefChanged();
				}
				catch
				{ }
			}

			// Base disposal runs on both the disposing and finalizer paths.
			base.Dispose( disposing );
		}

		#endregion //Dispose

		#endregion //Base Class Overrides

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. It builds the panels, tabs and editors, creates every tool twice (a
		/// shared definition plus menu or toolbar instances) under the TOOL_KEY constants, and
		/// attaches the event handlers. Most texts set here are replaced later by
		/// InitializeLocalizableDialogStrings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentDialog));
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenuBar");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_KEY_FILE);
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_KEY_EDIT);
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolbarMain");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SAVEANDCLOSE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_DELETEBUTTON);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_RECURRENCE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_REFRESH);
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_KEY_FILE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SAVE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_DELETE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_CLOSE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SAVE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_DELETE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_CLOSE);
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_KEY_EDIT);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_UNDO);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_CUT);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_COPY);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_PASTE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SELECTALL);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_UNDO);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_CUT);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_COPY);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_PASTE);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SELECTALL);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_SAVEANDCLOSE);
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_DELETEBUTTON);
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_RECURRENCE);
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_KEY_REFRESH);
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblActionParameters = new Infragistics.Win.Misc.UltraLabel();
			this.txtActionParameters = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.btnLoadFileName = new Infragistics.Win.Misc.UltraButton();
			this.lblActionCommand = new Infragistics.Win.Misc.UltraLabel();
			this.cboActionCommand = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chkActionEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
			this.colorDialogBarColor = new System.Windows.Forms.ColorDialog();
			this.btnShowColorDialog = new Infragistics.Win.Misc.UltraDropDownButton();
			this.btnShowColorDialog.DroppingDown += new System.ComponentModel.CancelEventHandler(this.OnBarColorResetDropDown);
			this.cmBarColor = new Infragistics.Win.IGControls.IGContextMenu();
			this.miBarColorReset = new Infragistics.Win.IGControls.IGMenuItem("Reset", new System.EventHandler(this.BarColorReset_Click));
			this.cmBarColor.MenuItems.Add(this.miBarColorReset);
			this.lblEndTime = new Infragistics.Win.Misc.UltraLabel();
			this.pnlWarning = new System.Windows.Forms.Panel();
			this.picPastAppointment = new System.Windows.Forms.PictureBox();
			this.lblWarning = new Infragistics.Win.Misc.UltraLabel();
			this.picBarColor = new System.Windows.Forms.PictureBox();
			this.cboEndTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.txtSubject = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.openFileDialogAction = new System.Windows.Forms.OpenFileDialog();
			this.lblStartTime = new Infragistics.Win.Misc.UltraLabel();
			this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
			this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
			this.cboStartTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chkReminder = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.cboReminderTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblLocation = new Infragistics.Win.Misc.UltraLabel();
			this.chkAllDayEvent = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.pnlStandard = new System.Windows.Forms.Panel();
			this.tabDescAction = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.pnlReminderInfo = new System.Windows.Forms.Panel();
			this.lblBarColor = new Infragistics.Win.Misc.UltraLabel();
			this.pnlRecurrenceDescription = new System.Windows.Forms.Panel();
			this.lblRecurrenceInfo = new Infragistics.Win.Misc.UltraLabel();
			this.pnlStartEndTime = new System.Windows.Forms.Panel();
			this.pnlSubjectLocation = new System.Windows.Forms.Panel();
			this.cboLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblSubject = new Infragistics.Win.Misc.UltraLabel();
			this.tbmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.AppointmentDialog_Fill_Panel = new System.Windows.Forms.Panel();
			this.grpMain = new Infragistics.Win.Misc.UltraGroupBox();
			this._AppointmentDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AppointmentDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AppointmentDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtActionParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboActionCommand)).BeginInit();
			this.pnlWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboReminderTime)).BeginInit();
			this.pnlStandard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabDescAction)).BeginInit();
			this.tabDescAction.SuspendLayout();
			this.pnlReminderInfo.SuspendLayout();
			this.pnlRecurrenceDescription.SuspendLayout();
			this.pnlStartEndTime.SuspendLayout();
			this.pnlSubjectLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbmMain)).BeginInit();
			this.AppointmentDialog_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
			this.grpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.txtDescription});
			this.ultraTabPageControl1.Location = new System.Drawing.Point(4, 26);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(676, 131);
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.AcceptsTab = true;
			this.txtDescription.AlwaysInEditMode = true;
			this.tbmMain.SetContextMenuUltra(this.txtDescription, TOOL_KEY_EDIT);
			this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(676, 131);
			this.txtDescription.TabIndex = 13;
			this.txtDescription.Text = "txtDescription";
			this.txtDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtDescription.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblActionParameters,
				this.txtActionParameters,
				this.btnLoadFileName,
				this.lblActionCommand,
				this.cboActionCommand,
				this.chkActionEnabled});
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(676, 131);
			// 
			// lblActionParameters
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.lblActionParameters.Appearance = appearance1;
			this.lblActionParameters.BackColorInternal = System.Drawing.Color.Transparent;
			this.lblActionParameters.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActionParameters.Location = new System.Drawing.Point(12, 68);
			this.lblActionParameters.Name = "lblActionParameters";
			this.lblActionParameters.Size = new System.Drawing.Size(92, 22);
			this.lblActionParameters.TabIndex = 5;
			this.lblActionParameters.Text = "Parameters:";
			// 
			// txtActionParameters
			// 
			this.txtActionParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbmMain.SetContextMenuUltra(this.txtActionParameters, TOOL_KEY_EDIT);
			this.txtActionParameters.Location = new System.Drawing.Point(108, 64);
			this.txtActionParameters.Name = "txtActionParameters";
			this.txtActionParameters.Size = new System.Drawing.Size(532, 22);
			this.txtActionParameters.TabIndex = 4;
			this.txtActionParameters.Text = "txtActionParameters";
			this.txtActionParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtActionParameters.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// btnLoadFileName
			// 
			this.btnLoadFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadFileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnLoadFileName.Location = new System.Drawing.Point(648, 36);
			this.btnLoadFileName.Name = "btnLoadFileName";
			this.btnLoadFileName.Size = new System.Drawing.Size(24, 20);
			this.btnLoadFileName.TabIndex = 3;
			this.btnLoadFileName.Text = "...";
			this.btnLoadFileName.Click += new System.EventHandler(this.btnLoadFileName_Click);
			// 
			// lblActionCommand
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.lblActionCommand.Appearance = appearance2;
			this.lblActionCommand.BackColorInternal = System.Drawing.Color.Transparent;
			this.lblActionCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActionCommand.Location = new System.Drawing.Point(12, 40);
			this.lblActionCommand.Name = "lblActionCommand";
			this.lblActionCommand.Size = new System.Drawing.Size(92, 16);
			this.lblActionCommand.TabIndex = 2;
			this.lblActionCommand.Text = "Program:";
			// 
			// cboActionCommand
			// 
			this.cboActionCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbmMain.SetContextMenuUltra(this.cboActionCommand, TOOL_KEY_EDIT);
			this.cboActionCommand.Location = new System.Drawing.Point(108, 36);
			this.cboActionCommand.Name = "cboActionCommand";
			this.cboActionCommand.Size = new System.Drawing.Size(532, 22);
			this.cboActionCommand.TabIndex = 1;
			this.cboActionCommand.Text = "cboActionCommand";
			this.cboActionCommand.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboActionCommand.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			// 
			// chkActionEnabled
			// 
			this.chkActionEnabled.BackColor = System.Drawing.Color.Transparent;
			this.chkActionEnabled.Checked = true;
			this.chkActionEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkActionEnabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkActionEnabled.Location = new System.Drawing.Point(12, 8);
			this.chkActionEnabled.Name = "chkActionEnabled";
			this.chkActionEnabled.Size = new System.Drawing.Size(260, 16);
			this.chkActionEnabled.TabIndex = 0;
			this.chkActionEnabled.Text = "&Action Enabled";
			this.chkActionEnabled.UseMnemonics = true;
			this.chkActionEnabled.CheckedChanged += new System.EventHandler(this.chkActionEnabled_CheckedChanged);
			// 
			// ilToolbar
			// 
			this.ilToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
			this.ilToolbar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// btnShowColorDialog
			// 
			this.btnShowColorDialog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnShowColorDialog.Location = new System.Drawing.Point(416, 8);
			this.btnShowColorDialog.Name = "btnShowColorDialog";
			this.btnShowColorDialog.Size = new System.Drawing.Size(40, 16);
			this.btnShowColorDialog.TabIndex = 15;
			this.btnShowColorDialog.Text = "...";
			this.btnShowColorDialog.Click += new System.EventHandler(this.btnShowColorDialog_Click);
			// 
			// lblEndTime
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.lblEndTime.Appearance = appearance3;
			this.lblEndTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblEndTime.Location = new System.Drawing.Point(8, 32);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(96, 16);
			this.lblEndTime.TabIndex = 5;
			this.lblEndTime.Text = "End Ti&me:";
			// 
			// pnlWarning
			// 
			this.pnlWarning.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.pnlWarning.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.picPastAppointment,
				this.lblWarning});
			this.pnlWarning.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlWarning.Location = new System.Drawing.Point(1, 0);
			this.pnlWarning.Name = "pnlWarning";
			this.pnlWarning.Size = new System.Drawing.Size(686, 20);
			this.inboxControlStyler1.SetStyleSettings(this.pnlWarning, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlWarning.TabIndex = 14;
			// 
			// picPastAppointment
			// 
			this.picPastAppointment.BackColor = System.Drawing.Color.Transparent;
			this.picPastAppointment.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("picPastAppointment.BackgroundImage")));
			this.picPastAppointment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picPastAppointment.Location = new System.Drawing.Point(4, 1);
			this.picPastAppointment.Name = "picPastAppointment";
			this.picPastAppointment.Size = new System.Drawing.Size(16, 16);
			this.picPastAppointment.TabIndex = 1;
			this.picPastAppointment.TabStop = false;
			// 
			// lblWarning
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.lblWarning.Appearance = appearance4;
			this.lblWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarning.Location = new System.Drawing.Point(28, 4);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(552, 14);
			this.lblWarning.TabIndex = 0;
			this.lblWarning.Text = "lblWarning";
			// 
			// picBarColor
			// 
			this.picBarColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBarColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picBarColor.Location = new System.Drawing.Point(368, 8);
			this.picBarColor.Name = "picBarColor";
			this.picBarColor.Size = new System.Drawing.Size(40, 16);
			this.inboxControlStyler1.SetStyleSettings(this.picBarColor, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.picBarColor.TabIndex = 14;
			this.picBarColor.TabStop = false;
			// 
			// cboEndTime
			// 
			this.cboEndTime.AutoSize = false;
			this.cboEndTime.Location = new System.Drawing.Point(296, 28);
			this.cboEndTime.Name = "cboEndTime";
			this.cboEndTime.Size = new System.Drawing.Size(120, 21);
			this.cboEndTime.TabIndex = 8;
			this.cboEndTime.Text = "cboEndTime";
			this.cboEndTime.SelectionChanged += new System.EventHandler(this.cboEndTime_SelectionChanged);
			this.cboEndTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboEndTime_KeyDown);
			this.cboEndTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboEndTime.SelectionChangeCommitted += new System.EventHandler(this.cboEndTime_SelectionChangeCommitted);
			this.cboEndTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboEndTime.Leave += new System.EventHandler(this.cboEndTime_Leave);
			// 
			// txtSubject
			// 
			this.txtSubject.AlwaysInEditMode = true;
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbmMain.SetContextMenuUltra(this.txtSubject, TOOL_KEY_EDIT);
			this.txtSubject.Location = new System.Drawing.Point(112, 4);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(568, 22);
			this.txtSubject.TabIndex = 2;
			this.txtSubject.Text = "txtSubject";
			this.txtSubject.Leave += new System.EventHandler(this.txtSubject_Leave);
			this.txtSubject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtSubject.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// lblStartTime
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			this.lblStartTime.Appearance = appearance5;
			this.lblStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartTime.Location = new System.Drawing.Point(8, 8);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(96, 16);
			this.lblStartTime.TabIndex = 4;
			this.lblStartTime.Text = "Start Time&:";
			// 
			// dtpStartTime
			// 
			this.dtpStartTime.CustomFormat = "ddd MM/dd/yyyy";
			this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartTime.Location = new System.Drawing.Point(112, 4);
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.Size = new System.Drawing.Size(160, 21);
			this.inboxControlStyler1.SetStyleSettings(this.dtpStartTime, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.Default));
			this.dtpStartTime.TabIndex = 6;
			this.dtpStartTime.DropDown += new System.EventHandler(this.dtpStartTime_DropDown);
			this.dtpStartTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.dtpStartTime.CloseUp += new System.EventHandler(this.dtpStartTime_CloseUp);
			this.dtpStartTime.Leave += new System.EventHandler(this.dtpStartTime_Leave);
			this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpStartTime_ValueChanged);
			// 
			// dtpEndTime
			// 
			this.dtpEndTime.CustomFormat = "ddd MM/dd/yyyy";
			this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndTime.Location = new System.Drawing.Point(112, 28);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.Size = new System.Drawing.Size(160, 21);
			this.dtpEndTime.TabIndex = 6;
			this.dtpEndTime.Value = new System.DateTime(2001, 8, 16, 0, 0, 0, 0);
			this.dtpEndTime.DropDown += new System.EventHandler(this.dtpEndTime_DropDown);
			this.dtpEndTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.dtpEndTime.CloseUp += new System.EventHandler(this.dtpEndTime_CloseUp);
			this.dtpEndTime.Leave += new System.EventHandler(this.dtpEndTime_Leave);
			this.dtpEndTime.ValueChanged += new System.EventHandler(this.dtpEndTime_ValueChanged);
			// 
			// cboStartTime
			// 
			this.cboStartTime.AutoSize = false;
			this.cboStartTime.Location = new System.Drawing.Point(296, 4);
			this.cboStartTime.Name = "cboStartTime";
			this.cboStartTime.Size = new System.Drawing.Size(120, 21);
			this.cboStartTime.TabIndex = 7;
			this.cboStartTime.Text = "cboStartTime";
			this.cboStartTime.SelectionChanged += new System.EventHandler(this.cboStartTime_SelectionChanged);
			this.cboStartTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboStartTime_KeyDown);
			this.cboStartTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboStartTime.SelectionChangeCommitted += new System.EventHandler(this.cboStartTime_SelectionChangeCommitted);
			this.cboStartTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboStartTime.Leave += new System.EventHandler(this.cboStartTime_Leave);
			// 
			// chkReminder
			// 
			this.chkReminder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkReminder.Location = new System.Drawing.Point(16, 8);
			this.chkReminder.Name = "chkReminder";
			this.chkReminder.Size = new System.Drawing.Size(92, 16);
			this.chkReminder.TabIndex = 10;
			this.chkReminder.Text = "&Reminder:";
			this.chkReminder.UseMnemonics = true;
			this.chkReminder.CheckedChanged += new System.EventHandler(this.chkReminder_CheckedChanged);
			// 
			// cboReminderTime
			// 
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			this.cboReminderTime.Appearance = appearance6;
			this.cboReminderTime.BackColor = System.Drawing.SystemColors.Window;
			this.cboReminderTime.Enabled = false;
			this.cboReminderTime.Location = new System.Drawing.Point(112, 4);
			this.cboReminderTime.Name = "cboReminderTime";
			this.cboReminderTime.Size = new System.Drawing.Size(145, 22);
			this.cboReminderTime.TabIndex = 12;
			this.cboReminderTime.Text = "cboReminderTime";
			this.cboReminderTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboReminderTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			// 
			// lblLocation
			// 
			appearance7.BackColor = System.Drawing.Color.Transparent;
			this.lblLocation.Appearance = appearance7;
			this.lblLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLocation.Location = new System.Drawing.Point(8, 36);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(96, 16);
			this.lblLocation.TabIndex = 1;
			this.lblLocation.Text = "&Location:";
			// 
			// chkAllDayEvent
			// 
			this.chkAllDayEvent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkAllDayEvent.Location = new System.Drawing.Point(432, 8);
			this.chkAllDayEvent.Name = "chkAllDayEvent";
			this.chkAllDayEvent.Size = new System.Drawing.Size(248, 16);
			this.chkAllDayEvent.TabIndex = 11;
			this.chkAllDayEvent.Text = "All Da&y Event";
			this.chkAllDayEvent.UseMnemonics = true;
			this.chkAllDayEvent.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.chkAllDayEvent.CheckedChanged += new System.EventHandler(this.chkAllDayEvent_CheckedChanged);
			// 
			// pnlStandard
			// 
			this.pnlStandard.BackColor = System.Drawing.Color.Transparent;
			this.pnlStandard.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tabDescAction,
				this.pnlReminderInfo,
				this.pnlRecurrenceDescription,
				this.pnlStartEndTime,
				this.pnlSubjectLocation});
			this.pnlStandard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlStandard.Location = new System.Drawing.Point(1, 20);
			this.pnlStandard.Name = "pnlStandard";
			this.pnlStandard.Size = new System.Drawing.Size(686, 335);
			this.inboxControlStyler1.SetStyleSettings(this.pnlStandard, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlStandard.TabIndex = 15;
			// 
			// tabDescAction
			// 
			this.tabDescAction.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ultraTabSharedControlsPage2,
				this.ultraTabPageControl1,
				this.ultraTabPageControl2});
			this.tabDescAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabDescAction.Location = new System.Drawing.Point(0, 172);
			this.tabDescAction.Name = "tabDescAction";
			this.tabDescAction.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.tabDescAction.Size = new System.Drawing.Size(686, 163);
			this.tabDescAction.TabIndex = 24;
			this.tabDescAction.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
			this.tabDescAction.TabPageMargins.Bottom = 3;
			this.tabDescAction.TabPageMargins.Left = 3;
			this.tabDescAction.TabPageMargins.Right = 3;
			this.tabDescAction.TabPageMargins.Top = 3;
			ultraTab1.Key = TAB_KEY_DESCRIPTION;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Description";
			ultraTab2.Key = TAB_KEY_ACTION;
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Action";
			this.tabDescAction.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2});
			// 
			// ultraTabSharedControlsPage2
			// 
			this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(676, 131);
			// 
			// pnlReminderInfo
			// 
			this.pnlReminderInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblBarColor,
				this.chkReminder,
				this.btnShowColorDialog,
				this.cboReminderTime,
				this.picBarColor});
			this.pnlReminderInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReminderInfo.Location = new System.Drawing.Point(0, 140);
			this.pnlReminderInfo.Name = "pnlReminderInfo";
			this.pnlReminderInfo.Size = new System.Drawing.Size(686, 32);
			this.inboxControlStyler1.SetStyleSettings(this.pnlReminderInfo, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlReminderInfo.TabIndex = 23;
			// 
			// lblBarColor
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.TextHAlignAsString = "Right";
			this.lblBarColor.Appearance = appearance8;
			this.lblBarColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblBarColor.Location = new System.Drawing.Point(264, 8);
			this.lblBarColor.Name = "lblBarColor";
			this.lblBarColor.Size = new System.Drawing.Size(92, 16);
			this.lblBarColor.TabIndex = 16;
			this.lblBarColor.Text = "&Bar Color:";
			// 
			// pnlRecurrenceDescription
			// 
			this.pnlRecurrenceDescription.BackColor = System.Drawing.Color.Transparent;
			this.pnlRecurrenceDescription.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblRecurrenceInfo});
			this.pnlRecurrenceDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRecurrenceDescription.Location = new System.Drawing.Point(0, 112);
			this.pnlRecurrenceDescription.Name = "pnlRecurrenceDescription";
			this.pnlRecurrenceDescription.Size = new System.Drawing.Size(686, 28);
			this.inboxControlStyler1.SetStyleSettings(this.pnlRecurrenceDescription, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlRecurrenceDescription.TabIndex = 22;
			this.pnlRecurrenceDescription.Visible = false;
			// 
			// lblRecurrenceInfo
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			this.lblRecurrenceInfo.Appearance = appearance9;
			this.lblRecurrenceInfo.AutoSize = true;
			this.lblRecurrenceInfo.Location = new System.Drawing.Point(8, 8);
			this.lblRecurrenceInfo.Name = "lblRecurrenceInfo";
			this.lblRecurrenceInfo.Size = new System.Drawing.Size(92, 15);
			this.lblRecurrenceInfo.TabIndex = 19;
			this.lblRecurrenceInfo.Text = "lblRecurrenceInfo";
			// 
			// pnlStartEndTime
			// 
			this.pnlStartEndTime.BackColor = System.Drawing.Color.Transparent;
			this.pnlStartEndTime.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.cboEndTime,
				this.dtpStartTime,
				this.chkAllDayEvent,
				this.lblEndTime,
				this.lblStartTime,
				this.dtpEndTime,
				this.cboStartTime});
			this.pnlStartEndTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStartEndTime.Location = new System.Drawing.Point(0, 60);
			this.pnlStartEndTime.Name = "pnlStartEndTime";
			this.pnlStartEndTime.Size = new System.Drawing.Size(686, 52);
			this.inboxControlStyler1.SetStyleSettings(this.pnlStartEndTime, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlStartEndTime.TabIndex = 20;
			// 
			// pnlSubjectLocation
			// 
			this.pnlSubjectLocation.BackColor = System.Drawing.Color.Transparent;
			this.pnlSubjectLocation.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.cboLocation,
				this.lblLocation,
				this.txtSubject,
				this.lblSubject});
			this.pnlSubjectLocation.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSubjectLocation.Name = "pnlSubjectLocation";
			this.pnlSubjectLocation.Size = new System.Drawing.Size(686, 60);
			this.inboxControlStyler1.SetStyleSettings(this.pnlSubjectLocation, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.pnlSubjectLocation.TabIndex = 21;
			// 
			// cboLocation
			// 
			this.cboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbmMain.SetContextMenuUltra(this.cboLocation, TOOL_KEY_EDIT);
			this.cboLocation.Location = new System.Drawing.Point(112, 32);
			this.cboLocation.Name = "cboLocation";
			this.cboLocation.Size = new System.Drawing.Size(568, 22);
			this.cboLocation.TabIndex = 3;
			this.cboLocation.Text = "cboLocation";
			this.cboLocation.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			// 
			// lblSubject
			// 
			appearance10.BackColor = System.Drawing.Color.Transparent;
			this.lblSubject.Appearance = appearance10;
			this.lblSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubject.Location = new System.Drawing.Point(8, 8);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(96, 16);
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "Sub&ject:";
			// 
			// tbmMain
			// 
			this.tbmMain.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.tbmMain.DesignerFlags = 1;
			this.tbmMain.DockWithinContainer = this;
			this.tbmMain.ShowFullMenusDelay = 500;
			this.tbmMain.ShowQuickCustomizeButton = false;
			this.tbmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			ultraToolbar1.Text = "MainMenu";
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				popupMenuTool1,
				popupMenuTool2});
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 1;
			ultraToolbar2.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
			ultraToolbar2.Text = "toolbarMain";
			buttonTool1.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
			buttonTool2.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
			buttonTool3.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
			buttonTool4.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool1,
				buttonTool2,
				buttonTool3,
				buttonTool4});
			this.tbmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
				ultraToolbar1,
				ultraToolbar2});
			this.tbmMain.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.tbmMain.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.tbmMain.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.tbmMain.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.tbmMain.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.tbmMain.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			popupMenuTool3.SharedProps.Caption = "&File";
			buttonTool7.InstanceProps.IsFirstInGroup = true;
			popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool5,
				buttonTool6,
				buttonTool7});
			buttonTool8.SharedProps.Caption = "&Save";
			buttonTool8.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			buttonTool9.SharedProps.Caption = "&Delete";
			buttonTool9.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			buttonTool10.SharedProps.Caption = "&Close";
			buttonTool10.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			popupMenuTool4.SharedProps.Caption = "&Edit";
			buttonTool12.InstanceProps.IsFirstInGroup = true;
			buttonTool15.InstanceProps.IsFirstInGroup = true;
			popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool11,
				buttonTool12,
				buttonTool13,
				buttonTool14,
				buttonTool15});
			buttonTool16.SharedProps.Caption = "&Undo";
			buttonTool16.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			buttonTool17.SharedProps.Caption = "Cu&t";
			buttonTool17.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			buttonTool18.SharedProps.Caption = "&Copy";
			buttonTool18.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			buttonTool19.SharedProps.Caption = "&Paste";
			buttonTool19.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			buttonTool20.SharedProps.Caption = "Select &All";
			buttonTool20.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance11.Image")));
			buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance11;
			buttonTool21.SharedProps.Caption = "Save and Close";
			buttonTool21.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			appearance12.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance12.Image")));
			buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance12;
			buttonTool22.SharedProps.Caption = "Delete";
			buttonTool22.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			appearance13.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance13.Image")));
			buttonTool23.SharedProps.AppearancesSmall.Appearance = appearance13;
			buttonTool23.SharedProps.Caption = "Recurrence";
			buttonTool23.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			appearance14.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance14.Image")));
			buttonTool24.SharedProps.AppearancesSmall.Appearance = appearance14;
			buttonTool24.SharedProps.Caption = "Refresh";
			buttonTool24.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.tbmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				popupMenuTool3,
				buttonTool8,
				buttonTool9,
				buttonTool10,
				popupMenuTool4,
				buttonTool16,
				buttonTool17,
				buttonTool18,
				buttonTool19,
				buttonTool20,
				buttonTool21,
				buttonTool22,
				buttonTool23,
				buttonTool24});
			this.tbmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbmMain_ToolClick);
			this.tbmMain.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.tbmMain_BeforeToolDropdown);
			// 
			// AppointmentDialog_Fill_Panel
			// 
			this.AppointmentDialog_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.grpMain});
			this.AppointmentDialog_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.AppointmentDialog_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AppointmentDialog_Fill_Panel.Location = new System.Drawing.Point(0, 50);
			this.AppointmentDialog_Fill_Panel.Name = "AppointmentDialog_Fill_Panel";
			this.AppointmentDialog_Fill_Panel.Size = new System.Drawing.Size(688, 356);
			this.inboxControlStyler1.SetStyleSettings(this.AppointmentDialog_Fill_Panel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.False));
			this.AppointmentDialog_Fill_Panel.TabIndex = 17;
			// 
			// grpMain
			// 
			this.grpMain.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
			this.grpMain.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.pnlStandard,
				this.pnlWarning});
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMain.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOnBorder;
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(688, 356);
			this.grpMain.TabIndex = 16;
			this.grpMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// _AppointmentDialog_Toolbars_Dock_Area_Left
			// 
			this._AppointmentDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AppointmentDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._AppointmentDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._AppointmentDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AppointmentDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
			this._AppointmentDialog_Toolbars_Dock_Area_Left.Name = "_AppointmentDialog_Toolbars_Dock_Area_Left";
			this._AppointmentDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 356);
			this._AppointmentDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbmMain;
			// 
			// _AppointmentDialog_Toolbars_Dock_Area_Right
			// 
			this._AppointmentDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AppointmentDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._AppointmentDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._AppointmentDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AppointmentDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(688, 50);
			this._AppointmentDialog_Toolbars_Dock_Area_Right.Name = "_AppointmentDialog_Toolbars_Dock_Area_Right";
			this._AppointmentDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 356);
			this._AppointmentDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbmMain;
			// 
			// _AppointmentDialog_Toolbars_Dock_Area_Top
			// 
			this._AppointmentDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AppointmentDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._AppointmentDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._AppointmentDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AppointmentDialog_Toolbars_Dock_Area_Top.Name = "_AppointmentDialog_Toolbars_Dock_Area_Top";
			this._AppointmentDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(688, 50);
			this._AppointmentDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbmMain;
			// 
			// _AppointmentDialog_Toolbars_Dock_Area_Bottom
			// 
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 406);
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.Name = "_AppointmentDialog_Toolbars_Dock_Area_Bottom";
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(688, 0);
			this._AppointmentDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbmMain;
			// 
			// inboxControlStyler1
			// 
			this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.No;
			// 
			// AppointmentDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(688, 406);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.AppointmentDialog_Fill_Panel,
				this._AppointmentDialog_Toolbars_Dock_Area_Left,
				this._AppointmentDialog_Toolbars_Dock_Area_Right,
				this._AppointmentDialog_Toolbars_Dock_Area_Top,
				this._AppointmentDialog_Toolbars_Dock_Area_Bottom});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AppointmentDialog";
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.Default));
			this.Text = "Appointment";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AppointmentDialog_Closing);
			this.Load += new System.EventHandler(this.AppointmentDialog_Load);
			this.Closed += new System.EventHandler(this.AppointmentDialog_Closed);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtActionParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboActionCommand)).EndInit();
			this.pnlWarning.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboEndTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboReminderTime)).EndInit();
			this.pnlStandard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabDescAction)).EndInit();
			this.tabDescAction.ResumeLayout(false);
			this.pnlReminderInfo.ResumeLayout(false);
			this.pnlRecurrenceDescription.ResumeLayout(false);
			this.pnlStartEndTime.ResumeLayout(false);
			this.pnlSubjectLocation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbmMain)).EndInit();
			this.AppointmentDialog_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
			this.grpMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion //Windows Form Designer generated code

		#region Events

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Gets the SubObjectPropChangeEventHandler.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			// Created once and cached, so every subscribe and unsubscribe in the constructor,
			// SaveItem and Closing uses the same delegate instance.
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler

		#region SubObjectDisposedEventHandler

		/// <summary>
		/// Gets the SubObjectDisposedEventHandler.
		/// </summary>
		private Infragistics.Shared.SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			// Cached like SubObjectPropChangeHandler so hooking and unhooking in SaveItem and
			// Closing refer to one delegate.
			get
			{
				if (this.subObjectDisposedEventHandler == null)
				{
					this.subObjectDisposedEventHandler = new Infragistics.Shared.SubObjectDisposedEventHandler(this.OnSubObjectDisposedChanged);
				}
				return this.subObjectDisposedEventHandler;
			}
		}

		#endregion //SubObjectDisposedEventHandler
		#region OnSubObjectDisposedChanged

		/// <summary>
		/// Event handler for an appointment being disposed.
		/// </summary>
		protected void OnSubObjectDisposedChanged( Infragistics.Shared.SubObjectBase notifier )
		{
			// The appointment was disposed elsewhere. Marking deleted first makes the Closing
			// handler skip its save prompt.
			this.deleted = true;
			this.Close();
		}

		#endregion //OnSubObjectDisposedChanged

		#region OnSubObjectPropChanged

		/// <summary>
		/// Event handler for the Appointment collection or an individual appointment
		/// changing.
		/// </summary>
		/// <param name="propChangeInfo">Information about the change.</param>
		protected virtual void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Notifications that arrive after the form is disposed are ignored.
			if (this.IsDisposed == true)
				return;

			// A change reported by the appointments collection only requires
			// the conflicts to be checked again.
			//
			if (propChangeInfo.Source is AppointmentsCollection)
			{
				// A collection change with no trigger chain causes an immediate conflict check;
				// other collection changes are filtered and deferred below.
				if (propChangeInfo.Trigger == null)
				{
					this.CheckForConflicts();
					return;
				}

				// Only make the call if the async Invoke is not still busy.
				if (this.asyncCheckForConflicts == null || this.asyncCheckForConflicts.IsCompleted)
				{
					if (this.IsDisposed == false && this.Disposing == false)
					{
						// The property id comes from FindTrigger(null). Only StartDateTime,
						// EndDateTime and StartDate changes lead to a check, posted so it runs
						// after the current change has finished.
						Infragistics.Shared.PropChangeInfo checkProp = propChangeInfo.FindTrigger(null);
						if (checkProp.PropId is PropertyIds)
						{
							PropertyIds propId = (PropertyIds)checkProp.PropId;
							switch (propId)
							{
								case PropertyIds.StartDateTime:
								case PropertyIds.EndDateTime:
								case PropertyIds.StartDate:
									// Check for conflicts after the current change has completed.
									//
									this.asyncCheckForConflicts = this.BeginInvoke(new MethodInvoker(this.DelayedCheckForConflicts));
									break;
							}
						}
					}
				}
				// Collection notifications never reach the reload prompt below; only changes to
				// the edited appointment itself do.
				return;
			}


			// If the visible property has changed on an appointment, there is
			// no need to display a message, since people can't see the appointment
			// if it is not visible.
			//
			PropertyIds propertyId = (PropertyIds)propChangeInfo.PropId;

			// A Visible change is ignored, and a Locked change only toggles the editing controls,
			// so neither one prompts the user.
			if (propertyId == PropertyIds.Visible)
			{
				return;
			}
			else if (propertyId == PropertyIds.Locked)
			{
				// if the appointment is locked/unlocked, disable/enable the controls
				// that let you edit this appointment.
				SetControlsEnabledState( ! this.appointment.LockedResolved );
				// After the lock state is applied the handler stops here, so a lock toggle never
				// prompts or reloads.
				return;
			}
			else if (propertyId == PropertyIds.Reminder)
			{
				// if it is only one of these properties that has changed, it means this
				// change is due to dismissing or snoozing the reminder and we don't want to disrupt the
				// the user while they are editing
				Infragistics.Shared.PropChangeInfo triggerProp = propChangeInfo.Trigger;
				// For reminder changes the trigger decides: snooze-related triggers are ignored,
				// Enabled only updates the checkbox, and any other trigger falls through to the
				// reload logic.
				if (triggerProp != null)
				{
					propertyId = (PropertyIds)triggerProp.PropId;
					switch (propertyId)
					{
						case PropertyIds.SnoozeInterval:
						case PropertyIds.SnoozeIntervalUnits:
						case PropertyIds.Snoozed:
						case PropertyIds.SnoozeTime:
							return;
						case PropertyIds.Enabled:
							// If the reminder state (enabled or disabled) has changed
							// and it is not through this dialog, we need to update the dialog
							// to account for the change
							this.chkReminder.Checked = this.appointment.Reminder.Enabled;
							// Setting chkReminder.Checked raises its handler, which marks contents
							// changed although the change came from outside.
							return;
					}
				}
			}

			// if the dialog has focus, display a message box to the user telling them the appointment
			// has changed and ask him what he wants
			if (this.ContainsFocus)
			{
				// Do not show the message while the appointment is being deleted
				// from this dialog.
				//
				if (this.isDeleting == false)
				{
					// With focus and no delete in progress the user chooses. Yes reloads the
					// controls from the appointment and drops their edits; No keeps the edits and
					// enables Refresh for a later reload. Without focus the dialog reloads
					// silently.
					DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("AppointmentDialogContentsHaveChanged"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if( result == DialogResult.Yes )
						this.InitializeFromAppointment();

					else
						this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.Enabled = true;

				}
			}
			// otherwise just change the contents of the dialog
			else
				this.InitializeFromAppointment();
		}
		#endregion //OnSubObjectPropChanged

		#endregion Events

		#region Properties

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker"/> object to use for the Appointment Description. Default value is null.
        /// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarInfo_P_SpellCheckerForActivityDescription")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		[DefaultValue(null)]
		public Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellCheckerForActivityDescription
		{
			get
			{
				// Reads straight from the description editor, so the value is whatever checker the
				// editor currently holds.
				return this.txtDescription.SpellChecker;
			}
			set
			{
				// The checker is assigned only when it differs, which avoids reassigning the same
				// one.
				if ( txtDescription.SpellChecker != value )
					txtDescription.SpellChecker = value;
			}
		}

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker"/> object to use for the Appointment Subject. Default value is null.
        /// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarInfo_P_SpellCheckerForAppointmentSubject")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(null)]
		public Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellCheckerForAppointmentSubject
		{
			get
			{
				return this.txtSubject.SpellChecker;
			}
			set
			{
				if (txtSubject.SpellChecker != value)
					txtSubject.SpellChecker = value;
			}
		}

		/// <summary>
		/// Returns or specifies a named Office2007 style that should be applied.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used in conjunction with the UseAppStyling to apply a specific named Office2007 style to the Windows form.</para>
		/// <para class="body">Set UseAppStyling to true and StyleSetName to '' to specify that controls not otherwise styled at design or run time, should inherit their settings from the inbox appearance properties (ColorScheme, Theme, Office2007UIColorScheme and Office2007WindowsVistaColorScheme) set on the AppStyling object.</para>
		/// </remarks>
		[DefaultValue("")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_P_StyleSetName")]
		public string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}
			set
			{
				// Stores the name and reapplies styling only once a handle exists; before that,
				// AppointmentDialog_Load applies the stored value.
				if ( value != this.styleSetName)
				{
					this.styleSetName = value;

					if ( this.IsHandleCreated )
					{
						this.UpdateAppStylingSettings();
					}
				}
			}
		}

		/// <summary>
		/// Returns or specifies if the control's UIElement should use the Style Settings from AppStyling
		/// </summary>
		/// <remarks>
		/// <para class="body">Specify that the control should pick up any of its appearance settings from the AppStyling object via the InboxControlStyler</para>
		/// <para class="note">Note: When the UseAppStyling property on the form dialog is not set, UltraCalendarInfo.UseAppStyling settings will be used.</para>
		/// </remarks>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Infragistics.Shared.LocalizedDescription("LD_P_UseAppStyling")]
		public bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				// Same pattern as StyleSetName: stored at once, pushed to the styler only after
				// handle creation.
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;

					if ( this.IsHandleCreated )
					{
						this.UpdateAppStylingSettings();
					}
				}
			}
		}

		/// <summary>
		/// Returns or specifies the name of an xml resource (a file or stream) that contains application styling information.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or specifies the name of an xml resource (a file or stream) that contains application styling information that has been saved from the Office2007 Style Editor.</p>
		/// <p class="body">If this property is an empty string and UseAppStyling is true, then the currently registered "Default" style library will be used.</p>
		/// <p class="body">Set UseAppStyling to false to 'ignore' this setting.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_P_StyleLibraryName")]
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get
			{
				return styleLibraryName;
			}
			set
			{
				// Null becomes an empty string so the comparison below and the styler always get a
				// string.
				if ( value == null )
					value = string.Empty;

				if ( value != styleLibraryName )
				{
					this.styleLibraryName = value;

					if ( this.IsHandleCreated )
					{
						this.UpdateAppStylingSettings();
					}
				}
			}
		}

		/// <summary>
		/// End as shown to the user: the combo supplies the date and the picker supplies hour,
		/// minute and second, joined by CombineDateAndTime, which also drops milliseconds.
		/// </summary>
		private System.DateTime EndTimeValue
		{
			get
			{
				if (this.calEndTime != null)
				{
					object value = this.calEndTime.Value;

					if (value is DateTime)
					{
						DateTime calendarValue = (DateTime)value;

						return this.CombineDateAndTime(calendarValue, this.dtpEndTime.Value);
					}
					else
					{
						DateTime calendarValue;
						// While the user is typing, the combo value can be text. It is parsed with
						// the current culture and then joined with the picker's time.
						if (value is String && DateTime.TryParse(value as string, out calendarValue))
						{
							return this.CombineDateAndTime(calendarValue, this.dtpEndTime.Value);
						}
						else
						{
							// Text that cannot be parsed gives DateTime.MinValue, which lies
							// before now, so CheckForConflicts shows the past-appointment warning.
							return DateTime.MinValue;
						}
					}
				}
				else
				{
					// Without a swapped combo the picker alone holds both date and time.
					return this.dtpEndTime.Value;
				}
			}
		}

		/// <summary>
		/// Mirror of EndTimeValue for the start: combo date plus picker time, MinValue for
		/// unparsable text, picker alone when no combo exists.
		/// </summary>
		private System.DateTime StartTimeValue
		{
			get
			{
				if (this.calStartTime != null)
				{
					object value = this.calStartTime.Value;

					if (value is DateTime)
					{
						DateTime calendarValue = (DateTime)value;

						return this.CombineDateAndTime(calendarValue, this.dtpStartTime.Value);
					}
					else
					{
						DateTime calendarValue;
						if (value is String && DateTime.TryParse(value as string, out calendarValue))
						{
							return this.CombineDateAndTime(calendarValue, this.dtpStartTime.Value);
						}
						else
						{
							return DateTime.MinValue;
						}
						
					}
				}
				else
				{
					return this.dtpStartTime.Value;
				}
			}
		}

		#endregion //Properties

		#region Methods

		#region InitializeLabels
		private void InitializeLabels()
		{
		}
		#endregion //InitializeLabels

		#region InitializeCombos
		/// <summary>
		/// Rebuilds the location and program suggestions from every appointment in the calendar,
		/// skipping empty values and any text FindString already finds in the list.
		/// </summary>
		private void InitializeCombos()
		{
			this.cboLocation.Items.Clear();
			this.cboActionCommand.Items.Clear();

			foreach ( Appointment appt in this.owningCalendarInfo.Appointments )
			{
				String location = appt.Location;
				
				if (location != null && location.Length > 0 && this.cboLocation.FindString(location) < 0)
					this.cboLocation.Items.Add(location);

				// Action is read only when HasAction is true, so appointments without an action
				// add nothing.
				AppointmentAction appointmentAction = appt.HasAction ?  appt.Action : null;

				String action = appointmentAction != null ? appointmentAction.Command : null;

				if (action != null && action.Length > 0 && this.cboActionCommand.FindString(action) < 0)
					this.cboActionCommand.Items.Add(action);
			}
		}
		#endregion //InitializeCombos

		#region InitializeTimeCombos

		/// <summary>
		/// Both time combos get the same entries from PopulateListWithAppointmentTimes; 48 is only
		/// the starting capacity of the list.
		/// </summary>
		private void InitializeTimeCombos()
		{
			this.cboStartTime.Items.Clear();
			this.cboEndTime.Items.Clear();

			ArrayList m_timeList = new ArrayList(48);
			UltraCalendarInfo.PopulateListWithAppointmentTimes(this.owningCalendarInfo, m_timeList);

			foreach (object date in m_timeList)
			{
				this.cboStartTime.Items.Add(date);
				this.cboEndTime.Items.Add(date);
			}
		}
		#endregion //InitializeTimeCombos

		#region DoesDateIntersectWithLogicalDay
		private bool DoesDateIntersectWithLogicalDay(DateTime dateToTest)
		{
			// With no calendar, every date counts as lying inside a logical day, so SaveItem adds
			// no logical-day message.
			if (this.owningCalendarInfo == null)
				return true;
			
			return this.owningCalendarInfo.DoesDateIntersectWithAnyLogicalDay(dateToTest);
		}
		#endregion //DoesDateIntersectWithLogicalDay

		#region InitializeReminderCombo

		/// <summary>
		/// Fixed reminder choices from 0 minutes to 2 days. The combo text round-trips through
		/// SnoozeTimeItem: InitializeFromAppointment writes its ToString form and SaveItem casts
		/// the text back.
		/// </summary>
		private void InitializeReminderCombo()
		{
			this.cboReminderTime.Items.Clear();

			SnoozeTimeItem [] reminderTimes = new SnoozeTimeItem[] 
			{
				new SnoozeTimeItem(DisplayIntervalUnits.Minutes,0),
				new SnoozeTimeItem(DisplayIntervalUnits.Minutes,5),
				new SnoozeTimeItem(DisplayIntervalUnits.Minutes,10),
				new SnoozeTimeItem(DisplayIntervalUnits.Minutes,15),
				new SnoozeTimeItem(DisplayIntervalUnits.Minutes,30),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,1),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,2),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,3),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,4),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,5),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,6),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,7),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,8),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,9),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,10),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,11),
				new SnoozeTimeItem(DisplayIntervalUnits.Hours,12),
				new SnoozeTimeItem(DisplayIntervalUnits.Days,1),
				new SnoozeTimeItem(DisplayIntervalUnits.Days,2)
			};

			foreach (SnoozeTimeItem snoozeItem in reminderTimes)
			{
				this.cboReminderTime.Items.Add(snoozeItem);
			}
		
		}

		#endregion //InitializeReminderCombo

		#region Warn

		private void Warn(WarningType warningType)
		{
			// -1 means no count; for recurrence warnings it leaves the label text unchanged.
			this.Warn(warningType, -1);
		}

		private void Warn(WarningType warningType, int conflicts)
		{
			// Repeating the current state changes nothing. CheckForConflicts sets Uninitialized
			// before recurrence checks so a new count still gets through.
			if (warningType == currentWarningState)
				return;

			switch (warningType)
			{
				case WarningType.AppoinmentConflict:
					this.lblWarning.Text = Infragistics.Shared.SR.GetString("AppointmentDialogWarningConflict");
					break;
				case WarningType.PastAppointment:
					this.lblWarning.Text = Infragistics.Shared.SR.GetString("AppointmentDialogWarningPastAppointment");
					break;
				case WarningType.AdjacentAppointment:
					this.lblWarning.Text = Infragistics.Shared.SR.GetString("AppointmentDialogWarningAdjacentAppointment");
					break;
				case WarningType.AllOccurrencesInPast:
					this.lblWarning.Text = Infragistics.Shared.SR.GetString("AppointmentDialogWarningAllOccurrencesInPast");
					break;
				case WarningType.RecurrenceConflict:
				case WarningType.AdjacentRecurrence:
					// Recurrence warnings pick a resource key by kind and count. 0 uses the
					// _Unknown text, 1 the _Single text, and more formats the _Multiple text with
					// the count; with 3 adjacent occurrences, the Adjacent..._Multiple string
					// receives 3.
					if (conflicts != -1)
					{
						string warning = string.Empty;
						string workWarningType = warningType == WarningType.AdjacentRecurrence ? "Adjacent" : "Conflicting";
						if (conflicts == 0)
						{
							warning = Infragistics.Shared.SR.GetString(string.Format("AppointmentDialogWarning{0}Recurrence_Unknown", workWarningType));
						}
						else if (conflicts == 1)
						{
							warning = Infragistics.Shared.SR.GetString(string.Format("AppointmentDialogWarning{0}Recurrence_Single", workWarningType));							
						}
						else
						{
							warning = Infragistics.Shared.SR.GetString(string.Format("AppointmentDialogWarning{0}Recurrence_Multiple", workWarningType), conflicts );
						}

						if (!string.IsNullOrEmpty(warning))
						{
							this.lblWarning.Text = warning;
						}
					}
					break;
				// None leaves the text alone; ShowAndRepositionWarning then hides the panel.
				case WarningType.None:
				default:
					break;
			}

			// The state is recorded before the layout call because ShowAndRepositionWarning
			// decides visibility from it.
			this.currentWarningState = warningType;
			this.ShowAndRepositionWarning();
		}

		/// <summary>
		/// Lays out by hand: hidden means pnlStandard takes the warning's place. Shown means it
		/// starts below it, for example warning at Y 0 with height 20 gives Top 20 + 4 = 24 and
		/// Height ClientSize.Height - (4 + 24).
		/// </summary>
		private void ShowAndRepositionWarning()
		{
			if (this.currentWarningState == WarningType.None)
			{
				this.SuspendLayout();
				this.pnlWarning.Visible = false;
				this.pnlStandard.Location = this.pnlWarning.Location;
				this.pnlStandard.Height = this.ClientSize.Height - ( panelBuffer + this.pnlStandard.Location.Y );
				this.ResumeLayout();	
			}
			else
			{
				// When the panel is already visible only the label text has changed, so no layout
				// is needed.
				if (!this.pnlWarning.Visible)
				{
					this.SuspendLayout();
					this.pnlWarning.Visible = true;
					this.pnlStandard.Top = this.pnlWarning.Location.Y + this.pnlWarning.Height + panelBuffer;
					this.pnlStandard.Height = this.ClientSize.Height - ( panelBuffer + this.pnlStandard.Location.Y );
					this.ResumeLayout();
				}
			}
		}

		#endregion //Warn

		#region CheckForConflicts

		private void CheckForConflicts()
		{			
			// A pending rule from the recurrence dialog takes precedence over the rule already
			// stored on the appointment chain.
			AppointmentRecurrence currentRecurrence =
				this.appointmentRecurrence != null
				? this.appointmentRecurrence
				: this.ExistingRecurrence;

			// if we have a recurrence, use the recurrence to perform the check..
			if (currentRecurrence != null)
			{
				// If the end of recurrence is in the past, then don't 
				// perform conflict checks at all.
				// 
				if (currentRecurrence.EndOfRecurrence < DateTime.Now)
				{
					// When the recurrence ends before now, no per-occurrence check runs.
					this.Warn(WarningType.AllOccurrencesInPast);
				}
				else
				{
					// Resetting to Uninitialized makes the following Warn update even if
					// GetConflictStatus returns the same type with a different count.
					this.currentWarningState = WarningType.Uninitialized;
					int conflicts = 0;
					WarningType warningType = currentRecurrence.GetConflictStatus(this.appointment, out conflicts);
					this.Warn(warningType, conflicts);
				}
				return;
			}

			// start with this assumption
			DateTime endDateTime = this.EndTimeValue;
			// A timed appointment is past once its end is before now. An all-day one is past only
			// if its end is also before ForceEarliestTimeOfDay(DateTime.Now).
			if ((endDateTime < DateTime.Now) && (this.chkAllDayEvent.Checked == false || endDateTime < UltraCalendarInfo.ForceEarliestTimeOfDay( DateTime.Now )))
			{
				this.Warn(WarningType.PastAppointment);
				return;
			}

			bool appointmentConflict = false;
			bool adjacentAppointment = false;

			// if we are dealing with an all day appointment, display no warning message
			if (this.chkAllDayEvent.Checked == false)
			{			
				// All-day appointments skip the overlap scan and end with no warning unless they
				// are in the past.
				DateTime startDateTime = this.StartTimeValue;
			
				// see if there are any conflicts with other non all day appointments
				// in the collection
				foreach (Appointment appt in this.owningCalendarInfo.Appointments )
				{
					// The edited appointment is not compared with itself; for a new appointment
					// this.appointment is null, so every appointment is compared.
					if (appt != this.appointment)
					{
						bool process = true;
						
						if ( this.initialAppointment != null )
						{
							// Only appointments associated with the initial appointment's owner
							// take part in the comparison.
							process = this.initialAppointment.IsAssociatedWithOwner( appt.Owner );
						}
		
						if (process)
						{
							if ( appt.AllDayEvent == false )
							{
								// Adjacency is tested first: it is remembered and scanning
								// continues. An overlap ends the loop. For example, another
								// appointment from 9:00 to 10:00 and this one from 9:30 to 11:00
								// overlap because the start lies inside it.
								if (UltraCalendarInfo.AreDateRangesAdjacent(appt.StartDateTime, appt.EndDateTime, startDateTime, endDateTime))
								{
									adjacentAppointment = true;								
								}
								else if ( ( ( startDateTime >= appt.StartDateTime &&
									startDateTime <= appt.EndDateTime ) ||
									( endDateTime >= appt.StartDateTime &&
									endDateTime <= appt.EndDateTime ) ) ||
									( startDateTime < appt.StartDateTime &&
									endDateTime > appt.EndDateTime) )
								{
									appointmentConflict = true;
									break;
								}
							}
						}
					}
				}
			}

			// A conflict outranks an adjacent appointment, which outranks no warning.
			if (appointmentConflict)
			{
				this.Warn(WarningType.AppoinmentConflict);
			}
			else if (adjacentAppointment)
			{
				this.Warn(WarningType.AdjacentAppointment);
			}
			else
			{
				this.Warn(WarningType.None);
			}
		}

		#endregion //CheckForConflicts

		#region DelayedCheckForConflicts

		private void DelayedCheckForConflicts()
		{
			// The posted check can run after the form closed or the appointment was deleted, so
			// those cases stop here.
			if (this.IsDisposed || this.Disposing || this.deleted)
				return;

			// A disposed appointment is no longer checked against the calendar.
			if (this.appointment != null && this.appointment.Disposed)
				return;

			this.CheckForConflicts();
		}

		#endregion //DelayedCheckForConflicts

		#region UpdateCaption

		private void UpdateCaption()
		{
			string title = string.Empty;
			// All-day counts for the title only when the calendar allows all-day events.
			bool allDay = this.chkAllDayEvent.Checked && this.owningCalendarInfo.AllowAllDayEvents;
			// A new appointment (null) is treated as unlocked.
			bool locked = this.appointment != null && this.appointment.LockedResolved;

			// Eight resource strings cover the combinations of empty subject, all-day and locked;
			// for a subject "Review" on an unlocked all-day event,
			// AppointmentDialogTitleAllDayEvent is formatted with "Review".
			if (this.txtSubject.Text == null || this.txtSubject.Text.Length == 0)
			{
				if (allDay && locked != false)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAllDayEventUntitledLocked");
				}
				else if (allDay)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAllDayEventUntitled");
				}
				else if (locked)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAppointmentUntitledLocked");
				}
				else
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAppointmentUntitled");
				}
			}
			else
			{
				if (allDay && locked != false)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAllDayEventLocked", this.txtSubject.Text);
				}
				else if (allDay)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAllDayEvent", this.txtSubject.Text);
				}
				else if (locked)
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAppointmentLocked", this.txtSubject.Text);
				}
				else
				{
					title = Infragistics.Shared.SR.GetString("AppointmentDialogTitleAppointment", this.txtSubject.Text);
				}
			}
			

			// This replaces the generic title set in InitializeLocalizableDialogStrings.
			this.Text = title;
		}

		#endregion //UpdateCaption

		#region ControlTextChanged

		private void ControlTextChanged(object sender, EventArgs e)
		{
			// Also fires when InitializeFromAppointment fills the controls; that method clears
			// both flags when it finishes.
			this.contentsChanged = true;

			// Only the six time controls mark the time as changed; SaveItem then applies the
			// logical-day move and checks.
			if (sender == this.dtpStartTime || 
				sender == this.dtpEndTime   ||
				sender == this.calStartTime ||
				sender == this.calEndTime   ||
				sender == this.cboStartTime ||
				sender == this.cboEndTime)
			{
				this.appointmentTimeChanged = true;
			}
		}

		#endregion //ControlTextChanged

		#region SaveItem

		/// <summary>
		/// Returns false when nothing was saved and the caller should keep the dialog open (for
		/// example, Closing cancels on false). It returns true once validation has run, whether the
		/// dialog closed, saved or reloaded.
		/// </summary>
		private bool SaveItem(bool closeAfterSave)
		{
			// Nothing can be saved into a disposed calendar.
			if (this.owningCalendarInfo == null || this.owningCalendarInfo.IsDisposed)
				return false;

			// An attached appointment with no edits needs no write. The dialog closes if asked but
			// still returns false.
			if (this.appointment != null && this.appointment.CalendarInfo != null && this.contentsChanged == false)
			{
				if (closeAfterSave)
					this.Close();
				return false;
			}

			// Typed but unparsed time text is applied to the pickers first, restoring the previous
			// text if it does not parse.
			this.ParseStartTime(true);
			this.ParseEndTime(true);

			DateTime startDateTime	= this.StartTimeValue;
			DateTime endDateTime	= this.EndTimeValue;

			// If the all day event is checked then the end date can be the same as the start.
			if (endDateTime < startDateTime && this.chkAllDayEvent.Checked)
				endDateTime = startDateTime;

			// For all-day events an end before the start is clamped to the start; for timed ones
			// it is refused. Start 10:00 and end 9:00 gives the error, while checking All Day
			// makes the end 10:00.
			if (startDateTime > endDateTime)
			{
				UltraMessageBox.UltraMessageBoxManager.Show( this,Infragistics.Shared.SR.GetString("AppointmentDialogEndTimeBeforeStartTimeError"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return false;
			}

			DisplayIntervalUnits reminderIntervalUnits = DisplayIntervalUnits.Minutes;
			// These defaults are written when the reminder is off, so the appointment still
			// carries a 15-minute interval.
			int reminderInterval = 15;
			if (this.chkReminder.Checked)
			{
				try
				{
					// Text that does not convert to a SnoozeTimeItem throws InvalidCastException,
					// handled below with a message and a false result.
					SnoozeTimeItem reminderItem = (SnoozeTimeItem )this.cboReminderTime.Text;
					
					reminderItem.GetDisplayIntervals(out reminderIntervalUnits, out reminderInterval );

					// When the reminder time computed from the start is already past, a recurring
					// appointment keeps the reminder unless its whole recurrence has ended. A
					// single appointment asks: No aborts the save, Yes turns the reminder off.
					if ( reminderItem.GetReminderTimeFromDate(startDateTime) < DateTime.Now )
					{
						AppointmentRecurrence recurRule = this.appointmentRecurrence != null ? this.appointmentRecurrence : ExistingRecurrence;

						// the appointment time has stayed the same so the appointment that just passed doesn't
						// have a reminder
						if ( recurRule != null )
						{
							if (recurRule.EndOfRecurrence < DateTime.Now)
							{
								this.chkReminder.Checked = false;
							}
							else
							{
								this.chkReminder.Checked = true;
							}
						}
						else
						{
							DialogResult answer = UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("AppointmentDialogReminderTimePastError",this.txtSubject.Text), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
							if ( answer == DialogResult.No )
							{
								return false;
							}
							else
							{
								this.chkReminder.Checked = false;
							}
						}
					}
				}
				catch ( InvalidCastException  )
				{
					UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("AppointmentDialogReminderTimeInvalid"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return false;
				}
			}

			// The edited values go into tempAppointment first; the live appointment is not touched
			// until validation allows saving.
			Appointment tempAppointment = null;
			AppointmentRecurrence tempReminder = null;
			if ( appointment == null )
			{
				// A new appointment is constructed from the controls and inherits the owner of the
				// appointment passed to the constructor.
				tempAppointment = new Appointment( this.owningCalendarInfo, startDateTime, endDateTime, this.txtSubject.Text);
				if ( this.initialAppointment != null )
					tempAppointment.Owner = this.initialAppointment.Owner;
			}
			else
			{
				// An existing appointment is cloned and the clone's calendar info is cleared
				// before the dialog values are written into it.
				tempAppointment = appointment.InternalClone();
				tempAppointment.InitCalendarInfo(null);

				tempAppointment.StartDateTime = startDateTime;
				tempAppointment.EndDateTime = endDateTime;
				tempAppointment.Subject = this.txtSubject.Text;
			}
			tempAppointment.Location = this.cboLocation.Text;
			tempAppointment.AllDayEvent = this.chkAllDayEvent.Checked;
			tempAppointment.Description = this.txtDescription.Text;
            
            // The bar color is written only after a user change; a non-null Tag means Reset was
            // chosen, so the default is restored instead of copying the swatch color.
            if (this.barColorChanged == true)
            {
                if (this.picBarColor.Tag != null)
                    tempAppointment.ResetBarColor();
                else
				    tempAppointment.BarColor = this.picBarColor.BackColor;
            }

			// The interval and units are always written, even with the reminder disabled, so they
			// survive toggling.
			tempAppointment.Reminder.DisplayInterval = reminderInterval;
			tempAppointment.Reminder.DisplayIntervalUnits = reminderIntervalUnits;

			tempAppointment.Reminder.Enabled = this.chkReminder.Checked;

			tempAppointment.Action.Command = this.cboActionCommand.Text;	
			tempAppointment.Action.Parameters = this.txtActionParameters.Text;
			tempAppointment.Action.Enabled = this.chkActionEnabled.Checked;

			// If this is a new appointment, give the clone a copy of the pending recurrence.
			if (this.appointment == null && this.appointmentRecurrence != null)
			{
				// A new appointment's clone receives its own copy of the pending rule so
				// validation handlers see it; the dialog keeps the original for later.
				tempReminder = new AppointmentRecurrence();
				tempReminder.InitializeFrom(this.appointmentRecurrence, false);
				tempAppointment.Recurrence = tempReminder;
			}
			
			// The args carry the edited clone, the original (null for a new appointment) and
			// closeAfterSave. Handlers may change SaveChanges, CloseDialog and Message.
			ValidateAppointmentEventArgs validationResult = new ValidateAppointmentEventArgs(tempAppointment, this.appointment, closeAfterSave);

			if (this.owningCalendarInfo.IsLogicalDayDifferent && tempAppointment.AllDayEvent)
			{
				// If this is an existing appointment that is being edited by the user, then we need
				// to allow the user to re-schedule against other days if they wish...because they are
				// actually working with a dialog that represents an appointment, as opposed to an
				// appointment that fell into an offset.  If the OnValidateAppointment handler prevents them
				// from doing so, then another call to this method will not occur before the dialog is
				// closed.
				//
				// If we don't check to see if the dates changed (and they didn't) then when the user
				// drops an appointment into a logical day, switches it to all day event, and then saves
				// without making a change to them, the appointment will not be moved back to the original logical day.
				//
				bool isNewAppt = this.appointment == null || this.appointment.CalendarInfo == null;

				// An all-day appointment is moved into a logical day only if it is new, not yet
				// attached, or its time controls were edited.
				if (isNewAppt == true || this.appointmentTimeChanged == true)
				{
					tempAppointment.MoveIntoToLogicalDay(this.owningCalendarInfo);
				}
			}
			

			// Both ends must fall inside a logical day; otherwise validation starts with saving
			// and closing turned off.
			bool startDateIntersectsLogicalDay = this.DoesDateIntersectWithLogicalDay(tempAppointment.StartDateTime);
			bool endDateIntersectsLogicalDay = this.DoesDateIntersectWithLogicalDay(tempAppointment.EndDateTime);
			
			// If we didn't control the code that set the time, then allow the appointment to be in an invalid logical day.
			//
			if (this.appointmentTimeChanged == false && this.appointment != null && this.appointment.CalendarInfo != null)
			{
				// Times the user did not edit on an attached appointment are accepted as they are.
				startDateIntersectsLogicalDay = true;
				endDateIntersectsLogicalDay = true;
			}


			if (startDateIntersectsLogicalDay == false || endDateIntersectsLogicalDay == false)
			{
				validationResult.CloseDialog = false;
				validationResult.SaveChanges = false;
			}


			// Setup Message String.
			//
			if (startDateIntersectsLogicalDay == false && endDateIntersectsLogicalDay == false)
			{
				// One message per case: both ends outside a logical day, only the start outside
				// (moved to the previous day), or only the end outside (shortened).
				validationResult.Message = Infragistics.Shared.SR.GetString("AppointmentDialog_ValidateAppointment_Message_InvalidTime");
			}
				// If the start date is not inside of a logical day yet it has an offset, that means that the
				// appointment will be moved to start in the previous day.  The validation message should
				// acknowledge this.
				//
			else if (startDateIntersectsLogicalDay == false)
			{
				validationResult.Message = Infragistics.Shared.SR.GetString("AppointmentDialog_ValidateAppointment_Message_LogicalDayOffset");
			}
				// If the end date occurs outside of the logical day, then the appointment's length or end time
				// will have to be shortened.  The validation message should acknowledge that.
				//
			else if (endDateIntersectsLogicalDay == false)
			{
				validationResult.Message = Infragistics.Shared.SR.GetString("AppointmentDialog_ValidateAppointment_Message_LogicalDayDuration");
			}
			else
				validationResult.Message = string.Empty;


			// Handlers can replace the message, the flags and the appointment in the args before
			// they are read below.
			this.owningCalendarInfo.FireValidateAppointment(validationResult);

			// If the validation returns a message, display it
			// regardless of its SaveChanges and CloseDialog states.
			//
			string message = validationResult.Message;
			// A message is shown whatever the save and close flags are.
			if (message != null && message.Length > 0)
			{
				string titleText = Infragistics.Shared.SR.GetString("AppointmentDialog_ValidateAppointment_Title");
				UltraMessageBox.UltraMessageBoxManager.Show(message, titleText, MessageBoxButtons.OK);
			}

			// A vetoed save that still wants closing clears contentsChanged first, so the Closing
			// handler does not offer to save again.
			if (validationResult.SaveChanges == false && validationResult.CloseDialog == true)
			{
				this.contentsChanged = false;
				this.Close();				
				return true;
			}

			if ( validationResult.SaveChanges && this.appointment != null )
			{
				// The dialog's own handlers are detached while it writes, so its edits do not
				// trigger the reload prompt in OnSubObjectPropChanged; they are attached again
				// afterwards.
				this.appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				this.appointment.SubObjectPropChanged -= this.subObjectPropChangeHandler;

				// A recurrence root gets its dates through SetDateProperties; other appointments
				// through the two setters.
				if (this.appointment.IsRecurringAppointmentRoot)
				{
					this.appointment.SetDateProperties(tempAppointment.StartDateTime, tempAppointment.EndDateTime, false);
				}
				else
				{
					this.appointment.StartDateTime = tempAppointment.StartDateTime;
					this.appointment.EndDateTime = tempAppointment.EndDateTime;
				}
				// Dates come from the clone, so validation changes and logical-day moves apply;
				// subject, location, all-day and description come straight from the controls.
				this.appointment.Subject = this.txtSubject.Text;
				this.appointment.Location = this.cboLocation.Text;
				this.appointment.AllDayEvent = this.chkAllDayEvent.Checked;
				this.appointment.Description = this.txtDescription.Text;

                if (this.barColorChanged == true)
                {
                    // The live color follows the clone: an explicitly set color is copied,
                    // otherwise the live appointment is reset to its default.
                    if (tempAppointment.ShouldSerializeBarColor())
                        this.appointment.BarColor = tempAppointment.BarColor;
                    else
                        this.appointment.ResetBarColor();
                }

				this.appointment.Reminder.DisplayInterval = tempAppointment.Reminder.DisplayInterval;
				this.appointment.Reminder.DisplayIntervalUnits = tempAppointment.Reminder.DisplayIntervalUnits;

				this.appointment.Reminder.Enabled = this.chkReminder.Checked;

				this.appointment.Action.Command = tempAppointment.Action.Command;
				this.appointment.Action.Parameters = tempAppointment.Action.Parameters;
				this.appointment.Action.Enabled = tempAppointment.Action.Enabled;
				
				this.appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
				this.appointment.SubObjectPropChanged += this.subObjectPropChangeHandler;
				this.contentsChanged = false;
			}
			else if ( validationResult.SaveChanges && this.appointment == null )
			{
				// For a new appointment the validated clone itself is added, becomes the live
				// appointment, gets its back-reference to this dialog and its calendar info, and
				// is hooked like an existing one.
				this.owningCalendarInfo.Appointments.Add( tempAppointment );
				this.appointment = tempAppointment;
				this.appointment.apptDialog = this;
				this.appointment.InitCalendarInfo( this.owningCalendarInfo );
				// After adding, a fresh copy of the pending rule replaces the one attached before
				// validation.
				if (this.appointmentRecurrence != null)
				{
					tempReminder = new AppointmentRecurrence();
					tempReminder.InitializeFrom(this.appointmentRecurrence, false);
					this.appointment.Recurrence = tempReminder;
				}
				this.appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
				this.appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.contentsChanged = false;
			}

			if (validationResult.SaveChanges)
			{
				// Removing applies to the rule on the chain: the appointment's own if it is the
				// root, otherwise its root's.
				if (this.recurrenceDialogResult == RecurrenceDialogResult.RemoveRecurrence)
				{
					if (this.appointment.IsRecurringAppointmentRoot)
					{
						this.appointment.Recurrence = null;
					}
					else if (this.appointment.RecurringAppointmentRoot != null)
					{
						this.appointment.RecurringAppointmentRoot.Recurrence = null;
					}
				}
				else if (this.recurrenceDialogResult == RecurrenceDialogResult.Ok)
				{
					// The existing rule is updated in place, clearing its variances only when the
					// new rule differs. The root is then notified so its occurrences update.
					AppointmentRecurrence ar = this.ExistingRecurrence;
					// copy new stuff over
					if (ar != null)
					{
						if (false == ar.IsSameAs(this.appointmentRecurrence) && ar.Variances.Count > 0)
						{
							ar.Variances.Clear();
						}
						ar.InitializeFromHelper(this.appointmentRecurrence, false, false);

						// notify that the recurrences has changed.. this will cause recurring appointment instances to update
						if (this.appointment.IsRecurringAppointmentRoot)
						{
							this.appointment.NotifyRecurrenceChange();
						}
						else if (this.appointment.RecurringAppointmentRoot != null)
						{
							this.appointment.RecurringAppointmentRoot.NotifyRecurrenceChange();
						}
					}
					else
					{
						// Without an existing rule, a new copy of the pending rule is attached to
						// the appointment.
						tempReminder = new AppointmentRecurrence();
						tempReminder.InitializeFromHelper(this.appointmentRecurrence, false, false);
						this.appointment.Recurrence = tempReminder;
					}
				}
			}

			// contentsChanged is already false after a save, so this Close does not prompt.
			if (validationResult.CloseDialog)
			{
				this.Close();
				return true;
			}

			// For an unsaved new appointment the controls are refilled from the validator's
			// appointment, and then appointment returns to null so a later save still creates one.
			if (validationResult.SaveChanges == false && this.appointment == null)
			{
				// Assign the appointment the appointment in the ValidateAppointmentEventArgs so
				// that when their validation shows they changed the start and end time, we can
				// re-initialize the dialog with the appropriate times.
				//
				this.appointment = validationResult.Appointment;
				this.InitializeFromAppointment();
				this.appointment = null;
			}
			else
				this.InitializeFromAppointment();

			// Reaching here means validation ran, even if nothing was saved.
			return true;
		}

		#endregion //SaveItem

		#region CombineDateAndTime
		private DateTime CombineDateAndTime(System.DateTime date, System.DateTime time)
		{
			// Date parts from the first value and hour, minute and second from the second;
			// milliseconds and Kind are dropped. The 14th at 08:00 combined with 09:30:45.500
			// gives the 14th at 09:30:45.
			return new System.DateTime( date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second );
		}
		#endregion //CombineDateAndTime

		#region InitializeFromAppointment
		private void InitializeFromAppointment()
		{
			// Nothing is loaded when there is no appointment, which happens for a new appointment
			// after construction.
			if (appointment == null)
				return;

			// The span is stored before the pickers are set, because setting the start raises
			// dtpStartTime_ValueChanged, which moves the end by this span.
			this.appointmentDuration = appointment.EndDateTime.Subtract(appointment.StartDateTime);
			this.dtpStartTime.Value = appointment.StartDateTime;
			this.dtpEndTime.Value = appointment.EndDateTime;
			if (this.calStartTime != null)
			{
				this.calStartTime.Value = appointment.StartDateTime;
			}
			if (this.calEndTime != null)
			{
				this.calEndTime.Value = appointment.EndDateTime;
			}
			this.InitializeLabels();
			// The time, suggestion and reminder lists are rebuilt on every reload, so new
			// locations or commands in the calendar appear.
			this.InitializeTimeCombos();
			this.InitializeCombos();
			this.InitializeReminderCombo();

			// Setting checkboxes and texts raises their change handlers, which mark contents
			// changed; the flags are cleared at the end.
			this.chkAllDayEvent.Checked = appointment.AllDayEvent;
			this.chkReminder.Checked = appointment.Reminder.Enabled;

			this.txtSubject.Text = appointment.Subject;
			this.txtDescription.Text = appointment.Description;
			// The time combos show only the time, in the seconds-free culture pattern from
			// TimeFormatString.
			this.cboStartTime.Text = this.dtpStartTime.Value.ToString(AppointmentDialog.TimeFormatString);	// CUSTOM DateTime
			this.cboEndTime.Text = this.dtpEndTime.Value.ToString(AppointmentDialog.TimeFormatString);	// CUSTOM DateTime
			this.cboLocation.Text = appointment.Location;
			// The reminder text uses SnoozeTimeItem's string form, which SaveItem casts back.
			this.cboReminderTime.Text = new SnoozeTimeItem(appointment.Reminder.DisplayIntervalUnits,appointment.Reminder.DisplayInterval).ToString();
			this.picBarColor.BackColor = appointment.BarColor;
			// Without an action the fields are cleared and the action unchecked, which disables
			// its controls.
			if ( appointment.HasAction == false )
			{
				this.txtActionParameters.Text = string.Empty;
				this.cboActionCommand.Text = string.Empty;
				this.chkActionEnabled.Checked = false;
			}
			else
			{
				this.cboActionCommand.Text = appointment.Action.Command;
				this.txtActionParameters.Text = appointment.Action.Parameters;
				this.chkActionEnabled.Checked = appointment.Action.Enabled;
			}
			this.UpdateCaption();
			// The lock state is applied after the values so the dependent controls follow the
			// freshly set checkboxes.
			SetControlsEnabledState(!appointment.LockedResolved);
			// Flags are cleared last, after every assignment that raised change handlers.
			this.contentsChanged		= false;
			this.appointmentTimeChanged	= false;
			// The warning band is refreshed for the loaded times.
			this.CheckForConflicts();
		}
		#endregion //InitializeFromAppointment

		#region SetControlsEnabledState

		private void SetControlsEnabledState(bool enabled)
		{
			// don't allow the tab pages to be active when the controls are disabled
			if (!enabled)
				this.ActiveControl = this.tabDescAction;

			// Action Tab
			this.txtActionParameters.Enabled = enabled;
			this.txtDescription.Enabled = enabled;
			this.txtSubject.Enabled = enabled;
			this.cboActionCommand.Enabled = enabled;
			this.cboEndTime.Enabled = enabled;
			this.cboLocation.Enabled = enabled;
			this.cboReminderTime.Enabled = enabled;
			this.cboStartTime.Enabled = enabled;
			

			this.btnLoadFileName.Enabled = enabled;
			this.btnShowColorDialog.Enabled = enabled;
			this.chkActionEnabled.Enabled = enabled;
			this.chkAllDayEvent.Enabled = enabled;
			this.chkReminder.Enabled = enabled;
			this.dtpEndTime.Enabled = enabled;

			this.dtpStartTime.Enabled = enabled;
			if (this.calStartTime != null)
			{
				this.calStartTime.Enabled = enabled;
			}
			if (this.calEndTime != null)
			{
				this.calEndTime.Enabled = enabled;
			}


			// Each dependent control combines its own checkbox with that checkbox's enabled state,
			// so a locked appointment keeps them disabled whatever is checked.
			this.ActionEnabledChanged();
			this.AllDayEventEnabledChange();
			this.ReminderEnabledChange();

			this.tbmMain.Enabled = enabled;

			foreach(UltraWinToolbars.ToolBase tool in this.tbmMain.Tools)
			{
				// The Recurrence tool stays disabled when recurring appointments are not allowed,
				// even when everything else is enabled.
				if (enabled == true &&
					tool.Key == TOOL_KEY_RECURRENCE &&
					this.owningCalendarInfo.AllowRecurringAppointments == false)
				{
					tool.SharedProps.Enabled = false;
					continue;
				}

				tool.SharedProps.Enabled = enabled;
			}
		}
		#endregion //SetControlsEnabledState

		#region InitializeFileOpenDialog

		private void InitializeFileOpenDialog()
		{
			// Any failure while reading the resources disables the browse button's handler instead
			// of failing construction.
			try
			{
				this.openFileDialogAction.DefaultExt = Infragistics.Shared.SR.GetString("AppointmentDialogActionFileDialogDefaultExt");
				openFileDialogAction.Filter = Infragistics.Shared.SR.GetString("AppointmentDialogActionFileDialogFilter");
				openFileDialogAction.Title = Infragistics.Shared.SR.GetString("AppointmentDialogActionFileDialogTitle");
			}
			catch {canDisplayFileOpenDialog = false;}
		}
		#endregion //InitializeFileOpenDialog

		#region InitializeLocalizableDialogStrings

		private void InitializeLocalizableDialogStrings()
		{
			#region Toolbar Strings
			// Tools
			this.tbmMain.Tools[TOOL_KEY_UNDO].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Undo");
			this.tbmMain.Tools[TOOL_KEY_CUT].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Cut");
			this.tbmMain.Tools[TOOL_KEY_COPY].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Copy");
			this.tbmMain.Tools[TOOL_KEY_PASTE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Paste");
			this.tbmMain.Tools[TOOL_KEY_DELETE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Delete");
			this.tbmMain.Tools[TOOL_KEY_DELETEBUTTON].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Delete");
			#endregion //Toolbar Strings

			// Format multilingual content
			String customFormat = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Custom");
			// A non-empty resource format replaces the culture-based format applied earlier in the
			// constructor; a later locale change reapplies the culture format through
			// OnUserPreferenceChanged.
			if (customFormat != null && customFormat.Length > 0)
			{
				this.dtpStartTime.CustomFormat = customFormat;
				this.dtpEndTime.CustomFormat = customFormat;

				// Tell the CalendarCombos their format
				if (this.calStartTime != null)
				{
					this.calStartTime.Format = customFormat;
				}
				if (this.calEndTime != null)
				{
					this.calEndTime.Format = customFormat;
				}
			}

			this.lblEndTime.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_EndTime");
			this.lblActionCommand.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Program");

			// Menu strings
			this.tbmMain.Tools[TOOL_KEY_SAVE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Save");
			this.tbmMain.Tools[TOOL_KEY_FILE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_File");
			this.tbmMain.Tools[TOOL_KEY_CLOSE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Close");

			// ActionTab
			this.tabDescAction.Tabs[TAB_KEY_DESCRIPTION].Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Description");
			this.tabDescAction.Tabs[TAB_KEY_ACTION].Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Action");
			this.lblActionParameters.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Parameters");
			this.chkActionEnabled.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_ActionEnabled");

			this.lblStartTime.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_StartTime");
			this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Refresh");
			this.tbmMain.Tools[TOOL_KEY_EDIT].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Edit");
			this.tbmMain.Tools[TOOL_KEY_SAVEANDCLOSE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_SaveAndClose");

			this.chkReminder.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Reminder");
			this.lblLocation.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Location");
			this.chkAllDayEvent.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_AllDayEvent");
			this.lblBarColor.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_BarColor");

			this.lblSubject.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Subject");
			// Generic title; UpdateCaption replaces it when an appointment is loaded.
			this.Text = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Appointment");

			this.tbmMain.Tools[TOOL_KEY_SELECTALL].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_SelectAll");
			this.tbmMain.Tools[TOOL_KEY_RECURRENCE].SharedProps.Caption = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Recurrence");

			#region AccessibilityNamesAndDescriptions

			#region Form
			
			this.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_AccessibleDescription");
              
			#endregion //Form

			#region Toolbar Buttons
			
			this.tbmMain.Tools[TOOL_KEY_SELECTALL].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_SelectAll_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_RECURRENCE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Recurrence_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_UNDO].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Undo_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_CUT].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Cut_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_COPY].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Copy_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_PASTE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Paste_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_DELETE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Delete_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_DELETEBUTTON].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Delete_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_SAVE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Save_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_FILE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_File_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_CLOSE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Close_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Refresh_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_EDIT].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Edit_AccessibleDescription");
			this.tbmMain.Tools[TOOL_KEY_SAVEANDCLOSE].SharedProps.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_SaveAndClose_AccessibleDescription");
			
			#endregion //Toolbar Buttons
			
			#region Controls
			
			this.cboEndTime.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_EndTime_AccessibleDescription");
			this.dtpEndTime.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_EndTime_AccessibleDescription");
			this.cboActionCommand.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Program_AccessibleDescription");
			this.txtActionParameters.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Parameters_AccessibleDescription");
			this.chkActionEnabled.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_ActionEnabled_AccessibleDescription");
			this.cboStartTime.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_StartTime_AccessibleDescription");
			this.dtpStartTime.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_StartTime_AccessibleDescription");
			this.chkReminder.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Reminder_AccessibleDescription");
			this.cboLocation.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Location_AccessibleDescription");
			this.chkAllDayEvent.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_AllDayEvent_AccessibleDescription");
			this.btnShowColorDialog.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_BarColor_AccessibleDescription");
			this.txtSubject.AccessibleDescription = Infragistics.Shared.SR.GetString("LDR_AppointmentDialog_Subject_AccessibleDescription");

			#endregion //Controls
			
			#region Context Menu Items

			this.miBarColorReset.Text = Infragistics.Shared.SR.GetString("AppointmentDialog_BarColorReset");

			#endregion // Context Menu Items
			#endregion //AccessibilityNamesAndDescriptions
		}
		#endregion // InitializeLocalizableDialogStrings
		
		#region DeleteAppointment

		/// <summary>
		/// Deletes this appointment.
		/// </summary>
		private void DeleteAppointment()
		{
			// Nothing can be deleted from a disposed calendar.
			if (this.owningCalendarInfo == null || this.owningCalendarInfo.IsDisposed)
				return;

			// Unsaved edits must be confirmed before deleting; No leaves the dialog as it is.
			if( this.contentsChanged == true )
			{
				DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( Infragistics.Shared.SR.GetString("AppointmentDialogBeforeDeleteChangedItem"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

				if( result == DialogResult.No )
					return;
			}

			bool success = true;
			if ( this.appointment != null )
			{
				try
				{
					// isDeleting suppresses the reload prompt in OnSubObjectPropChanged while
					// removal raises notifications, and the finally block always clears it.
					this.isDeleting = true;
					
					// Anything on a recurrence chain is deleted through
					// DeleteRecurringAppointment, whose false result keeps the dialog open.
					if (this.appointment.RecurringAppointmentRoot != null &&
						this.appointment.RecurringAppointmentRoot.Recurrence != null)
					{
						success = this.owningCalendarInfo.DeleteRecurringAppointment(this.appointment);
					}
					else
					{
						// save this value because it will be unset when we remove the appt
						bool rootRecurAppt = this.appointment.IsRecurringAppointmentRoot;
						// The root flag was read before removal because removal clears it.
						// Contains then shows whether a handler cancelled the removal.
						this.owningCalendarInfo.Appointments.Remove( this.appointment );
						
						// if removing the appt is canceled by the user, dont fire event
						if (rootRecurAppt && !this.owningCalendarInfo.Appointments.Contains(this.appointment))
						{
							// The after-delete event fires only for a recurrence root that was
							// actually removed.
							this.owningCalendarInfo.FireAfterRecurringAppointmentDeleted(new AfterRecurringAppointmentDeletedEventArgs(this.appointment, false, rootRecurAppt));
						}	
					}
				}
				finally
				{
					this.isDeleting = false;
				}
			}

			// if the removal of the recurrence was cancelled, don't close the dialog
			if (success)
			{
				// deleted is set before Close so the Closing handler does not offer to save. A new
				// appointment (null) reaches here directly and just closes.
				this.deleted = true;
				this.Close();
			}
		}
		#endregion //DeleteAppointment

		#region ActionEnabledChanged
		private void ActionEnabledChanged()
		{
			// Action controls are enabled only when the box is both checked and enabled, so a
			// locked appointment keeps them off.
			bool enabled = this.chkActionEnabled.Checked && this.chkActionEnabled.Enabled;
			this.txtActionParameters.Enabled = enabled;
			this.cboActionCommand.Enabled = enabled;
			this.btnLoadFileName.Enabled = enabled;
		}
		#endregion //ActionEnabledChanged

		#region AllDayEventEnabledChange

		private void AllDayEventEnabledChange()
		{
			// All-day events hide the time-of-day combos; the caption changes too because all-day
			// is part of the title.
			this.cboStartTime.Visible = !this.chkAllDayEvent.Checked;
			this.cboEndTime.Visible = !this.chkAllDayEvent.Checked;
			this.UpdateCaption();
		}
		#endregion //AllDayEventEnabledChange

		#region ReminderEnabledChange

		private void ReminderEnabledChange()
		{
			// Same rule as the action controls: checked and enabled together.
			this.cboReminderTime.Enabled = this.chkReminder.Checked && this.chkReminder.Enabled;
		}
		#endregion //ReminderEnabledChange

		#region SwapCalendarCombo
		private void SwapCalendarCombo( DateTimePicker picker )
		{
			// The combo copies the picker's layout, visibility, enabled state, format and tab
			// order, and is made one pixel taller; AllowNull is false so it always holds a date.
			UltraCalendarCombo c = new UltraCalendarCombo();
			c.AllowNull = false;
			// Make the combo slightly taller than the picker
			c.Size = new Size( picker.Size.Width, picker.Size.Height + 1 );
			c.Location = picker.Location;
			c.Visible = picker.Visible;
			c.Enabled = picker.Enabled;

			c.Format = picker.CustomFormat;
			
			c.TabIndex = picker.TabIndex;

			Control parent = null;
			try
			{
				// The combo is inserted into the picker's parent in place of the picker; the
				// picker object remains and still holds the time part.
				parent = ScheduleUtilities.GetParent( picker );

				parent.Controls.Remove( picker );

				parent.Controls.Add( c );
				// Each handler moves from the picker to the matching combo event, with
				// AfterDropDown and AfterCloseUp standing in for DropDown and CloseUp, so the
				// drop-down flag logic keeps working.
				if ( picker == this.dtpStartTime )
				{
					this.calStartTime = c;
					this.calStartTime.AfterDropDown += new EventHandler(this.dtpStartTime_DropDown);
					this.calStartTime.TextChanged += new EventHandler(this.ControlTextChanged);
					this.calStartTime.AfterCloseUp += new EventHandler(this.dtpStartTime_CloseUp);
					this.calStartTime.Leave += new EventHandler(this.dtpStartTime_Leave);
					this.calStartTime.ValueChanged += new EventHandler(this.dtpStartTime_ValueChanged);

					picker.DropDown -= new EventHandler(this.dtpStartTime_DropDown);
					picker.TextChanged -= new EventHandler(this.ControlTextChanged);
					picker.CloseUp -= new EventHandler(this.dtpStartTime_CloseUp);
					picker.Leave -= new EventHandler(this.dtpStartTime_Leave);
					picker.ValueChanged -= new EventHandler(this.dtpStartTime_ValueChanged);
				}
				else if ( picker == this.dtpEndTime)
				{
					this.calEndTime = c;
					this.calEndTime.AfterDropDown += new EventHandler(this.dtpEndTime_DropDown);
					this.calEndTime.TextChanged += new EventHandler(this.ControlTextChanged);
					this.calEndTime.AfterCloseUp += new EventHandler(this.dtpEndTime_CloseUp);
					this.calEndTime.Leave += new EventHandler(this.dtpEndTime_Leave);
					this.calEndTime.ValueChanged += new EventHandler(this.dtpEndTime_ValueChanged);

					picker.DropDown -= new EventHandler(this.dtpEndTime_DropDown);
					picker.TextChanged -= new EventHandler(this.ControlTextChanged);
					picker.CloseUp -= new EventHandler(this.dtpEndTime_CloseUp);
					picker.Leave -= new EventHandler(this.dtpEndTime_Leave);
					picker.ValueChanged -= new EventHandler(this.dtpEndTime_ValueChanged);
				}
			}
			catch ( System.Security.SecurityException )
			{
			}
		}
		#endregion //SwapCalendarCombo

		#region chkAllDayEvent_CheckedChanged

		private void chkAllDayEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			// The conflict check comes first because all-day events skip the overlap scan; then
			// visibility and caption follow.
			this.contentsChanged = true;
			this.CheckForConflicts();
			this.AllDayEventEnabledChange();
		}
		#endregion //chkAllDayEvent_CheckedChanged

		#region chkReminder_CheckedChanged
		private void chkReminder_CheckedChanged(object sender, System.EventArgs e)
		{
			this.contentsChanged = true;
			// The reminder interval combo follows the checkbox.
			this.ReminderEnabledChange();

		}
		#endregion //chkReminder_CheckedChanged

		#region cboReminderTime_EnabledChanged
		private void cboReminderTime_EnabledChanged(object sender, System.EventArgs e)
		{
			// Colors mirror the enabled state: window colors when enabled, control background and
			// gray text when disabled.
			this.cboReminderTime.BackColor = this.cboReminderTime.Enabled ? SystemColors.Window : SystemColors.Control;
			this.cboReminderTime.ForeColor = this.cboReminderTime.Enabled ? SystemColors.WindowText: SystemColors.GrayText;
		}
		#endregion //cboReminderTime_EnabledChanged

		#region txtSubject_Leave
		private void txtSubject_Leave(object sender, System.EventArgs e)
		{
			// The caption updates when the subject loses focus, not on every keystroke.
			this.UpdateCaption();
		}
		#endregion //txtSubject_Leave

		#region dtpStartTime_ValueChanged

		private void dtpStartTime_ValueChanged(object sender, System.EventArgs e)
		{
			// While a drop-down is open the end is not moved; CloseUp applies the final value.
			this.contentsChanged = true;
			if ( this.isDTPDropped == false )
				this.UpdateStartTimeInfo();
		}
		#endregion //dtpStartTime_ValueChanged

		#region dtpStartTime_Leave

		private void dtpStartTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the start control moves the end again, even without a value change.
			this.UpdateStartTimeInfo();		
		}
		#endregion //dtpStartTime_Leave

		#region dtpStartTime_DropDown

		private void dtpStartTime_DropDown(object sender, System.EventArgs e)
		{
			// One flag serves both pickers, since only one drop-down can be open at a time.
			this.isDTPDropped = true;
		}
		#endregion //dtpStartTime_DropDown

		#region dtpStartTime_CloseUp

		private void dtpStartTime_CloseUp(object sender, System.EventArgs e)
		{
			// Closing the drop-down clears the flag and applies the chosen start.
			this.isDTPDropped = false;
			this.UpdateStartTimeInfo();
		}
		#endregion //dtpStartTime_CloseUp

		#region UpdateStartTimeInfo

		private void UpdateStartTimeInfo()
		{
			// The end keeps the stored span: 9:00–10:00 with the start moved to 13:30 becomes
			// 13:30–14:30 in the picker, the combo and the end time text.
			DateTime startTime = this.StartTimeValue;

			DateTime newEndTime = startTime.Add(this.appointmentDuration);

			// Setting the end picker raises dtpEndTime_ValueChanged, which recomputes the span
			// from the same values and leaves it unchanged.
			this.dtpEndTime.Value = newEndTime;
			if (this.calEndTime != null)
			{
				this.calEndTime.Value = newEndTime;
			}

			// The end text is not overwritten while the user is typing in it.
			if ( this.cboEndTime.ContainsFocus == false )
				this.cboEndTime.Text = newEndTime.ToString( AppointmentDialog.TimeFormatString );	// CUSTOM DateTime
			this.CheckForConflicts();
		}
		#endregion //UpdateStartTimeInfo

		#region dtpEndTime_ValueChanged
		private void dtpEndTime_ValueChanged(object sender, System.EventArgs e)
		{
			// Like the start handler, the span is not recomputed while a drop-down is open.
			this.contentsChanged = true;
			if ( this.isDTPDropped == false )
				this.UpdateEndTimeInfo();
		}
		#endregion //dtpEndTime_ValueChanged

		#region dtpEndTime_Leave

		private void dtpEndTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the end control recomputes the span and the warning.
			this.UpdateEndTimeInfo();			
		}
		#endregion //dtpEndTime_Leave

		#region dtpEndTime_DropDown

		private void dtpEndTime_DropDown(object sender, System.EventArgs e)
		{
			// Shares the isDTPDropped flag with the start picker.
			this.isDTPDropped = true;
		}
		#endregion //dtpEndTime_DropDown

		#region dtpEndTime_CloseUp

		private void dtpEndTime_CloseUp(object sender, System.EventArgs e)
		{
			// Closing the end drop-down applies the chosen end.
			this.isDTPDropped = false;
			this.UpdateEndTimeInfo();
		}
		#endregion //dtpEndTime_CloseUp

		#region UpdateEndTimeInfo
		
		private void UpdateEndTimeInfo()
		{
			// Changing the end changes the span instead of the start: start 9:00 with end set to
			// 11:15 gives a span of 2:15. An end before the start gives a negative span, which
			// SaveItem refuses for timed appointments.
			this.appointmentDuration = this.EndTimeValue.Subtract(this.StartTimeValue);
			this.CheckForConflicts();
		}
		#endregion //UpdateEndTimeInfo

		#region ParseStartTime

		private void ParseStartTime(bool restoreTextOnError)
		{
			// Before the time list is filled there is nothing to parse.
			if (this.cboStartTime.Items.Count < 1)
				return;

			DateTime parseTime;
			try
			{
				// DateTime.Parse uses the current culture, so "2:45 PM" works in a culture with
				// AM/PM designators.
				parseTime = DateTime.Parse(this.cboStartTime.Text);
			}
			catch (Exception)
			{
				// On bad text a message appears; with restoreTextOnError the previous start time
				// is written back, otherwise the bad text stays for the user to correct.
				UltraMessageBox.UltraMessageBoxManager.Show( Infragistics.Shared.SR.GetString("AppointmentDialogInvalidTimeError"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				if (restoreTextOnError == true)
					this.cboStartTime.Text = this.StartTimeValue.ToString( AppointmentDialog.TimeFormatString );	// CUSTOM DateTime
				return;
			}

			// Valid text is normalized to the display pattern unless the combo has focus.
			if ( this.cboStartTime.ContainsFocus == false )
				this.cboStartTime.Text = parseTime.ToString( AppointmentDialog.TimeFormatString );	// CUSTOM DateTime
			// The current date is kept and the parsed time applied; typing 14:45 on the 14th gives
			// the 14th at 14:45:00, after which the end moves by the span.
			this.dtpStartTime.Value = this.CombineDateAndTime(this.StartTimeValue, parseTime);
			if (this.calStartTime != null)
			{
				this.calStartTime.Value = this.dtpStartTime.Value;
			}
			this.UpdateStartTimeInfo();
		}

		#endregion //ParseStartTime

		#region cboStartTime_Leave
		private void cboStartTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the combo parses and restores the old text if the new text is invalid.
			this.ParseStartTime(true);
		}
		#endregion //cboStartTime_Leave

		#region cboStartTime_KeyDown
		private void cboStartTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return parses but leaves invalid text in place.
			if (e.KeyData == Keys.Return || e.KeyData == Keys.Return)
			{
				this.ParseStartTime(false);
			}
		}
		#endregion //cboStartTime_KeyDown

		#region cboStartTime_SelectionChangeCommitted
		private void cboStartTime_SelectionChangeCommitted(object sender, System.EventArgs e)
		{	
		}
		#endregion //cboStartTime_SelectionChangeCommitted

        #region cboStartTime_SelectionChanged
        private void cboStartTime_SelectionChanged(object sender, System.EventArgs e)
        {
            // Picking from the list parses the selected text at once.
            this.ParseStartTime(false);
        }
        #endregion //cboStartTime_SelectionChanged

		#region ParseEndTime

		private void ParseEndTime(bool restoreTextOnError)
		{
			// Same as ParseStartTime but for the end; it ends by recomputing the span, not by
			// moving the start.
			if (this.cboEndTime.Items.Count < 1)
				return;

			DateTime parseTime;
			try
			{
				parseTime = DateTime.Parse(this.cboEndTime.Text);
			}
			catch (Exception)
			{
				UltraMessageBox.UltraMessageBoxManager.Show( Infragistics.Shared.SR.GetString("AppointmentDialogInvalidTimeError"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				if (restoreTextOnError == true)
					this.cboEndTime.Text = this.EndTimeValue.ToString( AppointmentDialog.TimeFormatString );	// CUSTOM DateTime
				return;
			}

			if ( this.cboEndTime.ContainsFocus == false )
				this.cboEndTime.Text = parseTime.ToString( AppointmentDialog.TimeFormatString );	// CUSTOM DateTime
			// The current end date is kept and the parsed time applied.
			this.dtpEndTime.Value = this.CombineDateAndTime(this.EndTimeValue, parseTime);
			if (this.calEndTime != null)
			{
				this.calEndTime.Value = this.dtpEndTime.Value;
			}
			this.UpdateEndTimeInfo();
		}

		#endregion //ParseEndTime

		#region cboEndTime_Leave
		private void cboEndTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the end combo restores the old text on invalid input.
			this.ParseEndTime(true);
		}
		#endregion //cboEndTime_Leave

		#region cboEndTime_KeyDown
		private void cboEndTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return parses the end without restoring bad text.
			if (e.KeyData == Keys.Return || e.KeyData == Keys.Return)
			{
				this.ParseEndTime(false);
			}
		}
		#endregion //cboEndTime_KeyDown

		#region cboEndTime_SelectionChangeCommitted
		private void cboEndTime_SelectionChangeCommitted(object sender, System.EventArgs e)
		{	
		}
		#endregion //cboEndTime_SelectionChangeCommitted

        #region cboEndTime_SelectionChanged
        private void cboEndTime_SelectionChanged(object sender, System.EventArgs e)
        {
            // Picking an end time applies it immediately.
            this.ParseEndTime(false);
        }
        #endregion //cboEndTime_SelectionChanged

		#region AppointmentDialog_Closing

		private void AppointmentDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Check if they have incomplete and unsaved information. Ask them if they want to
			// save this.
			if (this.owningCalendarInfo == null || this.owningCalendarInfo.IsDisposed)
				return;

			// With unsaved edits and no deletion, the user chooses: Cancel keeps the dialog open,
			// Yes saves with close (a failed save keeps it open), No discards the edits.
			if( this.contentsChanged == true &&
				this.deleted == false )
			{
				DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("AppointmentDialogSaveChangesPrompt"), Infragistics.Shared.SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
				if( result == DialogResult.Cancel )
				{
					e.Cancel = true;
					return;
				}
				else if( result == DialogResult.Yes && !this.SaveItem(true) )
				{
					e.Cancel = true;
					return;
				}
			}

			// Detaches from the appointment and collection and clears the back-reference; a new
			// appointment that was never saved has nothing hooked.
			if ( this.appointment != null )
			{
				this.appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				this.appointment.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				
				this.owningCalendarInfo.Appointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appointment.apptDialog = null;
			}
		}
		#endregion //AppointmentDialog_Closing

		#region btnShowColorDialog_Click
		private void btnShowColorDialog_Click(object sender, EventArgs e)
		{
			try
			{
				// The color dialog opens on the current swatch; any result other than Cancel
				// stores the new color and clears the Reset marker in Tag.
				this.colorDialogBarColor.Color = this.picBarColor.BackColor;
				DialogResult dialogResult = this.colorDialogBarColor.ShowDialog();
				if ( dialogResult != DialogResult.Cancel )
				{
                    this.barColorChanged = true;
					this.picBarColor.BackColor = this.colorDialogBarColor.Color;
                    this.picBarColor.Tag = null;
					this.contentsChanged = true;
				}
			}
			catch
			{}

		}
		#endregion //btnShowColorDialog_Click

		#region AppointmentDialog_Close
		
		private void AppointmentDialog_Closed(object sender, EventArgs e)
		{
			// Only a live, undisposed appointment is passed on; a deleted or never-saved one
			// becomes null.
			Appointment appointment = (this.appointment != null && this.appointment.Disposed == false) ? this.appointment : null;

			if (appointment != null && appointment.reminderDialog != null)
			{
				// An open reminder dialog for this appointment refreshes its list entry from the
				// saved values.
				appointment.reminderDialog.SetListItemValuesFromAppointment(appointment);
			}

			// The calendar's after-close event receives the appointment or null.
			this.owningCalendarInfo.FireAfterCloseAppointmentDialog(appointment);
		}
		#endregion //AppointmentDialog_Close

		#region AppointmentDialog_Load
		private void AppointmentDialog_Load(object sender, EventArgs e)
		{
			// Styling is applied here because the style setters skip the update before a handle
			// exists.
			this.UpdateAppStylingSettings();
		}
		#endregion //AppointmentDialog_Load

		#region UpdateAppStylingSettings
		private void UpdateAppStylingSettings()
		{
			// When styling is on, the styler styles only the specified roles; when it is off,
			// nothing is styled. The settings are then pushed to every child control.
			this.inboxControlStyler1.ApplyAppStyling = this.useAppStyling
				? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.OnSpecifiedRoles
				: Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.No;

			this.inboxControlStyler1.DefaultStyleSetName = this.styleSetName;
			this.inboxControlStyler1.DefaultStyleLibraryName = this.styleLibraryName;
			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, useAppStyling, this.styleSetName, true, this.styleLibraryName);
		}
		#endregion //UpdateAppStylingSettings

		#region chkActionEnabled_CheckedChanged
		private void chkActionEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling the action enables or disables its controls and counts as an edit.
			this.contentsChanged = true;
			this.ActionEnabledChanged();		
		}
		#endregion //chkActionEnabled_CheckedChanged

		#region btnLoadFileName_Click
		private void btnLoadFileName_Click(object sender, EventArgs e)
		{
			// Does nothing when the file dialog could not be set up.
			if (canDisplayFileOpenDialog == false)
				return;

			DialogResult fileResult = openFileDialogAction.ShowDialog();
			if (fileResult == DialogResult.OK)
			{
                // Setting the command text raises ControlTextChanged, which marks contents
                // changed.
                this.cboActionCommand.Text = openFileDialogAction.FileName;
			}
		}
		#endregion //btnLoadFileName_Click

		#region BarColorReset_Click
		private void BarColorReset_Click(object sender, System.EventArgs e)
		{
			this.barColorChanged = true;
			this.contentsChanged = true;
			// Tag marks the reset, so SaveItem calls ResetBarColor instead of storing the default
			// as an explicit color.
			this.picBarColor.Tag = true;
			this.picBarColor.BackColor = Appointment.barColorDefault;
		}
		#endregion //BarColorReset_Click

		#region OnBarColorResetDropDown
		private void OnBarColorResetDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The Reset menu opens at the button's bottom-right corner.
			Point location = new Point( this.btnShowColorDialog.Width, this.btnShowColorDialog.Height );

			this.cmBarColor.Show(this.btnShowColorDialog, location);
		}
		#endregion //OnBarColorResetDropDown

		#region CopyActiveControlTextToClipboard
		private void CopyActiveControlTextToClipboard(bool cut)
		{
			// Only a standard TextBox as the active control is handled; copy writes its selected
			// text to the clipboard and cut uses the box's own Cut.
			if (this.IsTextBoxActive)
			{
				System.Windows.Forms.TextBox txt = this.ActiveControl as System.Windows.Forms.TextBox;
				if (txt != null)
				{
					if (cut)
						txt.Cut();
					else
						Clipboard.SetDataObject(txt.SelectedText);
				}
			}
		}
		#endregion //CopyActiveControlTextToClipboard

		#region CheckEditMenuState
		private void CheckEditMenuState()
		{
			// Runs before the Edit menu opens. Undo is assigned twice, and its final state comes
			// from ShouldEnableUndoMenu.
			this.tbmMain.Tools[TOOL_KEY_UNDO].SharedProps.Enabled = this.IsTextBoxActive ? ((System.Windows.Forms.TextBox)this.ActiveControl).CanUndo : false;
			this.tbmMain.Tools[TOOL_KEY_PASTE].SharedProps.Enabled = this.ShouldEnablePaste;
			this.tbmMain.Tools[TOOL_KEY_COPY].SharedProps.Enabled =
				this.tbmMain.Tools[TOOL_KEY_CUT].SharedProps.Enabled = this.ShouldEnabledCutCopy;
			this.tbmMain.Tools[TOOL_KEY_UNDO].SharedProps.Enabled = this.ShouldEnableUndoMenu;
			this.tbmMain.Tools[TOOL_KEY_SELECTALL].SharedProps.Enabled = this.ShouldEnableSelectAll;
		}
		#endregion //CheckEditMenuState

		#region ShouldEnabledCutCopy
		private bool ShouldEnabledCutCopy
		{
			get
			{
				// Cut and copy need an STA thread and a non-empty selection in an active TextBox.
				if ( this.CurrentApartmentState != System.Threading.ApartmentState.STA )
					return false;
		
				return this.ActiveControl is System.Windows.Forms.TextBox && ((System.Windows.Forms.TextBox)this.ActiveControl).SelectionLength > 0;		
			}
		}
		#endregion //ShouldEnabledCutCopy

		#region ShouldEnablePaste
		private bool ShouldEnablePaste
		{
			get
			{
				// Paste needs an STA thread, an active TextBox and string data on the clipboard.
				if ( this.CurrentApartmentState != System.Threading.ApartmentState.STA )
					return false;
		
				if (this.IsTextBoxActive == false)
					return false;

				System.Windows.Forms.IDataObject clipboardData = System.Windows.Forms.Clipboard.GetDataObject();
				return clipboardData.GetDataPresent(typeof(string));
			}
		}
		#endregion //ShouldEnablePaste

		#region IsTextBoxActive
		private bool IsTextBoxActive
		{
			get
			{
				// The Edit commands work only when the active control is a standard TextBox.
				return this.ActiveControl is System.Windows.Forms.TextBox;
			}
		}
		#endregion //IsTextBoxActive

		#region OnButtonDown

		private void OnButtonDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-clicking an unfocused control that has a context menu focuses it first, so the
			// menu's commands act on that control.
			Control target = sender as Control;
			// If the control has no context menu, ignore it; we are only dealing with context menus
			if (target == null || target.ContextMenu == null)
				return;

			// If the control already has the focus, don't focus again
			// or we will deselect text.
			if (target.Focused)
				return;
			// Only the right button displays the context menu
			if ((e.Button & System.Windows.Forms.MouseButtons.Right) != MouseButtons.Right)
				return;
			// Set the focus if the target can get it.
			if (target.Enabled && target.CanFocus)
				ScheduleUtilities.FocusIGControl(target);
		}
		#endregion //OnButtonDown

		#region FormatDateTimeControls
		private void FormatDateTimeControls()
		{
			// The weekday abbreviation goes in front of the culture's short date; a pattern of
			// "M/d/yyyy" becomes "ddd M/d/yyyy".
			String customFormat = String.Format(
				"ddd {0}", 
				System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

			this.dtpEndTime.CustomFormat = customFormat;
			this.dtpStartTime.CustomFormat = customFormat;
			if (this.calEndTime != null)
			{
				this.calEndTime.Format = customFormat;
			}
			if (this.calStartTime != null)
			{
				this.calStartTime.Format = customFormat;
			}
		}
		#endregion //FormatDateTimeControls

		#region InitUserPreferenceChanged
		private void InitUserPreferenceChanged()
		{
			// The delegate is created once and stored so DisposeUserPrefChanged can detach it.
			if (this.userPreferenceChangedHandler == null)
			{
				this.userPreferenceChangedHandler = new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			}
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += this.userPreferenceChangedHandler;
		}
		#endregion //InitUserPreferenceChanged

		#region OnUserPreferenceChanged
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// Only locale changes matter; they reapply the culture date format, replacing any
			// resource format.
			if (e.Category != Microsoft.Win32.UserPreferenceCategory.Locale)
				return;

			this.FormatDateTimeControls();
		}
		#endregion //OnUserPreferenceChanged

		#region DisposeUserPrefChanged
		private void DisposeUserPrefChanged()
		{
			// Ensure that we unhook from the responder if it is still hooked up. 
			if (this.userPreferenceChangedHandler != null)
			{
				// Clearing the field makes a second call do nothing.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= this.userPreferenceChangedHandler;
				this.userPreferenceChangedHandler = null;
			}
		}
		#endregion //DisposeUserPrefChanged

		#endregion //Methods

		#region Static/Shared Members

		#region TimeFormatString
		/// <summary>
		/// Returns the current culture's long time pattern without the seconds.
		/// </summary>
		internal static string TimeFormatString
		{
			get
			{
				// Removes seconds from the long time pattern by replacing occurrences outside
				// literals: for "HH:mm:ss", removing ":s" leaves "HH:mms", and removing "s" leaves
				// "HH:mm".
				String timeFormatString = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
			
				// Strip the seconds from the pattern.
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(":s", string.Empty, ref timeFormatString);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("s", string.Empty, ref timeFormatString);

				// Literal characters left at either end after the removal are trimmed.
				UltraScheduleControlBase.StripLiteralsOffEndsOfTimeFormatString(ref timeFormatString);

				return timeFormatString;
			}
		}
		#endregion //TimeFormatString

		#endregion //Static/Shared Members

		#region Private Properties

		#region ShouldEnableUndoMenu

		internal bool ShouldEnableUndoMenu
		{
			get
			{
				// Undo is offered only for a standard TextBox whose Modified flag is set.
				if (!(this.ActiveControl is System.Windows.Forms.TextBox))
					return false;

				System.Windows.Forms.TextBox txtActive = (this.ActiveControl as System.Windows.Forms.TextBox);

				return txtActive.Modified;
			}
		}
		#endregion //ShouldEnableUndoMenu

		#region ShouldEnableSelectAll
		internal bool ShouldEnableSelectAll
		{
			get
			{
				// Select All is offered only for a non-empty standard TextBox whose text is not
				// all selected already.
				if (!(this.ActiveControl is System.Windows.Forms.TextBox))
					return false;

				System.Windows.Forms.TextBox txtActive = (this.ActiveControl as System.Windows.Forms.TextBox);

				// if the text on the control is empty there is nothing to select, so disable the menu item
				if (null == txtActive.Text || 0 == txtActive.Text.Length)
					return false;

				// if all the text is selected, select all won't offer change functionality, so disable the menu item
				return txtActive.SelectionLength != txtActive.Text.Length;
			}
		}
		#endregion //ShouldEnableSelectAll

		#region ShowRecurrenceInfoLabel
		void ShowRecurrenceInfoLabel(bool show)
		{
			// whether the recurrence description may be displayed at all
			bool visible = (bool)Infragistics.Shared.SR.GetObject("AppointmentDialogRecurrenceDescriptionVisible");

			bool showBasicControls = !show;

			// Showing recurrence info needs a rule; with none, the start and end controls stay
			// visible.
			if ( show )
			{
				AppointmentRecurrence recurRule =  (this.appointmentRecurrence != null) ? this.appointmentRecurrence : this.ExistingRecurrence;

				// get the recurrence rule and set the label
				if (recurRule == null)
					showBasicControls = true;
				else
					this.lblRecurrenceInfo.Text = recurRule.Description;
			}
			else
				showBasicControls = true;

			// The start/end labels, pickers, combos and their panel share one visibility.
			this.lblStartTime.Visible = showBasicControls;
			this.lblEndTime.Visible = showBasicControls;
			this.dtpStartTime.Visible = showBasicControls;
			this.dtpEndTime.Visible = showBasicControls;
			
			// Tell the CalendarCombos the visible state
			if (this.calStartTime != null)
			{
				this.calStartTime.Visible = showBasicControls;
			}
			if (this.calEndTime != null)
			{
				this.calEndTime.Visible = showBasicControls;
			}


			this.pnlStartEndTime.Visible = showBasicControls;

			// In recurrence mode the all-day box and time combos are hidden as well.
			if (showBasicControls == false)
			{
				this.chkAllDayEvent.Visible = false;
				this.cboStartTime.Visible = false;
				this.cboEndTime.Visible = false;
			}
			else
			{
				// Forbidden all-day events are unchecked and hidden, and the time combos shown.
				if (this.owningCalendarInfo.AllowAllDayEvents == false)
				{
					this.cboStartTime.Visible = true;
					this.cboEndTime.Visible = true;
					this.chkAllDayEvent.Checked = false;
					// if all day events are not allowed, uncheck the box and hide it
					this.chkAllDayEvent.Visible = false;
				}
				else
				{
					// Otherwise the box shows and the time combos follow its checked state.
					this.chkAllDayEvent.Visible = true;
					bool allDay = this.chkAllDayEvent.Checked; 
					this.chkAllDayEvent.Checked = allDay;
					this.cboStartTime.Visible = !allDay;
					this.cboEndTime.Visible = !allDay;
				}
			}

			// The description panel appears only in recurrence mode and only when the resource
			// flag allows it.
			pnlRecurrenceDescription.Visible = (showBasicControls == false) ? visible : false;
		}

		#endregion ShowRecurrenceInfoLabel

		#region tbmMain_ToolClick
		private void tbmMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// With a disposed calendar only Close and Save and Close do anything, and both just
			// close.
			if (this.owningCalendarInfo == null || this.owningCalendarInfo.IsDisposed)
			{
				if (e.Tool.Key == TOOL_KEY_SAVEANDCLOSE ||
					e.Tool.Key == TOOL_KEY_CLOSE)
					this.Close();

				return;
			}

			switch (e.Tool.Key)
			{
					#region Close
				case TOOL_KEY_CLOSE:
				{
					this.Close();
				}
					break;
					#endregion //Close
					#region Copy
				case TOOL_KEY_COPY:
				{
					CopyActiveControlTextToClipboard(false);
				}
					break;
					#endregion //Copy
					#region Cut
				case TOOL_KEY_CUT:
				{
					CopyActiveControlTextToClipboard(true);
				}
					break;
					#endregion //Cut
					#region Delete
				case TOOL_KEY_DELETE:
				case TOOL_KEY_DELETEBUTTON:
				{
					DeleteAppointment();
				}
					break;
					#endregion //Delete
					#region Undo
				case TOOL_KEY_UNDO:
				{
					if (this.ActiveControl is System.Windows.Forms.TextBox)
					{
						System.Windows.Forms.TextBox txt = (this.ActiveControl as System.Windows.Forms.TextBox);
						if (txt != null && txt.CanUndo)
							txt.Undo();
					}
				}
					break;
					#endregion //Undo
					#region Paste
				case TOOL_KEY_PASTE:
				{
					if ( this.IsTextBoxActive )
					{
						System.Windows.Forms.TextBox txt = this.ActiveControl as System.Windows.Forms.TextBox;
						if (txt != null)
						{
							txt.Paste();
						}
					}
				}
					break;
					#endregion //Paste
					#region Select All
				case TOOL_KEY_SELECTALL:
				{
					System.Windows.Forms.TextBox txt = (this.ActiveControl as System.Windows.Forms.TextBox);
					if (txt != null)
					{
						txt.SelectAll();				
					}
				}
					break;
					#endregion //Select All
					#region Save
				case TOOL_KEY_SAVE:
				{
					this.SaveItem(false);
				}
					break;
					#endregion //Save
				default:
					{
						// Pending time text is applied before Save and Close, Refresh or
						// Recurrence act on the values.
						this.ParseStartTime(true);
						this.ParseEndTime(true);

						if (e.Tool.Key == TOOL_KEY_SAVEANDCLOSE)
						{
							this.ParseStartTime(false);

							// Save and Close passes closeAfterSave so a successful validation
							// closes the dialog.
							this.SaveItem(true);
						}
						else if (e.Tool.Key == TOOL_KEY_REFRESH)
						{
							// Refresh reloads the controls from the appointment, dropping unsaved
							// edits, and disables itself again.
							this.InitializeFromAppointment();
							this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.Enabled = false;
						}
						else if (e.Tool.Key == TOOL_KEY_RECURRENCE)
						{
							AppointmentRecurrence recur = this.ExistingRecurrence;
							// RecurrenceDialogAppointment is built from the current control
							// values, so the recurrence dialog sees unsaved edits.
							Appointment initialProps = this.RecurrenceDialogAppointment;

							Appointment tmpAppointment = null;

							// if this appointment is already the root appointment, use it. Otherwise clone the root
							if (initialAppointment.IsRecurringAppointmentRoot || initialAppointment.RecurringAppointmentRoot == null)
							{
								// The before-display event receives a clone of the root, or of
								// this appointment when it is not an occurrence; a handler can
								// cancel or set a recurrence on that clone.
								tmpAppointment = initialAppointment.Clone(true, false);
							}
							else
							{
								tmpAppointment = initialAppointment.RecurringAppointmentRoot.Clone(true, false);
							}

							DisplayAppointmentRecurrenceDialogEventArgs e1 = new DisplayAppointmentRecurrenceDialogEventArgs(tmpAppointment);
							this.owningCalendarInfo.FireBeforeDisplayAppointmentRecurrenceDialog(e1);

							if ( e1.Cancel == false )
							{
								// createdRecurrenceRule records whether this call created the
								// pending rule, so Cancel can drop it again.
								bool createdRecurrenceRule = this.appointmentRecurrence == null;
								// add a no end date range option if there is no recurrence rule
								bool noDateOption = recur != null || this.appointmentRecurrence != null;

								// creates a recurrence rule if one does not exist, otherwise it will be same
								if (this.appointmentRecurrence == null)
								{
									// With an existing rule the pending rule starts as a clone of
									// it; without one a new rule is built from the current values.
									if (recur != null) // this.appointment is the recurring appointment, show the existing recurrence
										this.appointmentRecurrence = recur.Clone();
									else
									{
										// there is no existing recurrence for any appointment in the occurrence chain, so create one
										this.appointmentRecurrence = new AppointmentRecurrence();
										// initialize its fields to be same as the appointment
										this.appointmentRecurrence.InitializeFromAppointment(initialProps);
									}
								}

								// The dialog is told about variances when the rule has any, or
								// when an occurrence of a chain has unsaved edits.
								bool hasVariances = recur != null && recur.Variances.Count > 0;
								// also if the appt is part of the chain, it is an existing occurrence.. recurrence dialog needs to know
								// in order to prompt the user to create a new recurrence rule
								hasVariances = hasVariances || (initialAppointment.RecurringAppointmentRoot != null && this.contentsChanged);

								RecurrenceDialog dlg = new RecurrenceDialog(initialProps, this.appointmentRecurrence, e1.AllowNoEndDate, noDateOption, hasVariances, (recur != null) );
						
								dlg.UseAppStyling = this.useAppStyling;
								dlg.StyleSetName = this.styleSetName;	

								dlg.ShowDialog(this);

								// The result is kept for SaveItem.
								recurrenceDialogResult = dlg.Result;

								switch( recurrenceDialogResult )
								{
									case( RecurrenceDialogResult.Ok ):
									{
										// Ok with changes makes the edited rule pending and marks
										// contents changed. When editing an occurrence, the dialog
										// switches to the root and reloads from it.
										if (dlg.ContentsChanged)
										{
											this.appointmentRecurrence = dlg.Recurrence;

											this.contentsChanged = true;
											this.ShowRecurrenceInfoLabel(true);

											// when editing an occurrence, switch the dialog to the recurring appointment root
											if (initialAppointment.RecurringAppointmentRoot != null)
											{
												initialAppointment = initialAppointment.RecurringAppointmentRoot;

												appointment = initialAppointment;

												// Reloading clears contentsChanged; it is set again
												// below because the result is not Cancel.
												this.InitializeFromAppointment();

												bool isRoot = this.appointment != null && this.appointment.IsRecurringAppointmentRoot;
												this.ShowRecurrenceInfoLabel(isRoot);
											}

											// Start and end are rebuilt from the rule's occurrence
											// start and duration; a start of 9:00 with 90 minutes
											// gives an end of 10:30.
											DateTime start = this.appointmentRecurrence.OccurrenceStartTime;
											DateTime end = start.Add(this.appointmentRecurrence.OccurrenceDuration);
											this.cboStartTime.Text = start.ToString(AppointmentDialog.TimeFormatString);	// CUSTOM DateTime
											this.cboEndTime.Text = end.ToString(AppointmentDialog.TimeFormatString); // CUSTOM DateTime

											// The date controls take the new start and end as well; the
											// duration is set first so the start handler keeps the new end.
											this.appointmentDuration = end.Subtract(start);
											this.dtpStartTime.Value = start;
											this.dtpEndTime.Value = end;
											if (this.calStartTime != null)
											{
												this.calStartTime.Value = start;
											}
											if (this.calEndTime != null)
											{
												this.calEndTime.Value = end;
											}
										}
									}
										break;
									// Removing marks contents changed only if a stored rule
									// exists, unless edits were already pending, and returns to
									// the normal start/end layout.
									case( RecurrenceDialogResult.RemoveRecurrence ):
									{
										// If this appointment didn't initially have a recurrence and the user
										// added one and then removed it, contentsChanged is already set, so
										// don't reset it.
										//
										if (this.contentsChanged == false)
											this.contentsChanged = this.ExistingRecurrence != null;

										// since we removed the rule, we are back to a non-recurring appt; need
										// to update the label
										this.ShowRecurrenceInfoLabel(false);
									}
										break;
									// Cancel drops a rule created in this call. A rule that was
									// already pending stays, with the result set to Ok so SaveItem
									// still applies it.
									case ( RecurrenceDialogResult.Cancel ):
									{
										// this returns the state back to what it was when the dialog was invoked
										if (createdRecurrenceRule)
											this.appointmentRecurrence = null;
										else
											// The recurrence already existed for this dialog, so keep
											// using it on save.
											//
											this.recurrenceDialogResult = RecurrenceDialogResult.Ok;

										break;
									}
								}
								// Refresh is enabled exactly when unsaved changes exist.
								this.tbmMain.Tools[TOOL_KEY_REFRESH].SharedProps.Enabled = this.contentsChanged;

								// The recurrence dialog is disposed once its results have been
								// read.
								if (dlg != null)
									dlg.Dispose();
							}
							else
							{
								// When the display event was cancelled, the handler's changes to
								// the clone decide the result. A different rule acts like Ok, no
								// rule with none stored is Cancel, and no rule with one stored
								// means removal.
								if ( tmpAppointment.Recurrence != null )
								{
									// the event handler changed the recurrence; use it as if the
									// recurrence dialog returned Ok
									if (this.ExistingRecurrence == null || this.ExistingRecurrence.IsSameAs(tmpAppointment.Recurrence) == false)
									{
										this.appointmentRecurrence = tmpAppointment.Recurrence;
										recurrenceDialogResult = RecurrenceDialogResult.Ok;
									}
								}
								else if ( this.ExistingRecurrence == null )
								{
									recurrenceDialogResult = RecurrenceDialogResult.Cancel;
								}
								else
								{
									this.recurrenceDialogResult = RecurrenceDialogResult.RemoveRecurrence;
								}
							}

							// Any result other than Cancel counts as an edit.
							if (this.recurrenceDialogResult != RecurrenceDialogResult.Cancel)
								this.contentsChanged = true;

							// The warning band is refreshed using the new pending rule.
							this.CheckForConflicts();
						}
					}
					break;
			}
		}
		#endregion //tbmMain_ToolClick

		#region tbmMain_BeforeToolDropdown
		private void tbmMain_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			// Only the Edit menu needs its item states computed before it opens.
			if (e.Tool.Key == TOOL_KEY_EDIT)
			{
				this.CheckEditMenuState();
			}
		}
		#endregion //tbmMain_BeforeToolDropdown


		#region RecurrenceDialogAppointment
		
		/// <summary>
		/// Returns a new appointment initialized with the values currently in the dialog,
		/// used to initialize the recurrence dialog.
		/// </summary>
		internal Appointment RecurrenceDialogAppointment
		{
			get
			{
				Appointment tempAppointment = null;

				// Built from the controls' values; bar color is copied only after a user change,
				// matching SaveItem.
				tempAppointment = new Appointment( this.owningCalendarInfo, this.StartTimeValue, this.EndTimeValue, this.txtSubject.Text);
				tempAppointment.Location = this.cboLocation.Text;
				tempAppointment.AllDayEvent = this.chkAllDayEvent.Checked;
				tempAppointment.Description = this.txtDescription.Text;
                
                if (this.barColorChanged == true)
                    tempAppointment.BarColor = this.picBarColor.BackColor;
			
				return tempAppointment;
			}
		}

		#endregion RecurrenceDialogAppointment
	
		#region ExistingRecurrence
		
		/// <summary>
		/// Returns the appointment recurrence for the recurring appointment if this is not the recurrence
		/// rule, returns the recurrenceRule if it is the recurrence.
		/// </summary>
		internal AppointmentRecurrence ExistingRecurrence
		{
			// Reads initialAppointment rather than appointment, so it still works for a new
			// appointment whose live reference is null. It returns the root's rule for an
			// occurrence and null outside a recurrence chain.
			get
			{
				// if the appointment supplied in the constructor is the recurring root, use its recurrence;
				// otherwise if it is an occurrence, use the recurring appointment's recurrence
				if (initialAppointment.IsRecurringAppointmentRoot)
					return initialAppointment.Recurrence;
				else if (initialAppointment.RecurringAppointmentRoot != null)
					return initialAppointment.RecurringAppointmentRoot.Recurrence;
				
				return null;
			}
		}

		#endregion ExistingRecurrence

		#endregion Private Properties

	}
	#endregion // AppointmentDialog Class
}
