/*
 * Shows a fixed dialog that asks for a license key to reset the login password. On load,
 * LicenseDialogs.Handler displays the form and puts focus in the key box. Clicking OK passes the
 * stored AppOptions, this form and the key box to the same handler, and its true or false result
 * becomes DialogResult OK or None. The Cancel button carries DialogResult.Cancel, so when the form
 * is shown modally it closes without any verification.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using Drabetro.TaskMerlin.Resources;
using Drabetro.TaskMerlin.Resources.MainToolbar;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	[DoNotObfuscateAttribute]
	internal class R3Form : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
        #region Members and Controls

        /// <summary>
        /// Kept from the constructor only so btnOK_Click can hand it to VerifyLicenseKey.
        /// </summary>
        private AppOptions AppOptions;

        /// <summary>
        /// Stays null unless designer code creates it, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox pbIf;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblMain;
		private System.Windows.Forms.TextBox txtLicense;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.HelpProvider hlpLicense;
        private System.Windows.Forms.Label lblLicenseMsg;
		#endregion Members and Controls
		#region Constructor and Clean up

		internal R3Form(AppOptions appOptions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.AppOptions = appOptions;

			// This is set after InitializeComponent so it replaces any icon the designer applied.
			this.Icon = Drawing.ImageToIcon(Resources.MainToolbar.MainToolbarImages.bsk);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only when disposing is true, while base.Dispose
			// runs in both cases.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		#endregion Constructor and Clean up

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(R3Form));
            this.pbIf = new System.Windows.Forms.PictureBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblLicenseMsg = new System.Windows.Forms.Label();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.lblLicense = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblMain = new System.Windows.Forms.Label();
            this.hlpLicense = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pbIf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbIf
            // 
            this.pbIf.Image = ((System.Drawing.Image)(resources.GetObject("pbIf.Image")));
            this.pbIf.Location = new System.Drawing.Point(308, 56);
            this.pbIf.Name = "pbIf";
            this.pbIf.Size = new System.Drawing.Size(80, 18);
            this.pbIf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIf.TabIndex = 56;
            this.pbIf.TabStop = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new System.Drawing.Point(24, 16);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 55;
            this.pbIcon.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.lblLicenseMsg);
            this.pnlMain.Controls.Add(this.txtLicense);
            this.pnlMain.Controls.Add(this.lblLicense);
            this.pnlMain.Controls.Add(this.btnContinue);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Location = new System.Drawing.Point(0, 80);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(400, 167);
            this.pnlMain.TabIndex = 54;
            // 
            // lblLicenseMsg
            // 
            this.lblLicenseMsg.AutoSize = true;
            this.lblLicenseMsg.Location = new System.Drawing.Point(12, 16);
            this.lblLicenseMsg.Name = "lblLicenseMsg";
            this.lblLicenseMsg.Size = new System.Drawing.Size(327, 13);
            this.lblLicenseMsg.TabIndex = 71;
            this.lblLicenseMsg.Text = "To reset your password, enter your license key below and press OK.";
            // 
            // txtLicense
            // 
            this.hlpLicense.SetHelpString(this.txtLicense, "The License Key you received when you purchased TaskMerlin.");
            this.txtLicense.Location = new System.Drawing.Point(112, 40);
            this.txtLicense.Multiline = true;
            this.txtLicense.Name = "txtLicense";
            this.hlpLicense.SetShowHelp(this.txtLicense, true);
            this.txtLicense.Size = new System.Drawing.Size(264, 72);
            this.txtLicense.TabIndex = 60;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(8, 44);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(96, 16);
            this.lblLicense.TabIndex = 59;
            this.lblLicense.Text = "License Key:";
            this.lblLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hlpLicense.SetHelpString(this.btnContinue, "Close the dialog box and continue to run TaskMerlin as an unlicensed user.");
            this.btnContinue.Location = new System.Drawing.Point(301, 118);
            this.btnContinue.Name = "btnContinue";
            this.hlpLicense.SetShowHelp(this.btnContinue, true);
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 62;
            this.btnContinue.Text = "Cancel";
            // 
            // btnOK
            // 
            this.hlpLicense.SetHelpString(this.btnOK, "Close the dialog box and save your license information.");
            this.btnOK.Location = new System.Drawing.Point(221, 118);
            this.btnOK.Name = "btnOK";
            this.hlpLicense.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 61;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.BackColor = System.Drawing.Color.White;
            this.lblMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMain.Location = new System.Drawing.Point(104, 28);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(178, 18);
            this.lblMain.TabIndex = 53;
            this.lblMain.Text = "Reset Login Password";
            this.lblMain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // R3Form
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 230);
            this.Controls.Add(this.pbIf);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "R3Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reset Login Password";
            this.Load += new System.EventHandler(this.R3F_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion Windows Form Designer generated code
		#region Misc Control Events

		private void R3F_Load(object sender, System.EventArgs e)
		{
			// Runs on Load, after InitializeComponent has built every control, so the handler
			// receives a form and a key box that already exist.
			LicenseDialogs.Handler.ShowFormAndFocus(this, txtLicense);
		}

		#endregion Misc Control Events
		#region OK button Click

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The handler alone decides validity. This method only maps its result onto
			// DialogResult.
			bool RVal = LicenseDialogs.Handler.VerifyLicenseKey(AppOptions, this, txtLicense);

			if (RVal)
			{
				// Setting OK closes a dialog shown with ShowDialog and tells the caller the key
				// was accepted.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				// None keeps the modal dialog open after OK, so the user can correct the key.
				// btnOK sets no DialogResult of its own, so this is what stops it closing.
				this.DialogResult = DialogResult.None;
			}
		}
		#endregion OK button Click
    }
}
