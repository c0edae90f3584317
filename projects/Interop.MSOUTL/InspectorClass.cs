/*
 * Declares a COM-imported class whose extern methods have no managed body. The runtime forwards
 * each call to the COM object, matched by the DispId on the method. The class lists two event
 * source interfaces that handlers can be attached through.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// The Guid identifies the COM class, and ClassInterfaceType.None exposes no class interface.
    /// In the next attribute the source interface names are separated by a null character and end
    /// with two, the layout ComSourceInterfaces expects for a list.
    /// </summary>
    [Guid("00063058-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Interop.MSOUTL.InspectorEvents_10\0Interop.MSOUTL.InspectorEvents\0\0")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class InspectorClass : _Inspector, Inspector, InspectorEvents_10_Event, InspectorEvents_Event {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8451)]
        public virtual extern void Close([In] OlInspectorClose SaveMode);
        
        /// <summary>
        /// Modal is optional and marshaled as a VARIANT, so its type on the COM side follows the
        /// object passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8452)]
        public virtual extern void Display([In, Optional, MarshalAs(UnmanagedType.Struct)] object Modal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8456)]
        public virtual extern void HideFormPage([In, MarshalAs(UnmanagedType.BStr)] string PageName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8453)]
        public virtual extern bool IsWordMail();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8460)]
        public virtual extern void SetCurrentFormPage([In, MarshalAs(UnmanagedType.BStr)] string PageName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8457)]
        public virtual extern void ShowFormPage([In, MarshalAs(UnmanagedType.BStr)] string PageName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8467)]
        public virtual extern void Activate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64201)]
        public virtual extern void SetControlItemProperty([In, MarshalAs(UnmanagedType.IDispatch)] object Control, [In, MarshalAs(UnmanagedType.BStr)] string PropertyName);
    }
}
