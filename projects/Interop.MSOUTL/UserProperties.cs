/*
 * Describes a COM collection interface of UserProperty objects that managed code calls through the
 * runtime; none of its members has a managed body. Callers count entries, read one through the
 * indexer, create one with Add, look one up by name with Find, and drop one by position with
 * Remove. Because it extends IEnumerable, a foreach loop walks the collection through the
 * runtime's COM enumerator support. The navigation properties Application, Session and Parent lead
 * back to the owning objects.
 */
#pragma warning disable 1591

namespace Interop.MSOUTL
{
    /// <summary>
    /// FDual with FDispatchable marks the interface as dual, callable through its vtable or through
    /// IDispatch. Declaration order sets the vtable slots, so reordering, inserting or removing
    /// members shifts every later slot and breaks early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("0006303D-0000-0000-C000-000000000046")]
    public interface UserProperties : System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the owning application as an interface pointer. The DispId on the property and
        /// on its getter must be the same number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61440)]
        Interop.MSOUTL.Application Application {
            // The getter has no managed body; the runtime performs the COM call and wraps the
            // returned interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(61440)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns an OlObjectClass enum value reported by the server for this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61450)]
        Interop.MSOUTL.OlObjectClass Class {
            [System.Runtime.InteropServices.DispIdAttribute(61450)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a NameSpace marshaled as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61451)]
        Interop.MSOUTL.NameSpace Session {
            [System.Runtime.InteropServices.DispIdAttribute(61451)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The parent comes back as IDispatch typed only as object, so callers cast it to the type
        /// they expect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61441)]
        object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(61441)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only entry count, fetched from the server on every read rather than cached here, so
        /// it can change between calls as entries are added or removed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int Count {
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. Index is an object
        /// marshaled as a VARIANT, so any boxed key can be passed; which key kinds the server
        /// accepts is up to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Interop.MSOUTL.UserProperty this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            // Returns the selected UserProperty as an interface pointer. A lookup the server
            // rejects comes back to the caller as an exception.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Name goes in as a BSTR and Type as an OlUserPropertyType value. AddToFolderFields and
        /// DisplayFormat are optional VARIANTs that may be left out. The new entry comes back as a
        /// UserProperty interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Interop.MSOUTL.UserProperty Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] Interop.MSOUTL.OlUserPropertyType Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToFolderFields, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayFormat);
        
        /// <summary>
        /// Looks an entry up by a BSTR name; Custom is an optional VARIANT. The result is marshaled
        /// as a UserProperty interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Interop.MSOUTL.UserProperty Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Custom);
        
        /// <summary>
        /// Unlike the indexer, Remove takes only an int position, not an arbitrary VARIANT key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] int Index);
    }
}
