/*
 * Describes a COM interface for one named property whose every member is a runtime-forwarded call
 * with no managed body. The properties Name and Type can only be read, while Formula,
 * ValidationFormula, ValidationText and Value can also be set. Value carries DispId 0 and is also
 * named by DefaultMemberAttribute, so late-bound readers of the object get Value. Delete acts on
 * the property itself. Instances come from the UserProperties collection (its indexer, Add and
 * Find).
 */
#pragma warning disable 1591

namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Declared as a dual interface, so the order of members fixes the vtable slots. Moving, adding
    /// or removing a member shifts every slot after it and breaks early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("00063042-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMemberAttribute("Value")]
    public interface UserProperty
    {
        /// <summary>
        /// Returns the application object as an interface pointer; the property and getter DispIds
        /// must match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61440)]
        Interop.MSOUTL.Application Application {
            // Each getter is extern: the runtime makes the COM call and wraps the returned
            // pointer.
            [System.Runtime.InteropServices.DispIdAttribute(61440)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns the server's OlObjectClass enum value for this object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61450)]
        Interop.MSOUTL.OlObjectClass Class {
            // Enum results need no MarshalAs because they cross as plain integers.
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
        /// The parent is returned as IDispatch typed as object, so callers must cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61441)]
        object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(61441)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// A read-write string marshaled as a BSTR in both directions. The getter and setter share
        /// DispId 103, which is how IDispatch pairs a property get with its put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        string Formula {
            // The getter returns a BSTR that the runtime turns into a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter passes the new string in as a BSTR; InAttribute means nothing is copied
            // back.
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Has a getter only, so managed code cannot rename the property through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        string Name {
            // Reads the name as a BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only type as an OlUserPropertyType enum; the type can only be given at creation,
        /// through the Type argument of UserProperties.Add.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        Interop.MSOUTL.OlUserPropertyType Type {
            // Enum result crosses as its integer value without extra marshaling.
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Another read-write BSTR property, with getter and setter both under DispId 104.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        string ValidationFormula {
            // Returns the stored string as a BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Sends the new string in as a BSTR only.
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR text with getter and setter paired under DispId 105.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        string ValidationText {
            // Returns the text as a BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Passes the text in as a BSTR; InAttribute keeps it one-way.
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Value is a VARIANT typed as object, so it can hold any boxed value; what the server
        /// accepts depends on the property's Type. DispId 0 makes it the default member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object Value {
            // The getter returns a VARIANT that the runtime converts to the matching boxed managed
            // value.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The setter marshals the object in as a VARIANT, so the runtime must be able to
            // convert the boxed type.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and removes this property through the server. A failure HRESULT comes
        /// back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Read-only boolean placed last, so it occupies the final vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64008)]
        bool IsUserProperty {
            // FHidden hides this getter in type library browsers but leaves it callable from
            // managed code.
            [System.Runtime.InteropServices.DispIdAttribute(64008)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
    }
}
