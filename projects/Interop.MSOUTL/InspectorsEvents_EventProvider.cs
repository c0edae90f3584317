namespace Interop.MSOUTL
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    ///<summary>
    ///<para>Provides access to all the InspectorsEvents events for a connectable object. A user of this class calls an XXXAdvise function to register their IInspectorsEvents interface and start receiving events on the connectable object.</para>
    ///</summary>
    sealed internal partial class InspectorsEvents_EventProvider : Interop.MSOUTL.InspectorsEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak so this provider does not keep the event source alive.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Null until the first add and after the last remove; it always changes together with
        /// m_ConnectionPoint.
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
        public InspectorsEvents_EventProvider(object eventSource)
        {
            // A source without connection points fails here at construction.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)eventSource, false);
        }


#endregion

#region Event Registration Methods
        ///<summary>
        ///<para>This method supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Initializes this instance.</para>
        ///<para>See <see cref='Interop.MSOUTL.InspectorsEvents_EventProvider.Dispose'/>. </para>
        ///</summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // Interface id of the outgoing interface that InspectorsEvents_SinkHelper implements.
            Guid m_uuid = new Guid(new byte[] {121, 0x30, 6, 0, 0, 0, 0, 0, 0xc0, 0, 0, 0, 0, 0, 0, 70});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref m_uuid, out pCP);
            this.m_ConnectionPoint = (IConnectionPoint)pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

#endregion
#region 'InvokeBeforeAfter' Methods and Events
        ///<summary>
        ///<para>This member supports the .NET programming infrastructure and is not intended to be used directly from your code. </para>
        ///<para>Adds or removes the specified delegate of type <b>Interop.MSOUTL.InspectorsEvents_NewInspectorEventHandler</b>.</para>
        ///</summary>
        public event InspectorsEvents_NewInspectorEventHandler NewInspector
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    // Lock on this instance serializes setup, Advise and teardown. Exit runs only
                    // if Enter succeeded.
                    Monitor.Enter(this, ref lockTaken);
                    // Connection point lookup is lazy and repeats after a full teardown.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    InspectorsEvents_SinkHelper helper = new InspectorsEvents_SinkHelper();
                    int pdwCookie = 0;
                    // One Advise per handler. A failed Advise leaves the list unchanged and the
                    // lock released.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // This cookie is the only way to Unadvise this helper.
                    helper.m_dwCookie = pdwCookie;
                    helper.m_NewInspectorDelegate = value;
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
                        // The count is captured before RemoveAt; breaking at the first match
                        // avoids indexing with the stale count.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            InspectorsEvents_SinkHelper helper = (InspectorsEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // The first equal delegate is removed. A delegate added twice needs
                            // two removes, and an unknown one is ignored.
                            if ((helper.m_NewInspectorDelegate != null) && helper.m_NewInspectorDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The last helper is gone, so the connection point is released and
                                // state is reset for a fresh Init.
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
        ///<para>See <see cref='Interop.MSOUTL.InspectorsEvents_EventProvider.Init'/> .</para>
        ///</summary>
        public void Dispose()
        {
            // Cleanup runs now, and the finalizer is suppressed so the GC does not run it twice.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        InspectorsEvents_SinkHelper helper = (InspectorsEvents_SinkHelper)this.m_aEventSinkHelpers[i];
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
