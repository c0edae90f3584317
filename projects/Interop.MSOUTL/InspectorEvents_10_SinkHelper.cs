/*
 * Receives inspector window event calls through the InspectorEvents_10 interface and forwards each
 * one to its matching delegate field when that field is set, doing nothing otherwise. The
 * m_dwCookie field holds the advise cookie for whichever code connects this sink.
 */
using System.Runtime.InteropServices;

namespace Interop.MSOUTL
{
	// Helper class containing Dispatch implementation of InspectorEvents_10 
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class InspectorEvents_10_SinkHelper : InspectorEvents_10
	{
		/// <summary>
		/// Public fields, each null until assigned; a null field makes the matching method a no-op.
		/// </summary>
		public InspectorEvents_10_ActivateEventHandler m_ActivateDelegate;
		public InspectorEvents_10_DeactivateEventHandler m_DeactivateDelegate;
		public InspectorEvents_10_CloseEventHandler m_CloseDelegate;
		public InspectorEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;
		public InspectorEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;
		public InspectorEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;
		public InspectorEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;

		/// <summary>
		/// The cookie starts at 0 and keeps that value until the advising code stores the real one.
		/// </summary>
		internal InspectorEvents_10_SinkHelper()
		{
			m_dwCookie = 0;
			m_ActivateDelegate = null;
			m_DeactivateDelegate = null;
			m_CloseDelegate = null;
			m_BeforeMaximizeDelegate = null;
			m_BeforeMinimizeDelegate = null;
			m_BeforeMoveDelegate = null;
			m_BeforeSizeDelegate = null;
		}

		#region InspectorEvents_10 Member

		public void Activate()
		{
			if (m_ActivateDelegate != null)
				m_ActivateDelegate();
		}

		public void Deactivate()
		{
			if (m_DeactivateDelegate != null)
				m_DeactivateDelegate();
		}

		public void Close()
		{
			if (m_CloseDelegate != null)
				m_CloseDelegate();
		}

		/// <summary>
		/// The four Before methods pass Cancel by ref, so a handler that sets it changes the value
		/// seen by the caller.
		/// </summary>
		public void BeforeMaximize(ref bool Cancel)
		{
			if (m_BeforeMaximizeDelegate != null)
				m_BeforeMaximizeDelegate(ref Cancel);
		}

		public void BeforeMinimize(ref bool Cancel)
		{
			if (m_BeforeMinimizeDelegate != null)
				m_BeforeMinimizeDelegate(ref Cancel);
		}

		public void BeforeMove(ref bool Cancel)
		{
			if (m_BeforeMoveDelegate != null)
				m_BeforeMoveDelegate(ref Cancel);
		}

		public void BeforeSize(ref bool Cancel)
		{
			if (m_BeforeSizeDelegate != null)
				m_BeforeSizeDelegate(ref Cancel);
		}

		#endregion
		/// <summary>
		/// Public so the advising code can store the cookie and read it back to unadvise.
		/// </summary>
		public int m_dwCookie;
	}
}
