/*
 * Builds e-mail text and attachments from an item and sends them through Utils.EMail. Parse fills
 * [HeaderName] placeholders in a template with values taken from the item, its parent or its owner
 * item. CreateAttachment builds an RTF or plain-text file from a header (from IncludeText or
 * IncludeContentOnly) plus the item content. In RTF mode it first pastes the item image into a
 * shared RichTextBox through the clipboard. Send checks its inputs, builds the attachment and
 * credentials from settings, then sends either blocking, with status messages, or asynchronously,
 * with DoneSend reporting the outcome.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.ProductLib;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Utils;


namespace Drabetro.TaskMerlin.Cpts.Item
{
/// <summary>Item-based E-Mail Functions</summary>
public class EMail
{

#region Utility Functions

public static string Parse(ItemCpt cpt, string template)
{
	// A null item is rejected before any field lookup.
	if(cpt==null)throw new Exception("No item has been specified");

	//Replace Items
	string parsedText = template;
	// Each root field's bracketed header name is replaced everywhere it occurs. Text in brackets
	// that names no header stays as written.
	foreach(ItemFieldCpt childFieldCpt in cpt.Layer.Field.Root.ChildList)
	{
		ItemCpt	parentCpt = cpt;

		//Iterate up through Inherits and Ownership
		if(childFieldCpt==childFieldCpt.ParentFieldCpt)parentCpt=parentCpt.Parent;
		else if(childFieldCpt==childFieldCpt.OwnerItemFieldCpt)parentCpt=parentCpt.OwnerItemCpt;
		// When there is no parent or owner item, the placeholder is left unreplaced in the output.
		if(parentCpt==null)continue;

		// The row column is chosen by the display field's MappingName, not by the header name used
		// in the template.
		string mappingName = childFieldCpt.SelfFieldCpt.DisplayFieldCpt.MappingName;
		// A DBNull value here becomes an empty string through ToString below.
		object o = parentCpt.DBRow.DSRow[mappingName];
		// Dates use the logged-in user's DateTimeFormat, so the same item can read differently for
		// different users.
		if(o is System.DateTime)
		{
			try{
				string formattedDate = Convert.ToDateTime(o).ToString(cpt.Layer.DBLayers.LoginCpt.Settings.DateTimeFormat);
				string dateString = string.Format("{0:d}",formattedDate);
				parsedText = parsedText.Replace("["+childFieldCpt.HeaderName+"]", dateString);
				continue;
			}catch{
				parsedText = parsedText.Replace("["+childFieldCpt.HeaderName+"]", ((DateTime)o).ToString());
				continue;
				}
		}
		parsedText = parsedText.Replace("["+childFieldCpt.HeaderName+"]", o.ToString());
	}

	return parsedText;
}

/// <summary>
/// Only the presence of an "@" is checked, so "a@" passes and "abc" fails. A null address throws on
/// IndexOf.
/// </summary>
public static bool IsValidAddress(string address)
{
	int i = address.IndexOf("@");
	if(i==-1)return(false);
	return(true);
}

#endregion

#region Message Body
/// <summary>
/// The attachment name is "tm" plus the item ID plus the extension. For example, item 42 in RTF
/// mode gives "tm42.rtf" with media type text/richtext.
/// </summary>
public static Attachment CreateAttachment(ItemCpt cpt, bool rtf, bool contentOnly)
{
	ContentType contentType = new ContentType();
	contentType.MediaType = rtf?"text/richtext":"text/plain";
	contentType.Name = "tm"+ cpt.ID.ToString() + (rtf?".rtf":".txt");

	// RTF mode starts from the item's RTF content. Plain mode uses the text content with each \n
	// widened to \r\n.
	string body = cpt.Cells.Content.Value;
	if(!rtf){
		body = cpt.Cells.ContentText.Value.Replace("\n", "\r\n");
	}
	// contentOnly picks a header holding just the item name. Otherwise the header is the full
	// field listing.
	string newBody = contentOnly?IncludeContentOnly(cpt, rtf):IncludeText(cpt, rtf);
	if(rtf) {
			//This little piece of "hackery" keeps images in the RTF object...its necessary because you cannot set the rtf without resorting to COM stuff and the rich textbox doesn't "take" unless its on a form
			RichTextBox	rtb = RTF.RTBTemp;
			// The temporary box is shared, so it is cleared before each build.
			rtb.Text = string.Empty;
			AddImageToRTB(rtb, cpt.ImageCopy);
			// A random GUID in brackets marks where the header belongs, after the image and before
			// the content. The header is raw RTF markup. It is spliced into the box's Rtf string
			// by Replace rather than typed in as text, which would escape it.
			string guid = "["+Guid.NewGuid().ToString()+"]";
			rtb.Select(rtb.TextLength,0);
			rtb.SelectedText = guid;
			rtb.Select(rtb.TextLength,0);
			// The item content is appended at the end, after the placeholder.
			rtb.SelectedRtf = body;
			body = rtb.Rtf;
			body = body.Replace(guid, newBody);
		}
		else{
			// In plain text, the header lines come first and the item content follows.
			body = newBody + body;
		}
	// The body is encoded with Encoding.Default, the system code page. The stream is handed to the
	// Attachment and not closed here.
	MemoryStream ms = new MemoryStream(System.Text.Encoding.Default.GetBytes(body));
	Attachment at = new Attachment(ms, contentType);
	return at;
}
/// <summary>
/// Converts the image through an icon into a bitmap, puts it on the clipboard, pastes it at the
/// box's caret, then clears the clipboard. Any clipboard contents the user had are lost. If the box
/// cannot paste a bitmap, no image is added.
/// </summary>
static void AddImageToRTB(RichTextBox rtb, Image I){
	Icon		ico = Drawing.ImageToIcon(I);
	Bitmap	bmp = Drawing.IconToBitmapCopy(ico, false);
	//ClipBoard Bitmap
	Clipboard.SetDataObject(bmp);
	DataFormats.Format myFormat = DataFormats.GetFormat(DataFormats.Bitmap);
	if (rtb.CanPaste(myFormat)){
		rtb.Paste(myFormat);
	}
	Clipboard.Clear();
	bmp.Dispose();
}
static string GenerateMessageBodyRow(string label1, string content1, string label2, string content2)
{
	// One four-cell table row: bold label, value, bold label, value, with column edges at 1300,
	// 4700, 6000 and 9400 twips. Backslashes and braces in the texts are escaped.
	return
	@"\trowd \trgaph70\trleft-70 \cellx1300\cellx4700\cellx6000\cellx9400 \pard\plain\widctlpar\intbl \f4\fs17\lang1036 \sl000 \slmult2 {\b "+
	EscapeRtf(label1)+
	@"}\cell "+
	EscapeRtf(content1)+
	@"\cell {\b "+
	EscapeRtf(label2)+
	@"}\cell "+
	EscapeRtf(content2)+
	@"\cell \pard \widctlpar\intbl \row";
}
/// <summary>
/// Backslashes are doubled first so that the backslashes added for braces are not doubled again.
/// For example, a{b}\c becomes a\{b\}\\c. Null stays null, which later concatenates as an empty
/// string.
/// </summary>
static string		EscapeRtf(string text){
	return text==null?null:text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
}
/// <summary>
/// Produces one label-space-value line. For example, ("ID:", "42") gives "ID: 42" followed by CRLF.
/// Empty label and value give a line holding only a space.
/// </summary>
static string		GenerateMessageBodyRowText(string label1, string content1){
	return label1+" "+content1+"\r\n";
}
/* Called for Content Only*/

