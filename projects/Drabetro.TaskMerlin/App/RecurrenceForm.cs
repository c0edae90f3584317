/*
 * Edits the recurrence settings of one item in a modal dialog. On load, InitializeRecurrenceData
 * fills the pickers and combo boxes with defaults, and SetRecurrenceData then copies in the item's
 * stored DBRecurrenceSettings. Almost every control event calls ShowDate. ShowDate enables the
 * inputs for the chosen pattern, keeps the end date and the occurrence count in step, and rebuilds
 * a temporary settings object through GetRecurrenceData to show the preview text. On OK,
 * SaveChanges writes the same control state into the item's own recurrence object and passes the
 * item to API.Item.Modify. Weekday, month and month-day labels are turned into number strings and
 * back by paired Replace helpers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Drabetro.TaskMerlin.App
{
	[DoNotObfuscate]
	internal class RecurrenceForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private System.ComponentModel.Container components;

        private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tabDetails;
		private System.Windows.Forms.GroupBox grpPattern;
        private System.Windows.Forms.Button btnAllMonths;
		private Drabetro.Riverview.ComboBoxMenu cbmRecurOnDates;
		private System.Windows.Forms.RadioButton rbNone;
		private Drabetro.Riverview.ComboBoxMenu cbmRecurOnMonths;
		private Drabetro.Riverview.ComboBoxMenu cbmRecurOnDays;
		private System.Windows.Forms.ComboBox cbRecurOnPeriod;
		private System.Windows.Forms.RadioButton rbRecurOnDays;
		private System.Windows.Forms.ComboBox cbRecurPeriod;
		private System.Windows.Forms.NumericUpDown udRecurPeriod;
		private System.Windows.Forms.ComboBox cbCompletionPeriod;
		private System.Windows.Forms.NumericUpDown udCompletionPeriod;
		private System.Windows.Forms.RadioButton rbRecurPeriod;
		private System.Windows.Forms.RadioButton rbCompletionPeriod;
		private System.Windows.Forms.GroupBox grpRange;
		private System.Windows.Forms.RadioButton rbRangeEndBy;
		private System.Windows.Forms.RadioButton rbRangeEndAfter;
		private System.Windows.Forms.RadioButton rbRangeEndNever;
		private System.Windows.Forms.DateTimePicker dtRangeStart;
		private System.Windows.Forms.Label lblRangeStart;
		private System.Windows.Forms.Label lblRangeOccurrences;
		private System.Windows.Forms.NumericUpDown udRangeEndAfter;
		private System.Windows.Forms.DateTimePicker dtRangeEndBy;
		private System.Windows.Forms.TabPage tabOptions;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblDates;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.CheckBox chkResetContent;
		private System.Windows.Forms.CheckBox chkResetStatus;
		private System.Windows.Forms.GroupBox grpSummary;
		private System.Windows.Forms.CheckBox chkSummary;
		private System.Windows.Forms.Label lblSummarySequence;
		private System.Windows.Forms.NumericUpDown udSummarySequence;
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.TextBox txtSummary;
		private System.Windows.Forms.Label lblSummaryDesc;
        private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.HelpProvider hlpMain;
		private System.Windows.Forms.Label lblDueDateDaysPost;
		private Drabetro.Riverview.NonTextNumericUpDown udDueDateDays;
		private System.Windows.Forms.Label lblDueDateDaysPre;
		private System.Windows.Forms.CheckBox chkResetAssignedTo;
        private System.Windows.Forms.CheckBox chkRecurFolder;
        private Drabetro.Riverview.ComboBoxTree cbtRecurFolder;
        private System.Windows.Forms.PictureBox pbItem;
        private System.Windows.Forms.Label txtItem;

        /// <summary>
        /// The item being edited. Its stored recurrence is read on load and overwritten on save,
        /// and a successful save replaces this reference with the item that Modify returns.
        /// </summary>
        private ItemCpt Cpt;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecurrenceForm));
            this.lblDesc = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.hlpMain = new System.Windows.Forms.HelpProvider();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.dtRangeEndBy = new System.Windows.Forms.DateTimePicker();
            this.lblRangeOccurrences = new System.Windows.Forms.Label();
            this.udRangeEndAfter = new Drabetro.TaskMerlin.NumericUpDownEx();
            this.rbRangeEndBy = new System.Windows.Forms.RadioButton();
            this.rbRangeEndAfter = new System.Windows.Forms.RadioButton();
            this.rbRangeEndNever = new System.Windows.Forms.RadioButton();
            this.dtRangeStart = new System.Windows.Forms.DateTimePicker();
            this.lblRangeStart = new System.Windows.Forms.Label();
            this.grpPattern = new System.Windows.Forms.GroupBox();
            this.btnAllMonths = new System.Windows.Forms.Button();
            this.cbmRecurOnDates = new Drabetro.Riverview.ComboBoxMenu();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.cbmRecurOnMonths = new Drabetro.Riverview.ComboBoxMenu();
            this.cbmRecurOnDays = new Drabetro.Riverview.ComboBoxMenu();
            this.cbRecurOnPeriod = new System.Windows.Forms.ComboBox();
            this.rbRecurOnDays = new System.Windows.Forms.RadioButton();
            this.cbRecurPeriod = new System.Windows.Forms.ComboBox();
            this.udRecurPeriod = new Drabetro.TaskMerlin.NumericUpDownEx();
            this.cbCompletionPeriod = new System.Windows.Forms.ComboBox();
            this.udCompletionPeriod = new Drabetro.TaskMerlin.NumericUpDownEx();
            this.rbRecurPeriod = new System.Windows.Forms.RadioButton();
            this.rbCompletionPeriod = new System.Windows.Forms.RadioButton();
            this.grpSummary = new System.Windows.Forms.GroupBox();
            this.lblSummaryDesc = new System.Windows.Forms.Label();
            this.lblSummarySequence = new System.Windows.Forms.Label();
            this.udSummarySequence = new Drabetro.TaskMerlin.NumericUpDownEx();
            this.lblSummary = new System.Windows.Forms.Label();
            this.txtSummary = new System.Windows.Forms.TextBox();
            this.chkSummary = new System.Windows.Forms.CheckBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkRecurFolder = new System.Windows.Forms.CheckBox();
            this.cbtRecurFolder = new Drabetro.Riverview.ComboBoxTree();
            this.chkResetAssignedTo = new System.Windows.Forms.CheckBox();
            this.lblDueDateDaysPre = new System.Windows.Forms.Label();
            this.lblDueDateDaysPost = new System.Windows.Forms.Label();
            this.udDueDateDays = new Drabetro.Riverview.NonTextNumericUpDown();
            this.chkResetContent = new System.Windows.Forms.CheckBox();
            this.chkResetStatus = new System.Windows.Forms.CheckBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblDates = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tabDetails = new System.Windows.Forms.TabPage();
            this.pbItem = new System.Windows.Forms.PictureBox();
            this.txtItem = new System.Windows.Forms.Label();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.pnlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.grpRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRangeEndAfter)).BeginInit();
            this.grpPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRecurPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCompletionPeriod)).BeginInit();
            this.grpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSummarySequence)).BeginInit();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDateDays)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tabDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbItem)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDesc
            // 
            this.lblDesc.AccessibleDescription = "";
            this.lblDesc.AccessibleName = "";
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDesc.Location = new System.Drawing.Point(80, 32);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(158, 13);
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "Schedule Item Recurrence";
            // 
            // pbIcon
            // 
            this.pbIcon.AccessibleDescription = "";
            this.pbIcon.AccessibleName = "";
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbIcon.Location = new System.Drawing.Point(16, 16);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 32;
            this.pbIcon.TabStop = false;
            // 
            // btnHelp
            // 
            this.hlpMain.SetHelpString(this.btnHelp, "Displays the help page for this dialog box.");
            this.btnHelp.Location = new System.Drawing.Point(404, 81);
            this.btnHelp.Name = "btnHelp";
            this.hlpMain.SetShowHelp(this.btnHelp, true);
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 112;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpRange
            // 
            this.grpRange.Controls.Add(this.dtRangeEndBy);
            this.grpRange.Controls.Add(this.lblRangeOccurrences);
            this.grpRange.Controls.Add(this.udRangeEndAfter);
            this.grpRange.Controls.Add(this.rbRangeEndBy);
            this.grpRange.Controls.Add(this.rbRangeEndAfter);
            this.grpRange.Controls.Add(this.rbRangeEndNever);
            this.grpRange.Controls.Add(this.dtRangeStart);
            this.grpRange.Controls.Add(this.lblRangeStart);
            this.hlpMain.SetHelpString(this.grpRange, "Range of recurrence");
            this.grpRange.Location = new System.Drawing.Point(12, 223);
            this.grpRange.Name = "grpRange";
            this.hlpMain.SetShowHelp(this.grpRange, true);
            this.grpRange.Size = new System.Drawing.Size(459, 148);
            this.grpRange.TabIndex = 11;
            this.grpRange.TabStop = false;
            this.grpRange.Text = "Range of recurrence";
            // 
            // dtRangeEndBy
            // 
            this.hlpMain.SetHelpString(this.dtRangeEndBy, "Recurrence will end by the specified date.");
            this.dtRangeEndBy.Location = new System.Drawing.Point(219, 109);
            this.dtRangeEndBy.Name = "dtRangeEndBy";
            this.hlpMain.SetShowHelp(this.dtRangeEndBy, true);
            this.dtRangeEndBy.Size = new System.Drawing.Size(220, 20);
            this.dtRangeEndBy.TabIndex = 37;
            this.dtRangeEndBy.ValueChanged += new System.EventHandler(this.dtRangeEndBy_ValueChanged);
            // 
            // lblRangeOccurrences
            // 
            this.lblRangeOccurrences.AutoSize = true;
            this.lblRangeOccurrences.Location = new System.Drawing.Point(273, 86);
            this.lblRangeOccurrences.Name = "lblRangeOccurrences";
            this.lblRangeOccurrences.Size = new System.Drawing.Size(66, 13);
            this.lblRangeOccurrences.TabIndex = 35;
            this.lblRangeOccurrences.Text = "occurrences";
            // 
            // udRangeEndAfter
            // 
            this.hlpMain.SetHelpString(this.udRangeEndAfter, "Recurrence will end after the specified number of occurrences.");
            this.udRangeEndAfter.Location = new System.Drawing.Point(219, 84);
            this.udRangeEndAfter.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.udRangeEndAfter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udRangeEndAfter.Name = "udRangeEndAfter";
            this.hlpMain.SetShowHelp(this.udRangeEndAfter, true);
            this.udRangeEndAfter.Size = new System.Drawing.Size(48, 20);
            this.udRangeEndAfter.TabIndex = 34;
            this.udRangeEndAfter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udRangeEndAfter.ValueChanged += new System.EventHandler(this.udRangeEndAfter_ValueChanged);
            // 
            // rbRangeEndBy
            // 
            this.rbRangeEndBy.AutoSize = true;
            this.hlpMain.SetHelpString(this.rbRangeEndBy, "Indicates that recurrence will end by the specified date.");
            this.rbRangeEndBy.Location = new System.Drawing.Point(148, 111);
            this.rbRangeEndBy.Name = "rbRangeEndBy";
            this.hlpMain.SetShowHelp(this.rbRangeEndBy, true);
            this.rbRangeEndBy.Size = new System.Drawing.Size(58, 17);
            this.rbRangeEndBy.TabIndex = 36;
            this.rbRangeEndBy.Text = "End by";
            this.rbRangeEndBy.UseVisualStyleBackColor = true;
            this.rbRangeEndBy.CheckedChanged += new System.EventHandler(this.rbRangeEndBy_CheckedChanged);
            // 
            // rbRangeEndAfter
            // 
            this.rbRangeEndAfter.AutoSize = true;
            this.hlpMain.SetHelpString(this.rbRangeEndAfter, "Indictaes that recurrence will end after the specified number of occurrences.");
            this.rbRangeEndAfter.Location = new System.Drawing.Point(148, 84);
            this.rbRangeEndAfter.Name = "rbRangeEndAfter";
            this.hlpMain.SetShowHelp(this.rbRangeEndAfter, true);
            this.rbRangeEndAfter.Size = new System.Drawing.Size(68, 17);
            this.rbRangeEndAfter.TabIndex = 33;
            this.rbRangeEndAfter.Text = "End after";
            this.rbRangeEndAfter.UseVisualStyleBackColor = true;
            this.rbRangeEndAfter.CheckedChanged += new System.EventHandler(this.rbRangeEndAfter_CheckedChanged);
            // 
            // rbRangeEndNever
            // 
            this.rbRangeEndNever.AutoSize = true;
            this.rbRangeEndNever.Checked = true;
            this.hlpMain.SetHelpString(this.rbRangeEndNever, "Indicates that recurrence will continue indefinitely.");
            this.rbRangeEndNever.Location = new System.Drawing.Point(148, 57);
            this.rbRangeEndNever.Name = "rbRangeEndNever";
            this.hlpMain.SetShowHelp(this.rbRangeEndNever, true);
            this.rbRangeEndNever.Size = new System.Drawing.Size(84, 17);
            this.rbRangeEndNever.TabIndex = 32;
            this.rbRangeEndNever.TabStop = true;
            this.rbRangeEndNever.Text = "No end date";
            this.rbRangeEndNever.UseVisualStyleBackColor = true;
            this.rbRangeEndNever.CheckedChanged += new System.EventHandler(this.rbRangeEndNever_CheckedChanged);
            // 
            // dtRangeStart
            // 
            this.hlpMain.SetHelpString(this.dtRangeStart, "Recurrence start date.");
            this.dtRangeStart.Location = new System.Drawing.Point(49, 23);
            this.dtRangeStart.Name = "dtRangeStart";
            this.hlpMain.SetShowHelp(this.dtRangeStart, true);
            this.dtRangeStart.Size = new System.Drawing.Size(220, 20);
            this.dtRangeStart.TabIndex = 31;
            this.dtRangeStart.ValueChanged += new System.EventHandler(this.dtRangeStart_ValueChanged);
            // 
            // lblRangeStart
            // 
            this.lblRangeStart.AutoSize = true;
            this.lblRangeStart.Location = new System.Drawing.Point(11, 27);
            this.lblRangeStart.Name = "lblRangeStart";
            this.lblRangeStart.Size = new System.Drawing.Size(32, 13);
            this.lblRangeStart.TabIndex = 30;
            this.lblRangeStart.Text = "Start:";
            // 
            // grpPattern
            // 
            this.grpPattern.Controls.Add(this.btnAllMonths);
            this.grpPattern.Controls.Add(this.cbmRecurOnDates);
            this.grpPattern.Controls.Add(this.rbNone);
            this.grpPattern.Controls.Add(this.cbmRecurOnMonths);
            this.grpPattern.Controls.Add(this.cbmRecurOnDays);
            this.grpPattern.Controls.Add(this.cbRecurOnPeriod);
            this.grpPattern.Controls.Add(this.rbRecurOnDays);
            this.grpPattern.Controls.Add(this.cbRecurPeriod);
            this.grpPattern.Controls.Add(this.udRecurPeriod);
            this.grpPattern.Controls.Add(this.cbCompletionPeriod);
            this.grpPattern.Controls.Add(this.udCompletionPeriod);
            this.grpPattern.Controls.Add(this.rbRecurPeriod);
            this.grpPattern.Controls.Add(this.rbCompletionPeriod);
            this.hlpMain.SetHelpString(this.grpPattern, "Recurrence pattern");
            this.grpPattern.Location = new System.Drawing.Point(12, 39);
            this.grpPattern.Name = "grpPattern";
            this.hlpMain.SetShowHelp(this.grpPattern, true);
            this.grpPattern.Size = new System.Drawing.Size(459, 178);
            this.grpPattern.TabIndex = 10;
            this.grpPattern.TabStop = false;
            this.grpPattern.Text = "Recurrence pattern";
            // 
            // btnAllMonths
            // 
            this.hlpMain.SetHelpString(this.btnAllMonths, "Toggles between all or no months.");
            this.btnAllMonths.Location = new System.Drawing.Point(38, 107);
            this.btnAllMonths.Name = "btnAllMonths";
            this.hlpMain.SetShowHelp(this.btnAllMonths, true);
            this.btnAllMonths.Size = new System.Drawing.Size(57, 23);
            this.btnAllMonths.TabIndex = 79;
            this.btnAllMonths.Text = "All/None";
            this.btnAllMonths.UseVisualStyleBackColor = true;
            this.btnAllMonths.Click += new System.EventHandler(this.btnAllMonths_Click);
            // 
            // cbmRecurOnDates
            // 
            this.cbmRecurOnDates.CanCheck = false;
            this.cbmRecurOnDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpMain.SetHelpString(this.cbmRecurOnDates, "Recurrence dates.");
            this.cbmRecurOnDates.Location = new System.Drawing.Point(232, 22);
            this.cbmRecurOnDates.Name = "cbmRecurOnDates";
            this.cbmRecurOnDates.SelectedItem = null;
            this.hlpMain.SetShowHelp(this.cbmRecurOnDates, true);
            this.cbmRecurOnDates.Size = new System.Drawing.Size(207, 21);
            this.cbmRecurOnDates.SpecialEnabled = false;
            this.cbmRecurOnDates.TabIndex = 78;
            this.cbmRecurOnDates.SelectedValueChanged += new System.EventHandler(this.cbmRecurOnDates_SelectedValueChanged);
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Checked = true;
            this.hlpMain.SetHelpString(this.rbNone, "Indicates that the item will not recur.");
            this.rbNone.Location = new System.Drawing.Point(18, 26);
            this.rbNone.Name = "rbNone";
            this.hlpMain.SetShowHelp(this.rbNone, true);
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = 71;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // cbmRecurOnMonths
            // 
            this.cbmRecurOnMonths.CanCheck = false;
            this.cbmRecurOnMonths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpMain.SetHelpString(this.cbmRecurOnMonths, "Recurrence months.");
            this.cbmRecurOnMonths.Location = new System.Drawing.Point(101, 108);
            this.cbmRecurOnMonths.Name = "cbmRecurOnMonths";
            this.cbmRecurOnMonths.SelectedItem = null;
            this.hlpMain.SetShowHelp(this.cbmRecurOnMonths, true);
            this.cbmRecurOnMonths.Size = new System.Drawing.Size(338, 21);
            this.cbmRecurOnMonths.SpecialEnabled = false;
            this.cbmRecurOnMonths.TabIndex = 80;
            this.cbmRecurOnMonths.SelectedValueChanged += new System.EventHandler(this.cbmRecurOnMonths_SelectedValueChanged);
            // 
            // cbmRecurOnDays
            // 
            this.cbmRecurOnDays.CanCheck = false;
            this.cbmRecurOnDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpMain.SetHelpString(this.cbmRecurOnDays, "Recurrence days.");
            this.cbmRecurOnDays.Location = new System.Drawing.Point(232, 81);
            this.cbmRecurOnDays.Name = "cbmRecurOnDays";
            this.cbmRecurOnDays.SelectedItem = null;
            this.hlpMain.SetShowHelp(this.cbmRecurOnDays, true);
            this.cbmRecurOnDays.Size = new System.Drawing.Size(207, 21);
            this.cbmRecurOnDays.SpecialEnabled = false;
            this.cbmRecurOnDays.TabIndex = 78;
            this.cbmRecurOnDays.SelectedValueChanged += new System.EventHandler(this.cbmRecurOnDays_SelectedValueChanged);
            // 
            // cbRecurOnPeriod
            // 
            this.cbRecurOnPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRecurOnPeriod.FormattingEnabled = true;
            this.hlpMain.SetHelpString(this.cbRecurOnPeriod, "Indicates week or month.");
            this.cbRecurOnPeriod.Location = new System.Drawing.Point(148, 81);
            this.cbRecurOnPeriod.Name = "cbRecurOnPeriod";
            this.hlpMain.SetShowHelp(this.cbRecurOnPeriod, true);
            this.cbRecurOnPeriod.Size = new System.Drawing.Size(78, 21);
            this.cbRecurOnPeriod.TabIndex = 77;
            this.cbRecurOnPeriod.SelectedIndexChanged += new System.EventHandler(this.cbRecurOnPeriod_SelectedIndexChanged);
            // 
            // rbRecurOnDays
            // 
            this.rbRecurOnDays.AutoSize = true;
            this.hlpMain.SetHelpString(this.rbRecurOnDays, "Indicates that the item will recur on the specified days.");
            this.rbRecurOnDays.Location = new System.Drawing.Point(18, 82);
            this.rbRecurOnDays.Name = "rbRecurOnDays";
            this.hlpMain.SetShowHelp(this.rbRecurOnDays, true);
            this.rbRecurOnDays.Size = new System.Drawing.Size(124, 17);
            this.rbRecurOnDays.TabIndex = 76;
            this.rbRecurOnDays.Text = "Recur on days of the";
            this.rbRecurOnDays.UseVisualStyleBackColor = true;
            this.rbRecurOnDays.CheckedChanged += new System.EventHandler(this.rbRecurOnDays_CheckedChanged);
            // 
            // cbRecurPeriod
            // 
            this.cbRecurPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRecurPeriod.FormattingEnabled = true;
            this.hlpMain.SetHelpString(this.cbRecurPeriod, "Recurrence interval.");
            this.cbRecurPeriod.Location = new System.Drawing.Point(232, 54);
            this.cbRecurPeriod.Name = "cbRecurPeriod";
            this.hlpMain.SetShowHelp(this.cbRecurPeriod, true);
            this.cbRecurPeriod.Size = new System.Drawing.Size(121, 21);
            this.cbRecurPeriod.TabIndex = 75;
            this.cbRecurPeriod.SelectedIndexChanged += new System.EventHandler(this.cbRecurPeriod_SelectedIndexChanged);
            // 
            // udRecurPeriod
            // 
            this.hlpMain.SetHelpString(this.udRecurPeriod, "Recurrence interval.");
            this.udRecurPeriod.Location = new System.Drawing.Point(178, 54);
            this.udRecurPeriod.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.udRecurPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udRecurPeriod.Name = "udRecurPeriod";
            this.hlpMain.SetShowHelp(this.udRecurPeriod, true);
            this.udRecurPeriod.Size = new System.Drawing.Size(48, 20);
            this.udRecurPeriod.TabIndex = 74;
            this.udRecurPeriod.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udRecurPeriod.ValueChanged += new System.EventHandler(this.udRecurPeriod_ValueChanged);
            // 
            // cbCompletionPeriod
            // 
            this.cbCompletionPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompletionPeriod.FormattingEnabled = true;
            this.hlpMain.SetHelpString(this.cbCompletionPeriod, "Recurrence on completion interval.");
            this.cbCompletionPeriod.Location = new System.Drawing.Point(232, 135);
            this.cbCompletionPeriod.Name = "cbCompletionPeriod";
            this.hlpMain.SetShowHelp(this.cbCompletionPeriod, true);
            this.cbCompletionPeriod.Size = new System.Drawing.Size(121, 21);
            this.cbCompletionPeriod.TabIndex = 83;
            this.cbCompletionPeriod.SelectedIndexChanged += new System.EventHandler(this.cbCompletionPeriod_SelectedIndexChanged);
            // 
            // udCompletionPeriod
            // 
            this.hlpMain.SetHelpString(this.udCompletionPeriod, "Recurrence on completion interval.");
            this.udCompletionPeriod.Location = new System.Drawing.Point(178, 135);
            this.udCompletionPeriod.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.udCompletionPeriod.Name = "udCompletionPeriod";
            this.hlpMain.SetShowHelp(this.udCompletionPeriod, true);
            this.udCompletionPeriod.Size = new System.Drawing.Size(48, 20);
            this.udCompletionPeriod.TabIndex = 82;
            this.udCompletionPeriod.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCompletionPeriod.ValueChanged += new System.EventHandler(this.udCompletionPeriod_ValueChanged);
            // 
            // rbRecurPeriod
            // 
            this.rbRecurPeriod.AutoSize = true;
            this.hlpMain.SetHelpString(this.rbRecurPeriod, "Indicates that the item will recur at regular intervals.");
            this.rbRecurPeriod.Location = new System.Drawing.Point(18, 54);
            this.rbRecurPeriod.Name = "rbRecurPeriod";
            this.hlpMain.SetShowHelp(this.rbRecurPeriod, true);
            this.rbRecurPeriod.Size = new System.Drawing.Size(83, 17);
            this.rbRecurPeriod.TabIndex = 73;
            this.rbRecurPeriod.Text = "Recur every";
            this.rbRecurPeriod.UseVisualStyleBackColor = true;
            this.rbRecurPeriod.CheckedChanged += new System.EventHandler(this.rbRecurPeriod_CheckedChanged);
            // 
            // rbCompletionPeriod
            // 
            this.rbCompletionPeriod.AutoSize = true;
            this.hlpMain.SetHelpString(this.rbCompletionPeriod, "Indicates that the item will recur after it is completed.");
            this.rbCompletionPeriod.Location = new System.Drawing.Point(18, 138);
            this.rbCompletionPeriod.Name = "rbCompletionPeriod";
            this.hlpMain.SetShowHelp(this.rbCompletionPeriod, true);
            this.rbCompletionPeriod.Size = new System.Drawing.Size(150, 17);
            this.rbCompletionPeriod.TabIndex = 81;
            this.rbCompletionPeriod.Text = "Recur on completion, after";
            this.rbCompletionPeriod.UseVisualStyleBackColor = true;
            this.rbCompletionPeriod.CheckedChanged += new System.EventHandler(this.rbCompletionPeriod_CheckedChanged);
            // 
            // grpSummary
            // 
            this.grpSummary.Controls.Add(this.lblSummaryDesc);
            this.grpSummary.Controls.Add(this.lblSummarySequence);
            this.grpSummary.Controls.Add(this.udSummarySequence);
            this.grpSummary.Controls.Add(this.lblSummary);
            this.grpSummary.Controls.Add(this.txtSummary);
            this.grpSummary.Controls.Add(this.chkSummary);
            this.hlpMain.SetHelpString(this.grpSummary, "Recurring Item Summary Options");
            this.grpSummary.Location = new System.Drawing.Point(12, 184);
            this.grpSummary.Name = "grpSummary";
            this.hlpMain.SetShowHelp(this.grpSummary, true);
            this.grpSummary.Size = new System.Drawing.Size(459, 187);
            this.grpSummary.TabIndex = 1;
            this.grpSummary.TabStop = false;
            this.grpSummary.Text = "Recurring Item Summary Options";
            // 
            // lblSummaryDesc
            // 
            this.lblSummaryDesc.Location = new System.Drawing.Point(101, 59);
            this.lblSummaryDesc.Name = "lblSummaryDesc";
            this.lblSummaryDesc.Size = new System.Drawing.Size(332, 46);
            this.lblSummaryDesc.TabIndex = 1;
            this.lblSummaryDesc.Text = "You can specify the Summary for the next recurring item below. The recurrence dat" +
                "e can be included with $DATE and the sequence number with $SEQUENCE.";
            // 
            // lblSummarySequence
            // 
            this.lblSummarySequence.AutoSize = true;
            this.lblSummarySequence.Location = new System.Drawing.Point(40, 135);
            this.lblSummarySequence.Name = "lblSummarySequence";
            this.lblSummarySequence.Size = new System.Drawing.Size(56, 13);
            this.lblSummarySequence.TabIndex = 4;
            this.lblSummarySequence.Text = "Sequence";
            // 
            // udSummarySequence
            // 
            this.hlpMain.SetHelpString(this.udSummarySequence, "Indicates the recurring item sequence number.");
            this.udSummarySequence.Location = new System.Drawing.Point(102, 133);
            this.udSummarySequence.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.udSummarySequence.Name = "udSummarySequence";
            this.hlpMain.SetShowHelp(this.udSummarySequence, true);
            this.udSummarySequence.Size = new System.Drawing.Size(53, 20);
            this.udSummarySequence.TabIndex = 5;
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Location = new System.Drawing.Point(46, 111);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(50, 13);
            this.lblSummary.TabIndex = 2;
            this.lblSummary.Text = "Summary";
            // 
            // txtSummary
            // 
            this.hlpMain.SetHelpString(this.txtSummary, "Specifies the recurring item summary.");
            this.txtSummary.Location = new System.Drawing.Point(102, 108);
            this.txtSummary.Name = "txtSummary";
            this.hlpMain.SetShowHelp(this.txtSummary, true);
            this.txtSummary.Size = new System.Drawing.Size(331, 20);
            this.txtSummary.TabIndex = 3;
            // 
            // chkSummary
            // 
            this.chkSummary.AutoSize = true;
            this.hlpMain.SetHelpString(this.chkSummary, "Indicates whether the summary for the recurring item will be specified.");
            this.chkSummary.Location = new System.Drawing.Point(20, 31);
            this.chkSummary.Name = "chkSummary";
            this.hlpMain.SetShowHelp(this.chkSummary, true);
            this.chkSummary.Size = new System.Drawing.Size(107, 17);
            this.chkSummary.TabIndex = 0;
            this.chkSummary.Text = "Specify Summary";
            this.chkSummary.UseVisualStyleBackColor = true;
            this.chkSummary.CheckedChanged += new System.EventHandler(this.chkSummary_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkRecurFolder);
            this.grpOptions.Controls.Add(this.cbtRecurFolder);
            this.grpOptions.Controls.Add(this.chkResetAssignedTo);
            this.grpOptions.Controls.Add(this.lblDueDateDaysPre);
            this.grpOptions.Controls.Add(this.lblDueDateDaysPost);
            this.grpOptions.Controls.Add(this.udDueDateDays);
            this.grpOptions.Controls.Add(this.chkResetContent);
            this.grpOptions.Controls.Add(this.chkResetStatus);
            this.hlpMain.SetHelpString(this.grpOptions, "Recurring Item Options");
            this.grpOptions.Location = new System.Drawing.Point(12, 11);
            this.grpOptions.Name = "grpOptions";
            this.hlpMain.SetShowHelp(this.grpOptions, true);
            this.grpOptions.Size = new System.Drawing.Size(459, 167);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Recurring Item Options";
            // 
            // chkRecurFolder
            // 
            this.chkRecurFolder.AutoSize = true;
            this.chkRecurFolder.Location = new System.Drawing.Point(184, 56);
            this.chkRecurFolder.Name = "chkRecurFolder";
            this.chkRecurFolder.Size = new System.Drawing.Size(140, 17);
            this.chkRecurFolder.TabIndex = 7;
            this.chkRecurFolder.Text = "Recur in specified folder";
            this.chkRecurFolder.CheckedChanged += new System.EventHandler(this.chkRecurFolder_CheckedChanged);
            // 
            // cbtRecurFolder
            // 
            this.cbtRecurFolder.AllowCollapse = true;
            this.cbtRecurFolder.AllowRootNodeCollapse = false;
            this.cbtRecurFolder.DropDownHeight = 300;
            this.cbtRecurFolder.DropDownWidth = 224;
            this.cbtRecurFolder.ImageList = null;
            this.cbtRecurFolder.LeafSelectionOnly = false;
            this.cbtRecurFolder.Location = new System.Drawing.Point(200, 80);
            this.cbtRecurFolder.Name = "cbtRecurFolder";
            this.cbtRecurFolder.SelectedNode = null;
            this.cbtRecurFolder.Size = new System.Drawing.Size(224, 21);
            this.cbtRecurFolder.TabIndex = 8;
            // 
            // chkResetAssignedTo
            // 
            this.chkResetAssignedTo.AutoSize = true;
            this.hlpMain.SetHelpString(this.chkResetAssignedTo, "Indicates whether the recurring item assigned to user will be reset.");
            this.chkResetAssignedTo.Location = new System.Drawing.Point(20, 73);
            this.chkResetAssignedTo.Name = "chkResetAssignedTo";
            this.hlpMain.SetShowHelp(this.chkResetAssignedTo, true);
            this.chkResetAssignedTo.Size = new System.Drawing.Size(116, 17);
            this.chkResetAssignedTo.TabIndex = 2;
            this.chkResetAssignedTo.Text = "Reset Assigned To";
            this.chkResetAssignedTo.UseVisualStyleBackColor = true;
            // 
            // lblDueDateDaysPre
            // 
            this.lblDueDateDaysPre.AutoSize = true;
            this.lblDueDateDaysPre.Location = new System.Drawing.Point(181, 32);
            this.lblDueDateDaysPre.Name = "lblDueDateDaysPre";
            this.lblDueDateDaysPre.Size = new System.Drawing.Size(60, 13);
            this.lblDueDateDaysPre.TabIndex = 4;
            this.lblDueDateDaysPre.Text = "Create item";
            // 
            // lblDueDateDaysPost
            // 
            this.lblDueDateDaysPost.AutoSize = true;
            this.lblDueDateDaysPost.Location = new System.Drawing.Point(292, 32);
            this.lblDueDateDaysPost.Name = "lblDueDateDaysPost";
            this.lblDueDateDaysPost.Size = new System.Drawing.Size(114, 13);
            this.lblDueDateDaysPost.TabIndex = 6;
            this.lblDueDateDaysPost.Text = "days in advance";
            // 
            // udDueDateDays
            // 
            this.udDueDateDays.Location = new System.Drawing.Point(245, 30);
            this.udDueDateDays.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.udDueDateDays.Name = "udDueDateDays";
            this.udDueDateDays.Size = new System.Drawing.Size(41, 20);
            this.udDueDateDays.TabIndex = 5;
            this.udDueDateDays.ValueChanged += new System.EventHandler(this.udDueDateDays_ValueChanged);
            // 
            // chkResetContent
            // 
            this.chkResetContent.AutoSize = true;
            this.hlpMain.SetHelpString(this.chkResetContent, "Indicates whether the recurring item content will be reset.");
            this.chkResetContent.Location = new System.Drawing.Point(20, 52);
            this.chkResetContent.Name = "chkResetContent";
            this.hlpMain.SetShowHelp(this.chkResetContent, true);
            this.chkResetContent.Size = new System.Drawing.Size(94, 17);
            this.chkResetContent.TabIndex = 1;
            this.chkResetContent.Text = "Reset Content";
            this.chkResetContent.UseVisualStyleBackColor = true;
            // 
            // chkResetStatus
            // 
            this.chkResetStatus.AutoSize = true;
            this.hlpMain.SetHelpString(this.chkResetStatus, "Indicates whether the recurring item status will be reset.");
            this.chkResetStatus.Location = new System.Drawing.Point(20, 31);
            this.chkResetStatus.Name = "chkResetStatus";
            this.hlpMain.SetShowHelp(this.chkResetStatus, true);
            this.chkResetStatus.Size = new System.Drawing.Size(87, 17);
            this.chkResetStatus.TabIndex = 0;
            this.chkResetStatus.Text = "Reset Status";
            this.chkResetStatus.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.AccessibleDescription = "";
            this.btnReset.AccessibleName = "";
            this.hlpMain.SetHelpString(this.btnReset, "Resets the recurrence information.");
            this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReset.Location = new System.Drawing.Point(16, 81);
            this.btnReset.Name = "btnReset";
            this.hlpMain.SetShowHelp(this.btnReset, true);
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 109;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblDates
            // 
            this.hlpMain.SetHelpString(this.lblDates, "Indicates the next time the item will recur.");
            this.lblDates.Location = new System.Drawing.Point(29, 51);
            this.lblDates.Name = "lblDates";
            this.hlpMain.SetShowHelp(this.lblDates, true);
            this.lblDates.Size = new System.Drawing.Size(420, 27);
            this.lblDates.TabIndex = 105;
            this.lblDates.Text = "This item will recur on";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "";
            this.btnCancel.AccessibleName = "";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hlpMain.SetHelpString(this.btnCancel, "Cancels any changes and close the dialog box.");
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(324, 81);
            this.btnCancel.Name = "btnCancel";
            this.hlpMain.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 111;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = "";
            this.btnOK.AccessibleName = "";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.hlpMain.SetHelpString(this.btnOK, "Saves the recurrence information and closes the dialog box.");
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(244, 81);
            this.btnOK.Name = "btnOK";
            this.hlpMain.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 110;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tabDetails);
            this.tcMain.Controls.Add(this.tabOptions);
            this.tcMain.Location = new System.Drawing.Point(0, 80);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(494, 407);
            this.tcMain.TabIndex = 10;
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.pbItem);
            this.tabDetails.Controls.Add(this.txtItem);
            this.tabDetails.Controls.Add(this.grpRange);
            this.tabDetails.Controls.Add(this.grpPattern);
            this.tabDetails.Location = new System.Drawing.Point(4, 22);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabDetails.Size = new System.Drawing.Size(486, 381);
            this.tabDetails.TabIndex = 0;
            this.tabDetails.Text = "Details";
            this.tabDetails.UseVisualStyleBackColor = true;
            // 
            // pbItem
            // 
            this.pbItem.Image = ((System.Drawing.Image)(resources.GetObject("pbItem.Image")));
            this.pbItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbItem.Location = new System.Drawing.Point(12, 12);
            this.pbItem.Name = "pbItem";
            this.pbItem.Size = new System.Drawing.Size(16, 16);
            this.pbItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbItem.TabIndex = 64;
            this.pbItem.TabStop = false;
            // 
            // txtItem
            // 
            this.txtItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtItem.Location = new System.Drawing.Point(30, 14);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(368, 14);
            this.txtItem.TabIndex = 63;
            this.txtItem.Text = "Summary";
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.grpSummary);
            this.tabOptions.Controls.Add(this.grpOptions);
            this.tabOptions.Location = new System.Drawing.Point(4, 22);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabOptions.Size = new System.Drawing.Size(486, 381);
            this.tabOptions.TabIndex = 1;
            this.tabOptions.Text = "Options";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.btnReset);
            this.pnlMain.Controls.Add(this.lblDates);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.btnHelp);
            this.pnlMain.Location = new System.Drawing.Point(0, 448);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(494, 122);
            this.pnlMain.TabIndex = 33;
            // 
            // RecurrenceForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(493, 564);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecurrenceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Item Recurrence";
            this.Load += new System.EventHandler(this.RecurrenceForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecurrenceForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRangeEndAfter)).EndInit();
            this.grpPattern.ResumeLayout(false);
            this.grpPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRecurPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCompletionPeriod)).EndInit();
            this.grpSummary.ResumeLayout(false);
            this.grpSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSummarySequence)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDateDays)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbItem)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// TUStart is the unit shown at index 0 of the unit combo boxes, so index = unit - TUStart
		/// both when loading (SetRecurrenceData) and when reading (GetUnits). TUEnd is the last
		/// unit offered, and TUDefault is the unit passed as the default.
		/// </summary>
		private TimeUnit TUStart=TimeUnit.Hour;
		private TimeUnit TUEnd=TimeUnit.Year;
		private TimeUnit TUDefault=TimeUnit.Week;


		/// <summary>
		/// Takes the item to edit. TUStart must be settled here, before Load fills the unit combos,
		/// because the index mapping depends on it.
		/// </summary>
		internal RecurrenceForm(ItemCpt cpt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Cpt = cpt;
            // Without time of day, the unit lists start at Day instead of Hour, which shifts every
            // combo index by the difference between the two units.
            if (!Cpts.Item.Recurrence.IncludeTime)
            {
                TUStart = TimeUnit.Day;
            }
		}
		
		/// <summary>
		/// The order matters: the combos are filled and the values loaded first. Then the summary
		/// handler runs once by hand, because loading an unchecked value raises no CheckedChanged.
		/// ShowDate then fixes the enabled states and the preview. Any failure is shown in a
		/// message box, and the dialog stays open.
		/// </summary>
		private void RecurrenceForm_Load(object sender, System.EventArgs e)
		{
      try
      {
        this.Icon=Product.AppIcon;
        Utils.UiHelper.ScaleMinimumSize(this);
        // The dates combo sits exactly over the days combo, and SetRecurOnPeriod shows only one of
        // them at a time.
        cbmRecurOnDates.Location=cbmRecurOnDays.Location;
        InitializeRecurrenceData(Cpt.DBRow.Data.Item.Recurrence);
        chkSummary_CheckedChanged(this,EventArgs.Empty);
        ShowDate();
        pbItem.Image=Cpt.ImageCopy; 
        txtItem.Text=Cpt.Name;
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message,"Recurrence Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
      }
		}
		
    /// <summary>
    /// Returns midnight today when recurrence ignores time of day, otherwise the current clock
    /// time. It seeds the start date in both places that need a default.
    /// </summary>
    private DateTime Now()
    {
      if (!Cpts.Item.Recurrence.IncludeTime)
      {
        return DateTime.Today.Date;
      }
      else return DateTime.Now;
    }


    /// <summary>
    /// Resets every control to defaults and then applies the given settings. The Reset button
    /// reuses it with a fresh settings object, so the stored item is left alone until OK.
    /// </summary>
    private void InitializeRecurrenceData(DBRecurrenceSettings recur)
    {
      Utils.Time.SetPickerFormat(dtRangeStart,Utils.Time.LongDateFormat);
      dtRangeStart.Value=Now();

      Utils.Time.SetPickerFormat(dtRangeEndBy,Utils.Time.LongDateFormat);
      udRangeEndAfter.Value=10;
      // The default end-by date is the start plus 10 days, matching the default of 10 occurrences
      // set just above.
      dtRangeEndBy.Value=Utils.Time.AddUnits(dtRangeStart.Value,(int)udRangeEndAfter.Value,(int)TimeUnit.Day);

      udRecurPeriod.Value=1;
      Utils.Time.FillUnitComboBox(cbRecurPeriod,TUStart,TUEnd,TUDefault);

      Utils.Time.FillUnitComboBox(cbRecurOnPeriod,TimeUnit.Week,TimeUnit.Month,TimeUnit.Week,false);
      FillWeeks();
      FillMonths();
      FillDates();
      // The week view (days of the week) is shown by default, and loaded MonthDays data switches
      // it through the period combo.
      SetRecurOnPeriod(true);

      udCompletionPeriod.Value=1;
      Utils.Time.FillUnitComboBox(cbCompletionPeriod,TUStart,TUEnd,TUDefault);

      SetRecurrenceData(recur);

      // A folder ID above zero means a chosen target folder. Zero means none, and the checkbox and
      // tree visibility follow that.
      int createInFolderID=recur.CreateInFolderID;
      chkRecurFolder.Checked=(recur.CreateInFolderID>0);

      cbtRecurFolder.Visible=chkRecurFolder.Checked;
      // With no stored folder, ID 1 is looked up only so there is a candidate. The tree selection
      // below stays null unless the checkbox is set.
      if (createInFolderID==0)
      {
        createInFolderID=1;
      }
      ItemCpt createInFolder=Cpt.Layer.DBLayers.Item.FindCptByID(createInFolderID);
      Cpts.Item.Control.PopulateComboBoxTree(null,cbtRecurFolder,Cpt.Layer.DBLayers.Item.Root,true);

      Cpts.Control.SelectComboBoxTreeCpt(cbtRecurFolder,chkRecurFolder.Checked ? createInFolder : null);

      // The drop-down height is set after the tree has been populated.
      cbtRecurFolder.DropDownHeight=292;
    }


    /// <summary>
    /// Maps a stored settings object onto the controls. Only the branch for its Type is set, and
    /// the other pattern controls keep their defaults.
    /// </summary>
    private void SetRecurrenceData(DBRecurrenceSettings recur)
    {
      switch(recur.Type)	
      {
        case RecurrenceType.None:				
          rbNone.Checked=true;
          break;
        case RecurrenceType.Period:
          // Set RecurPeriod
          rbRecurPeriod.Checked=true;
          udRecurPeriod.Value=recur.Interval;
          // Converts the stored unit to a combo index by subtracting TUStart. For example, with
          // TUStart = Hour a stored Hour unit selects index 0.
          cbRecurPeriod.SelectedIndex=(int)Utils.Time.ToTimeUnit((int)recur.IntervalUnits,TUDefault)-(int)TUStart;
          break;
        case RecurrenceType.WeekDays:
          // Set RecurOnPeriod
          rbRecurOnDays.Checked=true;
          // Setting Text on a drop-down-list combo selects the matching entry. This raises
          // SelectedIndexChanged, which switches the visible day controls.
          cbRecurOnPeriod.Text="Week";
          // Periods holds the digits 0–6 for Sun–Sat. They are turned back into the menu labels so
          // the combo can show them.
          cbmRecurOnDays.Text=NumbersToWeekDays(recur.Periods);
          break;
        case RecurrenceType.MonthDays:
          rbRecurOnDays.Checked=true;
          cbRecurOnPeriod.Text="Month";
          // Dates may hold negative numbers for the counted-from-end days, and the Periods text
          // for months holds 1–12.
          cbmRecurOnDates.Text=NumbersToMonthDays(recur.Dates);
          cbmRecurOnMonths.Text=NumbersToMonths(recur.Periods);
          break;
        case RecurrenceType.CompletionPeriod:										
          // Set CompletionPeriod					
          rbCompletionPeriod.Checked=true;
          udCompletionPeriod.Value=recur.Interval;
          cbCompletionPeriod.SelectedIndex=(int)Utils.Time.ToTimeUnit((int)recur.IntervalUnits,TUDefault)-(int)TUStart;
          break;
      }
			
      // Set Range
      if (Utils.Time.IsMaxDate(recur.StartDate)) 
      {
        dtRangeStart.Value=Now();
      }
      else
      {
        dtRangeStart.Value=recur.StartDate;
      }

      // The occurrence count starts at 10 again, and stored counts or end dates replace it only
      // when they are meaningful (count > 0, date not the max date).
      rbRangeEndNever.Checked=!recur.HasEndDate;
      udRangeEndAfter.Value=10;
      if (recur.HasEndDate)
      {
        if (recur.EndType==RecurrenceEndType.Occurrences) 
        {
          rbRangeEndAfter.Checked=true;
          if (recur.Occurrences>0)
          {
            udRangeEndAfter.Value=recur.Occurrences;
          }
        }
        else if (recur.EndType==RecurrenceEndType.Date) 
        {
          rbRangeEndBy.Checked=true;
          if (!Utils.Time.IsMaxDate(recur.EndDate))
          {
            dtRangeEndBy.Value=recur.EndDate;
          }
        }
      }			

      // The option fields are copied last and do not depend on the recurrence type.
      chkResetStatus.Checked=(recur.ResetStatus);  
      chkResetContent.Checked=(recur.ResetContent);  
      chkResetAssignedTo.Checked=(recur.ResetAssignedTo);  
      udDueDateDays.Value=recur.RecurDaysBeforeDue;
      udSummarySequence.Value=recur.Sequence;
      chkSummary.Checked=recur.SpecifyNextSummary;
      txtSummary.Text=recur.NextSummary;

    }
		
		/// <summary>
		/// Rebuilds the checkable weekday menu. The Sun…Sat order matches the digits 0…6 used by
		/// WeekDaysToNumbers.
		/// </summary>
		private void FillWeeks()
		{
      cbmRecurOnDays.DropDownMenu.Items.Clear();
      cbmRecurOnDays.CanCheck=true;
      cbmRecurOnDays.CanSelectOnlyTaggedItems=false;
      Utils.Control.AddMenuItem(cbmRecurOnDays,"Sun",true);
      Utils.Control.AddMenuItem(cbmRecurOnDays,"Mon",true);
			Utils.Control.AddMenuItem(cbmRecurOnDays,"Tue",true);
      Utils.Control.AddMenuItem(cbmRecurOnDays,"Wed",true);
      Utils.Control.AddMenuItem(cbmRecurOnDays,"Thu",true);
			Utils.Control.AddMenuItem(cbmRecurOnDays,"Fri",true);
      Utils.Control.AddMenuItem(cbmRecurOnDays,"Sat",true);
      Cpts.Control.SetDropDownWidth(cbmRecurOnDays);
		}

    /// <summary>
    /// Builds the month-day menu as five submenus of about a week each. The last submenu adds 29–31
    /// plus "3rd Last", "2nd Last" and "Last", which MonthDaysToNumbers stores as -3, -2 and -1.
    /// </summary>
    private void FillDates() 
    {
      cbmRecurOnDates.DropDownMenu.Items.Clear();
      Riverview.ImageMenuItem submenu1=Utils.Control.AddMenuItem(cbmRecurOnDates,"1st - 7th");
      Riverview.ImageMenuItem submenu2=Utils.Control.AddMenuItem(cbmRecurOnDates,"8th - 14th");
      Riverview.ImageMenuItem submenu3=Utils.Control.AddMenuItem(cbmRecurOnDates,"15th - 21st");
      Riverview.ImageMenuItem submenu4=Utils.Control.AddMenuItem(cbmRecurOnDates,"22nd - 28th");
      Riverview.ImageMenuItem submenu5=Utils.Control.AddMenuItem(cbmRecurOnDates,"29th - Last Day");
      for (int k=1; k<=7;k++)	
      {
        Utils.Control.AddMenuItem(cbmRecurOnDates,submenu1.DropDownItems,k.ToString(),true);
      }
      for (int k=8; k<=14;k++)	
      {
        Utils.Control.AddMenuItem(cbmRecurOnDates,submenu2.DropDownItems,k.ToString(),true);
      }			
      for (int k=15; k<=21;k++)	
      {
        Utils.Control.AddMenuItem(cbmRecurOnDates,submenu3.DropDownItems,k.ToString(),true);
      }
      for (int k=22; k<=28;k++)	
      {
        Utils.Control.AddMenuItem(cbmRecurOnDates,submenu4.DropDownItems,k.ToString(),true);
      }
      for (int k=29; k<=31;k++)	
      {
        Utils.Control.AddMenuItem(cbmRecurOnDates,submenu5.DropDownItems,k.ToString(),true);
      }
      Utils.Control.AddMenuItem(cbmRecurOnDates,submenu5.DropDownItems,"3rd Last",true);
      Utils.Control.AddMenuItem(cbmRecurOnDates,submenu5.DropDownItems,"2nd Last",true);
      Utils.Control.AddMenuItem(cbmRecurOnDates,submenu5.DropDownItems,"Last",true);
      Cpts.Control.SetDropDownWidth(cbmRecurOnDates);

      cbmRecurOnDates.CanSelectOnlyTaggedItems=false;
      cbmRecurOnDates.CanCheck=true;
    }

    /// <summary>
    /// Rebuilds the checkable month menu, Jan…Dec, which MonthsToNumbers maps to 1…12.
    /// </summary>
    private void FillMonths()  
    {
      cbmRecurOnMonths.DropDownMenu.Items.Clear();
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Jan",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Feb",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Mar",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Apr",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"May",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Jun",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Jul",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Aug",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Sep",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Oct",true);
			Utils.Control.AddMenuItem(cbmRecurOnMonths,"Nov",true);
      Utils.Control.AddMenuItem(cbmRecurOnMonths,"Dec",true);
      Cpts.Control.SetDropDownWidth(cbmRecurOnMonths);

      cbmRecurOnMonths.CanSelectOnlyTaggedItems=false;
      cbmRecurOnMonths.CanCheck=true;
   }


    /// <summary>
    /// True shows the weekday picker. False shows the month-day, month and All/None controls in its
    /// place.
    /// </summary>
    private void SetRecurOnPeriod(bool week) 
    {
      cbmRecurOnDays.Visible=week;

      cbmRecurOnDates.Visible=!week;
      cbmRecurOnMonths.Visible=!week;
      btnAllMonths.Visible=!week;
    }

    private void cbRecurOnPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 of the period combo is taken as the week view, and any other index as the
			// month view.
			SetRecurOnPeriod((cbRecurOnPeriod.SelectedIndex==0));
      ShowDate();
		}

    
    /// <summary>
    /// The central refresh. It disables every pattern input and enables only the group for the
    /// checked radio button. The range group is disabled entirely for None.
    /// </summary>
    private void ShowDate() 
    {

      udRecurPeriod.Enabled=false;
      cbRecurPeriod.Enabled=false;
      cbRecurOnPeriod.Enabled=false;
      cbmRecurOnDays.Enabled=false;
      cbmRecurOnDates.Enabled=false;
      cbmRecurOnMonths.Enabled=false;
      btnAllMonths.Enabled=false;
      udCompletionPeriod.Enabled=false;
      cbCompletionPeriod.Enabled=false;

      grpRange.Enabled=!(this.rbNone.Checked);
      if (!rbNone.Checked) 
      {
         udRangeEndAfter.Enabled=rbRangeEndAfter.Checked;
         dtRangeEndBy.Enabled=rbRangeEndBy.Checked;

        if (rbCompletionPeriod.Checked) 
        {
          udCompletionPeriod.Enabled=true;
          cbCompletionPeriod.Enabled=true;
        }
        else if (rbRecurPeriod.Checked)
        {
          udRecurPeriod.Enabled=true;
          cbRecurPeriod.Enabled=true;
        }
        else if (rbRecurOnDays.Checked) 
        {				
          cbRecurOnPeriod.Enabled=true;
          cbmRecurOnDays.Enabled=true;
          cbmRecurOnDates.Enabled=true;
          cbmRecurOnMonths.Enabled=true;
          btnAllMonths.Enabled=true;
        }
      }	
      
      // Keeps the two end controls consistent. Never and End-after derive the end date from the
      // occurrence count. End-by derives the count from the date. Setting either value raises
      // ValueChanged and so calls ShowDate again. The nested pass ends once a set leaves the value
      // unchanged, because these controls raise the event only on a change.
      if (rbRangeEndNever.Checked)
      {
        // With no end date, the hidden fields are reset to 10 occurrences and the matching date,
        // so switching to End-after or End-by starts from that.
        udRangeEndAfter.Value=10;
        SetEndDate();
      }
      else if (rbRangeEndAfter.Checked)
      {
        SetEndDate();
      }
      else if (rbRangeEndBy.Checked)
      {
        SetOccurrences();
      }

      // The preview is built from a separate settings object, so the item's stored recurrence is
      // not changed before OK.
      DBRecurrenceSettings recur=GetRecurrenceData();
      lblDates.Text=Cpts.Item.Recurrence.GetRecurrenceText(Cpt,recur,true);

    }

    /// <summary>
    /// Works as a toggle: if no month is checked it checks all twelve, otherwise it unchecks all.
    /// For example, three checked months become none. CreateText and Refresh then update the
    /// combo's shown text.
    /// </summary>
    private void btnAllMonths_Click(object sender, System.EventArgs e)
    {
      bool select=(cbmRecurOnMonths.SelectedItems.Count==0);

      foreach(ToolStripItem item in cbmRecurOnMonths.DropDownMenu.Items)
      {
        if (item is Riverview.ImageMenuItem)
        {
          ((Riverview.ImageMenuItem)item).Checked=select;
        }
      }
      cbmRecurOnMonths.CreateText();
      cbmRecurOnMonths.Refresh();
      ShowDate();
    }

    private void rbNone_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void rbRecurPeriod_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void rbRecurOnDays_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void rbCompletionPeriod_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void udRecurPeriod_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void cbRecurPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void cbmRecurOnDays_SelectedValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void cbmRecurOnMonths_SelectedValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void cbmRecurOnDates_SelectedValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void udCompletionPeriod_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void cbCompletionPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }


    /// <summary>
    /// Reloads defaults from a new settings object. The stored item is unchanged unless OK is
    /// pressed afterwards.
    /// </summary>
    private void btnReset_Click(object sender, System.EventArgs e)
    {
      InitializeRecurrenceData(new DBRecurrenceSettings());
    }

    /// <summary>
    /// KeyPreview is on, so the form sees keys before the focused control. Escape cancels only when
    /// the logged-in user's EscToCancel setting is on. F1 is compared against KeyData, so it
    /// matches only without modifier keys.
    /// </summary>
    private void RecurrenceForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode==Keys.Escape)
      {
        if (this.Cpt.Layer.DBLayers.LoginCpt.Settings.EscToCancel) btnCancel.PerformClick();
      }
      else if (e.KeyData==Keys.F1)
      {
        ShowHelp();
      }
    }

    /// <summary>
    /// The button's DialogResult is OK. Resetting it to None after a failed save keeps the dialog
    /// open.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      if (SaveChanges())
      {
        DialogResult=DialogResult.OK;
      }
      else DialogResult=DialogResult.None;
    }

    /// <summary>
    /// Closing comes from the button's DialogResult of Cancel, and nothing is saved.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
    }

    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      ShowHelp();
    }

    private void ShowHelp() 
    {
      Help.ShowTopic("WebHelp\\Using\\item_recurrence.htm");
    }

    /// <summary>
    /// Inverse of the load mapping: the selected index plus TUStart gives the unit.
    /// </summary>
    private TimeUnit GetUnits(ComboBox comboBox)
    {
      return (TimeUnit)(comboBox.SelectedIndex+(int)TUStart);
    }


    /// <summary>
    /// Returns a new settings object filled from the controls. It is used for previews and for the
    /// end-date and occurrence calculations.
    /// </summary>
    private DBRecurrenceSettings GetRecurrenceData()
		{
      DBRecurrenceSettings recur=new DBRecurrenceSettings();
      GetRecurrenceData(recur);
      return recur;
    }

		/// <summary>
		/// Fills the given object from the controls. ClearAll runs first so that fields from an
		/// earlier pattern type or end type are not left behind. When None is checked, no pattern
		/// branch runs.
		/// </summary>
		private void GetRecurrenceData(DBRecurrenceSettings recur)
		{
			recur.ClearAll();
			
			recur.ResetStatus=chkResetStatus.Checked;
			recur.ResetContent=chkResetContent.Checked;
			recur.ResetAssignedTo=chkResetAssignedTo.Checked;
			recur.RecurDaysBeforeDue=(int)udDueDateDays.Value;
      // If the folder checkbox is set but the tree has no selection, CreateInFolderID keeps the
      // value ClearAll left.
      if (chkRecurFolder.Checked)
      {
        DBCpt folder= Cpts.Control.GetSelectedComboBoxTreeCpt(cbtRecurFolder);
        if (folder!=null) recur.CreateInFolderID=folder.ID;
      }
      else recur.CreateInFolderID=0;
      recur.Sequence=(int)udSummarySequence.Value;
      recur.SpecifyNextSummary=chkSummary.Checked;
      recur.NextSummary=txtSummary.Text;
      // NextDate is set to the max date and then recomputed below from the pattern. The item's
      // closed flag, completion date and completed folder are passed in.
      recur.NextDate=Utils.Time.MaxDate;
		
			if (rbRecurPeriod.Checked)
			{
				recur.Type=RecurrenceType.Period;
				recur.Interval=(int)udRecurPeriod.Value;
        recur.IntervalUnits=GetUnits(cbRecurPeriod);
			}
			else if (rbRecurOnDays.Checked)
			{
				// The week or month choice is read from the combo text "Week", not from its index.
				// CreateText gives the shown text of the checked menu items, which the helpers
				// below turn into numbers.
				if (cbRecurOnPeriod.Text=="Week")	
				{
					recur.Type=RecurrenceType.WeekDays;
          string days=cbmRecurOnDays.CreateText();
					recur.Periods=WeekDaysToNumbers(days);
				}
				else												
				{
					recur.Type=RecurrenceType.MonthDays;
          string dates=cbmRecurOnDates.CreateText();
          string months=cbmRecurOnMonths.CreateText();
          recur.Dates=MonthDaysToNumbers(dates);
          recur.Periods=MonthsToNumbers(months);
				}	
			}
			else if (rbCompletionPeriod.Checked)
			{
        recur.Type=RecurrenceType.CompletionPeriod;
        recur.Interval=(int)udCompletionPeriod.Value;
        recur.IntervalUnits=GetUnits(cbCompletionPeriod);
			}
		
			recur.StartDate=dtRangeStart.Value;	
			recur.HasEndDate=!rbRangeEndNever.Checked;
			if (recur.HasEndDate)
			{
        if (rbRangeEndAfter.Checked)
				{
					recur.EndType=RecurrenceEndType.Occurrences;
					recur.Occurrences=(int)udRangeEndAfter.Value;					
				}
				else if (rbRangeEndBy.Checked)
				{
					recur.EndType=RecurrenceEndType.Date;
          recur.EndDate=dtRangeEndBy.Value;
				}
			}
      Cpts.Item.Recurrence.CalculateNextDate(recur,true,Cpt.StatusTypeCpt.DBRow.Flags_Closed,Cpt.DBRow.Data.Item.DateCompleted,Cpt.DBRow.Data.Item.CompletedFolderID);
		}

		
    /// <summary>
    /// Replaces each weekday label with its digit, Sun = 0 to Sat = 6. Because no label contains a
    /// digit, the order of replacement does not matter.
    /// </summary>
    private string WeekDaysToNumbers(string text)
		{			
			text=text.Replace("Sun","0");
			text=text.Replace("Mon","1");
			text=text.Replace("Tue","2");
			text=text.Replace("Wed","3");
			text=text.Replace("Thu","4");
			text=text.Replace("Fri","5");
			text=text.Replace("Sat","6");			
			return text;
		}

    /// <summary>
    /// Turns digits back into labels. A single-digit text is safe because no label text contains a
    /// digit.
    /// </summary>
    private string NumbersToWeekDays(string text)
		{			
			text=text.Replace("0","Sun");
			text=text.Replace("1","Mon");
			text=text.Replace("2","Tue");
			text=text.Replace("3","Wed");
			text=text.Replace("4","Thu");
			text=text.Replace("5","Fri");
			text=text.Replace("6","Sat");			
			return text;
		}

    /// <summary>
    /// Maps the labels Jan–Dec to 1–12 by plain text replacement.
    /// </summary>
    private string MonthsToNumbers(string text)
		{
      text=text.Replace("Jan","1");
      text=text.Replace("Feb","2");
      text=text.Replace("Mar","3");
      text=text.Replace("Apr","4");
      text=text.Replace("May","5");
      text=text.Replace("Jun","6");
      text=text.Replace("Jul","7");
      text=text.Replace("Aug","8");
      text=text.Replace("Sep","9");
      text=text.Replace("Oct","10");
      text=text.Replace("Nov","11");
      text=text.Replace("Dec","12");
			return text;
		}

    /// <summary>
    /// Replaces 10, 11 and 12 before the single digits. Otherwise the "1" inside "10" would become
    /// "Jan0". For example, a text with 1 and 10 becomes one with Jan and Oct.
    /// </summary>
    private string NumbersToMonths(string text)
		{
      text=text.Replace("10","Oct");
      text=text.Replace("11","Nov");
      text=text.Replace("12","Dec");
      text=text.Replace("1","Jan");
      text=text.Replace("2","Feb");
      text=text.Replace("3","Mar");
      text=text.Replace("4","Apr");
      text=text.Replace("5","May");
      text=text.Replace("6","Jun");
      text=text.Replace("7","Jul");
      text=text.Replace("8","Aug");
      text=text.Replace("9","Sep");
			return text;
		}

  /// <summary>
  /// Replaces the longer labels before "Last". Otherwise "3rd Last" would become "3rd -1". Plain
  /// day numbers pass through unchanged.
  /// </summary>
  private string MonthDaysToNumbers(string text)
  {
    text=text.Replace("3rd Last","-3");
    text=text.Replace("2nd Last","-2");
    text=text.Replace("Last","-1");
    return text;
  }

  /// <summary>
  /// Only values with a leading minus are changed, so positive dates such as 13 or 23 stay as they
  /// are.
  /// </summary>
  private string NumbersToMonthDays(string text)
  {
    text=text.Replace("-3","3rd Last");
    text=text.Replace("-2","2nd Last");
    text=text.Replace("-1","Last");
    return text;
  }
	
		/// <summary>
		/// Writes the controls into the item's own recurrence object, calls Write on the row data,
		/// stamps the modifier and time, and sends the item to API.Item.Modify. It returns false on
		/// an exception or a null result, which keeps the dialog open.
		/// </summary>
		private bool SaveChanges()
		{
			try
			{
				Cursor=Cursors.WaitCursor;

        GetRecurrenceData(Cpt.DBRow.Data.Item.Recurrence);
				Cpt.DBRow.Data.Write();		
        Cpt.DBRow.ModifiedByID=Cpt.Layer.DBLayers.LoginCpt.ID;
        Cpt.DBRow.DateModified=DateTime.Now;
        ItemCpt modified=API.Item.Modify(Cpt);
        // A non-null result from Modify replaces Cpt. A null result is treated as a failed save.
        if (modified!=null) Cpt=modified;
        return modified!=null;
			}
      catch(Exception ex)
      {
        // The cursor is restored before the message box so it does not show as busy. The finally
        // block restores it again on every path.
        Cursor=Cursors.Default;
        MessageBox.Show(ex.Message,"Unable to save changes at this time",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);

        return false;
			}
			finally
			{
				Cursor=Cursors.Default;
			}			
		}

   private void dtRangeStart_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    /// <summary>
    /// Recomputes the end-by date from the current settings. It returns early for CompletionPeriod
    /// and ignores a max-date result. Exceptions are swallowed so the preview refresh continues.
    /// </summary>
    private void SetEndDate()
    {
      try
      {
        DBRecurrenceSettings recur=GetRecurrenceData();
        if (recur.Type==RecurrenceType.CompletionPeriod) 
        {
          return;
        } 
        DateTime end=Cpts.Item.Recurrence.CalculateEndDate(recur);
        if (!Utils.Time.IsMaxDate(end))
        {
          dtRangeEndBy.Value=end;
        }
      }
      catch{}
    }

    /// <summary>
    /// Recomputes the occurrence count from the end date. Only counts from 1 to 99999 are applied,
    /// which is the spinner's range. A value outside that range would make NumericUpDown throw.
    /// </summary>
    private void SetOccurrences()
    {
      try
      {
        DBRecurrenceSettings recur=GetRecurrenceData();
        if (recur.Type==RecurrenceType.CompletionPeriod) 
        {
          return;
        } 
        int occurrences=Cpts.Item.Recurrence.CalculateOccurrences(recur);
        if (occurrences>0 && occurrences<=99999)
        {
          udRangeEndAfter.Value=occurrences;
        }
      }
      catch{}
    }

    private void rbRangeEndNever_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void rbRangeEndAfter_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void rbRangeEndBy_CheckedChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void udRangeEndAfter_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    private void dtRangeEndBy_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    /// <summary>
    /// Enables the summary text and sequence fields only when the summary is to be specified. Load
    /// calls it directly to set the first state.
    /// </summary>
    private void chkSummary_CheckedChanged(object sender, System.EventArgs e)
    {
      lblSummary.Enabled=chkSummary.Checked;
      lblSummaryDesc.Enabled=chkSummary.Checked;
      txtSummary.Enabled=chkSummary.Checked;
      lblSummarySequence.Enabled=chkSummary.Checked;
      udSummarySequence.Enabled=chkSummary.Checked;
    }

    private void udDueDateDays_ValueChanged(object sender, System.EventArgs e)
    {
      ShowDate();
    }

    /// <summary>
    /// Only the tree's visibility changes here. GetRecurrenceData reads the checkbox to decide
    /// whether the selected folder is saved.
    /// </summary>
    private void chkRecurFolder_CheckedChanged(object sender, System.EventArgs e)
    {
      cbtRecurFolder.Visible=chkRecurFolder.Checked;
    }
  }
}
