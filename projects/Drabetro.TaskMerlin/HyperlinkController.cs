using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{	
#region RTB Hyperlink event processor
/// <summary>
/// Routes link clicks and link edits in a rich-text note to the link dialog, the browser, or the
/// item open handler.
/// </summary>
internal class HyperlinkController
{
  #region Constants
  /// <summary>
  /// Tag value that marks a link as pointing to an item by number; a link with any other tag that
  /// is not "Url" is ignored when clicked.
  /// </summary>
  const string CptIDType="ItemID";
  #endregion

  #region Fields
  /// <summary>Manages all data access to Task Merlin items</summary>
  DBCptLayers DBLayers;

  /// <summary>Invoked to open the item that an item link refers to.</summary>
  internal CptTagEventHandler CptTagHandler;
  #endregion
    
  #region Methods
  /// <summary>
  /// The data layer is used both to look up linked items and to back the edit dialog.
  /// </summary>
  internal HyperlinkController(DBCptLayers dbLayers)
  {
    DBLayers=dbLayers;
  }
  #endregion

  #region Event handlers
  internal void rtfToolbar_HyperLinkClicked(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx rtb)
  {
    InsertNewHyperlink(parentForm, rtb);
  }

  /// <summary>Executes an existing link for which we have all the info except the link text.</summary>
  internal void ProcessLinkClick(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx
    rtb, TextStyle mode)
  {
    // A zero result means the selection is not inside a link, so nothing happens.
    if (rtb.GetSelectionLink() != 0)
    {
      Drabetro.Riverview.RichTextBoxEx.LinkInfo linkInfo;
      try
      {
        linkInfo=rtb.CreateLinkInfoAtCurrentPosition();
        // No link info can be built at this position, so the click is dropped without a message.
        if (linkInfo==null) return;
      }
      catch (Exception ex)
      {
        MessageBox.Show("Unable to parse ["+rtb.SelectedText+"]: "+ex.Message, "Open Hyperlink Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
	  
      // The selected text is passed as the link text so the link can later be removed by that
      // text.
      LinkClicked(parentForm, rtb, rtb.SelectedText, linkInfo, mode);
    }
  }

  /// <summary>Opens a link given by its text. It will set up a new LinkInfo
  /// then invoke the standard link handler.</summary>
  internal void OpenLink(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx rtb,
    string menuText, TextStyle mode)
  {
    Drabetro.Riverview.RichTextBoxEx.LinkInfo linkInfo;
    try
    {
      // Parsing the menu text can throw; that is reported and nothing is selected or opened.
      linkInfo=new Drabetro.Riverview.RichTextBoxEx.LinkInfo(menuText);
      
    }
    catch (Exception ex)
    {
      MessageBox.Show("Unable to parse ["+menuText+"]: "+ex.Message, "Open Link Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }

    rtb.Focus();
    // The link is selected first so that a later edit or removal acts on this link in the control.
    rtb.SelectLink(menuText);
    LinkClicked(parentForm, rtb, menuText, linkInfo, mode);
  }

  /// <summary>Inserts a new hyperlink or edits the one at the current position.</summary>
  internal void RequestLinkEdit(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx rtb)
  {
    InsertNewHyperlink(parentForm, rtb);
  }
  #endregion

  #region Support methods
  #region Insert a new hyperlink
  /// <summary>
  /// Inserts a new hyperlink, or edits the link at the current position.
  /// </summary>
  /// <param name="parentForm">Form on which to display modal window</param>
  /// <param name="rtb">RichText control/component</param>
  private void InsertNewHyperlink(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx rtb)
  {
    try
    {
      bool insertWord=true;
      // Trimming applies only when making a new link; an existing link keeps its selection as it
      // is.
      if (rtb.GetSelectionLink()==0)
      {
        // If it is white space, kick off the end of it. Arguable about whether it should do this, but in practice
        // users are more likely to drag the mouse over white space (to compensate for hyperlinks ending in half
        // character widths sometimes)
        while (rtb.SelectedText.IndexOf("\n")==0)
        {
          // Each pass drops one leading newline; for a selection "\n\nabc" two passes leave "abc".
          rtb.SelectionStart+=1;
          rtb.SelectionLength-=1;
        }
        // Remove end of line characters
        if (rtb.SelectedText.IndexOf("\n")>=0) rtb.SelectionLength=rtb.SelectedText.IndexOf("\n");
        // Remove trailing spaces
        while ((rtb.SelectionLength>0)&&(rtb.SelectedText.LastIndexOf(" ")==rtb.SelectionLength -1))
          rtb.SelectionLength-=1;
      }

      Drabetro.Riverview.RichTextBoxEx.LinkInfo li;
      
      // If the cursor is in existing link text, get the LinkInfo as is
      if (rtb.GetSelectionLink()!=0)
      {
        // Editing an existing link replaces it rather than inserting new text.
        insertWord=false;
        li=rtb.CreateLinkInfoAtCurrentPosition();
        if (li==null) return;
      }
      else
      {
        li=new Drabetro.Riverview.RichTextBoxEx.LinkInfo();
        // A new link defaults to a web address unless the selected text turns out to be a number.
        li.Tag="Url";
        if (rtb.SelectionLength>0)
        {
          li.Text=rtb.SelectedText;
          if (Drabetro.TaskMerlin.Utils.Hyperlink.IsUrl(li.Text)) li.Url=li.Text;
          else
          {
            // The selected text could be an item number, if they typed one and pressed ctrl+L to insert link.
            try
            {
              // Only the parse matters; text such as "42" becomes an item link, while "4x" throws
              // and stays a Url link with no address.
              Convert.ToInt32(rtb.SelectedText);
              li.Tag="ItemID";
              li.Url=li.Text;
            }
            catch {}
          }
        }
      }
	  
      System.Windows.Forms.DialogResult d=ShowEditLinkForm(parentForm, li, insertWord);

      if (d==DialogResult.OK)
      {
        // At position 0 a space is inserted first and the selection shifted by one, so a selection
        // of 0 to 5 becomes 1 to 6.
        if (rtb.SelectionStart==0)
        {
          int oldLength=rtb.SelectionLength;
          rtb.Select(0,0);
          // Workaround bug that hyperlink changes are not applied if the insertion point is at 0
          rtb.SelectedText=" ";
          rtb.Select(1, oldLength);
        }
        // Any failure here, including in the dialog, is reported with the current selection and
        // leaves the text unchanged.
        rtb.InsertLink(true, li.Tag, li.Text, li.Url);
      }
    }
    catch (Exception ex)
    {
      MessageBox.Show("Unable to parse ["+rtb.SelectedText+"]: "+ex.Message, "Create or Edit Hyperlink Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }
  }
  #endregion
  
  #region Link clicked when linkinfo is available
  private void LinkClicked(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx
    rtb, string menuText, Drabetro.Riverview.RichTextBoxEx.LinkInfo li, TextStyle mode)
  {
    // Links open directly only when the mode does not open by default, or when Shift is held;
    // otherwise the edit dialog is shown.
    bool openMode=((mode&TextStyle.OpenByDefault)==0)||((Control.ModifierKeys & Keys.Shift)==Keys.Shift);
    // If the link was to an item, invoke the TM handler to open it
    if (li.Tag==CptIDType)
    {
      if (openMode&&((mode&TextStyle.AllowCpt)!=0))
      {
        // The address of an item link must hold a number; otherwise this throws to the caller.
        int nID=Convert.ToInt32(li.Url);
        ItemCpt cpt=DBLayers.Item.FindCptByID(nID);

        if (CptTagHandler!=null)
        {
          // The handler may receive a null item when no item has that number; the address is
          // passed as well.
          CptTagHandler(this, cpt, li.Url);
        }
      }
      else ShowLinkForm(parentForm, rtb, menuText, li);
    }
    // Open a URI
    else if (li.Tag=="Url")
    {
      // Web links open only when the mode has the Bold flag set; otherwise the edit dialog is
      // shown.
      if (openMode&&((mode&TextStyle.Bold)!=0))
      {
        Utils.Hyperlink.AsyncRunLinkUrl(parentForm, li.Url);
        return;
      }
      ShowLinkForm(parentForm, rtb, menuText, li);
    }
  }

  private void ShowLinkForm(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx
    rtb, string menuText, Drabetro.Riverview.RichTextBoxEx.LinkInfo li)
  {
    DoShowLinkForm(parentForm, rtb, menuText, li);
  }

  /// <summary>
  /// Marshals to the form's thread when called from another thread, then shows the dialog there.
  /// </summary>
  private void AsyncShowLinkForm(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx
    rtb, string menuText, Drabetro.Riverview.RichTextBoxEx.LinkInfo li)
  {
    if (parentForm.InvokeRequired)
    {
      parentForm.Invoke(new HyperlinkInvoker(AsyncShowLinkForm), new object[] {parentForm, rtb, menuText, li});
      return;
    }
    DoShowLinkForm(parentForm, rtb, menuText, li);
  }

  private void DoShowLinkForm(System.Windows.Forms.Form parentForm, Drabetro.Riverview.RichTextBoxEx
    rtb, string menuText, Drabetro.Riverview.RichTextBoxEx.LinkInfo li)
  {
    // The dialog result decides the action: OK rewrites the link, Abort removes it, anything else
    // leaves it.
    System.Windows.Forms.DialogResult d=ShowEditLinkForm(parentForm, li, false);

    if (d==DialogResult.OK)
    {
      rtb.InsertLink(false, li.Tag, li.Text, li.Url);
    }
    else if (d==DialogResult.Abort)
    {
      // Remove the link clicked
      rtb.RemoveLink(menuText);
    }
  }
  #endregion
  
  /// <summary>Allows manipulation of the link</summary>
  /// <param name="parentForm">Form on which to modal dialog should be shown.</param>
  /// <param name="li">Link to edit</param>
  /// <param name="newInsertion">If true, the link info is empty</param>
  /// <returns>OK if it has been modified</returns>
  private System.Windows.Forms.DialogResult ShowEditLinkForm(System.Windows.Forms.Form parentForm,
    Drabetro.Riverview.RichTextBoxEx.LinkInfo li, bool newInsertion)
  {
    // TopMost is turned off so the modal dialog cannot sit behind the parent; the finally block
    // restores it even if the dialog throws.
    bool oldTopMost=parentForm.TopMost;
    try
    {
      parentForm.TopMost=false;
      Drabetro.TaskMerlin.App.EditLinkForm d=new Drabetro.TaskMerlin.App.EditLinkForm(DBLayers, li, newInsertion);
      System.Windows.Forms.DialogResult dr=d.ShowDialog();
      d.Dispose();
      d=null;
      return dr;
    }
    finally
    {
      parentForm.TopMost=oldTopMost;
    }
  }
  #endregion

  private delegate void HyperlinkInvoker(System.Windows.Forms.Form form, Drabetro.Riverview.RichTextBoxEx rtb,
    string linkText, Drabetro.Riverview.RichTextBoxEx.LinkInfo linkInfo);
}
#endregion
}
