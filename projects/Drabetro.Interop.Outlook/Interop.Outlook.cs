/*
 * Connects .NET event handlers to a COM object's connection point and forwards COM callbacks to
 * delegates. The event provider takes an object that must implement IConnectionPointContainer and
 * finds the connection point lazily, on the first add. Each added handler gets its own sink
 * object, registered with Advise and kept in a list together with its cookie. When the last sink
 * is removed, the provider releases the connection point and drops the list, so the next add
 * connects again. The explorer sink class holds one delegate field per callback and invokes a
 * field only when it is non-null, passing ref arguments through to the handler.
 */
namespace Drabetro.Interop.Outlook { 
    // Summary:
    //     The OutlookBarShortcutsEvents_EventProvider class is responsible for a single
    //     source interface on a single object.
    internal sealed partial class OutlookBarShortcutsEvents_EventProvider : OutlookBarShortcutsEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init queries it again each time the connection point has to
        /// be re-acquired after a full teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null before the first add and after the last removal. It holds the sinks of all three
        /// events together, so its count, not a per-event count, decides when the connection is
        /// torn down.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. While it is non-null the sink list is also non-null, because
        /// Init sets both and teardown clears both.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Summary:
        //     Gets the IConnectionPoint for the specified source interface on the object
        //     supporting the IConnectionPointContainer interface.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The fixed interface id selects which source interface the container looks up; every
            // sink advised here must implement that interface.
            System.Guid sourceInterfaceId = new System.Guid("0006307C-0000-0000-C000-000000000046");
            // FindConnectionPoint is a COM call that reports failure by throwing, so a failed
            // lookup leaves m_ConnectionPoint null and the add that triggered it does not advise a
            // sink.
            m_ConnectionPointContainer.FindConnectionPoint(ref sourceInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // A new list is created on every Init because the remove methods set the list to null
            // when they release the connection point.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Summary:
        //     Adds an event handler for the ShortcutAdd event.
        //
        // Parameters:
        //   handler:
        //     The event handler to add.
        public void add_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler handler)
        {
            // All add and remove methods lock the same object, so the connection point, the list
            // and the cookies change together and are never seen half-updated.
            lock (this)
            {
                // Connect lazily, on the first add after construction or after the last handler
                // was removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
                int cookie = 0;
                // Advise returns a cookie that identifies this registration; the remove methods
                // need it to call Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ShortcutAddDelegate = handler;
                // One sink per handler: adding the same handler twice advises two sinks, and each
                // removal takes away only one of them.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        // Summary:
        //     Removes an event handler for the ShortcutAdd event.
        //
        // Parameters:
        //   handler:
        //     The event handler to remove.
        public void remove_ShortcutAdd(OutlookBarShortcutsEvents_ShortcutAddEventHandler handler)
        {
            lock (this)
            {
                // Nothing has been added, or everything was already removed, so there is nothing
                // to unadvise.
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                // The count is read before RemoveAt. The loop breaks right after the single
                // removal, so the shortened list is never indexed with this older count.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Delegate Equals matches on the same target and method, and only the first
                    // matching sink is removed. Sinks that carry another event's delegate have a
                    // null field here and are skipped.
                    if (sinkHelper.m_ShortcutAddDelegate != null && sinkHelper.m_ShortcutAddDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The sink is taken out of the list before Unadvise, using the cookie that
                        // was stored when it was added.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The count is the size before removal, so a value of 1 or less means the
                        // list is now empty. For example, with two sinks of any events, removing
                        // one leaves the connection in place, and removing the other releases it.
                        if (count <= 1)
                        {
                            // Releasing the connection point and clearing both fields returns the
                            // provider to its unconnected state; the next add runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        // Summary:
        //     Adds an event handler for the BeforeShortcutAdd event.
        //
        // Parameters:
        //   handler:
        //     The event handler to add.
        public void add_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler handler)
        {
            // Same flow as add_ShortcutAdd; only the delegate field filled on the new sink
            // differs.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BeforeShortcutAddDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        // Summary:
        //     Removes an event handler for the BeforeShortcutAdd event.
        //
        // Parameters:
        //   handler:
        //     The event handler to remove.
        public void remove_BeforeShortcutAdd(OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler handler)
        {
            // Same teardown rules as remove_ShortcutAdd, matching on the BeforeShortcutAdd field;
            // the count still includes sinks of the other two events.
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_BeforeShortcutAddDelegate != null && sinkHelper.m_BeforeShortcutAddDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        // Summary:
        //     Adds an event handler for the BeforeShortcutRemove event.
        //
        // Parameters:
        //   handler:
        //     The event handler to add.
        public void add_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler handler)
        {
            // Same flow as add_ShortcutAdd, storing the handler in the BeforeShortcutRemove field.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                OutlookBarShortcutsEvents_SinkHelper sinkHelper = new OutlookBarShortcutsEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BeforeShortcutRemoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        // Summary:
        //     Removes an event handler for the BeforeShortcutRemove event.
        //
        // Parameters:
        //   handler:
        //     The event handler to remove.
        public void remove_BeforeShortcutRemove(OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler handler)
        {
            // Same teardown rules as remove_ShortcutAdd, matching on the BeforeShortcutRemove
            // field.
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    OutlookBarShortcutsEvents_SinkHelper sinkHelper = (OutlookBarShortcutsEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (sinkHelper.m_BeforeShortcutRemoveDelegate != null && sinkHelper.m_BeforeShortcutRemoveDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        // Summary:
        //     Initializes a new instance of the OutlookBarShortcutsEvents_EventProvider
        //     class.
        //
        // Parameters:
        //   container:
        //     Object implementing IConnectionPointContainer.
        public OutlookBarShortcutsEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object does not expose
            // IConnectionPointContainer. No connection is made here; that waits for the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        // Summary:
        //     Releases resources used by the OutlookBarShortcutsEvents_EventProvider object.
        public void Dispose()
        {
            // Passes the current connection point and sink list, either of which may be null if
            // nothing was added or everything was removed.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            // Suppressing finalization keeps the finalizer from passing the same state to
            // EventSinks.Unadvise a second time.
            System.GC.SuppressFinalize(this);
        }

        ~OutlookBarShortcutsEvents_EventProvider()
        {
            // Runs on the finalizer thread without taking the lock that the add and remove methods
            // use.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
        }
    }

    // Summary:
    //     Receives ExplorerEvents_10 notifications and forwards them to the registered
    //     delegates.
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]    
    public sealed class ExplorerEvents_10_SinkHelper : ExplorerEvents_10
    {
        /// <summary>
        /// The fields are public so that the code advising this sink can set a delegate after
        /// constructing it. A field left null makes the matching callback do nothing.
        /// </summary>
        public ExplorerEvents_10_ActivateEventHandler m_ActivateDelegate;
        public ExplorerEvents_10_FolderSwitchEventHandler m_FolderSwitchDelegate;
        public ExplorerEvents_10_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
        public ExplorerEvents_10_ViewSwitchEventHandler m_ViewSwitchDelegate;
        public ExplorerEvents_10_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
        public ExplorerEvents_10_DeactivateEventHandler m_DeactivateDelegate;
        public ExplorerEvents_10_SelectionChangeEventHandler m_SelectionChangeDelegate;
        public ExplorerEvents_10_CloseEventHandler m_CloseDelegate;
        public ExplorerEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;
        public ExplorerEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;
        public ExplorerEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;
        public ExplorerEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;
        public ExplorerEvents_10_BeforeItemCopyEventHandler m_BeforeItemCopyDelegate;
        public ExplorerEvents_10_BeforeItemCutEventHandler m_BeforeItemCutDelegate;
        public ExplorerEvents_10_BeforeItemPasteEventHandler m_BeforeItemPasteDelegate;
        /// <summary>
        /// Holds the Advise cookie for this sink; 0 means none has been stored yet.
        /// </summary>
        public int m_dwCookie;

        // Summary:
        //     Instantiates an instance of the ExplorerEvents_10_SinkHelper class.
        internal ExplorerEvents_10_SinkHelper()
        {
            // Every field starts cleared, so a new sink ignores every callback until a delegate is
            // assigned.
            m_dwCookie = 0;
            m_ActivateDelegate = null;
            m_FolderSwitchDelegate = null;
            m_BeforeFolderSwitchDelegate = null;
            m_ViewSwitchDelegate = null;
            m_BeforeViewSwitchDelegate = null;
            m_DeactivateDelegate = null;
            m_SelectionChangeDelegate = null;
            m_CloseDelegate = null;
            m_BeforeMaximizeDelegate = null;
            m_BeforeMinimizeDelegate = null;
            m_BeforeMoveDelegate = null;
            m_BeforeSizeDelegate = null;
            m_BeforeItemCopyDelegate = null;
            m_BeforeItemCutDelegate = null;
            m_BeforeItemPasteDelegate = null;
        }

        // Summary:
        //     Event signaling.
        public void Activate()
        {
            // Callbacks with no arguments just invoke the stored delegate when one is set.
            if (m_ActivateDelegate != null)
            {
                m_ActivateDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void FolderSwitch()
        {
            if (m_FolderSwitchDelegate != null)
            {
                m_FolderSwitchDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeFolderSwitch(object NewFolder, ref bool Cancel)
        {
            if (m_BeforeFolderSwitchDelegate != null)
            {
                // Cancel is passed by reference, so a value the handler writes to it goes back to
                // the caller of this method.
                m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void ViewSwitch()
        {
            if (m_ViewSwitchDelegate != null)
            {
                m_ViewSwitchDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeViewSwitch(object NewView, ref bool Cancel)
        {
            // As in BeforeFolderSwitch, the handler receives the new view and can set Cancel
            // through the ref argument.
            if (m_BeforeViewSwitchDelegate != null)
            {
                m_BeforeViewSwitchDelegate(NewView, ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void Deactivate()
        {
            if (m_DeactivateDelegate != null)
            {
                m_DeactivateDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void SelectionChange()
        {
            if (m_SelectionChangeDelegate != null)
            {
                m_SelectionChangeDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void Close()
        {
            if (m_CloseDelegate != null)
            {
                m_CloseDelegate();
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeMaximize(ref bool Cancel)
        {
            // The BeforeMaximize, BeforeMinimize, BeforeMove and BeforeSize callbacks carry only
            // the Cancel flag, and the handler can change it in place.
            if (m_BeforeMaximizeDelegate != null)
            {
                m_BeforeMaximizeDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeMinimize(ref bool Cancel)
        {
            if (m_BeforeMinimizeDelegate != null)
            {
                m_BeforeMinimizeDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeMove(ref bool Cancel)
        {
            if (m_BeforeMoveDelegate != null)
            {
                m_BeforeMoveDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeSize(ref bool Cancel)
        {
            if (m_BeforeSizeDelegate != null)
            {
                m_BeforeSizeDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeItemCopy(ref bool Cancel)
        {
            // The item copy, cut and paste callbacks pass Cancel by reference in the same way.
            if (m_BeforeItemCopyDelegate != null)
            {
                m_BeforeItemCopyDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeItemCut(ref bool Cancel)
        {
            if (m_BeforeItemCutDelegate != null)
            {
                m_BeforeItemCutDelegate(ref Cancel);
            }
        }

        // Summary:
        //     Event signaling.
        public void BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel)
        {
            if (m_BeforeItemPasteDelegate != null)
            {
                // Both ClipboardContent and Cancel are ref arguments, so the handler can replace
                // the clipboard object as well as set Cancel; Target is passed by value.
                m_BeforeItemPasteDelegate(ref ClipboardContent, Target, ref Cancel);
            }
        }
    }
}
