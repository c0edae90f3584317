/*
 * A sink helper for the BeforeNavigate and BeforeGroupSwitch COM events. Each method forwards its
 * arguments to the delegate field that is set, and does nothing when that field is null.
 * m_dwCookie holds the cookie from Advise.
 */
using System.Runtime.InteropServices;

namespace Interop.MSOUTL
{
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class OutlookBarPaneEvents_SinkHelper : OutlookBarPaneEvents
	{
		public int m_dwCookie;
		public Interop.MSOUTL.OutlookBarPaneEvents_BeforeNavigateEventHandler m_BeforeNavigateDelegate;
		public Interop.MSOUTL.OutlookBarPaneEvents_BeforeGroupSwitchEventHandler m_BeforeGroupSwitchDelegate;
		/// <summary>
		/// Cancel is passed by reference, so the handler's value returns to the event source. With
		/// no delegate set, Cancel stays as it came in.
		/// </summary>
		public void BeforeNavigate(Interop.MSOUTL.OutlookBarShortcut Shortcut, ref bool Cancel)
		{
			if (m_BeforeNavigateDelegate != null)
			{
				m_BeforeNavigateDelegate(Shortcut, ref Cancel);
				return;
			}
		}
		public void BeforeGroupSwitch(Interop.MSOUTL.OutlookBarGroup GroupClicked, ref bool Cancel)
		{
			if (m_BeforeGroupSwitchDelegate != null)
			{
				m_BeforeGroupSwitchDelegate(GroupClicked, ref Cancel);
				return;
			}
		}
		internal OutlookBarPaneEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeNavigateDelegate = null;
			m_BeforeGroupSwitchDelegate = null;
		}
	}
}
