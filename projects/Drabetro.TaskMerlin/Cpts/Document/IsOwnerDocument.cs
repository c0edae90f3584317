/*
 * Resolves owner IDs: a document flagged IsOwnerDocument is its own owner, otherwise its stored
 * OwnerDocumentID applies. OwnerDocumentID does this for a document's parent, and
 * UpdateChildrenComplaintId writes the result into each child and then recurses.
 */
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin.Cpts.Document
{
	internal class IsOwnerDocument
	{
		internal static int OwnerDocumentID(Complaint document)
		{
			int lResult;

			if (document.Parent.DR.IsOwnerDocument)
			{
				lResult = document.Parent.ID;
			}
			else
			{
				lResult = document.Parent.DR.OwnerDocumentID;
			}

			return lResult;
		}

		internal static void UpdateChildrenComplaintId(Complaint document)
		{
			int lID;
			if (document.DR.IsOwnerDocument)
			{
				lID = document.ID;
			}
			else
			{
				lID = document.DR.OwnerDocumentID;
			}

			foreach (Complaint childDoc in document.Children)
			{
				childDoc.DR.OwnerDocumentID = lID;
				// The recursion resolves the owner again at each level, so a child that is itself
				// an owner gives its own ID to its subtree; only row values are set, and Modify is
				// not called.
				UpdateChildrenComplaintId(childDoc);
			}
		}
	}
}
