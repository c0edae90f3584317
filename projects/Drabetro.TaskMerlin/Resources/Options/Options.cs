using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.Options
{
	/// <summary>
	/// Images of the options pages (blank placeholders, see Placeholder).
	/// </summary>
	internal class Options
	{
		internal static Bitmap BK { get { return Placeholder.Image(); } }
		internal static Bitmap Calendar { get { return Placeholder.Image(); } }
		internal static Bitmap Database { get { return Placeholder.Image(); } }
		internal static Bitmap Database2 { get { return Placeholder.Image(); } }
		internal static Bitmap DateTime { get { return Placeholder.Image(); } }
		internal static Bitmap Edit { get { return Placeholder.Image(); } }
		internal static Bitmap Filter { get { return Placeholder.Image(); } }
		internal static Bitmap Fj { get { return Placeholder.Image(); } }
		internal static Bitmap Form { get { return Placeholder.Image(); } }
		internal static Bitmap Fp { get { return Placeholder.Image(); } }
		internal static Bitmap JR { get { return Placeholder.Image(); } }
		internal static Bitmap Outlook { get { return Placeholder.Image(); } }
		internal static Bitmap Recur { get { return Placeholder.Image(); } }
		internal static Bitmap Reminder { get { return Placeholder.Image(); } }
		internal static Bitmap bsv { get { return Placeholder.Image(); } }
		internal static Bitmap bsw { get { return Placeholder.Image(); } }
		internal static Bitmap bsx { get { return Placeholder.Image(); } }
		internal static Bitmap bsy { get { return Placeholder.Image(); } }
		internal static Bitmap bsz { get { return Placeholder.Image(); } }
		internal static Bitmap bta { get { return Placeholder.Image(); } }
		internal static Bitmap btb { get { return Placeholder.Image(); } }
		internal static Bitmap btc { get { return Placeholder.Image(); } }
	}
}
