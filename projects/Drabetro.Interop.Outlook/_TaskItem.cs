/*
 * Declares the early-bound COM view of a task item so managed code can call it directly. Each
 * member is an InternalCall stub: the runtime forwards it to the COM object, by DispId for
 * late-bound dispatch and by declaration order for vtable calls. Item operations such as Close,
 * Copy and Save come first, task actions next, then properties. Because the interface is dual,
 * reordering or inserting members shifts the vtable slots and sends calls to the wrong method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[Guid("00063035-0000-0000-C000-000000000046"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
	public interface _TaskItem
	{
		[DispId(61475), MethodImpl(MethodImplOptions.InternalCall)]
		void Close([In] OlInspectorClose SaveMode);

		/// <summary>
		/// Copy returns a raw IDispatch object, so callers must cast it to the item interface they
		/// expect. Move returns its result the same way.
		/// </summary>
		[DispId(61490), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();

		[DispId(61514), MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();

		/// <summary>
		/// Modal is marshalled as a VARIANT and may be left out, in which case C# passes
		/// Type.Missing.
		/// </summary>
		[DispId(61606), MethodImpl(MethodImplOptions.InternalCall)]
		void Display([Optional, In, MarshalAs(UnmanagedType.Struct)] object Modal);

		[DispId(61492), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);

		[DispId(61491), MethodImpl(MethodImplOptions.InternalCall)]
		void PrintOut();

		[DispId(61512), MethodImpl(MethodImplOptions.InternalCall)]
		void Save();

		[DispId(61521), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Path, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(63008)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem Assign();

		[DispId(63010), MethodImpl(MethodImplOptions.InternalCall)]
		void CancelResponseState();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61605)]
		void ClearRecurrencePattern();

		[DispId(61604), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RecurrencePattern GetRecurrencePattern();

		[DispId(62989), MethodImpl(MethodImplOptions.InternalCall)]
		void MarkComplete();

		/// <summary>
		/// Both flag arguments are VARIANTs without the Optional attribute, so every call must
		/// supply a value for each, for example true and false boxed as objects.
		/// </summary>
		[DispId(63009), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TaskItem Respond([In] OlTaskResponse Response, [MarshalAs(UnmanagedType.Struct), In] object fNoUI, [MarshalAs(UnmanagedType.Struct), In] object fAdditionalTextDialog);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(61557)]
		void Send();

		[DispId(63012), MethodImpl(MethodImplOptions.InternalCall)]
		bool SkipRecurrence();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(62994)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StatusReport();

		[DispId(64011), MethodImpl(MethodImplOptions.InternalCall)]
		void ShowCategoriesDialog();

		[DispId(63509)]
		Attachments Attachments { get; }

		[DispId(37120)]
		string Body { get; set; }

		/// <summary>
		/// DateTime values cross as COM DATE values. CreationTime and EntryID have only getters, so
		/// they can be read but not written.
		/// </summary>
		[DispId(12295)]
		DateTime CreationTime { get; }

		[DispId(33029)]
		DateTime DueDate { get; set; }

		[DispId(61470)]
		string EntryID { get; }

		[DispId(23)]
		OlImportance Importance { get; set; }

		[DispId(63007)]
		int PercentComplete { get; set; }

		[DispId(34051)]
		bool ReminderSet { get; set; }

		[DispId(34050)]
		DateTime ReminderTime { get; set; }

		[DispId(33028)]
		DateTime StartDate { get; set; }

		[DispId(33025)]
		OlTaskStatus Status { get; set; }

		[DispId(55)]
		string Subject { get; set; }
	}
}
