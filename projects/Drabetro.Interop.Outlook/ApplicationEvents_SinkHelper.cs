/*
 * Receives ApplicationEvents callbacks and forwards each of six events to its own delegate field,
 * skipping any field that is null. ApplicationEvents_EventProvider fills in one delegate per
 * helper, plus the cookie returned by Advise.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	/// <summary>
	/// Without a class interface, COM sees only the implemented ApplicationEvents interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ApplicationEvents_SinkHelper : ApplicationEvents
	{
		public ApplicationEvents_ItemSendEventHandler m_ItemSendDelegate;
		public ApplicationEvents_NewMailEventHandler m_NewMailDelegate;
		public ApplicationEvents_ReminderEventHandler m_ReminderDelegate;
		public ApplicationEvents_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
		public ApplicationEvents_StartupEventHandler m_StartupDelegate;
		public ApplicationEvents_QuitEventHandler m_QuitDelegate;
		/// <summary>
		/// The provider sets this right after Advise and passes it back to Unadvise on removal.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// b is forwarded by ref, so a value the handler assigns reaches the COM caller.
		/// </summary>
		public void ItemSend(Object a, ref bool b)
		{
			if (m_ItemSendDelegate != null)
				m_ItemSendDelegate(a, ref b);
		}

		public void NewMail()
		{
			if (m_NewMailDelegate != null)
				m_NewMailDelegate();
		}

		public void Reminder(Object a)
		{
			if (m_ReminderDelegate != null)
				m_ReminderDelegate(a);
		}

		public void OptionsPagesAdd(PropertyPages a)
		{
			if (m_OptionsPagesAddDelegate != null)
				m_OptionsPagesAddDelegate(a);
		}

		public void Startup()
		{
			if (m_StartupDelegate != null)
				m_StartupDelegate();
		}

		public void Quit()
		{
			if (m_QuitDelegate != null)
				m_QuitDelegate();
		}

		internal ApplicationEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ItemSendDelegate = null;
			m_NewMailDelegate = null;
			m_ReminderDelegate = null;
			m_OptionsPagesAddDelegate = null;
			m_StartupDelegate = null;
			m_QuitDelegate = null;
		}
	}
}
