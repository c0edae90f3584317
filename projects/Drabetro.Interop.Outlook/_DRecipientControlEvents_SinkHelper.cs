/*
 * Implements the recipient-control event interface with no callback methods of its own and keeps
 * only the cookie from its connection-point registration.
 */
namespace Drabetro.Interop.Outlook
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DRecipientControlEvents_SinkHelper : _DRecipientControlEvents
    {
        public int m_dwCookie;

        internal _DRecipientControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
