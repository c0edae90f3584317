using System.Drawing;

namespace Drabetro.TaskMerlin.Resources
{
	/// <summary>
	/// The images and icons of the generated resource classes are not in the source; each one is a
	/// blank placeholder of the usual toolbar or icon size.
	/// </summary>
	internal static class Placeholder
	{
		internal static Bitmap Image()
		{
			return new Bitmap(16, 16);
		}

		internal static System.Drawing.Icon Icon()
		{
			return System.Drawing.Icon.FromHandle(new Bitmap(32, 32).GetHicon());
		}
	}
}
