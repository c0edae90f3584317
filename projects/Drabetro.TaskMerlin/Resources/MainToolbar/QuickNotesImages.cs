using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.MainToolbar
{
	/// <summary>
	/// Quick notes images of the main toolbar (blank placeholders, see Placeholder).
	/// </summary>
	internal class QuickNotesImages
	{
		internal static Bitmap Note { get { return Placeholder.Image(); } }
		internal static Bitmap SavedNotes { get { return Placeholder.Image(); } }
	}
}
