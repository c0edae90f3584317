// Stand-in for the Jet database engine (part of stubs/OleDb): translates the Jet SQL forms the
// program issues into SQLite's dialect at execute time, and maps SQLite errors onto the Jet error
// numbers DBErrors reads. The command text itself is never changed.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		static readonly Regex Identity = new Regex(@"@@IDENTITY", RegexOptions.IgnoreCase);
		static readonly Regex Now = new Regex(@"\bNOW\s*\(\s*\)", RegexOptions.IgnoreCase);
		// DDL column types as the upgrade steps write them: a COUNTER key named in PRIMARY KEY(...)
		// becomes SQLite's rowid and numbers new rows; MEMO is case-insensitive text, as in the templates
		static readonly Regex Counter = new Regex(@"\bCOUNTER\b");
		static readonly Regex Memo = new Regex(@"\bMEMO\b");

		/// <summary>
		/// '…' literals pass unchanged, "…" literals become '…', #date# literals become
		/// 'yyyy-MM-dd HH:mm:ss', and outside literals @@IDENTITY, NOW() and the COUNTER and MEMO
		/// column types are replaced.
		/// </summary>
		internal static string Translate(string sql)
		{
			StringBuilder result = new StringBuilder();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"' || c == '#')
				{
					int end = LiteralEnd(sql, i);
					string body = sql.Substring(i + 1, Math.Max(0, end - i - 1));
					if (c == '\'')
						result.Append('\'').Append(body).Append('\'');
					else if (c == '"')
						result.Append('\'').Append(body.Replace("\"\"", "\"").Replace("'", "''")).Append('\'');
					else
						result.Append('\'').Append(DateTime.Parse(body, CultureInfo.InvariantCulture).ToString(DateFormat, CultureInfo.InvariantCulture)).Append('\'');
					i = end + 1;
					continue;
				}
				int next = i;
				while (next < sql.Length && sql[next] != '\'' && sql[next] != '"' && sql[next] != '#')
					next++;
				string chunk = Identity.Replace(sql.Substring(i, next - i), "last_insert_rowid()");
				chunk = Memo.Replace(Counter.Replace(chunk, "INTEGER"), "TEXT COLLATE NOCASE");
				result.Append(Now.Replace(chunk, "strftime('%Y-%m-%d %H:%M:%S','now','localtime')"));
				i = next;
			}
			return result.ToString();
		}

		/// <summary>
		/// The index of the quote closing the literal opened at start; a doubled quote stays inside.
		/// </summary>
		static int LiteralEnd(string sql, int start)
		{
			char quote = sql[start];
			int i = start + 1;
			while (i < sql.Length)
			{
				if (sql[i] == quote)
				{
					if (quote != '#' && i + 1 < sql.Length && sql[i + 1] == quote)
					{
						i += 2;
						continue;
					}
					return i;
				}
				i++;
			}
			return sql.Length;
		}

		/// <summary>
		/// The number of ? markers outside literals: OLE DB binds that many parameters by position.
		/// </summary>
		internal static int CountMarkers(string sql)
		{
			int count = 0;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'' || c == '"' || c == '#')
					i = LiteralEnd(sql, i);
				else if (c == '?')
					count++;
			}
			return count;
		}

		/// <summary>
		/// Jet never returns Int64; counts, maxima and keys come back as Int32.
		/// </summary>
		internal static object Narrow(object value)
		{
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
				return (int)(long)value;
			return value;
		}

		/// <summary>
		/// The HRESULT and Jet error number the Jet provider gives for the same failure.
		/// </summary>
		internal static OleDbException Error(SqliteException e)
		{
			string message = e.Message ?? string.Empty;
			switch (e.ErrorCode)
			{
				case SQLiteErrorCode.Error:
					if (message.Contains("no such table"))
						return new OleDbException(message, unchecked((int)0x80040E37), "3078", e);
					if (message.Contains("no such column"))
						return new OleDbException(message, unchecked((int)0x80040E37), "3192", e);
					break;
				case SQLiteErrorCode.Busy:
				case SQLiteErrorCode.Locked:
					return new OleDbException(message, unchecked((int)0x80004005), "3356", e);
				case SQLiteErrorCode.IOErr:
					return new OleDbException(message, unchecked((int)0x80004005), "3043", e);
				case SQLiteErrorCode.CantOpen:
					return new OleDbException(message, unchecked((int)0x80004005), "3024", e);
				case SQLiteErrorCode.Corrupt:
				case SQLiteErrorCode.NotADatabase:
					return new OleDbException(message, unchecked((int)0x80004005), "3343", e);
				case SQLiteErrorCode.Constraint:
					return new OleDbException(message, unchecked((int)0x80004005), "3022", e);
			}
			return new OleDbException(message, unchecked((int)0x80040E14), string.Empty, e);
		}
	}
}