static string		IncludeContentOnly(ItemCpt cpt, bool rtf){
	// RTF header: the item name in bold at fs24 (half-points, so 12pt), two paragraph breaks, then
	// a top-border paragraph setting whose group opens and closes empty. The name is escaped for
	// RTF only.
	string		message = string.Empty;
	if(rtf) {
		message += @"{\pard\fs24\b  " + EscapeRtf(cpt.Name) + @"\par\par}\sb100 \sa0 \brdrt \brdrs \brdrw10 \brsp10 {";
		message += @"}\pard \widctlpar";
		
	}
	else{
		message += cpt.Name + "\r\n";
	}
	return message;
}

/* Called for Header*/

static string		IncludeText(ItemCpt cpt, bool rtf)
{
	// RTF rows are grouped in braces, separated by \par, and arranged two fields per row. Plain
	// text gives one field per line, with blank lines between the same sections. Both end with a
	// "Content:" label, so the item content appended by CreateAttachment follows it.
	string message = string.Empty;
	if(rtf)
	{
		message += @"{\pard\fs24\b  " + EscapeRtf(cpt.Name) + @"\par\par}\sb100 \sa0 \brdrt \brdrs \brdrw10 \brsp10 {";
		message += GenerateMessageBodyRow("ID:",cpt.ID.ToString(), "Owned By:",cpt.Cells.OwnedBy.Value);
		message += GenerateMessageBodyRow("Type:",cpt.Cells.ItemTypeName.Value, "Assigned To:",cpt.Cells.AssignedTo.Value);
		message += GenerateMessageBodyRow("Status:",cpt.Cells.Status.Value, "Priority:",cpt.Cells.Priority.Value);
		message += GenerateMessageBodyRow("Context:",cpt.Cells.Context.Value, "","");
		message += @"}\par {";
		// Every date goes through DateString, which uses the same login format as Parse.
		message += GenerateMessageBodyRow("Created:",DateString(cpt, cpt.Cells.DateCreated.Value), "Modified: ", DateString(cpt, cpt.Cells.DateModified.Value));
		message += GenerateMessageBodyRow("By:",cpt.Cells.CreatedBy.Value, "By:", cpt.Cells.ModifiedBy.Value);
		message += @"}\pard \par {";
		// Progress gets a percent sign appended, so 50 shows as "50%".
		message += GenerateMessageBodyRow("Notify Date:",DateString(cpt, cpt.Cells.DateNotify.Value), "Progress:", cpt.Cells.Progress.Value+"%");
		// Durations are formatted by Time.FormatDuration together with their own units cell.
		message += GenerateMessageBodyRow("Start Date:",DateString(cpt, cpt.Cells.DateStart.Value), "Time Est:",Time.FormatDuration(cpt.Cells.TimeEstimated.Value, cpt.Cells.TimeEstimatedUnits.Value));
		message += GenerateMessageBodyRow("End Date:",DateString(cpt, cpt.Cells.DateEnd.Value), "Time Spent:",Time.FormatDuration(cpt.Cells.TimeSpent.Value, cpt.Cells.TimeSpentUnits.Value));
		message += GenerateMessageBodyRow("Due Date:",DateString(cpt, cpt.Cells.DateDue.Value),"Time Left:", Time.FormatDuration(cpt.Cells.TimeRemaining.Value, cpt.Cells.TimeRemainingUnits.Value));
		// Money values are formatted by ValueQuantityString from the database field settings.
		message += GenerateMessageBodyRow("Planned Value:",ValueQuantityString(cpt, cpt.Cells.PlannedValue.Value), "Actual Cost:", ValueQuantityString(cpt, cpt.Cells.ActualCost.Value));
		message += GenerateMessageBodyRow("Earned Value:",ValueQuantityString(cpt, cpt.Cells.EarnedValue.Value), "","");
		message += @"}\par {";
		message += GenerateMessageBodyRow("Parent:",cpt.Cells.ParentSummary.Value, "","");
		message += GenerateMessageBodyRow("Owner Item Summary:",cpt.Cells.OwnerItemSummary.Value, "","");
		message += GenerateMessageBodyRow("Tag:",cpt.Cells.Tag.Value, "","");
		message += GenerateMessageBodyRow("Impact:",cpt.Cells.Impact.Value, "Is Owner Item:", cpt.Cells.IsOwnerItem.Value.ToString());
		// Folder, Archived and IsOwnerItem are shown through their ToString output.
		message += GenerateMessageBodyRow("Folder:",cpt.Cells.Folder.Value.ToString(), "Archived:", cpt.Cells.Archived.Value.ToString());
		message += @"}\par {";
		message += GenerateMessageBodyRow("Content:","","","");
		message += @"}\pard \widctlpar";
	}
	else
	{
		message += GenerateMessageBodyRowText(cpt.Name, "");
		message += GenerateMessageBodyRowText("ID:",cpt.ID.ToString());
		message += GenerateMessageBodyRowText("Owned By:",cpt.Cells.OwnedBy.Value);
		message += GenerateMessageBodyRowText("Type:",cpt.Cells.ItemTypeName.Value);
		message += GenerateMessageBodyRowText("Assigned To:",cpt.Cells.AssignedTo.Value);
		message += GenerateMessageBodyRowText("Status:",cpt.Cells.Status.Value);
		message += GenerateMessageBodyRowText("Priority:",cpt.Cells.Priority.Value);
		message += GenerateMessageBodyRowText("Context:",cpt.Cells.Context.Value);
		message += GenerateMessageBodyRowText("","");
		message += GenerateMessageBodyRowText("Created:",DateString(cpt, cpt.Cells.DateCreated.Value));
		message += GenerateMessageBodyRowText("Modified: ", DateString(cpt, cpt.Cells.DateModified.Value));
		message += GenerateMessageBodyRowText("By:",cpt.Cells.CreatedBy.Value);
		message += GenerateMessageBodyRowText("By:", cpt.Cells.ModifiedBy.Value);
		message += GenerateMessageBodyRowText("","");
		message += GenerateMessageBodyRowText("Notify Date:",DateString(cpt, cpt.Cells.DateNotify.Value));
		message += GenerateMessageBodyRowText("Progress:", cpt.Cells.Progress.Value+"%");
		message += GenerateMessageBodyRowText("Start Date:",DateString(cpt, cpt.Cells.DateStart.Value));
		message += GenerateMessageBodyRowText("Time Est:",Time.FormatDuration(cpt.Cells.TimeEstimated.Value, cpt.Cells.TimeEstimatedUnits.Value));
		message += GenerateMessageBodyRowText("End Date:",DateString(cpt, cpt.Cells.DateEnd.Value));
		message += GenerateMessageBodyRowText("Time Spent:",Time.FormatDuration(cpt.Cells.TimeSpent.Value, cpt.Cells.TimeSpentUnits.Value));
		message += GenerateMessageBodyRowText("Due Date:",DateString(cpt, cpt.Cells.DateDue.Value));
		message += GenerateMessageBodyRowText("Time Left:", Time.FormatDuration(cpt.Cells.TimeRemaining.Value, cpt.Cells.TimeRemainingUnits.Value));
		message += GenerateMessageBodyRowText("Planned Value:",ValueQuantityString(cpt, cpt.Cells.PlannedValue.Value));
		message += GenerateMessageBodyRowText("Actual Cost:",ValueQuantityString(cpt, cpt.Cells.ActualCost.Value));
		message += GenerateMessageBodyRowText("Earned Value:",ValueQuantityString(cpt, cpt.Cells.EarnedValue.Value));
		message += GenerateMessageBodyRowText("","");
		message += GenerateMessageBodyRowText("Parent:",cpt.Cells.ParentSummary.Value);
		message += GenerateMessageBodyRowText("Owner Item Summary:",cpt.Cells.OwnerItemSummary.Value);
		message += GenerateMessageBodyRowText("Tag:",cpt.Cells.Tag.Value);
		message += GenerateMessageBodyRowText("Impact:",cpt.Cells.Impact.Value);
		message += GenerateMessageBodyRowText("Is Owner Item:", cpt.Cells.IsOwnerItem.Value.ToString());
		message += GenerateMessageBodyRowText("Folder:",cpt.Cells.Folder.Value.ToString());
		message += GenerateMessageBodyRowText("Archived:",cpt.Cells.Archived.Value.ToString());
		message += GenerateMessageBodyRowText("","");
		message += GenerateMessageBodyRowText("Content:","");
	}
	return message;
}
/// <summary>
/// Formats the value with the database's value units, prepend flag and decimal places. A null value
/// is passed on to Time.ValueQuantityString as is.
/// </summary>
static string ValueQuantityString(ItemCpt cpt, double? value)
{
	FieldsSettings fieldsSettings = cpt.Layer.DBLayers.DBSettings.Fields;
	return Time.ValueQuantityString(value, fieldsSettings.ValueUnits, fieldsSettings.ValueUnitsPrepend, fieldsSettings.ValueDecimalPlaces);
}

