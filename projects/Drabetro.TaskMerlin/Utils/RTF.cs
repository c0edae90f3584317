using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Helper functions for converting and normalizing RTF text.
	/// </summary>
	public class RTF
	{
		// This is a dummy textbox used to process RTF outside of the UI.
		public static RichTextBoxTE RTBTemp = new RichTextBoxTE();

		public RTF() {}

		// Convert an RTF string to plain text
		public static string RtfToText(string rtf)
		{
			// A throwaway control does the conversion and is disposed after the result is read. An
			// exception from the Rtf setter reaches the caller.
			RichTextBox rtx = new RichTextBox();
			
			rtx.Rtf = rtf;
			string text = rtx.Text;
			
			rtx.Dispose();
			
			return text;
		}
		
		// Convert a plain-text string to RTF
		public static string TextToRtf(string text)
		{
			RichTextBox rtx = new RichTextBox();
			
			rtx.Text = text;
			string rtf = rtx.Rtf;
			
			rtx.Dispose();
			
			return rtf;
		}

        public static void LoadRtf(RichTextBox rtxt, string text)
        {
			try
			{
				// Setting Rtf throws on text that is not valid RTF. In that case the outer catch
				// shows the text as plain text.
				rtxt.Rtf = text;
				// Failures while resizing are swallowed, so the loaded content stays as it is. For
				// empty input, the control's own generated RTF is used as the source.
				try
				{
					// Try to resize
					if (text == string.Empty)
						text = rtxt.Rtf;

					// Only an empty box is resized. The text from the last \fs up to the last \par
					// is replaced by a size that matches the control's font.
					if (rtxt.Text.Length == 0)
					{
						int fs = text.LastIndexOf("\\fs");
						int par = text.LastIndexOf("\\par");
						if (fs != -1 && par != -1)
						{
							// RTF font sizes are in half-points, so a 10 pt control font gives
							// "\fs20".
							string pt = "\\fs" + ((int) (rtxt.Font.Size * 2)).ToString();
							string s = text.Substring(0, fs) + pt + " " + text.Substring(par, text.Length - par);
							rtxt.Rtf = s;
						}
					}
				}
				catch {}
			}
			catch
			{
				rtxt.Text = text;
			}
        }

        public static string SaveRtf(RichTextBox rtxt)
        {
            return rtxt.Rtf;
        }

		// This function normalizes checkboxes issued by SubRip to +, - characters.  It just does a dumb string
		// search and replace as it is.
		// This will probably work with all Wordpad-produced RTF, since these always export font 0 as "Wingdings 2".  Nevertheless,
		// it understands any replacement for font 0 in a sufficiently-compliant RTF specifier, so document mangling in another 
		// application should not upset this algorithm.
		public static string NormalizeCheckboxes(string rtf)
		{
			try 
			{
				// Find font "Wingdings 2"
				int fontPos = rtf.IndexOf("Wingdings 2");
				// Input that lacks this font name is returned unchanged.
				if (fontPos == -1)
					return rtf;

				// Get everything prior to this point
				string initial = rtf.Substring(0, fontPos);

				// Find the stanza, e.g., "{\f19\fnil\fcharset2SntplgCpmsp2;}"
				int stanzaPos = initial.LastIndexOf("{");
				// Any failure, such as no opening brace before the name, is caught and the input
				// is returned unchanged.
				initial = initial.Substring(stanzaPos); // Pull out the stanza

				// initial should read something like "{\f19\fnil\fcharset2SntplgCpmsp2;}"
				int fontNumberNameUnlimited = 3;

				// Pull out the font number (the "f19" portion)
				while (initial[fontNumberNameUnlimited] != '\\') 
					fontNumberNameUnlimited++;
				// For "{\f19\fnil", the scan stops at the backslash at index 5, and this yields
				// "\f19".
				initial = initial.Substring(1, fontNumberNameUnlimited - 1);

				// Replace "{\fN\'a3" with "- "
				rtf = rtf.Replace(initial + "\\'a3", initial + " -");

				// Replace "{\fN R" with "+ "
				rtf = rtf.Replace(initial + " R", initial + " +");
			}
			catch {}
			return rtf;
		}
	}

}
