/*
 * Declares managed bindings for a COM object model: ComImport classes whose extern members the
 * runtime forwards to a COM object, and ComImport interfaces whose GUIDs, DispIds and member order
 * decide how calls are dispatched. ExplorerClass, ContactItemClass, DistListItemClass and
 * DocumentItemClass are class wrappers; constructing one with new asks COM to create the object
 * registered under that class's Guid. Their ComSourceInterfaces lists let the runtime connect
 * managed event handlers to the object's outgoing event interfaces, such as ExplorerEvents.
 * Exception, Exceptions and Conflicts are interfaces reached through properties and indexers, and
 * no member here has a managed body.
 */
namespace Interop.MSOUTL {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the class identifier, so changing it makes new ExplorerClass() fail or create a
    /// different class. ClassInterface None means no extra class interface is generated, and
    /// callers reach members through the implemented interfaces. The ComSourceInterfaces string
    /// names two event interfaces, each ended by a null character, with an extra null closing the
    /// list; the runtime reads it to hook event handlers to the object's connection points.
    /// </summary>
    [Guid("00063050-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.MSOUTL.ExplorerEvents_10\0Interop.MSOUTL.ExplorerEvents\0\0")]
    [ComImport()]
    public class ExplorerClass : _Explorer, Explorer, ExplorerEvents_10_Event, ExplorerEvents_Event {
        
