/*
 * Presents a modal chooser with four import and export actions, then hands the chosen one to its
 * own child dialog. The constructor fills the list and selects the first entry. OK, Enter (the
 * accept button) and double-click all reach DoImportExport. It moves this form off-screen and
 * opens the matching dialog for the selected item, or for the item root when no item is given. It
 * then copies that dialog's result into this form's DialogResult, which closes this form when it
 * is shown modally.
 */
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Interop.Outlook;
using Drabetro.TaskMerlin;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security.Cryptography;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using System;
using Drabetro.Riverview;
using System.Drawing.Imaging;
using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin.App
{
	[DoNotObfuscate]
	internal class ImportExportForm : KryptonForm
	{
		/// <summary>
		/// Pairs a list entry's display name with the text shown in the Description box; the
		/// ListBox shows Name through ToString, and DoImportExport switches on the same Name.
		/// </summary>
		private class ActionItem
		{
			internal string Name;
			internal string Description;

			internal ActionItem(string Nm, string Desc)
			{
				this.Name = Nm;
				this.Description = Desc;
			}
			public override string ToString()
			{
				return this.Name;
			}
		}

		#region Designer Controls
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblListDesc;
		private System.Windows.Forms.GroupBox gpAction;
		private System.Windows.Forms.ListBox lbAction;
		private System.Windows.Forms.Label lblActionDesc;
		private System.Windows.Forms.HelpProvider hlpImportExport;
		private System.Windows.Forms.PictureBox pbIcon;
		#endregion

		private DBCptLayers DBLayers;
		/// <summary>
		/// May be null; both item actions then fall back to the item root.
		/// </summary>
		private ItemCpt SelectedCpt;
		/// <summary>
		/// Used only by the Export Items action, which passes it on to ExportItemsForm.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle TableStyle;

		private System.ComponentModel.Container components;

		internal ImportExportForm(DBCptLayers dbLayers, ItemCpt selectedCpt, System.Windows.Forms.DataGridTableStyle tableStyle)
		{
			this.InitializeComponent();

			this.DBLayers = dbLayers;
			this.SelectedCpt = selectedCpt;
			this.TableStyle = tableStyle;
			// These names must match the case labels in DoImportExport exactly, or the action
			// falls to the default branch and only closes the form.
			this.lbAction.Items.Add(new ActionItem("Import Items", "Import Summary and Content information from the clipboard as new TaskMerlin items"));
			this.lbAction.Items.Add(new ActionItem("Import Settings", "Import user settings that you have previously exported"));
			this.lbAction.Items.Add(new ActionItem("Export Items", "Export TaskMerlin items to the clipboard or a text file"));
			this.lbAction.Items.Add(new ActionItem("Export Settings", "Export user settings"));

			//Add any constructor code after InitializeComponent call
			this.lbAction.SelectedIndex = 0;
		}

		private void ImportExportForm_Load(object sender, System.EventArgs e)
		{
			this.Icon = Product.AppIcon;
			// Shows the form and puts keyboard focus in the list, so arrow keys and Enter work at
			// once.
			Show();
			lbAction.Focus();
		}

		private void lbAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// OK is enabled on any change, including a cleared selection; btnOK_Click handles that
			// case instead.
			this.btnOK.Enabled = true;
			if (this.lbAction.SelectedIndex >= 0)
			{
				this.lblActionDesc.Text = ((ActionItem)this.lbAction.SelectedItem).Description;
			}
			else
			{
				this.lblActionDesc.Text = string.Empty;
			}
		}

		private void lbAction_DoubleClick(object sender, System.EventArgs e)
		{
			this.DoImportExport();
		}

		private void ImportExportForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape reaches this handler before the focused control;
			// clicking Cancel closes the form with DialogResult.Cancel, but only when the user's
			// EscToCancel setting allows it.
			if (e.KeyCode == Keys.Escape && this.DBLayers.LoginCpt.Settings.EscToCancel)
			{
				this.btnCancel.PerformClick();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.lbAction.SelectedIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show("You must select an action");
				// btnOK carries DialogResult.OK, which would close the form after this handler;
				// resetting it to None keeps the form open for a choice.
				this.DialogResult = DialogResult.None;
			}
			else
			{
				DoImportExport();
			}
		}

		private void DoImportExport()
		{
			// The far negative position takes this form off the visible desktop while the child
			// dialog is open; it is not moved back afterwards.
			Point CheatLocation = new Point(-3000, -3000);
			this.Location = CheatLocation;
			if (this.lbAction.SelectedIndex >= 0)
			{
				switch (((ActionItem)this.lbAction.SelectedItem).Name) {
					case "Import Items":
						ImportItems(this.SelectedCpt);
						break;
					case "Import Settings":
						ImportSettings();
						break;
					case "Export Items":
						ExportItems(this.SelectedCpt);
						break;
					case "Export Settings":
						ExportSettings();
						break;
					// Reached only by a name not listed above.
					default:
						this.Close();
						break;
				}
			}
		}
		private void ImportItems(ItemCpt parentCpt)
		{
			// A null selection means the whole tree, so items go under the item root.
			if (parentCpt == null)
			{
				parentCpt = this.DBLayers.Item.Root;
			}
			ImportItemsForm frmImportItems = new ImportItemsForm(this.DBLayers, parentCpt);
			// The child's result becomes this form's result, so a modal ImportExportForm closes
			// with the same OK or Cancel.
			DialogResult RetVal = frmImportItems.ShowDialog();
			this.DialogResult = RetVal;
			// Forms shown with ShowDialog are not disposed when they close, so each child dialog
			// is disposed here.
			frmImportItems.Dispose();
			frmImportItems = null;
		}
		private void ImportSettings()
		{
			ImportSettingsForm frmImportSettings = new ImportSettingsForm(this.DBLayers);
			DialogResult RetVal = frmImportSettings.ShowDialog();
			this.DialogResult = RetVal;
			frmImportSettings.Dispose();
			frmImportSettings = null;
		}
		private void ExportItems(ItemCpt parentCpt)
		{
			if (parentCpt == null)
			{
				parentCpt = this.DBLayers.Item.Root;
			}
			ExportItemsForm frmExportItems = new ExportItemsForm(this.DBLayers, parentCpt, this.TableStyle);
			DialogResult RetVal = frmExportItems.ShowDialog();
			this.DialogResult = RetVal;
			frmExportItems.Dispose();
			frmExportItems = null;
		}
		private void ExportSettings()
		{
			ExportSettingsForm frmExportSettings = new ExportSettingsForm(this.DBLayers);
			DialogResult RetVal = frmExportSettings.ShowDialog();
			this.DialogResult = RetVal;
			frmExportSettings.Dispose();
			frmExportSettings = null;
		}

		//the form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportExportForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.gpAction = new System.Windows.Forms.GroupBox();
			this.lblActionDesc = new System.Windows.Forms.Label();
			this.lblListDesc = new System.Windows.Forms.Label();
			this.lbAction = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.hlpImportExport = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			this.gpAction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.gpAction);
			this.pnlMain.Controls.Add(this.lblListDesc);
			this.pnlMain.Controls.Add(this.lbAction);
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnOK);
			this.pnlMain.Location = new System.Drawing.Point(0, 80);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(496, 296);
			this.pnlMain.TabIndex = 0;
			// 
			// gpAction
			// 
			this.gpAction.Controls.Add(this.lblActionDesc);
			this.gpAction.Location = new System.Drawing.Point(272, 24);
			this.gpAction.Name = "gpAction";
			this.gpAction.Size = new System.Drawing.Size(208, 208);
			this.gpAction.TabIndex = 24;
			this.gpAction.TabStop = false;
			this.gpAction.Text = "Description";
			// 
			// lblActionDesc
			// 
			this.hlpImportExport.SetHelpString(this.lblActionDesc, "Description of the currently selected action.");
			this.lblActionDesc.Location = new System.Drawing.Point(16, 24);
			this.lblActionDesc.Name = "lblActionDesc";
			this.hlpImportExport.SetShowHelp(this.lblActionDesc, true);
			this.lblActionDesc.Size = new System.Drawing.Size(176, 176);
			this.lblActionDesc.TabIndex = 0;
			// 
			// lblListDesc
			// 
			this.lblListDesc.Location = new System.Drawing.Point(24, 24);
			this.lblListDesc.Name = "lblListDesc";
			this.lblListDesc.Size = new System.Drawing.Size(184, 16);
			this.lblListDesc.TabIndex = 23;
			this.lblListDesc.Text = "Choose an action to perform";
			// 
			// lbAction
			// 
			this.hlpImportExport.SetHelpString(this.lbAction, "Import or export action to perform.");
			this.lbAction.Location = new System.Drawing.Point(24, 40);
			this.lbAction.Name = "lbAction";
			this.hlpImportExport.SetShowHelp(this.lbAction, true);
			this.lbAction.Size = new System.Drawing.Size(232, 186);
			this.lbAction.TabIndex = 22;
			this.lbAction.SelectedIndexChanged += new System.EventHandler(this.lbAction_SelectedIndexChanged);
			this.lbAction.DoubleClick += new System.EventHandler(this.lbAction_DoubleClick);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpImportExport.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
			this.btnCancel.Location = new System.Drawing.Point(400, 248);
			this.btnCancel.Name = "btnCancel";
			this.hlpImportExport.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpImportExport.SetHelpString(this.btnOK, "Close the dialog box and save any changes you have made.");
			this.btnOK.Location = new System.Drawing.Point(312, 248);
			this.btnOK.Name = "btnOK";
			this.hlpImportExport.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblDesc
			// 
			this.lblDesc.AccessibleDescription = "";
			this.lblDesc.AccessibleName = "";
			this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDesc.Location = new System.Drawing.Point(80, 32);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(336, 16);
			this.lblDesc.TabIndex = 31;
			this.lblDesc.Text = "Import or export data";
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
			// ImportExportForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(496, 366);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportExportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import/Export";
			this.Load += new System.EventHandler(this.ImportExportForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportExportForm_KeyDown);
			this.pnlMain.ResumeLayout(false);
			this.gpAction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
