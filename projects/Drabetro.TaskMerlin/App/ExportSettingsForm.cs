/*
 * Dialog that writes chosen groups of the logged-in actor's settings to a settings file: the
 * column layout, the custom type views, and the options. The constructor checks all three boxes
 * and enables Export. Export first rejects an empty selection, then DoExport asks for a path,
 * copies each checked group from DBLayers.LoginCpt into an XmlSettings object and writes it. When
 * the check, the save prompt or the write fails, DialogResult is reset to None so the form stays
 * open. Escape cancels only when the user's EscToCancel setting is on.
 */
namespace Drabetro.TaskMerlin.App
{
	using System;
	using System.Drawing;

	using System.ComponentModel;
	using System.Data.OleDb;

	using System.Windows.Forms;
	using ComponentFactory.Krypton.Toolkit;
	/// <summary>
	/// Configure the Export Settings function.
	/// </summary>
	[DoNotObfuscate]
	internal class ExportSettingsForm : KryptonForm
	{
		/// <summary>
		/// Source of the logged-in actor whose settings are exported and whose EscToCancel flag is
		/// read on Escape.
		/// </summary>
		private DBCptLayers DBLayers;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.CheckBox chkColumns;
		private System.Windows.Forms.Label lblExportDesc;
		private System.Windows.Forms.CheckBox chkTypes;
		private System.Windows.Forms.SaveFileDialog SaveFileExport;
		private System.Windows.Forms.CheckBox chkOptions;
		private System.Windows.Forms.HelpProvider hlpExportSettings;
		private System.Windows.Forms.PictureBox pbIcon;

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		internal ExportSettingsForm(DBCptLayers dbLayers)
		{
			InitializeComponent();
			this.DBLayers = dbLayers;

			// All three groups start selected, so a first Export with no changes passes the
			// at-least-one check in btnOK_Click.
			this.chkColumns.Checked = true;
			this.chkTypes.Checked = true;
			this.chkOptions.Checked = true;

			// Any toggle calls EnableUpdate(true), so these boxes never disable Export; an empty
			// selection is caught on click instead.
			this.chkColumns.CheckedChanged += new System.EventHandler(this.EnableUpdate);
			this.chkTypes.CheckedChanged += new System.EventHandler(this.EnableUpdate);
			this.chkOptions.CheckedChanged += new System.EventHandler(this.EnableUpdate);

			this.EnableUpdate(true);

			this.Icon = Product.AppIcon;
		}

		#endregion Constructor

		#region EnableUpdate

		/// <summary>
		/// Handles EnableUpdate routine.
		/// </summary>
		/// <param name="enable">Boolean value, True/False to Enable/Disable</param>
		private void EnableUpdate(bool enable)
		{
			this.btnOK.Enabled = enable;
		}

		#endregion EnableUpdate

		#region EnableUpdate(sender, e)1

		/// <summary>
		/// Handles EnableUpdate routine.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event that is raised</param>
		private void EnableUpdate(object sender, System.EventArgs e)
		{
			this.EnableUpdate(true);
		}

		#endregion EnableUpdate(sender, e)1

		#region btnOK_Click

		/// <summary>
		/// Handles btnOK_Click event.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event that is raised</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(!this.chkColumns.Checked && !this.chkTypes.Checked && !this.chkOptions.Checked)
			{
				MessageBox.Show("You must select at least one setting to export");
				// btnOK carries DialogResult.OK, which would close the modal form after this
				// handler; None keeps it open so the user can correct the choice.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Cancelling the save prompt also returns false here, so the dialog stays open rather
			// than closing as if the export succeeded.
			if(!DoExport())
			{
				this.DialogResult = DialogResult.None;
			}
		}

		#endregion btnOK_Click

		#region DoExport

