/*
 * Lets managed code subscribe to a COM object's outgoing explorer events through ordinary .NET
 * events. The constructor only keeps a weak reference to the connection point container. The first
 * add on any event calls Init, which looks up the connection point and creates the sink list. Each
 * add advises a fresh sink helper that holds just that one delegate and its cookie, and each
 * remove unadvises the first matching sink. Removing the last sink releases the connection point,
 * so a later add starts over with Init. All add and remove accessors lock on the instance, and
 * Dispose or the finalizer hands whatever remains to EventSinks.Unadvise.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Interop.MSOUTL
{

	// Event binder helper class for ExplorerEvents 
	internal sealed class ExplorerEvents_EventProvider : ExplorerEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not by itself keep the COM source object alive; Init casts
		/// its Target and needs that object to still be alive.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per added handler, in the order they were added; null before the first
		/// add and again after the last handler is removed, which is what the remove accessors test
		/// to return early.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not yet initialised or already released; every add accessor checks it to
		/// decide whether Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The cast to IConnectionPointContainer throws InvalidCastException here, at construction,
		/// if the object does not implement it, rather than on the first subscription.
		/// </summary>
		public ExplorerEvents_EventProvider(Object connectionPointContainerObject)
		{
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)connectionPointContainerObject);
		}

		/// <summary>
		/// Called only under the instance lock and only when the connection point is null, so
		/// replacing the sink list here never discards sinks that are still advised.
		/// </summary>
		private void Init()
		{
			IConnectionPoint cp = null;
			// Fixed interface ID of the outgoing event interface; FindConnectionPoint uses it to
			// pick the matching connection point from the container.
			Guid tmp = new Guid(0x0006304F, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46);

			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmp, out cp);
			m_ConnectionPoint = (IConnectionPoint)cp;
			// A fresh list is paired with the new connection point, so the list never holds sinks
			// that were advised on an earlier, released point.
			m_aEventSinkHelpers = new ArrayList();
		}

		#region ExplorerEvents_Event Member
		/// <summary>
		/// Every event below follows this same pattern and differs only in which delegate field of
		/// the sink helper it sets and compares.
		/// </summary>
		public event ExplorerEvents_ActivateEventHandler Activate
		{
			add
			{
				// Locking on the instance serialises add and remove across all eight events, since
				// they share the one connection point and sink list.
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					// Advise runs before the sink is added to the list, so if Advise throws, no
					// half-registered sink is kept.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					// The cookie identifies this single advise and is what remove later passes to
					// Unadvise.
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_ActivateDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					// len is the count before removal and covers sinks of every event type, so the
					// test below fires only when this was the last sink of any kind.
					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						// Only sinks carrying this event's delegate are matched; delegate Equals
						// compares target and method, so the same handler added twice occupies two
						// sinks and each remove drops only the first of them.
						if (sinkHelper.m_ActivateDelegate != null && sinkHelper.m_ActivateDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							// Example: with one Activate and one Close handler, len is 2 when
							// Activate is removed, so the connection point stays; removing Close
							// afterwards sees len 1, releases the point and clears both fields, so
							// the next add calls Init again.
							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}

							// Stopping at the first match keeps the loop from using indexes that
							// shifted after RemoveAt, and removes one registration per call.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same as Activate, using the sink's FolderSwitch delegate field.
		/// </summary>
		public event ExplorerEvents_FolderSwitchEventHandler FolderSwitch
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_FolderSwitchDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_FolderSwitchDelegate != null && sinkHelper.m_FolderSwitchDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Handlers for this event get the new folder and a ref Cancel flag, both passed through by
		/// the sink helper.
		/// </summary>
		public event ExplorerEvents_BeforeFolderSwitchEventHandler BeforeFolderSwitch
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_BeforeFolderSwitchDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_BeforeFolderSwitchDelegate != null && sinkHelper.m_BeforeFolderSwitchDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Same as Activate, using the sink's ViewSwitch delegate field.
		/// </summary>
		public event ExplorerEvents_ViewSwitchEventHandler ViewSwitch
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_ViewSwitchDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_ViewSwitchDelegate != null && sinkHelper.m_ViewSwitchDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Like BeforeFolderSwitch, handlers get the new view and a ref Cancel flag through the
		/// sink helper.
		/// </summary>
		public event ExplorerEvents_BeforeViewSwitchEventHandler BeforeViewSwitch
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_BeforeViewSwitchDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_BeforeViewSwitchDelegate != null && sinkHelper.m_BeforeViewSwitchDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Same as Activate, using the sink's Deactivate delegate field.
		/// </summary>
		public event ExplorerEvents_DeactivateEventHandler Deactivate
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_DeactivateDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_DeactivateDelegate != null && sinkHelper.m_DeactivateDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Same as Activate, using the sink's SelectionChange delegate field.
		/// </summary>
		public event ExplorerEvents_SelectionChangeEventHandler SelectionChange
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_SelectionChangeDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_SelectionChangeDelegate != null && sinkHelper.m_SelectionChangeDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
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
		/// Same as Activate, using the sink's Close delegate field.
		/// </summary>
		public event ExplorerEvents_CloseEventHandler Close
		{
			add
			{
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					int cookie = 0;
					ExplorerEvents_SinkHelper sinkHelper = new ExplorerEvents_SinkHelper();

					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_CloseDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
			}
			remove
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null)
						return;

					int len = m_aEventSinkHelpers.Count;
					for (int i = 0; i < len; i++)
					{
						ExplorerEvents_SinkHelper sinkHelper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];

						if (sinkHelper.m_CloseDelegate != null && sinkHelper.m_CloseDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (len <= 1)
							{
								Marshal.ReleaseComObject(
									m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}

							break;
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Dispose runs the finalizer's clean-up and then suppresses finalization so the cleanup does not run a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			// Both fields may be null here if no handler was ever added or all were removed; they
			// are passed as they stand.
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose suppresses this finalizer after its own cleanup call, so normally only one of
		/// the two runs; it passes the same current state to EventSinks.Unadvise.
		/// </summary>
		~ExplorerEvents_EventProvider()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
		}
	}

}
