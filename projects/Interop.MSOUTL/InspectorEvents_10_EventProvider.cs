/*
 * Connects .NET handlers for Activate, Deactivate, Close, BeforeMaximize, BeforeMinimize,
 * BeforeMove and BeforeSize to a COM connection point, with one COM advise per registered handler.
 * The constructor keeps only a weak reference to the event source, and Init looks up the
 * connection point lazily on the first add_ call. Each add_ method wraps the handler in a new
 * InspectorEvents_10_SinkHelper, advises it and records its cookie. Each remove_ method unadvises
 * the first helper holding an equal delegate and releases the connection point once the list
 * empties. Every add_ and remove_ method and Cleanup lock on the provider itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace Interop.MSOUTL
{
    internal sealed partial class InspectorEvents_10_EventProvider : InspectorEvents_10_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the source passed to the constructor, so the provider does not keep
        /// that object alive; Init reads Target whenever it must look up the connection point
        /// again.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One InspectorEvents_10_SinkHelper per registered handler, in the order added. It is null
        /// before the first add and after the last remove or Cleanup, and it is set or cleared
        /// together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface; null means no sink is advised, and the next
        /// add_ call has to run Init first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Asks the source, through the weak reference, for the connection point matching the
        /// interface ID built below, then starts an empty helper list. Callers invoke it only under
        /// the lock while m_ConnectionPoint is null, so both fields become non-null together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint value = null;
            // The 16 bytes form the interface ID handed to FindConnectionPoint; the container
            // returns the connection point it holds for that ID.
            Guid riid = new Guid(new byte[16]
            {
            42,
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
            70
            });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out value);
            this.m_ConnectionPoint = (IConnectionPoint)value;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        
        /// <summary>
        /// Registers eventHandler for Activate. Each call advises a separate sink, even for a
        /// handler that is already registered, so a handler added twice runs twice per event and
        /// needs two removes.
        /// </summary>
        public void add_Activate(InspectorEvents_10_ActivateEventHandler eventHandler)
        {
            lock (this)
            {
                // Lazy setup: the first add after construction, or after the list emptied, looks
                // the connection point up again.
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                // Advise connects the new sink to the source and returns a cookie. Keeping that
                // cookie in the helper is how remove_ and Cleanup later disconnect this particular
                // sink.
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_ActivateDelegate = eventHandler;
                // The helper joins the list only after Advise returns, so if Advise throws,
                // nothing is recorded for a sink that never connected.
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink whose Activate delegate equals eventHandler; helpers made for
        /// other events have a null Activate slot and are skipped. Removing a handler that was
        /// never added, or removing after Cleanup, does nothing.
        /// </summary>
        public void remove_Activate(InspectorEvents_10_ActivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                // count is read before RemoveAt, and the loop breaks right after its single
                // removal, so the shrinking list is never indexed past its end.
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    // Delegate Equals compares target and method, so a handler rebuilt from the
                    // same method and object still matches the stored one.
                    if (eventSinkHelper.m_ActivateDelegate != null && eventSinkHelper.m_ActivateDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // count is the size before removal, so 1 means the list is now empty.
                        // Example: with Activate and Close registered, removing Activate sees
                        // count 2 and keeps the connection point; removing Close afterwards sees
                        // count 1 and releases it.
                        if (count == 1)
                        {
                            // Drops the wrapper's reference to the connection point and nulls both
                            // fields, which returns the provider to its unconnected state so the
                            // next add_ call runs Init again.
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// Same steps as add_Activate, but the handler goes into the Deactivate slot, so only
        /// Deactivate callbacks reach it.
        /// </summary>
        public void add_Deactivate(InspectorEvents_10_DeactivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_DeactivateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only on the Deactivate slot, removes at most one helper, and releases the
        /// connection point when that helper was the last.
        /// </summary>
        public void remove_Deactivate(InspectorEvents_10_DeactivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_DeactivateDelegate != null && eventSinkHelper.m_DeactivateDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// A Close handler gets its own helper and cookie, independent of any Activate or
        /// Deactivate helpers on the same connection point.
        /// </summary>
        public void add_Close(InspectorEvents_10_CloseEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_CloseDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        /// <summary>
        /// Searches the Close slot only, so a delegate registered for another event is never
        /// removed here, even when it is the same delegate.
        /// </summary>
        public void remove_Close(InspectorEvents_10_CloseEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_CloseDelegate != null && eventSinkHelper.m_CloseDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// BeforeMaximize registration; its helper and cookie stay in the list until a matching
        /// remove or Cleanup.
        /// </summary>
        public void add_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_BeforeMaximizeDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        /// <summary>
        /// When two equal BeforeMaximize registrations exist, the one added earlier is found first
        /// and removed.
        /// </summary>
        public void remove_BeforeMaximize(InspectorEvents_10_BeforeMaximizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_BeforeMaximizeDelegate != null && eventSinkHelper.m_BeforeMaximizeDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// BeforeMinimize registration, built like the others: lazy Init, then a new helper, Advise
        /// and the stored cookie.
        /// </summary>
        public void add_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_BeforeMinimizeDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }

        
        /// <summary>
        /// Unadvise uses the cookie stored at registration, so only the matching BeforeMinimize
        /// sink is disconnected.
        /// </summary>
        public void remove_BeforeMinimize(InspectorEvents_10_BeforeMinimizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_BeforeMinimizeDelegate != null && eventSinkHelper.m_BeforeMinimizeDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// BeforeMove registration; one helper and one advise per call.
        /// </summary>
        public void add_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_BeforeMoveDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        /// <summary>
        /// Skips helpers whose BeforeMove slot is null, which covers every helper registered for a
        /// different event.
        /// </summary>
        public void remove_BeforeMove(InspectorEvents_10_BeforeMoveEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_BeforeMoveDelegate != null && eventSinkHelper.m_BeforeMoveDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        
        /// <summary>
        /// BeforeSize registration, the last of the seven event pairs and identical in structure.
        /// </summary>
        public void add_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_10_SinkHelper inspectorEvents10SinkHelper = new InspectorEvents_10_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEvents10SinkHelper, out pdwCookie);
                inspectorEvents10SinkHelper.m_dwCookie = pdwCookie;
                inspectorEvents10SinkHelper.m_BeforeSizeDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEvents10SinkHelper);
            }
        }
        
        public void remove_BeforeSize(InspectorEvents_10_BeforeSizeEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_BeforeSizeDelegate != null && eventSinkHelper.m_BeforeSizeDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // With BeforeSize as the only registration, count is 1 here, so removal
                        // leaves m_ConnectionPoint null and a following add_BeforeSize performs
                        // Init again.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                            this.m_ConnectionPoint = (IConnectionPoint)null;
                            this.m_aEventSinkHelpers = (ArrayList)null;
                            break;
                        }
                        else
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-null argument that does not implement
        /// IConnectionPointContainer, so a wrong source is rejected here. No connection is made
        /// until the first add_ call.
        /// </summary>
        public InspectorEvents_10_EventProvider(object ConnectionPointContainer_In)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(IConnectionPointContainer)ConnectionPointContainer_In, false);
        }
        /// <summary>
        /// Cleanup unadvises every sink and releases the connection point, then SuppressFinalize
        /// keeps the garbage collector from running the finalizer as well.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Disconnects every advised sink by its cookie, then releases the connection point and
        /// clears both fields. It returns at once while m_ConnectionPoint is null, which is the
        /// case before any add and after the last remove or an earlier Cleanup, so a repeated call
        /// does nothing.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    return;
                // m_aEventSinkHelpers is non-null here, because every path that sets or clears
                // m_ConnectionPoint does the same to the list.
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_10_SinkHelper eventSinkHelper = (InspectorEvents_10_SinkHelper)this.m_aEventSinkHelpers[index];
                    this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                }
                // The list is dropped rather than emptied; handlers added afterwards get a fresh
                // list from Init.
                Marshal.ReleaseComObject((object)this.m_ConnectionPoint);
                this.m_ConnectionPoint = (IConnectionPoint)null;
                this.m_aEventSinkHelpers = (ArrayList)null;
            }
        }
    }
}
