using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
    internal partial class RepeatDateForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        DBCptLayers DBLayers;
        ItemCpt Cpt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeatDateForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.dtRangeEndBy = new System.Windows.Forms.DateTimePicker();
            this.rbRangeEndBy = new System.Windows.Forms.RadioButton();
            this.rbRangeEndNever = new System.Windows.Forms.RadioButton();
            this.dtRangeStart = new System.Windows.Forms.DateTimePicker();
            this.lblRangeStart = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.cbDateStart = new System.Windows.Forms.ComboBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblDoc = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pnlMain.SuspendLayout();
            this.grpRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.grpRange);
            this.pnlMain.Controls.Add(this.lblInterval);
            this.pnlMain.Controls.Add(this.cbDateStart);
            this.pnlMain.Controls.Add(this.btnHelp);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Name = "pnlMain";
            // 
            // grpRange
            // 
            this.grpRange.Controls.Add(this.dtRangeEndBy);
            this.grpRange.Controls.Add(this.rbRangeEndBy);
            this.grpRange.Controls.Add(this.rbRangeEndNever);
            this.grpRange.Controls.Add(this.dtRangeStart);
            this.grpRange.Controls.Add(this.lblRangeStart);
            resources.ApplyResources(this.grpRange, "grpRange");
            this.grpRange.Name = "grpRange";
            this.grpRange.TabStop = false;
            // 
            // dtRangeEndBy
            // 
            resources.ApplyResources(this.dtRangeEndBy, "dtRangeEndBy");
            this.dtRangeEndBy.Name = "dtRangeEndBy";
            // 
            // rbRangeEndBy
            // 
            resources.ApplyResources(this.rbRangeEndBy, "rbRangeEndBy");
            this.rbRangeEndBy.Name = "rbRangeEndBy";
            this.rbRangeEndBy.UseVisualStyleBackColor = true;
            this.rbRangeEndBy.CheckedChanged += new System.EventHandler(this.rbRangeEndBy_CheckedChanged);
            // 
            // rbRangeEndNever
            // 
            resources.ApplyResources(this.rbRangeEndNever, "rbRangeEndNever");
            this.rbRangeEndNever.Checked = true;
            this.rbRangeEndNever.Name = "rbRangeEndNever";
            this.rbRangeEndNever.TabStop = true;
            this.rbRangeEndNever.UseVisualStyleBackColor = true;
            this.rbRangeEndNever.CheckedChanged += new System.EventHandler(this.rbRangeEndNever_CheckedChanged);
            // 
            // dtRangeStart
            // 
            resources.ApplyResources(this.dtRangeStart, "dtRangeStart");
            this.dtRangeStart.Name = "dtRangeStart";
            // 
            // lblRangeStart
            // 
            resources.ApplyResources(this.lblRangeStart, "lblRangeStart");
            this.lblRangeStart.Name = "lblRangeStart";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // cbDateStart
            // 
            this.cbDateStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDateStart.FormattingEnabled = true;
            resources.ApplyResources(this.cbDateStart, "cbDateStart");
            this.cbDateStart.Name = "cbDateStart";
            this.cbDateStart.SelectedIndexChanged += new System.EventHandler(this.cbDateStart_SelectedIndexChanged);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblDoc
            // 
            resources.ApplyResources(this.lblDoc, "lblDoc");
            this.lblDoc.Name = "lblDoc";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // RepeatDateForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblDoc);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepeatDateForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EditUserForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RepeatDateForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDoc;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ComboBox cbDateStart;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.GroupBox grpRange;
        private System.Windows.Forms.DateTimePicker dtRangeEndBy;
        private System.Windows.Forms.RadioButton rbRangeEndBy;
        private System.Windows.Forms.RadioButton rbRangeEndNever;
        private System.Windows.Forms.DateTimePicker dtRangeStart;
        private System.Windows.Forms.Label lblRangeStart;
    }
}
