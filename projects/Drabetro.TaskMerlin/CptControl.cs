using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Base of the controllers that tie a Windows Forms control to the Cpt layers (tree views,
	/// grids, calendars, menus, status strips, panes). It holds no control of its own; a derived
	/// class keeps its control and layer and lets them go in Dispose(bool).
	/// </summary>
	public abstract class CptControl : IDisposable
	{
		#region Dispose implementation

		private bool _disposed = false;

		~CptControl()
		{
			// False because other managed objects may already be finalized.
			Dispose(false);
		}


		public void Dispose()
		{
			if (_disposed)
				return;

			Dispose(true);
			// Cleanup has run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}


		protected virtual void Dispose(bool disposing)
		{
			// Derived overrides call this last, after dropping their own references.
			_disposed = true;
		}

		#endregion
	}
}
