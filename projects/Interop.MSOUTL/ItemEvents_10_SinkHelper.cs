/*
 * Receives ItemEvents_10 callbacks from a COM event source and forwards each one to the delegate
 * stored for that event, returning at once when that delegate is null. The fields are public so
 * the registering code can assign a handler and the Advise cookie after creating the helper, while
 * the internal constructor keeps creation inside this assembly. Callbacks with a ref bool Cancel
 * parameter pass the same variable on to the handler, so a value the handler sets is what the
 * source sees once the call returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Interop.MSOUTL
{
    /// <summary>
    /// FHidden marks the type as hidden in type information, and ClassInterfaceType.None exposes it
    /// to COM only through ItemEvents_10.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ItemEvents_10_SinkHelper : ItemEvents_10
    {
        /// <summary>
        /// Connection cookie from Advise; it stays 0 until the registering code stores it, and it
        /// identifies this sink when unadvising.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate field per callback. Any field left null makes its callback a no-op, so a
        /// helper carrying a single handler ignores every other event.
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
        /// Cancel travels by reference into the handler, so a handler that changes it changes the
        /// caller's variable.
        /// </summary>
        public void Open(ref bool Cancel)
        {
            if (this.m_OpenDelegate == null)
                return;
            this.m_OpenDelegate(ref Cancel);
        }
        
        /// <summary>
        /// Action and Response are forwarded as the untyped objects received, together with Cancel
        /// by reference.
        /// </summary>
        public void CustomAction(object Action, object Response, ref bool Cancel)
        {
            if (this.m_CustomActionDelegate == null)
                return;
            this.m_CustomActionDelegate(Action, Response, ref Cancel);
        }
        
        /// <summary>
        /// Name is passed through unchanged; this callback has no Cancel parameter.
        /// </summary>
        public void CustomPropertyChange(string Name)
        {
            if (this.m_CustomPropertyChangeDelegate == null)
                return;
            this.m_CustomPropertyChangeDelegate(Name);
        }
        
        /// <summary>
        /// Item is forwarded as received, and Cancel is passed by reference as in Open.
        /// </summary>
        public void Forward(object Item, ref bool Cancel)
        {
            if (this.m_ForwardDelegate == null)
                return;
            this.m_ForwardDelegate(Item, ref Cancel);
        }
        
        public void Close(ref bool Cancel)
        {
            if (this.m_CloseDelegate == null)
                return;
            this.m_CloseDelegate(ref Cancel);
        }
        
        /// <summary>
        /// Like CustomPropertyChange, it only passes Name on and has nothing to cancel.
        /// </summary>
        public void PropertyChange(string Name)
        {
            if (this.m_PropertyChangeDelegate == null)
                return;
            this.m_PropertyChangeDelegate(Name);
        }
        
        /// <summary>
        /// Read carries no arguments; it simply invokes the handler when one is set.
        /// </summary>
        public void Read()
        {
            if (this.m_ReadDelegate == null)
                return;
            this.m_ReadDelegate();
        }
        
        /// <summary>
        /// Reply and ReplyAll share a signature but use separate delegate fields, so a Reply
        /// handler never runs for ReplyAll.
        /// </summary>
        public void Reply(object Response, ref bool Cancel)
        {
            if (this.m_ReplyDelegate == null)
                return;
            this.m_ReplyDelegate(Response, ref Cancel);
        }
        
        public void ReplyAll(object Response, ref bool Cancel)
        {
            if (this.m_ReplyAllDelegate == null)
                return;
            this.m_ReplyAllDelegate(Response, ref Cancel);
        }
        
        /// <summary>
        /// Send and Write each forward only Cancel by reference.
        /// </summary>
        public void Send(ref bool Cancel)
        {
            if (this.m_SendDelegate == null)
                return;
            this.m_SendDelegate(ref Cancel);
        }
        
        public void Write(ref bool Cancel)
        {
            if (this.m_WriteDelegate == null)
                return;
            this.m_WriteDelegate(ref Cancel);
        }
        
        /// <summary>
        /// BeforeCheckNames forwards Cancel by reference, the same as Send and Write.
        /// </summary>
        public void BeforeCheckNames(ref bool Cancel)
        {
            if (this.m_BeforeCheckNamesDelegate == null)
                return;
            this.m_BeforeCheckNamesDelegate(ref Cancel);
        }
        
        /// <summary>
        /// AttachmentAdd and AttachmentRead pass the Attachment on and have no Cancel.
        /// </summary>
        public void AttachmentAdd(Attachment Attachment)
        {
            if (this.m_AttachmentAddDelegate == null)
                return;
            this.m_AttachmentAddDelegate(Attachment);
        }
        
        public void AttachmentRead(Attachment Attachment)
        {
            if (this.m_AttachmentReadDelegate == null)
                return;
            this.m_AttachmentReadDelegate(Attachment);
        }
        
        /// <summary>
        /// Combines an Attachment argument with a by-reference Cancel, both forwarded as received.
        /// </summary>
        public void BeforeAttachmentSave(Attachment Attachment, ref bool Cancel)
        {
            if (this.m_BeforeAttachmentSaveDelegate == null)
                return;
            this.m_BeforeAttachmentSaveDelegate(Attachment, ref Cancel);
        }
        
        /// <summary>
        /// Item arrives untyped as object and is forwarded without a cast, along with Cancel by
        /// reference.
        /// </summary>
        public void BeforeDelete(object Item, ref bool Cancel)
        {
            if (this.m_BeforeDeleteDelegate == null)
                return;
            this.m_BeforeDeleteDelegate(Item, ref Cancel);
        }

        /// <summary>
        /// These assignments repeat the fields' default values, so a new helper invokes nothing and
        /// holds cookie 0 until the registering code sets them.
        /// </summary>
        internal ItemEvents_10_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OpenDelegate = (ItemEvents_10_OpenEventHandler)null;
            this.m_CustomActionDelegate = (ItemEvents_10_CustomActionEventHandler)null;
            this.m_CustomPropertyChangeDelegate = (ItemEvents_10_CustomPropertyChangeEventHandler)null;
            this.m_ForwardDelegate = (ItemEvents_10_ForwardEventHandler)null;
            this.m_CloseDelegate = (ItemEvents_10_CloseEventHandler)null;
            this.m_PropertyChangeDelegate = (ItemEvents_10_PropertyChangeEventHandler)null;
            this.m_ReadDelegate = (ItemEvents_10_ReadEventHandler)null;
            this.m_ReplyDelegate = (ItemEvents_10_ReplyEventHandler)null;
            this.m_ReplyAllDelegate = (ItemEvents_10_ReplyAllEventHandler)null;
            this.m_SendDelegate = (ItemEvents_10_SendEventHandler)null;
            this.m_WriteDelegate = (ItemEvents_10_WriteEventHandler)null;
            this.m_BeforeCheckNamesDelegate = (ItemEvents_10_BeforeCheckNamesEventHandler)null;
            this.m_AttachmentAddDelegate = (ItemEvents_10_AttachmentAddEventHandler)null;
            this.m_AttachmentReadDelegate = (ItemEvents_10_AttachmentReadEventHandler)null;
            this.m_BeforeAttachmentSaveDelegate = (ItemEvents_10_BeforeAttachmentSaveEventHandler)null;
            this.m_BeforeDeleteDelegate = (ItemEvents_10_BeforeDeleteEventHandler)null;
        }
    }
}
