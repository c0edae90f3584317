/*
 * Adapts callbacks on the COM event interface OutlookBarShortcutsEvents to .NET delegates: the COM
 * source calls the three interface methods, and each passes its arguments on to the matching
 * delegate field only when that field is set, otherwise doing nothing.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class OutlookBarShortcutsEvents_SinkHelper : OutlookBarShortcutsEvents
    {
        /// <summary>
        /// Connection cookie; the constructor sets it to 0, and any other value is written from
        /// outside the class, since nothing here reads it.
        /// </summary>
        public int m_dwCookie;

        public OutlookBarShortcutsEvents_ShortcutAddEventHandler m_ShortcutAddDelegate;

        public OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler m_BeforeShortcutAddDelegate;

        public OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler m_BeforeShortcutRemoveDelegate;

        internal OutlookBarShortcutsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ShortcutAddDelegate = null;
            m_BeforeShortcutAddDelegate = null;
            m_BeforeShortcutRemoveDelegate = null;
        }

        public void ShortcutAdd(OutlookBarShortcut Shortcut)
        {
            if (m_ShortcutAddDelegate != null)
            {
                m_ShortcutAddDelegate.Invoke(Shortcut);
            }
        }

        /// <summary>
        /// Cancel is passed by reference, so a value the handler writes reaches the COM caller;
        /// with no delegate set, the caller's value is left unchanged.
        /// </summary>
        public void BeforeShortcutAdd(ref bool Cancel)
        {
            if (m_BeforeShortcutAddDelegate != null)
            {
                m_BeforeShortcutAddDelegate.Invoke(ref Cancel);
            }
        }

        public void BeforeShortcutRemove(OutlookBarShortcut Item, ref bool Cancel)
        {
            if (m_BeforeShortcutRemoveDelegate != null)
            {
                m_BeforeShortcutRemoveDelegate.Invoke(Item, ref Cancel);
            }
        }
    }
}
