/*
 * Connects managed event handlers to a COM connection point and forwards COM event calls to those
 * handlers. ApplicationEvents_11_EventProvider holds its container through a weak reference and
 * finds the connection point lazily, on the first add. Each add creates one new sink object,
 * registers it with Advise, stores the returned cookie and the handler in that sink, and keeps the
 * sink in a shared list. The COM source then calls the sink's interface methods, and each method
 * invokes its delegate only if that delegate is set. A remove unregisters the first matching sink
 * by its cookie, and the connection point is released once the last sink is gone.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;


    /// <summary>
    /// FHidden hides this type in type library browsers, and ClassInterfaceType.None means COM sees
    /// only the implemented event interface, not a generated class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ApplicationEvents_11_SinkHelper : ApplicationEvents_11
    {
        /// <summary>
        /// The add methods fill exactly one of these delegate fields per sink and leave the rest
        /// null, so a sink reacts to only one event even though COM calls it for every event.
        /// </summary>
        public ApplicationEvents_11_ItemSendEventHandler m_ItemSendDelegate;

        public ApplicationEvents_11_NewMailEventHandler m_NewMailDelegate;

        public ApplicationEvents_11_ReminderEventHandler m_ReminderDelegate;

        public ApplicationEvents_11_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;

        public ApplicationEvents_11_StartupEventHandler m_StartupDelegate;

        public ApplicationEvents_11_QuitEventHandler m_QuitDelegate;

        public ApplicationEvents_11_AdvancedSearchCompleteEventHandler m_AdvancedSearchCompleteDelegate;

        public ApplicationEvents_11_AdvancedSearchStoppedEventHandler m_AdvancedSearchStoppedDelegate;

        public ApplicationEvents_11_MAPILogonCompleteEventHandler m_MAPILogonCompleteDelegate;

        public ApplicationEvents_11_NewMailExEventHandler m_NewMailExDelegate;

        /// <summary>
        /// Holds the cookie that Advise returned for this sink, and remove or ReleaseConnection
        /// passes it back to Unadvise to cut this one registration; it is 0 until the add method
        /// assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// b is marshaled both ways as a VARIANT_BOOL, so a value the handler writes to b goes back
        /// to the COM caller when this method returns. For example, a handler setting b to true is
        /// returned as VARIANT_TRUE.
        /// </summary>
        public void ItemSend(
            [In, MarshalAs(UnmanagedType.IDispatch)]
            object a, 
            [In, Out, MarshalAs(UnmanagedType.VariantBool)]
            ref bool b)
        {
            // Sinks created for other events get this call too, and their null field makes it a
            // no-op. A call that arrives after Advise but before the add method stores the handler
            // is also dropped here.
            if (m_ItemSendDelegate != null)
            {
                m_ItemSendDelegate(a, ref b);
            }
        }

        public void NewMail()
        {
            if (m_NewMailDelegate != null)
            {
                m_NewMailDelegate();
            }
        }

        /// <summary>
        /// The argument arrives as an IDispatch pointer and is passed on untyped as object.
        /// </summary>
        public void Reminder(
            [In, MarshalAs(UnmanagedType.IDispatch)]
            object a)
        {
            if (m_ReminderDelegate != null)
            {
                m_ReminderDelegate(a);
            }
        }

        /// <summary>
        /// The argument is marshaled as a COM interface pointer and reaches the handler typed as
        /// PropertyPages.
        /// </summary>
        public void OptionsPagesAdd(
            [In, MarshalAs(UnmanagedType.Interface)]
            PropertyPages a)
        {
            if (m_OptionsPagesAddDelegate != null)
            {
                m_OptionsPagesAddDelegate(a);
            }
        }

        public void Startup()
        {
            if (m_StartupDelegate != null)
            {
                m_StartupDelegate();
            }
        }

        public void Quit()
        {
            if (m_QuitDelegate != null)
            {
                m_QuitDelegate();
            }
        }

        /// <summary>
        /// Both search events pass a Search interface pointer straight to the handler, and the two
        /// events differ only in which field is checked.
        /// </summary>
        public void AdvancedSearchComplete(
            [In, MarshalAs(UnmanagedType.Interface)]
            Search a)
        {
            if (m_AdvancedSearchCompleteDelegate != null)
            {
                m_AdvancedSearchCompleteDelegate(a);
            }
        }

        public void AdvancedSearchStopped(
            [In, MarshalAs(UnmanagedType.Interface)]
            Search a)
        {
            if (m_AdvancedSearchStoppedDelegate != null)
            {
                m_AdvancedSearchStoppedDelegate(a);
            }
        }

        public void MAPILogonComplete()
        {
            if (m_MAPILogonCompleteDelegate != null)
            {
                m_MAPILogonCompleteDelegate();
            }
        }

        /// <summary>
        /// The string arrives as a BSTR and is converted to a managed string before the handler
        /// sees it.
        /// </summary>
        public void NewMailEx(
            [In, MarshalAs(UnmanagedType.BStr)]
            string a)
        {
            if (m_NewMailExDelegate != null)
            {
                m_NewMailExDelegate(a);
            }
        }

        /// <summary>
        /// Being internal, the constructor lets only code in this assembly create sinks. The
        /// explicit zero and null assignments equal the field defaults, so a new sink has no cookie
        /// and no handler until an add method sets them.
        /// </summary>
        internal ApplicationEvents_11_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemSendDelegate = null;
            m_NewMailDelegate = null;
            m_ReminderDelegate = null;
            m_OptionsPagesAddDelegate = null;
            m_StartupDelegate = null;
            m_QuitDelegate = null;
            m_AdvancedSearchCompleteDelegate = null;
            m_AdvancedSearchStoppedDelegate = null;
            m_MAPILogonCompleteDelegate = null;
            m_NewMailExDelegate = null;
        }
    }

    internal sealed partial class ApplicationEvents_11_EventProvider :
    ApplicationEvents_11_Event, IDisposable
    {
        /// <summary>
        /// A weak reference, so this provider does not keep the COM container alive. If the
        /// container has been collected when Init runs, Target is null and the FindConnectionPoint
        /// call throws.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Holds every sink currently advised, in the order they were added. It is null before the
        /// first add and again after the last remove or ReleaseConnection, and the remove methods
        /// treat null as nothing to remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// A null value means not connected, and every add method uses that as its cue to run Init
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only while m_ConnectionPoint is null. It looks up the container's connection point
        /// for one fixed source interface and starts a fresh, empty sink list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            Guid tmpGuid;
            // The 16 bytes make up the interface identifier handed to FindConnectionPoint, and the
            // Guid(byte[]) constructor needs exactly 16 bytes.
            tmpGuid = new Guid(new byte[16] 
            { 
                44, 48, 6, 0, 0, 0, 0, 0, 192, 0, 
                0, 0, 0, 0, 0, 70
             });
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out tmp);

            // The out value is already typed IConnectionPoint, so this cast changes nothing. From
            // here on, Advise and Unadvise go through this field.
            m_ConnectionPoint = (IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// lock(this) serializes this method with every other add and remove, and with
        /// ReleaseConnection, so Init runs once and the list and connection point change together.
        /// Each call makes a new sink, so adding the same handler twice creates two registrations
        /// and runs the handler twice per event.
        /// </summary>
        public void add_ItemSend(ApplicationEvents_11_ItemSendEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                // Advise comes before the cookie and handler are stored. If Advise throws, the
                // sink never reaches the list and the handler is not attached.
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_ItemSendDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Only the first sink whose ItemSend field equals the handler is removed, using
        /// Delegate.Equals on target and method. A handler that was never added leaves everything
        /// unchanged.
        /// </summary>
        public void remove_ItemSend(ApplicationEvents_11_ItemSendEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                // cnt is taken before RemoveAt, so cnt <= 1 below means the list is now empty. For
                // example, with sinks [ItemSend A, NewMail B], removing A sees cnt 2 and keeps the
                // connection for B. Removing B afterwards sees cnt 1 and releases the connection
                // point.
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_ItemSendDelegate != null) && (tmp.m_ItemSendDelegate.Equals(handler)))
                    {
                        // The sink is taken out of the list before Unadvise. If Unadvise throws,
                        // the sink has still left the list.
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            // After the last sink leaves, the connection point's runtime callable
                            // wrapper is released and both fields are cleared, so the next add
                            // runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        // RemoveAt has shifted the later entries, and only one registration is
                        // removed per call, so the loop stops here.
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's m_NewMailDelegate.
        /// </summary>
        public void add_NewMail(ApplicationEvents_11_NewMailEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_NewMailDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and compares against m_NewMailDelegate. Sinks for
        /// other events have null here and are skipped.
        /// </summary>
        public void remove_NewMail(ApplicationEvents_11_NewMailEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_NewMailDelegate != null) && (tmp.m_NewMailDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_ReminderDelegate.
        /// </summary>
        public void add_Reminder(ApplicationEvents_11_ReminderEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_ReminderDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_ReminderDelegate. Reaching cnt &lt;=
        /// 1 releases the shared connection point.
        /// </summary>
        public void remove_Reminder(ApplicationEvents_11_ReminderEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_ReminderDelegate != null) && (tmp.m_ReminderDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_OptionsPagesAddDelegate.
        /// </summary>
        public void add_OptionsPagesAdd(ApplicationEvents_11_OptionsPagesAddEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_OptionsPagesAddDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_OptionsPagesAddDelegate. Only the
        /// first equal sink is unadvised.
        /// </summary>
        public void remove_OptionsPagesAdd(ApplicationEvents_11_OptionsPagesAddEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_OptionsPagesAddDelegate != null) && (tmp.m_OptionsPagesAddDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's m_StartupDelegate.
        /// </summary>
        public void add_Startup(ApplicationEvents_11_StartupEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_StartupDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_StartupDelegate. If the list is null,
        /// it returns without touching the connection point.
        /// </summary>
        public void remove_Startup(ApplicationEvents_11_StartupEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_StartupDelegate != null) && (tmp.m_StartupDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's m_QuitDelegate.
        /// </summary>
        public void add_Quit(ApplicationEvents_11_QuitEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_QuitDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_QuitDelegate.
        /// </summary>
        public void remove_Quit(ApplicationEvents_11_QuitEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_QuitDelegate != null) && (tmp.m_QuitDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_AdvancedSearchCompleteDelegate.
        /// </summary>
        public void add_AdvancedSearchComplete(ApplicationEvents_11_AdvancedSearchCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_AdvancedSearchCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_AdvancedSearchCompleteDelegate.
        /// </summary>
        public void remove_AdvancedSearchComplete(ApplicationEvents_11_AdvancedSearchCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_AdvancedSearchCompleteDelegate != null) && (tmp.m_AdvancedSearchCompleteDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_AdvancedSearchStoppedDelegate.
        /// </summary>
        public void add_AdvancedSearchStopped(ApplicationEvents_11_AdvancedSearchStoppedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_AdvancedSearchStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_AdvancedSearchStoppedDelegate.
        /// </summary>
        public void remove_AdvancedSearchStopped(ApplicationEvents_11_AdvancedSearchStoppedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_AdvancedSearchStoppedDelegate != null) && (tmp.m_AdvancedSearchStoppedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_MAPILogonCompleteDelegate.
        /// </summary>
        public void add_MAPILogonComplete(ApplicationEvents_11_MAPILogonCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_MAPILogonCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_MAPILogonCompleteDelegate.
        /// </summary>
        public void remove_MAPILogonComplete(ApplicationEvents_11_MAPILogonCompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_MAPILogonCompleteDelegate != null) && (tmp.m_MAPILogonCompleteDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Follows the add_ItemSend steps, storing the handler in the new sink's
        /// m_NewMailExDelegate.
        /// </summary>
        public void add_NewMailEx(ApplicationEvents_11_NewMailExEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                ApplicationEvents_11_SinkHelper tmp;
                tmp = new ApplicationEvents_11_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmp, out dwCookie);
                tmp.m_dwCookie = dwCookie;
                tmp.m_NewMailExDelegate = handler;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Follows the remove_ItemSend steps and matches on m_NewMailExDelegate.
        /// </summary>
        public void remove_NewMailEx(ApplicationEvents_11_NewMailExEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                {
                    return;
                }
                ApplicationEvents_11_SinkHelper tmp;
                int n;
                int cnt = m_aEventSinkHelpers.Count;
                for (n = 0; n < cnt; n++)
                {
                    tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                    if ((tmp.m_NewMailExDelegate != null) && (tmp.m_NewMailExDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(n);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        if (cnt <= 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        };
                        break;
                    };
                }
            }
        }

        /// <summary>
        /// Only stores the container and opens no connection, since that waits for the first add.
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. Passing false means the weak reference stops tracking the
        /// object once it is finalized.
        /// </summary>
        public ApplicationEvents_11_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// First detaches every sink from the COM source, then tells the runtime not to run a
        /// finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            ReleaseConnection();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// If a connection exists, unadvises every sink still in the list by its cookie, releases
        /// the connection point and clears both fields. A second call finds m_ConnectionPoint null
        /// and does nothing, and a later add would run Init again.
        /// </summary>
        private void ReleaseConnection()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // The list is non-null whenever m_ConnectionPoint is non-null, because Init
                    // sets both and every release path clears both together.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int n = 0; n < cnt; n++)
                    {
                        ApplicationEvents_11_SinkHelper tmp = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[n];
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                    }
                    // ReleaseComObject lowers the wrapper's reference count on the COM connection
                    // point, so it does not wait for garbage collection.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }

    /// <summary>
    /// A sink for the six-event ApplicationEvents interface with the same rules: one delegate field
    /// per event, a null check before each call, and a cookie from Advise.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ApplicationEvents_SinkHelper : ApplicationEvents
    {
        public ApplicationEvents_ItemSendEventHandler m_ItemSendDelegate;

        public ApplicationEvents_NewMailEventHandler m_NewMailDelegate;

        public ApplicationEvents_ReminderEventHandler m_ReminderDelegate;

        public ApplicationEvents_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;

        public ApplicationEvents_StartupEventHandler m_StartupDelegate;

        public ApplicationEvents_QuitEventHandler m_QuitDelegate;

        /// <summary>
        /// Stores the Advise cookie that Unadvise needs to remove this sink's registration. It
        /// stays 0 until someone assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// As in the _11 sink, b is marshaled in both directions as a VARIANT_BOOL, so the
        /// handler's value for b returns to the COM caller.
        /// </summary>
        public void ItemSend(
            [In, MarshalAs(UnmanagedType.IDispatch)]
            object a, 
            [In, Out, MarshalAs(UnmanagedType.VariantBool)]
            ref bool b)
        {
            if (m_ItemSendDelegate != null)
            {
                m_ItemSendDelegate(a, ref b);
            }
        }

        public void NewMail()
        {
            if (m_NewMailDelegate != null)
            {
                m_NewMailDelegate();
            }
        }

        public void Reminder(
            [In, MarshalAs(UnmanagedType.IDispatch)]
            object a)
        {
            if (m_ReminderDelegate != null)
            {
                m_ReminderDelegate(a);
            }
        }

        public void OptionsPagesAdd(
            [In, MarshalAs(UnmanagedType.Interface)]
            PropertyPages a)
        {
            if (m_OptionsPagesAddDelegate != null)
            {
                m_OptionsPagesAddDelegate(a);
            }
        }

        public void Startup()
        {
            if (m_StartupDelegate != null)
            {
                m_StartupDelegate();
            }
        }

        public void Quit()
        {
            if (m_QuitDelegate != null)
            {
                m_QuitDelegate();
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates these sinks. Every delegate starts null, and
        /// events are ignored until a field is set.
        /// </summary>
        internal ApplicationEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemSendDelegate = null;
            m_NewMailDelegate = null;
            m_ReminderDelegate = null;
            m_OptionsPagesAddDelegate = null;
            m_StartupDelegate = null;
            m_QuitDelegate = null;
        }
    }
}
