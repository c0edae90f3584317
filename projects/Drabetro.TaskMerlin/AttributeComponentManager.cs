/*
 * Runs the create, edit and delete workflows for the attribute components of one
 * AttributeCptLayer. Edit and Create open an EditAttributeForm modally through ShowEditForm. That
 * method forwards the form's saves to CptSaved subscribers, resolves row errors through the layer
 * and calls the AfterEdit hook on success. Delete confirms with the user, repoints every item that
 * uses the attribute to the layer's default component and then destroys the attribute. The open
 * form is held in a static field shared by all managers, and each failure is rethrown wrapped in a
 * new Exception with a short message.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    internal class AttributeComponentManager
    {
        Form ParentForm;
        protected DBCptLayers DBLayers;
        protected AttributeCptLayer Layer;

        /// <summary>
        /// True while any manager's edit dialog is shown, because ShowEditForm clears the static
        /// EditForm when the dialog ends.
        /// </summary>
        internal static bool HasActiveForm
        {
            get
            {
                return EditForm == null ? false : true;
            }
        }
        /// <summary>
        /// Closes the open edit dialog if there is one, and returns true in either case.
        /// </summary>
        internal static bool Close()
        {
            if (HasActiveForm)
            {
                EditForm.Close();
            }
            return true;
        }

        bool CanManageItem = true;

        /// <summary>
        /// Receives each SavedCptEventArgs forwarded from the edit form while its dialog is open.
        /// </summary>
        internal SavedCptEventHandler CptSaved;

        internal AttributeComponentManager(Form parentForm, DBCptLayers dbLayers, AttributeCptLayer layer)
        {
            ParentForm = parentForm;
            DBLayers = dbLayers;
            Layer = layer;
        }

        ///<summary>Override this method to do stuff before calling the dialog </summary>
        protected virtual void OnBeforeShow(AttributeCpt cpt)
        {
        }
        ///<summary>Override this method to do stuff after calling the dialog and the dialog closed with an OK (but not the cancel) </summary>
        protected virtual void AfterEdit(AttributeCpt cpt)
        {
        }
        ///<summary>Override this method to do stuff when the dialog saves a cpt</summary>
        protected virtual void OnComponentSaved(SavedCptEventArgs e)
        {
            if (CptSaved != null)
            {
                CptSaved(this, e);
            }
        }

        void EditForm_CptSaved(object sender, SavedCptEventArgs e)
        {
            // Routes through the virtual method so that subclasses can intercept saves before
            // CptSaved is raised.
            OnComponentSaved(e);
        }

        internal AttributeCpt Edit(AttributeCpt cpt)
        {
            try
            {
                // A null component, or one whose refreshed row comes back null, returns null
                // without opening a dialog.
                if (cpt == null) return cpt;
                cpt = Layer.RefreshComponentRow(cpt);
                if (cpt == null) return cpt;

                // The wait cursor is set back to Default after ShowDialog returns in ShowEditForm.
                ParentForm.Cursor = Cursors.WaitCursor;

                EditForm = new App.EditAttributeForm(DBLayers, cpt);

                return ShowEditForm();
            }
            catch (Exception e)
            {
                throw new Exception("Unable to edit item", e);
            }
        }

        AttributeCpt ShowEditForm()
        {
            try
            {
                AttributeCpt cpt = EditForm.Cpt;
                OnBeforeShow(cpt);
                // Subscribed for each dialog and removed in the finally block, so the disposed
                // form keeps no reference back to this manager.
                EditForm.CptSaved += EditForm_CptSaved;
                DialogResult r;
                try
                {
                    r = EditForm.ShowDialog(ParentForm);
                    ParentForm.Cursor = Cursors.Default;
                    // Any result other than OK returns null, and the finally block still
                    // unsubscribes, disposes the form and clears EditForm.
                    if (r != DialogResult.OK)
                    {
                        return null;
                    }
                    cpt = EditForm.Cpt;
                }
                finally
                {
                    EditForm.CptSaved -= EditForm_CptSaved;
                    EditForm.Dispose();
                    EditForm = null;
                }
                // A row that is not OK is returned as is when its error is recoverable, which
                // skips AfterEdit and the parent refresh. Otherwise the layer's exception handler,
                // with its modified, deleted and invalid messages turned off, decides which
                // component, if any, to continue with.
                if (cpt != null && !cpt.DBRow.OK)
                {
                    if (cpt.DBRow.RecoverableError)
                    {
                        return cpt;
                    }
                    AttributeCptRowException rowException = new AttributeCptRowException(cpt, "");
                    rowException.Form = ParentForm;
                    rowException.ShowModifiedMsg = false;
                    rowException.ShowDeletedMsg = false;
                    rowException.ShowInvalidMsg = false;
                    cpt = (AttributeCpt)Layer.HandleCptRowException(rowException);
                }
                if (cpt == null)
                {
                    return null;
                }
                AfterEdit(cpt);
                ParentForm.Refresh();
                return cpt;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to edit item", e);
            }
        }

        internal AttributeCpt Create(ClipAttribute clip)
        {
            try
            {
                // When CanManageItem is false, no form is opened and null is returned.
                if (!CanManageItem)
                {
                    return null;
                }
                ParentForm.Cursor = Cursors.WaitCursor;
                // This constructor overload takes the layer and the clip instead of an existing
                // component.
                EditForm = new App.EditAttributeForm(DBLayers, Layer, clip);
                return ShowEditForm();
            }
            catch (Exception e)
            {
                throw new Exception("Unable to create new Attribute", e);
            }
        }

        internal AttributeCpt Delete(AttributeCpt cpt, bool prompt)
        {
            try
            {
                if (!CanManageItem)
                {
                    return cpt;
                }
                // The default component is refused because deleted references are reset to it, and
                // the component is returned unchanged.
                if (cpt == Layer.DefaultCpt)
                {
                    MessageBox.Show("You cannot delete the Default " + Layer.TypeName, "Delete Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return cpt;
                }
                cpt = Layer.RefreshComponentRow(cpt);
                if (cpt == null)
                {
                    return cpt;
                }
                int n = NumberOfItemsWithAttribute(cpt.ID);
                string name = cpt.Name;
                // An empty name is replaced by a space, so the quoted name in the prompt is never
                // empty.
                if (name.Length == 0)
                {
                    name = " ";
                }
                string defaultName = Layer.DefaultCpt.Name;
                if (defaultName.Length == 0)
                {
                    defaultName = " ";
                }

                // With no referencing items only the confirmation is needed, and answering No
                // returns the component undeleted.
                if (n == 0)
                {
                    if (prompt)
                    {
                        string msg = "Are you sure you want to permanently delete '" + name + "'?";
                        DialogResult r = MessageBoxImg.Show(msg, "Confirm " + Layer.TypeName + " Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, null);
                        if (r == DialogResult.No)
                        {
                            return cpt;
                        }
                    }
                }
                else
                {
                    if (prompt)
                    {
                        // For n = 3, the message adds "(3 item reference", the suffix from
                        // Plural(3) and the default component's name.
                        string msg = "Are you sure you want to permanently delete '" + name + "'?\n\n(" + n.ToString() + " item reference" + Utils.String.Plural(n) + " will be reset to '" + defaultName + "')";
                        DialogResult r = MessageBoxImg.Show(msg, "Confirm " + Layer.TypeName + " Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, null);
                        if (r == DialogResult.No)
                        {
                            return cpt;
                        }
                    }
                    // After Reload the component is looked up again by its ID; if it is gone, null
                    // is returned and nothing is deleted.
                    int i = cpt.ID;
                    DBLayers.Reload(null);
                    cpt = Layer.FindCptByID(i);
                    if (cpt == null)
                    {
                        return cpt;
                    }
                    ResetReferences(DBLayers.Database.Tables.Item, Layer.ItemAttributeColumn, cpt.ID);
                    // The default component is marked modified because items now point to it.
                    Layer.NotifyRowModified(cpt.Layer.DefaultCpt);
                }
                try
                {
                    Layer.DestroyComponent(cpt);
                }
                catch (AttributeCptRowException e)
                {
                    e.Cpt.DBRow.ShowError();
                    int i = e.Cpt.ID;
                    DBLayers.Reload(null);
                    cpt = Layer.FindCptByID(i);
                    return cpt;
                }
                return cpt;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to delete Attribute", e);
            }
        }

        int NumberOfItemsWithAttribute(int attributeID)
        {
            // Counts Item rows using a filter such as "ColName = 7", built from the layer's item
            // column name and the ID.
            return DBLayers.Item.DBTable.GetCount(Layer.ItemAttributeColumn.ColumnName + " = " + attributeID.ToString());
        }

        void ResetReferences(DBTable dbTable, System.Data.DataColumn column, int attributeID)
        {
            // Rewrites every reference to the attribute as the default component's ID, saves the
            // changed rows with the login and host IDs, then counts again. Any remaining reference
            // throws, which Delete wraps, so DestroyComponent is never reached.
            DBRowList DBRows = dbTable.ResetIDReferences(column, attributeID, Layer.DefaultCpt.ID);
            DBLayers.Item.DBTable.ModifyRows(DBRows, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            int i = DBLayers.Item.DBTable.GetCount(column.ColumnName + " = " + attributeID.ToString());
            if (i > 0)
            {
                throw new Exception("Item \"" + column.ColumnName + "\" references were not reset");
            }
        }

        /// <summary>
        /// Shared by every manager: Edit and Create set it, and ShowEditForm clears it when it
        /// finishes.
        /// </summary>
        internal static App.EditAttributeForm EditForm = null;
        internal static WindowLayout Position = new WindowLayout();
    }
}
