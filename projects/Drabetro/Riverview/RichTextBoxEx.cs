/*
 * Extends the WinForms RichTextBox with hyperlinks stored as hidden text, a context menu, find and
 * replace, print helpers and raw Win32 formatting messages. A link is written as hidden text "\v
 * guid#tag#length#url\v0" followed by its visible text, and the whole span is marked protected so
 * the native control refuses partial edits. LinkInfo encodes and decodes that form, InsertLink and
 * InnerlinkInsert write it, and FixSelection (through ShowLinks) scans the Rtf to reprotect links
 * or give them fresh GUIDs after loads and pastes. Many checks copy the Rtf into a throwaway
 * RichTextBoxEx so they can probe protection at chosen positions without moving the user's
 * selection. Formatting helpers marshal CHARFORMAT and PARAFORMAT2 layouts to user32 SendMessage,
 * and most menu handlers simply raise events for the host.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Drabetro.Riverview
{
   /// <summary>
   /// Owns the find/replace dialog from construction until Dispose, and the context menu with its
   /// items from PopulateMenuItems until DestroyMenuItems; flagProcessed, flagTextChanged and
   /// undoPos tie the keyboard, paste and link-rescan steps together.
   /// </summary>
   public class RichTextBoxEx : System.Windows.Forms.RichTextBox, IDisposable		
   {
      #region Public types

      #region Bullet styles

      /// <summary>
      /// Values line up with ParagraphFormat.NumberingStyleValue; NumberedBullet writes 0x0200, the
      /// Period value, as a raw number rather than through this enum.
      /// </summary>
      public enum AdvRichTextBulletStyle
      {
         RightParenthesis = 0x0000, // 1) A) a) or (i)
         DoubleParenthesis = 0x0100, // (1) (A) (a) or (i)
         Period = 0x0200,		// 1. A. a. or i.
         Plain = 0x0300,		// 1 A a or i
         NoNumber = 0x0400,		// none
      }
      #endregion

      #region Bullet types

      /// <summary>
      /// Values line up with ParagraphFormat.Numbering; IsNumberedBulletEnabled tests for 2, which
      /// is Number here.
      /// </summary>
      public enum AdvRichTextBulletType
      {
         Normal = 0x0001,		// •
         Number = 0x0002,		// 1,2,3,...
         LowerCaseLetter = 0x0003,	// a-z
         UpperCaseLetter = 0x0004,	// A-Z
         LowerCaseRoman = 0x0005,	// i-xxv
         UpperCaseRoman = 0x0006,	// I-XXV
      }
      #endregion

      #endregion

      #region Private constants

      #region External method types

      /// <summary>
      /// FormatRange sends this to render or measure a page, and FormatRangeDone sends it with a
      /// zero lParam to release the control's cached print data.
      /// </summary>
      private const int EM_FORMATRANGE = WM_USER + 57;

      // Character format masks
      private const uint CFM_BOLD = 0x00000001;
      private const uint CFM_ITALIC = 0x00000002;
      private const uint CFM_UNDERLINE = 0x00000004;
      private const uint CFM_STRIKEOUT = 0x00000008;
      private const uint CFM_PROTECTED = 0x00000010;
      private const uint CFM_LINK = 0x00000020;
      /// <summary>
      /// These masks use the high bits, which is why the mask constants are uint; the setters below
      /// send CFM_FACE, CFM_SIZE and the bold, italic, underline, strikeout and link masks, while
      /// CFM_PROTECTED is only read.
      /// </summary>
      private const uint CFM_SIZE = 0x80000000;
      private const uint CFM_COLOR = 0x40000000;
      private const uint CFM_FACE = 0x20000000;
      private const uint CFM_OFFSET = 0x10000000;
      private const uint CFM_CHARSET = 0x08000000;

      // Character format effects
      private const uint CFE_BOLD = 0x0001;
      private const uint CFE_ITALIC = 0x0002;
      private const uint CFE_UNDERLINE = 0x0004;
      private const uint CFE_STRIKEOUT = 0x0008;
      private const uint CFE_PROTECTED = 0x0010;
      private const uint CFE_LINK = 0x0020;
      /// <summary>
      /// Shares its bit with CFM_COLOR, 0x40000000.
      /// </summary>
      private const uint CFE_AUTOCOLOR = CFM_COLOR;
      private const uint CFE_SUBSCRIPT = 0x00010000;
      private const uint CFE_SUPERSCRIPT = 0x00020000;

      /// <summary>
      /// Base for the private RichEdit message numbers defined as offsets above and below; C#
      /// constants may refer to one declared later in the class.
      /// </summary>
      private const int WM_USER = 0x0400;
      private const int WM_SETREDRAW = 0x000B;
      /// <summary>
      /// BeginUpdate sends this with zero arguments and keeps the returned value, and EndUpdate
      /// sends it again with that value as lParam.
      /// </summary>
      private const int EM_EVENTMASK = WM_USER + 49;

      //My own
      private const int EM_LINEFROMCHAR = 0x00C9;
      /// <summary>
      /// These two standard edit-control messages lie below WM_USER; LineFromCharacterIndex and
      /// LineToCharacterIndex send them with the line or character index in wParam.
      /// </summary>
      private const int EM_LINEINDEX = 0x00BB;

      /// <summary>
      /// The GET/SET pairs carry a ParagraphFormat or CharFormat2/CharFormat in lParam; the SET
      /// character messages read wParam as the SCF_ scope flags.
      /// </summary>
      private const int EM_GETPARAFORMAT = WM_USER + 61;
      private const int EM_SETPARAFORMAT = WM_USER + 71;
      private const int EM_GETCHARFORMAT = WM_USER + 58;
      private const int EM_SETCHARFORMAT = WM_USER + 68;
      #endregion

      #region RTB Masks and Effects

      // Maximum number of tab stops
      private const int MAX_TAB_STOPS = 32;

      // Paragraph indent masks
      private const int PFM_STARTINDENT = 0x00000001;
      /// <summary>
      /// Paragraph masks tell EM_SETPARAFORMAT which ParagraphFormat fields to apply; fields whose
      /// bit is absent are ignored, so a zeroed struct with one bit set changes only that
      /// attribute.
      /// </summary>
      private const int PFM_RIGHTINDENT = 0x00000002;

      // Paragraph spacing masks
      private const int PFM_SPACEBEFORE = 0x00000040;
      private const int PFM_SPACEAFTER = 0x00000080;
      private const int PFM_LINESPACING = 0x00000100;

      // Paragraph offset mask
      private const uint PFM_OFFSET		= 0x00000004;
      // Paragraph Alignment Masks
      private const uint PFM_ALIGNMENT = 0x00000008;
      // Paragraph tab stops mask
      private const uint PFM_TABSTOPS = 0x00000010;
      // Paragraph numbering mask
      private const uint PFM_NUMBERING		= 0x00000020;
      // Paragraph indent mask
      private const uint PFM_OFFSETINDENT		= 0x80000000;
      // Paragraph numbering style mask
      private const uint PFM_NUMBERINGSTYLE    = 0x00002000;
      // Paragraph numbering tab mask
      private const uint PFM_NUMBERINGTAB = 0x00004000;
      // Paragraph numbering start mask
      private const uint PFM_NUMBERINGSTART = 0x00008000;
 
      // Enable style
      private const int SCF_SELECTION = 0x0001;
      /// <summary>
      /// SCF_SELECTION is passed as wParam by every character-format helper here, so changes apply
      /// to, and reads come from, the current selection only.
      /// </summary>
      private const int SCF_WORD = 0x0002;
      private const int SCF_ALL = 0x0004;

      //Line spacing styles
      private const byte LNS_SINGLE = 0;
      /// <summary>
      /// These values go into ParagraphFormat.LineSpacingRule; SetSelectionLineSpacing casts its
      /// int argument straight into that byte, so callers pick the rule by these numbers.
      /// </summary>
      private const byte LNS_ONEANDHALF = 1;
      private const byte LNS_DOUBLE = 2;
      private const byte LNS_EXACTLY = 3;
      private const byte LNS_BY20PT = 4;
      private const byte LNS_BY60PT = 5;
      private const byte LNS_BY12PT = 6;
      private const byte LNS_BYLINE = 7;
      private const byte LNS_BYFLOAT = 8;
      private const byte LNS_BY15PT = 9;
      private const byte LNS_BY18PT = 10;
      #endregion

      #region Select line command
      /// <summary>
      /// FastSelect sends this message number with start and start + length; GETITEMRECT is
      /// declared alongside it.
      /// </summary>
      private const int SELECTLINE_GEOMETRY =  177;	// RichTextBox
      private const int GETITEMRECT =  194;
      #endregion
      #endregion

      #region Private internal type declarations

      #region Advanced rich text Structures

      // PARAFORMAT2
      internal struct ParagraphFormat
      {
	/// <summary>
	/// Field order and types mirror the PARAFORMAT2 layout and must not change; each caller sets
	/// Size from Marshal.SizeOf before sending, which tells the control which version of the struct
	/// it receives.
	/// </summary>
	public int Size;
	public uint Mask;
	public ushort Numbering;
	public ushort NumberingExtra;
	public uint StartIndent;
	public uint RightIndent;
	public uint FirstLineIndent;
	public ushort Alignment;
	public ushort TabCount;
	/// <summary>
	/// Marshalled inline as a fixed block of 32 uints, matching MAX_TAB_STOPS, so the struct size
	/// stays constant.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
	public uint [] TabStops;
	public uint SpaceBefore;
	public uint SpaceAfter;
	public uint LineSpacing;
	public ushort Style;
	/// <summary>
	/// Chooses how LineSpacing is read; see the LNS_ constants and SetSelectionLineSpacing.
	/// </summary>
	public byte LineSpacingRule;
	public byte Reserved;
	public ushort ShadingWeight;
	public ushort ShadingStyle;
	public ushort NumberingStart;
	/// <summary>
	/// NumberedBullet sets 0x0200 here for the "1." period style.
	/// </summary>
	public ushort NumberingStyleValue;
	public ushort NumberingTab;
	public ushort BorderSpacing;
	public ushort BorderWidth;
	public ushort BorderStyle;
      }
   
      // CHARFORMAT2
      private struct CharFormat2
      {
	/// <summary>
	/// Mirrors CHARFORMAT2; Size must come from Marshal.SizeOf(CharFormat2) so the control reads
	/// the extended fields after FaceName.
	/// </summary>
	public uint Size;
	public uint Mask;
	public uint Effects;
	public int Height;
	public int Offset;
	public int TextColor;
	public byte CharSet;
	public byte PitchAndFamily;
	/// <summary>
	/// Fixed 32-element block; GetSelectionStyle allocates a 32-element array before marshalling so
	/// the sizes agree.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
	public char [] FaceName;
	public ushort Weight;
	public ushort Spacing;
	public int BackColor; // Color.ToArgb() -> int
	public int LangId;
	public int CodePage;
	public short Kerning; 
	public short StyleWeight; 
	public byte UnderlineStyle;
	public byte Animation;
	public byte RevisionAuthor;
	public byte Reserved;
      }
   
      // CHARFORMAT
      private struct CharFormat
      {
	/// <summary>
	/// Shorter CHARFORMAT layout ending after FaceName, used by SetSelectionFont and
	/// SetSelectionSize where no extended fields are needed.
	/// </summary>
	public int Size;
	public uint Mask;
	public uint Effects;
	public int Height;
	public int Offset;
	public int TextColor;
	public byte CharSet;
	public byte PitchAndFamily;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
	public char [] FaceName;
      }
   
      #endregion
      #region Rtb structures

      /// <summary>
      /// Laid out like a Win32 RECT; FormatRange fills it in twips through
      /// ConvertMillimetersToTwips.
      /// </summary>
      private struct PageRect 
      {
	 public int Left;
	 public int Top;
	 public int Right;
	 public int Bottom;
      }

      /// <summary>
      /// Character span for EM_FORMATRANGE; FormatRange puts charFrom in Min and charTo in Max.
      /// </summary>
      private struct CharRange
      {
	 public int Min;
	 public int Max;
      }

      /// <summary>
      /// Field order matches the FORMATRANGE layout: two device contexts, then two rectangles, then
      /// the character range.
      /// </summary>
      private struct FormatRangeParams
      {
	 public IntPtr HdcTarget;
	 public IntPtr HdcRender;
	 public PageRect PageRect;
	 public PageRect ClipRect;
	 public CharRange Range;
      }
      #endregion
      #endregion

      /// <summary>
      /// Created in the constructor and disposed in Dispose; every find path reads FindWhat,
      /// ReplaceWith and the options from it.
      /// </summary>
      private FindReplaceDialog	findReplaceDialog;
      /// <summary>
      /// Search position shared by FindAgain and its callers; -1 means the last search found
      /// nothing, or a replace-all pass reached the end.
      /// </summary>
      private int			findCharPos;
      /// <summary>
      /// Rebuilt from the dialog by SetFindTypes before each search and copied back into the dialog
      /// by SetFindReplaceOptions, so the dialog reopens with the last used options.
      /// </summary>
      private RichTextBoxFinds	findTypes;

      /// <summary>
      /// Null until PopulateMenuItems and again after DestroyMenuItems; items skipped in read-only
      /// mode also stay null, which is why the popup and teardown code test each field.
      /// </summary>
      private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
      private System.Windows.Forms.ToolStripMenuItem miUndo;
      private System.Windows.Forms.ToolStripSeparator miSepUndo;
      private System.Windows.Forms.ToolStripMenuItem miCut;
      private System.Windows.Forms.ToolStripMenuItem miCopy;
      private System.Windows.Forms.ToolStripMenuItem miPaste;
      private System.Windows.Forms.ToolStripMenuItem miPasteSpecial;
      private System.Windows.Forms.ToolStripMenuItem miCreateItem;
      private System.Windows.Forms.ToolStripMenuItem miInsertObject;
      private System.Windows.Forms.ToolStripMenuItem miObjectProperties;
      private System.Windows.Forms.ToolStripMenuItem miDelete;
      private System.Windows.Forms.ToolStripMenuItem miClearAll;
      private System.Windows.Forms.ToolStripMenuItem miEditInline;
      private System.Windows.Forms.ToolStripSeparator miSepInline;
      private System.Windows.Forms.ToolStripMenuItem miPrint;
      private System.Windows.Forms.ToolStripMenuItem miPrintItem;
      private System.Windows.Forms.ToolStripMenuItem miPrintContent;
      private System.Windows.Forms.ToolStripMenuItem miPrintPreview;
      private System.Windows.Forms.ToolStripMenuItem miPrintPreviewItem;
      private System.Windows.Forms.ToolStripMenuItem miPrintPreviewContent;
      private System.Windows.Forms.ToolStripSeparator miSepPrint;
      private System.Windows.Forms.ToolStripMenuItem miFind;
      private System.Windows.Forms.ToolStripMenuItem miFindAgain;
      private System.Windows.Forms.ToolStripMenuItem miFindReplace;
      private System.Windows.Forms.ToolStripSeparator miSepFind;
      private System.Windows.Forms.ToolStripMenuItem miSelectAll;
      private System.Windows.Forms.ToolStripSeparator miSepSelect;
      private System.Windows.Forms.ToolStripMenuItem miHyperlinkMenu;
      private System.Windows.Forms.ToolStripMenuItem miOpenHyperlink;
      private System.Windows.Forms.ToolStripMenuItem miEditHyperlink;
      private System.Windows.Forms.ToolStripMenuItem miFormatMenu;
      private System.Windows.Forms.ToolStripMenuItem miResetAll;
      private System.Windows.Forms.ToolStripSeparator miSepReset;
      private System.Windows.Forms.ToolStripMenuItem miResetColorStyle;
      private System.Windows.Forms.ToolStripMenuItem miResetFonts;
      private System.Windows.Forms.ToolStripMenuItem miResetIndentSpacing;
      #region Member variables

      /// <summary>
      /// Read each time the context menu opens to show or hide the Hyperlink submenu.
      /// </summary>
      public bool AllowHyperlinks = false;
      /// <summary>
      /// When true, WndProc swallows WM_SETFOCUS before the base control sees it.
      /// </summary>
      public bool PreventFocus = false;

      /// <summary>
      /// Receives the plain Text when Ctrl+V is pressed.
      /// </summary>
      private string strRtf = string.Empty;

      // "\v" identifies the start position of a hidden link
      private string startControl = "\\v";

      // "\v0" identifies the end position of a hidden link
      private string endControl = "\\v0";

      /// <summary>
      /// Re-entry guard for ShowLinks: it stays true while FixSelection edits the text, so a nested
      /// call raised by those edits returns at once.
      /// </summary>
      private bool flagProcessed;
      /// <summary>
      /// Caret position saved when Ctrl+V is pressed; OnTextChanged treats the text from here to
      /// the new caret as the pasted text.
      /// </summary>
      private int undoPos;
      /// <summary>
      /// Armed by Ctrl+V and cleared by the next OnTextChanged, so only the first text change after
      /// a paste is inspected.
      /// </summary>
      private bool flagTextChanged;

      /// <summary>
      /// Taken from Font in the constructor; SetSelectionDefaultFont reapplies this face and
      /// DefaultFontSize. A Font assigned later does not change them unless a caller sets these
      /// fields too.
      /// </summary>
      public string DefaultFontFace = string.Empty;
      public float DefaultFontSize = 0.0F;
      #endregion

      #region External methods
      /// <summary>
      /// Overload that passes a ParagraphFormat by reference, so the interop layer copies it in and
      /// back out and EM_GETPARAFORMAT can fill it in place without manual marshalling.
      /// </summary>
      [DllImport("user32.dll", CharSet=CharSet.Auto)]
      internal static extern int SendMessage(IntPtr hWnd, int msg,
	 int wParam, ref ParagraphFormat pf);

      /// <summary>
      /// Generic overload: callers that send structs copy them into CoTaskMem themselves and free
      /// the block after the call returns.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern IntPtr SendMessage(IntPtr hWnd, 
	 int msg, IntPtr wParam, IntPtr lParam);

      /// <summary>
      /// OpenClipboard must succeed before GetClipboardData or SetClipboardData, and each
      /// successful open needs a matching CloseClipboard.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern bool OpenClipboard(IntPtr hWndNewOwner);

      [DllImport("user32.dll")]
      private static extern bool EmptyClipboard();

      [DllImport("user32.dll")]
      private static extern IntPtr SetClipboardData(uint format, IntPtr hMem);

      [DllImport("user32.dll")]
      private static extern IntPtr GetClipboardData(uint format);

      [DllImport("user32.dll")]
      private static extern int IsClipboardFormatAvailable(uint format);

      [DllImport("user32.dll")]
      private static extern bool CloseClipboard();

      /// <summary>
      /// Passing IntPtr.Zero as fileName makes CopyEnhMetaFile copy into memory; each returned
      /// handle must be released with DeleteEnhMetaFile.
      /// </summary>
      [DllImport("gdi32.dll")]
      private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr fileName);

      [DllImport("gdi32.dll")]
      private static extern bool DeleteEnhMetaFile(IntPtr hemf);

      //Oceanview.NET Libraries
      [DllImport("Drabetro.Oceanview.dll")]
      internal static extern uint OleInsertDialog(IntPtr hWnd);

      /// <summary>
      /// Both native dialog entry points receive this control's window handle; miInsertObject_Click
      /// and miObjectProperties_Click ignore the returned value.
      /// </summary>
      [DllImport("Drabetro.Oceanview.dll")]
      internal static extern uint OlePropertiesDialog(IntPtr hWnd);

      #endregion

      /// <summary>
      /// Null before the menu is built and after it is torn down, so callers must test it.
      /// </summary>
      public ToolStripMenuItem EditInlineMenuItem
      {
	 get
	 {
	    return miEditInline;
	 }
      }

      // Constructor...
      // initialise default Font and create default (Normal) marker.
      public RichTextBoxEx() 	// Constructor, set default Font
      {
	 // With DetectUrls off the control applies no automatic URL styling; links come only from the
	 // hidden-text scheme.
	 this.DetectUrls = false;
	 // Defaults are captured from the Font at construction time.
	 this.DefaultFontFace = this.Font.Name;
	 this.DefaultFontSize = this.Font.Size; 
	 // AcceptsTab lets Tab insert a tab character instead of moving focus.
	 this.AcceptsTab = true;
	 this.BulletIndent = 20;

	 // Create TaskMerlin FindReplaceDialog
	 findReplaceDialog =  new FindReplaceDialog();
	 // The same four handlers are detached in Dispose before the dialog itself is disposed.
	 findReplaceDialog.DialogTerminate += new System.EventHandler(this.FindReplaceDialog_DialogTerminate);
	 findReplaceDialog.FindNext += new System.EventHandler(this.FindReplaceDialog_FindNext);
	 findReplaceDialog.Replace += new System.EventHandler(this.FindReplaceDialog_Replace);
	 findReplaceDialog.ReplaceAll += new System.EventHandler(this.FindReplaceDialog_ReplaceAll);
      }

      /// <summary>
      /// Menu teardown and dialog cleanup run only on explicit disposal; base.Dispose runs in both
      /// paths and comes last, after the menu is gone.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
	 if(disposing)
	 {
	    DestroyMenuItems();
	    findReplaceDialog.DialogTerminate -= new System.EventHandler(this.FindReplaceDialog_DialogTerminate);
	    findReplaceDialog.FindNext -= new System.EventHandler(this.FindReplaceDialog_FindNext);
	    findReplaceDialog.Replace -= new System.EventHandler(this.FindReplaceDialog_Replace);
	    findReplaceDialog.ReplaceAll -= new System.EventHandler(this.FindReplaceDialog_ReplaceAll);
	    findReplaceDialog.Dispose();
	    findReplaceDialog = null;
	 }
	 base.Dispose( disposing );
      }

      protected override void WndProc(ref Message m)
      {
	 // Setting Result and returning skips base.WndProc, so the native control never processes the
	 // focus message while PreventFocus is true.
	 if (m.Msg == 7 &&		// WM_SETFOCUS
	    this.PreventFocus == true)
	 {
	    m.Result = IntPtr.Zero;
	    return;
	 }
	 base.WndProc(ref m);
      }
      /// <summary>
      /// ReadOnly is set before the menu flag because the HasContextMenuStrip setter builds the
      /// menu from the current ReadOnly value and leaves out editing items when it is true.
      /// </summary>
      public void SetReadOnly(
	 bool readOnly,		// True if readonly  
	 bool hasContextMenuStrip)	// True if hasContextMenuStrip
      {
	 this.ReadOnly = readOnly;
	 HasContextMenuStrip = hasContextMenuStrip;
      }

      // HasContextMenuStrip
      public bool HasContextMenuStrip
      {
	 get
	 {
	    // Reports whether any ContextMenuStrip is assigned, including one set from outside this
	    // class.
	    return this.ContextMenuStrip != null;
	 }
	 set
	 {
	    // True rebuilds the menu for the current ReadOnly state even if one already exists; false
	    // tears the built menu down.
	    if (value)
	       PopulateMenuItems(this.ReadOnly);
	    else
	       DestroyMenuItems();
	 }
      }
      // PopulateMenuItems
      private void PopulateMenuItems(bool protect)
      {
	 // Releases any earlier menu first, so repeated calls do not stack handlers or keep old items
	 // alive.
	 DestroyMenuItems();

	 // The items with shortcuts are ImageMenuItems, whose shortcuts act only while the focus is in
	 // this box.
	 this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
	 // The Opened handler refreshes Enabled and Visible states each time the menu appears.
	 this.contextMenuStrip1.Opened += new System.EventHandler(this.FormatContextMenuStrip_PopUp);

	 // protect drops the editing commands: Undo, Cut, Paste, Paste Special, Insert Object, Object
	 // Properties, Delete, Clear All, Replace, the last separator and the Hyperlink and Format
	 // submenus.
	 if (!protect)
	 {
	    // Undo
	    this.miUndo = new ImageMenuItem();
	    this.miUndo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z);
	    this.miUndo.Text = "Undo";
	    this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
	    this.contextMenuStrip1.Items.Add(this.miUndo);

	    // Undo Edits Separator
	    this.miSepUndo = new System.Windows.Forms.ToolStripSeparator();
	    this.contextMenuStrip1.Items.Add(this.miSepUndo);

	    // Cut
	    this.miCut = new ImageMenuItem();
	    this.miCut.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X);
	    this.miCut.Text = "Cut";
	    this.miCut.Click += new System.EventHandler(this.miCut_Click);
	    this.contextMenuStrip1.Items.Add(this.miCut);
	 }
	 // Copy
	 this.miCopy = new ImageMenuItem();
	 this.miCopy.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C);
	 this.miCopy.Text = "&Copy";
	 this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
	 this.contextMenuStrip1.Items.Add(this.miCopy);
	 // Create Item menu
	 this.miCreateItem = new System.Windows.Forms.ToolStripMenuItem();
	 this.miCreateItem.Text = "&Create Item(s)...";
	 this.miCreateItem.Click += new System.EventHandler(this.miCreateItem_Click);
	 this.contextMenuStrip1.Items.Add(this.miCreateItem);

	 // All this stuff goes in the "protected" section
	 if (!protect)
	 {
	    // Paste
	    this.miPaste = new ImageMenuItem();
	    this.miPaste.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V);
	    this.miPaste.Text = "Paste";
	    this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
	    this.contextMenuStrip1.Items.Add(this.miPaste);

	    // Paste Special
	    this.miPasteSpecial = new ImageMenuItem();
	    this.miPasteSpecial.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.V);
	    this.miPasteSpecial.Text = "&Paste Special...";
	    this.miPasteSpecial.Click += new System.EventHandler(this.miPasteSpecial_Click);
	    this.contextMenuStrip1.Items.Add(this.miPasteSpecial);

	    // Insert Object
	    this.miInsertObject = new System.Windows.Forms.ToolStripMenuItem();
	    this.miInsertObject.Text = "&Insert Object...";
	    this.miInsertObject.Click += new System.EventHandler(this.miInsertObject_Click);
	    this.contextMenuStrip1.Items.Add(this.miInsertObject);

	    // Object Properties
	    this.miObjectProperties = new System.Windows.Forms.ToolStripMenuItem();
	    this.miObjectProperties.Text = "&Object Properties...";
	    this.miObjectProperties.Click += new System.EventHandler(this.miObjectProperties_Click);
	    this.contextMenuStrip1.Items.Add(this.miObjectProperties);

	    // Delete
	    this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
	    this.miDelete.Text = "&Delete";
	    this.miDelete.Image = Resources.MenuIcons.TrashCan16x1632;
	    this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
	    this.contextMenuStrip1.Items.Add(this.miDelete);

	    // Clear All
	    this.miClearAll = new System.Windows.Forms.ToolStripMenuItem();
	    this.miClearAll.Text = "&Clear All";
	    this.miClearAll.Click += new System.EventHandler(this.miClearAll_Click);
	    this.contextMenuStrip1.Items.Add(this.miClearAll);
	 }

	 // Edit Inline
	 this.miEditInline = new ImageMenuItem();
	 this.miEditInline.ShortcutKeys = System.Windows.Forms.Keys.F2;
	 this.miEditInline.Text = "&Edit Content";
	 this.miEditInline.Image = Resources.MenuIcons.WriteHS16x16;
	 this.miEditInline.Click += new System.EventHandler(this.miEditInline_Click);
	 // Visibility is decided while the menu is built, so a handler attached to EditInlineClicked
	 // afterwards leaves the item hidden until the menu is rebuilt.
	 this.miEditInline.Visible = (this.EditInlineClicked != null);
	 this.contextMenuStrip1.Items.Add(this.miEditInline);

	 // Inline Separator
	 this.miSepInline = new System.Windows.Forms.ToolStripSeparator();
	 this.contextMenuStrip1.Items.Add(this.miSepInline);

	 // Print Top Level
	 this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
	 this.miPrint.Text = "&Print";
	 this.contextMenuStrip1.Items.Add(this.miPrint);

	 // Print Item
	 this.miPrintItem = new ImageMenuItem();
	 this.miPrintItem.Text = "&Item";
	 this.miPrintItem.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P);
	 this.miPrintItem.Click += new System.EventHandler(this.miPrintItem_Click);
	 // As with Edit Content, visibility reflects whether PrintItemClicked had a handler when the
	 // menu was built.
	 this.miPrintItem.Visible = (this.PrintItemClicked != null);
	 this.miPrint.DropDownItems.Add(this.miPrintItem);

	 //Print Content
	 this.miPrintContent = new System.Windows.Forms.ToolStripMenuItem();
	 this.miPrintContent.Text = "&Content";
	 this.miPrintContent.Click += new System.EventHandler(this.miPrintContent_Click);
	 this.miPrint.DropDownItems.Add(this.miPrintContent);

	 // Print Preview Top Level
	 this.miPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
	 this.miPrintPreview.Text = "Print Pre&view";
	 this.contextMenuStrip1.Items.Add(this.miPrintPreview);

	 // Print Preview Item
	 this.miPrintPreviewItem = new System.Windows.Forms.ToolStripMenuItem();
	 this.miPrintPreviewItem.Text = "&Item";
	 this.miPrintPreviewItem.Click += new System.EventHandler(this.miPrintPreviewItem_Click);
	 // Same build-time rule, using PrintItemPreviewClicked.
	 this.miPrintPreviewItem.Visible = (this.PrintItemPreviewClicked != null);
	 this.miPrintPreview.DropDownItems.Add(this.miPrintPreviewItem);

	 // Print Preview Content
	 this.miPrintPreviewContent = new System.Windows.Forms.ToolStripMenuItem();
	 this.miPrintPreviewContent.Text = "&Content";
	 this.miPrintPreviewContent.Click += new System.EventHandler(this.miPrintPreviewContent_Click);
	 this.miPrintPreview.DropDownItems.Add(this.miPrintPreviewContent);

	 // Print Separator
	 this.miSepPrint = new System.Windows.Forms.ToolStripSeparator();
	 this.contextMenuStrip1.Items.Add(this.miSepPrint);

	 // Find
	 this.miFind = new ImageMenuItem();
	 this.miFind.Text = "&Find";
	 this.miFind.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F);
	 this.miFind.Click += new System.EventHandler(this.miFind_Click);
	 this.contextMenuStrip1.Items.Add(this.miFind);

	 // Find Again
	 this.miFindAgain = new ImageMenuItem();
	 this.miFindAgain.Text = "Find Again";
	 this.miFindAgain.ShortcutKeys = System.Windows.Forms.Keys.F3;
	 this.miFindAgain.Click += new System.EventHandler(this.miFindAgain_Click);
	 this.contextMenuStrip1.Items.Add(this.miFindAgain);

	 if (!protect)
	 {
	    // Find/Replace
	    this.miFindReplace = new ImageMenuItem();
	    this.miFindReplace.Text = "Replace";
	    this.miFindReplace.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H);
	    this.miFindReplace.Click += new System.EventHandler(this.miFindReplace_Click);
	    this.contextMenuStrip1.Items.Add(this.miFindReplace);
	 }

	 // Find Separator
	 this.miSepFind = new System.Windows.Forms.ToolStripSeparator();
	 this.contextMenuStrip1.Items.Add(this.miSepFind);

	 // Select All
	 this.miSelectAll = new ImageMenuItem();
	 this.miSelectAll.Text = "Select &All";
	 this.miSelectAll.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A);
	 this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
	 this.contextMenuStrip1.Items.Add(this.miSelectAll);

	 // Select Separator
	 if (!protect)
	 {
	    // The separator before the Hyperlink and Format submenus only exists in editable mode,
	    // where those submenus are added.
	    this.miSepSelect = new System.Windows.Forms.ToolStripSeparator();
	    this.contextMenuStrip1.Items.Add(this.miSepSelect);
	 }

	 if (!protect)
	 {
	    // Hyperlink Menu
	    this.miHyperlinkMenu = new System.Windows.Forms.ToolStripMenuItem();
	    this.miHyperlinkMenu.Text = "Hyperlink";
	    this.contextMenuStrip1.Items.Add(this.miHyperlinkMenu);

	    // Open Hyperlink
	    this.miOpenHyperlink = new System.Windows.Forms.ToolStripMenuItem();
	    this.miOpenHyperlink.Text = "Open &Hyperlink...";
	    this.miOpenHyperlink.Click += new System.EventHandler(this.miOpenHyperlink_Click);
	    this.miHyperlinkMenu.DropDownItems.Add(this.miOpenHyperlink);

	    // Edit Hyperlink
	    this.miEditHyperlink = new System.Windows.Forms.ToolStripMenuItem();
	    this.miEditHyperlink.Text = "Create or Edit &Hyperlink...";
	    this.miEditHyperlink.Click += new System.EventHandler(this.miEditHyperlink_Click);
	    this.miHyperlinkMenu.DropDownItems.Add(this.miEditHyperlink);

	    // Format Menu
	    this.miFormatMenu = new System.Windows.Forms.ToolStripMenuItem();
	    this.miFormatMenu.Text = "Format";
	    this.contextMenuStrip1.Items.Add(this.miFormatMenu);

	    // Format - Reset All
	    this.miResetAll = new System.Windows.Forms.ToolStripMenuItem();
	    this.miResetAll.Text = "Reset All";
	    this.miResetAll.Click += new System.EventHandler(this.miResetAll_Click);
	    this.miFormatMenu.DropDownItems.Add(this.miResetAll);

	    // Format - Separator
	    this.miSepReset = new System.Windows.Forms.ToolStripSeparator();
	    this.miFormatMenu.DropDownItems.Add(this.miSepReset);

	    // Format - Reset Color/Style
	    this.miResetColorStyle = new System.Windows.Forms.ToolStripMenuItem();
	    this.miResetColorStyle.Text = "Reset Color and Style";
	    this.miResetColorStyle.Click += new System.EventHandler(this.miResetColorStyle_Click);
	    this.miFormatMenu.DropDownItems.Add(this.miResetColorStyle);

	    // Format - Reset Fonts
	    this.miResetFonts = new System.Windows.Forms.ToolStripMenuItem();
	    this.miResetFonts.Text = "Reset Font and Font Size";
	    this.miResetFonts.Click += new System.EventHandler(this.miResetFonts_Click);
	    this.miFormatMenu.DropDownItems.Add(this.miResetFonts);

	    // Format - Reset Indent/Spacing
	    this.miResetIndentSpacing = new System.Windows.Forms.ToolStripMenuItem();
	    this.miResetIndentSpacing.Text = "Reset Indenting and Line Spacing";
	    this.miResetIndentSpacing.Click += new System.EventHandler(this.miResetIndentSpacing_Click);
	    this.miFormatMenu.DropDownItems.Add(this.miResetIndentSpacing);
	 }
	 // Assign it
	 this.ContextMenuStrip = this.contextMenuStrip1; 
      }

      private void DestroyMenuItems()
      {
	 // Returns when no menu was built; each build assigns the strip together with its items, so no
	 // other field needs checking in that case.
	 if (this.contextMenuStrip1 == null) return;

	 if (this.contextMenuStrip1 != null)
	 {
	    this.contextMenuStrip1.Opened -= new System.EventHandler(this.FormatContextMenuStrip_PopUp);
	    // Clearing the collection detaches the items before the strip is disposed; each item is
	    // then unhooked and disposed through its own field below.
	    this.contextMenuStrip1.Items.Clear();
	    this.contextMenuStrip1.Dispose();
	    this.contextMenuStrip1 = null;
	 }
	 if (this.miUndo != null)
	 {
	    // A new delegate for the same method and target compares equal, so -= removes the handler
	    // that PopulateMenuItems added.
	    this.miUndo.Click -= new System.EventHandler(this.miUndo_Click);
	    this.miUndo.Dispose();
	    this.miUndo = null;
	 }
	 if (this.miSepUndo != null)
	 {
	    this.miSepUndo.Dispose();
	    this.miSepUndo = null;
	 }
	 if (this.miCut != null)
	 {
	    this.miCut.Click -= new System.EventHandler(this.miCut_Click);
	    this.miCut.Dispose();
	    this.miCut = null;
	 }
	 if (this.miCopy != null)
	 {
	    this.miCopy.Click -= new System.EventHandler(this.miCopy_Click);
	    this.miCopy.Dispose();
	    this.miCopy = null;
	 }
	 if (this.miCreateItem != null)
	 {
	    this.miCreateItem.Click -= new System.EventHandler(this.miCreateItem_Click);
	    this.miCreateItem.Dispose();
	    this.miCreateItem = null;
	 }
	 if (this.miPaste != null)
	 {
	    this.miPaste.Click -= new System.EventHandler(this.miPaste_Click);
	    this.miPaste.Dispose();
	    this.miPaste = null;
	 }
	 if (this.miPasteSpecial != null)
	 {
	    this.miPasteSpecial.Click -= new System.EventHandler(this.miPasteSpecial_Click);
	    this.miPasteSpecial.Dispose();
	    this.miPasteSpecial = null;
	 }
	 if (this.miInsertObject != null)
	 {
	    this.miInsertObject.Click -= new System.EventHandler(this.miInsertObject_Click);
	    this.miInsertObject.Dispose();
	    this.miInsertObject = null;
	 }
	 if (this.miObjectProperties != null)
	 {
	    this.miObjectProperties.Click -= new System.EventHandler(this.miObjectProperties_Click);
	    this.miObjectProperties.Dispose();
	    this.miObjectProperties = null;
	 }
	 if (this.miDelete != null)
	 {
	    this.miDelete.Click -= new System.EventHandler(this.miDelete_Click);
	    this.miDelete.Dispose();
	    this.miDelete = null;
	 }
	 if (this.miClearAll != null)
	 {
	    this.miClearAll.Click -= new System.EventHandler(this.miClearAll_Click);
	    this.miClearAll.Dispose();
	    this.miClearAll = null;
	 }
	 if (this.miEditInline != null)
	 {
	    this.miEditInline.Click -= new System.EventHandler(this.miEditInline_Click);
	    this.miEditInline.Dispose();
	    this.miEditInline = null;
	 }
	 if (this.miSepInline != null)
	 {
	    this.miSepInline.Dispose();
	    this.miSepInline = null;
	 }
	 if (this.miPrint != null)
	 {
	    // Submenu children are detached from their parent before it is disposed; they are disposed
	    // through their own fields afterwards.
	    this.miPrint.DropDownItems.Clear();
	    this.miPrint.Dispose();
	    this.miPrint = null;
	 }
	 if (this.miPrintItem != null)
	 {
	    this.miPrintItem.Click -= new System.EventHandler(this.miPrintItem_Click);
	    this.miPrintItem.Dispose();
	    this.miPrintItem = null;
	 }
	 if (this.miPrintContent != null)
	 {
	    this.miPrintContent.Click -= new System.EventHandler(this.miPrintContent_Click);
	    this.miPrintContent.Dispose();
	    this.miPrintContent = null;
	 }
	 if (this.miPrintPreview != null)
	 {
	    this.miPrintPreview.DropDownItems.Clear();
	    this.miPrintPreview.Dispose();
	    this.miPrintPreview = null;
	 }
	 if (this.miPrintPreviewContent != null)
	 {
	    this.miPrintPreviewContent.Click -= new System.EventHandler(this.miPrintPreviewContent_Click);
	    this.miPrintPreviewContent.Dispose();
	    this.miPrintPreviewContent = null;
	 }
	 if (this.miPrintPreviewItem != null)
	 {
	    this.miPrintPreviewItem.Click -= new System.EventHandler(this.miPrintPreviewItem_Click);
	    this.miPrintPreviewItem.Dispose();
	    this.miPrintPreviewItem = null;
	 }
	 if (this.miSepPrint != null)
	 {
	    this.miSepPrint.Dispose();
	    this.miSepPrint = null;
	 }
	 if (this.miFind != null)
	 {
	    this.miFind.Click -= new System.EventHandler(this.miFind_Click);
	    this.miFind.Dispose();
	    this.miFind = null;
	 }
	 if (this.miFindAgain != null)
	 {
	    this.miFindAgain.Click -= new System.EventHandler(this.miFindAgain_Click);
	    this.miFindAgain.Dispose();
	    this.miFindAgain = null;
	 }
	 if (this.miFindReplace != null)
	 {
	    this.miFindReplace.Click -= new System.EventHandler(this.miFindReplace_Click);
	    this.miFindReplace.Dispose();
	    this.miFindReplace = null;
	 }
	 if (this.miSepFind != null)
	 {
	    this.miSepFind.Dispose();
	    this.miSepFind = null;
	 }
	 if (this.miSelectAll != null)
	 {
	    this.miSelectAll.Click -= new System.EventHandler(this.miSelectAll_Click);
	    this.miSelectAll.Dispose();
	    this.miSelectAll = null;
	 }
	 if (this.miSepSelect != null)
	 {
	    this.miSepSelect.Dispose();
	    this.miSepSelect = null;
	 }
	 if (this.miHyperlinkMenu != null)
	 {
	    this.miHyperlinkMenu.DropDownItems.Clear();
	    this.miHyperlinkMenu.Dispose();
	    this.miHyperlinkMenu = null;
	 }
	 if (this.miOpenHyperlink != null)
	 {
	    this.miOpenHyperlink.Click -= new System.EventHandler(this.miOpenHyperlink_Click);
	    this.miOpenHyperlink.Dispose();
	    this.miOpenHyperlink = null;
	 }
	 if (this.miEditHyperlink != null)
	 {
	    this.miEditHyperlink.Click -= new System.EventHandler(this.miEditHyperlink_Click);
	    this.miEditHyperlink.Dispose();
	    this.miEditHyperlink = null;
	 }
	 if (this.miFormatMenu != null)
	 {
	    this.miFormatMenu.DropDownItems.Clear();
	    this.miFormatMenu.Dispose();
	    this.miFormatMenu = null;
	 }
	 if (this.miResetAll != null)
	 {
	    this.miResetAll.Click -= new System.EventHandler(this.miResetAll_Click);
	    this.miResetAll.Dispose();
	    this.miResetAll = null;
	 }
	 if (this.miSepReset != null)
	 {
	    this.miSepReset.Dispose();
	    this.miSepReset = null;
	 }
	 if (this.miResetColorStyle != null)
	 {
	    this.miResetColorStyle.Click -= new System.EventHandler(this.miResetColorStyle_Click);
	    this.miResetColorStyle.Dispose();
	    this.miResetColorStyle = null;
	 }
	 if (this.miResetFonts != null)
	 {
	    this.miResetFonts.Click -= new System.EventHandler(this.miResetFonts_Click);
	    this.miResetFonts.Dispose();
	    this.miResetFonts = null;
	 }
	 if (this.miResetIndentSpacing != null)
	 {
	    this.miResetIndentSpacing.Click -= new System.EventHandler(this.miResetIndentSpacing_Click);
	    this.miResetIndentSpacing.Dispose();
	    this.miResetIndentSpacing = null;
	 }
      }

      /// <summary>
      /// Redeclared to carry DefaultValue(false), which matches the constructor, so the designer
      /// treats false as the default; get and set pass straight to the base property.
      /// </summary>
      [DefaultValue(false)]
      public new bool DetectUrls
      {
	 get
	 {
	    return base.DetectUrls;
	 }
	 set
	 {
	    base.DetectUrls = value;
	 }
      }
      public void InsertLink(
	 bool newLink,		// defines placement of link. If true, a new link is inserted,
				// and if false, an existing link may be extended.
	 string linkTag,		// new link type to insert.
	 string linkText,		// text to display for new link.
	 string linkUrl)		// target Url / data for new link
      {
	 // Inserts at the caret by handing SelectionStart to the positional overload.
	 InsertLink(newLink, linkTag, linkText, linkUrl, SelectionStart);
      }

      public void InsertLink(
	 bool newLink,		// defines placement of link. If true, a new link is inserted,
				// and if false, an existing link may be extended.
	 string linkTag,		// new link type to insert.
	 string linkText,		// text to display for new link.
	 string linkUrl,		// target Url for new link
	 int position)		// character position to insert link(s)
      {
	 // A fresh GUID per link is the key that SelectLink and FixSelection later find with
	 // Text.IndexOf.
	 LinkInfo li = new LinkInfo();
	 li.Guid = System.Guid.NewGuid().ToString();
	 li.Tag = linkTag;
	 // remove the next code if you are writing to file, xml, or elsewhere that may not like '\'
	 if ((linkText.Length > 0) && (linkText.Substring(linkText.Length - 1, 1) == @"\"))
	    linkText = linkText.Substring(0, linkText.Length - 1);
	 // An empty display text becomes a single space, so every link has visible text; the decoder
	 // rejects a length field of 0.
	 if (linkText.Length == 0)  linkText = " ";
	 // The Text setter doubles each backslash in storage but records the visible length, so a\b is
	 // stored as a\\b with length 3.
	 li.Text = linkText;

	 // remove the next code if you are writing to file, xml, or elsewhere that may not like '\'
	 if ((linkUrl.Length > 0) && (linkUrl.Substring(linkUrl.Length -1, 1) == @"\"))
	    linkUrl = linkUrl.Substring(0, linkUrl.Length - 1);
	 // Url is stored with doubled backslashes too; its getter halves them again, so Length counts
	 // the single form.
	 li.Url = linkUrl;

	 int lastSelectLength;
	 // When extending with nothing selected, a space is inserted at position 0 and the target
	 // moves right by one, e.g. position 5 becomes 6, because all text shifted when the space went
	 // in.
	 if (!newLink && (SelectionLength == 0))
	 {
	    // do this so a link displays and can be extended after insertion
	    lastSelectLength = SelectionStart;
	    Select(0, 0);		// Select(0, 0) to protect
	    SelectionProtected = false;
	    SelectedText = " ";
	    position++;
	    Select(position, 0);
	 }

	 // After this call the whole link span is protected and carries the link effect.
	 InnerlinkInsert(li, position);

	 // The caret lands after the link: GUID 36, '#', tag "Url" 3, '#', length "4" 1, '#', a
	 // 10-character url and text "Home" 4 add up to 57 past position.
	 Select(position + li.Length, 0);
	 // Clearing the undo history means Undo cannot take back this insertion or any edit made
	 // before it.
	 ClearUndo();
      }


      // insert the link into the rtb
      private void InnerlinkInsert(LinkInfo li, int startPosition)
      {
	 // Protection at the insertion point is lifted first, so the protected-text check in the
	 // control does not block writing SelectedRtf there.
	 SelectionProtected = false;
	 SelectionStart = startPosition;
	 // GetRtf yields a whole RTF document whose hidden part is guid#tag#length#url and whose
	 // visible part is the text; assigning SelectedRtf merges it at the caret, replacing any
	 // current selection.
	 SelectedRtf = li.GetRtf(this); // if startposition is the end, this give an access violation

	 // Length counts hidden and visible characters, as both appear in the control's Text, so this
	 // selects the entire link.
	 Select(startPosition, li.Length);
	 // The link effect is applied first and protection last; GetSelectionLink later reads the
	 // protection bit, not the link bit.
	 SetSelectionLink(true);
	 SelectionProtected = true;
      }

      public void RemoveLink(
	 string info)		// the info of the link to remove
      {
	 // SelectLink selects the hidden header and visible text together by the GUID decoded from
	 // info.
	 SelectLink(info);
	 // Protection is removed from the span so setting SelectedText to empty can delete it.
	 SelectionProtected = false;
	 SelectedText = String.Empty; //remove the link from the text
      }

      public bool SelectLink(
	 string info)		// the info of the link to select
      {
	 LinkInfo li;
				// decode the link info -- exception means we return
	 try
	 {
	    // Plain-text decoding: info must split on '#' into at least four parts, with a nonzero
	    // length field and trailing text of exactly that length, or the constructor throws and
	    // this returns false.
	    li = new LinkInfo(info);
	 }
	 catch
	 {
	    return false;
	 }
				// get the position
	 int position = Text.IndexOf(li.Guid);
				// not found? NEXT!
	 if (position == -1)
	    return false;
				// get the link text
	 Select(position, li.Length);
				// return
	 return true;
      }

      // Check if the input selection contains any partial links
      private int GetSSelectionByType() 
      {
	 // Works on a copy of the Rtf so probing single characters moves neither the visible selection
	 // nor the scroll. The result is a two-bit code: 1 when the first selected character is
	 // protected, 2 when the character just after the selection is, 3 for both, 0 for neither.
	 RichTextBoxEx tempRtb = new RichTextBoxEx();
	 tempRtb.Rtf = this.Rtf;

	 int retvalue = 0;

	 int selStart = this.SelectionStart;
	 int selLength = this.SelectionLength;

	 tempRtb.SelectionStart = this.SelectionStart;
	 // A one-character selection is needed for SelectionProtected to describe a single character.
	 tempRtb.SelectionLength = 1;
	 bool first1 = tempRtb.SelectionProtected;

	 // Setting SelectionStart keeps the current length of 1, so a selection at 10 of length 4
	 // probes character 10 and then character 14.
	 tempRtb.SelectionStart = selStart + selLength;
	 bool last1 = tempRtb.SelectionProtected;

	 tempRtb.Dispose();

	 if (first1)
	    retvalue = 1;
	 if (last1)
	    retvalue += 2;

	 return retvalue;
      }

      /// <summary>
      /// Walks the Rtf left to right, pairing each \v with the next \v0, decoding the hidden run
      /// into a LinkInfo and finding that link's GUID in the plain Text. Normally each found link
      /// gets its link and protection effects again; with refreshGuide, protection is first cleared
      /// across the whole document and every link is rewritten under a new GUID, which is why the
      /// selection is saved and restored.
      /// </summary>
      private static void FixSelection(RichTextBoxEx rtb, bool refreshGuide)
      {
	 int closeIndex = 0;
	 int openIndex = 0;
	 int pos = 0;
	 // The selection is only restored at the end in refresh mode; otherwise it is left at 0 by the
	 // loop.
	 int startPos = rtb.SelectionStart;
	 int selectLength = rtb.SelectionLength;
			// ensure the guides are protected
	 if (refreshGuide)
	 {
				// reselect the first char so the style chases OK
	    rtb.Select(startPos, 1);
				// Assume all selected text is plain
	    rtb.SelectionProtected = false;
				// select everything
	    rtb.SelectAll();
				// Assume all selected text is plain
	    rtb.SelectionProtected = false;
	 }
				// process
	 while (true)
	 {
	    int adjust = 0;
				// advance to next link
	    if (pos >= rtb.Rtf.Length)
	       break;
	    // The search runs on a substring starting at pos, so openIndex is relative; the Rtf is
	    // read again for each step because edits inside the loop change it.
	    openIndex = rtb.FindNextControl(rtb.Rtf.Substring(pos), true, out adjust);
	    if (openIndex == -1)
	       break;
	    // pos moves past the opening tag and its space: with "xyz\v abc" from pos 0, openIndex 3
	    // and adjust 3 put pos at 6, the start of "abc".
	    pos += openIndex + adjust;
				// extract link
	    if (pos >= rtb.Rtf.Length)
	       break;
	    // closeIndex is measured from the start of the hidden run, so it is the RTF length of
	    // guid#tag#length#url.
	    closeIndex = rtb.FindNextControl(rtb.Rtf.Substring(pos), false, out adjust);
	    if (closeIndex == -1)
	       break;
	    string s = rtb.Rtf.Substring(pos, closeIndex);
	    LinkInfo li;
	    try
	    {
	       // RTF-mode decoding takes the url and text from the control's plain Text, so RTF
	       // escapes inside the hidden run do not end up in the values.
	       li = new LinkInfo(s, rtb, pos, closeIndex);
	    }
	    catch	// ignore invalid links
	    {
	       // pos already points past the opening tag, so continuing moves the next search beyond
	       // the rejected run.
	       continue;
	    }

	    // Skips the closing tag and its space; ReservedTextLength, a count of visible characters,
	    // is then added to the RTF offset to pass over the display text.
	    pos += closeIndex + adjust;
				// advance by reserved text length
	    pos += li.ReservedTextLength;
				// process link
	    string current = rtb.Text;
	    // Text carries the hidden header as well, so this index is the link's start in selection
	    // coordinates.
	    int position = current.IndexOf(li.Guid);
	    if (position != -1)
	    {
	       // A link at position 0 gets a plain space inserted before it and moves to position 1,
	       // the same arrangement InsertLink makes.
	       if (position == 0)
	       {
		  rtb.Select(0, 0);
		  rtb.SelectionProtected = false;
		  rtb.SelectedText = " ";
		  position++;
	       }
	       // The link is selected and unprotected so its formatting or content can be rewritten.
	       rtb.Select(position, li.Length);
	       rtb.SelectionProtected = false;

	       if (refreshGuide)
	       {
		  // A fresh GUID keeps a pasted or reloaded copy from sharing its key with another link;
		  // InnerlinkInsert sets SelectionStart, which keeps the current length, so the old span
		  // selected above is replaced rather than duplicated.
		  li.Guid = System.Guid.NewGuid().ToString();
		  rtb.InnerlinkInsert(li, position);
	       }
	       else
	       {
		  // Without refresh, only the link effect and protection are laid over the span again.
		  rtb.SetSelectionLink(true);
		  rtb.SelectionProtected = true;
	       }
	       rtb.Select(0, 0);
	    }
	 }

	 // Refresh mode changes the text around the caret, so the selection saved on entry is put
	 // back.
	 if (refreshGuide)
	 {
	    rtb.SelectionStart = startPos;
	    rtb.SelectionLength = selectLength;
	 }
	 // The edits above leave no undo steps behind.
	 rtb.ClearUndo();
      }

      public void ShowLinks(
	 bool refreshGUID)	// true to refresh the guid as well as show protection
				// Rtf data loaded from databases might need the guid refreshed too!
      {
	 // OnTextChanged can call ShowLinks, and FixSelection's own edits raise TextChanged again
	 // while flagTextChanged is still set; the flag makes that nested call return at once.
	 if (flagProcessed)
	    return;

	 flagProcessed = true;
	 // BeginUpdate and EndUpdate suspend and restore redraw around the many selections made by
	 // FixSelection; Invalidate then repaints once.
	 BeginUpdate(); //Begin update
	 FixSelection(this, refreshGUID);
	 EndUpdate(); //End update
	 Invalidate();

	 flagProcessed = false;
      }

      protected override void OnTextChanged(System.EventArgs e) 
      {
	 if (flagTextChanged) 
	 {
	    try 
	    {
	       // Text between the caret saved at Ctrl+V and the caret now is treated as pasted:
	       // undoPos 10 and SelectionStart 25 inspect the 15 characters from index 10.
	       int selCount = SelectionStart - undoPos;
	       string strInserted = this.Text.Substring(undoPos, selCount);
	       // Pasted text holding #Url# or #ItemID# is taken to carry link headers, whose tag sits
	       // between '#' marks, so every link is rebuilt with a fresh GUID.
	       if (strInserted.IndexOf("#Url#") >= 0 || strInserted.IndexOf("#ItemID#") >= 0)
	       {
		  ShowLinks(true);
		  ClearUndo();
	       }
	    } 
	    catch 
	    {
	    }
	    // Substring throws when the caret ended before undoPos or outside the text; that case is
	    // swallowed and the flag is still cleared, so only the first change after a paste is
	    // examined.
	    flagTextChanged = false;
	 }
	 base.OnTextChanged (e);
      }

      // 
      // Handle insert link through menus
      // 
      public void DeleteLinkInfoAtCurrentPosition()
      {
	 // Offset 0 expands the selection around the caret without stepping back.
	 DeleteLinkInfoAtCurrentPosition(0);
      }

      public void DeleteLinkInfoAtCurrentPosition(
	 int offset)		// an integer to offset the selection start by.  If you are deleting
				// and using the DEL key then use offset=-1.
      {
	 // SelectLinkWords grows the selection over the protected run around the caret; an offset of
	 // -1 first moves the caret one character to the left.
	 SelectLinkWords(offset);

	 // A selection that splits into four or more '#' parts counts as a link, and RemoveLink then
	 // finds it by GUID and deletes both hidden and visible parts.
	 if (this.IsHyperlinkSelected(SelectedText))
	 {
	    LinkInfo li = new LinkInfo(this.SelectedText);
	    // Focus is taken before the deletion edits the control.
	    this.Focus();
	    RemoveLink(SelectedText);
	 }
      }

      private int GetSSelectionByType2() 
      {
	 try 
	 {
	    // Probes one character earlier than the selection on a copy, which suits Backspace since
	    // it removes the character before the caret; at SelectionStart 0 the start becomes -1, the
	    // assignment throws, and the method returns 0.
	    RichTextBoxEx tempRtb = new RichTextBoxEx();
	    tempRtb.Rtf = this.Rtf;
	    tempRtb.SelectionStart = SelectionStart-1;
	    tempRtb.SelectionLength = SelectionLength;

	    // 1 means every probed character is protected, 0 none, and -1 a mix.
	    int tempvalue = tempRtb.GetSelectionLink();
	    tempRtb.Dispose();

	    return tempvalue;
	 } 
	 catch 
	 {
	 }
	 return 0;
      }

      #region Rtf Protect

      private bool ContainsProtection
      {
	 get
	 {
	    // A raw search of the Rtf text for the \protect control word; longer words that begin with
	    // it, such as \protect0, also match.
	    return !(this.Rtf.IndexOf(@"\protect", 0) == -1);
	 }
      }

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
	 // BACKSPACE AND DELETE
	 if (keyData == Keys.Delete || keyData == Keys.Back) 
	 {
	    // Read-only boxes and documents with no protection fall straight through to default
	    // handling, so plain text never sees the confirmation dialogs.
	    if (this.ReadOnly)
	       return base.ProcessCmdKey (ref msg, keyData);

	    if (!ContainsProtection)
	       return base.ProcessCmdKey (ref msg, keyData);

	    int sel;
	    // Delete probes from the caret itself; Backspace probes from one character back through
	    // GetSSelectionByType2.
	    if (keyData == Keys.Delete)
	       sel = GetSelectionLink();
	    else
	       sel = GetSSelectionByType2();

	    // Nonzero means the probed span is fully protected (1) or mixed (-1).
	    if (sel != 0) 
	    {
	       // The two-bit code shows whether either end of the selection lies inside a link.
	       int sel2 = GetSSelectionByType();
	       // A selection with both ends outside links holds only whole links, so after
	       // confirmation it is deleted in one go with protection lifted.
	       if (SelectionLength > 0 && sel2 == 0) 
	       {
		  DialogResult result = MessageBox.Show("Deleting text containing hyperlinks cannot be undone." +
		     "\n\nPress OK to confirm.", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
		  if (result == DialogResult.OK) 
		  {
		     SelectionProtected = false;
		     SelectedText = String.Empty;
		     ClearUndo();
		     Invalidate();
		  }
		  // Returning true marks the key as handled whether or not the user confirmed, so the
		  // control does not also perform its own delete.
		  return true;
	       } 
	       else if (SelectionLength == 0 || sel2 == 3) 
	       {
		  // An empty selection, or one with both ends inside links (code 3), removes the
		  // surrounding link through DeleteLinkInfoAtCurrentPosition(-1); codes 1 and 2, with only
		  // one end inside a link, fall through to base handling.
		  DialogResult result = MessageBox.Show("Deleting hyperlinks cannot be undone." +
		     "\n\nPress OK to confirm.", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
		  if (result == DialogResult.OK) 
		  {
		     DeleteLinkInfoAtCurrentPosition(-1);
		     ClearUndo();
		     Invalidate();
		  }
		  return true;
	       }
	    }
	 } 
	    // CTRL-C
	 else if (keyData == (Keys.Control | Keys.C)) 
	 {
	    // Copy is blocked when either end of the selection lies inside a link; an empty selection
	    // is swallowed without a message.
	    if (!IsSelectionWhole()) 
	    {
	       if (SelectionLength == 0)
		  return true;

	       MessageBox.Show("Cannot copy selected text containing partial hyperlinks.", 
		  "Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	       return true;
	    }
	 }
	    // CTRL-V
	 else if (keyData == (Keys.Control | Keys.V)) 
	 {
	    // Arms OnTextChanged with the pre-paste caret and the flag so it can inspect exactly the
	    // pasted text; the key is then passed on to base handling.
	    strRtf = this.Text;
	    undoPos = SelectionStart;
	    flagTextChanged = true;
	 }
	 return base.ProcessCmdKey(ref msg, keyData);
      }
      #endregion
      #region Hyperlinks

      private bool IsSelectionWhole()
      {
	 // An empty selection never counts as whole, which disables Cut, Copy and Create Item when
	 // nothing is selected.
	 if (this.SelectionLength == 0)
	    return false;
	 int sel2 = GetSSelectionByType();
	 return (sel2 == 0);
      }

      /// <summary>
      /// Same test without the length check; FindAgain checks SelectionLength itself before calling
      /// it.
      /// </summary>
      bool IsSelectionWhole2()
      {
	 int sel2 = GetSSelectionByType();
	 return sel2 == 0;
      }

      #endregion
      #region Find Replace Dialog

      /// <summary>
      /// The dialog is loaded with the last options and findCharPos is reset to the caret before it
      /// is shown with the parent as owner.
      /// </summary>
      private void ShowFindDialogBox()
      {
	 SetFindReplaceOptions(FindReplaceDialogType.Find);
	 findReplaceDialog.ShowDialog(this.Parent);
      }
   
      private void ShowFindAgainDialogBox()
      {
	 // With no search text yet, Find Again opens the Find dialog instead.
	 if (findReplaceDialog.FindWhat == String.Empty)
	 {
	    ShowFindDialogBox();
	    return;
	 }

	 // Searching resumes from the caret, so after a previous match is selected the next forward
	 // search starts one past that match's start.
	 findCharPos = this.SelectionStart;
	 FindAgain(null, false);
      }

      private void ShowReplaceDialogBox()
      {
	 SetFindReplaceOptions(FindReplaceDialogType.Replace);
	 findReplaceDialog.ShowDialog(this.Parent);
      }

      private void FindAgain(string replace, bool replaceAll)
      {
	 // Direction comes from the Reverse bit of findTypes, which SetFindTypes set from the dialog.
	 bool isSearchingForward = IsSearchingForward(findTypes);

	 if (isSearchingForward) 
	 {	// FIND NEXT
	    // Forward search starts one past the last position, so the match already at the current
	    // position is skipped: a last match at 12 means Find starts at 13.
	    findCharPos++;
	    // In replace-all, reaching the end stops the pass with -1 instead of wrapping around.
	    if (replaceAll && findCharPos >= this.TextLength) 
	    {
	       findCharPos = -1;
	       return;
	    }
	    // Outside replace-all, a position beyond the end wraps to 0.
	    if (findCharPos > this.TextLength) 
	    {
	       findCharPos = 0;
	    }
	    // Find returns the index of the match or -1.
	    findCharPos = Find(findReplaceDialog.FindWhat, findCharPos, findTypes);
	 } 
	 else 
	 {			// FIND PREVIOUS
	    // Going backward, -1 restarts from the end; otherwise the position steps back one and the
	    // range 0 to findCharPos is searched with Reverse set.
	    if (findCharPos < 0) 
	    {
	       findCharPos = this.TextLength;
	    } 
	    else 
	    {
	       findCharPos--;
	    }
	    findCharPos = Find(findReplaceDialog.FindWhat, 0, findCharPos, findTypes);
	 }
	 // A miss outside replace-all retries once across the whole text with the same options, which
	 // gives the wrap-around search.
	 if (findCharPos == -1 && !replaceAll) 
	 {
	    // Start over
	    findCharPos = Find(findReplaceDialog.FindWhat, 0, TextLength, findTypes);
	    if (findCharPos == -1) 
	    {
	       MessageBox.Show("The specified text was not found.", "TaskMerlin");
	    }
	 }
      
	 // If Find() not returns -1
	 if (findCharPos != -1) 
	 {
	    // The match is selected so SelectedText can replace it, or so the user sees it.
	    Select(findCharPos, findReplaceDialog.FindWhat.Length);

	    // Replacement only happens when neither end of the match lies in a link; matches touching
	    // a link are left untouched.
	    if (SelectionLength > 0 && IsSelectionWhole2()) 
	    {
	       if (replace != null)
	       {
		  SelectedText = replace;
		  if (!replaceAll) 
		  {
		     // A single replace leaves the new text selected.
		     Select(findCharPos, replace.Length);
		  }
		  // findCharPos moves to the last replaced character so the next forward step starts just
		  // after it: a match at 10 replaced by "abc" leaves 12, and the next call increments to
		  // 13.
		  findCharPos += replace.Length - 1;
	       }
	    } 
	    else 
	    {
	       // A match touching a link is skipped past entirely; a plain find with a whole selection
	       // leaves findCharPos at the match start.
	       findCharPos += findReplaceDialog.FindWhat.Length - 1;
	    }
	 }
      }
   
      private bool IsSearchingForward(RichTextBoxFinds findTypes)
      {
	 return (findTypes &
	    RichTextBoxFinds.Reverse) == RichTextBoxFinds.None;
      }

      /// <summary>
      /// Copies findTypes back into the dialog, the reverse of SetFindTypes, and restarts
      /// findCharPos at the caret.
      /// </summary>
      private void SetFindReplaceOptions(FindReplaceDialogType type)
      {
	 findCharPos = this.SelectionStart;
	 findReplaceDialog.Direction = (IsSearchingForward(findTypes)) ? FindDirection.Down : FindDirection.Up;
	 findReplaceDialog.MatchCase = ((findTypes &
	    RichTextBoxFinds.MatchCase) != RichTextBoxFinds.None) ? true : false;
	 findReplaceDialog.MatchWholeWord = ((findTypes &
	    RichTextBoxFinds.WholeWord) != RichTextBoxFinds.None) ? true : false;
	 findReplaceDialog.Type = type; 
      }

      private void SetFindTypes()
      {
	 // Built from scratch each time so options cleared in the dialog do not linger.
	 findTypes = RichTextBoxFinds.None;

	 if (findReplaceDialog.Direction == FindDirection.Up)
	 {
	    findTypes |= RichTextBoxFinds.Reverse;
	 }
	 if (findReplaceDialog.MatchCase) 
	 {
	    findTypes |= RichTextBoxFinds.MatchCase;
	 }
	 if (findReplaceDialog.MatchWholeWord) 
	 {
	    findTypes |= RichTextBoxFinds.WholeWord;
	 }
      }

      private void FindReplaceDialog_DialogTerminate(object sender, System.EventArgs e)
      {
	 // Do Nothing
      }

      /// <summary>
      /// Options are read from the dialog before every search, so changes made while it is open
      /// apply on the next click.
      /// </summary>
      private void FindReplaceDialog_FindNext(object sender, System.EventArgs e)
      {
	 SetFindTypes();
	 FindAgain(null, false);
      }

      private void FindReplaceDialog_Replace(object sender, System.EventArgs e)
      {
	 SetFindTypes();
	 FindAgain(findReplaceDialog.ReplaceWith, false);
      }

      private void FindReplaceDialog_ReplaceAll(object sender, System.EventArgs e)
      {
	 // -1 makes a forward pass start at 0 after FindAgain's increment, and a backward pass start
	 // from the end.
	 findCharPos = -1;
	 SetFindTypes();

	 int replaceCount = 0;
	 // FindAgain ends the loop by leaving findCharPos at -1, either at the end of the text going
	 // forward or when no further match is found; replace-all never wraps.
	 do 
	 {
	    FindAgain(findReplaceDialog.ReplaceWith, true);
	    if (findCharPos != -1)
	    {
	       replaceCount++;
	    }
	 } 
	 while (findCharPos != -1);

	 // Every iteration that found a match adds to the count.
	 if (replaceCount == 0)
	 {
	    MessageBox.Show("The specified text was not found.", "TaskMerlin");
	    return;
	 }
	 else
	 {
	    MessageBox.Show(replaceCount + " occurrence(s) replaced.", "TaskMerlin");
	    return;
	 }
      }
      #endregion
      #region EVENTS

      #region MenuPopup

      //
      // Event Handler for Right Click
      //
      // This event allows MenuPopup.IsCheck property to be initialised before the menu is popped up.
      public event EventHandler MenuPopup;
      /// <summary>
      /// Runs on each menu open: Undo follows CanUndo, Cut, Copy and Create Item need a selection
      /// with both ends outside links, the Format resets need any selection, and the host may
      /// adjust items last through MenuPopup.
      /// </summary>
      private void FormatContextMenuStrip_PopUp(object sender, System.EventArgs e)
      {
	 try 
	 {
	    if (miUndo != null)
	       miUndo.Enabled = CanUndo;

	    if (miCut != null)
	       miCut.Enabled = IsSelectionWhole();

	    if (miCopy != null)
	       miCopy.Enabled = IsSelectionWhole();

	    if (miCreateItem != null)
	       miCreateItem.Enabled = IsSelectionWhole();


	    // Format items are enabled only when text is selected; missing items are skipped.
	    SetFormatMenuItems();


	    // Allow Hyperlink YES/NO
	    if (this.miHyperlinkMenu != null)
	       this.miHyperlinkMenu.Visible = AllowHyperlinks;

	    // Send the event
	    if (MenuPopup != null)
	    {
	       // Raised after the built-in states are set, so a host handler can still override them.
	       MenuPopup(sender, e);
	    }
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Context menu open failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      // If no PopUp event, do empty menu
      private void TriggerPopup(object sender, System.EventArgs e)
      {

      }

      // FORMAT MENU

      private void SetFormatMenuItems()
      {
	 // Enable the format menu items according to selection presence
	 if (miResetAll != null)
	    miResetAll.Enabled = (SelectionLength > 0);

	 // Each reset item is tested for null because the Format submenu only exists in editable mode.
	 if (miResetColorStyle != null)
	    miResetColorStyle.Enabled = (SelectionLength > 0);

	 if (miResetFonts != null)
	    miResetFonts.Enabled = (SelectionLength > 0);

	 if (miResetIndentSpacing != null)
	    miResetIndentSpacing.Enabled = (SelectionLength > 0);
      }

      /// <summary>
      /// Applies the same selection-based enabling as the menu-open handler.
      /// </summary>
      private void FormatMenu_PopUp(object sender, System.EventArgs e)
      {
	 SetFormatMenuItems();
      }
      #endregion

      #region Undo and Edit
      /// <summary>
      /// Each menu handler wraps its work in try/catch and reports failures in a message box
      /// instead of letting them escape the click event.
      /// </summary>
      private void miUndo_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    Undo();
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Undo failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      private void miCut_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    Cut();
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Clipboard cut failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      private void miCopy_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // Checked again at click time, because Enabled was set when the menu opened.
	    if (IsSelectionWhole()) 
	    {
	       Copy();
	    }
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Clipboard copy failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      #endregion
      #region Create Item
      // CreateItemClick event
      public event EventHandler CreateItemClicked;

      // Create Item Event Handler
      private void miCreateItem_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // Same rule as Ctrl+C: an empty selection returns silently, a selection with an end inside
	    // a link gets a message, and only a whole selection raises CreateItemClicked.
	    if (!IsSelectionWhole()) 
	    {
	       if (SelectionLength == 0)
		  return;

	       MessageBox.Show("Cannot create item with text containing partial hyperlinks.", 
		  "Create Item", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	       return;
	    }

	    // Send the event
	    if (CreateItemClicked != null) 
	    {
	       CreateItemClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Create Item failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      #endregion
      #region Paste
      // Debug Method
      private void TestMessage(IDataObject idata)
      {
	 // Lists every format name on the data object, one per line, in a message box.
	 string[] strs = idata.GetFormats();

	 string mydata = string.Empty;
	 foreach (string str in strs)
	 {
	    mydata = mydata + str + "\n";
	 }
	 MessageBox.Show(mydata);
      }
      // PasteClick event
      public event EventHandler PasteClicked;
      /// <summary>
      /// The paste itself is left to the host through PasteClicked; with no handler attached the
      /// click does nothing.
      /// </summary>
      private void miPaste_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // Send the event
	    if (PasteClicked != null) 
	    {
	       PasteClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Clipboard paste failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      // PasteSpecialClick event
      public event EventHandler PasteSpecialClicked;
      private void miPasteSpecial_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // Send the event
	    if (PasteSpecialClicked != null) 
	    {
	       PasteSpecialClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Clipboard paste special failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      #endregion
      #region Insert / Object

      private void miInsertObject_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // The native dialog works directly on this control's window handle.
	    OleInsertDialog(this.Handle);
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Insert Object failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      private void miObjectProperties_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    // SelectionType must equal Object exactly, so a selection mixing text and an object is
	    // refused.
	    if (this.SelectionType != RichTextBoxSelectionTypes.Object)
	    {
	       MessageBox.Show("No object selected.","Object Properties");
	       return;
	    }
	    OlePropertiesDialog(this.Handle);
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Edit Object failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }


      #endregion
      #region Delete and Clear All
      private void miDelete_Click(object sender, System.EventArgs e)
      {
	 // A simulated DELETE key reaches the focused control as a typed one would, so it goes through
	 // ProcessCmdKey and its link confirmations.
	 SendKeys.Send("{DELETE}");
      }

      private void miClearAll_Click(object sender, System.EventArgs e)
      {
	 // Clearing also resets bullets through ClearAll and cannot be undone, hence the confirmation.
	 DialogResult result = MessageBox.Show(
	    "All information from this task will be cleared." + 
	    "\n\n(This action cannot be undone.)", "Clear All",
	    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
	 if (result != DialogResult.OK)
	 {
	    return;
	 }

	 ClearAll();
      }
      #endregion
      #region Edit Inline
      // Edit Inline Clicked event
      public event EventHandler EditInlineClicked;

      // Edit Inline Event Handler
      private void miEditInline_Click(object sender, System.EventArgs e)
      {
	 // The event carries no data; handlers read the control's own selection and text.
	 if (EditInlineClicked != null) 
	 {
	    EditInlineClicked(this, EventArgs.Empty);
	 }
      }
      #endregion
      #region Print
      // Print clicked
      public event EventHandler PrintItemClicked;
      /// <summary>
      /// Printing and preview are left entirely to host handlers; with none attached the click does
      /// nothing.
      /// </summary>
      private void miPrintItem_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    if (PrintItemClicked != null) 
	    {
	       PrintItemClicked(this, EventArgs.Empty);
	    }
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Print Item failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      // Print Preview clicked
      public event EventHandler PrintItemPreviewClicked;
      private void miPrintPreviewItem_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    if (PrintItemPreviewClicked != null) 
	    {
	       PrintItemPreviewClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Print Item Preview failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      // Print Content clicked
      public event EventHandler PrintContentClicked;
      private void miPrintContent_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    if (PrintContentClicked != null) 
	    {
	       PrintContentClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Print Content failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      // Print Preview Content clicked
      public event EventHandler PrintContentPreviewClicked;
      private void miPrintPreviewContent_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    if (PrintContentPreviewClicked != null) 
	    {
	       PrintContentPreviewClicked(this, EventArgs.Empty);
	    }
	 } 
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Print Content Preview failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }

      #endregion
      #region Find and Replace
      /// <summary>
      /// Errors from building or showing the dialog are reported instead of propagating out of the
      /// click.
      /// </summary>
      private void miFind_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    ShowFindDialogBox();
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Find failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      private void miFindAgain_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    ShowFindAgainDialogBox();
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message,"Find Again failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      private void miFindReplace_Click(object sender, System.EventArgs e)
      {
	 try 
	 {
	    ShowReplaceDialogBox();
	 }
	 catch (System.Exception ex) 
	 {
	    MessageBox.Show(ex.Message, "Find/Replace failed", 
	       MessageBoxButtons.OK, MessageBoxIcon.Stop);
	 }
      }
      #endregion
      #region Select All
      /// <summary>
      /// Selects the whole text, hidden link headers included.
      /// </summary>
      private void miSelectAll_Click(object sender, System.EventArgs e)
      {
	 this.SelectAll();
      }
      #endregion
      #region Hyperlinks

      // Open Hyperlink clicked
      public event EventHandler OpenHyperlinkClicked;

      // Insert Hyperlink clicked
      public event EventHandler EditHyperlinkClicked;

      // Open Hyperlink Event Handler
      private void miOpenHyperlink_Click(object sender, System.EventArgs e)
      {
	 // Send the event
	 if (OpenHyperlinkClicked != null) 
	 {
	    OpenHyperlinkClicked(this, EventArgs.Empty);
	 }
      }
      // Insert Hyperlink Event Handler
      private void miEditHyperlink_Click(object sender, System.EventArgs e)
      {
	 // Send the event
	 if (EditHyperlinkClicked != null) 
	 {
	    EditHyperlinkClicked(this, EventArgs.Empty);
	 }
      }
      #endregion

      #region Reset
      /// <summary>
      /// Runs the three reset handlers in turn on the current selection.
      /// </summary>
      private void miResetAll_Click(object sender, System.EventArgs e)
      {
	 miResetColorStyle_Click(sender, e);
	 miResetFonts_Click(sender, e);
	 miResetIndentSpacing_Click(sender, e);
      }
      private void miResetColorStyle_Click(object sender, System.EventArgs e)
      {
	 // Colour is set to black rather than ForeColor, and each style flag is cleared by its own
	 // EM_SETCHARFORMAT call.
	 SelectionColor = Color.Black;
	 SetSelectionBold(false);
	 SetSelectionItalic(false);
	 SetSelectionUnderlined(false);
	 SetSelectionStrikeout(false);
      }
      private void miResetFonts_Click(object sender, System.EventArgs e)
      {
	 // Restores the face and size captured at construction.
	 SetSelectionDefaultFont();
      }
      private void miResetIndentSpacing_Click(object sender, System.EventArgs e)
      {
	 // Spacing rule 0 also zeroes both indents; the next two calls set each indent to 0 again.
	 SetSelectionLineSpacing(0);
	 SetSelectionStartIndent(0);
	 SetSelectionRightIndent(0);
      }
      #endregion

      #endregion

      #region My & Protect Functions
      private int CountDblSlash(string s) 
      {
	 int count = 0;
	 // Counts doubled backslashes without overlap: after each hit the search resumes two further
	 // on, so a run of four backslashes counts 2 and a run of three counts 1.
	 for (int j = 0; j < s.Length; j = j + 2) 
	 {
	    j = s.IndexOf (@"\\", j);
	    if (j == -1)
	       return count;
	    count++;
	 }
	 return count;
      }

      /*
       * FindNextControl
       * 
       * Find the next link open or close tag.
       * Returns the position of the tag, or -1 if not found.
       * 
       * If found, returns with adjust = the length of the tag found plus 1, if there is
       * a space after the tag, else the same length as tag found.
       */
      private int FindNextControl(
	 string s, 		// string to search
	 bool opening,		// if true, find opening tag, else closing
	 out int adjust)		// returns tag length and/or plus one like above
      {
	 adjust = 0;
				// open/close
	 string find = opening ? startControl : endControl;
	 
	 		// find next potential link
	 for (int j = 0; j < s.Length; j++) 
	 {
	    // IndexOf jumps j to the next candidate; after a rejected hit the loop's j++ resumes one
	    // past it.
	    j = s.IndexOf(find, j);
	    if (j == -1)
	       return -1;
				// not prev escaped
	    if ((j > 0) && ((s[j - 1] == '\\') || (s[j - 1] == '{')))
	       continue;
				// space word start
	    if (s[j + find.Length] == ' ') 
	    {
	       // A following space ends the control word and is consumed, so "\v abc" gives adjust 3;
	       // searching for \v never stops at \v0, because the '0' after it is neither a space,
	       // backslash nor brace.
	       adjust = find.Length + 1;
	       return j;
	    }
				// or \ or { start
	    if ((s[j + find.Length] == '\\') || (s[j + find.Length] == '{')) 
	    {
	       // Followed by another control word or group, nothing extra is consumed: "\v\b" gives
	       // adjust 2.
	       adjust = find.Length;
	       return j;
	    }
	 }
	 return -1;
      }

      // IsHyperlinkSelected
      private bool IsHyperlinkSelected(string text)
      {
	 // Counts '#'-separated parts only, so any text containing three or more '#' characters
	 // passes; "a#b#c#d" splits into four.
	 string[] valueArray = text.Split(new char[]{'#'});
	 return (valueArray.Length >= 4);		// should never be > 4 tho
      }

      #region Selection Functions

      // Selects the link at the current position and returns its info.
      public LinkInfo CreateLinkInfoAtCurrentPosition()
      {
	 // Grows the selection over the protected run around the caret.
	 SelectLinkWords();

	 if (!this.IsHyperlinkSelected(this.SelectedText))
	 {
	    // Text without enough '#' separators collapses the selection to its start and yields null.
	    this.Select(this.SelectionStart, 0); // deselect
	    return null;
	 }

	 // Plain-text decoding throws when the length field is 0 or the trailing text length differs
	 // from it.
	 LinkInfo li = new LinkInfo(this.SelectedText);
	 this.Focus();
	 // Select the link
	 SelectLink(this.SelectedText);
	 return li;
      }
      // Selects the link words at the current position.
      private void SelectLinkWords()
      {
	 SelectLinkWords(0);
      }
      
      // Selects the link words at the current position, optionally one character back.
      private void SelectLinkWords(int offset)
      {
	 // An offset of -1 moves the caret one character left before scanning.
	 if (offset == -1)
	    {this.SelectionStart = this.SelectionStart -1;}

	 // Probing happens in a copy so stepping one character at a time does not disturb the visible
	 // control.
	 RichTextBoxEx tempRtb = new RichTextBoxEx();
	 tempRtb.Rtf = this.Rtf;
	 tempRtb.SelectionStart = this.SelectionStart;
	 tempRtb.SelectionLength = 0;
	 
	 int start = this.SelectionStart;
	 int stop=0;
	 int end=0;

				// keep going back until the link styles don't match
	 while (start > 0 && tempRtb.GetSelectionLink() != 0)
	 {
	       // Steps left while the empty selection at the probe reads as protected or mixed; the
	       // first position where it does not becomes the start of the span.
	       tempRtb.SelectionStart = tempRtb.SelectionStart - 1;
	       tempRtb.SelectionLength = 0;
	       start = tempRtb.SelectionStart;
	 }
				// record char idx
	 stop = start;

				// start after the current position
	 start = this.SelectionStart + 1;
	 // The forward scan starts one past the caret.
	 tempRtb.SelectionStart = start;
	 tempRtb.SelectionLength = 0;
				// do the same going forwards to the end
	 while (start < tempRtb.Text.Length && tempRtb.GetSelectionLink() != 0)
	 {
	       // Steps right in the same way until protection ends or the text runs out.
	       tempRtb.SelectionStart = tempRtb.SelectionStart + 1;
	       tempRtb.SelectionLength = 0;
	       start = tempRtb.SelectionStart;
	 }

				// record end idx
	 end = start;
	 tempRtb.Dispose();

	 // The span from stop to end becomes the selection; stop 4 and end 60 selects 56 characters.
	 int len = end  - stop;
				// highlight the link
	 if (len >= 0)
	    this.Select(stop, len);
      }

      /// <summary>
      /// Get the visible RTF text of the rtb and filter out hidden text.
      /// </summary>
      public string VisibleRtf
      {
	 get
	 {
	    // Works on a copy with protection removed, then joins the RTF pieces between links while
	    // dropping each hidden \v...\v0 run.
	    RichTextBox tempRtb = new RichTextBoxEx();
	    tempRtb.Rtf = Rtf;

	    tempRtb.Select(0, tempRtb.Text.Length);
	    tempRtb.SelectionProtected = false;
			// record start index to beginning of string
	    int startIndex = 0;
	    int openIndex = 0;
	    int closeIndex = 0;
	    string result = string.Empty;
	    int adjust = 0;
			// keep procesing while we can find links
	    while (true)
	    {
	       // openIndex is relative to startIndex; the closing search starts at the open tag, so
	       // closeIndex is measured from there.
	       openIndex = FindNextControl(tempRtb.Rtf.Substring(startIndex), true, out adjust);
	       if (openIndex == -1)
		  break;
	       // Text before the open tag is kept below, leaving out the \v tag itself.
	       closeIndex = FindNextControl(tempRtb.Rtf.Substring(startIndex + openIndex), false, out adjust);
	       if (closeIndex == -1)
		  break;
				// add the text before the open tag
	       string sss = tempRtb.Rtf.Substring(startIndex, openIndex);
	       result += sss;
				// advance past the closing tag 
	       startIndex += openIndex + closeIndex + adjust;
	    }
			// add rest of rtf
	    result += tempRtb.Rtf.Substring(startIndex);
	    // Everything after the last link is appended unchanged.
	    tempRtb.Dispose();
	    return result;
	 }
      }
      #endregion

      #region Hyperlinks
      // method to set the selected text's link styles
      // true to make it a link, false to make it a non link
      public void SetSelectionLink(bool link)
      {
	 // Sets or clears only the CFE_LINK effect; protection is handled separately through
	 // SelectionProtected.
	 SetSelectionStyle(CFM_LINK, link ? CFE_LINK : 0);
      }
      // method to get the selected text's link (protected) style
      // returns 0 on non link, 1 on all a link, -1 on mixed
      public int GetSelectionLink()
      {
	 // Reads CFE_PROTECTED, which InnerlinkInsert and FixSelection set on every link span.
	 return GetSelectionStyle(CFM_PROTECTED, CFE_PROTECTED);
      }
      #endregion
      #region RTB and Paragraph Formatting

      // Helper method to set the selection's character effects
      private bool SetSelectionStyle(uint mask, uint effect)
      {
	 // Only the given mask bit is marked valid, so other attributes of the selection stay as they
	 // are; an effect of 0 turns the masked attribute off.
	 CharFormat2 pf = new CharFormat2();
				// effect
	 pf.Effects = effect;	
				// mask
	 pf.Mask = mask;
				// struct size
	 pf.Size = (uint) Marshal.SizeOf(pf);

	 IntPtr wParam = new IntPtr(SCF_SELECTION);
	 // The struct is copied into unmanaged memory for the call and freed right after it returns.
	 IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(pf));
	 Marshal.StructureToPtr(pf, lParam, false);

	 IntPtr res = SendMessage(this.Handle, EM_SETCHARFORMAT, wParam, lParam);

	 Marshal.FreeCoTaskMem(lParam);

	 return res.ToInt32() == 0;
      }
      
      // Helper method to read the selection's character effects
      private int GetSelectionStyle(uint mask, uint effect)
      {
				// structure 1
	 CharFormat2 pf = new CharFormat2();
				// struct size
	 pf.Size = (uint) Marshal.SizeOf(pf);
	 // FaceName needs a 32-element array before StructureToPtr, matching its ByValArray size.
	 pf.FaceName = new char[32];
				// allocate memory
	 IntPtr wParam = new IntPtr(SCF_SELECTION);
	 IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(pf));
	 Marshal.StructureToPtr(pf, lParam, false);
				// send message
	 SendMessage(this.Handle, EM_GETCHARFORMAT, wParam, lParam);
				// get results
	 pf = (CharFormat2) Marshal.PtrToStructure(lParam, typeof(CharFormat2));

	 int result;
	 // EM_GETCHARFORMAT clears mask bits for attributes that vary across the selection, so a
	 // missing bit yields -1 for mixed; otherwise the effect bit gives 1 or 0.
	 if ((pf.Mask & mask) == mask) 
	 {
	    if ((pf.Effects & effect) == effect) 
	       result = 1;
	    else
	       result = 0;
	 } 
	 else
	    result = -1;
				// free memory
	 Marshal.FreeCoTaskMem(lParam);

	 return result;
      }

      // Method to format the specified character range in the specified device.
      public int FormatRange(
	 bool measureOnly,	// True if measure only!
	 PrintPageEventArgs e,	// Print page arguments - for access to Graphics and PageBounds objects
	 int charFrom,		// First Char to Print
	 int charTo,		// Last Char to Print
	 Rectangle marginBounds)	// Rectangle marginBounds = ev.MarginBounds;
      {
				// Specify which characters to print
	 CharRange cr;
	 // With charFrom 0 and charTo -1, EM_FORMATRANGE takes the range to the end of the text.
	 cr.Min = charFrom;
	 cr.Max = charTo;

				// Specify the area inside page margins
	 PageRect rc;
	 // The margin area goes into the PageRect field, in twips.
	 rc.Top = ConvertMillimetersToTwips(marginBounds.Top);
	 rc.Bottom = ConvertMillimetersToTwips(marginBounds.Bottom);
	 rc.Left = ConvertMillimetersToTwips(marginBounds.Left);
	 rc.Right = ConvertMillimetersToTwips(marginBounds.Right);

				// Specify the page area
	 PageRect rcPage;
	 // The full page goes into the ClipRect field, in twips.
	 rcPage.Top = ConvertMillimetersToTwips(e.PageBounds.Top);
	 rcPage.Bottom = ConvertMillimetersToTwips(e.PageBounds.Bottom);
	 rcPage.Left = ConvertMillimetersToTwips(e.PageBounds.Left);
	 rcPage.Right = ConvertMillimetersToTwips(e.PageBounds.Right);

				// Get device context of output device
	 IntPtr hdc = e.Graphics.GetHdc();

				// Fill in the format range structure
	 FormatRangeParams fr = new FormatRangeParams();
	 fr.Range = cr;
	 // The same device context serves as target and render, so measuring and drawing both use the
	 // printer's device.
	 fr.HdcTarget = hdc;
	 fr.HdcRender = hdc;
	 fr.PageRect = rc;
	 fr.ClipRect = rcPage;


				// Non-Zero wParam means render, Zero means measure
	 int iWhatsRender = measureOnly ? 0 : 1;

				// Allocate memory for the format range struct and
				// copy the contents of our struct to the allocated memory
				// and then cleanup
	 IntPtr lparam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fr));
	 Marshal.StructureToPtr(fr, lparam, false);
	 // The result is the index of the first character that did not fit, which the caller passes as
	 // charFrom for the next page; the DC is released straight after.
	 int result = SendMessage(Handle, EM_FORMATRANGE, new IntPtr(iWhatsRender), lparam).ToInt32();
	 Marshal.FreeCoTaskMem(lparam);

				// Release the device context handle obtained by a previous call
	 e.Graphics.ReleaseHdc(hdc);

	 return result;
      }

      /// <summary>
      /// Multiplies by 14.4 and truncates: 100 becomes 1440, 50 becomes 720 and 7 becomes 100
      /// (100.8 cut down). PrintPageEventArgs bounds are in hundredths of an inch and an inch is
      /// 1440 twips, so for those inputs the result is in twips.
      /// </summary>
      private int ConvertMillimetersToTwips(int mm)
      {
	 return (int) (mm * 14.4);
      }

      
      /*
       * FormatRangeDone()
       * 
       * Method that frees our class from cache stored within the RichEdit control
       * when either printing or print previewing
       */
      public void FormatRangeDone()
      {
	 // A zero lParam tells the control to release its cached formatting data; call it after the
	 // last FormatRange of a print or preview run.
	 IntPtr lparam = new IntPtr(0);
	 IntPtr wparam = new IntPtr(0);
	 SendMessage(this.Handle, EM_FORMATRANGE, wparam, lparam);
      }
      #endregion
      #region RTB CharFormat Functions
      // Select font name
      public bool SetSelectionFont(string face)
      {
	 // The short CHARFORMAT with only CFM_FACE set changes the face and nothing else; a null face
	 // throws inside the try and returns false.
	 try 
	 {
	    CharFormat format = new CharFormat();
	    format.Size = Marshal.SizeOf(format);
	    format.FaceName = new char[32];
	    format.Mask = CFM_FACE;
	    // At most 31 characters are copied, leaving the last slot as a zero terminator, so a
	    // 40-character name is cut to 31.
	    face.CopyTo(0, format.FaceName, 0, Math.Min(0x1f, face.Length));
	    IntPtr wParam = new IntPtr(SCF_SELECTION);
	    IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(format));
	    Marshal.StructureToPtr(format, lParam, false);
	    int res = SendMessage(this.Handle, EM_SETCHARFORMAT, wParam, lParam).ToInt32();
	    Marshal.FreeCoTaskMem(lParam);
	    return res == 0;
	 } 
	 catch 
	 {
	    return false;
	 }
      }
      
      // Select font size, specified as float for decimal points
      public bool SetSelectionSize(float size) 
      {
	 CharFormat format = new CharFormat();
	 format.Size = Marshal.SizeOf(format);
	 format.Mask = CFM_SIZE;
	 // Height is in twips: 10.5 pt gives 210, and the int cast truncates, so 10.52 pt (210.4) also
	 // gives 210.
	 format.Height = (int) (size * 20); // My Formula "yHeight=point_size*20"
	 IntPtr wParam = new IntPtr(SCF_SELECTION);
	 IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(format));
	 Marshal.StructureToPtr(format, lParam, false);
	 int res = SendMessage(this.Handle, EM_SETCHARFORMAT, wParam, lParam).ToInt32();
	 Marshal.FreeCoTaskMem(lParam);
	 return res == 0;
      }

      // Select bold 
      public bool SetSelectionBold(bool bold) 
      {
	 // Bold, italic, underline and strikeout each change one mask bit through SetSelectionStyle.
	 return SetSelectionStyle(CFM_BOLD, bold ? CFE_BOLD : 0);
      }

      // Select italic 
      public bool SetSelectionItalic(bool italic) 
      {
	 return SetSelectionStyle(CFM_ITALIC, italic ? CFE_ITALIC : 0);
      }

      // Select underlined 
      public bool SetSelectionUnderlined(bool underlined) 
      {
	 return SetSelectionStyle(CFM_UNDERLINE, underlined ? CFE_UNDERLINE : 0);
      }

      // Select strikeout 
      public bool SetSelectionStrikeout(bool strikeout) 
      {
	 return SetSelectionStyle(CFM_STRIKEOUT, strikeout ? CFE_STRIKEOUT : 0);
      }

      #endregion
      #region RTB Line Functions

      public int LineToCharacterIndex(int line) 
      {
	 int returnValue;

				// create a temporary wordwrap off control
	 if (this.WordWrap)
	 {
	    // With WordWrap on, line numbers would count wrapped display lines, so a non-wrapping copy
	    // is used to count hard line breaks only; reading its Handle creates the window the
	    // message needs.
	    RichTextBoxEx tempRtb = new RichTextBoxEx();
	    tempRtb.WordWrap = false;
	    tempRtb.Rtf = Rtf;
	    // EM_LINEINDEX returns the index of the line's first character, or -1 when the line number
	    // is past the end.
	    IntPtr bb = SendMessage(tempRtb.Handle, EM_LINEINDEX, (IntPtr) line, IntPtr.Zero);
	    returnValue = bb.ToInt32();
	    tempRtb.Dispose();
	 }
	 else
	    returnValue = SendMessage(this.Handle, EM_LINEINDEX, (IntPtr) line, IntPtr.Zero).ToInt32();

	 return returnValue;
      }
      // Find the line containing a specified char index
      public int LineFromCharacterIndex(int charIndex) 
      {
	 int returnValue;

				// create a temporary wordwrap off control
	 if (this.WordWrap)
	 {
	    RichTextBoxEx tempRtb = new RichTextBoxEx();
	    tempRtb.WordWrap = false;
	    tempRtb.Rtf = Rtf;
	    // EM_LINEFROMCHAR returns the zero-based line containing the character, counted here
	    // without wrapping.
	    IntPtr bb = SendMessage(tempRtb.Handle, EM_LINEFROMCHAR, (IntPtr) charIndex, IntPtr.Zero);
	    returnValue = bb.ToInt32();
	    tempRtb.Dispose();
	 }
	 else
	    returnValue = SendMessage(this.Handle, EM_LINEFROMCHAR, (IntPtr) charIndex, IntPtr.Zero).ToInt32();

	 return returnValue;
      }
      #endregion
      #region Begin / End Update
      /// <summary>
      /// Nesting depth of BeginUpdate calls; only the outermost Begin and the matching last End
      /// touch the control.
      /// </summary>
      int iLock;
      /// <summary>
      /// Value returned by the EM_EVENTMASK send in the outermost BeginUpdate, handed back by the
      /// final EndUpdate.
      /// </summary>
      int m_OriginalEventMask;

      // suspend drawing updates
      public void BeginUpdate() 
      {
	 // Nested calls only raise the count, so inner Begin/End pairs inside a ShowLinks pass do not
	 // touch redraw.
	 iLock++;

	 // Begin updating only if BeginUpdate() has been called for the first time
	 if( iLock > 1 )
	    return;
	 
	 // Get the current event mask
	 IntPtr ptrOriginalEventMask = SendMessage(this.Handle, EM_EVENTMASK, (IntPtr )0, (IntPtr )0);

	 // Save the current event mask    
	 m_OriginalEventMask = (int )ptrOriginalEventMask;

	 // Stop painting
	 SendMessage(this.Handle, WM_SETREDRAW, (IntPtr )0, (IntPtr )0);
      }

      // resume drawing updates
      public void EndUpdate() 
      {
	 // Redraw is turned back on only when the count returns to 0; nothing is invalidated here, so
	 // callers such as ShowLinks call Invalidate themselves.
	 iLock--;

	 // nothing more to do until we've unlocked the same number of 
	 // times as we've locked
	 if( iLock > 0)
	    return;
	 
	 // Turn on redrawing
	 SendMessage(this.Handle, WM_SETREDRAW, (IntPtr )1, (IntPtr )0);

	 // Turn on event notification
	 SendMessage(this.Handle, EM_EVENTMASK, (IntPtr )0, (IntPtr )m_OriginalEventMask); 
      } 
      #endregion
      #region Rtf Doc Properties

      // Select default font name
      public void SetSelectionDefaultFont() 
      {
	 // The face passes through the 31-character limit of SetSelectionFont and the size through its
	 // twips conversion.
	 SetSelectionFont(this.DefaultFontFace);
	 SetSelectionSize(this.DefaultFontSize);
      }

      // Set selection line spacing
      public void SetSelectionLineSpacing(int lineSpacing)
      {
				// allocate struct
	 ParagraphFormat pf = new ParagraphFormat();
				// set its size
	 pf.Size =Marshal.SizeOf(pf);
				// set mask to indents and line spacing
	 pf.Mask = PFM_SPACEAFTER | PFM_SPACEBEFORE | PFM_LINESPACING | PFM_STARTINDENT | PFM_RIGHTINDENT;
				// 
	 if (lineSpacing == 0)
	 {
				// ok
	    pf.StartIndent = 0;
				// ok
	    pf.RightIndent = 0;
	    // Case 0 first sends a full reset: both indents 0, rule 5 with LineSpacing 20, which
	    // PARAFORMAT2 reads as LineSpacing/20 = 1 line, and zero space before and after from the
	    // zeroed struct.
	    pf.LineSpacingRule = LNS_BY60PT;
				// ok
	    pf.LineSpacing = 20;
	    SendMessage(this.Handle, EM_SETPARAFORMAT,SCF_SELECTION, ref pf);
	 }
				
	 // Every call then sends just the rule, cast to a byte: 0 ends as rule 0 with LineSpacing
	 // still 20 from above, other values keep LineSpacing 0.
	 pf.Mask = PFM_LINESPACING;
	 pf.LineSpacingRule = (byte)lineSpacing;	// ok
	 SendMessage(this.Handle, EM_SETPARAFORMAT,SCF_SELECTION, ref pf);
      }

      // Set selection start indent
      public void SetSelectionStartIndent(int indent)
      {
	 // The indent is applied in twips, the unit of PARAFORMAT indents, and only the start-indent
	 // mask is set.
	 ParagraphFormat pf = new ParagraphFormat();
	 pf.Size = Marshal.SizeOf(pf);
	 pf.Mask = PFM_STARTINDENT;
	 pf.StartIndent = (uint) indent;
	 SendMessage(this.Handle, EM_SETPARAFORMAT, SCF_SELECTION, ref pf);
      }

      // Set selection right indent
      public void SetSelectionRightIndent(int indent)
      {
	 // Only the right-indent mask is set, so the other paragraph attributes stay as they are.
	 ParagraphFormat pf = new ParagraphFormat();
	 pf.Size = Marshal.SizeOf(pf);
	 pf.Mask = PFM_RIGHTINDENT;
	 pf.RightIndent = (uint) indent;
	 SendMessage(this.Handle, EM_SETPARAFORMAT, SCF_SELECTION, ref pf);
      }

      // Select Part of String (from api specsupp.htm)
      public void FastSelect(
	 int start,		// position in rtf to start highlighting from
	 int length)		// the length of the text to highlight
      {
	 // Sends start and start + length as wParam and lParam: (5, 3) sends 5 and 8.
	 IntPtr wParam = new IntPtr(start);
	 IntPtr lParam = new IntPtr(start + length);
	 SendMessage(this.Handle, SELECTLINE_GEOMETRY, wParam, lParam);
      }

      // Clears the RTF control, resets style
      public void ClearAll()
      {
	 // The bullet setting at the now-empty caret is reset separately after the text is cleared.
	 this.Clear();
	 this.SelectionBullet = false;
      }

      // Set this on to cause a selection to be treated as numbered
      public void NumberedBullet (
	 bool enable)		// flag to specify whether to enable or disable numbered bullets
      {
	 ParagraphFormat pf = new ParagraphFormat();
	 pf.Size = Marshal.SizeOf(pf);
	 // The masks cover numbering, offset, tab, style and start, so disabling also sets style, tab
	 // and start to 0 from the zeroed struct.
	 pf.Mask = PFM_NUMBERING  | PFM_OFFSET | PFM_NUMBERINGTAB | PFM_NUMBERINGSTYLE | PFM_NUMBERINGSTART;
	 if (!enable)
	 {
	    pf.Numbering = 0;
	    pf.FirstLineIndent = 0;
	 }
	 else
	 {
	    // Numbering 2 is Number in AdvRichTextBulletType and style 0x0200 is Period, so paragraphs
	    // read 1. 2. 3. from NumberingStart 1; the 20 goes into the field applied under
	    // PFM_OFFSET.
	    pf.Numbering = 2;			// Arabic numbers
	    pf.FirstLineIndent = 20;
	    pf.NumberingStyleValue = 0x0200;	// 1. 2. 3.
	    pf.NumberingStart = 1;
	 }
		// we must send message this way since we wish to send a data structure 
		// as our lParam variable referes to that data structure.
	 SendMessage(this.Handle, EM_SETPARAFORMAT, 0, ref pf);
      }
      // IsNumberedBulletEnabled
      public bool IsNumberedBulletEnabled()
      {
	 // Reads the paragraph format at the selection; the mask is sent but the Numbering field is
	 // what the result comes from.
	 ParagraphFormat pf = new ParagraphFormat();
	 pf.Size = Marshal.SizeOf(pf);
	 pf.Mask = PFM_NUMBERING  | PFM_OFFSET | PFM_NUMBERINGTAB | PFM_NUMBERINGSTYLE | PFM_NUMBERINGSTART;
	 SendMessage(this.Handle, EM_GETPARAFORMAT, 0, ref pf);

	 // Only Arabic numbering (2) counts, so plain bullets or letter numbering return false.
	 return (pf.Numbering == 2);
      }
      #endregion
      #endregion

      #region Link info

      // Describes a hidden link stored in the rich text as "guid#tag#length#url" followed by its text
      public class LinkInfo
      {
	 /// <summary>
	 /// Visible text length of the link, also written as the third '#' field; set by the Text and
	 /// BareText setters and by decoding.
	 /// </summary>
	 private int reservedTextLength;

	 public int ReservedTextLength
	 {
	    get
	    {
	       return reservedTextLength;
	    }
	 }

	 /// <summary>
	 /// Stored with backslashes doubled and returned with them halved: setting C:\a stores C:\\a
	 /// and reads back C:\a.
	 /// </summary>
	 public string Url
	 {
	    get
	    {
	       return url.Replace(@"\\", @"\");
	    }
	    set
	    {
	       url = value.Replace(@"\", @"\\");
	    }
	 }

	 /// <summary>
	 /// Same doubling as Url for the visible text.
	 /// </summary>
	 public string Text
	 {
	    get
	    {
	       return text.Replace(@"\\", @"\");
	    }
	    set
	    {
	       text = value.Replace(@"\", @"\\");
	       // The length comes from the halved getter, so it counts visible characters.
	       reservedTextLength = Text.Length;
	    }
	 }

	 /// <summary>
	 /// Raw stored form without halving; its setter counts stored characters, so an escaped
	 /// backslash counts twice here.
	 /// </summary>
	 public string BareText
	 {
	    get
	    {
	       return text;
	    }
	    set
	    {
	       text = value;
	       reservedTextLength = text.Length;
	    }
	 }

	 /// <summary>
	 /// A 36-character GUID string; decoding takes the last 36 characters of the first '#' part.
	 /// </summary>
	 public string Guid = string.Empty;
	 public string Tag = string.Empty;
	 private string url = string.Empty;
	 private string text = string.Empty;

	 public LinkInfo()
	 {
	 }

	 // Decode a link from its plain text form
	 public LinkInfo(string info) : this(info, false, null, 0, 0)
	 {
	 }

	 // Decode a link found in the rtf of the given control
	 public LinkInfo(string info, RichTextBoxEx rtb, int startIndex, int stopDelta) : this(info, true, rtb, startIndex, stopDelta)
	 {
	 }

	 /// <summary>
	 /// Splits on '#': parts[0] ends in the GUID, parts[1] is the tag and parts[2] the visible
	 /// length; the url and text are then cut by position, not by parts, so a '#' inside them does
	 /// not upset decoding.
	 /// </summary>
	 private LinkInfo(string info, bool rtf, RichTextBoxEx rtb, int startIndex, int stopDelta)
	 {
	    string current = string.Empty;
	    if (rtb != null)
	       current = rtb.Text;

	    string[] parts = info.Split(new char[]{'#'});
	    if (parts.Length < 4)
	       throw new Exception("Invalid link (missing #)");

				// the guid is the last 36 chars of the first part
	    Guid = parts[0];
	    int guidOffset = 0;
	    // Anything before the last 36 characters of the first part, such as text preceding the
	    // link in a selection, is counted in guidOffset and skipped.
	    if (Guid.Length > 36)
	    {
	       guidOffset = Guid.Length - 36;
	       Guid = Guid.Substring(guidOffset);
	    }
	    Tag = parts[1];

	    reservedTextLength = 0;
	    try
	    {
	       // A non-numeric length is swallowed here and then rejected as 0 just below.
	       reservedTextLength = Convert.ToInt32(parts[2]);
	    }
	    catch
	    {
	    }
	    if (reservedTextLength == 0)
	       throw new Exception("Invalid link (length conversion error)");

	    // headerLength covers guid#tag#length#, e.g. 36 + 1 + 3 + 1 + 1 + 1 = 43 for tag "Url" and
	    // length 4.
	    int headerLength = Guid.Length + 1 + Tag.Length + 1 + reservedTextLength.ToString().Length + 1;
	    int urlStart = guidOffset + headerLength;

	    if (rtf)
	    {
				// locate the link in the plain text of the control
	       int guidPosition = current.IndexOf(Guid);
	       // Start of the url in the control's plain Text, found through the GUID.
	       int plainUrlStart = guidPosition + Guid.Length + 1 + Tag.Length + 1 + ReservedTextLength.ToString().Length + 1;

				// measure the url as plain text
	       RichTextBoxEx tempRtb = new RichTextBoxEx();
	       // The url's plain length is measured by loading the RTF up to the link and up to the
	       // end of its hidden run and subtracting the plain text lengths, since RTF escapes make
	       // the raw header longer than its plain form.
	       tempRtb.Rtf = rtb.Rtf.Substring(0, startIndex);
	       int plainStart = tempRtb.Text.Length;
	       tempRtb.Rtf = rtb.Rtf.Substring(0, startIndex + stopDelta);
	       int plainStop = tempRtb.Text.Length;
	       string plainLink = tempRtb.Text.Substring(plainStart, plainStop - plainStart);
	       // Dropping the header leaves the plain url: a 60-character hidden run with a
	       // 43-character header gives a 17-character url.
	       string plainUrl = plainLink.Substring(headerLength);
	       int urlLength = plainUrl.Length;
	       tempRtb.Dispose();

	       int textStart = plainUrlStart + urlLength;
	       // Url and Text are cut from the control's Text, so RTF escapes never reach them.
	       Url = current.Substring(plainUrlStart, urlLength);
	       Text = current.Substring(textStart, ReservedTextLength);
	       return;
	    }

	    // In plain mode the url is whatever lies between the header and the final
	    // ReservedTextLength characters: info length 62, urlStart 43 and length 4 give a
	    // 15-character url.
	    int infoUrlLength = info.Length - urlStart - reservedTextLength;
	    Url = info.Substring(urlStart, infoUrlLength);
	    Text = info.Substring(urlStart + infoUrlLength);
	    // The Text setter recounts the length from the halved text; a mismatch with the header
	    // field rejects the link.
	    if (Text.Length != reservedTextLength)
	       throw new Exception("Invalid link (length error)");
	 }

	 // Build the rtf for this link, using the font of the given control
	 public string GetRtf(RichTextBoxEx rtb)
	 {
	    // The link is built in a scratch control using the target's font, so the returned RTF
	    // carries matching character formatting.
	    RichTextBoxEx tempRtb = new RichTextBoxEx();
	    tempRtb.Font = rtb.Font;

				// unique marker to find the url and text in the generated rtf
	    string marker = "a" + System.Guid.NewGuid().ToString().Replace("-", "");

	    // Markers around the url and text let their RTF-escaped forms be cut out once the control
	    // generates RTF; the marker is a letter followed by hex digits, so RTF leaves it
	    // unescaped.
	    tempRtb.Text = marker + Url + marker + Text + marker;
	    string fullRtf = tempRtb.Rtf;

	    // Splitting on the marker gives prefix, url RTF, text RTF and suffix; fewer than four
	    // pieces means a marker did not come through intact.
	    string[] pieces = fullRtf.Split(new string[]{ marker }, StringSplitOptions.None);
	    if (pieces.Length < 4)
	       throw new Exception("Failed to parse hyperlink");

	    string markedRtf = marker + pieces[1] + marker + pieces[2] + marker;
	    // The url piece is wrapped in \v ... \v0 behind the guid#tag#length# header, making it
	    // hidden, and the text piece follows as visible text.
	    string linkRtf = "\\v " + Guid + "#" + Tag + "#" + reservedTextLength.ToString() + "#" + pieces[1] + "\\v0 " + pieces[2];

	    string result = fullRtf.Replace(markedRtf, linkRtf);
	    // Paragraph control words are removed so inserting the link adds no paragraph break.
	    result = result.Replace("\\pard", "").Replace("\\par", "");
	    tempRtb.Dispose();
	    return result;
	 }

	 public int Length
	 {
	    get
	    {
	       // Counts characters as they appear in the control's Text: the header with its three '#'
	       // separators, the plain url and the visible text.
	       return Guid.Length + 1 + Tag.Length + 1 + reservedTextLength.ToString().Length + 1 + Url.Length + Text.Length;
	    }
	 }
      }
      #endregion
  }
}
