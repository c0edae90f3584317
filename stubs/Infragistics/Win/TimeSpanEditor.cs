// Stand-in for the TimeSpan editor of the missing Infragistics.Win core, with the members the fragments call.
// A span is written as a number in the unit of its format followed by the unit's symbol (m, h, d; em and ed for
// elapsed minutes and days), or as d.hh:mm:ss for MonthsDaysHoursMinutesSeconds; text in either form is read back.
using System;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum TimeSpanFormat
	{
		Minutes,
		Hours,
		Days,
		MonthsDaysHoursMinutesSeconds,
		ActualTimeDays,
		ActualTimeMinutes,
	}

	public enum TimeSpanDaysPerWeek
	{
		Days7 = 7,
	}

	public enum TimeSpanEditorInvalidValueReason
	{
		None,
		InvalidText,
		NullNotAllowed,
		LessThanMinValue,
		GreaterThanMaxValue,
	}

	public enum ButtonAlignment
	{
		Right,
	}

	public struct FormattedTimeSpan
	{
		public static readonly FormattedTimeSpan Empty = new FormattedTimeSpan();

		private TimeSpan timeSpan;
		private TimeSpanFormat format;

		public FormattedTimeSpan(TimeSpan timeSpan, TimeSpanFormat format)
		{
			this.timeSpan = timeSpan;
			this.format = format;
		}

		public TimeSpan TimeSpan { get { return this.timeSpan; } set { this.timeSpan = value; } }

		public TimeSpanFormat Format { get { return this.format; } set { this.format = value; } }

		public override string ToString()
		{
			return TimeSpanEditor.Format(this.timeSpan, this.format, null);
		}
	}

	public delegate void PropChangeEventHandler(PropChangeInfo propChange);

	public class TimeSpanFormatInfo : ICloneable
	{
		private TimeSpanDaysPerWeek daysPerWeek = TimeSpanDaysPerWeek.Days7;

		public event PropChangeEventHandler SubObjectPropChanged;

		public TimeSpanDaysPerWeek DaysPerWeek
		{
			get { return this.daysPerWeek; }
			set
			{
				this.daysPerWeek = value;
				if (this.SubObjectPropChanged != null)
					this.SubObjectPropChanged(new PropChangeInfo(this, TimeSpanFormatInfoPropertyId.DaysPerWeek, null));
			}
		}

		public bool ShouldSerialize()
		{
			return this.daysPerWeek != TimeSpanDaysPerWeek.Days7;
		}

		public void Reset()
		{
			this.DaysPerWeek = TimeSpanDaysPerWeek.Days7;
		}

		public void InitializeFrom(TimeSpanFormatInfo source)
		{
			this.DaysPerWeek = source.DaysPerWeek;
		}

		public object Clone()
		{
			TimeSpanFormatInfo clone = new TimeSpanFormatInfo();
			clone.daysPerWeek = this.daysPerWeek;
			return clone;
		}
	}

	public enum TimeSpanFormatInfoPropertyId
	{
		DaysPerWeek,
	}

	public delegate void TimeSpanEditorValidationErrorHandler(object sender, Infragistics.Win.UltraWinEditors.TimeSpanEditorValidationErrorEventArgs e);

	// Edits a FormattedTimeSpan as text.
	public class TimeSpanEditor : EditorWithText
	{
		public static readonly TimeSpan MinValue = TimeSpan.Zero;
		public static readonly TimeSpan MaxValue = TimeSpan.MaxValue;

		private static readonly string[] Symbols = { "m", "h", "d", null, "ed", "em" };

		private bool spinButtonVisible;
		private ButtonAlignment spinButtonAlignment = ButtonAlignment.Right;

		public event EventHandler TextChanged;

		public TimeSpanEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.TextBox.TextChanged += delegate { if (this.TextChanged != null) this.TextChanged(this, EventArgs.Empty); };
		}

		/// <summary>
		/// Only stored: this stub's editor draws no spin button, unlike the library's editor, which
		/// shows one when this is true.
		/// </summary>
		public bool SpinButtonVisible { get { return this.spinButtonVisible; } set { this.spinButtonVisible = value; } }

		public ButtonAlignment SpinButtonAlignment { get { return this.spinButtonAlignment; } set { this.spinButtonAlignment = value; } }

		// The edited text reads as a span.
		public override bool IsValid
		{
			get
			{
				TimeSpan timeSpan;
				TimeSpanFormat format;
				return !this.IsInEditMode || this.CurrentEditText.Trim().Length == 0 || TryParse(this.CurrentEditText, out timeSpan, out format);
			}
		}

		private TimeSpanFormat CurrentFormat
		{
			get { return this.Value is FormattedTimeSpan ? ((FormattedTimeSpan)this.Value).Format : TimeSpanFormat.Minutes; }
		}

		protected override void OnEnterEditMode()
		{
			base.OnEnterEditMode();
			if (this.Value is FormattedTimeSpan)
				this.TextBox.Text = this.Value.ToString();
		}

		protected override void OnExitEditMode(bool applyChanges)
		{
			TimeSpan timeSpan;
			TimeSpanFormat format;
			if (applyChanges)
			{
				if (this.TextBox.Text.Trim().Length == 0)
					this.Value = null;
				else if (TryParse(this.TextBox.Text, out timeSpan, out format))
					this.Value = new FormattedTimeSpan(timeSpan, format);
			}
			this.TextBox.Visible = false;
		}

		/// <summary>
		/// formatInfo is ignored here, so its DaysPerWeek never changes the text, unlike the
		/// library, whose format info sets how units convert into one another.
		/// </summary>
		public static string Format(TimeSpan timeSpan, TimeSpanFormat format, TimeSpanFormatInfo formatInfo)
		{
			double amount;
			switch (format)
			{
				case TimeSpanFormat.Hours: amount = timeSpan.TotalHours; break;
				case TimeSpanFormat.Days:
				case TimeSpanFormat.ActualTimeDays: amount = timeSpan.TotalDays; break;
				case TimeSpanFormat.MonthsDaysHoursMinutesSeconds: return timeSpan.ToString("c", CultureInfo.CurrentCulture);
				default: amount = timeSpan.TotalMinutes; break;
			}
			return amount.ToString("0.##", CultureInfo.CurrentCulture) + " " + Symbols[(int)format];
		}

		private static bool TryParse(string text, out TimeSpan timeSpan, out TimeSpanFormat format)
		{
			text = text.Trim();
			format = TimeSpanFormat.MonthsDaysHoursMinutesSeconds;
			if (TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out timeSpan))
				return true;
			int split = text.Length;
			while (split > 0 && char.IsLetter(text[split - 1]))
				split--;
			int index = Array.IndexOf(Symbols, text.Substring(split).ToLowerInvariant());
			double amount;
			if (index < 0 || !double.TryParse(text.Substring(0, split), NumberStyles.Float, CultureInfo.CurrentCulture, out amount))
				return false;
			format = (TimeSpanFormat)index;
			double minutes = format == TimeSpanFormat.Hours ? amount * 60 : format == TimeSpanFormat.Days || format == TimeSpanFormat.ActualTimeDays ? amount * 1440 : amount;
			if (Math.Abs(minutes) > TimeSpan.MaxValue.TotalMinutes)
				return false;
			timeSpan = TimeSpan.FromMinutes(minutes);
			return true;
		}

		// Why the text is no valid value between min and max; formattedValue gets the span read.
		public static TimeSpanEditorInvalidValueReason Validate(string text, TimeSpanFormatInfo formatInfo, TimeSpan min, TimeSpan max, bool nullable, ref string formattedValue)
		{
			if (text == null || text.Trim().Length == 0)
				return nullable ? TimeSpanEditorInvalidValueReason.None : TimeSpanEditorInvalidValueReason.NullNotAllowed;
			TimeSpan timeSpan;
			TimeSpanFormat format;
			if (!TryParse(text, out timeSpan, out format))
				return TimeSpanEditorInvalidValueReason.InvalidText;
			formattedValue = Format(timeSpan, format, formatInfo);
			if (timeSpan < min)
				return TimeSpanEditorInvalidValueReason.LessThanMinValue;
			if (timeSpan > max)
				return TimeSpanEditorInvalidValueReason.GreaterThanMaxValue;
			return TimeSpanEditorInvalidValueReason.None;
		}
	}
}

namespace Infragistics.Win.UltraMessageBox
{
	public static class UltraMessageBoxManager
	{
		/// <summary>
		/// Each overload here forwards to the Windows Forms MessageBox, unlike the library's
		/// manager, which shows its own styled message box.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public static DialogResult Show(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return MessageBox.Show(text, caption, buttons);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
