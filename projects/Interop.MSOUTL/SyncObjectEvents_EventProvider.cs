/*
 * Bridges .NET event subscriptions for the sync object events onto a COM connection point. Init
 * looks up the connection point lazily on the first add_ call, and it is released again when the
 * last sink is removed, so a later add_ starts over. Each add_ call creates its own
 * SyncObjectEvents_SinkHelper, advises it, stores its cookie and one delegate, and appends it to
 * m_aEventSinkHelpers. Each remove_ call finds the first helper whose matching delegate equals the
 * argument and unadvises it. All add_ and remove_ calls lock on this instance, so they never
 * interleave.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Interop.MSOUTL
{
	internal sealed partial class SyncObjectEvents_EventProvider : SyncObjectEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly so the provider does not keep the container alive; Init reads Target, so the
		/// container must still be alive when the first handler is added.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One helper per added handler, in subscription order; null before the first add_ and
		/// again after the last helper is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected; the add_ methods test it to decide whether Init must run
		/// first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppcp = null;
			// Interface ID that FindConnectionPoint uses to choose which of the container's
			// connection points to return.
			Guid riid = new Guid(new byte[] { 133, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70 });
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppcp);
			m_ConnectionPoint = (IConnectionPoint)ppcp;
			// The list is created in the same step as the connection point, so the two become
			// non-null together.
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_SyncStart(SyncObjectEvents_SyncStartEventHandler value)
		{
			// Locking on this instance keeps a concurrent add_ and remove_ from both touching the
			// list and connection point at once.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// A separate helper per handler gives each subscription its own cookie, so it can
				// be unadvised on its own.
				SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise runs before the delegate is stored, so a callback arriving in between
				// finds the field null and is ignored; if Advise throws, the helper is never added
				// to the list.
				m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
				// This cookie is what remove_SyncStart later passes to Unadvise.
				syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
				syncObjectEvents_SinkHelper.m_SyncStartDelegate = value;
				m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Removes only the first helper whose SyncStart delegate equals value, so a handler added
		/// twice needs two removes; an unknown value or a null list does nothing. count is read
		/// before RemoveAt: with one helper, count is 1, so after removing it the connection point
		/// is released and both fields reset to null, letting the next add_ call Init again; with
		/// three helpers, count is 3 and the connection stays.
		/// </summary>
		public void remove_SyncStart(SyncObjectEvents_SyncStartEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int num = 0; num < count; num++)
					{
						SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (syncObjectEvents_SinkHelper.m_SyncStartDelegate != null && syncObjectEvents_SinkHelper.m_SyncStartDelegate.Equals(value))
						{
							// The loop breaks right after RemoveAt, so the shifted indexes and the
							// now stale count are never used.
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Same steps as add_SyncStart, but the handler is stored in m_ProgressDelegate.
		/// </summary>
		public void add_Progress(SyncObjectEvents_ProgressEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
				syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
				syncObjectEvents_SinkHelper.m_ProgressDelegate = value;
				m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Matches on m_ProgressDelegate only; helpers made for other events have that field null
		/// and are skipped.
		/// </summary>
		public void remove_Progress(SyncObjectEvents_ProgressEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int num = 0; num < count; num++)
					{
						SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (syncObjectEvents_SinkHelper.m_ProgressDelegate != null && syncObjectEvents_SinkHelper.m_ProgressDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Same steps as add_SyncStart, but the handler is stored in m_OnErrorDelegate.
		/// </summary>
		public void add_OnError(SyncObjectEvents_OnErrorEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
				syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
				syncObjectEvents_SinkHelper.m_OnErrorDelegate = value;
				m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Matches on m_OnErrorDelegate only, with the same release rule when the last helper goes.
		/// </summary>
		public void remove_OnError(SyncObjectEvents_OnErrorEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int num = 0; num < count; num++)
					{
						SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (syncObjectEvents_SinkHelper.m_OnErrorDelegate != null && syncObjectEvents_SinkHelper.m_OnErrorDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Same steps as add_SyncStart, but the handler is stored in m_SyncEndDelegate.
		/// </summary>
		public void add_SyncEnd(SyncObjectEvents_SyncEndEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = new SyncObjectEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(syncObjectEvents_SinkHelper, out pdwCookie);
				syncObjectEvents_SinkHelper.m_dwCookie = pdwCookie;
				syncObjectEvents_SinkHelper.m_SyncEndDelegate = value;
				m_aEventSinkHelpers.Add(syncObjectEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Matches on m_SyncEndDelegate only, with the same release rule when the last helper goes.
		/// </summary>
		public void remove_SyncEnd(SyncObjectEvents_SyncEndEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int num = 0; num < count; num++)
					{
						SyncObjectEvents_SinkHelper syncObjectEvents_SinkHelper = (SyncObjectEvents_SinkHelper)m_aEventSinkHelpers[num];
						if (syncObjectEvents_SinkHelper.m_SyncEndDelegate != null && syncObjectEvents_SinkHelper.m_SyncEndDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(num);
							m_ConnectionPoint.Unadvise(syncObjectEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// The argument is cast at once, so an object without IConnectionPointContainer throws
		/// InvalidCastException here rather than at the first add_; no connection is made until
		/// then.
		/// </summary>
		public SyncObjectEvents_EventProvider(object connectionPointContainer_in)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer_in, false);
		}

		/// <summary>
		/// Unadvises every sink and releases the connection point, then suppresses the finalizer.
		/// </summary>
		public void Dispose()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}
	}
}
