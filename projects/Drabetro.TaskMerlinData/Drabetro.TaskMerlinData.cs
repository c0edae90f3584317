/*
 * Opens a TaskMerlin database file and exposes its contents through public wrapper classes around
 * internal components. Database.Connect builds the data layers over the file path, loads data and
 * global state, then gathers enabled accounts that are allowed to log in into LoginUsers, which
 * Login hands on to a LoginSession. ItemCpt wraps one task component: its properties read and
 * write the component's cells directly, and Save, Cancel, Refresh, Delete and Move report failures
 * as TaskMerlinDataException or TaskMerlinDataSyncException. ItemAttributeCptContainers builds the
 * attribute wrappers, and each wrapper adds itself to its container's list and is stored in the
 * internal component's Tag. The getters on ItemCpt and the containers' default properties cast
 * those Tags back, so the wrappers must be loaded before those getters are used.
 */
namespace Drabetro.TaskMerlin.Data {
    using Drabetro.TaskMerlin;
    using Drabetro.TaskMerlin.API;
    using System.Collections.Generic;
    using System;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    using Drabetro.TaskMerlin.Data.Cpt;
    
    /// <summary>
    /// Owns every collaborator handed to DBCptLayers and tears them down in Dispose. Instances come
    /// only from Connect, because the constructor is private.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="DBCptLayers")]
    public sealed class Database : IDisposable {
        
        /// <summary>
        /// Names the application and carries this assembly's version. Nulled during Dispose.
        /// </summary>
        private DefaultApplication m_Application;
        
        /// <summary>
        /// Holds the database file path given to Connect. Nulled during Dispose.
        /// </summary>
        private SimpleDBPort m_DBPort;
        
        /// <summary>
        /// Every query, load and unload goes through this layer stack. Dispose sets it to null once
        /// teardown succeeds, so any member that reads it afterwards, such as Description, Version
        /// or ImageList, throws NullReferenceException.
        /// </summary>
        internal DBCptLayers DBLayers;
        
        private SimpleMsgHandler m_MsgHandler;
        
        private TMImagesHandler m_ImagesHandler;
        
        private DefaultFeatures m_Features;
        
        /// <summary>
        /// Filled once during construction by LoadLoginUsers. Dispose does not clear it.
        /// </summary>
        private LoginUserCptContainer m_LoginUsers;
        
        /// <summary>
        /// Guards both Dispose overloads so teardown runs at most once. It is set even when the
        /// teardown swallowed an exception.
        /// </summary>
        private bool m_bDisposed;
        
        /// <summary>
        /// The collaborators are created first because DBCptLayers receives them all. Data is
        /// loaded before global state, and login users are read from the actor layer only after
        /// both loads. Any exception from any step is rethrown as TaskMerlinDataException with the
        /// original as inner exception.
        /// </summary>
        private Database(string path) {
            try {
                // The version comes from the executing assembly, the same source
                // VersionInfo.Version reads. It is not the schema version that the Version
                // property reads from the database.
                m_Application = new DefaultApplication(ApplicationID.TaskMerlin, Assembly.GetExecutingAssembly().GetName().Version);
                m_DBPort = new SimpleDBPort();
                m_DBPort.Filename = path;
                m_MsgHandler = new SimpleMsgHandler();
                m_ImagesHandler = new TMImagesHandler();
                m_Features = new DefaultFeatures();
                DBLayers = new DBCptLayers(m_Application, m_DBPort, m_MsgHandler, m_ImagesHandler, m_Features);
                // Dispose undoes these two loads in reverse order: UnloadGlobal first, then
                // UnloadData(true).
                DBLayers.LoadData(true);
                DBLayers.LoadGlobal();
                LoadLoginUsers();
                // HandleErrorQuietly is set through the DBRow type itself, so the setting reaches
                // beyond this instance. It is applied only after every load above has succeeded.
                DBRow.HandleErrorQuietly = true;
            }
            catch (System.Exception ex) {
                throw new TaskMerlinDataException("Unable to connect to database", ex);
            }
        }
        
        public System.Windows.Forms.ImageList ImageList {
            get {
                return DBLayers.ImageList;
            }
        }
        
        public LoginUserCptContainer LoginUsers {
            get {
                return m_LoginUsers;
            }
        }
        
