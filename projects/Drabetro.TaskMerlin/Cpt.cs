/*
 * Models a tree of named nodes ("cpts") that belong to a layer, plus a filter node, an item-type
 * layer and a context holder built on that tree. Each Cpt keeps its children in ChildList and a
 * back reference in _Parent, and the constructor links a new node into its parent's list. The
 * navigation, naming and lookup members all walk that parent and child structure recursively.
 * FilterCpt builds its row filter strings from its database row, the login's permission filter and
 * the archive and bin settings. CptContext holds at most one active cpt from its own layer and
 * raises events before and after each switch.
 */
using System;
using System.Drawing;

namespace Drabetro.TaskMerlin {
    /// <summary>
    /// Base node of the tree; subclasses supply identity, name, image, visibility and how row
    /// errors are raised, while this class manages links, traversal and disposal.
    /// </summary>
    public abstract class Cpt : IDisposable, IComparable<Cpt> {
        #region Data
        /// <summary>
        /// Set once Dispose has run, so a second Dispose call or the finalizer does nothing.
        /// </summary>
        private bool disposed;

        private object _Tag;		// Used to allow user to associate something else with the cpt

        /// <summary>
        /// Children in their display order; every index-based member below (ChildIndex, NextChild,
        /// AttachChild with an index) works on positions in this list.
        /// </summary>
        public CptList ChildList;
        #endregion                                       

        #region Members
        protected CptLayer _Layer;
        /// <summary>
        /// Subclasses decide which exception type to throw; ThrowRowError is the internal entry
        /// point that reaches it.
        /// </summary>
        protected abstract void OnThrowCptRowException(string message);
        internal void ThrowRowError(string message) {
            OnThrowCptRowException(message);
        }
        protected abstract bool StoredInDatabase { get; }
        /// <summary>
        /// Public view of the subclass's StoredInDatabase flag.
        /// </summary>
        public bool Persistent { get { return StoredInDatabase; } }

        protected abstract bool IsShown { get; }
        /// <summary>
        /// A cpt counts as visible only when it is both stored and shown by the subclass rule, so
        /// an unsaved cpt is never visible.
        /// </summary>
        public bool Visible {
            get { return Persistent && IsShown; }
        }

        public abstract int ID { get; }
        public string IDText {
            get { return ID.ToString(); }
        }

        // Cpt name
        public abstract string Name { get; }

        public abstract int ImageIndex { get; }
        /// <summary>
        /// True when the layer has an image list and ImageIndex lies in 0..Count-1; with 5 images,
        /// indexes 0 to 4 pass and 5 fails.
        /// </summary>
        public bool IsValidImageIndex {
            get {
                return Layer.SimpleImageList != null &&
                       ImageIndex >= 0 && ImageIndex < Layer.SimpleImageList.Count;
            }
        }

        /// <summary>
        /// Reads the _Layer field rather than the Layer property, so after Dispose has cleared it
        /// the getter returns null; it also returns null when there is no image list or the list is
        /// empty.
        /// </summary>
        public Image ImageCopy {
            get {
                CptLayer l = _Layer;
                if (l == null) {
                    return null;
                }

                GenericImageList imageList = l.SimpleImageList;
                if (imageList == null) {
                    return null;
                }
                if (imageList.Count == 0) {
                    return null;
                }
                return imageList[ImageIndex];
            }
        }

        // Tag
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion Members

