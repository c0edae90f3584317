/*
 * Receives explorer event calls from the COM source and forwards each one to a managed delegate.
 * The event provider creates one instance per added handler and sets only that event's delegate
 * field plus the advise cookie. Every other method on that instance finds its field null and does
 * nothing.
 */
using System.Runtime.InteropServices;

namespace Interop.MSOUTL
{
	// Helper class containing Dispatch implementation of ExplorerEvents 
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ExplorerEvents_SinkHelper : ExplorerEvents
	{
		/// <summary>
		/// Public so the provider can set and compare them directly; a null field means this sink
		/// ignores that event.
		/// </summary>
		public Drabetro.Interop.Outlook.ExplorerEvents_ActivateEventHandler m_ActivateDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_FolderSwitchEventHandler m_FolderSwitchDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_ViewSwitchEventHandler m_ViewSwitchDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_DeactivateEventHandler m_DeactivateDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
		public Drabetro.Interop.Outlook.ExplorerEvents_CloseEventHandler m_CloseDelegate;

		internal ExplorerEvents_SinkHelper()
		{
			// Matches the field defaults; the cookie stays 0 until the provider stores the value
			// returned by Advise.
			m_dwCookie = 0;
			m_ActivateDelegate = null;
			m_FolderSwitchDelegate = null;
			m_BeforeFolderSwitchDelegate = null;
			m_ViewSwitchDelegate = null;
			m_BeforeViewSwitchDelegate = null;
			m_DeactivateDelegate = null;
			m_SelectionChangeDelegate = null;
			m_CloseDelegate = null;
		}

		#region ExplorerEvents Member

		public void Activate()
		{
			if (m_ActivateDelegate != null)
				m_ActivateDelegate();
		}

		public void FolderSwitch()
		{
			if (m_FolderSwitchDelegate != null)
				m_FolderSwitchDelegate();
		}

		/// <summary>
		/// Cancel is passed by ref, so a value the handler sets is written back to the caller of
		/// this method.
		/// </summary>
		public void BeforeFolderSwitch(object NewFolder, ref bool Cancel)
		{
			if (m_BeforeFolderSwitchDelegate != null)
				m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
		}

		public void ViewSwitch()
		{
			if (m_ViewSwitchDelegate != null)
				m_ViewSwitchDelegate();
		}

		/// <summary>
		/// Same forwarding as BeforeFolderSwitch, with the new view instead of the folder.
		/// </summary>
		public void BeforeViewSwitch(object NewView, ref bool Cancel)
		{
			if (m_BeforeViewSwitchDelegate != null)
				m_BeforeViewSwitchDelegate(NewView, ref Cancel);
		}

		public void Deactivate()
		{
			if (m_DeactivateDelegate != null)
				m_DeactivateDelegate();
		}

		public void SelectionChange()
		{
			if (m_SelectionChangeDelegate != null)
				m_SelectionChangeDelegate();
		}

		public void Close()
		{
			if (m_CloseDelegate != null)
				m_CloseDelegate();
		}

		#endregion
		/// <summary>
		/// Set by the provider right after Advise and passed to Unadvise when the handler is
		/// removed.
		/// </summary>
		public int m_dwCookie;
	}
}
