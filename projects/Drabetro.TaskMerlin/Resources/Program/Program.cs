using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.Program
{
	/// <summary>
	/// Program images (blank placeholders, see Placeholder).
	/// </summary>
	internal class Program
	{
		internal static Bitmap Bell { get { return Placeholder.Image(); } }
		internal static Bitmap BellInformation { get { return Placeholder.Image(); } }
	}
}
