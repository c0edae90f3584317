// Outlook type library enums that neither Drabetro.Interop.Outlook nor Interop.MSOUTL declares. Values are the type
// library's; an enum keeps only the constants that code uses.
namespace Drabetro.Interop.Outlook
{
	public enum OlItemType
	{
		olMailItem = 0,
		olAppointmentItem = 1,
		olContactItem = 2,
		olTaskItem = 3
	}

	public enum OlTaskStatus
	{
		olTaskNotStarted = 0,
		olTaskInProgress = 1,
		olTaskComplete = 2,
		olTaskWaiting = 3,
		olTaskDeferred = 4
	}

	public enum OlImportance
	{
		olImportanceLow = 0,
		olImportanceNormal = 1,
		olImportanceHigh = 2
	}

	public enum OlBusyStatus
	{
		olFree = 0,
		olTentative = 1,
		olBusy = 2,
		olOutOfOffice = 3
	}

	public enum OlMeetingStatus
	{
		olNonMeeting = 0,
		olMeeting = 1
	}

	public enum OlRecurrenceType
	{
		olRecursDaily = 0,
		olRecursWeekly = 1,
		olRecursMonthly = 2,
		olRecursMonthNth = 3,
		olRecursYearly = 5,
		olRecursYearNth = 6
	}

	/// <summary>
	/// These enums declare no constants here, unlike the type library, where each has named values.
	/// </summary>
	public enum OlObjectClass { }
	public enum OlInspectorClose { }
	public enum OlPane { }
	public enum OlSyncState { }
	public enum OlUserPropertyType { }
	public enum OlAttachmentType { }
	public enum OlMeetingResponse { }
	public enum OlTaskResponse { }
	public enum OlViewType { }
	public enum OlViewSaveOption { }
	public enum OlShowItemCount { }
	public enum OlActionCopyLike { }
	public enum OlActionReplyStyle { }
	public enum OlActionResponseStyle { }
	public enum OlActionShowOn { }
}
