/*
 * Declares the managed COM interop surface for four task-request item kinds, plus a user-property
 * collection and its entries. Every member is an extern with no managed body. The runtime forwards
 * each call to the underlying COM object, converts arguments as the MarshalAs attributes say, and
 * identifies members by DispId for late-bound calls. The four item classes differ only in their
 * class GUID and interface names, and their methods share the same DispIds. UserProperties hands
 * out UserProperty objects through its indexer, Add and Find, and each UserProperty exposes one
 * entry's value, formulas and metadata.
 */
namespace Drabetro.Interop.Outlook {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    
    
    /// <summary>
    /// Wraps the COM class whose CLSID is the Guid below. ComImport makes the runtime create or
    /// wrap that COM object instead of a managed instance. ClassInterfaceType.None means no class
    /// interface is generated, so callers work through the implemented interfaces. The
    /// ComSourceInterfaces string lists ItemEvents_10 and ItemEvents, separated by a null and ended
    /// by a double null. This lets handlers added through the two _Event interfaces be wired to the
    /// object's events. Each DispId selects the COM member a late-bound call reaches, so changing
    /// one sends that call to a different member.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061052-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEv" +
        "ents\0\0")]
    [ComImport()]
    public class TaskRequestAcceptItemClass : _TaskRequestAcceptItem, TaskRequestAcceptItem, ItemEvents_10_Event, ItemEvents_Event {
        
        // DIM _TaskRequestAcceptItem::Close Method (
        //   SaveMode As OlInspectorClose,
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61475)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] OlInspectorClose SaveMode);
        
        // DIM _TaskRequestAcceptItem::Copy Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        // DIM _TaskRequestAcceptItem::Delete Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61514)]
        public virtual extern void Delete();
        
        // DIM _TaskRequestAcceptItem::Display Method (
        // [ Modal ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61606)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Modal);
        
        // DIM _TaskRequestAcceptItem::Move Method (
        //   DestFldr As MAPIFolder,
        // ) As Object
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        // DIM _TaskRequestAcceptItem::PrintOut Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61491)]
        public virtual extern void PrintOut();
        
        // DIM _TaskRequestAcceptItem::Save Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61512)]
        public virtual extern void Save();
        
        // DIM _TaskRequestAcceptItem::SaveAs Method (
        //   Path As BString,
        // [ Type ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61521)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Type);
        
        // DIM _TaskRequestAcceptItem::GetAssociatedTask Method (
        //   AddToTaskList As Boolean,
        // ) As TaskItem
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61460)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        // DIM _TaskRequestAcceptItem::ShowCategoriesDialog Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    
    /// <summary>
    /// Bound to its own CLSID, this class otherwise repeats the accept item's methods and DispIds.
    /// Display and SaveAs take optional object parameters marshaled as VARIANTs. To leave one
    /// unsupplied, pass Type.Missing, which is marshaled as a "parameter not found" VARIANT, so the
    /// COM side applies its own default. Passing null instead sends an empty VARIANT, which counts
    /// as a real argument and is not the same as omitting it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061053-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEv" +
        "ents\0\0")]
    [ComImport()]
    public class TaskRequestDeclineItemClass : _TaskRequestDeclineItem, TaskRequestDeclineItem, ItemEvents_10_Event, ItemEvents_Event {
        
        // DIM _TaskRequestDeclineItem::Close Method (
        //   SaveMode As OlInspectorClose,
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61475)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] OlInspectorClose SaveMode);
        
        // DIM _TaskRequestDeclineItem::Copy Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        // DIM _TaskRequestDeclineItem::Delete Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61514)]
        public virtual extern void Delete();
        
        // DIM _TaskRequestDeclineItem::Display Method (
        // [ Modal ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61606)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Modal);
        
        // DIM _TaskRequestDeclineItem::Move Method (
        //   DestFldr As MAPIFolder,
        // ) As Object
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        // DIM _TaskRequestDeclineItem::PrintOut Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61491)]
        public virtual extern void PrintOut();
        
        // DIM _TaskRequestDeclineItem::Save Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61512)]
        public virtual extern void Save();
        
        // DIM _TaskRequestDeclineItem::SaveAs Method (
        //   Path As BString,
        // [ Type ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61521)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Type);
        
        // DIM _TaskRequestDeclineItem::GetAssociatedTask Method (
        //   AddToTaskList As Boolean,
        // ) As TaskItem
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61460)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        // DIM _TaskRequestDeclineItem::ShowCategoriesDialog Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    
    /// <summary>
    /// Copy and Move marshal their result as IDispatch into a plain object. Callers cast that
    /// object to the item interface they expect, and the cast performs a QueryInterface that throws
    /// InvalidCastException if the object lacks that interface. GetAssociatedTask marshals its
    /// result as an interface, so it arrives already typed as TaskItem. A failing HRESULT from any
    /// of these extern calls surfaces as a managed exception rather than a return value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061050-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEv" +
        "ents\0\0")]
    [ComImport()]
    public class TaskRequestItemClass : _TaskRequestItem, TaskRequestItem, ItemEvents_10_Event, ItemEvents_Event {
        
        // DIM _TaskRequestItem::Close Method (
        //   SaveMode As OlInspectorClose,
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61475)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] OlInspectorClose SaveMode);
        
        // DIM _TaskRequestItem::Copy Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        // DIM _TaskRequestItem::Delete Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61514)]
        public virtual extern void Delete();
        
        // DIM _TaskRequestItem::Display Method (
        // [ Modal ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61606)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Modal);
        
        // DIM _TaskRequestItem::Move Method (
        //   DestFldr As MAPIFolder,
        // ) As Object
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        // DIM _TaskRequestItem::PrintOut Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61491)]
        public virtual extern void PrintOut();
        
        // DIM _TaskRequestItem::Save Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61512)]
        public virtual extern void Save();
        
        // DIM _TaskRequestItem::SaveAs Method (
        //   Path As BString,
        // [ Type ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61521)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Type);
        
        // DIM _TaskRequestItem::GetAssociatedTask Method (
        //   AddToTaskList As Boolean,
        // ) As TaskItem
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61460)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        // DIM _TaskRequestItem::ShowCategoriesDialog Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    
    /// <summary>
    /// SaveAs converts Path to a BSTR, and Close passes its OlInspectorClose argument as the enum's
    /// integer value. No managed body sits in between, so nothing here checks arguments. An empty
    /// path or an enum value with no named member goes straight to the COM object, and any error it
    /// reports comes back as an exception.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061051-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEv" +
        "ents\0\0")]
    [ComImport()]
    public class TaskRequestUpdateItemClass : _TaskRequestUpdateItem, TaskRequestUpdateItem, ItemEvents_10_Event, ItemEvents_Event {
        
        // DIM _TaskRequestUpdateItem::Close Method (
        //   SaveMode As OlInspectorClose,
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61475)]
        public virtual extern void Close([System.Runtime.InteropServices.InAttribute()] OlInspectorClose SaveMode);
        
        // DIM _TaskRequestUpdateItem::Copy Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        // DIM _TaskRequestUpdateItem::Delete Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61514)]
        public virtual extern void Delete();
        
        // DIM _TaskRequestUpdateItem::Display Method (
        // [ Modal ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61606)]
        public virtual extern void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Modal);
        
        // DIM _TaskRequestUpdateItem::Move Method (
        //   DestFldr As MAPIFolder,
        // ) As Object
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        // DIM _TaskRequestUpdateItem::PrintOut Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61491)]
        public virtual extern void PrintOut();
        
        // DIM _TaskRequestUpdateItem::Save Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61512)]
        public virtual extern void Save();
        
        // DIM _TaskRequestUpdateItem::SaveAs Method (
        //   Path As BString,
        // [ Type ]
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61521)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Type);
        
        // DIM _TaskRequestUpdateItem::GetAssociatedTask Method (
        //   AddToTaskList As Boolean,
        // ) As TaskItem
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61460)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TaskItem GetAssociatedTask([System.Runtime.InteropServices.InAttribute()] bool AddToTaskList);
        
        // DIM _TaskRequestUpdateItem::ShowCategoriesDialog Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    
    /// <summary>
    /// Collection of user-defined properties. As a ComImport interface with no InterfaceType
    /// attribute it is treated as dual. That makes the declaration order of its members the vtable
    /// order used for early-bound calls: reordering, inserting or removing a member shifts every
    /// later slot and sends calls to the wrong COM method. Inheriting IEnumerable lets callers use
    /// foreach over the collection. Add takes a name, an OlUserPropertyType and two optional
    /// VARIANTs, and Find takes a name plus an optional VARIANT; for both, pass Type.Missing to
    /// leave an optional argument unsupplied.
    /// </summary>
    [Guid("0006303D-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface UserProperties : System.Collections.IEnumerable {
        
        // DIM UserProperties::Application Property (
        // ) As Application
        [DispId(61440)]
        Application Application {
            // The same DispId appears on the property and on its accessor, and the two are kept
            // equal. The result is marshaled as an interface pointer, so callers receive a typed
            // Application wrapper without casting.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61440)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        // DIM UserProperties::Class Property (
        // ) As OlObjectClass
        [DispId(61450)]
        OlObjectClass Class {
            // The COM side returns an integer that is read directly as OlObjectClass. A value with
            // no named member still arrives, as that raw number held in the enum.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61450)]
            get;
        }
        
        // DIM UserProperties::Session Property (
        // ) As NameSpace
        [DispId(61451)]
        NameSpace Session {
            // Marshaled as an interface, so the result is already a typed NameSpace wrapper.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61451)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        // DIM UserProperties::Parent Property (
        // ) As Object
        [DispId(61441)]
        object Parent {
            // Declared as object and marshaled as IDispatch, so callers must cast it to whichever
            // interface they expect the owning object to support.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61441)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        // DIM UserProperties::Count Property (
        // ) As Integer
        [DispId(80)]
        int Count {
            // Each read is a fresh call into the COM object. A value cached before Add or Remove
            // can therefore be stale afterwards. Remove, unlike the indexer, takes only an int
            // index.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
        }
        
        // DIM UserProperties::Item Property (
        //   Index As Object,
        // ) As UserProperty
        [DispId(0)]
        UserProperty this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Index] {
            // DispId 0 makes this indexer the default member, so late-bound callers that index the
            // collection also reach this getter. Index is marshaled as a VARIANT, so the signature
            // accepts an int, a string or any other value. Which kinds the COM object honours, and
            // what it does when nothing matches, is decided on the COM side and surfaces here as a
            // result or an exception.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        // DIM UserProperties::Add Method (
        //   Name As BString,
        //   Type As OlUserPropertyType,
        // [ AddToFolderFields ],
        // [ DisplayFormat ]
        // ) As UserProperty
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        UserProperty Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] OlUserPropertyType Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object AddToFolderFields, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object DisplayFormat);
        
        // DIM UserProperties::Find Method (
        //   Name As BString,
        // [ Custom ]
        // ) As UserProperty
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        UserProperty Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object Custom);
        
        // DIM UserProperties::Remove Method (
        //   Index As Integer,
        // )
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        void Remove([System.Runtime.InteropServices.InAttribute()] int Index);
    }
    
    /// <summary>
    /// One entry of the collection above. DefaultMemberAttribute names Value as the default member
    /// for reflection-based callers, and Value's DispId 0 does the same for late-bound COM callers,
    /// so both paths agree. Like UserProperties, this is a dual ComImport interface, so its member
    /// order is its vtable order and must not be rearranged.
    /// </summary>
    [DefaultMemberAttribute("Value")]
    [Guid("00063042-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface UserProperty {
        
        // DIM UserProperty::Application Property (
        // ) As Application
        [DispId(61440)]
        Application Application {
            // Typed Application wrapper, marshaled as an interface pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61440)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        // DIM UserProperty::Class Property (
        // ) As OlObjectClass
        [DispId(61450)]
        OlObjectClass Class {
            // Raw integer from the COM side, read as OlObjectClass without range checks.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61450)]
            get;
        }
        
        // DIM UserProperty::Session Property (
        // ) As NameSpace
        [DispId(61451)]
        NameSpace Session {
            // Typed NameSpace wrapper, marshaled as an interface pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61451)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        // DIM UserProperty::Parent Property (
        // ) As Object
        [DispId(61441)]
        object Parent {
            // Returned through IDispatch as object; callers cast it to the owner's interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61441)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        // DIM UserProperty::Formula Property (
        // ) As BString
        [DispId(103)]
        string Formula {
            // Marshaled from a BSTR; a null BSTR from the COM side arrives as a null string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter only passes the value in, converting it to a BSTR, and a null string is
            // sent as a null BSTR. Whether the COM side accepts or rejects the text is decided
            // there, and a rejection comes back as an exception.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // DIM UserProperty::Name Property (
        // ) As BString
        [DispId(112)]
        string Name {
            // Only a getter is declared, so this interface offers no way to rename an entry; the
            // name is the one supplied when the entry was created or found by name.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        // DIM UserProperty::Type Property (
        // ) As OlUserPropertyType
        [DispId(109)]
        OlUserPropertyType Type {
            // Read-only here and passed as the enum's integer value. It corresponds to the
            // OlUserPropertyType argument that UserProperties.Add takes.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
        }
        
        // DIM UserProperty::ValidationFormula Property (
        // ) As BString
        [DispId(104)]
        string ValidationFormula {
            // Read as a BSTR; null arrives as a null string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In-only BSTR setter. Any check on the formula text is made by the COM object, not
            // here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // DIM UserProperty::ValidationText Property (
        // ) As BString
        [DispId(105)]
        string ValidationText {
            // Read as a BSTR; null arrives as a null string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In-only BSTR setter, converted the same way as the other string setters.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        // DIM UserProperty::Value Property (
        // ) As Object
        [DispId(0)]
        object Value {
            // Returned as a VARIANT boxed into object, so the managed type depends on what the
            // VARIANT holds. For example, a BSTR becomes string, a VT_DATE becomes DateTime, a
            // VT_BOOL becomes bool and an empty VARIANT becomes null. Callers should test or
            // convert the result instead of assuming one type.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The assigned object is turned into a VARIANT by its runtime type. For example, an
            // int becomes VT_I4, a string VT_BSTR, a DateTime VT_DATE and null VT_EMPTY. Whether
            // the COM side accepts a value whose kind differs from the entry's Type is decided
            // there.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        // DIM UserProperty::Delete Method
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void Delete();
        
        // DIM UserProperty::IsUserProperty Property (
        // ) As Boolean
        [DispId(64008)]
        bool IsUserProperty {
            // FHidden only hides this getter in type-library browsers; it stays callable through
            // the interface and by DispId like any other member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64008)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
    }
}
