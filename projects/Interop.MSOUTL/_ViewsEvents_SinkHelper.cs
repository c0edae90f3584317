/*
 * Receives view-added and view-removed calls from COM and passes the view to the matching delegate
 * field when that field is set; otherwise it ignores the call.
 */
namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _ViewsEvents_SinkHelper : _ViewsEvents
    {
        public _ViewsEvents_ViewAddEventHandler m_ViewAddDelegate;

        public _ViewsEvents_ViewRemoveEventHandler m_ViewRemoveDelegate;

        /// <summary>
        /// Advise cookie identifying this sink's connection; zero from the constructor until a
        /// caller stores the real value.
        /// </summary>
        public int m_dwCookie;

        public void ViewAdd(View V)
        {
            _ViewsEvents_ViewAddEventHandler handler = m_ViewAddDelegate;
            if (handler != null)
            {
                handler(V);
            }
        }

        public void ViewRemove(View V)
        {
            _ViewsEvents_ViewRemoveEventHandler handler = m_ViewRemoveDelegate;
            if (handler != null)
            {
                handler(V);
            }
        }

        internal _ViewsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ViewAddDelegate = null;
            m_ViewRemoveDelegate = null;
        }
    }
}
