/*
 * Turns .NET handler subscriptions for one event into COM connection-point registrations on a
 * container object. The constructor only stores the container. The first add calls Init, which
 * looks up the connection point and creates the helper list. Every add then registers a new sink
 * helper that holds the handler and its cookie. Remove unregisters the first helper whose delegate
 * equals the handler. When that helper was the last one, remove releases the connection point and
 * clears both fields, so a later add starts over with Init.
 */
namespace Drabetro.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class NameSpaceEvents_EventProvider : NameSpaceEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink helper per successful add, in add order. It is null before the first add
        /// and after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public event NameSpaceEvents_OptionsPagesAddEventHandler OptionsPagesAdd
        {
            add
            {
                // Locking on the instance makes every add and remove on this provider run one at a
                // time.
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    NameSpaceEvents_SinkHelper helper = new NameSpaceEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise runs before the helper is put in the list. If Advise throws, nothing
                    // is recorded, and the finally block still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OptionsPagesAddDelegate = value;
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
                    // When nothing was added, or everything was removed, the list is null and
                    // remove does nothing. Adding the same delegate twice creates two helpers, and
                    // each remove drops only the first match.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                NameSpaceEvents_SinkHelper helper = (NameSpaceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                if ((helper.m_OptionsPagesAddDelegate != null) && helper.m_OptionsPagesAddDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count was read before RemoveAt, so a count of 1 means the
                                    // list is now empty. For example, adding one handler and then
                                    // removing it releases the connection point.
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
            // The Guid(byte[]) constructor needs exactly 16 bytes. They form the id of the event
            // interface whose connection point is requested.
            Guid riid = new Guid(new byte[] { 140, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public NameSpaceEvents_EventProvider(object container)
        {
            // A container that does not implement IConnectionPointContainer fails here with
            // InvalidCastException. No connection point is looked up until the first add.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the finalizer's clean-up and then suppresses it so the finalizer does not run a second time.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        ~NameSpaceEvents_EventProvider()
        {
            // Runs only when Dispose was not called. Both fields are null here if no handler is
            // currently added.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }
}
