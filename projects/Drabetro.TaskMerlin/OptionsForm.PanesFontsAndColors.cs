/*
 * Builds the options window's pane tree for the context it was opened in, and runs the handlers
 * behind the date-format, font-and-colour, highlight-colour and home-item controls. LoadPanes
 * chooses which groups of panes to add, fills the debug list, and selects the pane to show first.
 * The font editor keeps the shared font name, size and colour controls and six font-and-colour
 * records in step. LoadFontAndColor copies the selected record into the controls. Every later edit
 * goes through SetSample, which refreshes the preview and writes the controls back through
 * SaveFontAndColor. Two flags stop these two methods from running inside each other.
 */
namespace Drabetro.TaskMerlin
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Windows.Forms;
  using System.Reflection;
  using System.Xml.Serialization;
  using System.Xml.XPath;
  using ComponentFactory.Krypton.Toolkit;
  using Drabetro.Riverview;
  using Drabetro.Dalvidex;



  internal partial class OptionsForm : KryptonForm
  {
    /// <summary>
    /// Clears the tree and adds panes according to optionContext, remembering which pane should be
    /// selected when loading finishes. Any context not listed in the switch adds no panes, and
    /// paneNodeFocused stays null.
    /// </summary>
    private void LoadPanes(OptionContext optionContext)
    {
      //
      // For initial screen - all user admin options
      //
      //
      PaneNode paneNodeFocused = null;
      ptOptions.PaneNodes.Clear();
      switch (optionContext)
      {
        // The full login view adds the TaskMerlin user and Windows user groups. The database group
        // is added only when the logged-in account is an administrator.
        case OptionContext.Login:
          this.LoadTaskMerlinUserPanes();
          this.LoadWindowsUserPanes();
          if (DBLayers.LoginCpt.DBRow.AccountType_Administrator)
          {
            this.LoadDatabasePanes();
          }
          paneNodeFocused = ppTMULogin.PaneNode;
          break;
        case OptionContext.EditFilter:
          // Only the parent pane and one child are added here. The literals 10, 6 and 13 equal the
          // offsets that the filters, quick notes and e-mail panes get from ppTMU in
          // LoadTaskMerlinUserPanes. If the order there changes, these literals no longer match
          // it.
          ptOptions.PaneNodes.Add(ppTMU);
          ppTMU.PaneNodes.Add(ppTMUFilters, -1, 0, 10);
          paneNodeFocused = ppTMUFilters.PaneNode;
          break;

        case OptionContext.Dismiss:
          ptOptions.PaneNodes.Add(ppTMU);
          ppTMU.PaneNodes.Add(ppTMUQuickNotes, -1, 0, 6);
          paneNodeFocused = ppTMUQuickNotes.PaneNode;
          break;

        case OptionContext.EMail:
          ptOptions.PaneNodes.Add(ppTMU);
          ppTMU.PaneNodes.Add(ppTMUEMail, -1, 0, 13);
          paneNodeFocused = ppTMUEMail.PaneNode;
          break;

        case OptionContext.EditUser:
        case OptionContext.EditItem:
          this.LoadTaskMerlinUserPanes();
          paneNodeFocused = (optionContext == OptionContext.EditItem) ? ppTMUItemEditor.PaneNode : ppTMULogin.PaneNode;
          // The label names the actor whose options are being edited.
          lblUsers.Text = "Configure options for \"" + this.ActorCpt.Name + "\"";
          break;
      }

      // The debug list is always filled, but its pane is added only if Ctrl and Alt are both held
      // while the panes load.
      this.AddDebug();
      if ((Form.ModifierKeys & (Keys.Control | Keys.Alt)) == (Keys.Control | Keys.Alt))
      {
        ptOptions.PaneNodes.Add(ppDebug);
      }

      //
      // Focus to a pane node
      //
      foreach (PaneNode item in ptOptions.PaneNodes)
      {
        // Selecting each top-level node in turn leaves the last one selected. The focused node is
        // then set on top of that.
        ptOptions.SelectedPaneNode = item;
      }

      // There must at least be one PaneNode
      //
      if (ptOptions.PaneNodes.Count > 0)
      {
        // The guard means a selection is only attempted when the tree holds at least one node.
        ptOptions.SelectedPaneNode = paneNodeFocused;
      }

      //
      // Remove the horizontal splitter
      //
      ptOptions.splitter.Visible = false;
      ptOptions.tvTree.Scrollable = true;
      ptOptions.tvTree.HideSelection = false;
      ptOptions.tvTree.BorderStyle = BorderStyle.None;
    }


    private void LoadTaskMerlinUserPanes()
    {
      // The index and index-then-increment arguments both receive the current value, because C#
      // evaluates arguments left to right, and only then is it raised. If the section index is 0,
      // ppTMU gets (0, 0), ppTMULogin gets (1, 1) and so on, up to ppTMUMiscellaneous with (14,
      // 14).
      int s = this.Section_TaskMerlinUserIndex;

      ptOptions.PaneNodes.Add(ppTMU, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMULogin, -1, s, s++);

      ppTMU.PaneNodes.Add(ppTMUItemGrid, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUCalendar, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUFolderView, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUDateTime, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUQuickNotes, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUFontsAndColors, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUItemEditor, -1, s, s++);

      ppTMU.PaneNodes.Add(ppTMUItemTemplate, -1, s, s++);

      ppTMU.PaneNodes.Add(ppTMUFilters, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMURules, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUReminders, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUEMail, -1, s, s++);
      ppTMU.PaneNodes.Add(ppTMUMiscellaneous, -1, s, s++);
    }


    private void LoadWindowsUserPanes()
    {
      // Uses the same numbering scheme as the TaskMerlin user panes, starting from the Windows
      // user section index, so the four panes get four consecutive values.
      int s = this.Section_WindowsUserIndex;

      ptOptions.PaneNodes.Add(ppWU, -1, s, s++);
      ppWU.PaneNodes.Add(ppWUStartup, -1, s, s++);
      ppWU.PaneNodes.Add(ppWUVisual, -1, s, s++);
      ppWU.PaneNodes.Add(ppWUMiscellaneous, -1, s, s++);
    }


    private void LoadDatabasePanes()
    {
      // Uses the same consecutive numbering from the database section index, covering the parent
      // and its five children.
      int s = this.Section_DatabaseIndex;

      ptOptions.PaneNodes.Add(ppDB, -1, s, s++);
      ppDB.PaneNodes.Add(ppDBGeneral, -1, s, s++);
      ppDB.PaneNodes.Add(ppDBEMail, -1, s, s++);
      ppDB.PaneNodes.Add(ppDBOutlook, -1, s, s++);
      ppDB.PaneNodes.Add(ppDBRecurrence, -1, s, s++);
      ppDB.PaneNodes.Add(ppDBFields, -1, s, s++);
    } // LoadDatabasePanes()


    /// <summary>
    /// Fills the debug list with paths, the command line, the three configuration file names and
    /// the connection string. The list is cleared first, so repeated loads do not duplicate
    /// entries.
    /// </summary>
    private void AddDebug()
    {
      lbDebug.Items.Clear();
      lbDebug.Items.Add("Executable:\t" + System.Reflection.Assembly.GetExecutingAssembly().Location);
      lbDebug.Items.Add("Startup Path:\t" + Application.StartupPath);
      lbDebug.Items.Add("Current Directory: \t" + System.IO.Directory.GetCurrentDirectory());
      lbDebug.Items.Add("Command Line:\t" + System.Environment.CommandLine);

      lbDebug.Items.Add("License File: \t" + Options.TMRegHandler.XmlFile.Filename);
      lbDebug.Items.Add("Configuration File: \t" + Options.TMConfigHandler.XmlFile.Filename);
      lbDebug.Items.Add("Database Configuration File: \t" + Options.TMDBConfigHandler.XmlFile.Filename);

      lbDebug.Items.Add("Connection String:");
      // Each semicolon-separated part of the connection string goes on its own indented line. For
      // example, "A=1;B=2" gives the two lines "    A=1" and "    B=2". A trailing semicolon adds
      // one line that holds only the indent.
      string[] Cs = DBLayers.Database.Port.Connection.ConnectionString.Split(";".ToCharArray());
      foreach (string item in Cs)
      {
        lbDebug.Items.Add("    " + item);
      }
    } // AddDebug()


    /// <summary>
    /// Shows what the format typed or picked in the combo box looks like when applied, so the user
    /// sees the result while editing.
    /// </summary>
    private void SetExampleText(Label label, ComboBox comboBox)
    {
      label.Text = Drabetro.TaskMerlin.Utils.Time.FormatSample(comboBox.Text);
    }


    /// <summary>
    /// Both TextChanged and SelectedIndexChanged are handled, so the example updates whether the
    /// format is typed or chosen from the list.
    /// </summary>
    private void cbDateFormat_TextChanged(object sender, System.EventArgs e)
    {
      this.SetExampleText(lblDateExample, cbDateFormat);
    }


    private void cbDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.SetExampleText(lblDateExample, cbDateFormat);
    }


    /// <summary>
    /// Both date-format help buttons open the same help topic.
    /// </summary>
    private void btnDateFormat_Click(object sender, EventArgs e)
    {
      App.Help.ShowTopic(@"WebHelp\Reference\datetime_format.htm");
    }


    private void cbRecurDateFormat_TextChanged(object sender, System.EventArgs e)
    {
      this.SetExampleText(lblRecurDateExample, cbRecurDateFormat);
    }


    private void cbRecurDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.SetExampleText(lblRecurDateExample, cbRecurDateFormat);
    }


    private void btnRecurDateFormat_Click(object sender, EventArgs e)
    {
      App.Help.ShowTopic(@"WebHelp\Reference\datetime_format.htm");
    }


    private void cbFontShowSettings_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.LoadFontAndColor();
    } // cbFontShowSettings_SelectedIndexChanged()


    /// <summary>
    /// Refreshes the preview from the controls, then stores the controls into the selected record.
    /// The size falls back to 8.5 when the text does not parse as a number in the current culture.
    /// If the font cannot be created, the preview keeps its previous font.
    /// </summary>
    private void SetSample()
    {
      float fontSize = 8.5f;
      try { fontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
      try { txtFontSample.Font = new Font(cbFontName.Text, fontSize); } catch {}
      txtFontSample.ForeColor = pnlFontForeColor.BackColor;
      txtFontSample.BackColor = pnlFontBackColor.BackColor;
      this.SaveFontAndColor();
    } // SetSample()


    /// <summary>
    /// Setting the name and size text fires their change handlers, which call SetSample and so
    /// SaveFontAndColor. InLoadFontAndColor makes that save return at once, so a half-loaded state,
    /// such as the new name with the old size, never overwrites the record.
    /// </summary>
    private void LoadFontAndColor()
    {
      if ((this.InLoadFontAndColor) || (this.InSaveFontAndColor)) return;
      this.InLoadFontAndColor = true;
      // Combo index 0 to 5 maps to the content, folder view, filter view, item grid, calendar and
      // month view records.
      switch (cbFontShowSettings.SelectedIndex)
      {
        case 0: // Content
          cbFontName.Text = this.ContentFontAndColor.FontName;
          cbFontSize.Text = this.ContentFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.ContentFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.ContentFontAndColor.BackgroundColor);
          break;

        case 1: // Folder view
          cbFontName.Text = this.FolderViewFontAndColor.FontName;
          cbFontSize.Text = this.FolderViewFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.FolderViewFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.FolderViewFontAndColor.BackgroundColor);
          break;

        case 2: // Filter view
          cbFontName.Text = this.FilterViewFontAndColor.FontName;
          cbFontSize.Text = this.FilterViewFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.FilterViewFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.FilterViewFontAndColor.BackgroundColor);
          break;

        case 3: // Item grid (updates Calendar fore/backcolor too)
          cbFontName.Text = this.ItemGridFontAndColor.FontName;
          cbFontSize.Text = this.ItemGridFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.ItemGridFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.ItemGridFontAndColor.BackgroundColor);
          break;

        case 4: // Calendar (updates Item grid fore/backcolor too)
          cbFontName.Text = this.CalendarFontAndColor.FontName;
          cbFontSize.Text = this.CalendarFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.CalendarFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.CalendarFontAndColor.BackgroundColor);
          break;

        case 5: // Month view
          cbFontName.Text = this.MonthViewFontAndColor.FontName;
          cbFontSize.Text = this.MonthViewFontAndColor.FontSize.ToString();
          pnlFontForeColor.BackColor = Color.FromArgb(this.MonthViewFontAndColor.ForegroundColor);
          pnlFontBackColor.BackColor = Color.FromArgb(this.MonthViewFontAndColor.BackgroundColor);
          break;

        // Any other index, such as -1 when nothing is selected, clears the flag before returning.
        // Otherwise every later load and save would be blocked.
        default:
          this.InLoadFontAndColor = false;
          return;
      }
      // Refreshes the preview once everything is loaded. The save inside SetSample returns early
      // because InLoadFontAndColor is still true.
      this.SetSample();
      this.InLoadFontAndColor = false;
    } // LoadFontAndColor()


    /// <summary>
    /// Writes the shared controls into the record chosen by the combo box. A size that fails to
    /// parse leaves the record's previous size unchanged.
    /// </summary>
    private void SaveFontAndColor()
    {
      if ((this.InLoadFontAndColor) || (this.InSaveFontAndColor)) return;
      this.InSaveFontAndColor = true;
      switch (cbFontShowSettings.SelectedIndex)
      {
        case 0:
          this.ContentFontAndColor.FontName = cbFontName.Text;
          try { this.ContentFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.ContentFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.ContentFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();
          break;

        case 1:
          this.FolderViewFontAndColor.FontName = cbFontName.Text;
          try { this.FolderViewFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.FolderViewFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.FolderViewFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();
          break;

        case 2:
          this.FilterViewFontAndColor.FontName = cbFontName.Text;
          try { this.FilterViewFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.FilterViewFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.FilterViewFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();
          break;

        case 3:
          this.ItemGridFontAndColor.FontName = cbFontName.Text;
          try { this.ItemGridFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.ItemGridFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.ItemGridFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();

          //
          // If this setting changes the Calendar changes too (but not the Calendar size settings)
          //
          this.CalendarFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.CalendarFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();
          break;

        case 4:
          this.CalendarFontAndColor.FontName = cbFontName.Text;
          try { this.CalendarFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.CalendarFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.CalendarFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();

          //
          // Item grid is synced with the Calendar colors
          //
          this.ItemGridFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.ItemGridFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();

          break;

        case 5:
          this.MonthViewFontAndColor.FontName = cbFontName.Text;
          try { this.MonthViewFontAndColor.FontSize = (float)Convert.ToDouble(cbFontSize.Text); } catch {}
          this.MonthViewFontAndColor.ForegroundColor = pnlFontForeColor.BackColor.ToArgb();
          this.MonthViewFontAndColor.BackgroundColor = pnlFontBackColor.BackColor.ToArgb();
          break;

        // An unknown index saves nothing and only releases the guard flag.
        default:
          this.InSaveFontAndColor = false;
          return;
      }

      this.InSaveFontAndColor = false;
    } // SaveFontAndColor()


    private void btnFontDefaults_Click(object sender, System.EventArgs e)
    {
      cbFontName.Text = "Tahoma";
      cbFontSize.Text = (8.5).ToString();
      pnlFontForeColor.BackColor = Color.Black;
      pnlFontBackColor.BackColor = Color.White;
      this.SetSample();
    }


    private void cbFontName_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.SetSample();
    }


    private void cbFontSize_TextChanged(object sender, System.EventArgs e)
    {
      this.SetSample();
    }


    /// <summary>
    /// The dialog opens on the panel's current colour. Cancel leaves both the panel and the record
    /// unchanged, and OK updates the preview and saves to the selected record.
    /// </summary>
    private void pnlFontForeColor_Click(object sender, System.EventArgs e)
    {
      dlgColor.Color = pnlFontForeColor.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlFontForeColor.BackColor = dlgColor.Color;
        this.SetSample();
      }
    }


    private void pnlFontBackColor_Click(object sender, System.EventArgs e)
    {
      dlgColor.Color = pnlFontBackColor.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlFontBackColor.BackColor = dlgColor.Color;
        this.SetSample();
      }
    }


    /// <summary>
    /// Unlike the font colour panels, this and the next three highlight panels only change their
    /// own colour. They do not call SetSample, so no font-and-colour record is touched.
    /// </summary>
    private void pnlColorOverdue_Click(object sender, EventArgs e)
    {
      dlgColor.Color = pnlColorOverdue.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlColorOverdue.BackColor = dlgColor.Color;
      }
    }


    private void pnlColorPastEnd_Click(object sender, EventArgs e)
    {
      dlgColor.Color = pnlColorPastEnd.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlColorPastEnd.BackColor = dlgColor.Color;
      }
    }


    private void pnlColorPriority_Click(object sender, EventArgs e)
    {
      dlgColor.Color = pnlColorPriority.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlColorPriority.BackColor = dlgColor.Color;
      }
    }


    private void pnlColorClosed_Click(object sender, EventArgs e)
    {
      dlgColor.Color = pnlColorClosed.BackColor;
      DialogResult result = dlgColor.ShowDialog();
      if (result == DialogResult.OK)
      {
        pnlColorClosed.BackColor = dlgColor.Color;
      }
    }


    private void chkRuleCompleteMove_CheckedChanged(object sender, EventArgs e)
    {
      // The move-target selector is visible only while the move-on-complete option is checked.
      cbtMoveItem.Visible = chkRuleCompleteMove.Checked;
    }
    

    private void chkHomeItem_CheckedChanged(object sender, EventArgs e)
    {
      // Reuses the combo box handler so that checking or unchecking the box reapplies the same
      // visibility rules.
      this.cbHomeItem_SelectedIndexChanged(this, EventArgs.Empty);
    }


    private void cbHomeItem_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (chkHomeItem.Checked)
      {
        // Index 0 shows the item picker and any higher index shows the filter picker. At index -1,
        // with nothing selected, both stay hidden even while the box is checked.
        cbtHomeItem.Visible = (cbHomeItem.SelectedIndex == 0);
        cbtHomeFilter.Visible = (cbHomeItem.SelectedIndex > 0);
      }
      else
      {
        cbtHomeItem.Visible = false;
        cbtHomeFilter.Visible = false;
      }
    }


    private void txtDBDesc_TextChanged(object sender, EventArgs e)
    {
      // Any text change sets the flag, including text assigned from code, and nothing in this code
      // clears it again.
      DBDescChanged = true;
    }


  } // class OptionsForm
} // namespace Drabetro.TaskMerlin
