/*
 * Connects .NET handlers for Activate, Deactivate and Close to the connection point for a second
 * event interface, identified by its own interface ID, with InspectorEvents_SinkHelper as the
 * sink. Init lazily finds that connection point through a weak reference to the source. Each add_
 * call advises a new sink and records its cookie, and each remove_ call unadvises the first sink
 * holding an equal delegate, releasing the connection point when the list empties. Dispose and the
 * finalizer both pass the current connection point and helper list to EventSinks.Unadvise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
namespace Interop.MSOUTL
{
    internal sealed partial class InspectorEvents_EventProvider : InspectorEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the source object, so this provider never keeps it alive.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Helpers in the order added; set and cleared together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs only while m_ConnectionPoint is null and under the caller's lock, then fills both
        /// fields.
        /// </summary>
        private void Init()
        {
            IConnectionPoint value = null;
            // Interface ID passed to FindConnectionPoint; it differs from the one in
            // InspectorEvents_10_EventProvider, so the two providers attach to separate connection
            // points.
            Guid riid = new Guid(new byte[16]
            {
            125,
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
        /// Each call advises its own sink, so a handler added twice is called twice per Activate.
        /// </summary>
        public void add_Activate(InspectorEvents_ActivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_SinkHelper inspectorEventsSinkHelper = new InspectorEvents_SinkHelper();
                int pdwCookie = 0;
                // The cookie returned here is the only handle remove_Activate has for
                // disconnecting this sink.
                this.m_ConnectionPoint.Advise((object)inspectorEventsSinkHelper, out pdwCookie);
                inspectorEventsSinkHelper.m_dwCookie = pdwCookie;
                inspectorEventsSinkHelper.m_ActivateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEventsSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes at most one registration, the earliest whose Activate delegate equals
        /// eventHandler; a missing handler or a null list leaves everything unchanged.
        /// </summary>
        public void remove_Activate(InspectorEvents_ActivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                // Captured before RemoveAt; the loop ends right after the one removal.
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_SinkHelper eventSinkHelper = (InspectorEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_ActivateDelegate != null && eventSinkHelper.m_ActivateDelegate.Equals((object)eventHandler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(index);
                        this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                        // A count of 1 before removal means the list is now empty, so the
                        // connection point is released and the next add_ call runs Init again.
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
        /// Same steps as add_Activate, using the Deactivate slot.
        /// </summary>
        public void add_Deactivate(InspectorEvents_DeactivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_SinkHelper inspectorEventsSinkHelper = new InspectorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEventsSinkHelper, out pdwCookie);
                inspectorEventsSinkHelper.m_dwCookie = pdwCookie;
                inspectorEventsSinkHelper.m_DeactivateDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEventsSinkHelper);
            }
        }
        
        /// <summary>
        /// Matches on the Deactivate slot only; helpers for Activate or Close are skipped.
        /// </summary>
        public void remove_Deactivate(InspectorEvents_DeactivateEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_SinkHelper eventSinkHelper = (InspectorEvents_SinkHelper)this.m_aEventSinkHelpers[index];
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
        /// Close registration; it shares the connection point with the other two events but has its
        /// own cookie.
        /// </summary>
        public void add_Close(InspectorEvents_CloseEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    this.Init();
                InspectorEvents_SinkHelper inspectorEventsSinkHelper = new InspectorEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object)inspectorEventsSinkHelper, out pdwCookie);
                inspectorEventsSinkHelper.m_dwCookie = pdwCookie;
                inspectorEventsSinkHelper.m_CloseDelegate = eventHandler;
                this.m_aEventSinkHelpers.Add((object)inspectorEventsSinkHelper);
            }
        }
        
        /// <summary>
        /// Example: with one Activate and one Close handler, removing Close sees count 2 and keeps
        /// the connection point open for Activate.
        /// </summary>
        public void remove_Close(InspectorEvents_CloseEventHandler eventHandler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int count = this.m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    InspectorEvents_SinkHelper eventSinkHelper = (InspectorEvents_SinkHelper)this.m_aEventSinkHelpers[index];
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
        /// A non-null argument lacking IConnectionPointContainer fails the cast here; no connection
        /// point is looked up yet.
        /// </summary>
        public InspectorEvents_EventProvider(object ConnectionPointContainer_In)
        {
            this.m_wkConnectionPointContainer = new WeakReference((object)(IConnectionPointContainer)ConnectionPointContainer_In, false);
        }
        /// <summary>
        /// The finalizer's clean-up runs once here; suppression stops a second run by the collector.
        /// </summary>
        public void Dispose()
        {
            // Passes the provider, the connection point and the helper list as they stand, which
            // may be null if nothing is registered.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Runs only when Dispose was not called first, since Dispose suppresses finalization.
        /// </summary>
        ~InspectorEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }
}
