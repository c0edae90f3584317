/*
 * Connects .NET delegates to the COM connection point of an event source, for the event interface
 * whose ID Init passes to FindConnectionPoint. The constructor keeps only a weak reference to the
 * source's IConnectionPointContainer, and the first add_ call runs Init, which looks up the
 * connection point and creates the helper list. Every add_ method creates a fresh
 * ItemEvents_10_SinkHelper, advises it on the connection point, and stores the returned cookie and
 * the handler in one delegate slot of that helper. Every remove_ method finds the first helper
 * with an equal handler in its matching slot, unadvises that helper's cookie, and releases the
 * connection point once the last helper is gone. Add and remove calls all lock on the provider
 * instance, and Dispose passes whatever state is left to EventSinks.Unadvise.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace Interop.MSOUTL
{
	internal sealed partial class ItemEvents_10_EventProvider : ItemEvents_10_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the event source alive; Init reads its Target only
		/// when the first handler is added.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per registered handler, in the order added. It is null before the first
		/// add and again after the last remove, and the remove_ methods use that null as a sign
		/// that there is nothing to do.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// The connection point that every helper is advised on. A null value tells the add_
		/// methods that Init must run first; the remove path sets it back to null after releasing
		/// it.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Sets up the shared state on the first subscription, or again after a full teardown. The
		/// caller must already hold the lock, and all add_ methods call it inside lock(this).
		/// </summary>
		private void Init()
		{
			// Out target for FindConnectionPoint; it is cast and stored only after the call
			// returns.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			// The 16 bytes form the interface ID that is asked of the container. It is a local
			// because FindConnectionPoint takes the GUID by ref.
			System.Guid CLSID_ItemEvents_10 = new System.Guid( new byte[] { (byte)0x2B, (byte)0x30, (byte)0x06, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0xC0, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x46 } );
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref CLSID_ItemEvents_10, out tmp);
			// Stored before the list is created, so after Init both fields are set together and
			// the add_ method can call Advise right away.
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
			// A new empty list replaces any earlier one, so helpers from a torn-down connection
			// never mix with the new ones.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call makes its own subscription with its own cookie. Adding the same handler twice
		/// gives two helpers, and both receive the event.
		/// </summary>
		public void add_Open(ItemEvents_10_OpenEventHandler h)
		{
			// Serializes the lazy Init, the Advise call and the list change against concurrent
			// add_ and remove_ calls, which all share the same three fields.
			lock(this)
			{
				// Checks the connection point rather than the list; the remove path nulls both at
				// once, so either field would mark the state as uninitialized.
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper as a sink and returns the cookie; if it throws, the
				// helper is never added to the list.
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				// The cookie is kept on the helper because Unadvise needs exactly this value
				// later.
				EventSinkHelper.m_dwCookie = dwCookie;
				// Only the Open slot is filled. The other delegate slots stay null, and that is
				// how each remove_ method tells which event a helper belongs to.
				EventSinkHelper.m_OpenDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one subscription made by add_Open. It scans the list in order, so with helpers
		/// [Close h1, Open h2, Open h2], removing h2 takes out index 1 and leaves one Open h2 still
		/// advised.
		/// </summary>
		public void remove_Open(ItemEvents_10_OpenEventHandler h)
		{
			lock(this)
			{
				// A null list means no handler was ever added or all were removed, so the call
				// does nothing.
				if(null != m_aEventSinkHelpers)
				{
					// The count is read before the removal; the loop breaks right after RemoveAt,
					// so the shrunken list is never indexed with the old count.
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						// Delegate Equals compares target and method, so a new delegate over the
						// same method and object matches the one stored. The null check skips
						// helpers that hold a different event.
						if(null != helper.m_OpenDelegate && helper.m_OpenDelegate.Equals(h))
						{
							// The helper leaves the list before Unadvise. The list and the
							// connection point are changed together under the lock.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// A count of 1 before removal means the list is now empty. For
							// example, with two helpers the first remove sees cnt 2 and keeps the
							// connection, and the second sees cnt 1 and tears it down.
							if(cnt==1)
							{
								// Releases the runtime callable wrapper for the connection point.
								// Because both fields are then nulled, the next add_ call runs
								// Init and looks the connection point up again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only the first match is removed, so a handler added n times needs n
							// remove calls.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern as add_Open, with the handler stored in the CustomAction slot.
		/// </summary>
		public void add_CustomAction(ItemEvents_10_CustomActionEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_CustomActionDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal as remove_Open, matching only helpers whose CustomAction slot holds an
		/// equal delegate.
		/// </summary>
		public void remove_CustomAction(ItemEvents_10_CustomActionEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_CustomActionDelegate && helper.m_CustomActionDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds a helper with the CustomPropertyChange slot filled; it shares the connection point
		/// and list with all other events.
		/// </summary>
		public void add_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_CustomPropertyChangeDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Removing the last helper of any event, not only this one, releases the shared connection
		/// point, because cnt counts helpers of all events.
		/// </summary>
		public void remove_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_CustomPropertyChangeDelegate && helper.m_CustomPropertyChangeDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Forward slot; lazy Init runs here if this is the first handler of
		/// any event.
		/// </summary>
		public void add_Forward(ItemEvents_10_ForwardEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_ForwardDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches on the Forward slot only; an equal delegate added to a different event is not
		/// removed here.
		/// </summary>
		public void remove_Forward(ItemEvents_10_ForwardEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_ForwardDelegate && helper.m_ForwardDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Close slot.
		/// </summary>
		public void add_Close(ItemEvents_10_CloseEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_CloseDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the Close slot; the teardown on cnt 1 applies as in remove_Open.
		/// </summary>
		public void remove_Close(ItemEvents_10_CloseEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_CloseDelegate && helper.m_CloseDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the PropertyChange slot.
		/// </summary>
		public void add_PropertyChange(ItemEvents_10_PropertyChangeEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_PropertyChangeDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the PropertyChange slot.
		/// </summary>
		public void remove_PropertyChange(ItemEvents_10_PropertyChangeEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_PropertyChangeDelegate && helper.m_PropertyChangeDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Read slot.
		/// </summary>
		public void add_Read(ItemEvents_10_ReadEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_ReadDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the Read slot.
		/// </summary>
		public void remove_Read(ItemEvents_10_ReadEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_ReadDelegate && helper.m_ReadDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Reply slot.
		/// </summary>
		public void add_Reply(ItemEvents_10_ReplyEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_ReplyDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the Reply slot.
		/// </summary>
		public void remove_Reply(ItemEvents_10_ReplyEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_ReplyDelegate && helper.m_ReplyDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the ReplyAll slot.
		/// </summary>
		public void add_ReplyAll(ItemEvents_10_ReplyAllEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_ReplyAllDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the ReplyAll slot.
		/// </summary>
		public void remove_ReplyAll(ItemEvents_10_ReplyAllEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_ReplyAllDelegate && helper.m_ReplyAllDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Send slot.
		/// </summary>
		public void add_Send(ItemEvents_10_SendEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_SendDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the Send slot.
		/// </summary>
		public void remove_Send(ItemEvents_10_SendEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_SendDelegate && helper.m_SendDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the Write slot.
		/// </summary>
		public void add_Write(ItemEvents_10_WriteEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_WriteDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the Write slot.
		/// </summary>
		public void remove_Write(ItemEvents_10_WriteEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_WriteDelegate && helper.m_WriteDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the BeforeCheckNames slot.
		/// </summary>
		public void add_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_BeforeCheckNamesDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the BeforeCheckNames slot.
		/// </summary>
		public void remove_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_BeforeCheckNamesDelegate && helper.m_BeforeCheckNamesDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the AttachmentAdd slot.
		/// </summary>
		public void add_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_AttachmentAddDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the AttachmentAdd slot.
		/// </summary>
		public void remove_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_AttachmentAddDelegate && helper.m_AttachmentAddDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the AttachmentRead slot.
		/// </summary>
		public void add_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_AttachmentReadDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the AttachmentRead slot.
		/// </summary>
		public void remove_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_AttachmentReadDelegate && helper.m_AttachmentReadDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the BeforeAttachmentSave slot.
		/// </summary>
		public void add_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_BeforeAttachmentSaveDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the BeforeAttachmentSave slot.
		/// </summary>
		public void remove_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_BeforeAttachmentSaveDelegate && helper.m_BeforeAttachmentSaveDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern with the BeforeDelete slot.
		/// </summary>
		public void add_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler h)
		{
			lock(this)
			{
				if(null == m_ConnectionPoint)
				{
					Init();
				}
				ItemEvents_10_SinkHelper EventSinkHelper = new ItemEvents_10_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_BeforeDeleteDelegate = h;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
		}

		/// <summary>
		/// Same removal keyed on the BeforeDelete slot.
		/// </summary>
		public void remove_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler h)
		{
			lock(this)
			{
				if(null != m_aEventSinkHelpers)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for(int i = 0; i < cnt; i++)
					{
						ItemEvents_10_SinkHelper helper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
						if(null != helper.m_BeforeDeleteDelegate && helper.m_BeforeDeleteDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(cnt==1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Connects nothing yet; the connection point is looked up only when the first handler is
		/// added. An argument that does not implement IConnectionPointContainer makes the cast
		/// throw InvalidCastException here.
		/// </summary>
		public ItemEvents_10_EventProvider(object ConnectionPointContainer)
		{
			// trackResurrection is false, so the reference stops tracking the container once it is
			// no longer reachable, rather than after finalization.
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer, false);
		}

		/// <summary>
		/// Can be called with no handlers ever added, in which case both fields passed on are null.
		/// It does not take the lock that the add_ and remove_ methods use.
		/// </summary>
		public void Dispose()
		{
			// Passes the current connection point and helper list as they are; this method itself
			// neither clears them nor sets them to null.
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			// Called after the cleanup call, so finalization is suppressed only if
			// EventSinks.Unadvise returns without throwing.
			System.GC.SuppressFinalize(this);
		}
	}
}