static string DateString(ItemCpt cpt, DateTime? date)
{
	return Time.FormatDate(date, cpt.Layer.DBLayers.LoginCpt.Settings.DateTimeFormat);
}
#endregion

/// <summary>
/// Returns null when authentication is off. Otherwise the password argument is the stored encrypted
/// form, and it is decrypted with StringCodec.DecryptWithEcb before the credential is built.
/// </summary>
internal static NetworkCredential CreateCredentials(bool authEnabled, string accountName, string password)
{
	if(!authEnabled)return null;
	string passwordOriginal = Drabetro.ProductLib.StringCodec.DecryptWithEcb(password);
	NetworkCredential auth = new NetworkCredential(accountName, passwordOriginal);
	return auth;
}

/// <summary>
/// Blocks until Utils.EMail.Send returns.
/// </summary>
public static void Send(ItemCpt cpt, ActorCpt fromCpt, string to, string cc, string subject, string message, bool hasAttachment)
{
	Send(cpt, fromCpt, to, cc, subject, message, hasAttachment, false);
}
/// <summary>
/// Returns after starting the send. Completion is reported through DoneSend.
/// </summary>
public static void SendAsync(ItemCpt cpt, ActorCpt fromCpt, string to, string cc, string subject, string message, bool hasAttachment)
{
	Send(cpt, fromCpt, to, cc, subject, message, hasAttachment, true);
}
/// <summary>
/// Attempts to send the item via e-mail.
/// </summary>
static void Send(ItemCpt cpt, ActorCpt fromCpt, string to, string cc, string subject, string message, bool hasAttachment, bool async)
{
	if(cpt==null)throw new Exception("E-Mail item must be specified (currently null)");
	if(fromCpt==null)throw new Exception("E-Mail \"From\" person must be specified (currently null)");
	if(fromCpt.DBRow.EMailAddress==string.Empty)throw new Exception("E-Mail \"From\" person must be specified");
	// At least one of To and CC must be non-empty. The checks compare with the empty string only.
	if(to==string.Empty&&cc==string.Empty)throw new Exception("E-Mail \"To\" or \"CC\" person must be specified");
	TMDBSettings settings = cpt.Layer.DBLayers.DBSettings;

	Attachment attachment = null;
	if(hasAttachment)
	{
		// The attachment format and content mode come from the database e-mail settings. Server,
		// port, security and authentication come from the sender's own settings.
		attachment = CreateAttachment(cpt, settings.EMail.FormatItemAsRTF, settings.EMail.AttachContentOnly);
	} 

	NetworkCredential credential = CreateCredentials(fromCpt.Settings.EMail.AuthenticationRequired, fromCpt.Settings.EMail.AccountName, fromCpt.Settings.EMail.Password);
	// toCC is only used in status text. For example, to "a@x" and cc "b@y" give "a@x (cc: b@y)".
	// cc must not be null, since its Length is read.
	string toCC = to;
	if(cc.Length>0)toCC += " (cc: "+cc+")";
	string xMailer = cpt.Layer.DBLayers.Database.XMailer;
	if(async)
	{
		// The item is passed as the user state so that DoneSend can recover it from the event
		// arguments.
		Utils.EMail.SendAsync(fromCpt.Settings.EMail.SMTPServer,fromCpt.Settings.EMail.SMTPPort,fromCpt.DBRow.EMailAddress,to, cc, subject,message, attachment, fromCpt.Settings.EMail.SecureConnection, credential, new SendCompletedEventHandler(DoneSend), cpt, xMailer);
	}
	else
	{
		// If Utils.EMail.Send throws, the "sent" status is skipped and the exception reaches the
		// caller.
		cpt.Layer.StatusMessage(cpt,"Sending e-mail to "+toCC+" ...", Images.Index.MessageType.Information);
		Utils.EMail.Send(fromCpt.Settings.EMail.SMTPServer,fromCpt.Settings.EMail.SMTPPort,fromCpt.DBRow.EMailAddress,to, cc, subject,message, attachment, fromCpt.Settings.EMail.SecureConnection, credential, xMailer);
		cpt.Layer.StatusMessage(cpt,"E-mail sent to "+toCC, Images.Index.MessageType.Information);
	}
}

/// <summary>
/// Cancellation gives a warning status message, and an error gives a message box. Both are checked
/// separately, and a successful send reports nothing. Any exception while reporting, including a
/// user state that is not an ItemCpt, is swallowed.
/// </summary>
static void DoneSend(object sender, AsyncCompletedEventArgs e)
{
	try{
		ItemCpt cpt = (ItemCpt)e.UserState;
		if(cpt==null)return;
		string itemIDString = "(Item #" + cpt.ID.ToString()+")";
		if(e.Cancelled)
		{
			cpt.Layer.StatusMessage(cpt,"E-mail send canceled "+itemIDString, Images.Index.MessageType.Warning);
		}
		if(e.Error!=null)
		{
			MessageBox.Show("Unable to send e-mail for item \"" + cpt.Name + "\".\n\n"+itemIDString+":"+e.Error.Message,"E-mail send failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
	catch{
	}
}
}}
