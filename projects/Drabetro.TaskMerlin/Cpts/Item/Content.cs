/*
 * Applies the content font, the default face and size, and the foreground and background colors
 * from an actor's settings to a rich text box.
 */
using System.Drawing;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	public class Content
	{
		public static void SetContentFontAndColors(Drabetro.Riverview.RichTextBoxEx rtb, ActorCpt actorCpt)
		{
			rtb.Font = new Font(actorCpt.Settings.ContentFontAndColor.FontName, actorCpt.Settings.ContentFontAndColor.FontSize);
			rtb.DefaultFontFace = actorCpt.Settings.ContentFontAndColor.FontName;
			rtb.DefaultFontSize = actorCpt.Settings.ContentFontAndColor.FontSize;
			// FromArgb reads the stored integer as packed alpha, red, green and blue bytes.
			rtb.ForeColor = System.Drawing.Color.FromArgb(actorCpt.Settings.ContentFontAndColor.ForegroundColor);
			rtb.BackColor = System.Drawing.Color.FromArgb(actorCpt.Settings.ContentFontAndColor.BackgroundColor);
		}

	}
}
