/*
 * Lets the user choose which groups of settings (columns, custom type views, options) to take from
 * a settings file, and writes the non-empty values from that file onto the login actor component.
 * Toggling any check box enables the Import button. Clicking it checks that at least one box is
 * ticked, then DoImport asks for a file, reads it through XmlSettings, unbinds the grid, writes
 * the chosen values and rebinds. If any step fails, DialogResult is reset to None so the dialog
 * stays open; otherwise the button's OK result closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Dialog for importing user settings from a settings file.
	/// </summary>
	[DoNotObfuscate]
	internal class ImportSettingsForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// Supplies the database, the login component and grid binding, used both by the import and
		/// by the Escape-key check.
		/// </summary>
		private DBCptLayers DBLayers;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.CheckBox chkColumns;
		private System.Windows.Forms.CheckBox chkTypes;
		private System.Windows.Forms.OpenFileDialog OpenFileImport;
		private System.Windows.Forms.CheckBox chkOptions;
		private System.Windows.Forms.HelpProvider hlpImportSettings;
		private System.Windows.Forms.Label lblImportDesc;
		private System.Windows.Forms.PictureBox pbIcon;

		internal ImportSettingsForm(DBCptLayers dbLayers)
		{
			InitializeComponent();
			
			this.DBLayers = dbLayers;

			this.chkColumns.CheckedChanged += new System.EventHandler(this.EnableUpdate);
			this.chkTypes.CheckedChanged += new System.EventHandler(this.EnableUpdate);
			this.chkOptions.CheckedChanged += new System.EventHandler(this.EnableUpdate);
			
			// The button starts disabled, so nothing can be imported until a box has been toggled.
			this.EnableUpdate(false);

			this.Icon = Product.AppIcon;
		}

		private void EnableUpdate(bool enable)
		{
			this.btnOK.Enabled = enable;
		}

		/// <summary>
		/// Enables the button on every toggle, including unchecking, so all boxes can end up clear
		/// with Import still enabled; btnOK_Click checks for that case.
		/// </summary>
		private void EnableUpdate(object sender, System.EventArgs e)
		{
			this.EnableUpdate(true);
		}

		/// <summary>
		/// btnOK carries DialogResult.OK, so the form closes after this handler unless DialogResult
		/// is set back to None.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Check something is going to be imported
			if (!this.chkColumns.Checked && !this.chkTypes.Checked && !this.chkOptions.Checked)
			{
				MessageBox.Show("You must select at least one setting to import");
				// None cancels the close that the OK button's DialogResult would otherwise cause.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Do import
			if (!this.DoImport())
			{
				this.DialogResult = DialogResult.None;
				return;
			}
		}

		/// <summary>
		/// Returns false when the file picker is cancelled or any step throws, and true only after
		/// writing the values and telling the user.
		/// </summary>
		private bool DoImport()
		{
			// Set up dialog values
			this.OpenFileImport.Filter = "Settings files (*.tms)|*.tms|All files (*.*)|*.*";
			this.OpenFileImport.FilterIndex = 1;
			this.OpenFileImport.RestoreDirectory = true;

			// Display import dialog
			System.Windows.Forms.DialogResult dialogResult = this.OpenFileImport.ShowDialog();
			if (dialogResult != DialogResult.OK) return false;

			// Import settings
			try
			{
				// Retrieve settings
				XmlSettings settings = new XmlSettings(this.OpenFileImport.FileName);
				settings.Read();

				// Load the current data
				_ = this.DBLayers.Database.Tables.ActorSetting;

				// Use the Login file to store these settings
				ActorCpt login = this.DBLayers.LoginCpt;

				// Set our cursor to busy
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        
				// Unbind the grid for fast write times
				this.DBLayers.UnBind(BindLevel.eGrid);
                				
				// Nested so the grid is rebound and the cursor restored even when a property write
				// throws; the exception then reaches the outer catch.
				try
				{
					// Perform column import
					if (this.chkColumns.Checked && settings.TMSettings.Columns != string.Empty)
					{
						// An empty string means the file holds no value for this setting, so the
						// current value is kept rather than cleared.
						login.Columns = settings.TMSettings.Columns;
					}
					
					// Perform type import
					if (this.chkTypes.Checked)
					{
						// Each of the five type views is checked on its own, so a file that holds
						// only statuses changes only the status view.
						if (settings.TMSettings.ItemTypes != string.Empty) 
						{
							login.ViewOfItemTypes = settings.TMSettings.ItemTypes;
						}
						if (settings.TMSettings.Statuses != string.Empty) 
						{
							login.ViewOfStatuses = settings.TMSettings.Statuses;
						}
						if (settings.TMSettings.Contexts != string.Empty) 
						{
							login.ViewOfContexts = settings.TMSettings.Contexts;
						}
						if (settings.TMSettings.Priorities != string.Empty) 
						{
							login.ViewOfPriorities = settings.TMSettings.Priorities;
						}
						if (settings.TMSettings.Impacts != string.Empty) 
						{
							login.ViewOfImpacts = settings.TMSettings.Impacts;
						}
					}

					// Perform option import
					if (this.chkOptions.Checked && settings.TMSettings.Options != string.Empty)
					{
						login.WriteXMLSettings(settings.TMSettings.Options);
					}				
				}

				// Reset our grids and with the new columns!
				finally
				{
					// Rebind the db
					this.DBLayers.Bind();

					// Restore the cursor
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
				
				// Hide our self so we don't confuse the user
				this.Hide();

				// Inform user
				System.Windows.Forms.MessageBox.Show("Settings have been imported successfully", 
					"Import Settings",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information);
				
				// All is ok
				return true;
			}
		
			// Error
			catch (System.Exception ex)
			{
				// Any failure is reported here, whether it happens while reading the file or while
				// writing a value.
				System.Windows.Forms.MessageBox.Show("Unable to import settings: " + ex.Message, 
					"Import Settings",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
					
				// Stop wait & end process
				return false;
			}
		}

		/// <summary>
		/// Deserializes a TMSettings object with DTDs prohibited and no resolver, so a document
		/// that declares a DTD throws and no external resources are fetched.
		/// </summary>
		private void ReadXML(out TMSettings Settings, string filename)
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TMSettings));

			System.IO.FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
			readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileStream, readerSettings))
			{
				Settings = (TMSettings) serializer.Deserialize(reader);
			}
			fileStream.Close();
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form receives Escape before the focused
		/// control does; Escape only closes the dialog when the login's EscToCancel setting is on.
		/// </summary>
		private void ImportSettingsForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && this.DBLayers.LoginCpt.Settings.EscToCancel)
			{
				this.btnCancel.PerformClick();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer adds container-owned components, hence the
			// guard.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSettingsForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.chkOptions = new System.Windows.Forms.CheckBox();
			this.chkTypes = new System.Windows.Forms.CheckBox();
			this.lblImportDesc = new System.Windows.Forms.Label();
			this.chkColumns = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.OpenFileImport = new System.Windows.Forms.OpenFileDialog();
			this.hlpImportSettings = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.chkOptions);
			this.pnlMain.Controls.Add(this.chkTypes);
			this.pnlMain.Controls.Add(this.lblImportDesc);
			this.pnlMain.Controls.Add(this.chkColumns);
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnOK);
			this.pnlMain.Location = new System.Drawing.Point(0, 80);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(310, 158);
			this.pnlMain.TabIndex = 2;
			// 
			// chkOptions
			// 
			this.chkOptions.AutoSize = true;
			this.hlpImportSettings.SetHelpString(this.chkOptions, "Specifies whether the user Options should be imported.");
			this.chkOptions.Location = new System.Drawing.Point(48, 96);
			this.chkOptions.Name = "chkOptions";
			this.hlpImportSettings.SetShowHelp(this.chkOptions, true);
			this.chkOptions.Size = new System.Drawing.Size(62, 17);
			this.chkOptions.TabIndex = 14;
			this.chkOptions.Text = "Options";
			// 
			// chkTypes
			// 
			this.chkTypes.AutoSize = true;
			this.hlpImportSettings.SetHelpString(this.chkTypes, "Specifies whether the Custom Type configurations should be imported.");
			this.chkTypes.Location = new System.Drawing.Point(48, 72);
			this.chkTypes.Name = "chkTypes";
			this.hlpImportSettings.SetShowHelp(this.chkTypes, true);
			this.chkTypes.Size = new System.Drawing.Size(93, 17);
			this.chkTypes.TabIndex = 12;
			this.chkTypes.Text = "Custom Types";
			// 
			// lblImportDesc
			// 
			this.lblImportDesc.AutoSize = true;
			this.lblImportDesc.Location = new System.Drawing.Point(24, 24);
			this.lblImportDesc.Name = "lblImportDesc";
			this.lblImportDesc.Size = new System.Drawing.Size(128, 13);
			this.lblImportDesc.TabIndex = 10;
			this.lblImportDesc.Text = "Choose settings to import:";
			// 
			// chkColumns
			// 
			this.chkColumns.AutoSize = true;
			this.hlpImportSettings.SetHelpString(this.chkColumns, "Specifies whether the Column configuration should be imported.");
			this.chkColumns.Location = new System.Drawing.Point(48, 48);
			this.chkColumns.Name = "chkColumns";
			this.hlpImportSettings.SetShowHelp(this.chkColumns, true);
			this.chkColumns.Size = new System.Drawing.Size(66, 17);
			this.chkColumns.TabIndex = 11;
			this.chkColumns.Text = "Columns";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpImportSettings.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(227, 124);
			this.btnCancel.Name = "btnCancel";
			this.hlpImportSettings.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpImportSettings.SetHelpString(this.btnOK, "Close the dialog box and import the specified settings.");
			this.btnOK.Location = new System.Drawing.Point(139, 124);
			this.btnOK.Name = "btnOK";
			this.hlpImportSettings.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "Import";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblDesc
			// 
			this.lblDesc.AccessibleDescription = "";
			this.lblDesc.AccessibleName = "";
			this.lblDesc.AutoSize = true;
			this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDesc.Location = new System.Drawing.Point(80, 32);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(145, 13);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "Import managed settings";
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
			// ImportSettingsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(310, 236);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Settings";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportSettingsForm_KeyDown);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
