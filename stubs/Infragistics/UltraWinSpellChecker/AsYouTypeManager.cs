// Stand-in for the as-you-type manager of UltraWinSpellChecker. While enabled it checks each change of its
// target's text, widened to whole words, through the UltraSpellChecker, keeps the errors found as underlined
// errors and underlines them when the target's text box paints.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	public class AsYouTypeManager : IDisposable
	{
		private UltraSpellChecker spellChecker;
		private object spellCheckTarget;
		private bool createdInternally;
		private ISpellCheckTarget target;
		private int updateCount;
		private string checkedText = string.Empty;
		private UnderlinedErrorCollection underlinedErrors = new UnderlinedErrorCollection();

		public AsYouTypeManager(UltraSpellChecker spellChecker, object spellCheckTarget, bool createdInternally)
		{
			this.spellChecker = spellChecker;
			this.spellCheckTarget = spellCheckTarget;
			this.createdInternally = createdInternally;
		}

		public bool CreatedInternally { get { return this.createdInternally; } }

		public UnderlinedErrorCollection UnderlinedErrors { get { return this.underlinedErrors; } }

		public bool Enabled
		{
			get { return this.target != null; }
			set
			{
				if (value == this.Enabled)
					return;
				if (value)
				{
					this.target = this.spellChecker.ResolveSpellCheckTargetImplementation(this.spellCheckTarget, false);
					this.target.Control.TextChanged += this.OnTextChanged;
					TextBoxBaseWrapper wrapper = this.target as TextBoxBaseWrapper;
					if (wrapper != null)
						wrapper.Paint += this.OnPaint;
					this.RecheckAllText();
				}
				else
				{
					this.target.Control.TextChanged -= this.OnTextChanged;
					TextBoxBaseWrapper wrapper = this.target as TextBoxBaseWrapper;
					if (wrapper != null)
						wrapper.Paint -= this.OnPaint;
					this.underlinedErrors.Clear();
					this.Refresh();
					this.target = null;
				}
			}
		}

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		public void EndUpdate()
		{
			if (--this.updateCount == 0)
				this.Refresh();
		}

		public void Refresh()
		{
			if (this.target != null && this.updateCount == 0)
				this.target.Control.Invalidate();
		}

		public void RecheckAllText()
		{
			this.underlinedErrors.Clear();
			this.checkedText = this.target == null ? string.Empty : this.target.Text;
			this.RecheckText(0, this.checkedText.Length - 1);
		}

		public void RecheckText(int startIndex, int endIndex)
		{
			this.CheckRange(new TextChangeInfo(startIndex, Math.Min(endIndex, this.checkedText.Length - 1), 0));
		}

		// Checks the change between the text checked last and the target's text now: underlines after the change
		// move with it, those inside it go, and the changed words are checked again.
		public void SpellCheckNewText(bool force)
		{
			if (this.target == null || (this.updateCount > 0 && !force))
				return;
			string text = this.target.Text;
			if (text == this.checkedText)
				return;
			TextChangeInfo change = TextChangeInfo.GetChange(text, this.checkedText);
			int oldEnd = change.EndChangeIndex - change.Magnitude;
			foreach (UnderlinedError underlinedError in new System.Collections.ArrayList(this.underlinedErrors))
			{
				if (underlinedError.Error.StartIndex > oldEnd)
					underlinedError.Error.StartIndex += change.Magnitude;
				else if (underlinedError.Error.EndIndex >= change.StartChangeIndex)
					this.underlinedErrors.Remove(underlinedError);
			}
			this.checkedText = text;
			AdvancedTextBoundary boundary = this.spellChecker.TextBoundary;
			boundary.Text = text;
			change.AdjustForWordBoundaries(boundary, text.Length);
			this.CheckRange(change);
		}

		private void CheckRange(TextChangeInfo range)
		{
			if (range.StartChangeIndex > range.EndChangeIndex || this.checkedText.Length == 0)
			{
				this.Refresh();
				return;
			}
			foreach (UnderlinedError underlinedError in new System.Collections.ArrayList(this.underlinedErrors))
				if (underlinedError.Error.StartIndex <= range.EndChangeIndex && underlinedError.Error.EndIndex >= range.StartChangeIndex)
					this.underlinedErrors.Remove(underlinedError);
			foreach (Error error in this.spellChecker.CheckNewText(this.checkedText, range, this.spellCheckTarget))
				this.underlinedErrors.Add(new UnderlinedError(this.spellChecker, error, this));
			this.Refresh();
		}

		public void IgnoreError(Error error)
		{
			int index = this.underlinedErrors.IndexOf(error);
			if (index >= 0)
				this.underlinedErrors.RemoveAt(index);
			this.Refresh();
		}

		public UnderlinedError GetErrorAtPoint(Point location)
		{
			TextBoxBase textBox = this.target == null ? null : this.target.Control as TextBoxBase;
			if (textBox == null)
				return null;
			int index = textBox.GetCharIndexFromPosition(location);
			foreach (UnderlinedError underlinedError in this.underlinedErrors)
				if (underlinedError.Error.StartIndex <= index && index <= underlinedError.Error.EndIndex)
					return underlinedError;
			return null;
		}

		public void DrawErrors(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Graphics != null)
				this.PaintErrors(drawParams.Graphics);
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			this.SpellCheckNewText(false);
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			this.PaintErrors(e.Graphics);
		}

		private void PaintErrors(Graphics graphics)
		{
			TextBoxBase textBox = this.target == null ? null : this.target.Control as TextBoxBase;
			if (textBox == null)
				return;
			foreach (UnderlinedError underlinedError in this.underlinedErrors)
			{
				Point start = textBox.GetPositionFromCharIndex(underlinedError.Error.StartIndex);
				int width = TextRenderer.MeasureText(graphics, underlinedError.Error.CheckedWord, textBox.Font).Width;
				start.Y += textBox.Font.Height - 1;
				underlinedError.Paint(graphics, start, new Point(start.X + width, start.Y));
			}
		}

		public void Dispose()
		{
			this.Enabled = false;
		}
	}
}
