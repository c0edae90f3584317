/*
 * Describes an updated task request for early-bound COM calls, with the same members and dispatch
 * ids as the other task request interfaces. The runtime forwards each InternalCall stub to the COM
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[Guid("00063037-0000-0000-C000-000000000046"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface _TaskRequestUpdateItem
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61475)]
		void Close([In] OlInspectorClose SaveMode);

		[DispId(61490), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61514)]
		void Delete();

		[DispId(61606), MethodImpl(MethodImplOptions.InternalCall)]
		void Display([In, MarshalAs(UnmanagedType.Struct), Optional] object Modal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([MarshalAs(UnmanagedType.Interface), In] MAPIFolder DestFldr);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61491)]
		void PrintOut();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61512)]
		void Save();

		/// <summary>
		/// Path is sent as a BSTR. Type is an optional VARIANT, so leaving it out passes
		/// Type.Missing.
		/// </summary>
		[DispId(61521), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Path, [MarshalAs(UnmanagedType.Struct), Optional, In] object Type);

		/// <summary>
		/// Returns the task that the update applies to as a typed TaskItem. AddToTaskList is a
		/// required bool, marshalled as a COM boolean.
		/// </summary>
		[DispId(61460), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem GetAssociatedTask([In] bool AddToTaskList);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(64011)]
		void ShowCategoriesDialog();
	}
}
