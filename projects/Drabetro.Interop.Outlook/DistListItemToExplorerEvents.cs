/*
 * Declares COM interop bindings in which no member has a managed body: class methods are extern
 * and supplied by the runtime, and interface members are forwarded to the underlying COM object.
 * Callers create or receive the ComImport classes and call their methods, which the runtime routes
 * to COM; the DispId on each member identifies it whenever the call travels through IDispatch.
 * Events run the other way: the COM object calls a sink that implements one of the two explorer
 * event dispinterfaces, matching calls by DispId. The delegate types at the end repeat those event
 * signatures, including the by-ref Cancel flags that carry a handler's answer back to the event
 * source. Folder and property arguments use interface types from the Interop.MSOUTL namespace
 * alongside this namespace's own types.
 */
namespace Drabetro.Interop.Outlook {
    
    
    /// <summary>
    /// ComImport class with ClassInterfaceType.None: constructing it with new asks COM to create
    /// the object whose class id is in the Guid attribute, and calls reach COM only through the
    /// listed interfaces. The ComSourceInterfaces string names two event interfaces, each ending in
    /// a null character, with an extra null ending the list. Adding or reordering entries without
    /// that separator format would break how the runtime finds the event sources.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEvents\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("0006103C-0000-0000-C000-000000000046")]
    public class DistListItemClass : _DistListItem, DistListItem, ItemEvents_10_Event, ItemEvents_Event {
        
        /// <summary>
        /// The InternalCall extern has no managed body; the runtime forwards the call to the COM
        /// object. DispId 61475 must stay equal to the id the COM type information gives this
        /// member, or late-bound calls will reach a different member or fail. SaveMode is passed by
        /// value as the OlInspectorClose enum's underlying integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61475)]
        public virtual extern void Close([global::System.Runtime.InteropServices.In] Drabetro.Interop.Outlook.OlInspectorClose SaveMode);
        
