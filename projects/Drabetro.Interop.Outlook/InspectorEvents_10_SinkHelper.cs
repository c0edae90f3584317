/*
 * Receives inspector window callbacks from a COM event source and forwards each one to the
 * delegate stored in the matching public field. Each callback method checks only its own field and
 * does nothing when that field is null. An owner that fills in just one field therefore gets only
 * that callback, and the other six are ignored. The cookie field holds the number returned when
 * the instance was registered with a connection point, and it is used later to unregister it.
 */
namespace Drabetro.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden hides the type from type library browsers. ClassInterfaceType.None means COM sees
    /// only the implemented event interface and no generated class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class InspectorEvents_10_SinkHelper : InspectorEvents_10
    {
        public InspectorEvents_10_ActivateEventHandler m_ActivateDelegate;
        public InspectorEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;
        public InspectorEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;
        public InspectorEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;
        public InspectorEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;
        public InspectorEvents_10_CloseEventHandler m_CloseDelegate;
        public InspectorEvents_10_DeactivateEventHandler m_DeactivateDelegate;
        /// <summary>
        /// Stays zero until the owner stores the Advise cookie here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Sets explicitly the same zero and null values the fields would get by default.
        /// </summary>
        internal InspectorEvents_10_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ActivateDelegate = null;
            this.m_DeactivateDelegate = null;
            this.m_CloseDelegate = null;
            this.m_BeforeMaximizeDelegate = null;
            this.m_BeforeMinimizeDelegate = null;
            this.m_BeforeMoveDelegate = null;
            this.m_BeforeSizeDelegate = null;
        }

        public void Activate()
        {
            if (this.m_ActivateDelegate != null)
            {
                this.m_ActivateDelegate();
            }
        }

        /// <summary>
        /// The cancel flag is passed by reference, so a handler that sets it to true hands that
        /// value back to the COM caller. With no handler, the flag comes back exactly as it was
        /// received.
        /// </summary>
        public void BeforeMaximize(ref bool cancel)
        {
            if (this.m_BeforeMaximizeDelegate != null)
            {
                this.m_BeforeMaximizeDelegate(ref cancel);
            }
        }

        public void BeforeMinimize(ref bool cancel)
        {
            if (this.m_BeforeMinimizeDelegate != null)
            {
                this.m_BeforeMinimizeDelegate(ref cancel);
            }
        }

        public void BeforeMove(ref bool cancel)
        {
            if (this.m_BeforeMoveDelegate != null)
            {
                this.m_BeforeMoveDelegate(ref cancel);
            }
        }

        public void BeforeSize(ref bool cancel)
        {
            if (this.m_BeforeSizeDelegate != null)
            {
                this.m_BeforeSizeDelegate(ref cancel);
            }
        }

        public void Close()
        {
            if (this.m_CloseDelegate != null)
            {
                this.m_CloseDelegate();
            }
        }

        public void Deactivate()
        {
            if (this.m_DeactivateDelegate != null)
            {
                this.m_DeactivateDelegate();
            }
        }
    }
}
