// Members the timeline files (004's UltraTimelineView, TimelineView/, Timeline/ and the GanttView settings) call on
// stand-in types other shares declare, grouped by type.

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
		private bool supportsLeftRightAdjustments;
		private bool supportsUpDownAdjustments;

		public AdjustableUIElement(UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments) : base(parent)
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		public bool SupportsLeftRightAdjustments { get { return this.supportsLeftRightAdjustments; } }

		public bool SupportsUpDownAdjustments { get { return this.supportsUpDownAdjustments; } }
	}

	public partial class HeaderUIElementBase
	{
		public HeaderUIElementBase(UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments) : base(parent, supportsLeftRightAdjustments, supportsUpDownAdjustments)
		{
		}
	}

	public partial class ControlUIElementBase
	{
		// Ends the mouse capture the control holds.
		public void TerminateCapture()
		{
			Control control = this.Control;
			if (control != null)
				control.Capture = false;
		}

		// Performs the action of every key mapping the key matches in the control's current state.
		public void ProcessKeyDown(KeyEventArgs e)
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if (mappings == null || !mappings.IsKeyMapped(e.KeyData, this.CurrentState))
				return;
			foreach (KeyActionMappingBase mapping in mappings)
			{
				if (mapping.Matches(e.KeyData, this.CurrentState) && this.PerformKeyAction(mapping.ActionCode, e.Shift, e.Control))
					e.Handled = true;
			}
		}
	}

	public abstract partial class UltraControlBase
	{
		public partial class UltraControlAccessibleObject
		{
			// The accessible object of the child control that has the focus.
			protected AccessibleObject GetFocusedChildControl()
			{
				foreach (Control child in this.Owner.Controls)
				{
					if (child.ContainsFocus)
						return child.AccessibilityObject;
				}
				return null;
			}

			// The accessible object of the visible child control at the screen point.
			protected AccessibleObject GetChildControlAccessibleObject(int x, int y)
			{
				Point point = this.Owner.PointToClient(new Point(x, y));
				foreach (Control child in this.Owner.Controls)
				{
					if (child.Visible && child.Bounds.Contains(point))
						return child.AccessibilityObject;
				}
				return null;
			}
		}
	}

	public abstract partial class EmbeddableEditorBase
	{
		public virtual Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableUIElementBase);
		}

		public virtual bool CanEditType(Type type)
		{
			return type == typeof(string);
		}

		public virtual bool IsValid { get { return true; } }

		public virtual string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return value == null || value is DBNull ? null : value.ToString();
		}

		public virtual void SelectAll()
		{
		}

		// The size the editor needs, no wider than the available width when one is given.
		public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeEditElements, int availableWidth)
		{
			Size size = this.GetSize(owner, ownerContext, valueOnly, full, includeEditElements);
			if (availableWidth > 0 && size.Width > availableWidth)
				size.Width = availableWidth;
			return size;
		}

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
