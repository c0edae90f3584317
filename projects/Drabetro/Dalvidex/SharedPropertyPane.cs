namespace Drabetro.Dalvidex
{
	/// <summary>
	/// A pane whose one instance serves several pane nodes; the tree tells it which node it shows
	/// before activating it.
	/// </summary>
	public class SharedPropertyPane : PropertyPane
	{
		public PaneNode PaneInstance { get; private set; }

		protected internal virtual void OnPaneInstanceChanged(PaneNode paneNode)
		{
			PaneInstance = paneNode;
		}
	}
}
