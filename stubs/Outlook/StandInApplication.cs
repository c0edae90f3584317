// Stand-in for Outlook itself, the host program that cannot run here: plain managed classes behind
// the interop interfaces, with the members the program calls. `new Application()` makes a
// StandInApplication (the interface's coclass). The stand-in keeps one store of items for the
// process, as the one running Outlook does: CreateItem makes an item that keeps what is set on it,
// Save() puts it in the store and gives it an EntryID, and the active explorer shows the store with
// every item in it selected. Register() makes the stand-in known under HKCR\Outlook.Application\CurVer
// (Mono's registry), where the program looks for Outlook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Drabetro.Interop.Outlook
{
	public class StandInApplication : Application
	{
		/// <summary>The ProgID of the type library's version (Outlook 2007).</summary>
		public const string ProgID = "Outlook.Application.12";

		internal static readonly List<object> Store = new List<object>();

		/// <summary>
		/// Writes the current version's ProgID under HKCR\Outlook.Application\CurVer, as installing
		/// Outlook does.
		/// </summary>
		public static void Register()
		{
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CurVer"))
			{
				key.SetValue("", ProgID);
			}
		}

		/// <summary>
		/// Never null here, unlike Outlook, which gives null when no explorer window is open. Each
		/// call takes a fresh snapshot of the store, so items saved afterwards are not in a
		/// selection already returned.
		/// </summary>
		public Explorer ActiveExplorer()
		{
			lock (Store)
			{
				return new StandInExplorer(new StandInSelection(Store.ToArray()));
			}
		}

		public object CreateItem(OlItemType ItemType)
		{
			switch (ItemType)
			{
				case OlItemType.olMailItem:
					return new StandInMailItem();
				case OlItemType.olAppointmentItem:
					return new StandInAppointmentItem();
				case OlItemType.olContactItem:
					return new StandInContactItem();
				case OlItemType.olTaskItem:
					return new StandInTaskItem();
			}
			// Any other item type throws here, while Outlook also creates notes, posts, journal
			// entries and distribution lists.
			throw new ArgumentOutOfRangeException("ItemType");
		}

		internal static NotSupportedException Unsupported()
		{
			return new NotSupportedException("The Outlook stand-in does not offer this member.");
		}
	}

	internal class StandInExplorer : Explorer
	{
		internal StandInExplorer(Selection selection)
		{
			Selection = selection;
		}

		public Selection Selection { get; }
	}

	internal class StandInSelection : Selection
	{
		private readonly object[] items;

		internal StandInSelection(object[] items)
		{
			this.items = items;
		}

		public int Count => items.Length;

		// Outlook collections are 1-based.
		public object this[object Index] => items[Convert.ToInt32(Index) - 1];

		public IEnumerator GetEnumerator() => items.GetEnumerator();

		/// <summary>
		/// These throw here, where Outlook returns the owning application, session and parent.
		/// </summary>
		public Application Application => throw StandInApplication.Unsupported();
		public OlObjectClass Class => throw StandInApplication.Unsupported();
		public NameSpace Session => throw StandInApplication.Unsupported();
		public object Parent => throw StandInApplication.Unsupported();
	}

	/// <summary>
	/// What every stand-in item has. Outlook shows a date that is not set as 1 January 4501.
	/// </summary>
	internal abstract class StandInItem
	{
		internal static readonly DateTime NoDate = new DateTime(4501, 1, 1);

		public Attachments Attachments { get; }
		public string Body { get; set; }
		public DateTime CreationTime { get; } = DateTime.Now;
		public string EntryID { get; private set; }
		public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;
		public bool ReminderSet { get; set; }
		public DateTime ReminderTime { get; set; } = NoDate;
		public string Subject { get; set; }

		protected StandInItem()
		{
			Attachments = new StandInAttachments();
		}

		/// <summary>
		/// Only the first Save stores the item and sets its EntryID, a GUID in uppercase hex. Later
		/// calls write nothing, since the store keeps the object itself.
		/// </summary>
		public void Save()
		{
			lock (StandInApplication.Store)
			{
				if (EntryID == null)
				{
					EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
					StandInApplication.Store.Add(this);
				}
			}
		}
	}

	internal class StandInMailItem : StandInItem, MailItem
	{
		public string CC { get; set; }
		public string SenderEmailAddress { get; }
		public string SenderName { get; }
		public DateTime SentOn { get; } = NoDate;
		public string To { get; set; }
	}

	internal class StandInAppointmentItem : StandInItem, AppointmentItem
	{
		public OlBusyStatus BusyStatus { get; set; } = OlBusyStatus.olBusy;
		public DateTime End { get; set; } = NoDate;
		public string Location { get; set; }
		public OlMeetingStatus MeetingStatus { get; set; }
		public Recipients Recipients { get; } = new StandInRecipients();
		public int ReminderMinutesBeforeStart { get; set; }
		public DateTime Start { get; set; } = NoDate;
	}

	internal class StandInContactItem : StandInItem, ContactItem
	{
		public string BusinessAddress { get; set; }
		public string BusinessFaxNumber { get; set; }
		public string BusinessTelephoneNumber { get; set; }
		public string CompanyName { get; set; }
		public string Email1Address { get; set; }
		public string Email2Address { get; set; }
		public string Email3Address { get; set; }
		public string HomeAddress { get; set; }
		public string HomeTelephoneNumber { get; set; }
		public string IMAddress { get; set; }
		public string JobTitle { get; set; }
		public string MobileTelephoneNumber { get; set; }
		public string WebPage { get; set; }
	}

	internal class StandInTaskItem : StandInItem, TaskItem
	{
		public DateTime DueDate { get; set; } = NoDate;
		public int PercentComplete { get; set; }
		public DateTime StartDate { get; set; } = NoDate;
		public OlTaskStatus Status { get; set; } = OlTaskStatus.olTaskNotStarted;

		/// <summary>
		/// These task actions throw NotSupportedException here, where Outlook carries them out; for
		/// instance, MarkComplete marks the task done.
		/// </summary>
		public void Close(OlInspectorClose SaveMode) => throw StandInApplication.Unsupported();
		public object Copy() => throw StandInApplication.Unsupported();
		public void Delete() => throw StandInApplication.Unsupported();
		public void Display(object Modal) => throw StandInApplication.Unsupported();
		public object Move(MAPIFolder DestFldr) => throw StandInApplication.Unsupported();
		public void PrintOut() => throw StandInApplication.Unsupported();
		public void SaveAs(string Path, object Type) => throw StandInApplication.Unsupported();
		public TaskItem Assign() => throw StandInApplication.Unsupported();
		public void CancelResponseState() => throw StandInApplication.Unsupported();
		public void ClearRecurrencePattern() => throw StandInApplication.Unsupported();
		public RecurrencePattern GetRecurrencePattern() => throw StandInApplication.Unsupported();
		public void MarkComplete() => throw StandInApplication.Unsupported();
		public TaskItem Respond(OlTaskResponse Response, object fNoUI, object fAdditionalTextDialog) => throw StandInApplication.Unsupported();
		public void Send() => throw StandInApplication.Unsupported();
		public bool SkipRecurrence() => throw StandInApplication.Unsupported();
		public object StatusReport() => throw StandInApplication.Unsupported();
		public void ShowCategoriesDialog() => throw StandInApplication.Unsupported();
	}

	internal class StandInAttachments : Attachments
	{
		private readonly List<Attachment> attachments = new List<Attachment>();

		public int Count => attachments.Count;

		public Attachment this[object Index] => attachments[Convert.ToInt32(Index) - 1];

		/// <summary>Attaches a copy of the file at Source, as Outlook attaches by value.</summary>
		public Attachment Add(object Source, object Type, object Position, object DisplayName)
		{
			string path = (string)Source;
			Attachment attachment = new StandInAttachment(Path.GetFileName(path),
				(DisplayName as string) ?? Path.GetFileName(path), File.ReadAllBytes(path));
			attachments.Add(attachment);
			return attachment;
		}

		public IEnumerator GetEnumerator() => attachments.GetEnumerator();

		public void Remove(int Index) => throw StandInApplication.Unsupported();
		public Application Application => throw StandInApplication.Unsupported();
		public OlObjectClass Class => throw StandInApplication.Unsupported();
		public NameSpace Session => throw StandInApplication.Unsupported();
		public object Parent => throw StandInApplication.Unsupported();
	}

	internal class StandInAttachment : Attachment
	{
		private readonly byte[] contents;

		internal StandInAttachment(string fileName, string displayName, byte[] contents)
		{
			FileName = fileName;
			DisplayName = displayName;
			this.contents = contents;
		}

		public string DisplayName { get; set; }
		public string FileName { get; }

		public void SaveAsFile(string Path)
		{
			File.WriteAllBytes(Path, contents);
		}

		public void Delete() => throw StandInApplication.Unsupported();
		public int Index => throw StandInApplication.Unsupported();
		public object MAPIOBJECT => throw StandInApplication.Unsupported();
		public string PathName => throw StandInApplication.Unsupported();
		public int Position { get => throw StandInApplication.Unsupported(); set => throw StandInApplication.Unsupported(); }
		public OlAttachmentType Type => throw StandInApplication.Unsupported();
		public Application Application => throw StandInApplication.Unsupported();
		public OlObjectClass Class => throw StandInApplication.Unsupported();
		public NameSpace Session => throw StandInApplication.Unsupported();
		public object Parent => throw StandInApplication.Unsupported();
	}

	/// <summary>The recipients of an item made here: nobody has been invited.</summary>
	internal class StandInRecipients : Recipients
	{
		public int Count => 0;

		public IEnumerator GetEnumerator() => new Recipient[0].GetEnumerator();
	}
}
