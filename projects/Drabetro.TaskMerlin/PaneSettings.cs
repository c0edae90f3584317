/*
 * A serializable pane state: visible by default, with its size.
 */
using System;
using System.Drawing;

namespace Drabetro.TaskMerlin
{
	[Serializable()]
	public class PaneSettings
	{
		public bool Visible = true;
		public Size Size;
	}
}
