/*
 * Turns each subscribed handler for three COM item events into a separate advised sink. Until a
 * handler is added nothing is connected. The first add looks up the connection point through the
 * weakly held container and creates the sink list shared by all three events. Removing a handler
 * unadvises the first sink with an equal delegate for that event, and removing the last remaining
 * sink of any event releases the connection point and clears both fields. Add and remove are
 * synchronized on the provider instance, so they cannot interleave with each other.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

internal sealed partial class ResultsEvents_EventProvider : ResultsEvents_Event, IDisposable
    {
        /// <summary>
        /// The only link to the COM container; weak, so the provider never keeps it alive, and read
        /// only inside Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks in advise order; remove scans from the front, so with duplicate delegates the
        /// earliest sink goes first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null both before the first subscription and after the final unsubscribe; that null is
        /// what triggers Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Identifier of the events interface to look up on the container.
            System.Guid eventsInterfaceId = new Guid(new byte[] { 13, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_ItemAdd(ResultsEvents_ItemAddEventHandler NewDelegate)
        {
            // Any of the three add methods may be first; whichever runs while the connection point
            // is null builds it and the list.
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            ResultsEvents_SinkHelper sinkHelper = new ResultsEvents_SinkHelper();
            int cookie = 0;
            // Each call makes a new sink with its own cookie, even for a delegate already
            // subscribed, so one handler added twice is called twice per event.
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            // Only this one delegate field is set; the other two stay null from the constructor,
            // so this sink ignores ItemChange and ItemRemove.
            sinkHelper.m_ItemAddDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_ItemAdd(ResultsEvents_ItemAddEventHandler OldDelegate)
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
                        ResultsEvents_SinkHelper sinkHelper = (ResultsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        // A sink is matched only through the field for this event, so a sink
                        // holding the same delegate for ItemChange is left alone.
                        if ((sinkHelper.m_ItemAddDelegate != null) && ((Delegate) sinkHelper.m_ItemAddDelegate).Equals(OldDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie saved by add identifies which advise connection to end.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Compares the count taken before removal. Example: add an ItemAdd
                            // handler and an ItemRemove handler, giving count 2; removing the
                            // ItemAdd handler breaks here, and removing the ItemRemove handler
                            // then sees count 1, releases the connection point and nulls the list,
                            // so a later add reconnects.
                            if (count > 1)
                            {
                                break;
                            }
                            // ReleaseComObject drops the runtime callable wrapper's reference to
                            // the connection point before the field is cleared.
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
public void add_ItemChange(ResultsEvents_ItemChangeEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            ResultsEvents_SinkHelper sinkHelper = new ResultsEvents_SinkHelper();
            int cookie = 0;
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_ItemChangeDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_ItemChange(ResultsEvents_ItemChangeEventHandler OldDelegate)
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
                        ResultsEvents_SinkHelper sinkHelper = (ResultsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        // Equality is Delegate.Equals, so a new delegate for the same method and
                        // target still matches.
                        if ((sinkHelper.m_ItemChangeDelegate != null) && ((Delegate) sinkHelper.m_ItemChangeDelegate).Equals(OldDelegate))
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

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void add_ItemRemove(ResultsEvents_ItemRemoveEventHandler NewDelegate)
        {
            if (m_ConnectionPoint == null)
            {
                this.Init();
            }
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = m_ConnectionPoint;
            ResultsEvents_SinkHelper sinkHelper = new ResultsEvents_SinkHelper();
            int cookie = 0;
            connectionPoint.Advise(sinkHelper, out cookie);
            sinkHelper.m_dwCookie = cookie;
            sinkHelper.m_ItemRemoveDelegate = NewDelegate;
            m_aEventSinkHelpers.Add(sinkHelper);
        }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
public void remove_ItemRemove(ResultsEvents_ItemRemoveEventHandler OldDelegate)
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
                        ResultsEvents_SinkHelper sinkHelper = (ResultsEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_ItemRemoveDelegate != null) && ((Delegate) sinkHelper.m_ItemRemoveDelegate).Equals(OldDelegate))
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

        public ResultsEvents_EventProvider(object container)
        {
            // The cast checks the container type immediately; later access goes through the weak
            // reference only.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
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
