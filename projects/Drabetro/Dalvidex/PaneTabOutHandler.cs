namespace Drabetro.Dalvidex
{
	/// <summary>Raised by a PropertyPane with its PaneNode as sender.</summary>
	public delegate void PaneTabOutHandler(object sender, PaneTabOutEventArgs e);
}
