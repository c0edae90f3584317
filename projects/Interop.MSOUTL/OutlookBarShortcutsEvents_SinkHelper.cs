/*
 * Receives the three shortcut-collection event calls from COM and forwards each to the delegate
 * stored for it, if any. The event provider creates one sink per handler and sets just one
 * delegate field plus the cookie. Each sink therefore forwards only one of the three events and
 * silently ignores the other two.
 */
namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class OutlookBarShortcutsEvents_SinkHelper : OutlookBarShortcutsEvents
    {
        public OutlookBarShortcutsEvents_ShortcutAddEventHandler m_ShortcutAddDelegate;

        public OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler m_BeforeShortcutAddDelegate;

        public OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler m_BeforeShortcutRemoveDelegate;

        /// <summary>
        /// Cookie from IConnectionPoint.Advise; zero until the provider stores it, and passed back
        /// to Unadvise.
        /// </summary>
        public int m_dwCookie;

        public void ShortcutAdd(OutlookBarShortcut NewShortcut)
        {
            OutlookBarShortcutsEvents_ShortcutAddEventHandler handler = m_ShortcutAddDelegate;
            if (handler != null)
            {
                handler(NewShortcut);
            }
        }

        public void BeforeShortcutAdd(ref bool Cancel)
        {
            OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler handler = m_BeforeShortcutAddDelegate;
            if (handler != null)
            {
                // Cancel is passed by reference, so a handler that sets it true hands that value
                // back to the COM caller.
                handler(ref Cancel);
            }
        }

        public void BeforeShortcutRemove(OutlookBarShortcut Item, ref bool Cancel)
        {
            OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler handler = m_BeforeShortcutRemoveDelegate;
            if (handler != null)
            {
                handler(Item, ref Cancel);
            }
        }

        internal OutlookBarShortcutsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ShortcutAddDelegate = null;
            m_BeforeShortcutAddDelegate = null;
            m_BeforeShortcutRemoveDelegate = null;
        }
    }
}
