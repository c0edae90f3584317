/*
 * Exposes each options-page image as a static property that returns Placeholder.Image(), a blank
 * 16 by 16 bitmap. No image is stored or loaded, so the class holds no state and its properties
 * can be read in any order.
 */
using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.Options
{
	/// <summary>
	/// Images of the options pages (blank placeholders, see Placeholder).
	/// </summary>
	internal class Options
	{
		/// <summary>
		/// Every read builds a new Bitmap instead of returning a cached one, so two reads of the
		/// same property give two distinct objects. Each caller owns, and should dispose, the one
		/// it got. The same holds for every property below.
		/// </summary>
		internal static Bitmap TaskMerlinUser { get { return Placeholder.Image(); } }
		internal static Bitmap Calendar { get { return Placeholder.Image(); } }
		internal static Bitmap Database { get { return Placeholder.Image(); } }
		internal static Bitmap Database2 { get { return Placeholder.Image(); } }
		internal static Bitmap DateTime { get { return Placeholder.Image(); } }
		internal static Bitmap Edit { get { return Placeholder.Image(); } }
		internal static Bitmap Filter { get { return Placeholder.Image(); } }
		internal static Bitmap EMail { get { return Placeholder.Image(); } }
		internal static Bitmap Form { get { return Placeholder.Image(); } }
		internal static Bitmap ItemGrid { get { return Placeholder.Image(); } }
		internal static Bitmap Visual { get { return Placeholder.Image(); } }
		internal static Bitmap Outlook { get { return Placeholder.Image(); } }
		internal static Bitmap Recur { get { return Placeholder.Image(); } }
		internal static Bitmap Reminder { get { return Placeholder.Image(); } }
		internal static Bitmap WindowsUser { get { return Placeholder.Image(); } }
		internal static Bitmap Login { get { return Placeholder.Image(); } }
		internal static Bitmap Rules { get { return Placeholder.Image(); } }
		internal static Bitmap Fields { get { return Placeholder.Image(); } }
		internal static Bitmap QuickNotes { get { return Placeholder.Image(); } }
		internal static Bitmap Miscellaneous { get { return Placeholder.Image(); } }
		internal static Bitmap FontsAndColors { get { return Placeholder.Image(); } }
		internal static Bitmap FolderView { get { return Placeholder.Image(); } }
	}
}
