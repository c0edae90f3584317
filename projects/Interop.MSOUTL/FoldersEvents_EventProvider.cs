/*
 * Exposes the FolderAdd, FolderChange and FolderRemove events as add/remove method pairs on top of
 * a COM connection point, which is found on a container the provider holds only weakly. The first
 * add calls Init to look up the connection point and create the sink list. Every add then advises
 * a new sink helper that carries just that one delegate, and stores its cookie. A remove unadvises
 * the first sink whose matching delegate equals the handler, and if that was the last sink it
 * releases the connection point so that a later add starts over. Add and remove both lock on the
 * provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;


namespace Interop.MSOUTL
{
	sealed internal partial class FoldersEvents_EventProvider : Drabetro.Interop.Outlook.FoldersEvents_Event, IDisposable
	{
		/// <summary>
		/// Looks up the connection point for the interface id built from the 16-byte array, and
		/// starts an empty sink list. Callers hold the lock and only call this while
		/// m_ConnectionPoint is null. The container's weak Target is cast and used directly, so the
		/// container must still be reachable at this point.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpguid = new Guid((byte[])new byte[] {118, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpguid, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_FolderAdd(Drabetro.Interop.Outlook.FoldersEvents_FolderAddEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				FoldersEvents_SinkHelper tmpSink = new FoldersEvents_SinkHelper();
				int dwCookie = 0;
				// Advise runs before the sink is stored. If it throws, the list is left unchanged,
				// and the finally block still releases the lock.
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				// Each handler gets its own sink and cookie. Adding the same handler twice
				// therefore advises two sinks, and each one needs its own remove.
				tmpSink.m_FolderAddDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_FolderAdd(Drabetro.Interop.Outlook.FoldersEvents_FolderAddEventHandler handler)
		{
			int numEvents;
			FoldersEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// Count is read before anything is removed, and the loop breaks right after
					// RemoveAt, so the shifted indexes are never read. With one sink, numEvents is
					// 1 and the connection point is released. With two sinks, numEvents is 2 and
					// the remaining sink keeps the connection point. A handler that matches
					// nothing changes nothing.
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (FoldersEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_FolderAddDelegate != null) && tmpSink.m_FolderAddDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							if (numEvents <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								// Nulling both fields returns the provider to its initial state,
								// so the next add of any of the three events calls Init again.
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void add_FolderChange(Drabetro.Interop.Outlook.FoldersEvents_FolderChangeEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				FoldersEvents_SinkHelper tmpSink = new FoldersEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_FolderChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_FolderChange(Drabetro.Interop.Outlook.FoldersEvents_FolderChangeEventHandler handler)
		{
			int numEvents;
			FoldersEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (FoldersEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_FolderChangeDelegate != null) && tmpSink.m_FolderChangeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							if (numEvents <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void add_FolderRemove(Drabetro.Interop.Outlook.FoldersEvents_FolderRemoveEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				FoldersEvents_SinkHelper tmpSink = new FoldersEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_FolderRemoveDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_FolderRemove(Drabetro.Interop.Outlook.FoldersEvents_FolderRemoveEventHandler handler)
		{
			int numEvents;
			FoldersEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (FoldersEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_FolderRemoveDelegate != null) && tmpSink.m_FolderRemoveDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							if (numEvents <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public FoldersEvents_EventProvider(object pointContainer)
		{
			// The weak reference means the provider does not keep the container alive. The cast
			// throws for an object that is not a connection-point container.
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)pointContainer, false);
		}
		public void Dispose()
		{
			// Passes the current state, where both fields are null if nothing is subscribed.
			// Finalization is then suppressed, so the finalizer does not make the same call a
			// second time.
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}

		~FoldersEvents_EventProvider()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
		}
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
	}
}
