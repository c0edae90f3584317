/*
 * Exposes a collection of views through COM for adding, removing and enumerating them. It extends
 * IEnumerable so that foreach works over the collection.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Drabetro.Interop.Outlook
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("0006308D-0000-0000-C000-000000000046"), ComImport]
	public interface _Views : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(95)]
		[return: MarshalAs(UnmanagedType.Interface)]
		View Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] OlViewType ViewType, [In, Optional] OlViewSaveOption SaveOption);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
		void Remove([MarshalAs(UnmanagedType.Struct), In] object Index);

		/// <summary>
		/// DispId -4 is the standard COM enumerator id. The custom marshaler wraps the COM
		/// IEnumVARIANT as a managed IEnumerator, and new hides the inherited IEnumerable member.
		/// </summary>
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();
	}
}
