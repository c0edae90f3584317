/*
 * Builds and sends e-mail about a document node. Parse fills a template by replacing the
 * "[Substitutor]" token of each field under the field layer's root with a value from the document,
 * its parent or its owner document. CreateAttachment turns the document content into an in-memory
 * .rtf or .txt attachment, with a header holding either just the name or a table of details. Send
 * and SendAsync check the document, sender and recipients, build credentials from the sender's
 * settings, and pass everything to the utility mailer. Status texts go to Layer.YV, from
 * OnSendCompleted for async sends.
 */
namespace Drabetro.TaskMerlin.Cpts.Document
{
    using Drabetro.ProductLib;
    using Drabetro.TaskMerlin;
    using Drabetro.TaskMerlin.Images;
    using Drabetro.TaskMerlin.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Text;
    using System.Windows.Forms;

    internal class EMail
    {
        /// <summary>
        /// For each field, picks the source node: the document's parent for the parent-summary
        /// field, the owner document for the owner-summary field, and otherwise the document
        /// itself. It reads that node's record under the field's column key and replaces every
        /// "[Status]", for a Substitutor "Status", with the value's ToString. Tokens that match no
        /// field are left as written.
        /// </summary>
        internal static string Parse(DocumentCpt cpt, string template)
        {
            if (cpt == null)
            {
                throw new Exception("No document has been specified");
            }
            string str = template;
            foreach (FourCc field in cpt.Layer.DBLayers.Field.Sz.children)
            {
                DocumentCpt cpt2 = cpt;
                if (field == field.ParentSummaryFC)
                {
                    cpt2 = cpt2.Parent;
                }
                else if (field == field.OwnerDocumentSummaryFC)
                {
                    cpt2 = cpt2.OwnersDoc;
                }
                string str2 = field.DocumentColumn.IR.dqn;
                str = str.Replace("[" + field.Substitutor + "]", cpt2.RecordX.T4[str2].ToString());
            }
            return str;
        }

        /// <summary>
        /// Only looks for an "@" anywhere in the text, so "a@" passes and "" fails.
        /// </summary>
        internal static bool ValidAddress(string address)
        {
            return !address.IndexOf("@").Equals(-1);
        }

        /// <summary>
        /// The file name is "tm" + ID + extension; ID 42 sent as RTF gives "tm42.rtf". Plain text
        /// uses ContentText with "\n" changed to CRLF and puts the header in front. The bytes come
        /// from Encoding.Default, whose code page depends on the runtime and the system.
        /// </summary>
        internal static Attachment CreateAttachment(DocumentCpt cpt, bool SendAsRTF, bool TmContentOnly)
        {
            ContentType type = new ContentType();
            type.MediaType = SendAsRTF ? MediaTypeNames.Text.RichText : MediaTypeNames.Text.Plain;
            type.Name = "tm" + cpt.ID.ToString() + (SendAsRTF ? ".rtf" : ".txt");
            string str = cpt.Data.Content.Value;
            if (!SendAsRTF)
            {
                str = cpt.Data.ContentText.Value.Replace("\n", "\r\n");
            }
            string str2 = TmContentOnly ? ContentHeader(cpt, SendAsRTF) : DetailsHeader(cpt, SendAsRTF);
            if (SendAsRTF)
            {
                Drabetro.Riverview.RichTextBoxEx mZ = Drabetro.TaskMerlin.Utils.Html.MZ;
                mZ.Text = string.Empty;
                InsertImage(mZ, cpt.ImageValue);
                // A GUID marker keeps the header's place. The header is RTF markup, and
                // SelectedText would escape it, so it is spliced into the final Rtf string
                // instead.
                string replaceRTF = "[" + Guid.NewGuid().ToString() + "]";
                // Each Select(TextLength, 0) moves the caret to the end, so the image, marker and
                // content follow in that order.
                mZ.Select(mZ.TextLength, 0);
                mZ.SelectedText = replaceRTF;
                mZ.Select(mZ.TextLength, 0);
                // Content.Value is RTF, so SelectedRtf merges its formatting into the box's
                // document rather than showing it as text.
                mZ.SelectedRtf = str;
                str = mZ.Rtf;
                str = str.Replace(replaceRTF, str2);
            }
            else
            {
                str = str2 + str;
            }
            // The stream is given to the Attachment and is not disposed here.
            MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(str));
            return new Attachment(stream, type);
        }

