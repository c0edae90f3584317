/*
 * A dialog that collects rows of summary and content text, typed into a grid or pasted from
 * clipboard text, and creates one item per row under a folder chosen in a tree combo box. The grid
 * is bound to ItemList, a list of ImportItem rows. ClearRows and AddRow change that list and then
 * refresh the grid's CurrencyManager so it shows the new rows. The Import button calls
 * ImportItems, which reads the selected folder and passes each row with a non-empty summary to
 * AddItem.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.App
{
	[DoNotObfuscate]
	internal class ImportItemsForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		#region Private Fields

		private System.Collections.ArrayList	ItemList;
		private DBCptLayers						DBLayers;

		/// <summary>
		/// Static, so it is shared by every instance of the form. The constructor sets it to the
		/// folder passed in, and ImportItems overwrites it with the folder picked in the combo box.
		/// </summary>
		internal static ItemCpt								ParentFolderCpt;

		#endregion

		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblDelimiter;
		private System.Windows.Forms.ComboBox cbDelimiter;
		private System.Windows.Forms.Button btnClipFormats;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnPaste;
		private System.Windows.Forms.DataGrid dgImport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.DataGridTableStyle dgImportTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn colSummary;
		private System.Windows.Forms.Label lblParent;
		private Drabetro.Riverview.ComboBoxTree cbtImportFolder;
		private System.Windows.Forms.HelpProvider hlpImportItems;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.DataGridTextBoxColumn colContent;

		internal ImportItemsForm(DBCptLayers dbLayers, ItemCpt parentCpt)
		{
			InitializeComponent();
			this.DBLayers = dbLayers;

			ParentFolderCpt = parentCpt;
			btnClipFormats.Visible = false;
			Cpts.Item.Control.PopulateComboBoxTree(cbtImportFolder, dbLayers.Item.Root, true);
			Cpts.Control.SelectComboBoxTreeCpt(cbtImportFolder, ParentFolderCpt);

			ItemList = new ArrayList();
			// A DataGrid table style applies to a data source whose mapping name matches. For an
			// ArrayList source that name is "ArrayList", so both column styles here bind to
			// ItemList.
			dgImportTableStyle.MappingName = "ArrayList";
			// Overrides the designer width of 75. SetColumnWidths then gives whatever width is
			// left to the Content column.
			colSummary.Width = 150;
			// Tab only moves between cells. Mono's cell boxes accept it as text: its character then reached the box
			// just left and marked it edited, and Mono's grid stored that box's old text into the next row it entered.
			colSummary.TextBox.AcceptsTab = colContent.TextBox.AcceptsTab = false;
			SetColumnWidths();
			dgImport.DataSource = this.ItemList;

			PopulateDelimiterComboBox();

			this.Icon = Product.AppIcon;
		}

		#region Private Methods

		private void ImportItemsForm_Load(object sender, System.EventArgs e)
		{
			Utils.UiHelper.ScaleMinimumSize(this);
			// Here the grid has its window: Mono's DataGrid moves no current cell before that.
			ClearRows();
		}

		private void dgImport_SizeChanged(object sender, System.EventArgs e)
		{
			SetColumnWidths();
		}

		/// <summary>
		/// Content width is the grid width minus the Summary column, the row header (only when
		/// shown), the vertical scrollbar and two 3D borders. For example, with a width of 592, no
		/// row header, a 17-pixel scrollbar and 2-pixel borders: 592 - 150 - 17 - 4 = 421. The
		/// result never drops below 150.
		/// </summary>
		private void SetColumnWidths()
		{
			int Summary = colSummary.Width;
			colContent.Width = dgImport.Width - Summary 
				- (dgImportTableStyle.RowHeadersVisible ? dgImport.RowHeaderWidth : 0) 
				- SystemInformation.VerticalScrollBarWidth - SystemInformation.Border3DSize.Width * 2;
			if (colContent.Width < 150)
				colContent.Width = 150;
		}

		private void ClearRows()
		{
			// The grid is unbound before the list is cleared and rebound afterwards, so it never
			// draws rows that no longer exist.
			dgImport.DataSource = null;
			ItemList.Clear();
			// One blank row is kept so the grid has a row to type into. ImportItems skips it
			// because its summary is empty.
			ItemList.Add(new ImportItem("", ""));
			dgImport.DataSource = ItemList;
			CurrencyManager cm = (CurrencyManager)dgImport.BindingContext[ItemList];
			cm.Refresh();
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			ClearRows();
		}

		/// <summary>
		/// AddRow inserts at the current row and then moves the cursor down one row. Stepping back
		/// puts the cursor on the new blank row. For example, with the cursor on row 2: insert at
		/// 2, the cursor moves to 3, then back to 2.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			AddRow("", "");
			if (dgImport.CurrentRowIndex > 0)
				dgImport.CurrentRowIndex--;
		}

		private void PopulateDelimiterComboBox()
		{
			cbDelimiter.Items.Add("Tab");
			cbDelimiter.Items.Add("Comma");
			cbDelimiter.Items.Add("Vertical Bar");
			cbDelimiter.SelectedIndex = 0;
		}

		/// <summary>
		/// The switch cases follow the order of the items added in PopulateDelimiterComboBox. With
		/// no selection, the delimiter is Tab.
		/// </summary>
		private string GetDelimiter()
		{
			string Delimiter = "\t";
			switch (cbDelimiter.SelectedIndex)
			{
				case 0: Delimiter = "\t"; break;
				case 1: Delimiter = ","; break;
				case 2: Delimiter = "|"; break;
			}
			return Delimiter;
		}

		private void PasteString(System.Windows.Forms.IDataObject dataObject)
		{
			StringReader stringReader = new StringReader((string)dataObject.GetData(DataFormats.Text));
			if (stringReader == null)
			{
				System.Windows.Forms.MessageBox.Show("Error in String data");
				return;
			}
			// Reads one line per pass until Peek reports nothing more to read.
			while (stringReader.Peek() > 0)
			{
				string Line = stringReader.ReadLine();
				Array Items = Line.Split(GetDelimiter().ToCharArray());
				int MaxItem = Items.GetUpperBound(0);
				// Only the first two fields are used. For example, "Buy milk\tat store\tx" gives
				// the summary "Buy milk" and the content "at store". A line without a delimiter
				// gives empty content.
				string Summary = Items.GetValue(0).ToString();
				string Content = (MaxItem > 0) ? Items.GetValue(1).ToString() : "";

				// Each line goes in just above the cursor, and the cursor then moves down, so
				// pasted lines keep their order. For example, starting on blank row 0: A goes to 0
				// and the cursor moves to 1; B goes to 1 and the cursor moves to 2.
				AddRow(Summary, Content);
			}

		}

		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null)
				return;

			DataFormats.Format Format = DataFormats.GetFormat(DataFormats.Text);

			// Only plain text is accepted. Passing false turns off conversion from other formats.
			if (dataObject.GetDataPresent(Format.Name, false))
				PasteString(dataObject);
			else
				System.Windows.Forms.MessageBox.Show("Clipboard data is not in a recognized format");
		}

		private void AddRow(string summary, string content)
		{
			// An index of -1 means the grid has no current row, so the new row is appended.
			if (dgImport.CurrentRowIndex == -1)
				ItemList.Add(new ImportItem(summary, content));
			else
			{
				ItemList.Insert(dgImport.CurrentRowIndex, new ImportItem(summary, content));
				// Mono's DataGrid moves its current cell only among the rows it has been told of.
				((CurrencyManager)dgImport.BindingContext[ItemList]).Refresh();
				// Moves the cursor back onto the row it was on before the insert shifted that row
				// down.
				dgImport.CurrentRowIndex++;
			}
			CurrencyManager cm = (CurrencyManager)dgImport.BindingContext[ItemList];
			cm.Refresh();
		}

		/// <summary>
		/// btnOK has DialogResult OK, so the form closes after this handler finishes the import.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ImportItems();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowTopic("WebHelp\\Using\\import_items.htm");
		}

		private void ImportItems()
		{
			ParentFolderCpt = (ItemCpt)Cpts.Control.GetSelectedComboBoxTreeCpt(cbtImportFolder);

			foreach (ImportItem ItemToAdd in ItemList)
			{
				if (ItemToAdd.Summary != string.Empty)
					AddItem(ParentFolderCpt, ItemToAdd);
			}
		}

		private void AddItem(ItemCpt parentCpt, ImportItem item)
		{
			// Each item is created with the default item type. Content and ContentText both
			// receive the same pasted text.
			ClipItem Clip = API.Item.CreateClip(DBLayers.Item, DBLayers.Attributes.ItemType.DefaultCpt, parentCpt);
			Clip.Summary = item.Summary;
			Clip.Content = item.Content;
			Clip.ContentText = item.Content;
			API.Item.Create(DBLayers.Item, parentCpt, Clip);
		}

		/// <summary>
		/// The button is hidden in the constructor. When run, this adds one row for each format
		/// name found on the clipboard.
		/// </summary>
		private void btnClipFormats_Click(object sender, System.EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null)
				return;
			string [] Formats = dataObject.GetFormats();
			foreach (string s in Formats)
			{
				AddRow("Clipboard", s);
			}
		}

		#endregion

		private void ImportItemsForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Close dialog with Escape Key
			if (e.KeyCode == Keys.Escape && DBLayers.LoginCpt.Settings.EscToCancel)
				btnCancel.PerformClick();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportItemsForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.cbtImportFolder = new Drabetro.Riverview.ComboBoxTree();
			this.lblDelimiter = new System.Windows.Forms.Label();
			this.cbDelimiter = new System.Windows.Forms.ComboBox();
			this.btnClipFormats = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.lblParent = new System.Windows.Forms.Label();
			this.btnPaste = new System.Windows.Forms.Button();
			this.dgImport = new System.Windows.Forms.DataGrid();
			this.dgImportTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.colSummary = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colContent = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.hlpImportItems = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgImport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.btnHelp);
			this.pnlMain.Controls.Add(this.cbtImportFolder);
			this.pnlMain.Controls.Add(this.lblDelimiter);
			this.pnlMain.Controls.Add(this.cbDelimiter);
			this.pnlMain.Controls.Add(this.btnClipFormats);
			this.pnlMain.Controls.Add(this.btnInsert);
			this.pnlMain.Controls.Add(this.btnClear);
			this.pnlMain.Controls.Add(this.lblParent);
			this.pnlMain.Controls.Add(this.btnPaste);
			this.pnlMain.Controls.Add(this.dgImport);
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnOK);
			this.pnlMain.Location = new System.Drawing.Point(0, 80);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(624, 400);
			this.pnlMain.TabIndex = 0;
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.hlpImportItems.SetHelpString(this.btnHelp, "Displays the help page for this dialog box.");
			this.btnHelp.Location = new System.Drawing.Point(528, 352);
			this.btnHelp.Name = "btnHelp";
			this.hlpImportItems.SetShowHelp(this.btnHelp, true);
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 32;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// cbtImportFolder
			// 
			this.cbtImportFolder.AllowCollapse = true;
			this.cbtImportFolder.AllowRootNodeCollapse = false;
			this.cbtImportFolder.DropDownHeight = 300;
			this.cbtImportFolder.DropDownWidth = 224;
			this.hlpImportItems.SetHelpString(this.cbtImportFolder, "Specifies the folder that will contain the imported rows.");
			this.cbtImportFolder.ImageList = null;
			this.cbtImportFolder.LeafSelectionOnly = false;
			this.cbtImportFolder.Location = new System.Drawing.Point(16, 32);
			this.cbtImportFolder.Name = "cbtImportFolder";
			this.cbtImportFolder.SelectedNode = null;
			this.hlpImportItems.SetShowHelp(this.cbtImportFolder, true);
			this.cbtImportFolder.Size = new System.Drawing.Size(224, 21);
			this.cbtImportFolder.TabIndex = 11;
			// 
			// lblDelimiter
			// 
			this.lblDelimiter.AutoSize = true;
			this.lblDelimiter.Location = new System.Drawing.Point(280, 15);
			this.lblDelimiter.Name = "lblDelimiter";
			this.lblDelimiter.Size = new System.Drawing.Size(85, 13);
			this.lblDelimiter.TabIndex = 12;
			this.lblDelimiter.Text = "Column Delimiter";
			// 
			// cbDelimiter
			// 
			this.cbDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.hlpImportItems.SetHelpKeyword(this.cbDelimiter, "");
			this.hlpImportItems.SetHelpString(this.cbDelimiter, "The field delimiter character used when pasting rows from the clipboard.");
			this.cbDelimiter.Location = new System.Drawing.Point(280, 32);
			this.cbDelimiter.Name = "cbDelimiter";
			this.hlpImportItems.SetShowHelp(this.cbDelimiter, true);
			this.cbDelimiter.Size = new System.Drawing.Size(88, 21);
			this.cbDelimiter.TabIndex = 13;
			// 
			// btnClipFormats
			// 
			this.hlpImportItems.SetHelpString(this.btnClipFormats, "The list of available clipboard formats.");
			this.btnClipFormats.Location = new System.Drawing.Point(440, 64);
			this.btnClipFormats.Name = "btnClipFormats";
			this.hlpImportItems.SetShowHelp(this.btnClipFormats, true);
			this.btnClipFormats.Size = new System.Drawing.Size(104, 23);
			this.btnClipFormats.TabIndex = 17;
			this.btnClipFormats.Text = "Clipboard formats";
			this.btnClipFormats.Click += new System.EventHandler(this.btnClipFormats_Click);
			// 
			// btnInsert
			// 
			this.hlpImportItems.SetHelpString(this.btnInsert, "Insert a new row at the the current list location.");
			this.btnInsert.Location = new System.Drawing.Point(96, 64);
			this.btnInsert.Name = "btnInsert";
			this.hlpImportItems.SetShowHelp(this.btnInsert, true);
			this.btnInsert.Size = new System.Drawing.Size(96, 23);
			this.btnInsert.TabIndex = 15;
			this.btnInsert.Text = "Insert new row";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnClear
			// 
			this.hlpImportItems.SetHelpString(this.btnClear, "Clear all rows.");
			this.btnClear.Location = new System.Drawing.Point(16, 64);
			this.btnClear.Name = "btnClear";
			this.hlpImportItems.SetShowHelp(this.btnClear, true);
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 14;
			this.btnClear.Text = "Clear rows";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// lblParent
			// 
			this.lblParent.AutoSize = true;
			this.lblParent.Location = new System.Drawing.Point(16, 15);
			this.lblParent.Name = "lblParent";
			this.lblParent.Size = new System.Drawing.Size(70, 13);
			this.lblParent.TabIndex = 10;
			this.lblParent.Text = "Parent Folder";
			// 
			// btnPaste
			// 
			this.hlpImportItems.SetHelpString(this.btnPaste, "Paste rows from the clipboard.");
			this.btnPaste.Location = new System.Drawing.Point(280, 64);
			this.btnPaste.Name = "btnPaste";
			this.hlpImportItems.SetShowHelp(this.btnPaste, true);
			this.btnPaste.Size = new System.Drawing.Size(152, 23);
			this.btnPaste.TabIndex = 16;
			this.btnPaste.Text = "Paste rows from clipboard";
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// dgImport
			// 
			this.dgImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgImport.CaptionText = "Rows To Import";
			this.dgImport.DataMember = "";
			this.dgImport.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.hlpImportItems.SetHelpString(this.dgImport, "List of rows to import.");
			this.dgImport.Location = new System.Drawing.Point(16, 96);
			this.dgImport.Name = "dgImport";
			this.hlpImportItems.SetShowHelp(this.dgImport, true);
			this.dgImport.Size = new System.Drawing.Size(592, 247);
			this.dgImport.TabIndex = 20;
			this.dgImport.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								 this.dgImportTableStyle});
			this.dgImport.SizeChanged += new System.EventHandler(this.dgImport_SizeChanged);
			// 
			// dgImportTableStyle
			// 
			this.dgImportTableStyle.DataGrid = this.dgImport;
			this.dgImportTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												 this.colSummary,
																												 this.colContent});
			this.dgImportTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// colSummary
			// 
			this.colSummary.Format = "";
			this.colSummary.FormatInfo = null;
			this.colSummary.HeaderText = "Summary";
			this.colSummary.MappingName = "Summary";
			this.colSummary.Width = 75;
			// 
			// colContent
			// 
			this.colContent.Format = "";
			this.colContent.FormatInfo = null;
			this.colContent.HeaderText = "Content";
			this.colContent.MappingName = "Content";
			this.colContent.Width = 75;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpImportItems.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(448, 352);
			this.btnCancel.Name = "btnCancel";
			this.hlpImportItems.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 31;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpImportItems.SetHelpString(this.btnOK, "Close the dialog box and import the list of rows.");
			this.btnOK.Location = new System.Drawing.Point(368, 352);
			this.btnOK.Name = "btnOK";
			this.hlpImportItems.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 30;
			this.btnOK.Text = "Import";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblDesc
			// 
			this.lblDesc.AccessibleDescription = "";
			this.lblDesc.AccessibleName = "";
			this.lblDesc.AutoSize = true;
			this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDesc.Location = new System.Drawing.Point(80, 32);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(208, 13);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "Import new items from the clipboard";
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
			// ImportItemsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(624, 470);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlMain);
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(460, 330);
			this.Name = "ImportItemsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Items";
			this.Load += new System.EventHandler(this.ImportItemsForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportItemsForm_KeyDown);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgImport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// One grid row. The column MappingNames bind to the public Summary and Content properties
		/// by name, so renaming either property breaks that binding.
		/// </summary>
		internal class ImportItem
		{
			internal ImportItem(string summary, string content)
			{
				m_szSummary = summary;
				m_szContent = content;
			}

			#region Private Fields

			private string	m_szSummary;
			private string	m_szContent;

			#endregion

			#region Public Properties

			public string Summary
			{
				get { return m_szSummary; }
				set { m_szSummary = value; }
			}
			
			public string Content
			{
				get { return m_szContent; }
				set { m_szContent = value; }
			}
			#endregion

		}
	}
}
