/*
 * Keeps a tree of Cpt items under Root and runs every load, unload, row, copy and move operation
 * on it through protected On* hooks that subclasses fill in, so the public methods only validate
 * arguments, order the steps and raise events. New items are loaded into the tree first and then
 * given a row. If adding the row fails with a CptRowException, the new item is unloaded again.
 * Destroying and unloading walk the tree bottom-up, last child first, so a node is handled only
 * after all its children are gone. Disposing unloads the whole tree from Root, and the class also
 * builds comma-separated ID lists of Root's children and forwards status messages to subscribers.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Images.Index;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Filter used by ListTree: returning false leaves that child's ID out of the list.
    /// </summary>
    public delegate bool CptBoolMethod(Cpt cpt);

    /// <summary>
    /// Base for a layer that owns one tree of Cpt items hanging from Root. Each row operation
    /// checks null and Persistent, then calls its On* hook between the matching notifications.
    /// </summary>
    public abstract class CptLayer : IDisposable
    {
        #region Constructing and Destructing
        #region CreateClip
        [DoNotObfuscate]
        protected abstract Clip OnCreateClip();

        /// <summary>
        /// Public entry to the subclass's OnCreateClip. The overload taking a Cpt is the one Copy
        /// uses to capture an existing item.
        /// </summary>
        public Clip CreateClip()
        {
            return OnCreateClip();
        }

        public abstract Clip CreateClip(Cpt cpt);
        #endregion

        /// <summary>
        /// Being internal, this constructor lets only types in this assembly (or its friend
        /// assemblies) derive from the layer.
        /// </summary>
        internal CptLayer()
        {
        }

        /// <summary>
        /// Passes false so the tree is not unloaded during finalization, when the Cpt objects may
        /// already have been collected.
        /// </summary>
        ~CptLayer()
        {
            Dispose(false);
        }

        /// <summary>
        /// A second call returns at once. SuppressFinalize stops the finalizer from running
        /// Dispose(false) again later.
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed)
                return;

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true, the whole tree is unloaded. Any exception is swallowed so that
        /// m_Disposed is still set, for example when OnUnloadComponent throws because a node still
        /// has children.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_Disposed)
                return;

            if (disposing)
            {
                // Release all the entities that we own
                try
                {
                    UnloadComponents();
                }
                catch
                {
                    // an object may be in use, a dispose was already performed, or ???
                }
            }

            m_Disposed = true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Each Notify overload builds its event args only when someone is subscribed. Handlers run
        /// synchronously, so an exception thrown by a subscriber aborts the calling operation; for
        /// example, an exception from CptMoving stops Move before OnMove runs.
        /// </summary>
        protected void Notify(CptLayerEventHandler handler)
        {
            if (handler != null)
            {
                handler(this, new CptLayerEventArgs(this));
            }
        }

        void Notify(CptEventHandler handler, Cpt cpt)
        {
            if (handler != null)
            {
                handler(this, new CptEventArgs(cpt));
            }
        }

        protected void Notify(ClipEventHandler handler, Clip clip)
        {
            if (handler != null)
            {
                handler(this, new ClipEventArgs(clip));
            }
        }

        void Notify(CptMoveEventHandler handler, Cpt cpt, Cpt newParentCpt, int newIndex)
        {
            if (handler != null)
            {
                handler(this, new CptMoveEventArgs(cpt, newParentCpt, newIndex));
            }
        }

        void Notify(CptStatusMessageEventHandler handler, Cpt cpt, string message, MessageType type)
        {
            if (handler != null)
            {
                handler(this, new CptStatusMessageEventArgs(cpt, message, type));
            }
        }

        public event CptEventHandler CptLoaded;
        public event CptEventHandler CptUnloading;
        public event CptEventHandler CptUnloaded;
        /// <summary>
        /// CptMoving and CptMoved carry the target parent and index. The index is -1 when Move was
        /// called without one.
        /// </summary>
        public event CptMoveEventHandler CptMoving;
        public event CptMoveEventHandler CptMoved;
        public event CptStatusMessageEventHandler CptStatusMessage;
        public event CptEventHandler CptRowModified;

        protected void NotifyLoaded(Cpt cpt)
        {
            Notify(CptLoaded, cpt);
        }

        void NotifyUnloading(Cpt cpt)
        {
            Notify(CptUnloading, cpt);
        }

        void NotifyUnloaded(Cpt cpt)
        {
            Notify(CptUnloaded, cpt);
        }

        void NotifyMoving(Cpt cpt, Cpt newParentCpt, int newIndex)
        {
            Notify(CptMoving, cpt, newParentCpt, newIndex);
        }

        void NotifyMoved(Cpt cpt, Cpt newParentCpt, int newIndex)
        {
            Notify(CptMoved, cpt, newParentCpt, newIndex);
        }

        void NotifyStatusMessage(Cpt cpt, string message, MessageType type)
        {
            Notify(CptStatusMessage, cpt, message, type);
        }

        public void NotifyRowAdding(Cpt cpt)
        {
        }

        public void NotifyRowAdded(Cpt cpt)
        {
        }

        public void NotifyRowModifying(Cpt cpt)
        {
        }

        /// <summary>
        /// Raises CptRowModified. AddComponentRow, ModifyComponentRow and the stale-row handling in
        /// the database layer all call this, so subscribers hear about new rows as well as edits.
        /// </summary>
        public void NotifyRowModified(Cpt cpt)
        {
            Notify(CptRowModified, cpt);
        }

        public void NotifyRowDeleting(Cpt cpt)
        {
        }

        public void NotifyRowDeleted(Cpt cpt)
        {
        }

        #endregion

        #region Description
        /// <summary>
        /// A null cpt throws NullReferenceException here.
        /// </summary>
        public string Name(Cpt cpt)
        {
            return cpt.Name;
        }

        public abstract string ShortTypeName { get; }
        public abstract string TypeName { get;  }

        public abstract ImageList ImageList { get; }
        public abstract GenericImageList SimpleImageList { get; }
        #endregion

        #region Attributes
        /// <summary>
        /// Set by the subclass's loading code, and set back to null by OnUnloadComponent when the
        /// root itself is unloaded.
        /// </summary>
        protected Cpt _Root = null;
        public Cpt Root
        {
            get { return _Root; }
        }

        bool m_Disposed = false;

        #endregion

        #region Lookups
        /// <summary>
        /// Find a TM component by ID
        /// </summary>
        /// <param name="ID">The component ID</param>
        /// <returns>The component located or null</returns>
        protected abstract Cpt OnFindCptByID(int ID);
        /// <summary>
        /// Returns whatever the subclass hook finds, or null when no item has that ID.
        /// </summary>
        public Cpt FindCptByID(int ID)
        {
            return OnFindCptByID(ID);
        }
        #endregion

        #region Tree Inclusion

        /// <summary>
        /// Searches from Root, so Root must already be loaded.
        /// </summary>
        internal bool ContainsCpt(Cpt cpt)
        {
            return Root.HasDescendent(cpt);
        }

        /// <summary>
        /// Keeps the order and any duplicates of list. Example: list (A,B,C) with inclusionList
        /// (C,A) gives (A,C).
        /// </summary>
        public CptList IncludeList(CptList list, CptList inclusionList)
        {
            CptList result = new CptList();
            foreach (Cpt cpt in list)
            {
                if (inclusionList.Contains(cpt))
                {
                    result.Add(cpt);
                }
            }

            return result;
        }

        /// <summary>
        /// Mirror of IncludeList. Example: list (A,B,C) with exclusionList (B) gives (A,C).
        /// </summary>
        public CptList ExcludeList(CptList list, CptList exclusionList)
        {
            CptList result = new CptList();
            foreach (Cpt cpt in list)
            {
                if (!exclusionList.Contains(cpt))
                {
                    result.Add(cpt);
                }
            }

            return result;
        }
        #endregion

        #region Tree Listing
        /// <summary>
        /// Produces a list of ID's in tree format -  (1,2,3)
        /// </summary>
        /// <param name="categorize">Whether or not the list is prepended with '+'</param>
        /// <returns>a list of ID's in tree format -  (1,2,3)</returns>
        public string ListTree(bool categorize)
        {
            // Passing null includes every child.
            return ListTree(categorize, null);
        }

        /// <summary>
        /// Produces a list of ID's in tree format -  (1,2,3)
        /// </summary>
        /// <param name="categorize">Whether or not the list is prepended with '+'</param>
        /// <param name="includeMethod">A method that can be called to allow specific items to be included</param>
        /// <returns>a list of ID's in tree format -  (1,2,3)</returns>
        public string ListTree(bool categorize, CptBoolMethod includeMethod)
        {
            // Covers only Root's direct children, not deeper items. Example: child IDs 3, 5 and 8,
            // with a filter that rejects 5, give "3,8", or "+(3,8)" when categorize is true. With
            // no children the result is "" or "+()".
            string tree = string.Empty;
            foreach (Cpt cpt in Root.ChildList)
            {
                if (includeMethod != null)
                {
                    bool include = includeMethod(cpt);
                    if (!include)
                        continue;
                }

                if (tree.Length > 0)
                    tree += ",";

                tree += cpt.ID.ToString();
            }
            if (categorize)
            {
                tree = "+(" + tree + ")";
            }
            return tree;
        }

        /// <summary>
        /// Expects the bare list without its "+( )" wrapper and adds the wrapper itself. Example:
        /// tree "3,8" and id 8 search "+(3,8)" for the token "8", and the result is true when
        /// TreeParser.FindToken finds it.
        /// </summary>
        public bool IsInTree(string tree, int id)
        {
            string fullTree = "+(" + tree + ")";
            return TreeParser.FindToken(id.ToString(), fullTree) != null;
        }
        #endregion

        #region Exception Handling
        /// <summary>
        /// Returns the item that should stand in for the failed one. Depending on the subclass this
        /// can be the same object, a reloaded one, or null.
        /// </summary>
        public Cpt HandleCptRowException(CptRowException ex)
        {
            Cpt newCpt = OnHandleCptRowException(ex);
            return newCpt;
        }
        protected abstract Cpt OnHandleCptRowException(CptRowException ex);
        #endregion

        #region (Un)Loading
        [DoNotObfuscate]
        protected abstract void OnLoadComponents();
        /// <summary>
        /// Raises no event itself; per-item CptLoaded events come from LoadComponent.
        /// </summary>
        internal void LoadComponents()
        {
            OnLoadComponents();
        }

        [DoNotObfuscate]
        protected abstract Cpt OnLoadComponent(Cpt parentCpt, Clip clip);

        /// <summary>
        /// CptLoaded fires with whatever the hook returns, including null.
        /// </summary>
        internal Cpt LoadComponent(Cpt parentCpt, Clip clip)
        {
            Cpt cpt = OnLoadComponent(parentCpt, clip);
            NotifyLoaded(cpt);
            return cpt;
        }

        /// <summary>
        /// Unloads the whole tree starting at Root. A layer whose Root is null is left as it is.
        /// </summary>
        [DoNotObfuscate]
        protected virtual void OnUnloadComponents()
        {
            if (Root != null)
                UnloadComponent(Root);
        }

        internal void UnloadComponents()
        {
            OnUnloadComponents();
        }

        /// <summary>
        /// The children must already be unloaded; UnloadComponent takes care of that before calling
        /// here. A non-root item is detached from its parent, while unloading the root clears
        /// _Root.
        /// </summary>
        [DoNotObfuscate]
        protected virtual void OnUnloadComponent(Cpt cpt)
        {
            if (cpt.ChildList.Count > 0)
                throw new Exception("Cannot unload component \"" + cpt.Name + "\" (still has " + cpt.ChildList.Count + " children)");

            if (!cpt.IsRoot)
                cpt.Parent.DetachChild(cpt);
            else
                _Root = null;
            cpt.Dispose();
        }

        /// <summary>
        /// Walks from the end because each unload detaches the child from this same list and
        /// shrinks it. With 3 children, indexes 2, 1 and 0 are unloaded in turn; a forward loop
        /// would skip items.
        /// </summary>
        void UnloadChildren(CptList list)
        {
            for (int i = list.Count; i > 0; i--)
            {
                UnloadComponent(list[i - 1]);
            }
        }

        /// <summary>
        /// Post-order: descendants go first, then this item between CptUnloading and CptUnloaded.
        /// CptUnloaded handlers therefore see an item that is already detached and disposed.
        /// </summary>
        internal void UnloadComponent(Cpt cpt)
        {
            //unload all the children
            UnloadChildren(cpt.ChildList);

            NotifyUnloading(cpt);
            OnUnloadComponent(cpt);
            NotifyUnloaded(cpt);

        }
        #endregion

        #region Data Management
        #region Creation

        protected virtual Cpt OnAddComponentRow(Cpt cpt)
        {
            return cpt;
        }
        
        /// <summary>
        /// Accepts only a Cpt that has no row yet. The hook's return value replaces cpt, and that
        /// replacement is what gets notified and returned. Exceptions of any type propagate to the
        /// caller.
        /// </summary>
        public Cpt AddComponentRow(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (cpt.Persistent)
            {
                throw new Exception("Cpt row already added");
            }

            NotifyRowAdding(cpt);
            try
            {
                cpt = OnAddComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            NotifyRowAdded(cpt);
            NotifyRowModified(cpt);
            return cpt;
        }

        /// <summary>
        /// Loading comes first, so CptLoaded has already fired before the row is added. When adding
        /// throws a CptRowException, the item named in the exception is unloaded, errors from that
        /// unload are ignored, and the failure is rethrown wrapped in a plain Exception. Exceptions
        /// of other types leave the loaded item in the tree.
        /// </summary>
        public Cpt CreateComponent(Cpt parentCpt, Clip clip)
        {
            if (parentCpt == null)
            {
                throw new Exception("Parent cpt not specified");
            }

            Cpt cpt = LoadComponent(parentCpt, clip);

            try
            {
                cpt = AddComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                try
                {
                    UnloadComponent(ex.Cpt);
                }
                catch
                {
                }
                throw new Exception("Cpt could not be created", ex);
            }
            return cpt;
        }
        #endregion

        #region Modification

        protected virtual Cpt OnModifyComponentRow(Cpt cpt)
        {
            return cpt;
        }
        
        /// <summary>
        /// Mirror of AddComponentRow for an item whose row already exists.
        /// </summary>
        internal Cpt ModifyComponentRow(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (!cpt.Persistent)
            {
                throw new Exception("Cpt row not added");
            }

            NotifyRowModifying(cpt);

            try
            {
                cpt = OnModifyComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            NotifyRowModified(cpt);
            return cpt;
        }
        #endregion

        #region Deletion

        [DoNotObfuscate]
        protected virtual void OnDeleteComponentRow(Cpt cpt)
        {

        }

        /// <summary>
        /// Called only from DestroyComponent, which unloads the item after its row is deleted.
        /// </summary>
        Cpt DeleteComponentRow(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (!cpt.Persistent)
            {
                throw new Exception("Cpt row already deleted");
            }

            NotifyRowDeleting(cpt);

            try
            {
                OnDeleteComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            NotifyRowDeleted(cpt);
            return cpt;
        }

        /// <summary>
        /// Iterates from the end because DestroyComponent finishes with UnloadComponent, which
        /// removes the child from this list.
        /// </summary>
        internal void DestroyChildComponents(CptList list)
        {
            for (int i = list.Count; i > 0; i--)
            {
                DestroyComponent(list[i - 1]);
            }
        }
        
        /// <summary>
        /// Children are destroyed first, each with its row deleted and then unloaded. If a
        /// descendant fails or has no row, the siblings processed before it are already gone while
        /// this item and its row remain.
        /// </summary>
        protected void DestroyComponent(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (!cpt.Persistent)
            {
                throw new Exception("Cpt row already deleted");
            }

            //destroy all the children

            DestroyChildComponents(cpt.ChildList);

            try
            {
                DeleteComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            UnloadComponent(cpt);
        }
        #endregion
        
        #region Refreshing

        protected virtual Cpt OnTestComponentRow(Cpt cpt)
        {
            return cpt;
        }
        
        /// <summary>
        /// Same guards as ModifyComponentRow but raises no notifications.
        /// </summary>
        internal Cpt TestComponentRow(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (!cpt.Persistent)
            {
                throw new Exception("Cpt row not added");
            }

            try
            {
                cpt = OnTestComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            return cpt;
        }

        protected virtual Cpt OnRefreshComponentRow(Cpt cpt)
        {
            return cpt;
        }

        /// <summary>
        /// Same guards as TestComponentRow; the hook decides what the refreshed item is.
        /// </summary>
        internal Cpt RefreshComponentRow(Cpt cpt)
        {
            if (cpt == null)
            {
                throw new Exception("Cpt not specified");
            }

            if (!cpt.Persistent)
            {
                throw new Exception("Cpt row not added");
            }

            try
            {
                cpt = OnRefreshComponentRow(cpt);
            }
            catch (CptRowException ex)
            {
                throw ex;
            }

            return cpt;
        }
        #endregion
        #endregion
        /// <param name="srcCpt">The source component to copy</param>
        /// <param name="destParentCpt">The parent of the newly created copy</param>
        public Cpt Copy(Cpt srcCpt, Cpt destParentCpt)
        {
            if (srcCpt == null)
            {
                throw new Exception("Source cpt not specified");
            }

            if (destParentCpt == null)
            {
                throw new Exception("Destination parent cpt not specified");
            }

            // Copies srcCpt's data into a clip, then builds a new item from it under
            // destParentCpt. srcCpt itself is not changed.
            Clip clip = CreateClip(srcCpt);
            return CreateComponent(destParentCpt, clip);
        }
        
        #region Movement

        /// <summary>
        /// Default move: detaches the item from its current parent, then attaches it to the new
        /// parent at the given index.
        /// </summary>
        protected virtual void OnMove(Cpt srcCpt, Cpt destParentCpt, int destChildIndex)
        {
            srcCpt.Parent.DetachChild(srcCpt);
            destParentCpt.AttachChild(srcCpt, destChildIndex);
        }

        internal void Move(Cpt srcCpt, Cpt destParentCpt)
        {
            Move(srcCpt, destParentCpt, -1);
        }

        /// <summary>
        /// The checks reject moving an item onto itself and re-adding it to its own parent without
        /// an index; reordering inside the same parent with an explicit index is allowed. They also
        /// reject moving an item into its own subtree: with A&gt;B&gt;C, moving A under C fails
        /// because C has A as an ancestor.
        /// </summary>
        internal void Move(Cpt srcCpt, Cpt destParentCpt, int destChildIndex)
        {
            if (destParentCpt == srcCpt)
            {
                throw new Exception("Source and destination items must be different");
            }

            if ((destChildIndex == -1) && (destParentCpt == srcCpt.Parent))
            {
                throw new Exception("Cannot move item when the destination folder is the same as the source folder");
            }

            if (destParentCpt.HasAncestor(srcCpt))
            {
                throw new Exception("Cannot move item to a destination folder underneath the source folder");
            }

            NotifyMoving(srcCpt, destParentCpt, destChildIndex);
            OnMove(srcCpt, destParentCpt, destChildIndex);
            NotifyMoved(srcCpt, destParentCpt, destChildIndex);
        }

        #endregion

        /// <summary>
        /// Sends an empty message with MessageType.None and no item.
        /// </summary>
        public void ClearStatusMessage()
        {
            StatusMessage(null, string.Empty, MessageType.None);
        }

        public void StatusMessage(string message)
        {
            StatusMessage(null, message, MessageType.None);
        }

        public void StatusMessage(Cpt cpt, string message)
        {
            StatusMessage(cpt, message, MessageType.None);
        }

        /// <summary>
        /// Every StatusMessage overload ends at NotifyStatusMessage. cpt is null when the message
        /// is not tied to an item.
        /// </summary>
        public void StatusMessage(string message, MessageType type)
        {
            NotifyStatusMessage(null, message, type);
        }

        public void StatusMessage(Cpt cpt, string message, MessageType type)
        {
            NotifyStatusMessage(cpt, message, type);
        }
    }
}