        /// <summary>
        /// Disconnect also lands here. A second call returns at once without touching the layers
        /// again.
        /// </summary>
        public void Dispose() {
            if (m_bDisposed) {
                return;
            }
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Teardown runs in reverse order of construction: global state, then data, then the layers
        /// object. Every exception is swallowed so disposing never throws. If UnloadGlobal or
        /// UnloadData fails, the remaining layer calls and the DBLayers = null step are skipped,
        /// but the other fields are still nulled. m_bDisposed is set on every path, so a failed
        /// teardown is not retried.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="System Exceptions are being silenced, application must continue.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Any problems in the dispose method are being silenced.")]
        private void Dispose(bool disposing) {
            if (m_bDisposed) {
                return;
            }
            if (disposing) {
                try {
                    try {
                        DBLayers.UnloadGlobal();
                        DBLayers.UnloadData(true);
                        DBLayers.Dispose();
                        DBLayers = null;
                    }
                    catch {
                    }
                    m_Application = null;
                    m_DBPort = null;
                    m_MsgHandler = null;
                    m_ImagesHandler = null;
                    m_Features = null;
                }
                catch {
                }
            }
            m_bDisposed = true;
        }
        
        /// <summary>
        /// The database is opened and fully loaded here. On any failure the caller gets
        /// TaskMerlinDataException "Unable to connect to database" and no instance.
        /// </summary>
        public static Database Connect(string path) {
            return new Database(path);
        }
        
        /// <summary>
        /// Same as Dispose. After it runs, members that use DBLayers can no longer be called.
        /// </summary>
        public void Disconnect() {
            Dispose();
        }
        
        /// <summary>
        /// Passes this database, the chosen user and the password straight to LoginSession. Nothing
        /// is checked in this method.
        /// </summary>
        public LoginSession Login(LoginUserCpt LoginUserCpt, string loginPassword) {
            return new LoginSession(this, LoginUserCpt, loginPassword);
        }
        
        /// <summary>
        /// Reads the Description column of the typed Information table held by the loaded dataset.
        /// No SQL is run for this.
        /// </summary>
        public string Description {
            get {
                return this.DBLayers.Database.Tables.Information.Description;
            }
        }
        
        /// <summary>
        /// Runs a scalar query for the highest Version value in the Information table. A DBNull
        /// result raises a plain Exception. Any other value is turned into a string and parsed by
        /// ConvertVersion, which needs four dot-separated integers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification="DBLayers has ExecuteSQLScalar which has LinkDemand.")]
        public System.Version Version {
            get {
                string sqlCommand = "SELECT MAX(Version) FROM Information";
                object obj = this.DBLayers.Database.ExecuteSQLScalar(sqlCommand);
                // In standard SQL, MAX over an empty table yields NULL, which is the case this
                // check rejects.
                if ((obj == System.DBNull.Value)) {
                    throw new System.Exception("Could not find the database version");
                }
                string strVersion = System.Convert.ToString(obj);
                return ConvertVersion(strVersion);
            }
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="Rethrow a new exception indicating the specific failure; the underlying exceptions")]
        private System.Version ConvertVersion(string str) {
            try {
                // Only the '.' character is used as a separator.
                string[] strValues = str.Split(".".ToCharArray());
                return new System.Version(System.Convert.ToInt32(strValues[0]), System.Convert.ToInt32(strValues[1]), System.Convert.ToInt32(strValues[2]), System.Convert.ToInt32(strValues[3]));
            }
            catch (System.Exception ex) {
                throw new System.Exception(("Unable to convert \"" + (str + "\" to a version number.")), ex);
            }
        }
        
        /// <summary>
        /// The container is created even when the actor layer has no root. In that case LoginUsers
        /// stays empty instead of null.
        /// </summary>
        private void LoadLoginUsers() {
            m_LoginUsers = new LoginUserCptContainer(DBLayers.Actor);
            if ((DBLayers.Actor.Root != null)) {
                LoadLoginUser(DBLayers.Actor.Root.ChildList);
            }
        }
        
        /// <summary>
        /// Only the root's direct children are examined, and nothing here recurses into deeper
        /// levels. The foreach casts each element to ActorCpt, so an element of another type throws
        /// InvalidCastException, which the constructor wraps. Constructing a LoginUserCpt is enough
        /// to register it, because its constructor adds it to LoginUsers.Cpts.
        /// </summary>
        private void LoadLoginUser(CptList cptList) {
            foreach (ActorCpt childCpt in cptList) {
                if ((childCpt.DBRow.Enabled && CanLogin(childCpt))) {
                    LoginUserCpt userCpt = new LoginUserCpt(this.LoginUsers, childCpt);
                }
            }
        }
        
