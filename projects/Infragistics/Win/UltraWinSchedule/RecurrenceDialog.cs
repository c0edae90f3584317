/*
 * Runs a Windows Forms dialog that edits a recurrence pattern. It works either on a clone of an
 * appointment's AppointmentRecurrence or on a private copy of a bare DateRecurrence. Construction
 * builds the designer controls, may swap the two date pickers for calendar combos, hooks change
 * and leave events recursively over the control tree, fills the lists and then loads the field
 * values. While the dialog is open, leave, check and selection events go through
 * OnValueChangeCommitted, which validates one property, writes it into the working copy and
 * refreshes the computed range end date. The internal properties translate between control state
 * and recurrence values, and most of them touch only the panel of the currently checked frequency,
 * so PatternFrequency has to be set before the rest. OK copies every field again, may prompt about
 * variances and raises the calendar's validation event; callers then read Result and Recurrence or
 * DateRecurrence.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using System.Globalization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for RecurrenceDialog.
	/// </summary>
	public class RecurrenceDialog : Form

	{
		/// <summary>
		/// Signature used with BeginInvoke in OccurrenceTimeComboBox_ItemChanged, so
		/// OnAfterEndTimeSelected is posted to the form's message queue instead of running inside
		/// the combo's selection event.
		/// </summary>
		private delegate void afterSelection_cboEndTime();	

		#region Member Variables
        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Calendar combos created by SwapCalendarCombo. They stay null when the swap is skipped or
        /// raises a SecurityException, and the RangeStartDate and RangeEndDate properties then fall
        /// back to the DateTimePicker fields.
        /// </summary>
        private UltraCalendarCombo calRangeStartDate;
        private UltraCalendarCombo calRangeEndDate;
        private Infragistics.Win.Misc.UltraGroupBox fraAppointmentTime;
        private Infragistics.Win.Misc.UltraGroupBox fraRecurrencePattern;
        private Infragistics.Win.Misc.UltraGroupBox fraRecurrenceRange;
        private Infragistics.Win.Misc.UltraButton cmdOk;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        private Infragistics.Win.Misc.UltraButton cmdRemoveRecurrence;
        private Infragistics.Win.Misc.UltraLabel lblOccurrenceStartTime;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboOccurrenceStartTime;
        private Infragistics.Win.Misc.UltraLabel lblEndTime;
        private Infragistics.Win.Misc.UltraLabel lblOccurrenceDuration;
        /// <summary>
        /// PatternFrequency reads these four options in order and treats a state with none checked
        /// as Yearly, so at least one should always be checked.
        /// </summary>
        private System.Windows.Forms.RadioButton optDaily;
        private System.Windows.Forms.RadioButton optWeekly;
        private System.Windows.Forms.RadioButton optMonthly;
        private System.Windows.Forms.RadioButton optYearly;
        private Infragistics.Win.Misc.UltraLabel lblSepLight;
        private Infragistics.Win.Misc.UltraLabel lblSepDark;
        /// <summary>
        /// There is one panel per frequency. PatternFrequencyRadioButton_CheckedChanged hides all
        /// four, then moves the chosen one into fraRecurrencePattern, sizes and positions it, and
        /// shows it.
        /// </summary>
        private System.Windows.Forms.Panel pnlWeekly;
        private System.Windows.Forms.Panel pnlMonthly;
        private System.Windows.Forms.Panel pnlDaily;
        private System.Windows.Forms.Panel pnlYearly;
        private System.Windows.Forms.RadioButton optAllDays;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternIntervalDaily;
        private System.Windows.Forms.RadioButton optAllWeekdays;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval1_Weekly;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternIntervalWeekly;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSunday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMonday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTuesday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWednesday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkThursday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFriday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSaturday;
        private System.Windows.Forms.RadioButton optExplicitMonthly;
        private System.Windows.Forms.RadioButton optCalculatedMonthly;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboOccurrenceOfDayInMonthMonthly;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDayOfWeekMonthly;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternIntervalExplicitMonthly;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternIntervalCalculatedMonthly;
        private System.Windows.Forms.RadioButton optExplicitYearly;
        private Infragistics.Win.Misc.UltraLabel lblCalculatedYearly;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDayOfWeekYearly;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboOccurrenceOfDayInMonthYearly;
        private System.Windows.Forms.RadioButton optCalculatedYearly;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval2Weekly;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval4Monthly;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval3Monthly;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval2Monthly;
        private Infragistics.Win.Misc.UltraLabel lblPatternInterval1Monthly;
        private Infragistics.Win.Misc.UltraLabel lblPatternIntervalDaily;
        private System.Windows.Forms.RadioButton optNoLimit;
        private System.Windows.Forms.RadioButton optLimitByNumberOfOccurrences;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRangeMaxOccurrences;
        private Infragistics.Win.Misc.UltraLabel lblRangeMaxOccurrences;
        private System.Windows.Forms.RadioButton optLimitByDate;
        /// <summary>
        /// The designer creates these pickers, and they stay referenced after SwapCalendarCombo
        /// removes them from their parent. The RangeStartDate and RangeEndDate setters keep writing
        /// them, so the getters always have a fallback value.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpRangeEndDate;
        private System.Windows.Forms.DateTimePicker dtpRangeStartDate;
        private Infragistics.Win.Misc.UltraLabel lblRangeStartDate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEndTime;

        /// <summary>
        /// The appointment whose recurrence is edited. It supplies CalendarInfo for the time lists,
        /// the logical-day validation and the after-close notification, and it is null in date
        /// mode.
        /// </summary>
        private Appointment appointment = null;
        /// <summary>
        /// Working clone of the caller's recurrence that every commit writes into. It is null when
        /// the dialog edits only a DateRecurrence, and many methods test it to tell the two modes
        /// apart.
        /// </summary>
        private AppointmentRecurrence appointmentRecurrence = null;
        /// <summary>
        /// Snapshot of the working clone taken at construction. ContentsChanged compares it with
        /// IsSameAs, and cmdOk_Click compares it before the variances prompt; its clone is also the
        /// old value passed to the validation event.
        /// </summary>
        private AppointmentRecurrence initialAppointmentRecurrence = null;
        /// <summary>
        /// Starts as Cancel, so closing the form by any route other than OK or Remove Recurrence
        /// reports Cancel to the caller.
        /// </summary>
        private RecurrenceDialogResult result = RecurrenceDialogResult.Cancel;
        
        /// <summary>
        /// Base layout sizes in pixels. AdjustLocalizedDialogSize scales the dialog width, panel
        /// width and panel left by a localized percentage, while the heights and PANEL_TOP stay
        /// fixed.
        /// </summary>
        private static int DIALOG_WIDTH = 476;
        private static int DIALOG_HEIGHT = 344;
        private static int PANEL_WIDTH   = 342;
        private static int PANEL_HEIGHT  = 96;
        private static int PANEL_LEFT    = 96;
        private static int PANEL_TOP     = 16;
        /// <summary>
        /// Per-instance panel geometry that AdjustLocalizedDialogSize may enlarge. PanelSize and
        /// PanelLocation read these rather than the static values, so a scaled dialog places its
        /// panels correctly.
        /// </summary>
        private int panelWidth = PANEL_WIDTH;
        private int panelLeft = PANEL_LEFT;

        /// <summary>
        /// Gap used to lay out the date-recurrence variant, and the shorter height used for it
        /// because the appointment time frame is hidden there.
        /// </summary>
        private static int PADDING_DATE_RECURRENCE  = 10;
        private static int DIALOG_HEIGHT_DATE_RECURRENCE  = 294;

        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboOccurrenceDuration;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternDayOfMonthMonthly;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPatternDayOfMonthYearly;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboMonthOfYearCalculatedYearly;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboMonthOfYearExplicitYearly;
		/// <summary>
		/// Set around programmatic changes whose side effects must not run. Every handler in the
		/// event-handler region returns at once while it is true.
		/// </summary>
		private bool suspendEventHandling = false;
		/// <summary>
		/// Set by ResetRecurrencePatternValues. While it is true, OnValueChangeCommitted and
		/// UpdateRangeEndDate do nothing, so bulk defaults are neither validated nor committed one
		/// at a time.
		/// </summary>
		private bool suspendUpdate = false;
		/// <summary>
		/// True while field values are being loaded. It blocks commits, UpdateRecurrence,
		/// UpdateRangeEndDate, the time-combo handler and the frequency reset.
		/// </summary>
		private bool isInitializing = false;
		/// <summary>
		/// Tells cmdOk_Click whether the recurrence has variances, which triggers the prompt when
		/// the pattern was changed.
		/// </summary>
		private bool hasVariances = false;
		/// <summary>
		/// Makes ContentsChanged report true whatever the comparison says. Construction sets it for
		/// an appointment that is neither a recurring root nor linked to one, and Cancel clears it.
		/// </summary>
		private bool forceContentsChanged = false;
		private Infragistics.Win.Misc.UltraLabel lblYearlyExplicitLabel;
		/// <summary>
		/// Records that the warning for days 29 to 31 was already shown during editing, so
		/// cmdOk_Click does not show it a second time.
		/// </summary>
		private bool patternDayOfMonthWarningDisplayed = false;
        private Infragistics.Win.Misc.UltraGroupBox grpMain;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        /// <summary>
        /// Decides whether cmdOk_Click passes a clone of the initial snapshot as the old recurrence
        /// to the validation event, or null.
        /// </summary>
        private bool isExistingRecurrence = false; 

        private Infragistics.Win.Misc.UltraLabel lblRangeEndDate;

        /// <summary>
        /// Copy of the DateRecurrence given to the date-only constructor. It is null in appointment
        /// mode, where appointmentRecurrence plays this role.
        /// </summary>
        private DateRecurrence dateRecurrence = null;
		#endregion Member Variables

		/// <summary>
		/// App-styling settings. They are pushed to the child controls immediately only when the
		/// window handle exists; otherwise OnLoad applies them through UpdateAppStylingSettings.
		/// </summary>
		private string		styleSetName		=	string.Empty;
		private bool		useAppStyling		=	true;
		private string		styleLibraryName	=	string.Empty;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="RecurrenceDialog"/>
		/// </summary>
		public RecurrenceDialog(Appointment appointment, AppointmentRecurrence recurrence, bool allowNoEndDate, bool allowRemoveRecurrence, bool hasVariances, bool isExistingRecurrence)
		{
			// Full appointment-mode constructor. isExistingRecurrence decides whether the
			// validation event later receives the original recurrence as the old value.
			ConstructionHelper(appointment, recurrence, allowNoEndDate, allowRemoveRecurrence, hasVariances, isExistingRecurrence);
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RecurrenceDialog"/>
		/// </summary>
		public RecurrenceDialog(Appointment appointment, AppointmentRecurrence recurrence, bool allowNoEndDate, bool allowRemoveRecurrence, bool hasVariances)
		{
			// Same as the six-argument constructor with isExistingRecurrence false, so the
			// validation event gets a null old recurrence.
			ConstructionHelper(appointment, recurrence, allowNoEndDate, allowRemoveRecurrence, hasVariances, false);
		}

		/// <summary>
		/// Checks the arguments, records the appointment-mode state and snapshot, then runs the
		/// shared setup. isInitializing is raised here and lowered at the end of the shared helper.
		/// </summary>
		private void ConstructionHelper(Appointment appointment, AppointmentRecurrence recurrence, bool allowNoEndDate, bool allowRemoveRecurrence, bool hasVariances, bool isExistingRecurrence)
		{
			// The appointment and the recurrence are both required in appointment mode; the
			// exception carries no parameter name.
			if (appointment == null || recurrence == null)
				throw new ArgumentNullException();

			// Raised before any control exists, so events fired while the fields load are not
			// treated as user edits.
			this.isInitializing = true;
			this.appointment = appointment;

			// This appointment is a variance and the user should be prompted to delete them
			// if a change is made to the recurrence
			if (!this.appointment.IsRecurringAppointmentRoot && this.appointment.RecurringAppointmentRoot == null)
			{
                this.forceContentsChanged = true;
			}

			// The dialog edits a clone so Cancel leaves the caller's recurrence untouched.
			// Recurrence later returns this clone, not the object passed in.
			this.appointmentRecurrence = recurrence.Clone();
			this.hasVariances = hasVariances;
			this.isExistingRecurrence = isExistingRecurrence;
			// The snapshot is a separate object filled from the clone through
			// InitializeFromHelper, so later edits to the clone do not reach it.
			this.initialAppointmentRecurrence = new AppointmentRecurrence();
			if(this.appointmentRecurrence != null)
				this.initialAppointmentRecurrence.InitializeFromHelper(this.appointmentRecurrence, false, false);

			// isDateRecurrence is passed as false here. The shared helper tells the modes apart by
			// whether appointmentRecurrence is null.
			this.ConstructionHelper(allowNoEndDate, allowRemoveRecurrence, false);
		}

		/// <summary>
		/// Setup shared by both modes: it creates the controls, optionally swaps the date pickers,
		/// applies the enable flags, hooks events, loads values, fixes the form chrome and size,
		/// then scales the layout for localization.
		/// </summary>
		private void ConstructionHelper(bool allowNoEndDate, bool allowRemoveRecurrence, bool isDateRecurrence)
		{
            // Creates the designer controls. They must exist before the swap, the event hooking
            // and the field loading below.
            this.InitializeComponent();

            // In the initializer above, the date controls are created as DateTimePickers because calendar cannot
            // be instantiated. However, when we are in designtime we can create a calendar, so we will swap it out
            if (this.dateRecurrence != null || // DateRecurrence is used for TimelineView.AppointmentDialog.
                (this.appointment != null &&
                this.appointment.CalendarInfo != null &&
                !this.appointment.CalendarInfo.DesignMode))
            {
                // The swap runs in date mode, or when the appointment has a calendar that is not
                // in design mode. Each picker is replaced in its parent, and the new combo takes
                // over its bounds and tab index.
                this.SwapCalendarCombo( this.dtpRangeStartDate );
                this.SwapCalendarCombo( this.dtpRangeEndDate );
            }

			// These flags only enable or disable the controls.
			// InitializeDialogFieldsFromRecurrence later reads optNoLimit.Enabled and shows a
			// NoLimit range as LimitByNumberOfOccurrences when it is false.
			this.optNoLimit.Enabled = allowNoEndDate;
			this.cmdRemoveRecurrence.Enabled = allowRemoveRecurrence;
			// Events are hooked before the fields are loaded, so loading raises the dialog's own
			// handlers. In appointment mode, isInitializing (raised by the caller) keeps those
			// handlers from committing.
			this.HookDialogControlEvents(false);
			this.InitializeDialogControls();

			// The end state is a fixed dialog border, with minimize and maximize hidden and the
			// control box shown. OK and Cancel become the Enter and Escape buttons.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			// Uses 344 pixels of height in appointment mode and 294 in date mode. The width starts
			// at 476 in both, before localization scaling.
			int dialogHeight = this.appointmentRecurrence != null ? DIALOG_HEIGHT : DIALOG_HEIGHT_DATE_RECURRENCE;
            this.Size = new Size(DIALOG_WIDTH, dialogHeight);

			// Must run after Size is set, because it derives the frame widths from ClientSize.
			this.AdjustLocalizedDialogSize();

			// Lowered only after all loading and layout, so from here on control events count as
			// user edits.
			this.isInitializing = false;
		}

        /// <summary>
        /// Date-only mode: appointment and appointmentRecurrence stay null. The appointment time
        /// frame and the range-limit options are hidden, and only the pattern and the start and end
        /// dates are edited.
        /// </summary>
        public RecurrenceDialog(DateRecurrence dateRecurrence)
        {
            // Builds a separate DateRecurrence seeded with the range start and copies the rest
            // with InitializeFrom. Edits therefore reach the caller only when it reads
            // DateRecurrence.
            this.dateRecurrence = new DateRecurrence(dateRecurrence.RangeStartDate);
            this.dateRecurrence.InitializeFrom(dateRecurrence);
            // Date mode always passes false for both flags, which disables No Limit and Remove
            // Recurrence.
            this.ConstructionHelper(false, false, true );
        }

        #endregion Constructor

        #region Properties

        #region Public

        /// <summary>
        /// Returns the same object as Recurrence, including its refresh from the controls.
        /// </summary>
        public AppointmentRecurrence AppointmentRecurrence
        {
            get
            {
                // This goes through Recurrence, so it is null in date-recurrence mode or when
                // the dialog was not accepted.
                return this.Recurrence;
            }
        }


        /// <summary>
		/// Gets the recurrence created/modified by the user. Returns null if Result is RecurrenceDialogResult.Cancel or
		/// RecurrenceDialogResult.RemoveRecurrence.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AppointmentRecurrence Recurrence
		{
			get
			{
				// Both non-OK results give null, so only an accepted dialog hands out the working
				// copy.
				if (this.Result == RecurrenceDialogResult.Cancel ||
					this.Result == RecurrenceDialogResult.RemoveRecurrence)
					return null;
				// Copies the current control values into the working clone without message boxes.
				// A failure is swallowed, and the clone keeps every property written before the
				// one that failed.
				this.UpdateRecurrence();
				return this.appointmentRecurrence;
			}
		}

        /// <summary>
        /// Gets the date recurrence created/modified by the user. Returns null if Result is RecurrenceDialogResult.Cancel.
        /// </summary>
        public DateRecurrence DateRecurrence
        {
            get
            {
                // In appointment mode this returns the AppointmentRecurrence through Recurrence.
                // The DateRecurrence return type accepts it, as the assignment in
                // InitializeDialogControls also relies on.
                if ( this.appointmentRecurrence != null ) return this.Recurrence;
                if (this.Result == RecurrenceDialogResult.Cancel)
                    return null;
                // Refreshes the date copy from the controls silently. The success flag is ignored,
                // so a failed parse leaves the earlier fields written.
                this.UpdateDateRecurrence( false );
                return this.dateRecurrence;
            }
        }

		/// <summary>
		/// Indicates whether the user clicked Ok, Cancel, or Remove Recurrence.
		/// </summary>
		public RecurrenceDialogResult Result
		{
			get { return this.result; }
		}

		[LocalizedDescription("LD_P_StyleSetName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleSetName
		{
			get
			{
				return styleSetName;
			}
			set
			{
				// Re-synchronizes the children only on a real change. Before the handle exists,
				// the stored value is applied later in OnLoad.
				if( value != styleSetName )
				{
					styleSetName = value;

					if( this.IsHandleCreated ) // Only apply if necessary
						Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName);
				}
			}
		}

		[LocalizedDescription("LD_P_UseAppStyling")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool UseAppStyling
		{
			get
			{
				return useAppStyling;
			}
			set
			{
				if( value != useAppStyling )
				{
					useAppStyling = value;

					if( this.IsHandleCreated ) // Only apply if necessary
						Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName);
				}
			}
		}

		[LocalizedDescription("LD_P_StyleLibraryName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get
			{
				return styleLibraryName;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if( value == null )
					value = string.Empty;

				// Unlike the other two styling setters, a change here goes through
				// UpdateAppStylingSettings. That method also updates inboxControlStyler1 before
				// synchronizing the children.
				if( value != styleLibraryName )
				{
					styleLibraryName = value;

					// Only apply if necessary
					if( this.IsHandleCreated )
						this.UpdateAppStylingSettings();
				}
			}
		}

		#endregion Public

		#region Internal (UltraWinSchedule)

		/// <summary>
		/// Geometry for the frequency panels. Width and left come from the possibly scaled instance
		/// fields, while height 96 and top 16 are fixed.
		/// </summary>
		internal Size			PanelSize 					{ get { return new Size(this.panelWidth, PANEL_HEIGHT); } }		
		internal Point			PanelLocation				{ get { return new Point(this.panelLeft, PANEL_TOP); } }
		
		internal DateTime RangeStartDate
		{
			get 
			{
                // The calendar combo wins when it exists and holds a DateTime; otherwise the
                // DateTimePicker supplies the date.
                if ( this.calRangeStartDate != null &&
                    this.calRangeStartDate.Value is DateTime )
                    return (DateTime)this.calRangeStartDate.Value;

				return this.dtpRangeStartDate.Value; 
			}

			set
			{
				// Both controls are written, so the picker keeps a current value even after it has
				// been replaced in the layout.
				this.dtpRangeStartDate.Value = value;

                if ( this.calRangeStartDate != null )
                    this.calRangeStartDate.Value = value;
			}
		}
		/// <summary>
		/// Mirrors RangeStartDate for the end date. The setter writes the picker and, when present,
		/// calRangeEndDate, and the getter returns one of the two.
		/// </summary>
		internal DateTime RangeEndDate		
		{ 
			get 
			{
                if ( this.calRangeEndDate != null && 
                    this.calRangeStartDate.Value is DateTime )
                    return (DateTime)this.calRangeEndDate.Value;

				return this.dtpRangeEndDate.Value; 
			}

			set
			{
				this.dtpRangeEndDate.Value = value;

                if ( this.calRangeEndDate != null )
                    this.calRangeEndDate.Value = value;
			}
		}

			
		/// <summary>
		/// Derived entirely from the four option buttons. The setter checks one, which raises
		/// CheckedChanged and, unless event handling is suspended, swaps the visible panel.
		/// </summary>
		internal RecurrencePatternFrequency	PatternFrequency
		{
			get
			{
				if (this.optDaily.Checked)
					return RecurrencePatternFrequency.Daily;
				if (this.optWeekly.Checked)
					return RecurrencePatternFrequency.Weekly;
				if (this.optMonthly.Checked)
					return RecurrencePatternFrequency.Monthly;
				// With no option checked, the getter falls through to Yearly.
				return RecurrencePatternFrequency.Yearly;
			}

			set
			{
				switch(value)
				{
					case RecurrencePatternFrequency.Daily:
						this.optDaily.Checked = true;
						break;

					case RecurrencePatternFrequency.Weekly:
						this.optWeekly.Checked = true;
						break;

					case RecurrencePatternFrequency.Monthly:
						this.optMonthly.Checked = true;
						break;

					case RecurrencePatternFrequency.Yearly:
						this.optYearly.Checked = true;
						break;

					// Values outside the four named cases leave the options unchanged.
					default:
						break;
				}
			}
		}
		internal RecurrenceRangeLimit			RangeLimit
		{
			get
			{
				if (this.optNoLimit.Checked)
					return RecurrenceRangeLimit.NoLimit;
				if (this.optLimitByNumberOfOccurrences.Checked)
					return RecurrenceRangeLimit.LimitByNumberOfOccurrences;
				// When neither No Limit nor By Number is checked, the getter reports LimitByDate.
				return RecurrenceRangeLimit.LimitByDate;
			}

			set
			{
				switch(value)
				{
					case RecurrenceRangeLimit.NoLimit:
						this.optNoLimit.Checked = true;
						break;
					case RecurrenceRangeLimit.LimitByNumberOfOccurrences:
						this.optLimitByNumberOfOccurrences.Checked = true;
						break;
					case RecurrenceRangeLimit.LimitByDate:
						this.optLimitByDate.Checked = true;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Maps the frequency-specific controls to a days-of-week flag value. The frequency is
		/// re-read from the options on each access, so both getter and setter follow whichever
		/// option is checked at that moment.
		/// </summary>
		internal RecurrencePatternDaysOfWeek	PatternDaysOfWeek
		{
			get
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Daily)
				{
					// Daily offers only two states, every day or weekdays, each returned as one
					// flag value.
					if (this.optAllDays.Checked)
						return RecurrencePatternDaysOfWeek.All;
					else
						return RecurrencePatternDaysOfWeek.AllWeekdays;
				}

				if (this.PatternFrequency == RecurrencePatternFrequency.Weekly)
				{
					// Each checked box ORs in its flag, so Monday plus Wednesday gives
					// Monday|Wednesday. With no boxes checked the result is None.
					RecurrencePatternDaysOfWeek daysOfWeek = RecurrencePatternDaysOfWeek.None;
					if (this.chkSunday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Sunday;
					if (this.chkMonday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Monday;
					if (this.chkTuesday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Tuesday;
					if (this.chkWednesday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Wednesday;
					if (this.chkThursday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Thursday;
					if (this.chkFriday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Friday;
					if (this.chkSaturday.Checked)
						daysOfWeek |= RecurrencePatternDaysOfWeek.Saturday;

					return daysOfWeek;
				}

				if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
				{
					// The combo items were added as SimpleListItem objects, so the selected item's
					// DataValue is that SimpleListItem and its own DataValue is the flag. No
					// selection yields None.
					SimpleListItem item = this.cboDayOfWeekMonthly.SelectedItem != null ? this.cboDayOfWeekMonthly.SelectedItem.DataValue as SimpleListItem : null;
					if (item == null)
						return RecurrencePatternDaysOfWeek.None;
					else
						return (RecurrencePatternDaysOfWeek)item.DataValue;
				}

				if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
				{
					SimpleListItem item = this.cboDayOfWeekYearly.SelectedItem != null ? this.cboDayOfWeekYearly.SelectedItem.DataValue as SimpleListItem : null;
					if (item == null)
						return RecurrencePatternDaysOfWeek.None;
					else
						return (RecurrencePatternDaysOfWeek)item.DataValue;
				}

				return RecurrencePatternDaysOfWeek.None;
			}

			set
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Daily)
				{
					// Any value other than AllWeekdays selects every day.
					if (value == RecurrencePatternDaysOfWeek.AllWeekdays)
						this.optAllWeekdays.Checked = true;
					else
						this.optAllDays.Checked = true;
				}
				else if (this.PatternFrequency == RecurrencePatternFrequency.Weekly)
				{
					// The boxes are unchecked under isInitializing. OnValueChangeCommitted returns
					// while initializing, so the transient state with no days checked is never
					// validated or committed.
					this.isInitializing = true;
					try
					{
						this.chkSunday.Checked = false;
						this.chkMonday.Checked = false;
						this.chkTuesday.Checked = false;
						this.chkWednesday.Checked = false;
						this.chkThursday.Checked = false;
						this.chkFriday.Checked = false;
						this.chkSaturday.Checked = false;
					}
					finally
					{
						this.isInitializing = false;
					}

					// Each single-day bit that is set re-checks its box. These checks run with
					// isInitializing false, so they are committed unless the caller has suspended
					// updates.
					RecurrencePatternDaysOfWeek daysOfWeek = value;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Sunday) == RecurrencePatternDaysOfWeek.Sunday)
						chkSunday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Monday) == RecurrencePatternDaysOfWeek.Monday)
						chkMonday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Tuesday) == RecurrencePatternDaysOfWeek.Tuesday)
						chkTuesday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Wednesday) == RecurrencePatternDaysOfWeek.Wednesday)
						chkWednesday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Thursday) == RecurrencePatternDaysOfWeek.Thursday)
						chkThursday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Friday) == RecurrencePatternDaysOfWeek.Friday)
						chkFriday.Checked = true;
					if ((daysOfWeek & RecurrencePatternDaysOfWeek.Saturday) == RecurrencePatternDaysOfWeek.Saturday)
						this.chkSaturday.Checked = true;
				}
				else if (this.PatternFrequency == RecurrencePatternFrequency.Monthly || this.PatternFrequency == RecurrencePatternFrequency.Yearly)
				{
					string itemText = string.Empty;

					// Grouped day sets use the same localized text as their combo items; for any
					// single day, the calendar's or the recurrence's localized name is used instead.
					if (value == RecurrencePatternDaysOfWeek.All)
						itemText = SR.GetString("LOC_DaysOfWeekCombo_Day");
					else if (value == RecurrencePatternDaysOfWeek.AllWeekdays)
						itemText = SR.GetString("LOC_DaysOfWeekCombo_Weekday");
					else if (value == RecurrencePatternDaysOfWeek.AllWeekendDays)
						itemText = SR.GetString("LOC_DaysOfWeekCombo_WeekendDay");
					else
						itemText = this.GetDayOfWeekString(value);

					// Only the combo of the current frequency is written, and it is addressed by
					// item text rather than by index.
					if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
						this.cboDayOfWeekMonthly.Text = itemText;
					else
						this.cboDayOfWeekYearly.Text = itemText;
				}
			}

		}
		/// <summary>
		/// Combines the time parsed from the start-time combo with the calendar date of
		/// RangeStartDate and drops seconds. For text that parses to 9:30 and a range start D, it
		/// returns D at 09:30:00. Unparsable text throws FormatException from DateTime.Parse, which
		/// callers catch.
		/// </summary>
		internal DateTime	OccurrenceStartTime
		{
			get
			{
				DateTime time = DateTime.Parse(this.cboOccurrenceStartTime.Text);
				DateTime date = this.RangeStartDate;
				return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
			}

			set
			{
				// Only the time part is shown, formatted with AppointmentDialog's time format.
				this.cboOccurrenceStartTime.Text = value.ToString(AppointmentDialog.TimeFormatString);
			}
		}
		internal TimeSpan	OccurrenceDuration
		{
			get
			{
				// While the list is open, the highlighted item's value is read instead of Text,
				// which may still hold the previous entry.
				TimeSpan timeSpan = TimeSpan.Zero;
				string timeSpanString = this.cboOccurrenceDuration.Text;
				if (this.cboOccurrenceDuration.DroppedDown && this.cboOccurrenceDuration.SelectedItem != null)
					timeSpanString = this.cboOccurrenceDuration.SelectedItem.DataValue.ToString();
				// The parse result flag is not checked. The returned value is whatever
				// ParseTimeSpan leaves in the out parameter.
				DateRecurrence.ParseTimeSpan(timeSpanString, out timeSpan);
				return timeSpan;
			}

			set
			{
				// Formatted with the second argument false, whereas the end-time list items pass
				// true for their appended delta.
				this.cboOccurrenceDuration.Text = DateRecurrence.FormatTimeSpan(value, false);
			}

		}		
		/// <summary>
		/// Reads the interval box that belongs to the checked frequency; monthly picks the explicit
		/// or calculated box according to PatternType. Yearly has no interval box, and
		/// UpdateRecurrence reads PatternMonthOfYear instead of this property for that frequency.
		/// </summary>
		internal int	PatternInterval
		{
			get
			{
				string val = string.Empty;
				switch (this.PatternFrequency)
				{
					case RecurrencePatternFrequency.Daily:
						val = this.txtPatternIntervalDaily.Text; 
						break;
					case RecurrencePatternFrequency.Weekly:
						val = this.txtPatternIntervalWeekly.Text; break;
					case RecurrencePatternFrequency.Monthly:
						val = this.PatternType == RecurrencePatternType.Explicit ? this.txtPatternIntervalExplicitMonthly.Text : this.txtPatternIntervalCalculatedMonthly.Text; break;
					default:
						break;						
				}
 
				// Empty or non-numeric text throws FormatException here. The commit and update
				// methods catch it and report it.
				return Convert.ToInt32(val);				
			}

			set
			{
				switch (this.PatternFrequency)
				{
					case RecurrencePatternFrequency.Daily:
						this.txtPatternIntervalDaily.Text = value.ToString();
						break;

					case RecurrencePatternFrequency.Weekly:
						this.txtPatternIntervalWeekly.Text = value.ToString();
						break;

					case RecurrencePatternFrequency.Monthly:
						// Both monthly boxes receive the value, so switching between the explicit
						// and calculated styles keeps the same interval.
						this.txtPatternIntervalExplicitMonthly.Text = value.ToString();
						this.txtPatternIntervalCalculatedMonthly.Text = value.ToString();
						break;

					default:
						break;
				}
			}
		}
		/// <summary>
		/// Only monthly and yearly patterns have two styles. Other frequencies report
		/// DateRecurrence.defaultPatternType, and writes to them are ignored.
		/// </summary>
		internal RecurrencePatternType		PatternType
		{
			get
			{
				switch(this.PatternFrequency)
				{
					case RecurrencePatternFrequency.Monthly:
						return this.optExplicitMonthly.Checked ? RecurrencePatternType.Explicit : RecurrencePatternType.Calculated;
					case RecurrencePatternFrequency.Yearly:
						return this.optExplicitYearly.Checked ? RecurrencePatternType.Explicit : RecurrencePatternType.Calculated;
					default:
						return DateRecurrence.defaultPatternType;
				}
			}

			set
			{
				switch(this.PatternFrequency)
				{
					case RecurrencePatternFrequency.Monthly:
						if ( value == RecurrencePatternType.Explicit)
							this.optExplicitMonthly.Checked = true;
						else
							this.optCalculatedMonthly.Checked = true;
						break;
					case RecurrencePatternFrequency.Yearly:
						if ( value == RecurrencePatternType.Explicit)
							this.optExplicitYearly.Checked = true;
						else
							this.optCalculatedYearly.Checked = true;
						break;
					case RecurrencePatternFrequency.Daily:
					case RecurrencePatternFrequency.Weekly:
					default:
						break;
				}
			}
		}
		/// <summary>
		/// The text is converted as typed; a non-numeric entry throws FormatException to the
		/// caller.
		/// </summary>
		internal int		RangeMaxOccurrences
		{
			get
			{
				return Convert.ToInt32(this.txtRangeMaxOccurrences.Text);
			}

			set
			{
				this.txtRangeMaxOccurrences.Text = value.ToString();
			}
			
		}
		/// <summary>
		/// Reads the day box of the current frequency. Daily and weekly report
		/// DateRecurrence.defaultPatternDayOfMonth, and setting the property then changes nothing.
		/// </summary>
		internal int	PatternDayOfMonth
		{
			get
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
					return Convert.ToInt32(this.txtPatternDayOfMonthMonthly.Text);

				if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
					return Convert.ToInt32(this.txtPatternDayOfMonthYearly.Text);

				return DateRecurrence.defaultPatternDayOfMonth;
			}

			set
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
					this.txtPatternDayOfMonthMonthly.Text = value.ToString();
				else if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
					this.txtPatternDayOfMonthYearly.Text = value.ToString();
			}
		}

		internal RecurrencePatternOccurrenceOfDayInMonth	PatternOccurrenceOfDayInMonth
		{
			get
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
				{
					// Same unwrapping as PatternDaysOfWeek: the selected item's DataValue is the
					// SimpleListItem added by PopulateOccurrenceOfDayInMonthCombos, and its own
					// DataValue is the enum value.
					SimpleListItem item = this.cboOccurrenceOfDayInMonthMonthly.SelectedItem != null ? this.cboOccurrenceOfDayInMonthMonthly.SelectedItem.DataValue as SimpleListItem : null;
					if (item == null)
						return RecurrencePatternOccurrenceOfDayInMonth.None;
					else
						return (RecurrencePatternOccurrenceOfDayInMonth)item.DataValue;
				}

				if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
				{
					SimpleListItem item = this.cboOccurrenceOfDayInMonthYearly.SelectedItem != null ? this.cboOccurrenceOfDayInMonthYearly.SelectedItem.DataValue as SimpleListItem : null;
					if (item == null)
						return RecurrencePatternOccurrenceOfDayInMonth.None;
					else
						return (RecurrencePatternOccurrenceOfDayInMonth)item.DataValue;
				}

				return RecurrencePatternOccurrenceOfDayInMonth.None;
			} 
			
			set
			{
				// The combo index is the enum's integer value minus one. The enum order must
				// therefore match the five items First, Second, Third, Fourth and Last that
				// PopulateOccurrenceOfDayInMonthCombos adds in that order.
				int index = (int)value - 1;
				
				if (this.PatternFrequency == RecurrencePatternFrequency.Monthly)
					this.cboOccurrenceOfDayInMonthMonthly.SelectedIndex = index;
				else if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
					this.cboOccurrenceOfDayInMonthYearly.SelectedIndex = index;

			}
		}
		/// <summary>
		/// Month numbers are combo index plus one, so index 0 is month 1 and index 11 is month 12.
		/// The getter reads the explicit or calculated combo according to PatternType, while the
		/// setter writes both.
		/// </summary>
		internal int	PatternMonthOfYear
		{
			get
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
				{
					if (this.PatternType == RecurrencePatternType.Explicit)
						return this.cboMonthOfYearExplicitYearly.SelectedIndex + 1;
					else
						return this.cboMonthOfYearCalculatedYearly.SelectedIndex + 1;
				}

				return DateRecurrence.defaultPatternMonthOfYear;
			} 
			
			set
			{
				if (this.PatternFrequency == RecurrencePatternFrequency.Yearly)
				{
					this.cboMonthOfYearExplicitYearly.SelectedIndex = value - 1;
					this.cboMonthOfYearCalculatedYearly.SelectedIndex = value - 1;
				}
			}
		}

		/// <summary>
		/// True when forced, or when the working clone no longer matches the construction snapshot.
		/// The clone reflects only edits already committed or copied in by UpdateRecurrence; a
		/// value still being typed in a focused control is not included.
		/// </summary>
		internal bool ContentsChanged
		{
			get
			{
				return this.forceContentsChanged || !this.initialAppointmentRecurrence.IsSameAs(this.appointmentRecurrence);
			}
		}

		#endregion Internal (UltraWinSchedule)		

		#region Misc
        /// <summary>
        /// Puts the abbreviated day name in front of the culture's short date pattern, giving for
        /// example "ddd M/d/yyyy" under en-US.
        /// </summary>
        internal static string DateFormat
        {
            get
            {
                return "ddd " + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
        }
        #endregion Misc

        #endregion Properties

        #region Methods

        #region Private

        #region AdjustLocalizedDialogSize

        /// <summary>
        /// Places the pattern, time and range controls at positions and sizes read from localized
        /// resources. Then, if the resource percentage is a usable nonzero number, it widens the
        /// dialog, the frames and every child control by that fraction.
        /// </summary>
        private void AdjustLocalizedDialogSize()
		{
			// Get the adjustment percentage (1 is the percentage and should be added to the control's
			// original dimensions)
			double percent = (double)SR.GetObject("RecurrenceDialogAdjustmentPercent");

			// Monthly Stuff
			this.optExplicitMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthExpOption");
			this.optExplicitMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthExpOption");
			this.txtPatternDayOfMonthMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthExpDay");
			this.txtPatternDayOfMonthMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthExpDay");
			this.lblPatternInterval1Monthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthExpOfEveryLabel");
			this.txtPatternIntervalExplicitMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthExpInterval");
			this.txtPatternIntervalExplicitMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthExpInterval");
			this.lblPatternInterval2Monthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthExpMonthsLabel");
			this.optCalculatedMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcOption");
			this.optCalculatedMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthCalcOption");
			this.cboOccurrenceOfDayInMonthMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcQualifier");
			this.cboOccurrenceOfDayInMonthMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthCalcQualifier");
			this.cboDayOfWeekMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcDayOfWeek");
			this.cboDayOfWeekMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthCalcDayOfWeek");
			this.lblPatternInterval3Monthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcOfEveryLabel");
			this.txtPatternIntervalCalculatedMonthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcInterval");
			this.txtPatternIntervalCalculatedMonthly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_MonthCalcInterval");
			this.lblPatternInterval4Monthly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_MonthCalcMonthsLabel");

			// Yearly Stuff
			this.optExplicitYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearExpOption");
			this.optExplicitYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearExpOption");
			this.cboMonthOfYearExplicitYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearExpMonth");
			this.cboMonthOfYearExplicitYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearExpMonth");
			this.txtPatternDayOfMonthYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearExpDayOfMonth");
			this.txtPatternDayOfMonthYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearExpDayOfMonth");
			this.lblYearlyExplicitLabel.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearExpYearsLabel");
			this.optCalculatedYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearCalcOption");
			this.optCalculatedYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearCalcOption");
			this.cboOccurrenceOfDayInMonthYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearCalcQualifier");
			this.cboOccurrenceOfDayInMonthYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearCalcQualifier");
			this.cboDayOfWeekYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearCalcDayOfWeek");
			this.cboDayOfWeekYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearCalcDayOfWeek");
			this.lblCalculatedYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearCalcOfLabel");
			this.cboMonthOfYearCalculatedYearly.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_YearCalcMonthOfYear");
			this.cboMonthOfYearCalculatedYearly.Size = (Size)SR.GetObject("RecurrenceDialog_Size_YearCalcMonthOfYear");

			// Start Time 
			this.lblOccurrenceStartTime.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_StartTimeLabel");
			this.cboOccurrenceStartTime.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_StartTime");
			this.cboOccurrenceStartTime.Size = (Size)SR.GetObject("RecurrenceDialog_Size_StartTime");

			// End Time
			this.lblEndTime.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_EndTimeLabel");
			this.cboEndTime.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_EndTime");
			this.cboEndTime.Size = (Size)SR.GetObject("RecurrenceDialog_Size_EndTime");

			// Duration
			this.lblOccurrenceDuration.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_DurationLabel");
			this.cboOccurrenceDuration.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_Duration");
			this.cboOccurrenceDuration.Size = (Size)SR.GetObject("RecurrenceDialog_Size_Duration");

			// Occurrence range start date
			this.lblRangeStartDate.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_RangeStartLabel");
			this.dtpRangeStartDate.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_RangeStart");
			this.dtpRangeStartDate.Size = (Size)SR.GetObject("RecurrenceDialog_Size_RangeStart");

			// Ranges - no limit
			this.optNoLimit.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_OptNoEnd");
			this.optNoLimit.Size = (Size)SR.GetObject("RecurrenceDialog_Size_OptNoEnd");
			this.optLimitByNumberOfOccurrences.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_OptEndAfter");
			this.optLimitByNumberOfOccurrences.Size = (Size)SR.GetObject("RecurrenceDialog_Size_OptEndAfter");
			this.txtRangeMaxOccurrences.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_EndAfter");
			this.txtRangeMaxOccurrences.Size = (Size)SR.GetObject("RecurrenceDialog_Size_EndAfter");
			this.lblRangeMaxOccurrences.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_EndAfterLabel");
			this.optLimitByDate.Location = (Point)SR.GetObject("RecurrenceDialog_Loc_OptEndBy");
			this.optLimitByDate.Size = (Size)SR.GetObject("RecurrenceDialog_Size_OptEndBy");
            // Date mode uses its own end-date position, because in that mode the end date follows
            // lblRangeEndDate and the By Date option is hidden.
            Point endBy_Loc = this.appointmentRecurrence != null ? (Point)SR.GetObject("RecurrenceDialog_Loc_EndBy") : (Point)SR.GetObject("RecurrenceDialog_Loc_EndBy_DateRecurrence");
			this.dtpRangeEndDate.Location = endBy_Loc;
			this.dtpRangeEndDate.Size = (Size)SR.GetObject("RecurrenceDialog_Size_EndBy");
            // Swapped-in calendar combos copy the pickers' resource-based bounds, since they
            // occupy the pickers' place in the layout.
            if (this.calRangeStartDate != null)
            {
                this.calRangeStartDate.Location = this.dtpRangeStartDate.Location;
                this.calRangeStartDate.Size = this.dtpRangeStartDate.Size;
            }
            if (this.calRangeEndDate != null)
            {
                this.calRangeEndDate.Location = this.dtpRangeEndDate.Location;
                this.calRangeEndDate.Size = this.dtpRangeEndDate.Size;
            }

			// Return if the adjustment factor is 0, empty, or invalid
			if (percent == 0 || double.IsNaN(percent) || double.IsInfinity(percent) || double.IsNegativeInfinity(percent) || double.IsPositiveInfinity(percent))
				return;

			// Get the new dialog height and width
			int oldX = this.fraAppointmentTime.Left;
			// xOffset is the right-hand margin between the appointment frame and the client edge;
			// the new frame width below preserves it.
			int xOffset = (this.ClientSize.Width - (this.fraAppointmentTime.Width + oldX));
			int oldWidth = DIALOG_WIDTH;
			// Worked example with percent 0.1: the dialog becomes 476 + 47 = 523, the panel width
			// 342 + 34 = 376 and the panel left 96 + 9 = 105. Each increment is truncated toward
			// zero.
			int newWidth = DIALOG_WIDTH + (int)(DIALOG_WIDTH * percent);
			int oldPanelWidth = PANEL_WIDTH;
			int newPanelWidth = PANEL_WIDTH + (int)(PANEL_WIDTH * percent);
			int oldPanelLeft = PANEL_LEFT;
			int newPanelLeft = PANEL_LEFT + (int)(PANEL_LEFT * percent);

			// Assigned the new width and dimensions
			this.panelWidth = newPanelWidth;
			this.panelLeft = newPanelLeft;

			// Manually resize the dialog
			this.Width = oldWidth + (int)(oldWidth * percent);

			// Get the new time and recur frame widths
			int newFrameWidth = this.ClientSize.Width - (oldX + xOffset);
			this.fraAppointmentTime.Width = newFrameWidth;
			this.fraRecurrencePattern.Width = newFrameWidth;
			this.fraRecurrenceRange.Width = newFrameWidth;

			// Initialize all child controls recursively
			this.AdjustControlBoundsHelper(this.Controls, percent);

			return;
		}

		/// <summary>
		/// Adjusts the location and size of the controls on the recurrence dialog helper function
		/// </summary>
		/// <param name="controls">The collections of controls</param>
		/// <param name="percent">The percentage offset</param>
		private void AdjustControlBoundsHelper(System.Windows.Forms.Control.ControlCollection controls, double percent)
		{
			double percentWidthX, percentOffsetX;

			// Walks the control tree depth first. A control of type System.Windows.Forms.GroupBox
			// is not resized itself, but its children still are.
			foreach (System.Windows.Forms.Control c in controls)
			{
				// Ignore Group Boxes
				if (c is System.Windows.Forms.GroupBox == false)
				{
					// Assign the percent X dimension and X offset
					percentWidthX = percent;
					// Both width and left use the same fraction: a control 100 wide at left 20
					// becomes 110 wide at left 22. The two separator labels keep their left edge
					// and only widen.
					percentOffsetX = percent;

					// Check for light and dark separator lines
					if (c == this.lblSepDark || c == this.lblSepLight)
						percentOffsetX = 0;

					// Adjust the control
					this.AdjustControlBounds(c, percentWidthX, percentOffsetX);
				}
				
				// If the control has children
				if (c.HasChildren)
					this.AdjustControlBoundsHelper(c.Controls, percent);

			} // end foreach (Control c in controles)
		}

		/// <summary>
		/// Adjusts the location and size of a control based on two percentages
		/// </summary>
		/// <param name="control">The control</param>
		/// <param name="percentWidthX">The width percentage</param>
		/// <param name="percentOffsetX">The X offset percentage</param>
		private void AdjustControlBounds(System.Windows.Forms.Control control, double percentWidthX, double percentOffsetX)
		{
			// Compute the width
			control.Width = control.Width + (int)(percentWidthX * control.Width);

			// Compute the X offset
			control.Left = control.Left + (int)(percentOffsetX * control.Left);
		}
		#endregion AdjustLocalizedDialogSize

		/// <summary>
		/// Prefers the calendar's resolved long day name when the recurrence has a CalendarInfo and
		/// the flag converts to a defined System.DayOfWeek; otherwise it uses DateRecurrence's own
		/// string for the flag. In date mode appointmentRecurrence is null, so the DateRecurrence
		/// string is always used.
		/// </summary>
		private string GetDayOfWeekString(RecurrencePatternDaysOfWeek dayOfWeek)
		{
			if (this.appointmentRecurrence != null && this.appointmentRecurrence.CalendarInfo != null)
			{
				System.DayOfWeek systemDayOfWeek = DateRecurrence.GetDayOfWeekFromRecurrencePatternDaysOfWeek(dayOfWeek);
				if (Enum.IsDefined(typeof(System.DayOfWeek), systemDayOfWeek))
					return appointmentRecurrence.CalendarInfo.DaysOfWeek[systemDayOfWeek].LongDescriptionResolved;
			}
			return DateRecurrence.GetRecurrencePatternDaysOfWeekString(dayOfWeek);
		}
		/// <summary>
		/// Fills text, lists and values in an order where each step needs the one before: strings
		/// and lists come first, then values that select from those lists, then the date-mode
		/// layout changes.
		/// </summary>
		private void InitializeDialogControls()
		{
			// Localized text for the dialog controls
			this.SetTabStopsForRadioButtons(this);
			this.AssignLocalizedStrings();

			// Resets label bar
			this.lblSepLight.Location = new Point(this.lblSepDark.Left + 1, this.lblSepDark.Top);

			// Appointment Recurrence
			AppointmentRecurrence recurrence = this.appointmentRecurrence;
			if (this.appointmentRecurrence != null)
			{
				// Initialize the start time and end time combo data
				this.PopulateStartTimeCombo();
				// Built from the recurrence's start time before any duration text is loaded.
				// UpdateEndTime rebuilds this list whenever the start or the duration changes.
				this.PopulateEndTimeCombo(recurrence.OccurrenceStartTime);

			}
			// Populate combo boxes regardless
			this.PopulateDaysOfWeekCombos();
			this.PopulateMonthsOfYearCombos();
			this.PopulateOccurrenceOfDayInMonthCombos();
			if (this.appointmentRecurrence != null)
				this.PopulateDurationCombo();

			// max length for recurrence text boxes
			this.txtPatternIntervalDaily.MaxLength = 3; // really just two, but this is for convenience, 
												// so if the user types in 3 it'll do it, then the
												// control will try to parse it, which will throw
												// and exception and the error will be handled
			this.txtPatternIntervalWeekly.MaxLength = 2;
			this.txtPatternIntervalExplicitMonthly.MaxLength = 2;
			this.txtPatternIntervalCalculatedMonthly.MaxLength = 2;

			// In appointment mode the AppointmentRecurrence also serves as the DateRecurrence
			// source, so both arguments refer to the same object.
			DateRecurrence dateRecurrence = this.appointmentRecurrence != null ? this.appointmentRecurrence : this.dateRecurrence;
			this.InitializeDialogFieldsFromRecurrence( recurrence, dateRecurrence);

            // Set up the dialog for editing a date recurrence only
            if ( this.appointmentRecurrence == null )
            {
				// Date mode hides the time frame, moves the pattern frame into its place and puts
				// the range frame 4 pixels below the pattern frame.
				this.fraAppointmentTime.Visible = false;
				this.fraRecurrencePattern.Top = this.fraAppointmentTime.Top;
				this.fraRecurrenceRange.Top = this.fraRecurrencePattern.Bottom+4;
                this.cmdRemoveRecurrence.Visible = false;

				// OK and Cancel go one padding below the range frame, and Cancel's right edge ends
				// on the frame's right edge. For a frame right of 450 and buttons 75 wide, OK
				// spans 290 to 365 and Cancel spans 375 to 450.
				int padding = PADDING_DATE_RECURRENCE;
                int buttonStartLocY = this.fraRecurrenceRange.Bottom + padding;
                int buttonStartLocX = this.fraRecurrenceRange.Right;
                buttonStartLocX = buttonStartLocX - this.cmdOk.Width - this.cmdCancel.Width - padding;
                this.cmdOk.Left = buttonStartLocX;
                this.cmdCancel.Left = this.cmdOk.Right +padding;
                this.cmdOk.Top = buttonStartLocY;
                this.cmdCancel.Top = buttonStartLocY;

                // The end-date label sits one padding below the start-date label. Tab order then
                // runs start picker, end label, end picker.
                this.lblRangeEndDate.Visible = true;
                this.lblRangeEndDate.Left = this.lblRangeStartDate.Left;
                this.lblRangeEndDate.Top = this.lblRangeStartDate.Bottom + padding;
                this.lblRangeEndDate.TabIndex = this.dtpRangeStartDate.TabIndex + 1;
                this.dtpRangeEndDate.TabIndex = this.lblRangeEndDate.TabIndex + 1;

                // The range-limit controls are hidden in date mode, because UpdateDateRecurrence
                // writes only the start and end dates of the range.
                this.optLimitByDate.Visible = false;
                this.optLimitByNumberOfOccurrences.Visible = false;
                this.optNoLimit.Visible = false;
                this.txtRangeMaxOccurrences.Visible = false;
                this.lblRangeMaxOccurrences.Visible = false;
            }
            else
            {
                this.lblRangeEndDate.Visible = false;
            }
		}
		/// <summary>
		/// Loads control values from the recurrence; the time and range-limit fields are loaded
		/// only in appointment mode. PatternFrequency is set before the pattern properties because
		/// their setters write only the panel of the checked frequency, and PatternType is set
		/// last.
		/// </summary>
		private void InitializeDialogFieldsFromRecurrence( AppointmentRecurrence recurrence, DateRecurrence dateRecurrence )
		{
			if (recurrence != null)
			{
				this.OccurrenceStartTime = recurrence.OccurrenceStartTime;
				this.OccurrenceDuration = recurrence.OccurrenceDuration;
				// The end time is start plus duration formatted as a time only. A start of 09:00
				// with a 26-hour duration therefore shows 11:00.
				this.cboEndTime.Text = recurrence.OccurrenceStartTime.Add(recurrence.OccurrenceDuration).ToString(AppointmentDialog.TimeFormatString);
			}
			
			this.RangeStartDate = dateRecurrence.RangeStartDate;
			this.RangeEndDate = dateRecurrence.RangeEndDate;

			if (recurrence != null)
			{
				this.RangeMaxOccurrences = recurrence.RangeMaxOccurrences;
				// When No Limit is disabled, a NoLimit recurrence is shown as ending after a
				// number of occurrences, using the maximum just loaded.
				if (this.optNoLimit.Enabled == false && recurrence.RangeLimit == RecurrenceRangeLimit.NoLimit)
					this.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
				else
					this.RangeLimit = recurrence.RangeLimit;
			}
			
			// Checking the frequency option also runs the frequency handler, which shows the
			// matching panel. The handler skips resetting defaults while isInitializing is true,
			// and the lines below overwrite the pattern fields either way.
			this.PatternFrequency = dateRecurrence.PatternFrequency;
			this.PatternInterval = dateRecurrence.PatternInterval;
			// Days of week come from the appointment recurrence when there is one. In date mode a
			// None value is replaced by the weekday of the range start, or by today's weekday when
			// the start is DateTime.MinValue.
			this.PatternDaysOfWeek = recurrence != null ? recurrence.PatternDaysOfWeek 
						: dateRecurrence.PatternDaysOfWeek != RecurrencePatternDaysOfWeek.None? dateRecurrence.PatternDaysOfWeek
                        : dateRecurrence.RangeStartDate != DateTime.MinValue ? DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek( dateRecurrence.RangeStartDate.DayOfWeek )
						: DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek( DateTime.Today.DayOfWeek );
			this.PatternDayOfMonth = dateRecurrence.PatternDayOfMonth;
			this.PatternMonthOfYear = dateRecurrence.PatternMonthOfYear;
			this.PatternOccurrenceOfDayInMonth = dateRecurrence.PatternOccurrenceOfDayInMonth;
			this.PatternType = dateRecurrence.PatternType;
		}

		/// <summary>
		/// Assigns every localized caption, format and accessibility string; it runs before the
		/// lists are filled and before any value is loaded.
		/// </summary>
		private void AssignLocalizedStrings()
		{
			// Yearly
			this.lblCalculatedYearly.Text = SR.GetString("RecurrenceDialog_lblCalculatedYearly_Text");
			this.optCalculatedYearly.Text = SR.GetString("RecurrenceDialog_optCalculatedYearly_Text");
			this.optExplicitYearly.Text = SR.GetString("RecurrenceDialog_optExplicitYearly_Text");

			// Daily
			this.lblPatternIntervalDaily.Text = SR.GetString("RecurrenceDialog_lblPatternIntervalDaily_Text");
			this.optAllWeekdays.Text = SR.GetString("RecurrenceDialog_optAllWeekdays_Text");
			this.optAllDays.Text = SR.GetString("RecurrenceDialog_optAllDays_Text");

			// Monthly
			this.lblPatternInterval4Monthly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval4Monthly_Text");
			this.lblPatternInterval3Monthly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval3Monthly_Text");
			this.optCalculatedMonthly.Text = SR.GetString("RecurrenceDialog_optCalculatedMonthly_Text");
			this.lblPatternInterval2Monthly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval2Monthly_Text");
			this.lblPatternInterval1Monthly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval1Monthly_Text");
			this.optExplicitMonthly.Text = SR.GetString("RecurrenceDialog_optExplicitMonthly_Text");

			// Weekly
			this.lblPatternInterval2Weekly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval2Weekly_Text");
			this.lblPatternInterval1_Weekly.Text = SR.GetString("RecurrenceDialog_lblPatternInterval1_Weekly_Text");

			// Cmd buttons
			this.cmdRemoveRecurrence.Text = SR.GetString("RecurrenceDialog_cmdRemoveRecurrence_Text");
			this.cmdCancel.Text = SR.GetString("RecurrenceDialog_cmdCancel_Text");

			// Ranges
			this.fraRecurrenceRange.Text = SR.GetString("RecurrenceDialog_fraRecurrenceRange_Text");
			this.optLimitByDate.Text = SR.GetString("RecurrenceDialog_optLimitByDate_Text");
			this.lblRangeMaxOccurrences.Text = SR.GetString("RecurrenceDialog_lblRangeMaxOccurrences_Text");
			this.optLimitByNumberOfOccurrences.Text = SR.GetString("RecurrenceDialog_optLimitByNumberOfOccurrences_Text");
			this.optNoLimit.Text = SR.GetString("RecurrenceDialog_optNoLimit_Text");
			this.lblRangeStartDate.Text = SR.GetString("RecurrenceDialog_lblRangeStartDate_Text");

			// Reccurence pattern
			this.fraRecurrencePattern.Text = SR.GetString("RecurrenceDialog_fraRecurrencePattern_Text");
			this.optYearly.Text = SR.GetString("RecurrenceDialog_optYearly_Text");
			this.optMonthly.Text = SR.GetString("RecurrenceDialog_optMonthly_Text");
			this.optWeekly.Text = SR.GetString("RecurrenceDialog_optWeekly_Text");
			this.optDaily.Text = SR.GetString("RecurrenceDialog_optDaily_Text");

			// Appointment time
			this.fraAppointmentTime.Text = SR.GetString("RecurrenceDialog_fraAppointmentTime_Text");
			this.lblOccurrenceDuration.Text = SR.GetString("RecurrenceDialog_lblOccurrenceDuration_Text");
			this.lblEndTime.Text = SR.GetString("RecurrenceDialog_lblEndTime_Text");
			this.lblOccurrenceStartTime.Text = SR.GetString("RecurrenceDialog_lblOccurrenceStartTime_Text");
			
			// Remaining buttons
			this.cmdOk.Text = SR.GetString("RecurrenceDialog_cmdOk_Text");

			// Weekly check boxes
			string[] shortDaysOfWeek = DateRecurrence.DaysOfWeek;
			this.chkSunday.Text = shortDaysOfWeek[0];
			this.chkMonday.Text = shortDaysOfWeek[1];
			this.chkTuesday.Text = shortDaysOfWeek[2];
			this.chkWednesday.Text = shortDaysOfWeek[3];
			this.chkThursday.Text = shortDaysOfWeek[4];
			this.chkFriday.Text = shortDaysOfWeek[5];
			this.chkSaturday.Text = shortDaysOfWeek[6];

			// Remaining date pickers
			string customDateFormat = SR.GetString("LDR_AppointmentDialog_Custom");
			if (customDateFormat != null && customDateFormat.Length > 0)
			{
				this.dtpRangeStartDate.CustomFormat = customDateFormat;
				this.dtpRangeEndDate.CustomFormat = customDateFormat;
			}
			else
				customDateFormat = String.Format("ddd {0}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

            // This overwrites the Format that SwapCalendarCombo copied from the picker, because
            // the swap runs before this method.
            if ( this.calRangeStartDate != null )
            {
                this.calRangeStartDate.Format = customDateFormat;
            }
            if ( this.calRangeEndDate != null )
            {
                this.calRangeEndDate.Format = customDateFormat;
            }

			// The title depends on the mode, just as the message captions elsewhere do.
			string sTitle = this.appointmentRecurrence != null ? SR.GetString("RecurrenceDialog_Title") : SR.GetString("RecurrenceDialog_Title_DateRecurrence");
			this.Text = sTitle;
			this.lblYearlyExplicitLabel.Text =	SR.GetString("RecurrenceDialog_lblYearlyExplicitLabel_Text");

			// AccessibleNames/Descriptions

			// Start Time
			this.cboOccurrenceStartTime.AccessibleName = this.lblOccurrenceStartTime.Text;
			this.cboOccurrenceStartTime.AccessibleDescription = SR.GetString("RecurrenceDialog_Appointment_Start_AccessibleDescription");

			// End Time
			this.cboEndTime.AccessibleName = this.lblEndTime.Text;
			this.cboEndTime.AccessibleDescription = SR.GetString("RecurrenceDialog_Appointment_End_AccessibleDescription");

			// Duration
			this.cboOccurrenceDuration.AccessibleName = this.lblOccurrenceDuration.Text;
			this.cboOccurrenceDuration.AccessibleDescription = SR.GetString("RecurrenceDialog_Appointment_Duration_AccessibleDescription");

			// Pattern Frequency
			this.optDaily.AccessibleName = this.optDaily.Text;
			this.optDaily.AccessibleDescription = SR.GetString("RecurrenceDialog_Pattern_Daily_AccessibleDescription");
			this.optWeekly.AccessibleName = this.optWeekly.Text;
			this.optWeekly.AccessibleDescription = SR.GetString("RecurrenceDialog_Pattern_Weekly_AccessibleDescription");
			this.optMonthly.AccessibleName = this.optMonthly.Text;
			this.optMonthly.AccessibleDescription = SR.GetString("RecurrenceDialog_Pattern_Monthly_AccessibleDescription");
			this.optYearly.AccessibleName = this.optYearly.Text;
			this.optYearly.AccessibleDescription = SR.GetString("RecurrenceDialog_Pattern_Yearly_AccessibleDescription");

			// Range start
			this.dtpRangeStartDate.AccessibleName = lblRangeStartDate.Text;
			this.dtpRangeStartDate.AccessibleDescription = SR.GetString("RecurrenceDialog_Range_Start_AccessibleDescription");

			// Range End Radio buttons
			this.optNoLimit.AccessibleName = this.optNoLimit.Text;
			this.optNoLimit.AccessibleDescription = SR.GetString("RecurrenceDialog_Range_NoEnd_AccessibleDescription");
			this.optLimitByNumberOfOccurrences.AccessibleName = this.optLimitByNumberOfOccurrences.Text;
			this.optLimitByNumberOfOccurrences.AccessibleDescription = SR.GetString("RecurrenceDialog_Range_EndAfterOccurrences_AccessibleDescription");
			this.txtRangeMaxOccurrences.AccessibleName = this.optLimitByNumberOfOccurrences.AccessibleName;
			this.txtRangeMaxOccurrences.AccessibleDescription = this.optLimitByNumberOfOccurrences.AccessibleDescription;
			this.optLimitByDate.AccessibleName = this.optLimitByDate.Text;
			this.optLimitByDate.AccessibleDescription = SR.GetString("RecurrenceDialog_Range_EndByDate_AccessibleDescription");
			this.dtpRangeEndDate.AccessibleName = this.optLimitByDate.AccessibleName;
			this.dtpRangeEndDate.AccessibleDescription = this.optLimitByDate.AccessibleDescription;

			// Cmd buttons
			this.cmdOk.AccessibleName = this.cmdOk.Text;
			this.cmdCancel.AccessibleName = this.cmdCancel.Text;
			this.cmdRemoveRecurrence.AccessibleName = this.cmdRemoveRecurrence.Text;
			this.cmdRemoveRecurrence.AccessibleDescription = SR.GetString("RecurrenceDialog_RemoveRecurrence_AccessibleDescription");

			// Daily
			this.optAllDays.AccessibleName = SR.GetString("RecurrenceDialog_Daily_AllDays_AccessibleName");
			this.optAllDays.AccessibleDescription = SR.GetString("RecurrenceDialog_Daily_AllDays_AccessibleDescription");
			this.txtPatternIntervalDaily.AccessibleName = this.optAllDays.AccessibleName;
			this.txtPatternIntervalDaily.AccessibleDescription = this.optAllDays.AccessibleDescription;
			this.lblPatternIntervalDaily.AccessibleName = this.optAllDays.AccessibleName;
			this.lblPatternIntervalDaily.AccessibleDescription = this.optAllDays.AccessibleDescription;
			this.optAllWeekdays.AccessibleName = this.optAllWeekdays.Text;
			this.optAllWeekdays.AccessibleDescription = SR.GetString("RecurrenceDialog_Daily_Weekdays_AccessibleDescription");

			// Weekly
			this.lblPatternInterval1_Weekly.AccessibleName = SR.GetString("RecurrenceDialog_Weekly_Interval_AccessibleName");
			this.lblPatternInterval1_Weekly.AccessibleDescription = SR.GetString("RecurrenceDialog_Weekly_Interval_AccessibleDescription");
			this.txtPatternIntervalWeekly.AccessibleName = this.lblPatternInterval1_Weekly.AccessibleName;
			this.txtPatternIntervalWeekly.AccessibleDescription = this.lblPatternInterval1_Weekly.AccessibleDescription;
			this.lblPatternInterval2Weekly.AccessibleName = this.lblPatternInterval1_Weekly.AccessibleName;
			this.lblPatternInterval2Weekly.AccessibleDescription = this.lblPatternInterval1_Weekly.AccessibleDescription;
			this.chkFriday.AccessibleName = this.chkFriday.Text;
			this.chkMonday.AccessibleName = this.chkMonday.Text;
			this.chkSaturday.AccessibleName = this.chkSaturday.Text;
			this.chkSunday.AccessibleName = this.chkSunday.Text;
			this.chkThursday.AccessibleName = this.chkThursday.Text;
			this.chkTuesday.AccessibleName = this.chkTuesday.Text;
			this.chkWednesday.AccessibleName = this.chkWednesday.Text;

			// Explicit Monthly
			this.optExplicitMonthly.AccessibleName = SR.GetString("RecurrenceDialog_Monthly_Interval_AccessibleName");
			this.optExplicitMonthly.AccessibleDescription = SR.GetString("RecurrenceDialog_Monthly_Interval_AccessibleDescription");
			this.txtPatternDayOfMonthMonthly.AccessibleName = this.optExplicitMonthly.AccessibleName;
			this.txtPatternDayOfMonthMonthly.AccessibleDescription = this.optExplicitMonthly.AccessibleDescription;
			this.lblPatternInterval1Monthly.AccessibleName = this.optExplicitMonthly.AccessibleName;
			this.lblPatternInterval1Monthly.AccessibleDescription = this.optExplicitMonthly.AccessibleDescription;
			this.txtPatternIntervalExplicitMonthly.AccessibleName = this.optExplicitMonthly.AccessibleName;
			this.txtPatternIntervalExplicitMonthly.AccessibleDescription = this.optExplicitMonthly.AccessibleDescription;
			this.lblPatternInterval2Monthly.AccessibleName = this.optExplicitMonthly.AccessibleName;
			this.lblPatternInterval2Monthly.AccessibleDescription = this.optExplicitMonthly.AccessibleDescription;

			// Calculated Monthly
			this.optCalculatedMonthly.AccessibleName = SR.GetString("RecurrenceDialog_Monthly_DayOfWeek_AccessibleName");
			this.optCalculatedMonthly.AccessibleDescription = SR.GetString("RecurrenceDialog_Monthly_DayOfWeek_AccessibleDescription");
			this.cboOccurrenceOfDayInMonthMonthly.AccessibleName = this.optCalculatedMonthly.AccessibleName;
			this.cboOccurrenceOfDayInMonthMonthly.AccessibleDescription = this.optCalculatedMonthly.AccessibleDescription;
			this.cboDayOfWeekMonthly.AccessibleName = this.optCalculatedMonthly.AccessibleName;
			this.cboDayOfWeekMonthly.AccessibleDescription = this.optCalculatedMonthly.AccessibleDescription;
			this.lblPatternInterval3Monthly.AccessibleName = this.optCalculatedMonthly.AccessibleName;
			this.lblPatternInterval3Monthly.AccessibleDescription = this.optCalculatedMonthly.AccessibleDescription;
			this.txtPatternIntervalCalculatedMonthly.AccessibleName = this.optCalculatedMonthly.AccessibleName;
			this.txtPatternIntervalCalculatedMonthly.AccessibleDescription = this.optCalculatedMonthly.AccessibleDescription;
			this.lblPatternInterval4Monthly.AccessibleName = this.optCalculatedMonthly.AccessibleName;
			this.lblPatternInterval4Monthly.AccessibleDescription = this.optCalculatedMonthly.AccessibleDescription;

			// Explicit Yearly
			this.optExplicitYearly.AccessibleName = SR.GetString("RecurrenceDialog_Yearly_Explicit_AccessibleName");
			this.optExplicitYearly.AccessibleDescription = SR.GetString("RecurrenceDialog_Yearly_Explicit_AccessibleDescription");
			this.cboMonthOfYearExplicitYearly.AccessibleName = this.optExplicitYearly.AccessibleName;
			this.cboMonthOfYearExplicitYearly.AccessibleDescription = this.optExplicitYearly.AccessibleDescription;
			this.txtPatternDayOfMonthYearly.AccessibleName = this.optExplicitYearly.AccessibleName;
			this.txtPatternDayOfMonthYearly.AccessibleDescription = this.optExplicitYearly.AccessibleDescription;

			// Calculated Yearly
			this.optCalculatedYearly.AccessibleName = SR.GetString("RecurrenceDialog_Yearly_DayOfMonth_AccessibleName");
			this.optCalculatedYearly.AccessibleDescription = SR.GetString("RecurrenceDialog_Yearly_DayOfMonth_AccessibleDescription");
			this.cboOccurrenceOfDayInMonthYearly.AccessibleName = this.optCalculatedYearly.AccessibleName;
			this.cboOccurrenceOfDayInMonthYearly.AccessibleDescription = this.optCalculatedYearly.AccessibleDescription;
			this.cboDayOfWeekYearly.AccessibleName = this.optCalculatedYearly.AccessibleName;
			this.cboDayOfWeekYearly.AccessibleDescription = this.optCalculatedYearly.AccessibleDescription;
			this.lblCalculatedYearly.AccessibleName = this.optCalculatedYearly.AccessibleName;
			this.lblCalculatedYearly.AccessibleDescription = this.optCalculatedYearly.AccessibleDescription;
			this.cboMonthOfYearCalculatedYearly.AccessibleName = this.optCalculatedYearly.AccessibleName;
			this.cboMonthOfYearCalculatedYearly.AccessibleDescription = this.optCalculatedYearly.AccessibleDescription;

			this.lblRangeEndDate.Text = SR.GetString("RecurrenceDialog_lblRangeEndDate_Text");
		}

		/// <summary>
		/// Attaches the dialog's handlers or, with unhook true, detaches them. The recursive walks
		/// match controls by type, while the three time combos and the Closing event are wired by
		/// name. Detaching with a new delegate works because delegates to the same method and
		/// target compare equal.
		/// </summary>
		private void HookDialogControlEvents(bool unhook)
		{
			this.HookCheckedChanged(this, unhook);
			this.HookTextChanged(this, unhook);
			this.HookSelectionChangeCommitted(this, unhook);
			this.HookLeave(this, unhook);

			// Individually hook clock control events
			if (!unhook)
			{
				// SelectionChanged and SelectionChangeCommitted both route to the same handler, so
				// one pick can raise it twice.
				this.cboOccurrenceStartTime.SelectionChanged += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceStartTime.SelectionChangeCommitted += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceDuration.SelectionChanged += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceDuration.SelectionChangeCommitted += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboEndTime.SelectionChanged += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboEndTime.SelectionChangeCommitted += new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.Closing += new CancelEventHandler(RecurrenceDialog_Closing);
			}
			else
			{
				this.cboOccurrenceStartTime.SelectionChanged -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceStartTime.SelectionChangeCommitted -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceDuration.SelectionChanged -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboOccurrenceDuration.SelectionChangeCommitted -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboEndTime.SelectionChanged -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.cboEndTime.SelectionChangeCommitted -= new EventHandler(OccurrenceTimeComboBox_ItemChanged);
				this.Closing -= new CancelEventHandler(RecurrenceDialog_Closing);
			}
		}

		/// <summary>
		/// RadioButtons get RadioButton_CheckedChanged and UltraCheckEditors get
		/// CheckBox_CheckedChanged. The recursion reaches controls nested inside frames and panels.
		/// </summary>
		private void HookCheckedChanged(System.Windows.Forms.Control parent, bool unhook)
		{
			if (parent == null)
				return;

			// Loop over all checked and notify them that this component has changed
			if (parent.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					// RadioButton
					RadioButton rowCheckBoxOption = child as RadioButton;
					if (rowCheckBoxOption != null)
					{
						if (unhook)
							rowCheckBoxOption.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
						else
							rowCheckBoxOption.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
					}
					else
					{
						// CheckBox
						UltraCheckEditor checkBox = child as UltraCheckEditor;
						if (checkBox != null)
						{
							if (unhook)
								checkBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
							else
								checkBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
						}
					}

					// If the child has children
					if (child.Controls.Count > 0)
						HookCheckedChanged(child, unhook);
				}
			}
		}

		private void HookTextChanged(System.Windows.Forms.Control parent, bool unhook)
		{
			if (parent == null)
				return;

			// Loop over all checked and notify them that this component has changed
			if (parent.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					// Matches standard text boxes, combo boxes and date pickers by type.
					// Drop-down-list combos are skipped here and left to
					// HookSelectionChangeCommitted, since their text changes only by selection.
					if (child is System.Windows.Forms.TextBox || child is System.Windows.Forms.ComboBox || child is System.Windows.Forms.DateTimePicker)
					{
						// Do not hook this if the combo is a DropDownList
						System.Windows.Forms.ComboBox combo = child as System.Windows.Forms.ComboBox;
						if (combo != null && combo.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDownList)
							continue;

						if (unhook)
							child.TextChanged -= new EventHandler(this.TextBasedControl_TextChanged);
						else
							child.TextChanged += new EventHandler(this.TextBasedControl_TextChanged);
					}

					// If the control has children
					if (child.Controls.Count > 0)
						HookTextChanged(child, unhook);
				}
			}
		}

		private void HookSelectionChangeCommitted(System.Windows.Forms.Control parent, bool unhook)
		{
			if (parent == null)
				return;

			// Recursive hook for all DropDownLists
			if (parent.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					System.Windows.Forms.ComboBox combo = child as System.Windows.Forms.ComboBox;
					// Only System.Windows.Forms.ComboBox instances in DropDownList style are
					// hooked here, the complement of the TextChanged filter.
					if (combo != null && combo.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDownList)
					{
						if (unhook)
							combo.SelectionChangeCommitted -= new EventHandler(DropDownList_SelectionChangeCommitted);
						else
							combo.SelectionChangeCommitted += new EventHandler(DropDownList_SelectionChangeCommitted);
					}

					// If the child has children
					if (child.Controls.Count > 0)
						HookSelectionChangeCommitted(child, unhook);
				}
			}
		}


		private void HookLeave(System.Windows.Forms.Control parent, bool unhook)
		{
			if (parent == null)
				return;

			// Recursive hook for the leave event
			if (parent.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					// Leave is the main commit point: OnLeaveDialogControl maps the control that
					// lost focus to the recurrence property it edits.
					if (child is System.Windows.Forms.TextBox || child is System.Windows.Forms.CheckBox || child is System.Windows.Forms.ComboBox || child is System.Windows.Forms.DateTimePicker)
					{
						if (!unhook)
							child.Leave += new EventHandler(OnLeaveDialogControl);
						else
							child.Leave -= new EventHandler(OnLeaveDialogControl);
					}

					// If the control has children
					if (child.Controls.Count > 0)
						HookLeave(child, unhook);
				}
			}
		}
			
		/// <summary>
		/// Called before one panel is made visible, so at most one frequency panel shows at a time.
		/// </summary>
		private void HideAllPanels()
		{
			this.pnlDaily.Visible		= false;
			this.pnlWeekly.Visible		= false;
			this.pnlMonthly.Visible		= false;
			this.pnlYearly.Visible		= false;
		}

		/// <summary>
		/// Makes every radio button, at any depth, reachable with the Tab key.
		/// </summary>
		private void SetTabStopsForRadioButtons(System.Windows.Forms.Control parent)
		{
			if (parent == null)
				return;

			if (parent.Controls.Count > 0)
			{
				foreach (System.Windows.Forms.Control child in parent.Controls)
				{
					if (child is System.Windows.Forms.RadioButton)
						child.TabStop = true;

					if (child.Controls.Count > 0)	
						SetTabStopsForRadioButtons(child);
				}
			}
		}

		/// <summary>
		/// Clears and refills the start-time list from
		/// UltraCalendarInfo.PopulateListWithAppointmentTimes. When there is no appointment, null
		/// is passed as the calendar.
		/// </summary>
		private void PopulateStartTimeCombo()
		{
			this.cboOccurrenceStartTime.Items.Clear();

			// Create a list of occurrence times
			UltraCalendarInfo calendarInfo = this.appointment != null ? this.appointment.CalendarInfo : null;
			ArrayList times = new ArrayList(48);
			UltraCalendarInfo.PopulateListWithAppointmentTimes( calendarInfo, times );			

			// Populate combo box based on list of occurrence times
			foreach (object time in times)
				this.cboOccurrenceStartTime.Items.Add(time);
		}

		/// <summary>
		/// Builds up to 48 half-hour steps from startTime, covering 0 through 23.5 hours. For
		/// durations of a day or more the steps start at midnight and carry no duration suffix.
		/// </summary>
		private void PopulateEndTimeCombo(DateTime startTime)
		{
			// Clears end time combo
			this.cboEndTime.Items.Clear();

			// Computes end time
			bool isAllDayEventComputation = this.OccurrenceDuration.TotalDays < 1 ? false : true;
            UltraCalendarInfo calendarInfo = this.appointment.CalendarInfo;
			if (isAllDayEventComputation)
				startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, 0, 0, 0);
			for (int i = 0; i < 48; i++)
			{
				// With a start of 09:00 and i = 3, delta is 90 minutes, so the item shows 10:30
				// followed by the formatted delta.
				TimeSpan delta = new TimeSpan(0, i * 30, 0);
				DateTime endTime = startTime.Add(delta);

                // Do not show disabled time periods.
                if ( (calendarInfo == null) || 
                     (calendarInfo.IsLogicalDayDifferent == false) ||
                     (calendarInfo.IsTimeInLogicalDay( endTime )))
                {
				    string item = endTime.ToString(AppointmentDialog.TimeFormatString) + (!isAllDayEventComputation ? " " + DateRecurrence.FormatTimeSpan(delta, true) : String.Empty);
				    this.cboEndTime.Items.Add(item);
                }
			}
		}

		/// <summary>
		/// Both month combos hold the same list in the same order, so index i corresponds to month
		/// i + 1 in PatternMonthOfYear.
		/// </summary>
		private void PopulateMonthsOfYearCombos()
		{
			this.cboMonthOfYearExplicitYearly.Items.Clear();
			this.cboMonthOfYearCalculatedYearly.Items.Clear();
			string[] months = DateRecurrence.MonthsOfYear;
			for (int i = 0; i < months.GetLength(0); i++)
			{	
				this.cboMonthOfYearExplicitYearly.Items.Add(months[i]);
				this.cboMonthOfYearCalculatedYearly.Items.Add(months[i]);
			}
		}

		/// <summary>
		/// Each list gets three grouped entries followed by seven single days, ten items in all.
		/// </summary>
		private void PopulateDaysOfWeekCombos()
		{
			this.cboDayOfWeekMonthly.Items.Clear();
			this.cboDayOfWeekYearly.Items.Clear();

			// Populate the combo boxes
			SimpleListItem listItem = null;
			// The same SimpleListItem object is added to both combos.
			listItem = new SimpleListItem(SR.GetString("LOC_DaysOfWeekCombo_Day"), RecurrencePatternDaysOfWeek.All);
			this.cboDayOfWeekMonthly.Items.Add(listItem);
			this.cboDayOfWeekYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_DaysOfWeekCombo_Weekday"), RecurrencePatternDaysOfWeek.AllWeekdays);
			this.cboDayOfWeekMonthly.Items.Add(listItem);
			this.cboDayOfWeekYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_DaysOfWeekCombo_WeekendDay"), RecurrencePatternDaysOfWeek.AllWeekendDays);
			this.cboDayOfWeekMonthly.Items.Add(listItem);
			this.cboDayOfWeekYearly.Items.Add(listItem);
			// i takes the values 1, 2, 4, 8, 16, 32 and 64, and each single bit is cast to a day
			// flag.
			for (int i = 1; i <=64; i *= 2)
			{
				RecurrencePatternDaysOfWeek daysOfWeek = (RecurrencePatternDaysOfWeek)i;
				string text = this.GetDayOfWeekString(daysOfWeek);
				listItem = new SimpleListItem(text, daysOfWeek);	
				this.cboDayOfWeekMonthly.Items.Add(listItem);
				this.cboDayOfWeekYearly.Items.Add(listItem);
			}
		}

		/// <summary>
		/// Order matters: the PatternOccurrenceOfDayInMonth setter maps an enum value to the index
		/// value minus one.
		/// </summary>
		private void PopulateOccurrenceOfDayInMonthCombos()
		{
			this.cboOccurrenceOfDayInMonthMonthly.Items.Clear();
			this.cboOccurrenceOfDayInMonthYearly.Items.Clear();

			// Populate the combo boxes
			SimpleListItem listItem = null;
			listItem = new SimpleListItem(SR.GetString("LOC_First"), RecurrencePatternOccurrenceOfDayInMonth.First);
			this.cboOccurrenceOfDayInMonthMonthly.Items.Add(listItem);
			this.cboOccurrenceOfDayInMonthYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_Second"), RecurrencePatternOccurrenceOfDayInMonth.Second);
			this.cboOccurrenceOfDayInMonthMonthly.Items.Add(listItem);
			this.cboOccurrenceOfDayInMonthYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_Third"), RecurrencePatternOccurrenceOfDayInMonth.Third);
			this.cboOccurrenceOfDayInMonthMonthly.Items.Add(listItem);
			this.cboOccurrenceOfDayInMonthYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_Fourth"), RecurrencePatternOccurrenceOfDayInMonth.Fourth);
			this.cboOccurrenceOfDayInMonthMonthly.Items.Add(listItem);
			this.cboOccurrenceOfDayInMonthYearly.Items.Add(listItem);
			listItem = new SimpleListItem(SR.GetString("LOC_Last"), RecurrencePatternOccurrenceOfDayInMonth.Last);
			this.cboOccurrenceOfDayInMonthMonthly.Items.Add(listItem);
			this.cboOccurrenceOfDayInMonthYearly.Items.Add(listItem);
		}

		/// <summary>
		/// Fixed list of 24 localized durations, from zero minutes to two weeks. OccurrenceDuration
		/// parses whichever text is chosen or typed.
		/// </summary>
		private void PopulateDurationCombo()
		{

			#region Fill up drop down with various minute, hour, day, week values

			this.cboOccurrenceDuration.Items.Clear();
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_ZeroMinutes"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Minutes", "5"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Minutes", "10"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Minutes", "15"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Minutes", "30"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hour", "1"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "2"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "3"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "4"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "5"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "6"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "7"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "8"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "9"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "10"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "11"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Days", ".5"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Hours", "18"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Day", "1"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Days", "2"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Days", "3"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Days", "4"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Week", "1"));
			this.cboOccurrenceDuration.Items.Add(SR.GetString("LOC_Weeks", "2"));

			#endregion Fill up drop down with various minute, hour, day, week values
		}


		/// <summary>
		/// Loads defaults for a newly chosen frequency, mostly derived from RangeStartDate.
		/// suspendUpdate is held so each property write is neither validated nor committed on its
		/// own.
		/// </summary>
		private void ResetRecurrencePatternValues(RecurrencePatternFrequency patternFrequency)
		{

			try
			{
				this.suspendUpdate = true;
				switch (patternFrequency)
				{
					case RecurrencePatternFrequency.Daily:
						this.PatternInterval = DateRecurrence.defaultPatternInterval;
						this.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.All;
						break;

					case RecurrencePatternFrequency.Weekly:
						this.PatternInterval = DateRecurrence.defaultPatternInterval;
						// Weekly starts with only the range start's weekday checked.
						this.PatternDaysOfWeek = DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek( this.RangeStartDate.DayOfWeek);
						break;
					
					case RecurrencePatternFrequency.Monthly:
					case RecurrencePatternFrequency.Yearly:
						// Monthly resets the interval, while yearly instead selects the range
						// start's month. Both then take its day of month, its ordinal weekday
						// position and its weekday, and default to the explicit style; a start on
						// the 15th puts 15 in the day box.
						if (patternFrequency == RecurrencePatternFrequency.Monthly)
							this.PatternInterval = DateRecurrence.defaultPatternInterval;
						else
							this.PatternMonthOfYear = this.RangeStartDate.Month;
						this.PatternDayOfMonth = this.RangeStartDate.Day;
						this.PatternOccurrenceOfDayInMonth = DateRecurrence.GetOccurrenceOfDayInMonth(this.RangeStartDate);
						this.PatternDaysOfWeek = DateRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek(this.RangeStartDate.DayOfWeek);
						this.PatternType = RecurrencePatternType.Explicit;
						break;
				}
			}
			finally
			{
				this.suspendUpdate = false;
			}
		}

		/// <summary>
		/// Replaces a DateTimePicker in its parent with an UltraCalendarCombo that has the same
		/// position, width, tab index and enabled state but is one pixel taller, then records it in
		/// the matching field.
		/// </summary>
		private void SwapCalendarCombo(System.Windows.Forms.DateTimePicker picker)
		{
			UltraCalendarCombo target = new UltraCalendarCombo();
			target.AllowNull = false;
			target.Size = new System.Drawing.Size( picker.Size.Width, picker.Size.Height + 1 );
			target.Location = picker.Location;
			target.Visible = true;
			target.Enabled = picker.Enabled;
			target.Format = picker.CustomFormat;
			target.TabIndex = picker.TabIndex;

			try
			{
				// If a SecurityException is raised, the calendar field is not assigned, and the
				// date properties keep using the picker.
				System.Windows.Forms.Control parent = ScheduleUtilities.GetParent(picker);
				parent.Controls.Remove(picker);
				parent.Controls.Add(target);

				if ( picker == this.dtpRangeStartDate )
                    this.calRangeStartDate = target;
				else if ( picker == this.dtpRangeEndDate )
					this.calRangeEndDate = target;
			}
			catch (System.Security.SecurityException)
			{
				// No permissions to be sited.  In that case, the calendarinfo property
				// will be null, so the dates will always be in the users preferred locale.
			}
		}

		/// <summary>
		/// Copies the range end date computed by the working AppointmentRecurrence back into the
		/// end-date controls. It does nothing while initializing, during
		/// ResetRecurrencePatternValues, or in date mode.
		/// </summary>
		private void UpdateRangeEndDate()
		{
			// Return if we are initializing or are hooked elsewhere
			if (this.isInitializing || this.suspendUpdate || this.appointmentRecurrence == null)
				return;

			// Computes and initializes the appointment recurrence based on the
			// initial input from the set selections
			this.RangeEndDate = this.appointmentRecurrence.RangeEndDate;
		}

		/// <summary>
		/// Rebuilds the duration from the whole days of the current duration plus the clock
		/// difference from start to end; any exception is swallowed.
		/// </summary>
		private void UpdateOccurrenceDuration()
		{
			// Computes appointment duration
			try
			{
				// Set up text based variables for occurrence duration and the combo
				int durationDays = (int)this.OccurrenceDuration.TotalDays; // duration in days
				TimeSpan startTimeEndTimeDelta = this.StartTimeEndTimeDelta; // delta between the times
				// Worked examples. With a 1 day 2 hour duration, start 09:00 and end 08:00, this
				// gives 1440 - 60 = 1380 minutes. With a 2 hour duration, start 22:00 and end
				// 01:00, it gives -1260 minutes, which the wrap below turns into 180 minutes.
				TimeSpan newTimeSpan = new TimeSpan(0, (durationDays * 1440) + (int)startTimeEndTimeDelta.TotalMinutes, 0);
					
				// If the new time span is negative, wrap it around a day
				if (newTimeSpan.TotalMinutes < 0)
					newTimeSpan = new TimeSpan(0, (int)(1440 + newTimeSpan.TotalMinutes), 0);

				// Update the occurrence's duration and the appointment object
				this.OccurrenceDuration = newTimeSpan;
				// In date mode only the combo text changes.
				if (this.appointmentRecurrence != null)
					this.appointmentRecurrence.OccurrenceDuration = this.OccurrenceDuration;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rebuilds the end-time list from the parsed start and shows start plus the current
		/// duration as the end time. If the start does not parse, the exception is swallowed before
		/// anything changes.
		/// </summary>
		private void UpdateEndTime()
		{
			// Compute end time
			try
			{
				// Gets start and end events
				DateTime oStart = DateTime.Parse(this.cboOccurrenceStartTime.Text);
				DateTime endTime = oStart;

				// Populates the list with typical durations from the start time to the maximum
				// duration
				TimeSpan maxDuration = this.OccurrenceDuration;
				this.PopulateEndTimeCombo(endTime);

				// Sets the end time combo and the occurrence duration
				this.cboEndTime.Text = endTime.Add(this.OccurrenceDuration).ToString(AppointmentDialog.TimeFormatString);
			}
			catch 
			{
				
			}
		}

		/// <summary>
		/// Returns end minus start as clock times. Any text from the first " (" onward is the
		/// duration suffix of a list item and is cut off before parsing. Both values parse onto the
		/// same date, so an earlier end gives a negative span, and any parse failure yields zero.
		/// </summary>
		private TimeSpan StartTimeEndTimeDelta
		{	
			get
			{
				// Computes delta between start time and end time
				try
				{
					DateTime oStart = DateTime.Parse(this.cboOccurrenceStartTime.Text);
					string timeText = this.cboEndTime.Text;
					int leftParenIndex = timeText.IndexOf(" (");
					if (leftParenIndex >= 0)
						timeText = timeText.Substring(0, leftParenIndex);
					DateTime oEnd = DateTime.Parse(timeText);
					return oEnd.Subtract(oStart);
				}
				catch
				{
					return TimeSpan.Zero;
				}
			}
		}

		/// <summary>
		/// Updates the recurrence that will be returned to the host application.
		/// </summary>
		private void UpdateRecurrence()
		{
			// Silent variant used by the Recurrence getter and the frequency handler; its success
			// flag is dropped.
			this.UpdateRecurrence(false);
		}

		/// <summary>
		/// Updates the recurrence that will be returned to the host application.
		/// </summary>
		/// <returns>True if the update was successful, false otherwise.</returns>
		private bool UpdateRecurrence(bool showMessageBox)
		{
			// Return if we are initializing and clear the event arguments
			if (this.isInitializing || this.appointmentRecurrence == null)
				return true;

			// Get the initial dimensions
			AppointmentRecurrence target = this.appointmentRecurrence;
			RecurrencePatternFrequency patternFrequency = this.PatternFrequency;
			bool isMonthly = patternFrequency == RecurrencePatternFrequency.Monthly;
			bool isYearly = patternFrequency == RecurrencePatternFrequency.Yearly;

			// Sets the times
			try
			{
                // OccurrenceStartTime is set before OccurrenceDuration because setting the
                // start time could change the duration.
				target.OccurrenceStartTime = this.OccurrenceStartTime;
				target.OccurrenceDuration = this.OccurrenceDuration;
				target.PatternFrequency = this.PatternFrequency;
					
				// Set monthly and yearly properties
				if (isMonthly || isYearly)
				{
					// Day of month, ordinal and pattern style apply only to monthly and yearly
					// patterns.
					target.PatternDayOfMonth = this.PatternDayOfMonth;
					target.PatternOccurrenceOfDayInMonth = this.PatternOccurrenceOfDayInMonth;
					target.PatternType = this.PatternType;
				}

				// Sets days of the week - validate by throwing an exception
				target.PatternDaysOfWeek = this.PatternDaysOfWeek;

				// Monthly
				if (!isYearly)
					target.PatternInterval = this.PatternInterval;

				// Yearly
				else
					target.PatternMonthOfYear = this.PatternMonthOfYear;

				// Set the re-draw dates
				target.RangeEndDate = this.RangeEndDate;
				target.RangeLimit = this.RangeLimit;
				// All four range values are written whatever limit is chosen. A non-numeric
				// max-occurrences box therefore fails the update even when the range ends by date.
				target.RangeMaxOccurrences = this.RangeMaxOccurrences;
				target.RangeStartDate = this.RangeStartDate;
			}
			catch (Exception error)
			{
				// The error becomes a message box only when requested; silent callers just get
				// false.
				if (showMessageBox)
				{
					string caption = this.appointmentRecurrence != null ? SR.GetString("RecurrenceDialog_Error_MessageBox_Caption") : SR.GetString("RecurrenceDialog_MessageBox_Caption_DateRecurrence");
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( error.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				return false;
			}

			return true;
		}

        /// <summary>
        /// Date-mode counterpart of UpdateRecurrence. It writes the same pattern fields plus the
        /// range start and end dates, but no times, range limit or maximum occurrences. While
        /// initializing, or when no DateRecurrence copy exists, it returns true without changes.
        /// </summary>
        private bool UpdateDateRecurrence(bool showMessageBox)
        {
            // Return if we are initializing and clear the event arguments
            if ( this.isInitializing || this.dateRecurrence == null)
                return true;

            // Get the initial dimensions
            DateRecurrence target = this.dateRecurrence;
            RecurrencePatternFrequency patternFrequency = this.PatternFrequency;
            bool isMonthly = patternFrequency == RecurrencePatternFrequency.Monthly;
            bool isYearly = patternFrequency == RecurrencePatternFrequency.Yearly;

            // Sets the times
            try
            {
                target.PatternFrequency = this.PatternFrequency;

                // Set monthly and yearly properties
                if (isMonthly || isYearly)
                {
                    target.PatternDayOfMonth = this.PatternDayOfMonth;
                    target.PatternOccurrenceOfDayInMonth = this.PatternOccurrenceOfDayInMonth;
                    target.PatternType = this.PatternType;
                }

                // Sets days of the week - validate by throwing an exception
                target.PatternDaysOfWeek = this.PatternDaysOfWeek;

                // Monthly
                if (!isYearly)
                    target.PatternInterval = this.PatternInterval;

                // Yearly
                else
                    target.PatternMonthOfYear = this.PatternMonthOfYear;

                // Set the re-draw dates
                target.RangeEndDate = this.RangeEndDate;
                target.RangeStartDate = this.RangeStartDate;
            }
            catch (Exception error)
            {
                if (showMessageBox)
                {
                    string caption = this.appointmentRecurrence != null ? SR.GetString("RecurrenceDialog_Error_MessageBox_Caption") : SR.GetString("RecurrenceDialog_MessageBox_Caption_DateRecurrence");
                    Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( error.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                    
                return false;
            }

            return true;
        }

		/// <summary>
		/// Validates current duration with computed interval.
		/// </summary>
		private void VerifyCurrentDuration()
		{
			// Verify duration with an interval computed for the recurrence type
			TimeSpan delta = this.OccurrenceDuration;
			// Caps the duration at one nominal period of the frequency: 1, 7, 30 or 365 days. A
			// weekly pattern with a 10-day duration is reset to exactly 7 days, and any hours are
			// dropped when the cap applies.
			double days		= 0;
			switch(this.PatternFrequency)
			{
				case RecurrencePatternFrequency.Daily:		days = 1;		break;
				case RecurrencePatternFrequency.Weekly:		days = 7;		break;
				case RecurrencePatternFrequency.Monthly:	days = 30;		break;
				case RecurrencePatternFrequency.Yearly:		days = 365;		break;
				default:											break;
			}

			// Reset duration if needed
			if (delta.TotalDays > days)
				this.OccurrenceDuration = new TimeSpan((int)days, 0, 0, 0);
		}

		/// <summary>
		/// Pushes the three styling settings to the in-box control styler and then to all children.
		/// It is called from OnLoad and from the StyleLibraryName setter.
		/// </summary>
		private void UpdateAppStylingSettings()
		{
			inboxControlStyler1.ApplyAppStyling = this.useAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.UseDefaultStyleSet : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Disabled;
			inboxControlStyler1.DefaultStyleSetName = this.styleSetName;
			inboxControlStyler1.DefaultStyleLibraryName = this.styleLibraryName;

			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName);
		}
		#endregion Private

		#region Protected

		/// <summary>
		/// Releases the unmanaged resources used by <see cref="RecurrenceDialog"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches all handlers hooked at construction before the component container is
				// disposed.
				this.HookDialogControlEvents(true);

				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Raises the 'Load' event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Applies styling once the form loads, which covers settings assigned before the
			// handle existed.
			this.UpdateAppStylingSettings();
		}

		#endregion Protected

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecurrenceDialog));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			this.fraAppointmentTime = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboOccurrenceDuration = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblOccurrenceDuration = new Infragistics.Win.Misc.UltraLabel();
			this.cboEndTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblEndTime = new Infragistics.Win.Misc.UltraLabel();
			this.cboOccurrenceStartTime = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblOccurrenceStartTime = new Infragistics.Win.Misc.UltraLabel();
			this.fraRecurrencePattern = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblSepDark = new Infragistics.Win.Misc.UltraLabel();
			this.lblSepLight = new Infragistics.Win.Misc.UltraLabel();
			this.optYearly = new System.Windows.Forms.RadioButton();
			this.optMonthly = new System.Windows.Forms.RadioButton();
			this.optWeekly = new System.Windows.Forms.RadioButton();
			this.optDaily = new System.Windows.Forms.RadioButton();
			this.fraRecurrenceRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblRangeEndDate = new Infragistics.Win.Misc.UltraLabel();
			this.dtpRangeEndDate = new System.Windows.Forms.DateTimePicker();
			this.optLimitByDate = new System.Windows.Forms.RadioButton();
			this.lblRangeMaxOccurrences = new Infragistics.Win.Misc.UltraLabel();
			this.txtRangeMaxOccurrences = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.optLimitByNumberOfOccurrences = new System.Windows.Forms.RadioButton();
			this.optNoLimit = new System.Windows.Forms.RadioButton();
			this.dtpRangeStartDate = new System.Windows.Forms.DateTimePicker();
			this.lblRangeStartDate = new Infragistics.Win.Misc.UltraLabel();
			this.cmdOk = new Infragistics.Win.Misc.UltraButton();
			this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
			this.cmdRemoveRecurrence = new Infragistics.Win.Misc.UltraButton();
			this.pnlWeekly = new System.Windows.Forms.Panel();
			this.chkSaturday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkFriday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkThursday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkWednesday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkTuesday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkMonday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkSunday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.lblPatternInterval2Weekly = new Infragistics.Win.Misc.UltraLabel();
			this.txtPatternIntervalWeekly = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPatternInterval1_Weekly = new Infragistics.Win.Misc.UltraLabel();
			this.pnlMonthly = new System.Windows.Forms.Panel();
			this.lblPatternInterval4Monthly = new Infragistics.Win.Misc.UltraLabel();
			this.txtPatternIntervalCalculatedMonthly = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPatternInterval3Monthly = new Infragistics.Win.Misc.UltraLabel();
			this.cboDayOfWeekMonthly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cboOccurrenceOfDayInMonthMonthly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.optCalculatedMonthly = new System.Windows.Forms.RadioButton();
			this.txtPatternIntervalExplicitMonthly = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPatternInterval2Monthly = new Infragistics.Win.Misc.UltraLabel();
			this.lblPatternInterval1Monthly = new Infragistics.Win.Misc.UltraLabel();
			this.txtPatternDayOfMonthMonthly = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.optExplicitMonthly = new System.Windows.Forms.RadioButton();
			this.pnlDaily = new System.Windows.Forms.Panel();
			this.lblPatternIntervalDaily = new Infragistics.Win.Misc.UltraLabel();
			this.optAllWeekdays = new System.Windows.Forms.RadioButton();
			this.txtPatternIntervalDaily = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.optAllDays = new System.Windows.Forms.RadioButton();
			this.pnlYearly = new System.Windows.Forms.Panel();
			this.lblYearlyExplicitLabel = new Infragistics.Win.Misc.UltraLabel();
			this.cboMonthOfYearCalculatedYearly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblCalculatedYearly = new Infragistics.Win.Misc.UltraLabel();
			this.cboDayOfWeekYearly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cboOccurrenceOfDayInMonthYearly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.optCalculatedYearly = new System.Windows.Forms.RadioButton();
			this.txtPatternDayOfMonthYearly = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cboMonthOfYearExplicitYearly = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.optExplicitYearly = new System.Windows.Forms.RadioButton();
            this.grpMain = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			((System.ComponentModel.ISupportInitialize)(this.fraAppointmentTime)).BeginInit();
			this.fraAppointmentTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fraRecurrencePattern)).BeginInit();
			this.fraRecurrencePattern.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fraRecurrenceRange)).BeginInit();
			this.fraRecurrenceRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRangeMaxOccurrences)).BeginInit();
			this.pnlWeekly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSaturday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFriday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkThursday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWednesday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTuesday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMonday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSunday)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalWeekly)).BeginInit();
			this.pnlMonthly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalCalculatedMonthly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDayOfWeekMonthly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceOfDayInMonthMonthly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalExplicitMonthly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternDayOfMonthMonthly)).BeginInit();
			this.pnlDaily.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalDaily)).BeginInit();
			this.pnlYearly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboMonthOfYearCalculatedYearly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDayOfWeekYearly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceOfDayInMonthYearly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternDayOfMonthYearly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMonthOfYearExplicitYearly)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
			this.grpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// fraAppointmentTime
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			this.fraAppointmentTime.Appearance = appearance1;
			this.fraAppointmentTime.Controls.Add(this.cboOccurrenceDuration);
			this.fraAppointmentTime.Controls.Add(this.lblOccurrenceDuration);
			this.fraAppointmentTime.Controls.Add(this.cboEndTime);
			this.fraAppointmentTime.Controls.Add(this.lblEndTime);
			this.fraAppointmentTime.Controls.Add(this.cboOccurrenceStartTime);
			this.fraAppointmentTime.Controls.Add(this.lblOccurrenceStartTime);
			resources.ApplyResources(this.fraAppointmentTime, "fraAppointmentTime");
			this.fraAppointmentTime.Name = "fraAppointmentTime";
			this.fraAppointmentTime.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// cboOccurrenceDuration
			// 
			this.cboOccurrenceDuration.AlwaysInEditMode = true;
			resources.ApplyResources(this.cboOccurrenceDuration, "cboOccurrenceDuration");
			this.cboOccurrenceDuration.MaxDropDownItems = 7;
			this.cboOccurrenceDuration.Name = "cboOccurrenceDuration";
			// 
			// lblOccurrenceDuration
			// 
			resources.ApplyResources(appearance2, "appearance2");
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			appearance2.ForceApplyResources = "FontData|";
			this.lblOccurrenceDuration.Appearance = appearance2;
			resources.ApplyResources(this.lblOccurrenceDuration, "lblOccurrenceDuration");
			this.lblOccurrenceDuration.Name = "lblOccurrenceDuration";
			// 
			// cboEndTime
			// 
			this.cboEndTime.AlwaysInEditMode = true;
			this.cboEndTime.DropDownListWidth = 150;
			resources.ApplyResources(this.cboEndTime, "cboEndTime");
			this.cboEndTime.MaxDropDownItems = 7;
			this.cboEndTime.Name = "cboEndTime";
			// 
			// lblEndTime
			// 
			resources.ApplyResources(appearance3, "appearance3");
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			appearance3.ForceApplyResources = "FontData|";
			this.lblEndTime.Appearance = appearance3;
			resources.ApplyResources(this.lblEndTime, "lblEndTime");
			this.lblEndTime.Name = "lblEndTime";
			// 
			// cboOccurrenceStartTime
			// 
			this.cboOccurrenceStartTime.AlwaysInEditMode = true;
			resources.ApplyResources(this.cboOccurrenceStartTime, "cboOccurrenceStartTime");
			this.cboOccurrenceStartTime.MaxDropDownItems = 7;
			this.cboOccurrenceStartTime.Name = "cboOccurrenceStartTime";
			// 
			// lblOccurrenceStartTime
			// 
			resources.ApplyResources(appearance4, "appearance4");
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			appearance4.ForceApplyResources = "FontData|";
			this.lblOccurrenceStartTime.Appearance = appearance4;
			resources.ApplyResources(this.lblOccurrenceStartTime, "lblOccurrenceStartTime");
			this.lblOccurrenceStartTime.Name = "lblOccurrenceStartTime";
			// 
			// fraRecurrencePattern
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "FontData|";
			this.fraRecurrencePattern.Appearance = appearance5;
			this.fraRecurrencePattern.Controls.Add(this.lblSepDark);
			this.fraRecurrencePattern.Controls.Add(this.lblSepLight);
			this.fraRecurrencePattern.Controls.Add(this.optYearly);
			this.fraRecurrencePattern.Controls.Add(this.optMonthly);
			this.fraRecurrencePattern.Controls.Add(this.optWeekly);
			this.fraRecurrencePattern.Controls.Add(this.optDaily);
			resources.ApplyResources(this.fraRecurrencePattern, "fraRecurrencePattern");
			this.fraRecurrencePattern.Name = "fraRecurrencePattern";
			this.fraRecurrencePattern.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// lblSepDark
			// 
			this.lblSepDark.BackColorInternal = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.lblSepDark, "lblSepDark");
			this.lblSepDark.Name = "lblSepDark";
			// 
			// lblSepLight
			// 
			this.lblSepLight.BackColorInternal = System.Drawing.SystemColors.ControlLightLight;
			resources.ApplyResources(this.lblSepLight, "lblSepLight");
			this.lblSepLight.Name = "lblSepLight";
			// 
			// optYearly
			// 
			resources.ApplyResources(this.optYearly, "optYearly");
			this.optYearly.Name = "optYearly";
			this.inboxControlStyler1.SetStyleSettings(this.optYearly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// optMonthly
			// 
			resources.ApplyResources(this.optMonthly, "optMonthly");
			this.optMonthly.Name = "optMonthly";
			this.inboxControlStyler1.SetStyleSettings(this.optMonthly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// optWeekly
			// 
			resources.ApplyResources(this.optWeekly, "optWeekly");
			this.optWeekly.Name = "optWeekly";
			this.inboxControlStyler1.SetStyleSettings(this.optWeekly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// optDaily
			// 
			resources.ApplyResources(this.optDaily, "optDaily");
			this.optDaily.Name = "optDaily";
			this.inboxControlStyler1.SetStyleSettings(this.optDaily, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// fraRecurrenceRange
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			resources.ApplyResources(appearance6, "appearance6");
			appearance6.ForceApplyResources = "FontData|";
			this.fraRecurrenceRange.Appearance = appearance6;
			this.fraRecurrenceRange.Controls.Add(this.lblRangeEndDate);
			this.fraRecurrenceRange.Controls.Add(this.dtpRangeEndDate);
			this.fraRecurrenceRange.Controls.Add(this.optLimitByDate);
			this.fraRecurrenceRange.Controls.Add(this.lblRangeMaxOccurrences);
			this.fraRecurrenceRange.Controls.Add(this.txtRangeMaxOccurrences);
			this.fraRecurrenceRange.Controls.Add(this.optLimitByNumberOfOccurrences);
			this.fraRecurrenceRange.Controls.Add(this.optNoLimit);
			this.fraRecurrenceRange.Controls.Add(this.dtpRangeStartDate);
			this.fraRecurrenceRange.Controls.Add(this.lblRangeStartDate);
			resources.ApplyResources(this.fraRecurrenceRange, "fraRecurrenceRange");
			this.fraRecurrenceRange.Name = "fraRecurrenceRange";
			this.fraRecurrenceRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// lblRangeEndDate
			// 
			resources.ApplyResources(appearance7, "appearance7");
			resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
			appearance7.ForceApplyResources = "FontData|";
			this.lblRangeEndDate.Appearance = appearance7;
			resources.ApplyResources(this.lblRangeEndDate, "lblRangeEndDate");
			this.lblRangeEndDate.Name = "lblRangeEndDate";
			// 
			// dtpRangeEndDate
			// 
			resources.ApplyResources(this.dtpRangeEndDate, "dtpRangeEndDate");
			this.dtpRangeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpRangeEndDate.Name = "dtpRangeEndDate";
			this.inboxControlStyler1.SetStyleSettings(this.dtpRangeEndDate, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// optLimitByDate
			// 
			resources.ApplyResources(this.optLimitByDate, "optLimitByDate");
			this.optLimitByDate.Name = "optLimitByDate";
			this.inboxControlStyler1.SetStyleSettings(this.optLimitByDate, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// lblRangeMaxOccurrences
			// 
			resources.ApplyResources(this.lblRangeMaxOccurrences, "lblRangeMaxOccurrences");
			this.lblRangeMaxOccurrences.Name = "lblRangeMaxOccurrences";
			// 
			// txtRangeMaxOccurrences
			// 
			this.txtRangeMaxOccurrences.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtRangeMaxOccurrences, "txtRangeMaxOccurrences");
			this.txtRangeMaxOccurrences.Name = "txtRangeMaxOccurrences";
			// 
			// optLimitByNumberOfOccurrences
			// 
			resources.ApplyResources(this.optLimitByNumberOfOccurrences, "optLimitByNumberOfOccurrences");
			this.optLimitByNumberOfOccurrences.Name = "optLimitByNumberOfOccurrences";
			this.inboxControlStyler1.SetStyleSettings(this.optLimitByNumberOfOccurrences, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// optNoLimit
			// 
			resources.ApplyResources(this.optNoLimit, "optNoLimit");
			this.optNoLimit.Name = "optNoLimit";
			this.inboxControlStyler1.SetStyleSettings(this.optNoLimit, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// dtpRangeStartDate
			// 
			resources.ApplyResources(this.dtpRangeStartDate, "dtpRangeStartDate");
			this.dtpRangeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpRangeStartDate.Name = "dtpRangeStartDate";
			this.inboxControlStyler1.SetStyleSettings(this.dtpRangeStartDate, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// lblRangeStartDate
			// 
			resources.ApplyResources(appearance9, "appearance9");
			resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
			appearance9.ForceApplyResources = "FontData|";
			this.lblRangeStartDate.Appearance = appearance9;
			resources.ApplyResources(this.lblRangeStartDate, "lblRangeStartDate");
			this.lblRangeStartDate.Name = "lblRangeStartDate";
			// 
			// cmdOk
			// 
			resources.ApplyResources(this.cmdOk, "cmdOk");
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdRemoveRecurrence
			// 
			resources.ApplyResources(this.cmdRemoveRecurrence, "cmdRemoveRecurrence");
			this.cmdRemoveRecurrence.Name = "cmdRemoveRecurrence";
			this.cmdRemoveRecurrence.Click += new System.EventHandler(this.cmdRemoveRecurrence_Click);
			// 
			// pnlWeekly
			// 
			this.pnlWeekly.BackColor = System.Drawing.Color.Transparent;
			this.pnlWeekly.Controls.Add(this.chkSaturday);
			this.pnlWeekly.Controls.Add(this.chkFriday);
			this.pnlWeekly.Controls.Add(this.chkThursday);
			this.pnlWeekly.Controls.Add(this.chkWednesday);
			this.pnlWeekly.Controls.Add(this.chkTuesday);
			this.pnlWeekly.Controls.Add(this.chkMonday);
			this.pnlWeekly.Controls.Add(this.chkSunday);
			this.pnlWeekly.Controls.Add(this.lblPatternInterval2Weekly);
			this.pnlWeekly.Controls.Add(this.txtPatternIntervalWeekly);
			this.pnlWeekly.Controls.Add(this.lblPatternInterval1_Weekly);
			resources.ApplyResources(this.pnlWeekly, "pnlWeekly");
			this.pnlWeekly.Name = "pnlWeekly";
			this.inboxControlStyler1.SetStyleSettings(this.pnlWeekly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// chkSaturday
			// 
			resources.ApplyResources(this.chkSaturday, "chkSaturday");
			this.chkSaturday.Name = "chkSaturday";
			// 
			// chkFriday
			// 
			resources.ApplyResources(this.chkFriday, "chkFriday");
			this.chkFriday.Name = "chkFriday";
			// 
			// chkThursday
			// 
			resources.ApplyResources(this.chkThursday, "chkThursday");
			this.chkThursday.Name = "chkThursday";
			// 
			// chkWednesday
			// 
			resources.ApplyResources(this.chkWednesday, "chkWednesday");
			this.chkWednesday.Name = "chkWednesday";
			// 
			// chkTuesday
			// 
			resources.ApplyResources(this.chkTuesday, "chkTuesday");
			this.chkTuesday.Name = "chkTuesday";
			// 
			// chkMonday
			// 
			resources.ApplyResources(this.chkMonday, "chkMonday");
			this.chkMonday.Name = "chkMonday";
			// 
			// chkSunday
			// 
			resources.ApplyResources(this.chkSunday, "chkSunday");
			this.chkSunday.Name = "chkSunday";
			// 
			// lblPatternInterval2Weekly
			// 
			resources.ApplyResources(this.lblPatternInterval2Weekly, "lblPatternInterval2Weekly");
			this.lblPatternInterval2Weekly.Name = "lblPatternInterval2Weekly";
			// 
			// txtPatternIntervalWeekly
			// 
			this.txtPatternIntervalWeekly.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternIntervalWeekly, "txtPatternIntervalWeekly");
			this.txtPatternIntervalWeekly.Name = "txtPatternIntervalWeekly";
			// 
			// lblPatternInterval1_Weekly
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance8, "appearance8");
			resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
			appearance8.ForceApplyResources = "FontData|";
			this.lblPatternInterval1_Weekly.Appearance = appearance8;
			resources.ApplyResources(this.lblPatternInterval1_Weekly, "lblPatternInterval1_Weekly");
			this.lblPatternInterval1_Weekly.Name = "lblPatternInterval1_Weekly";
			// 
			// pnlMonthly
			// 
			this.pnlMonthly.BackColor = System.Drawing.Color.Transparent;
			this.pnlMonthly.Controls.Add(this.lblPatternInterval4Monthly);
			this.pnlMonthly.Controls.Add(this.txtPatternIntervalCalculatedMonthly);
			this.pnlMonthly.Controls.Add(this.lblPatternInterval3Monthly);
			this.pnlMonthly.Controls.Add(this.cboDayOfWeekMonthly);
			this.pnlMonthly.Controls.Add(this.cboOccurrenceOfDayInMonthMonthly);
			this.pnlMonthly.Controls.Add(this.optCalculatedMonthly);
			this.pnlMonthly.Controls.Add(this.txtPatternIntervalExplicitMonthly);
			this.pnlMonthly.Controls.Add(this.lblPatternInterval2Monthly);
			this.pnlMonthly.Controls.Add(this.lblPatternInterval1Monthly);
			this.pnlMonthly.Controls.Add(this.txtPatternDayOfMonthMonthly);
			this.pnlMonthly.Controls.Add(this.optExplicitMonthly);
			resources.ApplyResources(this.pnlMonthly, "pnlMonthly");
			this.pnlMonthly.Name = "pnlMonthly";
			this.inboxControlStyler1.SetStyleSettings(this.pnlMonthly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// lblPatternInterval4Monthly
			// 
			resources.ApplyResources(this.lblPatternInterval4Monthly, "lblPatternInterval4Monthly");
			this.lblPatternInterval4Monthly.Name = "lblPatternInterval4Monthly";
			// 
			// txtPatternIntervalCalculatedMonthly
			// 
			this.txtPatternIntervalCalculatedMonthly.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternIntervalCalculatedMonthly, "txtPatternIntervalCalculatedMonthly");
			this.txtPatternIntervalCalculatedMonthly.Name = "txtPatternIntervalCalculatedMonthly";
			// 
			// lblPatternInterval3Monthly
			// 
			resources.ApplyResources(this.lblPatternInterval3Monthly, "lblPatternInterval3Monthly");
			this.lblPatternInterval3Monthly.Name = "lblPatternInterval3Monthly";
			// 
			// cboDayOfWeekMonthly
			// 
			this.cboDayOfWeekMonthly.AlwaysInEditMode = true;
			this.cboDayOfWeekMonthly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboDayOfWeekMonthly, "cboDayOfWeekMonthly");
			this.cboDayOfWeekMonthly.MaxDropDownItems = 10;
			this.cboDayOfWeekMonthly.Name = "cboDayOfWeekMonthly";
			// 
			// cboOccurrenceOfDayInMonthMonthly
			// 
			this.cboOccurrenceOfDayInMonthMonthly.AlwaysInEditMode = true;
			this.cboOccurrenceOfDayInMonthMonthly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboOccurrenceOfDayInMonthMonthly, "cboOccurrenceOfDayInMonthMonthly");
			this.cboOccurrenceOfDayInMonthMonthly.Name = "cboOccurrenceOfDayInMonthMonthly";
			// 
			// optCalculatedMonthly
			// 
			resources.ApplyResources(this.optCalculatedMonthly, "optCalculatedMonthly");
			this.optCalculatedMonthly.Name = "optCalculatedMonthly";
			this.inboxControlStyler1.SetStyleSettings(this.optCalculatedMonthly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// txtPatternIntervalExplicitMonthly
			// 
			this.txtPatternIntervalExplicitMonthly.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternIntervalExplicitMonthly, "txtPatternIntervalExplicitMonthly");
			this.txtPatternIntervalExplicitMonthly.Name = "txtPatternIntervalExplicitMonthly";
			// 
			// lblPatternInterval2Monthly
			// 
			resources.ApplyResources(this.lblPatternInterval2Monthly, "lblPatternInterval2Monthly");
			this.lblPatternInterval2Monthly.Name = "lblPatternInterval2Monthly";
			// 
			// lblPatternInterval1Monthly
			// 
			resources.ApplyResources(this.lblPatternInterval1Monthly, "lblPatternInterval1Monthly");
			this.lblPatternInterval1Monthly.Name = "lblPatternInterval1Monthly";
			// 
			// txtPatternDayOfMonthMonthly
			// 
			this.txtPatternDayOfMonthMonthly.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternDayOfMonthMonthly, "txtPatternDayOfMonthMonthly");
			this.txtPatternDayOfMonthMonthly.Name = "txtPatternDayOfMonthMonthly";
			// 
			// optExplicitMonthly
			// 
			resources.ApplyResources(this.optExplicitMonthly, "optExplicitMonthly");
			this.optExplicitMonthly.Name = "optExplicitMonthly";
			this.inboxControlStyler1.SetStyleSettings(this.optExplicitMonthly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// pnlDaily
			// 
			this.pnlDaily.BackColor = System.Drawing.Color.Transparent;
			this.pnlDaily.Controls.Add(this.lblPatternIntervalDaily);
			this.pnlDaily.Controls.Add(this.optAllWeekdays);
			this.pnlDaily.Controls.Add(this.txtPatternIntervalDaily);
			this.pnlDaily.Controls.Add(this.optAllDays);
			resources.ApplyResources(this.pnlDaily, "pnlDaily");
			this.pnlDaily.Name = "pnlDaily";
			this.inboxControlStyler1.SetStyleSettings(this.pnlDaily, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// lblPatternIntervalDaily
			// 
			resources.ApplyResources(this.lblPatternIntervalDaily, "lblPatternIntervalDaily");
			this.lblPatternIntervalDaily.Name = "lblPatternIntervalDaily";
			// 
			// optAllWeekdays
			// 
			resources.ApplyResources(this.optAllWeekdays, "optAllWeekdays");
			this.optAllWeekdays.Name = "optAllWeekdays";
			this.inboxControlStyler1.SetStyleSettings(this.optAllWeekdays, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// txtPatternIntervalDaily
			// 
			this.txtPatternIntervalDaily.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternIntervalDaily, "txtPatternIntervalDaily");
			this.txtPatternIntervalDaily.Name = "txtPatternIntervalDaily";
			// 
			// optAllDays
			// 
			resources.ApplyResources(this.optAllDays, "optAllDays");
			this.optAllDays.Name = "optAllDays";
			this.inboxControlStyler1.SetStyleSettings(this.optAllDays, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// pnlYearly
			// 
			this.pnlYearly.BackColor = System.Drawing.Color.Transparent;
			this.pnlYearly.Controls.Add(this.lblYearlyExplicitLabel);
			this.pnlYearly.Controls.Add(this.cboMonthOfYearCalculatedYearly);
			this.pnlYearly.Controls.Add(this.lblCalculatedYearly);
			this.pnlYearly.Controls.Add(this.cboDayOfWeekYearly);
			this.pnlYearly.Controls.Add(this.cboOccurrenceOfDayInMonthYearly);
			this.pnlYearly.Controls.Add(this.optCalculatedYearly);
			this.pnlYearly.Controls.Add(this.txtPatternDayOfMonthYearly);
			this.pnlYearly.Controls.Add(this.cboMonthOfYearExplicitYearly);
			this.pnlYearly.Controls.Add(this.optExplicitYearly);
			resources.ApplyResources(this.pnlYearly, "pnlYearly");
			this.pnlYearly.Name = "pnlYearly";
			this.inboxControlStyler1.SetStyleSettings(this.pnlYearly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// lblYearlyExplicitLabel
			// 
			resources.ApplyResources(this.lblYearlyExplicitLabel, "lblYearlyExplicitLabel");
			this.lblYearlyExplicitLabel.Name = "lblYearlyExplicitLabel";
			// 
			// cboMonthOfYearCalculatedYearly
			// 
			this.cboMonthOfYearCalculatedYearly.AlwaysInEditMode = true;
			this.cboMonthOfYearCalculatedYearly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboMonthOfYearCalculatedYearly, "cboMonthOfYearCalculatedYearly");
			this.cboMonthOfYearCalculatedYearly.MaxDropDownItems = 12;
			this.cboMonthOfYearCalculatedYearly.Name = "cboMonthOfYearCalculatedYearly";
			// 
			// lblCalculatedYearly
			// 
			resources.ApplyResources(this.lblCalculatedYearly, "lblCalculatedYearly");
			this.lblCalculatedYearly.Name = "lblCalculatedYearly";
			// 
			// cboDayOfWeekYearly
			// 
			this.cboDayOfWeekYearly.AlwaysInEditMode = true;
			this.cboDayOfWeekYearly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboDayOfWeekYearly, "cboDayOfWeekYearly");
			this.cboDayOfWeekYearly.MaxDropDownItems = 10;
			this.cboDayOfWeekYearly.Name = "cboDayOfWeekYearly";
			// 
			// cboOccurrenceOfDayInMonthYearly
			// 
			this.cboOccurrenceOfDayInMonthYearly.AlwaysInEditMode = true;
			this.cboOccurrenceOfDayInMonthYearly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboOccurrenceOfDayInMonthYearly, "cboOccurrenceOfDayInMonthYearly");
			this.cboOccurrenceOfDayInMonthYearly.Name = "cboOccurrenceOfDayInMonthYearly";
			// 
			// optCalculatedYearly
			// 
			resources.ApplyResources(this.optCalculatedYearly, "optCalculatedYearly");
			this.optCalculatedYearly.Name = "optCalculatedYearly";
			this.inboxControlStyler1.SetStyleSettings(this.optCalculatedYearly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// txtPatternDayOfMonthYearly
			// 
			this.txtPatternDayOfMonthYearly.AlwaysInEditMode = true;
			resources.ApplyResources(this.txtPatternDayOfMonthYearly, "txtPatternDayOfMonthYearly");
			this.txtPatternDayOfMonthYearly.Name = "txtPatternDayOfMonthYearly";
			// 
			// cboMonthOfYearExplicitYearly
			// 
			this.cboMonthOfYearExplicitYearly.AlwaysInEditMode = true;
			this.cboMonthOfYearExplicitYearly.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cboMonthOfYearExplicitYearly, "cboMonthOfYearExplicitYearly");
			this.cboMonthOfYearExplicitYearly.MaxDropDownItems = 12;
			this.cboMonthOfYearExplicitYearly.Name = "cboMonthOfYearExplicitYearly";
			// 
			// optExplicitYearly
			// 
			resources.ApplyResources(this.optExplicitYearly, "optExplicitYearly");
			this.optExplicitYearly.Name = "optExplicitYearly";
			this.inboxControlStyler1.SetStyleSettings(this.optExplicitYearly, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			// 
			// grpMain
			// 
            this.grpMain.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSoftContourLabel;
			this.grpMain.Controls.Add(this.pnlYearly);
			this.grpMain.Controls.Add(this.pnlDaily);
			this.grpMain.Controls.Add(this.pnlMonthly);
			this.grpMain.Controls.Add(this.pnlWeekly);
			this.grpMain.Controls.Add(this.cmdRemoveRecurrence);
			this.grpMain.Controls.Add(this.cmdCancel);
			this.grpMain.Controls.Add(this.fraRecurrenceRange);
			this.grpMain.Controls.Add(this.fraRecurrencePattern);
			this.grpMain.Controls.Add(this.fraAppointmentTime);
			this.grpMain.Controls.Add(this.cmdOk);
			resources.ApplyResources(this.grpMain, "grpMain");
			this.grpMain.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grpMain.Name = "grpMain";
			this.grpMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// ultraGroupBox1
			// 
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			// 
			// inboxControlStyler1
			// 
			this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Disabled;
			// 
			// RecurrenceDialog
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.grpMain);
			this.Name = "RecurrenceDialog";
			this.ShowInTaskbar = false;
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			((System.ComponentModel.ISupportInitialize)(this.fraAppointmentTime)).EndInit();
			this.fraAppointmentTime.ResumeLayout(false);
			this.fraAppointmentTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboEndTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fraRecurrencePattern)).EndInit();
			this.fraRecurrencePattern.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fraRecurrenceRange)).EndInit();
			this.fraRecurrenceRange.ResumeLayout(false);
			this.fraRecurrenceRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRangeMaxOccurrences)).EndInit();
			this.pnlWeekly.ResumeLayout(false);
			this.pnlWeekly.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSaturday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFriday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkThursday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWednesday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTuesday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMonday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSunday)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalWeekly)).EndInit();
			this.pnlMonthly.ResumeLayout(false);
			this.pnlMonthly.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalCalculatedMonthly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDayOfWeekMonthly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceOfDayInMonthMonthly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalExplicitMonthly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternDayOfMonthMonthly)).EndInit();
			this.pnlDaily.ResumeLayout(false);
			this.pnlDaily.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternIntervalDaily)).EndInit();
			this.pnlYearly.ResumeLayout(false);
			this.pnlYearly.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboMonthOfYearCalculatedYearly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDayOfWeekYearly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOccurrenceOfDayInMonthYearly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatternDayOfMonthYearly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMonthOfYearExplicitYearly)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
			this.grpMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Event-Handlers
			// This event handler is used to set up dependency between radio buttons 
			// and associated combo box controls in the monthly and yearly panels
		private void DropDownList_SelectionChangeCommitted(object sender, EventArgs e)
		{
            if (this.suspendEventHandling) return;

			UltraComboEditor combo = sender as UltraComboEditor;	
			if (combo != null)
			{
				// Choosing from a combo checks the option for the row that combo sits on. The
				// monthly ordinal or weekday selects the calculated monthly style, the explicit
				// yearly month selects explicit yearly, and the three calculated yearly combos
				// select calculated yearly.
				if (combo == this.cboOccurrenceOfDayInMonthMonthly || combo == this.cboDayOfWeekMonthly)
				  this.optCalculatedMonthly.Checked = true;

				else if (combo == this.cboMonthOfYearExplicitYearly)
					this.optExplicitYearly.Checked = true;

				else if (combo == this.cboOccurrenceOfDayInMonthYearly || combo == this.cboDayOfWeekYearly || combo == this.cboMonthOfYearCalculatedYearly)
					this.optCalculatedYearly.Checked = true;
			}
		}

		// This event handler is used to set up dependency between radio buttons 
		// and associated exits control events in the monthly and yearly panels
		private void TextBasedControl_TextChanged(object sender, EventArgs e)
		{
			if (this.suspendEventHandling)
			  return;

			UltraTextEditor text = sender as UltraTextEditor;
			UltraComboEditor combo = sender as UltraComboEditor;
			DateTimePicker picker = sender as DateTimePicker;
			// Typing in a box checks the option that owns it, so the pattern style, daily mode or
			// range limit follows the field being edited. The weekly interval box instead
			// refreshes the shown end date.
			if (text != null)
			{
				if (text == this.txtPatternIntervalDaily)
					this.optAllDays.Checked = true;

				else if (text == this.txtPatternIntervalWeekly)
					this.UpdateRangeEndDate();

				else if (text == this.txtPatternDayOfMonthMonthly || text == this.txtPatternIntervalExplicitMonthly)
					this.optExplicitMonthly.Checked = true;

				else if (text == this.txtPatternIntervalCalculatedMonthly)
					this.optCalculatedMonthly.Checked = true;

				else if (text == this.txtPatternDayOfMonthYearly)
					this.optExplicitYearly.Checked = true;

				else if (text == this.txtRangeMaxOccurrences)
					this.optLimitByNumberOfOccurrences.Checked = true;
			}
			else if (combo != null)
			{}
			else if (picker != null)
			{
				// A new start date refreshes the end date shown from the working recurrence.
				if (picker == this.dtpRangeStartDate)
					this.UpdateRangeEndDate();

				else if (picker == this.dtpRangeEndDate)
				{
					// Only a change made while the end-date picker has focus selects By Date.
					// Programmatic writes such as UpdateRangeEndDate leave the range limit alone.
					if (this.ActiveControl == picker)
						this.optLimitByDate.Checked = true;
				}				
			}
		}

		// This event handler is used to set up dependency between radio buttons 
		// and associated check box controls in the monthly and yearly panels
		private void CheckBox_CheckedChanged(object sender, EventArgs e)
		{
            if (this.suspendEventHandling) return;

			// Any weekly day box commits PatternDaysOfWeek, which OnValueChangeCommitted validates
			// against the occurrence duration.
			this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternDaysOfWeek);
		}

		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
              if (this.suspendEventHandling) return;

			// Event handlers for panel options
			PropertyIds propId = PropertyIds.Recurrence;
			RadioButton option = sender as RadioButton;
			if (option == this.optDaily || option == this.optWeekly || option == this.optMonthly || option == this.optYearly)
			{
				this.PatternFrequencyRadioButton_CheckedChanged(option);
				propId = PropertyIds.PatternFrequency;
			}		
			else if (option == this.optNoLimit || option == this.optLimitByNumberOfOccurrences || option == this.optLimitByDate)
			{
				this.RangeRadioButton_CheckedChanged(option);
				propId = PropertyIds.RangeLimit;
			}		
			else if (option == this.optCalculatedMonthly || option == this.optCalculatedYearly || option == this.optExplicitMonthly || option == this.optExplicitYearly)
			{
				propId = PropertyIds.PatternType;
			}		
				
			if (option != null && option.Checked)
				this.OnValueChangeCommitted(option, propId);
		}

		//This event handler is used to set up dependency 
		//between text box controls and range radio buttons
		private void RangeRadioButton_CheckedChanged(RadioButton option)
		{
            if (this.suspendEventHandling) return;
			if (option != null && option.Checked)
			{
				if (option == this.optNoLimit)
				{
					try
					{
						// Suspending event handling stops the max-occurrences box's TextChanged
						// from checking By Number again while its value is reset to the default.
						this.suspendEventHandling = true;
						this.RangeMaxOccurrences = Infragistics.Win.UltraWinSchedule.AppointmentRecurrence.defaultRangeMaxOccurrences;
					}
					finally
					{
						this.suspendEventHandling = false;
					}
				}
			}
		}

		// Event handler for the patternFrequency option button
		private void PatternFrequencyRadioButton_CheckedChanged(RadioButton option)
		{
            if (this.suspendEventHandling) return;

			if (option != null && option.Checked)
			{
				// Hides every panel first; only the panel for the checked frequency is shown
				// again, after its values are set.
				this.HideAllPanels();

				Panel panel = null;

				// Determines which panel and associated settings to use based on the option
				if (option == this.optDaily)
					panel = this.pnlDaily;
				else if (option == this.optWeekly)
					panel = this.pnlWeekly;
				else if (option == this.optMonthly)
					panel = this.pnlMonthly;
				else if (option == this.optYearly)
					panel = this.pnlYearly;
				if (panel != null)
				{
					// The panel is moved into the pattern frame at the possibly scaled location
					// and size, and its tab index follows the chosen option.
					panel.Location		= this.PanelLocation;
					panel.Size			= this.PanelSize;
					panel.Parent		= this.fraRecurrencePattern;
					panel.TabIndex		= option.TabIndex +1;

					// Resets values for the selected pattern frequency
					if (!this.isInitializing)
						this.ResetRecurrencePatternValues(this.PatternFrequency);
                    
					// Verify if the current duration exceeds some arbitrary anchor
					// based on the pattern frequency
					this.VerifyCurrentDuration();

					// The full copy and the end-date refresh run after the reset and the duration
					// cap, so the working recurrence and the shown end date match the new
					// frequency.
					this.UpdateRecurrence();
					this.UpdateRangeEndDate();

					// Make the panel visible
					panel.Visible		= true;
				}
			}
		}

		// Formats the start time in a format compatible with the
		// combo box and notifies that this range start date is changed
		private void OccurrenceTimeComboBox_ItemChanged(object sender, EventArgs e)
		{
            if (this.suspendEventHandling || this.isInitializing)
                return;

			// End-time picks are deferred with BeginInvoke, so OnAfterEndTimeSelected runs after
			// the combo has finished the selection. Start-time and duration changes recompute the
			// end time at once.
			if (sender == this.cboEndTime)            
				this.BeginInvoke(new afterSelection_cboEndTime(this.OnAfterEndTimeSelected));
			else if (sender == this.cboOccurrenceDuration || sender == this.cboOccurrenceStartTime)
				this.UpdateEndTime();
		}

		private void OnAfterEndTimeSelected()
		{
			UltraComboEditor cboEndTime = this.cboEndTime;
			// Acts only when an item is selected and the text equals that item's value, meaning
			// the user picked from the list rather than typed.
			if (cboEndTime.SelectedIndex != -1)
			{
				string commitValue = cboEndTime.SelectedItem != null ? cboEndTime.SelectedItem.DataValue as string : null;
				if (commitValue == cboEndTime.Text)
				{
					// must do this to get rid of the duration text appended to the item
					int leftParanIndex = commitValue.IndexOf(" (");
					if (leftParanIndex >= 0)
						commitValue = commitValue.Substring(0, leftParanIndex);

					cboEndTime.Text = commitValue;
					// With the suffix removed, the end time parses, and the duration is rebuilt
					// from the start-to-end difference.
					this.UpdateOccurrenceDuration();
				}
			}
		}

		// Event handler for leaving dialog controls
		private void OnLeaveDialogControl(object sender, EventArgs e)
		{
            // Leaving a field is where most edits are committed. An EmbeddableTextBox is replaced
            // by its parent editor, so the comparisons below match the dialog's fields.
            if (this.suspendEventHandling) return;

			// Avoids on-the-fly updates
			if (sender is EmbeddableTextBox)
				sender = ((EmbeddableTextBox)sender).Parent;

			// Determines update source
			if (sender == this.cboOccurrenceDuration)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.OccurrenceDuration);
			else if (sender == this.cboOccurrenceStartTime)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.OccurrenceStartTime);
			else if (sender == this.cboEndTime)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.OccurrenceDuration);

			else if (sender == this.txtPatternDayOfMonthMonthly || sender == this.txtPatternDayOfMonthYearly)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternDayOfMonth);
			else if (sender == this.cboDayOfWeekMonthly || sender == this.cboDayOfWeekYearly)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternDaysOfWeek);
			else if (sender == this.txtPatternIntervalDaily || sender == this.txtPatternIntervalWeekly || sender == this.txtPatternIntervalExplicitMonthly || sender == this.txtPatternIntervalCalculatedMonthly)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternInterval);
			else if (sender == this.cboMonthOfYearExplicitYearly || sender == this.cboMonthOfYearCalculatedYearly)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternMonthOfYear);
			else if (sender == this.cboOccurrenceOfDayInMonthMonthly || sender == this.cboOccurrenceOfDayInMonthYearly)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.PatternOccurrenceOfDayInMonth);

			else if (sender == this.dtpRangeEndDate)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.RangeEndDate);
			else if (sender == this.txtRangeMaxOccurrences)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.RangeMaxOccurrences);
			else if (sender == this.dtpRangeStartDate)
				this.OnValueChangeCommitted(sender as System.Windows.Forms.Control, PropertyIds.RangeStartDate);
		}

		/// <summary>
		/// Notifies that the dialog has changed
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="recurrencePropId">The property that changed</param>
		private void OnValueChangeCommitted(System.Windows.Forms.Control sender, PropertyIds recurrencePropId)
		{
			// Validates one edited property and writes it into the working recurrence, or into the
			// DateRecurrence copy in date mode, then refreshes the end date. On failure it shows a
			// message and puts focus back into the offending field.
			if (sender == null)
				return;

			// Bulk resets and initial loading skip validation and writing entirely.
			if (this.suspendUpdate || this.isInitializing)
				return;

			// Determine caption based on existing or new recurrence
			string sCaption = this.appointmentRecurrence != null ? SR.GetString("RecurrenceDialog_Error_MessageBox_Caption") : SR.GetString("RecurrenceDialog_MessageBox_Caption_DateRecurrence");

			// Updates the appointment
			bool flag = true;
			// flag chooses the error text: true shows the generic invalid-pattern message, false
			// shows the exception's own message.
			try
			{
				// Workaround for area updates
				if (sender == this.cboOccurrenceStartTime || 
					sender == this.cboOccurrenceDuration  || 
					sender == this.cboEndTime)
				{
					// Changes to the three time combos first adjust one another, before the
					// property switch below runs.
					if (sender == this.cboOccurrenceStartTime)
					{
						// Updates end time & duration
						this.UpdateEndTime();

						// Update occ start time
						if (this.appointmentRecurrence != null)
							this.appointmentRecurrence.OccurrenceStartTime = this.OccurrenceStartTime;
					}
					else if (sender == this.cboOccurrenceDuration)
					{
						// Validates that the duration  does not exceed pattern
						// days of week - if it does display messages and suspend
						// updating values
						TimeSpan shortestDuration = DateRecurrence.GetShortestDurationFromDaysOfWeek(this.PatternDaysOfWeek);
						// The duration may not exceed the shortest span that
						// GetShortestDurationFromDaysOfWeek reports for the current days. The
						// exception is thrown here so the shared error path shows its message.
						TimeSpan timeSpan = this.OccurrenceDuration;

						// Throw an exception if the occurrence duration exceeds the frequency
						if (shortestDuration.TotalMinutes < timeSpan.TotalMinutes)
						{
							flag = false;
							throw new Exception(SR.GetString("RecurrenceDialog_Error_DurationCannotExceedFrequency"));
						}
						
						// Updates occurrence duration, start, and end time
						// fix for BR13226, compute end time then occurrence duration
						DateTime ot = this.OccurrenceStartTime;
						// The end-time list is rebuilt from the start, and the end time is set to
						// start plus the new duration, before the duration is stored.
						this.PopulateEndTimeCombo(ot);
						this.UpdateEndTime();

						// Update occ duration
						if (this.appointmentRecurrence != null)
							this.appointmentRecurrence.OccurrenceDuration = this.OccurrenceDuration;
					}
					else if (sender == this.cboEndTime)
					{
						// Recomputes the occurrence duration
						this.UpdateOccurrenceDuration();
					}
				}
				// Updates occurrence duration
				switch(recurrencePropId)
				{
					case PropertyIds.PatternDayOfMonth :
						// Days 29 to 31 do not occur in every month. The user is warned here, and
						// the flag suppresses the same warning on OK.
						if (this.PatternDayOfMonth > 28 && this.PatternDayOfMonth < 32)
						{
							this.patternDayOfMonthWarningDisplayed = true;
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(SR.GetString("LD_P_RecurrenceDialog_PatternDayOfMonthExceeds28", this.PatternDayOfMonth), sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternDayOfMonth = this.PatternDayOfMonth;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternDayOfMonth = this.PatternDayOfMonth;
						break;

					case PropertyIds.PatternDaysOfWeek :
						// Validates that the duration  does not exceed pattern
						// days of week - if it does display a message and cancel the
						// update by throwing an exception
						TimeSpan shortestDuration = DateRecurrence.GetShortestDurationFromDaysOfWeek(this.PatternDaysOfWeek);
						if (shortestDuration.TotalMinutes < this.OccurrenceDuration.TotalMinutes)
						{
							flag = false;
							throw new Exception(SR.GetString("RecurrenceDialog_Error_DurationCannotExceedFrequency"));
						}
						// Cleared after the check passes, so an error raised by the recurrence
						// setter below is shown with its own message.
						flag = false;

                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternDaysOfWeek = this.PatternDaysOfWeek;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternDaysOfWeek = this.PatternDaysOfWeek;
                        break;

					case PropertyIds.PatternFrequency :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternFrequency = this.PatternFrequency;
                        else if ( this.dateRecurrence !=null )
                            this.dateRecurrence.PatternFrequency = this.PatternFrequency;
						break;

					case PropertyIds.PatternInterval :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternInterval = this.PatternInterval;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternInterval = this.PatternInterval;
						break;

					case PropertyIds.PatternMonthOfYear :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternMonthOfYear = this.PatternMonthOfYear;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternMonthOfYear = this.PatternMonthOfYear;
						break;

					case PropertyIds.PatternOccurrenceOfDayInMonth :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternOccurrenceOfDayInMonth = this.PatternOccurrenceOfDayInMonth;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternOccurrenceOfDayInMonth = this.PatternOccurrenceOfDayInMonth;
						break;

					case PropertyIds.PatternType :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.PatternType = this.PatternType;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.PatternType = this.PatternType;
						break;

					case PropertyIds.RangeEndDate :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.RangeEndDate = this.RangeEndDate;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.RangeEndDate = this.RangeEndDate;
						break;

					// Range limit and maximum occurrences exist only on the appointment
					// recurrence, so date mode ignores them.
					case PropertyIds.RangeLimit :
						if (this.appointmentRecurrence != null)
							this.appointmentRecurrence.RangeLimit = this.RangeLimit;
						break;

					case PropertyIds.RangeMaxOccurrences :
						if (this.appointmentRecurrence != null)
							this.appointmentRecurrence.RangeMaxOccurrences = this.RangeMaxOccurrences;
						break;

					case PropertyIds.RangeStartDate :
                        if (this.appointmentRecurrence != null)
                            this.appointmentRecurrence.RangeStartDate = this.RangeStartDate;
                        else if ( this.dateRecurrence != null )
                            this.dateRecurrence.RangeStartDate = this.RangeStartDate;
						break;

					default:
						break;
				}

				// Skipped for a committed end date, so the date just entered is left as the user
				// typed it.
				if (recurrencePropId != PropertyIds.RangeEndDate)
					this.UpdateRangeEndDate();
			}
            catch (Exception error)
			{
				// If we got this far, then we could not update the recurrence member 
				// variable of this dialog. Display a message box to notify the user as to why
				// the update has failed
				string caption = sCaption;
				string message = flag ? SR.GetString("RecurrenceDialog_Error_RecurrencePatterIsInvalid") : error.Message;
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				// Grab the source and select the contents of it
                System.Windows.Forms.Control tempSender = sender;
				// UltraTextEditor and UltraComboEditor host an inner control as their first child.
				// Focus and selection go to that child so its text can be highlighted.
				if (tempSender is UltraTextEditor || tempSender is UltraComboEditor)
				{
					if (tempSender.Controls.Count > 0)
						sender = tempSender.Controls[0];
				}

				// Select the contents of the control
				sender.Select();
                // Text is selected in plain text boxes and in editable combos; drop-down-list
                // combos only receive focus.
                TextBox textControl = sender as TextBox;
                ComboBox comboBox = sender as ComboBox;
				if (textControl != null)
					textControl.SelectAll();

				else if (comboBox != null && comboBox.DropDownStyle == ComboBoxStyle.DropDown)
					comboBox.SelectAll();
			}
		}
		
		// Cancel Button Click
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// Clearing the forced flag makes ContentsChanged depend only on the comparison after a
			// cancel.
			this.result = RecurrenceDialogResult.Cancel;
			this.forceContentsChanged = false;
			this.Close();
		}

		// Remove Recurrence Button Click
		private void cmdRemoveRecurrence_Click(object sender, EventArgs e)
		{
			// The working recurrence is left as it is; the Recurrence getter returns null for this
			// result.
			this.result = RecurrenceDialogResult.RemoveRecurrence;
			this.Close();
		}
		// OK Button Click
		private void cmdOk_Click(object sender, EventArgs e)
		{
			// Update the recurrence and return if it fails
            if (this.appointmentRecurrence != null)
            {
			    // If the copy fails, the error has already been shown, and the dialog stays open
			    // with its previous Result.
			    if (!this.UpdateRecurrence(true))
				    return;
            }
            else if (!this.UpdateDateRecurrence(true))
            {
                return;
            }



			// Accept the result
			this.result = RecurrenceDialogResult.Ok;

			// Determine caption based on existing or new recurrence
			string sCaption = this.appointmentRecurrence != null ? SR.GetString("RecurrenceDialog_Warning_MessageBox_Caption") : SR.GetString("RecurrenceDialog_MessageBox_Caption_DateRecurrence");			
			// The warning for days 29 to 31 is shown here only if it was not already shown during
			// editing.
			if (this.PatternDayOfMonth > 28 && this.PatternDayOfMonth < 32 && !this.patternDayOfMonthWarningDisplayed)
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(SR.GetString("LD_P_RecurrenceDialog_PatternDayOfMonthExceeds28", this.PatternDayOfMonth), sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			// Set when the dialog must stay open. Result may then be Cancel while the form remains
			// visible.
			bool closingCanceled = false;

			// Check if variances exist and prompt the user
			if (this.hasVariances && this.appointmentRecurrence != null)
			{
				// Only a real change to the pattern triggers the prompt about discarding
				// variances. Choosing Cancel keeps the dialog open with Result set to Cancel.
				if (this.initialAppointmentRecurrence != null && !this.initialAppointmentRecurrence.IsSameAs(this.appointmentRecurrence))
				{
					DialogResult dialogResult = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(SR.GetString("RecurrenceDialog_Prompt_OkToRemoveVariances"), SR.GetString("RecurrenceDialog_Prompt_MessageBox_Caption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
					if (dialogResult == DialogResult.Cancel)
					{
						this.result = RecurrenceDialogResult.Cancel;
						closingCanceled = true;
					}
				}
			}

			// NOTE: If the appointment recurrence is null, then this dialog is being
			// used for editing a date recurrence only.
			// Therefore, we don't need to validate the recurrence in this instance.
			if (this.appointmentRecurrence != null)
			{
				// The event receives clones, so a handler that changes e2.Recurrence does not
				// touch the working copy until that change is copied back below.
				AppointmentRecurrence oldRecurrence = this.isExistingRecurrence ? this.initialAppointmentRecurrence.Clone() : null;
				ValidateAppointmentRecurrenceEventArgs e2 = new ValidateAppointmentRecurrenceEventArgs( this.appointmentRecurrence.Clone(), oldRecurrence  );
				UltraCalendarInfo calendarInfo = this.appointment != null ? this.appointment.CalendarInfo : null;
					
				// Validate against the logical day
				if( calendarInfo != null )
				{
					DateTime otNew = this.OccurrenceStartTime;
					TimeSpan odNew = this.OccurrenceDuration;
					// Occurrence times are checked on today's date. A start of 22:00 with a 4 hour
					// duration gives an end at 02:00 on the next day, and each end is tested
					// against the calendar's logical days.
					DateTime stNew = new DateTime( DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, otNew.Hour, otNew.Minute, 0 );
					DateTime etNew = stNew.Add( odNew );

					bool validStartTime = calendarInfo.DoesDateIntersectWithAnyLogicalDay( stNew );
					bool validEndTime = calendarInfo.DoesDateIntersectWithAnyLogicalDay( etNew );

					// If either end falls outside every logical day, the defaults ask the handler
					// to keep the dialog open and discard the changes. The message names the end
					// that failed, or is empty when both ends are valid.
					if( !( validStartTime && validEndTime ) )
					{
						e2.CloseDialog = false;
						e2.SaveChanges = false;
					}

					if( !(validStartTime || validEndTime ) )
						e2.Message = SR.GetString( "RecurrenceDialog_ValidateAppointmentRecurrence_Message_InvalidTime");
					else if( ! validStartTime )
						e2.Message = SR.GetString( "RecurrenceDialog_ValidateAppointmentRecurrence_Message_LogicalDayOffset");
					else if( !validEndTime )
						e2.Message = SR.GetString( "RecurrenceDialog_ValidateAppointmentRecurrence_Message_LogicalDayDuration");
					else
						e2.Message = string.Empty;

					// Handlers may change SaveChanges, CloseDialog, Message and Recurrence before
					// the dialog acts on them.
					calendarInfo.FireValidateAppointmentRecurrence( e2 );

					if( !e2.SaveChanges )
						this.result = RecurrenceDialogResult.Cancel;

					closingCanceled = closingCanceled || !e2.CloseDialog;

					if( e2.Message.Length != 0 )
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( e2.Message,  SR.GetString( "RecurrenceDialog_ValidateAppointmentRecurrence_Title"), MessageBoxButtons.OK ); 

					// A recurrence changed by the handler is cloned into the working copy and
					// reloaded into the controls under isInitializing, so the reload is not
					// committed as new edits.
					if( !this.appointmentRecurrence.IsSameAs( e2.Recurrence ) )
					{
						this.appointmentRecurrence = e2.Recurrence.Clone();	// Assign a clone instead.

						this.isInitializing = true;
						this.InitializeDialogFieldsFromRecurrence( this.appointmentRecurrence, this.appointmentRecurrence );
						this.isInitializing = false;
					}

					// bug 12366.  since updateendtime is called a few values earlier, 
					// we need to check the values of otNew and etNew since they might
					// have been changed so we need to keep the combo items in sync.
					if( !e2.SaveChanges )
					{
						// When changes are discarded, the invalid start or end combo is moved to
						// the start or end of today's logical day.
						calendarInfo.GetLogicalDayExtent( DateTime.Today, out otNew, out etNew, false );

						if( ! validStartTime )
							this.cboOccurrenceStartTime.Text = otNew.ToString(Infragistics.Win.UltraWinSchedule.AppointmentDialog.TimeFormatString);

						if( !validEndTime )
							this.cboEndTime.Text = etNew.ToString(Infragistics.Win.UltraWinSchedule.AppointmentDialog.TimeFormatString);
					}
				}
			}


			// Check if the dialog should be closed
			if (!closingCanceled)
				this.Close();
		}

		/// <summary>
		/// Notifies the calendar when the dialog closes, unless closing was cancelled. No
		/// notification is sent in date mode, because appointment is null there.
		/// </summary>
		private void RecurrenceDialog_Closing(object sender, CancelEventArgs e)
		{
			// This must be called when the dialog closes so the calendar info property
			// is actually set in the appointment.  Since we clone the appointment
			// the event handler to set it is only attached to the temporary
			// appointment in the grid
			//
			if (this.appointment != null && this.appointment.CalendarInfo != null && !e.Cancel )
			{
				this.appointment.CalendarInfo.FireAfterCloseAppointmentRecurrenceDialog( this.appointment );
			}
		}
		#endregion

		#endregion Methods
    }
}
