/*
 * Exposes a declined task request as an early-bound COM interface. Its shared item members use the
 * same dispatch ids as the accept, request and update variants, and the runtime forwards each call
 * to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("00063039-0000-0000-C000-000000000046")]
	public interface _TaskRequestDeclineItem
	{
		[DispId(61475), MethodImpl(MethodImplOptions.InternalCall)]
		void Close([In] OlInspectorClose SaveMode);

		[DispId(61490), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61514)]
		void Delete();

		[DispId(61606), MethodImpl(MethodImplOptions.InternalCall)]
		void Display([Optional, MarshalAs(UnmanagedType.Struct), In] object Modal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);

		[DispId(61491), MethodImpl(MethodImplOptions.InternalCall)]
		void PrintOut();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61512)]
		void Save();

		[DispId(61521), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Path, [MarshalAs(UnmanagedType.Struct), Optional, In] object Type);

		/// <summary>
		/// The linked task comes back as a typed TaskItem, so no cast is needed. AddToTaskList has
		/// no default, so pass true or false on every call.
		/// </summary>
		[DispId(61460), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem GetAssociatedTask([In] bool AddToTaskList);

		[DispId(64011), MethodImpl(MethodImplOptions.InternalCall)]
		void ShowCategoriesDialog();
	}
}