        /// <summary>
        /// Only Administrator and LimitedLogin account types may log in (DBActorTable.CanLogonFilter).
        /// Any other type is left out of LoginUsers even when it is enabled.
        /// </summary>
        private bool CanLogin(ActorCpt cpt) {
            ActorAccountType accountType = cpt.DBRow.AccountType;
            return (((accountType == ActorAccountType.Administrator) || (accountType == ActorAccountType.LimitedLogin)));
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using Drabetro.TaskMerlin;
    using Drabetro.TaskMerlin.API;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Public wrapper around the internal task component Cpt. Each wrapper sits either in the
    /// container's top-level list or in its parent's child list, never in both.
    /// </summary>
    public sealed class ItemCpt {
        
        /// <summary>
        /// All cell properties below read and write this component directly; nothing is cached in
        /// the wrapper. Saved shows whether its data row has changed since the last accept.
        /// </summary>
        private Drabetro.TaskMerlin.ItemCpt m_Cpt;
        
        private ItemCptContainer m_Container;
        
        /// <summary>
        /// Null for a top-level wrapper held in the container's own list. Move replaces it with the
        /// destination parent.
        /// </summary>
        private ItemCpt m_Parent;

        /// <summary>
        /// The child wrappers. Cpts returns this live list, so a caller's changes to it affect the
        /// tree seen by every other caller.
        /// </summary>
        private List<ItemCpt> m_Cpts = new List<ItemCpt>();

        /// <summary>
        /// A free slot for the API caller. Nothing in this class reads or changes it.
        /// </summary>
        private object m_APIUserTag;
        
        internal Drabetro.TaskMerlin.ItemCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public ItemCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        public ItemCpt Parent {
            get {
                return m_Parent;
            }
        }
        
        public List<ItemCpt> Cpts {
            get {
                return m_Cpts;
            }
        }
        
        /// <summary>
        /// The wrapper adds itself to the container's top-level list when parent is null, and
        /// otherwise to the parent's child list. Callers must not add it again. A null container
        /// with a null parent throws here.
        /// </summary>
        internal ItemCpt(ItemCptContainer container, ItemCpt parent, Drabetro.TaskMerlin.ItemCpt tmCpt) {
            this.m_Container = container;
            this.m_Parent = parent;
            this.m_Cpt = tmCpt;
            if ((Parent == null)) {
                Container.Cpts.Add(this);
            }
            else {
                Parent.Cpts.Add(this);
            }
        }
        
        /// <summary>
        /// A component that is not yet persistent always counts as unsaved. Otherwise only RowState
        /// Unchanged counts as saved, so Added, Modified, Deleted or Detached rows all report
        /// false.
        /// </summary>
        public bool Saved {
            get {
                if (Cpt.Persistent == false) {
                    return false;
                }
                return (Cpt.DBRow.DSRow.RowState == DataRowState.Unchanged);
            }
        }
        
        /// <summary>
        /// A new component is stored through Layer.AddComponentRow, and an existing one through
        /// Item.Modify. Either call must return the very component this wrapper holds; a different
        /// object raises TaskMerlinDataSyncException. Any other failure becomes a sync exception
        /// when the component has lost its layer, and TaskMerlinDataException "Save failed"
        /// otherwise.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="ItemCpt.End throws several different exception types to indicate specific condition")]
        public void Save() {
            try {
                Drabetro.TaskMerlin.ItemCpt newCpt;
                if ((Cpt.Persistent == false)) {
                    newCpt = ((Drabetro.TaskMerlin.ItemCpt)(Cpt.Layer.AddComponentRow(Cpt)));
                }
                else {
                    newCpt = Item.Modify(Cpt);
                }
                if ((newCpt != Cpt)) {
                    throw new TaskMerlinDataSyncException();
                }
            }
            catch (TaskMerlinDataSyncException) {
                // Passed on unchanged. Without this catch, which must stay ahead of the general
                // one, the handler below would wrap it as "Save failed".
                throw;
            }
            catch (System.Exception ex) {
                // A component with no layer left after the failure is reported as a sync problem,
                // not as a save failure.
                if ((Cpt.Layer == null)) {
                    throw new TaskMerlinDataSyncException();
                }
                throw new TaskMerlinDataException("Save failed", ex);
            }
        }
        
        /// <summary>
        /// False when there is no component or the component no longer belongs to a layer.
        /// </summary>
        internal bool IsValidCpt {
            get {
                if (((Cpt == null) || (Cpt.Layer == null))) {
                    return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// A component that was never stored is unloaded from its layer. A stored one has its row
        /// reverted with DataRow.RejectChanges, which restores the last accepted values. Only the
        /// component is touched; the wrapper keeps its place in its container or parent list. Any
        /// exception is rethrown as TaskMerlinDataException "Cancel failed".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="ItemCpt.End throws several different exception types to indicate specific condition")]
        public void Cancel() {
            try {
                if ((Cpt.Persistent == false)) {
                    Item.Unload(Cpt.Layer, Cpt);
                }
                else {
                    Cpt.DBRow.DSRow.RejectChanges();
                }
            }
            catch (System.Exception ex) {
                throw new TaskMerlinDataException("Cancel failed", ex);
            }
        }
        
        /// <summary>
        /// Reloads the row through the layer and applies the same identity check as Save. A null
        /// layer makes the call throw NullReferenceException, which is reported as "Refresh
        /// failed", not as a sync exception.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="ItemCpt.RefreshComponentRow throws several different exception types to indicate specific condition")]
        public void Refresh() {
            try {
                Drabetro.TaskMerlin.ItemCpt newCpt = Cpt.Layer.RefreshComponentRow(Cpt);
                if ((newCpt != Cpt)) {
                    throw new TaskMerlinDataSyncException();
                }
            }
            catch (TaskMerlinDataSyncException) {
                throw;
            }
            catch (System.Exception ex) {
                throw new TaskMerlinDataException("Refresh failed", ex);
            }
        }
        
        /// <summary>
        /// System components are refused with a plain Exception that the catch below wraps as
        /// "Delete failed". The stored data is deleted first. Only when that succeeds does the
        /// container unload this wrapper, so a failed delete leaves the wrapper in place.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="ItemCpt.Delete throws several different exception types to indicate specific condition")]
        public void Delete() {
            try {
                if (Cpt.IsSystem) {
                    throw new System.Exception("System components cannot be deleted");
                }
                Item.DeletePermanently(Cpt);
                this.Container.Unload(this);
            }
            catch (System.Exception ex) {
                throw new TaskMerlinDataException("Delete failed", ex);
            }
        }
        
        /// <summary>
        /// The data move runs first. After it succeeds, the wrapper is taken out of its current
        /// parent's child list, added to destParent's list, and m_Parent is updated so the wrapper
        /// tree matches the data. A null destParent fails on destParent.Cpt before anything
        /// changes. All exceptions come back as "Move failed".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "RethrowToPreserveStackDetails", Justification="ItemCpt.Move throws several different exception types to indicate specific condition")]
        public void Move(ItemCpt destParent) {
            try {
                if (Cpt.IsSystem) {
                    throw new System.Exception("System components cannot be moved");
                }
                Item.Move(Cpt, destParent.Cpt);
                this.Parent.Cpts.Remove(this);
                destParent.Cpts.Add(this);
                this.m_Parent = destParent;
            }
            catch (System.Exception ex) {
                throw new TaskMerlinDataException("Move failed", ex);
            }
        }
        
        public object APIUserTag {
            get {
                return m_APIUserTag;
            }
            set {
                m_APIUserTag = value;
            }
        }
        
        /// <summary>
        /// The getter casts the Tag of the internal item-type component, which
        /// ItemAttributeCptContainers fills with the wrapper. An empty Tag gives null, and a Tag of
        /// another type throws InvalidCastException. A null value in the setter is ignored, so the
        /// link can't be cleared this way. Otherwise the ItemTypeID cell is written first, and then
        /// the Tag is set on whatever component Cpt.ItemTypeCpt returns after that change.
        /// </summary>
        public ItemTypeCpt ItemTypeCpt {
            get {
                return ((ItemTypeCpt)(Cpt.ItemTypeCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.ItemTypeID.Value = value.ItemTypeID;
                Cpt.ItemTypeCpt.Tag = value;
            }
        }
        
        /// <summary>
        /// Same pattern as ItemTypeCpt, with the ContextID cell and the context component's Tag.
        /// Null is ignored.
        /// </summary>
        public ContextTypeCpt ContextTypeCpt {
            get {
                return ((ContextTypeCpt)(Cpt.ContextCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.ContextID.Value = value.ContextTypeID;
                Cpt.ContextCpt.Tag = value;
            }
        }
        
        /// <summary>
        /// Writes StatusTypeID into the StatusID cell. The getter depends on the status wrappers
        /// having been tagged by ItemAttributeCptContainers.
        /// </summary>
        public StatusTypeCpt StatusTypeCpt {
            get {
                return ((StatusTypeCpt)(Cpt.StatusTypeCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.StatusID.Value = value.StatusTypeID;
                Cpt.StatusTypeCpt.Tag = value;
            }
        }
        
        public PriorityTypeCpt PriorityTypeCpt {
            get {
                return ((PriorityTypeCpt)(Cpt.PriorityCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.PriorityID.Value = value.PriorityTypeID;
                Cpt.PriorityCpt.Tag = value;
            }
        }
        
        public ImpactTypeCpt ImpactTypeCpt {
            get {
                return ((ImpactTypeCpt)(Cpt.ImpactCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.ImpactID.Value = value.ImpactTypeID;
                Cpt.ImpactCpt.Tag = value;
            }
        }
        
        /// <summary>
        /// AssignedTo, OwnedBy and Contact all share this pattern with PersonCpt. Each writes the
        /// person's PersonID into its own cell, and each ignores null.
        /// </summary>
        public PersonCpt AssignedToCpt {
            get {
                return ((PersonCpt)(Cpt.AssignedToCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.AssignedToID.Value = value.PersonID;
                Cpt.AssignedToCpt.Tag = value;
            }
        }
        
        public PersonCpt OwnedByCpt {
            get {
                return ((PersonCpt)(Cpt.OwnedByCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.OwnedByID.Value = value.PersonID;
                Cpt.OwnedByCpt.Tag = value;
            }
        }
        
        public PersonCpt ContactCpt {
            get {
                return ((PersonCpt)(Cpt.ContactCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.ContactID.Value = value.PersonID;
                Cpt.ContactCpt.Tag = value;
            }
        }
        
        /// <summary>
        /// The Tag of the linked item component must hold an ItemCpt wrapper. The setter writes
        /// value.ItemID into the LinkedToItemID cell and then stores the wrapper in that Tag, so a
        /// later get returns the same object.
        /// </summary>
        public ItemCpt LinkedToItemCpt {
            get {
                return ((ItemCpt)(Cpt.LinkedToItemCpt.Tag));
            }
            set {
                if ((value == null)) {
                    return;
                }
                Cpt.Cells.LinkedToItemID.Value = value.ItemID;
                Cpt.LinkedToItemCpt.Tag = value;
            }
        }
        
        /// <summary>
        /// Read-only. It returns whatever wrapper is held in the owner item component's Tag, or
        /// null if none is held there.
        /// </summary>
        public ItemCpt OwnerItemCpt {
            get {
                return ((ItemCpt)(Cpt.OwnerItemCpt.Tag));
            }
        }
        
        public int ItemID {
            get {
                return Cpt.Cells.ItemID.Value;
            }
        }
        
        /// <summary>
        /// Colors are passed through as raw integers; nothing here converts or checks them.
        /// </summary>
        public int BackColor {
            get {
                return Cpt.Cells.BackColor.Value;
            }
            set {
                Cpt.Cells.BackColor.Value = value;
            }
        }
        
        public int ForeColor {
            get {
                return Cpt.Cells.ForeColor.Value;
            }
            set {
                Cpt.Cells.ForeColor.Value = value;
            }
        }
        
        public int ChildBackColor {
            get {
                return Cpt.Cells.ChildBackColor.Value;
            }
            set {
                Cpt.Cells.ChildBackColor.Value = value;
            }
        }
        
        public int ChildForeColor {
            get {
                return Cpt.Cells.ChildForeColor.Value;
            }
            set {
                Cpt.Cells.ChildForeColor.Value = value;
            }
        }

        /// <summary>
        /// The cell holds a non-nullable DateTime, so this property is never null even though its
        /// type allows it. The date properties below pass through values that can be null.
        /// </summary>
        public Nullable<DateTime> DateCreated {
            get {
                return new Nullable<DateTime>(Cpt.Cells.DateCreated.Value);
            }
        }

        public Nullable<DateTime> DateModified {
            get {
                return new Nullable<DateTime>(Cpt.Cells.DateModified.Value);
            }
        }

        public string Content {
            get {
                return Cpt.Cells.Content.Value;
            }
            set {
                Cpt.Cells.Content.Value = value;
            }
        }
        
        /// <summary>
        /// Read-only text alongside Content; only Content can be set through this wrapper.
        /// </summary>
        public string ContentText {
            get {
                return Cpt.Cells.ContentText.Value;
            }
        }

        /// <summary>
        /// Null is stored as given. No order is enforced here between the due, start, end, notify
        /// and reminder dates.
        /// </summary>
        public Nullable<DateTime> DateDue {
            get {
                return Cpt.Cells.DateDue.Value;
            }
            set {
                Cpt.Cells.DateDue.Value = value;
            }
        }
        
        public Nullable<DateTime> DateEnd {
            get {
                return Cpt.Cells.DateEnd.Value;
            }
            set {
                Cpt.Cells.DateEnd.Value = value;
            }
        }
        
        public Nullable<DateTime> DateNotify {
            get {
                return Cpt.Cells.DateNotify.Value;
            }
            set {
                Cpt.Cells.DateNotify.Value = value;
            }
        }
        
        public Nullable<DateTime> DateStart {
            get {
                return Cpt.Cells.DateStart.Value;
            }
            set {
                Cpt.Cells.DateStart.Value = value;
            }
        }
        
        public Nullable<DateTime> DateReminder {
            get {
                return Cpt.Cells.DateReminder.Value;
            }
            set {
                Cpt.Cells.DateReminder.Value = value;
            }
        }
        
        public int DefaultOrder {
            get {
                return Cpt.Cells.DefaultOrder.Value;
            }
        }
        
        public bool Folder {
            get {
                return Cpt.Cells.Folder.Value;
            }
            set {
                Cpt.Cells.Folder.Value = value;
            }
        }
        
        public bool IsOwnerItem {
            get {
                return Cpt.Cells.IsOwnerItem.Value;
            }
            set {
                Cpt.Cells.IsOwnerItem.Value = value;
            }
        }
        
        /// <summary>
        /// No range check is done on this value before it is written to the cell.
        /// </summary>
        public double Progress {
            get {
                return Cpt.Cells.Progress.Value;
            }
            set {
                Cpt.Cells.Progress.Value = value;
            }
        }

        public string Summary {
            get {
                return Cpt.Cells.Summary.Value;
            }
            set {
                Cpt.Cells.Summary.Value = value;
            }
        }
        
        public string Tag {
            get {
                return Cpt.Cells.Tag.Value;
            }
            set {
                Cpt.Cells.Tag.Value = value;
            }
        }
        
        /// <summary>
        /// The cost and value fields pass null and any double straight through to their cells.
        /// </summary>
        public Nullable<double> PlannedValue {
            get {
                return Cpt.Cells.PlannedValue.Value;
            }
            set {
                Cpt.Cells.PlannedValue.Value = value;
            }
        }
        
        public Nullable<double> ActualCost {
            get {
                return Cpt.Cells.ActualCost.Value;
            }
            set {
                Cpt.Cells.ActualCost.Value = value;
            }
        }
        
        public Nullable<double> EarnedValue {
            get {
                return Cpt.Cells.EarnedValue.Value;
            }
            set {
                Cpt.Cells.EarnedValue.Value = value;
            }
        }
        
        public Nullable<double> TimeEstimated {
            get {
                return Cpt.Cells.TimeEstimated.Value;
            }
            set {
                Cpt.Cells.TimeEstimated.Value = value;
            }
        }
        
        /// <summary>
        /// The amount and its unit are separate cells. Nothing here converts one when the other
        /// changes, and the same holds for the spent and remaining pairs below.
        /// </summary>
        public Nullable<int> TimeEstimatedUnits {
            get {
                return Cpt.Cells.TimeEstimatedUnits.Value;
            }
            set {
                Cpt.Cells.TimeEstimatedUnits.Value = value;
            }
        }
        
        public Nullable<double> TimeSpent {
            get {
                return Cpt.Cells.TimeSpent.Value;
            }
            set {
                Cpt.Cells.TimeSpent.Value = value;
            }
        }
        
        public Nullable<int> TimeSpentUnits {
            get {
                return Cpt.Cells.TimeSpentUnits.Value;
            }
            set {
                Cpt.Cells.TimeSpentUnits.Value = value;
            }
        }
        
        public Nullable<double> TimeRemaining {
            get {
                return Cpt.Cells.TimeRemaining.Value;
            }
            set {
                Cpt.Cells.TimeRemaining.Value = value;
            }
        }
        
        public Nullable<int> TimeRemainingUnits {
            get {
                return Cpt.Cells.TimeRemainingUnits.Value;
            }
            set {
                Cpt.Cells.TimeRemainingUnits.Value = value;
            }
        }
        
        /// <summary>
        /// Reads the Archived cell. IsInBin below reads the Deleted cell, and neither can be set
        /// through this wrapper.
        /// </summary>
        public bool IsInArchives {
            get {
                return Cpt.Cells.Archived.Value;
            }
        }
        
        public bool IsInBin {
            get {
                return Cpt.Cells.Deleted.Value;
            }
        }
        
        /// <summary>
        /// Read-only ordering text taken straight from the TreeOrder cell.
        /// </summary>
        public string TreeOrder {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Not a Get Method")]
            get {
                return Cpt.Cells.TreeOrder.Value;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    using Drabetro.TaskMerlin;
    
    /// <summary>
    /// Read-only wrapper around one item-type attribute component. Its values are read from the
    /// live database row on every call. ItemTypeID is the row's AttributeID, and
    /// ItemCpt.ItemTypeCpt's setter writes that ID into the item's ItemTypeID cell.
    /// </summary>
    public sealed class ItemTypeCpt {
        
        private AttributeCpt m_Cpt;
        
        private ItemTypeCptContainer m_Container;
        
        internal AttributeCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public ItemTypeCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        /// <summary>
        /// Adds itself to the container's list. ItemAttributeCptContainers then stores it in the
        /// component's Tag, which the Tag-based getters rely on.
        /// </summary>
        internal ItemTypeCpt(ItemTypeCptContainer container, AttributeCpt tmCpt) {
            this.m_Container = container;
            this.m_Cpt = tmCpt;
            Container.Cpts.Add(this);
        }
        
        public int ItemTypeID {
            get {
                return Cpt.DBRow.AttributeID;
            }
        }
        
        public string Name {
            get {
                return Cpt.DBRow.Name;
            }
        }
        
        public int ImageID {
            get {
                return Cpt.DBRow.ImageID;
            }
        }
        
        public bool IsSystem {
            get {
                return Cpt.DBRow.Flags_System;
            }
        }
        
        public bool IsFolder {
            get {
                return Cpt.DBRow.Flags_Folder;
            }
        }
        
        public bool IsOwnerItem {
            get {
                return Cpt.DBRow.Flags_OwnerItem;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using Drabetro.TaskMerlin;
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Wrapper around one status attribute row, built and tagged by
    /// ItemAttributeCptContainers.LoadStatusTypes. IsClosed reads the row's Flags_Closed value.
    /// </summary>
    public sealed class StatusTypeCpt {
        
        private AttributeCpt m_Cpt;
        
        private StatusTypeCptContainer m_Container;
        
        internal AttributeCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public StatusTypeCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        /// <summary>
        /// Adds itself to StatusTypeCptContainer.Cpts. The Tag is set afterwards by the caller.
        /// </summary>
        internal StatusTypeCpt(StatusTypeCptContainer container, AttributeCpt tmCpt) {
            this.m_Container = container;
            this.m_Cpt = tmCpt;
            Container.Cpts.Add(this);
        }
        
        public int StatusTypeID {
            get {
                return Cpt.DBRow.AttributeID;
            }
        }
        
        public string Name {
            get {
                return Cpt.DBRow.Name;
            }
        }
        
        public int ImageID {
            get {
                return Cpt.DBRow.ImageID;
            }
        }
        
        public bool IsClosed {
            get {
                return Cpt.DBRow.Flags_Closed;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using Drabetro.TaskMerlin;
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Wrapper around one priority attribute row. DefaultOrder is read from the row and is not
    /// sorted or checked here.
    /// </summary>
    public sealed class PriorityTypeCpt {
        
        private AttributeCpt m_Cpt;
        
        private PriorityTypeCptContainer m_Container;
        
        internal AttributeCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public PriorityTypeCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        internal PriorityTypeCpt(PriorityTypeCptContainer container, AttributeCpt tmCpt) {
            this.m_Container = container;
            this.m_Cpt = tmCpt;
            Container.Cpts.Add(this);
        }
        
        public int PriorityTypeID {
            get {
                return Cpt.DBRow.AttributeID;
            }
        }
        
        public string Name {
            get {
                return Cpt.DBRow.Name;
            }
        }
        
        public int ImageID {
            get {
                return Cpt.DBRow.ImageID;
            }
        }
        
        public int DefaultOrder {
            get {
                return Cpt.DBRow.DefaultOrder;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    using Drabetro.TaskMerlin;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Wrapper around one impact attribute row, built and tagged by
    /// ItemAttributeCptContainers.LoadImpactTypes.
    /// </summary>
    public sealed class ImpactTypeCpt {
        private AttributeCpt m_Cpt;
        
        private ImpactTypeCptContainer m_Container;
        
        internal AttributeCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public ImpactTypeCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        internal ImpactTypeCpt(ImpactTypeCptContainer container, AttributeCpt tmCpt) {
            this.m_Container = container;
            this.m_Cpt = tmCpt;
            Container.Cpts.Add(this);
        }
        
        public int ImpactTypeID {
            get {
                return Cpt.DBRow.AttributeID;
            }
        }
        
        public string Name {
            get {
                return Cpt.DBRow.Name;
            }
        }
        
        public int ImageID {
            get {
                return Cpt.DBRow.ImageID;
            }
        }
        
        public int DefaultOrder {
            get {
                return Cpt.DBRow.DefaultOrder;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data {
    internal class AssemblyMarker {
    }
}
namespace Drabetro.TaskMerlin.Data {
    using System.Reflection;
    
    /// <summary>
    /// Gives this assembly's own version. It can differ from Database.Version, which parses the
    /// highest version stored in the database.
    /// </summary>
    internal class VersionInfo {
        
        internal static System.Version Version {
            get {
                AssemblyName an = Assembly.GetExecutingAssembly().GetName();
                return an.Version;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Builds the item, context, status, priority and impact wrapper sets once, in its constructor,
    /// from DBLayers.Attributes. Later changes to the layers are not picked up.
    /// </summary>
    public sealed class ItemAttributeCptContainers {
 
        private DBCptLayers DBLayers;
        
        private ItemTypeCptContainer m_ItemTypeCpts;

        private ContextTypeCptContainer m_ContextTypes;

        private StatusTypeCptContainer m_StatusTypes;

        private PriorityTypeCptContainer m_PriorityTypes;
        
        private ImpactTypeCptContainer m_ImpactTypes;

        public ItemTypeCptContainer ItemTypes {
            get {
                return m_ItemTypeCpts;
            }
        }

        public ContextTypeCptContainer ContextTypes {
            get {
                return m_ContextTypes;
            }
        }

        public StatusTypeCptContainer StatusTypes {
            get {
                return m_StatusTypes;
            }
        }

        public PriorityTypeCptContainer PriorityTypes {
            get {
                return m_PriorityTypes;
            }
        }

        public ImpactTypeCptContainer ImpactTypes {
            get {
                return m_ImpactTypes;
            }
        }
        
        /// <summary>
        /// Each Load method creates its container and then wraps every direct child of that layer's
        /// root.
        /// </summary>
        internal ItemAttributeCptContainers(DBCptLayers dbLayers) {
            DBLayers = dbLayers;
            LoadItemTypes();
            LoadContextTypes();
            LoadStatusTypes();
            LoadPriorityTypes();
            LoadImpactTypes();
        }
        
        /// <summary>
        /// Only the root's direct children get wrappers, and a null root throws. Each wrapper is
        /// added to the list by its own constructor before it is stored in the component's Tag. The
        /// Tag-based getters on ItemCpt and the Default properties return null for any component
        /// that was not tagged here.
        /// </summary>
        private void LoadItemTypes() {
            m_ItemTypeCpts = new ItemTypeCptContainer(DBLayers.Attributes.ItemType);
            foreach (AttributeCpt childCpt in DBLayers.Attributes.ItemType.Root.ChildList) {
                ItemTypeCpt cptContainer = new ItemTypeCpt(this.ItemTypes, childCpt);
                childCpt.Tag = cptContainer;
            }
        }

        private void LoadContextTypes() {
            m_ContextTypes = new ContextTypeCptContainer(DBLayers.Attributes.Context);
            foreach (AttributeCpt childCpt in DBLayers.Attributes.Context.Root.ChildList) {
                ContextTypeCpt cptContainer = new ContextTypeCpt(this.ContextTypes, childCpt);
                childCpt.Tag = cptContainer;
            }
        }

        private void LoadStatusTypes() {
            m_StatusTypes = new StatusTypeCptContainer(DBLayers.Attributes.StatusType);
            foreach (AttributeCpt childCpt in DBLayers.Attributes.StatusType.Root.ChildList) {
                StatusTypeCpt cptContainer = new StatusTypeCpt(this.StatusTypes, childCpt);
                childCpt.Tag = cptContainer;
            }
        }

        private void LoadPriorityTypes() {
            m_PriorityTypes = new PriorityTypeCptContainer(DBLayers.Attributes.Priority);
            foreach (AttributeCpt childCpt in DBLayers.Attributes.Priority.Root.ChildList) {
                PriorityTypeCpt cptContainer = new PriorityTypeCpt(this.PriorityTypes, childCpt);
                childCpt.Tag = cptContainer;
            }
        }

        private void LoadImpactTypes() {
            m_ImpactTypes = new ImpactTypeCptContainer(DBLayers.Attributes.Impact);
            foreach (AttributeCpt childCpt in DBLayers.Attributes.Impact.Root.ChildList) {
                ImpactTypeCpt cptContainer = new ImpactTypeCpt(this.ImpactTypes, childCpt);
                childCpt.Tag = cptContainer;
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Holds the impact wrappers that add themselves to Cpts. The default is found through the
    /// layer's default component.
    /// </summary>
    public sealed class ImpactTypeCptContainer {
        
        private ImpactCptLayer m_CptLayer;
        
        internal ImpactCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        /// <summary>
        /// Cpts returns this live list, so a caller that changes it also changes what every other
        /// reader sees.
        /// </summary>
        private List<ImpactTypeCpt> m_ImpactTypeCpts = new List<ImpactTypeCpt>();

        public List<ImpactTypeCpt> Cpts {
            get {
                return m_ImpactTypeCpts;
            }
        }

        internal ImpactTypeCptContainer(ImpactCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }

        /// <summary>
        /// Casts the Tag of the layer's default component. The result is null if that component
        /// received no wrapper, and the call throws if the layer has no default component.
        /// </summary>
        public ImpactTypeCpt DefaultImpactTypeCpt {
            get {
                return ((ImpactTypeCpt)(CptLayer.DefaultCpt.Tag));
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    
    /// <summary>
    /// Context wrappers over the context layer. Its default is found through the Tag, as with the
    /// other attribute containers.
    /// </summary>
    public sealed class ContextTypeCptContainer {
        
        private ContextCptLayer m_CptLayer;

        internal ContextCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        private List<ContextTypeCpt> m_ContextTypeCpts = new List<ContextTypeCpt>();

        public List<ContextTypeCpt> Cpts {
            get {
                return m_ContextTypeCpts;
            }
        }

        internal ContextTypeCptContainer(ContextCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }

        public ContextTypeCpt DefaultContextTypeCpt {
            get {
                return ((ContextTypeCpt)(CptLayer.DefaultCpt.Tag));
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    
    /// <summary>
    /// Filled by Database.LoadLoginUser, through each LoginUserCpt constructor. It has no default
    /// member.
    /// </summary>
    public sealed class LoginUserCptContainer {
        
        private ActorCptLayer m_CptLayer;

        internal ActorCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        private List<LoginUserCpt> m_LoginUserCpts = new List<LoginUserCpt>();

        public List<LoginUserCpt> Cpts {
            get {
                return m_LoginUserCpts;
            }
        }

        internal LoginUserCptContainer(ActorCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    using Drabetro.TaskMerlin;
    
    /// <summary>
    /// Priority wrappers over the priority layer. DefaultPriorityTypeCpt depends on the default
    /// component having been tagged.
    /// </summary>
    public sealed class PriorityTypeCptContainer {
        
        private PriorityCptLayer m_CptLayer;

        internal PriorityCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        private List<PriorityTypeCpt> m_PriorityTypeCpts = new List<PriorityTypeCpt>();

        public List<PriorityTypeCpt> Cpts {
            get {
                return m_PriorityTypeCpts;
            }
        }

        internal PriorityTypeCptContainer(PriorityCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }

        public PriorityTypeCpt DefaultPriorityTypeCpt {
            get {
                return ((PriorityTypeCpt)(CptLayer.DefaultCpt.Tag));
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    
    /// <summary>
    /// PersonCpt wrappers over the actor layer. The constructor only stores the layer, so the list
    /// starts empty.
    /// </summary>
    public sealed class PersonCptContainer {
        
        private ActorCptLayer m_CptLayer;

        internal ActorCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        private List<PersonCpt> m_PersonCpts = new List<PersonCpt>();

        public List<PersonCpt> Cpts {
            get {
                return m_PersonCpts;
            }
        }

        internal PersonCptContainer(ActorCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using Drabetro.TaskMerlin;
    using System.Collections.Generic;
    using Drabetro.TaskMerlin.Data;
    
    /// <summary>
    /// Besides the default, it exposes the layer's checked status through CheckedCpt's Tag. The
    /// same null and cast rules apply as for DefaultStatusTypeCpt.
    /// </summary>
    public sealed class StatusTypeCptContainer {
        
        private StatusCptLayer m_CptLayer;

        internal StatusCptLayer CptLayer {
            get {
                return m_CptLayer;
            }
        }

        private List<StatusTypeCpt> m_StatusTypeCpts = new List<StatusTypeCpt>();

        public List<StatusTypeCpt> Cpts {
            get {
                return m_StatusTypeCpts;
            }
        }

        internal StatusTypeCptContainer(StatusCptLayer tmCptLayer) {
            this.m_CptLayer = tmCptLayer;
        }

        public StatusTypeCpt DefaultStatusTypeCpt {
            get {
                return ((StatusTypeCpt)(CptLayer.DefaultCpt.Tag));
            }
        }

        public StatusTypeCpt CheckedStatusTypeCpt {
            get {
                return ((StatusTypeCpt)(CptLayer.CheckedCpt.Tag));
            }
        }
    }
}
namespace Drabetro.TaskMerlin.Data.Cpt {
    using System.Collections.Generic;
    
    /// <summary>
    /// Wraps one actor that Database found enabled and allowed to log in. It is passed to
    /// Database.Login.
    /// </summary>
    public sealed class LoginUserCpt {
        
        private ActorCpt m_Cpt;
        
        private LoginUserCptContainer m_Container;
        
        internal ActorCpt Cpt {
            get {
                return m_Cpt;
            }
        }
        
        public LoginUserCptContainer Container {
            get {
                return m_Container;
            }
        }
        
        /// <summary>
        /// Adds itself to the container's list. Unlike the attribute wrappers, it is not stored in
        /// the component's Tag.
        /// </summary>
        internal LoginUserCpt(LoginUserCptContainer container, ActorCpt tmCpt) {
            this.m_Container = container;
            this.m_Cpt = tmCpt;
            Container.Cpts.Add(this);
        }
        
        public int ImageID {
            get {
                return Cpt.DBRow.ImageID;
            }
        }
        
        /// <summary>
        /// Read from the actor's database row each time the property is read.
        /// </summary>
        public string ShortName {
            get {
                return Cpt.DBRow.ShortName;
            }
        }
    }
}
