/*
 * Holds the state for attaching sink helpers to one connection point of a recipient-control
 * container. The constructor stores the container. Init looks up the connection point and starts
 * an empty helper list. Dispose and the finalizer pass whatever connection point and list exist to
 * EventSinks.Unadvise, and both are null until Init runs.
 */
namespace Drabetro.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _DRecipientControlEvents_EventProvider : _DRecipientControlEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        private void Init()
        {
            IConnectionPoint point = null;
            // Guid(byte[]) requires exactly 16 bytes. They identify the event interface to look
            // up.
            Guid riid = new Guid(new byte[] { 0x17, 0x7e, 0x7e, 0xd8, 0x97, 0x68, 0xce, 0x11, 0xa6, 0xc0, 0, 170, 0, 0x60, 0x8f, 170 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DRecipientControlEvents_EventProvider(object container)
        {
            // A non-container argument throws InvalidCastException here.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the finalizer's clean-up and then suppresses it so the collector does not run it again.
        /// </summary>
        public void Dispose()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize(this);
        }

        ~_DRecipientControlEvents_EventProvider()
        {
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }
}
