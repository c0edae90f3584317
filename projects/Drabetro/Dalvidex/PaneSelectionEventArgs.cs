using System.ComponentModel;

namespace Drabetro.Dalvidex
{
	/// <summary>The pane nodes of a pane switch; setting Cancel in a -ing event stops it.</summary>
	public class PaneSelectionEventArgs : CancelEventArgs
	{
		public PaneSelectionEventArgs(PaneNode currentPaneNode, PaneNode newPaneNode)
		{
			CurrentPaneNode = currentPaneNode;
			NewPaneNode = newPaneNode;
		}

		public PaneNode CurrentPaneNode { get; private set; }
		public PaneNode NewPaneNode { get; private set; }
	}
}
