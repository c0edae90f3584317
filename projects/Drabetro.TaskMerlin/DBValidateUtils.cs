/*
 * Upgrades an existing database in place, one step per internal method. It converts stored filter
 * templates and sort templates from column captions to numeric column IDs, and renames Document to
 * Item in filters, settings, permissions and item content. It also re-encodes legacy-compressed
 * images and moves type, status, priority and impact values onto IDs described by a new Attribute
 * table. Most steps load one table, walk its rows through a DataView, compute new text and write
 * it with ExecuteSQL by row key, then unload the table. UpgradeDatabase shifts stored IDs, fills
 * the Attribute table and then shifts IDs inside actor view settings, which it finds under the
 * setting name CustomDocumentTypes that RenameActorSettings renames.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Images.Index;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// All members are static and no field holds state, so steps pass information to each other
	/// only through the database rows each one leaves behind.
	/// </summary>
	public class DBValidateUtils
	{
		/// <summary>
		/// Rewrites Template and SortByTemplate of every filter row, replacing known column
		/// captions with the integer value of the matching ItemColumn; both columns are written for
		/// every row whether or not the text changed.
		/// </summary>
		internal static void RewriteFilterTemplates(DocDB a)
		{
			// The Filter table is loaded here and unloaded after the loop; rows are only read, and
			// the new text goes to the database through ExecuteSQL rather than into the loaded
			// row.
			a.Tables.Filter.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Filter.DSTable);
			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.FilterRow	drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.FilterRow)drv.Row;
				string	Template			=	ConvertTemplate(drow.Template);
				string	SortByTemplate		=	ConvertSortByTemplate(drow.SortByTemplate);
				// The filter ID is concatenated into the statement, while the new template goes to
				// ExecuteSQL with a parameter name for the ? placeholder.
				string	sql					=	"UPDATE Filter SET Template = ? WHERE FilterID = " + drow.FilterID.ToString();
				a.ExecuteSQL(sql, "Template", Template);
				sql							=	"UPDATE Filter SET SortByTemplate = ? WHERE FilterID = " + drow.FilterID.ToString();
				a.ExecuteSQL(sql, "SortByTemplate", SortByTemplate);
			}

			a.Tables.Filter.UnloadData();
		}

		/// <summary>
		/// Applies each caption-to-ID replacement in turn. ConvertTemplateColumn matches a caption
		/// only with a pipe on each side, so a caption inside a longer one, such as Status in
		/// Linked To Status, is not touched, and the order of these calls does not change the
		/// result.
		/// </summary>
		private static string ConvertTemplate(string t)
		{
			// A caption preceded by a prefix in the same field, such as Parent:Status, is not
			// matched, because the opening pipe must come directly before the caption.
			t	=	ConvertTemplateColumn(t, "#Type", ItemColumn.ItemTypeID);
			t	=	ConvertTemplateColumn(t, "Type", ItemColumn.ItemTypeName);
			t	=	ConvertTemplateColumn(t, "#Status", ItemColumn.StatusID);
			t	=	ConvertTemplateColumn(t, "Status", ItemColumn.Status);
			t	=	ConvertTemplateColumn(t, "Linked To Status", ItemColumn.LinkedToStatus);
			t	=	ConvertTemplateColumn(t, "Priority", ItemColumn.Priority);
			t	=	ConvertTemplateColumn(t, "Impact", ItemColumn.Impact);
			t	=	ConvertTemplateColumn(t, "#Created By", ItemColumn.CreatedByID);
			t	=	ConvertTemplateColumn(t, "Created By", ItemColumn.CreatedBy);
			t	=	ConvertTemplateColumn(t, "#Modified By", ItemColumn.ModifiedByID);
			t	=	ConvertTemplateColumn(t, "Modified By", ItemColumn.ModifiedBy);
			t	=	ConvertTemplateColumn(t, "#Owned By", ItemColumn.OwnedByID);
			t	=	ConvertTemplateColumn(t, "Owned By", ItemColumn.OwnedBy);
			t	=	ConvertTemplateColumn(t, "#Assigned To", ItemColumn.AssignedToID);
			t	=	ConvertTemplateColumn(t, "Assigned To", ItemColumn.AssignedTo);
			t	=	ConvertTemplateColumn(t, "Created", ItemColumn.DateCreated);
			t	=	ConvertTemplateColumn(t, "Modified", ItemColumn.DateModified);
			t	=	ConvertTemplateColumn(t, "Start Date", ItemColumn.DateStart);
			t	=	ConvertTemplateColumn(t, "End Date", ItemColumn.DateEnd);
			t	=	ConvertTemplateColumn(t, "Due Date", ItemColumn.DateDue);
			t	=	ConvertTemplateColumn(t, "Notify Date", ItemColumn.DateNotify);
			t	=	ConvertTemplateColumn(t, "My Reminder Date", ItemColumn.DateReminder);
			t	=	ConvertTemplateColumn(t, "Recurrence Date", ItemColumn.DateRecurrence);
			t	=	ConvertTemplateColumn(t, "Completed Date", ItemColumn.DateCompleted);
			t	=	ConvertTemplateColumn(t, "Time Estimated", ItemColumn.TimeEstimated);
			t	=	ConvertTemplateColumn(t, "Time Spent", ItemColumn.TimeSpent);
			t	=	ConvertTemplateColumn(t, "Time Left", ItemColumn.TimeRemaining);
			t	=	ConvertTemplateColumn(t, "Total Time", ItemColumn.TotalTime);
			t	=	ConvertTemplateColumn(t, "Foreground Color", ItemColumn.ForeColor);
			t	=	ConvertTemplateColumn(t, "Background Color", ItemColumn.BackColor);
			t	=	ConvertTemplateColumn(t, "#Document", ItemColumn.ItemID);
			t	=	ConvertTemplateColumn(t, "#Parent Document", ItemColumn.ParentItemID);
			t	=	ConvertTemplateColumn(t, "#Owner Document", ItemColumn.OwnerItemID);
			t	=	ConvertTemplateColumn(t, "#Linked To Document", ItemColumn.LinkedToItemID);
			t	=	ConvertTemplateColumn(t, "Summary", ItemColumn.Summary);
			t	=	ConvertTemplateColumn(t, "Parent Summary", ItemColumn.ParentSummary);
			t	=	ConvertTemplateColumn(t, "Owner Document Summary", ItemColumn.OwnerItemSummary);
			t	=	ConvertTemplateColumn(t, "Linked To Summary", ItemColumn.LinkedToSummary);
			t	=	ConvertTemplateColumn(t, "Folder", ItemColumn.Folder);
			t	=	ConvertTemplateColumn(t, "Linked", ItemColumn.Linked);
			t	=	ConvertTemplateColumn(t, "Archived", ItemColumn.Archived);
			t	=	ConvertTemplateColumn(t, "Deleted", ItemColumn.Deleted);
			t	=	ConvertTemplateColumn(t, "Owner Document", ItemColumn.IsOwnerItem);
			t	=	ConvertTemplateColumn(t, "Progress", ItemColumn.Progress);
			t	=	ConvertTemplateColumn(t, "Content", ItemColumn.Content);
			t	=	ConvertTemplateColumn(t, "Tag", ItemColumn.Tag);
			t	=	ConvertTemplateColumn(t, "Order", ItemColumn.DefaultOrder);

			return t;
		}

		/// <summary>
		/// Uses the same captions as ConvertTemplate, but ConvertSortByTemplateColumn needs only a
		/// pipe after the caption, so a short caption also matches the end of a longer one; each
		/// longer caption that ends with a shorter one is therefore replaced first.
		/// </summary>
		private static string ConvertSortByTemplate(string t)
		{
			// #Type comes before Type; otherwise Type| inside #Type| would be converted first,
			// leaving # in front of the type-name ID.
			t	=	ConvertSortByTemplateColumn(t, "#Type", ItemColumn.ItemTypeID);
			t	=	ConvertSortByTemplateColumn(t, "Type", ItemColumn.ItemTypeName);
			t	=	ConvertSortByTemplateColumn(t, "#Status", ItemColumn.StatusID);
			// Linked To Status is placed before Status so that Linked To Status| is converted
			// whole instead of becoming Linked To followed by the Status ID.
			t	=	ConvertSortByTemplateColumn(t, "Linked To Status", ItemColumn.LinkedToStatus);
			t	=	ConvertSortByTemplateColumn(t, "Status", ItemColumn.Status);
			// Sorting by Priority and Impact maps to PriorityOrder and ImpactOrder, while the
			// display template maps the same captions to Priority and Impact.
			t	=	ConvertSortByTemplateColumn(t, "Priority", ItemColumn.PriorityOrder);
			t	=	ConvertSortByTemplateColumn(t, "Impact", ItemColumn.ImpactOrder);
			t	=	ConvertSortByTemplateColumn(t, "#Created By", ItemColumn.CreatedByID);
			t	=	ConvertSortByTemplateColumn(t, "Created By", ItemColumn.CreatedBy);
			t	=	ConvertSortByTemplateColumn(t, "#Modified By", ItemColumn.ModifiedByID);
			t	=	ConvertSortByTemplateColumn(t, "Modified By", ItemColumn.ModifiedBy);
			t	=	ConvertSortByTemplateColumn(t, "#Owned By", ItemColumn.OwnedByID);
			t	=	ConvertSortByTemplateColumn(t, "Owned By", ItemColumn.OwnedBy);
			t	=	ConvertSortByTemplateColumn(t, "#Assigned To", ItemColumn.AssignedToID);
			t	=	ConvertSortByTemplateColumn(t, "Assigned To", ItemColumn.AssignedTo);
			t	=	ConvertSortByTemplateColumn(t, "Created", ItemColumn.DateCreated);
			t	=	ConvertSortByTemplateColumn(t, "Modified", ItemColumn.DateModified);
			t	=	ConvertSortByTemplateColumn(t, "Start Date", ItemColumn.DateStart);
			t	=	ConvertSortByTemplateColumn(t, "End Date", ItemColumn.DateEnd);
			t	=	ConvertSortByTemplateColumn(t, "Due Date", ItemColumn.DateDue);
			t	=	ConvertSortByTemplateColumn(t, "Notify Date", ItemColumn.DateNotify);
			t	=	ConvertSortByTemplateColumn(t, "My Reminder Date", ItemColumn.DateReminder);
			t	=	ConvertSortByTemplateColumn(t, "Recurrence Date", ItemColumn.DateRecurrence);
			t	=	ConvertSortByTemplateColumn(t, "Completed Date", ItemColumn.DateCompleted);
			t	=	ConvertSortByTemplateColumn(t, "Time Estimated", ItemColumn.TimeEstimated);
			t	=	ConvertSortByTemplateColumn(t, "Time Spent", ItemColumn.TimeSpent);
			t	=	ConvertSortByTemplateColumn(t, "Time Left", ItemColumn.TimeRemaining);
			t	=	ConvertSortByTemplateColumn(t, "Total Time", ItemColumn.TotalTime);
			t	=	ConvertSortByTemplateColumn(t, "Foreground Color", ItemColumn.ForeColor);
			t	=	ConvertSortByTemplateColumn(t, "Background Color", ItemColumn.BackColor);
			t	=	ConvertSortByTemplateColumn(t, "#Document", ItemColumn.ItemID);
			t	=	ConvertSortByTemplateColumn(t, "#Parent Document", ItemColumn.ParentItemID);
			t	=	ConvertSortByTemplateColumn(t, "#Owner Document", ItemColumn.OwnerItemID);
			t	=	ConvertSortByTemplateColumn(t, "#Linked To Document", ItemColumn.LinkedToItemID);
			// The three longer summary captions run before Summary so that their trailing Summary|
			// is not converted on its own.
			t	=	ConvertSortByTemplateColumn(t, "Parent Summary", ItemColumn.ParentSummary);
			t	=	ConvertSortByTemplateColumn(t, "Owner Document Summary", ItemColumn.OwnerItemSummary);
			t	=	ConvertSortByTemplateColumn(t, "Linked To Summary", ItemColumn.LinkedToSummary);
			t	=	ConvertSortByTemplateColumn(t, "Summary", ItemColumn.Summary);
			t	=	ConvertSortByTemplateColumn(t, "Folder", ItemColumn.Folder);
			t	=	ConvertSortByTemplateColumn(t, "Linked", ItemColumn.Linked);
			t	=	ConvertSortByTemplateColumn(t, "Archived", ItemColumn.Archived);
			t	=	ConvertSortByTemplateColumn(t, "Deleted", ItemColumn.Deleted);
			t	=	ConvertSortByTemplateColumn(t, "Owner Document", ItemColumn.IsOwnerItem);
			t	=	ConvertSortByTemplateColumn(t, "Progress", ItemColumn.Progress);
			t	=	ConvertSortByTemplateColumn(t, "Content", ItemColumn.Content);
			t	=	ConvertSortByTemplateColumn(t, "Tag", ItemColumn.Tag);
			t	=	ConvertSortByTemplateColumn(t, "Order", ItemColumn.DefaultOrder);

			return t;
		}

		/// <summary>
		/// Example: t = a|Status|b gives a|N|b, where N is (int)ItemColumn.Status. Replace changes
		/// every such occurrence, and a caption that is not found leaves t unchanged.
		/// </summary>
		private static string ConvertTemplateColumn(string t, string sSource, ItemColumn col)
		{
			t	=	t.Replace("|" + sSource + "|", "|" + ((int)col).ToString() + "|");
			return t;
		}

		/// <summary>
		/// Example: Due Date|x becomes D|x, where D is (int)ItemColumn.DateDue. With no left
		/// delimiter, any text ending in the caption just before a pipe is converted too.
		/// </summary>
		private static string ConvertSortByTemplateColumn(string t, string sSource, ItemColumn col)
		{
			t	=	t.Replace(sSource + "|", ((int)col).ToString() + "|");
			return t;
		}

		/// <summary>
		/// Replaces sFind only where it stands as a whole word, using regex \b boundaries. sFind
		/// goes into the pattern unescaped, so regex metacharacters in it keep their regex meaning.
		/// Example: OwnerDocument=1 AND NotOwnerDocument becomes IsOwnerDocument=1 AND
		/// NotOwnerDocument, since there is no boundary between Not and Owner.
		/// </summary>
		private static string ReplaceWord(string sBefore, string sFind, string sReplace)
		{
			string	sPattern	=	"\\b" + sFind + "\\b";
			string	sAfter		=	Regex.Replace(sBefore, sPattern, sReplace);
			return sAfter;
		}
		private static string ReplaceWordInSortBy(string sBefore, string sFind, string sReplace)
		{
			return ReplaceWord(sBefore, sFind, sReplace);
		}

		/// <summary>
		/// Renames the word OwnerDocument to IsOwnerDocument in each filter's Query and SortBy.
		/// </summary>
		internal static void RewriteFilterQueries(DocDB a)
		{
			a.Tables.Filter.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Filter.DSTable);
			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.FilterRow	drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.FilterRow)drv.Row;
				// Already converted text stays as it is: IsOwnerDocument has no word boundary
				// before Owner, so a second run changes nothing.
				string	sQuery							=	ReplaceWord(drow.Query, "OwnerDocument", "IsOwnerDocument");
				string	sSortBy							=	ReplaceWordInSortBy(drow.SortBy, "OwnerDocument", "IsOwnerDocument");
				// Rows where neither text changed are skipped; when either changed, both Query and
				// SortBy are written.
				if ((sQuery != drow.Query) || (sSortBy != drow.SortBy))
				{
					string	sql	=	"UPDATE Filter SET Query = ? WHERE FilterID = " + drow.FilterID.ToString();
					a.ExecuteSQL(sql, "Query", sQuery);
					sql			=	"UPDATE Filter SET SortBy = ? WHERE FilterID = " + drow.FilterID.ToString();
					a.ExecuteSQL(sql, "SortBy", sSortBy);
				}
			}

			a.Tables.Filter.UnloadData();
		}

		/// <summary>
		/// Renumbers column IDs inside each filter's Template through RenumberTemplateColumns and
		/// writes Template and SortByTemplate back when the template text changed.
		/// </summary>
		internal static void RewriteFilterTemplateSettings(DocDB a)
		{
			a.Tables.Filter.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Filter.DSTable);
			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.FilterRow	drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.FilterRow)drv.Row;
				string	sTemplate			=	RenumberTemplateColumns(drow.Template);
				// SortByTemplate is taken as read, so only a difference in Template can trigger
				// the update, and the sort template is written back with its current value.
				string	sSortByTemplate		=	drow.SortByTemplate;
				if ((sTemplate != drow.Template) || (sSortByTemplate != drow.SortByTemplate))
				{
					string	sql		=	"UPDATE Filter SET Template = ? WHERE FilterID = " + drow.FilterID.ToString();
					a.ExecuteSQL(sql, "Template", sTemplate);
					sql				=	"UPDATE Filter SET SortByTemplate = ? WHERE FilterID = " + drow.FilterID.ToString();
					a.ExecuteSQL(sql, "SortByTemplate", sSortByTemplate);
				}
			}

			a.Tables.Filter.UnloadData();
		}

		/// <summary>
		/// Treats sData as pipe-separated records of six fields, where the third field holds a
		/// column ID that may carry a PARENT: or OWNER: prefix in any letter case. Each record is
		/// rebuilt with IDs 256 to 259 moved to 86 to 89 and the prefix written as Parent: or
		/// Owner:. Example: x|y|owner:258|a|b|c becomes x|y|Owner:88|a|b|c.
		/// </summary>
		private static string RenumberTemplateColumns(string sData)
		{
			if (sData == string.Empty)
			{
				return string.Empty;
			}

			string	sUpdatedData	=	string.Empty;
			string[]	tokens		=	sData.Split("|".ToCharArray());
			int	i	=	0;
			// Only whole records are read, and trailing tokens that make up fewer than six are
			// dropped from the result; for example, 8 tokens give one record and the last two are
			// lost.
			while (tokens.Length >= (i + 6))
			{
				try
				{
					ItemColumnMode	mode	=	ItemColumnMode.Self;
					string	sColumnName	=	tokens[i + 2];
					// The prefix test runs on the upper-cased text, so Parent:, PARENT: and
					// parent: all match, and Substring cuts the prefix by its length from the
					// original text.
					if (sColumnName.ToUpper().StartsWith("PARENT:"))
					{
						mode	=	ItemColumnMode.Parent;
						sColumnName	=	sColumnName.Substring("PARENT:".Length);
					}
					else if (sColumnName.ToUpper().StartsWith("OWNER:"))
					{
						mode	=	ItemColumnMode.OwnerItem;
						sColumnName	=	sColumnName.Substring("OWNER:".Length);
					}
					// A column field that is not an integer once the prefix is cut makes
					// Convert.ToInt32 throw; the empty catch then drops that whole record from the
					// result.
					int	iColumnID	=	Convert.ToInt32(sColumnName);

					// Only IDs 256, 257, 258 and 259 are renumbered; every other ID passes through
					// unchanged.
					switch (iColumnID)
					{
						case					  256: iColumnID					=													 86; break;
						case					  257: iColumnID					=													 87; break;
						case					  258: iColumnID					=													 88; break;
						case					  259: iColumnID					=													 89; break;
					}

					string	sConvertedColumnName	=	iColumnID.ToString();
					switch (mode)
					{
						case ItemColumnMode.Parent: sConvertedColumnName	=	"Parent:" + sConvertedColumnName; break;
						case ItemColumnMode.OwnerItem: sConvertedColumnName	=	"Owner:" + sConvertedColumnName; break;
					}

					// The rebuilt record keeps fields one, two and four to six as they were, and
					// only the third is replaced.
					string	c	=	tokens[i] + "|" +
									tokens[i + 1] + "|" +
									sConvertedColumnName + "|" +
									tokens[i + 3] + "|" +
									tokens[i + 4] + "|" +
									tokens[i + 5];

					// Records are joined by single pipes with no leading pipe, and a record
					// dropped by the catch leaves no empty gap.
					if (sUpdatedData == string.Empty)
					{
						sUpdatedData	=	c;
					}
					else
					{
						sUpdatedData	+=	"|" + c;
					}
				}
				catch
				{
				}

				// The index moves by six even after a failed record, so a bad record does not
				// shift the alignment of the records after it.
				i	+=	6;
			}

			return	sUpdatedData;
		}

		/// <summary>
		/// Renames DocumentSettings to ItemSettings in every item's Data and writes each row back
		/// unconditionally, then updates item content while the Item table is still loaded.
		/// </summary>
		internal static void UpgradeItemSettings(DocDB a)
		{
			a.Tables.Item.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Item.DSTable);

			foreach(DataRowView drv in dv)
			{
			    Drabetro.TaskMerlin.DB.DSDatabase.ItemRow	drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.ItemRow)drv.Row;
				string	sData					=	drow.Data;
				// Plain case-sensitive replacement, so every occurrence changes, including ones
				// embedded in longer words.
				sData							=	sData.Replace("DocumentSettings", "ItemSettings");
				string	sql						=	"UPDATE Item SET Data = ? WHERE ItemID = " + drow.ItemID.ToString();
				a.ExecuteSQL(sql, "Data", sData);
			}

			// UpgradeItemContent builds its view on the loaded Item table, so it has to run before
			// UnloadData.
			UpgradeItemContent(a);
			a.Tables.Item.UnloadData();
		}

		/// <summary>
		/// Replaces #DocumentID# with #ItemID# in every item's Content, decompressing before and
		/// recompressing after the replacement when the content is compressed, and reports progress
		/// for each item.
		/// </summary>
		private static void UpgradeItemContent(DocDB a)
		{
			System.Data.DataView dv	=	new DataView(a.Tables.Item.DSTable);
			dv.Sort					=	"ItemID";

			int	iCount		=	1;
			int	iTotal		=	dv.Count;

			foreach(DataRowView drv in dv)
			{
				// iCount starts at 1, so with 250 items the messages read 1 of 250 through 250 of
				// 250.
				a.MsgHandler.StartupInformation("Upgrading database (processing item " + iCount.ToString() + " of " + iTotal.ToString() + ")...");
				iCount++;

				Drabetro.TaskMerlin.DB.DSDatabase.ItemRow	drow		=	(Drabetro.TaskMerlin.DB.DSDatabase.ItemRow)drv.Row;
				// The Compressed bit in Flags tells whether Content has to be decoded before the
				// placeholder can be found.
				bool	bIsCompressed		=	(((drow.Flags & (int)DBItemRow.FlagFields.Compressed) != 0) ? true : false);
				string	sContent			=	string.Empty;
				if (bIsCompressed)
				{
					sContent	=	Compression.Decompress(drow.Content);
				}
				else
				{
					sContent	=	drow.Content;
				}

				sContent		=	sContent.Replace("#DocumentID#", "#ItemID#");
				// Content is compressed again so the stored form still matches the row's
				// Compressed flag; it is written even when no placeholder was found.
				if (bIsCompressed)
				{
					sContent	=	Compression.Compress(sContent);
				}

				string	sql		=	"UPDATE Item SET Content = ? WHERE ItemID = " + drow.ItemID.ToString();
				a.ExecuteSQL(sql, "Content", sContent);
			}

			a.MsgHandler.StartupInformation("Upgrading database...");
		}

		/// <summary>
		/// For each filter, replaces Document with Item and document with item in Name,
		/// Description, Query and SortBy, writing all four columns for every row. Example: My
		/// documents on Document types becomes My items on Item types, while DOCUMENT stays.
		/// </summary>
		internal static void RenameDocumentToItemInFilters(DocDB a)
		{
			a.Tables.Filter.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Filter.DSTable);

			foreach(DataRowView drv in dv)
			{
			   Drabetro.TaskMerlin.DB.DSDatabase.FilterRow	drow		=	(Drabetro.TaskMerlin.DB.DSDatabase.FilterRow)drv.Row;

			   string	sName		=	drow.Name.Replace("Document", "Item");
			   sName				=	sName.Replace("document", "item");
			   string	sql			=	"UPDATE Filter SET Name = ? WHERE FilterID = " + drow.FilterID.ToString();
			   a.ExecuteSQL(sql, "Name", sName);

			   string	sDescription		=	drow.Description.Replace("Document", "Item");
			   sDescription				=	sDescription.Replace("document", "item");
			   sql			=	"UPDATE Filter SET Description = ? WHERE FilterID = " + drow.FilterID.ToString();
			   a.ExecuteSQL(sql, "Description", sDescription);

			   // This is plain substring replacement, so IsOwnerDocument written by
			   // RewriteFilterQueries also becomes IsOwnerItem here.
			   string	sQuery		=	drow.Query.Replace("Document", "Item");
			   sQuery		=	sQuery.Replace("document", "item");
			   sql			=	"UPDATE Filter SET Query = ? WHERE FilterID = " + drow.FilterID.ToString();
			   a.ExecuteSQL(sql, "Query", sQuery);

			   string	sSortBy		=	drow.SortBy.Replace("Document", "Item");
			   sSortBy		=	sSortBy.Replace("document", "item");
			   sql			=	"UPDATE Filter SET SortBy = ? WHERE FilterID = " + drow.FilterID.ToString();
			   a.ExecuteSQL(sql, "SortBy", sSortBy);
			}

			a.Tables.Filter.UnloadData();
		}

		/// <summary>
		/// Replaces Document with Item in every permission's Data; unlike the filter step, only the
		/// capitalised form is replaced.
		/// </summary>
		internal static void RenameDocumentInPermissions(DocDB a)
		{
			a.Tables.Permission.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Permission.DSTable);

			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.PermissionRow drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.PermissionRow)drv.Row;
				string	sData		=	drow.Data.Replace("Document", "Item");
				string	sql			=	"UPDATE Permission SET Data = ? WHERE PermissionID = " + drow.PermissionID.ToString();
				a.ExecuteSQL(sql, "Data", sData);
			}

			a.Tables.Permission.UnloadData();
		}

		/// <summary>
		/// Replaces Document with Item in each actor's Options setting, then renames every
		/// CustomDocumentTypes setting to CustomItemTypes with one statement that does not depend
		/// on the loaded rows. UpdateFilterAttributes selects settings by the old name, so it can
		/// find them only before this rename takes effect.
		/// </summary>
		internal static void RenameActorSettings(DocDB a)
		{
			a.Tables.ActorSetting.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.ActorSetting.DSTable);

			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow)drv.Row;
				// The match ignores surrounding spaces, but the WHERE clause uses the stored name
				// exactly as it is, so it still addresses this row by actor and name.
				if (drow.Name.Trim() == "Options")
				{
					string	sData		=	drow.Data.Replace("Document", "Item");
					string	sql			=	"UPDATE ActorSetting SET Data = ? WHERE (ActorID = " + drow.ActorID.ToString() + ") AND (Name = '" + drow.Name + "')";
					a.ExecuteSQL(sql, "Data", sData);
				}
			}

			string	sql2		=	"UPDATE ActorSetting SET Name = 'CustomItemTypes' WHERE Name = 'CustomDocumentTypes'";
			a.ExecuteSQL(sql2);

			a.Tables.ActorSetting.UnloadData();
		}

		/// <summary>
		/// Replaces Document with Item in the Data of the DBOptions setting, addressing the row by
		/// its stored name.
		/// </summary>
		internal static void RenameSettingData(DocDB a)
		{
			a.Tables.Setting.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Setting.DSTable);

			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.SettingRow drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.SettingRow)drv.Row;
				if (drow.Name.Trim() == "DBOptions")
				{
					string	sData		=	drow.Data.Replace("Document", "Item");
					string	sql			=	"UPDATE Setting SET Data = ? WHERE Name = '" + drow.Name + "'";
					a.ExecuteSQL(sql, "Data", sData);
				}
			}

			a.Tables.Setting.UnloadData();
		}

		/// <summary>
		/// Sets every actor's password to the hash that ActorPasswordUtils.GenerateDBPassword gives for an empty
		/// string. After this step, every user signs in with an empty password.
		/// </summary>
		internal static void ResetActorPasswords(DocDB a)
		{
			a.Tables.Actor.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Actor.DSTable);

			foreach(DataRowView drv in dv)
			{
				Drabetro.TaskMerlin.DB.DSDatabase.ActorRow	drow	=	(Drabetro.TaskMerlin.DB.DSDatabase.ActorRow)drv.Row;
				// Each actor's own ID is passed along with the empty password, so every row gets
				// the value GenerateDBPassword computes for that ID.
				string							sHashedPassword	=	ActorPasswordUtils.GenerateDBPassword(drow.ActorID, string.Empty);
				string							sql				=	"UPDATE Actor SET [Password] = '" + sHashedPassword + "' WHERE ActorID = " + drow.ActorID.ToString();
				a.ExecuteSQL(sql);
			}

			a.Tables.Actor.UnloadData();
		}

		/// <summary>
		/// Re-encodes compressed item content from the legacy compression format to the current
		/// one, shows progress, and keeps the loaded rows in step with what is written.
		/// </summary>
		internal static void CompressItemImages(DocDB a)
		{
			a.Tables.Item.LoadData();
			System.Data.DataView dv	=	new DataView(a.Tables.Item.DSTable);

			// The view keeps only rows whose Flags value is at least 4; the progress total counts
			// all of those rows, including the ones the Compressed test below skips.
			string	sFilter	=	a.Tables.Item.DSTable.FlagsColumn.ColumnName + " >= 4";
			dv.RowFilter	=	sFilter;
			int	iCount		=	1;
			int	iTotal		=	dv.Count;
			foreach(DataRowView drv in dv)
			{
				a.MsgHandler.StartupInformation("Upgrading database (compressing image " + iCount.ToString() + " of " + iTotal.ToString() + ")...");
				iCount++;

				Drabetro.TaskMerlin.DB.DSDatabase.ItemRow	drow		=	(Drabetro.TaskMerlin.DB.DSDatabase.ItemRow)drv.Row;
				if ((drow.Flags & (int)DBItemRow.FlagFields.Compressed) != 0)
				{
					// Each converted row is decoded with CompressionLegacy and encoded again with
					// Compression, so this step expects the stored content to be in the legacy
					// format.
					string	sContentLegacy		=	CompressionLegacy.DecompressString(drow.Content);
					string	sContentCompressed	=	Compression.Compress(sContentLegacy);
					// Unlike the other steps, this one also updates the loaded row; the view
					// filters only on Flags, so changing Content during the loop does not move
					// rows into or out of the view.
					drow.Content				=	sContentCompressed;

					string	sql					=	"UPDATE Item SET Content = ? WHERE ItemID = " + drow.ItemID.ToString();
					a.ExecuteSQL(sql, "Content", sContentCompressed);
				}
			}

			a.MsgHandler.StartupInformation("Upgrading database...");
			a.Tables.Item.UnloadData();
		}

		/// <summary>
		/// Runs the ID migration in this order: shift the IDs stored on documents, insert the
		/// Attribute rows, then shift the IDs stored inside actor view settings.
		/// </summary>
		internal static void UpgradeDatabase(DocDB a)
		{
			UpdateAttributes(a);
			UpdateAttributesTable(a);
			UpdateFilterAttributes(a);
		}

		/// <summary>
		/// Loads ActorSetting once for both kinds: item types under CustomDocumentTypes with the
		/// ItemType base, and statuses under CustomStatuses with the StatusType base.
		/// </summary>
		private static void UpdateFilterAttributes(DocDB a)
		{
			a.Tables.ActorSetting.LoadData();

			UpdateFilterAttributes(a, DBAttributeClass.ItemType, "CustomDocumentTypes", AttributeIdBase.ItemType);
			UpdateFilterAttributes(a, DBAttributeClass.StatusType, "CustomStatuses", AttributeIdBase.StatusType);

			a.Tables.ActorSetting.UnloadData();
		}

		/// <summary>
		/// For each actor setting named sSettingName, treats Data as a list of tree nodes, shifts
		/// each numeric node by eIncrement through UpdateTree and writes the result back. A list
		/// that comes back empty is replaced by the full item type or status list. Rows are written
		/// one at a time, so a failure leaves the earlier rows already updated.
		/// </summary>
		private static void UpdateFilterAttributes(DocDB docDB, DBAttributeClass eClass, string sSettingName, AttributeIdBase	eIncrement)
		{
			DataView	dvOld		=	new DataView(docDB.Tables.ActorSetting.DSTable);
			dvOld.RowFilter			=	docDB.Tables.ActorSetting.DSTable.NameColumn.ColumnName + " = '" + sSettingName + "'";
			foreach (DataRowView drv in dvOld)
			{
				try
				{
					string								sString			=	((Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow) drv.Row).Data;
					// Wrapping the stored list as +( ... ) lets UpdateTree treat every stored
					// entry as a child of one parent node, so a list such as 3,5 is handled in a
					// single recursive call.
					string								sWrappedString	=	"+(" + sString + ")";
					string								sNewString		=	UpdateTree(sWrappedString, (int)eIncrement);
					// +() is the shortest wrapped result, at three characters; anything shorter
					// leaves the row unwritten.
					if (sNewString.Length >= 3)
					{
						// Dropping two leading characters and the last one removes the wrapper's
						// +( and ) when UpdateTree rebuilt it with no category between them; for
						// example, +(100003,100005) becomes 100003,100005.
						sNewString	=	sNewString.Substring(2, sNewString.Length - 3);

						if (sNewString.Length == 0)
						{
							// Tree was set with nothing selected
							if (eClass == DBAttributeClass.ItemType)
							{
								sNewString	=	Drabetro.TaskMerlin.Attributes.Utils.GetItemTypeList();
							}
							else if (eClass == DBAttributeClass.StatusType)
							{
								sNewString	=	Drabetro.TaskMerlin.Attributes.Utils.GetStatusTypeList();
							}
						}
						
						// Only the item type and status classes are written back; for any other
						// class the computed text is discarded.
						if ((eClass == DBAttributeClass.ItemType) || (eClass == DBAttributeClass.StatusType))
						{
							UpdateFilterAttributesRow(docDB, (Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow) drv.Row, sNewString);
						}
					}
				}
				catch (Exception x)
				{
					// Any failure on a row, including Invalid empty tree from UpdateTree, is
					// rethrown with the setting name and the original exception as inner
					// exception, which ends the loop at that row.
					throw new Exception("Failed to upgrade view setting (" + sSettingName + ")", x);
				}
			}
		}

		/// <summary>
		/// Writes one actor setting's Data, addressing the row by actor ID and exact stored name,
		/// with the new text passed as a parameter.
		/// </summary>
		private static void UpdateFilterAttributesRow(DocDB docDB, Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow	drow, string sData)
		{
			string	sql		=	"UPDATE ActorSetting SET Data = ? WHERE (ActorID = " + drow.ActorID.ToString() + ") AND (Name = '" + drow.Name + "')";
			docDB.ExecuteSQL(sql, "Data", sData);
		}

		/// <summary>
		/// Rebuilds a tree string node by node. A node starting with + becomes + category (
		/// children ); one starting with - keeps only its sign followed by its children; any other
		/// node is read as an integer and gets iIncrement added. Children are processed recursively
		/// and joined with commas, skipping any that come back empty. Example: leaf 7 with
		/// increment 199000 returns 199007.
		/// </summary>
		private static string UpdateTree(string sTree, int iIncrement)
		{
			string	sMergedTree			=	string.Empty;
			// An empty node is rejected instead of being returned empty, and
			// UpdateFilterAttributes wraps the resulting exception.
			if (sTree.Length == 0)
			{
				throw new Exception("Invalid empty tree");
			}

			bool				bParentExists	=	false;
			// Only a + node gets brackets around its children; the closing bracket is added after
			// the loop.
			if (sTree[0] == '+')
			{
				bParentExists					=	true;
				string	sCategoryID		=	TreeParser.GetCategoryID(sTree, true);
				sMergedTree							=	"+" + sCategoryID + "(";
			}
			else if (sTree[0] == '-')
			{
				sMergedTree						=	"-";
			}
			else
			{
				int	iNodeID		=	0;
				// A leaf that is not an integer counts as 0, so it comes back as the increment
				// itself; with the ItemType base, leaf abc becomes 100000.
				try { iNodeID = Convert.ToInt32(sTree); } catch {}
				iNodeID	+=	iIncrement;
				sMergedTree		=	iNodeID.ToString();
			}

			string								sChildTokens	=	TreeParser.GetChildTokens(sTree);
			string								sChildToken		=	TreeParser.GetToken(sChildTokens);
			bool								bNeedComma		=	false;
			while (sChildToken != string.Empty)
			{
				string	sChildMerge		=	UpdateTree(sChildToken, iIncrement);
				if (sChildMerge != string.Empty)
				{
					if (bNeedComma)
					{
						sMergedTree			+=	",";
					}

					sMergedTree	+=	sChildMerge;
					bNeedComma	=	true;
				}

				// Cuts the processed token and one separator character from the front. Example:
				// with 12,7 the token 12 leaves 7 because 4 > 3; then token 7 leaves nothing
				// because 1 is not greater than 2, and the loop ends.
				if (sChildTokens.Length > (sChildToken.Length + 1))
				{
					sChildTokens		=	sChildTokens.Substring(sChildToken.Length + 1);
				}
				else
				{
					sChildTokens		=	string.Empty;
				}

				sChildToken			=	TreeParser.GetToken(sChildTokens);
			}

            if (bParentExists)
			{
				sMergedTree		+=	")";
			}

			return		sMergedTree;
		}

		/// <summary>
		/// Shifts the type and status IDs stored on documents into attribute ranges and maps
		/// priority and impact image values onto new attribute IDs. Example: type 3 becomes 100003
		/// and status 1005 becomes 200005.
		/// </summary>
		private static void UpdateAttributes(DocDB a)
		{
			UpdateAttribute(a, "DocumentTypeID", 0, AttributeIdBase.ItemType);
			// The status column name comes from the Item table schema, but the statement updates
			// the Document table, so both must use that column name.
			UpdateAttribute(a, a.Tables.Item.DSTable.StatusIDColumn.ColumnName, 1000, AttributeIdBase.StatusType);

			UpdatePriorityAttribute(a, a.Tables.Item.DSTable.PriorityIDColumn);
			UpdateImpactAttribute(a, a.Tables.Item.DSTable.ImpactIDColumn);
		}

		/// <summary>
		/// Adds eIncrement to sColumnName on every Document row whose value lies in
		/// [iMinAttributeID, iMinAttributeID + 1000). Shifted values land far above that range, so
		/// a second run leaves them alone.
		/// </summary>
		private static void UpdateAttribute(DocDB a, string sColumnName, int iMinAttributeID, AttributeIdBase eIncrement)
		{
			string	sql		=	"UPDATE Document SET " + sColumnName + " = " + sColumnName + " + " + ((int)eIncrement).ToString() + " WHERE (" + sColumnName + " >= " + iMinAttributeID.ToString() + ") AND (" + sColumnName + " < " + (iMinAttributeID + 1000).ToString() + ")";
			a.ExecuteSQL(sql);
		}

		/// <summary>
		/// Maps each stored PriorityLevelImage value to a new ID counting up from 300000, in the
		/// order None, Lowest, Low, Medium, High, Highest, giving 300000 to 300005.
		/// </summary>
		private static void UpdatePriorityAttribute(DocDB a, DataColumn	dc)
		{
			// These IDs and their order must match the priority rows that UpdateAttributesTable
			// inserts from 300000, or documents would point at the wrong priority.
			int	i	=	300000;
			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.None, i++);

			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.Lowest, i++);
			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.Low, i++);
			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.Medium, i++);
			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.High, i++);
			UpdateAttribute(a, dc, Images.Index.PriorityLevelImage.Highest, i++);
		}

		/// <summary>
		/// Sets dc to iValue on each Document row whose current value equals the integer value of
		/// the priority image.
		/// </summary>
		private static void UpdateAttribute(DocDB a, DataColumn dc, Images.Index.PriorityLevelImage	aoPriority, int iValue)
		{
			string	sql		=	"UPDATE Document SET " + dc.ColumnName + " = " + iValue.ToString() + " WHERE " + dc.ColumnName + " = " + ((int)aoPriority).ToString();
			a.ExecuteSQL(sql);
		}

		/// <summary>
		/// Uses the same scheme for impact: SeverityImage values None to Extreme become 400000 to
		/// 400006, matching the impact rows UpdateAttributesTable inserts.
		/// </summary>
		private static void UpdateImpactAttribute(DocDB a, DataColumn	dc)
		{
			int	i	=	400000;
			UpdateAttribute(a, dc, Images.Index.SeverityImage.None, i++);

			UpdateAttribute(a, dc, Images.Index.SeverityImage.Trivial, i++);
			UpdateAttribute(a, dc, Images.Index.SeverityImage.Minor, i++);
			UpdateAttribute(a, dc, Images.Index.SeverityImage.Moderate, i++);
			UpdateAttribute(a, dc, Images.Index.SeverityImage.Major, i++);
			UpdateAttribute(a, dc, Images.Index.SeverityImage.Critical, i++);
			UpdateAttribute(a, dc, Images.Index.SeverityImage.Extreme, i++);
		}

		private static void UpdateAttribute(DocDB a, DataColumn dc, Images.Index.SeverityImage aiImpact, int iValue)
		{
			string	sql		=	"UPDATE Document SET " + dc.ColumnName + " = " + iValue.ToString() + " WHERE " + dc.ColumnName + " = " + ((int)aiImpact).ToString();
			a.ExecuteSQL(sql);
		}

		/// <summary>
		/// Inserts one Attribute row from literal values, with the database's NOW() as DateStamp
		/// and the name placed between single quotes.
		/// </summary>
		private static void InsertAttribute(DocDB a, int iAttributeID, int iParentAttributeID, string sName, int iImageID, int iDefaultOrder, int iFlags)
		{
			string	sql		=	"INSERT INTO `Attribute` (`AttributeID`, `ParentAttributeID`, `Name`, `ImageID`, `DefaultOrder`, `Flags`, `DateStamp`) VALUES (" + iAttributeID.ToString() + ", " + iParentAttributeID.ToString() + ", '" + sName + "', " + iImageID.ToString() + ", " + iDefaultOrder.ToString() + ", " + iFlags.ToString() + ", NOW())";
			a.ExecuteSQL(sql);
		}

		/// <summary>
		/// Inserts one Attribute row for an item type: the enum value becomes AttributeID, the
		/// ItemTypeImage value becomes ImageID, and DefaultOrder is 0.
		/// </summary>
		private static void UpdateAttribute(DocDB docDB, Attributes.DocumentType at, int iParentAttributeID, string	sName, ItemTypeImage	ii, int	iFlags)
		{
			// Attributes.DocumentType holds the attribute IDs themselves (the old type kinds plus
			// the ItemType base), the values UpdateAttribute shifts stored kinds to.
			InsertAttribute(docDB, (int)at, iParentAttributeID, sName, (int)ii, 0, iFlags);
		}

		/// <summary>
		/// Inserts one Attribute row for a status kind, using its enum value as AttributeID and the
		/// ActionImage value as ImageID, with DefaultOrder 0.
		/// </summary>
		private static void UpdateAttribute(DocDB docDB, Attributes.StatusType sk, int iParentAttributeID, string sName, ActionImage ai, int iFlags)
		{
			InsertAttribute(docDB, (int)sk, iParentAttributeID, sName, (int)ai, 0, iFlags);
		}

		/// <summary>
		/// Inserts one priority or impact row, through this overload or the next, with an explicit
		/// ID and DefaultOrder and with Flags set to 0.
		/// </summary>
		private static void UpdateAttribute(DocDB docDB, int iAttributeID, int iParentAttributeID, string sName, PriorityLevelImage pi, int iDefaultOrder)
		{
			InsertAttribute(docDB, iAttributeID, iParentAttributeID, sName, (int)pi, iDefaultOrder, 0);
		}

		private static void UpdateAttribute(DocDB docDB, int iAttributeID, int iParentAttributeID, string sName, SeverityImage si, int iDefaultOrder)
		{
			InsertAttribute(docDB, iAttributeID, iParentAttributeID, sName, (int)si, iDefaultOrder, 0);
		}

		/// <summary>
		/// Fills the Attribute table as a tree: a root, four category rows under it, then type,
		/// status, priority and impact rows under their categories. The enum type in each call
		/// selects the overload, which decides where the AttributeID comes from and which image
		/// kind is stored.
		/// </summary>
		private static void UpdateAttributesTable(DocDB a)
		{
			int	iAttributeParent	=	1;
			// The root row has ID 1 and names itself as its own parent; categories 100, 200, 300
			// and 400 hang under it.
			InsertAttribute(a, 1, iAttributeParent, "Attribute", 0, 0, 0);
			InsertAttribute(a, 100, iAttributeParent, "Type", 0, 0, 0);
			InsertAttribute(a, 200, iAttributeParent, "Status", 0, 0, 0);
			InsertAttribute(a, 300, iAttributeParent, "Priority", 0, 0, 0);
			InsertAttribute(a, 400, iAttributeParent, "Impact", 0, 0, 0);

			// Item types go under parent 100, each with its enum value as ID; the last argument is
			// the Flags value stored for the row.
			iAttributeParent	=	100;
			UpdateAttribute(a, Attributes.DocumentType.FileFolder, iAttributeParent, "Folder", ItemTypeImage.FileFolder, 2);
			UpdateAttribute(a, Attributes.DocumentType.Project, iAttributeParent, "Project", ItemTypeImage.Project, 2);
			UpdateAttribute(a, Attributes.DocumentType.Information, iAttributeParent, "Information", ItemTypeImage.InformationQuote, 0);
			UpdateAttribute(a, Attributes.DocumentType.Question, iAttributeParent, "Question", ItemTypeImage.QuestionMark, 0);
			UpdateAttribute(a, Attributes.DocumentType.Idea, iAttributeParent, "Idea", ItemTypeImage.LightBulb, 0);
			UpdateAttribute(a, Attributes.DocumentType.Development, iAttributeParent, "Development", ItemTypeImage.Development, 0);
			UpdateAttribute(a, Attributes.DocumentType.Bug, iAttributeParent, "Bug", ItemTypeImage.GreenBug, 0);
			UpdateAttribute(a, Attributes.DocumentType.Enhancement, iAttributeParent, "Enhancement", ItemTypeImage.GreenPlus, 0);
			UpdateAttribute(a, Attributes.DocumentType.NewFeature, iAttributeParent, "New Feature", ItemTypeImage.Cogs, 0);
			UpdateAttribute(a, Attributes.DocumentType.Task, iAttributeParent, "Task", ItemTypeImage.TaskIcon, 0);
			UpdateAttribute(a, Attributes.DocumentType.AdminTask, iAttributeParent, "Admin Task", ItemTypeImage.WhiteEnvelope, 0);
			UpdateAttribute(a, Attributes.DocumentType.Desktop, iAttributeParent, "Desktop", ItemTypeImage.Desktop, 3);
			UpdateAttribute(a, Attributes.DocumentType.Projects, iAttributeParent, "Projects", ItemTypeImage.ProjectsFolder, 3);
			UpdateAttribute(a, Attributes.DocumentType.Bin, iAttributeParent, "Bin", ItemTypeImage.RecyclingBin, 3);
			UpdateAttribute(a, Attributes.DocumentType.Archives, iAttributeParent, "Archives", ItemTypeImage.FilingCabinet, 3);
			UpdateAttribute(a, Attributes.DocumentType.Event, iAttributeParent, "Event", ItemTypeImage.Calendar, 0);
			UpdateAttribute(a, Attributes.DocumentType.Inventory, iAttributeParent, "Inventory", ItemTypeImage.ColoredList, 0);
			UpdateAttribute(a, Attributes.DocumentType.Meeting, iAttributeParent, "Meeting", ItemTypeImage.Silhouette, 0);
			UpdateAttribute(a, Attributes.DocumentType.Note, iAttributeParent, "Note", ItemTypeImage.Pencil, 0);
			UpdateAttribute(a, Attributes.DocumentType.Item, iAttributeParent, "Item", ItemTypeImage.ColoredBlocks, 0);
			UpdateAttribute(a, Attributes.DocumentType.Purchase, iAttributeParent, "Purchase", ItemTypeImage.ShoppingTrolley, 0);
			UpdateAttribute(a, Attributes.DocumentType.Sale, iAttributeParent, "Sale", ItemTypeImage.YellowTag, 0);
			UpdateAttribute(a, Attributes.DocumentType.Errand, iAttributeParent, "Errand", ItemTypeImage.BlueMan, 0);
			UpdateAttribute(a, Attributes.DocumentType.Experiment, iAttributeParent, "Experiment", ItemTypeImage.Flasks, 0);
			UpdateAttribute(a, Attributes.DocumentType.Reading, iAttributeParent, "Reading", ItemTypeImage.OpenBook, 0);
			UpdateAttribute(a, Attributes.DocumentType.Research, iAttributeParent, "Research", ItemTypeImage.RedBook, 0);
			UpdateAttribute(a, Attributes.DocumentType.Investigation, iAttributeParent, "Investigation", ItemTypeImage.MagnifiedBook, 0);
			UpdateAttribute(a, Attributes.DocumentType.Appointment, iAttributeParent, "Appointment", ItemTypeImage.Clock, 0);
			UpdateAttribute(a, Attributes.DocumentType.Request, iAttributeParent, "Request", ItemTypeImage.Megaphone, 0);
			UpdateAttribute(a, Attributes.DocumentType.Report, iAttributeParent, "Report", ItemTypeImage.BarGraphSheet, 0);
			UpdateAttribute(a, Attributes.DocumentType.Analysis, iAttributeParent, "Analysis", ItemTypeImage.BarGraph, 0);
			UpdateAttribute(a, Attributes.DocumentType.Highlight, iAttributeParent, "Highlight", ItemTypeImage.StarOrange, 0);
			UpdateAttribute(a, Attributes.DocumentType.Quote, iAttributeParent, "Quote", ItemTypeImage.QuoteBubble, 0);
			UpdateAttribute(a, Attributes.DocumentType.Order, iAttributeParent, "Order", ItemTypeImage.PenAndPaper, 0);
			UpdateAttribute(a, Attributes.DocumentType.Invoice, iAttributeParent, "Invoice", ItemTypeImage.Form, 0);
			UpdateAttribute(a, Attributes.DocumentType.Receipt, iAttributeParent, "Receipt", ItemTypeImage.CashRegister, 0);
			UpdateAttribute(a, Attributes.DocumentType.TelephoneCall, iAttributeParent, "Telephone Call", ItemTypeImage.Telephone, 0);
			UpdateAttribute(a, Attributes.DocumentType.Design, iAttributeParent, "Design", ItemTypeImage.DraftsMan, 0);
            UpdateAttribute(a, Attributes.DocumentType.PCTask, iAttributeParent, "PC Task", ItemTypeImage.PC, 0);
			UpdateAttribute(a, Attributes.DocumentType.LabTask, iAttributeParent, "Lab Task", ItemTypeImage.Beaker, 0);
            UpdateAttribute(a, Attributes.DocumentType.EMail, iAttributeParent, "E-Mail", ItemTypeImage.OrangeEMail, 0);
            UpdateAttribute(a, Attributes.DocumentType.Test, iAttributeParent, "Test", ItemTypeImage.Lightning, 0);
            UpdateAttribute(a, Attributes.DocumentType.Specification, iAttributeParent, "Specification", ItemTypeImage.MultipleSheets, 0);
            UpdateAttribute(a, Attributes.DocumentType.Person, iAttributeParent, "Person", ItemTypeImage.Person, 0);

			// Statuses go under parent 200, and the None entry gets an empty name.
			iAttributeParent	=	200;
			UpdateAttribute(a, Attributes.StatusType.None, iAttributeParent, "", ActionImage.None, 0);
			UpdateAttribute(a, Attributes.StatusType.NotStarted, iAttributeParent, "Not Started", ActionImage.Plain, 0);
			UpdateAttribute(a, Attributes.StatusType.InProgress, iAttributeParent, "In Progress", ActionImage.Hand, 0);
			UpdateAttribute(a, Attributes.StatusType.Completed, iAttributeParent, "Completed", ActionImage.CheckGreenCircle, 4);
			UpdateAttribute(a, Attributes.StatusType.Pending, iAttributeParent, "Pending", ActionImage.RedArrow, 0);
			UpdateAttribute(a, Attributes.StatusType.Deferred, iAttributeParent, "Deferred", ActionImage.Clock, 0);
			UpdateAttribute(a, Attributes.StatusType.Cancelled, iAttributeParent, "Cancelled", ActionImage.RedCross, 0);
			UpdateAttribute(a, Attributes.StatusType.Opened, iAttributeParent, "Opened", ActionImage.Plain, 0);
			UpdateAttribute(a, Attributes.StatusType.Investigation, iAttributeParent, "Investigation", ActionImage.MagnifyingGlass, 0);
			UpdateAttribute(a, Attributes.StatusType.Planning, iAttributeParent, "Planning", ActionImage.Objects, 0);
			UpdateAttribute(a, Attributes.StatusType.Specification, iAttributeParent, "Specification", ActionImage.Schema, 0);
			UpdateAttribute(a, Attributes.StatusType.Design, iAttributeParent, "Design", ActionImage.Ruler, 0);
			UpdateAttribute(a, Attributes.StatusType.Reviewed, iAttributeParent, "Reviewed", ActionImage.TickOrange, 0);
			UpdateAttribute(a, Attributes.StatusType.Construction, iAttributeParent, "Construction", ActionImage.Cog, 0);
			UpdateAttribute(a, Attributes.StatusType.Resolved, iAttributeParent, "Resolved", ActionImage.CheckCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.Verified, iAttributeParent, "Verified", ActionImage.CheckCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.Closed, iAttributeParent, "Closed", ActionImage.CheckGreenCircle, 4);
			UpdateAttribute(a, Attributes.StatusType.Testing, iAttributeParent, "Testing", ActionImage.LargeQuestionMark, 0);
			UpdateAttribute(a, Attributes.StatusType.Reopened, iAttributeParent, "Reopened", ActionImage.Warning, 0);
			UpdateAttribute(a, Attributes.StatusType.Experimentation, iAttributeParent, "Experimentation", ActionImage.Beaker, 0);
			UpdateAttribute(a, Attributes.StatusType.Analysis, iAttributeParent, "Analysis", ActionImage.LineGraph, 0);
			UpdateAttribute(a, Attributes.StatusType.Writing, iAttributeParent, "Writing", ActionImage.Ledger, 0);
			UpdateAttribute(a, Attributes.StatusType.Incubating, iAttributeParent, "Incubating", ActionImage.DigitalTimer, 0);
			UpdateAttribute(a, Attributes.StatusType.Requested, iAttributeParent, "Requested", ActionImage.Scroll, 0);
			UpdateAttribute(a, Attributes.StatusType.Approved, iAttributeParent, "Approved", ActionImage.TickOrange, 0);
			UpdateAttribute(a, Attributes.StatusType.Ordered, iAttributeParent, "Ordered", ActionImage.World, 0);
			UpdateAttribute(a, Attributes.StatusType.Shipped, iAttributeParent, "Shipped", ActionImage.Box, 0);
			UpdateAttribute(a, Attributes.StatusType.Received, iAttributeParent, "Received", ActionImage.CheckGreenCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.Quoted, iAttributeParent, "Quoted", ActionImage.CheckCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.Invoiced, iAttributeParent, "Invoiced", ActionImage.CheckCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.Paid, iAttributeParent, "Paid", ActionImage.CheckGreenCircle, 0);
			UpdateAttribute(a, Attributes.StatusType.TestingUnit, iAttributeParent, "Unit Testing", ActionImage.GreenQuestionMark, 0);
			UpdateAttribute(a, Attributes.StatusType.TestingFunctional, iAttributeParent, "Functional Testing", ActionImage.BlueQuestionMark, 0);
			UpdateAttribute(a, Attributes.StatusType.TestingSystem, iAttributeParent, "System Testing", ActionImage.PurpleQuestionMark, 0);
			UpdateAttribute(a, Attributes.StatusType.TestingAcceptance, iAttributeParent, "Acceptance Testing", ActionImage.OrangeQuestionMark, 0);
			UpdateAttribute(a, Attributes.StatusType.TestingRelease, iAttributeParent, "Release Testing", ActionImage.RedQuestionMark, 0);

			// Priorities under parent 300 get IDs 300000 to 300005 and DefaultOrder 0 to 5, in the
			// same order UpdatePriorityAttribute maps them.
			iAttributeParent	=	300;
			int	i	=	300000;
			UpdateAttribute(a, i++, iAttributeParent, "", PriorityLevelImage.None, 0);
			UpdateAttribute(a, i++, iAttributeParent, "Lowest", PriorityLevelImage.Lowest, 1);
			UpdateAttribute(a, i++, iAttributeParent, "Low", PriorityLevelImage.Low, 2);
			UpdateAttribute(a, i++, iAttributeParent, "Medium", PriorityLevelImage.Medium, 3);
			UpdateAttribute(a, i++, iAttributeParent, "High", PriorityLevelImage.High, 4);
			UpdateAttribute(a, i++, iAttributeParent, "Highest", PriorityLevelImage.Highest, 5);

			// Impacts under parent 400 get IDs 400000 to 400006 and DefaultOrder 0 to 6, matching
			// UpdateImpactAttribute.
			iAttributeParent	=	400;
			i	=	400000;
			UpdateAttribute(a, i++, iAttributeParent, "", SeverityImage.None, 0);
			UpdateAttribute(a, i++, iAttributeParent, "Trivial", SeverityImage.Trivial, 1);
			UpdateAttribute(a, i++, iAttributeParent, "Minor", SeverityImage.Minor, 2);
			UpdateAttribute(a, i++, iAttributeParent, "Moderate", SeverityImage.Moderate, 3);
			UpdateAttribute(a, i++, iAttributeParent, "Major", SeverityImage.Major, 4);
			UpdateAttribute(a, i++, iAttributeParent, "Critical", SeverityImage.Critical, 5);
			UpdateAttribute(a, i++, iAttributeParent, "Extreme", SeverityImage.Extreme, 6);

			a.Tables.Attribute.UnloadData();
		}

		/// <summary>
		/// Performs the same insert as InsertAttribute but also sets ActorIDStamp, to 1.
		/// </summary>
		private static void InsertAttributeWithActor(DocDB a, int iAttributeID, int iParentAttributeID, string sName, int iImageID, int iDefaultOrder, int iFlags)
		{
			string	sql		=	"INSERT INTO `Attribute` (`AttributeID`, `ParentAttributeID`, `Name`, `ImageID`, `DefaultOrder`, `Flags`, `DateStamp`, `ActorIDStamp`) VALUES (" + iAttributeID.ToString() + ", " + iParentAttributeID.ToString() + ", '" + sName + "', " + iImageID.ToString() + ", " + iDefaultOrder.ToString() + ", " + iFlags.ToString() + ", NOW(), 1)";
			a.ExecuteSQL(sql);
		}

		private static void InsertContextAttribute(DocDB a, int iAttributeID, int iParentAttributeID, string sName, LocationImage iImageID, int iDefaultOrder)
		{
			InsertAttributeWithActor(a, iAttributeID, iParentAttributeID, sName, (int)iImageID, iDefaultOrder, 0);
		}

		/// <summary>
		/// Adds a Context category 500 under root 1 and five context rows under it; this step is
		/// separate from UpgradeDatabase and loads no table.
		/// </summary>
		internal static void InsertContextAttributes(DocDB a)
		{
			int	iAttributeParent	=	1;
			InsertAttributeWithActor(a, 500, iAttributeParent, "Context", 0, 0, 0);

			iAttributeParent	=	500;
			// Context IDs run from 500000 to 500004 with DefaultOrder 0 to 4, and the None entry
			// has an empty name.
			int	i	=	500000;
			InsertContextAttribute(a, i++, iAttributeParent, "", LocationImage.None, 0);
			InsertContextAttribute(a, i++, iAttributeParent, "Computer", LocationImage.Computer, 1);
			InsertContextAttribute(a, i++, iAttributeParent, "Online", LocationImage.Online, 2);
			InsertContextAttribute(a, i++, iAttributeParent, "Home", LocationImage.Home, 3);
			InsertContextAttribute(a, i++, iAttributeParent, "Office", LocationImage.Office, 4);
		}

		/// <summary>
		/// Offsets added to stored IDs when they move into attribute ranges; the sum, not the enum
		/// value itself, must land in the target range.
		/// </summary>
		private enum AttributeIdBase
		{
			ItemType		=	100000,	// 100000 - 198999
			/// <summary>
			/// Adding 199000 to status IDs 1000 to 1999 places them at 200000 to 200999.
			/// </summary>
			StatusType		=	199000,
			Priority		=	298000,
			Impact			=	397000
		}
	}
}
