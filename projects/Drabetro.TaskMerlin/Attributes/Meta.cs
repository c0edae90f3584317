namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// IDs of the root attribute rows each attribute class hangs from (see DBAttributeTable.FindClassRow).
	/// </summary>
	public enum Meta
	{
		ParentBase = 100,
		StatusTypeParent = 200,
		PriorityParent = 300,
		ImpactParent = 400,
		ContextParent = 500
	}
}
