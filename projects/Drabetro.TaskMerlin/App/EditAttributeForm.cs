/*
 * A modal dialog for creating or editing one attribute component of an AttributeCptLayer, chosen
 * by which constructor is used. Load fills the controls from the component's DBRow and shows only
 * the controls that suit the layer's attribute class. Then it hooks change handlers that enable
 * OK. OK runs IsFormValid, writes the controls back into the row and adds or modifies it through
 * the layer. After that it raises CptSaved. On close, a component that never became persistent is
 * unloaded from its layer.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Cpts;

namespace Drabetro.TaskMerlin.App
{
    [DoNotObfuscateAttribute()] 
    class EditAttributeForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager
                resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAttributeForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.gbDetails = new System.Windows.Forms.GroupBox();
            this.chkOwnerItem = new System.Windows.Forms.CheckBox();
            this.cblImage = new Drabetro.Riverview.ComboBoxListView();
            this.chkClosed = new System.Windows.Forms.CheckBox();
            this.udOrder = new Drabetro.TaskMerlin.NumericUpDownEx();
            this.lblOrder = new System.Windows.Forms.Label();
            this.chkFolder = new System.Windows.Forms.CheckBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblDoc = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.hlpUser = new System.Windows.Forms.HelpProvider();
            this.pnlMain.SuspendLayout();
            this.gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnHelp);
            this.pnlMain.Controls.Add(this.gbDetails);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            this.hlpUser.SetShowHelp(this.pnlMain, ((bool)(resources.GetObject("pnlMain.ShowHelp"))));
            // 
            // btnHelp
            // 
            this.hlpUser.SetHelpString(this.btnHelp, resources.GetString("btnHelp.HelpString"));
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.hlpUser.SetShowHelp(this.btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // gbDetails
            // 
            this.gbDetails.Controls.Add(this.chkOwnerItem);
            this.gbDetails.Controls.Add(this.cblImage);
            this.gbDetails.Controls.Add(this.chkClosed);
            this.gbDetails.Controls.Add(this.udOrder);
            this.gbDetails.Controls.Add(this.lblOrder);
            this.gbDetails.Controls.Add(this.chkFolder);
            this.gbDetails.Controls.Add(this.lblImage);
            this.gbDetails.Controls.Add(this.lblName);
            this.gbDetails.Controls.Add(this.txtName);
            resources.ApplyResources(this.gbDetails, "gbDetails");
            this.gbDetails.Name = "gbDetails";
            this.hlpUser.SetShowHelp(this.gbDetails, ((bool)(resources.GetObject("gbDetails.ShowHelp"))));
            this.gbDetails.TabStop = false;
            // 
            // chkOwnerItem
            // 
            resources.ApplyResources(this.chkOwnerItem, "chkOwnerItem");
            this.chkOwnerItem.Checked = true;
            this.chkOwnerItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hlpUser.SetHelpString(this.chkOwnerItem, resources.GetString("chkOwnerItem.HelpString"));
            this.chkOwnerItem.Name = "chkOwnerItem";
            this.hlpUser.SetShowHelp(this.chkOwnerItem, ((bool)(resources.GetObject("chkOwnerItem.ShowHelp"))));
            // 
            // cblImage
            // 
            this.cblImage.DropDownHeight = 220;
            this.cblImage.DropDownWidth = 116;
            this.cblImage.ImageList = null;
            resources.ApplyResources(this.cblImage, "cblImage");
            this.cblImage.Name = "cblImage";
            this.cblImage.SelectedItem = null;
            // 
            // chkClosed
            // 
            resources.ApplyResources(this.chkClosed, "chkClosed");
            this.chkClosed.Checked = true;
            this.chkClosed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hlpUser.SetHelpString(this.chkClosed, resources.GetString("chkClosed.HelpString"));
            this.chkClosed.Name = "chkClosed";
            this.hlpUser.SetShowHelp(this.chkClosed, ((bool)(resources.GetObject("chkClosed.ShowHelp"))));
            // 
            // udOrder
            // 
            resources.ApplyResources(this.udOrder, "udOrder");
            this.udOrder.Maximum = new decimal(new int[] {
															 1000,
															 0,
															 0,
															 0});
            this.udOrder.Name = "udOrder";
            this.udOrder.Value = new decimal(new int[] {
														   1,
														   0,
														   0,
														   0});
            // 
            // lblOrder
            // 
            resources.ApplyResources(this.lblOrder, "lblOrder");
            this.lblOrder.Name = "lblOrder";
            this.hlpUser.SetShowHelp(this.lblOrder, ((bool)(resources.GetObject("lblOrder.ShowHelp"))));
            // 
            // chkFolder
            // 
            resources.ApplyResources(this.chkFolder, "chkFolder");
            this.chkFolder.Checked = true;
            this.chkFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hlpUser.SetHelpString(this.chkFolder, resources.GetString("chkFolder.HelpString"));
            this.chkFolder.Name = "chkFolder";
            this.hlpUser.SetShowHelp(this.chkFolder, ((bool)(resources.GetObject("chkFolder.ShowHelp"))));
            this.chkFolder.CheckedChanged += new System.EventHandler(this.chkFolder_CheckedChanged);
            // 
            // lblImage
            // 
            resources.ApplyResources(this.lblImage, "lblImage");
            this.lblImage.Name = "lblImage";
            this.hlpUser.SetShowHelp(this.lblImage, ((bool)(resources.GetObject("lblImage.ShowHelp"))));
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.hlpUser.SetShowHelp(this.lblName, ((bool)(resources.GetObject("lblName.ShowHelp"))));
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.hlpUser.SetHelpString(this.txtName, resources.GetString("txtName.HelpString"));
            this.txtName.Name = "txtName";
            this.hlpUser.SetShowHelp(this.txtName, ((bool)(resources.GetObject("txtName.ShowHelp"))));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hlpUser.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
            this.btnCancel.Name = "btnCancel";
            this.hlpUser.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.hlpUser.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
            this.btnOK.Name = "btnOK";
            this.hlpUser.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblDoc
            // 
            resources.ApplyResources(this.lblDoc, "lblDoc");
            this.lblDoc.Name = "lblDoc";
            this.hlpUser.SetShowHelp(this.lblDoc, ((bool)(resources.GetObject("lblDoc.ShowHelp"))));
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.hlpUser.SetShowHelp(this.pbIcon, ((bool)(resources.GetObject("pbIcon.ShowHelp"))));
            this.pbIcon.TabStop = false;
            // 
            // EditAttributeForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblDoc);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAttributeForm";
            this.hlpUser.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EditAttributeForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditAttributeForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditAttributeForm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox gbDetails;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDoc;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.HelpProvider hlpUser;
        private System.Windows.Forms.CheckBox chkFolder;
        private System.Windows.Forms.CheckBox chkClosed;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.NumericUpDown udOrder;
        private System.Windows.Forms.Label lblOrder;
        private ComboBoxListView cblImage;
        private System.Windows.Forms.CheckBox chkOwnerItem;

        /// <summary>
        /// Shared layer collection; it supplies the image view setting, the message handler and the
        /// login settings used for the Escape key.
        /// </summary>
        private DBCptLayers DBLayers;
        private AttributeCptLayer Layer;
        /// <summary>
        /// Shown to the user when the row is in an unrecoverable state or the layer rejects the
        /// row, because the edit cannot continue in this dialog.
        /// </summary>
        private readonly string ExceptionMessage =
            "Cancel and reopen the edit window to make your changes.";

        internal AttributeCpt Cpt;
        /// <summary>
        /// True until the first successful save; it picks between AddComponentRow and
        /// ModifyComponentRow and sets the window title.
        /// </summary>
        private bool AddNew;

        /// <summary>
        /// Raised once per successful save, after the row is written and before AddNew is reset, so
        /// handlers can tell an add from an edit.
        /// </summary>
        internal event SavedCptEventHandler CptSaved;

        /// <summary>
        /// New-item constructor: loads a fresh component under the layer root from the clip.
        /// FormClosed unloads it again if it never becomes persistent.
        /// </summary>
        internal EditAttributeForm(DBCptLayers dbLayers, AttributeCptLayer layer, ClipAttribute clip)
        {
            InitializeComponent();

            this.DBLayers = dbLayers;
            this.Layer = layer;
            this.AddNew = true;

            Cpt = Layer.LoadComponent(Layer.Root, clip);
        }

        /// <summary>
        /// Edit constructor: works on an existing component and takes the layer from it.
        /// </summary>
        internal EditAttributeForm(DBCptLayers dbLayers, AttributeCpt cpt)
        {
            InitializeComponent();

            this.DBLayers = dbLayers;
            this.Layer = cpt.Layer;
            this.Cpt = cpt;
            this.AddNew = false;
        }

        private void EditAttributeForm_Load(object sender, System.EventArgs e)
        {
            bool enable = false;

            #region Configure Form
            if (this.AddNew == true)
                this.Text = "New " + Layer.TypeName;
            else
                this.Text = "Edit " + Layer.TypeName;

            lblDoc.Text = "Configure " + Layer.TypeName + " details";
            #endregion

            #region Image Edit
            string imageViewSetting = DBLayers.ImageViewSetting;
            string imageFilter = "+(" + imageViewSetting + ")";

            // The image view setting is wrapped as "+(setting)" before it is passed as the filter.
            Cpts.Control.PopulateComboBoxListView(cblImage, Layer.ImageList, imageFilter);
            // The layer's generic image is selected first, then the component's own image index is
            // selected next.
            Cpts.Control.SelectComboBoxListViewItem(cblImage, Layer.GenericImageIndex);
            #endregion

            this.txtName.Text = Cpt.Name;

            Cpts.Control.SelectComboBoxListViewItem(cblImage, Cpt.ImageIndex);

            #region Folder Edit
            // For folder layers the owner-item box is only shown, and only counts as checked,
            // while the folder box is checked.
            if (Layer.AttributeClass == DBAttributeClass.Folder)
            {
                chkFolder.Checked = Cpt.DBRow.Flags_Folder;

                chkOwnerItem.Visible = chkFolder.Checked;
                chkOwnerItem.Checked = (Cpt.DBRow.Flags_Folder == true) &&
                    (Cpt.DBRow.Flags_OwnerItem == true);
            }
            else
            {
                chkFolder.Visible = false;

                chkOwnerItem.Visible = false;
            }
            #endregion

            #region Issue Edit
            if (Layer.AttributeClass == DBAttributeClass.Issue)
            {
                // chkFolder is hidden for non-folder layers, so the Closed box takes its place.
                chkClosed.Location = chkFolder.Location;

                chkClosed.Checked = Cpt.DBRow.Flags_Closed;
            }
            else
                chkClosed.Visible = false;
            #endregion

            #region Slot Edit
            lblOrder.Visible = Layer.SupportsDefaultOrder;
            udOrder.Visible = Layer.SupportsDefaultOrder;

            if (Layer.SupportsDefaultOrder == true)
                udOrder.Value = Cpt.DBRow.DefaultOrder;
            #endregion

            #region Event Handlers
            // Handlers are attached only after the controls are filled, so loading values does not
            // enable OK.
            txtName.TextChanged += new EventHandler(EnableUpdate);

            cblImage.SelectedIndexChanged += new EventHandler(EnableUpdate);

            chkFolder.CheckedChanged += new EventHandler(EnableUpdate);
            chkOwnerItem.CheckedChanged += new EventHandler(EnableUpdate);

            chkClosed.CheckedChanged += new EventHandler(EnableUpdate);

            udOrder.ValueChanged += new EventHandler(EnableUpdate);
            // KeyPress also enables OK, because typing in a NumericUpDown does not raise
            // ValueChanged until the text is committed.
            udOrder.KeyPress += new KeyPressEventHandler(EnableUpdate);
            #endregion

            // The form is shown before focusing, since Focus has no effect on a control that is
            // not yet visible.
            Show();

            if (this.AddNew == true)
                txtName.Focus();
            else
                btnCancel.Focus();

            // OK starts disabled (enable is still false) and stays so until one of the hooked
            // controls changes.
            EnableUpdate(enable);
        }

        private void EnableUpdate(bool enable)
        {
            btnOK.Enabled = enable;
        }
        private void EnableUpdate(object sender, System.EventArgs e)
        {
            EnableUpdate(true);
        }
        private void EnableUpdate(object sender, KeyPressEventArgs e)
        {
            EnableUpdate(true);
        }

        /// <summary>
        /// Returns true only after validation passes and the row has been added or modified. Every
        /// failure leaves DialogResult at None so the dialog stays open.
        /// </summary>
        private bool SaveChanges()
        {
            try
            {
                if (IsFormValid() == false)
                {
                    // OK sets DialogResult only once saved (under Mono a modal form closes as soon
                    // as it is set), so None keeps the dialog open after a failed check.
                    DialogResult = DialogResult.None;
                    return false;
                }

                // A row in an unrecoverable error state is not edited; the user is told to cancel
                // and reopen.
                if (Cpt.DBRow.OKOrRecoverableError == false)
                {
                    Cpt.DBRow.ShowError(this.ExceptionMessage);
                    return false;
                }

                Cursor = Cursors.WaitCursor;

                // The row's ID is assigned only for new rows, so an edit keeps its AttributeID.
                Cpt.DBRow.BeginEdit();

                #region Configure Component ID
                if (AddNew)
                    Cpt.DBRow.AttributeID = Layer.DBTable.NewAttributeID(Layer);
                #endregion

                #region Configure Component Text
                Cpt.DBRow.Name = txtName.Text.Trim();
                #endregion

                #region Configure Component Image
                if (cblImage.SelectedItem != null)
                    Cpt.DBRow.ImageID = (int)cblImage.SelectedItem.Tag;
                #endregion

                #region Configure Component Folder
                if (Layer.AttributeClass == DBAttributeClass.Folder)
                {
                    Cpt.DBRow.Flags_Folder = chkFolder.Checked;
                    // OwnerItem is stored as false whenever Folder is unchecked, even if the
                    // hidden owner box is still checked.
                    Cpt.DBRow.Flags_OwnerItem = ((chkFolder.Checked == true) &&
                        (chkOwnerItem.Checked == true));
                }
                #endregion

                #region Configure Issue Node
                else if (Layer.AttributeClass == DBAttributeClass.Issue)
                {
                    Cpt.DBRow.Flags_Closed = chkClosed.Checked;
                }
                #endregion

                if (Layer.SupportsDefaultOrder == true)
                    Cpt.DBRow.DefaultOrder = (int)udOrder.Value;

                #region Modify Component
                try
                {
                    if (AddNew)
                        Layer.AddComponentRow(Cpt);
                    else
                        Layer.ModifyComponentRow(Cpt);
                }

                catch (AttributeCptRowException ex)
                {
                    ex.HandledMessage = this.ExceptionMessage;
                    ex.ReloadOnError = false;

                    // ReloadOnError is false so the layer reports the error without reloading,
                    // leaving the user's input in the form.
                    Layer.HandleCptRowException(ex);

                    return false;
                }
                #endregion

                #region Invoke External Event Handler
                if (CptSaved != null)
                    CptSaved(this, new SavedCptEventArgs(Cpt, AddNew));
                #endregion

                // Reset after the event so a later save on the same dialog modifies the row
                // instead of adding it again.
                AddNew = false;

                DialogResult = DialogResult.OK;

                return true;
            }
            catch(Exception ex)
            {
                // Any other failure during the save lands here; the message wording depends on
                // whether this was an add or an edit.
                Cursor = Cursors.Default;

                if (AddNew)
                    MessageBox.Show("Unable to add " + Layer.TypeName +
                        " at this time: " + ex.Message);

                else
                    MessageBox.Show("Unable to edit " + Layer.TypeName +
                        " at this time: " + ex.Message);

                DialogResult = DialogResult.None;

                return false;
            }
            finally
            {
                // Restores the cursor on every exit path, including the early returns.
                Cursor = Cursors.Default;
            }
        }

        private void EditAttributeForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // A component that was loaded for a new item but never saved is unloaded so it
                // does not stay in the layer.
                if (Cpt.Persistent == false)
                {
                    Cpt.Layer.UnloadComponent(Cpt);

                    Cpt = null;
                }
            }
            catch (Exception ex)
            {
                DBLayers.MsgHandler.Warning("Could not unload attribute component", "", ex);
            }
        }

        private void EditAttributeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only when the user's EscToCancel setting is on; PerformClick fires
            // btnCancel, whose DialogResult of Cancel closes the dialog.
            if ((e.KeyCode == Keys.Escape) && (DBLayers.LoginCpt.Settings.EscToCancel == true))
            {
                btnCancel.PerformClick();
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (SaveChanges() == true)
                Close();
            else
                DialogResult = DialogResult.None;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Checks the trimmed name and shows a warning for the first rule it breaks. Only folder
        /// layers reject a blank name. Every layer rejects the characters ( ) ' and ". Every layer
        /// also rejects a name already used by another sibling.
        /// </summary>
        private bool IsFormValid()
        {
            string name = txtName.Text.Trim();

            if (Layer.AttributeClass == DBAttributeClass.Folder)
            {
                if (name == string.Empty)
                {
                    MessageBox.Show("The " + Layer.TypeName + " cannot be blank",
                        "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            string invalidChars = "()'\"";

            if (name.IndexOfAny(invalidChars.ToCharArray()) != -1)
            {
                MessageBox.Show("The " + Layer.TypeName +
                    " Name cannot contain the following characters: " + invalidChars,
                    "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // For parent 5, component ID 12 and name Alpha this gives (ParentCol = 5) AND (IDCol
            // <> 12) AND (NameCol = 'Alpha'), using the table's real column names. The component's
            // own row is excluded, so an unchanged name is not reported as a duplicate.
            string filter = "(" + Layer.DBTable.DSTable.ParentAttributeIDColumn.ColumnName + " = " +
                Convert.ToInt32(Layer.ParentID).ToString() + ") AND (" +
                Layer.DBTable.DSTable.AttributeIDColumn.ColumnName + " <> " + Cpt.ID.ToString() +
                ") AND (" + Layer.DBTable.DSTable.NameColumn.ColumnName + " = '" +
                name + "')";

            if (Layer.DBTable.GetCount(filter) > 0)
            {
                MessageBox.Show("The " + Layer.TypeName +
                    " Name already exists.\n\nA shortcut to the item may be added by selecting the " +
                    "\"New | Shortcut\" toolbar button or context menu option.",
                    "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            Help.ShowTopic("WebHelp\\Using\\custom_type_edit.htm");
        }

        private void chkFolder_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs alongside EnableUpdate on the same event; hiding the owner box does not change
            // its checked state.
            chkOwnerItem.Visible = chkFolder.Checked;
        }
    }
}
