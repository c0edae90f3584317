/*
 * Shows a tip dialog that displays one entry of Tips.Items at a time, chosen by the tip index held
 * in the TMConfig passed to the constructor. The constructor sets the checkbox from that config,
 * then advances to and shows the next tip. Next Tip advances again and wraps at the end of the
 * list. The advanced index is written into the shared config on every advance, and the checkbox
 * state is written only when the form closes. Escape, Enter (through AcceptButton) and the Close
 * button all close the form through the same Close handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
    [DoNotObfuscate]
    internal class TipOfTheDayForm : KryptonForm
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTip;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label lblKnow;
        private System.Windows.Forms.PictureBox picTip;
        private System.Windows.Forms.CheckBox chkShowTips;
        private System.Windows.Forms.Button btnNextTip;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Shared with the caller rather than copied, so the tip index and show-tips flag written
        /// here are seen by whoever holds the same config object.
        /// </summary>
        private TMConfig TMConfig;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on explicit disposal, not from the finalizer
            // path.
            if( disposing )
            {
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipOfTheDayForm));
            this.picTip = new System.Windows.Forms.PictureBox();
            this.lblKnow = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.pnlTip = new System.Windows.Forms.Panel();
            this.chkShowTips = new System.Windows.Forms.CheckBox();
            this.btnNextTip = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            this.pnlTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // picTip
            // 
            this.picTip.Image = ((System.Drawing.Image)(resources.GetObject("picTip.Image")));
            this.picTip.Location = new System.Drawing.Point(32, 16);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(48, 48);
            this.picTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTip.TabIndex = 0;
            this.picTip.TabStop = false;
            // 
            // lblKnow
            // 
            this.lblKnow.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblKnow.Location = new System.Drawing.Point(104, 32);
            this.lblKnow.Name = "lblKnow";
            this.lblKnow.Size = new System.Drawing.Size(160, 24);
            this.lblKnow.TabIndex = 1;
            this.lblKnow.Text = "Did you know...";
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(32, 96);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(304, 128);
            this.lblTip.TabIndex = 2;
            // 
            // pnlTip
            // 
            this.pnlTip.BackColor = System.Drawing.Color.White;
            this.pnlTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTip.Controls.Add(this.lblKnow);
            this.pnlTip.Controls.Add(this.picTip);
            this.pnlTip.Controls.Add(this.lblTip);
            this.pnlTip.Location = new System.Drawing.Point(8, 8);
            this.pnlTip.Name = "pnlTip";
            this.pnlTip.Size = new System.Drawing.Size(368, 232);
            this.pnlTip.TabIndex = 3;
            // 
            // chkShowTips
            // 
            this.chkShowTips.Checked = true;
            this.chkShowTips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTips.Location = new System.Drawing.Point(16, 256);
            this.chkShowTips.Name = "chkShowTips";
            this.chkShowTips.Size = new System.Drawing.Size(136, 20);
            this.chkShowTips.TabIndex = 4;
            this.chkShowTips.Text = "Show tips on login";
            // 
            // btnNextTip
            // 
            this.btnNextTip.BackColor = System.Drawing.Color.Transparent;
            this.btnNextTip.Location = new System.Drawing.Point(192, 252);
            this.btnNextTip.Name = "btnNextTip";
            this.btnNextTip.Size = new System.Drawing.Size(88, 24);
            this.btnNextTip.TabIndex = 5;
            this.btnNextTip.Text = "&Next Tip";
            this.btnNextTip.UseVisualStyleBackColor = false;
            this.btnNextTip.Click += new System.EventHandler(this.btnNextTip_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(288, 252);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TipOfTheDayForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(386, 288);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNextTip);
            this.Controls.Add(this.chkShowTips);
            this.Controls.Add(this.pnlTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipOfTheDayForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TaskMerlin Tip of the Day";
            this.Closed += new System.EventHandler(this.TipOfTheDayForm_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TipOfTheDayForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            this.pnlTip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //instance constructor
        internal TipOfTheDayForm( TMConfig tmConfig )
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must be assigned before the next two steps, since both read TMConfig.Tips, and
            // ShowNextTip also writes to it.
            TMConfig = tmConfig;

            chkShowTips.Checked = TMConfig.Tips.ShowTips;

            //fake topmost window functionality
            TopMost = true;

            ShowNextTip();
        }

        private void ShowNextTip( )
        {
            // Advances before showing, so the first tip on opening is the one after the stored
            // index. The modulo wraps past the last tip, e.g. with 10 tips index 9 becomes 0.
            TMConfig.Tips.Tip = ( TMConfig.Tips.Tip + 1 ) % Tips.Items.Length;
            ShowCurrentTip();
        }

        private void	ShowCurrentTip()
        {
            // The modulo keeps a stored index at or past the list length in range. This can happen
            // when the tip list is shorter than when the index was saved.
            lblTip.Text = Tips.Items[TMConfig.Tips.Tip % Tips.Items.Length];
        }

        /// <summary>
        /// Each click also moves the stored index forward, so the position carries over to the next
        /// opening.
        /// </summary>
        private void btnNextTip_Click(object sender, System.EventArgs e)
        {
            ShowNextTip();
        }

        private void TipOfTheDayForm_Closed(object sender, System.EventArgs e)
        {
            // The checkbox is written back only when the form closes, so toggling it has no effect
            // until then.
            TMConfig.Tips.ShowTips = chkShowTips.Checked;
        }

        private void TipOfTheDayForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape goes through the Close button so it takes the same path as a click.
                    btnClose.PerformClick();
                    break;
                default:
                    // KeyData includes modifiers, so only a bare F1 opens help; Shift+F1 does not.
                    if (e.KeyData == Keys.F1)
                    {
                        Help.ShowTopic("WebHelp\\Using\\tip_of_the_day.htm");
                    }
                    break;
            }
        }

        /// <summary>
        /// Close raises the Closed event, so this path also saves the checkbox state.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
