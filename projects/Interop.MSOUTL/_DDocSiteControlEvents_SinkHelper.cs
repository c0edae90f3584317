/*
 * Sink for a COM events interface; its only state is the advise cookie, zero until assigned.
 */
namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
public sealed class _DDocSiteControlEvents_SinkHelper : _DDocSiteControlEvents
    {
        public int m_dwCookie;

        internal _DDocSiteControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
