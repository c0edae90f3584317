namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Item IDs with a fixed meaning: an item linked to the root item is linked to none.
	/// </summary>
	public enum DBItemInvariants
	{
		LinkedToNone = 1
	}
}
