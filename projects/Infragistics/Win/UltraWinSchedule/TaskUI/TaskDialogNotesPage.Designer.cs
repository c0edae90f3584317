namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
    partial class TaskDialogNotesPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskDialogNotesPage));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblNotes = new Infragistics.Win.Misc.UltraLabel();
            this.formattedTxtEditorNotes = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.buttonContainerPanel = new Infragistics.Win.Misc.UltraPanel();
            this.btnCenterAlign = new Infragistics.Win.Misc.UltraButton();
            this.btnLeftAlign = new Infragistics.Win.Misc.UltraButton();
            this.btnRightAlign = new Infragistics.Win.Misc.UltraButton();
            this.btnObject = new Infragistics.Win.Misc.UltraButton();
            this.btnFontDialog = new Infragistics.Win.Misc.UltraButton();
            this.fontDialogForNotes = new System.Windows.Forms.FontDialog();
            this.buttonContainerPanel.ClientArea.SuspendLayout();
            this.buttonContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(17, 11);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(41, 17);
            this.lblNotes.TabIndex = 1;
            this.lblNotes.Text = "Notes:";
            // 
            // formattedTxtEditorNotes
            // 
            this.formattedTxtEditorNotes.Location = new System.Drawing.Point(16, 62);
            this.formattedTxtEditorNotes.Name = "formattedTxtEditorNotes";
            this.formattedTxtEditorNotes.Size = new System.Drawing.Size(598, 185);
            this.formattedTxtEditorNotes.TabIndex = 37;
            this.formattedTxtEditorNotes.Value = "";
            // 
            // buttonContainerPanel
            // 
            this.buttonContainerPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;            
            // 
            // buttonContainerPanel.ClientArea
            // 
            this.buttonContainerPanel.ClientArea.Controls.Add(this.btnCenterAlign);
            this.buttonContainerPanel.ClientArea.Controls.Add(this.btnLeftAlign);
            this.buttonContainerPanel.ClientArea.Controls.Add(this.btnRightAlign);
            this.buttonContainerPanel.ClientArea.Controls.Add(this.btnObject);
            this.buttonContainerPanel.ClientArea.Controls.Add(this.btnFontDialog);
            this.buttonContainerPanel.Location = new System.Drawing.Point(16, 28);
            this.buttonContainerPanel.Name = "buttonContainerPanel";
            this.buttonContainerPanel.Size = new System.Drawing.Size(598, 32);
            this.buttonContainerPanel.TabIndex = 36;
            // 
            // btnCenterAlign
            // 
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.btnCenterAlign.Appearance = appearance3;
            this.btnCenterAlign.Location = new System.Drawing.Point(71, 0);
            this.btnCenterAlign.Name = "btnCenterAlign";
            this.btnCenterAlign.Size = new System.Drawing.Size(24, 24);
            this.btnCenterAlign.TabIndex = 5;
            this.btnCenterAlign.Text = "Ctr";
            this.btnCenterAlign.Click += new System.EventHandler(this.btnCenterAlign_Click);
            // 
            // btnLeftAlign
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.btnLeftAlign.Appearance = appearance1;
            this.btnLeftAlign.Location = new System.Drawing.Point(37, 0);
            this.btnLeftAlign.Name = "btnLeftAlign";
            this.btnLeftAlign.Size = new System.Drawing.Size(24, 24);
            this.btnLeftAlign.TabIndex = 4;
            this.btnLeftAlign.Text = "Lft";
            this.btnLeftAlign.Click += new System.EventHandler(this.btnLeftAlign_Click);
            // 
            // btnRightAlign
            // 
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.btnRightAlign.Appearance = appearance4;
            this.btnRightAlign.Location = new System.Drawing.Point(105, 0);
            this.btnRightAlign.Name = "btnRightAlign";
            this.btnRightAlign.Size = new System.Drawing.Size(24, 24);
            this.btnRightAlign.TabIndex = 6;
            this.btnRightAlign.Text = "Rt";
            this.btnRightAlign.Click += new System.EventHandler(this.btnRightAlign_Click);
            // 
            // btnObject
            // 
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            this.btnObject.Appearance = appearance5;
            this.btnObject.Location = new System.Drawing.Point(139, 0);
            this.btnObject.Name = "btnObject";
            this.btnObject.Size = new System.Drawing.Size(24, 24);
            this.btnObject.TabIndex = 7;
            this.btnObject.Text = "Obj";
            this.btnObject.Click += new System.EventHandler(this.btnObject_Click);
            // 
            // btnFontDialog
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.btnFontDialog.Appearance = appearance2;
            this.btnFontDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFontDialog.Location = new System.Drawing.Point(3, 0);
            this.btnFontDialog.Name = "btnFontDialog";
            this.btnFontDialog.Size = new System.Drawing.Size(24, 24);
            this.btnFontDialog.TabIndex = 3;
            this.btnFontDialog.Click += new System.EventHandler(this.btnFontDialog_Click);
            // 
            // TaskDialogNotesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonContainerPanel);
            this.Controls.Add(this.formattedTxtEditorNotes);
            this.Controls.Add(this.lblNotes);
            this.Name = "TaskDialogNotesPage";
            this.Size = new System.Drawing.Size(630, 260);
            this.buttonContainerPanel.ClientArea.ResumeLayout(false);
            this.buttonContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel lblNotes;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor formattedTxtEditorNotes;
        private Infragistics.Win.Misc.UltraPanel buttonContainerPanel;
        private Infragistics.Win.Misc.UltraButton btnCenterAlign;
        private Infragistics.Win.Misc.UltraButton btnLeftAlign;
        private Infragistics.Win.Misc.UltraButton btnRightAlign;
        private Infragistics.Win.Misc.UltraButton btnObject;
        private Infragistics.Win.Misc.UltraButton btnFontDialog;
        private System.Windows.Forms.FontDialog fontDialogForNotes;
    }
}
