/*
 * Bridges three COM events to .NET handlers, one sink object per subscribed handler. The
 * connection point is found on demand from a weakly held container the first time any handler is
 * added, and every sink, whatever its event, goes into one shared list. Add methods advise a new
 * sink and store its cookie and delegate. Remove methods unadvise the first sink whose delegate
 * for that event is equal, and the removal that empties the list also releases the connection
 * point and resets both fields to null. All add and remove methods are synchronized on the
 * instance.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

internal sealed partial class OutlookBarShortcutsEvents_EventProvider : OutlookBarShortcutsEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so subscribing does not extend the container's lifetime; once it has been
        /// collected, Target is null and the FindConnectionPoint call in Init throws
        /// NullReferenceException.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Shared by all three events; its total count, not a per-event count, decides when the
        /// connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Doubles as the initialised flag: the add methods call Init whenever it is null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Interface identifier passed to FindConnectionPoint to select this events interface
            // on the container.
            System.Guid eventsInterfaceId = new Guid(new byte[] { 0x7c, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            // Init runs only while the connection point is null, which in this class happens
            // before the first add or after the last remove has nulled the list as well.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
            int cookie = 0;
            // Advise registers the sink before its delegate field is set; an event raised in
            // between reaches a sink whose field is still null, and the sink helper's null check
            // makes that a no-op.
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_ShortcutAddDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler OldDelegate)
        {
            int count;
            int index;
            if (m_aEventSinkHelpers != null)
            {
                count = m_aEventSinkHelpers.Count;
                index = 0;
                if (0 < count)
                {
                    do
                    {
                        OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        // The null check passes over sinks created for the other two events, whose
                        // field for this event stays null from the sink's constructor; Equals
                        // against a null OldDelegate is false, so removing null does nothing.
                        if ((sinkHelper.m_ShortcutAddDelegate != null) && ((Delegate) sinkHelper.m_ShortcutAddDelegate).Equals(OldDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count holds the size before RemoveAt. With three sinks, one per
                            // event, removing any one sees count 3 and keeps the connection point;
                            // only when a single sink remains does removal release it, so the next
                            // add must run Init again.
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
            int cookie = 0;
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_BeforeShortcutAddDelegate = NewDelegate;
            // The list keeps the sink reachable so remove and dispose can find its cookie later.
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler OldDelegate)
        {
            int count;
            int index;
            if (m_aEventSinkHelpers != null)
            {
                count = m_aEventSinkHelpers.Count;
                index = 0;
                if (0 < count)
                {
                    do
                    {
                        OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_BeforeShortcutAddDelegate != null) && ((Delegate) sinkHelper.m_BeforeShortcutAddDelegate).Equals(OldDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Uses the cookie recorded at advise time to detach this exact sink
                            // from the connection point.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
            int cookie = 0;
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_BeforeShortcutRemoveDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler OldDelegate)
        {
            int count;
            int index;
            if (m_aEventSinkHelpers != null)
            {
                count = m_aEventSinkHelpers.Count;
                index = 0;
                if (0 < count)
                {
                    do
                    {
                        OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_BeforeShortcutRemoveDelegate != null) && ((Delegate) sinkHelper.m_BeforeShortcutRemoveDelegate).Equals(OldDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        public OutlookBarShortcutsEvents_EventProvider(object container)
        {
            // Casting here makes a container without IConnectionPointContainer fail at
            // construction; the WeakReference does not track resurrection.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
        }

        public void Dispose()
        {
            // Unadvises every sink and releases the connection point, and prevents the finalizer
            // from running afterwards.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }
}
