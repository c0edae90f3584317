/*
 * Declares COM-imported interfaces for an action collection and a single action. It also provides
 * the managed code that turns COM connection-point callbacks into .NET event handlers for
 * reminder-collection and view-collection events. Each event provider holds its event source only
 * through a weak reference. When the first handler is added, the provider asks that source for the
 * connection point with a fixed interface id. Every add_ call creates a fresh sink helper, advises
 * it on that connection point, stores the returned cookie in the helper and keeps the helper in
 * one shared list. The matching remove_ call unadvises the first helper whose delegate equals the
 * handler and releases the connection point once the list is empty, so a later add_ starts over.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Dual, dispatchable COM interface: callers can bind through the vtable or through IDispatch,
    /// and in the IDispatch case each member's DispId is the dispatch id used. Deriving from
    /// IEnumerable lets managed code walk the collection with foreach.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("0006303E-0000-0000-C000-000000000046")]
    [ComImport]
    public interface Actions : IEnumerable
    {
        /// <summary>
        /// The ids 0xf000, 0xf00a, 0xf00b and 0xf001 are reused on Action for members with the same
        /// names and types.
        /// </summary>
        [DispId(0xf000)]
        Drabetro.Interop.Outlook.Application Application { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf00a)]
        Drabetro.Interop.Outlook.OlObjectClass Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf00a)] get; }
        [DispId(0xf00b)]
        Drabetro.Interop.Outlook.NameSpace Session { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf00b)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Parent is marshaled as a bare IDispatch pointer typed as object, so callers must cast it
        /// or late-bind it themselves.
        /// </summary>
        [DispId(0xf001)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Count is read-only here; this interface changes the collection only through Add and
        /// Remove.
        /// </summary>
        [DispId(80)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }
        /// <summary>
        /// Default member (DispId 0). The index is typed object and marshaled as a VARIANT
        /// (UnmanagedType.Struct), so this declaration does not itself restrict it to a number.
        /// </summary>
        [DispId(0)]
        Interop.MSOUTL.Action this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Takes no arguments and returns an Action interface pointer, which is then configured
        /// through that interface's setters.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Interop.MSOUTL.Action Add();
        /// <summary>
        /// Unlike the indexer, Remove accepts only an int, not a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        void Remove([In] int Index);
    }

    /// <summary>
    /// Single-item counterpart of Actions, also dual and dispatchable; each settable property uses
    /// one DispId for both its getter and its setter.
    /// </summary>
    [Guid("00063043-0000-0000-C000-000000000046"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Action
    {
        [DispId(0xf000)]
        Drabetro.Interop.Outlook.Application Application { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf00a)]
        Drabetro.Interop.Outlook.OlObjectClass Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf00a)] get; }
        [DispId(0xf00b)]
        Drabetro.Interop.Outlook.NameSpace Session { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf00b)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf001)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xf001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Enum-typed properties such as CopyLike have no MarshalAs override and cross the COM
        /// boundary as their underlying integer value.
        /// </summary>
        [DispId(100)]
        Drabetro.Interop.Outlook.OlActionCopyLike CopyLike
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [param: In] set;
        }
        /// <summary>
        /// bool with no MarshalAs: in a COM interface method the default marshaling for bool is
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(0x67)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set;
        }
        /// <summary>
        /// String properties marshal as BSTR in both directions; the setter's In attribute means
        /// the value is passed in only and is never copied back.
        /// </summary>
        [DispId(0x1a)]
        string MessageClass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x3001)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3001)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3001)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x3d)]
        string Prefix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        [DispId(0x65)]
        Drabetro.Interop.Outlook.OlActionReplyStyle ReplyStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set;
        }
        [DispId(0x66)]
        Drabetro.Interop.Outlook.OlActionResponseStyle ResponseStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set;
        }
        [DispId(0x69)]
        Drabetro.Interop.Outlook.OlActionShowOn ShowOn
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set;
        }
        /// <summary>
        /// Execute's result comes back as a late-bound IDispatch object whose concrete type this
        /// interface does not declare.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Execute();
    }

    /// <summary>
    /// Sink object handed to the connection point. With ClassInterface None, no class interface is
    /// generated, so COM reaches it only through the ReminderCollectionEvents interface it
    /// implements. The provider creates one instance per subscription and assigns exactly one of
    /// its delegate fields.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ReminderCollectionEvents_SinkHelper : ReminderCollectionEvents
    {
        /// <summary>
        /// The delegate fields are public so the event provider can assign them after Advise and
        /// compare them when remove_ looks for a handler.
        /// </summary>
        public ReminderCollectionEvents_BeforeReminderShowEventHandler m_BeforeReminderShowDelegate;
        public ReminderCollectionEvents_ReminderAddEventHandler m_ReminderAddDelegate;
        public ReminderCollectionEvents_ReminderChangeEventHandler m_ReminderChangeDelegate;
        public ReminderCollectionEvents_ReminderFireEventHandler m_ReminderFireDelegate;
        public ReminderCollectionEvents_ReminderRemoveEventHandler m_ReminderRemoveDelegate;
        public ReminderCollectionEvents_SnoozeEventHandler m_SnoozeDelegate;
        /// <summary>
        /// Cookie that IConnectionPoint.Advise writes through its out argument; the provider later
        /// passes it to Unadvise. It stays 0 until Advise succeeds.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Every callback checks its delegate for null first. A helper carries only one non-null
        /// delegate, and the provider sets it after Advise, so callbacks for other events, or
        /// callbacks that arrive before the assignment, are dropped without error.
        /// </summary>
        public void BeforeReminderShow(ref bool Cancel)
        {
            if (this.m_BeforeReminderShowDelegate != null)
            {
                // Cancel is passed by ref, so a value the handler writes flows back to the COM
                // caller.
                this.m_BeforeReminderShowDelegate(ref Cancel);
            }
        }

        public void ReminderAdd(Reminder Reminder)
        {
            if (this.m_ReminderAddDelegate != null)
            {
                this.m_ReminderAddDelegate(Reminder);
            }
        }

        public void ReminderChange(Reminder Reminder)
        {
            if (this.m_ReminderChangeDelegate != null)
            {
                this.m_ReminderChangeDelegate(Reminder);
            }
        }

        public void ReminderFire(Reminder Reminder)
        {
            if (this.m_ReminderFireDelegate != null)
            {
                this.m_ReminderFireDelegate(Reminder);
            }
        }

        /// <summary>
        /// This callback receives no reminder argument, so its handler takes none either.
        /// </summary>
        public void ReminderRemove()
        {
            if (this.m_ReminderRemoveDelegate != null)
            {
                this.m_ReminderRemoveDelegate();
            }
        }

        public void Snooze(Reminder Reminder)
        {
            if (this.m_SnoozeDelegate != null)
            {
                this.m_SnoozeDelegate(Reminder);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; every delegate field starts null, and
        /// m_dwCookie stays 0 until Advise fills it.
        /// </summary>
        internal ReminderCollectionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_BeforeReminderShowDelegate = null;
            this.m_ReminderAddDelegate = null;
            this.m_ReminderChangeDelegate = null;
            this.m_ReminderFireDelegate = null;
            this.m_ReminderRemoveDelegate = null;
            this.m_SnoozeDelegate = null;
        }
    }

    /// <summary>
    /// Implements the reminder-collection event interface by turning each add_ and remove_ into a
    /// connection-point subscription. All add_ and remove_ methods lock on the instance, so they
    /// run one at a time.
    /// </summary>
    internal sealed class ReminderCollectionEvents_EventProvider : ReminderCollectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Sink helpers for all six reminder events, kept together in one list; null until Init
        /// runs, and null again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point obtained lazily by Init; Init and the last-removal branch of each
        /// remove_ set it together with m_aEventSinkHelpers.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Short weak reference, so the provider does not keep the event source alive; the source
        /// must still be reachable whenever Init runs.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// The cast runs here, so a non-null object that does not implement
        /// IConnectionPointContainer throws InvalidCastException at construction rather than at the
        /// first add_.
        /// </summary>
        public ReminderCollectionEvents_EventProvider(object ConnectionPointContainerObject)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) ConnectionPointContainerObject, false);
        }

        /// <summary>
        /// Each call creates its own helper and subscription. Adding handlers A and B gives two
        /// helpers, two Advise calls and two cookies. Adding A twice also gives two subscriptions,
        /// and A then runs twice per event.
        /// </summary>
        public void add_BeforeReminderShow(ReminderCollectionEvents_BeforeReminderShowEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                // Passing lockTaken lets the finally block release the monitor only if it was
                // actually acquired.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    // Runs on the first subscription, or on the first one after the list was
                    // emptied: Init looks up the connection point and creates a fresh list.
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                // Advise runs before the delegate is set and before the helper joins the list. If
                // Advise throws, nothing is recorded. The helper's null check covers any callback
                // delivered before the assignment below.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_BeforeReminderShowDelegate = handler;
                // Once listed, the helper is what remove_ searches and what Dispose and the
                // finalizer pass on for unadvising.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_BeforeReminderShow, but this fills m_ReminderAddDelegate; every
        /// reminder event shares one connection point and one helper list.
        /// </summary>
        public void add_ReminderAdd(ReminderCollectionEvents_ReminderAddEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ReminderAddDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps, filling m_ReminderChangeDelegate on a new helper.
        /// </summary>
        public void add_ReminderChange(ReminderCollectionEvents_ReminderChangeEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ReminderChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps, filling m_ReminderFireDelegate on a new helper.
        /// </summary>
        public void add_ReminderFire(ReminderCollectionEvents_ReminderFireEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ReminderFireDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps, filling m_ReminderRemoveDelegate; the handler is parameterless, matching the
        /// sink callback.
        /// </summary>
        public void add_ReminderRemove(ReminderCollectionEvents_ReminderRemoveEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ReminderRemoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps, filling m_SnoozeDelegate on a new helper.
        /// </summary>
        public void add_Snooze(ReminderCollectionEvents_SnoozeEventHandler handler)
        {
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ReminderCollectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_SnoozeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Hands the current connection point and helper list to EventSinks.Unadvise, then calls
        /// GC.SuppressFinalize so the finalizer will not run for this instance.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called; unlike add_ and remove_, it does not take the
        /// instance lock.
        /// </summary>
        ~ReminderCollectionEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

        /// <summary>
        /// Called only from an add_ method, under the lock, when no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            // Interface id requested from the container; sinks later passed to Advise on the
            // returned point are expected to implement that interface.
            Guid riid = new Guid(0x630b2, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70);
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out point);
            // The list is created together with the connection point, so the two are always set up
            // as a pair.
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Scans the shared list for the first helper whose BeforeReminderShow delegate equals the
        /// handler (Delegate.Equals compares target and method), removes it and unadvises its
        /// cookie. A handler that was never added, or a call made before any add_, changes nothing.
        /// </summary>
        public void remove_BeforeReminderShow(ReminderCollectionEvents_BeforeReminderShowEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, so count <= 1 means the list has just become
                    // empty. The loop bound stays valid because the loop breaks right after the
                    // removal.
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_BeforeReminderShowDelegate != null) && helper.m_BeforeReminderShowDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: the list holds helpers for A (BeforeReminderShow) and B
                            // (Snooze), so count is 2. Removing A leaves B and keeps the
                            // connection point. Removing B then sees count 1, releases the
                            // connection point and nulls both fields, so the next add_ calls Init
                            // again.
                            if (count <= 1)
                            {
                                // Drops this wrapper's reference to the connection point once no
                                // sink of any reminder event remains.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search and teardown as remove_BeforeReminderShow, matching m_ReminderAddDelegate.
        /// Each call removes one helper, so a handler added twice needs two removes.
        /// </summary>
        public void remove_ReminderAdd(ReminderCollectionEvents_ReminderAddEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReminderAddDelegate != null) && helper.m_ReminderAddDelegate.Equals(handler))
                        {
                            // Helpers for other events sit in the same list; their own delegate
                            // field for this event is null, so the null test skips them.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search and teardown, matching m_ReminderChangeDelegate.
        /// </summary>
        public void remove_ReminderChange(ReminderCollectionEvents_ReminderChangeEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReminderChangeDelegate != null) && helper.m_ReminderChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search and teardown, matching m_ReminderFireDelegate.
        /// </summary>
        public void remove_ReminderFire(ReminderCollectionEvents_ReminderFireEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReminderFireDelegate != null) && helper.m_ReminderFireDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search and teardown, matching the parameterless m_ReminderRemoveDelegate.
        /// </summary>
        public void remove_ReminderRemove(ReminderCollectionEvents_ReminderRemoveEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReminderRemoveDelegate != null) && helper.m_ReminderRemoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search and teardown, matching m_SnoozeDelegate; this too releases the connection
        /// point only when the shared list empties.
        /// </summary>
        public void remove_Snooze(ReminderCollectionEvents_SnoozeEventHandler handler)
        {
            int count;
            int index;
            ReminderCollectionEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_SnoozeDelegate != null) && helper.m_SnoozeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    /// <summary>
    /// Same provider pattern for view-collection events: ViewAdd and ViewRemove share one
    /// connection point and one list of _ViewsEvents_SinkHelper objects.
    /// </summary>
    internal sealed class _ViewsEvents_EventProvider : _ViewsEvents_Event, IDisposable
    {
        /// <summary>
        /// Helper list for both view events; null before the first add_ and after the last matching
        /// remove_.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Weak reference to the view event source; Init dereferences it, so the source must be
        /// alive when the first handler is added.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        public _ViewsEvents_EventProvider(object ConnectionPointContainerObject)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) ConnectionPointContainerObject, false);
        }

        /// <summary>
        /// Adds one subscription per call, locking, initializing lazily and advising before
        /// storing, exactly as the reminder provider does.
        /// </summary>
        public void add_ViewAdd(_ViewsEvents_ViewAddEventHandler handler)
        {
            _ViewsEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _ViewsEvents_SinkHelper();
                // The cookie goes straight into the helper's field, so remove_ can unadvise that
                // exact subscription.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ViewAddDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps, filling m_ViewRemoveDelegate on a new helper.
        /// </summary>
        public void add_ViewRemove(_ViewsEvents_ViewRemoveEventHandler handler)
        {
            _ViewsEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _ViewsEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ViewRemoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Passes the connection point and helper list to EventSinks.Unadvise, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer path for a provider that was never disposed; it makes the same
        /// EventSinks.Unadvise call without locking.
        /// </summary>
        ~_ViewsEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }

        /// <summary>
        /// Called under the lock from add_ViewAdd or add_ViewRemove when no connection point is
        /// held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            // Interface id this provider requests from the container; it differs from the one the
            // reminder provider uses.
            Guid riid = new Guid(0x630a5, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70);
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Removes the first helper whose ViewAdd delegate equals the handler and unadvises it. An
        /// unknown handler, or a call before any add_, leaves everything unchanged.
        /// </summary>
        public void remove_ViewAdd(_ViewsEvents_ViewAddEventHandler handler)
        {
            int count;
            int index;
            _ViewsEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (_ViewsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ViewAddDelegate != null) && helper.m_ViewAddDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was read before RemoveAt: 1 means the last view sink just
                            // left, so the connection point is released and both fields are reset
                            // for a later Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Mirror of remove_ViewAdd for m_ViewRemoveDelegate, removing at most one helper per call.
        /// </summary>
        public void remove_ViewRemove(_ViewsEvents_ViewRemoveEventHandler handler)
        {
            int count;
            int index;
            _ViewsEvents_SinkHelper helper;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper = (_ViewsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ViewRemoveDelegate != null) && helper.m_ViewRemoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens only when no helper for either view event
                            // remains in the shared list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
