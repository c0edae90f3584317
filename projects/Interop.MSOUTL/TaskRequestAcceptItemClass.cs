#pragma warning disable 1591

namespace Interop.MSOUTL
{
    /// <summary>
    /// ComImport with this Guid makes `new` activate the server object by class identifier.
    /// ClassInterfaceType.None means no class interface is exposed, so calls should go through the
    /// implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00061052-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class TaskRequestAcceptItemClass : _TaskRequestAcceptItem, TaskRequestAcceptItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// The DispId binds the method to the dispatch ID the server publishes; changing it sends
        /// late-bound calls to another member or to none. SaveMode goes in as an OlInspectorClose
        /// enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61475)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] Interop.MSOUTL.OlInspectorClose SaveMode);
        
        /// <summary>
        /// The copy comes back as an IDispatch pointer typed only as object, so callers must cast
        /// it to the item interface they expect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61490)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        [System.Runtime.InteropServices.DispIdAttribute(61514)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is optional and travels as a VARIANT (UnmanagedType.Struct), so a boxed value of
        /// any type, or an omitted argument, can be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr is passed as an interface pointer, and the result comes back as IDispatch in an
        /// object, as with Copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61492)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.MSOUTL.MAPIFolder DestFldr);
        
        [System.Runtime.InteropServices.DispIdAttribute(61491)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PrintOut();
        
        [System.Runtime.InteropServices.DispIdAttribute(61512)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path is marshaled as a BSTR, and Type is an optional VARIANT handled like Modal in
        /// Display.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61521)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// AddToTaskList goes in by value, and the result comes back as an interface pointer
        /// already typed TaskItem, so no cast is needed, unlike Copy and Move.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61460)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.MSOUTL.TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure HRESULT from the server surfaces as an
        /// exception from the runtime's COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
    }
}
