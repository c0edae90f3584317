/*
 * Connects .NET event handlers to COM connection points. Each provider holds an object cast to
 * IConnectionPointContainer and looks up one connection point on the first handler added. Every
 * handler added to any event gets its own sink object, advised separately, and its cookie is kept
 * in a list shared by all events of that provider. Removing a handler unadvises the first sink
 * holding an equal delegate. When the last sink goes, the connection point is released and both
 * fields go back to null, so the next add looks it up again. The sink helper classes receive the
 * source's calls and forward each one to the single delegate they hold.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Drabetro.Interop.Outlook
{
    internal sealed partial class ApplicationEvents_10_EventProvider : ApplicationEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never changed; Init reads it each time a connection
        /// point has to be looked up.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Runs only from an add accessor, under the lock, when m_ConnectionPoint is null: on the
        /// first subscription, or again after the last handler was removed.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // Advise hands the sink to the point found for this GUID, so the sink type used below
            // must implement the interface this value identifies.
            Guid eventsGuid = new Guid("0006300E-0000-0000-C000-000000000046");
            // The out value is written straight into the field on the next line; if the lookup
            // throws, the fields stay as they were and the add accessor fails before any sink is
            // created.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // Starts a fresh, empty sink list whenever a connection point is obtained, so the list
            // and the connection point are null together or non-null together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Like every event here, it is backed by one sink per subscription instead of a combined
        /// multicast delegate, so each handler has its own cookie and can be unadvised alone.
        /// </summary>
        public event ApplicationEvents_10_ItemSendEventHandler ItemSend
        {
            add
            {
                // Locking on the instance makes the null check, Init, Advise and list update one
                // step, so two threads adding the first handler cannot both run Init.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // A new sink per handler: adding the same delegate twice creates two sinks,
                    // two Advise calls and two cookies, and the handler then runs twice per event.
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    // The cookie returned here is the only handle Unadvise accepts later, which is
                    // why it is stored on the sink before the sink is listed.
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    // Only this one delegate field is set, so the sink forwards this event and
                    // leaves every other event it receives unforwarded.
                    sink.m_ItemSendDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    // Null means nothing is advised, either because no handler was ever added or
                    // because the last one was removed; removing then does nothing.
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    // Count is taken before any removal, so it is the list size including the sink
                    // about to be removed.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, so a handler built again
                        // from the same instance method still matches; a handler that was never
                        // added matches nothing and the loop ends without changes.
                        if (sink.m_ItemSendDelegate != null && sink.m_ItemSendDelegate.Equals(value))
                        {
                            // Removing by index is safe here because the loop breaks right after,
                            // so the shifted positions are never read.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // Count was taken before RemoveAt, so 1 means the list is now empty.
                            // The list is shared by all events: with one ItemSend and one NewMail
                            // handler, removing ItemSend sees 2 and keeps the connection point.
                            if (count <= 1)
                            {
                                // Releases this provider's reference to the connection point;
                                // setting both fields to null makes the next add run Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed. With the same handler added
                            // twice, one remove leaves one sink, so the handler still runs once
                            // per event.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps as ItemSend, differing only in which delegate field of the
        /// sink is set and compared.
        /// </summary>
        public event ApplicationEvents_10_NewMailEventHandler NewMail
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_NewMailDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // The null check skips sinks made for other events, whose NewMail field
                        // stays null; those sinks share this list.
                        if (sink.m_NewMailDelegate != null && sink.m_NewMailDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern. The order of the shared list decides which duplicate sink a remove finds
        /// first: the earliest added.
        /// </summary>
        public event ApplicationEvents_10_ReminderEventHandler Reminder
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_ReminderDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Removing a Reminder handler never touches sinks of other events, except
                        // that when it is the last sink overall the connection point is released.
                        if (sink.m_ReminderDelegate != null && sink.m_ReminderDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern for OptionsPagesAdd; each add costs one Advise call on the shared
        /// connection point.
        /// </summary>
        public event ApplicationEvents_10_OptionsPagesAddEventHandler OptionsPagesAdd
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_OptionsPagesAddDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches on the OptionsPagesAdd field only, so a delegate that equals a
                        // handler added to a different event is not removed here.
                        if (sink.m_OptionsPagesAddDelegate != null && sink.m_OptionsPagesAddDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern for Startup. Because Init runs under the lock, a handler added here and one
        /// added to Quit at once still share one connection point.
        /// </summary>
        public event ApplicationEvents_10_StartupEventHandler Startup
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_StartupDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (sink.m_StartupDelegate != null && sink.m_StartupDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // Example: sinks for Startup and Quit are listed, so count is 2;
                            // removing Startup leaves one sink and the point stays advised for
                            // Quit.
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
        /// Same pattern for Quit; adding after all handlers were removed looks the connection point
        /// up again through Init.
        /// </summary>
        public event ApplicationEvents_10_QuitEventHandler Quit
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_QuitDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (sink.m_QuitDelegate != null && sink.m_QuitDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern for AdvancedSearchComplete; the handler is stored on a sink only after
        /// Advise has returned a cookie.
        /// </summary>
        public event ApplicationEvents_10_AdvancedSearchCompleteEventHandler AdvancedSearchComplete
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_AdvancedSearchCompleteDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the AdvancedSearchComplete field is compared, so its sink can be
                        // found even though the list holds sinks for every event.
                        if (sink.m_AdvancedSearchCompleteDelegate != null && sink.m_AdvancedSearchCompleteDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern for AdvancedSearchStopped, with its own sink and cookie per handler.
        /// </summary>
        public event ApplicationEvents_10_AdvancedSearchStoppedEventHandler AdvancedSearchStopped
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_AdvancedSearchStoppedDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (sink.m_AdvancedSearchStoppedDelegate != null && sink.m_AdvancedSearchStoppedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same pattern for MAPILogonComplete; like every add, the first one runs Init and can fail
        /// there before any sink exists.
        /// </summary>
        public event ApplicationEvents_10_MAPILogonCompleteEventHandler MAPILogonComplete
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ApplicationEvents_10_SinkHelper sink = new ApplicationEvents_10_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_MAPILogonCompleteDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper sink = (ApplicationEvents_10_SinkHelper)m_aEventSinkHelpers[i];
                        if (sink.m_MAPILogonCompleteDelegate != null && sink.m_MAPILogonCompleteDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // Reached only when the removed sink was the sole entry, whichever
                            // event the other, earlier-removed sinks belonged to.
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
        /// Only casts and stores the container; no connection point is looked up until the first
        /// handler is added. For a COM object that does not support the interface, the cast throws
        /// InvalidCastException.
        /// </summary>
        public ApplicationEvents_10_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Passes the current connection point and sink list, which may both be null if nothing was
        /// added or everything was removed, to EventSinks.Unadvise.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            // Stops the finalizer from repeating the EventSinks.Unadvise call after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes the same EventSinks.Unadvise call as Dispose for a provider that was never
        /// disposed.
        /// </summary>
        ~ApplicationEvents_10_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

        /// <summary>
        /// One sink per added handler in the order added, shared by every event of this provider;
        /// null until the first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point found by Init; it is null whenever the sink list is null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Receives calls from the connection point. ClassInterface None exposes only the implemented
    /// event interface to COM, and FHidden marks the type hidden in the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ItemsEvents_SinkHelper : ItemsEvents
    {
        /// <summary>
        /// At most one of these three delegate fields is set by the provider for a given sink; the
        /// others stay null from the constructor.
        /// </summary>
        public ItemsEvents_ItemAddEventHandler m_ItemAddDelegate;
        public ItemsEvents_ItemChangeEventHandler m_ItemChangeDelegate;
        public ItemsEvents_ItemRemoveEventHandler m_ItemRemoveDelegate;
        /// <summary>
        /// The Advise cookie written by the provider; Unadvise uses it to detach exactly this sink.
        /// </summary>
        public Int32 m_dwCookie;

        /// <summary>
        /// Called by the event source on every sink advised on this connection point; only the sink
        /// whose ItemAdd field is set forwards the call.
        /// </summary>
        public void ItemAdd(object Item)
        {
            if (m_ItemAddDelegate != null)
            {
                m_ItemAddDelegate(Item);
            }
        }

        /// <summary>
        /// The null check lets sinks made for ItemAdd or ItemRemove receive this call without
        /// forwarding it.
        /// </summary>
        public void ItemChange(object Item)
        {
            if (m_ItemChangeDelegate != null)
            {
                m_ItemChangeDelegate(Item);
            }
        }

        /// <summary>
        /// Takes no argument, so the handler is told that a removal happened but gets no item.
        /// </summary>
        public void ItemRemove()
        {
            if (m_ItemRemoveDelegate != null)
            {
                m_ItemRemoveDelegate();
            }
        }

        /// <summary>
        /// Internal, so sinks are created only in this assembly, by the provider's add accessors.
        /// </summary>
        internal ItemsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemAddDelegate = null;
            m_ItemChangeDelegate = null;
            m_ItemRemoveDelegate = null;
        }
    }

    internal sealed partial class ItemsEvents_EventProvider : ItemsEvents_Event, IDisposable
    {
        /// <summary>
        /// Stored by the constructor and read by Init, as in the application provider.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Looks up the connection point for the items events and starts an empty sink list; it
        /// runs on the first add and after the last remove.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            Guid eventsGuid = new Guid("00063077-0000-0000-C000-000000000046");
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler gets its own ItemsEvents_SinkHelper; the other two delegate fields of that
        /// sink stay null, so it forwards only ItemAdd.
        /// </summary>
        public event ItemsEvents_ItemAddEventHandler ItemAdd
        {
            add
            {
                lock (this)
                {
                    // The check and Init run under the lock, so concurrent first adds share one
                    // connection point.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ItemsEvents_SinkHelper sink = new ItemsEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_ItemAddDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemsEvents_SinkHelper sink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Example: with handlers for ItemAdd and ItemChange listed, count is 2, so
                        // removing the ItemAdd handler unadvises its sink but keeps the connection
                        // point.
                        if (sink.m_ItemAddDelegate != null && sink.m_ItemAddDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Same add and remove steps as ItemAdd, using the sink's ItemChange field.
        /// </summary>
        public event ItemsEvents_ItemChangeEventHandler ItemChange
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ItemsEvents_SinkHelper sink = new ItemsEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_ItemChangeDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemsEvents_SinkHelper sink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sink.m_ItemChangeDelegate != null && sink.m_ItemChangeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // Count was read before RemoveAt, so this branch runs only when the
                            // list is now empty.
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
        /// Same pattern for ItemRemove, whose handler takes no argument.
        /// </summary>
        public event ItemsEvents_ItemRemoveEventHandler ItemRemove
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    ItemsEvents_SinkHelper sink = new ItemsEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sink, out cookie);
                    sink.m_dwCookie = cookie;
                    sink.m_ItemRemoveDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ItemsEvents_SinkHelper sink = (ItemsEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the ItemRemove field is compared; sinks for other events are
                        // skipped even if their delegate equals the value.
                        if (sink.m_ItemRemoveDelegate != null && sink.m_ItemRemoveDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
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
        /// Only stores the container; a COM object without the container interface makes this cast
        /// throw, and no lookup happens here.
        /// </summary>
        public ItemsEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Hands the current fields, possibly null, to EventSinks.Unadvise, then suppresses the
        /// finalizer so that call is not repeated.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same call as Dispose for a provider that was never disposed.
        /// </summary>
        ~ItemsEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

        /// <summary>
        /// Shared by all three events of this provider; it and m_ConnectionPoint are both null or
        /// both set.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// Same attributes and forwarding scheme as ItemsEvents_SinkHelper, but for the folder events
    /// interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class FoldersEvents_SinkHelper : FoldersEvents
    {
        public FoldersEvents_FolderAddEventHandler m_FolderAddDelegate;
        public FoldersEvents_FolderChangeEventHandler m_FolderChangeDelegate;
        public FoldersEvents_FolderRemoveEventHandler m_FolderRemoveDelegate;
        /// <summary>
        /// Holds the Advise cookie for this sink; zero from the constructor until a caller stores
        /// one.
        /// </summary>
        public Int32 m_dwCookie;

        /// <summary>
        /// Forwards the folder passed by the source only when this sink was set up for FolderAdd.
        /// </summary>
        public void FolderAdd(MAPIFolder Folder)
        {
            if (m_FolderAddDelegate != null)
            {
                m_FolderAddDelegate(Folder);
            }
        }

        /// <summary>
        /// A sink set up for any other folder event ignores this call because its FolderChange
        /// field is null.
        /// </summary>
        public void FolderChange(MAPIFolder Folder)
        {
            if (m_FolderChangeDelegate != null)
            {
                m_FolderChangeDelegate(Folder);
            }
        }

        /// <summary>
        /// No argument is passed, so the handler learns only that a folder was removed.
        /// </summary>
        public void FolderRemove()
        {
            if (m_FolderRemoveDelegate != null)
            {
                m_FolderRemoveDelegate();
            }
        }

        /// <summary>
        /// Internal constructor with all delegates null, so a sink forwards nothing until one field
        /// is set.
        /// </summary>
        internal FoldersEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_FolderAddDelegate = null;
            m_FolderChangeDelegate = null;
            m_FolderRemoveDelegate = null;
        }
    }
}
