using System;

namespace Drabetro.TaskMerlin
{
	public delegate void CptLayerEventHandler(object sender, CptLayerEventArgs e);

	/// <summary>
	/// Event data that carries the layer an event is about.
	/// </summary>
	public class CptLayerEventArgs : EventArgs
	{
		private CptLayer mLayer;

		public CptLayerEventArgs(CptLayer layer)
		{
			mLayer = layer;
		}
		public CptLayer Layer
		{
			get { return mLayer; }
		}
	}
}
