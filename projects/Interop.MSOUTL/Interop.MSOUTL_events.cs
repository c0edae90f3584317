/*
 * Declares the dispatch interfaces through which the COM server raises inspector,
 * inspector-collection and item events, with each member pinned to a DISPID. A delegate per event
 * copies the signature of the matching interface member, marshaling attributes included. Each _10
 * interface repeats the DISPIDs of its older counterpart for the shared members and adds new ones,
 * so a sink built on either receives the shared events under the same numbers. A parameter
 * declared [In, Out] ref bool Cancel is copied back after the handler returns, which is how a
 * handler's value reaches the event source.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    // Event interface Interop.MSOUTL.InspectorEvents
    [ComImport()]
    [Guid("0006307D-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InspectorEvents {
        
        /// <summary>
        /// The older event interfaces mark their members PreserveSig. InspectorEvents_10 and
        /// ItemEvents_10 use plain InternalCall, except for BeforeDelete. The event source
        /// dispatches on the DISPID, not the method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61441)]
        void Activate();
        
        /// <summary>
        /// DISPIDs are scoped to one interface, so 61446 means Deactivate here but CustomAction in
        /// ItemEvents.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61446)]
        void Deactivate();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61448)]
        void Close();
    }
    
    // Event interface Interop.MSOUTL.InspectorEvents_10
    [ComImport()]
    [Guid("0006302A-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InspectorEvents_10 {
        
        /// <summary>
        /// Activate, Deactivate and Close must keep 61441, 61446 and 61448 from InspectorEvents,
        /// because the source invokes sink members by number and a changed value would reach a
        /// different member or none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61441)]
        void Activate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61446)]
        void Deactivate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61448)]
        void Close();
        
        /// <summary>
        /// The four Before members take Cancel by reference in both directions. Each uses a DISPID
        /// from 64017 to 64020, and none of these numbers occurs in InspectorEvents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64017)]
        void BeforeMaximize([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64018)]
        void BeforeMinimize([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64019)]
        void BeforeMove([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64020)]
        void BeforeSize([In, Out] ref bool Cancel);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types from being exposed to COM, so they serve only
    /// managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void InspectorEvents_10_ActivateEventHandler();
    
    /// <summary>
    /// Handlers of this and the other Before delegates receive Cancel by reference, so an
    /// assignment to it is visible to the code that raised the event.
    /// </summary>
    [ComVisible(false)]
    public delegate void InspectorEvents_10_BeforeMaximizeEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void InspectorEvents_10_BeforeMinimizeEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void InspectorEvents_10_BeforeMoveEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void InspectorEvents_10_BeforeSizeEventHandler([In, Out] ref bool Cancel);
    
    /// <summary>
    /// This Close delegate takes no arguments, matching InspectorEvents_10.Close, unlike the item
    /// Close delegates, which carry Cancel.
    /// </summary>
    [ComVisible(false)]
    public delegate void InspectorEvents_10_CloseEventHandler();
    
    [ComVisible(false)]
    public delegate void InspectorEvents_10_DeactivateEventHandler();
    
    /// <summary>
    /// The three InspectorEvents delegates mirror the parameterless Activate, Close and Deactivate
    /// of the older interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void InspectorEvents_ActivateEventHandler();
    
    [ComVisible(false)]
    public delegate void InspectorEvents_CloseEventHandler();
    
    [ComVisible(false)]
    public delegate void InspectorEvents_DeactivateEventHandler();
    
    // Event interface Interop.MSOUTL.InspectorsEvents
    [ComImport()]
    [Guid("00063079-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface InspectorsEvents {
        
        /// <summary>
        /// NewInspector receives its argument as a COM interface pointer marshaled to the Inspector
        /// type, not as a late-bound IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61441)]
        void NewInspector([In, MarshalAs(UnmanagedType.Interface)] Inspector Inspector);
    }
    
    /// <summary>
    /// Has the same parameter and marshaling as InspectorsEvents.NewInspector, so a handler gets
    /// the Inspector argument already typed.
    /// </summary>
    [ComVisible(false)]
    public delegate void InspectorsEvents_NewInspectorEventHandler([In, MarshalAs(UnmanagedType.Interface)] Inspector Inspector);
    
    // Event interface Interop.MSOUTL.ItemEvents
    [ComImport()]
    [Guid("0006303A-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ItemEvents {
        
        /// <summary>
        /// Members with a trailing ref bool Cancel let the handler pass a value back to the source.
        /// Notifications such as Read, PropertyChange and AttachmentAdd take no Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61443)]
        void Open([In, Out] ref bool Cancel);
        
        /// <summary>
        /// Action and Response arrive as IDispatch objects typed object, so a handler must cast
        /// them or use late binding to call their members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61446)]
        void CustomAction([In, MarshalAs(UnmanagedType.IDispatch)] object Action, [In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        /// <summary>
        /// The name arrives as a BSTR converted to a managed string. CustomPropertyChange and
        /// PropertyChange differ only in DISPID, 61448 versus 61449.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61448)]
        void CustomPropertyChange([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The first parameter shares the member's name. DISPID 62568 sits beside Reply at 62566
        /// and ReplyAll at 62567.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62568)]
        void Forward([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);
        
        /// <summary>
        /// Item Close carries Cancel and uses 61444, whereas the inspector Close has no parameters
        /// and uses 61448.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61444)]
        void Close([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61449)]
        void PropertyChange([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Read is the only ItemEvents member with no parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61441)]
        void Read();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62566)]
        void Reply([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62567)]
        void ReplyAll([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        /// <summary>
        /// Send and Write take nothing but Cancel, under DISPIDs 61445 and 61442.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61445)]
        void Send([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61442)]
        void Write([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61450)]
        void BeforeCheckNames([In, Out] ref bool Cancel);
        
        /// <summary>
        /// Attachment parameters are marshaled as interface pointers to the Attachment type, so
        /// handlers receive a typed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61451)]
        void AttachmentAdd([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61452)]
        void AttachmentRead([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
        
        /// <summary>
        /// BeforeAttachmentSave is the one attachment member that also passes Cancel back to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61453)]
        void BeforeAttachmentSave([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment, [In, Out] ref bool Cancel);
    }
    
    // Event interface Interop.MSOUTL.ItemEvents_10
    [ComImport()]
    [Guid("0006302B-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ItemEvents_10 {
        
        /// <summary>
        /// Every member from Open to BeforeAttachmentSave repeats the DISPID and parameters of
        /// ItemEvents. The two interfaces differ only in their PreserveSig flags and in the extra
        /// BeforeDelete.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61443)]
        void Open([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61446)]
        void CustomAction([In, MarshalAs(UnmanagedType.IDispatch)] object Action, [In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61448)]
        void CustomPropertyChange([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62568)]
        void Forward([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61444)]
        void Close([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61449)]
        void PropertyChange([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61441)]
        void Read();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62566)]
        void Reply([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62567)]
        void ReplyAll([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61445)]
        void Send([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61442)]
        void Write([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61450)]
        void BeforeCheckNames([In, Out] ref bool Cancel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61451)]
        void AttachmentAdd([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61452)]
        void AttachmentRead([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61453)]
        void BeforeAttachmentSave([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment, [In, Out] ref bool Cancel);
        
        /// <summary>
        /// BeforeDelete, at 64117, exists only in this interface. It passes an IDispatch object
        /// named Item together with Cancel, and it is the one _10 member marked PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64117)]
        void BeforeDelete([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);
    }
    
    /// <summary>
    /// Each ItemEvents_10 delegate copies the parameter list of the same-named ItemEvents_10
    /// member, so a handler's signature must match that member exactly.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_10_AttachmentAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_AttachmentReadEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_BeforeAttachmentSaveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_BeforeCheckNamesEventHandler([In, Out] ref bool Cancel);
    
    /// <summary>
    /// Item is typed object because it is marshaled as IDispatch, so its concrete interface has to
    /// be obtained with a cast.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_10_BeforeDeleteEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_CloseEventHandler([In, Out] ref bool Cancel);
    
    /// <summary>
    /// Action and Response are marshaled as IDispatch, matching ItemEvents_10.CustomAction, and
    /// Cancel is written back after the handler returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_10_CustomActionEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Action, [In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_CustomPropertyChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_ForwardEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_OpenEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_PropertyChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);
    
    /// <summary>
    /// Takes no parameters, matching Read.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_10_ReadEventHandler();
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_ReplyAllEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_ReplyEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
    
    /// <summary>
    /// The Send, Write, Open, Close and BeforeCheckNames delegates take Cancel alone.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_10_SendEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_10_WriteEventHandler([In, Out] ref bool Cancel);
    
    /// <summary>
    /// The ItemEvents delegates repeat the ItemEvents_10 signatures under the older interface's
    /// names.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_AttachmentAddEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
    
    [ComVisible(false)]
    public delegate void ItemEvents_AttachmentReadEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment);
    
    /// <summary>
    /// Attachment comes in as an interface pointer, and Cancel is passed both ways.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_BeforeAttachmentSaveEventHandler([In, MarshalAs(UnmanagedType.Interface)] Attachment Attachment, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_BeforeCheckNamesEventHandler([In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_CloseEventHandler([In, Out] ref bool Cancel);
    
    /// <summary>
    /// Has the same three parameters and marshaling as ItemEvents.CustomAction.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_CustomActionEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Action, [In, MarshalAs(UnmanagedType.IDispatch)] object Response, [In, Out] ref bool Cancel);
    
    [ComVisible(false)]
    public delegate void ItemEvents_CustomPropertyChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);
    
    [ComVisible(false)]
    public delegate void ItemEvents_ForwardEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);
    
    /// <summary>
    /// The Open handler receives only Cancel, which is read back after the handler returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void ItemEvents_OpenEventHandler([In, Out] ref bool Cancel);
}