        /// <summary>
        /// Returns whatever IDispatch pointer the COM method hands back, wrapped as a plain object.
        /// Callers must cast it to the interface they expect, and the cast goes through
        /// QueryInterface, so a wrong type fails at cast time, not here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61490)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        /// <summary>
        /// Takes no arguments and returns nothing; any failing HRESULT from the COM side becomes a
        /// managed exception because the method is not marked PreserveSig.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61514)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is marshaled as a VARIANT (UnmanagedType.Struct), so any boxed value that COM can
        /// represent in a VARIANT may be passed. The Optional attribute lets callers leave the
        /// argument out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61606)]
        public virtual extern void Display([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr is passed as a raw interface pointer of the MAPIFolder type from
        /// Interop.MSOUTL, not as IDispatch, so the argument must be an object that answers
        /// QueryInterface for that interface. The result comes back as an IDispatch-wrapped object
        /// that callers cast as needed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61492)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Move([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder DestFldr);
        
        /// <summary>
        /// Parameterless extern forwarded to COM under DispId 61491.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61491)]
        public virtual extern void PrintOut();
        
        /// <summary>
        /// Parameterless extern forwarded to COM under DispId 61512; failures surface as exceptions
        /// translated from the returned HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61512)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path crosses as a BSTR, so the managed string is copied into a COM string for the call.
        /// Type is an optional VARIANT like Modal in Display and may be left out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61521)]
        public virtual extern void SaveAs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Passes a Recipients interface pointer under DispId 63744. This method and RemoveMembers
        /// take the same collection type and have consecutive ids, 63744 and 63745.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(63744)]
        public virtual extern void AddMembers([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Drabetro.Interop.Outlook.Recipients Recipients);
        
        /// <summary>
        /// Mirrors AddMembers in signature and marshaling; only the DispId, 63745, differs, so
        /// swapping the two ids would swap what the calls do on the COM side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(63745)]
        public virtual extern void RemoveMembers([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Drabetro.Interop.Outlook.Recipients Recipients);
        
        /// <summary>
        /// Index is a 32-bit integer passed by value; the method returns a Recipient interface
        /// pointer wrapped for managed use. The code places no bound on Index, so any out-of-range
        /// value is judged by the COM object and reported as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(63749)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Drabetro.Interop.Outlook.Recipient GetMember([global::System.Runtime.InteropServices.In] int Index);
        
        /// <summary>
        /// Parameterless extern under DispId 64011, the same id DocumentItemClass uses for its
        /// ShowCategoriesDialog.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
        
        /// <summary>
        /// Single-recipient form of AddMembers: takes one Recipient interface pointer instead of a
        /// Recipients collection, under DispId 64140.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64140)]
        public virtual extern void AddMember([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Drabetro.Interop.Outlook.Recipient Recipient);
        
        /// <summary>
        /// Counterpart of AddMember with the next DispId, 64141; the argument is marshaled the same
        /// way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64141)]
        public virtual extern void RemoveMember([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Drabetro.Interop.Outlook.Recipient Recipient);
    }
    
    /// <summary>
    /// Second ComImport class with the same two event source interfaces as DistListItemClass. Its
    /// shared methods carry the same DispIds: Close 61475, Copy 61490, Delete 61514, Display 61606,
    /// Move 61492, PrintOut 61491, Save 61512, SaveAs 61521 and ShowCategoriesDialog 64011, so code
    /// written against these members calls the same ids on either class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEvents\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("00061061-0000-0000-C000-000000000046")]
    public class DocumentItemClass : _DocumentItem, DocumentItem, ItemEvents_10_Event, ItemEvents_Event {
        
        /// <summary>
        /// Same signature and DispId, 61475, as DistListItemClass.Close; SaveMode crosses as the
        /// enum's integer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61475)]
        public virtual extern void Close([global::System.Runtime.InteropServices.In] Drabetro.Interop.Outlook.OlInspectorClose SaveMode);
        
        /// <summary>
        /// Like DistListItemClass.Copy, the IDispatch result is returned as object and must be cast
        /// by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61490)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Copy();
        
        /// <summary>
        /// Parameterless extern under DispId 61514, the id DistListItemClass.Delete also uses.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61514)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT, marshaled as in DistListItemClass.Display.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61606)]
        public virtual extern void Display([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// DestFldr must be an Interop.MSOUTL MAPIFolder interface pointer; the moved object
        /// returns as IDispatch wrapped in object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61492)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object Move([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder DestFldr);
        
        /// <summary>
        /// Parameterless extern under DispId 61491.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61491)]
        public virtual extern void PrintOut();
        
        /// <summary>
        /// Parameterless extern under DispId 61512; errors arrive as exceptions built from the
        /// HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61512)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path is copied into a BSTR for the call; Type is an optional VARIANT that may be
        /// omitted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61521)]
        public virtual extern void SaveAs([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Under DispId 64011, matching the DistListItemClass member of the same name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    
    /// <summary>
    /// Dual interface (FDual with FDispatchable): the COM object can be reached through its vtable
    /// or through IDispatch with the DispIds below. Because this interface is named Exception, any
    /// unqualified Exception inside this namespace resolves to it and not to System.Exception, so
    /// catch clauses and throw statements here must spell out System.Exception.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [global::System.Runtime.InteropServices.GuidAttribute("0006304D-0000-0000-C000-000000000046")]
    public interface Exception {
        
        /// <summary>
        /// Each property repeats its id twice, on the property and on the getter, and both must
        /// match. Returns the Application interface wrapped for managed use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
        Drabetro.Interop.Outlook.Application Application {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61440)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only enum property; the COM integer is returned as an OlObjectClass value, so
        /// values the enum does not name still come through unchanged as integers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
        Drabetro.Interop.Outlook.OlObjectClass Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61450)]
            get;
        }
        
        /// <summary>
        /// Read-only getter returning a NameSpace interface pointer under DispId 61451, the same id
        /// Exceptions.Session uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
        Drabetro.Interop.Outlook.NameSpace Session {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61451)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Parent arrives as IDispatch wrapped in object; callers must cast it to whatever
        /// interface they expect, and the cast is checked through QueryInterface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
        object Parent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61441)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns an AppointmentItem interface pointer; the getter places no null check on the
        /// result, so callers must handle a null from COM themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8193)]
        Drabetro.Interop.Outlook.AppointmentItem AppointmentItem {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8193)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only boolean; the COM boolean is converted to a managed bool on return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8194)]
        bool Deleted {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8194)]
            get;
        }
        
        /// <summary>
        /// The COM date value is converted to System.DateTime on return; the conversion keeps no
        /// time zone or DateTimeKind information from the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8192)]
        System.DateTime OriginalDate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(8192)]
            get;
        }
        
        /// <summary>
        /// Returns the ItemProperties interface from the Interop.MSOUTL namespace, not from this
        /// namespace, so it follows that library's type identity.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64009)]
        global::Interop.MSOUTL.ItemProperties ItemProperties {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(64009)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Dual collection interface that also derives from IEnumerable, so foreach works over it; each
    /// element arrives as object and must be cast, for example to this namespace's Exception
    /// interface. Application, Class, Session and Parent use the same DispIds, 61440, 61450, 61451
    /// and 61441, as on Exception.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [global::System.Runtime.InteropServices.GuidAttribute("0006304C-0000-0000-C000-000000000046")]
    public interface Exceptions : System.Collections.IEnumerable {
        
        /// <summary>
        /// Same id, 61440, and return type as Exception.Application.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
        Drabetro.Interop.Outlook.Application Application {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61440)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Enum-typed read-only property under DispId 61450, shared with Exception.Class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
        Drabetro.Interop.Outlook.OlObjectClass Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61450)]
            get;
        }
        
