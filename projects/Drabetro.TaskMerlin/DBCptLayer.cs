/*
 * Ties the Cpt tree to a DBCptTable: each item is a DBCpt with a DBRow, and the add, modify,
 * delete and test hooks call the row's matching operation with the login and host IDs from
 * DBLayers. When a row operation reports failure, the hook calls ThrowRowError. Refreshing tests
 * the row and passes a non-recoverable failure to OnHandleCptRowException. Depending on the row's
 * state, that handler keeps the item, accepts the newer data, unloads the item, or reloads all
 * layers. The class also builds ID lists from DataView queries and an alphabetic tree that groups
 * Root's children into labelled clusters of ten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    public abstract class DBCptLayer : CptLayer
    {
        protected DBCptTable _DBTable = null;
        public DBCptLayers DBLayers;

        /// <summary>
        /// Number of IDs per cluster in GetAlphabeticTree.
        /// </summary>
        private const int ClusterSize = 10;
        
        #region Constructing and Destructing
        internal DBCptLayer(DBCptLayers dbLayers, DBCptTable dbTable)
        {
            DBLayers = dbLayers;
            _DBTable = dbTable;
        }
        
        /// <summary>
        /// The references to DBLayers and the table are dropped, then the base class unloads the
        /// tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                DBLayers = null;
                _DBTable = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Description
        /// <returns>The root ImageList for this type of component</returns>
        public override System.Windows.Forms.ImageList ImageList
        {
            // The image lists are shared through DBLayers rather than held per layer.
            get { return DBLayers.ImageList; }
        }

        public override GenericImageList SimpleImageList
        {
            get { return DBLayers.SimpleImageList; }
        }

        public DBCptTable DBTable
        {
            get { return _DBTable; }
        }
        #endregion
        #region Attributes

        /// <summary>
        /// Hides the base Root with a DBCpt-typed view. The cast throws if _Root is not a DBCpt,
        /// and callers holding a CptLayer reference still get the base property.
        /// </summary>
        public new DBCpt Root
        {
            get { return (DBCpt)_Root; }
        }

        /// <summary>
        /// Throws when no login item is set in DBLayers.
        /// </summary>
        protected ActorCpt LoginActor
        {
            get
            {
                if (DBLayers.LoginCpt == null)
                {
                    throw new Exception("User not defined");
                }
                return DBLayers.LoginCpt;
            }
        }

        #region Cpt Specifics

        protected string ManageTitle
        {
            // Example: TypeName "Project" gives "*Manage Projects...".
            get { return "*Manage " + TypeName + "s..."; }
        }

        /// <summary>
        /// Sorts Root's direct children with Root.CompareName and skips those includeMethod
        /// rejects; includeMethod must be non-null. Included items are grouped ClusterSize at a
        /// time. A full cluster is flushed when the next included item arrives, and the last
        /// partial cluster is flushed after the loop. Example: 25 included items give clusters of
        /// 10, 10 and 5.
        /// </summary>
        protected string GetAlphabeticTree(CptBoolMethod includeMethod)
        {
            string tree = string.Empty;
            string clusterIds = string.Empty;
            string clusterStart = string.Empty;
            string lastStart = string.Empty;
            string start = string.Empty;

            List<Cpt> list = new List<Cpt>(Root.ChildList);
            list.Sort(new Comparison<Cpt>(Root.CompareName));

            int count = 0;
            int total = list.Count;
            string nextRealStart;
            foreach (DBCpt cpt in list)
            {
                if (!includeMethod(cpt))
                    continue;

                int id = cpt.ID;
                string idString = id.ToString();
                string name = cpt.Name;
                if (count % ClusterSize == 0)
                {
                    if (count > 0)
                    {
                        nextRealStart = string.Empty;
                        if (count < total)
                        {
                            // Looks up the sorted list at position count, which is the number of
                            // included items so far. This name lets AddToAlphabeticTree decide how
                            // to shorten the end label.
                            nextRealStart = list[count].Name;
                        }
                        tree = AddToAlphabeticTree(tree, clusterIds, clusterStart, lastStart, start, nextRealStart, count, total);
                        clusterIds = string.Empty;
                    }
                    // start becomes the last name of the previous cluster; it is empty for the
                    // first cluster.
                    start = lastStart;
                    clusterStart = name;
                    clusterIds += idString;
                }
                else
                {
                    clusterIds = clusterIds + "," + idString;
                }
                lastStart = name;
                count++;
            }
            if (count > 0)
            {
                // Passing count as total marks this cluster as last, so its end label becomes "Z"
                // or "Zz".
                tree = AddToAlphabeticTree(tree, clusterIds, clusterStart, lastStart, start, string.Empty, count, count);
            }

            return tree;
        }

        char NextChar(char c)
        {
            // Next UTF-16 code unit, e.g. 'a' to 'b'.
            return (char)(c + 1);
        }

        /// <summary>
        /// Gives the prefix that sorts just after start, using an upper-case first letter and a
        /// lower-case second. Examples: "m" gives "N", "Ba" gives "Bb", "Bz" gives "C", "Z" and
        /// "Zz" give "Z", and "" gives "".
        /// </summary>
        string NextStart(string start)
        {
            if (start.Length == 0)
                return string.Empty;

            char c0 = start.ToUpper()[0];
            if (start.Length == 1)
            {
                if (c0 != 'Z')
                    c0 = NextChar(c0);
                return c0.ToString();
            }

            char c1 = start.ToLower()[1];
            if (c1 != 'z')
            {
                c1 = NextChar(c1);
                return c0.ToString() + c1.ToString();
            }

            if (c0 != 'Z')
                c0 = NextChar(c0);
            return c0.ToString();
        }

        /// <summary>
        /// Formats one cluster as "+Start - End(ids)" and appends it to the tree, separated by a
        /// comma. A cluster that is both first and last is written as bare IDs. Any exception while
        /// the labels are adjusted is swallowed, leaving the formatted values as they were.
        /// </summary>
        string AddToAlphabeticTree(string tree, string clusterIds, string clusterStart, string lastStart, string start, string nextRealStart, int count, int total)
        {
            bool isFirst = tree == string.Empty;
            bool isLast = count == total;

            clusterStart = FormatStart(clusterStart);
            start = FormatStart(start);
            lastStart = FormatStart(lastStart);
            nextRealStart = FormatStart(nextRealStart);
            
            //damage control...
            try
            {
                // The first cluster is labelled with only the first letter of its first name.
                if (count <= 10)
                {
                    if (clusterStart.Length > 0)
                    {
                        char c = clusterStart[0];
                        clusterStart = c.ToString();
                    }
                }
                else if (clusterStart[0] != (start[0]))
                {
                    clusterStart = NextStart(start[0].ToString());
                }
                else if (clusterStart != start)
                {
                    clusterStart = NextStart(start);
                }

                // The end label is cut to one letter when the next cluster begins with a different
                // letter. An empty nextRealStart formats to two spaces, so the last cluster's
                // label is always cut.
                if (lastStart[0] != nextRealStart[0])
                {
                    lastStart = lastStart[0].ToString();
                }
            }
            catch
            {
            }

            // Example label for the final cluster: one starting at "Za" gives "+Za - Zz(...)", one
            // starting at "M" gives "+M - Z(...)".
            if (isLast)
            {
                if (clusterStart.Length > 1 && clusterStart[0] == 'Z')
                {
                    lastStart = "Zz";
                }
                else
                {
                    lastStart = "Z";
                }
            }

            string item = string.Empty;
            if (isFirst && isLast)
            {
                item = clusterIds;
            }
            else
            {
                item = "+" + FormatStart(clusterStart) + " - " + FormatStart(lastStart) + "("+clusterIds+")";
            }

            if (isFirst)
            {
                tree = item;
            }
            else
            {
                tree = tree + "," + item;
            }
            return tree;
        }

        /// <summary>
        /// Returns the first character upper-cased plus the second lower-cased and drops the rest,
        /// so "apple" gives "Ap" and "x" gives "X". An empty string becomes two spaces, so callers
        /// can still index [0].
        /// </summary>
        string FormatStart(string str)
        {
            if (str.Length == 0)
            {
                return "  ";
            }
            char c0 = str[0];

            string result;
            result = c0.ToString().ToUpper();
            if (str.Length == 1)
                return result;

            string c1 = str[1].ToString().ToLower();
            return result + c1;
        }

        #endregion
        #endregion

        #region Lookups
        /// <summary>
        /// Looks the item up in the table rather than walking the tree.
        /// </summary>
        protected override Cpt OnFindCptByID(int ID)
        {
            return _DBTable.FindCpt(ID);
        }

        public new DBCpt FindCptByID(int ID)
        {
            return (DBCpt)OnFindCptByID(ID);
        }
        #endregion

        #region (Un)Loading
        /// <summary>
        /// Builds an item from a table row through the abstract hook and raises CptLoaded, the same
        /// way the base Clip-based loading does.
        /// </summary>
        protected Cpt LoadComponent(Cpt parentCpt, DataRow row)
        {
            Cpt cpt = OnLoadComponent(parentCpt, row);

            NotifyLoaded(cpt);
            return cpt;
        }

        protected abstract Cpt OnLoadComponent(Cpt parentCpt, DataRow row);

        /// <summary>
        /// The cast throws unless clip is a ClipDB. The method only stamps the parent's ID onto the
        /// clip and returns null.
        /// </summary>
        protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip)
        {
            ClipDB dbClip = (ClipDB)clip;
            dbClip.ParentID = parentCpt.ID;
            return null;
        }


        /// <summary>
        /// The row reference is taken before the base method detaches and disposes the Cpt, so the
        /// row can still be disposed afterwards.
        /// </summary>
        protected override void OnUnloadComponent(Cpt cpt)
        {
            DBRow row = ((DBCpt)cpt).DBRow;
            base.OnUnloadComponent(cpt);
            row.Dispose();
        }

        #endregion

        #region Data Management
        #region Creation & Modification

        /// <summary>
        /// PreValidate runs before the database call. PostValidate and PostProcess run after it,
        /// and PostProcess also runs when OnHandleCptRowException accepts a stale row.
        /// </summary>
        protected virtual void PreValidate(DBCpt cpt)
        {

        }

        protected virtual void PostValidate(DBCpt cpt)
        {

        }

        protected virtual void PostProcess(DBCpt cpt)
        {

        }

        /// <summary>
        /// Adds the row using DBLayers' login and host IDs. When the row is not OK afterwards,
        /// ThrowRowError is called with the failure message.
        /// </summary>
        protected override Cpt OnAddComponentRow(Cpt cpt)
        {
            DBCpt dbCpt = (DBCpt)cpt;
            DBCptRow dbCptRow = dbCpt.DBRow;

            PreValidate(dbCpt);
            dbCptRow.Add(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
            if (!dbCptRow.OK)
            {
                dbCpt.ThrowRowError("Component row could not be added");
            }
            PostValidate(dbCpt);
            PostProcess(dbCpt);
            return dbCpt;
        }
        
        protected override Cpt OnModifyComponentRow(Cpt cpt)
        {
            DBCpt dbCpt = (DBCpt)cpt;
            DBCptRow dbCptRow = dbCpt.DBRow;

            PreValidate(dbCpt);

            dbCptRow.Modify(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
            if (!dbCptRow.OK)
            {
                dbCpt.ThrowRowError("Component row could not be modified");
            }
            PostValidate(dbCpt);
            PostProcess(dbCpt);
            return dbCpt;
        }

        /// <summary>
        /// Public entry taking a DBCpt for the internal base method; the result is cast back to
        /// DBCpt.
        /// </summary>
        public new Cpt ModifyComponentRow(DBCpt cpt)
        {
            return (DBCpt)base.ModifyComponentRow(cpt);
        }
        #endregion
        #region Deletion

        /// <summary>
        /// Deletes the row with the same login and host IDs; a row that is not OK afterwards goes
        /// to ThrowRowError.
        /// </summary>
        protected override void OnDeleteComponentRow(Cpt cpt)
        {
            DBCpt dbCpt = (DBCpt)cpt;
            DBCptRow dbCptRow = dbCpt.DBRow;
            dbCptRow.Delete(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);
            if (!dbCptRow.OK)
            {
                dbCpt.ThrowRowError("Component row could not be removed");
            }
        }
        #endregion
        #region Refreshing

        protected override Cpt OnTestComponentRow(Cpt cpt)
        {
            DBCpt dbCpt = (DBCpt)cpt;
            DBCptRow dbCptRow = dbCpt.DBRow;

            dbCptRow.Test(DBLayers.SafeLoginCptID, DBLayers.SafeHostCptID);

            if (!dbCptRow.OK)
            {
                dbCpt.ThrowRowError("Component row failed test");
            }

            return dbCpt;
        }

        /// <summary>
        /// Tests the row. When the resulting DBCptRowException is recoverable, the item is returned
        /// as it is. Otherwise all three message kinds are switched off and the exception handler
        /// decides which item replaces this one, possibly null. Exceptions of other types, such as
        /// the one for an unsaved item, propagate.
        /// </summary>
        protected override Cpt OnRefreshComponentRow(Cpt cpt)
        {
            try
            {
                base.TestComponentRow(cpt);
            }
            catch (DBCptRowException ex)
            {
                if (ex.Cpt.DBRow.RecoverableError)
                {
                    return ex.Cpt;
                }

                ex.ShowModifiedMsg = false;
                ex.ShowDeletedMsg = false;
                ex.ShowInvalidMsg = false;

                cpt = HandleCptRowException(ex);
            }

            return cpt;
        }

        public new void TestComponentRow(DBCpt cpt)
        {
            base.TestComponentRow(cpt);
        }

        public new DBCpt RefreshComponentRow(DBCpt cpt)
        {
            return (DBCpt)base.RefreshComponentRow(cpt);
        }
        #endregion
        #region Movement

        /// <summary>
        /// Sets only the row's in-memory ParentID before the tree move; it does not call Modify to
        /// write the change.
        /// </summary>
        protected override void OnMove(Cpt cpt, Cpt destParentCpt, int destChildIndex)
        {
            ((DBCpt)cpt).DBRow.ParentID = ((DBCpt)destParentCpt).ID;
            base.OnMove(cpt, destParentCpt, destChildIndex);
        }

        #endregion
        public string QueryTree(string query, string sort)
        {
            return QueryTree(query, sort, false);
        }

        /// <summary>
        /// Filters and sorts the table's DataSet rows through a DataView and joins their IDs in
        /// view order. Example: matching IDs 4, 11 and 2 give "4,11,2", or "+(4,11,2)" when
        /// categorize is true.
        /// </summary>
        public string QueryTree(string query, string sort, bool categorize)
        {
            DataView view = new DataView(this.DBTable.DSTable);
            view.RowFilter = query;
            view.Sort = sort;
            string tree = string.Empty;
            int id;

            foreach (DataRowView drv in view)
            {
                id = this.DBTable.ID(drv.Row);
                if (tree.Length > 0)
                    tree += ",";
                tree += id.ToString();
            }
            if (categorize)
            {
                tree = "+(" + tree + ")";
            }
            return tree;

        }

        /// <summary>
        /// Empty by default; subclasses can override it, for example to return GetAlphabeticTree
        /// output.
        /// </summary>
        public virtual string AlphabeticTree
        {
            get{ return string.Empty; }
        }
        
        #endregion

        #region Data Retrieval
        /// <summary>
        /// Same filtering as QueryTree but maps each row to its DBCpt through the table.
        /// </summary>
        public CptList QueryCptList(string query, string sort)
        {
            DataView view = new DataView(this.DBTable.DSTable);
            view.RowFilter = query;
            view.Sort = sort;
            CptList list = new CptList();

            DBCpt cpt;

            foreach (DataRowView drv in view)
            {
                cpt = this.DBTable.Cpt(drv.Row);
                list.Add(cpt);
            }

            view.Dispose();
            view = null;

            return list;
        }

        public override Clip CreateClip(Cpt cpt)
        {
            return CreateClip((DBCpt)cpt);
        }

        public Clip CreateClip(DBCpt cpt)
        {
            Clip clip = this.DBTable.CreateClip(cpt.DBRow);
            return clip;
        }

        #endregion

        #region Exception Handling

        /// <summary>
        /// True only while OnHandleCptRowException runs; the finally block resets it even when that
        /// method throws.
        /// </summary>
        bool m_IsHandlingException = false;
        bool IsHandlingException
        {
            get { return m_IsHandlingException; }
        }

        /// <summary>
        /// If the row is already OK there is nothing to handle. Otherwise a message may be shown
        /// for the row's state. A recoverable error keeps the item. A stale row with unchanged
        /// parent is accepted, and a defunct independent row is unloaded, returning null. Anything
        /// else either shows a restart message and keeps the item, or reloads all layers and
        /// returns the item with the same ID.
        /// </summary>
        protected override Cpt OnHandleCptRowException(CptRowException ex)
        {
            DBCptRowException dbEx = (DBCptRowException)ex;

            DBCpt cpt = dbEx.Cpt;
            if (cpt.DBRow.OK)
            {
                return cpt;
            }

            string operationName = cpt.DBRow.GetRowLabel();
            try
            {
                m_IsHandlingException = true;
                int oldID = cpt.ID;
                // HandledMessage overrides the default text, which names the row's operation
                // label.
                string msg = dbEx.HandledMessage ?? "The latest " + operationName + " information will be retrieved from the database.";

                if ((dbEx.ShowModifiedMsg) && (cpt.DBRow.State == DBRowState.Stale))
                {
                    cpt.DBRow.ShowError(msg);
                }
                else if ((dbEx.ShowDeletedMsg) && (cpt.DBRow.State == DBRowState.Defunct))
                {
                    cpt.DBRow.ShowError();
                }
                else if ((dbEx.ShowInvalidMsg) && (cpt.DBRow.State == DBRowState.Broken))
                {
                    cpt.DBRow.ShowError(msg);
                }

                if (cpt.DBRow.RecoverableError)
                {
                    return cpt;
                }

                if (cpt.DBRow.State == DBRowState.Stale)
                {
                    try
                    {
                        // The fresh row is accepted only if its parent ID is unchanged. A value
                        // Convert.ToInt32 cannot read throws, and the empty catch sends the row
                        // down the unrecoverable path.
                        if (System.Convert.ToInt32(cpt.DBRow.FreshDSRow[this.DBTable.ParentIDColumn]) == cpt.DBRow.ParentID)
                        {
                            //the item has been changed, but not in any way the user will find objectionable

                            cpt.DBRow.MakeOK();
                            cpt.DBRow.ResetOperation();
                            this.PostProcess(cpt);

                            cpt.Layer.NotifyRowModified(cpt);
                            // After accepting the fresh data, the item is kept only if the table
                            // judges the row coherent; otherwise handling continues with the
                            // unrecoverable path.
                            if (cpt.DBRow.Table.IsCoherentRow(cpt.DBRow))
                            {
                                return cpt;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if ((cpt.DBRow.State == DBRowState.Defunct) && (cpt.DBRow.Table.IsIndependentRow(cpt.DBRow)))
                {
                    // The row is captured before unloading detaches the item, so it can still be
                    // marked OK. Changed with a null NewCpt tells the caller the item is gone.
                    DBRow oldRow = cpt.DBRow;
                    cpt.Layer.UnloadComponent(cpt);
                    oldRow.MakeOK();
                    dbEx.Changed = true;
                    dbEx.NewCpt = null;
                    return dbEx.NewCpt;
                }

                //the old object is unrecoverable

                if (!(dbEx.ReloadOnError))
                {

                    // Without ReloadOnError, the user is told to restart and the broken item is
                    // returned unchanged.
                    MessageBox.Show("Unable to perform " + operationName + " operation - please restart TaskMerlin", "Unable to perform " + operationName + " operation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return cpt;
                }

                
                // oldID was saved before the reload, so the replacement item can be looked up by
                // ID afterwards; the lookup gives null if that ID no longer exists.
                DBLayers.Reload(dbEx.Form);
                dbEx.Changed = true;

                //try to find an object with the same ID

                dbEx.NewCpt = FindCptByID(oldID);
                return dbEx.NewCpt;
            }
            finally
            {
                m_IsHandlingException = false;
            }

        }

        #endregion
        #region External Methods

        /// <summary>
        /// Returns false unless the row is stale. Unlike the exception handler, this accepts the
        /// row without comparing parent IDs or calling PostProcess.
        /// </summary>
        public bool RefreshCptStaleRow(DBCpt cpt)
        {
            if (cpt.DBRow.State != DBRowState.Stale)
                return false;
            
            cpt.DBRow.MakeOK();
            cpt.DBRow.ResetOperation();
            this.NotifyRowModified(cpt);
            return true;
        }

        /// <summary>
        /// Returns false unless the row is defunct; otherwise unloads the item and its descendants.
        /// </summary>
        public bool UnloadDefunctRowCpt(DBCpt cpt)
        {
            if (cpt.DBRow.State != DBRowState.Defunct)
                return false;

            this.UnloadComponent(cpt);
            return true;
        }
        #endregion

    }
}
