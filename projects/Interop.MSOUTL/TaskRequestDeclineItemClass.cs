#pragma warning disable 1591

namespace Interop.MSOUTL
{
    /// <summary>
    /// Because no class interface is generated (ClassInterfaceType.None), only the listed
    /// interfaces give access to the members. ComImport makes construction activate the server
    /// object by this Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00061053-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class TaskRequestDeclineItemClass : _TaskRequestDeclineItem, TaskRequestDeclineItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// The dispatch ID must match the server's number for this member, or late-bound calls
        /// reach the wrong member. SaveMode is marshaled as the plain enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61475)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] Interop.MSOUTL.OlInspectorClose SaveMode);
        
        /// <summary>
        /// Returns the new item as an IDispatch pointer in an object; the caller casts it to a
        /// concrete item interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61490)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        [System.Runtime.InteropServices.DispIdAttribute(61514)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT, so any boxed value can be passed, or the argument can be
        /// left out.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr crosses as an interface pointer, and the return value is an IDispatch wrapped
        /// in object, so it needs a cast like the result of Copy.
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
        /// Path travels as a BSTR; Type is an optional VARIANT like Modal above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61521)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Returns an interface pointer typed TaskItem directly; the boolean AddToTaskList is
        /// passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61460)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Interop.MSOUTL.TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        /// <summary>
        /// Has no parameters or result. A failure HRESULT from the server is raised to the caller
        /// as an exception by the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
    }
}
