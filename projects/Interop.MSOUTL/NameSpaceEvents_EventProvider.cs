/*
 * Connects the single OptionsPagesAdd COM event to delegates. The provider gets the connection
 * point on the first add and advises one sink helper per handler. When the only remaining sink is
 * removed, it releases the connection point and clears its state. Add and remove lock on the
 * provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Interop.MSOUTL
{
	/// <summary>
	/// Passed to Advise as the event target. Its OptionsPagesAdd method forwards both arguments to
	/// the stored delegate, and does nothing if no delegate is set.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class NameSpaceEvents_SinkHelper : NameSpaceEvents
	{
		public int m_dwCookie;
		public Interop.MSOUTL.NameSpaceEvents_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
		public void OptionsPagesAdd(Interop.MSOUTL.PropertyPages Pages, Interop.MSOUTL.MAPIFolder Folder)
		{
			if (m_OptionsPagesAddDelegate != null)
			{
				m_OptionsPagesAddDelegate(Pages, Folder);
				return;
			}
		}
		internal NameSpaceEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OptionsPagesAddDelegate = null;
		}
	}
	sealed internal partial class NameSpaceEvents_EventProvider : Interop.MSOUTL.NameSpaceEvents_Event, IDisposable
	{
		/// <summary>
		/// Runs under the lock while m_ConnectionPoint is null, and needs the container to still be
		/// reachable through the weak reference. It asks the container for the connection point
		/// matching the 16-byte interface id.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpguid = new Guid((byte[])new byte[] {140, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpguid, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OptionsPagesAdd(Interop.MSOUTL.NameSpaceEvents_OptionsPagesAddEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				NameSpaceEvents_SinkHelper tmpSink = new NameSpaceEvents_SinkHelper();
				int dwCookie = 0;
				// The cookie is stored on the sink only after Advise succeeds, so a failed Advise
				// leaves the list untouched.
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_OptionsPagesAddDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_OptionsPagesAdd(Interop.MSOUTL.NameSpaceEvents_OptionsPagesAddEventHandler handler)
		{
			int numEvents;
			NameSpaceEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// The count is taken before removal and the loop stops right after RemoveAt.
					// For example, with two handlers subscribed, numEvents is 2, so one sink stays
					// advised and the connection point is kept.
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (NameSpaceEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_OptionsPagesAddDelegate != null) && tmpSink.m_OptionsPagesAddDelegate.Equals(handler))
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
		public NameSpaceEvents_EventProvider(object pointContainer)
		{
			// The weak reference leaves the container free to be collected. The cast throws if the
			// object does not implement the container interface.
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)pointContainer, false);
		}
		/// <summary>
		/// Every sink is unadvised and the connection point released here, and then the finalizer
		/// is suppressed.
		/// </summary>
		public void Dispose()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
		private System.WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
	}
}
