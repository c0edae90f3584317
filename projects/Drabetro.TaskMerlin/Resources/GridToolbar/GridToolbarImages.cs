using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.GridToolbar
{
	/// <summary>
	/// Item grid toolbar images (blank placeholders, see Placeholder).
	/// </summary>
	internal class GridToolbarImages
	{
		internal static Bitmap SnoozeCustomize { get { return Placeholder.Image(); } }
		internal static Bitmap DismissReminder { get { return Placeholder.Image(); } }
	}
}
