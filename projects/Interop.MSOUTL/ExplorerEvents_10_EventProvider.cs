namespace Interop.MSOUTL
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;


    internal sealed partial class ExplorerEvents_10_EventProvider : ExplorerEvents_10_Event, IDisposable
    {
        /// <summary>
        /// The container is held only weakly, so this provider never keeps the client object alive
        /// by itself. Init relies on the container still being alive when the first handler is
        /// added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink per added handler. It is null before the first add and again after the
        /// last remove, and that null state is what makes each remove method return early.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sinks are advised. Every add method tests this field to decide whether
        /// Init must run first, so it has to be reset to null whenever the last sink is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the event connection point on the container and starts an empty sink list. Both
        /// add paths and the re-add after a full teardown come through here, so this must run
        /// before any Advise call.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ccp;
            System.Runtime.InteropServices.ComTypes.IConnectionPoint          cp;
            Guid g;

            // The weak reference is read once here and kept as a strong local only for the lookup.
            // Only the connection point itself is stored afterwards.
            ccp = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
                   m_wkConnectionPointContainer.Target;
            g = new System.Guid("0006300F-0000-0000-C000-000000000046");
            // Asks the container for the connection point of the event interface named by the GUID
            // above. The returned pointer is stored and later released by whichever remove call
            // takes out the last sink.
            ccp.FindConnectionPoint(ref g, out cp);
            m_ConnectionPoint = cp;

                
            // Inits a list of event sinks.
            m_aEventSinkHelpers = new ArrayList();
        }
    
        /// <summary>
        /// Each added handler gets its own sink and its own Advise cookie. Adding the same handler
        /// twice gives two separate sinks, and removing it then takes two remove calls, one sink
        /// each.
        /// </summary>
        public void add_Activate(ExplorerEvents_10_ActivateEventHandler handler)
        {
            // Every add and remove method locks the same object, so the connection point and the
            // sink list are always changed together and never seen half-updated.
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                // Advise runs before the sink is stored. If Advise throws, the sink is never added
                // to the list, so the list only ever holds sinks that have a valid cookie.
                m_ConnectionPoint.Advise(sink, out cookie);
                // The cookie is kept on the sink because Unadvise needs that exact value to detach
                // this one sink later.
                sink.m_dwCookie = cookie;
                // Each sink carries a single event's delegate. The other delegate fields stay
                // null, and that is what lets a remove method for one event skip sinks that were
                // added for another.
                sink.m_ActivateDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Removes at most one sink per call: the first sink whose delegate for this event equals
        /// the handler. If no sink matches, nothing changes.
        /// </summary>
        public void remove_Activate(ExplorerEvents_10_ActivateEventHandler handler)
        {
            lock (this)
            {
                // Null here means no handler was ever added, or the last one has already been
                // removed. Removing in that state does nothing.
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                // The count is read before RemoveAt and is not refreshed afterwards. This holds
                // only because the loop breaks right after a removal.
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    // Delegate equality compares targets and methods, so a new delegate built from
                    // the same method and object still matches. A null handler never matches
                    // because of the null test.
                    if ((sink.m_ActivateDelegate != null) && (sink.m_ActivateDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            // The count is the size before removal, so a value of 1 means the list
                            // is now empty. The connection point is released and both fields are
                            // nulled, so the next add runs Init again and gets a fresh connection
                            // point.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        // Stops after the first match. Duplicate registrations of the same handler
                        // stay advised until they are removed separately.
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the folder-switch field.
        /// </summary>
        public void add_FolderSwitch(ExplorerEvents_10_FolderSwitchEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_FolderSwitchDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_FolderSwitch(ExplorerEvents_10_FolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_FolderSwitchDelegate != null) && (sink.m_FolderSwitchDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-folder-switch field.
        /// </summary>
        public void add_BeforeFolderSwitch(ExplorerEvents_10_BeforeFolderSwitchEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeFolderSwitchDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeFolderSwitch(ExplorerEvents_10_BeforeFolderSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeFolderSwitchDelegate != null) && (sink.m_BeforeFolderSwitchDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the view-switch field.
        /// </summary>
        public void add_ViewSwitch(ExplorerEvents_10_ViewSwitchEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_ViewSwitchDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_ViewSwitch(ExplorerEvents_10_ViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_ViewSwitchDelegate != null) && (sink.m_ViewSwitchDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-view-switch field.
        /// </summary>
        public void add_BeforeViewSwitch(ExplorerEvents_10_BeforeViewSwitchEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeViewSwitchDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeViewSwitch(ExplorerEvents_10_BeforeViewSwitchEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeViewSwitchDelegate != null) && (sink.m_BeforeViewSwitchDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the deactivate field.
        /// </summary>
        public void add_Deactivate(ExplorerEvents_10_DeactivateEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_DeactivateDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_Deactivate(ExplorerEvents_10_DeactivateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_DeactivateDelegate != null) && (sink.m_DeactivateDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the selection-change field.
        /// </summary>
        public void add_SelectionChange(ExplorerEvents_10_SelectionChangeEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_SelectionChangeDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_SelectionChange(ExplorerEvents_10_SelectionChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_SelectionChangeDelegate != null) && (sink.m_SelectionChangeDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the close field.
        /// </summary>
        public void add_Close(ExplorerEvents_10_CloseEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_CloseDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_Close(ExplorerEvents_10_CloseEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_CloseDelegate != null) && (sink.m_CloseDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-maximize field.
        /// </summary>
        public void add_BeforeMaximize(ExplorerEvents_10_BeforeMaximizeEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeMaximizeDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeMaximize(ExplorerEvents_10_BeforeMaximizeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeMaximizeDelegate != null) && (sink.m_BeforeMaximizeDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-minimize field.
        /// </summary>
        public void add_BeforeMinimize(ExplorerEvents_10_BeforeMinimizeEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeMinimizeDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeMinimize(ExplorerEvents_10_BeforeMinimizeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeMinimizeDelegate != null) && (sink.m_BeforeMinimizeDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-move field.
        /// </summary>
        public void add_BeforeMove(ExplorerEvents_10_BeforeMoveEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeMoveDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeMove(ExplorerEvents_10_BeforeMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeMoveDelegate != null) && (sink.m_BeforeMoveDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-size field.
        /// </summary>
        public void add_BeforeSize(ExplorerEvents_10_BeforeSizeEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeSizeDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeSize(ExplorerEvents_10_BeforeSizeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeSizeDelegate != null) && (sink.m_BeforeSizeDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-item-copy field.
        /// </summary>
        public void add_BeforeItemCopy(ExplorerEvents_10_BeforeItemCopyEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeItemCopyDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeItemCopy(ExplorerEvents_10_BeforeItemCopyEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeItemCopyDelegate != null) && (sink.m_BeforeItemCopyDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-item-cut field.
        /// </summary>
        public void add_BeforeItemCut(ExplorerEvents_10_BeforeItemCutEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeItemCutDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeItemCut(ExplorerEvents_10_BeforeItemCutEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeItemCutDelegate != null) && (sink.m_BeforeItemCutDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// Same pattern as Activate, with the delegate stored in the before-item-paste field.
        /// </summary>
        public void add_BeforeItemPaste(ExplorerEvents_10_BeforeItemPasteEventHandler handler)
        {
            lock (this)
            {
                // If this is the first sink being added, Init.
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                ExplorerEvents_10_SinkHelper sink = new ExplorerEvents_10_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_BeforeItemPasteDelegate += handler;

                // Add the new sink.
                m_aEventSinkHelpers.Add(sink);
            }
        }
    
        /// <summary>
        /// Same single-match removal and last-sink teardown as remove_Activate.
        /// </summary>
        public void remove_BeforeItemPaste(ExplorerEvents_10_BeforeItemPasteEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                // Find the right sink.
          int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    ExplorerEvents_10_SinkHelper sink = (ExplorerEvents_10_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sink.m_BeforeItemPasteDelegate != null) && (sink.m_BeforeItemPasteDelegate == handler))
                    {
                        // Remove the sink from the list.
                        m_aEventSinkHelpers.RemoveAt(index);

                        // Unadvise the corresponding sink.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);

                        // If this is the last sink, release references and null the member variables.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
        }
        

        /// <summary>
        /// The container must support IConnectionPointContainer, because the cast here throws at
        /// construction time if it does not. No connection point is looked up until the first
        /// handler is added.
        /// </summary>
        public ExplorerEvents_10_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference(
                (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }
        
        public void Dispose()
        {
            // Runs this object's Finalize through reflection, so Dispose and finalization take the
            // same teardown path. SuppressFinalize comes after it, so that teardown is not run a
            // second time by the garbage collector.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    };
}
