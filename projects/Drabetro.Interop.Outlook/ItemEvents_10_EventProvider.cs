/*
 * Turns .NET event subscriptions on a COM object into connection-point registrations. Each add_
 * method creates a fresh ItemEvents_10_SinkHelper, registers it through Advise, stores the
 * returned cookie and the handler on it, and keeps it in a list. Each remove_ method finds the
 * first helper whose delegate for that event equals the handler, drops it from the list and calls
 * Unadvise with its cookie. Init looks up the connection point lazily on the first add, using the
 * container given to the constructor. The point is released and cleared when a removal empties the
 * list, and every add and remove holds a lock on this instance.
 */
using global::System;
using global::System.Collections;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.ComTypes;
using global::System.Threading;

namespace Drabetro.Interop.Outlook
{
    /// <summary>
    /// Each subscribed handler gets its own helper and cookie, so one handler added twice is
    /// registered twice, and each remove takes off one registration.
    /// </summary>
    internal sealed class ItemEvents_10_EventProvider : ItemEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor from the object passed in; Init asks it for the connection
        /// point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Sink helpers in the order they were added; it is null until Init runs and null again
        /// after the last helper is removed, which is why each remove_ method checks for null
        /// first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null before the first add and after the last remove; each add_ method treats null here
        /// as its signal to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point and starts an empty helper list. If FindConnectionPoint
        /// throws, m_ConnectionPoint stays null, so the next add tries the lookup again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // These 16 bytes are the interface id handed to FindConnectionPoint; the Guid
            // byte-array constructor requires exactly 16 bytes.
            Guid riid = new Guid(new byte[16]
            {
                43,
                48,
                6,
                0,
                0,
                0,
                0,
                0,
                192,
                0,
                0,
                0,
                0,
                0,
                0,
                70
            });
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            m_ConnectionPoint = (IConnectionPoint)ppCP;
            // The list is created alongside the connection point, and the two are cleared
            // together, so a list exists exactly when a connection point is held.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler to Open: each call builds one new helper, advises it, and only then
        /// stores the cookie and the handler on it.
        /// </summary>
        public void add_Open(ItemEvents_10_OpenEventHandler handler)
        {
            // Locking this instance serializes every add_ and remove_ method here, so Init cannot
            // run twice for one connection and two of these methods never change the list at the
            // same time.
            Monitor.Enter(this);
            try
            {
                // Connects on the first subscription, and again after an earlier removal has
                // released the connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                // Advise hands the helper to the COM source and returns the cookie that Unadvise
                // needs later; if Advise throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                // Only the Open slot is filled here, and remove_Open compares only that slot, so
                // this helper can be found by remove_Open and by no other remove_ method.
                itemEvents_10_SinkHelper.m_OpenDelegate = handler;
                // The list is the only place the helper and its cookie are kept, so it is what
                // lets remove_Open unregister it later.
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                // Releasing the lock in finally means an exception from Init or Advise does not
                // leave this instance locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose Open delegate equals handler. A handler that was never
        /// added, or a null handler, matches nothing, and the call then returns without changing
        /// anything.
        /// </summary>
        public void remove_Open(ItemEvents_10_OpenEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Null before any add and after the last removal, when there is nothing to remove.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read once; the loop stops right after its single RemoveAt, so the
                    // list never shrinks below this bound while the loop is still running.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate.Equals compares the target and the method, so a different
                        // delegate instance for the same method on the same object also matches;
                        // helpers whose Open slot is null are skipped.
                        if (itemEvents_10_SinkHelper.m_OpenDelegate != null && itemEvents_10_SinkHelper.m_OpenDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise runs, so it is gone from
                            // the list even if Unadvise throws.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            // Count is the size before removal. With 2 helpers, 1 remains and the
                            // connection stays open. With 1 helper, the list is now empty and the
                            // connection point is released.
                            if (count > 1)
                            {
                                break;
                            }
                            // This drops this instance's reference to the connection point;
                            // nulling both fields makes the next add call Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, but stores handler in the CustomAction slot. For
        /// example, after add_Open and then add_CustomAction, the list holds two helpers with two
        /// separate cookies on the one connection point.
        /// </summary>
        public void add_CustomAction(ItemEvents_10_CustomActionEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                // Each helper carries a single delegate, so this one answers only to
                // remove_CustomAction.
                itemEvents_10_SinkHelper.m_CustomActionDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same search as remove_Open over the CustomAction slot. Example: with the
        /// list [Open helper, CustomAction helper], i=0 is skipped, i=1 matches and is unadvised,
        /// and count 2 &gt; 1 breaks the loop, leaving Open connected.
        /// </summary>
        public void remove_CustomAction(ItemEvents_10_CustomActionEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_CustomActionDelegate != null && itemEvents_10_SinkHelper.m_CustomActionDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for CustomPropertyChange. Adding the same handler
        /// twice creates two helpers, two cookies and two list entries that both hold it.
        /// </summary>
        public void add_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_CustomPropertyChangeDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for CustomPropertyChange. Because the search
        /// starts at index 0, the earliest-added of several equal handlers is removed first, and
        /// one call removes only one of them.
        /// </summary>
        public void remove_CustomPropertyChange(ItemEvents_10_CustomPropertyChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_CustomPropertyChangeDelegate != null && itemEvents_10_SinkHelper.m_CustomPropertyChangeDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Every listed helper was advised on the current connection point,
                            // because that point is replaced only after the list has emptied; so
                            // the stored cookie belongs to the point it is returned to here.
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the Forward slot; the same
        /// handler added for Open as well is still kept in two separate helpers.
        /// </summary>
        public void add_Forward(ItemEvents_10_ForwardEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_ForwardDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Forward; a handler registered only for another
        /// event leaves its helper untouched, because only the Forward slot is compared.
        /// </summary>
        public void remove_Forward(ItemEvents_10_ForwardEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_ForwardDelegate != null && itemEvents_10_SinkHelper.m_ForwardDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            // Example: helpers [Forward, Forward] with count 2; after removing the
                            // first match, one Forward helper remains and the connection point
                            // stays held.
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for Close. The lock is taken before the null check,
        /// so two first subscriptions on different threads cannot both run Init.
        /// </summary>
        public void add_Close(ItemEvents_10_CloseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_CloseDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Close. Example: a lone Close helper gives
        /// count 1, so after Unadvise the connection point is released and both fields become null.
        /// </summary>
        public void remove_Close(ItemEvents_10_CloseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_CloseDelegate != null && itemEvents_10_SinkHelper.m_CloseDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for PropertyChange. If Advise throws after Init has
        /// just run, the new helper is dropped, but the connection point stays set with an empty
        /// list.
        /// </summary>
        public void add_PropertyChange(ItemEvents_10_PropertyChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_PropertyChangeDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for PropertyChange; the loop ends at the first
        /// match, so each call removes at most one helper.
        /// </summary>
        public void remove_PropertyChange(ItemEvents_10_PropertyChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_PropertyChangeDelegate != null && itemEvents_10_SinkHelper.m_PropertyChangeDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for Read. The cookie and the delegate are both stored
        /// before the helper enters the list, so every listed helper already has its cookie when a
        /// remove looks for it.
        /// </summary>
        public void add_Read(ItemEvents_10_ReadEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_ReadDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Read. When no helper matches, the loop runs to
        /// count and the list and the connection point stay as they were.
        /// </summary>
        public void remove_Read(ItemEvents_10_ReadEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_ReadDelegate != null && itemEvents_10_SinkHelper.m_ReadDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the Reply slot.
        /// </summary>
        public void add_Reply(ItemEvents_10_ReplyEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_ReplyDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Reply. Example: with helpers [Open, Reply,
        /// Close], i=1 matches and RemoveAt(1) leaves [Open, Close]; count 3 &gt; 1, so the loop
        /// stops and the connection stays.
        /// </summary>
        public void remove_Reply(ItemEvents_10_ReplyEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_ReplyDelegate != null && itemEvents_10_SinkHelper.m_ReplyDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs under the lock after the list entry is gone, so no
                            // other add or remove here sees this helper partway through removal.
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for ReplyAll; a subscription here reuses the
        /// connection point already held by earlier adds of any event.
        /// </summary>
        public void add_ReplyAll(ItemEvents_10_ReplyAllEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_ReplyAllDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for ReplyAll; only the ReplyAll slot is compared,
        /// so a Reply handler for the same method is not matched.
        /// </summary>
        public void remove_ReplyAll(ItemEvents_10_ReplyAllEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_ReplyAllDelegate != null && itemEvents_10_SinkHelper.m_ReplyAllDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the Send slot.
        /// </summary>
        public void add_Send(ItemEvents_10_SendEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_SendDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Send. The last removal, for any event,
        /// releases the shared connection point, even if the list had held helpers for other events
        /// earlier.
        /// </summary>
        public void remove_Send(ItemEvents_10_SendEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_SendDelegate != null && itemEvents_10_SinkHelper.m_SendDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for Write; a null handler is still advised and
        /// listed, but no remove_ call can match it later, because a null slot is skipped.
        /// </summary>
        public void add_Write(ItemEvents_10_WriteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_WriteDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for Write.
        /// </summary>
        public void remove_Write(ItemEvents_10_WriteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_WriteDelegate != null && itemEvents_10_SinkHelper.m_WriteDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the BeforeCheckNames slot.
        /// </summary>
        public void add_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_BeforeCheckNamesDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for BeforeCheckNames; when the list is null, the
        /// lock is still taken and released, and nothing else happens.
        /// </summary>
        public void remove_BeforeCheckNames(ItemEvents_10_BeforeCheckNamesEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_BeforeCheckNamesDelegate != null && itemEvents_10_SinkHelper.m_BeforeCheckNamesDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for AttachmentAdd.
        /// </summary>
        public void add_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_AttachmentAddDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for AttachmentAdd; the list is searched in
        /// insertion order, one helper per earlier add of any event.
        /// </summary>
        public void remove_AttachmentAdd(ItemEvents_10_AttachmentAddEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_AttachmentAddDelegate != null && itemEvents_10_SinkHelper.m_AttachmentAddDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the AttachmentRead slot.
        /// </summary>
        public void add_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_AttachmentReadDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for AttachmentRead.
        /// </summary>
        public void remove_AttachmentRead(ItemEvents_10_AttachmentReadEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_AttachmentReadDelegate != null && itemEvents_10_SinkHelper.m_AttachmentReadDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open for BeforeAttachmentSave; after a full removal, the
        /// first add here runs Init again and gets a fresh connection point and list.
        /// </summary>
        public void add_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_BeforeAttachmentSaveDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for BeforeAttachmentSave.
        /// </summary>
        public void remove_BeforeAttachmentSave(ItemEvents_10_BeforeAttachmentSaveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_BeforeAttachmentSaveDelegate != null && itemEvents_10_SinkHelper.m_BeforeAttachmentSaveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_Open, storing handler in the BeforeDelete slot.
        /// </summary>
        public void add_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = new ItemEvents_10_SinkHelper();
                int pdwCookie;
                m_ConnectionPoint.Advise(itemEvents_10_SinkHelper, out pdwCookie);
                itemEvents_10_SinkHelper.m_dwCookie = pdwCookie;
                itemEvents_10_SinkHelper.m_BeforeDeleteDelegate = handler;
                m_aEventSinkHelpers.Add(itemEvents_10_SinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as remove_Open for BeforeDelete; after a removal leaves count at
        /// 1, the next matching removal releases the connection point.
        /// </summary>
        public void remove_BeforeDelete(ItemEvents_10_BeforeDeleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemEvents_10_SinkHelper itemEvents_10_SinkHelper = (ItemEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (itemEvents_10_SinkHelper.m_BeforeDeleteDelegate != null && itemEvents_10_SinkHelper.m_BeforeDeleteDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(itemEvents_10_SinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container, and no connection-point call is made until the first add. A
        /// COM object without IConnectionPointContainer makes this cast throw InvalidCastException,
        /// while a null container passes here and fails in Init on the first add.
        /// </summary>
        public ItemEvents_10_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
        }
    }
}
