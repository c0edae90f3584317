namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The texts the tip of the day form cycles through. The tip texts did not ship with the source,
	/// so the list is empty.
	/// </summary>
	internal class Tips
	{
		internal static readonly string[] Items = new string[0];
	}
}
