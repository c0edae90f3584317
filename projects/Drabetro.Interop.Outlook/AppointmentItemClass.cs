/*
 * Wraps a COM coclass for a calendar appointment so managed code can create one and call its
 * methods and properties like an ordinary class. Every member is extern and has a body supplied by
 * the runtime. The CLR forwards each call through the COM interfaces the class implements and
 * marshals arguments and results across the boundary. The class holds no managed state: all data
 * lives in the COM object, and each property read returns what that object holds at that moment.
 * The listed event interfaces let handlers subscribe to the events the COM object raises.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    /// <summary>
    /// ComImport with the Guid makes `new AppointmentItemClass()` ask COM to create the object
    /// under this class identifier, with no managed constructor running. ClassInterfaceType.None
    /// generates no extra class interface, so members are reached only through the interfaces
    /// listed after the colon. The ComSourceInterfaces string names two outgoing event interfaces,
    /// each ending in a null character, with one more null closing the list.
    /// </summary>
    [ComImport, Guid("00061030-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEvents\0\0")]
    public class AppointmentItemClass : _AppointmentItem, AppointmentItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// InternalCall with the Runtime code type marks a member that has no IL body; the runtime
        /// supplies the stub that calls into COM. The DispId is the dispatch identifier used when
        /// the member is reached through IDispatch, so changing it routes calls to a different
        /// member. SaveMode crosses as the enum's underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf023)]
        public virtual extern void Close([In] OlInspectorClose SaveMode);
        /// <summary>
        /// The result is marshaled as an IDispatch pointer typed as object, so the caller must cast
        /// it to the item interface it expects.
        /// </summary>
        [DispId(0xf032)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf04a)]
        public virtual extern void Delete();
        /// <summary>
        /// Modal is marshaled as a VARIANT and marked Optional, so callers may leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf0a6)]
        public virtual extern void Display([In, Optional, MarshalAs(UnmanagedType.Struct)] object Modal);
        /// <summary>
        /// DestFldr crosses as a COM interface pointer. As with Copy, the moved item comes back as
        /// an IDispatch object that the caller has to cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf034)]
        public virtual extern object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        [DispId(0xf033)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf048)]
        public virtual extern void Save();
        /// <summary>
        /// Path is sent as a BSTR, and Type is an optional VARIANT, so it can carry whatever value
        /// type the COM side accepts.
        /// </summary>
        [DispId(0xf051)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        [DispId(0xf0a5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearRecurrencePattern();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf547)]
        public virtual extern MailItem ForwardAsVcal();
        [DispId(0xf0a4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RecurrencePattern GetRecurrencePattern();
        /// <summary>
        /// Response crosses as the enum's integer, and fNoUI and fAdditionalTextDialog are optional
        /// VARIANTs. The returned meeting is marshaled as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf502)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MeetingItem Respond([In] OlMeetingResponse Response, [In, Optional, MarshalAs(UnmanagedType.Struct)] object fNoUI, [In, Optional, MarshalAs(UnmanagedType.Struct)] object fAdditionalTextDialog);
        [DispId(0xf075)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Send();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfa0b)]
        public virtual extern void ShowCategoriesDialog();
        /// <summary>
        /// Each property accessor is a separate extern runtime stub. Properties that declare only
        /// get, such as Attachments, CreationTime, EntryID and Recipients, cannot be assigned from
        /// C#. The decimal DispIds here are the same kind of dispatch identifier as the hex ones
        /// above.
        /// </summary>
        [DispId(63509)]
        public virtual extern Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(37120)]
        public virtual extern string Body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(33285)]
        public virtual extern OlBusyStatus BusyStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(12295)]
        public virtual extern DateTime CreationTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DateTime values cross the boundary as COM DATE values.
        /// </summary>
        [DispId(33294)]
        public virtual extern DateTime End { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(61470)]
        public virtual extern string EntryID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(23)]
        public virtual extern OlImportance Importance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(33288)]
        public virtual extern string Location { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(33303)]
        public virtual extern OlMeetingStatus MeetingStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(63508)]
        public virtual extern Recipients Recipients { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(34049)]
        public virtual extern int ReminderMinutesBeforeStart { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(34051)]
        public virtual extern bool ReminderSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Start and End are set through separate calls, so each assignment reaches the COM object
        /// on its own, in the order the caller writes them.
        /// </summary>
        [DispId(33293)]
        public virtual extern DateTime Start { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(55)]
        public virtual extern string Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
