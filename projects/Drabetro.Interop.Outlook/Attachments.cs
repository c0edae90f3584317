/*
 * Declares the COM collection interface over an item's attachments. It supports counting, indexed
 * lookup, adding from a source value and removing by position. Because it inherits IEnumerable, C#
 * code can walk it with foreach. Each member forwards to the COM object through a runtime stub.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Drabetro.Interop.Outlook
{
    [ComImport, TypeLibType((short)0x1040), Guid("0006303C-0000-0000-C000-000000000046")]
    public interface Attachments : IEnumerable
    {
        [DispId(0xf000)]
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf000)] get; }
        [DispId(0xf00a)]
        OlObjectClass Class { [DispId(0xf00a)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0xf00b)]
        NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf00b)] get; }
        [DispId(0xf001)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0xf001)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(80)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(80)] get; }
        /// <summary>
        /// The indexer takes its key as a VARIANT. Its DispId of 0 is the default dispatch member,
        /// so late-bound callers that index the collection land here too.
        /// </summary>
        [DispId(0)]
        Attachment this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Only Source is required. Type, Position and DisplayName are optional VARIANTs that
        /// callers may leave out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [MarshalAs(UnmanagedType.Struct), In, Optional] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Position, [MarshalAs(UnmanagedType.Struct), Optional, In] object DisplayName);
        /// <summary>
        /// Remove takes a plain int, while the indexer accepts any VARIANT key.
        /// </summary>
        [DispId(0x54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int Index);
    }
}
