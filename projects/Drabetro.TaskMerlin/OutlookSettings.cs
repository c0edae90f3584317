/*
 * Serializable options: item and attachment hyperlink flags on by default, with an empty
 * attachments folder.
 */
namespace Drabetro.TaskMerlin
{
	using System;

	[Serializable]
	public class OutlookSettings
	{
		public bool AddItemHyperlink = true;
		public bool AddAttachmentHyperlinks = true;
		public string AttachmentsFolder = String.Empty;
	}
}