        #region Construct/Destruct
        /// <summary>
        /// A new cpt is wired into the tree here: it starts with an empty ChildList and is appended
        /// to the end of the parent's list through AttachChild.
        /// </summary>
        internal Cpt(CptLayer layer, Cpt parent) {
            _Layer = layer;
            _Parent = parent;
            ChildList = new CptList();

            // With no parent the cpt becomes its own parent, so code that reads Parent on such a
            // node gets the node back rather than null.
            if (Parent == null) {
                _Parent = this;
            }
            else {
                Parent.AttachChild(this);
            }
        }
        ~Cpt() {
            Dispose(false);
        }
        /// <summary>
        /// Runs the managed cleanup and stops the finalizer from running it again.
        /// </summary>
        public void Dispose() {
            if (disposed) {
                return;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only drops references to children, layer, parent and tag; the children themselves are
        /// not disposed here, and the finalizer path (disposing false) just marks the object
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposed) {
                return;
            }

            if (disposing) {
                // Dispose managed resources
                ChildList = null;
                _Layer = null;
                _Parent = null;
                _Tag = null;
            }

            disposed = true;
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Orders cpts by Name using string.CompareTo, which is culture-aware and case-aware,
        /// unlike the upper-casing match used by FirstChildWithName.
        /// </summary>
        public int CompareTo(Cpt otherCpt) {
            return Name.CompareTo(otherCpt.Name);
        }
        public int CompareName(Cpt firstCpt, Cpt secondCpt) {
            return firstCpt.Name.CompareTo(secondCpt.Name);
        }
        #endregion

        #region Internal child access
        /// <summary>
        /// Throws for any index outside 0..Count-1, so an empty ChildList rejects every index.
        /// </summary>
        protected Cpt _ChildCpt(int childIndex) {
            if (childIndex < 0 || childIndex >= ChildList.Count) {
                throw new Exception(String.Concat("Invalid child cpt: ", childIndex.ToString()));
            }

            return ChildList[childIndex];
        }
        // Access that can be used by another cpt; needed because compiler won't let
        // a cpt access the member method _ChildCpt for another cpt even though 
        // it's fully defined in this class. Note how the implementation calls the 
        // method _ChildCpt. It's the compiler weirdness that won't allow this from 
        // outside the base class for some reason.
        internal Cpt ChildCpt(int childIndex) {
            return _ChildCpt(childIndex);
        }
        internal bool HasChildItems {
            get {
                if (ChildList.Count > 0) {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Access
        // Layer
        public CptLayer Layer {
            get { return _Layer; }
        }
        /// <summary>
        /// Root status comes from the layer's Root reference, not from the parent link, so the
        /// recursive walks below stop at whatever node the layer names as root.
        /// </summary>
        public bool IsRoot {
            get { return Layer.Root == this; }
        }
        // Parent
        protected Cpt _Parent;
        public Cpt Parent {
            get { return _Parent; }
        }
        // Level
        public uint Level {
            get {
                if (IsRoot) {
                    return 0;
                }

                return 1 + Parent.Level;
            }
        }
        // Ancestors
        public Cpt GetAncestor(int generations) {
            Cpt ancestorCpt = null;
            if (generations == 1) {
                ancestorCpt = Parent;
            }
            else {
                ancestorCpt = Parent.GetAncestor(generations - 1);
            }
            return ancestorCpt;
        }
        /// <summary>
        /// Matches the exact runtime type, not subclasses; each parent is checked before the root
        /// test, so the root itself can match, and the search returns null once the root is reached
        /// without a match.
        /// </summary>
        public Cpt GetAncestor(Type AncestorType) {
            if (Parent.GetType() == AncestorType) {
                return Parent;
            }

            if (Parent.IsRoot) {
                return null;
            }

            return Parent.GetAncestor(AncestorType);
        }
        /// <summary>
        /// A cpt is not its own ancestor, and the root has none; otherwise the parent chain is
        /// followed upward until it meets Ancestor or reaches the root.
        /// </summary>
        public bool HasAncestor(Cpt Ancestor) {
            if (IsRoot) {
                return false;
            }

            if (this == Ancestor) {
                return false;
            }

            if (Parent == Ancestor) {
                return true;
            }

            return Parent.HasAncestor(Ancestor);
        }
        // Children
        public bool HasChildren {
            get { return ChildList.Count > 0; }
        }
        public int NumberOfChildren {
            get { return ChildList.Count; }
        }
        /// <summary>
        /// Compares names after upper-casing both sides, so "notes" matches "Notes"; returns the
        /// earliest match in ChildList order, or null.
        /// </summary>
        public Cpt FirstChildWithName(string ChildName) {
            foreach (Cpt cpt in ChildList) {
                if (cpt.Name.ToUpper() == ChildName.ToUpper()) {
                    return cpt;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the name unchanged when no child has it; with "Notes" and "Copy of Notes" both
        /// present, it tries "Copy (2) of Notes", "Copy (3) of Notes" and so on, returning the
        /// first free one.
        /// </summary>
        public string GetUniqueChildName(string name) {
            if (FirstChildWithName(name) != null) {
                if (FirstChildWithName("Copy of " + name) == null) {
                    name = "Copy of " + name;
                }
                else {
                    int i = 2;
                    for (; FirstChildWithName("Copy (" + i + ") of " + name) != null; i++) { }
                    name = "Copy (" + i + ") of " + name;
                }
            }

            return name;
        }
        /// <summary>
        /// A cpt with two children, one of which has three children of its own, gives 2 + (3 + 0) =
        /// 5; the cpt itself is not counted.
        /// </summary>
        public int NumberOfDescendents {
            /* 
				  This is a recursive routine which works as follows:
				  - The number of descendents of a cpt is:
						the number of its children plus the sum of the descendents 
						of each child.
			  */
            get {
                int cnt = 0;
                foreach (Cpt childCpt in ChildList) {       // iterator
                    cnt += childCpt.NumberOfDescendents;
                }

                return ChildList.Count + cnt;
            }
        }
        /// <summary>
        /// Unlike HasAncestor, this returns true when cpt is this node itself, and it searches the
        /// whole subtree depth first.
        /// </summary>
        public bool HasDescendent(Cpt cpt) {
            /* 
				  This is a recursive routine which works as follows:
				  - I have the descendent if I am that cpt;
				  - I have the descendent if I have a child who has that
					descendent.
			  */
            if (this == cpt) {
                return true;
            }

            foreach (Cpt childCpt in ChildList) {       // iterator
                bool hasDescendent = childCpt.HasDescendent(cpt);
                if (hasDescendent) {
                    return true;
                }
            }

            return false;
        }
        // Depth and DepthList
        public int Depth {
            get {
                if (IsRoot) {
                    return 0;
                }

                return Parent.Depth + 1;
            }
        }
        public delegate bool IsDepthListMember(Cpt topLevelCpt, Cpt cpt);
        /// <summary>
        /// Fills list with this cpt and all its descendants in pre-order, with no filter.
        /// </summary>
        public void DepthList(CptList list) {
            DepthList(this, list, null);
        }
        /* 
          This is a recursive routine starting at the top level cpt, traversing
		  the descendents of each child in depth order first (parents before 
		  children). A delegate function can be passed which evaluates a cpt to
		  see if it should be added to the list; if it returns false, then
		  neither it nor its decendents will be added to the list.
	  */
        public void DepthList(Cpt topLevelCpt, CptList list, IsDepthListMember isDepthListMember) {
            // The list is cleared only when the walk starts, so recursive calls on children keep
            // appending to the same list.
            if (this == topLevelCpt) {
                list.Clear();
            }

            // A rejected cpt is skipped together with its entire subtree, because the return
            // happens before its children are visited.
            if (isDepthListMember != null && !isDepthListMember(topLevelCpt, this)) {
                return;
            }

            list.Add(this);
            foreach (Cpt childCpt in ChildList) {       // iterator
                childCpt.DepthList(topLevelCpt, list, isDepthListMember);
            }
        }
        // Child lookup
        public bool HasChild(Cpt childCpt) {
            int index = ChildList.IndexOf(childCpt);
            return index != -1;
        }
        public int ChildIndex(Cpt childCpt) {
            int index = ChildList.IndexOf(childCpt);
            return index;
        }
        public int ChildIndex() {
            int index = Parent.ChildIndex(this);
            return index;
        }
        /// <summary>
        /// Counts visible siblings that come before childCpt: for children [A visible, B hidden, C
        /// visible, D], D gets 2; if childCpt is not a child, the result is the number of all
        /// visible children.
        /// </summary>
        public int VisibleChildIndex(Cpt childCpt) {
            int index = 0;
            foreach (Cpt cpt in ChildList) {
                if (cpt == childCpt) {
                    break;
                }
                if (cpt.Visible) {
                    ++index;
                }
            }

            return index;
        }
        public bool IsFirstChild() {
            int index = ChildIndex();

            return index == 0;
        }
        /// <summary>
        /// childCpt must be a child of this cpt, because its index is looked up in its own parent's
        /// list and then used on this ChildList; the first child gets null.
        /// </summary>
        public Cpt PreviousChild(Cpt childCpt) {
            int index = childCpt.ChildIndex();
            if (index <= 0) {
                return null;
            }

            return ChildList[index - 1];
        }
        public Cpt NextChild(Cpt childCpt) {
            int index = childCpt.ChildIndex();
            if (index >= ChildList.Count - 1) {
                return null;
            }

            return ChildList[index + 1];
        }
        /// <summary>
        /// Steps backward past hidden siblings one at a time by recursing on the previous sibling,
        /// and returns null when no earlier sibling is visible.
        /// </summary>
        public Cpt PreviousVisibleChild(Cpt childCpt) {
            int index = childCpt.ChildIndex();
            if (index <= 0) {
                return null;
            }

            if (ChildList[index - 1].Visible) {
                return ChildList[index - 1];
            }

            return PreviousVisibleChild(ChildList[index - 1]);
        }
        public Cpt NextVisibleChild(Cpt childCpt) {
            int index = childCpt.ChildIndex();
            if (index >= ChildList.Count - 1) {
                return null;
            }

            if (ChildList[index + 1].Visible) {
                return ChildList[index + 1];
            }

            return NextVisibleChild(ChildList[index + 1]);
        }
        /// <summary>
        /// Returns the first child when it is visible, otherwise the next visible one after it, or
        /// null when there is none.
        /// </summary>
        public Cpt FirstVisibleChild() {
            if (ChildList.Count == 0) {
                return null;
            }

            Cpt childCpt = ChildList[0];
            if (childCpt.Visible) {
                return childCpt;
            }

            return NextVisibleChild(childCpt);
        }
        #endregion Access

        #region ChildList, parent
        internal bool CanAttachChild(Cpt childCpt) {
            return true;
        }
        /// <summary>
        /// Appends the child and points its _Parent here, but does not remove it from any earlier
        /// parent's ChildList; CanAttachChild currently accepts every child.
        /// </summary>
        internal virtual void AttachChild(Cpt childCpt) {
            bool canAttach = CanAttachChild(childCpt);
            if (!canAttach) {
                throw new Exception("Cannot attach child cpt");
            }

            ChildList.Add(childCpt);
            childCpt._Parent = this;
        }
        /// <summary>
        /// An index of -1 means append; any other index must lie in 0..NumberOfChildren, where the
        /// upper bound inserts at the end, so with 3 children 0 to 3 are accepted.
        /// </summary>
        internal void AttachChild(Cpt childCpt, int atIndex) {
            if (atIndex == -1) {
                AttachChild(childCpt);
                return;
            }

            bool canAttach = CanAttachChild(childCpt);
            if (!canAttach) {
                throw new Exception("Cannot attach child cpt");
            }

            if (atIndex < 0 || atIndex > NumberOfChildren) {
                throw new Exception(String.Concat("Cannot attach child cpt: ", atIndex.ToString(), ", ", NumberOfChildren.ToString()));
            }

            this.ChildList.Insert(atIndex, childCpt);
            childCpt._Parent = this;
        }
        /// <summary>
        /// Removes the child from ChildList only; its _Parent still points here until another
        /// AttachChild sets it.
        /// </summary>
        internal void DetachChild(Cpt childCpt) {
            int index = ChildIndex(childCpt);

            if (index == -1) {
                throw new Exception("Cpt is not attached");
            }

            ChildList.RemoveAt(index);
        }
        #endregion ChildList, parent

        #region Fully qualified naming
        /// <summary>
        /// Joins names from the top down: root "All", child "Work" and grandchild "Q1" with '/'
        /// give "All/Work/Q1", and with stopBeforeCpt set to the root they give "Work/Q1".
        /// </summary>
        public string GetFullyQualifiedName(Cpt stopBeforeCpt, char separator) {
            if (stopBeforeCpt == this) {
                return String.Empty;
            }

            if (IsRoot) {
                return this.Name;
            }

            if (stopBeforeCpt == Parent) {
                return this.Name;
            }

            return String.Concat(Parent.GetFullyQualifiedName(stopBeforeCpt, separator), separator, Name);
        }
        /// <summary>
        /// Resolves a separator-joined path one segment at a time from this cpt downward, using the
        /// case-insensitive child match at each level and returning null as soon as a segment is
        /// not found.
        /// </summary>
        public Cpt GetFullyQualifiedCpt(string name, char separator) {
            string[] nameParts = name.Split(separator.ToString().ToCharArray());
            if (nameParts.Length == 0) {
                return null;
            }

            Cpt childCpt = null;
            if (IsRoot) {
                // At the root the first segment may be the root's own name, so both "All/Work" and
                // "Work" resolve from a root named "All"; this name test is case-sensitive.
                if (nameParts[0] == Name) {
                    childCpt = this;		// allow specifing the name of this cpt
                }
                else {
                    childCpt = FirstChildWithName(nameParts[0]);
                }
            }
            else {
                childCpt = FirstChildWithName(nameParts[0]);
            }

            if (childCpt == null) {
                return childCpt;
            }

            if (nameParts.Length == 1) {
                return childCpt;
            }

            // Joins the remaining segments back with the separator so the chosen child resolves
            // them in a recursive call: "All/Work/Q1" passes "Work/Q1" on.
            string restOfName = String.Empty;
            for (int i = 1; i < nameParts.Length; i++) {
                if (restOfName == String.Empty) {
                    restOfName = nameParts[i];
                }
                else {
                    restOfName = String.Concat(restOfName, separator.ToString(), nameParts[i]);
                }
            }

            return childCpt.GetFullyQualifiedCpt(restOfName, separator);
        }
        #endregion Fully qualified naming

    }

    /// <summary>
    /// Tree node for a saved filter whose query text lives in its DBFilterRow.
    /// </summary>
    public class FilterCpt : DBCpt {
        internal FilterCpt(FilterCptLayer layer, FilterCpt parentCpt, DBFilterRow dbRow)
            : base(layer, parentCpt, dbRow) {
        }

        protected override void OnThrowCptRowException(string message) {
            throw new FilterCptRowException(this, message);
        }

        new public FilterCptLayer Layer {
            get { return (FilterCptLayer)_Layer; }
        }

        new public DBFilterRow DBRow {
            get { return (DBFilterRow)_DBRow; }
        }

        /// <summary>
        /// Hides a filter whose ID equals its parent's, which includes a cpt that is its own
        /// parent, and hides the layer's fixed Filters, Search, reminders and Calendar cpts.
        /// </summary>
        protected override bool IsShown {
            get { return (ID != Parent.ID) &&
                          (ID != Layer.InvariantCpts.FiltersCpt.ID) &&
                          (ID != Layer.InvariantCpts.SearchCpt.ID) &&
                          (ID != Layer.InvariantCpts.CurrentRemindersCpt.ID) &&
                          (ID != Layer.InvariantCpts.AllRemindersCpt.ID) &&
                          (ID != Layer.InvariantCpts.CalendarCpt.ID); }
        }

        /// <summary>
        /// Looks up the owning actor in the actor layer by the row's OwnedByID.
        /// </summary>
        public ActorCpt OwnedByCpt {
            get { return Layer.DBLayers.Actor.FindCptByID(DBRow.OwnedByID); }
        }

        /// <summary>
        /// The basic filter, without repeat rows added, joined with the archive and bin conditions.
        /// </summary>
        public override string RowFilter {
            get {
                // Get filter with sub-queries
                string rowFilter = JoinQueries(BasicRowFilter,
                                              GetArchivedDeletedFilterFiltering);

                return rowFilter;
            }
        }
        /// <summary>
        /// Same as RowFilter except the basic part is built with "Repeats = TRUE" OR-ed into the
        /// stored query, so repeating items are matched too.
        /// </summary>
        public string RowFilterWithRepeats {
            get {
                // Get filter with sub-queries
                // ... to include all of the resulting items, both repeat and 
                // non-repeat, we want to top level of the query including 
                // repeats
                string rowFilter = JoinQueries(RowFilterWithInclusiveRepeats,
                                              GetArchivedDeletedFilterFiltering);

                return rowFilter;
            }
        }

        #region Privates
        /// <summary>
        /// Order matters: the repeat condition is OR-ed into the raw query first, then the login's
        /// permission filter is joined, and only then is the combined text passed to ProcessFilter.
        /// </summary>
        string GetBasicRowFilter(bool filterIncludeRepeats) {
            // Get basic to begin processing by regexp
            string rowFilter = DBRow.Query;

            if (filterIncludeRepeats) {
                rowFilter = Layer.DBLayers.Database.OrQueries(rowFilter,
                                                 "Repeats = TRUE");
             }

            // Process the regexp to replace sql with temporary queries
            rowFilter = JoinQueries(rowFilter,
                          Layer.DBLayers.LoginCpt.PermissionCpt.RowFilter);
            rowFilter = Cpts.Filter.Utils.ProcessFilter(rowFilter, Layer.DBLayers.LoginCpt);

            return rowFilter;
        }

        public string BasicRowFilter {
            get { return GetBasicRowFilter(false); }
        }

        string RowFilterWithInclusiveRepeats {
            get { return GetBasicRowFilter(true); }
         }

        /// <summary>
        /// Starts from an empty string and joins "(Archived = FALSE)" and "(Deleted = FALSE)" only
        /// when the filter row does not include that group and the login settings exclude it; with
        /// neither condition it stays empty.
        /// </summary>
        string GetArchivedDeletedFilterFiltering
        {
            get
            {
                // Compose final filter
                string rowFilter = String.Empty;

                if (!DBRow.Flags_IncludeArchives &&
                    Layer.DBLayers.LoginCpt.Settings.FilterExcludeArchivedItems) {
                    rowFilter = JoinQueries(rowFilter, "(Archived = FALSE)");
                }

                if (!DBRow.Flags_IncludeBin &&
                    Layer.DBLayers.LoginCpt.Settings.FilterExcludeDeletedItems)
                {
                    rowFilter = JoinQueries(rowFilter,
                                              "(Deleted = FALSE)");
                }

                return rowFilter;
            }
        }
        #endregion
    }

    /// <summary>
    /// Attribute layer for item types, reading and writing its defaults through the login actor's
    /// settings.
    /// </summary>
    public class ItemTypeCptLayer : AttributeCptLayer {
        internal ItemTypeCptLayer(DBCptLayers dbLayers)
            : base(dbLayers) {

            GenericImageIndex = 119;
            ImageView = Images.ImageView.ItemType;
        }

        public override Attributes.Meta ParentID {
            get { return Attributes.Meta.ParentBase; }
        }

        public override string ShortTypeName {
            get { return "Type"; }
        }
        public override string TypeName { get { return "Item Type"; } }

        public override DBAttributeClass AttributeClass {
            get { return DBAttributeClass.ItemType; }
        }
        public override System.Data.DataColumn ItemAttributeColumn {
            get {
                return DBLayers.Item.DBTable.DSTable.ItemTypeIDColumn;
            }
        }

        /// <summary>
        /// The getter passes the stored default ID and the fallback name "Task" to the helper; the
        /// setter copies the stored ID, lets the helper update it by ref, then writes it back to
        /// settings.
        /// </summary>
        public override AttributeCpt DefaultCpt {
            get {
                return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultItemType, "Task");
            }
            set {
                int attrID = LoginActor.Settings.DefaultItemType;
                Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref attrID, value);
                LoginActor.Settings.DefaultItemType = attrID;
            }
        }
        /// <summary>
        /// Same read and write-back pattern as DefaultCpt, for the folder type with fallback name
        /// "Folder".
        /// </summary>
        public AttributeCpt FolderCpt {
            get {
                return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultFolderType, "Folder");
            }
            set {
                int attrID = LoginActor.Settings.DefaultFolderType;
                Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref attrID, value);
                LoginActor.Settings.DefaultFolderType = attrID;
            }
        }
        /// <summary>
        /// Same pattern for the project type with fallback name "Project".
        /// </summary>
        public AttributeCpt ProjectCpt {
            get {
                return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultProjectType, "Project");
            }
            set {
                int attrID = LoginActor.Settings.DefaultProjectType;
                Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref attrID, value);
                LoginActor.Settings.DefaultProjectType = attrID;
            }
        }
        /// <summary>
        /// Same pattern for the calendar type with fallback name "Event".
        /// </summary>
        public AttributeCpt DefaultCalendarCpt {
            get {
                return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultCalendarType, "Event");
            }
            set {
                int attrID = LoginActor.Settings.DefaultCalendarType;
                Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref attrID, value);
                LoginActor.Settings.DefaultCalendarType = attrID;
            }
        }
        public override string DefaultAttributeViewTree {
            get { return Attributes.Utils.GetItemTypeList(); }
        }
        public override string AttributeViewTree {
            get { return DBLayers.Actor.GetViewOfItemTypes(LoginActor); }
            set { DBLayers.Actor.SetViewOfItemTypes(LoginActor, value); }
        }
    }

    /// <summary>
    /// Holds one active cpt at a time from a fixed layer; Cpt throws while nothing is active, so
    /// callers check InContext first.
    /// </summary>
    public abstract class CptContext : IDisposable {
        public CptLayer Layer {
            get { return _Layer; }
        }

        public Cpt Cpt {
            get {
                if (_Cpt == null)
                    throw new Exception("Context not active");

                return _Cpt;
            }
        }
        public bool InContext {
            get { return _Cpt != null; }
        }


        #region Data
        private CptLayer _Layer;
        private Cpt _Cpt;
        /// <summary>
        /// When true, entering an active context or leaving an inactive one throws; when false,
        /// Contextualize replaces the active cpt without raising decontextualize events, and
        /// Decontextualize on an inactive context just returns.
        /// </summary>
        public bool StrictChecking = true;
        private bool disposed;
        #endregion

        #region Construct/Destruct
        internal CptContext(CptLayer layer) {
            _Layer = layer;
        }
        ~CptContext() {
            Dispose(false);
        }
        public void Dispose() {
            if (disposed) {
                return;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Leaves any active context during disposal, so decontextualize handlers run once before
        /// the object is dropped.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposed) {
                return;
            }

            if (disposing) {
                // Dispose managed resources
                if (this.InContext) {
                    Decontextualize();
                }
            }

            disposed = true;
        }
        #endregion

        #region Context
        // Cpt context handlers
        public event CptEventHandler CptContextualizing;
        public event CptEventHandler CptContextualized;
        public event CptEventHandler CptDecontextualizing;
        public event CptEventHandler CptDecontextualized;

        virtual protected void OnContextualized() {
        }
        /// <summary>
        /// The cpt must be non-null and belong to this context's layer.
        /// </summary>
        public void Contextualize(Cpt cpt) {
            if (StrictChecking && InContext) {
                throw new Exception("Context already active");
            }

            if (cpt == null) {
                throw new Exception("No context specified");
            }

            if (cpt.Layer != _Layer) {
                throw new Exception("Invalid context");
            }

            // The "contextualizing" event fires before _Cpt is assigned, so it always carries a
            // null cpt; the override hook and the "contextualized" event then see the new cpt.
            OnCptContextualizing();
            _Cpt = cpt;
            OnContextualized();
            OnCptContextualized();
        }

        virtual protected void OnDecontextualizing() {
        }
        /// <summary>
        /// Raises the "decontextualizing" event and the override hook while the old cpt is still
        /// set, clears it, then raises the "decontextualized" event with a null cpt.
        /// </summary>
        public void Decontextualize() {
            if (!InContext) {
                if (StrictChecking) {
                    throw new Exception("Context already inactive");
                }
                else {
                    return;
                }
            }

            OnCptDecontextualizing();
            OnDecontextualizing();
            _Cpt = null;
            OnCptDecontextualized();
        }

        /// <summary>
        /// Any exception from a handler is wrapped in a new Exception that keeps the original as
        /// its inner exception; if it is thrown, _Cpt has not yet been assigned.
        /// </summary>
        private void OnCptContextualizing() {
            try
            {
                if (CptContextualizing != null) {
                    CptContextualizing(this, new CptEventArgs(null));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error before contextualizing cpt", ex);
            }
        }
        /// <summary>
        /// A failure here wraps the handler's exception, but _Cpt has already been set, so the
        /// context stays active.
        /// </summary>
        private void OnCptContextualized() {
            try
            {
                if (CptContextualized != null) {
                    CptContextualized(this, new CptEventArgs(Cpt));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error after contextualizing cpt", ex);
            }
        }

        /// <summary>
        /// If a handler throws here, the context is left active, since _Cpt is cleared only
        /// afterwards.
        /// </summary>
        private void OnCptDecontextualizing() {
            try {
                if (CptDecontextualizing != null) {
                    CptDecontextualizing(this, new CptEventArgs(Cpt));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error before decontextualizing cpt", ex);
            }
        }
        /// <summary>
        /// A failure here leaves the context already inactive, because _Cpt was cleared before this
        /// event.
        /// </summary>
        private void OnCptDecontextualized() {
            try {
                if (CptDecontextualized != null) {
                    CptDecontextualized(this, new CptEventArgs(null));
                }
            }
            catch (Exception ex) {
                throw new Exception("Error after decontextualizing cpt", ex);
            }
        }
        #endregion
    }
}
