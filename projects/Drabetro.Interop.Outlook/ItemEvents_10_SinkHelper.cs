/*
 * Receives ItemEvents_10 callbacks from COM and forwards each one to a matching delegate field.
 * Each of the sixteen event methods checks its own field and does nothing when that field is null,
 * so one helper can serve any subset of the events. Parameters passed by ref, such as the bool on
 * Open, Send or BeforeDelete, are handed to the delegate by ref, so a value the handler writes
 * goes back to the caller. m_dwCookie holds the connection cookie for a later Unadvise.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	/// <summary>
	/// No class interface is generated, so COM sees only the implemented ItemEvents_10 interface;
	/// FHidden marks the type as hidden in a type library.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ItemEvents_10_SinkHelper : ItemEvents_10
	{
		/// <summary>
		/// These fields are public so the code that advises this helper can set them; each one
		/// feeds exactly one event method below.
		/// </summary>
		public ItemEvents_10_OpenEventHandler m_OpenDelegate;
		public ItemEvents_10_CustomActionEventHandler m_CustomActionDelegate;
		public ItemEvents_10_CustomPropertyChangeEventHandler m_CustomPropertyChangeDelegate;
		public ItemEvents_10_ForwardEventHandler m_ForwardDelegate;
		public ItemEvents_10_CloseEventHandler m_CloseDelegate;
		public ItemEvents_10_PropertyChangeEventHandler m_PropertyChangeDelegate;
		public ItemEvents_10_ReadEventHandler m_ReadDelegate;
		public ItemEvents_10_ReplyEventHandler m_ReplyDelegate;
		public ItemEvents_10_ReplyAllEventHandler m_ReplyAllDelegate;
		public ItemEvents_10_SendEventHandler m_SendDelegate;
		public ItemEvents_10_WriteEventHandler m_WriteDelegate;
		public ItemEvents_10_BeforeCheckNamesEventHandler m_BeforeCheckNamesDelegate;
		public ItemEvents_10_AttachmentAddEventHandler m_AttachmentAddDelegate;
		public ItemEvents_10_AttachmentReadEventHandler m_AttachmentReadDelegate;
		public ItemEvents_10_BeforeAttachmentSaveEventHandler m_BeforeAttachmentSaveDelegate;
		public ItemEvents_10_BeforeDeleteEventHandler m_BeforeDeleteDelegate;
		/// <summary>
		/// Stays zero until the advise cookie is stored; the cookie identifies this helper's
		/// connection when unadvising.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Example: if the handler sets a to true, the caller sees true after Open returns.
		/// </summary>
		public void Open(ref bool a)
		{
			if (m_OpenDelegate != null)
				m_OpenDelegate(ref a);
		}

		public void CustomAction(Object a, Object b, ref bool c)
		{
			if (m_CustomActionDelegate != null)
				m_CustomActionDelegate(a, b, ref c);
		}

		public void CustomPropertyChange(string a)
		{
			if (m_CustomPropertyChangeDelegate != null)
				m_CustomPropertyChangeDelegate(a);
		}

		public void Forward(Object a, ref bool b)
		{
			if (m_ForwardDelegate != null)
				m_ForwardDelegate(a, ref b);
		}

		public void Close(ref bool a)
		{
			if (m_CloseDelegate != null)
				m_CloseDelegate(ref a);
		}

		public void PropertyChange(string a)
		{
			if (m_PropertyChangeDelegate != null)
				m_PropertyChangeDelegate(a);
		}

		/// <summary>
		/// Read is the only event here that carries no arguments.
		/// </summary>
		public void Read()
		{
			if (m_ReadDelegate != null)
				m_ReadDelegate();
		}

		public void Reply(Object a, ref bool b)
		{
			if (m_ReplyDelegate != null)
				m_ReplyDelegate(a, ref b);
		}

		public void ReplyAll(Object a, ref bool b)
		{
			if (m_ReplyAllDelegate != null)
				m_ReplyAllDelegate(a, ref b);
		}

		public void Send(ref bool a)
		{
			if (m_SendDelegate != null)
				m_SendDelegate(ref a);
		}

		public void Write(ref bool a)
		{
			if (m_WriteDelegate != null)
				m_WriteDelegate(ref a);
		}

		public void BeforeCheckNames(ref bool a)
		{
			if (m_BeforeCheckNamesDelegate != null)
				m_BeforeCheckNamesDelegate(ref a);
		}

		/// <summary>
		/// The attachment events pass the Attachment object straight through to the handler.
		/// </summary>
		public void AttachmentAdd(Attachment a)
		{
			if (m_AttachmentAddDelegate != null)
				m_AttachmentAddDelegate(a);
		}

		public void AttachmentRead(Attachment a)
		{
			if (m_AttachmentReadDelegate != null)
				m_AttachmentReadDelegate(a);
		}

		public void BeforeAttachmentSave(Attachment a, ref bool b)
		{
			if (m_BeforeAttachmentSaveDelegate != null)
				m_BeforeAttachmentSaveDelegate(a, ref b);
		}

		public void BeforeDelete(Object a, ref bool b)
		{
			if (m_BeforeDeleteDelegate != null)
				m_BeforeDeleteDelegate(a, ref b);
		}

		/// <summary>
		/// The constructor is internal, so only this assembly can create helpers; the explicit null
		/// assignments match the fields' default values.
		/// </summary>
		internal ItemEvents_10_SinkHelper()
		{
			m_dwCookie = 0;
			m_OpenDelegate = null;
			m_CustomActionDelegate = null;
			m_CustomPropertyChangeDelegate = null;
			m_ForwardDelegate = null;
			m_CloseDelegate = null;
			m_PropertyChangeDelegate = null;
			m_ReadDelegate = null;
			m_ReplyDelegate = null;
			m_ReplyAllDelegate = null;
			m_SendDelegate = null;
			m_WriteDelegate = null;
			m_BeforeCheckNamesDelegate = null;
			m_AttachmentAddDelegate = null;
			m_AttachmentReadDelegate = null;
			m_BeforeAttachmentSaveDelegate = null;
			m_BeforeDeleteDelegate = null;
		}
	}
}
