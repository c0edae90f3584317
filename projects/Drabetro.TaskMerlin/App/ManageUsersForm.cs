/*
 * Lists the database's actors in a modal dialog and runs the user-management actions from it:
 * filter, create, edit, delete, summary, options, permissions and replication. Each action reads
 * the selected row's ID from the list, looks up its ActorCpt through DBLayers, and afterwards
 * rebuilds the list with PopulateListView. Button enabling is recomputed in
 * lvActors_SelectedIndexChanged, which the code also calls directly after each rebuild. Deletion
 * runs as a checked sequence: guards, a confirmation showing the summary, a database reload,
 * reference resets, removal of the user's filters and settings, and finally destruction of the
 * actor component.
 */
namespace Drabetro.TaskMerlin.App {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using ComponentFactory.Krypton.Toolkit;
    using ComponentFactory.Krypton.Workspace;
    
    using Drabetro.Riverview;
    using Drabetro.TaskMerlin.DB;

    [DoNotObfuscate]
    internal class ManageUsersForm : KryptonForm {

        #region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ListView lvActors;
        private System.Windows.Forms.ColumnHeader colActorID;
        private System.Windows.Forms.ColumnHeader colShortName;
        private System.Windows.Forms.ColumnHeader colLongName;
        private System.Windows.Forms.ColumnHeader colEnabled;
        private System.Windows.Forms.ColumnHeader colLogin;
        private System.Windows.Forms.ColumnHeader colMisc;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblUsers;
        private System.Windows.Forms.HelpProvider hlpManageUsers;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.ComboBox cbUserFilter;
        private System.Windows.Forms.Label lblUserFilter;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.ColumnHeader colEMail;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnPermissions;
        private System.Windows.Forms.Button btnReplication;
        private System.Windows.Forms.ColumnHeader colTag;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The owned components are disposed only on an explicit Dispose, not during
            // finalization.
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region InitializeComponent()
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageUsersForm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnReplication = new System.Windows.Forms.Button();
            this.btnPermissions = new System.Windows.Forms.Button();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblUserFilter = new System.Windows.Forms.Label();
            this.cbUserFilter = new System.Windows.Forms.ComboBox();
            this.btnSummary = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lvActors = new System.Windows.Forms.ListView();
            this.colShortName = new System.Windows.Forms.ColumnHeader();
            this.colActorID = new System.Windows.Forms.ColumnHeader();
            this.colLongName = new System.Windows.Forms.ColumnHeader();
            this.colEMail = new System.Windows.Forms.ColumnHeader();
            this.colEnabled = new System.Windows.Forms.ColumnHeader();
            this.colLogin = new System.Windows.Forms.ColumnHeader();
            this.colMisc = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblUsers = new System.Windows.Forms.Label();
            this.hlpManageUsers = new System.Windows.Forms.HelpProvider();
            this.colTag = new System.Windows.Forms.ColumnHeader();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.btnReplication);
            this.pnlMain.Controls.Add(this.btnPermissions);
            this.pnlMain.Controls.Add(this.btnOptions);
            this.pnlMain.Controls.Add(this.btnHelp);
            this.pnlMain.Controls.Add(this.lblUserFilter);
            this.pnlMain.Controls.Add(this.cbUserFilter);
            this.pnlMain.Controls.Add(this.btnSummary);
            this.pnlMain.Controls.Add(this.btnDelete);
            this.pnlMain.Controls.Add(this.lvActors);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.btnNew);
            this.pnlMain.Controls.Add(this.btnEdit);
            this.pnlMain.Name = "pnlMain";
            this.hlpManageUsers.SetShowHelp(this.pnlMain, ((bool)(resources.GetObject("pnlMain.ShowHelp"))));
            // 
            // btnReplication
            // 
            resources.ApplyResources(this.btnReplication, "btnReplication");
            this.hlpManageUsers.SetHelpString(this.btnReplication, resources.GetString("btnReplication.HelpString"));
            this.btnReplication.Name = "btnReplication";
            this.hlpManageUsers.SetShowHelp(this.btnReplication, ((bool)(resources.GetObject("btnReplication.ShowHelp"))));
            this.btnReplication.Click += new System.EventHandler(this.btnReplication_Click);
            // 
            // btnPermissions
            // 
            resources.ApplyResources(this.btnPermissions, "btnPermissions");
            this.hlpManageUsers.SetHelpString(this.btnPermissions, resources.GetString("btnPermissions.HelpString"));
            this.btnPermissions.Name = "btnPermissions";
            this.hlpManageUsers.SetShowHelp(this.btnPermissions, ((bool)(resources.GetObject("btnPermissions.ShowHelp"))));
            this.btnPermissions.Click += new System.EventHandler(this.btnPermissions_Click);
            // 
            // btnOptions
            // 
            resources.ApplyResources(this.btnOptions, "btnOptions");
            this.hlpManageUsers.SetHelpString(this.btnOptions, resources.GetString("btnOptions.HelpString"));
            this.btnOptions.Name = "btnOptions";
            this.hlpManageUsers.SetShowHelp(this.btnOptions, ((bool)(resources.GetObject("btnOptions.ShowHelp"))));
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.hlpManageUsers.SetHelpString(this.btnHelp, resources.GetString("btnHelp.HelpString"));
            this.btnHelp.Name = "btnHelp";
            this.hlpManageUsers.SetShowHelp(this.btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblUserFilter
            // 
            resources.ApplyResources(this.lblUserFilter, "lblUserFilter");
            this.lblUserFilter.Name = "lblUserFilter";
            this.hlpManageUsers.SetShowHelp(this.lblUserFilter, ((bool)(resources.GetObject("lblUserFilter.ShowHelp"))));
            // 
            // cbUserFilter
            // 
            resources.ApplyResources(this.cbUserFilter, "cbUserFilter");
            this.cbUserFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hlpManageUsers.SetHelpString(this.cbUserFilter, resources.GetString("cbUserFilter.HelpString"));
            this.cbUserFilter.Name = "cbUserFilter";
            this.hlpManageUsers.SetShowHelp(this.cbUserFilter, ((bool)(resources.GetObject("cbUserFilter.ShowHelp"))));
            this.cbUserFilter.SelectedIndexChanged += new System.EventHandler(this.cbUserFilter_SelectedIndexChanged);
            // 
            // btnSummary
            // 
            resources.ApplyResources(this.btnSummary, "btnSummary");
            this.hlpManageUsers.SetHelpString(this.btnSummary, resources.GetString("btnSummary.HelpString"));
            this.btnSummary.Name = "btnSummary";
            this.hlpManageUsers.SetShowHelp(this.btnSummary, ((bool)(resources.GetObject("btnSummary.ShowHelp"))));
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.hlpManageUsers.SetHelpString(this.btnDelete, resources.GetString("btnDelete.HelpString"));
            this.btnDelete.Name = "btnDelete";
            this.hlpManageUsers.SetShowHelp(this.btnDelete, ((bool)(resources.GetObject("btnDelete.ShowHelp"))));
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lvActors
            // 
            resources.ApplyResources(this.lvActors, "lvActors");
            this.lvActors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colShortName,
            this.colActorID,
            this.colLongName,
            this.colEMail,
            this.colEnabled,
            this.colLogin,
            this.colMisc,
            this.colTag});
            this.lvActors.FullRowSelect = true;
            this.lvActors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.hlpManageUsers.SetHelpString(this.lvActors, resources.GetString("lvActors.HelpString"));
            this.lvActors.HideSelection = false;
            this.lvActors.MultiSelect = false;
            this.lvActors.Name = "lvActors";
            this.hlpManageUsers.SetShowHelp(this.lvActors, ((bool)(resources.GetObject("lvActors.ShowHelp"))));
            this.lvActors.UseCompatibleStateImageBehavior = false;
            this.lvActors.View = System.Windows.Forms.View.Details;
            this.lvActors.SelectedIndexChanged += new System.EventHandler(this.lvActors_SelectedIndexChanged);
            this.lvActors.DoubleClick += new System.EventHandler(this.lvActors_DoubleClick);
            // 
            // colShortName
            // 
            resources.ApplyResources(this.colShortName, "colShortName");
            // 
            // colActorID
            // 
            resources.ApplyResources(this.colActorID, "colActorID");
            // 
            // colLongName
            // 
            resources.ApplyResources(this.colLongName, "colLongName");
            // 
            // colEMail
            // 
            resources.ApplyResources(this.colEMail, "colEMail");
            // 
            // colEnabled
            // 
            resources.ApplyResources(this.colEnabled, "colEnabled");
            // 
            // colLogin
            // 
            resources.ApplyResources(this.colLogin, "colLogin");
            // 
            // colMisc
            // 
            resources.ApplyResources(this.colMisc, "colMisc");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.hlpManageUsers.SetHelpString(this.btnClose, resources.GetString("btnClose.HelpString"));
            this.btnClose.Name = "btnClose";
            this.hlpManageUsers.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.hlpManageUsers.SetHelpString(this.btnNew, resources.GetString("btnNew.HelpString"));
            this.btnNew.Name = "btnNew";
            this.hlpManageUsers.SetShowHelp(this.btnNew, ((bool)(resources.GetObject("btnNew.ShowHelp"))));
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.hlpManageUsers.SetHelpString(this.btnEdit, resources.GetString("btnEdit.HelpString"));
            this.btnEdit.Name = "btnEdit";
            this.hlpManageUsers.SetShowHelp(this.btnEdit, ((bool)(resources.GetObject("btnEdit.ShowHelp"))));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.hlpManageUsers.SetShowHelp(this.pbIcon, ((bool)(resources.GetObject("pbIcon.ShowHelp"))));
            this.pbIcon.TabStop = false;
            // 
            // lblUsers
            // 
            resources.ApplyResources(this.lblUsers, "lblUsers");
            this.lblUsers.Name = "lblUsers";
            this.hlpManageUsers.SetShowHelp(this.lblUsers, ((bool)(resources.GetObject("lblUsers.ShowHelp"))));
            // 
            // colTag
            // 
            resources.ApplyResources(this.colTag, "colTag");
            // 
            // ManageUsersForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblUsers);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.pnlMain);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageUsersForm";
            this.hlpManageUsers.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ManageUsersForm_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Sorted, filtered view over the actor table; it is rebuilt on every PopulateListView
        /// call.
        /// </summary>
        private DataView ActorView;
        /// <summary>
        /// Set once in the constructor; every table, layer and component lookup goes through it.
        /// </summary>
        private DBCptLayers DBLayers;

        private ActorCptLayer ActorLayer {
            get { return DBLayers.Actor; }
        }

        private ActorCpt UserCpt {
            get { return DBLayers.LoginCpt; }
        }

        /// <summary>
        /// The constructor is private, so this is the only way to get the form; the using block
        /// disposes it once the modal dialog returns.
        /// </summary>
        internal static DialogResult ShowForm(DBCptLayers dbLayers) {
            using (ManageUsersForm form = new ManageUsersForm(dbLayers))
                return form.ShowDialog();
        }

        /// <summary>
        /// The list item's own text is SubItems[0], so index 1 is the first added subitem, the
        /// actor ID. This must change if the column order in PopulateListView changes.
        /// </summary>
        private int ActorIDColumn = 1;

        private ManageUsersForm(DBCptLayers dbLayers) {
            // Must run first, because the column widths scaled below come from the resources it
            // applies.
            InitializeComponent();
            this.DBLayers = dbLayers;
            this.Icon = Product.AppIcon;
            // Icons come from the shared image list; PopulateListView sets each item's ImageIndex
            // from ActorCpt.ImageIndex.
            this.lvActors.SmallImageList = dbLayers.ImageList;
            // scale column widths
            colActorID.Width = Utils.ScaledX(colActorID.Width);
            // colEMail is not passed through Utils.ScaledX and keeps its designer width.
            colShortName.Width = Utils.ScaledX(colShortName.Width);
            colLongName.Width = Utils.ScaledX(colLongName.Width);
            colEnabled.Width = Utils.ScaledX(colEnabled.Width);
            colLogin.Width = Utils.ScaledX(colLogin.Width);
            colMisc.Width = Utils.ScaledX(colMisc.Width);
            colTag.Width = Utils.ScaledX(colTag.Width);
        }

        /// <summary>
        /// The combo entries are positional: PopulateListView maps index 0 to enabled actors with
        /// ID above 3, 1 to all with ID above 3, 2 to IDs 1 through 3, and 3 to every row.
        /// </summary>
        private void ManageUsersForm_Load(object sender, EventArgs e) {
            cbUserFilter.Items.Clear();
            cbUserFilter.Items.Add("Regular, enabled users");
            cbUserFilter.Items.Add("Regular users");
            cbUserFilter.Items.Add("Predefined users");
            cbUserFilter.Items.Add("All users");
            // Setting the index raises cbUserFilter_SelectedIndexChanged, which already fills the
            // list; the call below fills it again.
            cbUserFilter.SelectedIndex = 0;
            // build the list view
            PopulateListView();
        }

        /// <summary>
        /// Rebuilds every list item from the actor table. Rows with no matching component are
        /// skipped, so the list can be shorter than the view.
        /// </summary>
        private void PopulateListView() {
            ActorView = new DataView(ActorLayer.DBTable.DSTable);
            // The switch below always replaces this filter. Any index other than 1, 2 or 3,
            // including -1 when nothing is chosen, uses the default branch.
            ActorView.RowFilter = "ActorID <> 1";
            int filterID = cbUserFilter.SelectedIndex;
            switch (filterID) {
                case 1:
                    ActorView.RowFilter = "ActorID > 3";
                    break;
                case 2:
                    ActorView.RowFilter = "ActorID <= 3";
                    break;
                case 3:
                    ActorView.RowFilter = string.Empty;
                    break;
                default:
                    ActorView.RowFilter = "(ActorID > 3) AND (Enabled = TRUE)";
                    break;
            }
            // Rows come out in short-name order, so the list is alphabetical and not ordered by
            // ID.
            ActorView.Sort = DBLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName;
            lvActors.Items.Clear();
            foreach (DataRowView rowView in ActorView) {
                DSDatabase.ActorRow row = (DSDatabase.ActorRow)rowView.Row;
                // Display values come from the component's DBRow, not from the view row.
                ActorCpt actorCpt = ActorLayer.FindCptByID(row.ActorID);
                if (actorCpt == null) continue;
                ListViewItem lvi = lvActors.Items.Add(actorCpt.Name);
                lvi.ImageIndex = actorCpt.ImageIndex;
                // The ID is stored as text; every handler converts it back with Convert.ToInt32.
                int subItemIndex = actorCpt.ID;
                lvi.SubItems.Add(subItemIndex.ToString());
                lvi.SubItems.Add(actorCpt.DBRow.LongName);
                lvi.SubItems.Add(actorCpt.DBRow.EMailAddress);
                string strEnabled = actorCpt.DBRow.Enabled ? "Yes" : "No";
                lvi.SubItems.Add(strEnabled);
                string strLogin = ActorAccountTypeClass.Description(actorCpt.DBRow.AccountType);
                // Restricted accounts also show their permission template, e.g. a type description
                // followed by ": " and the template name.
                if (actorCpt.DBRow.AccountType==ActorAccountType.Restricted) strLogin += ": " + actorCpt.PermissionCpt.Name;
                lvi.SubItems.Add(strLogin);
                string strOwn = actorCpt.DBRow.Flags_CanOwnBy ? "Own" : "";
                string strAssign = actorCpt.DBRow.Flags_CanAssignTo ? "Assign" : "";
                string strContact = actorCpt.DBRow.Flags_CanContact ? "Contact" : "";
                // Always joins three slots with spaces. For example, with only CanOwnBy and
                // CanContact set the cell reads "Own  Contact", with two spaces.
                lvi.SubItems.Add(strOwn + " " + strAssign + " " + strContact);
                lvi.SubItems.Add(actorCpt.DBRow.Tag);
            }
        }

        /// <summary>
        /// Rebuilds the list, then reselects the row whose ID text matches and scrolls it into
        /// view. If the ID is no longer listed, for example because the filter hides it, nothing
        /// stays selected.
        /// </summary>
        private void PopulateListView(int selectedActorID) {
            PopulateListView();
            lvActors.SelectedItems.Clear();
            foreach (ListViewItem item in lvActors.Items) {
                // The match is a string comparison of the ID column text against the number's
                // ToString form.
                if (item.SubItems[this.ActorIDColumn].Text==selectedActorID.ToString()) {
                    item.Selected = true;
                    this.lvActors.Focus();
                    item.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// A rebuild leaves no selection, so the button handler is called directly to disable the
        /// selection-bound buttons.
        /// </summary>
        private void cbUserFilter_SelectedIndexChanged(object sender, EventArgs e) {
            PopulateListView();
            // Passing this and EventArgs.Empty is enough; the handler reads only the list's
            // current selection.
            lvActors_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// With no selection, Edit, Delete, Options and Summary are all disabled. With a selection,
        /// the first three listed here are enabled, and Delete depends on the row lookup below.
        /// </summary>
        private void lvActors_SelectedIndexChanged(object sender, EventArgs e) {
            if (lvActors.SelectedItems.Count<1) {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                btnOptions.Enabled = false;
                btnSummary.Enabled = false;
                return;
            }
            btnEdit.Enabled = true;
            btnOptions.Enabled = true;
            btnSummary.Enabled = true;
            // MultiSelect is false in the designer setup, so SelectedItems[0] is the only selected
            // item.
            int selIndex = lvActors.SelectedItems[0].Index;
            int actorID = Convert.ToInt32(lvActors.Items[selIndex].SubItems[ActorIDColumn].Text);
            DSDatabase.ActorRow actorRow = ActorLayer.DBTable.FindRow(actorID);
            // If the row is gone, Delete keeps whatever state it had before.
            if (actorRow == null) return;
            // Predefined actors never get an enabled Delete button; DeleteUser repeats this check.
            btnDelete.Enabled = !ActorLayer.DBTable.IsPredefinedActor(actorID);
        }

        /// <summary>
        /// Double-clicking opens the same edit flow as the Edit button.
        /// </summary>
        private void lvActors_DoubleClick(object sender, EventArgs e) {
            this.ShowEditUserForm(false);
        }

        /// <summary>
        /// Reloads all layers through DBLayers, passing this form as the argument; callers
        /// repopulate the list afterwards.
        /// </summary>
        void ReloadDatabase() {
            this.DBLayers.Reload(this);
        }

        /// <summary>
        /// With addNew it opens a blank editor. Otherwise it first confirms that the selected
        /// actor's row is current. After the editor closes, it refreshes the returned component and
        /// reselects it in the list.
        /// </summary>
        private void ShowEditUserForm(bool addNew) {
            EditUserForm form = null;
            try {
                ActorCpt actorCpt;
                if (addNew)
                    form = new EditUserForm(DBLayers);
                else {
                    // Nothing is selected, for example after a rebuild, so the edit request is
                    // ignored.
                    if (lvActors.SelectedItems.Count < 1) return;
                    int actorID = Convert.ToInt32(lvActors.SelectedItems[0].SubItems[ActorIDColumn].Text);
                    actorCpt = ActorLayer.FindCptByID(actorID);
                    if (actorCpt == null) return;
                    try {
                        // refresh the cpt if necessary
                        actorCpt.Layer.TestComponentRow(actorCpt);
                    }
                    catch (ActorCptRowException) {
                        // A stale row is refreshed in place. An invalid row shows its error,
                        // forces a full reload and abandons the edit.
                        if (actorCpt.DBRow.State == DBRowState.Stale)
                            actorCpt.Layer.RefreshCptStaleRow(actorCpt);
                        else if (actorCpt.DBRow.State == DBRowState.Invalid) {
                            // Stale rows fall through to the rebuild below, and the component is
                            // looked up again because the refresh may have replaced it.
                            actorCpt.DBRow.ShowError();
                            ReloadDatabase();
                            this.PopulateListView();
                            return;
                        }
                        // repopulate the view and find the updated cpt
                        PopulateListView(actorID);
                        // The actor may have disappeared during the refresh; in that case no
                        // editor opens.
                        actorCpt = ActorLayer.FindCptByID(actorID);
                        if (actorCpt == null) return;
                    }
                    form = new EditUserForm(DBLayers, actorCpt);
                }
                // The result of ShowDialog is ignored; the code relies only on form.Cpt.
                form.ShowDialog();
                actorCpt = form.Cpt;
                // The field is cleared after disposal so the finally block does not dispose the
                // form a second time.
                form.Dispose(); form = null;
                // Cpt is null when the editor produced no component; the list is then left as it
                // was.
                if (actorCpt!=null) {
                    // Same recovery as before editing: refresh a stale row, or reload everything
                    // for an invalid one and skip the reselection.
                    if (!actorCpt.DBRow.OK) {
                        // if the cpt stale or not valid, refresh it and refresh the list
                        if (actorCpt.DBRow.State == DBRowState.Stale)
                            actorCpt.Layer.RefreshCptStaleRow(actorCpt);
                        else if (actorCpt.DBRow.State == DBRowState.Invalid) {
                            ReloadDatabase();
                            this.PopulateListView();
                            return;
                        }
                    }
                    // Reselects the saved actor, which for a new user also brings the new row into
                    // view.
                    PopulateListView(actorCpt.ID);
                }
            }
            finally {
                // Reached only when an exception or an early return happened after the form was
                // created.
                if (form != null) form.Dispose();
            }
        }

        private void btnNew_Click(object sender, EventArgs e) {
            ShowEditUserForm(true);
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            ShowEditUserForm(false);
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (lvActors.SelectedItems.Count<1) return;
            int actorID = Convert.ToInt32(lvActors.SelectedItems[0].SubItems[ActorIDColumn].Text);
            // Passes the two stamp IDs from DBLayers; DeleteUser uses them only for the filter and
            // setting row deletions.
            this.DeleteUser(actorID, DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
        }

        private void btnOptions_Click(object sender, EventArgs e) {
            if (lvActors.SelectedItems.Count<1) return;
            int actorID = Convert.ToInt32(lvActors.SelectedItems[0].SubItems[ActorIDColumn].Text);
            ActorCpt actorCpt = ActorLayer.FindCptByID(actorID);
            // Opens the option editor in the EditUser context; the list is not rebuilt afterwards.
            if (actorCpt != null) DBLayers.Actor.Configure(actorCpt, OptionContext.EditUser);
        }

        private void btnSummary_Click(object sender, EventArgs e) {
            if (lvActors.SelectedItems.Count<1) return;
            int actorID = Convert.ToInt32(lvActors.SelectedItems[0].SubItems[ActorIDColumn].Text);
            this.UserSummary(actorID);
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            // The topic path is relative to the help system used by Help.ShowTopic.
            Help.ShowTopic("WebHelp\\Using\\manage_users.htm");
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The guards run in order: logged-in user, predefined actor, missing row, enabled actor.
        /// Each one stops the deletion before anything is changed.
        /// </summary>
        private void DeleteUser(int actorID, int actorIDStamp, int computerIDStamp) {
            // UserCpt is DBLayers.LoginCpt, the account this session is running as.
            if (actorID == UserCpt.ID) {
                MessageBox.Show("Cannot delete the currently logged in user.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (ActorLayer.DBTable.IsPredefinedActor(actorID)) {
                MessageBox.Show("Predefined users cannot be deleted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            try {
                // Any exception from here on is caught below and reported as a warning with Cursor
                // reset to Default.
                DSDatabase.ActorRow actorRow = ActorLayer.DBTable.FindRow(actorID);
                if (actorRow == null) return;
                // Deletion requires the user to be disabled first; the message tells the user how.
                if (actorRow.Enabled) {
                    MessageBox.Show(
                        "Enabled users cannot be deleted.\n\n" +
                        "Edit the user and remove the check from the Enabled checkbox first.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Counts are taken before the reload, so the confirmation shows the data as it was
                // when the dialog opened.
                string strSummary = this.GetUserSummary(actorID);
                string actorName = actorRow.ShortName;
                DialogResult result = MessageBox.Show(
                    "Summary Information for \"" + actorName + "\"\n\n" +
                    strSummary + "\n\n" +
                    "NOTE: As part of the deletion process, the Item References\n" +
                    "will be reset and the User Items will be removed.\n" +
                    "----------------------------------------------------------------------\n\n" +
                    "Press OK to confirm deletion of user \"" + actorName + "\".",
                    "Confirm User Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                // Cancel or closing the box leaves everything unchanged.
                if (result != DialogResult.OK) return;
                // reload the database
                ReloadDatabase();
                // refind the actorRow in case it was deleted
                ActorCpt actorCpt = ActorLayer.FindCptByID(actorID);
                // The reload can drop the actor, for example if another session deleted it; the
                // list is then rebuilt and the deletion stops.
                if (actorCpt == null) {
                    PopulateListView();
                    lvActors_SelectedIndexChanged(this, EventArgs.Empty);
                    return;
                }
                // The cursor is restored before DestroyComponent and in the outer catch.
                this.Cursor = Cursors.WaitCursor;
                DBTables dbTables = this.DBLayers.Database.Tables;
                // The current host's ID is used as the computer stamp for every reference reset.
                int hostID = this.DBLayers.HostCpt.ID;
                // reset references
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.CreatedByIDColumn, actorID, 1,
                    "Created By", UserCpt.ID, hostID);
                // Creator and modifier references go to actor 1; owner, assignee and contact
                // references go to actor 2.
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.ModifiedByIDColumn, actorID, 1,
                    "Modified By", UserCpt.ID, hostID);
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.OwnedByIDColumn, actorID, 2,
                    "Owned By", UserCpt.ID, hostID);
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.AssignedToIDColumn, actorID, 2,
                    "Assigned To", UserCpt.ID, hostID);
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.ContactIDColumn, actorID, 2,
                    "Contact", UserCpt.ID, hostID);
                // reset database table references
                ResetReferences(dbTables.Item, dbTables.Item.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Item Actor Stamp", UserCpt.ID, hostID);
                // Actor ID stamps in each table are reassigned to the logged-in user.
                ResetReferences(dbTables.Filter, dbTables.Filter.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Filter Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.Attribute, dbTables.Attribute.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Attribute Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.Event, dbTables.Event.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Event Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.Actor, dbTables.Actor.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Actor Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.ActorSetting, dbTables.ActorSetting.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "ActorSetting Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.Information, dbTables.Information.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Information Actor Stamp", UserCpt.ID, hostID);
                ResetReferences(dbTables.Setting, dbTables.Setting.DSTable.ActorIDStampColumn, actorID, UserCpt.ID,
                    "Setting Actor Stamp", UserCpt.ID, hostID);
                // delete the filters that belong to the user
                dbTables.Filter.DeleteIDRows(dbTables.Filter.DSTable.OwnedByIDColumn, actorID, actorIDStamp, computerIDStamp);
                // Filters are deleted rather than reassigned; the count query confirms that none
                // still carry the actor's ID, and a nonzero count aborts through the outer catch.
                int count = DBLayers.Database.Tables.Filter.GetCount(dbTables.Filter.DSTable.OwnedByIDColumn.ColumnName + " = " + actorID.ToString());
                // A throw here leaves the earlier resets in place; the remaining steps are
                // skipped.
                if (count>0) throw new Exception("User Filters were not removed");
                // delete the users settings
                dbTables.ActorSetting.DeleteIDRows(dbTables.ActorSetting.DSTable.ActorIDColumn, actorID, actorIDStamp, computerIDStamp);
                // Same check for actor settings, keyed on ActorIDColumn instead of
                // OwnedByIDColumn.
                int actorSettingCount = DBLayers.Database.Tables.ActorSetting.GetCount(dbTables.ActorSetting.DSTable.ActorIDColumn.ColumnName + " = " + actorID.ToString());
                if (actorSettingCount > 0) throw new Exception("User Settings were not removed");
                // remove actor components and rows
                try {
                    // Reset before DestroyComponent so the confirmation and any error box show a
                    // normal cursor.
                    this.Cursor = Cursors.Default;
                    ActorLayer.DestroyComponent(actorCpt);
                    MessageBox.Show(
                        "User \"" + actorName + "\" has been successfully deleted.",
                        "Deletion Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (ActorCptRowException e) {
                    // A row failure during destruction shows that row's error and reloads; the
                    // list is rebuilt below either way.
                    e.Cpt.DBRow.ShowError();
                    // refresh components and layers
                    ReloadDatabase();
                }
                // Rebuilding clears the selection, so the button states are recomputed right
                // after.
                PopulateListView();
                lvActors_SelectedIndexChanged(this, EventArgs.Empty);
            }
            catch (Exception e) {
                this.Cursor = Cursors.Default;
                // Wrapped exceptions from ResetReferences reach this point with the column
                // description in their message.
                DBLayers.MsgHandler.Warning("Unable to delete user", "", e);
                return;
            }
        }

        /// <summary>
        /// Points every row whose column equals actorID at resetToActorID, writes those rows with
        /// the given stamps, and then counts rows that still hold actorID. Any failure, including
        /// the count check, is rethrown wrapped with columnDescription.
        /// </summary>
        private void ResetReferences(DBTable dbTable, DataColumn column, int actorID, int resetToActorID, string columnDescription,
            int actorIDStamp, int computerIDStamp) {
            try {
                // reset the references
                DBRowList resetRows = dbTable.ResetIDReferences(column, actorID, resetToActorID);
                // ModifyRows returns a DBRow whose OK flag reports the overall result of the
                // write.
                DBRow result = dbTable.ModifyRows(resetRows, actorIDStamp, computerIDStamp);
                // A failed write reloads and repopulates but does not throw; the count check below
                // then decides whether the step failed.
                if (!result.OK) {
                    ReloadDatabase();
                    PopulateListView();
                    lvActors_SelectedIndexChanged(this, EventArgs.Empty);
                }
                // verify the reset was performed
                int count = dbTable.GetCount(column.ColumnName + " = " + actorID.ToString());
                if (count > 0)
                    throw (new Exception("Item \"" + columnDescription + "\" references were not reset"));
            }
            catch (Exception e) {
                // This also wraps the exception thrown just above, so callers always see the
                // "Unable to reset references" message.
                throw (new Exception("Unable to reset references for " + columnDescription, e));
            }
        }

        private void UserSummary(int actorID) {
            // The row is looked up by ID; its ShortName supplies the message box title.
            DSDatabase.ActorRow actorRow = ActorLayer.DBTable.FindRow(actorID);
            string strSummary = GetUserSummary(actorID);
            MessageBox.Show(strSummary, "Summary Information for \"" + actorRow.ShortName + "\"");
        }

        /// <summary>
        /// Builds a tab-aligned text block for the summary box and the delete confirmation. Item
        /// reference counts sit on the left and the user's filters and settings on the right.
        /// </summary>
        private string GetUserSummary(int actorID) {
            DSDatabase.ActorRow actorRow;
            int count1, count2, count3, count4, count5, count6, count8;
            actorRow = ActorLayer.DBTable.FindRow(actorID);
            // Each count is a GetCount on an equality expression, e.g. "CreatedByID=7".
            count1 = DBLayers.Database.Tables.Item.GetCount(DBLayers.Database.Tables.Item.DSTable.CreatedByIDColumn.ColumnName + "=" + actorID.ToString());
            count2 = DBLayers.Database.Tables.Item.GetCount(DBLayers.Database.Tables.Item.DSTable.ModifiedByIDColumn.ColumnName + "=" + actorID.ToString());
            count3 = DBLayers.Database.Tables.Item.GetCount(DBLayers.Database.Tables.Item.DSTable.OwnedByIDColumn.ColumnName + "=" + actorID.ToString());
            count4 = DBLayers.Database.Tables.Item.GetCount(DBLayers.Database.Tables.Item.DSTable.AssignedToIDColumn.ColumnName + "=" + actorID.ToString());
            count5 = DBLayers.Database.Tables.Item.GetCount(DBLayers.Database.Tables.Item.DSTable.ContactIDColumn.ColumnName + "=" + actorID.ToString());
            count6 = DBLayers.Database.Tables.Filter.GetCount(DBLayers.Database.Tables.Filter.DSTable.OwnedByIDColumn.ColumnName + "=" + actorID.ToString());
            count8 = DBLayers.Database.Tables.ActorSetting.GetCount(DBLayers.Database.Tables.ActorSetting.DSTable.ActorIDColumn.ColumnName + "=" + actorID.ToString());
            // Times stay null when no component exists for the ID; they then print as empty
            // strings.
            DateTime? loggedInTime = null;
            DateTime? loggedOutTime = null;
            DateTime? refreshTime = null;
            ActorCpt actorCpt = ActorLayer.FindCptByID(actorID);
            if (actorCpt != null) {
                loggedInTime = actorCpt.State.Login.Time;
                loggedOutTime = actorCpt.State.Logout.Time;
                refreshTime = actorCpt.State.Refresh.Time;
            }
            string loggedInTimeString = string.Empty;
            if (loggedInTime.HasValue) loggedInTimeString = loggedInTime.ToString();
            string loggedOutTimeString = string.Empty;
            if (loggedOutTime.HasValue) loggedOutTimeString = loggedOutTime.ToString();
            string refreshTimeString = string.Empty;
            if (refreshTime.HasValue) refreshTimeString = refreshTime.ToString();
            // Shown in the login text whenever the login's ComputerID has no matching component.
            string strComputerName = "<unknown PC>";
            ComputerCpt computerCpt = null;
            if (actorCpt != null) computerCpt = DBLayers.Computer.FindCptByID(actorCpt.State.Login.ComputerID);
            if (computerCpt != null) strComputerName = computerCpt.Name;
            // Nullable, so a missing component falls into the default case and reads "Unknown".
            ComputerLoginState? loginState = null;
            if (actorCpt != null) loginState = actorCpt.LoginState;
            string strLoginState = string.Empty;
            switch (loginState) {
                case ComputerLoginState.Login:
                    strLoginState = "Logged in on " + strComputerName;
                    break;
                case ComputerLoginState.Logout:
                    strLoginState = "Not logged in";
                    break;
                case ComputerLoginState.Stale:
                    strLoginState = "Logged in on " + strComputerName + " (stale)";
                    break;
                default:
                    strLoginState = "Unknown";
                    break;
            }
            // Two-column layout: left column lines end with a tab, and the right column's labels
            // are appended on the same line.
            string strSummary =
                "#ID:\t\t" + actorID.ToString() +
                "\nUser Name:\t" + actorRow.ShortName +
                "\nFull Name:\t" + actorRow.LongName +
                "\nE-Mail Address:\t" + actorRow.EMailAddress +
                "\n\nLogin Status:\t" + strLoginState +
                "\nLast Logged In:\t" + loggedInTimeString +
                "\nLast Logged Out:\t" + loggedOutTimeString +
                "\nLast Refresh:\t" + refreshTimeString +
                "\n\nItem References:\t\tUser Items:" +
                "\n    Created By:\t" + count1 + "\t    Filters (+Hidden):\t" + count6 +
                "\n    Modified By:\t" + count2 + "\t    Settings:\t" + count8 +
                "\n    Owned By:\t" + count3 +
                "\n    Assigned To:\t" + count4 +
                "\n    Contact:\t" + count5;
            return strSummary;
        }

        private void btnPermissions_Click(object sender, EventArgs e) {
            // The feature gate can refuse the action, in which case nothing opens.
            if (!DBLayers.Features.Actor.HandleManagePermissions()) return;
            int actorID = 0;
            // With no selection the ID stays 0; if no component is found for it, the template form
            // opens with no template preselected.
            if (lvActors.SelectedItems.Count >= 1) actorID = Convert.ToInt32(lvActors.SelectedItems[0].SubItems[ActorIDColumn].Text);
            ActorCpt actorCpt = ActorLayer.FindCptByID(actorID);
            PermissionCpt permissionCpt = null;
            if (actorCpt != null) permissionCpt = actorCpt.PermissionCpt;
            // The form is not disposed here; the list is rebuilt afterwards because template names
            // appear in the Login column.
            PermissionTemplatesForm form = new PermissionTemplatesForm(DBLayers, permissionCpt);
            form.ShowDialog();
            // Reselects the same actor when one was selected; with ID 0 no item matches.
            PopulateListView(actorID);
        }

        private void btnReplication_Click(object sender, EventArgs e) {
            // Gated like permissions; replication always runs for the logged-in user, not the
            // selected row.
            if (!DBLayers.Features.Actor.HandleReplicate()) return;
            ReplicationForm form = new ReplicationForm(DBLayers, UserCpt);
            form.ShowDialog();
        }

    }
}
