/*
 * Builds and parses display strings of the form "[id] name", and picks the column to sort by for
 * each DisplayStyle. GetID and GetName take apart what JoinIDAndName builds, and they pass other
 * text through unchanged.
 */
using System;
namespace Drabetro.TaskMerlin.Utils
{
	public class Display
	{
		/// <summary>
		/// Name, and any style value not listed, display just the name.
		/// </summary>
		static public string GetDisplay(int id, string Name, Drabetro.TaskMerlin.Utils.DisplayStyle style)
		{
			string display = string.Empty;
			switch (style)
			{
				case DisplayStyle.IDAndName :
				{
					display = JoinIDAndName(id, Name);
				}
					break;
				case DisplayStyle.ID :
				{
					display = id.ToString();
				}
					break;
				case DisplayStyle.Name :
				default :
				{
					display = Name;
				}
					break;
			}
			return display;
		}

		/// <summary>
		/// Example: 7 and "Home" give "[7] Home".
		/// </summary>
		static public string JoinIDAndName(int id, string Name)
		{
			return "[" + id.ToString() + "] " + Name;
		}

		/// <summary>
		/// Example: "[7] Home" gives "7". The two login labels match case-insensitively and map to
		/// $USERID or $USERNAME. Text without a leading "[", or without a "]", comes back
		/// unchanged.
		/// </summary>
		static public string GetID(string idAndName)
		{
            if (idAndName.Length == 0) {
                return idAndName;
            }
            if (idAndName.ToUpper() == "(Login User ID)".ToUpper()) {
                return "$USERID";
            } else if (idAndName.ToUpper() == "(Login User Name)".ToUpper()) {
                return "$USERNAME";
            }
            if (idAndName[0] != '[') {
                return idAndName;
            }
            int closingSquareBracket = idAndName.IndexOf("]");
            if (closingSquareBracket != -1)
            {
                idAndName = idAndName.Substring(1, closingSquareBracket - 1);
			}
			return idAndName;
		}

		/// <summary>
		/// Example: "[7] Home" gives "Home", trimmed. Text without a leading "[" is returned as is.
		/// </summary>
		static public string GetName(string idAndName)
		{
			if (idAndName.Length == 0)
			{
				return idAndName;
			}
			if (idAndName[0] != '[')
			{
				return idAndName;
			}
			int closingSquareBracket = idAndName.IndexOf("]");
			if (closingSquareBracket != -1)
			{
				idAndName = idAndName.Substring(closingSquareBracket + 1).Trim();
			}
			return idAndName;
		}

		/// <summary>
		/// Both ID and IDAndName sort by the ID column, so "[10]" entries order numerically by the
		/// column rather than as text.
		/// </summary>
		static public string GetSort(string columnId, string columnName, DisplayStyle style)
		{
			string sortByColumnName = string.Empty;
			switch(style)
			{
				case DisplayStyle.ID:
				case DisplayStyle.IDAndName:
				{
					sortByColumnName = columnId;
				}
					break;
				case DisplayStyle.Name:
				default:
				{
					sortByColumnName = columnName;
				}
					break;
			}
			return sortByColumnName;
		}
	}
}
