/*
 * Lets .NET code subscribe to two COM events by pairing each handler with its own sink object. The
 * provider keeps only a weak reference to the container and finds the connection point lazily on
 * the first add. Every advised sink goes into one list. Each add advises one new sink and keeps
 * its cookie. Each remove unadvises the first sink holding an equal delegate, and when that was
 * the last sink of any kind, it releases the connection point so the next add starts over.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

internal sealed partial class OutlookBarPaneEvents_EventProvider : OutlookBarPaneEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM container alive; its Target is read only
        /// when Init looks up the connection point.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Every advised sink across both events; null before the first add and again after the
        /// last sink is removed, and Init replaces it with a fresh list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet connected: each add checks it to decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid eventsInterfaceId = new Guid(new byte[] { 0x7a, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Synchronized locks on the instance, so add and remove calls on one provider run one at a
        /// time and cannot interleave their list and connection-point updates.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_BeforeNavigate(OutlookBarPaneEvents_BeforeNavigateEventHandler NewDelegate)
        {
            // Lazy set-up: runs on the first add and again after a remove has released the
            // connection point and cleared the list.
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            OutlookBarPaneEvents_SinkHelper sinkHelper = new OutlookBarPaneEvents_SinkHelper();
            int cookie = 0;
            // One sink and one advise per handler, so adding the same delegate twice yields two
            // sinks, each with its own cookie; the cookie is stored so remove can pass it to
            // Unadvise.
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_BeforeNavigateDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_BeforeNavigate(OutlookBarPaneEvents_BeforeNavigateEventHandler OldDelegate)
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
                        OutlookBarPaneEvents_SinkHelper sinkHelper = (OutlookBarPaneEvents_SinkHelper) m_aEventSinkHelpers[index];
                        // Matches on delegate equality in this event's field only; a null field is
                        // skipped, and only the first equal sink is removed, so a delegate added
                        // twice needs two removes.
                        if ((sinkHelper.m_BeforeNavigateDelegate != null) && ((Delegate) sinkHelper.m_BeforeNavigateDelegate).Equals(OldDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so count > 1 means another sink,
                            // possibly for the other event, is still advised and the connection
                            // point must stay. Example: with sinks A and B, removing B sees count
                            // 2 and stops here; removing A later sees count 1 and falls through to
                            // release.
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
public void add_BeforeGroupSwitch(OutlookBarPaneEvents_BeforeGroupSwitchEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            OutlookBarPaneEvents_SinkHelper sinkHelper = new OutlookBarPaneEvents_SinkHelper();
            int cookie = 0;
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_BeforeGroupSwitchDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_BeforeGroupSwitch(OutlookBarPaneEvents_BeforeGroupSwitchEventHandler OldDelegate)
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
                        OutlookBarPaneEvents_SinkHelper sinkHelper = (OutlookBarPaneEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_BeforeGroupSwitchDelegate != null) && ((Delegate) sinkHelper.m_BeforeGroupSwitchDelegate).Equals(OldDelegate))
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

        public OutlookBarPaneEvents_EventProvider(object container)
        {
            // The cast runs here, so a container that is not a connection point container fails at
            // construction rather than on the first add.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
        }

        public void Dispose()
        {
            // Unadvises every sink and releases the connection point, then suppresses the
            // finalizer.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }
}
