/*
 * Bridges the ItemAdd, ItemChange and ItemRemove COM events to delegates through a sink helper
 * class and an event provider. The provider finds its connection point lazily on the first add.
 * For every handler it advises a separate sink, which has only that handler's delegate field set,
 * and keeps the sink and its cookie in a list. Removing a handler unadvises that sink by its
 * cookie. Removing the last sink releases the connection point, and both fields go back to null
 * until the next add. Add and remove are serialized by locking on the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Interop.MSOUTL
{
	/// <summary>
	/// The sink object passed to Advise. The event source calls its ItemsEvents methods, and each
	/// method forwards to its delegate field only when that field is set. A sink made by the
	/// provider has exactly one field set, so calls for the other two events do nothing.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class ItemsEvents_SinkHelper : ItemsEvents
	{
		/// <summary>
		/// The cookie returned by Advise. The provider passes it to Unadvise when this sink is
		/// removed.
		/// </summary>
		public int m_dwCookie;
		public Interop.MSOUTL.ItemsEvents_ItemAddEventHandler m_ItemAddDelegate;
		public Interop.MSOUTL.ItemsEvents_ItemChangeEventHandler m_ItemChangeDelegate;
		public Interop.MSOUTL.ItemsEvents_ItemRemoveEventHandler m_ItemRemoveDelegate;
		/// <summary>
		/// The Item argument is handed to the delegate unchanged, with no cast or check.
		/// </summary>
		public void ItemAdd(Object Item)
		{
			if (m_ItemAddDelegate != null)
			{
				m_ItemAddDelegate(Item);
				return;
			}
		}
		public void ItemChange(Object Item)
		{
			if (m_ItemChangeDelegate != null)
			{
				m_ItemChangeDelegate(Item);
				return;
			}
		}
		/// <summary>
		/// ItemRemove carries no argument, so its handler cannot tell which item was removed.
		/// </summary>
		public void ItemRemove()
		{
			if (m_ItemRemoveDelegate != null)
			{
				m_ItemRemoveDelegate();
				return;
			}
		}
		internal ItemsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ItemAddDelegate = null;
			m_ItemChangeDelegate = null;
			m_ItemRemoveDelegate = null;
		}
	}
	sealed internal partial class ItemsEvents_EventProvider : Interop.MSOUTL.ItemsEvents_Event, IDisposable
	{
		/// <summary>
		/// Finds the connection point for the 16-byte interface id and creates the empty list. It
		/// depends on the weakly held container still being alive, and runs under the caller's lock
		/// only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpguid = new Guid((byte[])new byte[] {119, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpguid, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_ItemAdd(Interop.MSOUTL.ItemsEvents_ItemAddEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ItemsEvents_SinkHelper tmpSink = new ItemsEvents_SinkHelper();
				int dwCookie = 0;
				// The sink is advised before it is stored. If Advise throws, the sink never
				// reaches the list.
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_ItemAddDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ItemAdd(Interop.MSOUTL.ItemsEvents_ItemAddEventHandler handler)
		{
			int numEvents;
			ItemsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					// Only the first sink whose ItemAdd delegate equals the handler is removed.
					// Sinks set up for the other two events have this field null, so they are
					// skipped.
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_ItemAddDelegate != null) && tmpSink.m_ItemAddDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
							// numEvents is the count from before RemoveAt, so a value of 1 means
							// the list is now empty. For example, with one ItemAdd handler and one
							// ItemChange handler, removing either leaves the connection point
							// open.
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
		public void add_ItemChange(Interop.MSOUTL.ItemsEvents_ItemChangeEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ItemsEvents_SinkHelper tmpSink = new ItemsEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_ItemChangeDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ItemChange(Interop.MSOUTL.ItemsEvents_ItemChangeEventHandler handler)
		{
			int numEvents;
			ItemsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_ItemChangeDelegate != null) && tmpSink.m_ItemChangeDelegate.Equals(handler))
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
		public void add_ItemRemove(Interop.MSOUTL.ItemsEvents_ItemRemoveEventHandler handler)
		{
			try {
				System.Threading.Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ItemsEvents_SinkHelper tmpSink = new ItemsEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out dwCookie);
				tmpSink.m_dwCookie = dwCookie;
				tmpSink.m_ItemRemoveDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_ItemRemove(Interop.MSOUTL.ItemsEvents_ItemRemoveEventHandler handler)
		{
			int numEvents;
			ItemsEvents_SinkHelper tmpSink;
			try {
				System.Threading.Monitor.Enter(this);
				if (m_aEventSinkHelpers != null)
				{
					numEvents = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEvents; ++i)
					{
						tmpSink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpSink.m_ItemRemoveDelegate != null) && tmpSink.m_ItemRemoveDelegate.Equals(handler))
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
		public ItemsEvents_EventProvider(object pointContainer)
		{
			// Holding the container weakly keeps the provider from extending its lifetime. An
			// object that is not a connection-point container fails the cast here.
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)pointContainer, false);
		}
		/// <summary>
		/// Dispose unadvises every sink and releases the connection point, then stops the finalizer.
		/// </summary>
		public void Dispose()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Null until the first add, and null again once the last sink is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
	}
}
