/*
 * Shows a modal dialog that explains why a feature is locked and offers ways to license the
 * product. Callers pass one of the message constants, or other text, to Display, which builds the
 * form and blocks until it closes. On load the license button is labelled from LicenseChecker's
 * state, and it is labelled again after the license dialog reports success. Both links open their
 * own label text with query parameters appended.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
    [DoNotObfuscate]
    internal class LicenseMsgForm : KryptonForm
    {
        /// <summary>
        /// Texts that callers pass to Display as msgText; each names a feature kept for licensed or
        /// higher-edition users.
        /// </summary>
        internal const string MsgCustomType   = "Full Type customization is available to licensed users (note: Context Type customization is available during the Trial Period).";
        internal const string MsgCustomImages = "Adding new images to the Image Library is available to licensed users.";
        internal const string MsgPrintHTML    = "Printing HTML reports is available to TaskMerlin Professional Edition users.";
        internal const string MsgPassword     = "Setting and changing of passwords is available to licensed users.";
        internal const string MsgUpdate       = "Your evaluation period has ended. Purchasing a license is required to create new items.";
        internal const string MsgCustomPermissions = "Managing user permission templates is available to TaskMerlin Professional Edition users.";
        internal const string MsgReplicate = "User configuration replication is available to TaskMerlin Professional Edition users.";

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblMsgText;
        private System.Windows.Forms.PictureBox pbMsgIcon;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox grpLicense;
        private System.Windows.Forms.Label lblLicenseMsg;
        private System.Windows.Forms.LinkLabel lnkLicense;
        private System.Windows.Forms.Button btnLicense;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        /// <summary>
        /// Kept from the constructor only to hand to LicenseChecker.ShowLicenseDialog when the
        /// license button is clicked.
        /// </summary>
        AppOptions Options;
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
            this.lblMsgText = new System.Windows.Forms.Label();
            this.pbMsgIcon = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpLicense = new System.Windows.Forms.GroupBox();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblLicenseMsg = new System.Windows.Forms.Label();
            this.lnkLicense = new System.Windows.Forms.LinkLabel();
            this.btnLicense = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbMsgIcon)).BeginInit();
            this.grpLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMsgText
            // 
            this.lblMsgText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgText.Location = new System.Drawing.Point(56, 8);
            this.lblMsgText.Name = "lblMsgText";
            this.lblMsgText.Size = new System.Drawing.Size(320, 48);
            this.lblMsgText.TabIndex = 44;
            this.lblMsgText.Text = "Message Text";
            this.lblMsgText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbMsgIcon
            // 
            this.pbMsgIcon.Location = new System.Drawing.Point(16, 16);
            this.pbMsgIcon.Name = "pbMsgIcon";
            this.pbMsgIcon.Size = new System.Drawing.Size(32, 32);
            this.pbMsgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMsgIcon.TabIndex = 43;
            this.pbMsgIcon.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(296, 248);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 38;
            this.btnClose.Text = "Close";
            // 
            // grpLicense
            // 
            this.grpLicense.Controls.Add( this.lnkWebsite );
            this.grpLicense.Controls.Add(this.lblLicenseMsg);
            this.grpLicense.Controls.Add(this.lnkLicense);
            this.grpLicense.Controls.Add(this.btnLicense);
            this.grpLicense.Location = new System.Drawing.Point(16, 72);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.Size = new System.Drawing.Size(360, 168);
            this.grpLicense.TabIndex = 45;
            this.grpLicense.TabStop = false;
            this.grpLicense.Text = "How to license TaskMerlin ...";
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.Location = new System.Drawing.Point(32, 144);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(296, 16);
            this.lnkWebsite.TabIndex = 45;
            this.lnkWebsite.TabStop = true;
            this.lnkWebsite.Text = "www.productsite.example";
            this.lnkWebsite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // lblLicenseMsg
            // 
            this.lblLicenseMsg.Location = new System.Drawing.Point(28, 32);
            this.lblLicenseMsg.Name = "lblLicenseMsg";
            this.lblLicenseMsg.Size = new System.Drawing.Size(304, 32);
            this.lblLicenseMsg.TabIndex = 42;
            this.lblLicenseMsg.Text = "To purchase TaskMerlin and receive your license key, please visit:";
            // 
            // lnkLicense
            // 
            this.lnkLicense.Location = new System.Drawing.Point(28, 64);
            this.lnkLicense.Name = "lnkLicense";
            this.lnkLicense.Size = new System.Drawing.Size(224, 16);
            this.lnkLicense.TabIndex = 43;
            this.lnkLicense.TabStop = true;
            this.lnkLicense.Text = "http://www.productsite.example/order.aspx";
            this.lnkLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLicense_LinkClicked);
            // 
            // btnLicense
            // 
            this.btnLicense.Location = new System.Drawing.Point(28, 96);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(200, 24);
            this.btnLicense.TabIndex = 44;
            this.btnLicense.Text = "Enter &License Information";
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // LicenseMsgForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 280);
            this.Controls.Add(this.grpLicense);
            this.Controls.Add(this.lblMsgText);
            this.Controls.Add(this.pbMsgIcon);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseMsgForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Drabetro TaskMerlin";
            this.Load += new System.EventHandler(this.LicenseMsgForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbMsgIcon)).EndInit();
            this.grpLicense.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        internal LicenseMsgForm( AppOptions options, string msgText )
        {
            // Must run first so the label and picture box exist before their text and image are
            // set below.
            InitializeComponent();
            Options = options;
            lblMsgText.Text = msgText;
            this.Icon = Product.AppIcon;
            pbMsgIcon.Image = WinAPIEngine.IconToAlphaBitmap( SystemIcons.Information );
        }

        internal static void Display( AppOptions options, string msgText )
        {
            LicenseMsgForm lmForm = new LicenseMsgForm( options, msgText );
            lmForm.ShowDialog();
        }

        private void LicenseMsgForm_Load( object sender, System.EventArgs e )
        {
            SetLicenseButton();
            // Setting TopMost and clearing it at once brings the dialog in front of other windows
            // without leaving it always on top.
            TopMost = true;
            TopMost = false;
        }

        /// <summary>
        /// The label depends only on LicenseChecker.NotLicensed, so this can be called again after
        /// licensing to refresh it.
        /// </summary>
        private void SetLicenseButton()
        {
            if ( LicenseChecker.NotLicensed )
            {
                btnLicense.Text = "Enter &License Information";
            }
            else
            {
                btnLicense.Text = "Change &License Information";
            }
        }
                
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
                
        private string QueryStringParameters( int id )
        {
            // With id 0 the suffix reads ?prod=<installed product>&ver=<version>&id=lmf0; it is
            // appended straight to the link text, so text that already held a query string would
            // end up with two '?'.
            return "?prod=" + LicenseChecker.InstalledProduct + "&ver=" + Product.Version.ToString() + "&id=lmf" + id.ToString();
        }

        private void lnkWebsite_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
        {
            Drabetro.TaskMerlin.Utils.Hyperlink.FollowLink( lnkWebsite.Text + QueryStringParameters( 0 ) );
        }

        private void lnkLicense_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
        {
            Drabetro.TaskMerlin.Utils.Hyperlink.FollowLink( lnkLicense.Text + QueryStringParameters( 0 ) );
        }

        private void btnLicense_Click( object sender, System.EventArgs e )
        {
            // When the license dialog returns false, the button keeps its current label.
            if ( !LicenseChecker.ShowLicenseDialog( Options ) )
            {
                return;
            }
            SetLicenseButton();
        }
    }
}
