/*
 * Selects which document a column refers to: none, itself, its parent, or its owner document.
 */
namespace Drabetro.TaskMerlin.Columns
{
	public enum DocumentColumnMode
	{
		None = 0,
		Self = 1,
		Parent = 2,
		OwnerDocument = 3
	}
}
