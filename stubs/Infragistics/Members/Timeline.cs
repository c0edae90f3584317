// Members the timeline files (UltraWinSchedule's UltraTimelineView, TimelineView/, Timeline/ and the GanttView settings) call on
// stand-in types other files declare, grouped by type.

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UIActionNotification
{
	public partial class UIActionEventArgs : IUIActionEventArgs
	{
		private UIAction action;

		public UIActionEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }
	}

	public partial class UIActionCancelableEventArgs : IUIActionEventArgs
	{
		private UIAction action;
		private bool cancel;

		public UIActionCancelableEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }

		public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
	}
}

namespace Infragistics.Win
{
	public partial class AdjustableUIElement
	{
		// Where the adjustment that is under way began: on the right border, on the bottom border.
		protected bool initialLeftRightAdjustmentPointInRightBorder;
		protected bool initialUpDownAdjustmentPointInBottomBorder;
	}

	public abstract partial class UltraControlBase
	{
		private TextRenderingMode textRenderingMode;

		// Which text renderer draws and measures the control's text.
		public TextRenderingMode TextRenderingMode { get { return this.textRenderingMode; } set { this.textRenderingMode = value; } }
	}

	public abstract partial class EmbeddableEditorBase
	{
		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parent, owner, ownerContext, false, false, false, previousElement);
		}
	}

	public partial class TextOrientationInfo
	{
		private int degrees;
		private TextFlowDirection flowDirection;

		public TextOrientationInfo(int degrees, TextFlowDirection flowDirection)
		{
			this.degrees = degrees;
			this.flowDirection = flowDirection;
		}

		public int Degrees { get { return this.degrees; } }

		public TextFlowDirection FlowDirection { get { return this.flowDirection; } }
	}

	// What a string is drawn or measured with.
	public partial class DrawStringParameters
	{
		public Graphics Graphics;
		public string Text;
		public Font Font;
		public Brush Brush;
		public RectangleF LayoutRect;
		public StringFormat StringFormat;
		public GdiDrawStringFlags Flags;
		public TextOrientationInfo TextOrientation;

		public DrawStringParameters(Graphics graphics, string text, Font font, Brush brush, RectangleF layoutRect, StringFormat stringFormat, GdiDrawStringFlags flags, TextOrientationInfo textOrientation)
		{
			this.Graphics = graphics;
			this.Text = text;
			this.Font = font;
			this.Brush = brush;
			this.LayoutRect = layoutRect;
			this.StringFormat = stringFormat;
			this.Flags = flags;
			this.TextOrientation = textOrientation;
		}
	}

	public static partial class DrawUtility
	{
		// The size of the text, wrapped at the layout width when there is one; text turned a quarter turn
		// measures with width and height swapped.
		public static SizeF MeasureString(ref DrawStringParameters parameters)
		{
			SizeF size = parameters.LayoutRect.Width > 0
				? parameters.Graphics.MeasureString(parameters.Text, parameters.Font, (int)parameters.LayoutRect.Width, parameters.StringFormat)
				: parameters.Graphics.MeasureString(parameters.Text, parameters.Font, PointF.Empty, parameters.StringFormat);
			TextOrientationInfo orientation = parameters.TextOrientation;
			if (orientation != null && Math.Abs(orientation.Degrees) % 180 == 90)
				size = new SizeF(size.Height, size.Width);
			return size;
		}
	}
}
