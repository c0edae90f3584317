/*
 * Shows the appointments whose reminders have fired and lets the user dismiss, snooze or open
 * them, while a "due in" column is kept current. The owning UltraCalendarInfo hands appointments
 * to AddAppointmentReminder. That method merges them into the ListView sorted by reminder date,
 * tags each row with its Appointment, and subscribes to SubObjectDisposed so disposed appointments
 * drop out. A one-minute timer rewrites the due text through GetDueTimeString. Dismiss and snooze
 * both remove rows through internalRemoveItem, which raises removingItem so the selection handler
 * ignores the removal. Closing is cancelled: the remaining reminders are snoozed five minutes, the
 * list is emptied and the form is only hidden, and hiding raises the calendar info's after-close
 * notification.
 */
#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;
using System.Drawing;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Dialog which provides reminder functionality for the UltraWinSchedule control.
	/// </summary>
	public class ReminderDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows the image of the single focused or selected row, and is cleared when more than one
		/// row is selected.
		/// </summary>
		private System.Windows.Forms.PictureBox picIcon;

		/// <summary>
		/// True while a row is being removed from lvwAppointments, so
		/// lvwAppointments_SelectedIndexChanged returns at once instead of refreshing the labels
		/// and buttons mid-removal.
		/// </summary>
		private bool removingItem = false;

		private Infragistics.Win.Misc.UltraButton cmdDismissAll;
		private Infragistics.Win.Misc.UltraLabel lblSubject;
		private Infragistics.Win.Misc.UltraLabel lblStartTime;
		private Infragistics.Win.Misc.UltraLabel lblSnooze;
		private Infragistics.Win.Misc.UltraButton cmdOpenItem;
		private Infragistics.Win.Misc.UltraButton cmdDismiss;
		private Infragistics.Win.Misc.UltraLabel lblLocation;
		private Infragistics.Win.Misc.UltraButton cmdSnooze;
		private System.Windows.Forms.ColumnHeader colSubject;
		private System.Windows.Forms.ColumnHeader colDue;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboSnoozeIntervals;
		private System.Windows.Forms.ListView lvwAppointments;
		/// <summary>
		/// Built in the constructor rather than in InitializeComponent. AddAppointmentReminder
		/// enables it, and each tick disables it and turns it back on only while rows remain.
		/// </summary>
		private System.Windows.Forms.Timer tmrDueTime;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Index 0 holds the calendar's ReminderImage when one is set.
		/// SetListItemValuesFromAppointment appends one more image for each row whose appointment
		/// has its own image.
		/// </summary>
		private System.Windows.Forms.ImageList ilsReminder;
		/// <summary>
		/// Never null once the constructor returns, because a null argument throws before any later
		/// use.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo = null;
        /// <summary>
        /// Created on first use by the SubObjectDisposedEventHandler property, so every subscribe
        /// and unsubscribe passes the same delegate instance.
        /// </summary>
        private SubObjectDisposedEventHandler subObjectDisposedEventHandler;
		/// <summary>
		/// Position of the "Minutes, 5" entry in the snooze list built by the constructor: three
		/// MinutesBefore entries and one HoursBefore entry come first (indexes 0 to 3).
		/// </summary>
		private const int defaultItemIndex = 4;
        /// <summary>
        /// -1 shows no image on a row. LoadDefaultReminderImage sets it to 0 when the calendar
        /// supplies a reminder image.
        /// </summary>
        private int defaultImageIndex = -1;
		/// <summary>
		/// Added last to Controls and docked Fill, so it lies behind every other control as the
		/// bordered background.
		/// </summary>
		private UltraGroupBox grpMain;

		/// <summary>
		/// The three app-styling values are pushed to the child controls only once the window
		/// handle exists; before that, OnLoad applies them.
		/// </summary>
		private string styleSetName = string.Empty;
        private bool useAppStyling = true;
        private string styleLibraryName = string.Empty;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ReminderDialog class.
		/// </summary>
		/// <param name="owningCalendarInfo">The UltraCalendarInfo object that owns the dialog.</param>
		public ReminderDialog( UltraCalendarInfo owningCalendarInfo )
		{
			// Must run first, because the timer setup, the captions, the combo items and the
			// button layout all touch controls that are created here.
			InitializeComponent();
			// initialize the dialog's tmrDueTime - this MUST be done since it is used to update the
			// "due in" time of each appointment.  It has a 1 minute interval.
			this.tmrDueTime = Utilities.CreateTimer(this.components);
			this.tmrDueTime.Interval = 60000; //60 seconds = 1 minute
			this.tmrDueTime.Tick += new System.EventHandler( this.tmrDueTime_Tick );

			// initialize strings for dialog
			this.InitializeDialogStrings();

			// Sets the ultraCalendarInfo that owns this control
			if ( owningCalendarInfo == null )
				throw new System.ArgumentNullException();

			// Kept for the image lookups, dialog owner, DisplayAppointmentDialog and the
			// after-close notification.
			this.owningCalendarInfo = owningCalendarInfo;

			// initialize the snooze intervals
			object[] times = new object[] 
                { 
                    new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 15), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 10), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 5), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.HoursBefore, 0), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 5), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 10), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 15), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 30), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 1), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 2), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 4), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 8), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 12), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Days, 1), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Days, 2), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Days, 3), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Days, 4), 
                    new SnoozeTimeItem(SnoozeIntervalUnits.Days, 7)
                };

			// The list order becomes the combo order, and the cmdSnooze_Click path converts the
			// chosen text back into a SnoozeTimeItem.
			foreach( object time in times )
			{
				this.cboSnoozeIntervals.Items.Add( time );
			}

			// Preselects the five-minute snooze; frmReminder_VisibleChanged restores this same
			// choice every time the form is shown or hidden.
			this.cboSnoozeIntervals.SelectedIndex = ReminderDialog.defaultItemIndex;

			// Load the bell icon resource into the Icon property to be used
			// for the caption bar icon
			System.IO.Stream str = null;
			// Any failure to find or read the icon resource is swallowed, and the form keeps its
			// default caption icon.
			try
			{
				str = this.GetType().Module.Assembly.GetManifestResourceStream(this.GetType(), "bell.ico" );

				this.Icon = new System.Drawing.Icon(str,16,16);

				str.Close();
			}
			catch {}

			// reset the default reminder if needed
			this.LoadDefaultReminderImage();

			//update the size of the buttons based on their spacing
			this.InitializeButtonSizes();


			// While the handle is not yet created, the StyleSetName and UseAppStyling setters only
			// store the values; OnLoad applies them to the children.
			if ( owningCalendarInfo != null )
			{
				this.StyleSetName = owningCalendarInfo.StyleSetName;
                this.UseAppStyling = owningCalendarInfo.UseAppStyling;

                // The form gets an owner only when the calendar info provides one; otherwise it
                // stays unowned.
                if (this.owningCalendarInfo.DialogOwner != null)
                {
                    this.Owner = this.owningCalendarInfo.DialogOwner;
                }
			}

		}

		#endregion Constructor

        #region InitializeButtonSizes
        /// <summary>
        /// Resizes the bottom-row buttons to sizes stored under keys, keeping cmdDismiss anchored
        /// at its designer bottom-right corner and cmdOpenItem to its left with the original gap.
        /// With the designer layout the gap is 344 - 334 = 10 and the corner is (438, 234). If the
        /// Dismiss size is 100x24, Dismiss goes to (338, 210), the corner X becomes 338, and a
        /// 94-wide Open Item goes to 338 - (94 + 10) = 234. cmdDismissAll is resized but keeps its
        /// location.
        /// </summary>
        private void InitializeButtonSizes( )
        {
            System.Drawing.Size dismissAllButtonSize = (System.Drawing.Size)Infragistics.Shared.SR.GetObject("ReminderDialogDismissAllButtonSize");
            System.Drawing.Size openItemButtonSize = (System.Drawing.Size)Infragistics.Shared.SR.GetObject("ReminderDialogOpenItemButtonSize");
            System.Drawing.Size dismissButtonSize = (System.Drawing.Size)Infragistics.Shared.SR.GetObject("ReminderDialogDismissButtonSize");

            // Measured before any resize, since the designer gap can no longer be read once the
            // buttons change size.
            int buttonSpacing = this.cmdDismiss.Left - this.cmdOpenItem.Right;

            System.Drawing.Point buttonsRightBottomCorner = new System.Drawing.Point( cmdDismiss.Right, cmdDismiss.Bottom );

            this.cmdDismiss.Size = dismissButtonSize;
            this.cmdDismissAll.Size = dismissAllButtonSize;
            this.cmdOpenItem.Size = openItemButtonSize;

            this.cmdDismiss.Location = new Point( buttonsRightBottomCorner.X - dismissButtonSize.Width, 
                buttonsRightBottomCorner.Y - dismissButtonSize.Height );

            buttonsRightBottomCorner.X -= dismissButtonSize.Width;

            this.cmdOpenItem.Location = new Point( buttonsRightBottomCorner.X - ( openItemButtonSize.Width + buttonSpacing ), 
                buttonsRightBottomCorner.Y - openItemButtonSize.Height );
        }
        #endregion // InitializeButtonSizes

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the timer and the image list, so both are released
			// here.
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region InitializeDialogStrings

		/// <summary>
		/// Replaces the designer captions with text looked up by key and gives the buttons and
		/// combo accessible names and descriptions to match. It reads only controls, which is why
		/// it may run before the owner argument is checked.
		/// </summary>
		private void InitializeDialogStrings()
		{
            this.cmdDismissAll.Text = Infragistics.Shared.SR.GetString( "ReminderDismissAll" );
            this.colDue.Text = Infragistics.Shared.SR.GetString( "ReminderDueIn" );
            this.colSubject.Text = Infragistics.Shared.SR.GetString( "LDR_AppointmentDialog_colSubject_Text" );
            this.cmdOpenItem.Text = Infragistics.Shared.SR.GetString( "ReminderOpenItem" );
            this.cmdSnooze.Text = Infragistics.Shared.SR.GetString( "ReminderSnooze" );
            this.lblSnooze.Text = Infragistics.Shared.SR.GetString( "ReminderClickSnooze" );
            this.cmdDismiss.Text = Infragistics.Shared.SR.GetString( "ReminderDismiss" );
			
			//AccessibleName
            this.cmdDismissAll.AccessibleName = this.cmdDismissAll.Text;
            this.cmdDismissAll.AccessibleDescription = Infragistics.Shared.SR.GetString( "ReminderDismissAll_AccessibleDescription" );

            this.cmdOpenItem.AccessibleName = this.cmdOpenItem.Text;
            this.cmdOpenItem.AccessibleDescription = Infragistics.Shared.SR.GetString( "ReminderOpenItem_AccessibleDescription" );

            this.cmdSnooze.AccessibleName = this.cmdSnooze.Text;
            this.cmdSnooze.AccessibleDescription = Infragistics.Shared.SR.GetString( "ReminderSnooze_AccessibleDescription" );

            // The combo reuses the Snooze button's caption as its accessible name, since the two
            // act together.
            this.cboSnoozeIntervals.AccessibleName = this.cmdSnooze.Text;
            this.cboSnoozeIntervals.AccessibleDescription = Infragistics.Shared.SR.GetString( "ReminderSnooze_AccessibleDescription" );

            this.cmdDismissAll.AccessibleName = this.cmdDismissAll.Text;
            this.cmdDismissAll.AccessibleDescription = Infragistics.Shared.SR.GetString( "ReminderDismiss_AccessibleDescription" );
		}

		#endregion InitializeDialogStrings

		#region "Windows Form Designer generated code"

		#region InitializeComponent

		/// <summary>
		/// Designer layout. It wires the button clicks, the list's selection change, and the
		/// Closing and VisibleChanged handlers that turn closing into hiding.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdDismissAll = new Infragistics.Win.Misc.UltraButton();
			this.colDue = new System.Windows.Forms.ColumnHeader();
			this.cboSnoozeIntervals = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lvwAppointments = new System.Windows.Forms.ListView();
			this.colSubject = new System.Windows.Forms.ColumnHeader();
			this.ilsReminder = new System.Windows.Forms.ImageList(this.components);
			this.cmdOpenItem = new Infragistics.Win.Misc.UltraButton();
			this.cmdSnooze = new Infragistics.Win.Misc.UltraButton();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblStartTime = new Infragistics.Win.Misc.UltraLabel();
			this.lblSnooze = new Infragistics.Win.Misc.UltraLabel();
			this.lblLocation = new Infragistics.Win.Misc.UltraLabel();
			this.cmdDismiss = new Infragistics.Win.Misc.UltraButton();
			this.lblSubject = new Infragistics.Win.Misc.UltraLabel();
			this.grpMain = new Infragistics.Win.Misc.UltraGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.cboSnoozeIntervals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdDismissAll
			// 
			this.cmdDismissAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdDismissAll.Location = new System.Drawing.Point(12, 210);
			this.cmdDismissAll.Name = "cmdDismissAll";
			this.cmdDismissAll.Size = new System.Drawing.Size(94, 24);
			this.cmdDismissAll.StyleSetName = "";
			this.cmdDismissAll.TabIndex = 4;
			this.cmdDismissAll.Text = "Dismiss &All";
			this.cmdDismissAll.Click += new System.EventHandler(this.cmdDismissAll_Click);
			// 
			// colDue
			// 
			this.colDue.Text = "Due in";
			this.colDue.Width = 100;
			// 
			// cboSnoozeIntervals
			// 
			this.cboSnoozeIntervals.Location = new System.Drawing.Point(12, 258);
			this.cboSnoozeIntervals.Name = "cboSnoozeIntervals";
			this.cboSnoozeIntervals.Size = new System.Drawing.Size(324, 22);
			this.cboSnoozeIntervals.StyleSetName = "";
			this.cboSnoozeIntervals.TabIndex = 8;
			// 
			// lvwAppointments
			// 
			this.lvwAppointments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSubject,
            this.colDue});
			this.lvwAppointments.FullRowSelect = true;
			this.lvwAppointments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwAppointments.HideSelection = false;
			this.lvwAppointments.LabelWrap = false;
			this.lvwAppointments.Location = new System.Drawing.Point(12, 78);
			this.lvwAppointments.Name = "lvwAppointments";
			this.lvwAppointments.Size = new System.Drawing.Size(424, 125);
			this.lvwAppointments.SmallImageList = this.ilsReminder;
			this.lvwAppointments.TabIndex = 3;
			this.lvwAppointments.View = System.Windows.Forms.View.Details;
			this.lvwAppointments.SelectedIndexChanged += new System.EventHandler(this.lvwAppointments_SelectedIndexChanged);
			// 
			// colSubject
			// 
			this.colSubject.Text = "Subject";
			this.colSubject.Width = 300;
			// 
			// ilsReminder
			// 
			this.ilsReminder.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilsReminder.ImageSize = new System.Drawing.Size(16, 16);
			this.ilsReminder.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdOpenItem
			// 
			this.cmdOpenItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdOpenItem.Location = new System.Drawing.Point(240, 210);
			this.cmdOpenItem.Name = "cmdOpenItem";
			this.cmdOpenItem.Size = new System.Drawing.Size(94, 24);
			this.cmdOpenItem.StyleSetName = "";
			this.cmdOpenItem.TabIndex = 5;
			this.cmdOpenItem.Text = "&Open Item";
			this.cmdOpenItem.Click += new System.EventHandler(this.cmdOpenItem_Click);
			// 
			// cmdSnooze
			// 
			this.cmdSnooze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdSnooze.Location = new System.Drawing.Point(344, 258);
			this.cmdSnooze.Name = "cmdSnooze";
			this.cmdSnooze.Size = new System.Drawing.Size(94, 24);
			this.cmdSnooze.StyleSetName = "";
			this.cmdSnooze.TabIndex = 9;
			this.cmdSnooze.Text = "&Snooze";
			this.cmdSnooze.Click += new System.EventHandler(this.cmdSnooze_Click);
			// 
			// picIcon
			// 
			this.picIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picIcon.Location = new System.Drawing.Point(10, 16);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(16, 16);
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// lblStartTime
			// 
			this.lblStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartTime.Location = new System.Drawing.Point(31, 40);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(401, 16);
			this.lblStartTime.StyleSetName = "";
			this.lblStartTime.TabIndex = 1;
			this.lblStartTime.Text = "lblStartTime";
			// 
			// lblSnooze
			// 
			this.lblSnooze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSnooze.Location = new System.Drawing.Point(12, 240);
			this.lblSnooze.Name = "lblSnooze";
			this.lblSnooze.Size = new System.Drawing.Size(316, 16);
			this.lblSnooze.StyleSetName = "";
			this.lblSnooze.TabIndex = 7;
			this.lblSnooze.Text = "&Click Snooze to be reminded again in:";
			// 
			// lblLocation
			// 
			this.lblLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLocation.Location = new System.Drawing.Point(31, 57);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(401, 16);
			this.lblLocation.StyleSetName = "";
			this.lblLocation.TabIndex = 2;
			this.lblLocation.Text = "lblLocation";
			// 
			// cmdDismiss
			// 
			this.cmdDismiss.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdDismiss.Location = new System.Drawing.Point(344, 210);
			this.cmdDismiss.Name = "cmdDismiss";
			this.cmdDismiss.Size = new System.Drawing.Size(94, 24);
			this.cmdDismiss.StyleSetName = "";
			this.cmdDismiss.TabIndex = 6;
			this.cmdDismiss.Text = "&Dismiss";
			this.cmdDismiss.Click += new System.EventHandler(this.cmdDismiss_Click);
			// 
			// lblSubject
			// 
			this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubject.Location = new System.Drawing.Point(31, 16);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(401, 16);
			this.lblSubject.StyleSetName = "";
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "lblSubject";
			// 
			// grpMain
			// 
			this.grpMain.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			this.grpMain.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(72, 24);
			this.grpMain.StyleSetName = "";
			this.grpMain.TabIndex = 10;
			this.grpMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// ReminderDialog
			// 
			this.AcceptButton = this.cmdSnooze;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(446, 293);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblLocation,
            this.cmdSnooze,
            this.cmdDismiss,
            this.cmdOpenItem,
            this.cboSnoozeIntervals,
            this.lblSnooze,
            this.lvwAppointments,
            this.lblStartTime,
            this.lblSubject,
            this.cmdDismissAll,
            this.picIcon,
            this.grpMain});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ReminderDialog";
			this.Text = "frmReminder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmReminder_Closing);
			this.VisibleChanged += new System.EventHandler(this.frmReminder_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.cboSnoozeIntervals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent

		#endregion // Windows Form Designer generated code

        /// <summary>
        /// Applies the app styling settings when the dialog is loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Styling is applied after the base load, because the property setters skip the update
            // until the handle exists.
            base.OnLoad(e);
            this.UpdateAppStylingSettings();
        }

        #region StyleSetName
        /// <summary>
        /// Returns or sets the UltraWinSchedule's StyleSetName.
        /// </summary>
        [LocalizedDescription("LD_P_StyleSetName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleSetName
        {
            get { return this.styleSetName; }
            set
            {
                // An unchanged value returns without restyling the children.
                if ( value != this.styleSetName )
                {
                    this.styleSetName = value;
                    if ( this.IsHandleCreated )
                        this.UpdateAppStylingSettings();                                      
                }
            }
        }
        #endregion StyleSetName

        #region UseAppStyling
        /// <summary>
        /// Returns or sets whether the UltraWinSchedule will use the AppStyling infrastructure.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_UseAppStyling")]
        [DefaultValue(true)]
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set
            {
                if ( value != this.useAppStyling )
                {
                    this.useAppStyling = value;
                    if ( this.IsHandleCreated )
                        this.UpdateAppStylingSettings();
                }
            }
        }
        #endregion UseAppStyling

        #region StyleLibraryName
        /// <summary>
        /// Returns or sets a default style library name for the ultra designer to use.
        /// </summary>
        [LocalizedDescription("LD_P_StyleLibraryName")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string StyleLibraryName
        {
            get { return this.styleLibraryName; }
            set 
            {
                // Null is stored as an empty string, so the comparison and the stored value never
                // hold null.
                if (null == value)
                    value = string.Empty;

                if ( value != this.styleLibraryName )
                {
                    this.styleLibraryName = value;
                    if (this.IsHandleCreated)
                    {
                        this.UpdateAppStylingSettings();                       
                    }
                }
            }
        }
        #endregion StyleLibraryName

        #region AddAppointmentReminder
        /// <summary>
		/// Adds an appointment to the reminder dialog.
		/// </summary>
		/// <param name="appointment">The Appointment object for which to call Show() when its reminder state reaches its trigger point in a reminder dialog.</param>
		public bool AddAppointmentReminder( Appointment appointment )
		{
            // Returns false, without touching the list, when the appointment has no enabled
            // reminder or is removed or disposed; otherwise returns true once the row is added or
            // updated.
            if (Object.ReferenceEquals(null, appointment))
            {
				throw new System.ArgumentNullException();
            }

            if (ReminderDialog.ShouldHideFromList(appointment))
                return false;

			// The back-reference is set even when only an existing row is refreshed;
			// frmReminder_Closing clears it again.
			appointment.reminderDialog = this;

            // Finds a row for the same appointment, or for another occurrence of the same
            // recurring appointment whose reminder is earlier than this one.
            System.Windows.Forms.ListViewItem existingItem = ReminderDialog.ToListViewItem(appointment, this.lvwAppointments.Items);

            // Rather than adding the item to the list view, try to update the value of an existing, 
            // matching item. If there is an existing item, we don't need to sort the list view and 
            // we don't want to hang on to the references to all the appointments anymore.
            if(null != existingItem)
            {
                // A matching row is overwritten in place with no re-sort, and its Tag now points
                // at the newly passed appointment instance.
                this.SetListItemValuesFromAppointment(existingItem, appointment);
                return true;
            }

            // Since we're going to sort the items below, we need to cache them.
            int listCount = this.lvwAppointments.Items.Count;
            // The new appointment plus every still-visible existing one, gathered so the whole
            // list can be rebuilt in reminder order.
            System.Collections.Generic.List<Appointment> cachedAppointments = 
                new System.Collections.Generic.List<Appointment>(listCount + 1);
            cachedAppointments.Add(appointment);
            Appointment selectedAppointment = null;
            // Rows whose appointments are now hidden are left out and vanish when the list is
            // cleared below. The selected row's appointment is remembered so it can be reselected.
            foreach (System.Windows.Forms.ListViewItem item in this.lvwAppointments.Items)
            {
                var cachedAppt = item.Tag as Appointment;
                if (null != cachedAppt && false == ReminderDialog.ShouldHideFromList(cachedAppt))
                {
                    cachedAppointments.Add(cachedAppt);
                    if (item.Selected)
                        selectedAppointment = cachedAppt;
                }
            }

            if (0 == cachedAppointments.Count)
                return false;

            // Sort the items by their reminder date
            if (cachedAppointments.Count > 1)
            {
                // Orders the reminders by ascending ReminderDate.
                var comparer = new AppointmentReminderSortComparer();                
                cachedAppointments.Sort(comparer);
            }

            try
            {
                // begin updates on our list view
                this.lvwAppointments.BeginUpdate();

                // clear the list so we can reset the order of our items
                this.lvwAppointments.Items.Clear();

                // With nothing selected before, the earliest reminder after sorting becomes the
                // selected row.
                if (null == selectedAppointment)
                {
                    selectedAppointment = cachedAppointments[0];
                }

                foreach (var appt in cachedAppointments)
                {
                    // Removing before adding keeps each appointment at a single subscription, even
                    // though its row is rebuilt on every call.
                    appt.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
                    appt.SubObjectDisposed += this.SubObjectDisposedEventHandler;

                    var item = new System.Windows.Forms.ListViewItem();

                    // Sets the values of the listview item
                    this.SetListItemValuesFromAppointment(item, appt);

                    // add the item and because I cleared the items collection up above
                    // these items WILL get re-sorted
                    this.lvwAppointments.Items.Add(item);

                    // Reselection uses IsSameAppointment rather than reference equality, so the
                    // selection matches the same appointment after the rows are rebuilt.
                    if (null != selectedAppointment && selectedAppointment.IsSameAppointment(appt))
                        item.Selected = true;
                }
            }
            finally
            {
                // end updated on our listview
                this.lvwAppointments.EndUpdate();
            }

			// Update form caption
			this.UpdateFormCaption();
			// Restarts the minute refresh whenever a new row is added.
			this.tmrDueTime.Enabled = true;

            return true;
		}
        #endregion AddAppointmentReminder

        #region ShouldHideFromList
        /// <summary>
        /// Null is tested first, so the later checks never see null, and Reminder is read only
        /// after HasReminder is true.
        /// </summary>
        private static bool ShouldHideFromList(Appointment appointment)
        {
            return null == appointment
                || false == appointment.HasReminder
                || false == appointment.Reminder.Enabled
                || appointment.IsRemoved
                || appointment.Disposed;
        }
        #endregion ShouldHideFromList

        #region ToListViewItem
        /// <summary>
        /// Returns the first row whose tagged appointment either is the same appointment or shares
        /// its recurring root while having an earlier reminder. For example, if a row holds the
        /// 9:00 reminder of a series and the 10:00 reminder of the same series arrives, that row is
        /// returned and reused. If the 8:00 reminder arrives instead, nothing matches and it gets
        /// its own row.
        /// </summary>
        private static System.Windows.Forms.ListViewItem ToListViewItem(Appointment appointment, System.Windows.Forms.ListView.ListViewItemCollection list)
        {
            foreach (System.Windows.Forms.ListViewItem item in list)
            {
                Appointment cachedAppt = item != null ? item.Tag as Appointment : null;
                if (null != cachedAppt)
                {
                    // The item could be the matching appointment
                    if (appointment.IsSameAppointment(cachedAppt))
                        return item;

                    // Or the item could be a different instance, but host the same
                    // recurring appointment.
                    var appt1Root = appointment.RecurringAppointmentRoot;
                    var appt2Root = cachedAppt.RecurringAppointmentRoot;
                    if (null != appt1Root && null != appt2Root && appt1Root == appt2Root
                        // If the apt instance has a later reminder, we want to update the instance
                        && appointment.Reminder.ReminderDate > cachedAppt.Reminder.ReminderDate)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion // ToListViewItem

        #region SetListItemValuesFromAppointment
        /// <summary>
        /// Finds the row by reference equality of its Tag, unlike ToListViewItem. It does nothing
        /// when the appointment has no row.
        /// </summary>
        internal void SetListItemValuesFromAppointment(Appointment appt)
		{
			System.Windows.Forms.ListViewItem li = null;

			System.Windows.Forms.ListView.ListViewItemCollection coll = this.lvwAppointments.Items;

			for ( int i = 0; i < coll.Count; i++ )
			{
				Appointment tag = coll[i].Tag as Appointment;

				if ( tag == appt )
				{
					li = coll[i];
					break;
				}
			}

			if (li != null)
				this.SetListItemValuesFromAppointment( li, appt);
		}

		/// <summary>
		/// Fills the row's text, image, due-time subitem and Tag from the appointment. The first
		/// branch removes the row for a null, disposed or disabled appointment and calls Close once
		/// the list is empty; frmReminder_Closing cancels that close and turns it into
		/// snooze-and-hide.
		/// </summary>
		private void SetListItemValuesFromAppointment( System.Windows.Forms.ListViewItem item, Appointment appt )
		{
			// Just removes the items if need be... this shouldn't have to be done here
			// since we are checking for this when we go to add in the item but just to be safe
			if ( appt == null || appt.Disposed || appt.Reminder.Enabled == false )
			{
				if (item != null && this.lvwAppointments.Items.Contains( item ) )
				{
					try
					{
						this.removingItem = true;
						this.lvwAppointments.Items.Remove( item );
					}
					finally
					{
						this.removingItem = false;
					}
				}

				if ( this.lvwAppointments.Items.Count == 0 )
					this.Close();
			}

			item.Text = appt.Subject;

			if ( appt.HasAppearance && appt.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && appt.Appearance.Image is System.Drawing.Image)
			{
				// Each call with an appointment image appends another copy to the image list and
				// points the row at that last index.
				this.ilsReminder.Images.Add((System.Drawing.Image)appt.Appearance.Image);
                item.ImageIndex = this.ilsReminder.Images.Count - 1;
			}
			else
			{
                // Falls back to the calendar's reminder image at index 0, or to -1 (no image) when
                // there is none.
                item.ImageIndex = this.defaultImageIndex;
			}

			// update sub items
			string currDueTime = GetDueTimeString( appt.StartDateTime );

			// SubItems[0] is the row's own text, so a count above 1 means the due column already
			// exists. That case rewrites it, and repaints only that row, when the text changed;
			// otherwise the column is added.
			if ( item.SubItems.Count > 1 )
			{
				if ( item.SubItems[1].Text != currDueTime )
				{
					item.SubItems[1].Text = GetDueTimeString(appt.StartDateTime);
					this.lvwAppointments.Invalidate(item.Bounds);
				}
			}
			else
				item.SubItems.Add( currDueTime );

			// Sets the tag property  
			item.Tag = appt;
		}
		#endregion SetListItemValuesFromAppointment

		#region UpdateFormCaption
		/// <summary>
		/// Uses the single-reminder title only for exactly one row; zero or several rows use the
		/// plural title with the count.
		/// </summary>
		private  void UpdateFormCaption()
		{
			int appointmentCount = this.lvwAppointments.Items.Count;

			if (1 == appointmentCount)
				this.Text = Infragistics.Shared.SR.GetString("ReminderDialogTitleSingleReminder");
			else
				this.Text = Infragistics.Shared.SR.GetString("ReminderDialogTitleMultipleReminders", appointmentCount);
		}
		#endregion UpdateFormCaption

		#region GetDueTimeString
		/// <summary>
		/// Compares the start time with now and picks minutes, hours, days, weeks or months in that
		/// order. Within the chosen unit, 1.5 or more gives the "multiple" wording with the value,
		/// 0.5 up to 1.5 gives the "one" wording, and less gives the "zero" wording. A start 90
		/// minutes ago gives minutes -90, so the item is overdue and minutes becomes 90; that fails
		/// the under-60 test, and hours of 1.5 selects the multiple-hours-overdue text. A start 40
		/// seconds ahead gives about 0.67 minutes and "one minute before".
		/// </summary>
		private string GetDueTimeString( System.DateTime apptStartTime )
		{
			System.TimeSpan span = apptStartTime.Subtract( System.DateTime.Now );

			// The minutes value keeps its sign and is made positive only when overdue, while every
			// larger unit is already absolute. So a start 20 seconds ago (-0.33) is not overdue
			// and falls through to the "zero minutes before" text.
			double minutes = span.TotalMinutes;
			double hours = System.Math.Abs( span.TotalHours );
			double days = System.Math.Abs( span.TotalDays );
			// Weeks and months come straight from days: 10 days gives 1.43 weeks, which is the
			// "one week" wording, and 45 days gives 1.5 months.
			double weeks = System.Math.Abs( days / 7 );
			double months = System.Math.Abs( days / 30 );
			// Added a .5 minute grace period to account for display start of the current minute before
			// updating to a new overdue minute.  Apply this to the rest of the calcs below also.
			bool bIsOverDue = (minutes < -.5);
			if (bIsOverDue)
				minutes = System.Math.Abs(minutes);

			if ( minutes < 60 )
			{
				if (minutes >= 1.5)
					return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleMinutesOverdue", minutes) : Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleMinutesBefore", minutes);
				else
				{
					if (minutes >= .5)
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemOneMinuteOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemOneMinuteBefore");
					}
					else
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemZeroMinutesOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemZeroMinutesBefore");
					}
				}
			}
			else if ( hours < 24 )
			{
				if (hours >= 1.5)
					return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleHoursOverdue", hours) : Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleHoursBefore", hours);
				else
				{
					if (hours >= .5)
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemOneHourOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemOneHourBefore");
					}
					else
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemZeroHoursOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemZeroHoursBefore");
					}
				}
			}
			else if ( days < 7 )
			{
				if (days >= 1.5)
					return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleDaysOverdue", days) : Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleDaysBefore", days);
			
				else
				{
					if (days >= .5)
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemOneDayOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemOneDayBefore");
					}
					else
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemZeroDaysOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemZeroDaysBefore");
					}
				}
			}
			else if ( days < 30 )
			{
				if (weeks >= 1.5)
					return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleWeeksOverdue", weeks) : Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleWeeksBefore", weeks);
				else
				{
					if (weeks >= .5)
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemOneWeekOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemOneWeekBefore");
					}
					else
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemZeroWeeksOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemZeroWeeksBefore");
					}
				}
			}
			else
			{
				if (months >= 1.5)
					return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleMonthsOverdue", months) : Infragistics.Shared.SR.GetString("ReminderDialogItemMultipleMonthsBefore", months);
				else
				{
					if (months >= .5)
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemOneMonthOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemOneMonthBefore");
					}
					else
					{
						return bIsOverDue ? Infragistics.Shared.SR.GetString("ReminderDialogItemZeroMonthsOverdue") : Infragistics.Shared.SR.GetString("ReminderDialogItemZeroMonthsBefore");
					}
				}
			}
		}
		#endregion GetDueTimeString

		#region DismissAppointmentReminders
		/// <summary>
		/// Removes and disables reminders, either every row or only the selected ones. When
		/// selectedOnly is set and nothing is selected, the focused row or else the first row is
		/// dismissed. Afterwards the details and caption are refreshed, or the form is hidden when
		/// the list is empty.
		/// </summary>
		private void DismissAppointmentReminders( System.Windows.Forms.ListView listView, bool selectedOnly)
		{
            if (selectedOnly && 0 == this.lvwAppointments.SelectedItems.Count)
            {
                // dismiss the focused item:
                System.Windows.Forms.ListViewItem item = null;
                if (null == this.lvwAppointments.FocusedItem)
                {
                    item = this.lvwAppointments.Items[0];
                }
                else
                    item = this.lvwAppointments.FocusedItem;

                var apptForItem = (item == null
                    ? null
                    : item.Tag) as Appointment;

                this.internalRemoveItem(apptForItem, item, true);
            }
            else
            {
			    // Walks backward so that removing a row does not shift the indexes still to be
			    // visited.
			    for (int i=this.lvwAppointments.Items.Count - 1; i >= 0; i--)
			    {
				    System.Windows.Forms.ListViewItem li = this.lvwAppointments.Items[i];

				    if (selectedOnly == false || li.Selected)
				    {
					    var appt = li.Tag as Appointment;

					    this.internalRemoveItem( appt, li, true );
				    }
                }
			}

			// If we have no more items in the list view then close the dialog
			if ( this.lvwAppointments.Items.Count == 0 )
			{
				// Hide rather than Close, so the closing handler's automatic snooze does not run
				// for a list that is already empty.
				this.Hide();
				return;
			}
			else
				this.UpdateSelectedItemDisplay();

			this.UpdateFormCaption();
		}

		/// <summary>
		/// Removes one row under the removingItem guard and unsubscribes from the appointment's
		/// disposal. disableAppointment is true for dismiss and false for snooze and disposal, so a
		/// snoozed reminder stays enabled and can fire again.
		/// </summary>
		private void internalRemoveItem( Appointment appt, System.Windows.Forms.ListViewItem item, bool disableAppointment)
		{

			this.removingItem = true;

			// We only want to turn off the reminder if we are dismmissing it...
			// don't turn it off in the case of a snooze.
			if ( disableAppointment && appt != null && !appt.Disposed )
				appt.Reminder.Enabled = false;

			if ( appt != null )
				appt.SubObjectDisposed -= this.SubObjectDisposedEventHandler;

			this.lvwAppointments.Items.Remove( item );

			this.removingItem = false;
		}


		#endregion DismissAppointmentReminders

		#region LoadDefaultReminderImage
		/// <summary>
		/// Clears every image, including the ones appended for appointments, and re-adds the
		/// calendar's reminder image at index 0 when present. It runs at construction and on every
		/// visibility change.
		/// </summary>
		private void LoadDefaultReminderImage()
		{
			// Clear out our image list
			this.ilsReminder.Images.Clear();

			// If the user has specified a default image replace our current "bell" with it.
			if ( this.owningCalendarInfo.ReminderImage != null )
			{
				this.ilsReminder.Images.Add( this.owningCalendarInfo.ReminderImage );
				// the is the index of our default picture
                this.defaultImageIndex = 0;
			}
		}
		#endregion LoadDefaultReminderImage

		#region UpdateSelectedItemDisplay
		/// <summary>
		/// With several rows selected, shows generic text and the selection count with no image.
		/// Otherwise it shows the location, start time, subject and image of the focused row, or of
		/// the first row when none is focused, and returns early, leaving the labels unchanged,
		/// when that row carries no Appointment.
		/// </summary>
		private void UpdateSelectedItemDisplay()
		{
			if ( this.lvwAppointments.Items.Count == 0 )
			{
				this.Hide();
				return;
			}

			if ( this.lvwAppointments.SelectedItems.Count > 1 )
			{
                this.picIcon.Image = null;
                this.lblLocation.Text = Infragistics.Shared.SR.GetString("ReminderDialogMultipleItemsSelectedLocation");
                this.lblSubject.Text = Infragistics.Shared.SR.GetString("ReminderDialogMultipleItemsSelectedSubject");
                this.lblStartTime.Text = Infragistics.Shared.SR.GetString("ReminderDialogMultipleItemsSelectedStartTime", this.lvwAppointments.SelectedItems.Count);
			}
			else
			{
				System.Windows.Forms.ListViewItem item = null;

				if (this.lvwAppointments.FocusedItem == null)
					item = this.lvwAppointments.Items[0];
				else
					item = this.lvwAppointments.FocusedItem;

				Appointment appt = item.Tag as Appointment;

				if ( appt == null )
					return;
                
                this.lblLocation.Text = Infragistics.Shared.SR.GetString("ReminderDialogSingleItemSelectedLocation", appt.Location);
                this.lblStartTime.Text = Infragistics.Shared.SR.GetString("ReminderDialogSingleItemSelectedStartTime", appt.StartDateTime);
                this.lblSubject.Text = Infragistics.Shared.SR.GetString("ReminderDialogSingleItemSelectedSubject", appt.Subject);

				// Reads the image from the row's own ImageList at its ImageIndex; -1 clears the
				// picture.
				if ( item.ImageIndex != -1 )
					this.picIcon.Image = item.ImageList.Images[item.ImageIndex];
				else
					this.picIcon.Image = null;
			}
		}
		#endregion UpdateSelectedItemDisplay

		#region SnoozeItem
		/// <summary>
		/// Removes the row without disabling the reminder, then asks the reminder to snooze by the
		/// chosen unit and amount.
		/// </summary>
		private void SnoozeItem( System.Windows.Forms.ListViewItem item, SnoozeTimeItem sti )
		{
			Appointment appt = item.Tag as Appointment;

			this.internalRemoveItem( appt, item, false );

			appt.Reminder.Snooze( sti.SnoozeIntervalUnits, sti.Interval );
		}
		#endregion SnoozeItem

        #region UpdateAppStylingSettings
        /// <summary>
        /// Pushes the current styling settings down to every child control in one call.
        /// </summary>
        private void UpdateAppStylingSettings()
        {
            StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this,
                useAppStyling, styleSetName, true, this.styleLibraryName);            
        }
        #endregion //UpdateAppStylingSettings

        #region SubObjectDisposedEventHandler

        /// <summary>
        /// Creates the delegate once and returns the cached instance afterwards, so += and -=
        /// elsewhere act on the same handler.
        /// </summary>
        private SubObjectDisposedEventHandler SubObjectDisposedEventHandler
        {
            get
            {
                if ( this.subObjectDisposedEventHandler == null )
                    this.subObjectDisposedEventHandler = new SubObjectDisposedEventHandler( this.OnSubObjectDisposedChanged );

                return this.subObjectDisposedEventHandler;
            }
        }

        #region OnSubObjectDisposedChanged
        /// <summary>
        /// Removes the row whose Tag is the disposed object itself, without touching its reminder,
        /// and hides the form when no rows remain.
        /// </summary>
        protected void OnSubObjectDisposedChanged(SubObjectBase notifier)
        {
            // The notifier should always be an appointment.
            foreach (System.Windows.Forms.ListViewItem item in this.lvwAppointments.Items)
            {
                if (item.Tag == notifier)
                {
                    this.internalRemoveItem(notifier as Appointment, item, false);
                    break;
                }
            }

            if (this.lvwAppointments.Items.Count == 0)
                this.Hide();
        }
        #endregion OnSubObjectDisposedChanged

        #endregion SubObjectDisposedEventHandler

        #region cmdDismissAll_Click
        /// <summary>
        /// Dismisses every row regardless of selection.
        /// </summary>
        private void cmdDismissAll_Click(object sender, System.EventArgs e)
		{
			// dismiss all reminders
			this.DismissAppointmentReminders( this.lvwAppointments, false);
		}
		#endregion cmdDismissAll_Click

		#region cmdDismiss_Click
		/// <summary>
		/// Dismisses the selected rows, or the focused or first row when none is selected.
		/// </summary>
		private void cmdDismiss_Click(object sender, System.EventArgs e)
		{
			this.DismissAppointmentReminders( this.lvwAppointments, true );
		}
		#endregion cmdDismiss_Click

		#region cmdOpenItem_Click
		/// <summary>
		/// Opens each selected appointment through the calendar info and leaves its row in place.
		/// Walks backward because rows for disposed appointments are removed during the walk.
		/// </summary>
		private void cmdOpenItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem li;
			Appointment appt;

			// Open all selected items
			for (int i=this.lvwAppointments.Items.Count - 1; i >= 0; i--)
			{
				li = this.lvwAppointments.Items[i];
			
				if (li.Selected)
				{
					appt = li.Tag as Appointment;

					if (appt != null)
					{
						if ( appt.Disposed )
						{
							this.internalRemoveItem( appt, li, false );
						}
						else
							this.owningCalendarInfo.DisplayAppointmentDialog( appt );
					}

					// One may think we should be removing these from the list here
					// since the Appointments underlying these items are being dispayed.
					// However Dismiss and Snooze will take care of the removal.
				}
			}
		}
		#endregion cmdOpenItem_Click

		#region tmrDueTime_Tick
		/// <summary>
		/// Each tagged appointment's start time is turned into new due text, and only rows whose
		/// text changed are repainted. Every row is expected to carry an Appointment and a second
		/// subitem, as SetListItemValuesFromAppointment sets them.
		/// </summary>
		private void tmrDueTime_Tick(object sender, System.EventArgs e)
		{
			// stop the timer
			this.tmrDueTime.Enabled = false;

			string currDueTime = string.Empty;

			// update the items in our ListView
			foreach ( System.Windows.Forms.ListViewItem li in  this.lvwAppointments.Items)
			{
				currDueTime = GetDueTimeString(((Appointment)li.Tag).StartDateTime);
				
				if ( currDueTime != li.SubItems[1].Text )
				{
					li.SubItems[1].Text = currDueTime;

					// invalidate the area around our item for repainting
					this.lvwAppointments.Invalidate(li.Bounds);
				}
			}

			// Restart the timer if we have items left
            // Close the persistent reminder if there are no other items
			if ( this.lvwAppointments.Items.Count == 0  )
			{
				this.Hide();
				return;
			}

			this.tmrDueTime.Enabled = true;
		}
		#endregion tmrDueTime_Tick

		#region lvwAppointments_SelectedIndexChanged
		/// <summary>
		/// Refreshes the details area and enables Snooze, Dismiss and Open Item only while at least
		/// one row is selected.
		/// </summary>
		private void lvwAppointments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Just return if we are currently removing an item from our ListView
			if ( this.removingItem )
				return;

			this.UpdateSelectedItemDisplay();

			// enable our buttons everytime we have a selected item
			this.cmdSnooze.Enabled = this.lvwAppointments.SelectedItems.Count == 0 ? false : true;
			// Dismiss and Open Item follow the same rule as Snooze.
			this.cmdDismiss.Enabled = this.cmdSnooze.Enabled;
			this.cmdOpenItem.Enabled = this.cmdSnooze.Enabled;
		}
		#endregion lvwAppointments_SelectedIndexChanged

		#region cmdSnooze_Click
		/// <summary>
		/// Snoozes every selected row, or the single selected row, or the focused or first row when
		/// none is selected. It then refreshes the details and caption, or hides the form once the
		/// list is empty.
		/// </summary>
		private void cmdSnooze_Click(object sender, System.EventArgs e)
		{
			// get the selected snooze interval
			SnoozeTimeItem sti;

			try
			{
				// Converts the combo's text to a SnoozeTimeItem. Any exception from that
				// conversion shows a warning, and nothing is snoozed.
				sti = (SnoozeTimeItem)this.cboSnoozeIntervals.Text;
			}
			catch
			{
				UltraMessageBoxManager.Show( this, Infragistics.Shared.SR.GetString("ReminderDialogSnoozeTimeInvalid"), Infragistics.Shared.SR.GetString("ReminderDialogMessageTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
				return;
			}

			// If more than one item is selected snooze all selected items
			if ( this.lvwAppointments.SelectedItems.Count > 1 )
			{
				// iterate backwards since we are removing items from the ListView
				for(int i=this.lvwAppointments.Items.Count - 1; i >= 0; i--)
				{
					// Walks backward, since each snoozed row is removed during the walk.
					if ( this.lvwAppointments.Items[i].Selected )
						this.SnoozeItem( this.lvwAppointments.Items[i], sti );
				}
			}
			else if ( this.lvwAppointments.SelectedItems.Count == 0 )
			{
				// With nothing selected, the focused row is snoozed, or else the first row.
				if ( this.lvwAppointments.FocusedItem != null )
					this.SnoozeItem( this.lvwAppointments.FocusedItem, sti );
				else
					this.SnoozeItem( this.lvwAppointments.Items[0], sti );
			}
			else
				this.SnoozeItem( this.lvwAppointments.SelectedItems[0], sti );

			// If we have no more items in the list view then close the dialog
			if ( this.lvwAppointments.Items.Count == 0 )
				this.Hide();
			else
				this.UpdateSelectedItemDisplay();

			this.UpdateFormCaption();
		}
		#endregion cmdSnooze_Click

		#region frmReminder_Closing
		/// <summary>
		/// Turns every close request into a hide, so the same form can be reused. Each listed
		/// appointment loses its back-reference to this dialog, and each reminder still enabled is
		/// snoozed for five minutes before the list is emptied.
		/// </summary>
		private void frmReminder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// CANCEL the close ... we want to hide it so we can use it again later
			e.Cancel = true;

			#region Automatically snooze for 5 minutes if closed via the system menu in the corner
			Appointment appt = null;

			foreach ( System.Windows.Forms.ListViewItem li in  this.lvwAppointments.Items)
			{
				appt = li.Tag as Appointment;

				if (appt != null  && !appt.Disposed)
					appt.reminderDialog = null;

				if ( appt.Disposed == false && appt.Reminder.Enabled )
					appt.Reminder.Snooze( SnoozeIntervalUnits.Minutes, 5 );			
			}
			#endregion Automatically snooze for 5 minutes if closed via the system menu in the corner

			// Just clear out the listview
			this.lvwAppointments.Items.Clear();

			// hide the dialog
			this.Hide();
		}
		#endregion frmReminder_Closing

		#region frmReminder_VisibleChanged
		/// <summary>
		/// Runs on both show and hide. It reloads the default image and restores the five-minute
		/// snooze choice, and only on hide raises the calendar's after-close notification.
		/// </summary>
		private void frmReminder_VisibleChanged(object sender, System.EventArgs e)
		{
			// ensure the reminder image has been re-loaded
			this.LoadDefaultReminderImage();

			// reset the default Snooze time to 5 minutes
            // Make sure the index exists before trying to select it
            if (this.cboSnoozeIntervals.Items.Count > defaultItemIndex)
			    this.cboSnoozeIntervals.SelectedIndex = ReminderDialog.defaultItemIndex;
			
			if ( this.Visible == false && this.owningCalendarInfo != null )
				this.owningCalendarInfo.FireAfterCloseReminderDialog();
		}
		#endregion frmReminder_VisibleChanged

        #region AppointmentReminderSortComparer

        /// <summary>
        /// Orders appointments by ascending Reminder.ReminderDate; equal dates compare as 0, so
        /// their relative order after List.Sort is not fixed.
        /// </summary>
        internal class AppointmentReminderSortComparer : System.Collections.Generic.IComparer<Appointment>
        {
            int System.Collections.Generic.IComparer<Appointment>.Compare(Appointment x, Appointment y)
            {
                var xDate = x.Reminder.ReminderDate;
                var yDate = y.Reminder.ReminderDate;

                if (xDate < yDate)
                    return -1;
                else if (xDate > yDate)
                    return 1;

                return 0;
            }
        }
        #endregion AppointmentReminderSortComparer

    }
}
