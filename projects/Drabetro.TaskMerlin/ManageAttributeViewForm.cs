/*
 * Runs a dialog in which the user arranges the view tree of one attribute layer and picks up to
 * four default attributes for it. The constructor uses the layer's runtime subclass and attribute
 * class to decide which default combos exist and whether the user may manage the full list. It
 * then hands the layer and that permission to the view designer. Tree edits and combo changes lead
 * to CheckUpdate, which sets whether Apply is enabled. OK, Apply and the closing prompt read that
 * state to decide whether SaveChanges runs. SaveChanges writes the tree and the chosen defaults
 * back to the layer, writes the user's settings and raises ViewSaved.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin
{
    [DoNotObfuscate]
    internal class ManageAttributeViewForm : KryptonForm
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.HelpProvider hlpMain;
        private System.Windows.Forms.Button btnApply;

        /// <summary>
        /// Supplies the logged-in actor behind UserCpt and the message handler used when closing
        /// fails.
        /// </summary>
        private DBCptLayers DBLayers;
        /// <summary>
        /// The layer being edited. Its runtime subclass decides which defaults the dialog offers,
        /// through the typed views StatusLayer and ItemTypeLayer.
        /// </summary>
        private AttributeCptLayer Layer;
        private ActorCpt UserCpt
        {
            // Read from DBLayers on each access rather than cached, so the permission checks, the
            // Esc and warn settings and WriteSettings all go through the same login object.
            get { return DBLayers.LoginCpt; }
        }

        private string LayerTypeName
        {
            // Feeds every caption the constructor builds. For example, if TypeName were Priority,
            // the title becomes "Manage Priority View" and the link becomes "View list of all
            // Prioritys".
            get { return Layer.TypeName; }
        }

        /// <summary>
        /// Set once in the constructor from the user's permission for this layer's attribute class.
        /// It stays false for any class the constructor does not test.
        /// </summary>
        private bool CanManageAttribute;
        /// <summary>
        /// Flags for combos 2 to 4. The constructor sets them from the layer's subclass. The Load
        /// handler reads them to hide unused combos, and LoadAttribute2Menu to LoadAttribute4Menu
        /// read them to skip filling those combos.
        /// </summary>
        private bool Attribute2Supported;
        private bool Attribute3Supported;
        private bool Attribute4Supported;

        private System.Windows.Forms.Label lblDefault1;
        private Drabetro.Riverview.ComboBoxMenu cbmAttribute1;

        private System.Windows.Forms.Label lblDefault2;
        private Drabetro.Riverview.ComboBoxMenu cbmAttribute2;
        private System.Windows.Forms.LinkLabel lnkList;

        private Drabetro.TaskMerlin.View.AttributeViewDesigner vdMain;
        private System.Windows.Forms.Label lblDefault3;
        private Drabetro.Riverview.ComboBoxMenu cbmAttribute3;
        private System.Windows.Forms.Label lblDefault4;
        private Drabetro.Riverview.ComboBoxMenu cbmAttribute4;

        /// <summary>
        /// Backing delegate for ViewSaved. SaveChanges tests it for null and invokes it directly
        /// after a successful write.
        /// </summary>
        private Drabetro.TaskMerlin.CptLayerEventHandler viewSavedHandler = null;
        internal event Drabetro.TaskMerlin.CptLayerEventHandler ViewSaved
        {
            add { viewSavedHandler += value; }
            remove { viewSavedHandler -= value; }
        }

        /// <summary>
        /// Set by Layer_CptRowModified. lnkList_LinkClicked clears and then reads it to decide
        /// whether the combos must be reloaded after the full list closes.
        /// </summary>
        private bool ResetAttributeMenus;

        #region "Designer generated code"
        /// <summary>
        /// Builds the controls and wires the Load, FormClosing and KeyDown handlers plus the
        /// handlers of the four combos, the link and the OK, Apply and Help buttons. Cancel gets no
        /// Click handler; its DialogResult alone closes the form. Caption texts set here are later
        /// overwritten by the constructor for the combos that the layer kind uses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageAttributeViewForm));
            System.Windows.Forms.Panel pnlMain;
            lblDefault4 = new System.Windows.Forms.Label();
            cbmAttribute4 = new Drabetro.Riverview.ComboBoxMenu();
            lblDefault3 = new System.Windows.Forms.Label();
            cbmAttribute3 = new Drabetro.Riverview.ComboBoxMenu();
            lnkList = new System.Windows.Forms.LinkLabel();
            lblDefault2 = new System.Windows.Forms.Label();
            cbmAttribute2 = new Drabetro.Riverview.ComboBoxMenu();
            lblDefault1 = new System.Windows.Forms.Label();
            cbmAttribute1 = new Drabetro.Riverview.ComboBoxMenu();
            btnApply = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            vdMain = new Drabetro.TaskMerlin.View.AttributeViewDesigner();
            lblDesc = new System.Windows.Forms.Label();
            pbIcon = new System.Windows.Forms.PictureBox();
            hlpMain = new System.Windows.Forms.HelpProvider();
            pnlMain = new System.Windows.Forms.Panel();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbIcon)).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlMain.BackColor = System.Drawing.SystemColors.Control;
            pnlMain.Controls.Add(lblDefault4);
            pnlMain.Controls.Add(cbmAttribute4);
            pnlMain.Controls.Add(lblDefault3);
            pnlMain.Controls.Add(cbmAttribute3);
            pnlMain.Controls.Add(vdMain);
            pnlMain.Controls.Add(lnkList);
            pnlMain.Controls.Add(lblDefault2);
            pnlMain.Controls.Add(cbmAttribute2);
            pnlMain.Controls.Add(lblDefault1);
            pnlMain.Controls.Add(cbmAttribute1);
            pnlMain.Controls.Add(btnApply);
            pnlMain.Controls.Add(btnHelp);
            pnlMain.Controls.Add(btnCancel);
            pnlMain.Controls.Add(btnOK);
            pnlMain.Location = new System.Drawing.Point(0, 80);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(455, 330);
            pnlMain.TabIndex = 2;
            // 
            // lblDefault4
            // 
            lblDefault4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblDefault4.AutoSize = true;
            lblDefault4.Location = new System.Drawing.Point(316, 160);
            lblDefault4.Name = "lblDefault4";
            lblDefault4.Size = new System.Drawing.Size(55, 13);
            lblDefault4.TabIndex = 26;
            lblDefault4.Text = "Attribute 4";
            // 
            // cbmAttribute4
            // 
            cbmAttribute4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbmAttribute4.CanCheck = false;
            cbmAttribute4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hlpMain.SetHelpString(cbmAttribute4, "");
            cbmAttribute4.Location = new System.Drawing.Point(316, 176);
            cbmAttribute4.Name = "cbmAttribute4";
            cbmAttribute4.SelectedItem = null;
            hlpMain.SetShowHelp(cbmAttribute4, true);
            cbmAttribute4.Size = new System.Drawing.Size(121, 21);
            cbmAttribute4.SpecialEnabled = false;
            cbmAttribute4.TabIndex = 27;
            cbmAttribute4.SelectedValueChanged += new System.EventHandler(cbmAttribute4_SelectedValueChanged);
            // 
            // lblDefault3
            // 
            lblDefault3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblDefault3.AutoSize = true;
            lblDefault3.Location = new System.Drawing.Point(316, 110);
            lblDefault3.Name = "lblDefault3";
            lblDefault3.Size = new System.Drawing.Size(55, 13);
            lblDefault3.TabIndex = 24;
            lblDefault3.Text = "Attribute 3";
            // 
            // cbmAttribute3
            // 
            cbmAttribute3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbmAttribute3.CanCheck = false;
            cbmAttribute3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hlpMain.SetHelpString(cbmAttribute3, "");
            cbmAttribute3.Location = new System.Drawing.Point(316, 126);
            cbmAttribute3.Name = "cbmAttribute3";
            cbmAttribute3.SelectedItem = null;
            hlpMain.SetShowHelp(cbmAttribute3, true);
            cbmAttribute3.Size = new System.Drawing.Size(121, 21);
            cbmAttribute3.SpecialEnabled = false;
            cbmAttribute3.TabIndex = 25;
            cbmAttribute3.SelectedValueChanged += new System.EventHandler(cbmAttribute3_SelectedValueChanged);
            // 
            // lnkList
            // 
            lnkList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lnkList.AutoSize = true;
            lnkList.Location = new System.Drawing.Point(8, 257);
            lnkList.Name = "lnkList";
            lnkList.Size = new System.Drawing.Size(116, 13);
            lnkList.TabIndex = 10;
            lnkList.TabStop = true;
            lnkList.Text = "View list of all attributes";
            lnkList.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkList_LinkClicked);
            // 
            // lblDefault2
            // 
            lblDefault2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblDefault2.AutoSize = true;
            lblDefault2.Location = new System.Drawing.Point(316, 60);
            lblDefault2.Name = "lblDefault2";
            lblDefault2.Size = new System.Drawing.Size(55, 13);
            lblDefault2.TabIndex = 22;
            lblDefault2.Text = "Attribute 2";
            // 
            // cbmAttribute2
            // 
            cbmAttribute2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbmAttribute2.CanCheck = false;
            cbmAttribute2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hlpMain.SetHelpString(cbmAttribute2, "");
            cbmAttribute2.Location = new System.Drawing.Point(316, 76);
            cbmAttribute2.Name = "cbmAttribute2";
            cbmAttribute2.SelectedItem = null;
            hlpMain.SetShowHelp(cbmAttribute2, true);
            cbmAttribute2.Size = new System.Drawing.Size(121, 21);
            cbmAttribute2.SpecialEnabled = false;
            cbmAttribute2.TabIndex = 23;
            cbmAttribute2.SelectedValueChanged += new System.EventHandler(cbmAttribute2_SelectedValueChanged);
            // 
            // lblDefault1
            // 
            lblDefault1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblDefault1.AutoSize = true;
            lblDefault1.Location = new System.Drawing.Point(316, 10);
            lblDefault1.Name = "lblDefault1";
            lblDefault1.Size = new System.Drawing.Size(55, 13);
            lblDefault1.TabIndex = 20;
            lblDefault1.Text = "Attribute 1";
            // 
            // cbmAttribute1
            // 
            cbmAttribute1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cbmAttribute1.CanCheck = false;
            cbmAttribute1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hlpMain.SetHelpString(cbmAttribute1, "Default attribute used when creating new items");
            cbmAttribute1.Location = new System.Drawing.Point(316, 26);
            cbmAttribute1.Name = "cbmAttribute1";
            cbmAttribute1.SelectedItem = null;
            hlpMain.SetShowHelp(cbmAttribute1, true);
            cbmAttribute1.Size = new System.Drawing.Size(121, 21);
            cbmAttribute1.SpecialEnabled = false;
            cbmAttribute1.TabIndex = 21;
            cbmAttribute1.SelectedValueChanged += new System.EventHandler(cbmAttribute1_SelectedValueChanged);
            // 
            // btnApply
            // 
            btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            hlpMain.SetHelpString(btnApply, "Save any changes you have made.");
            btnApply.Location = new System.Drawing.Point(281, 287);
            btnApply.Name = "btnApply";
            hlpMain.SetShowHelp(btnApply, true);
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 52;
            btnApply.Text = "Apply";
            btnApply.Click += new System.EventHandler(btnApply_Click);
            // 
            // btnHelp
            // 
            btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            hlpMain.SetHelpString(btnHelp, "Show the help topic for the dialog box.");
            btnHelp.Location = new System.Drawing.Point(361, 287);
            btnHelp.Name = "btnHelp";
            hlpMain.SetShowHelp(btnHelp, true);
            btnHelp.Size = new System.Drawing.Size(75, 23);
            btnHelp.TabIndex = 53;
            btnHelp.Text = "Help";
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            hlpMain.SetHelpString(btnCancel, "Close the dialog box and cancel any changes you have made.");
            btnCancel.Location = new System.Drawing.Point(201, 287);
            btnCancel.Name = "btnCancel";
            hlpMain.SetShowHelp(btnCancel, true);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 51;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            hlpMain.SetHelpString(btnOK, "Close the dialog box and save any changes you have made.");
            btnOK.Location = new System.Drawing.Point(121, 287);
            btnOK.Name = "btnOK";
            hlpMain.SetShowHelp(btnOK, true);
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 50;
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // vdMain
            // 
            vdMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vdMain.Location = new System.Drawing.Point(0, 0);
            vdMain.Name = "vdMain";
            vdMain.Size = new System.Drawing.Size(301, 254);
            vdMain.TabIndex = 2;
            // 
            // lblDesc
            // 
            lblDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDesc.Location = new System.Drawing.Point(72, 32);
            lblDesc.Name = "lblDesc";
            lblDesc.Size = new System.Drawing.Size(304, 16);
            lblDesc.TabIndex = 1;
            lblDesc.Text = "Customize your view of the attributes";
            // 
            // pbIcon
            // 
            pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            pbIcon.Location = new System.Drawing.Point(16, 16);
            pbIcon.Name = "pbIcon";
            pbIcon.Size = new System.Drawing.Size(48, 48);
            pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbIcon.TabIndex = 17;
            pbIcon.TabStop = false;
            // 
            // ManageAttributeViewForm
            // 
            AcceptButton = btnOK;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(449, 402);
            Controls.Add(pbIcon);
            Controls.Add(lblDesc);
            Controls.Add(pnlMain);
            HelpButton = true;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(465, 400);
            Name = "ManageAttributeViewForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Manage Attributes";
            Load += new System.EventHandler(ManageAttributeViewForm_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(ManageAttributeViewForm_FormClosing);
            KeyDown += new System.Windows.Forms.KeyEventHandler(ManageAttributeViewForm_KeyDown);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbIcon)).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #region "Main"

        /// <summary>
        /// Each of these typed views returns null unless Layer is that subclass; callers use null
        /// to mean "this layer kind lacks that default".
        /// </summary>
        private StatusCptLayer StatusLayer
        {
            get
            {
                if (Layer is StatusCptLayer)
                {
                    return (StatusCptLayer)Layer;
                }
                return null;
            }
        }

        /// <summary>
        /// Non-null only for ItemType layers, which keep folder, project and calendar defaults next
        /// to the main default. CheckUpdate, Load, Apply and SaveChanges branch on it.
        /// </summary>
        private ItemTypeCptLayer ItemTypeLayer
        {
            get
            {
                if (Layer is ItemTypeCptLayer)
                {
                    return (ItemTypeCptLayer)Layer;
                }
                return null;
            }
        }

        private ContextCptLayer ContextLayer
        {
            get
            {
                if (Layer is ContextCptLayer)
                {
                    return (ContextCptLayer)Layer;
                }
                return null;
            }
        }

        private ImpactCptLayer ImpactLayer
        {
            get
            {
                if (Layer is ImpactCptLayer)
                {
                    return (ImpactCptLayer)Layer;
                }
                return null;
            }
        }

        private PriorityCptLayer PriorityLayer
        {
            get
            {
                if (Layer is PriorityCptLayer)
                {
                    return (PriorityCptLayer)Layer;
                }
                return null;
            }
        }
        /// <summary>
        /// selectedCptIndex is passed through with selectedCpt to preselect a node in the tree.
        /// </summary>
        internal ManageAttributeViewForm(Drabetro.TaskMerlin.AttributeCptViewTreeView attributeCptViewTreeView, DBCptLayers dbLayers, AttributeCptLayer layer, AttributeCpt selectedCpt, int selectedCptIndex)
        {
            //' This call is required by the Windows Form Designer.
            InitializeComponent();

            //' Add any initialization after the InitializeComponent() call
            DBLayers = dbLayers;
            // Must be assigned before StatusLayer or ItemTypeLayer is read below, since both test
            // Layer.
            Layer = layer;
            // Only Status layers get a second default (the checked value). ItemType layers get
            // folder, project and calendar defaults. The other layer kinds use only the first
            // combo.
            if (StatusLayer != null)
            {
                Attribute2Supported = true;
            }
            else if (ItemTypeLayer != null)
            {
                Attribute2Supported = true;
                Attribute3Supported = true;
                Attribute4Supported = true;
            }

            // Unsubscribed in Dispose. While the list dialog is open, it marks the menus for
            // reload.
            Layer.CptRowModified += Layer_CptRowModified;

            // A layer class not listed here leaves CanManageAttribute false, which hides the
            // full-list link and puts the designer in its restricted mode.
            if (layer.AttributeClass == DBAttributeClass.Status)
            {
                // The Checked caption is built from LayerTypeName, which reads Layer, so this
                // branch also depends on the assignment above.
                CanManageAttribute = UserCpt.PermissionCpt.DBRow.Data.TMPermissions.CanManageStatusTypes;
                lblDefault2.Text = "Checked " + LayerTypeName;
            }
            else if (layer.AttributeClass == DBAttributeClass.ItemType)
            {
                CanManageAttribute = UserCpt.PermissionCpt.DBRow.Data.TMPermissions.CanManageItemTypes;
                lblDefault2.Text = "Default Folder Type";
                lblDefault3.Text = "Default Project Type";
                lblDefault4.Text = "Default Calendar Type";
            }
            else if (layer.AttributeClass == DBAttributeClass.Context)
            {
                CanManageAttribute = UserCpt.PermissionCpt.DBRow.Data.TMPermissions.CanManageContextTypes;
            }
            else if (layer.AttributeClass == DBAttributeClass.Priority)
            {
                CanManageAttribute = UserCpt.PermissionCpt.DBRow.Data.TMPermissions.CanManagePriorityTypes;
            }
            else if (layer.AttributeClass == DBAttributeClass.Impact)
            {
                CanManageAttribute = UserCpt.PermissionCpt.DBRow.Data.TMPermissions.CanManageImpactTypes;
            }

            // The designer needs the permission before CheckUpdate and before preselection.
            vdMain.Initialize(Layer, attributeCptViewTreeView, CanManageAttribute);
            // Subscribed before CheckUpdate and preselection, so tree changes from here on keep
            // Apply and the default menus in step. Dispose removes the handler.
            vdMain.CptViewTreeView.TreeChanged += TreeChanged;
            // The combos are still empty at this point, because they are filled in the Load
            // handler. Each getter therefore returns null in this first comparison.
            vdMain.CheckUpdate();
            if (selectedCpt is object)
            {
                vdMain.CptViewTreeView.SetSelectedCpt(selectedCpt, selectedCptIndex);
            }

            Text = "Manage " + LayerTypeName + " View";
            lblDesc.Text = "Customize your view of the " + LayerTypeName + "s";
            lblDefault1.Text = "Default " + LayerTypeName;
            lnkList.Text = "View list of all " + LayerTypeName + "s";
            this.Icon = App.Product.AppIcon;
        }   // New

        /// <summary>
        /// Detaches from the layer and the tree, so a layer that outlives the dialog does not keep
        /// it alive or call into disposed controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each subscription made in the constructor is undone here.
                Layer.CptRowModified -= Layer_CptRowModified;
                vdMain.CptViewTreeView.TreeChanged -= TreeChanged;
                // TreeChanged is removed before Terminate, so the designer's teardown cannot reach
                // CheckUpdate or rebuild menus on this form.
                vdMain.Terminate();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }   // Dispose

        private void Layer_CptRowModified(object sender, Drabetro.TaskMerlin.CptEventArgs e)
        {
            // Only records that a row changed; the reload itself happens in lnkList_LinkClicked. A
            // change raised while the list dialog is not open leaves the flag set until the next
            // link click clears it.
            ResetAttributeMenus = true;
        }   // Layer_CptRowModified

        /// <summary>
        /// Rebuilds the default menus from the unsaved tree after the designer changes it, keeping
        /// each combo's current choice.
        /// </summary>
        private void RefreshAttributeMenus()
        {
            // Each call passes the combo's current choice back in, so SelectComboBoxMenuCpt can
            // reselect it in the menu rebuilt from the unsaved tree.
            LoadAttribute1Menu(false, GetAttribute1Cpt());
            if (StatusLayer is object)
            {
                LoadAttribute2Menu(false, GetAttribute2Cpt());
            }
            if (ItemTypeLayer is object)
            {
                LoadAttribute2Menu(false, GetAttribute2Cpt());
                LoadAttribute3Menu(false, GetAttribute3Cpt());
                LoadAttribute4Menu(false, GetAttribute4Cpt());
            }
        }

        /// <summary>
        /// CheckUpdate runs before the menus are rebuilt, and the rebuild's SelectedValueChanged
        /// events call it again.
        /// </summary>
        private void TreeChanged(object sender, System.EventArgs e)
        {
            CheckUpdate();
            RefreshAttributeMenus();
        }

        /// <summary>
        /// Keeps Apply enabled exactly while something differs from what is stored: the tree
        /// designer's own state (vdMain.C1 true is taken as "tree unchanged") and each default
        /// combo against the layer's value. Defaults that the layer kind lacks count as unchanged,
        /// so Context, Priority and Impact compare only the first combo.
        /// </summary>
        private void CheckUpdate()
        {
            // The designer's report of whether its tree is saved. When it is false, Apply is
            // enabled whatever the combos hold.
            bool t = vdMain.IsTreeSaved;
            // Compares object references. An empty combo yields null, so it matches only a null
            // stored default. Example: stored default A with the combo on B gives c1 false and
            // enables Apply.
            bool c1 = Layer.DefaultCpt == GetAttribute1Cpt();
            // For a Priority, Context or Impact layer, c2 to c4 stay true, so the result reduces
            // to Apply enabled = !(t && c1).
            bool c2 = true;
            bool c3 = true;
            bool c4 = true;
            if (StatusLayer is object)
            {
                c2 = StatusLayer.CheckedCpt == GetAttribute2Cpt();
            }
            else if (ItemTypeLayer is object)
            {
                c2 = ItemTypeLayer.FolderCpt == GetAttribute2Cpt();
                c3 = ItemTypeLayer.ProjectCpt == GetAttribute3Cpt();
                c4 = ItemTypeLayer.DefaultCalendarCpt == GetAttribute4Cpt();
            }
            // Apply's Enabled state doubles as the dirty flag: btnOK_Click and the FormClosing
            // prompt both read it, so it must be refreshed after every edit, save or menu reload.
            btnApply.Enabled = !(t && c1 && c2 && c3 && c4);
        }

        private void ManageAttributeViewForm_Load(System.Object sender, System.EventArgs e)
        {
            // Applies the minimum size after DPI scaling, because the designer value is in
            // unscaled pixels.
            Drabetro.TaskMerlin.Utils.UiHelper.ScaleMinimumSize(this);
            if (!CanManageAttribute)
            {
                lnkList.Visible = false;
            }
            // The first fill uses actual true, from the layer's stored state, with each combo
            // selecting the layer's current stored value.
            LoadAttribute1Menu(true, Layer.DefaultCpt);
            if (StatusLayer is object)
            {
                LoadAttribute2Menu(true, StatusLayer.CheckedCpt);
            }
            else if (ItemTypeLayer is object)
            {
                LoadAttribute2Menu(true, ItemTypeLayer.FolderCpt);
                LoadAttribute3Menu(true, ItemTypeLayer.ProjectCpt);
                LoadAttribute4Menu(true, ItemTypeLayer.DefaultCalendarCpt);
            }
            // Hidden controls are still queried by CheckUpdate and SaveChanges; their empty
            // selection makes them count as unchanged.
            if (!Attribute2Supported)
            {
                lblDefault2.Visible = false;
                cbmAttribute2.Visible = false;
            }
            if (!Attribute3Supported)
            {
                lblDefault3.Visible = false;
                cbmAttribute3.Visible = false;
            }
            if (!Attribute4Supported)
            {
                lblDefault4.Visible = false;
                cbmAttribute4.Visible = false;
            }
        }

        private void LoadAttributeMenu(Drabetro.Riverview.ComboBoxMenu cbMenu, bool actual, AttributeCpt selectedCpt)
        {
            LoadAttributeMenu(cbMenu, actual, selectedCpt, null);
        }

        /// <summary>
        /// When actual is true, the menu is filled from the layer's stored state. When it is false,
        /// it is filled from the unsaved tree in the designer, so the defaults can offer entries
        /// the user has just arranged but not saved. The previous selection is then restored; the e
        /// argument is not used.
        /// </summary>
        private void LoadAttributeMenu(Drabetro.Riverview.ComboBoxMenu cbMenu, bool actual, AttributeCpt selectedCpt, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Fixed filter choices passed unchanged to both population paths: active and internal
            // on, external off, names only and no icons.
            bool filterActive = true;
            bool filterInternal = true;
            bool filterExternal = false;
            Drabetro.TaskMerlin.Utils.DisplayStyle displayStyle = Drabetro.TaskMerlin.Utils.DisplayStyle.Name;
            bool includeIcon = false;
            if (actual)
            {
                Drabetro.TaskMerlin.Cpts.Attribute.Control.PopulateComboBoxMenu(Layer, cbMenu, filterActive, filterInternal, filterExternal, displayStyle, includeIcon);
            }
            else
            {
                // The designer's current unsaved tree string is passed through
                // Layer.AppendCategorizedTree before it serves as the source for the menu.
                string oldTree = vdMain.GetCurrentTree();
                oldTree = Layer.AppendCategorizedTree(false, false, oldTree);
                Drabetro.TaskMerlin.Cpts.Control.PopulateComboBoxMenu(Layer, cbMenu, filterActive, filterInternal, filterExternal, displayStyle, includeIcon, oldTree);
            }
            // Runs after both branches. selectedCpt can be null, which is what the getters return
            // for a combo that had no selection.
            Drabetro.TaskMerlin.Cpts.Control.SelectComboBoxMenuCpt(cbMenu, selectedCpt);
        }   // LoadAttributeMenu

        private void LoadAttribute1Menu(bool actual, AttributeCpt selectedCpt)
        {
            LoadAttributeMenu(cbmAttribute1, actual, selectedCpt);
        }   // LoadAttribute1Menu

        private void LoadAttribute2Menu(bool actual, AttributeCpt selectedCpt)
        {
            // The guard lets Load, Apply, RefreshAttributeMenus and the list link call this for
            // any layer kind. An unsupported combo is never filled and remains hidden.
            if (Attribute2Supported)
            {
                LoadAttributeMenu(cbmAttribute2, actual, selectedCpt);
            }
        }   // LoadAttribute2Menu

        private void LoadAttribute3Menu(bool actual, AttributeCpt selectedCpt)
        {
            if (Attribute3Supported)
            {
                LoadAttributeMenu(cbmAttribute3, actual, selectedCpt);
            }
        }   // LoadAttribute3Menu

        private void LoadAttribute4Menu(bool actual, AttributeCpt selectedCpt)
        {
            if (Attribute4Supported)
            {
                LoadAttributeMenu(cbmAttribute4, actual, selectedCpt);
            }
        }   // LoadAttribute4Menu

        private void ManageAttributeViewForm_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape is matched on KeyCode, which ignores modifiers, while F1 is matched on the
            // whole KeyData. So Shift+Escape still cancels, but Shift+F1 does not open help.
            if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels only when the user setting allows it; otherwise the key is
                // ignored.
                if (UserCpt.Settings.EscToCancel)
                {
                    // Clicking the Cancel button sets DialogResult Cancel and closes the form.
                    // That close still passes through FormClosing and its unsaved-changes prompt.
                    btnCancel.PerformClick();
                }
            }
            else if (e.KeyData == Keys.F1)
            {
                ShowHelp();
            }
        }   // ManageAttributeViewForm_KeyDown

        /// <summary>
        /// Prompts only when closing without OK and with pending changes. When WarnOnCancel is off,
        /// dlgResult stays None and the changes are dropped without asking.
        /// </summary>
        private void ManageAttributeViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Apply being enabled is the pending-changes test. A DialogResult of OK means the
                // form is closing through the OK path in btnOK_Click, so no prompt is shown.
                if (this.DialogResult != System.Windows.Forms.DialogResult.OK && btnApply.Enabled)
                {
                    System.Windows.Forms.DialogResult dlgResult = System.Windows.Forms.DialogResult.None;
                    if (UserCpt.Settings.WarnOnCancel)
                    {
                        // The prompt reuses the form's title, which already names the layer type.
                        dlgResult = System.Windows.Forms.MessageBox.Show("Do you want to save your changes?", this.Text, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    if (dlgResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // If the save fails, closing is cancelled so the pending edits are kept.
                        if (SaveChanges())
                        {
                            // Marks the close as saved, so the caller sees OK even though the
                            // close began with Cancel, Escape or the window's close box.
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else if (dlgResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // Cancel in the prompt keeps the dialog open; DialogResult is reset so a
                        // Cancel button result does not close the form on the next pass.
                        e.Cancel = true;
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports any exception from the prompt or the save as a warning instead of
                // letting it escape the closing event.
                DBLayers.MsgHandler.Warning("An error occurred while closing the Manage Attribute View window", "", ex);
            }
        }   // ManageAttributeViewForm_FormClosing

        /// <summary>
        /// With nothing pending, OK closes as Cancel so no save is written and ViewSaved is not
        /// raised.
        /// </summary>
        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            if (!btnApply.Enabled)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return;
            }
            if (SaveChanges())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // Because DialogResult is OK by now, FormClosing skips its prompt during this
                // Close.
                this.Close();
            }
        }   // btnOK_Click

        /// <summary>
        /// After a save, the menus are reloaded from the stored state so that the comparison in
        /// CheckUpdate starts again from the saved values.
        /// </summary>
        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            if (SaveChanges())
            {
                LoadAttribute1Menu(true, Layer.DefaultCpt);
                if (StatusLayer is object)
                {
                    LoadAttribute2Menu(true, StatusLayer.CheckedCpt);
                }
                else if (ItemTypeLayer is object)
                {
                    LoadAttribute2Menu(true, ItemTypeLayer.FolderCpt);
                    LoadAttribute3Menu(true, ItemTypeLayer.ProjectCpt);
                    LoadAttribute4Menu(true, ItemTypeLayer.DefaultCalendarCpt);
                }
                // Recomputes Apply against the values that were just written and reloaded.
                CheckUpdate();
            }
        }   // btnApply_Click

        /// <summary>
        /// Returns null when nothing is selected; otherwise the selected item's Tag is expected to
        /// hold an AttributeCpt.
        /// </summary>
        private AttributeCpt GetAttributeCpt(Drabetro.Riverview.ComboBoxMenu cbMenu)
        {
            if (cbMenu.SelectedItem is null)
            {
                return null;
            }
            // A null Tag gives null here, while a Tag of another type would raise
            // InvalidCastException from the cast.
            return (AttributeCpt)cbMenu.SelectedItem.Tag;
        }   // GetAttributeCpt

        private AttributeCpt GetAttribute1Cpt()
        {
            return GetAttributeCpt(cbmAttribute1);
        }

        /// <summary>
        /// Hidden combos are never filled, so for layer kinds without these slots the getters for
        /// combos 2 to 4 return null.
        /// </summary>
        private AttributeCpt GetAttribute2Cpt()
        {
            return GetAttributeCpt(cbmAttribute2);
        }

        private AttributeCpt GetAttribute3Cpt()
        {
            return GetAttributeCpt(cbmAttribute3);
        }

        private AttributeCpt GetAttribute4Cpt()
        {
            return GetAttributeCpt(cbmAttribute4);
        }

        /// <summary>
        /// The tree is always written back. A default is replaced only when its combo has a
        /// selection, so an empty combo keeps the stored value instead of clearing it.
        /// </summary>
        private bool SaveChanges()
        {
            try
            {
                // Writes go in a fixed order: the tree, the main default, then the kind-specific
                // defaults, then the settings. An exception stops at whichever step it hits and
                // the catch returns false.
                string newTree = vdMain.GetCurrentTree();
                Layer.AttributeViewTree = newTree;
                if (cbmAttribute1.SelectedItem is object)
                {
                    Layer.DefaultCpt = GetAttribute1Cpt();
                }
                // The subclass check picks which property receives the value, and the selection
                // check keeps the stored value when the combo is empty.
                if (StatusLayer is object && cbmAttribute2.SelectedItem is object)
                {
                    StatusLayer.CheckedCpt = GetAttribute2Cpt();
                }
                if (ItemTypeLayer is object)
                {
                    if (cbmAttribute2.SelectedItem is object)
                    {
                        ItemTypeLayer.FolderCpt = GetAttribute2Cpt();
                    }
                    if (cbmAttribute3.SelectedItem is object)
                    {
                        ItemTypeLayer.ProjectCpt = GetAttribute3Cpt();
                    }
                    if (cbmAttribute4.SelectedItem is object)
                    {
                        ItemTypeLayer.DefaultCalendarCpt = GetAttribute4Cpt();
                    }
                }
                // Settings are written once, after all layer values are set, and ViewSaved is
                // raised only on success.
                UserCpt.WriteSettings();
                if (viewSavedHandler is object)
                {
                    // Handlers receive this form as sender and the edited layer inside the event
                    // arguments.
                    viewSavedHandler(this, new Drabetro.TaskMerlin.CptLayerEventArgs(Layer));
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the user, and the caller learns of the
                // failure only through the false result.
                MessageBox.Show("Unable to save changes at this time: " + ex.Message);
                // Resetting DialogResult stops an OK that is already in progress from closing the
                // form after a failed save.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return false;
            }
        }

        /// <summary>
        /// The four combo handlers all recompute Apply, whether the user changed the selection or a
        /// menu reload did.
        /// </summary>
        private void cbmAttribute1_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            CheckUpdate();
        }

        private void cbmAttribute2_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            CheckUpdate();
        }

        private void cbmAttribute3_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            CheckUpdate();
        }

        private void cbmAttribute4_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            CheckUpdate();
        }
        /// <summary>
        /// F1 and the Help button both open this single topic.
        /// </summary>
        private void ShowHelp()
        {
            App.Help.ShowTopic(@"WebHelp\Using\custom_type_manage_view.htm");
        }

        private void btnHelp_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// The full list can add, rename or remove attributes. The current selections are kept by
        /// ID (-1 for none) before the list opens and looked up again afterwards, so the combos can
        /// be rebuilt from the updated layer.
        /// </summary>
        private void lnkList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag is cleared first, so only row changes made while the list is open
            // (Layer_CptRowModified) cause a reload.
            ResetAttributeMenus = false;
            // Selections are captured as IDs. For example, a combo on an entry with ID 7 is later
            // refilled with Layer.FindCptByID(7), and an empty combo is stored as -1.
            AttributeCpt a1 = GetAttribute1Cpt();
            int a1ID = a1 is null ? -1 : a1.ID;
            AttributeCpt a2 = GetAttribute2Cpt();
            int a2ID = a2 is null ? -1 : a2.ID;
            AttributeCpt a3 = GetAttribute3Cpt();
            int a3ID = a3 is null ? -1 : a3.ID;
            AttributeCpt a4 = GetAttribute4Cpt();
            int a4ID = a4 is null ? -1 : a4.ID;
            // ResetAttributeMenus is read right after this returns. If no row change was reported
            // in between, the combos keep their current contents.
            vdMain.ManageItemList();
            if (ResetAttributeMenus)
            {
                // The reload uses actual true, so the menus come from the layer's stored state
                // after the list edits, not from the designer's unsaved tree.
                LoadAttribute1Menu(true, Layer.FindCptByID(a1ID));
                // The loaders for unsupported slots return without doing anything, so calling all
                // four here is harmless for every layer kind.
                LoadAttribute2Menu(true, Layer.FindCptByID(a2ID));
                LoadAttribute3Menu(true, Layer.FindCptByID(a3ID));
                LoadAttribute4Menu(true, Layer.FindCptByID(a4ID));
            }
        }   // lnkList_LinkClicked
        #endregion
    }
}
