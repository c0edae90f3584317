#pragma warning disable 1591

namespace Interop.MSOUTL
{
    /// <summary>
    /// With ComImport and this Guid, `new` activates the server object. ClassInterfaceType.None
    /// leaves the implemented interfaces as the only way to reach these members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00061050-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class TaskRequestItemClass : _TaskRequestItem, TaskRequestItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// The DispId is the server's dispatch number for this member and must stay in step with
        /// it. SaveMode crosses as the OlInspectorClose enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61475)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] Interop.MSOUTL.OlInspectorClose SaveMode);
        
        /// <summary>
        /// The duplicate arrives as an IDispatch pointer held in object, so a cast is needed to use
        /// it as an item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61490)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        [System.Runtime.InteropServices.DispIdAttribute(61514)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT argument; a boxed value of any type can be passed, or the
        /// argument omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// The destination folder goes in as an interface pointer. The moved item comes back as
        /// IDispatch in an object, so it needs a cast like the result of Copy.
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
        /// Path is marshaled as a BSTR, and Type is an optional VARIANT treated the same way as
        /// Modal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61521)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// The flag is passed by value, and the result is marshaled as an interface pointer already
        /// typed TaskItem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61460)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.MSOUTL.TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        /// <summary>
        /// Takes and returns nothing. A failure HRESULT from the server becomes an exception thrown
        /// by the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
    }
}
