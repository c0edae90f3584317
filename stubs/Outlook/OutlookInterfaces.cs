// Outlook type library interfaces that neither Drabetro.Interop.Outlook nor Interop.MSOUTL declares, with the
// members that their users call (the program's Utils/Outlook.cs, and the two interop
// projects). Application names its stand-in as its coclass, so `new Application()` makes one.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
	[ComImport, Guid("00063001-0000-0000-C000-000000000046"), CoClass(typeof(StandInApplication))]
	public interface Application
	{
		[DispId(273)]
		Explorer ActiveExplorer();
		[DispId(266)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateItem([In] OlItemType ItemType);
	}

	public interface NameSpace { }
	public interface _Explorer
	{
		Selection Selection { get; }
	}
	public interface Explorer : _Explorer { }
	public interface _Inspector { }
	public interface Inspector : _Inspector { }
	public interface _SyncObject { }
	public interface SyncObject : _SyncObject { }
	public interface Items : IEnumerable { }
	public interface Folders : IEnumerable { }
	public interface Views : _Views { }
	public interface View { }
	public interface Results : IEnumerable { }
	public interface Reminder { }
	public interface PropertyPages : IEnumerable { }
	public interface OutlookBarGroup { }
	public interface OutlookBarShortcut { }

	public interface Recipient
	{
		[DispId(12291)]
		string Address { get; }
	}
	public interface Recipients : IEnumerable
	{
		[DispId(80)]
		int Count { get; }
	}

	public interface RecurrencePattern
	{
		/// <summary>
		/// These members carry no DispId, unlike the type library, where each member has a dispatch
		/// ID of its own.
		/// </summary>
		int Interval { get; set; }
		bool NoEndDate { get; set; }
		int Occurrences { get; set; }
		DateTime PatternEndDate { get; set; }
		DateTime PatternStartDate { get; set; }
		OlRecurrenceType RecurrenceType { get; set; }
	}

	public interface _MailItem
	{
		[DispId(61512)]
		void Save();
		[DispId(63509)]
		Attachments Attachments { get; }
		[DispId(37120)]
		string Body { get; set; }
		[DispId(3587)]
		string CC { get; set; }
		[DispId(61470)]
		string EntryID { get; }
		[DispId(34051)]
		bool ReminderSet { get; set; }
		[DispId(34050)]
		DateTime ReminderTime { get; set; }
		[DispId(3103)]
		string SenderEmailAddress { get; }
		[DispId(3098)]
		string SenderName { get; }
		[DispId(57)]
		DateTime SentOn { get; }
		[DispId(55)]
		string Subject { get; set; }
		[DispId(3588)]
		string To { get; set; }
	}
	public interface MailItem : _MailItem { }

	public interface _AppointmentItem
	{
		[DispId(61512)]
		void Save();
		[DispId(63509)]
		Attachments Attachments { get; }
		[DispId(37120)]
		string Body { get; set; }
		[DispId(33285)]
		OlBusyStatus BusyStatus { get; set; }
		[DispId(12295)]
		DateTime CreationTime { get; }
		[DispId(33294)]
		DateTime End { get; set; }
		[DispId(61470)]
		string EntryID { get; }
		[DispId(23)]
		OlImportance Importance { get; set; }
		[DispId(33288)]
		string Location { get; set; }
		[DispId(33303)]
		OlMeetingStatus MeetingStatus { get; set; }
		[DispId(63508)]
		Recipients Recipients { get; }
		[DispId(34049)]
		int ReminderMinutesBeforeStart { get; set; }
		[DispId(34051)]
		bool ReminderSet { get; set; }
		[DispId(33293)]
		DateTime Start { get; set; }
		[DispId(55)]
		string Subject { get; set; }
	}
	public interface AppointmentItem : _AppointmentItem { }

	public interface _MeetingItem
	{
		[DispId(61512)]
		void Save();
		/// <summary>
		/// Declared without a DispId here, unlike the type library's GetAssociatedAppointment.
		/// </summary>
		AppointmentItem GetAssociatedAppointment([In] bool AddToCalendar);
		[DispId(63509)]
		Attachments Attachments { get; }
		[DispId(37120)]
		string Body { get; set; }
		[DispId(12295)]
		DateTime CreationTime { get; }
		[DispId(61470)]
		string EntryID { get; }
		[DispId(21)]
		DateTime ExpiryTime { get; set; }
		[DispId(23)]
		OlImportance Importance { get; set; }
		[DispId(63508)]
		Recipients Recipients { get; }
		[DispId(34051)]
		bool ReminderSet { get; set; }
		[DispId(34050)]
		DateTime ReminderTime { get; set; }
		[DispId(55)]
		string Subject { get; set; }
	}
	public interface MeetingItem : _MeetingItem { }

	public interface _ContactItem
	{
		[DispId(61512)]
		void Save();
		[DispId(63509)]
		Attachments Attachments { get; }
		[DispId(37120)]
		string Body { get; set; }
		[DispId(32795)]
		string BusinessAddress { get; set; }
		[DispId(14884)]
		string BusinessFaxNumber { get; set; }
		[DispId(14856)]
		string BusinessTelephoneNumber { get; set; }
		[DispId(14870)]
		string CompanyName { get; set; }
		[DispId(12295)]
		DateTime CreationTime { get; }
		[DispId(32899)]
		string Email1Address { get; set; }
		[DispId(32915)]
		string Email2Address { get; set; }
		[DispId(32931)]
		string Email3Address { get; set; }
		[DispId(61470)]
		string EntryID { get; }
		[DispId(32794)]
		string HomeAddress { get; set; }
		[DispId(14857)]
		string HomeTelephoneNumber { get; set; }
		[DispId(32866)]
		string IMAddress { get; set; }
		[DispId(14871)]
		string JobTitle { get; set; }
		[DispId(14876)]
		string MobileTelephoneNumber { get; set; }
		[DispId(55)]
		string Subject { get; set; }
		[DispId(32811)]
		string WebPage { get; set; }
	}
	public interface ContactItem : _ContactItem { }

	public interface TaskItem : _TaskItem { }
	public interface TaskRequestItem : _TaskRequestItem { }
	public interface TaskRequestAcceptItem : _TaskRequestAcceptItem { }
	public interface TaskRequestDeclineItem : _TaskRequestDeclineItem { }
	public interface TaskRequestUpdateItem : _TaskRequestUpdateItem { }
	public interface _DistListItem { }
	public interface DistListItem : _DistListItem { }
	public interface _DocumentItem { }
	public interface DocumentItem : _DocumentItem { }
	public interface _JournalItem { }
	public interface JournalItem : _JournalItem { }
	public interface _RemoteItem { }
	public interface RemoteItem : _RemoteItem { }
	public interface _ReportItem { }
	public interface ReportItem : _ReportItem { }
}
