namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The texts the tip of the day form cycles through. The original tip texts did not ship with
	/// the source; these describe keys and switches the program itself handles.
	/// </summary>
	internal class Tips
	{
		internal static readonly string[] Items = new string[]
		{
			"Press F2 to edit the selected item's summary in place.",
			"Press Alt+Enter to open the selected item in the item editor.",
			"Shift+Del deletes the selected items permanently instead of moving them to the Bin.",
			"Ctrl+D inserts a time stamp into the item's content.",
			"Ctrl+L inserts or edits a hyperlink in the item's content.",
			"Start TaskMerlin with /? to see its command-line switches.",
		};
	}
}