		/// <summary>
		/// Performs export function.
		/// </summary>
		private bool DoExport()
		{
			this.SaveFileExport.Filter = "Settings files (*.tms)|*.tms|All files (*.*)|*.*";
			this.SaveFileExport.FilterIndex = 1;
			// Makes the save dialog restore the process's current directory after the user browses
			// elsewhere.
			this.SaveFileExport.RestoreDirectory = true;
			DialogResult dr = this.SaveFileExport.ShowDialog();
			if(dr != DialogResult.OK)
			{
				return false;
			}

			try
			{
				XmlSettings xmlTMSettings = new XmlSettings(this.SaveFileExport.FileName);

				DBActorSettingTable tblCpt = this.DBLayers.Database.Tables.ActorSetting;
				ActorCpt actorCpt = this.DBLayers.LoginCpt;

				if(this.chkColumns.Checked)
				{
					// Each checked group overwrites its matching TMSettings property; unchecked
					// groups are left as the new XmlSettings object holds them.
					xmlTMSettings.TMSettings.Columns = actorCpt.Columns;
				}
				if(this.chkTypes.Checked)
				{
					xmlTMSettings.TMSettings.ItemTypes = actorCpt.ViewOfItemTypes;
					xmlTMSettings.TMSettings.Statuses = actorCpt.ViewOfStatuses;
					xmlTMSettings.TMSettings.Contexts = actorCpt.ViewOfContexts;
					xmlTMSettings.TMSettings.Priorities = actorCpt.ViewOfPriorities;
					xmlTMSettings.TMSettings.Impacts = actorCpt.ViewOfImpacts;
				}
				if(this.chkOptions.Checked)
				{
					xmlTMSettings.TMSettings.Options = actorCpt.ReadXMLSettings();
				}

				xmlTMSettings.Write();
				// Hiding first keeps the dialog from showing behind the success message; returning
				// true lets the OK result close it.
				this.Hide();
				MessageBox.Show("Settings have been exported successfully", "Export Settings",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				//set the return value
				return true;
			}
			catch(Exception ex)
			{
				// Any exception while creating, filling or writing the file is shown by its
				// message and returns false, keeping the dialog open for another try.
				MessageBox.Show("Unable to export settings: " + ex.Message, "Export Settings", 
					MessageBoxButtons.OK, MessageBoxIcon.Stop); 
				return false;
			}
		}

		#endregion DoExport

		#region ExportSettingsForm_KeyDown

		private void ExportSettingsForm_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				// Escape closes only through Cancel's click, which sets DialogResult.Cancel;
				// KeyPreview lets the form see the key before the focused control does.
				if(DBLayers.LoginCpt.Settings.EscToCancel == true)
					this.btnCancel.PerformClick();
			}
		}

		#endregion ExportSettingsForm_KeyDown
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Drabetro.TaskMerlin.App.ExportSettingsForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.chkOptions = new System.Windows.Forms.CheckBox();
			this.chkTypes = new System.Windows.Forms.CheckBox();
			this.lblExportDesc = new System.Windows.Forms.Label();
			this.chkColumns = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.SaveFileExport = new System.Windows.Forms.SaveFileDialog();
			this.hlpExportSettings = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.chkOptions);
			this.pnlMain.Controls.Add(this.chkTypes);
			this.pnlMain.Controls.Add(this.lblExportDesc);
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
			this.hlpExportSettings.SetHelpString(this.chkOptions, "Specifies whether the user Options should be exported.");
			this.chkOptions.Location = new System.Drawing.Point(48, 96);
			this.chkOptions.Name = "chkOptions";
			this.hlpExportSettings.SetShowHelp(this.chkOptions, true);
			this.chkOptions.Size = new System.Drawing.Size(62, 17);
			this.chkOptions.TabIndex = 14;
			this.chkOptions.Text = "Options";
			// 
			// chkTypes
			// 
			this.chkTypes.AutoSize = true;
			this.hlpExportSettings.SetHelpString(this.chkTypes, "Specifies whether the Custom Type configurations should be exported.");
			this.chkTypes.Location = new System.Drawing.Point(48, 72);
			this.chkTypes.Name = "chkTypes";
			this.hlpExportSettings.SetShowHelp(this.chkTypes, true);
			this.chkTypes.Size = new System.Drawing.Size(93, 17);
			this.chkTypes.TabIndex = 12;
			this.chkTypes.Text = "Custom Types";
			// 
			// lblExportDesc
			// 
			this.lblExportDesc.AutoSize = true;
			this.lblExportDesc.Location = new System.Drawing.Point(24, 24);
			this.lblExportDesc.Name = "lblExportDesc";
			this.lblExportDesc.Size = new System.Drawing.Size(129, 13);
			this.lblExportDesc.TabIndex = 10;
			this.lblExportDesc.Text = "Choose settings to export:";
			// 
			// chkColumns
			// 
			this.chkColumns.AutoSize = true;
			this.hlpExportSettings.SetHelpString(this.chkColumns, "Specifies whether the Column configuration should be exported.");
			this.chkColumns.Location = new System.Drawing.Point(48, 48);
			this.chkColumns.Name = "chkColumns";
			this.hlpExportSettings.SetShowHelp(this.chkColumns, true);
			this.chkColumns.Size = new System.Drawing.Size(66, 17);
			this.chkColumns.TabIndex = 11;
			this.chkColumns.Text = "Columns";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpExportSettings.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(227, 124);
			this.btnCancel.Name = "btnCancel";
			this.hlpExportSettings.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpExportSettings.SetHelpString(this.btnOK, "Close the dialog box and export the specified settings.");
			this.btnOK.Location = new System.Drawing.Point(139, 124);
			this.btnOK.Name = "btnOK";
			this.hlpExportSettings.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "Export";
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
			this.lblDesc.Size = new System.Drawing.Size(146, 13);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "Export managed settings";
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
			// ExportSettingsForm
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
			this.Name = "ExportSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Export Settings";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExportSettingsForm_KeyDown);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code

		#region Dispose
		/// <summary>
		/// Release any external resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//free resources
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose
	}
}
