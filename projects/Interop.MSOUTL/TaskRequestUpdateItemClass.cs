#pragma warning disable 1591

namespace Interop.MSOUTL
{
    /// <summary>
    /// ClassInterfaceType.None means the class exposes no interface of its own, so callers go
    /// through the listed interfaces. ComImport ties `new` to activating the server object by this
    /// Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00061051-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class TaskRequestUpdateItemClass : _TaskRequestUpdateItem, TaskRequestUpdateItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// This dispatch ID has to equal the server's number for the member, or late-bound calls go
        /// astray. SaveMode is sent as the enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61475)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] Interop.MSOUTL.OlInspectorClose SaveMode);
        
        /// <summary>
        /// The result is an IDispatch pointer typed as object, so callers cast it to the item
        /// interface they need.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61490)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        [System.Runtime.InteropServices.DispIdAttribute(61514)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is marshaled as an optional VARIANT, so it accepts any boxed value or can be left
        /// out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr is sent as an interface pointer, and the moved item is returned as IDispatch in
        /// an object, the same way Copy returns its result.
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
        /// Path crosses as a BSTR, and Type is an optional VARIANT handled like Modal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61521)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// AddToTaskList goes in by value, and the TaskItem result is marshaled as an interface
        /// pointer, so it needs no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61460)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.MSOUTL.TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        /// <summary>
        /// No arguments and no result. A failure HRESULT from the server reaches the caller as an
        /// exception from the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
    }
}
