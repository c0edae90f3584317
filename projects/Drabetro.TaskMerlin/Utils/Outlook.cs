/*
 * Moves data between Outlook items and this program's items and rich-text content. The drop and
 * paste paths read the active Outlook explorer selection or the clipboard's file descriptor, then
 * write subject and attachment hyperlinks into a RichTextBoxEx, saving attachments to disk so the
 * links can point at files. The export methods build and save new Outlook task or appointment
 * items from an ItemCpt's row, turning its status and priority strings into Outlook enum values.
 * The import method walks the explorer selection and picks an item-type attribute by name, with
 * fallbacks. It then fills each new item through a fixed sequence: CreateRtf, header text,
 * AppendMessageLink, attachment links, and finally AddBodyToContent, which writes the row's
 * Content and ContentText.
 */
using System;
using System.Windows.Forms;

using Drabetro.Interop.Outlook;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Cpts.Item;
using System.IO;
using Drabetro.Riverview;
using System.Collections.Specialized;
using Application = Drabetro.Interop.Outlook.Application;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Holds only static helpers and no fields. Each call that reaches Outlook creates its own
	/// Application object, and each import helper builds its own detached RichTextBoxEx.
	/// </summary>
	class Outlook
	{
		#region Get descriptor from IDataObject

		/// <summary>
		/// Returns the file name carried in the drag data's FileGroupDescriptor stream. It reads up
		/// to 512 bytes, then collects bytes from offset 76 up to the first zero byte, turning each
		/// byte into one char. InsertOutlookSelection uses the result both to spot a whole-message
		/// drag and to match a single attachment by FileName.
		/// </summary>
		private static string GetFileGroupDescriptor(System.Windows.Forms.IDataObject dataObject)
		{
			System.IO.Stream stream = (System.IO.Stream)dataObject.GetData("FileGroupDescriptor");
			byte[] fileGroupDescriptor = new byte[512];
			stream.Read(fileGroupDescriptor, 0, 512);
			string fileName = string.Empty;
			for (int i = 76; fileGroupDescriptor[i] != 0; i++)
			{
				fileName += Convert.ToChar(fileGroupDescriptor[i]);
			}
			stream.Close();
			return fileName;
		}

		#endregion

		#region Outlook item to DBRow.ContentRtf

		/// <summary>
		/// Handles an Outlook drop onto rtfDocument by walking the active explorer's selection. For
		/// mail items, a descriptor ending in .MSG means the whole message was dragged, so a
		/// subject link and a link for every attachment are appended at the end. Otherwise only the
		/// attachment whose FileName equals the descriptor is inserted at the caret. Task,
		/// appointment and contact items always get a subject link plus links for all their
		/// attachments.
		/// </summary>
		internal static void InsertOutlookSelection(DBCptLayers layers, RichTextBoxEx rtfDocument,
			IDataObject dataObject)
		{
			Application outlookApp = new Application();
			Selection selection = outlookApp.ActiveExplorer().Selection;
			// The Outlook selection is indexed from 1, so i runs from 1 through Count inclusive.
			for (int i = 1; i < (selection.Count + 1); i++)
			{
				if (selection[i] is MailItem)
				{
					MailItem item = (MailItem)selection[i];
					string descriptor = GetFileGroupDescriptor(dataObject);
					// Example: the descriptor "Notes.msg" uppercases to "NOTES.MSG" and sets
					// dragToFile. The descriptor "budget.xlsx" does not, so the loop below only
					// looks for an attachment named exactly "budget.xlsx".
					bool dragToFile = descriptor.ToUpper().EndsWith(".MSG");
					if (dragToFile)
					{
						AppendMessageLink(layers, rtfDocument, item.EntryID, item.Subject);
					}

					if (item.Attachments.Count > 0)
					{
						// firstAttachment makes AppendAttachmentLink write the "Attachments:"
						// label once and use the first-entry separator. It must be cleared after
						// the first call.
						bool firstAttachment = true;
						foreach (Attachment att in item.Attachments)
						{
							// This is an exact, case-sensitive match against the name read from
							// the descriptor.
							bool fileMatch = att.FileName == descriptor;
							if (dragToFile)
							{
								AppendAttachmentLink(layers, rtfDocument, item.EntryID, att, firstAttachment);
								firstAttachment = false;
							}
							else if (fileMatch)
							{
								// When the drag named one attachment, no subject line is written.
								// Each attachment whose name matches is inserted at the current
								// selection rather than appended.
								InsertAttachmentLink(layers, rtfDocument, item.EntryID, att);
							}
						}
					}
				}
				else if (selection[i] is TaskItem)
				{
					TaskItem item = (TaskItem)selection[i];
					AppendMessageLink(layers, rtfDocument, item.EntryID, item.Subject);
					if (item.Attachments.Count > 0)
					{
						bool firstAttachment = true;
						foreach (Attachment att in item.Attachments)
						{
							AppendAttachmentLink(layers, rtfDocument, item.EntryID, att, firstAttachment);
							firstAttachment = false;
						}
					}
				}
				else if (selection[i] is AppointmentItem)
				{
					AppointmentItem item = (AppointmentItem)selection[i];
					AppendMessageLink(layers, rtfDocument, item.EntryID, item.Subject);
					if (item.Attachments.Count > 0)
					{
						bool firstAttachment = true;
						foreach (Attachment att in item.Attachments)
						{
							AppendAttachmentLink(layers, rtfDocument, item.EntryID, att, firstAttachment);
							firstAttachment = false;
						}
					}
				}
				else if (selection[i] is ContactItem)
				{
					ContactItem item = (ContactItem)selection[i];
					AppendMessageLink(layers, rtfDocument, item.EntryID, item.Subject);
					if (item.Attachments.Count > 0)
					{
						bool firstAttachment = true;
						foreach (Attachment att in item.Attachments)
						{
							AppendAttachmentLink(layers, rtfDocument, item.EntryID, att, firstAttachment);
							firstAttachment = false;
						}
					}
				}
			}
		}

		private static void AppendMessageLink(DBCptLayers layers, RichTextBoxEx rtfDocument,
			string entryID, string subject)
		{
			if (subject == null || subject == string.Empty)
			{
				subject = "<none>";
			}
			// Collapsing the selection to the end makes the SelectedText assignments below append
			// rather than replace existing text.
			rtfDocument.Select(rtfDocument.TextLength, 0);
			if (layers.DBSettings.Outlook.AddItemHyperlink)
			{
				try
				{
					rtfDocument.SelectedText = "Subject: ";
					rtfDocument.InsertLink(true, "Url", subject, "Outlook:" + entryID,
						rtfDocument.TextLength);
					// Collapsing to the end again puts the newline after the link, wherever
					// InsertLink left the selection.
					rtfDocument.Select(rtfDocument.TextLength, 0);
					rtfDocument.SelectedText = "\n";
				}
				catch
				{
					rtfDocument.SelectedText = "Subject: " + subject + "\n";
				}
			}
			else
			{
				rtfDocument.SelectedText = "Subject: " + subject + "\n";
			}
		}

		/// <summary>
		/// Appends one attachment entry at the end of the document, so callers pass true for the
		/// first attachment of an item and false for the rest. The first entry of a group also
		/// writes the "Attachments:" label. In hyperlink mode each entry is a space followed by a
		/// link to a saved copy of the file. In plain mode, two attachments a.txt and b.pdf give
		/// "Attachments: a.txt, b.pdf". No newline ends the group; AddBodyToContent later starts
		/// the body with one.
		/// </summary>
		private static void AppendAttachmentLink(DBCptLayers layers, RichTextBoxEx rtfDocument,
			string entryID, Attachment attachment, bool firstAttachmentOfGroup)
		{
			if (firstAttachmentOfGroup)
			{
				rtfDocument.Select(rtfDocument.TextLength, 0);
				rtfDocument.SelectedText = "Attachments:";
			}

			if (layers.DBSettings.Outlook.AddAttachmentHyperlinks)
			{
				rtfDocument.Select(rtfDocument.TextLength, 0);
				rtfDocument.SelectedText = " ";
				try
				{
					// An empty configured folder falls back to a fixed subfolder of the user's
					// local application-data folder, which is created if it does not exist.
					string attachmentsFolder = layers.DBSettings.Outlook.AttachmentsFolder;
					if (attachmentsFolder == string.Empty)
					{
						attachmentsFolder = System.Environment.GetFolderPath(
							Environment.SpecialFolder.LocalApplicationData) +
							"\\Drabetro\\TaskMerlin\\Attachments";
					}
					if (!Directory.Exists(attachmentsFolder))
					{
						Directory.CreateDirectory(attachmentsFolder);
					}

					// The saved name joins the item's EntryID and the attachment FileName with an
					// underscore, so files with the same name from different items stay apart.
					// Path.GetFileName keeps only the text after the last path separator. An
					// existing file is reused rather than overwritten, so repeated drops of the
					// same item link to the copy saved first.
					string filePath = attachmentsFolder + "\\" +
						Path.GetFileName(entryID + "_" + attachment.FileName);
					if (!System.IO.File.Exists(filePath))
					{
						attachment.SaveAsFile(filePath);
					}
					rtfDocument.InsertLink(true, "Url", attachment.DisplayName, filePath,
						rtfDocument.TextLength);
				}
				catch
				{
					// If creating the folder, saving or linking throws, the display name is
					// appended as plain text so the entry still appears.
					rtfDocument.Select(rtfDocument.TextLength, 0);
					rtfDocument.SelectedText = attachment.DisplayName;
				}
			}
			else
			{
				rtfDocument.Select(rtfDocument.TextLength, 0);
				if (firstAttachmentOfGroup)
				{
					rtfDocument.SelectedText = " ";
				}
				else
				{
					rtfDocument.SelectedText = ", ";
				}
				rtfDocument.Select(rtfDocument.TextLength, 0);
				rtfDocument.SelectedText = attachment.DisplayName;
			}
		}

		/// <summary>
		/// Works like the hyperlink branch of AppendAttachmentLink, but at the current selection
		/// instead of the document end, and writes no label or separator. Assigning an empty
		/// SelectedText first removes any text that is selected.
		/// </summary>
		private static void InsertAttachmentLink(DBCptLayers layers, RichTextBoxEx rtfDocument,
			string entryID, Attachment attachment)
		{
			if (layers.DBSettings.Outlook.AddAttachmentHyperlinks)
			{
				rtfDocument.SelectedText = "";
				try
				{
					string attachmentsFolder = layers.DBSettings.Outlook.AttachmentsFolder;
					if (attachmentsFolder == string.Empty)
					{
						attachmentsFolder = System.Environment.GetFolderPath(
							Environment.SpecialFolder.LocalApplicationData) +
							"\\Drabetro\\TaskMerlin\\Attachments";
					}
					if (!Directory.Exists(attachmentsFolder))
					{
						Directory.CreateDirectory(attachmentsFolder);
					}

					string filePath = attachmentsFolder + "\\" +
						Path.GetFileName(entryID + "_" + attachment.FileName);
					if (!System.IO.File.Exists(filePath))
					{
						attachment.SaveAsFile(filePath);
					}
					// Using SelectionStart instead of TextLength keeps the link at the drop point.
					rtfDocument.InsertLink(true, "Url", attachment.DisplayName, filePath,
						rtfDocument.SelectionStart);
				}
				catch
				{
					rtfDocument.SelectedText = attachment.DisplayName;
				}
			}
			else
			{
				rtfDocument.SelectedText = attachment.DisplayName;
			}
		}

		#endregion

		#region Clipboard to DBRow.ContentRtf

		/// <summary>
		/// Pastes into txt. When the clipboard holds a FileGroupDescriptor, the names and contents
		/// are read from dataObject through OutlookDataObject, and each file is written to a Temp
		/// subfolder of the attachments folder. The clipboard is then set to a file-drop list of
		/// that one path, txt.Paste runs, and the temp file is deleted. Afterwards the original
		/// clipboard object is put back. Any other clipboard content goes straight to txt.Paste.
		/// </summary>
		internal static void PasteClipboardContent(DBCptLayers cptLayers, RichTextBoxEx txt, System.Windows.Forms.IDataObject dataObject)
		{
			IDataObject ido = Clipboard.GetDataObject();
			if (ido == null)
			{
				return;
			}
			else
			{
				if (ido.GetDataPresent("FileGroupDescriptor", false))
				{
					OutlookDataObject o =
						new OutlookDataObject(dataObject);

					// fileNames and fileStreams are parallel arrays: index i in each describes the
					// same file.
					string[] fileNames = (string[])o.GetData("FileGroupDescriptorW");
					MemoryStream[] fileStreams = (MemoryStream[])o.GetData("FileContents");

					// Create a path to write this file and write the file.
					string attachmentsFolder = cptLayers.DBSettings.Outlook.AttachmentsFolder;
					if (attachmentsFolder == string.Empty)
					{
						attachmentsFolder = System.Environment.GetFolderPath(
							Environment.SpecialFolder.LocalApplicationData) +
							"\\Drabetro\\TaskMerlin\\Attachments";
					}
					string filePath = attachmentsFolder = attachmentsFolder + "\\Temp";
					if (!Directory.Exists(filePath))
					{
						Directory.CreateDirectory(filePath);
					}

					StringCollection strcoll = new StringCollection();
					// Files are pasted one at a time. strcoll is cleared on each pass so the drop
					// list holds only the current file.
					for (int i = 0; i < fileNames.Length; i++)
					{
						string pathInTemp = filePath + "\\" + Path.GetFileName(fileNames[i]);
						strcoll.Clear();
						strcoll.Add(pathInTemp);
						MemoryStream ms = fileStreams[i];
						FileStream fs = System.IO.File.Create(pathInTemp);
						ms.WriteTo(fs);
						fs.Close();

						// Use the FileDrop structure to get the attachment to the clipboard.
						Clipboard.SetFileDropList(strcoll);
						txt.Paste();
						try
						{
							// A failed delete is ignored, so the file stays in Temp. File.Create
							// overwrites it on a later paste of a file with the same name.
							System.IO.File.Delete(pathInTemp);
						}
						catch
						{
						}
					}
					// Restores the clipboard content captured at the start, which the
					// SetFileDropList calls replaced.
					Clipboard.SetDataObject(ido);
					return;
				}
				txt.Paste();
			}
		}

		#endregion

		#region TaskMerlin item to Outlook

		/// <summary>
		/// Creates and saves a new Outlook task from the item's row. Due and start dates keep only
		/// their date part. A status string outside the five listed leaves Status as Outlook
		/// created it. Priority maps Highest or High to high, Lowest or Low to low, and anything
		/// else, including null, to normal.
		/// </summary>
		internal static void ExportTaskToOutlook(ItemCpt item)
		{
			if (item == null)
			{
				return;
			}

			Application outlookApp = new Application();
			TaskItem newOItem = (TaskItem)outlookApp.CreateItem(OlItemType.olTaskItem);
			newOItem.Subject = item.DBRow.Summary;
			newOItem.Body = item.DBRow.ContentText;
			if (item.DBRow.DateDue != null)
			{
				newOItem.DueDate = item.DBRow.DateDue.Value.Date;
			}
			if (item.DBRow.DateStart != null)
			{
				newOItem.StartDate = item.DBRow.DateStart.Value.Date;
			}
			// Convert.ToInt32 rounds a double to the nearest integer, with ties going to even:
			// 37.5 becomes 38 and 12.5 becomes 12.
			newOItem.PercentComplete = Convert.ToInt32(item.DBRow.Progress);
			switch (item.DBRow.Status)
			{
				case "Completed":
					newOItem.Status = OlTaskStatus.olTaskComplete;
					break;
				case "Deferred":
					newOItem.Status = OlTaskStatus.olTaskDeferred;
					break;
				case "In Progress":
					newOItem.Status = OlTaskStatus.olTaskInProgress;
					break;
				case "Not Started":
					newOItem.Status = OlTaskStatus.olTaskNotStarted;
					break;
				case "Waiting":
					newOItem.Status = OlTaskStatus.olTaskWaiting;
					break;
			}
			switch (item.DBRow.Priority)
			{
				case "Highest":
				case "High":
					newOItem.Importance = OlImportance.olImportanceHigh;
					break;
				case "Lowest":
				case "Low":
					newOItem.Importance = OlImportance.olImportanceLow;
					break;
				default:
					newOItem.Importance = OlImportance.olImportanceNormal;
					break;
			}

			// The reminder comes from item.Cells rather than DBRow. Value.Value unwraps the
			// nullable instant, and ReminderSet is turned on only in this case.
			if (item.Cells.DateReminder.Value != null)
			{
				newOItem.ReminderTime = item.Cells.DateReminder.Value.Value;
				newOItem.ReminderSet = true;
			}
			newOItem.Save();
		}

		/// <summary>
		/// Creates and saves a new Outlook appointment. Unlike the task export, start and end keep
		/// their time of day, and the status strings map to busy states. Priority maps the same way
		/// as in ExportTaskToOutlook.
		/// </summary>
		internal static void ExportAppointmentToOutlook(ItemCpt item)
		{
			if (item == null)
			{
				return;
			}

			Application outlookApp = new Application();
			AppointmentItem newOItem = (AppointmentItem)outlookApp.CreateItem(
				OlItemType.olAppointmentItem);
			newOItem.Subject = item.DBRow.Summary;
			newOItem.Body = item.DBRow.ContentText;
			if (item.DBRow.DateStart != null)
			{
				newOItem.Start = item.DBRow.DateStart.Value;
			}
			if (item.DBRow.DateEnd != null)
			{
				newOItem.End = item.DBRow.DateEnd.Value;
			}
			switch (item.DBRow.Status)
			{
				case "Busy":
					newOItem.BusyStatus = OlBusyStatus.olBusy;
					break;
				case "Free":
					newOItem.BusyStatus = OlBusyStatus.olFree;
					break;
				case "Out of Office":
					newOItem.BusyStatus = OlBusyStatus.olOutOfOffice;
					break;
				case "Tentative":
					newOItem.BusyStatus = OlBusyStatus.olTentative;
					break;
			}
			switch (item.DBRow.Priority)
			{
				case "Highest":
				case "High":
					newOItem.Importance = OlImportance.olImportanceHigh;
					break;
				case "Lowest":
				case "Low":
					newOItem.Importance = OlImportance.olImportanceLow;
					break;
				default:
					newOItem.Importance = OlImportance.olImportanceNormal;
					break;
			}
			// The meeting flag depends only on the item type's Name matching one of the two names
			// ImportSelectedOutlookItems looks for when importing meetings.
			if (item.ItemTypeCpt.Name == "Meeting" || item.ItemTypeCpt.Name == "Outlook Meeting")
			{
				newOItem.MeetingStatus = (OlMeetingStatus.olMeeting);
			}
			else
			{
				newOItem.MeetingStatus = (OlMeetingStatus.olNonMeeting);
			}

			if (item.Cells.DateReminder.Value != null && item.Cells.DateStart.Value != null)
			{
				// Holds whole minutes from the reminder to the start, cut toward zero. Example:
				// start 10:00 and reminder 09:45 give 15. A reminder under one minute early, or at
				// or after the start, gives 0 or less, so no reminder is set.
				int secondsBefore = (int)(item.DBRow.DateStart.Value.Subtract(
					item.Cells.DateReminder.Value.Value).TotalMinutes);
				if (secondsBefore > 0)
				{
					newOItem.ReminderMinutesBeforeStart = secondsBefore;
					newOItem.ReminderSet = true;
				}
			}
			newOItem.Save();
		}

		#endregion

		#region Outlook item to TaskMerlin item

		internal static CptList ImportSelectedOutlookItems(DBCptLayers layers, ItemCpt startingCpt)
		{
			CptList outItems = new CptList();
			DBCptLayers l = layers;
			ItemCptLayer itemLayer = l.Item;
			Application outlookApp = new Application();
			Selection selection = outlookApp.ActiveExplorer().Selection;
			// startingCpt is reassigned inside the loop, so this flag keeps whether the caller
			// supplied one. Resetting it to the Inbox on each pass stops an earlier calendar entry
			// from redirecting later mail.
			bool noStartingCpt = (startingCpt == null);
			for (int i = 1; i < (selection.Count + 1); i++)
			{
				ItemCpt newCpt = null;
				bool setDefaultParent = false;
				if (noStartingCpt)
				{
					setDefaultParent = true;
					startingCpt = layers.Item.InvariantCpts.InboxCpt;
				}
				if (selection[i] is MailItem)
				{
					MailItem item = (MailItem)selection[i];
					AttributeCpt attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
						"Outlook E-Mail");
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"E-Mail");
						if (attCpt == null)
						{
							attCpt = l.Attributes.ItemType.DefaultCpt;
						}
					}

					string subject = item.Subject;
					if ((subject == null) || (subject == ""))
					{
						subject = "<none>";
					}
					newCpt = Drabetro.TaskMerlin.API.Item.Create(
						itemLayer, startingCpt, attCpt, subject);
					AddMailItemToItem(newCpt, item);
					// Modify runs after the helper has filled the content and attributes, and the
					// reminder is set only after that.
					API.Item.Modify(newCpt);

					if (item.ReminderSet)
					{
						SetReminder(newCpt, item.ReminderTime);
					}
				}
				else if (selection[i] is TaskItem)
				{
					TaskItem item = (TaskItem)selection[i];
					AttributeCpt attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
						"Outlook Task");
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"Task");
						if (attCpt == null)
						{
							attCpt = l.Attributes.ItemType.DefaultCpt;
						}
					}

					string subject = item.Subject;
					if ((subject == null) || (subject == ""))
					{
						subject = "<none>";
					}
					newCpt = API.Item.Create(
						itemLayer, startingCpt, attCpt, subject);
					AddTaskItemToItem(newCpt, item);
					API.Item.Modify(newCpt);

					if (item.ReminderSet)
					{
						SetReminder(newCpt, item.ReminderTime);
					}
				}
				else if (selection[i] is AppointmentItem)
				{
					if (setDefaultParent)
					{
						startingCpt = layers.Item.InvariantCpts.CalendarInboxCpt;
					}
					AppointmentItem item = (AppointmentItem)selection[i];
					AttributeCpt attCpt = null;
					// Only an appointment marked olNonMeeting looks for an appointment type; any
					// other meeting status looks for a meeting type. Both chains fall back to the
					// default type below.
					if (item.MeetingStatus == OlMeetingStatus.olNonMeeting)
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"Outlook Appointment");
						if (attCpt == null)
						{
							attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
								"Appointment");
						}
					}
					else
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"Outlook Meeting");
						if (attCpt == null)
						{
							attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
								"Meeting");
						}
					}
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.DefaultCpt;
					}

					string subject = item.Subject;
					if ((subject == null) || (subject == ""))
					{
						subject = "<none>";
					}
					newCpt = API.Item.Create(
						itemLayer, startingCpt, attCpt, subject);
					AddAppointmentItemToItem(newCpt, item);
					API.Item.Modify(newCpt);

					if (item.ReminderSet)
					{
						if (newCpt.DBRow.DateStart != null)
						{
							// The reminder instant is rebuilt from the imported start. Example:
							// start 14:00 with 30 minutes before start gives 13:30. Nothing is set
							// when the item got no start date.
							DateTime instant = newCpt.DBRow.DateStart.Value.AddMinutes(
								-item.ReminderMinutesBeforeStart);
							SetReminder(newCpt, instant);
						}
					}
				}
				else if (selection[i] is MeetingItem)
				{
					if (setDefaultParent)
					{
						startingCpt = layers.Item.InvariantCpts.CalendarInboxCpt;
					}
					MeetingItem item = (MeetingItem)selection[i];
					AttributeCpt attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
						"Outlook Meeting");
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"Meeting");
					}
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.DefaultCpt;
					}

					string subject = item.Subject;
					if ((subject == null) || (subject == ""))
					{
						subject = "<none>";
					}
					newCpt = API.Item.Create(
						itemLayer, startingCpt, attCpt, subject);
					// When the request has a linked appointment, that appointment supplies the
					// dates, location, recipients and status. Otherwise only the request's own
					// fields are used.
					AppointmentItem appItem = item.GetAssociatedAppointment(false);
					if (appItem != null)
					{
						AddAppointmentItemToItem(newCpt, appItem);
					}
					else
					{
						AddMeetingItemToItem(newCpt, item);
					}

					API.Item.Modify(newCpt);

					if (item.ReminderSet)
					{
						if (newCpt.DBRow.DateStart != null)
						{
							// Here the request's own ReminderTime is used, but only when the new
							// item received a start date.
							DateTime instant = item.ReminderTime;
							SetReminder(newCpt, instant);
						}
					}
				}
				else if (selection[i] is ContactItem)
				{
					ContactItem item = (ContactItem)selection[i];
					AttributeCpt attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
						"Outlook Contact");
					if (attCpt == null)
					{
						attCpt = l.Attributes.ItemType.FirstChildWithAttributeName(
							"Person");
						if (attCpt == null)
						{
							attCpt = l.Attributes.ItemType.DefaultCpt;
						}
					}

					string subject = item.Subject;
					if ((subject == null) || (subject == ""))
					{
						subject = "<none>";
					}
					newCpt = API.Item.Create(
						itemLayer, startingCpt, attCpt, subject);
					AddContactItemToItem(newCpt, item);
					API.Item.Modify(newCpt);
				}
				// newCpt stays null for selection entries of any type not handled above, so those
				// entries are left out of the result.
				if (newCpt != null)
				{
					outItems.Add(newCpt);
				}
			}
			return outItems;
		}

		private static bool SetReminder(ItemCpt cpt, DateTime instant)
		{
			return Cpts.Item.Reminder.SetReminder(cpt, instant);
		}

		/// <summary>
		/// Builds the mail content in this order: a From/Sent/To header (with a Cc line only when
		/// CC is non-null), a subject link, attachment links, then the body. Because attachment
		/// errors are caught, the body is still added. AddBodyToContent stores the finished text in
		/// the row.
		/// </summary>
		private static void AddMailItemToItem(ItemCpt itemCpt, MailItem mailItem)
		{
			if (itemCpt == null)
			{
				return;
			}

			DBCptLayers l = itemCpt.Layer.DBLayers;
			RichTextBoxEx rt = CreateRtf(itemCpt);
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "From: \"" + mailItem.SenderName + "\" <" +
				mailItem.SenderEmailAddress + ">\nSent: " +
				mailItem.SentOn.ToString() + "\nTo: " + mailItem.To + "\n" +
				((mailItem.CC == null) ? "" : ("Cc: " + mailItem.CC + "\n"));
			AppendMessageLink(l, rt, mailItem.EntryID, mailItem.Subject);
			try
			{
				if (mailItem.Attachments.Count > 0)
				{
					bool firstAttachment = true;
					foreach (Attachment att in mailItem.Attachments)
					{
						AppendAttachmentLink(l, rt, mailItem.EntryID, att, firstAttachment);
						firstAttachment = false;
					}
				}
			}
			catch
			{
				// lack of attachments file permissions can generate an error
			}

			AddBodyToContent(itemCpt, mailItem.Body, rt);
		}

		/// <summary>
		/// Uses the same content layout as mail, headed by the creation time, then maps attributes
		/// onto the row. Due and start dates whose year is 4501 are left unset. Status and
		/// importance become attribute-name text and are looked up among the StatusType and
		/// Priority children. When a lookup returns null, including for the empty text used for
		/// normal importance or an unlisted status, the default attribute is used.
		/// </summary>
		private static void AddTaskItemToItem(ItemCpt itemCpt, TaskItem taskItem)
		{
			if (itemCpt == null)
			{
				return;
			}

			DBCptLayers l = itemCpt.Layer.DBLayers;
			RichTextBoxEx rt = CreateRtf(itemCpt);
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "Created: " + taskItem.CreationTime.ToString() + "\n";
			AppendMessageLink(l, rt, taskItem.EntryID, taskItem.Subject);
			try
			{
				if (taskItem.Attachments.Count > 0)
				{
					bool firstAttachment = true;
					foreach (Attachment att in taskItem.Attachments)
					{
						AppendAttachmentLink(l, rt, taskItem.EntryID, att, firstAttachment);
						firstAttachment = false;
					}
				}
			}
			catch
			{
				// lack of attachments file permissions can generate an error
			}

			AddBodyToContent(itemCpt, taskItem.Body, rt);

			// Add attributes
			if (taskItem.DueDate.Year != 4501)
			{
				itemCpt.DBRow.DateDue = taskItem.DueDate;
			}
			if (taskItem.StartDate.Year != 4501)
			{
				itemCpt.DBRow.DateStart = taskItem.StartDate;
			}
			// ExportTaskToOutlook turns this back into an integer with Convert.ToInt32.
			itemCpt.DBRow.Progress = (double)taskItem.PercentComplete;
			string statusText = string.Empty;
			switch (taskItem.Status)
			{
				case OlTaskStatus.olTaskComplete:
					statusText = "Completed";
					break;
				case OlTaskStatus.olTaskDeferred:
					statusText = "Deferred";
					break;
				case OlTaskStatus.olTaskInProgress:
					statusText = "In Progress";
					break;
				case OlTaskStatus.olTaskNotStarted:
					statusText = "Not Started";
					break;
				case OlTaskStatus.olTaskWaiting:
					statusText = "Waiting";
					break;
			}
			AttributeCpt attCpt = l.Attributes.StatusType.FirstChildWithAttributeName(statusText);
			if (attCpt == null)
			{
				attCpt = l.Attributes.StatusType.DefaultCpt;
			}
			itemCpt.DBRow.StatusID = attCpt.ID;
			string priorityText = string.Empty;
			switch (taskItem.Importance)
			{
				case OlImportance.olImportanceHigh:
					priorityText = "High";
					break;
				case OlImportance.olImportanceLow:
					priorityText = "Low";
					break;
				case OlImportance.olImportanceNormal:
					priorityText = string.Empty;
					break;
			}
			AttributeCpt attCpt2 = l.Attributes.Priority.FirstChildWithAttributeName(priorityText);
			if (attCpt2 == null)
			{
				attCpt2 = l.Attributes.Priority.DefaultCpt;
			}
			itemCpt.DBRow.PriorityID = attCpt2.ID;
		}

		/// <summary>
		/// Fills content like AddTaskItemToItem. Time, Location and Recipients lines follow the
		/// attachments, each in its own try so one failing property does not stop the rest, and the
		/// body comes last. The busy-status text selects the StatusType attribute, and the
		/// importance text selects the Priority attribute.
		/// </summary>
		private static void AddAppointmentItemToItem(ItemCpt itemCpt, AppointmentItem appItem)
		{
			if (itemCpt == null)
			{
				return;
			}

			DBCptLayers l = itemCpt.Layer.DBLayers;
			RichTextBoxEx rt = CreateRtf(itemCpt);
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "Created: " + appItem.CreationTime.ToString() + "\n";
			AppendMessageLink(l, rt, appItem.EntryID, appItem.Subject);
			try
			{
				if (appItem.Attachments.Count > 0)
				{
					bool firstAttachment = true;
					foreach (Attachment att in appItem.Attachments)
					{
						AppendAttachmentLink(
							l, rt, appItem.EntryID, att, firstAttachment);
						firstAttachment = false;
					}
				}
			}
			catch
			{
				// lack of attachments file permissions can generate an error
			}

			// Add attributes
			if (appItem.Start.Year != 4501)
			{
				itemCpt.DBRow.DateStart = appItem.Start;
			}
			if (appItem.End.Year != 4501)
			{
				itemCpt.DBRow.DateEnd = appItem.End;
				// An end exactly at midnight is pulled back one minute. Example: an end at 00:00
				// is stored as 23:59 on the previous day.
				if (itemCpt.DBRow.DateEnd.Value ==
					itemCpt.DBRow.DateEnd.Value.Date)
				{
					itemCpt.DBRow.DateEnd = itemCpt.DBRow.DateEnd.Value.AddMinutes(-1);
				}
			}

			// Add appointment details to content
			try
			{
				if (itemCpt.DBRow.DateStart != null && itemCpt.DBRow.DateEnd != null)
				{
					// Assigning SelectedText plus new text replaces the current selection with its
					// own text followed by the line. The nullable dates print through ToString in
					// the current culture's format.
					rt.SelectedText = rt.SelectedText + "Time: " +
						itemCpt.DBRow.DateStart.ToString() + " to " +
						itemCpt.DBRow.DateEnd.ToString() + "\n";
				}
				else if (itemCpt.DBRow.DateStart != null)
				{
					rt.SelectedText = rt.SelectedText + "Time: " +
						itemCpt.DBRow.DateStart.ToString() + "\n";
				}
				else if (itemCpt.DBRow.DateEnd != null)
				{
					rt.SelectedText = rt.SelectedText + "Time: " +
						itemCpt.DBRow.DateEnd.ToString() + "\n";
				}
			}
			catch
			{
			}
			try
			{
				// Writes the Location line only when Location is non-null. An empty location still
				// produces the label.
				if (appItem.Location != null)
				{
					rt.SelectedText = rt.SelectedText + "Location: " +
						appItem.Location + "\n";
				}
			}
			catch
			{
			}
			try
			{
				// All recipient addresses go on one line, each preceded by a space, and the line
				// ends with a newline.
				if (appItem.Recipients.Count > 0)
				{
					rt.SelectedText += "Recipients:";
					foreach (Recipient r in appItem.Recipients)
					{
						rt.SelectedText = rt.SelectedText + " " + r.Address;
					}
					rt.SelectedText += "\n";
				}
			}
			catch
			{
			}
			try
			{
				AddBodyToContent(itemCpt, appItem.Body, rt);
			}
			catch
			{
			}

			// Add appointment attributes
			string priorityText = string.Empty;
			switch (appItem.BusyStatus)
			{
				case OlBusyStatus.olBusy:
					priorityText = "Busy";
					break;
				case OlBusyStatus.olFree:
					priorityText = "Free";
					break;
				case OlBusyStatus.olOutOfOffice:
					priorityText = "Out of Office";
					break;
				case OlBusyStatus.olTentative:
					priorityText = "Tentative";
					break;
			}
			AttributeCpt attCpt = l.Attributes.StatusType.FirstChildWithAttributeName(priorityText);
			if (attCpt == null)
			{
				attCpt = l.Attributes.StatusType.DefaultCpt;
			}
			itemCpt.DBRow.StatusID = attCpt.ID;
			string statusText = string.Empty;
			switch (appItem.Importance)
			{
				case OlImportance.olImportanceHigh:
					statusText = "High";
					break;
				case OlImportance.olImportanceLow:
					statusText = "Low";
					break;
				case OlImportance.olImportanceNormal:
					statusText = string.Empty;
					break;
			}
			AttributeCpt attCpt2 = l.Attributes.Priority.FirstChildWithAttributeName(statusText);
			if (attCpt2 == null)
			{
				attCpt2 = l.Attributes.Priority.DefaultCpt;
			}
			itemCpt.DBRow.PriorityID = attCpt2.ID;
		}

		/// <summary>
		/// Fallback for a meeting request with no linked appointment. It writes the creation time,
		/// subject link, attachments, an Expiry Time line unless the year is 4501, recipients and
		/// body. It sets only PriorityID on the row, with no dates or status.
		/// </summary>
		private static void AddMeetingItemToItem(ItemCpt itemCpt, MeetingItem meetingItem)
		{
			if (itemCpt == null)
			{
				return;
			}

			DBCptLayers l = itemCpt.Layer.DBLayers;
			RichTextBoxEx rt = CreateRtf(itemCpt);
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "Created: " +
				meetingItem.CreationTime.ToString() + "\n";
			AppendMessageLink(l, rt, meetingItem.EntryID, meetingItem.Subject);
			try
			{
				if (meetingItem.Attachments.Count > 0)
				{
					bool firstAttachment = true;
					foreach (Attachment att in meetingItem.Attachments)
					{
						AppendAttachmentLink(
							l, rt, meetingItem.EntryID, att, firstAttachment);
						firstAttachment = false;
					}
				}
			}
			catch
			{
				// lack of attachments file permissions can generate an error
			}

			// Add meeting details
			try
			{
				if (meetingItem.ExpiryTime.Year != 4501)
				{
					rt.SelectedText = rt.SelectedText + "Expiry Time: " +
						meetingItem.ExpiryTime.ToString() + "\n";
				}

			}
			catch
			{
			}
			try
			{
				if (meetingItem.Recipients.Count > 0)
				{
					rt.SelectedText += "Recipients:";
					foreach (Recipient r in meetingItem.Recipients)
					{
						rt.SelectedText = rt.SelectedText + " " + r.Address;
					}
					rt.SelectedText += "\n";
				}
			}
			catch
			{
			}
			try
			{
				AddBodyToContent(itemCpt, meetingItem.Body, rt);
			}
			catch
			{
			}

			{
				string importanceText = string.Empty;
				switch (meetingItem.Importance)
				{
					case OlImportance.olImportanceHigh:
						importanceText = "High";
						break;
					case OlImportance.olImportanceLow:
						importanceText = "Low";
						break;
					case OlImportance.olImportanceNormal:
						importanceText = string.Empty;
						break;
				}
				AttributeCpt attCpt = l.Attributes.Priority.FirstChildWithAttributeName(
					importanceText);
				if (attCpt == null)
				{
					attCpt = l.Attributes.Priority.DefaultCpt;
				}
				itemCpt.DBRow.PriorityID = attCpt.ID;
			}
		}

		/// <summary>
		/// Copies an Outlook recurrence pattern into the item's recurrence settings as a period
		/// recurrence with the same interval. Daily and weekly map directly. Monthly and yearly
		/// patterns, including the nth-weekday forms, become plain month or year units, so only the
		/// interval carries over. Values not listed leave IntervalUnits unchanged.
		/// </summary>
		internal static void ApplyRecurrencePattern(ItemCpt itemCpt, RecurrencePattern recPat)
		{
			DBRecurrenceSettings recSettings = itemCpt.DBRow.Data.Item.Recurrence;
			recSettings.Type = RecurrenceType.Period;
			recSettings.Interval = recPat.Interval;
			switch (recPat.RecurrenceType)
			{
				case OlRecurrenceType.olRecursDaily:
					recSettings.IntervalUnits = TimeUnit.Day;
					break;
				case OlRecurrenceType.olRecursWeekly:
					recSettings.IntervalUnits = TimeUnit.Week;
					break;
				case OlRecurrenceType.olRecursMonthly:
				case OlRecurrenceType.olRecursMonthNth:
					recSettings.IntervalUnits = TimeUnit.Month;
					break;
				case OlRecurrenceType.olRecursYearly:
				case OlRecurrenceType.olRecursYearNth:
					recSettings.IntervalUnits = TimeUnit.Year;
					break;
			}
			recSettings.StartDate = recPat.PatternStartDate;

			// When the pattern has an end date, that date decides. Otherwise Occurrences decides:
			// 10 gives an occurrence-count end and 0 gives no end. HasEndDate then reflects
			// whether either end rule applies.
			if (!recPat.NoEndDate)
			{
				recSettings.EndDate = recPat.PatternEndDate;
				recSettings.EndType = RecurrenceEndType.Date;
			}
			else
			{
				recSettings.Occurrences = recPat.Occurrences;
				recSettings.EndType = ((recSettings.Occurrences > 0) ?
					RecurrenceEndType.Occurrences : RecurrenceEndType.None);
			}
			recSettings.HasEndDate = (recSettings.EndType != RecurrenceEndType.None);
			// CalculateNextDate runs only after every setting above is in place, and Write then
			// stores the updated data.
			Cpts.Item.Recurrence.CalculateNextDate(itemCpt);
			itemCpt.DBRow.Data.Write();
		}

		/// <summary>
		/// Contact content is the creation time, subject link and attachments, then one labeled
		/// line for each non-null field, then the body. An empty string is not null, so it still
		/// produces its label. The web page becomes a link whose text and target are both the page
		/// value.
		/// </summary>
		private static void AddContactItemToItem(ItemCpt itemCpt, ContactItem contactItem)
		{
			if (itemCpt == null)
			{
				return;
			}

			DBCptLayers l = itemCpt.Layer.DBLayers;
			RichTextBoxEx rt = CreateRtf(itemCpt);
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "Created: " +
				contactItem.CreationTime.ToString() + "\n";
			AppendMessageLink(l, rt, contactItem.EntryID, contactItem.Subject);
			try
			{
				if (contactItem.Attachments.Count > 0)
				{
					bool firstAttachment = true;
					foreach (Attachment att in contactItem.Attachments)
					{
						AppendAttachmentLink(
							l, rt, contactItem.EntryID, att, firstAttachment);
						firstAttachment = false;
					}
				}
			}
			catch
			{
				// lack of attachments file permissions can generate an error
			}

			if (contactItem.CompanyName != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Company: " + contactItem.CompanyName + "\n";
			}
			if (contactItem.JobTitle != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Job Title: " + contactItem.JobTitle + "\n";
			}
			if (contactItem.Email1Address != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "E-Mail: " + contactItem.Email1Address + "\n";
			}
			if (contactItem.Email2Address != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "E-Mail 2: " + contactItem.Email2Address + "\n";
			}
			if (contactItem.Email3Address != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "E-Mail 3: " + contactItem.Email3Address + "\n";
			}
			if (contactItem.WebPage != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Web Page: ";
				rt.InsertLink(true, "Url", contactItem.WebPage, contactItem.WebPage, rt.TextLength);
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "\n";
			}
			if (contactItem.IMAddress != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "IM Address: " + contactItem.IMAddress + "\n";
			}
			if (contactItem.BusinessTelephoneNumber != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Business Telephone: " + contactItem.BusinessTelephoneNumber + "\n";
			}
			if (contactItem.HomeTelephoneNumber != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Home Telephone: " + contactItem.HomeTelephoneNumber + "\n";
			}
			if (contactItem.BusinessFaxNumber != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Business Fax: " + contactItem.BusinessFaxNumber + "\n";
			}
			if (contactItem.MobileTelephoneNumber != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Mobile: " + contactItem.MobileTelephoneNumber + "\n";
			}
			if (contactItem.BusinessAddress != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Business Address:\n" + contactItem.BusinessAddress + "\n";
			}
			if (contactItem.HomeAddress != null)
			{
				rt.Select(rt.TextLength, 0);
				rt.SelectedText = "Home Address:\n" + contactItem.HomeAddress + "\n";
			}
			AddBodyToContent(itemCpt, contactItem.Body, rt);
		}

		/// <summary>
		/// Creates a detached RichTextBoxEx and applies the content font and colors from the
		/// layers' login, so text written into it picks up those settings.
		/// </summary>
		private static RichTextBoxEx CreateRtf(ItemCpt itemCpt)
		{
			RichTextBoxEx rt = new RichTextBoxEx();

			Cpts.Item.Content.SetContentFontAndColors(rt, itemCpt.Layer.DBLayers.LoginCpt);
			return rt;
		}

		/// <summary>
		/// Final step of every Add...ToItem helper. It appends a newline and the body at the end; a
		/// null body adds only the newline. The RTF is saved into Content, the box is reloaded from
		/// its VisibleRtf, and the resulting plain Text is copied into ContentText.
		/// </summary>
		private static void AddBodyToContent(ItemCpt itemCpt, string itemBody, RichTextBoxEx rt)
		{
			// Add text to items table
			rt.Select(rt.TextLength, 0);
			rt.SelectedText = "\n" + itemBody;
			itemCpt.DBRow.Content = Utils.RTF.SaveRtf(rt);
			Utils.RTF.LoadRtf(rt, rt.VisibleRtf);
			itemCpt.DBRow.ContentText = rt.Text;
		}

		#endregion

	}
}
