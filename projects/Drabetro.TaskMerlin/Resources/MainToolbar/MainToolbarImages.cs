using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.MainToolbar
{
	/// <summary>
	/// Main toolbar images (blank placeholders, see Placeholder).
	/// </summary>
	internal class MainToolbarImages
	{
		internal static Bitmap ama_AlertNormal { get { return Placeholder.Image(); } }
		internal static Bitmap ama_AlertBad { get { return Placeholder.Image(); } }
		internal static Bitmap bsk { get { return Placeholder.Image(); } }
	}
}
