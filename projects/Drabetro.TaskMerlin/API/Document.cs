/*
 * Static helpers check their arguments and hand each document operation to the document's Layer:
 * creating under a parent, editing, copying, moving, sending to the bin and deleting permanently.
 * Field updates write into the document's DR row inside BeginEdit, record the user and local time,
 * then call Modify, with one more call if changes are still pending. Every status, flag and owner
 * update, for one document or a collection, ends in the single-document UpdateField.
 */
using System;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin.API
{
	internal class Document
	{
		#region Create

		internal static Complaint Create(Complaint parent, string summary)
		{
			if (parent == null) throw new Exception("Create: No parent document has been specified");

			// The parent is checked first because the default type, DocumentType.Main, is read
			// through the parent's layer.
			return Create(parent, parent.Layer.DBLayers.Attributes.DocumentType.Main, summary);
		}

		internal static Complaint Create(Complaint parent, CptAttribute documentType, string summary)
		{
			if (parent == null) throw new Exception("Create: No parent document has been specified");
			if (documentType == null) throw new Exception("Create: No document type has been specified");
			if (summary == null) throw new Exception("Create: No summary has been specified");
			// Null and empty summaries are rejected separately; a summary of only spaces still
			// passes.
			if (summary == string.Empty) throw new Exception("Create: Summary cannot be empty");

			return parent.Layer.Create(parent, documentType, summary);
		}

		#endregion

		#region Modify

		internal static Complaint Modify(Complaint source)
		{
			if (source == null) throw new Exception("Modify: No source document has been specified");

			// The result of Edit is cast back to Complaint.
			return (Complaint)source.Layer.Edit(source);
		}

		#endregion

		#region Copy

		internal static Complaint Copy(Complaint source, Complaint destination)
		{
			return source.Layer.Copy(source, destination);
		}

		#endregion

		#region Move

		internal static void Move(Complaint source, Complaint destination)
		{
			// Delegates with position -1, the same position DeleteToBin passes.
			Move(source, destination, -1);
		}

		internal static void Move(Complaint source, Complaint destination, int position)
		{
			if (source == null) throw new Exception("Move: No source document has been specified");
			if (destination == null) throw new Exception("Move: No destination folder has been specified");

			source.Layer.Move(source, destination, position);
		}

		internal static void DeleteToBin(Complaint document)
		{
			if (document == null) throw new Exception("Delete to Bin: No document has been specified");

			// Sending to the bin is only a Move into the layer's Bin document, so it goes through
			// the same checks and Layer.Move path, and nothing is deleted here.
			Move(document, document.Layer.Bin, -1);
		}

		#endregion

		#region Delete Permanently

		internal static void DeletePermanently(Complaint document)
		{
			if (document == null) throw new Exception("Delete Permanently: No document has been specified");

			document.Layer.Delete(document);
		}

		internal static void DeleteChildrenPermanently(Complaint document)
		{
			if (document == null) throw new Exception("Delete Children Permanently: No document has been specified");

			// Only the Children collection is passed to DeleteFromDB, so the document itself is
			// kept.
			document.Layer.DeleteFromDB(document.Children);
		}

		#endregion

		internal static void UpdateField(Complaint document, CptReference cpt, object data, int userID)
		{
			// A field whose definition is not writable is skipped without an error, and the row is
			// never opened for editing.
			if (!cpt.Definition.IsWritable) return;
			document.DR.BeginEdit();
			document.DR.Fields[cpt.Field.InternalName] = data;
			document.DR.ModifiedByID = userID;
			document.DR.DateModified = DateTime.Now;
			// If the document still reports pending changes after the first Modify, Modify runs
			// exactly once more, never in a loop.
			Modify(document);
			if (document.HasPendingChanges())
			{
				Modify(document);
			}
		}

		internal static void UpdateStatus(Complaint document, CptAttribute newStatus, int userID)
		{
			// The status is stored as the attribute's ID in the StatusID field.
			UpdateField(document, document.FieldCpts.StatusID.FieldCpt, newStatus.ID, userID);
		}

		internal static void UpdateStatus(CptCollection documents, CptAttribute newStatus, int userID)
		{
			foreach (Complaint d in documents)
			{
				UpdateStatus(d, newStatus, userID);
			}
		}

		internal static void UpdateField(CptCollection documents, CptReference cpt, object data, int userID)
		{
			foreach (Complaint d in documents)
			{
				UpdateField(d, cpt, data, userID);
			}
		}

		internal static void UpdateFlagState(Complaint document, CptReference fields, MetaData.flagStates currentFlags, bool state, int userID)
		{
			// The flag column name comes from fields.Layer, but the new value is written through
			// the document's own Flags field.
			string flag = fields.Layer.Field.Flags.InternalName;
			int existingData;

			if (state == true)
			{
				// When setting, the given bits are ORed in; when clearing, they are masked out.
				// For example, stored 5 (0101) with flags 2 set gives 7 (0111), and stored 5 with
				// flags 4 cleared gives 1 (0001).
				existingData = Convert.ToInt32(document.DR.Fields[flag]) | (int)currentFlags;
			}
			else
			{
				existingData = Convert.ToInt32(document.DR.Fields[flag]) & ~(int)currentFlags;
			}

			UpdateField(document, document.FieldCpts.Flags.FieldCpt, existingData, userID);
		}

		internal static void UpdateFlagState(CptCollection documents, CptReference fields, MetaData.flagStates currentFlags, bool state, int userID)
		{
			foreach (Complaint d in documents)
			{
				UpdateFlagState(d, fields, currentFlags, state, userID);
			}
		}

		internal static void UpdateIsOwnerState(CptCollection documents, CptReference fields, bool state, int userID)
		{
			foreach (Complaint d in documents)
			{
				// When clearing (state false), owner documents are skipped and keep their value;
				// setting to true reaches every document.
				if (state == false && d.IsOwnerDocument) continue;

				UpdateField(d, fields, state, userID);
			}
		}
	}
}
