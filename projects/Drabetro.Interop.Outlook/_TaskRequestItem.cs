/*
 * Wraps an incoming task request in an early-bound COM interface, and the runtime forwards each
 * member to the underlying object. Declaration order fixes the vtable slots, so the members must
 * stay in this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("00063036-0000-0000-C000-000000000046")]
	public interface _TaskRequestItem
	{
		[DispId(61475), MethodImpl(MethodImplOptions.InternalCall)]
		void Close([In] OlInspectorClose SaveMode);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61490)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61514)]
		void Delete();

		[DispId(61606), MethodImpl(MethodImplOptions.InternalCall)]
		void Display([In, Optional, MarshalAs(UnmanagedType.Struct)] object Modal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61491)]
		void PrintOut();

		[DispId(61512), MethodImpl(MethodImplOptions.InternalCall)]
		void Save();

		[DispId(61521), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Path, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);

		/// <summary>
		/// The result is typed as TaskItem, so the members declared in _TaskItem, such as Respond,
		/// can be called on it without a cast. AddToTaskList is a required bool.
		/// </summary>
		[DispId(61460), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem GetAssociatedTask([In] bool AddToTaskList);

		[DispId(64011), MethodImpl(MethodImplOptions.InternalCall)]
		void ShowCategoriesDialog();
	}
}
