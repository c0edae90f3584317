/*
 * Serializable e-mail defaults: subject and message templates with bracketed placeholders such as
 * [Summary] and [Status], plus flags for attaching content or the document, RTF formatting, and
 * mailing on own or assign.
 */
using System;

namespace Drabetro.TaskMerlin
{

	[Serializable]
	public class DBEMailSettings
	{
		public string DefaultSubject = "TaskMerlin [#[#Document]: [Summary]]";
		public string DefaultMessage = "\n----------------------------------------" +
			"\nSummary for #[#Document]: [Summary]" +
			"\nOwned By: [Owned By]" +
			"\nType: [Type]" +
			"\nAssigned To: [Assigned To]" +
			"\nStatus: [Status]" +
			"\nPriority: [Priority]" +
			"\n----------------------------------------" +
			"\n[Content]";
		public bool   AttachContentOnly = true; 
		public bool   AttachDocument = false;
		public bool   FormatDocumentAsRTF = true;
		public bool   EMailOnOwn = false; 
		public bool   EMailOnAssign = false;
	}
}
