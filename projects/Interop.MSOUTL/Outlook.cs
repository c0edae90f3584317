/*
 * Bridges COM connection-point events to .NET delegates. The event provider holds its COM
 * container only weakly and finds a connection point on it lazily. Each add_ method creates a new
 * sink helper, advises it, stores the returned cookie and the handler on it, and keeps it in a
 * list. Each remove_ method finds the first helper holding an equal delegate for that event,
 * unadvises its cookie and, if it was the last helper, releases the connection point so the next
 * add starts over through Init. All adds and removes lock the provider instance, and the sink
 * helper class forwards each callback to its delegate field when one is set.
 */
namespace Interop.MSOUTL
{
    internal sealed partial class ApplicationEvents_EventProvider : ApplicationEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Looks up the connection point on the container and starts an empty helper list. Only the
        /// add_ methods call it, and only while m_ConnectionPoint is null, so after it runs both
        /// fields are set together. Before the first add both are null, and the remove_ methods'
        /// null check on the list relies on that.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The GUID is built from a fixed 16-byte array and passed by ref to
            // FindConnectionPoint as the ID of the outgoing interface to look up.
            System.Guid MyGUID = new System.Guid(new byte[] {
                    0x4E, 0x30, 6, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 70});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref MyGUID, out pConnectionPoint);
            // FindConnectionPoint above reaches the container through the weak reference's Target
            // at this moment, so the container must still be alive when the first handler is
            // added. The connection point stored here is shared by every later Advise and
            // Unadvise.
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            // Each entry added later is one advised helper carrying its own cookie.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Held weakly, without tracking resurrection, so this provider does not keep the COM
        /// container alive. It is dereferenced only in Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One entry per successful add_ call, in the order added. It is null until the first add
        /// and becomes null again when the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by all event kinds: every handler of every event is advised on this one
        /// connection point, each with its own cookie.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Subscribes h by advising a new sink helper, first finding the connection point through
        /// Init if none is held. Each call makes its own subscription, so adding the same handler
        /// twice adds two list entries, and each needs its own remove_ItemSend call.
        /// </summary>
        public void add_ItemSend(ApplicationEvents_ItemSendEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                // Locking on the provider serializes all add_ and remove_ calls, keeping the list
                // and the connection point consistent. lockTaken lets the finally block exit the
                // monitor only if it was actually entered.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                // Advise returns the cookie that identifies this subscription. It is kept on the
                // helper because the remove_ methods need it for Unadvise.
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                // Only this event's delegate field is set, so the helper's other fields stay null
                // and the remove_ methods of other events skip it.
                helper.m_ItemSendDelegate = h;
                // The helper is added to the list only after Advise has returned, so if Advise
                // throws, the list is left unchanged.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose ItemSend delegate Equals h, then stops. An unknown
        /// handler, or a call before any add, changes nothing. For example, with two helpers
        /// listed, removing one sees count 2 and keeps the connection point; removing the other
        /// sees count 1 and releases it.
        /// </summary>
        public void remove_ItemSend(ApplicationEvents_ItemSendEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    // count is taken before RemoveAt, so it includes the helper about to be
                    // removed. The loop breaks right after a removal, so the outdated bound is
                    // never used for indexing.
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        // The null check skips helpers registered for other events, whose field
                        // for this event was never set.
                        if((helper.m_ItemSendDelegate != null) && helper.m_ItemSendDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            // The helper is already out of the list when Unadvise runs, so if
                            // Unadvise throws, the list no longer tracks that cookie.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count <= 1 means the removed helper was the only one left, of any
                            // event kind. The connection point is then released and both fields
                            // cleared, so the next add goes through Init again.
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_ItemSend, but h is stored in the NewMail field of a helper of its own.
        /// </summary>
        public void add_NewMail(ApplicationEvents_NewMailEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_NewMailDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search as remove_ItemSend, matching on the NewMail field. Because the list is
        /// shared, removing the last NewMail handler releases the connection point only if no
        /// handler of any other event remains.
        /// </summary>
        public void remove_NewMail(ApplicationEvents_NewMailEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        // Helpers for other events have a null NewMail field and are passed over.
                        if((helper.m_NewMailDelegate != null) && helper.m_NewMailDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_ItemSend, storing h in the Reminder field.
        /// </summary>
        public void add_Reminder(ApplicationEvents_ReminderEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_ReminderDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as remove_ItemSend, matching on the Reminder field.
        /// </summary>
        public void remove_Reminder(ApplicationEvents_ReminderEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        if((helper.m_ReminderDelegate != null) && helper.m_ReminderDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Here too count is the list size before removal, so 1 means nothing
                            // is left.
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_ItemSend, storing h in the OptionsPagesAdd field.
        /// </summary>
        public void add_OptionsPagesAdd(ApplicationEvents_OptionsPagesAddEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_OptionsPagesAddDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as remove_ItemSend, matching on the OptionsPagesAdd field.
        /// </summary>
        public void remove_OptionsPagesAdd(ApplicationEvents_OptionsPagesAddEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        if((helper.m_OptionsPagesAddDelegate != null) && helper.m_OptionsPagesAddDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_ItemSend, storing h in the Startup field.
        /// </summary>
        public void add_Startup(ApplicationEvents_StartupEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_StartupDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as remove_ItemSend, matching on the Startup field.
        /// </summary>
        public void remove_Startup(ApplicationEvents_StartupEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        if((helper.m_StartupDelegate != null) && helper.m_StartupDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_ItemSend, storing h in the Quit field.
        /// </summary>
        public void add_Quit(ApplicationEvents_QuitEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                ApplicationEvents_SinkHelper helper;
                int num;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new ApplicationEvents_SinkHelper();
                num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_QuitDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as remove_ItemSend, matching on the Quit field.
        /// </summary>
        public void remove_Quit(ApplicationEvents_QuitEventHandler h)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                int count;
                int num2;
                ApplicationEvents_SinkHelper helper;
                if(this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for(num2 = 0; num2 < count; num2++)
                    {
                        helper = (ApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[num2];
                        if((helper.m_QuitDelegate != null) && helper.m_QuitDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(num2);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if(count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if(lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }


        /// <summary>
        /// Stores only a weak reference to the container. The cast makes an object that does not
        /// implement IConnectionPointContainer fail here rather than at the first add. No
        /// connection point is looked up until a handler is added.
        /// </summary>
        public ApplicationEvents_EventProvider(object container)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Hands over the current connection point and helper list. Both are null if no handler was
        /// ever added or all were removed.
        /// </summary>
        public void Dispose()
        {
            // The sinks are unadvised and the connection point released, then SuppressFinalize
            // keeps the finalizer from running after an explicit Dispose.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Receives the callbacks of a COM event interface and forwards each one to the matching public
    /// delegate field, doing nothing when that field is null. ClassInterfaceType.None means COM
    /// gets no generated class interface, so callers reach the helper only through the interfaces
    /// it implements. FHidden marks it hidden in type library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ApplicationEvents_10_SinkHelper : ApplicationEvents_10
    {

        public ApplicationEvents_10_ItemSendEventHandler m_ItemSendDelegate;
        public ApplicationEvents_10_NewMailEventHandler m_NewMailDelegate;
        public ApplicationEvents_10_ReminderEventHandler m_ReminderDelegate;
        public ApplicationEvents_10_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
        public ApplicationEvents_10_StartupEventHandler m_StartupDelegate;
        public ApplicationEvents_10_QuitEventHandler m_QuitDelegate;
        public ApplicationEvents_10_AdvancedSearchCompleteEventHandler m_AdvancedSearchCompleteDelegate;
        public ApplicationEvents_10_AdvancedSearchStoppedEventHandler m_AdvancedSearchStoppedDelegate;
        public ApplicationEvents_10_MAPILogonCompleteEventHandler m_MAPILogonCompleteDelegate;
        /// <summary>
        /// Cookie returned by Advise for this helper, kept so the subscription can later be ended
        /// with Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Cancel is passed by ref straight to the delegate, so a value the handler sets is seen by
        /// whoever raised ItemSend. With no delegate set, Cancel comes back unchanged.
        /// </summary>
        public void ItemSend(object Item, ref bool Cancel)
        {
            if(this.m_ItemSendDelegate != null)
            {
                this.m_ItemSendDelegate(Item, ref Cancel);
            }
            return;

        }

        /// <summary>
        /// Takes no arguments; it only calls the delegate if one is set.
        /// </summary>
        public void NewMail()
        {
            if(this.m_NewMailDelegate != null)
            {
                this.m_NewMailDelegate();
            }
            return;

        }

        /// <summary>
        /// Item is passed through as a plain object, without any type check.
        /// </summary>
        public void Reminder(object Item)
        {
            if(this.m_ReminderDelegate != null)
            {
                this.m_ReminderDelegate(Item);
            }
            return;

        }

        /// <summary>
        /// The Pages collection is handed to the delegate as received.
        /// </summary>
        public void OptionsPagesAdd(PropertyPages Pages)
        {
            if(this.m_OptionsPagesAddDelegate != null)
            {
                this.m_OptionsPagesAddDelegate(Pages);
            }
            return;

        }

        public void Startup()
        {
            if(this.m_StartupDelegate != null)
            {
                this.m_StartupDelegate();
            }
            return;

        }

        public void Quit()
        {
            if(this.m_QuitDelegate != null)
            {
                this.m_QuitDelegate();
            }
            return;

        }

        /// <summary>
        /// AdvancedSearchComplete and AdvancedSearchStopped both pass the Search object through
        /// unchanged, each to its own field.
        /// </summary>
        public void AdvancedSearchComplete(Search SearchObject)
        {
            if(this.m_AdvancedSearchCompleteDelegate != null)
            {
                this.m_AdvancedSearchCompleteDelegate(SearchObject);
            }
            return;

        }

        public void AdvancedSearchStopped(Search SearchObject)
        {
            if(this.m_AdvancedSearchStoppedDelegate != null)
            {
                this.m_AdvancedSearchStoppedDelegate(SearchObject);
            }
            return;

        }

        /// <summary>
        /// Like the other callbacks, this does nothing unless its field has been set.
        /// </summary>
        public void MAPILogonComplete()
        {
            if(this.m_MAPILogonCompleteDelegate != null)
            {
                this.m_MAPILogonCompleteDelegate();
            }
            return;

        }

        /// <summary>
        /// Starts with a zero cookie and every delegate null, so any callback that arrives before a
        /// field is set is ignored. The constructor is internal, so only code in this assembly can
        /// create helpers.
        /// </summary>
        internal ApplicationEvents_10_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ItemSendDelegate = null;
            this.m_NewMailDelegate = null;
            this.m_ReminderDelegate = null;
            this.m_OptionsPagesAddDelegate = null;
            this.m_StartupDelegate = null;
            this.m_QuitDelegate = null;
            this.m_AdvancedSearchCompleteDelegate = null;
            this.m_AdvancedSearchStoppedDelegate = null;
            this.m_MAPILogonCompleteDelegate = null;
        }

    }
}
