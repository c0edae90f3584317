namespace Drabetro.TaskMerlin.App
{
    partial class AboutBoxForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBoxForm));
            this.lblMain = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.tcAbout = new System.Windows.Forms.TabControl();
            this.tpVersion = new System.Windows.Forms.TabPage();
            this.btnLegal = new System.Windows.Forms.Button();
            this.lnkWebsite1 = new System.Windows.Forms.LinkLabel();
            this.grpLicense = new System.Windows.Forms.GroupBox();
            this.lblLicenseEdition = new System.Windows.Forms.Label();
            this.lblLicense3 = new System.Windows.Forms.Label();
            this.lblLicense2 = new System.Windows.Forms.Label();
            this.lblLicense1 = new System.Windows.Forms.Label();
            this.lblLicenseOrganization = new System.Windows.Forms.Label();
            this.lblLicenseName = new System.Windows.Forms.Label();
            this.lblAllRightsReserved = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.tpInfo = new System.Windows.Forms.TabPage();
            this.lnkWebsite2 = new System.Windows.Forms.LinkLabel();
            this.rtxtDetails = new System.Windows.Forms.RichTextBox();
            this.tpLicense = new System.Windows.Forms.TabPage();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lnkLicense = new System.Windows.Forms.LinkLabel();
            this.lnkWebsite3 = new System.Windows.Forms.LinkLabel();
            this.btnLicense = new System.Windows.Forms.Button();
            this.tpUpdates = new System.Windows.Forms.TabPage();
            this.lblUpdateVersionHeader = new System.Windows.Forms.Label();
            this.lnkWebsite4 = new System.Windows.Forms.LinkLabel();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.lnkUpdates = new System.Windows.Forms.LinkLabel();
            this.lblContact1 = new System.Windows.Forms.Label();
            this.tpContact = new System.Windows.Forms.TabPage();
            this.lnkWebsite5 = new System.Windows.Forms.LinkLabel();
            this.lnkContact = new System.Windows.Forms.LinkLabel();
            this.lblContact2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pbIf = new System.Windows.Forms.PictureBox();
            this.lblMainRegTM = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.tcAbout.SuspendLayout();
            this.tpVersion.SuspendLayout();
            this.grpLicense.SuspendLayout();
            this.tpInfo.SuspendLayout();
            this.tpLicense.SuspendLayout();
            this.tpUpdates.SuspendLayout();
            this.tpContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIf)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMain.Location = new System.Drawing.Point(144, 28);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(91, 18);
            this.lblMain.TabIndex = 4;
            this.lblMain.Text = "TaskMerlin";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.btnCopy);
            this.pnlMain.Controls.Add(this.tcAbout);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Location = new System.Drawing.Point(0, 80);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(400, 320);
            this.pnlMain.TabIndex = 7;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(16, 280);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(170, 23);
            this.btnCopy.TabIndex = 9;
            this.btnCopy.Text = "Copy Details to the Clipboard";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // tcAbout
            // 
            this.tcAbout.Controls.Add(this.tpVersion);
            this.tcAbout.Controls.Add(this.tpInfo);
            this.tcAbout.Controls.Add(this.tpLicense);
            this.tcAbout.Controls.Add(this.tpUpdates);
            this.tcAbout.Controls.Add(this.tpContact);
            this.tcAbout.Location = new System.Drawing.Point(16, 16);
            this.tcAbout.Name = "tcAbout";
            this.tcAbout.SelectedIndex = 0;
            this.tcAbout.Size = new System.Drawing.Size(360, 256);
            this.tcAbout.TabIndex = 8;
            // 
            // tpVersion
            // 
            this.tpVersion.Controls.Add(this.btnLegal);
            this.tpVersion.Controls.Add(this.lnkWebsite1);
            this.tpVersion.Controls.Add(this.grpLicense);
            this.tpVersion.Controls.Add(this.lblAllRightsReserved);
            this.tpVersion.Controls.Add(this.lblCopyright);
            this.tpVersion.Controls.Add(this.lblVersion);
            this.tpVersion.Location = new System.Drawing.Point(4, 22);
            this.tpVersion.Name = "tpVersion";
            this.tpVersion.Size = new System.Drawing.Size(352, 230);
            this.tpVersion.TabIndex = 0;
            this.tpVersion.Text = "About";
            this.tpVersion.UseVisualStyleBackColor = true;
            // 
            // btnLegal
            // 
            this.btnLegal.Location = new System.Drawing.Point(253, 40);
            this.btnLegal.Name = "btnLegal";
            this.btnLegal.Size = new System.Drawing.Size(84, 23);
            this.btnLegal.TabIndex = 3;
            this.btnLegal.Text = "Legal Notices";
            this.btnLegal.UseVisualStyleBackColor = true;
            this.btnLegal.Click += new System.EventHandler(this.btnLegal_Click);
            // 
            // lnkWebsite1
            // 
            this.lnkWebsite1.Location = new System.Drawing.Point(16, 208);
            this.lnkWebsite1.Name = "lnkWebsite1";
            this.lnkWebsite1.Size = new System.Drawing.Size(320, 16);
            this.lnkWebsite1.TabIndex = 5;
            this.lnkWebsite1.TabStop = true;
            this.lnkWebsite1.Text = "www.planner-app.example";
            this.lnkWebsite1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite1_LinkClicked);
            // 
            // grpLicense
            // 
            this.grpLicense.Controls.Add(this.lblLicenseEdition);
            this.grpLicense.Controls.Add(this.lblLicense3);
            this.grpLicense.Controls.Add(this.lblLicense2);
            this.grpLicense.Controls.Add(this.lblLicense1);
            this.grpLicense.Controls.Add(this.lblLicenseOrganization);
            this.grpLicense.Controls.Add(this.lblLicenseName);
            this.grpLicense.Location = new System.Drawing.Point(16, 104);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpLicense.Size = new System.Drawing.Size(320, 96);
            this.grpLicense.TabIndex = 4;
            this.grpLicense.TabStop = false;
            this.grpLicense.Text = "This copy of TaskMerlin is licensed to";
            // 
            // lblLicenseEdition
            // 
            this.lblLicenseEdition.Location = new System.Drawing.Point(88, 72);
            this.lblLicenseEdition.Name = "lblLicenseEdition";
            this.lblLicenseEdition.Size = new System.Drawing.Size(224, 16);
            this.lblLicenseEdition.TabIndex = 5;
            this.lblLicenseEdition.Text = "Single User";
            // 
            // lblLicense3
            // 
            this.lblLicense3.Location = new System.Drawing.Point(8, 72);
            this.lblLicense3.Name = "lblLicense3";
            this.lblLicense3.Size = new System.Drawing.Size(72, 16);
            this.lblLicense3.TabIndex = 4;
            this.lblLicense3.Text = "License:";
            this.lblLicense3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLicense2
            // 
            this.lblLicense2.Location = new System.Drawing.Point(8, 48);
            this.lblLicense2.Name = "lblLicense2";
            this.lblLicense2.Size = new System.Drawing.Size(72, 16);
            this.lblLicense2.TabIndex = 3;
            this.lblLicense2.Text = "Organization:";
            this.lblLicense2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLicense1
            // 
            this.lblLicense1.Location = new System.Drawing.Point(32, 24);
            this.lblLicense1.Name = "lblLicense1";
            this.lblLicense1.Size = new System.Drawing.Size(48, 16);
            this.lblLicense1.TabIndex = 2;
            this.lblLicense1.Text = "Name:";
            this.lblLicense1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLicenseOrganization
            // 
            this.lblLicenseOrganization.Location = new System.Drawing.Point(88, 48);
            this.lblLicenseOrganization.Name = "lblLicenseOrganization";
            this.lblLicenseOrganization.Size = new System.Drawing.Size(224, 16);
            this.lblLicenseOrganization.TabIndex = 1;
            this.lblLicenseOrganization.Text = "Organization";
            this.lblLicenseOrganization.UseMnemonic = false;
            // 
            // lblLicenseName
            // 
            this.lblLicenseName.Location = new System.Drawing.Point(88, 24);
            this.lblLicenseName.Name = "lblLicenseName";
            this.lblLicenseName.Size = new System.Drawing.Size(224, 16);
            this.lblLicenseName.TabIndex = 0;
            this.lblLicenseName.Text = "Name";
            this.lblLicenseName.UseMnemonic = false;
            // 
            // lblAllRightsReserved
            // 
            this.lblAllRightsReserved.Location = new System.Drawing.Point(16, 64);
            this.lblAllRightsReserved.Name = "lblAllRightsReserved";
            this.lblAllRightsReserved.Size = new System.Drawing.Size(320, 16);
            this.lblAllRightsReserved.TabIndex = 2;
            this.lblAllRightsReserved.Text = "All Rights Reserved";
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(16, 40);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(320, 16);
            this.lblCopyright.TabIndex = 1;
            this.lblCopyright.Text = "Copyright (c) 2005-2012 Drabetro, LLC";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(16, 16);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(320, 16);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "TaskMerlin Version 1.0";
            // 
            // tpInfo
            // 
            this.tpInfo.Controls.Add(this.lnkWebsite2);
            this.tpInfo.Controls.Add(this.rtxtDetails);
            this.tpInfo.Location = new System.Drawing.Point(4, 22);
            this.tpInfo.Name = "tpInfo";
            this.tpInfo.Size = new System.Drawing.Size(352, 230);
            this.tpInfo.TabIndex = 1;
            this.tpInfo.Text = "Details";
            this.tpInfo.UseVisualStyleBackColor = true;
            // 
            // lnkWebsite2
            // 
            this.lnkWebsite2.Location = new System.Drawing.Point(16, 208);
            this.lnkWebsite2.Name = "lnkWebsite2";
            this.lnkWebsite2.Size = new System.Drawing.Size(320, 16);
            this.lnkWebsite2.TabIndex = 10;
            this.lnkWebsite2.TabStop = true;
            this.lnkWebsite2.Text = "www.planner-app.example";
            this.lnkWebsite2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite2_LinkClicked);
            // 
            // rtxtDetails
            // 
            this.rtxtDetails.BackColor = System.Drawing.Color.White;
            this.rtxtDetails.Location = new System.Drawing.Point(8, 8);
            this.rtxtDetails.Name = "rtxtDetails";
            this.rtxtDetails.ReadOnly = true;
            this.rtxtDetails.Size = new System.Drawing.Size(336, 192);
            this.rtxtDetails.TabIndex = 9;
            this.rtxtDetails.Text = "";
            // 
            // tpLicense
            // 
            this.tpLicense.Controls.Add(this.lblLicense);
            this.tpLicense.Controls.Add(this.lnkLicense);
            this.tpLicense.Controls.Add(this.lnkWebsite3);
            this.tpLicense.Controls.Add(this.btnLicense);
            this.tpLicense.Location = new System.Drawing.Point(4, 22);
            this.tpLicense.Name = "tpLicense";
            this.tpLicense.Size = new System.Drawing.Size(352, 230);
            this.tpLicense.TabIndex = 3;
            this.tpLicense.Text = "License";
            this.tpLicense.UseVisualStyleBackColor = true;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(16, 16);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(304, 32);
            this.lblLicense.TabIndex = 2;
            this.lblLicense.Text = "To purchase TaskMerlin and receive your license key, please visit:";
            // 
            // lnkLicense
            // 
            this.lnkLicense.Location = new System.Drawing.Point(16, 48);
            this.lnkLicense.Name = "lnkLicense";
            this.lnkLicense.Size = new System.Drawing.Size(224, 16);
            this.lnkLicense.TabIndex = 3;
            this.lnkLicense.TabStop = true;
            this.lnkLicense.Text = "http://www.planner-app.example/order.aspx";
            this.lnkLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLicense_LinkClicked);
            // 
            // lnkWebsite3
            // 
            this.lnkWebsite3.Location = new System.Drawing.Point(16, 208);
            this.lnkWebsite3.Name = "lnkWebsite3";
            this.lnkWebsite3.Size = new System.Drawing.Size(320, 16);
            this.lnkWebsite3.TabIndex = 31;
            this.lnkWebsite3.TabStop = true;
            this.lnkWebsite3.Text = "www.planner-app.example";
            this.lnkWebsite3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite3_LinkClicked);
            // 
            // btnLicense
            // 
            this.btnLicense.Location = new System.Drawing.Point(16, 80);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(200, 24);
            this.btnLicense.TabIndex = 6;
            this.btnLicense.Text = "Enter &License Information";
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // tpUpdates
            // 
            this.tpUpdates.Controls.Add(this.lblUpdateVersionHeader);
            this.tpUpdates.Controls.Add(this.lnkWebsite4);
            this.tpUpdates.Controls.Add(this.lblUpdateVersion);
            this.tpUpdates.Controls.Add(this.lnkUpdates);
            this.tpUpdates.Controls.Add(this.lblContact1);
            this.tpUpdates.Location = new System.Drawing.Point(4, 22);
            this.tpUpdates.Name = "tpUpdates";
            this.tpUpdates.Padding = new System.Windows.Forms.Padding(3);
            this.tpUpdates.Size = new System.Drawing.Size(352, 230);
            this.tpUpdates.TabIndex = 4;
            this.tpUpdates.Text = "Updates";
            this.tpUpdates.UseVisualStyleBackColor = true;
            // 
            // lblUpdateVersionHeader
            // 
            this.lblUpdateVersionHeader.AutoSize = true;
            this.lblUpdateVersionHeader.Location = new System.Drawing.Point(16, 21);
            this.lblUpdateVersionHeader.Name = "lblUpdateVersionHeader";
            this.lblUpdateVersionHeader.Size = new System.Drawing.Size(112, 13);
            this.lblUpdateVersionHeader.TabIndex = 32;
            this.lblUpdateVersionHeader.Text = "Your current version is";
            // 
            // lnkWebsite4
            // 
            this.lnkWebsite4.Location = new System.Drawing.Point(16, 208);
            this.lnkWebsite4.Name = "lnkWebsite4";
            this.lnkWebsite4.Size = new System.Drawing.Size(320, 16);
            this.lnkWebsite4.TabIndex = 31;
            this.lnkWebsite4.TabStop = true;
            this.lnkWebsite4.Text = "www.planner-app.example";
            this.lnkWebsite4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite4_LinkClicked);
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.AutoSize = true;
            this.lblUpdateVersion.Location = new System.Drawing.Point(16, 39);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Size = new System.Drawing.Size(115, 13);
            this.lblUpdateVersion.TabIndex = 14;
            this.lblUpdateVersion.Text = "TaskMerlin Version 1.0";
            // 
            // lnkUpdates
            // 
            this.lnkUpdates.Location = new System.Drawing.Point(16, 85);
            this.lnkUpdates.Name = "lnkUpdates";
            this.lnkUpdates.Size = new System.Drawing.Size(256, 16);
            this.lnkUpdates.TabIndex = 13;
            this.lnkUpdates.TabStop = true;
            this.lnkUpdates.Text = "http://www.planner-app.example/releaselog.aspx";
            this.lnkUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdates_LinkClicked);
            // 
            // lblContact1
            // 
            this.lblContact1.Location = new System.Drawing.Point(16, 69);
            this.lblContact1.Name = "lblContact1";
            this.lblContact1.Size = new System.Drawing.Size(256, 16);
            this.lblContact1.TabIndex = 12;
            this.lblContact1.Text = "Check for a newer version at";
            // 
            // tpContact
            // 
            this.tpContact.Controls.Add(this.lnkWebsite5);
            this.tpContact.Controls.Add(this.lnkContact);
            this.tpContact.Controls.Add(this.lblContact2);
            this.tpContact.Location = new System.Drawing.Point(4, 22);
            this.tpContact.Name = "tpContact";
            this.tpContact.Size = new System.Drawing.Size(352, 230);
            this.tpContact.TabIndex = 2;
            this.tpContact.Text = "Contact";
            this.tpContact.UseVisualStyleBackColor = true;
            // 
            // lnkWebsite5
            // 
            this.lnkWebsite5.Location = new System.Drawing.Point(16, 208);
            this.lnkWebsite5.Name = "lnkWebsite5";
            this.lnkWebsite5.Size = new System.Drawing.Size(320, 16);
            this.lnkWebsite5.TabIndex = 30;
            this.lnkWebsite5.TabStop = true;
            this.lnkWebsite5.Text = "www.planner-app.example";
            this.lnkWebsite5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite5_LinkClicked);
            // 
            // lnkContact
            // 
            this.lnkContact.Location = new System.Drawing.Point(16, 37);
            this.lnkContact.Name = "lnkContact";
            this.lnkContact.Size = new System.Drawing.Size(256, 16);
            this.lnkContact.TabIndex = 21;
            this.lnkContact.TabStop = true;
            this.lnkContact.Text = "support@planner-app.example";
            this.lnkContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContact_LinkClicked);
            // 
            // lblContact2
            // 
            this.lblContact2.Location = new System.Drawing.Point(16, 21);
            this.lblContact2.Name = "lblContact2";
            this.lblContact2.Size = new System.Drawing.Size(256, 16);
            this.lblContact2.TabIndex = 20;
            this.lblContact2.Text = "Contact by e-mail at";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(301, 280);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "OK";
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(20, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 17;
            this.pbIcon.TabStop = false;
            // 
            // pbIf
            // 
            this.pbIf.Image = ((System.Drawing.Image)(resources.GetObject("pbIf.Image")));
            this.pbIf.Location = new System.Drawing.Point(304, 56);
            this.pbIf.Name = "pbIf";
            this.pbIf.Size = new System.Drawing.Size(80, 18);
            this.pbIf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIf.TabIndex = 19;
            this.pbIf.TabStop = false;
            // 
            // lblMainRegTM
            // 
            this.lblMainRegTM.AutoSize = true;
            this.lblMainRegTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainRegTM.Location = new System.Drawing.Point(230, 28);
            this.lblMainRegTM.Name = "lblMainRegTM";
            this.lblMainRegTM.Size = new System.Drawing.Size(13, 12);
            this.lblMainRegTM.TabIndex = 5;
            this.lblMainRegTM.Text = "®";
            // 
            // AboutBoxForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(394, 390);
            this.Controls.Add(this.lblMainRegTM);
            this.Controls.Add(this.pbIf);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About Drabetro TaskMerlin";
            this.Load += new System.EventHandler(this.AboutBoxForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutBoxForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.tcAbout.ResumeLayout(false);
            this.tpVersion.ResumeLayout(false);
            this.grpLicense.ResumeLayout(false);
            this.tpInfo.ResumeLayout(false);
            this.tpLicense.ResumeLayout(false);
            this.tpUpdates.ResumeLayout(false);
            this.tpUpdates.PerformLayout();
            this.tpContact.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblMain;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.TabControl tcAbout;
        private System.Windows.Forms.TabPage tpVersion;
        private System.Windows.Forms.TabPage tpInfo;
        private System.Windows.Forms.RichTextBox rtxtDetails;
        private System.Windows.Forms.TabPage tpContact;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.GroupBox grpLicense;
        private System.Windows.Forms.Label lblLicenseName;
        private System.Windows.Forms.Label lblLicenseOrganization;
        private System.Windows.Forms.LinkLabel lnkWebsite1;
        private System.Windows.Forms.LinkLabel lnkWebsite2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblAllRightsReserved;
        private System.Windows.Forms.Label lblLicense1;
        private System.Windows.Forms.Label lblLicense2;
        private System.Windows.Forms.Label lblLicense3;
        private System.Windows.Forms.Label lblLicenseEdition;
        private System.Windows.Forms.Button btnLicense;
        private System.Windows.Forms.LinkLabel lnkContact;
        private System.Windows.Forms.Label lblContact2;
        private System.Windows.Forms.TabPage tpLicense;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.LinkLabel lnkLicense;
        private System.Windows.Forms.LinkLabel lnkWebsite5;
        private System.Windows.Forms.LinkLabel lnkWebsite3;
        private System.Windows.Forms.PictureBox pbIf;
        private System.Windows.Forms.TabPage tpUpdates;
        private System.Windows.Forms.LinkLabel lnkUpdates;
        private System.Windows.Forms.Label lblContact1;
        private System.Windows.Forms.Label lblUpdateVersion;
        private System.Windows.Forms.LinkLabel lnkWebsite4;
        private System.Windows.Forms.Label lblUpdateVersionHeader;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnLegal;
        private System.Windows.Forms.Label lblMainRegTM;
    }
}
