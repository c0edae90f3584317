/*
 * Gives managed code early-bound access to an accepted task request through COM. The runtime
 * forwards each member to the COM object, and the declaration order is the vtable layout, so
 * members must not be reordered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("00063038-0000-0000-C000-000000000046"), ComImport]
	public interface _TaskRequestAcceptItem
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61475)]
		void Close([In] OlInspectorClose SaveMode);

		[DispId(61490), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();

		[DispId(61514), MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61606)]
		void Display([MarshalAs(UnmanagedType.Struct), Optional, In] object Modal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([MarshalAs(UnmanagedType.Interface), In] MAPIFolder DestFldr);

		[DispId(61491), MethodImpl(MethodImplOptions.InternalCall)]
		void PrintOut();

		[DispId(61512), MethodImpl(MethodImplOptions.InternalCall)]
		void Save();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61521)]
		void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.Struct), Optional, In] object Type);

		/// <summary>
		/// Unlike Copy and Move, which hand back untyped IDispatch objects, this returns a typed
		/// TaskItem. AddToTaskList is a plain bool, not an optional VARIANT, so it must be passed
		/// on every call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61460)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem GetAssociatedTask([In] bool AddToTaskList);

		[DispId(64011), MethodImpl(MethodImplOptions.InternalCall)]
		void ShowCategoriesDialog();
	}
}
