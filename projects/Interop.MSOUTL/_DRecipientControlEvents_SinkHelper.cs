/*
 * COM events sink whose only field is the advise cookie, which its constructor sets to zero.
 */
namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
public sealed class _DRecipientControlEvents_SinkHelper : _DRecipientControlEvents
    {
        public int m_dwCookie;

        internal _DRecipientControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
