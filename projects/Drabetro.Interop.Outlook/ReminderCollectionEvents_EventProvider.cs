/*
 * Maps six .NET reminder-collection events onto a single COM connection point of a container. All
 * the add accessors share one lazy Init, one connection point and one helper list, so helpers for
 * different events sit side by side. Each add registers its own helper through Advise and sets
 * only that event's delegate field. The COM source calls every registered helper, so a helper set
 * up for one event ignores the other events' callbacks. Each remove unregisters the first helper
 * whose field for that event equals the handler. The connection point is released only when the
 * shared list becomes empty, and one lock on the instance covers all twelve accessors.
 */
namespace Drabetro.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class ReminderCollectionEvents_EventProvider : ReminderCollectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the helpers for all six events together, so its Count includes every event's
        /// handlers.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add of any event. It is reset to null when the last helper across
        /// all events is removed.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor and read only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        public event ReminderCollectionEvents_BeforeReminderShowEventHandler BeforeReminderShow
        {
            add
            {
                // Because the lock is the instance itself, this accessor waits for any add or
                // remove of the other five events on the same provider.
                Monitor.Enter(this);
                try
                {
                    // A null connection point means either that nothing has been added yet or that
                    // the last helper was removed. In both cases Init looks up the connection
                    // point again and starts a fresh list.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The delegate field is assigned only after Advise returns. A callback that
                    // arrives in between finds the field null and is skipped by the helper.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_BeforeReminderShowDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // The list is null when no handler of any event is currently added. In that
                    // case removal does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // Helpers made for the other five events have this field null, so
                                // they are skipped even though they share the list.
                                if ((helper.m_BeforeReminderShowDelegate != null) && helper.m_BeforeReminderShowDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count is the list size before RemoveAt and covers every
                                    // event. For example, with one BeforeReminderShow handler and
                                    // one Snooze handler added, count is 2, so removing either one
                                    // keeps the connection point. Removing the remaining handler
                                    // then sees count 1 and releases the connection point.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        public event ReminderCollectionEvents_ReminderAddEventHandler ReminderAdd
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        // Adding to any of the six events first makes sure the shared connection
                        // point exists. Registration then always uses that one connection point.
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only this field is set. The helper's other five delegate fields stay null,
                    // so it acts only on ReminderAdd callbacks.
                    helper.m_ReminderAddDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // The scan starts at index 0 and stops at the first match. If the
                                // same handler was added twice, two removes are needed to
                                // unregister both helpers.
                                if ((helper.m_ReminderAddDelegate != null) && helper.m_ReminderAddDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    // The cookie saved at add time identifies exactly this
                                    // helper's registration with the connection point.
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        public event ReminderCollectionEvents_ReminderChangeEventHandler ReminderChange
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // With two ReminderChange handlers added, the source calls two helpers, and
                    // each one invokes only its own handler, once.
                    helper.m_ReminderChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // Example: for helpers [ReminderAdd A, ReminderChange B], count is
                                // 2. Removing B checks index 0 (field null, so skipped), then
                                // matches at index 1. That helper is removed and unadvised, and
                                // the loop ends with the connection point still held.
                                if ((helper.m_ReminderChangeDelegate != null) && helper.m_ReminderChangeDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        public event ReminderCollectionEvents_ReminderFireEventHandler ReminderFire
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The delegate is stored as given. Equality on it at removal time decides
                    // which helper is dropped.
                    helper.m_ReminderFireDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                if ((helper.m_ReminderFireDelegate != null) && helper.m_ReminderFireDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                // The loop stops after checking index count - 1. A handler that
                                // matches no helper leaves the list and all registrations
                                // untouched.
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        public event ReminderCollectionEvents_ReminderRemoveEventHandler ReminderRemove
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The helper forwards this event without arguments, so the handler receives
                    // none.
                    helper.m_ReminderRemoveDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                if ((helper.m_ReminderRemoveDelegate != null) && helper.m_ReminderRemoveDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        // ReleaseComObject drops the runtime's reference to the
                                        // connection point. Nulling both fields afterwards makes
                                        // the next add of any of the six events call Init again.
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        public event ReminderCollectionEvents_SnoozeEventHandler Snooze
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ReminderCollectionEvents_SinkHelper helper = new ReminderCollectionEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Like every add here, this creates a separate registration. Three Snooze
                    // handlers therefore mean three helpers, each called by the source.
                    helper.m_SnoozeDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ReminderCollectionEvents_SinkHelper helper = (ReminderCollectionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // A Snooze handler that was also added to another event is matched
                                // only through this field, so only the Snooze helper is removed.
                                if ((helper.m_SnoozeDelegate != null) && helper.m_SnoozeDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        private void Init()
        {
            IConnectionPoint point = null;
            // Guid(byte[]) requires exactly 16 bytes. The result is the id of the event interface
            // whose connection point is requested from the container.
            Guid riid = new Guid(new byte[] { 178, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            // Init runs only while the connection point is null, which in this class goes together
            // with a null list. The new empty list therefore starts the helper collection over.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public ReminderCollectionEvents_EventProvider(object container)
        {
            // Only the cast happens here. A container that is not an IConnectionPointContainer
            // throws InvalidCastException before any event is used.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the finalizer's clean-up and then suppresses it so it is not run again by the collector.
        /// </summary>
        public void Dispose()
        {
            // Passes the fields as they stand now. Both are null when no handler of any event is
            // currently added.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        ~ReminderCollectionEvents_EventProvider()
        {
            // Reached only if Dispose did not run, because Dispose suppresses finalization.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }
}
