/*
 * Maps the Options form's selected property pane to a help context name and opens it, and fills
 * the hot key combo boxes for the current hot key. The Help handler tests the selected pane
 * against each known pane in turn and falls back to the general Options page. The hot key loader
 * rebuilds both lists first, then selects the items whose text matches the given modifier and key.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin
{
	internal partial class OptionsForm : KryptonForm
	{
		/// <summary>
		/// Each branch compares pane objects by reference, and the first match decides which help
		/// context name opens. A pane not listed opens the general Options page through ShowTopic,
		/// which takes a file path instead of a context name.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			if (ptOptions.SelectedPaneNode.PropertyPane == ppTMU)
				App.Help.ShowHelp(this, "OptionsTaskMerlinUser");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMULogin)
				App.Help.ShowHelp(this, "OptionsTMUserLogin");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUItemGrid)
				App.Help.ShowHelp(this, "OptionsItemGrid");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUCalendar)
				App.Help.ShowHelp(this, "OptionsCalendar");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUFolderView)
				App.Help.ShowHelp(this, "OptionsFolderView");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUDateTime)
				App.Help.ShowHelp(this, "OptionsDateTime");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUFontsAndColors)
				App.Help.ShowHelp(this, "OptionsFontsAndColors");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUItemEditor)
				App.Help.ShowHelp(this, "OptionsItemEditor");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUItemTemplate)
				App.Help.ShowHelp(this, "OptionsItemTemplate");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUFilters)
				App.Help.ShowHelp(this, "OptionsFilters");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMURules)
				App.Help.ShowHelp(this, "OptionsRules");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUQuickNotes)
				App.Help.ShowHelp(this, "OptionsQuickNotes");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUReminders)
				App.Help.ShowHelp(this, "OptionsReminders");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUEMail)
				App.Help.ShowHelp(this, "OptionsTMUserEMail");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppTMUMiscellaneous)
				App.Help.ShowHelp(this, "OptionsTMUserMiscellaneous");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppWU)
				App.Help.ShowHelp(this, "OptionsWindowsUser");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppWUStartup)
				App.Help.ShowHelp(this, "OptionsStartUp");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppWUVisual)
				App.Help.ShowHelp(this, "OptionsWinUserVisual");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppWUMiscellaneous)
				App.Help.ShowHelp(this, "OptionsWinUserMiscellaneous");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDB)
				App.Help.ShowHelp(this, "OptionsDatabase");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDBGeneral)
				App.Help.ShowHelp(this, "OptionsConnection");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDBEMail)
				App.Help.ShowHelp(this, "OptionsDBEMail");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDBOutlook)
				App.Help.ShowHelp(this, "OptionsDBOutlook");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDBRecurrence)
				App.Help.ShowHelp(this, "OptionsDBRecurrence");
			else if (ptOptions.SelectedPaneNode.PropertyPane == ppDBFields)
				App.Help.ShowHelp(this, "OptionsDBFieldInput");
			else
				App.Help.ShowTopic(@"WebHelp\Using\Options.htm");
		}
		/// <summary>
		/// Both combo boxes are cleared before they are filled, so calling this again replaces the
		/// lists instead of adding duplicate entries.
		/// </summary>
		private void LoadHotKeyComboBoxes(int modifier, char key)
		{
			cbHotKeyModifier.Items.Clear();
			// The three modifier entries are the display names ModifierName returns for 1, 2 and
			// 8, added in that order.
			cbHotKeyModifier.Items.Add(CaretHelper.ModifierName(1));
			cbHotKeyModifier.Items.Add(CaretHelper.ModifierName(2));
			cbHotKeyModifier.Items.Add(CaretHelper.ModifierName(8));

			string sModifier = CaretHelper.ModifierName(modifier);
			// The selection is matched by the text that ModifierName returns, so a modifier value that does
			// not give one of the three names added above leaves no item selected.
			cbHotKeyModifier.SelectedItem = sModifier;

			cbHotKey.Items.Clear();
			// Codes 65 through 90 are the characters 'A' to 'Z', so the list holds 26 uppercase
			// letters and then the ten digits, 36 items in all.
			for (int i = 65; i <= 90; i++)
				cbHotKey.Items.Add(((char)i).ToString());

			for (int i = 0; i <= 9; i++)
				cbHotKey.Items.Add(i.ToString());

			// As with the modifier, the key is matched by its text, so a lowercase letter such as
			// 'a' or any character outside A–Z and 0–9 matches no item.
			string sHotKey = key.ToString();
			cbHotKey.SelectedItem = sHotKey;
		}
	}
}
