/*
 * Connects managed handlers for six application events to a COM connection point, and disconnects
 * them again. The constructor only stores the container. The first handler added calls Init, which
 * finds the connection point by interface ID and creates the helper list. Each add creates its own
 * ApplicationEvents_SinkHelper, advises it and keeps its cookie. Each remove finds the first
 * helper holding an equal delegate and unadvises that cookie. All six events share one connection
 * point and one list under a lock on this, and removing the last helper releases the connection
 * point, so a later add starts over.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Collections;

namespace Drabetro.Interop.Outlook
{
	internal sealed partial class ApplicationEvents_EventProvider : ApplicationEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for the object's lifetime, so Init can look the
		/// connection point up again after a full release.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler across all six events; it is null before the
		/// first add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first add and again after the last remove; each add checks it to decide
		/// whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only from the add accessors while m_ConnectionPoint is null, so it never replaces
		/// a list that still holds advised helpers.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmp = null;
			// The byte array forms the ID of the outgoing interface to connect to; it is passed by
			// ref because FindConnectionPoint takes it that way.
			Guid tmpGUID = new Guid(new Byte[] { 0x4E, 0x30, 0x06, 0x00, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmp);
			m_ConnectionPoint = (IConnectionPoint)tmp;
			// A fresh, empty list is paired with each fresh connection point, so every cookie in
			// the list belongs to the current connection.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Adding advises a new COM sink per handler; removing undoes only the first helper whose
		/// ItemSend delegate equals the handler, so a handler added twice must be removed twice.
		/// </summary>
		public event ApplicationEvents_ItemSendEventHandler ItemSend
		{
			add {
				// The lock covers the lazy Init, the Advise and the list update together, so adds
				// and removes on any of the six events see one consistent connection point and
				// list.
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					// Unadvise later needs this cookie to end exactly this helper's connection.
					h.m_dwCookie = cookie;
					h.m_ItemSendDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					// A null list means nothing was added since construction or since the last
					// full release, so the remove does nothing.
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								// Helpers for other events hold null in this slot and are skipped;
								// delegate Equals matches the same method on the same target, and
								// a handler that is not found leaves everything unchanged.
								if (h.m_ItemSendDelegate != null && h.m_ItemSendDelegate.Equals(value))
								{
									// The loop breaks right after this removal, so the shifted
									// indices and the stale count are never used again.
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									// count is the size before removal, so a value of 1 means the
									// list is now empty. Example: with helpers [ItemSend,
									// NewMail], removing the NewMail handler sees count 2 and
									// keeps the connection. Removing ItemSend later sees count 1,
									// releases the connection point and nulls both fields, so the
									// next add runs Init again.
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the same add and remove scheme as ItemSend, with the helper's NewMail slot as the
		/// match key.
		/// </summary>
		public event ApplicationEvents_NewMailEventHandler NewMail
		{
			add {
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					h.m_dwCookie = cookie;
					h.m_NewMailDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (h.m_NewMailDelegate != null && h.m_NewMailDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Reminder handlers are matched through m_ReminderDelegate; each still gets its own
		/// advised helper.
		/// </summary>
		public event ApplicationEvents_ReminderEventHandler Reminder
		{
			add {
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					h.m_dwCookie = cookie;
					h.m_ReminderDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (h.m_ReminderDelegate != null && h.m_ReminderDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// OptionsPagesAdd handlers share the same connection point and list as the other events.
		/// </summary>
		public event ApplicationEvents_OptionsPagesAddEventHandler OptionsPagesAdd
		{
			add {
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					h.m_dwCookie = cookie;
					h.m_OptionsPagesAddDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (h.m_OptionsPagesAddDelegate != null && h.m_OptionsPagesAddDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Uses the Startup slot; removing the last Startup handler also releases the connection if
		/// no other event still has one.
		/// </summary>
		public event ApplicationEvents_StartupEventHandler Startup
		{
			add {
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					h.m_dwCookie = cookie;
					h.m_StartupDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (h.m_StartupDelegate != null && h.m_StartupDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Quit follows the same pattern, keyed on m_QuitDelegate.
		/// </summary>
		public event ApplicationEvents_QuitEventHandler Quit
		{
			add {
				Monitor.Enter(this);
				try {
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					ApplicationEvents_SinkHelper h = new ApplicationEvents_SinkHelper();
					Int32 cookie = 0;
					m_ConnectionPoint.Advise(h, out cookie);
					h.m_dwCookie = cookie;
					h.m_QuitDelegate = value;
					m_aEventSinkHelpers.Add(h);
				} finally {
					Monitor.Exit(this);
				}
			}
			remove {
				Monitor.Enter(this);
				try {
					if (m_aEventSinkHelpers != null)
					{
						Int32 count = m_aEventSinkHelpers.Count;
						Int32 index = 0;
						if (0 < count)
						{
							do
							{
								ApplicationEvents_SinkHelper h = (ApplicationEvents_SinkHelper)m_aEventSinkHelpers[index];
								if (h.m_QuitDelegate != null && h.m_QuitDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(index);
									m_ConnectionPoint.Unadvise(h.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										m_aEventSinkHelpers = null;
									}
									break;
								}
								index++;
							} while (index < count);
						}
					}
				} finally {
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only casts and stores the container; an object without IConnectionPointContainer fails
		/// here with InvalidCastException, and no connection is made until the first add.
		/// </summary>
		public ApplicationEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// Both fields may be null here if no handler was ever added or the last one was
			// removed.
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			// Keeps the finalizer from making the same Unadvise call a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs only if Dispose was not called, passing the same two fields to EventSinks.Unadvise.
		/// </summary>
		~ApplicationEvents_EventProvider()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
		}
	}
}
