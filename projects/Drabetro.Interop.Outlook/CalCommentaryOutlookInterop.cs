/*
 * Connects .NET delegates to COM connection-point events for Outlook bar groups, inspectors,
 * explorers and the application. Each sink helper implements a COM event interface and forwards
 * every callback to a matching delegate field, or does nothing when that field is null. Each event
 * provider wraps a connection point container; the first add_ call runs Init, which finds the
 * connection point and creates a helper list, and every add_ then advises one new helper and keeps
 * its cookie. Each remove_ unadvises the first helper holding an equal handler, and once the list
 * is empty it releases the connection point so the next add_ starts over. Dispose and the
 * finalizer pass the connection point and the helper list to EventSinks.Unadvise.
 */
namespace Drabetro.Interop.Outlook {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients reach
    /// this object only through the event interface it implements. FHidden marks the type as hidden
    /// in type-library browsers.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class OutlookBarGroupsEvents_SinkHelper : OutlookBarGroupsEvents 
    {	
        /// <summary>
        /// In helpers created by the provider below, only the field that matches the add_ method
        /// used is set. The other two stay null, so their callbacks return without effect.
        /// </summary>
        public OutlookBarGroupsEvents_GroupAddEventHandler m_GroupAddDelegate = null;
        public OutlookBarGroupsEvents_BeforeGroupAddEventHandler m_BeforeGroupAddDelegate = null;
        public OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler m_BeforeGroupRemoveDelegate = null;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper, and later passed to Unadvise
        /// by remove_. It stays 0 until the provider stores the real value.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM event source calls this when the event fires. It forwards the group to the
        /// delegate if one is set, and otherwise ignores the call.
        /// </summary>
        public void GroupAdd(OutlookBarGroup a)
        {
            if ((m_GroupAddDelegate != null))
            {
                m_GroupAddDelegate.Invoke(a);
                return;
            }
        }
        
        /// <summary>
        /// Because a is passed by ref, any value the handler writes to it goes back to the COM
        /// caller. With no delegate, a returns unchanged.
        /// </summary>
        public void BeforeGroupAdd(ref bool a)
        {
            if ((m_BeforeGroupAddDelegate != null))
            {
                m_BeforeGroupAddDelegate.Invoke(ref a);
                return;
            }
        }
        
        /// <summary>
        /// The group is passed through unchanged, and b is passed by ref, so the handler's write to
        /// b reaches the caller.
        /// </summary>
        public void BeforeGroupRemove(OutlookBarGroup a, ref bool b)
        {
            if ((m_BeforeGroupRemoveDelegate != null))
            {
                m_BeforeGroupRemoveDelegate.Invoke(a, ref b);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly can create helpers. The null and 0 assignments repeat
        /// the fields' default values.
        /// </summary>
        internal OutlookBarGroupsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_GroupAddDelegate = null;
            m_BeforeGroupAddDelegate = null;
            m_BeforeGroupRemoveDelegate = null;
        }
    }

    internal sealed partial class OutlookBarGroupsEvents_EventProvider : OutlookBarGroupsEvents_Event, IDisposable 
    {
        /// <summary>
        /// Cast once in the constructor. Init is the only member that uses it, to look up the
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per add_ call, in subscription order, shared by all three event kinds.
        /// It is null before the first add_ and again after the last remove_ empties it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means not connected. Every add_ tests this field to decide whether to call
        /// Init first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These 16 bytes form the interface id of the event interface that is passed to
            // FindConnectionPoint. Each provider in this document uses a different byte array.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        123,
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
                        70});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Runs under a lock on the provider. Every call creates and advises its own helper, so
        /// adding the same handler twice creates two helpers, and that handler then runs twice for
        /// each event.
        /// </summary>
        public void add_GroupAdd(OutlookBarGroupsEvents_GroupAddEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                OutlookBarGroupsEvents_SinkHelper sinkHelper = new OutlookBarGroupsEvents_SinkHelper();
                int cookie = 0;
                // Advise is called before the handler is stored. A callback that arrives in that
                // gap finds a null delegate and does nothing.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_GroupAddDelegate = handler;
                // Keeping the helper in the list is how remove_ later finds it and recovers its
                // cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Scans the helpers in subscription order and removes only the first whose GroupAdd
        /// delegate equals handler, using delegate equality. For example, after two adds of handler
        /// H, one remove leaves one helper with H. If no helper matches, or the list is null,
        /// nothing happens.
        /// </summary>
        public void remove_GroupAdd(OutlookBarGroupsEvents_GroupAddEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    for (
                    ; (index < this.m_aEventSinkHelpers.Count); 
                    index = (index + 1))
                    {
                        OutlookBarGroupsEvents_SinkHelper sinkHelper = ((OutlookBarGroupsEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_GroupAddDelegate != null) 
                                    && sinkHelper.m_GroupAddDelegate.Equals(handler)))
                        {
                            // The helper is taken out of the list before Unadvise. The break right
                            // after this block means the index shift caused by RemoveAt never
                            // affects the loop.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count includes helpers of every event kind. Removing the last
                            // handler of any kind therefore releases the connection point and
                            // nulls both fields. For example, add GroupAdd A, add BeforeGroupAdd
                            // B, then remove A: the count is 1 and nothing is released. Removing B
                            // then releases it, and the next add_ calls Init again.
                            if ((this.m_aEventSinkHelpers.Count == 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Works the same way as add_GroupAdd but stores the handler in m_BeforeGroupAddDelegate.
        /// Its helper goes into the same shared list and uses the same connection point.
        /// </summary>
        public void add_BeforeGroupAdd(OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                OutlookBarGroupsEvents_SinkHelper sinkHelper = new OutlookBarGroupsEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BeforeGroupAddDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only on m_BeforeGroupAddDelegate. Helpers created by the other add_ methods have
        /// that field null, so the search skips them.
        /// </summary>
        public void remove_BeforeGroupAdd(OutlookBarGroupsEvents_BeforeGroupAddEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    for (
                    ; (index < this.m_aEventSinkHelpers.Count); 
                    index = (index + 1))
                    {
                        OutlookBarGroupsEvents_SinkHelper sinkHelper = ((OutlookBarGroupsEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_BeforeGroupAddDelegate != null) 
                                    && sinkHelper.m_BeforeGroupAddDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((this.m_aEventSinkHelpers.Count == 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Works the same way as add_GroupAdd but stores the handler in
        /// m_BeforeGroupRemoveDelegate, giving one helper and one Advise per call.
        /// </summary>
        public void add_BeforeGroupRemove(OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                OutlookBarGroupsEvents_SinkHelper sinkHelper = new OutlookBarGroupsEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BeforeGroupRemoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only on m_BeforeGroupRemoveDelegate. Like the other remove_ methods, it releases
        /// the connection point when this removal empties the shared list.
        /// </summary>
        public void remove_BeforeGroupRemove(OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    for (
                    ; (index < this.m_aEventSinkHelpers.Count); 
                    index = (index + 1))
                    {
                        OutlookBarGroupsEvents_SinkHelper sinkHelper = ((OutlookBarGroupsEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_BeforeGroupRemoveDelegate != null) 
                                    && sinkHelper.m_BeforeGroupRemoveDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((this.m_aEventSinkHelpers.Count == 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts and stores the container, with no COM call until the first add_. The cast
        /// throws InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public OutlookBarGroupsEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Passes this provider, the current connection point and the helper list to
        /// EventSinks.Unadvise; both may be null if nothing is subscribed. SuppressFinalize then
        /// prevents the finalizer from making the same call again.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes the same EventSinks.Unadvise call when the provider is collected without Dispose
        /// having run.
        /// </summary>
        ~OutlookBarGroupsEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }

    /// <summary>
    /// Has the same COM attributes as the group sink helper, and forwards the single inspector
    /// event.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class InspectorsEvents_SinkHelper : InspectorsEvents 
    {	
        /// <summary>
        /// Set by add_NewInspector after Advise. It stays null for any callback that arrives
        /// earlier.
        /// </summary>
        public InspectorsEvents_NewInspectorEventHandler m_NewInspectorDelegate = null;
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the inspector object to the delegate, or ignores the call when none is set.
        /// </summary>
        public void NewInspector(Inspector a)
        {
            if ((m_NewInspectorDelegate != null))
            {
                m_NewInspectorDelegate.Invoke(a);
                return;
            }
        }

        /// <summary>
        /// Resets the cookie and delegate to their default values. Only this assembly can construct
        /// the helper.
        /// </summary>
        internal InspectorsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NewInspectorDelegate = null;
        }
    }

    internal sealed partial class InspectorsEvents_EventProvider : InspectorsEvents_Event, IDisposable 
    {
        /// <summary>
        /// Stores the container cast in the constructor. Init uses it to find the inspector events
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per add_NewInspector call. It is null when no handler is attached.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Follows the same steps as the group provider's Init with a different interface id. It
        /// runs again after every full unsubscribe.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These 16 bytes form the interface id passed to FindConnectionPoint for this
            // provider.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        121,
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
                        70});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Under the lock, this connects on first use, then advises a new helper, stores its cookie
        /// and handler, and appends it. Adding a handler twice delivers each event to it twice.
        /// </summary>
        public void add_NewInspector(InspectorsEvents_NewInspectorEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                InspectorsEvents_SinkHelper sinkHelper = new InspectorsEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_NewInspectorDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Removes and unadvises the first helper holding an equal handler. It releases the
        /// connection point when the list becomes empty, and does nothing if the list is null.
        /// </summary>
        public void remove_NewInspector(InspectorsEvents_NewInspectorEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    for (
                    ; (index < this.m_aEventSinkHelpers.Count); 
                    index = (index + 1))
                    {
                        InspectorsEvents_SinkHelper sinkHelper = ((InspectorsEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_NewInspectorDelegate != null) 
                                    && sinkHelper.m_NewInspectorDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((this.m_aEventSinkHelpers.Count == 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts the container. No connection is made until a handler is added.
        /// </summary>
        public InspectorsEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Passes the current connection point and helper list, either possibly null, to
        /// EventSinks.Unadvise, then stops finalization.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeats the EventSinks.Unadvise call if Dispose was never called.
        /// </summary>
        ~InspectorsEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }

    /// <summary>
    /// Has the same COM attributes as the other helpers, and forwards the single explorer event.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ExplorersEvents_SinkHelper : ExplorersEvents 
    {	
        /// <summary>
        /// Set by add_NewExplorer only after Advise has returned a cookie.
        /// </summary>
        public ExplorersEvents_NewExplorerEventHandler m_NewExplorerDelegate = null;
        public int m_dwCookie;

        /// <summary>
        /// Forwards the explorer object to the delegate if one is set, and otherwise returns
        /// without effect.
        /// </summary>
        public void NewExplorer(Explorer a)
        {
            if ((m_NewExplorerDelegate != null))
            {
                m_NewExplorerDelegate.Invoke(a);
                return;
            }
        }

        /// <summary>
        /// Resets the cookie and delegate to their defaults.
        /// </summary>
        internal ExplorersEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NewExplorerDelegate = null;
        }
    }

    internal sealed partial class ExplorersEvents_EventProvider : ExplorersEvents_Event, IDisposable 
    {
        /// <summary>
        /// Stores the container cast in the constructor. Init uses it to look up the explorer
        /// events connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per add_NewExplorer call. It is null before the first add and after the
        /// last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same steps as the other Init methods, using this provider's own interface id.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These 16 bytes form the interface id passed to FindConnectionPoint for this
            // provider.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        120,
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
                        70});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a fresh helper under the lock, calling Init first if no connection
        /// point is held.
        /// </summary>
        public void add_NewExplorer(ExplorersEvents_NewExplorerEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                ExplorersEvents_SinkHelper sinkHelper = new ExplorersEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_NewExplorerDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Unsubscribes only the first helper whose delegate equals handler. Emptying the list
        /// releases the connection point, and the next add_ finds it again.
        /// </summary>
        public void remove_NewExplorer(ExplorersEvents_NewExplorerEventHandler handler)
        {
            lock(this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    for (
                    ; (index < this.m_aEventSinkHelpers.Count); 
                    index = (index + 1))
                    {
                        ExplorersEvents_SinkHelper sinkHelper = ((ExplorersEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_NewExplorerDelegate != null) 
                                    && sinkHelper.m_NewExplorerDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((this.m_aEventSinkHelpers.Count == 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts the container. The connection point is looked up lazily.
        /// </summary>
        public ExplorersEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Passes this provider, the connection point and the helper list to EventSinks.Unadvise,
        /// then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes the same EventSinks.Unadvise call when the provider is collected without Dispose.
        /// </summary>
        ~ExplorersEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }

    /// <summary>
    /// Implements a ten-event application interface. Each callback is paired with the delegate
    /// field of the same name.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ApplicationEvents_11_SinkHelper : ApplicationEvents_11 
    {	
        /// <summary>
        /// All ten delegate fields start null, so callbacks with no delegate set return without
        /// effect.
        /// </summary>
        public ApplicationEvents_11_ItemSendEventHandler m_ItemSendDelegate = null;
        public ApplicationEvents_11_NewMailEventHandler m_NewMailDelegate = null;
        public ApplicationEvents_11_ReminderEventHandler m_ReminderDelegate = null;
        public ApplicationEvents_11_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate = null;
        public ApplicationEvents_11_StartupEventHandler m_StartupDelegate = null;
        public ApplicationEvents_11_QuitEventHandler m_QuitDelegate = null;
        public ApplicationEvents_11_AdvancedSearchCompleteEventHandler m_AdvancedSearchCompleteDelegate = null;
        public ApplicationEvents_11_AdvancedSearchStoppedEventHandler m_AdvancedSearchStoppedDelegate = null;
        public ApplicationEvents_11_MAPILogonCompleteEventHandler m_MAPILogonCompleteDelegate = null;
        public ApplicationEvents_11_NewMailExEventHandler m_NewMailExDelegate = null;
        public int m_dwCookie;
        
        /// <summary>
        /// The item arrives as object, and b is passed by ref so that the handler's value for it
        /// returns to the COM caller.
        /// </summary>
        public void ItemSend(object a, ref bool b)
        {
            if ((m_ItemSendDelegate != null))
            {
                m_ItemSendDelegate.Invoke(a, ref b);
                return;
            }
        }
        
        /// <summary>
        /// Has no arguments, and only invokes the delegate when one is set.
        /// </summary>
        public void NewMail()
        {
            if ((m_NewMailDelegate != null))
            {
                m_NewMailDelegate.Invoke();
                return;
            }
        }
        
        /// <summary>
        /// Passes the reminder argument through as object, unchanged.
        /// </summary>
        public void Reminder(object a)
        {
            if ((m_ReminderDelegate != null))
            {
                m_ReminderDelegate.Invoke(a);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the property pages object to the delegate, if one is set.
        /// </summary>
        public void OptionsPagesAdd(PropertyPages a)
        {
            if ((m_OptionsPagesAddDelegate != null))
            {
                m_OptionsPagesAddDelegate.Invoke(a);
                return;
            }
        }
        
        /// <summary>
        /// Has no arguments, and does nothing when no delegate is set.
        /// </summary>
        public void Startup()
        {
            if ((m_StartupDelegate != null))
            {
                m_StartupDelegate.Invoke();
                return;
            }
        }
        
        /// <summary>
        /// Has no arguments, and invokes only the quit delegate.
        /// </summary>
        public void Quit()
        {
            if ((m_QuitDelegate != null))
            {
                m_QuitDelegate.Invoke();
                return;
            }
        }
        
        /// <summary>
        /// Passes the search object to the completion delegate.
        /// </summary>
        public void AdvancedSearchComplete(Search a)
        {
            if ((m_AdvancedSearchCompleteDelegate != null))
            {
                m_AdvancedSearchCompleteDelegate.Invoke(a);
                return;
            }
        }
        
        /// <summary>
        /// Passes the search object to the stopped delegate. This is kept separate from the
        /// completion delegate.
        /// </summary>
        public void AdvancedSearchStopped(Search a)
        {
            if ((m_AdvancedSearchStoppedDelegate != null))
            {
                m_AdvancedSearchStoppedDelegate.Invoke(a);
                return;
            }
        }
        
        /// <summary>
        /// Has no arguments, and only invokes the delegate when one is set.
        /// </summary>
        public void MAPILogonComplete()
        {
            if ((m_MAPILogonCompleteDelegate != null))
            {
                m_MAPILogonCompleteDelegate.Invoke();
                return;
            }
        }
        
        /// <summary>
        /// Passes the string through unchanged. A null string is forwarded as null.
        /// </summary>
        public void NewMailEx(string a)
        {
            if ((m_NewMailExDelegate != null))
            {
                m_NewMailExDelegate.Invoke(a);
                return;
            }
        }

        /// <summary>
        /// Resets the cookie and all ten delegate fields to their defaults. Only this assembly can
        /// construct the helper.
        /// </summary>
        internal ApplicationEvents_11_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemSendDelegate = null;
            m_NewMailDelegate = null;
            m_ReminderDelegate = null;
            m_OptionsPagesAddDelegate = null;
            m_StartupDelegate = null;
            m_QuitDelegate = null;
            m_AdvancedSearchCompleteDelegate = null;
            m_AdvancedSearchStoppedDelegate = null;
            m_MAPILogonCompleteDelegate = null;
            m_NewMailExDelegate = null;
        }
    }
}
