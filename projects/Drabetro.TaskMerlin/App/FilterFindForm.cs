/*
 * A modal dialog that edits a filter component's row in place to describe a text search. On load
 * it splits the row's saved template back into the search text and field checkboxes, and turns the
 * row's flags into the scope, match kind and include choices. When Find is clicked, SaveChanges
 * clears those flags, writes the current choices back, builds the query and saves the row through
 * the component's layer. The dialog closes only if that save succeeds. The constructor must supply
 * the component before Load runs, because every load step reads Cpt.DBRow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Cpts.Filter;

namespace Drabetro.TaskMerlin.App
{
	[DoNotObfuscateAttribute()]
    internal class FilterFindForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblFilters;
        private Drabetro.Riverview.ComboBoxMenu cbmStatus;
        private Drabetro.Riverview.ComboBoxMenu cbmType;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox txtFindText;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.GroupBox gbSearch;
        private System.Windows.Forms.GroupBox gbFields;
        private System.Windows.Forms.CheckBox chkContent;
        private System.Windows.Forms.CheckBox chkTag;
        private System.Windows.Forms.CheckBox chkSummary;
        private System.Windows.Forms.RadioButton rbSearchCurrent;
        private System.Windows.Forms.RadioButton rbSearchAll;
        private System.Windows.Forms.RadioButton rbSearchFolder;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.HelpProvider hlpFind;
        private System.Windows.Forms.GroupBox grpInclude;
        private System.Windows.Forms.CheckBox chkBin;
        private System.Windows.Forms.CheckBox chkArchives;
        private System.Windows.Forms.GroupBox gbKind;
        private System.Windows.Forms.RadioButton rbKindAllWords;
        private System.Windows.Forms.RadioButton rbKindExact;
        private System.Windows.Forms.RadioButton rbKindAnyWord;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Supplies the item field definitions used to build the query, and the message handler
        /// used for save warnings.
        /// </summary>
        private DBCptLayers DBLayers;
        /// <summary>
        /// The filter component whose DBRow is read on load and overwritten on save, so the caller
        /// sees the changes in that same object.
        /// </summary>
        private FilterCpt Cpt;
        /// <summary>
        /// A null value means no folder is selected; Load then disables the folder scope, and
        /// SaveChanges never stores the folder flag.
        /// </summary>
        private ItemCpt CurrentCpt;
        /// <summary>
        /// When true, Load checks the folder scope whatever scope flags the row holds.
        /// </summary>
        private bool SearchInCurrentFolder;
        /// <summary>
        /// The item grid's current filter expression, which is prepended to the query only when the
        /// Item Grid scope is chosen.
        /// </summary>
        private string CurrentFilter;
        #endregion

        #region Destructors and constructors
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterFindForm));
			this.pnlFilter = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.gbKind = new System.Windows.Forms.GroupBox();
			this.rbKindAllWords = new System.Windows.Forms.RadioButton();
			this.rbKindExact = new System.Windows.Forms.RadioButton();
			this.rbKindAnyWord = new System.Windows.Forms.RadioButton();
			this.grpInclude = new System.Windows.Forms.GroupBox();
			this.chkBin = new System.Windows.Forms.CheckBox();
			this.chkArchives = new System.Windows.Forms.CheckBox();
			this.gbFields = new System.Windows.Forms.GroupBox();
			this.chkContent = new System.Windows.Forms.CheckBox();
			this.chkTag = new System.Windows.Forms.CheckBox();
			this.chkSummary = new System.Windows.Forms.CheckBox();
			this.gbSearch = new System.Windows.Forms.GroupBox();
			this.rbSearchFolder = new System.Windows.Forms.RadioButton();
			this.rbSearchAll = new System.Windows.Forms.RadioButton();
			this.rbSearchCurrent = new System.Windows.Forms.RadioButton();
			this.txtFindText = new System.Windows.Forms.TextBox();
			this.lblSearch = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnFind = new System.Windows.Forms.Button();
			this.cbmStatus = new Drabetro.Riverview.ComboBoxMenu();
			this.cbmType = new Drabetro.Riverview.ComboBoxMenu();
			this.lblFilters = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.hlpFind = new System.Windows.Forms.HelpProvider();
			this.pnlFilter.SuspendLayout();
			this.gbKind.SuspendLayout();
			this.grpInclude.SuspendLayout();
			this.gbFields.SuspendLayout();
			this.gbSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlFilter
			// 
			this.pnlFilter.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFilter.Controls.Add(this.btnHelp);
			this.pnlFilter.Controls.Add(this.gbKind);
			this.pnlFilter.Controls.Add(this.grpInclude);
			this.pnlFilter.Controls.Add(this.gbFields);
			this.pnlFilter.Controls.Add(this.gbSearch);
			this.pnlFilter.Controls.Add(this.txtFindText);
			this.pnlFilter.Controls.Add(this.lblSearch);
			this.pnlFilter.Controls.Add(this.btnCancel);
			this.pnlFilter.Controls.Add(this.btnFind);
			this.pnlFilter.Location = new System.Drawing.Point(0, 80);
			this.pnlFilter.Name = "pnlFilter";
			this.pnlFilter.Size = new System.Drawing.Size(376, 338);
			this.pnlFilter.TabIndex = 27;
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(280, 297);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 42;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// gbKind
			// 
			this.gbKind.Controls.Add(this.rbKindAllWords);
			this.gbKind.Controls.Add(this.rbKindExact);
			this.gbKind.Controls.Add(this.rbKindAnyWord);
			this.gbKind.Location = new System.Drawing.Point(16, 132);
			this.gbKind.Name = "gbKind";
			this.gbKind.Size = new System.Drawing.Size(161, 104);
			this.gbKind.TabIndex = 12;
			this.gbKind.TabStop = false;
			this.gbKind.Text = "Kind of match...";
			// 
			// rbKindAllWords
			// 
			this.rbKindAllWords.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbKindAllWords, "Field must contain all words");
			this.rbKindAllWords.Location = new System.Drawing.Point(29, 48);
			this.rbKindAllWords.Name = "rbKindAllWords";
			this.hlpFind.SetShowHelp(this.rbKindAllWords, true);
			this.rbKindAllWords.Size = new System.Drawing.Size(70, 17);
			this.rbKindAllWords.TabIndex = 2;
			this.rbKindAllWords.Text = "All Words";
			// 
			// rbKindExact
			// 
			this.rbKindExact.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbKindExact, "Field must contain exact phrase");
			this.rbKindExact.Location = new System.Drawing.Point(29, 24);
			this.rbKindExact.Name = "rbKindExact";
			this.hlpFind.SetShowHelp(this.rbKindExact, true);
			this.rbKindExact.Size = new System.Drawing.Size(88, 17);
			this.rbKindExact.TabIndex = 1;
			this.rbKindExact.Text = "Exact Phrase";
			// 
			// rbKindAnyWord
			// 
			this.rbKindAnyWord.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbKindAnyWord, "Field can contain any word");
			this.rbKindAnyWord.Location = new System.Drawing.Point(29, 72);
			this.rbKindAnyWord.Name = "rbKindAnyWord";
			this.hlpFind.SetShowHelp(this.rbKindAnyWord, true);
			this.rbKindAnyWord.Size = new System.Drawing.Size(72, 17);
			this.rbKindAnyWord.TabIndex = 3;
			this.rbKindAnyWord.Text = "Any Word";
			// 
			// grpInclude
			// 
			this.grpInclude.Controls.Add(this.chkBin);
			this.grpInclude.Controls.Add(this.chkArchives);
			this.grpInclude.Location = new System.Drawing.Point(199, 132);
			this.grpInclude.Name = "grpInclude";
			this.grpInclude.Size = new System.Drawing.Size(160, 58);
			this.grpInclude.TabIndex = 13;
			this.grpInclude.TabStop = false;
			this.grpInclude.Text = "Include...";
			// 
			// chkBin
			// 
			this.chkBin.AutoSize = true;
			this.hlpFind.SetHelpString(this.chkBin, "Include the Bin in the search.");
			this.chkBin.Location = new System.Drawing.Point(103, 29);
			this.chkBin.Name = "chkBin";
			this.hlpFind.SetShowHelp(this.chkBin, true);
			this.chkBin.Size = new System.Drawing.Size(41, 17);
			this.chkBin.TabIndex = 2;
			this.chkBin.Text = "Bin";
			this.chkBin.UseVisualStyleBackColor = true;
			// 
			// chkArchives
			// 
			this.chkArchives.AutoSize = true;
			this.hlpFind.SetHelpString(this.chkArchives, "Include the Archives in the search.");
			this.chkArchives.Location = new System.Drawing.Point(23, 29);
			this.chkArchives.Name = "chkArchives";
			this.hlpFind.SetShowHelp(this.chkArchives, true);
			this.chkArchives.Size = new System.Drawing.Size(67, 17);
			this.chkArchives.TabIndex = 1;
			this.chkArchives.Text = "Archives";
			this.chkArchives.UseVisualStyleBackColor = true;
			// 
			// gbFields
			// 
			this.gbFields.Controls.Add(this.chkContent);
			this.gbFields.Controls.Add(this.chkTag);
			this.gbFields.Controls.Add(this.chkSummary);
			this.gbFields.Location = new System.Drawing.Point(17, 14);
			this.gbFields.Name = "gbFields";
			this.gbFields.Size = new System.Drawing.Size(160, 104);
			this.gbFields.TabIndex = 10;
			this.gbFields.TabStop = false;
			this.gbFields.Text = "Search in fields...";
			// 
			// chkContent
			// 
			this.chkContent.AutoSize = true;
			this.hlpFind.SetHelpString(this.chkContent, "Search for the specified text in the Content field.");
			this.chkContent.Location = new System.Drawing.Point(24, 48);
			this.chkContent.Name = "chkContent";
			this.hlpFind.SetShowHelp(this.chkContent, true);
			this.chkContent.Size = new System.Drawing.Size(63, 17);
			this.chkContent.TabIndex = 2;
			this.chkContent.Text = "Content";
			this.chkContent.CheckedChanged += new System.EventHandler(this.chkContent_CheckedChanged);
			// 
			// chkTag
			// 
			this.chkTag.AutoSize = true;
			this.hlpFind.SetHelpString(this.chkTag, "Search for the specified text in the Tag field.");
			this.chkTag.Location = new System.Drawing.Point(24, 72);
			this.chkTag.Name = "chkTag";
			this.hlpFind.SetShowHelp(this.chkTag, true);
			this.chkTag.Size = new System.Drawing.Size(45, 17);
			this.chkTag.TabIndex = 3;
			this.chkTag.Text = "Tag";
			this.chkTag.CheckedChanged += new System.EventHandler(this.chkTag_CheckedChanged);
			// 
			// chkSummary
			// 
			this.chkSummary.AutoSize = true;
			this.hlpFind.SetHelpString(this.chkSummary, "Search for the specified text in the Summary field.");
			this.chkSummary.Location = new System.Drawing.Point(24, 24);
			this.chkSummary.Name = "chkSummary";
			this.hlpFind.SetShowHelp(this.chkSummary, true);
			this.chkSummary.Size = new System.Drawing.Size(69, 17);
			this.chkSummary.TabIndex = 1;
			this.chkSummary.Text = "Summary";
			this.chkSummary.CheckedChanged += new System.EventHandler(this.chkSummary_CheckedChanged);
			// 
			// gbSearch
			// 
			this.gbSearch.Controls.Add(this.rbSearchFolder);
			this.gbSearch.Controls.Add(this.rbSearchAll);
			this.gbSearch.Controls.Add(this.rbSearchCurrent);
			this.gbSearch.Location = new System.Drawing.Point(197, 14);
			this.gbSearch.Name = "gbSearch";
			this.gbSearch.Size = new System.Drawing.Size(160, 104);
			this.gbSearch.TabIndex = 11;
			this.gbSearch.TabStop = false;
			this.gbSearch.Text = "Search...";
			// 
			// rbSearchFolder
			// 
			this.rbSearchFolder.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbSearchFolder, "Search for the specified text in the items beneath the selected folder.");
			this.rbSearchFolder.Location = new System.Drawing.Point(24, 48);
			this.rbSearchFolder.Name = "rbSearchFolder";
			this.hlpFind.SetShowHelp(this.rbSearchFolder, true);
			this.rbSearchFolder.Size = new System.Drawing.Size(99, 17);
			this.rbSearchFolder.TabIndex = 2;
			this.rbSearchFolder.Text = "Selected Folder";
			// 
			// rbSearchAll
			// 
			this.rbSearchAll.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbSearchAll, "Search for the specified text in all the items.");
			this.rbSearchAll.Location = new System.Drawing.Point(24, 24);
			this.rbSearchAll.Name = "rbSearchAll";
			this.hlpFind.SetShowHelp(this.rbSearchAll, true);
			this.rbSearchAll.Size = new System.Drawing.Size(64, 17);
			this.rbSearchAll.TabIndex = 1;
			this.rbSearchAll.Text = "All Items";
			// 
			// rbSearchCurrent
			// 
			this.rbSearchCurrent.AutoSize = true;
			this.hlpFind.SetHelpString(this.rbSearchCurrent, "Search for the specified text in the items displayed in the Item Grid.");
			this.rbSearchCurrent.Location = new System.Drawing.Point(24, 72);
			this.rbSearchCurrent.Name = "rbSearchCurrent";
			this.hlpFind.SetShowHelp(this.rbSearchCurrent, true);
			this.rbSearchCurrent.Size = new System.Drawing.Size(67, 17);
			this.rbSearchCurrent.TabIndex = 3;
			this.rbSearchCurrent.Text = "Item Grid";
			// 
			// txtFindText
			// 
			this.hlpFind.SetHelpString(this.txtFindText, "Text to search for.");
			this.txtFindText.Location = new System.Drawing.Point(14, 268);
			this.txtFindText.Name = "txtFindText";
			this.hlpFind.SetShowHelp(this.txtFindText, true);
			this.txtFindText.Size = new System.Drawing.Size(343, 20);
			this.txtFindText.TabIndex = 21;
			this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.AutoSize = true;
			this.lblSearch.Location = new System.Drawing.Point(14, 248);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(141, 13);
			this.lblSearch.TabIndex = 20;
			this.lblSearch.Text = "Search for the following text:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpFind.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(199, 297);
			this.btnCancel.Name = "btnCancel";
			this.hlpFind.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 41;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnFind
			// 
			this.btnFind.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpFind.SetHelpString(this.btnFind, "Close the dialog box and find the items specified.");
			this.btnFind.Location = new System.Drawing.Point(118, 297);
			this.btnFind.Name = "btnFind";
			this.hlpFind.SetShowHelp(this.btnFind, true);
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 40;
			this.btnFind.Text = "Find";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// cbmStatus
			// 
			this.cbmStatus.CanCheck = false;
			this.cbmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmStatus.Location = new System.Drawing.Point(440, 196);
			this.cbmStatus.Name = "cbmStatus";
			this.cbmStatus.SelectedItem = null;
			this.cbmStatus.Size = new System.Drawing.Size(121, 21);
			this.cbmStatus.SpecialEnabled = false;
			this.cbmStatus.TabIndex = 15;
			// 
			// cbmType
			// 
			this.cbmType.CanCheck = false;
			this.cbmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmType.Location = new System.Drawing.Point(440, 132);
			this.cbmType.Name = "cbmType";
			this.cbmType.SelectedItem = null;
			this.cbmType.Size = new System.Drawing.Size(120, 21);
			this.cbmType.SpecialEnabled = false;
			this.cbmType.TabIndex = 12;
			// 
			// lblFilters
			// 
			this.lblFilters.AccessibleDescription = "";
			this.lblFilters.AccessibleName = "";
			this.lblFilters.AutoSize = true;
			this.lblFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblFilters.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFilters.Location = new System.Drawing.Point(80, 32);
			this.lblFilters.Name = "lblFilters";
			this.lblFilters.Size = new System.Drawing.Size(200, 13);
			this.lblFilters.TabIndex = 1;
			this.lblFilters.Text = "Find items using the criteria below";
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
			this.pbIcon.TabIndex = 30;
			this.pbIcon.TabStop = false;
			// 
			// FilterFindForm
			// 
			this.AcceptButton = this.btnFind;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(376, 414);
			this.Controls.Add(this.lblFilters);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlFilter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterFindForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Find Items";
			this.Load += new System.EventHandler(this.FilterFindForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterFindForm_KeyDown);
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			this.gbKind.ResumeLayout(false);
			this.gbKind.PerformLayout();
			this.grpInclude.ResumeLayout(false);
			this.grpInclude.PerformLayout();
			this.gbFields.ResumeLayout(false);
			this.gbFields.PerformLayout();
			this.gbSearch.ResumeLayout(false);
			this.gbSearch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Takes the filter component whose row is edited in place, the current grid filter used
        /// when searching visible items, and the current folder component, which may be null when
        /// no folder is selected.
        /// </summary>
        internal FilterFindForm(DBCptLayers dbLayers, FilterCpt cpt, string currentFilter, bool searchInCurrentFolder, ItemCpt currentCpt) : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Store the settings
            //
            DBLayers = dbLayers;
            // Nothing is checked here; a null cpt surfaces in Load as an exception, which its
            // catch turns into an error message and a closed dialog.
            Cpt = cpt;
            CurrentFilter = currentFilter;
            CurrentCpt = currentCpt;
            SearchInCurrentFolder = searchInCurrentFolder;
        }
        #endregion
        #region Events
        #region 100 Form events
        private void FilterFindForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                //
                // Set the icon
                //
                Icon = Product.AppIcon;

                //
                // Set the template for the values
                //
                SetTemplate(Cpt.DBRow.Template);

                //
                // Are we in a folder?
                //
                if (CurrentCpt == null)
                {
                    rbSearchFolder.Enabled = false;
                }

                // A caller request to search the current folder overrides the scope saved in the
                // filter row.
                if (SearchInCurrentFolder)
                {
                    rbSearchFolder.Checked = true;
                }
                else
                {
                    // Item grid scope is tested before folder scope, so it wins if both flags are
                    // set; SaveChanges never sets both, because it zeroes Flags first.
                    if (Cpt.DBRow.Flags_SearchCurrent)
                    {
                        rbSearchCurrent.Checked = true;
                    }
                    else if (Cpt.DBRow.Flags_SearchFolder)
                    {
                        // A saved folder scope falls back to the item grid when no folder is
                        // available, so a disabled radio button is never left checked.
                        if (rbSearchFolder.Enabled)
                        {
                            rbSearchFolder.Checked = true;
                        }
                        else
                        {
                            rbSearchCurrent.Checked = true;
                        }
                    }
                    else
                    {
                        // A row with neither scope flag means all items, which is also what
                        // SaveChanges stores for the All Items choice.
                        rbSearchAll.Checked = true;
                    }
                }

                //
                // Set the kind
                //
                if (Cpt.DBRow.Flags_SearchKindAll)
                {
                    rbKindAllWords.Checked = true;
                }
                else if (Cpt.DBRow.Flags_SearchKindAny)
                {
                    rbKindAnyWord.Checked = true;
                }
                else
                {
                    // Exact phrase is the default whenever neither kind flag is set, which matches
                    // SaveChanges setting no kind flag for it.
                    rbKindExact.Checked = true;
                }

                //
                // Include what
                //
                chkArchives.Checked = Cpt.DBRow.Flags_IncludeArchives;
                chkBin.Checked = Cpt.DBRow.Flags_IncludeBin;

                // Find stays disabled until there is text and at least one field is checked.
                SetFindEnable();
                // The form is shown before focusing, because a control cannot take focus while its
                // form is not yet visible.
                Show();
                txtFindText.Focus();
            }
            catch (Exception ex)
            {
                // Any failure while loading, such as a missing row or template, closes the dialog
                // instead of showing a half-filled form.
                MessageBox.Show("Could not load form: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return;
            }
        }
        #endregion
        /// <summary>
        /// Splits the stored template back into the search text and the three field checkboxes.
        /// </summary>
        private void SetTemplate(string template)
        {
            //
            // Set the template
            //
            txtFindText.Text = Query.ParseTemplate(template, out bool setSummary, out bool setContent, out bool setTag);
            // ParseTemplate returns the search text and reports through its out values which of
            // the three fields the template covers.
            chkSummary.Checked = setSummary;
            chkContent.Checked = setContent;
            chkTag.Checked = setTag;
        }
        /// <summary>
        /// Does the reverse of SetTemplate, packing the current text and the three checkbox states
        /// into the string stored in the row.
        /// </summary>
        private string GetTemplate()
        {
            //
            // Get the template
            //
            return Query.GetTemplate(txtFindText.Text, chkSummary.Checked, chkContent.Checked, chkTag.Checked);
        }
        /// <summary>
        /// Builds the query from the item field definitions, the current text, the three field
        /// checkboxes and the component itself.
        /// </summary>
        private string GetQuery(string template)
        {
            //
            // Get the query
            //
            return Query.GetQuery(DBLayers.Item.Field, txtFindText.Text, chkSummary.Checked, chkContent.Checked, chkTag.Checked, Cpt);
        }
        /// <summary>
        /// Rebuilds the filter row from the dialog and saves it. Returns false and leaves the
        /// dialog open if validation or saving fails.
        /// </summary>
        private bool SaveChanges()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The row enters edit mode before any field changes, so a failed save can be
                // undone on the row through ResetOperation.
                Cpt.DBRow.BeginEdit();
                // Clearing all flags first makes the saved flags reflect only the current choices,
                // so stale scope or kind bits never survive.
                Cpt.DBRow.Flags = 0;
                // Exact Phrase sets no kind flag, so after Flags is zeroed it is stored as the
                // absence of both kind flags.
                if (rbKindAllWords.Checked)
                {
                    Cpt.DBRow.Flags_SearchKindAll = true;
                }
                else if (rbKindAnyWord.Checked)
                {
                    Cpt.DBRow.Flags_SearchKindAny = true;
                }
                Cpt.DBRow.Flags_IncludeArchives = chkArchives.Checked;
                Cpt.DBRow.Flags_IncludeBin = chkBin.Checked;
                // Every save gives the row this fixed name, whatever name it had before.
                Cpt.DBRow.Name = "Items found";
                Cpt.DBRow.Template = GetTemplate();
                // The query is built from the fields just written, so the template must be set
                // before it.
                Cpt.DBRow.Query = GetQuery(Cpt.DBRow.Template);

                //
                // Set any other values
                //
                if (rbSearchCurrent.Checked)
                {
                    // Worked example: a current filter F and a built query Q give the stored query
                    // "F AND (Q)"; the parentheses keep any OR inside Q from escaping the grid
                    // filter.
                    Cpt.DBRow.Flags_SearchCurrent = true;

                    //
                    // Add the current filter
                    //
                    Cpt.DBRow.Query = CurrentFilter + " AND (" + Cpt.DBRow.Query + ")";
                }
                else if (rbSearchFolder.Checked)
                {
                    // With no current folder, the folder scope is not stored, so the filter falls
                    // back to searching all items.
                    if (CurrentCpt != null)
                    {
                        Cpt.DBRow.Flags_SearchFolder = true;
                    }
                }

                //
                // Try to save the database
                //
                try
                {
                    // Only row validation errors are caught here; any other exception from saving
                    // falls to the outer catch and is reported as a warning.
                    Cpt.Layer.ModifyComponentRow(Cpt);
                }
                catch (FilterCptRowException)
                {
                    // On a row validation error the row is shown, then restored and reset so it
                    // can be edited again.
                    Cpt.DBRow.ShowError();
                    Cpt.DBRow.MakeOK();
                    Cpt.DBRow.ResetOperation();
                    return false;
                }
                // A true result is what lets btnFind_Click close the dialog.
                return true;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                // The exception is passed to the handler together with the short message.
                DBLayers.MsgHandler.Warning("Unable to save changes at this time", "", ex);
                return false;
            }
            finally
            {
                // Restores the cursor on every path, including the early return after a validation
                // error.
                Cursor = Cursors.Default;
            }
        }
        #endregion

        private void btnFind_Click(object sender, System.EventArgs e)
        {
            if (SaveChanges())
            {
                // The button's DialogResult of OK is what the caller receives once the dialog
                // closes.
                Close();
            }
            else
            {
                // The Find button's DialogResult would otherwise close the dialog even though
                // saving failed.
                DialogResult = DialogResult.None;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // SaveChanges is never called on this path, so the row keeps what it had when the
            // dialog loaded; the button's DialogResult gives the caller Cancel.
            Close();
        }

        private void FilterFindForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void SetFindEnable()
        {
            // Find is enabled only with non-empty text and at least one field checked; for
            // example, text "abc" with only Tag checked enables it, and empty text disables it
            // whatever is checked. Text of only spaces still counts as non-empty.
            btnFind.Enabled = (chkSummary.Checked || chkContent.Checked || chkTag.Checked) && (txtFindText.Text != string.Empty);
        }

        /// <summary>
        /// Each of the four change handlers calls SetFindEnable again, so the Find button tracks
        /// every edit to the text or the field checkboxes.
        /// </summary>
        private void txtFindText_TextChanged(object sender, System.EventArgs e)
        {
            SetFindEnable();
        }

        private void chkSummary_CheckedChanged(object sender, System.EventArgs e)
        {
            SetFindEnable();
        }

        private void chkContent_CheckedChanged(object sender, System.EventArgs e)
        {
            SetFindEnable();
        }

        private void chkTag_CheckedChanged(object sender, System.EventArgs e)
        {
            SetFindEnable();
        }

        private void FilterFindForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			// KeyPreview is on, so these keys reach the form before the focused control.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				// Escape goes through the Cancel button's click, so it takes the same closing path
				// and result. Escape is matched on KeyCode, so it also fires with modifier keys
				// held.
				btnCancel.PerformClick();
			}
			else if (e.KeyData == System.Windows.Forms.Keys.F1)
			{
				// F1 is matched on KeyData, so it fires only when no modifier key is held.
				ShowHelp();
			}
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            ShowHelp();
        }
        private void ShowHelp()
        {
            // The Help button and F1 both open this same topic.
            Help.ShowTopic("WebHelp\\Using\\find_items.htm");
        }
    }
}
