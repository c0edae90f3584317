/*
 * Lets the user edit one filter layer's view tree inside an embedded FilterViewDesigner and save
 * it. The constructor binds the designer to the layer and tree view and subscribes to TreeChanged,
 * so the Apply button's Enabled flag tracks whether edits are unsaved. The OK button, the close
 * handler and the Apply button all read that flag, and each save goes through SaveChanges.
 * SaveChanges stores the tree on the layer, writes the user's settings and raises ViewSaved.
 * Dispose detaches the tree handler and terminates the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.TaskMerlin.View;

namespace Drabetro.TaskMerlin
{
  [DoNotObfuscate]
  class ManageFilterViewForm : ComponentFactory.Krypton.Toolkit.KryptonForm{
    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.HelpProvider hlpMain;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.LinkLabel lnkList;
    private System.Windows.Forms.Label lblDesc;
    private System.Windows.Forms.PictureBox pbIcon;
    private Drabetro.TaskMerlin.View.FilterViewDesigner vdMain;
    private System.ComponentModel.Container components = null;

    private DBCptLayers DBLayers;
    private FilterCptLayer Layer;

    /// <summary>
    /// Read from DBLayers on every access, so it works only after the constructor has set DBLayers.
    /// </summary>
    private ActorCpt UserCpt{get{return DBLayers.LoginCpt;}}

    /// <summary>
    /// Read only at load, where false hides the link to the full filter list.
    /// </summary>
    private bool CanManageFilter = true;

    private void InitializeComponent(){
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageFilterViewForm));
      this.pnlMain = new System.Windows.Forms.Panel();
      this.vdMain = new Drabetro.TaskMerlin.View.FilterViewDesigner();
      this.lnkList = new System.Windows.Forms.LinkLabel();
      this.btnApply = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.hlpMain = new System.Windows.Forms.HelpProvider();
      this.lblDesc = new System.Windows.Forms.Label();
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
      this.pnlMain.Controls.Add(this.vdMain);
      this.pnlMain.Controls.Add(this.lnkList);
      this.pnlMain.Controls.Add(this.btnApply);
      this.pnlMain.Controls.Add(this.btnHelp);
      this.pnlMain.Controls.Add(this.btnCancel);
      this.pnlMain.Controls.Add(this.btnOK);
      this.pnlMain.Location = new System.Drawing.Point(0, 80);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(353, 330);
      this.pnlMain.TabIndex = 2;
      // 
      // vdMain
      // 
      this.vdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
      this.vdMain.Location = new System.Drawing.Point(0, 0);
      this.vdMain.Name = "vdMain";
      this.vdMain.Size = new System.Drawing.Size(350, 254);
      this.vdMain.TabIndex = 2;
      // 
      // lnkList
      // 
      this.lnkList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lnkList.AutoSize = true;
      this.lnkList.Location = new System.Drawing.Point(8, 257);
      this.lnkList.Name = "lnkList";
      this.lnkList.Size = new System.Drawing.Size(97, 13);
      this.lnkList.TabIndex = 10;
      this.lnkList.TabStop = true;
      this.lnkList.Text = "View list of all filters";
      this.lnkList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkList_LinkClicked);
      // 
      // btnApply
      // 
      this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.hlpMain.SetHelpString(this.btnApply, "Save any changes you have made.");
      this.btnApply.Location = new System.Drawing.Point(176, 287);
      this.btnApply.Name = "btnApply";
      this.hlpMain.SetShowHelp(this.btnApply, true);
      this.btnApply.Size = new System.Drawing.Size(75, 23);
      this.btnApply.TabIndex = 52;
      this.btnApply.Text = "Apply";
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.hlpMain.SetHelpString(this.btnHelp, "Show the help topic for the dialog box.");
      this.btnHelp.Location = new System.Drawing.Point(256, 287);
      this.btnHelp.Name = "btnHelp";
      this.hlpMain.SetShowHelp(this.btnHelp, true);
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 53;
      this.btnHelp.Text = "Help";
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.hlpMain.SetHelpString(this.btnCancel, "Close the dialog box and cancel any changes you have made.");
      this.btnCancel.Location = new System.Drawing.Point(96, 287);
      this.btnCancel.Name = "btnCancel";
      this.hlpMain.SetShowHelp(this.btnCancel, true);
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 51;
      this.btnCancel.Text = "Cancel";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.hlpMain.SetHelpString(this.btnOK, "Close the dialog box and save any changes you have made.");
      this.btnOK.Location = new System.Drawing.Point(16, 287);
      this.btnOK.Name = "btnOK";
      this.hlpMain.SetShowHelp(this.btnOK, true);
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 50;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // lblDesc
      // 
      this.lblDesc.AutoSize = true;
      this.lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblDesc.Location = new System.Drawing.Point(72, 32);
      this.lblDesc.Name = "lblDesc";
      this.lblDesc.Size = new System.Drawing.Size(197, 13);
      this.lblDesc.TabIndex = 1;
      this.lblDesc.Text = "Customize your view of the Filters";
      // 
      // pbIcon
      // 
      this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
      this.pbIcon.Location = new System.Drawing.Point(16, 16);
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.Size = new System.Drawing.Size(48, 48);
      this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbIcon.TabIndex = 17;
      this.pbIcon.TabStop = false;
      // 
      // ManageFilterViewForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(347, 402);
      this.Controls.Add(this.pbIcon);
      this.Controls.Add(this.lblDesc);
      this.Controls.Add(this.pnlMain);
      this.HelpButton = true;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(363, 400);
      this.Name = "ManageFilterViewForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Manage Filters";
      this.Load += new System.EventHandler(this.ManageFilterViewForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageFilterViewForm_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ManageFilterViewForm_KeyDown);
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Raised once per successful save, after the user's settings are written, with the saved layer
    /// in the event arguments.
    /// </summary>
    internal event CptLayerEventHandler ViewSaved;

    /// <summary>
    /// selectedCpt may be null, which skips restoring a selection; selectedCptIndex is passed along
    /// with it.
    /// </summary>
    internal ManageFilterViewForm(FilterCptViewTreeView filterCptViewTreeView, DBCptLayers dbLayers, FilterCptLayer layer, FilterCpt selectedCpt, int selectedCptIndex){
      
      InitializeComponent();
      DBLayers = dbLayers;
      Layer = layer;
      
      vdMain.Initialize(Layer, filterCptViewTreeView, true);
      // Apply's enabled state follows the tree through this handler; it is detached in Dispose.
      vdMain.CptViewTreeView.TreeChanged += new EventHandler(this.TreeChanged);
      // Runs with the TreeChanged handler already attached; Apply calls it again after each
      // successful save.
      vdMain.CheckUpdate();
      if(selectedCpt != null) vdMain.CptViewTreeView.SetSelectedCpt(selectedCpt, selectedCptIndex);

      this.Icon = App.Product.AppIcon;
      // Replaces the title set in InitializeComponent.
      this.Text = "Manage Filter View";
    }
    
    /// <summary>
    /// Removing the handler with a new delegate works because delegates compare equal when they
    /// share a target and method.
    /// </summary>
    protected override void Dispose( bool disposing ){
      if(disposing){
        vdMain.CptViewTreeView.TreeChanged -= new EventHandler(this.TreeChanged);
        vdMain.Terminate();

        if(components != null){
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// OK and FormClosing read the resulting Apply state as the unsaved-edits flag.
    /// </summary>
    private void TreeChanged(object sender, EventArgs e){
      btnApply.Enabled = !vdMain.IsTreeSaved;
    }

    private void ManageFilterViewForm_Load(object sender, System.EventArgs e){
      
      Utils.UiHelper.ScaleMinimumSize(this);

      //Disallow management if user is not a manager.
      if(!CanManageFilter){
        lnkList.Visible = false;
      }
    
    }

    /// <summary>
    /// KeyPreview lets the form see keys before the focused control does. Escape goes through the
    /// Cancel button, so the close still passes FormClosing and can prompt about pending edits.
    /// </summary>
    private void ManageFilterViewForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
      if(e.KeyCode == Keys.Escape){
        // Escape cancels only when the user's EscToCancel setting is on.
        if(UserCpt.Settings.EscToCancel){
          btnCancel.PerformClick();
        }
      }
      else if(e.KeyData == Keys.F1){
        ShowHelp();
      }
    }

    /// <summary>
    /// An exception here is reported as a warning and does not cancel the close.
    /// </summary>
    private void ManageFilterViewForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e){
      try{
        // Apply being enabled is the marker for unsaved edits; OK has already saved, so only other
        // closes prompt.
        if(this.DialogResult != DialogResult.OK && btnApply.Enabled){
          //Warn user that changes have been made but not yet saved.
          System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
          // With WarnOnCancel off, result stays None, so the edits are dropped without asking.
          if(UserCpt.Settings.WarnOnCancel){
            result = MessageBox.Show("Do you want to save your changes?", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);  
          }

          //Respond according to selection
          if(result == DialogResult.Yes){
            // If saving fails, closing is cancelled so the pending edits are kept.
            if(SaveChanges()) this.DialogResult = DialogResult.OK;
            else e.Cancel = true;
          }
          else if(result == DialogResult.Cancel){
            // Cancel in the prompt keeps the dialog open; DialogResult is cleared so it does not
            // stay at Cancel.
            e.Cancel = true;
            this.DialogResult = DialogResult.None;
          }
        }
      }
      catch(Exception ex){
        DBLayers.MsgHandler.Warning("An error occurred while closing the Manage Filter View window", "", ex);
      }
    }

    /// <summary>
    /// For example, with Apply disabled the dialog closes as Cancel and nothing is saved. With
    /// Apply enabled and a successful save, it closes as OK and FormClosing skips the prompt.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e){
      // With no pending edits OK closes as Cancel, so callers do not treat an unchanged view as
      // saved.
      if(!btnApply.Enabled){
        //Nothing to change, lose it
        this.DialogResult = DialogResult.Cancel;
        this.Close();
        return;
      }
      
      // On failure the form stays open because SaveChanges has set DialogResult to None.
      if(SaveChanges()){
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    /// <summary>
    /// Unlike OK, a successful save here leaves the dialog open.
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e){
      // Rechecks the saved state so Apply turns off once the tree matches what was stored.
      if(SaveChanges()) vdMain.CheckUpdate();
    }

    /// <summary>
    /// Returns true only when storing, writing the settings and notifying all finish without an
    /// exception. Any exception shows a message and returns false, and ViewSaved is then not
    /// raised.
    /// </summary>
    private bool SaveChanges(){
      try{
        String filterViewTree = vdMain.GetCurrentTree();
        // The tree is stored on the layer and persisted through the user's settings, then
        // listeners are told.
        Layer.FilterViewTree = filterViewTree;
        UserCpt.WriteSettings();

        if(ViewSaved != null) ViewSaved(this, new CptLayerEventArgs(Layer));
        return true;
      }
      catch(Exception ex){
        MessageBox.Show("Unable to save changes at this time: " + ex.Message);
        // Clears a DialogResult set by the OK button so the failed save does not close the form.
        this.DialogResult = DialogResult.None;
        return false;
      }
    }

    /// <summary>
    /// Shared by the Help button and the F1 key.
    /// </summary>
    private void ShowHelp(){
      App.Help.ShowTopic("WebHelp\\Using\\filter_manage_view.htm");
    }

    private void btnHelp_Click(object sender, System.EventArgs e){
      ShowHelp();
    }

    /// <summary>
    /// Delegates to the designer, which handles the full filter list.
    /// </summary>
    private void lnkList_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e){
      vdMain.ManageItemList();
    }
  }
}
