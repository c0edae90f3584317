namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// How much of the layers DBCptLayers.Rebind/UnBind reaches.
	/// </summary>
	public enum BindLevel
	{
		None,
		Data,
		User,
		Relations,
		Layer,
		MostLayers,
		ViewData,
		eGrid
	}
}
