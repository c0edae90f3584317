namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    ///<summary>
    ///<para>Sink helper class to wrap the ExplorersEvents_Event interface with Delegates/events.</para>
    ///</summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ExplorersEvents_SinkHelper : Interop.MSOUTL.ExplorersEvents
    {
        /// <summary>
        ///     <para>This member is the ExplorersEvents_NewExplorerEventHandler delegate that dispatches events to method, NewExplorer.</para>///<para>There is no VB analog to this class member. Clients use the C# += operator for connecting their event handlers to events hosted by this class.</para>
        /// </summary> 
        public Interop.MSOUTL.ExplorersEvents_NewExplorerEventHandler m_NewExplorerDelegate;
        
        /// <summary>
        ///<para>Member of class, which stores the cookie associated with this ExplorersEvents_Event with connection point container of its client.</para>/// </summary>
        public int m_dwCookie;
        
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Constructor.</para>
        ///</summary>
        internal ExplorersEvents_SinkHelper()
        {
            // The cookie stays 0 until the provider stores the value returned by Advise.
            this.m_dwCookie = 0;
            this.m_NewExplorerDelegate = null;
        }
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Delegate stub for event NewExplorer.</para>
        ///</summary>
        ///<param name='Explorer'>
        ///<para> input, of type <b>Interop.MSOUTL.Explorer</b>. </para>
        ///</param>
        public void NewExplorer([In] Interop.MSOUTL.Explorer Explorer)
        {
            // The client may call back on a helper that has no delegate set; the event is then
            // dropped.
            if ((this.m_NewExplorerDelegate != null))
            {
                // The delegate runs on whatever thread the client uses for the callback, and any
                // exception it throws propagates back into that call.
                this.m_NewExplorerDelegate(((Interop.MSOUTL.Explorer)Explorer));
            }
            return;
        }
    }
}
