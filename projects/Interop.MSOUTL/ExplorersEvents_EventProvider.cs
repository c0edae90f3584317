namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    ///<summary>
    ///<para>Provides access to all the ExplorersEvents events for a connectable object. A user of this class calls an XXXAdvise function to register their IExplorersEvents interface and start receiving events on the connectable object.</para>
    ///</summary>
    sealed internal partial class ExplorersEvents_EventProvider : Interop.MSOUTL.ExplorersEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so this provider does not extend the lifetime of the event source.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null until the first add and reset to null after the last remove; it changes together
        /// with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

#region Constructor/Destructor Methods
        ///<summary>
        ///<para>This member supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Constructor taking the source object.</para>
        ///</summary>
        ///<param name='eventSource'>
        ///<para>Object whose connection points are queried for outgoing interfaces.  </para>
        ///</param>
        public ExplorersEvents_EventProvider(object eventSource)
        {
            // The cast fails at construction if the source is not a connection point container.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)eventSource, false);
        }


#endregion

#region Event Registration Methods
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Initializes this instance.</para>
        ///<para>See <see cref='Interop.MSOUTL.ExplorersEvents_EventProvider.Dispose'/>. </para>
        ///</summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface id of the outgoing interface; it must match the interface that
            // ExplorersEvents_SinkHelper implements.
            Guid m_uuid = new Guid(new byte[] {120, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref m_uuid, out pCP);
            this.m_ConnectionPoint = (IConnectionPoint)pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

#endregion
#region 'InvokeBeforeAfter' Methods and Events
        ///<summary>
        ///<para>This member supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Adds or removes the specified delegate of type <b>Interop.MSOUTL.ExplorersEvents_NewExplorerEventHandler</b>.</para>
        ///</summary>
        public event ExplorersEvents_NewExplorerEventHandler NewExplorer
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    // Every add and remove locks this instance, so setup, Advise and teardown
                    // never interleave. The finally block exits only a lock that was taken.
                    Monitor.Enter(this, ref lockTaken);
                    // First add, or first add after full teardown, looks up the connection point.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    ExplorersEvents_SinkHelper helper = new ExplorersEvents_SinkHelper();
                    int pdwCookie = 0;
                    // One Advise per added delegate. If it throws, the helper is not listed and
                    // the lock is still released.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // The cookie is kept so that Unadvise can detach exactly this helper later.
                    helper.m_dwCookie = pdwCookie;
                    helper.m_NewExplorerDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is read before RemoveAt. The break after the first match keeps
                        // the stale count from indexing past the end.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            ExplorersEvents_SinkHelper helper = (ExplorersEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Equality means the same target and the same method. An unknown
                            // delegate matches nothing and the call is a no-op.
                            if ((helper.m_NewExplorerDelegate != null) && helper.m_NewExplorerDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A count of 1 before removal means the list is now empty, so the
                                // connection point is released and the next add calls Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }
#endregion
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Dispose function.</para>
        ///<para>See <see cref='Interop.MSOUTL.ExplorersEvents_EventProvider.Init'/> .</para>
        ///</summary>
        public void Dispose()
        {
            // Detaches every remaining helper and releases the connection point, then stops the GC from finalizing.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ExplorersEvents_SinkHelper helper = (ExplorersEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
            GC.SuppressFinalize(this);
        }
    }
}
