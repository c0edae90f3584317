// Stand-in additions: members the UltraWinGanttView fragments need on core stand-in types other files declare, grouped by type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class UIElement
	{
		protected virtual bool SupportsHorizontalMousePanning { get { return false; } }

		public bool HasChildElements { get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; } }

		// The stand-in core has no renderer: printing an element draws nothing.
		public void Print(Graphics graphics, bool clipText)
		{
		}

		protected virtual void OnMousePanHorizontal(int delta)
		{
		}
	}

	public partial class UltraControlBase
	{
		public ControlUIElementBase MainUIElement { get { return this.ControlUIElement; } }
	}

	public enum ToolTipImage
	{
		None,
		Custom,
	}

	public partial class ToolTipInfo
	{
		public string Title;
		public Color BackColor;
		public Color ForeColor;
		public ToolTipImage ToolTipImage;
		public Image CustomToolTipImage;
	}

	public partial struct UIElementDrawParams
	{
		public Brush TextBrush { get { return new SolidBrush(this.AppearanceData.ForeColor); } }

		// Draws the text in the appearance's font and fore colour, wrapped to the rectangle when asked.
		public void DrawString(Rectangle rect, string text, bool wrapText, bool clipText)
		{
			using (StringFormat format = new StringFormat())
			using (Brush brush = this.TextBrush)
			{
				if (!wrapText)
					format.FormatFlags |= StringFormatFlags.NoWrap;
				if (!clipText)
					format.FormatFlags |= StringFormatFlags.NoClip;
				this.Graphics.DrawString(text, this.Font, brush, rect, format);
			}
		}
	}

	public static partial class DrawUtility
	{
		// Pixels of the screen for a length in inches, across (horizontal) or down.
		public static int InchesToPixels(float inches, bool horizontal)
		{
			using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				return (int)Math.Round(inches * (horizontal ? graphics.DpiX : graphics.DpiY));
		}
	}

	public partial class AdjustableUIElement
	{
		protected virtual bool SupportsUpDownAdjustmentsFromBottomBorder { get { return false; } }

		public virtual bool SupportsLeftRightAdjustmentsFromPoint(Point point)
		{
			return false;
		}
	}

	public partial class EditorWithTextUIElement
	{
		protected virtual ICollection CreateEditorElements(ref Rectangle clientRect, UIElementsCollection uiElementsCollection)
		{
			return null;
		}
	}

	public partial class AppearancesCollection
	{
		public bool Exists(string key)
		{
			foreach (Appearance appearance in this.InnerList)
				if (appearance.Key == key)
					return true;
			return false;
		}

		public Appearance this[string key]
		{
			get
			{
				foreach (Appearance appearance in this.InnerList)
					if (appearance.Key == key)
						return appearance;
				throw new ArgumentException(key, "key");
			}
		}

		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance();
			appearance.Key = key;
			this.InnerList.Add(appearance);
			return appearance;
		}
	}

	public partial class Appearance
	{
		public string Key { get; set; }
	}

	public partial class ValueListsCollection
	{
		private System.Collections.Generic.Dictionary<string, ValueList> valueLists = new System.Collections.Generic.Dictionary<string, ValueList>();

		public ValueList this[string key] { get { return this.valueLists[key]; } }

		public ValueList Add(string key)
		{
			ValueList valueList = new ValueList();
			this.valueLists.Add(key, valueList);
			return valueList;
		}
	}

	public partial class ValueList
	{
		// A new list with the same items (data values and texts).
		public object Clone()
		{
			ValueList clone = new ValueList();
			foreach (ValueListItem item in this.ValueListItems)
				clone.ValueListItems.Add(item.DataValue, item.DisplayText);
			return clone;
		}
	}
}

namespace Infragistics.Shared
{
	public abstract partial class SubObjectsDictionaryBase<TKey, TValue>
	{
		public Dictionary<TKey, TValue>.ValueCollection Values { get { return this.Dictionary.Values; } }
	}

	public abstract partial class DisposableObject
	{
		protected void VerifyNotDisposed()
		{
			if (this.Disposed)
				throw new ObjectDisposedException(this.GetType().Name);
		}
	}
}

namespace Infragistics.Win.Printing
{
	public partial class PagePrintedEventArgs
	{
		public bool ReprintPage { get; set; }

		public bool HasMorePages { get; set; }
	}

	public partial class UltraPrintDocument
	{
		// The stand-in prints no header or footer of its own: the page body gets the whole page.
		protected internal Size CalculateAvailablePageSize(Size pageSize)
		{
			return pageSize;
		}

		protected virtual int? TotalNumberOfPages { get { return null; } }

		protected virtual string GetFormattedHeaderFooterString(HeaderFooterPageSection headerFooterPageSection, string text)
		{
			return text;
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	// The stand-in editor holds its value as plain text: it has no formatting engine to apply styles with and no
	// image picker.
	public partial class FormattedTextEditInfo
	{
		public void ApplyStyle(string style, bool applyToParagraph)
		{
		}

		public void ShowImageDialog()
		{
		}
	}

	public partial class UltraFormattedTextEditor
	{
		public object Value { get { return this.Text; } set { this.Text = value != null ? value.ToString() : string.Empty; } }

		public bool ReadOnly { get; set; }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public abstract partial class UltraNumericEditorBase
	{
		public string FormatString { get; set; }

		public char PromptChar { get; set; }
	}
}
