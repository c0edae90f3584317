/*
 * Shows the trial-period purchase dialog. On Load it sets the icons, fills the evaluation labels,
 * swaps the designer title for one built from the product name and major version, and loads a rich
 * text sales page whose links carry their target URLs as hidden text. Button and text links all
 * get the query string from QueryStringParameters, whose small numeric id records which link was
 * used. A successful license key entry closes the form with OK, and a failed one leaves it open.
 * Clicked text links are parsed back into a URL before opening, and parse failures appear as a
 * warning rather than an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Purchase reminder shown during the trial. Both Continue Evaluation (via its designer
	/// DialogResult) and a successful key entry close it with OK, so the caller cannot tell them
	/// apart by result alone.
	/// </summary>
	[DoNotObfuscate]
	internal class RForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// Passed on to the evaluation label update and to license key entry.
		/// </summary>
		private AppOptions AppOptions;
		private System.ComponentModel.IContainer components;
		private PictureBox pbIf;
		private PictureBox pbIcon;
		private Panel pnlMain;
		private Label lblMain;
		private Label lblEvaluationPeriod;
		private Button btnOrder;
		private Button btnContinue;
		private Button btnContact;
		private Button btnLicense;
		private Drabetro.Riverview.RichTextBoxEx rtbMain;
      private Label lblMainSub;

		/// <summary>
		/// InitializeComponent must run first so every control exists before Load fires. appOptions
		/// is only stored here and read later, in Load and in the license button handler.
		/// </summary>
		internal RForm( AppOptions appOptions )
		{
			InitializeComponent();
			AppOptions	= appOptions;
		}

		private void RForm_Load(object sender, System.EventArgs e)
		{
			Icon			= Product.AppIcon;
			// pbIcon is 64 by 64 with StretchImage in the designer, so a 64 pixel image fills it
			// without rescaling.
			pbIcon.Image	= Product.Image(64);
         // The designer gives this button no image, so without this line it would show text only.
         // MiddleLeft alignment puts the image to the left of the right-aligned caption.
         btnContinue.Image = Product.Image(48);
			// lblMainSub has no designer text, so it stays empty unless this call fills it. The
			// designer text of lblEvaluationPeriod is only a placeholder for this update.
			LicenseDialogs.Handler.UpdateEvaluationLabels( AppOptions, this, lblMainSub, lblEvaluationPeriod );
         // Replaces the designer title with one that carries the major version only, e.g. "Version
         // 3" rather than the full version.
         Text = "Buy " + Product.Name + " Version " + Product.Version.Major + 
             " Now - Receive your license key in less than 10 minutes!";
			rtbMain.SelectionIndent = 20;
			// Each link is hidden text (\v ... \v0) holding an id and URL, followed by the visible
			// link words. The link click handler parses that hidden part, so keep the format
			// intact when editing.
			RTF.LoadRtf( rtbMain, System.String.Concat( 
				  @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Tahoma;}{\f1\fnil\fcharset2 Symbol;}}{\colortbl ;\red100\green135\blue219;\red128\green0\blue0;}\viewkind4\uc1\pard\li80\cf1\b\f0\fs26 Welcome to " + Product.Name + @"!\cf0\b0\fs17\par\par\fs16 " + Product.Name
				+ @" helps you manage projects, track tasks and get things done. Unlike most task managers, " + Product.Name
				+ @" offers complete flexibility for naming, structuring, and viewing your tasks. With fast search and point-and-click filtering, your information is always at your fingertips. If you have any questions, don't hesitate to \protect\v a3cedf50-96b9-494e-bdca-2399a0c86f32#Url#10#http://www.vendor.example/contact.aspx"
				+ QueryStringParameters( 1 ) + @"\v0 contact us\protect0 ."
				+ @"\par\par\cf2\b\fs20 6 Reasons To Order " + Product.Name + @" Now\cf0\fs17\par\b0\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-300\li380 Only $49 (US)\par{\pntext\f1\'B7\tab}30 day money back guarantee\par{\pntext\f1\'B7\tab}License key e-mailed to you immediately\par{\pntext\f1\'B7\tab}No more trial period limitations and evaluation screens\par{\pntext\f1\'B7\tab}Unlocked features such as status type customization and password protection\par{\pntext\f1\'B7\tab}Support and upgrade packages available to suit your needs\par\pard\li80\par\cf2\b\fs20 Get Even More With The Professional Edition\cf0\fs17\par\b0\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-300\li380 Share and update tasks with your team over your office network\par{\pntext\f1\'B7\tab}Advanced features, such as user configuration wizards and templates\par{\pntext\f1\'B7\tab}Click to \protect\v 65c6469c-39e1-46a7-8b19-caebc2232849#Url#7#http://www.vendor.example/compare.aspx"
				+ QueryStringParameters( 0 ) 
				+ @"\v0 compare\protect0  the Personal and Professional Editions\par{\pntext\f1\'B7\tab}Only $99 (US) per PC - see also our \protect\v 969ea72b-643f-4a10-84f9-d831e5d5f6b2#Url#16#http://www.vendor.example/order.aspx"
				+ QueryStringParameters( 1 )
				+ @"\v0 volume discounts\protect0\par\pard\li80\par \b Ordering " + Product.Name 
				+ @" is fast, secure and easy \b0 - take a moment to do it \protect\v 6d82d46b-02f6-447b-ad0b-d30fce8e8e6e#Url#3#http://www.vendor.example/order.aspx"
				+ QueryStringParameters( 2 ) + @"\v0 now\protect0 !\par}" ) );
			// Selecting all text makes the indent below apply to the whole loaded document. The
			// indent set before loading does not carry over to the new content.
			rtbMain.SelectAll();
			rtbMain.SelectionStart = 0;
			rtbMain.SelectionIndent = 20;
			rtbMain.ShowLinks(false);  // get rid of silly  link hint lines under text
			// Set last so the formatting changes above are made before editing is locked.
			rtbMain.ReadOnly = true;
		}

		/// <summary>
		/// Tags a URL with product, version and which link was used. For id 2 this gives
		/// "?prod=&lt;code&gt;&amp;ver=&lt;version&gt;&amp;id=lf2".
		/// </summary>
		private string QueryStringParameters( int id )
		{
			// Uses the full version object, unlike the window title, which takes only Major.
			return "?prod=" + App.LicenseChecker.ProductCode + "&ver=" 
				+ Product.Version + "&id=lf" + id;
		}

		private void btnOrder_Click(object sender, System.EventArgs e)
		{
			// Both the Buy Now and Contact Us buttons, and the compare link in the text, use id 0,
			// so the id alone cannot tell these three apart. The text links for contact and volume
			// discounts use 1, and the closing order link uses 2.
			Hyperlink.FollowLink( Product.OrderUrl + QueryStringParameters( 0 ) );
		}

		private void btnLicense_Click(object sender, System.EventArgs e)
		{
			// The dialog stays open unless a key was actually entered.
			bool haveLicenseKey	= App.LicenseChecker.EnterLicenseKey( AppOptions );
			// On false the form stays open, so the user can still buy or continue the evaluation.
			if (haveLicenseKey)
			{
				// Setting DialogResult closes a form shown with ShowDialog. Close() also closes it
				// if it was shown modelessly.
				DialogResult	= DialogResult.OK;
				Close();
			}
		}

		private void btnContact_Click(object sender, System.EventArgs e)
		{
			Hyperlink.FollowLink( Product.ContactUrl + QueryStringParameters( 0 ) );
		}

		private void rtbMain_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			Drabetro.Riverview.RichTextBoxEx.LinkInfo	li;
			// Malformed link text is reported to the user and not followed, rather than throwing
			// out of the event.
			try
			{
				li	= new Drabetro.Riverview.RichTextBoxEx.LinkInfo( e.LinkText );
			}
			catch (Exception ex)
			{
				// The raw link text goes into the message so that a broken hidden link format can
				// be seen as it stands.
				MessageBox.Show( "Unable to parse [" + e.LinkText + "]: " + ex.Message, 
					"Open Link Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
			// li.Url already includes the query string appended in Load, so nothing is added here,
			// unlike in the button handlers.
			Hyperlink.FollowLink( li.Url );
		}

		private void rtbMain_MouseDown(object sender, MouseEventArgs e)
		{
			// The text box only displays content, so the caret is hidden whenever the user clicks
			// into it.
			CaretHelper.HideCaret(rtbMain);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Runs whether or not disposing is true, so the base form always gets to release its
			// own resources and child controls.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RForm));
			this.pbIf = new System.Windows.Forms.PictureBox();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.rtbMain = new Drabetro.Riverview.RichTextBoxEx();
			this.btnContinue = new System.Windows.Forms.Button();
			this.btnContact = new System.Windows.Forms.Button();
			this.btnLicense = new System.Windows.Forms.Button();
			this.btnOrder = new System.Windows.Forms.Button();
			this.lblEvaluationPeriod = new System.Windows.Forms.Label();
			this.lblMain = new System.Windows.Forms.Label();
         this.lblMainSub = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.pbIf)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbIf
			// 
			this.pbIf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbIf.Image = ((System.Drawing.Image)(resources.GetObject("pbIf.Image")));
			this.pbIf.Location = new System.Drawing.Point(542, 56);
			this.pbIf.Name = "pbIf";
			this.pbIf.Size = new System.Drawing.Size(80, 18);
			this.pbIf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbIf.TabIndex = 56;
			this.pbIf.TabStop = false;
			// 
			// pbIcon
			// 
			this.pbIcon.Location = new System.Drawing.Point(16, 8);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(64, 64);
			this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbIcon.TabIndex = 55;
			this.pbIcon.TabStop = false;
			// 
			// pnlMain
			// 
			this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.rtbMain);
			this.pnlMain.Controls.Add(this.btnContinue);
			this.pnlMain.Controls.Add(this.btnContact);
			this.pnlMain.Controls.Add(this.btnLicense);
			this.pnlMain.Controls.Add(this.btnOrder);
			this.pnlMain.Location = new System.Drawing.Point(0, 80);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(639, 397);
			this.pnlMain.TabIndex = 54;
			// 
			// rtbMain
			// 
			this.rtbMain.AcceptsTab = true;
			this.rtbMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.rtbMain.BulletIndent = 20;
			this.rtbMain.HasContextMenuStrip = false;
			this.rtbMain.Location = new System.Drawing.Point(16, 16);
			this.rtbMain.Name = "rtbMain";
			this.rtbMain.Size = new System.Drawing.Size(428, 365);
			this.rtbMain.TabIndex = 86;
			this.rtbMain.TabStop = false;
			this.rtbMain.Text = "";
			this.rtbMain.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbMain_LinkClicked);
			this.rtbMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbMain_MouseDown);
			// 
			// btnContinue
			// 
			this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnContinue.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnContinue.Location = new System.Drawing.Point(460, 318);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(162, 62);
			this.btnContinue.TabIndex = 83;
			this.btnContinue.Text = "&Continue Evaluation";
			this.btnContinue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnContinue.UseVisualStyleBackColor = false;
			// 
			// btnContact
			// 
			this.btnContact.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnContact.Image = ((System.Drawing.Image)(resources.GetObject("btnContact.Image")));
			this.btnContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnContact.Location = new System.Drawing.Point(460, 152);
			this.btnContact.Name = "btnContact";
			this.btnContact.Size = new System.Drawing.Size(162, 62);
			this.btnContact.TabIndex = 82;
			this.btnContact.Text = "&Contact Us          ";
			this.btnContact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnContact.UseVisualStyleBackColor = false;
			this.btnContact.Click += new System.EventHandler(this.btnContact_Click);
			// 
			// btnLicense
			// 
			this.btnLicense.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnLicense.Image = ((System.Drawing.Image)(resources.GetObject("btnLicense.Image")));
			this.btnLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLicense.Location = new System.Drawing.Point(460, 84);
			this.btnLicense.Name = "btnLicense";
			this.btnLicense.Size = new System.Drawing.Size(162, 62);
			this.btnLicense.TabIndex = 81;
			this.btnLicense.Text = "&Enter License Key  ";
			this.btnLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnLicense.UseVisualStyleBackColor = false;
			this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
			// 
			// btnOrder
			// 
			this.btnOrder.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btnOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnOrder.Image")));
			this.btnOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOrder.Location = new System.Drawing.Point(460, 16);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(162, 62);
			this.btnOrder.TabIndex = 64;
			this.btnOrder.Text = "&Buy Now            ";
			this.btnOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOrder.UseVisualStyleBackColor = false;
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// lblEvaluationPeriod
			// 
			this.lblEvaluationPeriod.AutoSize = true;
			this.lblEvaluationPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEvaluationPeriod.Location = new System.Drawing.Point(104, 38);
			this.lblEvaluationPeriod.Name = "lblEvaluationPeriod";
			this.lblEvaluationPeriod.Size = new System.Drawing.Size(279, 13);
			this.lblEvaluationPeriod.TabIndex = 66;
			this.lblEvaluationPeriod.Text = "30 days of your 30 day evaluation period remain";
			// 
			// lblMain
			// 
			this.lblMain.AutoSize = true;
			this.lblMain.BackColor = System.Drawing.Color.White;
			this.lblMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMain.Location = new System.Drawing.Point(104, 18);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new System.Drawing.Size(245, 18);
			this.lblMain.TabIndex = 53;
			this.lblMain.Text = "Thank you for using TaskMerlin";
			// 
			// lblMainSub
			// 
			this.lblMainSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMainSub.ForeColor = System.Drawing.Color.Red;
			this.lblMainSub.Location = new System.Drawing.Point(104, 56);
			this.lblMainSub.Name = "lblMainSub";
			this.lblMainSub.Size = new System.Drawing.Size(279, 13);
			this.lblMainSub.TabIndex = 67;
			// 
			// RForm
			// 
			this.AcceptButton = this.btnOrder;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(634, 474);
			this.Controls.Add(this.lblMainSub);
			this.Controls.Add(this.pbIf);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.lblMain);
			this.Controls.Add(this.lblEvaluationPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Buy TaskMerlin Now - Receive your license key in less than 10 minutes!";
			this.Load += new System.EventHandler(this.RForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbIf)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
