/*
 * Holds the connection plumbing for _DDocSiteControlEvents. The constructor stores the container,
 * and Init looks up a connection point by a fixed interface ID and starts an empty helper list.
 * Dispose or the finalizer passes both fields to EventSinks.Unadvise.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Drabetro.Interop.Outlook
{
	internal sealed partial class _DDocSiteControlEvents_EventProvider : _DDocSiteControlEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint tmp = null;
			// These bytes form the ID of the outgoing interface to connect to.
			Guid tmpGUID = new Guid(new Byte[] { 0x50, 0x9B, 0xBB, 0x50, 0x1D, 0x81, 0xCE, 0x11, 0xB5, 0x65, 0, 0xAA, 0, 0x60, 0x8F, 0xAA });
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmp);
			m_ConnectionPoint = (IConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public _DDocSiteControlEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Either field may still be null if Init never ran; SuppressFinalize keeps the finalizer
		/// from repeating the call.
		/// </summary>
		public void Dispose()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
			GC.SuppressFinalize(this);
		}

		~_DDocSiteControlEvents_EventProvider()
		{
			EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
		}
	}
}
