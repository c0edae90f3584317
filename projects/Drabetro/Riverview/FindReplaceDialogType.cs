namespace Drabetro.Riverview
{
	/// <summary>
	/// Chosen through FindReplaceDialog.Type. Find hides the replace line and buttons.
	/// </summary>
	public enum FindReplaceDialogType
	{
		Find,
		Replace
	}
}
