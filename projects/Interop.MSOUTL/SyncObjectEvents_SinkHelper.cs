/*
 * Receives the four SyncObjectEvents callbacks and forwards each one, with its arguments
 * unchanged, to the matching delegate field when that field is non-null, and otherwise ignores it.
 * SyncObjectEvents_EventProvider creates one helper per subscription and sets only m_dwCookie and
 * a single delegate on it, so each instance it makes answers just one event.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Interop.MSOUTL
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class SyncObjectEvents_SinkHelper : SyncObjectEvents
	{
		public SyncObjectEvents_SyncStartEventHandler m_SyncStartDelegate;

		public SyncObjectEvents_ProgressEventHandler m_ProgressDelegate;

		public SyncObjectEvents_OnErrorEventHandler m_OnErrorDelegate;

		public SyncObjectEvents_SyncEndEventHandler m_SyncEndDelegate;

		/// <summary>
		/// Set by the provider from Advise and passed back to Unadvise when the handler is removed.
		/// </summary>
		public int m_dwCookie;

		public void SyncStart()
		{
			if (m_SyncStartDelegate != null)
			{
				m_SyncStartDelegate.Invoke();
			}
		}

		public void Progress(OlSyncState state, string description, int value, int max)
		{
			if (m_ProgressDelegate != null)
			{
				m_ProgressDelegate.Invoke(state, description, value, max);
			}
		}

		public void OnError(int code, string description)
		{
			if (m_OnErrorDelegate != null)
			{
				m_OnErrorDelegate.Invoke(code, description);
			}
		}

		public void SyncEnd()
		{
			if (m_SyncEndDelegate != null)
			{
				m_SyncEndDelegate.Invoke();
			}
		}

		internal SyncObjectEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SyncStartDelegate = null;
			m_ProgressDelegate = null;
			m_OnErrorDelegate = null;
			m_SyncEndDelegate = null;
		}
	}
}
