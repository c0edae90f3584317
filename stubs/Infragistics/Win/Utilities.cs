// Stand-in for the static helpers of the missing Infragistics.Win core (Utilities, DrawUtility), with the
// members the fragments call.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		Border3DPressed = 0x1,
		ButtonPressed = 0x2,
		ButtonPressedSelected = 0x4,
		MouseDown = 0x8,
		MouseOver = 0x10,
		Hot = MouseOver,
		MouseDownAndOver = MouseDown | MouseOver,
		Active = 0x20,
	}

	public struct UIElementBorderWidths
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	public static partial class Utilities
	{
		public static Pen CreatePen(Color color)
		{
			return new Pen(color);
		}

		public static Pen CreatePen(Color color, float width)
		{
			return new Pen(color, width);
		}

		public static SolidBrush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		public static Timer CreateTimer()
		{
			return new Timer();
		}

		public static Screen GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		// The drag-scroll timer interval: the further the mouse is past the edge (as a part of the range), the
		// shorter the interval, from the slowest down to the fastest.
		public static int DragScrollTimerIntervalFromDelta(int delta, int range, int fastest, int slowest)
		{
			if (range <= 0)
				return slowest;
			double part = Math.Min(1.0, Math.Abs(delta) / (double)range);
			return (int)Math.Round(slowest - (slowest - fastest) * part);
		}

		// The component in the container control's fields, or in its site's container, with that name.
		public static System.ComponentModel.Component FindContainedComponentByName(Control container, string name)
		{
			if (container == null || string.IsNullOrEmpty(name))
				return null;
			for (Type type = container.GetType(); type != null; type = type.BaseType)
			{
				System.Reflection.FieldInfo field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (field != null && field.GetValue(container) is System.ComponentModel.Component)
					return (System.ComponentModel.Component)field.GetValue(container);
			}
			if (container.Site != null && container.Site.Container != null)
				return container.Site.Container.Components[name] as System.ComponentModel.Component;
			return null;
		}

		public static Type GetUnderlyingType(Type type)
		{
			return Nullable.GetUnderlyingType(type) ?? type;
		}

		public static bool IsControlOnActiveForm(Control control)
		{
			Form form = control == null ? null : control.FindForm();
			return form != null && (form == Form.ActiveForm || (form.IsMdiChild && form.MdiParent == Form.ActiveForm));
		}

		// Stable merge sort of the list by the comparer: items that compare equal keep their order.
		public static void SortMerge(System.Collections.IList list, System.Collections.IComparer comparer)
		{
			object[] items = new object[list.Count];
			list.CopyTo(items, 0);
			System.Collections.Generic.List<object> sorted = new System.Collections.Generic.List<object>(items);
			SortMergeGeneric(sorted, System.Collections.Generic.Comparer<object>.Create(comparer.Compare));
			for (int i = 0; i < sorted.Count; i++)
				list[i] = sorted[i];
		}

		public static void SortMergeGeneric<T>(System.Collections.Generic.List<T> list, System.Collections.Generic.IComparer<T> comparer)
		{
			T[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(list, item => item, comparer));
			list.Clear();
			list.AddRange(sorted);
		}

		// Orders two values: null and DBNull first, strings by text (ignoring case when asked, or compared as text
		// when both are to be), others by their own order.
		public static int DefaultCompare(object x, object y, bool ignoreCase, bool compareAsText)
		{
			bool xNull = x == null || x is DBNull, yNull = y == null || y is DBNull;
			if (xNull || yNull)
				return xNull == yNull ? 0 : xNull ? -1 : 1;
			if (compareAsText || x is string || x.GetType() != y.GetType() || !(x is IComparable))
				return string.Compare(x.ToString(), y.ToString(), ignoreCase, System.Globalization.CultureInfo.CurrentCulture);
			return ((IComparable)x).CompareTo(y);
		}

		public static bool IsHighContrast { get { return SystemInformation.HighContrast; } }

		// Full trust is assumed, so a permission may be asserted.
		public static bool CanAssert { get { return true; } }

		public static Control GetParent(Control control)
		{
			return control == null ? null : control.Parent;
		}

		public static bool IsActiveControl(Control control)
		{
			Form form = control.FindForm();
			for (Control active = form != null ? form.ActiveControl : null; active != null; active = (active as ContainerControl) != null ? ((ContainerControl)active).ActiveControl : null)
				if (active == control)
					return true;
			return false;
		}

		// Clamps the selection to the string.
		public static void VerifySelStartAndSelLength(string text, ref int selStart, ref int selLength)
		{
			int length = text == null ? 0 : text.Length;
			selStart = Math.Max(0, Math.Min(selStart, length));
			selLength = Math.Max(0, Math.Min(selLength, length - selStart));
		}

		public static string ReplaceSubString(string text, int start, int length, string replacement)
		{
			VerifySelStartAndSelLength(text, ref start, ref length);
			return (text ?? string.Empty).Remove(start, length).Insert(start, replacement ?? string.Empty);
		}

		// The back colour from the role and the appearance in their resolution order, else the given colour.
		public static Color ResolveControlBackColor(UIRole role, ResolutionOrderInfo order, AppearanceBase appearance, Color backColor)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			if (role != null && order.UseStyleBefore)
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			if (appearance != null && order.UseControlInfo)
				appearance.MergeData(ref appData, ref flags);
			if (role != null && order.UseStyleAfter)
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			return appData.BackColor.IsEmpty ? backColor : appData.BackColor;
		}
	}

	// The window calls of the core, done through the framework's controls so they also work where there is no user32.
	internal static class NativeWindowMethods
	{
		internal static IntPtr SetFocusApi(IntPtr hWnd)
		{
			Control control = Control.FromHandle(hWnd);
			if (control != null)
				control.Focus();
			return IntPtr.Zero;
		}

		internal static IntPtr SetCaptureApi(IntPtr hWnd)
		{
			Control control = Control.FromHandle(hWnd);
			if (control != null)
				control.Capture = true;
			return IntPtr.Zero;
		}

		internal static void Beep()
		{
			System.Media.SystemSounds.Beep.Play();
		}
	}

	public static partial class DrawUtility
	{
		public static SizeF MeasureString(Graphics graphics, string text, Font font, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return graphics.MeasureString(text, font);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font)
		{
			return graphics.MeasureString(text, font);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width)
		{
			return graphics.MeasureString(text, font, width);
		}

		/// <summary>
		/// The flags are ignored in this stub, which always measures with GDI+ and the generic
		/// typographic format, unlike the library, where the flags can ask for the text to be
		/// measured with the GDI text renderer instead.
		/// </summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
		}

		/// <summary>
		/// Here too the flags are ignored and GDI+ measures the text wrapped at the width, whereas
		/// the library can measure with GDI when the flags ask for the GDI text renderer.
		/// </summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font, width);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, StringFormat format, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font, PointF.Empty, format);
		}

		public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, StringFormat format, GdiDrawStringFlags flags)
		{
			return graphics.MeasureString(text, font, width, format);
		}

		// Text is drawn with GDI+ unless the application asked for GDI text rendering.
		public static bool UseGDIPlusTextRendering { get { return true; } }

		public static GdiDrawStringFlags GetGdiDrawStringFlags(object controlOrElement)
		{
			return UseGDIPlusTextRendering ? GdiDrawStringFlags.UseGDIPlusTextRenderer : GdiDrawStringFlags.UseGDITextRenderer;
		}

		public static Graphics GetCachedGraphics(Control control)
		{
			return control.CreateGraphics();
		}

		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (graphics != null)
				graphics.Dispose();
		}

		// The region of the rectangle with the given corners rounded by the radius.
		public static Region CreateRoundedRegion(Rectangle rect, int radius, Corners corners)
		{
			bool all = (corners & Corners.All) != 0;
			int d = radius * 2;
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				if (all || (corners & (Corners.TopLeft | Corners.UpperLeft)) != 0)
					path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
				else
					path.AddLine(rect.Left, rect.Top, rect.Left, rect.Top);
				if (all || (corners & Corners.TopRight) != 0)
					path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
				else
					path.AddLine(rect.Right, rect.Top, rect.Right, rect.Top);
				if (all || (corners & Corners.BottomRight) != 0)
					path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
				else
					path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
				if (all || (corners & (Corners.BottomLeft | Corners.LowerLeft)) != 0)
					path.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
				else
					path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom);
				path.CloseFigure();
				return new Region(path);
			}
		}

		// The colour at the alpha level (0 to 255).
		public static Color GetAlphaBlendColor(Color color, short alphaLevel)
		{
			return Color.FromArgb(Math.Max(0, Math.Min(255, (int)alphaLevel)), color);
		}

		public static Color ConvertToGrayScale(Color color)
		{
			int grey = (int)Math.Round(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
			return Color.FromArgb(color.A, grey, grey, grey);
		}

		// Moves the rectangle across the container as the alignment asks.
		public static void AdjustHAlign(HAlign align, ref Rectangle rect, Rectangle container)
		{
			if (align == HAlign.Center)
				rect.X = container.X + (container.Width - rect.Width) / 2;
			else if (align == HAlign.Right)
				rect.X = container.Right - rect.Width;
			else
				rect.X = container.X;
		}

		public static void AdjustVAlign(VAlign align, ref Rectangle rect, Rectangle container)
		{
			if (align == VAlign.Middle)
				rect.Y = container.Y + (container.Height - rect.Height) / 2;
			else if (align == VAlign.Bottom)
				rect.Y = container.Bottom - rect.Height;
			else
				rect.Y = container.Y;
		}

		// An image of the size with the polygon filled in black.
		internal static Image CreatePolygonImage(Size size, Point[] points)
		{
			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.FillPolygon(Brushes.Black, points);
			return bitmap;
		}

		public static Image CreateDisabledImage(Image image, Color transparentColor)
		{
			return ToolStripRenderer.CreateDisabledImage(image);
		}

		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle)
		{
			return CalculateBorderWidths(borderStyle, Border3DSide.All, null);
		}

		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState state)
		{
			return CalculateBorderWidths(buttonStyle == UIElementButtonStyle.Flat ? UIElementBorderStyle.Solid : UIElementBorderStyle.Inset, Border3DSide.All, null);
		}

		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides, UIElement element)
		{
			int width = borderStyle == UIElementBorderStyle.None ? 0 : borderStyle == UIElementBorderStyle.Inset ? 2 : 1;
			UIElementBorderWidths widths = new UIElementBorderWidths();
			widths.Left = (sides & Border3DSide.Left) != 0 ? width : 0;
			widths.Top = (sides & Border3DSide.Top) != 0 ? width : 0;
			widths.Right = (sides & Border3DSide.Right) != 0 ? width : 0;
			widths.Bottom = (sides & Border3DSide.Bottom) != 0 ? width : 0;
			return widths;
		}
	}
}
