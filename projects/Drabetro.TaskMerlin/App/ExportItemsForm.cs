/*
 * Exports the items under a chosen folder as delimited text, either to the clipboard or to a file
 * the user picks. The constructor fills the folder tree and selects the starting folder, then Load
 * fills the two delimiter lists in the order GetDelimiter relies on. Both export buttons call
 * GetData. It builds the field list from either the qualifying item fields or the grid's current
 * columns, sets up an ItemClipboard with the chosen delimiters, quoting and header options, and
 * fills it from the folder selected in the tree. Errors in either export path are caught and shown
 * in a message box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Utils;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
    /// <summary>
    /// Export items to the clipboard or a file
    /// </summary>
    [DoNotObfuscate]
    internal class ExportItemsForm : KryptonForm
    {
        ArrayList DocList;
        DBCptLayers DBLayers;
        /// <summary>
        /// Static, so every instance shares one value, and each new form overwrites it with its own
        /// parent folder.
        /// </summary>
        internal static ItemCpt ParentFolderCpt;
        /// <summary>
        /// Table style of the item grid. Its column styles decide the export columns when Item Grid
        /// columns is selected, and they are read only when an export runs.
        /// </summary>
        System.Windows.Forms.DataGridTableStyle TableStyle;
        System.ComponentModel.Container components;
        System.Windows.Forms.Panel pnlMain;
        System.Windows.Forms.Button btnCopy;
        System.Windows.Forms.Button btnClose;
        System.Windows.Forms.PictureBox pbIcon;
        System.Windows.Forms.Label lblParent;
        Drabetro.Riverview.ComboBoxTree cbtFolder;
        System.Windows.Forms.Label lblDesc;
        System.Windows.Forms.HelpProvider hlpMain;
        System.Windows.Forms.Label lblColumnDelimiter;
        System.Windows.Forms.ComboBox cbColumnDelimiter;
        System.Windows.Forms.Label lblRowDelimiter;
        System.Windows.Forms.ComboBox cbRowDelimiter;
        System.Windows.Forms.GroupBox grpColumns;
        System.Windows.Forms.RadioButton rbAllColumns;
        System.Windows.Forms.RadioButton rbItemGridColumns;
        System.Windows.Forms.CheckBox chkQuote;
        System.Windows.Forms.Button btnSaveFile;
        System.Windows.Forms.SaveFileDialog dlgSaveFile;
        System.Windows.Forms.CheckBox chkHeader;
        System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// dbLayers must not be null, because the tree is filled from DBLayers.Item.Root during
        /// construction. The form's controls exist here only because InitializeComponent runs
        /// first.
        /// </summary>
        internal ExportItemsForm(DBCptLayers dbLayers, ItemCpt parentCpt, System.Windows.Forms.DataGridTableStyle tableStyle)
        {
            InitializeComponent();
            DBLayers = dbLayers;
            ParentFolderCpt = parentCpt;
            TableStyle = tableStyle;
            // The tree must be filled from the root before the parent folder can be selected in
            // it.
            Drabetro.TaskMerlin.Cpts.Item.Control.PopulateComboBoxTree(cbtFolder, DBLayers.Item.Root, true);
            Drabetro.TaskMerlin.Cpts.Control.SelectComboBoxTreeCpt(cbtFolder, ParentFolderCpt);
            DocList = new ArrayList();
            this.Icon = Product.AppIcon;
        }

        /// <summary>
        /// Load runs after the constructor, so the folder tree is already filled and selected when
        /// the delimiter lists are built.
        /// </summary>
        private void ExportItemsForm_Load(object sender, System.EventArgs e)
        {
            UiHelper.ScaleMinimumSize(this);
            // The combo boxes are filled on Load rather than in the constructor. GetDelimiter
            // depends on the item order set here.
            PopulateDelimiterComboBox(cbColumnDelimiter, true);
            PopulateDelimiterComboBox(cbRowDelimiter, false);
            // A header row is on by default each time the dialog opens.
            chkHeader.Checked = true;
        }

        /// <summary>
        /// Items.Add appends, so this expects an empty combo box. A second call on the same box
        /// would add a duplicate set of entries and shift nothing in GetDelimiter's index mapping.
        /// </summary>
        private void PopulateDelimiterComboBox(ComboBox cbDelimiter, bool column)
        {
            // The first entry differs by kind and maps to "\t" or "\r\n" in GetDelimiter. The next
            // two entries map to "," and "|".
            cbDelimiter.Items.Add(column ? "Tab" : "CR/LF");
            cbDelimiter.Items.Add("Comma");
            cbDelimiter.Items.Add("Vertical Bar");
            // Index 0 is the default, so an untouched dialog exports with tabs between columns and
            // CR/LF between rows.
            cbDelimiter.SelectedIndex = 0;
        }

        /// <summary>
        /// Get the delimiter for the given combo box and type (true for column, false for row)
        /// </summary>
        private string GetDelimiter(ComboBox cbDelimiter, bool column)
        {
            string delimiter = column ? "\t" : "\r\n";
            // The indexes here must match the order PopulateDelimiterComboBox adds items. Index 0,
            // or -1 when nothing is selected, keeps the default of tab for columns or CR/LF for
            // rows.
            switch (cbDelimiter.SelectedIndex)
            {
                // Example: choosing Comma in the row list sets SelectedIndex to 1, so rows are
                // separated by "," instead of a line break.
                case 1:
                    delimiter = ",";
                    break;
                case 2:
                    delimiter = "|";
                    break;
            }
            return delimiter;
        }

        /// <summary>
        /// Get the clipboard
        /// </summary>
        /// <param name="textOnly">Indicates whether just the text should be returned</param>
        private ItemClipboard GetData( bool textOnly )
        {
            CptList fieldCpts = null;
            if ( rbAllColumns.Checked )
            {
                fieldCpts = new CptList();
                // Fields are taken in the stored order of the field root's children, so the export
                // columns follow that order.
                foreach ( ItemFieldCpt fieldCpt in DBLayers.Item.Field.Root.ChildList )
                {
                    // The first item is always the SelfFieldCpt, and the order of the fields in the child array corresponds to the native
                    // order in the Item table, so we'll break out as soon as we encounter anything else
                    if ( fieldCpt != fieldCpt.SelfFieldCpt )
                        break;
                    // Fields are kept only if they are both filterable and viewable. If none
                    // qualify, the list is empty but an ItemClipboard is still built.
                    TMItemFieldSettings fieldSettings = fieldCpt.DBRow.Data.TMField;
                    if ( fieldSettings.CanFilter && fieldSettings.CanView )
                        fieldCpts.Add( fieldCpt );
                }
            }
            else
            {
                fieldCpts = new CptList();
                // The grid's column order becomes the export column order. Each column style is
                // cast to ItemGridColumn, so any other style type throws. That exception is caught
                // and shown by the button handlers.
                foreach ( ItemGridColumn column in TableStyle.GridColumnStyles )
                {
                    fieldCpts.Add( column.FieldCpt );
                }
            }
            // Every option is set before the folder is read and before SetText or Copy is called.
            ItemClipboard itemClipboard = new ItemClipboard( DBLayers.Item, fieldCpts );
            itemClipboard.ColumnDelimiter = GetDelimiter( cbColumnDelimiter, true );
            itemClipboard.RowDelimiter = GetDelimiter( cbRowDelimiter, false );
            itemClipboard.QuoteColumns = chkQuote.Checked;
            itemClipboard.IncludeHeader = chkHeader.Checked;
            // The folder comes from the tree as the user left it, not from ParentFolderCpt.
            // ParentFolderCpt only sets the initial selection.
            ItemCpt cpt = (ItemCpt)Drabetro.TaskMerlin.Cpts.Control.GetSelectedComboBoxTreeCpt( cbtFolder );
            // Save passes true and then writes TextData. Copy passes false so the data is placed
            // on the clipboard.
            if ( textOnly )
                itemClipboard.SetText( cpt );
            else
                itemClipboard.Copy( cpt );
            // Returned so the caller can read Count for its message and, when saving, TextData.
            return itemClipboard;
        }

        /// <summary>
        /// Copy the selected items to the clipboard
        /// </summary>
        private void btnCopy_Click( object sender, EventArgs e )
        {
            // Any failure while gathering or copying is reported in a message box, so the
            // exception never leaves the click handler.
            try
            {
                // The count in the message is read from the clipboard object after GetData has
                // filled it.
                ItemClipboard clipboard = GetData( false );
                MessageBox.Show( "Copied " + clipboard.Count + " item" + Drabetro.TaskMerlin.Utils.String.Plural( clipboard.Count ) + " to the clipboard",
                    "Export Items", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            catch ( Exception ex )
            {
                // Only the exception's message is shown. The dialog stays open, so the user can
                // change the folder or options and try again.
                MessageBox.Show( "Unable to copy items: " + ex.Message,
                    "Export Items", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

       /// <summary>
        /// Save the selected items to a file
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            try
            {
                // FilterIndex is one-based, so 1 selects the Text files entry.
                dlgSaveFile.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                dlgSaveFile.FilterIndex = 1;
                // With RestoreDirectory set, the dialog puts the process's current directory back
                // after it closes.
                dlgSaveFile.RestoreDirectory = true;
                // The method returns before GetData when the user cancels, so no items are
                // gathered.
                DialogResult result = dlgSaveFile.ShowDialog();
                if ( result != DialogResult.OK )
                    return;
                
                ItemClipboard clipboard = GetData( true );
                // StreamWriter with only a path overwrites any existing file and writes UTF-8.
                System.IO.StreamWriter SaveFile = new System.IO.StreamWriter( dlgSaveFile.FileName );
                // TextData is written as one string, and no extra line break is added after it.
                SaveFile.Write( clipboard.TextData );
                SaveFile.Close();

                MessageBox.Show( "Saved " + clipboard.Count + " item" + Drabetro.TaskMerlin.Utils.String.Plural( clipboard.Count ) + " to file",
                    "Export Items", MessageBoxButtons.OK, MessageBoxIcon.Information );
             }
            catch ( Exception ex )
            {
                MessageBox.Show( "Unable to save items: " + ex.Message,
                    "Export Items", MessageBoxButtons.OK, MessageBoxIcon.Error );
           }
        }

        /// <summary>
        /// Display the help for this form
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowTopic( "WebHelp\\Using\\export_items.htm" );
        }

        /// <summary>
        /// Intercept the Esc key as a cancel even if nothing has focus
        /// </summary>
        private void ExportItemsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees Esc before the focused control does. Esc closes
            // the dialog only when the login's EscToCancel setting is on.
            if ( e.KeyCode == Keys.Escape && DBLayers.LoginCpt.Settings.EscToCancel )
                btnClose.PerformClick();
        }

        protected override void Dispose( bool disposing )
        {
            // Only designer components in the container are disposed here. Controls are disposed
            // by the base class.
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds and lays out the controls and wires the click, Load and KeyDown handlers. It must
        /// run before the constructor touches cbtFolder. Item Grid columns starts checked. Both
        /// delimiter lists are drop-down-only, so SelectedIndex is always -1 or an added entry.
        /// btnClose returns Cancel and is also the AcceptButton, so Enter closes the dialog unless
        /// another button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ExportItemsForm ) );
            this.pnlMain = new System.Windows.Forms.Panel();
            this.chkHeader = new System.Windows.Forms.CheckBox();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.chkQuote = new System.Windows.Forms.CheckBox();
            this.grpColumns = new System.Windows.Forms.GroupBox();
            this.rbAllColumns = new System.Windows.Forms.RadioButton();
            this.rbItemGridColumns = new System.Windows.Forms.RadioButton();
            this.lblRowDelimiter = new System.Windows.Forms.Label();
            this.cbRowDelimiter = new System.Windows.Forms.ComboBox();
            this.lblColumnDelimiter = new System.Windows.Forms.Label();
            this.cbColumnDelimiter = new System.Windows.Forms.ComboBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cbtFolder = new Drabetro.Riverview.ComboBoxTree();
            this.lblParent = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDesc = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.hlpMain = new System.Windows.Forms.HelpProvider();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.pnlMain.SuspendLayout();
            this.grpColumns.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add( this.chkHeader );
            this.pnlMain.Controls.Add( this.btnSaveFile );
            this.pnlMain.Controls.Add( this.chkQuote );
            this.pnlMain.Controls.Add( this.grpColumns );
            this.pnlMain.Controls.Add( this.lblRowDelimiter );
            this.pnlMain.Controls.Add( this.cbRowDelimiter );
            this.pnlMain.Controls.Add( this.lblColumnDelimiter );
            this.pnlMain.Controls.Add( this.cbColumnDelimiter );
            this.pnlMain.Controls.Add( this.btnHelp );
            this.pnlMain.Controls.Add( this.cbtFolder );
            this.pnlMain.Controls.Add( this.lblParent );
            this.pnlMain.Controls.Add( this.btnCopy );
            this.pnlMain.Controls.Add( this.btnClose );
            this.pnlMain.Location = new System.Drawing.Point( 0, 80 );
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size( 450, 230 );
            this.pnlMain.TabIndex = 0;
            // 
            // chkHeader
            // 
            this.chkHeader.AutoSize = true;
            this.hlpMain.SetHelpString( this.chkHeader, "Indicates whether a header row will be included." );
            this.chkHeader.Location = new System.Drawing.Point( 248, 92 );
            this.chkHeader.Name = "chkHeader";
            this.hlpMain.SetShowHelp( this.chkHeader, true );
            this.chkHeader.Size = new System.Drawing.Size( 97, 17 );
            this.chkHeader.TabIndex = 22;
            this.chkHeader.Text = "Include header";
            this.chkHeader.UseVisualStyleBackColor = true;
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.hlpMain.SetHelpString( this.btnSaveFile, "Save items to file." );
            this.btnSaveFile.Location = new System.Drawing.Point( 19, 193 );
            this.btnSaveFile.Name = "btnSaveFile";
            this.hlpMain.SetShowHelp( this.btnSaveFile, true );
            this.btnSaveFile.Size = new System.Drawing.Size( 212, 23 );
            this.btnSaveFile.TabIndex = 31;
            this.btnSaveFile.Text = "Save items to file";
            this.btnSaveFile.Click += new System.EventHandler( this.btnSaveFile_Click );
            // 
            // chkQuote
            // 
            this.chkQuote.AutoSize = true;
            this.hlpMain.SetHelpString( this.chkQuote, "Indicates whether quotation marks will be added to each field." );
            this.chkQuote.Location = new System.Drawing.Point( 248, 69 );
            this.chkQuote.Name = "chkQuote";
            this.hlpMain.SetShowHelp( this.chkQuote, true );
            this.chkQuote.Size = new System.Drawing.Size( 97, 17 );
            this.chkQuote.TabIndex = 21;
            this.chkQuote.Text = "Quote columns";
            this.chkQuote.UseVisualStyleBackColor = true;
            // 
            // grpColumns
            // 
            this.grpColumns.Controls.Add( this.rbAllColumns );
            this.grpColumns.Controls.Add( this.rbItemGridColumns );
            this.grpColumns.Location = new System.Drawing.Point( 16, 69 );
            this.grpColumns.Name = "grpColumns";
            this.grpColumns.Size = new System.Drawing.Size( 149, 86 );
            this.grpColumns.TabIndex = 20;
            this.grpColumns.TabStop = false;
            this.grpColumns.Text = "Copy ...";
            // 
            // rbAllColumns
            // 
            this.rbAllColumns.AutoSize = true;
            this.hlpMain.SetHelpKeyword( this.rbAllColumns, "" );
            this.hlpMain.SetHelpString( this.rbAllColumns, "Indicates whether all item columns will be copied." );
            this.rbAllColumns.Location = new System.Drawing.Point( 21, 53 );
            this.rbAllColumns.Name = "rbAllColumns";
            this.hlpMain.SetShowHelp( this.rbAllColumns, true );
            this.rbAllColumns.Size = new System.Drawing.Size( 78, 17 );
            this.rbAllColumns.TabIndex = 1;
            this.rbAllColumns.TabStop = true;
            this.rbAllColumns.Text = "All columns";
            this.rbAllColumns.UseVisualStyleBackColor = true;
            // 
            // rbItemGridColumns
            // 
            this.rbItemGridColumns.AutoSize = true;
            this.rbItemGridColumns.Checked = true;
            this.hlpMain.SetHelpKeyword( this.rbItemGridColumns, "" );
            this.hlpMain.SetHelpString( this.rbItemGridColumns, "Indicates whether just the Item Grid item columns will be copied." );
            this.rbItemGridColumns.Location = new System.Drawing.Point( 21, 30 );
            this.rbItemGridColumns.Name = "rbItemGridColumns";
            this.hlpMain.SetShowHelp( this.rbItemGridColumns, true );
            this.rbItemGridColumns.Size = new System.Drawing.Size( 109, 17 );
            this.rbItemGridColumns.TabIndex = 0;
            this.rbItemGridColumns.TabStop = true;
            this.rbItemGridColumns.Text = "Item Grid columns";
            this.rbItemGridColumns.UseVisualStyleBackColor = true;
            // 
            // lblRowDelimiter
            // 
            this.lblRowDelimiter.AutoSize = true;
            this.lblRowDelimiter.Location = new System.Drawing.Point( 346, 15 );
            this.lblRowDelimiter.Name = "lblRowDelimiter";
            this.lblRowDelimiter.Size = new System.Drawing.Size( 72, 13 );
            this.lblRowDelimiter.TabIndex = 14;
            this.lblRowDelimiter.Text = "Row Delimiter";
            // 
            // cbRowDelimiter
            // 
            this.cbRowDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpMain.SetHelpKeyword( this.cbRowDelimiter, "" );
            this.hlpMain.SetHelpString( this.cbRowDelimiter, "The symbol used to separate rows." );
            this.cbRowDelimiter.Location = new System.Drawing.Point( 346, 32 );
            this.cbRowDelimiter.Name = "cbRowDelimiter";
            this.hlpMain.SetShowHelp( this.cbRowDelimiter, true );
            this.cbRowDelimiter.Size = new System.Drawing.Size( 88, 21 );
            this.cbRowDelimiter.TabIndex = 15;
            // 
            // lblColumnDelimiter
            // 
            this.lblColumnDelimiter.AutoSize = true;
            this.lblColumnDelimiter.Location = new System.Drawing.Point( 248, 15 );
            this.lblColumnDelimiter.Name = "lblColumnDelimiter";
            this.lblColumnDelimiter.Size = new System.Drawing.Size( 85, 13 );
            this.lblColumnDelimiter.TabIndex = 12;
            this.lblColumnDelimiter.Text = "Column Delimiter";
            // 
            // cbColumnDelimiter
            // 
            this.cbColumnDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpMain.SetHelpKeyword( this.cbColumnDelimiter, "" );
            this.hlpMain.SetHelpString( this.cbColumnDelimiter, "The symbol used to separate columns." );
            this.cbColumnDelimiter.Location = new System.Drawing.Point( 248, 32 );
            this.cbColumnDelimiter.Name = "cbColumnDelimiter";
            this.hlpMain.SetShowHelp( this.cbColumnDelimiter, true );
            this.cbColumnDelimiter.Size = new System.Drawing.Size( 88, 21 );
            this.cbColumnDelimiter.TabIndex = 13;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.hlpMain.SetHelpString( this.btnHelp, "Displays the help page for this dialog box." );
            this.btnHelp.Location = new System.Drawing.Point( 365, 194 );
            this.btnHelp.Name = "btnHelp";
            this.hlpMain.SetShowHelp( this.btnHelp, true );
            this.btnHelp.Size = new System.Drawing.Size( 75, 23 );
            this.btnHelp.TabIndex = 41;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler( this.btnHelp_Click );
            // 
            // cbtFolder
            // 
            this.cbtFolder.AllowCollapse = true;
            this.cbtFolder.AllowRootNodeCollapse = false;
            this.cbtFolder.DropDownHeight = 300;
            this.cbtFolder.DropDownWidth = 224;
            this.hlpMain.SetHelpString( this.cbtFolder, "Specifies the folder to copy items from." );
            this.cbtFolder.ImageList = null;
            this.cbtFolder.LeafSelectionOnly = false;
            this.cbtFolder.Location = new System.Drawing.Point( 16, 32 );
            this.cbtFolder.Name = "cbtFolder";
            this.cbtFolder.SelectedNode = null;
            this.hlpMain.SetShowHelp( this.cbtFolder, true );
            this.cbtFolder.Size = new System.Drawing.Size( 224, 21 );
            this.cbtFolder.TabIndex = 11;
            // 
            // lblParent
            // 
            this.lblParent.AutoSize = true;
            this.lblParent.Location = new System.Drawing.Point( 16, 15 );
            this.lblParent.Name = "lblParent";
            this.lblParent.Size = new System.Drawing.Size( 70, 13 );
            this.lblParent.TabIndex = 10;
            this.lblParent.Text = "Parent Folder";
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.hlpMain.SetHelpString( this.btnCopy, "Copy items to the clipboard." );
            this.btnCopy.Location = new System.Drawing.Point( 19, 164 );
            this.btnCopy.Name = "btnCopy";
            this.hlpMain.SetShowHelp( this.btnCopy, true );
            this.btnCopy.Size = new System.Drawing.Size( 212, 23 );
            this.btnCopy.TabIndex = 30;
            this.btnCopy.Text = "Copy items to the clipboard";
            this.btnCopy.Click += new System.EventHandler( this.btnCopy_Click );
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hlpMain.SetHelpString( this.btnClose, "Close the dialog box and cancel any changes you have made." );
            this.btnClose.Location = new System.Drawing.Point( 285, 194 );
            this.btnClose.Name = "btnClose";
            this.hlpMain.SetShowHelp( this.btnClose, true );
            this.btnClose.Size = new System.Drawing.Size( 75, 23 );
            this.btnClose.TabIndex = 40;
            this.btnClose.Text = "Close";
            // 
            // lblDesc
            // 
            this.lblDesc.AccessibleDescription = "";
            this.lblDesc.AccessibleName = "";
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold );
            this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDesc.Location = new System.Drawing.Point( 80, 32 );
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size( 241, 13 );
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "Export items to the clipboard or a text file";
            // 
            // pbIcon
            // 
            this.pbIcon.AccessibleDescription = "";
            this.pbIcon.AccessibleName = "";
            this.pbIcon.Image = ( (System.Drawing.Image)( resources.GetObject( "pbIcon.Image" ) ) );
            this.pbIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbIcon.Location = new System.Drawing.Point( 16, 16 );
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size( 48, 48 );
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 32;
            this.pbIcon.TabStop = false;
            // 
            // ExportItemsForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 450, 308 );
            this.Controls.Add( this.lblDesc );
            this.Controls.Add( this.pbIcon );
            this.Controls.Add( this.pnlMain );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportItemsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Items";
            this.Load += new System.EventHandler( this.ExportItemsForm_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ExportItemsForm_KeyDown );
            this.pnlMain.ResumeLayout( false );
            this.pnlMain.PerformLayout();
            this.grpColumns.ResumeLayout( false );
            this.grpColumns.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
