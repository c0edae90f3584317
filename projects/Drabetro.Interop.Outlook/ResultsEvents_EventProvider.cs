/*
 * Connects three .NET item events to a single COM connection point found on a container. All add
 * accessors share one lazy Init, one connection point and one list, so helpers for different
 * events sit together in the list. Each add advises a fresh helper with only its own event's
 * delegate set. Each remove unadvises the first helper whose field for that event equals the
 * handler. Only when the list empties is the connection point released and both fields cleared,
 * and a lock on the instance serializes all six accessors.
 */
namespace Drabetro.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class ResultsEvents_EventProvider : ResultsEvents_Event, IDisposable
    {
        /// <summary>
        /// Shared by ItemAdd, ItemChange and ItemRemove helpers, so its Count spans all three
        /// events.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and again after the last remove of any event.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Stored by the constructor and used only when Init looks up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        public event ResultsEvents_ItemAddEventHandler ItemAdd
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // The connection point is looked up lazily, so a provider that never gets a
                    // handler never calls FindConnectionPoint.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ResultsEvents_SinkHelper helper = new ResultsEvents_SinkHelper();
                    int pdwCookie = 0;
                    // If Advise throws, the helper is never put in the list, and the finally block
                    // still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the ItemAdd field is set. ItemChange and ItemRemove callbacks reaching
                    // this helper find null fields and do nothing.
                    helper.m_ItemAddDelegate = value;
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
                    // No helpers exist when the list is null, so removing a handler that was never
                    // added is a no-op.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                ResultsEvents_SinkHelper helper = (ResultsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // Delegate equality decides the match. An equal delegate added
                                // earlier is found first, because the scan starts at index 0.
                                if ((helper.m_ItemAddDelegate != null) && helper.m_ItemAddDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count is the size before RemoveAt, so a value of 1 means
                                    // this was the only helper of any event. For example, one
                                    // ItemAdd handler and one ItemRemove handler give count 2, and
                                    // removing the ItemAdd handler keeps the connection point.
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

        public event ResultsEvents_ItemChangeEventHandler ItemChange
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
                    ResultsEvents_SinkHelper helper = new ResultsEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Each ItemChange add is its own registration. Two adds of the same handler
                    // make the source call it twice per change.
                    helper.m_ItemChangeDelegate = value;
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
                                ResultsEvents_SinkHelper helper = (ResultsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // Example: for helpers [ItemAdd A, ItemChange B, ItemChange C],
                                // removing C checks indexes 0 and 1 without a match. Index 2 then
                                // matches and is removed, leaving count-1 helpers and the
                                // connection point in place.
                                if ((helper.m_ItemChangeDelegate != null) && helper.m_ItemChangeDelegate.Equals(value))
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

        public event ResultsEvents_ItemRemoveEventHandler ItemRemove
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
                    ResultsEvents_SinkHelper helper = new ResultsEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The handler is kept only in this field. The helper's cookie is the sole link
                    // to its registration.
                    helper.m_ItemRemoveDelegate = value;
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
                                ResultsEvents_SinkHelper helper = (ResultsEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                                // Helpers added for ItemAdd or ItemChange have this field null and
                                // never match here.
                                if ((helper.m_ItemRemoveDelegate != null) && helper.m_ItemRemoveDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        // After release, the next add of any of the three events
                                        // runs Init and gets the connection point again.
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
            // Guid(byte[]) needs exactly 16 bytes. They give the id of the event interface to look
            // up on the container.
            Guid riid = new Guid(new byte[] { 13, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            // Init runs only when the connection point is null, so it always starts an empty list
            // for new helpers.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public ResultsEvents_EventProvider(object container)
        {
            // Throws InvalidCastException when the object passed in does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the finalizer's clean-up and then suppresses it so it does not run a second time.
        /// </summary>
        public void Dispose()
        {
            // Passes the current connection point and list. Both are null when nothing is
            // currently added.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        ~ResultsEvents_EventProvider()
        {
            // Runs only when Dispose was not called, because Dispose suppresses finalization.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }
}
