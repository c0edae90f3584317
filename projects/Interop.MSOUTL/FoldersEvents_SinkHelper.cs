namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    ///<summary>
    ///<para>Sink helper class to wrap the FoldersEvents_Event interface with Delegates/events.</para>
    ///</summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class FoldersEvents_SinkHelper : Interop.MSOUTL.FoldersEvents
    {
        /// <summary>
        ///     <para>This member is the FoldersEvents_FolderAddEventHandler delegate that dispatches events to method, FolderAdd.</para>///<para>There is no VB analog to this class member. Clients use the C# += operator for connecting their event handlers to events hosted by this class.</para>
        /// </summary> 
        public Interop.MSOUTL.FoldersEvents_FolderAddEventHandler m_FolderAddDelegate;
        
        /// <summary>
        ///     <para>This member is the FoldersEvents_FolderChangeEventHandler delegate that dispatches events to method, FolderChange.</para>///<para>There is no VB analog to this class member. Clients use the C# += operator for connecting their event handlers to events hosted by this class.</para>
        /// </summary> 
        public Interop.MSOUTL.FoldersEvents_FolderChangeEventHandler m_FolderChangeDelegate;
        
        /// <summary>
        ///     <para>This member is the FoldersEvents_FolderRemoveEventHandler delegate that dispatches events to method, FolderRemove.</para>///<para>There is no VB analog to this class member. Clients use the C# += operator for connecting their event handlers to events hosted by this class.</para>
        /// </summary> 
        public Interop.MSOUTL.FoldersEvents_FolderRemoveEventHandler m_FolderRemoveDelegate;
        
        /// <summary>
        ///<para>Member of class, which stores the cookie associated with this FoldersEvents_Event with connection point container of its client.</para>/// </summary>
        public int m_dwCookie;
        
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Constructor.</para>
        ///</summary>
        internal FoldersEvents_SinkHelper()
        {
            // The cookie stays 0 until the value from Advise is stored. Each helper normally
            // carries only one non-null delegate.
            this.m_dwCookie = 0;
            this.m_FolderAddDelegate = null;
            this.m_FolderChangeDelegate = null;
            this.m_FolderRemoveDelegate = null;
        }
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Delegate stub for event FolderAdd.</para>
        ///</summary>
        ///<param name='Folder'>
        ///<para> input, of type <b>Interop.MSOUTL.MAPIFolder</b>. </para>
        ///</param>
        public void FolderAdd([In] Interop.MSOUTL.MAPIFolder Folder)
        {
            // A null field means this helper was not registered for FolderAdd, so the callback is
            // ignored.
            if ((this.m_FolderAddDelegate != null))
            {
                this.m_FolderAddDelegate(((Interop.MSOUTL.MAPIFolder)Folder));
            }
            return;
        }
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Delegate stub for event FolderChange.</para>
        ///</summary>
        ///<param name='Folder'>
        ///<para> input, of type <b>Interop.MSOUTL.MAPIFolder</b>. </para>
        ///</param>
        public void FolderChange([In] Interop.MSOUTL.MAPIFolder Folder)
        {
            // Callbacks for events this helper was not registered for are dropped here.
            if ((this.m_FolderChangeDelegate != null))
            {
                this.m_FolderChangeDelegate(((Interop.MSOUTL.MAPIFolder)Folder));
            }
            return;
        }
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Delegate stub for event FolderRemove.</para>
        ///</summary>
        public void FolderRemove()
        {
            // FolderRemove takes no argument, so the handler is not told which folder was removed.
            if ((this.m_FolderRemoveDelegate != null))
            {
                this.m_FolderRemoveDelegate();
            }
            return;
        }
    }
}
