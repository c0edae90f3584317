/*
 * Maps the GroupAdd, BeforeGroupAdd and BeforeGroupRemove COM events to delegates. The sink helper
 * implements the event interface and forwards each call to the delegate that is set. Two of the
 * events pass a Cancel flag by reference, so a handler's answer goes back to the caller. The event
 * provider gets the connection point lazily, advises one sink per added handler, and tracks the
 * sinks with their cookies in a list. It unadvises and drops a sink when its handler is removed,
 * and releases the connection point once the list would be empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Interop.MSOUTL
{
	/// <summary>
	/// Each provider-made sink has exactly one delegate field set. The event source calls all three
	/// methods on every advised sink, and the methods whose field is null return without doing
	/// anything.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class OutlookBarGroupsEvents_SinkHelper : OutlookBarGroupsEvents
	{
		public int m_dwCookie;
		public Interop.MSOUTL.OutlookBarGroupsEvents_GroupAddEventHandler m_GroupAddDelegate;
		public Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupAddEventHandler m_BeforeGroupAddDelegate;
		public Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler m_BeforeGroupRemoveDelegate;
		public void GroupAdd(Interop.MSOUTL.OutlookBarGroup Group)
		{
			if (m_GroupAddDelegate != null)
			{
				m_GroupAddDelegate(Group);
				return;
			}
		}
		/// <summary>
		/// Cancel is passed by reference, so a value the handler assigns goes back to the caller of
		/// this method. With no handler set, Cancel is left exactly as it came in.
		/// </summary>
		public void BeforeGroupAdd(ref bool Cancel)
		{
			if (m_BeforeGroupAddDelegate != null)
			{
				m_BeforeGroupAddDelegate(ref Cancel);
				return;
			}
		}
		/// <summary>
		/// The group and the Cancel flag are forwarded together. As with BeforeGroupAdd, the
		/// handler's assignment to Cancel is what gets returned.
		/// </summary>
		public void BeforeGroupRemove(Interop.MSOUTL.OutlookBarGroup Group, ref bool Cancel)
		{
			if (m_BeforeGroupRemoveDelegate != null)
			{
				m_BeforeGroupRemoveDelegate(Group, ref Cancel);
				return;
			}
		}
		internal OutlookBarGroupsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_GroupAddDelegate = null;
			m_BeforeGroupAddDelegate = null;
			m_BeforeGroupRemoveDelegate = null;
		}
	}
	sealed internal partial class OutlookBarGroupsEvents_EventProvider : Interop.MSOUTL.OutlookBarGroupsEvents_Event, IDisposable
	{
		/// <summary>
		/// Builds the interface id from the 16-byte array, asks the weakly held container for the
		/// matching connection point, and starts an empty sink list. It is called only under the
		/// lock while m_ConnectionPoint is null, and the container must not have been collected.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpguid = new Guid((byte[])new byte[] {123, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpguid, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_GroupAdd(Interop.MSOUTL.OutlookBarGroupsEvents_GroupAddEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				OutlookBarGroupsEvents_SinkHelper tmpSink = new OutlookBarGroupsEvents_SinkHelper();
				int dwCookie = 0;
				// Advise comes before the list update, so a failed Advise does not leave a sink
				// without a cookie in the list.
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				// A new sink per handler means the same handler added twice is advised twice and
				// has to be removed twice.
				tmpSink.m_GroupAddDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_GroupAdd(Interop.MSOUTL.OutlookBarGroupsEvents_GroupAddEventHandler handler)
		{
			int numEvents;
			OutlookBarGroupsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// Count is captured before RemoveAt, and the loop exits straight after it, so
					// indexes are never read after they shift. A handler that was never added
					// matches nothing, and the state stays as it was.
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_GroupAddDelegate != null) && tmpSink.m_GroupAddDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							// numEvents of 1 means the removed sink was the only one. For example,
							// with GroupAdd and BeforeGroupRemove handlers subscribed, numEvents
							// is 2, so the connection point stays.
							if (numEvents <= 1)
							{
								// Both fields become null afterwards, so the next add of any of
								// the three events goes through Init again.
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
		public void add_BeforeGroupAdd(Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				OutlookBarGroupsEvents_SinkHelper tmpSink = new OutlookBarGroupsEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_BeforeGroupAddDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_BeforeGroupAdd(Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
		{
			int numEvents;
			OutlookBarGroupsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_BeforeGroupAddDelegate != null) && tmpSink.m_BeforeGroupAddDelegate.Equals(handler))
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
		public void add_BeforeGroupRemove(Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				OutlookBarGroupsEvents_SinkHelper tmpSink = new OutlookBarGroupsEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_BeforeGroupRemoveDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_BeforeGroupRemove(Interop.MSOUTL.OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
		{
			int numEvents;
			OutlookBarGroupsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (OutlookBarGroupsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_BeforeGroupRemoveDelegate != null) && tmpSink.m_BeforeGroupRemoveDelegate.Equals(handler))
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
		public OutlookBarGroupsEvents_EventProvider(object pointContainer)
		{
			// Holding the container weakly lets it be collected while the provider lives. The cast
			// throws for an object that is not a connection-point container.
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)pointContainer, false);
		}
		/// <summary>
		/// Every sink is unadvised and the connection point released, and then the finalizer is
		/// suppressed.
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
