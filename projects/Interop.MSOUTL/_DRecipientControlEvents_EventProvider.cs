/*
 * Keeps what is needed to listen to a COM events interface: a weak reference to the container,
 * plus the connection point and sink list that Init fills in. Dispose passes those two fields,
 * null if Init never ran, to EventSinks.Unadvise.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

internal sealed partial class _DRecipientControlEvents_EventProvider : _DRecipientControlEvents_Event, IDisposable
    {
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Created empty by Init.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Identifier of the events interface that FindConnectionPoint is asked for.
            System.Guid eventsInterfaceId = new Guid(new byte[] { 0x17, 0x7e, 0x7e, 0xd8, 0x97, 0x68, 0xce, 0x11, 0xa6, 0xc0, 0, 170, 0, 0x60, 0x8f, 170 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsInterfaceId, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _DRecipientControlEvents_EventProvider(object container)
        {
            // Only a weak reference is kept, so the container can be collected; Init reads Target,
            // which is null once that has happened.
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container, false);
        }

        /// <summary>
        /// Unadvises every sink, releases the connection point and suppresses the later finalizer.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }
    }
}
