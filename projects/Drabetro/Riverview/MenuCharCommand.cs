namespace Drabetro.Riverview
{
	/// <summary>
	/// What a key search in a menu found: nothing (Ignore), one item to run (Execute) or several
	/// items of that key, of which the first is selected (Select).
	/// </summary>
	public enum MenuCharCommand
	{
		Ignore,
		Close,
		Execute,
		Select
	}
}
