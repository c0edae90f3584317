/*
 * Shows an ItemCpt's content as RTF in a rich text box, and reloads only when the attached item or
 * its row DateStamp differs from what was last shown. Initialize starts the Inline helper and
 * applies the login actor's content font, colors and tab-indent setting. Terminate and Dispose
 * tear the helper down again. Set and Clear both reset PreviewRTBChanged, so the flag starts false
 * after every load or blanking.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
using String = System.String;

namespace Drabetro.TaskMerlin
{
   public class ItemCptRichTextBoxEx : DBCptRichTextBoxEx
   {
    public ItemCptRichTextBoxExInplace Inline;
    public bool PreviewRTBChanged;
    private ItemCpt previewedCpt;
    private ActorCpt ActorCpt { get { return Layer.DBLayers.LoginCpt; } }
    private bool hideLinks=true;
    /// <summary>
    /// Paired with previewedCpt to detect a stale preview. It is null before any load and also for
    /// rows without a DateStamp.
    /// </summary>
    private DateTime?previewedDateStamp=null;
    public ItemCptRichTextBoxEx(ItemCptLayer itemLayer,RichTextBoxEx rtb) : base(itemLayer,rtb)
    {
      Inline=new ItemCptRichTextBoxExInplace(this);
    }
    public void Initialize()
    {
      Inline.Initialize();
      ApplyContentFont();
      RTB.AcceptsTab = ActorCpt.Settings.EditTabKeyIndenting;
    }
    public void Terminate()
    {
      Inline.Terminate();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Inline.Dispose();
        Inline=null;
      }
      base.Dispose(disposing);
    }
    public new ItemCptLayer Layer { get { return (ItemCptLayer)_Layer; } }
    public ItemCpt Cpt { get { return (ItemCpt)_Cpt; } }
    public new void AttachCpt(ItemCpt cpt)
    {
      base.AttachCpt(cpt);
    }
    private void ApplyContentFont()
    {
      try
      {
        // If the font cannot be created, the current font stays in place; the colors below are
        // applied either way.
        RTB.Font=new Font(ActorCpt.Settings.ContentFontAndColor.FontName,ActorCpt.Settings.ContentFontAndColor.FontSize);
      }
      catch {}
      // The settings store colors as packed 32-bit ARGB integers.
      RTB.ForeColor=Color.FromArgb(ActorCpt.Settings.ContentFontAndColor.ForegroundColor);
      RTB.BackColor=Color.FromArgb(ActorCpt.Settings.ContentFontAndColor.BackgroundColor);
    }
    protected override void Clear()
    {
      previewedCpt=null;
      previewedDateStamp=null;
      RTF.LoadRtf(RTB,String.Empty);
      PreviewRTBChanged=false;
    }
    private bool NeedsRefresh
    {
      get 
      {
        // The order matters. A different item, including a switch to or from null, forces a reload
        // before Cpt is dereferenced, and with both null nothing loads. For example, the same item
        // whose DateStamp changed from null to a value returns true.
        if (Cpt!=previewedCpt) return true;
        if (Cpt==null) return false;
        DateTime?dateStamp=Cpt.DBRow.DateStamp;
        return dateStamp!=previewedDateStamp;
      }
    }
    protected override void Set()
    {
      if (!NeedsRefresh) return;
      // The item and stamp are recorded before loading, so a later call with an unchanged row
      // returns early.
      previewedCpt=Cpt;
      previewedDateStamp=Cpt.DBRow.DateStamp;
      // Compressed content gets a wait cursor and status messages around the load. The cursor is
      // reset to the default after every load, compressed or not.
      if (Cpt.Cells.Flags_Compressed.Value) SetWaitCursor(RTB.Parent,true);
      RTB.BeginUpdate();
      RTF.LoadRtf(RTB,String.Empty);
      string rtf=Cpt.Cells.Content.Value;
      if (Cpt.Cells.Flags_Compressed.Value) Cpt.Layer.StatusMessage("Previewing...");
      RTF.LoadRtf(RTB,rtf);
      if (hideLinks) RTB.ShowLinks(false);
      if (Cpt.Cells.Flags_Compressed.Value) Cpt.Layer.StatusMessage("");
      RTB.EndUpdate();
      RTB.Invalidate();
      SetWaitCursor(RTB.Parent,false);    
      PreviewRTBChanged=false;
    }
    private void SetWaitCursor(System.Windows.Forms.Control cont,bool wait)
    {
      cont.Cursor= wait ? Cursors.WaitCursor : Cursors.Default;
    } 
  }  
}