        /// <summary>
        /// Each extern marked InternalCall with MethodCodeType.Runtime has no managed body: the
        /// runtime forwards the call to the wrapped COM object. Because PreserveSig is not set, a
        /// failure HRESULT from the object surfaces as a managed exception.
        /// </summary>
        [DispId(8451)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close();
        
        [DispId(8452)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Display();
        
        [DispId(8467)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Activate();
        
        /// <summary>
        /// Pane is passed as the integer value of the OlPane enum. The bool result is converted
        /// from VARIANT_BOOL, the COM interop default for bool.
        /// </summary>
        [DispId(8707)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsPaneVisible([In()] OlPane Pane);
        
        [DispId(8708)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowPane([In()] OlPane Pane, [In()] bool Visible);
        
        /// <summary>
        /// MarshalAs Interface passes the folder as its COM interface pointer rather than as
        /// IDispatch; DeselectFolder and IsFolderSelected pass their folder the same way.
        /// </summary>
        [DispId(64177)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SelectFolder([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder Folder);
        
        [DispId(64178)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeselectFolder([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder Folder);
        
        [DispId(64179)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsFolderSelected([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder Folder);
    }

    /// <summary>
    /// Dispatch-only event interface: the source calls these members through IDispatch::Invoke by
    /// DispId. The DispIds, not declaration order, decide which handler runs, so a wrong DispId
    /// sends an event to the wrong member or to none. PreserveSig keeps each signature exactly as
    /// written, with no HRESULT wrapping.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("0006304F-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface ExplorerEvents {
        
        [DispId(61441)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate();
        
        [DispId(61442)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FolderSwitch();
        
        /// <summary>
        /// NewFolder arrives as an IDispatch pointer typed object, so a handler has to cast it to
        /// the folder interface it expects. Cancel is passed in and out by reference: whatever
        /// value the handler leaves in it is copied back to the event source before the switch goes
        /// ahead.
        /// </summary>
        [DispId(61443)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BeforeFolderSwitch([MarshalAs(UnmanagedType.IDispatch)] [In()] object NewFolder, [In()] [Out()] ref bool Cancel);
        
        [DispId(61444)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ViewSwitch();
        
        /// <summary>
        /// Unlike BeforeFolderSwitch, NewView is marshaled as a VARIANT (UnmanagedType.Struct), so
        /// the managed object can hold whatever value the source puts in it, not only a COM object.
        /// Cancel is returned the same way as in BeforeFolderSwitch.
        /// </summary>
        [DispId(61445)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BeforeViewSwitch([MarshalAs(UnmanagedType.Struct)] [In()] object NewView, [In()] [Out()] ref bool Cancel);
        
        [DispId(61446)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Deactivate();
        
        [DispId(61447)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SelectionChange();
        
        [DispId(61448)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Close();
    }

    /// <summary>
    /// With no InterfaceType attribute this ComImport interface defaults to dual, so early-bound
    /// calls use vtable slots in declaration order. Moving, adding or removing a member shifts
    /// every later slot and sends calls to the wrong method, even though the DispIds still work for
    /// late binding.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("0006304D-0000-0000-C000-000000000046")]
    [ComImport()]
    public interface Exception {
        
        /// <summary>
        /// Application, Class, Session and Parent appear in Exception, Exceptions and Conflicts
        /// with the same DispIds, 61440, 61450, 61451 and 61441, so code written against one of
        /// them can read these four from any of the three.
        /// </summary>
        [DispId(61440)]
        Application Application {
            [DispId(61440)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(61450)]
        OlObjectClass Class {
            [DispId(61450)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(61451)]
        NameSpace Session {
            [DispId(61451)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Parent comes back as a raw IDispatch typed object, so the caller casts it to the
        /// container type it expects.
        /// </summary>
        [DispId(61441)]
        object Parent {
            [DispId(61441)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(8193)]
        AppointmentItem AppointmentItem {
            [DispId(8193)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(8194)]
        bool Deleted {
            [DispId(8194)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The value is marshaled from the COM DATE type, which the runtime converts by the same
        /// rules as DateTime.FromOADate.
        /// </summary>
        [DispId(8192)]
        DateTime OriginalDate {
            [DispId(8192)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(64009)]
        ItemProperties ItemProperties {
            [DispId(64009)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Counted collection: Count (DispId 80) gives the number of elements, and the default indexer
    /// (DispId 0) fetches one. Inheriting System.Collections.IEnumerable is what lets foreach be
    /// written over it.
    /// </summary>
    [Guid("0006304C-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface Exceptions : System.Collections.IEnumerable {
        
        [DispId(61440)]
        Application Application {
            [DispId(61440)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(61450)]
        OlObjectClass Class {
            [DispId(61450)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(61451)]
        NameSpace Session {
            [DispId(61451)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(61441)]
        object Parent {
            [DispId(61441)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(80)]
        int Count {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the dispatch default member, so late-bound callers reach this indexer as the
        /// object's value. Index is a VARIANT, so an int or another value can be passed; the server
        /// decides which values it accepts, and an error HRESULT it returns, for example for an
        /// out-of-range index, surfaces as an exception.
        /// </summary>
        [DispId(0)]
        Exception this[[MarshalAs(UnmanagedType.Struct)] [In()] object Index] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Same collection shape as Exceptions, with the same shared header DispIds, Count and default
    /// indexer, plus four traversal methods at the end.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("000630C2-0000-0000-C000-000000000046")]
    [ComImport()]
    public interface Conflicts : System.Collections.IEnumerable {
        
        [DispId(61440)]
        Application Application {
            [DispId(61440)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(61450)]
        OlObjectClass Class {
            [DispId(61450)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(61451)]
        NameSpace Session {
            [DispId(61451)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(61441)]
        object Parent {
            [DispId(61441)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(80)]
        int Count {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(0)]
        Conflict this[[MarshalAs(UnmanagedType.Struct)] [In()] object Index] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The four traversal methods take no arguments, so any position they move from is kept
        /// inside the COM object, and two loops over the same Conflicts object would share it.
        /// Their DispIds run 86, 88, 87, 89 in declaration order: the vtable follows declaration
        /// order and late binding follows the numbers, so keep both exactly as they are.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetFirst();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetLast();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetNext();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Conflict GetPrevious();
    }

    /// <summary>
    /// Class wrapper for a contact item. Its event source list names the item event interfaces that
    /// DistListItemClass and DocumentItemClass also use.
    /// </summary>
    [Guid("00061031-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    [ComImport()]
    public class ContactItemClass : _ContactItem, ContactItem, ItemEvents_10_Event, ItemEvents_Event {
        
        /// <summary>
        /// SaveMode is passed as the integer of OlInspectorClose. The eight members Close through
        /// SaveAs, and ShowCategoriesDialog, carry the same DispIds in all three item classes, so
        /// late-bound code can call them alike on any of the three.
        /// </summary>
        [DispId(61475)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);
        
        /// <summary>
        /// Copy returns the new item as an IDispatch typed object, and Move below returns its
        /// result the same way; callers cast it to the item interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Copy();
        
        [DispId(61514)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT. A C# caller may leave it out, and the compiler then passes
        /// Type.Missing, which reaches the server as a missing-parameter VARIANT so the server
        /// applies its own default.
        /// </summary>
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Display([MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Modal);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61492)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Move([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder DestFldr);
        
        [DispId(61491)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintOut();
        
        [DispId(61512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path is sent as a BSTR; Type is optional in the same way as Modal in Display.
        /// </summary>
        [DispId(61521)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] [In()] string Path, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Type);
        
        /// <summary>
        /// Returns a typed MailItem interface pointer rather than IDispatch, so the result needs no
        /// cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(63649)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern MailItem ForwardAsVcard();
        
        [DispId(64011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowCategoriesDialog();
        
        /// <summary>
        /// Path is sent as a BSTR and the COM server opens it; RemovePicture takes no argument.
        /// </summary>
        [DispId(64189)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddPicture([MarshalAs(UnmanagedType.BStr)] [In()] string Path);
        
        [DispId(64190)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemovePicture();
    }

    /// <summary>
    /// Has the same event source list as ContactItemClass but its own Guid, so new
    /// DistListItemClass() creates a different COM class.
    /// </summary>
    [Guid("0006103C-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    [ComImport()]
    public class DistListItemClass : _DistListItem, DistListItem, ItemEvents_10_Event, ItemEvents_Event {
        
        [DispId(61475)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Copy();
        
        [DispId(61514)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Display([MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Modal);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61492)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Move([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder DestFldr);
        
        [DispId(61491)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintOut();
        
        [DispId(61512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        [DispId(61521)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] [In()] string Path, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Type);
        
        /// <summary>
        /// AddMembers and RemoveMembers take a whole Recipients collection, while AddMember and
        /// RemoveMember further down take a single Recipient; both pairs pass the COM interface
        /// pointer.
        /// </summary>
        [DispId(63744)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddMembers([MarshalAs(UnmanagedType.Interface)] [In()] Recipients Recipients);
        
        [DispId(63745)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveMembers([MarshalAs(UnmanagedType.Interface)] [In()] Recipients Recipients);
        
        /// <summary>
        /// Index is a plain int, not a VARIANT as in the collection indexers above; which range is
        /// valid is decided by the server, and an error it returns surfaces as an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(63749)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Recipient GetMember([In()] int Index);
        
        [DispId(64011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowCategoriesDialog();
        
        [DispId(64140)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddMember([MarshalAs(UnmanagedType.Interface)] [In()] Recipient Recipient);
        
        [DispId(64141)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveMember([MarshalAs(UnmanagedType.Interface)] [In()] Recipient Recipient);
    }

    /// <summary>
    /// Carries only the eight item members shared with ContactItemClass and DistListItemClass, plus
    /// ShowCategoriesDialog, with the same DispIds as in those classes.
    /// </summary>
    [Guid("00061061-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    [ComImport()]
    public class DocumentItemClass : _DocumentItem, DocumentItem, ItemEvents_10_Event, ItemEvents_Event {
        
        [DispId(61475)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Copy();
        
        [DispId(61514)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Display([MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Modal);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(61492)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Move([MarshalAs(UnmanagedType.Interface)] [In()] MAPIFolder DestFldr);
        
        [DispId(61491)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintOut();
        
        [DispId(61512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        [DispId(61521)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] [In()] string Path, [MarshalAs(UnmanagedType.Struct)] [Optional()] [In()] object Type);
        
        /// <summary>
        /// DispId 64011 matches ShowCategoriesDialog in the two item classes above, so late-bound
        /// calls by that number reach the same operation on each item type.
        /// </summary>
        [DispId(64011)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowCategoriesDialog();
    }
}
