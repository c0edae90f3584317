/*
 * Converts field values between the text shown in the designer and the form kept for storage, and
 * fills a combo box menu with the choices for a field's edit type. PopulateValueCombo picks the
 * choices from the field's EditType and then may put the original text back. GetSQLValue turns
 * displayed text into stored text, and GetDesignerValue turns it back. Both conversions treat a
 * non-numeric field as one string and only swap the login user name token. For numeric-ID fields
 * they split the value on commas and convert each entry on its own.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.DB;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.Cpts
{
	public class DesignerUtils
	{
		/// <summary>
		/// Fills the menu according to the edit type, makes sure it has at least one item, and may
		/// then restore OriginalText. CanCheck is passed to the attribute and actor lists, and
		/// includeActorLogin reaches only the actor list.
		/// </summary>
		public static void PopulateValueCombo(DBCptLayers dbLayers, ComboBoxMenu columnComboBoxMenu, TMItemFieldSettings field, bool CanCheck, string OriginalText, bool includeActorLogin) {
			// Each filter wraps the menu's date or time function list as +( ... ). Only the
			// Decorator and Time cases use them.
			string filteredDateFilter = "+(" + Filter.Utils.GetMenuDateFunctions() + ")";
			string filteredTimeFilter = "+(" + Filter.Utils.GetMenuTimeFunctions() + ")";
			bool Computed = false;
			
			CellEditType cet = field.EditType;
			string sqlFilter = field.SQLFilter;
			// Every attribute and actor list is loaded with system entries and with both numeric
			// and non-numeric values, but without groups and actors combined.
			bool IncludeSystem = true;
			bool LoadNumeric = true;
			bool LoadNonNumeric = true;
			DisplayStyle displayStyle = field.DisplayStyle;
			bool IncludeGroupsAndActors = false;
			
			switch(cet) {
				// A fixed True/False list. It turns off CanSelectOnlyTaggedItems, which the
				// attribute and actor lists below do not.
				case CellEditType.True_False:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.DropDownMenu.SimpleImageList = null;
					Utils.Control.AddComboBoxMenuItem(columnComboBoxMenu, "True");
					Utils.Control.AddComboBoxMenuItem(columnComboBoxMenu, "False");
					columnComboBoxMenu.CanSelectOnlyTaggedItems = false;
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Attribute_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					// Only the item-type list goes through PopulateSystemComboBoxMenu. Status,
					// priority, impact and context use PopulateComboBoxMenu.
					Cpts.Attribute.Control.PopulateSystemComboBoxMenu(dbLayers.Attributes.ItemType, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Status_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					Cpts.Attribute.Control.PopulateComboBoxMenu(dbLayers.Attributes.StatusType, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Priority_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					Cpts.Attribute.Control.PopulateComboBoxMenu(dbLayers.Attributes.Priority, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Impact_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					Cpts.Attribute.Control.PopulateComboBoxMenu(dbLayers.Attributes.Impact, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Context_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					Cpts.Attribute.Control.PopulateComboBoxMenu(dbLayers.Attributes.Context, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				case CellEditType.Actor_ComboBox:
					columnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					columnComboBoxMenu.CanCheck = CanCheck;
					// Actors are sorted by the ID or short-name column according to the display
					// style. field.SQLFilter is passed on only in this case.
					string sort = Display.GetSort(dbLayers.Database.DSDatabase.Actor.ActorIDColumn.ColumnName, dbLayers.Database.DSDatabase.Actor.ShortNameColumn.ColumnName, displayStyle);
					Cpts.Actor.Control.PopulateComboBoxMenu(dbLayers.Actor, columnComboBoxMenu, IncludeSystem, LoadNumeric, LoadNonNumeric, displayStyle, IncludeGroupsAndActors, sqlFilter, sort, includeActorLogin, field.IsNumericID);
					Control.SelectComboBoxMenuItem(columnComboBoxMenu, OriginalText);
					break;
				// Decorator and time lists are filled from the function filters above and allow
				// untagged selection, so they count as Computed.
				case CellEditType.Decorator_ComboBox:
					Control.PopulateComboBoxMenu(dbLayers.Actor, columnComboBoxMenu, false, false,false, displayStyle, false, filteredDateFilter);
					columnComboBoxMenu.CanSelectOnlyTaggedItems = false;
					Computed = true;
					break;
				case CellEditType.Time_ComboBox:
					// A time field without period units gets no list here and ends up with only
					// the blank item added below.
					if(field.IsTimePeriodUnits) {
						Control.PopulateComboBoxMenu(dbLayers.Actor, columnComboBoxMenu, false, false,false, displayStyle, false, filteredTimeFilter);
						columnComboBoxMenu.CanSelectOnlyTaggedItems = false;
					}
					Computed = true;
					break;
				case CellEditType.DropDown:
					Computed = true;
					break;
				// EditBox neither fills the menu nor sets Computed.
				case CellEditType.EditBox:
					break;
				default:
					Computed = true;
					break;
			}
			
			// One more check - if it is still empty, then just load a blank one
			if(columnComboBoxMenu.DropDownMenu.Items.Count==0)
				Utils.Control.AddComboBoxMenuItem(columnComboBoxMenu, "");
			
			// Selection lists choose OriginalText from among their items. Checkable and computed
			// menus also get it written straight into Text, which keeps a value even when it is
			// not one of the items.
			if(CanCheck || Computed) columnComboBoxMenu.Text = OriginalText;
		}

		/// <summary>
		/// Turns designer text into stored text. For example, a numeric priority field in Name
		/// style with "High, Low" is split and trimmed to "High" and "Low". Each is looked up in
		/// the Priority class, and the IDs are joined with commas and no spaces.
		/// </summary>
		public static string GetSQLValue(DocDB database, string valueStr, TMItemFieldSettings field)
		{
			if(!field.IsNumericID) {
				valueStr = valueStr.Replace("(Login User Name)", "$USERNAME");			// Translate the token for storage
				return valueStr;
			}
			// else assume it is numeric for a while

			string result = string.Empty;
			DBAttributeTable ta = database.Tables.Attribute;
			DBActorTable ac = database.Tables.Actor;
			string[] valueArray = valueStr.Split(",".ToCharArray());
			foreach(string item in valueArray) {
				if(result.Length > 0) result += ",";
				string a = item.Trim();

				// IDName entries keep only their ID part, and Name entries are looked up by edit
				// type. Entries in any other display style pass through trimmed but otherwise
				// unchanged.
				if(field.DisplayStyle == DisplayStyle.IDName) {
					a = Display.GetID(a);
				} else if(field.DisplayStyle == DisplayStyle.Name) {
					// Edit types without a case here, Context_ComboBox included, keep the trimmed
					// name as given.
					switch(field.EditType) {
						case CellEditType.Attribute_ComboBox:
							int at = ta.FindAttributeID(DBAttributeClass.Item, a);
							a = at.ToString();
							break;
						case CellEditType.Status_ComboBox:
							int st = ta.FindAttributeID(DBAttributeClass.Status, a);
							a = st.ToString();
							break;
						case CellEditType.Priority_ComboBox:
							int p = ta.FindAttributeID(DBAttributeClass.Priority, a);
							a = p.ToString();
							break;
						case CellEditType.Impact_ComboBox:
							int im = ta.FindAttributeID(DBAttributeClass.Impact, a);
							a = im.ToString();
							break;
						case CellEditType.Actor_ComboBox:
							// The login user ID token is stored as $USERID instead of being looked
							// up as an actor name.
							if(a == "(Login User ID)") {
								a = "$USERID";							// Translate the token for storage
								break;
							}
							int ai = ac.FindActorID(a);
							a = ai.ToString();
							break;
					}
				}
				result += a;
			}
			return result;
		}		

		/// <summary>
		/// Reverse of GetSQLValue: each stored comma-separated entry is turned back into display
		/// text using the field's display style.
		/// </summary>
		public static string GetDesignerValue(DocDB database, string valueStr, TMItemFieldSettings field)
		{
			if(!field.IsNumericID) {
				// Matching ignores case, so both $username and $USERNAME become the designer
				// token.
				System.Text.RegularExpressions.Regex loginNameToken = new System.Text.RegularExpressions.Regex("\\$USERNAME", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				valueStr =  loginNameToken.Replace(valueStr, "(Login User Name)");
				return valueStr;
			}
			// else assume it is numeric for a while

			string result = string.Empty;
			
			string[] valueArray = valueStr.Split(",".ToCharArray());
			foreach(string item in valueArray) {
				if(result.Length > 0) result += ",";
				// Each raw entry is converted without trimming. The actor case tests for $USERID
				// on the raw text, so that entry does not depend on this conversion.
				int id = Utils.Object.GetSafeInt32(item);
				string name = string.Empty;
				string display = string.Empty;
				switch(field.EditType) {
					case CellEditType.Attribute_ComboBox:
					case CellEditType.Status_ComboBox:
					case CellEditType.Priority_ComboBox:
					case CellEditType.Impact_ComboBox:
						name = database.Tables.Attribute.FindName(id);
						display = Display.GetDisplay(id, name, field.DisplayStyle);
						break;
					case CellEditType.Actor_ComboBox:
						// Tested case-insensitively and in every display style, while GetSQLValue
						// writes $USERID only for Name style.
						if(item.ToUpper() == "$USERID") {
							name = "(Login User ID)";
							display = name;
						} else {
							name = database.Tables.Actor.FindShortName(id);
							display = Display.GetDisplay(id, name, field.DisplayStyle);
						}
						break;
					// Other edit types have no name lookup, so the display is built from the ID
					// and an empty name.
					default:
						display = Display.GetDisplay(id, name, field.DisplayStyle);
						break;
				}
				result += display;
			}
			return result;
		}		
	}
}
