/*
 * Reorders the documents under a destination while showing a wait cursor. Rows matching the
 * destination's RowFilter are read in the given sort order, and each is moved into the destination
 * at position 0, 1, 2 and so on. The cursor is restored in finally even if a move throws.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin.Cpts.Document
{
	internal class Move
	{
		internal static void MoveSelection(Complaint destination, string sorting, Form form)
		{
			if (destination == null) return;
			try
			{
				form.Cursor = Cursors.WaitCursor;

				DataView dv = new DataView();
				dv.Table = destination.Layer.DR.Table;
				dv.RowFilter = destination.RowFilter;
				dv.Sort = sorting;

				// The documents are collected and the view is disposed before anything moves, so
				// the order is fixed first.
				ArrayList selectedDocuments = new ArrayList();
				foreach (DataRowView d in dv)
				{
					selectedDocuments.Add(destination.Layer.DR.Cpt((DSDatabase.DocumentRow)d.Row));
				}
				dv.Dispose();

				int i = 0;
				foreach (Complaint doc in selectedDocuments)
				{
					API.Document.Move(doc, destination, i);
					i += 1;
				}
			}
			finally
			{
				form.Cursor = Cursors.Default;
			}
		}
	}
}
