/*
 * Hosts the item preview pane: a tool strip, an RTF content box with its formatting toolbar, and a
 * properties grid beside it, all tied to the explorer's current item once Initialize receives the
 * explorer, the content-box wrapper, the view context and the properties editor. Initialize stores
 * these references, applies the saved toolbar-button settings and attaches handlers, then binds
 * the RTF toolbar and builds the properties grid. Terminate saves which grid categories are
 * expanded and then detaches everything. Inline editing follows the wrapper's BeginEditing,
 * FlushEditing and EndEditing events: edits set a changed flag, and FlushPreviewChanges copies the
 * box's RTF and plain text into the item's cells and saves the row. Most members reach the
 * database layers, settings and main form through the stored explorer, so only the constructor may
 * run before Initialize or after Terminate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Drabetro.TaskMerlin;

using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.CptControls.Explorer;
using Drabetro.TaskMerlin.Cpts;

using Drabetro.TaskMerlin.Cpts.Actor;
using Drabetro.TaskMerlin.Cpts.Item;
using Color = System.Drawing.Color;



using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Utils;
using Microsoft.Win32;
using Drabetro.Riverview;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;




namespace Drabetro.TaskMerlin
  {
  public class ItemPreviewControl :  UserControl
    {
    /// <summary>
    /// Source of the main form, database layers, status strip and panes; Terminate sets it to null,
    /// and the null check there turns a second Terminate into a no-op.
    /// </summary>
    ExplorerController Explorer;
    /// <summary>
    /// Wrapper that owns the content box (ContentBox returns its RTB), the current item in Cpt, the
    /// inline edit state, and the PreviewRTBChanged flag that FlushPreviewChanges consumes.
    /// </summary>
    ItemCptRichTextBoxEx ItemRTB_CR;

    /// <summary>
    /// Passed to every property cell that CreateCell builds.
    /// </summary>
    ItemCptContext View;
    /// <summary>
    /// Wraps the properties grid that InitializePropertiesEditor fills; its expanded categories are
    /// saved on Terminate.
    /// </summary>
    ItemCptPropertiesEditor PropertiesEditor_CR;

    System.ComponentModel.IContainer components = null;

    internal ToolStrip PreviewToolStrip;
    internal ToolStripButton EditInplaceButton;
    ToolStripSeparator PreviewSeparator;
    internal ToolStripButton DetailButton;
    internal ToolStripButton EditItemButton;
    ToolStripDropDownButton AddRemoveButtonsDropDown;
    internal ToolStripMenuItem EditInplaceMenuItem;
    internal ToolStripMenuItem ViewDetailsMenuItem;
    internal ToolStripMenuItem EditMenuItem;
    ToolStripSeparator AddRemoveSeparator;
    internal ToolStripMenuItem ResetToolbarMenuItem;
    internal ToolStripMenuItem ResetFullToolbarMenuItem;
    internal SplitContainer ContentSplitter;
    internal RichTextBoxEx ContentTextBox;
    internal RtfToolbar rtfToolbar;
    internal PropertiesEditor PropertiesEditorPane;
    internal ToolStripButton tbEdit;
    ToolStripButton PrintButton;
    internal ToolStripMenuItem PrintMenuItem;

    //-------------------------------------------------------------------------
    // Main Events
    //-------------------------------------------------------------------------

    public ItemPreviewControl()
      {
      InitializeComponent();
      }

    internal void Initialize ( ExplorerController explorer, ItemCptRichTextBoxEx rtbItem,
      ItemCptContext view, ItemCptPropertiesEditor propertiesEditor ) 
      {
      // The four references are stored first because every step below reads them, either directly
      // or through the Explorer-based properties such as DBLayers and ActorCpt.
      Explorer = explorer;
      ItemRTB_CR = rtbItem;
      View = view;
      PropertiesEditor_CR = propertiesEditor;

      LocalInitialization();

      // InitializeContent calls ApplyEditLayout(false), so the preview always starts read-only
      // with the RTF toolbar hidden.
      InitializeContent();

      InitializePropertiesEditor();
      }

    internal void Terminate() 
      {
      // Explorer is cleared at the end, so this return makes a repeated call, or a call without
      // Initialize, do nothing.
      if ( Explorer == null ) return;

      // The expanded categories must be saved before Explorer is cleared, because the settings are
      // reached through DBLayers.
      SavePropertiesEditorState();

      TerminateContent();

      LocalTermination();
      ItemRTB_CR = null;
      Explorer = null;
      }

    void AttachControlEvents() 
      {
      // These three subscriptions are on objects owned outside this control. DetachControlEvents
      // removes each of them, so any handler added here needs a matching removal there.
      Explorer.View.CptContextualized += Item_Contextualized;
      Explorer.View.CptDecontextualizing += Item_Decontextualizing;
      DBLayers.Item.CptRowModified += Item_Modified;

      EditInplaceButton.Click += tbEditInplace_Click;
      tbEdit.Click += tbEdit_Click;

      DetailButton.Click += tbDetail_Click;
      PrintButton.Click += tbPrint_Click;

      EditInplaceMenuItem.CheckedChanged += miAREditInplace_CheckedChanged;
      EditMenuItem.CheckedChanged += miAREdit_CheckedChanged;
      ViewDetailsMenuItem.CheckedChanged += miARViewDetail_CheckedChanged;
      PrintMenuItem.CheckedChanged += miAREditPrint_CheckedChanged;

      ResetToolbarMenuItem.Click += miARResetToolbar_Click;
      ResetFullToolbarMenuItem.Click += miARResetFullToolbar_Click;
      }

    void DetachControlEvents() 
      {

      Explorer.View.CptContextualized -= Item_Contextualized;
      Explorer.View.CptDecontextualizing -= Item_Decontextualizing;
      DBLayers.Item.CptRowModified -= Item_Modified;

      // Detach button events
      EditInplaceButton.Click -= tbEditInplace_Click;
      tbEdit.Click -= tbEdit_Click;

      DetailButton.Click -= tbDetail_Click;
      PrintButton.Click -= tbPrint_Click;

      EditInplaceMenuItem.CheckedChanged -= miAREditInplace_CheckedChanged; 
      EditMenuItem.CheckedChanged -= miAREdit_CheckedChanged;       
      ViewDetailsMenuItem.CheckedChanged -= miARViewDetail_CheckedChanged;
      PrintMenuItem.CheckedChanged -= miAREditPrint_CheckedChanged; 

      ResetToolbarMenuItem.Click -= miARResetToolbar_Click;
      ResetFullToolbarMenuItem.Click -= miARResetFullToolbar_Click;      
      }

    /// <summary>
    /// Relabels from the view's current item rather than from e, so the result is the same
    /// whichever row the event reports.
    /// </summary>
    void Item_Modified ( object sender, CptEventArgs e )
      {
      LabelControlItemPreview();
      }

    void Item_Contextualized ( object sender, CptEventArgs e )
      { 
      LabelControlItemPreview();
      }

    void LabelControlItemPreview() 
      {
      // With no item in context there is nothing to label, and Explorer.View.Cpt is not read.
      if ( !Explorer.View.InContext ) return;
            
      // The item name serves as both the panel title and the tooltip title, and the panel icon is
      // taken from ImageCopy.
      MainForm.kpItemPreview.Text = Explorer.View.Cpt.Name;
      MainForm.kpItemPreview.ImageSmall = Explorer.View.Cpt.ImageCopy;
      MainForm.kpItemPreview.ToolTipTitle = Explorer.View.Cpt.Name;
      }

    void Item_Decontextualizing ( object sender, CptEventArgs e )
      {
      // Blanks the panel title and falls back to the first entry of SimpleImageList until
      // Item_Contextualized labels the next item.
      MainForm.kpItemPreview.Text = " ";
      MainForm.kpItemPreview.ImageSmall = DBLayers.SimpleImageList[0];
      }

    //-------------------------------------------------------------------------
    // Local Toolbar handlers
    //-------------------------------------------------------------------------

    void tbEditInplace_Click ( object sender, EventArgs e )
      {
      // Each toolbar handler calls OnToolBarClicked first and reports any exception as a warning,
      // so a failure never escapes the click event.
      try
        {
        Explorer.Main.OnToolBarClicked();

        Explorer.ItemPreviewPane.Inline.ToggleEdit();
        }
      catch ( Exception ex )
        {
        Explorer.MsgHandler.Warning ( "Item Preview Edit button click failed", "", ex );
        }
      }

    void tbEdit_Click ( object sender, EventArgs e )
      {
      try
        {
        Explorer.Main.OnToolBarClicked();

        // The item comes from the content wrapper, not from the grid. With no current item, the
        // status strip shows an error and no edit window opens.
        ItemCpt item = ItemRTB_CR.Cpt;
        if ( item == null )
          {
          Explorer.StatusStrip.ShowNoTasksError();
          return;
          }
        Explorer.ItemPreviewPane.EditItem ( item );
        }
      catch ( Exception ex )
        {
        Explorer.MsgHandler.Warning ( "Item Preview Item Edit button click failed", "", ex );
        }
      }

    void tbDetail_Click ( object sender, EventArgs e )
      {
      try
        {
        Explorer.Main.OnToolBarClicked();

        // DetailButton has CheckOnClick set, so its checked look flips on each click along with
        // this toggle.
        Explorer.PreviewLayout.ToggleDetails();
        }
      catch ( Exception ex )
        {
        Explorer.MsgHandler.Warning ( "Item Preview Edit button click failed", "", ex );
        }
      }

    void tbPrint_Click ( object sender, EventArgs e )
      {
      try
        {
        Explorer.Main.OnToolBarClicked();

        ItemCpt item = ItemRTB_CR.Cpt;
        if ( item == null )
          {
          Explorer.StatusStrip.ShowNoTasksError();
          return;
          }

        // The saved PrintButtonPreviews setting supplies the preview flag. The context-menu
        // preview entries pass true for this flag and the plain print entries pass false.
        Print.PrintItem( Explorer, ActorCpt.Settings.PrintButtonPreviews,
          item);
        }
      catch ( Exception ex )
        {
        Explorer.MsgHandler.Warning ( "Item Preview button click failed", "", ex );
        }
      }

    //-------------------------------------------------------------------------
    // Local Initialization
    //-------------------------------------------------------------------------

    void LocalInitialization() 
      {
      // Overrides the tooltip text that InitializeComponent gives this button.
      EditItemButton.ToolTipText = "Edit item";

      // Buttons are shown or hidden before AttachControlEvents runs, which is why
      // LocalButtonInitialization calls the CheckedChanged handlers itself on this first pass.
      LocalButtonInitialization();

      AttachControlEvents();
      }

    void LocalTermination()
      {
      DetachControlEvents();
      }

    //-------------------------------------------------------------------------
    // Contents Event Handlers
    //-------------------------------------------------------------------------

    void InitializeContent()
      {
      // Binds the formatting toolbar to the content box before the read-only layout is applied and
      // events are attached; TerminateContent unbinds it after detaching.
      RtfToolbar.RtfBox = ContentTextBox;
      ApplyEditLayout ( false );
      AttachContentEvents();
      }

    void TerminateContent()
      {
      DetachContentEvents();
      RtfToolbar.RtfBox = null;
      }

    void AttachContentEvents() 
      {
      RtfToolbar.TimeStampClicked  += rtfToolbar_TimeStampToolClicked;
      RtfToolbar.HyperLinkClicked += rtfToolbar_HyperLinkClicked;

      ContentBox.EditHyperlinkClicked += ContentRTB_EditHyperlinkClicked;

      ContentBox.OpenHyperlinkClicked += ContentRTB_OpenHyperlinkClicked;

      ContentBox.Enter += ContentRTB_Enter;
      ContentBox.KeyDown += ContentRTB_KeyDown;
      ContentBox.Leave += ContentRTB_Leave;
      ContentBox.LinkClicked += ContentRTB_LinkClicked;

      ContentBox.PasteClicked += ContentRTB_PasteClicked;
      ContentBox.PasteSpecialClicked += ContentRTB_PasteSpecialClicked;
      ContentBox.CreateItemClicked += ContentRTB_CreateItemClicked;
      ContentBox.PrintItemClicked += ContentRTB_PrintItemClicked;
      ContentBox.PrintItemPreviewClicked += ContentRTB_PrintItemPreviewClicked;
      ContentBox.PrintContentClicked += ContentRTB_PrintContentClicked;
      ContentBox.PrintContentPreviewClicked += ContentRTB_PrintContentPreviewClicked;
      ContentBox.TextChanged += ContentRTB_TextChanged;
      ContentBox.DoubleClick += ContentRTB_DoubleClick;

      // For drag detection
      ContentBox.AllowDrop = true;
      ContentBox.DragEnter += ContentRTB_DragEnter;
      ContentBox.DragDrop += ContentRTB_DragDrop;

      // The wrapper's edit events drive the layout: BeginEditing shows the toolbar and unlocks the
      // box, FlushEditing saves, and EndEditing saves before locking the box again.
      ItemRTB_CR.Inline.BeginEditing += item_BeginEditing;
      ItemRTB_CR.Inline.EndEditing += item_ItemPreviewEndingEdit;
      ItemRTB_CR.Inline.FlushEditing += item_FlushEditing;
      }

    void DetachContentEvents() 
      {
      RtfToolbar.TimeStampClicked -= rtfToolbar_TimeStampToolClicked;
      RtfToolbar.HyperLinkClicked -= rtfToolbar_HyperLinkClicked;

      ContentBox.EditHyperlinkClicked -= ContentRTB_EditHyperlinkClicked;
      ContentBox.OpenHyperlinkClicked -= ContentRTB_OpenHyperlinkClicked;

      ContentBox.Enter -= ContentRTB_Enter;
      ContentBox.KeyDown -= ContentRTB_KeyDown;
      ContentBox.Leave -= ContentRTB_Leave;
      ContentBox.LinkClicked -= ContentRTB_LinkClicked;

      ContentBox.PasteClicked -= ContentRTB_PasteClicked;
      ContentBox.PasteSpecialClicked -= ContentRTB_PasteSpecialClicked;
      ContentBox.CreateItemClicked -= ContentRTB_CreateItemClicked;
      ContentBox.PrintItemClicked -= ContentRTB_PrintItemClicked;
      ContentBox.PrintItemPreviewClicked -= ContentRTB_PrintItemPreviewClicked;
      ContentBox.PrintContentClicked -= ContentRTB_PrintContentClicked;
      ContentBox.PrintContentPreviewClicked -= ContentRTB_PrintContentPreviewClicked;
      ContentBox.TextChanged -= ContentRTB_TextChanged;
      ContentBox.DoubleClick -= ContentRTB_DoubleClick;

      // For drag detection
      ContentBox.DragEnter -= ContentRTB_DragEnter;
      ContentBox.DragDrop -= ContentRTB_DragDrop;
      ContentBox.AllowDrop = false;

      ItemRTB_CR.Inline.BeginEditing -= item_BeginEditing;
      ItemRTB_CR.Inline.EndEditing -= item_ItemPreviewEndingEdit;
      ItemRTB_CR.Inline.FlushEditing -= item_FlushEditing;
      // EditInlineClicked and MenuPopup are attached by ApplyEditLayout rather than
      // AttachContentEvents and are removed here.
      ContentBox.EditInlineClicked -= ContentRTB_EditInlineClicked;
      ContentBox.MenuPopup -= ContentRTB_MenuPopup;
      }

    #region ============= START OF Event Handlers =====================

    #region ------- RTF toolbar event handlers -------------

    void ContentRTB_KeyDown ( object sender, KeyEventArgs e )
      {
      // Shortcuts work only during inline editing. KeyData must match exactly, so Ctrl+S or Ctrl+D
      // pressed with Shift or Alt also held is ignored.
      if ( !ItemRTB_CR.Inline.IsEditing ) return;

      if ( e.KeyData == ( Keys.S | Keys.Control ) ) FlushPreviewChanges();
      else if ( e.KeyData == ( Keys.D | Keys.Control ) ) AddTimeStamp();
      }

    void ContentRTB_LinkClicked ( object sender, LinkClickedEventArgs e )
      {
      try
        {
        TextStyle runMode;
        // The run mode tells OpenLink whether the box is being edited; the box-menu open entry
        // below always passes ItemPreview.
        if ( ItemRTB_CR.Inline.IsEditing )
          {
          runMode = TextStyle.ItemPreviewEditing;
          }
        else
          {
          runMode = TextStyle.ItemPreview;
          }

        Explorer.Tags.OpenLink ( MainForm, ContentBox, e.LinkText, 
          runMode);
        }
      catch ( Exception exp )
        {
        // Link failures are reported as warnings, so the click raises no exception.
        DBLayers.MsgHandler.Warning ( "Hyperlink handling failed", "", exp );
        }
      }

    void ContentRTB_OpenHyperlinkClicked ( object sender, EventArgs e )
      {
      TextStyle runMode = TextStyle.ItemPreview;
      Explorer.Tags.ProcessLinkClick ( MainForm,
        ContentBox, runMode);
      }

    void ContentRTB_EditHyperlinkClicked ( object sender, EventArgs e )
      {
      Explorer.Tags.RequestLinkEdit ( MainForm, ContentBox );
      }

    void rtfToolbar_HyperLinkClicked ( object sender, EventArgs e )
      {
      Explorer.Tags.rtfToolbar_HyperLinkClicked ( MainForm, ContentBox );
      }

    void rtfToolbar_TimeStampToolClicked ( object sender, EventArgs e )
      {
      AddTimeStamp();
      }

    void AddTimeStamp()
      {
      // Nothing is inserted into a read-only box. That covers the preview outside editing and
      // items whose content field is read-only (see DisplayContent).
      if ( ContentBox.ReadOnly ) return;
      string timeStamp = Cpts.Actor.Utils.GetTimeStamp( DBLayers.LoginCpt );
      // Assigning SelectedText replaces the current selection, or inserts at the caret when
      // nothing is selected. Focus then returns to the box.
      ContentBox.SelectedText = timeStamp;
      ContentBox.Focus();
      }

    #endregion ------- RTF toolbar event handlers -------------

    #region ------ Context Menu Contents event handlers -------

    void ContentRTB_PasteClicked ( object sender, EventArgs e )
      {
      try
        {
        // sender must be a RichTextBoxEx or the cast throws, which this catch reports. Paste
        // failures appear in a message box rather than through the warning handler.
        RichEditTools.Paste ( DBLayers,  (RichTextBoxEx)sender );
        }
      catch ( Exception exp )
        {
        MessageBox.Show ( exp.Message, "Paste failed", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
      }

    void ContentRTB_PasteSpecialClicked ( object sender, EventArgs e )
      {
      PasteSpecialForm.ShowForm ( (RichTextBoxEx)sender, false );
      }

    void ContentRTB_CreateItemClicked ( object sender, EventArgs e )
      {
      try
        {
        RichEditTools.CreateItems ( DBLayers, ContentTextBox );
        }
      catch ( Exception exp )
        {
        MessageBox.Show ( exp.Message, "Create Item failed", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
      }

    void ContentRTB_PrintItemClicked ( object sender, EventArgs e )
      {
      // The second argument selects print preview: false here and true in the preview entries. The
      // two content entries below call the same method with the same values.
      Print.PrintItem ( Explorer, false, ItemRTB_CR.Cpt );
      }

    void ContentRTB_PrintItemPreviewClicked ( object sender, EventArgs e )
      {
      Print.PrintItem ( Explorer, true, ItemRTB_CR.Cpt );
      }

    void ContentRTB_PrintContentClicked ( object sender, EventArgs e )
      {
      Print.PrintItem ( Explorer, false, ItemRTB_CR.Cpt );
      }

    void ContentRTB_PrintContentPreviewClicked ( object sender, EventArgs e )
      {
      Print.PrintItem ( Explorer, true, ItemRTB_CR.Cpt );
      }

    #endregion ------ Context Menu Contents event handlers -------

    #region ------ Miscellaneous Contents event handlers -------

    void ContentRTB_Enter ( object sender, EventArgs e )
      {
      // A click gives the box the focus; under Mono it stays with no control when the details
      // grid, left for the box, drops its focused editing control.
      if ( !ContentBox.Focused ) ContentBox.Focus ();
      // During inline editing the status strip is left alone; otherwise entering the box clears
      // it.
      if ( ItemRTB_CR.Inline.IsEditing ) return;

      Explorer.StatusStrip.Clear();
      }

    void ContentRTB_Leave ( object sender, EventArgs e )
      {
      // Leaving the box while editing saves pending changes, so moving focus elsewhere keeps the
      // typing. FlushPreviewChanges returns at once when nothing was flagged.
      if ( ItemRTB_CR.Inline.IsEditing )
        {
        FlushPreviewChanges();
        }
      }

    void ContentRTB_TextChanged ( object sender, EventArgs e )
      {
      // Text changes outside inline editing, or in a read-only box, do not mark the item as
      // changed.
      if ( ItemRTB_CR.Inline.IsEditing && !ContentBox.ReadOnly)
        {
        ItemRTB_CR.PreviewRTBChanged = true;
        }
      }

    void ContentRTB_DoubleClick ( object sender, EventArgs e )
      {
      // Double-clicking an embedded object during editing marks the content as changed, so the
      // next flush saves it even if no TextChanged was raised.
      if ( ( ContentBox.SelectionType == RichTextBoxSelectionTypes.Object )
        && ( ItemRTB_CR.Inline.IsEditing && !ContentBox.ReadOnly )
        )
        {
        ItemRTB_CR.PreviewRTBChanged = true;
        }
      }

    // Drag data from Outlook

    void ContentRTB_DragEnter ( object sender, DragEventArgs e )
      {    
      // FileGroupDescriptor is the format tested for dragged Outlook items, and FileDrop for
      // dragged files. Any other data leaves Effect unset, so the drop is refused.
      bool isOutlookItem = e.Data.GetDataPresent ( "FileGroupDescriptor", false );
      bool isWindowsItem = e.Data.GetDataPresent ( DataFormats.FileDrop );
      if ( isOutlookItem || isWindowsItem ) e.Effect = DragDropEffects.Copy;
      }

    void ContentRTB_DragDrop ( object sender, DragEventArgs e )
      {
      // The Outlook format is tested first, so data offering both formats takes the Outlook path.
      if ( e.Data.GetDataPresent ( "FileGroupDescriptor", false ) )
        {
        try
          {
          Utils.Outlook.InsertOutlookSelection ( DBLayers,
            (RichTextBoxEx)sender, e.Data );
          }
        catch ( Exception exp )
          {
          MessageBox.Show ( exp.Message, "Cannot copy Outlook item", MessageBoxButtons.OK, MessageBoxIcon.Warning );
          }
        }

      else if ( e.Data.GetDataPresent ( DataFormats.FileDrop ) )
        {
        // The dropped path array is handed to CreateFilesItemRTB together with the box that
        // received the drop.
        string [] fileList = ( string [] ) e.Data.GetData ( DataFormats.FileDrop );
        RichEditTools.CreateFilesItemRTB ( DBLayers, (RichTextBoxEx)sender, fileList );
        }
      }

    #endregion ------ Miscellaneous Contents event handlers -------

    #endregion ============= END OF Event Handlers =====================

    #region ========= START OF Former ItemRTB class code ============

    #region ------------- RTF variables ------------

    bool ModifyInProgress = false; // Set to true while the item row is being saved

    #endregion ------------- RTF variables ------------

    #region ---------- RTF properties -------------

    /// <summary>
    /// Lets other code tell that a row change is coming from this control's SaveItem; it is true
    /// only while SaveItem runs.
    /// </summary>
    internal bool IsSaving
      {
      get { return ModifyInProgress; }
      }

    /// <summary>
    /// False when the wrapper has no current item, which keeps the box read-only and the RTF
    /// toolbar disabled in DisplayContent.
    /// </summary>
    bool HasItem
      {
      get
        {
        return ( ItemRTB_CR.Cpt != null );
        }
      }

    #endregion ---------- RTF properties -------------

    #region ------------ RTF programming aids -----------

    void DisplayContent ( bool editing )
      {
      // Editing needs an item. For example, editing true with no item gives enabled false, so the
      // toolbar is disabled and the box is read-only.
      bool enabled = HasItem && editing;
      RtfToolbar.Enabled = enabled;
      RtfToolbar.Reset();

      bool readOnly = !enabled;
      try
        {
        // A read-only content field overrides editing. If the check throws, the exception is
        // ignored and readOnly keeps the value derived from enabled.
        if ( DBLayers.Item.Field.InvariantCpts.Content.IsReadOnly ) readOnly = true;
        }
      catch
        {
        }

      ContentBox.SetReadOnly ( readOnly, true );
      // Clearing the flag here means switching into or out of editing never counts as a change.
      // This is why item_ItemPreviewEndingEdit flushes before it calls ApplyEditLayout(false).
      ItemRTB_CR.PreviewRTBChanged = false;
      }

    void EditCell ( ItemCpt item )
      {
      if ( item == null ) return;

      // Works on RTF.RTBTemp, a separate box, so link display and checkbox normalization never
      // alter the visible content box.
      RichTextBoxTE rtb = RTF.RTBTemp;
      // The font comes from the login's content font setting and is set before the RTF is copied
      // in.
      rtb.Font = new Font ( DBLayers.LoginCpt.Settings.ContentFontAndColor.FontName,
        DBLayers.LoginCpt.Settings.ContentFontAndColor.FontSize );

      rtb.Rtf = ContentBox.Rtf;
      // Hyperlinks are switched off on the toolbar around the undo reset and then back on. The
      // content box's undo history is cleared on every save.
      RtfToolbar.AllowHyperlinks = false;
      rtb.ShowLinks ( true );
      ContentBox.ClearUndo ();
      RtfToolbar.AllowHyperlinks = true;

      // The Content cell receives the full RTF from the scratch box, taken after links are shown.
      item.Cells.Content.Value = RTF.SaveRtf ( rtb );

      // The ContentText cell gets a plain-text form: checkboxes in the visible RTF are normalized,
      // the result is reloaded, and Text is read back.
      string normalizedVisibleRTF = RTF.NormalizeCheckboxes ( rtb.VisibleRtf );
      RTF.LoadRtf ( rtb, normalizedVisibleRTF);

      item.Cells.ContentText.Value = rtb.Text;
      // Empties the scratch box so the copied content does not stay there until the next save.
      rtb.Text = string.Empty;
      }

    void item_BeginEditing ( object sender, EventArgs e )
      {
      // Editing is unlocked only when the content field is writable; otherwise the layout stays
      // read-only.
      bool allowEdit = DBLayers.Item.Field.InvariantCpts.Content.IsWritable;
      ApplyEditLayout( allowEdit);
      }

    void item_ItemPreviewEndingEdit ( object sender, EventArgs e )
      {
      // The flush must run before ApplyEditLayout, whose DisplayContent clears the changed flag
      // and would drop the pending save.
      FlushPreviewChanges();

      ApplyEditLayout( false);
      }

    private void item_FlushEditing ( object sender, EventArgs e )
      {
      FlushPreviewChanges();
      }

    /// <summary>
    /// Shows or hides the RTF toolbar above the box and reloads the indent and rule length from the
    /// login's settings on every call. It ends with DisplayContent, which sets the read-only state.
    /// </summary>
    internal void ApplyEditLayout ( bool editing) 
      {
      RtfToolbar.TextIndent = DBLayers.LoginCpt.Settings.TextIndent;
      RtfToolbar.HorizontalRuleLength = DBLayers.LoginCpt.Settings.HorizontalRuleLength;

      if ( editing )
        {
        ContentBox.Top = RtfToolbar.Top + RtfToolbar.Height;
        RtfToolbar.Visible = true;
        RtfToolbar.AllowHyperlinks = true;
        RtfToolbar.AllowTimeStamp = true;
        ContentBox.AllowHyperlinks = true;

        // Removing before adding keeps exactly one subscription however often the layout is
        // applied. Delegates built from the same method and target compare equal, and removing an
        // absent handler does nothing. The else branch does the same, and DetachContentEvents
        // removes both.
        ContentBox.EditInlineClicked -= new EventHandler ( ContentRTB_EditInlineClicked );
        ContentBox.EditInlineClicked += new EventHandler ( ContentRTB_EditInlineClicked );

        ContentBox.MenuPopup -= new EventHandler ( ContentRTB_MenuPopup );
        ContentBox.MenuPopup += new EventHandler ( ContentRTB_MenuPopup );

        // Undo history is reset on entering edit mode, so undo cannot step back past the content
        // loaded for this session.
        ContentBox.ClearUndo();
        }
      else
        {
        RtfToolbar.Visible = false;
        // With the toolbar hidden, the box moves up into the toolbar's place.
        ContentBox.Top = RtfToolbar.Top;

        ContentBox.EditInlineClicked -= new EventHandler ( ContentRTB_EditInlineClicked );
        ContentBox.EditInlineClicked += new EventHandler ( ContentRTB_EditInlineClicked );

        ContentBox.MenuPopup -= new EventHandler ( ContentRTB_MenuPopup );
        ContentBox.MenuPopup += new EventHandler ( ContentRTB_MenuPopup );
        }
      
      DisplayContent( editing);
      }

    internal void FlushPreviewChanges ()
      {
      try
        {
        // Nothing is saved unless a content change was flagged, which makes the repeated calls
        // from Leave, Ctrl+S and EndEditing cheap.
        if ( !ItemRTB_CR.PreviewRTBChanged ) return;

        // The flag is cleared before saving, so after a failed save the change is not retried
        // until the box is edited again.
        ItemRTB_CR.PreviewRTBChanged = false;
        ItemCpt item = ItemRTB_CR.Cpt;
        if ( item != null )
          {
          EditCell ( item );
          SaveItem ( item );
          }
        }
      catch ( DBConcurrencyException )
        {
        // A concurrency conflict on the row gets its own message box; any other exception goes to
        // the warning handler.
        MessageBox.Show ( "Unable to save Item Preview changes. If this problem persists, select the \"Tools | Compact Database\" menu option to repair the item.",
          "Unable to save Item Preview changes", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }
      catch ( Exception exp )
        {
        DBLayers.MsgHandler.Warning ( "Unable to save Item Preview changes.", "", exp );
        }
      }

    #endregion ------------ RTF programming aids -----------

    void ContentRTB_MenuPopup ( object sender, EventArgs e )
      {
      // The label follows the edit state; the & marks the menu access key.
      if ( ItemRTB_CR.Inline.IsEditing )
        {
        ContentBox.EditInlineMenuItem.Text = "End &Edit In-Place";
        }
      else
        {
        ContentBox.EditInlineMenuItem.Text = "&Edit In-Place";
        }
      }

    void ContentRTB_EditInlineClicked ( object sender, EventArgs e )
      {
      // The caret position is kept across the toggle, and focus is returned afterwards, so
      // switching modes leaves the user where they were typing.
      int currentPos = ContentBox.SelectionStart;

      PreviewPane.Inline.ToggleEdit();

      ContentBox.SelectionStart = currentPos;

      ContentBox.Focus();
      }

    #endregion ========= END OF Former ItemRTB class code ============
    
    #region ------------ Local button initialization -------------

    void LocalButtonInitialization()
      {
      // Each menu check is set from the saved setting and its handler is then called directly.
      // This makes button visibility match even when the check did not change and CheckedChanged
      // did not fire.
      EditInplaceMenuItem.Checked = ActorCpt.Settings.ItemPreviewButtons.EditInplace;
      miAREditInplace_CheckedChanged ( this, EventArgs.Empty );

      ViewDetailsMenuItem.Checked = ActorCpt.Settings.ItemPreviewButtons.ViewDetails;
      miARViewDetail_CheckedChanged ( this, EventArgs.Empty );

      EditMenuItem.Checked = ActorCpt.Settings.ItemPreviewButtons.Edit;
      miAREdit_CheckedChanged ( this, EventArgs.Empty );

      PrintMenuItem.Checked = ActorCpt.Settings.ItemPreviewButtons.Print;
      miAREditPrint_CheckedChanged ( this, EventArgs.Empty );

      UpdateSeparatorVisibility();
      }

    void UpdateSeparatorVisibility()
      {
      // A separator is shown only if a visible item appears after the previous separator, or after
      // the start. In the designer order, PreviewSeparator shows when the in-place or edit button
      // is visible; if both are hidden, it is hidden whatever follows it.
      bool added = false;
      foreach ( ToolStripItem tsi in PreviewToolStrip.Items )
        {
        if ( tsi is ToolStripSeparator )
          {
          tsi.Visible = added;
          added = false;
          continue;
          }

        if ( tsi.Visible )
          added = true;
        }
      }

    void miARResetToolbar_Click ( object sender, EventArgs e )
      {
      try
        {
        // A new ItemPreviewButtonSettings supplies the default visibility, and the reapply pushes
        // those defaults into the menu checks and the buttons.
        ActorCpt.Settings.ItemPreviewButtons = new ItemPreviewButtonSettings();

        LocalButtonInitialization();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview reset toolbar button click failed", "", exp );
        }
      }

    void miARResetFullToolbar_Click ( object sender, EventArgs e )
      {
      try
        {
        // All four buttons are switched on in the saved settings before the reapply.
        ActorCpt.Settings.ItemPreviewButtons.EditInplace = true;
        ActorCpt.Settings.ItemPreviewButtons.ViewDetails = true;
        ActorCpt.Settings.ItemPreviewButtons.Edit = true;
        ActorCpt.Settings.ItemPreviewButtons.Print = true;

        LocalButtonInitialization();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview reset toolbar button click failed", "", exp );
        }
      }

    void miAREditInplace_CheckedChanged ( object sender, EventArgs e )
      {
      try
        {
        // The setting is written first, then visibility is read back from it, then separators are
        // updated; the other three handlers follow the same pattern.
        ActorCpt.Settings.ItemPreviewButtons.EditInplace = EditInplaceMenuItem.Checked;

        EditInplaceButton.Visible = ActorCpt.Settings.ItemPreviewButtons.EditInplace;
        UpdateSeparatorVisibility();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview add or remove button click failed", "", exp );
        }
      }

    void miARViewDetail_CheckedChanged ( object sender, EventArgs e )
      {
      try
        {
        ActorCpt.Settings.ItemPreviewButtons.ViewDetails = ViewDetailsMenuItem.Checked;

        DetailButton.Visible = ActorCpt.Settings.ItemPreviewButtons.ViewDetails;
        UpdateSeparatorVisibility();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview add or remove button click failed", "", exp );
        }
      }

    void miAREdit_CheckedChanged ( object sender, EventArgs e )
      {
      try
        {
        ActorCpt.Settings.ItemPreviewButtons.Edit = EditMenuItem.Checked;

        tbEdit.Visible = ActorCpt.Settings.ItemPreviewButtons.Edit;
        UpdateSeparatorVisibility();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview add or remove button click failed", "", exp );
        }
      }

    void miAREditPrint_CheckedChanged ( object sender, EventArgs e )
      {
      try
        {
        ActorCpt.Settings.ItemPreviewButtons.Print = PrintMenuItem.Checked;

        PrintButton.Visible = ActorCpt.Settings.ItemPreviewButtons.Print;
        UpdateSeparatorVisibility();
        }
      catch ( Exception exp )
        {
        Explorer.MsgHandler.Warning ( "Item Preview add or remove button click failed", "", exp );
        }
      }

    #endregion ------------ Local button initialization -------------
    
    //--------------------------------------------------
    // Item Level Methods
    //--------------------------------------------------

    void SaveItem ( ItemCpt item )
      {
      // ModifyInProgress stays true for the whole save so that IsSaving reports it, and the
      // finally block resets it whatever happens.
      if ( item == null ) return;

      try
        {
        ModifyInProgress = true;

        // The row is put into edit mode before the audit fields change: ModifiedByID becomes the
        // login actor's ID and DateModified the local time.
        item.DBRow.BeginEdit ();

        item.DBRow.ModifiedByID = item.Layer.DBLayers.LoginCpt.ID;
        item.DBRow.DateModified = DateTime.Now;

        ItemCptLayer layer = item.Layer;
        try
          {
          // Only ItemCptRowException is caught here. Other exceptions propagate to
          // FlushPreviewChanges, which shows them as warnings.
          layer.ModifyComponentRow ( item );
          }
        catch ( ItemCptRowException exp )
          {
          ModifyInProgress = false;
          item = layer.HandleCptRowException( exp);
          if ( item == null ) return;
          }
        }
      finally
        {
        ModifyInProgress = false;
        }
      }
    
    #region ------ Update window properties ------

    MainForm MainForm
      {
      // These accessors read through Explorer on every call, so they fail once Terminate has
      // cleared it.
      get { return Explorer.MainForm; }
      }

    DBCptLayers DBLayers
      {
      get { return Explorer.DBLayers; }
      }

    ActorCpt ActorCpt 
      { 
      get { return DBLayers.LoginCpt; } 
      }

    ItemPreviewPane PreviewPane
      {
      get { return Explorer.ItemPreviewPane; }
      }

    ItemCptDataGridEx TaskGrid
      {
      get { return Explorer.ItemGridPane.ItemDataGrid; }
      }

    RtfToolbar RtfToolbar
      {
      get { return rtfToolbar; }
      }

    /// <summary>
    /// The content box is the wrapper's RTB, so ContentBox depends on ItemRTB_CR, which Terminate
    /// sets to null.
    /// </summary>
    internal RichTextBoxEx ContentBox
      {
      get { return ItemRTB_CR.RTB; }
      }

    internal void InitializePropertiesEditor() 
      {
      // The grid fills its pane and blends into the background.
      PropertiesEditor_CR.Editor.Dock = DockStyle.Fill;
      PropertiesEditor_CR.Editor.BackColor = Color.Transparent;
      PropertiesEditor_CR.Editor.BorderStyle = BorderStyle.None;

      string preferredOrder = PreferredOrder;

      // Populate takes the item field layer, the category order string, a method for header names,
      // and CreateCell as the factory for each property's editing cell.
      PropertiesEditor_CR.Editor.Populate ( DBLayers.Item.Field, preferredOrder,
        new CptStringMethod ( DBLayers.Item.Field.ShortNameCptHeaderName ),
        new CptDataGridViewCellMethod ( CreateCell ) );

      // An empty saved list is replaced by defaultExpanded, which is also written into the
      // settings, so later restores get the same list.
      if ( DBLayers.LoginCpt.Settings.ExpandedProperties.Length == 0 )
        {
        DBLayers.LoginCpt.Settings.ExpandedProperties = defaultExpanded;
        }
      PropertiesEditor_CR.Editor.RestoreExpandedCategories( DBLayers.LoginCpt.Settings.ExpandedProperties);
      }

    internal void SavePropertiesEditorState()
      {
      // Writes the grid's currently expanded categories back to the login settings, where
      // InitializePropertiesEditor reads them again.
      DBLayers.LoginCpt.Settings.ExpandedProperties = PropertiesEditor_CR.Editor.SaveExpandedCategories();
      }

    #endregion ------ Update window properties ------

    #region ------- Create Cells for both Previewer and Editor ----------

    // This is a callback function from Editor, not called where you expect; 
    //	so set a breakpoint here, not in editor

    DataGridViewCell CreateCell ( Cpt cpt )
      {
      // A null Cpt gets a NoneCell. Anything else must be an ItemFieldCpt, or the cast throws.
      if ( cpt == null ) return new NoneCell();

      DataGridViewCell cell2 = null;
      ItemFieldCpt field = ( ItemFieldCpt ) cpt;

      // The field's column type picks the cell class. A type matching none of the eight branches
      // leaves cell2 null, and null is returned as is.
      if ( field.NameFieldCpt.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiComboBox )
        {
        cell2 = new ComboBoxMenuCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiWinColor )
        {
        cell2 = new ColorPickerCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiDateTimePicker )
        {
        cell2 = new DateTimePickerCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiEditBox )
        {
        cell2 = new TextBoxCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiReadOnly )
        {
        cell2 = new ReadOnlyTextBoxCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiTickBox )
        {
        cell2 = new CheckBoxCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiUpDown )
        {
        cell2 = new NumericUpDownCell ( View, field.NameFieldCpt );
        }
      else if ( field.DBRow.Data.TMField.ColumnType == ItemGridColumnType.CiNumTickBox )
        {
        cell2 = new CheckBoxNumericUpDownCell ( View, field.NameFieldCpt );
        }

      return cell2;
      }

    #endregion ------- Create Cells for both Previewer and Editor ----------

    #region ------ Properties Editor Initialization -----

    #region ------ Expanded entry numbers ------

    string defaultExpanded
      {
      get
        {
        // Passed to RestoreExpandedCategories when the login settings hold no expanded list.
        return "0,7,12,15";
        }
      }

    #endregion ------ Expanded entry numbers ------

    #region ------ Preferred order entry numbers ------

    string PreferredOrder
      {
      get
        {
        // Builds one '+Name(...)' group per category with its column numbers joined by commas,
        // e.g. +Item(<Summary>,<ItemTypeName>,...),+Attributes(...) and so on, ending
        // +Other(...,<ModifiedBy>). Each group after the first starts with ")," to close the
        // previous group.
        string key = "+Item(";
        key += Id( ItemColumn.Summary) + "," + Id( ItemColumn.ItemTypeName) + ","
          + Id( ItemColumn.ParentSummary) + "," + Id( ItemColumn.Folder) + ","
          + Id( ItemColumn.Status) + "," + Id( ItemColumn.Priority);

        key += "),+Attributes(" + Id( ItemColumn.Impact) + ","
          + Id( ItemColumn.IsOwnerItem) + "," + Id( ItemColumn.Tag);

        key += "),+People(" + Id( ItemColumn.AssignedTo) + ","
          + Id( ItemColumn.OwnedBy);

        key += "),+Date(" + Id( ItemColumn.DateStart) + ","
          + Id( ItemColumn.DateEnd) + "," + Id( ItemColumn.DateDue) + ","
          + Id( ItemColumn.DateNotify) + "," + Id( ItemColumn.DateCompleted);

        key += "),+Time(" + Id( ItemColumn.TimeEstimated) + ","
          + Id( ItemColumn.TimeSpent) + "," + Id( ItemColumn.TimeRemaining) + ","
          + Id( ItemColumn.Progress);

        key += "),+Colors(" + Id( ItemColumn.BackColor) + ","
          + Id( ItemColumn.ForeColor);

        key += "),+Links(" + Id( ItemColumn.LinkedToSummary);

        key += "),+Other(" + Id( ItemColumn.DateCreated)
          + "," + Id( ItemColumn.CreatedBy) + "," + Id( ItemColumn.ItemID)
          + "," + Id( ItemColumn.DateModified) + "," + Id( ItemColumn.ParentItemID)
          + "," + Id( ItemColumn.ModifiedBy)
          + ")";

        return key;
        }
      }

    string Id( ItemColumn id) 
      {
      // Column numbers are the enum's integer values, so renumbering ItemColumn changes the
      // preferred order string.
      return ( ( int ) id ).ToString();
      }

    #endregion ------ Preferred order entry numbers ------
    
    #endregion ------ Properties Editor Initialization -----

    #region ------ Designer layout ------

    protected override void Dispose ( bool disposing )
      {
      // Disposes only the designer container; unsubscribing and saving state happen in Terminate,
      // not here.
      if ( disposing && ( components != null ) )
        {
        components.Dispose();
        }
      base.Dispose ( disposing );
      }

    /// <summary>
    /// Builds a tool strip above a split container. The split container's left panel holds the RTF
    /// toolbar and content box, and its right panel holds the properties editor. Image resource
    /// keys follow the item names, and the tool strip item order is what UpdateSeparatorVisibility
    /// walks. The splitter is added before the tool strip, so the tool strip, docked at top by
    /// default, takes the top edge while the splitter fills the rest.
    /// </summary>
    void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager ( typeof ( ItemPreviewControl ) );

      PreviewToolStrip = new ToolStrip();
      EditInplaceButton = new ToolStripButton();
      tbEdit = new ToolStripButton();
      PreviewSeparator = new ToolStripSeparator();
      PrintButton = new ToolStripButton();
      DetailButton = new ToolStripButton();
      EditItemButton = new ToolStripButton();
      AddRemoveButtonsDropDown = new ToolStripDropDownButton();
      EditInplaceMenuItem = new ToolStripMenuItem();
      EditMenuItem = new ToolStripMenuItem();
      PrintMenuItem = new ToolStripMenuItem();
      ViewDetailsMenuItem = new ToolStripMenuItem();
      AddRemoveSeparator = new ToolStripSeparator();
      ResetToolbarMenuItem = new ToolStripMenuItem();
      ResetFullToolbarMenuItem = new ToolStripMenuItem();
      ContentSplitter = new SplitContainer();
      ContentTextBox = new RichTextBoxEx();
      rtfToolbar = new RtfToolbar();
      PropertiesEditorPane = new PropertiesEditor();

      PreviewToolStrip.SuspendLayout();
      ContentSplitter.Panel1.SuspendLayout();
      ContentSplitter.Panel2.SuspendLayout();
      ContentSplitter.SuspendLayout();
      SuspendLayout();

      // Preview tool strip
      PreviewToolStrip.Font = new Font ( "Segoe UI", 9F );
      PreviewToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      PreviewToolStrip.Items.AddRange ( new ToolStripItem []
        {
        EditInplaceButton,
        tbEdit,
        PreviewSeparator,
        PrintButton,
        DetailButton,
        EditItemButton,
        AddRemoveButtonsDropDown
        } );
      PreviewToolStrip.Location = new Point ( 0, 0 );
      PreviewToolStrip.Name = "tbPreview";
      PreviewToolStrip.Size = new Size ( 694, 25 );
      PreviewToolStrip.TabIndex = 71;

      // Edit in-place button
      EditInplaceButton.Image = ( Image ) resources.GetObject ( "tbEditInplace.Image" );
      EditInplaceButton.Name = "tbEditInplace";
      EditInplaceButton.Size = new Size ( 23, 22 );
      EditInplaceButton.ToolTipText = "Edit the selected item within the preview area";

      // Edit button
      tbEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tbEdit.Image = ( Image ) resources.GetObject ( "tbEdit.Image" );
      tbEdit.ImageTransparentColor = Color.Magenta;
      tbEdit.Name = "tbEdit";
      tbEdit.Size = new Size ( 23, 22 );
      tbEdit.ToolTipText = "Open window to edit the selected item";

      // Separator
      PreviewSeparator.Name = "tbPreviewSeparator0";
      PreviewSeparator.Size = new Size ( 6, 25 );

      // Print button
      PrintButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      PrintButton.Image = ( Image ) resources.GetObject ( "tbPrint.Image" );
      PrintButton.ImageTransparentColor = Color.Magenta;
      PrintButton.Name = "tbPrint";
      PrintButton.Size = new Size ( 23, 22 );
      PrintButton.ToolTipText = "Print the selected item";

      // Detail button
      DetailButton.CheckOnClick = true;
      DetailButton.Image = ( Image ) resources.GetObject ( "tbDetail.Image" );
      DetailButton.Name = "tbDetail";
      DetailButton.Size = new Size ( 23, 22 );
      DetailButton.ToolTipText = "Show the details of the selected item";

      // Edit item button
      EditItemButton.Font = new Font ( "Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
      EditItemButton.Image = ( Image ) resources.GetObject ( "tbEditItem.Image" );
      EditItemButton.ImageTransparentColor = Color.Magenta;
      EditItemButton.Name = "tbEditItem";
      EditItemButton.Size = new Size ( 110, 22 );
      EditItemButton.Text = "Item Summary";
      EditItemButton.ToolTipText = "Open window to edit the selected item";

      // Add or remove buttons drop down
      AddRemoveButtonsDropDown.Alignment = ToolStripItemAlignment.Right;
      AddRemoveButtonsDropDown.DisplayStyle = ToolStripItemDisplayStyle.None;
      AddRemoveButtonsDropDown.DropDownItems.AddRange ( new ToolStripItem []
        {
        EditInplaceMenuItem,
        EditMenuItem,
        PrintMenuItem,
        ViewDetailsMenuItem,
        AddRemoveSeparator,
        ResetToolbarMenuItem,
        ResetFullToolbarMenuItem
        } );
      AddRemoveButtonsDropDown.Image = ( Image ) resources.GetObject ( "tbAddRemoveButtons.Image" );
      AddRemoveButtonsDropDown.ImageTransparentColor = Color.Magenta;
      AddRemoveButtonsDropDown.Name = "tbAddRemoveButtons";
      AddRemoveButtonsDropDown.Overflow = ToolStripItemOverflow.Never;
      AddRemoveButtonsDropDown.Size = new Size ( 13, 22 );
      AddRemoveButtonsDropDown.Text = "Add or Remove Buttons";

      // Edit in-place menu item
      EditInplaceMenuItem.CheckOnClick = true;
      EditInplaceMenuItem.Image = ( Image ) resources.GetObject ( "miAREditInplace.Image" );
      EditInplaceMenuItem.Name = "miAREditInplace";
      EditInplaceMenuItem.Size = new Size ( 312, 22 );
      EditInplaceMenuItem.Text = "Edit the selected item within the preview area";

      // Edit menu item
      EditMenuItem.CheckOnClick = true;
      EditMenuItem.Image = ( Image ) resources.GetObject ( "miAREdit.Image" );
      EditMenuItem.Name = "miAREdit";
      EditMenuItem.Size = new Size ( 312, 22 );
      EditMenuItem.Text = "Open window to edit the selected item";

      // Print menu item
      PrintMenuItem.CheckOnClick = true;
      PrintMenuItem.Image = ( Image ) resources.GetObject ( "miARPrint.Image" );
      PrintMenuItem.Name = "miARPrint";
      PrintMenuItem.Size = new Size ( 312, 22 );
      PrintMenuItem.Text = "Print the selected item";

      // View details menu item
      ViewDetailsMenuItem.CheckOnClick = true;
      ViewDetailsMenuItem.Image = ( Image ) resources.GetObject ( "miARViewDetail.Image" );
      ViewDetailsMenuItem.Name = "miARViewDetail";
      ViewDetailsMenuItem.Size = new Size ( 312, 22 );
      ViewDetailsMenuItem.Text = "Show the details of the selected item";

      // Menu separator
      AddRemoveSeparator.Name = "miARSeparator0";
      AddRemoveSeparator.Size = new Size ( 309, 6 );

      // Reset toolbar menu item
      ResetToolbarMenuItem.Name = "miARResetToolbar";
      ResetToolbarMenuItem.Size = new Size ( 312, 22 );
      ResetToolbarMenuItem.Text = "Add default buttons only";

      // Reset full toolbar menu item
      ResetFullToolbarMenuItem.Name = "miARResetFullToolbar";
      ResetFullToolbarMenuItem.Size = new Size ( 312, 22 );
      ResetFullToolbarMenuItem.Text = "Add all buttons";

      // Content splitter
      ContentSplitter.Dock = DockStyle.Fill;
      ContentSplitter.Location = new Point ( 0, 25 );
      ContentSplitter.Name = "scPreview";
      ContentSplitter.Panel1.Controls.Add ( ContentTextBox );
      ContentSplitter.Panel1.Controls.Add ( rtfToolbar );
      ContentSplitter.Panel1.Cursor = Cursors.Default;
      ContentSplitter.Panel2.Controls.Add ( PropertiesEditorPane );
      ContentSplitter.Size = new Size ( 694, 278 );
      ContentSplitter.SplitterDistance = 430;
      ContentSplitter.TabIndex = 73;

      // Content text box
      ContentTextBox.AcceptsTab = true;
      ContentTextBox.BulletIndent = 20;
      ContentTextBox.Dock = DockStyle.Fill;
      ContentTextBox.HasContextMenuStrip = false;
      ContentTextBox.HideSelection = false;
      ContentTextBox.Location = new Point ( 0, 25 );
      ContentTextBox.Name = "rtxtContentText";
      ContentTextBox.ReadOnly = true;
      ContentTextBox.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
      ContentTextBox.Size = new Size ( 430, 253 );
      ContentTextBox.TabIndex = 80;
      ContentTextBox.Text = "";

      // RTF toolbar
      rtfToolbar.AllowHyperlinks = false;
      rtfToolbar.AllowTimeStamp = false;
      rtfToolbar.Dock = DockStyle.Top;
      rtfToolbar.Location = new Point ( 0, 0 );
      rtfToolbar.Name = "rtfToolbar";
      rtfToolbar.RtfBox = null;
      rtfToolbar.Size = new Size ( 430, 25 );
      rtfToolbar.TabIndex = 81;

      // Properties editor
      PropertiesEditorPane.Dock = DockStyle.Fill;
      PropertiesEditorPane.Location = new Point ( 0, 0 );
      PropertiesEditorPane.Name = "docedPreview";
      PropertiesEditorPane.Size = new Size ( 260, 278 );
      PropertiesEditorPane.TabIndex = 1;

      // ItemPreviewControl
      AutoScaleDimensions = new SizeF ( 6F, 13F );
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add ( ContentSplitter );
      Controls.Add ( PreviewToolStrip );
      Name = "ItemPreviewControl";
      Size = new Size ( 694, 303 );

      PreviewToolStrip.ResumeLayout ( false );
      PreviewToolStrip.PerformLayout();
      ContentSplitter.Panel1.ResumeLayout ( false );
      ContentSplitter.Panel2.ResumeLayout ( false );
      ContentSplitter.ResumeLayout ( false );
      ResumeLayout ( false );
      PerformLayout();
      }

    #endregion ------ Designer layout ------
    }
  }
