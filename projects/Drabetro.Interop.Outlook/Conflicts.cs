/*
 * Declares the COM collection interface over conflict entries. Callers can count them, index them,
 * enumerate them with foreach through IEnumerable, or step through them with the cursor-style
 * GetFirst, GetNext, GetLast and GetPrevious methods. Each member forwards to the COM object
 * through a runtime stub.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Drabetro.Interop.Outlook
{
    [ComImport, TypeLibType((short)0x1040), Guid("000630C2-0000-0000-C000-000000000046")]
    public interface Conflicts : IEnumerable
    {
        [DispId(0xf000)]
        Application Application { [DispId(0xf000)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xf00a)]
        OlObjectClass Class { [DispId(0xf00a)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xf00b)]
        NameSpace Session { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf00b)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xf001)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(80)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(80)] get; }
        /// <summary>
        /// The indexer key is a VARIANT. DispId 0 makes it the default member for late-bound
        /// callers as well.
        /// </summary>
        [DispId(0)]
        Conflict this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// GetNext and GetPrevious take no argument, so the position they move from is held by the
        /// COM object, not passed by the caller. A walk therefore begins with GetFirst or GetLast
        /// on the same collection instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Conflict GetFirst();
        [DispId(0x58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Conflict GetLast();
        [DispId(0x57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetNext();
        [DispId(0x59)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetPrevious();
    }
}
