using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Drabetro.TaskMerlin
{
	public class RichTextBoxTE : RichTextBox
	{
		private struct CharFormat2
		{
			public int Size;
			public uint Mask;
			public uint Effects;
			public int Height;
			public int Offset;
			public int TextColor;
			public byte CharSet;
			public byte PitchAndFamily;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public char[] FaceName;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct ParaFormat2
		{
			public int Size;
			public uint Mask;
			public ushort Numbering;
			public ushort NumberingExtra;
			public uint StartIndent;
			public uint RightIndent;
			public uint Offset;
			public ushort Alignment;
			public ushort TabCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public uint[] TabStops;
			public uint SpaceBefore;
			public uint SpaceAfter;
			public uint LineSpacing;
			public ushort Style;
			public byte LineSpacingRule;
			public byte OutlineLevel;
			public ushort ShadingWeight;
			public ushort ShadingStyle;
			public ushort NumberingStart;
			public ushort NumberingStyle;
			public ushort NumberingTab;
			public ushort BorderWidth;
			public ushort BorderStyle;
			public ushort BorderColor;
		}

		public bool AllowHyperlinks = false;
		public bool PreventFocus = false;		// For using tooltips and other areas where focus is not required.
		
		bool isShowingLinks = false;
		int pasteStart = 0;
		bool pastePending = false;

		public string DefaultFontFace = string.Empty;
		public float DefaultFontSize;
		string textBeforePaste = string.Empty;
		string linkStartCommand = @"\v";
		string linkStopCommand = @"\v0";
		
		// ******** DLL Imports ********
		[DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref ParaFormat2 format);
		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		// ******** DLL Imports ********

		// ******** Win32 API Constants ********
		const int WM_SETREDRAW = 0x0b;
		const int EM_FORMATRANGE = 1081;
		const int EM_GETCHARFORMAT = 1082;
		const int EM_SETCHARFORMAT = 1092;
		const int EM_EVENTMASK = 1073;
		const int WM_USER = 1024;
		
		const int EM_GETPARAFORMAT = 1085;
		const int EM_SETPARAFORMAT = 1095;
		const int EM_LINEINDEX = 187;
		const int EM_LINEFROMCHAR = 201;
		const int EM_REPLACESEL = 194;
		const uint PFM_NUMBERING = 32;
		const uint PFM_NUMBERINGSTYLE = 8192;
		const uint PFM_NUMBERINGTAB = 16384;
		const uint PFM_NUMBERINGSTART = 32768;
		const uint PFM_STARTINDENT = 1;
		const uint PFM_RIGHTINDENT = 2;
		const uint PFM_OFFSET = 4;
		const uint PFM_OFFSETINDENT = 0x80000000;
		
		const int EM_SETSEL = 0x00b1;

		const int SCF_SELECTION = 1;
		const int SCF_WORD = 2;
		const int SCF_ALL = 4;

		const uint CFE_BOLD = 0x00000001;
		const uint CFE_ITALIC = 0x00000002;
		const uint CFE_UNDERLINE = 0x00000004;
		const uint CFE_STRIKEOUT = 0x00000008;
		const uint CFE_PROTECTED = 0x00000010;
		const uint CFE_LINK = 0x00000020;
		const uint CFM_SIZE = 0x80000000;
		const uint CFM_COLOR = 0x40000000;
		const uint CFM_FACE = 0x20000000;
		const uint CFM_OFFSET = 0x10000000;
		const uint CFM_CHARSET = 0x08000000;

		const uint CFM_BOLD = 0x00000001;
		const uint CFM_ITALIC = 0x00000002;
		const uint CFM_UNDERLINE = 0x00000004;
		const uint CFM_STRIKEOUT = 0x00000008;
		const uint CFM_PROTECTED = 0x00000010;
		const uint CFM_LINK = 0x00000020;
		const uint CFE_AUTOCOLOR = 0x40000000;
		const uint CFE_SUBSCRIPT = 0x00010000;
		const uint CFE_SUPERSCRIPT = 0x00020000;

		const uint PFM_ALIGNMENT = 0x00000008;
		const uint PFM_SPACEBEFORE = 0x00000040;
		const uint PFM_SPACEAFTER = 0x00000080;
		const uint PFM_LINESPACING = 0x00000100;
		const uint PFM_TABSTOPS = 0x00000010;

		const byte bPFM_NUMBERINGSTYLE = 0;
		const byte bPFM_NUMBERING = 1;
		const byte bPFM_NUMBERINGTAB = 2;
		const byte bPFM_NUMBERINGSTART = 3;
		const byte bPFM_OFFSET = 4;
		const byte bPFM_STARTINDENT = 5;
		const byte bPFM_OFFSETINDENT = 6;
		const byte bPFM_SPACEBEFORE = 7;
		const byte bPFM_LINESPACING = 8;
		const byte bPFM_TABSTOPS = 9;
		const byte bPFM_STYLE = 10;

		public enum AdvRichTextBulletStyle : int
		{
			RightParenthesis = 0x000,
			DoubleParenthesis = 0x100,
			Period = 0x200,
			Plain = 0x300,
			NoNumber = 0x400,
		}
		public enum AdvRichTextBulletType : int
		{
			Normal = 1,
			Number = 2,
			LowerCaseLetter = 3,
			UpperCaseLetter = 4,
			LowerCaseRoman = 5,
			UpperCaseRoman = 6
		}
		// ******** End Win32 API Constants ********

		// ******** Structures ********
		private struct RectL
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		private struct CharRange
		{
			public int FirstChar;
			public int LastChar;
		}

		private struct RangeFormat
		{
			public IntPtr Hdc;
			public IntPtr TargetHdc;
			public RectL Area;
			public RectL PageArea;
			public CharRange CharRange;
		}

		private struct CharFormat
		{
			public uint Size;
			public uint Mask;
			public uint Effects;
			public int Height;
			public int Offset;
			public int TextColor;
			public byte CharSet;
			public byte PitchAndFamily;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public char[] FaceName;
			public ushort Weight;
			public ushort Reserved;
			public int Spacing;
			public int Kerning;
			public int Animation;
			public short UnderlineType;
			public short ForeColorIndex;
			public byte LanguageCode;
			public byte ReservedFlagsA;
			public byte ReservedFlagsB;
			public byte ReservedFlagsC;
		}
		// ******** End Structures ********
		
		// ******** Constructor ********
		public RichTextBoxTE() : base()
		{
			// URL detection is switched off so that automatic link styling does not conflict with
			// the protected link effects this control manages.
			base.DetectUrls = false;

			// Assume font settings have already been set:
			DefaultFontFace = this.Font.Name;
			DefaultFontSize = this.Font.Size;

			this.AcceptsTab = true;

			// Default bullet indent - can't be zero because then the symbol cannot fit in the margin:
			BulletIndent = 20;
		}
		// ******** End Constructor ********

		// ******** Dispose ********
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		// ******** End Dispose ********

		protected override void WndProc(ref Message m)
		{
			// Ignore focus messages where we do not want focus enabled.
			if(m.Msg == 0x007 /* WM_SETFOCUS */ && PreventFocus)
			{
				// The focus message is treated as handled and never passed on, so the control does
				// not take the caret.
				m.Result = IntPtr.Zero;	// Must be processed.
				return;					// Just ignore the message as if focus was obtained.
			}
			base.WndProc(ref m);
		}

		// ******** Property overrides ********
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
		// ******** End Property overrides ********

		// ***************************************************************
		// TaskMerlin Rich Text Box Features:
		//	Hyperlinks are stored as hidden, protected text.
		// ***************************************************************
		public void InsertLink(bool newLink, string linkTag, string linkText, string linkUrl)
		{
			InsertLink(newLink, linkTag, linkText, linkUrl, this.SelectionStart);
		}

		public void InsertLink(bool newLink, string linkTag, string linkText, string linkUrl, int position)
		{
			LinkInfo li = new LinkInfo();
			li.Guid = System.Guid.NewGuid().ToString();
			li.Tag = linkTag;
			if(linkText.Length > 0)
				if(linkText[linkText.Length - 1] == '\\')
					linkText = linkText.Substring(0, linkText.Length - 1);
			if(linkText.Length == 0) // Don't allow completely blank links
				linkText = " ";
			li.Text = linkText;
			if(linkUrl.Length > 0)
				if(linkUrl[linkUrl.Length - 1] == '\\')
					linkUrl = linkUrl.Substring(0, linkUrl.Length - 1);
			li.Url = linkUrl;

			// Pad out the document start before inserting an existing link:
			if(newLink == false && SelectionLength == 0)
			{
				int workingPosition = this.SelectionStart;
				this.Select(0, 0);
				// Insert a space:
				SelectionProtected = false;
				this.SelectedText = " ";
				position++;
				this.Select(position, 0);
			}
			InsertLinkPrivate(li, position);
			// Deselect our link, move to a position after the link.
			this.Select(position + li.Length, 0);
			// The undo history is cleared because undoing partway through an insert could leave
			// half a protected link.
			this.ClearUndo();
		}

		private void InsertLinkPrivate(LinkInfo li, int pos)
		{
			// Protection is made false by setting selectionprotected variable:
			SelectionProtected = false;
			this.SelectionStart = pos;
			SelectedRtf = li.GetRtf(this);
			this.Select(pos, li.Length);
			SetSelectionLink(true);
			SelectionProtected = true;
		}

		public void RemoveLink(string info)
		{
			SelectLink(info);
			// Deselect protection and delete the selection:
			SelectionProtected = false;
			this.SelectedText = string.Empty;
		}

		public bool SelectLink(string info)
		{
			LinkInfo li;
			try
			{
				li = new LinkInfo(info);
			}
			catch
			{
				return false;
			}
			// Finds the link by its Guid in the plain text, which works because the hidden header
			// is part of Text.
			int pos = this.Text.IndexOf(li.Guid);
			if(pos == -1)
				return false;
			this.Select(pos, li.Length);
			return true;
		}

		// Check at current position:
		private int GetAdvRTBSelectionLinkState()
		{
			// Actually modify our rtf in a safe container first.
			RichTextBoxTE tmpRtb = new RichTextBoxTE();
			tmpRtb.Rtf = Rtf;
			
			int lnRet = 0;
			int lnStart = SelectionStart;
			int lnLength = SelectionLength;

			// Select node:
			tmpRtb.SelectionStart = SelectionStart;
			tmpRtb.SelectionLength = 1;

			bool lbSelectionIsProtected = tmpRtb.SelectionProtected;

			// Select node last character:
			tmpRtb.SelectionStart = lnStart + lnLength;
			bool lbLastSelectionIsProtected = tmpRtb.SelectionProtected;

			tmpRtb.Dispose();

			if(lbSelectionIsProtected)
				lnRet = 1;

			if(lbLastSelectionIsProtected)
				lnRet += 2;

			return lnRet;
		}

		/*
		 * Supports user-defined hyperlinks in a RichTextBox control.
		 * Looks through the rtf text for hidden link information and
		 * protects (or re-inserts) each link found.
		 **/
		private static void ShowLinks(RichTextBoxTE rtb, bool refreshGUID)
		{
			int posOfSearchedKeyword = 0;
			int rtfCursor = 0;
			int endOfLinkInfo = 0;

			int lnSavedStart = rtb.SelectionStart;
			int lnSavedLength = rtb.SelectionLength;

			// We do this to automagically update existing links (highlight em, etc)
			if(refreshGUID)
			{
				// The selection is first narrowed to one character so that clearing protection
				// starts from a selection that is not inside a larger protected range.
				rtb.Select(lnSavedStart, 1);	// Just in case it's in the middle of any hyperlinks.
				// Protection is turned off when reading and keywords are found
				rtb.SelectionProtected = false;
				rtb.SelectAll();
				rtb.SelectionProtected = false;
			}

			while(true)
			{
				int liRawByteStartIndex = 0;

				if(rtfCursor >= rtb.Rtf.Length)
					break;

				// The location of possible new hyperlinks is located by looking through
				// the rtf-text and finding the linkBeginsHere-keywords:
				posOfSearchedKeyword = rtb.GetLinkStartOrStopPosition(rtb.Rtf.Substring(rtfCursor), true, out liRawByteStartIndex);
				if(posOfSearchedKeyword == -1)
					break;

				// Proceed to updating the value of rtfCursor:
				rtfCursor = rtfCursor + posOfSearchedKeyword + liRawByteStartIndex;
				if(rtfCursor >= rtb.Rtf.Length)
					break;

				endOfLinkInfo = rtb.GetLinkStartOrStopPosition(rtb.Rtf.Substring(rtfCursor), false, out liRawByteStartIndex);
				if(endOfLinkInfo == -1)
					break;

				// Copy the possible link-embedded information for later analysis:
				string possibleLinkInfo = rtb.Rtf.Substring(rtfCursor, endOfLinkInfo);
				
				LinkInfo linkInfo;
				try
				{
					linkInfo = new LinkInfo(possibleLinkInfo, rtb.Text, rtb, rtfCursor, endOfLinkInfo);
				}
				catch // Format wasn't right/other exception:
				{
					// rtfCursor has already moved past the start command, so a malformed record is
					// skipped rather than found again forever.
					continue; // Only update rtfCursor information, do not highlight:
				}

				rtfCursor = rtfCursor + endOfLinkInfo + liRawByteStartIndex;
				rtfCursor = rtfCursor + linkInfo.ReservedTextLength;

				// Now we have to find the information we saved before based on the GUID:
				int pos = rtb.Text.IndexOf(linkInfo.Guid);

				if(pos != -1)
				{
					// A link at position 0 gets a leading unprotected space so that its protection
					// does not merge with the text before it.
					if(pos == 0) // Pierce it AROUND the front a little so we don't affect the previous hyperlink's protection property: Careful!
					{
						rtb.Select(0, 0);
						rtb.SelectionProtected = false;
						rtb.SelectedText = " ";
						pos ++;
					}
					rtb.Select(pos, linkInfo.Length);
					rtb.SelectionProtected = false;
					if(refreshGUID)
					{
						// Now ensure we have a unique id:
						linkInfo.Guid = System.Guid.NewGuid().ToString();
						// Re-inserting with a fresh Guid stops a pasted copy of a link from
						// sharing its id with the original, which would make IndexOf find the
						// wrong one.
						rtb.InsertLinkPrivate(linkInfo, pos);
					}
					else
					{
						rtb.SetSelectionLink(true);
						rtb.SelectionProtected = true;
					}
					// Restore position before we add/remove the underline:
					rtb.Select(0, 0);
				}
			}

			if(refreshGUID)
			{
				rtb.SelectionStart = lnSavedStart;
				rtb.SelectionLength = lnSavedLength;
			}
			rtb.ClearUndo();
		}
		/**
		* The method ShowLinks must be called whenever text with links is
		* inserted into the text buffer. This method just calls the private
		* ShowLinks-method to do the real job.
		**/
		public void ShowLinks(bool refreshGUID)
		{
			// Reentry guard: ShowLinks edits the text and so raises OnTextChanged, which may call
			// ShowLinks again.
			if(this.isShowingLinks)
			{
				return;
			}
			this.isShowingLinks = true;
			this.BeginUpdate();
			RichTextBoxTE.ShowLinks(this, refreshGUID);
			this.EndUpdate();
			this.Invalidate();
			this.isShowingLinks = false;
		}

		// LINK INSERT ON PASTE SUPPORT VIA OnTextChanged:
		protected override void OnTextChanged(EventArgs e)
		{
			if(pastePending)
			{
				try
				{
					// After the paste the caret lies at the end of the inserted text, so the span
					// from pasteStart to the caret is what was pasted.
					int difference = this.SelectionStart - pasteStart;
					string insertedText = this.Text.Substring(pasteStart, difference);
					// "#Url#" and "#ItemID#" are the tag fields that mark pasted hidden link
					// records; only these pastes trigger a relink.
					if((insertedText.IndexOf("#Url#") >= 0) || (insertedText.IndexOf("#ItemID#") >= 0))
					{
						ShowLinks(true);
						this.ClearUndo();
					}
				}
				catch { }
				pastePending = false;
			}
			base.OnTextChanged(e);
		}
		// LINK INSERT ON PASTE SUPPORT VIA OnTextChanged:

		public void DeleteLinkInfoAtCurrentPosition()
		{
			DeleteLinkInfoAtCurrentPosition(0);
		}
		// Deletes link under cursor. Does not change any font or protection status. Call GetSelectionLinkState() first to verify position.
		public void DeleteLinkInfoAtCurrentPosition(int offset)
		{
			SelectRTFinternalFields(offset);
			if(IsLinkInfo(this.SelectedText))
			{
				// Create a new LinkInfo object, and set it equal to the selected text which should be link depiction (and string)
				LinkInfo li = new LinkInfo(this.SelectedText);

				// No format altering or selection of protection is required:
				this.Focus();
				RemoveLink(this.SelectedText);
			}
		}

		private int GetNodeAtCurrentPosition()
		{
			try
			{
				// Actually modify our rtf in a safe container first.
				RichTextBoxTE tmpRtb = new RichTextBoxTE();
				tmpRtb.Rtf = Rtf;
				
				tmpRtb.SelectionStart = SelectionStart - 1;
				tmpRtb.SelectionLength = SelectionLength;
				int ret = tmpRtb.GetSelectionLink();

				tmpRtb.Dispose();

				return ret;
			}
			catch {}
			return 0;
		}

		private bool HyperlinksExist
		{
			get
			{
				// Any protected text in the document means there is at least one link.
				return ! (Rtf.IndexOf(@"\protect", 0) == -1);
			}
		}

		// Special keys processing:
		// * Delete
		// * Back Space (*Link Change Only*)
		// * Ctrl+V
		// * Ctrl+C Only Allow Copying if no other partial links selected.
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.Delete || keyData == Keys.Back)
			{
				if(this.ReadOnly)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}

				if(! HyperlinksExist)	// No links exist and we're safe - allow listbox clicking...
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
	
				// Delete examines the character at the caret; Backspace examines the character
				// before it.
				int lnLinkState = keyData == Keys.Delete? GetSelectionLink(): GetNodeAtCurrentPosition();
				
				if(lnLinkState != 0)
				{
					int lnSelectionProtectionState = GetAdvRTBSelectionLinkState();

					// State 0 means neither end of the selection is protected, so the whole
					// selection, including any links inside it, can be deleted at once.
					if(this.SelectionLength > 0 && lnSelectionProtectionState == 0)
					{
						DialogResult result = System.Windows.Forms.MessageBox.Show("Deleting text containing hyperlinks cannot be undone.\n\nPress OK to confirm.", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if(result == DialogResult.OK)
						{
							SelectionProtected = false;
							// Removing protected text ends the undo history, so the user is warned
							// first.
							this.SelectedText = string.Empty;		// Kills Undo buffer
							this.ClearUndo();
							this.Invalidate();
						}
						return true;
					}
					else if(this.SelectionLength == 0 || lnSelectionProtectionState == 3)
					{
						DialogResult result = System.Windows.Forms.MessageBox.Show("Deleting hyperlinks cannot be undone.\n\nPress OK to confirm.", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if(result == DialogResult.OK)
						{
							DeleteLinkInfoAtCurrentPosition(-1);
							this.ClearUndo();
							this.Invalidate();
						}
						return true;
					}
				}
			}
			else if(keyData == (Keys.C | Keys.Control))
			{
				if(!VerifySelectionForCopy())
				{
					if(this.SelectionLength == 0)
						return true;
					System.Windows.Forms.MessageBox.Show("Cannot copy selected text containing partial hyperlinks.", "Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return true;
				}
			}
			else if(keyData == (Keys.V | Keys.Control))
			{
				// The paste start must be recorded before the base handler inserts the text;
				// OnTextChanged then reads it.
				this.textBeforePaste = this.Text;
				this.pasteStart = this.SelectionStart;
				this.pastePending = true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private bool VerifySelectionForCopy()
		{
			if(SelectionLength == 0)
			{
				return false;
			}
			int lnLinkState = GetAdvRTBSelectionLinkState();
			if(lnLinkState == 0)
				return true;
			return false;
		}

		private bool OkToPaste()
		{
			int lnLinkState = GetAdvRTBSelectionLinkState();
			return lnLinkState == 0? true : false;
		}

		private int GetNumberOfOpenTagProtections(string s)
		{
			int nRet = 0;
			for(int nPos = 0; nPos < s.Length; nPos += 2)
			{
				nPos = s.IndexOf(@"\\", nPos);
				if(nPos == -1)
					return nRet;
				nRet++;
			}
			return nRet;
		}

		private int GetLinkStartOrStopPosition(string info, bool bStart, out int commandLength)
		{
			string command;
			commandLength = 0;
			command = bStart? linkStartCommand: linkStopCommand;
			for(int pos = 0; pos < info.Length; pos++)
			{
				pos = info.IndexOf(command, pos);
				if(pos == -1) break;
				// A preceding backslash means an escaped backslash followed by "v" as text, not a
				// command.
				if(pos < 1 || info[pos - 1] != '\\')
				{
					// The command must end at a space or at another control word, so "\v" does not
					// match "\viewkind"; the following space is counted in commandLength.
					if(info[pos + command.Length] == ' ')
					{
						commandLength = command.Length + 1;
						return pos;
					}
					else if(info[pos + command.Length] == '\\')
					{
						commandLength = command.Length;
						return pos;
					}
				}	// ... continue
			}
			return -1;
		}

		// Checks for '#'
		private bool IsLinkInfo(string s)
		{
			string[] sa = s.Split('#');
			if(sa.Length >= 4)
				return true;
			return false;
		}

		public LinkInfo CreateLinkInfoAtCurrentPosition()
		{
			SelectRTFinternalFields();
			if(IsLinkInfo(this.SelectedText))
			{
				// Create a new LinkInfo object, and set it equal to the selected text which should be link depiction (and string)
				LinkInfo li = new LinkInfo(this.SelectedText);

				// No format altering or selection of protection is required:
				this.Focus();
				SelectLink(this.SelectedText);
				return li;
			}
			// Otherwise select an empty area here so it doesn't look odd:
			this.Select(this.SelectionStart, 0);
			return null;
		}

		private void SelectRTFinternalFields()
		{
			SelectRTFinternalFields(0);
		}

		private void SelectRTFinternalFields(int offset)
		{
			// An offset of -1 steps back one character so that Backspace targets the link before
			// the caret.
			if(offset == -1)
			{
				this.SelectionStart = this.SelectionStart - 1;
			}

			// Actually modify our rtf in a safe container first.
			RichTextBoxTE tmpRtb = new RichTextBoxTE();
			tmpRtb.Rtf = Rtf;
			
			tmpRtb.SelectionStart = this.SelectionStart;
			tmpRtb.SelectionLength = 0;
			int index = this.SelectionStart;
			int startIndex = 0, endIndex = 0;
			// Loop to start of link:
			while(index > 0) // While not at the start of the document
			{
				if(tmpRtb.GetSelectionLink() == 0)
					break;
				// Else decrement and select prev char
				tmpRtb.SelectionStart = tmpRtb.SelectionStart - 1;
				tmpRtb.SelectionLength = 0;

				index = tmpRtb.SelectionStart;
			}
			startIndex = index;
			index = this.SelectionStart + 1;
			tmpRtb.SelectionStart = index;
			tmpRtb.SelectionLength = 0;

			// Loop to end of link:
			while(index < tmpRtb.Text.Length) // while not at the end of the document
			{
				if(tmpRtb.GetSelectionLink() == 0)
					break;
				// Else increment and select next char.
				tmpRtb.SelectionStart = tmpRtb.SelectionStart + 1;
				tmpRtb.SelectionLength = 0;

				index = tmpRtb.SelectionStart;
			}
			endIndex = index;

			tmpRtb.Dispose();

			int lnLength = endIndex - startIndex;

			if(lnLength >= 0)
				this.Select(startIndex, lnLength);
		}

		public string VisibleRtf
		{
			get
			{
				System.Windows.Forms.RichTextBox tmpRtb = new RichTextBoxTE();
				tmpRtb.Rtf = Rtf;
				tmpRtb.Select(0, tmpRtb.Text.Length);
				tmpRtb.SelectionProtected = false;
				int pos = 0, end, stopEnd = 0;
				string ret = string.Empty;
				int lnTemp = 0;
				// Parse till error
				while(true)
				{
					end = GetLinkStartOrStopPosition(tmpRtb.Rtf.Substring(pos), true, out lnTemp);
					if(end == -1)
						break;
					stopEnd = GetLinkStartOrStopPosition(tmpRtb.Rtf.Substring(pos + end), false, out lnTemp);
					if(stopEnd == -1)
						break;
					string linkInfo = tmpRtb.Rtf.Substring(pos, end); // Found it
					ret += linkInfo;
					pos += end + stopEnd + lnTemp;
				}
				ret += tmpRtb.Rtf.Substring(pos);
				tmpRtb.Dispose();
				return ret;
			}
		}

		public void SetSelectionLink(bool link)
		{
			SetSelectionLink(CFE_LINK, link? CFE_LINK: 0);
		}

		/*
		 * Returning: 1 == selection protected, 0 == not protected, -1 == partially protected.
		 **/
		public int GetSelectionLink()
		{
			return GetSelectionLink(CFE_PROTECTED, CFE_PROTECTED);
		}

		/**
		* Sets the given character effects of the selected text.
		**/
		bool SetSelectionLink(uint dwMask, uint dwEffects)
		{
			CharFormat cf;
			cf = new CharFormat();
			cf.Size = (uint)Marshal.SizeOf(cf);
			cf.Mask = dwMask;
			cf.Effects = dwEffects;

			// Set selection format:
			IntPtr wpar = new IntPtr(1);
			IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
			Marshal.StructureToPtr(cf, lpar, false);
			IntPtr res = SendMessage(this.Handle, EM_SETCHARFORMAT, wpar, lpar);
			// Release temp memory:
			Marshal.FreeCoTaskMem(lpar);
			
			// EM_SETCHARFORMAT returns nonzero on success, so true here means the call failed; the
			// bold and italic helpers pass this value straight back.
			bool result = (res.ToInt32()==0);
			return result;
		}

		/**
		* Gets the state of the given character effects of the selected text.
		**/
		int GetSelectionLink(uint dwMask, uint dwEffects)
		{
			CharFormat cf;
			cf = new CharFormat();
			cf.Size = (uint)Marshal.SizeOf(cf);
			cf.FaceName = new char[32];
			
			// Get selection format:
			IntPtr wpar = new IntPtr(1);
			IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
			Marshal.StructureToPtr(cf, lpar, false);
			SendMessage(this.Handle, EM_GETCHARFORMAT, wpar, lpar);
			// Dereference our structure:
			cf = (CharFormat)Marshal.PtrToStructure(lpar, typeof(CharFormat));
			// Release temp memory:
			Marshal.FreeCoTaskMem(lpar);

			int lnProtected;
			// The control clears a mask bit when the effect differs across the selection, which
			// gives -1 for a partly protected selection.
			if((cf.Mask & dwMask) == dwMask)
			{
				if((cf.Effects & dwEffects) == dwEffects)
					lnProtected = 1;
				else
					lnProtected = 0;
			}
			else
				lnProtected = -1;

			return lnProtected;
		}
		// ***************************************************************
		// End Hyperlink Functions
		// ***************************************************************

		// OTHER:
		// TaskMerlin Functions:
		public int FormatRange(bool measureOnly, PrintPageEventArgs e,
			   int charFrom, int charTo, Rectangle marginBounds)
		{
			//Calculate the area to render and print
			RectL rectToPrint;
			rectToPrint.Top = LhunitsFromHJunits(marginBounds.Top);
			rectToPrint.Bottom = LhunitsFromHJunits(marginBounds.Bottom);
			rectToPrint.Left = LhunitsFromHJunits(marginBounds.Left);
			rectToPrint.Right = LhunitsFromHJunits(marginBounds.Right);
			
			//Calculate the size of the page
			RectL rectPage;
			rectPage.Top = LhunitsFromHJunits(e.PageBounds.Top);
			rectPage.Bottom = LhunitsFromHJunits(e.PageBounds.Bottom);
			rectPage.Left = LhunitsFromHJunits(e.PageBounds.Left);
			rectPage.Right = LhunitsFromHJunits(e.PageBounds.Right);
			
			IntPtr hdc;
			hdc = e.Graphics.GetHdc();
			
			RangeFormat fmtRange;
			fmtRange.CharRange.LastChar = charTo;	// Indicate character from to character to 
			fmtRange.CharRange.FirstChar = charFrom;
			// The same printer device context is used as both the render target and the measuring
			// target.
			fmtRange.Hdc = hdc;             // Use the same DC for measuring and rendering
			fmtRange.TargetHdc = hdc;       // Point at printer hDC
			fmtRange.Area = rectToPrint;    // Indicate the area on page to print
			fmtRange.PageArea = rectPage;	// Indicate size of page

			// wParam 0 only measures; 1 renders. The return value is the index of the first
			// character that did not fit.
			int toUse = (measureOnly == true) ? 0 : 1;
			IntPtr wpar = new IntPtr(toUse);
			IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
			Marshal.StructureToPtr(fmtRange, lpar, false);
			IntPtr res = SendMessage(this.Handle, EM_FORMATRANGE, wpar, lpar);
			int returnValue = res.ToInt32();
			Marshal.FreeCoTaskMem(lpar);
			
			e.Graphics.ReleaseHdc(hdc);
			
			return returnValue;
		}

		private int LhunitsFromHJunits(int Hjunits)
		{
			// PrintPageEventArgs bounds are in hundredths of an inch and the control expects
			// twips: 1440/100 = 14.4, so 100 gives 1440.
			return (int)(Hjunits * 14.4);
		}

		public void FormatRangeDone()
		{
			IntPtr wpar = new IntPtr(0);
			IntPtr lpar = new IntPtr(0);
			// A null range tells the control to free its cached formatting data after printing.
			SendMessage(this.Handle, EM_FORMATRANGE, wpar, lpar);
		}

		public bool SetSelectionFont(string face)
		{
			bool lbRet;
			try
			{
				CharFormat2 cf = new CharFormat2();
				cf.Size = Marshal.SizeOf(cf);
				cf.FaceName = new char[32];
				// Allow length of 0-31:
				face.CopyTo(0, cf.FaceName, 0, System.Math.Min(31, face.Length));
				cf.Mask = CFM_FACE;
				
				// Set selection format to new font:
				IntPtr wpar = new IntPtr(1);
				IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
				Marshal.StructureToPtr(cf, lpar, false);
				int res = SendMessage(this.Handle, EM_SETCHARFORMAT, wpar, lpar).ToInt32();
				// Free temp memory:
				Marshal.FreeCoTaskMem(lpar);

				lbRet = (res == 0? true : false);
			}
			catch{ lbRet = false; }
			return lbRet;
		}

		public bool SetSelectionSize(float size)
		{
			CharFormat2 cf = new CharFormat2();
			cf.Size = Marshal.SizeOf(cf);
			cf.Mask = CFM_SIZE;
			// Example: 10.5 points becomes 210 twips; the fraction is truncated.
			cf.Height = (int)(size * 20); // Is in twips - 20 per point size
			
			// Set selection format to new font:
			IntPtr wpar = new IntPtr(1);
			IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));
			Marshal.StructureToPtr(cf, lpar, false);
			int res = SendMessage(this.Handle, EM_SETCHARFORMAT, wpar, lpar).ToInt32();
			// Free temp memory:
			Marshal.FreeCoTaskMem(lpar);

			return (res == 0? true : false);
		}

		public bool SetSelectionBold(bool bold)
		{
			return SetSelectionLink(CFE_BOLD, bold? CFE_BOLD: 0);// Set them anyway.
		}

		public bool SetSelectionItalic(bool italic)
		{
			return SetSelectionLink(CFE_ITALIC, italic? CFE_ITALIC: 0);// Set them anyway.
		}

		public bool SetSelectionUnderlined(bool underlined)
		{
			return SetSelectionLink(CFE_UNDERLINE, underlined? CFE_UNDERLINE: 0);// Set them anyway.
		}

		public bool SetSelectionStrikeout(bool strikeout)
		{
			return SetSelectionLink(CFE_STRIKEOUT, strikeout? CFE_STRIKEOUT: 0);// Set them anyway.
		}

		public int LineToCharacterIndex(int line)
		{
			int posInText;
			
			/*
			 * For some unknown reason, the SendMessage function returns
			 * wrong character indexes for some lines when WordWrap is
			 * set on. The next check ensures that the wordwrap is
			 * turned off when this function is called.
			 */
			if(WordWrap)
			{
				RichTextBoxTE rtb = new RichTextBoxTE();
				rtb.WordWrap = false;
				rtb.Rtf = this.Rtf;	// Populate to most current
				IntPtr res = SendMessage(rtb.Handle, EM_LINEINDEX, new IntPtr(line), new IntPtr(0));
				posInText = res.ToInt32();
				rtb.Dispose();
			}
			else
			{
				IntPtr res = SendMessage(this.Handle, EM_LINEINDEX, new IntPtr(line), new IntPtr(0));
				posInText = res.ToInt32();
			}
		    return posInText;
		}

		public int LineFromCharacterIndex(int charIndex)
		{
			int lineInText;
			
			/*
			 * For some unknown reason, the SendMessage function returns
			 * wrong character indexes for some lines when WordWrap is
			 * set on. The next check ensures that the wordwrap is
			 * turned off when this function is called.
			 */
			if(this.WordWrap)
			{
				RichTextBoxTE rtb = new RichTextBoxTE();
				rtb.WordWrap = false;
				rtb.Rtf = this.Rtf; // Populate to most current
				IntPtr res = SendMessage(rtb.Handle, EM_LINEFROMCHAR, new IntPtr(charIndex), new IntPtr(0));
				lineInText = res.ToInt32();
				rtb.Dispose();
			}
			else
			{
				IntPtr res = SendMessage(this.Handle, EM_LINEFROMCHAR, new IntPtr(charIndex), new IntPtr(0));
				lineInText = res.ToInt32();
			}
		    return lineInText;
		}

		int updateCount = 0;
		int savedEventMask;
		public void BeginUpdate()
		{
			this.updateCount++;
			// Updates nest; only the outermost Begin and End pair touches the event mask and
			// redraw.
			if(this.updateCount > 1)
			{
				return;
			}
			// The mask is read and not changed here; EndUpdate writes it back.
			IntPtr eventMask = SendMessage(this.Handle, EM_EVENTMASK, (IntPtr)0, (IntPtr)0);
			this.savedEventMask = eventMask.ToInt32();

			SendMessage(this.Handle, WM_SETREDRAW, (IntPtr)0, (IntPtr)0);
		}

		public void EndUpdate()
		{
			this.updateCount--;
			if(this.updateCount > 0)
			{
				return;
			}
			SendMessage(this.Handle, WM_SETREDRAW, (IntPtr)1, (IntPtr)0);
			SendMessage(this.Handle, EM_EVENTMASK, (IntPtr)0, (IntPtr)this.savedEventMask);
		}

		public void SetSelectionDefaultFont()
		{
			SetSelectionFont(DefaultFontFace);
			SetSelectionSize(DefaultFontSize);
		}

		public void SetSelectionLineSpacing(int lineSpacing)
		{
			ParaFormat2 para = new ParaFormat2();
			para.Size = Marshal.SizeOf(para);

			para.Mask = PFM_STARTINDENT | PFM_RIGHTINDENT | PFM_SPACEBEFORE | PFM_SPACEAFTER | PFM_LINESPACING;
		
			// A spacing of 0 first resets the indents and sets an exact single-point spacing (rule
			// 5, 20 twips), then applies rule 0.
			if(lineSpacing == 0)	// Reset the indents as well
			{
				para.StartIndent = 0;
				para.RightIndent = 0;
				para.LineSpacingRule = 5;
				para.LineSpacing = 20;		// 20 twips per point
				SendMessage(this.Handle, EM_SETPARAFORMAT, 1, ref para);
			}
			para.Mask = PFM_LINESPACING;
			para.LineSpacingRule = (byte)lineSpacing;
			SendMessage(this.Handle, EM_SETPARAFORMAT, 1, ref para);
		}

		public void SetSelectionStartIndent(int indent)
		{
			ParaFormat2 para = new ParaFormat2();
			para.Size = Marshal.SizeOf(para);

			para.Mask = PFM_STARTINDENT;
			para.StartIndent = (uint)indent;
			SendMessage(this.Handle, EM_SETPARAFORMAT, 1, ref para);
		}

		public void SetSelectionRightIndent(int indent)
		{
			ParaFormat2 para = new ParaFormat2();
			para.Size = Marshal.SizeOf(para);

			para.Mask = PFM_RIGHTINDENT;
			para.RightIndent = (uint)indent;
			SendMessage(this.Handle, EM_SETPARAFORMAT, 1, ref para);
		}

		public void FastSelect(int start, int length)
		{
			IntPtr	wParam = new IntPtr(start);
			IntPtr	lParam = new IntPtr(start + length);
			SendMessage(this.Handle, EM_SETSEL, wParam, lParam);	// Returns int
		}

		public void ClearAll()
		{
			this.Clear();
			SelectionBullet = false;
		}

		public void NumberedBullet(bool enable)
		{
			ParaFormat2 para = new ParaFormat2();
			para.Size = Marshal.SizeOf(para);

			para.Mask = PFM_OFFSET | PFM_NUMBERING | PFM_NUMBERINGSTART | PFM_NUMBERINGSTYLE | PFM_NUMBERINGTAB;
			if(enable == false)
			{
				para.Numbering = 0;
				para.Offset = 0;
			}
			else
			{
				para.Numbering = (ushort)AdvRichTextBulletType.Number;
				// Offset 20 matches the default BulletIndent set in the constructor, so the number
				// fits in the margin.
				para.Offset = 20;
				para.NumberingStyle = (ushort)AdvRichTextBulletStyle.Period;
				para.NumberingStart = 1;
			}
			SendMessage(this.Handle, EM_SETPARAFORMAT, 0, ref para);
		}

		public bool IsNumberedBulletEnabled()
		{
			ParaFormat2 p = new ParaFormat2();
			p.Size = Marshal.SizeOf(p);
			p.Mask = PFM_OFFSET | PFM_NUMBERING | PFM_NUMBERINGSTART | PFM_NUMBERINGSTYLE | PFM_NUMBERINGTAB;

			SendMessage(this.Handle, EM_GETPARAFORMAT, 0, ref p);

			if(p.Numbering == (ushort)AdvRichTextBulletType.Number)
				return true;
			return false;
		}

		// ******** Link information ********
		// Format of the hidden link text: Guid#Tag#TextLength#Url followed by the visible text.
		public class LinkInfo
		{
			private int reservedTextLength;
			public string Guid = string.Empty;
			public string Tag = string.Empty;
			private string url = string.Empty;
			private string text = string.Empty;

			public int ReservedTextLength
			{
				get
				{
					return reservedTextLength;
				}
			}

			public string Url
			{
				get
				{
					// The stored url is backslash-doubled for embedding in rtf; the getter returns
					// the unescaped form.
					return url.Replace(@"\\", @"\");
				}
				set
				{
					url = value.Replace(@"\", @"\\");
				}
			}

			public string Text
			{
				get
				{
					return text.Replace(@"\\", @"\");
				}
				set
				{
					text = value.Replace(@"\", @"\\");
					// Uses the unescaped Text, so reservedTextLength counts visible characters and
					// not the doubled backslashes.
					reservedTextLength = Text.Length;
				}
			}

			public string BareText
			{
				get
				{
					return text;
				}
				set
				{
					// BareText stores the value as given, without escaping, and its length becomes
					// the reserved length.
					text = value;
					reservedTextLength = text.Length;
				}
			}

			public LinkInfo()
			{
			}

			public LinkInfo(string info) : this(info, false, string.Empty, null, 0, 0)
			{
			}

			public LinkInfo(string info, string textForRtf, RichTextBoxTE rtb, int startDelta, int stopDelta) : this(info, true, textForRtf, rtb, startDelta, stopDelta)
			{
			}

			/// <summary>
			/// Parses "Guid#Tag#TextLength#Url" followed by the visible text. With rtf true, Url
			/// and Text are read from the control's plain text rather than from info, because info
			/// is raw rtf whose escapes make its lengths differ from the rendered text.
			/// </summary>
			private LinkInfo(string info, bool rtf, string textForRtf, RichTextBoxTE rtb, int startIndex, int stopDelta)
			{
				string[] parts = info.Split('#');
				if(parts.Length < 4)
					throw new Exception("Invalid link (missing #)");

				Guid = parts[0];
				int guidOffset = 0;
				// A Guid string is 36 characters, so anything longer in the first field is rtf or
				// text that preceded the hidden marker; guidOffset keeps urlStart pointing into
				// the original info.
				if(Guid.Length > 36)	// Skip anything in front of the id
				{
					guidOffset = Guid.Length - 36;
					Guid = Guid.Substring(guidOffset);
				}
				Tag = parts[1];

				reservedTextLength = 0;
				try
				{
					reservedTextLength = Convert.ToInt32(parts[2]);
				}
				catch {}
				// Zero is treated as invalid, so a parse failure (left at 0) and an explicit 0
				// both reject the record; InsertLink never produces 0 because blank text becomes a
				// single space.
				if(reservedTextLength == 0)
					throw new Exception("Invalid link (length conversion error)");

				// Example: a 36-character Guid, Tag "ItemID" and length 5 give 36+1+6+1+1+1 = 46
				// characters before the url.
				int headerLength = Guid.Length + 1 + Tag.Length + 1 + reservedTextLength.ToString().Length + 1;
				int urlStart = guidOffset + headerLength;

				if(rtf)
				{
					// Locate the link in the plain text of the control:
					int guidPos = textForRtf.IndexOf(Guid);
					int textUrlStart = guidPos + Guid.Length + 1 + Tag.Length + 1 + ReservedTextLength.ToString().Length + 1;

					// Measure the url by rendering the rtf up to the start and stop of the hidden text:
					RichTextBoxTE tmpRtb = new RichTextBoxTE();
					// Rendering the rtf prefix up to the start of the hidden block and then up to
					// its end gives the hidden block's plain-text span, whose length minus the
					// header is the url's rendered length.
					tmpRtb.Rtf = rtb.Rtf.Substring(0, startIndex);
					int hiddenStart = tmpRtb.Text.Length;
					tmpRtb.Rtf = rtb.Rtf.Substring(0, startIndex + stopDelta);
					int hiddenEnd = tmpRtb.Text.Length;
					string hiddenText = tmpRtb.Text.Substring(hiddenStart, hiddenEnd - hiddenStart);
					string urlText = hiddenText.Substring(headerLength);
					int urlLength = urlText.Length;
					tmpRtb.Dispose();

					int textPos = textUrlStart + urlLength;
					Url = textForRtf.Substring(textUrlStart, urlLength);
					Text = textForRtf.Substring(textPos, ReservedTextLength);
				}
				else
				{
					// In plain form the url is whatever lies between the header and the last
					// reservedTextLength characters, so a '#' inside the url does not break
					// parsing.
					int urlLength = info.Length - urlStart - reservedTextLength;
					Url = info.Substring(urlStart, urlLength);
					Text = info.Substring(urlStart + urlLength);
					// Text goes through the escaping setter, so a visible text containing a
					// backslash will fail this length check.
					if(Text.Length != reservedTextLength)
						throw new Exception("Invalid link (length error)");
				}
			}

			public string GetRtf(RichTextBoxTE rtb)
			{
				RichTextBoxTE tmpRtb = new RichTextBoxTE();
				tmpRtb.Font = rtb.Font;

				// Surround url and text with a unique marker so their rtf can be found:
				string marker = "a" + System.Guid.NewGuid().ToString().Replace("-", "");
				string[] separators = new string[] { marker };
				// The random marker starts with a letter and contains no hyphens, so it survives
				// rtf conversion as plain text and can be split on to find the rtf of the url and
				// of the text.
				tmpRtb.Text = marker + Url + marker + Text + marker;
				string rtfText = tmpRtb.Rtf;

				string[] parts = rtfText.Split(separators, StringSplitOptions.None);
				if(parts.Length < 4)
					throw new Exception("Failed to parse hyperlink");

				string markedText = marker + parts[1] + marker + parts[2] + marker;
				// Only the header and url lie between \v and \v0, so they are hidden; the visible
				// text follows. Splicing this into the full document keeps the temporary control's
				// font table and colours.
				string linkRtf = @"\v " + Guid + "#" + Tag + "#" + reservedTextLength.ToString() + "#" + parts[1] + @"\v0 " + parts[2];
				string result = rtfText.Replace(markedText, linkRtf);
				// Paragraph marks are removed so the inserted link does not add a line break at
				// the insertion point; this also removes any other token starting with \par.
				result = result.Replace(@"\pard", "").Replace(@"\par", "");

				tmpRtb.Dispose();
				return result;
			}

			public int Length
			{
				get
				{
					// This must match the number of plain-text characters the link occupies,
					// hidden part included, because callers select exactly this many characters
					// from the Guid's position.
					return Guid.Length + 1 + Tag.Length + 1 + reservedTextLength.ToString().Length + 1 + Url.Length + Text.Length;
				}
			}
		}
		// ******** End Link information ********
	}
}
