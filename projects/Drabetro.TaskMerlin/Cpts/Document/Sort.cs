/*
 * Shows the sorting dialog for the view's user, calls view.fs only on OK, and repaints the grid
 * whatever the result.
 */
using System.Windows.Forms;

using Drabetro.TaskMerlin.Utils;

using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin.Cpts.Document
{
	internal class Sort
	{
		internal static void ShowManageSortingDialog(LJ view)
		{
			ManageSortingForm form = new ManageSortingForm(view.Layer.DBLayers.UserCpt);
			DialogResult result = form.ShowDialog();
			if (result == DialogResult.OK)
			{
				view.fs();
			}
			view.DataGrid.Invalidate();
		}
	}
}
