/*
 * Declares the COM interface for one conflict entry. It exposes the conflicting item, its name and
 * its type, plus the usual Application, Session and Parent back-references. All members are
 * read-only properties backed by runtime stubs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    [ComImport, Guid("000630C3-0000-0000-C000-000000000046"), TypeLibType((short)0x1040)]
    public interface Conflict
    {
        [DispId(0xf000)]
        Application Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf00a)]
        OlObjectClass Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf00a)] get; }
        [DispId(0xf00b)]
        NameSpace Session { [DispId(0xf00b)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf001)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Item comes back as an IDispatch object, so the caller casts it to the interface of the
        /// item type it expects.
        /// </summary>
        [DispId(0xfab8)]
        object Item { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0xfab8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xfab9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfab9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Type uses the same OlObjectClass enum as Class.
        /// </summary>
        [DispId(0xfabc)]
        OlObjectClass Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfabc)] get; }
    }
}
