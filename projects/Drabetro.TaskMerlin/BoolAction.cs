/*
 * Choices for acting on a boolean: none, set, clear, or prompt.
 */
namespace Drabetro.TaskMerlin
{
	public enum BoolAction
	{
		None,
		Set,
		Clear,
		Prompt
	}
}
