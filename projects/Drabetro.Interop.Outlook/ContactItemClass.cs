/*
 * Wraps a COM contact item in a managed class whose members have no bodies of their own. The
 * ComImport and Guid attributes let `new ContactItemClass()` create the COM object from that class
 * ID. Each extern method or accessor is routed by the runtime to that object through the DISPID on
 * it. Strings cross as BSTR, optional arguments as VARIANT, and results return as COM interfaces
 * or IDispatch. The ComSourceInterfaces list ties the two item event interfaces to the COM
 * object's connection points, so handlers added through the implemented event interfaces receive
 * its events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    /// <summary>
    /// This class is laid out like AppointmentItemClass; shared members use the same DISPIDs, so
    /// changes to one set of mappings should be checked against the other.
    /// </summary>
    [ComImport, Guid("00061031-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Drabetro.Interop.Outlook.ItemEvents_10\0Drabetro.Interop.Outlook.ItemEvents\0\0")]
    public class ContactItemClass : _ContactItem, ContactItem, ItemEvents_10_Event, ItemEvents_Event
    {
        /// <summary>
        /// SaveMode is required, unlike the optional VARIANT arguments elsewhere, and crosses as
        /// the enum's underlying integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf023)]
        public virtual extern void Close([In] OlInspectorClose SaveMode);
        /// <summary>
        /// Copy returns the new item as IDispatch; the copy is a separate object from this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0xf032)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object Copy();
        [DispId(0xf04a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        /// <summary>
        /// Modal is typed object so it can be marshalled as a VARIANT: a bool becomes VT_BOOL, and
        /// leaving it out sends a missing-argument VARIANT instead of false.
        /// </summary>
        [DispId(0xf0a6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Display([In, MarshalAs(UnmanagedType.Struct), Optional] object Modal);
        /// <summary>
        /// Move yields the item in the destination folder, and that returned reference is the one
        /// to use afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf034)]
        public virtual extern object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        /// <summary>
        /// PrintOut takes no arguments, so nothing about printing can be chosen through this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf033)]
        public virtual extern void PrintOut();
        [DispId(0xf048)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        /// <summary>
        /// Path crosses as a BSTR. Type is an optional VARIANT, so any boxed value, such as an
        /// enum, is converted on the way out, and leaving it out lets the client choose.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf051)]
        public virtual extern void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [Optional, MarshalAs(UnmanagedType.Struct), In] object Type);
        /// <summary>
        /// ForwardAsVcard returns a new MailItem and does not send it; the caller sends or displays
        /// it.
        /// </summary>
        [DispId(0xf8a1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern MailItem ForwardAsVcard();
        /// <summary>
        /// The dialog runs on the COM side and the method returns nothing, so this call gives the
        /// caller no result to check.
        /// </summary>
        [DispId(0xfa0b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowCategoriesDialog();
        /// <summary>
        /// AddPicture reads the image from the given path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfabd)]
        public virtual extern void AddPicture([In, MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Unlike AddPicture, RemovePicture passes no path or other argument.
        /// </summary>
        [DispId(0xfabe)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemovePicture();
        /// <summary>
        /// Attachments has only a getter, so the collection cannot be replaced; changes go through
        /// the returned collection object.
        /// </summary>
        [DispId(63509)]
        public virtual extern Attachments Attachments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Each get makes a new COM call and builds a new managed string from the returned BSTR, so
        /// repeated reads do not share one instance. Each set sends the whole string back.
        /// </summary>
        [DispId(37120)]
        public virtual extern string Body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The address and phone properties from here on are plain string get/set pairs. Nothing on
        /// the managed side checks their format before the value is sent.
        /// </summary>
        [DispId(32795)]
        public virtual extern string BusinessAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14884)]
        public virtual extern string BusinessFaxNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14856)]
        public virtual extern string BusinessTelephoneNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14870)]
        public virtual extern string CompanyName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// CreationTime has no setter and comes back as a DateTime converted from the COM DATE
        /// value.
        /// </summary>
        [DispId(12295)]
        public virtual extern DateTime CreationTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Email1Address, Email2Address and Email3Address are three separate properties with
        /// separate DISPIDs. Each read or write is its own COM round trip, so reading all three
        /// costs three calls.
        /// </summary>
        [DispId(32899)]
        public virtual extern string Email1Address { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(32915)]
        public virtual extern string Email2Address { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(32931)]
        public virtual extern string Email3Address { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// EntryID has only a getter, so managed code can read this identifier but cannot assign
        /// it.
        /// </summary>
        [DispId(61470)]
        public virtual extern string EntryID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(32794)]
        public virtual extern string HomeAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14857)]
        public virtual extern string HomeTelephoneNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// IMAddress is a string like the email fields but has its own DISPID, so setting it leaves
        /// the three email properties untouched on the managed side.
        /// </summary>
        [DispId(32866)]
        public virtual extern string IMAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14871)]
        public virtual extern string JobTitle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14876)]
        public virtual extern string MobileTelephoneNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(55)]
        public virtual extern string Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// WebPage, like every property here, works only while the underlying COM object is alive.
        /// Reads after it is released fail in the runtime call rather than in managed code.
        /// </summary>
        [DispId(32811)]
        public virtual extern string WebPage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
