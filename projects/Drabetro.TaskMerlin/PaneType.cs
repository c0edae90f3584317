/*
 * Kinds of pane: none, folder, filter, or the task grid.
 */
namespace Drabetro.TaskMerlin
{
	public enum PaneType
	{
		None,
		Folder,
		Filter,
		TaskGrid
	}
}
