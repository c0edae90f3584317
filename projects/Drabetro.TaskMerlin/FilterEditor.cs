/*
 * Runs the modal filter dialog for editing and creating filter components, and handles deleting
 * filters. The static ActiveEditForm tracks a single EditFilterForm at a time. Edit and Create set
 * it, then call Internal_SaveEdit, which shows it modally and forwards its CptSaved events.
 * Afterwards Internal_SaveEdit unsubscribes, disposes and clears the form whatever the outcome.
 * The static Position is passed to every dialog, so the window layout carries across instances.
 * Delete refreshes the row, checks the public-filter permission, optionally asks for confirmation,
 * then destroys the component.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    internal class FilterEditor
    {
        private Form ParentForm;
        protected DBCptLayers DBLayers;
        protected FilterCptLayer Layer { get { return DBLayers.Filter; } }
        internal static Drabetro.TaskMerlin.App.EditFilterForm ActiveEditForm = null;
        internal static bool HasOpenForm { get { return ActiveEditForm != null; } }
        private bool CanManageItem = true;

        internal static WindowLayout Position = new WindowLayout();

        /// <summary>
        /// Asks any open dialog to close. It returns false only when the form is still referenced
        /// and reports that it is not closing, so a caller can abandon its own shutdown.
        /// </summary>
        internal static bool Close()
        {
            if (HasOpenForm)
            {
                ActiveEditForm.Close();
                if (ActiveEditForm != null && !ActiveEditForm.IsClosing) return false;
            }
            return true;
        }

        internal FilterEditor(Form parentForm, DBCptLayers dbLayers)
        {
            ParentForm = parentForm;
            DBLayers = dbLayers;
        }

        protected virtual void OnEditStarting(FilterCpt e) { }
        /// <summary>
        /// Returns the input unchanged when it is null or not user-editable. A null from
        /// RefreshComponentRow means the row no longer exists. Otherwise it returns the dialog's
        /// result, which is null when the dialog is cancelled.
        /// </summary>
        internal FilterCpt Edit(FilterCpt cpt)
        {
            try
            {
                if (cpt == null) return cpt;
                if (!Layer.IsUserEditableCpt(cpt)) return cpt;
                cpt = Layer.RefreshComponentRow(cpt);
                if (cpt == null) return cpt;

                // This wait cursor is put back to Default in Internal_SaveEdit once ShowDialog
                // returns.
                ParentForm.Cursor = Cursors.WaitCursor;
                ActiveEditForm = new Drabetro.TaskMerlin.App.EditFilterForm(DBLayers, cpt, Position);
                return Internal_SaveEdit();
            }
            catch (Exception ex) { throw new Exception("Unable to edit item", ex); }
        }

        protected virtual void OnUpdatedFilter(FilterCpt e) { }
        internal SavedCptEventHandler CptSaved;
        protected virtual void OnCptSaved(SavedCptEventArgs e) { if (CptSaved != null) CptSaved(this, e); }
        void CptSaved_Handler(object sender, SavedCptEventArgs e) { OnCptSaved(e); }
        private FilterCpt Internal_SaveEdit()
        {
            try
            {
                // This value is read before the dialog opens so OnEditStarting sees the starting
                // component; it is replaced only when the dialog closes with OK.
                FilterCpt newCpt = ActiveEditForm.Cpt;
                OnEditStarting(newCpt);
                ActiveEditForm.CptSaved += new SavedCptEventHandler(CptSaved_Handler);
                DialogResult re;
                try
                {
                    re = ActiveEditForm.ShowDialog(ParentForm);
                    ParentForm.Cursor = Cursors.Default;
                    if (re != DialogResult.OK) return null;
                    newCpt = ActiveEditForm.Cpt;
                }
                finally
                {
                    // These steps run on OK, cancel or exception alike. HasOpenForm becomes false,
                    // and the handler no longer links the form to this editor.
                    ActiveEditForm.CptSaved -= new SavedCptEventHandler(CptSaved_Handler);
                    ActiveEditForm.Dispose();
                    ActiveEditForm = null;
                }

                // A failed row with a recoverable error is returned as it is. For other failures,
                // the layer's exception handling decides which component, if any, comes back, with
                // the modified, deleted and invalid messages turned off.
                if (newCpt != null && !newCpt.DBRow.OK)
                {
                    if (newCpt.DBRow.RecoverableError) return newCpt;
                    FilterCptRowException e = new FilterCptRowException(newCpt, "");
                    e.Form = ParentForm;
                    e.ShowModifiedMsg = false;
                    e.ShowDeletedMsg = false;
                    e.ShowInvalidMsg = false;
                    newCpt = (FilterCpt)Layer.HandleCptRowException(e);
                }
                if (newCpt == null) return null;

                OnUpdatedFilter(newCpt);
                ParentForm.Refresh();
                return newCpt;
            }
            catch (Exception e) { throw new Exception("Unable to edit item", e); }
        }

        /// <summary>
        /// Returns null without opening a dialog when CanManageItem is false; this class sets it to
        /// true and never changes it.
        /// </summary>
        internal FilterCpt Create(ClipFilter clip)
        {
            try
            {
                if (!CanManageItem) return null;
                ParentForm.Cursor = Cursors.WaitCursor;
                ActiveEditForm = new Drabetro.TaskMerlin.App.EditFilterForm(DBLayers, clip, Position);
                return Internal_SaveEdit();
            }
            catch (Exception e) { throw new Exception("Unable to create new filter", e); }
        }

        internal FilterCpt Delete(FilterCpt cpt, bool prompt)
        {
            try
            {
                if (!CanManageItem) return cpt;
                cpt = Layer.RefreshComponentRow(cpt);
                if (cpt == null) return cpt;

                // Public filters can be deleted only by users whose permission data allows editing
                // public filters.
                if (cpt.DBRow.Flags_PublicFilter && !DBLayers.LoginCpt.PermissionCpt.DBRow.Data.TMPermissions.TMPermissions.General.CanEditPublicFilters)
                {
                    MessageBox.Show("You do not have permission to delete a public filter", "Delete Filter", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return cpt;
                }

                // The return value alone does not show whether a deletion happened, because a
                // declined prompt and a successful deletion both return the component.
                if (prompt)
                {
                    string msg = "Are you sure you want to permanently delete \"" + cpt.Name + "\"?";
                    DialogResult re = MessageBoxImg.Show(msg, "Confirm Filter Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, null);
                    if (re == DialogResult.No) return cpt;
                }

                try
                {
                    Layer.DestroyComponent(cpt);
                }
                catch (FilterCptRowException fe)
                {
                    // After showing the row error, all layers are reloaded and the component is
                    // looked up again by its ID, so the caller gets current data.
                    fe.Cpt.DBRow.ShowError();
                    int ID = fe.Cpt.ID;
                    DBLayers.Reload(null);
                    cpt = Layer.FindCptByID(ID);
                }

                return cpt;
            }
            catch (Exception e) { throw new Exception("Unable to delete filter", e); }
        }

    }
}
