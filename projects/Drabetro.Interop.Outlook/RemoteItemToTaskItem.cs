/*
 * Declares managed COM interop types for an item, search and synchronization object model. The
 * three classes are coclass wrappers for remote, report and task items and for sync objects. The
 * interfaces cover search, selection and sync collections, and the dispatch sink interfaces cover
 * search-result and sync events, with delegate types that give managed event handlers their
 * signatures. No member has a managed body: every method and accessor is marked InternalCall with
 * runtime code type, so the CLR forwards calls through the runtime callable wrapper to the COM
 * server, matched by each member's DispId.
 */
namespace Drabetro.Interop.Outlook
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using System.Collections;
    

    /// <summary>
    /// ComImport with this Guid means that constructing RemoteItemClass asks COM to create the
    /// coclass by that CLSID instead of running managed code. ClassInterfaceType.None means no
    /// extra class interface is generated, so members are reached through the implemented
    /// interfaces.
    /// </summary>
    [ComImport()]
    [Guid("00061060-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemE" +
        "vents\0\0")]
    public class RemoteItemClass : _RemoteItem, RemoteItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// SaveMode crosses as the enum's integer value, and the server decides what each value
        /// does on close.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61475)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);

        /// <summary>
        /// The result is marshaled as IDispatch, so callers get a plain object and must cast it to
        /// the item interface they expect. That cast performs a QueryInterface on the server object
        /// and throws InvalidCastException if it is not supported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61490)]
        public virtual extern object Copy();

        /// <summary>
        /// The call goes straight to the server object; the managed wrapper still exists
        /// afterwards, but calls on it depend on what the server allows for a deleted item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61514)]
        public virtual extern void Delete();

        /// <summary>
        /// Modal is marked Optional and marshaled as a VARIANT, so callers can leave it out or pass
        /// a value without a fixed managed type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61606)]
        public virtual extern void Display([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Modal);

        /// <summary>
        /// DestFldr is marshaled as an interface pointer, so it must be a COM-backed MAPIFolder
        /// rather than a managed implementation. The returned IDispatch object needs a cast like
        /// the result of Copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61492)]
        public virtual extern object Move([In()] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61491)]
        public virtual extern void PrintOut();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61512)]
        public virtual extern void Save();

        /// <summary>
        /// Path crosses as a BSTR. Type is Optional and sent as a VARIANT, so it can be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61521)]
        public virtual extern void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Path, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }
    /// <summary>
    /// Declares the same members with the same DispIds as RemoteItemClass. Only the CLSID and
    /// implemented interfaces differ, so a call such as Save on either class invokes the same
    /// dispatch id on its own server object.
    /// </summary>
    [ComImport()]
    [Guid("00061035-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemE" +
        "vents\0\0")]
    public class ReportItemClass : _ReportItem, ReportItem, ItemEvents_10_Event, ItemEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61475)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61490)]
        public virtual extern object Copy();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61514)]
        public virtual extern void Delete();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61606)]
        public virtual extern void Display([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Modal);

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61492)]
        public virtual extern object Move([In()] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61491)]
        public virtual extern void PrintOut();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61512)]
        public virtual extern void Save();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61521)]
        public virtual extern void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Path, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface: the server raises these callbacks
    /// through IDispatch::Invoke by DispId, not through a vtable, so the DispIds, not the
    /// declaration order, bind each callback.
    /// </summary>
    [ComImport()]
    [Guid("0006300D-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ResultsEvents
    {
        /// <summary>
        /// The added item arrives as IDispatch, so a handler has to cast it before using item
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61441)]
        void ItemAdd([In()] [MarshalAs(UnmanagedType.IDispatch)] object Item);

        /// <summary>
        /// ItemChange reuses the argument shape of ItemAdd. Only the DispId tells the two callbacks
        /// apart on the wire.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61442)]
        void ItemChange([In()] [MarshalAs(UnmanagedType.IDispatch)] object Item);

        /// <summary>
        /// No argument is passed, so a handler cannot learn from this event alone which item left
        /// the results.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61443)]
        void ItemRemove();

    }

    /// <summary>
    /// This delegate and the next two mirror the three ResultsEvents methods one to one.
    /// ComVisible(false) keeps them out of anything exported to COM, since they exist only for
    /// managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void ResultsEvents_ItemAddEventHandler([In()] [MarshalAs(UnmanagedType.IDispatch)] object Item);
    [ComVisible(false)]
    public delegate void ResultsEvents_ItemChangeEventHandler([In()] [MarshalAs(UnmanagedType.IDispatch)] object Item);
    [ComVisible(false)]
    public delegate void ResultsEvents_ItemRemoveEventHandler();
    /// <summary>
    /// Without an InterfaceType attribute, a ComImport interface is treated as dual. Vtable calls
    /// then bind by declaration order, so reordering, inserting or removing members shifts the slot
    /// of every member after the change, even though DispIds stay the same.
    /// </summary>
    [ComImport()]
    [Guid("0006300B-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Search
    {
        /// <summary>
        /// Application, Class, Session and Parent reuse the same DispIds in Selection and
        /// SyncObjects, so these four members keep matching DispIds across all three interfaces.
        /// </summary>
        Application Application
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61440)]
            get;
        }
        OlObjectClass Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61450)]
            get;
        }
        NameSpace Session
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61451)]
            get;
        }
        /// <summary>
        /// Parent is typed as object and marshaled as IDispatch, so its concrete interface is known
        /// only after a cast.
        /// </summary>
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61441)]
            get;
        }
        /// <summary>
        /// Filter is declared with only a getter, so the search condition cannot be changed through
        /// this interface.
        /// </summary>
        string Filter
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64100)]
            get;
        }
        /// <summary>
        /// IsSynchronous is read-only here and comes from the server when the property is read.
        /// </summary>
        bool IsSynchronous
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64104)]
            get;
        }
        /// <summary>
        /// The Results getter returns the server's result collection as an interface pointer; its
        /// events arrive through ResultsEvents.
        /// </summary>
        Results Results
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(64105)]
            get;
        }
        bool SearchSubFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64102)]
            get;
        }

        /// <summary>
        /// Stop sits between property getters, and in this dual layout its vtable slot comes from
        /// that position. Moving it would shift the slots of Tag, Scope and Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64103)]
        void Stop();

        string Tag
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64109)]
            get;
        }
        string Scope
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64165)]
            get;
        }

        /// <summary>
        /// Name crosses as a BSTR, and the result comes back typed as MAPIFolder through an
        /// interface pointer rather than IDispatch, so no cast is needed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64173)]
        MAPIFolder Save([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Deriving from IEnumerable lets foreach walk the selection. The runtime supplies
    /// GetEnumerator through the COM object's enumerator, and each element arrives as object.
    /// </summary>
    [ComImport()]
    [Guid("00063087-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Selection : IEnumerable
    {
        Application Application
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61440)]
            get;
        }
        OlObjectClass Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61450)]
            get;
        }
        NameSpace Session
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61451)]
            get;
        }
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61441)]
            get;
        }
        /// <summary>
        /// Count is read from the server on each access, so caching it in a loop bound avoids one
        /// cross-process call per iteration.
        /// </summary>
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(80)]
            get;
        }
        /// <summary>
        /// Index is a VARIANT, so it can carry a number or another key type. DispId 0 is the
        /// standard default-member id, which lets late-bound callers omit the member name.
        /// </summary>
        object this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0)]
            get;
        }
    }

    /// <summary>
    /// This class has only one source interface, so the list holds a single name followed by the
    /// two-null terminator.
    /// </summary>
    [ComImport()]
    [Guid("00063084-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.SyncObjectEvents\0\0")]
    public class SyncObjectClass : _SyncObject, SyncObject, SyncObjectEvents_Event
    {
        /// <summary>
        /// Start returns nothing; progress and outcome come back through the SyncObjectEvents
        /// callbacks declared below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8449)]
        public virtual extern void Start();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8450)]
        public virtual extern void Stop();
    }

    /// <summary>
    /// This is a dispinterface like ResultsEvents: the server calls its members by DispId through
    /// IDispatch, so its four DispIds must match the server's event ids.
    /// </summary>
    [ComImport()]
    [Guid("00063085-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface SyncObjectEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61441)]
        void SyncStart();

        /// <summary>
        /// Value and Max are plain ints. A handler that turns them into a percentage, for example
        /// Value 3 and Max 12 giving 3 * 100 / 12 = 25, has to guard against a Max of zero before
        /// dividing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61442)]
        void Progress([In()] OlSyncState State, [In()] [MarshalAs(UnmanagedType.BStr)] string Description, [In()] int Value, [In()] int Max);

        /// <summary>
        /// Code arrives as a raw int with a BSTR Description. Nothing here maps codes to
        /// exceptions, so handlers get the values exactly as sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61443)]
        void OnError([In()] int Code, [In()] [MarshalAs(UnmanagedType.BStr)] string Description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61444)]
        void SyncEnd();
    }

    /// <summary>
    /// These four delegates match the SyncObjectEvents methods by parameter list. A handler whose
    /// parameters differ cannot be bound to the corresponding event.
    /// </summary>
    [ComVisible(false)]
    public delegate void SyncObjectEvents_OnErrorEventHandler([In()] int Code, [In()] [MarshalAs(UnmanagedType.BStr)] string Description);
    [ComVisible(false)]
    public delegate void SyncObjectEvents_ProgressEventHandler([In()] OlSyncState State, [In()] [MarshalAs(UnmanagedType.BStr)] string Description, [In()] int Value, [In()] int Max);
    [ComVisible(false)]
    public delegate void SyncObjectEvents_SyncEndEventHandler();
    [ComVisible(false)]
    public delegate void SyncObjectEvents_SyncStartEventHandler();
    /// <summary>
    /// This is a dual, enumerable collection like Selection. It also has to keep its declaration
    /// order because vtable calls bind by slot.
    /// </summary>
    [ComImport()]
    [Guid("00063086-0000-0000-C000-000000000046")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface SyncObjects : IEnumerable
    {
        new Application Application
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61440)]
            get;
        }
        new OlObjectClass Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61450)]
            get;
        }
        new NameSpace Session
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(61451)]
            get;
        }
        new object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(61441)]
            get;
        }
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(80)]
            get;
        }
        /// <summary>
        /// Unlike the Selection indexer, this one is marshaled as an interface and typed as
        /// SyncObject, so callers get a usable sync object without casting.
        /// </summary>
        new SyncObject this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(0)]
            get;
        }
        /// <summary>
        /// AppFolders returns a SyncObject from a dedicated getter rather than through the indexer,
        /// so callers do not need to know its index.
        /// </summary>
        SyncObject AppFolders
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(64074)]
            get;
        }
    }

    /// <summary>
    /// This task coclass adds task-specific methods and properties after the item methods it shares
    /// with RemoteItemClass and ReportItemClass, and it reuses the same DispIds for those shared
    /// methods.
    /// </summary>
    [ComImport()]
    [Guid("00061032-0000-0000-C000-000000000046")]
    [ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemE" +
        "vents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TaskItemClass : _TaskItem, TaskItem, ItemEvents_10_Event, ItemEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61475)]
        public virtual extern void Close([In()] OlInspectorClose SaveMode);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61490)]
        public virtual extern object Copy();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61514)]
        public virtual extern void Delete();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61606)]
        public virtual extern void Display([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Modal);
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61492)]
        public virtual extern object Move([In()] [MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61491)]
        public virtual extern void PrintOut();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61512)]
        public virtual extern void Save();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61521)]
        public virtual extern void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Path, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Assign returns the server's TaskItem as an interface pointer. Whether that is the same
        /// object or a new one depends on the server, not on this wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(63008)]
        public virtual extern TaskItem Assign();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(63010)]
        public virtual extern void CancelResponseState();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61605)]
        public virtual extern void ClearRecurrencePattern();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61604)]
        public virtual extern RecurrencePattern GetRecurrencePattern();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(62989)]
        public virtual extern void MarkComplete();
        
        /// <summary>
        /// fNoUI and fAdditionalTextDialog are VARIANTs without the Optional attribute, so every
        /// caller must pass both, unlike Display and SaveAs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(63009)]
        public virtual extern TaskItem Respond([In()] OlTaskResponse Response, [In()] [MarshalAs(UnmanagedType.Struct)] object fNoUI, [In()] [MarshalAs(UnmanagedType.Struct)] object fAdditionalTextDialog);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61557)]
        public virtual extern void Send();
        
        /// <summary>
        /// The bool result is marshaled from a COM boolean. Only its true or false value is visible
        /// here, and its meaning comes from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(63012)]
        public virtual extern bool SkipRecurrence();
        
        /// <summary>
        /// StatusReport is marshaled as IDispatch, so the caller must cast the result to whatever
        /// item type the server returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(62994)]
        public virtual extern object StatusReport();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64011)]
        public virtual extern void ShowCategoriesDialog();
        /// <summary>
        /// These extern properties carry InternalCall on each accessor instead of on the property.
        /// Attachments has only a getter, so the collection object cannot be replaced, only read
        /// through.
        /// </summary>
        [DispId(63509)]
        public virtual extern Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Body and the other set-capable properties below write to the server item at once.
        /// Whether the change persists is left to calls such as Save.
        /// </summary>
        [DispId(37120)]
        public virtual extern string Body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// CreationTime and EntryID are read-only here, since neither declares a setter.
        /// </summary>
        [DispId(12295)]
        public virtual extern DateTime CreationTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DueDate, ReminderTime and StartDate arrive as DateTime values that the marshaler
        /// converts from the COM date type.
        /// </summary>
        [DispId(33029)]
        public virtual extern DateTime DueDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(61470)]
        public virtual extern string EntryID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(23)]
        public virtual extern OlImportance Importance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// PercentComplete is a plain int with no range check in this wrapper, so any bound is
        /// enforced, if at all, by the server.
        /// </summary>
        [DispId(63007)]
        public virtual extern int PercentComplete { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// ReminderSet and ReminderTime are separate properties, so setting one does not set the
        /// other through this wrapper.
        /// </summary>
        [DispId(34051)]
        public virtual extern bool ReminderSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(34050)]
        public virtual extern DateTime ReminderTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(33028)]
        public virtual extern DateTime StartDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Status and Importance cross as the enum's integer values, so an unrecognized value from
        /// the server still converts into an unnamed enum value.
        /// </summary>
        [DispId(33025)]
        public virtual extern OlTaskStatus Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(55)]
        public virtual extern string Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
