namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Class of an attribute; each class hangs from its own root row (DBAttributeTable.FindClassRow).
	/// </summary>
	public enum DBAttributeClass
	{
		None,
		ItemType,
		StatusType,
		Priority,
		Impact,
		Context,
		Folder,
		Issue,
		Resolution,
		Item = ItemType,
		Type = ItemType,
		Status = StatusType,
		Severity = Impact
	}
}
