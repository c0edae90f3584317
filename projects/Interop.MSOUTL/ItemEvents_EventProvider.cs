/*
 * Bridges .NET event subscriptions onto a COM connection point of a container object. Each add_
 * method advises a new ItemEvents_SinkHelper on the connection point, stores the returned cookie
 * and the one delegate on that helper, and appends the helper to a list. Each remove_ method finds
 * the first helper whose matching delegate field equals the argument, unadvises it by cookie and
 * drops it. Init looks the connection point up on the first subscription, and removing the last
 * helper releases it and clears the list, so a later add goes through Init again. Adds and removes
 * lock on the instance, and Dispose passes what remains to EventSinks.Unadvise.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Interop.MSOUTL {
    internal sealed partial class ItemEvents_EventProvider : Interop.MSOUTL.ItemEvents_Event, IDisposable {
        /// <summary>
        /// Held weakly so the provider does not keep the container alive. Init reads Target only
        /// when an add finds no connection point, so the container has to be reachable at that
        /// moment.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add, in subscription order. It is null before the first
        /// add and again after the last helper is removed, and each remove_ method uses that null
        /// to return early.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Within the add and remove methods this is set and cleared together with
        /// m_aEventSinkHelpers: Init sets both, and the last removal nulls both. Each add tests
        /// this field to decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs under the caller's lock and only when m_ConnectionPoint is null. If the container
        /// cast or FindConnectionPoint throws, neither field is assigned, so the next add tries
        /// Init again.
        /// </summary>
        private void Init() {
            IConnectionPoint pCP=null;
            // The identifier decides which event interface's connection point the container
            // returns, and the helpers advised on it later must support that interface.
            // FindConnectionPoint takes the identifier by reference, hence the local variable.
            Guid guid = new Guid(0x0006303A,0x0000,0x0000,0xC0,0x00,0x00,0x00,0x00,0x00,0x00,0x46);
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid,out pCP);
            m_ConnectionPoint = (IConnectionPoint)pCP;
            // Builds a fresh list each time, because the last removal sets the old list to null
            // rather than clearing it.
            m_aEventSinkHelpers = new ArrayList();
            return;
        }
        /// <summary>
        /// Every call creates its own helper and cookie, even for a delegate that is already
        /// subscribed. Adding the same handler twice leaves two helpers in the list, and each
        /// remove_Open call takes out one of them.
        /// </summary>
        public void add_Open(Interop.MSOUTL.ItemEvents_OpenEventHandler openDelegate) {
            lock (this) {
                // This branch runs on the first subscription, or on the first after all handlers
                // were removed. The connection point and the list must exist before the helper can
                // be advised and stored.
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                // Advise registers the helper as a sink and returns the cookie needed to
                // unregister it. If Advise throws, the helper is never added, so the list holds
                // only helpers that were advised.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper itself, because remove_Open finds the helper by
                // its delegate and then needs this value for Unadvise.
                helper.m_dwCookie = cookie;
                // Only the Open field is set on this helper, and remove_Open matches on this field
                // alone.
                helper.m_OpenDelegate = openDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Removes at most one subscription: the first helper in list order whose Open delegate
        /// equals the argument. A delegate that was never added finds no match and changes nothing.
        /// Because a null Open field never matches, a null delegate passed to add_Open can't be
        /// removed here.
        /// </summary>
        public void remove_Open(Interop.MSOUTL.ItemEvents_OpenEventHandler openDelegate) {
            lock (this) {
                // Null means nothing is subscribed, either before the first add or after the last
                // removal, so there is nothing to search.
                if (m_aEventSinkHelpers == null)
                    return;
                // Captured before any removal. The loop breaks right after RemoveAt, so the
                // shifting of later items never disturbs the index walk.
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate equality compares target and method, so a newly built delegate for
                    // the same method on the same instance matches the one that was added.
                    if(helper.m_OpenDelegate != null && helper.m_OpenDelegate.Equals(openDelegate)) {
                        // Example: with helpers [A, B, C] and a match at i = 1, RemoveAt leaves
                        // [A, C]. count stays 3, so the connection point is kept, and the loop
                        // stops at the break.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // count is the size before RemoveAt, so count == 1 means the list is now
                        // empty. Nulling both fields here makes the next add run Init again.
                        if (count == 1) {
                            // Decrements the runtime callable wrapper's reference count on the
                            // connection point now, rather than leaving the release to a later
                            // garbage collection.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stopping after the first match means one remove call undoes exactly one
                        // add.
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Follows the add_Open sequence, but the delegate goes into the helper's CustomAction
        /// field. Every subscription costs one Advise call on the shared connection point.
        /// </summary>
        public void add_CustomAction(Interop.MSOUTL.ItemEvents_CustomActionEventHandler customActionDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                // The helper joins the list only after Advise has returned its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CustomActionDelegate = customActionDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Example: for two CustomAction helpers [X, Y], removing Y gives count = 2 and a match at
        /// i = 1. The list becomes [X], count == 1 is false, and the connection point stays in use
        /// for X.
        /// </summary>
        public void remove_CustomAction(Interop.MSOUTL.ItemEvents_CustomActionEventHandler customActionDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // The null check skips helpers whose CustomAction field is null before Equals
                    // is called.
                    if(helper.m_CustomActionDelegate != null && helper.m_CustomActionDelegate.Equals(customActionDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: a single CustomAction subscription gives count = 1. After
                        // RemoveAt the list is empty, so the connection point is released and both
                        // fields become null.
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Stores the handler in the helper's CustomPropertyChange field. The lock keeps a
        /// concurrent add or remove from seeing the list between Advise and Add.
        /// </summary>
        public void add_CustomPropertyChange(Interop.MSOUTL.ItemEvents_CustomPropertyChangeEventHandler customPropertyChangeDelegate) {
            lock (this) {
                // Init is skipped while an earlier subscription of any event kind is still
                // present, so all event kinds share one connection point.
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CustomPropertyChangeDelegate = customPropertyChangeDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Matching uses delegate equality on the CustomPropertyChange field. Removing a handler
        /// that was never added ends the loop with no change.
        /// </summary>
        public void remove_CustomPropertyChange(Interop.MSOUTL.ItemEvents_CustomPropertyChangeEventHandler customPropertyChangeDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_CustomPropertyChangeDelegate != null && helper.m_CustomPropertyChangeDelegate.Equals(customPropertyChangeDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // The connection point goes only when this was the last helper of any
                        // kind. Helpers for other events keep it in use.
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Follows the add_Open pattern with the Forward field. A failure from Init or Advise
        /// reaches the caller with no helper added.
        /// </summary>
        public void add_Forward(Interop.MSOUTL.ItemEvents_ForwardEventHandler forwardDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ForwardDelegate = forwardDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Example: for helpers [F1, F2, F1], removing F1 takes out index 0 only and leaves [F2,
        /// F1]. A second call removes the remaining F1.
        /// </summary>
        public void remove_Forward(Interop.MSOUTL.ItemEvents_ForwardEventHandler forwardDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_ForwardDelegate != null && helper.m_ForwardDelegate.Equals(forwardDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // The cookie saved when this helper was added means Unadvise cancels only
                        // this helper's registration.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Stores the handler in the Close field of a new helper. Helpers are never reused across
        /// subscriptions.
        /// </summary>
        public void add_Close(Interop.MSOUTL.ItemEvents_CloseEventHandler closeDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CloseDelegate = closeDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Returns without effect when nothing is subscribed. Otherwise it unadvises and drops the
        /// first helper holding an equal Close delegate.
        /// </summary>
        public void remove_Close(Interop.MSOUTL.ItemEvents_CloseEventHandler closeDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_CloseDelegate != null && helper.m_CloseDelegate.Equals(closeDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Releasing at zero subscriptions means no reference to the connection
                        // point is held while no handlers of any kind exist.
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// PropertyChange handlers get their own helper and cookie, separate from
        /// CustomPropertyChange helpers.
        /// </summary>
        public void add_PropertyChange(Interop.MSOUTL.ItemEvents_PropertyChangeEventHandler propertyChangeDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PropertyChangeDelegate = propertyChangeDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Compares only the PropertyChange field, and removes and unadvises the first equal
        /// delegate.
        /// </summary>
        public void remove_PropertyChange(Interop.MSOUTL.ItemEvents_PropertyChangeEventHandler propertyChangeDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_PropertyChangeDelegate != null && helper.m_PropertyChangeDelegate.Equals(propertyChangeDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Read subscriptions go through the same lazy Init and make one Advise call per handler.
        /// </summary>
        public void add_Read(Interop.MSOUTL.ItemEvents_ReadEventHandler readDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReadDelegate = readDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Removing the only remaining helper, so that count = 1, also releases the shared
        /// connection point, even though it is a Read helper.
        /// </summary>
        public void remove_Read(Interop.MSOUTL.ItemEvents_ReadEventHandler readDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_ReadDelegate != null && helper.m_ReadDelegate.Equals(readDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// The Reply handler is stored on a new helper with its own cookie.
        /// </summary>
        public void add_Reply(Interop.MSOUTL.ItemEvents_ReplyEventHandler replyDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReplyDelegate = replyDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Stops at the first equal Reply delegate, so a handler added twice needs two calls.
        /// </summary>
        public void remove_Reply(Interop.MSOUTL.ItemEvents_ReplyEventHandler replyDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_ReplyDelegate != null && helper.m_ReplyDelegate.Equals(replyDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// A subscription here creates a helper separate from any Reply subscription of the same
        /// delegate.
        /// </summary>
        public void add_ReplyAll(Interop.MSOUTL.ItemEvents_ReplyAllEventHandler replyAllDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReplyAllDelegate = replyAllDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Compares the ReplyAll field only.
        /// </summary>
        public void remove_ReplyAll(Interop.MSOUTL.ItemEvents_ReplyAllEventHandler replyAllDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_ReplyAllDelegate != null && helper.m_ReplyAllDelegate.Equals(replyAllDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Each Send handler is advised separately on the shared connection point.
        /// </summary>
        public void add_Send(Interop.MSOUTL.ItemEvents_SendEventHandler sendDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SendDelegate = sendDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Leaves the list untouched when no helper holds an equal Send delegate.
        /// </summary>
        public void remove_Send(Interop.MSOUTL.ItemEvents_SendEventHandler sendDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_SendDelegate != null && helper.m_SendDelegate.Equals(sendDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// The Write delegate is set only after Advise succeeds and the cookie is stored.
        /// </summary>
        public void add_Write(Interop.MSOUTL.ItemEvents_WriteEventHandler writeDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_WriteDelegate = writeDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Unadvises by the cookie stored on the matched Write helper.
        /// </summary>
        public void remove_Write(Interop.MSOUTL.ItemEvents_WriteEventHandler writeDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_WriteDelegate != null && helper.m_WriteDelegate.Equals(writeDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// BeforeCheckNames handlers follow the same one-helper-per-add rule.
        /// </summary>
        public void add_BeforeCheckNames(Interop.MSOUTL.ItemEvents_BeforeCheckNamesEventHandler beforeCheckNamesDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeCheckNamesDelegate = beforeCheckNamesDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// The first equal BeforeCheckNames delegate in list order is the one removed.
        /// </summary>
        public void remove_BeforeCheckNames(Interop.MSOUTL.ItemEvents_BeforeCheckNamesEventHandler beforeCheckNamesDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_BeforeCheckNamesDelegate != null && helper.m_BeforeCheckNamesDelegate.Equals(beforeCheckNamesDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Adds an AttachmentAdd helper and creates the connection point first if no other
        /// subscription exists.
        /// </summary>
        public void add_AttachmentAdd(Interop.MSOUTL.ItemEvents_AttachmentAddEventHandler attachmentAddDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AttachmentAddDelegate = attachmentAddDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// When AttachmentAdd held the last helper, both fields are nulled after Unadvise.
        /// </summary>
        public void remove_AttachmentAdd(Interop.MSOUTL.ItemEvents_AttachmentAddEventHandler attachmentAddDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_AttachmentAddDelegate != null && helper.m_AttachmentAddDelegate.Equals(attachmentAddDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// An AttachmentRead handler gets its own cookie, independent of AttachmentAdd
        /// subscriptions.
        /// </summary>
        public void add_AttachmentRead(Interop.MSOUTL.ItemEvents_AttachmentReadEventHandler attachmentReadDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AttachmentReadDelegate = attachmentReadDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Searches only the AttachmentRead field.
        /// </summary>
        public void remove_AttachmentRead(Interop.MSOUTL.ItemEvents_AttachmentReadEventHandler attachmentReadDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_AttachmentReadDelegate != null && helper.m_AttachmentReadDelegate.Equals(attachmentReadDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Stores the BeforeAttachmentSave delegate on a fresh helper after advising it.
        /// </summary>
        public void add_BeforeAttachmentSave(Interop.MSOUTL.ItemEvents_BeforeAttachmentSaveEventHandler beforeAttachmentSaveDelegate) {
            lock (this) {
                if (m_ConnectionPoint == null)
                    Init();
                Interop.MSOUTL.ItemEvents_SinkHelper helper = new Interop.MSOUTL.ItemEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeAttachmentSaveDelegate = beforeAttachmentSaveDelegate;
                m_aEventSinkHelpers.Add(helper);
            } // lock
        } // end
        /// <summary>
        /// Removes one BeforeAttachmentSave subscription per call, and releases the connection
        /// point if the list becomes empty.
        /// </summary>
        public void remove_BeforeAttachmentSave(Interop.MSOUTL.ItemEvents_BeforeAttachmentSaveEventHandler beforeAttachmentSaveDelegate) {
            lock (this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++) {
                    Interop.MSOUTL.ItemEvents_SinkHelper helper = (Interop.MSOUTL.ItemEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if(helper.m_BeforeAttachmentSaveDelegate != null && helper.m_BeforeAttachmentSaveDelegate.Equals(beforeAttachmentSaveDelegate)) {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1) {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } // for
            } // lock
        } // end
        /// <summary>
        /// Only stores the container, and nothing is looked up until the first add. The cast throws
        /// InvalidCastException if the container does not implement IConnectionPointContainer.
        /// Passing false creates a short weak reference, which the container does not keep alive.
        /// </summary>
        public ItemEvents_EventProvider(Object container) {
            m_wkConnectionPointContainer = new WeakReference ((IConnectionPointContainer)container,false);
        }
        /// <summary>
        /// Unadvises every helper and releases the connection point, then suppresses the finalizer
        /// so that teardown is not repeated during collection.
        /// </summary>
        public void Dispose() {
            // Passes the fields as they stand. Both are null when nothing was ever subscribed or
            // when every handler has been removed.
            EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
            GC.SuppressFinalize((System.Object)this);
        }
    } // end of class ItemEvents_EventProvider
} // end of namespace Interop.MSOUTL
