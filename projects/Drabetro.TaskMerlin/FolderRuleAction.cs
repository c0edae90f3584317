namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Values of RuleSettings.FolderAction: what happens when an item gets a folder type (the
	/// options page offers no action, set the folder attribute, or ask).
	/// </summary>
	internal static class FolderRuleAction
	{
		internal const int None = 0;
		internal const int Assume = 1;
		internal const int AskUser = 3;
	}
}
