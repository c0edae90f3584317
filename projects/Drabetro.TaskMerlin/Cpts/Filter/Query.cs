using System;
using System.Collections.Generic;
using System.Globalization;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin.Cpts.Filter
{
	/// <summary>
	/// Filter templates and queries. A template is a list of tokens between bars. The calendar
	/// filter's template holds its period as the values after "Is greater than" (start) and
	/// "Is less than" (end); the find filter's template holds the search text and which fields
	/// (summary, content, tag) are searched, as "|text|SCT|" with 1 or 0 for each field.
	/// </summary>
	internal class Query
	{
		private const string GreaterThan = "Is greater than";
		private const string LessThan = "Is less than";

		/// <summary>
		/// The period of a calendar filter template; MinValue where the template has none.
		/// </summary>
		internal static void GetCalendarFilterDates(string template, out DateTime start, out DateTime end)
		{
			start = DateTime.MinValue;
			end = DateTime.MinValue;
			string[] tokens = template.Split('|');
			for (int i = 0; i < tokens.Length - 1; i++)
			{
				if (tokens[i] == GreaterThan && start == DateTime.MinValue)
				{
					start = DateTime.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
				}
				else if (tokens[i] == LessThan && end == DateTime.MinValue)
				{
					end = DateTime.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
				}
			}
		}

		internal static string GetTemplate(string text, bool summary, bool content, bool tag)
		{
			return "|" + text.Replace("|", " ") + "|" + (summary ? "1" : "0") + (content ? "1" : "0") + (tag ? "1" : "0") + "|";
		}

		/// <summary>
		/// The search text of a find template, with its searched fields; an empty template
		/// searches the summary.
		/// </summary>
		internal static string ParseTemplate(string template, out bool summary, out bool content, out bool tag)
		{
			string[] tokens = template.Split('|');
			string fields = (tokens.Length > 2) ? tokens[2] : "100";
			summary = fields.Length > 0 && fields[0] == '1';
			content = fields.Length > 1 && fields[1] == '1';
			tag = fields.Length > 2 && fields[2] == '1';
			return (tokens.Length > 1) ? tokens[1] : string.Empty;
		}

		/// <summary>
		/// The find template in words, for the item grid's heading.
		/// </summary>
		internal static string QueryCpt(string template)
		{
			bool summary, content, tag;
			string text = ParseTemplate(template, out summary, out content, out tag);
			List<string> fields = new List<string>();
			if (summary) fields.Add("Summary");
			if (content) fields.Add("Content");
			if (tag) fields.Add("Tag");
			return "Find \"" + text + "\" in " + string.Join(", ", fields.ToArray());
		}

		/// <summary>
		/// Escapes a word for a LIKE pattern of a row filter: quotes are doubled and the wild
		/// card characters are bracketed.
		/// </summary>
		private static string LikeText(string word)
		{
			string result = string.Empty;
			foreach (char c in word)
			{
				if (c == '*' || c == '%' || c == '[' || c == ']')
					result += "[" + c + "]";
				else if (c == '\'')
					result += "''";
				else
					result += c;
			}
			return result;
		}

		/// <summary>
		/// The row filter of a find: the filter's search kind takes all words (AND), any word
		/// (OR), or else the whole text as one phrase; each word is looked for in every searched
		/// field.
		/// </summary>
		internal static string GetQuery(ItemFieldCptLayer fieldLayer, string text, bool summary, bool content, bool tag, FilterCpt cpt)
		{
			List<string> columns = new List<string>();
			if (summary) columns.Add(fieldLayer.FieldCpt(ItemColumn.Summary).Name);
			if (content) columns.Add(fieldLayer.FieldCpt(ItemColumn.ContentText).Name);
			if (tag) columns.Add(fieldLayer.FieldCpt(ItemColumn.Tag).Name);
			if (columns.Count == 0 || text.Trim() == string.Empty)
			{
				return string.Empty;
			}

			bool all = cpt.DBRow.Flags_SearchKindAll;
			bool any = cpt.DBRow.Flags_SearchKindAny;
			string[] words = (all || any) ? text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[] { text.Trim() };

			List<string> terms = new List<string>();
			foreach (string word in words)
			{
				List<string> matches = new List<string>();
				foreach (string column in columns)
				{
					matches.Add("[" + column + "] LIKE '%" + LikeText(word) + "%'");
				}
				terms.Add("(" + string.Join(" OR ", matches.ToArray()) + ")");
			}
			return "(" + string.Join(any ? " OR " : " AND ", terms.ToArray()) + ")";
		}
	}
}
