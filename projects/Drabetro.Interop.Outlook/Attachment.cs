/*
 * Declares the COM interface for one attachment of an item. It exposes the attachment's names,
 * file path, position and type, and lets callers delete it or save it to a file. Every accessor
 * carries its own DispId and a runtime stub, so no managed code runs for any member. Application,
 * Session and Parent lead back up the object graph, and strings cross as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    /// <summary>
    /// ComImport with the Guid gives the interface identifier the runtime requests when a COM
    /// object is cast to Attachment. The cast fails if the object does not implement that
    /// identifier.
    /// </summary>
    [ComImport, Guid("00063007-0000-0000-C000-000000000046"), TypeLibType((short)0x1040)]
    public interface Attachment
    {
        [DispId(0xf000)]
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0xf000)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xf00a)]
        OlObjectClass Class { [DispId(0xf00a)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xf00b)]
        NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0xf00b)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Parent is returned as an IDispatch pointer typed as object, so callers must cast it to
        /// the owning item's interface.
        /// </summary>
        [DispId(0x71)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)] get; }
        [DispId(0x3001)]
        string DisplayName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3001)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3001)] set; }
        [DispId(0x3704)]
        string FileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3704)] get; }
        [DispId(0x5b)]
        int Index { [DispId(0x5b)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// MAPIOBJECT is marshaled as a bare IUnknown pointer rather than IDispatch. It can only be
        /// used through casts to the interfaces it supports, not through late-bound calls.
        /// </summary>
        [DispId(0xf100)]
        object MAPIOBJECT { [DispId(0xf100)] [return: MarshalAs(UnmanagedType.IUnknown)] [TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x3708)]
        string PathName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3708)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Position is the only numeric property here that also has a setter; the value passes in
        /// only, with nothing copied back.
        /// </summary>
        [DispId(0x72)]
        int Position { [DispId(0x72)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)] set; }
        [DispId(0x3705)]
        OlAttachmentType Type { [DispId(0x3705)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        void Delete();
        /// <summary>
        /// Path is passed as a BSTR. The method returns nothing, so any failure reaches the caller
        /// only as an exception raised from the COM call's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        void SaveAsFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
