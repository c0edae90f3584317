/*
 * Declares the managed COM interop bindings for a mail folder and for mail and meeting items.
 * Managed code calls a COM server through these runtime-callable wrappers and implements nothing
 * itself. Every member is extern or InternalCall, so the runtime forwards each call to the
 * underlying COM object, using the vtable slot or the DispId attached to the member. The types
 * lead into one another: item Move takes a MAPIFolder, and the folder's Items and Folders
 * properties return further interface wrappers. The two item classes also expose event source
 * interfaces so callers can subscribe to item events.
 */
namespace Interop.MSOUTL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the interface ID the runtime asks for through QueryInterface when a COM object
    /// is cast to MAPIFolder. With no InterfaceType attribute, a ComImport interface is treated as
    /// dual, so the CLR maps its members to vtable slots in declaration order. Reordering, removing
    /// or inserting members here would call the wrong native function. The DispIds only steer
    /// late-bound IDispatch calls.
    /// </summary>
    [Guid("00063006-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface MAPIFolder
    {
        /// <summary>
        /// The property and its getter carry the same DispId, so early-bound and late-bound callers
        /// reach the same member. The returned interface pointer is wrapped in a runtime-callable
        /// wrapper.
        /// </summary>
        [DispId(61440)]
        Application Application
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61440)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An enum return needs no MarshalAs: it travels as its underlying 32-bit integer and is
        /// reinterpreted as OlObjectClass on the managed side.
        /// </summary>
        [DispId(61450)]
        OlObjectClass Class
        {
            [DispId(61450)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(61451)]
        NameSpace Session
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61451)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The result is marshalled as IDispatch but typed object, so callers must cast it or use
        /// late binding to work with the parent.
        /// </summary>
        [DispId(61441)]
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(61441)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(12550)]
        OlItemType DefaultItemType
        {
            [DispId(12550)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A BStr return is copied into a managed string, and the marshaller frees the native BSTR
        /// afterwards.
        /// </summary>
        [DispId(12551)]
        string DefaultMessageClass
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12551)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 12292. The setter's In parameter is converted to a
        /// BSTR for the call and is not copied back.
        /// </summary>
        [DispId(12292)]
        string Description
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12292)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12292)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(61470)]
        string EntryID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(61470)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8451)]
        Folders Folders
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8451)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Items and Folders are how a caller walks from a folder down to its contents and its
        /// subfolders; both come back as interface wrappers.
        /// </summary>
        [DispId(12544)]
        Items Items
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(12544)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(12289)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12289)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12289)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12552)]
        string StoreID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12552)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a plain 32-bit integer with no marshalling conversion.
        /// </summary>
        [DispId(13827)]
        int UnReadItemCount
        {
            [DispId(13827)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CopyTo hands back a MAPIFolder wrapper, while MoveTo returns void. After a move, the
        /// caller therefore holds only the references it already had.
        /// </summary>
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        MAPIFolder CopyTo([In] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestinationFolder);
        
        [DispId(61509)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        
        [DispId(12548)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Display();
        
        /// <summary>
        /// DisplayMode is marshalled as a VARIANT. If a C# caller omits it, Type.Missing is passed,
        /// which arrives as a VARIANT that signals a missing parameter rather than as null.
        /// </summary>
        [DispId(12545)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Explorer GetExplorer([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object DisplayMode);
        
        [DispId(61492)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo([In] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestinationFolder);
        
        /// <summary>
        /// FHidden only hides the member from type-library browsers; it can still be called. The
        /// result comes back as an untyped IDispatch object.
        /// </summary>
        [DispId(12561)]
        object UserPermissions
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(12561)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In COM interop a bool marshals as VARIANT_BOOL by default, so true crosses as -1 and
        /// false as 0.
        /// </summary>
        [DispId(12562)]
        bool WebViewOn
        {
            [DispId(12562)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(12562)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12563)]
        string WebViewURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12563)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(12563)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12564)]
        bool WebViewAllowNavigation
        {
            [DispId(12564)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(12564)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12565)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToPFFavorites();
        
        [DispId(64110)]
        string AddressBookName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(64110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(64110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(64111)]
        bool ShowAsOutlookAB
        {
            [DispId(64111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(64111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(64120)]
        string FolderPath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(64120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each optional VARIANT can be omitted on its own. An omitted argument is sent as a
        /// missing-parameter marker, not as false or an empty string.
        /// </summary>
        [DispId(64097)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToFavorites([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object fNoUI, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Name);
        
        [DispId(64075)]
        bool InAppFolderSyncObject
        {
            [DispId(64075)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(64075)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(8704)]
        View CurrentView
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8704)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(64070)]
        bool CustomViewsOnly
        {
            [DispId(64070)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(64070)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12553)]
        Views Views
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(12553)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The value is returned as a raw IUnknown typed object. Callers must cast it to an
        /// interface they know before they can use it.
        /// </summary>
        [DispId(61696)]
        object MAPIOBJECT
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(61696)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(64145)]
        string FullFolderPath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(64145)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(64182)]
        bool IsSharePointFolder
        {
            [DispId(64182)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setter accepts an OlShowItemCount value, which is passed as its integer value.
        /// </summary>
        [DispId(64194)]
        OlShowItemCount ShowItemCount
        {
            [DispId(64194)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(64194)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
    
    /// <summary>
    /// As a ComImport class, constructing it with new activates a COM object through
    /// CoCreateInstance using this Guid as the class ID. ClassInterface None means no automatic
    /// class interface is generated, so callers work through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061033-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    [ComImport]
    public class MailItemClass : _MailItem, MailItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// These extern virtual members have no managed body; the runtime routes each call to the
        /// COM object. The SaveMode enum is passed as its integer value.
        /// </summary>
        [DispId(61475)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close([In] OlInspectorClose SaveMode);
        
        /// <summary>
        /// The result arrives as an IDispatch typed object, so callers cast it to the item
        /// interface they expect.
        /// </summary>
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Copy();
        
        [DispId(61514)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// Modal is an optional VARIANT. If it is omitted, Type.Missing is sent, and the server
        /// decides the default behaviour.
        /// </summary>
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Display([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// The destination folder crosses as a MAPIFolder interface pointer. The item returned by
        /// Move comes back as an IDispatch object.
        /// </summary>
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Move([In] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        [DispId(61491)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintOut();
        
        [DispId(61512)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        /// <summary>
        /// Path is sent as a BSTR, and Type is an optional VARIANT that may be left out.
        /// </summary>
        [DispId(61521)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([In] [MarshalAs(UnmanagedType.BStr)] string Path, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Type);
        
        [DispId(63522)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearConversationIndex();
        
        /// <summary>
        /// Forward, Reply and ReplyAll here all return a MailItem interface wrapper, so no cast is
        /// needed on the result.
        /// </summary>
        [DispId(63507)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MailItem Forward();
        
        [DispId(63504)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MailItem Reply();
        
        [DispId(63505)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MailItem ReplyAll();
        
        [DispId(61557)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Send();
        
        [DispId(64011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
        /// <summary>
        /// Properties use MethodCodeType.Runtime accessors, so the runtime generates each getter
        /// and setter call into the COM object. Attachments is read-only: callers change
        /// attachments through the returned collection, not by assigning to the property.
        /// </summary>
        [DispId(63509)]
        public virtual extern Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(37120)]
        public virtual extern string Body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(3587)]
        public virtual extern string CC { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// EntryID uses the same DispId number as MAPIFolder.EntryID. DispIds are scoped to each
        /// dispatch interface, so the two do not clash.
        /// </summary>
        [DispId(61470)]
        public virtual extern string EntryID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(34051)]
        public virtual extern bool ReminderSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// DateTime marshals as an OLE Automation DATE, a double that counts whole days, with the
        /// fraction giving the time of day; 0.5 means midday.
        /// </summary>
        [DispId(34050)]
        public virtual extern DateTime ReminderTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// SenderEmailAddress, SenderName and SentOn declare only a getter, so assigning to them
        /// does not compile.
        /// </summary>
        [DispId(3103)]
        public virtual extern string SenderEmailAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3098)]
        public virtual extern string SenderName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(57)]
        public virtual extern DateTime SentOn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(55)]
        public virtual extern string Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(3588)]
        public virtual extern string To { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
    
    /// <summary>
    /// This class has its own class ID but the same event-source list as MailItemClass. Its shared
    /// members reuse the same DispIds, so late-bound code can invoke Close, Save or Send
    /// identically on either kind of item.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00061036-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Interop.MSOUTL.ItemEvents_10\0Interop.MSOUTL.ItemEvents\0\0")]
    public class MeetingItemClass : _MeetingItem, MeetingItem, ItemEvents_10_Event, ItemEvents_Event
    {
        [DispId(61475)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close([In] OlInspectorClose SaveMode);
        
        [DispId(61490)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Copy();
        
        [DispId(61514)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Display([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Modal);
        
        [DispId(61492)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Move([In] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        [DispId(61491)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintOut();
        
        [DispId(61512)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        
        [DispId(61521)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([In] [MarshalAs(UnmanagedType.BStr)] string Path, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Unlike MailItemClass, Forward here returns a MeetingItem, while Reply and ReplyAll below
        /// still return a MailItem.
        /// </summary>
        [DispId(63507)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MeetingItem Forward();
        
        /// <summary>
        /// AddToCalendar marshals as a VARIANT_BOOL, so true is sent as -1. The result is an
        /// AppointmentItem interface wrapper.
        /// </summary>
        [DispId(63328)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern AppointmentItem GetAssociatedAppointment([In] bool AddToCalendar);
        
        [DispId(63504)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MailItem Reply();
        
        [DispId(63505)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern MailItem ReplyAll();
        
        [DispId(61557)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Send();
        
        [DispId(64011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowCategoriesDialog();
        [DispId(63509)]
        public virtual extern Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(37120)]
        public virtual extern string Body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// CreationTime is read-only and arrives as an OLE DATE converted to DateTime.
        /// </summary>
        [DispId(12295)]
        public virtual extern DateTime CreationTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(61470)]
        public virtual extern string EntryID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(21)]
        public virtual extern DateTime ExpiryTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Importance reads and writes an OlImportance value, which is passed as its integer value.
        /// </summary>
        [DispId(23)]
        public virtual extern OlImportance Importance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Recipients is read-only: the list is changed through the returned collection wrapper,
        /// not by assigning to the property.
        /// </summary>
        [DispId(63508)]
        public virtual extern Recipients Recipients { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(34051)]
        public virtual extern bool ReminderSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(34050)]
        public virtual extern DateTime ReminderTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(55)]
        public virtual extern string Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
