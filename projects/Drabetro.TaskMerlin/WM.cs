namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Windows message numbers the controls compare Message.Msg with.
	/// </summary>
	internal static class WM
	{
		internal const int KEYDOWN = 0x0100;
	}
}
