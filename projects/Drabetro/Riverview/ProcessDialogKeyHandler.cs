using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// Lets the owner of a grid editing control handle a dialog key first; setting supress makes
	/// the return value the result.
	/// </summary>
	public delegate bool ProcessDialogKeyHandler(Keys keyData, ref bool supress);
}
