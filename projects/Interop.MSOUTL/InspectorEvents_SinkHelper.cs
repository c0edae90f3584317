/*
 * Sink object advised by InspectorEvents_EventProvider: the COM source calls Activate, Deactivate
 * or Close on it, and each forwards to its stored delegate or returns at once when that delegate
 * is null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Interop.MSOUTL
{
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented event interface, with no
    /// generated class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class InspectorEvents_SinkHelper : InspectorEvents
    {
        /// <summary>
        /// Cookie from Advise, which the provider uses to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;
        public InspectorEvents_ActivateEventHandler m_ActivateDelegate;
        public InspectorEvents_DeactivateEventHandler m_DeactivateDelegate;
        public InspectorEvents_CloseEventHandler m_CloseDelegate;
        
        public void Activate()
        {
            if (this.m_ActivateDelegate == null)
                return;
            this.m_ActivateDelegate();
        }
        
        public void Deactivate()
        {
            if (this.m_DeactivateDelegate == null)
                return;
            this.m_DeactivateDelegate();
        }
        
        public void Close()
        {
            if (this.m_CloseDelegate == null)
                return;
            this.m_CloseDelegate();
        }
        
        internal InspectorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ActivateDelegate = (InspectorEvents_ActivateEventHandler)null;
            this.m_DeactivateDelegate = (InspectorEvents_DeactivateEventHandler)null;
            this.m_CloseDelegate = (InspectorEvents_CloseEventHandler)null;
        }
    }
}