        /// <summary>
        /// Converts the image to an icon and back to a bitmap, then pastes it through the
        /// clipboard. SetDataObject replaces the current clipboard contents, and Clear leaves the
        /// clipboard empty afterwards.
        /// </summary>
        private static void InsertImage(Drabetro.Riverview.RichTextBoxEx rtb, Image image)
        {
            Icon icon = Drabetro.TaskMerlin.Utils.Utils.ToIcon(image);
            Bitmap bitmap = Drabetro.TaskMerlin.Utils.Utils.ToBitmap(icon, false);
            Clipboard.SetDataObject(bitmap);
            DataFormats.Format bitmapFormat = DataFormats.GetFormat(DataFormats.Bitmap);
            if (rtb.CanPaste(bitmapFormat))
            {
                rtb.Paste(bitmapFormat);
            }
            Clipboard.Clear();
            bitmap.Dispose();
        }

        /// <summary>
        /// Emits one four-cell RTF table row with cell right edges at 1300, 4700, 6000 and 9400
        /// twips; the names are bold, and every text passes through EscapeRtf.
        /// </summary>
        private static string AddRow(string Name, string Value, string Name2, string Value2)
        {
            return (@"\trowd \trgaph70\trleft-70 \cellx1300\cellx4700\cellx6000\cellx9400 \pard\plain\widctlpar\intbl \f4\fs17\lang1036 \sl000 \slmult2 {\b " + EscapeRtf(Name) + "}" + @"\cell " + EscapeRtf(Value) + @"\cell " + @"{\b " + EscapeRtf(Name2) + "}" + @"\cell " + EscapeRtf(Value2) + @"\cell " + @"\pard \widctlpar\intbl \row");
        }

        /// <summary>
        /// Backslashes are doubled first; doing that after the braces would double the backslashes
        /// just added. "a{b}" becomes "a\{b\}". Other characters pass through unchanged.
        /// </summary>
        private static string EscapeRtf(string text)
        {
            return text == null ? null : text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
        }

        /// <summary>
        /// Plain-text form of AddRow: "Status:" and "Open" give "Status: Open\r\n"; two empty
        /// arguments give a line holding one space.
        /// </summary>
        private static string AddLine(string Name, string Value)
        {
            return (Name + " " + Value + "\r\n");
        }

        /// <summary>
        /// Name only. In RTF it is a bold 12-point paragraph (fs24 counts half-points) followed by
        /// a top border; in text it is the name on its own line.
        /// </summary>
        private static string ContentHeader(DocumentCpt cpt, bool SendAsRTF)
        {
            string str = string.Empty;
            if (SendAsRTF)
            {
                str = str + @"{\pard\fs24\b  " + EscapeRtf(cpt.Name) + @"\par\par}\sb100 \sa0 \brdrt \brdrs \brdrw10 \brsp10 {";
                return (str + @"}\pard \widctlpar");
            }
            return (str + cpt.Name + "\r\n");
        }

