namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    ///<summary>
    ///<para>Sink helper class to wrap the InspectorsEvents_Event interface with Delegates/events.</para>
    ///</summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class InspectorsEvents_SinkHelper : Interop.MSOUTL.InspectorsEvents
    {
        /// <summary>
        ///     <para>This member is the InspectorsEvents_NewInspectorEventHandler delegate that dispatches events to method, NewInspector.</para>///<para>There is no VB analog to this class member. Clients use the C# += operator for connecting their event handlers to events hosted by this class.</para>
        /// </summary> 
        public Interop.MSOUTL.InspectorsEvents_NewInspectorEventHandler m_NewInspectorDelegate;
        
        /// <summary>
        ///<para>Member of class, which stores the cookie associated with this InspectorsEvents_Event with connection point container of its client.</para>/// </summary>
        public int m_dwCookie;
        
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Constructor.</para>
        ///</summary>
        internal InspectorsEvents_SinkHelper()
        {
            // The cookie stays 0 until the provider records the value returned by Advise.
            this.m_dwCookie = 0;
            this.m_NewInspectorDelegate = null;
        }
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Delegate stub for event NewInspector.</para>
        ///</summary>
        ///<param name='Inspector'>
        ///<para> input, of type <b>Interop.MSOUTL.Inspector</b>. </para>
        ///</param>
        public void NewInspector([In] Interop.MSOUTL.Inspector Inspector)
        {
            // A helper without a delegate ignores the callback.
            if ((this.m_NewInspectorDelegate != null))
            {
                // Runs on the client's callback thread, and exceptions propagate to the caller.
                this.m_NewInspectorDelegate(((Interop.MSOUTL.Inspector)Inspector));
            }
            return;
        }
    }
}
