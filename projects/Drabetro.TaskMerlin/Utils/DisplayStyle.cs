/*
 * How an item is shown: default, by ID, by name, or both.
 */
namespace Drabetro.TaskMerlin.Utils
{
	public enum DisplayStyle
	{
		Default,
		ID,
		Name,
		IDAndName
	}
}
