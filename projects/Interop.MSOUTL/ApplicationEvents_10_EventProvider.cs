/*
 * Bridges the events of a COM connectable object to .NET events. Each handler added through one of
 * the nine event accessors gets its own sink helper, which is advised on the source's connection
 * point, and removing that handler unadvises the helper again. On the first add, Init looks up the
 * connection point through a weak reference to the source. The connection point is released when
 * the last helper is removed or when Dispose runs. Every accessor and the release path lock on the
 * provider instance, so adds, removes and release never overlap. The connection point and the
 * helper list are created together and cleared together.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Provides access to all the ApplicationEvents_10 events for a connectable object. A user of this
    /// class calls an XXXAdvise function to register their IApplicationEvents_10 interface and start
    /// receiving events on the connectable object.
    /// </summary>
    sealed internal partial class ApplicationEvents_10_EventProvider : Interop.MSOUTL.ApplicationEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the source, so the provider does not keep it alive. If the source has
        /// been collected before Init runs, Target returns null and the FindConnectionPoint call in
        /// Init throws a NullReferenceException.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per registered handler, in registration order, and each helper
        /// carries the cookie that Advise returned for it. It is null until the first add and is
        /// reset to null whenever the connection point is released, so a null list means nothing is
        /// subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point found by Init. Null means not yet initialized or already released, and
        /// every add accessor uses exactly that null test to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Constructor taking the source object.
        /// </summary>
        /// <param name="eventSource">Object whose connection points are queried for outgoing interfaces.
        ///  </param>
        public ApplicationEvents_10_EventProvider(object eventSource)
        {
            // The cast requires the source to implement IConnectionPointContainer, so a wrong
            // source fails here, when the provider is built, rather than on the first
            // subscription. Passing false makes this a short weak reference, which is cleared once
            // the source becomes eligible for finalization.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) eventSource, false);
        }
        
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            // Init is reached only from an add accessor, under the instance lock, after
            // m_ConnectionPoint was found null. So two threads cannot both initialize.
            IConnectionPoint pConnectionPoint = null;
            // Identifier of the outgoing event interface, built from its 16 bytes.
            // FindConnectionPoint asks the container for the connection point of exactly this
            // interface.
            System.Guid guid = new System.Guid(new byte[] {14, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70});
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out pConnectionPoint);
            // If FindConnectionPoint throws, neither field is assigned, the add accessor fails,
            // and the next add tries Init again from scratch.
            this.m_ConnectionPoint = (IConnectionPoint) pConnectionPoint;
            // A fresh, empty list goes with each new connection point, so cookies from an earlier
            // connection point never mix with the new one.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_ItemSendEventHandler ItemSend
        {
            // Each add creates a separate helper and makes a separate Advise call. Adding the same
            // delegate twice therefore yields two helpers with two cookies, and each later remove
            // takes out only one of them.
            add
            {
                bool lockTaken = false;
                try
                {
                    // Monitor.Enter with lockTaken lets the finally block exit only a lock that
                    // was really acquired, even if entering is interrupted.
                    Monitor.Enter(this, ref lockTaken);
                    // Lazy setup: the connection point is looked up on the first subscription, or
                    // again after the last one was removed.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    // Registers the helper with the source, which returns a cookie for this single
                    // connection. If Advise throws, the helper is never added to the list and the
                    // finally block still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // The cookie is what Unadvise needs later, both in remove and in
                    // ReleaseConnectionPoint.
                    helper.m_dwCookie = pdwCookie;
                    // Only the ItemSend delegate field is set on this helper. That is how the
                    // remove accessor tells ItemSend helpers apart from helpers created for the
                    // other events.
                    helper.m_ItemSendDelegate = value;
                    // The helper joins the list only after a successful Advise, so every listed
                    // helper has a live cookie.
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
            // Finds the first helper whose ItemSend delegate equals value, takes it off the list
            // and unadvises its cookie. Helpers made by other events are skipped because their
            // ItemSend field was never set here. If the list is null or no helper matches, nothing
            // happens.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is read once before the loop. The loop leaves with break right
                        // after RemoveAt, so the shortened list is never indexed with the old
                        // count.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Delegate.Equals compares target and method, so a new delegate built
                            // from the same method on the same object still matches the stored
                            // one.
                            if ((helper.m_ItemSendDelegate != null) && helper.m_ItemSendDelegate.Equals(value))
                            {
                                // The helper is removed from the list before Unadvise. If Unadvise
                                // throws, the helper is already gone from the list, and the
                                // exception passes out after the lock is released.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. For example, with three helpers across any events,
                                // removing one gives count 3 and the connection point stays. With
                                // a single helper, count is 1, the connection point is released,
                                // and the next add runs Init again.
                                if (count <= 1)
                                {
                                    // Drops the runtime callable wrapper's reference to the
                                    // connection point once no helper is advised on it.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only one matching helper is removed per call, so a handler added
                                // twice needs two removes.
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_NewMailEventHandler NewMail
        {
            // Same pattern as ItemSend: a new helper and a new Advise per added handler, with only
            // the NewMail field filled in.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_NewMailDelegate = value;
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
            // Matches on the NewMail field alone. When the last helper of any event goes, the
            // whole connection point is released.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // The list is null before the first add and after release, so removing at
                    // those times is a no-op.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_NewMailDelegate != null) && helper.m_NewMailDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_ReminderEventHandler Reminder
        {
            // Reminder handlers follow the same path: lazy Init, Advise, store the cookie and
            // delegate, then add to the list.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ReminderDelegate = value;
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
            // Removes the first helper whose Reminder delegate equals value. The count <= 1 check
            // still counts helpers of every event, not just Reminder.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ReminderDelegate != null) && helper.m_ReminderDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_OptionsPagesAddEventHandler OptionsPagesAdd
        {
            // Adds an OptionsPagesAdd handler through its own helper and cookie. A failure inside
            // leaves the list as it was.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OptionsPagesAddDelegate = value;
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
            // Removes one OptionsPagesAdd helper by delegate equality and unadvises its cookie
            // before the possible release.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OptionsPagesAddDelegate != null) && helper.m_OptionsPagesAddDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_StartupEventHandler Startup
        {
            // Startup handlers are advised the same way. Subscribing to a second event reuses the
            // existing connection point instead of calling Init.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_StartupDelegate = value;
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
            // Removing a Startup handler that was never added scans the whole list, finds no
            // match, and changes nothing.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_StartupDelegate != null) && helper.m_StartupDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_QuitEventHandler Quit
        {
            // Quit handlers get their own helper. Only m_QuitDelegate is set on it.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_QuitDelegate = value;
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
            // Removes one Quit helper. If it was the last helper of any kind, the connection point
            // and list are both cleared.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_QuitDelegate != null) && helper.m_QuitDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_AdvancedSearchCompleteEventHandler AdvancedSearchComplete
        {
            // AdvancedSearchComplete handlers are advised exactly like the other events, each with
            // its own cookie.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_AdvancedSearchCompleteDelegate = value;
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
            // Matches only helpers whose AdvancedSearchComplete field equals value. A null value
            // matches nothing because of the null check on the field.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_AdvancedSearchCompleteDelegate != null) && helper.m_AdvancedSearchCompleteDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_AdvancedSearchStoppedEventHandler AdvancedSearchStopped
        {
            // Adds an AdvancedSearchStopped handler, calling Init first if no connection point
            // exists yet.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_AdvancedSearchStoppedDelegate = value;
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
            // Removes the first AdvancedSearchStopped helper found, in registration order, and
            // unadvises it.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_AdvancedSearchStoppedDelegate != null) && helper.m_AdvancedSearchStoppedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Adds or removes the specified delegate.
        /// </summary>
        public event ApplicationEvents_10_MAPILogonCompleteEventHandler MAPILogonComplete
        {
            // MAPILogonComplete handlers go through the same lazy Init and Advise steps as the
            // other events.
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ApplicationEvents_10_SinkHelper helper = new ApplicationEvents_10_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_MAPILogonCompleteDelegate = value;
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
            // Removes one MAPILogonComplete helper by delegate equality, releasing the connection
            // point when the list empties.
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_MAPILogonCompleteDelegate != null) && helper.m_MAPILogonCompleteDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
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
        /// Dispose function.
        /// </summary>
        public void Dispose()
        {
            // Unadvises every sink and releases the connection point now, then suppresses the
            // finalizer so the GC does not run it later.
            this.ReleaseConnectionPoint();
            // Dispose can run more than once: a later call finds a null connection point in
            // ReleaseConnectionPoint and only repeats SuppressFinalize.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises all sink helpers and releases the connection point.
        /// </summary>
        private void ReleaseConnectionPoint()
        {
            // Takes the same instance lock as the event accessors, so it cannot run while a helper
            // is being added or removed.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // A null connection point means it was never initialized or was already released,
                // and nothing is done. A non-null connection point implies a non-null list,
                // because Init sets both and every release clears both.
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises each helper by its cookie, in list order, without removing helpers
                    // one by one; the whole list is dropped afterwards. If an Unadvise throws, the
                    // rest stay advised, the connection point is not released, and the exception
                    // passes out after the finally block exits the lock.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ApplicationEvents_10_SinkHelper helper = (ApplicationEvents_10_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after every cookie has been unadvised on it.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    // Clearing both fields lets a later add call Init again, and makes a later
                    // remove find a null list and do nothing.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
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