        /// <summary>
        /// Starts the same way as ContentHeader, then adds groups of two-pair rows split by "}\par
        /// {", which closes one group and opens the next. The text branch lists the same fields one
        /// per line, with blank lines between groups; its cpt.Name and values are not escaped.
        /// </summary>
        private static string DetailsHeader(DocumentCpt cpt, bool SendAsRTF)
        {
            string str = string.Empty;
            if (SendAsRTF)
            {
                str = str + @"{\pard\fs24\b  " + EscapeRtf(cpt.Name) + @"\par\par}\sb100 \sa0 \brdrt \brdrs \brdrw10 \brsp10 {";
                str = str + AddRow("ID:", cpt.ID.ToString(), "Owned By:", cpt.Data.OwnedBy.Value);
                str = str + AddRow("Type:", cpt.Data.DocumentTypeName.Value, "Assigned To:", cpt.Data.AssignedTo.Value);
                str = str + AddRow("Status:", cpt.Data.Status.Value, "Priority:", cpt.Data.Priority.Value);
                str = str + AddRow("Context:", cpt.Data.Context.Value, "", "");
                str = str + @"}\par {";
                str = str + AddRow("Created:", DateTimeString(cpt, cpt.Data.DateCreated.Value), "Modified: ", DateTimeString(cpt, cpt.Data.DateModified.Value));
                str = str + AddRow("By:", cpt.Data.CreatedBy.Value, "By:", cpt.Data.ModifiedBy.Value);
                str = str + @"}\pard \par {";
                str = str + AddRow("Notify Date:", DateTimeString(cpt, cpt.Data.DateNotify.Value), "Progress:", cpt.Data.Progress.Value + "%");
                str = str + AddRow("Start Date:", DateTimeString(cpt, cpt.Data.DateStart.Value), "Time Est:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeEstimated.Value, cpt.Data.TimeEstimatedUnits.Value));
                str = str + AddRow("End Date:", DateTimeString(cpt, cpt.Data.DateEnd.Value), "Time Spent:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeSpent.Value, cpt.Data.TimeSpentUnits.Value));
                str = str + AddRow("Due Date:", DateTimeString(cpt, cpt.Data.DateDue.Value), "Time Left:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeRemaining.Value, cpt.Data.TimeRemainingUnits.Value));
                str = str + @"}\par {";
                str = str + AddRow("Parent:", cpt.Data.ParentSummary.Value, "", "");
                str = str + AddRow("Owner Doc Summary:", cpt.Data.OwnerDocumentSummary.Value, "", "");
                str = str + AddRow("Tag:", cpt.Data.Tag.Value, "", "");
                str = str + AddRow("Impact:", cpt.Data.Impact.Value, "Is Owner Doc:", cpt.Data.IsOwnerDocument.Value.ToString());
                str = str + AddRow("Folder:", cpt.Data.Folder.Value.ToString(), "Archived:", cpt.Data.Archived.Value.ToString());
                str = str + @"}\par {";
                str = str + AddRow("Content:", "", "", "");
                return (str + @"}\pard \widctlpar");
            }
            str = str + AddLine(cpt.Name, "");
            str = str + AddLine("ID:", cpt.ID.ToString());
            str = str + AddLine("Owned By:", cpt.Data.OwnedBy.Value);
            str = str + AddLine("Type:", cpt.Data.DocumentTypeName.Value);
            str = str + AddLine("Assigned To:", cpt.Data.AssignedTo.Value);
            str = str + AddLine("Status:", cpt.Data.Status.Value);
            str = str + AddLine("Priority:", cpt.Data.Priority.Value);
            str = str + AddLine("Context:", cpt.Data.Context.Value);
            str = str + AddLine("", "");
            str = str + AddLine("Created:", DateTimeString(cpt, cpt.Data.DateCreated.Value));
            str = str + AddLine("Modified: ", DateTimeString(cpt, cpt.Data.DateModified.Value));
            str = str + AddLine("By:", cpt.Data.CreatedBy.Value);
            str = str + AddLine("By:", cpt.Data.ModifiedBy.Value);
            str = str + AddLine("", "");
            str = str + AddLine("Notify Date:", DateTimeString(cpt, cpt.Data.DateNotify.Value));
            str = str + AddLine("Progress:", cpt.Data.Progress.Value + "%");
            str = str + AddLine("Start Date:", DateTimeString(cpt, cpt.Data.DateStart.Value));
            str = str + AddLine("Time Est:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeEstimated.Value, cpt.Data.TimeEstimatedUnits.Value));
            str = str + AddLine("End Date:", DateTimeString(cpt, cpt.Data.DateEnd.Value));
            str = str + AddLine("Time Spent:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeSpent.Value, cpt.Data.TimeSpentUnits.Value));
            str = str + AddLine("Due Date:", DateTimeString(cpt, cpt.Data.DateDue.Value));
            str = str + AddLine("Time Left:", Drabetro.TaskMerlin.Utils.Time.ReplacePlaceholder(cpt.Data.TimeRemaining.Value, cpt.Data.TimeRemainingUnits.Value));
            str = str + AddLine("", "");
            str = str + AddLine("Parent:", cpt.Data.ParentSummary.Value);
            str = str + AddLine("Owner Doc Summary:", cpt.Data.OwnerDocumentSummary.Value);
            str = str + AddLine("Tag:", cpt.Data.Tag.Value);
            str = str + AddLine("Impact:", cpt.Data.Impact.Value);
            str = str + AddLine("Is Owner Doc:", cpt.Data.IsOwnerDocument.Value.ToString());
            str = str + AddLine("Folder:", cpt.Data.Folder.Value.ToString());
            str = str + AddLine("Archived:", cpt.Data.Archived.Value.ToString());
            str = str + AddLine("", "");
            return (str + AddLine("Content:", ""));
        }

        /// <summary>
        /// Formats the date with the date format from the current user's settings, reached through
        /// the document's layer.
        /// </summary>
        private static string DateTimeString(DocumentCpt cpt, DateTime? date)
        {
            return Drabetro.TaskMerlin.Utils.Time.ToDateString(date, cpt.Layer.DBLayers.UserCpt.Settings.DateFormat);
        }

        /// <summary>
        /// Returns null when authentication is not required. Otherwise the stored password goes
        /// through LowLevel.FromSecureValue before the credential is built.
        /// </summary>
        internal static NetworkCredential ToCredential(bool requires_authentication, string user_name, string password)
        {
            if (!requires_authentication)
            {
                return null;
            }
            string str = LowLevel.FromSecureValue(password);
            return new NetworkCredential(user_name, str);
        }

        internal static void Send(DocumentCpt cpt, ActorCpt actor, string actor_to, string actor_cc, string subject, string message, bool attach)
        {
            Send(cpt, actor, actor_to, actor_cc, subject, message, attach, false);
        }

        internal static void SendAsync(DocumentCpt cpt, ActorCpt actor, string actor_to, string actor_cc, string subject, string message, bool attach)
        {
            Send(cpt, actor, actor_to, actor_cc, subject, message, attach, true);
        }

        /// <summary>
        /// The checks run in order: document, sender, sender address, then at least one of To or
        /// CC. The status text adds "(cc: ...)" when CC is not empty, so To "A" and CC "B" give "A
        /// (cc: B)". The synchronous path calls Layer.YV before and after sending, and the second
        /// call runs only if sending does not throw. The async path passes cpt as user state for
        /// OnSendCompleted.
        /// </summary>
        private static void Send(DocumentCpt cpt, ActorCpt actor, string actor_to, string actor_cc, string subject, string message, bool attach, bool sendAsync)
        {
            if (cpt == null)
            {
                throw new Exception("E-Mail document must be specified (currently null)");
            }
            if (actor == null)
            {
                throw new Exception("E-Mail \"From\" person must be specified (currently null)");
            }
            if (actor.Actor.EMailAddress == string.Empty)
            {
                throw new Exception("E-Mail \"From\" person must be specified");
            }
            if ((actor_to == string.Empty) && (actor_cc == string.Empty))
            {
                throw new Exception("E-Mail \"To\" or \"CC\" person must be specified");
            }
            TMDBSettings dBSettings = cpt.Layer.DBLayers.DBSettings;
            Attachment attachment = null;
            if (attach)
            {
                // The attachment format and the content-only choice come from database-wide
                // settings; server, port, security and credentials come from the sender's own
                // settings.
                attachment = CreateAttachment(cpt, dBSettings.EMail.FormatDocumentAsRTF, dBSettings.EMail.AttachContentOnly);
            }
            NetworkCredential credential = ToCredential(actor.Settings.EMail.AuthenticationRequired, actor.Settings.EMail.AccountName, actor.Settings.EMail.Password);
            string str = actor_to;
            if (actor_cc.Length > 0)
            {
                str = str + " (cc: " + actor_cc + ")";
            }
            if (sendAsync)
            {
                Drabetro.TaskMerlin.Utils.EMail.SendAsync(actor.Settings.EMail.SMTPServer, actor.Settings.EMail.SMTPPort, actor.Actor.EMailAddress, actor_to, actor_cc, subject, message, attachment, actor.Settings.EMail.SecureConnection, credential, new SendCompletedEventHandler(OnSendCompleted), cpt);
            }
            else
            {
                cpt.Layer.YV(cpt, "Sending e-mail to " + str + " ...", BaseImageListIndexes.Information);
                Drabetro.TaskMerlin.Utils.EMail.Send(actor.Settings.EMail.SMTPServer, actor.Settings.EMail.SMTPPort, actor.Actor.EMailAddress, actor_to, actor_cc, subject, message, attachment, actor.Settings.EMail.SecureConnection, credential);
                cpt.Layer.YV(cpt, "E-mail sent to " + str, BaseImageListIndexes.Information);
            }
        }

        /// <summary>
        /// Runs when an async send ends. Success adds no status; a cancel and an error are each
        /// reported with the document number, such as "(Document #42)". Any exception in here is
        /// swallowed.
        /// </summary>
        private static void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                DocumentCpt userState = (DocumentCpt)e.UserState;
                if (userState != null)
                {
                    string str = "(Document #" + userState.ID.ToString() + ")";
                    if (e.Cancelled)
                    {
                        userState.Layer.YV(userState, "E-mail send canceled " + str, BaseImageListIndexes.Warning);
                    }
                    if (e.Error != null)
                    {
                        userState.Layer.YV(userState, "E-mail send failed " + str + ":" + e.Error.Message, BaseImageListIndexes.Warning);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
