using System;
using System.IO;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Commands of the item content editors: paste (which takes Outlook items as well), items
	/// made from the selected text, and links to dropped files.
	/// </summary>
	internal class RichEditTools
	{
		internal static void Paste(DBCptLayers dbLayers, RichTextBoxEx rtb)
		{
			Utils.Outlook.PasteClipboardContent(dbLayers, rtb, Clipboard.GetDataObject());
		}

		/// <summary>
		/// Each non-empty line of the selected text becomes a new item in the inbox.
		/// </summary>
		internal static void CreateItems(DBCptLayers dbLayers, RichTextBoxEx rtb)
		{
			int count = 0;
			foreach (string line in rtb.SelectedText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (line.Trim() == string.Empty) continue;
				API.Item.Create(dbLayers.Item, line.Trim());
				count++;
			}
			if (count == 0)
			{
				throw new Exception("Select the text of the items to create, one item a line");
			}
			dbLayers.Item.StatusMessage("Created " + count + " item" + Utils.String.Plural(count) + " in the Inbox", Images.Index.MessageType.Information);
		}

		/// <summary>
		/// Inserts a link to each dropped file at the caret.
		/// </summary>
		internal static void CreateFilesItemRTB(DBCptLayers dbLayers, RichTextBoxEx rtb, string[] fileList)
		{
			if (rtb.ReadOnly) return;
			foreach (string file in fileList)
			{
				rtb.InsertLink(true, "Url", Path.GetFileName(file), file);
				rtb.SelectedText = " ";
			}
		}
	}
}