        /// <summary>
        /// Read-only NameSpace getter under DispId 61451.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
        Drabetro.Interop.Outlook.NameSpace Session {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61451)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// IDispatch-typed parent wrapped as object; cast it before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
        object Parent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(61441)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only 32-bit count fetched from COM on each access, so a loop that reads Count in
        /// its condition makes one COM call per pass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        int Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(80)]
            get;
        }
        
        /// <summary>
        /// DispId 0 marks this indexer as the collection's default member. Index is marshaled as a
        /// VARIANT, so any boxed value the COM collection accepts can be passed; an int such as 1
        /// crosses as a VARIANT holding that integer. The code itself sets no index base or bounds;
        /// invalid values are rejected by the COM side as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        Drabetro.Interop.Outlook.Exception this[[global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// ComImport class for the explorer object: new creates it by the class id in the Guid
    /// attribute, and its event sources are ExplorerEvents_10 and ExplorerEvents, listed in that
    /// order in the null-separated, double-null-terminated ComSourceInterfaces string.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drabetro.Interop.Outlook.ExplorerEvents_10\0Drabetro.Interop.Outlook.ExplorerEvents\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("00063050-0000-0000-C000-000000000046")]
    public class ExplorerClass : _Explorer, Explorer, ExplorerEvents_10_Event, ExplorerEvents_Event {
        
        /// <summary>
        /// Parameterless extern under DispId 8451. Its id differs from the ExplorerEvents Close
        /// event, 61448, because one is a method called into COM and the other an event the COM
        /// object raises.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8451)]
        public virtual extern void Close();
        
        /// <summary>
        /// Parameterless extern under DispId 8452.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8452)]
        public virtual extern void Display();
        
        /// <summary>
        /// Parameterless extern under DispId 8467, separate from the Activate event in
        /// ExplorerEvents, whose id is 61441.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8467)]
        public virtual extern void Activate();
        
        /// <summary>
        /// Pane is passed as the OlPane enum's integer value; the COM boolean result converts to a
        /// managed bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8707)]
        public virtual extern bool IsPaneVisible([global::System.Runtime.InteropServices.In] Drabetro.Interop.Outlook.OlPane Pane);
        
        /// <summary>
        /// Takes the same OlPane value as IsPaneVisible plus a bool that crosses as the COM boolean
        /// type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8708)]
        public virtual extern void ShowPane([global::System.Runtime.InteropServices.In] Drabetro.Interop.Outlook.OlPane Pane, [global::System.Runtime.InteropServices.In] bool Visible);
        
