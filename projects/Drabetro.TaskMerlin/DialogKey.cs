using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Hands a dialog key to a grid editor's key handler, as DGCheckBox does.
	/// </summary>
	internal static class DialogKey
	{
		/// <summary>
		/// The handler's result when it claimed the key; null when there is no handler or it let
		/// the key pass, so the control's own handling runs.
		/// </summary>
		internal static bool? Process(PreProcessKeyHandler handler, Keys keyData)
		{
			if (handler == null) return null;
			bool handled = false;
			bool result = handler(keyData, ref handled);
			return handled ? result : (bool?)null;
		}
	}
}
