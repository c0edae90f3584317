using System;

namespace Drabetro.Dalvidex
{
	/// <summary>
	/// Tab was pressed past the first or last control of a pane; the handler sets Success when it
	/// moved the focus on to another pane.
	/// </summary>
	public class PaneTabOutEventArgs : EventArgs
	{
		public PaneTabOutEventArgs(bool forward)
		{
			Forward = forward;
		}

		public bool Forward { get; private set; }
		public bool Success { get; set; }
	}
}
