using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.MainToolbar
{
	/// <summary>
	/// Main toolbar images. The image files are not part of the source, so each is a blank
	/// (transparent) 16x16 placeholder.
	/// </summary>
	internal class Ar
	{
		internal static Bitmap bsk { get { return new Bitmap(16, 16); } }
		internal static Bitmap ama { get { return new Bitmap(16, 16); } }
	}
}
