/*
 * Provider state for a COM events interface: a weakly held container, the connection point and a
 * list of sinks. Init looks up the connection point through the container and creates an empty
 * list. Dispose hands whatever is current, possibly null, to EventSinks.Unadvise.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

internal sealed partial class _DDocSiteControlEvents_EventProvider : _DDocSiteControlEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so this provider does not keep the container alive.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init from FindConnectionPoint.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Interface identifier of the events interface requested from the container.
            System.Guid eventsInterfaceId = new Guid(new byte[] { 80, 0x9b, 0xbb, 80, 0x1d, 0x81, 0xce, 0x11, 0xb5, 0x65, 0, 170, 0, 0x60, 0x8f, 170 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _DDocSiteControlEvents_EventProvider(object container)
        {
            // The cast checks the container's type at construction; afterwards only the weak
            // reference is kept.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point, then suppresses the finalizer.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }
}
