/*
 * Bridges COM connection-point events to .NET delegates. Each sink helper implements an event
 * interface. When the COM source calls one of its methods, the helper passes the arguments on to
 * the delegate stored for that method, if one is set. Each event provider wraps an object cast to
 * IConnectionPointContainer and finds its connection point lazily, on the first handler add. Every
 * add creates a fresh helper, advises it and keeps it in a list with its cookie. Removing the last
 * helper releases the connection point and clears the list, so the next add starts over. Add and
 * remove change this state only while holding a lock on the provider.
 */
namespace Drabetro.Interop.Outlook {

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    // Summary:
    //     Provides connection point support for connectable objects. 
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class InspectorEvents_SinkHelper : InspectorEvents 
    {
        // Summary:
        //     Delegate used to call back to consumer.
        public InspectorEvents_ActivateEventHandler m_ActivateDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public InspectorEvents_DeactivateEventHandler m_DeactivateDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public InspectorEvents_CloseEventHandler m_CloseDelegate;

        // Summary:
        //     The connection point cookie for this sink helper.
        public int m_dwCookie;

        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void Activate ()
        {
            // A connection point calls the fired method on every advised sink. A helper whose
            // Activate slot is null therefore returns here without effect, so a consumer can
            // listen to only some of the interface's events.
            if (m_ActivateDelegate != null)
                m_ActivateDelegate();
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void Deactivate ()
        {
            // Helpers registered only for other events reach this method with a null delegate and
            // do nothing. Any exception thrown by the handler is not caught here.
            if (m_DeactivateDelegate != null)
                m_DeactivateDelegate();
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void Close ()
        {
            // Only the stored delegate runs, and it takes no arguments. With no delegate, the call
            // from the source is a no-op.
            if (m_CloseDelegate != null)
                m_CloseDelegate();
        }

        /// <summary>
        /// Starts with cookie zero and no delegates. The code that creates the helper must advise
        /// it, then copy in the returned cookie and the delegate to forward to.
        /// </summary>
        internal InspectorEvents_SinkHelper()
        { 
            // The cookie stays zero until the value returned by Advise is written back. Unadvise
            // later needs that returned value, not zero.
            m_dwCookie = 0;
            m_ActivateDelegate = null;
            m_DeactivateDelegate = null;
            m_CloseDelegate = null;
            return;
        }

    };
    
    // Summary:
    //     Provides connection point event generation for the InspectorEvents_10_Event
    //     interface. 
    internal sealed partial class InspectorEvents_10_EventProvider : InspectorEvents_10_Event, System.IDisposable
    {
        /// <summary>
        /// Source object passed to the constructor. It is kept for the provider's lifetime so that
        /// Init can look up the connection point again after the last handler has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, in add order. It is null before the first add
        /// and again after the last removal, and the remove methods test for that null before
        /// scanning.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the connection point has not been looked up yet, or has been released. Each
        /// add method checks this null to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for one event interface and creates an empty helper list.
        /// It is called only from add methods while the lock is held. If FindConnectionPoint
        /// throws, neither field is assigned, so the next add tries again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Interface id of the event interface whose connection point is requested. Under
            // connection-point rules, Advise fails for a sink that does not implement the
            // interface with this id.
            Guid CPGuid = new Guid(0x0006302A, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46);
            // The result goes into a local first, so m_ConnectionPoint is assigned only after the
            // lookup returns.
            m_ConnectionPointContainer.FindConnectionPoint(ref CPGuid, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        /// <summary>
        /// Each add creates its own helper and makes its own Advise call. Adding the same delegate
        /// twice therefore gives two cookies and two calls per Activate event. Locking on this
        /// instance serialises adds, removes and the lazy Init.
        /// </summary>
        public void add_Activate(InspectorEvents_10_ActivateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // Runs on the first add, and on the first add after the last removal nulled the
                // connection point.
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is stored. If Advise throws, the list is unchanged
                // and no cookie is kept, and the finally block still releases the lock.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is stored as given, even when null. A null handler can never be
                // removed later, because remove skips helpers whose slot is null.
                helper.m_ActivateDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Finds the first helper whose Activate delegate equals the argument under Delegate.Equals
        /// (same method and target). It takes that helper out of the list and unadvises it. With no
        /// match, or before any add, nothing changes.
        /// </summary>
        public void remove_Activate(InspectorEvents_10_ActivateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means no handler is registered or the last one was already removed,
                // so there is nothing to search.
                if (m_aEventSinkHelpers != null) {
                    // The count is read before removal. It includes the helper about to be
                    // removed, which is what the iSink <= 1 test below depends on.
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        // Only the Activate slot is compared, so helpers registered for other
                        // events on this provider are never touched here.
                        if (helper.m_ActivateDelegate != null && helper.m_ActivateDelegate.Equals(a)) {
                            // The helper leaves the list before Unadvise, so if Unadvise throws,
                            // the helper stays out of the list.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie stored at add time identifies this helper's own
                            // connection to the source.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // An iSink of 1 means the list has just become empty. Example: add one
                            // Activate handler, then remove it. iSink is 1, so the connection
                            // point is released and both fields go null, and a later add runs Init
                            // again.
                            if (iSink <= 1) {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point. The field is nulled right after, so no later
                                // call uses the released wrapper.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so a delegate added twice needs two
                            // removes to detach both helpers.
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Same steps as add_Activate, except the handler goes into the Deactivate slot of a fresh
        /// helper with its own cookie.
        /// </summary>
        public void add_Deactivate(InspectorEvents_10_DeactivateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // Lazily finds the connection point, shared by every event of this provider.
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                // If Advise throws, nothing is stored and the lock is still released by the
                // finally block.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DeactivateDelegate = a;
                // The list holds helpers for all events of this provider together, so one list
                // serves every remove method.
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes at most one helper: the first whose Deactivate delegate equals the argument. A
        /// delegate that was never added leaves the state unchanged.
        /// </summary>
        public void remove_Deactivate(InspectorEvents_10_DeactivateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        // A helper added for a different event has a null Deactivate slot and is
                        // skipped.
                        if (helper.m_DeactivateDelegate != null && helper.m_DeactivateDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was taken before RemoveAt. A value of 1 means no helpers
                            // remain, so the shared connection point is released.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a Close handler by advising a new helper of its own. Repeated adds of the same
        /// delegate are not merged.
        /// </summary>
        public void add_Close(InspectorEvents_10_CloseEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                // The cookie written back here is what remove_Close later passes to Unadvise.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CloseDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Searches the shared list in add order and detaches the first helper whose Close delegate
        /// matches.
        /// </summary>
        public void remove_Close(InspectorEvents_10_CloseEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_CloseDelegate != null && helper.m_CloseDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing happens only when the removed helper was the last one,
                            // whichever event it served.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Registers a BeforeMaximize handler the same way as the other add methods: lazy Init, a
        /// fresh helper, Advise, then store.
        /// </summary>
        public void add_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this slot is set on the new helper. Remove matches on it later.
                helper.m_BeforeMaximizeDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Detaches the first helper whose BeforeMaximize delegate equals the argument, then
        /// releases the connection point if the list is now empty.
        /// </summary>
        public void remove_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeMaximizeDelegate != null && helper.m_BeforeMaximizeDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: helpers for Close and BeforeMaximize, removing
                            // BeforeMaximize gives iSink 2. The connection point stays, and the
                            // Close helper keeps receiving events.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a BeforeMinimize handler. Each call costs one Advise on the source.
        /// </summary>
        public void add_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // A null argument is stored but can never be matched by remove_BeforeMinimize.
                helper.m_BeforeMinimizeDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes the first matching BeforeMinimize helper and unadvises its cookie. Later
        /// duplicates stay registered.
        /// </summary>
        public void remove_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeMinimizeDelegate != null && helper.m_BeforeMinimizeDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Once released, m_aEventSinkHelpers is null, so a further remove
                            // returns without scanning.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a BeforeMove handler on its own helper and connection.
        /// </summary>
        public void add_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                // Advise is made under the lock, so a concurrent remove cannot release the
                // connection point during this call.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeMoveDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Detaches the first helper whose BeforeMove delegate equals the argument. The comparison
        /// uses Delegate.Equals, so an equal but separately created delegate also matches.
        /// </summary>
        public void remove_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeMoveDelegate != null && helper.m_BeforeMoveDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last removal nulls both fields, returning the provider to its
                            // freshly constructed state apart from the container.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a BeforeSize handler through a fresh helper, found connection point and new cookie.
        /// </summary>
        public void add_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                InspectorEvents_10_SinkHelper helper = new InspectorEvents_10_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper is stored only after Advise succeeds and the cookie is written back.
                helper.m_BeforeSizeDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes the first helper whose BeforeSize delegate equals the argument, unadvising it by
        /// its cookie.
        /// </summary>
        public void remove_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        InspectorEvents_10_SinkHelper helper = (InspectorEvents_10_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeSizeDelegate != null && helper.m_BeforeSizeDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With iSink of 1 the list has just become empty, so the connection
                            // point is released and the fields are reset.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when the object does not expose
        /// IConnectionPointContainer. No connection point is looked up until the first add.
        /// </summary>
        public InspectorEvents_10_EventProvider(object container)
        { 
            m_ConnectionPointContainer = (IConnectionPointContainer) container;
            return;
        }

        /// <summary>
        /// Passes the current connection point and helper list, either of which may be null, to
        /// EventSinks.Unadvise without taking the provider lock. It then suppresses finalization,
        /// so the finalizer does not repeat this call.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Runs only when Dispose was not called, on the finalizer thread, and passes the same two
        /// fields to EventSinks.Unadvise.
        /// </summary>
        ~InspectorEvents_10_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

    }
    
    // Summary:
    //     Provides connection point support for connectable objects. 
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class OutlookBarPaneEvents_SinkHelper : OutlookBarPaneEvents 
    {
        // Summary:
        //     Delegate used to call back to consumer.
        public OutlookBarPaneEvents_BeforeNavigateEventHandler m_BeforeNavigateDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public OutlookBarPaneEvents_BeforeGroupSwitchEventHandler m_BeforeGroupSwitchDelegate;

        // Summary:
        //     The connection point cookie for this sink helper.
        public int m_dwCookie;

        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void BeforeNavigate (OutlookBarShortcut Shortcut, ref bool Cancel)
        {
            // Cancel is passed by reference, so a handler that sets it changes the value the event
            // source sees after this call returns. With no delegate, Cancel is left as the source
            // sent it.
            if (m_BeforeNavigateDelegate != null)
                m_BeforeNavigateDelegate(Shortcut, ref Cancel);
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void BeforeGroupSwitch (OutlookBarGroup TargetGroup, ref bool Cancel)
        {
            // As with BeforeNavigate, the handler's write to Cancel flows back through the ref
            // parameter to the caller.
            if (m_BeforeGroupSwitchDelegate != null)
                m_BeforeGroupSwitchDelegate(TargetGroup, ref Cancel);
        }

        /// <summary>
        /// Starts with cookie zero and both delegates null. The provider fills in the cookie and
        /// one delegate after Advise succeeds.
        /// </summary>
        internal OutlookBarPaneEvents_SinkHelper()
        { 
            m_dwCookie = 0;
            m_BeforeNavigateDelegate = null;
            m_BeforeGroupSwitchDelegate = null;
            return;
        }

    }
    
    // Summary:
    //     Provides connection point event generation for the OutlookBarPaneEvents_Event
    //     interface. 
    internal sealed partial class OutlookBarPaneEvents_EventProvider : OutlookBarPaneEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Source object, cast once in the constructor and kept so the connection point can be
        /// found again after it has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// All added BeforeNavigate and BeforeGroupSwitch helpers share this list. It is null
        /// whenever no handler is registered.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add, and nulled again after the last remove. The add methods use
        /// this to trigger Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called under the lock by the add methods. It finds the connection point for this
        /// provider's interface id and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Interface id passed to FindConnectionPoint. The helpers advised on the resulting
            // connection point must implement that interface.
            Guid CPGuid = new Guid(0x0006307A, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46);
            m_ConnectionPointContainer.FindConnectionPoint(ref CPGuid, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        /// <summary>
        /// Creates and advises a new helper for the handler. Adding the same delegate twice yields
        /// two helpers and two calls per event.
        /// </summary>
        public void add_BeforeNavigate(OutlookBarPaneEvents_BeforeNavigateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                OutlookBarPaneEvents_SinkHelper helper = new OutlookBarPaneEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is dropped, the list is untouched and the finally
                // block releases the lock.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeNavigateDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes the first helper whose BeforeNavigate delegate equals the argument. Helpers for
        /// BeforeGroupSwitch have a null slot here and are skipped.
        /// </summary>
        public void remove_BeforeNavigate(OutlookBarPaneEvents_BeforeNavigateEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        OutlookBarPaneEvents_SinkHelper helper = (OutlookBarPaneEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeNavigateDelegate != null && helper.m_BeforeNavigateDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was read before RemoveAt, so 1 means the list is now empty
                            // and the connection point is released.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a BeforeGroupSwitch handler with its own helper and cookie, initialising the
        /// connection point first if needed.
        /// </summary>
        public void add_BeforeGroupSwitch(OutlookBarPaneEvents_BeforeGroupSwitchEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                OutlookBarPaneEvents_SinkHelper helper = new OutlookBarPaneEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this slot is filled. BeforeNavigate calls reaching this helper find a null
                // delegate and do nothing.
                helper.m_BeforeGroupSwitchDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Detaches one matching BeforeGroupSwitch helper. With no match or no list, the call
        /// changes nothing.
        /// </summary>
        public void remove_BeforeGroupSwitch(OutlookBarPaneEvents_BeforeGroupSwitchEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        OutlookBarPaneEvents_SinkHelper helper = (OutlookBarPaneEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_BeforeGroupSwitchDelegate != null && helper.m_BeforeGroupSwitchDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing on the last removal means a later add repeats
                            // FindConnectionPoint against the stored container.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Casting fails at construction if the object is not a connection point container. The
        /// lookup itself is deferred until the first add.
        /// </summary>
        public OutlookBarPaneEvents_EventProvider(object container)
        { 
            m_ConnectionPointContainer = (IConnectionPointContainer) container;
            return;
        }

        /// <summary>
        /// Forwards the possibly null connection point and list to EventSinks.Unadvise, then
        /// suppresses finalization so the finalizer does not repeat the call.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Reached only if Dispose never ran. It reads the fields without the lock.
        /// </summary>
        ~OutlookBarPaneEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

    }
    
    // Summary:
    //     Provides connection point support for connectable objects. 
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class SyncObjectEvents_SinkHelper : SyncObjectEvents 
    {
        // Summary:
        //     Delegate used to call back to consumer.
        public SyncObjectEvents_SyncStartEventHandler m_SyncStartDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public SyncObjectEvents_ProgressEventHandler m_ProgressDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public SyncObjectEvents_OnErrorEventHandler m_OnErrorDelegate;

        // Summary:
        //     Delegate used to call back to consumer.
        public SyncObjectEvents_SyncEndEventHandler m_SyncEndDelegate;

        // Summary:
        //     The connection point cookie for this sink helper.
        public int m_dwCookie;

        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void SyncStart ()
        {
            // SyncStart carries no arguments. Helpers registered for other sync events get this
            // call too and ignore it through the null check.
            if (m_SyncStartDelegate != null)
                m_SyncStartDelegate();
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void Progress (OlSyncState State, string Description, int Value, int Max)
        {
            // State, Description, Value and Max are passed through unchanged, without range
            // checks.
            if (m_ProgressDelegate != null)
                m_ProgressDelegate(State, Description, Value, Max);
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void OnError (int Code, string Description)
        {
            // Code and Description are handed straight to the handler. Nothing here interprets
            // them.
            if (m_OnErrorDelegate != null)
                m_OnErrorDelegate(Code, Description);
        }
        //
        // Summary:
        //     Method invoked by event source when connection point connection event occurs.
        //     This method calls back to the delegate the consumer registered, and invokes
        //     it to call back the consumer.
        public void SyncEnd ()
        {
            // Helpers registered for other sync events ignore this call, because their SyncEnd
            // slot is null.
            if (m_SyncEndDelegate != null)
                m_SyncEndDelegate();
        }

        /// <summary>
        /// Starts unadvised with every slot null. A provider later sets the cookie and exactly one
        /// delegate.
        /// </summary>
        internal SyncObjectEvents_SinkHelper()
        { 
            m_dwCookie = 0;
            m_SyncStartDelegate = null;
            m_ProgressDelegate = null;
            m_OnErrorDelegate = null;
            m_SyncEndDelegate = null;
            return;
        }

    }
    
    // Summary:
    //     Provides connection point event generation for the SyncObjectEvents_Event
    //     interface. 
    internal sealed partial class SyncObjectEvents_EventProvider : SyncObjectEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Container kept from construction, so Init can be rerun after the connection point has
        /// been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// A single list holds the helpers for all four sync events. It is null when none are
        /// registered.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared connection point. Null tells the add methods to call Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the sync event connection point and creates a new helper list. It runs only under
        /// the lock held by an add method.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Interface id of the sync event interface; SyncObjectEvents_SinkHelper implements
            // that interface.
            Guid CPGuid = new Guid(0x00063085, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 0x46);
            m_ConnectionPointContainer.FindConnectionPoint(ref CPGuid, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        /// <summary>
        /// Adds a SyncStart handler on a fresh helper with its own Advise cookie.
        /// </summary>
        public void add_SyncStart(SyncObjectEvents_SyncStartEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                SyncObjectEvents_SinkHelper helper = new SyncObjectEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // Set after Advise, so an event that arrives in between meets a null slot and is
                // skipped.
                helper.m_SyncStartDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes the first helper whose SyncStart delegate equals the argument and unadvises its
        /// cookie.
        /// </summary>
        public void remove_SyncStart(SyncObjectEvents_SyncStartEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        SyncObjectEvents_SinkHelper helper = (SyncObjectEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_SyncStartDelegate != null && helper.m_SyncStartDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // An iSink of 1 means the removed helper was the last of any sync
                            // event, so the connection point is released.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Registers a Progress handler. Each registration gets its own helper and cookie.
        /// </summary>
        public void add_Progress(SyncObjectEvents_ProgressEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                SyncObjectEvents_SinkHelper helper = new SyncObjectEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // A null handler is stored, but it can never be matched by remove_Progress later.
                helper.m_ProgressDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Scans the shared list in add order and detaches the first helper whose Progress delegate
        /// matches.
        /// </summary>
        public void remove_Progress(SyncObjectEvents_ProgressEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        SyncObjectEvents_SinkHelper helper = (SyncObjectEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: SyncStart and Progress helpers registered, removing
                            // Progress gives iSink 2. Only that helper is unadvised, and the
                            // connection point stays.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds an OnError handler through the same lazy Init, Advise and store sequence.
        /// </summary>
        public void add_OnError(SyncObjectEvents_OnErrorEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                SyncObjectEvents_SinkHelper helper = new SyncObjectEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the exception leaves this method with the list unchanged,
                // after the lock is released.
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Removes one OnError helper whose delegate equals the argument. Duplicates need one call
        /// each.
        /// </summary>
        public void remove_OnError(SyncObjectEvents_OnErrorEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        SyncObjectEvents_SinkHelper helper = (SyncObjectEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_OnErrorDelegate != null && helper.m_OnErrorDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Once the list is empty, the connection point is released and both
                            // fields are reset to null.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Adds a SyncEnd handler by advising a dedicated helper.
        /// </summary>
        public void add_SyncEnd(SyncObjectEvents_SyncEndEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                    Init();
                SyncObjectEvents_SinkHelper helper = new SyncObjectEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise( helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the SyncEnd slot is set, which is the slot remove_SyncEnd compares.
                helper.m_SyncEndDelegate = a;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// Detaches the first helper whose SyncEnd delegate equals the argument. Without a match,
        /// nothing is unadvised.
        /// </summary>
        public void remove_SyncEnd(SyncObjectEvents_SyncEndEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int iSink = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < iSink; i++) {
                        SyncObjectEvents_SinkHelper helper = (SyncObjectEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (helper.m_SyncEndDelegate != null && helper.m_SyncEndDelegate.Equals(a)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was taken before removal, so 1 here means no sync handlers
                            // remain.
                            if (iSink <= 1) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
            return;
        }

        /// <summary>
        /// The constructor only casts and stores the container. An object that is not a connection
        /// point container fails here with InvalidCastException.
        /// </summary>
        public SyncObjectEvents_EventProvider(object container)
        { 
            m_ConnectionPointContainer = (IConnectionPointContainer) container;
            return;
        }

        /// <summary>
        /// Hands the current state to EventSinks.Unadvise and then stops the finalizer from running
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Finalizer path for a provider that was never disposed. It forwards the same fields as
        /// Dispose.
        /// </summary>
        ~SyncObjectEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

    }

}
