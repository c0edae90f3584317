using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin.App
{
    /// <summary>
    /// Form based on the KryptonForm
    /// </summary>
    [DoNotObfuscate]
    internal class ReminderMessageForm : KryptonForm
    {
        #region Constructor

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbItem;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Timer timerPopup;

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (components != null)
                {
                    // Also disposes timerPopup, which was created inside this container.
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReminderMessageForm));
            this.pbItem = new System.Windows.Forms.PictureBox();
            this.lblSummary = new System.Windows.Forms.Label();
            this.timerPopup = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbItem)).BeginInit();
            this.SuspendLayout();
            // 
            // pbItem
            // 
            this.pbItem.Image = ((System.Drawing.Image)(resources.GetObject("pbItem.Image")));
            this.pbItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbItem.Location = new System.Drawing.Point(8, 16);
            this.pbItem.Name = "pbItem";
            this.pbItem.Size = new System.Drawing.Size(16, 16);
            this.pbItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbItem.TabIndex = 62;
            this.pbItem.TabStop = false;
            // 
            // lblSummary
            // 
            this.lblSummary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSummary.Location = new System.Drawing.Point(28, 18);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(232, 14);
            this.lblSummary.TabIndex = 61;
            this.lblSummary.Text = "Summary";
            this.lblSummary.UseMnemonic = false;
            // 
            // timerPopup
            // 
            this.timerPopup.Tick += new System.EventHandler(this.timerPopup_Tick);
            // 
            // ReminderMessageForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(268, 48);
            this.Controls.Add(this.pbItem);
            this.Controls.Add(this.lblSummary);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ReminderMessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Reminder!";
            this.Closed += new System.EventHandler(this.ReminderMessageForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.pbItem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the ReminderMessageForm class.
        /// </summary>
        internal ReminderMessageForm(Image image, string text, int interval)
        {
            // Must run first so pbItem, lblSummary and timerPopup exist before they are set.
            InitializeComponent();
            // Tracks only the newest window; a later instance overwrites this reference, and the
            // Closed handler clears it.
            ThisForm = this;
            SetImage(image);
            SetText(text);

            // Start the timer
            timerPopup.Interval = interval;
            timerPopup.Start();
        }

        internal void SetImage(Image image)
        {
            pbItem.Image = image;
        }

        internal void SetText(string text)
        {
            lblSummary.Text = text;
        }

        internal void Reset(int interval)
        {
                // Stopping first makes the countdown restart from the full new interval, in
                // milliseconds, which must be at least 1.
                timerPopup.Stop();
                timerPopup.Interval = interval;
                timerPopup.Start();
        }

        internal static ReminderMessageForm ThisForm = null;

        #region private void ReminderMessageForm_Closed(object sender, EventArgs e)
        private void ReminderMessageForm_Closed(object sender, EventArgs e)
        {
            // Cleared when any instance closes, so callers do not reach a closed form through this
            // field.
            ThisForm = null;
        }
        #endregion
       
        #region private void timerPopup_Tick(object sender, EventArgs e)
        private void timerPopup_Tick(object sender, EventArgs e)
        {
            // Stop before closing so no further tick arrives while the form shuts down.
            timerPopup.Stop();
            this.Close();
        }
        #endregion

        #endregion Constructor
    }
}
