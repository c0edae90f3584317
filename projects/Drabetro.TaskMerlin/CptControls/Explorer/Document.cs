using System;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.API;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.Document;
using Index = Drabetro.TaskMerlin.Images.Index;

namespace Drabetro.TaskMerlin.CptControls.Explorer
{
	//
	// Handles operations on a document
	//
	internal class Document
	{
		//
		// The document that is currently being deleted, used to show progress
		//
		private static Cpt deletingCpt;

		//
		// When the user clicks the up toolbar button, move the document up a level in the tree.
		// When the user clicks the down toolbar button move the document down a level in the tree.
		// This is done by moving the document to the default order of its sibling so that 
		// the document endds up above or below the sibling document in the tree.
		// If changes are made to the default order of the documents in folder, the
		// documents are automatically sorted by their default order.
		//
		internal static void Shift (MainControl TaskMerlin, int documentOffset)
		{
			//
			// Handles moving a document about in the tree
			//
			Explorer.Layer taskGrid = TaskMerlin.Workspace.TaskGrid;

			// Any failure while shifting is reported in a message box rather than left to escape
			// into the toolbar click handler.
			try 
			{
				//
				// Get selected document
				//
				Cpt document = taskGrid.GetSelectedCpt ();

				if (document == null)
				{
					TaskMerlin.StatusBar.Show ("No document has been selected");
					return;
				}

				//
				// Auto-update the default document order
				//
				taskGrid.Summary.Focus ();

				// Shifting swaps default order values with a neighbour, so it only makes sense
				// when the grid is sorted by default order; otherwise the visible neighbour is not
				// the order neighbour.
				if (taskGrid.DataGrid.DataView.Sort != TaskMerlin.DBLayers.Database.Tables.Document.Columns.SortOrder)
				{
					if (!document.Layer.DBLayers.UserCpt.Settings.AutoSortOnDocumentShift)
					{
						DialogResult result = MessageBoxImg.Show ("Before the document can be shifted, the documents must be sorted by their default order.\n\nPress OK to sort by default document order.", "Shift Document", MessageBoxButtons.OKCancel, CptImages.Information, "Don't show this message again");
						if (result != DialogResult.OK) return;

						// The checkbox state is stored so that later shifts re-sort silently
						// without asking again.
						document.Layer.DBLayers.UserCpt.Settings.AutoSortOnDocumentShift = MessageBoxImg.OptionChecked;
					}

					TaskMerlin.Workspace.TaskGrid.DefaultDocumentOrder ();
				}

				//
				// Remember where we are
				//
				int rowIndex = taskGrid.DataGrid.CurrentRowIndex;
				// A current row index of -1 means the grid has no current row, so there is nothing
				// to move relative to.
				if (rowIndex == -1) return;

				//
				// We get here when the user is going to move the document
				//
				if (documentOffset < 0)
				{
					//
					// Get the previous document
					//
					Cpt previousDocument = taskGrid.GetPreviousDocument ();
					if (previousDocument == null) return;

					//
					// Extra control
					//
					int documentOrder = document.DBInfo.DefaultOrder;
					int previousDocumentOrder = previousDocument.DBInfo.DefaultOrder;
					// Equal default order values mean moving to the neighbour's order would leave
					// the two rows tied and the row would not visibly move.
					if (documentOrder == previousDocumentOrder)
					{
						TaskMerlin.StatusBar.Show ("First press the \"Save default document order\" toolbar button to refresh the default document order", Index.Images.Warning);
						return;
					}

					//
					// Update default order
					//
					int i = previousDocument.GetDefaultOrder ();
					// The document takes the previous document's default order, which places it
					// above that sibling once the grid re-sorts.
					Drabetro.TaskMerlin.API.Document.Move (document, document.Parent, i);

					//
					// Refresh the datagrid so that it reflects the new order of the documents
					//
					taskGrid.DataGrid.CurrentRowIndex = rowIndex - 1;
					// The current row follows the moved document one row up, so repeated presses
					// keep moving the same document.
					taskGrid.DataGrid.SelectCell (taskGrid.DataGrid.CurrentRowIndex, 0);
				}
					//
					// We get here when the user is going to move the document
					//
				else if (documentOffset > 0)
				{
					//
					// Get the next document
					//
					Cpt nextDocument = taskGrid.GetNextDocument ();
					if (nextDocument == null) return;

					//
					// Extra control
					//
					int documentOrder = document.DBInfo.DefaultOrder;
					int nextDocumentOrder = nextDocument.DBInfo.DefaultOrder;
					if (documentOrder == nextDocumentOrder)
					{
						TaskMerlin.StatusBar.Show ("First press the \"Save default document order\" toolbar button to refresh the default document order", Index.Images.Warning);
						return;
					}

					//
					// Get the default order of the next document
					//
					int i = nextDocument.GetDefaultOrder ();
					Drabetro.TaskMerlin.API.Document.Move (document, document.Parent, i);

					//
					// Refresh the datagrid so that it reflects the new order of the documents
					//
					taskGrid.DataGrid.CurrentRowIndex = rowIndex + 1;
					// The current row follows the moved document one row down, so repeated presses
					// keep moving the same document.
					taskGrid.DataGrid.SelectCell (taskGrid.DataGrid.CurrentRowIndex, 0);

				}
				else
				{
					// An offset of zero is not a move.
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show ("Unable to shift document: " + ex.Message);
			}
		}

		//
		// If any changes to the order of the document have been made by dragging the user
		// must call this method to update the default order of the documents.
		//
		internal static void SaveDefaultOrder (MainControl TaskMerlin)
		{
			try 
			{
				//
				// Get the parent folder from which we can locate the document order
				//
				if (TaskMerlin.Workspace.TaskGrid.Folder == null) return;
				Cpt documentFolder = TaskMerlin.Workspace.TaskGrid.Folder;
				if (documentFolder == null) return;

				Explorer.Layer taskGrid = TaskMerlin.Workspace.TaskGrid;

				// Saving overwrites the stored default order of every document in the folder, so
				// the user must confirm.
				DialogResult result = MessageBox.Show ("The current order of the documents in this folder will be saved as the default order.", "Save Default Document Order", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				if (result == DialogResult.Cancel) return;

				//
				// Remember the selected documents
				//
				CptCollection selection = taskGrid.SelectedCpts;

				taskGrid.Layer.ShowStatus ("Saving default document order for folder \"" + documentFolder.Name + "\" ...");

				//
				// Move each row to its new location in the default documents order.
				//
				Drabetro.TaskMerlin.Cpts.Document.Move.SaveViewOrder (documentFolder, taskGrid.DataGrid.DataView.Sort, TaskMerlin.MainForm);

				//
				// Refresh the datagrid so that it reflects the new order of the documents
				//
				taskGrid.Sort (TaskMerlin.DBLayers.Database.Tables.Document.Columns.SortOrder);

				//
				// Restore the selection
				//
				taskGrid.SelectedCpts = selection;
				taskGrid.DataGrid.Focus ();

				taskGrid.Layer.ShowStatus ("Saved default document order for folder \"" + documentFolder.Name + "\"");

			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "Unable to save the default document order", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		//
		// Sort the documents in a folder by their summary field.
		//
		internal static void SortDocuments (MainControl TaskMerlin, Cpt item)
		{
			try 
			{
				Explorer.Layer taskGrid = TaskMerlin.Workspace.TaskGrid;

				DialogResult result = MessageBox.Show ("The documents in this folder will be sorted by Summary order.", "Sort By Summary", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				if (result == DialogResult.Cancel) return;

				//
				// Remember the selected documents
				//
				CptCollection selection = taskGrid.SelectedCpts;

				//
				// Sort the documents by their summary
				//
				taskGrid.Sort (null);
				// Clearing the sort first makes sure the summary sort is applied to the view
				// afresh.
				taskGrid.Sort (TaskMerlin.DBLayers.Database.Tables.Document.DataTable.SummaryColumn.ColumnName);


				taskGrid.Layer.ShowStatus ("Sorting documents ...");

				//
				// Move each row to its new location in the default documents order.
				//
				Drabetro.TaskMerlin.Cpts.Document.Move.SaveViewOrder (item, taskGrid.DataGrid.DataView.Sort, TaskMerlin.MainForm);

				//
				// Refresh the datagrid so that it reflects the new order of the documents
				//
				taskGrid.Sort (TaskMerlin.DBLayers.Database.Tables.Document.Columns.SortOrder);

				//
				// Restore the selection
				//
				taskGrid.SelectedCpts = selection;
				taskGrid.DataGrid.Focus ();

				taskGrid.Layer.ShowStatus ("The documents in the selected folder have been sorted");

			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "Unable to sort the documents in the selected folder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		//
		// Move a single document to another folder
		//
		internal static bool Move (MainControl TaskMerlin, Cpt document)
		{
			bool result = false;

			try
			{
				if (document == null) return result;
				// System documents can never be moved.
				if (document.IsSystem) return result;

				TaskMerlin.Workspace.TaskGrid.DataGrid.Invalidate ();

				//
				// Select target folder
				//
				Cpt view = TaskMerlin.FoldersPane.ActiveView.Layer.Root;
				SelectDocumentForm selectedCpt = new SelectDocumentForm (TaskMerlin.FoldersPane.ActiveView, TaskMerlin.DBLayers, view, "Move '" + document.Name + "' to the selected folder", "Move");
				DialogResult dialogResult = selectedCpt.ShowDialog ();
				view = selectedCpt.SelectedCpt;
				// The dialog's selection is read before the result check but is only used when the
				// user pressed OK.
				if (dialogResult != DialogResult.OK) return result;

				Drabetro.TaskMerlin.API.Document.Move (document, view);

				//
				// Refresh the treeview node
				//
				TaskMerlin.FoldersPane.ActiveView.UpdateNode (document);

				result = true;
			}
			catch (Exception ex)
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;
				MessageBox.Show (ex.Message, "Cannot move document", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			}
			finally
			{
				//
				// status will be changed when we change folders
				//
		 		TaskMerlin.MainForm.Cursor = Cursors.Default;
				// On failure or cancel any status left by this operation is cleared; on success
				// the status is left for the folder change to replace.
				if (!result) TaskMerlin.StatusBar.Clear ();

				//
				// This is required to removed the documents from the grid which are no longer being viewed
				//
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
			}

			return result;
		}

		//
		// Move a group of documents to another folder
		//
		internal static bool MoveSelected (MainControl TaskMerlin)
		{
			bool result = false;

			try
			{
				if (TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount == 0) return result;

				TaskMerlin.Workspace.TaskGrid.DataGrid.Invalidate ();

				CptCollection theCpts = TaskMerlin.Workspace.TaskGrid.SelectedCpts;
				foreach (Cpt item in theCpts)
				{
					// All selected documents are checked before the folder dialog so the user is
					// not asked for a target that cannot be used for the whole selection.
					if (item.IsSystem)
					{
						MessageBox.Show ("Cannot move '" + item.Name + "'", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}
				}

				//
				// Select target folder
				//
				Cpt view = TaskMerlin.FoldersPane.ActiveView.Layer.Root;
				int selectedCount = TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount;
				SelectDocumentForm selectedCpt = new SelectDocumentForm (TaskMerlin.FoldersPane.ActiveView, TaskMerlin.DBLayers, view, "Move document" + Drabetro.TaskMerlin.Utils.String.PluralSuffix (selectedCount) + " to the selected folder", "Move");
				DialogResult dialogResult = selectedCpt.ShowDialog ();
				view = selectedCpt.SelectedCpt;
				if (dialogResult != DialogResult.OK) return result;

				TaskMerlin.StatusBar.Show ("Moving document" + Drabetro.TaskMerlin.Utils.String.PluralSuffix (selectedCount) + "...");
				TaskMerlin.MainForm.Cursor = Cursors.WaitCursor;

				foreach (Cpt item in theCpts)
				{
					if (item.IsSystem)
					{
						MessageBox.Show ("Cannot move '" + item.Name + "'", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}

					// Documents are moved one at a time; if one move throws, earlier ones in the
					// selection stay moved.
					Drabetro.TaskMerlin.API.Document.Move (item, view);
				}

				TaskMerlin.MainForm.Cursor = Cursors.Default;
				TaskMerlin.StatusBar.Show ("Moved document" + Drabetro.TaskMerlin.Utils.String.PluralSuffix (selectedCount));

				result = true;
			}
			catch (Exception ex)
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;
				MessageBox.Show (ex.Message, "Cannot move documents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				//
				// status will be changed when we change folders
				//
				TaskMerlin.MainForm.Cursor = Cursors.Default;
				if (!result) TaskMerlin.StatusBar.Clear ();

				//
				// This is required to removed the documents from the grid which are no longer being viewed
				//
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
			}

			return result;
		}


		//
		// Permanently delete a document, showing progress while its contents are deleted
		//
		internal static void DeletePermanently (MainControl TaskMerlin, Cpt document)
		{
			DBLayerSet layers = document.Layer.DBLayers;
			DBLayer layer = document.Layer;
			Cpt parent = document.Parent;
			// Captured before deletion, because the tree is only refreshed when the grid is not
			// filtered.
			bool updateTree = !TaskMerlin.Workspace.TaskGrid.IsFiltered;
			bool hasRelations = document.HasRelations;

			if (hasRelations)
			{
				// Relation processing is suspended while a document with relations is removed, and
				// always resumed in the finally block.
				layers.Suspend (SuspendType.Relations);
			}

			deletingCpt = document;
			// The handler reports progress for each deleted child; deletingCpt tells it which
			// folder's remaining count to show.
			layer.CptDeleted += new CptEventHandler (OnCptDeleted);

			try
			{
				layers.SetActiveCpt (null);
				Drabetro.TaskMerlin.API.Document.DeletePermanently (document);
			}
			finally
			{
				// The handler is detached and deletingCpt cleared even when deletion fails, so
				// later deletions do not report against this document.
				layer.CptDeleted -= new CptEventHandler (OnCptDeleted);
				deletingCpt = null;

				if (hasRelations)
				{
					layers.Resume ();
				}

				//
				// Refresh the parent node in the tree
				//
				if (updateTree)
				{
					// Updating with null first and then the parent forces the parent's node to be
					// rebuilt without the deleted document.
					TaskMerlin.FoldersPane.ActiveView.UpdateNode (null);
					TaskMerlin.FoldersPane.ActiveView.UpdateNode (parent);
				}
			}
		}


		//
		// Delete the contents of the bin, showing progress
		//
		private static void DeleteBinContents (Cpt bin)
		{
			DBLayerSet layers = bin.Layer.DBLayers;
			layers.Suspend (SuspendType.Relations);

			deletingCpt = bin;
			bin.Layer.CptDeleted += new CptEventHandler (OnCptDeleted);

			try
			{
				Drabetro.TaskMerlin.API.Document.EmptyBin (bin);
			}
			finally
			{
				bin.Layer.CptDeleted -= new CptEventHandler (OnCptDeleted);
				// Shows the final remaining count, which is above zero when emptying stopped
				// early. This must run before deletingCpt is cleared.
				bin.Layer.ShowStatus ("Emptying bin (" + deletingCpt.ChildCount.ToString () + " documents remaining) ...");
				deletingCpt = null;
				layers.Resume ();
			}
		}


		//
		// Show how many documents are left to delete
		//
		private static void OnCptDeleted (object sender, Cpt cpt)
		{
			// Deletions raised while no tracked delete is in progress are ignored.
			if (deletingCpt == null) return;

			DBLayer layer = deletingCpt.Layer;
			if (deletingCpt.DBInfo.Folder)
			{
				// The bin gets its own wording; other folders show their name and how many
				// documents remain.
				if (object.ReferenceEquals (deletingCpt, layer.Bin))
				{
					layer.ShowStatus ("Emptying bin (" + deletingCpt.ChildCount.ToString () + " documents remaining) ...");
					return;
				}

				layer.ShowStatus ("Deleting \"" + deletingCpt.Name + "\" folder (" + deletingCpt.ChildCount.ToString () + " documents remaining) ...");
			}
		}


		//
		// Delete a single document, either by sending it to the Bin or permanently.
		// Holding down shift or deleting a document that is already in the Bin deletes it permanently.
		//
		internal static bool DeleteDocument (MainControl TaskMerlin, Cpt document, bool confirm)
		{
			bool result = false;

			if (document == null) return false;

			try 
			{
				TaskMerlin.Workspace.TaskGrid.DataGrid.Invalidate ();

				if (document.IsSystem) return false;

				bool moveToBin = true;
				// A document already in the Bin, or deleted with shift held, is deleted
				// permanently instead of sent to the Bin.
				if (document.DBInfo.Deleted || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					moveToBin = false;
				}

				// Without permanent-delete permission a permanent delete returns false with no
				// message.
				if (!moveToBin && !TaskMerlin.DBLayers.UserCpt.Login.Role.Data.TMPermissions.TMPermissions.Document.CanPermanentlyDelete) return result;

				if (confirm)
				{
					string message;
					DialogResult dialogResult;

					if (moveToBin)
					{
						if (document.DBInfo.Folder)
						{
							message = "Are you sure you want to remove the folder '" + document.Name + "' and move all its contents to the Bin?";
						}
						else
						{
							message = "Are you sure you want to send '" + document.Name + "' to the Bin?";
						}

						dialogResult = MessageBoxImg.Show (message, "Confirm Document Delete", MessageBoxButtons.YesNo, CptImages.Bin);
					}
					else
					{
						if (document.DBInfo.Folder)
						{
							message = "Are you sure you want to permanently remove the folder '" + document.Name + "' and all its contents?";
						}
						else
						{
							message = "Are you sure you want to permanently delete '" + document.Name + "'?";
						}

						dialogResult = MessageBoxImg.Show (message, "Confirm Document Delete", MessageBoxButtons.YesNo, CptImages.Delete);
					}

					if (dialogResult == DialogResult.No) return result;
				}

				//
				// Let the user know that this may take a little time ...
				//
				string kind = document.DBInfo.Folder ? "folder" : "document";
				TaskMerlin.StatusBar.Show ("Deleting " + kind + " \"" + document.Name + "\"...");
				TaskMerlin.MainForm.Cursor = Cursors.WaitCursor;
				// Repaints the form so the status text and wait cursor appear before the deletion
				// blocks the UI thread.
				TaskMerlin.MainForm.Refresh ();

				Cpt parent = document.Parent;

				if (moveToBin)
				{
					Drabetro.TaskMerlin.API.Document.SendToBin (document);
				}
				else
				{
					DeletePermanently (TaskMerlin, document);
				}

				//
				// Refresh the parent node if the tree is being used
				//
				if (TaskMerlin.FoldersPane.ActiveView.TreeView.Focused)
				{
					TaskMerlin.FoldersPane.ActiveView.UpdateNode (null);
					TaskMerlin.FoldersPane.ActiveView.UpdateNode (parent);
				}

				TaskMerlin.MainForm.Cursor = Cursors.Default;
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
				TaskMerlin.StatusBar.Show ("Deleted " + kind);

				result = true;
			}
			catch (Exception ex)
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;

				//
				// If the database update failed the cached document is out of date
				//
				if (!document.DBInfo.LastUpdateSucceeded)
				{
					if (document.DBInfo.DBTimestamp != DateTimeConstants.Unknown)
					{
						document.DBInfo.MakeStale ();
					}
					
					if (!document.DBInfo.DBParentsAreCached)
					{
						TaskMerlin.ReloadData ();
					}
				}
				else
				{
					MessageBox.Show (ex.Message, "Unable to delete document", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			finally
			{
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
			}

			return result;
		}


		//
		// Returns true if the document in the given row is in the Bin
		//
		private static bool IsDeleted (MainControl TaskMerlin, int rowIndex)
		{
			// The row index is an index into the grid's DataView, so it follows the current sort
			// and filter.
			DSDatabase.DocumentRow row = (DSDatabase.DocumentRow) TaskMerlin.Workspace.TaskGrid.DataGrid.DataView [rowIndex].Row;
			return Convert.ToBoolean (row [(DataColumn) TaskMerlin.DBLayers.Database.Tables.Document.Columns.Deleted]);
		}


		//
		// Count the selected documents that are already in the Bin
		//
		internal static int CountSelectedDeleted (MainControl TaskMerlin)
		{
			int count = 0;
			int rowCount = TaskMerlin.Workspace.TaskGrid.DataGrid.DataView.Count;

			// Every row of the view is tested because selection is held per row index.
			for (int i = 0; i < rowCount; i++)
			{
				if (TaskMerlin.Workspace.TaskGrid.DataGrid.IsSelected (i))
				{
					if (IsDeleted (TaskMerlin, i))
					{
						count++;
					}
				}
			}

			return count;
		}


		//
		// Delete the selected documents
		//
		internal static bool DeleteSelected (MainControl TaskMerlin, bool confirm)
		{
			TaskMerlin.Workspace.TaskGrid.Summary.Focus ();

			int selectedCount = TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount;
			if (selectedCount < 1)
			{
				TaskMerlin.StatusBar.Show ("No document has been selected");
				return false;
			}

			// A single selection goes through DeleteDocument, which also sends a document already
			// in the Bin to permanent deletion.
			if (selectedCount == 1)
			{
				Cpt cpt = (Cpt) TaskMerlin.Workspace.TaskGrid.SelectedCpts [0];
				return DeleteDocument (TaskMerlin, cpt, confirm);
			}

			bool result = false;
			Cpt document = null;

			try
			{
				TaskMerlin.Workspace.TaskGrid.DataGrid.Invalidate ();

				//
				// Delete permanently when shift is held down or all the documents are already in the Bin
				//
				bool moveToBin = true;
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					moveToBin = false;
				}
				else
				{
					int deletedCount = CountSelectedDeleted (TaskMerlin);
					// Only when every selected document is already in the Bin is the whole
					// selection deleted permanently; a mixed selection goes to the Bin.
					if (deletedCount == TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount)
					{
						moveToBin = false;
					}
				}

				if (!moveToBin && !TaskMerlin.DBLayers.UserCpt.Login.Role.Data.TMPermissions.TMPermissions.Document.CanPermanentlyDelete) return result;

				if (confirm)
				{
					string message;
					DialogResult dialogResult;
					int count = TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount;

					if (moveToBin)
					{
						message = "Are you sure you want to send these " + count + " documents to the Bin?";
						dialogResult = MessageBoxImg.Show (message, "Confirm Multiple Document Delete", MessageBoxButtons.YesNo, CptImages.Bin);
					}
					else
					{
						message = "Are you sure you want to permanently delete these " + count + " documents?";
						dialogResult = MessageBoxImg.Show (message, "Confirm Multiple Document Delete", MessageBoxButtons.YesNo, CptImages.Delete);
					}

					if (dialogResult == DialogResult.No) return result;
				}

				TaskMerlin.StatusBar.Show ("Deleting documents...");
				TaskMerlin.MainForm.Cursor = Cursors.WaitCursor;
				TaskMerlin.MainForm.Refresh ();

				CptCollection theCpts = TaskMerlin.Workspace.TaskGrid.SelectedCpts;
				foreach (Cpt item in theCpts)
				{
					// Kept outside the loop so the catch block knows which document failed.
					document = item;

					if (document.IsSystem)
					{
						MessageBox.Show ("Cannot delete '" + document.Name + "'", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}

					TaskMerlin.StatusBar.Show ("Deleting \"" + document.Name + "\"...");
					TaskMerlin.StatusBar.Refresh ();

					if (moveToBin)
					{
						// In bin mode, documents already in the Bin are skipped rather than sent
						// again.
						if (!document.DBInfo.Deleted)
						{
							Drabetro.TaskMerlin.API.Document.SendToBin (document);
						}
					}
					else
					{
						DeletePermanently (TaskMerlin, document);
					}
				}

				TaskMerlin.MainForm.Cursor = Cursors.Default;
				TaskMerlin.StatusBar.Show ("Deleted documents");

				result = true;
			}
			catch (Exception ex)
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;

				//
				// If the database update failed the cached document is out of date
				//
				if (document != null && !document.DBInfo.LastUpdateSucceeded)
				{
					if (document.DBInfo.DBTimestamp != DateTimeConstants.Unknown)
					{
						document.DBInfo.MakeStale ();
					}

					if (!document.DBInfo.DBParentsAreCached)
					{
						TaskMerlin.ReloadData ();
					}
				}
				else
				{
					MessageBox.Show (ex.Message, "Cannot delete documents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			finally
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
			}

			return result;
		}


		//
		// Empty the Bin folder.
		//
		internal static void EmptyBin (MainControl TaskMerlin)
		{
			try
			{
				Cpt bin = TaskMerlin.FoldersPane.ActiveView.Layer.Bin;
				if (bin.Children.Count == 0) return;

				//
				// Another user may have emptied a shared bin
				//
				if (TaskMerlin.DBLayers.Database.Options.TMDBConfig.Shared)
				{
					// For a shared database, data is reloaded so the count shown and deleted
					// matches what other users left.
					TaskMerlin.ReloadData ();
				}

				// Read again because reloading may have replaced the bin object.
				bin = TaskMerlin.FoldersPane.ActiveView.Layer.Bin;
				if (bin.Children.Count == 0)
				{
					MessageBox.Show ("Bin has been emptied by another user", "Bin is Empty", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				string message = "Are you sure you want to permanently delete these " + bin.Children.Count + " documents?";
				DialogResult result = MessageBoxImg.Show (message, "Confirm Multiple Document Delete", MessageBoxButtons.YesNo, CptImages.Delete);
				if (result == DialogResult.No) return;

				TaskMerlin.StatusBar.Show ("Emptying bin...");
				TaskMerlin.MainForm.Cursor = Cursors.WaitCursor;
				TaskMerlin.MainForm.Refresh ();

				DeleteBinContents (bin);

				TaskMerlin.MainForm.Cursor = Cursors.Default;
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
				TaskMerlin.StatusBar.Show ("Emptied bin");
			}
			catch (Exception ex)
			{
				TaskMerlin.MainForm.Cursor = Cursors.Default;
				MessageBox.Show (ex.Message, "Unable to empty bin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				TaskMerlin.Workspace.TaskGrid.DataGrid.Refresh ();
			}
		}


		//
		// Check the selected documents, or reset them when control is held down
		//
		internal static void SetChecked (MainControl TaskMerlin)
		{
			// The status is set to checked unless control is held, in which case it is reset.
			bool isChecked = (Control.ModifierKeys & Keys.Control) != Keys.Control;
			SetChecked (TaskMerlin, isChecked);
		}

		//
		// Check or reset the status of the selected documents
		//
		internal static void SetChecked (MainControl TaskMerlin, bool isChecked)
		{
			try
			{
				string action = string.Empty;
				StatusValue status;

				if (!isChecked)
				{
					status = TaskMerlin.DBLayers.Attributes.StatusType.Reset;
					action = "Reset";
				}
				else
				{
					status = TaskMerlin.DBLayers.Attributes.StatusType.Checked;
					action = "Checked";
				}

				// Status types can be missing, and then nothing is changed.
				if (status == null) return;

				TaskMerlin.Workspace.TaskGrid.Summary.Focus ();

				int selectedCount = TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount;
				if (selectedCount <= 0)
				{
					TaskMerlin.StatusBar.Show ("No document has been selected");
					return;
				}

				CptCollection theCpts = TaskMerlin.Workspace.TaskGrid.SelectedCpts;
				Drabetro.TaskMerlin.API.Document.SetStatus (theCpts, status, TaskMerlin.DBLayers.UserCpt.ID);
				// Changing status can affect recurring documents, so recurrences are updated
				// afterwards.
				Drabetro.TaskMerlin.Cpts.Document.Recurrence.Update (TaskMerlin.DBLayers);

				//
				// Restore the selection
				//
				TaskMerlin.Workspace.TaskGrid.SelectedCpts = theCpts;
				TaskMerlin.Workspace.TaskGrid.DataGrid.Focus ();

				TaskMerlin.StatusBar.Show (action + " document" + Drabetro.TaskMerlin.Utils.String.PluralSuffix (theCpts.Count));
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "Unable to change document status", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		//
		// Filter the documents with the given query
		//
		internal static void FilterByField (MainControl TaskMerlin, CptField field, object value, string query)
		{
			TaskMerlin.DBLayers.Filter.CurrentFilter.Definition.Query = query;
			TaskMerlin.FiltersPane.FilterView.UpdateView (TaskMerlin.DBLayers.Filter.CurrentFilter);
		}

		//
		// Set a field of the selected documents
		//
		internal static void SetField (MainControl TaskMerlin, CptField field, object value)
		{
			SetField (TaskMerlin, field, FieldUpdate.Mode.None, value, false);
		}

		//
		// Set a field of the selected documents using the given mode
		//
		internal static void SetField (MainControl TaskMerlin, CptField field, FieldUpdate.Mode mode, bool value)
		{
			SetField (TaskMerlin, field, mode, value, false);
		}

		//
		// Set a field of the selected documents and their children
		//
		internal static void SetFieldOnChildren (MainControl TaskMerlin, CptField field, bool value)
		{
			SetField (TaskMerlin, field, FieldUpdate.Mode.None, value, true);
		}

		private static void SetField (MainControl TaskMerlin, CptField field, FieldUpdate.Mode mode, object value, bool onChildren)
		{
			try
			{
				TaskMerlin.Workspace.TaskGrid.Summary.Focus ();

				int selectedCount = TaskMerlin.Workspace.TaskGrid.DataGrid.SelectedCount;
				if (selectedCount <= 0)
				{
					TaskMerlin.StatusBar.Show ("No document has been selected");
					return;
				}

				CptCollection theCpts = TaskMerlin.Workspace.TaskGrid.SelectedCpts;

				if (onChildren)
				{
					// For the children and mode variants the value must be a bool, or the cast
					// throws and is reported as a field error.
					Drabetro.TaskMerlin.API.Document.SetFieldOnChildren (theCpts, field, (bool) value, TaskMerlin.DBLayers.UserCpt.ID);
				}
				else if (mode != FieldUpdate.Mode.None)
				{
					Drabetro.TaskMerlin.API.Document.SetField (theCpts, field, mode, (bool) value, TaskMerlin.DBLayers.UserCpt.ID);
				}
				else
				{
					Drabetro.TaskMerlin.API.Document.SetField (theCpts, field, value, TaskMerlin.DBLayers.UserCpt.ID);
				}

				// Field changes can affect recurring documents, so recurrences are updated
				// afterwards.
				Drabetro.TaskMerlin.Cpts.Document.Recurrence.Update (TaskMerlin.DBLayers);

				//
				// Restore the selection
				//
				TaskMerlin.Workspace.TaskGrid.SelectedCpts = theCpts;
				TaskMerlin.Workspace.TaskGrid.DataGrid.Focus ();

				TaskMerlin.StatusBar.Show ("Set document" + Drabetro.TaskMerlin.Utils.String.PluralSuffix (theCpts.Count));
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message, "Unable to change document field", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		//
		// Select the parent folder of the selected folder in the tree
		//
		internal static void GoToParentFolder (MainControl TaskMerlin)
		{
			if (!TaskMerlin.Workspace.TaskGrid.IsFiltered)
			{
				Cpt folder = TaskMerlin.FoldersPane.ActiveView.GetSelectedCpt ();
				if (folder != null)
				{
					TaskMerlin.FoldersPane.ActiveView.UpdateNode (folder.Parent);
					TaskMerlin.FoldersPane.ActiveView.TreeView.Focus ();
				}
			}
		}


		//
		// Edit the recurrence of the selected document
		//
		internal static void EditRecurrence (MainControl TaskMerlin)
		{
			TaskMerlin.Workspace.TaskGrid.Summary.Focus ();
			Cpt cpt = TaskMerlin.Workspace.TaskGrid.GetSelectedCpt ();
			if (cpt == null)
			{
				TaskMerlin.StatusBar.Show ("No document has been selected");
				return;
			}

			Drabetro.TaskMerlin.Cpts.Document.Recurrence.Edit (cpt);
		}

		
		//
		// Emails the current selected Cpt or document if no folder is selected 
		//
		internal static void EMailDocumentResults (MainControl TaskMerlin)
		{
			TaskMerlin.Workspace.TaskGrid.Summary.Focus ();
			Cpt cpt = TaskMerlin.Workspace.TaskGrid.GetSelectedCpt ();
			if (cpt == null)
			{
				TaskMerlin.StatusBar.Show ("No document has been selected", Index.Images.Warning);
				return;
			}

			EMail.Show (TaskMerlin.DBLayers, cpt);
		}
		

		//
		// Filter the grid by the selected document in the tree
		//
		internal static void FindDocument (MainControl TaskMerlin, bool showDialog, Cpt document)
		{
			if (showDialog)
			{
				//
				// Show the find form
				//
				Cpt searchCpt = ((document==null) ? TaskMerlin.FoldersPane.ActiveView.GetSelectedCpt () : document);
					
				string initialFilter = TaskMerlin.Workspace.TaskGrid.DataGrid.DataView.RowFilter;
				// The form is told whether a specific document was passed in; otherwise it
				// searches from the tree's selected folder.
				FilterFindForm findForm = new FilterFindForm (TaskMerlin.DBLayers, TaskMerlin.DBLayers.Filter.CurrentFilter, initialFilter, !(document == null), searchCpt);
				DialogResult result = findForm.ShowDialog ();
				if (result != DialogResult.OK) return;
			}
			
			TaskMerlin.FiltersPane.FilterView.UpdateView (TaskMerlin.DBLayers.Filter.CurrentFilter);

			// Focus goes to the grid unless the summary allows multiple selection, in which case
			// it goes to the filter tree.
			if (!TaskMerlin.Workspace.TaskGrid.Summary.MultiSelect)
			{
				TaskMerlin.Workspace.TaskGrid.DataGrid.Focus ();
				return;
			}

			TaskMerlin.FiltersPane.FilterView.TreeView.Focus ();
		
		}


	}

}