        /// <summary>
        /// Folder must be an Interop.MSOUTL MAPIFolder interface pointer, passed by interface and
        /// not as IDispatch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64177)]
        public virtual extern void SelectFolder([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder Folder);
        
        /// <summary>
        /// Same argument type and marshaling as SelectFolder, with the next id, 64178.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64178)]
        public virtual extern void DeselectFolder([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder Folder);
        
        /// <summary>
        /// Takes the same MAPIFolder argument as SelectFolder and DeselectFolder and returns a bool
        /// converted from the COM boolean.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64179)]
        public virtual extern bool IsFolderSelected([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder Folder);
        
        /// <summary>
        /// Extern read-only property whose getter the runtime supplies through InternalCall; it
        /// returns this namespace's Selection interface.
        /// </summary>
        public virtual extern global::Drabetro.Interop.Outlook.Selection Selection { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Pure dispinterface (InterfaceIsIDispatch): the event source calls the sink only through
    /// IDispatch::Invoke with these DispIds, so the ids, not the order of declarations, decide
    /// which method runs. Its eight ids, 61441 to 61448, are also the first eight ids of
    /// ExplorerEvents_10.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("0006304F-0000-0000-C000-000000000046")]
    public interface ExplorerEvents {
        
        /// <summary>
        /// PreserveSig keeps the raw signature for the call, so no HRESULT translation is applied
        /// to these methods.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
        void Activate();
        
        /// <summary>
        /// Raised with no arguments under DispId 61442; a sink that needs the new state must query
        /// the explorer itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61442)]
        void FolderSwitch();
        
        /// <summary>
        /// NewFolder arrives as an IDispatch wrapped in object. Cancel is passed by reference in
        /// both directions, so a value a sink writes to it travels back to the COM caller after the
        /// call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61443)]
        void BeforeFolderSwitch([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object NewFolder, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Parameterless event under DispId 61444, the after-the-fact partner of BeforeViewSwitch's
        /// 61445.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61444)]
        void ViewSwitch();
        
        /// <summary>
        /// NewView is a VARIANT, not IDispatch like NewFolder in BeforeFolderSwitch, so a sink
        /// receives whatever boxed value COM supplied and must check its type. Cancel flows back to
        /// the source as in BeforeFolderSwitch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61445)]
        void BeforeViewSwitch([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object NewView, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Parameterless event under DispId 61446.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61446)]
        void Deactivate();
        
        /// <summary>
        /// Carries no arguments; a sink that needs the changed selection reads it from the
        /// explorer, for example through ExplorerClass.Selection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61447)]
        void SelectionChange();
        
        /// <summary>
        /// Event under DispId 61448; distinct from the ExplorerClass.Close method, whose id is
        /// 8451.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61448)]
        void Close();
    }
    
    /// <summary>
    /// Extended event dispinterface with fifteen members: the same eight events and ids as
    /// ExplorerEvents, followed by seven more with ids 64014 to 64020. A sink matched by DispId
    /// receives the original eight calls either way, while only a sink for this interface can
    /// receive the seven newer ones.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("0006300F-0000-0000-C000-000000000046")]
    public interface ExplorerEvents_10 {
        
        /// <summary>
        /// Unlike its ExplorerEvents counterpart this member has no PreserveSig, but it carries the
        /// same DispId, 61441.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
        void Activate();
        
        /// <summary>
        /// Same id, 61442, as ExplorerEvents.FolderSwitch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61442)]
        void FolderSwitch();
        
        /// <summary>
        /// Same parameters and marshaling as ExplorerEvents.BeforeFolderSwitch: NewFolder as
        /// IDispatch, and Cancel written back to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61443)]
        void BeforeFolderSwitch([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object NewFolder, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Parameterless event under DispId 61444.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61444)]
        void ViewSwitch();
        
        /// <summary>
        /// NewView arrives as a VARIANT and Cancel is in/out, as in
        /// ExplorerEvents.BeforeViewSwitch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61445)]
        void BeforeViewSwitch([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object NewView, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Parameterless event under DispId 61446.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61446)]
        void Deactivate();
        
        /// <summary>
        /// Parameterless event under DispId 61447.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61447)]
        void SelectionChange();
        
        /// <summary>
        /// Parameterless event under DispId 61448.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61448)]
        void Close();
        
        /// <summary>
        /// First of four window events that each take only a by-ref Cancel; a sink that sets Cancel
        /// sends that value back to the source.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64017)]
        void BeforeMaximize([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Same Cancel-only shape as BeforeMaximize, under DispId 64018.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64018)]
        void BeforeMinimize([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Same Cancel-only shape under DispId 64019.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64019)]
        void BeforeMove([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Same Cancel-only shape under DispId 64020, the highest id in this interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64020)]
        void BeforeSize([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// First of three item clipboard events, ids 64014 to 64016; this one and BeforeItemCut
        /// take only the by-ref Cancel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64014)]
        void BeforeItemCopy([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// Cancel-only event under DispId 64015.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64015)]
        void BeforeItemCut([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
        
        /// <summary>
        /// ClipboardContent is a VARIANT passed by reference, so a sink that assigns to it changes
        /// what the caller holds after return. Target is an Interop.MSOUTL MAPIFolder pointer, and
        /// Cancel flows back as in the other Before events.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64016)]
        void BeforeItemPaste([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ClipboardContent, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder Target, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegates hidden from COM. The fifteen ExplorerEvents_10_
    /// delegates match the fifteen ExplorerEvents_10 methods one for one in name and parameter
    /// list, so a handler of this type has the same shape as the method it stands for.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_ActivateEventHandler();
    
    /// <summary>
    /// Same parameters and marshaling attributes as ExplorerEvents_10.BeforeFolderSwitch; a handler
    /// that assigns Cancel changes the caller's variable because it is passed by ref.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object NewFolder, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeItemCopy.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeItemCopyEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeItemCut.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeItemCutEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Mirrors BeforeItemPaste: the ref ClipboardContent and ref Cancel let a handler change both
    /// values for the caller, while Target is passed by value.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeItemPasteEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ClipboardContent, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.MSOUTL.MAPIFolder Target, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeMaximize.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeMaximizeEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeMinimize.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeMinimizeEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeMove.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeMoveEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Cancel-only delegate matching BeforeSize.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeSizeEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// NewView keeps its VARIANT marshaling attribute, so handlers receive an untyped object, as
    /// the interface method does.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_BeforeViewSwitchEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object NewView, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Parameterless delegate matching the Close event.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_CloseEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching Deactivate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_DeactivateEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching FolderSwitch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_FolderSwitchEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching SelectionChange.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching ViewSwitch, the last of the fifteen ExplorerEvents_10_
    /// delegates.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_10_ViewSwitchEventHandler();
    
    /// <summary>
    /// The eight ExplorerEvents_ delegates match the eight ExplorerEvents methods one for one;
    /// their signatures equal the same-named ExplorerEvents_10_ delegates, yet the two are distinct
    /// types, so a delegate of one type cannot be assigned to a variable of the other.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_ActivateEventHandler();
    
    /// <summary>
    /// Same NewFolder and ref Cancel shape as ExplorerEvents_10_BeforeFolderSwitchEventHandler.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_BeforeFolderSwitchEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object NewFolder, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// NewView as VARIANT plus ref Cancel, as on the interface method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_BeforeViewSwitchEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object NewView, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool Cancel);
    
    /// <summary>
    /// Parameterless delegate matching ExplorerEvents.Close.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_CloseEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching ExplorerEvents.Deactivate.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_DeactivateEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching ExplorerEvents.FolderSwitch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_FolderSwitchEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching ExplorerEvents.SelectionChange.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_SelectionChangeEventHandler();
    
    /// <summary>
    /// Parameterless delegate matching ExplorerEvents.ViewSwitch, the last of the eight.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void ExplorerEvents_ViewSwitchEventHandler();
}
