/*
 * Defines the outgoing event interface that is raised when a view is added or removed. It also
 * declares matching delegate types so that a handler can be attached to each event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	/// <summary>
	/// This is a pure IDispatch interface, so events arrive by DispId rather than by vtable slot.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("000630A5-0000-0000-C000-000000000046"), ComImport]
	public interface _ViewsEvents
	{
		[DispId(64071), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ViewAdd([MarshalAs(UnmanagedType.Interface), In] View View);

		[DispId(64072), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ViewRemove([MarshalAs(UnmanagedType.Interface), In] View View);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegates out of COM type export. Their signatures match
	/// ViewAdd and ViewRemove.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ViewsEvents_ViewAddEventHandler([MarshalAs(UnmanagedType.Interface), In] View View);

	[ComVisible(false)]
	public delegate void _ViewsEvents_ViewRemoveEventHandler([MarshalAs(UnmanagedType.Interface), In] View View);
}
