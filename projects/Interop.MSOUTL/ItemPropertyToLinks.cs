#pragma warning disable 1591
namespace Interop.MSOUTL {
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// The GUID is the interface id that the runtime passes to QueryInterface when a COM object is
    /// cast to ItemProperty, so changing it makes every such cast throw InvalidCastException. The
    /// interface is dual and bound through its vtable, so member order matters. After the IDispatch
    /// slots, each accessor and method takes the next slot in the order written. Inserting or
    /// moving a member shifts every later call onto the wrong native function. DefaultMember names
    /// Value as the default member, matching its DispId 0.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("000630A7-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Reflection.DefaultMemberAttribute("Value")]
    public interface ItemProperty {
        
        /// <summary>
        /// Returns the top-level Application object of Microsoft Office Outlook.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61440)]
        Application Application {
            // The getter repeats the property's DispId because late-bound Invoke calls address the
            // accessor. InternalCall with MethodCodeType.Runtime means the runtime supplies the
            // body by forwarding to the COM object. The result is marshaled as an interface
            // pointer and wrapped for managed use.
            [System.Runtime.InteropServices.DispIdAttribute(61440)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns an OlObjectClass indicating the object's class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61450)]
        OlObjectClass Class {
            // The enum has no MarshalAs, so the native integer is reinterpreted directly as
            // OlObjectClass. A value that the enum does not name still arrives, only without a
            // named member.
            [System.Runtime.InteropServices.DispIdAttribute(61450)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns the NameSpace objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61451)]
        NameSpace Session {
            // Each read is a separate COM call that returns a NameSpace interface pointer wrapped
            // for managed use.
            [System.Runtime.InteropServices.DispIdAttribute(61451)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns the parent object of the property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61441)]
        object Parent {
            // Typed as object and marshaled as IDispatch, so the caller gets an untyped wrapper.
            // Casting it to an expected interface performs a QueryInterface, which throws
            // InvalidCastException when the parent lacks that interface.
            [System.Runtime.InteropServices.DispIdAttribute(61441)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns a String representing the value of the ItemProperty’s Formula property.  You can use Formula to specify a calculated field using Microsoft Visual Basic syntax.  For information about entering values in Visual Basic syntax, see the Date object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        string Formula {
            // FHidden only hides the member from type-library browsers; the getter and setter stay
            // callable. The text travels as a BSTR, which the marshaler converts into a managed
            // string and frees after the call.
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The setter takes the vtable slot right after its getter. In marks the BSTR as
            // caller-to-server only, so nothing is marshaled back after the call.
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns a string representing the ItemProperty’s Name property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        string Name {
            // Only a getter is declared, so this interface offers no way to rename a property.
            // Each read yields a new managed string built from the returned BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Returns an OlUserPropertyType value representing the data type for an ItemProperty.  Only user-defined properties can have their Type property changed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        OlUserPropertyType Type {
            // Only a getter is declared. The one place in this code that supplies an
            // OlUserPropertyType is ItemProperties.Add.
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Returns a String representing the ItemProperty’s ValidationFormula property.  You can use ValidationFormula to specify a calculated field using Microsoft Visual Basic syntax in a custom form.  For information about entering values in Visual Basic syntax, see the Date object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        string ValidationFormula {
            // The getter and setter share DispId 104. Late-bound callers choose between them with
            // the property-get or property-put flag of Invoke, not by a different id.
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // Under COM rules the caller owns an In BSTR and the marshaler frees it after the call
            // returns, so the server must copy any text it keeps.
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns a String representing the ItemProperty’s ValidationText property.  For user-defined properties, this property represents the message to display if validation fails in an associated custom form.  For built-in properties, the message which is displayed when the validation of the ItemProperty’s value fails.  If the ValidationText property is blank, the default message is displayed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        string ValidationText {
            // An empty string is an ordinary result here, because a COM-side failure surfaces as a
            // COMException rather than as a blank value.
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // For late-bound callers, this write goes through DispId 105 with the property-put
            // form of Invoke.
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns or sets a Variant representing the value of the ItemProperty.  This property is the default value for the ItemProperty object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object Value {
            // Marshaled as a VARIANT, so the managed type of the result follows the variant tag
            // the server returns. For example, VT_BSTR arrives as string, VT_I4 as int, VT_DATE as
            // DateTime and VT_EMPTY as null.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            // The setter builds the VARIANT from the value's runtime type, so a boxed int is sent
            // as VT_I4 and a string as VT_BSTR. The server then decides whether that matches the
            // property's type. Being DispId 0, this is also what a late-bound default-property
            // assignment reaches.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Deletes the ItemProperty and removes the ItemProperty object from the ItemProperties collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Delete();

        /// <summary>
        /// Returns an Outlook Boolean indicating whether the ItemProperty is a user-defined property.  True indicates the ItemProperty is a user-defined property.  False indicates the ItemProperty is a built-in property of the item that is represented by the ItemProperties collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64008)]
        bool IsUserProperty {
            // With no MarshalAs, the bool is marshaled as a two-byte VARIANT_BOOL, where -1 means
            // true and 0 means false. This is the last member and so holds the final vtable slot;
            // any new member would have to follow it.
            [System.Runtime.InteropServices.DispIdAttribute(64008)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface. The source calls a sink only through
    /// Invoke with the DispIds below, so here the DispIds, not the member order, decide which
    /// method runs. The GUID identifies the connection point that a sink registers with.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00063077-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ItemsEvents {
        
        /// <summary>
        /// Occurs when a new outlook item is added to the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(61441)]
        [System.Runtime.InteropServices.PreserveSig()]
        void ItemAdd([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Item);

        /// <summary>
        /// Occurs when an item in the collection is changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.PreserveSig()]
        [System.Runtime.InteropServices.DispIdAttribute(61442)]
        void ItemChange([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Item);

        /// <summary>
        /// Occurs whenever an item is removed from the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.PreserveSig()]
        [System.Runtime.InteropServices.DispIdAttribute(61443)]
        void ItemRemove();
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of any exported type library. The item arrives as
    /// an untyped IDispatch wrapper. A handler casts it to the item interface it expects, and that
    /// cast throws InvalidCastException if the item does not support the interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemsEvents_ItemAddEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Item);

    /// <summary>
    /// Same shape as the add handler. The changed item is again delivered as IDispatch, so the
    /// handler must not assume its concrete item type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemsEvents_ItemChangeEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Item);

    /// <summary>
    /// Takes no arguments, matching ItemRemove in ItemsEvents. A handler learns only that a removal
    /// happened, not which item was removed, so identifying it needs state the handler keeps
    /// itself.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemsEvents_ItemRemoveEventHandler();

    /// <summary>
    /// The property name comes in as a BSTR and is handed to the handler as a managed string.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_PropertyChangeEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

    /// <summary>
    /// Carries no data; a handler reads whatever it needs from the item it subscribed to.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_ReadEventHandler();

    /// <summary>
    /// Response arrives as IDispatch and needs a cast before use. Cancel is passed by reference
    /// with In and Out, so the value a handler leaves in it is marshaled back to the source after
    /// the handler returns.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_ReplyAllEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Response, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);

    /// <summary>
    /// Same signature as the reply-all handler, declared as its own delegate type so each event has
    /// a distinct handler type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_ReplyEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Response, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);

    /// <summary>
    /// Cancel enters holding the source's current value. With several handlers attached, they all
    /// share the one ref variable, so each sees the value left by the handler before it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_SendEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);

    /// <summary>
    /// Follows the same ref-bool pattern as the send handler: whatever Cancel holds after the last
    /// handler runs is what goes back to the source.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemEvents_WriteEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool Cancel);

    /// <summary>
    /// The flags are cast to short to select the TypeLibTypeAttribute constructor that takes a
    /// short; the flag value is unchanged. Inheriting IEnumerable lets foreach walk the collection
    /// through the GetEnumerator declared below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("000630A8-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeLibType((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface ItemProperties : System.Collections.IEnumerable {
        
        /// <summary>
        /// Uses the same DispIds as ItemProperty for Application, Class, Session and Parent, so
        /// late-bound code can reuse those ids on both objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61440)]
        Application Application {
            // Returns an interface pointer wrapped for managed use; each read is a separate COM
            // call.
            [System.Runtime.InteropServices.DispId(61440)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The enum value is read back without MarshalAs, as on ItemProperty.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61450)]
        OlObjectClass Class {
            [System.Runtime.InteropServices.DispId(61450)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The result is a NameSpace interface pointer, the same type that ItemProperty.Session
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61451)]
        NameSpace Session {
            [System.Runtime.InteropServices.DispId(61451)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// An untyped IDispatch wrapper; cast it to the interface you need before calling members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61441)]
        object Parent {
            [System.Runtime.InteropServices.DispId(61441)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Count is fetched by a COM call on every read. A loop that tests Count on each pass
        /// therefore makes one extra call per pass, and it sees any change the server makes
        /// meanwhile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        int Count {
            [System.Runtime.InteropServices.DispId(80)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The index travels as a VARIANT, so both a boxed int and a string marshal. Which forms
        /// and which starting position the server accepts is up to the server, not this
        /// declaration. DispId 0 makes the indexer the collection's default member for late-bound
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        ItemProperty this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The runtime calls this member to get the server's
        /// IEnumVARIANT, and EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator. foreach
        /// then yields each element as an object that must be cast to ItemProperty. The marshaler
        /// is named by its assembly-qualified type name, split across two concatenated literals
        /// that form one string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc((short)(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Name and Type are required. AddToFolderFields and DisplayFormat are optional VARIANTs;
        /// callers leave them out by passing Type.Missing, which marshals as a missing-argument
        /// VARIANT. The created property comes back as an ItemProperty interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        ItemProperty Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.In()] OlUserPropertyType Type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToFolderFields, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayFormat);
        
        /// <summary>
        /// Unlike the VARIANT indexer, Remove takes only an int. Removing a property known by name
        /// means finding its position first, for example by scanning the collection while comparing
        /// ItemProperty.Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Remove([System.Runtime.InteropServices.In()] int Index);
    }

    /// <summary>
    /// ComImport on a class makes its GUID a class id, so constructing JournalItemClass asks COM to
    /// create that object. ClassInterfaceType.None adds no generated class interface beyond the
    /// interfaces listed. ComSourceInterfaces names the event interfaces as a null-separated list
    /// ending in a double null. The runtime uses that list to hook handlers added through
    /// ItemEvents_10_Event and ItemEvents_Event to the matching connection points.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00061037-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class JournalItemClass : _JournalItem, JournalItem, ItemEvents_10_Event, ItemEvents_Event {
        
        /// <summary>
        /// Each method is virtual extern with InternalCall, so the runtime routes the call to the
        /// COM object behind the wrapper. SaveMode is passed as the integer value of the
        /// OlInspectorClose enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61475)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Close([System.Runtime.InteropServices.In()] OlInspectorClose SaveMode);
        
        /// <summary>
        /// The copy comes back as an IDispatch object and must be cast to an item interface before
        /// typed use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61490)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern object Copy();
        
        /// <summary>
        /// No arguments and no result. A failing HRESULT from the server is turned into a
        /// COMException because the method is not marked PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61514)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT. Pass Type.Missing to omit it; any other value reaches the
        /// server as the VARIANT of its runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61606)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Display([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr is marshaled as a MAPIFolder interface pointer. The result is returned as an
        /// IDispatch object that the caller casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61492)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern object Move([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        /// <summary>
        /// Takes nothing and returns nothing; any server error surfaces as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61491)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void PrintOut();
        
        /// <summary>
        /// Each call crosses into the COM server; this declaration itself keeps no record of
        /// unsaved changes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path is sent as a BSTR. Type is an optional VARIANT, left out by passing Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61521)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Returns a typed MailItem interface pointer rather than IDispatch, so the result needs no
        /// cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63507)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern MailItem Forward();
        
        /// <summary>
        /// Same result typing as Forward: a MailItem wrapper ready for typed calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63504)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern MailItem Reply();
        
        /// <summary>
        /// Also returns a MailItem interface pointer; the DispId differs from Reply's by one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63505)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern MailItem ReplyAll();
        
        /// <summary>
        /// No arguments or result. Nothing in this declaration tracks whether a timer is running;
        /// any such state lives in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63269)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StartTimer();
        
        /// <summary>
        /// Pairs with StartTimer. Calling either one alone is still a single plain COM call with no
        /// managed bookkeeping.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63270)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void StopTimer();

        /// <summary>
        /// Declared last in the class. Like the other methods, it is dispatched by the runtime to
        /// the COM object rather than run as managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64011)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ShowCategoriesDialog();
    }

    /// <summary>
    /// Parent here uses DispId 109, not the 61441 that Parent uses on the other interfaces in this
    /// code. Late-bound code therefore cannot reuse one id for Parent across all of them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00063089-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeLibType((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface Link {
        
        /// <summary>
        /// Application, Class and Session use the same DispIds as on ItemProperty and the two
        /// collections.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61440)]
        Application Application {
            [System.Runtime.InteropServices.DispId(61440)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(61450)]
        OlObjectClass Class {
            [System.Runtime.InteropServices.DispId(61450)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(61451)]
        NameSpace Session {
            [System.Runtime.InteropServices.DispId(61451)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DispId 109 is specific to Link's Parent; it is an untyped IDispatch result that the
        /// caller casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        object Parent {
            [System.Runtime.InteropServices.DispId(109)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR, converted into a managed string on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12289)]
        string Name {
            [System.Runtime.InteropServices.DispId(12289)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Returns OlObjectClass, whereas ItemProperty.Type returns OlUserPropertyType, so the two
        /// Type members are not interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8449)]
        OlObjectClass Type {
            [System.Runtime.InteropServices.DispId(8449)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The linked object arrives as IDispatch and is cast to its specific item interface before
        /// typed use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8450)]
        object Item {
            [System.Runtime.InteropServices.DispId(8450)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Follows the same collection pattern as ItemProperties: Count, a VARIANT-indexed default
    /// member, Add and Remove. Its Add takes an object rather than a name and type.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("0006308A-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeLibType((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))]
    public interface Links : System.Collections.IEnumerable {
        
        [System.Runtime.InteropServices.DispId(61440)]
        Application Application {
            [System.Runtime.InteropServices.DispId(61440)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(61450)]
        OlObjectClass Class {
            [System.Runtime.InteropServices.DispId(61450)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(61451)]
        NameSpace Session {
            [System.Runtime.InteropServices.DispId(61451)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(61441)]
        object Parent {
            [System.Runtime.InteropServices.DispId(61441)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A COM call on every read, as with ItemProperties.Count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        int Count {
            [System.Runtime.InteropServices.DispId(80)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Like the ItemProperties indexer, it takes a VARIANT index and is the default member at
        /// DispId 0, but it returns a Link interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        Link this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The item is passed as an IDispatch pointer, so callers hand over an item wrapper they
        /// already hold. The new entry comes back as a Link interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        Link Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Item);
        
        /// <summary>
        /// Unlike ItemProperties.Remove, which takes an int, this Remove takes a VARIANT. A boxed
        /// int or another index form reaches the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
    }
}
#pragma warning restore 1591
