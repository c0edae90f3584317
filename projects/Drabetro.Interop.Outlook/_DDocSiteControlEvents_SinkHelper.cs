/*
 * A COM event sink for _DDocSiteControlEvents whose only state is the connection cookie, which is
 * zero until assigned.
 */
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DDocSiteControlEvents_SinkHelper : _DDocSiteControlEvents
	{
		public int m_dwCookie;

		internal _DDocSiteControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
