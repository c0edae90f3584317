// Stand-in for the colour editor of the missing Infragistics.Win core, with the members the fragments call.
// Its value is a Color; text is read as a colour name, #RRGGBB or "R, G, B".
using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	public class CustomColor
	{
		private Color color;

		public CustomColor(Color color)
		{
			this.color = color;
		}

		public Color Color { get { return this.color; } }
	}

	public class ColorPickerEditor : EditorWithText
	{
		private bool allowEmpty;
		private Color defaultColor = SystemColors.Control;
		private CustomColor[] customColors = new CustomColor[0];

		public ColorPickerEditor()
		{
			base.Value = this.defaultColor;
		}

		public ColorPickerEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			base.Value = this.defaultColor;
		}

		public bool AllowEmpty { get { return this.allowEmpty; } set { this.allowEmpty = value; } }
		public Color DefaultColor { get { return this.defaultColor; } set { this.defaultColor = value; } }
		public CustomColor[] CustomColors { get { return this.customColors; } set { this.customColors = value ?? new CustomColor[0]; } }

		// Text typed in is taken as a colour.
		public override object Value
		{
			get { return base.Value; }
			set { base.Value = value is string ? ColorFromString((string)value, this.defaultColor, this.allowEmpty) : value; }
		}

		public bool ShouldSerializeColor()
		{
			return !object.Equals(this.Value, this.defaultColor);
		}

		public void ResetColor()
		{
			this.Value = this.defaultColor;
		}

		public bool ShouldSerializeDefaultColor()
		{
			return this.defaultColor != SystemColors.Control;
		}

		public void ResetDefaultColor()
		{
			this.defaultColor = SystemColors.Control;
		}

		public override bool IsValid
		{
			get { return !this.IsInEditMode || this.TextBox.Text.Length == 0 || TryParse(this.TextBox.Text, out Color color); }
		}

		// The colour the text names; empty text gives Color.Empty where that is allowed, else the default colour,
		// as does text that names no colour.
		public static Color ColorFromString(string text, Color defaultColor, bool allowEmpty)
		{
			if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
				return allowEmpty ? Color.Empty : defaultColor;
			Color color;
			return TryParse(text, out color) ? color : defaultColor;
		}

		private static bool TryParse(string text, out Color color)
		{
			color = Color.Empty;
			try
			{
				color = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(text.Trim());
				return true;
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is NotSupportedException)
			{
				return false;
			}
		}
	}
}
